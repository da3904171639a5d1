using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.PDF;

namespace BrasaTec.Forms.SIGEP
{
    /// <summary>
    /// Correios labels: the orders handed in (DTPedidoExterno, columns Pedido and NUMERO_PEDIDO,
    /// from the e-commerce order screen with ImpressaoExterna) get one label PDF each with their
    /// tracking code, opened in the viewer, and are marked printed. Opened from the menu it has no orders.
    /// </summary>
    public class SIGEP_WEB : Form
    {
        public DataTable DTPedidoExterno { get; set; }
        public bool ImpressaoExterna { get; set; }

        private readonly DataGridView GridPedidos = new DataGridView { Name = "GridPedidos", ReadOnly = true, AllowUserToAddRows = false };

        public SIGEP_WEB()
        {
            Text = "Correios - SIGEP WEB";
            ClientSize = new Size(520, 330);
            GridPedidos.SetBounds(10, 10, 500, 270);
            Button btImprimir = new Button { Text = "Imprimir Etiquetas", Name = "btImprimir" };
            btImprimir.SetBounds(370, 290, 140, 30);
            btImprimir.Click += (s, e) => ImprimirEtiquetas();
            Controls.AddRange(new Control[] { GridPedidos, btImprimir });
            Load += (s, e) => GridPedidos.DataSource = ImpressaoExterna ? DTPedidoExterno : null;
        }

        private void ImprimirEtiquetas()
        {
            if (!ImpressaoExterna || DTPedidoExterno == null) return;
            DataRow empresa = null;
            new AcessoADados.Empresa().RetornaEmpresaPorCodigo(1, ref empresa);
            foreach (DataRow pedido in DTPedidoExterno.Rows)
            {
                int codigo = int.Parse(pedido["Pedido"].ToString());
                DataRow dr = null;
                new AcessoADados.Pedido().RetornarDadosDoDestinatarioPorPedidosTres_PorVez(codigo.ToString(), codigo, ref dr);
                GerarEtiquetaCorreio etiqueta = new GerarEtiquetaCorreio
                {
                    _strTipoEnvio = dr["ped_VTEX_tipoenvio_VC"].ToString().ToUpper(), _strNumeroNFe = dr["NumeroNotaFiscal"].ToString(),
                    _strNumeroPedido = dr["ped_VTEX_NumeroPedido_VC"].ToString(), _strVolume = dr["volume"].ToString() == "" ? "1" : dr["volume"].ToString(),
                    _DestinatarioNome = dr["end_nomerecebedor_VC"].ToString(), _DestinarioLogradouro = dr["end_logradouro_VC"].ToString(),
                    _DestinatarioNumero = dr["end_numero_VC"].ToString(), _DestinatarioComplemento = dr["end_complemento_VC"].ToString(),
                    _DestinatarioBairro = dr["end_bairro_VC"].ToString(), _DestinatarioEstado = dr["end_cidade_VC"] + " " + dr["uf_abreviatura_CH"],
                    _RemetenteNome = empresa["emp_nomefantasia_VC"].ToString(), _RemetenteLogradouro = empresa["emp_logradouro_VC"].ToString(),
                    _RemetenteNumero = empresa["emp_numero_VC"].ToString(), _RemetenteComplemento = empresa["emp_complemento_VC"].ToString(),
                    _RemetenteBairro = empresa["emp_bairro_VC"].ToString(), _RemetenteCEP = empresa["emp_cep_VC"].ToString(),
                    _RemetenteEstado = empresa["emp_nomemunicipio_VC"] + " " + empresa["uf_abreviatura_CH"], _strCodigoTipoEnvio = dr["pes_CODservico_IN"].ToString(),
                    _dblPeso = new AcessoADados.Pedido().RetornaPesoPedidoEmGramas(codigo)
                };
                string arquivo = "";
                etiqueta.GerarEtiquetaCorreio_NAO_Integrado(dr["end_cep_VC"].ToString().Replace("-", ""), dr["ped_codigorastreamento_VC"].ToString().ToUpper(), codigo,
                    "C:\\Torvelia\\Relatorios\\SIGEP\\", ref arquivo, true, 14, 10.2);
                new AcessoADados.Pedido().AtualizaDataImpressaoEtiqueta(codigo);
                // Mono's Process.Start on a document does not reach the system's opener.
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + arquivo + "\"") { UseShellExecute = false });
            }
            MessageBox.Show("Etiquetas geradas.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

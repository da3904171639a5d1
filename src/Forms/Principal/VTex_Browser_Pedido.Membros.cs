/*
 * Loads the e-commerce orders that match the screen's filters into a grid whose only editable
 * column is a leading tick box, beside a second grid of the carriers' shipments, and runs the
 * label steps from there. CarregaGrids rebuilds both grids. The refresh button reruns it, and so
 * does a successful shipment send. PreencheCORREIOS_DT copies the ticked rows into _DTPedidos.
 * GerarEtiquetaMandae sends a shipment at most once, reticks the order and prints. ValidarCEP
 * checks an order's CEP through the address lookup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Util;

namespace BrasaTec.Forms.Principal
{
    using Pedido = BrasaTec.AcessoADados.Pedido;

    /// <summary>The e-commerce order screen's own members: the lists, the filters and the carriers' calls.</summary>
    public partial class VTex_Browser_Pedido
    {
        /// <summary>The checked orders handed to the Correios jobs (columns Pedido and NUMERO_PEDIDO).</summary>
        private DataTable _DTPedidos = new DataTable();
        /// <summary>
        /// Filled once, in the constructor; its ped_VTEX_tipopagamento_VC values become the payment
        /// filter's choices.
        /// </summary>
        private DataTable _DTFormaDePagamento;
        private bool _blnImprimirDiretoImpressora;
        private string _strNomeImpressora = "";
        private string _strDiretorioRelatorio = "";

        public VTex_Browser_Pedido()
        {
            InitializeComponent();
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // The lookup sets the table through ref, and the loop below reads its Rows, so this
            // runs before the first CarregaGrids.
            new Pedido().RetornarFormasDePagamentoEcommerce(ref _DTFormaDePagamento);
            foreach (DataRow row in _DTFormaDePagamento.Rows)
                cmbFormaDePagamento.Items.Add(row["ped_VTEX_tipopagamento_VC"].ToString());
            CarregaGrids();
        }

        /// <summary>The orders by the filters (the first column ticks them) and the carriers' shipments.</summary>
        private void CarregaGrids()
        {
            try
            {
                double limite;
                // A limit that is not a number, or is below 1, falls back to 500: "abc" or "0"
                // gives 500, while "120" gives 120. The int cast below drops any fraction.
                if (!double.TryParse(txtLimite.Text, out limite) || limite < 1) limite = 500;
                DataTable dt = null;
                new Pedido().RetornarPedidosEcommerce(ref dt, txtCodigoPedidoVTex.Text.Trim(), cmbFormaDePagamento.Text, chkExibirSomenteImpressos.Checked, (int)limite);
                // The tick column goes at ordinal 0 and is set false on every row, so cell 0 holds
                // a bool that the later readers can parse. Left unset, the value would be DBNull,
                // whose text bool.Parse rejects.
                dt.Columns.Add("Sel", typeof(bool)).SetOrdinal(0);
                foreach (DataRow row in dt.Rows) row["Sel"] = false;
                GridPedidos.DataSource = dt;
                // Every column except column 0 becomes read-only, so the tick box is all a user
                // can change here.
                foreach (DataGridViewColumn coluna in GridPedidos.Columns) coluna.ReadOnly = coluna.Index != 0;
                GridPedidos.Columns[0].HeaderText = "";

                DataTable remessas = null;
                new coleta_totalexpress().RetornarRemessas(ref remessas);
                GridRemessas.DataSource = remessas;
            }
            catch (Exception ex)
            {
                // A failure in either load only shows its message. If the shipments load is the
                // one that fails, the order grid already has its new source.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            CarregaGrids();
        }

        /// <summary>The checked orders go into _DTPedidos.</summary>
        private bool PreencheCORREIOS_DT()
        {
            // A new table on each call, so ticks from an earlier run don't linger. Pedido is the
            // column the label form parses as the order code.
            _DTPedidos = new DataTable();
            _DTPedidos.Columns.Add("Pedido");
            _DTPedidos.Columns.Add("NUMERO_PEDIDO");
            foreach (DataGridViewRow item in GridPedidos.Rows)
                if (bool.Parse(item.Cells[0].Value.ToString()))
                    _DTPedidos.Rows.Add(item.Cells["Código"].Value, item.Cells["Nº E-Commerce"].Value);
            // Returns true whether or not any row was ticked.
            return true;
        }

        /// <summary>The order's delivery CEP is known to the CEP service.</summary>
        private bool ValidarCEP(int pPedido)
        {
            try
            {
                DataRow dr = null;
                // The order code goes in both as text and as a number; the row's end_cep_VC is the
                // CEP that gets looked up.
                new Pedido().RetornarDadosDoDestinatarioPorPedidosTres_PorVez(pPedido.ToString(), pPedido, ref dr);
                UtilGeral.EnderecoCompleto endereco = null;
                UtilGeral.EnderecoPorCEP(dr["end_cep_VC"].ToString(), ref endereco);
                // A null address means the lookup did not know the CEP. Any exception on the way,
                // such as no row or no column, also gives false.
                return endereco != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The order joins a TotalExpress shipment and gets the plain label with its invoice.</summary>
        private void ImprimirEtiquetaTotalExpress(int pPedido, int pVolume, string pNFe, int pTransportadora)
        {
            ImprimirEtiquetaTransportadora(pPedido, pVolume, pNFe, pTransportadora, "TOTALEXPRESS");
            ImprimirEtiquetaRomaneioSimples_SEMINTEGRACAO();
        }

        /// <summary>
        /// Sends the shipment to the carrier (once: the pickup, the orders' tracking codes) through
        /// mandae_rest with the carrier's settings, then prints the order's label.
        /// </summary>
        private void GerarEtiquetaMandae(int pCodigoColeta, int pPedido)
        {
            // The send runs only for a shipment not yet marked sent; one already sent goes
            // straight to printing.
            if (!new coleta_totalexpress().VerificaRemessaEnviada(pCodigoColeta))
            {
                DataTable pedidos = null;
                new coleta_totalexpress().RetornarPedidosDaRemessa(pCodigoColeta, ref pedidos);
                DataRow tra = null;
                // The carrier comes from the order grid's current row, not from the shipment, so
                // that row must belong to it. The carrier's prefix, customer id, token and URLs
                // are the request's settings.
                new Transportadora().RetornarotransportadoraPorCodigo(int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString()), ref tra);
                string retorno = "";
                REST.mandae.mandae_rest rest = new REST.mandae.mandae_rest { CodigoRemessa = pCodigoColeta };
                if (!rest.Enviar_Requisicao(pedidos, pCodigoColeta.ToString(), tra["tra_prefixo_VC"].ToString(), tra["tra_customerid_VC"].ToString(),
                    tra["tra_token_VC"].ToString(), tra["tra_urlrastreamento_VC"].ToString(), tra["tra_urlws_VC"].ToString(), ref retorno))
                {
                    // A failed send shows the returned text and stops before anything is printed.
                    MessageBox.Show("Remessa não enviada à transportadora: " + retorno, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The reload clears every tick. The loop then sets each row's tick to whether its
                // Código equals pPedido and makes the match's third cell current. For pPedido 123,
                // only the row with Código "123" ends up ticked.
                CarregaGrids();
                foreach (DataGridViewRow item in GridPedidos.Rows)
                    if ((bool)(item.Cells[0].Value = item.Cells["Código"].Value.ToString() == pPedido.ToString()))
                        GridPedidos.CurrentCell = item.Cells[2];
            }
            // Reached after a successful send, or when the shipment was already sent.
            ImprimirEtiquetaRomaneioSimples_SEMINTEGRACAO();
        }

        /// <summary>The carrier's answers to the shipment of the current row.</summary>
        private void btLogRetorno_Click(object sender, EventArgs e)
        {
            if (GridRemessas.CurrentRow == null) return;
            // The Remessa column's text is parsed as the shipment code; a value that is not a
            // number throws here.
            new Integra_Transportadoras.LogRetorno { CodigoRemessa = int.Parse(GridRemessas.CurrentRow.Cells["Remessa"].Value.ToString()) }.ShowDialog();
        }
    }
}

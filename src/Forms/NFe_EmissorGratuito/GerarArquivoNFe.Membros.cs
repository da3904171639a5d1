using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    // The order data class, not the namespace BrasaTec.Forms.Pedido.
    using Pedido = BrasaTec.AcessoADados.Pedido;

    /// <summary>The invoice manager's own members that the other parts call: loading, the checked rows, the DANFE batch and the buttons' state.</summary>
    public partial class GerarArquivoNFe
    {
        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

        private void GerarArquivoNFe_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            UtilForms util = new UtilForms();
            util.PreencherComboOperacaoES(ref cmbOperacaoES);
            util.PreencherComboEmpresa(ref cmbCNPJEmpresa);
            cmbCNPJEmpresa.Value = dllConexao.Ambiente.ObterInstancia().Empresa;
            CarregaConfiguracaoNFe();
            CarregaInformacaoNFE();
            DtDaEmissao.Value = DateTime.Today.AddDays(-30);
            dtAteEmissao.Value = DateTime.Today;
            chkAguardandoEnvio.Checked = chkAutorizada.Checked = chkRejeitada.Checked = true;
        }

        /// <summary>Loads the list once; opened to authorize one invoice, it checks that invoice and sends it.</summary>
        private void GerarArquivoNFe_Activated(object sender, EventArgs e)
        {
            if (_EntrouForActivated) return;
            _EntrouForActivated = true;
            if (_ChamarRotinaParaAutorizarNFe && _NumeroNFe > 0)
                txtCodigoDanfe.Text = _NumeroNFe.ToString();
            CarregarNotasFiscais();
            if (_ChamarRotinaParaAutorizarNFe && GridPedido.Rows.Count > 0)
            {
                GridPedido.Rows[0].Cells[1].Value = true;
                GridPedido.CurrentCell = GridPedido.Rows[0].Cells[2];
                btFinalizar_Click(sender, e);
            }
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            CarregarNotasFiscais();
        }

        /// <summary>Warns of the listed invoices still waiting for authorization and of the rejected ones.</summary>
        private void RetornaQtdNFes()
        {
            int aguardando = 0, rejeitadas = 0;
            foreach (DataGridViewRow dr in GridPedido.Rows)
            {
                if (dr.Cells[0].Value.ToString() == "1") aguardando++;
                if (dr.Cells[0].Value.ToString() == "3") rejeitadas++;
            }
            lblAvisoAguardandoAutorizacao.Text = aguardando > 0 ? aguardando + " NFe(s) aguardando autorização" : "";
            lblAvisoRejeitada.Text = rejeitadas > 0 ? rejeitadas + " NFe(s) rejeitada(s)" : "";
            HabilitaBotons();
        }

        /// <summary>The codes of the checked invoices, separated by commas, into _strNotasCheck.</summary>
        private void CapturaCheck()
        {
            List<string> codigos = new List<string>();
            foreach (DataGridViewRow dr in GridPedido.Rows)
                if (bool.Parse(dr.Cells[1].Value.ToString()))
                    codigos.Add(dr.Cells["Cod."].Value.ToString());
            _strNotasCheck = string.Join(",", codigos);
        }

        /// <summary>
        /// Runs on its own thread: downloads into _strDiretorioNotas the DANFE of each checked
        /// authorized invoice, marks it printed and moves the bar; then joins the PDFs, which are
        /// printed or opened (GeneratePdfWorker).
        /// </summary>
        private void DownloadNFe()
        {
            int baixadas = 0;
            try
            {
                Directory.CreateDirectory(UtilGeral.Pasta(_strDiretorioNotas));
                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (!bool.Parse(dr.Cells[1].Value.ToString()) || dr.Cells[0].Value.ToString() != "2")
                        continue;
                    string chave = dr.Cells["Chave Eletrônica"].Value.ToString();
                    string url = NFe.Executar("IMPRIME", "grupo=" + _strGrupo + "\r\ncnpj=" + _strCNPJ + "\r\nchavenota=" + chave + "\r\nurl=1");
                    using (WebClient wc = new WebClient())
                        UtilGeral.GravarArquivo(Path.Combine(_strDiretorioNotas, "ENVIO_" + chave + ".pdf"), wc.DownloadData(url));
                    new Pedido().AlterarStatusParaImpresso(int.Parse(dr.Cells["NFe"].Value.ToString()));
                    SetControlPropertyValue(pgbDownloadNFe, "Value", ++baixadas);
                }
                if (baixadas > 0)
                    Invoke(new Action(() => GeneratePdfWorker.RunWorkerAsync()));
            }
            catch (Exception ex)
            {
                Invoke(new Action(() => MessageBox.Show(ex.Message, "Impressão de NFe", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
        }

        /// <summary>The current invoice is changed only before its authorization; correction letters are for an authorized one.</summary>
        private void HabilitaBotons()
        {
            if (GridPedido.CurrentRow == null || GridPedido.CurrentRow.Cells[0].Value == null)
                return;
            string status = GridPedido.CurrentRow.Cells[0].Value.ToString();
            btAlterar.Enabled = status == "1" || status == "3";
            btCartaDeCorrecao.Enabled = btImprimirCCe.Enabled = status == "2";
        }
    }
}

/*
 * Merges the note PDFs into one file, previews a single selected note, and switches the working
 * company for this NFe form. Merging runs on GeneratePdfWorker: the generate button starts it,
 * DoWork combines every PDF in the notes folder into NFe.pdf and then prints or opens it, and
 * RunWorkerCompleted shows any exception DoWork threw. Previewing copies the checked grid rows
 * into _DTNotasSelecionadas and opens the EnviarNFe dialog in preview mode. When that dialog
 * reports success, prever.tx2 is read from the preview folder and sent to NFe.Executar, and the
 * PDF at the returned URL is downloaded and opened. The company combo writes its choice into the
 * shared dllConexao.Ambiente instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrasaTec.Forms.NFe_EmissorGratuito;
using BrasaTec.PDF;
using System.Reflection;
using System.Web;
using System.Net;
using System.Data;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Serialization;
using BrasaTec.Util;
using BrasaTec.Forms.Utils;
using Newtonsoft.Json;


namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    public partial class GerarArquivoNFe : Form
    {
        private void cmbCNPJEmpresa_TextChanged(object sender, EventArgs e)
        {          
            // Runs on every change of the combo's text, not only when a row is picked.
            CarregaInformacaoNFE();
        }

        
        private void GeneratePdfWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in GeneratePdfWorker_DoWork arrive here as e.Error, for example
            // the ArgumentNullException for an empty folder, and are shown on the UI thread.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            
        }

        private void btnCancelOperation_ButtonClick(object sender, EventArgs e)
        {
            // CancelAsync only raises the worker's cancellation flag; it does not stop DoWork by
            // itself.
            GeneratePdfWorker.CancelAsync();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a worker that is still running,
            // so a second click during a merge is ignored instead.
            if (GeneratePdfWorker.IsBusy) return;
            GeneratePdfWorker.RunWorkerAsync();
        }

        private void GeneratePdfWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // An empty notes folder stops the run before any file is read, and the exception
            // reaches RunWorkerCompleted.
            if (string.IsNullOrEmpty(_strDiretorioNotas)) throw new ArgumentNullException("Folder");
            if (string.IsNullOrEmpty(_strDiretorioNotas + "\\NFe.PDF")) throw new ArgumentNullException("Destination file");

            // An NFe.pdf left by an earlier run in the same folder is skipped below. Pages follow
            // the order GetFiles returns.
            string[] ArquivosPDFDaNFe = Directory.GetFiles(UtilGeral.Pasta(_strDiretorioNotas), "*.pdf");
            List<byte[]> pdfFiles = new List<byte[]>();

            foreach (string tempFile in ArquivosPDFDaNFe)
            {
                if (Path.GetFileName(tempFile).Equals("NFe.pdf", StringComparison.OrdinalIgnoreCase)) continue;
                pdfFiles.Add(File.ReadAllBytes(tempFile));
            }
            // The merged bytes are written under the folder as given, while the source list came
            // from the folder after UtilGeral.Pasta.
            File.WriteAllBytes(_strDiretorioNotas + "\\NFe.pdf", PdfMerger.MergeFiles(pdfFiles));
           
            // Either sends the merged file to the configured printer or hands it to the system's
            // default viewer.
            if (_blnImprimirDiretoImpressora)

                UtilGeral.ImprimirPDF(_strDiretorioNotas + "\\NFe.pdf", _strNomeImpressora, _strDiretorioNotas);           
           
            else
                // In single quotes the name's doubled backslash reaches the viewer as it was written.
                Process.Start("xdg-open", "'" + _strDiretorioNotas + "\\NFe.pdf" + "'");
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the print button's handler on the worker's thread, passing the DoWorkEventArgs
            // on as plain EventArgs.
            btImprimir_Click(sender, e);
        }

        private void bkwDownloadNFe_DoWork(object sender, DoWorkEventArgs e)
        {            
            
        }
           
        private void bkwDownloadNFe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void bkwDownloadNFe_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Sets a property on a control by name, from any thread, and updates the progress label
        /// from the same value.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            // A call from a worker thread is marshalled to the control's thread with Invoke and
            // ends here, so the rest of the method only runs on the UI thread.
            if (oControl.InvokeRequired)
            {
                SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);

                oControl.Invoke(d, new object[] { oControl, propName, propValue });
                return;
            }
            else
            {

                Type t = oControl.GetType();
                PropertyInfo[] props = t.GetProperties();
                foreach (PropertyInfo p in props)
                {
                    // Names are compared in upper case, so "value" and "Value" both match; every
                    // property that matches is set.
                    if (p.Name.ToUpper() == propName.ToUpper())
                    {
                        p.SetValue(oControl, propValue, null);
                        // The label shows the value passed in against the bar's Maximum, e.g. 3
                        // with a Maximum of 10 gives "... 3 / 10".
                        lblStatusDownloadNFe.Text = "Gerando arquivos para impressão de NFe(s): " + propValue + " / " + pgbDownloadNFe.Maximum;                        
                    }
                }
            }
            try 
            {
                // This check runs on the UI thread, including the call forwarded through Invoke. Once
                // the bar's Value reaches Maximum, the status label and the passed control are
                // both hidden. Any exception here is swallowed.
                if (pgbDownloadNFe.Maximum == pgbDownloadNFe.Value)
                {
                    lblStatusDownloadNFe.Visible = false;
                    oControl.Visible = false;
                }
            }
            catch { }
        }

        private void chkFiltrarCliente_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the combo fill, which may query data.
            this.Cursor = Cursors.WaitCursor;

            if (chkFiltrarCliente.Checked)
            {
                UtilForms funcoesForm = new UtilForms();
                // The combo is filled only when filtering is switched on; switching it off clears
                // both client fields instead.
                funcoesForm.PreencherComboCliente(ref cmbClientes, 0, false);
                cmbClientes.Enabled = chkFiltrarCliente.Checked;
                txtCliente.Enabled = chkFiltrarCliente.Checked;
            }
            else
            {
                cmbClientes.Text = "";
                txtCliente.Text = "";
                cmbClientes.Enabled = chkFiltrarCliente.Checked;
                txtCliente.Enabled = chkFiltrarCliente.Checked;
            }
            this.Cursor = Cursors.Default;
        }

        private void btPrevisualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview folder is created before the dialog runs.
                if (!Directory.Exists(@"C:\Torvelia\Sefaz\Notas\Prever"))
                    Directory.CreateDirectory(@"C:\Torvelia\Sefaz\Notas\Prever");
                CriarDataTableNotasSelecionadas();
                DataGridViewRow linhaSelecionada = null;
                
                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    // Column 1 holds the row's check state; a null cell makes ToString throw,
                    // which the outer catch reports.
                    if (bool.Parse((dr.Cells[1].Value.ToString())))
                    {
                        DataRow drr = _DTNotasSelecionadas.NewRow();
                        // Each checked row contributes only its "Cod." value, as the Codigo column
                        // of the table passed to the dialog.
                        drr["Codigo"] =  int.Parse(dr.Cells["Cod."].Value.ToString());
                        linhaSelecionada = dr;
                        _DTNotasSelecionadas.Rows.Add(drr);
                    }
                }

                // The count is checked after the loop. When a carrier is set, the order is linked
                // to it only once a single selection has been accepted.
                if (_DTNotasSelecionadas.Rows.Count > 1)
                {
                    MessageBox.Show("Essa operação só pode ser realizada individualmente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (_Transportadora > 0 && linhaSelecionada != null)
                    new BrasaTec.AcessoADados.Pedido().VincularATransportadoraAoPedido(int.Parse(linhaSelecionada.Cells["Pedido"].Value.ToString()), _Transportadora);

                EnviarNFe FrmEnviaNFe = new EnviarNFe();
                FrmEnviaNFe.DTNotasFiscais = _DTNotasSelecionadas;
                FrmEnviaNFe.Codigo = 0;
                // Freight type 9 wins when the client is the carrier, otherwise 1 when freight is
                // paid by the recipient, otherwise 0.
                FrmEnviaNFe.TipoFrete = _ClienteTransportadora ? 9 : _FretePorContaDoDestinatario ? 1 : 0;
                FrmEnviaNFe.EnuOperacaoNFe = EnviarNFe.Operacao.NFE_PreverNFe;
                FrmEnviaNFe.HorarioDeVerao = _blnHorarioDeVerao;
                FrmEnviaNFe.Saida = true;
                FrmEnviaNFe.EstornoApos24H = false;
                FrmEnviaNFe.BlnPreVisualizar = true;
                FrmEnviaNFe.StrCNPJ = this.NFe.CNPJ;
                FrmEnviaNFe.StrGrupo = this.NFe.Grupo;
                FrmEnviaNFe.StrLogin = this.NFe.Login;
                FrmEnviaNFe.StrSenha = this.NFe.Senha;
                FrmEnviaNFe.StrServidor = this.NFe.Servidor;
                FrmEnviaNFe.StrPorta = this.NFe.Porta;
                try
                {
                    FrmEnviaNFe.CodigoEmpresa = int.Parse(cmbCNPJEmpresa.Value.ToString());
                }
                catch
                {
                    // A company value that cannot be parsed as an int falls back to company 1.
                    FrmEnviaNFe.CodigoEmpresa = 1;
                }
                FrmEnviaNFe.ShowDialog();

                if (FrmEnviaNFe.Sucesso == true)
                {
                    if (System.IO.File.Exists(@"C:\Torvelia\Sefaz\Notas\Prever\prever.tx2") == true)
                    {
                        // The file name takes the "NFe" cell of the checked row that was sent.
                        int pedido = Int32.Parse((linhaSelecionada ?? GridPedido.CurrentRow).Cells["NFe"].Value.ToString());
                        string caminho = @"C:\Torvelia\Sefaz\Notas\Prever\";

                        string xmlnfe = System.IO.File.ReadAllText(@"C:\Torvelia\Sefaz\Notas\Prever\prever.tx2"); ;
                        var escapedXml = WebUtility.UrlEncode(xmlnfe);

                        // The XML is URL-encoded as the "arquivo" field, and the group and CNPJ
                        // are appended unencoded.
                        escapedXml = "arquivo=" + escapedXml + "&preverdanfe=1&grupo=" + this._strGrupo + "&cnpj=" + this._strCNPJ + "&url=1";

                        // UrlEncode has already turned the XML's quotes into %22, so this Replace
                        // only strips quotes from the group and CNPJ values.
                        string url = this.NFe.Executar("IMPRIME", escapedXml.Replace("\"",""));

                        try { 
                            System.Net.WebClient client = new System.Net.WebClient();
                            Application.DoEvents();
                            Random aletorio = new Random();
                            // Next(0, 1000) gives 0 to 999, so note 123 could be saved as
                            // 123_457.pdf; repeated previews of one note usually get different
                            // names.
                            int ale = aletorio.Next(0, 1000);
                            using (client)
                                client.DownloadFile(url, caminho + pedido.ToString() + "_" + ale + ".pdf");
                            System.Diagnostics.Process.Start("xdg-open", "\"" + caminho + pedido.ToString() + "_" + ale + ".pdf" + "\"");
                            
                            // prever.tx2 is removed only after the download and the viewer launch
                            // succeed; on failure it stays in place.
                            File.Delete(@"C:\Torvelia\Sefaz\Notas\Prever\prever.tx2");
                        }
                        catch (Exception exc)
                        {
                            // A failed download or launch cancels the data-access transaction
                            // before the message is shown.
                            new BrasaTec.AcessoADados.Pedido().CancelarTransacao();
                            MessageBox.Show(exc.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("O arquivo para prever nfe, não foi gerado. Tente novamente. ", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Returns the text converted to ASCII, with each CRLF replaced by "&amp;".
        /// </summary>
        private string convert(string unicodeString)
        {
            // Create two different encodings.
            Encoding ascii = Encoding.ASCII;
            Encoding unicode = Encoding.Unicode;

            // Convert the string into a byte[].
            byte[] asciiBytes = unicode.GetBytes(unicodeString);

            // Perform the conversion from one encoding to the other.
            byte[] asciiBytes1 = Encoding.Convert(unicode, ascii, asciiBytes);

            // Convert the new byte[] into a char[] and then into a string.
            char[] asciiChars = new char[ascii.GetCharCount(asciiBytes1, 0, asciiBytes1.Length)];
            ascii.GetChars(asciiBytes1, 0, asciiBytes1.Length, asciiChars, 0);
            string asciiString = new string(asciiChars);

            // Display the strings created before and after the conversion.
            Console.WriteLine("Original string: {0}", unicodeString);
            Console.WriteLine("Ascii converted string: {0}", asciiString);

            // Only CRLF pairs are replaced; a lone "\n" or "\r" stays as it is.
            return asciiString.Replace("\r\n", "&");
        }

        private void cmbCNPJEmpresa_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                //Escolhe a empresa selecionada para alterar a variável de ambiente da conexão
                dllConexao.Ambiente.ObterInstancia().Empresa = int.Parse(cmbCNPJEmpresa.Value.ToString());
                dllConexao.Ambiente.ObterInstancia().NomeEmpresa = cmbCNPJEmpresa.Text;
                dllConexao.Ambiente.ObterInstancia().CNPJ = new BrasaTec.AcessoADados.Empresa().RetornaCNPJ(dllConexao.Ambiente.ObterInstancia().Empresa);
            }
            catch { }
        }

        private void cmbCNPJEmpresa_Click(object sender, EventArgs e)
        {
            try
            {
                //Escolhe a empresa selecionada para alterar a variável de ambiente da conexão
                dllConexao.Ambiente.ObterInstancia().Empresa = int.Parse(cmbCNPJEmpresa.Value.ToString());
                dllConexao.Ambiente.ObterInstancia().NomeEmpresa = cmbCNPJEmpresa.Text;
                dllConexao.Ambiente.ObterInstancia().CNPJ = new BrasaTec.AcessoADados.Empresa().RetornaCNPJ(dllConexao.Ambiente.ObterInstancia().Empresa);
            }
            catch { }
        }

        private void GridPedido_SelectionChanged(object sender, EventArgs e)
        {
            // The button states follow each change of the grid selection.
            HabilitaBotons();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not when called from the
            // finalizer path with disposing false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

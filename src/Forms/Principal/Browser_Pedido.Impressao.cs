/*
 * Handles printing from the order browser. The read-only total and quantity boxes drop every
 * keystroke. A right click on the order grid opens a menu whose NFe entry fetches, or reuses, a
 * PDF of the order's authorized invoice and opens it. A button prints separation slips for every
 * ticked order row: it checks all ticked rows for a delivery address and then for an earlier
 * print, picks a printer remembered in a text file, and builds one merged PDF per order. The
 * shared field _strDiretorioRelatorio is overwritten for each order and keeps the folder of the
 * last one handled.
 */
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BrasaTec.PDF;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_Pedido : Form
    {
        /// <summary>
        /// Replacing the typed character with the null character keeps typing out of the total box;
        /// the six handlers below do the same for their boxes.
        /// </summary>
        private void txtTotalPedido_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtTotalAtendido_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtTotalCusto_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtTotalLucro_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtQtdPedido_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtQtdAtendido_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtQtdVendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void GridPedidos_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click opens the grid menu, placed at the mouse position relative to the
            // grid, and shows the NFe print entry.
            if (e.Button == MouseButtons.Right)
            {
                mnuGrid.Show(GridPedidos, new Point(e.X, e.Y));
                mnuGrid.Visible = true;
                mnuImprimirNFe.Visible = true;
            }
        }

        /// <summary>
        /// Looks up the authorized invoice key for the current row's order and stops with a notice
        /// if there is none. If no PDF is cached under that key, it asks the NFe service for an
        /// address, downloads the file, marks the invoice printed and opens it, trying the service
        /// call and download a second time if the first attempt throws.
        /// </summary>
        private void mnuImprimirNFe_Click(object sender, EventArgs e)
        {
            try
            {
                int intNotaFiscal = 0;
                String strCaminhoPDF = "";

                int danfe;
                try
                {
                    // A missing, empty or non-numeric Danfe cell throws here and falls back to 0,
                    // so the key lookup still runs.
                    danfe = int.Parse(GridPedidos.CurrentRow.Cells["Danfe"].Value.ToString());
                }
                catch
                {
                    danfe = 0;
                }
                // The order code comes from the Código column; an unparsable code throws to the
                // outer catch, and an empty key means the order has no authorized invoice.
                string strChave = new NotaFiscalSaida().RetornaChaveEletronicaDePedidoAutorizadoPorCodigoPedido(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), danfe);

                if (strChave == "")
                {
                    MessageBox.Show("Pedido não possui NFe Autorizada.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The invoice number is read before any download so the status update after it can
                // refer to the invoice.
                intNotaFiscal = new NotaFiscalSaida().RetornaNumeroNFePorEletronica(strChave);

                // The PDF is cached under its key, so printing the same invoice again opens the
                // saved file without calling the service.
                strCaminhoPDF = @"C:\Torvelia\Sefaz\Notas\ENVIO_" + strChave + ".pdf";

                if (!File.Exists(strCaminhoPDF))
                {

                    // DoEvents lets the form repaint before the blocking service call.
                    Application.DoEvents();
                    // The command text is newline-separated key=value lines carrying the group,
                    // CNPJ and key, plus url=1; the result is used directly as the download
                    // address.
                    String strURLIMPRESSO = NFe.Executar("IMPRIME", "grupo=" + _strGrupo + "\r\ncnpj=" + _strCNPJ + "\r\nchavenota=" + strChave + "\r\nurl=1");

                    System.Net.WebClient cliente = new System.Net.WebClient();
                    try
                    {
                        Application.DoEvents();

                        cliente.DownloadFile(strURLIMPRESSO, strCaminhoPDF);
                        // The printed status is set only after the download returns without error,
                        // so a failed download leaves the status unchanged.
                        new AcessoADados.Pedido().AlterarStatusParaImpresso(intNotaFiscal);

                        System.Diagnostics.Process.Start("xdg-open", "\"" + strCaminhoPDF + "\"");
                    }
                    catch
                    {
                        // The second attempt asks the service for a fresh address before
                        // downloading again. If it also fails, the error message is shown to the
                        // user.
                        try
                        {
                            Application.DoEvents();
                            strURLIMPRESSO = NFe.Executar("IMPRIME", "grupo=" + _strGrupo + "\r\ncnpj=" + _strCNPJ + "\r\nchavenota=" + strChave + "\r\nurl=1");
                            cliente.DownloadFile(strURLIMPRESSO, strCaminhoPDF);
                            new AcessoADados.Pedido().AlterarStatusParaImpresso(intNotaFiscal);

                            System.Diagnostics.Process.Start("xdg-open", "\"" + strCaminhoPDF + "\"");
                            Application.DoEvents();

                        }
                        catch (Exception exDownload)
                        {
                            MessageBox.Show(exDownload.Message);
                        }
                    }
                    finally
                    {
                        // The web client is disposed whether the first attempt, the second attempt
                        // or neither succeeded.
                        cliente.Dispose();
                    }
                }
                else
                {
                    // A cached file is opened as is; the printed status is not set again on this
                    // path.
                    System.Diagnostics.Process.Start("xdg-open", "\"" + strCaminhoPDF + "\"");
                }


            }
            catch (Exception ex)
            {
                // Failures outside the download attempts, such as an unparsable order code, end up
                // here as a message box.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Prints separation slips for the ticked rows. The button is disabled during the work and
        /// enabled again on each early return and in the catch.
        /// </summary>
        private void btImprimirTermicaCodBarras_Click(object sender, EventArgs e)
        {
            try
            {

                // This only guards against an empty selection; the orders printed are the rows
                // whose first cell is true, not the selected ones.
                if (this.GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btImprimirTermicaCodBarras.Enabled = true;
                    return;

                }
                btImprimirTermicaCodBarras.Enabled = false;


                bool blnEndereco = false;
                String strAviso = "";
                foreach (DataGridViewRow dtr in GridPedidos.Rows)
                {
                    // bool.Parse needs the first cell to read True or False; any other value
                    // throws into the outer catch, which re-enables the button.
                    if (bool.Parse(dtr.Cells[0].Value.ToString()))
                    {
                        // An address code of 0 is treated as no delivery address; each such order
                        // is added to the list, and one such order is enough to refuse the whole
                        // run.
                        if (new AcessoADados.Pedido().RetornaCodigoEnderecoPedido(int.Parse(dtr.Cells["Código"].Value.ToString())) == 0)
                        {
                            blnEndereco = true;
                            strAviso = strAviso + "PEDIDO: " + int.Parse(dtr.Cells["Código"].Value.ToString()) + Environment.NewLine;
                        }
                    }
                }

                // Nothing has been printed yet at this point, so refusing here prints none of the
                // ticked orders.
                if (blnEndereco)
                {
                    this.Cursor = Cursors.Default;
                    DialogResult MsgRetornoEndereco = MessageBox.Show(" PARA IMPRESSÃO É NECESSÁRIO DEFINIR O ENDEREÇO DE ENTREGA DO PEDIDO: " + Environment.NewLine + Environment.NewLine +
                                                                         strAviso + Environment.NewLine + Environment.NewLine +
                                                                         Environment.NewLine + " PEDIDO SEM ENDEREÇO" + Environment.NewLine
                                                                                ,
                                                                                "                     ********* ATENÇÃO *********",
                                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Information);
                    btImprimirTermicaCodBarras.Enabled = true;
                    return;
                }

                // VERIFICA SE O ROMANEIRO JÁ FOI IMPRESSO PELO MENOS UMA VEZ

                strAviso = "";
                // The second pass lists ticked orders already printed; answering No cancels the
                // whole run, and Yes reprints every ticked order, not just the listed ones.
                bool blnPedidoJaImpresso = false;
                foreach (DataGridViewRow dtr in GridPedidos.Rows)
                {
                    if (bool.Parse(dtr.Cells[0].Value.ToString()))
                    {
                        if (new AcessoADados.Pedido().VerificaSePedidoJaFoiImpresso(int.Parse(dtr.Cells["Código"].Value.ToString())))
                        {
                            blnPedidoJaImpresso = true;
                            strAviso = strAviso + "PEDIDO: " + int.Parse(dtr.Cells["Código"].Value.ToString()) + Environment.NewLine;
                        }
                    }
                }

                if (blnPedidoJaImpresso)
                {
                    this.Cursor = Cursors.Default;
                    DialogResult MsgRetornoEndereco = MessageBox.Show(" O ROMANEIRO PARA SEPARAÇÃO JÁ FOI IMPRESSO PARA O(S) PEDIDO(S) LISTADOS(S): " + Environment.NewLine + Environment.NewLine +
                                                                       strAviso + Environment.NewLine + Environment.NewLine +
                                                                      " TEM CERTEZA QUE DESEJA IMPRIMIR NOVAMENTE? " + Environment.NewLine +Environment.NewLine+
                                                                      " VERIFIQUE SE O(S) PEDIDO(S) JÁ ESTÃO EM SEPARAÇÃO! " + Environment.NewLine
                                                                                ,
                                                                                "                     ********* ATENÇÃO *********",
                                                                                MessageBoxButtons.YesNo,
                                                                                MessageBoxIcon.Question);
                    if (MsgRetornoEndereco == DialogResult.No)
                    {
                        btImprimirTermicaCodBarras.Enabled = true;
                        return;
                    }
                }



                string fSelecionarImpressora = "";
                GerarEtiquetaCorreio EtiquetaCorreio = new GerarEtiquetaCorreio();

                try
                {
                    // The saved printer name is read from a text file; a read error is swallowed
                    // and leaves the name empty, which leads to the printer dialog.
                    if (System.IO.File.Exists(@"C:\Torvelia\Print_Packing.txt")) fSelecionarImpressora = System.IO.File.ReadAllText(@"C:\Torvelia\Print_Packing.txt");
                }
                catch
                { }

                if (fSelecionarImpressora == "")
                {

                    // Cancelling the dialog ends the run without printing. On OK the chosen name
                    // is saved, and each file step swallows its own error, so a failed save still
                    // prints to the chosen printer.
                    if (this.pdlImpressoras.ShowDialog() == DialogResult.OK)
                    {
                        fSelecionarImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                        try
                        {
                            System.IO.File.Delete(@"C:\Torvelia\Print_Packing.txt");
                        }
                        catch
                        { }

                        try
                        {
                            System.IO.File.Create(@"C:\Torvelia\Print_Packing.txt").Close();
                        }
                        catch
                        { }

                        try
                        {
                            System.IO.File.WriteAllText(@"C:\Torvelia\Print_Packing.txt", fSelecionarImpressora);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        btImprimirTermicaCodBarras.Enabled = true;
                        return;
                    }
                }


                // The third pass does the printing, with one folder and one merged PDF per ticked
                // order.
                foreach (DataGridViewRow dtr in GridPedidos.Rows)
                {
                    if (bool.Parse(dtr.Cells[0].Value.ToString()))
                    {
                        // criar uma pasta para o packing
                        _strDiretorioRelatorio = @"C:\Torvelia\Relatorios\Separacao_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + @"\Packing_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() + "_" + int.Parse(dtr.Cells["Código"].Value.ToString()) + @"\";

                        // The path built above ends with the hour, minute, second and order code,
                        // so two orders handled in the same second still get separate folders.
                        if (!File.Exists(_strDiretorioRelatorio))
                            Directory.CreateDirectory(UtilGeral.Pasta(_strDiretorioRelatorio));

                        // The PDFs are merged, printed and the order updated only when slip
                        // generation returns true; otherwise the order is skipped without a
                        // message and the loop goes on.
                        if (EtiquetaCorreio.GerarRomaneiro_Separacao(int.Parse(dtr.Cells["Código"].Value.ToString())
                                                                    , _strDiretorioRelatorio))
                        {
                            // Every PDF in the order's folder is read into memory and merged into
                            // one file named after the order code, which is then sent to the saved
                            // printer.
                            string[] arquivosPDF = Directory.GetFiles(UtilGeral.Pasta(_strDiretorioRelatorio), "*.pdf");
                            List<byte[]> lstArquivosPDF = new List<byte[]>();
                            foreach (string strArquivo in arquivosPDF)
                            {
                                lstArquivosPDF.Add(File.ReadAllBytes(strArquivo));
                            }
                            File.WriteAllBytes(_strDiretorioRelatorio + "\\" + int.Parse(dtr.Cells["Código"].Value.ToString()) + ".pdf", PdfMerger.MergeFiles(lstArquivosPDF));

                            UtilGeral.ImprimirPDF(_strDiretorioRelatorio + "\\" + int.Parse(dtr.Cells["Código"].Value.ToString()) + ".pdf", fSelecionarImpressora, _strDiretorioRelatorio);
                            // The in-separation update runs after the print call returns and gets
                            // the order code as text.
                            new AcessoADados.Pedido().VTEx_AtualizaPedidoEmSeparaco(dtr.Cells["Código"].Value.ToString());
                        }
                    }
                }
                btImprimirTermicaCodBarras.Enabled = true;
            }
            catch (Exception ex) {
                // An exception in any pass stops the remaining orders; orders already printed and
                // updated in the third pass stay that way.
                btImprimirTermicaCodBarras.Enabled = true;
                MessageBox.Show(ex.Message);
            }
        }

        private void txtVendedor_TextChanged(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer's component container only when disposing managed resources, then
        /// lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

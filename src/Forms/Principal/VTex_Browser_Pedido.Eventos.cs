using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Printing;
using System.Net;
using System.Drawing;
using System.Data;
using System.Net.Http;

namespace BrasaTec.Forms.Principal
{
    public partial class VTex_Browser_Pedido : Form
    {
        private void GridPedidos_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu opens at the click point, in grid coordinates.
                mnuGrid.Show(GridPedidos, new System.Drawing.Point(e.X, e.Y));
                mnuGrid.Visible = true;
                mnuImprimirNFe.Visible = true;
            }
        }
        /// <summary>
        /// Prints the selected order's authorized NF-e PDF to the remembered printer and marks it
        /// printed. Returns false when no printer is chosen, no authorized key exists, or both
        /// download attempts fail.
        /// </summary>
        private bool ImprimirNFe()
        {
            WebClient webCli = new WebClient();

            try
            {
                
                string strCodigoImpressora = "";
                int codPedido = 0;
                string arquivo = "";
                

                try
                {
                    // The printer name is kept in this file between sessions. A missing or
                    // unreadable file leaves the name empty, which triggers the printer dialog
                    // below.
                    if(System.IO.File.Exists(@"C:\Torvelia\Print_NFE.txt"))
                    strCodigoImpressora = System.IO.File.ReadAllText(@"C:\Torvelia\Print_NFE.txt");
                }
                catch { }


                if (strCodigoImpressora == "")
                {
                    // Cancelling the dialog aborts printing and saves no printer name.
                    if (pdlImpressoras.ShowDialog() == DialogResult.OK)
                    {
                        strCodigoImpressora = pdlImpressoras.PrinterSettings.PrinterName;

                        try
                        {
                            System.IO.File.Delete(@"C:\Torvelia\Print_NFE.txt");
                            
                        }
                        catch { }

                        try
                        {
                            System.IO.File.Create(@"C:\Torvelia\Print_NFE.txt").Close();
                        }
                        catch{}

                        try
                        {
                             System.IO.File.WriteAllText(@"C:\Torvelia\Print_NFE.txt", strCodigoImpressora);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        
                        
                    }
                    else
                        return false;
                }


                // codPedido holds two different values. First it is the grid's NFe cell, left at 0
                // when the cell is empty or not numeric. After the key lookup it becomes the
                // number returned for that key.
                codPedido = 0;
                try
                {
                    codPedido = int.Parse( GridPedidos.CurrentRow.Cells["NFe"].Value.ToString());

                }
                catch { }

                string chaveEletronica;

                chaveEletronica = new AcessoADados.NotaFiscalSaida().RetornaChaveEletronicaDePedidoAutorizadoPorCodigoPedido(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), codPedido);

                // An empty key means the order has no authorized NF-e, so nothing is downloaded or
                // printed.
                if(chaveEletronica == "")
                {
                    MessageBox.Show("Pedido não possui NFe Autorizada.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // This number, not the grid's order code, is what gets marked as printed below.
                codPedido = new AcessoADados.NotaFiscalSaida().RetornaNumeroNFePorEletronica(chaveEletronica);

                // The PDF is cached under its access key. An existing file is printed directly,
                // with no download.
                arquivo = @"C:\Torvelia\Sefaz\Notas\" + "ENVIO_" + chaveEletronica + ".pdf";


                if (!System.IO.File.Exists(arquivo))
                {
                    string strUrl = "";

                    NFe_4_0 arquivoDownload = new NFe_4_0();

                    // A download URL is fetched for the key before each attempt. The retry below
                    // fetches a new one rather than reusing this one.
                    strUrl = arquivoDownload.DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME("nfe", chaveEletronica);
                    bool impresso = false;

                    Application.DoEvents();

                    try
                    {                       
                        Application.DoEvents();

                        webCli.DownloadFile(strUrl, arquivo);

                        Util.UtilGeral.ImprimirPDF(arquivo, strCodigoImpressora, "");
                        impresso = true;

                        
                       new AcessoADados.Pedido().AlterarStatusParaImpresso(codPedido);

                        return true;
                    }
                    catch
                    {
                        if (impresso)
                            throw;
                        try
                        {
                            Application.DoEvents();
                            strUrl = new NFe_4_0().DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME("nfe", chaveEletronica);

                            webCli.DownloadFile(strUrl, arquivo);

                            Util.UtilGeral.ImprimirPDF(arquivo, strCodigoImpressora, "");


                            

                            new AcessoADados.Pedido().AlterarStatusParaImpresso(codPedido);

                                                        
                            Application.DoEvents();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return false;
                        }                     
                        
                    }
                }
                else
                {
                  
                    Util.UtilGeral.ImprimirPDF(arquivo, strCodigoImpressora, "");

                    new AcessoADados.Pedido().AlterarStatusParaImpresso(codPedido);            
                    
                    return true;
                }
                
              
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return false;
            }
            finally
            {
                webCli.Dispose();
            }
        }

        private void mnuImprimirNFe_Click(object sender, EventArgs e)
        {
            ImprimirNFe();
        }

        private void txtLimite_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits, comma, dot, Enter and Backspace. Setting KeyChar to 0 swallows
            // any other key.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)13 && e.KeyChar != 8))
            {
                e.KeyChar = (char)0;
            }
            else
            {
                // A dot is stored as a comma, and only one decimal separator is allowed. For
                // example, typing "12.5" gives "12,5", and a second "," or "." is dropped.
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtLimite.Text.Contains(","))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
            // Enter refreshes the grid with the typed limit.
            if (e.KeyChar == (char)13)
            {
                btAtualizar_Click(sender, e);
            }
        }

        private void txtLimite_Validated(object sender, EventArgs e)
        {
        }


        private void VTex_Browser_Pedido_AutoSizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Generates postal tracking codes for the checked orders under one shipping contract. When
        /// global setting 2050 is not "1", it does nothing and returns true.
        /// </summary>
        private bool GerarRastreamento()
        {
            string mensagemLogErro = "";
            try
            {

                this.Cursor = Cursors.WaitCursor;
                if (new AcessoADados.Global().RetornarValorPorCodigo(2050) == "1")
                {
                    if (!PreencheCORREIOS_DT())
                    {
                        this.Cursor = Cursors.Default;
                        return false;

                    }
                        
                    // Verifica se DatatGridView Possui Algo Selecionado


                    bool gerar = false;




                    // Column 0 is the row's check mark. At least one checked row is required
                    // before any contract lookup.
                    foreach (DataGridViewRow linha in GridPedidos.Rows)
                    {
                        if (bool.Parse(linha.Cells[0].Value.ToString()))
                        {
                            gerar = true;
                        }
                    }

                    if (!gerar)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("É necessário marcar o(s) pedido(s) que deseja gerar o rastreamento.", "Rastreamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;

                    }


                    int intCodigoContrato = 0;
                    DataTable DtContratoSigepWeb = null;

                    new AcessoADados.sigep().RetornarContratosParaCombo(ref DtContratoSigepWeb);
                    if (DtContratoSigepWeb.Rows.Count == 0)
                    {

                        MessageBox.Show("Nenhum contrato foi encontrado. É necessário realizar o cadastros do(s) cartões de postagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Cursor = Cursors.Default;
                        return false;
                    }


                    // A default active contract is used without asking. With none set, the user
                    // picks from several contracts, or the single active one is taken.
                    intCodigoContrato = new AcessoADados.sigep().RetornarContratoAtivoPadrao();
                    if (intCodigoContrato == 0)
                    {
                        if (DtContratoSigepWeb.Rows.Count > 1)
                        {
                            SIGEP.SelecionarContratoSigepWeb frmSelecionaContrato = new SIGEP.SelecionarContratoSigepWeb();
                            frmSelecionaContrato.ShowDialog();
                            // Closing the picker without confirming aborts generation.
                            if (frmSelecionaContrato.Confirmou)
                                intCodigoContrato = frmSelecionaContrato.IntCodigoContrato;

                            else
                            {
                                MessageBox.Show("Você possui dois cartões de postagens cadastrados, é necessário selecionar qual cartão de postagem utilizará." +                                                               
                               "Poderá também definir qual é o cartão de postagem padrão, dessa forma o sistema já saberá qual o cartão sempre utilizar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Cursor = Cursors.Default;
                                return false;
                            }

                        }
                        else
                        {
                            intCodigoContrato = new AcessoADados.sigep().RetornarContratoAtivo();
                        }

                    }
                    this.Cursor = Cursors.Default;

                    // The whole order table is passed in. Which rows are processed is decided
                    // inside GerarRastreamento.
                    if (new AcessoADados.sigep().GerarRastreamento(_DTPedidos, intCodigoContrato))
                    {
                        MessageBox.Show("Rastreamento Gerado Com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return true;

                    }
                    else
                    {
                        MessageBox.Show("Erro ao gerar o código de rastreamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }





                }
                this.Cursor = Cursors.Default;
                return true;


            }
            catch (Exception erro)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Problemas ao gerar a etiqueta. Informe ao Suporte." + mensagemLogErro + " - " + erro.Message, "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }


        }

        private void btGerarRastreamento_Click(object sender, EventArgs e)
        {
            GerarRastreamento();
         }

        private void txtCodigoPedidoVTex_Validated(object sender, EventArgs e)
        {
        }

        private void btCongelarPedido_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A value of 5 in column 1 marks a frozen order, so this button toggles. Frozen
                // orders are unfrozen after confirmation. Other orders are frozen through the
                // reason form.
                if (long.Parse(GridPedidos.CurrentRow.Cells[1].Value.ToString()) == 5) // Se 5, descongelar o pedido.
                {
                    DialogResult Result = System.Windows.Forms.MessageBox.Show(" Tem certeza que deseja descongerar o pedido?" + Environment.NewLine, this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (Result == System.Windows.Forms.DialogResult.No)
                        return;

                    new AcessoADados.Pedido().DescongelarPedido(long.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()));

                }
                else
                {
                    DialogResult Result = System.Windows.Forms.MessageBox.Show(" Tem certeza que deseja congerar o pedido selecionado?" + Environment.NewLine, this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (Result == System.Windows.Forms.DialogResult.No)
                        return;


                    Forms.Pedido_VTex.MotivoCongelamento frmMotivo = new Forms.Pedido_VTex.MotivoCongelamento();
                    frmMotivo.LngPedido = long.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    frmMotivo.ShowDialog();

                }

                // The grid is reloaded after either branch so the status column reflects the
                // change.
                btAtualizar_Click(sender, e);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbFormaDePagamento_Click(object sender, EventArgs e)
        {

        }

        private void cmbFormaDePagamento_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                string formaPagamento = "";
                if (cmbFormaDePagamento.Text.ToString() == "TODOS")
                {
                    foreach (DataRow row in _DTFormaDePagamento.Rows)
                    {
                        if (row["ped_VTEX_tipopagamento_VC"].ToString() != "TODOS")
                        {
                            if (row["ped_VTEX_tipopagamento_VC"].ToString() != "")
                            {
                                formaPagamento += row["ped_VTEX_tipopagamento_VC"].ToString() + ";";
                            }
                        }
                    }
                    cmbFormaDePagamento.Text = formaPagamento;
                }
            }
            catch {}
        }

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

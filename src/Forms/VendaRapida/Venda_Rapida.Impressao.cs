/*
 * Printing and fiscal-document handling for the quick-sale form, plus the key and validation
 * handlers of its value fields. btImprimir_Click picks an output from the pre-sale flag or the
 * TipoRelatorioVenda dialog: the 80-column romaneio PDF, an alternative PDF report, a SAT CF-e, an
 * NFC-e or an NFe. The value handlers filter keystrokes and call CalcularTotalPago and
 * ValidarDesconto. The percentage discount and the value discount reset each other, so only one of
 * them is in force. State is shared through the sale code _pCodigoVenda, the NFC-e fields
 * _intNumeroNFCe and _strChaveEletronicaNFCe, and the environment singleton's NomeImpressora,
 * which each print path reads to decide whether to send output straight to a printer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.AcessoADados.Relatorios;
using BrasaTec.Forms.Utils;
using BrasaTec.Forms.NFe_EmissorGratuito;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Boolean = System.Boolean;
using System.Drawing.Printing;
using System.Data.SqlClient;
using BrasaTec.Util;
using static BrasaTec.Util_Ambiente;
using BrasaTec.PDF;

namespace BrasaTec.Forms.VendaRapida {
    /// <summary>
    /// Interface para registro de Saídas de produtos através de criação de pedido de venda
    /// em tempo real, com emissão de NFe/NFCe em tempo real
    /// </summary>
    public partial class Venda_Rapida : Form {

        /// <summary>
        /// Builds the romaneio PDF for the current sale in a new folder, merges every PDF found
        /// there into one file named after the sale code, and prints it. A printer name is kept in
        /// a text file, so the dialog is shown only when that file is missing, empty or unreadable.
        /// </summary>
        private void ImprimirRomaneio_80_Colunas() {
            // Any exception, from folder creation through printing, ends up in the message box
            // below and is not rethrown.
            try {
                //Gerar PDF
                string strImpressora = "";

                // The folder name joins the culture-formatted date, the unpadded hour, minute and
                // second, and the sale code, and ends with a backslash. The Replace calls strip
                // the slashes and the midnight time text. Under a dd/MM/yyyy culture, "dd/MM/yyyy
                // 00:00:00" loses its slashes, then both "00:" pieces, then the trailing " 00",
                // leaving only the eight date digits.
                string strPathXML = @"C:\Torvelia\Relatorios\PDV_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + @"\PDV_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() + "_" + _pCodigoVenda + "\\";
                if (!Directory.Exists(strPathXML)) {
                    // The folder is created from the path as returned by UtilGeral.Pasta, not from
                    // the raw string tested above.
                    Directory.CreateDirectory(UtilGeral.Pasta(strPathXML));
                }

                var geraPdf = new GerarEtiquetaCorreio();
                try {
                    // Read failures are swallowed, which leaves strImpressora empty and falls
                    // through to the printer dialog.
                    if (System.IO.File.Exists(@"C:\Torvelia\Print_PDV.txt")) {
                        strImpressora = System.IO.File.ReadAllText(@"C:\Torvelia\Print_PDV.txt");
                    }
                } catch { }

                // If the dialog is cancelled, the name stays empty and is still passed to
                // ImprimirPDF below. On OK the cache file is deleted, recreated and rewritten, and
                // each step's failure is ignored, so printing goes on even when the choice cannot
                // be saved.
                if (strImpressora == "") {
                    if (pdlImpressoras.ShowDialog() == DialogResult.OK) {
                        strImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                        try {
                            System.IO.File.Delete(@"C:\Torvelia\Print_PDV.txt");
                        } catch { }
                        try {
                            System.IO.File.Create(@"C:\Torvelia\Print_PDV.txt").Close();
                        } catch { }
                        try {
                            System.IO.File.WriteAllText(@"C:\Torvelia\Print_PDV.txt", strImpressora);
                        } catch { }
                    }
                }

                // GerarRomaneiro_80_Colunas is given the folder twice. The merge and print steps
                // run only when it returns true.
                if (geraPdf.GerarRomaneiro_80_Colunas(_pCodigoVenda, "PDV", strPathXML, strPathXML)) {
                    if (string.IsNullOrEmpty(strPathXML)) {
                        throw new ArgumentNullException("Folder");
                    }
                    if (string.IsNullOrEmpty(strPathXML + @"\" + _pCodigoVenda + ".PDF")) {
                        throw new ArgumentNullException("Destination file"); 
                    }

                    // GetFiles returns every PDF in the folder, and they are merged in the order
                    // it returns them. The merged file is written into the same folder under the
                    // sale code.
                    string[] pdfFiles = Directory.GetFiles(UtilGeral.Pasta(strPathXML), "*.pdf");

                    List<byte[]> arquivos = new List<byte[]>();
                    foreach (string f in pdfFiles) {
                        arquivos.Add(File.ReadAllBytes(f));
                    }

                    File.WriteAllBytes(strPathXML + @"\" + _pCodigoVenda + ".pdf", PdfMerger.MergeFiles(arquivos));

                    UtilGeral.ImprimirPDF(strPathXML + @"\" + _pCodigoVenda + ".pdf", strImpressora, strPathXML);                   
                }



            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Print button handler. The first step loads the Adobe location setting. Then a pre-sale
        /// goes straight to romaneio printing, while a normal sale asks the user, through
        /// TipoRelatorioVenda, which document to produce.
        /// </summary>
        private void btImprimir_Click(object sender, EventArgs e) {
            try {
                try {
                    //Localiza Adobe no computador. Criado devido a atualização do Adobe, procurando em diretórios diferentes
                    if (System.IO.File.Exists(@"C:\Torvelia\Adobe.txt")) {
                        System.IO.StreamReader objReader = new System.IO.StreamReader(@"C:\Torvelia\Adobe.txt", Encoding.Default);
                        String Configs = objReader.ReadLine();
                        objReader.Close();
                        dllConexao.Ambiente.ObterInstancia().DiretorioAdobe = Configs;
                    }
                }
                catch {
                    // A read failure clears the setting to null instead of keeping a partly read
                    // value.
                    dllConexao.Ambiente.ObterInstancia().DiretorioAdobe = null;
                }

                // Pre-sale path. When a default printer is configured, answering No clears the
                // shared NomeImpressora, and every later print call checks that value before
                // printing directly.
                if (_EhPreVenda) {
                    //Saída direta na Impressora
                    if (dllConexao.Ambiente.ObterInstancia().NomeImpressora != null) {
                        if (MessageBox.Show(" Imprimir direto na impressora? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                            dllConexao.Ambiente.ObterInstancia().NomeImpressora = null;
                        }
                    }
                    // For a quote, parameter code 1122 equal to "1" selects the RelatoriosPDF
                    // quote report. Any other value, and every non-quote pre-sale, uses the
                    // 80-column romaneio.
                    if (chkOrcamento.Checked) {
                        if (new Global().RetornarValorPorCodigo(1122) == "1") {
                            new RelatoriosPDF().RelatorioDeRomaneiroDeOrcamento_PDV(_pCodigoVenda);
                        } else {
                            ImprimirRomaneio_80_Colunas();
                        }
                    } else {                        
                        ImprimirRomaneio_80_Colunas();
                    }
                } else {

                    //Local Venda Rápida
                    TipoRelatorioVenda Tipo = new TipoRelatorioVenda();
                    // Modal dialog. Nothing is produced unless Confirmou is set.
                    Tipo.ShowDialog();
                    if (Tipo.Confirmou) {
                        //Se confirmou imprimir diretamente na impressora
                        if (!Tipo.ImprimirDiretoImpressora) {
                            dllConexao.Ambiente.ObterInstancia().NomeImpressora = null;
                        }
                        //Verifica se foi escolhido CFe ou Romaneio de Venda
                        if (Tipo.CupomFiscalEletronico) {
                            // Needs the NFCE permission under VENDA_RAPIDA. SAT is used when
                            // _UtilizaSAT is set; otherwise parameter code 9000 equal to "1"
                            // selects EnviarNFCe_4 and any other value selects EnviarNFCe.
                            if (new Usuario().VerificaPermissao("VENDA_RAPIDA", "NFCE", true)) {
                                if (_UtilizaSAT) {
                                    EnviarSAT_CFe();
                                } else {
                                    if (new Global().RetornarValorPorCodigo(9000) == "1") {
                                        EnviarNFCe_4();
                                    }else
                                    EnviarNFCe();
                                }
                            }
                            //Envia a NFCe
                        } else if (Tipo.RomaneioDeVenda) {
                            // Same parameter 1122 choice as in the pre-sale path. On the romaneio
                            // branch, parameter code 1200 equal to "1" runs the whole romaneio
                            // routine a second time.
                            if (new Global().RetornarValorPorCodigo(1122) == "1") {
                                new RelatoriosPDF().RelatorioDeRomaneiroDeOrcamento_PDV(_pCodigoVenda);
                            } else {
                                ImprimirRomaneio_80_Colunas();
                                if (new Global().RetornarValorPorCodigo(1200) == "1") {
                                    ImprimirRomaneio_80_Colunas();
                                }
                            }
                        } else if (Tipo.NFe) {
                            CriarNFe();
                        }
                    }
                    // Runs after the dialog for every non-pre-sale click, whether the user
                    // confirmed, cancelled or the permission check failed.
                    CapturaInformacoesCFeGerado();

                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Creates the NFe for the sale after checks on the sale and the customer, and then offers
        /// to open the authorization form. Each failed check shows a message and returns before
        /// anything is written.
        /// </summary>
        private void CriarNFe() {
            try {
                Cliente obCliente = new Cliente();
                // An NFe is refused when the sale already has a fiscal coupon. It also needs the
                // customer's CPF or CNPJ, a complete address, and _GerouNFe still being false.
                if (_VendaBalcao.GerouCupomFiscal(_pCodigoVenda)) {
                    MessageBox.Show("Não é possível gerar a NFe da venda, pois já existe um cupom fiscal vinculado.", "Validar Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                } else if (!obCliente.PossuiCPFouCNPJ(_intCliente)) {
                    MessageBox.Show("Para emissão da NFe é necessário informar o CPF ou CNPJ do cliente.", "Validar Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                } else if (!obCliente.CadastroCompletoParaNFe(_intCliente)) {
                    MessageBox.Show("Para emissão da NFe é necessário informar o endereço completo do cliente (Cep, Cidade, UF e Número).", "Validar Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                } else if (_GerouNFe) {
                    MessageBox.Show("A NFe já foi emitida para essa venda, verifique a rotina de Nota Fiscal de Saída.", "Validar Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                } else if (!obCliente.CadastroCompletoParaNFe(_intCliente)) {
                    MessageBox.Show("Para emissão da NFe é necessário informar o endereço completo do cliente (Cep, Cidade, UF e Número).", "Validar Cliente", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                NotaFiscalSaida notaSaida = new NotaFiscalSaida();
                int intNumeroNotaFiscalGeradaParaVenda = 0;

                // IncluirNotaFiscalLote_PDV fills the generated note number through the ref
                // argument, and it is 0 on entry. Only a positive number counts as a created note.
                if (notaSaida.IncluirNotaFiscalLote_PDV(_pCodigoVenda, 0, 1, ref intNumeroNotaFiscalGeradaParaVenda, dllConexao.Ambiente.ObterInstancia().CNPJ)) { //Cria a NFe numero 1
                    if (intNumeroNotaFiscalGeradaParaVenda > 0) {
                        // Set before the authorization question, so a second call is refused even
                        // if the user answers No.
                        _GerouNFe = true;
                        DialogResult dr = MessageBox.Show("Deseja Autorizar as NFe(s) Agora?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes) {
                            // Authorization needs the PEDIDO_PRODUCAO access permission.
                            // GerarArquivoNFe opens non-modally with the new number and the flag
                            // that asks it to run authorization, so the cursor goes back to
                            // default as soon as Show returns, not when authorization ends.
                            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO", true)) {
                                Cursor = Cursors.WaitCursor;
                                GerarArquivoNFe nfe1 = new GerarArquivoNFe();
                                nfe1.ChamarRotinaParaAutorizarNFe = true;
                                nfe1.NumeroNFe = intNumeroNotaFiscalGeradaParaVenda;
                                nfe1.Show();                                

                                Cursor = Cursors.Default;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Erro ao Criar NFe. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Outros Eventos
        /// <summary>
        /// Carla imagem de um determinado exemplar, validando se existe a foto e o nome da foto na tabela
        /// </summary>
        private void CarregaImagemGrid() {
            // A null current row or a null "imagem" value throws, and the catch shows the no-image
            // state, the same as an empty value.
            try {
                if (GridProdutos.CurrentRow.Cells["imagem"].Value.ToString() != "") {
                    CarregaImagem(GridProdutos.CurrentRow.Cells["imagem"].Value.ToString());
                } else if (GridProdutos.CurrentRow.Cells["imagem"].Value.ToString() != "") {
                    CarregaImagem(GridProdutos.CurrentRow.Cells["imagem"].Value.ToString());
                } else {
                    SemImagem();
                }
            } catch (System.Exception) {
                SemImagem();
            }
        }

        private void GridProdutos_Click(object sender, EventArgs e) {
            CarregaImagemGrid();
        }
        /// <summary>
        /// Loads a product image from a URL into the fixed-size, stretched picture box. It returns
        /// true for an empty URL too, after showing the no-image state. It returns false only when
        /// the call throws at once: LoadAsync reports download failures later through its
        /// completion event, not here.
        /// </summary>
        private Boolean CarregaURLSKU(string pURL) {
            try {
                if (pURL != "") {
                    pctImagem.Height = 248;
                    pctImagem.Width = 227;
                    pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                    pctImagem.LoadAsync(pURL);
                    return true;
                } else {
                    SemImagem();
                    return true;
                }
            } catch (System.Exception) {
                SemImagem();
                return false;
            }
        }
        /// <summary>
        /// Same sizing as CarregaURLSKU, but it loads a fixed placeholder image address. A true
        /// result only means the load was started.
        /// </summary>
        private Boolean CarregaURLSemImagem() {
            try {
                pctImagem.Height = 248;
                pctImagem.Width = 227;
                pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                pctImagem.LoadAsync("http://erp-images.example/semimagemvendabalcao.jpg");
                return true;
            } catch (System.Exception) {
                SemImagem();
                return false;
            }
        }

        private void GridProdutos_SelectionChanged(object sender, EventArgs e) {
        }

        #region Eventos Telas Valores Desconto, Acrescimo
        /// <summary>
        /// Lets through only digits, comma, dot, Enter (13) and Backspace (8). Setting KeyChar to
        /// '\0' drops the key. An empty field is first set to "0".
        /// </summary>
        private void txtValorAcrescimo_KeyPress(object sender, KeyPressEventArgs e) {
            if (txtValorAcrescimo.Text == "") {
                txtValorAcrescimo.Text = "0";
            }

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)13 && e.KeyChar != 8) {
                e.KeyChar = (char)0;
            } else {
                //Virgula dupla
                if ((e.KeyChar == '.') || (e.KeyChar == ',')) {
                    //Se o TextBox não tem vírgula adicione
                    if (!txtValorAcrescimo.Text.Contains(',')) {
                        e.KeyChar = ',';
                    } else {
                        e.KeyChar = (char)0;
                    }
                }
            }
            // KeyPress runs before the character reaches the text, so this total uses the previous
            // text. The TextChanged handler recalculates again with the new text.
            CalcularTotalPago();
        }

        private void txtValorDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(txtValorDesconto.Text == "")
            {
                txtValorDesconto.Text = "0";
                // Puts the caret after the inserted "0", so the typed digit is appended to it.
                txtValorDesconto.SelectionStart = txtValorDesconto.Text.Length;
            }

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                //Virgula dupla
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    //Se o TextBox não tem vírgula adicione
                    if (!txtValorDesconto.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }

            // Enter confirms a value discount. It first resets the percentage to "0%" so the two
            // kinds of discount are never applied together, then recalculates and validates.
            if(e.KeyChar == 13)
            {
                txtDescontoPerTotal.Text = "0%";
                CalcularTotalPago();
                ValidarDesconto();
            }
        }

        private void txtValorDesconto_Validated(object sender, EventArgs e)
        {            
            // Every form of zero is normalized to "R$ 0,00", which is the only text the next check
            // treats as no discount.
            if (txtValorDesconto.Text == "" || txtValorDesconto.Text == "0" || txtValorDesconto.Text == "R$ 0,00")
            {
                txtValorDesconto.Text = "R$ 0,00";
            }

            // A non-zero discount resets cheque, card and cash to zero, so the payments have to be
            // entered again against the new total.
            if(txtValorDesconto.Text != "R$ 0,00")
            {
                txtValorCheque.Text = "R$ 0,00";
                txtValorCartao.Text = "R$ 0,00";
                txtValorDinheiro.Text = "R$ 0,00";
            }

            CalcularTotalPago();
            ValidarDesconto();
        }

        private void txtValorAcrescimo_Validated(object sender, EventArgs e) {
            if (txtValorAcrescimo.Text == "") {
                txtValorAcrescimo.Text = "R$ 0,00";
            }
            //Formatar resultado
            txtValorAcrescimo.Text = double.Parse(txtValorAcrescimo.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");

            CalcularTotalPago();
        }

        #endregion
        #endregion

        #region Fluxo de Caixa

        private void lblStatus_Click(object sender, EventArgs e) {
        }
        private void cmbCaixa_DropDownClosed(object sender, EventArgs e) {
            // Refreshes the cash-register status after another register is picked.
            DefinirStatusCaixa();
        }

        private void btFluxoCaixa_Click(object sender, EventArgs e) {
            // Needs FLUXO_CAIXA access. The status is refreshed after the modal form closes
            // because that form can open or close the register.
            if (new Usuario().VerificaPermissao("FLUXO_CAIXA", "ACESSO", true)) {
                Abrir_Fechar_Caixa fluxo_caixa = new Abrir_Fechar_Caixa();
                fluxo_caixa.ShowDialog();
                //Redefine o caixa selecionado depois da alteração do fluxo de caixa
                DefinirStatusCaixa();
            }
        }
        #endregion

        #region Outros Eventos

        private void txtValorAcrescimo_TextChanged(object sender, EventArgs e)
        {
            if(txtValorAcrescimo.Text == "")
            {
                // Setting "0" raises TextChanged again. On that second pass the text is not empty,
                // so it only recalculates. The caret is moved to the end so the next typed digits
                // follow the zero.
                txtValorAcrescimo.Text = "0";
                txtValorAcrescimo.SelectionStart = txtValorAcrescimo.Text.Length;
            }

            CalcularTotalPago();
        }
        private void txtValorDesconto_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtValorDesconto.Text == "")
                txtValorDesconto.Text = "0";

            // Leaving the value field always resets the percentage to "0%", even when the value is
            // zero, so only the value discount stays in force.
            txtDescontoPerTotal.Text = "0%";

            CalcularTotalPago();
        }
        private void txtCliente_Validated(object sender, EventArgs e)
        {
        }

        #endregion
        #region Vendedor

        private void txtVendedor_Validated(object sender, EventArgs e) {
            // An empty code clears the vendor combo. Otherwise CarregarVendedor resolves the typed
            // code.
            if (txtVendedor.Text == "") {
                cmbVendedor.Text = "";
            } else {
                CarregarVendedor();
            }
        }
        #endregion

        private void txtVolume_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtVolume_KeyPress(object sender, KeyPressEventArgs e)
        {
            // An empty volume becomes "01" and is selected, so the next digit typed replaces it
            // instead of being appended.
            if (txtVolume.Text == "")
            {
                txtVolume.Text = "01";
                txtVolume.SelectAll();
            }
            // Same character filter and single-comma rule as the value fields, but no total is
            // recalculated, because the volume does not take part in the totals.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                //Virgula dupla
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    //Se o TextBox não tem vírgula adicione
                    if (!txtVolume.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
        }

        #region Novos parceiros
        private void btCadastrarCliente_Click(object sender, EventArgs e) {
            // Needs the CLIENTE INCLUIR permission. A positive Codigo after the modal closes means
            // a customer was saved.
            if (new Usuario().VerificaPermissao("CLIENTE", "INCLUIR", true)) {
                CadastroCliente cli = new CadastroCliente();
                cli.Acao = Enu_AcaoForm.Acao_Novo;
                cli.ShowDialog();
                if (cli.Codigo > 0) {
                    // CarregarCliente(true) reads the new code from the search box's Tag. Focus
                    // then moves to the vendor field if it is still empty, otherwise to the
                    // reference field.
                    txtBuscarCliente.Tag = cli.Codigo.ToString();
                    CarregarCliente(true);
                    if (txtVendedor.Text == "") {
                        txtVendedor.Focus();
                    } else {
                        txtReferencia.Focus();
                    }
                }
            }
        }
        private void btCadastrarVendedor_Click(object sender, EventArgs e) {
            if (new Usuario().VerificaPermissao("VENDEDOR", "INCLUIR", true)) {
                CadastroVendedor ven = new CadastroVendedor();
                ven.Acao = Enu_AcaoForm.Acao_Novo;
                ven.ShowDialog();
                // The vendor combo is reloaded after the dialog closes whether or not a vendor was
                // saved.
                new UtilForms().PreencherComboVendedor(ref cmbVendedor);
            }
        }
        #endregion

        private void txtDescontoPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDescontoPerTotal.Text == "")
            {
                txtDescontoPerTotal.Text = "0%";
                // Puts the caret just before the "%" sign so typed digits go into the number part.
                txtDescontoPerTotal.SelectionStart = txtDescontoPerTotal.Text.Length - 1;
            }
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                //Virgula dupla
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    //Se o TextBox não tem vírgula adicione
                    if (!txtDescontoPerTotal.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
            // Enter confirms a percentage discount. It zeroes the value discount so only the
            // percentage applies, then recalculates and validates.
            if (e.KeyChar == (char)13)
            {
                txtValorDesconto.Text = "R$ 0,00";
                CalcularTotalPago();
                ValidarDesconto();
            }
        }

        private void txtDescontoPer_Validated(object sender, EventArgs e)
        {
            try
            {
                if (txtDescontoPerTotal.Text == "" ||
                    txtDescontoPerTotal.Text == "0%")
                {
                    txtDescontoPerTotal.Text = "0%";
                }

                // Removes "%" and spaces before parsing. For example "10 %" gives 10, which is
                // above zero, so the value discount and all payment fields are reset.
                double Verificador = double.Parse(
                    txtDescontoPerTotal.Text.Replace("%", "").Replace(" ", ""));

                if (Verificador > 0)
                {
                    txtValorDesconto.Text = "R$ 0,00";
                    txtValorCheque.Text = "R$ 0,00";
                    txtValorCartao.Text = "R$ 0,00";
                    txtValorDinheiro.Text = "R$ 0,00";                    
                }

                CalcularTotalPago();
                ValidarDesconto();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Strips separators from a document-like string. Slashes, backslashes, hyphens,
        /// parentheses and spaces are removed, and commas are turned into dots and then removed
        /// with the dots. For example "1.234/5-6" becomes "123456".
        /// </summary>
        String RECE(string pValor) {
            pValor = pValor.Replace("/", "").Replace("\\", "").Replace("-", "").Replace("--", "").Replace(",", ".").Replace(" ", "").Replace(".", "").Replace("(", "").Replace(")", "");
            return pValor;
        }


        //NFC-e
        public void EnviarNFCe() {
            try {
                // Parameter code 1032 equal to "1" turns on the daylight-saving setting of the
                // document.
                bool Horario = new Global().RetornarValorPorCodigo(1032) == "1" ? true : false;
                string pedido;

                spdManagerClientX.spdRetEnvioListX retorno = null;

                string retNuvemFiscal = "";
                string retSefaz = "";
                string retDownload = "";
                int numeroNFCe = 0;
                Boolean validar_NFCe = false;
                Boolean gerarLog = true;

                NFe_4_0 objNFe = new NFe_4_0();

                //Atenção, existe a possibilidade de usar multiplos pedidos
                string path_txt = @"C:\Torvelia\Sefaz\NFCe\pedido.tx2";


                //Valida antes de criar o arquivo e enviar para a SEFAZ, caso vazio o código do NCM, não envia para a Receita
                foreach (DataGridViewRow dgr in GridProdutos.Rows) {
                    if (dgr.Cells["NCM"].Value.ToString().Length < 8) {
                        MessageBox.Show("Existem produtos que estão com o NCM inválido. Verifique antes de continar.", "Torvelia NFC-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (_intNumeroNFCe == 0) gerarLog = true; 

                if (_strChaveEletronicaNFCe == "" || _blnNFCeRejeitada) {
                    // A stored number means a retry after rejection, so that number is reused and
                    // validar_NFCe stays false. With no stored number the next number comes from
                    // ProximoCodigoNFCe, and parameter 1015 is advanced once the send returns a
                    // key.
                    validar_NFCe = _intNumeroNFCe > 0 ? false : true; //Se for zero cria e valida a nova NFC-e se não atuliza o numero do recibo
                    numeroNFCe = _intNumeroNFCe > 0 ? _intNumeroNFCe : _VendaBalcao.ProximoCodigoNFCe();
                    objNFe.NumeroNFCe = numeroNFCe;
                    objNFe.VendaBalcao = int.Parse(txtNumeroVenda.Text);
                    objNFe.Empresa = 1;
                    objNFe.InformacaoAdicional = "";
                    objNFe.InformacaoComplementar = "";
                    objNFe.NaturezaNota = "Venda";
                    objNFe.DescontoNFe = 0;
                    objNFe.HorarioDeVerao = Horario;
                    // Payment fields are parsed after removing only "R$", using the current
                    // culture.
                    objNFe.DblValorDinheiro = double.Parse(txtValorDinheiro.Text.Replace("R$", ""));
                    objNFe.DblValorCheque = double.Parse(txtValorCheque.Text.Replace("R$", ""));
                    objNFe.DblValorCartaoCredito = double.Parse(txtValorCartao.Text.Replace("R$", ""));
                    objNFe.DblValorCredito = double.Parse(txtValorCredito.Text.Replace("R$", ""));
                    objNFe.DblValorTroco = double.Parse(txtValorTroco.Text.Replace("R$", ""));
                    // The request is read back from path_txt right after this call, so
                    // CriaArquivoNFCe has to leave its output there.
                    objNFe.CriaArquivoNFCe();

                    //Atualiza Venda Balcao 
                    new VendaBalcao().AtualizaNumeroNFCeParaVendaBalcao(int.Parse(txtNumeroVenda.Text), numeroNFCe); //Vincula o número da NFC-e a Venda

                    //Envio para Sefaz                 
                    pedido = System.IO.File.ReadAllText(path_txt);
                    retorno = this.NFCe.EnviarNFCe(pedido);

                    // A non-null Mensagem is handled as a problem reply before any key is read
                    // from the items.
                    if (retorno.Mensagem != null) {

                        //Tratamento para quando enviar o xml para a SEFAZ e retornar erro de nota já cadastrada com a chave
                        //Atualiza a nota para quando existe já uma nota de envio
                        try {
                            // Replies beginning with the 41-character "already registered with
                            // this key" text carry the 44-digit access key from offset 43. A reply
                            // shorter than 41 characters makes Substring throw, and the catch
                            // records it as a plain error. A longer reply that does not match
                            // falls through to the key read below.
                            if (retorno.Mensagem.Substring(0, 41) == "Já existe uma nota cadastrada com a chave") {

                                retSefaz = "0";

                                retNuvemFiscal = retorno.NomeExcecao + ", " + retorno.Mensagem;
                                retDownload = retorno.Mensagem.Substring(43, 44);
                                txtInformacaoNFCe.Text = retNuvemFiscal;

                                // In this path, rejection and duplicate messages are saved with
                                // flag 1, while keys and authorized replies are saved with flag 0.
                                new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retorno.Mensagem, 1);
                                //Download do Danfe

                                string link_nota = NFCe.Executar("IMPRIME", "grupo=" + this.NFCe.Grupo + "\r\n"
                                                                              + "cnpj=" + this.NFCe.CNPJ + "\r\n"
                                                                              + "chavenota=" + retDownload + "\r\n" +
                                                                                "url=1");
                                using (var client = new WebClient()) {
                                    client.DownloadFile(link_nota, "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + retDownload + ".pdf");
                                }

                                new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retDownload, 0);

                                string pdf = "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + retDownload + ".pdf";

                                System.Diagnostics.Process.Start("xdg-open", "\"" + pdf + "\"");
                                return;
                            }
                        }
                        catch {
                            retNuvemFiscal = retorno.Mensagem;
                            new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retNuvemFiscal, 1);
                            txtInformacaoNFCe.Text = retNuvemFiscal;
                            return;
                        }

                    }

                    try {
                        // A reply with no items, or with a null key, throws here. The catch
                        // records the message with flag 1 and stops.
                        retDownload = retorno.Item(0).Chave.ToString();
                    }
                    catch {
                        retNuvemFiscal = retorno.Mensagem;
                        new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retNuvemFiscal, 1);
                        txtInformacaoNFCe.Text = retNuvemFiscal;
                        return;
                    }

                    // The number and key are linked to the sale, and the number parameter is
                    // advanced only for a new number. The fields are filled so the next click
                    // takes the reprint path, unless the sale is marked rejected.
                    if (retDownload != "") {
                        new VendaBalcao().AtualizarVendaComDadosDoNFCe(int.Parse(txtNumeroVenda.Text), numeroNFCe, retDownload); //Vincula chave eletronica a Venda        
                        if (validar_NFCe)
                            new Global().AlterarParametro(1015, (numeroNFCe + 1).ToString(), 1);

                        _intNumeroNFCe = numeroNFCe;
                        _strChaveEletronicaNFCe = retDownload;
                        txtInformacaoNFCe.Text = _strChaveEletronicaNFCe;
                    }


                    if (retorno.Status == spdManagerClientX.TStatus.Sucesso) {
                        // retNuvemFiscal starts empty, so the joined text begins with a space.
                        // That is why Substring(1, 43) checks the first item's text, for example "
                        // Mensagem: Autorizado o uso da NF-e - Chave: ...".
                        for (int i = 0; i < retorno.Count(); ++i)
                            retNuvemFiscal = retNuvemFiscal + " Mensagem: " + retorno.Item(i).Mensagem + " - Chave: " + retorno.Item(i).Chave;

                        //Sempre seguir essa nomenclatura, "Mensagem: Autorizado o uso da NF-e - Chave:"
                        if (retNuvemFiscal.Substring(1, 43) == "Mensagem: Autorizado o uso da NF-e - Chave:") {

                            retSefaz = "1";

                            string link_nota = NFCe.Executar("IMPRIME", "grupo=" + this.NFCe.Grupo + "\r\n"
                                                                       + "cnpj=" + this.NFCe.CNPJ + "\r\n"
                                                                       + "chavenota=" + retDownload + "\r\n" +
                                                                         "url=1");

                            using (var client = new WebClient()) {
                                client.DownloadFile(link_nota, "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + retDownload + ".pdf");
                            }

                            new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retNuvemFiscal, 0);

                            string pdf = "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + retDownload + ".pdf";
                            //Envia para a impressora
                            if (dllConexao.Ambiente.ObterInstancia().NomeImpressora != null) {
                                // When ImprimirPDF returns false the method returns without
                                // opening the PDF. With no printer name set, the PDF is only
                                // opened.
                                if (!UtilGeral.ImprimirPDF(pdf, dllConexao.Ambiente.ObterInstancia().NomeImpressora, @"C:\Torvelia\Sefaz\NFCe")) {
                                    return;
                                }
                            }
                            System.Diagnostics.Process.Start("xdg-open", "\"" + pdf + "\"");

                        } else {
                            new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retNuvemFiscal, 1);
                            txtInformacaoNFCe.Text = retNuvemFiscal;

                            retSefaz = "0";
                        }
                    } else {

                        // A non-success status saves the exception name and message, clears the
                        // key text and records the message with flag 1.
                        retSefaz = "0";

                        retNuvemFiscal = retorno.NomeExcecao + ", " + retorno.Mensagem;
                        retDownload = "";

                        txtInformacaoNFCe.Text = retNuvemFiscal;
                        new VendaBalcao().AtualizaVendaBalcaoRetornoNFCe(int.Parse(txtNumeroVenda.Text), retorno.Mensagem, 1);
                    }
                } else {
                    // Reprint path. The PDF is downloaded only if the file named after the stored
                    // key is missing. The same print and open steps as after authorization follow.
                    string pdf = "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + _strChaveEletronicaNFCe + ".pdf";

                    if (!System.IO.File.Exists(pdf)) {
                        string link_nota = NFCe.Executar("IMPRIME", "grupo=" + this.NFCe.Grupo + "\r\n"
                                                                   + "cnpj=" + this.NFCe.CNPJ + "\r\n"
                                                                   + "chavenota=" + _strChaveEletronicaNFCe + "\r\n" +
                                                                     "url=1");

                        using (var client = new WebClient()) {
                            client.DownloadFile(link_nota, "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + _strChaveEletronicaNFCe + ".pdf");
                        }

                        pdf = "C:\\Torvelia\\Sefaz\\NFCe\\ENVIO_" + _strChaveEletronicaNFCe + ".pdf";
                    }
                    //Envia para a impressora
                    if (dllConexao.Ambiente.ObterInstancia().NomeImpressora != null) {
                        if (!UtilGeral.ImprimirPDF(pdf, dllConexao.Ambiente.ObterInstancia().NomeImpressora, @"C:\Torvelia\Sefaz\NFCe")) {
                            return;
                        }
                    }
                    System.Diagnostics.Process.Start("xdg-open", "\"" + pdf + "\"");
                }
            } catch (Exception ex) {
                // Any unexpected failure, including parse errors in the payment fields or the sale
                // number, ends here with an error box, and the sale keeps whatever was saved
                // before the failure.
                MessageBox.Show(ex.Message, "Entre em contato com o suporte. Erro em: EnviarPedidoNFC-e", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

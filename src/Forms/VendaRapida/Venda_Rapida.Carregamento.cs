/*
 * Loads a counter sale into the form and cancels it. When a sale number is confirmed with Enter,
 * CarregarVendaBalcao reads the sale row through _VendaBalcao and fills the header fields. It then
 * fills the product grid, the card-installment table and the registration-number table, all keyed
 * by _pCodigoVenda, and sets the buttons from the sale's finalized, returned or cancelled status.
 * Cancelling (button or F5) takes one of three routes: pre-sales are removed directly, SAT sales
 * exchange request and return text files with a monitor folder, and other sales go through
 * CancelarVendaBalcao, which cancels the electronic invoice, reverses stock, deletes the sale and
 * prints the PDF. The routes share _pCodigoVenda, _strChaveEletronicaNFCe, _EhPreVenda and
 * _blnCancelamentoConcluido, which CancelarVendaBalcao sets and btExcluir_Click reads right after
 * calling it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Printing;

namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        /// <summary>
        /// Result flag of CancelarVendaBalcao, reset to false at its start. In the invoice branch
        /// it becomes true as soon as stock reversal and deletion succeed, before printing, so a
        /// later print failure still counts as a finished cancellation. btExcluir_Click returns
        /// without clearing the form when it is false.
        /// </summary>
        private bool _blnCancelamentoConcluido;

        /// <summary>
        /// Checks run in this order: the cash register must be open, a sale number must be present,
        /// pre-sales are removed at once, and all other sales need the CANCELAR permission. Any
        /// exception that reaches the outer catch rolls back through
        /// _VendaBalcao.CancelarTransacao.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                // The register chosen in cmbCaixa must be open; a closed register blocks every
                // kind of cancellation, pre-sales included.
                if (new AcessoADados.AberturaFechamentoCaixa().CaixaAberto(int.Parse(cmbCaixa.Value.ToString())) == false)
                {
                    MessageBox.Show("O caixa encontra-se fechado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The action is set before the empty-number check, so the form is left in
                // Acao_Excluir even when nothing is cancelled.
                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;

                if (txtNumeroVenda.Text == "")
                {
                    return;
                }

                

                // Pre-sales are handled before and apart from the CANCELAR permission check below.
                // After confirmation they are removed with ExcluirPreVenda only, with no stock
                // reversal and no fiscal step, and then the fields are cleared.
                if (_EhPreVenda == true)
                {
                    
                        DialogResult resp = MessageBox.Show("Tem certeza que deseja cancelar a pré-venda?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resp == DialogResult.No)
                            return;

                        new AcessoADados.VendaBalcao().ExcluirPreVenda(int.Parse(_pCodigoVenda.ToString()));
                        LimparCampos();    
                        MessageBox.Show("Pré-venda excluída com sucesso.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                   

                }

                //Trava o Botão Excluir para usuários sem permissão 
                if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("VENDA_RAPIDA", "CANCELAR", true))
                {


                    // SAT route: talks to the fiscal monitor through text files named CFe_<sale
                    // code>.tx2 in its Envia and Cancela folders.
                    if (_UtilizaSAT == true)
                    {
                        try
                        {


                            // Answering No leaves the sale loaded and untouched.
                            DialogResult resp = MessageBox.Show("Tem certeza que deseja cancelar a venda?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (resp == DialogResult.No)
                                return;
                            //Deverá excluir o registro                            
                            Boolean blnPermitirExclusao = false;

                            /*Verifica se a venda foi rejeita pelo SAT*/
                            if (System.IO.File.Exists(@"C:\Program Files (x86)\ManagerNeverStop\monitora\Envia\Retorno\CFe_" + _pCodigoVenda + ".tx2"))
                            {
                                // An emission return may exist that was never saved to the
                                // database. Its text is comma separated, and field index 1 is
                                // taken as the electronic key and kept in _strChaveEletronicaNFCe
                                // for the cancel request below.
                                string conteudo = System.IO.File.ReadAllText(@"C:\Program Files (x86)\ManagerNeverStop\monitora\Envia\Retorno\CFe_" + _pCodigoVenda + ".tx2");
                                string[] strRetorno = conteudo.Split(',');
                                string strChaveEletronicaNFCe = strRetorno[1].ToString();
                                _strChaveEletronicaNFCe = strChaveEletronicaNFCe;
                                long intNFCe = 0;
                                try
                                {
                                    // Six characters starting at index 31 of the key become the
                                    // coupon number. A key that is too short or not numeric at
                                    // that spot throws, and the number stays 0.
                                    intNFCe = long.Parse(strChaveEletronicaNFCe.Substring(31, 6));
                                }
                                catch
                                {
                                }

                                // Saves the key, the number and the return text to the sale, with
                                // that fixed phrase replaced by "Emitido com Sucesso.", before any
                                // cancellation is attempted.
                                new AcessoADados.VendaBalcao().AtualizaVendaBalcaoRetornoCFe(int.Parse(_pCodigoVenda.ToString()), strChaveEletronicaNFCe, intNFCe, conteudo.Replace(@"Emitido com sucesso + conte ?do notas", "Emitido com Sucesso."), 0);
                                txtNFCe.Text = intNFCe.ToString();




                            }

                            // A positive coupon number means a fiscal coupon exists and must be
                            // cancelled at the device before the sale may be deleted. Zero means
                            // no coupon was issued, and deletion is allowed directly (else
                            // branch).
                            if (Int32.Parse(txtNFCe.Text) > 0)
                            {

                                if (_strChaveEletronicaNFCe != "")
                                {
                                    // The cancel request is the single line "Chavenota=" plus the
                                    // key. It is written only when a key is known; otherwise the
                                    // wait below finds no return and the operation is refused.
                                    System.IO.File.WriteAllText(@"C:\Program Files (x86)\ManagerNeverStop\monitora\Cancela\CFe_" + _pCodigoVenda + ".tx2", "Chavenota=" + _strChaveEletronicaNFCe);
                                }

                                // Blocks the UI thread for four seconds to give the monitor time
                                // to answer. If no return file exists after that single check,
                                // blnPermitirExclusao stays false and the user sees "A Operação
                                // não poderá ser realizada."
                                System.Threading.Thread.Sleep(4000);
                                if (System.IO.File.Exists(@"C:\Program Files (x86)\ManagerNeverStop\monitora\cancela\Retorno\CFe_" + _pCodigoVenda + ".tx2"))
                                {

                                    // The cancel return is also comma separated. Its third field
                                    // (index 2) must start with the 27-character text "Cupom
                                    // cancelado com sucesso". Fewer than three fields, or a
                                    // shorter field, throws and is treated as a refusal.
                                    string conteudocancelado = System.IO.File.ReadAllText(@"C:\Program Files (x86)\ManagerNeverStop\monitora\cancela\Retorno\CFe_" + _pCodigoVenda + ".tx2");
                                    string[] strRetorno = conteudocancelado.Split(',');
                                    string strCancelamento = "";
                                    try
                                    {
                                        strCancelamento = strRetorno[2].ToString();
                                        if (strCancelamento.Substring(0, 27) == "Cupom cancelado com sucesso")
                                            blnPermitirExclusao = true;
                                    }
                                    catch
                                    {
                                        blnPermitirExclusao = false;
                                    }

                                }
                            }
                            else
                            {
                                blnPermitirExclusao = true;
                            }

                            if (blnPermitirExclusao == true)
                            {
                                // Stock is reversed first, and only on success is the sale
                                // deleted, using the sale number and the warehouse that
                                // CarregarVendaBalcao put into cmbArmazemNovo.
                                if (EstornarMovimentacaoEstoque(true) == true)
                                {
                                    _VendaBalcao.Excluir(int.Parse(txtNumeroVenda.Text), int.Parse(cmbArmazemNovo.Value.ToString()));
                                    try {
                                        // Recomputes the customer's totals for the customer code
                                        // kept in txtBuscarCliente.Tag. Failures here are
                                        // swallowed so they cannot reach the outer catch and roll
                                        // back a cancellation already done.
                                        new BrasaTec.AcessoADados.Cliente().AtualizarTotaisPorCliente(int.Parse(txtBuscarCliente.Tag.ToString()));
                                    } catch {
                                    }
                                    // Returns the form to idle: fields locked, only Novo left
                                    // enabled, placeholder image shown, and the in-memory product
                                    // and registration tables emptied.
                                    LimparCampos();
                                    HabilitaCampos(false);
                                    btNovo.Enabled = true;
                                    btExcluir.Enabled = false;
                                    btImprimir.Enabled = false;
                                    btFluxoCaixa.Enabled = false;
                                    btAlterar.Enabled = false;
                                    btEstornar.Enabled = false;
                                    SemImagem();
                                    GridProdutos_Click(sender, e);
                                    _DTRegistros.Rows.Clear();
                                    _DTProduto.Rows.Clear();
                                    MessageBox.Show("Cancelamento realizado com sucesso.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show("Erro ao cancelar a venda balcão Verifique com o surporte.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }

                            }
                            else
                            {
                                MessageBox.Show("A Operação não poderá ser realizada.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            }
                        }
                        catch
                        {
                            throw;

                        }

                    }
                    else
                    {
                        // Non-SAT route: only positive sale numbers are cancelled. After
                        // confirmation the work is delegated to CancelarVendaBalcao, whose flag
                        // decides whether the form is reset.
                        if (int.Parse(txtNumeroVenda.Text) > 0)
                        {

                            DialogResult resp = MessageBox.Show("Tem Certeza que deseja cancelar essa venda?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (resp == DialogResult.Yes)
                            {
                                CancelarVendaBalcao();
                                // A declined justification, a failed invoice cancellation or a
                                // failed stock reversal leaves the sale loaded so the user can see
                                // it.
                                if (!_blnCancelamentoConcluido)
                                    return;
                                try {
                                    new BrasaTec.AcessoADados.Cliente().AtualizarTotaisPorCliente(int.Parse(txtBuscarCliente.Tag.ToString()));
                                } catch {
                                }
                                LimparCampos();
								HabilitaCampos(false);
                                btNovo.Enabled = true;
                                btExcluir.Enabled = false;
                                btImprimir.Enabled = false;
                                btFluxoCaixa.Enabled = false;
                                btAlterar.Enabled = false;
                                btEstornar.Enabled = false;
                                SemImagem();

                                // Wrapped on its own because the sale is already deleted at this
                                // point; an exception here would otherwise reach the outer catch
                                // and call CancelarTransacao.
                                try
                                {
                                    GridProdutos_Click(sender, e);
                                    _DTRegistros.Rows.Clear();
                                    _DTProduto.Rows.Clear();
                                }
                                catch
                                {

                                }

                            }

                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // Rolls back whatever _VendaBalcao has open before showing the message.
                _VendaBalcao.CancelarTransacao();
                MessageBox.Show(erro.Message, "Erro ao realizar o cancelamento da NFCe.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }


        /// <summary>
        /// Two branches decided by the electronic key. With a key, the invoice must be cancelled
        /// with a justification before stock and sale are touched, and the DANFE PDF is printed
        /// afterwards. Without a key, stock is reversed and the sale deleted directly. Errors are
        /// shown and leave _blnCancelamentoConcluido as it stood at that moment.
        /// </summary>
        private void CancelarVendaBalcao()
        {
            try
            {
                _blnCancelamentoConcluido = false;
                if (_strChaveEletronicaNFCe != "")
                {
                    // The justification dialog is modal and disposed by the using block. If the
                    // user does not confirm, nothing happens and the flag stays false.
                    using (JustificativaCancelamento f = new JustificativaCancelamento())
                    {
                    f.ShowDialog();

                    if (f.Confirmou)
                    {
                        // A failed invoice cancellation stops here, before stock reversal or
                        // deletion, so the database stays consistent with the fiscal state.
                        if (!CancelarNFe(f.Justificativa)) return;

                        if (EstornarMovimentacaoEstoque(true))
                        {
                            _VendaBalcao.Excluir(int.Parse(txtNumeroVenda.Text), int.Parse(cmbArmazemNovo.Value.ToString()));
                            _blnCancelamentoConcluido = true;
                        }
                        else
                        {
                            MessageBox.Show("Erro ao estornar.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                        // Everything after this message is printing. Its errors are swallowed by
                        // the catch below, so they cannot undo or report against a cancellation
                        // that already succeeded.
                        MessageBox.Show("Cancelamento da NFCe realizado com sucesso.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                        try
                        {



                            // The PDF is cached by key in the Sefaz\NFCe folder. When it is
                            // missing, the IMPRIME command is sent with newline-separated
                            // key=value lines, url=1 asks for a link, and the returned string is
                            // downloaded as a URL to that same path.
                            String pattern = @"C:\Torvelia\Sefaz\NFCe\ENVIO_" + _strChaveEletronicaNFCe + ".pdf";
                            if (!System.IO.File.Exists(pattern))
                            {
                                var response = NFCe.Executar("IMPRIME", "grupo=" + NFCe.Grupo + "\r\n" +
                                                                    "cnpj=" + NFCe.CNPJ + "\r\n" +
                                                                    "chavenota=" + _strChaveEletronicaNFCe + "\r\n" +
                                                                    "url=1");
                                using (System.Net.WebClient wc = new System.Net.WebClient())
                                {


                                wc.DownloadFile(response, @"C:\Torvelia\Sefaz\NFCe\ENVIO_" + _strChaveEletronicaNFCe + ".pdf");
                                }
                                pattern = @"C:\Torvelia\Sefaz\NFCe\ENVIO_" + _strChaveEletronicaNFCe + ".pdf";
                            }


                            // The printer name is cached in Print_PDV.txt. When the file is
                            // missing, unreadable or empty, the user picks a printer, and the file
                            // is deleted, recreated and written with that name. Each step has its
                            // own try so one failure does not stop the others.
                            String caminhoimpressora = "";
                            try
                            {
                                if (System.IO.File.Exists(@"C:\Torvelia\Print_PDV.txt"))
                                    caminhoimpressora = System.IO.File.ReadAllText(@"C:\Torvelia\Print_PDV.txt");
                            }
                            catch
                            { }

                            if (caminhoimpressora == "")
                            {
                                DialogResult rest = pdlImpressoras.ShowDialog();

                                if (rest == DialogResult.OK)
                                {
                                    caminhoimpressora = pdlImpressoras.PrinterSettings.PrinterName;


                                    try
                                    {
                                        System.IO.File.Delete(@"C:\Torvelia\Print_PDV.txt");
                                    }
                                    catch
                                    { }


                                    try
                                    {
                                        System.IO.File.Create(@"C:\Torvelia\Print_PDV.txt").Close();


                                    }
                                    catch
                                    { }
                                    try
                                    {
                                        System.IO.File.WriteAllText(@"C:\Torvelia\Print_PDV.txt", caminhoimpressora);
                                    }
                                    catch
                                    { }


                                }
                            }

                            // If the printer dialog was cancelled the name stays empty and nothing
                            // is printed; the cancellation itself is still complete.
                            if (caminhoimpressora != "")
                            {
                                if (!BrasaTec.Util.UtilGeral.ImprimirPDF(pattern, caminhoimpressora, @"C:\Torvelia\Sefaz\NFCe"))
                                {
                                    return;
                                }

                            }

                        }
                        catch
                        {

                        }
                    }

                    }
                }
                else
                {
                    // No key means no electronic invoice was issued, so only stock reversal and
                    // deletion are needed; the flag is set true right after deletion.
                    if (EstornarMovimentacaoEstoque(true))
                    {
                        _VendaBalcao.Excluir(int.Parse(txtNumeroVenda.Text), int.Parse(cmbArmazemNovo.Value.ToString()));
                        _blnCancelamentoConcluido = true;
                        MessageBox.Show("Cancelamento realizado com sucesso.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Erro ao estornar.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception erro)
            {
                // The exception is shown and not rethrown, so btExcluir_Click continues with
                // whatever _blnCancelamentoConcluido holds.
                MessageBox.Show(erro.Message);
            }
        }


        /// <summary>
        /// Opens the search window modelessly; nothing is read back from it here.
        /// </summary>
        private void btProcurar_Click(object sender, EventArgs e)
        {
            ProcurarVendaRapida pesquisar = new ProcurarVendaRapida();
            pesquisar.Show();
        }

        /// <summary>
        /// Lets through digits, Enter and Backspace (code 8); any other key is cancelled by
        /// replacing it with the null character.
        /// </summary>
        private void txtNumeroVenda_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Numero válido
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\r' && e.KeyChar != 8))
                {
                    e.KeyChar = '\0';
                }
                else
                {
                    //Numerico
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        if (!Enumerable.Contains<char>(txtNumeroVenda.Text, ','))
                        {
                            e.KeyChar = ',';
                        }
                        else
                        {
                            e.KeyChar = '\0';
                        }
                    }
                }
                // On Enter an empty box becomes "0", and only a positive number triggers a load.
                // txtNFCe is reset to "0" first, so the lookup is not tied to the previous sale's
                // coupon and CapturaInformacoesCFeGerado will look for a pending SAT return. Parse
                // errors are swallowed.
                if (e.KeyChar == '\r')
                {
                    if (txtNumeroVenda.Text == "")
                        txtNumeroVenda.Text = "0";

                    if (double.Parse(txtNumeroVenda.Text) > 0)
                    {
                        txtNFCe.Text = "0";
                        _pCodigoVenda = int.Parse(txtNumeroVenda.Text);
                        CarregarVendaBalcao();
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Returns true once the sale is shown, and false when it is not found or when any step
        /// throws. The header comes from one row; items, installments and registrations are then
        /// loaded from the data layer by _pCodigoVenda; totals, image and button states follow.
        /// </summary>
        private bool CarregarVendaBalcao()
        {
            try
            {
                if (txtNFCe.Text == "")
                    txtNFCe.Text = "0";

                // Runs before the lookup so an unsaved SAT return for this sale is written to the
                // database first and the row read next already carries its key and number.
                CapturaInformacoesCFeGerado();

                DataRow row = null;
                // The lookup receives both the sale code and the coupon number taken from txtNFCe,
                // and leaves row null when nothing matches.
                _VendaBalcao.RetornarPedidoPorCodigo(_pCodigoVenda, long.Parse(txtNFCe.Text), ref row);





            // When nothing is found the current fields are left as they are; _EntrouNoActivated is
            // set before returning false.
            if (row == null)
                {
                    MessageBox.Show("Não foi possível localizar a venda com o número informado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _EntrouNoActivated = true;
                    return false;
                }

                // The code from the row replaces the typed one, and every loader that follows uses
                // it.
                _pCodigoVenda = int.Parse(row["ved_codigo_IN"].ToString());
                txtNumeroVenda.Text = row["ved_codigo_IN"].ToString();
                txtBuscarCliente.Tag = row["cli_codigo_IN"].ToString();
                _intCliente = int.Parse(row["cli_codigo_IN"].ToString());
                txtBuscarCliente.Text = row["cli_nome_VC"].ToString();
                txtVendedor.Text = row["ven_codigo_IN"].ToString();
                cmbVendedor.Text = row["ven_nome_VC"].ToString();
                dtDataVenda.Value = DateTime.Parse(row["ved_datainclusao_DT"].ToString());
                var tmpDesconto = double.Parse(row["ved_percentualdescontocliente_DB"].ToString());
                _dblValorCreditoOriginal = double.Parse(row["TotalCredito"].ToString());

                tmpDesconto = 0;

                double tmpComissao = double.Parse(row["ved_percentualcomissaovendedor_DB"].ToString());

                // The commission is stored as a whole percentage. For example, 5 becomes 0.05,
                // which "{0:P}" shows as five percent in the current culture's format.
                txtPercentualComissao.Text = string.Format("{0:P}", tmpComissao / 100);
                //Totais
                txtTotalProdutos.Text = Convert.ToDouble(row["TotalProdutos"].ToString()).ToString("C");
                // Money fields are shown with the current culture's currency format, so later code
                // that reads these boxes must parse them with the same culture.
                txtTotalVenda.Text = Convert.ToDouble(row["ved_valorliquido_DB"].ToString()).ToString("C");
                txtValorPago.Text = Convert.ToDouble(row["ved_valorpago_DB"].ToString()).ToString("C");
                txtValorTroco.Text = Convert.ToDouble(row["ved_valortroco_DB"].ToString()).ToString("C");
                txtSomatorioItens.Text = row["ved_qtdprodutos_DB"].ToString();
                txtValorDinheiro.Text = Convert.ToDouble(row["ved_valordinheiro_DB"].ToString()).ToString("C");
                txtValorCredito.Text = Convert.ToDouble(row["ved_valorcredito_DB"].ToString()).ToString("C");
                _dblValorCreditoOriginal = Convert.ToDouble(row["ved_valorcredito_DB"].ToString());
                txtValorCheque.Text = Convert.ToDouble(row["ved_valorcheque_DB"].ToString()).ToString("C");
                txtValorCartao.Text = Convert.ToDouble(row["ved_valorcartao_DB"].ToString()).ToString("C");
                txtValorAcrescimo.Text = Convert.ToDouble(row["ved_valoracrescimo_DB"].ToString()).ToString("C");
                txtDescontoPerTotal.Text = row["ved_percentualdesconto_DB"].ToString();
                txtValorDesconto.Text = Convert.ToDouble(row["ved_valordesconto_DB"].ToString()).ToString("C");


                //Flags
                chkOrcamento.Checked = row["ved_orcamento_BT"].ToString() == "True" ? true : false;


                try
                {
                    // A missing or non-numeric credit code becomes 0.
                    _CodigoCredito = Int32.Parse(row["ved_credito_IN"].ToString());
                }
                catch
                {
                    _CodigoCredito = 0;
                }

                //Caso seja pedido, não será possível alterar a forma de pagto
                grpFormaPagamento.Enabled = !chkOrcamento.Checked;


                // Flag columns are compared as text: the quote flag against "True", and the
                // rejection, pre-sale and invoice flags against "1". Any other text reads as
                // false.
                txtNumeroGuiche.Text = row["ved_guiche_VC"].ToString();
                _EhOrcamento = row["ved_orcamento_BT"].ToString() == "True" ? true : false;
                _blnNFCeRejeitada = (row["ved_NFCeRejeitada_BT"].ToString() == "1" ? true : false);
                _EhPreVenda = (row["ved_prevenda_BT"].ToString() == "1" ? true : false);

                txtVolume.Text = row["ved_volume_IN"].ToString();

                _strChaveEletronicaNFCe = row["ved_chaveeletronica_VC"].ToString();
                _intNumeroNFCe = Int32.Parse(row["numeronfce_IN"].ToString());

                txtInformacaoNFCe.Text = row["ved_retornonfce_VC"].ToString();
                txtNFCe.Text = _intNumeroNFCe.ToString();
                // The warehouse set here is the one that later cancellation passes to Excluir.
                cmbArmazemNovo.Value = int.Parse(row["ved_armazem_IN"].ToString());


                txtObservacaoVenda.Text = row["observacao_VC"].ToString();



                _GerouNFe = (row["ved_gerounfe_BT"].ToString() == "1" ? true : false);


                try
                {
                    // If the payment form does not parse, the previous value and combo selection
                    // are kept.
                    _intFormaDePagamento = Int32.Parse(row["ved_formadepagamento_IN"].ToString());
                    cmbFormaPagamento_PRECO.Value = _intFormaDePagamento;
                }
                catch
                {
                }

                new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(row["tabelapreco_IN"].ToString()), ref cmbTabelaPreco);



                // Loaded only after the header, since each loader reads _pCodigoVenda as just set
                // from the row.
                CarregarItensVendaBalcao();
                CarrergarParcelasCartao();
                CarregarRegistros();



                if (_EhOrcamento)
                {
                    lblStatus.Text = bool.Parse(row["ved_excluido_BT"].ToString()) ? "ORÇAMENTO CANCELADO" : "ORÇAMENTO EM ABERTO";

                }


                // An unfinalized sale is an open pre-sale: Save and Alterar are enabled and the
                // next save finalizes it. A finalized sale allows Estornar, and its label depends
                // on whether it was returned.
                if (!bool.Parse(row["ved_finalizada_BT"].ToString()))
                {
                    lblStatus.Text = "PRÉ-VENDA EM ABERTO";
                    btSalvar.Enabled = true;
                    btEstornar.Enabled = false;
                    btImprimir.Enabled = false;
                    btAlterar.Enabled = true;
                    _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_FinalizarVenda;
                }
                else
                {
                    btSalvar.Enabled = false;
                    btEstornar.Enabled = true;
                    btAlterar.Enabled = false;

                    if (row["descricaostatus"].ToString() == "VENDA DEVOLVIDA")
                    {
                        lblStatus.Text = "VENDA DEVOLVIDA";
                    }
                    else
                    {
                        lblStatus.Text = "VENDA FINALIZADA";
                    }

                }

                // These buttons are enabled for any sale that loaded; the cancelled check at the
                // end turns off the ones that would change it.
                btProcurar.Enabled = true;

                btExcluir.Enabled = true;  //operador pode cancelar venda do dia

                btAbandonar.Enabled = true;

                btImprimir.Enabled = true;

                btNovo.Enabled = true;

                // Column 7 is the quantity (eighth value in CarregarItensVendaBalcao). It is
                // locked when the quantity has to match the registration numbers.
                if (_blnQtdIgualANumeroSerie == false)
                    GridProdutos.Columns[7].ReadOnly = false;
                else
                    GridProdutos.Columns[7].ReadOnly = true;

                // Totals are recomputed from the loaded grid rather than taken from the stored
                // values, and the image follows the grid.
                _strArquivoImagem = "";
                CalculaTotalProdutos();
                CalcularTotalPago();
                CarregaImagemGrid();

                // Second call, with txtNFCe now holding the stored number: it acts only if the
                // sale still has no coupon number.
                CapturaInformacoesCFeGerado();

                // A loaded sale is read-only until Alterar is used.
                HabilitaCampos(false);

                //se estiver excluida então
                //não deixar ir para o seletor produtos
                // nem habilitar os campos de cobrança

                if (row["ved_excluido_BT"].ToString() == "True")
                {
                    // A cancelled sale overrides every earlier status and leaves only navigation,
                    // printing and new-sale buttons active.
                    lblStatus.Text = _EhPreVenda ? "PRÉ-VENDA CANCELADA" : "VENDA CANCELADA";
                    btAlterar.Enabled = false;
                    btSalvar.Enabled = false;
                    btEstornar.Enabled = false;
                    btAlterar.Enabled = false;
                    btExcluir.Enabled = false;
                }

                return true;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return false;
            }
        }

        /// <summary>
        /// Only with SAT and only while no coupon number is known. It saves the key and the number
        /// from the monitor's emission return, with the same parsing as in btExcluir_Click. Any
        /// error, including a return file with fewer than two fields, is ignored.
        /// </summary>
        private void CapturaInformacoesCFeGerado()
        {
            if (_UtilizaSAT)
            {
                try
                {
                    if (txtNFCe.Text == "" || txtNFCe.Text == "0")
                    {
                        if (System.IO.File.Exists(@"C:\Program Files (x86)\ManagerNeverStop\monitora\Envia\Retorno\CFe_" + _pCodigoVenda + ".tx2"))
                        {
                            string conteudo = System.IO.File.ReadAllText(@"C:\Program Files (x86)\ManagerNeverStop\monitora\Envia\Retorno\CFe_" + _pCodigoVenda + ".tx2");
                            string[] strRetorno = conteudo.Split(',');
                            string strChaveEletronicaNFCe = strRetorno[1].ToString();
                            _strChaveEletronicaNFCe = strChaveEletronicaNFCe;
                            long intNFCe = 0;
                            try
                            {
                                intNFCe = long.Parse(strChaveEletronicaNFCe.Substring(31, 6));
                            }
                            catch
                            {
                            }

                            new AcessoADados.VendaBalcao().AtualizaVendaBalcaoRetornoCFe(int.Parse(_pCodigoVenda.ToString()), strChaveEletronicaNFCe, intNFCe, conteudo.Replace(@"Emitido com sucesso + conte ?do notas", "Emitido com Sucesso."), 0);

                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the placeholder image at a fixed 227 by 248, stretched. The image is copied into a
        /// new Bitmap so the file stream can be closed without invalidating it. A missing or
        /// unreadable file leaves the picture as it was.
        /// </summary>
        private void SemImagem()
        {
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(@"C:\Torvelia\Relatorios\semimagemvendabalcao.jpg", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    pctImagem.Width = 227;
                    pctImagem.Height = 248;
                    pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                    using (System.Drawing.Image imagem = System.Drawing.Image.FromStream(stream))
                        pctImagem.Image = new System.Drawing.Bitmap(imagem);
                    stream.Close();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Every column is text, and each call builds a new table object, so any reference kept to
        /// the previous table no longer sees later rows.
        /// </summary>
        private void CriarDataTable()
        {
            _DTParcelasCartao = new DataTable();
            _DTParcelasCartao.Columns.Add("PARCELA", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("VALOR", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("BANDEIRA", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("CODIGOBANDEIRA", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("DEBITO", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("QTDPARCELAS", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("VALORBANDEIRA", System.Type.GetType("System.String"));
            _DTParcelasCartao.Columns.Add("CODIGO", System.Type.GetType("System.String"));



        }

        /// <summary>
        /// Rebuilds _DTParcelasCartao from the sale's card installments, mapping database columns
        /// to the fixed column names. If the sequence column is missing, CODIGO gets 0. Errors are
        /// shown, and rows copied before the error remain.
        /// </summary>
        private void CarrergarParcelasCartao()
        {
            try
            {
                CriarDataTable();

                DataTable dt = null;

                _VendaBalcao.RetornaParcelasVendaBalcao(_pCodigoVenda, ref dt);

                try
                {
                    _DTParcelasCartao.Clear();
                }
                catch
                {

                }

                foreach (DataRow dr in dt.Rows)
                {
                    DataRow row = _DTParcelasCartao.NewRow();

                    row["PARCELA"] = dr["pca_parcela_IN"];
                    row["VALOR"] = dr["pca_valorparcela_DB"];
                    row["CODIGOBANDEIRA"] = dr["pca_bandeira_IN"];
                    row["BANDEIRA"] = dr["ban_descricao_VC"];
                    row["DEBITO"] = dr["pca_debito_BT"];
                    row["QTDPARCELAS"] = dr["pca_qtdparcelas_IN"];
                    row["VALORBANDEIRA"] = dr["pca_valorbandeira_DB"];
                    try
                    {
                        row["CODIGO"] = dr["pca_sequencia_IN"];
                    }
                    catch
                    {
                        row["CODIGO"] = 0;
                    }
                    _DTParcelasCartao.Rows.Add(row);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Rebuilds _DTRegistros through CriarDTRegistro and copies product, SKU, registration
        /// number and item for this sale; the trailing 0 is passed as given. Errors are swallowed,
        /// possibly leaving a partial table.
        /// </summary>
        private void CarregarRegistros()
        {
            try
            {
                CriarDTRegistro();

                System.Data.DataTable dt = null;
                new AcessoADados.produto_imei().Retornar_Registro_VendaBalcao(_pCodigoVenda, ref dt, 0);
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow row = _DTRegistros.NewRow();

                    row["Produto"] = dr["nrv_produto_IN"].ToString();
                    row["Sku"] = dr["nrv_sku_IN"].ToString();
                    row["Nº Registro"] = dr["nrv_numeroregistro_VC"].ToString();
                    row["Item"] = dr["nrv_item_IN"].ToString();



                    _DTRegistros.Rows.Add(row);
                }







            }
            catch
            {

            }
        }

        /// <summary>
        /// The grid is recreated and filled in a fixed column order that other code relies on, for
        /// example index 7 for the quantity. The last column receives the price as plain text,
        /// because the C format has no effect on a string argument.
        /// </summary>
        private void CarregarItensVendaBalcao()
        {
            try
            {
                CriarGridProduto();
                DataTable dt = new DataTable();

                _VendaBalcao.RetornaProdutosVendaBalcaoPorCodigo_Novo(_pCodigoVenda, ref dt);

                foreach (DataRow row in dt.Rows)
                {
                    GridProdutos.Rows.Add(
                              int.Parse(row["ive_sequencia_IN"].ToString()),
                              row["pro_referencia_CH"].ToString(),
                              row["pro_descricao_VC"].ToString(),
                              row["cor_abreviatura_VC"].ToString(),
                              row["tam_abreviatura_VC"].ToString(),
                              "",
                              string.Format("{0:C}", row["preco_DB"]),
                              double.Parse(row["quantidade_DB"].ToString()),
                              string.Format("{0:C}", row["totalitem_DB"]),
                              row["ive_cor_IN"].ToString(),
                              row["ive_tamanho_IN"].ToString(),
                              row["ive_produto_IN"].ToString(),
                              row["URLImagem"].ToString(),
                              row["pro_ncm_VC"].ToString(),
                              row["VTEX_sku_IN"].ToString(),
                              row["imei_registro_VC"].ToString(),
                              row["controlanumeroregistro"].ToString(),
                              string.Format("{0:C}", row["preco_DB"].ToString())
                              );
                }
            }
            catch (Exception e)
            {
                // Rows added before the error stay in the grid.
                MessageBox.Show(e.Message);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// An emptied box is refilled with "0" and the caret moved to its end so typing continues
        /// after the zero. Setting Text raises this handler again, and that second pass only
        /// recomputes. Errors are ignored.
        /// </summary>
        private void txtValorDinheiro_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtValorDinheiro.Text == "")
                {
                    txtValorDinheiro.Text = "0";
                    txtValorDinheiro.SelectionStart = txtValorDinheiro.Text.Length;
                }

                CalcularTotalPago();
            }
            catch
            {
            }

        }

        private void txtValorCartao_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtValorCartao.Text == "")
                {
                    txtValorCartao.Text = "0";
                    txtValorCartao.SelectionStart = txtValorCartao.Text.Length;
                }

                CalcularTotalPago();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same refill as the cash and card boxes but without a try, so exceptions from
        /// CalcularTotalPago reach the caller.
        /// </summary>
        private void txtValorCheque_TextChanged(object sender, EventArgs e)
        {
            if (txtValorCheque.Text == "")
            {
                txtValorCheque.Text = "0";
                txtValorCheque.SelectionStart = txtValorCheque.Text.Length;
            }
            CalcularTotalPago();
        }

        private void txtValorCredito_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch
            {
            }
        }

        /// <summary>
        /// Allows digits, comma, Enter and Backspace in grid cells; every other key is blanked.
        /// </summary>
        private void GridProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Número Válido
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = '\0';
            }
            else
            {
            }

            if (e.KeyChar == '\r')
            {

            }
        }

        /// <summary>
        /// Removes the selected row after confirmation and recalculates the paid totals; nothing
        /// happens on an empty grid.
        /// </summary>
        private void ExcluirProdutoPedido()
        {
            if (GridProdutos.Rows.Count > 0)
            {


                DialogResult respo = MessageBox.Show("Tem Certeza que deseja excluir esse item?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (respo == DialogResult.Yes)
                {
                    GridProdutos.Rows.Remove(GridProdutos.CurrentRow);

                    CalcularTotalPago();
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Delete removes items only while Save is enabled, that is, for a sale still being edited;
        /// the paid total is recomputed on every key.
        /// </summary>
        private void GridProdutos_KeyDown(object sender, KeyEventArgs e)
        {

            if (btSalvar.Enabled == true)
            {
                if (e.KeyCode.ToString() == Keys.Delete.ToString())
                {
                    ExcluirProdutoPedido();
                }
            }

            CalcularTotalPago();
        }

        /// <summary>
        /// Function keys mirror the toolbar buttons and fire only when the button is enabled, so
        /// keyboard and mouse follow the same state rules. Escape hides any open product or
        /// customer search grid and returns focus to its search box.
        /// </summary>
        private void Venda_Rapida_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (btNovo.Enabled)
                    btNovo_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (btSalvar.Enabled)
                    btSalvar_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F4)
            {
                if (btAlterar.Enabled)
                    btAlterar_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                if (btExcluir.Enabled)
                    btExcluir_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (btAbandonar.Enabled)
                    btAbandonar_Click_1(sender, e);
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (btProcurar.Enabled)
                    btProcurar_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (btImprimir.Enabled)
                    btImprimir_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (btBuscarProdutos.Enabled)
                    btBuscarProdutos_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {   
                //FILTRO POR PRODUTO (GRID)
                if (GridBuscaProduto.Visible)
                {
                    txtBuscarProduto.Focus();
                    GridBuscaProduto.Visible = false;
                    lblInformativoEsc.Visible = false;
                }
                
                //FILTRO POR CLIENTE (GRID)
                if (GridBuscaCliente.Visible)
                {
                    txtBuscarCliente.Focus();
                    GridBuscaCliente.Visible = false;
                }                
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btAdiconar_Click(object sender, EventArgs e)
        {
            IncluirProdutoPedido();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ExcluirProdutoPedido();
        }

        private void chkOrcamento_CheckedChanged(object sender, EventArgs e)
        {
            //Ativa e desativa combobox de forma de pagamento
            grpFormaPagamento.Enabled = !chkOrcamento.Checked;
            // Quote wins; otherwise the label reflects whether the form works with pre-sales.
            lblStatus.Text = chkOrcamento.Checked ? "Orçamento" : _UtilizaPreVenda ? "Pré-Venda" : "Venda";
        }

        private void btTrocarUsuario_Click(object sender, EventArgs e)
        {
        }
    }
}

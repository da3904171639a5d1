/*
 * Runs the lifecycle of a sale typed at the counter: starting it, abandoning it, keeping payment
 * totals in step with the product grid, and writing stock movements. btNovo_Click checks that the
 * cash register is open, checks permission and parameter 3081, then builds the working tables,
 * fills the combos and switches buttons and fields into new-sale mode; btAbandonar_Click_1 puts
 * the form back to idle. Each payment box's Validated handler rewrites its text as currency and
 * calls CalcularTotalPago, which treats the text boxes as shared state and rewrites discount,
 * credit, paid, remaining, change and sale total. ValidarDesconto repeats the discount math and
 * then asks for a permission per percentage band, remembering approvals in form flags.
 * MovimentarEstoque writes outgoing movements from the grid rows and their kit components, and
 * EstornarMovimentacaoEstoque writes the opposite movements from the items stored for the sale.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

using Infragistics.Win.UltraWinGrid;
using BrasaTec.Forms.Utils;
using BrasaTec.Forms.VendaRapida;
using BrasaTec.Forms;
using Infragistics.Win;

namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        #region Método Incluir

        //INCLUIR UMA NOVA VENDA RAPIDA (NO BALCÃO)
        private void btNovo_Click(object sender, EventArgs e)
        {
            try
            {
                //VERIFICAR CAIXA ABERTO
                AberturaFechamentoCaixa acf = new AberturaFechamentoCaixa();

                // The cash register selected in cmbCaixa must be open before anything else
                // changes. A missing or non-numeric selection makes the int parse throw, and the
                // catch at the end of the handler reports it.
                if (!acf.CaixaAberto(int.Parse(cmbCaixa.Value.ToString())))
                {
                    MessageBox.Show("O caixa encontra-se fechado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }          

                // The registration, product and product-grid tables are rebuilt here, before the
                // permission check, so each attempt starts from empty tables. btAbandonar_Click_1
                // later clears _DTRegistros, which exists because of this call.
                CriarDTRegistro();
                Cria_DT_Produto();
                // DoEvents lets pending window messages run, so the form can repaint before the
                // combo loading that follows.
                Application.DoEvents();

                // Combos are filled only when they are still empty, so repeated clicks do not
                // reload them here. The vendor combo is filled again in the pre-sale branch and
                // the warehouse combo again after the branches.
                if (cmbVendedor.Rows.Count == 0)
                    new UtilForms().PreencherComboVendedor(ref cmbVendedor);

                if (cmbArmazemNovo.Rows.Count == 0)
                    new UtilForms().PreencherComboArmazemNovo(ref cmbArmazemNovo);

                if (cmbCaixa.Rows.Count == 0)
                    new UtilForms().PreencherComboCaixaNovo(ref cmbCaixa);


                //Verificar Permissões
                Usuario Usu = new Usuario();

                // Every change of mode below depends on the NOVO permission for VENDA_RAPIDA. When
                // the check fails, the handler ends without touching buttons or fields, and this
                // code shows no message.
                if (Usu.VerificaPermissao(
                             "VENDA_RAPIDA",
                             "NOVO", true))
                {
                    //Apenas Pré-Venda
                    if (_UtilizaPreVenda)
                    {

                        // Pre-sale mode sets the action, marks the sale as a pre-sale and labels
                        // the operation "PRE-VENDA". The plain-sale branch below does not touch
                        // _EhPreVenda.
                        _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                        _EhPreVenda = _UtilizaPreVenda;
                        _strOperacao = "PRE-VENDA";

                        // Asks whether the user shown in tooUsuario stays as the one recorded for
                        // this sale. Answering Yes skips the user switch entirely.
                        DialogResult dr = MessageBox.Show("Manter o usuário: " + tooUsuario.Text + " ? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        //se o usuario do caixa n for o mesmo q esta logado pede um login e senha pra gravar no usuario que fez o orçamento
                        if (dr == DialogResult.No)
                        {
                            // TrocaUsuario is shown modally for the same program and operation.
                            // Its Liberado flag is read only after the dialog closes, and a false
                            // value aborts the new sale before any button changes.
                            TrocaUsuario f = new TrocaUsuario();
                            f.Usuario = tooUsuario.Text;
                            f.Programa = "VENDA_RAPIDA";
                            f.Operacao = "NOVO";
                            f.ShowDialog(); //Só volta para os comandos depois de fechar a tela				

                            if (!f.Liberado)
                            {
                                MessageBox.Show("É necessário trocar de usuário para prosseguir.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        // tooUsuario is overwritten with whatever login the environment singleton
                        // reports at this point, whether or not the user switch ran.
                        tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();

                        new UtilForms().PreencherComboVendedor(ref cmbVendedor);

                        // The vendor is looked up from the current user's code. Both null and "0"
                        // mean no linked vendor and are turned into an empty value, so the combo
                        // shows nothing instead of a zero code.
                        cmbVendedor.Value = Usu.RetornaCodigoVendedorPorUsuario(dllConexao.Ambiente.ObterInstancia().CodigoUsuario);
                        if (cmbVendedor.Value == null) cmbVendedor.Value = "";
                        if (cmbVendedor.Value.ToString() == "0") cmbVendedor.Value = "";

                    }
                    else
                    {
                        // A plain sale skips the user prompt, clears any vendor left from a
                        // previous sale and starts directly with the operation label "VENDA".
                        _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                        txtVendedor.Text = "";
                        cmbVendedor.Text = "";
                        _strOperacao = "VENDA"; //Já começa a trabalhar como venda rapida
                        
                    }

                    new UtilForms().PreencherComboArmazemNovo(ref cmbArmazemNovo);

                    // Parameter 3081 must hold something other than "0", an empty string or
                    // "NULL". Otherwise the handler stops after the warehouse combo has been
                    // refilled but before buttons and fields change, so the form stays in its
                    // earlier mode.
                    if (_global.RetornarValorPorCodigo(3081) == "0" || _global.RetornarValorPorCodigo(3081) == "" || _global.RetornarValorPorCodigo(3081) == "NULL")
                    {
                        MessageBox.Show("Entre em contato com suporte. Parametro: 3081", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    //Caso utilize vários estoques irá usar o estoque definido no parametro 3081, caso não use irá usar o estoque 1
                    if (new Armazem().PossuiVariosEstoques()) //se utiliza varios estoques
                        cmbArmazemNovo.Value = _global.RetornarValorPorCodigo(3081);
                    else //senao
                        cmbArmazemNovo.Value = 1;
					
					//HABILITAR COMANDOS
                    btExcluir.Enabled = false;
                    // In new-sale mode only Salvar and Abandonar remain enabled.
                    // btAbandonar_Click_1 sets the idle combination back.
                    btAlterar.Enabled = false;
                    btImprimir.Enabled = false;
                    btNovo.Enabled = false;
                    btSalvar.Enabled = true;
                    btEstornar.Enabled = false;
                    btProcurar.Enabled = false;
                    btAbandonar.Enabled = true;

                    //HABILITAR CAMPOS
                    HabilitaCampos(true);

                    //CONTROLES

                    txtNumeroVenda.Enabled = false;
                    // The sale number, NFC-e number and cash-flow button stay disabled while a
                    // sale is being created, even though HabilitaCampos(true) ran just before.
                    txtNFCe.Enabled = false;
                    btFluxoCaixa.Enabled = false;

                    grpFormaPagamento.Enabled = true;

                    // Column 7 of the grid is made editable only when _blnQtdIgualANumeroSerie is
                    // false. When it is true, the column keeps whatever ReadOnly state it already
                    // had.
                    if (!_blnQtdIgualANumeroSerie)
                        GridProdutos.Columns[7].ReadOnly = false;

                    // The fields are cleared after the mode is set and before the default customer
                    // is loaded, so the customer loaded below is not wiped.
                    LimparCampos();
                    LimparCamposProduto();

                    txtBuscarCliente.Focus();
                    
                    // The default counter customer's code is kept as text in the Tag.
                    // CarregarCliente(false) runs only when that text is not empty.
                    txtBuscarCliente.Tag = new Cliente().SelecionarClienteVendaBalcao().ToString(); 
                    if (txtBuscarCliente.Tag.ToString() != "")
                    {
                        CarregarCliente(false);
                    }

                    // DoEvents again lets the form repaint with the loaded customer before
                    // SemImagem runs.
                    Application.DoEvents();
                    SemImagem();

                    // The inner condition assigns _blnUtilizaPrecoViaFormaPagamento to
                    // btBuscarProdutos.Visible and then tests the assigned value. When both
                    // customer and seller text are filled, the search button's visibility follows
                    // the flag, and the product search opens on its own only when the flag is
                    // true.
                    if (txtBuscarCliente.Text != "" && txtVendedor.Text != "")
                        if (btBuscarProdutos.Visible = _blnUtilizaPrecoViaFormaPagamento) btBuscarProdutos_Click(sender, e);
                }
            }
            catch (Exception erro)
            {
                // Any exception in the steps above is shown in an error box. The form may already
                // be partly switched into new-sale mode by then.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region A1 CompraRapida
        /// <summary>
        /// After the user confirms, the form returns to idle: fields are emptied, the NF-e flag is
        /// reset, only Novo, Procurar and Sair stay enabled, and the registered-item rows are
        /// discarded.
        /// </summary>
        private void btAbandonar_Click_1(object sender, EventArgs e)
        {

            try
            {
                DialogResult dr = MessageBox.Show("Tem certeza que deseja abandonar?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Answering No leaves the sale being edited exactly as it was.
                if (dr == DialogResult.No)
                {
                    return;
                }

                LimparCampos();
                LimparCamposProduto();


                // _GerouNFe is reset so the next sale does not start with the previous sale's NF-e
                // state.
                _GerouNFe = false;


                txtVendedor.Text = "";
                cmbVendedor.Text = "";

                LimparCamposProduto();

                btNovo.Enabled = true;
                btSalvar.Enabled = false;
                btEstornar.Enabled = false;
                btAbandonar.Enabled = false;
                btAlterar.Enabled = false;
                btExcluir.Enabled = false;
                btProcurar.Enabled = true;
                btSair.Enabled = true;

                // Fields are disabled, but the sale number box is re-enabled and focused, so the
                // next input goes to the sale number.
                HabilitaCampos(false);

                txtNumeroVenda.Enabled = true;

                txtNumeroVenda.Focus();

                // This relies on _DTRegistros having been created by CriarDTRegistro when a sale
                // was started. A missing table raises an exception that the catch below reports.
                _DTRegistros.Rows.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Whenever a row is validated, every row's "Qtd." cell is normalized, not only the edited
        /// one. A null cell, text for which RetornaSomenteNumeros returns an empty string, an empty
        /// string, or the text "0" all become the number 0. Afterwards the image and the payment
        /// totals are refreshed.
        /// </summary>
        private void GridProdutos_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                foreach (DataGridViewRow rowProdutoVenda in GridProdutos.Rows)
                {
                    //colocar 0 se nulo
                    if (rowProdutoVenda.Cells["Qtd."].Value == null)
                    {
                        rowProdutoVenda.Cells["Qtd."].Value = 0;                        
                    }
                    //caso seja vazio ou 0 coloca 0
                    if (RetornaSomenteNumeros(rowProdutoVenda.Cells["Qtd."].Value.ToString()) == "")
                    {
                        rowProdutoVenda.Cells["Qtd."].Value = 0;                        
                    }

                    //caso seja vazio ou 0 coloca 0
                    if (rowProdutoVenda.Cells["Qtd."].Value.ToString() == "")
                    {
                        rowProdutoVenda.Cells["Qtd."].Value = 0;                        
                    }

                    //caso seja vazio ou 0 coloca 0
                    if (rowProdutoVenda.Cells["Qtd."].Value.ToString() == "0")
                    {
                        rowProdutoVenda.Cells["Qtd."].Value = 0;                    
                    }
                }

                // The image and totals refresh runs after the normalization loop, so the
                // recalculation no longer meets null quantity cells.
                CarregaImagemGrid();
                CalcularTotalPago();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Strips "R$", then any stray "R" or "$", parses the rest with the current culture and
        /// writes it back as currency. For example, with a Brazilian culture "R$ 12,5" becomes 12.5
        /// and is shown as "R$ 12,50". There is no try here, so text that cannot be parsed throws
        /// out of the handler.
        /// </summary>
        private void txtValorDinheiro_Validated(object sender, EventArgs e)
        {
            txtValorDinheiro.Text = double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");

            CalcularTotalPago();
        }

        /// <summary>
        /// Normalizes the card amount, recomputes totals and then handles card installments. Every
        /// exception is swallowed by the empty catch at the end.
        /// </summary>
        private void txtValorCartao_Validated(object sender, EventArgs e)
        {
            try
            {
                txtValorCartao.Text = double.Parse(txtValorCartao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");

                CalcularTotalPago();
                // This compares against txtTotalVenda as just rewritten by CalcularTotalPago, so
                // the recalculation has to come first. A card amount above the sale total shows a
                // message and drops the installment table, but leaves the card text as typed.
                if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > double.Parse(txtTotalVenda.Text.Replace("R$", "")))
                {
                    MessageBox.Show("O valor em cartão não poderá ser maior que o valor da venda.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _DTParcelasCartao.Clear();
                    _DTParcelasCartao = null;
                    return;
                }

                // A positive amount opens the installment dialog only when no table exists or the
                // table is empty. Validating the same field again therefore keeps installments
                // already entered.
                if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > 0)
                {
                    if (_DTParcelasCartao == null)
                        InformarDadosCartao();
                    else if (_DTParcelasCartao.Rows.Count == 0)
                        InformarDadosCartao();
                }
                else
                {
                    _DTParcelasCartao.Clear();
                    _DTParcelasCartao = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same normalization as the cash box: currency symbols are stripped, the value is parsed
        /// and shown as currency, then all totals are recomputed.
        /// </summary>
        private void txtValorCheque_Validated(object sender, EventArgs e)
        {
            txtValorCheque.Text = double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");

            CalcularTotalPago();
        }

        /// <summary>
        /// The credit text is normalized like the other boxes, but CalcularTotalPago then replaces
        /// it with _dblValorCreditoOriginal capped at the sale total.
        /// </summary>
        private void txtValorCredito_Validated(object sender, EventArgs e)
        {
            txtValorCredito.Text = double.Parse(txtValorCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");

            CalcularTotalPago();
        }

        /// <summary>
        /// Lets through digits, comma, dot, Enter and Backspace (character 8). Any other key is
        /// cancelled by setting KeyChar to the null character.
        /// </summary>
        private void txtValorCredito_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                e.KeyChar == ',' ||
                e.KeyChar == '.' ||
                e.KeyChar == '\r' ||
                e.KeyChar == 8)
            {
                //NUMEROS | VIRGULA | PONTO
                //PERMITIR
            }
            else
            {
                //TODO O RESTANTE NÃO
                e.KeyChar = '\0';
                return;
            }

            // A dot or comma becomes a comma if the box has no comma yet, and is rejected
            // otherwise. For example, typing "." after "12" gives "12,", and a second separator
            // after "12,5" is ignored.
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (!txtValorCredito.Text.Contains(','))
                {
                    e.KeyChar = ',';
                }
                else
                {
                    e.KeyChar = '\0';
                }
            }


        }

        /// <summary>
        /// Opens the installment dialog with the card amount, the current installment table and the
        /// maximum number of installments for _intFormaDePagamento. Every failure is swallowed by
        /// the outer catch.
        /// </summary>
        private void InformarDadosCartao()
        {
            try
            {
                InformacaoCartao f = new InformacaoCartao();
                int intNumeroMaximoParcelas = 0;
                try
                {
                    // If the maximum-installment lookup fails, the dialog is still opened and
                    // receives 0.
                    intNumeroMaximoParcelas = new FormaDePagamento().RetornaNumeroMaximoParcelas(_intFormaDePagamento);
                }
                catch { }

                f.NumeroMaximoParcelas = intNumeroMaximoParcelas;
                f.DblValorCartao = double.Parse(txtValorCartao.Text.Replace("R$", ""));
                // The existing table, which may be null, is handed to the dialog, so installments
                // entered earlier are shown again.
                f.DT = _DTParcelasCartao;
                f.VisualizaPagamento = true;
                f.ShowDialog();
                // On confirmation the dialog's table replaces _DTParcelasCartao. On cancel the
                // card amount is reset to "R$ 0,00" without recomputing totals here.
                if (f.Confirmou)
                    _DTParcelasCartao = f.DT;
                else
                    txtValorCartao.Text = "R$ 0,00";
            }
            catch { }
        }

        /// <summary>
        /// Recomputes the whole payment panel from the text boxes: discount in both forms, capped
        /// credit, total paid, amount still owed, change and sale total. Example: products 200,
        /// discount 10% → discount 20,00 and total 180; cash 100 + card 50 + credit 50 = 200 paid,
        /// so nothing is owed and the change is 20,00. Any parse failure ends the method in the
        /// empty catch, leaving the fields written so far as they are.
        /// </summary>
        private void CalcularTotalPago()
        {
            try
            {
                double dblTotalProdutos = 0;

                double dblValorDinheiro = 0;
                double dblValorCheque = 0;
                double dblValorCartao = 0;
                double dblValorCredito = 0;

                double dblValorPago = 0;
                double dblDivida = 0;

                double dblTotalVenda = 0;

                double dblValorDescontoPercentual = 0;
                double dblValorDescontoReal = 0;

                double dblValorAcrescimoReal = 0;

                // With no grid rows, only the two discount boxes are reset. Paid, owed, change and
                // total keep their earlier text.
                if (GridProdutos.RowCount == 0)
                {
                    txtDescontoPerTotal.Text = "0 %";
                    txtValorDesconto.Text = "R$ 0,00";
                    return;
                }

                // CalculaTotalProdutos runs before txtTotalProdutos is parsed below.
                CalculaTotalProdutos();

                // Empty boxes get "0,00" so the parses below do not fail on empty text. The comma
                // form assumes a comma decimal separator in the current culture.
                if (txtValorDesconto.Text == "")
                {
                    txtValorDesconto.Text = "0,00";
                }
                if (txtValorAcrescimo.Text == "")
                {
                    txtValorAcrescimo.Text = "0,00";
                }
                if (txtValorDinheiro.Text == "")
                {
                    txtValorDinheiro.Text = "0,00";
                }
                if (txtValorCheque.Text == "")
                {
                    txtValorCheque.Text = "0,00";
                }
                if (txtValorCartao.Text == "")
                {
                    txtValorCartao.Text = "0,00";
                }
                if (txtValorCredito.Text == "")
                {
                    txtValorCredito.Text = "0,00";
                }

                // Each value is parsed after stripping "R$", then any stray "R" or "$". The
                // percentage box has only "%" removed.
                dblValorAcrescimoReal = double.Parse(txtValorAcrescimo.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorDinheiro = double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCheque = double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCartao = double.Parse(txtValorCartao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCredito = double.Parse(txtValorCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblTotalProdutos = double.Parse(txtTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorDescontoPercentual = double.Parse(txtDescontoPerTotal.Text.Replace("%", ""));
                dblValorDescontoReal = double.Parse(txtValorDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));

                // When both a percentage and an amount are present, the percentage is dropped and
                // the amount wins. For example, 10% with 15,00 keeps 15,00 and recomputes the
                // percentage from it.
                if (dblValorDescontoPercentual > 0 & dblValorDescontoReal > 0)
                {
                    dblValorDescontoPercentual = 0;
                }

                //APLICAR DESCONTO POR PERCENTUAL
                if (dblValorDescontoPercentual > 0)
                {
                    // Converts a percentage into an amount rounded to 2 decimals, for example 10%
                    // of 200 → 20,00.
                    dblValorDescontoReal = Math.Round((((dblValorDescontoPercentual / 100) * dblTotalProdutos)), 2);
                    txtValorDesconto.Text = dblValorDescontoReal.ToString("C");
                }
                //APLICAR DESCONTO POR VALOR
                if (dblValorDescontoReal > 0)
                {
                    // Runs also right after a percentage was converted, since the amount is now
                    // positive. It recomputes the percentage from the amount, rounded to 2
                    // decimals, for example 7,00 of 300 → 2.33, and shows it with the "P" format
                    // after dividing by 100.
                    dblValorDescontoPercentual = Math.Round(((dblValorDescontoReal * 100) / dblTotalProdutos), 2);
                    txtDescontoPerTotal.Text = (dblValorDescontoPercentual / 100).ToString("P");
                    txtValorDesconto.Text = dblValorDescontoReal.ToString("C");
                }

                // Credit is always rebuilt from _dblValorCreditoOriginal, so whatever the credit
                // box held is replaced. It is capped at products + surcharge − discount. With a
                // net total of 180, an original credit of 50 stays 50 and 300 becomes 180.
                if (_dblValorCreditoOriginal > dblTotalProdutos + dblValorAcrescimoReal - dblValorDescontoReal)
                {
                    dblValorCredito = dblTotalProdutos + dblValorAcrescimoReal - dblValorDescontoReal;
                    txtValorCredito.Text = dblValorCredito.ToString("C");
                }
                else
                {
                    dblValorCredito = _dblValorCreditoOriginal;
                    txtValorCredito.Text = _dblValorCreditoOriginal.ToString("C");
                }

                // The sale total is products plus surcharge minus the discount amount, the same
                // net value used for the credit cap above. The total paid is the sum of cash,
                // cheque, card and capped credit.
                dblTotalVenda = dblTotalProdutos + dblValorAcrescimoReal - dblValorDescontoReal;

                //REALIZAR A SOMA E O SUBTRACAO DOS VALORES
                dblValorPago = dblValorDinheiro + dblValorCheque + dblValorCartao + dblValorCredito;

                //MOSTRAR OS VALORES CALCULADOS
                txtValorPago.Text = string.Format("{0:C}", dblValorPago).ToString();

                // The amount owed shows only a positive difference and falls back to "R$ 0,00"
                // when paid equals or exceeds the total.
                txtRestaPagar.Text = "R$ 0,00";

                //MOSTRAR O RESTO A PAGAR 
                if (dblTotalVenda - dblValorPago > 0)
                {
                    dblDivida = dblTotalVenda - dblValorPago;                    
                    txtRestaPagar.Text = string.Format("{0:C}", dblDivida).ToString();
                }

                // Change is shown only when more was paid than the total, for example 200 paid on
                // 180 → 20,00. Otherwise it stays at "R$ 0,00".
                txtValorTroco.Text = "R$ 0,00";
                //SE O VALOR PAGO FOR MAIOR QUE O VALOR DA COMPRA ENTÃO DEVERÁ HAVER UM TROCO
                if (dblValorPago > dblTotalVenda)
                {
                    txtValorTroco.Text = string.Format("{0:C}", (dblValorPago - dblTotalVenda));
                }
                txtTotalVenda.Text = string.Format("{0:C}", dblTotalVenda);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Repeats CalcularTotalPago's discount reconciliation, so both methods have to stay in
        /// step, and then checks the resulting percentage against permission bands. It does not
        /// recompute paid, owed or change.
        /// </summary>
        private void ValidarDesconto()
        {
            try
            {
                double dblTotalProdutos = 0;

                double dblValorDinheiro = 0;
                double dblValorCheque = 0;
                double dblValorCartao = 0;
                double dblValorCredito = 0;

                double dblValorPago = 0;
                double dblDivida = 0;

                double dblTotalVenda = 0;

                double dblValorDescontoPercentual = 0;
                double dblValorDescontoReal = 0;

                double dblValorAcrescimoReal = 0;

                // With no grid rows the method returns before touching any field, unlike
                // CalcularTotalPago.
                if (GridProdutos.RowCount == 0) return;

                CalculaTotalProdutos();

                if (txtValorDesconto.Text == "")
                {
                    txtValorDesconto.Text = "0,00";
                }
                if (txtValorAcrescimo.Text == "")
                {
                    txtValorAcrescimo.Text = "0,00";
                }
                if (txtValorDinheiro.Text == "")
                {
                    txtValorDinheiro.Text = "0,00";
                }
                if (txtValorCheque.Text == "")
                {
                    txtValorCheque.Text = "0,00";
                }
                if (txtValorCartao.Text == "")
                {
                    txtValorCartao.Text = "0,00";
                }
                if (txtValorCredito.Text == "")
                {
                    txtValorCredito.Text = "0,00";
                }

                dblValorAcrescimoReal = double.Parse(txtValorAcrescimo.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorDinheiro = double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCheque = double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCartao = double.Parse(txtValorCartao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorCredito = double.Parse(txtValorCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblTotalProdutos = double.Parse(txtTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblValorDescontoPercentual = double.Parse(txtDescontoPerTotal.Text.Replace("%", ""));
                dblValorDescontoReal = double.Parse(txtValorDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));

                // An amount beats a percentage when both are filled, exactly as in
                // CalcularTotalPago.
                if (dblValorDescontoPercentual > 0 & dblValorDescontoReal > 0)
                {
                    dblValorDescontoPercentual = 0;
                }

                // Percentage is turned into an amount, and the amount back into a rounded
                // percentage, so the band check always uses the 2-decimal percentage. For example,
                // 45,00 off 300 → 15.00 → band up to 15.
                if (dblValorDescontoPercentual > 0)
                {
                    dblValorDescontoReal = Math.Round((((dblValorDescontoPercentual / 100) * dblTotalProdutos)), 2);
                    txtValorDesconto.Text = dblValorDescontoReal.ToString("C");
                }
                if (dblValorDescontoReal > 0)
                {
                    dblValorDescontoPercentual = Math.Round(((dblValorDescontoReal * 100) / dblTotalProdutos), 2);
                    txtDescontoPerTotal.Text = (dblValorDescontoPercentual / 100).ToString("P");
                    txtValorDesconto.Text = dblValorDescontoReal.ToString("C");
                }

                // The bands are up to 5, 10, 15, 20, 30, 40, 50 and 100, and anything above 100
                // reuses DESCONTO_100. Each band has its own flag, so approving 15% does not skip
                // a later 5% check. Once a band's flag is set, later checks in that band skip the
                // permission call. A refusal resets both discount boxes to zero and returns
                // without recomputing totals.
                if (dblValorDescontoPercentual > 0)
                {
                    if (dblValorDescontoPercentual <= 5)
                    {
                        if (!_blnDesconto_5_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_5", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_5_Liberado = true;
                            }
                        }
                    }
                    else if (dblValorDescontoPercentual <= 10)
                    {
                        if (!_blnDesconto_10_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_10", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_10_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 15)
                    {
                        if (!_blnDesconto_15_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_15", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_15_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 20)
                    {
                        if (!_blnDesconto_20_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_20", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_20_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 30)
                    {
                        if (!_blnDesconto_30_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_30", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_30_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 40)
                    {
                        if (!_blnDesconto_40_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_40", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_40_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 50)
                    {
                        if (!_blnDesconto_50_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_50", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_50_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual <= 100)
                    {
                        if (!_blnDesconto_100_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_100", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_100_Liberado = true;
                            }
                        }

                    }
                    else if (dblValorDescontoPercentual > 100)
                    {
                        if (!_blnDesconto_100_Liberado)
                        {
                            if (!new Usuario().VerificaPermissao("VENDA", "DESCONTO_100", true))
                            {
                                MessageBox.Show("Não possui permissão para o desconto.", "Limite de Desconto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtValorDesconto.Text = "R$ 0,00";
                                txtDescontoPerTotal.Text = "0%";
                                return;
                            }
                            else
                            {
                                _blnDesconto_100_Liberado = true;
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //movimentar estoque automaticamente ao salvar venda.
        private bool MovimentarEstoque()
        {
            // A quote (chkOrcamento checked) writes no movement and reports success. Otherwise
            // each grid row with a positive quantity writes an outgoing movement in the selected
            // warehouse, and each row's kit components get their own movements. Whatever
            // _pCodigoVenda holds at call time goes into the document text.
            try
            {
                double qtde = 0;

                if (chkOrcamento.Checked)
                {
                    return true;
                }

                string strDocumento;
                DataTable dt = null;

                foreach (DataGridViewRow row in GridProdutos.Rows)
                {
                    qtde = 0;
                    // A quantity of zero or less leaves qtde at 0 and skips the row's own
                    // movement. An unparsable cell throws, and the catch below returns false.
                    if (double.Parse(row.Cells["Qtd."].Value.ToString()) > 0) qtde = double.Parse(row.Cells["Qtd."].Value.ToString());
                    if (qtde > 0)
                    {
                        strDocumento = "Saída de Produtos Nº Venda: " + _pCodigoVenda;
                        // A row whose controlanumeroregistro is "1" moves exactly one unit, tied
                        // to its Sku and "Nº Série" value, instead of the row quantity.
                        if (row.Cells["controlanumeroregistro"].Value.ToString() == "1")
                        {
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(row.Cells["codigoproduto"].Value.ToString()), 0,
                                                                               int.Parse(row.Cells["codigotamanho"].Value.ToString()),
                                                                               int.Parse(row.Cells["codigocor"].Value.ToString()),
                                                                               int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                               1, 0, strDocumento, 0, false, 0, false, int.Parse(row.Cells["Sku"].Value.ToString()),
                                                                               row.Cells["Nº Série"].Value.ToString());
                        }
                        else
                        {
                            strDocumento = "Saída de Produtos Nº Venda: " + _pCodigoVenda;
                            // Other rows move the full quantity with Sku 0 and no serial. The sale
                            // fills the first quantity slot after the warehouse, and
                            // EstornarMovimentacaoEstoque fills the second slot instead.
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(row.Cells["codigoproduto"].Value.ToString()), 0,
                                                                               int.Parse(row.Cells["codigotamanho"].Value.ToString()),
                                                                               int.Parse(row.Cells["codigocor"].Value.ToString()),
                                                                               int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                               qtde, 0, strDocumento, 0, false, 0, false, 0, "");
                        }
                    }

                    //Gerar estoque para kits
                    new AcessoADados.Produto().RetornarKitsPorCodigoPai(int.Parse(row.Cells["codigoproduto"].Value.ToString()), ref dt);
                    // dt is expected to be filled by RetornarKitsPorCodigoPai for the row's
                    // product. Each component moves qtde × kit_quantidade_IN with size and color
                    // 0, for example 3 kits × 2 per kit → 6. For a row with quantity 0 these
                    // movements are still written, with quantity 0.
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow drProduto in dt.Rows)
                        {
                            double kit_quantidade_IN = double.Parse(drProduto["kit_quantidade_IN"].ToString());
                            strDocumento = "Saída de Produtos Nº Venda: " + _pCodigoVenda;
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(drProduto["kit_produtofilho_IN"].ToString()), 0,
                                                                     0,
                                                                     0,
                                                                     int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                     qtde * kit_quantidade_IN, 0, strDocumento, 0, false, 0, false, int.Parse(drProduto["kit_skukitfilho_IN"].ToString()), "");
                        }
                    } 
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is shown and false is returned. Movements already written earlier in
                // the loop are not undone in this method.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool EstornarMovimentacaoEstoque(bool blnCancelamento)
        {
            // Writes the opposite movements for a stored sale, reading its items through
            // _VendaBalcao by _pCodigoVenda instead of from the grid, so edits in the grid do not
            // affect what is reversed. blnCancelamento only chooses the document text.
            try
            {
                double qtde = 0;

                // A quote returns true without movements, matching MovimentarEstoque, which writes
                // none for quotes either.
                if (chkOrcamento.Checked)
                {
                    return true;
                }

                DataTable dt = null;
                DataTable dtRet = null;
                _VendaBalcao.RetornaProdutosVendaBalcaoPorCodigo_Novo(_pCodigoVenda, ref dtRet);
                foreach (DataRow row in dtRet.Rows)
                {
                    qtde = 0;
                    if (double.Parse(row["quantidade_DB"].ToString()) > 0) qtde = double.Parse(row["quantidade_DB"].ToString());
                    string strDocumento;
                    if (blnCancelamento)
                        strDocumento = "Cancelamento de Venda Nº: " + _pCodigoVenda;
                    else
                        strDocumento = "Estorno da Venda Nº: " + _pCodigoVenda;

                    if (qtde > 0)
                    {
                        // Serial-controlled items reverse one unit with the stored
                        // imei_registro_VC and SKU. Other items reverse the stored quantity_DB in
                        // the second quantity slot.
                        if (row["controlanumeroregistro"].ToString() == "1")
                        {
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(row["ive_produto_IN"].ToString()), 0,
                                                                            int.Parse(row["ive_tamanho_IN"].ToString()),
                                                                            int.Parse(row["ive_cor_IN"].ToString()),
                                                                            int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                            0, 1, strDocumento, 0, false, 0, false, int.Parse(row["SKU"].ToString()), row["imei_registro_VC"].ToString());
                        }
                        else
                        {
                            // The warehouse used is the one currently selected in cmbArmazemNovo
                            // when this runs.
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(row["ive_produto_IN"].ToString()), 0,
                                                                            int.Parse(row["ive_tamanho_IN"].ToString()),
                                                                            int.Parse(row["ive_cor_IN"].ToString()),
                                                                            int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                            0, qtde, strDocumento, 0, false, 0, false, 0, "");
                        }
                    }

                    //Gerar estoque para kits
                    new AcessoADados.Produto().RetornarKitsPorCodigoPai(int.Parse(row["ive_produto_IN"].ToString()), ref dt);
                    // Kit components are reversed as qtde × kit_quantidade_IN in the second
                    // quantity slot, mirroring the outgoing kit movements in MovimentarEstoque.
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow drProduto in dt.Rows)
                        {
                            double kit_quantidade_IN = double.Parse(drProduto["kit_quantidade_IN"].ToString());
                            new AcessoADados.Estoque().IncluirMovimentacaoEstoque(int.Parse(drProduto["kit_produtofilho_IN"].ToString()), 0,
                                                                     0,
                                                                     0,
                                                                     int.Parse(cmbArmazemNovo.Value.ToString()),
                                                                     0, qtde * kit_quantidade_IN, strDocumento, 0, false, 0, false, int.Parse(drProduto["kit_skukitfilho_IN"].ToString()), "");
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure is shown and false is returned. Movements already written stay in
                // place.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Replaces _DTProduto with a new empty table whose columns all hold strings, then rebuilds
        /// _DTProdutoGrid too, so the two tables are always replaced together.
        /// </summary>
        private void Cria_DT_Produto()
        {
            _DTProduto = new DataTable();
            _DTProduto.Columns.Add("Produto", System.Type.GetType("System.String"));
            _DTProduto.Columns.Add("Referencia", System.Type.GetType("System.String"));
            _DTProduto.Columns.Add("Sku", System.Type.GetType("System.String"));
            _DTProduto.Columns.Add("Qtd", System.Type.GetType("System.String"));
            _DTProduto.Columns.Add("NomeProduto", System.Type.GetType("System.String"));
            _DTProduto.Columns.Add("Item", System.Type.GetType("System.String"));

            Cria_DT_Produto_GRID();
        }

        private void Cria_DT_Produto_GRID()
        {
            // _DTProdutoGrid is recreated empty with three string columns, dropping any rows it
            // held before.
            _DTProdutoGrid = new DataTable();
            _DTProdutoGrid.Columns.Add("Produto", System.Type.GetType("System.String"));
            _DTProdutoGrid.Columns.Add("Sku", System.Type.GetType("System.String"));
            _DTProdutoGrid.Columns.Add("Nº Registro", System.Type.GetType("System.String"));
        }

        private void CriarDTRegistro()
        {
            // _DTRegistros is recreated empty with four string columns. btAbandonar_Click_1 clears
            // its rows and depends on this table existing.
            _DTRegistros = new DataTable();
            _DTRegistros.Columns.Add("Produto", System.Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Sku", System.Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Nº Registro", System.Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Item", System.Type.GetType("System.String"));
        }
    }
}

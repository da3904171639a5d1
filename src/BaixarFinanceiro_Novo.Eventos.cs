/*
 * Handles the events of a form that settles, views, deletes or reverses one financial installment
 * or a lot of installments. On its first activation the form loads the installment row, sets which
 * controls can be edited for the action in _EnuAcao, fills the cheque grid and, in lot mode, the
 * grid of the lot's installments, and then runs CalcularBaixa. After that, key and validation
 * handlers recompute cheque interest, cheque discount and the settlement totals as the user edits
 * amounts. btAdicionarPagamento_Click turns the typed payment amounts into GridBaixas rows and
 * then recalculates. The setup depends on _EntrouNoActivated being false until the first
 * activation finishes, and on the mode and key fields being set before the form is shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Util;
using dllConexao;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.AcessoADados;
using System.Drawing.Printing;

namespace BrasaTec
{
    public partial class BaixarFinanceiro_Novo : Form
    {

        #region Eventos

        

        private void cmbFormaPagamento_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Either state of the credit check box leads to the same CalcularTotalBaixa call, so the
        /// total is refreshed whenever the box is clicked.
        /// </summary>
        private void chkUsarCreditoCliente_Click(object sender, EventArgs e)
        {
            if (chkUsarCreditoCliente.Checked)
            {
                CalcularTotalBaixa();
            }
            else
            {
                CalcularTotalBaixa();
            }
        }

        private void btVisualizarCredito_Click(object sender, EventArgs e)
        {
            Browser_Credito frm = new Browser_Credito();
            // Needs a numeric client code in txtCliente. Without one, the dialog does not
            // open.
            int intCodigoCliente;
            if (!Int32.TryParse(txtCliente.Text, out intCodigoCliente)) return;
            // The dialog opens modally, so the form waits until the credit list is closed.
            frm.CodigoCliente = intCodigoCliente;
            frm.ShowDialog();
        }

        private void cmbFormaPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void txtClienteCheque_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDiasCheque_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works out one cheque's interest and net value from the monthly rate in txtJurosCheque,
        /// the amount in txtValorCheque and the gap between dtDataBase and the cheque due date, and
        /// writes days, interest and net value back as text. Any parse failure is caught and shown
        /// in a message box rather than thrown.
        /// </summary>
        private void CalcularJurosCheque()
        {
            try
            {
                double dblPorcentoMensal = 0;
                double dblValor = 0;
                double dblTotJuros = 0;
                double dblTotLiquido = 0;

                // The outputs are reset first, so each early return below leaves 0 days, zero
                // interest and a net value equal to the cheque amount.
                txtDiasCheque.Text = "0";
                txtValorJurosCheque.Text = "R$ 0,00";
                txtValorLiquidoCheque.Text = txtValorCheque.Text;

                // A zero rate or a zero amount needs no calculation. The "%" and "R$" marks are
                // stripped because the fields hold formatted text.
                if (Double.Parse(txtJurosCheque.Text.Replace("%", "")) == 0) return;

                if (Double.Parse(txtValorCheque.Text.Replace("R$", "")) == 0) return;

                // This is the base date minus the due date, so it is negative when the cheque
                // falls due after the base date. TimeSpan.Days drops partial days, so 9.5 days
                // counts as 9.
                TimeSpan tsData = dtDataBase.Value.Subtract(dtDataVencimentoCheque.Value);
                // A cheque already due on the base date (positive days) keeps the reset values and
                // is charged no interest.
                if (tsData.Days > 0) return;

                if (Math.Abs(tsData.Days) > 0)
                {
                    // The monthly percentage becomes a daily fraction by dividing by 30 and by
                    // 100. For example, 3% gives 0.001 per day.
                    dblPorcentoMensal = Double.Parse(txtJurosCheque.Text.Replace("%", "")) / 30 / 100;
                    dblValor = Double.Parse(txtValorCheque.Text.Replace("R$", ""));
                    // Interest is the daily fraction times the amount times the days, rounded to
                    // cents. For example, 0.001 × 1000 × 10 days gives 10.00, so the net value on
                    // the next line is 990.00.
                    dblTotJuros = Math.Round((dblPorcentoMensal * dblValor) * Math.Abs(tsData.Days), 2);
                    dblTotLiquido = Math.Round(dblValor - dblTotJuros, 2);
                }
                else
                {
                    // When the dates fall on the same day, no interest applies and the net value
                    // is the full cheque amount.
                    dblValor = Double.Parse(txtValorCheque.Text.Replace("R$", ""));
                    dblTotLiquido = Double.Parse(txtValorCheque.Text.Replace("R$", ""));
                }
                // The day count is shown as a positive number, and the currency strings follow the
                // current culture's "C" format.
                txtDiasCheque.Text = Math.Abs(tsData.Days).ToString();
                txtValorJurosCheque.Text = dblTotJuros.ToString("C");
                txtValorLiquidoCheque.Text = dblTotLiquido.ToString("C");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Calcular Juros Cheque", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Applies the flat percentage in txtPercentualDescontoCheque to the sum of the net values
        /// of every row in GridCheque. The rate is divided only by 100, not spread by days.
        /// </summary>
        private void CalcularDescontoCheque()
        {
            try
            {
                double dblPorcentoMensal = 0;
                double dblValor = 0;
                double dblTotDesconto = 0;
                double dblTotLiquido = 0;
                // With no cheques in the grid, the discount and total fields keep whatever they
                // held before.
                if (GridCheque.Rows.Count == 0) return;

                foreach (DataGridViewRow row in GridCheque.Rows)
                {
                    // Each cell holds currency text, so the "R$", "R" and "$" marks are removed
                    // before parsing. For example, rows of R$ 500,00 and R$ 300,00 add up to 800.
                    dblValor += Double.Parse(row.Cells["Valor Líquido"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                }

                dblPorcentoMensal = Double.Parse(txtPercentualDescontoCheque.Text.Replace("%", "")) / 100;
                // For example, 2% of 800 gives a discount of 16.00 and a net total of 784.00 on
                // the next line.
                dblTotDesconto = Math.Round(dblPorcentoMensal * dblValor, 2);
                dblTotLiquido = Math.Round(dblValor - dblTotDesconto, 2);

                txtValorDescontoCheque.Text = dblTotDesconto.ToString("C");
                txtValorTotalLiquidoCheque.Text = dblTotLiquido.ToString("C");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Calcular Desconto Cheque", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Copies the cheque due date into the base date before recalculating, so the base date
        /// follows the due date. When both land on the same day, the interest is zero.
        /// </summary>
        private void dtDataVencimentoCheque_Validated(object sender, EventArgs e)
        {
            dtDataBase.Text = dtDataVencimentoCheque.Text;
            CalcularJurosCheque();
        }

        private void txtJurosCheque_Validated(object sender, EventArgs e)
        {
            // An emptied rate field is set back to "0" so the Double.Parse calls in
            // CalcularJurosCheque can read it.
            if (txtJurosCheque.Text == "") txtJurosCheque.Text = "0";
            CalcularJurosCheque();
        }

        /// <summary>
        /// Accepts only digits, one decimal separator, Enter and Backspace, then recalculates the
        /// cheque interest.
        /// </summary>
        private void txtJurosCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any other character is replaced with the null character, so it is not typed. A
            // period is turned into a comma, and once the text already holds a comma, a second
            // separator is dropped too.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtJurosCheque.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            // An empty field is filled with "0" and the caret is moved to the end, so later
            // parsing always has a number to read.
            if (txtJurosCheque.Text == "")
            {
                txtJurosCheque.Text = "0";
                txtJurosCheque.SelectionStart = txtJurosCheque.Text.Length;
            }

            // KeyPress fires before the typed character reaches the text, so this calculation
            // reads the value as it stood before the current key.
            CalcularJurosCheque();
        }

        /// <summary>
        /// Recalculates whenever the base date is left or its drop-down closes, so the interest
        /// tracks the chosen date.
        /// </summary>
        private void dtDataBase_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CalcularJurosCheque();
        }

        private void dtDataBase_CloseUp(object sender, EventArgs e)
        {
            CalcularJurosCheque();
        }

        private void dtVencimento_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does the same as the Validated handler for the due date: it copies the date into the
        /// base date and recalculates.
        /// </summary>
        private void dtDataVencimentoCheque_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            dtDataBase.Text = dtDataVencimentoCheque.Text;
            CalcularJurosCheque();
        }

        /// <summary>
        /// Opens the title this one came from, using the origin codes read from the installment row
        /// during activation.
        /// </summary>
        private void btConsultarOrigem_Click(object sender, EventArgs e)
        {
            // An origin code of 0 means the installment row named no origin title, so only a
            // message is shown.
            if (_intCodigoOrigem == 0)
            {
                MessageBox.Show("O Título não possui nenhum título origem.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A second, non-modal instance of this form is opened in view mode, so its activation
            // loads the origin installment with every field locked.
            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
            frm.Codigo = _intCodigoOrigem;
            frm.Parcela = _intCodigoParcelaOrigem;
            frm.Show();
        }

        /// <summary>
        /// Uses the same key filter as the interest field, but then recalculates the whole
        /// settlement instead of one cheque.
        /// </summary>
        private void txtPercentualDescontoCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtPercentualDescontoCheque.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (txtPercentualDescontoCheque.Text == "")
            {
                txtPercentualDescontoCheque.Text = "0";
                txtPercentualDescontoCheque.SelectionStart = txtPercentualDescontoCheque.Text.Length;
            }

            // This runs before the key is applied, so the total is computed from the previous
            // discount text.
            CalcularTotalBaixa();
        }

        /// <summary>
        /// Refills an empty discount field with "0" before recalculating, so the total never parses
        /// an empty string.
        /// </summary>
        private void txtPercentualDescontoCheque_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtPercentualDescontoCheque.Text == "") txtPercentualDescontoCheque.Text = "0";
            CalcularTotalBaixa();
        }

        private void chkUsarCreditoCliente_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtCreditoCliente_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtCreditoCliente_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the used-credit field refreshes the settlement total.
        /// </summary>
        private void txtCreditoUsado_Validated(object sender, EventArgs e)
        {
            CalcularTotalBaixa();
        }

        /// <summary>
        /// Filters keys to digits, comma, period, Enter and Backspace.
        /// </summary>
        private void txtCreditoUsado_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the other filters, a period or comma is kept as typed and is not limited to
            // one per field.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {

                }
        }

        private void btLancarDinheiro_Click(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void BaixarFinanceiro_Novo_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Turns editing on or off, as one group, for the settlement values, the settlement date,
        /// the payment-form combo, the payment amount fields, their launch buttons and the add and
        /// remove payment buttons.
        /// </summary>
        private void HabilitarCamposBaixa(bool pEnabled)
        {
            txtValorParcela.Enabled = pEnabled;
            txtValorParcelaLiquido.Enabled = pEnabled;
            txtValorAcrescimo.Enabled = pEnabled;
            txtValorDesconto.Enabled = pEnabled;
            txtPercentualDesconto.Enabled = pEnabled;
            txtValorMulta.Enabled = pEnabled;
            txtPercentualJuros.Enabled = pEnabled;
            txtValorJuros.Enabled = pEnabled;
            dtDataBaixa.Enabled = pEnabled;
            cmbFormaPagamento.Enabled = pEnabled;
            btExcluirPagamento.Enabled = pEnabled;
            btAdicionarPagamento.Enabled = pEnabled;
            txtOutros.Enabled = pEnabled;
            txtCartao.Enabled = pEnabled;
            txtCredito.Enabled = pEnabled;
            txtCheque.Enabled = pEnabled;
            txtDinheiro.Enabled = pEnabled;
            txtLancaOutros.Enabled = pEnabled;
            btLancaCartao.Enabled = pEnabled;
            btLancaCredito.Enabled = pEnabled;
            chkUsarCreditoCliente.Enabled = pEnabled;
            btLancaCheque.Enabled = pEnabled;
            btLancaDinheiro.Enabled = pEnabled;
        }

        /// <summary>
        /// Loads the installment into the form and configures it for the current action. Activated
        /// fires every time the form regains focus, so _EntrouNoActivated limits this work to the
        /// first activation.
        /// </summary>
        private void BaixarFinanceiro_Novo_Activated(object sender, EventArgs e)
        {
            try
            {
                if (!_EntrouNoActivated)
                {
                    tooUsuario.Text = Ambiente.ObterInstancia().LoginUsuario.ToString();
                    LimparCampos();
                    // The payment-form combo is filled with sale forms for receivables and
                    // purchase forms for payables, chosen by _AReceber.
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboBancos(ref cmbBanco);
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboVendedor(ref cmbVendedor);
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboFormaPagamento_Novo(ref cmbFormaPagamento, _AReceber?"VENDA":"COMPRA");
                    // In settle mode only the settlement and cheque fields are editable and Save
                    // is enabled. In view mode everything is locked and Save is disabled.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Baixar)
                    {
                        this.Text = "Baixar Título";
                        HabilitaCampos(false);
                        HabilitaCheque(true);
                        HabilitarCamposBaixa(true);
                        btSalvar.Enabled = true;
                    }
                    else
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                        {
                            this.Text = "Visualizar Título";
                            HabilitaCampos(false);
                            HabilitaCheque(false);
                            HabilitarCamposBaixa(false);
                            btSalvar.Enabled = false;
                        }
                    }

                    // Delete and reverse keep every field locked but leave Save enabled, so the
                    // action can be confirmed.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    {
                        this.Text = "Excluir Título";
                        HabilitaCampos(false);
                        HabilitaCheque(false);
                        HabilitarCamposBaixa(false);
                        btSalvar.Enabled = true;
                    }

                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                    {
                        this.Text = "Estornar Título";
                        HabilitaCampos(false);
                        HabilitaCheque(false);
                        HabilitarCamposBaixa(false);
                        btSalvar.Enabled = true;
                    }

                    // Only the four known actions load data. Any other mode skips straight to
                    // building the receivables grid.
                    if ((_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Baixar) || (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) || (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar) || (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir))
                    {

                        if (_Codigo > 0)
                        {
                            // traz a parcela
                            DataRow drParcela = null;
                            // The installment is looked up by code, parcel number, installment
                            // code and type, and the row comes back through the ref parameter.
                            _Financeiro.RetornarParcelaPorCodigoEParcela(_Codigo, _Parcela, _CodigoParcela, _Tipo, ref drParcela, 0);

                            // With no row found, the flag is set and activation ends, so
                            // CalcularBaixa is not run and the next activation does not retry.
                            if (drParcela == null)
                            {
                                _EntrouNoActivated = true;
                                return;
                            }

                            // preenchemos os campos
                            dtDataCadastro.Value = DateTime.Parse(drParcela["mof_dataemissao_DT"].ToString());
                            // Any chequeempresa_IN value above zero marks the title as
                            // representing a company cheque.
                            _blnTituloRepresentandoChequeDaEmpresa = (int.Parse(drParcela["chequeempresa_IN"].ToString()) > 0) ? true : false;
                            txtCodigo.Text = drParcela["par_codigo_IN"].ToString();
                            txtTitulo.Text = drParcela["mof_titulo_VC"].ToString();
                            txtObservacao.Text = drParcela["mof_observacao_VC"].ToString() + Environment.NewLine + drParcela["par_obs_VC"].ToString();
                            txtParcela.Text = drParcela["par_parcela_IN"].ToString();
                            txtCliente.Text = drParcela["codigo_IN"].ToString();
                            txtNomeCliente.Text = drParcela["nome_VC"].ToString();
                            txtCPJ_CNPJ.Text = drParcela["cnpj_cpf_VC"].ToString();
                            // A new settlement defaults to today's date. The other modes show the
                            // date already stored on the installment.
                            dtDataBaixa.Value = (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Baixar) ? DateTime.Now.Date : DateTime.Parse(drParcela["databaixa_DT"].ToString());
                            dtVencimento.Value = DateTime.Parse(drParcela["par_vencimento_DT"].ToString());
                            _intCodigoBaixaLote = int.Parse(drParcela["baixalote_IN"].ToString());
                            // The stored percentage is divided by 100 before "P" formatting, which
                            // multiplies by 100 again. A stored 5 becomes 0.05 and is shown as
                            // five percent.
                            txtPercentualDesconto.Text = (Double.Parse(drParcela["percentualdesconto_DB"].ToString()) / 100).ToString("P");
                            chkMovCaixa.Checked = (drParcela["par_movimentacaixa_BT"].ToString() == "1") ? true : false;
                            txtPercentualDescontoCheque.Text = Double.Parse(drParcela["par_percentualdescontocheque_DB"].ToString()).ToString();
                            txtObsBaixa.Text = drParcela["obsbaixa_VC"].ToString();
                            _intCodigoOrigem = int.Parse(drParcela["origemmovimentacaofinanceira_IN"].ToString());
                            _intCodigoParcelaOrigem = int.Parse(drParcela["origemmovimentacaofinanceiraparcela_IN"].ToString());

                            // The flag is set for any codigovtex text other than "0".
                            _PedidoVtex = (drParcela["codigovtex"].ToString() == "0") ? false : true;

                            cmbBanco.Value = int.Parse(drParcela["mof_banco_IN"].ToString());
                            cmbFormaPagamento.Value = int.Parse(drParcela["par_formapagamento_IN"].ToString());

                            // An open installment takes the client's current credit as both the
                            // available credit and the client credit. A settled one shows only the
                            // credit that was used on it.
                            if (drParcela["baixado"].ToString() == "0")
                            {
                                _dblCreditoDisponivel = double.Parse(drParcela["CreditoClienteAtual"].ToString());
                                _CreditoCliente = double.Parse(drParcela["CreditoClienteAtual"].ToString());
                            }
                            else
                            {
                                _CreditoCliente = double.Parse(drParcela["creditoclienteutilizado"].ToString());
                            }

                            DataRow drBaixaLote = null;
                            // When the installment belongs to a settlement lot, the lot's title
                            // value replaces the installment's own value as the amount shown.
                            new BrasaTec.AcessoADados.Financeiro().RetornaBaixaLote(_intCodigoBaixaLote, ref drBaixaLote);

                            if (drBaixaLote != null)
                            {
                                txtValorParcela.Text = Convert.ToDouble(drBaixaLote["blo_valortitulo_DB"]).ToString("C").ToString();
                            }
                            else
                            {
                                txtValorParcela.Text = Convert.ToDouble(drParcela["par_valor_DB"]).ToString("C").ToString();
                            }

                            // For receivables, the cheque client starts as the title's client.
                            if (_AReceber)
                            {
                                txtClienteCheque.Text = txtCliente.Text;
                                cmbClientesCheque.Text = txtNomeCliente.Text;
                            }

                            // The origin flags are checked in order: Faccao, then Venda (whose
                            // code is also kept), then Compra. Only the first one found above zero
                            // is set, and otherwise the title is treated as a sales order.
                            if (int.Parse(drParcela["Faccao"].ToString()) > 0) _Faccao = true;
                            else if (int.Parse(drParcela["Venda"].ToString()) > 0)
                            {
                                _lngCodigoVendaBalcao = Int64.Parse(drParcela["Venda"].ToString());
                                _Venda = true;
                            }
                            else if (int.Parse(drParcela["Compra"].ToString()) > 0) _Compra = true;
                            else
                            {
                                _PedidoDeVenda = true;
                                // Consignment is false when both Pedido and consignado are "0".
                                // Otherwise it is true only when Pedido is "0". For example,
                                // Pedido "0" with consignado "5" gives true, and Pedido "12" gives
                                // false.
                                _Consignacao = (drParcela["Pedido"].ToString() == "0" && drParcela["consignado"].ToString() == "0") ? false : (drParcela["Pedido"].ToString() == "0") ? true : false;
                            }

                            _Tipo = drParcela["Tipo_VC"].ToString();
                            lblTipo.Text = drParcela["Tipo_VC"].ToString();

                            // Lot mode hides the single-title details. The value starts at "0" and
                            // is filled from the lot total further down.
                            if (_BaixarEmLote)
                            {
                                txtTitulo.Text = "Lote";
                                txtParcela.Text = "Lote";
                                txtValorParcela.Text = "0";
                                txtObservacao.Text = "";
                            }

                            DataTable dtCheques = null;

                            // Cheques already tied to this movement, parcel or lot are fetched.
                            // CriarGrid must run next, so the grid has its columns before rows are
                            // added.
                            new BrasaTec.AcessoADados.cheque().RetornarChequesPorMovimentacaoFinanceira(_Codigo, _Parcela, _intCodigoBaixaLote, ref dtCheques);

                            CriarGrid();

                            string terceiro;
                            double dblTotal = 0;

                            foreach (DataRow dr in dtCheques.Rows)
                            {
                                // The first grid column is "1" when the cheque is marked
                                // compensated and "0" otherwise.
                                if (Boolean.Parse(dr["che_compensado_BT"].ToString()))
                                {
                                    terceiro = "1";
                                }
                                else
                                {
                                    terceiro = "0";
                                }
                                string encerrado = "";
                                if (int.Parse(dr["vencido"].ToString()) == 1)
                                {
                                    encerrado = "1";
                                }
                                else
                                {
                                    encerrado = "0";
                                }
                                // Values are stored as currency text and the due date is written
                                // into two columns, so later readers such as
                                // CalcularDescontoCheque must strip the currency marks before
                                // parsing.
                                GridCheque.Rows.Add(new object[] {terceiro
                                                            ,dr["che_banco_VC"]
                                                            ,dr["che_agencia_VC"]
                                                            ,dr["che_conta_VC"]
                                                            ,dr["che_numero_VC"]
                                                            ,String.Format("{0:C}", dr["che_valor_DB"]).ToString()
                                                            ,dr["che_diasvencimento_IN"]
                                                            ,dr["che_juros_DB"]
                                                            ,String.Format("{0:C}", dr["che_valorjuros_DB"]).ToString()
                                                            ,String.Format("{0:C}", dr["che_valorliquido_DB"]).ToString()
                                                            ,BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(dr["che_vencimento_DT"].ToString()))
                                                            ,BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(dr["che_vencimento_DT"].ToString()))
                                                            ,dr["che_nominal_VC"]
                                                            ,dr["che_terceiro_BT"]
                                                            ,dr["che_codigo_IN"]
                                                            ,dr["proprio_BT"]
                                                            ,dr["cli_codigo_IN"]
                                                            ,dr["cli_nome_VC"]
                                });
                                dblTotal += Double.Parse(dr["che_valorliquido_DB"].ToString());

                                // The total is recalculated after each cheque row, so it reflects
                                // the grid as it grows.
                                CalcularTotalBaixa();
                            }

                            if (_DTCheques != null)
                            {
                                // Each cheque is read from the register by its code; its first
                                // column is always "0".
                                foreach (DataRow dr in _DTCheques.Rows)
                                {
                                    DataRow dtCheque = null;
                                    new BrasaTec.AcessoADados.cheque().RetornarochequePorCodigo(int.Parse(dr["Codigo"].ToString()), ref dtCheque);
                                    if (dtCheque != null)
                                    {
                                        GridCheque.Rows.Add(new object[] {
                                                            "0"
                                                            ,dtCheque["che_banco_VC"]
                                                            ,dtCheque["che_agencia_VC"]
                                                            ,dtCheque["che_conta_VC"]
                                                            ,dtCheque["che_numero_VC"]
                                                            ,String.Format("{0:C}", dtCheque["che_valor_DB"]).ToString()
                                                            ,dtCheque["che_diasvencimento_IN"]
                                                            ,dtCheque["che_juros_DB"]
                                                            ,String.Format("{0:C}", dtCheque["che_valorjuros_DB"]).ToString()
                                                            ,String.Format("{0:C}", dtCheque["che_valorliquido_DB"]).ToString()
                                                            ,BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(dtCheque["che_vencimento_DT"].ToString()))
                                                            ,BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(dtCheque["che_vencimento_DT"].ToString()))
                                                            ,dtCheque["che_nominal_VC"]
                                                            ,dtCheque["che_terceiro_BT"]
                                                            ,dtCheque["che_codigo_IN"]
                                                            ,dtCheque["proprio_BT"]
                                                            ,dtCheque["cli_codigo_IN"]
                                                            ,dtCheque["cli_nome_VC"]
                                        });
                                    }
                                    CalcularTotalBaixa();
                                }
                            }

                            // The cheque entry date is reset to today. This happens after the
                            // cheque rows are loaded, whatever the mode.
                            dtDataVencimentoCheque.Value = DateTime.Today;

                            // This runs for every mode once an installment loads, so it overrides
                            // the HabilitaCheque(false) set above for view, delete and reversal.
                            HabilitaCheque(true);

                        }
                    }
                    // The receivables grid is always built, even when no installment was loaded.
                    CriarGridContasAReceber();
                    Double valor = 0;
                    Double valor2 = 0;

                    // The lot grid is filled only when the installment is not already in a saved
                    // lot, a list of receivables was supplied, and lot mode is on.
                    if (_intCodigoBaixaLote <= 0)
                    {
                        if (_DTContasReceber != null)
                        {
                            //gravamos aqui para baixarlote                            
                            if (_BaixarEmLote)
                            {
                                // The lot's installments are loaded before the grid is rebuilt,
                                // and each row then adds its title, parcel, due date, value, order
                                // and movement code.
                                CarregarParcelasDoLote();
                                CriarGridContasAReceber();
                                foreach (DataRow drContasReceber in _DTContasReceber.Rows)
                                {
                                    GridContasAReceber.Rows.Add(new object[] { drContasReceber["mof_titulo_VC"].ToString()
                                                                            ,drContasReceber["par_parcela_IN"].ToString()
                                                                            ,BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(drContasReceber["par_vencimento_DT"].ToString()))
                                                                            ,Convert.ToDouble(drContasReceber["par_valor_DB"]).ToString("C").ToString()
                                                                            ,drContasReceber["mof_pedido_IN"].ToString()
                                                                            ,drContasReceber["mof_codigo_IN"].ToString()
                                                                            ,Convert.ToDouble(drContasReceber["par_valor_DB"]).ToString("C").ToString()
                                    });
                                    // The lot total adds each installment's value. For example,
                                    // 100 and 250 give 350, which appears in the label and in
                                    // txtValorParcela.
                                    valor += Double.Parse(drContasReceber["par_valor_DB"].ToString());
                                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Baixar)
                                    {
                                        valor2 += Double.Parse(drContasReceber["par_valor_DB"].ToString());
                                    }
                                    else
                                    {
                                        valor2 += Double.Parse(drContasReceber["par_totalbaixa_DB"].ToString());
                                    }
                                }

                                lblTotalTitulos.Text = "Total de Títulos  : " + string.Format("{0:C}", valor);
                                txtValorParcela.Text = string.Format("{0:C}", valor);
                            }
                        }
                    }

                    // coloquei este método no início para evitar bugs no cálculo da baixa
                    _EntrouNoActivated = true;

                    CalcularBaixa();

                }
            }
            catch (Exception ex)
            {
                // A failed setup still sets the flag, so the error is shown once and the setup
                // does not run again on the next activation.
                _EntrouNoActivated = true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The interest rate, interest value, fine, discount percentage, discount value and
        /// surcharge fields share one key filter. Pressing Enter in any of them recalculates the
        /// settlement.
        /// </summary>
        private void txtPercentualJuros_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtPercentualJuros.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            // Only Enter triggers the recalculation. Other allowed keys just edit the text.
            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        private void txtValorJuros_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtValorJuros.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        private void txtValorMulta_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtValorMulta.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        private void txtPercentualDesconto_KeyPress_1(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtPercentualDesconto.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        private void txtValorDesconto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!this.txtValorDesconto.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        private void txtValorAcrescimo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtValorAcrescimo.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);

            if (e.KeyChar == (char)Keys.Enter) CalcularBaixa();
        }

        /// <summary>
        /// The net value field uses the same filter but never recalculates on Enter.
        /// </summary>
        private void txtValorParcelaLiquido_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
                e.KeyChar = (char)(0);
            else
                if (e.KeyChar == '.' || e.KeyChar == ',')
                    if (!txtValorParcelaLiquido.Text.Contains(','))
                        e.KeyChar = ',';
                    else
                        e.KeyChar = (char)(0);
        }
        #endregion


        /// <summary>
        /// Turns each payment amount above zero into a new GridBaixas row, in the order cash,
        /// credit, cheque, card and other. It then clears the amounts and recalculates the
        /// settlement.
        /// </summary>
        private void btAdicionarPagamento_Click(object sender, EventArgs e)
        {
            // One data-access instance serves the description lookups below. Each lookup returns
            // the payment form's code and creates the form when none exists.
            FormaDePagamento FormaPagamento = new BrasaTec.AcessoADados.FormaDePagamento();

            string nomePagamento = "";

            int intCodigoPagamento = 0;

            // "Outros" takes its payment-form code and name from the combo box, so a payment
            // form must be selected before any row is added.
            if (double.Parse(txtOutros.Text.Replace("R$", "")) > 0 && cmbFormaPagamento.Text == "")
            {
                MessageBox.Show("Informe a forma de pagamento.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmbFormaPagamento.Focus();
                return;
            }

            // Every row takes today's date, the logged-in user, the marker "NOVO" and the current
            // interest and discount values. When two amounts are entered, both rows repeat the
            // same interest and discount.
            if (double.Parse(txtDinheiro.Text.Replace("R$", "")) > 0)
            {
                intCodigoPagamento = FormaPagamento.RetornaOuIncluiFormaPagamentoPorDescricao("DINHEIRO");
                nomePagamento = "DINHEIRO";
                // The columns are row id, payment name, date, interest, discount, amount, user,
                // payment-form code and status. The amounts are reformatted as currency text.
                GridBaixas.Rows.Add(new object[] { 0,
                                                   nomePagamento,
                                                   DateTime.Today,
                                                   double.Parse(txtValorJuros.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtValorDesconto.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtDinheiro.Text.Replace("R$", "")).ToString("C"),
                                                   Ambiente.ObterInstancia().LoginUsuario,
                                                   intCodigoPagamento,
                                                   "NOVO"
                });
            }

            if (double.Parse(txtCredito.Text.Replace("R$", "")) > 0)
            {
                intCodigoPagamento = FormaPagamento.RetornaOuIncluiFormaPagamentoPorDescricao("CRÉDITO");
                nomePagamento = "CRÉDITO";
                GridBaixas.Rows.Add(new object[] { 0,
                                                   nomePagamento,
                                                   DateTime.Today,
                                                   double.Parse(txtValorJuros.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtValorDesconto.Text.Replace("R$", "")).ToString("C"),
                                                  double.Parse(txtCredito.Text.Replace("R$", "")).ToString("C"),
                                                  Ambiente.ObterInstancia().LoginUsuario,
                                                   intCodigoPagamento,
                                                  "NOVO"
                });
            }

            if (double.Parse(txtCheque.Text.Replace("R$", "")) > 0)
            {
                intCodigoPagamento = FormaPagamento.RetornaOuIncluiFormaPagamentoPorDescricao("CHEQUE");
                nomePagamento = "CHEQUE";
                GridBaixas.Rows.Add(new object[] { 0,
                                                   nomePagamento,
                                                   DateTime.Today,
                                                   double.Parse(txtValorJuros.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtValorDesconto.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtCheque.Text.Replace("R$", "")).ToString("C"),
                                                   Ambiente.ObterInstancia().LoginUsuario,
                                                   intCodigoPagamento,
                                                  "NOVO"
                });
            }

            if (double.Parse(txtCartao.Text.Replace("R$", "")) > 0)
            {
                intCodigoPagamento = FormaPagamento.RetornaOuIncluiFormaPagamentoPorDescricao("CARTÃO");
                nomePagamento = "CARTÃO";
                GridBaixas.Rows.Add(new object[] { 0,
                                                   nomePagamento,
                                                   DateTime.Today,
                                                   double.Parse(txtValorJuros.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtValorDesconto.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtCartao.Text.Replace("R$", "")).ToString("C"),
                                                   Ambiente.ObterInstancia().LoginUsuario,
                                                   intCodigoPagamento,
                                                  "NOVO"
                });
            }

            // An "other" payment takes its code from the combo's Value and its name from the
            // combo's Text, so a selected payment form is needed before this step.
            if (double.Parse(txtOutros.Text.Replace("R$", "")) > 0)
            {
                intCodigoPagamento = int.Parse(cmbFormaPagamento.Value.ToString());
                nomePagamento = cmbFormaPagamento.Text;
                GridBaixas.Rows.Add(new object[] { 0,
                                                   nomePagamento,
                                                   DateTime.Today,
                                                   double.Parse(txtValorJuros.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtValorDesconto.Text.Replace("R$", "")).ToString("C"),
                                                   double.Parse(txtOutros.Text.Replace("R$", "")).ToString("C"),
                                                   Ambiente.ObterInstancia().LoginUsuario,
                                                   intCodigoPagamento,
                                                  "NOVO"
                });
            }

            // All amount fields are reset to "R$ 0,00" and the combo is cleared, so pressing the
            // button again does not add the same payments twice.
            txtCredito.Text = "R$ 0,00";
            txtOutros.Text = "R$ 0,00";
            txtCartao.Text = "R$ 0,00";
            txtCheque.Text = "R$ 0,00";
            txtDinheiro.Text = "R$ 0,00";
            cmbFormaPagamento.Text = "";

            // The settlement is recalculated last, after the grid holds the new rows.
            CalcularBaixa();
        }
    }
}

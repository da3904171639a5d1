/*
 * Drives the settlement dialog once the caller has set Acao, Codigo, Parcela, CodigoParcela, Tipo
 * and, for a batch, _DTContasReceber with _BaixarEmLote. The currency text boxes are the working
 * state: Numero parses them, CalcularTotalBaixa rewrites the interest, discount, net value, cheque
 * and credit fields, and Baixar reads them back when saving. GridBaixas holds payments marked
 * GRAVADO (already saved, loaded by LimparCampos) or NOVO (to be saved), and only the NOVO ones
 * count. btSalvar_Click dispatches on Acao, and Confirmou becomes true only after a successful
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec
{
    /// <summary>
    /// The settlement dialog's own state and its save: Acao says what Salvar does (settle the
    /// instalment or the batch in _DTContasReceber with the payments of GridBaixas and the cheques
    /// of GridCheque, delete the title, or reverse the settlement).
    /// </summary>
    public partial class BaixarFinanceiro_Novo : Form
    {
        private Bitmap aberto = null;
        private Bitmap baixado = null;

        /// <summary>
        /// Picks the branch of btSalvar_Click and, in CalcularTotalBaixa, whether amounts are
        /// computed for settling or only summed for display.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        private int _Codigo, _Parcela, _CodigoParcela;
        private string _Tipo = "";
        /// <summary>
        /// _EntrouNoActivated gates CalcularTotalBaixa, which does nothing until it is true, so
        /// early changes to the fields do not run the calculation.
        /// </summary>
        private bool _AReceber, _blnConfirmou, _EntrouNoActivated;
        private Financeiro _Financeiro = new Financeiro();
        private DataTable _DTCheques = null;
        private int _intCodigoBaixaLote, _intCodigoOrigem, _intCodigoParcelaOrigem;
        private bool _blnTituloRepresentandoChequeDaEmpresa, _PedidoVtex, _Faccao, _Venda, _Compra, _PedidoDeVenda, _Consignacao;
        private long _lngCodigoVendaBalcao;
        /// <summary>
        /// _dblCreditoDisponivel is the ceiling CalcularTotalBaixa applies to the credit used.
        /// </summary>
        private double _CreditoCliente, _dblCreditoDisponivel;

        /// <summary>The instalments of a batch settlement (Codigo, Parcela, CodigoParcela, Título), set by the caller.</summary>
        public DataTable _DTContasReceber;
        /// <summary>
        /// When true, Baixar settles each row of GridContasAReceber with its own amount instead of
        /// the single instalment in the text fields.
        /// </summary>
        public bool _BaixarEmLote;

        public Util_Ambiente.Enu_AcaoForm Acao { get { return _EnuAcao; } set { _EnuAcao = value; } }
        public int Codigo { get { return _Codigo; } set { _Codigo = value; } }
        public int Parcela { get { return _Parcela; } set { _Parcela = value; } }
        public int CodigoParcela { get { return _CodigoParcela; } set { _CodigoParcela = value; } }
        public string Tipo { get { return _Tipo; } set { _Tipo = value; } }
        public bool AReceber { get { return _AReceber; } set { _AReceber = value; } }
        /// <summary>
        /// Read by the caller after the dialog closes; only btSalvar_Click sets it true.
        /// </summary>
        public bool Confirmou { get { return _blnConfirmou; } set { _blnConfirmou = value; } }

        public BaixarFinanceiro_Novo()
        {
            InitializeComponent();
            // Fechar also closes the dialog when it is shown modeless (view mode).
            btAbandonar.Click += (s, e) => Close();
        }

        /// <summary>
        /// Strips the currency symbol and percent sign and parses with the current culture, so text
        /// written by ToString("C") reads back. Example: "R$ 10,50" becomes 10.5 under a
        /// comma-decimal culture, and text that does not parse gives 0.
        /// </summary>
        private static double Numero(string pTexto)
        {
            double valor;
            return double.TryParse(pTexto.Replace("R$", "").Replace("%", "").Trim(), out valor) ? valor : 0;
        }

        /// <summary>Builds the grids, zeroes the amounts and lists the payments already made on the instalment.</summary>
        private void LimparCampos()
        {
            // The grids must be built before the saved payments are added to GridBaixas below.
            CriarGrid();
            CriarGridBaixas();
            CriarGridLog();
            foreach (TextBox t in new[] { txtValorParcela, txtValorJuros, txtValorMulta, txtValorAcrescimo, txtValorDesconto, txtValorParcelaLiquido, txtDinheiro,
                txtCartao, txtCheque, txtCredito, txtOutros, txtCreditoCliente, txtCreditoUsado, txtValorCheque, txtValorJurosCheque, txtValorLiquidoCheque,
                txtValorDescontoCheque, txtValorTotalLiquidoCheque })
                t.Text = "R$ 0,00";
            foreach (TextBox t in new[] { txtPercentualJuros, txtPercentualDesconto, txtPercentualDescontoCheque, txtJurosCheque, txtDiasCheque })
                t.Text = "0";
            dtDataBaixa.Value = DateTime.Today;
            // Saved payments are loaded only for an existing instalment. They are tagged GRAVADO,
            // so TotalPago leaves them out of the new total.
            if (_CodigoParcela > 0)
            {
                DataTable dt = null;
                _Financeiro.RetornarBaixasDaParcela(_CodigoParcela, ref dt);
                foreach (DataRow dr in dt.Rows)
                    GridBaixas.Rows.Add(dr["bap_codigo_IN"], dr["fop_descricao_VC"], Convert.ToDateTime(dr["bap_data_DT"]), Convert.ToDouble(dr["bap_juros_DB"]).ToString("C"),
                        Convert.ToDouble(dr["bap_desconto_DB"]).ToString("C"), Convert.ToDouble(dr["bap_valor_DB"]).ToString("C"), dr["bap_usuario_VC"],
                        dr["bap_formapagamento_IN"], "GRAVADO");
            }
        }

        /// <summary>The title's own fields (its identity and party): never edited here.</summary>
        private void HabilitaCampos(bool pEnabled)
        {
            foreach (Control c in new Control[] { txtCodigo, txtTitulo, txtParcela, dtDataCadastro, dtVencimento, txtCliente, txtNomeCliente, txtCPJ_CNPJ, txtObservacao })
                c.Enabled = pEnabled;
        }

        /// <summary>The cheque tab's entry fields and buttons.</summary>
        private void HabilitaCheque(bool pEnabled)
        {
            foreach (Control c in new Control[] { chkProprio, chkTerceiro, txtClienteCheque, cmbClientesCheque, btCadastrarCliente, txtNominal, txtBanco, txtAgencia,
                txtConta, txtNumero, txtValorCheque, dtDataVencimentoCheque, dtDataBase, txtJurosCheque, btAdiconar, btExcluirCheque, btLocalizarCheque,
                chkPagarComValorLiquido, txtPercentualDescontoCheque })
                c.Enabled = pEnabled;
        }

        private void CalcularBaixa()
        {
            // Kept as a separate entry point that simply runs the full recalculation.
            CalcularTotalBaixa();
        }

        /// <summary>Sum of the new payments of GridBaixas in one payment form ("" for all).</summary>
        private double TotalPago(string pForma)
        {
            // Example: NOVO rows of R$ 100,00 in CHEQUE and R$ 50,00 in DINHEIRO give 150 for ""
            // and 100 for "CHEQUE".
            double total = 0;
            foreach (DataGridViewRow r in GridBaixas.Rows)
                if (r.Cells["STATUS"].Value.ToString() == "NOVO" && (pForma == "" || r.Cells["Forma de Pagamento"].Value.ToString() == pForma))
                    total += Numero(r.Cells["Valor Pago"].Value.ToString());
            return total;
        }

        /// <summary>
        /// Outside settling, the net value is the sum of the payments, beside the cheques' net
        /// total. While settling: interest from its monthly rate over the days late, discount from
        /// its percentage, the net value (value + interest + fine + surcharge - discount), the
        /// cheques' net total and the credit used not yet added as payments (in txtCheque and
        /// txtCredito).
        /// </summary>
        private void CalcularTotalBaixa()
        {
            // Until the form has been activated the fields are not ready, so no calculation runs.
            if (!_EntrouNoActivated) return;
            if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Baixar)
            {
                // A settled instalment shows what its payments came to.
                double pago = 0;
                // Here every row counts, both GRAVADO and NOVO, since this branch only shows what
                // the instalment received.
                foreach (DataGridViewRow r in GridBaixas.Rows) pago += Numero(r.Cells["Valor Pago"].Value.ToString());
                txtValorParcelaLiquido.Text = pago.ToString("C");
                CalcularDescontoCheque();
                return;
            }
            double valor = Numero(txtValorParcela.Text);
            // Early payment is clamped to 0 days, so it never yields negative interest.
            int diasAtraso = Math.Max(0, (dtDataBaixa.Value.Date - dtVencimento.Value.Date).Days);
            if (Numero(txtPercentualJuros.Text) > 0)
                txtValorJuros.Text = Math.Round(valor * Numero(txtPercentualJuros.Text) / 100 / 30 * diasAtraso, 2).ToString("C");
            if (Numero(txtPercentualDesconto.Text) > 0)
                txtValorDesconto.Text = Math.Round(valor * Numero(txtPercentualDesconto.Text) / 100, 2).ToString("C");
            // Example: 1000 + 10 interest + 0 fine + 0 surcharge − 50 discount = R$ 960,00.
            double liquido = Math.Round(valor + Numero(txtValorJuros.Text) + Numero(txtValorMulta.Text) + Numero(txtValorAcrescimo.Text) - Numero(txtValorDesconto.Text), 2);
            txtValorParcelaLiquido.Text = liquido.ToString("C");

            CalcularDescontoCheque();
            // With no cheque rows the cheque total field is ignored, so a leftover value there
            // cannot show up as cheque money.
            double cheques = GridCheque.Rows.Count == 0 ? 0 : Numero(txtValorTotalLiquidoCheque.Text);
            // What cheques still have to be entered as payments. Example: cheques net 500 with 200
            // already added under CHEQUE leave R$ 300,00.
            txtCheque.Text = Math.Max(0, cheques - TotalPago("CHEQUE")).ToString("C");

            double credito = 0;
            if (chkUsarCreditoCliente.Checked)
            {
                credito = Numero(txtCreditoUsado.Text);
                // A typed amount of zero or less, or above what is available, falls back to the
                // smaller of the available credit and the net value. Example: 100 available, net
                // 960, nothing typed: 100 is used.
                if (credito <= 0 || credito > _dblCreditoDisponivel) credito = Math.Min(_dblCreditoDisponivel, liquido);
            }
            txtCreditoCliente.Text = _dblCreditoDisponivel.ToString("C");
            txtCreditoUsado.Text = credito.ToString("C");
            // Like the cheque field, this shows only the credit not yet entered as a CRÉDITO
            // payment.
            txtCredito.Text = Math.Max(0, credito - TotalPago("CRÉDITO")).ToString("C");
        }

        /// <summary>
        /// For a batch, fills in the instalment columns the dialog shows (the caller gives only
        /// Codigo, Parcela, CodigoParcela and Título).
        /// </summary>
        private void CarregarParcelasDoLote()
        {
            // These columns are read by the batch grid and by the settlement. Any that are missing
            // are added untyped, then filled row by row from each instalment's record.
            string[] colunas = { "mof_codigo_IN", "mof_titulo_VC", "par_parcela_IN", "par_vencimento_DT", "par_valor_DB", "mof_pedido_IN", "par_totalbaixa_DB" };
            foreach (string c in colunas)
                if (!_DTContasReceber.Columns.Contains(c)) _DTContasReceber.Columns.Add(c);
            foreach (DataRow r in _DTContasReceber.Rows)
            {
                DataRow dr = null;
                // Each batch row is looked up by title code, instalment number and instalment
                // code, under the dialog's Tipo.
                _Financeiro.RetornarParcelaPorCodigoEParcela(Convert.ToInt32(r["Codigo"]), Convert.ToInt32(r["Parcela"]), Convert.ToInt32(r["CodigoParcela"]), _Tipo, ref dr, 0);
                foreach (string c in colunas) r[c] = dr[c];
            }
        }

        /// <summary>An instalment to settle and the amount it takes.</summary>
        private class ParcelaABaixar
        {
            /// <summary>
            /// Valor starts as the instalment amount, and Baixar adds the interest, fine and
            /// surcharge and subtracts the discount on the first one only.
            /// </summary>
            public int Codigo, Parcela, CodigoParcela;
            public string Titulo;
            public double Valor;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Baixar opens and commits its own transaction; when it returns false the dialog
                // stays open and nothing has been written.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Baixar)
                {
                    if (!Baixar()) return;
                    MessageBox.Show("Baixa realizada com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    if (MessageBox.Show("Deseja excluir o título " + txtTitulo.Text + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    _Financeiro.IniciarTransacao();
                    _Financeiro.Excluir(_Codigo);
                    _Financeiro.ConfirmarTransacao();
                    MessageBox.Show("Título excluído.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    if (MessageBox.Show("Deseja estornar a baixa do título " + txtTitulo.Text + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    _Financeiro.IniciarTransacao();
                    // The code passed comes from txtCodigo, the same field Baixar uses as the
                    // instalment code for a single settlement.
                    _Financeiro.EstornarBaixa(int.Parse(txtCodigo.Text), tooUsuario.Text);
                    _Financeiro.ConfirmarTransacao();
                    MessageBox.Show("Baixa estornada.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else return;
                _blnConfirmou = true;
                // Reached only after one of the three branches completes, so a failure or a "no"
                // answer never closes the dialog as confirmed.
                Close();
            }
            catch (Exception ex)
            {
                // Any exception cancels the transaction and shows the message, and the dialog
                // stays open for another try.
                _Financeiro.CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the bank and that the new payments equal the net value, then, in one
        /// transaction, records the cheques and spends the payments in order over the instalments
        /// (one, or each of the batch with its "Valor Baixa"; interest, fine, surcharge and discount
        /// go with the first), each payment part through Financeiro.BaixarParcela.
        /// </summary>
        private bool Baixar()
        {
            // Recomputes first so the check below compares against current field values, not stale
            // ones.
            CalcularTotalBaixa();
            if (cmbBanco.Value == null || cmbBanco.Value.ToString() == "")
            {
                MessageBox.Show("Informe o banco.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            double liquido = Numero(txtValorParcelaLiquido.Text), pago = TotalPago("");
            if (pago <= 0 || Math.Abs(pago - liquido) > 0.005)
            {
                MessageBox.Show("O valor pago (" + pago.ToString("C") + ") deve ser igual ao valor líquido (" + liquido.ToString("C") + ").", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            List<ParcelaABaixar> parcelas = new List<ParcelaABaixar>();
            // Batch row i of the grid is read together with row i of _DTContasReceber, so both
            // must list the instalments in the same order. A single settlement takes its
            // instalment code from txtCodigo.
            if (_BaixarEmLote)
            {
                for (int i = 0; i < GridContasAReceber.Rows.Count; i++)
                    parcelas.Add(new ParcelaABaixar { Codigo = Convert.ToInt32(_DTContasReceber.Rows[i]["Codigo"]), Parcela = Convert.ToInt32(_DTContasReceber.Rows[i]["Parcela"]),
                        CodigoParcela = Convert.ToInt32(_DTContasReceber.Rows[i]["CodigoParcela"]), Titulo = GridContasAReceber.Rows[i].Cells["Título"].Value.ToString(),
                        Valor = Numero(GridContasAReceber.Rows[i].Cells["Valor Baixa"].Value.ToString()) });
            }
            else
                parcelas.Add(new ParcelaABaixar { Codigo = _Codigo, Parcela = _Parcela, CodigoParcela = int.Parse(txtCodigo.Text), Titulo = txtTitulo.Text, Valor = Numero(txtValorParcela.Text) });
            double juros = Numero(txtValorJuros.Text), multa = Numero(txtValorMulta.Text), acrescimo = Numero(txtValorAcrescimo.Text), desconto = Numero(txtValorDesconto.Text);
            // All charges and the discount go on the first instalment. Example: first instalment
            // 100, interest 10, discount 5: it now takes 105.
            parcelas[0].Valor += juros + multa + acrescimo - desconto;

            int banco = int.Parse(cmbBanco.Value.ToString());
            int vendedor = cmbVendedor.Value == null ? 0 : int.Parse(cmbVendedor.Value.ToString());
            int cliente = txtCliente.Text == "" ? 0 : int.Parse(txtCliente.Text);
            string usuario = tooUsuario.Text;

            _Financeiro.IniciarTransacao();
            // A batch gets one header record, and its code is passed with every cheque and
            // payment; a single settlement uses lote 0.
            int lote = _BaixarEmLote ? _Financeiro.IncluirBaixaLote(Numero(txtValorParcela.Text), usuario) : 0;

            // New cheques (code 0) are inserted tied to the first instalment and the batch.
            // Cheques already on file are only linked to the first instalment's code.
            foreach (DataGridViewRow r in GridCheque.Rows)
            {
                int codigoCheque = Convert.ToInt32(r.Cells["Codigo"].Value);
                if (codigoCheque == 0)
                    new cheque().Incluir(Convert.ToInt32(r.Cells["Cliente/Empresa"].Value), r.Cells["Banco"].Value.ToString(), r.Cells["Agência"].Value.ToString(),
                        r.Cells["Conta"].Value.ToString(), r.Cells["Número"].Value.ToString(), Numero(r.Cells["Valor"].Value.ToString()), Convert.ToInt32(r.Cells["Dias"].Value),
                        Numero(r.Cells["Juros"].Value.ToString()), Numero(r.Cells["Valor Juros"].Value.ToString()), Numero(r.Cells["Valor Líquido"].Value.ToString()),
                        DateTime.Parse(r.Cells["Vencimento"].Value.ToString()), dtDataBaixa.Value.Date, r.Cells["Nominal"].Value.ToString(),
                        Convert.ToBoolean(r.Cells["Terceiro"].Value), Convert.ToBoolean(r.Cells["Próprio"].Value), parcelas[0].Codigo, parcelas[0].Parcela, lote,
                        "", usuario, ref codigoCheque);
                else
                    new cheque().Vincular(codigoCheque, parcelas[0].CodigoParcela);
            }

            // The payments are spent in order: each instalment takes what it needs from the
            // current payment and moves on to the next payment when that one is used up.
            int j = 0;
            // restoPagamento is what is left of payment j; j moves forward only when that payment
            // is used up.
            double restoPagamento = 0;
            List<DataGridViewRow> pagamentos = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in GridBaixas.Rows)
                if (r.Cells["STATUS"].Value.ToString() == "NOVO") pagamentos.Add(r);
            // Safe because the check above guaranteed at least one NOVO payment.
            restoPagamento = Numero(pagamentos[0].Cells["Valor Pago"].Value.ToString());
            for (int i = 0; i < parcelas.Count; i++)
            {
                ParcelaABaixar p = parcelas[i];
                // falta is what this instalment still needs, kept at two decimals so repeated
                // subtraction does not drift.
                double falta = Math.Round(p.Valor, 2);
                // Example: instalments 60 and 40 with payments 70 in cash and 30 by card. The
                // first takes 60 of the cash. The second takes the remaining 10 of the cash, then
                // all 30 of the card, so BaixarParcela is called three times.
                while (falta > 0.005 && j < pagamentos.Count)
                {
                    // Each call records the smaller of what the instalment needs and what the
                    // current payment has left.
                    double parte = Math.Round(Math.Min(falta, restoPagamento), 2);
                    string forma = pagamentos[j].Cells["Forma de Pagamento"].Value.ToString();
                    bool credito = forma == "CRÉDITO";
                    falta = Math.Round(falta - parte, 2);
                    restoPagamento = Math.Round(restoPagamento - parte, 2);
                    // Only the very first call, first instalment with first payment, carries
                    // interest, fine, discount and surcharge, so they are recorded once even when
                    // that instalment is split across payments.
                    bool primeira = i == 0 && j == 0;
                    // The argument falta <= 0.005 tells BaixarParcela whether this part completes
                    // the instalment. The credit amount is passed only for CRÉDITO parts.
                    _Financeiro.BaixarParcela(p.Codigo, p.Titulo, p.Parcela, banco, parte, Convert.ToInt32(pagamentos[j].Cells["codigoformadepagamento"].Value),
                        txtObsBaixa.Text, dtDataBaixa.Value.Date, cliente, usuario, "", "", chkMovCaixa.Checked, "", "",
                        primeira ? juros : 0, primeira ? multa : 0, primeira ? desconto : 0, primeira ? acrescimo : 0, Numero(txtPercentualDesconto.Text), credito,
                        credito ? parte : 0, Numero(txtPercentualDescontoCheque.Text), Numero(txtValorDescontoCheque.Text), lote, p.CodigoParcela, falta <= 0.005,
                        vendedor, _AReceber, Numero(txtPercentualJuros.Text));
                    // Moves to the next payment only when the current one is spent, and the next
                    // payment's value is loaded only when one exists.
                    if (restoPagamento <= 0.005 && ++j < pagamentos.Count)
                        restoPagamento = Numero(pagamentos[j].Cells["Valor Pago"].Value.ToString());
                }
            }
            // The commit comes after the cheques and all parts are written. An exception before it
            // reaches btSalvar_Click, which cancels the transaction.
            _Financeiro.ConfirmarTransacao();
            return true;
        }
    }
}

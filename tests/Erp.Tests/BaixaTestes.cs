/*
 * Drives the settlement dialog, the cheque register and the cheque exchange screens through
 * reflection against a freshly rebuilt test database, then checks the rows those screens wrote.
 * The constructor recreates the database and logs in user 1, and Dispose closes every open window,
 * so each test starts from the seed data with no form left over. Titles are made through
 * Financeiro with one instalment of 100 per due date. Dialogs are opened and loaded as the finance
 * browser opens them, and payments are typed into boxes and added through the dialogs' own click
 * handlers. Message boxes raised along the way are caught and answered by the Tela helpers, and
 * the assertions read values back with single SQL queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.AcessoADados;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    /// <summary>Settling instalments (BaixarFinanceiro_Novo), the cheque register and the cheque exchange.</summary>
    public class BaixaTestes : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a database rebuilt from
        /// schema and seed; the COUNT and SUM checks below run over whole tables such as
        /// baixaparcela and fluxocaixaparcelas, and they rely on that.
        /// </summary>
        public BaixaTestes()
        {
            BancoDeTeste.Recriar();
        }

        /// <summary>
        /// Closes every form still open, so windows that a test showed do not carry over into the
        /// next test.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        private static double Numero(string pSQL)
        {
            return Convert.ToDouble(BancoDeTeste.Valor(pSQL));
        }

        /// <summary>A receivable of client 2 with one instalment of 100 per due date; returns the title code.</summary>
        private static int Titulo(params DateTime[] pVencimentos)
        {
            return Titulo(true, pVencimentos);
        }

        /// <summary>A receivable of client 2, or a payable to supplier 1, with one instalment of 100 per due date.</summary>
        private static int Titulo(bool pReceber, params DateTime[] pVencimentos)
        {
            Financeiro f = new Financeiro();
            int codigo = 0, parcela = 0;
            // The title total is 100 per due date, so three dates give 300, which matches the
            // instalments added below. The arguments that switch on pReceber pick client 2 for a
            // receivable and supplier 1 for a payable. The title text gets six random hex digits.
            f.Incluir("DUP " + Guid.NewGuid().ToString("N").Substring(0, 6), 100 * pVencimentos.Length, 1, 1, 1, pReceber ? 2 : 0, "", pReceber, pReceber ? 0 : 1, 0,
                "adm", DateTime.Today, 0, "", "",
                ref codigo, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
            // Instalment numbers run from 1 in due-date order, and CodigoParcela and the lot rows
            // of Dialogo look instalments up by these numbers.
            for (int i = 0; i < pVencimentos.Length; i++)
                f.IncluirParcela(codigo, 100, pVencimentos[i], i + 1, 0, 1, ref parcela, false, "", 1, 100, 0, 0, 0, 0, 0);
            return codigo;
        }

        private static int CodigoParcela(int pTitulo, int pParcela)
        {
            // Turns a title code and a 1-based instalment number into the instalment's own key; if
            // no such row exists, the null result converts to 0.
            return Convert.ToInt32(BancoDeTeste.Valor("SELECT par_codigo_IN FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = " + pTitulo + " AND par_parcela_IN = " + pParcela));
        }

        /// <summary>The dialog as the finance browser opens it, loaded as on its first activation.</summary>
        private static BaixarFinanceiro_Novo Dialogo(Acao pAcao, int pTitulo, int pParcela, params int[] pLote)
        {
            return Dialogo(true, pAcao, pTitulo, pParcela, pLote);
        }

        private static BaixarFinanceiro_Novo Dialogo(bool pAReceber, Acao pAcao, int pTitulo, int pParcela, params int[] pLote)
        {
            // This table stands in for the rows the finance browser hands over: one row per
            // instalment number in pLote, holding the title, the number and the instalment code,
            // with the title text left empty.
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Columns.Add("Parcela", typeof(int));
            dt.Columns.Add("CodigoParcela", typeof(int));
            dt.Columns.Add("Título", typeof(string));
            foreach (int p in pLote) dt.Rows.Add(pTitulo, p, CodigoParcela(pTitulo, p), "");
            // Tipo follows AReceber, giving Cliente for a receivable and Fornecedor for a payable;
            // CodigoParcela is looked up for the instalment the dialog opens on.
            var frm = new BaixarFinanceiro_Novo { Acao = pAcao, Codigo = pTitulo, Parcela = pParcela, CodigoParcela = CodigoParcela(pTitulo, pParcela), AReceber = pAReceber, Tipo = pAReceber ? "Cliente" : "Fornecedor" };
            frm._DTContasReceber = dt;
            // The lot flag is set only for more than one instalment, so a call with just the
            // number 1 opens a plain single settlement backed by a one-row table.
            frm._BaixarEmLote = pLote.Length > 1;
            frm.Show();
            // The Activated handler is called directly after Show, so loading happens once and
            // before the test touches any control.
            Tela.Invocar(frm, "BaixarFinanceiro_Novo_Activated", null, EventArgs.Empty);
            return frm;
        }

        private static void Pagar(BaixarFinanceiro_Novo pFrm, string pCaixa, string pValor)
        {
            // Typing the amount and clicking add turns it into a payment row in GridBaixas; the
            // add handler's own checks run at this point, such as the payment-form message in the
            // first test.
            Tela.Campo<TextBox>(pFrm, pCaixa).Text = pValor;
            Tela.Clicar(pFrm, "btAdicionarPagamento_Click");
        }

        private static List<string> Salvar(BaixarFinanceiro_Novo pFrm)
        {
            Tela.Campo<Infragistics.Win.UltraWinGrid.UltraCombo>(pFrm, "cmbBanco").Value = 1;
            // Tela.Sim answers Yes to every question the save raises and returns all message
            // texts, whether success or rejection, for the callers to assert on.
            return Tela.Sim(() => Tela.Clicar(pFrm, "btSalvar_Click"));
        }

        [Fact]
        public void BaixaEmDinheiroQuitaAParcelaEEntraNoCaixa()
        {
            int titulo = Titulo(DateTime.Today);
            var frm = Dialogo(Acao.Acao_Baixar, titulo, 1);
            Assert.Equal("Baixar Título", frm.Text);
            // An amount in Outros with no payment form adds no row, however often it is clicked.
            Tela.Campo<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbFormaPagamento").Text = "";
            Tela.Campo<TextBox>(frm, "txtOutros").Text = "30";
            // The click is repeated to check that each refusal shows the message and leaves no row
            // behind; the 50 in cash is never added.
            for (int vez = 0; vez < 2; vez++)
                Assert.Contains("Informe a forma de pagamento.", Tela.Mensagens(() => Pagar(frm, "txtDinheiro", "50")));
            Assert.Empty(Tela.Campo<DataGridView>(frm, "GridBaixas").Rows);
            Tela.Campo<TextBox>(frm, "txtOutros").Text = "0";
            // With Outros back at 0, the 100 cash payment equals the instalment, and the save
            // succeeds.
            Pagar(frm, "txtDinheiro", "100");
            Assert.Contains("Baixa realizada com sucesso.", Salvar(frm));
            Assert.True(frm.Confirmou);
            int parcela = CodigoParcela(titulo, 1);
            // After the save the instalment is flagged settled with 100 settled, and its cash-flow
            // entries sum to the same 100.
            Assert.Equal(1, Numero("SELECT par_baixado_BT FROM parcelamovfinanceira WHERE par_codigo_IN = " + parcela));
            Assert.Equal(100, Numero("SELECT par_totalbaixa_DB FROM parcelamovfinanceira WHERE par_codigo_IN = " + parcela));
            Assert.Equal(100, Numero("SELECT SUM(flp_entrada_DB) FROM fluxocaixaparcelas WHERE flp_parcela_IN = " + parcela));

            // Viewing the settled instalment shows its payment and settlement date.
            var ver = Dialogo(Acao.Acao_Visualizar, titulo, 1);
            Assert.Equal("Visualizar Título", ver.Text);
            var pagos = Tela.Campo<DataGridView>(ver, "GridBaixas").Rows.Cast<DataGridViewRow>().ToList();
            // The view lists exactly one payment row, with the amount formatted as Brazilian
            // currency.
            Assert.Equal("R$ 100,00", Assert.Single(pagos).Cells["Valor Pago"].Value);
            Assert.Equal(DateTime.Today, Tela.Campo<DateTimePicker>(ver, "dtDataBaixa").Value.Date);
        }

        [Fact]
        public void JurosEDescontoPeloPercentualSoNoPrimeiroPagamentoEValorPagoDiferenteRecusado()
        {
            // The instalment is ten days overdue. The test expects 3 % interest to come to R$ 1,00
            // on the 100 instalment and 2 % discount to come to R$ 2,00, for a net of 100 + 1 − 2
            // = 99.
            int titulo = Titulo(DateTime.Today.AddDays(-10));
            var frm = Dialogo(Acao.Acao_Baixar, titulo, 1);
            Tela.Campo<TextBox>(frm, "txtPercentualJuros").Text = "3";
            Tela.Campo<TextBox>(frm, "txtPercentualDesconto").Text = "2";
            // CalcularBaixa is invoked directly, so the typed percentages become values without
            // waiting for a control event.
            Tela.Invocar(frm, "CalcularBaixa");
            Assert.Equal("R$ 1,00", Tela.Campo<TextBox>(frm, "txtValorJuros").Text);
            Assert.Equal("R$ 2,00", Tela.Campo<TextBox>(frm, "txtValorDesconto").Text);
            Assert.Equal("R$ 99,00", Tela.Campo<TextBox>(frm, "txtValorParcelaLiquido").Text);

            Pagar(frm, "txtDinheiro", "50");
            Pagar(frm, "txtCartao", "40");
            // 50 in cash and 40 by card make 90, short of the net 99, so the save is refused and
            // baixaparcela stays empty.
            Assert.Contains("O valor pago (R$ 90,00) deve ser igual ao valor líquido (R$ 99,00).", Salvar(frm));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM baixaparcela"));

            // Interest and discount go with the first payment alone.
            Pagar(frm, "txtDinheiro", "9");
            Assert.Contains("Baixa realizada com sucesso.", Salvar(frm));
            // One settlement row per payment, in the order added: the 50 cash row carries interest
            // 1 and discount 2, while the 40 card row and the 9 cash row carry zeros.
            Assert.Equal("1 2|0 0|0 0", BancoDeTeste.Valor("SELECT GROUP_CONCAT(bap_juros_DB, ' ', bap_desconto_DB ORDER BY bap_codigo_IN SEPARATOR '|') FROM baixaparcela"));
            // The instalment keeps them.
            Assert.Equal("1 2", BancoDeTeste.Valor("SELECT CONCAT(par_juros_DB, ' ', par_descontobaixa_DB) FROM parcelamovfinanceira WHERE par_codigo_IN = " + CodigoParcela(titulo, 1)));
        }

        [Fact]
        public void BaixaComChequeRegistraOChequeERecusaChequeRepetido()
        {
            int titulo = Titulo(DateTime.Today);
            var frm = Dialogo(Acao.Acao_Baixar, titulo, 1);
            // The same cheque (bank 341, branch 0001, account 12345, number 900001) is entered
            // twice: once to pay this title, and later on a second title of the same client.
            Action cheque = () =>
            {
                Tela.Campo<TextBox>(frm, "txtBanco").Text = "341";
                Tela.Campo<TextBox>(frm, "txtAgencia").Text = "0001";
                Tela.Campo<TextBox>(frm, "txtConta").Text = "12345";
                Tela.Campo<TextBox>(frm, "txtNumero").Text = "900001";
                Tela.Campo<TextBox>(frm, "txtValorCheque").Text = "100";
                Tela.Campo<TextBox>(frm, "txtValorLiquidoCheque").Text = "100";
                Tela.Clicar(frm, "btAdiconar_Click");
            };
            cheque();
            // Adding the cheque fills the cheque total box, and the payment add that follows takes
            // that total as the payment.
            Assert.Equal("R$ 100,00", Tela.Campo<TextBox>(frm, "txtCheque").Text);
            Tela.Clicar(frm, "btAdicionarPagamento_Click");
            Salvar(frm);
            // The cheque is stored for client 2 and linked to the title it paid.
            Assert.Equal(titulo, Numero("SELECT che_movimentacaofinanceira_IN FROM cheque WHERE che_numero_VC = '900001' AND che_cliente_IN = 2"));
            Assert.Equal(1, Numero("SELECT par_baixado_BT FROM parcelamovfinanceira WHERE par_codigo_IN = " + CodigoParcela(titulo, 1)));

            frm = Dialogo(Acao.Acao_Baixar, Titulo(DateTime.Today), 1);
            // On a new title of the same client, entering the identical cheque is refused because
            // number, branch, account and bank all match.
            Assert.Contains("Já existe cadastrado no sistema um cheque com o Número, Agência, Conta e banco para esse cliente.", Tela.Mensagens(cheque));
        }

        [Fact]
        public void CreditoDoClienteUsadoNaBaixaEDevolvidoNoEstorno()
        {
            // Client 2 starts this test with 60 of credit.
            new Credito().Incluir(60, 2, "Devolução", "adm", true);
            int titulo = Titulo(DateTime.Today);
            var frm = Dialogo(Acao.Acao_Baixar, titulo, 1);
            Tela.Campo<CheckBox>(frm, "chkUsarCreditoCliente").Checked = true;
            Tela.Invocar(frm, "CalcularTotalBaixa");
            // Ticking the credit box and recomputing applies the whole 60, which leaves 40 to pay
            // in cash.
            Assert.Equal("R$ 60,00", Tela.Campo<TextBox>(frm, "txtCredito").Text);
            Pagar(frm, "txtDinheiro", "40");
            Salvar(frm);
            // The credit is used up, and only the 40 in cash reaches the cash flow.
            Assert.Equal(0, Numero("SELECT cli_credito_DB FROM cliente WHERE cli_codigo_IN = 2"));
            Assert.Equal(40, Numero("SELECT SUM(flp_entrada_DB) FROM fluxocaixaparcelas"));

            var estorno = Dialogo(Acao.Acao_Estornar, titulo, 1);
            // The reversal undoes everything: the credit goes back to 60, the instalment is open
            // again, and no settlement or cash-flow row remains.
            Assert.Contains("Baixa estornada.", Tela.Sim(() => Tela.Clicar(estorno, "btSalvar_Click")));
            Assert.Equal(60, Numero("SELECT cli_credito_DB FROM cliente WHERE cli_codigo_IN = 2"));
            Assert.Equal(0, Numero("SELECT par_baixado_BT FROM parcelamovfinanceira WHERE par_codigo_IN = " + CodigoParcela(titulo, 1)));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM baixaparcela"));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM fluxocaixaparcelas"));
        }

        [Fact]
        public void BaixaEmLotePeloNavegadorQuitaCadaParcelaMarcada()
        {
            // Three instalments of 100 each, due today, in 30 days and in 60 days.
            int titulo = Titulo(DateTime.Today, DateTime.Today.AddDays(30), DateTime.Today.AddDays(60));
            var browser = new BrasaTec.Forms.Principal.frmBrowser_Financeiro();
            browser.Show();
            Tela.Invocar(browser, "frmBrowser_Financeiro_Activated", null, EventArgs.Empty);
            Tela.Clicar(browser, "btAtualizar_Click");
            var grid = Tela.Campo<DataGridView>(browser, "GridReceita");
            // The grid lists all instalments, so rows are picked by title code in the grid's own
            // order; column 3 holds the tick.
            var linhas = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Codigo Título"].Value.ToString() == titulo.ToString()).ToList();
            linhas[0].Cells[3].Value = true;
            linhas[1].Cells[3].Value = true;
            grid.CurrentCell = linhas[0].Cells[5];
            string valor = null;
            // The settlement dialog opens modally from the browser, so its work is done in the
            // pAoAbrir callback, where it is activated by hand as Dialogo does.
            Tela.Mensagens(() => Tela.Clicar(browser, "btBaixar_Click"), f =>
            {
                var frm = (BaixarFinanceiro_Novo)f;
                Tela.Invocar(frm, "BaixarFinanceiro_Novo_Activated", null, EventArgs.Empty);
                valor = Tela.Campo<TextBox>(frm, "txtValorParcela").Text;
                // 150 in cash and 50 by card together cover the 200 of the two ticked instalments.
                Pagar(frm, "txtDinheiro", "150");
                Pagar(frm, "txtCartao", "50");
                Salvar(frm);
            });
            Assert.Equal("R$ 200,00", valor);
            // Each ticked instalment is settled at 100 and carries a lot number, the third
            // instalment stays open, and the two payments spread over two instalments give three
            // baixaparcela rows.
            Assert.Equal(2, Numero("SELECT COUNT(*) FROM parcelamovfinanceira WHERE par_baixado_BT = 1 AND par_baixalote_IN > 0 AND par_totalbaixa_DB = 100"));
            Assert.Equal(0, Numero("SELECT par_baixado_BT FROM parcelamovfinanceira WHERE par_parcela_IN = 3 AND par_movimentacaofinanceira_IN = " + titulo));
            Assert.Equal(3, Numero("SELECT COUNT(*) FROM baixaparcela"));
        }

        /// <summary>Picks the cheque pCodigo in the register the payable's "Localizar cheque" opens; returns the messages.</summary>
        private static List<string> Localizar(BaixarFinanceiro_Novo pFrm, int pCodigo)
        {
            // Sets CHEQUE as the payment form. Then, in the register that opens, only the row
            // whose code in column 5 equals pCodigo is ticked in column 3, and it is selected.
            Tela.Campo<Infragistics.Win.UltraWinGrid.UltraCombo>(pFrm, "cmbFormaPagamento").Text = "CHEQUE";
            return Tela.Mensagens(() => Tela.Clicar(pFrm, "btLocalizarCheque_Click"), f =>
            {
                foreach (DataGridViewRow r in Tela.Campo<DataGridView>(f, "Grid").Rows)
                    r.Cells[3].Value = Convert.ToInt32(r.Cells[5].Value) == pCodigo;
                Tela.Clicar(f, "btSelecionar_Click");
            });
        }

        [Fact]
        public void ContaAPagarComChequeDoCadastroVinculaOChequeQueNaoServeAOutra()
        {
            int codigo = 0;
            // A cheque of client 1 (bank 104, number 7001, value 100) is put in the register
            // before the payable exists.
            new cheque().Incluir(1, "104", "0002", "3333", "7001", 100, 0, 0, 0, 100, DateTime.Today.AddDays(5), DateTime.Today, "", false, true, 0, 0, 0, "", "adm", ref codigo);
            int titulo = Titulo(false, DateTime.Today);
            var frm = Dialogo(false, Acao.Acao_Baixar, titulo, 1);
            Localizar(frm, codigo);
            Assert.Equal("R$ 100,00", Tela.Campo<TextBox>(frm, "txtCheque").Text);
            Tela.Clicar(frm, "btAdicionarPagamento_Click");
            Salvar(frm);
            // The cheque is tied to the payable's instalment code, and its 100 leaves through the
            // outflow column of the cash flow.
            Assert.Equal(CodigoParcela(titulo, 1), Numero("SELECT che_contapagar_IN FROM cheque WHERE che_codigo_IN = " + codigo));
            Assert.Equal(100, Numero("SELECT SUM(flp_saida_DB) FROM fluxocaixaparcelas"));

            var outra = Dialogo(false, Acao.Acao_Baixar, Titulo(false, DateTime.Today), 1);
            // Picking the same cheque for a second payable is refused because it is already
            // linked.
            Assert.Contains("O cheque já esta vinculado a um contas a pagar.", Localizar(outra, codigo));
        }

        [Fact]
        public void ExcluirApagaOTitulo()
        {
            int titulo = Titulo(DateTime.Today);
            var frm = Dialogo(Acao.Acao_Excluir, titulo, 1);
            // Tela.Sim answers Yes to the delete confirmation; afterwards neither the instalments
            // nor the title row remain.
            Tela.Sim(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = " + titulo));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM movimentacaofinanceira WHERE mof_codigo_IN = " + titulo));
        }

        [Fact]
        public void CodigoDoClienteDoChequeTrazONome()
        {
            var frm = Dialogo(Acao.Acao_Baixar, Titulo(DateTime.Today), 1);
            Tela.Campo<TextBox>(frm, "txtClienteCheque").Text = "1";
            // Typing client code 1 and sending Enter to the key handler fills the client combo
            // with that client's name from the seed.
            Tela.Invocar(frm, "txtClienteCheque_KeyPress", null, new KeyPressEventArgs((char)Keys.Enter));
            Assert.Equal("MARIA DA SILVA", Tela.Campo<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbClientesCheque").Text);
        }

        private static int Cheque(string pNumero, double pValor)
        {
            int codigo = 0;
            // Cheques of client 2 on bank 341, branch 0001, account 555, due in 15 days; only the
            // number and the value vary between them.
            new cheque().Incluir(2, "341", "0001", "555", pNumero, pValor, 0, 0, 0, pValor, DateTime.Today.AddDays(15), DateTime.Today, "", false, false, 0, 0, 0, "", "adm", ref codigo);
            return codigo;
        }

        /// <summary>Fills and saves the cheque dialog TrocarCheque opens.</summary>
        private static void NovoCheque(Form pCadastro, string pNumero, string pValor)
        {
            // Every new cheque uses bank 001, branch 1234 and account 777, so only the number
            // tells two of them apart.
            Tela.Campo<TextBox>(pCadastro, "txtBanco").Text = "001";
            Tela.Campo<TextBox>(pCadastro, "txtAgencia").Text = "1234";
            Tela.Campo<TextBox>(pCadastro, "txtConta").Text = "777";
            Tela.Campo<TextBox>(pCadastro, "txtNumero").Text = pNumero;
            Tela.Campo<TextBox>(pCadastro, "txtValor").Text = pValor;
            Tela.Clicar(pCadastro, "btSalvar_Click");
        }

        [Fact]
        public void CadastrarChequeCalculaJurosERecusaRepetido()
        {
            var frm = new CadastrarCheque { Cliente = 2 };
            frm.Show();
            Tela.Campo<DateTimePicker>(frm, "dtVencimento").Value = DateTime.Today.AddDays(20);
            Tela.Campo<TextBox>(frm, "txtJuros").Text = "3";
            Tela.Mensagens(() => NovoCheque(frm, "100200", "1000"));
            Assert.True(frm.Confirmou);
            // The cheque of 1000 is due in 20 days at 3 % interest, and the test expects 20 of
            // interest and a net value of 1000 − 20 = 980.
            Assert.Equal(980, Numero("SELECT che_valorliquido_DB FROM cheque WHERE che_codigo_IN = " + frm.Codigo));
            Assert.Equal(20, Numero("SELECT che_valorjuros_DB FROM cheque WHERE che_codigo_IN = " + frm.Codigo));

            var outro = new CadastrarCheque { Cliente = 2 };
            outro.Show();
            // A second cheque with the same number, branch, account and bank for the same client
            // is refused even with a different value, and the dialog is not confirmed.
            Assert.Contains("Já existe cadastrado no sistema um cheque com o Número, Agência, Conta e banco para esse cliente.", Tela.Mensagens(() => NovoCheque(outro, "100200", "50")));
            Assert.False(outro.Confirmou);
        }

        /// <summary>The register with the cheques of the given codes ticked.</summary>
        private static Browser_Cheque ListaMarcada(params int[] pCodigos)
        {
            var browser = new Browser_Cheque();
            browser.Show();
            // Ticks column 3 on each register row whose code in column 5 is among pCodigos and
            // clears it on every other row.
            foreach (DataGridViewRow r in Tela.Campo<DataGridView>(browser, "Grid").Rows)
                r.Cells[3].Value = pCodigos.Contains(Convert.ToInt32(r.Cells[5].Value));
            return browser;
        }

        private static TrocarCheque Troca(Browser_Cheque pLista)
        {
            // The exchange reads the ticked cheques from the register's own grid, for client 2.
            var troca = new TrocarCheque { GridViewCheque = Tela.Campo<DataGridView>(pLista, "Grid"), CodigoCliente = 2 };
            troca.Show();
            return troca;
        }

        [Fact]
        public void TrocaDeChequesPorChequeEDinheiroCompensaOsAntigosELancaOTitulo()
        {
            // Cheques of 300 and 200 make the 500 to exchange.
            int a = Cheque("1", 300), b = Cheque("2", 200);
            var troca = Troca(ListaMarcada(a, b));
            Assert.Contains("R$ 500,00", Tela.Campo<Label>(troca, "lblValorTotal").Text);
            // A new cheque of 350 is added through the dialog that btAdiconar opens.
            Tela.Mensagens(() => Tela.Clicar(troca, "btAdiconar_Click"), f => NovoCheque(f, "3", "350"));
            Tela.Campo<ComboBox>(troca, "cmbBanco").SelectedValue = 1;

            Tela.Campo<TextBox>(troca, "txtValorDinheiro").Text = "100";
            // With 100 in cash, the exchange gives 350 + 100 = 450 against 500, so the save is
            // refused with the divergence message.
            Assert.Contains("Divergencia de valores. Valor para troca: Valor troca: R$ 500,00 Valor trocado: R$ 450,00Verifique.",
                Tela.Mensagens(() => Tela.Clicar(troca, "btSalvar_Click")));

            // With 150 in cash, the exchange gives 350 + 150 = 500, and the save goes through.
            Tela.Campo<TextBox>(troca, "txtValorDinheiro").Text = "150";
            Tela.Mensagens(() => Tela.Clicar(troca, "btSalvar_Click"));
            Assert.True(troca.Confirmou);
            // Both old cheques end compensated and exchanged, and their history names the new
            // cheque 3; the new cheque stays uncompensated, and its history lists the old ones.
            Assert.Equal(2, Numero("SELECT COUNT(*) FROM cheque WHERE che_compensado_BT = 1 AND che_trocado_BT = 1 AND che_historicobaixa_VC LIKE '%Número: 3 %'"));
            Assert.Equal(1, Numero("SELECT COUNT(*) FROM cheque WHERE che_numero_VC = '3' AND che_compensado_BT = 0 AND che_historicoinclusao_VC LIKE '%Banco: 341 Agência: 0001 Conta: 555 Número: 1 Valor: R$ 300,00%'"));
            // A TROCA-CHEQUE title is settled for the 150 in cash.
            Assert.Equal(150, Numero("SELECT par_totalbaixa_DB FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_titulo_VC = 'TROCA-CHEQUE' AND par_baixado_BT = 1"));

            // Cheques with cents swapped for their total in cash are no divergence.
            var centavos = Troca(ListaMarcada(Cheque("5", 10.10), Cheque("6", 20.20)));
            Tela.Campo<ComboBox>(centavos, "cmbBanco").SelectedValue = 1;
            // 10,10 + 20,20 = 30,30, typed with a comma as the decimal separator.
            Tela.Campo<TextBox>(centavos, "txtValorDinheiro").Text = "30,30";
            Assert.DoesNotContain(Tela.Mensagens(() => Tela.Clicar(centavos, "btSalvar_Click")), m => m.StartsWith("Divergencia"));
            Assert.True(centavos.Confirmou);
        }

        [Fact]
        public void AbandonarATrocaApagaOsChequesIncluidos()
        {
            var troca = Troca(ListaMarcada(Cheque("1", 300)));
            Tela.Mensagens(() => Tela.Clicar(troca, "btAdiconar_Click"), f => NovoCheque(f, "9", "300"));
            Assert.Equal(1, Numero("SELECT COUNT(*) FROM cheque WHERE che_numero_VC = '9'"));
            // Closing without saving removes the cheque 9 that the dialog had already written, and
            // no old cheque is marked compensated.
            troca.Close();
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM cheque WHERE che_numero_VC = '9'"));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM cheque WHERE che_compensado_BT = 1"));
        }

        [Fact]
        public void DinheiroDaTrocaSoAceitaNumeroMesmoVazio()
        {
            var troca = Troca(ListaMarcada(Cheque("1", 300)));
            var tecla = new KeyPressEventArgs('a');
            Tela.Invocar(troca, "txtValorDinheiro_KeyPress", null, tecla);
            // The key handler cancels the letter by setting KeyChar to 0.
            Assert.Equal((char)0, tecla.KeyChar);

            // A cheque-only exchange saves with the cash box left empty.
            Tela.Mensagens(() => Tela.Clicar(troca, "btAdiconar_Click"), f => NovoCheque(f, "4", "300"));
            Tela.Campo<ComboBox>(troca, "cmbBanco").SelectedValue = 1;
            // The cash box is left empty for a 300 exchange met by a 300 cheque.
            Tela.Campo<TextBox>(troca, "txtValorDinheiro").Text = "";
            Tela.Mensagens(() => Tela.Clicar(troca, "btSalvar_Click"));
            Assert.True(troca.Confirmou);
        }
    }
}

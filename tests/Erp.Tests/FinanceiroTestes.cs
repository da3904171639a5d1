/*
 * Tests the financial titles module through Financeiro's list query and through the
 * frmBrowser_Financeiro browser with the GerarFinanceiro editor it opens. Each test runs on a
 * rebuilt database. Titles are either written with Financeiro's insert methods through Titulo, at
 * 100 per instalment, or typed into the editor. The browser is then refreshed through Linhas, and
 * its grids, totals and labels are checked against those amounts. Dialogs that a click opens are
 * driven in the callback of Tela.Mensagens or Tela.Sim, which also return the message texts
 * raised. BancoDeTeste reads back what each screen wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Principal;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Erp.Tests
{
    public class FinanceiroTestes : IDisposable
    {
        /// <summary>
        /// Each test sees only the rows the rebuild provides, such as the named clients and
        /// supplier, plus those it adds.
        /// </summary>
        public FinanceiroTestes()
        {
            BancoDeTeste.Recriar();
        }

        public void Dispose()
        {
            // Closing the client's record runs its CEP check, whose message is answered here.
            Tela.Mensagens(() => { foreach (Form f in Tela.Abertas()) f.Close(); });
        }

        /// <summary>
        /// Reads one scalar, such as a COUNT(*), as an int.
        /// </summary>
        private static int Contar(string pSQL)
        {
            return Convert.ToInt32(BancoDeTeste.Valor(pSQL));
        }

        /// <summary>A title of one instalment per due date, written as the title editor writes it.</summary>
        private static int Titulo(string pTitulo, bool pReceber, int pCliente, int pFornecedor, int pBanco, params DateTime[] pVencimentos)
        {
            Financeiro f = new Financeiro();
            int codigo = 0, parcela = 0;
            // The title total is 100 per due date, and the new code comes back through the ref
            // argument. Each instalment is then written at 100, numbered from 1 in the order the
            // dates are given, so two dates give instalments 1/2 and 2/2 of a 200 title.
            f.Incluir(pTitulo, 100 * pVencimentos.Length, pBanco, 1, 1, pCliente, "", pReceber, pFornecedor, 0, "adm", DateTime.Today, 0, "", "",
                ref codigo, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
            for (int i = 0; i < pVencimentos.Length; i++)
                f.IncluirParcela(codigo, 100, pVencimentos[i], i + 1, 0, 1, ref parcela, false, "", 1, 100, 0, 0, 0, 0, 0);
            return codigo;
        }

        private static DataTable Listar(bool pReceber, bool pPagar, string pTipo, int pParte, bool pAberto, bool pBaixado, string pBancos,
            string pBuscarPor = "Nº Título", string pTexto = "")
        {
            DataTable dt = new DataTable();
            DateTime d = DateTime.Today;
            // All three date ranges are passed as today, but their flags are false, so dates do
            // not filter. pBancos is a comma-separated list of bank codes, and pTexto is matched
            // against the field named by pBuscarPor.
            new Financeiro().RetornarTodasMovimentacoesFinanceira(ref dt, pReceber, pPagar, pParte, false, d, d, false, d, d, false, d, d,
                pTipo, pAberto, pBaixado, true, pBancos, "", "", "", false, "", false, 0, "Cliente", false, false, "", 0, pBuscarPor, pTexto);
            return dt;
        }

        [Fact]
        public void ListaFiltraPorTipoParteSituacaoBancoETitulo()
        {
            // Starts from no titles and adds bank 2. The counts below then see only REC-1 (two
            // instalments on bank 1 for client 1) and PAG-1 (one instalment on bank 2 for supplier
            // 1).
            BancoDeTeste.Executar("DELETE FROM parcelamovfinanceira; DELETE FROM movimentacaofinanceira; INSERT INTO banco (ban_nome_VC) VALUES ('BANCO DOIS');");
            int receber = Titulo("REC-1", true, 1, 0, 1, DateTime.Today.AddDays(-3), DateTime.Today.AddDays(27));
            Titulo("PAG-1", false, 0, 1, 2, DateTime.Today.AddDays(10));
            // Instalment 2 of REC-1 is marked paid, leaving instalment 1 open and 3 days overdue.
            BancoDeTeste.Executar("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW() WHERE par_movimentacaofinanceira_IN = " + receber + " AND par_parcela_IN = 2");

            // With every filter off, all three instalments are listed. REC-1's first instalment
            // carries the client's name, position 1/2, 3 days late, bank 1's name, and active and
            // not-exchanged flags.
            DataTable todos = Listar(false, false, "", 0, false, false, "");
            Assert.Equal(3, todos.Rows.Count);
            DataRow r = todos.Select("Titulo_VC = 'REC-1' AND par_parcela_IN = 1").Single();
            Assert.Equal("Cliente", r["TipoPessoa"]);
            Assert.Equal("MARIA DA SILVA", r["nome_VC"]);
            Assert.Equal("1/2", r["Parcela_Formatada"]);
            Assert.Equal("3", r["DiasAtraso"].ToString());
            Assert.Equal("CAIXA", r["ban_nome_VC"]);
            Assert.True(Boolean.Parse(r["mof_receber_BT"].ToString()));
            Assert.Equal("1", r["par_ativo_BT"].ToString());
            Assert.Equal("0", r["trocado"].ToString());
            Assert.Equal("TECIDOS PAULISTA LTDA", todos.Select("Titulo_VC = 'PAG-1'").Single()["nome_VC"]);

            // Receivable only gives the two REC-1 rows, and payable only gives PAG-1. Open plus
            // receivable leaves instalment 1, and paid plus receivable leaves instalment 2.
            Assert.Equal(2, Listar(true, false, "", 0, false, false, "").Rows.Count);
            Assert.Equal("PAG-1", Listar(false, true, "", 0, false, false, "").Rows[0]["Titulo_VC"]);
            Assert.Single(Listar(true, false, "", 0, true, false, "").Rows);
            Assert.Equal("2", Listar(true, false, "", 0, false, true, "").Rows[0]["par_parcela_IN"].ToString());
            // Party type Cliente with code 1 finds both REC-1 rows and with code 2 none. Type
            // Fornecedor finds PAG-1.
            Assert.Equal(2, Listar(false, false, "Cliente", 1, false, false, "").Rows.Count);
            Assert.Empty(Listar(false, false, "Cliente", 2, false, false, "").Rows);
            Assert.Equal("PAG-1", Listar(false, false, "Fornecedor", 0, false, false, "").Rows[0]["Titulo_VC"]);
            // Bank codes may carry spaces: "2 " selects PAG-1 and "1 ,2 " selects all three rows.
            Assert.Equal("PAG-1", Listar(false, false, "", 0, false, false, "2 ").Rows[0]["Titulo_VC"]);
            Assert.Equal(3, Listar(false, false, "", 0, false, false, "1 ,2 ").Rows.Count);
            // The title search takes a comma-separated list. REC-1 matches its two instalments,
            // and NADA matches nothing without breaking the query.
            Assert.Equal(2, Listar(false, false, "", 0, false, false, "", "Nº Título", "REC-1,NADA").Rows.Count);
        }

        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        /// <summary>The browser as the tree opens it, with the emission filter off.</summary>
        private static frmBrowser_Financeiro Browser()
        {
            frmBrowser_Financeiro b = new frmBrowser_Financeiro();
            b.Show();
            // DoEvents lets the shown form process its pending messages before Activated is fired
            // by hand.
            Application.DoEvents();
            Tela.Invocar(b, "frmBrowser_Financeiro_Activated", null, EventArgs.Empty);
            C<CheckBox>(b, "chkEmissao").Checked = false;
            return b;
        }

        private static List<DataGridViewRow> Linhas(frmBrowser_Financeiro pBrowser, string pGrid)
        {
            // Refreshes before reading, so the rows reflect the database at the moment of the
            // call.
            Tela.Clicar(pBrowser, "btAtualizar_Click");
            return C<DataGridView>(pBrowser, pGrid).Rows.Cast<DataGridViewRow>().ToList();
        }

        /// <summary>The title editor the browser opened, after its Activated set-up.</summary>
        private static GerarFinanceiro Editor()
        {
            // The editor is found as the last open GerarFinanceiro. Tests that create the editor
            // themselves call this only for its Activated set-up.
            GerarFinanceiro g = Application.OpenForms.OfType<GerarFinanceiro>().Last();
            Application.DoEvents();
            Tela.Invocar(g, "GerarFinanceiro_Activated", null, EventArgs.Empty);
            return g;
        }

        private static void Parte(GerarFinanceiro g, int pCodigo)
        {
            C<TextBox>(g, "txtCliente").Text = pCodigo.ToString();
            // Enter in the code field is what loads the party into the name combo.
            Tela.Invocar(g, "txtCliente_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        private static void Valores(GerarFinanceiro g, string pValor, int pForma, int pBanco)
        {
            C<TextBox>(g, "txtValorBruto").Text = pValor;
            // Validated is fired after the gross value is set. The discount test relies on it to
            // get the net value.
            Tela.Invocar(g, "txtValorBruto_Validated", null, EventArgs.Empty);
            C<UltraCombo>(g, "cmbFormaPagamento").Value = pForma;
            C<UltraCombo>(g, "cmbBanco").Value = pBanco;
        }

        [Fact]
        public void NovoAReceberParceladoPelaCondicaoEListado()
        {
            frmBrowser_Financeiro b = Browser();
            // The receivable button opens the editor already typed as RECEBER.
            Tela.Clicar(b, "btReceber_Click");
            GerarFinanceiro g = Editor();
            Assert.Equal("RECEBER", C<TextBox>(g, "txtTipoTitulo").Text);
            Parte(g, 1);
            Assert.Equal("MARIA DA SILVA", C<UltraCombo>(g, "cmbClientes_Vendedor_Fornecedor").Text);
            Valores(g, "300", 1, 1);
            // Condition 2 splits 300 into two instalments of 150, the second due in 60 days.
            C<UltraCombo>(g, "cmbCondicaoPagamento").Value = 2;
            DataGridView parcelas = C<DataGridView>(g, "Grid");
            Assert.Equal(2, parcelas.Rows.Count);
            Assert.Equal(DateTime.Today.AddDays(60), DateTime.Parse(parcelas.Rows[1].Cells["Vencimento"].Value.ToString()));
            Assert.Contains("Título gravado com sucesso.", Tela.Mensagens(() => Tela.Clicar(g, "btSalvar_Click")));

            // Titles saved by the editor carry a FIN: prefix, which separates them from rows the
            // rebuild provides. Column 10 holds the party name, and the save writes the inclusion
            // log line.
            List<DataGridViewRow> linhas = Linhas(b, "GridReceita").Where(r => r.Cells["Título"].Value.ToString().StartsWith("FIN:")).ToList();
            Assert.Equal(new[] { "1/2", "2/2" }, linhas.Select(r => r.Cells["Parcela"].Value.ToString()));
            Assert.All(linhas, r => Assert.Equal(150.0, r.Cells["Valor Líquido"].Value));
            Assert.Equal("MARIA DA SILVA", linhas[0].Cells[10].Value);
            Assert.Equal("Título incluído.", BancoDeTeste.Valor("SELECT lof_descricao_VC FROM logfinanceiro"));
        }

        [Fact]
        public void NovoAPagarManualComDescontoEmPercentual()
        {
            frmBrowser_Financeiro b = Browser();
            Tela.Clicar(b, "btPagar_Click");
            GerarFinanceiro g = Editor();
            Assert.Equal("Fornecedor", C<ComboBox>(g, "cmbTipo").Text);
            Parte(g, 1);
            // 10% off a 200 gross value gives the 180 net, shown in local currency.
            C<TextBox>(g, "txtPercentualDesconto").Text = "10";
            Valores(g, "200", 1, 1);
            Assert.Equal((180.0).ToString("C"), C<TextBox>(g, "txtValorLiquido").Text);
            // In manual mode the add button creates one instalment for the chosen date.
            C<ComboBox>(g, "cmbGerarVencimentos").Text = "Manual";
            C<UltraCombo>(g, "cmbCondicaoPagamento").Value = 1;
            C<DateTimePicker>(g, "dtVencimento").Value = DateTime.Today.AddDays(5);
            Tela.Clicar(g, "btAdiconar_Click");
            Assert.Contains("Título gravado com sucesso.", Tela.Mensagens(() => Tela.Clicar(g, "btSalvar_Click")));

            // The stored instalment keeps gross 200, discount 20 and net 180 for supplier 1.
            Assert.Equal("1|180|20|200", BancoDeTeste.Valor("SELECT CONCAT(mof_fornecedor_IN, '|', par_valorliquido_DB, '|', par_desconto_DB, '|', par_valor_DB) " +
                "FROM movimentacaofinanceira JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN WHERE mof_receber_BT = 0"));
            // Receivable-only is swapped for payable-only before the expenses grid is read. The
            // supplier's name sits in column 10, as a client's does.
            C<CheckBox>(b, "chkSomenteReceber").Checked = false;
            C<CheckBox>(b, "chkSomentePagar").Checked = true;
            DataGridViewRow linha = Linhas(b, "GridDespesas").Single();
            Assert.Equal("TECIDOS PAULISTA LTDA", linha.Cells[10].Value);
            Assert.Equal("Fornecedor", linha.Cells["TipoPessoa"].Value);
        }

        [Fact]
        public void ParcelasEmLoteNoDiaDeCadaMesSeguinte()
        {
            // The editor is built directly as a receivable, so Editor() only runs its Activated
            // set-up here.
            GerarFinanceiro g = new GerarFinanceiro { Acao = Util_Ambiente.Enu_AcaoForm.Acao_AReceber, AReceber = true };
            g.Show();
            Editor();
            Valores(g, "100", 1, 1);
            C<UltraCombo>(g, "cmbCondicaoPagamento").Value = 1;
            C<ComboBox>(g, "cmbGerarVencimentos").Text = "Lote";
            // Lot mode with day 31 and 3 instalments puts each due date on day 31 of each of the
            // next three months. A shorter month uses its last day, so a 30-day month gets its
            // 30th and February its 28th or 29th.
            C<TextBox>(g, "txtDias").Text = "31";
            C<TextBox>(g, "txtNumeroParcelas").Text = "3";
            Tela.Clicar(g, "btAdiconar_Click");
            List<DateTime> datas = C<DataGridView>(g, "Grid").Rows.Cast<DataGridViewRow>().Select(r => DateTime.Parse(r.Cells["Vencimento"].Value.ToString())).ToList();
            Assert.Equal(3, datas.Count);
            for (int i = 0; i < 3; i++)
            {
                DateTime mes = DateTime.Today.AddMonths(i + 1);
                Assert.Equal(new DateTime(mes.Year, mes.Month, DateTime.DaysInMonth(mes.Year, mes.Month)), datas[i]);
            }
        }

        [Fact]
        public void AlterarTituloEBaixadoRecusado()
        {
            int titulo = Titulo("ALT-1", true, 1, 0, 1, DateTime.Today.AddDays(10), DateTime.Today.AddDays(40));
            frmBrowser_Financeiro b = Browser();
            DataGridView grid = C<DataGridView>(b, "GridReceita");
            List<DataGridViewRow> linhas = Linhas(b, "GridReceita");
            // Cells[4] is used to make the title's row current, since btAlterar works on the
            // current row.
            grid.CurrentCell = linhas.First(r => r.Cells["Título"].Value.ToString() == "ALT-1").Cells[4];
            // The editor opened by the click is driven in the callback. Both instalments load, and
            // the second is changed to 120 gross before saving.
            Tela.Mensagens(() => Tela.Clicar(b, "btAlterar_Click"), f =>
            {
                GerarFinanceiro g = (GerarFinanceiro)f;
                Tela.Invocar(g, "GerarFinanceiro_Activated", null, EventArgs.Empty);
                Assert.Equal("MARIA DA SILVA", C<UltraCombo>(g, "cmbClientes_Vendedor_Fornecedor").Text);
                DataGridView parcelas = C<DataGridView>(g, "Grid");
                Assert.Equal(2, parcelas.Rows.Count);
                parcelas.Rows[1].Cells["Valor Bruto"].Value = "120";
                Tela.Clicar(g, "btSalvar_Click");
            });
            // Only the changed instalment differs, so the net values read 100|120, and the change
            // is logged for the title.
            Assert.Equal("100|120", BancoDeTeste.Valor("SELECT GROUP_CONCAT(par_valorliquido_DB ORDER BY par_parcela_IN SEPARATOR '|') FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = " + titulo));
            Assert.Equal("Título alterado.", BancoDeTeste.Valor("SELECT lof_descricao_VC FROM logfinanceiro WHERE lof_titulo_IN = " + titulo));

            // Once every instalment is paid, the paid filter is turned on so the rows are listed.
            // Editing them is then refused.
            BancoDeTeste.Executar("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW() WHERE par_movimentacaofinanceira_IN = " + titulo);
            C<CheckBox>(b, "chkBaixado").Checked = true;
            linhas = Linhas(b, "GridReceita");
            grid.CurrentCell = linhas.First(r => r.Cells["Título"].Value.ToString() == "ALT-1").Cells[4];
            Assert.Contains("Registro já encontra-se baixado.", Tela.Mensagens(() => Tela.Clicar(b, "btAlterar_Click")));
        }

        [Fact]
        public void AgruparTitulosDoCliente()
        {
            Titulo("AGR-1", true, 1, 0, 1, DateTime.Today.AddDays(5));
            Titulo("AGR-2", true, 1, 0, 1, DateTime.Today.AddDays(9));
            frmBrowser_Financeiro b = Browser();
            // Filtering by client 1 leaves only the two 100 titles just added.
            C<CheckBox>(b, "chkBuscarPor").Checked = true;
            C<ComboBox>(b, "cmbTipo").Text = "Cliente";
            C<TextBox>(b, "txtCliente").Text = "1";
            List<DataGridViewRow> linhas = Linhas(b, "GridReceita");
            Assert.Equal(2, linhas.Count);
            // Column 3 is the mark column. Grouping the two marked rows opens the editor with
            // their sum, 200, for client 1.
            foreach (DataGridViewRow r in linhas) r.Cells[3].Value = true;
            Tela.Clicar(b, "btGruparBoletos_Click");
            GerarFinanceiro g = Editor();
            Assert.Equal((200.0).ToString("C"), C<TextBox>(g, "txtValorLiquido").Text);
            Assert.Equal("1", C<TextBox>(g, "txtCliente").Text);
            C<UltraCombo>(g, "cmbFormaPagamento").Value = 1;
            C<UltraCombo>(g, "cmbBanco").Value = 1;
            C<UltraCombo>(g, "cmbCondicaoPagamento").Value = 1;
            Assert.Contains("Título gravado com sucesso.", Tela.Mensagens(() => Tela.Clicar(g, "btSalvar_Click")));

            // After saving, both originals are paid and point to the new title. Only the grouped
            // title stays listed, showing 2 grouped records.
            linhas = Linhas(b, "GridReceita");
            DataGridViewRow novo = linhas.Single();
            Assert.Equal(200.0, novo.Cells["Valor Líquido"].Value);
            Assert.Equal("2", novo.Cells["QtdRegistrosAgrupados"].Value.ToString());
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM parcelamovfinanceira WHERE par_baixado_BT = 1 AND par_agrupadonotitulo_IN = " + novo.Cells["Codigo Título"].Value));

            // Reversing the grouped title after its confirmation brings AGR-1 and AGR-2 back to
            // the list.
            C<DataGridView>(b, "GridReceita").CurrentCell = novo.Cells[4];
            Tela.Sim(() => Tela.Clicar(b, "btEstornar_Click"));
            Assert.Equal(new[] { "AGR-1", "AGR-2" }, C<DataGridView>(b, "GridReceita").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Título"].Value.ToString()));
        }

        [Fact]
        public void BancoECondicaoCadastradosPeloEditorEDiasInvalidosRecusados()
        {
            GerarFinanceiro g = new GerarFinanceiro { Acao = Util_Ambiente.Enu_AcaoForm.Acao_APagar };
            g.Show();
            Editor();
            // The bank dialog is driven in the callback. The new bank then appears in the editor's
            // bank combo without reopening the editor.
            Tela.Mensagens(() => Tela.Clicar(g, "btBanco_Click"), f =>
            {
                Tela.Campo<TextBox>(f, "txtDescricao").Text = "BANCO NOVO";
                Tela.Clicar(f, "btSalvar_Click");
            });
            Assert.Contains("BANCO NOVO", C<UltraCombo>(g, "cmbBanco").Items.Cast<DataRowView>().Select(r => r["ban_nome_VC"].ToString()));

            // The condition dialog refuses "30;x" with the format message, then accepts "30; 45;".
            // That value is stored as "30;45" with 2 instalments, so spaces and the trailing
            // separator are dropped.
            List<string> avisos = Tela.Mensagens(() => Tela.Clicar(g, "button1_Click"), f =>
            {
                Tela.Campo<TextBox>(f, "txtDescricao").Text = "2X";
                Tela.Campo<TextBox>(f, "txtDias").Text = "30;x";
                Tela.Clicar(f, "btSalvar_Click");
                Tela.Campo<TextBox>(f, "txtDias").Text = "30; 45;";
                Tela.Clicar(f, "btSalvar_Click");
            });
            Assert.Contains("Informe os dias das parcelas separados por ';' (ex.: 30;60;90).", avisos);
            Assert.Equal("30;45|2", BancoDeTeste.Valor("SELECT CONCAT(con_dias_VC, '|', con_parcelas_IN) FROM condicaopagamento WHERE con_descricao_VC = '2X'"));
        }

        [Fact]
        public void InativarEReativarParcelasMarcadasESugestaoDeChequesDasDespesas()
        {
            // One payable is listed in the expenses tab with inactive rows shown, so it stays
            // visible after being inactivated.
            int titulo = Titulo("INA-1", false, 0, 1, 1, DateTime.Today.AddDays(3));
            frmBrowser_Financeiro b = Browser();
            C<CheckBox>(b, "chkSomenteReceber").Checked = false;
            C<CheckBox>(b, "chkSomentePagar").Checked = true;
            C<TabControl>(b, "tabPrincipal").SelectedTab = C<TabPage>(b, "tabDespesas");
            C<CheckBox>(b, "chkExibirInativos").Checked = true;
            Linhas(b, "GridDespesas").Single().Cells[3].Value = true;
            // The same button inactivates an active marked row and activates an inactive one, with
            // a question naming the action. After the confirmation par_ativo_BT changes; it is
            // read with + 0 to get a number from the bit column.
            Assert.Contains("Tem certeza que deseja inativar a parcela selecionada?", Tela.Sim(() => Tela.Clicar(b, "btInativarParcela_Click")));
            Assert.Equal("0", BancoDeTeste.Valor("SELECT par_ativo_BT + 0 FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = " + titulo).ToString());

            // The listed row now shows ativo 0 and is marked again for the reverse action.
            DataGridViewRow linha = C<DataGridView>(b, "GridDespesas").Rows[0];
            Assert.Equal("0", linha.Cells["ativo"].Value.ToString());
            linha.Cells[3].Value = true;
            Assert.Contains("Tem certeza que deseja ativar a parcela selecionada?", Tela.Sim(() => Tela.Clicar(b, "btInativarParcela_Click")));
            Assert.Equal("1", BancoDeTeste.Valor("SELECT par_ativo_BT + 0 FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = " + titulo).ToString());
        
            // The cheque suggestion form is handed the expenses grid object itself, as Assert.Same
            // checks.
            Tela.Clicar(b, "btPagCheque_Click");
            Assert.Same(C<DataGridView>(b, "GridDespesas"), Application.OpenForms.OfType<SugetaoChequePgt>().Single().TitulosAPagar);
        }

        [Fact]
        public void MarcadosSomadosEMantidosNaAtualizacaoSemDuplicarAOutraGrade()
        {
            Titulo("PAG-1", false, 0, 1, 1, DateTime.Today.AddDays(3));
            Titulo("PAG-2", false, 0, 1, 1, DateTime.Today.AddDays(4));
            frmBrowser_Financeiro b = Browser();
            C<CheckBox>(b, "chkSomenteReceber").Checked = false;
            // The refresh runs twice to show it does not add rows again. One receivable stays, and
            // the two payables fill the expenses grid without being repeated in the receivables
            // grid.
            Linhas(b, "GridReceita");
            Assert.Single(Linhas(b, "GridReceita"));
            Assert.Equal(2, C<DataGridView>(b, "GridDespesas").Rows.Count);
            // The receivables total shows 150 for the one listed receivable.
            Assert.Equal((150.0).ToString("C"), C<TextBox>(b, "txtTotalLiquidoReceber").Text.Trim());

            C<TabControl>(b, "tabPrincipal").SelectedTab = C<TabPage>(b, "tabDespesas");
            // Marking the second payable and summing gives 1 title of 100. The refresh that
            // follows keeps that mark on the same row and leaves the label unchanged.
            C<DataGridView>(b, "GridDespesas").Rows[1].Cells[3].Value = true;
            Tela.Invocar(b, "SomarTitulosSelecionados");
            Assert.Equal("Qtd.: 1 |  " + (100.0).ToString("C"), C<Label>(b, "lblDespesasSelecionadas").Text);
            List<DataGridViewRow> despesas = Linhas(b, "GridDespesas");
            Assert.Equal(new[] { false, true }, despesas.Select(r => bool.Parse(r.Cells[3].Value.ToString())));
            Assert.Equal("Qtd.: 1 |  " + (100.0).ToString("C"), C<Label>(b, "lblDespesasSelecionadas").Text);

            // With no current row the refresh still reloads the list.
            C<DataGridView>(b, "GridDespesas").CurrentCell = null;
            // A third payable added after the current cell is cleared is picked up by the next
            // refresh.
            Titulo("PAG-3", false, 0, 1, 1, DateTime.Today.AddDays(5));
            Assert.Equal(3, Linhas(b, "GridDespesas").Count);
        }

        [Fact]
        public void FluxoDeCaixaComSaldoEExclusaoDaTransferencia()
        {
            // Bank 1 gets a 500 sale and a 200 transfer out, leaving 300. Bank 2 gets the 200
            // transfer in, with the same timestamp as the bank 1 side.
            BancoDeTeste.Executar("INSERT INTO banco (ban_nome_VC) VALUES ('BANCO DOIS'); " +
                "INSERT INTO fluxocaixaparcelas (flp_banco_IN, flp_descricao_VC, flp_entrada_DB, flp_saida_DB, flp_saldo_DB, flp_data_DT, flp_usuario_VC, flp_empresa_IN) VALUES " +
                "(1, 'Venda', 500, 0, 500, CURDATE(), 'adm', 1), (1, 'Transferência', 0, 200, 300, '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'adm', 1), " +
                "(2, 'Transferência', 200, 0, 200, '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'adm', 1)");
            frmBrowser_Financeiro b = Browser();
            C<TabControl>(b, "tabPrincipal").SelectedTab = C<TabPage>(b, "tabFluxoCaixa");
            // Filtered to bank 1, the grid has two rows and the totals read 500 in, 200 out and
            // 300 balance.
            C<UltraCombo>(b, "cmbFiltrarBancoFluxo").Value = 1;
            Tela.Clicar(b, "btAtualizar_Click");
            DataGridView grid = C<DataGridView>(b, "GridFluxoCaixa");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal((500.0).ToString("C"), C<TextBox>(b, "txtEntradas").Text);
            Assert.Equal((200.0).ToString("C"), C<TextBox>(b, "txtSaidas").Text);
            Assert.Equal((300.0).ToString("C"), C<TextBox>(b, "txtSaldo").Text);

            // The sale row cannot be deleted. The transfer row can, and after confirmation no
            // transfer row is left in any bank, so bank 1 keeps only the sale.
            grid.CurrentCell = grid.Rows[0].Cells[2];
            Assert.Contains("Só é possível excluir transferências.", Tela.Mensagens(() => Tela.Clicar(b, "btExcluirTransferencia_Click")));
            grid.CurrentCell = grid.Rows[1].Cells[2];
            Tela.Sim(() => Tela.Clicar(b, "btExcluirTransferencia_Click"));
            Assert.Equal(0, Contar("SELECT COUNT(*) FROM fluxocaixaparcelas WHERE flp_descricao_VC = 'Transferência'"));
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
        }

        [Fact]
        public void PartePorCodigoCadastroDaParteECategoriaEPlanilha()
        {
            frmBrowser_Financeiro b = Browser();
            C<CheckBox>(b, "chkBuscarPor").Checked = true;
            C<ComboBox>(b, "cmbTipo").Text = "Cliente";
            // Code 2 plus Enter loads LOJA DEVEDORA LTDA into the client combo, and the refresh
            // lists its one receivable.
            C<TextBox>(b, "txtCliente").Text = "2";
            Tela.Invocar(b, "txtCliente_KeyPress", null, new KeyPressEventArgs('\r'));
            Assert.Equal("LOJA DEVEDORA LTDA", C<UltraCombo>(b, "cmbClientes").Text);
            DataGridView grid = C<DataGridView>(b, "GridReceita");
            grid.CurrentCell = Linhas(b, "GridReceita").Single().Cells[4];
            // Consulting the client opens its record form for code 2.
            Tela.Clicar(b, "btConsultarCliente_Click");
            Assert.Equal(2, Application.OpenForms.OfType<CadastroCliente>().Single().Codigo);

            // The category dialog is driven in the callback: receivables, then the first child of
            // the first node, then confirm. The chosen path fills the description box and filters
            // the list.
            Tela.Mensagens(() => Tela.Clicar(b, "btBuscarNatureza_Click"), f =>
            {
                Tela.Campo<RadioButton>(f, "optReceita").Checked = true;
                TreeView arvore = Tela.Campo<TreeView>(f, "treeViewNatureza");
                arvore.SelectedNode = arvore.Nodes[0].Nodes[0];
                Tela.Clicar(f, "btConfirmar_Click");
            });
            Assert.Equal("RECEITAS DE VENDAS/VENDAS BALCAO/", C<TextBox>(b, "txtDescricaoCategoria").Text);
            Assert.Single(Linhas(b, "GridReceita"));
            // With the title on category 1 the filter hides it, and on category 4 it is listed
            // again.
            BancoDeTeste.Executar("UPDATE movimentacaofinanceira SET mof_natureza_IN = 1");
            Assert.Empty(Linhas(b, "GridReceita"));

            BancoDeTeste.Executar("UPDATE movimentacaofinanceira SET mof_natureza_IN = 4");
            Linhas(b, "GridReceita");
            // The export writes an .xlsx into the erp-planilhas temp folder, and the newest file
            // written since the click is taken. Because xlsx is a zip, its shared strings part is
            // read to find the title text, and the file is then deleted.
            string pasta = Path.Combine(Path.GetTempPath(), "erp-planilhas");
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Tela.Clicar(b, "btExportarGrid_Click");
            string arquivo = Directory.GetFiles(pasta, "*.xlsx").Where(f => File.GetLastWriteTime(f) >= inicio).OrderBy(File.GetLastWriteTime).Last();
            using (ZipArchive zip = ZipFile.OpenRead(arquivo))
            using (StreamReader r = new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open()))
                Assert.Contains("DUPLICATA 1", r.ReadToEnd());
            File.Delete(arquivo);
        }

        [Fact]
        public void ImprimirTituloEReceitasPorClientePeloTipoDeRelatorio()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
            Directory.CreateDirectory(pasta);
            // Existing report files are listed first, so only the files this test creates are
            // counted.
            string[] antes = Directory.GetFiles(pasta);
            frmBrowser_Financeiro b = Browser();
            // Due dates up to 30 days ahead leave a single receivable to print.
            C<CheckBox>(b, "chkVencimento").Checked = true;
            C<DateTimePicker>(b, "DtAteVencimento").Value = DateTime.Today.AddDays(30);
            DataGridView grid = C<DataGridView>(b, "GridReceita");
            grid.CurrentCell = Linhas(b, "GridReceita").Single().Cells[4];

            // Confirming the report dialog as it opens prints the current title to a FIN_1_ PDF.
            Tela.Mensagens(() => Tela.Clicar(b, "btImprimir_Click"), f => Tela.Clicar(f, "btOk_Click"));
            Assert.Single(Directory.GetFiles(pasta, "FIN_1_*.pdf").Except(antes));

            // The due-date option is hidden in this dialog, and choosing by client prints the
            // receivables report to a REL_ PDF.
            Tela.Mensagens(() => Tela.Clicar(b, "btImprimir_Click"), f =>
            {
                Assert.False(Tela.Campo<RadioButton>(f, "optVencimento").Visible);
                Tela.Campo<RadioButton>(f, "optCliente").Checked = true;
                Tela.Clicar(f, "btOk_Click");
            });
            Assert.Single(Directory.GetFiles(pasta, "REL_*.pdf").Except(antes));
        }
    }
}

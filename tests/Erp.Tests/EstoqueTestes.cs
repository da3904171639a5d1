/*
 * Tests stock movements on Browser_Estoque with its Ajuste_Estoque window, and product maintenance
 * on Browser_ManutencaoProduto. The constructor rebuilds the database and replaces all SKUs, lots
 * and movements with three known SKUs, so balances start at zero and SKU codes 1 to 3 are fixed.
 * Lancar opens the adjustment window from a browser button, fills it and saves. Buscar filters the
 * browser by reference and warehouse, and Relatorio returns the text of the one report PDF an
 * action writes. The maintenance tests check stored values against the seeded costs and prices,
 * and Dispose closes every form the test opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Forms.Principal;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Erp.Tests
{
    /// <summary>Stock movements (Browser_Estoque with Ajuste_Estoque) and product maintenance (Browser_ManutencaoProduto).</summary>
    public class EstoqueTestes : IDisposable
    {
        /// <summary>
        /// Forms open before the test; Dispose closes only the newer ones, inside Tela.Mensagens so
        /// messages raised on closing are answered.
        /// </summary>
        private readonly List<Form> _Antes;

        public EstoqueTestes()
        {
            BancoDeTeste.Recriar();
            // Two products of the seed with SKUs: 1 and 2 of CAM001, 3 of CAL002 (in place of the seed's own SKUs, stock and lots).
            BancoDeTeste.Executar("DELETE FROM loteproduto; DELETE FROM movimentacaoestoque; DELETE FROM produtocortamanho");
            // Costs 50 and 80 with prices 100 and 120; the margins asserted later fit (price −
            // cost) / cost. For example, 101 at 110 gives (110 − 50) / 50 = 1.2, and 102 at 160
            // gives (160 − 80) / 80 = 1.0.
            BancoDeTeste.Executar("INSERT INTO produtocortamanho (pct_codigo_IN, pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_codbarras_VC, pct_custo_DB, " +
                "pct_preco_DB, pct_referenciasku_VC, pct_descricaosku_VC) VALUES (1, 101, 1, 1, '7890001', 50, 100, 'CAM001-PT-P', 'CAMISETA PRETA P'), " +
                "(2, 101, 2, 2, '7890002', 50, 100, 'CAM001-BR-M', 'CAMISETA BRANCA M'), (3, 102, 1, 3, '7890003', 80, 120, 'CAL002-PT-G', 'CALÇA PRETA G')");
            _Antes = Tela.Abertas();
        }

        public void Dispose()
        {
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        /// <summary>
        /// Reads the control or component named pNome from the form through Tela.Campo, typed as T.
        /// </summary>
        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        private static double N(string pSQL) { return Convert.ToDouble(BancoDeTeste.Valor(pSQL)); }

        private static Browser_Estoque AbrirEstoque(bool pProdutos = true)
        {
            // MovimentarProdutos true opens the products' stock screen; false opens the raw
            // materials' screen.
            Browser_Estoque frm = new Browser_Estoque { MovimentarProdutos = pProdutos };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// Opens Ajuste_Estoque by the browser's button and records pQuantidade of the SKU of item pItem
        /// (a product, or a raw material on its screen) in the warehouse (to pDestino in a transfer).
        /// </summary>
        private static List<string> Lancar(Form pBrowser, string pBotao, int pSku, string pQuantidade, int pArmazem = 1, int pDestino = 2, int pItem = 101)
        {
            // The adjustment window is found as the one form that is new after the click; Single
            // throws if none or more than one opened.
            List<Form> antes = Tela.Abertas();
            Tela.Clicar(pBrowser, pBotao);
            Form ajuste = Tela.Abertas().Except(antes).Single();
            C<UltraCombo>(ajuste, "cmbProduto").Value = pItem;
            // The product is set before the SKU and warehouse combos; the destination warehouse is
            // set every time even though only a transfer needs it.
            C<ComboBox>(ajuste, "cmbSku").SelectedValue = pSku;
            C<ComboBox>(ajuste, "cmbArmazem").SelectedValue = pArmazem;
            C<ComboBox>(ajuste, "cmbArmazemDestino").SelectedValue = pDestino;
            C<TextBox>(ajuste, "txtQuantidade").Text = pQuantidade;
            // Returns the message texts raised by saving, such as "Estoque lançado.".
            return Tela.Mensagens(() => Tela.Clicar(ajuste, "btSalvar_Click"));
        }

        /// <summary>Searches the browser by reference in one warehouse, as Enter in the search box does.</summary>
        private static DataGridView Buscar(Browser_Estoque pBrowser, string pReferencia, int pArmazem)
        {
            // The warehouse and the text are set before the Enter key is sent, because the search
            // uses both.
            C<UltraCombo>(pBrowser, "cmbArmazem").Value = pArmazem;
            C<TextBox>(pBrowser, "txtBuscarPor").Text = pReferencia;
            // A '\r' key press is passed straight to the handler; any messages it raises are
            // answered and dropped.
            Tela.Mensagens(() => Tela.Invocar(pBrowser, "txtReferencia_KeyPress", null, new KeyPressEventArgs('\r')));
            return C<DataGridView>(pBrowser, "GridMovimentacao");
        }

        private static string Rotulo(Form pForm, string pNome) { return C<Label>(pForm, pNome).Text; }

        /// <summary>The text of the one grid report that pAcao writes (an earlier test's report of the same second is not taken for it).</summary>
        private static string Relatorio(Action pAcao)
        {
            // Lists the REL_*.pdf files before and after pAcao; the one new file is the report,
            // and Single fails if there is none or more than one.
            string pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
            Func<string[]> relatorios = () => Directory.Exists(pasta) ? Directory.GetFiles(pasta, "REL_*.pdf") : new string[0];
            string[] antes = relatorios();
            pAcao();
            string arquivo = relatorios().Except(antes).Single();
            iTextSharp.text.pdf.PdfReader leitor = new iTextSharp.text.pdf.PdfReader(arquivo);
            // Reads each page's raw content stream as Windows-1252, so accented text such as
            // "CAMISETA BÁSICA" can be matched directly.
            return string.Concat(Enumerable.Range(1, leitor.NumberOfPages).Select(p => Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(p))));
        }

        /// <summary>
        /// SKU 1 gets an entry of 10, an exit of 3, a set-to of 20 (btNovo) and a transfer of 5
        /// from warehouse 1 to 2. The set-to appears as an entry of 13 (20 − 7), so entries are 23,
        /// exits 8 (3 + 5) and the total 15.
        /// </summary>
        [Fact]
        public void EntradaSaidaDefinicaoETransferenciaAparecemNaListaENoSaldo()
        {
            Browser_Estoque browser = AbrirEstoque();
            Assert.Contains("Estoque lançado.", Lancar(browser, "btEntrada_Click", 1, "10"));
            Lancar(browser, "btSaida_Click", 1, "3");
            Lancar(browser, "btNovo_Click", 1, "20");
            Lancar(browser, "btTransferencia_Click", 1, "5");

            DataGridView grid = Buscar(browser, "CAM001", 1);
            Assert.Equal(new[] { 10d, 0, 13, 0 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (double)r.Cells["Entrada"].Value));
            Assert.Equal(new[] { 10d, 7, 20, 15 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (double)r.Cells["Estoque"].Value));
            Assert.Equal("Entradas: 23", Rotulo(browser, "lblQtdEntrada"));
            Assert.Equal("Saídas: 8", Rotulo(browser, "lblQtdSaida"));
            Assert.Equal("Total: 15", Rotulo(browser, "lblTotalGeral"));

            // Warehouse 2 holds only the 5 units received by the transfer.
            grid = Buscar(browser, "CAM001", 2);
            Assert.Equal("Depósito", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Armazem"].Value);
            Assert.Equal("Total: 5", Rotulo(browser, "lblTotalGeral"));
        }

        /// <summary>
        /// Balances are zeroed in the database, then button1_Click_1 recomputes them: 8 in less 2
        /// out leaves 6 on the last movement.
        /// </summary>
        [Fact]
        public void SaldoRecalculadoPlanilhaERelatorioDoEstoque()
        {
            Browser_Estoque browser = AbrirEstoque();
            Lancar(browser, "btEntrada_Click", 2, "8");
            Lancar(browser, "btSaida_Click", 2, "2");
            BancoDeTeste.Executar("UPDATE movimentacaoestoque SET mov_saldo_DB = 0");
            DataGridView grid = Buscar(browser, "CAM001", 1);
            Assert.Contains("Saldo recalculado", Tela.Mensagens(() => Tela.Clicar(browser, "button1_Click_1")));
            Assert.Equal(6, N("SELECT mov_saldo_DB FROM movimentacaoestoque ORDER BY mov_codigo_IN DESC LIMIT 1"));

            string pasta = Path.Combine(Path.GetTempPath(), "erp-planilhas");
            // One second earlier, so a file written in the same second as the click still passes
            // the time check.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Tela.Clicar(browser, "btExportarGrid_Click");
            Assert.Contains(Directory.GetFiles(pasta, "*.xlsx"), f => File.GetLastWriteTime(f) >= inicio);

            // button1_Click prints the stock report, whose text must include the title, the
            // product and the total 6.
            string texto = Relatorio(() => Tela.Clicar(browser, "button1_Click"));
            Assert.Contains("Controle de Estoque", texto);
            Assert.Contains("CAMISETA BÁSICA", texto);
            Assert.Contains("Total: 6", texto);
        }

        /// <summary>
        /// SKU 1 gets +4 and −1, and SKU 2 gets +6; the exit's note is then changed to read as a
        /// sale cancellation, so each filter keeps a known number of rows.
        /// </summary>
        [Fact]
        public void FiltrosDoEstoqueEMateriaPrimaSoNaSuaTela()
        {
            Browser_Estoque browser = AbrirEstoque();
            Lancar(browser, "btEntrada_Click", 1, "4");
            Lancar(browser, "btSaida_Click", 1, "1");
            Lancar(browser, "btEntrada_Click", 2, "6");
            BancoDeTeste.Executar("UPDATE movimentacaoestoque SET mov_observacao_VC = 'CANCELAMENTO DA VENDA 7' WHERE mov_tipo_CH = 'S'");

            C<RadioButton>(browser, "optSomenteEntradas").Checked = true;
            // Only entries: the two entries of 4 and 6.
            Assert.Equal(2, Buscar(browser, "CAM001", 1).Rows.Count);
            C<RadioButton>(browser, "optTodos").Checked = true;
            C<CheckBox>(browser, "ChkNaoExibirCancelamentos").Checked = true;
            // Hiding cancellations drops the exit and leaves the same two rows.
            Assert.Equal(2, Buscar(browser, "CAM001", 1).Rows.Count);
            C<CheckBox>(browser, "ChkNaoExibirCancelamentos").Checked = false;
            C<TextBox>(browser, "txtFiltrarObs").Text = "VENDA 7";
            Tela.Invocar(browser, "txtFiltrarObs_KeyPress", null, new KeyPressEventArgs('\r'));
            // The note filter keeps only the row whose note contains "VENDA 7".
            Assert.Equal(1, C<DataGridView>(browser, "GridMovimentacao").Rows.Count);
            C<TextBox>(browser, "txtFiltrarObs").Text = "";
            C<UltraCombo>(browser, "cmbBucarPor").Value = "Ref. Sku";
            // Searching by SKU reference keeps only SKU 2's entry of 6.
            Assert.Equal(new[] { 6d }, Buscar(browser, "CAM001-BR-M", 1).Rows.Cast<DataGridViewRow>().Select(r => (double)r.Cells["Entrada"].Value));
            // A colour typed that is not on the list stops the load with a message and the usual cursor.
            C<ComboBox>(browser, "cmbCor").Text = "ROSA";
            // An unlisted colour stops the load with exactly one message, and the cursor is
            // checked afterwards.
            Assert.Single(Tela.Mensagens(() => Tela.Clicar(browser, "btAtualizar_Click")));
            Assert.Equal(Cursors.Default, browser.Cursor);

            // A raw material's stock moves on its own screen, apart from the product's SKU 1.
            BancoDeTeste.Executar("INSERT INTO materiaprima (mat_codigo_IN, mat_referencia_CH, mat_descricao_VC) VALUES (1, 'MP01', 'LINHA')");
            // The raw material's code 1 matches product SKU 1's code; the movement is told apart
            // by mov_materiaprima_BT, not by the code.
            BancoDeTeste.Executar("INSERT INTO materiaprimacortamanho (mct_codigo_IN, mct_materiaprima_IN, mct_cor_IN, mct_tamanho_IN) VALUES (1, 1, 1, 1)");
            Browser_Estoque materias = AbrirEstoque(false);
            Lancar(materias, "btEntrada_Click", 1, "30", pItem: 1);
            // mov_produto_IN holds the raw material's code 1, and the balance is 30.
            Assert.Equal(1, N("SELECT COUNT(*) FROM movimentacaoestoque WHERE mov_materiaprima_BT = 1 AND mov_produto_IN = 1 AND mov_saldo_DB = 30"));
            C<TextBox>(materias, "txtBuscarPor").Text = "MP01";
            Tela.Invocar(materias, "txtReferencia_KeyPress", null, new KeyPressEventArgs('\r'));
            // On the materials screen the row shows the raw material's description, and the total
            // is 30.
            Tela.Clicar(materias, "btAtualizar_Click");
            DataGridViewRow linha = C<DataGridView>(materias, "GridMovimentacao").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal("LINHA", linha.Cells["Descrição"].Value);
            Assert.Equal("Total: 30", Rotulo(materias, "lblTotalGeral"));
        }

        /// <summary>
        /// After showing the form, its Activated handler is called directly by name through
        /// Tela.Clicar.
        /// </summary>
        private static Browser_ManutencaoProduto AbrirManutencao()
        {
            Browser_ManutencaoProduto frm = new Browser_ManutencaoProduto();
            frm.Show();
            Application.DoEvents();
            Tela.Clicar(frm, "Browser_ManutencaoProduto_Activated");
            return frm;
        }

        /// <summary>
        /// Returns the single row whose Código equals pProduto; the cell's value is cast to int.
        /// </summary>
        private static DataGridViewRow Linha(DataGridView pGrid, int pProduto)
        {
            return pGrid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["Código"].Value == pProduto);
        }

        /// <summary>
        /// Only product 101's row is ticked. Weight, height and length are set, the price is raised
        /// by 10% (100 → 110) and loyalty is set to 5% of the new price (5.5). Saving must write
        /// both of 101's SKUs and leave product 102 at 120.
        /// </summary>
        [Fact]
        public void ManutencaoFiltraMarcaAlteraEmLoteESalva()
        {
            Browser_ManutencaoProduto frm = AbrirManutencao();
            C<TextBox>(frm, "txtBuscarPor").Text = "CAM001";
            Tela.Invocar(frm, "txtBuscarPor_KeyPress", null, new KeyPressEventArgs('\r'));
            DataGridView grid = C<DataGridView>(frm, "Grid");
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal("CAMISETA BÁSICA", linha.Cells["Nome do Produto"].Value);

            linha.Cells[0].Value = true;
            C<TextBox>(frm, "txtPeso").Text = "350";
            Tela.Clicar(frm, "btAtualizarPeso_Click");
            C<TextBox>(frm, "txtAltura").Text = "12";
            Tela.Clicar(frm, "btAltura_Click");
            C<TextBox>(frm, "txtComprimento").Text = "30";
            Tela.Clicar(frm, "btComprimento_Click");
            C<RadioButton>(frm, "optAcrescimo").Checked = true;
            C<TextBox>(frm, "txtPercentualAcrescimoPreco").Text = "10";
            Tela.Clicar(frm, "btAcrescimoPreco_Click");
            C<TextBox>(frm, "txtPercentualValorFidelidade").Text = "5";
            Tela.Clicar(frm, "btValorFidelidade_Click");
            // The margin after the rise is (110 − 50) / 50 = 1.2.
            Assert.Equal(1.2, (double)linha.Cells["Margem L."].Value, 6);
            Assert.Contains("Alteração realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "button2_Click")));

            Assert.Equal(2, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = 101 AND pct_peso_DB = 350 AND pct_altura_DB = 12 " +
                "AND pct_comprimento_DB = 30 AND pct_preco_DB = 110"));
            Assert.Equal(5.5, N("SELECT pro_valorfidelidade_DB FROM produto WHERE pro_codigo_IN = 101"));
            Assert.Equal(120, N("SELECT pct_preco_DB FROM produtocortamanho WHERE pct_produto_IN = 102"));
        }

        /// <summary>
        /// Saving with no ticked row only warns. The current row must survive a reload, and editing
        /// 102's price to 160 gives a margin of (160 − 80) / 80 = 1.0.
        /// </summary>
        [Fact]
        public void ManutencaoSemMarcaAvisaEFiltrosDePrecoEReferencia()
        {
            Browser_ManutencaoProduto frm = AbrirManutencao();
            Tela.Clicar(frm, "btAtualizar_Click");
            DataGridView grid = C<DataGridView>(frm, "Grid");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Contains("É necessário marcar o produto para atualização.", Tela.Mensagens(() => Tela.Clicar(frm, "button2_Click")));

            // A product kept as the current row after a reload; a changed price recalculates its margin.
            grid.CurrentCell = Linha(grid, 102).Cells[4];
            // The reload keeps product 102 as the current row.
            Tela.Clicar(frm, "btAtualizar_Click");
            Assert.Equal(102, (int)grid.CurrentRow.Cells["Código"].Value);
            Linha(grid, 102).Cells["Venda"].Value = 160d;
            Assert.Equal(1.0, (double)Linha(grid, 102).Cells["Margem L."].Value, 6);

            C<CheckBox>(frm, "chkPrecoVenda").Checked = true;
            Assert.True(C<TextBox>(frm, "txtDoPreco").Enabled);
            C<TextBox>(frm, "txtDoPreco").Text = "R$ 110,00";
            C<TextBox>(frm, "txtAtePreco").Text = "R$ 130,00";
            Tela.Clicar(frm, "btAtualizar_Click");
            // The 110 to 130 price range keeps only 102, at 120; 101's price of 100 falls outside
            // it.
            Assert.Equal(102, (int)grid.Rows.Cast<DataGridViewRow>().Single().Cells["Código"].Value);

            // The technical sheet opens for the row's product.
            int codigo = 0;
            // The window that opens is read as CadastroFichaTecnica to check which product it
            // received.
            Tela.Mensagens(() => Tela.Clicar(frm, "btFichaTecnica_Click"), f => codigo = ((CadastroFichaTecnica)f).Codigo);
            Assert.Equal(102, codigo);
        }

        /// <summary>
        /// Entries of 7 and 4 for SKU 1 in warehouses 1 and 2, plus 2 for SKU 2 in warehouse 1,
        /// give 101 a stock of 13 and SKU 1 a row of 7, 4 and 11. Table rows follow the (price −
        /// 50) / 50 margin: −1.0 matches a price of 0, and 75 gives 0.5.
        /// </summary>
        [Fact]
        public void ManutencaoDetalhesPrecosEstoquePorArmazemETabelaDePreco()
        {
            BancoDeTeste.Executar("INSERT INTO movimentacaoestoque (mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT) VALUES " +
                "(101, 1, 1, 'E', 7, NOW()), (101, 1, 2, 'E', 4, NOW()), (101, 2, 1, 'E', 2, NOW())");
            Browser_ManutencaoProduto frm = AbrirManutencao();
            C<CheckBox>(frm, "chkExibirDetalhes").Checked = true;
            Tela.Clicar(frm, "btAtualizar_Click");
            DataGridView grid = C<DataGridView>(frm, "Grid");
            TabControl abas = C<TabControl>(frm, "tabInfoSkus");
            Assert.Equal(13d, Linha(grid, 101).Cells["Estoque"].Value);

            // With product 102 current, the price-variation tab is removed from the tabs; with 101
            // current it is shown with one row per SKU.
            grid.CurrentCell = Linha(grid, 102).Cells[4];
            Assert.DoesNotContain(C<TabPage>(frm, "tabVariacoesPreco"), abas.TabPages.Cast<TabPage>());
            grid.CurrentCell = Linha(grid, 101).Cells[4];
            abas.SelectedTab = C<TabPage>(frm, "tabVariacoesPreco");
            Assert.Equal(2, C<DataGridView>(frm, "GridPrecos").Rows.Count);

            DataGridView estoque = C<DataGridView>(frm, "GridEstoque");
            Assert.Equal(new object[] { "PRETO", "P", 7d, 4d, 11d }, estoque.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

            DataGridView tabela = C<DataGridView>(frm, "GridTabPreco");
            Assert.Equal(new[] { "VAREJO", "ATACADO" }, tabela.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Tabela"].Value));
            abas.SelectedTab = C<TabPage>(frm, "tabTabPreco");
            Assert.Equal(-1.0, (double)tabela.Rows[0].Cells["Margem L."].Value, 6);
            // Editing a price cell saves it to tabelaprecoproduto at once, without pressing save.
            tabela.Rows[1].Cells["Preço"].Value = 75d;
            Assert.Equal(75, N("SELECT tpp_preco_DB FROM tabelaprecoproduto WHERE tpp_tabelapreco_IN = 2 AND tpp_produto_IN = 101"));
            Assert.Equal(0.5, (double)tabela.Rows[1].Cells["Margem L."].Value, 6);

            // The list printed is still the product list, not the last product's prices.
            string texto = Relatorio(() => Tela.Clicar(frm, "btImprimir_Click"));
            // The printed list must name both products.
            Assert.Contains("CAMISETA BÁSICA", texto);
            Assert.Contains("CALÇA JEANS", texto);
        }
    }
}

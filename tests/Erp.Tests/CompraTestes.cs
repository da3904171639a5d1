/*
 * Drives the purchasing forms as a user would and then checks the rows they write to a freshly
 * rebuilt test database. The forms cover purchase orders, purchase limits, purchase suggestions,
 * import of entry-invoice XML and returns to suppliers or from sales. Each test sets controls
 * through C and invokes the forms' handlers by name through Tela, in the order the screen needs
 * them. It then reads the results back with D or BancoDeTeste.Valor. The constructor and Dispose
 * bracket every test: the database is recreated and seeded, and every form opened during the test
 * is closed at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Forms;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    /// <summary>Purchase orders, purchase limits and suggestions, the entry-invoice import and returns.</summary>
    public class CompraTestes : IDisposable
    {
        /// <summary>
        /// Forms already open when the test started, so that Dispose closes only the ones the test
        /// itself opened.
        /// </summary>
        private readonly List<Form> _Antes;

        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs before each one and
        /// no test sees another's rows.
        /// </summary>
        public CompraTestes()
        {
            // The database is rebuilt first, because the seed ids used below and in the tests
            // (supplier 1, products 101 to 103, client 1, sale 1, order 1) depend on a clean
            // state.
            BancoDeTeste.Recriar();
            // CAMISETA (101) bought in units, with two more SKUs (PT/P with an EAN, PT/M) of minimum 5 and no stock.
            BancoDeTeste.Executar("UPDATE produto SET pro_unidadecompra_IN = 1 WHERE pro_codigo_IN IN (101, 102);" +
                "INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_codbarras_VC, pct_custo_DB, pct_preco_DB, pct_estoqueminimo_IN) VALUES " +
                "(101, 1, 1, '7890000001011', 20, 49.9, 5), (101, 1, 2, '7890000001012', 20, 49.9, 5)");
            // The snapshot is taken only after setup, so forms opened later by the test are the
            // only ones counted as new.
            _Antes = Tela.Abertas();
        }

        /// <summary>
        /// Closing runs inside Tela.Mensagens, so any message a form shows while closing is
        /// captured instead of blocking the run.
        /// </summary>
        public void Dispose()
        {
            // FecharNovas receives the snapshot from the constructor, so only forms opened since
            // then are closed.
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        /// <summary>
        /// Finds a control of pForm by name and casts it to T, so tests can reach the form's
        /// private controls.
        /// </summary>
        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        /// <summary>
        /// Runs a scalar query and converts the result to double. Integer counts and codes are
        /// compared as doubles as well, for example Assert.Equal(2, D(...)).
        /// </summary>
        private static double D(string pSQL) { return Convert.ToDouble(BancoDeTeste.Valor(pSQL)); }

        /// <summary>
        /// Shows the form and pumps the message loop once, so its Load work has run before the test
        /// touches any control. Any message raised while loading is captured.
        /// </summary>
        private static T Abrir<T>(T pForm) where T : Form
        {
            // Application.DoEvents lets the handlers queued by Show run now, before the caller
            // reads or sets fields.
            Tela.Mensagens(() => { pForm.Show(); Application.DoEvents(); });
            return pForm;
        }

        /// <summary>A new order of supplier 1 with pQtd of the first SKU of CAMISETA (CAM001) at pPreco; its code.</summary>
        private static int NovoPedido(double pQtd, string pPreco)
        {
            // CompraProduto = true is set on every purchase form in this file. Acao_Novo opens an
            // empty order.
            Gerar_Compra frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_Novo, CompraProduto = true });
            C<TextBox>(frm, "txtFornecedor").Text = "1";
            // CarregarFornecedor is invoked directly after typing the code, because setting Text
            // from code raises no Validated event.
            Tela.Mensagens(() => Tela.Invocar(frm, "CarregarFornecedor"));
            C<TextBox>(frm, "txtReferencia").Text = "CAM001";
            // The reference must be validated before quantity and price are typed, because this
            // step is what loads the product the item will use.
            Tela.Mensagens(() => Tela.Clicar(frm, "txtReferencia_Validated"));
            C<TextBox>(frm, "txtQtd").Text = pQtd.ToString();
            C<TextBox>(frm, "txtPrecoCompra").Text = pPreco;
            // Enter (carriage return) on the price box adds the item. Asserting no messages makes
            // the helper fail at this step if the item is refused.
            Assert.Empty(Tela.Mensagens(() => Tela.Invocar(frm, "txtPrecoCompra_KeyPress", null, new KeyPressEventArgs('\r'))));
            // The third argument of Mensagens answers every prompt the save raises with Yes.
            Assert.Contains("Operação realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes));
            // The code is read as MAX(pcp_codigo_IN), which holds because each test starts from a
            // recreated database and the order just saved is the newest.
            return Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(pcp_codigo_IN) FROM pedidocompra"));
        }

        /// <summary>Types the reference and leaves the box (Tab), then adds pQtd at pPreco with Enter.</summary>
        private static void Item(Gerar_Compra pForm, string pReferencia, double pQtd, string pPreco)
        {
            // Used for the second and later items of an open form, with the same
            // validate-then-Enter order that NovoPedido follows.
            C<TextBox>(pForm, "txtReferencia").Text = pReferencia;
            Tela.Mensagens(() => Tela.Clicar(pForm, "txtReferencia_Validated"));
            C<TextBox>(pForm, "txtQtd").Text = pQtd.ToString();
            C<TextBox>(pForm, "txtPrecoCompra").Text = pPreco;
            // The empty-messages assertion fails the test here if the product or price is
            // rejected, instead of failing later on save.
            Assert.Empty(Tela.Mensagens(() => Tela.Invocar(pForm, "txtPrecoCompra_KeyPress", null, new KeyPressEventArgs('\r'))));
        }

        [Fact]
        public void FornecedorEscolhidoNaListaESegundoItemPorReferencia()
        {
            // Adds supplier 4 as the combo's last row and a third product whose reference is typed
            // after another one.
            BancoDeTeste.Executar("INSERT INTO fornecedor (for_codigo_IN, for_razaosocial_VC, for_nomefantasia_VC) VALUES (4, 'V5 FORN COMPRAS LTDA', 'V5 FORN COMPRAS');" +
                "INSERT INTO produto (pro_codigo_IN, pro_descricao_VC, pro_referencia_CH, pro_unidadecompra_IN) VALUES (103, 'VESTIDO', 'VES003', 1);" +
                "INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN) VALUES (103, 1, 1)");
            Gerar_Compra frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_Novo, CompraProduto = true });
            // The user picks V5, the last row of the list, and leaves the combo.
            Infragistics.Win.UltraWinGrid.UltraCombo fornecedor = C<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbFornecedor");
            // The selection is set by index, so the supplier is picked through the combo and not
            // typed into txtFornecedor.
            fornecedor.SelectedIndex = fornecedor.Items.Count - 1;
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(frm, "cmbFornecedor_Validated")));
            // Validating the combo must copy the supplier code into the text box. The saved order
            // reads it from there and asserts 4 below.
            Assert.Equal("4", C<TextBox>(frm, "txtFornecedor").Text);

            // After CAMISETA, VES003 typed loads VESTIDO, not CALÇA JEANS, the first product of the list.
            Item(frm, "CAM001", 2, "12");
            // Typing a second reference after the first must load that product's own row. The
            // order 101,103 in the next check proves it.
            Item(frm, "VES003", 1, "30");
            Assert.Contains("Operação realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes));
            Assert.Equal(4, D("SELECT pcp_fornecedor_IN FROM pedidocompra"));
            // GROUP_CONCAT ordered by item code shows both the products and the order in which
            // they were added.
            Assert.Equal("101,103", BancoDeTeste.Valor("SELECT GROUP_CONCAT(ipc_produto_IN ORDER BY ipc_codigo_IN) FROM itenspedidocompra"));
        }

        [Fact]
        public void ReferenciaRedigitadaComTabCarregaSeuProduto()
        {
            // No supplier is set, because the check is only on which product the reference loads.
            Gerar_Compra frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_Novo, CompraProduto = true });
            C<TextBox>(frm, "txtReferencia").Text = "CAM001";
            Tela.Mensagens(() => Tela.Clicar(frm, "txtReferencia_Validated"));
            C<TextBox>(frm, "txtReferencia").Text = "CAL002";
            // The second validation replaces the first product. The combo must then show the
            // product of CAL002 rather than keep CAMISETA.
            Tela.Mensagens(() => Tela.Clicar(frm, "txtReferencia_Validated"));
            Assert.Equal("CALÇA JEANS", C<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbProdutos_MateriaPrima").Text);
        }

        [Fact]
        public void PedidoIncluidoEFinalizadoComEntregaParcial()
        {
            // The new order has 10 units at 12,50, so the expected total is 10 × 12,50 = 125.
            int pedido = NovoPedido(10, "12,50");
            // Filtering on pcp_status_IN = 1 also checks that a new order is stored with status 1.
            // After finalizing, status 2 is expected.
            Assert.Equal(125, D("SELECT pcp_valortotal_DB FROM pedidocompra WHERE pcp_status_IN = 1 AND pcp_codigo_IN = " + pedido));
            Assert.Equal(10, D("SELECT ipc_quantidade_DB FROM itenspedidocompra WHERE ipc_pedidocompra_IN = " + pedido));

            // Acao_FinalizarPedido with Codigo loads the saved order for delivery and payment.
            Gerar_Compra frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_FinalizarPedido, Codigo = pedido, CompraProduto = true });
            DataGridView grid = C<DataGridView>(frm, "GridProduto_MateriaPrima");
            // Six of the ten units are marked as delivered, so the expected pending quantity is 10
            // − 6 = 4.
            grid.Rows[0].Cells["Qtd. Entregue"].Value = 6;
            // The end-edit handler is invoked by hand with column 11 of row 0, because setting the
            // cell from code raises no editing events. The pending quantity is recalculated there.
            Tela.Mensagens(() => Tela.Invocar(frm, "GridProduto_MateriaPrima_CellEndEdit", grid, new DataGridViewCellEventArgs(11, 0)));
            // Pending quantity: 10 − 6 = 4.
            Assert.Equal(4.0, Convert.ToDouble(grid.Rows[0].Cells["Qtd. Pendente"].Value));
            C<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            C<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            ComboBox condicao = C<ComboBox>(frm, "cmbCondicaoPagamento");
            condicao.SelectedValue = 2;
            // The instalments are generated explicitly from the condition, from the value to pay
            // and into GridParcelas, before saving.
            Tela.Invocar(frm, "GerarParcelas", condicao, C<TextBox>(frm, "txtValorPagar"), C<DataGridView>(frm, "GridParcelas"));
            // Every confirmation is answered Yes. This includes the prompt about pending
            // quantities, which is checked for in the returned messages.
            List<string> msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes);
            Assert.Contains(msgs, m => m.Contains("quantidade(s) que pendentes"));

            // Status 2 marks the order as finalized. The served value is 6 × 12,50 = 75.
            Assert.Equal(2, D("SELECT pcp_status_IN FROM pedidocompra WHERE pcp_codigo_IN = " + pedido));
            Assert.Equal(75, D("SELECT pcp_valoratendido_DB FROM pedidocompra WHERE pcp_codigo_IN = " + pedido));
            // Only the 6 delivered units enter stock, as one or more entries in warehouse 1 whose
            // note begins with "Compra".
            Assert.Equal(6, D("SELECT SUM(mov_quantidade_DB) FROM movimentacaoestoque WHERE mov_tipo_CH = 'E' AND mov_armazem_IN = 1 AND mov_observacao_VC LIKE 'Compra%'"));
            // 75,00 in two instalments of the 30/60 condition, one payable title of the order.
            Assert.Equal(75, D("SELECT SUM(par_valor_DB) FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_receber_BT = 0 AND mof_pedidocompra_IN = " + pedido));
            // The condition with value 2 splits the title into exactly two instalments.
            Assert.Equal(2, D("SELECT COUNT(*) FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN WHERE mof_pedidocompra_IN = " + pedido));
            // The unit price paid is stored both in the order's price history and in the
            // product-supplier record.
            Assert.Equal(12.5, D("SELECT pfo_preco_DB FROM precofornecedorproduto WHERE pfo_pedidocompra_IN = " + pedido));
            Assert.Equal(12.5, D("SELECT pfc_valorcompra_DB FROM produtofornecedor_cadastro WHERE pfc_produto_IN = 101 AND pfc_fornecedor_IN = 1"));
            // The pending 4 go to a new open order, which the form now edits.
            Assert.Equal(4, D("SELECT ipc_quantidade_DB FROM itenspedidocompra INNER JOIN pedidocompra ON pcp_codigo_IN = ipc_pedidocompra_IN WHERE pcp_pedidoorigem_IN = " + pedido));
            // After finalizing, the form switches itself to Acao_Alterar on the new order holding
            // the pending units.
            Assert.Equal(Acao.Acao_Alterar, frm.Acao);

            // 100,10 delivered less 0,20 of discount: the instalments of 99,90 are taken.
            pedido = NovoPedido(10, "10,01");
            // The second order is finalized in full, so there is no pending order. It checks that
            // a discount keeps the instalments equal to the served value.
            frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_FinalizarPedido, Codigo = pedido, CompraProduto = true });
            grid = C<DataGridView>(frm, "GridProduto_MateriaPrima");
            grid.Rows[0].Cells["Qtd. Entregue"].Value = 10;
            // The discount is typed with its currency text. Served value: 10 × 10,01 = 100,10,
            // less 0,20, gives 99,90.
            C<TextBox>(frm, "txtDesconto").Text = "R$ 0,20";
            C<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            C<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            C<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue = 2;
            // Unlike the first case, GerarParcelas is not called. The end-edit handler runs after
            // the payment combos are set.
            Tela.Mensagens(() => Tela.Invocar(frm, "GridProduto_MateriaPrima_CellEndEdit", grid, new DataGridViewCellEventArgs(11, 0)));
            // The save must not raise the mismatch between instalments and served value. With
            // status 2 it then completes.
            Assert.DoesNotContain("O total de parcelas não está igual ao total atendido.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes));
            Assert.Equal(2, D("SELECT pcp_status_IN FROM pedidocompra WHERE pcp_codigo_IN = " + pedido));
        }

        [Fact]
        public void ExcluirVisualizarENFeDaCompra()
        {
            int pedido = NovoPedido(2, "30");
            // The order browser lists the order just created in its first row.
            Browser_Compra lista = Abrir(new Browser_Compra { CompraProduto = true });
            DataGridView grid = C<DataGridView>(lista, "GridPedidos");
            Assert.Equal(pedido.ToString(), grid.Rows[0].Cells["Código"].Value.ToString());
            // The first column is formatted, so its FormattedValue is compared with "Aberto"
            // rather than its stored status code.
            Assert.Equal("Aberto", grid.Rows[0].Cells[0].FormattedValue);

            // The second argument handles the form that btExcluir opens: its btSalvar confirms the
            // deletion, which leaves status 3 in the database.
            Tela.Mensagens(() => Tela.Clicar(lista, "btExcluir_Click"), f => Tela.Mensagens(() => Tela.Clicar(f, "btSalvar_Click")));
            Assert.Equal(3, D("SELECT pcp_status_IN FROM pedidocompra WHERE pcp_codigo_IN = " + pedido));

            // An outgoing NF-e of a purchase holds its items at their cost.
            BancoDeTeste.Executar("UPDATE pedidocompra SET pcp_status_IN = 2 WHERE pcp_codigo_IN = " + pedido);
            // The status filter is reset and the list refreshed, so the grid reloads the order
            // with the status written by the UPDATE.
            C<ComboBox>(lista, "cmbStatus").SelectedIndex = 0;
            Tela.Mensagens(() => Tela.Clicar(lista, "btAtualizar_Click"));
            // The NF-e prompt is answered Yes. The code of the outgoing invoice is then read from
            // the order.
            Tela.Mensagens(() => Tela.Clicar(lista, "btGerarNFe_Click"), null, t => DialogResult.Yes);
            int nfe = Convert.ToInt32(BancoDeTeste.Valor("SELECT pcp_notafiscalcompra_IN FROM pedidocompra WHERE pcp_codigo_IN = " + pedido));
            // Item total at cost: 2 units × 30 = 60.
            Assert.Equal(60, D("SELECT ins_total_DB FROM itemnotafiscalsaida WHERE ins_notafiscalsaida_IN = " + nfe));
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is GerarNotaFiscalSaida);
            // A second generation for the same order is refused with a message, and no other
            // invoice is written.
            Assert.Contains("Já foi gerada uma NFe para essa compra.", Tela.Mensagens(() => Tela.Clicar(lista, "btGerarNFe_Click")));
        }

        [Fact]
        public void LimiteDoPeriodoAvisaAoPassar()
        {
            // The date pickers are public fields, so they are set directly rather than through C.
            Cadastro_LimiteCompra limite = Abrir(new Cadastro_LimiteCompra());
            limite.dtInicio.Value = DateTime.Today.AddDays(-1);
            limite.dtFim.Value = DateTime.Today.AddDays(10);
            C<TextBox>(limite, "txtValorLimite").Text = "100";
            // Adds a limit of 100 for the period from yesterday to ten days ahead, which covers
            // today's orders.
            Tela.Mensagens(() => Tela.Clicar(limite, "btAdicionarCorTamanho_Click"));
            Assert.Equal(100, D("SELECT lmc_valor_DB FROM limitecompra"));
            // Adding the same period again is rejected, so only one limit row exists.
            Assert.Contains("Período de datas já incluído.", Tela.Mensagens(() => Tela.Clicar(limite, "btAdicionarCorTamanho_Click")));
            // A limit box emptied and left stays as it is.
            C<TextBox>(limite, "txtValorLimite").Text = "";
            // Leave is invoked with a null sender, because setting Text from code raises no focus
            // events.
            Tela.Invocar(limite, "txtValorLimite_Leave", null, EventArgs.Empty);
            Assert.Equal("", C<TextBox>(limite, "txtValorLimite").Text);

            // A new order above what is left warns (Acao_Novo), and No stops the save.
            Gerar_Compra frm = Abrir(new Gerar_Compra { Acao = Acao.Acao_Novo, CompraProduto = true });
            C<TextBox>(frm, "txtFornecedor").Text = "1";
            C<TextBox>(frm, "txtReferencia").Text = "CAM001";
            Tela.Mensagens(() => Tela.Clicar(frm, "txtReferencia_Validated"));
            C<TextBox>(frm, "txtQtd").Text = "10";
            C<TextBox>(frm, "txtPrecoCompra").Text = "20";
            Tela.Mensagens(() => Tela.Invocar(frm, "txtPrecoCompra_KeyPress", null, new KeyPressEventArgs('\r')));
            // The order of 10 × 20 = 200 is above the 100 left. The warning is answered No, so
            // nothing is saved.
            List<string> msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.No);
            Assert.Contains(msgs, m => m.Contains("foi alcançado"));
            // No pedidocompra row is written after No. This confirms that the refusal stopped the
            // save.
            Assert.Equal(0, D("SELECT COUNT(*) FROM pedidocompra"));

            // An order of 2 × 30 = 60 is within the limit and is saved through the normal path.
            NovoPedido(2, "30");
            Browser_Compra lista = Abrir(new Browser_Compra { CompraProduto = true });
            // Expected labels: 60 bought and 100 − 60 = 40 available, formatted with the same
            // currency format as the form.
            Assert.Equal("Comprado: " + 60.0.ToString("C"), C<Label>(lista, "lblComprado").Text);
            Assert.Equal("Disponível: " + 40.0.ToString("C"), C<Label>(lista, "lblDisponivel").Text);
        }

        [Fact]
        public void SugestaoSalvaEViraPedido()
        {
            // CAMISETA PT/P and PT/M have minimum 5 and no stock: 5 each to buy; the SKUs in stock are not listed.
            BancoDeTeste.Executar("INSERT INTO produtofornecedor_cadastro (pfc_fornecedor_IN, pfc_produto_IN, pfc_fatorconversao_DB) VALUES (1, 101, 12)");
            Browser_Compra lista = Abrir(new Browser_Compra { CompraProduto = true });
            // The suggestion tab is selected before refreshing, so btAtualizar reloads the
            // suggestion grid.
            C<TabControl>(lista, "tabPedido").SelectedTab = C<TabPage>(lista, "tabSugestaoCompra");
            Tela.Mensagens(() => Tela.Clicar(lista, "btAtualizar_Click"));
            DataGridView grid = C<DataGridView>(lista, "GridSugestaoCompra");
            // Only the two SKUs added in the constructor, with minimum 5 and no stock, are
            // suggested.
            Assert.Equal(2, grid.Rows.Count);
            DataGridViewRow camiseta = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["codProduto"].Value.ToString() == "101");
            // To buy = minimum 5 − stock 0 = 5.
            Assert.Equal(5.0, Convert.ToDouble(camiseta.Cells["Comprar"].Value));
            string sku = camiseta.Cells["Sku"].Value.ToString();
            // Column 1 is the selection check box. Every row is marked before saving.
            foreach (DataGridViewRow r in grid.Rows) r.Cells[1].Value = true;
            // The prompt after saving is answered No. Each marked row becomes one sugestaocompra
            // row.
            Tela.Mensagens(() => Tela.Clicar(lista, "btSalvarItensSugestao_Click"), null, t => DialogResult.No);
            Assert.Equal(2, D("SELECT COUNT(*) FROM sugestaocompra"));

            // Deleting one size leaves the other size of the product unmarked.
            foreach (DataGridViewRow r in grid.Rows) r.Cells[1].Value = r.Cells["Sku"].Value.ToString() == sku;
            // Only the row of the saved SKU stays marked. Cancelling with Yes deletes that
            // suggestion and leaves one row.
            Tela.Mensagens(() => Tela.Clicar(lista, "btCancelarCotacao_Click"), null, t => DialogResult.Yes);
            Assert.Equal(1, D("SELECT COUNT(*) FROM sugestaocompra"));
            // The row left over must come back unmarked, even though it was marked before the
            // cancellation.
            Assert.False((bool)grid.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);

            // The marked-only filter switched on, off and on again still lists the product.
            CheckBox marcados = C<CheckBox>(lista, "chkFiltrarMarcados");
            grid.Rows[0].Cells[1].Value = true;
            // The filter is toggled inside Mensagens, so each CheckedChanged reload runs and any
            // message it raises is captured.
            Tela.Mensagens(() => { marcados.Checked = true; marcados.Checked = false; marcados.Checked = true; });
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());

            // The row is marked again, because the order is generated only from marked
            // suggestions.
            grid.Rows[0].Cells[1].Value = true;
            // On the form that opens, Atualizar and then btAlterar_Click are invoked, and prompts
            // are answered No. The order is generated for supplier 1 with the factor of 12.
            Tela.Mensagens(() => Tela.Clicar(lista, "btGerarPedidoCompra_Click"), f => { Tela.Invocar(f, "Atualizar"); Tela.Clicar(f, "btAlterar_Click"); }, t => DialogResult.No);
            Assert.Equal(1, D("SELECT pcp_fornecedor_IN FROM pedidocompra"));
            Assert.Equal(12, D("SELECT ipc_fatorconversao_DB FROM itenspedidocompra"));
            // A non-zero sug_pedidocompra_IN shows that the suggestion now points at the generated
            // order.
            Assert.True(D("SELECT sug_pedidocompra_IN FROM sugestaocompra") > 0);
        }

        /// <summary>
        /// Builds a minimal authorized-invoice XML: header, issuer with its state, recipient, the
        /// given items, totals and two instalments, with the access key set from pChave.
        /// </summary>
        private static string Xml(string pDets, string pChave)
        {
            // The totals are fixed whatever the items are: vNF 155 and two instalments of 77,50,
            // so each import adds 155 to the instalment total.
            return "<?xml version=\"1.0\"?><nfeProc><NFe><infNFe><ide><natOp>VENDA</natOp><mod>55</mod><serie>1</serie><nNF>345</nNF><dhEmi>2026-12-01T10:00:00-03:00</dhEmi></ide>" +
                "<emit><CNPJ>11222333000181</CNPJ><xNome>MALHAS NORTE LTDA</xNome><xFant>MALHAS NORTE</xFant><enderEmit><xLgr>RUA A</xLgr><nro>10</nro><xBairro>CENTRO</xBairro>" +
                "<xMun>SAO PAULO</xMun><UF>SP</UF><CEP>01001000</CEP><xPais>BRASIL</xPais><fone>1133334444</fone></enderEmit><IE>123456789</IE></emit><dest><CNPJ>99888777000166</CNPJ></dest>" +
                pDets + "<total><ICMSTot><vBC>100.00</vBC><vICMS>18.00</vICMS><vICMSDeson>0</vICMSDeson><vBCST>0</vBCST><vST>0</vST><vProd>150.00</vProd><vFrete>0</vFrete><vSeg>0</vSeg>" +
                "<vDesc>0</vDesc><vII>0</vII><vIPI>5.00</vIPI><vPIS>0</vPIS><vCOFINS>0</vCOFINS><vOutro>0</vOutro><vNF>155.00</vNF></ICMSTot></total>" +
                "<cobr><dup><nDup>001</nDup><dVenc>2027-01-10</dVenc><vDup>77.50</vDup></dup><dup><nDup>002</nDup><dVenc>2027-02-10</dVenc><vDup>77.50</vDup></dup></cobr></infNFe></NFe>" +
                "<protNFe><infProt><chNFe>" + pChave + "</chNFe></infProt></protNFe></nfeProc>";
        }

        /// <summary>
        /// One invoice item of 5 × 15,00 = 75,00. pIcms is placed inside the ICMS element, and
        /// pIpi, when not empty, is a full IPI element.
        /// </summary>
        private static string Det(string pCodigo, string pEan, string pIcms, string pIpi)
        {
            // An empty pEan gives an item without an EAN. The return tests use this to tell
            // SKU-bound items from unbound ones.
            return "<det><prod><cProd>" + pCodigo + "</cProd><cEAN>" + pEan + "</cEAN><xProd>MALHA " + pCodigo + "</xProd><NCM>61091000</NCM><CFOP>5102</CFOP><uCom>UN</uCom>" +
                "<qCom>5.0000</qCom><vUnCom>15.00</vUnCom><vProd>75.00</vProd></prod><imposto><ICMS>" + pIcms + "</ICMS>" + pIpi + "</imposto></det>";
        }

        /// <summary>The list of entry invoices after importing pXml pVezes from a folder of its own.</summary>
        private static Browser_NotaFiscalentrada ImportarNota(string pXml, int pVezes)
        {
            // A new folder named with a GUID makes the importer see only this one file, so no
            // other test's XML gets in.
            string pasta = Path.Combine(Path.GetTempPath(), "erp-xml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, "nota.XML"), pXml);
            Browser_NotaFiscalentrada frm = Abrir(new Browser_NotaFiscalentrada());
            // Importing more than once lets a test check that the same access key is stored only
            // once.
            for (int vez = 0; vez < pVezes; vez++)
                Tela.Mensagens(() => Tela.Invocar(frm, "NovaImportacaoXML_01", pasta));
            // The folder is removed after the import, and the list form stays open for the caller.
            Directory.Delete(pasta, true);
            return frm;
        }

        /// <summary>"Gerar Devolução" (Yes) on the list's current invoice; the return form it opens.</summary>
        private static GerarDevolucao GerarDevolucaoDaNota(Browser_NotaFiscalentrada pLista)
        {
            // The list is refreshed so the newly imported invoice is the current row before the
            // return is started.
            Tela.Mensagens(() => Tela.Clicar(pLista, "btAtualizar_Click"));
            Tela.Mensagens(() => Tela.Clicar(pLista, "btGerarDevolucao_Click"), null, t => DialogResult.Yes);
            // Single fails if the return form did not open, or if more than one is open.
            GerarDevolucao dev = Application.OpenForms.OfType<GerarDevolucao>().Single();
            // DoEvents lets the new form finish loading its grid before the caller reads it.
            Application.DoEvents();
            return dev;
        }

        /// <summary>A return of pQtd of the first item of the list's current invoice, the money given back, saved (printing declined); its messages.</summary>
        private static List<string> SalvarDevolucaoDaNota(Browser_NotaFiscalentrada pLista, int pQtd)
        {
            GerarDevolucao dev = GerarDevolucaoDaNota(pLista);
            // The quantity to return is set on the first row, then the total is recalculated by
            // invoking the method, because setting the cell from code raises no edit event.
            C<DataGridView>(dev, "GridProdutosDevolucao").Rows[0].Cells["Qtd. Dev."].Value = pQtd;
            Tela.Invocar(dev, "CalculaTotaDevolucao");
            C<CheckBox>(dev, "chkDevolverDinheiro").Checked = true;
            // Every prompt is answered No, which declines printing.
            return Tela.Mensagens(() => Tela.Clicar(dev, "btSalvar_Click"), null, t => DialogResult.No);
        }

        [Fact]
        public void XmlDeEntradaImportadoUmaVezComImpostosDeCadaItem()
        {
            // The same XML is imported twice. Item A1 carries an EAN seeded in the constructor
            // plus ICMS00 and IPI, while B2 has no EAN, ICMS20 and no IPI.
            Browser_NotaFiscalentrada frm = ImportarNota(Xml(
                Det("A1", "7890000001011", "<ICMS00><orig>0</orig><CST>00</CST><modBC>3</modBC><vBC>100.00</vBC><pICMS>18.00</pICMS><vICMS>18.00</vICMS></ICMS00>",
                    "<IPI><IPITrib><CST>50</CST><vBC>100.00</vBC><pIPI>5.00</pIPI><vIPI>5.00</vIPI></IPITrib></IPI>") +
                Det("B2", "", "<ICMS20><orig>2</orig><CST>20</CST><modBC>3</modBC><pRedBC>10.00</pRedBC><vBC>50.00</vBC><pICMS>12.00</pICMS><vICMS>6.00</vICMS></ICMS20>", ""),
                "35261211222333000181550010000003451000003450"), 2);

            // The second import of the same key adds no invoice, so one row remains.
            Assert.Equal(1, D("SELECT COUNT(*) FROM notafiscalentrada"));
            Assert.Equal(155, D("SELECT nfe_valornota_DB FROM notafiscalentrada"));
            Assert.Equal("123456789", BancoDeTeste.Valor("SELECT nfe_ie_VC FROM notafiscalentrada"));
            // Two items remain, so the repeated import did not duplicate them either.
            Assert.Equal(2, D("SELECT COUNT(*) FROM itemnotafiscalentrada"));
            // The second item has its own ICMS20 origin and no IPI of the first.
            Assert.Equal("2", BancoDeTeste.Valor("SELECT nfi_origem_VC FROM itemnotafiscalentrada WHERE nfi_codigoproduto_VC = 'B2'"));
            // IPI must not carry over from A1 to B2: 0 for B2 and 5 for A1.
            Assert.Equal(0, D("SELECT nfi_ipi_DB FROM itemnotafiscalentrada WHERE nfi_codigoproduto_VC = 'B2'"));
            Assert.Equal(5, D("SELECT nfi_ipi_DB FROM itemnotafiscalentrada WHERE nfi_codigoproduto_VC = 'A1'"));
            // Instalments: 77,50 + 77,50 = 155.
            Assert.Equal(155, D("SELECT SUM(fne_valor_DB) FROM faturanotafiscalentrada"));
            // The issuer is the seed's supplier 1, found by its CNPJ without punctuation.
            Assert.Equal(1, D("SELECT nfe_fornecedor_IN FROM notafiscalentrada"));

            // The return to the supplier takes the items whose EAN names a SKU.
            Assert.Equal(1, C<DataGridView>(GerarDevolucaoDaNota(frm), "GridProdutosDevolucao").Rows.Count);

            // An ICMS10 item without the optional MVA and base reduction comes in with the invoice's instalments.
            ImportarNota(Xml(Det("C3", "", "<ICMS10><orig>0</orig><CST>10</CST><modBC>3</modBC><vBC>75.00</vBC><pICMS>18.00</pICMS><vICMS>13.50</vICMS>" +
                "<modBCST>4</modBCST><vBCST>90.00</vBCST><pICMSST>18.00</pICMSST><vICMSST>2.70</vICMSST></ICMS10>", ""), "35261211222333000181550010000003461000003461"), 1);
            // A different access key gives a second invoice.
            Assert.Equal(2, D("SELECT COUNT(*) FROM notafiscalentrada"));
            Assert.Equal(1, D("SELECT COUNT(*) FROM itemnotafiscalentrada WHERE nfi_codigoproduto_VC = 'C3'"));
            // 155 from the first invoice plus 155 from this one gives 310 in instalments.
            Assert.Equal(310, D("SELECT SUM(fne_valor_DB) FROM faturanotafiscalentrada"));

            // Of two invoices in one folder, the one without vTotTrib stores no taxes of the other.
            string pasta = Path.Combine(Path.GetTempPath(), "erp-xml-" + Guid.NewGuid().ToString("N"));
            // Both invoices go into one folder, so a single import call reads both.
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, "a.XML"), Xml(Det("D4", "", "", "") + Det("D5", "", "", ""), "35261211222333000181550010000003471000003472"));
            // Only b.XML receives vTotTrib 30, added after vNF inside ICMSTot.
            File.WriteAllText(Path.Combine(pasta, "b.XML"), Xml(Det("E6", "", "", "") + Det("E7", "", "", ""), "35261211222333000181550010000003481000003483").Replace("</vNF>", "</vNF><vTotTrib>30.00</vTotTrib>"));
            Tela.Mensagens(() => Tela.Invocar(frm, "NovaImportacaoXML_01", pasta));
            Directory.Delete(pasta, true);
            // Two earlier invoices plus the two from this folder give 4.
            Assert.Equal(4, D("SELECT COUNT(*) FROM notafiscalentrada"));
            // The sum of 30 shows that a.XML stored no tax total taken from b.XML.
            Assert.Equal(30, D("SELECT SUM(nfe_tributos_DB) FROM notafiscalentrada"));
        }

        [Fact]
        public void DevolucaoAoFornecedorGuardaFornecedorENotaEOTituloOFornecedor()
        {
            // Imports one invoice whose single item has a seeded EAN and returns 2 of its units,
            // with the money given back.
            Assert.Contains("Operação realizada com sucesso.", SalvarDevolucaoDaNota(ImportarNota(Xml(Det("A1", "7890000001011", "", ""), "35261211222333000181550010000003451000003450"), 1), 2));
            // The return must record supplier 1 and the imported invoice, compared as
            // "supplier|invoice".
            Assert.Equal("1|" + BancoDeTeste.Valor("SELECT nfe_codigo_IN FROM notafiscalentrada"),
                BancoDeTeste.Valor("SELECT CONCAT(dev_fornecedor_IN, '|', dev_notaentrada_IN) FROM devolucao WHERE dev_excluido_BT = 0"));
            // The financial title of the return, whose title starts with "DEV:", is linked to
            // supplier 1.
            Assert.Equal(1, D("SELECT mof_fornecedor_IN FROM movimentacaofinanceira WHERE mof_titulo_VC LIKE 'DEV:%'"));
        }

        [Fact]
        public void ListaDeNotasComLinhasAtualizada()
        {
            Browser_NotaFiscalentrada frm = ImportarNota(Xml(Det("A1", "7890000001011", "", ""), "35261211222333000181550010000003451000003450"), 1);
            // The list is refreshed twice, so a repeated refresh must not duplicate the row.
            Tela.Mensagens(() => Tela.Clicar(frm, "btAtualizar_Click"));
            Tela.Mensagens(() => Tela.Clicar(frm, "btAtualizar_Click"));
            // Refresh forces the grid to repaint before its row count and the return button are
            // checked.
            C<DataGridView>(frm, "GridPedidos").Refresh();
            Assert.Single(C<DataGridView>(frm, "GridPedidos").Rows.Cast<DataGridViewRow>());
            Assert.True(C<Button>(frm, "btGerarDevolucao").Enabled);
        }

        [Fact]
        public void DevolucaoAoFornecedorAbandonadaOuExcluidaDeixaANotaADevolver()
        {
            Browser_NotaFiscalentrada lista = ImportarNota(Xml(Det("A1", "7890000001011", "", ""), "35261211222333000181550010000003451000003450"), 1);
            // The return form is closed without saving. The button must still be enabled after a
            // refresh.
            GerarDevolucaoDaNota(lista).Close();
            Tela.Mensagens(() => Tela.Clicar(lista, "btAtualizar_Click"));
            Assert.True(C<Button>(lista, "btGerarDevolucao").Enabled);

            // Saved, the invoice points at the return; deleted from the list of returns, the
            // invoice is to return again, and a new return of it is saved.
            Action salvar = () =>
            {
                // Saving must leave exactly one non-deleted return, and the invoice's
                // nfe_devolucao_IN must equal its code.
                Assert.Contains("Operação realizada com sucesso.", SalvarDevolucaoDaNota(lista, 1));
                Assert.Equal(1, D("SELECT COUNT(*) FROM devolucao WHERE dev_excluido_BT = 0"));
                Assert.Equal(D("SELECT dev_codigo_IN FROM devolucao WHERE dev_excluido_BT = 0"), D("SELECT nfe_devolucao_IN FROM notafiscalentrada"));
            };
            // First save, then deletion through the list of returns, then a second save. The last
            // step proves that deletion makes the invoice returnable again.
            salvar();
            ExcluirDevolucao();
            // Deleting the return sets the invoice's link back to 0.
            Assert.Equal(0, D("SELECT nfe_devolucao_IN FROM notafiscalentrada"));
            Tela.Mensagens(() => Tela.Clicar(lista, "btAtualizar_Click"));
            Assert.True(C<Button>(lista, "btGerarDevolucao").Enabled);
            salvar();
        }

        [Fact]
        public void EmitenteNovoDoXmlGuardaSuaUF()
        {
            // The XML's CNPJ, access key and state are replaced, so the importer creates a
            // supplier not present in the seed.
            ImportarNota(Xml(Det("A1", "", "", ""), "41261255666777000190550010000003451000003450").Replace("11222333000181", "55666777000190").Replace("<UF>SP</UF>", "<UF>PR</UF>"), 1);
            // The new supplier is found by its CNPJ without punctuation. Its stored state code
            // must be 41.
            Assert.Equal(41, D("SELECT for_enduf_IN FROM fornecedor WHERE for_cnpj_VC = '55666777000190'"));
        }

        /// <summary>A new return of counter sale 1 of client 1, with CALÇA JEANS (CAL002) typed, crediting the client.</summary>
        private static GerarDevolucao DevolucaoDaVenda1(string pTipo = "Venda balcão", string pReferencia = "CAL002")
        {
            // The sale type is chosen by combo text before loading, because CarregarVenda reads
            // the document number from txtNumeroRomaneio.
            GerarDevolucao frm = Abrir(new GerarDevolucao { Acao = Acao.Acao_Novo });
            C<ComboBox>(frm, "cmbTipoSaida").Text = pTipo;
            C<TextBox>(frm, "txtNumeroRomaneio").Text = "1";
            // The sale is loaded before the client and product are typed. The product lookup then
            // runs inside Mensagens, so its messages are captured.
            Tela.Invocar(frm, "CarregarVenda");
            C<TextBox>(frm, "txtCliente").Text = "1";
            C<TextBox>(frm, "txtReferenciaDevolucao").Text = pReferencia;
            Tela.Mensagens(() => Tela.Invocar(frm, "CarregarProdutoDevolucao"));
            // With chkGerarCredito checked, the returned value becomes a credit for client 1.
            C<CheckBox>(frm, "chkGerarCredito").Checked = true;
            return frm;
        }

        /// <summary>Saves the return of DevolucaoDaVenda1 at pPreco, printing declined; its messages.</summary>
        private static List<string> SalvarDevolucaoDaVenda1(string pTipo = "Venda balcão", string pReferencia = "CAL002", string pPreco = "129,90")
        {
            GerarDevolucao frm = DevolucaoDaVenda1(pTipo, pReferencia);
            // The price is typed before IncluirProdutoDevolucao adds the item, which is then
            // saved.
            C<TextBox>(frm, "txtPrecoDevolucao").Text = pPreco;
            Tela.Mensagens(() => Tela.Invocar(frm, "IncluirProdutoDevolucao"));
            // The print prompt, found by "Imprimir" in its text, is declined. Every other
            // confirmation is answered Yes.
            return Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => t.Contains("Imprimir") ? DialogResult.No : DialogResult.Yes);
        }

        /// <summary>Excluir on the current return of the list, confirmed in its form; the number the form showed.</summary>
        private static string ExcluirDevolucao()
        {
            // Abrir is invoked with Acao_Excluir, which opens the return form that the second
            // argument of Mensagens then handles.
            Browser_Devolucao lista = Abrir(new Browser_Devolucao());
            string numero = null;
            // The number is read from the opened form before btSalvar confirms the deletion, so
            // callers can check which return was deleted.
            Tela.Mensagens(() => Tela.Invocar(lista, "Abrir", Acao.Acao_Excluir), f => { numero = C<TextBox>(f, "txtNumeroRomaneio").Text; Tela.Mensagens(() => Tela.Clicar(f, "btSalvar_Click")); });
            return numero;
        }

        [Fact]
        public void DevolucaoDeVendaComCreditoEEstorno()
        {
            // Counter sale 1 (seed) sold one CALÇA JEANS to client 1.
            Assert.Contains("Operação realizada com sucesso.", SalvarDevolucaoDaVenda1());
            // A credit entry of 129,90, the typed price, is written for client 1.
            Assert.Equal(129.9, D("SELECT IFNULL(SUM(cre_valor_DB), 0) FROM credito WHERE cre_entrada_BT = 1 AND cre_cliente_IN = 1"));
            Assert.Equal(1, D("SELECT mov_quantidade_DB FROM movimentacaoestoque WHERE mov_tipo_CH = 'E' AND mov_observacao_VC LIKE 'Devolução%'"));
            // The sale is flagged as returned.
            Assert.Equal(1, D("SELECT ved_devolvido_BT FROM vendabalcao WHERE ved_codigo_IN = 1"));

            // The same product of the same sale is not returned twice.
            GerarDevolucao outra = DevolucaoDaVenda1();
            // A second return of the same sale and product is started and saved. It must be
            // refused with a message naming return 1.
            Tela.Mensagens(() => Tela.Invocar(outra, "IncluirProdutoDevolucao"));
            Assert.Contains(Tela.Mensagens(() => Tela.Clicar(outra, "btSalvar_Click"), null, t => DialogResult.Yes), m => m.Contains("encontra-se devolvido na Devolução Nº: 1"));

            // Deleting the return takes back the credit and the stock.
            ExcluirDevolucao();
            // After deletion, the client's credit entries add up to 0.
            Assert.Equal(0, D("SELECT IFNULL(SUM(cre_valor_DB), 0) FROM credito WHERE cre_entrada_BT = 1 AND cre_cliente_IN = 1"));
            // Entries minus exits of the "Devolução" movements must net to 0, so deleting the
            // return writes the reverse stock movement.
            Assert.Equal(0, D("SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque WHERE mov_observacao_VC LIKE '%Devolução%'"));
        }

        [Fact]
        public void ExcluirDevolucaoComCreditoTiraODoSaldoDoCliente()
        {
            SalvarDevolucaoDaVenda1();
            // The client's credit balance holds 129,90 while the return exists.
            Assert.Equal(129.9, D("SELECT cli_credito_DB FROM cliente WHERE cli_codigo_IN = 1"));
            ExcluirDevolucao();
            // Deleting the return takes the 129,90 back out of the client's balance.
            Assert.Equal(0, D("SELECT cli_credito_DB FROM cliente WHERE cli_codigo_IN = 1"));
        }

        [Fact]
        public void DevolucaoDePedidoReabertaComSeuNumeroEExcluidaDesmarcaOPedido()
        {
            // Order 1 (seed) sold two CAMISETA BÁSICA to client 1.
            Assert.Contains("Operação realizada com sucesso.", SalvarDevolucaoDaVenda1("Pedido de venda", "CAM001", "44,90"));
            // The order is flagged as returned.
            Assert.Equal(1, D("SELECT ped_devolvido_BT FROM pedido WHERE ped_codigo_IN = 1"));
            // ExcluirDevolucao returns the number the return form showed, which must be the
            // order's own number 1.
            Assert.Equal("1", ExcluirDevolucao());
            // Deleting the return clears the order's returned flag.
            Assert.Equal(0, D("SELECT ped_devolvido_BT FROM pedido WHERE ped_codigo_IN = 1"));
        }
    }
}

/*
 * Drives the workshop order screens end to end: each test opens GerarPedidoFaccao or
 * Browser_PedidoFaccao, fills their controls, fires their private handlers through Tela, then
 * reads back the order, item, stock, partial-entry and payable tables. NovoPedido builds the
 * common starting point, one order of 10 pieces at 12,50 for workshop 1. Finalizar and the
 * Alterar, Estornar and Excluir actions move that order on from there. Tela.Mensagens collects the
 * texts a step raises, so assertions compare exact wording. The status values checked are 1 after
 * saving or reversing, 2 after finalizing, 3 after deleting and 4 after a partial delivery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrasaTec;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    /// <summary>Workshop orders: new, change, delete, finalize, reverse and the lists.</summary>
    public class FaccaoTestes : IDisposable
    {
        /// <summary>
        /// Every test starts from a rebuilt database, so order codes and stock sums count only what
        /// that test did. The two SKU rows get codes 11 (M) and 12 (G), which the stock queries
        /// below filter on.
        /// </summary>
        public FaccaoTestes()
        {
            BancoDeTeste.Recriar();
            // Product 101 in black (1) sizes M (2) and G (3); the workshop is supplier 1.
            BancoDeTeste.Executar("INSERT INTO produtocortamanho (pct_codigo_IN, pct_produto_IN, pct_cor_IN, pct_tamanho_IN) VALUES (11, 101, 1, 2), (12, 101, 1, 3)");
        }

        /// <summary>
        /// Closes every form a test left open so the next test starts with no windows.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        /// <summary>
        /// Reads one scalar as a double so counts, quantities and money columns compare to the same
        /// numeric literals.
        /// </summary>
        private static double Numero(string pSQL)
        {
            return Convert.ToDouble(BancoDeTeste.Valor(pSQL));
        }

        /// <summary>
        /// The action and code are set before Show. The Activated handler is then fired by hand,
        /// and any message raised while opening fails the test.
        /// </summary>
        private static GerarPedidoFaccao Abrir(Acao pAcao, int pCodigo)
        {
            var frm = new GerarPedidoFaccao { Acao = pAcao, Codigo = pCodigo };
            Assert.Empty(Tela.Mensagens(() =>
            {
                frm.Show();
                Tela.Clicar(frm, "GerarPedidoFaccao_Activated");
            }));
            return frm;
        }

        /// <summary>A new order of 10 pieces of 101 black M at 12,50 for workshop 1, typed in the form.</summary>
        private static int NovoPedido()
        {
            var frm = Abrir(Acao.Acao_Novo, 0);
            Assert.Empty(Tela.Mensagens(() =>
            {
                // Each code is typed and then its load method invoked. The colour drop-down close
                // handler is fired before the size is chosen.
                Tela.Campo<TextBox>(frm, "txtFaccao").Text = "1";
                Tela.Invocar(frm, "CarregarFornecedor");
                Tela.Campo<TextBox>(frm, "txtReferencia").Text = "CAM001";
                Tela.Invocar(frm, "CarregarProduto");
                Tela.Campo<ComboBox>(frm, "cmbCor").SelectedValue = 1;
                Tela.Clicar(frm, "cmbCor_DropDownClosed");
                Tela.Campo<ComboBox>(frm, "cmbTamanho").SelectedValue = 2;
            }));
            Tela.Campo<TextBox>(frm, "txtQtd").Text = "10";
            Tela.Campo<TextBox>(frm, "txtPrecoCompra").Text = "12,50";
            // Adding the item is expected to raise exactly one message. The save must then report
            // the success text and nothing else.
            Assert.Single(Tela.Mensagens(() => Tela.Clicar(frm, "btAdiconar_Click")));
            Tela.Campo<ComboBox>(frm, "cmbArmazem").SelectedValue = 1;
            List<string> msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal("Operação realizada com sucesso.", string.Join("|", msgs));
            // The new order is taken as the highest code, which holds because the database was
            // rebuilt for this test.
            return Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(pfa_codigo_IN) FROM pedidofaccao"));
        }

        /// <summary>Types the grades of the first row as the user does and recalculates.</summary>
        private static void Entregar(GerarPedidoFaccao pFrm, int pPrimeira, int pSegunda, int pTerceira)
        {
            DataGridView grid = Tela.Campo<DataGridView>(pFrm, "GridProduto");
            // The first-grade cell is made current before the three grades are written.
            grid.CurrentCell = grid.Rows[0].Cells["Qtd. 1ª"];
            grid.Rows[0].Cells["Qtd. 1ª"].Value = pPrimeira;
            grid.Rows[0].Cells["Qtd. 2ª"].Value = pSegunda;
            grid.Rows[0].Cells["Qtd. 3ª"].Value = pTerceira;
            // The values are set in code, so the total and status methods are invoked directly
            // afterwards.
            Tela.Invocar(pFrm, "CalculaTotalPedido");
            Tela.Invocar(pFrm, "VerificaStatusProdutos");
        }

        /// <summary>
        /// Finalizes with the given first and third grades and no second grade, paying through bank
        /// 1, payment form 1 and condition 2. Totals are recomputed after those choices so the
        /// instalment grid is filled, and condition 2 must give two instalments.
        /// </summary>
        private static int Finalizar(int pPedido, int pPrimeira, int pTerceira)
        {
            var frm = Abrir(Acao.Acao_FinalizarPedido, pPedido);
            Entregar(frm, pPrimeira, 0, pTerceira);
            Tela.Campo<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            Tela.Campo<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            Tela.Campo<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue = 2;
            Tela.Invocar(frm, "CalculaTotalPedido");
            Assert.Equal(2, Tela.Campo<DataGridView>(frm, "GridParcelas").Rows.Count);
            List<string> msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Contains("Operação realizada com sucesso.", msgs);
            return pPedido;
        }

        [Fact]
        public void NovoPedidoGravaItensEPrecoDaFaccao()
        {
            // 10 pieces at 12,50 give the 125 total. The save also stores 12,5 as workshop 1's
            // price for product 101.
            int pedido = NovoPedido();
            Assert.Equal(1, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
            Assert.Equal(125, Numero("SELECT pfa_total_DB FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
            Assert.Equal(10, Numero("SELECT ipf_quantidade_DB FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = " + pedido + " AND ipf_cor_IN = 1 AND ipf_tamanho_IN = 2"));
            Assert.Equal(12.5, Numero("SELECT pfp_preco_DB FROM precofaccaoproduto WHERE pfp_faccao_IN = 1 AND pfp_produto_IN = 101"));

            // The next order brings that price back for the same SKU.
            var frm = Abrir(Acao.Acao_Novo, 0);
            // Here CarregarFornecedor is not called. Closing the size drop-down is what brings the
            // stored 12,5 into the price field.
            Tela.Campo<TextBox>(frm, "txtFaccao").Text = "1";
            Tela.Campo<TextBox>(frm, "txtReferencia").Text = "CAM001";
            Tela.Invocar(frm, "CarregarProduto");
            Tela.Campo<ComboBox>(frm, "cmbCor").SelectedValue = 1;
            Tela.Clicar(frm, "cmbCor_DropDownClosed");
            Tela.Campo<ComboBox>(frm, "cmbTamanho").SelectedValue = 2;
            Tela.Clicar(frm, "cmbTamanho_DropDownClosed");
            Assert.Equal("12,5", Tela.Campo<TextBox>(frm, "txtPrecoCompra").Text);
        }

        [Fact]
        public void FinalizarEntraEstoqueGeraContaAPagarSemTerceiraEscolha()
        {
            // With 7 first-grade and 2 third-grade pieces out of 10, 9 are delivered and 1 stays
            // pending. Only the 7 first-grade pieces enter stock, on SKU 11 in warehouse 1.
            int pedido = Finalizar(NovoPedido(), 7, 2);
            Assert.Equal(2, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
            Assert.Equal(7, Numero("SELECT SUM(mov_quantidade_DB) FROM movimentacaoestoque WHERE mov_tipo_CH = 'E' AND mov_sku_IN = 11 AND mov_armazem_IN = 1"));
            // 9 delivered at 12,50 less the 2 of third grade: 87,50 in two instalments.
            Assert.Equal(87.5, Numero("SELECT mof_valor_DB FROM movimentacaofinanceira WHERE mof_titulo_VC = 'FAC:" + pedido + "' AND mof_faccao_IN = 1"));
            // The two instalments together must add up to the same 87,50 as the payable, which is
            // titled FAC: plus the order code.
            Assert.Equal(87.5, Numero("SELECT SUM(par_valor_DB) FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN WHERE mof_pedidofaccao_IN = " + pedido));
            Assert.Equal(1, Numero("SELECT ipf_qtdpendente_IN FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = " + pedido));

            // The pending piece goes to a new open order.
            int novo = 0;
            // The new order's code comes back through the ref argument. The one pending piece at
            // 12,50 becomes its only quantity and its total.
            var dados = new BrasaTec.AcessoADados.pedidofaccao();
            dados.GerarpedidofaccaoNovaQuantidade(pedido, ref novo, "adm");
            Assert.Equal(1, Numero("SELECT ipf_quantidade_DB FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = " + novo));
            Assert.Equal(12.5, Numero("SELECT pfa_total_DB FROM pedidofaccao WHERE pfa_codigo_IN = " + novo));

            // At 12,51 a piece the same delivery, 87,57 in instalments, is taken to the cent.
            pedido = NovoPedido();
            // The item price is changed in the table, so the finalize form reads 12,51: 7 × 12,51
            // = 87,57, compared to two decimal places.
            BancoDeTeste.Executar("UPDATE itempedidofaccao SET ipf_preco_DB = 12.51 WHERE ipf_pedidofaccao_IN = " + pedido);
            Finalizar(pedido, 7, 2);
            Assert.Equal(87.57, Numero("SELECT mof_valor_DB FROM movimentacaofinanceira WHERE mof_titulo_VC = 'FAC:" + pedido + "'"), 2);
        }

        [Fact]
        public void FinalizarSemEntregaOuComParcelasDiferentesERecusado()
        {
            int pedido = NovoPedido();
            var frm = Abrir(Acao.Acao_FinalizarPedido, pedido);
            Tela.Campo<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            // With no delivered quantity the save is refused before any financial check.
            Assert.Contains("Informe a quantidade entregue.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Entregar(frm, 4, 0, 0);
            // Once 4 pieces are delivered, the missing payment form and condition are the next
            // refusal.
            Assert.Contains("Informe dados para o financeiro.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Tela.Campo<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            Tela.Campo<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue = 1;
            Tela.Invocar(frm, "CalculaTotalPedido");
            // Condition 1 fills the instalment grid. Overwriting its value with R$ 10,00 no longer
            // matches the 4 × 12,50 = 50,00 delivered, so the save is refused and the order stays
            // at status 1.
            Tela.Campo<DataGridView>(frm, "GridParcelas").Rows[0].Cells["Valor Parcela"].Value = "R$ 10,00";
            Assert.Contains("O total de parcelas não está igual ao total entregue.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal(1, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
        }

        [Fact]
        public void EstornarDevolveEstoqueEApagaContaAPagar()
        {
            // The 7 first-grade pieces entered stock at finalize. Reversing returns the order to
            // status 1, writes an exit of the same 7 on SKU 11 and removes the payable and
            // partial-entry rows.
            int pedido = Finalizar(NovoPedido(), 7, 0);
            var frm = Abrir(Acao.Acao_Estornar, pedido);
            Assert.Contains("Operação realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal(1, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
            Assert.Equal(7, Numero("SELECT SUM(mov_quantidade_DB) FROM movimentacaoestoque WHERE mov_tipo_CH = 'S' AND mov_sku_IN = 11"));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM movimentacaofinanceira WHERE mof_pedidofaccao_IN = " + pedido));
            Assert.Equal(0, Numero("SELECT COUNT(*) FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = " + pedido));
        }

        [Fact]
        public void ExcluirMarcaOPedidoExcluido()
        {
            int pedido = NovoPedido();
            var frm = Abrir(Acao.Acao_Excluir, pedido);
            // Deleting keeps the order row and only sets its status to 3.
            Assert.Contains("Operação realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal(3, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));
        }

        [Fact]
        public void AlterarEntregaParcialMoveSoADiferencaETiraOQueBaixou()
        {
            int pedido = NovoPedido();
            var frm = Abrir(Acao.Acao_Alterar, pedido);
            // Delivering 5 of 10 in an edit leaves 5 pending and, once saved, status 4.
            Entregar(frm, 5, 0, 0);
            DataGridView grid = Tela.Campo<DataGridView>(frm, "GridProduto");
            Assert.Equal("5", grid.Rows[0].Cells["Qtd. Entregue"].Value.ToString());
            Assert.Equal("5", grid.Rows[0].Cells["Qtd. Pendente"].Value.ToString());
            Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(4, Numero("SELECT pfa_status_IN FROM pedidofaccao WHERE pfa_codigo_IN = " + pedido));

            frm = Abrir(Acao.Acao_Alterar, pedido);
            // Lowering the delivery from 5 to 3 leaves the 5 already entered and adds an exit of
            // the 2 difference. Net stock is then 3, the same as the partial-entry total.
            Entregar(frm, 3, 0, 0);
            Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(5, Numero("SELECT SUM(mov_quantidade_DB) FROM movimentacaoestoque WHERE mov_tipo_CH = 'E' AND mov_sku_IN = 11"));
            Assert.Equal(2, Numero("SELECT SUM(mov_quantidade_DB) FROM movimentacaoestoque WHERE mov_tipo_CH = 'S' AND mov_sku_IN = 11"));
            Assert.Equal(3, Numero("SELECT SUM(epf_quantidade_DB) FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = " + pedido));

            // A grade typed with a decimal fails the save, which keeps the order's items.
            frm = Abrir(Acao.Acao_Alterar, pedido);
            Tela.Campo<DataGridView>(frm, "GridProduto").Rows[0].Cells["Qtd. 1ª"].Value = "2,5";
            Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(1, Numero("SELECT COUNT(*) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = " + pedido));
        }

        [Fact]
        public void ListaDePedidosEDeProdutosEFinalizarPelaAbaDeProdutos()
        {
            int pedido = NovoPedido();
            var browser = new Browser_PedidoFaccao();
            browser.Show();
            // The refresh button fills the orders list. The new order is its first row, with 125
            // shown in currency format.
            Tela.Clicar(browser, "btAtualizar_Click");
            DataGridView pedidos = Tela.Campo<DataGridView>(browser, "GridPedidos");
            Assert.Equal(pedido.ToString(), pedidos.Rows[0].Cells["Pedido"].Value.ToString());
            Assert.Equal("R$ 125,00", pedidos.Rows[0].Cells["Valor Pedido"].Value.ToString());

            // With chkTodos off and chkConferido on, this order is not listed.
            Tela.Campo<CheckBox>(browser, "chkTodos").Checked = false;
            Tela.Campo<CheckBox>(browser, "chkConferido").Checked = true;
            Tela.Clicar(browser, "btAtualizar_Click");
            Assert.Empty(pedidos.Rows.Cast<DataGridViewRow>());

            Tela.Campo<CheckBox>(browser, "chkTodos").Checked = true;
            Tela.Clicar(browser, "btAtualizar_Click");
            TabControl abas = Tela.Campo<TabControl>(browser, "tabFaccao");
            // Refresh loads the grid of the selected tab, so the products tab is selected first.
            // It shows the reference and the 10 pieces.
            abas.SelectedTab = Tela.Campo<TabPage>(browser, "tabProdutosEmFaccao");
            Tela.Clicar(browser, "btAtualizar_Click");
            DataGridView produtos = Tela.Campo<DataGridView>(browser, "GridProdutosEmFaccao");
            Assert.Equal("CAM001", produtos.Rows[0].Cells["Ref."].Value.ToString());
            Assert.Equal("10", produtos.Rows[0].Cells["Qtd. Itens"].Value.ToString());

            // Finalize from the products tab: the order and its state come from that grid, not from
            // the current row of the orders grid (a newer order at the workshop).
            int outro = NovoPedido();
            // The first order is set to status 4 so the products grid has a partly delivered state
            // to hand to the finalize form.
            BancoDeTeste.Executar("UPDATE pedidofaccao SET pfa_status_IN = 4 WHERE pfa_codigo_IN = " + pedido);
            abas.SelectedIndex = 0;
            Tela.Clicar(browser, "btAtualizar_Click");
            pedidos.CurrentCell = pedidos.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Pedido"].Value.ToString() == outro.ToString()).Cells["Pedido"];
            abas.SelectedTab = Tela.Campo<TabPage>(browser, "tabProdutosEmFaccao");
            Tela.Clicar(browser, "btAtualizar_Click");
            produtos.CurrentCell = produtos.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Pedido"].Value.ToString() == pedido.ToString()).Cells["Pedido"];
            GerarPedidoFaccao aberto = null;
            // The callback receives the form the finalize button opens. Status 4 on the selected
            // product row must arrive as PedidoParcialmenteFinalizado = 1.
            Tela.Mensagens(() => Tela.Clicar(browser, "btFinalizar_Click"), f => aberto = f as GerarPedidoFaccao);
            Assert.Equal(pedido, aberto.Codigo);
            Assert.Equal(1, aberto.PedidoParcialmenteFinalizado);

            // Editing from the products tab is refused for that tab's finalized order.
            BancoDeTeste.Executar("UPDATE pedidofaccao SET pfa_status_IN = 2 WHERE pfa_codigo_IN = " + pedido);
            // The grid is refreshed to pick up status 2, and the order's row is selected again
            // before editing.
            Tela.Clicar(browser, "btAtualizar_Click");
            produtos.CurrentCell = produtos.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Pedido"].Value.ToString() == pedido.ToString()).Cells["Pedido"];
            Assert.Contains("Registro já encontra-se finalizado.", Tela.Mensagens(() => Tela.Clicar(browser, "btAlterar_Click")));
        }

        [Fact]
        public void TeclasDaGradeEDaFaccao()
        {
            var frm = Abrir(Acao.Acao_Novo, 0);
            // Calls a key handler with a fresh event and returns what it leaves in KeyChar. This
            // shows whether the key was kept, replaced or dropped ('\0').
            Func<string, char, char> tecla = (metodo, c) =>
            {
                var e = new KeyPressEventArgs(c);
                Tela.Invocar(frm, metodo, null, e);
                return e.KeyChar;
            };
            // The grid keeps digits, turns a dot into a comma and drops letters.
            Assert.Equal('7', tecla("GridProduto_KeyPress", '7'));
            Assert.Equal(',', tecla("GridProduto_KeyPress", '.'));
            Assert.Equal('\0', tecla("GridProduto_KeyPress", 'x'));
            // The supplier field still turns a dot into a comma while txtQtd already holds a
            // decimal comma.
            Tela.Campo<TextBox>(frm, "txtQtd").Text = "1,5";
            Assert.Equal(',', tecla("txtFornecedor_KeyPress", '.'));
        }
    }
}

/*
 * GUI-level tests of the order (pedido) and quote (orçamento) screens, run against a test database
 * that is rebuilt before every test. Each test opens real forms and fills their controls, reached
 * by name through Tela. It presses buttons or invokes handlers, answers the message boxes through
 * Tela.Mensagens, and then checks the stored rows with SQL built by CONCAT or GROUP_CONCAT. The
 * private helpers build a typical order (client, items for products 101/102, payment, volume),
 * save it, and read back the latest order code and stock balances. Any form opened during a test
 * is closed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Forms.Pedido;
using BrasaTec.Forms.Principal;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    public class PedidoTestes : IDisposable
    {
        /// <summary>
        /// Forms that were already open when the test started; Dispose closes only the ones opened
        /// after this snapshot.
        /// </summary>
        readonly List<Form> _Antes;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a freshly rebuilt
        /// database and its own snapshot of open forms.
        /// </summary>
        public PedidoTestes()
        {
            BancoDeTeste.Recriar();
            _Antes = Tela.Abertas();
        }

        /// <summary>
        /// Closing runs inside Tela.Mensagens, as the tests do with every other action that may
        /// raise a message box.
        /// </summary>
        public void Dispose()
        {
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        /// <summary>
        /// Looks up a control of type T by its field name on the given form, so private controls
        /// can be set and read.
        /// </summary>
        private static T C<T>(object pForm, string pNome)
        {
            return Tela.Campo<T>(pForm, pNome);
        }

        /// <summary>
        /// Runs a scalar query and returns it as a string, so several columns joined by CONCAT can
        /// be compared in one assert, e.g. "1|1|264.6|...".
        /// </summary>
        private static string V(string pSQL)
        {
            return Convert.ToString(BancoDeTeste.Valor(pSQL));
        }

        /// <summary>
        /// The highest order code is taken as the order the last save created, so tests must call
        /// this right after the save whose order they want.
        /// </summary>
        private static int UltimoPedido()
        {
            return Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(ped_codigo_IN) FROM pedido"));
        }

        /// <summary>
        /// Acao selects the screen's mode (new, alter, finalize, reverse, copy, delete) and Codigo
        /// the order it loads; 0 is used for a new order.
        /// </summary>
        private static GerarPedido Abrir(Acao pAcao, int pCodigo = 0)
        {
            GerarPedido frm = new GerarPedido { Acao = pAcao, Codigo = pCodigo };
            frm.Show();
            return frm;
        }

        /// <summary>A new order of the client with the quantities of products 101 and 102 (0: left out), paid 30/60 days, as the user types it.</summary>
        private static GerarPedido Preencher(int pCliente, double pQtd101, double pQtd102)
        {
            // Products whose quantity is 0 are skipped by the Where filter, so Preencher(1, 0, 0)
            // yields an order with no items at all. Each kept item goes through the same steps as
            // typing: the code is entered, the product is loaded, the quantity is entered and the
            // add button is clicked.
            GerarPedido frm = Abrir(Acao.Acao_Novo);
            C<UltraCombo>(frm, "cmbCliente").Value = pCliente;
            C<UltraCombo>(frm, "cmbOperacaoES").Value = 1;
            foreach (var item in new[] { Tuple.Create(101, pQtd101), Tuple.Create(102, pQtd102) }.Where(i => i.Item2 > 0))
            {
                C<TextBox>(frm, "txtCodigoProduto").Text = item.Item1.ToString();
                Tela.Invocar(frm, "CarregarProduto", item.Item1);
                C<TextBox>(frm, "txtQtd").Text = item.Item2.ToString();
                Tela.Clicar(frm, "btAdicionarItem_Click");
            }
            C<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            C<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            C<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue = 2;
            C<TextBox>(frm, "txtVolume").Text = "1";
            return frm;
        }

        /// <summary>
        /// The third argument answers every question the save asks with pResposta, Yes by default.
        /// The returned list holds the message texts the tests search.
        /// </summary>
        private static List<string> Salvar(Form pForm, DialogResult pResposta = DialogResult.Yes)
        {
            return Tela.Mensagens(() => Tela.Clicar(pForm, "btSalvar_Click"), null, t => pResposta);
        }

        private static double Saldo(int pProduto)
        {
            // Entries ('E') add and every other movement type subtracts, so the result is the
            // product's current stock, e.g. 10 for product 101 when no order has been finalized.
            return Convert.ToDouble(BancoDeTeste.Valor("SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque WHERE mov_produto_IN = " + pProduto));
        }

        [Fact]
        public void PedidoGravadoEAlteradoComItensEParcelasApareceNaListaComSeusTotais()
        {
            // Product 101 at 44.9 × 3 plus product 102 at 129.9 × 1 gives the 264.6 checked next,
            // with 4 items in total.
            Assert.Contains("Pedido gravado com sucesso.", Salvar(Preencher(1, 3, 1)));
            int pedido = UltimoPedido();

            Assert.Equal("1|1|264.6|4|1|1|2|1", V("SELECT CONCAT(ped_status_IN, '|', ped_cliente_IN, '|', ped_valor_DB, '|', ped_qtditens_DB, '|', ped_operacao_IN, '|', ped_banco_IN, '|', ped_condicaopagamento_IN, '|', ped_endereco_IN) FROM pedido WHERE ped_codigo_IN = " + pedido));
            // ST? holds a tick: an item without ST is saved without it.
            Assert.Equal("101|3|44.9|5102|0;102|1|129.9|5102|0", V("SELECT GROUP_CONCAT(CONCAT(ite_produto_IN, '|', ite_quantidade_DB, '|', ite_preco_DB, '|', ite_cfop_VC, '|', ite_calculast_BT) ORDER BY ite_produto_IN SEPARATOR ';') FROM itempedido WHERE ite_pedido_IN = " + pedido));
            // Condition 2 splits 264.6 into two equal installments of 132.3.
            Assert.Equal("132.3;132.3", V("SELECT GROUP_CONCAT(ppe_valor_DB ORDER BY ppe_parcela_IN SEPARATOR ';') FROM parcelapedido WHERE ppe_pedido_IN = " + pedido));
            // Saving without finalizing moves no stock, so 101 keeps its seed balance of 10.
            Assert.Equal(10.0, Saldo(101));
            // The order's cost is its SKUs' costs: the seed's SKUs cost 20 (CAM001) and 60 (CAL002).
            Assert.Equal("20;60", V("SELECT GROUP_CONCAT(ite_custoitem_DB ORDER BY ite_produto_IN SEPARATOR ';') FROM itempedido WHERE ite_pedido_IN = " + pedido));
            // 3 × 20 + 1 × 60 = 120.
            Assert.Equal("120", V("SELECT ped_custo_DB FROM pedido WHERE ped_codigo_IN = " + pedido));

            // Alters the first grid row (product 101) from 3 to 5, in both the ordered and the
            // conferred column.
            GerarPedido alterar = Abrir(Acao.Acao_Alterar, pedido);
            DataGridViewRow camiseta = C<DataGridView>(alterar, "GridProduto").Rows[0];
            camiseta.Cells["Qtd."].Value = 5.0;
            camiseta.Cells["Conf."].Value = 5.0;
            Assert.Contains("Pedido gravado com sucesso.", Salvar(alterar));
            // 5 × 44.9 = 224.5, plus 129.9 for product 102, gives 354.4.
            Assert.Equal("354.4|5", V("SELECT CONCAT(ped_valor_DB, '|', ite_quantidade_DB) FROM pedido INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN AND ite_produto_IN = 101 WHERE ped_codigo_IN = " + pedido));

            Browser_Pedido lista = new Browser_Pedido();
            lista.Show();
            DataGridView grid = C<DataGridView>(lista, "GridPedidos");
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Código"].Value.ToString() == pedido.ToString());
            Assert.Equal("1", linha.Cells[1].Value.ToString());
            Assert.Equal(354.4, Convert.ToDouble(linha.Cells["Valor Total"].Value));
            // The list total covers every listed order, so 444.20 − 354.40 leaves 89.80 belonging
            // to orders other than this one.
            Assert.Equal("R$ 444,20", C<TextBox>(lista, "txtTotalPedido").Text);
            // No order in this test is finalized, so filtering on "Finalizado" and reloading
            // leaves the grid empty.
            C<Infragistics.Win.UltraWinEditors.UltraComboEditor>(lista, "cmbStatus").Text = "Finalizado";
            Tela.Invocar(lista, "CarregarPedidos", false);
            Assert.Empty(grid.Rows);
        }

        [Fact]
        public void PedidoSemClienteOperacaoItensOuComClienteBloqueadoLimiteOuSemEstoqueERecusado()
        {
            // Each save checks the next missing field in turn: first the client, then the
            // operation, then the items.
            GerarPedido frm = Abrir(Acao.Acao_Novo);
            Assert.Contains("Informe o Cliente do pedido.", Salvar(frm));
            C<UltraCombo>(frm, "cmbCliente").Value = 1;
            C<UltraCombo>(frm, "cmbOperacaoES").Value = null;
            Assert.Contains("Selecione a operação que está realizando.", Salvar(frm));
            C<UltraCombo>(frm, "cmbOperacaoES").Value = 1;
            Assert.Contains("Informe o(s) item(ns) do pedido.", Salvar(frm));
            frm.Close();

            BancoDeTeste.Executar("UPDATE cliente SET cli_bloqueado_BT = 1 WHERE cli_codigo_IN = 1");
            // A blocked client raises a question. Answering No stops the save.
            Assert.Contains("O Cliente encontra-se com pendência financeira. Deseja continuar ? ", Salvar(Preencher(1, 1, 0), DialogResult.No));
            BancoDeTeste.Executar("UPDATE cliente SET cli_bloqueado_BT = 0, cli_limitecredito_DB = 100 WHERE cli_codigo_IN = 1");
            // 3 × 44.9 = 134.7 is over the limit of 100, so the credit warning appears. Answering
            // No again stops the save.
            Assert.Contains("Atenção!!! O cliente já ultrapassou o seu limite de crédito. Tem certeza que deseja continuar ? ", Salvar(Preencher(1, 3, 0), DialogResult.No));
            // The highest code is still 1 (the seed's order), which proves neither refused save
            // wrote an order.
            Assert.Equal(1, UltimoPedido());

            BancoDeTeste.Executar("UPDATE cliente SET cli_limitecredito_DB = 0 WHERE cli_codigo_IN = 1");
            // 12 units of product 101 exceed its stock of 10, so finalizing warns that stock would
            // go negative. Answering No leaves the order at status 1.
            Salvar(Preencher(1, 12, 0));
            GerarPedido finalizar = Abrir(Acao.Acao_FinalizarPedido, UltimoPedido());
            Assert.Contains(Salvar(finalizar, DialogResult.No), m => m.Contains("está(ão) sem estoque.  Se continuar o estoque ficará negativo."));
            Assert.Equal("1", V("SELECT ped_status_IN FROM pedido WHERE ped_codigo_IN = " + UltimoPedido()));
        }

        [Fact]
        public void FinalizarBaixaEstoqueEGeraFinanceiroEstornarDevolveECopiarEExcluir()
        {
            // 2 × 44.9 + 1 × 129.9 = 219.7, which is the value the financial entry is checked
            // against below, split into 2 installments.
            Salvar(Preencher(1, 2, 1));
            int pedido = UltimoPedido();
            // Finalizing sets status 3 and takes the items out of stock: 101 drops from 10 to 8
            // and 102 from 10 to 9.
            Assert.Contains("Pedido Finalizado.", Salvar(Abrir(Acao.Acao_FinalizarPedido, pedido)));
            Assert.Equal("3", V("SELECT ped_status_IN FROM pedido WHERE ped_codigo_IN = " + pedido));
            Assert.Equal(8.0, Saldo(101));
            Assert.Equal(9.0, Saldo(102));
            Assert.Equal("PED:" + pedido + "|219.7|2", V("SELECT CONCAT(mof_titulo_VC, '|', mof_valor_DB, '|', COUNT(par_codigo_IN)) FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN WHERE mof_pedido_IN = " + pedido));
            // A second finalization of the same order is refused.
            Assert.Contains("O Pedido já encontra-se finalizado.", Salvar(Abrir(Acao.Acao_FinalizarPedido, pedido)));

            // Reversing the finalization brings the status back to 1, returns the stock of 101 to
            // 10, and removes the order's financial entry.
            Assert.Contains("Finalização do pedido Estornada.", Salvar(Abrir(Acao.Acao_Em_FinalizacaoEstornar, pedido)));
            Assert.Equal("1", V("SELECT ped_status_IN FROM pedido WHERE ped_codigo_IN = " + pedido));
            Assert.Equal(10.0, Saldo(101));
            Assert.Equal("0", V("SELECT COUNT(*) FROM movimentacaofinanceira WHERE mof_pedido_IN = " + pedido));

            // The copy is a new order code carrying the same products and quantities.
            Assert.Contains("Cópia realizada com sucesso.", Salvar(Abrir(Acao.CopiarPedido, pedido)));
            int copia = UltimoPedido();
            Assert.NotEqual(pedido, copia);
            Assert.Equal("101|2;102|1", V("SELECT GROUP_CONCAT(CONCAT(ite_produto_IN, '|', ite_quantidade_DB) ORDER BY ite_produto_IN SEPARATOR ';') FROM itempedido WHERE ite_pedido_IN = " + copia));

            // Deleting keeps the row. It sets status 4 and the deleted flag.
            Assert.Contains("Pedido Excluído.", Salvar(Abrir(Acao.Acao_Excluir, copia)));
            Assert.Equal("4|1", V("SELECT CONCAT(ped_status_IN, '|', ped_excluido_BT) FROM pedido WHERE ped_codigo_IN = " + copia));

            // An order with an outgoing invoice is not deleted.
            BancoDeTeste.Executar("INSERT INTO notafiscalsaida (nfs_pedido_IN) VALUES (" + pedido + ")");
            Browser_Pedido lista = new Browser_Pedido();
            lista.Show();
            DataGridView grid = C<DataGridView>(lista, "GridPedidos");
            // The row is found by its code and made current, because the delete button acts on the
            // current row.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Código"].Value.ToString() == pedido.ToString()).Cells[5];
            Assert.Contains("O pedido não poderá ser excluído, pois existe uma NFe de Saída, vinculada a ele.", Tela.Mensagens(() => Tela.Clicar(lista, "btExcluir_Click")));
        }

        [Fact]
        public void PedidoComPendenciaGeraOutroComOQueFaltaAoFinalizar()
        {
            // Orders 3 units, then confirms only 2 while finalizing.
            Salvar(Preencher(1, 3, 0));
            int pedido = UltimoPedido();
            GerarPedido frm = Abrir(Acao.Acao_FinalizarPedido, pedido);
            C<DataGridView>(frm, "GridProduto").Rows[0].Cells["Conf."].Value = 2.0;
            Assert.Contains(Salvar(frm), m => m.Contains("O pedido possui quantidades pendêntes."));
            // The pending quantity becomes a new order, so it now holds the highest code.
            int pendente = UltimoPedido();
            // The original order is finalized (status 3) with 2 conferred. The new order is open
            // (status 1) with the 1 unit still missing.
            Assert.Equal("3|2", V("SELECT CONCAT(ped_status_IN, '|', SUM(ite_conferido_DB)) FROM pedido INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN WHERE ped_codigo_IN = " + pedido));
            Assert.Equal("1|1", V("SELECT CONCAT(ped_status_IN, '|', SUM(ite_quantidade_DB)) FROM pedido INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN WHERE ped_codigo_IN = " + pendente));
        }

        [Fact]
        public void ContribuinteRecebeAliquotasDoProdutoComIPIESTSomados()
        {
            // Client 2 is made an ICMS contributor, and product 101 is given an NCM, 10% IPI, a
            // 40% MVA and the ST flag.
            BancoDeTeste.Executar("UPDATE cliente SET cli_ehcontribuinteicms_BT = 1 WHERE cli_codigo_IN = 2;" +
                "UPDATE produto SET pro_ncm_VC = '61091000', pro_IPI_DB = 10, pro_MVA_DB = 40, pro_possuiST_BT = 1 WHERE pro_codigo_IN = 101");
            GerarPedido frm = Preencher(2, 1, 0);
            DataGridViewRow item = C<DataGridView>(frm, "GridProduto").Rows[0];
            Assert.Equal(0.0, Convert.ToDouble(item.Cells["% PIS"].Value));
            Assert.Equal(0.0, Convert.ToDouble(item.Cells["% COFINS"].Value));
            Assert.Equal(18.0, Convert.ToDouble(item.Cells["% ICMS"].Value));
            Assert.Equal(18.0, Convert.ToDouble(item.Cells["% ICMS ST"].Value));
            Assert.True((bool)item.Cells["ST?"].Value);
            // IPI is 10% of 44.9 = 4.49.
            Assert.Equal("R$ 4,49", C<TextBox>(frm, "txtTotalIPI").Text);
            Assert.Equal("R$ 3,56", C<TextBox>(frm, "txtTotalST").Text);
            // The total is price + IPI + ST: 44.9 + 4.49 + 3.56 = 52.95.
            Assert.Equal("R$ 52,95", C<TextBox>(frm, "txtTotalPedido").Text);
        }

        [Fact]
        public void LoteAcimaDoSaldoDoPedidoOuVencidoERecusadoEOsLotesDaVendaBalcaoReabrem()
        {
            // Stands in for the order's items the lot screen receives: product 102 with 5 units to
            // spread over lots.
            DataTable produtos = new DataTable();
            foreach (string c in new[] { "CodProduto", "sku", "NomeProduto", "Qtd" }) produtos.Columns.Add(c);
            produtos.Rows.Add(102, 2, "CALÇA JEANS", 5);
            // The same checks run once for an order and once for a counter sale (EhVendaBalcao).
            foreach (bool balcao in new[] { false, true })
            {
                InformarLoteSaida frm = new InformarLoteSaida { DTProdutosLote = produtos, CodigoPedido = 1, EhVendaBalcao = balcao };
                frm.Show();
                DataGridView lotes = C<DataGridView>(frm, "GridLotesProdutos");
                DataGridViewRow vencido = lotes.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Lote"].Value.ToString() == "L2025Z");
                DataGridViewRow valido = lotes.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Lote"].Value.ToString() == "L2026A");
                // Makes the cell current before setting its value, as a user does before typing
                // into it.
                Action<DataGridViewRow, int> digitar = (r, q) => { lotes.CurrentCell = r.Cells["Qtd."]; r.Cells["Qtd."].Value = q; };
                // Both 7 and 6 are above the 5 units required, so the screen sets the cell back to
                // 0 each time.
                digitar(valido, 7);
                Assert.Equal("0", valido.Cells["Qtd."].Value.ToString());
                digitar(valido, 6);
                Assert.Equal("0", valido.Cells["Qtd."].Value.ToString());
                // Choosing the lot L2025Z triggers the expiry warning.
                Assert.Contains("ATENÇÃO!!!!!" + Environment.NewLine + "O lote encontra-se vencido.", Tela.Mensagens(() => digitar(vencido, 1)));
                digitar(valido, 4);
                // 4 of the 5 units are assigned, so confirming is refused and Confirmou stays
                // false.
                Assert.Contains("Existem quantidades a serem definidas. Verifique.", Tela.Mensagens(() => Tela.Clicar(frm, "btConfirmar_Click")));
                Assert.False(frm.Confirmou);
                frm.Close();
            }
            // The 4 typed into the valid lot is stored in both the order lot table and the
            // counter-sale lot table, although confirming was refused.
            Assert.Equal("4", V("SELECT itl_quantidade_DB FROM itempedidolote WHERE itl_pedido_IN = 1"));
            Assert.Equal("4", V("SELECT ivl_quantidade_DB FROM itemvendabalcaolote WHERE ivl_venda_IN = 1"));

            // With the order lot rows deleted, the reopened counter-sale screen still shows 4. It
            // reads back the counter-sale lot rows.
            BancoDeTeste.Executar("DELETE FROM itempedidolote");
            InformarLoteSaida reaberto = new InformarLoteSaida { DTProdutosLote = produtos, CodigoPedido = 1, EhVendaBalcao = true };
            reaberto.Show();
            Assert.Equal("4", C<DataGridView>(reaberto, "GridLotesProdutos").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Lote"].Value.ToString() == "L2026A").Cells["Qtd."].Value.ToString());
        }

        [Fact]
        public void OrcamentoGravadoFinalizadoEmPedidoEstornadoEExcluido()
        {
            GerarOrcamento frm = new GerarOrcamento { Acao = Acao.Acao_Novo };
            frm.Show();
            C<UltraCombo>(frm, "cmbCliente").Value = 1;
            C<UltraCombo>(frm, "cmbProduto").Value = 102;
            C<TextBox>(frm, "txtQtd").Text = "2";
            // Product 102 × 2 = 259.8, saved with status 1 and no approved quantity yet.
            Tela.Invocar(frm, "IncluirItem");
            Assert.Contains("Operação Realizada Com Sucesso.", Salvar(frm));
            string orcamento = V("SELECT MAX(orc_codigo_IN) FROM orcamento");
            Assert.Equal("1|1|259.8|102|2|0", V("SELECT CONCAT(orc_status_IN, '|', orc_cliente_IN, '|', orc_valorprodutos_DB, '|', ito_produto_IN, '|', ito_quantidade_DB, '|', ito_quantidadeaprovada_DB) FROM orcamento INNER JOIN itemorcamento ON ito_orcamento_IN = orc_codigo_IN WHERE orc_codigo_IN = " + orcamento));

            // Each step reloads the quote into a new form, as reopening it would.
            frm = new GerarOrcamento();
            frm.Show();
            C<TextBox>(frm, "txtCodigo").Text = orcamento;
            Tela.Invocar(frm, "CarregarOrcamento", long.Parse(orcamento));
            // Nothing approved is refused, even with a freight that makes the total more than zero.
            C<TextBox>(frm, "txtTotalFrete").Text = "R$ 10,00";
            Assert.Contains("Informe a quantidade Aprovada desse orçamento. Coluna => Apr.", Tela.Mensagens(() => Tela.Invocar(frm, "SalvarComo", Acao.Acao_FinalizarOrcamento)));
            C<TextBox>(frm, "txtTotalFrete").Text = "R$ 0,00";
            // Ticking "approve all" fills the approved column. Finalizing then creates an order,
            // and its message starts with "Pedido: ". The question that follows is answered No.
            C<CheckBox>(frm, "chkAprovartodos").Checked = true;
            Assert.Contains(Tela.Mensagens(() => Tela.Invocar(frm, "SalvarComo", Acao.Acao_FinalizarOrcamento), null, t => DialogResult.No), m => m.StartsWith("Pedido: "));
            string pedido = V("SELECT orc_pedido_IN FROM orcamento WHERE orc_codigo_IN = " + orcamento);
            // Finalized quote (status 2), open order (status 1) with the same 259.8 and 2 units.
            Assert.Equal("2|1|259.8|2", V("SELECT CONCAT(orc_status_IN, '|', ped_status_IN, '|', ped_valor_DB, '|', ite_quantidade_DB) FROM orcamento INNER JOIN pedido ON ped_codigo_IN = orc_pedido_IN INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN WHERE orc_codigo_IN = " + orcamento));

            frm = new GerarOrcamento();
            frm.Show();
            Tela.Invocar(frm, "CarregarOrcamento", long.Parse(orcamento));
            // Reversing reopens the quote (status 1) and puts the order it created at status 4.
            Assert.Contains("Operação Realizada Com Sucesso.", Tela.Mensagens(() => Tela.Invocar(frm, "SalvarComo", Acao.Acao_Estornar)));
            Assert.Equal("1|4", V("SELECT CONCAT(orc_status_IN, '|', ped_status_IN) FROM orcamento INNER JOIN pedido ON ped_codigo_IN = " + pedido + " WHERE orc_codigo_IN = " + orcamento));

            frm = new GerarOrcamento();
            frm.Show();
            Tela.Invocar(frm, "CarregarOrcamento", long.Parse(orcamento));
            // Deleting the quote sets its status to 3.
            Tela.Mensagens(() => Tela.Invocar(frm, "SalvarComo", Acao.Acao_Excluir));
            Assert.Equal("3", V("SELECT orc_status_IN FROM orcamento WHERE orc_codigo_IN = " + orcamento));
        }

        [Fact]
        public void BuscaPorNomeDevolveOsProdutosComAQuantidadeDigitada()
        {
            // Adds a second product whose name also contains "CAMISETA", with one active SKU
            // priced 59.9.
            BancoDeTeste.Executar("INSERT INTO produto (pro_codigo_IN, pro_descricao_VC, pro_referencia_CH) VALUES (103, 'CAMISETA GOLA V', 'CAM003');" +
                "INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_custo_DB, pct_preco_DB, pct_ativo_BT) VALUES (103, 1, 1, 25, 59.9, 1)");
            GerarPedido frm = Preencher(1, 0, 0);
            C<UltraCombo>(frm, "cmbProduto").Text = "CAMISETA";
            // Pressing Enter (char 13) in the product combo with text that matches several
            // products opens a search window. The second argument receives that window, which here
            // lists 2 rows and returns 2 units of CAM003.
            Tela.Mensagens(() => Tela.Invocar(frm, "cmbProduto_KeyPress", null, new KeyPressEventArgs((char)13)), busca =>
            {
                DataGridView produtos = C<DataGridView>(busca, "GridProdutos");
                Assert.Equal(2, produtos.Rows.Count);
                produtos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Ref."].Value.ToString() == "CAM003").Cells["Qtd"].Value = 2;
                Tela.Invocar(busca, "btConfirmar_Click", null, EventArgs.Empty);
            });
            DataGridViewRow item = C<DataGridView>(frm, "GridProduto").Rows.Cast<DataGridViewRow>().Single();
            // Preencher(1, 0, 0) added nothing, so the grid holds only this item. Its price prints
            // as "59,9" because the value is formatted with a comma decimal separator.
            Assert.Equal("103|2|59,9", item.Cells["Código"].Value + "|" + item.Cells["Qtd."].Value + "|" + item.Cells["Preço"].Value);
            // 2 × 59.9 = 119.80.
            Assert.Equal("R$ 119,80", C<TextBox>(frm, "txtTotalPedido").Text);

            // A name only one product holds loads that product, which is then added.
            C<UltraCombo>(frm, "cmbProduto").Text = "GOLA";
            Tela.Mensagens(() => Tela.Invocar(frm, "cmbProduto_KeyPress", null, new KeyPressEventArgs((char)13)));
            Assert.Equal("103", C<TextBox>(frm, "txtCodigoProduto").Text);
            C<TextBox>(frm, "txtQtd").Text = "1";
            Tela.Mensagens(() => Tela.Clicar(frm, "btAdicionarItem_Click"));
            // One more unit of 103: 3 × 59.9 = 179.70.
            Assert.Equal("R$ 179,70", C<TextBox>(frm, "txtTotalPedido").Text);
        }

        [Fact]
        public void AbasDaListaEORomaneioDeSeparacao()
        {
            // Two orders: 2 units of 101, then 12 units of 101 with 1 of 102.
            Salvar(Preencher(1, 2, 0));
            Salvar(Preencher(1, 12, 1));
            Browser_Pedido lista = new Browser_Pedido();
            lista.Show();
            Tela.Invocar(lista, "CriarGridPedidoXProdutos", false);
            DataGridView produtos = C<DataGridView>(lista, "GridPedidoXEstoque");
            Assert.Equal(4, produtos.Rows.Count);
            Assert.Equal("Pedido: 17", C<Label>(lista, "lblQtdPedido").Text);
            // Switching to the product listing and rebuilding the same grid shows 2 rows instead
            // of 4.
            C<RadioButton>(lista, "optListagemDeProdutos").Checked = true;
            Tela.Invocar(lista, "CriarGridPedidoXProdutos", false);
            Assert.Equal(2, produtos.Rows.Count);

            Tela.Invocar(lista, "CriarGridAProduzir");
            DataGridViewRow camiseta = C<DataGridView>(lista, "GridProdutoXEstoque").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Refência"].Value.ToString() == "CAM001");
            // 16 units of CAM001 are on orders: this test's 2 + 12, plus 2 on orders it did not
            // create. Stock is 10, so 16 − 10 = 6 must be produced.
            Assert.Equal("16|10|6", camiseta.Cells["Quantidade"].Value + "|" + camiseta.Cells["Saldo"].Value + "|" + camiseta.Cells["Produzir"].Value);
            Tela.Invocar(lista, "CriarGridSugestaoProducao");
            Assert.Single(C<DataGridView>(lista, "GridSugestaoProducao").Rows);

            Tela.Invocar(lista, "MontarGraficoPizzaStatusPedido");
            // The first slice of the status chart equals the sum of open (status 1) order values,
            // compared to 2 decimal places.
            Assert.Equal(Convert.ToDouble(BancoDeTeste.Valor("SELECT SUM(ped_valor_DB) FROM pedido WHERE ped_status_IN = 1")),
                C<System.Windows.Forms.DataVisualization.Charting.Chart>(lista, "chartStatusPedido").Series[0].Points[0].YValue, 2);

            int pedido = UltimoPedido();
            // Builds the picking list for the latest order into the temp folder. The file
            // ROMANEIO_<order>.pdf is checked at the end of the test.
            Assert.True(new BrasaTec.PDF.GerarEtiquetaCorreio().GerarRomaneiro_Separacao(pedido, System.IO.Path.GetTempPath()));

            // Picking orders for an invoice: the ticked ones come back.
            Browser_Pedido escolha = new Browser_Pedido { GerarArquivoNFe = true };
            escolha.Show();
            DataGridView pedidos = C<DataGridView>(escolha, "GridPedidos");
            // Column 0 is the tick box of the row.
            pedidos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Código"].Value.ToString() == pedido.ToString()).Cells[0].Value = true;
            Tela.Clicar(escolha, "btConfirmar_Click");
            Assert.True(escolha.Confirmou);
            // DTPedidosNFe holds exactly one row, the ticked order.
            Assert.Equal(pedido.ToString(), escolha.DTPedidosNFe.Rows.Cast<DataRow>().Single()["Pedido"].ToString());
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ROMANEIO_" + pedido + ".pdf")));
        }

        [Fact]
        public void ImagemDoProdutoAbrePeloMenuDaGradeDeItens()
        {
            string arquivo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "erp_sku1.png");
            // A 20 × 10 PNG is written to the temp folder and registered as the active image of
            // SKU 1 of product 101, so the width read back must be 20.
            using (var imagem = new System.Drawing.Bitmap(20, 10)) imagem.Save(arquivo, System.Drawing.Imaging.ImageFormat.Png);
            BancoDeTeste.Executar("INSERT INTO imagemprodutocortamanho (fpc_produtocortamanho_IN, fpc_produto_IN, fpc_imagem_VC, fpc_ativo_CH) VALUES (1, 101, '" + arquivo + "', 'SIM')");
            GerarPedido frm = Preencher(1, 1, 0);
            Tela.Clicar(frm, "mnuVisualizarImagemDoProduto_Click");
            Form janela = Tela.Abertas().Single(f => f is BrasaTec.Forms.ExibirImagemProduto.ImagemProduto);
            Assert.Equal("REF.:CAM001", C<Label>(janela, "lblReferencia").Text);
            Assert.Equal(20, C<PictureBox>(janela, "pctImagemSKU").Image.Width);
        }

        [Fact]
        public void VendaDiretaSemMovimentarEstoqueFinalizaEGeraOFinanceiroAoGravar()
        {
            GerarPedido frm = Preencher(1, 1, 0);
            // A direct sale that does not move stock is finalized as it is saved.
            C<CheckBox>(frm, "chkVendaDireta").Checked = true;
            C<CheckBox>(frm, "chkMovimentaEstoque").Checked = false;
            Assert.Contains("Venda Direta Gravada Com Sucesso.", Salvar(frm));
            int pedido = UltimoPedido();
            // Status 3 and the direct-sale flag set. The financial entry is the single item's
            // 44.9, and the stock of 101 stays at 10.
            Assert.Equal("3|1", V("SELECT CONCAT(ped_status_IN, '|', ped_vendadireta_BT) FROM pedido WHERE ped_codigo_IN = " + pedido));
            Assert.Equal("44.9", V("SELECT CONCAT(mof_valor_DB) FROM movimentacaofinanceira WHERE mof_pedido_IN = " + pedido));
            Assert.Equal(10.0, Saldo(101));
        }

        /// <summary>The list with this order ticked, its printer named in the file pArquivo.</summary>
        private static Browser_Pedido ListaComImpressora(int pPedido, string pArquivo, string pImpressora)
        {
            // The printer name is written as ASCII bytes into pArquivo.
            BrasaTec.Util.UtilGeral.GravarArquivo(pArquivo, System.Text.Encoding.ASCII.GetBytes(pImpressora));
            Browser_Pedido lista = new Browser_Pedido();
            lista.Show();
            DataGridView pedidos = C<DataGridView>(lista, "GridPedidos");
            DataGridViewRow linha = pedidos.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Código"].Value.ToString() == pPedido.ToString());
            // The order is ticked in column 0 and also made the current row, so both the
            // ticked-order actions and the current-order actions reach it.
            linha.Cells[0].Value = true;
            pedidos.CurrentCell = linha.Cells["Código"];
            return lista;
        }

        [Fact]
        public void RomaneioDosMarcadosVaiAImpressoraEPoeEmSeparacao()
        {
            Salvar(Preencher(1, 2, 0));
            int pedido = UltimoPedido();
            Browser_Pedido lista = ListaComImpressora(pedido, @"C:\Torvelia\Print_Packing.txt", "SEPARACAO");
            // Clears recorded printouts so that only this click's output is counted.
            Saida.Limpar();
            // The click shows no message and sends exactly one printout to the printer named in
            // Print_Packing.txt.
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(lista, "btImprimirTermicaCodBarras_Click")));
            Assert.Single(Saida.Impressos("SEPARACAO"));
            // Printing the picking list moves the order to status 2.
            Assert.Equal("2", V("SELECT ped_status_IN FROM pedido WHERE ped_codigo_IN = " + pedido));
        }

        [Fact]
        public void ImprimirMandaORomaneioDe80ColunasDoPedidoAtual()
        {
            Salvar(Preencher(1, 2, 0));
            Browser_Pedido lista = ListaComImpressora(UltimoPedido(), @"C:\Torvelia\Print_PEDIDO.txt", "PEDIDO80");
            Saida.Limpar();
            // The print button sends one printout to the printer named in Print_PEDIDO.txt, again
            // with no message.
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(lista, "btImprimir_Click")));
            Assert.Single(Saida.Impressos("PEDIDO80"));
        }
    }
}

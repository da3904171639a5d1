/*
 * Drives the counter-sale screen Venda_Rapida and its serial-number dialog through the Tela
 * helper. It calls private handlers by name, types into named controls and collects every message
 * shown, then checks the outcome in the database through BancoDeTeste. Each test starts from a
 * recreated database that holds counter client 3, with ERP_SERVICOS pointing to a local address.
 * Most tests open the cash register before showing the screen, because otherwise the screen
 * reports the register closed. The helpers chain in a user's order: Abrir shows the form, Item
 * adds a product, Pagar fills a payment box and Salvar saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Forms.Estoque;
using BrasaTec.Forms.VendaRapida;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Erp.Tests
{
    /// <summary>The sales counter (Venda_Rapida) and its serial-number dialog (EntradaNumeroRegistro).</summary>
    public class VendaBalcaoTestes : IDisposable
    {
        /// <summary>
        /// These are the forms open when the test began. Dispose closes only forms opened after
        /// that, inside Tela.Mensagens, so a message box raised while closing is captured instead
        /// of blocking.
        /// </summary>
        readonly List<Form> _Antes;

        public VendaBalcaoTestes()
        {
            BancoDeTeste.Recriar();
            Environment.SetEnvironmentVariable("ERP_SERVICOS", "http://127.0.0.1:8095");
            // Client 3 is flagged as the counter client, and a new sale starts with it, as the
            // first test checks by name.
            BancoDeTeste.Executar("INSERT INTO cliente (cli_codigo_IN, cli_nome_VC, cli_razao_VC, cli_ehvendabalcao_BT) VALUES (3, 'CONSUMIDOR FINAL', 'CONSUMIDOR FINAL', 1)");
            _Antes = Tela.Abertas();
        }

        public void Dispose()
        {
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        private static T C<T>(object pForm, string pNome)
        {
            return Tela.Campo<T>(pForm, pNome);
        }

        private static double N(string pSQL)
        {
            // The single value of the query is converted to double, so counts and flags compare
            // against plain numbers such as 1 or 89.8.
            return Convert.ToDouble(BancoDeTeste.Valor(pSQL));
        }

        private static void AbrirCaixa()
        {
            // Inserts one open-register row for bank 1 with 50 as its opening amount. Without such
            // a row the screen reports "O caixa encontra-se fechado."
            BancoDeTeste.Executar("INSERT INTO aberturafechamentocaixa (afc_banco_IN, afc_dataabertura_DT, afc_valorabertura_DB) VALUES (1, NOW(), 50)");
        }

        /// <summary>The screen as the tree opens it: its Load starts a new sale with the counter client.</summary>
        private static Venda_Rapida Abrir(List<string> pMensagens = null, int pVenda = 0)
        {
            // CodigoVenda is set before Show, so Load opens that saved sale; 0 starts a new sale
            // instead.
            Venda_Rapida frm = new Venda_Rapida { CodigoVenda = pVenda };
            // Every confirmation raised during Load is answered Yes. The messages are copied out
            // only when the caller passes a list.
            List<string> m = Tela.Mensagens(() => frm.Show(), null, t => DialogResult.Yes);
            if (pMensagens != null) pMensagens.AddRange(m);
            return frm;
        }

        private static void Tecla(Form pForm, string pHandler, char pTecla)
        {
            // The handler is called directly with a KeyPressEventArgs, so '\r' acts as Enter
            // without needing focus or a real keystroke.
            Tela.Invocar(pForm, pHandler, null, new KeyPressEventArgs(pTecla));
        }

        /// <summary>Seller 1, then the product typed in the reference box with its size and quantity, added.</summary>
        private static void Item(Venda_Rapida pFrm, string pReferencia, double pQtd)
        {
            C<TextBox>(pFrm, "txtVendedor").Text = "1";
            // The seller is confirmed with Enter before the product is chosen.
            Tecla(pFrm, "txtVendedor_KeyPress", '\r');
            C<ComboBox>(pFrm, "cmbTabelaPreco").SelectedIndex = 1;
            C<TextBox>(pFrm, "txtReferencia").Text = pReferencia;
            Tela.Mensagens(() => Tecla(pFrm, "txtReferencia_KeyPress", '\r'));
            UltraCombo tam = C<UltraCombo>(pFrm, "cmbTam");
            // The first size is picked, then AfterCloseUp runs as if the list had just been
            // closed, so size-dependent fields load before the quantity is typed.
            tam.SelectedIndex = 0;
            Tela.Invocar(pFrm, "cmbTam_AfterCloseUp", null, EventArgs.Empty);
            C<TextBox>(pFrm, "txtQtd").Text = pQtd.ToString();
            // The add button's messages are captured so a refusal cannot block the test.
            Tela.Mensagens(() => Tela.Clicar(pFrm, "btAdiconar_Click"));
        }

        private static void Pagar(Venda_Rapida pFrm, string pCaixa, string pValor)
        {
            C<TextBox>(pFrm, pCaixa).Text = pValor;
            // Typing into the box alone does not recompute anything. CalcularTotalPago updates the
            // total paid and the change box.
            Tela.Invocar(pFrm, "CalcularTotalPago");
        }

        private static List<string> Salvar(Venda_Rapida pFrm, Action<Form> pAoAbrir = null)
        {
            // Confirmations during saving are answered No. pAoAbrir sees each form that opens,
            // such as Troco.
            return Tela.Mensagens(() => Tela.Clicar(pFrm, "btSalvar_Click"), pAoAbrir, t => DialogResult.No);
        }

        private static double Saldo(int pProduto)
        {
            // Entries ('E') add to the balance and every other type subtracts; IFNULL gives 0 when
            // there are no movements. Product 101 starts at 10 in the seed, which the tests read
            // as 10, then 8 after a sale of two.
            return N("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) FROM movimentacaoestoque WHERE mov_produto_IN = " + pProduto);
        }

        /// <summary>A saved sale of two CAM001 (stock already out), as Save leaves it.</summary>
        private static int VendaGravada()
        {
            // Inserts a finished sale of 89.8 = 2 × 44.9, paid fully in cash, for client 3, seller
            // 1 and warehouse 1.
            BancoDeTeste.Executar("INSERT INTO vendabalcao (ved_cliente_IN, ved_vendedor_IN, ved_caixa_IN, ved_datainclusao_DT, ved_valorprodutos_DB, ved_valorliquido_DB, " +
                "ved_valorpago_DB, ved_valordinheiro_DB, ved_qtdprodutos_DB, ved_armazem_IN, ved_finalizada_BT) VALUES (3, 1, 1, NOW(), 89.8, 89.8, 89.8, 89.8, 2, 1, 1)");
            int venda = Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(ved_codigo_IN) FROM vendabalcao"));
            // One item row, and below one stock exit of 2, is written per SKU of product 101.
            // Later tests expect a single grid row and a balance of 8, which rests on the seed
            // having one SKU.
            BancoDeTeste.Executar("INSERT INTO itemvendabalcao (ive_venda_IN, ive_produto_IN, ive_cor_IN, ive_tamanho_IN, ive_quantidade_DB, ive_preco_DB, ive_totalitem_DB, ive_vtex_SKU_IN) " +
                "SELECT " + venda + ", 101, pct_cor_IN, pct_tamanho_IN, 2, 44.9, 89.8, pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = 101");
            BancoDeTeste.Executar("INSERT INTO movimentacaoestoque (mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT) " +
                "SELECT 101, pct_codigo_IN, 1, 'S', 2, NOW() FROM produtocortamanho WHERE pct_produto_IN = 101");
            return venda;
        }

        /// <summary>Product 103, which controls registration numbers, with IMEI1 and IMEI2 in stock in warehouse 1 and IMEI3 with none.</summary>
        private static int ProdutoComRegistro()
        {
            BancoDeTeste.Executar("INSERT INTO produto (pro_codigo_IN, pro_descricao_VC, pro_referencia_CH, pro_ncm_VC, pro_controlanumeroregistro_BT) VALUES (103, 'CELULAR', 'CEL003', '85171231', 1)");
            // The new SKU copies product 101's colour and size at price 900. The lookup on the
            // next line takes the first value, so it expects exactly one SKU.
            BancoDeTeste.Executar("INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_preco_DB, pct_ativo_BT) SELECT 103, pct_cor_IN, pct_tamanho_IN, 900, 1 FROM produtocortamanho WHERE pct_produto_IN = 101");
            int sku = Convert.ToInt32(BancoDeTeste.Valor("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = 103"));
            foreach (string imei in new[] { "IMEI1", "IMEI2", "IMEI3" })
                BancoDeTeste.Executar("INSERT INTO produto_registro (rep_IMEI_REGISTRO_VC, rep_produto_IN) VALUES ('" + imei + "', 103)");
            // Only IMEI1 and IMEI2 get an entry of 1 in warehouse 1. IMEI3 is registered but has
            // no stock.
            BancoDeTeste.Executar("INSERT INTO movimentacaoestoque (mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT, mov_numeroregistro_VC) VALUES " +
                "(103, " + sku + ", 1, 'E', 1, NOW(), 'IMEI1'), (103, " + sku + ", 1, 'E', 1, NOW(), 'IMEI2')");
            return sku;
        }

        [Fact]
        public void VendaEmDinheiroGravaItensEstoqueFinanceiroETroco()
        {
            AbrirCaixa();
            Venda_Rapida frm = Abrir();
            Assert.Equal("CONSUMIDOR FINAL", C<TextBox>(frm, "txtBuscarCliente").Text);
            Item(frm, "CAM001", 2);
            Pagar(frm, "txtValorDinheiro", "100");
            // Two items at 44.90 make 89.80, so paying 100 leaves 10.20 as change.
            Assert.Equal("R$ 10,20", C<TextBox>(frm, "txtValorTroco").Text);
            string troco = null;
            // The Troco form opened during saving is captured, and its amount is formatted with N2
            // to compare against the on-screen change.
            List<string> m = Salvar(frm, f => { if (f is Troco) troco = ((Troco)f).ValorTroco.ToString("N2"); });
            Assert.Contains("Venda finalizada com sucesso.", m);
            Assert.Equal("10,20", troco);

            int venda = Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(ved_codigo_IN) FROM vendabalcao"));
            Assert.Equal(venda.ToString(), C<TextBox>(frm, "txtNumeroVenda").Text);
            Assert.Equal(1, N("SELECT ved_finalizada_BT FROM vendabalcao WHERE ved_codigo_IN = " + venda));
            Assert.Equal(89.8, N("SELECT ved_valorliquido_DB FROM vendabalcao WHERE ved_codigo_IN = " + venda));
            Assert.Equal(2, N("SELECT SUM(ive_quantidade_DB) FROM itemvendabalcao WHERE ive_venda_IN = " + venda));
            // Stock of product 101 falls from 10 to 8.
            Assert.Equal(8, Saldo(101));
            // The settled instalments linked to the sale must add up to its net 89.8, compared to
            // two decimal places.
            Assert.Equal(89.8, N("SELECT SUM(par_valorliquido_DB) FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE par_baixado_BT = 1 AND mof_vendabalcao_IN = " + venda), 2);
        }

        [Fact]
        public void CartaoParceladoGeraTitulosDaAdministradoraLiquidosDaTaxa()
        {
            AbrirCaixa();
            Venda_Rapida frm = Abrir();
            Item(frm, "CAL002", 1);
            C<TextBox>(frm, "txtValorCartao").Text = "129,90";
            // Inside the card dialog, 2 instalments are set, added and confirmed. After the dialog
            // closes, the total paid has to be recomputed before saving.
            Tela.Mensagens(() => Tela.Invocar(frm, "InformarDadosCartao"), f =>
            {
                C<NumericUpDown>(f, "numParcelas").Value = 2;
                Tela.Clicar(f, "btAdicionar_Click");
                Tela.Clicar(f, "btConfirmar_Click");
            });
            Tela.Invocar(frm, "CalcularTotalPago");
            Assert.Contains("Venda finalizada com sucesso.", Salvar(frm));
            int venda = Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(ved_codigo_IN) FROM vendabalcao"));
            // One card-instalment row is written per instalment.
            Assert.Equal(2, N("SELECT COUNT(*) FROM parcelacartaovendabalcao WHERE pca_venda_IN = " + venda));
            // VISA takes 2.5 %: each instalment of 64,95 is recorded less its fee of 1,62.
            Assert.Equal(126.66, N("SELECT SUM(par_valorliquido_DB) FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_titulo_VC LIKE 'VISA VED%' AND mof_vendabalcao_IN = " + venda), 2);
        }

        [Fact]
        public void VendaAbertaPeloNumeroECanceladaDevolveEstoque()
        {
            AbrirCaixa();
            int venda = VendaGravada();
            // Stock is already out before the screen opens, so the cancellation below can be seen
            // returning it.
            Assert.Equal(8, Saldo(101));
            Venda_Rapida frm = Abrir(null, venda);
            Assert.Equal("VENDA FINALIZADA", C<Label>(frm, "lblStatus").Text);
            Assert.Single(C<DataGridView>(frm, "GridProdutos").Rows.Cast<DataGridViewRow>());
            // The cancellation prompt is answered Yes. Afterwards the balance is back from 8 to 10
            // and the sale is flagged excluded.
            List<string> m = Tela.Mensagens(() => Tela.Clicar(frm, "btExcluir_Click"), null, t => DialogResult.Yes);
            Assert.Contains("Cancelamento realizado com sucesso.", m);
            Assert.Equal(10, Saldo(101));
            Assert.Equal(1, N("SELECT ved_excluido_BT FROM vendabalcao WHERE ved_codigo_IN = " + venda));
        }

        [Fact]
        public void NfceDaVendaGuardaChaveEPdf()
        {
            AbrirCaixa();
            string sefaz = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "erp-sefaz-vendabalcao");
            Environment.SetEnvironmentVariable("ERP_SEFAZ", sefaz);
            // ERP_SEFAZ points to a temp folder that is deleted first, so no file from an earlier
            // run is present.
            if (System.IO.Directory.Exists(sefaz)) System.IO.Directory.Delete(sefaz, true);
            int venda = VendaGravada();
            Venda_Rapida frm = Abrir(null, venda);
            // Printing opens the report-type dialog, which is confirmed with its default choice;
            // every prompt is answered Yes.
            Tela.Mensagens(() => Tela.Clicar(frm, "btImprimir_Click"), f => { if (f is TipoRelatorioVenda) Tela.Clicar(f, "btConfirmar_Click"); }, t => DialogResult.Yes);
            string chave = Convert.ToString(BancoDeTeste.Valor("SELECT ved_chaveeletronica_VC FROM vendabalcao WHERE ved_codigo_IN = " + venda));
            Assert.Equal(44, chave.Length);
            Assert.Equal("65", chave.Substring(20, 2));
            // On a freshly recreated database this is the first NFC-e issued, so it gets number 1.
            Assert.Equal(1, N("SELECT ved_numeronfce_IN FROM vendabalcao WHERE ved_codigo_IN = " + venda));
            Assert.Equal("2", Convert.ToString(BancoDeTeste.Valor("SELECT glo_valor_VC FROM global WHERE glo_codigo_IN = 1015")));
            // The DANFE as WebClient writes it (folders C:/Torvelia/Sefaz/NFCe under MONO_IOMAP).
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine("C:", "Torvelia", "Sefaz", "NFCe", "ENVIO_" + chave + ".pdf")));

            // Cancelling it, with the justification closed unconfirmed, leaves the sale on the screen.
            frm = Abrir(null, venda);
            Tela.Mensagens(() => Tela.Clicar(frm, "btExcluir_Click"), null, t => DialogResult.Yes);
            Assert.Equal(venda.ToString(), C<TextBox>(frm, "txtNumeroVenda").Text);
            Assert.True(C<Button>(frm, "btExcluir").Enabled);
            Assert.Equal(0, N("SELECT ved_excluido_BT FROM vendabalcao WHERE ved_codigo_IN = " + venda));
        }

        [Fact]
        public void PreVendaGravaSemEstoqueNemFinanceiro()
        {
            // Setting global row 1042 to '1' turns the save into a pre-sale, as the message and
            // flags below show.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1042");
            AbrirCaixa();
            Venda_Rapida frm = Abrir();
            Item(frm, "CAM001", 1);
            Assert.Contains("Pré-Venda realizada com sucesso.", Salvar(frm));
            Assert.Equal(1, N("SELECT ved_prevenda_BT FROM vendabalcao ORDER BY ved_codigo_IN DESC LIMIT 1"));
            Assert.Equal(0, N("SELECT ved_finalizada_BT FROM vendabalcao ORDER BY ved_codigo_IN DESC LIMIT 1"));
            // No stock movement is written, so the balance stays at 10.
            Assert.Equal(10, Saldo(101));
            Assert.Equal("PRÉ-VENDA EM ABERTO", C<Label>(frm, "lblStatus").Text);
        }

        [Fact]
        public void RegistrosForaDoEstoqueOuDeOutraVendaRecusadosEContadosPorSku()
        {
            int sku = ProdutoComRegistro();
            // Sale 50 is finished and already holds IMEI2, so the dialog must refuse that number
            // as tied to another sale.
            BancoDeTeste.Executar("INSERT INTO vendabalcao (ved_codigo_IN, ved_cliente_IN, ved_datainclusao_DT, ved_finalizada_BT) VALUES (50, 3, NOW(), 1)");
            BancoDeTeste.Executar("INSERT INTO vendabalcao_registro (nrv_vendabalcao_IN, nrv_produto_IN, nrv_sku_IN, nrv_numeroregistro_VC) VALUES (50, 103, " + sku + ", 'IMEI2')");
            DataTable produtos = new DataTable();
            // These are the columns the dialog reads. The single row asks for one registration
            // number for product 103's SKU.
            foreach (string c in new[] { "Produto", "Referencia", "Sku", "Qtd", "NomeProduto", "Item" }) produtos.Columns.Add(c);
            produtos.Rows.Add(103, "CEL003", sku, 1, "CELULAR", 1);
            EntradaNumeroRegistro frm = new EntradaNumeroRegistro { Armazem = 1, BuscarNumeroRegistro = true, DTProdutos = produtos, DTProdutosGrid = new DataTable() };
            frm.Show();
            DataGridView grid = C<DataGridView>(frm, "GridProdutos");
            // DoEvents lets the grid bind and select its first row before any number is typed.
            Application.DoEvents();
            Assert.NotNull(grid.CurrentRow);
            TextBox numero = C<TextBox>(frm, "txtNumeroRegistro");
            // informar types a number and runs IncluirRegistro, returning the messages shown; an
            // empty list means the number was accepted.
            Func<string, List<string>> informar = n => { numero.Text = n; return Tela.Mensagens(() => Tela.Invocar(frm, "IncluirRegistro")); };
            // The order matters. IMEI3 has no balance, IMEI2 is tied to sale 50, IMEI1 is accepted
            // and counted, and a second IMEI1 is refused because the item's quantity of 1 is
            // already reached.
            Assert.Contains("O Nº Registro não possui saldo no armazem selecionado.", informar("IMEI3"));
            Assert.Contains("O Nº Registro IMEI2 está vinculado a venda Nº: 50", informar("IMEI2"));
            Assert.Empty(informar("IMEI1"));
            Assert.Equal(1, Convert.ToInt32(grid.Rows[0].Cells["Qtd.Registros"].Value));
            Assert.Contains("O Total de registros para o item já foi informado.", informar("IMEI1"));
        }

        [Fact]
        public void CaixaFechadoSemItensPagamentoMenorEstoqueCurtoRecusados()
        {
            List<string> m = new List<string>();
            // The screen still opens without an open register, but Load reports it closed. Opening
            // the register and pressing New then starts the sale.
            Venda_Rapida frm = Abrir(m);
            Assert.Contains("O caixa encontra-se fechado.", m);
            AbrirCaixa();
            Tela.Mensagens(() => Tela.Clicar(frm, "btNovo_Click"));
            C<TextBox>(frm, "txtVendedor").Text = "1";
            Tecla(frm, "txtVendedor_KeyPress", '\r');
            Assert.Contains("Informe no mínimo um produto para venda.", Salvar(frm));
            Item(frm, "CAM001", 2);
            // Paying 50 against a total of 89.80 is refused as a mismatch.
            Pagar(frm, "txtValorDinheiro", "50");
            Assert.Contains("O total pago não confere com o total da venda.", Salvar(frm));
            // A quantity of 11 exceeds the 10 in stock. CalculaTotalProdutos raises the total to
            // 11 × 44.90 = 493.90, which the 600 payment covers, so the stock check is what
            // refuses the save.
            C<DataGridView>(frm, "GridProdutos").Rows[0].Cells["Qtd."].Value = 11;
            Tela.Invocar(frm, "CalculaTotalProdutos");
            Pagar(frm, "txtValorDinheiro", "600");
            Assert.Contains(Salvar(frm), t => t.StartsWith("Existem itens sem estoque suficiente"));
            // None of the refused saves wrote a sale numbered above 1.
            Assert.Equal(0, N("SELECT COUNT(*) FROM vendabalcao WHERE ved_codigo_IN > 1"));
        }

        [Fact]
        public void DescontoAcimaDaPermissaoZerado()
        {
            AbrirCaixa();
            // Removes, from every user, the VENDA permission with reference DESCONTO_10.
            BancoDeTeste.Executar("DELETE FROM permissaosusuario WHERE pus_permissao_IN IN (SELECT per_codigo_IN FROM permissao WHERE per_programa_CH = 'VENDA' AND per_referencia_CH = 'DESCONTO_10')");
            Venda_Rapida frm = Abrir();
            Item(frm, "CAM001", 2);
            C<TextBox>(frm, "txtDescontoPerTotal").Text = "5";
            // Without that permission, 5 % is still accepted silently: 5 % of 89.80 is 4.49.
            Assert.Empty(Tela.Mensagens(() => Tela.Invocar(frm, "ValidarDesconto")));
            Assert.Equal("R$ 4,49", C<TextBox>(frm, "txtValorDesconto").Text);
            // The amount is reset before trying 8 %, so the zero checked afterwards shows the
            // refusal cleared it.
            C<TextBox>(frm, "txtValorDesconto").Text = "R$ 0,00";
            C<TextBox>(frm, "txtDescontoPerTotal").Text = "8";
            Assert.Contains("Não possui permissão para o desconto.", Tela.Mensagens(() => Tela.Invocar(frm, "ValidarDesconto")));
            Assert.Equal("R$ 0,00", C<TextBox>(frm, "txtValorDesconto").Text);
        }

        [Fact]
        public void BuscaPorReferenciaSkuUnicaECodigoDeBarrasCarregamCorETamanho()
        {
            AbrirCaixa();
            // Gives product 101's SKU both a SKU reference and a barcode, so each search below
            // resolves to that one SKU.
            BancoDeTeste.Executar("UPDATE produtocortamanho SET pct_referenciasku_VC = 'CAM001-UN', pct_codbarras_VC = '7891000000011' WHERE pct_produto_IN = 101");
            Venda_Rapida frm = Abrir();
            C<ComboBox>(frm, "cmbTabelaPreco").SelectedIndex = 1;
            C<TextBox>(frm, "txtBuscarProduto").Text = "CAM001-UN";
            // A unique match on the SKU reference fills in the product description and keeps the
            // results list hidden.
            Tela.Mensagens(() => Tela.Invocar(frm, "CarregaBuscaProduto"));
            Assert.False(C<DataGridView>(frm, "GridBuscaProduto").Visible);
            Assert.Equal("CAMISETA BÁSICA", C<TextBox>(frm, "txtBuscarProduto").Text);

            C<TextBox>(frm, "txtReferencia").Text = "7891000000011";
            // A barcode typed into the reference box loads the size and price directly, with no
            // messages.
            List<string> m = Tela.Mensagens(() => Tecla(frm, "txtReferencia_KeyPress", '\r'));
            Assert.Empty(m);
            Assert.Equal("*UN", C<UltraCombo>(frm, "cmbTam").Text);
            Assert.Equal("R$ 44,90", C<TextBox>(frm, "txtPrecoVenda").Text);
        }

        [Fact]
        public void SemArmazemDoPdvNovaVendaRecusada()
        {
            AbrirCaixa();
            // With global row 3081 removed, Load refuses the new sale with a message naming that
            // parameter.
            BancoDeTeste.Executar("DELETE FROM global WHERE glo_codigo_IN = 3081");
            List<string> m = new List<string>();
            Abrir(m);
            Assert.Contains("Entre em contato com suporte. Parametro: 3081", m);
        }

        /// <summary>Picks the row pTexto of a list with the arrow keys and Enter, as a user does.</summary>
        private static void EscolherPeloTeclado(Control pLista, string pTexto)
        {
            // SendKeys goes to the focused control of the active window, which is why callers
            // Activate the form first.
            pLista.Focus();
            // Down is pressed at most three times, stopping when the text matches; Enter follows
            // regardless, so if the row is not found, the current row is chosen.
            for (int i = 0; i < 3 && pLista.Text != pTexto; i++) SendKeys.SendWait("{DOWN}");
            SendKeys.SendWait("{ENTER}");
            // Ten DoEvents rounds let the queued key messages and their handlers run before
            // returning.
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        [Fact]
        public void PrecoDoCadastroComCorETamanhoEscolhidosPeloTeclado()
        {
            AbrirCaixa();
            // Adds a second SKU for product 101 (colour 1, size 2) priced 59.9, so the price has
            // to come from the chosen colour and size.
            BancoDeTeste.Executar("INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_custo_DB, pct_preco_DB, pct_ativo_BT) VALUES (101, 1, 2, 20, 59.9, 1)");
            Venda_Rapida frm = Abrir();
            frm.Activate();
            C<ComboBox>(frm, "cmbTabelaPreco").SelectedIndex = 1;
            C<TextBox>(frm, "txtReferencia").Text = "CAM001";
            Tela.Mensagens(() => Tecla(frm, "txtReferencia_KeyPress", '\r'));
            // The colour is chosen by keyboard so its own handlers run, as they would for a user.
            EscolherPeloTeclado(C<UltraCombo>(frm, "cmbCor"), "PT");
            C<UltraCombo>(frm, "cmbTam").Text = "M";
            Tecla(frm, "cmbTam_KeyPress", '\r');
            // Formatting with "C" keeps the expected price in the current culture's currency
            // format.
            Assert.Equal(59.9.ToString("C"), C<TextBox>(frm, "txtPrecoVenda").Text);
        }

        [Fact]
        public void TabelaDePrecoEscolhidaPeloTecladoDaOPrecoDoProduto()
        {
            AbrirCaixa();
            // Price table 1 gets its own price of 39.9 for product 101, which must replace the
            // 44.90 SKU price once that table is chosen.
            BancoDeTeste.Executar("INSERT INTO tabelaprecoproduto (tpp_tabelapreco_IN, tpp_produto_IN, tpp_preco_DB) VALUES (1, 101, 39.9)");
            Venda_Rapida frm = Abrir();
            frm.Activate();
            EscolherPeloTeclado(C<ComboBox>(frm, "cmbTabelaPreco"), "VAREJO");
            C<TextBox>(frm, "txtReferencia").Focus();
            // Focus moves to the reference box and messages are pumped, so leaving the list
            // commits its choice before the reference is typed.
            Application.DoEvents();
            C<TextBox>(frm, "txtReferencia").Text = "CAM001";
            Tela.Mensagens(() => Tecla(frm, "txtReferencia_KeyPress", '\r'));
            C<UltraCombo>(frm, "cmbTam").Text = "*UN";
            Tecla(frm, "cmbTam_KeyPress", '\r');
            Assert.Equal(39.9.ToString("C"), C<TextBox>(frm, "txtPrecoVenda").Text);
        }

        [Fact]
        public void ClienteBuscadoDuasVezesListadoEVendaFechaComSair()
        {
            AbrirCaixa();
            Venda_Rapida frm = Abrir();
            DataGridView clientes = C<DataGridView>(frm, "GridBuscaCliente");
            // Two successive searches check that the results list refreshes. Each time, the first
            // row's code is stored in the search box's Tag.
            foreach (string nome in new[] { "MARIA", "LOJA" })
            {
                C<TextBox>(frm, "txtBuscarCliente").Text = nome;
                Tecla(frm, "txtBuscarCliente_KeyPress", '\r');
                Assert.True(clientes.Visible);
                Assert.StartsWith(nome, clientes.Rows[0].Cells["Nome Cliente"].Value.ToString());
                Assert.Equal(clientes.Rows[0].Cells["Cod."].Value.ToString(), C<TextBox>(frm, "txtBuscarCliente").Tag);
            }
            Tela.Mensagens(() => Tela.Clicar(frm, "btSair_Click"));
            // Exit closes the form, and closing disposes it.
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void SaidaDaVendaMostraNoEstoqueOSaldoDepoisDela()
        {
            AbrirCaixa();
            Venda_Rapida frm = Abrir();
            Item(frm, "CAM001", 2);
            Pagar(frm, "txtValorDinheiro", "89,80");
            Assert.Contains("Venda finalizada com sucesso.", Salvar(frm));
            BrasaTec.Forms.Principal.Browser_Estoque estoque = new BrasaTec.Forms.Principal.Browser_Estoque { MovimentarProdutos = true };
            estoque.Show();
            C<UltraCombo>(estoque, "cmbArmazem").Value = 1;
            C<TextBox>(estoque, "txtBuscarPor").Text = "CAM001";
            // Warehouse 1 and reference CAM001 are set, then Enter on the handler lists the
            // product's movements.
            Tela.Mensagens(() => Tela.Invocar(estoque, "txtReferencia_KeyPress", null, new KeyPressEventArgs('\r')));
            // The last movement row is the sale's exit: 2 out and 8 left, which is the balance
            // after the sale. The cells hold doubles, hence 2d and 8d.
            DataGridViewRow saida = C<DataGridView>(estoque, "GridMovimentacao").Rows.Cast<DataGridViewRow>().Last();
            Assert.Equal(2d, saida.Cells["Saída"].Value);
            Assert.Equal(8d, saida.Cells["Estoque"].Value);
        }

        [Fact]
        public void RomaneioDe80ColunasDaVendaVaiAImpressora()
        {
            AbrirCaixa();
            int venda = VendaGravada();
            // Writes the text BALCAO to the file at that path before the screen opens; the print
            // job is then expected under that name.
            BrasaTec.Util.UtilGeral.GravarArquivo(@"C:\Torvelia\Print_PDV.txt", System.Text.Encoding.ASCII.GetBytes("BALCAO"));
            Venda_Rapida frm = Abrir(null, venda);
            // Clears the recorded output, so only this print is counted.
            Saida.Limpar();
            // Romaneio is chosen in the report-type dialog and confirmed. No message may appear,
            // and exactly one job must be recorded for BALCAO.
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(frm, "btImprimir_Click"), f =>
            {
                if (f is TipoRelatorioVenda) { C<RadioButton>(f, "rbRomaneio").Checked = true; Tela.Clicar(f, "btConfirmar_Click"); }
            }));
            Assert.Single(Saida.Impressos("BALCAO"));
        }
    }
}

/*
 * Event handlers for the main window's menus, toolbar buttons and navigation tree, nearly all of
 * which open another form non-modally. Most follow one pattern: ask a new AcessoADados.Usuario
 * whether the current user holds a screen/action right through VerificaPermissao, switch to the
 * wait cursor, build the form, set any mode property such as CompraProduto, MovimentarProdutos or
 * TipoRelatorio, call Show and restore the default cursor. Many wrap this in a try/catch that only
 * restores the cursor. A few read global settings by numeric code to choose between forms or
 * modes. treeView1_DoubleClick maps the caption of the node selected in tvMenu to these handlers
 * and openers, and the file also holds the backup button and a public routine that applies
 * database updates.
 */
namespace BrasaTec.Forms.Principal
{
    using System;
    using System.Windows.Forms;

    public partial class Principal : Form
    {
        /// <summary>
        /// Takes no action when raised.
        /// </summary>
        private void txtDataHora_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the e-mail sending form with no permission check and no cursor change; every click
        /// creates and shows a fresh, non-modal instance.
        /// </summary>
        private void emailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var g = new Email.Envio_Email();
            g.Show();
        }

        /// <summary>
        /// Unlike btCompra_Click, this path always opens the purchase browser with CompraProduto
        /// set to true and never consults global setting 1019; the tree node "Compra de Produtos"
        /// routes here.
        /// </summary>
        private void mnuCompraProdutos_Click(object sender, EventArgs e)
        {
            // Each opener builds a fresh Usuario object and asks VerificaPermissao for a screen
            // key and an action key; only a true result proceeds, and a false result leaves the
            // method with nothing further done here.
            if (new AcessoADados.Usuario().VerificaPermissao("COMPRA", "ACESSO"))
            {
                // The wait cursor covers only the form's construction and the Show call; Show is
                // non-modal and returns at once, so the cursor goes back to default as soon as the
                // new window is displayed.
                Cursor = Cursors.WaitCursor;
                // A new browser instance is created per click, so repeated clicks open several
                // independent windows.
                var g = new Browser_Compra();
                g.CompraProduto = true;
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void mnuPrincipal_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Gated by the ANALISEGRAFICA screen with the PEDIDO action, while
        /// mnuAnaliseProdutos_Click opens the same AnaliseGrafica_Compras form under the PRODUTO
        /// action, so a user may reach the form through one entry and be refused through the other.
        /// </summary>
        private void mnuAnaliseRankingDeProdutos_Click(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("ANALISEGRAFICA", "PEDIDO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new AnaliseGrafica_Compras();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the bordero browser under the BORDERO right; btControleFactoring_Click opens the
        /// same form, and the tree node "Controle de Factoring" routes to this method.
        /// </summary>
        private void mnuBorderoCheques_Click(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("BORDERO", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Browser_Bordero();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes the main window itself rather than any child form.
        /// </summary>
        private void sairToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void fluxoDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the cash open/close form under FLUXO_CAIXA; the tree node "Fluxo de Caixa" routes
        /// here, while btFluxoCaixa_Click opens the same form inside a try/catch that restores the
        /// cursor.
        /// </summary>
        private void fluxoDeCaixaToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("FLUXO_CAIXA", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Abrir_Fechar_Caixa();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btPedidos_Click(object sender, EventArgs e)
        {
            // Exceptions reset the cursor and are otherwise swallowed, so a failure after it is set
            // does not leave the wait cursor showing.
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    // Global setting 1018 selects which order browser opens: the exact string "1"
                    // picks the VTex order browser, and any other value, including an empty or
                    // different string, picks the standard Browser_Pedido. The lookup is made on
                    // every click.
                    if (new AcessoADados.Global().RetornarValorPorCodigo(1018) == "1")
                    {
                        var g = new VTex_Browser_Pedido();
                        g.Show();
                    }
                    else
                    {
                        var i = new Browser_Pedido();
                        i.Show();
                    }

                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btEstoque_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("MOV_ESTOQUE", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Estoque();
                    // True opens the stock browser in product mode;
                    // entradaDeMatériaPrimaToolStripMenuItem_Click opens the same browser with
                    // false, under the same MOV_ESTOQUE right.
                    g.MovimentarProdutos = true;
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btFaccao_Click(object sender, EventArgs e)
        {
            // Opens the faction order browser under the PEDIDOFACCAO right, with no try/catch
            // around it.
            if (new AcessoADados.Usuario().VerificaPermissao("PEDIDOFACCAO", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Browser_PedidoFaccao();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btCompra_Click(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("COMPRA", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Browser_Compra();
                g.CompraProduto = true;
                // CompraProduto starts true and is switched off only when global setting 1019 is
                // exactly "1"; a value of "0" or "" keeps it true. The flag is settled before
                // Show, so the form has its final value when it loads.
                if (new AcessoADados.Global().RetornarValorPorCodigo(1019) == "1")
                {
                    g.CompraProduto = false;
                }

                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btCreditoCliente_Click(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("CREDITOCLIENTE", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Browser_Credito();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btNFe_Click(object sender, EventArgs e)
        {
            // This NF-e file generator is gated by PEDIDO_PRODUCAO, the same key the order
            // browsers use, so a user holding order access also passes this check.
            if (new AcessoADados.Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new BrasaTec.Forms.NFe_EmissorGratuito.GerarArquivoNFe();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btNFCe_Click(object sender, EventArgs e)
        {
            // The quick-sale form is gated by VENDA_RAPIDA with ACESSO; AbrirTelaProcurarVendasPDV
            // uses the same screen key with the PROCURAR action.
            if (new AcessoADados.Usuario().VerificaPermissao("VENDA_RAPIDA", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new BrasaTec.Forms.VendaRapida.Venda_Rapida();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btCheques_Click(object sender, EventArgs e)
        {
            if (new AcessoADados.Usuario().VerificaPermissao("CHEQUE", "ACESSO"))
            {
                Cursor = Cursors.WaitCursor;
                var g = new Browser_Cheque();
                g.Show();
                Cursor = Cursors.Default;
            }
        }

        private void btFluxoCaixa_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("FLUXO_CAIXA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Abrir_Fechar_Caixa();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btConsignacaoProdutos_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the permission check or form construction is swallowed after
                // the cursor is reset, so the user sees no error and no form.
                if (new AcessoADados.Usuario().VerificaPermissao("CONSIGNACAO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Consignacao.Browser_Consignacao();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btControleFactoring_Click(object sender, EventArgs e)
        {
            try
            {
                // Same target form and right as mnuBorderoCheques_Click, here with exception
                // handling that restores the cursor.
                if (new AcessoADados.Usuario().VerificaPermissao("BORDERO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Bordero();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuManutencaoProduto_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PRODUTO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_ManutencaoProduto();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btAnaliseProdutos_Click(object sender, EventArgs e)
        {
            try
            {
                // Two checks stack here: this one needs ANALISEGRAFICA/PEDIDO, then
                // AbrirProdutosVendidos checks PRODUTOSVENDIDOS/ACESSO, so the report opens only
                // when both return true. The inner method already resets the cursor, and the line
                // after the call resets it again.
                if (new AcessoADados.Usuario().VerificaPermissao("ANALISEGRAFICA", "PEDIDO"))
                {
                    Cursor = Cursors.WaitCursor;
                    AbrirProdutosVendidos();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// AbrirProdutosVendidos, AbrirCategoriasMaisVendidas and AbrirCurvaABC all open
        /// GerarAnaliseDeVendas under the PRODUTOSVENDIDOS right and differ only in the
        /// TipoRelatorio value set before Show; this one selects SemGrido.
        /// </summary>
        private void AbrirProdutosVendidos()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PRODUTOSVENDIDOS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Forms.AnaliseDeVendas.GerarAnaliseDeVendas();
                    g.TipoRelatorio = Forms.AnaliseDeVendas.EnuTipoRelatorio.SemGrido;
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirCategoriasMaisVendidas()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PRODUTOSVENDIDOS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Forms.AnaliseDeVendas.GerarAnaliseDeVendas();
                    // Category variant of the same analysis form, reached from the tree node
                    // "Categorias Mais Vendidas".
                    g.TipoRelatorio = Forms.AnaliseDeVendas.EnuTipoRelatorio.Categoria;
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirConfirugacaNCM()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("CONF_NCM", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new NCM.Browser_NCM();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirContasBancarias()
        {
            try
            {
                // The permission key is written with a space, "CONTAS BANCARIAS", as is "TOTAL
                // EXPRESS" further down, unlike the underscore-joined keys elsewhere.
                if (new AcessoADados.Usuario().VerificaPermissao("CONTAS BANCARIAS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new ContasBancarias.Browser_ContasBancarias();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirCurvaABC()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PRODUTOSVENDIDOS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Forms.AnaliseDeVendas.GerarAnaliseDeVendas();
                    // ABC curve variant of the same analysis form, reached from the tree node
                    // "Curva ABC".
                    g.TipoRelatorio = Forms.AnaliseDeVendas.EnuTipoRelatorio.ABC_Vendas;
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AlterarCategoriaEmLote()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("ALTERARCATEGORIALOTE", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    // Opens the batch category update form under ALTERARCATEGORIALOTE; the tree
                    // node "Alterar Categorias Em Lote" routes here.
                    var g = new Forms.AtualizaCategoriasEmLote.AtualizaCategoriasEmLote();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Three entries open the returns/exchange browser under DEVOLUCAO_TROCA: this menu item,
        /// btDevolucao_Troca_Click and devoluçãoToolStripMenuItem_Click, the last being the one the
        /// tree node "Devolução ou Troca" calls.
        /// </summary>
        private void mnuDevolucao_Troca_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("DEVOLUCAO_TROCA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Devolucao();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btDevolucao_Troca_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("DEVOLUCAO_TROCA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Devolucao();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuAnaliseProdutos_Click(object sender, EventArgs e)
        {
            try
            {
                // Same form as mnuAnaliseRankingDeProdutos_Click but checked with the PRODUTO
                // action; the tree node "Gráfico de Produtos" routes here.
                if (new AcessoADados.Usuario().VerificaPermissao("ANALISEGRAFICA", "PRODUTO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new AnaliseGrafica_Compras();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void entradaDeMatériaPrimaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("MOV_ESTOQUE", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Estoque();
                    // False selects the raw-material mode of Browser_Estoque; the tree nodes
                    // "Lançar Estoque de Matéria-Prima" and "EstoqueMateriaPrima" both land here.
                    g.MovimentarProdutos = false;
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens e-commerce orders, guarded by the PEDIDO_PRODUCAO permission.
        /// </summary>
        private void mnuPedidosVtex_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    // Always opens the VTex browser, whatever global setting 1018 holds; only
                    // btPedidos_Click consults that setting. The tree node "Pedidos E-Commerce"
                    // routes here.
                    var g = new VTex_Browser_Pedido();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void devoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("DEVOLUCAO_TROCA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Devolucao();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuImportarNotaFiscaDeEntrada_Click(object sender, EventArgs e)
        {
            try
            {
                // Incoming invoice import browser, gated by IMPORTARNOTAFISCALENTRADA; the tree
                // node "Nota Fiscal de Entrada" routes here.
                if (new AcessoADados.Usuario().VerificaPermissao("IMPORTARNOTAFISCALENTRADA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_NotaFiscalentrada();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Public entry that runs the database update routine. Any exception is reported in a
        /// message box showing its message under a caption asking the user to contact support, and
        /// is not rethrown, so callers continue whether or not the update succeeded.
        /// </summary>
        public void VERIFICA_ATUALIZACAO_BANCO_DE_DADOS()
        {
            try
            {
                new AcessoADados.AtualizarBD().QueryAtualizacaoBD();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ENTRE EM CONTATO COM O SUPORTE.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // Global setting 1025 supplies the folder prefix; it is concatenated as is, so the
                // value needs its own trailing directory separator for the file to sit inside that
                // folder.
                var value = new AcessoADados.Global().RetornarValorPorCodigo(1025);
                // The file name comes from today's date in the current culture's default string
                // form: slashes become underscores and the first ten characters are kept, so a
                // dd/MM/yyyy culture turns "dd/MM/yyyy 00:00:00" into "Backup_dd_MM_yyyy.zip". A
                // date string shorter than ten characters makes Substring throw, which lands in
                // the catch below.
                var text = (value) + "Backup_" + DateTime.Today.Date.ToString().Replace("/", "_").Substring(0, 10) + ".zip";
                // An existing file with today's name skips the backup entirely and shows no
                // message.
                if (!System.IO.File.Exists(text))
                {
                    var g = new Backup_Torvelia();
                    // The backup form receives the current login, taken from the shared Ambiente
                    // instance, before it is opened.
                    g.Login = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
                    // ShowDialog blocks until the backup form closes, so Sucesso is read only
                    // after it has finished; nothing is shown when it reports failure.
                    g.ShowDialog();
                    if (g.Sucesso)
                    {
                        MessageBox.Show("*** O BACKUP FOI REALIZADO COM SUCESSO. ***" + Environment.NewLine + Environment.NewLine + "*** OBRIGADO POR AGUARDAR. ***", "TORVELIA - Backup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, including a failing settings lookup or name build, is shown with its
                // message, and the backup is not retried.
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void mnuCategoria_Click(object sender, EventArgs e)
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("CATEGORIA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_Categorias();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void CarregarBrowserAdministradoraFinanceira()
        {
            try
            {
                // Financial administrator browser under ADMINISTRADORAFINANCEIRA; the tree node
                // "Administradora Financeira" routes here.
                if (new AcessoADados.Usuario().VerificaPermissao("ADMINISTRADORAFINANCEIRA", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Browser_AdministradoraFinanceira();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void CarregaBrowserConfiguracaoES()
        {
            try
            {
                if (new AcessoADados.Usuario().VerificaPermissao("CONFIGURACAOES", "ACESSO"))
                {
                    // Unlike the other openers, this one sets the default cursor before
                    // constructing the form, so no wait cursor appears while Browser_OperacaoES is
                    // built.
                    Cursor = Cursors.Default;
                    var g = new Browser_OperacaoES();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirTelaCorreios()
        {
            try
            {
                // Correios SIGEP WEB screen under the SIGEPWEB right; btCorreios_Click and the
                // tree node "Correios - SIGEP WEB" both call this.
                if (new AcessoADados.Usuario().VerificaPermissao("SIGEPWEB", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Forms.SIGEP.SIGEP_WEB();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirTelaTotalExpress()
        {
            try
            {
                // Total Express integration screen, reached from the tree node "Integração
                // Transp.".
                if (new AcessoADados.Usuario().VerificaPermissao("TOTAL EXPRESS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new Forms.TotalExpress.TotalExpress();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void btCorreios_Click(object sender, EventArgs e)
        {
            AbrirTelaCorreios();
        }

        private void treeView1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dispatches a double-click on the tvMenu tree to the opener for the selected node,
        /// matching the node's visible caption exactly, case and accents included. Each caption
        /// test is an independent if, but one string equals at most one literal, so only one branch
        /// runs per click; a caption that matches none does nothing.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no node selected, SelectedNode is null and this line throws; the empty
                // catch at the end swallows that and any exception from the called handler, so a
                // failing open shows nothing to the user.
                var value2 = tvMenu.SelectedNode.Text.ToString();
                if (value2 == "Categoria")
                {
                    // The tree's sender and event args are forwarded unchanged to the click
                    // handlers.
                    mnuCategoria_Click(sender, e);
                }

                if (value2 == "Empresa")
                {
                    empresaToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Cor")
                {
                    mnuCadCor_Click(sender, e);
                }

                if (value2 == "Tamanho")
                {
                    mnuCadTamanho_Click(sender, e);
                }

                if (value2 == "Usuários")
                {
                    usuáriosToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Controle de Usuários")
                {
                    controleDeUsuárioToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Lançar Estoque de Produto")
                {
                    btEstoque_Click(sender, e);
                }

                if (value2 == "Lançar Estoque de Matéria-Prima")
                {
                    entradaDeMatériaPrimaToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Forma de Pagamento")
                {
                    AbrirFormaDePagamento();
                }

                if (value2 == "Condição de Pagamento")
                {
                    AbrirCondicaoPagamento();
                }

                // Both "Cliente" and "Clientes" lead to btCliente_Click.
                if (value2 == "Cliente")
                {
                    btCliente_Click(sender, e);
                }

                if (value2 == "Compra de Produtos")
                {
                    mnuCompraProdutos_Click(sender, e);
                }

                if (value2 == "Pedido de Venda")
                {
                    btPedido_Click(sender, e);
                }

                if (value2 == "Pedidos E-Commerce")
                {
                    mnuPedidosVtex_Click(sender, e);
                }

                if (value2 == "Fluxo de Caixa")
                {
                    fluxoDeCaixaToolStripMenuItem_Click_1(sender, e);
                }

                // The literal holds a single backslash between the two names, written as \\ in C#,
                // so the node caption must contain exactly one backslash there.
                if (value2 == "Contas a Pagar\\Contas a Receber")
                {
                    btFinanceiro_Click(sender, e);
                }

                if (value2 == "Controle de Facção")
                {
                    mnuPedidoFaccao_Click(sender, e);
                }

                // The pipe characters are part of the caption text, not separators.
                if (value2 == "Control. Dublagem|Corte|Prensa")
                {
                    mnuProducaoBojo_Click(sender, e);
                }

                if (value2 == "Nota Fiscal Eletrônica")
                {
                    saídaToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Produto")
                {
                    btProduto_Click(sender, e);
                }

                if (value2 == "Materia - Prima")
                {
                    btMateriaPrima_Click(sender, e);
                }

                if (value2 == "Ficha-Técnica")
                {
                    btFichaTecnica_Click(sender, e);
                }

                if (value2 == "Clientes")
                {
                    btCliente_Click(sender, e);
                }

                if (value2 == "Fornecedor")
                {
                    fornecedoresToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Vendedor")
                {
                    vendedorToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Bancos-Caixa")
                {
                    bancosToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Manutenção de Produtos")
                {
                    mnuManutencaoProduto_Click(sender, e);
                }

                // The unaccented "Analise de Produtos" and the accented "Análise de Produtos"
                // further down both call btAnaliseProdutos_Click, so either spelling of the
                // caption works.
                if (value2 == "Analise de Produtos")
                {
                    btAnaliseProdutos_Click(sender, e);
                }

                if (value2 == "Tabela de Preço")
                {
                    mnuTabelaDePreco_Click(sender, e);
                }

                if (value2 == "Transportadora")
                {
                    mnuTransportadora_Click(sender, e);
                }

                // Shares its target with "Lançar Estoque de Matéria-Prima", opening the stock
                // browser in raw-material mode.
                if (value2 == "EstoqueMateriaPrima")
                {
                    entradaDeMatériaPrimaToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Consultar Estoque de Matéria - Prima")
                {
                    consultarToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Consultar Estoque de Produto")
                {
                    consultarEstoqueProdutoToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Compra de Matéria - Prima")
                {
                    mnuCompraMateriaPrima_Click(sender, e);
                }

                if (value2 == "Nota Fiscal de Entrada")
                {
                    mnuImportarNotaFiscaDeEntrada_Click(sender, e);
                }

                if (value2 == "Devolução ou Troca")
                {
                    devoluçãoToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Consignado")
                {
                    consignacaoToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Orçamento")
                {
                    mnuOrcamento_Click(sender, e);
                }

                if (value2 == "Venda Balcão")
                {
                    vendaRapidaToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Controle de Cheque")
                {
                    chequesToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Boleto Bancário")
                {
                    btEmitirBoleto_Click(sender, e);
                }

                if (value2 == "Lançamento de Crédito Cliente")
                {
                    créditoClienteToolStripMenuItem_Click(sender, e);
                }

                if (value2 == "Controle de Factoring")
                {
                    mnuBorderoCheques_Click(sender, e);
                }

                if (value2 == "Análise de Produtos")
                {
                    btAnaliseProdutos_Click(sender, e);
                }

                if (value2 == "Globais")
                {
                    mnuParametros_Click(sender, e);
                }

                if (value2 == "Gráfico de Vendas")
                {
                    mnuAnalisePedido_Click(sender, e);
                }

                if (value2 == "Gráfico de Financeiro")
                {
                    mnuFaturamentoXDespessas_Click(sender, e);
                }

                if (value2 == "Gráfico de Produtos")
                {
                    mnuAnaliseProdutos_Click(sender, e);
                }

                if (value2 == "Configuração E-S")
                {
                    CarregaBrowserConfiguracaoES();
                }

                if (value2 == "Administradora Financeira")
                {
                    CarregarBrowserAdministradoraFinanceira();
                }

                if (value2 == "Natureza Financeira")
                {
                    AbrirNaturezaFinanceira();
                }

                // Caption contains a single backslash between the two report names.
                if (value2 == "Produtos Vendidos \\ Sem Giro")
                {
                    AbrirProdutosVendidos();
                }

                if (value2 == "Curva ABC")
                {
                    AbrirCurvaABC();
                }

                if (value2 == "Categorias Mais Vendidas")
                {
                    AbrirCategoriasMaisVendidas();
                }

                if (value2 == "Alterar Categorias Em Lote")
                {
                    AlterarCategoriaEmLote();
                }

                if (value2 == "Procurar Vendas (PDV)")
                {
                    AbrirTelaProcurarVendasPDV();
                }

                if (value2 == "Controle de Validade")
                {
                    AbrirControleDeValidade();
                }

                if (value2 == "Estoque entre armazens")
                {
                    AbrirConsultaEntreArmazens();
                }

                if (value2 == "Abrir Caixa")
                {
                    AbrirCaixa();
                }

                if (value2 == "Fechar Caixa")
                {
                    FecharCaixa();
                }

                if (value2 == "Correios - SIGEP WEB")
                {
                    AbrirTelaCorreios();
                }

                if (value2 == "Integração Transp.")
                {
                    AbrirTelaTotalExpress();
                }

                if (value2 == "Contas Bancárias")
                {
                    AbrirContasBancarias();
                }

                if (value2 == "Consultar Preço Produto")
                {
                    AbrirConsultaDePreco();
                }

                if (value2 == "Marca")
                {
                    AbrirCadastroDeMarca();
                }

                if (value2 == "Vendas por vendedor")
                {
                    AbrirVendasPorVendedor();
                }

                if (value2 == "Configuração NCM")
                {
                    AbrirConfirugacaNCM();
                }

                if (value2 == "Controle de Ordem de Serviço")
                {
                    AbrirOrdemDeServico();
                }

                if (value2 == "Inutilizar Nota Eletrônica")
                {
                    AbrirInutilizarNotaEletronica();
                }

                if (value2 == "Controle de Inventário")
                {
                    AbrirControleDeInventario();
                }
                if (value2 == "SINTEGRA")
                {
                    AbrirSintegra();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the SINTEGRA form from the dllSintegra library without a permission check or
        /// cursor change; any exception during construction or Show is discarded silently.
        /// </summary>
        private void AbrirSintegra()
        {
            try
            {
                dllSintegra.frmSintegra _frmSintegra = new dllSintegra.frmSintegra();

                _frmSintegra.Show();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inventory control browser under CONTROLE_INVENTARIO; no wait cursor is shown and no
        /// try/catch surrounds it, so an exception here propagates to the caller, which on the
        /// tree-view path is the empty catch in treeView1_DoubleClick.
        /// </summary>
        private void AbrirControleDeInventario()
        {
            if (new AcessoADados.Usuario().VerificaPermissao("CONTROLE_INVENTARIO", "ACESSO"))
            {
                var g = new Browser_ControleDeInventario();
                g.Show();
            }
        }

        private void AbrirOrdemDeServico()
        {
            try
            {
                // Service order browser under CONTROLE_OS; the tree node "Controle de Ordem de
                // Serviço" routes here.
                if (new AcessoADados.Usuario().VerificaPermissao("CONTROLE_OS", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new BrasaTec.Forms.ControleOS.Browser_ControleOS();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the salesperson commission report. Users holding
        /// VENDABALCAO/ACESSOCOMPLETORELATORIOVENDEDOR get it with Vendedor 0; others get it
        /// restricted to the salesperson linked to their login, and are refused when none is
        /// linked.
        /// </summary>
        private void AbrirVendasPorVendedor()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The report form is built before the check, so on refusal this instance is
                // dropped without ever being shown.
                var g = new ComissaoDeVendedor();
                var vendedor = 0;
                // The third argument false is passed to VerificaPermissao for this check only;
                // every other check in this file uses the two-argument form.
                if (!new AcessoADados.Usuario().VerificaPermissao("VENDABALCAO", "ACESSOCOMPLETORELATORIOVENDEDOR", false))
                {
                    // Fills vendedor through ref with the salesperson code tied to the current
                    // user; the next line treats 0 as no salesperson linked.
                    new AcessoADados.Vendedor().RetornaroVendedorPorCodigoDeUsuario(ref vendedor);
                    if (vendedor == 0)
                    {
                        // The cursor is reset before the message box, so it is not left as a wait
                        // cursor while the box is up and after the early return.
                        Cursor = Cursors.Default;
                        MessageBox.Show("Só é possível acessar esse relatório o usuário que possui um vendedor vinculado.", "Controle", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // Example: a user without full access whose login is linked to salesperson 7 opens
                // the report with Vendedor 7; a user with full access opens it with Vendedor 0,
                // since the lookup is skipped. RelatorioParaVendedor is set to true in both cases.
                g.Vendedor = vendedor;
                g.RelatorioParaVendedor = true;
                g.Show();
                Cursor = Cursors.Default;
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens NF-e number invalidation with a wait cursor but without a VerificaPermissao gate;
        /// exceptions reset the cursor and are discarded.
        /// </summary>
        private void AbrirInutilizarNotaEletronica()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var g = new InutilizarNFe.InutilizarNFe();
                g.Show();
                Cursor = Cursors.Default;
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirConsultaDePreco()
        {
            try
            {
                // Price lookup form under CONSULTADEPRECO; the tree node "Consultar Preço Produto"
                // routes here.
                if (new AcessoADados.Usuario().VerificaPermissao("CONSULTADEPRECO", "ACESSO"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new ConsultarProduto.ConsultarPrecoProduto();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        private void AbrirTelaProcurarVendasPDV()
        {
            try
            {
                // Gated by VENDA_RAPIDA with the PROCURAR action rather than ACESSO, so searching
                // past PDV sales is checked separately from opening quick sale.
                if (new AcessoADados.Usuario().VerificaPermissao("VENDA_RAPIDA", "PROCURAR"))
                {
                    Cursor = Cursors.WaitCursor;
                    var g = new ProcurarVendaRapida();
                    g.Show();
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }
    }
}

/*
 * Main window: it builds a navigation tree of modules from database data and opens each module's
 * form on request. On load it first runs VERIFICA_ATUALIZACAO_BANCO_DE_DADOS, then HabilitaModulos
 * fills tvMenu. That method adds fixed category and item nodes, adds one extra item for each
 * recognised row returned by Global.RetornaModulosAtivos, and enables some toolbar buttons on the
 * way. The Enabled state of btNFCe and btFaccao set during that pass is read again later in the
 * same pass. Most remaining handlers open one non-modal form after Usuario.VerificaPermissao
 * approves a module/action pair, with a wait cursor shown while the form is built. Cash opening
 * and closing read a numeric setting through Global, refuse a second open or close reported for
 * the same day, and show a modal dialog.
 */
using BrasaTec.AcessoADados;
using System;
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    public partial class Principal : Form
    {
        /// <summary>
        /// Only builds the designer controls. tvMenu stays empty and the toolbar buttons keep their
        /// designer state until the Load handler runs HabilitaModulos.
        /// </summary>
        public Principal()
        {
            // Creates tvMenu and the buttons such as btNFCe and btFaccao. HabilitaModulos reads
            // and writes these controls, so this call must come first.
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first loaded, and the order of steps matters.
        /// VERIFICA_ATUALIZACAO_BANCO_DE_DADOS runs before HabilitaModulos queries the active
        /// modules. ExpandAll runs last because it only expands nodes that already exist; calling
        /// it before HabilitaModulos would leave every category collapsed.
        /// </summary>
        private void Principal_Load(object sender, EventArgs e)
        {
            // Runs before any menu query. Any exception it throws reaches the Load event before
            // the tree is built.
            VERIFICA_ATUALIZACAO_BANCO_DE_DADOS();
            // Fills tvMenu and sets the Enabled state of several toolbar buttons in a single pass
            // over the active-module rows.
            HabilitaModulos();
            // Opens the root and every category node, so all items are visible without clicks,
            // including the Produção branch when it was kept.
            tvMenu.ExpandAll();
        }

        #region EVENTOS DO FORM
        #region Evento MnuItem_Click

        #region Habilita modulos

        /// <summary>
        /// Adds nodes to tvMenu without clearing it first, so a second call would append a second
        /// root with a full copy of the children. The structure has three layers. First come fixed
        /// categories and items. Then each row from RetornaModulosAtivos is matched by its
        /// prp_nome_VC text and may add one node and enable a button. Last come the Produção
        /// removal check and the two user items. Nodes get only display text, so a node's identity
        /// here is its label.
        /// </summary>
        private void HabilitaModulos()
        {
            // dt starts as null and is filled through the ref parameter of RetornaModulosAtivos.
            // The foreach below reads dt.Rows with no check, so that call must leave a DataTable
            // in dt.
            DataTable dt = null;
            // This Global instance is used only to load the module rows. The parameter lookup
            // further down creates its own instance.
            Global dados = new Global();
            // The rows loaded here drive every optional menu entry and every button enabled in the
            // loop below.
            dados.RetornaModulosAtivos(ref dt);


            //TORVELIA ERP
            TreeNode tnParent = tvMenu.Nodes.Add("TORVELIA ERP");

            // Only the root gets an explicit ImageIndex. The child nodes keep the default of -1,
            // so the TreeView's own ImageIndex decides their icon.
            tnParent.ImageIndex = 0;

            // The eleven category nodes are added in this fixed order, which is the order shown
            // under the root. Produção may be removed again after the loop if no production row
            // enabled btFaccao.
            TreeNode tnCadastro = tnParent.Nodes.Add("Cadastro");
            TreeNode tnEstoque = tnParent.Nodes.Add("Estoque");
            TreeNode tnCompra = tnParent.Nodes.Add("Compra");
            TreeNode tnComercial = tnParent.Nodes.Add("Comercial");
            TreeNode tnCaixa = tnParent.Nodes.Add("Caixa");
            TreeNode tnServico = tnParent.Nodes.Add("Serviço");
            TreeNode tnFinanceiro = tnParent.Nodes.Add("Financeiro");
            TreeNode tnProducao = tnParent.Nodes.Add("Produção");
            TreeNode tnNFE = tnParent.Nodes.Add("NFe");
            // The pipe is plain label text. Nothing in this method splits or parses it.
            TreeNode tnRelatorios = tnParent.Nodes.Add("Análise Gráfica|Relatórios");
            TreeNode tnConfiguracao = tnParent.Nodes.Add("Parâmetros");

            //Cadastro
            TreeNode tnEmpresa = tnCadastro.Nodes.Add("Empresa");
            // tnEmpresa is reused as a holder for each new Cadastro item, and only the Nodes.Add
            // side effect matters. Empresa, Cor, Tamanho and Marca stay first. Loop items follow
            // them, and Usuários and Controle de Usuários close the list.
            tnEmpresa = tnCadastro.Nodes.Add("Cor");
            tnEmpresa = tnCadastro.Nodes.Add("Tamanho");
            tnEmpresa = tnCadastro.Nodes.Add("Marca");

            //Estoque
            TreeNode tnMovEstoque = tnEstoque.Nodes.Add("Lançar Estoque de Produto");

            //Compra
            TreeNode tnNCompra = tnCompra.Nodes.Add("Compra de Produtos");

            //Comercial
            TreeNode tnPedidoVenda = tnComercial.Nodes.Add("Pedido de Venda");

            // The returned text is compared to "1" exactly. A value such as "01", " 1" or "true"
            // leaves the E-commerce node out. This lookup runs once per tree build, so changing
            // the parameter only takes effect the next time the tree is built.
            if(new Global().RetornarValorPorCodigo(1018) == "1") // caso o parametro 1018 seja "1" exibe nó Pedidos E-commerce
            {
                // Comercial holds only Pedido de Venda at this point, and the loop adds items
                // later. So when this node is present it is always the second Comercial item.
                tnPedidoVenda = tnComercial.Nodes.Add("Pedidos E-Commerce");
            }            

            //Caixa
            TreeNode tnFluxoCaixa = tnCaixa.Nodes.Add("Fluxo de Caixa");

            //Financeiro
            TreeNode tnContasPagarReceber = tnFinanceiro.Nodes.Add("Contas a Pagar\\Contas a Receber");

            //Servico
            TreeNode tnServOS = tnServico.Nodes.Add("Controle de Ordem de Serviço");

            //NFE
            TreeNode tnNfe = tnNFE.Nodes.Add("Nota Fiscal Eletrônica");
            // The NFe items are all fixed and never depend on the module rows. Only this method's
            // order of Add calls sets their order in the menu.
            tnNfe = tnNFE.Nodes.Add("Configuração E-S");
            tnNfe = tnNFE.Nodes.Add("Configuração NCM");
            tnNfe = tnNFE.Nodes.Add("Inutilizar Nota Eletrônica");
            tnNfe = tnNFE.Nodes.Add("SINTEGRA");

            //Relatorios
            TreeNode tnGrafico = tnRelatorios.Nodes.Add("Gráfico de Vendas");
            // All ten report items are fixed and none depends on RetornaModulosAtivos. The
            // category therefore always has these children.
            tnGrafico = tnRelatorios.Nodes.Add("Gráfico de Financeiro");
            tnGrafico = tnRelatorios.Nodes.Add("Gráfico de Produtos");
            // The doubled backslash is a C# escape, so the label shows a single backslash between
            // the two names. The same applies to the Contas a Pagar label above.
            tnGrafico = tnRelatorios.Nodes.Add("Produtos Vendidos \\ Sem Giro");
            tnGrafico = tnRelatorios.Nodes.Add("Análise de Recompra");
            tnGrafico = tnRelatorios.Nodes.Add("Curva ABC");
            tnGrafico = tnRelatorios.Nodes.Add("Recompra de Clientes");
            tnGrafico = tnRelatorios.Nodes.Add("Demonstração do Resultado do Exercício - DRE");
            tnGrafico = tnRelatorios.Nodes.Add("Categorias Mais Vendidas");
            tnGrafico = tnRelatorios.Nodes.Add("Produtos Mais Vendidos - Sem Estoque");

            //Configuracoes
            TreeNode tnGlobais = tnConfiguracao.Nodes.Add("Globais");

            // Each row's prp_nome_VC text is compared, case-sensitively, to fixed names. A match
            // appends one node to its category in row order, and names that match nothing are
            // ignored. Because matching is exact, "categoria" or "Clientes " with a trailing space
            // adds nothing. A database NULL turns into DBNull, whose ToString gives an empty
            // string, so such a row matches nothing. A name that appears in two rows adds its node
            // twice.
            foreach (DataRow row in dt.Rows)
            {
                //Categoria;
                if (row["prp_nome_VC"].ToString() == "Categoria")
                {
                    // This test stands outside the else-if chain that follows. A Categoria row
                    // therefore still runs through every later comparison, matches none of them,
                    // and adds only this node.
                    tnEmpresa = tnCadastro.Nodes.Add("Categoria");
                }

                //CadastrarProduto;
                if (row["prp_nome_VC"].ToString() == "CadastroProduto")
                {
                    // From here down the tests form one else-if chain, so each row adds at most
                    // one node from the chain. A new module name needs its own else-if branch,
                    // placed under the comment for its category.
                    tnEmpresa = tnCadastro.Nodes.Add("Produto");
                }
                else if (row["prp_nome_VC"].ToString() == "CadastroMateriaPrima")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Materia - Prima");
                }
                else if (row["prp_nome_VC"].ToString() == "FichaTecnica")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Ficha-Técnica");
                }
                else if (row["prp_nome_VC"].ToString() == "Clientes")
                {
                    // The row text and the label differ here: the row value "Clientes" produces
                    // the singular label "Cliente". Renaming either side breaks the match or
                    // changes what is shown.
                    tnEmpresa = tnCadastro.Nodes.Add("Cliente");
                }
                else if (row["prp_nome_VC"].ToString() == "Fornecedor")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Fornecedor");
                }
                else if (row["prp_nome_VC"].ToString() == "Vendedor")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Vendedor");
                }
                else if (row["prp_nome_VC"].ToString() == "Bancos-Caixa")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Bancos-Caixa");
                }
                else if (row["prp_nome_VC"].ToString() == "ManutencaoProduto")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Manutenção de Produtos");
                }
                else if (row["prp_nome_VC"].ToString() == "TabelaPreco")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Tabela de Preço");
                }
                else if (row["prp_nome_VC"].ToString() == "Transportadora")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Transportadora");
                }
                else if (row["prp_nome_VC"].ToString() == "Administradora Financeira")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Administradora Financeira");
                }
                else if (row["prp_nome_VC"].ToString() == "Natureza")
                {
                    // The row value "Natureza" produces the label "Natureza Financeira". Only the
                    // row value has to match the database.
                    tnEmpresa = tnCadastro.Nodes.Add("Natureza Financeira");
                }
                else if (row["prp_nome_VC"].ToString() == "AlterarCategoriasEmLote")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Alterar Categorias Em Lote");
                }
                else if (row["prp_nome_VC"].ToString() == "FormaDePagamento")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Forma de Pagamento");
                }
                else if (row["prp_nome_VC"].ToString() == "CondicaoPagamento")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Condição de Pagamento");
                }
                else if (row["prp_nome_VC"].ToString() == "Contas Bancárias")
                {
                    tnEmpresa = tnCadastro.Nodes.Add("Contas Bancárias");
                }
                //Estoque
                else if (row["prp_nome_VC"].ToString() == "EntradaSaidaMateriaPrima")
                {
                    // Estoque items from the rows come after the fixed Lançar Estoque de Produto
                    // entry, in the order the rows were returned.
                    tnMovEstoque = tnEstoque.Nodes.Add("Lançar Estoque de Matéria-Prima");
                }
                else if (row["prp_nome_VC"].ToString() == "ConsultarMateriaPrima")
                {
                    tnMovEstoque = tnEstoque.Nodes.Add("Consultar Estoque de Matéria - Prima");
                }
                else if (row["prp_nome_VC"].ToString() == "ConsultarProduto")
                {
                    tnMovEstoque = tnEstoque.Nodes.Add("Consultar Estoque de Produto");
                }
                else if (row["prp_nome_VC"].ToString() == "ControleDeValidade")
                {
                    tnMovEstoque = tnEstoque.Nodes.Add("Controle de Validade");
                }
                else if (row["prp_nome_VC"].ToString() == "EstoqueEntreArmazens")
                {
                    tnMovEstoque = tnEstoque.Nodes.Add("Estoque entre armazens");
                }
                else if (row["prp_nome_VC"].ToString() == "Controle de Inventário")
                {
                    tnMovEstoque = tnEstoque.Nodes.Add("Controle de Inventário");
                }
                //Compras
                else if (row["prp_nome_VC"].ToString() == "CompraMateriaPrima")
                {
                    // Compra items from the rows are appended after the fixed Compra de Produtos
                    // entry.
                    tnNCompra = tnCompra.Nodes.Add("Compra de Matéria - Prima");
                }
                else if (row["prp_nome_VC"].ToString() == "NotasEntrada")
                {
                    tnNCompra = tnCompra.Nodes.Add("Nota Fiscal de Entrada");
                }
                //Comercial
                else if (row["prp_nome_VC"].ToString() == "Devolucao-Troca")
                {
                    // Besides the menu node, this branch enables the matching toolbar button. Only
                    // rows set Enabled to true; nothing in this method sets it to false. So
                    // without this row the button keeps its designer state.
                    tnPedidoVenda = tnComercial.Nodes.Add("Devolução ou Troca");

                    btDevolucao_Troca.Enabled = true;
                }
                else if (row["prp_nome_VC"].ToString() == "Consignacao")
                {
                    tnPedidoVenda = tnComercial.Nodes.Add("Consignado");

                    // Enables the consignment toolbar button alongside the node, the same pairing
                    // as Devolução ou Troca.
                    btConsignacaoProdutos.Enabled = true;
                }
                else if (row["prp_nome_VC"].ToString() == "Orçamento")
                {
                    tnPedidoVenda = tnComercial.Nodes.Add("Orçamento");
                }
                else if (row["prp_nome_VC"].ToString() == "SIGEPWEB")
                {
                    // Adds the SIGEP WEB node and enables btCorreios in the same branch.
                    tnPedidoVenda = tnComercial.Nodes.Add("Correios - SIGEP WEB");

                    btCorreios.Enabled = true;
                }
                else if (row["prp_nome_VC"].ToString() == "Integração Transp.")
                {
                    tnPedidoVenda = tnComercial.Nodes.Add("Integração Transp.");
                }

                //Caixa
                else if (row["prp_nome_VC"].ToString() == "ConsultarPrecoProduto")
                {
                    tnFluxoCaixa = tnCaixa.Nodes.Add("Consultar Preço Produto");
                }
                else if (row["prp_nome_VC"].ToString() == "VendaRapida")
                {
                    // btNFCe.Enabled is set here partly because it also acts as a flag for the
                    // rest of this loop: the ProcurarVendaBalcao branch reads it. Any code that
                    // disables btNFCe before this method runs changes which Caixa items appear.
                    btNFCe.Enabled = true;

                    tnFluxoCaixa = tnCaixa.Nodes.Add("Venda Balcão");
                }
                else if (row["prp_nome_VC"].ToString() == "ProcurarVendaBalcao")
                {
                    // Row order matters here. With rows in the order ProcurarVendaBalcao then
                    // VendaRapida, btNFCe may still be disabled when the first row is processed,
                    // so Procurar Vendas (PDV) is skipped. With VendaRapida first, both nodes
                    // appear.
                    if (btNFCe.Enabled)
                        tnFluxoCaixa = tnCaixa.Nodes.Add("Procurar Vendas (PDV)");
                }
                else if (row["prp_nome_VC"].ToString() == "AbrirCaixa")
                {
                    // Only adds a node. The actual opening logic is in AbrirCaixa, which has its
                    // own permission check.
                    tnFluxoCaixa = tnCaixa.Nodes.Add("Abrir Caixa");
                }
                else if (row["prp_nome_VC"].ToString() == "FecharCaixa")
                {
                    tnFluxoCaixa = tnCaixa.Nodes.Add("Fechar Caixa");
                }
                else if (row["prp_nome_VC"].ToString() == "Vendas por vendedor")
                {
                    tnFluxoCaixa = tnCaixa.Nodes.Add("Vendas por vendedor");
                }
                //Financeiro
                else if (row["prp_nome_VC"].ToString() == "ControleCheque")
                {
                    // Financeiro items from the rows follow the fixed Contas a Pagar\Contas a
                    // Receber entry.
                    tnContasPagarReceber = tnFinanceiro.Nodes.Add("Controle de Cheque");
                }
                else if (row["prp_nome_VC"].ToString() == "BoletoBancario")
                {
                    tnContasPagarReceber = tnFinanceiro.Nodes.Add("Boleto Bancário");
                }
                else if (row["prp_nome_VC"].ToString() == "CreditoCliente")
                {
                    tnContasPagarReceber = tnFinanceiro.Nodes.Add("Lançamento de Crédito Cliente");
                    // Besides the node, enables btCreditoCliente, the toolbar counterpart of the
                    // credit-cliente browser.
                    btCreditoCliente.Enabled = true;
                }
                else if (row["prp_nome_VC"].ToString() == "Bordero")
                {
                    tnContasPagarReceber = tnFinanceiro.Nodes.Add("Controle de Factoring");
                }
                //Producao
                else if (row["prp_nome_VC"].ToString() == "Faccao")
                {
                    // Both production rows enable btFaccao. The check after the loop reads it to
                    // decide whether the Produção category stays in the tree.
                    TreeNode tnControleFaccao = tnProducao.Nodes.Add("Controle de Facção");

                    btFaccao.Enabled = true;
                }
                else if (row["prp_nome_VC"].ToString() == "ControleDublageCortePrensa")
                {
                    // Adds the second production item to the same Produção node, and also enables
                    // btFaccao.
                    TreeNode tnControleProducao = tnProducao.Nodes.Add("Control. Dublagem|Corte|Prensa");

                    btFaccao.Enabled = true;
                }
            }

            // If btFaccao is still disabled after the loop, Remove detaches Produção from the
            // root. If a Faccao or ControleDublageCortePrensa row was present, the category stays,
            // holding whichever of the two nodes was added. This method only ever sets btFaccao to
            // true.
            if (!btFaccao.Enabled)
                tnProducao.Remove();

            // The two user-management items are appended after the loop, so they always end the
            // Cadastro list whatever rows came back.
            tnEmpresa = tnCadastro.Nodes.Add("Usuários");
            tnEmpresa = tnCadastro.Nodes.Add("Controle de Usuários");
        }

        #endregion

        /// <summary>
        /// Nó ficha tecnica
        /// </summary>
        private void btFichaTecnica_Click(object sender, EventArgs e)
        {
            //-- Verifica se o usuário possui acesso ao módulo

            if (new Usuario().VerificaPermissao("FICHA_TECNICA", "ACESSO"))
            {
                //-- Abre ficha técnica
                Browser_FichaTecnica CadFt = new Browser_FichaTecnica();
                // Show opens a non-modal window and returns at once, so the handler finishes while
                // the form stays open. Each click creates a new instance, so repeated clicks open
                // several windows.
                CadFt.Show();
            }
        }
        /// <summary>
        /// Nó Materia Prima
        /// </summary>
        private void btMateriaPrima_Click(object sender, EventArgs e)
        {
            //-- Marca cursor para o sistema saber que está abrindo
            this.Cursor = Cursors.WaitCursor;

            // The wait cursor is set before the check and reset after the if. So it is restored
            // whether permission is granted or denied.
            if (new Usuario().VerificaPermissao("MATERIA_PRIMA", "ACESSO"))
            {
                //-- Cadastro
                Browser_MatPrima frm = new Browser_MatPrima();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Abrir Cadastro Natureza Financeira
        /// </summary>
        private void AbrirNaturezaFinanceira()
        {
            //-- Marca cursor para o sistema saber que está abrindo
            this.Cursor = Cursors.WaitCursor;

            // Gated by module NATUREZA with action ACESSO, following the same set-cursor, check,
            // Show, reset pattern as the other openers.
            if (new Usuario().VerificaPermissao("NATUREZA", "ACESSO"))
            {
                //-- Cadastro
                Browser_Natureza frm = new Browser_Natureza();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó Produto
        /// </summary>
        private void btProduto_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // VerificaPermissao takes a module key and an action. Every opener in this class
            // passes ACESSO, except the cash handlers (ABRIR/FECHAR) and the graphical analyses
            // (FINANCEIRO/CLIENTE/PEDIDO).
            if (new Usuario().VerificaPermissao("PRODUTO", "ACESSO"))
            {
                //-- Cadastro
                Browser_Produto frm = new Browser_Produto();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó Cliente
        /// </summary>
        private void btCliente_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // A new Usuario is created on each click just to run this check, and the result
            // decides whether the browser opens.
            if (new Usuario().VerificaPermissao("CLIENTE", "ACESSO"))
            {
                //-- Cadastro
                Browser_Cliente frm = new Browser_Cliente();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó entrada e saída produto
        /// </summary>
        private void btEstoque_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // Product stock movement is gated by the MOV_ESTOQUE key.
            if (new Usuario().VerificaPermissao("MOV_ESTOQUE", "ACESSO"))
            {
                //-- Entrada e Saida
                Browser_Estoque frm = new Browser_Estoque();
                // The property is set before Show because the form's Load event runs during Show.
                // A value assigned after Show could arrive too late for anything the form does
                // while loading.
                frm.MovimentarProdutos = true;
                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó pedido
        /// </summary>
        private void btPedido_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // Browser_Pedido opens under the PEDIDO_PRODUCAO permission key.
            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO"))
            {
                //-- Pedidos
                Browser_Pedido frm = new Browser_Pedido();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó Financeiro
        /// </summary>
        private void btFinanceiro_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // The financial browser opens under the FINANCEIRO key with action ACESSO.
            if (new Usuario().VerificaPermissao("FINANCEIRO", "ACESSO"))
            {
                //-- Financeiro
                frmBrowser_Financeiro frm = new frmBrowser_Financeiro();

                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó Vendedor
        /// </summary>
        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // The cursor change wraps the check here too, so a denied user briefly sees the wait
            // cursor before it is reset.
            if (new Usuario().VerificaPermissao("VENDEDOR", "ACESSO"))
            {
                //-- Vendedores
                Browser_Vendedor frm = new Browser_Vendedor();
                frm.Show();
            }


            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó Fornecedor
        /// </summary>
        private void fornecedoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // Supplier browser gated by FORNECEDOR/ACESSO. A new window opens per click.
            if (new Usuario().VerificaPermissao("FORNECEDOR", "ACESSO"))
            {
                //-- Fornecedor
                Browser_Fornecedor frm = new Browser_Fornecedor();
                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Nó sair
        /// 
        /// Fecha o sistema
        /// </summary>
        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Fecha Form principal
            this.Close();
        }
        /// <summary>
        /// Nó Produto
        /// </summary>
        private void produtoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Nó Produto
        /// </summary>
        private void mnuRelatorioProduto_Click(object sender, EventArgs e)
        {
            // Shows a fixed informational notice and opens nothing. The Sobre handler shows the
            // same text.
            MessageBox.Show("Função não disponível nessa versão do sistema.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion eventos menu

        #region  Eventos Banco de Dados
        /// <summary>
        /// Nó Bnaco/Caixa
        /// </summary>
        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // The bank/cash register browser opens under BANCO_CAIXA with action ACESSO.
            if (new Usuario().VerificaPermissao("BANCO_CAIXA", "ACESSO"))
            {
                //-- Bancos/Caixas
                Browser_Banco frm = new Browser_Banco();
                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }
        #endregion eventos banco de dados

        #region Eventos caixa
        /// <summary>
        /// Nó abrir caixa
        /// </summary>
        private void AbrirCaixa()
        {
            // Every step runs inside this try: parsing the setting, the database checks and the
            // dialog. Any exception therefore ends as an error box, and no dialog opens if it
            // happens before ShowDialog.
            try
            {
                // Opening the register needs action ABRIR of module FLUXO_CAIXA. This is separate
                // from FECHAR, so the two rights can be granted independently.
                if (new Usuario().VerificaPermissao("FLUXO_CAIXA", "ABRIR"))
                {
                    AberturaFechamentoCaixa obj = new AberturaFechamentoCaixa();
                    string Status = "";
                    // The setting read with code 1009 must be integer text. int.Parse throws
                    // FormatException on text such as "abc" or "12a", and the catch below turns
                    // that into an error message.
                    int Banco = int.Parse(new Global().RetornarValorPorCodigo(1009));


                    // CaixaAberto only chooses the status label passed to the dialog. Whether it
                    // reports open or closed, it never stops the opening flow.
                    if (obj.CaixaAberto(Banco))
                        Status = "Caixa Aberto";
                    else
                        Status = "Caixa Fechado";

                    // A second AberturaFechamentoCaixa instance asks whether an opening is already
                    // recorded for Banco at DateTime.Now. If so, the user gets the already-opened
                    // message and the method returns before building the dialog, so the Status
                    // computed above goes unused.
                    if (new AberturaFechamentoCaixa().AbriuCaixa(Banco, DateTime.Now))
                    {
                        MessageBox.Show("O caixa já foi aberto hoje.", "O Caixa já foi aberto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    //-- Abertura e Fechamento de caixa
                    BrasaTec.Forms.Fluxo_Caixa.DetalheAbertura_FechamentoCaixa frm = new BrasaTec.Forms.Fluxo_Caixa.DetalheAbertura_FechamentoCaixa();
                    // Data, StatusBanco, Banco and AbrirCaixa = true set up the shared detail
                    // dialog for an opening. FecharCaixa sets the same four properties with
                    // AbrirCaixa = false.
                    frm.Data = DateTime.Now;
                    frm.StatusBanco = Status;
                    frm.Banco = Banco;
                    frm.AbrirCaixa = true;
                    // ShowDialog is modal, unlike the Show calls elsewhere. This method waits
                    // until the dialog is closed, and the main window cannot be used meanwhile.
                    frm.ShowDialog();
                }
            }
            catch (Exception error)
            {
                // The exception text is shown as it is to the user, and nothing propagates beyond
                // this method.
                MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Nó fechar caixa
        /// </summary>
        private void FecharCaixa()
        {
            try
            {
                // Closing needs the FECHAR action of FLUXO_CAIXA, so a user may be allowed to open
                // the register but not close it.
                if (new Usuario().VerificaPermissao("FLUXO_CAIXA", "FECHAR"))
                {
                    AberturaFechamentoCaixa obj = new AberturaFechamentoCaixa();
                    string Status = "";
                    // Same setting and parsing as AbrirCaixa, so both flows work on the same Banco
                    // value. Unparsable text produces the same error box.
                    int Banco = int.Parse(new Global().RetornarValorPorCodigo(1009));


                    // As when opening, this only picks the status text shown in the dialog.
                    if (obj.CaixaAberto(Banco))
                        Status = "Caixa Aberto";
                    else
                        Status = "Caixa Fechado";

                    // FechouCaixa plays the role AbriuCaixa plays when opening: a positive result
                    // stops a second close for the same Banco and the dialog is not shown.
                    if (new AberturaFechamentoCaixa().FechouCaixa(Banco, DateTime.Now))
                    {
                        MessageBox.Show("O caixa já foi fechado hoje.", "O Caixa já foi fechado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }


                    //-- Abertura e Fechamento de caixa
                    BrasaTec.Forms.Fluxo_Caixa.DetalheAbertura_FechamentoCaixa frm = new BrasaTec.Forms.Fluxo_Caixa.DetalheAbertura_FechamentoCaixa();
                    frm.StatusBanco = Status;
                    frm.Banco = Banco;
                    // AbrirCaixa = false switches the shared dialog to closing. The properties are
                    // set in a different order than in AbrirCaixa, but all four are assigned
                    // before ShowDialog.
                    frm.AbrirCaixa = false;
                    frm.Data = DateTime.Now;
                    frm.ShowDialog();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        #endregion eventos caixa

        #region Eventos Sobre nome do empresa

        private void testeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Evento do timer
        /// <summary>
        /// Timer Data/Hora atual
        /// </summary>
        private void tmDataHora_Tick(object sender, EventArgs e)
        {

        }
        #endregion

        #region Evento do
        /// <summary>
        /// Nó Sobre
        /// </summary>
        private void sobreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Função não disponível nessa versão do sistema.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region  Eventos Calendario
        /// <summary>
        /// Nó Calendário
        /// </summary>
        private void calendáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Módulo indisponível nessa versão do sistema.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region  Eventos Cheque
        /// <summary>
        /// Nó Cheque / Géstão de Cheque
        /// </summary>
        private void chequesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // Cheque browser gated by CHEQUE/ACESSO, with the usual cursor handling around it.
            if (new Usuario().VerificaPermissao("CHEQUE", "ACESSO"))
            {
                //-- chequess
                Browser_Cheque frm = new Browser_Cheque();
                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Eventos Compra
        /// <summary>
        /// Nó Compra - Produto
        /// </summary>
        private void compraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            if (new Usuario().VerificaPermissao("COMPRA", "ACESSO"))
            {
                //-- Cadastro
                Browser_Compra interCompra = new Browser_Compra();
                // CompraProduto = true selects product purchases. mnuCompraMateriaPrima opens the
                // same Browser_Compra with false, under the same COMPRA permission, so one right
                // covers both.
                interCompra.CompraProduto = true;
                interCompra.Show();
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Consignação de Produtos
        /// </summary>
        private void consignacaoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // Consignment browser gated by CONSIGNACAO/ACESSO.
            if (new Usuario().VerificaPermissao("CONSIGNACAO", "ACESSO"))
            {
                //-- Cadastro
                BrasaTec.Forms.Consignacao.Browser_Consignacao frm = new BrasaTec.Forms.Consignacao.Browser_Consignacao();
                frm.Show();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Abrir Cadastro de Marca
        /// </summary>
        private void AbrirCadastroDeMarca()
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            // No VerificaPermissao call precedes this form, so it opens for any caller of this
            // method.
            Browser_Marca frm = new Browser_Marca();
            frm.Show();

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Evento Venda Rápida
        /// <summary>
        /// Nó Venda Rápida
        /// </summary>
        private void vendaRapidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Here the cursor is set only after permission is granted, so a denied click leaves
            // the cursor untouched.
            if (new Usuario().VerificaPermissao("VENDA_RAPIDA", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Venda rapida
                BrasaTec.Forms.VendaRapida.Venda_Rapida frm = new BrasaTec.Forms.VendaRapida.Venda_Rapida();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region  Eventos Controle de Usuário        
        /// <summary>
        /// Controle de Usuário
        /// </summary>
        private void controleDeUsuárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // User-control browser gated by CONTROLEUSUARIO. This is a different key from USUARIO,
            // which the Usuários handler checks.
            if (new Usuario().VerificaPermissao("CONTROLEUSUARIO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                BrasaTec.Forms.ControleUsuario.Browser_ControleUsuario frm = new BrasaTec.Forms.ControleUsuario.Browser_ControleUsuario();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region  Eventos Controle de Validade
        /// <summary>
        /// Nó Controle de Validade
        /// </summary>
        private void AbrirControleDeValidade()
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            //-- Controle de Validade
            BrasaTec.Forms.ControleDeLotes.BrowserControleLotes frm = new BrasaTec.Forms.ControleDeLotes.BrowserControleLotes();

            // Opens the lot/validity browser directly, with no permission call before it.
            frm.Show();

            this.Cursor = Cursors.Default;
        }
        #endregion EVENTOS CONTROLE DE VALIDADE

        #region Eventos Consulta Estoque Produto    
        /// <summary>        
        /// Nó Consultar Estoque de Produtos
        /// </summary>
        private void consultarEstoqueProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Product stock query gated by CONSULTAR_ESTOQUE_PRODUTO.
            if (new Usuario().VerificaPermissao("CONSULTAR_ESTOQUE_PRODUTO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Consulta
                Consultar_Estoque form = new Consultar_Estoque();
                // ConsultaDeProduto = true selects the product query. The matéria-prima handler
                // below opens the same form with false.
                form.ConsultaDeProduto = true;
                form.Show();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>        
        /// Nó Consultar Estoque de Matéria - Prima
        /// </summary>
        private void consultarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same form as the product query, but with its own permission key. So the two queries
            // can be granted separately.
            if (new Usuario().VerificaPermissao("CONSULTAR_ESTOQUE_MATERIAPRIMA", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Consulta
                Consultar_Estoque form = new Consultar_Estoque();
                // false switches Consultar_Estoque to the matéria-prima query, again set before
                // Show.
                form.ConsultaDeProduto = false;
                form.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region  Eventos Empresa
        /// <summary>
        /// Nó browser Empresa
        /// </summary>
        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Company browser gated by EMPRESA/ACESSO.
            if (new Usuario().VerificaPermissao("EMPRESA", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Browser_Empresa
                BrowserEmpresas frm = new BrowserEmpresas();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region  UTILIZAÇÃO EMISSOR GRATUITO NFE
        /// <summary>
        /// Gerar um arquivo de nota para ser selecionado no emissor gratuito sefaz
        /// </summary>
        private void saídaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file-generation form for the free emitter opens with no permission check. Only
            // the cursor is changed around it.
            this.Cursor = Cursors.WaitCursor;

            BrasaTec.Forms.NFe_EmissorGratuito.GerarArquivoNFe frm = new BrasaTec.Forms.NFe_EmissorGratuito.GerarArquivoNFe();
            frm.Show();

            this.Cursor = Cursors.Default;
        }
        #endregion eventos NFE
                
        #region Eventos Pedido Venda
        private void pedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Evento relatorios
        private void mnuRelatorios_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Evento controle de usuario
        /// <summary>
        /// Nó Usuários
        /// </summary>
        private void usuáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Users browser gated by USUARIO/ACESSO, separate from the CONTROLEUSUARIO key above.
            if (new Usuario().VerificaPermissao("USUARIO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Browser_Usuario
                Browser_Usuario frm = new Browser_Usuario();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Evento controle de facção
        /// <summary>
        /// Nó facção
        /// </summary>
        private void facçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the module-unavailable notice. The Calendário handler shows the same text.
            MessageBox.Show("Módulo indisponível nessa versão do sistema.", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region  Evento Compra Matéria Prima
        /// <summary>
        /// Nó Compra - Materia Prima
        /// </summary>
        private void mnuCompraMateriaPrima_Click(object sender, EventArgs e)
        {
            // The matéria-prima purchase shares the COMPRA key with the product purchase.
            if (new Usuario().VerificaPermissao("COMPRA", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Cadastro
                Browser_Compra interCompra = new Browser_Compra();
                // false selects the matéria-prima mode of the same purchase browser.
                interCompra.CompraProduto = false;
                interCompra.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region  Evento Controle de Produção Bojo
        /// <summary>
        /// Nó produção de bojo
        /// </summary>
        private void mnuProducaoBojo_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            //-- Cadastro
            BrasaTec.Forms.ControleDeProducao.Browser_ControleProducao frm = new BrasaTec.Forms.ControleDeProducao.Browser_ControleProducao();
            // The production-control browser opens directly, without any VerificaPermissao call.
            frm.Show();

            this.Cursor = Cursors.Default;
        }
        #endregion

        #region  Evento Pedido Faccao
        /// <summary>
        /// Nó Pedido Faccao
        /// </summary>
        private void mnuPedidoFaccao_Click(object sender, EventArgs e)
        {
            // Facção order browser gated by PEDIDOFACCAO/ACESSO.
            if (new Usuario().VerificaPermissao("PEDIDOFACCAO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Cadastro
                Browser_PedidoFaccao interPedidoFaccao = new Browser_PedidoFaccao();
                interPedidoFaccao.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Evento tabela de precos
        /// <summary>
        /// Nó tabela de preco
        /// </summary>
        private void mnuTabelaDePreco_Click(object sender, EventArgs e)
        {
            // Price-table browser gated by TABELA_PRECO/ACESSO.
            if (new Usuario().VerificaPermissao("TABELA_PRECO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Browser_Tabela_Preco
                BrasaTec.Forms.TabPreco.Browser_TabPreco frm = new BrasaTec.Forms.TabPreco.Browser_TabPreco();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Eventos Forma de Pagamento
        /// <summary>
        /// Nó forma de pagamento
        /// </summary>
        private void AbrirFormaDePagamento()
        {
            // Payment-method browser gated by FORMA_PAGAMENTO/ACESSO. The cursor change happens
            // only inside the granted branch.
            if (new Usuario().VerificaPermissao("FORMA_PAGAMENTO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Forma de Pagamento
                Browser_FormaPagamento frm = new Browser_FormaPagamento();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Eventos Condição de Pagamento
        /// <summary>
        /// Nó condição de Pagamento
        /// </summary>
        private void AbrirCondicaoPagamento()
        {
            // Payment-condition browser gated by CONDICAOPAGAMENTO. The form type lives in the
            // dllCondicaoDePagamento namespace rather than BrasaTec.Forms.
            if (new Usuario().VerificaPermissao("CONDICAOPAGAMENTO", "ACESSO"))
            {
                //-- Marca cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Condições de Pagamento
                dllCondicaoDePagamento.Browser_CondicaoDePagamento frm = new dllCondicaoDePagamento.Browser_CondicaoDePagamento();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Entre armazens
        private void AbrirConsultaEntreArmazens()
        {
            // The inter-warehouse stock form opens with only the cursor change and no permission
            // check.
            this.Cursor = Cursors.WaitCursor;

            BrasaTec.Forms.Estoque.EstoqueEntreArmazens frm = new BrasaTec.Forms.Estoque.EstoqueEntreArmazens();
            frm.Show();

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Eventos cadCor
        /// <summary>
       /// Nó Cor
       /// </summary>
        private void mnuCadCor_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;
            
                //-- Cores
                Browser_Cor_Tamanho frm = new Browser_Cor_Tamanho();
                // EhCor = true makes the shared Browser_Cor_Tamanho work on colours. mnuCadTamanho
                // opens the same type with false. Neither handler checks a permission.
                frm.EhCor = true;
                frm.Show();
            

            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Eventos cadTamanho
        /// <summary>
        /// Nó Tamanho
        /// </summary>
        private void mnuCadTamanho_Click(object sender, EventArgs e)
        {
            //-- Marca cursor
            this.Cursor = Cursors.WaitCursor;

            //-- Tamanhos
            Browser_Cor_Tamanho frm = new Browser_Cor_Tamanho();
            // false selects the size mode of the shared colour/size browser.
            frm.EhCor = false;
            frm.Show();


            this.Cursor = Cursors.Default;
        }
        #endregion

        #region  Eventos Transportadora
        /// <summary>
        /// Nó Transportadora
        /// </summary>
        private void mnuTransportadora_Click(object sender, EventArgs e)
        {
            // Carrier browser gated by TRANSPORTADORA/ACESSO.
            if(new Usuario().VerificaPermissao("TRANSPORTADORA", "ACESSO"))
            {
                //-- Marca o cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Browser Tranportadora
                Browser_Transportadora frm = new Browser_Transportadora();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Eventos Parâmetros
        /// <summary>
        /// Nó Parametros
        /// </summary>
        private void mnuParametros_Click(object sender, EventArgs e)
        {
            // Parameters form gated by PARAMETROS/ACESSO. It is a separate form from the tree's
            // Parâmetros category node.
            if (new Usuario().VerificaPermissao("PARAMETROS", "ACESSO"))
            {
                //-- Marca o cursor
                this.Cursor = Cursors.WaitCursor;

                //-- Nós de parametros
                BrasaTec.Forms.Parametros.Parametros frm = new BrasaTec.Forms.Parametros.Parametros();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion eventos parametros

        #region Evento Boleto
        /// <summary>
        /// Nó Boleto Bancario
        /// </summary>
        private void mnuBoletoBancario_Click(object sender, EventArgs e)
        {
        }

        private void btEmitirBoleto_Click(object sender, EventArgs e)
        {
            // The boleto browser opens with no permission check and no cursor change.
            Browser_Boleto frm = new Browser_Boleto();
            frm.Show();
        }
        #endregion

        #region Evento Orçamento
        private void mnuOrcamento_Click(object sender, EventArgs e)
        {
            GerarOrcamento frm = new GerarOrcamento();
            // Acao_Novo is assigned before Show, so GerarOrcamento already has this action when
            // its Load runs. No permission check precedes it.
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            frm.Show();
        }
        #endregion

        /// <summary>
        /// Nó crédito Cliente
        /// </summary>
        private void créditoClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Customer credit browser gated by CREDITOCLIENTE/ACESSO. This is the form that
            // matches btCreditoCliente, which HabilitaModulos enables.
            if (new Usuario().VerificaPermissao("CREDITOCLIENTE", "ACESSO"))
            {
                //-- Marca cursor 
                this.Cursor = Cursors.WaitCursor;

                //--- Crédito do cliente
                Browser_Credito frm = new Browser_Credito();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        #region Eventos Análises Gráficas
        /// <summary>
        /// Faturamento x Despesas
        /// </summary>
        private void mnuFaturamentoXDespessas_Click(object sender, EventArgs e)
        {
            // The graphical analyses share module ANALISEGRAFICA and differ only by action:
            // FINANCEIRO here, CLIENTE and PEDIDO in the next two. So each chart can be granted on
            // its own.
            if(new Usuario().VerificaPermissao("ANALISEGRAFICA", "FINANCEIRO"))
            {
                //-- Marca o cursor 
                this.Cursor = Cursors.WaitCursor;

                //-- Tela Analise
                AnaliseGrafica_Financeiro frm = new AnaliseGrafica_Financeiro();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Nó Grafico do Cliente
        /// </summary>
        private void AbrirGraficoCliente()
        {
            // Customer chart gated by ANALISEGRAFICA with action CLIENTE.
            if (new Usuario().VerificaPermissao("ANALISEGRAFICA", "CLIENTE"))
            {
                //-- Marca o cursor 
                this.Cursor = Cursors.WaitCursor;

                //-- Tela Analise
                AnaliseGrafica_Cliente frm = new AnaliseGrafica_Cliente();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Nó Analise de pedidos
        /// </summary>
        private void mnuAnalisePedido_Click(object sender, EventArgs e)
        {
            // Order analysis gated by ANALISEGRAFICA with action PEDIDO. The cursor is restored
            // right after the non-modal Show.
            if (new Usuario().VerificaPermissao("ANALISEGRAFICA", "PEDIDO"))
            {
                //-- Marca o cursor 
                this.Cursor = Cursors.WaitCursor;

                //-- Tela Analise
                AnaliseGrafica_Pedidos frm = new AnaliseGrafica_Pedidos();
                frm.Show();

                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}

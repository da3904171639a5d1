/*
 * Drives the product registration form and the screens around it (category editor and search,
 * product list, related-product search, stock adjustment) by setting controls and calling handlers
 * by name through Tela, then reads the saved rows back with SQL. Each test starts on a rebuilt
 * database with a snapshot of the open forms, and Dispose closes whatever the test left open.
 * Abrir shows and activates a CadastroDeProduto, CadastrarProduto fills and saves a complete
 * product, and Responder answers each message box by its text, so a test can steer every question
 * a save asks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Forms.Categorias;
using BrasaTec.Forms.Principal;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    /// <summary>Products through CadastroDeProduto, the category search, the product list and the stock entry.</summary>
    public class ProdutoTestes : IDisposable
    {
        /// <summary>
        /// Forms open when the test began; Dispose closes only the ones opened after this point.
        /// </summary>
        private readonly List<Form> _Antes;

        public ProdutoTestes()
        {
            BancoDeTeste.Recriar();
            _Antes = Tela.Abertas();
        }

        public void Dispose()
        {
            // Closing runs inside Mensagens, so any message box shown while a form closes is
            // collected there.
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        private static object V(string pSQL) { return BancoDeTeste.Valor(pSQL); }

        /// <summary>
        /// Convert.ToInt32 accepts both the long that COUNT(*) returns and int columns.
        /// </summary>
        private static int N(string pSQL) { return Convert.ToInt32(BancoDeTeste.Valor(pSQL)); }

        /// <summary>Runs the action answering each message box with pResposta of its text (OK when null).</summary>
        private static List<string> Responder(Action pAcao, Func<string, DialogResult> pResposta = null, Action<Form> pAoAbrir = null)
        {
            // Tela.Mensagens takes the open-window callback before the answer function, the
            // reverse of this helper's parameter order.
            return Tela.Mensagens(pAcao, pAoAbrir, pResposta);
        }

        private static CadastroDeProduto Abrir(Acao pAcao, int pCodigo = 0)
        {
            // Acao and Codigo are set before Show, so they are already in place when the form is
            // shown and its Activated handler runs.
            CadastroDeProduto frm = new CadastroDeProduto { Acao = pAcao, Codigo = pCodigo };
            frm.Show();
            Application.DoEvents();
            // Activated is called directly after Show and DoEvents, so the form's activation work
            // has run whether or not the window actually became active.
            Tela.Clicar(frm, "CadastroDeProduto_Activated");
            // The SKUs and their photos load when their tab is shown.
            if (pAcao == Acao.Acao_Alterar) SelecionarAba(frm, "tabSKU");
            return frm;
        }

        private static void SelecionarAba(CadastroDeProduto pFrm, string pAba)
        {
            // Changing SelectedTab and then pumping messages lets the tab's handlers fill its
            // grids before the caller reads them.
            C<TabControl>(pFrm, "tabCadProduto").SelectedTab = C<TabPage>(pFrm, pAba);
            Application.DoEvents();
        }

        /// <summary>Adds a SKU of colour pCor and size pTamanho through the SKU tab's fields.</summary>
        private static List<string> AdicionarSku(CadastroDeProduto pFrm, int pCor, int pTamanho, string pCusto, string pVenda, string pEan)
        {
            // Colour and size take their codes; the prices are comma-decimal text, so "10,00" is
            // ten.
            C<UltraCombo>(pFrm, "cmbCor").Value = pCor;
            C<UltraCombo>(pFrm, "cmbTamanho").Value = pTamanho;
            C<TextBox>(pFrm, "txtValorCustoCorTamanho").Text = pCusto;
            C<TextBox>(pFrm, "txtValorVendaCorTamanho").Text = pVenda;
            C<TextBox>(pFrm, "txtEan").Text = pEan;
            // MontarDescricaoSKU builds the SKU description from the chosen colour and size before
            // the add click.
            Tela.Invocar(pFrm, "MontarDescricaoSKU");
            // Returns the messages of the add click, which are empty when the SKU row is added
            // without objection.
            return Responder(() => Tela.Clicar(pFrm, "btAdicionarCorTamanho_Click"));
        }

        /// <summary>A new category under pPai through CadastroCategorias, as BuscaDeCategoria's Novo opens it.</summary>
        private static int NovaCategoria(string pNome, int pPai, string pMargem)
        {
            CadastroCategorias cad = new CadastroCategorias { Acao = Acao.Acao_Novo, CategoriaAtiva = true };
            cad.Show();
            Application.DoEvents();
            C<TextBox>(cad, "txtDescricao").Text = pNome;
            // pPai 0 places the category at the top level; pMargem is a percentage, so "100" later
            // doubles a cost into the sale price.
            C<ComboBox>(cad, "cmbPai").SelectedValue = pPai;
            C<TextBox>(cad, "txtMargem").Text = pMargem;
            Tela.Clicar(cad, "btSalvar_Click");
            // Codigo is read after the save, when it holds the code given to the new category.
            return cad.Codigo;
        }

        /// <summary>Chooses the category pCodigo in the BuscaDeCategoria the product form opens.</summary>
        private static void EscolherCategoria(CadastroDeProduto pFrm, int pCodigo)
        {
            // The callback runs on the search window the button opens; if that window's tree is
            // still empty, it is built with MontarListView first.
            Responder(() => Tela.Clicar(pFrm, "btBuscarCategoria_Click"), null, janela =>
            {
                TreeView arvore = C<TreeView>(janela, "treeViewCategoria");
                if (arvore.Nodes.Count == 0) Tela.Invocar(janela, "MontarListView");
                // Nodes read as the code padded to at least three digits, a hyphen and the name,
                // so 7 matches "007-" and 1000 matches "1000-"; First fails when no node matches.
                TreeNode no = Todos(arvore.Nodes).First(n => n.Text.StartsWith(pCodigo.ToString("000") + "-"));
                arvore.SelectedNode = no;
                Tela.Clicar(janela, "btConfirmar_Click");
            });
        }

        private static IEnumerable<TreeNode> Todos(TreeNodeCollection pNos)
        {
            // Lazy depth-first walk that yields each parent before its children, so it returns
            // nodes in the same order the tests assert.
            foreach (TreeNode n in pNos)
            {
                yield return n;
                foreach (TreeNode f in Todos(n.Nodes)) yield return f;
            }
        }

        /// <summary>Fills a whole new product (supplier 1, one SKU black/M) and saves it; returns its code.</summary>
        private int CadastrarProduto(string pNome, string pReferencia, string pEan, int pCategoria)
        {
            // Every field the save requires is filled: name, reference, units and warehouse 1, an
            // NCM, the category, supplier 1 and one SKU of colour 1, size 2 costing 10 and selling
            // for 25.
            CadastroDeProduto frm = Abrir(Acao.Acao_Novo);
            C<TextBox>(frm, "txtDescricao").Text = pNome;
            C<TextBox>(frm, "txtReferencia").Text = pReferencia;
            C<ComboBox>(frm, "cmbUnidadeVenda").SelectedValue = 1;
            C<ComboBox>(frm, "cmbUnidadeCompra").SelectedValue = 1;
            C<ComboBox>(frm, "cmbArmazem").SelectedValue = 1;
            C<TextBox>(frm, "txtNCM").Text = "61091000";
            EscolherCategoria(frm, pCategoria);
            C<UltraCombo>(frm, "cmbFornecedor").Value = 1;
            Tela.Clicar(frm, "btAdicionarFornecedorProduto_Click");
            AdicionarSku(frm, 1, 2, "10,00", "25,00", pEan);
            // Every question the save asks is answered No; on a new product a Yes opens the stock
            // adjustment window (see the last test), which No avoids.
            var msgs = Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.No);
            Assert.Contains("Cadastro Realizado Com Sucesso.", msgs);
            // The new code is looked up by reference, which the save keeps unique.
            return N("SELECT pro_codigo_IN FROM produto WHERE pro_referencia_CH = '" + pReferencia + "'");
        }

        [Fact]
        public void ProdutoRegistradoComCategoriaFornecedorESkuReabreComTudo()
        {
            int categoria = NovaCategoria("VESTUÁRIO", 0, "50");
            int codigo = CadastrarProduto("CAMISA POLO", "POLO01", "7891234567895", categoria);

            // The columns are joined into one string, and the concatenated doubles read 10 and 25.
            Assert.Equal("CAMISA POLO|" + categoria + "|61091000|1|1", V("SELECT CONCAT(pro_descricao_VC, '|', pro_categoria_IN, '|', pro_ncm_VC, '|', pro_unidadevenda_IN, '|', pro_armazem_IN) FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal("1|2|10|25|7891234567895|1", V("SELECT CONCAT(pct_cor_IN, '|', pct_tamanho_IN, '|', pct_custo_DB, '|', pct_preco_DB, '|', pct_codbarras_VC, '|', pct_ativo_BT) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            // Supplier 1, the only one added, is saved as principal.
            Assert.Equal(1, N("SELECT pfc_principal_BT FROM produtofornecedor_cadastro WHERE pfc_fornecedor_IN = 1 AND pfc_produto_IN = " + codigo));
            // The product's sale price equals the SKU's 25, even though the category margin is
            // 50%.
            Assert.Equal(25.0, Convert.ToDouble(V("SELECT pro_precovenda_DB FROM produto WHERE pro_codigo_IN = " + codigo)));

            // Reopened in Alterar mode, the form refills its tabs; Abrir has already shown the SKU
            // tab, so the grid is loaded.
            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            Assert.Equal("CAMISA POLO", C<TextBox>(frm, "txtDescricao").Text);
            Assert.Equal("POLO01", C<TextBox>(frm, "txtReferencia").Text);
            // The category text starts with the code padded to three digits, followed by the name.
            Assert.StartsWith(categoria.ToString("000") + "-VESTUÁRIO", C<TextBox>(frm, "txtDescricaoCategoria").Text);
            DataGridView skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            Assert.Equal(1, skus.Rows.Count);
            Assert.Equal("7891234567895", skus.Rows[0].Cells["Ean"].Value);
            Assert.Equal("TECIDOS PAULISTA", C<DataGridView>(frm, "GridFornecedor").Rows[0].Cells["Fornecedor"].Value);
            Assert.Equal(1, C<ComboBox>(frm, "cmbUnidadeVenda").SelectedValue);
        }

        [Fact]
        public void ProdutoSemNomeReferenciaCategoriaOuFornecedorPrincipalEDuplicadoSaoRecusados()
        {
            int categoria = NovaCategoria("CALÇADOS", 0, "0");
            // A product is saved first so that its reference, name and EAN can clash with the new
            // one.
            CadastrarProduto("TENIS CORRIDA", "TEN01", "7890000000017", categoria);

            // Colour 9 is given a name that contains UN inside a word.
            BancoDeTeste.Executar("INSERT INTO cor (cor_codigo_IN, cor_descricao_VC) VALUES (9, 'AZUL MUNDIAL')");
            CadastroDeProduto frm = Abrir(Acao.Acao_Novo);
            // The SKU description drops the word UN only, not the letters inside a word.
            C<UltraCombo>(frm, "cmbCor").Value = 9;
            C<UltraCombo>(frm, "cmbTamanho").Text = "UN";
            Tela.Invocar(frm, "MontarDescricaoSKU");
            Assert.Equal("AZUL MUNDIAL", C<TextBox>(frm, "txtDescricaoSku").Text);
            // Each save answers No to every question and returns its messages; fixing one field at
            // a time shows the order in which the rules are checked: name, reference, principal
            // supplier, category, then grade.
            Func<List<string>> salvar = () => Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.No);
            Assert.Contains("Informe o nome do produto. (Aba Produto)", salvar());
            C<TextBox>(frm, "txtDescricao").Text = "TENIS CORRIDA";
            Assert.Contains("Informe a Referência. (Aba Produto)", salvar());
            C<TextBox>(frm, "txtReferencia").Text = "TEN01";
            C<ComboBox>(frm, "cmbUnidadeVenda").SelectedValue = 1;
            C<ComboBox>(frm, "cmbUnidadeCompra").SelectedValue = 1;
            C<ComboBox>(frm, "cmbArmazem").SelectedValue = 1;
            C<UltraCombo>(frm, "cmbFornecedor").Value = 1;
            Tela.Clicar(frm, "btAdicionarFornecedorProduto_Click");
            // The only supplier row is unticked as principal to reach that rule.
            C<DataGridView>(frm, "GridFornecedor").Rows[0].Cells["Principal"].Value = false;
            Assert.Contains("Informe o fornecedor principal do produto.", salvar());
            C<DataGridView>(frm, "GridFornecedor").Rows[0].Cells["Principal"].Value = true;
            Assert.Contains("Informe a categoria do produto.(Aba Produto)", salvar());
            EscolherCategoria(frm, categoria);
            // The NCM is filled after the category and before the grade rule is reached.
            C<TextBox>(frm, "txtNCM").Text = "64041100";
            Assert.Contains("Informe a Grade do Produto. (Aba SKU-Variações do Produto)", salvar());

            // With e-commerce on (1018), an EAN of another product is refused; the product's own is not.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018");
            // Height, length and weight are filled before the first SKU is added with e-commerce
            // on; that SKU's EAN belongs to TEN01.
            C<TextBox>(frm, "txtAltura").Text = "10";
            C<TextBox>(frm, "txtComprimento").Text = "30";
            C<TextBox>(frm, "txtPesoCorTamanho").Text = "500";
            Assert.Contains("Ean já castrado em outro produto.", AdicionarSku(frm, 1, 2, "80,00", "150,00", "7890000000017"));
            // A SKU without an EAN is added when "Não Utilizo EAN" is ticked, and refused when it is not.
            Assert.Contains("Informe o Ean do Sku do produto.", AdicionarSku(frm, 9, 2, "80,00", "150,00", ""));
            C<CheckBox>(frm, "chkNaoUtilizoEAN").Checked = true;
            // With the box ticked, the SKU without an EAN is added; the grid holds just this row
            // because both earlier attempts were refused.
            Assert.Empty(AdicionarSku(frm, 9, 2, "80,00", "150,00", ""));
            Assert.Single(C<DataGridView>(frm, "GridCorTamanhoProduto").Rows);
            C<CheckBox>(frm, "chkNaoUtilizoEAN").Checked = false;
            // E-commerce is turned off before a valid SKU is added, so the save now gets past the
            // grade rule to the duplicate checks.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '0' WHERE glo_codigo_IN = 1018");
            AdicionarSku(frm, 1, 2, "80,00", "150,00", "7890000000024");
            // TEN01 already exists, so the reference is refused; with TEN02 the name is refused
            // instead, and the count proves neither save wrote a row.
            Assert.Contains("Já existe um produto com essa Referência Cadastrada.", salvar());
            C<TextBox>(frm, "txtReferencia").Text = "TEN02";
            Assert.Contains("Já existe um produto com esse nome cadastrado.", salvar());
            Assert.Equal(1, N("SELECT COUNT(*) FROM produto WHERE pro_descricao_VC = 'TENIS CORRIDA'"));

            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018");
            int codigo = N("SELECT pro_codigo_IN FROM produto WHERE pro_referencia_CH = 'TEN01'");
            CadastroDeProduto alterar = Abrir(Acao.Acao_Alterar, codigo);
            DataGridView skus = C<DataGridView>(alterar, "GridCorTamanhoProduto");
            // The current cell is placed on the Ean column first, so the edit is handled for that
            // row.
            skus.CurrentCell = skus.Rows[0].Cells["Ean"];
            // Writing the product's own EAN in Alterar mode with e-commerce on raises no refusal,
            // and the cell keeps the value.
            var msgs = Responder(() => skus.Rows[0].Cells["Ean"].Value = "7890000000017");
            Assert.DoesNotContain("Ean já castrado em outro produto.", msgs);
            Assert.Equal("7890000000017", skus.Rows[0].Cells["Ean"].Value);
        }

        [Fact]
        public void ProdutoAlteradoComPrecoPeloMarkupSkuExcluidoOuInativadoEProdutoExcluido()
        {
            // With a 100% margin, the price update sets the sale price to twice the cost.
            int categoria = NovaCategoria("ACESSÓRIOS", 0, "100");
            // Saved with an empty EAN while e-commerce is off.
            int codigo = CadastrarProduto("BONÉ", "BON01", "", categoria);

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            // Two more SKUs of colour 2, in sizes 2 and 3 and without prices, join the saved one,
            // giving three rows.
            AdicionarSku(frm, 2, 2, "", "", "");
            AdicionarSku(frm, 2, 3, "", "", "");
            DataGridView skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            Assert.Equal(3, skus.Rows.Count);
            // Deleting an unsaved SKU only drops its row.
            skus.CurrentCell = skus.Rows[2].Cells["Cor"];
            // Every confirmation is answered Yes.
            Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Equal(2, skus.Rows.Count);
            // Row 1 costs 4 and row 0 costs nothing.
            skus.Rows[1].Cells["R$ Custo"].Value = "R$ 4,00";
            skus.Rows[0].Cells["R$ Custo"].Value = "R$ 0,00";
            // Price from cost and the category's margin (100%); a SKU without cost is reported wherever it stands.
            Assert.Contains("Custo Não Definido.", Responder(() => Tela.Clicar(frm, "btAtualizarPrecoVenda_Click")));
            skus.Rows[0].Cells["R$ Custo"].Value = "R$ 10,00";
            Assert.Contains("Preço de Venda Atualizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btAtualizarPrecoVenda_Click")));
            // Worked numbers: 10 × (1 + 100%) = 20 and 4 × 2 = 8, written back as currency text.
            Assert.Equal("R$ 20,00", skus.Rows[0].Cells["R$ Venda"].Value);
            Assert.Equal("R$ 8,00", skus.Rows[1].Cells["R$ Venda"].Value);
            C<TextBox>(frm, "txtDescricao").Text = "BONÉ AZUL";
            // The save writes the new name and keeps two SKUs, with colour 1 priced at 20.
            Assert.Contains("Alteração Realizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal("BONÉ AZUL", V("SELECT pro_descricao_VC FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal(2, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            Assert.Equal(20.0, Convert.ToDouble(V("SELECT pct_preco_DB FROM produtocortamanho WHERE pct_produto_IN = " + codigo + " AND pct_cor_IN = 1")));

            // A SKU with a stock movement can't be deleted: it is inactivated; one without is deleted.
            int sku = N("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = " + codigo + " AND pct_cor_IN = 1");
            // An entry movement of 3 units ties the colour 1 SKU to stock.
            BancoDeTeste.Executar("INSERT INTO movimentacaoestoque (mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB) VALUES (" + codigo + ", " + sku + ", 1, 'E', 3)");
            // Declining to inactivate the product in stock marks it active again and stops the save.
            frm = Abrir(Acao.Acao_Alterar, codigo);
            C<TextBox>(frm, "txtDescricao").Text = "BONÉ VERDE";
            C<CheckBox>(frm, "chkAtivo").Checked = false;
            // Only the question containing "Deseja Inativar" is answered No, and every other one
            // Yes; the unchanged name in the table shows the save stopped.
            var msgs = Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => t.Contains("Deseja Inativar") ? DialogResult.No : DialogResult.Yes);
            Assert.Contains("Produto Foi Marcado Como Ativo.", msgs);
            Assert.Equal("BONÉ AZUL", V("SELECT pro_descricao_VC FROM produto WHERE pro_codigo_IN = " + codigo));
            frm = Abrir(Acao.Acao_Alterar, codigo);
            skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            skus.CurrentCell = skus.Rows[1].Cells["Cor"];
            // Row 1 is the colour 2 SKU, which has no movement; deleting it removes it from the
            // table at once, before any save.
            Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Equal(1, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            skus.CurrentCell = skus.Rows[0].Cells["Cor"];
            // Row 0 has the movement, so deleting it inactivates it instead; the save that follows
            // stores pct_ativo_BT as 0.
            msgs = Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Contains(msgs, t => t.EndsWith("inativado com sucesso."));
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes);
            Assert.Equal(0, N("SELECT pct_ativo_BT FROM produtocortamanho WHERE pct_codigo_IN = " + sku));

            // Delete: No leaves the product as it was; Yes removes it with its rows.
            frm = Abrir(Acao.Acao_Excluir, codigo);
            // No is given only to the exact delete question and OK to anything else; the supplier
            // row still exists afterwards.
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => t == "Deseja excluir o produto?" ? DialogResult.No : DialogResult.OK);
            Assert.Equal(1, N("SELECT COUNT(*) FROM produtofornecedor_cadastro WHERE pfc_produto_IN = " + codigo));
            frm = Abrir(Acao.Acao_Excluir, codigo);
            // While the movement exists, Yes is refused with the in-use message and the product
            // stays.
            Assert.Contains("Não é possível excluir o produto, pois o mesmo esta sendo utilizado em outro módulo do sistema.",
                Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes));
            Assert.Equal(1, N("SELECT COUNT(*) FROM produto WHERE pro_codigo_IN = " + codigo));
            // This form opens before the movement is deleted, yet the save succeeds, so the usage
            // check runs at save time; the product, its SKUs and its supplier rows are all
            // removed.
            frm = Abrir(Acao.Acao_Excluir, codigo);
            BancoDeTeste.Executar("DELETE FROM movimentacaoestoque");
            msgs = Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes);
            Assert.Contains("Excluisão Realizada.", msgs);
            Assert.Equal(0, N("SELECT COUNT(*) FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal(0, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            Assert.Equal(0, N("SELECT COUNT(*) FROM produtofornecedor_cadastro WHERE pfc_produto_IN = " + codigo));
        }

        private static string NovaImagem(string pNome, Color pCor)
        {
            // Writes an 8×8 PNG filled with one colour into the temporary folder, overwriting any
            // earlier file of the same name, and returns the full path.
            string arquivo = Path.Combine(Path.GetTempPath(), pNome);
            using (Bitmap b = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(pCor);
                b.Save(arquivo, System.Drawing.Imaging.ImageFormat.Png);
            }
            return arquivo;
        }

        [Fact]
        public void FotoDoSkuAnexadaTrocadaVistaEExcluida()
        {
            int codigo = CadastrarProduto("MOCHILA", "MOC01", "", NovaCategoria("BOLSAS", 0, "0"));
            int sku = N("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = " + codigo);

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            DataGridView skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            skus.CurrentCell = skus.Rows[0].Cells["Cor"];
            // Attaches frente.png to the selected SKU with the label Frente, passing the product
            // code, colour 1 and size 2.
            Tela.Invocar(frm, "IncluirFotosCoresTamanho", "frente.png", NovaImagem("frente.png", Color.Red), "Frente", "Mochila", codigo, 1, 2);
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"));
            string gravada = (string)V("SELECT fpc_imagem_VC FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = " + sku);
            // The stored path ends with the SKU code, an underscore and the file name.
            Assert.EndsWith(sku + "_frente.png", gravada);
            // Under Mono the copy maps the backslashes to folders (MONO_IOMAP) while File.Exists does not.
            string local = gravada.Replace("|", "/");
            Assert.True(File.Exists(local));

            frm = Abrir(Acao.Acao_Alterar, codigo);
            skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            DataGridView fotos = C<DataGridView>(frm, "GridFotosProdutoCorTamanho");
            skus.CurrentCell = skus.Rows[0].Cells["Cor"];
            // Clicking the SKU grid loads that SKU's photos into the photo grid.
            Tela.Clicar(frm, "GridCorTamanhoProduto_Click");
            Assert.Equal(1, fotos.Rows.Count);
            // The stored image is loaded into the picture box, and a red pixel there shows it is
            // the file that was written.
            Tela.Invocar(frm, "CarregaImagemSKU", fotos.Rows[0].Cells["Imagem"].Value);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)C<PictureBox>(frm, "pctImagemSKU").Image).GetPixel(1, 1).ToArgb());

            fotos.CurrentCell = fotos.Rows[0].Cells["Texto Imagem"];
            // After btAlterarFotoProduto_Click, a new include and a save, the stored file name and
            // label read costas.png and Costas.
            Tela.Clicar(frm, "btAlterarFotoProduto_Click");
            Tela.Invocar(frm, "IncluirFotosCoresTamanho", "costas.png", NovaImagem("costas.png", Color.Blue), "Costas", "Mochila", codigo, 1, 2);
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal("costas.png|Costas", V("SELECT CONCAT(fpc_nomearquivo_VC, '|', fpc_label_VC) FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = " + sku));

            frm = Abrir(Acao.Acao_Alterar, codigo);
            fotos = C<DataGridView>(frm, "GridFotosProdutoCorTamanho");
            C<DataGridView>(frm, "GridCorTamanhoProduto").CurrentCell = C<DataGridView>(frm, "GridCorTamanhoProduto").Rows[0].Cells["Cor"];
            Tela.Clicar(frm, "GridCorTamanhoProduto_Click");
            fotos.CurrentCell = fotos.Rows[0].Cells["Texto Imagem"];
            // button4_Click deletes the selected photo: the grid empties and the product's rows
            // leave the table without a save.
            Tela.Clicar(frm, "button4_Click");
            Assert.Equal(0, fotos.Rows.Count);
            Assert.Equal(0, N("SELECT COUNT(*) FROM imagemprodutocortamanho WHERE fpc_produto_IN = " + codigo));
        }

        [Fact]
        public void EspecificacoesRelacionadosELojasGravadosEReabertos()
        {
            int categoria = NovaCategoria("CHAPÉUS", 0, "0");
            int codigo = CadastrarProduto("CHAPÉU", "CHA01", "", categoria);
            // One batch turns e-commerce on, gives the category a free-text field Material and a
            // field Aba with values Curta and Longa, adds product 101 as a suggestion and marks
            // the category as similar.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018;" +
                "INSERT INTO vtex_campo (cam_codigo_IN, cam_nome_VC, cam_categoria_IN, cam_possuivalores_BT) VALUES (1, 'Material', " + categoria + ", 0), (2, 'Aba', " + categoria + ", 1);" +
                "INSERT INTO vtex_campovalor (cav_campo_IN, cav_valor_VC) VALUES (2, 'Curta'), (2, 'Longa');" +
                "INSERT INTO produtos_relacionados (prr_produto_IN, prr_relacionado_IN, prr_sugestao_BT) VALUES (" + codigo + ", 101, 1);" +
                "INSERT INTO categoriasimilar (cas_produto_IN, cas_categoria_IN) VALUES (" + codigo + ", " + categoria + ")");

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            // Existing related rows and similar categories appear as soon as the form opens.
            Assert.Equal(101, C<DataGridView>(frm, "GridSugestao").Rows[0].Cells["Código"].Value);
            Assert.Equal(1, C<DataGridView>(frm, "GridCategoriaSimilar").Rows.Count);
            SelecionarAba(frm, "tabEspecificacoes");
            DataGridView texto = C<DataGridView>(frm, "GridEspecificacoes");
            // The free-text field fills the first row of GridEspecificacoes, while the field with
            // values gets its own label and combo.
            Assert.Equal("Material", texto.Rows[0].Cells["Campo"].Value);
            texto.Rows[0].Cells["Conteúdo"].Value = "Palha";
            Assert.Equal("Aba", C<Label>(frm, "label_3").Text);
            // btNovo3 opens a window that records a new value; the combo then offers Curta, Longa
            // and Média.
            Responder(() => Tela.Clicar(frm, "btNovo3_Click"), null, janela =>
            {
                C<TextBox>(janela, "txtValor").Text = "Média";
                Tela.Clicar(janela, "btSalvar_Click");
            });
            UltraCombo valores = C<UltraCombo>(frm, "cmb_3");
            Assert.Equal(3, valores.Items.Count);
            valores.Text = "Média";
            // Adding the same value twice leaves one row.
            Tela.Clicar(frm, "btAdicionar3_Click");
            Tela.Clicar(frm, "btAdicionar3_Click");
            Assert.Equal(1, C<DataGridView>(frm, "GridEspecificacoesComValores").Rows.Count);

            Responder(() => Tela.Clicar(frm, "btBuscarProdutoAcessorios_Click"), null, janela =>
            {
                DataGridView lista = janela.Controls.OfType<DataGridView>().Single();
                lista.ClearSelection();
                // Only the row with code 102 is selected before confirming, which adds it as an
                // accessory.
                foreach (DataGridViewRow r in lista.Rows) r.Selected = (int)r.Cells["CODIGO"].Value == 102;
                Tela.Clicar(janela, "btConfirmar_Click");
            });
            Assert.Equal(102, C<DataGridView>(frm, "GridAcessorios").Rows[0].Cells["Código"].Value);

            DataGridView lojas = C<DataGridView>(frm, "GridLojas");
            lojas.Rows[0].Cells["Vende"].Value = true;
            // The surcharge is mistyped with two commas.
            lojas.Rows[0].Cells["% Acréscimo"].Value = "5,,0";
            C<ComboBox>(frm, "cmbMarca").SelectedValue = 1;
            // Controls.Find searches every nested control by name, and [0] takes the first match.
            frm.Controls.Find("txtVtex_MegaTag", true)[0].Text = "Chapéu de palha";
            // A mistyped surcharge fails the save; once corrected, the next save goes through.
            Assert.DoesNotContain("Alteração Realizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btSalvar_Click")));
            lojas.Rows[0].Cells["% Acréscimo"].Value = "5";
            Assert.Contains("Alteração Realizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btSalvar_Click")));

            // Both specifications are saved as name=value pairs, in code order.
            Assert.Equal("Material=Palha;Aba=Média", V("SELECT GROUP_CONCAT(CONCAT(vcp_campo_VC, '=', vcp_valor_VC) ORDER BY vcp_codigo_IN SEPARATOR ';') FROM vtex_valorcampoproduto WHERE vcp_produto_IN = " + codigo));
            // Flags are in the order similar_BT, sugestao_BT, mostrarjunto_BT, acessorios_BT, so
            // 101 keeps 0100 as a suggestion and 102 gets 0001 as an accessory.
            Assert.Equal("101:0100;102:0001", V("SELECT GROUP_CONCAT(CONCAT(prr_relacionado_IN, ':', prr_similar_BT, prr_sugestao_BT, prr_mostrarjunto_BT, prr_acessorios_BT) ORDER BY prr_relacionado_IN SEPARATOR ';') FROM produtos_relacionados WHERE prr_produto_IN = " + codigo));
            // The corrected surcharge is stored as 5.
            Assert.Equal(5.0, Convert.ToDouble(V("SELECT vpl_acrescimo_DB FROM vtex_produto_store WHERE vpl_produto_IN = " + codigo)));
            Assert.Equal(1, N("SELECT COUNT(*) FROM categoriasimilar WHERE cas_produto_IN = " + codigo));

            // Reopening shows the store ticked and both specification values loaded.
            frm = Abrir(Acao.Acao_Alterar, codigo);
            Assert.Equal(true, C<DataGridView>(frm, "GridLojas").Rows[0].Cells["Vende"].Value);
            SelecionarAba(frm, "tabEspecificacoes");
            Assert.Equal("Palha", C<DataGridView>(frm, "GridEspecificacoes").Rows[0].Cells["Conteúdo"].Value);
            Assert.Equal("Média", C<DataGridView>(frm, "GridEspecificacoesComValores").Rows[0].Cells["Conteúdo"].Value);
        }

        [Fact]
        public void NumeroDeRegistroNovoEGravadoEUsadoEmOutroProdutoRecusado()
        {
            int categoria = NovaCategoria("CELULARES", 0, "0");
            int primeiro = CadastrarProduto("CELULAR X", "CEL01", "", categoria);
            int segundo = CadastrarProduto("CELULAR Y", "CEL02", "", categoria);

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, primeiro);
            SelecionarAba(frm, "tabMEI_Registros");
            // The number is added to the first product and saved, after which produto_registro
            // ties it to that product.
            C<TextBox>(frm, "txtNumero_IMEI_REGISTRO").Text = "356938035643809";
            Assert.Empty(Responder(() => Tela.Clicar(frm, "btAdicionarIMEI_REGISTRO_Click")));
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(primeiro, N("SELECT rep_produto_IN FROM produto_registro WHERE rep_IMEI_REGISTRO_VC = '356938035643809'"));

            frm = Abrir(Acao.Acao_Alterar, segundo);
            SelecionarAba(frm, "tabMEI_Registros");
            C<TextBox>(frm, "txtNumero_IMEI_REGISTRO").Text = "356938035643809";
            // The same number on the second product is refused with a message naming the first
            // product, and no row enters the grid, so the check reads saved records.
            Assert.Contains("356938035643809 Já existe cadastrado no produto:CELULAR X", Responder(() => Tela.Clicar(frm, "btAdicionarIMEI_REGISTRO_Click")));
            Assert.Equal(0, C<DataGridView>(frm, "GridIMEI_Registros").Rows.Count);
        }

        [Fact]
        public void VendasEComprasDoProdutoListadasEAbertas()
        {
            int codigo = CadastrarProduto("JAQUETA", "JAQ01", "", NovaCategoria("CASACOS", 0, "0"));
            // Inserts order 50 with 2 units, counter sale 60 with 1 unit and purchase order 70
            // with 10 units at cost 12, all for this product.
            BancoDeTeste.Executar("INSERT INTO pedido (ped_codigo_IN, ped_cliente_IN, ped_datainclusao_DT) VALUES (50, 1, NOW());" +
                "INSERT INTO itempedido (ite_pedido_IN, ite_produto_IN, ite_cor_IN, ite_tamanho_IN, ite_quantidade_DB, ite_preco_DB) VALUES (50, " + codigo + ", 1, 2, 2, 25);" +
                "INSERT INTO vendabalcao (ved_codigo_IN, ved_cliente_IN, ved_datainclusao_DT) VALUES (60, 1, NOW());" +
                "INSERT INTO itemvendabalcao (ive_venda_IN, ive_produto_IN, ive_cor_IN, ive_tamanho_IN, ive_quantidade_DB, ive_preco_DB) VALUES (60, " + codigo + ", 1, 2, 1, 25);" +
                "INSERT INTO pedidocompra (pcp_codigo_IN, pcp_fornecedor_IN, pcp_status_IN) VALUES (70, 1, 2);" +
                "INSERT INTO itenspedidocompra (ipc_pedidocompra_IN, ipc_produto_IN, ipc_quantidade_DB, ipc_custo_DB) VALUES (70, " + codigo + ", 10, 12)");

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            SelecionarAba(frm, "tabCliente");
            DataGridView vendas = C<DataGridView>(frm, "GridClientes_Que_Compram");
            // One row comes from the order and one from the counter sale; the quantity sold is 2 +
            // 1 = 3.
            Assert.Equal(2, vendas.Rows.Count);
            Assert.Equal("3", C<TextBox>(frm, "txtQtdVendida").Text);
            foreach (DataGridViewRow r in vendas.Rows)
            {
                vendas.CurrentCell = r.Cells["Nome Cliente"];
                // The same button opens the order screen for one row and the quick-sale screen for
                // the other, each on its own code.
                Tela.Clicar(frm, "btPedidos_Click");
            }
            Assert.Equal(50, Application.OpenForms.OfType<GerarPedido>().Single().Codigo);
            Assert.Equal(60, Application.OpenForms.OfType<BrasaTec.Forms.VendaRapida.Venda_Rapida>().Single().CodigoVenda);

            SelecionarAba(frm, "tabHistoricoDeCompras");
            DataGridView compras = C<DataGridView>(frm, "GridComprasFornecedro");
            // Purchase order 70 lists supplier 1, and viewing it opens Gerar_Compra on code 70.
            Assert.Equal("TECIDOS PAULISTA", compras.Rows[0].Cells["Fornecedor"].Value);
            compras.CurrentCell = compras.Rows[0].Cells["Fornecedor"];
            Tela.Clicar(frm, "btVisualizarCompra_Click");
            Assert.Equal(70, Application.OpenForms.OfType<Gerar_Compra>().Single().Codigo);
        }

        [Fact]
        public void ArvoreDeCategoriasFiltraAtivasEInativasEEscolheUmaDeCodigoAlto()
        {
            int roupas = NovaCategoria("ROUPAS", 0, "0");
            NovaCategoria("CAMISETAS", roupas, "0");
            // INFANTIL is an active child of ROUPAS with a four-digit code; ANTIGA is an inactive
            // root.
            BancoDeTeste.Executar("INSERT INTO categoria (cat_codigo_IN, cat_descricao_VC, cat_pai_IN, cat_ativa_BT) VALUES (1000, 'INFANTIL', " + roupas + ", 1), (1001, 'ANTIGA', 0, 0)");

            BuscaDeCategoria busca = new BuscaDeCategoria();
            busca.Show();
            Tela.Clicar(busca, "BuscaDeCategoria_Activated");
            TreeView arvore = C<TreeView>(busca, "treeViewCategoria");
            // By default only active categories show, in depth-first order; the two new categories
            // received codes 1 and 2.
            Assert.Equal(new[] { "001-ROUPAS", "002-CAMISETAS", "1000-INFANTIL" }, Todos(arvore.Nodes).Select(n => n.Text).ToArray());
            C<CheckBox>(busca, "chkExibirInativas").Checked = true;
            // Ticking the inactive box alone shows only the inactive category.
            Assert.Equal(new[] { "1001-ANTIGA" }, Todos(arvore.Nodes).Select(n => n.Text).ToArray());
            C<CheckBox>(busca, "chkExbirAtivas").Checked = true;

            // With both boxes ticked, the last node in depth-first order is INFANTIL, and Alterar
            // opens the category editor on code 1000.
            arvore.SelectedNode = Todos(arvore.Nodes).Last();
            Tela.Clicar(busca, "btAlterar_Click");
            Assert.Equal(1000, Application.OpenForms.OfType<CadastroCategorias>().Single().Codigo);
            Tela.Clicar(busca, "btConfirmar_Click");
            Assert.True(busca.Confirmou);
            // Confirming records the four-digit code as Categoria and Nivel1, and its parent as
            // Nivel.
            Assert.Equal(new[] { 1000, roupas, 1000 }, new[] { busca.Categoria, busca.Nivel, busca.Nivel1 });

            // The values are preset so the test can show that Sair clears all of them and
            // Confirmou.
            busca = new BuscaDeCategoria { Confirmou = true, Categoria = 1000, Nivel = roupas, Nivel1 = 1000, Nivel3 = 9 };
            busca.Show();
            Tela.Clicar(busca, "btSair_Click");
            Assert.False(busca.Confirmou);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { busca.Categoria, busca.Nivel, busca.Nivel1, busca.Nivel3 });
        }

        [Fact]
        public void ArvoreProdutoListaAbreOCadastroEOEstoqueELancadoAposUmProdutoNovo()
        {
            Principal p = new Principal();
            // The product list is reached from the main menu entry, as a user would reach it.
            Tela.Invocar(p, "Principal_Load", null, EventArgs.Empty);
            TreeView tv = C<TreeView>(p, "tvMenu");
            tv.SelectedNode = Todos(tv.Nodes).First(n => n.Text == "Produto");
            Tela.Invocar(p, "treeView1_DoubleClick", tv, EventArgs.Empty);
            Browser_Produto lista = Application.OpenForms.OfType<Browser_Produto>().Single();
            Application.DoEvents();
            DataGridView grid = lista.Controls.OfType<DataGridView>().Single();
            // The list starts with the two products of the recreated database, and the filter
            // CAL002 leaves one.
            Assert.Equal(2, grid.Rows.Count);
            C<TextBox>(lista, "txtFiltro").Text = "CAL002";
            Tela.Invocar(lista, "Atualizar");
            Assert.Equal("CALÇA JEANS", grid.Rows.Cast<DataGridViewRow>().Single().Cells["NOME"].Value);
            // Abrir in Visualizar mode opens the form on product 102, whose fields fill once
            // messages are pumped.
            Tela.Invocar(lista, "Abrir", Acao.Acao_Visualizar);
            CadastroDeProduto cad = Application.OpenForms.OfType<CadastroDeProduto>().Single();
            Assert.Equal(102, cad.Codigo);
            Application.DoEvents();
            Assert.Equal("CALÇA JEANS", C<TextBox>(cad, "txtDescricao").Text);
            cad.Close();

            int categoria = NovaCategoria("DIVERSOS", 0, "0");
            CadastroDeProduto frm = Abrir(Acao.Acao_Novo);
            // A new purchase unit is recorded and chosen.
            Responder(() => Tela.Clicar(frm, "btUnidadeCompra_Click"), null, janela =>
            {
                janela.Controls.OfType<TextBox>().Single().Text = "dz";
                janela.Controls.OfType<Button>().Single().PerformClick();
            });
            // The unit typed in lower case is stored and selected as DZ.
            Assert.Equal("DZ", C<ComboBox>(frm, "cmbUnidadeCompra").Text);
            Assert.Equal(1, N("SELECT COUNT(*) FROM unidade WHERE uni_referencia_CH = 'DZ'"));
            C<TextBox>(frm, "txtDescricao").Text = "CINTO";
            C<TextBox>(frm, "txtReferencia").Text = "CIN01";
            C<ComboBox>(frm, "cmbUnidadeVenda").SelectedValue = 1;
            // The purchase unit is then set back to 1 and the warehouse to 2.
            C<ComboBox>(frm, "cmbUnidadeCompra").SelectedValue = 1;
            C<ComboBox>(frm, "cmbArmazem").SelectedValue = 2;
            C<TextBox>(frm, "txtNCM").Text = "42033000";
            EscolherCategoria(frm, categoria);
            AdicionarSku(frm, 1, 2, "10,00", "30,00", "");
            // Answering Yes to every question after saving a new product opens the stock
            // adjustment window with the product's warehouse 2 preselected.
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes);
            Ajuste_Estoque ajuste = Application.OpenForms.OfType<Ajuste_Estoque>().Single();
            Application.DoEvents();
            Assert.Equal(2, C<ComboBox>(ajuste, "cmbArmazem").SelectedValue);
            C<TextBox>(ajuste, "txtQuantidade").Text = "7";
            Responder(() => Tela.Clicar(ajuste, "btSalvar_Click"));
            // The seven units are recorded as an entry movement in warehouse 2.
            Assert.Equal("E|7|2", V("SELECT CONCAT(mov_tipo_CH, '|', mov_quantidade_DB, '|', mov_armazem_IN) FROM movimentacaoestoque INNER JOIN produto ON pro_codigo_IN = mov_produto_IN WHERE pro_referencia_CH = 'CIN01'"));
        }
    }
}

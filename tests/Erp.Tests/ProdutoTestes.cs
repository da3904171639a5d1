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
        private readonly List<Form> _Antes;

        public ProdutoTestes()
        {
            BancoDeTeste.Recriar();
            _Antes = Tela.Abertas();
        }

        public void Dispose()
        {
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        private static object V(string pSQL) { return BancoDeTeste.Valor(pSQL); }

        private static int N(string pSQL) { return Convert.ToInt32(BancoDeTeste.Valor(pSQL)); }

        /// <summary>Runs the action answering each message box with pResposta of its text (OK when null).</summary>
        private static List<string> Responder(Action pAcao, Func<string, DialogResult> pResposta = null, Action<Form> pAoAbrir = null)
        {
            return Tela.Mensagens(pAcao, pAoAbrir, pResposta);
        }

        private static CadastroDeProduto Abrir(Acao pAcao, int pCodigo = 0)
        {
            CadastroDeProduto frm = new CadastroDeProduto { Acao = pAcao, Codigo = pCodigo };
            frm.Show();
            Application.DoEvents();
            Tela.Clicar(frm, "CadastroDeProduto_Activated");
            return frm;
        }

        private static void SelecionarAba(CadastroDeProduto pFrm, string pAba)
        {
            TabPage aba = C<TabPage>(pFrm, pAba);
            Tela.Invocar(pFrm, "tbCadProduto_Selected", pFrm, new TabControlEventArgs(aba, 0, TabControlAction.Selected));
        }

        /// <summary>Adds a SKU of colour pCor and size pTamanho through the SKU tab's fields.</summary>
        private static List<string> AdicionarSku(CadastroDeProduto pFrm, int pCor, int pTamanho, string pCusto, string pVenda, string pEan)
        {
            C<UltraCombo>(pFrm, "cmbCor").Value = pCor;
            C<UltraCombo>(pFrm, "cmbTamanho").Value = pTamanho;
            C<TextBox>(pFrm, "txtValorCustoCorTamanho").Text = pCusto;
            C<TextBox>(pFrm, "txtValorVendaCorTamanho").Text = pVenda;
            C<TextBox>(pFrm, "txtEan").Text = pEan;
            Tela.Invocar(pFrm, "MontarDescricaoSKU");
            return Responder(() => Tela.Clicar(pFrm, "btAdicionarCorTamanho_Click"));
        }

        /// <summary>A new category under pPai through CadastroCategorias, as BuscaDeCategoria's Novo opens it.</summary>
        private static int NovaCategoria(string pNome, int pPai, string pMargem)
        {
            CadastroCategorias cad = new CadastroCategorias { Acao = Acao.Acao_Novo, CategoriaAtiva = true };
            cad.Show();
            Application.DoEvents();
            C<TextBox>(cad, "txtDescricao").Text = pNome;
            C<ComboBox>(cad, "cmbPai").SelectedValue = pPai;
            C<TextBox>(cad, "txtMargem").Text = pMargem;
            Tela.Clicar(cad, "btSalvar_Click");
            return cad.Codigo;
        }

        /// <summary>Chooses the category pCodigo in the BuscaDeCategoria the product form opens.</summary>
        private static void EscolherCategoria(CadastroDeProduto pFrm, int pCodigo)
        {
            Responder(() => Tela.Clicar(pFrm, "btBuscarCategoria_Click"), null, janela =>
            {
                TreeView arvore = C<TreeView>(janela, "treeViewCategoria");
                if (arvore.Nodes.Count == 0) Tela.Invocar(janela, "MontarListView");
                TreeNode no = Todos(arvore.Nodes).First(n => n.Text.StartsWith(pCodigo.ToString("000") + "-"));
                arvore.SelectedNode = no;
                Tela.Clicar(janela, "btConfirmar_Click");
            });
        }

        private static IEnumerable<TreeNode> Todos(TreeNodeCollection pNos)
        {
            foreach (TreeNode n in pNos)
            {
                yield return n;
                foreach (TreeNode f in Todos(n.Nodes)) yield return f;
            }
        }

        /// <summary>Fills a whole new product (supplier 1, one SKU black/M) and saves it; returns its code.</summary>
        private int CadastrarProduto(string pNome, string pReferencia, string pEan, int pCategoria)
        {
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
            var msgs = Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.No);
            Assert.Contains("Cadastro Realizado Com Sucesso.", msgs);
            return N("SELECT pro_codigo_IN FROM produto WHERE pro_referencia_CH = '" + pReferencia + "'");
        }

        [Fact]
        public void ProdutoRegistradoComCategoriaFornecedorESkuReabreComTudo()
        {
            int categoria = NovaCategoria("VESTUÁRIO", 0, "50");
            int codigo = CadastrarProduto("CAMISA POLO", "POLO01", "7891234567895", categoria);

            Assert.Equal("CAMISA POLO|" + categoria + "|61091000|1|1", V("SELECT CONCAT(pro_descricao_VC, '|', pro_categoria_IN, '|', pro_ncm_VC, '|', pro_unidadevenda_IN, '|', pro_armazem_IN) FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal("1|2|10|25|7891234567895|1", V("SELECT CONCAT(pct_cor_IN, '|', pct_tamanho_IN, '|', pct_custo_DB, '|', pct_preco_DB, '|', pct_codbarras_VC, '|', pct_ativo_BT) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            Assert.Equal(1, N("SELECT pfc_principal_BT FROM produtofornecedor_cadastro WHERE pfc_fornecedor_IN = 1 AND pfc_produto_IN = " + codigo));
            Assert.Equal(25.0, Convert.ToDouble(V("SELECT pro_precovenda_DB FROM produto WHERE pro_codigo_IN = " + codigo)));

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            Assert.Equal("CAMISA POLO", C<TextBox>(frm, "txtDescricao").Text);
            Assert.Equal("POLO01", C<TextBox>(frm, "txtReferencia").Text);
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
            CadastrarProduto("TENIS CORRIDA", "TEN01", "7890000000017", categoria);

            CadastroDeProduto frm = Abrir(Acao.Acao_Novo);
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
            C<DataGridView>(frm, "GridFornecedor").Rows[0].Cells["Principal"].Value = false;
            Assert.Contains("Informe o fornecedor principal do produto.", salvar());
            C<DataGridView>(frm, "GridFornecedor").Rows[0].Cells["Principal"].Value = true;
            Assert.Contains("Informe a categoria do produto.(Aba Produto)", salvar());
            EscolherCategoria(frm, categoria);
            C<TextBox>(frm, "txtNCM").Text = "64041100";
            Assert.Contains("Informe a Grade do Produto. (Aba SKU-Variações do Produto)", salvar());

            // With e-commerce on (1018), an EAN of another product is refused; the product's own is not.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018");
            C<TextBox>(frm, "txtAltura").Text = "10";
            C<TextBox>(frm, "txtComprimento").Text = "30";
            C<TextBox>(frm, "txtPesoCorTamanho").Text = "500";
            Assert.Contains("Ean já castrado em outro produto.", AdicionarSku(frm, 1, 2, "80,00", "150,00", "7890000000017"));
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '0' WHERE glo_codigo_IN = 1018");
            AdicionarSku(frm, 1, 2, "80,00", "150,00", "7890000000024");
            Assert.Contains("Já existe um produto com essa Referência Cadastrada.", salvar());
            C<TextBox>(frm, "txtReferencia").Text = "TEN02";
            Assert.Contains("Já existe um produto com esse nome cadastrado.", salvar());
            Assert.Equal(1, N("SELECT COUNT(*) FROM produto WHERE pro_descricao_VC = 'TENIS CORRIDA'"));

            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018");
            int codigo = N("SELECT pro_codigo_IN FROM produto WHERE pro_referencia_CH = 'TEN01'");
            CadastroDeProduto alterar = Abrir(Acao.Acao_Alterar, codigo);
            DataGridView skus = C<DataGridView>(alterar, "GridCorTamanhoProduto");
            skus.CurrentCell = skus.Rows[0].Cells["Ean"];
            var msgs = Responder(() => skus.Rows[0].Cells["Ean"].Value = "7890000000017");
            Assert.DoesNotContain("Ean já castrado em outro produto.", msgs);
            Assert.Equal("7890000000017", skus.Rows[0].Cells["Ean"].Value);
        }

        [Fact]
        public void ProdutoAlteradoComPrecoPeloMarkupSkuExcluidoOuInativadoEProdutoExcluido()
        {
            int categoria = NovaCategoria("ACESSÓRIOS", 0, "100");
            int codigo = CadastrarProduto("BONÉ", "BON01", "", categoria);

            CadastroDeProduto frm = Abrir(Acao.Acao_Alterar, codigo);
            AdicionarSku(frm, 2, 2, "", "", "");
            AdicionarSku(frm, 2, 3, "", "", "");
            DataGridView skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            Assert.Equal(3, skus.Rows.Count);
            // Deleting an unsaved SKU only drops its row.
            skus.CurrentCell = skus.Rows[2].Cells["Cor"];
            Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Equal(2, skus.Rows.Count);
            skus.Rows[1].Cells["R$ Custo"].Value = "R$ 4,00";
            // Price from cost and the category's margin (100%): every SKU with a cost.
            Assert.Contains("Preço de Venda Atualizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btAtualizarPrecoVenda_Click")));
            Assert.Equal("R$ 20,00", skus.Rows[0].Cells["R$ Venda"].Value);
            Assert.Equal("R$ 8,00", skus.Rows[1].Cells["R$ Venda"].Value);
            C<TextBox>(frm, "txtDescricao").Text = "BONÉ AZUL";
            Assert.Contains("Alteração Realizado Com Sucesso.", Responder(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal("BONÉ AZUL", V("SELECT pro_descricao_VC FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal(2, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            Assert.Equal(20.0, Convert.ToDouble(V("SELECT pct_preco_DB FROM produtocortamanho WHERE pct_produto_IN = " + codigo + " AND pct_cor_IN = 1")));

            // A SKU with a stock movement can't be deleted: it is inactivated; one without is deleted.
            int sku = N("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = " + codigo + " AND pct_cor_IN = 1");
            BancoDeTeste.Executar("INSERT INTO movimentacaoestoque (mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB) VALUES (" + codigo + ", " + sku + ", 1, 'E', 3)");
            frm = Abrir(Acao.Acao_Alterar, codigo);
            skus = C<DataGridView>(frm, "GridCorTamanhoProduto");
            skus.CurrentCell = skus.Rows[1].Cells["Cor"];
            Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Equal(1, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            skus.CurrentCell = skus.Rows[0].Cells["Cor"];
            var msgs = Responder(() => Tela.Clicar(frm, "btExcluirCorTamanho_Click"), t => DialogResult.Yes);
            Assert.Contains(msgs, t => t.EndsWith("inativado com sucesso."));
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes);
            Assert.Equal(0, N("SELECT pct_ativo_BT FROM produtocortamanho WHERE pct_codigo_IN = " + sku));

            // Delete: No leaves the product as it was; Yes removes it with its rows.
            frm = Abrir(Acao.Acao_Excluir, codigo);
            Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => t == "Deseja excluir o produto?" ? DialogResult.No : DialogResult.OK);
            Assert.Equal(1, N("SELECT COUNT(*) FROM produtofornecedor_cadastro WHERE pfc_produto_IN = " + codigo));
            frm = Abrir(Acao.Acao_Excluir, codigo);
            BancoDeTeste.Executar("DELETE FROM movimentacaoestoque");
            msgs = Responder(() => Tela.Clicar(frm, "btSalvar_Click"), t => DialogResult.Yes);
            Assert.Contains("Excluisão Realizada.", msgs);
            Assert.Equal(0, N("SELECT COUNT(*) FROM produto WHERE pro_codigo_IN = " + codigo));
            Assert.Equal(0, N("SELECT COUNT(*) FROM produtocortamanho WHERE pct_produto_IN = " + codigo));
            Assert.Equal(0, N("SELECT COUNT(*) FROM produtofornecedor_cadastro WHERE pfc_produto_IN = " + codigo));
        }
    }
}

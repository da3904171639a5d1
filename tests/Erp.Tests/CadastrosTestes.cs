/*
 * Drives the brand, colour, size, nature, NCM, user-permission and parameter screens through their
 * forms, then checks what reached the database. Each test opens a form in an action mode, fills
 * controls looked up by name, calls private handlers by name through Tela, and reads the stored
 * result with BancoDeTeste. The constructor rebuilds the database before every test, so the seeded
 * codes the asserts rely on are present each time, such as nature 1 and NCM 1. Dispose closes
 * every form left open, so lookups of open forms by type or by difference stay unambiguous in the
 * next test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.CadastroNatureza;
using BrasaTec.Forms.Cadastrar_Marca;
using BrasaTec.Forms.ControleUsuario;
using BrasaTec.Forms.NCM;
using BrasaTec.Forms.Principal;
using Xunit;
using Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm;

namespace Erp.Tests
{
    /// <summary>
    /// xUnit creates a new instance of this class for each test, so the constructor and Dispose run
    /// around every single test.
    /// </summary>
    public class CadastrosTestes : IDisposable
    {
        public CadastrosTestes()
        {
            // A fresh database keeps the counts and codes asserted below independent of what
            // earlier tests saved or deleted.
            BancoDeTeste.Recriar();
        }

        public void Dispose()
        {
            // Forms left open would make Tela.Abertas().Except(...).Single() or
            // OfType<...>().Single() see more than one candidate in a later test.
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        /// <summary>
        /// Reads one scalar as an int, for COUNT(*) queries and for single integer columns such as
        /// nat_pai_IN. A NULL result makes Convert.ToInt32 throw, which fails the test.
        /// </summary>
        private static int Contar(string pSQL)
        {
            return Convert.ToInt32(BancoDeTeste.Valor(pSQL));
        }

        [Fact]
        public void MarcaNovaEntraNaListaEExcluirPelaListaApaga()
        {
            // Insert mode. After the save the test expects Codigo to hold the new key, so a value
            // above zero shows a row was written.
            var cad = new Cadastrar_Marca { Acao = Acao.Acao_Novo };
            cad.Show();
            Tela.Campo<TextBox>(cad, "txtNome").Text = "AURORA";
            Tela.Clicar(cad, "btSalvar_Click");
            Assert.True(cad.Codigo > 0);

            var browser = new Browser_Marca();
            browser.Show();
            var grid = Tela.Campo<DataGridView>(browser, "Grid");
            // Single fails both when the new brand is missing from the list and when it appears
            // twice.
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NOME"].Value.ToString() == "AURORA");
            Assert.Equal("SIM", linha.Cells["ATIVA?"].Value);

            // The browser's delete acts on the current row, so the cell is set before the click.
            grid.CurrentCell = linha.Cells[0];
            // Comparing the open forms before and after the click isolates the one form the
            // browser opened.
            var antes = Tela.Abertas();
            Tela.Clicar(browser, "btExcluir_Click");
            var excluir = (Cadastrar_Marca)Tela.Abertas().Except(antes).Single();
            Assert.Equal("Excluir Marca", excluir.Text);
            // In delete mode the save handler performs the deletion. The count of zero proves the
            // row is gone.
            Tela.Clicar(excluir, "btSalvar_Click");
            Assert.Equal(0, Contar("SELECT COUNT(*) FROM marca WHERE mar_descricao_VC = 'AURORA'"));
        }

        [Fact]
        public void CorNovaPelaListaDeCores()
        {
            // EhCor selects which table the shared browser lists: true for colours here, false for
            // sizes in the next test.
            var browser = new Browser_Cor_Tamanho { EhCor = true };
            browser.Show();
            // Abrir is private and is invoked by name with the action. The lambda fills and saves
            // the form the call opens before message capture ends.
            Tela.Mensagens(() => Tela.Invocar(browser, "Abrir", Acao.Acao_Novo), f =>
            {
                Tela.Campo<TextBox>(f, "txtDescricao").Text = "AZUL";
                Tela.Campo<TextBox>(f, "txtAbreviatura").Text = "AZ";
                Tela.Clicar(f, "btSalvar_Click");
            });
            var grid = Tela.Campo<DataGridView>(browser, "Grid");
            // The grid is expected to be reloaded after the save, so the new colour is visible
            // without reopening the browser.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["DESCRIÇÃO"].Value.ToString() == "AZUL");
        }

        [Fact]
        public void TamanhoExcluidoPelaListaSomeESemSelecaoAvisa()
        {
            // Leaving a single size makes it the current row of the list, so deleting through the
            // list must empty the table.
            BancoDeTeste.Executar("DELETE FROM tamanho WHERE tam_abreviatura_VC <> 'G'");
            var browser = new Browser_Cor_Tamanho { EhCor = false };
            browser.Show();
            Tela.Mensagens(() => Tela.Invocar(browser, "Abrir", Acao.Acao_Excluir), f => Tela.Clicar(f, "btSalvar_Click"));
            Assert.Equal(0, Contar("SELECT COUNT(*) FROM tamanho"));

            // With the table empty there is no current row. Alterar is expected to show the
            // warning instead of opening a form.
            var msgs = Tela.Mensagens(() => Tela.Invocar(browser, "Abrir", Acao.Acao_Alterar));
            Assert.Contains("Nenhum registro selecionado", msgs);
        }

        [Fact]
        public void NaturezaNovaSobUmPaiApareceNaArvore()
        {
            // Despesa marks the new nature as an expense, so it lands under the expense root that
            // the browser shows below.
            var cad = new CadastroNatureza { Acao = Acao.Acao_Novo, Despesa = true };
            cad.Show();
            // The activation handler prepares the form. The title then confirms it is in insert
            // mode.
            Tela.Clicar(cad, "CadastroBanco_Activated");
            Assert.Equal("Incluir Natureza", cad.Text);
            Tela.Campo<TextBox>(cad, "txtNomeNatureza").Text = "ENERGIA";
            // The first argument, 1, becomes the stored parent, as the query on nat_pai_IN below
            // confirms.
            Tela.Invocar(cad, "MontaCategoriasProdutoEmTXT", 1, 0, 0, 0);
            Tela.Clicar(cad, "btSalvar_Click");
            Assert.Equal(1, Contar("SELECT nat_pai_IN FROM natureza WHERE nat_nome_VC = 'ENERGIA'"));

            var browser = new Browser_Natureza();
            browser.Show();
            // Refreshing rebuilds the tree. The root shows a three-digit code and a name, and the
            // new child's text ends with its name.
            Tela.Clicar(browser, "btAtualizar_Click");
            TreeNode raiz = Tela.Campo<TreeView>(browser, "treeViewNatureza").Nodes[0];
            Assert.Equal("001-DESPESAS FIXAS", raiz.Text);
            Assert.Contains(raiz.Nodes.Cast<TreeNode>(), n => n.Text.EndsWith("-ENERGIA"));
        }

        [Fact]
        public void NaturezaAlteradaMostraOCaminhoDoPai()
        {
            // Seeded nature 2 has nature 1 as its parent, so its parent path is shown when it is
            // loaded.
            var cad = new CadastroNatureza { Acao = Acao.Acao_Alterar, Codigo = 2 };
            cad.Show();
            var msgs = Tela.Mensagens(() => Tela.Clicar(cad, "CadastroBanco_Activated"));
            // No messages means loading the record raised no warning.
            Assert.Empty(msgs);
            // The parent path is built from names, each followed by "/".
            Assert.Equal("DESPESAS FIXAS/", Tela.Campo<TextBox>(cad, "txtNaturezaPai").Text);
            Tela.Campo<TextBox>(cad, "txtNomeNatureza").Text = "ALUGUEL LOJA";
            Tela.Clicar(cad, "btSalvar_Click");
            // Renaming keeps the parent: the saved row must still have nat_pai_IN = 1.
            Assert.Equal(1, Contar("SELECT COUNT(*) FROM natureza WHERE nat_nome_VC = 'ALUGUEL LOJA' AND nat_pai_IN = 1"));
        }

        [Fact]
        public void NaturezaComFilhosOuTitulosNaoSeExclui()
        {
            // Deleting starts from the selected nature of the list.
            var browser = new Browser_Natureza();
            browser.Show();
            // Called directly with a null sender so that the tree is filled before a node is
            // selected from it.
            Tela.Invocar(browser, "Browser_Natureza_Activated", null, EventArgs.Empty);
            var arvore = Tela.Campo<TreeView>(browser, "treeViewNatureza");
            // The root has children, which is the case the delete must refuse.
            arvore.SelectedNode = arvore.Nodes[0];
            // PerformClick raises the Click event. Any message shown while the delete form opens
            // is captured instead of blocking.
            Tela.Mensagens(() => Tela.Campo<Button>(browser, "btExcluir").PerformClick());
            var cad = Tela.Abertas().OfType<CadastroNatureza>().Single();
            var msgs = Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click"));
            // The refusal message is expected, and row 1 must still exist.
            Assert.Contains(msgs, m => m.StartsWith("Não é possível excluir"));
            Assert.Equal(1, Contar("SELECT COUNT(*) FROM natureza WHERE nat_codigo_IN = 1"));

            // One financial title pointing at nature 4 is enough for PodeExcluir to refuse, even
            // though nature 4 has no children in the tree.
            BancoDeTeste.Executar("INSERT INTO movimentacaofinanceira (mof_titulo_VC, mof_natureza_IN) VALUES ('T1', 4)");
            Assert.False(new Natureza().PodeExcluir(4));
        }

        [Fact]
        public void NaturezaEmModoDeBuscaDevolveCodigoENiveis()
        {
            // Search mode. The browser returns the picked nature instead of editing it, and
            // BuscaDespesa false lists revenue natures.
            var browser = new Browser_Natureza { BuscarNatureza = true, BuscaDespesa = false };
            browser.Show();
            var arvore = Tela.Campo<TreeView>(browser, "treeViewNatureza");
            // Picks the first child of the first root. Confirming fills Confirmou, Codigo and the
            // level properties read below.
            arvore.SelectedNode = arvore.Nodes[0].Nodes[0];
            Tela.Clicar(browser, "btConfirmar_Click");
            Assert.True(browser.Confirmou);
            Assert.Equal(4, browser.Codigo);
            Assert.Equal(3, browser.Nivel);
            Assert.Equal(4, browser.Nivel1);
        }

        [Fact]
        public void NcmNovoSalvaSemTocarNasCelulasST()
        {
            var cad = new CadastrarNCM { Acao = Acao.Acao_Novo };
            cad.Show();
            // A new NCM code. The rate grid is left untouched, so only the values the form fills
            // by itself are saved.
            Tela.Campo<TextBox>(cad, "txtNCM").Text = "64029990";
            Tela.Campo<TextBox>(cad, "txtDescricaodoNCM").Text = "CALCADOS";
            var msgs = Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click"));
            Assert.Contains("Operação realizada com sucesso.", msgs);
            // A new NCM gets four rate rows in ncm_mva_icms, each with enc_calcula_ST = 0, without
            // any grid edit.
            Assert.Equal(4, Contar("SELECT COUNT(*) FROM ncm_mva_icms INNER JOIN ncm ON ncm_codigo_IN = enc_ncm_IN WHERE ncm_NCM_VC = '64029990' AND enc_calcula_ST = 0"));
            // The SP row's internal ST ICMS rate is expected to be 18 from the default values the
            // form fills in.
            Assert.Equal(18, Convert.ToDouble(BancoDeTeste.Valor("SELECT enc_ST_icms_Interno_DB FROM ncm_mva_icms INNER JOIN uf ON uf_codigo_IN = enc_uf_IN INNER JOIN ncm ON ncm_codigo_IN = enc_ncm_IN WHERE ncm_NCM_VC = '64029990' AND uf_abreviatura_CH = 'SP'")));

            // A save that fails is reported and leaves nothing behind.
            cad = new CadastrarNCM { Acao = Acao.Acao_Novo };
            cad.Show();
            Tela.Campo<TextBox>(cad, "txtNCM").Text = "64039990";
            Tela.Campo<TextBox>(cad, "txtDescricaodoNCM").Text = "BOTAS";
            // "5,,0" cannot be parsed as a number, so the save fails partway through.
            Tela.Campo<TextBox>(cad, "txtIPI").Text = "5,,0";
            // Exactly one message is shown, and no ncm row remains. The failed insert is reported
            // once and rolled back.
            Assert.Single(Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click")));
            Assert.Equal(0, Contar("SELECT COUNT(*) FROM ncm WHERE ncm_NCM_VC = '64039990'"));
        }

        [Fact]
        public void NcmAlteradoRecarregaTaxasEGuardaCest()
        {
            // Seeded NCM 1 loads its code and its four rate rows into the grid.
            var cad = new CadastrarNCM { Acao = Acao.Acao_Alterar, Codigo = 1 };
            cad.Show();
            Assert.Equal("61091000", Tela.Campo<TextBox>(cad, "txtNCM").Text);
            Assert.Equal(4, Tela.Campo<DataGridView>(cad, "Grid").Rows.Count);
            Tela.Campo<TextBox>(cad, "txtCEST").Text = "2806300";
            Tela.Campo<TextBox>(cad, "txtMVA").Text = "35";
            // Adds the CEST with its MVA to the form before saving.
            Tela.Clicar(cad, "btIncluirCest_Click");
            Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click"));
            Assert.Equal(35, Convert.ToDouble(BancoDeTeste.Valor("SELECT ces_mva_DB FROM ncm_cest WHERE ces_ncm_IN = 1 AND ces_cest_VC = '2806300'")));
            // Saving an edit keeps the count of rate rows at four instead of adding a second set.
            Assert.Equal(4, Contar("SELECT COUNT(*) FROM ncm_mva_icms WHERE enc_ncm_IN = 1"));

            var browser = new Browser_NCM();
            browser.Show();
            // The list holds the two NCM codes: the seeded one and the one this test edited.
            Assert.Equal(2, Tela.Campo<DataGridView>(browser, "Grid").Rows.Count);
        }

        [Fact]
        public void PermissaoRetiradaERecusadaNoUsoSeguinte()
        {
            var frm = new Browser_ControleUsuario();
            frm.Show();
            // The filter narrows the grid to the one permission row asserted next.
            Tela.Campo<TextBox>(frm, "txtFiltro").Text = "CONFIGURAR NCM";
            var grid = Tela.Campo<DataGridView>(frm, "Grid");
            Assert.Equal(1, grid.Rows.Count);
            Assert.True((bool)grid.Rows[0].Cells["PERMITIDO"].Value);
            // Only the cell is changed, with no save button. A fresh Usuario is expected to read
            // the new value, so the grid writes the change straight to the table.
            grid.Rows[0].Cells["PERMITIDO"].Value = false;
            Assert.False(new Usuario().VerificaPermissao("CONF_NCM", "ACESSO", false));

            // Setting the cell back restores access, which shows the write works in both
            // directions.
            grid.Rows[0].Cells["PERMITIDO"].Value = true;
            Assert.True(new Usuario().VerificaPermissao("CONF_NCM", "ACESSO", false));
        }

        [Fact]
        public void ParametroEBandeiraAlteradosSaoGravados()
        {
            var frm = new BrasaTec.Forms.Parametros.Parametros();
            frm.Show();
            var parametros = Tela.Campo<DataGridView>(frm, "GridParametros");
            // The row is found by glo_codigo_IN. Editing its value cell is read back at once
            // through Global, with no explicit save.
            parametros.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["glo_codigo_IN"].Value.ToString() == "1025")
                .Cells["glo_valor_VC"].Value = "Copias/";
            Assert.Equal("Copias/", new Global().RetornarValorPorCodigo(1025));

            var bandeiras = Tela.Campo<DataGridView>(frm, "GridBandeiras");
            // The card-brand grid writes through the same way: the new rate is read directly from
            // bandeiras_cartoes.
            bandeiras.Rows[0].Cells["ban_taxa_DB"].Value = 3.25;
            Assert.Equal(3.25, Convert.ToDouble(BancoDeTeste.Valor("SELECT ban_taxa_DB FROM bandeiras_cartoes WHERE ban_codigo_IN = 1")));
        }
    }
}

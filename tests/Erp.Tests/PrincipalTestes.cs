/*
 * Drives the login window and the main window through Tela, which reaches private fields and
 * handlers by name, against a database that BancoDeTeste rebuilds before each test. Abrir runs the
 * main form's load handler, Nos flattens its menu tree, and DuploClique selects an entry, fires
 * the double-click and records the message boxes and windows that result, closing any window left
 * open. Between steps the tests change rows of programas, global and versao, or the logged-in
 * user, then check how the tree, permissions, database update, cash register, backup and every
 * menu entry respond.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Principal;
using Xunit;

namespace Erp.Tests
{
    public class PrincipalTestes
    {
        public PrincipalTestes()
        {
            // xUnit builds a new instance for every fact, so each test starts from a freshly
            // recreated database and no earlier test's updates to programas or global carry over.
            BancoDeTeste.Recriar();
        }

        private static Principal Abrir()
        {
            // Constructing a form does not raise Load, so the handler is called directly with a
            // null sender; every test that reads the tree or opens entries depends on it having
            // run.
            Principal p = new Principal();
            Tela.Invocar(p, "Principal_Load", null, EventArgs.Empty);
            return p;
        }

        private static List<TreeNode> Nos(Principal p)
        {
            List<TreeNode> nos = new List<TreeNode>();
            // Declared as null first so the lambda can call itself; it walks depth-first and adds
            // each parent before its children, so the list holds the nodes of every level.
            Action<TreeNodeCollection> ler = null;
            ler = c => { foreach (TreeNode n in c) { nos.Add(n); ler(n.Nodes); } };
            ler(Tela.Campo<TreeView>(p, "tvMenu").Nodes);
            return nos;
        }

        /// <summary>Double-clicks the tree entry; returns the messages and the windows it opened.</summary>
        private static List<string> DuploClique(Principal p, string pTexto, List<string> pJanelas)
        {
            TreeView tv = Tela.Campo<TreeView>(p, "tvMenu");
            // First throws when no node has this text, failing the test; if two nodes share the
            // text, the one reached first in depth-first order is used.
            tv.SelectedNode = Nos(p).First(n => n.Text == pTexto);
            // Snapshot of the forms open before the click, so FecharNovas closes and reports only
            // the ones the handler left open.
            List<Form> antes = Tela.Abertas();
            // Windows passed to the callback while the handler runs are recorded by type name, and
            // forms still open afterwards are added next; pJanelas therefore grows across calls,
            // so a caller that wants one entry's windows alone must pass a fresh list.
            List<string> msgs = Tela.Mensagens(() => Tela.Invocar(p, "treeView1_DoubleClick", tv, EventArgs.Empty),
                f => pJanelas.Add(f.GetType().Name));
            pJanelas.AddRange(Tela.FecharNovas(antes).Select(f => f.GetType().Name));
            return msgs;
        }

        [Fact]
        public void LoginCertoEntraEErradoRecusa()
        {
            var login = new Login();
            Tela.Campo<TextBox>(login, "txtLogin").Text = "adm";
            Tela.Campo<TextBox>(login, "txtSenha").Text = "errada";
            var msgs = Tela.Mensagens(() => Tela.Clicar(login, "btEntrar_Click"));
            // With a wrong password LoginOK stays false and the refusal is among the collected
            // messages.
            Assert.False(login.LoginOK);
            Assert.Contains("Login ou senha inválidos.", msgs);

            // Clearing the password while the login is still filled gives the prompt for both
            // fields rather than the credential refusal.
            Tela.Campo<TextBox>(login, "txtSenha").Text = "";
            Assert.Contains("Informe o login e a senha.", Tela.Mensagens(() => Tela.Clicar(login, "btEntrar_Click")));

            Tela.Campo<TextBox>(login, "txtSenha").Text = "torvelia";
            // With the correct password LoginOK turns true and the Ambiente singleton holds the
            // CNPJ and version that the recreated database provides.
            Tela.Clicar(login, "btEntrar_Click");
            Assert.True(login.LoginOK);
            Assert.Equal("11222333000181", dllConexao.Ambiente.ObterInstancia().CNPJ);
            Assert.Equal("14.5.4", dllConexao.Ambiente.ObterInstancia().VersaoAtual);
        }

        [Fact]
        public void ArvoreSegueOsModulosAtivos()
        {
            // On the recreated database the client and production entries show and the e-commerce
            // entry does not.
            List<string> nos = Nos(Abrir()).Select(n => n.Text).ToList();
            Assert.Contains("Cliente", nos);
            Assert.Contains("Produção", nos);
            Assert.DoesNotContain("Pedidos E-Commerce", nos);

            // Turning off these three programs hides both Cliente and Produção, and setting global
            // 1018 to '1' makes the e-commerce entry appear; each check builds a new main form, so
            // the tree reflects the updated rows.
            BancoDeTeste.Executar("UPDATE programas SET prp_ativo_BT = 0 WHERE prp_nome_VC IN ('Clientes', 'Faccao', 'ControleDublageCortePrensa')");
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 1018");
            nos = Nos(Abrir()).Select(n => n.Text).ToList();
            Assert.DoesNotContain("Cliente", nos);
            Assert.DoesNotContain("Produção", nos);
            Assert.Contains("Pedidos E-Commerce", nos);

            // With Faccao still off, reactivating ControleDublageCortePrensa alone is enough for
            // Produção to show again.
            BancoDeTeste.Executar("UPDATE programas SET prp_ativo_BT = 1 WHERE prp_nome_VC = 'ControleDublageCortePrensa'");
            Assert.Contains("Produção", Nos(Abrir()).Select(n => n.Text));
        }

        [Fact]
        public void UsuarioSemPermissaoNaoAbrePedido()
        {
            Principal p = Abrir();
            List<string> janelas = new List<string>();
            // User 2 is logged in after the form has loaded, so the permission check happens at
            // double-click time: exactly one message about missing permission, and no window.
            BancoDeTeste.Entrar(2);
            List<string> msgs = DuploClique(p, "Pedido de Venda", janelas);
            Assert.Single(msgs);
            Assert.Contains("não possui permissão", msgs[0]);
            Assert.Empty(janelas);

            // Switching back to user 1 on the same form opens the order list with no message;
            // janelas is still empty from the refused attempt, so it ends up holding that one
            // window.
            BancoDeTeste.Entrar(1);
            Assert.Empty(DuploClique(p, "Pedido de Venda", janelas));
            Assert.Equal(new[] { "Browser_Pedido" }, janelas);
        }

        [Fact]
        public void AtualizacaoDoBancoAplicaOsPassosQueFaltam()
        {
            // On the recreated database the update routine succeeds and leaves the version at
            // 14.5.4.
            Assert.True(new AtualizarBD().QueryAtualizacaoBD());
            Assert.Equal("14.5.4", BancoDeTeste.Valor("SELECT ver_versao_VC FROM versao"));

            // Two product columns are dropped and the version is rolled back to 14.5.3; opening
            // the main window then runs the update, which restores the version in the table and in
            // Ambiente and re-adds pro_descricaoresumida_VC, counted as exactly one column in the
            // current schema.
            BancoDeTeste.Executar("ALTER TABLE produto DROP COLUMN pro_descricaoresumida_VC, DROP COLUMN pro_garantialoja_VC");
            BancoDeTeste.Executar("UPDATE versao SET ver_versao_VC = '14.5.3'");
            Abrir();
            Assert.Equal("14.5.4", BancoDeTeste.Valor("SELECT ver_versao_VC FROM versao"));
            Assert.Equal(1L, BancoDeTeste.Valor("SELECT COUNT(*) FROM information_schema.columns WHERE table_schema = DATABASE() AND column_name = 'pro_descricaoresumida_VC'"));
            Assert.Equal("14.5.4", dllConexao.Ambiente.ObterInstancia().VersaoAtual);
        }

        [Fact]
        public void CaixaAbreUmaVezPorDiaEFecha()
        {
            Principal p = Abrir();
            List<string> janelas = new List<string>();
            // The callback records the title of the window AbrirCaixa opens and confirms it, so
            // the whole opening runs inside one Mensagens call.
            List<string> msgs = Tela.Mensagens(() => Tela.Invocar(p, "AbrirCaixa"),
                f => { janelas.Add(f.Text); Tela.Clicar(f, "btConfirmar_Click"); });
            Assert.Equal(new[] { "Abertura de Caixa" }, janelas);
            Assert.Equal(new[] { "Caixa aberto com sucesso." }, msgs);
            Assert.True(new AberturaFechamentoCaixa().CaixaAberto(1));

            // A second opening on the same day shows only the refusal and opens no window to
            // confirm.
            Assert.Equal(new[] { "O caixa já foi aberto hoje." }, Tela.Mensagens(() => Tela.Invocar(p, "AbrirCaixa")));

            // Closing is confirmed the same way; afterwards CaixaAberto is false and FechouCaixa
            // reports a close for today.
            msgs = Tela.Mensagens(() => Tela.Invocar(p, "FecharCaixa"), f => Tela.Clicar(f, "btConfirmar_Click"));
            Assert.Equal(new[] { "Caixa fechado com sucesso." }, msgs);
            Assert.False(new AberturaFechamentoCaixa().CaixaAberto(1));
            Assert.True(new AberturaFechamentoCaixa().FechouCaixa(1, DateTime.Now));

            // After global 1009 is set to 'X', another close yields a single message that is not a
            // success.
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = 'X' WHERE glo_codigo_IN = 1009");
            msgs = Tela.Mensagens(() => Tela.Invocar(p, "FecharCaixa"));
            Assert.Single(msgs);
            Assert.DoesNotContain("sucesso", msgs[0]);
        }

        /// <summary>Points parameter 1025 at a new, empty folder.</summary>
        private static string PastaDeBackupNova()
        {
            // Guid format N gives 32 hex digits without hyphens, so each call names a different
            // folder; the path ends with the directory separator and is written into global 1025
            // as text.
            string pasta = Path.Combine(Path.GetTempPath(), "erp_backup_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '" + pasta + "' WHERE glo_codigo_IN = 1025");
            return pasta;
        }

        [Fact]
        public void BackupGravaOZipDoDiaUmaVez()
        {
            string pasta = PastaDeBackupNova();
            Principal p = Abrir();

            // The first backup shows one message containing SUCESSO and writes exactly one file;
            // Single fails if there are none or several.
            List<string> msgs = Tela.Mensagens(() => Tela.Clicar(p, "btBackup_Click"));
            Assert.Single(msgs);
            Assert.Contains("SUCESSO", msgs[0]);
            string zip = Directory.GetFiles(pasta).Single();
            Assert.StartsWith("Backup_", Path.GetFileName(zip));
            // The zip must hold a single entry, a text dump that contains the CREATE TABLE
            // statement for usuarios.
            using (ZipArchive z = ZipFile.OpenRead(zip))
            using (StreamReader r = new StreamReader(z.Entries.Single().Open()))
                Assert.Contains("CREATE TABLE `usuarios`", r.ReadToEnd());

            // A second click in the same test produces no message at all.
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(p, "btBackup_Click")));
        }

        [Fact]
        public void CadaEntradaAbreSuaTela()
        {
            // The backup folder is pointed at a new temporary one before any entry or item is
            // clicked.
            PastaDeBackupNova();
            Principal p = Abrir();
            // Entries that the tree shows but that no handler of the double-click serves.
            string[] semTela = { "Análise de Recompra", "Recompra de Clientes", "Demonstração do Resultado do Exercício - DRE", "Produtos Mais Vendidos - Sem Estoque" };
            // Only leaves are opened, minus the four listed; each must produce at least one
            // window, and a failure message names the entry and the messages it showed.
            foreach (TreeNode n in Nos(p).Where(n => n.Nodes.Count == 0 && !semTela.Contains(n.Text)))
            {
                List<string> janelas = new List<string>();
                List<string> msgs = DuploClique(p, n.Text, janelas);
                Assert.True(janelas.Count > 0, n.Text + ": " + string.Join(" ", msgs));
            }

            MenuStrip menu = Tela.Campo<MenuStrip>(p, "mnuPrincipal");
            ToolStrip barra = Tela.Campo<ToolStrip>(p, "tsPrincipal");
            // The second-level items of each top menu come first, then the toolbar items, with
            // sairToolStripMenuItem left out; Cast throws if a top-level item is not a
            // ToolStripMenuItem.
            var itens = menu.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .Concat(barra.Items.Cast<ToolStripItem>()).Where(i => i.Name != "sairToolStripMenuItem").ToList();
            List<string> semEfeito = new List<string>();
            foreach (ToolStripItem item in itens)
            {
                List<Form> antes = Tela.Abertas();
                List<string> janelas = new List<string>();
                List<string> msgs = Tela.Mensagens(() => item.PerformClick(), f => janelas.Add(f.Name));
                // An item counts as having no effect when it shows no message, reports no window
                // and leaves no new form open; any form it leaves open is closed here before the
                // next item runs.
                if (msgs.Count + janelas.Count + Tela.FecharNovas(antes).Count == 0) semEfeito.Add(item.Name);
            }
            // Only the entries whose handlers the source leaves empty do nothing.
            Assert.Equal(new[] { "produtoToolStripMenuItem", "pedidoToolStripMenuItem", "mnuBoletoBancario", "testeToolStripMenuItem" }, semEfeito);
        }
    }
}

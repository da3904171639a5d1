/*
 * Drives the client, supplier and seller forms end to end against a rebuilt database and a local
 * HTTP service that answers CEP and CNPJ look-ups. The constructor sets ERP_SERVICOS to that
 * service. If the service does not answer, it starts it with a shell script and polls up to 30
 * times, 200 ms apart, about six seconds in all. It records the forms already open, so Dispose
 * closes only those opened by the test. Each test fills named controls, calls handlers by name,
 * answers or captures message boxes through Tela, then checks the tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.Forms.Principal;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Erp.Tests
{
    /// <summary>Clients, suppliers and sellers through their forms, with the look-up stand-in (stubs/servicos).</summary>
    public class ClienteTestes : IDisposable
    {
        /// <summary>
        /// Base address of the look-up service. Its port must match the argument passed to
        /// iniciar.sh in the constructor.
        /// </summary>
        private const string Servicos = "http://127.0.0.1:8095";
        /// <summary>
        /// Forms open when the test began. Dispose closes only the forms opened since then.
        /// </summary>
        private readonly List<Form> _Antes;

        public ClienteTestes()
        {
            BancoDeTeste.Recriar();
            // Set before any form opens, so a look-up made during the test sees it.
            Environment.SetEnvironmentVariable("ERP_SERVICOS", Servicos);
            if (!Responde())
            {
                // The script path is wrapped in quotes so it survives spaces in the path. 8095 is
                // the port argument, and output is redirected so the script does not write to the
                // test console.
                ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + Path.Combine(BancoDeTeste.Raiz, "stubs", "servicos", "iniciar.sh") + "\" 8095")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                // Waits for the launch script to return, then polls until the service answers.
                Process.Start(psi).WaitForExit();
                // Gives up after 30 checks, about six seconds. The constructor then carries on,
                // and the look-up tests fail on their asserts.
                for (int i = 0; i < 30 && !Responde(); i++) System.Threading.Thread.Sleep(200);
            }
            _Antes = Tela.Abertas();
        }

        public void Dispose()
        {
            // Leaving the CEP field on closing runs its look-up, whose message is answered here.
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
        }

        /// <summary>
        /// Answers true when a GET of the service root returns. Any exception, such as a refused
        /// connection or an error status, counts as not answering.
        /// </summary>
        private static bool Responde()
        {
            try { using (new WebClient()) { new WebClient().DownloadString(Servicos + "/"); } return true; }
            catch { return false; }
        }

        /// <summary>
        /// DoEvents runs the window messages queued while the form was shown, so their work is done
        /// before the test reads or fills controls.
        /// </summary>
        private static CadastroCliente Abrir(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo = 0)
        {
            CadastroCliente frm = new CadastroCliente { Acao = pAcao, Codigo = pCodigo };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// Short form of Tela.Campo, used throughout to reach a private control by name.
        /// </summary>
        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        /// <summary>
        /// The CEP look-up fills the street, district, UF and city. The number is typed afterwards,
        /// since the look-up does not supply it.
        /// </summary>
        private static void PreencherEnderecoPorCEP(CadastroCliente frm, string pCEP, string pNumero)
        {
            C<TextBox>(frm, "txtCEP").Text = pCEP;
            Tela.Clicar(frm, "btConsultaCEP_Click");
            C<TextBox>(frm, "txtNumero").Text = pNumero;
        }

        [Fact]
        public void RegistrarClienteComEnderecoPeloCEPEReabrirPeloBrowser()
        {
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo);
            // Tela.Sim answers yes to confirmations. With no address row selected, the only
            // message is the no-selection warning.
            Assert.Equal(new[] { "Nenhum registro selecionado" }, Tela.Sim(() => Tela.Clicar(frm, "btExcluirEndereco_Click")));
            C<TextBox>(frm, "txtNomeDoCliente").Text = "JOSÉ TESTE";
            frm.cmbTipoPessoa.Text = "Física";
            C<TextBox>(frm, "txtCNPJ_CPF").Text = "123.456.789-09";
            PreencherEnderecoPorCEP(frm, "01310100", "10");
            Assert.Equal("Avenida Paulista", C<TextBox>(frm, "txtLogradouro").Text);
            // No message on adding means the address from the look-up passed the form's checks.
            // The grid then holds one row.
            var msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btAdicionar_Click"));
            Assert.Empty(msgs);
            Assert.Equal(1, C<DataGridView>(frm, "GridEndereco").Rows.Count);

            msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Contains("Cadastro Realizado Com Sucesso.", msgs);
            // A successful insert closes and disposes the form, which is why a single
            // CadastroCliente is found below.
            Assert.True(frm.IsDisposed);
            // The saved address links to the client by end_cliente_IN. The look-up is expected to
            // resolve the city to code 1 and the UF to 35.
            Assert.Equal("1", BancoDeTeste.Valor("SELECT COUNT(*) FROM cliente c JOIN enderecoentrega e ON end_cliente_IN = cli_codigo_IN " +
                "WHERE cli_cpf_VC = '123.456.789-09' AND end_logradouro_VC = 'Avenida Paulista' AND end_cidade_IN = 1 AND end_uf_IN = 35").ToString());

            Browser_Cliente browser = new Browser_Cliente();
            browser.Show();
            Application.DoEvents();
            DataGridView grid = C<DataGridView>(browser, "Grid");
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NOME"].Value.ToString() == "JOSÉ TESTE");
            grid.CurrentCell = linha.Cells[0];
            // With the row made current, Alterar opens the client for editing. Its fields and
            // address grid must show what was saved.
            Tela.Clicar(browser, "btAlterar_Click");
            CadastroCliente reaberto = Application.OpenForms.OfType<CadastroCliente>().Single();
            Assert.Equal("JOSÉ TESTE", C<TextBox>(reaberto, "txtNomeDoCliente").Text);
            Assert.Equal("123.456.789-09", C<TextBox>(reaberto, "txtCNPJ_CPF").Text);
            Assert.Equal("Avenida Paulista", C<DataGridView>(reaberto, "GridEndereco").Rows[0].Cells["Logradouro"].Value);

            // Without price tables a customer is saved with none.
            BancoDeTeste.Executar("DELETE FROM tabelapreco");
            // With no price tables, a new client is expected to be saved with cli_tabelapreco_IN =
            // 0 and no error message.
            frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo);
            C<TextBox>(frm, "txtNomeDoCliente").Text = "ANA SEM TABELA";
            Assert.Contains("Cadastro Realizado Com Sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal("0", BancoDeTeste.Valor("SELECT cli_tabelapreco_IN FROM cliente WHERE cli_nome_VC = 'ANA SEM TABELA'").ToString());
        }

        [Fact]
        public void AlterarClienteEEnderecos()
        {
            // Seeded client 1 has an address with code 1 that an order uses.
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar, 1);
            C<TextBox>(frm, "txtNomeDoCliente").Text = "MARIA DA SILVA SOUZA";
            DataGridView grid = C<DataGridView>(frm, "GridEndereco");
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // The first click loads the selected address into the fields. The second click writes
            // the edited number back, with no message.
            Tela.Mensagens(() => Tela.Clicar(frm, "btAlterarEndereco_Click"));
            C<TextBox>(frm, "txtNumero").Text = "2000";
            var msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btAlterarEndereco_Click"));
            Assert.Empty(msgs);
            // A second address from a different CEP. After the save it is the client's address
            // whose code is not 1.
            PreencherEnderecoPorCEP(frm, "13015100", "5");
            Tela.Mensagens(() => Tela.Clicar(frm, "btAdicionar_Click"));
            Assert.Contains("Alteração Realizada Com Sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            Assert.Equal("MARIA DA SILVA SOUZA", BancoDeTeste.Valor("SELECT cli_nome_VC FROM cliente WHERE cli_codigo_IN = 1"));
            Assert.Equal("2000", BancoDeTeste.Valor("SELECT end_numero_VC FROM enderecoentrega WHERE end_codigo_IN = 1"));
            Assert.Equal("Campinas", BancoDeTeste.Valor("SELECT end_cidade_VC FROM enderecoentrega WHERE end_cliente_IN = 1 AND end_codigo_IN <> 1"));

            // The address linked to an order stays; the new one goes.
            frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar, 1);
            grid = C<DataGridView>(frm, "GridEndereco");
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // The first address is linked to an order, so its deletion is refused even after the
            // confirmation is answered yes.
            Assert.Contains("Esse endereço possui pedido(s) vinculado(s) e não poderá ser excluído.", Tela.Sim(() => Tela.Clicar(frm, "btExcluirEndereco_Click")));
            grid.CurrentCell = grid.Rows[1].Cells[1];
            // The second address has no orders. The COUNT below is run before any save, so the
            // deletion is expected to reach enderecoentrega at once.
            Tela.Sim(() => Tela.Clicar(frm, "btExcluirEndereco_Click"));
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("1", BancoDeTeste.Valor("SELECT COUNT(*) FROM enderecoentrega WHERE end_cliente_IN = 1").ToString());

            // A save that fails on a mistyped limit is reported and rolled back.
            frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar, 1);
            C<TextBox>(frm, "txtNomeDoCliente").Text = "MARIA SOUZA";
            // A malformed currency value makes the save fail after the name was already changed.
            C<TextBox>(frm, "txtLimiteCredito").Text = "R$ 1,,00";
            Assert.Single(Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));
            // The earlier name is still stored, so the failed save was rolled back as a whole.
            Assert.Equal("MARIA DA SILVA SOUZA", BancoDeTeste.Valor("SELECT cli_nome_VC FROM cliente WHERE cli_codigo_IN = 1"));
        }

        [Fact]
        public void ExcluirClienteComSaldoEmAbertoERecusado()
        {
            // Seeded client 2 owes 150, which the delete form shows. Confirming the delete yields
            // the pending-finance refusal, and the row stays.
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Excluir, 2);
            Assert.Equal("R$ 150,00", C<TextBox>(frm, "txtTotalDevedor").Text);
            var msgs = Tela.Sim(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Contains("O cliente está com financeiro pendênte. (Cheques em aberto ou Títulos a a receber em aberto).", msgs);
            Assert.Equal("1", BancoDeTeste.Valor("SELECT COUNT(*) FROM cliente WHERE cli_codigo_IN = 2").ToString());
        }

        /// <summary>
        /// Each row supplies one invalid input and the single message it must cause. The form stays
        /// open, and the count stays at the two seeded clients.
        /// </summary>
        [Theory]
        [InlineData("", "Física", "", "", "Informe o Nome do cliente.")]
        [InlineData("ANA", "Física", "123.456.789-0", "", "CPF ou CNPJ Inválido.")]
        [InlineData("ANA", "Física", "123.456.789-012", "", "CPF inválido. O CPF deve conter 11 digitos.")]
        [InlineData("ANA", "Jurídica", "12.345.678/0001-9", "", "CNPJ inválido. O CNPJ deve conter 14 digitos.")]
        [InlineData("ANA", "Física", "", "ana@", "E-mail inválido.")]
        [InlineData("ANA", "Física", "529.982.247-25", "", "CPF encontra-se cadastrado no sistema.")]
        [InlineData("ANA", "Jurídica", "44.555.666/0001-31", "", "CNPJ encontra-se cadastrado no sistema.")]
        public void DadosInvalidosSaoRecusados(string pNome, string pTipo, string pDocumento, string pEmail, string pMensagem)
        {
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo);
            C<TextBox>(frm, "txtNomeDoCliente").Text = pNome;
            frm.cmbTipoPessoa.Text = pTipo;
            C<TextBox>(frm, "txtCNPJ_CPF").Text = pDocumento;
            C<TextBox>(frm, "txtEmail").Text = pEmail;
            var msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"));
            Assert.Equal(new[] { pMensagem }, msgs);
            Assert.False(frm.IsDisposed);
            // An empty name also moves focus back to the name box.
            if (pNome == "") Assert.Same(C<TextBox>(frm, "txtNomeDoCliente"), frm.ActiveControl);
            Assert.Equal("2", BancoDeTeste.Valor("SELECT COUNT(*) FROM cliente").ToString());
        }

        [Fact]
        public void ConsultaDeCEPAdicionaACidadeNaUFDoCEP()
        {
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo);
            PreencherEnderecoPorCEP(frm, "80010000", "1");
            Assert.Equal("Praça Tiradentes", C<TextBox>(frm, "txtLogradouro").Text);
            Assert.Equal("Centro", C<TextBox>(frm, "txtBairro").Text);
            Assert.Equal("PR", frm.cmbUF.Text);
            Assert.Equal("Curitiba", C<UltraCombo>(frm, "cmbCidade").Text);
            // The look-up is expected to leave a city row for the IBGE code, with UF 41. The
            // combo's value is that row's key, so the screen and the table agree.
            Assert.Equal("41", BancoDeTeste.Valor("SELECT cid_uf_IN FROM cidade WHERE cid_codigoIBGE_CH = '4106902'").ToString());
            Assert.Equal(BancoDeTeste.Valor("SELECT cid_codigo_IN FROM cidade WHERE cid_codigoIBGE_CH = '4106902'").ToString(),
                C<UltraCombo>(frm, "cmbCidade").Value.ToString());
        }

        [Fact]
        public void ConsultaDeCNPJPreencheAEmpresa()
        {
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo);
            C<TextBox>(frm, "txtCNPJ_CPF").Text = "12.345.678/0001-95";
            // The CNPJ look-up shows no message. It fills the name, legal name, e-mail and person
            // type, and then runs a CEP look-up that adds an address row.
            var msgs = Tela.Mensagens(() => Tela.Clicar(frm, "btConsultarCNPJ_Click"));
            Assert.Empty(msgs);
            Assert.Equal("EXEMPLO ROUPAS", C<TextBox>(frm, "txtNomeDoCliente").Text);
            Assert.Equal("COMERCIAL EXEMPLO DE ROUPAS LTDA", C<TextBox>(frm, "txtRazaoSocialCliente").Text);
            Assert.Equal("contato@exemploroupas.com.br", C<TextBox>(frm, "txtEmail").Text);
            Assert.Equal("Jurídica", frm.cmbTipoPessoa.Text);
            // The CEP look-up that follows gives the street as the CEP service writes it.
            Assert.Equal("Avenida Paulista", C<DataGridView>(frm, "GridEndereco").Rows[0].Cells["Logradouro"].Value);
        }

        [Fact]
        public void CategoriaFinanceiraEFotoDoCliente()
        {
            // A 20×20 PNG written to the temp folder gives the picture form a real file to load.
            string imagem = Path.Combine(Path.GetTempPath(), "foto_teste4.png");
            using (Bitmap b = new Bitmap(20, 20)) b.Save(imagem, System.Drawing.Imaging.ImageFormat.Png);
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar, 1);
            // Double-clicking the picture opens the image form. The lambda loads the file into it
            // and confirms, so the picture box ends up with an image.
            Tela.Mensagens(() => Tela.Invocar(frm, "pctImagemCliente_DoubleClick", null, EventArgs.Empty), f =>
            {
                Tela.Invocar(f, "CarregarArquivo", imagem);
                Tela.Clicar(f, "btConfirmar_Click");
            });
            Assert.NotNull(C<PictureBox>(frm, "pctImagemCliente").Image);

            // The nature picker opens in search mode. Confirming its first child under the first
            // root fills the category text with the path of names.
            Tela.Mensagens(() => Tela.Clicar(frm, "btBuscarNatureza_Click"), f =>
            {
                TreeView arvore = Tela.Campo<TreeView>(f, "treeViewNatureza");
                arvore.SelectedNode = arvore.Nodes[0].Nodes[0];
                Tela.Clicar(f, "btConfirmar_Click");
            });
            Assert.Equal("RECEITAS DE VENDAS/VENDAS BALCAO/", C<TextBox>(frm, "txtDescricaoCategoria").Text);
        }

        [Fact]
        public void ProdutosCompradosPesquisaEExporta()
        {
            CadastroCliente frm = Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar, 1);
            TabControl abas = C<TabControl>(frm, "tbCadCliente");
            abas.SelectedTab = C<TabPage>(frm, "tabProdutosComprados");
            // Selecting the tab and calling its click handler loads the purchased products. Client
            // 1 has two.
            Tela.Clicar(frm, "tbCadProduto_Click");
            DataGridView grid = C<DataGridView>(frm, "GridProdutosComprados");
            Assert.Equal(2, grid.Rows.Count);

            C<TextBox>(frm, "txtBuscarPor").Text = "CAM001";
            // A carriage return passed to the key handler acts as Enter and runs the search. One
            // product remains.
            Tela.Invocar(frm, "txtBuscarPor_KeyPress", null, new KeyPressEventArgs('\r'));
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal("CAMISETA BÁSICA", grid.Rows[0].Cells["Produto"].Value);
            Assert.Equal("1", C<TextBox>(frm, "txtCodigo").Text);

            string pasta = Path.Combine(Path.GetTempPath(), "erp-planilhas");
            // A margin of one second allows for coarse file times. Single then picks the one
            // spreadsheet written by this export.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Tela.Clicar(frm, "btExportarGrid_Click");
            string arquivo = Directory.GetFiles(pasta, "*.xlsx").Single(f => File.GetLastWriteTime(f) >= inicio);
            // An xlsx file is a zip archive, and its text cells are stored in
            // xl/sharedStrings.xml, so the product name must appear there.
            using (ZipArchive zip = ZipFile.OpenRead(arquivo))
            using (StreamReader r = new StreamReader(zip.GetEntry("xl/sharedStrings.xml").Open()))
                Assert.Contains("CAMISETA BÁSICA", r.ReadToEnd());
        }

        [Fact]
        public void FornecedorRegistrarAlterarListarESelecionar()
        {
            CadastroFornecedor cad = new CadastroFornecedor { Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo };
            cad.Show();
            // Saving with no legal name gives exactly that one message.
            Assert.Equal(new[] { "Informe a Razão Social do fornecedor." }, Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click")));
            C<TextBox>(cad, "txtRazaoSocial").Text = "AVIAMENTOS SUL LTDA";
            C<TextBox>(cad, "txtCNPJ").Text = "22.333.444/0001-55";
            Assert.Contains("Cadastro Realizado Com Sucesso.", Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click")));
            // The new supplier's key is read back from the table, since the form's state is not
            // used for it.
            int codigo = Convert.ToInt32(BancoDeTeste.Valor("SELECT for_codigo_IN FROM fornecedor WHERE for_razaosocial_VC = 'AVIAMENTOS SUL LTDA'"));

            cad = new CadastroFornecedor { Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar, Codigo = codigo };
            cad.Show();
            Assert.Equal("22.333.444/0001-55", C<TextBox>(cad, "txtCNPJ").Text);
            C<TextBox>(cad, "txtTelefone").Text = "51 3000-0000";
            Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click"));
            Assert.Equal("51 3000-0000", BancoDeTeste.Valor("SELECT for_telefone_VC FROM fornecedor WHERE for_codigo_IN = " + codigo));

            // In select mode the Alterar handler returns the current supplier's code in
            // CodigoFornecedor and closes the browser instead of opening an edit form.
            Browser_Fornecedor picker = new Browser_Fornecedor { SelecionarRegistro = true };
            picker.Show();
            DataGridView grid = C<DataGridView>(picker, "Grid");
            // Two suppliers: the seeded one and the one saved above.
            Assert.Equal(2, grid.Rows.Count);
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["CODIGO"].Value.ToString() == codigo.ToString()).Cells[0];
            Tela.Clicar(picker, "btAlterar_Click");
            Assert.Equal(codigo, picker.CodigoFornecedor);
            Assert.True(picker.IsDisposed);
        }

        [Fact]
        public void VendedorRegistrarAlterarEListar()
        {
            CadastroVendedor cad = new CadastroVendedor { Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo };
            cad.Show();
            Assert.Equal(new[] { "Informe o Nome do vendedor." }, Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click")));
            C<TextBox>(cad, "txtNome").Text = "CARLA VENDAS";
            // A comma is the decimal separator here: "3,5" must be stored as 3.5.
            C<TextBox>(cad, "txtComissao").Text = "3,5";
            Assert.Contains("Cadastro Realizado Com Sucesso.", Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click")));
            int codigo = Convert.ToInt32(BancoDeTeste.Valor("SELECT ven_codigo_IN FROM vendedor WHERE ven_nome_VC = 'CARLA VENDAS'"));
            Assert.Equal(3.5, Convert.ToDouble(BancoDeTeste.Valor("SELECT ven_percentualcomissao_DB FROM vendedor WHERE ven_codigo_IN = " + codigo)));

            cad = new CadastroVendedor { Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar, Codigo = codigo };
            cad.Show();
            C<TextBox>(cad, "txtCPF").Text = "123.456.789-09";
            // Adding a CPF in edit mode must show up in the seller list's CPF column.
            Tela.Mensagens(() => Tela.Clicar(cad, "btSalvar_Click"));

            Browser_Vendedor browser = new Browser_Vendedor();
            browser.Show();
            DataGridViewRow linha = C<DataGridView>(browser, "Grid").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["NOME"].Value.ToString() == "CARLA VENDAS");
            Assert.Equal("123.456.789-09", linha.Cells["CPF"].Value);
        }
    }
}

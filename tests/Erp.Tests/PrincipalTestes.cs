using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using Xunit;

namespace Erp.Tests
{
    public class PrincipalTestes
    {
        public PrincipalTestes()
        {
            BancoDeTeste.Recriar();
        }

        [Fact]
        public void LoginCertoEntraEErradoRecusa()
        {
            var login = new BrasaTec.Forms.Principal.Login();
            Tela.Campo<TextBox>(login, "txtLogin").Text = "adm";
            Tela.Campo<TextBox>(login, "txtSenha").Text = "errada";
            var msgs = Tela.Mensagens(() => Tela.Clicar(login, "btEntrar_Click"));
            Assert.False(login.LoginOK);
            Assert.Contains("Login ou senha inválidos.", msgs);

            Tela.Campo<TextBox>(login, "txtSenha").Text = "torvelia";
            Tela.Clicar(login, "btEntrar_Click");
            Assert.True(login.LoginOK);
            Assert.Equal("11222333000181", dllConexao.Ambiente.ObterInstancia().CNPJ);
            Assert.Equal("14.5.4", dllConexao.Ambiente.ObterInstancia().VersaoAtual);
        }
    }
}

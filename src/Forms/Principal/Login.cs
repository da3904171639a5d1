/*
 * Shows a fixed-size login dialog. Entrar checks that both fields are filled and looks the user up
 * by login and password. On a match, it copies the user's code, login, name and company into the
 * shared Ambiente instance, then adds the company's CNPJ and trade name when that company is
 * found, and finally the current version. Any exception along the way is shown in a message box
 * and the dialog stays open. The caller reads LoginOK after the dialog closes; it stays false
 * after Sair, Escape or the close box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// Asks for the login and password; on success fills the session (Ambiente) and sets LoginOK.
    /// </summary>
    public class Login : Form
    {
        private TextBox txtLogin = new TextBox();
        private TextBox txtSenha = new TextBox();
        private Button btEntrar = new Button();
        private Button btSair = new Button();

        public bool LoginOK { get; private set; }

        public Login()
        {
            Text = "TORVELIA ERP - Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 140);

            Label lblLogin = new Label { Text = "Login:", Left = 20, Top = 23, Width = 60 };
            Label lblSenha = new Label { Text = "Senha:", Left = 20, Top = 53, Width = 60 };
            txtLogin.SetBounds(90, 20, 180, 20);
            txtLogin.Name = "txtLogin";
            txtSenha.SetBounds(90, 50, 180, 20);
            txtSenha.Name = "txtSenha";
            txtSenha.PasswordChar = '*';
            btEntrar.Text = "Entrar";
            btEntrar.SetBounds(90, 90, 85, 28);
            btEntrar.Click += btEntrar_Click;
            btSair.Text = "Sair";
            btSair.SetBounds(185, 90, 85, 28);
            btSair.Click += btSair_Click;
            // Enter triggers Entrar and Escape triggers Sair.
            AcceptButton = btEntrar;
            CancelButton = btSair;
            Controls.AddRange(new Control[] { lblLogin, txtLogin, lblSenha, txtSenha, btEntrar, btSair });
        }

        private void btEntrar_Click(object sender, EventArgs e)
        {
            try
            {
                // The login is trimmed before the empty check but the password is not, so a
                // password made of spaces still reaches the lookup.
                if (txtLogin.Text.Trim() == "" || txtSenha.Text == "")
                {
                    MessageBox.Show("Informe o login e a senha.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DataRow usuario = new Usuario().RetornarUsuarioPorLoginESenha(txtLogin.Text.Trim(), txtSenha.Text);
                if (usuario == null)
                {
                    MessageBox.Show("Login ou senha inválidos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // On a failed match only the password is cleared and focused, so the typed
                    // login is kept.
                    txtSenha.Text = "";
                    txtSenha.Focus();
                    return;
                }

                dllConexao.Ambiente ambiente = dllConexao.Ambiente.ObterInstancia();
                // int.Parse throws on text that is not a whole number; the catch below then shows
                // the message and LoginOK stays false.
                ambiente.CodigoUsuario = int.Parse(usuario["usu_codigo_IN"].ToString());
                ambiente.LoginUsuario = usuario["usu_login_VC"].ToString();
                ambiente.NomeUsuario = usuario["usu_nome_VC"].ToString();
                ambiente.Empresa = int.Parse(usuario["usu_empresa_IN"].ToString());
                DataRow empresa = new Empresa().RetornarEmpresaPorCodigo(ambiente.Empresa);
                // When no company matches, CNPJ and NomeEmpresa keep whatever values Ambiente
                // already held.
                if (empresa != null)
                {
                    ambiente.CNPJ = empresa["emp_cnpj_VC"].ToString();
                    ambiente.NomeEmpresa = empresa["emp_nomefantasia_VC"].ToString();
                }
                ambiente.VersaoAtual = new Global().RetornaVersaoAtual();

                // LoginOK is set just before Close, so it is true only after every step above has
                // succeeded.
                LoginOK = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            LoginOK = false;
            Close();
        }
    }
}

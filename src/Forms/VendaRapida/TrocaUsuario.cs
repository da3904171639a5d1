using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>
    /// Hands the session to another user: its login and password, checked against the users, and
    /// released (Liberado) only when that user holds the permission Programa/Operacao; the session
    /// then carries that user's login and code.
    /// </summary>
    public class TrocaUsuario : Form
    {
        private readonly TextBox txtLogin = new TextBox { Location = new Point(90, 16), Width = 180 };
        private readonly TextBox txtSenha = new TextBox { Location = new Point(90, 46), Width = 180, UseSystemPasswordChar = true };

        public string Usuario { get; set; }
        public string Programa { get; set; }
        public string Operacao { get; set; }
        public bool Liberado { get; private set; }

        public TrocaUsuario()
        {
            Text = "Trocar Usuário";
            ClientSize = new Size(290, 120);
            StartPosition = FormStartPosition.CenterParent;
            Button btConfirmar = new Button { Text = "Confirmar", Location = new Point(90, 80), Width = 100 };
            btConfirmar.Click += btConfirmar_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Usuário", Location = new Point(16, 19), AutoSize = true }, txtLogin,
                new Label { Text = "Senha", Location = new Point(16, 49), AutoSize = true }, txtSenha, btConfirmar });
            AcceptButton = btConfirmar;
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            DataRow dr = new AcessoADados.Usuario().RetornarUsuarioPorLoginESenha(txtLogin.Text.Trim(), txtSenha.Text);
            if (dr == null)
            {
                MessageBox.Show("Usuário ou senha inválidos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dllConexao.Ambiente ambiente = dllConexao.Ambiente.ObterInstancia();
            int usuarioAnterior = ambiente.CodigoUsuario;
            ambiente.CodigoUsuario = Convert.ToInt32(dr["usu_codigo_IN"]);
            if (!new AcessoADados.Usuario().VerificaPermissao(Programa, Operacao, true))
            {
                ambiente.CodigoUsuario = usuarioAnterior;
                return;
            }
            ambiente.LoginUsuario = dr["usu_login_VC"].ToString();
            ambiente.NomeUsuario = dr["usu_nome_VC"].ToString();
            Liberado = true;
            Close();
        }
    }
}

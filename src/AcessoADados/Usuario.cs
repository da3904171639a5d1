/*
 * Checks the logged-in user's permissions, taking the user's code and login from the session held
 * by dllConexao.Ambiente, and reads users and a user's linked seller. The two-argument
 * VerificaPermissao always shows the refusal message; the three-argument form with false checks
 * silently.
 */
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.AcessoADados
{
    class Usuario : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "usuarios";
            _CampoPK = "usu_codigo_IN";
        }

        public bool VerificaPermissao(string pPrograma, string pOperacao)
        {
            return VerificaPermissao(pPrograma, pOperacao, true);
        }

        /// <summary>
        /// Whether the logged-in user holds the permission; unless told not to, a refusal is said
        /// in a message.
        /// </summary>
        public bool VerificaPermissao(string pPrograma, string pOperacao, bool pMostrarMensagem)
        {
            // Controle_Permissao makes the decision; this method only adds the message, which
            // quotes the session's login, program and operation.
            bool permitido = new Controle_Permissao().VerificaSeUsuarioTemPermissao(
                dllConexao.Ambiente.ObterInstancia().CodigoUsuario, pPrograma, pOperacao);

            if (!permitido && pMostrarMensagem)
                MessageBox.Show("O usuário " + dllConexao.Ambiente.ObterInstancia().LoginUsuario +
                    " não possui permissão para esta operação (" + pPrograma + " - " + pOperacao + ").",
                    "Permissão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return permitido;
        }

        /// <summary>The seller linked to the user, or 0.</summary>
        public int RetornaCodigoVendedorPorUsuario(int pUsuario)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT ven_codigo_IN FROM vendedor WHERE ven_usuario_IN = @usuario LIMIT 1",
                ref dr, new MySqlConnector.MySqlParameter("@usuario", pUsuario));
            // LIMIT 1 keeps only the first match when several sellers point at the same user; no
            // seller gives 0.
            return dr == null ? 0 : int.Parse(dr["ven_codigo_IN"].ToString());
        }

        public void RetornarTodosUsuarios(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT * FROM usuarios ORDER BY usu_login_VC", ref pDT);
        }

        /// <summary>The active user with this login and password, or null.</summary>
        public DataRow RetornarUsuarioPorLoginESenha(string pLogin, string pSenha)
        {
            DataRow dr = null;
            // The whole user row (SELECT *) comes back, so the caller can read any of its fields.
            CN.ExecutarQuery("SELECT * FROM usuarios WHERE usu_login_VC = @login AND usu_senha_VC = @senha",
                ref dr, new MySqlConnector.MySqlParameter("@login", pLogin), new MySqlConnector.MySqlParameter("@senha", pSenha));
            return dr;
        }
    }
}

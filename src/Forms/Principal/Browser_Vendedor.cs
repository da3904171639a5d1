/*
 * Supplies BrowserRegistro with the seller rows and with the form to open for each action, under
 * the title Vendedores.
 */
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>The sellers (tree "Vendedor"); each button opens CadastroVendedor with its Acao.</summary>
    public class Browser_Vendedor : BrowserRegistro
    {
        public Browser_Vendedor() : base("Vendedores")
        {
        }

        /// <summary>
        /// Reshapes the seller query into display columns; only CODIGO is typed int, and the others
        /// take the default string type, so each value is stored as text.
        /// </summary>
        protected override DataTable Registros()
        {
            DataTable dt = new DataTable();
            new AcessoADados.Vendedor().RetornarTodosVendedores(ref dt);
            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("NOME");
            lista.Columns.Add("CPF");
            lista.Columns.Add("TELEFONE");
            lista.Columns.Add("% COMISSÃO");
            lista.Columns.Add("USUÁRIO");
            foreach (DataRow r in dt.Rows)
                lista.Rows.Add(r["ven_codigo_IN"], r["ven_nome_VC"], r["ven_cpf_VC"], r["ven_telefone_VC"], r["ven_percentualcomissao_DB"], r["usu_login_VC"]);
            return lista;
        }

        protected override Form Cadastro(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo)
        {
            // pCodigo is passed to the form unchanged, whatever the action.
            return new CadastroVendedor { Acao = pAcao, Codigo = pCodigo };
        }
    }
}

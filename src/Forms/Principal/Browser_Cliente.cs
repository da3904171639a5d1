using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>The clients (tree "Cliente"); each button opens CadastroCliente with its Acao.</summary>
    public class Browser_Cliente : BrowserRegistro
    {
        public Browser_Cliente() : base("Clientes")
        {
        }

        protected override DataTable Registros()
        {
            DataTable dt = new DataTable();
            new AcessoADados.Cliente().RetornarTodosClientes(ref dt);
            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("NOME");
            lista.Columns.Add("RAZÃO SOCIAL");
            lista.Columns.Add("CPF/CNPJ");
            lista.Columns.Add("TELEFONE");
            lista.Columns.Add("E-MAIL");
            lista.Columns.Add("ATIVO?");
            foreach (DataRow r in dt.Rows)
                lista.Rows.Add(r["cli_codigo_IN"], r["cli_nome_VC"], r["cli_razao_VC"], r["cli_cnpj_cpf_VC"], r["cli_telefone_VC"], r["cli_email_VC"],
                    r["cli_ativo_BT"] != System.DBNull.Value && System.Convert.ToBoolean(r["cli_ativo_BT"]) ? "SIM" : "NÃO");
            return lista;
        }

        protected override Form Cadastro(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo)
        {
            return new CadastroCliente { Acao = pAcao, Codigo = pCodigo };
        }
    }
}

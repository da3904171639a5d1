using System;
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// The suppliers (tree "Fornecedor"); each button opens CadastroFornecedor with its Acao. As a
    /// picker (SelecionarRegistro), a double-click or Alterar returns the current row's code in
    /// CodigoFornecedor and closes the list.
    /// </summary>
    public class Browser_Fornecedor : BrowserRegistro
    {
        public Browser_Fornecedor() : base("Fornecedores")
        {
        }

        public bool SelecionarRegistro { get; set; }

        /// <summary>The supplier chosen as a picker; 0 when none.</summary>
        public int CodigoFornecedor { get; private set; }

        protected override DataTable Registros()
        {
            if (SelecionarRegistro) btAlterar.Text = "Selecionar";
            DataTable dt = new DataTable();
            new AcessoADados.Fornecedor().RetornarTodosFornecedores(ref dt);
            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("RAZÃO SOCIAL");
            lista.Columns.Add("NOME FANTASIA");
            lista.Columns.Add("CNPJ");
            lista.Columns.Add("TELEFONE");
            lista.Columns.Add("E-MAIL");
            foreach (DataRow r in dt.Rows)
                lista.Rows.Add(r["for_codigo_IN"], r["for_razaosocial_VC"], r["for_nomefantasia_VC"], r["for_cnpj_VC"], r["for_telefone_VC"], r["for_email_VC"]);
            return lista;
        }

        protected override Form Cadastro(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo)
        {
            return new CadastroFornecedor { Acao = pAcao, Codigo = pCodigo };
        }

        protected override void btAlterar_Click(object sender, EventArgs e)
        {
            if (!SelecionarRegistro)
            {
                base.btAlterar_Click(sender, e);
                return;
            }
            CodigoFornecedor = CodigoSelecionado();
            if (CodigoFornecedor > 0) Close();
        }
    }
}

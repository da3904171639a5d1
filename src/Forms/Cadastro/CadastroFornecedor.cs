/*
 * Supplier record built on CadastroRegistro. The constructor places twelve text boxes through
 * Campo, so their order here sets the two-column layout. The base Load calls Carregar unless Acao
 * is Novo. The base Salvar runs Validar before Incluir or Alterar, or runs Excluir after its
 * confirmation. Each data call uses a fresh AcessoADados.Fornecedor.
 */
using System.Data;
using System.Windows.Forms;
using BrasaTec.Util;

namespace BrasaTec
{
    /// <summary>A supplier's record: company and trade name, CNPJ, financial category, address, phone and e-mail.</summary>
    public class CadastroFornecedor : CadastroRegistro
    {
        private TextBox txtRazaoSocial, txtNomeFantasia, txtCNPJ, txtNatureza, txtLogradouro, txtNumero, txtComplemento,
            txtBairro, txtCEP, txtMunicipio, txtTelefone, txtEmail;

        public CadastroFornecedor() : base("Cadastro de Fornecedor")
        {
            txtRazaoSocial = Campo("Razão Social", new TextBox { Name = "txtRazaoSocial" });
            txtNomeFantasia = Campo("Nome Fantasia", new TextBox { Name = "txtNomeFantasia" });
            txtCNPJ = Campo("CNPJ", new TextBox { Name = "txtCNPJ" }, 160);
            // Starts at "0", so an untouched category passes Validar and is saved as code 0.
            txtNatureza = Campo("Categoria Financeira (código)", new TextBox { Name = "txtNatureza", Text = "0" }, 80);
            txtLogradouro = Campo("Logradouro", new TextBox { Name = "txtLogradouro" });
            txtNumero = Campo("Número", new TextBox { Name = "txtNumero" }, 80);
            txtComplemento = Campo("Complemento", new TextBox { Name = "txtComplemento" });
            txtBairro = Campo("Bairro", new TextBox { Name = "txtBairro" });
            txtCEP = Campo("CEP", new TextBox { Name = "txtCEP" }, 100);
            txtMunicipio = Campo("Município", new TextBox { Name = "txtMunicipio" });
            txtTelefone = Campo("Telefone", new TextBox { Name = "txtTelefone" }, 160);
            txtEmail = Campo("E-mail", new TextBox { Name = "txtEmail" });
        }

        protected override void Carregar()
        {
            DataRow dr = null;
            new AcessoADados.Fornecedor().RetornaroFornecedorPorCodigo(Codigo, ref dr);
            // When no row exists for Codigo, the fields keep their empty defaults and Natureza
            // keeps its "0".
            if (dr == null) return;
            txtRazaoSocial.Text = dr["for_razaosocial_VC"].ToString();
            txtNomeFantasia.Text = dr["for_nomefantasia_VC"].ToString();
            txtCNPJ.Text = dr["for_cnpj_VC"].ToString();
            txtNatureza.Text = dr["for_natureza_IN"].ToString();
            txtLogradouro.Text = dr["for_endlogradouro_VC"].ToString();
            txtNumero.Text = dr["for_endnumero_VC"].ToString();
            txtComplemento.Text = dr["for_endcomplemento_VC"].ToString();
            txtBairro.Text = dr["for_endbairro_VC"].ToString();
            txtCEP.Text = dr["for_endcep_VC"].ToString();
            txtMunicipio.Text = dr["for_endnomemunicipio_VC"].ToString();
            txtTelefone.Text = dr["for_telefone_VC"].ToString();
            txtEmail.Text = dr["for_email_VC"].ToString();
        }

        protected override bool Validar()
        {
            int natureza;
            if (txtRazaoSocial.Text.Trim() == "") return Recusar("Informe a Razão Social do fornecedor.", txtRazaoSocial);
            // Only the digits count: a CNPJ typed with dots, slash and dash passes when it holds
            // 14 of them, and an empty box skips the check. The text is saved as typed,
            // punctuation included.
            if (txtCNPJ.Text != "" && Digitos(txtCNPJ.Text).Length != 14) return Recusar("CNPJ inválido. O CNPJ deve conter 14 digitos.", txtCNPJ);
            // Empty text counts as 0; anything int.TryParse rejects, such as "1,5" or "abc", is
            // refused.
            if (!int.TryParse(txtNatureza.Text == "" ? "0" : txtNatureza.Text, out natureza)) return Recusar("Categoria financeira inválida.", txtNatureza);
            // The e-mail is checked only when it is filled in.
            if (txtEmail.Text != "" && !UtilGeral.ValidarEMail(txtEmail.Text)) return Recusar("E-mail inválido.", txtEmail);
            return true;
        }

        private int Natureza()
        {
            // This runs after Validar has accepted the same text, so int.Parse here cannot receive
            // text that TryParse refused; empty text maps to 0 in both.
            return txtNatureza.Text == "" ? 0 : int.Parse(txtNatureza.Text);
        }

        protected override void Incluir()
        {
            // Only the two names are trimmed; the other fields go to the database as typed.
            new AcessoADados.Fornecedor().Incluir(txtRazaoSocial.Text.Trim(), txtNomeFantasia.Text.Trim(), txtCNPJ.Text, Natureza(), txtLogradouro.Text,
                txtNumero.Text, txtComplemento.Text, txtBairro.Text, txtCEP.Text, txtMunicipio.Text, txtTelefone.Text, txtEmail.Text);
        }

        protected override void Alterar()
        {
            new AcessoADados.Fornecedor().Alterar(Codigo, txtRazaoSocial.Text.Trim(), txtNomeFantasia.Text.Trim(), txtCNPJ.Text, Natureza(), txtLogradouro.Text,
                txtNumero.Text, txtComplemento.Text, txtBairro.Text, txtCEP.Text, txtMunicipio.Text, txtTelefone.Text, txtEmail.Text);
        }

        protected override void Excluir()
        {
            // Reached only after the base class's delete confirmation.
            new AcessoADados.Fornecedor().Excluir(Codigo);
        }
    }
}

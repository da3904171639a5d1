/*
 * Seller record built on CadastroRegistro. The constructor lays out the fields and binds the user
 * combo to every user plus a code-0 blank entry. Carregar fills the fields from
 * AcessoADados.Vendedor. The commission percent is written and read back in pt-BR format, so the
 * same text round-trips.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>A seller's record: name, CPF, phone, commission % and the user linked to it.</summary>
    public class CadastroVendedor : CadastroRegistro
    {
        private TextBox txtNome, txtCPF, txtTelefone, txtComissao;
        private ComboBox cmbUsuario;

        public CadastroVendedor() : base("Cadastro de Vendedor")
        {
            txtNome = Campo("Nome", new TextBox { Name = "txtNome" });
            txtCPF = Campo("CPF", new TextBox { Name = "txtCPF" }, 140);
            txtTelefone = Campo("Telefone", new TextBox { Name = "txtTelefone" }, 140);
            txtComissao = Campo("% Comissão", new TextBox { Name = "txtComissao", Text = "0" }, 80);
            cmbUsuario = Campo("Usuário", new ComboBox { Name = "cmbUsuario", DropDownStyle = ComboBoxStyle.DropDownList }, 200);
            DataTable dt = new DataTable();
            // The code-0 row with an empty login stands for no linked user; both Usuario and
            // Carregar map to it.
            new ConexaoDB.Conexao().ExecutarQuery("SELECT 0 AS usu_codigo_IN, '' AS usu_login_VC UNION ALL SELECT usu_codigo_IN, usu_login_VC FROM usuarios", ref dt);
            cmbUsuario.ValueMember = "usu_codigo_IN";
            cmbUsuario.DisplayMember = "usu_login_VC";
            cmbUsuario.DataSource = dt;
        }

        protected override void Carregar()
        {
            DataRow dr = null;
            new AcessoADados.Vendedor().RetornaroVendedorPorCodigo(Codigo, ref dr);
            if (dr == null) return;
            txtNome.Text = dr["ven_nome_VC"].ToString();
            txtCPF.Text = dr["ven_cpf_VC"].ToString();
            txtTelefone.Text = dr["ven_telefone_VC"].ToString();
            // The value is shown with two decimals and a comma, for example 7.5 becomes "7,50",
            // which is the format Comissao parses.
            txtComissao.Text = Convert.ToDouble(dr["ven_percentualcomissao_DB"]).ToString("0.00", new CultureInfo("pt-BR"));
            cmbUsuario.SelectedValue = dr["ven_usuario_IN"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ven_usuario_IN"]);
        }

        private double Comissao()
        {
            double valor;
            // Parses pt-BR text after dropping "%": "7,5%" gives 7.5 and "1.234,5" gives 1234.5.
            // Unparsable text gives -1, which Validar refuses as below 0.
            return double.TryParse(txtComissao.Text.Replace("%", "").Trim(), NumberStyles.Number, new CultureInfo("pt-BR"), out valor) ? valor : -1;
        }

        protected override bool Validar()
        {
            if (txtNome.Text.Trim() == "") return Recusar("Informe o Nome do vendedor.", txtNome);
            // Only digits count, so a CPF typed with dots and a dash passes when it holds 11 of
            // them; an empty box skips the check.
            if (txtCPF.Text != "" && Digitos(txtCPF.Text).Length != 11) return Recusar("CPF inválido. O CPF deve conter 11 digitos.", txtCPF);
            // The percent must lie between 0 and 100, both included.
            if (Comissao() < 0 || Comissao() > 100) return Recusar("Percentual de comissão inválido.", txtComissao);
            return true;
        }

        private int Usuario()
        {
            // With nothing selected, the seller is saved with user 0.
            return cmbUsuario.SelectedValue == null ? 0 : Convert.ToInt32(cmbUsuario.SelectedValue);
        }

        protected override void Incluir()
        {
            new AcessoADados.Vendedor().Incluir(txtNome.Text.Trim(), txtCPF.Text, txtTelefone.Text, Comissao(), Usuario());
        }

        protected override void Alterar()
        {
            new AcessoADados.Vendedor().Alterar(Codigo, txtNome.Text.Trim(), txtCPF.Text, txtTelefone.Text, Comissao(), Usuario());
        }

        protected override void Excluir()
        {
            new AcessoADados.Vendedor().Excluir(Codigo);
        }
    }
}

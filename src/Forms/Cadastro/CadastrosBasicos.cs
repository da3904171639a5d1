using System;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// A small dialog that records one description row of the basic registry Cadastro names
    /// (here sizes: Cad_Tamanho; LngCodigo 0 is a new row).
    /// </summary>
    public class CadastrosBasicos : Form
    {
        public enum Enu_Tipo_Cadastro { Cad_Banco, Cad_FormaPagamento, Cad_CondicaoPagamento, Cad_Tamanho }

        public int LngCodigo { get; set; }
        public Enu_Tipo_Cadastro Cadastro { get; set; }

        TextBox txtDescricao;

        public CadastrosBasicos()
        {
            MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            txtDescricao = MontarTela.Campo(this, "Descrição", 7, 50, 400);
            Load += (s, e) => Text = Cadastro == Enu_Tipo_Cadastro.Cad_Tamanho ? "Tamanho" : Cadastro.ToString();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (txtDescricao.Text.Trim() == "")
            {
                MessageBox.Show("Informe a descrição.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                if (Cadastro == Enu_Tipo_Cadastro.Cad_Tamanho)
                    new AcessoADados.Tamanho().Incluir(txtDescricao.Text.Trim(), txtDescricao.Text.Trim());
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

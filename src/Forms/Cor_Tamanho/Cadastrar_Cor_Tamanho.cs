/*
 * Edits one colour or one size through the same screen. EhCor chooses between the Cor and Tamanho
 * data classes and between the cor_ and tam_ column prefixes. Acao decides whether the record is
 * loaded, which fields and the save button are enabled, and which operation the save runs. The
 * caller sets Codigo, EhCor and Acao before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.Cor_Tamanho
{
    /// <summary>One colour (EhCor) or size: description and abbreviation, saved, changed or deleted as Acao says.</summary>
    public class Cadastrar_Cor_Tamanho : Form
    {
        TextBox txtDescricao;
        TextBox txtAbreviatura;
        Button btSalvar;

        public int Codigo { get; set; }
        public bool EhCor { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public Cadastrar_Cor_Tamanho()
        {
            btSalvar = MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            txtDescricao = MontarTela.Campo(this, "Descrição", 7, 50, 300);
            txtAbreviatura = MontarTela.Campo(this, "Abreviatura", 7, 95, 100);
            Load += Cadastrar_Cor_Tamanho_Load;
        }

        private void Cadastrar_Cor_Tamanho_Load(object sender, EventArgs e)
        {
            Text = MontarTela.Titulo(Acao, EhCor ? "Cor" : "Tamanho");
            // A new record loads nothing and keeps its fields and the save button enabled.
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo) return;

            DataRow dr = null;
            // Builds the column names from the prefix; for example, a colour reads
            // "cor_descricao_VC" and a size reads "tam_descricao_VC".
            string prefixo = EhCor ? "cor_" : "tam_";
            if (EhCor) new Cor().RetornaroCorPorCodigo(Codigo, ref dr);
            else new Tamanho().RetornarTamanhoPorCodigo(Codigo, ref dr);
            if (dr != null)
            {
                txtDescricao.Text = dr[prefixo + "descricao_VC"].ToString();
                txtAbreviatura.Text = dr[prefixo + "abreviatura_VC"].ToString();
            }
            // The fields can be edited only when changing the record. When viewing, both the
            // fields and the button are disabled. When deleting, the fields are disabled but the
            // button stays enabled, and pressing it deletes the record.
            txtDescricao.Enabled = txtAbreviatura.Enabled = Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            btSalvar.Enabled = Acao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // The description is required for every action, including deletion.
            if (txtDescricao.Text.Trim() == "")
            {
                MessageBox.Show("Informe a descrição.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string descricao = txtDescricao.Text.Trim();
            string abreviatura = txtAbreviatura.Text.Trim();
            try
            {
                if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    if (EhCor) new Cor().Incluir(descricao, abreviatura);
                    else new Tamanho().Incluir(descricao, abreviatura);
                }
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    if (EhCor) new Cor().Alterar(Codigo, descricao, abreviatura);
                    else new Tamanho().Alterar(Codigo, descricao, abreviatura);
                }
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    if (EhCor) new Cor().Excluir(Codigo);
                    else new Tamanho().Excluir(Codigo);
                }
                // The form closes only after the operation succeeds; an exception leaves it open
                // and shows the message.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

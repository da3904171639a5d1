/*
 * Edits one brand row through a single AcessoADados.Marca instance. The constructor builds the
 * window and wires Load. Load sets the title from Acao and, unless the brand is new, fills the
 * fields by Codigo, unlocking them only for Alterar. Salvar requires a name, then inserts, updates
 * or deletes according to Acao and closes the form. Any exception is shown, and the form stays
 * open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.Cadastrar_Marca
{
    /// <summary>
    /// One brand: name and active flag, saved, changed or deleted as Acao says. After a new brand
    /// is saved, Codigo holds its code (the product form selects it by that code).
    /// </summary>
    public class Cadastrar_Marca : Form
    {
        AcessoADados.Marca _Marca = new AcessoADados.Marca();
        TextBox txtNome;
        CheckBox chkAtiva;
        Button btSalvar;

        public int Codigo { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public Cadastrar_Marca()
        {
            btSalvar = MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            txtNome = MontarTela.Campo(this, "Nome", 7, 50, 400);
            chkAtiva = new CheckBox { Text = "Ativa", Location = new Point(7, 100), Checked = true };
            Controls.Add(chkAtiva);
            Load += Cadastrar_Marca_Load;
        }

        private void Cadastrar_Marca_Load(object sender, EventArgs e)
        {
            Text = MontarTela.Titulo(Acao, "Marca");
            // A new brand keeps the constructor defaults: an empty name, Ativa checked and every
            // control enabled.
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo) return;

            DataRow dr = null;
            _Marca.RetornarMarcaPorCodigo(Codigo, ref dr);
            if (dr != null)
            {
                txtNome.Text = dr["mar_descricao_VC"].ToString();
                // Only the text "1" counts as active; any other value leaves the box unchecked.
                chkAtiva.Checked = dr["mar_ativa_BT"].ToString() == "1";
            }
            // Visualizar and Excluir show the fields read-only, but Excluir keeps Salvar enabled
            // so the delete can run.
            bool editavel = Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            txtNome.Enabled = editavel;
            chkAtiva.Enabled = editavel;
            btSalvar.Enabled = Acao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (txtNome.Text.Trim() == "")
            {
                MessageBox.Show("Informe o nome da marca.", "Marca", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The new brand's code is stored in Codigo so the caller can read it after the
                // form closes.
                if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    Codigo = _Marca.Incluir(txtNome.Text.Trim(), chkAtiva.Checked);
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    _Marca.Alterar(Codigo, txtNome.Text.Trim(), chkAtiva.Checked);
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    _Marca.Excluir(Codigo);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Marca", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

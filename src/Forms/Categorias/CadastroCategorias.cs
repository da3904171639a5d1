/*
 * Category form. Load binds the parent combo to every category with a blank code-0 row in front
 * and sets Ativa from CategoriaAtiva. Unless Acao is Novo, it then loads the row by Codigo. Salvar
 * parses the margin and parent, inserts or updates through the single AcessoADados.Categoria
 * instance and closes the form. An exception, such as a margin that does not parse, is shown and
 * keeps the form open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.Categorias
{
    /// <summary>
    /// One product category: its name, the category it hangs under (none: first level), its profit
    /// margin and the active flag; saved or changed as Acao says.
    /// </summary>
    public class CadastroCategorias : Form
    {
        AcessoADados.Categoria _Categoria = new AcessoADados.Categoria();
        TextBox txtDescricao;
        TextBox txtMargem;
        ComboBox cmbPai;
        CheckBox chkAtiva;
        Button btSalvar;

        public int Codigo { get; set; }
        /// <summary>
        /// Start value of Ativa for a new category; for an existing one, the stored flag replaces
        /// it.
        /// </summary>
        public bool CategoriaAtiva { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public CadastroCategorias()
        {
            btSalvar = MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            ClientSize = new Size(420, 200);
            txtDescricao = MontarTela.Campo(this, "Descrição", 7, 45, 400);
            Controls.Add(new Label { Text = "Categoria Pai", Location = new Point(7, 90), AutoSize = true });
            cmbPai = new ComboBox { Location = new Point(7, 106), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbPai);
            txtMargem = MontarTela.Campo(this, "% Margem", 315, 90, 92);
            chkAtiva = new CheckBox { Text = "Ativa", Location = new Point(7, 145) };
            Controls.Add(chkAtiva);
            Load += CadastroCategorias_Load;
        }

        private void CadastroCategorias_Load(object sender, EventArgs e)
        {
            Text = MontarTela.Titulo(Acao, "Categoria");
            DataTable dt = new DataTable();
            _Categoria.RetornarTodasCategorias(ref dt);
            // NewRow takes the query's columns, so the result must carry cat_codigo_IN and
            // cat_descricao_VC. The blank row exists only in this table and lets code 0 mean no
            // parent.
            DataRow nenhuma = dt.NewRow();
            nenhuma["cat_codigo_IN"] = 0;
            nenhuma["cat_descricao_VC"] = "";
            dt.Rows.InsertAt(nenhuma, 0);
            cmbPai.ValueMember = "cat_codigo_IN";
            cmbPai.DisplayMember = "cat_descricao_VC";
            cmbPai.DataSource = dt;
            chkAtiva.Checked = CategoriaAtiva;
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo) return;

            DataRow dr = null;
            _Categoria.RetornarCategoriaPorCodigo(Codigo, ref dr);
            if (dr != null)
            {
                txtDescricao.Text = dr["cat_descricao_VC"].ToString();
                // A parent code of 0 selects the blank row.
                cmbPai.SelectedValue = int.Parse(dr["cat_pai_IN"].ToString());
                txtMargem.Text = dr["cat_margemdelucro_DB"].ToString();
                // Both "1" and "True" count as active; any other text leaves the box unchecked.
                chkAtiva.Checked = dr["cat_ativa_BT"].ToString() == "1" || dr["cat_ativa_BT"].ToString() == "True";
            }
            // For an existing category, only Alterar leaves Salvar enabled.
            btSalvar.Enabled = Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (txtDescricao.Text.Trim() == "")
            {
                MessageBox.Show("Informe a descrição da categoria.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // An empty margin is 0. Otherwise "%" is removed and the rest is parsed in the
                // current culture, so "25%" gives 25.
                double margem = txtMargem.Text.Trim() == "" ? 0 : double.Parse(txtMargem.Text.Replace("%", ""));
                // Both the blank row and no selection give parent 0, which makes a first-level
                // category.
                int pai = cmbPai.SelectedValue == null ? 0 : Convert.ToInt32(cmbPai.SelectedValue);
                // The new code is stored in Codigo for the caller.
                if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    Codigo = _Categoria.Incluir(txtDescricao.Text.Trim(), pai, chkAtiva.Checked, margem);
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    _Categoria.Alterar(Codigo, txtDescricao.Text.Trim(), pai, chkAtiva.Checked, margem);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

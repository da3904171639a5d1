/*
 * Grants and removes permissions for one user directly from a checkbox grid. Picking a user or
 * changing the filter text reloads the list. Each change to a tick immediately calls Incluir or
 * Excluir on the shared Controle_Permissao. The _Carregando flag keeps the grid's own data loading
 * from being taken as user clicks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.ControleUsuario
{
    /// <summary>
    /// Picks a user and lists the permissions, ticked where the user holds them; ticking or
    /// unticking one grants or removes it at once.
    /// </summary>
    public class Browser_ControleUsuario : Form
    {
        Controle_Permissao _Permissao = new Controle_Permissao();
        ComboBox cmbUsuario;
        TextBox txtFiltro;
        DataGridView Grid;
        /// <summary>
        /// Set only while Carregar binds the grid, so value changes raised by that binding do not
        /// grant or remove anything.
        /// </summary>
        bool _Carregando;

        public Browser_ControleUsuario()
        {
            Text = "Controle de Usuários";
            MontarTela.Janela(this, 650, 500);
            MontarTela.Botao(this, "Sair", 0, (s, e) => Close());
            Controls.Add(new Label { Text = "Usuário", Location = new Point(7, 45), AutoSize = true });
            cmbUsuario = new ComboBox { Location = new Point(7, 61), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbUsuario);
            txtFiltro = MontarTela.Campo(this, "Filtro", 270, 45, 250);
            Grid = MontarTela.Grade(this, 95);
            Grid.ReadOnly = false;
            // Commits a checkbox click straight away. Without this, CellValueChanged would fire
            // only when the user leaves the cell.
            Grid.CurrentCellDirtyStateChanged += (s, e) => Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            Grid.CellContentClick += (s, e) => Grid.EndEdit();
            Grid.CellValueChanged += Grid_CellValueChanged;
            cmbUsuario.SelectedIndexChanged += (s, e) => Carregar();
            txtFiltro.TextChanged += (s, e) => Carregar();
            Load += Browser_ControleUsuario_Load;
        }

        private void Browser_ControleUsuario_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            new Usuario().RetornarTodosUsuarios(ref dt);
            cmbUsuario.DisplayMember = "usu_login_VC";
            cmbUsuario.ValueMember = "usu_codigo_IN";
            cmbUsuario.DataSource = dt;
        }

        private int UsuarioSelecionado()
        {
            // Returns 0 when no user is selected, which makes Carregar do nothing.
            return cmbUsuario.SelectedValue == null ? 0 : Convert.ToInt32(cmbUsuario.SelectedValue);
        }

        /// <summary>Lists the permissions matching the filter, ticked where the picked user holds them.</summary>
        private void Carregar()
        {
            // With no user picked the grid keeps whatever it last showed.
            if (UsuarioSelecionado() == 0) return;
            DataTable dt = new DataTable();
            _Permissao.RetornarPermissao(UsuarioSelecionado(), ref dt, txtFiltro.Text);

            DataTable lista = new DataTable();
            lista.Columns.Add("PERMITIDO", typeof(bool));
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("DESCRIÇÃO", typeof(string));
            foreach (DataRow dr in dt.Rows)
                lista.Rows.Add(Convert.ToInt32(dr["PossuiPermissao"]) > 0, dr["per_codigo_IN"], dr["per_descricao_VC"]);

            _Carregando = true;
            Grid.DataSource = lista;
            // Only PERMITIDO stays editable, so it is the only column whose changes reach the
            // handler below.
            Grid.Columns["CODIGO"].ReadOnly = true;
            Grid.Columns["DESCRIÇÃO"].ReadOnly = true;
            Grid.Columns["DESCRIÇÃO"].Width = 400;
            _Carregando = false;
        }

        /// <summary>A ticked permission is granted to the user, an unticked one removed.</summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row (index -1), every other column, and changes made during
            // loading.
            if (_Carregando || e.RowIndex < 0 || Grid.Columns[e.ColumnIndex].Name != "PERMITIDO") return;
            DataGridViewRow linha = Grid.Rows[e.RowIndex];
            int permissao = Convert.ToInt32(linha.Cells["CODIGO"].Value);
            // Incluir takes the user first and the permission second, while Excluir takes the
            // permission first and the user second.
            if ((bool)linha.Cells["PERMITIDO"].Value)
                _Permissao.Incluir(UsuarioSelecionado(), permissao);
            else
                _Permissao.Excluir(permissao, UsuarioSelecionado());
        }
    }
}

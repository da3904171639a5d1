/*
 * Builds a product grid through MontarTela.Lista, which is given Abrir and Atualizar as callbacks,
 * then moves the grid down 30 pixels so a search box fits above it. Atualizar reloads the grid
 * from the filter text on load, on Enter in the box and whenever a product form opened by Abrir
 * closes. RetornarProdutosSelecionados must be set before the form loads, because the Load handler
 * reads it once to decide whether to add the Confirmar button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// Lists the products (filtered by name, reference or code) and opens CadastroDeProduto to add,
    /// change, delete or view one. With RetornarProdutosSelecionados it is a picker: Confirmar
    /// closes it with the codes of the selected rows in ProdutosSelecionados ("1,5,7").
    /// </summary>
    public class Browser_Produto : Form
    {
        DataGridView Grid;
        TextBox txtFiltro;

        public bool RetornarProdutosSelecionados { get; set; }
        public string ProdutosSelecionados { get; set; } = "";

        public Browser_Produto()
        {
            Text = "Produtos";
            Grid = MontarTela.Lista(this, 900, Abrir, Atualizar, true);
            Grid.Top += 30;
            Grid.Height -= 30;
            // MultiSelect lets the picker return several codes, which btConfirmar_Click reads from
            // SelectedRows.
            Grid.MultiSelect = true;
            Controls.Add(new Label { Text = "Pesquisar", Location = new Point(7, 48), AutoSize = true });
            txtFiltro = new TextBox { Location = new Point(80, 45), Width = 400 };
            txtFiltro.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Atualizar(); };
            Controls.Add(txtFiltro);
            Load += Browser_Produto_Load;
        }

        private void Browser_Produto_Load(object sender, EventArgs e)
        {
            if (RetornarProdutosSelecionados)
            {
                Text = "Selecionar Produtos";
                Button bt = MontarTela.Botao(this, "Confirmar", 7, btConfirmar_Click);
                // Right-aligns the button with a 7-pixel margin; for example, with a client width
                // of 900 and a button 75 wide, Left becomes 818.
                bt.Left = ClientSize.Width - bt.Width - 7;
            }
            Atualizar();
        }

        private void Atualizar()
        {
            DataTable dt = new DataTable();
            // The filter is trimmed, so a box holding only spaces is sent as an empty string.
            new AcessoADados.Produto().RetornarProdutosPorFiltro(txtFiltro.Text.Trim(), ref dt);
            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("REFERÊNCIA", typeof(string));
            lista.Columns.Add("NOME", typeof(string));
            lista.Columns.Add("CATEGORIA", typeof(string));
            lista.Columns.Add("R$ VENDA", typeof(double));
            lista.Columns.Add("ATIVO?", typeof(string));
            // Copies each row into a table with display headers; the active flag shows NÃO when
            // its text is "0" or "False" and SIM for any other text, including the empty text of a
            // null value.
            foreach (DataRow dr in dt.Rows)
                lista.Rows.Add(dr["pro_codigo_IN"], dr["pro_referencia_CH"], dr["pro_descricao_VC"], dr["cat_descricao_VC"], dr["pro_precovenda_DB"],
                    dr["pro_ativo_BT"].ToString() == "0" || dr["pro_ativo_BT"].ToString() == "False" ? "NÃO" : "SIM");
            // The column width and currency format are set after binding because the grid builds
            // its columns from the table when DataSource is assigned.
            Grid.DataSource = lista;
            Grid.Columns["NOME"].Width = 350;
            Grid.Columns["R$ VENDA"].DefaultCellStyle.Format = "c";
        }

        /// <summary>Opens the product form for the action (with its permission) on the selected product.</summary>
        private void Abrir(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            // Maps the action to the permission checked for PRODUTO: new gives INCLUIR, delete
            // gives EXCLUIR, change gives ALTERAR, and any other action, such as view, gives
            // ACESSO.
            string permissao = pAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo ? "INCLUIR" : pAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir ? "EXCLUIR"
                : pAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar ? "ALTERAR" : "ACESSO";
            if (!new Usuario().VerificaPermissao("PRODUTO", permissao, true)) return;
            CadastroDeProduto frm = new CadastroDeProduto();
            frm.Acao = pAcao;
            if (pAcao != Util_Ambiente.Enu_AcaoForm.Acao_Novo)
            {
                // Only a new product needs no selected row; every other action stops with a
                // warning when the grid has no current row.
                if (Grid.CurrentRow == null)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                frm.Codigo = Convert.ToInt32(Grid.CurrentRow.Cells["CODIGO"].Value);
            }
            // Reloading when the product form closes shows what that form saved; Show is modeless,
            // so the browser stays usable while the form is open.
            frm.FormClosed += (s, e) => Atualizar();
            frm.Show();
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            List<string> codigos = new List<string>();
            foreach (DataGridViewRow row in Grid.SelectedRows)
                codigos.Add(row.Cells["CODIGO"].Value.ToString());
            // Reverse flips the order SelectedRows yields, so rows yielding codes 7, 5, 1 produce
            // "1,5,7"; with no rows selected the result is an empty string.
            codigos.Reverse();
            ProdutosSelecionados = string.Join(",", codigos);
            Close();
        }
    }
}

/*
 * Lays out the columns of the product form's WinForms grids and fills Infragistics UltraCombo
 * drop-downs from string lists. Each Criar method clears one DataGridView's columns, adds a fixed
 * number of unnamed text-box columns, and then sets each column's width, name, visibility, style
 * and edit rules by index. The order of the AddRange call and these index assignments together
 * define each grid's layout. Hidden columns hold codes next to the visible text. Each Criar method
 * clears before it builds, so calling it again rebuilds the grid.
 */
namespace BrasaTec
{
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CadastroDeProduto : Form
    {
        /// <summary>
        /// Builds a one-column string table with one row per entry in Campos, kept in list order
        /// and with duplicates kept as separate rows, then binds it to the combo. An empty list
        /// gives a bound table with no rows, so the combo shows no choices. A null Campos throws at
        /// the foreach before the combo is touched.
        /// </summary>
        public void PreencherCombos(ref UltraCombo pCombo, List<string> Campos)
        {
            DataTable table = new DataTable();
            table = new DataTable();
            // The VALOR column name must match the layout key added below and the DisplayMember,
            // or the combo would show no text.
            table.Columns.Add("VALOR", Type.GetType("System.String"));
            foreach (string str in Campos)
            {
                DataRow row = table.NewRow();
                row["VALOR"] = str;
                table.Rows.Add(row);
            }
            // The layout column is only added on the first fill, when band 0 has no columns yet.
            // Later calls reuse that layout and only swap the data source. For example, filling
            // with "A","B" and then with "C" skips this block the second time, and the combo then
            // lists only "C".
            if (pCombo.DisplayLayout.Bands[0].Columns.Count == 0)
            {
                // The key "VALOR" ties this layout column to the table column of the same name;
                // "Valor" is only the caption shown to the user.
                pCombo.DisplayLayout.Bands[0].Columns.Add("VALOR", "Valor");
                pCombo.DisplayLayout.Bands[0].Columns[0].Width = 180;
                pCombo.DisplayMember = "VALOR";
            }
            // Assigning the new table replaces any table bound by an earlier call, so the old rows
            // disappear.
            pCombo.DataSource = table;
        }

        /// <summary>
        /// Builds two grids with the same Campo and Conteúdo layout. GridEspecificacoes lets the
        /// user edit only the Conteúdo cell. GridEspecificacoesComValores is styled more lightly
        /// and selects whole rows.
        /// </summary>
        private void CriarGridEspecificacoes()
        {
            this.GridEspecificacoes.Columns.Clear();
            this.GridEspecificacoes.AllowUserToAddRows = false;
            // Four columns are created, with indices 0 to 3. Indices 2 and 3 become the hidden
            // code columns.
            this.GridEspecificacoes.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridEspecificacoes.Columns[0].Width = 300;
            this.GridEspecificacoes.Columns[1].Width = 400;
            this.GridEspecificacoes.Columns[2].Visible = false;
            // Names must be set before the lookups by name further down. Columns["Campo"] returns
            // null for an unknown name, so moving those lines above this point would throw
            // NullReferenceException.
            this.GridEspecificacoes.Columns[0].Name = "Campo";
            this.GridEspecificacoes.Columns[1].Name = "Conteúdo";
            this.GridEspecificacoes.Columns[2].Name = "Codigo";
            this.GridEspecificacoes.Columns[3].Name = "Codigocampo";
            this.GridEspecificacoes.Columns[2].Visible = false;
            this.GridEspecificacoes.Columns[3].Visible = false;
            // Campo holds the fixed label and stays locked, while Conteúdo is the one cell the
            // user types into.
            this.GridEspecificacoes.Columns["Campo"].ReadOnly = true;
            this.GridEspecificacoes.Columns["Conteúdo"].ReadOnly = false;
            this.GridEspecificacoes.Columns["Campo"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.GridEspecificacoes.Columns["Conteúdo"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Azure marks the fixed label and Yellow marks the editable content, so the user can
            // see which cell accepts input.
            this.GridEspecificacoes.Columns["Campo"].DefaultCellStyle.BackColor = Color.Azure;
            this.GridEspecificacoes.Columns["Conteúdo"].DefaultCellStyle.BackColor = Color.Yellow;
            this.GridEspecificacoes.AllowUserToAddRows = false;
            this.GridEspecificacoes.AllowUserToDeleteRows = false;
            // CellSelect lets the user pick and edit a single Conteúdo cell instead of selecting
            // the whole row.
            this.GridEspecificacoes.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // The second grid is cleared and rebuilt independently of the first one.
            this.GridEspecificacoesComValores.Columns.Clear();
            this.GridEspecificacoesComValores.AllowUserToAddRows = false;
            // Only Campo gets a wrap mode and colour here, and no column is made read-only. The two
            // hidden columns take the codes the add buttons pass after Campo and Conteúdo.
            this.GridEspecificacoesComValores.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            // Columns 2 and 3 of this grid are hidden by index and never given a Name, so other
            // code can only reach them by position.
            this.GridEspecificacoesComValores.Columns[2].Visible = false;
            this.GridEspecificacoesComValores.Columns[3].Visible = false;
            this.GridEspecificacoesComValores.Columns[0].Width = 300;
            this.GridEspecificacoesComValores.Columns[1].Width = 400;
            this.GridEspecificacoesComValores.Columns[0].Name = "Campo";
            this.GridEspecificacoesComValores.Columns[1].Name = "Conteúdo";
            this.GridEspecificacoesComValores.Columns["Campo"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.GridEspecificacoesComValores.Columns["Campo"].DefaultCellStyle.BackColor = Color.Azure;
            this.GridEspecificacoesComValores.AllowUserToAddRows = false;
            this.GridEspecificacoesComValores.AllowUserToDeleteRows = false;
            // FullRowSelect makes a click select the whole row, so the selected specification is
            // read as one unit.
            this.GridEspecificacoesComValores.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// The whole grid is read-only. Rows hold Código, "IMEI | Nº Registro", Saldo and the hidden
        /// Status in that order, with Saldo centred.
        /// </summary>
        private void CriarGridRegistos_IMEI()
        {
            this.GridIMEI_Registros.Columns.Clear();
            this.GridIMEI_Registros.AllowUserToAddRows = false;
            this.GridIMEI_Registros.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            // Column 3 gets no width because it is hidden.
            this.GridIMEI_Registros.Columns[0].Width = 80;
            this.GridIMEI_Registros.Columns[1].Width = 180;
            this.GridIMEI_Registros.Columns[2].Width = 100;
            this.GridIMEI_Registros.Columns[0].Name = "Código";
            this.GridIMEI_Registros.Columns[1].Name = "IMEI | Nº Registro";
            this.GridIMEI_Registros.Columns[2].Name = "Saldo";
            // The rows' status (NOVO, GRAVADO), kept hidden.
            this.GridIMEI_Registros.Columns[3].Name = "Status";
            this.GridIMEI_Registros.Columns[3].Visible = false;
            // ReadOnly on the grid locks every cell, so no per-column ReadOnly setting is needed.
            this.GridIMEI_Registros.ReadOnly = true;
            this.GridIMEI_Registros.AllowUserToAddRows = false;
            this.GridIMEI_Registros.AllowUserToDeleteRows = false;
            this.GridIMEI_Registros.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Looking Saldo up by name depends on the naming of index 2 above. With MiddleCenter,
            // the balance figure is centred in its cell.
            this.GridIMEI_Registros.Columns["Saldo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GridIMEI_Registros.Columns["Saldo"].DefaultCellStyle.BackColor = Color.Azure;
        }

        /// <summary>
        /// Same three-column layout (Código, Referência, Nome Produto) as the Sugestao,
        /// MostrarJunto and Acessorios grids, with identical widths and flags.
        /// </summary>
        private void CriarGridSimilares()
        {
            this.GridSimilar.Columns.Clear();
            this.GridSimilar.AllowUserToAddRows = false;
            this.GridSimilar.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridSimilar.Columns[0].Width = 80;
            this.GridSimilar.Columns[1].Width = 100;
            this.GridSimilar.Columns[2].Width = 300;
            this.GridSimilar.Columns[0].Name = "Código";
            this.GridSimilar.Columns[1].Name = "Referência";
            this.GridSimilar.Columns[2].Name = "Nome Produto";
            // A read-only grid with whole-row selection, so the user selects a product rather than
            // a cell.
            this.GridSimilar.ReadOnly = true;
            this.GridSimilar.AllowUserToAddRows = false;
            this.GridSimilar.AllowUserToDeleteRows = false;
            this.GridSimilar.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Three-column product list with the same widths, names and read-only, full-row behaviour
        /// as GridSimilar.
        /// </summary>
        private void CriarGridSugestao()
        {
            this.GridSugestao.Columns.Clear();
            this.GridSugestao.AllowUserToAddRows = false;
            this.GridSugestao.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridSugestao.Columns[0].Width = 80;
            this.GridSugestao.Columns[1].Width = 100;
            this.GridSugestao.Columns[2].Width = 300;
            this.GridSugestao.Columns[0].Name = "Código";
            this.GridSugestao.Columns[1].Name = "Referência";
            this.GridSugestao.Columns[2].Name = "Nome Produto";
            this.GridSugestao.ReadOnly = true;
            this.GridSugestao.AllowUserToAddRows = false;
            this.GridSugestao.AllowUserToDeleteRows = false;
            this.GridSugestao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Three-column product list built exactly like GridSimilar and GridSugestao.
        /// </summary>
        private void CriarGridMostrarJunto()
        {
            this.GridMostrarJunto.Columns.Clear();
            this.GridMostrarJunto.AllowUserToAddRows = false;
            this.GridMostrarJunto.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridMostrarJunto.Columns[0].Width = 80;
            this.GridMostrarJunto.Columns[1].Width = 100;
            this.GridMostrarJunto.Columns[2].Width = 300;
            this.GridMostrarJunto.Columns[0].Name = "Código";
            this.GridMostrarJunto.Columns[1].Name = "Referência";
            this.GridMostrarJunto.Columns[2].Name = "Nome Produto";
            this.GridMostrarJunto.ReadOnly = true;
            this.GridMostrarJunto.AllowUserToAddRows = false;
            this.GridMostrarJunto.AllowUserToDeleteRows = false;
            this.GridMostrarJunto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Three-column product list matching the three grids above, column for column.
        /// </summary>
        private void CriarGridAcessorios()
        {
            this.GridAcessorios.Columns.Clear();
            this.GridAcessorios.AllowUserToAddRows = false;
            this.GridAcessorios.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridAcessorios.Columns[0].Width = 80;
            this.GridAcessorios.Columns[1].Width = 100;
            this.GridAcessorios.Columns[2].Width = 300;
            this.GridAcessorios.Columns[0].Name = "Código";
            this.GridAcessorios.Columns[1].Name = "Referência";
            this.GridAcessorios.Columns[2].Name = "Nome Produto";
            this.GridAcessorios.ReadOnly = true;
            this.GridAcessorios.AllowUserToAddRows = false;
            this.GridAcessorios.AllowUserToDeleteRows = false;
            this.GridAcessorios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Two columns only, a code and a category name, with the category given the wider 200
        /// width.
        /// </summary>
        private void CriarGridCategoriaSimilar()
        {
            this.GridCategoriaSimilar.Columns.Clear();
            this.GridCategoriaSimilar.AllowUserToAddRows = false;
            this.GridCategoriaSimilar.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridCategoriaSimilar.Columns[0].Width = 80;
            this.GridCategoriaSimilar.Columns[1].Width = 200;
            this.GridCategoriaSimilar.Columns[0].Name = "Código";
            this.GridCategoriaSimilar.Columns[1].Name = "Categoria";
            this.GridCategoriaSimilar.ReadOnly = true;
            this.GridCategoriaSimilar.AllowUserToAddRows = false;
            this.GridCategoriaSimilar.AllowUserToDeleteRows = false;
            this.GridCategoriaSimilar.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Seven read-only columns. The code sits last at index 6, after the time, user, colour,
        /// size and the old and new price.
        /// </summary>
        private void CriarGridLog()
        {
            this.GridLogPrecos.Columns.Clear();
            this.GridLogPrecos.AllowUserToAddRows = false;
            this.GridLogPrecos.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridLogPrecos.Columns[0].Width = 120;
            this.GridLogPrecos.Columns[1].Width = 120;
            this.GridLogPrecos.Columns[2].Width = 120;
            this.GridLogPrecos.Columns[3].Width = 100;
            this.GridLogPrecos.Columns[4].Width = 100;
            this.GridLogPrecos.Columns[5].Width = 100;
            this.GridLogPrecos.Columns[6].Width = 80;
            this.GridLogPrecos.Columns[0].Name = "Data Hora";
            this.GridLogPrecos.Columns[1].Name = "Usuário";
            this.GridLogPrecos.Columns[2].Name = "COR";
            this.GridLogPrecos.Columns[3].Name = "Tamamho";
            // No currency format is set on the two price columns, so their cells show values
            // exactly as they are supplied.
            this.GridLogPrecos.Columns[4].Name = "R$ Antigo";
            this.GridLogPrecos.Columns[5].Name = "R$ Novo";
            this.GridLogPrecos.Columns[6].Name = "Código";
            this.GridLogPrecos.ReadOnly = true;
            this.GridLogPrecos.AllowUserToAddRows = false;
            this.GridLogPrecos.AllowUserToDeleteRows = false;
            this.GridLogPrecos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Thirteen columns, indices 0 to 12. Widths are set only for 0 to 11, so Tipo at index 12
        /// keeps the default width.
        /// </summary>
        private void CriarGridClientesCompras()
        {
            this.GridClientes_Que_Compram.Columns.Clear();
            this.GridClientes_Que_Compram.AllowUserToAddRows = false;
            this.GridClientes_Que_Compram.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridClientes_Que_Compram.Columns[0].Width = 80;
            this.GridClientes_Que_Compram.Columns[1].Width = 220;
            this.GridClientes_Que_Compram.Columns[2].Width = 120;
            this.GridClientes_Que_Compram.Columns[3].Width = 100;
            this.GridClientes_Que_Compram.Columns[4].Width = 100;
            this.GridClientes_Que_Compram.Columns[5].Width = 100;
            this.GridClientes_Que_Compram.Columns[6].Width = 100;
            this.GridClientes_Que_Compram.Columns[7].Width = 100;
            this.GridClientes_Que_Compram.Columns[8].Width = 100;
            this.GridClientes_Que_Compram.Columns[9].Width = 100;
            this.GridClientes_Que_Compram.Columns[10].Width = 200;
            this.GridClientes_Que_Compram.Columns[11].Width = 200;
            this.GridClientes_Que_Compram.Columns[0].Name = "Origem";
            this.GridClientes_Que_Compram.Columns[1].Name = "Nome Cliente";
            this.GridClientes_Que_Compram.Columns[2].Name = "Data Venda";
            this.GridClientes_Que_Compram.Columns[3].Name = "Nº Venda";
            this.GridClientes_Que_Compram.Columns[4].Name = "Qtd.";
            this.GridClientes_Que_Compram.Columns[5].Name = "Qtd. Dev.";
            this.GridClientes_Que_Compram.Columns[6].Name = "R$ Preço";
            this.GridClientes_Que_Compram.Columns[7].Name = "R$ Total";
            this.GridClientes_Que_Compram.Columns[8].Name = "E-mail";
            this.GridClientes_Que_Compram.Columns[9].Name = "Telefone";
            this.GridClientes_Que_Compram.Columns[10].Name = "Codigo";
            this.GridClientes_Que_Compram.Columns[11].Name = "CodCliente";
            this.GridClientes_Que_Compram.Columns[12].Name = "Tipo";
            // Indices 9 to 11 (Telefone, Codigo, CodCliente) are hidden. E-mail and Tipo stay
            // visible.
            this.GridClientes_Que_Compram.Columns[9].Visible = false;
            this.GridClientes_Que_Compram.Columns[10].Visible = false;
            this.GridClientes_Que_Compram.Columns[11].Visible = false;
            // The lookups by name rely on the names assigned just above. A typo in a name here
            // would return null and throw.
            this.GridClientes_Que_Compram.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GridClientes_Que_Compram.Columns["Qtd. Dev."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GridClientes_Que_Compram.Columns["R$ Preço"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridClientes_Que_Compram.Columns["R$ Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridClientes_Que_Compram.Columns["R$ Preço"].DefaultCellStyle.BackColor = Color.Aqua;
            // "c" formats as currency in the current culture and "d" as a short date. These
            // formats apply only when the cell holds a numeric or DateTime value; a string value
            // is shown unchanged.
            this.GridClientes_Que_Compram.Columns["R$ Total"].DefaultCellStyle.Format = "c";
            this.GridClientes_Que_Compram.Columns["R$ Preço"].DefaultCellStyle.Format = "c";
            this.GridClientes_Que_Compram.Columns["Data Venda"].DefaultCellStyle.Format = "d";
            this.GridClientes_Que_Compram.AllowUserToAddRows = false;
            this.GridClientes_Que_Compram.AllowUserToDeleteRows = false;
            this.GridClientes_Que_Compram.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Thirteen columns, indices 0 to 12. Widths are set only for 0 to 8, so the later columns
        /// use the default width.
        /// </summary>
        private void CriarGridComprasFornecedor()
        {
            this.GridComprasFornecedro.Columns.Clear();
            this.GridComprasFornecedro.AllowUserToAddRows = false;
            this.GridComprasFornecedro.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.GridComprasFornecedro.Columns[0].Width = 80;
            this.GridComprasFornecedro.Columns[1].Width = 100;
            this.GridComprasFornecedro.Columns[2].Width = 220;
            this.GridComprasFornecedro.Columns[3].Width = 100;
            this.GridComprasFornecedro.Columns[4].Width = 100;
            this.GridComprasFornecedro.Columns[5].Width = 100;
            this.GridComprasFornecedro.Columns[6].Width = 130;
            this.GridComprasFornecedro.Columns[7].Width = 160;
            this.GridComprasFornecedro.Columns[8].Width = 120;
            this.GridComprasFornecedro.Columns[0].Name = "Origem";
            this.GridComprasFornecedro.Columns[1].Name = "Nº Compra";
            this.GridComprasFornecedro.Columns[2].Name = "Fornecedor";
            this.GridComprasFornecedro.Columns[3].Name = "Data Entrega";
            this.GridComprasFornecedro.Columns[4].Name = "Previsão";
            this.GridComprasFornecedro.Columns[5].Name = "Qtd.";
            this.GridComprasFornecedro.Columns[6].Name = "Preço de Compra";
            this.GridComprasFornecedro.Columns[7].Name = "Preço + Impostos + Frete";
            this.GridComprasFornecedro.Columns[8].Name = "Referência";
            this.GridComprasFornecedro.Columns[9].Name = "Codigo";
            this.GridComprasFornecedro.Columns[10].Name = "CodFornecedor";
            this.GridComprasFornecedro.Columns[11].Name = "Situação";
            this.GridComprasFornecedro.Columns[12].Name = "Tipo";
            // Codigo, CodFornecedor and Tipo are hidden, while Situação at index 11 stays visible
            // between them.
            this.GridComprasFornecedro.Columns[9].Visible = false;
            this.GridComprasFornecedro.Columns[10].Visible = false;
            this.GridComprasFornecedro.Columns[12].Visible = false;
            // Name lookups here depend on the names assigned above, and "Preço + Impostos + Frete"
            // must match character for character.
            this.GridComprasFornecedro.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GridComprasFornecedro.Columns["Preço de Compra"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridComprasFornecedro.Columns["Preço de Compra"].DefaultCellStyle.BackColor = Color.Aqua;
            this.GridComprasFornecedro.Columns["Preço de Compra"].DefaultCellStyle.Format = "c";
            // Only Data Entrega gets the short-date format; Previsão has none, so it shows its
            // value as supplied.
            this.GridComprasFornecedro.Columns["Data Entrega"].DefaultCellStyle.Format = "d";
            // The cost including taxes and freight is styled the same way as the purchase price:
            // right-aligned, Aqua background and currency format.
            this.GridComprasFornecedro.Columns["Preço + Impostos + Frete"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.GridComprasFornecedro.Columns["Preço + Impostos + Frete"].DefaultCellStyle.BackColor = Color.Aqua;
            this.GridComprasFornecedro.Columns["Preço + Impostos + Frete"].DefaultCellStyle.Format = "c";
            this.GridComprasFornecedro.AllowUserToAddRows = false;
            this.GridComprasFornecedro.AllowUserToDeleteRows = false;
            this.GridComprasFornecedro.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
    }
}

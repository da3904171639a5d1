/*
 * Builds and drives a product maintenance grid and its side panels. CriarGrid lays out 29 columns
 * at fixed positions; other code reaches them by index (the tick box at 0, the icon columns at
 * 1–3) or by name, and a global setting and a permission decide which of them are shown. Selecting
 * a row fills the detail tabs (SKU prices, stock per warehouse, price tables, image). Edits to
 * sale price or cost recalculate the margin column, and rows ticked in column 0 take batch values
 * and are saved one by one by button2_Click. The shared _CarregandoDados flag keeps margin
 * calculation and saving quiet while grids are being filled, and the last region filters and
 * formats the search boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_ManutencaoProduto : Form
    {
        /// <summary>
        /// Rebuilds the main grid from nothing. Other code reaches columns by position (the tick
        /// box at 0, the icons at 1–3) or by the names set below, so adding or reordering a column
        /// means updating both the index list and every name lookup.
        /// </summary>
        private void CriarGrid()
        {
            Grid.Columns.Clear();

            try
            {
                // The bitmaps are form fields that Grid_CellFormatting hands out as cell values.
                // If a resource throws ArgumentException, the message is shown, the fields
                // assigned before it keep their new images, and the later ones keep whatever they
                // held before.
                inativo = new Bitmap(Properties.Resources.bolavermelha);
                ativo = new Bitmap(Properties.Resources.bolaverde);
                online = new Bitmap(Properties.Resources.quadradoazul);
                offline = new Bitmap(Properties.Resources.quadradocinza);
                _Normal = new Bitmap(Properties.Resources.trianguloazul);
                _PossuiValidade = new Bitmap(Properties.Resources.trianguloamarelo);
                _Eh_KIT = new Bitmap(Properties.Resources.trianguloverde);

            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            Grid.AllowUserToAddRows = false;
            // One tick box, three image columns and twenty-five text columns, positions 0 to 28.
            // The tick box marks a row for the batch edits and the save, and the image columns
            // carry string codes that CellFormatting shows as icons.
            Grid.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewCheckBoxColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()


            });

            // These names are the keys of every Cells["..."] lookup in the form and in the save.
            // The first four columns stay unnamed and are reached only by index.
            Grid.Columns[0].Name = "";
            Grid.Columns[1].Name = "";
            Grid.Columns[2].Name = "";
            Grid.Columns[3].Name = "";
            Grid.Columns[4].Name = "Código";
            Grid.Columns[5].Name = "Ref.";
            Grid.Columns[6].Name = "Nome do Produto";
            Grid.Columns[7].Name = "Custo";
            Grid.Columns[8].Name = "R$ De";
            Grid.Columns[9].Name = "Venda";
            Grid.Columns[10].Name = "Margem L.";
            Grid.Columns[11].Name = "Est. Mínimo";
            Grid.Columns[12].Name = "Estoque";
            Grid.Columns[13].Name = "Fidelidade";
            Grid.Columns[14].Name = "Categoria";
            Grid.Columns[15].Name = "Marca";
            Grid.Columns[16].Name = "Peso (g)";
            Grid.Columns[17].Name = "Altura (cm)";
            Grid.Columns[18].Name = "Largura (cm)";
            Grid.Columns[19].Name = "Comprim. (cm)";
            Grid.Columns[20].Name = "Fornecedor";
            Grid.Columns[21].Name = "ID Produto";
            // Hidden SKU count of the row. CarregaTabInfomacaoProduto parses it as an integer, so
            // a null or non-numeric value there ends the detail refresh.
            Grid.Columns[22].Name = "PossuiVariosSkus";
            Grid.Columns[22].Visible = false;
            Grid.Columns[23].Name = "Largura (cm) Real";
            Grid.Columns[24].Name = "Altura (cm) Real";
            Grid.Columns[25].Name = "Comprim. (cm) Real";
            Grid.Columns[26].Name = "Peso (g) Real";
            Grid.Columns[27].Name = "VendaOriginal";
            Grid.Columns[28].Name = "Imagem";
            // VendaOriginal and Imagem are carried on each row but never shown.
            Grid.Columns[27].Visible = false;
            Grid.Columns[28].Visible = false;

            // When the global value for code 1018 is anything other than exactly "1", the list
            // price, ID, both dimension sets and loyalty columns are hidden and the
            // reserved-orders button is disabled. Hidden columns still exist, so the name lookups
            // and the save in button2_Click keep reading them.
            if (new Global().RetornarValorPorCodigo(1018) != "1")
            {
                Grid.Columns["R$ De"].Visible = false;
                Grid.Columns["ID Produto"].Visible = false;
                Grid.Columns["Largura (cm) Real"].Visible = false;
                Grid.Columns["Altura (cm) Real"].Visible = false;
                Grid.Columns["Comprim. (cm) Real"].Visible = false;
                Grid.Columns["Peso (g) Real"].Visible = false;
                Grid.Columns["Largura (cm)"].Visible = false;
                Grid.Columns["Altura (cm)"].Visible = false;
                Grid.Columns["Comprim. (cm)"].Visible = false;
                Grid.Columns["Peso (g)"].Visible = false;
                Grid.Columns["Fidelidade"].Visible = false;
                btConsultarPedidosReservados.Enabled = false;
            }
            

            // Without the EXIBIRLUCRO permission on PEDIDO_PRODUCAO, cost and margin are hidden
            // but still parsed and sent by the save.
            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false) == false) 
            {
                Grid.Columns["Custo"].Visible = false;
                Grid.Columns["Margem L."].Visible = false;
            }
            // These formats apply only to numeric cell values. "p" multiplies by 100, so a margin
            // of 0.5 shows as 50 %. A string written into a cell, as the batch buttons do, is
            // shown exactly as typed.
            Grid.Columns["Fidelidade"].DefaultCellStyle.Format = "c";
            Grid.Columns["R$ De"].DefaultCellStyle.Format = "c";
            Grid.Columns["Venda"].DefaultCellStyle.Format = "c";
            Grid.Columns["Custo"].DefaultCellStyle.Format = "c";
            Grid.Columns["Margem L."].DefaultCellStyle.Format = "p";

            // Editable cells are the tick box, the prices, cost, loyalty, both dimension sets and
            // the two hidden columns. Est. Mínimo is not set here and keeps the column's default.
            Grid.Columns[0].ReadOnly = false;
            Grid.Columns[1].ReadOnly = true;
            Grid.Columns[2].ReadOnly = true;
            Grid.Columns[3].ReadOnly = true;
            Grid.Columns["Código"].ReadOnly = true;
            Grid.Columns["Ref."].ReadOnly = true;
            Grid.Columns["Nome do Produto"].ReadOnly = true;
            Grid.Columns["Fidelidade"].ReadOnly = false;
            Grid.Columns["Custo"].ReadOnly = false;
            Grid.Columns["R$ De"].ReadOnly = false;
            Grid.Columns["Venda"].ReadOnly = false;
            Grid.Columns["Margem L."].ReadOnly = true;
            Grid.Columns["Categoria"].ReadOnly = true;
            Grid.Columns["Marca"].ReadOnly = true;
            Grid.Columns["Peso (g)"].ReadOnly = false;
            Grid.Columns["Altura (cm)"].ReadOnly = false;
            Grid.Columns["Largura (cm)"].ReadOnly = false;
            Grid.Columns["Comprim. (cm)"].ReadOnly = false;
            Grid.Columns["Fornecedor"].ReadOnly = true;
            Grid.Columns["Estoque"].ReadOnly = true;
            Grid.Columns["ID Produto"].ReadOnly = true;
            Grid.Columns["PossuiVariosSkus"].ReadOnly = true;
            Grid.Columns["Largura (cm) Real"].ReadOnly = false;
            Grid.Columns["Altura (cm) Real"].ReadOnly = false;
            Grid.Columns["Comprim. (cm) Real"].ReadOnly = false;
            Grid.Columns["Peso (g) Real"].ReadOnly = false;
            Grid.Columns["VendaOriginal"].ReadOnly = false;
            Grid.Columns["Imagem"].ReadOnly = false;

            Grid.Columns["R$ De"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Venda"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Custo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Estoque"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Peso (g)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Largura (cm)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Altura (cm)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Comprim. (cm)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Largura (cm) Real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Margem L."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Altura (cm) Real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Comprim. (cm) Real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Peso (g) Real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Fidelidade"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Yellow backs the price, stock-minimum and dimension columns, and Azure backs the
            // calculated margin.
            Grid.Columns["Fidelidade"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["R$ De"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Est. Mínimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["Est. Mínimo"].DefaultCellStyle.BackColor = Color.Yellow;
            
            
            Grid.Columns["Venda"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Peso (g)"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Altura (cm)"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Largura (cm)"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Comprim. (cm)"].DefaultCellStyle.BackColor = Color.Yellow;

            Grid.Columns["Custo"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Margem L."].DefaultCellStyle.BackColor = Color.Azure;
            
            Grid.Columns["Peso (g) Real"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Altura (cm) Real"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Largura (cm) Real"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Comprim. (cm) Real"].DefaultCellStyle.BackColor = Color.Yellow;

            // Columns without a width set here keep the DataGridView default.
            Grid.Columns[0].Width = 40;
            Grid.Columns[1].Width = 25;
            Grid.Columns[2].Width = 25;
            Grid.Columns[3].Width = 25;
            Grid.Columns["Código"].Width = 100;
            Grid.Columns["Ref."].Width = 100;
            Grid.Columns["Nome do Produto"].Width = 320;
            Grid.Columns["Fidelidade"].Width = 80;
            Grid.Columns["Custo"].Width = 80;
            Grid.Columns["R$ De"].Width = 80;
            Grid.Columns["Venda"].Width = 80;
            Grid.Columns["Margem L."].Width = 90;
            Grid.Columns["Categoria"].Width = 100;
            Grid.Columns["Marca"].Width = 100;
            Grid.Columns["Peso (g)"].Width = 90;
            Grid.Columns["Altura (cm)"].Width = 90;
            Grid.Columns["Largura (cm)"].Width = 90;
            Grid.Columns["Comprim. (cm)"].Width = 100;
            Grid.Columns["Fornecedor"].Width = 120;
            Grid.Columns["Estoque"].Width = 80;
            Grid.Columns["Largura (cm) Real"].Width = 120;
            Grid.Columns["Altura (cm) Real"].Width = 120;
            Grid.Columns["Comprim. (cm) Real"].Width = 130;
            Grid.Columns["Peso (g) Real"].Width = 120;

            // Single full-row selection makes CurrentRow the one product that the detail tabs,
            // Visualizar and Ficha Técnica work on.
            Grid.MultiSelect = false;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.CellFormatting += Grid_CellFormatting;
            Controls.Add(Grid);
        }

        /// <summary>
        /// Makes the first row whose Código text equals pCodigo current, which selects that row and
        /// scrolls to it. Matching is on text, so 15 matches "15" but not "015". When no row
        /// matches, First throws; a null Código cell throws as well. Both end in the empty catch
        /// and leave the selection as it was.
        /// </summary>
        private void LocalizarRegistro(int pCodigo)
        {
            try
            {
                int l = -1;
                var x = Grid.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells["Código"].Value.ToString().Equals(pCodigo.ToString())).First();
                l = x.Index;
                // Setting CurrentCell to the tick box of that row moves both selection and focus,
                // which then fires SelectionChanged and the detail refresh.
                Grid.CurrentCell = Grid.Rows[l].Cells[0];
            }
            catch { }
        }

        private void Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// Changes only what is displayed: the cell keeps its string code and the tooltip shows
        /// that code. Values that are not strings (null, or an image already) return at once, and
        /// strings outside the listed codes pass through unchanged.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 1 maps "1" to the green ball and "0" to the red one. Column 2 maps "1" to the
            // blue square and "0" to the grey one.
            if (e.ColumnIndex == 1)
            {               
                var valor = e.Value as string;
                if (valor == null)
                {
                    return;
                } 
                DataGridViewCell cell = Grid[e.ColumnIndex, e.RowIndex];
                // The tooltip is set on the grid cell itself, so it stays after formatting and
                // shows the raw code under the icon.
                cell.ToolTipText = valor;
                switch (valor)
                {
                    case "1": e.Value = ativo; break;
                    case "0": e.Value = inativo; break;
                }              
                return;
            }
            else if (e.ColumnIndex == 2)
            {
                var valor = e.Value as string;
                if (valor == null)
                {
                    return;
                }
                DataGridViewCell cell = Grid[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = valor;
                switch (valor)
                {
                    case "1": e.Value = online; break;
                    case "0": e.Value = offline; break;
                }
                return;
            }
            else if (e.ColumnIndex == 3)
            {
                // Column 3 maps the three product-type codes to the blue, yellow and green
                // triangles.
                var valor = e.Value as string;
                if (valor == null)
                {
                    return;
                }
                DataGridViewCell cell = Grid[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = valor;
                switch (valor)
                {
                    case "NORMAL": e.Value = _Normal; break;
                    case "POSSUI_VALIDADE": e.Value = _PossuiValidade; break;
                    case "EH_KIT": e.Value = _Eh_KIT; break;
                }
                return;
            }
        }
        /// <summary>
        /// Opens the product form in view mode without blocking this one, for the Código of
        /// CurrentRow. The form object is created before the guard, and a Código that is not an
        /// integer throws from int.Parse.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e)
        {
            CadastroDeProduto form = new CadastroDeProduto();
            if (Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK,
                                                            MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                form.Codigo = int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString());
                form.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                form.Show();
            }
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            TipoDeRelatorioProduto frm = new TipoDeRelatorioProduto();

                // The PDF report is built from _DT with an empty first argument.
                new BrasaTec.AcessoADados.Relatorios.RelatoriosPDF().RelatorioDeProdutos_ManutencaoProdutos("",_DT);
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click does whatever the Alterar button does.
            btAlterar_Click(sender, e);
        }

        private void cmbFornecedor_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

        }

        /// <summary>
        /// Enter clears the chosen product and refills the product combo. Because _CodigoProduto is
        /// then 0, CarregarProdutoPorReferencia searches by the typed reference rather than by
        /// code.
        /// </summary>
        private void txtBuscarPor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//Enter
            {
                _CodigoProduto = 0;
                cmbProduto.Text = "";
                cmbProduto.Value = 0;
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto_VTEX(ref cmbProduto);
                CarregarProdutoPorReferencia();
            }
        }

        /// <summary>
        /// Resolves one product and then reloads the list. A product code above 0 is looked up by
        /// code; otherwise the reference box is used. A row found syncs the code, the combo and the
        /// reference box. A lookup that finds nothing clears the product and returns without
        /// reloading. An empty reference clears the product and still reaches CarregarProdutos. Any
        /// exception is swallowed.
        /// </summary>
        private void CarregarProdutoPorReferencia()
        {
            try
            {
                // Every call switches the search mode and its label to Referência.
                cmbBucarPor.Value = "Referência";
                lblBuscarPor.Text = "Referência";
                DataRow dr = null;
                if (_CodigoProduto > 0)
                {
                    new AcessoADados.Produto().RetornaroProdutoPorCodigo_Basico(_CodigoProduto, ref dr);
                    if (dr != null)
                    {
                        // The reference box is rewritten with the stored reference of the product
                        // found, so it always shows the value that matched.
                        _CodigoProduto = int.Parse(dr["pro_codigo_IN"].ToString());
                        cmbProduto.Value = int.Parse(dr["pro_codigo_IN"].ToString());
                        cmbProduto.Text = dr["pro_descricao_VC"].ToString();
                        txtBuscarPor.Text = dr["pro_referencia_CH"].ToString();
                    }
                    else
                    {
                        _CodigoProduto = 0;
                        cmbProduto.Value = 0;
                        cmbProduto.Text = "";
                        return;
                    }
                }
                else
                {
                    if(txtBuscarPor.Text == "")
                    {
                        cmbProduto.Text = "";
                        _CodigoProduto = 0;
                    }
                    else
                    {
                        // Only the typed text varies here; the remaining arguments are fixed.
                        new AcessoADados.Produto().RetornaroProdutoPorReferencia(txtBuscarPor.Text, ref dr,"","",false, 0);
                        if (dr != null)
                        {
                            _CodigoProduto = int.Parse(dr["pro_codigo_IN"].ToString());
                            cmbProduto.Value = int.Parse(dr["pro_codigo_IN"].ToString());
                            cmbProduto.Text = dr["pro_descricao_VC"].ToString();
                            txtBuscarPor.Text = dr["pro_referencia_CH"].ToString();
                        }
                        else
                        {
                            _CodigoProduto = 0;
                            cmbProduto.Value = 0;
                            cmbProduto.Text = "";
                            return;
                        }
                    }
                    
                }
                CarregarProdutos();
            }
            catch
            {

            }
        }

        /// <summary>
        /// An emptied box clears the product first, so the lookup below takes the empty-reference
        /// path. When the box has text and a product code is already set, the lookup goes by that
        /// code and the box is rewritten with that product's reference.
        /// </summary>
        private void txtReferencia_Validated(object sender, EventArgs e)
        {
            if(txtBuscarPor.Text == "")
            {
                _CodigoProduto = 0;
                cmbProduto.Text = "";
            }
            CarregarProdutoPorReferencia();

        }

        /// <summary>
        /// Needs the ALTERAR permission on FICHA_TECNICA and opens the sheet modally for the
        /// current row. The mode comes from the raw value of column 2, not its icon: exactly "NÃO"
        /// opens for insertion, and anything else opens for alteration.
        /// </summary>
        private void btFichaTecnica_Click(object sender, EventArgs e)
        {
            CadastroFichaTecnica form = new CadastroFichaTecnica();
            if (new Usuario().VerificaPermissao("FICHA_TECNICA", "ALTERAR", true))
            {
                if (Grid.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    form.Codigo = int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString());
                    form.Acao = Grid.CurrentRow.Cells[2].Value.ToString() == "NÃO" ? Util_Ambiente.Enu_AcaoForm.Acao_Inserir : Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                    form.ShowDialog();
                }
            }
        }

        private void chkSomenteAtivos_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking the box reloads the list at once.
            CarregarProdutos();
        }

        /// <summary>
        /// Reacts only to link columns. The cell text is wrapped in quotes so a URL containing
        /// spaces reaches the started process as one argument, and an environment variable is set
        /// for this process before the start.
        /// </summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Grid.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
            {
                Environment.SetEnvironmentVariable("DOTNETBROWSER_BIN_DIR", @"C:\Program Files\Google\Chrome\Application\chrome");
                string url = Grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                System.Diagnostics.Process.Start("xdg-open", "\"" + url + "\"");
            }
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Every selection change refreshes the detail panel, so it can run many times during
        /// loading; the _CarregandoDados check inside keeps that quiet.
        /// </summary>
        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            CarregaTabInfomacaoProduto();
        }

        /// <summary>
        /// Fills the detail tabs for the current row. Every page is put back first, and those
        /// that don't apply to this product are removed. Any exception, such as a null or
        /// non-numeric cell, silently skips every step after it.
        /// </summary>
        private void CarregaTabInfomacaoProduto()
        {
            try
            {
                // While a grid is being filled, nothing is refreshed.
                if (_CarregandoDados) return;

                // With the details box unticked, the group is hidden and no data is loaded.
                if (!chkExibirDetalhes.Checked)
                {
                    grpDetalhes.Visible = false;
                    return;
                }
                else
                {
                    grpDetalhes.Visible = true;
                }

                // The open tab is remembered, and all four pages are put back in a fixed order so
                // the removals below always start from the full set. The remembered tab is then
                // reselected.
                TabPage aberta = tabInfoSkus.SelectedTab;
                tabInfoSkus.TabPages.Clear();
                tabInfoSkus.TabPages.AddRange(new TabPage[] { tabVariacoesPreco, tabEstoques, tabTabPreco, tabImagem });
                if (aberta != null) tabInfoSkus.SelectedTab = aberta;

                // Variations need two checks to agree: the row's SKU count above 1 and the
                // database count for the product above 1. For example, a row showing 3 while the
                // database returns 1 removes the page, and a load that yields no price rows
                // removes it too.
                if (int.Parse(Grid.CurrentRow.Cells["PossuiVariosSkus"].Value.ToString()) > 1)
                {
                    AcessoADados.Produto dadosProd = new AcessoADados.Produto();
                    if (dadosProd.RetornaQtdPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString())) > 1)
                    {
                        CarregarPrecosPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()));
                        if (GridPrecos.Rows.Count == 0) tabInfoSkus.TabPages.Remove(tabVariacoesPreco);
                    }
                    else
                    {
                        tabInfoSkus.TabPages.Remove(tabVariacoesPreco);
                    }
                }
                else
                {
                    tabInfoSkus.TabPages.Remove(tabVariacoesPreco);
                }

                // Stock per warehouse appears only when _PossuiVariosArmazens is set and the
                // product has at least one SKU row.
                if (_PossuiVariosArmazens)
                {
                    CarregarEstoquesPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()));
                    if (GridEstoque.Rows.Count == 0) tabInfoSkus.TabPages.Remove(tabEstoques);
                }
                else
                {
                    tabInfoSkus.TabPages.Remove(tabEstoques);
                }

                if (_TrabalhaComTabelaDePreco)
                {
                    // The row's cost is parsed after "R$" is removed and given to every
                    // price-table row as the base for its margin.
                    CarregaTabelaPrecoProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()), double.Parse(Grid.CurrentRow.Cells["Custo"].Value.ToString().Replace("R$", "")));
                    if (GridTabPreco.Rows.Count == 0) tabInfoSkus.TabPages.Remove(tabTabPreco);
                }
                else
                {
                    tabInfoSkus.TabPages.Remove(tabTabPreco);
                }
                // Only the image tab is loaded here when it is current. The variations and
                // price-table tabs are refreshed by tabInfoSkus_SelectedIndexChanged when they are
                // chosen.
                if(tabInfoSkus.SelectedTab == tabImagem)
                {
                    CarregaImagem();
                }
                    // Repeats the opening check so the group ends matching the box after the
                    // loaders have run.
                    if (!chkExibirDetalhes.Checked)
                {
                    grpDetalhes.Visible = false;
                 
                }
                else
                {
                  
                    grpDetalhes.Visible = true;
                }
            }
            catch
            {
            }
        }

        private void cmbProduto_Leave(object sender, EventArgs e)
        {
        }

        private void groupBox9_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Margin over cost as a fraction, for every row. For example, Venda 15 and Custo 10 give a
        /// difference of 5.00, 5 × 100 / 10 = 50.00, stored as 0.5 and shown as 50 %. A cost of
        /// zero or below stores 1, shown as 100 %. A row that fails to parse ends the loop in the
        /// empty catch, and rows before it keep their new margin.
        /// </summary>
        private void CalcularPercentualGanho()
        {
            try
            {
                if (_CarregandoDados) return;

                foreach (DataGridViewRow r in Grid.Rows)
                {
                    // "R$" is removed and the rest is parsed with the current culture; leading
                    // spaces are accepted by double.Parse.
                    double vlrPrecoDe = double.Parse(r.Cells["Venda"].Value.ToString().Replace("R$", ""));
                    double vlrCusto = double.Parse(r.Cells["Custo"].Value.ToString().Replace("R$", ""));
                    if (vlrCusto > 0)
                    {
                        double vVunitarioMenosCEntrada = Math.Round((vlrPrecoDe - vlrCusto), 2);
                        double VUnitarioMenosCEntradaPorCentoCustoCentoPorCento = Math.Round((vVunitarioMenosCEntrada * 100) / vlrCusto, 2);
                        // The result is stored as a double so the column's "p" format applies to
                        // it.
                        r.Cells["Margem L."].Value = Convert.ToDouble((VUnitarioMenosCEntradaPorCentoCustoCentoPorCento / 100).ToString());
                    }
                    else
                    {
                        r.Cells["Margem L."].Value = Convert.ToDouble(1);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same calculation for the price-table grid, but only while its tab is selected. When
        /// CarregaTabelaPrecoProduto runs with another tab open, margins stay at 0 until the tab is
        /// chosen and tabInfoSkus_SelectedIndexChanged calls this again.
        /// </summary>
        private void CalcularPercentualGanhoTabPreco()
        {
            try
            {
                if (_CarregandoDados) return;
                if(tabInfoSkus.SelectedTab == tabTabPreco)
                {
                    foreach (DataGridViewRow r in GridTabPreco.Rows)
                    {
                        double vlrPrecoDe = double.Parse(r.Cells["Preço"].Value.ToString().Replace("R$", ""));
                        double vlrCusto = double.Parse(r.Cells["Custo"].Value.ToString().Replace("R$", ""));
                        if (vlrCusto > 0)
                        {
                            double vVunitarioMenosCEntrada = Math.Round((vlrPrecoDe - vlrCusto), 2);
                            double VUnitarioMenosCEntradaPorCentoCustoCentoPorCento = Math.Round((vVunitarioMenosCEntrada * 100) / vlrCusto, 2);
                            r.Cells["Margem L."].Value = VUnitarioMenosCEntradaPorCentoCustoCentoPorCento / 100;
                        }
                        else
                        {
                            r.Cells["Margem L."].Value = Convert.ToDouble(1);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the tick of every row to match the box. The resulting value changes reach
        /// Grid_CellValueChanged, which ignores column 0.
        /// </summary>
        private void chkMarcarTodos_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (DataGridViewRow l in Grid.Rows)
            {
                l.Cells[0].Value = chkMarcarTodos.Checked;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A first pass checks that at least one row is ticked, and a second pass saves each ticked
        /// row. Any parse or save failure stops the loop and shows its message. Rows saved before
        /// that point stay saved, and the rest are not sent.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                bool ProdutoMarcado = false;
                foreach (DataGridViewRow l in Grid.Rows)
                {
                    if (bool.Parse(l.Cells[0].Value.ToString()))
                    {
                        ProdutoMarcado = true;
                    }
                }

                if(!ProdutoMarcado)
                {
                    MessageBox.Show("É necessário marcar o produto para atualização.", "Alteração de Produtos", MessageBoxButtons.OK, 
                                                                                        MessageBoxIcon.Information);
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                foreach (DataGridViewRow l in Grid.Rows)
                {
                    if(bool.Parse(l.Cells[0].Value.ToString()))
                    {
                        // Null price, sale and cost cells are sent as 0, and so is a null Est.
                        // Mínimo. The dimension and loyalty cells are parsed as they are, and the
                        // real dimensions go height, width, length, then weight.
                        new AcessoADados.Produto().AtualizarProdutoVTEX(int.Parse(l.Cells["Código"].Value.ToString()),
                                                           l.Cells["R$ De"].Value == null ? 0 : double.Parse(l.Cells["R$ De"].Value.ToString().Replace("R$", "")),
                                                           l.Cells["Venda"].Value == null ? 0 : double.Parse(l.Cells["Venda"].Value.ToString().Replace("R$", "")),
                                                           l.Cells["Custo"].Value == null ? 0 : double.Parse(l.Cells["Custo"].Value.ToString().Replace("R$", "")),
                                                           double.Parse(l.Cells["Peso (g)"].Value.ToString()),
                                                           double.Parse(l.Cells["Largura (cm)"].Value.ToString()),
                                                           double.Parse(l.Cells["Altura (cm)"].Value.ToString()),
                                                           double.Parse(l.Cells["Comprim. (cm)"].Value.ToString()),
                                                           double.Parse(l.Cells["Fidelidade"].Value.ToString().Replace("R$", "")),
                                                           tooUsuario.Text, double.Parse(l.Cells["Altura (cm) Real"].Value.ToString()),double.Parse(l.Cells["Largura (cm) Real"].Value.ToString()),
                                                           double.Parse(l.Cells["Comprim. (cm) Real"].Value.ToString()), double.Parse(l.Cells["Peso (g) Real"].Value.ToString())
                                                           ,l.Cells["Est. Mínimo"].Value == null ? 0 : int.Parse(l.Cells["Est. Mínimo"].Value.ToString()));
                        // When the global value for code 3050 is exactly "1", each saved product
                        // also has its payment-form prices refreshed. The setting is read again
                        // for every row.
                        if (new Global().RetornarValorPorCodigo(3050) == "1")
                            new FormaDePagamento().Incluir_Atualizar_Preco_FormadePagamento_Por_Produto(int.Parse(l.Cells["Código"].Value.ToString()));
                    }
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("Alteração realizada com sucesso.", "Alteração de Produtos", MessageBoxButtons.OK,
                                                                                        MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// _blnAlterou is set by Enter and cleared by any other key. CurrentCellChanged and
        /// RowValidating clear it too, so Grid_Validated recomputes margins only if Enter was the
        /// last thing to happen before the grid lost focus.
        /// </summary>
        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            _blnAlterou = false;
            if (e.KeyChar == 13)//enter
            {
                _blnAlterou = true;
            }
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_blnAlterou)
            {
                _blnAlterou = false;
            }
        }

        private void Grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if(_blnAlterou)
            {
                _blnAlterou = false;
            }
        }

        private void Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if(_blnAlterou)
            {
            }
        }

        private void Grid_Validated(object sender, EventArgs e)
        {
            if (_blnAlterou)
            {
                // Runs when the grid has been validated after losing focus.
                CalcularPercentualGanho();
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Starting to edit any cell except the tick box ticks the row, so the edited product is
        /// included in the batch edits and in the save.
        /// </summary>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex != 0)
                Grid.CurrentRow.Cells[0].Value = true;
        }

        /// <summary>
        /// Writes the typed text into Peso (g) of every ticked row. The text is parsed only at save
        /// time, so an empty or invalid box makes button2_Click fail on the first such row.
        /// </summary>
        private void btAtualizarPeso_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow l in Grid.Rows)
            {
                if (bool.Parse(l.Cells[0].Value.ToString()))
                {
                    l.Cells["Peso (g)"].Value = txtPeso.Text;
                }
            }
        }

        private void btLargura_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow l in Grid.Rows)
            {
                if (bool.Parse(l.Cells[0].Value.ToString()))
                {
                    l.Cells["Largura (cm)"].Value = txtLargura.Text;
                }
            }
        }

        private void txtDoPreco_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #region Detalhes do produto: estoque por armazém e tabela de preço

        /// <summary>
        /// One row a SKU (colour and size), one column a warehouse of _DTArmazem, and the total.
        /// </summary>
        private void CriarGridEstoque()
        {
            // Columns are rebuilt from _DTArmazem, so this must run before
            // CarregarEstoquesPorProduto addresses warehouse columns by code.
            GridEstoque.Columns.Clear();
            GridEstoque.AllowUserToAddRows = false;
            GridEstoque.AllowUserToDeleteRows = false;
            GridEstoque.ReadOnly = true;
            GridEstoque.Columns.Add("Cor", "Cor");
            GridEstoque.Columns.Add("Tamanho", "Tamanho");
            // Each warehouse column is named by its code so balances can be placed by
            // arm_codigo_IN, and its header is the warehouse description.
            foreach (DataRow armazem in _DTArmazem.Rows)
                GridEstoque.Columns.Add(armazem["arm_codigo_IN"].ToString(), armazem["arm_descricao_VC"].ToString());
            GridEstoque.Columns.Add("Total", "Total");
            // Everything after colour and size, meaning the warehouses and Total, is centred.
            foreach (DataGridViewColumn c in GridEstoque.Columns)
                if (c.Index > 1) c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>The stock balance of each SKU of the product in each warehouse.</summary>
        private void CarregarEstoquesPorProduto(int pProduto)
        {
            // Rows are cleared on each call, so the grid shows only the product just loaded.
            GridEstoque.Rows.Clear();
            DataTable dt = new DataTable();
            new AcessoADados.Estoque().RetornarSaldosPorProduto(pProduto, ref dt);
            // One grid row for each distinct SKU code, colour and size found in the balance rows.
            foreach (DataRow sku in dt.DefaultView.ToTable(true, "pct_codigo_IN", "cor_descricao_VC", "tam_abreviatura_VC").Rows)
            {
                int linha = GridEstoque.Rows.Add();
                GridEstoque.Rows[linha].Cells["Cor"].Value = sku["cor_descricao_VC"].ToString();
                GridEstoque.Rows[linha].Cells["Tamanho"].Value = sku["tam_abreviatura_VC"].ToString();
                double total = 0;
                // For example, a SKU with 5 in a warehouse that has a column and 3 in one that has
                // none shows 5 under that warehouse and 8 in Total: every balance counts toward
                // the total even when it has no column.
                foreach (DataRow saldo in dt.Select("pct_codigo_IN = " + sku["pct_codigo_IN"]))
                {
                    double valor = double.Parse(saldo["saldo"].ToString());
                    if (GridEstoque.Columns.Contains(saldo["arm_codigo_IN"].ToString()))
                        GridEstoque.Rows[linha].Cells[saldo["arm_codigo_IN"].ToString()].Value = valor;
                    total += valor;
                }
                GridEstoque.Rows[linha].Cells["Total"].Value = total;
            }
        }

        /// <summary>
        /// The product's price in each price table, beside its cost and margin; the price is
        /// edited in the grid and saved as it changes.
        /// </summary>
        private void CarregaTabelaPrecoProduto(int pProduto, double pCusto)
        {
            // The flag stops GridTabPreco_CellValueChanged from saving while rows are added, and
            // the finally clears it even if loading throws.
            _CarregandoDados = true;
            try
            {
                GridTabPreco.Columns.Clear();
                GridTabPreco.AllowUserToAddRows = false;
                GridTabPreco.AllowUserToDeleteRows = false;
                GridTabPreco.Columns.Add("Código", "Código");
                GridTabPreco.Columns.Add("Tabela", "Tabela");
                GridTabPreco.Columns.Add("Preço", "Preço");
                GridTabPreco.Columns.Add("Custo", "Custo");
                GridTabPreco.Columns.Add("Margem L.", "Margem L.");
                GridTabPreco.Columns["Código"].Visible = false;
                GridTabPreco.Columns["Preço"].DefaultCellStyle.Format = "c";
                GridTabPreco.Columns["Preço"].DefaultCellStyle.BackColor = Color.Yellow;
                GridTabPreco.Columns["Custo"].DefaultCellStyle.Format = "c";
                GridTabPreco.Columns["Margem L."].DefaultCellStyle.Format = "p";
                // Only Preço can be edited; the code, table name, cost and margin are read-only.
                foreach (DataGridViewColumn c in GridTabPreco.Columns) c.ReadOnly = c.Name != "Preço";

                DataTable dt = new DataTable();
                new AcessoADados.Produto().RetornaTabelasDePrecoPorProduto(pProduto, ref dt);
                foreach (DataRow r in dt.Rows)
                    GridTabPreco.Rows.Add(int.Parse(r["tpr_codigo_IN"].ToString()), r["tpr_descricao_VC"].ToString(), double.Parse(r["preco"].ToString()), pCusto, 0d);
            }
            finally
            {
                _CarregandoDados = false;
            }
            // Runs after the flag is cleared, because the calculation returns at once while
            // _CarregandoDados is set.
            CalcularPercentualGanhoTabPreco();
        }

        private void GridTabPreco_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only real edits to Preço are saved: changes made during loading, header-row events
            // and other columns are ignored.
            if (_CarregandoDados || e.RowIndex < 0 || GridTabPreco.Columns[e.ColumnIndex].Name != "Preço") return;
            try
            {
                DataGridViewRow r = GridTabPreco.Rows[e.RowIndex];
                // The price is saved at once under the price-table code and the product of the
                // main grid's current row. On failure the message is shown and the cell keeps the
                // typed value.
                new AcessoADados.Produto().AlterarPrecoTabelaDePreco(int.Parse(r.Cells["Código"].Value.ToString()), int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()),
                                                        double.Parse(r.Cells["Preço"].Value.ToString().Replace("R$", "")));
                CalcularPercentualGanhoTabPreco();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void GridPrecos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>A tab shown for the current product loads what it holds.</summary>
        private void tabInfoSkus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing loads while data is being filled or when the main grid has no current row.
            if (_CarregandoDados || Grid.CurrentRow == null) return;
            if (tabInfoSkus.SelectedTab == tabImagem)
                CarregaImagem();
            else if (tabInfoSkus.SelectedTab == tabVariacoesPreco)
                CarregarPrecosPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()));
            else if (tabInfoSkus.SelectedTab == tabTabPreco)
                CalcularPercentualGanhoTabPreco();
        }

        private void btFechaFrame_Click(object sender, EventArgs e)
        {
            // Hides the detail group until the next refresh shows it again.
            grpDetalhes.Visible = false;
        }
        #endregion

        #region Alterações em lote nas linhas marcadas

        /// <summary>The value goes as typed into the column of every marked row, as btAtualizarPeso does.</summary>
        private void AtualizarMarcados(string pColuna, string pValor)
        {
            // A ticked cell is required in every row: a null tick value throws from bool.Parse.
            foreach (DataGridViewRow l in Grid.Rows)
                if (bool.Parse(l.Cells[0].Value.ToString()))
                    l.Cells[pColuna].Value = pValor;
        }

        private void btAltura_Click(object sender, EventArgs e)
        {
            AtualizarMarcados("Altura (cm)", txtAltura.Text);
        }

        private void btComprimento_Click(object sender, EventArgs e)
        {
            AtualizarMarcados("Comprim. (cm)", txtComprimento.Text);
        }

        /// <summary>The loyalty value of each marked row is this percentage of its sale price.</summary>
        private void btValorFidelidade_Click(object sender, EventArgs e)
        {
            // For example, 5 % of a Venda of 40.00 gives 2.00, written as currency text. The save
            // removes "R$" before parsing it, and an invalid percentage throws before any row is
            // touched.
            double percentual = double.Parse(txtPercentualValorFidelidade.Text);
            foreach (DataGridViewRow l in Grid.Rows)
                if (bool.Parse(l.Cells[0].Value.ToString()))
                    l.Cells["Fidelidade"].Value = string.Format("{0:C}", Math.Round(double.Parse(l.Cells["Venda"].Value.ToString().Replace("R$", "")) * percentual / 100, 2));
        }

        /// <summary>Raises (Acréscimo) or lowers (Desconto) the sale price of each marked row by the percentage.</summary>
        private void btAcrescimoPreco_Click(object sender, EventArgs e)
        {
            if (!optAcrescimo.Checked && !optDesconto.Checked) return;
            // For example, Acréscimo with 10 gives a factor of 1.1, so a Venda of 20 becomes
            // 22.00, while Desconto with 10 gives 0.9 and 18.00. With neither option chosen,
            // nothing changes.
            double fator = 1 + (optAcrescimo.Checked ? 1 : -1) * double.Parse(txtPercentualAcrescimoPreco.Text) / 100;
            foreach (DataGridViewRow l in Grid.Rows)
                if (bool.Parse(l.Cells[0].Value.ToString()))
                    l.Cells["Venda"].Value = Math.Round(double.Parse(l.Cells["Venda"].Value.ToString().Replace("R$", "")) * fator, 2);
            // Margins are recalculated for the whole grid once all prices have changed.
            CalcularPercentualGanho();
        }

        /// <summary>A changed sale price or cost recalculates the margins.</summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes during loading and on the header row are ignored, and only sale price or
            // cost triggers the whole-grid margin recalculation.
            if (_CarregandoDados || e.RowIndex < 0) return;
            if (Grid.Columns[e.ColumnIndex].Name == "Venda" || Grid.Columns[e.ColumnIndex].Name == "Custo")
                CalcularPercentualGanho();
        }

        private void Grid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor paint before the export starts. A failure only restores the
                // cursor, and no message is shown.
                Application.DoEvents();
                new BrasaTec.Forms.Utils.UtilForms().DataGridViewerParaExcel(this.Grid, false);
                this.Cursor = Cursors.Default;
            }
            catch
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btConsultarPedidosReservados_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Filtros

        /// <summary>Digits, one decimal comma (a point becomes it), Enter and Backspace, as txtLimiteRegistros takes.</summary>
        private void FiltrarTeclaNumerica(TextBox pCaixa, KeyPressEventArgs e)
        {
            // Accepts character codes 48–57 (digits), 44 comma, 46 point, 13 Enter and 8
            // Backspace; every other key becomes the null character. A point or comma becomes a
            // comma, and is itself nulled when the box already holds one. For example, "12" then
            // "." gives "12,", and a further "," is dropped.
            if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)44 && e.KeyChar != (char)46 && e.KeyChar != (char)13 && e.KeyChar != (char)8)
                e.KeyChar = (char)0;
            else if (e.KeyChar == (char)46 || e.KeyChar == (char)44)
                e.KeyChar = pCaixa.Text.Contains(',') ? (char)0 : (char)44;
        }

        private void txtPeso_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtPeso, e); }
        private void txtLargura_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtLargura, e); }
        private void txtComprimento_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtComprimento, e); }
        private void txtPercentualValorFidelidade_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtPercentualValorFidelidade, e); }
        private void txtDoPreco_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtDoPreco, e); }
        private void txtAtePreco_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtAtePreco, e); }
        private void txtDoCusto_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtDoCusto, e); }
        private void txtAteCusto_KeyPress(object sender, KeyPressEventArgs e) { FiltrarTeclaNumerica(txtAteCusto, e); }

        /// <summary>A money box shows its number alone while typed in, and the currency when left.</summary>
        private void EntrarValor(TextBox pCaixa)
        {
            // Removes the currency symbol and selects all, so typing replaces the number.
            pCaixa.Text = pCaixa.Text.Replace("R$", "").Trim();
            pCaixa.SelectAll();
        }

        private void SairValor(TextBox pCaixa)
        {
            double valor;
            // Text that does not parse becomes 0. In a culture whose currency symbol is R$, typing
            // 12,5 shows R$ 12,50.
            pCaixa.Text = string.Format("{0:C}", double.TryParse(pCaixa.Text.Replace("R$", ""), out valor) ? valor : 0);
        }

        private void txtDoPreco_Enter(object sender, EventArgs e) { EntrarValor(txtDoPreco); }
        private void txtAtePreco_Enter(object sender, EventArgs e) { EntrarValor(txtAtePreco); }
        private void txtDoCusto_Enter(object sender, EventArgs e) { EntrarValor(txtDoCusto); }
        private void txtAteCusto_Enter(object sender, EventArgs e) { EntrarValor(txtAteCusto); }
        private void txtDoPreco_Leave(object sender, EventArgs e) { SairValor(txtDoPreco); }
        private void txtAtePreco_Leave(object sender, EventArgs e) { SairValor(txtAtePreco); }
        private void txtDoCusto_Leave(object sender, EventArgs e) { SairValor(txtDoCusto); }
        private void txtAteCusto_Leave(object sender, EventArgs e) { SairValor(txtAteCusto); }

        private void chkPrecoVenda_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment enables or disables both range boxes and their labels
            // together with the tick box.
            txtDoPreco.Enabled = lblDoPreco.Enabled = txtAtePreco.Enabled = lblAtePreco.Enabled = chkPrecoVenda.Checked;
        }

        private void chkCusto_CheckedChanged(object sender, EventArgs e)
        {
            txtDoCusto.Enabled = lblDoCusto.Enabled = txtAteCusto.Enabled = lblAteCusto.Enabled = chkCusto.Checked;
        }

        /// <summary>The supplier's code typed and Enter choose it in the combo.</summary>
        private void txtCodFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter picks the supplier whose code was typed, and an empty box clears the combo.
            // Other keys are limited to digits and Backspace.
            if (e.KeyChar == (char)13)
                cmbFornecedor.Value = txtCodFornecedor.Text == "" ? null : (object)int.Parse(txtCodFornecedor.Text);
            else if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
                e.KeyChar = (char)0;
        }

        /// <summary>The supplier chosen in the combo is the one the list filters by.</summary>
        private void cmbFornecedor_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            // Selecting in the combo writes its value back into the code box, keeping the two in
            // step.
            if (cmbFornecedor.Value != null) txtCodFornecedor.Text = cmbFornecedor.Value.ToString();
        }

        private void cmbFornecedor_AfterDropDown(object sender, EventArgs e)
        {
        }

        private void cmbFornecedor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>A supplier combo emptied and left with Enter drops the supplier filter.</summary>
        private void cmbFornecedor_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 && cmbFornecedor.Text == "") txtCodFornecedor.Text = "";
        }

        /// <summary>Enter in the product name (with % as wildcard) lists the products.</summary>
        private void cmbProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) CarregarProdutos();
        }

        /// <summary>The category is picked in the category tree.</summary>
        private void btBuscarCategoria_Click(object sender, EventArgs e)
        {
            // The picker is modal. Confirming sets the category and resets the subcategory to 0,
            // while cancelling leaves the previous filter in place.
            BuscaDeCategoria frm = new BuscaDeCategoria();
            frm.ShowDialog();
            if (frm.Confirmou)
            {
                _CodigoCategoria = frm.Categoria;
                _CodigoSubCategoria = 0;
                txtDescricaoCategoria.Text = frm.Descricao;
            }
        }

        /// <summary>Enter on an emptied category box drops the category filter.</summary>
        private void txtDescricaoCategoria_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the codes are reset; the emptied box already shows no category.
            if (e.KeyChar == (char)13 && txtDescricaoCategoria.Text == "")
            {
                _CodigoCategoria = 0;
                _CodigoSubCategoria = 0;
            }
        }

        private void cmbBucarPor_AfterCloseUp(object sender, EventArgs e)
        {
            // The label follows the chosen search mode, falling back to "Buscar Por" when none is
            // chosen.
            lblBuscarPor.Text = cmbBucarPor.Text == "" ? "Buscar Por" : cmbBucarPor.Text;
        }
        #endregion
    }
}

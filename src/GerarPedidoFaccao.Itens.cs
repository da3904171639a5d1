/*
 * Sets up and maintains the item grid of an order form: it builds the grid's columns, validates
 * the entry fields and adds or merges item rows, and recomputes per-row and order-wide quantities
 * and currency totals. It also re-checks every row's reference, color and size against the
 * product, color and size records. The grid is the shared state: later steps read and write cells
 * by the column names that CriarGridProduto assigns, so it must run before any row is added or
 * totaled. The product code chosen in the entry fields is held in _pCodigoProduto, which is reset
 * to 0 after each item is handled. Any change to the grid (adding, merging or deleting a row) is
 * followed by CalculaTotalPedido, which rewrites the derived cells, the summary text boxes and,
 * when a payment condition is chosen, the installments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.AcessoADados;
using System.Data.SqlClient;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    public partial class GerarPedidoFaccao : Form
    {
        #region "Métodos"



        /// <summary>
        /// Rebuilds the grid from scratch, so calling it again discards every existing column and
        /// row. The positional comments in the column array must stay in step with the names below
        /// and with the 23 values passed to Rows.Add in IncluirProdutoMatPrimaPedido.
        /// </summary>
        private void CriarGridProduto()
        {
            GridProduto.Columns.Clear();
            try
            {
                // Loads the four status images into form fields that the CellFormatting handler
                // reads. If any resource fails to load, the method returns before adding columns
                // and leaves the grid with none, so every later lookup by column name would fail.
                quadradoverde = new Bitmap(BrasaTec.Properties.Resources.quadradoverde);
                quadradoamarela = new Bitmap(BrasaTec.Properties.Resources.quadradoamarelo);
                quadradovermelha = new Bitmap(BrasaTec.Properties.Resources.quadradovermelho);
                quadradoazul = new Bitmap(BrasaTec.Properties.Resources.quadradoazul);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            GridProduto.AllowUserToAddRows = false;
            GridProduto.Columns.AddRange(new DataGridViewColumn[]
			{
                #region Adicionar as Colunas
				
                new DataGridViewImageColumn(), // Status
				new DataGridViewCheckBoxColumn(), // Movimenta Estoque
				new DataGridViewTextBoxColumn(), // Código Produto
				new DataGridViewTextBoxColumn(), // Referência 
				new DataGridViewTextBoxColumn(), // Descrição
				new DataGridViewTextBoxColumn(), // Cor
                new DataGridViewTextBoxColumn(), // Tamanho
                new DataGridViewTextBoxColumn(), // Preco
                new DataGridViewTextBoxColumn(), // Qtd.
                new DataGridViewTextBoxColumn(), // Total
                new DataGridViewTextBoxColumn(), // Entr.Parcial
                new DataGridViewTextBoxColumn(), // 1ª Qtd
                new DataGridViewTextBoxColumn(), // 2ª Qtd
                new DataGridViewTextBoxColumn(), // 3ª Qtd
                new DataGridViewTextBoxColumn(), // 1ª Escolha
                new DataGridViewTextBoxColumn(), // 2ª Escolha
                new DataGridViewTextBoxColumn(), // 3ª Escolha
                new DataGridViewTextBoxColumn(), // Qtd Entregue
                new DataGridViewTextBoxColumn(), // Valor Entregue
                new DataGridViewTextBoxColumn(), // Qtd Pendente
                new DataGridViewTextBoxColumn(), // Valor Pendente
                new DataGridViewTextBoxColumn(), // Codigo Cor
                new DataGridViewTextBoxColumn() // Codigo Tamanho

				#endregion
			});
            #region Nomeando as Colunas
            // These names are the keys that every other method uses to reach cells, so renaming
            // one breaks those lookups. Lookups by name ignore case, which is why "codigocor" and
            // "COR" elsewhere still find "CodigoCor" and "Cor".
            GridProduto.Columns[0].Name = "";
            GridProduto.Columns[1].Name = "Mov.Est.";
            GridProduto.Columns[2].Name = "Produto";
            GridProduto.Columns[3].Name = "Ref.";
            GridProduto.Columns[4].Name = "Nome do Produto";
            GridProduto.Columns[5].Name = "Cor";
            GridProduto.Columns[6].Name = "Tam.";
            GridProduto.Columns[7].Name = "Preço";
            GridProduto.Columns[8].Name = "Qtd.";
            GridProduto.Columns[9].Name = "Valor Total";
            GridProduto.Columns[10].Name = "Entr. Parcial";
            GridProduto.Columns[11].Name = "Qtd. 1ª";
            GridProduto.Columns[12].Name = "Qtd. 2ª";
            GridProduto.Columns[13].Name = "Qtd. 3ª";
            GridProduto.Columns[14].Name = "Valor 1ª";
            GridProduto.Columns[15].Name = "Valor 2ª";
            GridProduto.Columns[16].Name = "Valor 3ª";
            GridProduto.Columns[17].Name = "Qtd. Entregue";
            GridProduto.Columns[18].Name = "Valor Entregue";
            GridProduto.Columns[19].Name = "Qtd. Pendente";
            GridProduto.Columns[20].Name = "Valor Pendente";
            GridProduto.Columns[21].Name = "CodigoCor";
            GridProduto.Columns[22].Name = "CodigoTamanho";

            #endregion
            #region Cores e formats das colunas

            // Yellow marks the cells meant for typing (price, quantity and the three choice
            // quantities); the partial-delivery column gets its own color.
            GridProduto.Columns[10].DefaultCellStyle.BackColor = Color.Azure;
            GridProduto.Columns[11].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto.Columns[12].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto.Columns[13].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto.Columns[7].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto.Columns[8].DefaultCellStyle.BackColor = Color.Yellow;

            GridProduto.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            GridProduto.Columns[20].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;

            GridProduto.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProduto.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


            // The product code and the color and size codes are hidden but stay in each row.
            // Duplicate checks and record lookups use them, while the visible columns show only
            // text.
            GridProduto.Columns[2].Visible = false;
            GridProduto.Columns[21].Visible = false;
            GridProduto.Columns[22].Visible = false;

            GridProduto.Columns[0].Width = 25;
            GridProduto.Columns[1].Width = 50;
            GridProduto.Columns[3].Width = 50;
            GridProduto.Columns[4].Width = 250;
            GridProduto.Columns[5].Width = 110;
            GridProduto.Columns[6].Width = 45;
            GridProduto.Columns[7].Width = 60;
            GridProduto.Columns[8].Width = 70;
            GridProduto.Columns[9].Width = 100;
            GridProduto.Columns[10].Width = 100;
            GridProduto.Columns[11].Width = 70;
            GridProduto.Columns[12].Width = 70;
            GridProduto.Columns[13].Width = 70;
            GridProduto.Columns[14].Width = 90;
            GridProduto.Columns[15].Width = 90;
            GridProduto.Columns[16].Width = 100;
            GridProduto.Columns[17].Width = 100;
            GridProduto.Columns[18].Width = 100;
            GridProduto.Columns[19].Width = 100;
            GridProduto.Columns[20].Width = 130;
            GridProduto.Columns[21].Width = 130;
            GridProduto.Columns[22].Width = 130;

            #endregion
            #region Protegendo e liberando as colunas
            // Columns 18 to 22 get no explicit setting here and keep the grid's default of being
            // editable.
            GridProduto.Columns[0].ReadOnly = true;
            GridProduto.Columns[1].ReadOnly = false;
            GridProduto.Columns[2].ReadOnly = true;
            GridProduto.Columns[3].ReadOnly = false;
            GridProduto.Columns[4].ReadOnly = true;
            GridProduto.Columns[5].ReadOnly = false;
            GridProduto.Columns[6].ReadOnly = false;
            GridProduto.Columns[7].ReadOnly = false;
            GridProduto.Columns[8].ReadOnly = false;
            GridProduto.Columns[9].ReadOnly = false;
            GridProduto.Columns[10].ReadOnly = true;
            GridProduto.Columns[11].ReadOnly = false;
            GridProduto.Columns[12].ReadOnly = false;
            GridProduto.Columns[13].ReadOnly = false;
            GridProduto.Columns[14].ReadOnly = true;
            GridProduto.Columns[15].ReadOnly = true;
            GridProduto.Columns[16].ReadOnly = true;
            GridProduto.Columns[17].ReadOnly = true;


            #endregion
            GridProduto.AllowUserToAddRows = false;
            GridProduto.AllowUserToDeleteRows = false;
            GridProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The handler is removed before it is added so that rebuilding the grid more than once
            // leaves exactly one subscription and does not format each cell twice.
            GridProduto.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.GridProduto_MateriaPrima_CellFormatting);
            GridProduto.CellFormatting += new DataGridViewCellFormattingEventHandler(this.GridProduto_MateriaPrima_CellFormatting);
        }

        /// <summary>
        /// Draws the status column as an image. Rows store a plain code in column 0, and this swaps
        /// the displayed value for one of four bitmaps without changing the stored cell value.
        /// </summary>
        private void GridProduto_MateriaPrima_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string valor = e.Value == null ? null : e.Value.ToString();

                // A null value leaves the cell as it is and gets no tooltip.
                if (valor == null) return;

                DataGridViewCell cell = GridProduto[e.ColumnIndex, e.RowIndex];
                // The tooltip shows the raw code, so the underlying value can still be read when
                // the image is drawn.
                cell.ToolTipText = valor;

                // Codes other than "1" to "4" fall through with e.Value unchanged, so the raw text
                // is shown. Rows added by IncluirProdutoMatPrimaPedido start with 1 and so show
                // the green square.
                switch (valor)
                {
                    case "1":
                        e.Value = quadradoverde;
                        break;

                    case "2":
                        e.Value = quadradoamarela;
                        break;

                    case "3":
                        e.Value = quadradovermelha;
                        break;

                    case "4":
                        e.Value = quadradoazul;
                        break;
                }
            }
        }

        /// <summary>
        /// Limits the field to a decimal number: digits, comma, period, Enter and backspace (char
        /// 8) pass through, and any other key is replaced with the null character.
        /// </summary>
        private void txtVolume_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && (!e.KeyChar.Equals((char)8))))
            {
                e.KeyChar = '\0';
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (!txtVolume.Text.Contains(","))
                {
                    e.KeyChar = ',';
                }
                else
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Opens the registration form for a new entry (code 0) as a modal dialog. The combo is
        /// refilled only after the dialog closes, so anything registered there shows up straight
        /// away. The banco and condição handlers below follow the same pattern.
        /// </summary>
        private void btFormaPagamento_Click(object sender, EventArgs e)
        {
            CadastrosBasicos frmFormaPagamento = new CadastrosBasicos();
            frmFormaPagamento.LngCodigo = 0;
            frmFormaPagamento.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_FormaPagamento;
            frmFormaPagamento.ShowDialog();
            new UtilForms().PreencherComboFormaPagamento(ref cmbFormaPagamento, true, "COMPRA");
        }

        private void btCondicaoPagamento_Click(object sender, EventArgs e)
        {
            CadastrosBasicos frmCondicaoPagamento = new CadastrosBasicos();
            frmCondicaoPagamento.LngCodigo = 0;
            frmCondicaoPagamento.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_CondicaoPagamento;
            frmCondicaoPagamento.ShowDialog();
            new UtilForms().PreencherComboCondicaoPagamento(ref cmbCondicaoPagamento, true);
        }

        private void btBanco_Click(object sender, EventArgs e)
        {
            CadastrosBasicos frmBancos = new CadastrosBasicos();
            frmBancos.LngCodigo = 0;
            frmBancos.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_Banco;
            frmBancos.ShowDialog();
            new UtilForms().PreencherComboBanco(ref cmbBanco, true, 0);
        }

        /// <summary>
        /// The confirmation is asked before the current-row check, so the question appears even
        /// when no row is current, and answering Yes then does nothing.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Tem Certeza que deseja excluir esse item?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (result == DialogResult.Yes)
            {
                if (GridProduto.CurrentRow == null) return;
                // Totals are recomputed right after the removal so the summary boxes and
                // installments stop counting the deleted row.
                GridProduto.Rows.Remove(GridProduto.CurrentRow);
                CalculaTotalPedido();
                // The supplier fields, locked when the first item was added, are unlocked only
                // when no row is selected after the removal, for example after the last row has
                // been removed.
                if (GridProduto.SelectedRows.Count == 0)
                {
                    txtFaccao.Enabled = true;
                    cmbFornecedor.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Validates the entry fields, then either merges the entry into an existing row with the
        /// same product, color and size or appends a new row. It finishes by locking the supplier
        /// and recomputing totals. Any parse failure or missing combo value is caught at the bottom
        /// and shown as the exception message.
        /// </summary>
        private void IncluirProdutoMatPrimaPedido()
        {
            try
            {
                if (_pCodigoProduto == 0)
                {
                    MessageBox.Show("Informe o Item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtReferencia.Focus();
                    return;
                }

                if (txtQtd.Text == "")
                {
                    MessageBox.Show("Informe a quantidade do item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtQtd.Focus();
                    return;
                }

                if (txtPrecoCompra.Text == "")
                {
                    MessageBox.Show("Informe o preço unitário de fabricação da peça.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtPrecoCompra.Focus();
                    return;
                }

                // A supplier code of "0" and an empty supplier field are both rejected, with the
                // same message.
                if (txtFaccao.Text == "0")
                {
                    MessageBox.Show("Informe o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtFaccao.Focus();
                    return;
                }

                if (txtFaccao.Text == "")
                {
                    MessageBox.Show("Informe o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtFaccao.Focus();
                    return;
                }

                if (txtPrecoCompra.Text == "0")
                {
                    MessageBox.Show("Informe o preço unitário de fabricação da peça.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtPrecoCompra.Focus();
                    return;
                }

                // Price and quantity are rejected a second time when RetornaSomenteNumeros gives
                // back an empty string for their text.
                if (RetornaSomenteNumeros(txtPrecoCompra.Text) == "")
                {
                    MessageBox.Show("Informe o preço unitário de fabricação da peça.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtPrecoCompra.Focus();
                    return;
                }

                if (RetornaSomenteNumeros(txtQtd.Text) == "")
                {
                    MessageBox.Show("Informe a quantidade do item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtQtd.Focus();
                    return;
                }

                if (txtQtd.Text == "0")
                {
                    MessageBox.Show("Informe a quantidade do item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtQtd.Focus();
                    return;
                }
                // Color and size must both be filled, because their SelectedValue is parsed below
                // for the duplicate check and stored in the hidden code columns.
                if (cmbTamanho.Text == "" || cmbCor.Text == "")
                {
                    MessageBox.Show("Informe a COR e Tamanho Corretamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                // Duplicate detection compares the product code and the hidden color and size
                // codes, not the visible texts. For example, the same product in two sizes gives
                // two separate rows.
                if (GridProduto.RowCount != 0)
                {
                    foreach (DataGridViewRow row in GridProduto.Rows)
                    {
                        if (int.Parse(row.Cells["Produto"].Value.ToString()) == _pCodigoProduto)
                        {
                            if (int.Parse(row.Cells["codigocor"].Value.ToString()) == int.Parse(cmbCor.SelectedValue.ToString()))
                            {
                                if (int.Parse(row.Cells["codigotamanho"].Value.ToString()) == int.Parse(cmbTamanho.SelectedValue.ToString()))
                                {
                                    DialogResult result = MessageBox.Show("Produto já incluído no pedido de facção. Deseja Somar a quantidade? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                    if (result == DialogResult.Yes)
                                    {
                                        // Yes adds the new quantity to the existing row, so rows 5
                                        // plus an entry of 3 give 8. The derived cells of that row
                                        // are rewritten by CalculaTotalPedido.
                                        row.Cells["Qtd."].Value = double.Parse(row.Cells["Qtd."].Value.ToString()) + double.Parse(txtQtd.Text);
                                        LimparCamposProdutoMatPrima();
                                        _pCodigoProduto = 0;
                                        txtReferencia.Focus();
                                        CalculaTotalPedido();
                                        return;
                                    }
                                    else
                                    {
                                        // No discards the entry and keeps the existing row
                                        // unchanged. Both answers clear the entry fields and end
                                        // the method without adding a row.
                                        LimparCamposProdutoMatPrima();
                                        _pCodigoProduto = 0;
                                        txtReferencia.Focus();
                                        CalculaTotalPedido();
                                        return;
                                    }
                                }
                            }


                        }
                    }
                }

                // The 23 values follow the column order: status 1, stock flag on, product code,
                // reference, description, color and size texts, then price. Because the price
                // argument is a string, the C format leaves it as the typed text with the R$
                // characters removed. Total and pending value both start at quantity times price,
                // so 4 × 2,50 gives 10. The delivery quantities start at 0, the per-choice values
                // at "R$ 0,00", and pending quantity equals the ordered quantity. The color and
                // size codes come last.
                GridProduto.Rows.Add(1, true, _pCodigoProduto, txtReferencia.Text, cmbProdutos.Text, cmbCor.Text, cmbTamanho.Text, string.Format("{0:C}", txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), txtQtd.Text, ((double.Parse(txtQtd.Text) * double.Parse(txtPrecoCompra.Text.Replace("R$", "").ToString()))), 0, 0, 0, 0, "R$ 0,00", "R$ 0,00", "R$ 0,00", 0, 0, txtQtd.Text, ((double.Parse(txtQtd.Text) * double.Parse(txtPrecoCompra.Text.Replace("R$", "").ToString()))), cmbCor.SelectedValue.ToString(), cmbTamanho.SelectedValue.ToString());

                // Yes keeps the product and fields filled so another color or size can be entered,
                // with focus moved to the color combo. No resets the product code and clears the
                // fields.
                DialogResult result2 = MessageBox.Show(" Deseja incluir o mesmo produto, com grade diferente? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result2 == DialogResult.Yes)
                {
                    cmbCor.Focus();
                }
                else
                {
                    _pCodigoProduto = 0;
                    LimparCamposProdutoMatPrima();
                    txtReferencia.Focus();
                }

                // Once a row exists, the supplier can no longer change, so every item in the order
                // belongs to one supplier until the grid is emptied again.
                txtFaccao.Enabled = false;
                cmbFornecedor.Enabled = false;
                CalculaTotalPedido();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes every row's derived cells and then the order-wide summary in three passes
        /// over the grid. The first pass writes per-row values as currency text. The second sums
        /// quantities. The third parses the per-choice values back from the text the first pass
        /// wrote, so it depends on the currency format and the number parsing using the same
        /// culture.
        /// </summary>
        private void CalculaTotalPedido()
        {
            double total = 0;
            double qtd = 0;
            double valor1 = 0;
            double valor2 = 0;
            double valor3 = 0;
            double qtda = 0;
            double qtdb = 0;
            double qtdc = 0;
            double valordigitado = 0;
            double qtdentregue = 0;
            double alltotal2 = 0;
            if (GridProduto.RowCount != 0)
            {
                // Per row, delivered quantity is the sum of the three choice quantities, each
                // valued at the row's price. Example: Qtd 10 at 2,50 with 4, 3 and 0 delivered
                // gives 7 delivered worth 17,50, pending 3 worth 7,50, Valor 1ª 10,00 and Valor 2ª
                // 7,50.
                foreach (DataGridViewRow row in GridProduto.Rows)
                {
                    qtd = double.Parse(row.Cells["Qtd."].Value.ToString());
                    valor1 = 0;
                    valor2 = 0;
                    valor3 = 0;
                    alltotal2 = 0;
                    qtda = double.Parse(row.Cells["Qtd. 1ª"].Value.ToString());
                    qtdb = double.Parse(row.Cells["Qtd. 2ª"].Value.ToString());
                    qtdc = double.Parse(row.Cells["Qtd. 3ª"].Value.ToString());
                    qtdentregue = qtda + qtdb + qtdc;
                    // The price cell may hold either plain text or currency text, so the R$ symbol
                    // and any leftover R or $ are removed before parsing.
                    valordigitado = double.Parse(row.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    valor1 += qtda * valordigitado;
                    valor2 += qtdb * valordigitado;
                    valor3 += qtdc * valordigitado;
                    alltotal2 = valor1 + valor2 + valor3;
                    total += qtd * valordigitado;
                    row.Cells["Valor Total"].Value = string.Format("{0:C}", (qtd * valordigitado)).ToString();
                    row.Cells["Valor Entregue"].Value = string.Format("{0:C}", (qtdentregue * valordigitado)).ToString();
                    row.Cells["Qtd. Entregue"].Value = qtdentregue;
                    // Pending is clamped at zero, so a row with more delivered than ordered (12 of
                    // 10) shows 0 pending rather than -2.
                    row.Cells["Qtd. Pendente"].Value = (qtd - qtdentregue) < 0 ? 0 : qtd - qtdentregue;
                    row.Cells["Valor Pendente"].Value = string.Format("{0:C}", (((qtd - qtdentregue) < 0 ? 0 : qtd - qtdentregue) * valordigitado)).ToString();
                    row.Cells["Valor 1ª"].Value = string.Format("{0:C}", (valor1));
                    row.Cells["Valor 2ª"].Value = string.Format("{0:C}", (valor2));
                    row.Cells["Valor 3ª"].Value = string.Format("{0:C}", (valor3));
                }
                qtd = 0;
                qtda = 0;
                qtdb = 0;
                qtdc = 0;
                qtdentregue = 0;
                // The second pass sums the quantity columns across all rows. Delivered is derived
                // afterwards from the three choice totals.
                foreach (DataGridViewRow gridRow in GridProduto.Rows)
                {
                    qtdc += double.Parse(gridRow.Cells["Qtd. 3ª"].Value.ToString());
                    qtdb += double.Parse(gridRow.Cells["Qtd. 2ª"].Value.ToString());
                    qtda += double.Parse(gridRow.Cells["Qtd. 1ª"].Value.ToString());
                    qtd += double.Parse(gridRow.Cells["Qtd."].Value.ToString());

                }
                qtdentregue = qtda + qtdb + qtdc;
                valor1 = 0;
                valor2 = 0;
                valor3 = 0;
                alltotal2 = 0;
                // The per-choice values are read back from the formatted cells written in the
                // first pass, stripping the currency characters before parsing.
                foreach (DataGridViewRow gridRow in GridProduto.Rows)
                {
                    valor3 += double.Parse(gridRow.Cells["Valor 3ª"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    valor2 += double.Parse(gridRow.Cells["Valor 2ª"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    valor1 += double.Parse(gridRow.Cells["Valor 1ª"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                }
                alltotal2 = valor1 + valor2 + valor3;

                txtQtdItens.Text = qtd.ToString();
                txtQtdPriEscolha.Text = qtda.ToString();
                txtQtdSegEscolha.Text = qtdb.ToString();
                txtQtdTerEscolha.Text = qtdc.ToString();
                txtQtdPendente.Text = (qtd - qtdentregue) < 0 ? (0).ToString() : (qtd - qtdentregue).ToString();
                txtQtdEntregue.Text = qtdentregue.ToString();
                txtTotalEntregue.Text = alltotal2.ToString("C");
                txtTotalPedido.Text = total.ToString("C");
                txtTotalPriEscolha.Text = valor1.ToString("C");
                txtTotalSegEscolha.Text = valor2.ToString("C");
                txtTotalTerEscolha.Text = valor3.ToString("C");
                // Pending value is the order total minus the delivered value, clamped at zero like
                // the row values. A 25,00 order with 17,50 delivered shows 7,50.
                txtTotalPendente.Text = (total - alltotal2) < 0 ? (0).ToString("C") : (total - alltotal2).ToString("C");
                valor1 = 0;
                valor2 = 0;
                valor3 = 0;
                total = 0;
                alltotal2 = 0;
                // Installments are regenerated only when a payment condition other than "0" is
                // selected, and they are based on the delivered total rather than the order total.
                // With 17,50 delivered, the installments split 17,50.
                if (cmbCondicaoPagamento.SelectedValue.ToString() != "0")
                {
                    CriarParcelasAutomatico(double.Parse(txtTotalEntregue.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()), GridParcelas);
                }
            }
            else
            {
                // With no rows, every summary box is reset to zero and the installments are left
                // as they were.
                txtTotalTerEscolha.Text = 0.ToString("C");
                txtTotalSegEscolha.Text = 0.ToString("C");
                txtTotalPriEscolha.Text = 0.ToString("C");
                txtTotalPedido.Text = 0.ToString("C");
                txtQtdItens.Text = "0";
                txtTotalPendente.Text = 0.ToString("C");
                txtTotalEntregue.Text = 0.ToString("C");
                txtQtdEntregue.Text = "0";
                txtQtdTerEscolha.Text = "0";
                txtQtdSegEscolha.Text = "0";
                txtQtdPriEscolha.Text = "0";
                txtQtdPendente.Text = "0";
            }
        }

        /// <summary>
        /// An empty reference or "0" clears the product entry and resets _pCodigoProduto, so the
        /// add step will ask for an item. Any other reference is handed to CarregarProduto.
        /// </summary>
        private void txtReferencia_Validated(object sender, EventArgs e)
        {
            if (txtReferencia.Text == "" || txtReferencia.Text == "0")
            {
                _pCodigoProduto = 0;
                txtQtd.Text = "0";
                txtPrecoCompra.Text = "R$ 0,00";
                cmbProdutos.Text = "";
                txtReferencia.Text = "";
                txtTotalItem.Text = "R$ 0,00";
                cmbCor.Text = "";
                cmbTamanho.Text = "";
            }
            else
            {
                CarregarProduto();
            }

        }

        /// <summary>
        /// Re-checks each grid row against the product, color and size records in three steps:
        /// reference, then color, then size. A value that matches a record and forms a registered
        /// product/color/size combination updates the row's hidden code. Otherwise a message is
        /// shown and the visible text is restored from the stored code. One exception ends the
        /// whole loop, so rows after the failing one are not checked.
        /// </summary>
        public void VerificaReferenciaProduto()
        {
            DataRow row = null;
            bool Verificou = false;
            bool VerificouCor = false;
            bool VerificouTamanho = false;
            try
            {
                foreach (DataGridViewRow row_2 in GridProduto.Rows)
                {
                    // The row variable is cleared before each lookup because the lookups fill it
                    // by reference, and the null checks that follow rely on it.
                    row = null;
                    new Produto().RetornaroProdutoPorReferencia(row_2.Cells["Ref."].Value.ToString(), ref row, "", "", false, 0);
                    if (row != null)
                    {
                        // The reference is accepted only if the found product is registered with
                        // the row's current color and size codes. In that case the name and hidden
                        // product code are taken from the record.
                        if (new ProdutoCorTamanho().VerificaSeExixteProdutoCorTamanho(int.Parse(row["pro_codigo_IN"].ToString()), int.Parse(row_2.Cells["CodigoCor"].Value.ToString()), int.Parse(row_2.Cells["CodigoTamanho"].Value.ToString())))
                        {
                            row_2.Cells["Nome do Produto"].Value = row["pro_descricao_VC"].ToString();
                            row_2.Cells["Produto"].Value = row["pro_codigo_IN"];
                            Verificou = true;
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível localizar a COR ou tamanho para o produto, verifique com o setor de cadastros.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar o produto com a referência digitada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }


                    // When the reference could not be confirmed, the stored product code is
                    // trusted instead, and the visible name and reference are rewritten from that
                    // product's record.
                    if (Verificou == false)
                    {
                        new Produto().RetornaroProdutoPorCodigo_Basico(int.Parse(row_2.Cells["Produto"].Value.ToString()), ref row);
                        if (row != null)
                        {
                            row_2.Cells["Nome do Produto"].Value = row["pro_descricao_VC"].ToString();
                            row_2.Cells["Ref."].Value = row["pro_referencia_CH"];
                        }
                    }
                    Verificou = false;
                    row = null;


                    // The color text is matched first as an abbreviation and then as a full
                    // description. The combination check uses the row's existing size code,
                    // because size is re-checked only after color.
                    new Cor().RetornaCodigoCorPorAbreviatura(row_2.Cells["COR"].Value.ToString(), ref row);
                    if (row == null) new Cor().RetornaCodigoCorPorDescricao(row_2.Cells["COR"].Value.ToString(), ref row);
                    if (row != null)
                    {

                        if (new ProdutoCorTamanho().VerificaSeExixteProdutoCorTamanho(int.Parse(row_2.Cells["Produto"].Value.ToString()), int.Parse(row["cor_codigo_IN"].ToString()), int.Parse(row_2.Cells["CodigoTamanho"].Value.ToString())))
                        {
                            row_2.Cells["CodigoCor"].Value = int.Parse(row["cor_codigo_IN"].ToString());
                            VerificouCor = true;
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível localizar a COR para o produto, verifique com o setor de cadastros.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar a COR digitada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // If the color was not confirmed, the visible color text is restored from the
                    // stored color code as its abbreviation.
                    if (VerificouCor == false)
                    {
                        new Cor().RetornaroCorPorCodigo(int.Parse(row_2.Cells["CodigoCor"].Value.ToString()), ref row);
                        if (row != null)
                        {
                            row_2.Cells["Cor"].Value = row["cor_abreviatura_VC"].ToString();
                        }
                    }
                    VerificouCor = false;
                    row = null;

                    // Size is matched by abbreviation only. Its combination check uses the color
                    // code as possibly just updated in the color step.
                    new Tamanho().RetornaCodigoTamanhoPorAbreviatura(row_2.Cells["Tam."].Value.ToString(), ref row);
                    if (row != null)
                    {
                        if (new ProdutoCorTamanho().VerificaSeExixteProdutoCorTamanho(int.Parse(row_2.Cells["Produto"].Value.ToString()), int.Parse(row_2.Cells["CodigoCor"].Value.ToString()), int.Parse(row["tam_codigo_IN"].ToString())))
                        {

                            row_2.Cells["codigotamanho"].Value = int.Parse(row["tam_codigo_IN"].ToString());
                            VerificouTamanho = true;
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível localizar o TAMANHO para o produto, verifique com o setor de cadastros.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar a TAMANHO digitada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // If the size was not confirmed, the visible size text is restored from the
                    // stored size code as its abbreviation.
                    if (VerificouTamanho == false)
                    {
                        new Tamanho().RetornarotamanhoPorCodigo(int.Parse(row_2.Cells["CodigoTamanho"].Value.ToString()), ref row);
                        if (row != null)
                        {
                            row_2.Cells["Tam."].Value = row["tam_abreviatura_VC"].ToString();
                        }
                    }
                    // The three flags are reset at the end of each row so one row's result does
                    // not carry into the next.
                    VerificouTamanho = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        #endregion

    }
}

/*
 * Runs the workshop order form: it holds the product grid's numeric cells at 0 or more, derives
 * each item's status and pending quantity from ordered and delivered amounts, fetches the
 * workshop's last price for a product, colour and size, and keeps the instalment grid. On
 * activation the form fills its combos, builds both grids, clears the fields, then loads an
 * existing order when _pCodigoPedido is positive and locks controls according to _EnuAcao.
 * _pCodigoProduto carries the product found by reference from CarregarProduto to the price lookup
 * and the variation dialog, and is reset to 0 once items are added or the reference is cleared.
 * Items enter through the variation dialog, which merges rows by product, colour and size.
 * Instalments are added one per click in manual mode or one per day offset of a payment condition,
 * less the third-grade total unless _PagaTerceiraEscolha is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ConexaoDB;
using BrasaTec;
using BrasaTec.AcessoADados;
using System.Data.SqlClient;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using dllCondicaoDePagamento;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    public partial class GerarPedidoFaccao : Form
    {
        /// <summary>
        /// Sets every row's numeric cells to at least 0, then, only in Finalizar mode, recomputes
        /// status and pending for the current row; totals are recalculated both before and after.
        /// Unlike VerificaStatusProdutos it leaves the Qtd. 1ª/2ª/3ª cells and Cells[1] alone, and
        /// any exception ends in a message box rather than escaping the event.
        /// </summary>
        private void GridProduto_MateriaPrima_RowValidated(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                CalculaTotalPedido();
                // A null cell, or one whose text has no digits, becomes 0, so the double.Parse
                // calls below can read Qtd. and Qtd. Entregue; an emptied Qtd. cell, for example,
                // turns into 0 instead of throwing.
                foreach (DataGridViewRow row in GridProduto.Rows)
                {
                    if (row.Cells["Qtd."].Value == null)
                    {
                        row.Cells["Qtd."].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Qtd."].Value.ToString()) == "")
                    {
                        row.Cells["Qtd."].Value = 0;
                    }

                    if (row.Cells["Qtd. Entregue"].Value == null)
                    {
                        row.Cells["Qtd. Entregue"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Qtd. Entregue"].Value.ToString()) == "")
                    {
                        row.Cells["Qtd. Entregue"].Value = 0;
                    }

                    if (row.Cells["Preço"].Value == null)
                    {
                        row.Cells["Preço"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Preço"].Value.ToString()) == "")
                    {
                        row.Cells["Preço"].Value = 0;
                    }

                    if (row.Cells["Valor Total"].Value == null)
                    {
                        row.Cells["Valor Total"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Valor Total"].Value.ToString()) == "")
                    {
                        row.Cells["Valor Total"].Value = 0;
                    }

                    if (row.Cells["Qtd. Entregue"].Value == null)
                    {
                        row.Cells["Qtd. Entregue"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Qtd. Entregue"].Value.ToString()) == "")
                    {
                        row.Cells["Qtd. Entregue"].Value = 0;
                    }

                    if (row.Cells["Valor Entregue"].Value == null)
                    {
                        row.Cells["Valor Entregue"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Valor Entregue"].Value.ToString()) == "")
                    {
                        row.Cells["Valor Entregue"].Value = 0;
                    }
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    int itemStatus = 1;
                    // Edge case: Qtd. 0 with Qtd. Entregue 0 satisfies this first test, so such a
                    // row gets status 4, not 3.
                    if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) == double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()))
                    {
                        itemStatus = 4;
                    }
                    else if (double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) == 0)
                    {
                        itemStatus = 3;
                    }
                    else if (double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) < double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()))
                    {
                        itemStatus = 2;
                    }

                    // Because this runs after the if/else chain, over-delivery always ends as 4;
                    // for example, Qtd. 5 with Qtd. Entregue 8 matches none of the branches above,
                    // keeps 1, and is raised to 4 here.
                    if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) < double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()))
                    {
                        itemStatus = 4;
                    }

                    // "Qtd. Pendente" holds the quantity still pending, which never goes below 0. For
                    // example, Qtd. 10 and Qtd. Entregue 4 gives 6 pending and status 2, while
                    // Qtd. 10 and Qtd. Entregue 12 gives 0 pending.
                    if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) - double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) < 0)
                    {
                        GridProduto.CurrentRow.Cells["Qtd. Pendente"].Value = 0;
                        GridProduto.CurrentRow.Cells[0].Value = itemStatus;//coloca o status
                    }
                    else
                    {
                        GridProduto.CurrentRow.Cells["Qtd. Pendente"].Value = double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) - double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString());
                        GridProduto.CurrentRow.Cells[0].Value = itemStatus;//coloca o status
                    }
                }
                // Runs again because the pending quantity and status of the current row may have
                // just changed.
                CalculaTotalPedido();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Hands off to the drop-down handler, so any change of the selected colour, not only
        /// closing the list, refreshes the sizes and the last price.
        /// </summary>
        private void cmbCor_SelectedValueChanged(object sender, EventArgs e)
        {
            cmbCor_DropDownClosed(sender, e);

        }


        private void GridProduto_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Only digits, comma, point, Enter and Backspace get through; any other key is
            // replaced by '\0', so it is not typed into the grid.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != '\b'))
            {
                e.KeyChar = '\0';//substitui direto a opcao
            }
            else
            {
                // A point becomes a comma, so decimals typed in the grid always use the same
                // separator as the "R$ 0,00" texts the form writes.
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    e.KeyChar = ',';
                }
            }
            // Statuses are recomputed on every key press, reading the cell values the grid holds
            // at that moment.
            VerificaStatusProdutos();
        }


        /// <summary>
        /// Same cleanup as the RowValidated handler plus the three grade quantity columns, then a
        /// status and pending recalculation for the current row in both Finalizar and Alterar
        /// modes. It reads GridProduto.CurrentRow, so it expects a current row to exist.
        /// </summary>
        private void VerificaStatusProdutos()
        {
            foreach (DataGridViewRow row in GridProduto.Rows)
            {
                if (row.Cells["Qtd."].Value == null)
                {
                    row.Cells["Qtd."].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd."].Value.ToString()) == "")
                {
                    row.Cells["Qtd."].Value = 0;
                }

                if (row.Cells["Qtd. Entregue"].Value == null)
                {
                    row.Cells["Qtd. Entregue"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd. Entregue"].Value.ToString()) == "")
                {
                    row.Cells["Qtd. Entregue"].Value = 0;
                }

                if (row.Cells["Preço"].Value == null)
                {
                    row.Cells["Preço"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Preço"].Value.ToString()) == "")
                {
                    row.Cells["Preço"].Value = 0;
                }

                if (row.Cells["Valor Total"].Value == null)
                {
                    row.Cells["Valor Total"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Valor Total"].Value.ToString()) == "")
                {
                    row.Cells["Valor Total"].Value = 0;
                }

                if (row.Cells["Qtd. Entregue"].Value == null)
                {
                    row.Cells["Qtd. Entregue"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd. Entregue"].Value.ToString()) == "")
                {
                    row.Cells["Qtd. Entregue"].Value = 0;
                }

                if (row.Cells["Valor Entregue"].Value == null)
                {
                    row.Cells["Valor Entregue"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Valor Entregue"].Value.ToString()) == "")
                {
                    row.Cells["Valor Entregue"].Value = 0;
                }

                // The grade quantities get the same null or no-digit to 0 rule, so code that later
                // reads Qtd. 1ª, Qtd. 2ª or Qtd. 3ª sees a number.
                if (row.Cells["Qtd. 2ª"].Value == null)
                {
                    row.Cells["Qtd. 2ª"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd. 2ª"].Value.ToString()) == "")
                {
                    row.Cells["Qtd. 2ª"].Value = 0;
                }

                if (row.Cells["Qtd. 1ª"].Value == null)
                {
                    row.Cells["Qtd. 1ª"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd. 1ª"].Value.ToString()) == "")
                {
                    row.Cells["Qtd. 1ª"].Value = 0;
                }

                if (row.Cells["Qtd. 3ª"].Value == null)
                {
                    row.Cells["Qtd. 3ª"].Value = 0;
                }
                if (RetornaSomenteNumeros(row.Cells["Qtd. 3ª"].Value.ToString()) == "")
                {
                    row.Cells["Qtd. 3ª"].Value = 0;
                }
            }
            // The status rules match GridProduto_MateriaPrima_RowValidated: 4 when delivered
            // equals or exceeds ordered, 3 when nothing was delivered, 2 when partly delivered.
            // "Qtd. Pendente" gets the pending quantity, floored at 0.
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
            {
                int itemStatus = 1;
                if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) == double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()))
                {
                    itemStatus = 4;
                }
                else if (double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) == 0)
                {
                    itemStatus = 3;
                }
                else if (double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) < double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()))
                {
                    itemStatus = 2;
                }

                if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) < double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()))
                {
                    itemStatus = 4;
                }

                if (double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) - double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString()) < 0)
                {
                    GridProduto.CurrentRow.Cells["Qtd. Pendente"].Value = 0;
                    GridProduto.CurrentRow.Cells[0].Value = itemStatus;//coloca o status
                    // Cells[1] is the second column, where AdiconarItensNoGrid and CarregarPedido
                    // put the item's stock-movement flag, so recalculating the status also marks
                    // the current item as moving stock.
                    GridProduto.CurrentRow.Cells[1].Value = true;
                }
                else
                {
                    GridProduto.CurrentRow.Cells["Qtd. Pendente"].Value = double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()) - double.Parse(GridProduto.CurrentRow.Cells["Qtd. Entregue"].Value.ToString());
                    GridProduto.CurrentRow.Cells[0].Value = itemStatus;//coloca o status
                    GridProduto.CurrentRow.Cells[1].Value = true;
                }
            }
        }

        /// <summary>
        /// Leaving the reference box empty also drops the chosen product, so later price lookups
        /// and the variation dialog see no product.
        /// </summary>
        private void txtReferencia_Validated_1(object sender, EventArgs e)
        {
            if (txtReferencia.Text == "")
            {
                _pCodigoProduto = 0;
                cmbProdutos.Text = "";
            }
        }

        private void txtFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the grid; a decimal separator is let through as a comma only
            // while txtFaccao has no comma yet, otherwise it is dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != '\b'))
            {
                e.KeyChar = '\0';//substitui direto a opcao
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtFaccao.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }

                }
            }

            // Enter (character 13) looks up the workshop whose code is in txtFaccao.
            if (e.KeyChar == 13)
            {
                CarregarFornecedor();
            }

        }

        private void txtReferencia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is the trigger; other keys are typed normally.
            if (e.KeyChar == 13)
            {
                // An empty reference or "0" resets the whole item entry, including the price and
                // total texts, to their zero state.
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
                    // The old product code is cleared first, so a failed lookup leaves 0 rather
                    // than the previous product.
                    cmbProdutos.Text = "";
                    _pCodigoProduto = 0;

                    if (_blnCompraProduto)
                    {
                        CarregarProduto();
                    }
                    else
                    {
                        CarregarProduto();
                    }
                }
            }

        }




        /// <summary>
        /// Returns the workshop's last price for the chosen product, colour and size, or 0. Colour,
        /// size and workshop codes default to 0 when their boxes are empty, and the workshop code
        /// is used only when it is positive.
        /// </summary>
        double RetornaPrecoUltimaCompraProdutoFornecedor()
        {
            try
            {
                int intCodigoCor = 0;
                int intCodigoTamanho = 0;
                int CodigoFaccao = 0;
                if (cmbCor.Text != "")
                {
                    intCodigoCor = int.Parse(cmbCor.SelectedValue.ToString());
                }
                if (cmbTamanho.Text != "")
                {
                    intCodigoTamanho = int.Parse(cmbTamanho.SelectedValue.ToString());
                }
                if (txtFaccao.Text != "")
                {
                    if ((int.Parse(txtFaccao.Text)) > 0)
                    {
                        CodigoFaccao = int.Parse(txtFaccao.Text);
                    }
                }
                // The database is asked only when a product is loaded and both the colour and size
                // combos hold positive codes; otherwise the result is 0.
                if (_pCodigoProduto > 0)
                {
                    if (int.Parse(cmbCor.SelectedValue.ToString()) > 0)
                    {
                        if (int.Parse(cmbTamanho.SelectedValue.ToString()) > 0)
                        {
                            return new BrasaTec.AcessoADados.PrecoFaccaoProduto().RetornoUltimoPrecoProdutoFaccao(_pCodigoProduto, intCodigoCor, intCodigoTamanho, CodigoFaccao);
                        }
                    }
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }


        private void cmbTamanho_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // The price is written as plain number text, not in the "R$ 0,00" form used
                // elsewhere on the form.
                txtPrecoCompra.Text = RetornaPrecoUltimaCompraProdutoFornecedor().ToString();

            }
            catch
            {
            }
        }



        private void btCadastrarFornecedor_Click(object sender, EventArgs e)
        {
            // The supplier form opens modally, so the combo below is refilled only after it closes
            // and then includes any supplier just added.
            CadastroFornecedor cadastroFornecedor = new CadastroFornecedor();
            cadastroFornecedor.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            cadastroFornecedor.ShowDialog();
            new UtilForms().PreencherComboFornecedor(ref cmbFornecedor, true, 0);
        }
        private void GerarPedidoFaccao_Load(object sender, EventArgs e)
        {
            // The status bar shows the logged-in user and current version from the shared
            // environment instance.
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // Configuration code 1040 equal to "1" switches the form to grid-based item entry: the
            // variation button is shown and the single-item quantity, price, colour, size and
            // total fields are hidden.
            _BuscarItemPelaGrade = (_global.RetornarValorPorCodigo(1040) == "1" ? true : false);

            btBuscarVariacao.Visible = _BuscarItemPelaGrade;

            txtTotalItem.Visible = !_BuscarItemPelaGrade;
            txtPrecoCompra.Visible = !_BuscarItemPelaGrade;
            txtQtd.Visible = !_BuscarItemPelaGrade;
            cmbTamanho.Visible = !_BuscarItemPelaGrade;
            cmbCor.Visible = !_BuscarItemPelaGrade;
            lblTotalItem.Visible = !_BuscarItemPelaGrade;
            lblPreco.Visible = !_BuscarItemPelaGrade;
            lblTamanho.Visible = !_BuscarItemPelaGrade;
            lblCor.Visible = !_BuscarItemPelaGrade;
            lblQtd.Visible = !_BuscarItemPelaGrade;

        }


        /// <summary>
        /// Rebuilds the instalment grid from the saved order; a new order (code 0) gets an empty
        /// grid. Errors are shown, not thrown.
        /// </summary>
        void CarregarParcelasPedido()
        {
            try
            {
                DataTable dtParcela = null;
                // Rebuilding the columns also removes any existing rows, so loading twice does not
                // duplicate instalments.
                CriarParcelaGrid();
                if (_pCodigoPedido > 0)
                    new BrasaTec.AcessoADados.pedidofaccao().RetornaPagamentoPorCodigo(_pCodigoPedido, ref dtParcela);

                if (dtParcela != null && dtParcela.Rows.Count > 0)
                {
                    foreach (DataRow r in dtParcela.Rows)
                    {
                        // The due date keeps only the first ten characters of the culture's
                        // date-and-time text, which is just the date when the short date format is
                        // ten characters long; the value is shown as currency text.
                        GridParcelas.Rows.Add(r["par_parcela_IN"].ToString(),
                                              DateTime.Parse(r["par_vencimento_DT"].ToString()).ToString().Substring(0, 10),
                                              string.Format("{0:C}", double.Parse(r["par_valor_DB"].ToString())));

                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Carregar parcelas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdAdicionarPagamento_Click(object sender, EventArgs e)
        {
            // Payment method is checked before payment condition, and only manual due dates add an
            // instalment here; in automatic mode a valid click does nothing.
            if (int.Parse(cmbFormaPagamento.SelectedValue.ToString()) == 0)
            {
                MessageBox.Show("Informe a Forma de Pagamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbFormaPagamento.Focus();
            }
            else if (int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()) == 0)
            {
                MessageBox.Show("Informe a Condição de Pagamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbFormaPagamento.Focus();
            }
            else if (optvencimentomanual.Checked)
            {
                // The delivered total is read by removing "R$" from its text; the leading space
                // that remains is accepted by double.Parse.
                CriarParcelasManual(double.Parse(txtTotalEntregue.Text.Replace("R$", "")), GridParcelas);
            }
        }

        /// <summary>
        /// Appends one instalment with the given value and the chosen due date. Each call adds
        /// another row carrying that value; nothing here splits it across rows.
        /// </summary>
        void CriarParcelasManual(Double dblValorOriginal, DataGridView GridParcelas)
        {

            // An empty grid has its columns rebuilt first, so a row can always be added.
            if (GridParcelas.RowCount == 0)
            {
                CriarParcelaGrid();
            }
            // Unless the third grade is paid, its total comes off the value: a delivered total of
            // 1000 with a third-grade total of 100 gives a 900 instalment.
            if (!_PagaTerceiraEscolha)
                dblValorOriginal -= double.Parse(txtTotalTerEscolha.Text.ToString().Replace("R$", ""));



            #region VENCIMENTO AUTOMATICO

            // The instalment number is the row count plus one, so three existing rows make the new
            // one number 4.
            GridParcelas.Rows.Add(GridParcelas.RowCount + 1,
                                 BrasaTec.Util.UtilGeral.FormatarData(dtVencimento.Value),
                                 string.Format("{0:C}", dblValorOriginal));
            #endregion

            if (GridParcelas.Rows.Count > 0)
            {
                btExcluirPagamento.Enabled = true;
            }
        }


        private void btExcluirPagamento_Click(object sender, EventArgs e)
        {
            if (GridParcelas.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // In view mode removal is refused even with a row selected; otherwise the current
                // row is removed and the remaining rows keep their numbers.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                {
                    MessageBox.Show("Operação não poderá ser realizada.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    GridParcelas.Rows.Remove(GridParcelas.CurrentRow);
            }
        }

        private void optvencimentomanual_Click(object sender, EventArgs e)
        {
            // Switching to manual due dates discards the current instalments and enables the date,
            // add and remove controls.
            CriarParcelaGrid();

            lblVencimento.Enabled = true;
            dtVencimento.Enabled = true;
            cmdAdicionarPagamento.Enabled = true;
            btExcluirPagamento.Enabled = true;
        }

        private void optVencimentoAutomatica_Click(object sender, EventArgs e)
        {
            // Switching to automatic discards the instalments and disables manual editing.
            CriarParcelaGrid();
            lblVencimento.Enabled = false;
            dtVencimento.Enabled = false;
            cmdAdicionarPagamento.Enabled = false;
            btExcluirPagamento.Enabled = false;
        }

        private void optvencimentomanual_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void GridProduto_Validated(object sender, EventArgs e)
        {

        }

        private void GridProduto_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Statuses come first so the totals see the updated pending quantities.
            VerificaStatusProdutos();
            CalculaTotalPedido();
        }

        private void chkMovimentaEstoque_CheckedChanged(object sender, EventArgs e)
        {
            // The header stock-movement choice is copied into every item row, overwriting per-row
            // values.
            foreach (DataGridViewRow r in GridProduto.Rows)
            {
                r.Cells["Mov.Est."].Value = chkMovimentaEstoque.Checked;
            }
        }

        private void GridProduto_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Editing a first or second grade quantity marks the current row to move stock; a
                // third grade change does not.
                if (GridProduto.CurrentRow.Cells["Qtd. 1ª"].ColumnIndex == e.ColumnIndex)
                {
                    GridProduto.CurrentRow.Cells["Mov.Est."].Value = true;
                }
                else if (GridProduto.CurrentRow.Cells["Qtd. 2ª"].ColumnIndex == e.ColumnIndex)
                {
                    GridProduto.CurrentRow.Cells["Mov.Est."].Value = true;
                }

                // The reference check runs only once _EntrouNoActivated is set; any exception from
                // this handler is swallowed.
                if (_EntrouNoActivated)
                {
                    VerificaReferenciaProduto();
                }
            }
            catch
            {
            }
        }

        private void GridProduto_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the variation dialog for the typed reference, pre-filled with the quantities and
        /// prices already in the grid, and merges what the user confirms back into the grid.
        /// </summary>
        private void btBuscarVariacao_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtQuantidades = null;
                if (txtReferencia.Text == "")
                {
                    MessageBox.Show("É necessário informar a referência do item.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                dtQuantidades = new DataTable();
                // All columns are declared as strings, so the parsed numbers below are stored as
                // their text.
                dtQuantidades.Columns.Add("PRODUTO", System.Type.GetType("System.String"));
                dtQuantidades.Columns.Add("COR", System.Type.GetType("System.String"));
                dtQuantidades.Columns.Add("TAMANHO", System.Type.GetType("System.String"));
                dtQuantidades.Columns.Add("QTD", System.Type.GetType("System.String"));
                dtQuantidades.Columns.Add("PRECO", System.Type.GetType("System.String"));

                foreach (DataGridViewRow dgRw in GridProduto.Rows)
                {
                    DataRow row = dtQuantidades.NewRow();

                    row["PRODUTO"] = int.Parse(dgRw.Cells["Produto"].Value.ToString());
                    row["COR"] = int.Parse(dgRw.Cells["CodigoCor"].Value.ToString());
                    row["TAMANHO"] = int.Parse(dgRw.Cells["CodigoTamanho"].Value.ToString());
                    row["QTD"] = double.Parse(dgRw.Cells["Qtd."].Value.ToString());
                    // The price cell holds currency text, so "R$" is removed before parsing; "R$
                    // 12,50" is read from " 12,50".
                    row["PRECO"] = double.Parse(dgRw.Cells["Preço"].Value.ToString().Replace("R$", ""));
                    dtQuantidades.Rows.Add(row);
                }

                BrasaTec.Forms.GradeSku.GradeSku VariacaoItem = new BrasaTec.Forms.GradeSku.GradeSku();
                VariacaoItem.CodigoProduto = _pCodigoProduto;
                VariacaoItem.DTQtdPreenchida = dtQuantidades;
                VariacaoItem.PrecoFaccao = true;
                VariacaoItem.FaccaoBuscouMercadoria = chkBuscouMercadoria.Checked;
                // An empty workshop code makes int.Parse throw, which ends in the error message
                // below instead of opening the dialog.
                VariacaoItem.Faccao = int.Parse(txtFaccao.Text);
                VariacaoItem.ExibePreco = true;
                VariacaoItem.ShowDialog();

                // Only a confirmed dialog changes the grid; afterwards the reference and product
                // are cleared for the next item.
                if (VariacaoItem.Confirmou)
                {
                    AdiconarItensNoGrid(VariacaoItem.DTQtdProdutos);
                    txtReferencia.Text = "";
                    cmbProdutos.Text = "";
                    _pCodigoProduto = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Torvelia ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Merges the dialog's rows into the product grid, keyed on product, colour and size codes.
        /// A matching row gets the new quantity and price; otherwise a new row is appended.
        /// </summary>
        void AdiconarItensNoGrid(DataTable DT)
        {
            try
            {
                foreach (DataRow rw in DT.Rows)
                {

                    Double iQtd = 0;

                    foreach (DataGridViewRow row in GridProduto.Rows)
                    {
                        // A variation is the same item only when all three codes match; the same
                        // product in another colour or size becomes a separate row.
                        if (
                            int.Parse(row.Cells["Produto"].Value.ToString()) == int.Parse(rw["CodProduto"].ToString()) &&
                            int.Parse(row.Cells["CodigoCor"].Value.ToString()) == int.Parse(rw["CodCor"].ToString()) &&
                            int.Parse(row.Cells["CodigoTamanho"].Value.ToString()) == int.Parse(rw["CodTamanho"].ToString()))
                        {
                            //Variacao já existe, entao atualiza apenas a quantidade e o preco
                            iQtd = double.Parse(rw["Qtd"].ToString());

                            row.Cells["Qtd."].Value = double.Parse(rw["Qtd"].ToString());
                            row.Cells["Preço"].Value = double.Parse(rw["Preco"].ToString()).ToString("C");
                            break;
                        }

                    }

                   

                    // iQtd stays 0 when no row matched, and that is what appends a new row.
                    if (iQtd == 0)
                    {
                        // Values are added in column order: status 1, stock flag true, product,
                        // reference, description, colour, size, price, quantity, total, then zeros
                        // for the delivered and grade columns, the typed quantity, a numeric total
                        // and the colour and size codes. With Qtd 10 and price 2,50 both totals
                        // hold 25.
                        GridProduto.Rows.Add(1,
                                         true,
                                         int.Parse(rw["CodProduto"].ToString()),
                                        rw["Referencia"].ToString(),
                                        rw["DescricaoProduto"].ToString(),
                                        rw["COR"].ToString(),
                                        rw["Tamanho"].ToString(),
                                        double.Parse(rw["Preco"].ToString()).ToString("C"),
                                        double.Parse(rw["Qtd"].ToString()),
                                        (double.Parse(rw["Qtd"].ToString()) * double.Parse(rw["Preco"].ToString().Replace("R$", ""))).ToString("C"),
                                        0,
                                        0,
                                        0,
                                        0,
                                        "R$ 0,00",
                                        "R$ 0,00",
                                        "R$ 0,00",
                                        0,
                                        0,
                                        txtQtd.Text,
                                        double.Parse(rw["Qtd"].ToString()) * double.Parse(rw["Preco"].ToString().Replace("R$", "")), //TOTAL
                                        int.Parse(rw["CodCor"].ToString()),
                                        int.Parse(rw["CodTamanho"].ToString()));
                    }
                }

                CalculaTotalPedido();
                // Once items exist the workshop cannot be changed, as CarregarPedido also
                // enforces; the price lookups use the workshop code.
                txtFaccao.Enabled = false;
                cmbFornecedor.Enabled = false;
                btExcluir.Visible = true;
                btAdiconar.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Torvelia ERP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void GridProduto_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu is offered only on a right click, and not while finalizing or
            // viewing.
            if (!(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido) && !(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar))
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    mnuGrid.Visible = true;
                    mnuVisualizarItem.Visible = true;
                }
            }
        }

        private void mnuVisualizarItem_Click(object sender, EventArgs e)
        {
            if (GridProduto.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Application.DoEvents();
                // The product form opens non-modally in view mode for the current row's product
                // code.
                CadastroDeProduto cadastroDeProduto = new CadastroDeProduto();
                Application.DoEvents();
                cadastroDeProduto.Codigo = int.Parse(GridProduto.CurrentRow.Cells["Produto"].Value.ToString());
                cadastroDeProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                cadastroDeProduto.Show();
            }
        }

        private void mnuAlterarProduto_Click(object sender, EventArgs e)
        {
            // The permission check runs before anything else, so a user without the right to
            // change products gets no form.
            if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("PRODUTO", "ALTERAR", true))
            {
                if (GridProduto.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Application.DoEvents();
                    CadastroDeProduto cadastroDeProduto = new CadastroDeProduto();
                    Application.DoEvents();
                    cadastroDeProduto.Codigo = int.Parse(GridProduto.CurrentRow.Cells["Produto"].Value.ToString());
                    cadastroDeProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                    cadastroDeProduto.Show();
                }
            }
        }

        #region Abertura, cargas e parcelas
        /// <summary>
        /// Once per opening: fills the combos, builds both grids, loads the order when it has a
        /// code, and locks what the action does not change.
        /// </summary>
        private void GerarPedidoFaccao_Activated(object sender, EventArgs e)
        {
            // Runs once: the product grid has its columns from then on.
            if (GridProduto.Columns.Count > 0)
                return;
            // The combos are filled before any order is loaded, so the order's supplier,
            // warehouse, bank and payment values can be selected in them.
            UtilForms util = new UtilForms();
            util.PreencherComboFornecedor(ref cmbFornecedor, true, 0);
            util.PreencherComboProduto(ref cmbProdutos, false);
            util.PreencherComboArmazem(ref cmbArmazem, true);
            util.PreencherComboBanco(ref cmbBanco, true, 0);
            util.PreencherComboFormaPagamento(ref cmbFormaPagamento, true, "COMPRA");
            util.PreencherComboCondicaoPagamento(ref cmbCondicaoPagamento, true);
            CriarGridProduto();
            CriarParcelaGrid();
            // Clearing comes before CarregarPedido, so the loaded order's values are not wiped
            // out.
            LimparCampos();
            switch (_EnuAcao)
            {
                case Util_Ambiente.Enu_AcaoForm.Acao_Novo: Text = "Novo Pedido de Facção"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_Alterar: Text = "Alterar Pedido de Facção"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_Excluir: Text = "Excluir Pedido de Facção"; btSalvar.Text = "Excluir"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido: Text = "Finalizar Pedido de Facção"; btSalvar.Text = "Finalizar"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_Estornar: Text = "Estornar Pedido de Facção"; btSalvar.Text = "Estornar"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_Visualizar: Text = "Visualizar Pedido de Facção"; break;
            }
            if (_pCodigoPedido > 0)
            {
                CarregarPedido();
                CalculaTotalPedido();
            }
            // Only new and changed orders allow item entry; finalizing keeps the grid editable so
            // delivered quantities can be typed.
            bool edita = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            foreach (Control c in new Control[] { txtReferencia, cmbProdutos, cmbCor, cmbTamanho, txtQtd, txtPrecoCompra, btAdiconar, btExcluir, btBuscarVariacao })
                c.Enabled = edita;
            // The AND keeps the lock CarregarPedido sets when the order already has items, even in
            // edit mode.
            txtFaccao.Enabled = txtFaccao.Enabled && edita;
            cmbFornecedor.Enabled = cmbFornecedor.Enabled && edita;
            GridProduto.ReadOnly = !(edita || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido);
            // The save button, relabelled above for delete, finalize and reverse, is hidden only
            // in view mode.
            btSalvar.Visible = _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
        }

        private void btAdiconar_Click(object sender, EventArgs e)
        {
            IncluirProdutoMatPrimaPedido();
        }

        private void btAbandonar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>The chosen colour narrows the sizes to the product's SKUs in it and brings the workshop's last price.</summary>
        private void cmbCor_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // Sizes and price are refreshed only with a loaded product and a positive colour
                // code; failures are swallowed, leaving the old sizes.
                if (_pCodigoProduto > 0 && cmbCor.SelectedValue != null && int.Parse(cmbCor.SelectedValue.ToString()) > 0)
                {
                    new UtilForms().PreencherComboTamanhoPorProdutoCor(_pCodigoProduto, ref cmbTamanho, true, int.Parse(cmbCor.SelectedValue.ToString()));
                    txtPrecoCompra.Text = RetornaPrecoUltimaCompraProdutoFornecedor().ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>The workshop (a supplier) of the typed code; an unknown code is cleared with a message.</summary>
        private void CarregarFornecedor()
        {
            // An empty code does nothing; non-numeric text would make int.Parse throw here, since
            // nothing catches it in this method.
            if (txtFaccao.Text == "")
                return;
            DataRow dr = null;
            new Fornecedor().RetornaroFornecedorPorCodigo(int.Parse(txtFaccao.Text), ref dr);
            if (dr != null)
            {
                // The code is written back from the database row and the supplier combo selects
                // the same workshop.
                txtFaccao.Text = dr["for_codigo_IN"].ToString();
                cmbFornecedor.Value = int.Parse(dr["for_codigo_IN"].ToString());
            }
            else
            {
                txtFaccao.Text = "";
                cmbFornecedor.Text = "";
                MessageBox.Show("Não foi possível localizar a facção.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>The product of the typed reference, with the colours it has SKUs in.</summary>
        private void CarregarProduto()
        {
            DataRow linha = null;
            // Looks the product up by the typed reference text.
            _Produto.RetornaroProdutoPorReferencia(txtReferencia.Text, ref linha, "", "", false, 0);
            if (linha != null)
            {
                _pCodigoProduto = int.Parse(linha["pro_codigo_IN"].ToString());
                txtReferencia.Text = linha["pro_referencia_CH"].ToString().Trim();
                cmbProdutos.Text = linha["pro_descricao_VC"].ToString();
                new UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCor, true, false);
                // The data source is detached before Items.Clear, since WinForms does not let a
                // bound combo's items be changed; sizes stay empty until a colour is chosen.
                cmbTamanho.DataSource = null;
                cmbTamanho.Items.Clear();
            }
            else
            {
                _pCodigoProduto = 0;
                MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>The order's header, items and instalments into the form.</summary>
        private void CarregarPedido()
        {
            DataRow dr = null;
            _Pedido.RetornarPedidoPorCodigo(_pCodigoPedido, ref dr);
            // An unknown order code leaves the cleared form as it is.
            if (dr == null)
                return;
            txtCodigo.Text = dr["pfa_codigo_IN"].ToString();
            txtFaccao.Text = dr["pfa_faccao_IN"].ToString();
            cmbFornecedor.Value = int.Parse(dr["pfa_faccao_IN"].ToString());
            dtDataCadastro.Value = DateTime.Parse(dr["pfa_datainclusao_DT"].ToString());
            // A missing delivery forecast keeps the form's default of today.
            if (dr["pfa_previsaoentrega_DT"] != DBNull.Value)
                dtPrevisaoEntrega.Value = DateTime.Parse(dr["pfa_previsaoentrega_DT"].ToString());
            // An order with no finalization date shows an empty delivery date.
            txtDataEntrega.Text = dr["pfa_datafinalizacao_DT"] == DBNull.Value ? "" : BrasaTec.Util.UtilGeral.FormatarData(DateTime.Parse(dr["pfa_datafinalizacao_DT"].ToString()));
            txtObservacao.Text = dr["pfa_observacao_VC"].ToString();
            txtVolume.Text = dr["pfa_volume_IN"].ToString();
            chkMovimentaEstoque.Checked = Convert.ToBoolean(dr["pfa_movimentaestoque_BT"]);
            chkBuscouMercadoria.Checked = Convert.ToBoolean(dr["pfa_buscoumercadoria_BT"]);
            cmbArmazem.SelectedValue = int.Parse(dr["pfa_armazem_IN"].ToString());
            cmbBanco.SelectedValue = int.Parse(dr["pfa_banco_IN"].ToString());
            cmbFormaPagamento.SelectedValue = int.Parse(dr["pfa_formapagamento_IN"].ToString());
            cmbCondicaoPagamento.SelectedValue = int.Parse(dr["pfa_condicaopagamento_IN"].ToString());

            DataTable dt = null;
            new ItemPedidoFaccao().RetornarItensPorPedido(_pCodigoPedido, ref dt);
            // Existing rows are removed so the saved items are not added twice.
            GridProduto.Rows.Clear();
            foreach (DataRow r in dt.Rows)
            {
                double preco = double.Parse(r["ipf_preco_DB"].ToString());
                // Row values follow the same column order as AdiconarItensNoGrid, with money
                // columns as currency text and ipf_qtdentregue_IN placed in both delivered
                // quantity positions.
                GridProduto.Rows.Add(r["ipf_status_IN"], Convert.ToBoolean(r["ipf_movimentaestoque_BT"]), r["ipf_produto_IN"], r["pro_referencia_CH"].ToString().Trim(),
                    r["pro_descricao_VC"], r["cor_abreviatura_VC"], r["tam_abreviatura_VC"], preco.ToString("C"), r["ipf_quantidade_DB"],
                    double.Parse(r["ipf_total_DB"].ToString()).ToString("C"), r["ipf_qtdentregue_IN"], r["ipf_qtd1_IN"], r["ipf_qtd2_IN"], r["ipf_qtd3_IN"],
                    double.Parse(r["ipf_valor1_DB"].ToString()).ToString("C"), double.Parse(r["ipf_valor2_DB"].ToString()).ToString("C"),
                    double.Parse(r["ipf_valor3_DB"].ToString()).ToString("C"), r["ipf_qtdentregue_IN"], double.Parse(r["ipf_valorentregue_DB"].ToString()).ToString("C"),
                    r["ipf_qtdpendente_IN"], double.Parse(r["ipf_valorpendente_DB"].ToString()).ToString("C"), r["ipf_cor_IN"], r["ipf_tamanho_IN"]);
            }
            // An order with items keeps its workshop locked.
            if (GridProduto.Rows.Count > 0)
            {
                txtFaccao.Enabled = false;
                cmbFornecedor.Enabled = false;
            }
            // Instalments load last, after the header and items.
            CarregarParcelasPedido();
        }

        /// <summary>The instalment grid, empty: number, due date, value.</summary>
        private void CriarParcelaGrid()
        {
            // Removing the columns also removes every row, so this leaves an empty three-column
            // grid.
            GridParcelas.Columns.Clear();
            GridParcelas.Columns.Add("Parcela", "Parcela");
            GridParcelas.Columns.Add("Vencimento", "Vencimento");
            GridParcelas.Columns.Add("Valor Parcela", "Valor Parcela");
            GridParcelas.Columns["Valor Parcela"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The grid is read-only with no new-row line, so instalments change only through the
            // add and remove buttons.
            GridParcelas.AllowUserToAddRows = false;
            GridParcelas.ReadOnly = true;
            GridParcelas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// One instalment per day offset of the payment condition (con_dias_VC, ';'-separated),
        /// counted from today, over the value less the third grade when that is not paid; the
        /// last instalment takes the rounding so they add up to the value.
        /// </summary>
        private void CriarParcelasAutomatico(double dblValorOriginal, int pCondicao, DataGridView Grid)
        {
            CriarParcelaGrid();
            if (!_PagaTerceiraEscolha)
                dblValorOriginal -= double.Parse(txtTotalTerEscolha.Text.Replace("R$", ""));
            DataRow drow = null;
            new AcessoADados.CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(pCondicao, ref drow);
            // Nothing is added when the condition is not found or the value is zero or below, for
            // example a 100 total with a 120 unpaid third grade.
            if (drow == null || dblValorOriginal <= 0)
                return;
            // Empty entries are dropped, so "30;;60;" gives two instalments; a condition with no
            // day entries adds no rows.
            string[] dias = drow["con_dias_VC"].ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Each instalment is the value split evenly and rounded to cents: 100 over three days
            // gives 33,33.
            double parcela = Math.Round(dblValorOriginal / dias.Length, 2);
            for (int i = 0; i < dias.Length; i++)
            {
                // The last instalment takes the rest: 100 less 2 × 33,33 gives 33,34, so the
                // instalments add up to 100.
                double valor = i == dias.Length - 1 ? Math.Round(dblValorOriginal - parcela * (dias.Length - 1), 2) : parcela;
                // Due dates count from today, not from the order date: "30;60;90" gives today plus
                // 30, 60 and 90 days.
                Grid.Rows.Add(i + 1, BrasaTec.Util.UtilGeral.FormatarData(DateTime.Today.AddDays(double.Parse(dias[i]))), string.Format("{0:C}", valor));
            }
            if (Grid.Rows.Count > 0)
                btExcluirPagamento.Enabled = true;
        }

        /// <summary>Empties the form for a new order: no workshop, no items, zero totals, stock moved.</summary>
        private void LimparCampos()
        {
            txtCodigo.Text = "";
            txtFaccao.Text = "";
            cmbFornecedor.Text = "";
            txtFaccao.Enabled = true;
            cmbFornecedor.Enabled = true;
            dtDataCadastro.Value = DateTime.Now;
            dtPrevisaoEntrega.Value = DateTime.Today;
            txtDataEntrega.Text = "";
            txtObservacao.Text = "";
            txtVolume.Text = "0";
            txtQtdItens.Text = "0";
            // New orders default to moving stock and not having fetched the goods.
            chkMovimentaEstoque.Checked = true;
            chkBuscouMercadoria.Checked = false;
            GridProduto.Rows.Clear();
            GridParcelas.Rows.Clear();
            LimparCamposProdutoMatPrima();
            _pCodigoProduto = 0;
            // Totals are recomputed from the now-empty grid so the total boxes read zero.
            CalculaTotalPedido();
        }

        /// <summary>Empties the item being typed.</summary>
        private void LimparCamposProdutoMatPrima()
        {
            txtReferencia.Text = "";
            cmbProdutos.Text = "";
            // Both combos are detached before clearing, because a bound combo's Items cannot be
            // changed directly.
            cmbCor.DataSource = null;
            cmbCor.Items.Clear();
            cmbTamanho.DataSource = null;
            cmbTamanho.Items.Clear();
            txtQtd.Text = "0";
            txtPrecoCompra.Text = "R$ 0,00";
            txtTotalItem.Text = "R$ 0,00";
        }

        /// <summary>Keeps only the digits, for example "R$ 12,50" gives "1250"; a null input gives "".</summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            // The digit stripping used by the grid cleanup is done by UtilForms.
            return new UtilForms().RetornaSomenteNumeros(Texto);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

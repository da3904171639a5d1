/*
 * Handles the cheque part of a form that settles a payable or receivable entry: it checks and adds
 * typed cheques, or pulls saved cheques from a search dialog, into GridCheque. It also builds the
 * receivables, payments and log grids, limits what keys the money and code boxes accept, and keeps
 * the cheque client or supplier in step with its combo. The _AReceber flag selects receiving or
 * paying, and _Codigo is the record being settled. GridCheque's columns are rebuilt by CriarGrid
 * whenever the grid is empty, and every Rows.Add call depends on that column order. Column 0 holds
 * the status string "0" or "1", which GridCheque_CellFormatting draws as the aberto or baixado
 * bitmap. Most edits end by calling CalcularTotalBaixa or CalcularJurosCheque so the totals stay
 * current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    public partial class BaixarFinanceiro_Novo : Form
    {
        private void btAdiconar_Click(object sender, EventArgs e)
        {
            if (!_AReceber) //PARA PAGAR
            {
                if (cmbFormaPagamento.Text != "CHEQUE" && cmbFormaPagamento.Text != "CHEQUE - DINHEIRO")
                {
                }
            }

            // An own cheque is refused when receiving. After that the field checks run in order,
            // and the first empty or zero field stops the add with its own message.
            if (chkProprio.Checked && _AReceber)
            {
                MessageBox.Show("Não é possível receber um cheque próprio.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtBanco.Text == "")
            {
                MessageBox.Show("Informe o banco", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtAgencia.Text == "")
            {
                MessageBox.Show("Informe a agência", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtConta.Text == "")
            {
                MessageBox.Show("Informe a Conta.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtNumero.Text == "")
            {
                MessageBox.Show("Informe o número do cheque.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtValorCheque.Text == "")
            {
                MessageBox.Show("Informe o valor do cheque.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", "") == " 0,00")
            {
                MessageBox.Show("Informe o valor do cheque.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", "") == "0")
            {
                MessageBox.Show("Informe o valor do cheque.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtClienteCheque.Text == "")
            {
                MessageBox.Show("Informe o cliente\\empresa do cheque.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtClienteCheque.Text == "0")
            {
                MessageBox.Show("Informe o cliente\\empresa do cheque.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The duplicate lookup runs only for cheques that are not third-party. It matches
                // on number, agency, account, bank and client code, passes _Codigo as well, and
                // returns before anything is added.
                if (!chkTerceiro.Checked) //se nao for terceiro pode passar 
                {
                    cheque che1 = new cheque();

                    if (che1.ExisteCheque(txtNumero.Text, txtAgencia.Text, txtConta.Text, txtBanco.Text, int.Parse(txtClienteCheque.Text), _Codigo))
                    {
                        MessageBox.Show("Já existe cadastrado no sistema um cheque com o Número, Agência, Conta e banco para esse cliente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // The combo's name text must also be filled, so a code in txtClienteCheque alone
                // is not enough.
                if (cmbClientesCheque.Text == "")
                {
                    MessageBox.Show("Informe o cliente\\empresa do cheque.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Columns are built lazily. An empty grid gets all 19 columns rebuilt, so the
                    // first add after the last row is removed resets the layout.
                    if (GridCheque.RowCount == 0)
                    {
                        CriarGrid();
                    }

                    // Values are positional and must follow CriarGrid's order: status "0" (open),
                    // then bank, agency, account and number. Next come the value, days, interest,
                    // interest value and net value. The due date is written twice (Vencimento and
                    // the hidden Bom Para), then nominal, terceiro, code 0, próprio, client code,
                    // client name and Data Base. Money boxes are stripped of the currency symbol,
                    // parsed and re-formatted with {0:C}.
                    GridCheque.Rows.Add("0", txtBanco.Text, txtAgencia.Text, txtConta.Text, txtNumero.Text, string.Format("{0:C}", double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))), txtDiasCheque.Text, txtJurosCheque.Text, string.Format("{0:C}", double.Parse(txtValorJurosCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))), string.Format("{0:C}", double.Parse(txtValorLiquidoCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))), UtilGeral.FormatarData(dtDataVencimentoCheque.Value), UtilGeral.FormatarData(dtDataVencimentoCheque.Value), txtNominal.Text, chkTerceiro.Checked, 0, chkProprio.Checked, txtClienteCheque.Text == "" ? 0 : int.Parse(txtClienteCheque.Text), cmbClientesCheque.Text, UtilGeral.FormatarData(dtDataBase.Value));
                    CalcularTotalBaixa();

                    // The boxes go back to the defaults that the zero checks above expect ("R$
                    // 0,00", "0").
                    txtBanco.Text = "";
                    txtAgencia.Text = "";
                    txtConta.Text = "";
                    txtNumero.Text = "";
                    txtValorCheque.Text = "";
                    dtDataVencimentoCheque.Value = DateTime.Today;
                    dtDataBase.Value = DateTime.Today;
                    // Clearing chkProprio raises CheckedChanged only if it was checked. That
                    // handler then reloads the client combo and copies txtCliente into the cheque
                    // client.
                    chkProprio.Checked = false;
                    chkTerceiro.Checked = false;
                    txtClienteCheque.Enabled = true;
                    cmbClientesCheque.Enabled = true;
                    txtNominal.Text = "";
                    txtJurosCheque.Text = "0";
                    txtValorLiquidoCheque.Text = "R$ 0,00";
                    txtDiasCheque.Text = "0";
                    txtValorJurosCheque.Text = "R$ 0,00";
                    txtBanco.Focus();
                }
            }
        }

        private void CarregarCheques() { }

        /// <summary>
        /// Rebuilds GridCheque's 19 columns and reloads the two status bitmaps. The columns are
        /// named so later code can read cells by name, and only the values change between rebuilds.
        /// </summary>
        private void CriarGrid() //Cria grid de cheque 
        {
            GridCheque.Columns.Clear();
            try
            {
                // The previous bitmaps are disposed before new ones are made, so each rebuild
                // holds only one pair. These two objects are what CellFormatting paints in column
                // 0.
                if (aberto != null) aberto.Dispose();
                if (baixado != null) baixado.Dispose();
                aberto = new Bitmap(Properties.Resources.tituloaberto);
                baixado = new Bitmap(Properties.Resources.titulobaixado);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            GridCheque.AllowUserToAddRows = false;
            // Column 0 is the status image and columns 13 and 15 are checkboxes (terceiro,
            // próprio). The remaining columns are text.
            GridCheque.Columns.AddRange(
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
                new DataGridViewCheckBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewCheckBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
                );

            GridCheque.Columns[0].Width = 30;
            GridCheque.Columns[1].Width = 80;
            GridCheque.Columns[2].Width = 80;
            GridCheque.Columns[3].Width = 100;
            GridCheque.Columns[4].Width = 80;
            GridCheque.Columns[5].Width = 90;
            GridCheque.Columns[6].Width = 60;
            GridCheque.Columns[7].Width = 60;
            GridCheque.Columns[8].Width = 90;
            GridCheque.Columns[9].Width = 100;
            GridCheque.Columns[10].Width = 75;
            GridCheque.Columns[11].Width = 90;
            GridCheque.Columns[12].Width = 120;
            GridCheque.Columns[13].Width = 60;
            // Column 14 is skipped here because it is hidden below.
            GridCheque.Columns[15].Width = 60;
            GridCheque.Columns[16].Width = 100;
            GridCheque.Columns[17].Width = 150;
            GridCheque.Columns[18].Width = 90;

            GridCheque.Columns[0].Name = "";
            GridCheque.Columns[1].Name = "Banco";
            GridCheque.Columns[2].Name = "Agência";
            GridCheque.Columns[3].Name = "Conta";
            GridCheque.Columns[4].Name = "Número";
            GridCheque.Columns[5].Name = "Valor";
            GridCheque.Columns[6].Name = "Dias";
            GridCheque.Columns[7].Name = "Juros";
            GridCheque.Columns[8].Name = "Valor Juros";
            GridCheque.Columns[9].Name = "Valor Líquido";
            GridCheque.Columns[10].Name = "Vencimento";
            GridCheque.Columns[11].Name = "Bom Para";
            GridCheque.Columns[12].Name = "Nominal";
            GridCheque.Columns[13].Name = "Terceiro";
            GridCheque.Columns[14].Name = "Codigo";
            GridCheque.Columns[15].Name = "Próprio";
            GridCheque.Columns[16].Name = "Cliente/Empresa";
            GridCheque.Columns[17].Name = "Nome Cliente/Empresa";
            GridCheque.Columns[18].Name = "Data Base";

            // Bom Para and Codigo are hidden. Codigo is still read by btLocalizarCheque to spot
            // cheques already in the grid.
            GridCheque.Columns[11].Visible = false;
            GridCheque.Columns[14].Visible = false;

            GridCheque.Columns["Valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCheque.Columns["Valor Líquido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCheque.Columns["Valor Juros"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCheque.Columns["Dias"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridCheque.Columns["Valor"].DefaultCellStyle.BackColor = Color.Yellow;
            GridCheque.Columns["Valor Líquido"].DefaultCellStyle.BackColor = Color.Yellow;

            // Every visible column is read-only, so cheque data can only change through the add
            // and remove buttons.
            GridCheque.Columns[0].ReadOnly = true;
            GridCheque.Columns[1].ReadOnly = true;
            GridCheque.Columns[2].ReadOnly = true;
            GridCheque.Columns[3].ReadOnly = true;
            GridCheque.Columns[4].ReadOnly = true;
            GridCheque.Columns[5].ReadOnly = true;
            GridCheque.Columns[6].ReadOnly = true;
            GridCheque.Columns[7].ReadOnly = true;
            GridCheque.Columns[8].ReadOnly = true;
            GridCheque.Columns[9].ReadOnly = true;
            GridCheque.Columns[10].ReadOnly = true;
            GridCheque.Columns[11].ReadOnly = true;
            GridCheque.Columns[12].ReadOnly = true;
            GridCheque.Columns[13].ReadOnly = true;
            GridCheque.Columns[15].ReadOnly = true;
            GridCheque.Columns[16].ReadOnly = true;
            GridCheque.Columns[17].ReadOnly = true;
            GridCheque.Columns[18].ReadOnly = true;

            GridCheque.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The handler is removed before it is added, so repeated rebuilds attach it once and
            // each cell is formatted once.
            GridCheque.CellFormatting -= GridCheque_CellFormatting;
            GridCheque.CellFormatting += GridCheque_CellFormatting;
        }

        /// <summary>
        /// Builds the grid of receivables linked to this entry. Only the last column, Valor Baixa,
        /// can be edited, and rows can be neither added nor deleted by the user.
        /// </summary>
        private void CriarGridContasAReceber() //GRID com as contas a receber que estão atreladas com esse financeiro
        {
            GridContasAReceber.Columns.Clear();
            GridContasAReceber.AllowUserToAddRows = false;
            GridContasAReceber.Columns.AddRange(
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
                );

            GridContasAReceber.Columns[0].Width = 100;
            GridContasAReceber.Columns[1].Width = 80;
            GridContasAReceber.Columns[2].Width = 150;
            GridContasAReceber.Columns[3].Width = 150;
            GridContasAReceber.Columns[4].Width = 50;
            GridContasAReceber.Columns[5].Width = 50;
            // Pedido and Mov. Financeira stay hidden but keep their values for code that reads
            // them by name.
            GridContasAReceber.Columns[4].Visible = false; //PEDIDO
            GridContasAReceber.Columns[5].Visible = false; //MOVIMENTO

            GridContasAReceber.Columns[0].Name = "Título";
            GridContasAReceber.Columns[1].Name = "Parcela";
            GridContasAReceber.Columns[2].Name = "Vencimento";
            GridContasAReceber.Columns[3].Name = "Valor Título";
            GridContasAReceber.Columns[4].Name = "Pedido";
            GridContasAReceber.Columns[5].Name = "Mov. Financeira";
            GridContasAReceber.Columns[6].Name = "Valor Baixa";

            GridContasAReceber.Columns[0].ReadOnly = true;
            GridContasAReceber.Columns[1].ReadOnly = true;
            GridContasAReceber.Columns[2].ReadOnly = true;
            GridContasAReceber.Columns[3].ReadOnly = true;
            GridContasAReceber.Columns[4].ReadOnly = true;
            GridContasAReceber.Columns[5].ReadOnly = true;
            GridContasAReceber.Columns[6].ReadOnly = false;
            GridContasAReceber.AllowUserToAddRows = false;
            GridContasAReceber.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Swaps the status string in column 0 for a bitmap only at paint time. The cell's stored
        /// value stays "0" or "1", which btExcluirCheque parses. Values that are not strings return
        /// untouched, and strings other than "0"/"1" keep their text.
        /// </summary>
        private void GridCheque_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                var packageStatus = e.Value as string;
                if (packageStatus == null) return;

                var cell = GridCheque[e.ColumnIndex, e.RowIndex];
                // The tooltip shows the raw status code behind the image.
                cell.ToolTipText = packageStatus; // Text value in the cell
                switch (packageStatus)
                {
                    case "1": // Bought
                        e.Value = baixado; //Image 
                        break;
                    case "0": // Open
                        e.Value = aberto;
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the current cheque row unless its status is "1", then recomputes the total.
        /// </summary>
        private void btExcluirCheque_Click(object sender, EventArgs e)
        {
            if (GridCheque.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // This reads the stored string in column 0, not the painted bitmap. Rows added by
                // this form always store "0" there.
                if (int.Parse(GridCheque.CurrentRow.Cells[0].Value.ToString()) == 1)
                {
                    //0 - Aberto
                    //1 - Fechado
                    MessageBox.Show("Cheque já encontra-se compransado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // If this was the last row, the next add or search rebuilds the columns via
                    // CriarGrid.
                    GridCheque.Rows.Remove(GridCheque.CurrentRow);
                    CalcularTotalBaixa();
                }
            }
        }

        /// <summary>
        /// On validation an empty box or "R$ 0,00" is normalised to "R$ 0,00". Any other text is
        /// stripped of the symbol and re-formatted as currency, and interest is then recomputed
        /// from it.
        /// </summary>
        private void txtValorCheque_Validated(object sender, EventArgs e)
        {
            if (txtValorCheque.Text != "" && txtValorCheque.Text != "R$ 0,00")
            {
                txtValorCheque.Text = (Convert.ToDouble(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
            }
            else
            {
                txtValorCheque.Text = "R$ 0,00";
            }
            CalcularJurosCheque();
        }

        /// <summary>
        /// Opens the basic-registration dialog for payment forms with code 0 and waits for it to
        /// close. It then refills the combo with the "VENDA" list when receiving and the "COMPRA"
        /// list when paying.
        /// </summary>
        private void btFormaPagamento_Click(object sender, EventArgs e) //CADASTRAR forma de pagamento
        {
            CadastrosBasicos FormaPag = new CadastrosBasicos();
            FormaPag.LngCodigo = 0;
            FormaPag.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_FormaPagamento;
            FormaPag.ShowDialog();
            new UtilForms().PreencherComboFormaPagamento_Novo(ref cmbFormaPagamento, _AReceber ? "VENDA" : "COMPRA");
        }

        private void txtValorDinheiro_Enter(object sender, EventArgs e)
        {
        }

        private void txtValorDinheiro_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Allows digits, comma, period, Enter and Backspace. Any other key is replaced with the
        /// null character so it never reaches the box.
        /// </summary>
        private void txtValorDinheiro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
            {
                e.KeyChar = (char)(Keys)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                }
            }

            // Enter recalculates the settlement total immediately instead of waiting for
            // validation.
            if (e.KeyChar == (char)Keys.Enter)
            {
                CalcularTotalBaixa();
            }
        }

        private void txtValorCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
            {
                e.KeyChar = (char)(Keys)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    // Only one decimal comma is allowed, and a period is turned into a comma.
                    // Typing '.' after "12" gives "12,", while ',' after "12,5" is dropped.
                    if (!txtValorCheque.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(Keys)0;
                    }
                }
            }
            // Runs while the key is still being handled, so the text it reads does not yet hold
            // this key. The Validated handler recomputes with the final value.
            CalcularJurosCheque();
        }

        /// <summary>
        /// On entry the box is reduced to digits and commas so the user edits a plain number. For
        /// example, "R$ 1.234,56" becomes "1234,56", and selecting all lets new typing replace it.
        /// </summary>
        private void txtValorCheque_Enter(object sender, EventArgs e)
        {
            string vlrFormatado = "";

            for (int i = 0; i <= txtValorCheque.Text.Length - 1; i++)
            {
                if ((txtValorCheque.Text[i] >= '0' && txtValorCheque.Text[i] <= '9') || txtValorCheque.Text[i] == ',')
                {
                    vlrFormatado = vlrFormatado + txtValorCheque.Text[i];
                }
            }
            txtValorCheque.Text = vlrFormatado;
            txtValorCheque.SelectAll();
        }

        /// <summary>
        /// On leave, the plain number is parsed with the current culture and shown as currency
        /// again. This matches the "R$ 0,00" comparisons used elsewhere.
        /// </summary>
        private void txtValorCheque_Leave(object sender, EventArgs e)
        {
            if (txtValorCheque.Text != "")
            {
                txtValorCheque.Text = Convert.ToDouble(txtValorCheque.Text).ToString("C");
            }
        }

        private void btLocalizarCheque_Click(object sender, EventArgs e)
        {
            //Verificando se a forma de pagamento é cheque
            bool Carregar = false;
            // The payment form must be a cheque form, and the check ignores case through ToUpper.
            if (cmbFormaPagamento.Text.ToUpper() != "CHEQUE" && cmbFormaPagamento.Text.ToUpper() != "CHEQUE - DINHEIRO")
            {
                MessageBox.Show("Para incluir cheque, a forma de pagamento deve ter cheque.", "Cheque", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Columns must exist before rows from the dialog are added by name and position.
                if (GridCheque.RowCount == 0)
                {
                    CriarGrid();
                }
                Browser_Cheque aux = new Browser_Cheque();

                aux.BuscarCheques = true;
                aux.ShowDialog();
                cheque che = new cheque();

                // Each selected row only supplies a Codigo. The full cheque record is fetched
                // again by that code before use.
                foreach (DataRow row in aux.DTChequeSelecionados.Rows)
                {
                    DataRow drTable = null;
                    che.RetornarochequePorCodigo(int.Parse(row["Codigo"].ToString()), ref drTable);

                    if (drTable != null)
                    {
                        // A linked cheque ends the whole loop with return. Cheques added earlier
                        // in this pass stay in the grid and have already been totaled.
                        if (drTable["Vinculado"].ToString() != "0") //0 Livre, se estiver em algum momento vinculado a um contaspagart é o código da conta a pagar
                        {
                            MessageBox.Show("O cheque já esta vinculado a um contas a pagar.", "Contas à Pagar", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        Carregar = false;
                        // A cheque already in the grid, matched on the hidden Codigo column, is
                        // skipped without a message.
                        foreach (DataGridViewRow Linha in GridCheque.Rows)
                        {
                            if (int.Parse(row["Codigo"].ToString()) == (int.Parse(Linha.Cells["Codigo"].Value.ToString()))) //Se ja existir na grid o cheque nao adiciona
                            {
                                Carregar = true;
                                break;
                            }
                        }

                        if (!Carregar)
                        {
                            if (drTable != null)
                            {
                                double ValorDoChequeParaBaixar = 0;

                                // The Valor Líquido column receives the amount to settle. With a
                                // 1000,00 cheque and a net value of 980,00, it shows R$ 980,00
                                // when chkPagarComValorLiquido is checked and R$ 1.000,00
                                // otherwise.
                                if (chkPagarComValorLiquido.Checked)
                                {
                                    ValorDoChequeParaBaixar = double.Parse(drTable["che_valorliquido_DB"].ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                                }
                                else
                                {
                                    ValorDoChequeParaBaixar = double.Parse(drTable["che_valor_DB"].ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                                }
                                // The Valor column always shows the gross value, and the real
                                // cheque code goes into the hidden Codigo column. The due date
                                // fills both date columns as the field's ToString. No Data Base
                                // value is passed, so that last column stays empty for cheques
                                // loaded here.
                                GridCheque.Rows.Add("0", drTable["che_banco_VC"], drTable["che_agencia_VC"], drTable["che_conta_VC"], drTable["che_numero_VC"], string.Format("{0:C}", double.Parse(drTable["che_valor_DB"].ToString().Replace("R$", "").Replace("R", "").Replace("$", ""))), drTable["che_diasvencimento_IN"], drTable["che_juros_DB"], string.Format("{0:C}", double.Parse(drTable["che_valorjuros_DB"].ToString().Replace("R$", "").Replace("R", "").Replace("$", ""))), string.Format("{0:C}", ValorDoChequeParaBaixar), drTable["che_vencimento_DT"].ToString(), drTable["che_vencimento_DT"].ToString(), drTable["che_nominal_VC"], drTable["che_terceiro_BT"], drTable["che_codigo_IN"], drTable["che_proprio_BT"], drTable["cli_codigo_IN"], drTable["cli_nome_VC"]);
                            }
                        }
                    }
                    // The total is recomputed after each selected row, not once at the end.
                    CalcularTotalBaixa();
                }
            }
        }

        private void btVisualizarPedido_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps only the characters Char.IsNumber accepts, which includes Unicode numerals beyond
        /// 0-9. Digits anywhere in the text are joined, so "12 - Loja 3" gives "123". Null or empty
        /// input, or any exception, gives "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string RetornoSomenteNumeros = "";

            try
            {
                if (!String.IsNullOrEmpty(Texto))
                {
                    for (int i = 0; i < Texto.Length; i++)
                    {
                        if (Char.IsNumber(Texto, i))
                        {
                            RetornoSomenteNumeros += Texto.Substring(i, 1);
                        }
                    }
                }
                return RetornoSomenteNumeros;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the payments grid. CodigoBaixa sits in column 0, and the payment form code and
        /// STATUS are hidden in columns 7 and 8.
        /// </summary>
        private void CriarGridBaixas()
        {
            GridBaixas.Columns.Clear();
            GridBaixas.AllowUserToAddRows = false;
            GridBaixas.Columns.AddRange(
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
                );

            GridBaixas.Columns[1].Width = 120;
            GridBaixas.Columns[2].Width = 90;
            GridBaixas.Columns[3].Width = 110;
            GridBaixas.Columns[4].Width = 100;
            GridBaixas.Columns[5].Width = 120;
            GridBaixas.Columns[6].Width = 120;

            GridBaixas.Columns[0].Name = "CodigoBaixa";
            GridBaixas.Columns[1].Name = "Forma de Pagamento";
            GridBaixas.Columns[2].Name = "Data Baixa";
            GridBaixas.Columns[3].Name = "R$ Juros";
            GridBaixas.Columns[4].Name = "R$ Desc.";
            GridBaixas.Columns[5].Name = "Valor Pago";
            GridBaixas.Columns[6].Name = "Usuário";
            GridBaixas.Columns[7].Name = "codigoformadepagamento";
            GridBaixas.Columns[8].Name = "STATUS";
            GridBaixas.Columns[6].Name = "Usuário";
            GridBaixas.Columns[7].Visible = false;
            GridBaixas.Columns[8].Visible = false; //status

            // For an existing record (_Codigo > 0) the payments grid is fully read-only with
            // whole-row selection. A new record keeps the grid defaults.
            if (_Codigo > 0)
            {
                GridBaixas.ReadOnly = true;
                GridBaixas.AllowUserToAddRows = false;
                GridBaixas.AllowUserToDeleteRows = false;
                GridBaixas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// Builds the three-column log grid (date, user, text), which is read-only in every case.
        /// </summary>
        private void CriarGridLog()
        {
            GridLog.Columns.Clear();
            GridLog.AllowUserToAddRows = false;
            GridLog.Columns.AddRange(
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
                );

            GridLog.Columns[0].Width = 120;
            GridLog.Columns[1].Width = 120;
            GridLog.Columns[2].Width = 450;

            GridLog.Columns[0].Name = "Data";
            GridLog.Columns[1].Name = "Usuário";
            GridLog.Columns[2].Name = "Log";

            if (_Codigo > 0)
            {
            }

            GridLog.ReadOnly = true;
            GridLog.AllowUserToAddRows = false;
            GridLog.AllowUserToDeleteRows = false;

            GridLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// On load, the cheque combo is filled with clients and the status bar shows the current
        /// user login and version.
        /// </summary>
        private void BaixarFinanceiro_Load(object sender, EventArgs e)
        {
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboCliente(ref cmbClientesCheque, 0, false);
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
        }

        private void chkTerceiro_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler and the Click and RowSelected handlers below do the same thing. They copy
        /// the digits of the combo's Value into the code box, then reload, which rewrites both the
        /// code and the name from the client record.
        /// </summary>
        private void cmbClientesCheque_AfterDropDown(object sender, EventArgs e)
        {
            if (cmbClientesCheque.Value != null)
            {
                txtClienteCheque.Text = RetornaSomenteNumeros(cmbClientesCheque.Value.ToString());
                CarregarClientecheque();
            }
        }

        private void cmbClientesCheque_Click(object sender, EventArgs e)
        {
            if (cmbClientesCheque.Value != null)
            {
                txtClienteCheque.Text = RetornaSomenteNumeros(cmbClientesCheque.Value.ToString());
                CarregarClientecheque();
            }
        }

        private void cmbClientesCheque_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            if (cmbClientesCheque.Value != null)
            {
                txtClienteCheque.Text = RetornaSomenteNumeros(cmbClientesCheque.Value.ToString());
                CarregarClientecheque();
            }
        }

        /// <summary>
        /// Looks up the typed client code and fills code and name from the record. It does nothing
        /// for an own cheque, because the combo then holds suppliers, not clients. When the code is
        /// not found, both boxes are cleared, which makes btAdiconar refuse the add.
        /// </summary>
        private void CarregarClientecheque()
        {
            if (chkProprio.Checked)
            {
                return;
            }
            if (txtClienteCheque.Text != "")
            {
                DataRow drCliente = null;
                new Cliente().RetornaroClientePorCodigo(int.Parse(txtClienteCheque.Text), ref drCliente);

                if (drCliente != null)
                {
                    txtClienteCheque.Text = drCliente["cli_codigo_IN"].ToString();
                    cmbClientesCheque.Text = drCliente["cli_nome_VC"].ToString();
                }
                else
                {
                    txtClienteCheque.Text = "";
                    cmbClientesCheque.Text = "";
                    MessageBox.Show("Não foi possível localizar o cliente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void chkProprio_CheckedChanged(object sender, EventArgs e)
        {
            // The data source is dropped and both boxes are cleared before refilling, so no client
            // is left selected in a supplier list or the other way round.
            cmbClientesCheque.DataSource = null;
            txtClienteCheque.Text = "";
            cmbClientesCheque.Text = "";
            if (chkProprio.Checked)
            {
                lblTipoCouF.Text = "Fornecedor";
                lblDescricaoTipo.Text = "Nome Fornecedor (EMPRESA)";
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbClientesCheque, false, 0);
            }
            else
            {
                lblTipoCouF.Text = "Cliente";
                lblDescricaoTipo.Text = "Nome Cliente";
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboCliente(ref cmbClientesCheque, 0, false);
                // Outside own-cheque mode, the cheque client defaults to the form's main client
                // and is looked up right away.
                txtClienteCheque.Text = txtCliente.Text;
                CarregarClientecheque();
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Effectively accepts only digits. Comma and period pass the first test but are dropped in
        /// the second, which keeps int.Parse on this box working. Enter triggers the client lookup.
        /// </summary>
        private void txtClienteCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
            {
                e.KeyChar = (char)(Keys)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    e.KeyChar = (char)(Keys)0;
                }
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                CarregarClientecheque();
            }
        }

        /// <summary>
        /// Leaving a money box recomputes the settlement total from its final text.
        /// </summary>
        private void txtAcrescimo_Validated(object sender, EventArgs e)
        {
            CalcularTotalBaixa();
        }

        private void txtDesconto_Validated(object sender, EventArgs e)
        {
            // Any exception from the total is swallowed here, so focus moves on with no message
            // and the previous total stays.
            try
            {
                CalcularTotalBaixa();
            }
            catch
            {
            }
        }

        private void txtValorDinheiro_Validated(object sender, EventArgs e)
        {
            CalcularTotalBaixa();
        }

        /// <summary>
        /// Opens a new client or supplier registration, depending on chkProprio, and waits for it
        /// to close. It then reloads the combo so the new entry can be picked, but it does not
        /// select it.
        /// </summary>
        private void btCadastrarCliente_Click(object sender, EventArgs e)
        {
            if (chkProprio.Checked)
            {
                CadastroFornecedor formBase = new CadastroFornecedor();
                formBase.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                formBase.ShowDialog();
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbClientesCheque, false, 0);
            }
            else
            {
                CadastroCliente formBase = new CadastroCliente();
                formBase.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                formBase.ShowDialog();
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboCliente(ref cmbClientesCheque, 0, false);
            }
        }

        /// <summary>
        /// Uses the same key filter and single-comma rule as the cheque value, and Enter recomputes
        /// the total.
        /// </summary>
        private void txtPercentualDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != (char)Keys.Back)
            {
                e.KeyChar = (char)(Keys)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPercentualDesconto.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(Keys)0;
                    }
                }
            }
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (txtPercentualDesconto.Text == "" || txtPercentualDesconto.Text == "0")
                {
                }
                CalcularTotalBaixa();
            }
        }

        /// <summary>
        /// Leave, Validating and Validated each recompute unless the text is "0%", so one focus
        /// change can recompute up to three times.
        /// </summary>
        private void txtPercentualDesconto_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtPercentualDesconto.Text != "0%")
            {
                CalcularTotalBaixa();
            }
        }

        private void txtPercentualDesconto_Validated(object sender, EventArgs e)
        {
            if (txtPercentualDesconto.Text != "0%")
            {
                CalcularTotalBaixa();
            }
        }

        private void txtPercentualDesconto_Leave(object sender, EventArgs e)
        {
            // An empty box becomes "0". That is not "0%", so the total is still recomputed right
            // after.
            if (txtPercentualDesconto.Text == "")
            {
                txtPercentualDesconto.Text = "0";
            }
            if (txtPercentualDesconto.Text != "0%")
            {
                CalcularTotalBaixa();
            }
        }

        /// <summary>
        /// Closing the payment-form list recomputes the total for the chosen form.
        /// </summary>
        private void cmbFormaPagamento_DropDownClosed(object sender, EventArgs e)
        {
            CalcularTotalBaixa();
        }
    }
}

/*
 * Opens the settlement ("baixa") and change dialogs for installments listed in the receivables and
 * payables grids, and clears the grids when the entity type or status filters change.
 * btBaixar_Click checks the selection and reads global setting 1300: the string "1" calls
 * Baixa_2_0 and any other value calls Baixa_1_0. It then reloads the grid and returns to the
 * installment it remembered. Both Baixa methods check permission, paid status and factoring swaps,
 * and gather every row whose checkbox column is true into a DataTable. They pass that table and
 * the current row's keys to a BaixarFinanceiro_Novo dialog. The shared field _CodigosPedidoFaccao
 * chooses which right is checked; when it is not empty, it is cleared and the form closes after
 * the dialog.
 */
#region using
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using static BrasaTec.Util_Ambiente;
using Infragistics.Win.UltraWinGrid;
using System.Web;
#endregion

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : Form
    {
        #region Métodos

        /// <summary>
        /// Settles entries for whichever of tabReceitas or tabDespesas is active and does nothing
        /// for any other tab. Any exception from reading cells is caught by the outer handler,
        /// which shows only its message, and the dialog is not opened. Such exceptions include a
        /// null cell Value, a non-numeric text given to int.Parse and a non-boolean text given to
        /// bool.Parse.
        /// </summary>
        private void Baixa_1_0()
        {
            try
            {
                // Receivables branch; the tabDespesas branch below repeats each step against
                // GridDespesas.
                if (tabPrincipal.SelectedTab == this.tabReceitas)
                {
                    // The permission is queried before the selection check, so VerificaPermissao
                    // runs even when nothing is selected. An empty _CodigosPedidoFaccao selects
                    // FINANCEIRO/BAIXAR. Any other value selects PEDIDOFACCAO/BAIXARFINANCEIRO,
                    // and a null field also compares unequal to "" and takes the facção right.
                    bool PossuiPermissao = false;

                    // Senão é baixa de pedido de facção, então verifica se possui permissão normal do financeiro
                    if (_CodigosPedidoFaccao == "")
                        PossuiPermissao = new Usuario().VerificaPermissao("FINANCEIRO", "BAIXAR", true);
                    else
                        PossuiPermissao = new Usuario().VerificaPermissao("PEDIDOFACCAO", "BAIXARFINANCEIRO", true);

                    // Verifica se alguma linha está selecionada
                    if (GridReceita.SelectedCells.Count == 0)
                    {
                        // SelectedCells only proves that something is selected; every later read
                        // uses CurrentRow, the row that holds the current cell.
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Verifica se possui permissão
                    if (PossuiPermissao)
                    {
                        // Verifica se o registro já está baixado
                        if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            // Column index 1 is read as the paid flag: the integer 1 stops here
                            // and any other integer continues. Only the current row is tested, not
                            // the checked rows gathered below.
                            MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Column 0 equal to the text "0" gives false, and any other text, for
                        // example "1", gives true. The result is passed to the dialog as AReceber.
                        bool reg_TipoR;
                        // The dialog is created before the remaining checks, so an early return
                        // leaves it created but never shown.
                        BaixarFinanceiro_Novo _baixarFinanceiro = new BaixarFinanceiro_Novo();

                        // Determina do registro selecionado é de recebimento
                        if (this.GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                            reg_TipoR = false;
                        else
                            reg_TipoR = true;

                        // Becomes true at the first checked row. This first value only gates the
                        // filter checks below; the value handed to the dialog is worked out again
                        // from the row count.
                        bool BaixarEmLote = false;

                        // Cria o DataTable para armazenar os titulos que devem sofrer a baixa em lote
                        DataTable dtContasReceber = new DataTable();
                        // One row per checked grid row, holding title code, installment sequence,
                        // installment code and title text. The dialog receives these column names
                        // through _DTContasReceber.
                        dtContasReceber.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Parcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("CodigoParcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Título", System.Type.GetType("System.String"));

                        //Verificar se seleccionado o campo do grid parcela, caso esteja............
                        foreach (DataGridViewRow linhas in this.GridReceita.Rows)
                        {
                            // Column 3 is the row checkbox, and its text must parse as "True" or
                            // "False". Every grid row is visited, so a checked row is included
                            // even when it is outside the current selection.
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                BaixarEmLote = true;
                                DataRow drContaReceber = dtContasReceber.NewRow();
                                // Named columns map as follows: "Codigo Título" to Codigo,
                                // "SeqParcela" to Parcela and "Código" to CodigoParcela. For a
                                // checked row with 15, 2 and 301 in those columns, the table gains
                                // the row (15, 2, 301, title text).
                                drContaReceber["Codigo"] = int.Parse(linhas.Cells["Codigo Título"].Value.ToString());
                                drContaReceber["Parcela"] = int.Parse(linhas.Cells["SeqParcela"].Value.ToString());
                                drContaReceber["CodigoParcela"] = int.Parse(linhas.Cells["Código"].Value.ToString());
                                drContaReceber["Título"] = linhas.Cells["Título"].Value.ToString();
                                dtContasReceber.Rows.Add(drContaReceber);
                            }
                        }

                        // These rejections apply as soon as one row is checked, even when only
                        // that one row is checked.
                        if (BaixarEmLote)
                        {
                            // With both the payables-only and receivables-only boxes ticked, the
                            // list mixes both kinds, and the batch refuses to go on.
                            if (chkSomentePagar.Checked && chkSomenteReceber.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // A list filtered to include paid entries is refused with the same
                            // message.
                            if (chkBaixado.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        // A second pass over the checked rows stops at the first row whose
                        // "trocado" column is "1" and shows its number from the "Factoring"
                        // column. Because the dialog has not opened yet, no checked row is settled
                        // in that case.
                        foreach (DataGridViewRow linhas in this.GridReceita.Rows)
                        {
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                if (linhas.Cells["trocado"].Value.ToString() == "1")
                                {
                                    MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + linhas.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        try
                        {
                            // The flag handed on depends on the count only. Zero or one checked
                            // rows give false, and two or more give true. For example, three
                            // checked rows give true, while a single checked row still passed the
                            // filter checks but is sent as a single settlement.
                            if (dtContasReceber.Rows.Count > 1)
                                BaixarEmLote = true;
                            else
                                BaixarEmLote = false;
                        }
                        catch { BaixarEmLote = false; };

                        int Imprimir = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString());

                        // The table is handed over even when it has zero or one rows, next to the
                        // keys read from the current row.
                        _baixarFinanceiro._DTContasReceber = dtContasReceber;
                        _baixarFinanceiro._BaixarEmLote = BaixarEmLote;
                        _baixarFinanceiro.Acao = Enu_AcaoForm.Acao_Baixar;
                        // Codigo, CodigoParcela and Parcela come from the same named columns used
                        // for the table, but they are read from CurrentRow.
                        _baixarFinanceiro.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                        _baixarFinanceiro.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                        _baixarFinanceiro.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                        _baixarFinanceiro.AReceber = reg_TipoR;
                        // The combo text, such as "Cliente" or "Fornecedor", goes to the dialog
                        // unchanged as Tipo.
                        _baixarFinanceiro.Tipo = cmbTipo.Text;
                        // ShowDialog blocks until the settlement dialog closes. The lines after it
                        // run no matter how the dialog was closed.
                        _baixarFinanceiro.ShowDialog();

                        //Caso seja uma baixa de faccao, fecha o browser ao finalizar a baixa
                        if (_CodigosPedidoFaccao != "")
                        {
                            // The field is cleared before Close so the facção mode does not stay
                            // set. Control then returns to btBaixar_Click, which goes on with its
                            // reload.
                            _CodigosPedidoFaccao = "";
                            this.Close();
                        }
                    }
                }
                else if (tabPrincipal.SelectedTab == this.tabDespesas)
                {
                    // Payables branch, with the same order of steps as the receivables branch. The
                    // local names such as dtContasReceber are kept on this tab too.
                    bool PossuiPermissao = false;

                    //Senão é baixa de pedido de facção, então verifica se possui permissão normal do financeiro
                    if (_CodigosPedidoFaccao == "")
                        PossuiPermissao = new Usuario().VerificaPermissao("FINANCEIRO", "BAIXAR", true);
                    else
                        PossuiPermissao = new Usuario().VerificaPermissao("PEDIDOFACCAO", "BAIXARFINANCEIRO", true);

                    // Verifica se alguma linha está selecionada
                    if (GridDespesas.SelectedCells.Count == 0)
                    {
                        // The selection test again comes after the permission query, so the
                        // permission prompt logic runs first.
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Verifica se possui permissão
                    if (PossuiPermissao)
                    {
                        // Verifica se o registro já está baixado
                        if (int.Parse(this.GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            // Paid flag in column 1 of the current payables row; the value 1 ends
                            // the method.
                            MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        bool reg_TipoR;
                        // The created dialog is dropped unused if any check below returns.
                        BaixarFinanceiro_Novo _baixarFinanceiro = new BaixarFinanceiro_Novo();

                        // Determina do registro selecionado é de recebimento
                        if (this.GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                            reg_TipoR = false;
                        else
                            reg_TipoR = true;

                        // An early flag used only to decide whether the batch filter rules apply.
                        bool BaixarEmLote = false;

                        // Cria o DataTable para armazenar os titulos que devem sofrer a baixa em lote
                        DataTable dtContasReceber = new DataTable();
                        // Same four columns as on the receivables tab, so the dialog reads one
                        // table layout from both tabs.
                        dtContasReceber.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Parcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("CodigoParcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Título", System.Type.GetType("System.String"));

                        //Verificar se seleccionado o campo do grid parcela, caso esteja............
                        foreach (DataGridViewRow linhas in this.GridDespesas.Rows)
                        {
                            // Checked rows are found by position 3, while their values are read by
                            // column name.
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                BaixarEmLote = true;
                                DataRow drContaReceber = dtContasReceber.NewRow();
                                drContaReceber["Codigo"] = int.Parse(linhas.Cells["Codigo Título"].Value.ToString());
                                drContaReceber["Parcela"] = int.Parse(linhas.Cells["SeqParcela"].Value.ToString());
                                drContaReceber["CodigoParcela"] = int.Parse(linhas.Cells["Código"].Value.ToString());
                                drContaReceber["Título"] = linhas.Cells["Título"].Value.ToString();
                                dtContasReceber.Rows.Add(drContaReceber);
                            }
                        }

                        if (BaixarEmLote)
                        {
                            // Both type boxes ticked blocks a payables batch in the same way.
                            if (chkSomentePagar.Checked && chkSomenteReceber.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // The paid filter blocks a payables batch too.
                            if (chkBaixado.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        foreach (DataGridViewRow linhas in this.GridDespesas.Rows)
                        {
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                // The first swapped title among the checked payables rows cancels
                                // the whole operation.
                                if (linhas.Cells["trocado"].Value.ToString() == "1")
                                {
                                    MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + linhas.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        try
                        {
                            // Zero or one rows give a single settlement, and more than one gives a
                            // batch.
                            if (dtContasReceber.Rows.Count > 1)
                                BaixarEmLote = true;
                            else
                                BaixarEmLote = false;
                        }
                        catch { BaixarEmLote = false; };

                        int Imprimir = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString());

                        // The keys and table are set before ShowDialog, since the dialog is modal
                        // and reads them while it is open.
                        _baixarFinanceiro._DTContasReceber = dtContasReceber;
                        _baixarFinanceiro._BaixarEmLote = BaixarEmLote;
                        _baixarFinanceiro.Acao = Enu_AcaoForm.Acao_Baixar;
                        _baixarFinanceiro.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                        _baixarFinanceiro.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                        _baixarFinanceiro.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                        _baixarFinanceiro.AReceber = reg_TipoR;
                        _baixarFinanceiro.Tipo = cmbTipo.Text;
                        // Blocks until the dialog closes.
                        _baixarFinanceiro.ShowDialog();

                        //Caso seja uma baixa de faccao, fecha o browser ao finalizar a baixa
                        if (_CodigosPedidoFaccao != "")
                        {
                            // Clearing the field before Close ends the facção mode for this form.
                            _CodigosPedidoFaccao = "";
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse and null-reference errors from either branch end here and show only the
                // message text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same checks, table building and dialog call as Baixa_1_0, step for step.
        /// btBaixar_Click calls it instead when setting 1300 returns "1", so a change made in one
        /// method does not reach the other path.
        /// </summary>
        private void Baixa_2_0()
        {
            try
            {
                if (tabPrincipal.SelectedTab == this.tabReceitas)
                {
                    // Right selection depends on _CodigosPedidoFaccao, just as in Baixa_1_0.
                    bool PossuiPermissao = false;

                    // Senão é baixa de pedido de facção, então verifica se possui permissão normal do financeiro
                    if (_CodigosPedidoFaccao == "")
                        PossuiPermissao = new Usuario().VerificaPermissao("FINANCEIRO", "BAIXAR", true);
                    else
                        PossuiPermissao = new Usuario().VerificaPermissao("PEDIDOFACCAO", "BAIXARFINANCEIRO", true);

                    // Verifica se alguma linha está selecionada
                    if (GridReceita.SelectedCells.Count == 0)
                    {
                        // Empty selection ends the method without touching the grid.
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Verifica se possui permissão
                    if (PossuiPermissao)
                    {
                        // Verifica se o registro já está baixado
                        if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            // A current row with 1 in column 1 is already paid and is not settled
                            // again.
                            MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // True unless column 0 holds exactly "0".
                        bool reg_TipoR;
                        BaixarFinanceiro_Novo _baixarFinanceiro = new BaixarFinanceiro_Novo();

                        // Determina do registro selecionado é de recebimento
                        if (this.GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                            reg_TipoR = false;
                        else
                            reg_TipoR = true;

                        bool BaixarEmLote = false;

                        // Cria o DataTable para armazenar os titulos que devem sofrer a baixa em lote
                        DataTable dtContasReceber = new DataTable();
                        // Table layout passed to the dialog: three integer keys and the title
                        // text.
                        dtContasReceber.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Parcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("CodigoParcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Título", System.Type.GetType("System.String"));

                        //Verificar se seleccionado o campo do grid parcela, caso esteja............
                        foreach (DataGridViewRow linhas in this.GridReceita.Rows)
                        {
                            // A checkbox cell whose text is not a boolean throws here, and the
                            // outer catch ends the method.
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                BaixarEmLote = true;
                                DataRow drContaReceber = dtContasReceber.NewRow();
                                drContaReceber["Codigo"] = int.Parse(linhas.Cells["Codigo Título"].Value.ToString());
                                drContaReceber["Parcela"] = int.Parse(linhas.Cells["SeqParcela"].Value.ToString());
                                drContaReceber["CodigoParcela"] = int.Parse(linhas.Cells["Código"].Value.ToString());
                                drContaReceber["Título"] = linhas.Cells["Título"].Value.ToString();
                                dtContasReceber.Rows.Add(drContaReceber);
                            }
                        }

                        if (BaixarEmLote)
                        {
                            // The batch rules run only when at least one row is checked.
                            if (chkSomentePagar.Checked && chkSomenteReceber.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            if (chkBaixado.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        foreach (DataGridViewRow linhas in this.GridReceita.Rows)
                        {
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                // Swapped titles are checked across all checked rows, not only the
                                // current one.
                                if (linhas.Cells["trocado"].Value.ToString() == "1")
                                {
                                    MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + linhas.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        try
                        {
                            // With two checked rows, for example, the count is 2 and the batch
                            // flag is true; with one row it is false.
                            if (dtContasReceber.Rows.Count > 1)
                                BaixarEmLote = true;
                            else
                                BaixarEmLote = false;
                        }
                        catch { BaixarEmLote = false; };

                        int Imprimir = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString());

                        // The table, batch flag, action and current-row keys all go to the dialog
                        // before it opens.
                        _baixarFinanceiro._DTContasReceber = dtContasReceber;
                        _baixarFinanceiro._BaixarEmLote = BaixarEmLote;
                        _baixarFinanceiro.Acao = Enu_AcaoForm.Acao_Baixar;
                        _baixarFinanceiro.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                        _baixarFinanceiro.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                        _baixarFinanceiro.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                        _baixarFinanceiro.AReceber = reg_TipoR;
                        _baixarFinanceiro.Tipo = cmbTipo.Text;
                        // Modal call; the form waits here until the user closes the dialog.
                        _baixarFinanceiro.ShowDialog();

                        //Caso seja uma baixa de faccao, fecha o browser ao finalizar a baixa
                        if (_CodigosPedidoFaccao != "")
                        {
                            // Facção mode is reset and the browser closes after its single
                            // settlement.
                            _CodigosPedidoFaccao = "";
                            this.Close();
                        }
                    }
                }
                else if (tabPrincipal.SelectedTab == this.tabDespesas)
                {
                    // Payables branch of Baixa_2_0, using GridDespesas throughout.
                    bool PossuiPermissao = false;

                    //Senão é baixa de pedido de facção, então verifica se possui permissão normal do financeiro
                    if (_CodigosPedidoFaccao == "")
                        PossuiPermissao = new Usuario().VerificaPermissao("FINANCEIRO", "BAIXAR", true);
                    else
                        PossuiPermissao = new Usuario().VerificaPermissao("PEDIDOFACCAO", "BAIXARFINANCEIRO", true);

                    // Verifica se alguma linha está selecionada
                    if (GridDespesas.SelectedCells.Count == 0)
                    {
                        // Message and return when no payables cell is selected.
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Verifica se possui permissão
                    if (PossuiPermissao)
                    {
                        // Verifica se o registro já está baixado
                        if (int.Parse(this.GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            // Already-paid payables rows stop here.
                            MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        bool reg_TipoR;
                        BaixarFinanceiro_Novo _baixarFinanceiro = new BaixarFinanceiro_Novo();

                        // Determina do registro selecionado é de recebimento
                        if (this.GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                            reg_TipoR = false;
                        else
                            reg_TipoR = true;

                        // Gates only the filter checks below; the value passed on is recomputed
                        // from the count.
                        bool BaixarEmLote = false;

                        // Cria o DataTable para armazenar os titulos que devem sofrer a baixa em lote
                        DataTable dtContasReceber = new DataTable();
                        dtContasReceber.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Parcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("CodigoParcela", System.Type.GetType("System.Int32"));
                        dtContasReceber.Columns.Add("Título", System.Type.GetType("System.String"));

                        //Verificar se seleccionado o campo do grid parcela, caso esteja............
                        foreach (DataGridViewRow linhas in this.GridDespesas.Rows)
                        {
                            // Every checked payables row adds one row to the table.
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                BaixarEmLote = true;
                                DataRow drContaReceber = dtContasReceber.NewRow();
                                drContaReceber["Codigo"] = int.Parse(linhas.Cells["Codigo Título"].Value.ToString());
                                drContaReceber["Parcela"] = int.Parse(linhas.Cells["SeqParcela"].Value.ToString());
                                drContaReceber["CodigoParcela"] = int.Parse(linhas.Cells["Código"].Value.ToString());
                                drContaReceber["Título"] = linhas.Cells["Título"].Value.ToString();
                                dtContasReceber.Rows.Add(drContaReceber);
                            }
                        }

                        if (BaixarEmLote)
                        {
                            // Mixed type filters refuse a payables batch.
                            if (chkSomentePagar.Checked && chkSomenteReceber.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            if (chkBaixado.Checked)
                            {
                                MessageBox.Show("Para realizar a baixa em lote, é necessário que escolha entre:  Contas à Pagar ou Contas à Receber e que esteja com status em Aberto.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        foreach (DataGridViewRow linhas in this.GridDespesas.Rows)
                        {
                            if (bool.Parse(linhas.Cells[3].Value.ToString()))
                            {
                                // The factoring number shown comes from the first swapped row
                                // found.
                                if (linhas.Cells["trocado"].Value.ToString() == "1")
                                {
                                    MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + linhas.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        try
                        {
                            // A count above 1 selects batch mode.
                            if (dtContasReceber.Rows.Count > 1)
                                BaixarEmLote = true;
                            else
                                BaixarEmLote = false;
                        }
                        catch { BaixarEmLote = false; };

                        int Imprimir = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString());

                        // Same hand-over as in the receivables branch.
                        _baixarFinanceiro._DTContasReceber = dtContasReceber;
                        _baixarFinanceiro._BaixarEmLote = BaixarEmLote;
                        _baixarFinanceiro.Acao = Enu_AcaoForm.Acao_Baixar;
                        _baixarFinanceiro.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                        _baixarFinanceiro.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                        _baixarFinanceiro.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                        _baixarFinanceiro.AReceber = reg_TipoR;
                        _baixarFinanceiro.Tipo = cmbTipo.Text;
                        // Blocks until the user closes the dialog.
                        _baixarFinanceiro.ShowDialog();

                        //Caso seja uma baixa de faccao, fecha o browser ao finalizar a baixa
                        if (_CodigosPedidoFaccao != "")
                        {
                            // Leaves facção mode and closes the form.
                            _CodigosPedidoFaccao = "";
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the message of any exception raised by either branch.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Checks the selection itself, then calls the Baixa method chosen by setting 1300. It then
        /// reads the current installment code, reloads the grid and moves back to that installment.
        /// The reload and reposition run whether the dialog settled anything or a check returned
        /// early.
        /// </summary>
        private void btBaixar_Click(object sender, EventArgs e)
        {
            // On the receivables tab an empty selection returns at once; the payables tab below
            // uses an else instead.
            if (tabPrincipal.SelectedTab == this.tabReceitas)
            {
                if (GridReceita.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The setting is read on each click. Only the exact string "1" chooses Baixa_2_0.
                if (new Global().RetornarValorPorCodigo(1300) == "1")
                    Baixa_2_0();
                else
                    Baixa_1_0();

                // Read after the Baixa method returns and before the reload, because
                // btAtualizar_Click replaces the grid rows along with the current row.
                int _codigoParcelaAtualizar = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString());

                //Atualiza Grid
                btAtualizar_Click(sender, e);

                //Reposiciona na linha
                LocalizarRegistro(_codigoParcelaAtualizar);
            }

            // A separate if rather than else if. After the receivables branch the tab is still
            // tabReceitas, so this branch is skipped.
            if (tabPrincipal.SelectedTab == this.tabDespesas)
            {
                if (GridDespesas.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Same choice between Baixa_2_0 and Baixa_1_0 by setting 1300.
                    if (new Global().RetornarValorPorCodigo(1300) == "1")
                        Baixa_2_0();
                    else
                        Baixa_1_0();

                    // Installment code kept so that LocalizarRegistro can find the row again after
                    // the reload.
                    int _codigoParcelaAtualizar = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString());

                    //Atualiza Grid
                    btAtualizar_Click(sender, e);

                    //Reposiciona na linha
                    LocalizarRegistro(_codigoParcelaAtualizar);
                }
            }
        }

        /// <summary>
        /// Sets up the filter for the chosen entity type. It unbinds and empties the combo, sets
        /// the labels, renames columns 9 and 10 of GridReceita and refills the combo with the
        /// matching list. It then clears both grids so that rows loaded under the previous type are
        /// dropped. A text matching none of the five cases changes nothing.
        /// </summary>
        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTipo.Text == "Cliente")
            {
                // DataSource is set to null before the combo is refilled by the fill call below.
                this.cmbClientes.DataSource = null;
                lblTipo.Text = "Cliente";
                this.lblDescricaoTipo.Text = "Nome / Razão Social Cliente";
                // Only the Name property of GridReceita columns changes; GridDespesas keeps its
                // column names. Column 9 is the cell btAlterar_Click parses as
                // Cliente_Forncedor_Vendedor.
                this.GridReceita.Columns[9].Name = "Cliente";
                this.GridReceita.Columns[10].Name = "Nome / Razão Social Cliente";
                cmbClientes.Text = "";
                txtCliente.Text = "";
                new UtilForms().PreencherComboCliente(ref cmbClientes, 0, false);

                try
                {
                    // DataGridView.Rows.Clear throws InvalidOperationException on a data-bound
                    // grid, and the empty catch swallows it. GridDespesas is cleared first, so a
                    // throw there also skips GridReceita.
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
            }
            else if (cmbTipo.Text == "Vendedor")
            {
                this.cmbClientes.DataSource = null;
                lblTipo.Text = "Vendedor";
                this.lblDescricaoTipo.Text = "Nome Vendedor";
                this.GridReceita.Columns[9].Name = "Vendedor";
                this.GridReceita.Columns[10].Name = "Nome Vendedor";
                cmbClientes.Text = "";
                txtCliente.Text = "";
                // The Vendedor list fill takes the combo only.
                new UtilForms().PreencherComboVendedor(ref cmbClientes);

                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
            }
            else if (cmbTipo.Text == "Fornecedor")
            {
                this.cmbClientes.DataSource = null;
                lblTipo.Text = "Fornecedor";
                this.lblDescricaoTipo.Text = "Razão Social";
                this.GridReceita.Columns[9].Name = "Fornecedor";
                this.GridReceita.Columns[10].Name = "Razão Social";
                cmbClientes.Text = "";
                txtCliente.Text = "";
                // Fornecedor and Facção both call PreencherComboFornecedor and differ only in the
                // second argument: false here and true for Facção.
                new UtilForms().PreencherComboFornecedor(ref cmbClientes, false, 0);

                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
            }
            else if (cmbTipo.Text == "Facção")
            {
                this.cmbClientes.DataSource = null;
                lblTipo.Text = "Facção";
                this.lblDescricaoTipo.Text = "Nome";
                this.GridReceita.Columns[9].Name = "Facção";
                this.GridReceita.Columns[10].Name = "Nome";
                cmbClientes.Text = "";
                txtCliente.Text = "";
                // Facção passes true as the second argument of the same fill used for Fornecedor.
                new UtilForms().PreencherComboFornecedor(ref cmbClientes, true, 0);

                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
            }
            else if (cmbTipo.Text == "")
            {
                // An empty type gives general labels, names column 9 "Código" and fills the combo
                // with the same call as Fornecedor.
                this.cmbClientes.DataSource = null;
                lblTipo.Text = "";
                this.lblDescricaoTipo.Text = "Nome";
                this.GridReceita.Columns[9].Name = "Código";
                this.GridReceita.Columns[10].Name = "Nome";
                cmbClientes.Text = "";
                txtCliente.Text = "";
                new UtilForms().PreencherComboFornecedor(ref cmbClientes, false, 0);

                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
            }
        }

        private void chkSomenteReceber_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void chkSomentePagar_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changing the paid filter empties both grids, so the user reloads before acting on rows.
        /// The catch covers the data-bound case described in cmbTipo_SelectedIndexChanged.
        /// </summary>
        private void chkBaixado_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Limpa os grids
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changing the open filter empties both grids in the same way as the paid filter.
        /// </summary>
        private void chkAberto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Limpa os grids
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens GerarFinanceiro in change mode for the current row of the active tab. It first
        /// checks the selection, the FINANCEIRO/ALTERAR right and the paid flag in column 1. Only
        /// the current row is used, and checked rows play no part. Without the right the method
        /// does nothing visible. A swapped title shows the factoring message instead of the dialog
        /// and skips the reload.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e)
        {
            bool reg_tipoR;
            // Starts at 0 and is set from the current row before the dialog opens, because the
            // reload afterwards replaces the rows.
            int _codigoParcelaAtualizar = 0;

            if (tabPrincipal.SelectedTab == this.tabReceitas)
            {
                if (GridReceita.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // On this path the permission is checked after the selection, unlike in the Baixa
                // methods.
                if (new Usuario().VerificaPermissao("FINANCEIRO", "ALTERAR", true))
                {
                    // Paid entries cannot be changed; the value 1 in column 1 returns.
                    if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 1)
                    {
                        MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Guarda Codigo parcela
                    _codigoParcelaAtualizar = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString());

                    // The dialog gets its action and keys before the swap check, so a swapped
                    // title leaves it created but not shown.
                    GerarFinanceiro _gerarFinanceiro = new GerarFinanceiro();
                    _gerarFinanceiro.Acao = Enu_AcaoForm.Acao_Alterar;
                    _gerarFinanceiro.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                    // Column 9 is read by position and must hold an integer code, whatever name
                    // cmbTipo_SelectedIndexChanged gave it.
                    _gerarFinanceiro.Cliente_Forncedor_Vendedor = int.Parse(GridReceita.CurrentRow.Cells[9].Value.ToString());

                    // Column 0 equal to "0" gives false for AReceber, and any other text gives
                    // true.
                    if (this.GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                        reg_tipoR = false;
                    else
                        reg_tipoR = true;

                    // On this tab a swapped title skips the dialog and the reload through the else
                    // branch.
                    if (this.GridReceita.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                    {
                        MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridReceita.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        _gerarFinanceiro.Tipo = cmbTipo.Text;
                        _gerarFinanceiro.AReceber = reg_tipoR;
                        // FinanceiroSite is set to true on both tabs.
                        _gerarFinanceiro.FinanceiroSite = true;
                        _gerarFinanceiro.ShowDialog();

                        //Atualiza Grid
                        btAtualizar_Click(sender, e);

                        //Reposiciona na linha
                        LocalizarRegistro(_codigoParcelaAtualizar);
                    }
                }
            }
            else if (tabPrincipal.SelectedTab == this.tabDespesas)
            {
                // Payables branch: the same checks against GridDespesas.
                if (GridDespesas.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same FINANCEIRO/ALTERAR right as the receivables branch.
                if (new Usuario().VerificaPermissao("FINANCEIRO", "ALTERAR", true))
                {
                    if (int.Parse(GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 1)
                    {
                        MessageBox.Show("Registro já encontra-se baixado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Guarda Codigo parcela
                    _codigoParcelaAtualizar = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString());

                    GerarFinanceiro _gerarFinanceiro = new GerarFinanceiro();
                    _gerarFinanceiro.Acao = Enu_AcaoForm.Acao_Alterar;
                    _gerarFinanceiro.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                    // Reads the code in column 9 of the payables grid by position, the same as on
                    // the receivables tab.
                    _gerarFinanceiro.Cliente_Forncedor_Vendedor = int.Parse(GridDespesas.CurrentRow.Cells[9].Value.ToString());

                    if (this.GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                        reg_tipoR = false;
                    else
                        reg_tipoR = true;

                    // Here a swapped title returns at once, which also skips the reload.
                    if (this.GridDespesas.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                    {
                        MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridDespesas.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    _gerarFinanceiro.Tipo = cmbTipo.Text;
                    _gerarFinanceiro.AReceber = reg_tipoR;
                    _gerarFinanceiro.FinanceiroSite = true;
                    // Modal; the reload and reposition below run after it closes.
                    _gerarFinanceiro.ShowDialog();

                    //Atualiza Grid
                    btAtualizar_Click(sender, e);

                    //Reposiciona na linha
                    LocalizarRegistro(_codigoParcelaAtualizar);
                }
            }
        }

        #endregion
    }
}

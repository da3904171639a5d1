/*
 * Event handlers for a financial browser form with receivables, payables and cash-flow tabs, each
 * backed by its own DataGridView. Most filter controls clear both result grids, so old rows never
 * stay on screen under new filter settings until btAtualizar_Click reloads them. The delete and
 * reverse handlers read the current row's cells, check a permission through
 * Usuario.VerificaPermissao, open BaixarFinanceiro_Novo in the matching mode, then refresh. Ticked
 * rows survive a reload because CapturaCheck saves their codes in _strNotasCheck before CriarGrid
 * and CarregarFinanceiro rebuild the grid, and CheckCampos ticks them again afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using System.Drawing.Printing;
using System.Net.Mail;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : Form
    {
        /// <summary>
        /// Makes the row whose code equals pCodigo the current row in the grid of the selected tab.
        /// Codes are compared as text, so 42 matches a cell holding "42" but not "042". If no row
        /// matches, First throws; a null cell value also throws. Either way the empty catch leaves
        /// the selection as it was. btEstornar_Click calls this after a refresh to return to the
        /// row the user was on.
        /// </summary>
        private void LocalizarRegistro(int pCodigo)
        {
            

            try
            {

                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    int registroAchado = -1;
                        // Receivables and payables are searched by the "codigoparcela" column.
                        var linha = GridReceita.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["codigoparcela"].Value.ToString().Equals(pCodigo.ToString())).First();
                        registroAchado = linha.Index; 

                        // Column 0 is used only to have a cell to make current. Setting
                        // CurrentCell moves the grid's selection and current row to the found row.
                        GridReceita.CurrentCell = GridReceita.Rows[registroAchado].Cells[0];
                }
                else if (tabPrincipal.SelectedTab == tabDespesas)
                {
                    int registroAchado = -1;
                        var linha = GridDespesas.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["codigoparcela"].Value.ToString().Equals(pCodigo.ToString())).First();
                        registroAchado = linha.Index;

                        GridDespesas.CurrentCell = GridDespesas.Rows[registroAchado].Cells[0];
                }
                else if (tabPrincipal.SelectedTab == tabFluxoCaixa)
                {
                    int registroAchado = -1;
                        // The cash-flow grid has no "codigoparcela" column, so here the match is
                        // made on "Código".
                        var linha = GridFluxoCaixa.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Código"].Value.ToString().Equals(pCodigo.ToString())).First();
                        registroAchado = linha.Index;

                        GridFluxoCaixa.CurrentCell = GridFluxoCaixa.Rows[registroAchado].Cells[0];
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Deletes the current instalment through BaixarFinanceiro_Novo in delete mode. Checks run
        /// in this order: a selection exists, the user holds FINANCEIRO/EXCLUIR, the row is not
        /// settled (column 1 not 1), and the title has not been traded to factoring. The grid is
        /// refreshed only when the dialog reports Confirmou. Any exception, such as int.Parse
        /// failing on an empty cell, ends in a message box that shows its text.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                

                // Only the receivables and payables tabs are handled; on the cash-flow tab the
                // button does nothing.
                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    // Every later step reads CurrentRow, so the handler stops here when nothing is
                    // selected.
                    if (GridReceita.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // When the permission check does not return true, the handler ends here
                    // without running any later check.
                    if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "EXCLUIR", true) == true)
                    {
                        // Column 1 holds the settled flag as an integer: 1 blocks deletion, 0 lets
                        // it go on. Text that is not a number throws, and the outer catch shows
                        // the exception's message.
                        if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            MessageBox.Show("Título baixado, não será possível a exclusão.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }

                        // The value stored under code 1300 picks the branch. For receivables the
                        // two branches differ only in that the else branch also refuses rows that
                        // already have a bank slip.
                        if (new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1300) == "1")
                        {
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                            // The dialog identifies the instalment by three named columns: the
                            // title code, the instalment sequence and the instalment's own code.
                            frm.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                            bool blnAReceber;


                            // Column 0 decides the direction of the title: "0" gives AReceber
                            // false, and any other text gives true.
                            if (GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                                blnAReceber = false;
                            else
                                blnAReceber = true;


                            // A traded title cannot be deleted. The dialog object has already been
                            // built but is dropped without being shown.
                            if (GridReceita.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                            {
                                MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridReceita.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }


                            // Tipo copies the search-type text, which is empty when chkBuscarPor
                            // is off because chkBuscarPor_CheckedChanged clears cmbTipo.
                            frm.Tipo = cmbTipo.Text;
                            frm.AReceber = blnAReceber;
                            // ShowDialog is modal, so Confirmou is read only after the user closes
                            // the dialog.
                            frm.ShowDialog();

                            if(frm.Confirmou)
                                btAtualizar_Click(sender, e);
                        }
                        else
                        { 
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                            frm.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                            bool blnAReceber;


                            if (GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                                blnAReceber = false;
                            else
                                blnAReceber = true;

                            
                            if (GridReceita.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                            {
                                MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridReceita.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The match is exact, so only the text "SIM" blocks deletion. This
                            // check exists only in this branch.
                            if (GridReceita.CurrentRow.Cells["Emitiu Boleto?"].Value.ToString() == "SIM")
                            {
                                MessageBox.Show("Não é possível excluir títulos que já houve emissão de boleto bancário. ( Exclua primeiro o boleto ).", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }



                            frm.Tipo = cmbTipo.Text;
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();

                            if(frm.Confirmou)
                                btAtualizar_Click(sender, e);
                        }
                    }

                }else if (tabPrincipal.SelectedTab == tabDespesas)
                {

                    // Payables follow the same checks as receivables, but neither payables branch
                    // has the bank-slip check.
                    if (GridDespesas.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "EXCLUIR", true) == true)
                    {
                        if (int.Parse(GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 1)
                        {
                            MessageBox.Show("Título baixado, não será possível a exclusão.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }

                        // Both payables branches run the same steps, so the value under code 1300
                        // makes no difference for this tab.
                        if (new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1300) == "1")
                        {

                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                            frm.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                            bool blnAReceber;


                            if (GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                                blnAReceber = false;
                            else
                                blnAReceber = true;


                            if (GridDespesas.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                            {
                                MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridDespesas.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }


                            frm.Tipo = cmbTipo.Text;
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();

                            if (frm.Confirmou)
                                btAtualizar_Click(sender, e);
                        }

                        else {

                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                            frm.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                            bool blnAReceber;


                            if (GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                                blnAReceber = false;
                            else
                                blnAReceber = true;


                            if (GridDespesas.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                            {
                                MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridDespesas.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }


                            frm.Tipo = cmbTipo.Text;
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();

                            if (frm.Confirmou)
                                btAtualizar_Click(sender, e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the handler is reported with the exception's text only,
                // under an information icon.
                MessageBox.Show(ex.Message, "",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Copies the digits of the combo's selected value into txtCliente, so a value of "00123-A"
        /// becomes "00123", then reloads the client, seller or supplier.
        /// </summary>
        private void cmbClientes_AfterDropDown(object sender, EventArgs e)
        {
            if (cmbClientes.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes.Value.ToString());
                CarregarCliente_Vendedor_Fornecedor();
            }
        }

        /// <summary>
        /// Same as the drop-down handler, run when the combo is clicked, so the code box stays in
        /// step with the combo.
        /// </summary>
        private void cmbClientes_Click(object sender, EventArgs e)
        {
            if (cmbClientes.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes.Value.ToString());
                CarregarCliente_Vendedor_Fornecedor();
            }
        }

        /// <summary>
        /// Besides syncing the code box, a new row choice clears both grids, because the shown
        /// results belonged to the previous party.
        /// </summary>
        private void cmbClientes_RowSelected(object sender, RowSelectedEventArgs e)
        {
            if (cmbClientes.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes.Value.ToString());
                CarregarCliente_Vendedor_Fornecedor();


                // Rows.Clear throws when a grid is data-bound, and the empty catch absorbs that.
                // If the payables grid throws first, the receivables grid is left as it is.
                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Keeps only the characters for which Char.IsNumber is true, in their original order, so
        /// "A1b2 3" gives "123". Char.IsNumber accepts any Unicode numeric character, such as '²',
        /// not just 0–9. A null argument throws at Texto.Length, and the catch turns that into an
        /// empty string.
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string res = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (Char.IsNumber(Texto, i))
                    {
                        res += Texto.Substring(i, 1);
                    }
                }
                return res;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Looks up the client whose code is typed in txtCliente. RetornaroClientePorCodigo fills
        /// dr by reference, and a null dr means no client was found. int.Parse throws to the caller
        /// when the text is not a whole number in int range; this method has no catch of its own.
        /// </summary>
        private void CarregarCliente()
        {
            // An empty code box means no client filter, so nothing is looked up.
            if (txtCliente.Text != "")
            {
                DataRow dr = null;
                new BrasaTec.AcessoADados.Cliente().RetornaroClientePorCodigo(int.Parse(txtCliente.Text), ref dr);

                if (dr != null)
                {
                    // When found, the code box is rewritten with the stored code and the combo
                    // shows the client's name. Both grids are then cleared, because a different
                    // client makes the shown rows stale.
                    txtCliente.Text = dr["cli_codigo_IN"].ToString();
                    cmbClientes.Text = dr["cli_nome_VC"].ToString();

                    try
                    {
                        GridDespesas.Rows.Clear();
                        GridReceita.Rows.Clear();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When nothing is found, both fields are emptied so no unmatched code stays in
                    // the filter, and a message titled with the form's caption tells the user.
                    txtCliente.Text = "";
                    cmbClientes.Text = "";
                    MessageBox.Show("Não foi possível localizar o cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void chkEmissao_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables the issue-date range only while its box is ticked. This handles Click, not
        /// CheckedChanged, so it reacts only to the user clicking, not to code that sets Checked.
        /// </summary>
        private void chkEmissao_Click(object sender, EventArgs e)
        {
            DtDaEmissao.Enabled = false;
            dtAteEmissao.Enabled = false;
            if (chkEmissao.Checked)
            {
                DtDaEmissao.Enabled = true;
                dtAteEmissao.Enabled = true;
            }

            // Changing the date filter makes the shown rows stale, so both grids are cleared until
            // the next refresh.
            try
            {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }

        private void chkVencimento_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same pattern as the issue-date box, applied to the due-date range.
        /// </summary>
        private void chkVencimento_Click(object sender, EventArgs e)
        {

            DtDoVencimento.Enabled = false;
            DtAteVencimento.Enabled = false;
            if (chkVencimento.Checked)
            {
                DtDoVencimento.Enabled = true;
                DtAteVencimento.Enabled = true;
            }

            try
            {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Activated fires each time the form gains focus, and _blnEntrouActive limits this setup
        /// to the first activation. If an exception is thrown before that flag is set, the empty
        /// catch swallows it and setup is tried again on the next activation.
        /// </summary>
        private void frmBrowser_Financeiro_Activated(object sender, EventArgs e)
        {
            try
            {
                if (!_blnEntrouActive)
                {


                    // The bank combos and the payment-method combo are filled here, on first
                    // activation, rather than when the form is built.
                    new UtilForms().PreencherComboBancos_CheckBox(ref cmbBanco);
                    new UtilForms().PreencherComboBancos_Novo(ref cmbFiltrarBancoFluxo);
                    new UtilForms().PreencherComboFormaPagamento_Novo(ref cmbFormaPagamentoFiltrar, "TODOS");



                    // The search-by controls start enabled or disabled to match chkBuscarPor, the
                    // same mapping its CheckedChanged handler applies later.
                    cmbTipo.Enabled = chkBuscarPor.Checked;
                    lblDescricaoTipo.Enabled = chkBuscarPor.Checked;
                    lblTipo.Enabled = chkBuscarPor.Checked;
                    cmbClientes.Enabled = chkBuscarPor.Checked;
                    txtCliente.Enabled = chkBuscarPor.Checked;

                    // A non-empty _CodigosPedidoFaccao means the form was opened for specific
                    // orders, so results load at once instead of waiting for the user to refresh.
                    if (_CodigosPedidoFaccao != "")
                    {
                        // CapturaCheck must come before CriarGrid, and CheckCampos after
                        // CarregarFinanceiro, or the ticked rows would be lost when the grid is
                        // rebuilt.
                        CapturaCheck();
                        CriarGrid();
                        CarregarFinanceiro();
                        CheckCampos();

                        _blnEntrouActive = true;

                        // _blnAbriuBaixa is set before btBaixar_Click runs, so the settlement
                        // screen is opened from here at most once, even if that call throws.
                        if (!_blnAbriuBaixa)
                        {
                            _blnAbriuBaixa = true;
                            btBaixar_Click(sender, e);
                        }
                    }

                    // The order codes are used only once and are then cleared.
                    _CodigosPedidoFaccao = "";
                    _blnEntrouActive = true;
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Mirrors the checkbox onto the search-type controls and sets the type to "Cliente"
        /// whenever the box changes.
        /// </summary>
        private void chkBuscarPor_CheckedChanged(object sender, EventArgs e)
        {
            cmbTipo.Enabled = chkBuscarPor.Checked;
            lblDescricaoTipo.Enabled = chkBuscarPor.Checked;
            lblTipo.Enabled = chkBuscarPor.Checked;
            cmbClientes.Enabled = chkBuscarPor.Checked;
            txtCliente.Enabled = chkBuscarPor.Checked;
            cmbTipo.Text = "Cliente";

            // When the search is turned off, every party filter is wiped and the combo's data
            // source is dropped. Columns 9 and 10 of the receivables grid get back the names
            // "Código" and "Nome". Other code finds cells by these names, and indexing requires
            // the grid to have at least 11 columns; this handler has no catch.
            if (cmbTipo.Enabled == false)
            {
                txtCliente.Text = "";
                cmbTipo.Text = "";
                cmbClientes.Text = "";
                cmbClientes.DataSource = null;
                lblDescricaoTipo.Text = "Nome";
                GridReceita.Columns[9].Name = "Código";
                GridReceita.Columns[10].Name = "Nome";
            }
        }

        /// <summary>
        /// Reverses the current instalment. As with delete, errors end in a message box.
        /// </summary>
        private void btEstornar_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    if (GridReceita.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Unlike delete, the factoring check comes before any permission check.
                    if (GridReceita.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                    {
                        MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridReceita.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // A row with column 1 equal to 0 and a QtdRegistrosAgrupados count above 0
                    // takes the grouped path. For example, status 0 with 3 grouped rows takes this
                    // path, while status 1 goes on to the normal path whatever the grouped count.
                    if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 0 && int.Parse(GridReceita.CurrentRow.Cells["QtdRegistrosAgrupados"].Value.ToString()) > 0)
                    {
                        // Without FINANCEIRO/ESTORNAR the grouped reversal ends here without a
                        // message from this handler.
                        if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "ESTORNAR", true) != true)
                        {
                            return;
                        }

                        // The message box offers only Yes or No, so any answer other than No goes
                        // on.
                        var result21 = MessageBox.Show("Tem Certeza que deseja estornar os títulos agrupados?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result21 == DialogResult.No)
                        {
                            return;
                        }

                        // The grouped reversal calls Financeiro.EstornaTitulosAgrupados directly
                        // with the title code, with no dialog, and then refreshes the grid.
                        new BrasaTec.AcessoADados.Financeiro().EstornaTitulosAgrupados(int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString()));
                        btAtualizar_Click(sender, e);
                        return;
                    }


                    if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "ESTORNAR", true) == true)
                    {
                        // On this path a status of 0 means not settled, and such titles cannot be
                        // reversed.
                        if (int.Parse(GridReceita.CurrentRow.Cells[1].Value.ToString()) == 0)
                        {
                            MessageBox.Show("Só é possível estornar títulos baixados.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        bool blnAReceber;
                        if (GridReceita.CurrentRow.Cells[0].Value.ToString() == "0")
                            blnAReceber = false;
                        else
                            blnAReceber = true;

                        // The instalment code is read before the dialog and the refresh, because
                        // after btAtualizar_Click rebuilds the grid CurrentRow no longer points at
                        // this row.
                        int icodigoparcela = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString()); 

                        // Both branches set the same fields on the dialog. Unlike delete, Tipo is
                        // not set here.
                        if (new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1300) == "1")
                        {
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
                            frm.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();

                        }
                        else
                        { 
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
                            frm.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();
                        
                        }
                        // The refresh runs whatever the user did in the dialog; there is no
                        // Confirmou check. LocalizarRegistro then selects the same instalment
                        // again.
                        btAtualizar_Click(sender, e);
                        LocalizarRegistro(icodigoparcela);
                    }
                }
                else if (tabPrincipal.SelectedTab == tabDespesas)
                {

                    // Payables repeat the receivables steps against GridDespesas.
                    if (GridDespesas.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // A traded payable is refused before any permission is checked, as on the
                    // receivables side.
                    if (GridDespesas.CurrentRow.Cells["trocado"].Value.ToString() == "1")
                    {
                        MessageBox.Show("O titulos foi trocado, e encontra-se no controle de factoring Nº: " + GridDespesas.CurrentRow.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The same grouped-reversal test is applied to the payables grid.
                    if (int.Parse(GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 0 && int.Parse(GridDespesas.CurrentRow.Cells["QtdRegistrosAgrupados"].Value.ToString()) > 0)
                    {
                        if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "ESTORNAR", true) != true)
                        {
                            return;
                        }

                        var result21 = MessageBox.Show("Tem Certeza que deseja estornar os títulos agrupados?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result21 == DialogResult.No)
                        {
                            return;
                        }

                        new BrasaTec.AcessoADados.Financeiro().EstornaTitulosAgrupados(int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString()));
                        btAtualizar_Click(sender, e);
                        return;
                    }

                    if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "ESTORNAR", true) == true)
                    {
                        if (int.Parse(GridDespesas.CurrentRow.Cells[1].Value.ToString()) == 0)
                        {
                            MessageBox.Show("Só é possível estornar títulos baixados.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        bool blnAReceber;
                        if (GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0")
                            blnAReceber = false;
                        else
                            blnAReceber = true;

                        // The code is kept before the dialog, as on the receivables side, so the
                        // row can be found again after the refresh.
                        int icodigoparcela = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString()); 

                        if (new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1300) == "1")
                        {
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
                            frm.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();

                        }
                        else
                        { 
                            BaixarFinanceiro_Novo frm = new BaixarFinanceiro_Novo();
                            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
                            frm.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                            frm.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                            frm.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());
                            frm.AReceber = blnAReceber;
                            frm.ShowDialog();
                        
                        }
                        // As with receivables, the refresh runs whatever the dialog returned, and
                        // the row is then found again.
                        btAtualizar_Click(sender, e);
                        LocalizarRegistro(icodigoparcela);  
                   }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in btExcluir_Click.
                MessageBox.Show(ex.Message, "",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        private void txtNumeroDocumento_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter (character 13) first loads the party that matches cmbTipo. "Facção" is loaded
        /// through CarregarFornecedor, the same as "Fornecedor". Any other type text skips that
        /// load. The results then reload with the ticked rows kept, in the order CapturaCheck,
        /// CriarGrid, CarregarFinanceiro, CheckCampos.
        /// </summary>
        private void txtNumeroDocumento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                if (e.KeyChar == 13)
                {
                    if (cmbTipo.Text == "Cliente")
                    {
                        CarregarCliente();
                    }
                    else if (cmbTipo.Text == "Vendedor")
                    {
                        CarregarVendedor();
                    }
                    else if (cmbTipo.Text == "Fornecedor")
                    {
                        CarregarFornecedor();
                    }
                    else if (cmbTipo.Text == "Facção")
                    {
                        CarregarFornecedor();
                    }
                }
                CapturaCheck();
                CriarGrid();
                CarregarFinanceiro();
                CheckCampos();
            }
        }


        /// <summary>
        /// Builds a comma-separated list in _strNotasCheck from the "Código" values of rows whose
        /// column 3 parses as true. For example, ticking rows with codes 5 and 9 out of 5, 7 and 9
        /// gives "5,9". On the cash-flow tab the old list is kept.
        /// </summary>
        private void CapturaCheck()
        {


            try {
            if (tabPrincipal.SelectedTab == tabReceitas)
            {


             
                    // The list is reset first so ticks from an earlier capture do not pile up.
                    _strNotasCheck = "";
                    foreach (DataGridViewRow linha in GridReceita.Rows)
                    {
                        // Boolean.Parse accepts only "True" or "False", in any letter case. A null
                        // cell throws, and the catch then leaves only the codes gathered so far.
                        if (Boolean.Parse(linha.Cells[3].Value.ToString()))
                        {
                            _strNotasCheck = _strNotasCheck + (_strNotasCheck != "" ? "," : "") + linha.Cells["Código"].Value.ToString();
                        }
                    }
                }
           else if (tabPrincipal.SelectedTab == tabDespesas)
              {

                _strNotasCheck = "";
                foreach (DataGridViewRow linha in GridDespesas.Rows)
                {
                    if (Boolean.Parse(linha.Cells[3].Value.ToString()))
                    {
                        _strNotasCheck = _strNotasCheck + (_strNotasCheck != "" ? "," : "") + linha.Cells["Código"].Value.ToString();
                    }
                }
            }
            }
            catch { }
        }

        /// <summary>
        /// Ticks column 3 again on every row of the active grid whose "Código" appears in
        /// _strNotasCheck. For each saved code it scans all rows, so duplicate codes are all
        /// ticked. It only sets ticks and never clears them, and it does not recompute the selected
        /// total.
        /// </summary>
        private void CheckCampos()
        {
            try
            {
                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    if (_strNotasCheck != "")
                    {

                        // Splitting on commas turns "5,9" back into the codes "5" and "9".
                        string[] words = _strNotasCheck.Split(',');

                        foreach (string word in words)
                        {

                            foreach (DataGridViewRow linha in GridReceita.Rows)
                            {
                                if (linha.Cells["Código"].Value.ToString() == word.ToString())
                                {
                                    linha.Cells[3].Value = true;
                                }
                            }

                        }
                    }
                }
                else if (tabPrincipal.SelectedTab == tabDespesas)
                {
                    if (_strNotasCheck != "")
                    {

                        string[] words = _strNotasCheck.Split(',');

                        foreach (string word in words)
                        {

                            foreach (DataGridViewRow linha in GridDespesas.Rows)
                            {
                                if (linha.Cells["Código"].Value.ToString() == word.ToString())
                                {
                                    linha.Cells[3].Value = true;
                                }
                            }

                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Enter loads the party that matches cmbTipo. This handler has no "Facção" case, and it
        /// clears the grids instead of reloading them, so new results appear only after a refresh.
        /// </summary>
        private void txtPedido_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                if (e.KeyChar == 13)
                {
                    if (cmbTipo.Text == "Cliente")
                    {
                        CarregarCliente();
                    }
                    else if (cmbTipo.Text == "Vendedor")
                    {
                        CarregarVendedor();
                    }
                    else if (cmbTipo.Text == "Fornecedor")
                    {
                        CarregarFornecedor();
                    }
                }

                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// A double-click on a grid opens the same edit flow as the edit button.
        /// </summary>
        private void Grid_DoubleClick(object sender, EventArgs e)
        {
            btAlterar_Click(sender, e);
        }

        /// <summary>
        /// Handles CheckedChanged, so unlike the Click-based date filters it also reacts when code
        /// changes Checked. It enables the settlement-date range and clears both grids.
        /// </summary>
        private void chkFiltrarBaixa_CheckedChanged(object sender, EventArgs e)
        {
            dtDaBaixa.Enabled = false;
            dtAteBaixa.Enabled = false;
            if (chkFiltrarBaixa.Checked)
            {
                dtDaBaixa.Enabled = true;
                dtAteBaixa.Enabled = true;
            }
            try
            {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Sets column 3 on every receivables row, whichever tab is active, then recomputes the
        /// selected total.
        /// </summary>
        private void chkMarcarTodos_CheckedChanged(object sender, EventArgs e)
        {


            foreach (DataGridViewRow linha in GridReceita.Rows)
            {
                linha.Cells[3].Value = chkMarcarTodos.Checked;
            }

            SomarTitulosSelecionados();
 
        }

        /// <summary>
        /// Opens the cheque-suggestion screen for payables. It requires a selection in GridDespesas
        /// and the FINANCEIRO/SUGESTAO_CHEQUE permission. The filter must be open titles only,
        /// payables only: chkAberto and chkSomentePagar on, chkBaixado and chkSomenteReceber off.
        /// </summary>
        private void btPagCheque_Click(object sender, EventArgs e)
        {

            if (GridDespesas.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

         if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "SUGESTAO_CHEQUE", true) == true)
                   {

               if (chkAberto.Checked == true && chkBaixado.Checked == false && chkSomentePagar.Checked == true && chkSomenteReceber.Checked == false)
               {

                   // The screen receives a reference to the grid control itself, not a copy of its
                   // rows, and Show opens it without blocking this form.
                   SugetaoChequePgt f = new SugetaoChequePgt();
                   f.TitulosAPagar = GridDespesas;
                   f.Show();
               }
               else
               {
                   MessageBox.Show("Filtre somente Contas à Pagar em Aberto, para utilização do módulo.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
               }

           }        


        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reacts only on the receivables tab and only to the checkbox column. EndEdit commits the
        /// click first, so the cell's Value already holds the new tick when
        /// SomarTitulosSelecionados reads it.
        /// </summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (tabPrincipal.SelectedTab == tabReceitas)
            {
            if (e.ColumnIndex == GridReceita.Columns[3].Index)
            {
                GridReceita.EndEdit();
                SomarTitulosSelecionados();
            }
         }
       }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the faction-orders box runs a full refresh.
        /// </summary>
        private void txtPedidosFaccao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                btAtualizar_Click(sender, e);
            }
        }

        private void frmBrowser_Financeiro_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void chkExibirInativos_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing whether inactive records are shown makes the results stale, so both grids are
        /// cleared.
        /// </summary>
        private void chkExibirInativos_Click(object sender, EventArgs e)
        {
            try
            {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing the bank drop-down may have changed the banks picked, so both grids are cleared
        /// until the next refresh.
        /// </summary>
        private void cmbBanco_AfterCloseUp(object sender, EventArgs e)
        {
            try
            {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch
            {
            }
        }
    }
}

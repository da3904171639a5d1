/*
 * Drives the actions of the financial browser's receipts and expenses tabs: confirming a title
 * back to the form's fields, collecting checked rows, printing reports, grouping receivable
 * titles, switching parcels between active and inactive, exporting, totalling checked rows and
 * building a category path. Most handlers first pick GridReceita or GridDespesas by the tab
 * selected in tabPrincipal, then read cells by column name or by position. A row counts as checked
 * when its cell at index 3 parses as true, and several handlers scan every row for that. Changing
 * several filters empties both grids, and the activation handler reloads them through
 * btAtualizar_Click after it writes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : Form
    {
        /// <summary>
        /// Botão confirmar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConfirmar_Click(object sender, EventArgs e)
        {
            // Any exception in this handler is absorbed by the empty catch and the form stays open
            // without a message. That includes an int.Parse on a non-numeric cell or a null
            // CurrentRow.
            try
            {
                // Only the receipts and expenses tabs are handled; with any other tab selected,
                // the click does nothing.
                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    // The only guard is that some cell is selected. The confirmed title is then
                    // taken from CurrentRow, not from the checked rows.
                    if (GridReceita.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The title code and the parcel sequence of the current row are kept in form
                    // fields so they outlive this handler. The whole cell text must parse as an
                    // integer.
                    this._CodigosTitulo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                    this._ParcelaTitulo = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());
                    this._BuscaDeTitulos = false;
                    // _Confirmou is set only after both parses succeed, so a failed parse leaves
                    // it at its previous value.
                    this._Confirmou = true;



                    // The selection table must be built before Close() so the caller can read it
                    // once the form is gone. It takes the checked rows of the confirmed tab's
                    // grid.
                    TitulosSelecionados();

                    // Close runs only after the fields and the selection table are filled, so no
                    // path closes the form with stale values.
                    Close();
                }
                else
                    if (tabPrincipal.SelectedTab == tabDespesas)
                    {
                        // Same sequence as the receipts branch, reading the current row and the
                        // checked rows of GridDespesas instead.
                        if (GridDespesas.SelectedCells.Count == 0)
                        {
                            MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        this._CodigosTitulo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                        this._ParcelaTitulo = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());
                        this._BuscaDeTitulos = false;
                        this._Confirmou = true;

                        // TitulosSelecionados chooses its grid from the selected tab, so here it
                        // reads GridDespesas.
                        TitulosSelecionados();

                        Close();
                    }

            }
            catch { }
        }

        /// <summary>
        /// Rebuilds _DTTitulosSelecionados from scratch on every call, with one row per checked row
        /// of the current tab's grid, in grid order.
        /// </summary>
        private void TitulosSelecionados()
        {
            // If any row fails to parse, the empty catch ends the build. The table keeps only the
            // rows added before the failure.
            try
            {
                // A new table replaces the previous one. When nothing is checked, it has all
                // columns and zero rows.
                _DTTitulosSelecionados = new DataTable();
                // Ten columns. Codigo and Parcela are typed Int32; the rest are String, so Valor
                // and Vencimento keep the grid's display text.
                _DTTitulosSelecionados.Columns.Add("CodigoMovimentacao", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                _DTTitulosSelecionados.Columns.Add("Parcela", System.Type.GetType("System.Int32"));
                _DTTitulosSelecionados.Columns.Add("Titulo", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("Cliente", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("NomeCliente", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("Valor", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("Vencimento", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("NFe", System.Type.GetType("System.String"));
                _DTTitulosSelecionados.Columns.Add("NossoNumero", System.Type.GetType("System.String"));


                // The grid of the tab the selection was confirmed from.
                foreach (DataGridViewRow rGrid in (tabPrincipal.SelectedTab == tabDespesas ? GridDespesas : GridReceita).Rows)
                {
                    // bool.Parse accepts only true or false text, ignoring case. Any other text in
                    // the cell at index 3 throws, which stops the whole build.
                    if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                    {
                        DataRow rTabela = _DTTitulosSelecionados.NewRow();

                        rTabela["CodigoMovimentacao"] = int.Parse(rGrid.Cells["Codigo Título"].Value.ToString());
                        rTabela["Codigo"] = int.Parse(rGrid.Cells["codigoparcela"].Value.ToString());
                        rTabela["Parcela"] = int.Parse(rGrid.Cells["SeqParcela"].Value.ToString());
                        rTabela["Titulo"] = rGrid.Cells["Título"].Value.ToString();
                        // Cliente and NomeCliente are read by position, 9 and 10, so a change in
                        // grid column order changes what lands in these columns.
                        rTabela["Cliente"] = rGrid.Cells[9].Value.ToString();
                        rTabela["NomeCliente"] = rGrid.Cells[10].Value.ToString();
                        rTabela["Valor"] = rGrid.Cells["Valor Líquido"].Value.ToString();
                        rTabela["Vencimento"] = rGrid.Cells["Data Vencimento"].Value.ToString();
                        rTabela["NFe"] = rGrid.Cells["NFe"].Value.ToString();
                        // NossoNumero is the NFe text, or codigoparcela when NFe is empty, then a
                        // dash and the parcel as an int. For example, NFe "" with codigoparcela
                        // "57" and SeqParcela "02" gives "57-2", and NFe "1234" with SeqParcela
                        // "3" gives "1234-3".
                        rTabela["NossoNumero"] = (rGrid.Cells["NFe"].Value.ToString() == "" ? rGrid.Cells["codigoparcela"].Value.ToString() : rGrid.Cells["NFe"].Value.ToString()) + "-" + int.Parse(rGrid.Cells["SeqParcela"].Value.ToString());
                        _DTTitulosSelecionados.Rows.Add(rTabela);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Botão Chamar tela de seleção de cheque
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChequesAPagar_Click(object sender, EventArgs e)
        {
            // Opens the cheque browser modally with Aberto and Proprio set. Nothing is read back
            // from it afterwards.
            Browser_Cheque browser = new Browser_Cheque();

            browser.Aberto = true;
            browser.Proprio = true;
            browser.ShowDialog();
        }

        private void cmbFormaPagamentoFiltrar_Click(object sender, EventArgs e)
        {

        }

        private void cmbFormaPagamentoFiltrar_DropDown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// ocorre sempre que é durante a edição (clique dentro da caixinha)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFormaPagamentoFiltrar_DropDownClosed(object sender, EventArgs e)
        {
            // Empties both grids whenever the payment-form dropdown closes, even if the value did
            // not change. If a grid is data-bound, Rows.Clear throws and the catch leaves its rows
            // in place.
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
        /// Ocorre sempre que há uma troca de valor do combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFormaPagamentoFiltrar_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_blnEntrouActive) //só quando o form já está ativo e não ao carregar.
            {
                try
                {
                    // Same clearing as on dropdown close, so the grids never show rows that were
                    // loaded under the previous payment-form filter.
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Botão de impressão/relatórios
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btImprimir_Click(object sender, EventArgs e)
        {
            // A report needs a selected cell in the current tab, even when the chosen report does
            // not use that row. Any tab other than receipts is checked against GridDespesas.
            if (tabPrincipal.SelectedTab == tabReceitas)
            {
                if (GridReceita.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                if (GridDespesas.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // r is passed by ref to every report call and is not read afterwards in this handler.
            int rConex = 0;
            DataTable r = new DataTable();
            int idCliente = 0;

            // An empty client box sends idCliente 0 to the report calls.
            if (txtCliente.Text != "")
            {
                idCliente = int.Parse(txtCliente.Text);
            }

            try
            {
                // A null or non-integer payment-form value makes the catch leave rConex at 0.
                rConex = int.Parse(cmbFormaPagamentoFiltrar.Value.ToString());
            }
            catch { }

            // The three flags mirror the emission, due-date and settlement checkboxes. Every
            // report call also parses the matching date pickers, whatever the flags are.
            bool bEmissao = false;
            bool bVencimento = false;
            bool bBaixa = false;

            if (chkEmissao.Checked)
                bEmissao = true;

            if (chkVencimento.Checked)
                bVencimento = true;

            if (chkFiltrarBaixa.Checked)
                bBaixa = true;

            //filtro de banco

            string banco = "";

            if (cmbBanco.Text != "")
            {
                //os bancos vêm separados por ponto e vírgula no text do combo.
                //aqui ta cortando apenas os 2 primeiros caracteres de cada banco.
                string[] vetorBanco;
                // Example: the text "001 Banco A;237 Banco B" splits into two items, so banco
                // becomes "00,23," and then "00,23" once the trailing comma is removed below.
                vetorBanco = cmbBanco.Text.Split(';');
                //percorrendo a string pra concatenar os bancos nela.
                foreach (string item in vetorBanco)
                {
                    banco = banco + item.Substring(0, 2) + ",";
                }

                //para que na SQL queda os bancos separados por virgula, e dados no formato (123,124,125).
                banco = banco.Substring(0, (banco.Length) - 1);

            }

            //fim filtro de banco

            if (chkSomentePagar.Checked && chkSomenteReceber.Checked)
            {
                // The checks run in order: both receivable and payable checked, both open and
                // settled checked, then no due-date filter. Only the first failing check is
                // reported, and no report is produced.
                MessageBox.Show("É necessário filtrar Receitas ou Despesas.", "Relatório", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (chkAberto.Checked && chkBaixado.Checked)
            {
                MessageBox.Show("É necessário Títulos Baixados ou Títulos em Aberto.", "Relatório", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!bVencimento)
            {
                // The due-date period is the only required date filter. All six date texts are
                // still passed through DateTime.Parse on every report path, so each must hold a
                // parseable date.
                MessageBox.Show("É necessário informar o período do vencimento.", "Relatório", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (cmbTipo.Text == "Vendedor")
            {
                // The "Vendedor" and "Facção" types skip the report-kind dialog and go straight to
                // their grouped report. They send txtBuscarPor.Text in two positions.
                AcessoADados.Relatorios.RelatoriosPDF relatorios = new AcessoADados.Relatorios.RelatoriosPDF();
                relatorios.RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorVendedor(ref r, chkSomenteReceber.Checked, chkSomentePagar.Checked, idCliente, bEmissao, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), bVencimento, DateTime.Parse(DtDoVencimento.Text), DateTime.Parse(DtAteVencimento.Text), bBaixa, DateTime.Parse(dtDaBaixa.Text), DateTime.Parse(dtAteBaixa.Text), cmbTipo.Text, chkAberto.Checked, chkBaixado.Checked, chkBuscarPor.Checked, banco, txtBuscarPor.Text, "", "", chkExibirInativos.Checked, "", chkSomenteBoletos.Checked, rConex, cmbBuscarTituloPor.Text, txtBuscarPor.Text);
            }
            else if (cmbTipo.Text == "Facção")//facção
            {
                AcessoADados.Relatorios.RelatoriosPDF relatorios = new AcessoADados.Relatorios.RelatoriosPDF();
                relatorios.RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorFaccao(ref r, chkSomenteReceber.Checked, chkSomentePagar.Checked, idCliente, bEmissao, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), bVencimento, DateTime.Parse(DtDoVencimento.Text), DateTime.Parse(DtAteVencimento.Text), bBaixa, DateTime.Parse(dtDaBaixa.Text), DateTime.Parse(dtAteBaixa.Text), cmbTipo.Text, chkAberto.Checked, chkBaixado.Checked, chkBuscarPor.Checked, banco, txtBuscarPor.Text, "", "", chkExibirInativos.Checked, "", chkSomenteBoletos.Checked, rConex, cmbBuscarTituloPor.Text, txtBuscarPor.Text);
            }
            else
            {
                // Any other type opens the report-kind dialog, telling it whether receivables is
                // checked. Cancelling it ends the handler without a report.
                TipoRelFinanceiro tipoRel = new TipoRelFinanceiro();
                tipoRel.BlnContasAReceber = chkSomenteReceber.Checked;
                tipoRel.ShowDialog();

                if (!tipoRel.Confirmou)
                    return;

                // A single-title report uses the current row of the selected tab. codtitulo stays
                // 0, and nothing is generated, when neither tab is selected or the code is not
                // positive.
                if (tipoRel.BlnTitulo)
                {
                    int codtitulo = 0;
                    if (tabPrincipal.SelectedTab == tabReceitas)
                    {
                        codtitulo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());
                    }
                    else if (tabPrincipal.SelectedTab == tabDespesas)
                    {
                        codtitulo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());
                    }

                    if (codtitulo > 0)
                        new PDF.GerarEtiquetaCorreio().GerarRelatorioFinanceiro(codtitulo);

                }
                else if (chkSomenteReceber.Checked)
                {
                    // For receivables, a report runs only when grouping by client or separating by
                    // payment form. When both are set, "Cliente" is passed, and any other choice
                    // produces nothing.
                    if (tipoRel.BlnAgruparPorCliente || tipoRel.BlnSepararPorFormaPagamento)
                    {
                        AcessoADados.Relatorios.RelatoriosPDF relatorios = new AcessoADados.Relatorios.RelatoriosPDF();
                        relatorios.RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorCliente(ref r, chkSomenteReceber.Checked, chkSomentePagar.Checked, idCliente, bEmissao, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), bVencimento, DateTime.Parse(DtDoVencimento.Text), DateTime.Parse(DtAteVencimento.Text), bBaixa, DateTime.Parse(dtDaBaixa.Text), DateTime.Parse(dtAteBaixa.Text), cmbTipo.Text, chkAberto.Checked, chkBaixado.Checked, chkBuscarPor.Checked, banco, txtBuscarPor.Text, "", "", chkExibirInativos.Checked, "", chkSomenteBoletos.Checked, rConex, tipoRel.BlnAgruparPorCliente ? "Cliente" : "FormaPagamento", cmbBuscarTituloPor.Text, txtBuscarPor.Text);
                    }
                }
                else // Despesas
                {
                    // This branch runs whenever receivables is unchecked. Grouping by due date
                    // takes precedence over grouping by nature; with neither set, no report runs.
                    if (tipoRel.BlnAgruparPorVencimento)
                    {
                        AcessoADados.Relatorios.RelatoriosPDF relatorios = new AcessoADados.Relatorios.RelatoriosPDF();
                        relatorios.RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceira(ref r, chkSomenteReceber.Checked, chkSomentePagar.Checked, idCliente, bEmissao, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), bVencimento, DateTime.Parse(DtDoVencimento.Text), DateTime.Parse(DtAteVencimento.Text), bBaixa, DateTime.Parse(dtDaBaixa.Text), DateTime.Parse(dtAteBaixa.Text), cmbTipo.Text, chkAberto.Checked, chkBaixado.Checked, chkBuscarPor.Checked, banco, txtBuscarPor.Text, "", "", chkExibirInativos.Checked, "", chkSomenteBoletos.Checked, rConex, cmbBuscarTituloPor.Text, txtBuscarPor.Text);
                    }
                    else if (tipoRel.BlnAgruparPorNatureza)
                    {
                        AcessoADados.Relatorios.RelatoriosPDF relatorios = new AcessoADados.Relatorios.RelatoriosPDF();
                        // The nature report also receives the "Cliente" or "FormaPagamento"
                        // choice, taken the same way as in the receivables branch.
                        relatorios.RelatorioFinanceiro_AgrupadoPorNatureza(ref r, chkSomenteReceber.Checked, chkSomentePagar.Checked, idCliente, bEmissao, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), bVencimento, DateTime.Parse(DtDoVencimento.Text), DateTime.Parse(DtAteVencimento.Text), bBaixa, DateTime.Parse(dtDaBaixa.Text), DateTime.Parse(dtAteBaixa.Text), cmbTipo.Text, chkAberto.Checked, chkBaixado.Checked, chkBuscarPor.Checked, banco, txtBuscarPor.Text, "", "", chkExibirInativos.Checked, "", chkSomenteBoletos.Checked, rConex, tipoRel.BlnAgruparPorCliente ? "Cliente" : "FormaPagamento", cmbBuscarTituloPor.Text, txtBuscarPor.Text);
                    }
                }

            }

        }

        /// <summary>
        /// Groups checked receivable titles into one new entry. It always reads GridReceita,
        /// whichever tab is showing, and only after the permission check passes.
        /// </summary>
        private void btGruparBoletos_Click(object sender, EventArgs e)
        {
            if (GridReceita.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A false result ends the handler silently here. Any message shown to the user comes
            // from VerificaPermissao itself.
            bool bValidarPermissao = new AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "AGRUPARTITULOS", true);//retorno true = ok continua. false - bloqueia e sai do procedimento
            if (bValidarPermissao)
            {
                DataTable DTTitulosAgrupados = new DataTable();

                DTTitulosAgrupados.Columns.Add("Codigo", System.Type.GetType("System.Int32"));
                double valor = 0;

                // Collects codigoparcela from each checked row and sums its net value. With a
                // comma-decimal culture, "R$ 150,00" and "R$ 49,90" lose the "R$" and parse as 150
                // and 49.9, so valor is 199.9.
                foreach (DataGridViewRow rGrid in GridReceita.Rows)
                {
                    if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                    {
                        DataRow rTabela = DTTitulosAgrupados.NewRow();

                        rTabela["Codigo"] = int.Parse(rGrid.Cells["codigoparcela"].Value.ToString());
                        DTTitulosAgrupados.Rows.Add(rTabela);

                        // double.Parse uses the current culture, so the grid's value text must
                        // match that culture's decimal and thousands separators once "R$" is
                        // removed.
                        valor += double.Parse(rGrid.Cells["Valor Líquido"].Value.ToString().Replace("R$", ""));
                    }
                }



                // The list and the sum are built before the client checks, so a failing check
                // discards them. Both checks show the same message.
                if (txtCliente.Text == "")
                {
                    MessageBox.Show("É necessário filtrar um cliente para realizar o procedimento de agrupamento de títulos.", "Agrupar Títulos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (cmbTipo.Text != "Cliente")
                {
                    MessageBox.Show("É necessário filtrar um cliente para realizar o procedimento de agrupamento de títulos.", "Agrupar Títulos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    GerarFinanceiro form = new GerarFinanceiro();

                    form.Acao = Util_Ambiente.Enu_AcaoForm.Acao_AgruparTitulos;
                    form.AReceber = true;
                    // The client passed on comes from cell index 9 of the current row, not from
                    // txtCliente. GerarFinanceiro opens non-modally, so this handler returns at
                    // once.
                    form.Cliente = int.Parse(GridReceita.CurrentRow.Cells[9].Value.ToString());
                    form.Valor = valor;
                    form.DTTitulosAgrupados = DTTitulosAgrupados;
                    form.Show();

                }
            }


        }

        /// <summary>
        /// Switches the checked parcels of the current tab between active and inactive. The empty
        /// catch below shows the error and reloads the grid.
        /// </summary>
        private void btInativarParcela_Click(object sender, EventArgs e)
        {
            try
            {
                bool bTemSelecionado = false;
                bool bInativo = false;

                // Switching is refused while the settled filter is checked.
                if (chkBaixado.Checked)
                {
                    MessageBox.Show("Só é possível inativar títulos em aberto. Desmarque a opção Baixado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    // The direction comes from the first checked row only: an "ativo" of "1" means
                    // inactivate. Every checked row then gets that same new state, whatever its
                    // own "ativo" value.
                    foreach (DataGridViewRow rGrid in GridReceita.Rows)
                    {
                        if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                        {
                            bInativo = rGrid.Cells["ativo"].Value.ToString() == "1";
                            bTemSelecionado = true;
                            break;
                        }
                    }

                    // If any checked row has "trocado" equal to "1", the whole operation stops
                    // before confirmation and shows that row's Factoring number. No parcel is
                    // changed.
                    foreach (DataGridViewRow rGrid in GridReceita.Rows)
                    {
                        if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                        {
                            if (rGrid.Cells["trocado"].Value.ToString() == "1")
                            {
                                MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + rGrid.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }

                    // With nothing checked, bInativo is still false, so the prompt reads "ativar".
                    if (!bTemSelecionado)
                    {
                        MessageBox.Show("Marque qual parcela(s) deseja " + (bInativo ? "inativar" : "ativar"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    DialogResult drConfirmar = MessageBox.Show("Tem certeza que deseja " + (bInativo ? "inativar" : "ativar") + " a parcela selecionada?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (drConfirmar == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (DataGridViewRow rGrid in GridReceita.Rows)
                        {
                            if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                            {
                                bTemSelecionado = true;

                                int iCodigoTitulo = int.Parse(rGrid.Cells["Codigo Título"].Value.ToString());
                                int iParcelaTitulo = int.Parse(rGrid.Cells["SeqParcela"].Value.ToString());

                                // InativarAtivarParcela receives !bInativo, so a row with "ativo"
                                // of "1" sends false. Each checked row is a separate call, so a
                                // failure partway leaves the earlier parcels already changed.
                                new AcessoADados.Financeiro().InativarAtivarParcela(iCodigoTitulo, iParcelaTitulo, !bInativo);
                            }
                        }

                        MessageBox.Show("Operação realizada com sucesso!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Reloads the grids so they show the new states. The catch does the same,
                        // so a partial run is reflected on screen.
                        btAtualizar_Click(sender, e);
                    }
                }
                else
                    if (tabPrincipal.SelectedTab == tabDespesas)
                    {
                        // Mirrors the receipts branch step for step, using GridDespesas.
                        foreach (DataGridViewRow rGrid in GridDespesas.Rows)
                        {
                            if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                            {
                                bInativo = rGrid.Cells["ativo"].Value.ToString() == "1";
                                bTemSelecionado = true;
                                break;
                            }
                        }

                        foreach (DataGridViewRow rGrid in GridDespesas.Rows)
                        {
                            if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                            {
                                if (rGrid.Cells["trocado"].Value.ToString() == "1")
                                {
                                    MessageBox.Show("O titulo foi trocado, e encontra-se no controle de factoring Nº: " + rGrid.Cells["Factoring"].Value.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        if (!bTemSelecionado)
                        {
                            MessageBox.Show("Marque qual parcela(s) deseja " + (bInativo ? "inativar" : "ativar"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        DialogResult drConfirmar = MessageBox.Show("Tem certeza que deseja " + (bInativo ? "inativar" : "ativar") + " a parcela selecionada?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (drConfirmar == System.Windows.Forms.DialogResult.Yes)
                        {
                            foreach (DataGridViewRow rGrid in GridDespesas.Rows)
                            {
                                if (bool.Parse(rGrid.Cells[3].Value.ToString()))
                                {
                                    bTemSelecionado = true;
                                    int iCodigoTitulo = int.Parse(rGrid.Cells["Codigo Título"].Value.ToString());
                                    int iParcelaTitulo = int.Parse(rGrid.Cells["SeqParcela"].Value.ToString());

                                    // Same per-row call as for receipts. The first checked expense
                                    // row decides the direction for all of them.
                                    new AcessoADados.Financeiro().InativarAtivarParcela(iCodigoTitulo, iParcelaTitulo, !bInativo);
                                }
                            }

                            MessageBox.Show("Operação realizada com sucesso!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            btAtualizar_Click(sender, e);
                        }
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The grid is refreshed even after an error, because some parcels may already have
                // been written.
                btAtualizar_Click(sender, e);
            }

        }

        /// <summary>
        /// Counts and totals the checked rows of both grids and writes them to the two summary
        /// labels. It rescans every row on each call.
        /// </summary>
        private void SomarTitulosSelecionados()
        {
            double valorReceita = 0;
            double valorDespesa = 0;
            long qtdReceita = 0;
            long qtdDespesas = 0;

            foreach (DataGridViewRow rGrid in GridDespesas.Rows)
            {
                // Expense rows count only when the cell at index 0 is "0", and receipt rows below
                // only when it is "1". Checked rows with another value there are left out of the
                // totals.
                if (bool.Parse(rGrid.Cells[3].Value.ToString()) && rGrid.Cells[0].Value.ToString() == "0")
                {
                    qtdDespesas++;
                    valorDespesa += double.Parse(rGrid.Cells["Valor Líquido"].Value.ToString().Replace("R$", ""));
                }
            }

            foreach (DataGridViewRow rGrid in GridReceita.Rows)
            {
                if (bool.Parse(rGrid.Cells[3].Value.ToString()) && rGrid.Cells[0].Value.ToString() == "1")
                {
                    qtdReceita++;
                    // Example: two counted receipt rows of "R$ 10,00" and "R$ 5,50" under a
                    // comma-decimal culture add up to 15.5. The label shows "Qtd.: 2 |  " followed
                    // by 15.5 formatted as the current culture's currency.
                    valorReceita += double.Parse(rGrid.Cells["Valor Líquido"].Value.ToString().Replace("R$", ""));
                }
            }

            lblReceitasSelecionados.Text = "Qtd.: " + qtdReceita + " |  " + valorReceita.ToString("C");
            lblDespesasSelecionadas.Text = "Qtd.: " + qtdDespesas + " |  " + valorDespesa.ToString("C");
        }

        private void chkSomenteBoletos_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggling the boleto filter empties both grids so rows loaded under the old
                // filter cannot be acted on. On data-bound grids, the catch absorbs the Rows.Clear
                // exception.
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch { }
        }

        private void chkExibirTitulosTrocados_Click(object sender, EventArgs e)
        {
            try
            {
                // Same clearing for the traded-titles filter.
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            }
            catch { }
        }



        /// <summary>
        /// Exibe o form de consulta a estatísticas gerais de titulos em aberto/baixas por data da baixa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAnaliseGrafica_Click(object sender, EventArgs e)
        {
            // Opens the chart screen non-modally, and only when the permission check returns true.
            bool bValidarPermissao = new AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "GRAFICO", true);//retorno true = ok continua. false - bloqueia e sai do procedimento
            if (bValidarPermissao)
            {
                AnaliseGrafica_Financeiro tela = new AnaliseGrafica_Financeiro();
                tela.Show();
            }
        }

        private void txtBuscarPorEndereco_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) in the address search box runs the same refresh as the refresh
            // button, passing the key event args as plain EventArgs.
            if (e.KeyChar == (char)13)
            {
                btAtualizar_Click(sender, e);
            }
        }

        /// <summary>
        /// Exporta o conteúdo do grid pra excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabPrincipal.SelectedTab == tabReceitas)
                {

                    UtilForms utilForms = new UtilForms();
                    this.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the wait cursor paint before the export blocks the UI thread.
                    // The cursor is reset on success and in the catch.
                    Application.DoEvents();

                    // Exports whatever rows GridReceita currently holds, not just the checked
                    // ones.
                    utilForms.DataGridViewerParaExcel(GridReceita, false);
                    this.Cursor = Cursors.Default;
                }
                else
                    if (tabPrincipal.SelectedTab == tabDespesas)
                    {
                        UtilForms utilForms = new UtilForms();
                        this.Cursor = Cursors.WaitCursor;
                        Application.DoEvents();

                        utilForms.DataGridViewerParaExcel(GridDespesas, false);
                        this.Cursor = Cursors.Default;
                    }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Atualiza o seletor de títulos selecionados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // CellBeginEdit fires before the edited value is committed, so the totals read the
            // cells as they stand at the start of the edit.
            SomarTitulosSelecionados();
        }

        private void label10_Click_1(object sender, EventArgs e)
        {

        }

        private void cmbFormaPagamentoFiltrar_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btBuscarNatureza_Click(object sender, EventArgs e)
        {
            // Opens the nature browser modally for receipt/expense natures. The category text is
            // rebuilt only when the user confirms.
            Browser_Natureza browserProdutoCategorias = new Browser_Natureza();
            browserProdutoCategorias.ReceitaDespesa = true;
            browserProdutoCategorias.BuscarNatureza = true;
            browserProdutoCategorias.ShowDialog();

            if (browserProdutoCategorias.Confirmou)
            {
                //Retorno da hierarquia desejada
                MontaCategoriasProdutoEmTXT(browserProdutoCategorias.Nivel, browserProdutoCategorias.Nivel1, browserProdutoCategorias.Nivel2, browserProdutoCategorias.Nivel3);
            }
        }
        /// <summary>
        /// Monta a descricao de categoria de produto na tela
        /// </summary>
        /// <param name="pNatureza"></param>
        /// <param name="pNivel1"></param>
        /// <param name="pNivel2"></param>
        /// <param name="pNivel3"></param>
        private void MontaCategoriasProdutoEmTXT(int pNatureza, int pNivel1, int pNivel2, int pNivel3)
        {
            string desc = "";
            DataRow dtrCategoria = null;
            AcessoADados.Natureza natureza = new AcessoADados.Natureza();

            // Cleared first so the box never shows part of the old path mixed with the new one.
            txtDescricaoCategoria.Text = "";
            txtDescricaoCategoria.Tag = "";

            // The base nature is looked up without a greater-than-zero check, unlike the three
            // sub-levels.
            natureza.RetornarNaturezaPorCodigo(pNatureza, ref dtrCategoria);
            if (dtrCategoria != null)
            {
                if (dtrCategoria["nat_nome_VC"].ToString() != "")
                {
                    desc = dtrCategoria["nat_nome_VC"].ToString() + "/";
                    _CodigNatureza = Int32.Parse(dtrCategoria["nat_codigo_IN"].ToString());
                }
            }

            if (pNivel1 > 0)
            {
                natureza.RetornarNaturezaPorCodigo(pNivel1, ref dtrCategoria);
                if (dtrCategoria != null)
                {
                    if (dtrCategoria["nat_nome_VC"].ToString() != "")
                    {
                        desc = desc + dtrCategoria["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Int32.Parse(dtrCategoria["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel2 > 0)
            {
                natureza.RetornarNaturezaPorCodigo(pNivel2, ref dtrCategoria);
                if (dtrCategoria != null)
                {
                    if (dtrCategoria["nat_nome_VC"].ToString() != "")
                    {
                        desc = desc + dtrCategoria["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Int32.Parse(dtrCategoria["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel3 > 0)
            {
                natureza.RetornarNaturezaPorCodigo(pNivel3, ref dtrCategoria);
                if (dtrCategoria != null)
                {
                    if (dtrCategoria["nat_nome_VC"].ToString() != "")
                    {
                        desc = desc + dtrCategoria["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Int32.Parse(dtrCategoria["nat_codigo_IN"].ToString());
                    }
                }
            }
            // The Tag always holds all four requested codes, even for levels that were skipped or
            // whose lookup found no name.
            txtDescricaoCategoria.Tag = pNatureza + "|" + pNivel1 + "|" + pNivel2 + "|" + pNivel3;

            txtDescricaoCategoria.Text = desc;
        }

        private void txtDescricaoCategoria_Validated(object sender, EventArgs e)
        {
            // Only an empty box resets _CodigNatureza to 0. Typing other text keeps the previously
            // chosen code.
            if (txtDescricaoCategoria.Text == "")
                _CodigNatureza = 0;
        }

        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQtdReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Replacing the typed character with '\0' discards every keystroke, so this totals box
            // accepts values only from code. The other receivable totals boxes below work the same
            // way.
            e.KeyChar = '\0';
        }

        private void txtTotalBrutoReceber_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalBrutoReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalDescontoReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalAcrescimoReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalLiquidoReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalBaixadoReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }

        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQtdPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same keystroke suppression for the payable totals boxes, which are likewise filled
            // only from code.
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalBrutoPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalDescontoPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalAcrescimoPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalLiquidoPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
        /// <summary>
        /// somente calcular mesmo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalBaixadoPagar_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = '\0';
        }
    }
}

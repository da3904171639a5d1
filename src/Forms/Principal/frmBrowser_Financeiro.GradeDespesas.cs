/*
 * Builds the expenses grid, sets up the finance browser's filters when it loads, draws status
 * codes as icons in the receivables, expenses and cash-flow grids, and opens the finance forms
 * from buttons. CriarGrid_Despesa fills the bitmap fields that all three CellFormatting handlers
 * read. It also fixes the column names and order that btVisualizar_Click depends on when it reads
 * "Codigo Título", "SeqParcela", "Código" and Cells[0] from the current row.
 * Browser_Financeiro_Load runs its flag blocks in sequence, so a later flag overrides checkbox
 * states set by an earlier one.
 */
using System;
using System.Windows.Forms;


using System.Drawing;
using Infragistics.Win.UltraWinGrid;


using System.Drawing.Imaging;

using System.Data.SqlClient;


namespace BrasaTec.Forms.Principal {
    public partial class frmBrowser_Financeiro : Form {

        /// <summary>
        /// Rebuilds the expenses grid's columns from scratch on every call. Headers 9 and 10 take
        /// their labels from cmbTipo.Text as it is at the time of the call, so the grid must be
        /// rebuilt for those headers to follow a change in that combo.
        /// </summary>
        private void CriarGrid_Despesa() {
            GridDespesas.Columns.Clear();

            try {                
                // Each icon is loaded only while its field is still unset. If a resource fails to
                // load, the ArgumentException skips the remaining assignments and those icon
                // fields keep whatever they held before. Grid setup still continues.
                bolaVermelha = bolaVermelha ?? new Bitmap(BrasaTec.Properties.Resources.bolavermelha);
                bolaazul = bolaazul ?? new Bitmap(BrasaTec.Properties.Resources.bolaazul);
                aberto = aberto ?? new Bitmap(BrasaTec.Properties.Resources.tituloaberto);
                baixado = baixado ?? new Bitmap(BrasaTec.Properties.Resources.titulobaixado);
                vencido = vencido ?? new Bitmap(BrasaTec.Properties.Resources.triangulovermelho);
                noprazo = noprazo ?? new Bitmap(BrasaTec.Properties.Resources.trianguloverde);
            } catch (ArgumentException) {
                // Execution goes on after the warning, so the grid is still built even when some
                // icons are missing.
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The new-row placeholder is turned off so every row is a loaded record, not an empty
            // entry row with null cell values.
            GridDespesas.AllowUserToAddRows = false;

            // Adds 39 columns: image columns at 0–2, a checkbox at 3 and text columns at 4–38. The
            // names and settings below are applied by position, so adding, removing or reordering
            // a column here shifts every index-based line that follows.
            GridDespesas.Columns.AddRange(
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewCheckBoxColumn(),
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
            );
            

            // Columns 0–3 have no name and can be reached only by index, which is how the
            // formatting handler and btVisualizar_Click read them.
            GridDespesas.Columns[0].Name = "";
            GridDespesas.Columns[1].Name = "";
            GridDespesas.Columns[2].Name = "";
            GridDespesas.Columns[3].Name = "";
            GridDespesas.Columns[4].Name = "Caixa";
            // When cmbTipo is empty, column 9 is also named "Código". That is why columns 9 and 10
            // are always set by index below.
            GridDespesas.Columns[5].Name = "Código";
            // This column is hidden further down, but it still holds its values.
            GridDespesas.Columns[6].Name = "Emitiu Boleto?";
            GridDespesas.Columns[7].Name = "Título";
            GridDespesas.Columns[8].Name = "Parcela";

            // The comparisons are exact and case-sensitive. Any text other than these five values
            // skips every branch, and columns 9 and 10 keep the empty default name a new column
            // starts with.
            if (cmbTipo.Text == "Cliente") {
                GridDespesas.Columns[9].Name = "Cliente";            
                GridDespesas.Columns[10].Name = "Nome / Razão Social Cliente";
            } else if (cmbTipo.Text == "Vendedor") {
                GridDespesas.Columns[9].Name = "Vendedor";
                GridDespesas.Columns[10].Name = "Nome Vendedor";
            } else if (cmbTipo.Text == "Fornecedor") {
                GridDespesas.Columns[9].Name = "Fornecedor";
                GridDespesas.Columns[10].Name = "Razão Social";
            } else if (cmbTipo.Text == "Facção") {
                GridDespesas.Columns[9].Name = "Facção";
                GridDespesas.Columns[10].Name = "Nome";
            } else if (cmbTipo.Text == "") {
                GridDespesas.Columns[9].Name = "Código";
                GridDespesas.Columns[10].Name = "Nome";
            }

            // The names from here on are fixed and do not depend on cmbTipo. The later lines look
            // them up by these exact strings, accents included.
            GridDespesas.Columns[11].Name = "Valor Bruto";
            GridDespesas.Columns[12].Name = "Acréscimo";
            GridDespesas.Columns[13].Name = "Desconto";
            GridDespesas.Columns[14].Name = "Valor Líquido";
            GridDespesas.Columns[15].Name = "Valor Baixa";
            GridDespesas.Columns[16].Name = "Data Emissão";
            GridDespesas.Columns[17].Name = "Data Vencimento";
            GridDespesas.Columns[18].Name = "Data Baixa";
            GridDespesas.Columns[19].Name = "Dias Atraso";
            GridDespesas.Columns[20].Name = "NFe";
            GridDespesas.Columns[21].Name = "Data NFe";
            GridDespesas.Columns[22].Name = "Cod. Forma de Pagamento";
            GridDespesas.Columns[23].Name = "Forma de Pagamento";
            GridDespesas.Columns[24].Name = "Cod. Condição de Pagamento";
            GridDespesas.Columns[25].Name = "Condição de Pagamento";
            GridDespesas.Columns[26].Name = "Valor";
            GridDespesas.Columns[27].Name = "Codigo Título";
            GridDespesas.Columns[28].Name = "Usuário Inclusão";
            GridDespesas.Columns[29].Name = "Usuário Baixa";
            GridDespesas.Columns[30].Name = "Usuário Exclusão";
            // The lower-case names from here on are internal fields, and most of them are hidden
            // at the end of the method. btVisualizar_Click reads SeqParcela even though it is
            // hidden.
            GridDespesas.Columns[31].Name = "BaixaLote";
            GridDespesas.Columns[32].Name = "codigoparcela";
            GridDespesas.Columns[33].Name = "QtdRegistrosAgrupados";
            GridDespesas.Columns[34].Name = "ativo";
            GridDespesas.Columns[35].Name = "trocado";
            GridDespesas.Columns[36].Name = "factoring";
            GridDespesas.Columns[37].Name = "SeqParcela";
            GridDespesas.Columns[38].Name = "TipoPessoa";

            // Widths are in pixels. The four narrow leading columns fit a single icon or checkbox,
            // and any column not sized here keeps the DataGridView default width.
            GridDespesas.Columns[0].Width = 20;
            GridDespesas.Columns[1].Width = 20;
            GridDespesas.Columns[2].Width = 20;
            GridDespesas.Columns[3].Width = 20;
            GridDespesas.Columns["Caixa"].Width = 120;
            GridDespesas.Columns["Código"].Width = 80;
            GridDespesas.Columns["Emitiu Boleto?"].Visible = false;
            GridDespesas.Columns["Título"].Width = 160;
            GridDespesas.Columns["Parcela"].Width = 50;
            // Columns 9 and 10 are reached by index because their names change with cmbTipo.
            GridDespesas.Columns[9].Width = 80;
            GridDespesas.Columns[10].Width = 250;
            GridDespesas.Columns["Valor Bruto"].Width = 100;
            GridDespesas.Columns["Acréscimo"].Width = 100;
            GridDespesas.Columns["Desconto"].Width = 100;
            GridDespesas.Columns["Valor Líquido"].Width = 100;
            GridDespesas.Columns["Valor Baixa"].Width = 100;
            GridDespesas.Columns["Data Emissão"].Width = 80;
            GridDespesas.Columns["Data Vencimento"].Width = 80;
            GridDespesas.Columns["Data Baixa"].Width = 80;
            GridDespesas.Columns["Dias Atraso"].Width = 100;
            GridDespesas.Columns["NFe"].Width = 80;
            GridDespesas.Columns["Data NFe"].Width = 100;
            GridDespesas.Columns["Forma de Pagamento"].Width = 150;
            GridDespesas.Columns["Condição de Pagamento"].Width = 150;
            GridDespesas.Columns["Codigo Título"].Width = 200;
            GridDespesas.Columns["Usuário Inclusão"].Width = 170;
            GridDespesas.Columns["Usuário Baixa"].Width = 170;
            GridDespesas.Columns["Usuário Exclusão"].Width = 170;

            // These value and date columns get a highlighted background to set them apart from the
            // other columns.
            GridDespesas.Columns["Valor Bruto"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;
            GridDespesas.Columns["Valor Líquido"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;
            GridDespesas.Columns["Valor Baixa"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;
            GridDespesas.Columns["Data Vencimento"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;
            // Any exception from this one assignment is swallowed, and setup continues with the
            // next line.
            try {
                GridDespesas.Columns["Data Baixa"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;
            }catch {
            }
            GridDespesas.Columns["Data Emissão"].DefaultCellStyle.BackColor = System.Drawing.Color.Aqua;

            // The "c" format is applied only when a cell holds a numeric value, and it uses the
            // current culture. For example, 1234.5 shows as "R$ 1.234,50" under pt-BR. String
            // values are shown unchanged.
            GridDespesas.Columns["Valor Bruto"].DefaultCellStyle.Format = "c";
            GridDespesas.Columns["Valor Líquido"].DefaultCellStyle.Format = "c";
            GridDespesas.Columns["Valor Baixa"].DefaultCellStyle.Format = "c";
            
            GridDespesas.Columns["Desconto"].DefaultCellStyle.Format = "c";
            
            GridDespesas.Columns["Valor Baixa"].DefaultCellStyle.Format = "c";
            GridDespesas.Columns["Acréscimo"].DefaultCellStyle.Format = "c";

            // These columns are centred because they hold short codes or counts.
            GridDespesas.Columns["Emitiu Boleto?"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridDespesas.Columns["Parcela"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridDespesas.Columns["Dias Atraso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            // Currency columns are right-aligned so that the digits line up between rows.
            GridDespesas.Columns["Valor Baixa"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridDespesas.Columns["Acréscimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridDespesas.Columns["Valor Bruto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridDespesas.Columns["Valor Líquido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridDespesas.Columns["Acréscimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridDespesas.Columns["Desconto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Columns 0–28 are read-only except the checkbox at 3, the only cell a user is meant
            // to toggle. Columns 29–38 are not set here and keep the default.
            GridDespesas.Columns[0].ReadOnly = true;
            GridDespesas.Columns[1].ReadOnly = true;
            GridDespesas.Columns[2].ReadOnly = true;
            // The checkbox column stays editable so the user can tick rows.
            GridDespesas.Columns[3].ReadOnly = false;
            GridDespesas.Columns[4].ReadOnly = true;
            GridDespesas.Columns[5].ReadOnly = true;
            GridDespesas.Columns[6].ReadOnly = true;
            GridDespesas.Columns[7].ReadOnly = true;
            GridDespesas.Columns[8].ReadOnly = true;
            GridDespesas.Columns[9].ReadOnly = true;
            GridDespesas.Columns[10].ReadOnly = true;
            GridDespesas.Columns[11].ReadOnly = true;
            GridDespesas.Columns[12].ReadOnly = true;
            GridDespesas.Columns[13].ReadOnly = true;
            GridDespesas.Columns[14].ReadOnly = true;
            GridDespesas.Columns[15].ReadOnly = true;
            GridDespesas.Columns[16].ReadOnly = true;
            GridDespesas.Columns[17].ReadOnly = true;
            GridDespesas.Columns[18].ReadOnly = true;
            GridDespesas.Columns[19].ReadOnly = true;
            GridDespesas.Columns[20].ReadOnly = true;            
            GridDespesas.Columns[21].ReadOnly = true;
            GridDespesas.Columns[22].ReadOnly = true;
            GridDespesas.Columns[23].ReadOnly = true;
            GridDespesas.Columns[24].ReadOnly = true;
            GridDespesas.Columns[25].ReadOnly = true;
            GridDespesas.Columns[26].ReadOnly = true;
            GridDespesas.Columns[27].ReadOnly = true;

            GridDespesas.Columns[28].ReadOnly = true;

            // Setting both flags stops the user from adding rows or deleting them with the
            // keyboard, so the rows always match what was loaded.
            GridDespesas.AllowUserToAddRows = false;
            GridDespesas.AllowUserToDeleteRows = false;

            // With whole-row selection, clicking any cell selects its row. This is what
            // btVisualizar_Click checks through SelectedCells before reading CurrentRow.
            GridDespesas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The handler is removed before it is added, so the designer's subscription and each
            // rebuild leave a single one. It turns the status codes in columns 0 to 2 into icons.
            GridDespesas.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridDespesas_CellFormatting);
            GridDespesas.CellFormatting += new DataGridViewCellFormattingEventHandler(GridDespesas_CellFormatting);
            
            // These columns are hidden but keep their values, so code can still read them by name.
            GridDespesas.Columns["Valor"].Visible = false;
            GridDespesas.Columns["Cod. Forma de Pagamento"].Visible = false;
            
            GridDespesas.Columns["factoring"].Visible = false;
            GridDespesas.Columns["trocado"].Visible = false;
            GridDespesas.Columns["SeqParcela"].Visible = false;
            GridDespesas.Columns["TipoPessoa"].Visible = false;
            GridDespesas.Columns["QtdRegistrosAgrupados"].Visible = false;
            GridDespesas.Columns["codigoparcela"].Visible = false;
        }

        /// <summary>
        /// Calls CriarGrid, fills the status bar and search combo, and then applies the caller-set
        /// flags in a fixed order. Each later block can override checkbox states set by an earlier
        /// one. For example, _CodigosPedidoFaccao checks chkSomentePagar, but _GerarBoleto or
        /// _SomenteAReceber clears it again. An exception anywhere skips every remaining step.
        /// </summary>
        private void Browser_Financeiro_Load(object sender, EventArgs e) {
            try {
                CriarGrid();
                // The login and version come from the instance returned by
                // dllConexao.Ambiente.ObterInstancia().
                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
                tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();

                // The combo is filled through the ref parameter, then "Nº Título" is preselected.
                // The label repeats the combo text so it names the active search field.
                new Utils.UtilForms().PreencherComboTipoDeBusca_Titulo_Financeiro(ref this.cmbBuscarTituloPor);
                this.cmbBuscarTituloPor.Text = "Nº Título";
                this.lblBuscarPor.Text = this.cmbBuscarTituloPor.Text;

                // Only an enabling path exists here. When _BuscaDeTitulos is false, the button
                // keeps its designer state.
                if (_BuscaDeTitulos) {
                    btConfirmar.Enabled = true;
                }

                // A null value becomes "" so that the next comparison treats null and empty the
                // same way.
                if (_CodigosPedidoFaccao == null) {
                    _CodigosPedidoFaccao = "";
                }
                // Given facção order codes, the form starts searching by those codes, showing only
                // open payables with every row marked, and switches to the expenses tab.
                if (_CodigosPedidoFaccao != "") {
                    this.cmbBuscarTituloPor.Text = "Pedido Facção";
                    this.lblBuscarPor.Text = this.cmbBuscarTituloPor.Text;

                    this.chkEmissao.Checked = false;
                    this.txtBuscarPor.Text = _CodigosPedidoFaccao;

                    this.chkAberto.Checked = true;
                    this.chkBaixado.Checked = false;
                    this.chkSomentePagar.Checked = true;
                    this.chkSomenteReceber.Checked = false;

                    this.chkMarcarTodos.Checked = true;

                    tabPrincipal.SelectedTab = tabDespesas;
                }

                try {
                    // Both grids start empty, and any exception from clearing them is ignored.
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                } catch {

                }
                // Both due-date pickers are set to today, so the default due-date range covers a
                // single day.
                DtAteVencimento.Value = DateTime.Today;
                DtDoVencimento.Value = DateTime.Today;

                // This only unchecks payables and leaves the box enabled, so the user can turn it
                // back on.
                if (_GerarBoleto) {
                    chkSomentePagar.Checked = false;
                }

                // Locks the filter to payables. Both boxes are set and then disabled so the user
                // cannot change the choice.
                if (_SomenteAPagar) {
                    chkSomenteReceber.Checked = false;
                    chkSomenteReceber.Enabled = false;
                    chkSomentePagar.Checked = true;
                    chkSomentePagar.Enabled = false;
                }
                // Locks the filter to receivables, turns off the issue-date filter and its
                // pickers, and turns on the due-date filter. This block runs after _SomenteAPagar,
                // so if both flags are set, receivables wins.
                if (_SomenteAReceber) {
                    chkSomentePagar.Checked = false;
                    chkSomentePagar.Enabled = false;
                    chkSomenteReceber.Checked = true;
                    chkSomenteReceber.Enabled = false;
                    chkEmissao.Checked = false;
                    this.dtAteEmissao.Enabled = false;
                    this.DtDaEmissao.Enabled = false;
                    this.chkVencimento.Checked = true;
                    DtDoVencimento.Enabled = true;
                    DtAteVencimento.Enabled = true;
                }
                // Locks the filter to open titles only.
                if (_SomenteAberto) {
                    chkBaixado.Checked = false;
                    chkBaixado.Enabled = false;
                    chkAberto.Checked = true;
                    chkAberto.Enabled = false;
                }
                // Locks the filter to settled titles. This block runs last, so if both this flag
                // and _SomenteAberto are set, the settled state wins.
                if (_SomenteBaixados) {
                    chkBaixado.Enabled = false;
                    chkBaixado.Checked = true;
                    chkAberto.Checked = false;
                    chkAberto.Enabled = false;
                }

            } catch (Exception) {
                // On any failure the order codes are cleared without a message, and every step
                // after the failing one is skipped.
                _CodigosPedidoFaccao = "";
            }
        }

        /// <summary>
        /// Replaces the displayed value of columns 0–2 with an icon when the cell holds a known
        /// string code. Only the formatted value changes, so the cell's stored Value keeps the
        /// code, and btVisualizar_Click reads that code from Cells[0]. A non-string value makes `as
        /// string` return null, and the method returns. An unknown code is shown as plain text.
        /// </summary>
        private void GridReceita_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == 0) {
                string Status = e.Value as string;
                if (Status == null) return;

                // The tooltip keeps the raw code visible once the icon replaces it.
                DataGridViewCell cell = this.GridReceita[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                // Column 0 of this grid has a third state: "2" maps to bolaCinza as well as "1" to
                // bolaazul and "0" to bolaVermelha.
                switch (Status) {
                    case "1":
                        e.Value = bolaazul;
                        break;
                    case "0":
                        e.Value = bolaVermelha;
                        break;
                    case "2":
                        e.Value = bolaCinza;
                        break;
                }

            }

            // Column 1: "1" shows the settled icon and "0" the open one.
            if (e.ColumnIndex == 1) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridReceita[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "1":
                        e.Value = baixado;
                        break;
                    case "0":
                        e.Value = aberto;
                        break;
                }
            }

            // Column 2 uses the opposite mapping to column 0: "0" shows the on-time icon and "1"
            // the overdue one.
            if (e.ColumnIndex == 2) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridReceita[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "0":
                        e.Value = noprazo;
                        break;
                    case "1":
                        e.Value = vencido;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping as GridReceita_CellFormatting, except that column 0 has no "2" case here,
        /// so a "2" in this grid is shown as text.
        /// </summary>
        private void GridDespesas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == 0) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridDespesas[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "1":
                        e.Value = bolaazul;
                        break;
                    case "0":
                        e.Value = bolaVermelha;
                        break;
                }
            }

            if (e.ColumnIndex == 1) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridDespesas[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "1":
                        e.Value = baixado;
                        break;
                    case "0":
                        e.Value = aberto;
                        break;
                }
            }

            if (e.ColumnIndex == 2) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridDespesas[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "0":
                        e.Value = noprazo;
                        break;
                    case "1":
                        e.Value = vencido;
                        break;
                }
            }
        }

        /// <summary>
        /// Column 0 gets the same blue and red icons as the other grids. Columns 4–6 are coloured
        /// by numeric value. Each of these cells must hold a value whose text parses as a double
        /// under the current culture, because a null value or non-numeric text throws out of the
        /// handler.
        /// </summary>
        private void GridFluxoCaixa_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == 0) {
                string Status = e.Value as string;
                if (Status == null) return;

                DataGridViewCell cell = this.GridFluxoCaixa[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = Status;

                switch (Status) {
                    case "1":
                        e.Value = bolaazul;
                        break;
                    case "0":
                        e.Value = bolaVermelha;
                        break;
                }
            }

            // Column 6 is red when negative and blue when zero or positive. For example, -10 is
            // red and 0 is blue.
            if (e.ColumnIndex == 6) {
                if (double.Parse(e.Value.ToString()) < 0) {
                    e.CellStyle.ForeColor = System.Drawing.Color.Red;
                } else {
                    e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                }
            }

            // Column 5 is black at exactly zero and red otherwise.
            if (e.ColumnIndex == 5) {
                if (double.Parse(e.Value.ToString()) == 0) {
                    e.CellStyle.ForeColor = System.Drawing.Color.Black;
                } else {
                    e.CellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
            
            // Column 4 is black at exactly zero and blue otherwise.
            if (e.ColumnIndex == 4) {
                if (double.Parse(e.Value.ToString()) == 0) {
                    e.CellStyle.ForeColor = System.Drawing.Color.Black;
                } else {
                    e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }
        /// <summary>
        /// Either path ends with both grids emptied, so earlier results are dropped whenever the
        /// party code is changed. e.Cancel is never set, so focus always leaves the box.
        /// </summary>
        private void txtCliente_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // Empty text clears the selected name too and returns without calling the loader.
            if (txtCliente.Text == "") {
                cmbClientes.Text = "";
                try {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                } catch {
                }
                return;
            } else {
                // Loads the party for the typed code first, then clears both grids.
                CarregarCliente_Vendedor_Fornecedor();
            try {
                GridDespesas.Rows.Clear();
                GridReceita.Rows.Clear();
            } catch {
            }
            }
        }

        /// <summary>
        /// Requires the FINANCEIRO/INCLUIR permission. If it is granted, opens GerarFinanceiro for
        /// a receivable. Show is non-modal, so this form does not wait, and its grids are not
        /// refreshed here.
        /// </summary>
        private void btReceber_Click(object sender, EventArgs e) {
            Boolean bPermissao = new AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "INCLUIR", true);

            if (bPermissao == true) {
                GerarFinanceiro frmgerarfin = new GerarFinanceiro();
                frmgerarfin.Acao = Util_Ambiente.Enu_AcaoForm.Acao_AReceber;
                frmgerarfin.AReceber = true;
                frmgerarfin.Show();
            }
        }

        /// <summary>
        /// Does the same as btReceber_Click, except that Acao and AReceber mark a payable.
        /// </summary>
        private void btPagar_Click(object sender, EventArgs e) {
            Boolean bPermissao = new AcessoADados.Usuario().VerificaPermissao("FINANCEIRO", "INCLUIR", true);

            if (bPermissao == true) {
                GerarFinanceiro frmgerarfin = new GerarFinanceiro();
                frmgerarfin.Acao = Util_Ambiente.Enu_AcaoForm.Acao_APagar;
                frmgerarfin.AReceber = false;
                frmgerarfin.Show();
            }
        }

        /// <summary>
        /// Acts only on the receivables or expenses tab; any other tab does nothing. It reads the
        /// current row's "Codigo Título", "SeqParcela" and "Código" as integers and opens
        /// BaixarFinanceiro_Novo in view mode. Both branches of the setting-1300 check assign the
        /// same properties.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e) {
            if (tabPrincipal.SelectedTab == tabReceitas) {
                if (GridReceita.SelectedCells.Count != 0) {
                    if (new AcessoADados.Global().RetornarValorPorCodigo( 1300 ) == "1") {
                        BaixarFinanceiro_Novo baixar = new BaixarFinanceiro_Novo();
                        baixar.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        // int.Parse throws if the cell is empty or not numeric. A value of "152"
                        // gives Codigo = 152.
                        baixar.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());

                        baixar.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());

                        baixar.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());

                        bool blnAReceber;
                        // The stored code in column 0, not the drawn icon, decides the direction:
                        // "0" gives AReceber = false, and any other value, such as "1", gives
                        // true.
                        if ( GridReceita.CurrentRow.Cells[0].Value.ToString() == "0" ) {
                            blnAReceber = false;
                        } else {
                            blnAReceber = true;
                        }

                        // Tipo is the same cmbTipo text that CriarGrid_Despesa used to label
                        // columns 9 and 10.
                        baixar.Tipo = cmbTipo.Text;

                        baixar.AReceber = blnAReceber;
                        baixar.Show();
                    } else {
                        BaixarFinanceiro_Novo baixar = new BaixarFinanceiro_Novo();
                        baixar.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        baixar.Codigo = int.Parse(GridReceita.CurrentRow.Cells["Codigo Título"].Value.ToString());

                        baixar.Parcela = int.Parse(GridReceita.CurrentRow.Cells["SeqParcela"].Value.ToString());

                        baixar.CodigoParcela = int.Parse(GridReceita.CurrentRow.Cells["Código"].Value.ToString());

                        bool blnAReceber;
                        if ( GridReceita.CurrentRow.Cells[0].Value.ToString() == "0" ) {
                            blnAReceber = false;
                        } else {
                            blnAReceber = true;
                        }

                        baixar.Tipo = cmbTipo.Text;

                        baixar.AReceber = blnAReceber;
                        baixar.Show();
                    }
                } else {
                    // Shown when no cell is selected in the receivables grid, so no view form is
                    // opened.
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            } else if (tabPrincipal.SelectedTab == tabDespesas) {
                if (GridDespesas.SelectedCells.Count != 0) {
                    if (new AcessoADados.Global().RetornarValorPorCodigo( 1300 ) == "1") {
                        BaixarFinanceiro_Novo baixar = new BaixarFinanceiro_Novo();
                        baixar.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        baixar.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());

                        baixar.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());

                        baixar.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());

                        bool blnAReceber;
                        // Cells[0].Value still holds the code because GridDespesas_CellFormatting
                        // changes only the displayed value.
                        if ( GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0" ) {
                            blnAReceber = false;
                        } else {
                            blnAReceber = true;
                        }

                        baixar.Tipo = cmbTipo.Text;

                        baixar.AReceber = blnAReceber;
                        baixar.Show();
                    } else {
                        BaixarFinanceiro_Novo baixar = new BaixarFinanceiro_Novo();
                        baixar.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        baixar.Codigo = int.Parse(GridDespesas.CurrentRow.Cells["Codigo Título"].Value.ToString());

                        baixar.Parcela = int.Parse(GridDespesas.CurrentRow.Cells["SeqParcela"].Value.ToString());

                        baixar.CodigoParcela = int.Parse(GridDespesas.CurrentRow.Cells["Código"].Value.ToString());

                        bool blnAReceber;
                        if ( GridDespesas.CurrentRow.Cells[0].Value.ToString() == "0" ) {
                            blnAReceber = false;
                        } else {
                            blnAReceber = true;
                        }

                        baixar.Tipo = cmbTipo.Text;

                        baixar.AReceber = blnAReceber;
                        baixar.Show();
                    }
                } else {
                    // Shown when no cell is selected in the expenses grid.
                    MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}

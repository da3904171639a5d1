namespace BrasaTec
{
    using dllConexao;
    using BrasaTec.AcessoADados;
    using BrasaTec.Forms.Utils;
    using BrasaTec.Properties;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// This form edits spending-limit periods. Each grid row is one period, showing its limit, the
    /// amount bought in that period and the amount left.
    /// </summary>
    public class Cadastro_LimiteCompra : Form
    {
        private bool _EntrouNoActivated = false;
        private LimiteCompra _LimiteCompra = new LimiteCompra();
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        private Button btAbandonar;
        private Button btAdicionarCorTamanho;
        private Button btExcluirCorTamanho;
        private Button btSalvar;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCidade;
        private IContainer components = null;
        private Bitmap DentrDoLimite;
        private DataGridView Grid;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        public DateTimePicker dtFim;
        public DateTimePicker dtInicio;
        private Label label1;
        private Label label2;
        private Label label4;
        private StatusStrip statusStrip1;
        private TabControl tbCadLimiteCredito;
        private TabPage tbLimiteCredito;
        private ToolStripStatusLabel tooUsuario;
        private ToolStripStatusLabel tooVersao;
        private TextBox txtValorLimite;
        private Bitmap UltrapassouLimite;

        public Cadastro_LimiteCompra()
        {
            this.InitializeComponent();
        }

        private void btAbandonar_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btAdicionarCorTamanho_Click(object sender, EventArgs e)
        {
            try
            {
                if (double.Parse(new UtilForms().RetornaSomenteNumeros(this.txtValorLimite.Text).ToString()) == 0.0)
                {
                    MessageBox.Show("Informe o valor para o limite.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtValorLimite.Focus();
                }
                else if (this.dtFim.Value.Date == this.dtInicio.Value.Date)
                {
                    MessageBox.Show("Data início e Data fim, não podem ser iguais.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (this.dtFim.Value.Date < this.dtInicio.Value.Date)
                {
                    MessageBox.Show("Data fim não pode ser menor que a data início.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (this._LimiteCompra.VerificaSeJaExiste(this.dtInicio.Value.Date, this.dtFim.Value.Date, 0))
                {
                    MessageBox.Show("Período de datas já incluído.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this._LimiteCompra.IniciarTransacao();
                    // Only "R$" is stripped before parsing, so this relies on the text being
                    // either a plain number or currency text produced by the Validated handler.
                    this._LimiteCompra.Incluir(this.dtInicio.Value.Date, this.dtFim.Value.Date, double.Parse(this.txtValorLimite.Text.Replace("R$", "")));
                    this._LimiteCompra.ConfirmarTransacao();
                    this.CriarGrid();
                }
            }
            catch (Exception exception1)
            {
                this._LimiteCompra.CancelarTransacao();
                MessageBox.Show(exception1.Message, "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btExcluirCorTamanho_Click(object sender, EventArgs e)
        {
            // The check is on selected cells, but deletion acts on CurrentRow.
            if (this.Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The record is found through the hidden "Código" column of the current row, and
                // only then is the row removed from the grid.
                this._LimiteCompra.Excluir(int.Parse(this.Grid.CurrentRow.Cells["Código"].Value.ToString()));
                this.Grid.Rows.Remove(this.Grid.CurrentRow);
            }
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.Grid.Rows)
                {
                    // Every row is checked before the transaction starts, so the first failing row
                    // stops the save with nothing written.
                    if (double.Parse(new UtilForms().RetornaSomenteNumeros(row.Cells["R$ Limite"].Value.ToString()).ToString()) == 0.0)
                    {
                        MessageBox.Show("Informe o valor para o limite.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (object.Equals(row.Cells["Fim"].Value, row.Cells["Início"].Value))
                    {
                        MessageBox.Show("Data início e Data fim, não podem ser iguais.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (DateTime.Parse(row.Cells["Fim"].Value.ToString()) < DateTime.Parse(row.Cells["Início"].Value.ToString()))
                    {
                        MessageBox.Show("Data fim não pode ser menor que a data início.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The row's own code is passed here, while adding a new period passes 0.
                    if (this._LimiteCompra.VerificaSeJaExiste(DateTime.Parse(row.Cells["Início"].Value.ToString()), DateTime.Parse(row.Cells["Fim"].Value.ToString()), int.Parse(row.Cells["Código"].Value.ToString())))
                    {
                        MessageBox.Show("Período de datas já incluído.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                this._LimiteCompra.IniciarTransacao();
                // This runs inside the transaction just opened, before every grid row is inserted
                // again. The inserts take only dates and limit, so the codes in column 6 are not
                // passed back.
                this._LimiteCompra.Excluir(0);
                foreach (DataGridViewRow row2 in this.Grid.Rows)
                {
                    this._LimiteCompra.Incluir(DateTime.Parse(row2.Cells["Início"].Value.ToString()), DateTime.Parse(row2.Cells["Fim"].Value.ToString()), double.Parse(row2.Cells["R$ Limite"].Value.ToString().Replace("R$", "")));
                }
                this._LimiteCompra.ConfirmarTransacao();
                MessageBox.Show("Operação realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                base.Close();
            }
            catch (Exception exception)
            {
                this._LimiteCompra.CancelarTransacao();
                MessageBox.Show(exception.Message);
            }
        }

        private void Cadastro_LimiteCompra_Load(object sender, EventArgs e)
        {
            this.CriarGrid();
            // Both pickers start at today, so adding at once gives the equal-dates message until
            // one of them is changed.
            this.dtInicio.Value = DateTime.Now.Date;
            this.dtFim.Value = DateTime.Now.Date;
            this._EntrouNoActivated = false;
            this.tooUsuario.Text = Ambiente.ObterInstancia().LoginUsuario.ToString();
            this.tooVersao.Text = Ambiente.ObterInstancia().VersaoAtual;
        }

        private void CarregarLimites()
        {
            try
            {
                DataTable pLimites = new DataTable();
                double num = 0.0;
                double num2 = 0.0;
                this._LimiteCompra.RetornarTodosLimites(ref pLimites);
                foreach (DataRow row in pLimites.Rows)
                {
                    num = new pedidocompra().RetornaValorCompradoPorPeriodo(DateTime.Parse(row["lmc_inicio_DT"].ToString()), DateTime.Parse(row["lmc_fim_DT"].ToString()));
                    num2 = double.Parse(row["lmc_valor_DB"].ToString()) - num;
                    // The values must follow the column order built in CriarGrid: marker, start,
                    // end, limit, bought, available, code. For example, a limit of 1000 with 1200
                    // bought gives marker "1" and available -200. A purchase exactly equal to the
                    // limit still gives "0".
                    this.Grid.Rows.Add(new object[] { (num > double.Parse(row["lmc_valor_DB"].ToString())) ? "1" : "0", string.Format("{0:dd/mm/yyyy hh:mm:ss}", row["lmc_inicio_DT"].ToString()), string.Format("{0:dd/mm/yyyy hh:mm:ss}", row["lmc_fim_DT"].ToString()), double.Parse(row["lmc_valor_DB"].ToString()).ToString("C"), num.ToString("C"), num2.ToString("C"), row["lmc_codigo_IN"] });
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void CriarGrid()
        {
            // A DataGridView cannot hold rows without columns, so clearing the columns also
            // empties the rows. Each reload therefore starts from an empty grid.
            this.Grid.Columns.Clear();
            this.UltrapassouLimite = new Bitmap(Resources.quadradoamarelo);
            this.DentrDoLimite = new Bitmap(Resources.quadradoazul);
            this.Grid.AllowUserToAddRows = false;
            this.Grid.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewImageColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            this.Grid.Columns[0].Width = 40;
            this.Grid.Columns[1].Width = 80;
            this.Grid.Columns[2].Width = 80;
            this.Grid.Columns[3].Width = 100;
            this.Grid.Columns[4].Width = 100;
            this.Grid.Columns[5].Width = 100;
            this.Grid.Columns[0].Name = "";
            this.Grid.Columns[1].Name = "Início";
            this.Grid.Columns[2].Name = "Fim";
            this.Grid.Columns[3].Name = "R$ Limte";
            this.Grid.Columns[4].Name = "R$ Comprado";
            this.Grid.Columns[5].Name = "R$ Disponível";
            this.Grid.Columns[6].Name = "Código";
            this.Grid.Columns[6].Visible = false;
            this.Grid.Columns[0].Name = "";
            this.Grid.Columns[1].Name = "Início";
            this.Grid.Columns[2].Name = "Fim";
            // Save reads cells by the names "R$ Limite", "Início", "Fim" and "Código", so these
            // names must match those lookups. This line replaces the name given to column 3 above.
            this.Grid.Columns[3].Name = "R$ Limite";
            this.Grid.Columns[4].Name = "R$ Comprado";
            this.Grid.Columns[5].Name = "R$ Disponível";
            this.Grid.Columns["R$ Limite"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Grid.Columns["R$ Comprado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Grid.Columns["R$ Disponível"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Grid.Columns["R$ Limite"].DefaultCellStyle.BackColor = Color.Yellow;
            this.Grid.Columns["Início"].DefaultCellStyle.BackColor = Color.Yellow;
            this.Grid.Columns["Fim"].DefaultCellStyle.BackColor = Color.Yellow;
            // The rows are loaded only after the columns are named, because CarregarLimites fills
            // cells by position.
            this.CarregarLimites();
            this.Grid.Columns[0].ReadOnly = true;
            this.Grid.Columns[1].ReadOnly = false;
            this.Grid.Columns[2].ReadOnly = false;
            this.Grid.Columns[3].ReadOnly = false;
            this.Grid.Columns[4].ReadOnly = true;
            this.Grid.Columns[5].ReadOnly = true;
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.Grid_CellFormatting);
            this.Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.Grid_CellFormatting);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 0 holds the text "0" or "1" from CarregarLimites. That text is swapped for
            // the blue or yellow bitmap, and the raw text stays as the tooltip. Any other value is
            // left as it is.
            if (e.ColumnIndex == 0)
            {
                string str = e.Value as string;
                if (str != null)
                {
                    this.Grid[e.ColumnIndex, e.RowIndex].ToolTipText = str;
                    switch (str)
                    {
                        case "0":
                            e.Value = this.DentrDoLimite;
                            return;

                        case "1":
                            e.Value = this.UltrapassouLimite;
                            return;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Cadastro_LimiteCompra));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.btSalvar = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tooVersao = new ToolStripStatusLabel();
            this.tooUsuario = new ToolStripStatusLabel();
            this.groupBox1 = new GroupBox();
            this.btAbandonar = new Button();
            this.tbLimiteCredito = new TabPage();
            this.groupBox2 = new GroupBox();
            this.Grid = new DataGridView();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dtFim = new DateTimePicker();
            this.dtInicio = new DateTimePicker();
            this.btExcluirCorTamanho = new Button();
            this.btAdicionarCorTamanho = new Button();
            this.txtValorLimite = new TextBox();
            this.label4 = new Label();
            this.tbCadLimiteCredito = new TabControl();
            this.cmbCidade = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tbLimiteCredito.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.Grid).BeginInit();
            this.tbCadLimiteCredito.SuspendLayout();
            ((ISupportInitialize) this.cmbCidade).BeginInit();
            base.SuspendLayout();
            this.btSalvar.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btSalvar.Image = (Image) resources.GetObject("btSalvar.Image");
            this.btSalvar.ImageAlign = ContentAlignment.TopLeft;
            this.btSalvar.Location = new Point(0x100, 0x13);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new Size(40, 40);
            this.btSalvar.TabIndex = 15;
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new EventHandler(this.btSalvar_Click);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tooVersao, this.tooUsuario });
            this.statusStrip1.Location = new Point(0, 0x1af);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x24b, 0x16);
            this.statusStrip1.TabIndex = 0x1c;
            this.statusStrip1.Text = "statusStrip1";
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new Size(0x3a, 0x11);
            this.tooVersao.Text = "Verão 001";
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new Size(0x2f, 0x11);
            this.tooUsuario.Text = "Usuário";
            this.groupBox1.Controls.Add(this.btSalvar);
            this.groupBox1.Controls.Add(this.btAbandonar);
            this.groupBox1.Location = new Point(3, 360);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x240, 0x44);
            this.groupBox1.TabIndex = 0x1b;
            this.groupBox1.TabStop = false;
            this.btAbandonar.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btAbandonar.Image = (Image) resources.GetObject("btAbandonar.Image");
            this.btAbandonar.ImageAlign = ContentAlignment.TopLeft;
            this.btAbandonar.Location = new Point(0x127, 0x13);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new Size(40, 40);
            this.btAbandonar.TabIndex = 14;
            this.btAbandonar.UseVisualStyleBackColor = true;
            this.btAbandonar.Click += new EventHandler(this.btAbandonar_Click);
            this.tbLimiteCredito.Controls.Add(this.groupBox2);
            this.tbLimiteCredito.Controls.Add(this.label2);
            this.tbLimiteCredito.Controls.Add(this.label1);
            this.tbLimiteCredito.Controls.Add(this.dtFim);
            this.tbLimiteCredito.Controls.Add(this.dtInicio);
            this.tbLimiteCredito.Controls.Add(this.btExcluirCorTamanho);
            this.tbLimiteCredito.Controls.Add(this.btAdicionarCorTamanho);
            this.tbLimiteCredito.Controls.Add(this.txtValorLimite);
            this.tbLimiteCredito.Controls.Add(this.label4);
            this.tbLimiteCredito.Location = new Point(4, 0x16);
            this.tbLimiteCredito.Name = "tbLimiteCredito";
            this.tbLimiteCredito.Padding = new Padding(3);
            this.tbLimiteCredito.Size = new Size(0x240, 0x145);
            this.tbLimiteCredito.TabIndex = 0;
            this.tbLimiteCredito.Text = "Limite de Compra";
            this.tbLimiteCredito.UseVisualStyleBackColor = true;
            this.groupBox2.Controls.Add(this.Grid);
            this.groupBox2.Location = new Point(4, 0x37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x234, 0x10a);
            this.groupBox2.TabIndex = 0x5d;
            this.groupBox2.TabStop = false;
            this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Location = new Point(7, 20);
            this.Grid.Name = "Grid";
            this.Grid.Size = new Size(0x227, 240);
            this.Grid.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.Blue;
            this.label2.Location = new Point(110, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 14);
            this.label2.TabIndex = 0x5c;
            this.label2.Text = "Data Fim";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(6, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3e, 14);
            this.label1.TabIndex = 0x5b;
            this.label1.Text = "Data Início";
            this.dtFim.Format = DateTimePickerFormat.Short;
            this.dtFim.Location = new Point(0x71, 0x1d);
            this.dtFim.Name = "dtFim";
            this.dtFim.Size = new Size(0x62, 20);
            this.dtFim.TabIndex = 90;
            this.dtFim.Value = new DateTime(0x7db, 5, 0x13, 0, 0, 0, 0);
            this.dtInicio.Format = DateTimePickerFormat.Short;
            this.dtInicio.Location = new Point(6, 0x1d);
            this.dtInicio.Name = "dtInicio";
            this.dtInicio.Size = new Size(0x62, 20);
            this.dtInicio.TabIndex = 0x59;
            this.dtInicio.Value = new DateTime(0x7db, 5, 0x13, 0, 0, 0, 0);
            this.btExcluirCorTamanho.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btExcluirCorTamanho.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btExcluirCorTamanho.Image = (Image) resources.GetObject("btExcluirCorTamanho.Image");
            this.btExcluirCorTamanho.ImageAlign = ContentAlignment.TopLeft;
            this.btExcluirCorTamanho.Location = new Point(0x219, 0x1d);
            this.btExcluirCorTamanho.Name = "btExcluirCorTamanho";
            this.btExcluirCorTamanho.Size = new Size(0x19, 0x17);
            this.btExcluirCorTamanho.TabIndex = 0x58;
            this.btExcluirCorTamanho.UseVisualStyleBackColor = true;
            this.btExcluirCorTamanho.Click += new EventHandler(this.btExcluirCorTamanho_Click);
            this.btAdicionarCorTamanho.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btAdicionarCorTamanho.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btAdicionarCorTamanho.Image = (Image) resources.GetObject("btAdicionarCorTamanho.Image");
            this.btAdicionarCorTamanho.ImageAlign = ContentAlignment.TopLeft;
            this.btAdicionarCorTamanho.Location = new Point(0x200, 0x1d);
            this.btAdicionarCorTamanho.Name = "btAdicionarCorTamanho";
            this.btAdicionarCorTamanho.Size = new Size(0x19, 0x17);
            this.btAdicionarCorTamanho.TabIndex = 0x57;
            this.btAdicionarCorTamanho.UseVisualStyleBackColor = true;
            this.btAdicionarCorTamanho.Click += new EventHandler(this.btAdicionarCorTamanho_Click);
            this.txtValorLimite.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtValorLimite.Location = new Point(0xd9, 0x1d);
            this.txtValorLimite.MaxLength = 60;
            this.txtValorLimite.Name = "txtValorLimite";
            this.txtValorLimite.Size = new Size(0x72, 20);
            this.txtValorLimite.TabIndex = 0x56;
            this.txtValorLimite.Text = "R$ 0,00";
            this.txtValorLimite.TextAlign = HorizontalAlignment.Right;
            this.txtValorLimite.KeyPress += new KeyPressEventHandler(this.txtValorLimite_KeyPress);
            this.txtValorLimite.Leave += new EventHandler(this.txtValorLimite_Leave);
            this.txtValorLimite.Validated += new EventHandler(this.txtValorLimite_Validated);
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.Blue;
            this.label4.Location = new Point(0xd8, 13);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x49, 14);
            this.label4.TabIndex = 0x55;
            this.label4.Text = "Valor Limite";
            this.tbCadLimiteCredito.Controls.Add(this.tbLimiteCredito);
            this.tbCadLimiteCredito.Location = new Point(3, 3);
            this.tbCadLimiteCredito.Name = "tbCadLimiteCredito";
            this.tbCadLimiteCredito.SelectedIndex = 0;
            this.tbCadLimiteCredito.Size = new Size(0x248, 0x15f);
            this.tbCadLimiteCredito.TabIndex = 0x1a;
            this.cmbCidade.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance.BackColor = SystemColors.Window;
            appearance.BorderColor = SystemColors.InactiveCaption;
            this.cmbCidade.DisplayLayout.Appearance = appearance;
            this.cmbCidade.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.cmbCidade.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            this.cmbCidade.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            this.cmbCidade.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.cmbCidade.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            this.cmbCidade.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.cmbCidade.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbCidade.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = SystemColors.Window;
            appearance5.ForeColor = SystemColors.ControlText;
            this.cmbCidade.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = SystemColors.Highlight;
            appearance6.ForeColor = SystemColors.HighlightText;
            this.cmbCidade.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.cmbCidade.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.cmbCidade.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance7.BackColor = SystemColors.Window;
            this.cmbCidade.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = Color.Silver;
            appearance8.TextTrimming = TextTrimming.EllipsisCharacter;
            this.cmbCidade.DisplayLayout.Override.CellAppearance = appearance8;
            this.cmbCidade.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.cmbCidade.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = SystemColors.Control;
            appearance9.BackColor2 = SystemColors.ControlDark;
            appearance9.BackGradientAlignment = GradientAlignment.Element;
            appearance9.BackGradientStyle = GradientStyle.Horizontal;
            appearance9.BorderColor = SystemColors.Window;
            this.cmbCidade.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.cmbCidade.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.cmbCidade.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.cmbCidade.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = SystemColors.Window;
            appearance11.BorderColor = Color.Silver;
            this.cmbCidade.DisplayLayout.Override.RowAppearance = appearance11;
            this.cmbCidade.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance12.BackColor = SystemColors.ControlLight;
            this.cmbCidade.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.cmbCidade.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.cmbCidade.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.cmbCidade.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbCidade.Location = new Point(0x103, 0x86);
            this.cmbCidade.Name = "cmbCidade";
            this.cmbCidade.Size = new Size(0xac, 0x16);
            this.cmbCidade.TabIndex = 0x6a;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x24b, 0x1cb);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.tbCadLimiteCredito);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "Cadastro_LimiteCompra";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Limite de Compra Por Período";
            base.Load += new EventHandler(this.Cadastro_LimiteCompra_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tbLimiteCredito.ResumeLayout(false);
            this.tbLimiteCredito.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize) this.Grid).EndInit();
            this.tbCadLimiteCredito.ResumeLayout(false);
            ((ISupportInitialize) this.cmbCidade).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void txtValorLimite_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma, period, Enter and Backspace pass. Setting KeyChar to '\0' drops
            // the key.
            if (((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != ',')) && ((e.KeyChar != '.') && (e.KeyChar != '\r'))) && (e.KeyChar != '\b'))
            {
                e.KeyChar = '\0';
            }
            else if ((e.KeyChar == '.') || (e.KeyChar == ','))
            {
                if (!this.txtValorLimite.Text.Contains(','))
                {
                    e.KeyChar = ',';
                }
                else
                {
                    e.KeyChar = '\0';
                }
            }
        }

        private void txtValorLimite_Leave(object sender, EventArgs e)
        {
            // The text is reformatted as currency only when its value is above zero, so "R$ 0,00"
            // stays as typed. Text that does not parse, an empty box among it, is left unchanged,
            // as in txtValorLimite_Validated.
            try
            {
                if (double.Parse(this.txtValorLimite.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0.0)
                {
                    this.txtValorLimite.Text = Convert.ToDouble(this.txtValorLimite.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");
                }
            }
            catch
            {
            }
        }

        private void txtValorLimite_Validated(object sender, EventArgs e)
        {
            try
            {
                // If parsing fails, the text is left unchanged and no message is shown.
                this.txtValorLimite.Text = double.Parse(this.txtValorLimite.Text.Replace("R$", "")).ToString("C");
            }
            catch
            {
            }
        }

        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get
            {
                return this._EnuAcao;
            }
            set
            {
                this._EnuAcao = value;
            }
        }
    }
}

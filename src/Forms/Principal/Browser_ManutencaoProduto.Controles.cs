#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CA1416
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_ManutencaoProduto : Form
    {
        #region "Declarações de Eventos"

        #region "Formulário"
        private void InitializeComponent()
        {
            this.components = new Container();
            
            var resources = new ComponentResourceManager(typeof(Browser_ManutencaoProduto));
            
            var appearance1 = new Infragistics.Win.Appearance();
            
            var appearance2 = new Infragistics.Win.Appearance();
            
            var appearance3 = new Infragistics.Win.Appearance();
            
            var appearance4 = new Infragistics.Win.Appearance();
            var appearance40 = new Infragistics.Win.Appearance();
            var appearance41 = new Infragistics.Win.Appearance();
            var appearance42 = new Infragistics.Win.Appearance();
            var appearance43 = new Infragistics.Win.Appearance();
            var appearance44 = new Infragistics.Win.Appearance();
            var appearance45 = new Infragistics.Win.Appearance();
            var appearance46 = new Infragistics.Win.Appearance();
            var appearance47 = new Infragistics.Win.Appearance();
            var appearance48 = new Infragistics.Win.Appearance();
            var appearance49 = new Infragistics.Win.Appearance();
            var appearance50 = new Infragistics.Win.Appearance();
            var appearance51 = new Infragistics.Win.Appearance();
            var appearance52 = new Infragistics.Win.Appearance();
            var appearance53 = new Infragistics.Win.Appearance();
            var appearance54 = new Infragistics.Win.Appearance();
            var appearance55 = new Infragistics.Win.Appearance();
            var appearance56 = new Infragistics.Win.Appearance();
            var appearance57 = new Infragistics.Win.Appearance();
            var appearance58 = new Infragistics.Win.Appearance();
            var appearance59 = new Infragistics.Win.Appearance();
            var appearance60 = new Infragistics.Win.Appearance();
            var appearance61 = new Infragistics.Win.Appearance();
            var appearance62 = new Infragistics.Win.Appearance();
            var appearance63 = new Infragistics.Win.Appearance();
            var appearance64 = new Infragistics.Win.Appearance();
            var appearance65 = new Infragistics.Win.Appearance();
            var appearance66 = new Infragistics.Win.Appearance();
            var appearance67 = new Infragistics.Win.Appearance();
            var appearance68 = new Infragistics.Win.Appearance();
            var appearance69 = new Infragistics.Win.Appearance();
            var appearance70 = new Infragistics.Win.Appearance();
            var appearance71 = new Infragistics.Win.Appearance();
            var appearance72 = new Infragistics.Win.Appearance();
            var appearance73 = new Infragistics.Win.Appearance();
            var appearance74 = new Infragistics.Win.Appearance();
            var appearance75 = new Infragistics.Win.Appearance();
            var appearance76 = new Infragistics.Win.Appearance();
            var appearance77 = new Infragistics.Win.Appearance();
            var appearance78 = new Infragistics.Win.Appearance();
            var appearance79 = new Infragistics.Win.Appearance();
            var appearance80 = new Infragistics.Win.Appearance();
            var appearance81 = new Infragistics.Win.Appearance();
            var appearance82 = new Infragistics.Win.Appearance();
            var appearance83 = new Infragistics.Win.Appearance();
            Grid = new DataGridView();
            groupBox1 = new GroupBox();
            btMontarKit = new Button();
            btConsultarPedidosReservados = new Button();
            btExportarGrid = new Button();
            button2 = new Button();
            btImprimir = new Button();
            btVisualizar = new Button();
            btAtualizar = new Button();
            btSair = new Button();
            btAlterar = new Button();
            btNovo = new Button();
            chkMarcarTodos = new CheckBox();
            groupBox6 = new GroupBox();
            btAltura = new Button();
            btComprimento = new Button();
            txtLargura = new TextBox();
            label5 = new Label();
            txtComprimento = new TextBox();
            label4 = new Label();
            btLargura = new Button();
            txtAltura = new TextBox();
            label3 = new Label();
            groupBox5 = new GroupBox();
            btAtualizarPeso = new Button();
            txtPeso = new TextBox();
            label2 = new Label();
            statusStrip1 = new StatusStrip();
            tooVersao = new ToolStripStatusLabel();
            tooUsuario = new ToolStripStatusLabel();
            helpProvider1 = new HelpProvider();
            groupBox2 = new GroupBox();
            label14 = new Label();
            cmbOrdenar = new ComboBox();
            txtRegistrosListados = new TextBox();
            lblRegistosListados = new Label();
            chkExibirSomenteKits = new CheckBox();
            txtLimiteRegistros = new TextBox();
            chkExibirDetalhes = new CheckBox();
            label13 = new Label();
            chkOffLine = new CheckBox();
            chkOnLine = new CheckBox();
            cmbMarca = new Infragistics.Win.UltraWinGrid.UltraCombo();
            label7 = new Label();
            lblBuscarPor = new Label();
            cmbFornecedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            btBuscarCategoria = new Button();
            txtBuscarPor = new TextBox();
            txtDescricaoCategoria = new TextBox();
            label8 = new Label();
            cmbBucarPor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            label11 = new Label();
            label1 = new Label();
            cmbSituacao = new ComboBox();
            groupBox8 = new GroupBox();
            chkPrecoVenda = new CheckBox();
            txtDoPreco = new TextBox();
            lblDoPreco = new Label();
            txtAtePreco = new TextBox();
            lblAtePreco = new Label();
            groupBox7 = new GroupBox();
            chkCusto = new CheckBox();
            txtDoCusto = new TextBox();
            txtAteCusto = new TextBox();
            lblDoCusto = new Label();
            lblAteCusto = new Label();
            label10 = new Label();
            txtCodFornecedor = new TextBox();
            label9 = new Label();
            cmbProduto = new Infragistics.Win.UltraWinGrid.UltraCombo();
            chkFiltrarNomeProduto = new CheckBox();
            toolTip1 = new ToolTip(components);
            btFechaFrame = new Button();
            pictureBox5 = new PictureBox();
            pictureBox1 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox6 = new PictureBox();
            pictureBox8 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox2 = new PictureBox();
            grpDetalhes = new GroupBox();
            tabInfoSkus = new TabControl();
            tabVariacoesPreco = new TabPage();
            GridPrecos = new DataGridView();
            tabEstoques = new TabPage();
            GridEstoque = new DataGridView();
            tabTabPreco = new TabPage();
            GridTabPreco = new DataGridView();
            tabImagem = new TabPage();
            lblcarregandoimagem = new Label();
            pctImagem = new PictureBox();
            groupBox4 = new GroupBox();
            btValorFidelidade = new Button();
            label6 = new Label();
            txtPercentualValorFidelidade = new TextBox();
            groupBox9 = new GroupBox();
            optAcrescimo = new RadioButton();
            optDesconto = new RadioButton();
            btAcrescimoPreco = new Button();
            txtPercentualAcrescimoPreco = new TextBox();
            groupBox10 = new GroupBox();
            groupBox11 = new GroupBox();
            fraStatus = new GroupBox();
            ((ISupportInitialize)Grid).BeginInit();
            groupBox1.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            statusStrip1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)cmbMarca).BeginInit();
            ((ISupportInitialize)cmbFornecedor).BeginInit();
            ((ISupportInitialize)cmbBucarPor).BeginInit();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            ((ISupportInitialize)cmbProduto).BeginInit();
            ((ISupportInitialize)pictureBox5).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)pictureBox4).BeginInit();
            ((ISupportInitialize)pictureBox6).BeginInit();
            ((ISupportInitialize)pictureBox8).BeginInit();
            ((ISupportInitialize)pictureBox3).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            grpDetalhes.SuspendLayout();
            tabInfoSkus.SuspendLayout();
            tabVariacoesPreco.SuspendLayout();
            ((ISupportInitialize)GridPrecos).BeginInit();
            tabEstoques.SuspendLayout();
            ((ISupportInitialize)GridEstoque).BeginInit();
            tabTabPreco.SuspendLayout();
            ((ISupportInitialize)GridTabPreco).BeginInit();
            tabImagem.SuspendLayout();
            ((ISupportInitialize)pctImagem).BeginInit();
            groupBox4.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox11.SuspendLayout();
            fraStatus.SuspendLayout();
            SuspendLayout();

            Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Grid.Location = new Point(9, 236);
            Grid.Name = "Grid";
            Grid.Size = new Size(854, 197);
            Grid.TabIndex = 17;
            Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
            Grid.CellClick += new DataGridViewCellEventHandler(Grid_CellClick);
            Grid.CellContentClick += new DataGridViewCellEventHandler(Grid_CellContentClick);
            Grid.CellEndEdit += new DataGridViewCellEventHandler(Grid_CellEndEdit);
            Grid.CellValidated += new DataGridViewCellEventHandler(Grid_CellValidated);
            Grid.CellValueChanged += new DataGridViewCellEventHandler(Grid_CellValueChanged);
            Grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(Grid_ColumnHeaderMouseClick);
            Grid.ColumnHeaderCellChanged += new DataGridViewColumnEventHandler(Grid_ColumnHeaderCellChanged);
            Grid.CurrentCellChanged += new EventHandler(Grid_CurrentCellChanged);
            Grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(Grid_DataBindingComplete);
            Grid.RowValidated += new DataGridViewCellEventHandler(Grid_RowValidated);
            Grid.RowValidating += new DataGridViewCellCancelEventHandler(Grid_RowValidating);
            Grid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
            Grid.Click += new EventHandler(Grid_Click);
            Grid.DoubleClick += new EventHandler(Grid_DoubleClick);
            Grid.KeyPress += new KeyPressEventHandler(Grid_KeyPress);
            Grid.MouseDown += new MouseEventHandler(Grid_MouseDown);
            Grid.MouseUp += new MouseEventHandler(Grid_MouseUp);
            Grid.Validated += new EventHandler(Grid_Validated);

            groupBox1.Controls.Add(btMontarKit);
            groupBox1.Controls.Add(btConsultarPedidosReservados);
            groupBox1.Controls.Add(btExportarGrid);
            groupBox1.Controls.Add(button2);
            groupBox1.Controls.Add(btImprimir);
            groupBox1.Controls.Add(btVisualizar);
            groupBox1.Controls.Add(btAtualizar);
            groupBox1.Controls.Add(btSair);
            groupBox1.Controls.Add(btAlterar);
            groupBox1.Controls.Add(btNovo);
            groupBox1.Location = new Point(12, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(856, 69);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;

            btMontarKit.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btMontarKit.Image = (Image)resources.GetObject("btMontarKit.Image");
            btMontarKit.Location = new Point(329, 19);
            btMontarKit.Name = "btMontarKit";
            btMontarKit.Size = new Size(40, 40);
            btMontarKit.TabIndex = 42;
            toolTip1.SetToolTip(btMontarKit, "Montar Kit de Vendas");
            btMontarKit.UseVisualStyleBackColor = true;
            btMontarKit.Click += new EventHandler(btMontarKit_Click);

            btConsultarPedidosReservados.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btConsultarPedidosReservados.Image = (Image)resources.GetObject("btConsultarPedidosReservados.Image");
            btConsultarPedidosReservados.Location = new Point(209, 19);
            btConsultarPedidosReservados.Name = "btConsultarPedidosReservados";
            btConsultarPedidosReservados.Size = new Size(40, 40);
            btConsultarPedidosReservados.TabIndex = 41;
            toolTip1.SetToolTip(btConsultarPedidosReservados, "Consultar Pedidos Reservados");
            btConsultarPedidosReservados.UseVisualStyleBackColor = true;
            btConsultarPedidosReservados.Click += new EventHandler(btConsultarPedidosReservados_Click);

            btExportarGrid.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btExportarGrid.Image = (Image)resources.GetObject("btExportarGrid.Image");
            btExportarGrid.Location = new Point(249, 19);
            btExportarGrid.Name = "btExportarGrid";
            btExportarGrid.Size = new Size(40, 40);
            btExportarGrid.TabIndex = 40;
            btExportarGrid.Text = "      ";
            toolTip1.SetToolTip(btExportarGrid, "Exportar para excel");
            btExportarGrid.UseVisualStyleBackColor = true;
            btExportarGrid.Click += new EventHandler(btExportarGrid_Click);

            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            button2.ForeColor = Color.Black;
            button2.Image = (Image)resources.GetObject("button2.Image");
            button2.ImageAlign = ContentAlignment.TopLeft;
            button2.Location = new Point(289, 19);
            button2.Name = "button2";
            button2.Size = new Size(40, 40);
            button2.TabIndex = 28;
            toolTip1.SetToolTip(button2, "    Salvar Alterações");
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);

            btImprimir.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btImprimir.Image = (Image)resources.GetObject("btImprimir.Image");
            btImprimir.Location = new Point(169, 19);
            btImprimir.Name = "btImprimir";
            btImprimir.Size = new Size(40, 40);
            btImprimir.TabIndex = 5;
            toolTip1.SetToolTip(btImprimir, "Imprimir");
            btImprimir.UseVisualStyleBackColor = true;
            btImprimir.Click += new EventHandler(btImprimir_Click);

            btVisualizar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btVisualizar.Image = (Image)resources.GetObject("btVisualizar.Image");
            btVisualizar.Location = new Point(88, 19);
            btVisualizar.Name = "btVisualizar";
            btVisualizar.Size = new Size(40, 40);
            btVisualizar.TabIndex = 3;
            toolTip1.SetToolTip(btVisualizar, "Visualizar Produto");
            btVisualizar.UseVisualStyleBackColor = true;
            btVisualizar.Click += new EventHandler(btVisualizar_Click);

            btAtualizar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btAtualizar.Image = (Image)resources.GetObject("btAtualizar.Image");
            btAtualizar.Location = new Point(129, 19);
            btAtualizar.Name = "btAtualizar";
            btAtualizar.Size = new Size(40, 40);
            btAtualizar.TabIndex = 4;
            toolTip1.SetToolTip(btAtualizar, "Atualizar Registros");
            btAtualizar.UseVisualStyleBackColor = true;
            btAtualizar.Click += new EventHandler(btAtualizar_Click);

            btSair.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btSair.Image = (Image)resources.GetObject("btSair.Image");
            btSair.Location = new Point(369, 19);
            btSair.Name = "btSair";
            btSair.Size = new Size(40, 40);
            btSair.TabIndex = 6;
            toolTip1.SetToolTip(btSair, "Sair");
            btSair.UseVisualStyleBackColor = true;
            btSair.Click += new EventHandler(btSair_Click);

            btAlterar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btAlterar.Image = (Image)resources.GetObject("btAlterar.Image");
            btAlterar.Location = new Point(48, 19);
            btAlterar.Name = "btAlterar";
            btAlterar.Size = new Size(40, 40);
            btAlterar.TabIndex = 2;
            toolTip1.SetToolTip(btAlterar, "Alterar Produto");
            btAlterar.UseVisualStyleBackColor = true;
            btAlterar.Click += new EventHandler(btAlterar_Click);

            btNovo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btNovo.Image = (Image)resources.GetObject("btNovo.Image");
            btNovo.Location = new Point(7, 19);
            btNovo.Name = "btNovo";
            btNovo.Size = new Size(40, 40);
            btNovo.TabIndex = 1;
            toolTip1.SetToolTip(btNovo, "Incluir Produto");
            btNovo.UseVisualStyleBackColor = true;
            btNovo.Click += new EventHandler(btNovo_Click);

            chkMarcarTodos.AutoSize = true;
            chkMarcarTodos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkMarcarTodos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            chkMarcarTodos.Location = new System.Drawing.Point(207, 132);
            chkMarcarTodos.Name = "chkMarcarTodos";
            chkMarcarTodos.Size = new System.Drawing.Size(92, 18);
            chkMarcarTodos.TabIndex = 17;
            chkMarcarTodos.Text = "Marcar Todos";
            chkMarcarTodos.UseVisualStyleBackColor = true;
            chkMarcarTodos.CheckedChanged += new EventHandler(chkMarcarTodos_CheckedChanged);

            groupBox6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox6.Controls.Add(btAltura);
            groupBox6.Controls.Add(btComprimento);
            groupBox6.Controls.Add(txtLargura);
            groupBox6.Controls.Add(label5);
            groupBox6.Controls.Add(txtComprimento);
            groupBox6.Controls.Add(label4);
            groupBox6.Controls.Add(btLargura);
            groupBox6.Controls.Add(txtAltura);
            groupBox6.Controls.Add(label3);
            groupBox6.Location = new Point(365, 434);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(217, 59);
            groupBox6.TabIndex = 85;
            groupBox6.TabStop = false;

            btAltura.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btAltura.ForeColor = System.Drawing.SystemColors.HotTrack;
            btAltura.Image = (Image)resources.GetObject("btAltura.Image");
            btAltura.ImageAlign = ContentAlignment.TopLeft;
            btAltura.Location = new Point(47, 31);
            btAltura.Name = "btAltura";
            btAltura.Size = new Size(25, 25);
            btAltura.TabIndex = 23;
            btAltura.UseVisualStyleBackColor = true;
            btAltura.Click += new EventHandler(btAltura_Click);

            btComprimento.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btComprimento.ForeColor = System.Drawing.SystemColors.HotTrack;
            btComprimento.Image = (Image)resources.GetObject("btComprimento.Image");
            btComprimento.ImageAlign = ContentAlignment.TopLeft;
            btComprimento.Location = new Point(187, 31);
            btComprimento.Name = "btComprimento";
            btComprimento.Size = new Size(25, 25);
            btComprimento.TabIndex = 27;
            btComprimento.UseVisualStyleBackColor = true;
            btComprimento.Click += new EventHandler(btComprimento_Click);

            txtLargura.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtLargura.ForeColor = Color.Blue;
            txtLargura.Location = new Point(78, 33);
            txtLargura.Name = "txtLargura";
            txtLargura.Size = new Size(37, 20);
            txtLargura.TabIndex = 24;
            txtLargura.Text = "0.00";
            txtLargura.TextAlign = HorizontalAlignment.Center;
            txtLargura.KeyPress += new KeyPressEventHandler(txtLargura_KeyPress);

            label5.AutoSize = true;
            label5.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.ForeColor = Color.Blue;
            label5.Location = new Point(78, 18);
            label5.Name = "label5";
            label5.Size = new Size(45, 14);
            label5.TabIndex = 88;
            label5.Text = "Largura";

            txtComprimento.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtComprimento.ForeColor = Color.Blue;
            txtComprimento.Location = new Point(148, 34);
            txtComprimento.Name = "txtComprimento";
            txtComprimento.Size = new Size(37, 20);
            txtComprimento.TabIndex = 26;
            txtComprimento.Text = "0.00";
            txtComprimento.TextAlign = HorizontalAlignment.Center;
            txtComprimento.KeyPress += new KeyPressEventHandler(txtComprimento_KeyPress);

            label4.AutoSize = true;
            label4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.Blue;
            label4.Location = new Point(149, 17);
            label4.Name = "label4";
            label4.Size = new Size(40, 14);
            label4.TabIndex = 86;
            label4.Text = "Compr.";

            btLargura.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btLargura.ForeColor = System.Drawing.SystemColors.HotTrack;
            btLargura.Image = (Image)resources.GetObject("btLargura.Image");
            btLargura.ImageAlign = ContentAlignment.TopLeft;
            btLargura.Location = new Point(117, 31);
            btLargura.Name = "btLargura";
            btLargura.Size = new Size(25, 25);
            btLargura.TabIndex = 25;
            btLargura.UseVisualStyleBackColor = true;
            btLargura.Click += new EventHandler(btLargura_Click);

            txtAltura.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAltura.ForeColor = Color.Blue;
            txtAltura.Location = new Point(6, 33);
            txtAltura.Name = "txtAltura";
            txtAltura.Size = new Size(37, 20);
            txtAltura.TabIndex = 22;
            txtAltura.Text = "0.00";
            txtAltura.TextAlign = HorizontalAlignment.Center;

            label3.AutoSize = true;
            label3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.Blue;
            label3.Location = new Point(7, 17);
            label3.Name = "label3";
            label3.Size = new Size(36, 14);
            label3.TabIndex = 0;
            label3.Text = "Altura";

            groupBox5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox5.Controls.Add(btAtualizarPeso);
            groupBox5.Controls.Add(txtPeso);
            groupBox5.Controls.Add(label2);
            groupBox5.Location = new Point(255, 434);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(105, 59);
            groupBox5.TabIndex = 84;
            groupBox5.TabStop = false;

            btAtualizarPeso.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btAtualizarPeso.ForeColor = System.Drawing.SystemColors.HotTrack;
            btAtualizarPeso.Image = (Image)resources.GetObject("btAtualizarPeso.Image");
            btAtualizarPeso.ImageAlign = ContentAlignment.TopLeft;
            btAtualizarPeso.Location = new Point(74, 30);
            btAtualizarPeso.Name = "btAtualizarPeso";
            btAtualizarPeso.Size = new Size(25, 25);
            btAtualizarPeso.TabIndex = 19;
            btAtualizarPeso.UseVisualStyleBackColor = true;
            btAtualizarPeso.Click += new EventHandler(btAtualizarPeso_Click);

            txtPeso.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPeso.ForeColor = Color.Blue;
            txtPeso.Location = new Point(5, 33);
            txtPeso.Name = "txtPeso";
            txtPeso.Size = new Size(67, 20);
            txtPeso.TabIndex = 18;
            txtPeso.Text = "0.00";
            txtPeso.TextAlign = HorizontalAlignment.Center;
            txtPeso.KeyPress += new KeyPressEventHandler(txtPeso_KeyPress);

            label2.AutoSize = true;
            label2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(2, 17);
            label2.Name = "label2";
            label2.Size = new Size(80, 14);
            label2.TabIndex = 0;
            label2.Text = "Peso (Gramas)";

            statusStrip1.ImeMode = ImeMode.NoControl;
            statusStrip1.Items.AddRange(new ToolStripItem[] { tooVersao, tooUsuario });
            statusStrip1.Location = new Point(0, 501);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.RenderMode = ToolStripRenderMode.Professional;
            statusStrip1.Size = new Size(872, 22);
            statusStrip1.TabIndex = 8;
            statusStrip1.Text = "statusStrip1";

            tooVersao.Name = "tooVersao";
            tooVersao.Size = new Size(57, 17);
            tooVersao.Text = "Verão 001";

            tooUsuario.Name = "tooUsuario";
            tooUsuario.Size = new Size(47, 17);
            tooUsuario.Text = "Usuário";

            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(label14);
            groupBox2.Controls.Add(cmbOrdenar);
            groupBox2.Controls.Add(txtRegistrosListados);
            groupBox2.Controls.Add(lblRegistosListados);
            groupBox2.Controls.Add(chkExibirSomenteKits);
            groupBox2.Controls.Add(txtLimiteRegistros);
            groupBox2.Controls.Add(chkExibirDetalhes);
            groupBox2.Controls.Add(label13);
            groupBox2.Controls.Add(chkOffLine);
            groupBox2.Controls.Add(chkOnLine);
            groupBox2.Controls.Add(cmbMarca);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(lblBuscarPor);
            groupBox2.Controls.Add(cmbFornecedor);
            groupBox2.Controls.Add(btBuscarCategoria);
            groupBox2.Controls.Add(txtBuscarPor);
            groupBox2.Controls.Add(txtDescricaoCategoria);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(cmbBucarPor);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(cmbSituacao);
            groupBox2.Controls.Add(chkMarcarTodos);
            groupBox2.Controls.Add(groupBox8);
            groupBox2.Controls.Add(groupBox7);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(txtCodFornecedor);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(cmbProduto);
            groupBox2.Controls.Add(chkFiltrarNomeProduto);
            groupBox2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(12, 76);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(856, 156);
            groupBox2.TabIndex = 66;
            groupBox2.TabStop = false;
            groupBox2.Text = "Filtros";

            label14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label14.AutoSize = true;
            label14.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label14.ForeColor = Color.FromArgb(64, 64, 64);
            label14.Location = new Point(627, 114);
            label14.Name = "label14";
            label14.Size = new Size(66, 14);
            label14.TabIndex = 165;
            label14.Text = "Ordenar Por";

            cmbOrdenar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbOrdenar.BackColor = SystemColors.Window;
            cmbOrdenar.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            cmbOrdenar.FormattingEnabled = true;
            cmbOrdenar.Items.AddRange(new object[] { "Código", "Nome Produto", "Referência", "Categoria" });
            cmbOrdenar.Location = new Point(630, 128);
            cmbOrdenar.Name = "cmbOrdenar";
            cmbOrdenar.Size = new Size(220, 22);
            cmbOrdenar.TabIndex = 164;
            cmbOrdenar.Text = "Código";

            txtRegistrosListados.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtRegistrosListados.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            txtRegistrosListados.Location = new Point(107, 130);
            txtRegistrosListados.MaxLength = 50;
            txtRegistrosListados.Name = "txtRegistrosListados";
            txtRegistrosListados.Size = new Size(94, 20);
            txtRegistrosListados.TabIndex = 163;
            txtRegistrosListados.Text = "0";
            txtRegistrosListados.TextAlign = HorizontalAlignment.Center;
            txtRegistrosListados.KeyPress += new KeyPressEventHandler(txtRegistrosListados_KeyPress);

            lblRegistosListados.AutoSize = true;
            lblRegistosListados.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRegistosListados.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            lblRegistosListados.Location = new Point(104, 115);
            lblRegistosListados.Name = "lblRegistosListados";
            lblRegistosListados.Size = new Size(97, 14);
            lblRegistosListados.TabIndex = 162;
            lblRegistosListados.Text = "Registros Listados";

            chkExibirSomenteKits.AutoSize = true;
            chkExibirSomenteKits.Location = new Point(483, 112);
            chkExibirSomenteKits.Name = "chkExibirSomenteKits";
            chkExibirSomenteKits.Size = new Size(118, 18);
            chkExibirSomenteKits.TabIndex = 159;
            chkExibirSomenteKits.Text = "Exibir Somente Kits";
            chkExibirSomenteKits.UseVisualStyleBackColor = true;

            txtLimiteRegistros.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtLimiteRegistros.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtLimiteRegistros.Location = new Point(10, 130);
            txtLimiteRegistros.MaxLength = 50;
            txtLimiteRegistros.Name = "txtLimiteRegistros";
            txtLimiteRegistros.Size = new Size(91, 20);
            txtLimiteRegistros.TabIndex = 161;
            txtLimiteRegistros.Text = "50";
            txtLimiteRegistros.TextAlign = HorizontalAlignment.Center;
            toolTip1.SetToolTip(txtLimiteRegistros, "Altere a quantidade de limite caso necessário");
            txtLimiteRegistros.KeyPress += new KeyPressEventHandler(txtLimiteRegistros_KeyPress);
            txtLimiteRegistros.Validated += new EventHandler(txtLimiteRegistros_Validated);

            chkExibirDetalhes.AutoSize = true;
            chkExibirDetalhes.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkExibirDetalhes.ForeColor = System.Drawing.Color.Red;
            chkExibirDetalhes.Location = new Point(207, 114);
            chkExibirDetalhes.Name = "chkExibirDetalhes";
            chkExibirDetalhes.Size = new Size(203, 18);
            chkExibirDetalhes.TabIndex = 157;
            chkExibirDetalhes.Text = "Exibir Detalhes de Variações\\Imagem";
            chkExibirDetalhes.UseVisualStyleBackColor = true;
            chkExibirDetalhes.CheckedChanged += new EventHandler(chkExibirImagem_CheckedChanged);
            chkExibirDetalhes.Click += new EventHandler(chkExibirImagem_Click);

            label13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label13.AutoSize = true;
            label13.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label13.ForeColor = Color.Blue;
            label13.Location = new Point(7, 117);
            label13.Name = "label13";
            label13.Size = new Size(98, 14);
            label13.TabIndex = 160;
            label13.Text = "Limite de Registros";

            chkOffLine.AutoSize = true;
            chkOffLine.Checked = true;
            chkOffLine.CheckState = CheckState.Checked;
            chkOffLine.Location = new Point(483, 94);
            chkOffLine.Name = "chkOffLine";
            chkOffLine.Size = new Size(65, 18);
            chkOffLine.TabIndex = 156;
            chkOffLine.Text = "Off Line";
            chkOffLine.UseVisualStyleBackColor = true;

            chkOnLine.AutoSize = true;
            chkOnLine.Checked = true;
            chkOnLine.CheckState = CheckState.Checked;
            chkOnLine.Location = new Point(483, 75);
            chkOnLine.Name = "chkOnLine";
            chkOnLine.Size = new Size(63, 18);
            chkOnLine.TabIndex = 155;
            chkOnLine.Text = "On Line";
            chkOnLine.UseVisualStyleBackColor = true;

            cmbMarca.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbMarca.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance1.BackColor = SystemColors.Window;
            appearance1.BorderColor = SystemColors.InactiveCaption;
            cmbMarca.DisplayLayout.Appearance = appearance1;
            cmbMarca.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            cmbMarca.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;

            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            cmbMarca.DisplayLayout.GroupByBox.Appearance = appearance2;

            appearance3.ForeColor = SystemColors.GrayText;
            cmbMarca.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            cmbMarca.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;

            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            cmbMarca.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            cmbMarca.DisplayLayout.MaxColScrollRegions = 1;
            cmbMarca.DisplayLayout.MaxRowScrollRegions = 1;

            appearance40.BackColor = SystemColors.Window;
            appearance40.ForeColor = SystemColors.ControlText;
            cmbMarca.DisplayLayout.Override.ActiveCellAppearance = appearance40;

            appearance41.BackColor = SystemColors.Highlight;
            appearance41.ForeColor = SystemColors.HighlightText;
            cmbMarca.DisplayLayout.Override.ActiveRowAppearance = appearance41;
            cmbMarca.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            cmbMarca.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;

            appearance42.BackColor = SystemColors.Window;
            cmbMarca.DisplayLayout.Override.CardAreaAppearance = appearance42;

            appearance43.BorderColor = Color.Silver;
            appearance43.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            cmbMarca.DisplayLayout.Override.CellAppearance = appearance43;
            cmbMarca.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            cmbMarca.DisplayLayout.Override.CellPadding = 0;

            appearance44.BackColor = SystemColors.Control;
            appearance44.BackColor2 = SystemColors.ControlDark;
            appearance44.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance44.BorderColor = SystemColors.Window;
            cmbMarca.DisplayLayout.Override.GroupByRowAppearance = appearance44;

            appearance45.TextHAlignAsString = "Left";
            cmbMarca.DisplayLayout.Override.HeaderAppearance = appearance45;
            cmbMarca.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            cmbMarca.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;

            appearance46.BackColor = SystemColors.Window;
            appearance46.BorderColor = Color.Silver;
            cmbMarca.DisplayLayout.Override.RowAppearance = appearance46;
            cmbMarca.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

            appearance47.BackColor = SystemColors.ControlLight;
            cmbMarca.DisplayLayout.Override.TemplateAddRowAppearance = appearance47;
            cmbMarca.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            cmbMarca.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            cmbMarca.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            cmbMarca.Location = new Point(746, 27);
            cmbMarca.Name = "cmbMarca";
            cmbMarca.Size = new Size(105, 22);
            cmbMarca.TabIndex = 153;

            label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(743, 12);
            label7.Name = "label7";
            label7.Size = new Size(37, 14);
            label7.TabIndex = 154;
            label7.Text = "Marca";

            lblBuscarPor.AutoSize = true;
            lblBuscarPor.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBuscarPor.Location = new Point(132, 12);
            lblBuscarPor.Name = "lblBuscarPor";
            lblBuscarPor.Size = new Size(61, 14);
            lblBuscarPor.TabIndex = 150;
            lblBuscarPor.Text = "Buscar Por";

            cmbFornecedor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbFornecedor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance48.BackColor = SystemColors.Window;
            appearance48.BorderColor = SystemColors.InactiveCaption;
            cmbFornecedor.DisplayLayout.Appearance = appearance48;
            cmbFornecedor.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            cmbFornecedor.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;

            appearance49.BackColor = SystemColors.ActiveBorder;
            appearance49.BackColor2 = SystemColors.ControlDark;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance49.BorderColor = SystemColors.Window;
            cmbFornecedor.DisplayLayout.GroupByBox.Appearance = appearance49;

            appearance50.ForeColor = SystemColors.GrayText;
            cmbFornecedor.DisplayLayout.GroupByBox.BandLabelAppearance = appearance50;
            cmbFornecedor.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;

            appearance51.BackColor = SystemColors.ControlLightLight;
            appearance51.BackColor2 = SystemColors.Control;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance51.ForeColor = SystemColors.GrayText;
            cmbFornecedor.DisplayLayout.GroupByBox.PromptAppearance = appearance51;
            cmbFornecedor.DisplayLayout.MaxColScrollRegions = 1;
            cmbFornecedor.DisplayLayout.MaxRowScrollRegions = 1;

            appearance52.BackColor = SystemColors.Window;
            appearance52.ForeColor = SystemColors.ControlText;
            cmbFornecedor.DisplayLayout.Override.ActiveCellAppearance = appearance52;

            appearance53.BackColor = SystemColors.Highlight;
            appearance53.ForeColor = SystemColors.HighlightText;
            cmbFornecedor.DisplayLayout.Override.ActiveRowAppearance = appearance53;
            cmbFornecedor.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            cmbFornecedor.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;

            appearance54.BackColor = SystemColors.Window;
            cmbFornecedor.DisplayLayout.Override.CardAreaAppearance = appearance54;

            appearance55.BorderColor = Color.Silver;
            appearance55.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            cmbFornecedor.DisplayLayout.Override.CellAppearance = appearance55;
            cmbFornecedor.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            cmbFornecedor.DisplayLayout.Override.CellPadding = 0;

            appearance56.BackColor = SystemColors.Control;
            appearance56.BackColor2 = SystemColors.ControlDark;
            appearance56.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance56.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance56.BorderColor = SystemColors.Window;
            cmbFornecedor.DisplayLayout.Override.GroupByRowAppearance = appearance56;

            appearance57.TextHAlignAsString = "Left";
            cmbFornecedor.DisplayLayout.Override.HeaderAppearance = appearance57;
            cmbFornecedor.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            cmbFornecedor.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;

            appearance58.BackColor = SystemColors.Window;
            appearance58.BorderColor = Color.Silver;
            cmbFornecedor.DisplayLayout.Override.RowAppearance = appearance58;
            cmbFornecedor.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

            appearance59.BackColor = SystemColors.ControlLight;
            cmbFornecedor.DisplayLayout.Override.TemplateAddRowAppearance = appearance59;
            cmbFornecedor.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            cmbFornecedor.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            cmbFornecedor.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            cmbFornecedor.Location = new Point(630, 89);
            cmbFornecedor.Name = "cmbFornecedor";
            cmbFornecedor.Size = new Size(220, 22);
            cmbFornecedor.TabIndex = 6;
            cmbFornecedor.AfterDropDown += new EventHandler(cmbFornecedor_AfterDropDown);
            cmbFornecedor.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(cmbFornecedor_RowSelected);
            cmbFornecedor.Click += new EventHandler(cmbFornecedor_Click);
            cmbFornecedor.KeyPress += new KeyPressEventHandler(cmbFornecedor_KeyPress_1);

            btBuscarCategoria.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btBuscarCategoria.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btBuscarCategoria.Image = (Image)resources.GetObject("btBuscarCategoria.Image");
            btBuscarCategoria.Location = new Point(715, 27);
            btBuscarCategoria.Name = "btBuscarCategoria";
            btBuscarCategoria.Size = new Size(25, 23);
            btBuscarCategoria.TabIndex = 4;
            btBuscarCategoria.TextAlign = ContentAlignment.MiddleRight;
            btBuscarCategoria.UseVisualStyleBackColor = true;
            btBuscarCategoria.Click += new EventHandler(btBuscarCategoria_Click);

            txtBuscarPor.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtBuscarPor.Location = new Point(132, 28);
            txtBuscarPor.MaxLength = 20;
            txtBuscarPor.Name = "txtBuscarPor";
            txtBuscarPor.Size = new Size(117, 20);
            txtBuscarPor.TabIndex = 149;
            txtBuscarPor.KeyPress += new KeyPressEventHandler(txtBuscarPor_KeyPress);

            txtDescricaoCategoria.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescricaoCategoria.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDescricaoCategoria.Location = new Point(534, 29);
            txtDescricaoCategoria.MaxLength = 50;
            txtDescricaoCategoria.Name = "txtDescricaoCategoria";
            txtDescricaoCategoria.Size = new Size(175, 20);
            txtDescricaoCategoria.TabIndex = 3;
            txtDescricaoCategoria.KeyPress += new KeyPressEventHandler(txtDescricaoCategoria_KeyPress);

            label8.AutoSize = true;
            label8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.Location = new Point(531, 15);
            label8.Name = "label8";
            label8.Size = new Size(53, 14);
            label8.TabIndex = 146;
            label8.Text = "Categoria";

            appearance60.BackColor = SystemColors.Window;
            appearance60.BorderColor = SystemColors.InactiveCaption;
            cmbBucarPor.DisplayLayout.Appearance = appearance60;
            cmbBucarPor.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            cmbBucarPor.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;

            appearance61.BackColor = SystemColors.ActiveBorder;
            appearance61.BackColor2 = SystemColors.ControlDark;
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance61.BorderColor = SystemColors.Window;
            cmbBucarPor.DisplayLayout.GroupByBox.Appearance = appearance61;

            appearance62.ForeColor = SystemColors.GrayText;
            cmbBucarPor.DisplayLayout.GroupByBox.BandLabelAppearance = appearance62;
            cmbBucarPor.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;

            appearance63.BackColor = SystemColors.ControlLightLight;
            appearance63.BackColor2 = SystemColors.Control;
            appearance63.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance63.ForeColor = SystemColors.GrayText;
            cmbBucarPor.DisplayLayout.GroupByBox.PromptAppearance = appearance63;
            cmbBucarPor.DisplayLayout.MaxColScrollRegions = 1;
            cmbBucarPor.DisplayLayout.MaxRowScrollRegions = 1;

            appearance64.BackColor = SystemColors.Window;
            appearance64.ForeColor = SystemColors.ControlText;
            cmbBucarPor.DisplayLayout.Override.ActiveCellAppearance = appearance64;

            appearance65.BackColor = SystemColors.Highlight;
            appearance65.ForeColor = SystemColors.HighlightText;
            cmbBucarPor.DisplayLayout.Override.ActiveRowAppearance = appearance65;
            cmbBucarPor.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            cmbBucarPor.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;

            appearance66.BackColor = SystemColors.Window;
            cmbBucarPor.DisplayLayout.Override.CardAreaAppearance = appearance66;

            appearance67.BorderColor = Color.Silver;
            appearance67.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            cmbBucarPor.DisplayLayout.Override.CellAppearance = appearance67;
            cmbBucarPor.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            cmbBucarPor.DisplayLayout.Override.CellPadding = 0;

            appearance68.BackColor = SystemColors.Control;
            appearance68.BackColor2 = SystemColors.ControlDark;
            appearance68.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance68.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance68.BorderColor = SystemColors.Window;
            cmbBucarPor.DisplayLayout.Override.GroupByRowAppearance = appearance68;

            appearance69.TextHAlignAsString = "Left";
            cmbBucarPor.DisplayLayout.Override.HeaderAppearance = appearance69;
            cmbBucarPor.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            cmbBucarPor.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;

            appearance70.BackColor = SystemColors.Window;
            appearance70.BorderColor = Color.Silver;
            cmbBucarPor.DisplayLayout.Override.RowAppearance = appearance70;
            cmbBucarPor.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

            appearance71.BackColor = SystemColors.ControlLight;
            cmbBucarPor.DisplayLayout.Override.TemplateAddRowAppearance = appearance71;
            cmbBucarPor.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            cmbBucarPor.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            cmbBucarPor.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            cmbBucarPor.Location = new Point(7, 27);
            cmbBucarPor.Name = "cmbBucarPor";
            cmbBucarPor.Size = new Size(119, 22);
            cmbBucarPor.TabIndex = 147;
            cmbBucarPor.AfterDropDown += new EventHandler(cmbBucarPor_AfterDropDown);
            cmbBucarPor.AfterCloseUp += new EventHandler(cmbBucarPor_AfterCloseUp);

            label11.AutoSize = true;
            label11.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label11.Location = new Point(4, 13);
            label11.Name = "label11";
            label11.Size = new Size(61, 14);
            label11.TabIndex = 148;
            label11.Text = "Buscar Por";

            label1.AutoSize = true;
            label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.FromArgb(64, 64, 64);
            label1.Location = new Point(356, 75);
            label1.Name = "label1";
            label1.Size = new Size(49, 14);
            label1.TabIndex = 120;
            label1.Text = "Situação";

            cmbSituacao.BackColor = System.Drawing.SystemColors.Window;
            cmbSituacao.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            cmbSituacao.FormattingEnabled = true;
            cmbSituacao.Items.AddRange(new object[] { "Todos", "Produtos Exibindo No Site", "Produto Não Exibindo No Site", "Produtos Ativos", "Produtos Inativos" });
            cmbSituacao.Location = new Point(359, 89);
            cmbSituacao.Name = "cmbSituacao";
            cmbSituacao.Size = new Size(118, 22);
            cmbSituacao.TabIndex = 16;
            cmbSituacao.Text = "Todos";

            groupBox8.Controls.Add(chkPrecoVenda);
            groupBox8.Controls.Add(txtDoPreco);
            groupBox8.Controls.Add(lblDoPreco);
            groupBox8.Controls.Add(txtAtePreco);
            groupBox8.Controls.Add(lblAtePreco);
            groupBox8.Location = new Point(181, 55);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(172, 56);
            groupBox8.TabIndex = 115;
            groupBox8.TabStop = false;
            
            chkPrecoVenda.AutoSize = true;
            chkPrecoVenda.Location = new Point(7, 0);
            chkPrecoVenda.Name = "chkPrecoVenda";
            chkPrecoVenda.Size = new Size(133, 18);
            chkPrecoVenda.TabIndex = 10;
            chkPrecoVenda.Text = "Filtrar Preço de Venda";
            chkPrecoVenda.UseVisualStyleBackColor = true;
            chkPrecoVenda.CheckedChanged += new EventHandler(chkPrecoVenda_CheckedChanged);
            
            txtDoPreco.Enabled = false;
            txtDoPreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDoPreco.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtDoPreco.Location = new Point(6, 33);
            txtDoPreco.MaxLength = 50;
            txtDoPreco.Name = "txtDoPreco";
            txtDoPreco.Size = new Size(78, 20);
            txtDoPreco.TabIndex = 11;
            txtDoPreco.Text = "R$ 0,00";
            txtDoPreco.TextAlign = HorizontalAlignment.Right;
            txtDoPreco.Enter += new EventHandler(txtDoPreco_Enter);
            txtDoPreco.KeyDown += new KeyEventHandler(txtDoPreco_KeyDown);
            txtDoPreco.KeyPress += new KeyPressEventHandler(txtDoPreco_KeyPress);
            txtDoPreco.Leave += new EventHandler(txtDoPreco_Leave);

            lblDoPreco.AutoSize = true;
            lblDoPreco.Enabled = false;
            lblDoPreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDoPreco.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lblDoPreco.Location = new Point(3, 17);
            lblDoPreco.Name = "lblDoPreco";
            lblDoPreco.Size = new Size(51, 14);
            lblDoPreco.TabIndex = 107;
            lblDoPreco.Text = "Do Preço";
            
            txtAtePreco.Enabled = false;
            txtAtePreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAtePreco.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtAtePreco.Location = new Point(90, 33);
            txtAtePreco.MaxLength = 50;
            txtAtePreco.Name = "txtAtePreco";
            txtAtePreco.Size = new Size(78, 20);
            txtAtePreco.TabIndex = 12;
            txtAtePreco.Text = "R$ 0,00";
            txtAtePreco.TextAlign = HorizontalAlignment.Right;
            txtAtePreco.Enter += new EventHandler(txtAtePreco_Enter);
            txtAtePreco.KeyPress += new KeyPressEventHandler(txtAtePreco_KeyPress);
            txtAtePreco.Leave += new EventHandler(txtAtePreco_Leave);

            lblAtePreco.AutoSize = true;
            lblAtePreco.Enabled = false;
            lblAtePreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAtePreco.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lblAtePreco.Location = new Point(87, 17);
            lblAtePreco.Name = "lblAtePreco";
            lblAtePreco.Size = new Size(55, 14);
            lblAtePreco.TabIndex = 109;
            lblAtePreco.Text = "Até Preço";

            groupBox7.Controls.Add(chkCusto);
            groupBox7.Controls.Add(txtDoCusto);
            groupBox7.Controls.Add(txtAteCusto);
            groupBox7.Controls.Add(lblDoCusto);
            groupBox7.Controls.Add(lblAteCusto);
            groupBox7.Location = new Point(7, 55);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(172, 56);
            groupBox7.TabIndex = 114;
            groupBox7.TabStop = false;
            
            chkCusto.AutoSize = true;
            chkCusto.Location = new Point(6, 0);
            chkCusto.Name = "chkCusto";
            chkCusto.Size = new Size(84, 18);
            chkCusto.TabIndex = 7;
            chkCusto.Text = "Filtrar Custo";
            chkCusto.UseVisualStyleBackColor = true;
            chkCusto.CheckedChanged += new EventHandler(chkCusto_CheckedChanged);
            
            txtDoCusto.Enabled = false;
            txtDoCusto.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDoCusto.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtDoCusto.Location = new Point(6, 32);
            txtDoCusto.MaxLength = 50;
            txtDoCusto.Name = "txtDoCusto";
            txtDoCusto.Size = new Size(78, 20);
            txtDoCusto.TabIndex = 8;
            txtDoCusto.Text = "R$ 0,00";
            txtDoCusto.TextAlign = HorizontalAlignment.Right;
            txtDoCusto.Enter += new EventHandler(txtDoCusto_Enter);
            txtDoCusto.KeyPress += new KeyPressEventHandler(txtDoCusto_KeyPress);
            txtDoCusto.Leave += new EventHandler(txtDoCusto_Leave);
            
            txtAteCusto.Enabled = false;
            txtAteCusto.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAteCusto.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtAteCusto.Location = new Point(90, 32);
            txtAteCusto.MaxLength = 50;
            txtAteCusto.Name = "txtAteCusto";
            txtAteCusto.Size = new Size(78, 20);
            txtAteCusto.TabIndex = 9;
            txtAteCusto.Text = "R$ 0,00";
            txtAteCusto.TextAlign = HorizontalAlignment.Right;
            txtAteCusto.Enter += new EventHandler(txtAteCusto_Enter);
            txtAteCusto.KeyPress += new KeyPressEventHandler(txtAteCusto_KeyPress);
            txtAteCusto.Leave += new EventHandler(txtAteCusto_Leave);

            lblDoCusto.AutoSize = true;
            lblDoCusto.Enabled = false;
            lblDoCusto.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDoCusto.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lblDoCusto.Location = new Point(3, 16);
            lblDoCusto.Name = "lblDoCusto";
            lblDoCusto.Size = new Size(51, 14);
            lblDoCusto.TabIndex = 112;
            lblDoCusto.Text = "Do Custo";

            lblAteCusto.AutoSize = true;
            lblAteCusto.Enabled = false;
            lblAteCusto.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAteCusto.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            lblAteCusto.Location = new Point(87, 16);
            lblAteCusto.Name = "lblAteCusto";
            lblAteCusto.Size = new Size(55, 14);
            lblAteCusto.TabIndex = 113;
            lblAteCusto.Text = "Até Custo";

            label10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label10.AutoSize = true;
            label10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label10.Location = new Point(627, 74);
            label10.Name = "label10";
            label10.Size = new Size(93, 14);
            label10.TabIndex = 103;
            label10.Text = "Nome Fornecedor";

            txtCodFornecedor.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCodFornecedor.Location = new Point(556, 90);
            txtCodFornecedor.MaxLength = 10;
            txtCodFornecedor.Name = "txtCodFornecedor";
            txtCodFornecedor.Size = new Size(69, 20);
            txtCodFornecedor.TabIndex = 5;
            txtCodFornecedor.KeyPress += new KeyPressEventHandler(txtCodFornecedor_KeyPress);

            label9.AutoSize = true;
            label9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(553, 74);
            label9.Name = "label9";
            label9.Size = new Size(63, 14);
            label9.TabIndex = 101;
            label9.Text = "Fornecedor";

            appearance72.BackColor = SystemColors.Window;
            appearance72.BorderColor = SystemColors.InactiveCaption;
            cmbProduto.DisplayLayout.Appearance = appearance72;
            cmbProduto.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            cmbProduto.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;

            appearance73.BackColor = SystemColors.ActiveBorder;
            appearance73.BackColor2 = SystemColors.ControlDark;
            appearance73.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance73.BorderColor = SystemColors.Window;
            cmbProduto.DisplayLayout.GroupByBox.Appearance = appearance73;

            appearance74.ForeColor = SystemColors.GrayText;
            cmbProduto.DisplayLayout.GroupByBox.BandLabelAppearance = appearance74;
            cmbProduto.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;

            appearance75.BackColor = SystemColors.ControlLightLight;
            appearance75.BackColor2 = SystemColors.Control;
            appearance75.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance75.ForeColor = SystemColors.GrayText;
            cmbProduto.DisplayLayout.GroupByBox.PromptAppearance = appearance75;
            cmbProduto.DisplayLayout.MaxColScrollRegions = 1;
            cmbProduto.DisplayLayout.MaxRowScrollRegions = 1;

            appearance76.BackColor = SystemColors.Window;
            appearance76.ForeColor = SystemColors.ControlText;
            cmbProduto.DisplayLayout.Override.ActiveCellAppearance = appearance76;

            appearance77.BackColor = SystemColors.Highlight;
            appearance77.ForeColor = SystemColors.HighlightText;
            cmbProduto.DisplayLayout.Override.ActiveRowAppearance = appearance77;
            cmbProduto.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            cmbProduto.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;

            appearance78.BackColor = SystemColors.Window;
            cmbProduto.DisplayLayout.Override.CardAreaAppearance = appearance78;

            appearance79.BorderColor = Color.Silver;
            appearance79.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            cmbProduto.DisplayLayout.Override.CellAppearance = appearance79;
            cmbProduto.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            cmbProduto.DisplayLayout.Override.CellPadding = 0;

            appearance80.BackColor = SystemColors.Control;
            appearance80.BackColor2 = SystemColors.ControlDark;
            appearance80.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance80.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance80.BorderColor = SystemColors.Window;
            cmbProduto.DisplayLayout.Override.GroupByRowAppearance = appearance80;

            appearance81.TextHAlignAsString = "Left";
            cmbProduto.DisplayLayout.Override.HeaderAppearance = appearance81;
            cmbProduto.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            cmbProduto.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;

            appearance82.BackColor = SystemColors.Window;
            appearance82.BorderColor = Color.Silver;
            cmbProduto.DisplayLayout.Override.RowAppearance = appearance82;
            cmbProduto.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

            appearance83.BackColor = SystemColors.ControlLight;
            cmbProduto.DisplayLayout.Override.TemplateAddRowAppearance = appearance83;
            cmbProduto.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            cmbProduto.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            cmbProduto.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            cmbProduto.Enabled = false;
            cmbProduto.Location = new Point(253, 27);
            cmbProduto.Name = "cmbProduto";
            cmbProduto.Size = new Size(275, 22);
            cmbProduto.TabIndex = 2;
            toolTip1.SetToolTip(cmbProduto, "Exemplo de Busca: %Teclado%, todos os produtos que contém a palavra Teclado, serão relacionados.");
            cmbProduto.KeyPress += new KeyPressEventHandler(cmbProduto_KeyPress);

            chkFiltrarNomeProduto.AutoSize = true;
            chkFiltrarNomeProduto.Location = new Point(253, 11);
            chkFiltrarNomeProduto.Name = "chkFiltrarNomeProduto";
            chkFiltrarNomeProduto.Size = new Size(285, 18);
            chkFiltrarNomeProduto.TabIndex = 158;
            chkFiltrarNomeProduto.Text = "Nome do Produto. ( Utilizar % para melhorar a busca )";
            toolTip1.SetToolTip(chkFiltrarNomeProduto, "Exemplo de Busca: %Teclado%, todos os produtos que contém a palavra Teclado, serão relacionados.");
            chkFiltrarNomeProduto.UseVisualStyleBackColor = true;
            chkFiltrarNomeProduto.CheckedChanged += new EventHandler(chkFiltrarNomeProduto_CheckedChanged);

            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.ToolTipTitle = "Ajuda?";

            btFechaFrame.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btFechaFrame.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btFechaFrame.Image = (Image)resources.GetObject("btFechaFrame.Image");
            btFechaFrame.Location = new Point(296, 0);
            btFechaFrame.Name = "btFechaFrame";
            btFechaFrame.Size = new Size(20, 19);
            btFechaFrame.TabIndex = 42;
            toolTip1.SetToolTip(btFechaFrame, "Fechar");
            btFechaFrame.UseVisualStyleBackColor = true;
            btFechaFrame.Click += new EventHandler(btFechaFrame_Click);
            
            pictureBox5.Image = BrasaTec.Properties.Resources.trianguloazul;
            pictureBox5.Location = new Point(6, 17);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(25, 25);
            pictureBox5.TabIndex = 26;
            pictureBox5.TabStop = false;
            toolTip1.SetToolTip(pictureBox5, "Normal");
            
            pictureBox1.Image = BrasaTec.Properties.Resources.trianguloverde;
            pictureBox1.Location = new Point(35, 17);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(25, 25);
            pictureBox1.TabIndex = 25;
            pictureBox1.TabStop = false;
            toolTip1.SetToolTip(pictureBox1, "É um KIT");
            
            pictureBox4.ErrorImage = null;
            pictureBox4.Image = BrasaTec.Properties.Resources.trianguloamarelo;
            pictureBox4.Location = new Point(66, 17);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(25, 25);
            pictureBox4.TabIndex = 21;
            pictureBox4.TabStop = false;
            toolTip1.SetToolTip(pictureBox4, "Possui Validade");
            
            pictureBox6.Image = BrasaTec.Properties.Resources.quadradocinza;
            pictureBox6.Location = new Point(35, 17);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(25, 25);
            pictureBox6.TabIndex = 25;
            pictureBox6.TabStop = false;
            toolTip1.SetToolTip(pictureBox6, "Produto não é vendido OnLine");
            
            pictureBox8.Image = BrasaTec.Properties.Resources.quadradoazul;
            pictureBox8.Location = new Point(6, 17);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new Size(25, 25);
            pictureBox8.TabIndex = 21;
            pictureBox8.TabStop = false;
            toolTip1.SetToolTip(pictureBox8, "Produto venda OnLine");
            
            pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.Location = new Point(7, 17);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(25, 25);
            pictureBox3.TabIndex = 21;
            pictureBox3.TabStop = false;
            toolTip1.SetToolTip(pictureBox3, "Produto Ativo");
            
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(38, 17);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(25, 25);
            pictureBox2.TabIndex = 18;
            pictureBox2.TabStop = false;
            toolTip1.SetToolTip(pictureBox2, "Produto Inativo");

            grpDetalhes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            grpDetalhes.Controls.Add(tabInfoSkus);
            grpDetalhes.Controls.Add(btFechaFrame);
            grpDetalhes.Location = new Point(546, 6);
            grpDetalhes.Name = "grpDetalhes";
            grpDetalhes.Size = new Size(319, 220);
            grpDetalhes.TabIndex = 88;
            grpDetalhes.TabStop = false;
            grpDetalhes.Text = "Informações skus";
            grpDetalhes.Visible = false;
            
            tabInfoSkus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabInfoSkus.Controls.Add(tabVariacoesPreco);
            tabInfoSkus.Controls.Add(tabEstoques);
            tabInfoSkus.Controls.Add(tabTabPreco);
            tabInfoSkus.Controls.Add(tabImagem);
            tabInfoSkus.Location = new Point(6, 19);
            tabInfoSkus.Name = "tabInfoSkus";
            tabInfoSkus.SelectedIndex = 0;
            tabInfoSkus.Size = new Size(307, 196);
            tabInfoSkus.TabIndex = 45;
            tabInfoSkus.SelectedIndexChanged += new EventHandler(tabInfoSkus_SelectedIndexChanged);
            
            tabVariacoesPreco.Controls.Add(GridPrecos);
            tabVariacoesPreco.Location = new Point(4, 22);
            tabVariacoesPreco.Name = "tabVariacoesPreco";
            tabVariacoesPreco.Padding = new Padding(3);
            tabVariacoesPreco.Size = new Size(299, 170);
            tabVariacoesPreco.TabIndex = 0;
            tabVariacoesPreco.Text = "Variações de Preço";
            tabVariacoesPreco.UseVisualStyleBackColor = true;
            
            GridPrecos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridPrecos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridPrecos.Location = new Point(6, 6);
            GridPrecos.Name = "GridPrecos";
            GridPrecos.Size = new Size(287, 161);
            GridPrecos.TabIndex = 22;
            GridPrecos.CellValueChanged += new DataGridViewCellEventHandler(GridPrecos_CellValueChanged);
            
            tabEstoques.Controls.Add(GridEstoque);
            tabEstoques.Location = new Point(4, 22);
            tabEstoques.Name = "tabEstoques";
            tabEstoques.Padding = new Padding(3);
            tabEstoques.Size = new Size(299, 170);
            tabEstoques.TabIndex = 1;
            tabEstoques.Text = "Saldo Estoques";
            tabEstoques.UseVisualStyleBackColor = true;
            
            GridEstoque.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridEstoque.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridEstoque.Location = new Point(6, 6);
            GridEstoque.Name = "GridEstoque";
            GridEstoque.Size = new Size(287, 164);
            GridEstoque.TabIndex = 23;
            
            tabTabPreco.Controls.Add(GridTabPreco);
            tabTabPreco.Location = new Point(4, 22);
            tabTabPreco.Name = "tabTabPreco";
            tabTabPreco.Padding = new Padding(3);
            tabTabPreco.Size = new Size(299, 170);
            tabTabPreco.TabIndex = 2;
            tabTabPreco.Text = "Ajustar Valor Tab. Preço";
            tabTabPreco.UseVisualStyleBackColor = true;
            
            GridTabPreco.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridTabPreco.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridTabPreco.Location = new Point(6, 6);
            GridTabPreco.Name = "GridTabPreco";
            GridTabPreco.Size = new Size(287, 154);
            GridTabPreco.TabIndex = 23;
            GridTabPreco.CellValueChanged += new DataGridViewCellEventHandler(GridTabPreco_CellValueChanged);
            
            tabImagem.Controls.Add(lblcarregandoimagem);
            tabImagem.Controls.Add(pctImagem);
            tabImagem.Location = new Point(4, 22);
            tabImagem.Name = "tabImagem";
            tabImagem.Padding = new Padding(3);
            tabImagem.Size = new Size(299, 170);
            tabImagem.TabIndex = 3;
            tabImagem.Text = "Imagem Produto";
            tabImagem.UseVisualStyleBackColor = true;

            lblcarregandoimagem.AutoSize = true;
            lblcarregandoimagem.Location = new Point(141, 143);
            lblcarregandoimagem.Name = "lblcarregandoimagem";
            lblcarregandoimagem.Size = new Size(111, 13);
            lblcarregandoimagem.TabIndex = 92;
            lblcarregandoimagem.Text = "Carregando Imagem...";
            lblcarregandoimagem.Visible = false;
            
            pctImagem.BackColor = SystemColors.InactiveBorder;
            pctImagem.BorderStyle = BorderStyle.FixedSingle;
            pctImagem.Location = new Point(35, 3);
            pctImagem.Name = "pctImagem";
            pctImagem.Size = new Size(229, 161);
            pctImagem.TabIndex = 91;
            pctImagem.TabStop = false;
            pctImagem.DoubleClick += new EventHandler(pctImagem_DoubleClick);
            
            groupBox4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox4.Controls.Add(btValorFidelidade);
            groupBox4.Controls.Add(label6);
            groupBox4.Controls.Add(txtPercentualValorFidelidade);
            groupBox4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox4.Location = new Point(587, 434);
            groupBox4.Margin = new Padding(2);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new Padding(2);
            groupBox4.Size = new Size(103, 59);
            groupBox4.TabIndex = 89;
            groupBox4.TabStop = false;

            btValorFidelidade.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btValorFidelidade.ForeColor = System.Drawing.SystemColors.HotTrack;
            btValorFidelidade.Image = (Image)resources.GetObject("btValorFidelidade.Image");
            btValorFidelidade.ImageAlign = ContentAlignment.TopLeft;
            btValorFidelidade.Location = new Point(63, 32);
            btValorFidelidade.Name = "btValorFidelidade";
            btValorFidelidade.Size = new Size(25, 25);
            btValorFidelidade.TabIndex = 88;
            btValorFidelidade.UseVisualStyleBackColor = true;
            btValorFidelidade.Click += new EventHandler(btValorFidelidade_Click);
            
            label6.AutoSize = true;
            label6.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.ForeColor = Color.Blue;
            label6.Location = new Point(2, 14);
            label6.Name = "label6";
            label6.Size = new Size(96, 14);
            label6.TabIndex = 87;
            label6.Text = "% Valor Fidelidade";
            
            txtPercentualValorFidelidade.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPercentualValorFidelidade.ForeColor = Color.Blue;
            txtPercentualValorFidelidade.Location = new Point(6, 33);
            txtPercentualValorFidelidade.Name = "txtPercentualValorFidelidade";
            txtPercentualValorFidelidade.Size = new Size(51, 20);
            txtPercentualValorFidelidade.TabIndex = 27;
            txtPercentualValorFidelidade.Text = "0.00";
            txtPercentualValorFidelidade.TextAlign = HorizontalAlignment.Center;
            txtPercentualValorFidelidade.KeyPress += new KeyPressEventHandler(txtPercentualValorFidelidade_KeyPress);

            groupBox9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox9.Controls.Add(optAcrescimo);
            groupBox9.Controls.Add(optDesconto);
            groupBox9.Controls.Add(btAcrescimoPreco);
            groupBox9.Controls.Add(txtPercentualAcrescimoPreco);
            groupBox9.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox9.Location = new Point(694, 434);
            groupBox9.Margin = new Padding(2);
            groupBox9.Name = "groupBox9";
            groupBox9.Padding = new Padding(2);
            groupBox9.Size = new Size(171, 59);
            groupBox9.TabIndex = 90;
            groupBox9.TabStop = false;

            optAcrescimo.AutoSize = true;
            optAcrescimo.Location = new Point(82, 10);
            optAcrescimo.Name = "optAcrescimo";
            optAcrescimo.Size = new Size(83, 19);
            optAcrescimo.TabIndex = 90;
            optAcrescimo.TabStop = true;
            optAcrescimo.Text = "Acréscimo";
            optAcrescimo.UseVisualStyleBackColor = true;
            
            optDesconto.AutoSize = true;
            optDesconto.Location = new Point(5, 10);
            optDesconto.Name = "optDesconto";
            optDesconto.Size = new Size(78, 19);
            optDesconto.TabIndex = 89;
            optDesconto.TabStop = true;
            optDesconto.Text = "Desconto";
            optDesconto.UseVisualStyleBackColor = true;
            
            btAcrescimoPreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btAcrescimoPreco.ForeColor = System.Drawing.SystemColors.HotTrack;
            btAcrescimoPreco.Image = (Image)resources.GetObject("btAcrescimoPreco.Image");
            btAcrescimoPreco.ImageAlign = ContentAlignment.TopLeft;
            btAcrescimoPreco.Location = new Point(104, 30);
            btAcrescimoPreco.Name = "btAcrescimoPreco";
            btAcrescimoPreco.Size = new Size(25, 25);
            btAcrescimoPreco.TabIndex = 88;
            btAcrescimoPreco.UseVisualStyleBackColor = true;
            btAcrescimoPreco.Click += new EventHandler(btAcrescimoPreco_Click);
            
            txtPercentualAcrescimoPreco.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPercentualAcrescimoPreco.ForeColor = Color.Blue;
            txtPercentualAcrescimoPreco.Location = new Point(7, 34);
            txtPercentualAcrescimoPreco.Name = "txtPercentualAcrescimoPreco";
            txtPercentualAcrescimoPreco.Size = new Size(91, 20);
            txtPercentualAcrescimoPreco.TabIndex = 27;
            txtPercentualAcrescimoPreco.Text = "0.00";
            txtPercentualAcrescimoPreco.TextAlign = HorizontalAlignment.Center;

            groupBox10.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox10.Controls.Add(pictureBox5);
            groupBox10.Controls.Add(pictureBox1);
            groupBox10.Controls.Add(pictureBox4);
            groupBox10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox10.Location = new Point(155, 448);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size(95, 45);
            groupBox10.TabIndex = 93;
            groupBox10.TabStop = false;
            groupBox10.Text = "Tipo";

            groupBox11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox11.Controls.Add(pictureBox6);
            groupBox11.Controls.Add(pictureBox8);
            groupBox11.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox11.Location = new Point(84, 448);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new Size(65, 45);
            groupBox11.TabIndex = 92;
            groupBox11.TabStop = false;
            groupBox11.Text = "On Line";

            fraStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            fraStatus.Controls.Add(pictureBox3);
            fraStatus.Controls.Add(pictureBox2);
            fraStatus.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fraStatus.Location = new Point(9, 448);
            fraStatus.Name = "fraStatus";
            fraStatus.Size = new Size(69, 45);
            fraStatus.TabIndex = 91;
            fraStatus.TabStop = false;
            fraStatus.Text = "Status";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new Size(872, 523);
            Controls.Add(groupBox10);
            Controls.Add(groupBox11);
            Controls.Add(fraStatus);
            Controls.Add(groupBox9);
            Controls.Add(groupBox4);
            Controls.Add(grpDetalhes);
            Controls.Add(groupBox2);
            Controls.Add(groupBox6);
            Controls.Add(groupBox1);
            Controls.Add(statusStrip1);
            Controls.Add(groupBox5);
            Controls.Add(Grid);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Browser_ManutencaoProduto";
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "  Manutenção de Produtos";
            Activated += new EventHandler(Browser_ManutencaoProduto_Activated);
            Load += new EventHandler(Produto_Load);
            ((ISupportInitialize)Grid).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)cmbMarca).EndInit();
            ((ISupportInitialize)cmbFornecedor).EndInit();
            ((ISupportInitialize)cmbBucarPor).EndInit();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((ISupportInitialize)cmbProduto).EndInit();
            ((ISupportInitialize)pictureBox5).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)pictureBox4).EndInit();
            ((ISupportInitialize)pictureBox6).EndInit();
            ((ISupportInitialize)pictureBox8).EndInit();
            ((ISupportInitialize)pictureBox3).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            grpDetalhes.ResumeLayout(false);
            tabInfoSkus.ResumeLayout(false);
            tabVariacoesPreco.ResumeLayout(false);
            ((ISupportInitialize)GridPrecos).EndInit();
            tabEstoques.ResumeLayout(false);
            ((ISupportInitialize)GridEstoque).EndInit();
            tabTabPreco.ResumeLayout(false);
            ((ISupportInitialize)GridTabPreco).EndInit();
            tabImagem.ResumeLayout(false);
            tabImagem.PerformLayout();
            ((ISupportInitialize)pctImagem).EndInit();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox11.ResumeLayout(false);
            fraStatus.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #endregion

    }
}

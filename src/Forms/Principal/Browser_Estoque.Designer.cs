namespace BrasaTec.Forms.Principal
{
    partial class Browser_Estoque
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Browser_Estoque));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btTransferencia = new System.Windows.Forms.Button();
            this.btExportarGrid = new System.Windows.Forms.Button();
            this.chkSomenteProduto = new System.Windows.Forms.CheckBox();
            this.chkSomenteMateriaPrima = new System.Windows.Forms.CheckBox();
            this.btEntrada = new System.Windows.Forms.Button();
            this.btRecalcularEstoque = new System.Windows.Forms.Button();
            this.btImprimir = new System.Windows.Forms.Button();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.btSair = new System.Windows.Forms.Button();
            this.btSaida = new System.Windows.Forms.Button();
            this.btAjustarEstoque = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.fraStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grpFiltro = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtDataFim = new System.Windows.Forms.DateTimePicker();
            this.DtDataInicio = new System.Windows.Forms.DateTimePicker();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.cmbProduto_MateriaPrima = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbBucarPor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiltrarObs = new System.Windows.Forms.TextBox();
            this.cmbArmazem = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblOrigem = new System.Windows.Forms.Label();
            this.cmbTamanho = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbCor = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbProdutos = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.txtBuscarPor = new System.Windows.Forms.TextBox();
            this.lblBuscarPor = new System.Windows.Forms.Label();
            this.lblNome = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblTotalGeral = new System.Windows.Forms.Label();
            this.lblQtdEntrada = new System.Windows.Forms.Label();
            this.lblQtdSaida = new System.Windows.Forms.Label();
            this.GridMovimentacao = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ChkNaoExibirCancelamentos = new System.Windows.Forms.CheckBox();
            this.optSomenteSaida = new System.Windows.Forms.RadioButton();
            this.optSomenteEntradas = new System.Windows.Forms.RadioButton();
            this.optTodos = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuVisualizarProduto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlterarProduto = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.fraStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduto_MateriaPrima)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBucarPor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArmazem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProdutos)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridMovimentacao)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.mnuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.btTransferencia);
            this.groupBox1.Controls.Add(this.btExportarGrid);
            this.groupBox1.Controls.Add(this.chkSomenteProduto);
            this.groupBox1.Controls.Add(this.chkSomenteMateriaPrima);
            this.groupBox1.Controls.Add(this.btEntrada);
            this.groupBox1.Controls.Add(this.btRecalcularEstoque);
            this.groupBox1.Controls.Add(this.btImprimir);
            this.groupBox1.Controls.Add(this.btAtualizar);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Controls.Add(this.btSaida);
            this.groupBox1.Controls.Add(this.btAjustarEstoque);
            this.groupBox1.Location = new System.Drawing.Point(9, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(985, 69);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // btTransferencia
            // 
            this.btTransferencia.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTransferencia.Image = ((System.Drawing.Image)(resources.GetObject("btTransferencia.Image")));
            this.btTransferencia.Location = new System.Drawing.Point(131, 19);
            this.btTransferencia.Name = "btTransferencia";
            this.btTransferencia.Size = new System.Drawing.Size(40, 40);
            this.btTransferencia.TabIndex = 87;
            this.toolTip1.SetToolTip(this.btTransferencia, "Transferência Entre Armazéns");
            this.btTransferencia.UseVisualStyleBackColor = true;
            this.btTransferencia.Click += new System.EventHandler(this.btTransferencia_Click);
            // 
            // btExportarGrid
            // 
            this.btExportarGrid.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExportarGrid.Image = ((System.Drawing.Image)(resources.GetObject("btExportarGrid.Image")));
            this.btExportarGrid.Location = new System.Drawing.Point(251, 19);
            this.btExportarGrid.Name = "btExportarGrid";
            this.btExportarGrid.Size = new System.Drawing.Size(40, 40);
            this.btExportarGrid.TabIndex = 86;
            this.btExportarGrid.Text = "      ";
            this.toolTip1.SetToolTip(this.btExportarGrid, "Exportar para excel");
            this.btExportarGrid.UseVisualStyleBackColor = true;
            this.btExportarGrid.Click += new System.EventHandler(this.btExportarGrid_Click);
            // 
            // chkSomenteProduto
            // 
            this.chkSomenteProduto.AutoSize = true;
            this.chkSomenteProduto.Checked = true;
            this.chkSomenteProduto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSomenteProduto.Enabled = false;
            this.chkSomenteProduto.Location = new System.Drawing.Point(700, 31);
            this.chkSomenteProduto.Name = "chkSomenteProduto";
            this.chkSomenteProduto.Size = new System.Drawing.Size(63, 17);
            this.chkSomenteProduto.TabIndex = 85;
            this.chkSomenteProduto.Text = "Produto";
            this.chkSomenteProduto.UseVisualStyleBackColor = true;
            this.chkSomenteProduto.Visible = false;
            this.chkSomenteProduto.CheckedChanged += new System.EventHandler(this.chkSomenteProduto_CheckedChanged_1);
            // 
            // chkSomenteMateriaPrima
            // 
            this.chkSomenteMateriaPrima.AutoSize = true;
            this.chkSomenteMateriaPrima.Checked = true;
            this.chkSomenteMateriaPrima.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSomenteMateriaPrima.Enabled = false;
            this.chkSomenteMateriaPrima.Location = new System.Drawing.Point(582, 32);
            this.chkSomenteMateriaPrima.Name = "chkSomenteMateriaPrima";
            this.chkSomenteMateriaPrima.Size = new System.Drawing.Size(96, 17);
            this.chkSomenteMateriaPrima.TabIndex = 84;
            this.chkSomenteMateriaPrima.Text = "Matéria - Prima";
            this.chkSomenteMateriaPrima.UseVisualStyleBackColor = true;
            this.chkSomenteMateriaPrima.Visible = false;
            this.chkSomenteMateriaPrima.CheckedChanged += new System.EventHandler(this.chkSomenteMateriaPrima_CheckedChanged_1);
            // 
            // btEntrada
            // 
            this.btEntrada.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEntrada.Image = ((System.Drawing.Image)(resources.GetObject("btEntrada.Image")));
            this.btEntrada.Location = new System.Drawing.Point(50, 19);
            this.btEntrada.Name = "btEntrada";
            this.btEntrada.Size = new System.Drawing.Size(40, 40);
            this.btEntrada.TabIndex = 25;
            this.toolTip1.SetToolTip(this.btEntrada, "Entrada de Estoque");
            this.btEntrada.UseVisualStyleBackColor = true;
            this.btEntrada.Click += new System.EventHandler(this.btEntrada_Click);
            // 
            // btRecalcularEstoque
            // 
            this.btRecalcularEstoque.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRecalcularEstoque.Image = ((System.Drawing.Image)(resources.GetObject("btRecalcularEstoque.Image")));
            this.btRecalcularEstoque.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRecalcularEstoque.Location = new System.Drawing.Point(953, 11);
            this.btRecalcularEstoque.Name = "btRecalcularEstoque";
            this.btRecalcularEstoque.Size = new System.Drawing.Size(26, 24);
            this.btRecalcularEstoque.TabIndex = 24;
            this.btRecalcularEstoque.Text = " Recalcular Entradas e Saídas";
            this.btRecalcularEstoque.UseVisualStyleBackColor = true;
            this.btRecalcularEstoque.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btImprimir
            // 
            this.btImprimir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.Location = new System.Drawing.Point(211, 19);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(40, 40);
            this.btImprimir.TabIndex = 23;
            this.btImprimir.Text = "     ";
            this.toolTip1.SetToolTip(this.btImprimir, "Imprimir");
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Click += new System.EventHandler(this.button1_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.Location = new System.Drawing.Point(171, 19);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(40, 40);
            this.btAtualizar.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btAtualizar, "Atualizar Grid");
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btSair
            // 
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.Location = new System.Drawing.Point(291, 19);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btSair, "Sair");
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // btSaida
            // 
            this.btSaida.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaida.Image = ((System.Drawing.Image)(resources.GetObject("btSaida.Image")));
            this.btSaida.Location = new System.Drawing.Point(90, 19);
            this.btSaida.Name = "btSaida";
            this.btSaida.Size = new System.Drawing.Size(40, 40);
            this.btSaida.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btSaida, "Saída de Estoque");
            this.btSaida.UseVisualStyleBackColor = true;
            this.btSaida.Click += new System.EventHandler(this.btSaida_Click);
            // 
            // btAjustarEstoque
            // 
            this.btAjustarEstoque.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAjustarEstoque.Image = ((System.Drawing.Image)(resources.GetObject("btAjustarEstoque.Image")));
            this.btAjustarEstoque.Location = new System.Drawing.Point(9, 19);
            this.btAjustarEstoque.Name = "btAjustarEstoque";
            this.btAjustarEstoque.Size = new System.Drawing.Size(40, 40);
            this.btAjustarEstoque.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btAjustarEstoque, "Definir Estoque");
            this.btAjustarEstoque.UseVisualStyleBackColor = true;
            this.btAjustarEstoque.Click += new System.EventHandler(this.btNovo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 504);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1002, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(57, 17);
            this.tooVersao.Text = "Verão 001";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // fraStatus
            // 
            this.fraStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fraStatus.Controls.Add(this.pictureBox2);
            this.fraStatus.Controls.Add(this.pictureBox1);
            this.fraStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fraStatus.Location = new System.Drawing.Point(9, 450);
            this.fraStatus.Name = "fraStatus";
            this.fraStatus.Size = new System.Drawing.Size(78, 51);
            this.fraStatus.TabIndex = 17;
            this.fraStatus.TabStop = false;
            this.fraStatus.Text = "Status";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::BrasaTec.Properties.Resources.quadradovermelho;
            this.pictureBox2.Location = new System.Drawing.Point(44, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(29, 25);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "Saída de Estoque");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BrasaTec.Properties.Resources.quadradoazul;
            this.pictureBox1.Location = new System.Drawing.Point(9, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 25);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Entrada de Estoque");
            // 
            // grpFiltro
            // 
            this.grpFiltro.Controls.Add(this.label4);
            this.grpFiltro.Controls.Add(this.label3);
            this.grpFiltro.Controls.Add(this.dtDataFim);
            this.grpFiltro.Controls.Add(this.DtDataInicio);
            this.grpFiltro.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFiltro.Location = new System.Drawing.Point(734, 76);
            this.grpFiltro.Name = "grpFiltro";
            this.grpFiltro.Size = new System.Drawing.Size(91, 105);
            this.grpFiltro.TabIndex = 18;
            this.grpFiltro.TabStop = false;
            this.grpFiltro.Text = "Filtro";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 22;
            this.label4.Text = "Até Data :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "Da Data :";
            // 
            // dtDataFim
            // 
            this.dtDataFim.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDataFim.Location = new System.Drawing.Point(8, 78);
            this.dtDataFim.Name = "dtDataFim";
            this.dtDataFim.Size = new System.Drawing.Size(78, 20);
            this.dtDataFim.TabIndex = 20;
            this.dtDataFim.CloseUp += new System.EventHandler(this.dtDataFim_CloseUp);
            this.dtDataFim.DropDown += new System.EventHandler(this.dtDataFim_DropDown);
            this.dtDataFim.Validated += new System.EventHandler(this.dtDataFim_Validated);
            // 
            // DtDataInicio
            // 
            this.DtDataInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtDataInicio.Location = new System.Drawing.Point(8, 38);
            this.DtDataInicio.Name = "DtDataInicio";
            this.DtDataInicio.Size = new System.Drawing.Size(74, 20);
            this.DtDataInicio.TabIndex = 19;
            this.DtDataInicio.CloseUp += new System.EventHandler(this.DtDataInicio_CloseUp);
            this.DtDataInicio.DropDown += new System.EventHandler(this.DtDataInicio_DropDown);
            this.DtDataInicio.Validated += new System.EventHandler(this.DtDataInicio_Validated);
            // 
            // cmbProduto_MateriaPrima
            // 
            this.cmbProduto_MateriaPrima.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbProduto_MateriaPrima.DisplayLayout.Appearance = appearance1;
            this.cmbProduto_MateriaPrima.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbProduto_MateriaPrima.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbProduto_MateriaPrima.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbProduto_MateriaPrima.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.cmbProduto_MateriaPrima.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbProduto_MateriaPrima.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.cmbProduto_MateriaPrima.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbProduto_MateriaPrima.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.CellAppearance = appearance8;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.RowAppearance = appearance11;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbProduto_MateriaPrima.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.cmbProduto_MateriaPrima.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbProduto_MateriaPrima.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbProduto_MateriaPrima.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbProduto_MateriaPrima.Location = new System.Drawing.Point(330, 33);
            this.cmbProduto_MateriaPrima.Name = "cmbProduto_MateriaPrima";
            this.cmbProduto_MateriaPrima.Size = new System.Drawing.Size(500, 22);
            this.cmbProduto_MateriaPrima.TabIndex = 81;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbBucarPor);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.txtFiltrarObs);
            this.groupBox6.Controls.Add(this.cmbArmazem);
            this.groupBox6.Controls.Add(this.lblOrigem);
            this.groupBox6.Controls.Add(this.cmbTamanho);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.cmbCor);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.cmbProdutos);
            this.groupBox6.Controls.Add(this.txtBuscarPor);
            this.groupBox6.Controls.Add(this.lblBuscarPor);
            this.groupBox6.Controls.Add(this.lblNome);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(12, 76);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(716, 105);
            this.groupBox6.TabIndex = 81;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Buscar Por Produtos";
            // 
            // cmbBucarPor
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbBucarPor.DisplayLayout.Appearance = appearance13;
            this.cmbBucarPor.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbBucarPor.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbBucarPor.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbBucarPor.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.cmbBucarPor.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbBucarPor.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.cmbBucarPor.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbBucarPor.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbBucarPor.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbBucarPor.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.cmbBucarPor.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbBucarPor.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBucarPor.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbBucarPor.DisplayLayout.Override.CellAppearance = appearance20;
            this.cmbBucarPor.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbBucarPor.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbBucarPor.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.cmbBucarPor.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.cmbBucarPor.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbBucarPor.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.cmbBucarPor.DisplayLayout.Override.RowAppearance = appearance23;
            this.cmbBucarPor.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbBucarPor.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.cmbBucarPor.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbBucarPor.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbBucarPor.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbBucarPor.Location = new System.Drawing.Point(6, 34);
            this.cmbBucarPor.Name = "cmbBucarPor";
            this.cmbBucarPor.Size = new System.Drawing.Size(113, 22);
            this.cmbBucarPor.TabIndex = 157;
            this.cmbBucarPor.AfterCloseUp += new System.EventHandler(this.cmbBucarPor_AfterCloseUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(3, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 14);
            this.label11.TabIndex = 158;
            this.label11.Text = "Buscar Por:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(142, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 14);
            this.label1.TabIndex = 154;
            this.label1.Text = "Filtrar Pela Observação";
            // 
            // txtFiltrarObs
            // 
            this.txtFiltrarObs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFiltrarObs.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltrarObs.Location = new System.Drawing.Point(145, 81);
            this.txtFiltrarObs.MaxLength = 500;
            this.txtFiltrarObs.Name = "txtFiltrarObs";
            this.txtFiltrarObs.Size = new System.Drawing.Size(565, 20);
            this.txtFiltrarObs.TabIndex = 153;
            this.txtFiltrarObs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFiltrarObs_KeyPress);
            // 
            // cmbArmazem
            // 
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbArmazem.DisplayLayout.Appearance = appearance25;
            this.cmbArmazem.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbArmazem.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbArmazem.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbArmazem.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.cmbArmazem.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbArmazem.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.cmbArmazem.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbArmazem.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbArmazem.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbArmazem.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.cmbArmazem.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbArmazem.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.cmbArmazem.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbArmazem.DisplayLayout.Override.CellAppearance = appearance32;
            this.cmbArmazem.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbArmazem.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbArmazem.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.cmbArmazem.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.cmbArmazem.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbArmazem.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.cmbArmazem.DisplayLayout.Override.RowAppearance = appearance35;
            this.cmbArmazem.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbArmazem.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.cmbArmazem.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbArmazem.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbArmazem.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbArmazem.Location = new System.Drawing.Point(6, 79);
            this.cmbArmazem.Name = "cmbArmazem";
            this.cmbArmazem.Size = new System.Drawing.Size(133, 22);
            this.cmbArmazem.TabIndex = 152;
            // 
            // lblOrigem
            // 
            this.lblOrigem.AutoSize = true;
            this.lblOrigem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigem.Location = new System.Drawing.Point(3, 62);
            this.lblOrigem.Name = "lblOrigem";
            this.lblOrigem.Size = new System.Drawing.Size(53, 14);
            this.lblOrigem.TabIndex = 101;
            this.lblOrigem.Text = "Armazem";
            // 
            // cmbTamanho
            // 
            this.cmbTamanho.FormattingEnabled = true;
            this.cmbTamanho.Location = new System.Drawing.Point(619, 34);
            this.cmbTamanho.Name = "cmbTamanho";
            this.cmbTamanho.Size = new System.Drawing.Size(91, 22);
            this.cmbTamanho.TabIndex = 81;
            this.cmbTamanho.SelectedIndexChanged += new System.EventHandler(this.cmbTamanho_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(616, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(50, 14);
            this.label16.TabIndex = 82;
            this.label16.Text = "Tamanho";
            // 
            // cmbCor
            // 
            this.cmbCor.FormattingEnabled = true;
            this.cmbCor.Location = new System.Drawing.Point(483, 34);
            this.cmbCor.Name = "cmbCor";
            this.cmbCor.Size = new System.Drawing.Size(132, 22);
            this.cmbCor.TabIndex = 79;
            this.cmbCor.SelectedIndexChanged += new System.EventHandler(this.cmbCor_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(480, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(24, 14);
            this.label18.TabIndex = 80;
            this.label18.Text = "Cor";
            // 
            // cmbProdutos
            // 
            this.cmbProdutos.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbProdutos.DisplayLayout.Appearance = appearance37;
            this.cmbProdutos.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbProdutos.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance38.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance38.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbProdutos.DisplayLayout.GroupByBox.Appearance = appearance38;
            appearance39.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbProdutos.DisplayLayout.GroupByBox.BandLabelAppearance = appearance39;
            this.cmbProdutos.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance40.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance40.BackColor2 = System.Drawing.SystemColors.Control;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbProdutos.DisplayLayout.GroupByBox.PromptAppearance = appearance40;
            this.cmbProdutos.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbProdutos.DisplayLayout.MaxRowScrollRegions = 1;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbProdutos.DisplayLayout.Override.ActiveCellAppearance = appearance41;
            appearance42.BackColor = System.Drawing.SystemColors.Highlight;
            appearance42.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbProdutos.DisplayLayout.Override.ActiveRowAppearance = appearance42;
            this.cmbProdutos.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbProdutos.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProdutos.DisplayLayout.Override.CardAreaAppearance = appearance43;
            appearance44.BorderColor = System.Drawing.Color.Silver;
            appearance44.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbProdutos.DisplayLayout.Override.CellAppearance = appearance44;
            this.cmbProdutos.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbProdutos.DisplayLayout.Override.CellPadding = 0;
            appearance45.BackColor = System.Drawing.SystemColors.Control;
            appearance45.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance45.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance45.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbProdutos.DisplayLayout.Override.GroupByRowAppearance = appearance45;
            appearance46.TextHAlignAsString = "Left";
            this.cmbProdutos.DisplayLayout.Override.HeaderAppearance = appearance46;
            this.cmbProdutos.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbProdutos.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.BorderColor = System.Drawing.Color.Silver;
            this.cmbProdutos.DisplayLayout.Override.RowAppearance = appearance47;
            this.cmbProdutos.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance48.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbProdutos.DisplayLayout.Override.TemplateAddRowAppearance = appearance48;
            this.cmbProdutos.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbProdutos.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbProdutos.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbProdutos.Location = new System.Drawing.Point(260, 34);
            this.cmbProdutos.Name = "cmbProdutos";
            this.cmbProdutos.Size = new System.Drawing.Size(220, 22);
            this.cmbProdutos.TabIndex = 78;
            this.cmbProdutos.AfterDropDown += new System.EventHandler(this.cmbProdutos_AfterDropDown);
            this.cmbProdutos.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.cmbProdutos_RowSelected);
            this.cmbProdutos.Click += new System.EventHandler(this.cmbProdutos_Click);
            // 
            // txtBuscarPor
            // 
            this.txtBuscarPor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBuscarPor.Location = new System.Drawing.Point(122, 36);
            this.txtBuscarPor.MaxLength = 50;
            this.txtBuscarPor.Name = "txtBuscarPor";
            this.txtBuscarPor.Size = new System.Drawing.Size(134, 20);
            this.txtBuscarPor.TabIndex = 77;
            this.txtBuscarPor.TextChanged += new System.EventHandler(this.txtReferencia_TextChanged);
            this.txtBuscarPor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReferencia_KeyPress);
            this.txtBuscarPor.Validated += new System.EventHandler(this.txtReferencia_Validated);
            // 
            // lblBuscarPor
            // 
            this.lblBuscarPor.AutoSize = true;
            this.lblBuscarPor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuscarPor.Location = new System.Drawing.Point(119, 20);
            this.lblBuscarPor.Name = "lblBuscarPor";
            this.lblBuscarPor.Size = new System.Drawing.Size(60, 14);
            this.lblBuscarPor.TabIndex = 76;
            this.lblBuscarPor.Text = "Referência";
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNome.Location = new System.Drawing.Point(257, 20);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(89, 14);
            this.lblNome.TabIndex = 75;
            this.lblNome.Text = "Nome do Produto";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.lblTotalGeral);
            this.groupBox3.Controls.Add(this.lblQtdEntrada);
            this.groupBox3.Controls.Add(this.lblQtdSaida);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(93, 452);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(413, 47);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Movimentações";
            // 
            // lblTotalGeral
            // 
            this.lblTotalGeral.AutoSize = true;
            this.lblTotalGeral.ForeColor = System.Drawing.Color.Teal;
            this.lblTotalGeral.Location = new System.Drawing.Point(284, 26);
            this.lblTotalGeral.Name = "lblTotalGeral";
            this.lblTotalGeral.Size = new System.Drawing.Size(33, 14);
            this.lblTotalGeral.TabIndex = 21;
            this.lblTotalGeral.Text = "Total";
            // 
            // lblQtdEntrada
            // 
            this.lblQtdEntrada.AutoSize = true;
            this.lblQtdEntrada.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblQtdEntrada.Location = new System.Drawing.Point(10, 26);
            this.lblQtdEntrada.Name = "lblQtdEntrada";
            this.lblQtdEntrada.Size = new System.Drawing.Size(48, 14);
            this.lblQtdEntrada.TabIndex = 20;
            this.lblQtdEntrada.Text = "Entrada";
            // 
            // lblQtdSaida
            // 
            this.lblQtdSaida.AutoSize = true;
            this.lblQtdSaida.ForeColor = System.Drawing.Color.DarkRed;
            this.lblQtdSaida.Location = new System.Drawing.Point(157, 26);
            this.lblQtdSaida.Name = "lblQtdSaida";
            this.lblQtdSaida.Size = new System.Drawing.Size(43, 14);
            this.lblQtdSaida.TabIndex = 19;
            this.lblQtdSaida.Text = "Saídas";
            // 
            // GridMovimentacao
            // 
            this.GridMovimentacao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridMovimentacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridMovimentacao.Location = new System.Drawing.Point(9, 187);
            this.GridMovimentacao.Name = "GridMovimentacao";
            this.GridMovimentacao.Size = new System.Drawing.Size(981, 259);
            this.GridMovimentacao.TabIndex = 82;
            this.GridMovimentacao.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridMovimentacao_CellContentClick);
            this.GridMovimentacao.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridMovimentacao_CellFormatting);
            this.GridMovimentacao.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridMovimentacao_MouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChkNaoExibirCancelamentos);
            this.groupBox2.Controls.Add(this.optSomenteSaida);
            this.groupBox2.Controls.Add(this.optSomenteEntradas);
            this.groupBox2.Controls.Add(this.optTodos);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(831, 76);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(159, 105);
            this.groupBox2.TabIndex = 83;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Visualizar";
            // 
            // ChkNaoExibirCancelamentos
            // 
            this.ChkNaoExibirCancelamentos.AutoSize = true;
            this.ChkNaoExibirCancelamentos.Location = new System.Drawing.Point(6, 76);
            this.ChkNaoExibirCancelamentos.Name = "ChkNaoExibirCancelamentos";
            this.ChkNaoExibirCancelamentos.Size = new System.Drawing.Size(151, 18);
            this.ChkNaoExibirCancelamentos.TabIndex = 153;
            this.ChkNaoExibirCancelamentos.Text = "Não Exibir Cancelamentos";
            this.ChkNaoExibirCancelamentos.UseVisualStyleBackColor = true;
            // 
            // optSomenteSaida
            // 
            this.optSomenteSaida.AutoSize = true;
            this.optSomenteSaida.Location = new System.Drawing.Point(6, 52);
            this.optSomenteSaida.Name = "optSomenteSaida";
            this.optSomenteSaida.Size = new System.Drawing.Size(103, 18);
            this.optSomenteSaida.TabIndex = 91;
            this.optSomenteSaida.Text = "Somente Saídas";
            this.optSomenteSaida.UseVisualStyleBackColor = true;
            this.optSomenteSaida.CheckedChanged += new System.EventHandler(this.optSomenteSaida_CheckedChanged);
            // 
            // optSomenteEntradas
            // 
            this.optSomenteEntradas.AutoSize = true;
            this.optSomenteEntradas.Location = new System.Drawing.Point(6, 34);
            this.optSomenteEntradas.Name = "optSomenteEntradas";
            this.optSomenteEntradas.Size = new System.Drawing.Size(113, 18);
            this.optSomenteEntradas.TabIndex = 90;
            this.optSomenteEntradas.Text = "Somente Entradas";
            this.optSomenteEntradas.UseVisualStyleBackColor = true;
            this.optSomenteEntradas.CheckedChanged += new System.EventHandler(this.optSomenteEntradas_CheckedChanged);
            // 
            // optTodos
            // 
            this.optTodos.AutoSize = true;
            this.optTodos.Checked = true;
            this.optTodos.Location = new System.Drawing.Point(6, 15);
            this.optTodos.Name = "optTodos";
            this.optTodos.Size = new System.Drawing.Size(54, 18);
            this.optTodos.TabIndex = 89;
            this.optTodos.TabStop = true;
            this.optTodos.Text = "Todos";
            this.optTodos.UseVisualStyleBackColor = true;
            this.optTodos.CheckedChanged += new System.EventHandler(this.optTodos_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // mnuGrid
            // 
            this.mnuGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVisualizarProduto,
            this.mnuAlterarProduto});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.Size = new System.Drawing.Size(170, 48);
            // 
            // mnuVisualizarProduto
            // 
            this.mnuVisualizarProduto.Name = "mnuVisualizarProduto";
            this.mnuVisualizarProduto.Size = new System.Drawing.Size(169, 22);
            this.mnuVisualizarProduto.Text = "Visualizar Produto";
            this.mnuVisualizarProduto.Click += new System.EventHandler(this.mnuVisualizarProduto_Click);
            // 
            // mnuAlterarProduto
            // 
            this.mnuAlterarProduto.Name = "mnuAlterarProduto";
            this.mnuAlterarProduto.Size = new System.Drawing.Size(169, 22);
            this.mnuAlterarProduto.Text = "Alterar Produto";
            this.mnuAlterarProduto.Click += new System.EventHandler(this.mnuAlterarProduto_Click);
            // 
            // Browser_Estoque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1002, 526);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.GridMovimentacao);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.grpFiltro);
            this.Controls.Add(this.fraStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Browser_Estoque";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movimentação de Estoque";
            this.Load += new System.EventHandler(this.Browser_Estoque_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.fraStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpFiltro.ResumeLayout(false);
            this.grpFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduto_MateriaPrima)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBucarPor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArmazem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProdutos)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridMovimentacao)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mnuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.Button btSaida;
        private System.Windows.Forms.Button btAjustarEstoque;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox fraStatus;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox grpFiltro;
        private System.Windows.Forms.DateTimePicker dtDataFim;
        private System.Windows.Forms.DateTimePicker DtDataInicio;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProduto_MateriaPrima;
        private System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.ComboBox cmbTamanho;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox cmbCor;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutos;
        private System.Windows.Forms.TextBox txtBuscarPor;
        private System.Windows.Forms.Label lblBuscarPor;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Button btImprimir;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblQtdEntrada;
        private System.Windows.Forms.Label lblQtdSaida;
        private System.Windows.Forms.Label lblTotalGeral;
        private System.Windows.Forms.DataGridView GridMovimentacao;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton optSomenteSaida;
        private System.Windows.Forms.RadioButton optSomenteEntradas;
        private System.Windows.Forms.RadioButton optTodos;
        private System.Windows.Forms.Button btRecalcularEstoque;
        private System.Windows.Forms.CheckBox chkSomenteProduto;
        private System.Windows.Forms.CheckBox chkSomenteMateriaPrima;
        private System.Windows.Forms.Button btEntrada;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btExportarGrid;
        private System.Windows.Forms.Label lblOrigem;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbArmazem;
        private System.Windows.Forms.CheckBox ChkNaoExibirCancelamentos;
        private System.Windows.Forms.Button btTransferencia;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFiltrarObs;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBucarPor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuVisualizarProduto;
        private System.Windows.Forms.ToolStripMenuItem mnuAlterarProduto;
    }
}

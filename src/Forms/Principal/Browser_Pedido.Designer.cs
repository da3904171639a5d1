namespace BrasaTec.Forms.Principal
{
    partial class Browser_Pedido
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirNFe = new System.Windows.Forms.ToolStripMenuItem();
            this.pdlImpressoras = new System.Windows.Forms.PrintDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCodPedido = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCliente = new System.Windows.Forms.TextBox();
            this.cmbClientes = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkFiltrarCliente = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbStatus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPagamento = new System.Windows.Forms.ComboBox();
            this.lblDescricaoTipo = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.cmbVendedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbOperacaoES = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbTransportadora = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkDataEmissao = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.DtDaEmissao = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtAteEmissao = new System.Windows.Forms.DateTimePicker();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkDataPrevisao = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtDaPrevisao = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.dtAtePrevisao = new System.Windows.Forms.DateTimePicker();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkDataFinalizacao = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtDaFinalizacao = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtAteFinalizacao = new System.Windows.Forms.DateTimePicker();
            this.ultraCombo1 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.tabPrincipal = new System.Windows.Forms.TabControl();
            this.tabPedido = new System.Windows.Forms.TabPage();
            this.GridPedidos = new System.Windows.Forms.DataGridView();
            this.tabPedidoxEstoque = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtReferencia = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbProdutos = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbCor = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbTamanho = new System.Windows.Forms.ComboBox();
            this.optAgruparPorCliente = new System.Windows.Forms.RadioButton();
            this.optListagemDeProdutos = new System.Windows.Forms.RadioButton();
            this.chkSomenteComFalta = new System.Windows.Forms.CheckBox();
            this.chkExibirAgrupados = new System.Windows.Forms.CheckBox();
            this.btVisualizarPedido = new System.Windows.Forms.Button();
            this.GridPedidoXEstoque = new System.Windows.Forms.DataGridView();
            this.lblQtdPedido = new System.Windows.Forms.Label();
            this.lblQtdSeparada = new System.Windows.Forms.Label();
            this.lblQtdNaRua = new System.Windows.Forms.Label();
            this.lblQtdAguardandoConferencia = new System.Windows.Forms.Label();
            this.lblQuantidadeFalta = new System.Windows.Forms.Label();
            this.tabProduzir = new System.Windows.Forms.TabPage();
            this.chkExibirSomenteAProduzir = new System.Windows.Forms.CheckBox();
            this.chkSomenteEmFaccao = new System.Windows.Forms.CheckBox();
            this.GridProdutoXEstoque = new System.Windows.Forms.DataGridView();
            this.tabSugestaoProducao = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbFornecedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btGerarPedidoSugestaoProducao = new System.Windows.Forms.Button();
            this.GridSugestaoProducao = new System.Windows.Forms.DataGridView();
            this.tabAnaliseGrafica = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.chartStatusPedido = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label12 = new System.Windows.Forms.Label();
            this.chartVendaPorVendedor = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabRodape = new System.Windows.Forms.TabControl();
            this.tabstatus = new System.Windows.Forms.TabPage();
            this.tabtotais = new System.Windows.Forms.TabPage();
            this.fraStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.lblTotalPedido = new System.Windows.Forms.GroupBox();
            this.lblTotalMovimentado = new System.Windows.Forms.Label();
            this.txtTotalPedido = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTotalProdutos = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTotalCredito = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTotalDesconto = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtTotalAtendido = new System.Windows.Forms.TextBox();
            this.lblCusto = new System.Windows.Forms.Label();
            this.txtTotalCusto = new System.Windows.Forms.TextBox();
            this.lblLucro = new System.Windows.Forms.Label();
            this.txtTotalLucro = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtQtdPedido = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtQtdAtendido = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtQtdVendas = new System.Windows.Forms.TextBox();
            this.btNovo = new System.Windows.Forms.Button();
            this.btAlterar = new System.Windows.Forms.Button();
            this.btExcluir = new System.Windows.Forms.Button();
            this.btVisualizar = new System.Windows.Forms.Button();
            this.btFinalizar = new System.Windows.Forms.Button();
            this.btEstornar = new System.Windows.Forms.Button();
            this.btCopia = new System.Windows.Forms.Button();
            this.btProducao = new System.Windows.Forms.Button();
            this.btSepararPedido = new System.Windows.Forms.Button();
            this.btGruparPedidos = new System.Windows.Forms.Button();
            this.btGerarNFe = new System.Windows.Forms.Button();
            this.btConfirmar = new System.Windows.Forms.Button();
            this.btImprimir = new System.Windows.Forms.Button();
            this.btImprimirTermicaCodBarras = new System.Windows.Forms.Button();
            this.btExportarGrid = new System.Windows.Forms.Button();
            this.btAnaliseGrafica = new System.Windows.Forms.Button();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.btSair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidoXEstoque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutoXEstoque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridSugestaoProducao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStatusPedido)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVendaPorVendedor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.mnuGrid.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPrincipal.SuspendLayout();
            this.tabPedido.SuspendLayout();
            this.tabPedidoxEstoque.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabProduzir.SuspendLayout();
            this.tabSugestaoProducao.SuspendLayout();
            this.tabAnaliseGrafica.SuspendLayout();
            this.tabRodape.SuspendLayout();
            this.tabstatus.SuspendLayout();
            this.tabtotais.SuspendLayout();
            this.fraStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.lblTotalPedido.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            // 
            // mnuGrid
            // 
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirNFe});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.Size = new System.Drawing.Size(150, 26);
            // 
            // mnuImprimirNFe
            // 
            this.mnuImprimirNFe.Name = "mnuImprimirNFe";
            this.mnuImprimirNFe.Size = new System.Drawing.Size(149, 22);
            this.mnuImprimirNFe.Text = "Imprimir NFe";
            this.mnuImprimirNFe.Click += new System.EventHandler(this.mnuImprimirNFe_Click);
            // 
            // pdlImpressoras
            // 
            this.pdlImpressoras.UseEXDialog = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ultraCombo1);
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.cmbTransportadora);
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.cmbOperacaoES);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.cmbVendedor);
            this.groupBox3.Controls.Add(this.txtVendedor);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.lblDescricaoTipo);
            this.groupBox3.Controls.Add(this.cmbPagamento);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.cmbStatus);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.chkFiltrarCliente);
            this.groupBox3.Controls.Add(this.cmbClientes);
            this.groupBox3.Controls.Add(this.txtCliente);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtCodPedido);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(8, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1124, 150);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.Text = "Filtros";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 20);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Pedido";
            // 
            // txtCodPedido
            // 
            this.txtCodPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodPedido.Location = new System.Drawing.Point(10, 36);
            this.txtCodPedido.Name = "txtCodPedido";
            this.txtCodPedido.Size = new System.Drawing.Size(80, 20);
            this.txtCodPedido.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(98, 20);
            this.label10.Name = "label10";
            this.label10.TabIndex = 2;
            this.label10.Text = "Cliente";
            // 
            // txtCliente
            // 
            this.txtCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCliente.Location = new System.Drawing.Point(98, 36);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(60, 20);
            this.txtCliente.TabIndex = 3;
            // 
            // cmbClientes
            // 
            this.cmbClientes.Location = new System.Drawing.Point(162, 36);
            this.cmbClientes.Name = "cmbClientes";
            this.cmbClientes.Size = new System.Drawing.Size(280, 21);
            this.cmbClientes.TabIndex = 4;
            // 
            // chkFiltrarCliente
            // 
            this.chkFiltrarCliente.AutoSize = true;
            this.chkFiltrarCliente.UseVisualStyleBackColor = true;
            this.chkFiltrarCliente.Location = new System.Drawing.Point(448, 38);
            this.chkFiltrarCliente.Name = "chkFiltrarCliente";
            this.chkFiltrarCliente.TabIndex = 5;
            this.chkFiltrarCliente.Text = "Filtrar cliente";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(560, 20);
            this.label17.Name = "label17";
            this.label17.TabIndex = 6;
            this.label17.Text = "Status";
            // 
            // cmbStatus
            // 
            this.cmbStatus.Location = new System.Drawing.Point(560, 36);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(170, 21);
            this.cmbStatus.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(738, 20);
            this.label4.Name = "label4";
            this.label4.TabIndex = 8;
            this.label4.Text = "Pagamento";
            // 
            // cmbPagamento
            // 
            this.cmbPagamento.FormattingEnabled = true;
            this.cmbPagamento.Items.AddRange(new object[] { "Todos", "SIM", "PARCIAL", "NÃO" });
            this.cmbPagamento.Text = "Todos";
            this.cmbPagamento.Location = new System.Drawing.Point(738, 36);
            this.cmbPagamento.Name = "cmbPagamento";
            this.cmbPagamento.Size = new System.Drawing.Size(150, 21);
            this.cmbPagamento.TabIndex = 9;
            // 
            // lblDescricaoTipo
            // 
            this.lblDescricaoTipo.AutoSize = true;
            this.lblDescricaoTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescricaoTipo.Location = new System.Drawing.Point(896, 38);
            this.lblDescricaoTipo.Name = "lblDescricaoTipo";
            this.lblDescricaoTipo.TabIndex = 10;
            this.lblDescricaoTipo.Text = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 62);
            this.label16.Name = "label16";
            this.label16.TabIndex = 11;
            this.label16.Text = "Vendedor";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // txtVendedor
            // 
            this.txtVendedor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVendedor.Location = new System.Drawing.Point(10, 78);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(60, 20);
            this.txtVendedor.TabIndex = 12;
            this.txtVendedor.TextChanged += new System.EventHandler(this.txtVendedor_TextChanged);
            // 
            // cmbVendedor
            // 
            this.cmbVendedor.Location = new System.Drawing.Point(74, 78);
            this.cmbVendedor.Name = "cmbVendedor";
            this.cmbVendedor.Size = new System.Drawing.Size(220, 21);
            this.cmbVendedor.TabIndex = 13;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(302, 62);
            this.label19.Name = "label19";
            this.label19.TabIndex = 14;
            this.label19.Text = "Operação";
            // 
            // cmbOperacaoES
            // 
            this.cmbOperacaoES.Location = new System.Drawing.Point(302, 78);
            this.cmbOperacaoES.Name = "cmbOperacaoES";
            this.cmbOperacaoES.Size = new System.Drawing.Size(240, 21);
            this.cmbOperacaoES.TabIndex = 15;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(550, 62);
            this.label47.Name = "label47";
            this.label47.TabIndex = 16;
            this.label47.Text = "Transportadora";
            // 
            // cmbTransportadora
            // 
            this.cmbTransportadora.Location = new System.Drawing.Point(550, 78);
            this.cmbTransportadora.Name = "cmbTransportadora";
            this.cmbTransportadora.Size = new System.Drawing.Size(240, 21);
            this.cmbTransportadora.TabIndex = 17;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dtAteEmissao);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.DtDaEmissao);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.chkDataEmissao);
            this.groupBox5.Location = new System.Drawing.Point(10, 102);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(330, 44);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.Text = "Data de Emissão";
            // 
            // chkDataEmissao
            // 
            this.chkDataEmissao.AutoSize = true;
            this.chkDataEmissao.UseVisualStyleBackColor = true;
            this.chkDataEmissao.Location = new System.Drawing.Point(8, 19);
            this.chkDataEmissao.Name = "chkDataEmissao";
            this.chkDataEmissao.TabIndex = 0;
            this.chkDataEmissao.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 21);
            this.label8.Name = "label8";
            this.label8.TabIndex = 1;
            this.label8.Text = "De";
            // 
            // DtDaEmissao
            // 
            this.DtDaEmissao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DtDaEmissao.Location = new System.Drawing.Point(56, 17);
            this.DtDaEmissao.Name = "DtDaEmissao";
            this.DtDaEmissao.Size = new System.Drawing.Size(100, 20);
            this.DtDaEmissao.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(166, 21);
            this.label9.Name = "label9";
            this.label9.TabIndex = 3;
            this.label9.Text = "Até";
            // 
            // dtAteEmissao
            // 
            this.dtAteEmissao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAteEmissao.Location = new System.Drawing.Point(196, 17);
            this.dtAteEmissao.Name = "dtAteEmissao";
            this.dtAteEmissao.Size = new System.Drawing.Size(100, 20);
            this.dtAteEmissao.TabIndex = 4;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dtAtePrevisao);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.dtDaPrevisao);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.chkDataPrevisao);
            this.groupBox4.Location = new System.Drawing.Point(348, 102);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(330, 44);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.Text = "Data de Previsão";
            // 
            // chkDataPrevisao
            // 
            this.chkDataPrevisao.AutoSize = true;
            this.chkDataPrevisao.UseVisualStyleBackColor = true;
            this.chkDataPrevisao.Location = new System.Drawing.Point(8, 19);
            this.chkDataPrevisao.Name = "chkDataPrevisao";
            this.chkDataPrevisao.TabIndex = 0;
            this.chkDataPrevisao.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 21);
            this.label5.Name = "label5";
            this.label5.TabIndex = 1;
            this.label5.Text = "De";
            // 
            // dtDaPrevisao
            // 
            this.dtDaPrevisao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDaPrevisao.Location = new System.Drawing.Point(56, 17);
            this.dtDaPrevisao.Name = "dtDaPrevisao";
            this.dtDaPrevisao.Size = new System.Drawing.Size(100, 20);
            this.dtDaPrevisao.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(166, 21);
            this.label6.Name = "label6";
            this.label6.TabIndex = 3;
            this.label6.Text = "Até";
            // 
            // dtAtePrevisao
            // 
            this.dtAtePrevisao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAtePrevisao.Location = new System.Drawing.Point(196, 17);
            this.dtAtePrevisao.Name = "dtAtePrevisao";
            this.dtAtePrevisao.Size = new System.Drawing.Size(100, 20);
            this.dtAtePrevisao.TabIndex = 4;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.dtAteFinalizacao);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.dtDaFinalizacao);
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.chkDataFinalizacao);
            this.groupBox8.Location = new System.Drawing.Point(686, 102);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 44);
            this.groupBox8.TabIndex = 20;
            this.groupBox8.Text = "Data de Finalização";
            // 
            // chkDataFinalizacao
            // 
            this.chkDataFinalizacao.AutoSize = true;
            this.chkDataFinalizacao.UseVisualStyleBackColor = true;
            this.chkDataFinalizacao.Location = new System.Drawing.Point(8, 19);
            this.chkDataFinalizacao.Name = "chkDataFinalizacao";
            this.chkDataFinalizacao.TabIndex = 0;
            this.chkDataFinalizacao.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 21);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "De";
            // 
            // dtDaFinalizacao
            // 
            this.dtDaFinalizacao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDaFinalizacao.Location = new System.Drawing.Point(56, 17);
            this.dtDaFinalizacao.Name = "dtDaFinalizacao";
            this.dtDaFinalizacao.Size = new System.Drawing.Size(100, 20);
            this.dtDaFinalizacao.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 21);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Até";
            // 
            // dtAteFinalizacao
            // 
            this.dtAteFinalizacao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAteFinalizacao.Location = new System.Drawing.Point(196, 17);
            this.dtAteFinalizacao.Name = "dtAteFinalizacao";
            this.dtAteFinalizacao.Size = new System.Drawing.Size(100, 20);
            this.dtAteFinalizacao.TabIndex = 4;
            // 
            // ultraCombo1
            // 
            this.ultraCombo1.Visible = false;
            this.ultraCombo1.Location = new System.Drawing.Point(1024, 120);
            this.ultraCombo1.Name = "ultraCombo1";
            this.ultraCombo1.Size = new System.Drawing.Size(90, 21);
            this.ultraCombo1.TabIndex = 21;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.Controls.Add(this.tabPedido);
            this.tabPrincipal.Controls.Add(this.tabPedidoxEstoque);
            this.tabPrincipal.Controls.Add(this.tabProduzir);
            this.tabPrincipal.Controls.Add(this.tabSugestaoProducao);
            this.tabPrincipal.Controls.Add(this.tabAnaliseGrafica);
            this.tabPrincipal.SelectedIndex = 0;
            this.tabPrincipal.Location = new System.Drawing.Point(8, 158);
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.Size = new System.Drawing.Size(1124, 420);
            this.tabPrincipal.TabIndex = 1;
            // 
            // tabPedido
            // 
            this.tabPedido.Controls.Add(this.GridPedidos);
            this.tabPedido.Location = new System.Drawing.Point(4, 22);
            this.tabPedido.Name = "tabPedido";
            this.tabPedido.Size = new System.Drawing.Size(1116, 394);
            this.tabPedido.Padding = new System.Windows.Forms.Padding(3);
            this.tabPedido.UseVisualStyleBackColor = true;
            this.tabPedido.Text = "Pedidos";
            // 
            // GridPedidos
            // 
            this.GridPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridPedidos.Name = "GridPedidos";
            this.GridPedidos.TabIndex = 0;
            this.GridPedidos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridPedidos_MouseDown);
            this.GridPedidos.SelectionChanged += new System.EventHandler(this.GridPedidos_SelectionChanged);
            // 
            // tabPedidoxEstoque
            // 
            this.tabPedidoxEstoque.Controls.Add(this.lblQuantidadeFalta);
            this.tabPedidoxEstoque.Controls.Add(this.lblQtdAguardandoConferencia);
            this.tabPedidoxEstoque.Controls.Add(this.lblQtdNaRua);
            this.tabPedidoxEstoque.Controls.Add(this.lblQtdSeparada);
            this.tabPedidoxEstoque.Controls.Add(this.lblQtdPedido);
            this.tabPedidoxEstoque.Controls.Add(this.GridPedidoXEstoque);
            this.tabPedidoxEstoque.Controls.Add(this.btVisualizarPedido);
            this.tabPedidoxEstoque.Controls.Add(this.chkExibirAgrupados);
            this.tabPedidoxEstoque.Controls.Add(this.chkSomenteComFalta);
            this.tabPedidoxEstoque.Controls.Add(this.optListagemDeProdutos);
            this.tabPedidoxEstoque.Controls.Add(this.optAgruparPorCliente);
            this.tabPedidoxEstoque.Controls.Add(this.groupBox7);
            this.tabPedidoxEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabPedidoxEstoque.Name = "tabPedidoxEstoque";
            this.tabPedidoxEstoque.Size = new System.Drawing.Size(1116, 394);
            this.tabPedidoxEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabPedidoxEstoque.UseVisualStyleBackColor = true;
            this.tabPedidoxEstoque.Text = "Pedidos x Produtos";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbTamanho);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.cmbCor);
            this.groupBox7.Controls.Add(this.label23);
            this.groupBox7.Controls.Add(this.cmbProdutos);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.txtReferencia);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Location = new System.Drawing.Point(6, 4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(640, 50);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.Text = "Produto";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 22);
            this.label20.Name = "label20";
            this.label20.TabIndex = 0;
            this.label20.Text = "Ref.";
            // 
            // txtReferencia
            // 
            this.txtReferencia.Location = new System.Drawing.Point(40, 18);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(90, 20);
            this.txtReferencia.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(138, 22);
            this.label18.Name = "label18";
            this.label18.TabIndex = 2;
            this.label18.Text = "Produto";
            // 
            // cmbProdutos
            // 
            this.cmbProdutos.Location = new System.Drawing.Point(186, 18);
            this.cmbProdutos.Name = "cmbProdutos";
            this.cmbProdutos.Size = new System.Drawing.Size(220, 21);
            this.cmbProdutos.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(414, 22);
            this.label23.Name = "label23";
            this.label23.TabIndex = 4;
            this.label23.Text = "Cor";
            // 
            // cmbCor
            // 
            this.cmbCor.FormattingEnabled = true;
            this.cmbCor.Location = new System.Drawing.Point(440, 18);
            this.cmbCor.Name = "cmbCor";
            this.cmbCor.Size = new System.Drawing.Size(90, 21);
            this.cmbCor.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(536, 22);
            this.label24.Name = "label24";
            this.label24.TabIndex = 6;
            this.label24.Text = "Tam.";
            // 
            // cmbTamanho
            // 
            this.cmbTamanho.FormattingEnabled = true;
            this.cmbTamanho.Location = new System.Drawing.Point(568, 18);
            this.cmbTamanho.Name = "cmbTamanho";
            this.cmbTamanho.Size = new System.Drawing.Size(64, 21);
            this.cmbTamanho.TabIndex = 7;
            // 
            // optAgruparPorCliente
            // 
            this.optAgruparPorCliente.AutoSize = true;
            this.optAgruparPorCliente.UseVisualStyleBackColor = true;
            this.optAgruparPorCliente.Checked = true;
            this.optAgruparPorCliente.TabStop = true;
            this.optAgruparPorCliente.Location = new System.Drawing.Point(656, 10);
            this.optAgruparPorCliente.Name = "optAgruparPorCliente";
            this.optAgruparPorCliente.TabIndex = 1;
            this.optAgruparPorCliente.Text = "Por pedido / cliente";
            // 
            // optListagemDeProdutos
            // 
            this.optListagemDeProdutos.AutoSize = true;
            this.optListagemDeProdutos.UseVisualStyleBackColor = true;
            this.optListagemDeProdutos.Location = new System.Drawing.Point(656, 32);
            this.optListagemDeProdutos.Name = "optListagemDeProdutos";
            this.optListagemDeProdutos.TabIndex = 2;
            this.optListagemDeProdutos.Text = "Listagem de produtos";
            // 
            // chkSomenteComFalta
            // 
            this.chkSomenteComFalta.AutoSize = true;
            this.chkSomenteComFalta.UseVisualStyleBackColor = true;
            this.chkSomenteComFalta.Location = new System.Drawing.Point(806, 10);
            this.chkSomenteComFalta.Name = "chkSomenteComFalta";
            this.chkSomenteComFalta.TabIndex = 3;
            this.chkSomenteComFalta.Text = "Somente com falta";
            // 
            // chkExibirAgrupados
            // 
            this.chkExibirAgrupados.AutoSize = true;
            this.chkExibirAgrupados.UseVisualStyleBackColor = true;
            this.chkExibirAgrupados.Location = new System.Drawing.Point(806, 32);
            this.chkExibirAgrupados.Name = "chkExibirAgrupados";
            this.chkExibirAgrupados.TabIndex = 4;
            this.chkExibirAgrupados.Text = "Exibir agrupados";
            // 
            // btVisualizarPedido
            // 
            this.btVisualizarPedido.UseVisualStyleBackColor = true;
            this.btVisualizarPedido.Location = new System.Drawing.Point(960, 14);
            this.btVisualizarPedido.Name = "btVisualizarPedido";
            this.btVisualizarPedido.Size = new System.Drawing.Size(140, 30);
            this.btVisualizarPedido.TabIndex = 5;
            this.btVisualizarPedido.Text = "Visualizar pedido";
            // 
            // GridPedidoXEstoque
            // 
            this.GridPedidoXEstoque.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridPedidoXEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridPedidoXEstoque.Location = new System.Drawing.Point(6, 58);
            this.GridPedidoXEstoque.Name = "GridPedidoXEstoque";
            this.GridPedidoXEstoque.Size = new System.Drawing.Size(1104, 306);
            this.GridPedidoXEstoque.TabIndex = 6;
            // 
            // lblQtdPedido
            // 
            this.lblQtdPedido.AutoSize = true;
            this.lblQtdPedido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdPedido.Location = new System.Drawing.Point(6, 372);
            this.lblQtdPedido.Name = "lblQtdPedido";
            this.lblQtdPedido.TabIndex = 7;
            this.lblQtdPedido.Text = "Pedido: 0";
            // 
            // lblQtdSeparada
            // 
            this.lblQtdSeparada.AutoSize = true;
            this.lblQtdSeparada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdSeparada.Location = new System.Drawing.Point(206, 372);
            this.lblQtdSeparada.Name = "lblQtdSeparada";
            this.lblQtdSeparada.TabIndex = 8;
            this.lblQtdSeparada.Text = "Separado: 0";
            // 
            // lblQtdNaRua
            // 
            this.lblQtdNaRua.AutoSize = true;
            this.lblQtdNaRua.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdNaRua.Location = new System.Drawing.Point(406, 372);
            this.lblQtdNaRua.Name = "lblQtdNaRua";
            this.lblQtdNaRua.TabIndex = 9;
            this.lblQtdNaRua.Text = "Na rua: 0";
            // 
            // lblQtdAguardandoConferencia
            // 
            this.lblQtdAguardandoConferencia.AutoSize = true;
            this.lblQtdAguardandoConferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdAguardandoConferencia.Location = new System.Drawing.Point(606, 372);
            this.lblQtdAguardandoConferencia.Name = "lblQtdAguardandoConferencia";
            this.lblQtdAguardandoConferencia.TabIndex = 10;
            this.lblQtdAguardandoConferencia.Text = "Aguardando conferência: 0";
            // 
            // lblQuantidadeFalta
            // 
            this.lblQuantidadeFalta.AutoSize = true;
            this.lblQuantidadeFalta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQuantidadeFalta.Location = new System.Drawing.Point(806, 372);
            this.lblQuantidadeFalta.Name = "lblQuantidadeFalta";
            this.lblQuantidadeFalta.TabIndex = 11;
            this.lblQuantidadeFalta.Text = "Falta: 0";
            // 
            // tabProduzir
            // 
            this.tabProduzir.Controls.Add(this.GridProdutoXEstoque);
            this.tabProduzir.Controls.Add(this.chkSomenteEmFaccao);
            this.tabProduzir.Controls.Add(this.chkExibirSomenteAProduzir);
            this.tabProduzir.Location = new System.Drawing.Point(4, 22);
            this.tabProduzir.Name = "tabProduzir";
            this.tabProduzir.Size = new System.Drawing.Size(1116, 394);
            this.tabProduzir.Padding = new System.Windows.Forms.Padding(3);
            this.tabProduzir.UseVisualStyleBackColor = true;
            this.tabProduzir.Text = "A Produzir";
            // 
            // chkExibirSomenteAProduzir
            // 
            this.chkExibirSomenteAProduzir.AutoSize = true;
            this.chkExibirSomenteAProduzir.UseVisualStyleBackColor = true;
            this.chkExibirSomenteAProduzir.Location = new System.Drawing.Point(6, 8);
            this.chkExibirSomenteAProduzir.Name = "chkExibirSomenteAProduzir";
            this.chkExibirSomenteAProduzir.TabIndex = 0;
            this.chkExibirSomenteAProduzir.Text = "Exibir somente o que falta produzir";
            // 
            // chkSomenteEmFaccao
            // 
            this.chkSomenteEmFaccao.AutoSize = true;
            this.chkSomenteEmFaccao.UseVisualStyleBackColor = true;
            this.chkSomenteEmFaccao.Location = new System.Drawing.Point(260, 8);
            this.chkSomenteEmFaccao.Name = "chkSomenteEmFaccao";
            this.chkSomenteEmFaccao.TabIndex = 1;
            this.chkSomenteEmFaccao.Text = "Somente em facção";
            // 
            // GridProdutoXEstoque
            // 
            this.GridProdutoXEstoque.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridProdutoXEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridProdutoXEstoque.Location = new System.Drawing.Point(6, 32);
            this.GridProdutoXEstoque.Name = "GridProdutoXEstoque";
            this.GridProdutoXEstoque.Size = new System.Drawing.Size(1104, 356);
            this.GridProdutoXEstoque.TabIndex = 2;
            // 
            // tabSugestaoProducao
            // 
            this.tabSugestaoProducao.Controls.Add(this.GridSugestaoProducao);
            this.tabSugestaoProducao.Controls.Add(this.btGerarPedidoSugestaoProducao);
            this.tabSugestaoProducao.Controls.Add(this.cmbFornecedor);
            this.tabSugestaoProducao.Controls.Add(this.label11);
            this.tabSugestaoProducao.Location = new System.Drawing.Point(4, 22);
            this.tabSugestaoProducao.Name = "tabSugestaoProducao";
            this.tabSugestaoProducao.Size = new System.Drawing.Size(1116, 394);
            this.tabSugestaoProducao.Padding = new System.Windows.Forms.Padding(3);
            this.tabSugestaoProducao.UseVisualStyleBackColor = true;
            this.tabSugestaoProducao.Text = "Sugestão de Produção";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 10);
            this.label11.Name = "label11";
            this.label11.TabIndex = 0;
            this.label11.Text = "Fornecedor";
            // 
            // cmbFornecedor
            // 
            this.cmbFornecedor.Location = new System.Drawing.Point(70, 6);
            this.cmbFornecedor.Name = "cmbFornecedor";
            this.cmbFornecedor.Size = new System.Drawing.Size(280, 21);
            this.cmbFornecedor.TabIndex = 1;
            // 
            // btGerarPedidoSugestaoProducao
            // 
            this.btGerarPedidoSugestaoProducao.UseVisualStyleBackColor = true;
            this.btGerarPedidoSugestaoProducao.Location = new System.Drawing.Point(360, 3);
            this.btGerarPedidoSugestaoProducao.Name = "btGerarPedidoSugestaoProducao";
            this.btGerarPedidoSugestaoProducao.Size = new System.Drawing.Size(160, 28);
            this.btGerarPedidoSugestaoProducao.TabIndex = 2;
            this.btGerarPedidoSugestaoProducao.Text = "Gerar pedido";
            // 
            // GridSugestaoProducao
            // 
            this.GridSugestaoProducao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridSugestaoProducao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSugestaoProducao.Location = new System.Drawing.Point(6, 36);
            this.GridSugestaoProducao.Name = "GridSugestaoProducao";
            this.GridSugestaoProducao.Size = new System.Drawing.Size(1104, 352);
            this.GridSugestaoProducao.TabIndex = 3;
            // 
            // tabAnaliseGrafica
            // 
            this.tabAnaliseGrafica.Controls.Add(this.chartVendaPorVendedor);
            this.tabAnaliseGrafica.Controls.Add(this.label12);
            this.tabAnaliseGrafica.Controls.Add(this.chartStatusPedido);
            this.tabAnaliseGrafica.Controls.Add(this.label3);
            this.tabAnaliseGrafica.Location = new System.Drawing.Point(4, 22);
            this.tabAnaliseGrafica.Name = "tabAnaliseGrafica";
            this.tabAnaliseGrafica.Size = new System.Drawing.Size(1116, 394);
            this.tabAnaliseGrafica.Padding = new System.Windows.Forms.Padding(3);
            this.tabAnaliseGrafica.UseVisualStyleBackColor = true;
            this.tabAnaliseGrafica.Text = "Análise Gráfica";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "Pedidos por status";
            // 
            // chartStatusPedido
            // 
            chartArea1.Name = "ChartArea1";
            this.chartStatusPedido.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartStatusPedido.Legends.Add(legend1);
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartStatusPedido.Series.Add(series1);
            this.chartStatusPedido.Location = new System.Drawing.Point(6, 26);
            this.chartStatusPedido.Name = "chartStatusPedido";
            this.chartStatusPedido.Size = new System.Drawing.Size(548, 360);
            this.chartStatusPedido.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(562, 6);
            this.label12.Name = "label12";
            this.label12.TabIndex = 2;
            this.label12.Text = "Vendas por vendedor";
            // 
            // chartVendaPorVendedor
            // 
            chartArea2.Name = "ChartArea1";
            this.chartVendaPorVendedor.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chartVendaPorVendedor.Legends.Add(legend2);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chartVendaPorVendedor.Series.Add(series2);
            this.chartVendaPorVendedor.Location = new System.Drawing.Point(562, 26);
            this.chartVendaPorVendedor.Name = "chartVendaPorVendedor";
            this.chartVendaPorVendedor.Size = new System.Drawing.Size(548, 360);
            this.chartVendaPorVendedor.TabIndex = 3;
            // 
            // tabRodape
            // 
            this.tabRodape.Controls.Add(this.tabstatus);
            this.tabRodape.Controls.Add(this.tabtotais);
            this.tabRodape.Location = new System.Drawing.Point(8, 582);
            this.tabRodape.Name = "tabRodape";
            this.tabRodape.Size = new System.Drawing.Size(1124, 120);
            this.tabRodape.TabIndex = 2;
            // 
            // tabstatus
            // 
            this.tabstatus.Controls.Add(this.groupBox2);
            this.tabstatus.Controls.Add(this.groupBox1);
            this.tabstatus.Controls.Add(this.fraStatus);
            this.tabstatus.Location = new System.Drawing.Point(4, 22);
            this.tabstatus.Name = "tabstatus";
            this.tabstatus.Size = new System.Drawing.Size(1116, 94);
            this.tabstatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabstatus.UseVisualStyleBackColor = true;
            this.tabstatus.Text = "Legenda";
            // 
            // tabtotais
            // 
            this.tabtotais.Controls.Add(this.lblTotalPedido);
            this.tabtotais.Location = new System.Drawing.Point(4, 22);
            this.tabtotais.Name = "tabtotais";
            this.tabtotais.Size = new System.Drawing.Size(1116, 94);
            this.tabtotais.Padding = new System.Windows.Forms.Padding(3);
            this.tabtotais.UseVisualStyleBackColor = true;
            this.tabtotais.Text = "Totais";
            // 
            // fraStatus
            // 
            this.fraStatus.Controls.Add(this.pictureBox5);
            this.fraStatus.Controls.Add(this.pictureBox3);
            this.fraStatus.Controls.Add(this.pictureBox1);
            this.fraStatus.Location = new System.Drawing.Point(6, 4);
            this.fraStatus.Name = "fraStatus";
            this.fraStatus.Size = new System.Drawing.Size(250, 84);
            this.fraStatus.TabIndex = 0;
            this.fraStatus.Text = "Status do pedido";
            // 
            // pictureBox1
            // 
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Aberto");
            this.pictureBox1.Location = new System.Drawing.Point(14, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "Separado");
            this.pictureBox3.Location = new System.Drawing.Point(90, 28);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.TabIndex = 1;
            // 
            // pictureBox5
            // 
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox5, "Finalizado");
            this.pictureBox5.Location = new System.Drawing.Point(166, 28);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(24, 24);
            this.pictureBox5.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox9);
            this.groupBox1.Controls.Add(this.pictureBox8);
            this.groupBox1.Controls.Add(this.pictureBox6);
            this.groupBox1.Location = new System.Drawing.Point(264, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 84);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Estoque";
            // 
            // pictureBox6
            // 
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox6, "Atendido");
            this.pictureBox6.Location = new System.Drawing.Point(14, 28);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(24, 24);
            this.pictureBox6.TabIndex = 0;
            // 
            // pictureBox8
            // 
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox8.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox8, "Parcial");
            this.pictureBox8.Location = new System.Drawing.Point(90, 28);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(24, 24);
            this.pictureBox8.TabIndex = 1;
            // 
            // pictureBox9
            // 
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox9.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox9, "Sem estoque");
            this.pictureBox9.Location = new System.Drawing.Point(166, 28);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(24, 24);
            this.pictureBox9.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox11);
            this.groupBox2.Controls.Add(this.pictureBox10);
            this.groupBox2.Controls.Add(this.pictureBox4);
            this.groupBox2.Location = new System.Drawing.Point(522, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 84);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.Text = "Pagamento";
            // 
            // pictureBox4
            // 
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "Pago");
            this.pictureBox4.Location = new System.Drawing.Point(14, 28);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.TabIndex = 0;
            // 
            // pictureBox10
            // 
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox10.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox10, "Parcial");
            this.pictureBox10.Location = new System.Drawing.Point(90, 28);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(24, 24);
            this.pictureBox10.TabIndex = 1;
            // 
            // pictureBox11
            // 
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox11.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox11, "Em aberto");
            this.pictureBox11.Location = new System.Drawing.Point(166, 28);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(24, 24);
            this.pictureBox11.TabIndex = 2;
            // 
            // lblTotalPedido
            // 
            this.lblTotalPedido.Controls.Add(this.txtQtdVendas);
            this.lblTotalPedido.Controls.Add(this.label26);
            this.lblTotalPedido.Controls.Add(this.txtQtdAtendido);
            this.lblTotalPedido.Controls.Add(this.label25);
            this.lblTotalPedido.Controls.Add(this.txtQtdPedido);
            this.lblTotalPedido.Controls.Add(this.label22);
            this.lblTotalPedido.Controls.Add(this.txtTotalLucro);
            this.lblTotalPedido.Controls.Add(this.lblLucro);
            this.lblTotalPedido.Controls.Add(this.txtTotalCusto);
            this.lblTotalPedido.Controls.Add(this.lblCusto);
            this.lblTotalPedido.Controls.Add(this.txtTotalAtendido);
            this.lblTotalPedido.Controls.Add(this.label21);
            this.lblTotalPedido.Controls.Add(this.txtTotalDesconto);
            this.lblTotalPedido.Controls.Add(this.label15);
            this.lblTotalPedido.Controls.Add(this.txtTotalCredito);
            this.lblTotalPedido.Controls.Add(this.label14);
            this.lblTotalPedido.Controls.Add(this.txtTotalProdutos);
            this.lblTotalPedido.Controls.Add(this.label13);
            this.lblTotalPedido.Controls.Add(this.txtTotalPedido);
            this.lblTotalPedido.Controls.Add(this.lblTotalMovimentado);
            this.lblTotalPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalPedido.Name = "lblTotalPedido";
            this.lblTotalPedido.TabIndex = 0;
            this.lblTotalPedido.Text = "";
            // 
            // lblTotalMovimentado
            // 
            this.lblTotalMovimentado.AutoSize = true;
            this.lblTotalMovimentado.Location = new System.Drawing.Point(8, 18);
            this.lblTotalMovimentado.Name = "lblTotalMovimentado";
            this.lblTotalMovimentado.TabIndex = 0;
            this.lblTotalMovimentado.Text = "Total pedidos";
            // 
            // txtTotalPedido
            // 
            this.txtTotalPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalPedido.Location = new System.Drawing.Point(8, 34);
            this.txtTotalPedido.Name = "txtTotalPedido";
            this.txtTotalPedido.Size = new System.Drawing.Size(102, 20);
            this.txtTotalPedido.TabIndex = 1;
            this.txtTotalPedido.Text = "";
            this.txtTotalPedido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalPedido_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(118, 18);
            this.label13.Name = "label13";
            this.label13.TabIndex = 2;
            this.label13.Text = "Total produtos";
            // 
            // txtTotalProdutos
            // 
            this.txtTotalProdutos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalProdutos.Location = new System.Drawing.Point(118, 34);
            this.txtTotalProdutos.Name = "txtTotalProdutos";
            this.txtTotalProdutos.Size = new System.Drawing.Size(102, 20);
            this.txtTotalProdutos.TabIndex = 3;
            this.txtTotalProdutos.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(228, 18);
            this.label14.Name = "label14";
            this.label14.TabIndex = 4;
            this.label14.Text = "Crédito";
            // 
            // txtTotalCredito
            // 
            this.txtTotalCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCredito.Location = new System.Drawing.Point(228, 34);
            this.txtTotalCredito.Name = "txtTotalCredito";
            this.txtTotalCredito.Size = new System.Drawing.Size(102, 20);
            this.txtTotalCredito.TabIndex = 5;
            this.txtTotalCredito.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(338, 18);
            this.label15.Name = "label15";
            this.label15.TabIndex = 6;
            this.label15.Text = "Desconto";
            // 
            // txtTotalDesconto
            // 
            this.txtTotalDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalDesconto.Location = new System.Drawing.Point(338, 34);
            this.txtTotalDesconto.Name = "txtTotalDesconto";
            this.txtTotalDesconto.Size = new System.Drawing.Size(102, 20);
            this.txtTotalDesconto.TabIndex = 7;
            this.txtTotalDesconto.Text = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(448, 18);
            this.label21.Name = "label21";
            this.label21.TabIndex = 8;
            this.label21.Text = "Atendido";
            // 
            // txtTotalAtendido
            // 
            this.txtTotalAtendido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAtendido.Location = new System.Drawing.Point(448, 34);
            this.txtTotalAtendido.Name = "txtTotalAtendido";
            this.txtTotalAtendido.Size = new System.Drawing.Size(102, 20);
            this.txtTotalAtendido.TabIndex = 9;
            this.txtTotalAtendido.Text = "";
            this.txtTotalAtendido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAtendido_KeyPress);
            // 
            // lblCusto
            // 
            this.lblCusto.AutoSize = true;
            this.lblCusto.Location = new System.Drawing.Point(558, 18);
            this.lblCusto.Name = "lblCusto";
            this.lblCusto.TabIndex = 10;
            this.lblCusto.Text = "Custo";
            // 
            // txtTotalCusto
            // 
            this.txtTotalCusto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCusto.Location = new System.Drawing.Point(558, 34);
            this.txtTotalCusto.Name = "txtTotalCusto";
            this.txtTotalCusto.Size = new System.Drawing.Size(102, 20);
            this.txtTotalCusto.TabIndex = 11;
            this.txtTotalCusto.Text = "";
            this.txtTotalCusto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalCusto_KeyPress);
            // 
            // lblLucro
            // 
            this.lblLucro.AutoSize = true;
            this.lblLucro.Location = new System.Drawing.Point(668, 18);
            this.lblLucro.Name = "lblLucro";
            this.lblLucro.TabIndex = 12;
            this.lblLucro.Text = "Lucro";
            // 
            // txtTotalLucro
            // 
            this.txtTotalLucro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalLucro.Location = new System.Drawing.Point(668, 34);
            this.txtTotalLucro.Name = "txtTotalLucro";
            this.txtTotalLucro.Size = new System.Drawing.Size(102, 20);
            this.txtTotalLucro.TabIndex = 13;
            this.txtTotalLucro.Text = "";
            this.txtTotalLucro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalLucro_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(778, 18);
            this.label22.Name = "label22";
            this.label22.TabIndex = 14;
            this.label22.Text = "Qtd. pedida";
            // 
            // txtQtdPedido
            // 
            this.txtQtdPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdPedido.Location = new System.Drawing.Point(778, 34);
            this.txtQtdPedido.Name = "txtQtdPedido";
            this.txtQtdPedido.Size = new System.Drawing.Size(102, 20);
            this.txtQtdPedido.TabIndex = 15;
            this.txtQtdPedido.Text = "";
            this.txtQtdPedido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtdPedido_KeyPress);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(888, 18);
            this.label25.Name = "label25";
            this.label25.TabIndex = 16;
            this.label25.Text = "Qtd. atendida";
            // 
            // txtQtdAtendido
            // 
            this.txtQtdAtendido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdAtendido.Location = new System.Drawing.Point(888, 34);
            this.txtQtdAtendido.Name = "txtQtdAtendido";
            this.txtQtdAtendido.Size = new System.Drawing.Size(102, 20);
            this.txtQtdAtendido.TabIndex = 17;
            this.txtQtdAtendido.Text = "";
            this.txtQtdAtendido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtdAtendido_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(998, 18);
            this.label26.Name = "label26";
            this.label26.TabIndex = 18;
            this.label26.Text = "Nº de vendas";
            // 
            // txtQtdVendas
            // 
            this.txtQtdVendas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdVendas.Location = new System.Drawing.Point(998, 34);
            this.txtQtdVendas.Name = "txtQtdVendas";
            this.txtQtdVendas.Size = new System.Drawing.Size(102, 20);
            this.txtQtdVendas.TabIndex = 19;
            this.txtQtdVendas.Text = "";
            this.txtQtdVendas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtdVendas_KeyPress);
            // 
            // btNovo
            // 
            this.btNovo.UseVisualStyleBackColor = true;
            this.btNovo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNovo.Location = new System.Drawing.Point(1138, 10);
            this.btNovo.Name = "btNovo";
            this.btNovo.Size = new System.Drawing.Size(114, 32);
            this.btNovo.TabIndex = 3;
            this.btNovo.Text = "Novo";
            this.btNovo.Click += new System.EventHandler(this.btNovo_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.UseVisualStyleBackColor = true;
            this.btAlterar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAlterar.Location = new System.Drawing.Point(1138, 46);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(114, 32);
            this.btAlterar.TabIndex = 4;
            this.btAlterar.Text = "Alterar";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // btExcluir
            // 
            this.btExcluir.UseVisualStyleBackColor = true;
            this.btExcluir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExcluir.Location = new System.Drawing.Point(1138, 82);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new System.Drawing.Size(114, 32);
            this.btExcluir.TabIndex = 5;
            this.btExcluir.Text = "Excluir";
            this.btExcluir.Click += new System.EventHandler(this.btExcluir_Click);
            // 
            // btVisualizar
            // 
            this.btVisualizar.UseVisualStyleBackColor = true;
            this.btVisualizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btVisualizar.Location = new System.Drawing.Point(1138, 118);
            this.btVisualizar.Name = "btVisualizar";
            this.btVisualizar.Size = new System.Drawing.Size(114, 32);
            this.btVisualizar.TabIndex = 6;
            this.btVisualizar.Text = "Visualizar";
            this.btVisualizar.Click += new System.EventHandler(this.btVisualizar_Click);
            // 
            // btFinalizar
            // 
            this.btFinalizar.UseVisualStyleBackColor = true;
            this.btFinalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btFinalizar.Location = new System.Drawing.Point(1138, 154);
            this.btFinalizar.Name = "btFinalizar";
            this.btFinalizar.Click += new System.EventHandler(this.btFinalizar_Click);
            this.btFinalizar.Size = new System.Drawing.Size(114, 32);
            this.btFinalizar.TabIndex = 7;
            this.btFinalizar.Text = "Finalizar";
            // 
            // btEstornar
            // 
            this.btEstornar.UseVisualStyleBackColor = true;
            this.btEstornar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btEstornar.Location = new System.Drawing.Point(1138, 190);
            this.btEstornar.Name = "btEstornar";
            this.btEstornar.Click += new System.EventHandler(this.btEstornar_Click);
            this.btEstornar.Size = new System.Drawing.Size(114, 32);
            this.btEstornar.TabIndex = 8;
            this.btEstornar.Text = "Estornar";
            // 
            // btCopia
            // 
            this.btCopia.UseVisualStyleBackColor = true;
            this.btCopia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCopia.Location = new System.Drawing.Point(1138, 226);
            this.btCopia.Name = "btCopia";
            this.btCopia.Click += new System.EventHandler(this.btCopia_Click);
            this.btCopia.Size = new System.Drawing.Size(114, 32);
            this.btCopia.TabIndex = 9;
            this.btCopia.Text = "Copiar";
            // 
            // btProducao
            // 
            this.btProducao.UseVisualStyleBackColor = true;
            this.btProducao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btProducao.Location = new System.Drawing.Point(1138, 262);
            this.btProducao.Name = "btProducao";
            this.btProducao.Size = new System.Drawing.Size(114, 32);
            this.btProducao.TabIndex = 10;
            this.btProducao.Text = "Produção";
            // 
            // btSepararPedido
            // 
            this.btSepararPedido.UseVisualStyleBackColor = true;
            this.btSepararPedido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSepararPedido.Location = new System.Drawing.Point(1138, 298);
            this.btSepararPedido.Name = "btSepararPedido";
            this.btSepararPedido.Size = new System.Drawing.Size(114, 32);
            this.btSepararPedido.TabIndex = 11;
            this.btSepararPedido.Text = "Separar";
            // 
            // btGruparPedidos
            // 
            this.btGruparPedidos.UseVisualStyleBackColor = true;
            this.btGruparPedidos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btGruparPedidos.Location = new System.Drawing.Point(1138, 334);
            this.btGruparPedidos.Name = "btGruparPedidos";
            this.btGruparPedidos.Size = new System.Drawing.Size(114, 32);
            this.btGruparPedidos.TabIndex = 12;
            this.btGruparPedidos.Text = "Agrupar";
            // 
            // btGerarNFe
            // 
            this.btGerarNFe.UseVisualStyleBackColor = true;
            this.btGerarNFe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btGerarNFe.Location = new System.Drawing.Point(1138, 370);
            this.btGerarNFe.Name = "btGerarNFe";
            this.btGerarNFe.Size = new System.Drawing.Size(114, 32);
            this.btGerarNFe.TabIndex = 13;
            this.btGerarNFe.Text = "Gerar NFe";
            // 
            // btConfirmar
            // 
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btConfirmar.Location = new System.Drawing.Point(1138, 406);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Click += new System.EventHandler(this.btConfirmar_Click);
            this.btConfirmar.Size = new System.Drawing.Size(114, 32);
            this.btConfirmar.TabIndex = 14;
            this.btConfirmar.Text = "Confirmar";
            // 
            // btImprimir
            // 
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir.Location = new System.Drawing.Point(1138, 442);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(114, 32);
            this.btImprimir.TabIndex = 15;
            this.btImprimir.Text = "Imprimir";
            this.btImprimir.Click += new System.EventHandler(this.btImprimir_Click);
            // 
            // btImprimirTermicaCodBarras
            // 
            this.btImprimirTermicaCodBarras.UseVisualStyleBackColor = true;
            this.btImprimirTermicaCodBarras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimirTermicaCodBarras.Location = new System.Drawing.Point(1138, 478);
            this.btImprimirTermicaCodBarras.Name = "btImprimirTermicaCodBarras";
            this.btImprimirTermicaCodBarras.Size = new System.Drawing.Size(114, 32);
            this.btImprimirTermicaCodBarras.TabIndex = 16;
            this.btImprimirTermicaCodBarras.Text = "Romaneio";
            this.btImprimirTermicaCodBarras.Click += new System.EventHandler(this.btImprimirTermicaCodBarras_Click);
            // 
            // btExportarGrid
            // 
            this.btExportarGrid.UseVisualStyleBackColor = true;
            this.btExportarGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExportarGrid.Location = new System.Drawing.Point(1138, 514);
            this.btExportarGrid.Name = "btExportarGrid";
            this.btExportarGrid.Size = new System.Drawing.Size(114, 32);
            this.btExportarGrid.TabIndex = 17;
            this.btExportarGrid.Text = "Exportar";
            // 
            // btAnaliseGrafica
            // 
            this.btAnaliseGrafica.UseVisualStyleBackColor = true;
            this.btAnaliseGrafica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnaliseGrafica.Location = new System.Drawing.Point(1138, 550);
            this.btAnaliseGrafica.Name = "btAnaliseGrafica";
            this.btAnaliseGrafica.Size = new System.Drawing.Size(114, 32);
            this.btAnaliseGrafica.TabIndex = 18;
            this.btAnaliseGrafica.Text = "Gráficos";
            // 
            // btAtualizar
            // 
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAtualizar.Location = new System.Drawing.Point(1138, 586);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(114, 32);
            this.btAtualizar.TabIndex = 19;
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btSair
            // 
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSair.Location = new System.Drawing.Point(1138, 622);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(114, 32);
            this.btSair.TabIndex = 20;
            this.btSair.Text = "Sair";
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 708);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1260, 22);
            this.statusStrip1.TabIndex = 21;
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(40, 17);
            this.tooVersao.Text = "Versão";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // Browser_Pedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1260, 730);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btSair);
            this.Controls.Add(this.btAtualizar);
            this.Controls.Add(this.btAnaliseGrafica);
            this.Controls.Add(this.btExportarGrid);
            this.Controls.Add(this.btImprimirTermicaCodBarras);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.btConfirmar);
            this.Controls.Add(this.btGerarNFe);
            this.Controls.Add(this.btGruparPedidos);
            this.Controls.Add(this.btSepararPedido);
            this.Controls.Add(this.btProducao);
            this.Controls.Add(this.btCopia);
            this.Controls.Add(this.btEstornar);
            this.Controls.Add(this.btFinalizar);
            this.Controls.Add(this.btVisualizar);
            this.Controls.Add(this.btExcluir);
            this.Controls.Add(this.btAlterar);
            this.Controls.Add(this.btNovo);
            this.Controls.Add(this.tabRodape);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.groupBox3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Name = "Browser_Pedido";
            this.Text = "Pedido de Venda";
            this.Load += new System.EventHandler(this.Browser_Pedido_Load);
            this.Load += new System.EventHandler(this.Pedido_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidoXEstoque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutoXEstoque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridSugestaoProducao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStatusPedido)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVendaPorVendedor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.mnuGrid.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPrincipal.ResumeLayout(false);
            this.tabPedido.ResumeLayout(false);
            this.tabPedido.PerformLayout();
            this.tabPedidoxEstoque.ResumeLayout(false);
            this.tabPedidoxEstoque.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabProduzir.ResumeLayout(false);
            this.tabProduzir.PerformLayout();
            this.tabSugestaoProducao.ResumeLayout(false);
            this.tabSugestaoProducao.PerformLayout();
            this.tabAnaliseGrafica.ResumeLayout(false);
            this.tabAnaliseGrafica.PerformLayout();
            this.tabRodape.ResumeLayout(false);
            this.tabstatus.ResumeLayout(false);
            this.tabstatus.PerformLayout();
            this.tabtotais.ResumeLayout(false);
            this.tabtotais.PerformLayout();
            this.fraStatus.ResumeLayout(false);
            this.fraStatus.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.lblTotalPedido.ResumeLayout(false);
            this.lblTotalPedido.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

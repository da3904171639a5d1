/*
 * Builds the "Pedido de Venda" sales-order window. InitializeComponent creates every control and
 * suspends layout while it places them, first in a header group (order, customer, seller, credit),
 * then in a five-page tab control (products, financial, delivery/NFe, kit components,
 * purchased-products history), a totals group, the save and close buttons and a status strip. It
 * wires control events to handler methods of the same class, wraps the four grids in
 * BeginInit/EndInit, and only resumes layout once every property has been set. It must run before
 * any of the fields below are read.
 */
namespace BrasaTec
{
    partial class GerarPedido
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuGridProduto = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.grpPedido = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtDataInclusao = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtPrevisaoEntrega = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotalPrevisaoDias = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbOperacaoES = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbArmazemNovo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbTabPreco = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNumeroPedidoCompra = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCliente = new System.Windows.Forms.TextBox();
            this.cmbCliente = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblClienteBloqueado = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.cmbVendedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPercentualComissao = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtLimiteCreditoCliente = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCreditoCliente = new System.Windows.Forms.TextBox();
            this.chkUsarCredito = new System.Windows.Forms.CheckBox();
            this.chkVendaDireta = new System.Windows.Forms.CheckBox();
            this.chkMovimentaEstoque = new System.Windows.Forms.CheckBox();
            this.tabPrincipal = new System.Windows.Forms.TabControl();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCodigoProduto = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtReferencia = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbProduto = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbCor = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbTamanho = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtQtd = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtPrecoVenda = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtPercentualDesconto = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTotalItem = new System.Windows.Forms.TextBox();
            this.btAdicionarItem = new System.Windows.Forms.Button();
            this.btExcluirItem = new System.Windows.Forms.Button();
            this.GridProduto = new System.Windows.Forms.DataGridView();
            this.tabFinanceiro = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbBanco = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbFormaPagamento = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbCondicaoPagamento = new System.Windows.Forms.ComboBox();
            this.optvencimentoautomatico = new System.Windows.Forms.RadioButton();
            this.optvencimentomanual = new System.Windows.Forms.RadioButton();
            this.GridParcelas = new System.Windows.Forms.DataGridView();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDetalhesFinanceiro = new System.Windows.Forms.TextBox();
            this.tabEntrega = new System.Windows.Forms.TabPage();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbEnderecoDeEntrega = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label29 = new System.Windows.Forms.Label();
            this.cmbTipoEnvio = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbTipoDeFrete = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label31 = new System.Windows.Forms.Label();
            this.txtTransportadora = new System.Windows.Forms.TextBox();
            this.cmbTransportadora = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label32 = new System.Windows.Forms.Label();
            this.txtVolume = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtPesoLiquido = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtPesoBruto = new System.Windows.Forms.TextBox();
            this.btBuscarPesos = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.txtCodigoNFe = new System.Windows.Forms.TextBox();
            this.btVisulizarNFe = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.txtInformacaoAdicionalNFe = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtObservacao = new System.Windows.Forms.TextBox();
            this.tabKit = new System.Windows.Forms.TabPage();
            this.GridComponentes = new System.Windows.Forms.DataGridView();
            this.tabHistorico = new System.Windows.Forms.TabPage();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbBucarPor = new System.Windows.Forms.ComboBox();
            this.txtBuscarPor = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbProdutoHistorico = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btVisualizar = new System.Windows.Forms.Button();
            this.GridProdutosComprados = new System.Windows.Forms.DataGridView();
            this.grpTotais = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtQtdItens = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtTotalProdutos = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtPercentualDescontoPedido = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtTotalDesconto = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtTotalFreteN = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtTotalOutrasDespesas = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtTotalIPI = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtTotalST = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtTotalPedido = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtTotalCusto = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtLucro = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtTotalComissao = new System.Windows.Forms.TextBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btFechar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuVisualizarImagemDoProduto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecalcularImpostos = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarProdutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridParcelas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridComponentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutosComprados)).BeginInit();
            this.mnuGridProduto.SuspendLayout();
            this.grpPedido.SuspendLayout();
            this.tabPrincipal.SuspendLayout();
            this.tabProdutos.SuspendLayout();
            this.tabFinanceiro.SuspendLayout();
            this.tabEntrega.SuspendLayout();
            this.tabKit.SuspendLayout();
            this.tabHistorico.SuspendLayout();
            this.grpTotais.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuGridProduto
            // 
            this.mnuGridProduto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVisualizarImagemDoProduto,
            this.mnuRecalcularImpostos,
            this.alterarProdutoToolStripMenuItem});
            this.mnuGridProduto.Name = "mnuGridProduto";
            this.mnuGridProduto.Size = new System.Drawing.Size(240, 70);
            // 
            // grpPedido
            // 
            this.grpPedido.Controls.Add(this.chkMovimentaEstoque);
            this.grpPedido.Controls.Add(this.chkVendaDireta);
            this.grpPedido.Controls.Add(this.chkUsarCredito);
            this.grpPedido.Controls.Add(this.txtCreditoCliente);
            this.grpPedido.Controls.Add(this.label14);
            this.grpPedido.Controls.Add(this.txtLimiteCreditoCliente);
            this.grpPedido.Controls.Add(this.label13);
            this.grpPedido.Controls.Add(this.txtPercentualComissao);
            this.grpPedido.Controls.Add(this.label12);
            this.grpPedido.Controls.Add(this.cmbVendedor);
            this.grpPedido.Controls.Add(this.txtVendedor);
            this.grpPedido.Controls.Add(this.label11);
            this.grpPedido.Controls.Add(this.lblClienteBloqueado);
            this.grpPedido.Controls.Add(this.cmbCliente);
            this.grpPedido.Controls.Add(this.txtCliente);
            this.grpPedido.Controls.Add(this.label10);
            this.grpPedido.Controls.Add(this.txtNumeroPedidoCompra);
            this.grpPedido.Controls.Add(this.label9);
            this.grpPedido.Controls.Add(this.cmbTabPreco);
            this.grpPedido.Controls.Add(this.label8);
            this.grpPedido.Controls.Add(this.cmbArmazemNovo);
            this.grpPedido.Controls.Add(this.label7);
            this.grpPedido.Controls.Add(this.cmbOperacaoES);
            this.grpPedido.Controls.Add(this.label6);
            this.grpPedido.Controls.Add(this.txtStatus);
            this.grpPedido.Controls.Add(this.label5);
            this.grpPedido.Controls.Add(this.txtTotalPrevisaoDias);
            this.grpPedido.Controls.Add(this.label4);
            this.grpPedido.Controls.Add(this.dtPrevisaoEntrega);
            this.grpPedido.Controls.Add(this.label3);
            this.grpPedido.Controls.Add(this.dtDataInclusao);
            this.grpPedido.Controls.Add(this.label2);
            this.grpPedido.Controls.Add(this.txtCodigo);
            this.grpPedido.Controls.Add(this.label1);
            this.grpPedido.Location = new System.Drawing.Point(8, 4);
            this.grpPedido.Name = "grpPedido";
            this.grpPedido.Size = new System.Drawing.Size(1244, 112);
            this.grpPedido.TabIndex = 0;
            this.grpPedido.Text = "Pedido";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Nº Pedido";
            // 
            // txtCodigo
            // 
            this.txtCodigo.ReadOnly = true;
            this.txtCodigo.TabStop = false;
            this.txtCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigo.Location = new System.Drawing.Point(10, 36);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(80, 20);
            this.txtCodigo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 20);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Inclusão";
            // 
            // dtDataInclusao
            // 
            this.dtDataInclusao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDataInclusao.Location = new System.Drawing.Point(98, 36);
            this.dtDataInclusao.Name = "dtDataInclusao";
            this.dtDataInclusao.Size = new System.Drawing.Size(100, 20);
            this.dtDataInclusao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(206, 20);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Previsão Entrega";
            // 
            // dtPrevisaoEntrega
            // 
            this.dtPrevisaoEntrega.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPrevisaoEntrega.Location = new System.Drawing.Point(206, 36);
            this.dtPrevisaoEntrega.Name = "dtPrevisaoEntrega";
            this.dtPrevisaoEntrega.Size = new System.Drawing.Size(100, 20);
            this.dtPrevisaoEntrega.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(314, 20);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Prazo (dias)";
            // 
            // txtTotalPrevisaoDias
            // 
            this.txtTotalPrevisaoDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalPrevisaoDias.Location = new System.Drawing.Point(314, 36);
            this.txtTotalPrevisaoDias.Name = "txtTotalPrevisaoDias";
            this.txtTotalPrevisaoDias.Size = new System.Drawing.Size(70, 20);
            this.txtTotalPrevisaoDias.TabIndex = 7;
            this.txtTotalPrevisaoDias.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(392, 20);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Status";
            // 
            // txtStatus
            // 
            this.txtStatus.ReadOnly = true;
            this.txtStatus.TabStop = false;
            this.txtStatus.Location = new System.Drawing.Point(392, 36);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(120, 20);
            this.txtStatus.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(520, 20);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "Operação (E/S)";
            // 
            // cmbOperacaoES
            // 
            this.cmbOperacaoES.Location = new System.Drawing.Point(520, 36);
            this.cmbOperacaoES.Name = "cmbOperacaoES";
            this.cmbOperacaoES.Size = new System.Drawing.Size(250, 21);
            this.cmbOperacaoES.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(778, 20);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "Armazém";
            // 
            // cmbArmazemNovo
            // 
            this.cmbArmazemNovo.Location = new System.Drawing.Point(778, 36);
            this.cmbArmazemNovo.Name = "cmbArmazemNovo";
            this.cmbArmazemNovo.Size = new System.Drawing.Size(160, 21);
            this.cmbArmazemNovo.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(946, 20);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "Tabela de Preço";
            // 
            // cmbTabPreco
            // 
            this.cmbTabPreco.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTabPreco.FormattingEnabled = true;
            this.cmbTabPreco.Location = new System.Drawing.Point(946, 36);
            this.cmbTabPreco.Name = "cmbTabPreco";
            this.cmbTabPreco.Size = new System.Drawing.Size(140, 21);
            this.cmbTabPreco.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1094, 20);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "Pedido de Compra";
            // 
            // txtNumeroPedidoCompra
            // 
            this.txtNumeroPedidoCompra.Location = new System.Drawing.Point(1094, 36);
            this.txtNumeroPedidoCompra.Name = "txtNumeroPedidoCompra";
            this.txtNumeroPedidoCompra.Size = new System.Drawing.Size(140, 20);
            this.txtNumeroPedidoCompra.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 62);
            this.label10.Name = "label10";
            this.label10.TabIndex = 18;
            this.label10.Text = "Cliente";
            // 
            // txtCliente
            // 
            this.txtCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCliente.Location = new System.Drawing.Point(10, 78);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(80, 20);
            this.txtCliente.TabIndex = 19;
            // 
            // cmbCliente
            // 
            this.cmbCliente.Location = new System.Drawing.Point(94, 78);
            this.cmbCliente.Name = "cmbCliente";
            this.cmbCliente.Size = new System.Drawing.Size(300, 21);
            this.cmbCliente.TabIndex = 20;
            // 
            // lblClienteBloqueado
            // 
            this.lblClienteBloqueado.AutoSize = true;
            this.lblClienteBloqueado.ForeColor = System.Drawing.Color.Red;
            this.lblClienteBloqueado.Visible = false;
            this.lblClienteBloqueado.Location = new System.Drawing.Point(94, 101);
            this.lblClienteBloqueado.Name = "lblClienteBloqueado";
            this.lblClienteBloqueado.TabIndex = 21;
            this.lblClienteBloqueado.Text = "Cliente com pendência financeira";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(402, 62);
            this.label11.Name = "label11";
            this.label11.TabIndex = 22;
            this.label11.Text = "Vendedor";
            // 
            // txtVendedor
            // 
            this.txtVendedor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVendedor.Location = new System.Drawing.Point(402, 78);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(60, 20);
            this.txtVendedor.TabIndex = 23;
            // 
            // cmbVendedor
            // 
            this.cmbVendedor.Location = new System.Drawing.Point(466, 78);
            this.cmbVendedor.Name = "cmbVendedor";
            this.cmbVendedor.Size = new System.Drawing.Size(200, 21);
            this.cmbVendedor.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(674, 62);
            this.label12.Name = "label12";
            this.label12.TabIndex = 25;
            this.label12.Text = "% Comissão";
            // 
            // txtPercentualComissao
            // 
            this.txtPercentualComissao.ReadOnly = true;
            this.txtPercentualComissao.TabStop = false;
            this.txtPercentualComissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPercentualComissao.Location = new System.Drawing.Point(674, 78);
            this.txtPercentualComissao.Name = "txtPercentualComissao";
            this.txtPercentualComissao.Size = new System.Drawing.Size(70, 20);
            this.txtPercentualComissao.TabIndex = 26;
            this.txtPercentualComissao.Text = "0,00";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(752, 62);
            this.label13.Name = "label13";
            this.label13.TabIndex = 27;
            this.label13.Text = "Limite de Crédito";
            // 
            // txtLimiteCreditoCliente
            // 
            this.txtLimiteCreditoCliente.ReadOnly = true;
            this.txtLimiteCreditoCliente.TabStop = false;
            this.txtLimiteCreditoCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimiteCreditoCliente.Location = new System.Drawing.Point(752, 78);
            this.txtLimiteCreditoCliente.Name = "txtLimiteCreditoCliente";
            this.txtLimiteCreditoCliente.Size = new System.Drawing.Size(100, 20);
            this.txtLimiteCreditoCliente.TabIndex = 28;
            this.txtLimiteCreditoCliente.Text = "R$ 0,00";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(860, 62);
            this.label14.Name = "label14";
            this.label14.TabIndex = 29;
            this.label14.Text = "Crédito do Cliente";
            // 
            // txtCreditoCliente
            // 
            this.txtCreditoCliente.ReadOnly = true;
            this.txtCreditoCliente.TabStop = false;
            this.txtCreditoCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCreditoCliente.Location = new System.Drawing.Point(860, 78);
            this.txtCreditoCliente.Name = "txtCreditoCliente";
            this.txtCreditoCliente.Size = new System.Drawing.Size(100, 20);
            this.txtCreditoCliente.TabIndex = 30;
            this.txtCreditoCliente.Text = "R$ 0,00";
            // 
            // chkUsarCredito
            // 
            this.chkUsarCredito.AutoSize = true;
            this.chkUsarCredito.UseVisualStyleBackColor = true;
            this.chkUsarCredito.Location = new System.Drawing.Point(968, 80);
            this.chkUsarCredito.Name = "chkUsarCredito";
            this.chkUsarCredito.TabIndex = 31;
            this.chkUsarCredito.Text = "Usar crédito";
            // 
            // chkVendaDireta
            // 
            this.chkVendaDireta.AutoSize = true;
            this.chkVendaDireta.UseVisualStyleBackColor = true;
            this.chkVendaDireta.Location = new System.Drawing.Point(1064, 60);
            this.chkVendaDireta.Name = "chkVendaDireta";
            this.chkVendaDireta.TabIndex = 32;
            this.chkVendaDireta.Text = "Venda direta";
            // 
            // chkMovimentaEstoque
            // 
            this.chkMovimentaEstoque.AutoSize = true;
            this.chkMovimentaEstoque.UseVisualStyleBackColor = true;
            this.chkMovimentaEstoque.Location = new System.Drawing.Point(1064, 82);
            this.chkMovimentaEstoque.Name = "chkMovimentaEstoque";
            this.chkMovimentaEstoque.TabIndex = 33;
            this.chkMovimentaEstoque.Text = "Movimenta estoque";
            this.chkMovimentaEstoque.CheckedChanged += new System.EventHandler(this.chkMovimentaEstoque_CheckedChanged);
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.Controls.Add(this.tabProdutos);
            this.tabPrincipal.Controls.Add(this.tabFinanceiro);
            this.tabPrincipal.Controls.Add(this.tabEntrega);
            this.tabPrincipal.Controls.Add(this.tabKit);
            this.tabPrincipal.Controls.Add(this.tabHistorico);
            this.tabPrincipal.SelectedIndex = 0;
            this.tabPrincipal.Location = new System.Drawing.Point(8, 120);
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.Size = new System.Drawing.Size(1244, 470);
            this.tabPrincipal.TabIndex = 1;
            this.tabPrincipal.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.GridProduto);
            this.tabProdutos.Controls.Add(this.btExcluirItem);
            this.tabProdutos.Controls.Add(this.btAdicionarItem);
            this.tabProdutos.Controls.Add(this.txtTotalItem);
            this.tabProdutos.Controls.Add(this.label23);
            this.tabProdutos.Controls.Add(this.txtPercentualDesconto);
            this.tabProdutos.Controls.Add(this.label22);
            this.tabProdutos.Controls.Add(this.txtPrecoVenda);
            this.tabProdutos.Controls.Add(this.label21);
            this.tabProdutos.Controls.Add(this.txtQtd);
            this.tabProdutos.Controls.Add(this.label20);
            this.tabProdutos.Controls.Add(this.cmbTamanho);
            this.tabProdutos.Controls.Add(this.label19);
            this.tabProdutos.Controls.Add(this.cmbCor);
            this.tabProdutos.Controls.Add(this.label18);
            this.tabProdutos.Controls.Add(this.cmbProduto);
            this.tabProdutos.Controls.Add(this.label17);
            this.tabProdutos.Controls.Add(this.txtReferencia);
            this.tabProdutos.Controls.Add(this.label16);
            this.tabProdutos.Controls.Add(this.txtCodigoProduto);
            this.tabProdutos.Controls.Add(this.label15);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Size = new System.Drawing.Size(1236, 444);
            this.tabProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutos.UseVisualStyleBackColor = true;
            this.tabProdutos.Text = "Produtos";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 6);
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            this.label15.Text = "Código";
            // 
            // txtCodigoProduto
            // 
            this.txtCodigoProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoProduto.Location = new System.Drawing.Point(6, 22);
            this.txtCodigoProduto.Name = "txtCodigoProduto";
            this.txtCodigoProduto.Size = new System.Drawing.Size(70, 20);
            this.txtCodigoProduto.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(80, 6);
            this.label16.Name = "label16";
            this.label16.TabIndex = 2;
            this.label16.Text = "Referência";
            // 
            // txtReferencia
            // 
            this.txtReferencia.Location = new System.Drawing.Point(80, 22);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(100, 20);
            this.txtReferencia.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(184, 6);
            this.label17.Name = "label17";
            this.label17.TabIndex = 4;
            this.label17.Text = "Produto (nome + Enter para buscar)";
            // 
            // cmbProduto
            // 
            this.cmbProduto.Location = new System.Drawing.Point(184, 22);
            this.cmbProduto.Name = "cmbProduto";
            this.cmbProduto.Size = new System.Drawing.Size(280, 21);
            this.cmbProduto.TabIndex = 5;
            this.cmbProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProduto_KeyPress);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(468, 6);
            this.label18.Name = "label18";
            this.label18.TabIndex = 6;
            this.label18.Text = "Cor";
            // 
            // cmbCor
            // 
            this.cmbCor.FormattingEnabled = true;
            this.cmbCor.Location = new System.Drawing.Point(468, 22);
            this.cmbCor.Name = "cmbCor";
            this.cmbCor.Size = new System.Drawing.Size(110, 21);
            this.cmbCor.TabIndex = 7;
            this.cmbCor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbCor_KeyDown);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(582, 6);
            this.label19.Name = "label19";
            this.label19.TabIndex = 8;
            this.label19.Text = "Tamanho";
            // 
            // cmbTamanho
            // 
            this.cmbTamanho.FormattingEnabled = true;
            this.cmbTamanho.Location = new System.Drawing.Point(582, 22);
            this.cmbTamanho.Name = "cmbTamanho";
            this.cmbTamanho.Size = new System.Drawing.Size(80, 21);
            this.cmbTamanho.TabIndex = 9;
            this.cmbTamanho.SelectedValueChanged += new System.EventHandler(this.cmbTamanho_SelectedValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(666, 6);
            this.label20.Name = "label20";
            this.label20.TabIndex = 10;
            this.label20.Text = "Qtd.";
            // 
            // txtQtd
            // 
            this.txtQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtd.Location = new System.Drawing.Point(666, 22);
            this.txtQtd.Name = "txtQtd";
            this.txtQtd.Size = new System.Drawing.Size(60, 20);
            this.txtQtd.TabIndex = 11;
            this.txtQtd.Text = "1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(730, 6);
            this.label21.Name = "label21";
            this.label21.TabIndex = 12;
            this.label21.Text = "Preço";
            // 
            // txtPrecoVenda
            // 
            this.txtPrecoVenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecoVenda.Location = new System.Drawing.Point(730, 22);
            this.txtPrecoVenda.Name = "txtPrecoVenda";
            this.txtPrecoVenda.Size = new System.Drawing.Size(90, 20);
            this.txtPrecoVenda.TabIndex = 13;
            this.txtPrecoVenda.Text = "R$ 0,00";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(824, 6);
            this.label22.Name = "label22";
            this.label22.TabIndex = 14;
            this.label22.Text = "% Desc.";
            // 
            // txtPercentualDesconto
            // 
            this.txtPercentualDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPercentualDesconto.Location = new System.Drawing.Point(824, 22);
            this.txtPercentualDesconto.Name = "txtPercentualDesconto";
            this.txtPercentualDesconto.Size = new System.Drawing.Size(60, 20);
            this.txtPercentualDesconto.TabIndex = 15;
            this.txtPercentualDesconto.Text = "0,00";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(888, 6);
            this.label23.Name = "label23";
            this.label23.TabIndex = 16;
            this.label23.Text = "Total";
            // 
            // txtTotalItem
            // 
            this.txtTotalItem.ReadOnly = true;
            this.txtTotalItem.TabStop = false;
            this.txtTotalItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalItem.Location = new System.Drawing.Point(888, 22);
            this.txtTotalItem.Name = "txtTotalItem";
            this.txtTotalItem.Size = new System.Drawing.Size(100, 20);
            this.txtTotalItem.TabIndex = 17;
            this.txtTotalItem.Text = "R$ 0,00";
            // 
            // btAdicionarItem
            // 
            this.btAdicionarItem.UseVisualStyleBackColor = true;
            this.btAdicionarItem.Location = new System.Drawing.Point(994, 19);
            this.btAdicionarItem.Name = "btAdicionarItem";
            this.btAdicionarItem.Size = new System.Drawing.Size(110, 26);
            this.btAdicionarItem.TabIndex = 18;
            this.btAdicionarItem.Text = "Adicionar";
            this.btAdicionarItem.Click += new System.EventHandler(this.btAdicionarItem_Click);
            // 
            // btExcluirItem
            // 
            this.btExcluirItem.UseVisualStyleBackColor = true;
            this.btExcluirItem.Location = new System.Drawing.Point(1110, 19);
            this.btExcluirItem.Name = "btExcluirItem";
            this.btExcluirItem.Size = new System.Drawing.Size(110, 26);
            this.btExcluirItem.TabIndex = 19;
            this.btExcluirItem.Text = "Excluir item";
            this.btExcluirItem.Click += new System.EventHandler(this.btExcluirItem_Click);
            // 
            // GridProduto
            // 
            this.GridProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridProduto.ContextMenuStrip = this.mnuGridProduto;
            this.GridProduto.Location = new System.Drawing.Point(6, 50);
            this.GridProduto.Name = "GridProduto";
            this.GridProduto.Size = new System.Drawing.Size(1224, 388);
            this.GridProduto.TabIndex = 20;
            this.GridProduto.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridProduto_CellClick);
            this.GridProduto.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridProduto_CellContentClick_1);
            this.GridProduto.SelectionChanged += new System.EventHandler(this.GridProduto_SelectionChanged);
            this.GridProduto.Click += new System.EventHandler(this.GridProduto_Click);
            // 
            // tabFinanceiro
            // 
            this.tabFinanceiro.Controls.Add(this.txtDetalhesFinanceiro);
            this.tabFinanceiro.Controls.Add(this.label27);
            this.tabFinanceiro.Controls.Add(this.GridParcelas);
            this.tabFinanceiro.Controls.Add(this.optvencimentomanual);
            this.tabFinanceiro.Controls.Add(this.optvencimentoautomatico);
            this.tabFinanceiro.Controls.Add(this.cmbCondicaoPagamento);
            this.tabFinanceiro.Controls.Add(this.label26);
            this.tabFinanceiro.Controls.Add(this.cmbFormaPagamento);
            this.tabFinanceiro.Controls.Add(this.label25);
            this.tabFinanceiro.Controls.Add(this.cmbBanco);
            this.tabFinanceiro.Controls.Add(this.label24);
            this.tabFinanceiro.Location = new System.Drawing.Point(4, 22);
            this.tabFinanceiro.Name = "tabFinanceiro";
            this.tabFinanceiro.Size = new System.Drawing.Size(1236, 444);
            this.tabFinanceiro.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinanceiro.UseVisualStyleBackColor = true;
            this.tabFinanceiro.Text = "Financeiro";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 6);
            this.label24.Name = "label24";
            this.label24.TabIndex = 0;
            this.label24.Text = "Banco";
            // 
            // cmbBanco
            // 
            this.cmbBanco.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBanco.FormattingEnabled = true;
            this.cmbBanco.Location = new System.Drawing.Point(6, 22);
            this.cmbBanco.Name = "cmbBanco";
            this.cmbBanco.Size = new System.Drawing.Size(200, 21);
            this.cmbBanco.TabIndex = 1;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(214, 6);
            this.label25.Name = "label25";
            this.label25.TabIndex = 2;
            this.label25.Text = "Forma de Pagamento";
            // 
            // cmbFormaPagamento
            // 
            this.cmbFormaPagamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormaPagamento.FormattingEnabled = true;
            this.cmbFormaPagamento.Location = new System.Drawing.Point(214, 22);
            this.cmbFormaPagamento.Name = "cmbFormaPagamento";
            this.cmbFormaPagamento.Size = new System.Drawing.Size(200, 21);
            this.cmbFormaPagamento.TabIndex = 3;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(422, 6);
            this.label26.Name = "label26";
            this.label26.TabIndex = 4;
            this.label26.Text = "Condição de Pagamento";
            // 
            // cmbCondicaoPagamento
            // 
            this.cmbCondicaoPagamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCondicaoPagamento.FormattingEnabled = true;
            this.cmbCondicaoPagamento.Location = new System.Drawing.Point(422, 22);
            this.cmbCondicaoPagamento.Name = "cmbCondicaoPagamento";
            this.cmbCondicaoPagamento.Size = new System.Drawing.Size(200, 21);
            this.cmbCondicaoPagamento.TabIndex = 5;
            // 
            // optvencimentoautomatico
            // 
            this.optvencimentoautomatico.AutoSize = true;
            this.optvencimentoautomatico.Checked = true;
            this.optvencimentoautomatico.TabStop = true;
            this.optvencimentoautomatico.UseVisualStyleBackColor = true;
            this.optvencimentoautomatico.Location = new System.Drawing.Point(640, 10);
            this.optvencimentoautomatico.Name = "optvencimentoautomatico";
            this.optvencimentoautomatico.TabIndex = 6;
            this.optvencimentoautomatico.Text = "Vencimentos pela condição";
            // 
            // optvencimentomanual
            // 
            this.optvencimentomanual.AutoSize = true;
            this.optvencimentomanual.UseVisualStyleBackColor = true;
            this.optvencimentomanual.Location = new System.Drawing.Point(640, 30);
            this.optvencimentomanual.Name = "optvencimentomanual";
            this.optvencimentomanual.TabIndex = 7;
            this.optvencimentomanual.Text = "Vencimentos manuais";
            // 
            // GridParcelas
            // 
            this.GridParcelas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridParcelas.Location = new System.Drawing.Point(6, 52);
            this.GridParcelas.Name = "GridParcelas";
            this.GridParcelas.Size = new System.Drawing.Size(616, 386);
            this.GridParcelas.TabIndex = 8;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(630, 52);
            this.label27.Name = "label27";
            this.label27.TabIndex = 9;
            this.label27.Text = "Detalhes financeiros";
            // 
            // txtDetalhesFinanceiro
            // 
            this.txtDetalhesFinanceiro.Multiline = true;
            this.txtDetalhesFinanceiro.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetalhesFinanceiro.Location = new System.Drawing.Point(630, 68);
            this.txtDetalhesFinanceiro.Name = "txtDetalhesFinanceiro";
            this.txtDetalhesFinanceiro.Size = new System.Drawing.Size(600, 370);
            this.txtDetalhesFinanceiro.TabIndex = 10;
            // 
            // tabEntrega
            // 
            this.tabEntrega.Controls.Add(this.txtObservacao);
            this.tabEntrega.Controls.Add(this.label37);
            this.tabEntrega.Controls.Add(this.txtInformacaoAdicionalNFe);
            this.tabEntrega.Controls.Add(this.label36);
            this.tabEntrega.Controls.Add(this.btVisulizarNFe);
            this.tabEntrega.Controls.Add(this.txtCodigoNFe);
            this.tabEntrega.Controls.Add(this.label35);
            this.tabEntrega.Controls.Add(this.btBuscarPesos);
            this.tabEntrega.Controls.Add(this.txtPesoBruto);
            this.tabEntrega.Controls.Add(this.label34);
            this.tabEntrega.Controls.Add(this.txtPesoLiquido);
            this.tabEntrega.Controls.Add(this.label33);
            this.tabEntrega.Controls.Add(this.txtVolume);
            this.tabEntrega.Controls.Add(this.label32);
            this.tabEntrega.Controls.Add(this.cmbTransportadora);
            this.tabEntrega.Controls.Add(this.txtTransportadora);
            this.tabEntrega.Controls.Add(this.label31);
            this.tabEntrega.Controls.Add(this.cmbTipoDeFrete);
            this.tabEntrega.Controls.Add(this.label30);
            this.tabEntrega.Controls.Add(this.cmbTipoEnvio);
            this.tabEntrega.Controls.Add(this.label29);
            this.tabEntrega.Controls.Add(this.cmbEnderecoDeEntrega);
            this.tabEntrega.Controls.Add(this.label28);
            this.tabEntrega.Location = new System.Drawing.Point(4, 22);
            this.tabEntrega.Name = "tabEntrega";
            this.tabEntrega.Size = new System.Drawing.Size(1236, 444);
            this.tabEntrega.Padding = new System.Windows.Forms.Padding(3);
            this.tabEntrega.UseVisualStyleBackColor = true;
            this.tabEntrega.Text = "Entrega \\ NFe";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 6);
            this.label28.Name = "label28";
            this.label28.TabIndex = 0;
            this.label28.Text = "Endereço de Entrega";
            // 
            // cmbEnderecoDeEntrega
            // 
            this.cmbEnderecoDeEntrega.Location = new System.Drawing.Point(6, 22);
            this.cmbEnderecoDeEntrega.Name = "cmbEnderecoDeEntrega";
            this.cmbEnderecoDeEntrega.Size = new System.Drawing.Size(500, 21);
            this.cmbEnderecoDeEntrega.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(514, 6);
            this.label29.Name = "label29";
            this.label29.TabIndex = 2;
            this.label29.Text = "Tipo de Envio";
            // 
            // cmbTipoEnvio
            // 
            this.cmbTipoEnvio.FormattingEnabled = true;
            this.cmbTipoEnvio.Location = new System.Drawing.Point(514, 22);
            this.cmbTipoEnvio.Name = "cmbTipoEnvio";
            this.cmbTipoEnvio.Size = new System.Drawing.Size(180, 21);
            this.cmbTipoEnvio.TabIndex = 3;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(702, 6);
            this.label30.Name = "label30";
            this.label30.TabIndex = 4;
            this.label30.Text = "Tipo de Frete";
            // 
            // cmbTipoDeFrete
            // 
            this.cmbTipoDeFrete.Location = new System.Drawing.Point(702, 22);
            this.cmbTipoDeFrete.Name = "cmbTipoDeFrete";
            this.cmbTipoDeFrete.Size = new System.Drawing.Size(200, 21);
            this.cmbTipoDeFrete.TabIndex = 5;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 50);
            this.label31.Name = "label31";
            this.label31.TabIndex = 6;
            this.label31.Text = "Transportadora";
            // 
            // txtTransportadora
            // 
            this.txtTransportadora.ReadOnly = true;
            this.txtTransportadora.TabStop = false;
            this.txtTransportadora.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTransportadora.Location = new System.Drawing.Point(6, 66);
            this.txtTransportadora.Name = "txtTransportadora";
            this.txtTransportadora.Size = new System.Drawing.Size(70, 20);
            this.txtTransportadora.TabIndex = 7;
            // 
            // cmbTransportadora
            // 
            this.cmbTransportadora.Location = new System.Drawing.Point(80, 66);
            this.cmbTransportadora.Name = "cmbTransportadora";
            this.cmbTransportadora.Size = new System.Drawing.Size(426, 21);
            this.cmbTransportadora.TabIndex = 8;
            this.cmbTransportadora.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.cmbTransportadora_RowSelected);
            this.cmbTransportadora.AfterDropDown += new System.EventHandler(this.cmbTransportadora_AfterDropDown);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(514, 50);
            this.label32.Name = "label32";
            this.label32.TabIndex = 9;
            this.label32.Text = "Volumes";
            // 
            // txtVolume
            // 
            this.txtVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolume.Location = new System.Drawing.Point(514, 66);
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Size = new System.Drawing.Size(70, 20);
            this.txtVolume.TabIndex = 10;
            this.txtVolume.Text = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(592, 50);
            this.label33.Name = "label33";
            this.label33.TabIndex = 11;
            this.label33.Text = "Peso Líquido";
            // 
            // txtPesoLiquido
            // 
            this.txtPesoLiquido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPesoLiquido.Location = new System.Drawing.Point(592, 66);
            this.txtPesoLiquido.Name = "txtPesoLiquido";
            this.txtPesoLiquido.Size = new System.Drawing.Size(90, 20);
            this.txtPesoLiquido.TabIndex = 12;
            this.txtPesoLiquido.Text = "0,00";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(690, 50);
            this.label34.Name = "label34";
            this.label34.TabIndex = 13;
            this.label34.Text = "Peso Bruto";
            // 
            // txtPesoBruto
            // 
            this.txtPesoBruto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPesoBruto.Location = new System.Drawing.Point(690, 66);
            this.txtPesoBruto.Name = "txtPesoBruto";
            this.txtPesoBruto.Size = new System.Drawing.Size(90, 20);
            this.txtPesoBruto.TabIndex = 14;
            this.txtPesoBruto.Text = "0,00";
            // 
            // btBuscarPesos
            // 
            this.btBuscarPesos.UseVisualStyleBackColor = true;
            this.btBuscarPesos.Location = new System.Drawing.Point(788, 63);
            this.btBuscarPesos.Name = "btBuscarPesos";
            this.btBuscarPesos.Size = new System.Drawing.Size(114, 26);
            this.btBuscarPesos.TabIndex = 15;
            this.btBuscarPesos.Text = "Calcular pesos";
            this.btBuscarPesos.Click += new System.EventHandler(this.btBuscarPesos_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(910, 50);
            this.label35.Name = "label35";
            this.label35.TabIndex = 16;
            this.label35.Text = "NFe";
            // 
            // txtCodigoNFe
            // 
            this.txtCodigoNFe.ReadOnly = true;
            this.txtCodigoNFe.TabStop = false;
            this.txtCodigoNFe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoNFe.Location = new System.Drawing.Point(910, 66);
            this.txtCodigoNFe.Name = "txtCodigoNFe";
            this.txtCodigoNFe.Size = new System.Drawing.Size(100, 20);
            this.txtCodigoNFe.TabIndex = 17;
            // 
            // btVisulizarNFe
            // 
            this.btVisulizarNFe.UseVisualStyleBackColor = true;
            this.btVisulizarNFe.Location = new System.Drawing.Point(1014, 63);
            this.btVisulizarNFe.Name = "btVisulizarNFe";
            this.btVisulizarNFe.Size = new System.Drawing.Size(120, 26);
            this.btVisulizarNFe.TabIndex = 18;
            this.btVisulizarNFe.Text = "Visualizar NFe";
            this.btVisulizarNFe.Click += new System.EventHandler(this.btVisulizarNFe_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 96);
            this.label36.Name = "label36";
            this.label36.TabIndex = 19;
            this.label36.Text = "Informação adicional da NFe";
            // 
            // txtInformacaoAdicionalNFe
            // 
            this.txtInformacaoAdicionalNFe.Multiline = true;
            this.txtInformacaoAdicionalNFe.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInformacaoAdicionalNFe.Location = new System.Drawing.Point(6, 112);
            this.txtInformacaoAdicionalNFe.Name = "txtInformacaoAdicionalNFe";
            this.txtInformacaoAdicionalNFe.Size = new System.Drawing.Size(600, 320);
            this.txtInformacaoAdicionalNFe.TabIndex = 20;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(614, 96);
            this.label37.Name = "label37";
            this.label37.TabIndex = 21;
            this.label37.Text = "Observação";
            // 
            // txtObservacao
            // 
            this.txtObservacao.Multiline = true;
            this.txtObservacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtObservacao.Location = new System.Drawing.Point(614, 112);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(616, 320);
            this.txtObservacao.TabIndex = 22;
            this.txtObservacao.TextChanged += new System.EventHandler(this.txtObservacao_TextChanged);
            // 
            // tabKit
            // 
            this.tabKit.Controls.Add(this.GridComponentes);
            this.tabKit.Location = new System.Drawing.Point(4, 22);
            this.tabKit.Name = "tabKit";
            this.tabKit.Size = new System.Drawing.Size(1236, 444);
            this.tabKit.Padding = new System.Windows.Forms.Padding(3);
            this.tabKit.UseVisualStyleBackColor = true;
            this.tabKit.Text = "Componentes do Kit";
            // 
            // GridComponentes
            // 
            this.GridComponentes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridComponentes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridComponentes.Name = "GridComponentes";
            this.GridComponentes.TabIndex = 0;
            this.GridComponentes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridComponentes_CellContentClick);
            // 
            // tabHistorico
            // 
            this.tabHistorico.Controls.Add(this.GridProdutosComprados);
            this.tabHistorico.Controls.Add(this.btVisualizar);
            this.tabHistorico.Controls.Add(this.cmbProdutoHistorico);
            this.tabHistorico.Controls.Add(this.label39);
            this.tabHistorico.Controls.Add(this.txtBuscarPor);
            this.tabHistorico.Controls.Add(this.cmbBucarPor);
            this.tabHistorico.Controls.Add(this.label38);
            this.tabHistorico.Location = new System.Drawing.Point(4, 22);
            this.tabHistorico.Name = "tabHistorico";
            this.tabHistorico.Size = new System.Drawing.Size(1236, 444);
            this.tabHistorico.Padding = new System.Windows.Forms.Padding(3);
            this.tabHistorico.UseVisualStyleBackColor = true;
            this.tabHistorico.Text = "Produtos Comprados";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 6);
            this.label38.Name = "label38";
            this.label38.TabIndex = 0;
            this.label38.Text = "Buscar por";
            // 
            // cmbBucarPor
            // 
            this.cmbBucarPor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBucarPor.FormattingEnabled = true;
            this.cmbBucarPor.Items.AddRange(new object[] {
            "Referência",
            "Ean",
            "Ref. Sku",
            "Código Produto",
            "Código SKU"});
            this.cmbBucarPor.Location = new System.Drawing.Point(6, 22);
            this.cmbBucarPor.Name = "cmbBucarPor";
            this.cmbBucarPor.Size = new System.Drawing.Size(130, 21);
            this.cmbBucarPor.TabIndex = 1;
            // 
            // txtBuscarPor
            // 
            this.txtBuscarPor.Location = new System.Drawing.Point(140, 22);
            this.txtBuscarPor.Name = "txtBuscarPor";
            this.txtBuscarPor.Size = new System.Drawing.Size(160, 20);
            this.txtBuscarPor.TabIndex = 2;
            this.txtBuscarPor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBuscarPor_KeyPress);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(308, 6);
            this.label39.Name = "label39";
            this.label39.TabIndex = 3;
            this.label39.Text = "Produto";
            // 
            // cmbProdutoHistorico
            // 
            this.cmbProdutoHistorico.Location = new System.Drawing.Point(308, 22);
            this.cmbProdutoHistorico.Name = "cmbProdutoHistorico";
            this.cmbProdutoHistorico.Size = new System.Drawing.Size(380, 21);
            this.cmbProdutoHistorico.TabIndex = 4;
            this.cmbProdutoHistorico.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProdutoHistorico_KeyPress);
            this.cmbProdutoHistorico.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.cmbProdutoHistorico_RowSelected);
            this.cmbProdutoHistorico.AfterDropDown += new System.EventHandler(this.cmbProdutoHistorico_AfterDropDown);
            this.cmbProdutoHistorico.Click += new System.EventHandler(this.cmbProdutoHistorico_Click);
            this.cmbProdutoHistorico.Validated += new System.EventHandler(this.cmbProdutoHistorico_Validated);
            // 
            // btVisualizar
            // 
            this.btVisualizar.UseVisualStyleBackColor = true;
            this.btVisualizar.Location = new System.Drawing.Point(696, 19);
            this.btVisualizar.Name = "btVisualizar";
            this.btVisualizar.Size = new System.Drawing.Size(130, 26);
            this.btVisualizar.TabIndex = 5;
            this.btVisualizar.Text = "Visualizar pedido";
            this.btVisualizar.Click += new System.EventHandler(this.btVisualizar_Click);
            // 
            // GridProdutosComprados
            // 
            this.GridProdutosComprados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridProdutosComprados.Location = new System.Drawing.Point(6, 50);
            this.GridProdutosComprados.Name = "GridProdutosComprados";
            this.GridProdutosComprados.Size = new System.Drawing.Size(1224, 388);
            this.GridProdutosComprados.TabIndex = 6;
            // 
            // grpTotais
            // 
            this.grpTotais.Controls.Add(this.txtTotalComissao);
            this.grpTotais.Controls.Add(this.label51);
            this.grpTotais.Controls.Add(this.txtLucro);
            this.grpTotais.Controls.Add(this.label50);
            this.grpTotais.Controls.Add(this.txtTotalCusto);
            this.grpTotais.Controls.Add(this.label49);
            this.grpTotais.Controls.Add(this.txtTotalPedido);
            this.grpTotais.Controls.Add(this.label48);
            this.grpTotais.Controls.Add(this.txtTotalST);
            this.grpTotais.Controls.Add(this.label47);
            this.grpTotais.Controls.Add(this.txtTotalIPI);
            this.grpTotais.Controls.Add(this.label46);
            this.grpTotais.Controls.Add(this.txtTotalOutrasDespesas);
            this.grpTotais.Controls.Add(this.label45);
            this.grpTotais.Controls.Add(this.txtTotalFreteN);
            this.grpTotais.Controls.Add(this.label44);
            this.grpTotais.Controls.Add(this.txtTotalDesconto);
            this.grpTotais.Controls.Add(this.label43);
            this.grpTotais.Controls.Add(this.txtPercentualDescontoPedido);
            this.grpTotais.Controls.Add(this.label42);
            this.grpTotais.Controls.Add(this.txtTotalProdutos);
            this.grpTotais.Controls.Add(this.label41);
            this.grpTotais.Controls.Add(this.txtQtdItens);
            this.grpTotais.Controls.Add(this.label40);
            this.grpTotais.Location = new System.Drawing.Point(8, 594);
            this.grpTotais.Name = "grpTotais";
            this.grpTotais.Size = new System.Drawing.Size(1244, 70);
            this.grpTotais.TabIndex = 2;
            this.grpTotais.Text = "Totais";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 20);
            this.label40.Name = "label40";
            this.label40.TabIndex = 0;
            this.label40.Text = "Qtd. Itens";
            // 
            // txtQtdItens
            // 
            this.txtQtdItens.ReadOnly = true;
            this.txtQtdItens.TabStop = false;
            this.txtQtdItens.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdItens.Location = new System.Drawing.Point(10, 36);
            this.txtQtdItens.Name = "txtQtdItens";
            this.txtQtdItens.Size = new System.Drawing.Size(96, 20);
            this.txtQtdItens.TabIndex = 1;
            this.txtQtdItens.Text = "0";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(112, 20);
            this.label41.Name = "label41";
            this.label41.TabIndex = 2;
            this.label41.Text = "Produtos";
            // 
            // txtTotalProdutos
            // 
            this.txtTotalProdutos.ReadOnly = true;
            this.txtTotalProdutos.TabStop = false;
            this.txtTotalProdutos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalProdutos.Location = new System.Drawing.Point(112, 36);
            this.txtTotalProdutos.Name = "txtTotalProdutos";
            this.txtTotalProdutos.Size = new System.Drawing.Size(96, 20);
            this.txtTotalProdutos.TabIndex = 3;
            this.txtTotalProdutos.Text = "R$ 0,00";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(214, 20);
            this.label42.Name = "label42";
            this.label42.TabIndex = 4;
            this.label42.Text = "% Desc. Pedido";
            // 
            // txtPercentualDescontoPedido
            // 
            this.txtPercentualDescontoPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPercentualDescontoPedido.Location = new System.Drawing.Point(214, 36);
            this.txtPercentualDescontoPedido.Name = "txtPercentualDescontoPedido";
            this.txtPercentualDescontoPedido.Size = new System.Drawing.Size(96, 20);
            this.txtPercentualDescontoPedido.TabIndex = 5;
            this.txtPercentualDescontoPedido.Text = "0,00";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(316, 20);
            this.label43.Name = "label43";
            this.label43.TabIndex = 6;
            this.label43.Text = "Desconto";
            // 
            // txtTotalDesconto
            // 
            this.txtTotalDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalDesconto.Location = new System.Drawing.Point(316, 36);
            this.txtTotalDesconto.Name = "txtTotalDesconto";
            this.txtTotalDesconto.Size = new System.Drawing.Size(96, 20);
            this.txtTotalDesconto.TabIndex = 7;
            this.txtTotalDesconto.Text = "R$ 0,00";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(418, 20);
            this.label44.Name = "label44";
            this.label44.TabIndex = 8;
            this.label44.Text = "Frete";
            // 
            // txtTotalFreteN
            // 
            this.txtTotalFreteN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalFreteN.Location = new System.Drawing.Point(418, 36);
            this.txtTotalFreteN.Name = "txtTotalFreteN";
            this.txtTotalFreteN.Size = new System.Drawing.Size(96, 20);
            this.txtTotalFreteN.TabIndex = 9;
            this.txtTotalFreteN.Text = "R$ 0,00";
            this.txtTotalFreteN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalFreteN_KeyPress);
            this.txtTotalFreteN.Validating += new System.ComponentModel.CancelEventHandler(this.txtTotalFreteN_Validating);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(520, 20);
            this.label45.Name = "label45";
            this.label45.TabIndex = 10;
            this.label45.Text = "Outras Despesas";
            // 
            // txtTotalOutrasDespesas
            // 
            this.txtTotalOutrasDespesas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalOutrasDespesas.Location = new System.Drawing.Point(520, 36);
            this.txtTotalOutrasDespesas.Name = "txtTotalOutrasDespesas";
            this.txtTotalOutrasDespesas.Size = new System.Drawing.Size(96, 20);
            this.txtTotalOutrasDespesas.TabIndex = 11;
            this.txtTotalOutrasDespesas.Text = "R$ 0,00";
            this.txtTotalOutrasDespesas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalOutrasDespesas_KeyPress);
            this.txtTotalOutrasDespesas.Validating += new System.ComponentModel.CancelEventHandler(this.txtTotalOutrasDespesas_Validating);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(622, 20);
            this.label46.Name = "label46";
            this.label46.TabIndex = 12;
            this.label46.Text = "IPI";
            // 
            // txtTotalIPI
            // 
            this.txtTotalIPI.ReadOnly = true;
            this.txtTotalIPI.TabStop = false;
            this.txtTotalIPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalIPI.Location = new System.Drawing.Point(622, 36);
            this.txtTotalIPI.Name = "txtTotalIPI";
            this.txtTotalIPI.Size = new System.Drawing.Size(96, 20);
            this.txtTotalIPI.TabIndex = 13;
            this.txtTotalIPI.Text = "R$ 0,00";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(724, 20);
            this.label47.Name = "label47";
            this.label47.TabIndex = 14;
            this.label47.Text = "ICMS ST";
            // 
            // txtTotalST
            // 
            this.txtTotalST.ReadOnly = true;
            this.txtTotalST.TabStop = false;
            this.txtTotalST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalST.Location = new System.Drawing.Point(724, 36);
            this.txtTotalST.Name = "txtTotalST";
            this.txtTotalST.Size = new System.Drawing.Size(96, 20);
            this.txtTotalST.TabIndex = 15;
            this.txtTotalST.Text = "R$ 0,00";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(826, 20);
            this.label48.Name = "label48";
            this.label48.TabIndex = 16;
            this.label48.Text = "Total do Pedido";
            // 
            // txtTotalPedido
            // 
            this.txtTotalPedido.ReadOnly = true;
            this.txtTotalPedido.TabStop = false;
            this.txtTotalPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalPedido.Location = new System.Drawing.Point(826, 36);
            this.txtTotalPedido.Name = "txtTotalPedido";
            this.txtTotalPedido.Size = new System.Drawing.Size(96, 20);
            this.txtTotalPedido.TabIndex = 17;
            this.txtTotalPedido.Text = "R$ 0,00";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(928, 20);
            this.label49.Name = "label49";
            this.label49.TabIndex = 18;
            this.label49.Text = "Custo";
            // 
            // txtTotalCusto
            // 
            this.txtTotalCusto.ReadOnly = true;
            this.txtTotalCusto.TabStop = false;
            this.txtTotalCusto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCusto.Location = new System.Drawing.Point(928, 36);
            this.txtTotalCusto.Name = "txtTotalCusto";
            this.txtTotalCusto.Size = new System.Drawing.Size(96, 20);
            this.txtTotalCusto.TabIndex = 19;
            this.txtTotalCusto.Text = "R$ 0,00";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(1030, 20);
            this.label50.Name = "label50";
            this.label50.TabIndex = 20;
            this.label50.Text = "Lucro";
            // 
            // txtLucro
            // 
            this.txtLucro.ReadOnly = true;
            this.txtLucro.TabStop = false;
            this.txtLucro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLucro.Location = new System.Drawing.Point(1030, 36);
            this.txtLucro.Name = "txtLucro";
            this.txtLucro.Size = new System.Drawing.Size(96, 20);
            this.txtLucro.TabIndex = 21;
            this.txtLucro.Text = "R$ 0,00";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(1132, 20);
            this.label51.Name = "label51";
            this.label51.TabIndex = 22;
            this.label51.Text = "Comissão";
            // 
            // txtTotalComissao
            // 
            this.txtTotalComissao.ReadOnly = true;
            this.txtTotalComissao.TabStop = false;
            this.txtTotalComissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalComissao.Location = new System.Drawing.Point(1132, 36);
            this.txtTotalComissao.Name = "txtTotalComissao";
            this.txtTotalComissao.Size = new System.Drawing.Size(96, 20);
            this.txtTotalComissao.TabIndex = 23;
            this.txtTotalComissao.Text = "R$ 0,00";
            // 
            // btSalvar
            // 
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Location = new System.Drawing.Point(1026, 670);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(110, 30);
            this.btSalvar.TabIndex = 3;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btFechar
            // 
            this.btFechar.UseVisualStyleBackColor = true;
            this.btFechar.Location = new System.Drawing.Point(1142, 670);
            this.btFechar.Name = "btFechar";
            this.btFechar.Size = new System.Drawing.Size(110, 30);
            this.btFechar.TabIndex = 4;
            this.btFechar.Text = "Fechar";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 708);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1260, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // mnuVisualizarImagemDoProduto
            // 
            this.mnuVisualizarImagemDoProduto.Name = "mnuVisualizarImagemDoProduto";
            this.mnuVisualizarImagemDoProduto.Size = new System.Drawing.Size(239, 22);
            this.mnuVisualizarImagemDoProduto.Text = "Visualizar imagem do produto";
            this.mnuVisualizarImagemDoProduto.Click += new System.EventHandler(this.mnuVisualizarImagemDoProduto_Click);
            // 
            // mnuRecalcularImpostos
            // 
            this.mnuRecalcularImpostos.Name = "mnuRecalcularImpostos";
            this.mnuRecalcularImpostos.Size = new System.Drawing.Size(239, 22);
            this.mnuRecalcularImpostos.Text = "Recalcular impostos";
            this.mnuRecalcularImpostos.Click += new System.EventHandler(this.mnuRecalcularImpostos_Click);
            // 
            // alterarProdutoToolStripMenuItem
            // 
            this.alterarProdutoToolStripMenuItem.Name = "alterarProdutoToolStripMenuItem";
            this.alterarProdutoToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.alterarProdutoToolStripMenuItem.Text = "Alterar produto";
            this.alterarProdutoToolStripMenuItem.Click += new System.EventHandler(this.alterarProdutoToolStripMenuItem_Click);
            // 
            // GerarPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1260, 730);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btFechar);
            this.Controls.Add(this.btSalvar);
            this.Controls.Add(this.grpTotais);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.grpPedido);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "GerarPedido";
            this.Text = "Pedido de Venda";
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridParcelas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridComponentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutosComprados)).EndInit();
            this.mnuGridProduto.ResumeLayout(false);
            this.grpPedido.ResumeLayout(false);
            this.grpPedido.PerformLayout();
            this.tabPrincipal.ResumeLayout(false);
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            this.tabFinanceiro.ResumeLayout(false);
            this.tabFinanceiro.PerformLayout();
            this.tabEntrega.ResumeLayout(false);
            this.tabEntrega.PerformLayout();
            this.tabKit.ResumeLayout(false);
            this.tabKit.PerformLayout();
            this.tabHistorico.ResumeLayout(false);
            this.tabHistorico.PerformLayout();
            this.grpTotais.ResumeLayout(false);
            this.grpTotais.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Context menu attached to GridProduto, so it opens on a right-click over the product
        /// grid; its three items (view product image, recalculate taxes, alter product) each route
        /// Click to their own handler.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip mnuGridProduto;
        private System.Windows.Forms.GroupBox grpPedido;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only and skipped by Tab, so the order number is only displayed, never typed.
        /// </summary>
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtDataInclusao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtPrevisaoEntrega;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Plain text box that starts as "0"; any number of days it holds is read back from its
        /// Text.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalPrevisaoDias;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbOperacaoES;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbArmazemNovo;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// DropDownList style, so only price tables already in its item list can be chosen; free
        /// text is not accepted.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTabPreco;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNumeroPedidoCompra;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCliente;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCliente;
        /// <summary>
        /// Red and hidden at start; it shows "Cliente com pendência financeira" only when code sets
        /// Visible to true.
        /// </summary>
        private System.Windows.Forms.Label lblClienteBloqueado;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtVendedor;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Starts as "0,00" with a comma decimal separator, the same text format the other
        /// percentage boxes use.
        /// </summary>
        private System.Windows.Forms.TextBox txtPercentualComissao;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtLimiteCreditoCliente;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCreditoCliente;
        private System.Windows.Forms.CheckBox chkUsarCredito;
        private System.Windows.Forms.CheckBox chkVendaDireta;
        /// <summary>
        /// Its CheckedChanged event goes to chkMovimentaEstoque_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chkMovimentaEstoque;
        /// <summary>
        /// Page order is products, financial, delivery/NFe, kit, history, with products selected
        /// first; every page change raises tabControl1_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.TabControl tabPrincipal;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCodigoProduto;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// KeyPress goes to cmbProduto_KeyPress; its label asks the user to type a name and press
        /// Enter to search.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProduto;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// KeyDown goes to cmbCor_KeyDown, and cmbTamanho raises SelectedValueChanged; both accept
        /// typed text as well as list picks.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCor;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbTamanho;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtQtd;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Initial text "R$ 0,00" carries the currency symbol, as do the other money boxes on this
        /// form.
        /// </summary>
        private System.Windows.Forms.TextBox txtPrecoVenda;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtPercentualDesconto;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotalItem;
        private System.Windows.Forms.Button btAdicionarItem;
        private System.Windows.Forms.Button btExcluirItem;
        /// <summary>
        /// Anchored on all four sides, so it resizes with the products page; CellClick,
        /// CellContentClick, SelectionChanged and Click are each wired to a separate handler.
        /// </summary>
        private System.Windows.Forms.DataGridView GridProduto;
        private System.Windows.Forms.TabPage tabFinanceiro;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbBanco;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbFormaPagamento;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbCondicaoPagamento;
        /// <summary>
        /// Checked by default; it and optvencimentomanual share tabFinanceiro as parent, so
        /// checking one clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton optvencimentoautomatico;
        private System.Windows.Forms.RadioButton optvencimentomanual;
        private System.Windows.Forms.DataGridView GridParcelas;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDetalhesFinanceiro;
        private System.Windows.Forms.TabPage tabEntrega;
        private System.Windows.Forms.Label label28;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbEnderecoDeEntrega;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbTipoEnvio;
        private System.Windows.Forms.Label label30;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTipoDeFrete;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtTransportadora;
        /// <summary>
        /// RowSelected and AfterDropDown are handled; it sits beside the read-only
        /// txtTransportadora code box.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTransportadora;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtVolume;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtPesoLiquido;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtPesoBruto;
        private System.Windows.Forms.Button btBuscarPesos;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtCodigoNFe;
        private System.Windows.Forms.Button btVisulizarNFe;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtInformacaoAdicionalNFe;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtObservacao;
        private System.Windows.Forms.TabPage tabKit;
        /// <summary>
        /// Docked to Fill, so it takes the whole kit page and has no explicit location or size.
        /// </summary>
        private System.Windows.Forms.DataGridView GridComponentes;
        private System.Windows.Forms.TabPage tabHistorico;
        private System.Windows.Forms.Label label38;
        /// <summary>
        /// DropDownList with five fixed entries in this order: Referência, Ean, Ref. Sku, Código
        /// Produto, Código SKU; SelectedIndex follows that order.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBucarPor;
        private System.Windows.Forms.TextBox txtBuscarPor;
        private System.Windows.Forms.Label label39;
        /// <summary>
        /// KeyPress, RowSelected, AfterDropDown, Click and Validated are each wired to their own
        /// handler.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutoHistorico;
        private System.Windows.Forms.Button btVisualizar;
        private System.Windows.Forms.DataGridView GridProdutosComprados;
        private System.Windows.Forms.GroupBox grpTotais;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtQtdItens;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtTotalProdutos;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtPercentualDescontoPedido;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtTotalDesconto;
        private System.Windows.Forms.Label label44;
        /// <summary>
        /// Editable money box that starts at "R$ 0,00"; KeyPress filters keys, and Validating, a
        /// CancelEventHandler, can hold focus in the box when it cancels.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalFreteN;
        private System.Windows.Forms.Label label45;
        /// <summary>
        /// Same setup as txtTotalFreteN: editable, with its own KeyPress and Validating handlers.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalOutrasDespesas;
        private System.Windows.Forms.Label label46;
        /// <summary>
        /// The IPI, ST, order total, cost, profit and commission boxes are read-only and skipped by
        /// Tab, so the user only sees their values.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalIPI;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtTotalST;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtTotalPedido;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtTotalCusto;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtLucro;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtTotalComissao;
        /// <summary>
        /// Click goes to btSalvar_Click.
        /// </summary>
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btFechar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Status-strip label whose initial text is "Usuário".
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.ToolStripMenuItem mnuVisualizarImagemDoProduto;
        private System.Windows.Forms.ToolStripMenuItem mnuRecalcularImpostos;
        private System.Windows.Forms.ToolStripMenuItem alterarProdutoToolStripMenuItem;
    }
}

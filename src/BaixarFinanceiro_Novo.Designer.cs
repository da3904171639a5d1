using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec
{
    partial class BaixarFinanceiro_Novo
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
            this.groupBox2 = new GroupBox();
            this.label1 = new Label();
            this.txtCodigo = new TextBox();
            this.label2 = new Label();
            this.txtTitulo = new TextBox();
            this.label3 = new Label();
            this.txtParcela = new TextBox();
            this.label4 = new Label();
            this.dtDataCadastro = new DateTimePicker();
            this.label5 = new Label();
            this.dtVencimento = new DateTimePicker();
            this.label6 = new Label();
            this.lblTipo = new Label();
            this.label7 = new Label();
            this.cmbBanco = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btConsultarOrigem = new Button();
            this.btVisualizarPedido = new Button();
            this.label8 = new Label();
            this.txtCliente = new TextBox();
            this.label9 = new Label();
            this.txtNomeCliente = new TextBox();
            this.label10 = new Label();
            this.txtCPJ_CNPJ = new TextBox();
            this.label11 = new Label();
            this.cmbVendedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkMovCaixa = new CheckBox();
            this.label12 = new Label();
            this.txtObservacao = new TextBox();
            this.tabControl1 = new TabControl();
            this.tabBaixa = new TabPage();
            this.tabCheques = new TabPage();
            this.tabTitulos = new TabPage();
            this.tabHistorico = new TabPage();
            this.groupBox3 = new GroupBox();
            this.label13 = new Label();
            this.txtValorParcela = new TextBox();
            this.label14 = new Label();
            this.dtDataBaixa = new DateTimePicker();
            this.label15 = new Label();
            this.txtPercentualJuros = new TextBox();
            this.label16 = new Label();
            this.txtValorJuros = new TextBox();
            this.label17 = new Label();
            this.txtValorMulta = new TextBox();
            this.label18 = new Label();
            this.txtValorAcrescimo = new TextBox();
            this.label19 = new Label();
            this.txtPercentualDesconto = new TextBox();
            this.label20 = new Label();
            this.txtValorDesconto = new TextBox();
            this.label21 = new Label();
            this.txtValorParcelaLiquido = new TextBox();
            this.label22 = new Label();
            this.txtObsBaixa = new TextBox();
            this.groupBox4 = new GroupBox();
            this.label23 = new Label();
            this.txtDinheiro = new TextBox();
            this.btLancaDinheiro = new Button();
            this.label24 = new Label();
            this.txtCartao = new TextBox();
            this.btLancaCartao = new Button();
            this.label25 = new Label();
            this.txtCheque = new TextBox();
            this.btLancaCheque = new Button();
            this.label26 = new Label();
            this.txtCredito = new TextBox();
            this.btLancaCredito = new Button();
            this.label27 = new Label();
            this.txtOutros = new TextBox();
            this.txtLancaOutros = new Button();
            this.chkUsarCreditoCliente = new CheckBox();
            this.label28 = new Label();
            this.txtCreditoCliente = new TextBox();
            this.label29 = new Label();
            this.txtCreditoUsado = new TextBox();
            this.btVisualizarCredito = new Button();
            this.label30 = new Label();
            this.cmbFormaPagamento = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btFormaPagamento = new Button();
            this.btAdicionarPagamento = new Button();
            this.btExcluirPagamento = new Button();
            this.GridBaixas = new DataGridView();
            this.groupBox5 = new GroupBox();
            this.chkProprio = new CheckBox();
            this.chkTerceiro = new CheckBox();
            this.lblTipoCouF = new Label();
            this.txtClienteCheque = new TextBox();
            this.lblDescricaoTipo = new Label();
            this.cmbClientesCheque = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btCadastrarCliente = new Button();
            this.label31 = new Label();
            this.txtNominal = new TextBox();
            this.label32 = new Label();
            this.txtBanco = new TextBox();
            this.label33 = new Label();
            this.txtAgencia = new TextBox();
            this.label34 = new Label();
            this.txtConta = new TextBox();
            this.label35 = new Label();
            this.txtNumero = new TextBox();
            this.label36 = new Label();
            this.txtValorCheque = new TextBox();
            this.label37 = new Label();
            this.dtDataVencimentoCheque = new DateTimePicker();
            this.label38 = new Label();
            this.dtDataBase = new DateTimePicker();
            this.label39 = new Label();
            this.txtDiasCheque = new TextBox();
            this.label40 = new Label();
            this.txtJurosCheque = new TextBox();
            this.label41 = new Label();
            this.txtValorJurosCheque = new TextBox();
            this.label42 = new Label();
            this.txtValorLiquidoCheque = new TextBox();
            this.btAdiconar = new Button();
            this.btExcluirCheque = new Button();
            this.btLocalizarCheque = new Button();
            this.chkPagarComValorLiquido = new CheckBox();
            this.GridCheque = new DataGridView();
            this.label43 = new Label();
            this.txtPercentualDescontoCheque = new TextBox();
            this.label44 = new Label();
            this.txtValorDescontoCheque = new TextBox();
            this.label45 = new Label();
            this.txtValorTotalLiquidoCheque = new TextBox();
            this.GridContasAReceber = new DataGridView();
            this.lblTotalTitulos = new Label();
            this.GridLog = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.btSalvar = new Button();
            this.btAbandonar = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tooUsuario = new ToolStripStatusLabel();
            this.tooVersao = new ToolStripStatusLabel();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabBaixa.SuspendLayout();
            this.tabCheques.SuspendLayout();
            this.tabTitulos.SuspendLayout();
            this.tabHistorico.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridBaixas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCheque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridContasAReceber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLog)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtCodigo);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtTitulo);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtParcela);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.dtDataCadastro);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.dtVencimento);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lblTipo);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbBanco);
            this.groupBox2.Controls.Add(this.btConsultarOrigem);
            this.groupBox2.Controls.Add(this.btVisualizarPedido);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtCliente);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtNomeCliente);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtCPJ_CNPJ);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.cmbVendedor);
            this.groupBox2.Controls.Add(this.chkMovCaixa);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtObservacao);
            this.groupBox2.Location = new Point(8, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(984, 150);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.Text = "Dados do Título";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.ReadOnly = true;
            this.txtCodigo.Location = new Point(10, 36);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(70, 20);
            this.txtCodigo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(86, 20);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Título";
            // 
            // txtTitulo
            // 
            this.txtTitulo.ReadOnly = true;
            this.txtTitulo.Location = new Point(86, 36);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new Size(120, 20);
            this.txtTitulo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(212, 20);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Parcela";
            // 
            // txtParcela
            // 
            this.txtParcela.ReadOnly = true;
            this.txtParcela.Location = new Point(212, 36);
            this.txtParcela.Name = "txtParcela";
            this.txtParcela.Size = new Size(60, 20);
            this.txtParcela.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(278, 20);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Emissão";
            // 
            // dtDataCadastro
            // 
            this.dtDataCadastro.Format = DateTimePickerFormat.Short;
            this.dtDataCadastro.Location = new Point(278, 36);
            this.dtDataCadastro.Name = "dtDataCadastro";
            this.dtDataCadastro.Size = new Size(100, 20);
            this.dtDataCadastro.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(384, 20);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Vencimento";
            // 
            // dtVencimento
            // 
            this.dtVencimento.Format = DateTimePickerFormat.Short;
            this.dtVencimento.Location = new Point(384, 36);
            this.dtVencimento.Name = "dtVencimento";
            this.dtVencimento.Size = new Size(100, 20);
            this.dtVencimento.TabIndex = 9;
            this.dtVencimento.Validated += new System.EventHandler(this.dtVencimento_Validated);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(490, 20);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "Tipo";
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new Point(490, 40);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.TabIndex = 11;
            this.lblTipo.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(600, 20);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "Banco";
            // 
            // cmbBanco
            // 
            this.cmbBanco.Location = new Point(600, 36);
            this.cmbBanco.Name = "cmbBanco";
            this.cmbBanco.Size = new Size(200, 21);
            this.cmbBanco.TabIndex = 13;
            // 
            // btConsultarOrigem
            // 
            this.btConsultarOrigem.Location = new Point(810, 34);
            this.btConsultarOrigem.Name = "btConsultarOrigem";
            this.btConsultarOrigem.Size = new Size(80, 25);
            this.btConsultarOrigem.TabIndex = 14;
            this.btConsultarOrigem.Text = "Origem";
            this.btConsultarOrigem.Click += new System.EventHandler(this.btConsultarOrigem_Click);
            // 
            // btVisualizarPedido
            // 
            this.btVisualizarPedido.Location = new Point(896, 34);
            this.btVisualizarPedido.Name = "btVisualizarPedido";
            this.btVisualizarPedido.Size = new Size(80, 25);
            this.btVisualizarPedido.TabIndex = 15;
            this.btVisualizarPedido.Text = "Pedido";
            this.btVisualizarPedido.Click += new System.EventHandler(this.btVisualizarPedido_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(10, 62);
            this.label8.Name = "label8";
            this.label8.TabIndex = 16;
            this.label8.Text = "Cliente";
            // 
            // txtCliente
            // 
            this.txtCliente.ReadOnly = true;
            this.txtCliente.Location = new Point(10, 78);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new Size(70, 20);
            this.txtCliente.TabIndex = 17;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(86, 62);
            this.label9.Name = "label9";
            this.label9.TabIndex = 18;
            this.label9.Text = "Nome";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // txtNomeCliente
            // 
            this.txtNomeCliente.ReadOnly = true;
            this.txtNomeCliente.Location = new Point(86, 78);
            this.txtNomeCliente.Name = "txtNomeCliente";
            this.txtNomeCliente.Size = new Size(300, 20);
            this.txtNomeCliente.TabIndex = 19;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(392, 62);
            this.label10.Name = "label10";
            this.label10.TabIndex = 20;
            this.label10.Text = "CPF/CNPJ";
            // 
            // txtCPJ_CNPJ
            // 
            this.txtCPJ_CNPJ.ReadOnly = true;
            this.txtCPJ_CNPJ.Location = new Point(392, 78);
            this.txtCPJ_CNPJ.Name = "txtCPJ_CNPJ";
            this.txtCPJ_CNPJ.Size = new Size(130, 20);
            this.txtCPJ_CNPJ.TabIndex = 21;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(528, 62);
            this.label11.Name = "label11";
            this.label11.TabIndex = 22;
            this.label11.Text = "Vendedor";
            // 
            // cmbVendedor
            // 
            this.cmbVendedor.Location = new Point(528, 78);
            this.cmbVendedor.Name = "cmbVendedor";
            this.cmbVendedor.Size = new Size(200, 21);
            this.cmbVendedor.TabIndex = 23;
            // 
            // chkMovCaixa
            // 
            this.chkMovCaixa.AutoSize = true;
            this.chkMovCaixa.Location = new Point(740, 80);
            this.chkMovCaixa.Name = "chkMovCaixa";
            this.chkMovCaixa.TabIndex = 24;
            this.chkMovCaixa.Text = "Movimenta caixa";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(10, 106);
            this.label12.Name = "label12";
            this.label12.TabIndex = 25;
            this.label12.Text = "Observação";
            // 
            // txtObservacao
            // 
            this.txtObservacao.Multiline = true;
            this.txtObservacao.ScrollBars = ScrollBars.Vertical;
            this.txtObservacao.Location = new Point(86, 104);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new Size(890, 38);
            this.txtObservacao.TabIndex = 26;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBaixa);
            this.tabControl1.Controls.Add(this.tabCheques);
            this.tabControl1.Controls.Add(this.tabTitulos);
            this.tabControl1.Controls.Add(this.tabHistorico);
            this.tabControl1.Location = new Point(8, 160);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(984, 470);
            this.tabControl1.TabIndex = 1;
            // 
            // tabBaixa
            // 
            this.tabBaixa.Controls.Add(this.groupBox3);
            this.tabBaixa.Controls.Add(this.groupBox4);
            this.tabBaixa.Controls.Add(this.btAdicionarPagamento);
            this.tabBaixa.Controls.Add(this.btExcluirPagamento);
            this.tabBaixa.Controls.Add(this.GridBaixas);
            this.tabBaixa.Padding = new Padding(3);
            this.tabBaixa.UseVisualStyleBackColor = true;
            this.tabBaixa.Location = new Point(4, 22);
            this.tabBaixa.Name = "tabBaixa";
            this.tabBaixa.Size = new Size(976, 444);
            this.tabBaixa.TabIndex = 0;
            this.tabBaixa.Text = "Baixa";
            // 
            // tabCheques
            // 
            this.tabCheques.Controls.Add(this.groupBox5);
            this.tabCheques.Controls.Add(this.GridCheque);
            this.tabCheques.Controls.Add(this.label43);
            this.tabCheques.Controls.Add(this.txtPercentualDescontoCheque);
            this.tabCheques.Controls.Add(this.label44);
            this.tabCheques.Controls.Add(this.txtValorDescontoCheque);
            this.tabCheques.Controls.Add(this.label45);
            this.tabCheques.Controls.Add(this.txtValorTotalLiquidoCheque);
            this.tabCheques.Padding = new Padding(3);
            this.tabCheques.UseVisualStyleBackColor = true;
            this.tabCheques.Location = new Point(4, 22);
            this.tabCheques.Name = "tabCheques";
            this.tabCheques.Size = new Size(976, 444);
            this.tabCheques.TabIndex = 1;
            this.tabCheques.Text = "Cheques";
            // 
            // tabTitulos
            // 
            this.tabTitulos.Controls.Add(this.GridContasAReceber);
            this.tabTitulos.Controls.Add(this.lblTotalTitulos);
            this.tabTitulos.Padding = new Padding(3);
            this.tabTitulos.UseVisualStyleBackColor = true;
            this.tabTitulos.Location = new Point(4, 22);
            this.tabTitulos.Name = "tabTitulos";
            this.tabTitulos.Size = new Size(976, 444);
            this.tabTitulos.TabIndex = 2;
            this.tabTitulos.Text = "Títulos do Lote";
            // 
            // tabHistorico
            // 
            this.tabHistorico.Controls.Add(this.GridLog);
            this.tabHistorico.Padding = new Padding(3);
            this.tabHistorico.UseVisualStyleBackColor = true;
            this.tabHistorico.Location = new Point(4, 22);
            this.tabHistorico.Name = "tabHistorico";
            this.tabHistorico.Size = new Size(976, 444);
            this.tabHistorico.TabIndex = 3;
            this.tabHistorico.Text = "Histórico";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtValorParcela);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.dtDataBaixa);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.txtPercentualJuros);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.txtValorJuros);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.txtValorMulta);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txtValorAcrescimo);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.txtPercentualDesconto);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.txtValorDesconto);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.txtValorParcelaLiquido);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.txtObsBaixa);
            this.groupBox3.Location = new Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(470, 200);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.Text = "Valores da Baixa";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(10, 27);
            this.label13.Name = "label13";
            this.label13.TabIndex = 0;
            this.label13.Text = "Valor da parcela";
            // 
            // txtValorParcela
            // 
            this.txtValorParcela.ReadOnly = true;
            this.txtValorParcela.TextAlign = HorizontalAlignment.Right;
            this.txtValorParcela.Location = new Point(120, 24);
            this.txtValorParcela.Name = "txtValorParcela";
            this.txtValorParcela.Size = new Size(110, 20);
            this.txtValorParcela.TabIndex = 1;
            this.txtValorParcela.Text = "R$ 0,00";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(245, 27);
            this.label14.Name = "label14";
            this.label14.TabIndex = 2;
            this.label14.Text = "Data da baixa";
            // 
            // dtDataBaixa
            // 
            this.dtDataBaixa.Format = DateTimePickerFormat.Short;
            this.dtDataBaixa.Location = new Point(350, 24);
            this.dtDataBaixa.Name = "dtDataBaixa";
            this.dtDataBaixa.Size = new Size(110, 20);
            this.dtDataBaixa.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(10, 55);
            this.label15.Name = "label15";
            this.label15.TabIndex = 4;
            this.label15.Text = "% Juros";
            // 
            // txtPercentualJuros
            // 
            this.txtPercentualJuros.TextAlign = HorizontalAlignment.Right;
            this.txtPercentualJuros.Location = new Point(120, 52);
            this.txtPercentualJuros.Name = "txtPercentualJuros";
            this.txtPercentualJuros.Size = new Size(110, 20);
            this.txtPercentualJuros.TabIndex = 5;
            this.txtPercentualJuros.Text = "0";
            this.txtPercentualJuros.KeyPress += new KeyPressEventHandler(this.txtPercentualJuros_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(245, 55);
            this.label16.Name = "label16";
            this.label16.TabIndex = 6;
            this.label16.Text = "R$ Juros";
            // 
            // txtValorJuros
            // 
            this.txtValorJuros.TextAlign = HorizontalAlignment.Right;
            this.txtValorJuros.Location = new Point(350, 52);
            this.txtValorJuros.Name = "txtValorJuros";
            this.txtValorJuros.Size = new Size(110, 20);
            this.txtValorJuros.TabIndex = 7;
            this.txtValorJuros.Text = "R$ 0,00";
            this.txtValorJuros.KeyPress += new KeyPressEventHandler(this.txtValorJuros_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(10, 83);
            this.label17.Name = "label17";
            this.label17.TabIndex = 8;
            this.label17.Text = "R$ Multa";
            // 
            // txtValorMulta
            // 
            this.txtValorMulta.TextAlign = HorizontalAlignment.Right;
            this.txtValorMulta.Location = new Point(120, 80);
            this.txtValorMulta.Name = "txtValorMulta";
            this.txtValorMulta.Size = new Size(110, 20);
            this.txtValorMulta.TabIndex = 9;
            this.txtValorMulta.Text = "R$ 0,00";
            this.txtValorMulta.KeyPress += new KeyPressEventHandler(this.txtValorMulta_KeyPress);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(245, 83);
            this.label18.Name = "label18";
            this.label18.TabIndex = 10;
            this.label18.Text = "R$ Acréscimo";
            // 
            // txtValorAcrescimo
            // 
            this.txtValorAcrescimo.TextAlign = HorizontalAlignment.Right;
            this.txtValorAcrescimo.Location = new Point(350, 80);
            this.txtValorAcrescimo.Name = "txtValorAcrescimo";
            this.txtValorAcrescimo.Size = new Size(110, 20);
            this.txtValorAcrescimo.TabIndex = 11;
            this.txtValorAcrescimo.Text = "R$ 0,00";
            this.txtValorAcrescimo.KeyPress += new KeyPressEventHandler(this.txtValorAcrescimo_KeyPress);
            this.txtValorAcrescimo.Validated += new System.EventHandler(this.txtAcrescimo_Validated);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(10, 111);
            this.label19.Name = "label19";
            this.label19.TabIndex = 12;
            this.label19.Text = "% Desconto";
            // 
            // txtPercentualDesconto
            // 
            this.txtPercentualDesconto.TextAlign = HorizontalAlignment.Right;
            this.txtPercentualDesconto.Location = new Point(120, 108);
            this.txtPercentualDesconto.Name = "txtPercentualDesconto";
            this.txtPercentualDesconto.Size = new Size(110, 20);
            this.txtPercentualDesconto.TabIndex = 13;
            this.txtPercentualDesconto.Text = "0";
            this.txtPercentualDesconto.KeyPress += new KeyPressEventHandler(this.txtPercentualDesconto_KeyPress);
            this.txtPercentualDesconto.KeyPress += new KeyPressEventHandler(this.txtPercentualDesconto_KeyPress_1);
            this.txtPercentualDesconto.Leave += new System.EventHandler(this.txtPercentualDesconto_Leave);
            this.txtPercentualDesconto.Validating += new System.ComponentModel.CancelEventHandler(this.txtPercentualDesconto_Validating);
            this.txtPercentualDesconto.Validated += new System.EventHandler(this.txtPercentualDesconto_Validated);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(245, 111);
            this.label20.Name = "label20";
            this.label20.TabIndex = 14;
            this.label20.Text = "R$ Desconto";
            // 
            // txtValorDesconto
            // 
            this.txtValorDesconto.TextAlign = HorizontalAlignment.Right;
            this.txtValorDesconto.Location = new Point(350, 108);
            this.txtValorDesconto.Name = "txtValorDesconto";
            this.txtValorDesconto.Size = new Size(110, 20);
            this.txtValorDesconto.TabIndex = 15;
            this.txtValorDesconto.Text = "R$ 0,00";
            this.txtValorDesconto.KeyPress += new KeyPressEventHandler(this.txtValorDesconto_KeyPress);
            this.txtValorDesconto.Validated += new System.EventHandler(this.txtDesconto_Validated);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(10, 139);
            this.label21.Name = "label21";
            this.label21.TabIndex = 16;
            this.label21.Text = "Valor líquido";
            // 
            // txtValorParcelaLiquido
            // 
            this.txtValorParcelaLiquido.TextAlign = HorizontalAlignment.Right;
            this.txtValorParcelaLiquido.Location = new Point(120, 136);
            this.txtValorParcelaLiquido.Name = "txtValorParcelaLiquido";
            this.txtValorParcelaLiquido.Size = new Size(110, 20);
            this.txtValorParcelaLiquido.TabIndex = 17;
            this.txtValorParcelaLiquido.Text = "R$ 0,00";
            this.txtValorParcelaLiquido.KeyPress += new KeyPressEventHandler(this.txtValorParcelaLiquido_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(10, 167);
            this.label22.Name = "label22";
            this.label22.TabIndex = 18;
            this.label22.Text = "Obs. da baixa";
            // 
            // txtObsBaixa
            // 
            this.txtObsBaixa.Location = new Point(120, 164);
            this.txtObsBaixa.Name = "txtObsBaixa";
            this.txtObsBaixa.Size = new Size(340, 20);
            this.txtObsBaixa.TabIndex = 19;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.txtDinheiro);
            this.groupBox4.Controls.Add(this.btLancaDinheiro);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.txtCartao);
            this.groupBox4.Controls.Add(this.btLancaCartao);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.txtCheque);
            this.groupBox4.Controls.Add(this.btLancaCheque);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.txtCredito);
            this.groupBox4.Controls.Add(this.btLancaCredito);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtOutros);
            this.groupBox4.Controls.Add(this.txtLancaOutros);
            this.groupBox4.Controls.Add(this.chkUsarCreditoCliente);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.txtCreditoCliente);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.txtCreditoUsado);
            this.groupBox4.Controls.Add(this.btVisualizarCredito);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.cmbFormaPagamento);
            this.groupBox4.Controls.Add(this.btFormaPagamento);
            this.groupBox4.Location = new Point(482, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(488, 200);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "Pagamento";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(10, 27);
            this.label23.Name = "label23";
            this.label23.TabIndex = 0;
            this.label23.Text = "Dinheiro";
            // 
            // txtDinheiro
            // 
            this.txtDinheiro.TextAlign = HorizontalAlignment.Right;
            this.txtDinheiro.Location = new Point(80, 24);
            this.txtDinheiro.Name = "txtDinheiro";
            this.txtDinheiro.Size = new Size(100, 20);
            this.txtDinheiro.TabIndex = 1;
            this.txtDinheiro.Text = "R$ 0,00";
            this.txtDinheiro.Enter += new System.EventHandler(this.txtValorDinheiro_Enter);
            this.txtDinheiro.KeyPress += new KeyPressEventHandler(this.txtValorDinheiro_KeyPress);
            this.txtDinheiro.Leave += new System.EventHandler(this.txtValorDinheiro_Leave);
            this.txtDinheiro.Validated += new System.EventHandler(this.txtValorDinheiro_Validated);
            // 
            // btLancaDinheiro
            // 
            this.btLancaDinheiro.Location = new Point(186, 23);
            this.btLancaDinheiro.Name = "btLancaDinheiro";
            this.btLancaDinheiro.Size = new Size(60, 23);
            this.btLancaDinheiro.TabIndex = 2;
            this.btLancaDinheiro.Text = "Lançar";
            this.btLancaDinheiro.Click += new System.EventHandler(this.btLancarDinheiro_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(10, 55);
            this.label24.Name = "label24";
            this.label24.TabIndex = 3;
            this.label24.Text = "Cartão";
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // txtCartao
            // 
            this.txtCartao.TextAlign = HorizontalAlignment.Right;
            this.txtCartao.Location = new Point(80, 52);
            this.txtCartao.Name = "txtCartao";
            this.txtCartao.Size = new Size(100, 20);
            this.txtCartao.TabIndex = 4;
            this.txtCartao.Text = "R$ 0,00";
            // 
            // btLancaCartao
            // 
            this.btLancaCartao.Location = new Point(186, 51);
            this.btLancaCartao.Name = "btLancaCartao";
            this.btLancaCartao.Size = new Size(60, 23);
            this.btLancaCartao.TabIndex = 5;
            this.btLancaCartao.Text = "Lançar";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(10, 83);
            this.label25.Name = "label25";
            this.label25.TabIndex = 6;
            this.label25.Text = "Cheque";
            // 
            // txtCheque
            // 
            this.txtCheque.TextAlign = HorizontalAlignment.Right;
            this.txtCheque.Location = new Point(80, 80);
            this.txtCheque.Name = "txtCheque";
            this.txtCheque.Size = new Size(100, 20);
            this.txtCheque.TabIndex = 7;
            this.txtCheque.Text = "R$ 0,00";
            // 
            // btLancaCheque
            // 
            this.btLancaCheque.Location = new Point(186, 79);
            this.btLancaCheque.Name = "btLancaCheque";
            this.btLancaCheque.Size = new Size(60, 23);
            this.btLancaCheque.TabIndex = 8;
            this.btLancaCheque.Text = "Lançar";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(10, 111);
            this.label26.Name = "label26";
            this.label26.TabIndex = 9;
            this.label26.Text = "Crédito";
            // 
            // txtCredito
            // 
            this.txtCredito.TextAlign = HorizontalAlignment.Right;
            this.txtCredito.Location = new Point(80, 108);
            this.txtCredito.Name = "txtCredito";
            this.txtCredito.Size = new Size(100, 20);
            this.txtCredito.TabIndex = 10;
            this.txtCredito.Text = "R$ 0,00";
            // 
            // btLancaCredito
            // 
            this.btLancaCredito.Location = new Point(186, 107);
            this.btLancaCredito.Name = "btLancaCredito";
            this.btLancaCredito.Size = new Size(60, 23);
            this.btLancaCredito.TabIndex = 11;
            this.btLancaCredito.Text = "Lançar";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(10, 139);
            this.label27.Name = "label27";
            this.label27.TabIndex = 12;
            this.label27.Text = "Outros";
            // 
            // txtOutros
            // 
            this.txtOutros.TextAlign = HorizontalAlignment.Right;
            this.txtOutros.Location = new Point(80, 136);
            this.txtOutros.Name = "txtOutros";
            this.txtOutros.Size = new Size(100, 20);
            this.txtOutros.TabIndex = 13;
            this.txtOutros.Text = "R$ 0,00";
            // 
            // txtLancaOutros
            // 
            this.txtLancaOutros.Location = new Point(186, 135);
            this.txtLancaOutros.Name = "txtLancaOutros";
            this.txtLancaOutros.Size = new Size(60, 23);
            this.txtLancaOutros.TabIndex = 14;
            this.txtLancaOutros.Text = "Lançar";
            // 
            // chkUsarCreditoCliente
            // 
            this.chkUsarCreditoCliente.AutoSize = true;
            this.chkUsarCreditoCliente.Location = new Point(270, 22);
            this.chkUsarCreditoCliente.Name = "chkUsarCreditoCliente";
            this.chkUsarCreditoCliente.TabIndex = 15;
            this.chkUsarCreditoCliente.Text = "Usar crédito do cliente";
            this.chkUsarCreditoCliente.Click += new System.EventHandler(this.chkUsarCreditoCliente_Click);
            this.chkUsarCreditoCliente.CheckedChanged += new System.EventHandler(this.chkUsarCreditoCliente_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(270, 46);
            this.label28.Name = "label28";
            this.label28.TabIndex = 16;
            this.label28.Text = "Crédito disponível";
            // 
            // txtCreditoCliente
            // 
            this.txtCreditoCliente.ReadOnly = true;
            this.txtCreditoCliente.TextAlign = HorizontalAlignment.Right;
            this.txtCreditoCliente.Location = new Point(270, 62);
            this.txtCreditoCliente.Name = "txtCreditoCliente";
            this.txtCreditoCliente.Size = new Size(100, 20);
            this.txtCreditoCliente.TabIndex = 17;
            this.txtCreditoCliente.Text = "R$ 0,00";
            this.txtCreditoCliente.KeyPress += new KeyPressEventHandler(this.txtCreditoCliente_KeyPress);
            this.txtCreditoCliente.Validated += new System.EventHandler(this.txtCreditoCliente_Validated);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(384, 46);
            this.label29.Name = "label29";
            this.label29.TabIndex = 18;
            this.label29.Text = "Crédito usado";
            // 
            // txtCreditoUsado
            // 
            this.txtCreditoUsado.TextAlign = HorizontalAlignment.Right;
            this.txtCreditoUsado.Location = new Point(384, 62);
            this.txtCreditoUsado.Name = "txtCreditoUsado";
            this.txtCreditoUsado.Size = new Size(96, 20);
            this.txtCreditoUsado.TabIndex = 19;
            this.txtCreditoUsado.Text = "R$ 0,00";
            this.txtCreditoUsado.KeyPress += new KeyPressEventHandler(this.txtCreditoUsado_KeyPress);
            this.txtCreditoUsado.Validated += new System.EventHandler(this.txtCreditoUsado_Validated);
            // 
            // btVisualizarCredito
            // 
            this.btVisualizarCredito.Location = new Point(270, 88);
            this.btVisualizarCredito.Name = "btVisualizarCredito";
            this.btVisualizarCredito.Size = new Size(100, 23);
            this.btVisualizarCredito.TabIndex = 20;
            this.btVisualizarCredito.Text = "Ver créditos";
            this.btVisualizarCredito.Click += new System.EventHandler(this.btVisualizarCredito_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(270, 118);
            this.label30.Name = "label30";
            this.label30.TabIndex = 21;
            this.label30.Text = "Forma de pagamento";
            // 
            // cmbFormaPagamento
            // 
            this.cmbFormaPagamento.Location = new Point(270, 134);
            this.cmbFormaPagamento.Name = "cmbFormaPagamento";
            this.cmbFormaPagamento.Size = new Size(176, 21);
            this.cmbFormaPagamento.TabIndex = 22;
            this.cmbFormaPagamento.Validated += new System.EventHandler(this.cmbFormaPagamento_Validated);
            this.cmbFormaPagamento.SelectedIndexChanged += new System.EventHandler(this.cmbFormaPagamento_SelectedIndexChanged);
            this.cmbFormaPagamento.DropDownClosed += new System.EventHandler(this.cmbFormaPagamento_DropDownClosed);
            // 
            // btFormaPagamento
            // 
            this.btFormaPagamento.Location = new Point(450, 133);
            this.btFormaPagamento.Name = "btFormaPagamento";
            this.btFormaPagamento.Size = new Size(28, 23);
            this.btFormaPagamento.TabIndex = 23;
            this.btFormaPagamento.Text = "...";
            this.btFormaPagamento.Click += new System.EventHandler(this.btFormaPagamento_Click);
            // 
            // btAdicionarPagamento
            // 
            this.btAdicionarPagamento.Location = new Point(6, 212);
            this.btAdicionarPagamento.Name = "btAdicionarPagamento";
            this.btAdicionarPagamento.Size = new Size(140, 25);
            this.btAdicionarPagamento.TabIndex = 2;
            this.btAdicionarPagamento.Text = "Adicionar pagamento";
            this.btAdicionarPagamento.Click += new System.EventHandler(this.btAdicionarPagamento_Click);
            // 
            // btExcluirPagamento
            // 
            this.btExcluirPagamento.Location = new Point(152, 212);
            this.btExcluirPagamento.Name = "btExcluirPagamento";
            this.btExcluirPagamento.Size = new Size(140, 25);
            this.btExcluirPagamento.TabIndex = 3;
            this.btExcluirPagamento.Text = "Excluir pagamento";
            // 
            // GridBaixas
            // 
            this.GridBaixas.AllowUserToAddRows = false;
            this.GridBaixas.AllowUserToDeleteRows = false;
            this.GridBaixas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridBaixas.Location = new Point(6, 242);
            this.GridBaixas.Name = "GridBaixas";
            this.GridBaixas.Size = new Size(964, 196);
            this.GridBaixas.TabIndex = 4;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkProprio);
            this.groupBox5.Controls.Add(this.chkTerceiro);
            this.groupBox5.Controls.Add(this.lblTipoCouF);
            this.groupBox5.Controls.Add(this.txtClienteCheque);
            this.groupBox5.Controls.Add(this.lblDescricaoTipo);
            this.groupBox5.Controls.Add(this.cmbClientesCheque);
            this.groupBox5.Controls.Add(this.btCadastrarCliente);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.txtNominal);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.txtBanco);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.txtAgencia);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Controls.Add(this.txtConta);
            this.groupBox5.Controls.Add(this.label35);
            this.groupBox5.Controls.Add(this.txtNumero);
            this.groupBox5.Controls.Add(this.label36);
            this.groupBox5.Controls.Add(this.txtValorCheque);
            this.groupBox5.Controls.Add(this.label37);
            this.groupBox5.Controls.Add(this.dtDataVencimentoCheque);
            this.groupBox5.Controls.Add(this.label38);
            this.groupBox5.Controls.Add(this.dtDataBase);
            this.groupBox5.Controls.Add(this.label39);
            this.groupBox5.Controls.Add(this.txtDiasCheque);
            this.groupBox5.Controls.Add(this.label40);
            this.groupBox5.Controls.Add(this.txtJurosCheque);
            this.groupBox5.Controls.Add(this.label41);
            this.groupBox5.Controls.Add(this.txtValorJurosCheque);
            this.groupBox5.Controls.Add(this.label42);
            this.groupBox5.Controls.Add(this.txtValorLiquidoCheque);
            this.groupBox5.Controls.Add(this.btAdiconar);
            this.groupBox5.Controls.Add(this.btExcluirCheque);
            this.groupBox5.Controls.Add(this.btLocalizarCheque);
            this.groupBox5.Controls.Add(this.chkPagarComValorLiquido);
            this.groupBox5.Location = new Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(964, 146);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.Text = "Cheque";
            // 
            // chkProprio
            // 
            this.chkProprio.AutoSize = true;
            this.chkProprio.Location = new Point(10, 36);
            this.chkProprio.Name = "chkProprio";
            this.chkProprio.TabIndex = 0;
            this.chkProprio.Text = "Próprio";
            this.chkProprio.CheckedChanged += new System.EventHandler(this.chkProprio_CheckedChanged);
            // 
            // chkTerceiro
            // 
            this.chkTerceiro.AutoSize = true;
            this.chkTerceiro.Location = new Point(80, 36);
            this.chkTerceiro.Name = "chkTerceiro";
            this.chkTerceiro.TabIndex = 1;
            this.chkTerceiro.Text = "Terceiro";
            this.chkTerceiro.CheckedChanged += new System.EventHandler(this.chkTerceiro_CheckedChanged);
            // 
            // lblTipoCouF
            // 
            this.lblTipoCouF.AutoSize = true;
            this.lblTipoCouF.Location = new Point(160, 18);
            this.lblTipoCouF.Name = "lblTipoCouF";
            this.lblTipoCouF.TabIndex = 2;
            this.lblTipoCouF.Text = "Cliente";
            // 
            // txtClienteCheque
            // 
            this.txtClienteCheque.Location = new Point(160, 34);
            this.txtClienteCheque.Name = "txtClienteCheque";
            this.txtClienteCheque.Size = new Size(70, 20);
            this.txtClienteCheque.TabIndex = 3;
            this.txtClienteCheque.TextChanged += new System.EventHandler(this.txtClienteCheque_TextChanged);
            this.txtClienteCheque.KeyPress += new KeyPressEventHandler(this.txtClienteCheque_KeyPress);
            // 
            // lblDescricaoTipo
            // 
            this.lblDescricaoTipo.AutoSize = true;
            this.lblDescricaoTipo.Location = new Point(236, 18);
            this.lblDescricaoTipo.Name = "lblDescricaoTipo";
            this.lblDescricaoTipo.TabIndex = 4;
            this.lblDescricaoTipo.Text = "Nome Cliente";
            // 
            // cmbClientesCheque
            // 
            this.cmbClientesCheque.Location = new Point(236, 34);
            this.cmbClientesCheque.Name = "cmbClientesCheque";
            this.cmbClientesCheque.Size = new Size(300, 21);
            this.cmbClientesCheque.TabIndex = 5;
            this.cmbClientesCheque.AfterDropDown += new System.EventHandler(this.cmbClientesCheque_AfterDropDown);
            this.cmbClientesCheque.Click += new System.EventHandler(this.cmbClientesCheque_Click);
            this.cmbClientesCheque.RowSelected += new Infragistics.Win.UltraWinGrid.RowSelectedEventHandler(this.cmbClientesCheque_RowSelected);
            // 
            // btCadastrarCliente
            // 
            this.btCadastrarCliente.Location = new Point(540, 33);
            this.btCadastrarCliente.Name = "btCadastrarCliente";
            this.btCadastrarCliente.Size = new Size(28, 23);
            this.btCadastrarCliente.TabIndex = 6;
            this.btCadastrarCliente.Text = "+";
            this.btCadastrarCliente.Click += new System.EventHandler(this.btCadastrarCliente_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(580, 18);
            this.label31.Name = "label31";
            this.label31.TabIndex = 7;
            this.label31.Text = "Nominal a";
            // 
            // txtNominal
            // 
            this.txtNominal.Location = new Point(580, 34);
            this.txtNominal.Name = "txtNominal";
            this.txtNominal.Size = new Size(370, 20);
            this.txtNominal.TabIndex = 8;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(10, 62);
            this.label32.Name = "label32";
            this.label32.TabIndex = 9;
            this.label32.Text = "Banco";
            // 
            // txtBanco
            // 
            this.txtBanco.Location = new Point(10, 78);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new Size(60, 20);
            this.txtBanco.TabIndex = 10;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(76, 62);
            this.label33.Name = "label33";
            this.label33.TabIndex = 11;
            this.label33.Text = "Agência";
            // 
            // txtAgencia
            // 
            this.txtAgencia.Location = new Point(76, 78);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new Size(70, 20);
            this.txtAgencia.TabIndex = 12;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(152, 62);
            this.label34.Name = "label34";
            this.label34.TabIndex = 13;
            this.label34.Text = "Conta";
            // 
            // txtConta
            // 
            this.txtConta.Location = new Point(152, 78);
            this.txtConta.Name = "txtConta";
            this.txtConta.Size = new Size(100, 20);
            this.txtConta.TabIndex = 14;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(258, 62);
            this.label35.Name = "label35";
            this.label35.TabIndex = 15;
            this.label35.Text = "Número";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new Point(258, 78);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new Size(90, 20);
            this.txtNumero.TabIndex = 16;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(354, 62);
            this.label36.Name = "label36";
            this.label36.TabIndex = 17;
            this.label36.Text = "Valor";
            // 
            // txtValorCheque
            // 
            this.txtValorCheque.TextAlign = HorizontalAlignment.Right;
            this.txtValorCheque.Location = new Point(354, 78);
            this.txtValorCheque.Name = "txtValorCheque";
            this.txtValorCheque.Size = new Size(100, 20);
            this.txtValorCheque.TabIndex = 18;
            this.txtValorCheque.Enter += new System.EventHandler(this.txtValorCheque_Enter);
            this.txtValorCheque.KeyPress += new KeyPressEventHandler(this.txtValorCheque_KeyPress);
            this.txtValorCheque.Leave += new System.EventHandler(this.txtValorCheque_Leave);
            this.txtValorCheque.Validated += new System.EventHandler(this.txtValorCheque_Validated);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(460, 62);
            this.label37.Name = "label37";
            this.label37.TabIndex = 19;
            this.label37.Text = "Vencimento";
            // 
            // dtDataVencimentoCheque
            // 
            this.dtDataVencimentoCheque.Format = DateTimePickerFormat.Short;
            this.dtDataVencimentoCheque.Location = new Point(460, 78);
            this.dtDataVencimentoCheque.Name = "dtDataVencimentoCheque";
            this.dtDataVencimentoCheque.Size = new Size(100, 20);
            this.dtDataVencimentoCheque.TabIndex = 20;
            this.dtDataVencimentoCheque.Validating += new System.ComponentModel.CancelEventHandler(this.dtDataVencimentoCheque_Validating);
            this.dtDataVencimentoCheque.Validated += new System.EventHandler(this.dtDataVencimentoCheque_Validated);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(566, 62);
            this.label38.Name = "label38";
            this.label38.TabIndex = 21;
            this.label38.Text = "Data base";
            // 
            // dtDataBase
            // 
            this.dtDataBase.Format = DateTimePickerFormat.Short;
            this.dtDataBase.Location = new Point(566, 78);
            this.dtDataBase.Name = "dtDataBase";
            this.dtDataBase.Size = new Size(100, 20);
            this.dtDataBase.TabIndex = 22;
            this.dtDataBase.CloseUp += new System.EventHandler(this.dtDataBase_CloseUp);
            this.dtDataBase.Validating += new System.ComponentModel.CancelEventHandler(this.dtDataBase_Validating);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(672, 62);
            this.label39.Name = "label39";
            this.label39.TabIndex = 23;
            this.label39.Text = "Dias";
            // 
            // txtDiasCheque
            // 
            this.txtDiasCheque.ReadOnly = true;
            this.txtDiasCheque.TextAlign = HorizontalAlignment.Right;
            this.txtDiasCheque.Location = new Point(672, 78);
            this.txtDiasCheque.Name = "txtDiasCheque";
            this.txtDiasCheque.Size = new Size(50, 20);
            this.txtDiasCheque.TabIndex = 24;
            this.txtDiasCheque.Text = "0";
            this.txtDiasCheque.Validated += new System.EventHandler(this.txtDiasCheque_Validated);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(728, 62);
            this.label40.Name = "label40";
            this.label40.TabIndex = 25;
            this.label40.Text = "Juros %";
            // 
            // txtJurosCheque
            // 
            this.txtJurosCheque.TextAlign = HorizontalAlignment.Right;
            this.txtJurosCheque.Location = new Point(728, 78);
            this.txtJurosCheque.Name = "txtJurosCheque";
            this.txtJurosCheque.Size = new Size(60, 20);
            this.txtJurosCheque.TabIndex = 26;
            this.txtJurosCheque.Text = "0";
            this.txtJurosCheque.KeyPress += new KeyPressEventHandler(this.txtJurosCheque_KeyPress);
            this.txtJurosCheque.Validated += new System.EventHandler(this.txtJurosCheque_Validated);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(794, 62);
            this.label41.Name = "label41";
            this.label41.TabIndex = 27;
            this.label41.Text = "Valor juros";
            // 
            // txtValorJurosCheque
            // 
            this.txtValorJurosCheque.ReadOnly = true;
            this.txtValorJurosCheque.TextAlign = HorizontalAlignment.Right;
            this.txtValorJurosCheque.Location = new Point(794, 78);
            this.txtValorJurosCheque.Name = "txtValorJurosCheque";
            this.txtValorJurosCheque.Size = new Size(80, 20);
            this.txtValorJurosCheque.TabIndex = 28;
            this.txtValorJurosCheque.Text = "R$ 0,00";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(880, 62);
            this.label42.Name = "label42";
            this.label42.TabIndex = 29;
            this.label42.Text = "Valor líquido";
            // 
            // txtValorLiquidoCheque
            // 
            this.txtValorLiquidoCheque.ReadOnly = true;
            this.txtValorLiquidoCheque.TextAlign = HorizontalAlignment.Right;
            this.txtValorLiquidoCheque.Location = new Point(880, 78);
            this.txtValorLiquidoCheque.Name = "txtValorLiquidoCheque";
            this.txtValorLiquidoCheque.Size = new Size(76, 20);
            this.txtValorLiquidoCheque.TabIndex = 30;
            this.txtValorLiquidoCheque.Text = "R$ 0,00";
            // 
            // btAdiconar
            // 
            this.btAdiconar.Location = new Point(10, 110);
            this.btAdiconar.Name = "btAdiconar";
            this.btAdiconar.Size = new Size(120, 25);
            this.btAdiconar.TabIndex = 31;
            this.btAdiconar.Text = "Adicionar cheque";
            this.btAdiconar.Click += new System.EventHandler(this.btAdiconar_Click);
            // 
            // btExcluirCheque
            // 
            this.btExcluirCheque.Location = new Point(136, 110);
            this.btExcluirCheque.Name = "btExcluirCheque";
            this.btExcluirCheque.Size = new Size(120, 25);
            this.btExcluirCheque.TabIndex = 32;
            this.btExcluirCheque.Text = "Excluir cheque";
            this.btExcluirCheque.Click += new System.EventHandler(this.btExcluirCheque_Click);
            // 
            // btLocalizarCheque
            // 
            this.btLocalizarCheque.Location = new Point(262, 110);
            this.btLocalizarCheque.Name = "btLocalizarCheque";
            this.btLocalizarCheque.Size = new Size(120, 25);
            this.btLocalizarCheque.TabIndex = 33;
            this.btLocalizarCheque.Text = "Localizar cheque";
            this.btLocalizarCheque.Click += new System.EventHandler(this.btLocalizarCheque_Click);
            // 
            // chkPagarComValorLiquido
            // 
            this.chkPagarComValorLiquido.AutoSize = true;
            this.chkPagarComValorLiquido.Location = new Point(400, 114);
            this.chkPagarComValorLiquido.Name = "chkPagarComValorLiquido";
            this.chkPagarComValorLiquido.TabIndex = 34;
            this.chkPagarComValorLiquido.Text = "Pagar com o valor líquido";
            // 
            // GridCheque
            // 
            this.GridCheque.AllowUserToAddRows = false;
            this.GridCheque.AllowUserToDeleteRows = false;
            this.GridCheque.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridCheque.Location = new Point(6, 158);
            this.GridCheque.Name = "GridCheque";
            this.GridCheque.Size = new Size(964, 234);
            this.GridCheque.TabIndex = 1;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new Point(6, 405);
            this.label43.Name = "label43";
            this.label43.TabIndex = 2;
            this.label43.Text = "% Desconto";
            // 
            // txtPercentualDescontoCheque
            // 
            this.txtPercentualDescontoCheque.TextAlign = HorizontalAlignment.Right;
            this.txtPercentualDescontoCheque.Location = new Point(80, 402);
            this.txtPercentualDescontoCheque.Name = "txtPercentualDescontoCheque";
            this.txtPercentualDescontoCheque.Size = new Size(60, 20);
            this.txtPercentualDescontoCheque.TabIndex = 3;
            this.txtPercentualDescontoCheque.Text = "0";
            this.txtPercentualDescontoCheque.KeyPress += new KeyPressEventHandler(this.txtPercentualDescontoCheque_KeyPress);
            this.txtPercentualDescontoCheque.Validating += new System.ComponentModel.CancelEventHandler(this.txtPercentualDescontoCheque_Validating);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(160, 405);
            this.label44.Name = "label44";
            this.label44.TabIndex = 4;
            this.label44.Text = "Desconto";
            // 
            // txtValorDescontoCheque
            // 
            this.txtValorDescontoCheque.ReadOnly = true;
            this.txtValorDescontoCheque.TextAlign = HorizontalAlignment.Right;
            this.txtValorDescontoCheque.Location = new Point(220, 402);
            this.txtValorDescontoCheque.Name = "txtValorDescontoCheque";
            this.txtValorDescontoCheque.Size = new Size(100, 20);
            this.txtValorDescontoCheque.TabIndex = 5;
            this.txtValorDescontoCheque.Text = "R$ 0,00";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new Point(340, 405);
            this.label45.Name = "label45";
            this.label45.TabIndex = 6;
            this.label45.Text = "Total líquido";
            // 
            // txtValorTotalLiquidoCheque
            // 
            this.txtValorTotalLiquidoCheque.ReadOnly = true;
            this.txtValorTotalLiquidoCheque.TextAlign = HorizontalAlignment.Right;
            this.txtValorTotalLiquidoCheque.Location = new Point(430, 402);
            this.txtValorTotalLiquidoCheque.Name = "txtValorTotalLiquidoCheque";
            this.txtValorTotalLiquidoCheque.Size = new Size(110, 20);
            this.txtValorTotalLiquidoCheque.TabIndex = 7;
            this.txtValorTotalLiquidoCheque.Text = "R$ 0,00";
            // 
            // GridContasAReceber
            // 
            this.GridContasAReceber.AllowUserToAddRows = false;
            this.GridContasAReceber.AllowUserToDeleteRows = false;
            this.GridContasAReceber.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridContasAReceber.Location = new Point(6, 6);
            this.GridContasAReceber.Name = "GridContasAReceber";
            this.GridContasAReceber.Size = new Size(964, 404);
            this.GridContasAReceber.TabIndex = 0;
            // 
            // lblTotalTitulos
            // 
            this.lblTotalTitulos.AutoSize = true;
            this.lblTotalTitulos.Location = new Point(6, 418);
            this.lblTotalTitulos.Name = "lblTotalTitulos";
            this.lblTotalTitulos.TabIndex = 1;
            this.lblTotalTitulos.Text = "Total de Títulos  : R$ 0,00";
            // 
            // GridLog
            // 
            this.GridLog.AllowUserToAddRows = false;
            this.GridLog.AllowUserToDeleteRows = false;
            this.GridLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridLog.Location = new Point(6, 6);
            this.GridLog.Name = "GridLog";
            this.GridLog.Size = new Size(964, 432);
            this.GridLog.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btSalvar);
            this.groupBox1.Controls.Add(this.btAbandonar);
            this.groupBox1.Location = new Point(8, 632);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(984, 46);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new Point(786, 13);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new Size(90, 27);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btAbandonar
            // 
            this.btAbandonar.DialogResult = DialogResult.Cancel;
            this.btAbandonar.Location = new Point(882, 13);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new Size(90, 27);
            this.btAbandonar.TabIndex = 1;
            this.btAbandonar.Text = "Fechar";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tooUsuario,
            this.tooVersao});
            this.statusStrip1.Location = new Point(0, 682);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1000, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new Size(40, 17);
            this.tooVersao.Text = "Versão";
            // 
            // BaixarFinanceiro_Novo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btAbandonar;
            this.ClientSize = new Size(1000, 704);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaixarFinanceiro_Novo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Baixar Título";
            this.Activated += new System.EventHandler(this.BaixarFinanceiro_Novo_Activated);
            this.Load += new System.EventHandler(this.BaixarFinanceiro_Load);
            this.Load += new System.EventHandler(this.BaixarFinanceiro_Novo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridBaixas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCheque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridContasAReceber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLog)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabHistorico.ResumeLayout(false);
            this.tabHistorico.PerformLayout();
            this.tabTitulos.ResumeLayout(false);
            this.tabTitulos.PerformLayout();
            this.tabCheques.ResumeLayout(false);
            this.tabCheques.PerformLayout();
            this.tabBaixa.ResumeLayout(false);
            this.tabBaixa.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox groupBox2;
        private Label label1;
        private TextBox txtCodigo;
        private Label label2;
        private TextBox txtTitulo;
        private Label label3;
        private TextBox txtParcela;
        private Label label4;
        private DateTimePicker dtDataCadastro;
        private Label label5;
        private DateTimePicker dtVencimento;
        private Label label6;
        private Label lblTipo;
        private Label label7;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBanco;
        private Button btConsultarOrigem;
        private Button btVisualizarPedido;
        private Label label8;
        private TextBox txtCliente;
        private Label label9;
        private TextBox txtNomeCliente;
        private Label label10;
        private TextBox txtCPJ_CNPJ;
        private Label label11;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private CheckBox chkMovCaixa;
        private Label label12;
        private TextBox txtObservacao;
        private TabControl tabControl1;
        private TabPage tabBaixa;
        private TabPage tabCheques;
        private TabPage tabTitulos;
        private TabPage tabHistorico;
        private GroupBox groupBox3;
        private Label label13;
        private TextBox txtValorParcela;
        private Label label14;
        private DateTimePicker dtDataBaixa;
        private Label label15;
        private TextBox txtPercentualJuros;
        private Label label16;
        private TextBox txtValorJuros;
        private Label label17;
        private TextBox txtValorMulta;
        private Label label18;
        private TextBox txtValorAcrescimo;
        private Label label19;
        private TextBox txtPercentualDesconto;
        private Label label20;
        private TextBox txtValorDesconto;
        private Label label21;
        private TextBox txtValorParcelaLiquido;
        private Label label22;
        private TextBox txtObsBaixa;
        private GroupBox groupBox4;
        private Label label23;
        private TextBox txtDinheiro;
        private Button btLancaDinheiro;
        private Label label24;
        private TextBox txtCartao;
        private Button btLancaCartao;
        private Label label25;
        private TextBox txtCheque;
        private Button btLancaCheque;
        private Label label26;
        private TextBox txtCredito;
        private Button btLancaCredito;
        private Label label27;
        private TextBox txtOutros;
        private Button txtLancaOutros;
        private CheckBox chkUsarCreditoCliente;
        private Label label28;
        private TextBox txtCreditoCliente;
        private Label label29;
        private TextBox txtCreditoUsado;
        private Button btVisualizarCredito;
        private Label label30;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFormaPagamento;
        private Button btFormaPagamento;
        private Button btAdicionarPagamento;
        private Button btExcluirPagamento;
        private DataGridView GridBaixas;
        private GroupBox groupBox5;
        private CheckBox chkProprio;
        private CheckBox chkTerceiro;
        private Label lblTipoCouF;
        private TextBox txtClienteCheque;
        private Label lblDescricaoTipo;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbClientesCheque;
        private Button btCadastrarCliente;
        private Label label31;
        private TextBox txtNominal;
        private Label label32;
        private TextBox txtBanco;
        private Label label33;
        private TextBox txtAgencia;
        private Label label34;
        private TextBox txtConta;
        private Label label35;
        private TextBox txtNumero;
        private Label label36;
        private TextBox txtValorCheque;
        private Label label37;
        private DateTimePicker dtDataVencimentoCheque;
        private Label label38;
        private DateTimePicker dtDataBase;
        private Label label39;
        private TextBox txtDiasCheque;
        private Label label40;
        private TextBox txtJurosCheque;
        private Label label41;
        private TextBox txtValorJurosCheque;
        private Label label42;
        private TextBox txtValorLiquidoCheque;
        private Button btAdiconar;
        private Button btExcluirCheque;
        private Button btLocalizarCheque;
        private CheckBox chkPagarComValorLiquido;
        private DataGridView GridCheque;
        private Label label43;
        private TextBox txtPercentualDescontoCheque;
        private Label label44;
        private TextBox txtValorDescontoCheque;
        private Label label45;
        private TextBox txtValorTotalLiquidoCheque;
        private DataGridView GridContasAReceber;
        private Label lblTotalTitulos;
        private DataGridView GridLog;
        private GroupBox groupBox1;
        private Button btSalvar;
        private Button btAbandonar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooUsuario;
        private ToolStripStatusLabel tooVersao;
    }
}

namespace BrasaTec
{
    partial class GerarOrcamento
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpOrcamento = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtDataInclusao = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCliente = new System.Windows.Forms.TextBox();
            this.cmbCliente = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbArmazemNovo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTabPreco = new System.Windows.Forms.ComboBox();
            this.chkTransformarEmVendaPDV = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.cmbVendedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPercentualComissao = new System.Windows.Forms.TextBox();
            this.tabOrcamento = new System.Windows.Forms.TabControl();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbOperacaoES = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkAprovartodos = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbProduto = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbCor = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbTamanho = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtQtd = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPrecoVenda = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTotalItem = new System.Windows.Forms.TextBox();
            this.btAdicionarItem = new System.Windows.Forms.Button();
            this.btExcluirItem = new System.Windows.Forms.Button();
            this.GridProduto = new System.Windows.Forms.DataGridView();
            this.tabEndereco = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbEnderecoDeEntrega = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbTipoDeFrete = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbTransportadora = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label18 = new System.Windows.Forms.Label();
            this.txtVolume = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPesoLiquido = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtPesoBruto = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtObservacao = new System.Windows.Forms.TextBox();
            this.grpTotais = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtQtdItens = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtQtdItensAprovada = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtValorTotalProdutos = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtPercentualDesconto = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtTotalDesconto = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtTotalFrete = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtTotalOutrasDespesas = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtTotalIPI = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtTotalST = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtTotalProdutos = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtTotalOrcamento = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtTotalCusto = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtLucro = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtTotalComissao = new System.Windows.Forms.TextBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btFechar = new System.Windows.Forms.Button();
            this.btFinalizar = new System.Windows.Forms.Button();
            this.btEstornar = new System.Windows.Forms.Button();
            this.btExcluir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).BeginInit();
            this.grpOrcamento.SuspendLayout();
            this.tabOrcamento.SuspendLayout();
            this.tabProdutos.SuspendLayout();
            this.tabEndereco.SuspendLayout();
            this.grpTotais.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOrcamento
            // 
            this.grpOrcamento.Controls.Add(this.txtPercentualComissao);
            this.grpOrcamento.Controls.Add(this.label7);
            this.grpOrcamento.Controls.Add(this.cmbVendedor);
            this.grpOrcamento.Controls.Add(this.txtVendedor);
            this.grpOrcamento.Controls.Add(this.label6);
            this.grpOrcamento.Controls.Add(this.chkTransformarEmVendaPDV);
            this.grpOrcamento.Controls.Add(this.cmbTabPreco);
            this.grpOrcamento.Controls.Add(this.label5);
            this.grpOrcamento.Controls.Add(this.cmbArmazemNovo);
            this.grpOrcamento.Controls.Add(this.label4);
            this.grpOrcamento.Controls.Add(this.cmbCliente);
            this.grpOrcamento.Controls.Add(this.txtCliente);
            this.grpOrcamento.Controls.Add(this.label3);
            this.grpOrcamento.Controls.Add(this.dtDataInclusao);
            this.grpOrcamento.Controls.Add(this.label2);
            this.grpOrcamento.Controls.Add(this.txtCodigo);
            this.grpOrcamento.Controls.Add(this.label1);
            this.grpOrcamento.Location = new System.Drawing.Point(8, 4);
            this.grpOrcamento.Name = "grpOrcamento";
            this.grpOrcamento.Size = new System.Drawing.Size(1164, 106);
            this.grpOrcamento.TabIndex = 0;
            this.grpOrcamento.Text = "Orçamento";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Nº Orçamento";
            // 
            // txtCodigo
            // 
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
            this.label2.Text = "Data";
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
            this.label3.Text = "Cliente";
            // 
            // txtCliente
            // 
            this.txtCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCliente.Location = new System.Drawing.Point(206, 36);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(70, 20);
            this.txtCliente.TabIndex = 5;
            // 
            // cmbCliente
            // 
            this.cmbCliente.Location = new System.Drawing.Point(280, 36);
            this.cmbCliente.Name = "cmbCliente";
            this.cmbCliente.Size = new System.Drawing.Size(300, 21);
            this.cmbCliente.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(588, 20);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Armazém";
            // 
            // cmbArmazemNovo
            // 
            this.cmbArmazemNovo.Location = new System.Drawing.Point(588, 36);
            this.cmbArmazemNovo.Name = "cmbArmazemNovo";
            this.cmbArmazemNovo.Size = new System.Drawing.Size(170, 21);
            this.cmbArmazemNovo.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(766, 20);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Tabela de Preço";
            // 
            // cmbTabPreco
            // 
            this.cmbTabPreco.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTabPreco.FormattingEnabled = true;
            this.cmbTabPreco.Location = new System.Drawing.Point(766, 36);
            this.cmbTabPreco.Name = "cmbTabPreco";
            this.cmbTabPreco.Size = new System.Drawing.Size(150, 21);
            this.cmbTabPreco.TabIndex = 10;
            // 
            // chkTransformarEmVendaPDV
            // 
            this.chkTransformarEmVendaPDV.AutoSize = true;
            this.chkTransformarEmVendaPDV.UseVisualStyleBackColor = true;
            this.chkTransformarEmVendaPDV.Location = new System.Drawing.Point(930, 38);
            this.chkTransformarEmVendaPDV.Name = "chkTransformarEmVendaPDV";
            this.chkTransformarEmVendaPDV.TabIndex = 11;
            this.chkTransformarEmVendaPDV.Text = "Transformar em venda balcão";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 62);
            this.label6.Name = "label6";
            this.label6.TabIndex = 12;
            this.label6.Text = "Vendedor";
            // 
            // txtVendedor
            // 
            this.txtVendedor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVendedor.Location = new System.Drawing.Point(10, 78);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(60, 20);
            this.txtVendedor.TabIndex = 13;
            // 
            // cmbVendedor
            // 
            this.cmbVendedor.Location = new System.Drawing.Point(74, 78);
            this.cmbVendedor.Name = "cmbVendedor";
            this.cmbVendedor.Size = new System.Drawing.Size(220, 21);
            this.cmbVendedor.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(302, 62);
            this.label7.Name = "label7";
            this.label7.TabIndex = 15;
            this.label7.Text = "% Comissão";
            // 
            // txtPercentualComissao
            // 
            this.txtPercentualComissao.ReadOnly = true;
            this.txtPercentualComissao.TabStop = false;
            this.txtPercentualComissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPercentualComissao.Location = new System.Drawing.Point(302, 78);
            this.txtPercentualComissao.Name = "txtPercentualComissao";
            this.txtPercentualComissao.Size = new System.Drawing.Size(70, 20);
            this.txtPercentualComissao.TabIndex = 16;
            this.txtPercentualComissao.Text = "0,00";
            // 
            // tabOrcamento
            // 
            this.tabOrcamento.Controls.Add(this.tabProdutos);
            this.tabOrcamento.Controls.Add(this.tabEndereco);
            this.tabOrcamento.SelectedIndex = 0;
            this.tabOrcamento.Location = new System.Drawing.Point(8, 114);
            this.tabOrcamento.Name = "tabOrcamento";
            this.tabOrcamento.Size = new System.Drawing.Size(1164, 430);
            this.tabOrcamento.TabIndex = 1;
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.GridProduto);
            this.tabProdutos.Controls.Add(this.btExcluirItem);
            this.tabProdutos.Controls.Add(this.btAdicionarItem);
            this.tabProdutos.Controls.Add(this.txtTotalItem);
            this.tabProdutos.Controls.Add(this.label14);
            this.tabProdutos.Controls.Add(this.txtPrecoVenda);
            this.tabProdutos.Controls.Add(this.label13);
            this.tabProdutos.Controls.Add(this.txtQtd);
            this.tabProdutos.Controls.Add(this.label12);
            this.tabProdutos.Controls.Add(this.cmbTamanho);
            this.tabProdutos.Controls.Add(this.label11);
            this.tabProdutos.Controls.Add(this.cmbCor);
            this.tabProdutos.Controls.Add(this.label10);
            this.tabProdutos.Controls.Add(this.cmbProduto);
            this.tabProdutos.Controls.Add(this.label9);
            this.tabProdutos.Controls.Add(this.chkAprovartodos);
            this.tabProdutos.Controls.Add(this.cmbOperacaoES);
            this.tabProdutos.Controls.Add(this.label8);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Size = new System.Drawing.Size(1156, 404);
            this.tabProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutos.UseVisualStyleBackColor = true;
            this.tabProdutos.Text = "Produtos";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 6);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            this.label8.Text = "Operação (E/S)";
            // 
            // cmbOperacaoES
            // 
            this.cmbOperacaoES.Location = new System.Drawing.Point(6, 22);
            this.cmbOperacaoES.Name = "cmbOperacaoES";
            this.cmbOperacaoES.Size = new System.Drawing.Size(260, 21);
            this.cmbOperacaoES.TabIndex = 1;
            // 
            // chkAprovartodos
            // 
            this.chkAprovartodos.AutoSize = true;
            this.chkAprovartodos.UseVisualStyleBackColor = true;
            this.chkAprovartodos.Location = new System.Drawing.Point(280, 24);
            this.chkAprovartodos.Name = "chkAprovartodos";
            this.chkAprovartodos.TabIndex = 2;
            this.chkAprovartodos.Text = "Aprovar todos os itens";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.TabIndex = 3;
            this.label9.Text = "Produto";
            // 
            // cmbProduto
            // 
            this.cmbProduto.Location = new System.Drawing.Point(6, 64);
            this.cmbProduto.Name = "cmbProduto";
            this.cmbProduto.Size = new System.Drawing.Size(320, 21);
            this.cmbProduto.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(330, 48);
            this.label10.Name = "label10";
            this.label10.TabIndex = 5;
            this.label10.Text = "Cor";
            // 
            // cmbCor
            // 
            this.cmbCor.FormattingEnabled = true;
            this.cmbCor.Location = new System.Drawing.Point(330, 64);
            this.cmbCor.Name = "cmbCor";
            this.cmbCor.Size = new System.Drawing.Size(110, 21);
            this.cmbCor.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(444, 48);
            this.label11.Name = "label11";
            this.label11.TabIndex = 7;
            this.label11.Text = "Tamanho";
            // 
            // cmbTamanho
            // 
            this.cmbTamanho.FormattingEnabled = true;
            this.cmbTamanho.Location = new System.Drawing.Point(444, 64);
            this.cmbTamanho.Name = "cmbTamanho";
            this.cmbTamanho.Size = new System.Drawing.Size(80, 21);
            this.cmbTamanho.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(528, 48);
            this.label12.Name = "label12";
            this.label12.TabIndex = 9;
            this.label12.Text = "Qtd.";
            // 
            // txtQtd
            // 
            this.txtQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtd.Location = new System.Drawing.Point(528, 64);
            this.txtQtd.Name = "txtQtd";
            this.txtQtd.Size = new System.Drawing.Size(60, 20);
            this.txtQtd.TabIndex = 10;
            this.txtQtd.Text = "1";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(592, 48);
            this.label13.Name = "label13";
            this.label13.TabIndex = 11;
            this.label13.Text = "Preço";
            // 
            // txtPrecoVenda
            // 
            this.txtPrecoVenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecoVenda.Location = new System.Drawing.Point(592, 64);
            this.txtPrecoVenda.Name = "txtPrecoVenda";
            this.txtPrecoVenda.Size = new System.Drawing.Size(90, 20);
            this.txtPrecoVenda.TabIndex = 12;
            this.txtPrecoVenda.Text = "R$ 0,00";
            this.txtPrecoVenda.Enter += new System.EventHandler(this.txtPrecoVenda_Enter);
            this.txtPrecoVenda.Validated += new System.EventHandler(this.txtPrecoVenda_Validated);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(686, 48);
            this.label14.Name = "label14";
            this.label14.TabIndex = 13;
            this.label14.Text = "Total";
            // 
            // txtTotalItem
            // 
            this.txtTotalItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalItem.ReadOnly = true;
            this.txtTotalItem.Location = new System.Drawing.Point(686, 64);
            this.txtTotalItem.Name = "txtTotalItem";
            this.txtTotalItem.Size = new System.Drawing.Size(100, 20);
            this.txtTotalItem.TabIndex = 14;
            this.txtTotalItem.Text = "R$ 0,00";
            // 
            // btAdicionarItem
            // 
            this.btAdicionarItem.UseVisualStyleBackColor = true;
            this.btAdicionarItem.Location = new System.Drawing.Point(792, 61);
            this.btAdicionarItem.Name = "btAdicionarItem";
            this.btAdicionarItem.Size = new System.Drawing.Size(110, 26);
            this.btAdicionarItem.TabIndex = 15;
            this.btAdicionarItem.Text = "Adicionar";
            // 
            // btExcluirItem
            // 
            this.btExcluirItem.UseVisualStyleBackColor = true;
            this.btExcluirItem.Location = new System.Drawing.Point(908, 61);
            this.btExcluirItem.Name = "btExcluirItem";
            this.btExcluirItem.Size = new System.Drawing.Size(110, 26);
            this.btExcluirItem.TabIndex = 16;
            this.btExcluirItem.Text = "Excluir item";
            // 
            // GridProduto
            // 
            this.GridProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridProduto.Location = new System.Drawing.Point(6, 92);
            this.GridProduto.Name = "GridProduto";
            this.GridProduto.Size = new System.Drawing.Size(1144, 306);
            this.GridProduto.TabIndex = 17;
            // 
            // tabEndereco
            // 
            this.tabEndereco.Controls.Add(this.txtObservacao);
            this.tabEndereco.Controls.Add(this.label21);
            this.tabEndereco.Controls.Add(this.txtPesoBruto);
            this.tabEndereco.Controls.Add(this.label20);
            this.tabEndereco.Controls.Add(this.txtPesoLiquido);
            this.tabEndereco.Controls.Add(this.label19);
            this.tabEndereco.Controls.Add(this.txtVolume);
            this.tabEndereco.Controls.Add(this.label18);
            this.tabEndereco.Controls.Add(this.cmbTransportadora);
            this.tabEndereco.Controls.Add(this.label17);
            this.tabEndereco.Controls.Add(this.cmbTipoDeFrete);
            this.tabEndereco.Controls.Add(this.label16);
            this.tabEndereco.Controls.Add(this.cmbEnderecoDeEntrega);
            this.tabEndereco.Controls.Add(this.label15);
            this.tabEndereco.Location = new System.Drawing.Point(4, 22);
            this.tabEndereco.Name = "tabEndereco";
            this.tabEndereco.Size = new System.Drawing.Size(1156, 404);
            this.tabEndereco.Padding = new System.Windows.Forms.Padding(3);
            this.tabEndereco.UseVisualStyleBackColor = true;
            this.tabEndereco.Text = "Endereço \\ Entrega";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 6);
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            this.label15.Text = "Endereço de Entrega";
            // 
            // cmbEnderecoDeEntrega
            // 
            this.cmbEnderecoDeEntrega.Location = new System.Drawing.Point(6, 22);
            this.cmbEnderecoDeEntrega.Name = "cmbEnderecoDeEntrega";
            this.cmbEnderecoDeEntrega.Size = new System.Drawing.Size(520, 21);
            this.cmbEnderecoDeEntrega.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(534, 6);
            this.label16.Name = "label16";
            this.label16.TabIndex = 2;
            this.label16.Text = "Tipo de Frete";
            // 
            // cmbTipoDeFrete
            // 
            this.cmbTipoDeFrete.Location = new System.Drawing.Point(534, 22);
            this.cmbTipoDeFrete.Name = "cmbTipoDeFrete";
            this.cmbTipoDeFrete.Size = new System.Drawing.Size(200, 21);
            this.cmbTipoDeFrete.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 50);
            this.label17.Name = "label17";
            this.label17.TabIndex = 4;
            this.label17.Text = "Transportadora";
            // 
            // cmbTransportadora
            // 
            this.cmbTransportadora.Location = new System.Drawing.Point(6, 66);
            this.cmbTransportadora.Name = "cmbTransportadora";
            this.cmbTransportadora.Size = new System.Drawing.Size(520, 21);
            this.cmbTransportadora.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(534, 50);
            this.label18.Name = "label18";
            this.label18.TabIndex = 6;
            this.label18.Text = "Volumes";
            // 
            // txtVolume
            // 
            this.txtVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolume.Location = new System.Drawing.Point(534, 66);
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Size = new System.Drawing.Size(70, 20);
            this.txtVolume.TabIndex = 7;
            this.txtVolume.Text = "0";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(612, 50);
            this.label19.Name = "label19";
            this.label19.TabIndex = 8;
            this.label19.Text = "Peso Líquido";
            // 
            // txtPesoLiquido
            // 
            this.txtPesoLiquido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPesoLiquido.Location = new System.Drawing.Point(612, 66);
            this.txtPesoLiquido.Name = "txtPesoLiquido";
            this.txtPesoLiquido.Size = new System.Drawing.Size(90, 20);
            this.txtPesoLiquido.TabIndex = 9;
            this.txtPesoLiquido.Text = "0,00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(710, 50);
            this.label20.Name = "label20";
            this.label20.TabIndex = 10;
            this.label20.Text = "Peso Bruto";
            // 
            // txtPesoBruto
            // 
            this.txtPesoBruto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPesoBruto.Location = new System.Drawing.Point(710, 66);
            this.txtPesoBruto.Name = "txtPesoBruto";
            this.txtPesoBruto.Size = new System.Drawing.Size(90, 20);
            this.txtPesoBruto.TabIndex = 11;
            this.txtPesoBruto.Text = "0,00";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 96);
            this.label21.Name = "label21";
            this.label21.TabIndex = 12;
            this.label21.Text = "Observação";
            // 
            // txtObservacao
            // 
            this.txtObservacao.Multiline = true;
            this.txtObservacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtObservacao.Location = new System.Drawing.Point(6, 112);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(1144, 286);
            this.txtObservacao.TabIndex = 13;
            // 
            // grpTotais
            // 
            this.grpTotais.Controls.Add(this.txtTotalComissao);
            this.grpTotais.Controls.Add(this.label35);
            this.grpTotais.Controls.Add(this.txtLucro);
            this.grpTotais.Controls.Add(this.label34);
            this.grpTotais.Controls.Add(this.txtTotalCusto);
            this.grpTotais.Controls.Add(this.label33);
            this.grpTotais.Controls.Add(this.txtTotalOrcamento);
            this.grpTotais.Controls.Add(this.label32);
            this.grpTotais.Controls.Add(this.txtTotalProdutos);
            this.grpTotais.Controls.Add(this.label31);
            this.grpTotais.Controls.Add(this.txtTotalST);
            this.grpTotais.Controls.Add(this.label30);
            this.grpTotais.Controls.Add(this.txtTotalIPI);
            this.grpTotais.Controls.Add(this.label29);
            this.grpTotais.Controls.Add(this.txtTotalOutrasDespesas);
            this.grpTotais.Controls.Add(this.label28);
            this.grpTotais.Controls.Add(this.txtTotalFrete);
            this.grpTotais.Controls.Add(this.label27);
            this.grpTotais.Controls.Add(this.txtTotalDesconto);
            this.grpTotais.Controls.Add(this.label26);
            this.grpTotais.Controls.Add(this.txtPercentualDesconto);
            this.grpTotais.Controls.Add(this.label25);
            this.grpTotais.Controls.Add(this.txtValorTotalProdutos);
            this.grpTotais.Controls.Add(this.label24);
            this.grpTotais.Controls.Add(this.txtQtdItensAprovada);
            this.grpTotais.Controls.Add(this.label23);
            this.grpTotais.Controls.Add(this.txtQtdItens);
            this.grpTotais.Controls.Add(this.label22);
            this.grpTotais.Location = new System.Drawing.Point(8, 548);
            this.grpTotais.Name = "grpTotais";
            this.grpTotais.Size = new System.Drawing.Size(1164, 70);
            this.grpTotais.TabIndex = 2;
            this.grpTotais.Text = "Totais";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 20);
            this.label22.Name = "label22";
            this.label22.TabIndex = 0;
            this.label22.Text = "Qtd. Itens";
            // 
            // txtQtdItens
            // 
            this.txtQtdItens.ReadOnly = true;
            this.txtQtdItens.TabStop = false;
            this.txtQtdItens.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdItens.Location = new System.Drawing.Point(8, 36);
            this.txtQtdItens.Name = "txtQtdItens";
            this.txtQtdItens.Size = new System.Drawing.Size(78, 20);
            this.txtQtdItens.TabIndex = 1;
            this.txtQtdItens.Text = "0";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(90, 20);
            this.label23.Name = "label23";
            this.label23.TabIndex = 2;
            this.label23.Text = "Qtd. Aprovada";
            // 
            // txtQtdItensAprovada
            // 
            this.txtQtdItensAprovada.ReadOnly = true;
            this.txtQtdItensAprovada.TabStop = false;
            this.txtQtdItensAprovada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdItensAprovada.Location = new System.Drawing.Point(90, 36);
            this.txtQtdItensAprovada.Name = "txtQtdItensAprovada";
            this.txtQtdItensAprovada.Size = new System.Drawing.Size(78, 20);
            this.txtQtdItensAprovada.TabIndex = 3;
            this.txtQtdItensAprovada.Text = "0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(172, 20);
            this.label24.Name = "label24";
            this.label24.TabIndex = 4;
            this.label24.Text = "Produtos";
            // 
            // txtValorTotalProdutos
            // 
            this.txtValorTotalProdutos.ReadOnly = true;
            this.txtValorTotalProdutos.TabStop = false;
            this.txtValorTotalProdutos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorTotalProdutos.Location = new System.Drawing.Point(172, 36);
            this.txtValorTotalProdutos.Name = "txtValorTotalProdutos";
            this.txtValorTotalProdutos.Size = new System.Drawing.Size(78, 20);
            this.txtValorTotalProdutos.TabIndex = 5;
            this.txtValorTotalProdutos.Text = "R$ 0,00";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(254, 20);
            this.label25.Name = "label25";
            this.label25.TabIndex = 6;
            this.label25.Text = "% Desconto";
            // 
            // txtPercentualDesconto
            // 
            this.txtPercentualDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPercentualDesconto.Location = new System.Drawing.Point(254, 36);
            this.txtPercentualDesconto.Name = "txtPercentualDesconto";
            this.txtPercentualDesconto.Size = new System.Drawing.Size(78, 20);
            this.txtPercentualDesconto.TabIndex = 7;
            this.txtPercentualDesconto.Text = "0,00";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(336, 20);
            this.label26.Name = "label26";
            this.label26.TabIndex = 8;
            this.label26.Text = "Desconto";
            // 
            // txtTotalDesconto
            // 
            this.txtTotalDesconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalDesconto.Location = new System.Drawing.Point(336, 36);
            this.txtTotalDesconto.Name = "txtTotalDesconto";
            this.txtTotalDesconto.Size = new System.Drawing.Size(78, 20);
            this.txtTotalDesconto.TabIndex = 9;
            this.txtTotalDesconto.Text = "R$ 0,00";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(418, 20);
            this.label27.Name = "label27";
            this.label27.TabIndex = 10;
            this.label27.Text = "Frete";
            // 
            // txtTotalFrete
            // 
            this.txtTotalFrete.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalFrete.Location = new System.Drawing.Point(418, 36);
            this.txtTotalFrete.Name = "txtTotalFrete";
            this.txtTotalFrete.Size = new System.Drawing.Size(78, 20);
            this.txtTotalFrete.TabIndex = 11;
            this.txtTotalFrete.Text = "R$ 0,00";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(500, 20);
            this.label28.Name = "label28";
            this.label28.TabIndex = 12;
            this.label28.Text = "Outras Despesas";
            // 
            // txtTotalOutrasDespesas
            // 
            this.txtTotalOutrasDespesas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalOutrasDespesas.Location = new System.Drawing.Point(500, 36);
            this.txtTotalOutrasDespesas.Name = "txtTotalOutrasDespesas";
            this.txtTotalOutrasDespesas.Size = new System.Drawing.Size(78, 20);
            this.txtTotalOutrasDespesas.TabIndex = 13;
            this.txtTotalOutrasDespesas.Text = "R$ 0,00";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(582, 20);
            this.label29.Name = "label29";
            this.label29.TabIndex = 14;
            this.label29.Text = "IPI";
            // 
            // txtTotalIPI
            // 
            this.txtTotalIPI.ReadOnly = true;
            this.txtTotalIPI.TabStop = false;
            this.txtTotalIPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalIPI.Location = new System.Drawing.Point(582, 36);
            this.txtTotalIPI.Name = "txtTotalIPI";
            this.txtTotalIPI.Size = new System.Drawing.Size(78, 20);
            this.txtTotalIPI.TabIndex = 15;
            this.txtTotalIPI.Text = "R$ 0,00";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(664, 20);
            this.label30.Name = "label30";
            this.label30.TabIndex = 16;
            this.label30.Text = "ICMS ST";
            // 
            // txtTotalST
            // 
            this.txtTotalST.ReadOnly = true;
            this.txtTotalST.TabStop = false;
            this.txtTotalST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalST.Location = new System.Drawing.Point(664, 36);
            this.txtTotalST.Name = "txtTotalST";
            this.txtTotalST.Size = new System.Drawing.Size(78, 20);
            this.txtTotalST.TabIndex = 17;
            this.txtTotalST.Text = "R$ 0,00";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(746, 20);
            this.label31.Name = "label31";
            this.label31.TabIndex = 18;
            this.label31.Text = "Total Bruto";
            // 
            // txtTotalProdutos
            // 
            this.txtTotalProdutos.ReadOnly = true;
            this.txtTotalProdutos.TabStop = false;
            this.txtTotalProdutos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalProdutos.Location = new System.Drawing.Point(746, 36);
            this.txtTotalProdutos.Name = "txtTotalProdutos";
            this.txtTotalProdutos.Size = new System.Drawing.Size(78, 20);
            this.txtTotalProdutos.TabIndex = 19;
            this.txtTotalProdutos.Text = "R$ 0,00";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(828, 20);
            this.label32.Name = "label32";
            this.label32.TabIndex = 20;
            this.label32.Text = "Total Orçamento";
            // 
            // txtTotalOrcamento
            // 
            this.txtTotalOrcamento.ReadOnly = true;
            this.txtTotalOrcamento.TabStop = false;
            this.txtTotalOrcamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalOrcamento.Location = new System.Drawing.Point(828, 36);
            this.txtTotalOrcamento.Name = "txtTotalOrcamento";
            this.txtTotalOrcamento.Size = new System.Drawing.Size(78, 20);
            this.txtTotalOrcamento.TabIndex = 21;
            this.txtTotalOrcamento.Text = "R$ 0,00";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(910, 20);
            this.label33.Name = "label33";
            this.label33.TabIndex = 22;
            this.label33.Text = "Custo";
            // 
            // txtTotalCusto
            // 
            this.txtTotalCusto.ReadOnly = true;
            this.txtTotalCusto.TabStop = false;
            this.txtTotalCusto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCusto.Location = new System.Drawing.Point(910, 36);
            this.txtTotalCusto.Name = "txtTotalCusto";
            this.txtTotalCusto.Size = new System.Drawing.Size(78, 20);
            this.txtTotalCusto.TabIndex = 23;
            this.txtTotalCusto.Text = "R$ 0,00";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(992, 20);
            this.label34.Name = "label34";
            this.label34.TabIndex = 24;
            this.label34.Text = "Lucro";
            // 
            // txtLucro
            // 
            this.txtLucro.ReadOnly = true;
            this.txtLucro.TabStop = false;
            this.txtLucro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLucro.Location = new System.Drawing.Point(992, 36);
            this.txtLucro.Name = "txtLucro";
            this.txtLucro.Size = new System.Drawing.Size(78, 20);
            this.txtLucro.TabIndex = 25;
            this.txtLucro.Text = "R$ 0,00";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(1074, 20);
            this.label35.Name = "label35";
            this.label35.TabIndex = 26;
            this.label35.Text = "Comissão";
            // 
            // txtTotalComissao
            // 
            this.txtTotalComissao.ReadOnly = true;
            this.txtTotalComissao.TabStop = false;
            this.txtTotalComissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalComissao.Location = new System.Drawing.Point(1074, 36);
            this.txtTotalComissao.Name = "txtTotalComissao";
            this.txtTotalComissao.Size = new System.Drawing.Size(78, 20);
            this.txtTotalComissao.TabIndex = 27;
            this.txtTotalComissao.Text = "R$ 0,00";
            // 
            // btSalvar
            // 
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Location = new System.Drawing.Point(946, 624);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(110, 30);
            this.btSalvar.TabIndex = 3;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btFinalizar
            // 
            this.btFinalizar.Location = new System.Drawing.Point(594, 624);
            this.btFinalizar.Name = "btFinalizar";
            this.btFinalizar.Size = new System.Drawing.Size(110, 30);
            this.btFinalizar.Text = "Finalizar";
            this.btFinalizar.UseVisualStyleBackColor = true;
            // 
            // btEstornar
            // 
            this.btEstornar.Location = new System.Drawing.Point(712, 624);
            this.btEstornar.Name = "btEstornar";
            this.btEstornar.Size = new System.Drawing.Size(110, 30);
            this.btEstornar.Text = "Estornar";
            this.btEstornar.UseVisualStyleBackColor = true;
            // 
            // btExcluir
            // 
            this.btExcluir.Location = new System.Drawing.Point(830, 624);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new System.Drawing.Size(110, 30);
            this.btExcluir.Text = "Excluir";
            this.btExcluir.UseVisualStyleBackColor = true;
            // 
            // btFechar
            // 
            this.btFechar.UseVisualStyleBackColor = true;
            this.btFechar.Location = new System.Drawing.Point(1062, 624);
            this.btFechar.Name = "btFechar";
            this.btFechar.Size = new System.Drawing.Size(110, 30);
            this.btFechar.TabIndex = 4;
            this.btFechar.Text = "Fechar";
            // 
            // GerarOrcamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1180, 680);
            this.Controls.Add(this.btFechar);
            this.Controls.Add(this.btFinalizar);
            this.Controls.Add(this.btEstornar);
            this.Controls.Add(this.btExcluir);
            this.Controls.Add(this.btSalvar);
            this.Controls.Add(this.grpTotais);
            this.Controls.Add(this.tabOrcamento);
            this.Controls.Add(this.grpOrcamento);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "GerarOrcamento";
            this.Text = "Orçamento";
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).EndInit();
            this.grpOrcamento.ResumeLayout(false);
            this.grpOrcamento.PerformLayout();
            this.tabOrcamento.ResumeLayout(false);
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            this.tabEndereco.ResumeLayout(false);
            this.tabEndereco.PerformLayout();
            this.grpTotais.ResumeLayout(false);
            this.grpTotais.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpOrcamento;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtDataInclusao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCliente;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCliente;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbArmazemNovo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbTabPreco;
        private System.Windows.Forms.CheckBox chkTransformarEmVendaPDV;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtVendedor;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPercentualComissao;
        private System.Windows.Forms.TabControl tabOrcamento;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbOperacaoES;
        private System.Windows.Forms.CheckBox chkAprovartodos;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProduto;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbCor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbTamanho;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtQtd;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPrecoVenda;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTotalItem;
        private System.Windows.Forms.Button btAdicionarItem;
        private System.Windows.Forms.Button btExcluirItem;
        private System.Windows.Forms.DataGridView GridProduto;
        private System.Windows.Forms.TabPage tabEndereco;
        private System.Windows.Forms.Label label15;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbEnderecoDeEntrega;
        private System.Windows.Forms.Label label16;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTipoDeFrete;
        private System.Windows.Forms.Label label17;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTransportadora;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtVolume;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPesoLiquido;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPesoBruto;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtObservacao;
        private System.Windows.Forms.GroupBox grpTotais;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtQtdItens;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtQtdItensAprovada;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtValorTotalProdutos;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtPercentualDesconto;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtTotalDesconto;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtTotalFrete;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtTotalOutrasDespesas;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtTotalIPI;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtTotalST;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtTotalProdutos;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTotalOrcamento;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtTotalCusto;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtLucro;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtTotalComissao;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btFechar;
        private System.Windows.Forms.Button btFinalizar;
        private System.Windows.Forms.Button btEstornar;
        private System.Windows.Forms.Button btExcluir;
    }
}

/*
 * The rest of the product form's layout: InitializeComponent (CadastroDeProduto.Controles.cs) constructs
 * every control and configures the first ones, then calls these parts in order. They place the
 * remaining controls on the eleven tabs of tabCadProduto, wire the handlers the other pieces
 * define, and resume the layout that InitializeComponent suspended.
 */
using System;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {

        /// <summary>Finishes the Produto tab (from txtEnderecoProduto on), its supplier grid's columns, and the NF-e / NFC-e and Imagem tabs.</summary>
        private void InitializeComponentPart2()
        {
            this.txtEnderecoProduto.Location = new System.Drawing.Point(745, 25);
            this.txtEnderecoProduto.Margin = new System.Windows.Forms.Padding(4);
            this.txtEnderecoProduto.Name = "txtEnderecoProduto";
            this.txtEnderecoProduto.Size = new System.Drawing.Size(425, 23);
            this.txtEnderecoProduto.TabIndex = 16;
            this.toolTip1.SetToolTip(this.txtEnderecoProduto, "Endereço do produto no estoque");
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(741, 6);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(62, 16);
            this.label25.TabIndex = 160;
            this.label25.Text = "Endereço";
            // 
            // txtEstoqueGeral
            // 
            this.txtEstoqueGeral.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEstoqueGeral.Enabled = false;
            this.txtEstoqueGeral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEstoqueGeral.Location = new System.Drawing.Point(745, 101);
            this.txtEstoqueGeral.Margin = new System.Windows.Forms.Padding(4);
            this.txtEstoqueGeral.Name = "txtEstoqueGeral";
            this.txtEstoqueGeral.Size = new System.Drawing.Size(129, 23);
            this.txtEstoqueGeral.TabIndex = 155;
            this.txtEstoqueGeral.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(741, 84);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(97, 16);
            this.label13.TabIndex = 161;
            this.label13.Text = "Estoque Geral";
            // 
            // btUnidadeVenda
            // 
            this.btUnidadeVenda.Location = new System.Drawing.Point(520, 100);
            this.btUnidadeVenda.Margin = new System.Windows.Forms.Padding(4);
            this.btUnidadeVenda.Name = "btUnidadeVenda";
            this.btUnidadeVenda.Size = new System.Drawing.Size(33, 28);
            this.btUnidadeVenda.TabIndex = 8;
            this.btUnidadeVenda.Text = "+";
            this.toolTip1.SetToolTip(this.btUnidadeVenda, "Nova Unidade de Venda");
            this.btUnidadeVenda.UseVisualStyleBackColor = true;
            // 
            // btArmazem
            // 
            this.btArmazem.Location = new System.Drawing.Point(705, 100);
            this.btArmazem.Margin = new System.Windows.Forms.Padding(4);
            this.btArmazem.Name = "btArmazem";
            this.btArmazem.Size = new System.Drawing.Size(33, 28);
            this.btArmazem.TabIndex = 10;
            this.btArmazem.Text = "+";
            this.toolTip1.SetToolTip(this.btArmazem, "Novo Armazém");
            this.btArmazem.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(8, 84);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(97, 16);
            this.label12.TabIndex = 162;
            this.label12.Text = "Data Cadastro";
            // 
            // dtDataCadastro
            // 
            this.dtDataCadastro.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtDataCadastro.Enabled = false;
            this.dtDataCadastro.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDataCadastro.Location = new System.Drawing.Point(12, 101);
            this.dtDataCadastro.Margin = new System.Windows.Forms.Padding(4);
            this.dtDataCadastro.Name = "dtDataCadastro";
            this.dtDataCadastro.Size = new System.Drawing.Size(100, 23);
            this.dtDataCadastro.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(8, 192);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 16);
            this.label11.TabIndex = 163;
            this.label11.Text = "Detalhes";
            // 
            // txtDetalhes
            // 
            this.txtDetalhes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetalhes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDetalhes.Location = new System.Drawing.Point(12, 211);
            this.txtDetalhes.Margin = new System.Windows.Forms.Padding(4);
            this.txtDetalhes.Name = "txtDetalhes";
            this.txtDetalhes.Size = new System.Drawing.Size(655, 85);
            this.txtDetalhes.TabIndex = 156;
            this.txtDetalhes.TextChanged += new System.EventHandler(this.txtDetalhes_TextChanged);
            // 
            // cmbUnidadeVenda
            // 
            this.cmbUnidadeVenda.FormattingEnabled = true;
            this.cmbUnidadeVenda.Location = new System.Drawing.Point(372, 101);
            this.cmbUnidadeVenda.Margin = new System.Windows.Forms.Padding(4);
            this.cmbUnidadeVenda.Name = "cmbUnidadeVenda";
            this.cmbUnidadeVenda.Size = new System.Drawing.Size(144, 24);
            this.cmbUnidadeVenda.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(368, 84);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 16);
            this.label9.TabIndex = 164;
            this.label9.Text = "* Und. Venda";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(557, 84);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 16);
            this.label7.TabIndex = 165;
            this.label7.Text = "* Armazém";
            // 
            // cmbArmazem
            // 
            this.cmbArmazem.FormattingEnabled = true;
            this.cmbArmazem.Location = new System.Drawing.Point(561, 101);
            this.cmbArmazem.Margin = new System.Windows.Forms.Padding(4);
            this.cmbArmazem.Name = "cmbArmazem";
            this.cmbArmazem.Size = new System.Drawing.Size(140, 24);
            this.cmbArmazem.TabIndex = 9;
            // 
            // lblOrigem
            // 
            this.lblOrigem.AutoSize = true;
            this.lblOrigem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigem.Location = new System.Drawing.Point(8, 142);
            this.lblOrigem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOrigem.Name = "lblOrigem";
            this.lblOrigem.Size = new System.Drawing.Size(83, 16);
            this.lblOrigem.TabIndex = 166;
            this.lblOrigem.Text = "* Categoria";
            // 
            // txtReferencia
            // 
            this.txtReferencia.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferencia.MaxLength = 50;
            this.txtReferencia.Location = new System.Drawing.Point(557, 25);
            this.txtReferencia.Margin = new System.Windows.Forms.Padding(4);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(180, 23);
            this.txtReferencia.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(553, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 16);
            this.label3.TabIndex = 167;
            this.label3.Text = "* Referência";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricao.Location = new System.Drawing.Point(119, 25);
            this.txtDescricao.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(430, 23);
            this.txtDescricao.TabIndex = 2;
            this.txtDescricao.Validated += new System.EventHandler(this.txtDescricao_Validated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(115, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 16);
            this.label2.TabIndex = 168;
            this.label2.Text = "* Descrição";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Enabled = false;
            this.txtCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCodigo.Location = new System.Drawing.Point(12, 25);
            this.txtCodigo.Margin = new System.Windows.Forms.Padding(4);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(100, 23);
            this.txtCodigo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 169;
            this.label1.Text = "Código";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(8, 300);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(132, 16);
            this.label22.TabIndex = 170;
            this.label22.Text = "Descrição Resumida";
            // 
            // txtDescricaoResumida
            // 
            this.txtDescricaoResumida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescricaoResumida.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoResumida.Location = new System.Drawing.Point(12, 318);
            this.txtDescricaoResumida.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescricaoResumida.Name = "txtDescricaoResumida";
            this.txtDescricaoResumida.Size = new System.Drawing.Size(420, 50);
            this.txtDescricaoResumida.TabIndex = 157;
            // 
            // txtMedidasProduto
            // 
            this.txtMedidasProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMedidasProduto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMedidasProduto.Location = new System.Drawing.Point(440, 318);
            this.txtMedidasProduto.Margin = new System.Windows.Forms.Padding(4);
            this.txtMedidasProduto.Name = "txtMedidasProduto";
            this.txtMedidasProduto.Size = new System.Drawing.Size(227, 50);
            this.txtMedidasProduto.TabIndex = 158;
            this.toolTip1.SetToolTip(this.txtMedidasProduto, "Medidas do Produto");
            this.tabCadastro.Controls.Add(this.label22);
            this.tabCadastro.Controls.Add(this.txtDescricaoResumida);
            this.tabCadastro.Controls.Add(this.txtMedidasProduto);
            this.chkAtivo.CheckedChanged += new System.EventHandler(this.chkAtivo_CheckedChanged);
            // 
            // GridFornecedor: its columns, which the supplier rows are added to by position
            // 
            this.GridFornecedor.AllowUserToAddRows = false;
            System.Windows.Forms.DataGridViewCheckBoxColumn colFornecedor0 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            colFornecedor0.Name = "Principal";
            colFornecedor0.HeaderText = "Principal";
            colFornecedor0.Width = 70;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor1.Name = "Cod.";
            colFornecedor1.HeaderText = "Cod.";
            colFornecedor1.Width = 60;
            colFornecedor1.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor2.Name = "Fornecedor";
            colFornecedor2.HeaderText = "Fornecedor";
            colFornecedor2.Width = 250;
            colFornecedor2.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor3.Name = "Ref.";
            colFornecedor3.HeaderText = "Ref.";
            colFornecedor3.Width = 100;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor4.Name = "R$ Compra";
            colFornecedor4.HeaderText = "R$ Compra";
            colFornecedor4.Width = 90;
            colFornecedor4.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor5.Name = "Unidade";
            colFornecedor5.HeaderText = "Unidade";
            colFornecedor5.Width = 70;
            colFornecedor5.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor6.Name = "Fator Conversão";
            colFornecedor6.HeaderText = "Fator Conversão";
            colFornecedor6.Width = 110;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor7.Name = "R$ Compra Unidade";
            colFornecedor7.HeaderText = "R$ Compra Unidade";
            colFornecedor7.Width = 120;
            colFornecedor7.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor8.Name = "Telefone";
            colFornecedor8.HeaderText = "Telefone";
            colFornecedor8.Width = 110;
            colFornecedor8.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor9.Name = "E-mail";
            colFornecedor9.HeaderText = "E-mail";
            colFornecedor9.Width = 160;
            colFornecedor9.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor10.Name = "CodUnidade";
            colFornecedor10.HeaderText = "CodUnidade";
            colFornecedor10.Width = 60;
            colFornecedor10.Visible = false;
            colFornecedor10.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor11.Name = "Codigo";
            colFornecedor11.HeaderText = "Codigo";
            colFornecedor11.Width = 60;
            colFornecedor11.Visible = false;
            colFornecedor11.ReadOnly = true;
            System.Windows.Forms.DataGridViewTextBoxColumn colFornecedor12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colFornecedor12.Name = "Status";
            colFornecedor12.HeaderText = "Status";
            colFornecedor12.Width = 90;
            colFornecedor12.Visible = false;
            colFornecedor12.ReadOnly = true;
            this.GridFornecedor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                colFornecedor0,
                colFornecedor1,
                colFornecedor2,
                colFornecedor3,
                colFornecedor4,
                colFornecedor5,
                colFornecedor6,
                colFornecedor7,
                colFornecedor8,
                colFornecedor9,
                colFornecedor10,
                colFornecedor11,
                colFornecedor12});
            // 
            // tabNFeNFCe
            // 
            this.tabNFeNFCe.Controls.Add(this.label24);
            this.tabNFeNFCe.Controls.Add(this.cmbOrigem);
            this.tabNFeNFCe.Controls.Add(this.label51);
            this.tabNFeNFCe.Controls.Add(this.cmbCSOSNPessoaFisica);
            this.tabNFeNFCe.Controls.Add(this.label21);
            this.tabNFeNFCe.Controls.Add(this.cmbCSOSNPessoaJuridica);
            this.tabNFeNFCe.Controls.Add(this.chkPossuiST);
            this.tabNFeNFCe.Controls.Add(this.grpPossuiST);
            this.tabNFeNFCe.Location = new System.Drawing.Point(4, 25);
            this.tabNFeNFCe.Name = "tabNFeNFCe";
            this.tabNFeNFCe.Padding = new System.Windows.Forms.Padding(4);
            this.tabNFeNFCe.Size = new System.Drawing.Size(1183, 567);
            this.tabNFeNFCe.TabIndex = 1;
            this.tabNFeNFCe.Text = "NF-e / NFC-e";
            this.tabNFeNFCe.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 6);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(48, 16);
            this.label24.TabIndex = 0;
            this.label24.Text = "Origem";
            // 
            // cmbOrigem
            // 
            this.cmbOrigem.Location = new System.Drawing.Point(12, 25);
            this.cmbOrigem.Margin = new System.Windows.Forms.Padding(4);
            this.cmbOrigem.Name = "cmbOrigem";
            this.cmbOrigem.Size = new System.Drawing.Size(560, 26);
            this.cmbOrigem.TabIndex = 1;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 60);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(139, 16);
            this.label51.TabIndex = 2;
            this.label51.Text = "CSOSN Pessoa Física";
            // 
            // cmbCSOSNPessoaFisica
            // 
            this.cmbCSOSNPessoaFisica.Location = new System.Drawing.Point(12, 79);
            this.cmbCSOSNPessoaFisica.Margin = new System.Windows.Forms.Padding(4);
            this.cmbCSOSNPessoaFisica.Name = "cmbCSOSNPessoaFisica";
            this.cmbCSOSNPessoaFisica.Size = new System.Drawing.Size(560, 26);
            this.cmbCSOSNPessoaFisica.TabIndex = 3;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 114);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(153, 16);
            this.label21.TabIndex = 4;
            this.label21.Text = "CSOSN Pessoa Jurídica";
            // 
            // cmbCSOSNPessoaJuridica
            // 
            this.cmbCSOSNPessoaJuridica.Location = new System.Drawing.Point(12, 133);
            this.cmbCSOSNPessoaJuridica.Margin = new System.Windows.Forms.Padding(4);
            this.cmbCSOSNPessoaJuridica.Name = "cmbCSOSNPessoaJuridica";
            this.cmbCSOSNPessoaJuridica.Size = new System.Drawing.Size(560, 26);
            this.cmbCSOSNPessoaJuridica.TabIndex = 5;
            // 
            // chkPossuiST
            // 
            this.chkPossuiST.AutoSize = true;
            this.chkPossuiST.Location = new System.Drawing.Point(12, 172);
            this.chkPossuiST.Margin = new System.Windows.Forms.Padding(4);
            this.chkPossuiST.Name = "chkPossuiST";
            this.chkPossuiST.Size = new System.Drawing.Size(238, 21);
            this.chkPossuiST.TabIndex = 6;
            this.chkPossuiST.Text = "Possui Substituição Tributária";
            this.chkPossuiST.UseVisualStyleBackColor = true;
            this.chkPossuiST.Click += new System.EventHandler(this.chkPossuiST_Click);
            this.chkPossuiST.CheckedChanged += new System.EventHandler(this.chkPossuiST_CheckedChanged);
            // 
            // grpPossuiST
            // 
            this.grpPossuiST.Controls.Add(this.lbl);
            this.grpPossuiST.Controls.Add(this.txtCEST);
            this.grpPossuiST.Controls.Add(this.label18);
            this.grpPossuiST.Controls.Add(this.txtMVA);
            this.grpPossuiST.Controls.Add(this.label19);
            this.grpPossuiST.Controls.Add(this.txtIPI);
            this.grpPossuiST.Location = new System.Drawing.Point(12, 200);
            this.grpPossuiST.Margin = new System.Windows.Forms.Padding(4);
            this.grpPossuiST.Name = "grpPossuiST";
            this.grpPossuiST.Padding = new System.Windows.Forms.Padding(4);
            this.grpPossuiST.Size = new System.Drawing.Size(560, 80);
            this.grpPossuiST.TabIndex = 7;
            this.grpPossuiST.TabStop = false;
            this.grpPossuiST.Text = "Substituição Tributária";
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(8, 22);
            this.lbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(34, 16);
            this.lbl.TabIndex = 0;
            this.lbl.Text = "CEST";
            // 
            // txtCEST
            // 
            this.txtCEST.MaxLength = 7;
            this.txtCEST.Location = new System.Drawing.Point(12, 41);
            this.txtCEST.Margin = new System.Windows.Forms.Padding(4);
            this.txtCEST.Name = "txtCEST";
            this.txtCEST.Size = new System.Drawing.Size(140, 23);
            this.txtCEST.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(166, 22);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(55, 16);
            this.label18.TabIndex = 2;
            this.label18.Text = "MVA (%)";
            // 
            // txtMVA
            // 
            this.txtMVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMVA.Location = new System.Drawing.Point(170, 41);
            this.txtMVA.Margin = new System.Windows.Forms.Padding(4);
            this.txtMVA.Name = "txtMVA";
            this.txtMVA.Size = new System.Drawing.Size(100, 23);
            this.txtMVA.TabIndex = 3;
            this.txtMVA.Text = "0";
            this.txtMVA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMVA_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(284, 22);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(55, 16);
            this.label19.TabIndex = 4;
            this.label19.Text = "IPI (%)";
            // 
            // txtIPI
            // 
            this.txtIPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPI.Location = new System.Drawing.Point(288, 41);
            this.txtIPI.Margin = new System.Windows.Forms.Padding(4);
            this.txtIPI.Name = "txtIPI";
            this.txtIPI.Size = new System.Drawing.Size(100, 23);
            this.txtIPI.TabIndex = 5;
            this.txtIPI.Text = "0";
            this.txtIPI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPI_KeyPress);
            // 
            // tabImagem
            // 
            this.tabImagem.Controls.Add(this.label15);
            this.tabImagem.Controls.Add(this.txtArquivo);
            this.tabImagem.Controls.Add(this.btBuscarImagem);
            this.tabImagem.Controls.Add(this.label16);
            this.tabImagem.Controls.Add(this.pctImagem);
            this.tabImagem.Location = new System.Drawing.Point(4, 25);
            this.tabImagem.Name = "tabImagem";
            this.tabImagem.Padding = new System.Windows.Forms.Padding(4);
            this.tabImagem.Size = new System.Drawing.Size(1183, 567);
            this.tabImagem.TabIndex = 2;
            this.tabImagem.Text = "Imagem";
            this.tabImagem.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 6);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Arquivo";
            // 
            // txtArquivo
            // 
            this.txtArquivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtArquivo.ReadOnly = true;
            this.txtArquivo.Location = new System.Drawing.Point(12, 25);
            this.txtArquivo.Margin = new System.Windows.Forms.Padding(4);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new System.Drawing.Size(760, 23);
            this.txtArquivo.TabIndex = 1;
            // 
            // btBuscarImagem
            // 
            this.btBuscarImagem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBuscarImagem.Location = new System.Drawing.Point(780, 23);
            this.btBuscarImagem.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarImagem.Name = "btBuscarImagem";
            this.btBuscarImagem.Size = new System.Drawing.Size(110, 28);
            this.btBuscarImagem.TabIndex = 2;
            this.btBuscarImagem.Text = "Buscar...";
            this.toolTip1.SetToolTip(this.btBuscarImagem, "Buscar Imagem");
            this.btBuscarImagem.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 60);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 16);
            this.label16.TabIndex = 3;
            this.label16.Text = "Imagem do Produto";
            // 
            // pctImagem
            // 
            this.pctImagem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pctImagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pctImagem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctImagem.Location = new System.Drawing.Point(12, 80);
            this.pctImagem.Margin = new System.Windows.Forms.Padding(4);
            this.pctImagem.Name = "pctImagem";
            this.pctImagem.Size = new System.Drawing.Size(600, 470);
            this.pctImagem.TabIndex = 4;
        }

        /// <summary>The SKU tab: colour/size variants, prices, measures, the bulk-apply box and the SKU photos.</summary>
        private void InitializeComponentPart3()
        {
            // 
            // tabSKU
            // 
            this.tabSKU.Controls.Add(this.label27);
            this.tabSKU.Controls.Add(this.cmbCor);
            this.tabSKU.Controls.Add(this.button2);
            this.tabSKU.Controls.Add(this.label28);
            this.tabSKU.Controls.Add(this.cmbTamanho);
            this.tabSKU.Controls.Add(this.button3);
            this.tabSKU.Controls.Add(this.label30);
            this.tabSKU.Controls.Add(this.txtValorCustoCorTamanho);
            this.tabSKU.Controls.Add(this.label40);
            this.tabSKU.Controls.Add(this.txtMarkupIncial);
            this.tabSKU.Controls.Add(this.label39);
            this.tabSKU.Controls.Add(this.label26);
            this.tabSKU.Controls.Add(this.txtValorVendaCorTamanho);
            this.tabSKU.Controls.Add(this.label46);
            this.tabSKU.Controls.Add(this.txtEan);
            this.tabSKU.Controls.Add(this.label47);
            this.tabSKU.Controls.Add(this.txtReferenciaSKU);
            this.tabSKU.Controls.Add(this.label31);
            this.tabSKU.Controls.Add(this.txtAltura);
            this.tabSKU.Controls.Add(this.label32);
            this.tabSKU.Controls.Add(this.txtLargura);
            this.tabSKU.Controls.Add(this.label33);
            this.tabSKU.Controls.Add(this.txtComprimento);
            this.tabSKU.Controls.Add(this.label34);
            this.tabSKU.Controls.Add(this.txtPesoCorTamanho);
            this.tabSKU.Controls.Add(this.label10);
            this.tabSKU.Controls.Add(this.txtDescricaoSku);
            this.tabSKU.Controls.Add(this.chkNaoUtilizoEAN);
            this.tabSKU.Controls.Add(this.chkAgruparPorTamanhos);
            this.tabSKU.Controls.Add(this.btAdicionarCorTamanho);
            this.tabSKU.Controls.Add(this.btAlterarCorTamanho);
            this.tabSKU.Controls.Add(this.btAbandonarAlteracao);
            this.tabSKU.Controls.Add(this.btExcluirCorTamanho);
            this.tabSKU.Controls.Add(this.btAtualizarPrecoVenda);
            this.tabSKU.Controls.Add(this.chkSomenteSKUAtivo);
            this.tabSKU.Controls.Add(this.groupBox2);
            this.tabSKU.Controls.Add(this.lblQtdSKU);
            this.tabSKU.Controls.Add(this.lblMsgMaximoSkusAtivos);
            this.tabSKU.Controls.Add(this.GridCorTamanhoProduto);
            this.tabSKU.Controls.Add(this.label42);
            this.tabSKU.Controls.Add(this.txtLabelFoto);
            this.tabSKU.Controls.Add(this.label44);
            this.tabSKU.Controls.Add(this.txtTextoImagem);
            this.tabSKU.Controls.Add(this.btAdicionarFotoProduto);
            this.tabSKU.Controls.Add(this.btAlterarFotoProduto);
            this.tabSKU.Controls.Add(this.btExcluirFotoProdutoCorTamanho);
            this.tabSKU.Controls.Add(this.GridFotosProdutoCorTamanho);
            this.tabSKU.Controls.Add(this.pctImagemSKU);
            this.tabSKU.Location = new System.Drawing.Point(4, 25);
            this.tabSKU.Name = "tabSKU";
            this.tabSKU.Padding = new System.Windows.Forms.Padding(4);
            this.tabSKU.Size = new System.Drawing.Size(1183, 567);
            this.tabSKU.TabIndex = 3;
            this.tabSKU.Text = "SKU (Cor / Tamanho)";
            this.tabSKU.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 6);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(27, 16);
            this.label27.TabIndex = 0;
            this.label27.Text = "Cor";
            // 
            // cmbCor
            // 
            this.cmbCor.Location = new System.Drawing.Point(12, 24);
            this.cmbCor.Margin = new System.Windows.Forms.Padding(4);
            this.cmbCor.Name = "cmbCor";
            this.cmbCor.Size = new System.Drawing.Size(150, 26);
            this.cmbCor.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(166, 23);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(33, 28);
            this.button2.TabIndex = 2;
            this.button2.Text = "+";
            this.toolTip1.SetToolTip(this.button2, "Nova Cor");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(204, 6);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(55, 16);
            this.label28.TabIndex = 3;
            this.label28.Text = "Tamanho";
            // 
            // cmbTamanho
            // 
            this.cmbTamanho.Location = new System.Drawing.Point(208, 24);
            this.cmbTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.cmbTamanho.Name = "cmbTamanho";
            this.cmbTamanho.Size = new System.Drawing.Size(110, 26);
            this.cmbTamanho.TabIndex = 4;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(322, 23);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(33, 28);
            this.button3.TabIndex = 5;
            this.button3.Text = "+";
            this.toolTip1.SetToolTip(this.button3, "Novo Tamanho");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(360, 6);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(62, 16);
            this.label30.TabIndex = 6;
            this.label30.Text = "R$ Custo";
            // 
            // txtValorCustoCorTamanho
            // 
            this.txtValorCustoCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorCustoCorTamanho.Location = new System.Drawing.Point(364, 24);
            this.txtValorCustoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtValorCustoCorTamanho.Name = "txtValorCustoCorTamanho";
            this.txtValorCustoCorTamanho.Size = new System.Drawing.Size(85, 23);
            this.txtValorCustoCorTamanho.TabIndex = 7;
            this.txtValorCustoCorTamanho.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValorCustoCorTamanho_KeyPress);
            this.txtValorCustoCorTamanho.Validated += new System.EventHandler(this.txtValorCustoCorTamanho_Validated);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(453, 6);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(48, 16);
            this.label40.TabIndex = 8;
            this.label40.Text = "Markup";
            // 
            // txtMarkupIncial
            // 
            this.txtMarkupIncial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMarkupIncial.Location = new System.Drawing.Point(457, 24);
            this.txtMarkupIncial.Margin = new System.Windows.Forms.Padding(4);
            this.txtMarkupIncial.Name = "txtMarkupIncial";
            this.txtMarkupIncial.Size = new System.Drawing.Size(60, 23);
            this.txtMarkupIncial.TabIndex = 9;
            this.txtMarkupIncial.Text = "0";
            this.toolTip1.SetToolTip(this.txtMarkupIncial, "Markup inicial sobre o custo");
            this.txtMarkupIncial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMarkupIncial_KeyPress);
            this.txtMarkupIncial.Validating += new System.ComponentModel.CancelEventHandler(this.txtMarkupIncial_Validating);
            this.txtMarkupIncial.Validated += new System.EventHandler(this.txtMarkupIncial_Validated);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(519, 27);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(13, 16);
            this.label39.TabIndex = 10;
            this.label39.Text = "%";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(540, 6);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(62, 16);
            this.label26.TabIndex = 11;
            this.label26.Text = "R$ Venda";
            // 
            // txtValorVendaCorTamanho
            // 
            this.txtValorVendaCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorVendaCorTamanho.Location = new System.Drawing.Point(544, 24);
            this.txtValorVendaCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtValorVendaCorTamanho.Name = "txtValorVendaCorTamanho";
            this.txtValorVendaCorTamanho.Size = new System.Drawing.Size(85, 23);
            this.txtValorVendaCorTamanho.TabIndex = 12;
            this.txtValorVendaCorTamanho.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValorVendaCorTamanho_KeyPress);
            this.txtValorVendaCorTamanho.Validated += new System.EventHandler(this.txtValorVendaCorTamanho_Validated);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(633, 6);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(27, 16);
            this.label46.TabIndex = 13;
            this.label46.Text = "EAN";
            // 
            // txtEan
            // 
            this.txtEan.MaxLength = 14;
            this.txtEan.Location = new System.Drawing.Point(637, 24);
            this.txtEan.Margin = new System.Windows.Forms.Padding(4);
            this.txtEan.Name = "txtEan";
            this.txtEan.Size = new System.Drawing.Size(130, 23);
            this.txtEan.TabIndex = 14;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(771, 6);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(62, 16);
            this.label47.TabIndex = 15;
            this.label47.Text = "Ref. Sku";
            // 
            // txtReferenciaSKU
            // 
            this.txtReferenciaSKU.MaxLength = 50;
            this.txtReferenciaSKU.Location = new System.Drawing.Point(775, 24);
            this.txtReferenciaSKU.Margin = new System.Windows.Forms.Padding(4);
            this.txtReferenciaSKU.Name = "txtReferenciaSKU";
            this.txtReferenciaSKU.Size = new System.Drawing.Size(130, 23);
            this.txtReferenciaSKU.TabIndex = 16;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(8, 52);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(48, 16);
            this.label31.TabIndex = 17;
            this.label31.Text = "Altura";
            // 
            // txtAltura
            // 
            this.txtAltura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAltura.Location = new System.Drawing.Point(12, 70);
            this.txtAltura.Margin = new System.Windows.Forms.Padding(4);
            this.txtAltura.Name = "txtAltura";
            this.txtAltura.Size = new System.Drawing.Size(70, 23);
            this.txtAltura.TabIndex = 18;
            this.txtAltura.Text = "0";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(88, 52);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(55, 16);
            this.label32.TabIndex = 19;
            this.label32.Text = "Largura";
            // 
            // txtLargura
            // 
            this.txtLargura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLargura.Location = new System.Drawing.Point(92, 70);
            this.txtLargura.Margin = new System.Windows.Forms.Padding(4);
            this.txtLargura.Name = "txtLargura";
            this.txtLargura.Size = new System.Drawing.Size(70, 23);
            this.txtLargura.TabIndex = 20;
            this.txtLargura.Text = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(168, 52);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(83, 16);
            this.label33.TabIndex = 21;
            this.label33.Text = "Comprimento";
            // 
            // txtComprimento
            // 
            this.txtComprimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComprimento.Location = new System.Drawing.Point(172, 70);
            this.txtComprimento.Margin = new System.Windows.Forms.Padding(4);
            this.txtComprimento.Name = "txtComprimento";
            this.txtComprimento.Size = new System.Drawing.Size(70, 23);
            this.txtComprimento.TabIndex = 22;
            this.txtComprimento.Text = "0";
            this.txtComprimento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComprimento_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(252, 52);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(76, 16);
            this.label34.TabIndex = 23;
            this.label34.Text = "Peso (Gr.)";
            // 
            // txtPesoCorTamanho
            // 
            this.txtPesoCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPesoCorTamanho.Location = new System.Drawing.Point(256, 70);
            this.txtPesoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtPesoCorTamanho.Name = "txtPesoCorTamanho";
            this.txtPesoCorTamanho.Size = new System.Drawing.Size(70, 23);
            this.txtPesoCorTamanho.TabIndex = 24;
            this.txtPesoCorTamanho.Text = "0";
            this.txtPesoCorTamanho.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPesoCorTamanho_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(330, 52);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(118, 16);
            this.label10.TabIndex = 25;
            this.label10.Text = "Descrição do Sku";
            // 
            // txtDescricaoSku
            // 
            this.txtDescricaoSku.Location = new System.Drawing.Point(334, 70);
            this.txtDescricaoSku.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescricaoSku.Name = "txtDescricaoSku";
            this.txtDescricaoSku.Size = new System.Drawing.Size(390, 23);
            this.txtDescricaoSku.TabIndex = 26;
            // 
            // chkNaoUtilizoEAN
            // 
            this.chkNaoUtilizoEAN.AutoSize = true;
            this.chkNaoUtilizoEAN.Location = new System.Drawing.Point(732, 56);
            this.chkNaoUtilizoEAN.Margin = new System.Windows.Forms.Padding(4);
            this.chkNaoUtilizoEAN.Name = "chkNaoUtilizoEAN";
            this.chkNaoUtilizoEAN.Size = new System.Drawing.Size(133, 21);
            this.chkNaoUtilizoEAN.TabIndex = 27;
            this.chkNaoUtilizoEAN.Text = "Não Utilizo EAN";
            this.chkNaoUtilizoEAN.UseVisualStyleBackColor = true;
            // 
            // chkAgruparPorTamanhos
            // 
            this.chkAgruparPorTamanhos.AutoSize = true;
            this.chkAgruparPorTamanhos.Location = new System.Drawing.Point(732, 79);
            this.chkAgruparPorTamanhos.Margin = new System.Windows.Forms.Padding(4);
            this.chkAgruparPorTamanhos.Name = "chkAgruparPorTamanhos";
            this.chkAgruparPorTamanhos.Size = new System.Drawing.Size(168, 21);
            this.chkAgruparPorTamanhos.TabIndex = 28;
            this.chkAgruparPorTamanhos.Text = "Agrupar por Tamanhos";
            this.chkAgruparPorTamanhos.UseVisualStyleBackColor = true;
            // 
            // btAdicionarCorTamanho
            // 
            this.btAdicionarCorTamanho.Location = new System.Drawing.Point(12, 102);
            this.btAdicionarCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarCorTamanho.Name = "btAdicionarCorTamanho";
            this.btAdicionarCorTamanho.Size = new System.Drawing.Size(110, 28);
            this.btAdicionarCorTamanho.TabIndex = 29;
            this.btAdicionarCorTamanho.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionarCorTamanho, "Adicionar Sku");
            this.btAdicionarCorTamanho.UseVisualStyleBackColor = true;
            this.btAdicionarCorTamanho.Click += new System.EventHandler(this.btAdicionarCorTamanho_Click);
            // 
            // btAlterarCorTamanho
            // 
            this.btAlterarCorTamanho.Location = new System.Drawing.Point(126, 102);
            this.btAlterarCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.btAlterarCorTamanho.Name = "btAlterarCorTamanho";
            this.btAlterarCorTamanho.Size = new System.Drawing.Size(110, 28);
            this.btAlterarCorTamanho.TabIndex = 30;
            this.btAlterarCorTamanho.Text = "Alterar";
            this.toolTip1.SetToolTip(this.btAlterarCorTamanho, "Alterar Sku");
            this.btAlterarCorTamanho.UseVisualStyleBackColor = true;
            // 
            // btAbandonarAlteracao
            // 
            this.btAbandonarAlteracao.Location = new System.Drawing.Point(240, 102);
            this.btAbandonarAlteracao.Margin = new System.Windows.Forms.Padding(4);
            this.btAbandonarAlteracao.Name = "btAbandonarAlteracao";
            this.btAbandonarAlteracao.Size = new System.Drawing.Size(160, 28);
            this.btAbandonarAlteracao.TabIndex = 31;
            this.btAbandonarAlteracao.Text = "Abandonar Alteração";
            this.btAbandonarAlteracao.UseVisualStyleBackColor = true;
            // 
            // btExcluirCorTamanho
            // 
            this.btExcluirCorTamanho.Location = new System.Drawing.Point(404, 102);
            this.btExcluirCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirCorTamanho.Name = "btExcluirCorTamanho";
            this.btExcluirCorTamanho.Size = new System.Drawing.Size(110, 28);
            this.btExcluirCorTamanho.TabIndex = 32;
            this.btExcluirCorTamanho.Text = "Excluir";
            this.toolTip1.SetToolTip(this.btExcluirCorTamanho, "Excluir ou Inativar Sku");
            this.btExcluirCorTamanho.UseVisualStyleBackColor = true;
            this.btExcluirCorTamanho.Click += new System.EventHandler(this.btExcluirCorTamanho_Click);
            // 
            // btAtualizarPrecoVenda
            // 
            this.btAtualizarPrecoVenda.Location = new System.Drawing.Point(518, 102);
            this.btAtualizarPrecoVenda.Margin = new System.Windows.Forms.Padding(4);
            this.btAtualizarPrecoVenda.Name = "btAtualizarPrecoVenda";
            this.btAtualizarPrecoVenda.Size = new System.Drawing.Size(200, 28);
            this.btAtualizarPrecoVenda.TabIndex = 33;
            this.btAtualizarPrecoVenda.Text = "Atualizar Preço de Venda";
            this.toolTip1.SetToolTip(this.btAtualizarPrecoVenda, "Atualiza o preço de venda pelo custo e markup");
            this.btAtualizarPrecoVenda.UseVisualStyleBackColor = true;
            this.btAtualizarPrecoVenda.Click += new System.EventHandler(this.btAtualizarPrecoVenda_Click);
            // 
            // chkSomenteSKUAtivo
            // 
            this.chkSomenteSKUAtivo.AutoSize = true;
            this.chkSomenteSKUAtivo.Location = new System.Drawing.Point(730, 106);
            this.chkSomenteSKUAtivo.Margin = new System.Windows.Forms.Padding(4);
            this.chkSomenteSKUAtivo.Name = "chkSomenteSKUAtivo";
            this.chkSomenteSKUAtivo.Size = new System.Drawing.Size(161, 21);
            this.chkSomenteSKUAtivo.TabIndex = 34;
            this.chkSomenteSKUAtivo.Text = "Somente Skus Ativos";
            this.chkSomenteSKUAtivo.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtCustoProdutoCorTamanho);
            this.groupBox2.Controls.Add(this.btAplicarCusto);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtEstoqueMinimoProdutoCorTamanho);
            this.groupBox2.Controls.Add(this.btAplicarEstoqueMinimo);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.txtPrecoVendaCorTamanho);
            this.groupBox2.Controls.Add(this.btAtualizarPrecoVendaCorTamanho);
            this.groupBox2.Location = new System.Drawing.Point(925, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(250, 130);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Aplicar a Todos os Skus";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 24);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Custo";
            // 
            // txtCustoProdutoCorTamanho
            // 
            this.txtCustoProdutoCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCustoProdutoCorTamanho.Location = new System.Drawing.Point(120, 20);
            this.txtCustoProdutoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtCustoProdutoCorTamanho.Name = "txtCustoProdutoCorTamanho";
            this.txtCustoProdutoCorTamanho.Size = new System.Drawing.Size(80, 23);
            this.txtCustoProdutoCorTamanho.TabIndex = 1;
            // 
            // btAplicarCusto
            // 
            this.btAplicarCusto.Location = new System.Drawing.Point(206, 18);
            this.btAplicarCusto.Margin = new System.Windows.Forms.Padding(4);
            this.btAplicarCusto.Name = "btAplicarCusto";
            this.btAplicarCusto.Size = new System.Drawing.Size(36, 28);
            this.btAplicarCusto.TabIndex = 2;
            this.btAplicarCusto.Text = "OK";
            this.toolTip1.SetToolTip(this.btAplicarCusto, "Aplicar Custo");
            this.btAplicarCusto.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 58);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 16);
            this.label14.TabIndex = 3;
            this.label14.Text = "Estoque Mínimo";
            // 
            // txtEstoqueMinimoProdutoCorTamanho
            // 
            this.txtEstoqueMinimoProdutoCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEstoqueMinimoProdutoCorTamanho.Location = new System.Drawing.Point(120, 54);
            this.txtEstoqueMinimoProdutoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtEstoqueMinimoProdutoCorTamanho.Name = "txtEstoqueMinimoProdutoCorTamanho";
            this.txtEstoqueMinimoProdutoCorTamanho.Size = new System.Drawing.Size(80, 23);
            this.txtEstoqueMinimoProdutoCorTamanho.TabIndex = 4;
            // 
            // btAplicarEstoqueMinimo
            // 
            this.btAplicarEstoqueMinimo.Location = new System.Drawing.Point(206, 52);
            this.btAplicarEstoqueMinimo.Margin = new System.Windows.Forms.Padding(4);
            this.btAplicarEstoqueMinimo.Name = "btAplicarEstoqueMinimo";
            this.btAplicarEstoqueMinimo.Size = new System.Drawing.Size(36, 28);
            this.btAplicarEstoqueMinimo.TabIndex = 5;
            this.btAplicarEstoqueMinimo.Text = "OK";
            this.toolTip1.SetToolTip(this.btAplicarEstoqueMinimo, "Aplicar Estoque Mínimo");
            this.btAplicarEstoqueMinimo.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 92);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(62, 16);
            this.label29.TabIndex = 6;
            this.label29.Text = "R$ Venda";
            // 
            // txtPrecoVendaCorTamanho
            // 
            this.txtPrecoVendaCorTamanho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecoVendaCorTamanho.Location = new System.Drawing.Point(120, 88);
            this.txtPrecoVendaCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.txtPrecoVendaCorTamanho.Name = "txtPrecoVendaCorTamanho";
            this.txtPrecoVendaCorTamanho.Size = new System.Drawing.Size(80, 23);
            this.txtPrecoVendaCorTamanho.TabIndex = 7;
            this.txtPrecoVendaCorTamanho.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrecoVendaCorTamanho_KeyPress);
            // 
            // btAtualizarPrecoVendaCorTamanho
            // 
            this.btAtualizarPrecoVendaCorTamanho.Location = new System.Drawing.Point(206, 86);
            this.btAtualizarPrecoVendaCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.btAtualizarPrecoVendaCorTamanho.Name = "btAtualizarPrecoVendaCorTamanho";
            this.btAtualizarPrecoVendaCorTamanho.Size = new System.Drawing.Size(36, 28);
            this.btAtualizarPrecoVendaCorTamanho.TabIndex = 8;
            this.btAtualizarPrecoVendaCorTamanho.Text = "OK";
            this.toolTip1.SetToolTip(this.btAtualizarPrecoVendaCorTamanho, "Aplicar Preço de Venda");
            this.btAtualizarPrecoVendaCorTamanho.UseVisualStyleBackColor = true;
            this.btAtualizarPrecoVendaCorTamanho.Click += new System.EventHandler(this.btAtualizarPrecoVendaCorTamanho_Click);
            // 
            // lblQtdSKU
            // 
            this.lblQtdSKU.AutoSize = true;
            this.lblQtdSKU.Location = new System.Drawing.Point(8, 136);
            this.lblQtdSKU.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdSKU.Name = "lblQtdSKU";
            this.lblQtdSKU.Size = new System.Drawing.Size(104, 16);
            this.lblQtdSKU.TabIndex = 36;
            this.lblQtdSKU.Text = "Qtd de Skus: 0";
            // 
            // lblMsgMaximoSkusAtivos
            // 
            this.lblMsgMaximoSkusAtivos.AutoSize = true;
            this.lblMsgMaximoSkusAtivos.ForeColor = System.Drawing.Color.Red;
            this.lblMsgMaximoSkusAtivos.Location = new System.Drawing.Point(160, 136);
            this.lblMsgMaximoSkusAtivos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMsgMaximoSkusAtivos.Name = "lblMsgMaximoSkusAtivos";
            this.lblMsgMaximoSkusAtivos.Size = new System.Drawing.Size(6, 16);
            this.lblMsgMaximoSkusAtivos.TabIndex = 37;
            this.lblMsgMaximoSkusAtivos.Text = "";
            // 
            // GridCorTamanhoProduto
            // 
            this.GridCorTamanhoProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridCorTamanhoProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridCorTamanhoProduto.Location = new System.Drawing.Point(12, 156);
            this.GridCorTamanhoProduto.Margin = new System.Windows.Forms.Padding(4);
            this.GridCorTamanhoProduto.Name = "GridCorTamanhoProduto";
            this.GridCorTamanhoProduto.Size = new System.Drawing.Size(1159, 220);
            this.GridCorTamanhoProduto.TabIndex = 38;
            this.GridCorTamanhoProduto.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCorTamanhoProduto_CellValueChanged);
            this.GridCorTamanhoProduto.Click += new System.EventHandler(this.GridCorTamanhoProduto_Click);
            this.GridCorTamanhoProduto.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCorTamanhoProduto_CellContentClick);
            this.GridCorTamanhoProduto.Validating += new System.ComponentModel.CancelEventHandler(this.GridCorTamanhoProduto_Validating);
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 382);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(76, 16);
            this.label42.TabIndex = 39;
            this.label42.Text = "Label Foto";
            // 
            // txtLabelFoto
            // 
            this.txtLabelFoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtLabelFoto.Location = new System.Drawing.Point(12, 400);
            this.txtLabelFoto.Margin = new System.Windows.Forms.Padding(4);
            this.txtLabelFoto.Name = "txtLabelFoto";
            this.txtLabelFoto.Size = new System.Drawing.Size(200, 23);
            this.txtLabelFoto.TabIndex = 40;
            // 
            // label44
            // 
            this.label44.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(216, 382);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(90, 16);
            this.label44.TabIndex = 41;
            this.label44.Text = "Texto Imagem";
            // 
            // txtTextoImagem
            // 
            this.txtTextoImagem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTextoImagem.Location = new System.Drawing.Point(220, 400);
            this.txtTextoImagem.Margin = new System.Windows.Forms.Padding(4);
            this.txtTextoImagem.Name = "txtTextoImagem";
            this.txtTextoImagem.Size = new System.Drawing.Size(300, 23);
            this.txtTextoImagem.TabIndex = 42;
            // 
            // btAdicionarFotoProduto
            // 
            this.btAdicionarFotoProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAdicionarFotoProduto.Location = new System.Drawing.Point(528, 398);
            this.btAdicionarFotoProduto.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarFotoProduto.Name = "btAdicionarFotoProduto";
            this.btAdicionarFotoProduto.Size = new System.Drawing.Size(100, 28);
            this.btAdicionarFotoProduto.TabIndex = 43;
            this.btAdicionarFotoProduto.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionarFotoProduto, "Adicionar Fotos ao Sku selecionado");
            this.btAdicionarFotoProduto.UseVisualStyleBackColor = true;
            this.btAdicionarFotoProduto.Click += new System.EventHandler(this.button1_Click);
            // 
            // btAlterarFotoProduto
            // 
            this.btAlterarFotoProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAlterarFotoProduto.Location = new System.Drawing.Point(632, 398);
            this.btAlterarFotoProduto.Margin = new System.Windows.Forms.Padding(4);
            this.btAlterarFotoProduto.Name = "btAlterarFotoProduto";
            this.btAlterarFotoProduto.Size = new System.Drawing.Size(100, 28);
            this.btAlterarFotoProduto.TabIndex = 44;
            this.btAlterarFotoProduto.Text = "Alterar";
            this.toolTip1.SetToolTip(this.btAlterarFotoProduto, "Alterar Foto");
            this.btAlterarFotoProduto.UseVisualStyleBackColor = true;
            this.btAlterarFotoProduto.Click += new System.EventHandler(this.btAlterarFotoProduto_Click);
            // 
            // btExcluirFotoProdutoCorTamanho
            // 
            this.btExcluirFotoProdutoCorTamanho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btExcluirFotoProdutoCorTamanho.Location = new System.Drawing.Point(736, 398);
            this.btExcluirFotoProdutoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirFotoProdutoCorTamanho.Name = "btExcluirFotoProdutoCorTamanho";
            this.btExcluirFotoProdutoCorTamanho.Size = new System.Drawing.Size(100, 28);
            this.btExcluirFotoProdutoCorTamanho.TabIndex = 45;
            this.btExcluirFotoProdutoCorTamanho.Text = "Excluir";
            this.toolTip1.SetToolTip(this.btExcluirFotoProdutoCorTamanho, "Excluir Foto");
            this.btExcluirFotoProdutoCorTamanho.UseVisualStyleBackColor = true;
            this.btExcluirFotoProdutoCorTamanho.Click += new System.EventHandler(this.button4_Click);
            // 
            // GridFotosProdutoCorTamanho
            // 
            this.GridFotosProdutoCorTamanho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridFotosProdutoCorTamanho.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridFotosProdutoCorTamanho.AllowUserToAddRows = false;
            this.GridFotosProdutoCorTamanho.ReadOnly = true;
            this.GridFotosProdutoCorTamanho.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridFotosProdutoCorTamanho.Location = new System.Drawing.Point(12, 432);
            this.GridFotosProdutoCorTamanho.Margin = new System.Windows.Forms.Padding(4);
            this.GridFotosProdutoCorTamanho.Name = "GridFotosProdutoCorTamanho";
            this.GridFotosProdutoCorTamanho.Size = new System.Drawing.Size(925, 128);
            this.GridFotosProdutoCorTamanho.TabIndex = 46;
            this.GridFotosProdutoCorTamanho.Click += new System.EventHandler(this.GridFotosProdutoCorTamanho_Click);
            // 
            // pctImagemSKU
            // 
            this.pctImagemSKU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pctImagemSKU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pctImagemSKU.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctImagemSKU.Location = new System.Drawing.Point(945, 382);
            this.pctImagemSKU.Margin = new System.Windows.Forms.Padding(4);
            this.pctImagemSKU.Name = "pctImagemSKU";
            this.pctImagemSKU.Size = new System.Drawing.Size(226, 178);
            this.pctImagemSKU.TabIndex = 47;
            this.toolTip1.SetToolTip(this.pctImagemSKU, "Duplo clique para ampliar");
            this.pctImagemSKU.DoubleClick += new System.EventHandler(this.pctImagemSKU_DoubleClick);
        }

        /// <summary>The e-commerce (SEO) tab and the specifications tab with its two inner pages.</summary>
        private void InitializeComponentPart4()
        {
            // 
            // tabSEO
            // 
            this.tabSEO.Controls.Add(this.label35);
            this.tabSEO.Controls.Add(this.txtVtex_TituloPagina);
            this.tabSEO.Controls.Add(this.lblNumeroCaracteres);
            this.tabSEO.Controls.Add(this.label36);
            this.tabSEO.Controls.Add(this.txtVtex_PalavrasSubstitutas);
            this.tabSEO.Controls.Add(this.label45);
            this.tabSEO.Controls.Add(this.txtVtex_MegaTag);
            this.tabSEO.Controls.Add(this.label48);
            this.tabSEO.Controls.Add(this.txtVtex_TextLink);
            this.tabSEO.Controls.Add(this.label38);
            this.tabSEO.Controls.Add(this.dtVtex_DataPublicacao);
            this.tabSEO.Controls.Add(this.chkVtex_ExibirNoSite);
            this.tabSEO.Controls.Add(this.chkVtex_ProdutoAtivo);
            this.tabSEO.Controls.Add(this.chkExibirSemEstoque);
            this.tabSEO.Location = new System.Drawing.Point(4, 25);
            this.tabSEO.Name = "tabSEO";
            this.tabSEO.Padding = new System.Windows.Forms.Padding(4);
            this.tabSEO.Size = new System.Drawing.Size(1183, 567);
            this.tabSEO.TabIndex = 4;
            this.tabSEO.Text = "E-commerce (SEO)";
            this.tabSEO.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 6);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(118, 16);
            this.label35.TabIndex = 0;
            this.label35.Text = "Título da Página";
            // 
            // txtVtex_TituloPagina
            // 
            this.txtVtex_TituloPagina.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVtex_TituloPagina.Location = new System.Drawing.Point(12, 25);
            this.txtVtex_TituloPagina.Margin = new System.Windows.Forms.Padding(4);
            this.txtVtex_TituloPagina.Name = "txtVtex_TituloPagina";
            this.txtVtex_TituloPagina.Size = new System.Drawing.Size(760, 45);
            this.txtVtex_TituloPagina.TabIndex = 1;
            this.txtVtex_TituloPagina.Validated += new System.EventHandler(this.txtVtex_TituloPagina_Validated);
            // 
            // lblNumeroCaracteres
            // 
            this.lblNumeroCaracteres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumeroCaracteres.AutoSize = true;
            this.lblNumeroCaracteres.Location = new System.Drawing.Point(776, 25);
            this.lblNumeroCaracteres.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNumeroCaracteres.Name = "lblNumeroCaracteres";
            this.lblNumeroCaracteres.Size = new System.Drawing.Size(118, 16);
            this.lblNumeroCaracteres.TabIndex = 2;
            this.lblNumeroCaracteres.Text = "Nº de Caracteres";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 76);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(146, 16);
            this.label36.TabIndex = 3;
            this.label36.Text = "Palavras Substitutas";
            // 
            // txtVtex_PalavrasSubstitutas
            // 
            this.txtVtex_PalavrasSubstitutas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVtex_PalavrasSubstitutas.Location = new System.Drawing.Point(12, 95);
            this.txtVtex_PalavrasSubstitutas.Margin = new System.Windows.Forms.Padding(4);
            this.txtVtex_PalavrasSubstitutas.Name = "txtVtex_PalavrasSubstitutas";
            this.txtVtex_PalavrasSubstitutas.Size = new System.Drawing.Size(760, 45);
            this.txtVtex_PalavrasSubstitutas.TabIndex = 4;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(8, 146);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(146, 16);
            this.label45.TabIndex = 5;
            this.label45.Text = "Meta Tag Description";
            // 
            // txtVtex_MegaTag
            // 
            this.txtVtex_MegaTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVtex_MegaTag.Location = new System.Drawing.Point(12, 165);
            this.txtVtex_MegaTag.Margin = new System.Windows.Forms.Padding(4);
            this.txtVtex_MegaTag.Name = "txtVtex_MegaTag";
            this.txtVtex_MegaTag.Size = new System.Drawing.Size(760, 60);
            this.txtVtex_MegaTag.TabIndex = 6;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(8, 231);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(97, 16);
            this.label48.TabIndex = 7;
            this.label48.Text = "Texto do Link";
            // 
            // txtVtex_TextLink
            // 
            this.txtVtex_TextLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVtex_TextLink.Location = new System.Drawing.Point(12, 250);
            this.txtVtex_TextLink.Margin = new System.Windows.Forms.Padding(4);
            this.txtVtex_TextLink.Name = "txtVtex_TextLink";
            this.txtVtex_TextLink.Size = new System.Drawing.Size(760, 45);
            this.txtVtex_TextLink.TabIndex = 8;
            this.txtVtex_TextLink.Validated += new System.EventHandler(this.txtVtex_TextLink_Validated);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 301);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(132, 16);
            this.label38.TabIndex = 9;
            this.label38.Text = "Data de Publicação";
            this.label38.Click += new System.EventHandler(this.label38_Click);
            // 
            // dtVtex_DataPublicacao
            // 
            this.dtVtex_DataPublicacao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtVtex_DataPublicacao.Location = new System.Drawing.Point(12, 320);
            this.dtVtex_DataPublicacao.Margin = new System.Windows.Forms.Padding(4);
            this.dtVtex_DataPublicacao.Name = "dtVtex_DataPublicacao";
            this.dtVtex_DataPublicacao.Size = new System.Drawing.Size(200, 23);
            this.dtVtex_DataPublicacao.TabIndex = 10;
            // 
            // chkVtex_ExibirNoSite
            // 
            this.chkVtex_ExibirNoSite.AutoSize = true;
            this.chkVtex_ExibirNoSite.Location = new System.Drawing.Point(230, 322);
            this.chkVtex_ExibirNoSite.Margin = new System.Windows.Forms.Padding(4);
            this.chkVtex_ExibirNoSite.Name = "chkVtex_ExibirNoSite";
            this.chkVtex_ExibirNoSite.Size = new System.Drawing.Size(126, 21);
            this.chkVtex_ExibirNoSite.TabIndex = 11;
            this.chkVtex_ExibirNoSite.Text = "Exibir no Site";
            this.chkVtex_ExibirNoSite.UseVisualStyleBackColor = true;
            // 
            // chkVtex_ProdutoAtivo
            // 
            this.chkVtex_ProdutoAtivo.AutoSize = true;
            this.chkVtex_ProdutoAtivo.Location = new System.Drawing.Point(370, 322);
            this.chkVtex_ProdutoAtivo.Margin = new System.Windows.Forms.Padding(4);
            this.chkVtex_ProdutoAtivo.Name = "chkVtex_ProdutoAtivo";
            this.chkVtex_ProdutoAtivo.Size = new System.Drawing.Size(175, 21);
            this.chkVtex_ProdutoAtivo.TabIndex = 12;
            this.chkVtex_ProdutoAtivo.Text = "Produto Ativo no Site";
            this.chkVtex_ProdutoAtivo.UseVisualStyleBackColor = true;
            // 
            // chkExibirSemEstoque
            // 
            this.chkExibirSemEstoque.AutoSize = true;
            this.chkExibirSemEstoque.Location = new System.Drawing.Point(560, 322);
            this.chkExibirSemEstoque.Margin = new System.Windows.Forms.Padding(4);
            this.chkExibirSemEstoque.Name = "chkExibirSemEstoque";
            this.chkExibirSemEstoque.Size = new System.Drawing.Size(154, 21);
            this.chkExibirSemEstoque.TabIndex = 13;
            this.chkExibirSemEstoque.Text = "Exibir Sem Estoque";
            this.chkExibirSemEstoque.UseVisualStyleBackColor = true;
            this.chkExibirSemEstoque.CheckedChanged += new System.EventHandler(this.chkExibirSemEstoque_CheckedChanged);
            // 
            // tabEspecificacoes
            // 
            this.tabEspecificacoes.Controls.Add(this.btConfigurarCampos);
            this.tabEspecificacoes.Controls.Add(this.btCarregarEspecificacaoes);
            this.tabEspecificacoes.Controls.Add(this.tabControl1);
            this.tabEspecificacoes.Location = new System.Drawing.Point(4, 25);
            this.tabEspecificacoes.Name = "tabEspecificacoes";
            this.tabEspecificacoes.Padding = new System.Windows.Forms.Padding(4);
            this.tabEspecificacoes.Size = new System.Drawing.Size(1183, 567);
            this.tabEspecificacoes.TabIndex = 5;
            this.tabEspecificacoes.Text = "Especificações";
            this.tabEspecificacoes.UseVisualStyleBackColor = true;
            // 
            // btConfigurarCampos
            // 
            this.btConfigurarCampos.Location = new System.Drawing.Point(12, 6);
            this.btConfigurarCampos.Margin = new System.Windows.Forms.Padding(4);
            this.btConfigurarCampos.Name = "btConfigurarCampos";
            this.btConfigurarCampos.Size = new System.Drawing.Size(170, 28);
            this.btConfigurarCampos.TabIndex = 0;
            this.btConfigurarCampos.Text = "Configurar Campos";
            this.btConfigurarCampos.UseVisualStyleBackColor = true;
            this.btConfigurarCampos.Click += new System.EventHandler(this.btConfigurarCampos_Click);
            // 
            // btCarregarEspecificacaoes
            // 
            this.btCarregarEspecificacaoes.Location = new System.Drawing.Point(188, 6);
            this.btCarregarEspecificacaoes.Margin = new System.Windows.Forms.Padding(4);
            this.btCarregarEspecificacaoes.Name = "btCarregarEspecificacaoes";
            this.btCarregarEspecificacaoes.Size = new System.Drawing.Size(190, 28);
            this.btCarregarEspecificacaoes.TabIndex = 1;
            this.btCarregarEspecificacaoes.Text = "Carregar Especificações";
            this.btCarregarEspecificacaoes.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(8, 40);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1167, 520);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.GridEspecificacoes);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(1159, 491);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Especificações";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // GridEspecificacoes
            // 
            this.GridEspecificacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridEspecificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridEspecificacoes.Location = new System.Drawing.Point(4, 4);
            this.GridEspecificacoes.Margin = new System.Windows.Forms.Padding(4);
            this.GridEspecificacoes.Name = "GridEspecificacoes";
            this.GridEspecificacoes.Size = new System.Drawing.Size(1151, 483);
            this.GridEspecificacoes.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label_0);
            this.tabPage3.Controls.Add(this.cmb_0);
            this.tabPage3.Controls.Add(this.btAdicionar0);
            this.tabPage3.Controls.Add(this.btNovo0);
            this.tabPage3.Controls.Add(this.label_1);
            this.tabPage3.Controls.Add(this.cmb_1);
            this.tabPage3.Controls.Add(this.btAdicionar01);
            this.tabPage3.Controls.Add(this.btNovo01);
            this.tabPage3.Controls.Add(this.label_2);
            this.tabPage3.Controls.Add(this.cmb_2);
            this.tabPage3.Controls.Add(this.btAdicionar2);
            this.tabPage3.Controls.Add(this.btNovo02);
            this.tabPage3.Controls.Add(this.label_3);
            this.tabPage3.Controls.Add(this.cmb_3);
            this.tabPage3.Controls.Add(this.btAdicionar3);
            this.tabPage3.Controls.Add(this.btNovo3);
            this.tabPage3.Controls.Add(this.label_4);
            this.tabPage3.Controls.Add(this.cmb_4);
            this.tabPage3.Controls.Add(this.btAdicionar4);
            this.tabPage3.Controls.Add(this.btNovo4);
            this.tabPage3.Controls.Add(this.label_5);
            this.tabPage3.Controls.Add(this.cmb_5);
            this.tabPage3.Controls.Add(this.btAdicionar5);
            this.tabPage3.Controls.Add(this.btNovo5);
            this.tabPage3.Controls.Add(this.label_6);
            this.tabPage3.Controls.Add(this.cmb_6);
            this.tabPage3.Controls.Add(this.btAdicionar6);
            this.tabPage3.Controls.Add(this.btNovo6);
            this.tabPage3.Controls.Add(this.label_7);
            this.tabPage3.Controls.Add(this.cmb_7);
            this.tabPage3.Controls.Add(this.btAdicionar7);
            this.tabPage3.Controls.Add(this.btNovo7);
            this.tabPage3.Controls.Add(this.GridEspecificacoesComValores);
            this.tabPage3.Controls.Add(this.btExcluirValor);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage3.Size = new System.Drawing.Size(1159, 491);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Campos com Valores";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label_0
            // 
            this.label_0.AutoSize = true;
            this.label_0.Location = new System.Drawing.Point(8, 15);
            this.label_0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_0.Name = "label_0";
            this.label_0.Size = new System.Drawing.Size(55, 16);
            this.label_0.TabIndex = 0;
            this.label_0.Text = "Campo 1";
            // 
            // cmb_0
            // 
            this.cmb_0.Location = new System.Drawing.Point(160, 10);
            this.cmb_0.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_0.Name = "cmb_0";
            this.cmb_0.Size = new System.Drawing.Size(220, 26);
            this.cmb_0.TabIndex = 1;
            // 
            // btAdicionar0
            // 
            this.btAdicionar0.Location = new System.Drawing.Point(386, 9);
            this.btAdicionar0.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar0.Name = "btAdicionar0";
            this.btAdicionar0.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar0.TabIndex = 2;
            this.btAdicionar0.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar0, "Adicionar o valor às especificações");
            this.btAdicionar0.UseVisualStyleBackColor = true;
            // 
            // btNovo0
            // 
            this.btNovo0.Location = new System.Drawing.Point(480, 9);
            this.btNovo0.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo0.Name = "btNovo0";
            this.btNovo0.Size = new System.Drawing.Size(60, 28);
            this.btNovo0.TabIndex = 3;
            this.btNovo0.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo0, "Novo valor para o campo");
            this.btNovo0.UseVisualStyleBackColor = true;
            // 
            // label_1
            // 
            this.label_1.AutoSize = true;
            this.label_1.Location = new System.Drawing.Point(8, 55);
            this.label_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_1.Name = "label_1";
            this.label_1.Size = new System.Drawing.Size(55, 16);
            this.label_1.TabIndex = 4;
            this.label_1.Text = "Campo 2";
            // 
            // cmb_1
            // 
            this.cmb_1.Location = new System.Drawing.Point(160, 50);
            this.cmb_1.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_1.Name = "cmb_1";
            this.cmb_1.Size = new System.Drawing.Size(220, 26);
            this.cmb_1.TabIndex = 5;
            // 
            // btAdicionar01
            // 
            this.btAdicionar01.Location = new System.Drawing.Point(386, 49);
            this.btAdicionar01.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar01.Name = "btAdicionar01";
            this.btAdicionar01.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar01.TabIndex = 6;
            this.btAdicionar01.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar01, "Adicionar o valor às especificações");
            this.btAdicionar01.UseVisualStyleBackColor = true;
            // 
            // btNovo01
            // 
            this.btNovo01.Location = new System.Drawing.Point(480, 49);
            this.btNovo01.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo01.Name = "btNovo01";
            this.btNovo01.Size = new System.Drawing.Size(60, 28);
            this.btNovo01.TabIndex = 7;
            this.btNovo01.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo01, "Novo valor para o campo");
            this.btNovo01.UseVisualStyleBackColor = true;
            // 
            // label_2
            // 
            this.label_2.AutoSize = true;
            this.label_2.Location = new System.Drawing.Point(8, 95);
            this.label_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_2.Name = "label_2";
            this.label_2.Size = new System.Drawing.Size(55, 16);
            this.label_2.TabIndex = 8;
            this.label_2.Text = "Campo 3";
            // 
            // cmb_2
            // 
            this.cmb_2.Location = new System.Drawing.Point(160, 90);
            this.cmb_2.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_2.Name = "cmb_2";
            this.cmb_2.Size = new System.Drawing.Size(220, 26);
            this.cmb_2.TabIndex = 9;
            // 
            // btAdicionar2
            // 
            this.btAdicionar2.Location = new System.Drawing.Point(386, 89);
            this.btAdicionar2.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar2.Name = "btAdicionar2";
            this.btAdicionar2.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar2.TabIndex = 10;
            this.btAdicionar2.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar2, "Adicionar o valor às especificações");
            this.btAdicionar2.UseVisualStyleBackColor = true;
            // 
            // btNovo02
            // 
            this.btNovo02.Location = new System.Drawing.Point(480, 89);
            this.btNovo02.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo02.Name = "btNovo02";
            this.btNovo02.Size = new System.Drawing.Size(60, 28);
            this.btNovo02.TabIndex = 11;
            this.btNovo02.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo02, "Novo valor para o campo");
            this.btNovo02.UseVisualStyleBackColor = true;
            // 
            // label_3
            // 
            this.label_3.AutoSize = true;
            this.label_3.Location = new System.Drawing.Point(8, 135);
            this.label_3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_3.Name = "label_3";
            this.label_3.Size = new System.Drawing.Size(55, 16);
            this.label_3.TabIndex = 12;
            this.label_3.Text = "Campo 4";
            // 
            // cmb_3
            // 
            this.cmb_3.Location = new System.Drawing.Point(160, 130);
            this.cmb_3.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_3.Name = "cmb_3";
            this.cmb_3.Size = new System.Drawing.Size(220, 26);
            this.cmb_3.TabIndex = 13;
            // 
            // btAdicionar3
            // 
            this.btAdicionar3.Location = new System.Drawing.Point(386, 129);
            this.btAdicionar3.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar3.Name = "btAdicionar3";
            this.btAdicionar3.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar3.TabIndex = 14;
            this.btAdicionar3.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar3, "Adicionar o valor às especificações");
            this.btAdicionar3.UseVisualStyleBackColor = true;
            this.btAdicionar3.Click += new System.EventHandler(this.btAdicionar3_Click);
            // 
            // btNovo3
            // 
            this.btNovo3.Location = new System.Drawing.Point(480, 129);
            this.btNovo3.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo3.Name = "btNovo3";
            this.btNovo3.Size = new System.Drawing.Size(60, 28);
            this.btNovo3.TabIndex = 15;
            this.btNovo3.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo3, "Novo valor para o campo");
            this.btNovo3.UseVisualStyleBackColor = true;
            this.btNovo3.Click += new System.EventHandler(this.btNovo3_Click);
            // 
            // label_4
            // 
            this.label_4.AutoSize = true;
            this.label_4.Location = new System.Drawing.Point(8, 175);
            this.label_4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_4.Name = "label_4";
            this.label_4.Size = new System.Drawing.Size(55, 16);
            this.label_4.TabIndex = 16;
            this.label_4.Text = "Campo 5";
            // 
            // cmb_4
            // 
            this.cmb_4.Location = new System.Drawing.Point(160, 170);
            this.cmb_4.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_4.Name = "cmb_4";
            this.cmb_4.Size = new System.Drawing.Size(220, 26);
            this.cmb_4.TabIndex = 17;
            // 
            // btAdicionar4
            // 
            this.btAdicionar4.Location = new System.Drawing.Point(386, 169);
            this.btAdicionar4.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar4.Name = "btAdicionar4";
            this.btAdicionar4.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar4.TabIndex = 18;
            this.btAdicionar4.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar4, "Adicionar o valor às especificações");
            this.btAdicionar4.UseVisualStyleBackColor = true;
            this.btAdicionar4.Click += new System.EventHandler(this.btAdicionar4_Click);
            // 
            // btNovo4
            // 
            this.btNovo4.Location = new System.Drawing.Point(480, 169);
            this.btNovo4.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo4.Name = "btNovo4";
            this.btNovo4.Size = new System.Drawing.Size(60, 28);
            this.btNovo4.TabIndex = 19;
            this.btNovo4.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo4, "Novo valor para o campo");
            this.btNovo4.UseVisualStyleBackColor = true;
            this.btNovo4.Click += new System.EventHandler(this.btNovo4_Click);
            // 
            // label_5
            // 
            this.label_5.AutoSize = true;
            this.label_5.Location = new System.Drawing.Point(8, 215);
            this.label_5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_5.Name = "label_5";
            this.label_5.Size = new System.Drawing.Size(55, 16);
            this.label_5.TabIndex = 20;
            this.label_5.Text = "Campo 6";
            // 
            // cmb_5
            // 
            this.cmb_5.Location = new System.Drawing.Point(160, 210);
            this.cmb_5.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_5.Name = "cmb_5";
            this.cmb_5.Size = new System.Drawing.Size(220, 26);
            this.cmb_5.TabIndex = 21;
            // 
            // btAdicionar5
            // 
            this.btAdicionar5.Location = new System.Drawing.Point(386, 209);
            this.btAdicionar5.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar5.Name = "btAdicionar5";
            this.btAdicionar5.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar5.TabIndex = 22;
            this.btAdicionar5.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar5, "Adicionar o valor às especificações");
            this.btAdicionar5.UseVisualStyleBackColor = true;
            this.btAdicionar5.Click += new System.EventHandler(this.btAdicionar5_Click);
            // 
            // btNovo5
            // 
            this.btNovo5.Location = new System.Drawing.Point(480, 209);
            this.btNovo5.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo5.Name = "btNovo5";
            this.btNovo5.Size = new System.Drawing.Size(60, 28);
            this.btNovo5.TabIndex = 23;
            this.btNovo5.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo5, "Novo valor para o campo");
            this.btNovo5.UseVisualStyleBackColor = true;
            this.btNovo5.Click += new System.EventHandler(this.btNovo5_Click);
            // 
            // label_6
            // 
            this.label_6.AutoSize = true;
            this.label_6.Location = new System.Drawing.Point(8, 255);
            this.label_6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_6.Name = "label_6";
            this.label_6.Size = new System.Drawing.Size(55, 16);
            this.label_6.TabIndex = 24;
            this.label_6.Text = "Campo 7";
            // 
            // cmb_6
            // 
            this.cmb_6.Location = new System.Drawing.Point(160, 250);
            this.cmb_6.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_6.Name = "cmb_6";
            this.cmb_6.Size = new System.Drawing.Size(220, 26);
            this.cmb_6.TabIndex = 25;
            // 
            // btAdicionar6
            // 
            this.btAdicionar6.Location = new System.Drawing.Point(386, 249);
            this.btAdicionar6.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar6.Name = "btAdicionar6";
            this.btAdicionar6.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar6.TabIndex = 26;
            this.btAdicionar6.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar6, "Adicionar o valor às especificações");
            this.btAdicionar6.UseVisualStyleBackColor = true;
            this.btAdicionar6.Click += new System.EventHandler(this.btAdicionar6_Click);
            // 
            // btNovo6
            // 
            this.btNovo6.Location = new System.Drawing.Point(480, 249);
            this.btNovo6.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo6.Name = "btNovo6";
            this.btNovo6.Size = new System.Drawing.Size(60, 28);
            this.btNovo6.TabIndex = 27;
            this.btNovo6.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo6, "Novo valor para o campo");
            this.btNovo6.UseVisualStyleBackColor = true;
            this.btNovo6.Click += new System.EventHandler(this.btNovo6_Click);
            // 
            // label_7
            // 
            this.label_7.AutoSize = true;
            this.label_7.Location = new System.Drawing.Point(8, 295);
            this.label_7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_7.Name = "label_7";
            this.label_7.Size = new System.Drawing.Size(55, 16);
            this.label_7.TabIndex = 28;
            this.label_7.Text = "Campo 8";
            // 
            // cmb_7
            // 
            this.cmb_7.Location = new System.Drawing.Point(160, 290);
            this.cmb_7.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_7.Name = "cmb_7";
            this.cmb_7.Size = new System.Drawing.Size(220, 26);
            this.cmb_7.TabIndex = 29;
            // 
            // btAdicionar7
            // 
            this.btAdicionar7.Location = new System.Drawing.Point(386, 289);
            this.btAdicionar7.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionar7.Name = "btAdicionar7";
            this.btAdicionar7.Size = new System.Drawing.Size(90, 28);
            this.btAdicionar7.TabIndex = 30;
            this.btAdicionar7.Text = "Adicionar";
            this.toolTip1.SetToolTip(this.btAdicionar7, "Adicionar o valor às especificações");
            this.btAdicionar7.UseVisualStyleBackColor = true;
            this.btAdicionar7.Click += new System.EventHandler(this.btAdicionar7_Click);
            // 
            // btNovo7
            // 
            this.btNovo7.Location = new System.Drawing.Point(480, 289);
            this.btNovo7.Margin = new System.Windows.Forms.Padding(4);
            this.btNovo7.Name = "btNovo7";
            this.btNovo7.Size = new System.Drawing.Size(60, 28);
            this.btNovo7.TabIndex = 31;
            this.btNovo7.Text = "Novo";
            this.toolTip1.SetToolTip(this.btNovo7, "Novo valor para o campo");
            this.btNovo7.UseVisualStyleBackColor = true;
            this.btNovo7.Click += new System.EventHandler(this.btNovo7_Click);
            // 
            // GridEspecificacoesComValores
            // 
            this.GridEspecificacoesComValores.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridEspecificacoesComValores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridEspecificacoesComValores.Location = new System.Drawing.Point(550, 8);
            this.GridEspecificacoesComValores.Margin = new System.Windows.Forms.Padding(4);
            this.GridEspecificacoesComValores.Name = "GridEspecificacoesComValores";
            this.GridEspecificacoesComValores.Size = new System.Drawing.Size(600, 440);
            this.GridEspecificacoesComValores.TabIndex = 32;
            // 
            // btExcluirValor
            // 
            this.btExcluirValor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btExcluirValor.Location = new System.Drawing.Point(550, 455);
            this.btExcluirValor.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirValor.Name = "btExcluirValor";
            this.btExcluirValor.Size = new System.Drawing.Size(120, 28);
            this.btExcluirValor.TabIndex = 33;
            this.btExcluirValor.Text = "Excluir Valor";
            this.btExcluirValor.UseVisualStyleBackColor = true;
        }

        /// <summary>The related-products tab (its five inner pages), the clients who bought the product and the purchase history.</summary>
        private void InitializeComponentPart5()
        {
            // 
            // tabSimilares
            // 
            this.tabSimilares.Controls.Add(this.tabSugestaoSimiliarMostrarJunto);
            this.tabSimilares.Location = new System.Drawing.Point(4, 25);
            this.tabSimilares.Name = "tabSimilares";
            this.tabSimilares.Padding = new System.Windows.Forms.Padding(4);
            this.tabSimilares.Size = new System.Drawing.Size(1183, 567);
            this.tabSimilares.TabIndex = 6;
            this.tabSimilares.Text = "Produtos Relacionados";
            this.tabSimilares.UseVisualStyleBackColor = true;
            // 
            // tabSugestaoSimiliarMostrarJunto
            // 
            this.tabSugestaoSimiliarMostrarJunto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSugestaoSimiliarMostrarJunto.Controls.Add(this.tabAcessorios);
            this.tabSugestaoSimiliarMostrarJunto.Controls.Add(this.tabSugestao);
            this.tabSugestaoSimiliarMostrarJunto.Controls.Add(this.tabSimilar);
            this.tabSugestaoSimiliarMostrarJunto.Controls.Add(this.tabMostrarJunto);
            this.tabSugestaoSimiliarMostrarJunto.Controls.Add(this.tabCategoriaSimilar);
            this.tabSugestaoSimiliarMostrarJunto.Location = new System.Drawing.Point(6, 6);
            this.tabSugestaoSimiliarMostrarJunto.Margin = new System.Windows.Forms.Padding(4);
            this.tabSugestaoSimiliarMostrarJunto.Name = "tabSugestaoSimiliarMostrarJunto";
            this.tabSugestaoSimiliarMostrarJunto.SelectedIndex = 0;
            this.tabSugestaoSimiliarMostrarJunto.Size = new System.Drawing.Size(1171, 555);
            this.tabSugestaoSimiliarMostrarJunto.TabIndex = 0;
            // 
            // tabAcessorios
            // 
            this.tabAcessorios.Controls.Add(this.btBuscarProdutoAcessorios);
            this.tabAcessorios.Controls.Add(this.btExcluirAcessorios);
            this.tabAcessorios.Controls.Add(this.GridAcessorios);
            this.tabAcessorios.Location = new System.Drawing.Point(4, 25);
            this.tabAcessorios.Name = "tabAcessorios";
            this.tabAcessorios.Padding = new System.Windows.Forms.Padding(4);
            this.tabAcessorios.Size = new System.Drawing.Size(1163, 526);
            this.tabAcessorios.TabIndex = 0;
            this.tabAcessorios.Text = "Acessórios";
            this.tabAcessorios.UseVisualStyleBackColor = true;
            // 
            // btBuscarProdutoAcessorios
            // 
            this.btBuscarProdutoAcessorios.Location = new System.Drawing.Point(6, 6);
            this.btBuscarProdutoAcessorios.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarProdutoAcessorios.Name = "btBuscarProdutoAcessorios";
            this.btBuscarProdutoAcessorios.Size = new System.Drawing.Size(160, 28);
            this.btBuscarProdutoAcessorios.TabIndex = 0;
            this.btBuscarProdutoAcessorios.Text = "Buscar Produtos";
            this.btBuscarProdutoAcessorios.UseVisualStyleBackColor = true;
            this.btBuscarProdutoAcessorios.Click += new System.EventHandler(this.btBuscarProdutoAcessorios_Click);
            // 
            // btExcluirAcessorios
            // 
            this.btExcluirAcessorios.Location = new System.Drawing.Point(170, 6);
            this.btExcluirAcessorios.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirAcessorios.Name = "btExcluirAcessorios";
            this.btExcluirAcessorios.Size = new System.Drawing.Size(100, 28);
            this.btExcluirAcessorios.TabIndex = 1;
            this.btExcluirAcessorios.Text = "Excluir";
            this.btExcluirAcessorios.UseVisualStyleBackColor = true;
            this.btExcluirAcessorios.Click += new System.EventHandler(this.btExcluirAcessorios_Click);
            // 
            // GridAcessorios
            // 
            this.GridAcessorios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridAcessorios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridAcessorios.Location = new System.Drawing.Point(6, 40);
            this.GridAcessorios.Margin = new System.Windows.Forms.Padding(4);
            this.GridAcessorios.Name = "GridAcessorios";
            this.GridAcessorios.Size = new System.Drawing.Size(1151, 480);
            this.GridAcessorios.TabIndex = 2;
            // 
            // tabSugestao
            // 
            this.tabSugestao.Controls.Add(this.btBuscarProdutosSugestao);
            this.tabSugestao.Controls.Add(this.btExcluirSugestao);
            this.tabSugestao.Controls.Add(this.GridSugestao);
            this.tabSugestao.Location = new System.Drawing.Point(4, 25);
            this.tabSugestao.Name = "tabSugestao";
            this.tabSugestao.Padding = new System.Windows.Forms.Padding(4);
            this.tabSugestao.Size = new System.Drawing.Size(1163, 526);
            this.tabSugestao.TabIndex = 1;
            this.tabSugestao.Text = "Sugestão";
            this.tabSugestao.UseVisualStyleBackColor = true;
            // 
            // btBuscarProdutosSugestao
            // 
            this.btBuscarProdutosSugestao.Location = new System.Drawing.Point(6, 6);
            this.btBuscarProdutosSugestao.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarProdutosSugestao.Name = "btBuscarProdutosSugestao";
            this.btBuscarProdutosSugestao.Size = new System.Drawing.Size(160, 28);
            this.btBuscarProdutosSugestao.TabIndex = 0;
            this.btBuscarProdutosSugestao.Text = "Buscar Produtos";
            this.btBuscarProdutosSugestao.UseVisualStyleBackColor = true;
            // 
            // btExcluirSugestao
            // 
            this.btExcluirSugestao.Location = new System.Drawing.Point(170, 6);
            this.btExcluirSugestao.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirSugestao.Name = "btExcluirSugestao";
            this.btExcluirSugestao.Size = new System.Drawing.Size(100, 28);
            this.btExcluirSugestao.TabIndex = 1;
            this.btExcluirSugestao.Text = "Excluir";
            this.btExcluirSugestao.UseVisualStyleBackColor = true;
            // 
            // GridSugestao
            // 
            this.GridSugestao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridSugestao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSugestao.Location = new System.Drawing.Point(6, 40);
            this.GridSugestao.Margin = new System.Windows.Forms.Padding(4);
            this.GridSugestao.Name = "GridSugestao";
            this.GridSugestao.Size = new System.Drawing.Size(1151, 480);
            this.GridSugestao.TabIndex = 2;
            // 
            // tabSimilar
            // 
            this.tabSimilar.Controls.Add(this.btBuscarProdutoSimilar);
            this.tabSimilar.Controls.Add(this.btExcluirSimilar);
            this.tabSimilar.Controls.Add(this.GridSimilar);
            this.tabSimilar.Location = new System.Drawing.Point(4, 25);
            this.tabSimilar.Name = "tabSimilar";
            this.tabSimilar.Padding = new System.Windows.Forms.Padding(4);
            this.tabSimilar.Size = new System.Drawing.Size(1163, 526);
            this.tabSimilar.TabIndex = 2;
            this.tabSimilar.Text = "Similar";
            this.tabSimilar.UseVisualStyleBackColor = true;
            // 
            // btBuscarProdutoSimilar
            // 
            this.btBuscarProdutoSimilar.Location = new System.Drawing.Point(6, 6);
            this.btBuscarProdutoSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarProdutoSimilar.Name = "btBuscarProdutoSimilar";
            this.btBuscarProdutoSimilar.Size = new System.Drawing.Size(160, 28);
            this.btBuscarProdutoSimilar.TabIndex = 0;
            this.btBuscarProdutoSimilar.Text = "Buscar Produtos";
            this.btBuscarProdutoSimilar.UseVisualStyleBackColor = true;
            // 
            // btExcluirSimilar
            // 
            this.btExcluirSimilar.Location = new System.Drawing.Point(170, 6);
            this.btExcluirSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirSimilar.Name = "btExcluirSimilar";
            this.btExcluirSimilar.Size = new System.Drawing.Size(100, 28);
            this.btExcluirSimilar.TabIndex = 1;
            this.btExcluirSimilar.Text = "Excluir";
            this.btExcluirSimilar.UseVisualStyleBackColor = true;
            // 
            // GridSimilar
            // 
            this.GridSimilar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridSimilar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridSimilar.Location = new System.Drawing.Point(6, 40);
            this.GridSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.GridSimilar.Name = "GridSimilar";
            this.GridSimilar.Size = new System.Drawing.Size(1151, 480);
            this.GridSimilar.TabIndex = 2;
            // 
            // tabMostrarJunto
            // 
            this.tabMostrarJunto.Controls.Add(this.btBuscarProdutosMostrarJunto);
            this.tabMostrarJunto.Controls.Add(this.btExcluirMostrarJunto);
            this.tabMostrarJunto.Controls.Add(this.GridMostrarJunto);
            this.tabMostrarJunto.Location = new System.Drawing.Point(4, 25);
            this.tabMostrarJunto.Name = "tabMostrarJunto";
            this.tabMostrarJunto.Padding = new System.Windows.Forms.Padding(4);
            this.tabMostrarJunto.Size = new System.Drawing.Size(1163, 526);
            this.tabMostrarJunto.TabIndex = 3;
            this.tabMostrarJunto.Text = "Mostrar Junto";
            this.tabMostrarJunto.UseVisualStyleBackColor = true;
            // 
            // btBuscarProdutosMostrarJunto
            // 
            this.btBuscarProdutosMostrarJunto.Location = new System.Drawing.Point(6, 6);
            this.btBuscarProdutosMostrarJunto.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarProdutosMostrarJunto.Name = "btBuscarProdutosMostrarJunto";
            this.btBuscarProdutosMostrarJunto.Size = new System.Drawing.Size(160, 28);
            this.btBuscarProdutosMostrarJunto.TabIndex = 0;
            this.btBuscarProdutosMostrarJunto.Text = "Buscar Produtos";
            this.btBuscarProdutosMostrarJunto.UseVisualStyleBackColor = true;
            // 
            // btExcluirMostrarJunto
            // 
            this.btExcluirMostrarJunto.Location = new System.Drawing.Point(170, 6);
            this.btExcluirMostrarJunto.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirMostrarJunto.Name = "btExcluirMostrarJunto";
            this.btExcluirMostrarJunto.Size = new System.Drawing.Size(100, 28);
            this.btExcluirMostrarJunto.TabIndex = 1;
            this.btExcluirMostrarJunto.Text = "Excluir";
            this.btExcluirMostrarJunto.UseVisualStyleBackColor = true;
            // 
            // GridMostrarJunto
            // 
            this.GridMostrarJunto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridMostrarJunto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridMostrarJunto.Location = new System.Drawing.Point(6, 40);
            this.GridMostrarJunto.Margin = new System.Windows.Forms.Padding(4);
            this.GridMostrarJunto.Name = "GridMostrarJunto";
            this.GridMostrarJunto.Size = new System.Drawing.Size(1151, 480);
            this.GridMostrarJunto.TabIndex = 2;
            // 
            // tabCategoriaSimilar
            // 
            this.tabCategoriaSimilar.Controls.Add(this.btAdicionarCategoriaSimilar);
            this.tabCategoriaSimilar.Controls.Add(this.btExcluirCategoriaSimilar);
            this.tabCategoriaSimilar.Controls.Add(this.GridCategoriaSimilar);
            this.tabCategoriaSimilar.Location = new System.Drawing.Point(4, 25);
            this.tabCategoriaSimilar.Name = "tabCategoriaSimilar";
            this.tabCategoriaSimilar.Padding = new System.Windows.Forms.Padding(4);
            this.tabCategoriaSimilar.Size = new System.Drawing.Size(1163, 526);
            this.tabCategoriaSimilar.TabIndex = 4;
            this.tabCategoriaSimilar.Text = "Categoria Similar";
            this.tabCategoriaSimilar.UseVisualStyleBackColor = true;
            // 
            // btAdicionarCategoriaSimilar
            // 
            this.btAdicionarCategoriaSimilar.Location = new System.Drawing.Point(6, 6);
            this.btAdicionarCategoriaSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarCategoriaSimilar.Name = "btAdicionarCategoriaSimilar";
            this.btAdicionarCategoriaSimilar.Size = new System.Drawing.Size(160, 28);
            this.btAdicionarCategoriaSimilar.TabIndex = 0;
            this.btAdicionarCategoriaSimilar.Text = "Adicionar Categoria";
            this.btAdicionarCategoriaSimilar.UseVisualStyleBackColor = true;
            // 
            // btExcluirCategoriaSimilar
            // 
            this.btExcluirCategoriaSimilar.Location = new System.Drawing.Point(170, 6);
            this.btExcluirCategoriaSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirCategoriaSimilar.Name = "btExcluirCategoriaSimilar";
            this.btExcluirCategoriaSimilar.Size = new System.Drawing.Size(100, 28);
            this.btExcluirCategoriaSimilar.TabIndex = 1;
            this.btExcluirCategoriaSimilar.Text = "Excluir";
            this.btExcluirCategoriaSimilar.UseVisualStyleBackColor = true;
            // 
            // GridCategoriaSimilar
            // 
            this.GridCategoriaSimilar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridCategoriaSimilar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridCategoriaSimilar.Location = new System.Drawing.Point(6, 40);
            this.GridCategoriaSimilar.Margin = new System.Windows.Forms.Padding(4);
            this.GridCategoriaSimilar.Name = "GridCategoriaSimilar";
            this.GridCategoriaSimilar.Size = new System.Drawing.Size(1151, 480);
            this.GridCategoriaSimilar.TabIndex = 2;
            // 
            // tabCliente
            // 
            this.tabCliente.Controls.Add(this.btVisualizarCliente);
            this.tabCliente.Controls.Add(this.btVisualizarVenda);
            this.tabCliente.Controls.Add(this.btAtualizarGridVendas);
            this.tabCliente.Controls.Add(this.GridClientes_Que_Compram);
            this.tabCliente.Controls.Add(this.lblQtdVendida);
            this.tabCliente.Controls.Add(this.lblQtdDevolvida);
            this.tabCliente.Controls.Add(this.lblQtdVendidaMenosDevolvida);
            this.tabCliente.Location = new System.Drawing.Point(4, 25);
            this.tabCliente.Name = "tabCliente";
            this.tabCliente.Padding = new System.Windows.Forms.Padding(4);
            this.tabCliente.Size = new System.Drawing.Size(1183, 567);
            this.tabCliente.TabIndex = 7;
            this.tabCliente.Text = "Clientes que Compraram";
            this.tabCliente.UseVisualStyleBackColor = true;
            // 
            // btVisualizarCliente
            // 
            this.btVisualizarCliente.Location = new System.Drawing.Point(8, 6);
            this.btVisualizarCliente.Margin = new System.Windows.Forms.Padding(4);
            this.btVisualizarCliente.Name = "btVisualizarCliente";
            this.btVisualizarCliente.Size = new System.Drawing.Size(160, 28);
            this.btVisualizarCliente.TabIndex = 0;
            this.btVisualizarCliente.Text = "Visualizar Cliente";
            this.btVisualizarCliente.UseVisualStyleBackColor = true;
            this.btVisualizarCliente.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btVisualizarVenda
            // 
            this.btVisualizarVenda.Location = new System.Drawing.Point(172, 6);
            this.btVisualizarVenda.Margin = new System.Windows.Forms.Padding(4);
            this.btVisualizarVenda.Name = "btVisualizarVenda";
            this.btVisualizarVenda.Size = new System.Drawing.Size(180, 28);
            this.btVisualizarVenda.TabIndex = 1;
            this.btVisualizarVenda.Text = "Visualizar Venda/Pedido";
            this.btVisualizarVenda.UseVisualStyleBackColor = true;
            this.btVisualizarVenda.Click += new System.EventHandler(this.btPedidos_Click);
            // 
            // btAtualizarGridVendas
            // 
            this.btAtualizarGridVendas.Location = new System.Drawing.Point(356, 6);
            this.btAtualizarGridVendas.Margin = new System.Windows.Forms.Padding(4);
            this.btAtualizarGridVendas.Name = "btAtualizarGridVendas";
            this.btAtualizarGridVendas.Size = new System.Drawing.Size(110, 28);
            this.btAtualizarGridVendas.TabIndex = 2;
            this.btAtualizarGridVendas.Text = "Atualizar";
            this.btAtualizarGridVendas.UseVisualStyleBackColor = true;
            this.btAtualizarGridVendas.Click += new System.EventHandler(this.btAtualizarVendas_Click);
            // 
            // GridClientes_Que_Compram
            // 
            this.GridClientes_Que_Compram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridClientes_Que_Compram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridClientes_Que_Compram.Location = new System.Drawing.Point(8, 40);
            this.GridClientes_Que_Compram.Margin = new System.Windows.Forms.Padding(4);
            this.GridClientes_Que_Compram.Name = "GridClientes_Que_Compram";
            this.GridClientes_Que_Compram.Size = new System.Drawing.Size(1167, 490);
            this.GridClientes_Que_Compram.TabIndex = 3;
            this.GridClientes_Que_Compram.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridClientes_Que_Compram_CellContentClick);
            // 
            // lblQtdVendida
            // 
            this.lblQtdVendida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdVendida.AutoSize = true;
            this.lblQtdVendida.Location = new System.Drawing.Point(8, 540);
            this.lblQtdVendida.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdVendida.Name = "lblQtdVendida";
            this.lblQtdVendida.Size = new System.Drawing.Size(111, 16);
            this.lblQtdVendida.TabIndex = 4;
            this.lblQtdVendida.Text = "Qtd. Vendida: 0";
            // 
            // lblQtdDevolvida
            // 
            this.lblQtdDevolvida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdDevolvida.AutoSize = true;
            this.lblQtdDevolvida.Location = new System.Drawing.Point(250, 540);
            this.lblQtdDevolvida.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdDevolvida.Name = "lblQtdDevolvida";
            this.lblQtdDevolvida.Size = new System.Drawing.Size(125, 16);
            this.lblQtdDevolvida.TabIndex = 5;
            this.lblQtdDevolvida.Text = "Qtd. Devolvida: 0";
            // 
            // lblQtdVendidaMenosDevolvida
            // 
            this.lblQtdVendidaMenosDevolvida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdVendidaMenosDevolvida.AutoSize = true;
            this.lblQtdVendidaMenosDevolvida.Location = new System.Drawing.Point(500, 540);
            this.lblQtdVendidaMenosDevolvida.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdVendidaMenosDevolvida.Name = "lblQtdVendidaMenosDevolvida";
            this.lblQtdVendidaMenosDevolvida.Size = new System.Drawing.Size(195, 16);
            this.lblQtdVendidaMenosDevolvida.TabIndex = 6;
            this.lblQtdVendidaMenosDevolvida.Text = "Qtd. Vendida - Devolvida: 0";
            // 
            // tabHistoricoDeCompras
            // 
            this.tabHistoricoDeCompras.Controls.Add(this.btVisualizarFornecedor);
            this.tabHistoricoDeCompras.Controls.Add(this.btVisualizarCompra);
            this.tabHistoricoDeCompras.Controls.Add(this.btAtualizarGridCompras);
            this.tabHistoricoDeCompras.Controls.Add(this.GridComprasFornecedro);
            this.tabHistoricoDeCompras.Controls.Add(this.lblQtdTotalComprado);
            this.tabHistoricoDeCompras.Location = new System.Drawing.Point(4, 25);
            this.tabHistoricoDeCompras.Name = "tabHistoricoDeCompras";
            this.tabHistoricoDeCompras.Padding = new System.Windows.Forms.Padding(4);
            this.tabHistoricoDeCompras.Size = new System.Drawing.Size(1183, 567);
            this.tabHistoricoDeCompras.TabIndex = 8;
            this.tabHistoricoDeCompras.Text = "Histórico de Compras";
            this.tabHistoricoDeCompras.UseVisualStyleBackColor = true;
            // 
            // btVisualizarFornecedor
            // 
            this.btVisualizarFornecedor.Location = new System.Drawing.Point(8, 6);
            this.btVisualizarFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.btVisualizarFornecedor.Name = "btVisualizarFornecedor";
            this.btVisualizarFornecedor.Size = new System.Drawing.Size(170, 28);
            this.btVisualizarFornecedor.TabIndex = 0;
            this.btVisualizarFornecedor.Text = "Visualizar Fornecedor";
            this.btVisualizarFornecedor.UseVisualStyleBackColor = true;
            this.btVisualizarFornecedor.Click += new System.EventHandler(this.btVisualizar_Click);
            // 
            // btVisualizarCompra
            // 
            this.btVisualizarCompra.Location = new System.Drawing.Point(182, 6);
            this.btVisualizarCompra.Margin = new System.Windows.Forms.Padding(4);
            this.btVisualizarCompra.Name = "btVisualizarCompra";
            this.btVisualizarCompra.Size = new System.Drawing.Size(160, 28);
            this.btVisualizarCompra.TabIndex = 1;
            this.btVisualizarCompra.Text = "Visualizar Compra";
            this.btVisualizarCompra.UseVisualStyleBackColor = true;
            this.btVisualizarCompra.Click += new System.EventHandler(this.btVisualizarCompra_Click);
            // 
            // btAtualizarGridCompras
            // 
            this.btAtualizarGridCompras.Location = new System.Drawing.Point(346, 6);
            this.btAtualizarGridCompras.Margin = new System.Windows.Forms.Padding(4);
            this.btAtualizarGridCompras.Name = "btAtualizarGridCompras";
            this.btAtualizarGridCompras.Size = new System.Drawing.Size(110, 28);
            this.btAtualizarGridCompras.TabIndex = 2;
            this.btAtualizarGridCompras.Text = "Atualizar";
            this.btAtualizarGridCompras.UseVisualStyleBackColor = true;
            this.btAtualizarGridCompras.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // GridComprasFornecedro
            // 
            this.GridComprasFornecedro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridComprasFornecedro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridComprasFornecedro.Location = new System.Drawing.Point(8, 40);
            this.GridComprasFornecedro.Margin = new System.Windows.Forms.Padding(4);
            this.GridComprasFornecedro.Name = "GridComprasFornecedro";
            this.GridComprasFornecedro.Size = new System.Drawing.Size(1167, 490);
            this.GridComprasFornecedro.TabIndex = 3;
            // 
            // lblQtdTotalComprado
            // 
            this.lblQtdTotalComprado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdTotalComprado.AutoSize = true;
            this.lblQtdTotalComprado.Location = new System.Drawing.Point(8, 540);
            this.lblQtdTotalComprado.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdTotalComprado.Name = "lblQtdTotalComprado";
            this.lblQtdTotalComprado.Size = new System.Drawing.Size(160, 16);
            this.lblQtdTotalComprado.TabIndex = 4;
            this.lblQtdTotalComprado.Text = "Qtd. Total Comprado: 0";
        }

        /// <summary>The IMEI / registration numbers and price-log tabs, the Salvar/Abandonar box, the status bar and the form itself; then resumes the layout suspended in InitializeComponent.</summary>
        private void InitializeComponentPart6()
        {
            // 
            // tabMEI_Registros
            // 
            this.tabMEI_Registros.Controls.Add(this.label50);
            this.tabMEI_Registros.Controls.Add(this.txtNumero_IMEI_REGISTRO);
            this.tabMEI_Registros.Controls.Add(this.btAdicionarIMEI_REGISTRO);
            this.tabMEI_Registros.Controls.Add(this.btExcluir_IMEI_REGISTRO);
            this.tabMEI_Registros.Controls.Add(this.btRastreabilidade);
            this.tabMEI_Registros.Controls.Add(this.GridIMEI_Registros);
            this.tabMEI_Registros.Controls.Add(this.lblTotalRegistroIMEI);
            this.tabMEI_Registros.Controls.Add(this.lblQtdRegistrosComSaldo);
            this.tabMEI_Registros.Location = new System.Drawing.Point(4, 25);
            this.tabMEI_Registros.Name = "tabMEI_Registros";
            this.tabMEI_Registros.Padding = new System.Windows.Forms.Padding(4);
            this.tabMEI_Registros.Size = new System.Drawing.Size(1183, 567);
            this.tabMEI_Registros.TabIndex = 9;
            this.tabMEI_Registros.Text = "IMEI / Nº Registros";
            this.tabMEI_Registros.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(8, 6);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(132, 16);
            this.label50.TabIndex = 0;
            this.label50.Text = "IMEI | Nº Registro";
            // 
            // txtNumero_IMEI_REGISTRO
            // 
            this.txtNumero_IMEI_REGISTRO.MaxLength = 50;
            this.txtNumero_IMEI_REGISTRO.Location = new System.Drawing.Point(12, 25);
            this.txtNumero_IMEI_REGISTRO.Margin = new System.Windows.Forms.Padding(4);
            this.txtNumero_IMEI_REGISTRO.Name = "txtNumero_IMEI_REGISTRO";
            this.txtNumero_IMEI_REGISTRO.Size = new System.Drawing.Size(250, 23);
            this.txtNumero_IMEI_REGISTRO.TabIndex = 1;
            // 
            // btAdicionarIMEI_REGISTRO
            // 
            this.btAdicionarIMEI_REGISTRO.Location = new System.Drawing.Point(268, 23);
            this.btAdicionarIMEI_REGISTRO.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarIMEI_REGISTRO.Name = "btAdicionarIMEI_REGISTRO";
            this.btAdicionarIMEI_REGISTRO.Size = new System.Drawing.Size(100, 28);
            this.btAdicionarIMEI_REGISTRO.TabIndex = 2;
            this.btAdicionarIMEI_REGISTRO.Text = "Adicionar";
            this.btAdicionarIMEI_REGISTRO.UseVisualStyleBackColor = true;
            this.btAdicionarIMEI_REGISTRO.Click += new System.EventHandler(this.btAdicionarIMEI_REGISTRO_Click);
            // 
            // btExcluir_IMEI_REGISTRO
            // 
            this.btExcluir_IMEI_REGISTRO.Location = new System.Drawing.Point(372, 23);
            this.btExcluir_IMEI_REGISTRO.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluir_IMEI_REGISTRO.Name = "btExcluir_IMEI_REGISTRO";
            this.btExcluir_IMEI_REGISTRO.Size = new System.Drawing.Size(100, 28);
            this.btExcluir_IMEI_REGISTRO.TabIndex = 3;
            this.btExcluir_IMEI_REGISTRO.Text = "Excluir";
            this.btExcluir_IMEI_REGISTRO.UseVisualStyleBackColor = true;
            this.btExcluir_IMEI_REGISTRO.Click += new System.EventHandler(this.btExcluir_IMEI_REGISTRO_Click);
            // 
            // btRastreabilidade
            // 
            this.btRastreabilidade.Location = new System.Drawing.Point(476, 23);
            this.btRastreabilidade.Margin = new System.Windows.Forms.Padding(4);
            this.btRastreabilidade.Name = "btRastreabilidade";
            this.btRastreabilidade.Size = new System.Drawing.Size(140, 28);
            this.btRastreabilidade.TabIndex = 4;
            this.btRastreabilidade.Text = "Rastreabilidade";
            this.btRastreabilidade.UseVisualStyleBackColor = true;
            this.btRastreabilidade.Click += new System.EventHandler(this.btRastreabilidade_Click);
            // 
            // GridIMEI_Registros
            // 
            this.GridIMEI_Registros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.GridIMEI_Registros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridIMEI_Registros.Location = new System.Drawing.Point(12, 58);
            this.GridIMEI_Registros.Margin = new System.Windows.Forms.Padding(4);
            this.GridIMEI_Registros.Name = "GridIMEI_Registros";
            this.GridIMEI_Registros.Size = new System.Drawing.Size(604, 470);
            this.GridIMEI_Registros.TabIndex = 5;
            // 
            // lblTotalRegistroIMEI
            // 
            this.lblTotalRegistroIMEI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalRegistroIMEI.AutoSize = true;
            this.lblTotalRegistroIMEI.Location = new System.Drawing.Point(8, 540);
            this.lblTotalRegistroIMEI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTotalRegistroIMEI.Name = "lblTotalRegistroIMEI";
            this.lblTotalRegistroIMEI.Size = new System.Drawing.Size(167, 16);
            this.lblTotalRegistroIMEI.TabIndex = 6;
            this.lblTotalRegistroIMEI.Text = "Qtd. Total Registros: 0";
            // 
            // lblQtdRegistrosComSaldo
            // 
            this.lblQtdRegistrosComSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdRegistrosComSaldo.AutoSize = true;
            this.lblQtdRegistrosComSaldo.Location = new System.Drawing.Point(250, 540);
            this.lblQtdRegistrosComSaldo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQtdRegistrosComSaldo.Name = "lblQtdRegistrosComSaldo";
            this.lblQtdRegistrosComSaldo.Size = new System.Drawing.Size(230, 16);
            this.lblQtdRegistrosComSaldo.TabIndex = 7;
            this.lblQtdRegistrosComSaldo.Text = "Qtd.Total Registros Com Saldo: 0";
            // 
            // tabLogPrecoCusto
            // 
            this.tabLogPrecoCusto.Controls.Add(this.label49);
            this.tabLogPrecoCusto.Controls.Add(this.dtDaDataAlteracaoPreco);
            this.tabLogPrecoCusto.Controls.Add(this.label20);
            this.tabLogPrecoCusto.Controls.Add(this.dtAteDataAlteracaoPreco);
            this.tabLogPrecoCusto.Controls.Add(this.chkAlteracaoDePrecoDeVenda);
            this.tabLogPrecoCusto.Controls.Add(this.chkAlteracaoPrecoDeCusto);
            this.tabLogPrecoCusto.Controls.Add(this.btCarregarLogProduto);
            this.tabLogPrecoCusto.Controls.Add(this.GridLogPrecos);
            this.tabLogPrecoCusto.Location = new System.Drawing.Point(4, 25);
            this.tabLogPrecoCusto.Name = "tabLogPrecoCusto";
            this.tabLogPrecoCusto.Padding = new System.Windows.Forms.Padding(4);
            this.tabLogPrecoCusto.Size = new System.Drawing.Size(1183, 567);
            this.tabLogPrecoCusto.TabIndex = 10;
            this.tabLogPrecoCusto.Text = "Log de Preços";
            this.tabLogPrecoCusto.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(8, 6);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(55, 16);
            this.label49.TabIndex = 0;
            this.label49.Text = "Da Data";
            // 
            // dtDaDataAlteracaoPreco
            // 
            this.dtDaDataAlteracaoPreco.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDaDataAlteracaoPreco.Location = new System.Drawing.Point(12, 25);
            this.dtDaDataAlteracaoPreco.Margin = new System.Windows.Forms.Padding(4);
            this.dtDaDataAlteracaoPreco.Name = "dtDaDataAlteracaoPreco";
            this.dtDaDataAlteracaoPreco.Size = new System.Drawing.Size(130, 23);
            this.dtDaDataAlteracaoPreco.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(150, 6);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 16);
            this.label20.TabIndex = 2;
            this.label20.Text = "Até a Data";
            // 
            // dtAteDataAlteracaoPreco
            // 
            this.dtAteDataAlteracaoPreco.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAteDataAlteracaoPreco.Location = new System.Drawing.Point(154, 25);
            this.dtAteDataAlteracaoPreco.Margin = new System.Windows.Forms.Padding(4);
            this.dtAteDataAlteracaoPreco.Name = "dtAteDataAlteracaoPreco";
            this.dtAteDataAlteracaoPreco.Size = new System.Drawing.Size(130, 23);
            this.dtAteDataAlteracaoPreco.TabIndex = 3;
            // 
            // chkAlteracaoDePrecoDeVenda
            // 
            this.chkAlteracaoDePrecoDeVenda.AutoSize = true;
            this.chkAlteracaoDePrecoDeVenda.Checked = true;
            this.chkAlteracaoDePrecoDeVenda.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlteracaoDePrecoDeVenda.Location = new System.Drawing.Point(300, 27);
            this.chkAlteracaoDePrecoDeVenda.Margin = new System.Windows.Forms.Padding(4);
            this.chkAlteracaoDePrecoDeVenda.Name = "chkAlteracaoDePrecoDeVenda";
            this.chkAlteracaoDePrecoDeVenda.Size = new System.Drawing.Size(217, 21);
            this.chkAlteracaoDePrecoDeVenda.TabIndex = 4;
            this.chkAlteracaoDePrecoDeVenda.Text = "Alteração de Preço de Venda";
            this.chkAlteracaoDePrecoDeVenda.UseVisualStyleBackColor = true;
            // 
            // chkAlteracaoPrecoDeCusto
            // 
            this.chkAlteracaoPrecoDeCusto.AutoSize = true;
            this.chkAlteracaoPrecoDeCusto.Checked = true;
            this.chkAlteracaoPrecoDeCusto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlteracaoPrecoDeCusto.Location = new System.Drawing.Point(520, 27);
            this.chkAlteracaoPrecoDeCusto.Margin = new System.Windows.Forms.Padding(4);
            this.chkAlteracaoPrecoDeCusto.Name = "chkAlteracaoPrecoDeCusto";
            this.chkAlteracaoPrecoDeCusto.Size = new System.Drawing.Size(217, 21);
            this.chkAlteracaoPrecoDeCusto.TabIndex = 5;
            this.chkAlteracaoPrecoDeCusto.Text = "Alteração de Preço de Custo";
            this.chkAlteracaoPrecoDeCusto.UseVisualStyleBackColor = true;
            // 
            // btCarregarLogProduto
            // 
            this.btCarregarLogProduto.Location = new System.Drawing.Point(740, 22);
            this.btCarregarLogProduto.Margin = new System.Windows.Forms.Padding(4);
            this.btCarregarLogProduto.Name = "btCarregarLogProduto";
            this.btCarregarLogProduto.Size = new System.Drawing.Size(110, 28);
            this.btCarregarLogProduto.TabIndex = 6;
            this.btCarregarLogProduto.Text = "Carregar";
            this.btCarregarLogProduto.UseVisualStyleBackColor = true;
            // 
            // GridLogPrecos
            // 
            this.GridLogPrecos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GridLogPrecos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridLogPrecos.Location = new System.Drawing.Point(12, 60);
            this.GridLogPrecos.Margin = new System.Windows.Forms.Padding(4);
            this.GridLogPrecos.Name = "GridLogPrecos";
            this.GridLogPrecos.Size = new System.Drawing.Size(1159, 495);
            this.GridLogPrecos.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btSalvar);
            this.groupBox1.Controls.Add(this.btAbandonar);
            this.groupBox1.Location = new System.Drawing.Point(0, 607);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1191, 52);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalvar.Location = new System.Drawing.Point(970, 15);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(4);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(100, 30);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btAbandonar
            // 
            this.btAbandonar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbandonar.Location = new System.Drawing.Point(1078, 15);
            this.btAbandonar.Margin = new System.Windows.Forms.Padding(4);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new System.Drawing.Size(100, 30);
            this.btAbandonar.TabIndex = 1;
            this.btAbandonar.Text = "Abandonar";
            this.btAbandonar.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tooUsuario,
                this.tooVersao});
            this.statusStrip1.Location = new System.Drawing.Point(0, 662);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1191, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(55, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(47, 17);
            this.tooVersao.Text = "Versão";
            // 
            // ofd1
            // 
            this.ofd1.FileName = "";
            // 
            // CadastroDeProduto
            // 
            this.ClientSize = new System.Drawing.Size(1191, 684);
            this.Controls.Add(this.tabCadProduto);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CadastroDeProduto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Produto";
            this.Load += new System.EventHandler(this.CadastroDeProduto_Load);
            this.Activated += new System.EventHandler(this.CadastroDeProduto_Activated);
            this.tabCadProduto.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            this.tabCadastro.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFornecedor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridFornecedor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLojas)).EndInit();
            this.tabNFeNFCe.ResumeLayout(false);
            this.tabNFeNFCe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCSOSNPessoaJuridica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCSOSNPessoaFisica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrigem)).EndInit();
            this.grpPossuiST.ResumeLayout(false);
            this.grpPossuiST.PerformLayout();
            this.tabImagem.ResumeLayout(false);
            this.tabImagem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagem)).EndInit();
            this.tabSKU.ResumeLayout(false);
            this.tabSKU.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridFotosProdutoCorTamanho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTamanho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCor)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCorTamanhoProduto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagemSKU)).EndInit();
            this.tabSEO.ResumeLayout(false);
            this.tabSEO.PerformLayout();
            this.tabEspecificacoes.ResumeLayout(false);
            this.tabEspecificacoes.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridEspecificacoes)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridEspecificacoesComValores)).EndInit();
            this.tabSimilares.ResumeLayout(false);
            this.tabSugestaoSimiliarMostrarJunto.ResumeLayout(false);
            this.tabAcessorios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridAcessorios)).EndInit();
            this.tabSugestao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridSugestao)).EndInit();
            this.tabSimilar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridSimilar)).EndInit();
            this.tabMostrarJunto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridMostrarJunto)).EndInit();
            this.tabCategoriaSimilar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridCategoriaSimilar)).EndInit();
            this.tabCliente.ResumeLayout(false);
            this.tabCliente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridClientes_Que_Compram)).EndInit();
            this.tabHistoricoDeCompras.ResumeLayout(false);
            this.tabHistoricoDeCompras.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridComprasFornecedro)).EndInit();
            this.tabMEI_Registros.ResumeLayout(false);
            this.tabMEI_Registros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridIMEI_Registros)).EndInit();
            this.tabLogPrecoCusto.ResumeLayout(false);
            this.tabLogPrecoCusto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLogPrecos)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

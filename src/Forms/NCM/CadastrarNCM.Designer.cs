namespace BrasaTec.Forms.NCM
{
    partial class CadastrarNCM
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadastrarNCM));
            this.btAbandonar = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtIPI = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCadProduto = new System.Windows.Forms.TabControl();
            this.tabICMS_ICMSST = new System.Windows.Forms.TabPage();
            this.txtLegenda = new System.Windows.Forms.TextBox();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.tabCEST = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btExcluirCest = new System.Windows.Forms.Button();
            this.btIncluirCest = new System.Windows.Forms.Button();
            this.txtMVA = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCEST = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.GridCEST_MVA = new System.Windows.Forms.DataGridView();
            this.chkAtivo = new System.Windows.Forms.CheckBox();
            this.lblTituloPagina = new System.Windows.Forms.Label();
            this.txtDescricaodoNCM = new System.Windows.Forms.TextBox();
            this.txtNCM = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNomeMarca = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkMarcarTodos = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tbCadProduto.SuspendLayout();
            this.tabICMS_ICMSST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.tabCEST.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCEST_MVA)).BeginInit();
            this.SuspendLayout();
            // 
            // btAbandonar
            // 
            this.btAbandonar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btAbandonar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAbandonar.Image = ((System.Drawing.Image)(resources.GetObject("btAbandonar.Image")));
            this.btAbandonar.Location = new System.Drawing.Point(495, 22);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new System.Drawing.Size(40, 40);
            this.btAbandonar.TabIndex = 9;
            this.btAbandonar.UseVisualStyleBackColor = true;
            this.btAbandonar.Click += new System.EventHandler(this.btAbandonar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btSalvar);
            this.groupBox2.Controls.Add(this.btAbandonar);
            this.groupBox2.Location = new System.Drawing.Point(12, 572);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(983, 68);
            this.groupBox2.TabIndex = 123;
            this.groupBox2.TabStop = false;
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btSalvar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btSalvar.Image")));
            this.btSalvar.Location = new System.Drawing.Point(449, 22);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(40, 40);
            this.btSalvar.TabIndex = 8;
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 647);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1001, 22);
            this.statusStrip1.TabIndex = 124;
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
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtIPI);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbCadProduto);
            this.groupBox1.Controls.Add(this.chkAtivo);
            this.groupBox1.Controls.Add(this.lblTituloPagina);
            this.groupBox1.Controls.Add(this.txtDescricaodoNCM);
            this.groupBox1.Controls.Add(this.txtNCM);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtNomeMarca);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(977, 563);
            this.groupBox1.TabIndex = 125;
            this.groupBox1.TabStop = false;
            // 
            // txtIPI
            // 
            this.txtIPI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPI.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIPI.Location = new System.Drawing.Point(746, 38);
            this.txtIPI.MaxLength = 8;
            this.txtIPI.Name = "txtIPI";
            this.txtIPI.Size = new System.Drawing.Size(80, 20);
            this.txtIPI.TabIndex = 131;
            this.txtIPI.Text = "0,00";
            this.txtIPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(746, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 14);
            this.label1.TabIndex = 132;
            this.label1.Text = "IPI";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // tbCadProduto
            // 
            this.tbCadProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCadProduto.Controls.Add(this.tabICMS_ICMSST);
            this.tbCadProduto.Controls.Add(this.tabCEST);
            this.tbCadProduto.Location = new System.Drawing.Point(10, 64);
            this.tbCadProduto.Name = "tbCadProduto";
            this.tbCadProduto.SelectedIndex = 0;
            this.tbCadProduto.Size = new System.Drawing.Size(961, 490);
            this.tbCadProduto.TabIndex = 130;
            // 
            // tabICMS_ICMSST
            // 
            this.tabICMS_ICMSST.Controls.Add(this.chkMarcarTodos);
            this.tabICMS_ICMSST.Controls.Add(this.txtLegenda);
            this.tabICMS_ICMSST.Controls.Add(this.Grid);
            this.tabICMS_ICMSST.Location = new System.Drawing.Point(4, 22);
            this.tabICMS_ICMSST.Name = "tabICMS_ICMSST";
            this.tabICMS_ICMSST.Padding = new System.Windows.Forms.Padding(3);
            this.tabICMS_ICMSST.Size = new System.Drawing.Size(953, 464);
            this.tabICMS_ICMSST.TabIndex = 0;
            this.tabICMS_ICMSST.Text = "ICMS";
            this.tabICMS_ICMSST.UseVisualStyleBackColor = true;
            // 
            // txtLegenda
            // 
            this.txtLegenda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegenda.BackColor = System.Drawing.SystemColors.Info;
            this.txtLegenda.Location = new System.Drawing.Point(11, 8);
            this.txtLegenda.Multiline = true;
            this.txtLegenda.Name = "txtLegenda";
            this.txtLegenda.Size = new System.Drawing.Size(936, 82);
            this.txtLegenda.TabIndex = 183;
            this.txtLegenda.Text = resources.GetString("txtLegenda.Text");
            // 
            // Grid
            // 
            this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Location = new System.Drawing.Point(6, 123);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(941, 325);
            this.Grid.TabIndex = 182;
            this.Grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellContentClick);
            this.Grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grid_CellFormatting);
            this.Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellValueChanged);
            this.Grid.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_RowValidated);
            // 
            // tabCEST
            // 
            this.tabCEST.Controls.Add(this.groupBox4);
            this.tabCEST.Location = new System.Drawing.Point(4, 22);
            this.tabCEST.Name = "tabCEST";
            this.tabCEST.Size = new System.Drawing.Size(953, 464);
            this.tabCEST.TabIndex = 1;
            this.tabCEST.Text = "CEST";
            this.tabCEST.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btExcluirCest);
            this.groupBox4.Controls.Add(this.btIncluirCest);
            this.groupBox4.Controls.Add(this.txtMVA);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.txtCEST);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.GridCEST_MVA);
            this.groupBox4.Location = new System.Drawing.Point(3, 13);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(447, 448);
            this.groupBox4.TabIndex = 195;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ICMS X MVA";
            // 
            // btExcluirCest
            // 
            this.btExcluirCest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExcluirCest.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirCest.Image")));
            this.btExcluirCest.Location = new System.Drawing.Point(321, 39);
            this.btExcluirCest.Name = "btExcluirCest";
            this.btExcluirCest.Size = new System.Drawing.Size(25, 23);
            this.btExcluirCest.TabIndex = 199;
            this.btExcluirCest.UseVisualStyleBackColor = true;
            this.btExcluirCest.Click += new System.EventHandler(this.btExcluirCest_Click);
            // 
            // btIncluirCest
            // 
            this.btIncluirCest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btIncluirCest.Image = ((System.Drawing.Image)(resources.GetObject("btIncluirCest.Image")));
            this.btIncluirCest.Location = new System.Drawing.Point(290, 39);
            this.btIncluirCest.Name = "btIncluirCest";
            this.btIncluirCest.Size = new System.Drawing.Size(25, 23);
            this.btIncluirCest.TabIndex = 198;
            this.btIncluirCest.UseVisualStyleBackColor = true;
            this.btIncluirCest.Click += new System.EventHandler(this.btIncluirCest_Click);
            // 
            // txtMVA
            // 
            this.txtMVA.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMVA.Location = new System.Drawing.Point(198, 42);
            this.txtMVA.MaxLength = 200;
            this.txtMVA.Name = "txtMVA";
            this.txtMVA.Size = new System.Drawing.Size(83, 20);
            this.txtMVA.TabIndex = 196;
            this.txtMVA.Text = "0,00";
            this.txtMVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMVA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMVA_KeyPress);
            this.txtMVA.Validated += new System.EventHandler(this.txtMVA_Validated);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(198, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 14);
            this.label5.TabIndex = 197;
            this.label5.Text = "MVA";
            // 
            // txtCEST
            // 
            this.txtCEST.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCEST.Location = new System.Drawing.Point(6, 43);
            this.txtCEST.MaxLength = 7;
            this.txtCEST.Name = "txtCEST";
            this.txtCEST.Size = new System.Drawing.Size(190, 20);
            this.txtCEST.TabIndex = 194;
            this.txtCEST.TextChanged += new System.EventHandler(this.txtCEST_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 14);
            this.label3.TabIndex = 195;
            this.label3.Text = "CEST - 7 Dígitos";
            // 
            // GridCEST_MVA
            // 
            this.GridCEST_MVA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridCEST_MVA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridCEST_MVA.Location = new System.Drawing.Point(6, 68);
            this.GridCEST_MVA.Name = "GridCEST_MVA";
            this.GridCEST_MVA.Size = new System.Drawing.Size(435, 374);
            this.GridCEST_MVA.TabIndex = 193;
            this.GridCEST_MVA.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCEST_MVA_CellContentClick);
            this.GridCEST_MVA.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridCEST_MVA_RowValidated);
            // 
            // chkAtivo
            // 
            this.chkAtivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAtivo.AutoSize = true;
            this.chkAtivo.Location = new System.Drawing.Point(915, 38);
            this.chkAtivo.Name = "chkAtivo";
            this.chkAtivo.Size = new System.Drawing.Size(56, 17);
            this.chkAtivo.TabIndex = 128;
            this.chkAtivo.Text = "Ativo?";
            this.chkAtivo.UseVisualStyleBackColor = true;
            // 
            // lblTituloPagina
            // 
            this.lblTituloPagina.AutoSize = true;
            this.lblTituloPagina.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloPagina.Location = new System.Drawing.Point(202, 21);
            this.lblTituloPagina.Name = "lblTituloPagina";
            this.lblTituloPagina.Size = new System.Drawing.Size(96, 14);
            this.lblTituloPagina.TabIndex = 124;
            this.lblTituloPagina.Text = "Descrição do NCM";
            // 
            // txtDescricaodoNCM
            // 
            this.txtDescricaodoNCM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescricaodoNCM.Location = new System.Drawing.Point(205, 38);
            this.txtDescricaodoNCM.MaxLength = 250;
            this.txtDescricaodoNCM.Multiline = true;
            this.txtDescricaodoNCM.Name = "txtDescricaodoNCM";
            this.txtDescricaodoNCM.Size = new System.Drawing.Size(535, 20);
            this.txtDescricaodoNCM.TabIndex = 121;
            // 
            // txtNCM
            // 
            this.txtNCM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNCM.Location = new System.Drawing.Point(10, 38);
            this.txtNCM.MaxLength = 8;
            this.txtNCM.Name = "txtNCM";
            this.txtNCM.Size = new System.Drawing.Size(190, 20);
            this.txtNCM.TabIndex = 119;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 14);
            this.label4.TabIndex = 122;
            this.label4.Text = "NCM - 8 Dígitos";
            // 
            // txtNomeMarca
            // 
            this.txtNomeMarca.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeMarca.Location = new System.Drawing.Point(10, 38);
            this.txtNomeMarca.MaxLength = 200;
            this.txtNomeMarca.Name = "txtNomeMarca";
            this.txtNomeMarca.Size = new System.Drawing.Size(190, 20);
            this.txtNomeMarca.TabIndex = 120;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 14);
            this.label2.TabIndex = 123;
            this.label2.Text = "NCM - 8 Dígitos";
            // 
            // chkMarcarTodos
            // 
            this.chkMarcarTodos.AutoSize = true;
            this.chkMarcarTodos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMarcarTodos.Location = new System.Drawing.Point(6, 100);
            this.chkMarcarTodos.Name = "chkMarcarTodos";
            this.chkMarcarTodos.Size = new System.Drawing.Size(92, 17);
            this.chkMarcarTodos.TabIndex = 184;
            this.chkMarcarTodos.Text = "Marcar Todos";
            this.chkMarcarTodos.UseVisualStyleBackColor = true;
            this.chkMarcarTodos.Click += new System.EventHandler(this.chkMarcarTodos_Click);
            // 
            // CadastrarNCM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1001, 669);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CadastrarNCM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cadastro de NCM";
            this.Load += new System.EventHandler(this.CadastrarNCM_Load);
            this.groupBox2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tbCadProduto.ResumeLayout(false);
            this.tabICMS_ICMSST.ResumeLayout(false);
            this.tabICMS_ICMSST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.tabCEST.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCEST_MVA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btAbandonar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAtivo;
        private System.Windows.Forms.Label lblTituloPagina;
        private System.Windows.Forms.TextBox txtDescricaodoNCM;
        private System.Windows.Forms.TextBox txtNCM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNomeMarca;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tbCadProduto;
        private System.Windows.Forms.TabPage tabICMS_ICMSST;
        private System.Windows.Forms.DataGridView Grid;
        private System.Windows.Forms.TabPage tabCEST;
        private System.Windows.Forms.TextBox txtLegenda;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btExcluirCest;
        private System.Windows.Forms.Button btIncluirCest;
        private System.Windows.Forms.TextBox txtMVA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCEST;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView GridCEST_MVA;
        private System.Windows.Forms.TextBox txtIPI;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkMarcarTodos;
    }
}

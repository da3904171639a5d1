namespace BrasaTec
{
    partial class TrocarCheque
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrocarCheque));
            this.btAbandonar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblSaldoDevedor = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtDataBaixa = new System.Windows.Forms.DateTimePicker();
            this.lblTotalChequeIncluido = new System.Windows.Forms.Label();
            this.GridChequesIncluidos = new System.Windows.Forms.DataGridView();
            this.btExcluirItem = new System.Windows.Forms.Button();
            this.btAdiconar = new System.Windows.Forms.Button();
            this.cmbBanco = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtValorCheque = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtValorDinheiro = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.GridCheques = new System.Windows.Forms.DataGridView();
            this.lblValorTotal = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridChequesIncluidos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCheques)).BeginInit();
            this.SuspendLayout();
            // 
            // btAbandonar
            // 
            this.btAbandonar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAbandonar.Image = ((System.Drawing.Image)(resources.GetObject("btAbandonar.Image")));
            this.btAbandonar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAbandonar.Location = new System.Drawing.Point(419, 19);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new System.Drawing.Size(108, 40);
            this.btAbandonar.TabIndex = 23;
            this.btAbandonar.Text = "           Abandonar";
            this.btAbandonar.UseVisualStyleBackColor = true;
            this.btAbandonar.Click += new System.EventHandler(this.btAbandonar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 484);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(857, 22);
            this.statusStrip1.TabIndex = 25;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(58, 17);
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
            this.groupBox1.Controls.Add(this.btSalvar);
            this.groupBox1.Controls.Add(this.btAbandonar);
            this.groupBox1.Location = new System.Drawing.Point(7, 415);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(844, 66);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // btSalvar
            // 
            this.btSalvar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btSalvar.Image")));
            this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSalvar.Location = new System.Drawing.Point(305, 20);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(108, 39);
            this.btSalvar.TabIndex = 22;
            this.btSalvar.Text = "      Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblSaldoDevedor);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.dtDataBaixa);
            this.groupBox4.Controls.Add(this.lblTotalChequeIncluido);
            this.groupBox4.Controls.Add(this.GridChequesIncluidos);
            this.groupBox4.Controls.Add(this.btExcluirItem);
            this.groupBox4.Controls.Add(this.btAdiconar);
            this.groupBox4.Controls.Add(this.cmbBanco);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.txtValorCheque);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtValorDinheiro);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(7, 167);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(843, 248);
            this.groupBox4.TabIndex = 123;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Dados da Troca";
            // 
            // lblSaldoDevedor
            // 
            this.lblSaldoDevedor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSaldoDevedor.AutoSize = true;
            this.lblSaldoDevedor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaldoDevedor.ForeColor = System.Drawing.Color.Red;
            this.lblSaldoDevedor.Location = new System.Drawing.Point(284, 231);
            this.lblSaldoDevedor.Name = "lblSaldoDevedor";
            this.lblSaldoDevedor.Size = new System.Drawing.Size(129, 14);
            this.lblSaldoDevedor.TabIndex = 143;
            this.lblSaldoDevedor.Text = "Saldo Devedor: R$ 0,00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(187, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 14);
            this.label2.TabIndex = 142;
            this.label2.Text = "Data Baixa";
            // 
            // dtDataBaixa
            // 
            this.dtDataBaixa.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDataBaixa.Location = new System.Drawing.Point(187, 38);
            this.dtDataBaixa.Name = "dtDataBaixa";
            this.dtDataBaixa.Size = new System.Drawing.Size(105, 20);
            this.dtDataBaixa.TabIndex = 141;
            this.dtDataBaixa.Value = new System.DateTime(2014, 9, 3, 15, 26, 33, 0);
            // 
            // lblTotalChequeIncluido
            // 
            this.lblTotalChequeIncluido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalChequeIncluido.AutoSize = true;
            this.lblTotalChequeIncluido.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalChequeIncluido.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTotalChequeIncluido.Location = new System.Drawing.Point(6, 231);
            this.lblTotalChequeIncluido.Name = "lblTotalChequeIncluido";
            this.lblTotalChequeIncluido.Size = new System.Drawing.Size(202, 14);
            this.lblTotalChequeIncluido.TabIndex = 140;
            this.lblTotalChequeIncluido.Text = "Total de Cheques Incluídos : R$ 0,00";
            // 
            // GridChequesIncluidos
            // 
            this.GridChequesIncluidos.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.GridChequesIncluidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridChequesIncluidos.Location = new System.Drawing.Point(8, 63);
            this.GridChequesIncluidos.Name = "GridChequesIncluidos";
            this.GridChequesIncluidos.Size = new System.Drawing.Size(818, 159);
            this.GridChequesIncluidos.TabIndex = 139;
            // 
            // btExcluirItem
            // 
            this.btExcluirItem.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirItem.Image")));
            this.btExcluirItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExcluirItem.Location = new System.Drawing.Point(584, 37);
            this.btExcluirItem.Name = "btExcluirItem";
            this.btExcluirItem.Size = new System.Drawing.Size(83, 23);
            this.btExcluirItem.TabIndex = 136;
            this.btExcluirItem.Text = "Excluir";
            this.btExcluirItem.UseVisualStyleBackColor = true;
            this.btExcluirItem.Click += new System.EventHandler(this.btExcluirItem_Click);
            // 
            // btAdiconar
            // 
            this.btAdiconar.Image = ((System.Drawing.Image)(resources.GetObject("btAdiconar.Image")));
            this.btAdiconar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAdiconar.Location = new System.Drawing.Point(494, 37);
            this.btAdiconar.Name = "btAdiconar";
            this.btAdiconar.Size = new System.Drawing.Size(88, 23);
            this.btAdiconar.TabIndex = 134;
            this.btAdiconar.Text = "      Adicionar";
            this.btAdiconar.UseVisualStyleBackColor = true;
            this.btAdiconar.Click += new System.EventHandler(this.btAdiconar_Click);
            // 
            // cmbBanco
            // 
            this.cmbBanco.FormattingEnabled = true;
            this.cmbBanco.Location = new System.Drawing.Point(8, 36);
            this.cmbBanco.Name = "cmbBanco";
            this.cmbBanco.Size = new System.Drawing.Size(147, 22);
            this.cmbBanco.TabIndex = 131;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 14);
            this.label1.TabIndex = 133;
            this.label1.Text = "Banco sistema";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(156, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 23);
            this.button1.TabIndex = 132;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // txtValorCheque
            // 
            this.txtValorCheque.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorCheque.Location = new System.Drawing.Point(395, 39);
            this.txtValorCheque.MaxLength = 10;
            this.txtValorCheque.Name = "txtValorCheque";
            this.txtValorCheque.Size = new System.Drawing.Size(93, 20);
            this.txtValorCheque.TabIndex = 123;
            this.txtValorCheque.Text = "R$ 0,00";
            this.txtValorCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(392, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 14);
            this.label3.TabIndex = 130;
            this.label3.Text = "Valor Cheques";
            // 
            // txtValorDinheiro
            // 
            this.txtValorDinheiro.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorDinheiro.Location = new System.Drawing.Point(298, 38);
            this.txtValorDinheiro.MaxLength = 10;
            this.txtValorDinheiro.Name = "txtValorDinheiro";
            this.txtValorDinheiro.Size = new System.Drawing.Size(91, 20);
            this.txtValorDinheiro.TabIndex = 122;
            this.txtValorDinheiro.Text = "R$ 0,00";
            this.txtValorDinheiro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorDinheiro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValorDinheiro_KeyPress);
            this.txtValorDinheiro.Validated += new System.EventHandler(this.txtValorDinheiro_Validated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(295, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 14);
            this.label4.TabIndex = 129;
            this.label4.Text = "Valor Dinheiro";
            // 
            // GridCheques
            // 
            this.GridCheques.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.GridCheques.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridCheques.Location = new System.Drawing.Point(7, 12);
            this.GridCheques.Name = "GridCheques";
            this.GridCheques.Size = new System.Drawing.Size(843, 132);
            this.GridCheques.TabIndex = 138;
            // 
            // lblValorTotal
            // 
            this.lblValorTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValorTotal.AutoSize = true;
            this.lblValorTotal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValorTotal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblValorTotal.Location = new System.Drawing.Point(13, 150);
            this.lblValorTotal.Name = "lblValorTotal";
            this.lblValorTotal.Size = new System.Drawing.Size(202, 14);
            this.lblValorTotal.TabIndex = 139;
            this.lblValorTotal.Text = "Total de Cheques Incluídos : R$ 0,00";
            // 
            // TrocarCheque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 506);
            this.Controls.Add(this.lblValorTotal);
            this.Controls.Add(this.GridCheques);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Name = "TrocarCheque";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TrocarCheque";
            this.Activated += new System.EventHandler(this.TrocarCheque_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrocarCheque_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TrocarCheque_FormClosed);
            this.Load += new System.EventHandler(this.TrocarCheque_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridChequesIncluidos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCheques)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btAbandonar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btExcluirItem;
        private System.Windows.Forms.Button btAdiconar;
        public System.Windows.Forms.ComboBox cmbBanco;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtValorCheque;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtValorDinheiro;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView GridCheques;
        private System.Windows.Forms.DataGridView GridChequesIncluidos;
        private System.Windows.Forms.Label lblValorTotal;
        private System.Windows.Forms.Label lblTotalChequeIncluido;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtDataBaixa;
        private System.Windows.Forms.Label lblSaldoDevedor;
    }
}

namespace BrasaTec.Forms.Pedido
{
    partial class InformarLoteSaida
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformarLoteSaida));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btConfirmar = new System.Windows.Forms.Button();
            this.btSair = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblValidadeAcimaMenos30Dias = new System.Windows.Forms.Label();
            this.lblValidadeVencida = new System.Windows.Forms.Label();
            this.lblValidadeAcimade30dias = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.GridProduto = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btNovoLote = new System.Windows.Forms.Button();
            this.GridLotesProdutos = new System.Windows.Forms.DataGridView();
            this.statusStrip1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLotesProdutos)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 503);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(739, 22);
            this.statusStrip1.TabIndex = 89;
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
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.btConfirmar);
            this.groupBox5.Controls.Add(this.btSair);
            this.groupBox5.Location = new System.Drawing.Point(12, 447);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(721, 53);
            this.groupBox5.TabIndex = 90;
            this.groupBox5.TabStop = false;
            // 
            // btConfirmar
            // 
            this.btConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btConfirmar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btConfirmar.Image")));
            this.btConfirmar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfirmar.Location = new System.Drawing.Point(309, 10);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Size = new System.Drawing.Size(40, 40);
            this.btConfirmar.TabIndex = 35;
            this.btConfirmar.Text = "     ";
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Click += new System.EventHandler(this.btConfirmar_Click);
            // 
            // btSair
            // 
            this.btSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSair.Location = new System.Drawing.Point(348, 10);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 36;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.lblValidadeAcimaMenos30Dias);
            this.groupBox4.Controls.Add(this.lblValidadeVencida);
            this.groupBox4.Controls.Add(this.lblValidadeAcimade30dias);
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.pictureBox3);
            this.groupBox4.Controls.Add(this.pictureBox2);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(12, 386);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(721, 55);
            this.groupBox4.TabIndex = 91;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Status";
            // 
            // lblValidadeAcimaMenos30Dias
            // 
            this.lblValidadeAcimaMenos30Dias.AutoSize = true;
            this.lblValidadeAcimaMenos30Dias.Location = new System.Drawing.Point(212, 33);
            this.lblValidadeAcimaMenos30Dias.Name = "lblValidadeAcimaMenos30Dias";
            this.lblValidadeAcimaMenos30Dias.Size = new System.Drawing.Size(137, 14);
            this.lblValidadeAcimaMenos30Dias.TabIndex = 79;
            this.lblValidadeAcimaMenos30Dias.Text = "Validade Menos de 30 Dias";
            // 
            // lblValidadeVencida
            // 
            this.lblValidadeVencida.AutoSize = true;
            this.lblValidadeVencida.Location = new System.Drawing.Point(391, 32);
            this.lblValidadeVencida.Name = "lblValidadeVencida";
            this.lblValidadeVencida.Size = new System.Drawing.Size(90, 14);
            this.lblValidadeVencida.TabIndex = 78;
            this.lblValidadeVencida.Text = "Validade Vencida";
            // 
            // lblValidadeAcimade30dias
            // 
            this.lblValidadeAcimade30dias.AutoSize = true;
            this.lblValidadeAcimade30dias.Location = new System.Drawing.Point(41, 33);
            this.lblValidadeAcimade30dias.Name = "lblValidadeAcimade30dias";
            this.lblValidadeAcimade30dias.Size = new System.Drawing.Size(134, 14);
            this.lblValidadeAcimade30dias.TabIndex = 77;
            this.lblValidadeAcimade30dias.Text = "Validade Acima de 30 Dias";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BrasaTec.Properties.Resources.quadradovermelho;
            this.pictureBox1.Location = new System.Drawing.Point(355, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 25);
            this.pictureBox1.TabIndex = 76;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::BrasaTec.Properties.Resources.quadradoverde;
            this.pictureBox3.Location = new System.Drawing.Point(5, 22);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(29, 25);
            this.pictureBox3.TabIndex = 75;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::BrasaTec.Properties.Resources.quadradoamarelo;
            this.pictureBox2.Location = new System.Drawing.Point(176, 22);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(29, 25);
            this.pictureBox2.TabIndex = 74;
            this.pictureBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.GridProduto);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(721, 144);
            this.groupBox3.TabIndex = 137;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Produtos com Validade";
            // 
            // GridProduto
            // 
            this.GridProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridProduto.Location = new System.Drawing.Point(7, 19);
            this.GridProduto.Name = "GridProduto";
            this.GridProduto.Size = new System.Drawing.Size(708, 119);
            this.GridProduto.TabIndex = 0;
            this.GridProduto.Click += new System.EventHandler(this.GridProduto_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btNovoLote);
            this.groupBox1.Controls.Add(this.GridLotesProdutos);
            this.groupBox1.Location = new System.Drawing.Point(9, 162);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(721, 218);
            this.groupBox1.TabIndex = 138;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Produtos com Validade";
            // 
            // btNovoLote
            // 
            this.btNovoLote.Image = ((System.Drawing.Image)(resources.GetObject("btNovoLote.Image")));
            this.btNovoLote.Location = new System.Drawing.Point(7, 19);
            this.btNovoLote.Name = "btNovoLote";
            this.btNovoLote.Size = new System.Drawing.Size(25, 23);
            this.btNovoLote.TabIndex = 158;
            this.btNovoLote.UseVisualStyleBackColor = true;
            this.btNovoLote.Click += new System.EventHandler(this.btNovoLote_Click);
            // 
            // GridLotesProdutos
            // 
            this.GridLotesProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridLotesProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridLotesProdutos.Location = new System.Drawing.Point(7, 48);
            this.GridLotesProdutos.Name = "GridLotesProdutos";
            this.GridLotesProdutos.Size = new System.Drawing.Size(708, 164);
            this.GridLotesProdutos.TabIndex = 0;
            this.GridLotesProdutos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridLotesProdutos_CellValueChanged);
            this.GridLotesProdutos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GridLotesProdutos_KeyPress);
            // 
            // InformarLoteSaida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(739, 525);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox5);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InformarLoteSaida";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informar Lote de Saída";
            this.Load += new System.EventHandler(this.InformarLoteSaida_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridProduto)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridLotesProdutos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btConfirmar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblValidadeAcimaMenos30Dias;
        private System.Windows.Forms.Label lblValidadeVencida;
        private System.Windows.Forms.Label lblValidadeAcimade30dias;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView GridProduto;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView GridLotesProdutos;
        private System.Windows.Forms.Button btNovoLote;
    }
}

namespace BrasaTec.Forms.Estoque
{
    partial class EntradaNumeroRegistro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntradaNumeroRegistro));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fraStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btAbandonar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GridProdutos = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pctImagem = new System.Windows.Forms.PictureBox();
            this.btExcluirFornecedorProduto = new System.Windows.Forms.Button();
            this.btAdicionarFornecedorProduto = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumeroRegistro = new System.Windows.Forms.TextBox();
            this.GridRegistros = new System.Windows.Forms.DataGridView();
            this.ttpNumeroRegistro = new System.Windows.Forms.ToolTip(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.fraStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutos)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridRegistros)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.fraStatus);
            this.groupBox2.Controls.Add(this.btSalvar);
            this.groupBox2.Controls.Add(this.btAbandonar);
            this.groupBox2.Location = new System.Drawing.Point(5, 488);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(813, 72);
            this.groupBox2.TabIndex = 188;
            this.groupBox2.TabStop = false;
            // 
            // fraStatus
            // 
            this.fraStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fraStatus.Controls.Add(this.pictureBox3);
            this.fraStatus.Controls.Add(this.pictureBox2);
            this.fraStatus.Controls.Add(this.pictureBox1);
            this.fraStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fraStatus.Location = new System.Drawing.Point(7, 15);
            this.fraStatus.Name = "fraStatus";
            this.fraStatus.Size = new System.Drawing.Size(111, 51);
            this.fraStatus.TabIndex = 18;
            this.fraStatus.TabStop = false;
            this.fraStatus.Text = "Status";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::BrasaTec.Properties.Resources.quadradoamarelo;
            this.pictureBox3.Location = new System.Drawing.Point(41, 19);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(29, 25);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            this.ttpNumeroRegistro.SetToolTip(this.pictureBox3, "Registros lançados parcialmente");
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::BrasaTec.Properties.Resources.quadradovermelho;
            this.pictureBox2.Location = new System.Drawing.Point(6, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(29, 25);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            this.ttpNumeroRegistro.SetToolTip(this.pictureBox2, "Nº registro não lançado");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BrasaTec.Properties.Resources.quadradoazul;
            this.pictureBox1.Location = new System.Drawing.Point(76, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 25);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            this.ttpNumeroRegistro.SetToolTip(this.pictureBox1, "Registros Lançados");
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btSalvar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btSalvar.Image")));
            this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSalvar.Location = new System.Drawing.Point(364, 20);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(40, 43);
            this.btSalvar.TabIndex = 5;
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btAbandonar
            // 
            this.btAbandonar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btAbandonar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAbandonar.Image = ((System.Drawing.Image)(resources.GetObject("btAbandonar.Image")));
            this.btAbandonar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAbandonar.Location = new System.Drawing.Point(408, 20);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new System.Drawing.Size(40, 43);
            this.btAbandonar.TabIndex = 6;
            this.btAbandonar.UseVisualStyleBackColor = true;
            this.btAbandonar.Click += new System.EventHandler(this.btAbandonar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 560);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(822, 25);
            this.statusStrip1.TabIndex = 189;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(75, 20);
            this.tooVersao.Text = "Verão 001";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(59, 20);
            this.tooUsuario.Text = "Usuário";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.GridProdutos);
            this.groupBox1.Location = new System.Drawing.Point(5, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(813, 249);
            this.groupBox1.TabIndex = 193;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Produto";
            // 
            // GridProdutos
            // 
            this.GridProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridProdutos.Location = new System.Drawing.Point(6, 17);
            this.GridProdutos.Name = "GridProdutos";
            this.GridProdutos.Size = new System.Drawing.Size(801, 123);
            this.GridProdutos.TabIndex = 191;
            this.GridProdutos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridProdutos_CellClick);
            this.GridProdutos.SelectionChanged += new System.EventHandler(this.GridProdutos_SelectionChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.pctImagem);
            this.groupBox3.Controls.Add(this.btExcluirFornecedorProduto);
            this.groupBox3.Controls.Add(this.btAdicionarFornecedorProduto);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtNumeroRegistro);
            this.groupBox3.Controls.Add(this.GridRegistros);
            this.groupBox3.Location = new System.Drawing.Point(5, 188);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(813, 294);
            this.groupBox3.TabIndex = 194;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Registros";
            // 
            // pctImagem
            // 
            this.pctImagem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pctImagem.Image = ((System.Drawing.Image)(resources.GetObject("pctImagem.Image")));
            this.pctImagem.Location = new System.Drawing.Point(712, 10);
            this.pctImagem.Name = "pctImagem";
            this.pctImagem.Size = new System.Drawing.Size(33, 36);
            this.pctImagem.TabIndex = 196;
            this.pctImagem.TabStop = false;
            // 
            // btExcluirFornecedorProduto
            // 
            this.btExcluirFornecedorProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExcluirFornecedorProduto.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirFornecedorProduto.Image")));
            this.btExcluirFornecedorProduto.Location = new System.Drawing.Point(782, 17);
            this.btExcluirFornecedorProduto.Name = "btExcluirFornecedorProduto";
            this.btExcluirFornecedorProduto.Size = new System.Drawing.Size(25, 23);
            this.btExcluirFornecedorProduto.TabIndex = 195;
            this.btExcluirFornecedorProduto.UseVisualStyleBackColor = true;
            this.btExcluirFornecedorProduto.Click += new System.EventHandler(this.btExcluirFornecedorProduto_Click);
            // 
            // btAdicionarFornecedorProduto
            // 
            this.btAdicionarFornecedorProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdicionarFornecedorProduto.Image = ((System.Drawing.Image)(resources.GetObject("btAdicionarFornecedorProduto.Image")));
            this.btAdicionarFornecedorProduto.Location = new System.Drawing.Point(751, 17);
            this.btAdicionarFornecedorProduto.Name = "btAdicionarFornecedorProduto";
            this.btAdicionarFornecedorProduto.Size = new System.Drawing.Size(25, 23);
            this.btAdicionarFornecedorProduto.TabIndex = 194;
            this.btAdicionarFornecedorProduto.UseVisualStyleBackColor = true;
            this.btAdicionarFornecedorProduto.Click += new System.EventHandler(this.btAdicionarFornecedorProduto_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 16);
            this.label2.TabIndex = 193;
            this.label2.Text = "Nº Série :";
            // 
            // txtNumeroRegistro
            // 
            this.txtNumeroRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumeroRegistro.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumeroRegistro.Location = new System.Drawing.Point(79, 20);
            this.txtNumeroRegistro.MaxLength = 500;
            this.txtNumeroRegistro.Name = "txtNumeroRegistro";
            this.txtNumeroRegistro.Size = new System.Drawing.Size(622, 23);
            this.txtNumeroRegistro.TabIndex = 192;
            this.txtNumeroRegistro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumeroRegistro_KeyPress);
            // 
            // GridRegistros
            // 
            this.GridRegistros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridRegistros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridRegistros.Location = new System.Drawing.Point(6, 49);
            this.GridRegistros.Name = "GridRegistros";
            this.GridRegistros.Size = new System.Drawing.Size(801, 239);
            this.GridRegistros.TabIndex = 191;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label18.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(0, 3);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(824, 30);
            this.label18.TabIndex = 195;
            this.label18.Text = "Informe o Número de Série";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EntradaNumeroRegistro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(822, 585);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EntradaNumeroRegistro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Controle de Número Registro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntradaNumeroRegistro_FormClosing);
            this.Load += new System.EventHandler(this.EntradaNumeroRegistro_Load);
            this.groupBox2.ResumeLayout(false);
            this.fraStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridProdutos)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridRegistros)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btAbandonar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView GridProdutos;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView GridRegistros;
        private System.Windows.Forms.GroupBox fraStatus;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip ttpNumeroRegistro;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNumeroRegistro;
        private System.Windows.Forms.Button btExcluirFornecedorProduto;
        private System.Windows.Forms.Button btAdicionarFornecedorProduto;
        private System.Windows.Forms.PictureBox pctImagem;
        private System.Windows.Forms.Label label18;
    }
}

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    partial class InformacoesComplementares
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformacoesComplementares));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabInformacoesnota = new System.Windows.Forms.TabControl();
            this.tabComplementar = new System.Windows.Forms.TabPage();
            this.btExcluirComplementar = new System.Windows.Forms.Button();
            this.btComplementar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtComplementar = new System.Windows.Forms.TextBox();
            this.GridComplementar = new System.Windows.Forms.DataGridView();
            this.tabAdicional = new System.Windows.Forms.TabPage();
            this.btExcluirAdicional = new System.Windows.Forms.Button();
            this.btAdicional = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAdicional = new System.Windows.Forms.TextBox();
            this.GridAdicional = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btConfirmar = new System.Windows.Forms.Button();
            this.btSair = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.tabInformacoesnota.SuspendLayout();
            this.tabComplementar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridComplementar)).BeginInit();
            this.tabAdicional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridAdicional)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 442);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(757, 22);
            this.statusStrip1.TabIndex = 33;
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
            // tabInformacoesnota
            // 
            this.tabInformacoesnota.Controls.Add(this.tabComplementar);
            this.tabInformacoesnota.Controls.Add(this.tabAdicional);
            this.tabInformacoesnota.Location = new System.Drawing.Point(0, 3);
            this.tabInformacoesnota.Name = "tabInformacoesnota";
            this.tabInformacoesnota.SelectedIndex = 0;
            this.tabInformacoesnota.Size = new System.Drawing.Size(752, 361);
            this.tabInformacoesnota.TabIndex = 37;
            // 
            // tabComplementar
            // 
            this.tabComplementar.Controls.Add(this.btExcluirComplementar);
            this.tabComplementar.Controls.Add(this.btComplementar);
            this.tabComplementar.Controls.Add(this.label2);
            this.tabComplementar.Controls.Add(this.txtComplementar);
            this.tabComplementar.Controls.Add(this.GridComplementar);
            this.tabComplementar.Location = new System.Drawing.Point(4, 22);
            this.tabComplementar.Name = "tabComplementar";
            this.tabComplementar.Padding = new System.Windows.Forms.Padding(3);
            this.tabComplementar.Size = new System.Drawing.Size(744, 335);
            this.tabComplementar.TabIndex = 1;
            this.tabComplementar.Text = "Inf. Complementar";
            this.tabComplementar.UseVisualStyleBackColor = true;
            // 
            // btExcluirComplementar
            // 
            this.btExcluirComplementar.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirComplementar.Image")));
            this.btExcluirComplementar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExcluirComplementar.Location = new System.Drawing.Point(657, 76);
            this.btExcluirComplementar.Name = "btExcluirComplementar";
            this.btExcluirComplementar.Size = new System.Drawing.Size(81, 23);
            this.btExcluirComplementar.TabIndex = 42;
            this.btExcluirComplementar.Text = "      Excluir";
            this.btExcluirComplementar.UseVisualStyleBackColor = true;
            this.btExcluirComplementar.Click += new System.EventHandler(this.btExcluirComplementar_Click);
            // 
            // btComplementar
            // 
            this.btComplementar.Image = ((System.Drawing.Image)(resources.GetObject("btComplementar.Image")));
            this.btComplementar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btComplementar.Location = new System.Drawing.Point(655, 47);
            this.btComplementar.Name = "btComplementar";
            this.btComplementar.Size = new System.Drawing.Size(81, 23);
            this.btComplementar.TabIndex = 41;
            this.btComplementar.Text = "     Incluir";
            this.btComplementar.UseVisualStyleBackColor = true;
            this.btComplementar.Click += new System.EventHandler(this.btComplementar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Inf. Complementar";
            // 
            // txtComplementar
            // 
            this.txtComplementar.Location = new System.Drawing.Point(8, 19);
            this.txtComplementar.MaxLength = 1000;
            this.txtComplementar.Multiline = true;
            this.txtComplementar.Name = "txtComplementar";
            this.txtComplementar.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComplementar.Size = new System.Drawing.Size(641, 78);
            this.txtComplementar.TabIndex = 39;
            // 
            // GridComplementar
            // 
            this.GridComplementar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridComplementar.Location = new System.Drawing.Point(6, 105);
            this.GridComplementar.Name = "GridComplementar";
            this.GridComplementar.Size = new System.Drawing.Size(730, 224);
            this.GridComplementar.TabIndex = 38;
            this.GridComplementar.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridComplementar_CellClick);
            this.GridComplementar.Click += new System.EventHandler(this.GridComplementar_Click);
            // 
            // tabAdicional
            // 
            this.tabAdicional.Controls.Add(this.btExcluirAdicional);
            this.tabAdicional.Controls.Add(this.btAdicional);
            this.tabAdicional.Controls.Add(this.label3);
            this.tabAdicional.Controls.Add(this.txtAdicional);
            this.tabAdicional.Controls.Add(this.GridAdicional);
            this.tabAdicional.Location = new System.Drawing.Point(4, 22);
            this.tabAdicional.Name = "tabAdicional";
            this.tabAdicional.Size = new System.Drawing.Size(744, 335);
            this.tabAdicional.TabIndex = 2;
            this.tabAdicional.Text = "Inf. Adicional";
            this.tabAdicional.UseVisualStyleBackColor = true;
            // 
            // btExcluirAdicional
            // 
            this.btExcluirAdicional.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirAdicional.Image")));
            this.btExcluirAdicional.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExcluirAdicional.Location = new System.Drawing.Point(657, 76);
            this.btExcluirAdicional.Name = "btExcluirAdicional";
            this.btExcluirAdicional.Size = new System.Drawing.Size(81, 23);
            this.btExcluirAdicional.TabIndex = 42;
            this.btExcluirAdicional.Text = "      Excluir";
            this.btExcluirAdicional.UseVisualStyleBackColor = true;
            this.btExcluirAdicional.Click += new System.EventHandler(this.btExcluirAdicional_Click);
            // 
            // btAdicional
            // 
            this.btAdicional.Image = ((System.Drawing.Image)(resources.GetObject("btAdicional.Image")));
            this.btAdicional.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAdicional.Location = new System.Drawing.Point(657, 47);
            this.btAdicional.Name = "btAdicional";
            this.btAdicional.Size = new System.Drawing.Size(81, 23);
            this.btAdicional.TabIndex = 41;
            this.btAdicional.Text = "     Incluir";
            this.btAdicional.UseVisualStyleBackColor = true;
            this.btAdicional.Click += new System.EventHandler(this.btAdicional_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 40;
            this.label3.Text = "Inf. Adicional";
            // 
            // txtAdicional
            // 
            this.txtAdicional.Location = new System.Drawing.Point(10, 21);
            this.txtAdicional.MaxLength = 1000;
            this.txtAdicional.Multiline = true;
            this.txtAdicional.Name = "txtAdicional";
            this.txtAdicional.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAdicional.Size = new System.Drawing.Size(641, 78);
            this.txtAdicional.TabIndex = 39;
            // 
            // GridAdicional
            // 
            this.GridAdicional.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridAdicional.Location = new System.Drawing.Point(8, 107);
            this.GridAdicional.Name = "GridAdicional";
            this.GridAdicional.Size = new System.Drawing.Size(730, 225);
            this.GridAdicional.TabIndex = 38;
            this.GridAdicional.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridAdicional_CellClick);
            this.GridAdicional.Click += new System.EventHandler(this.GridAdicional_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.btConfirmar);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Location = new System.Drawing.Point(4, 370);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(748, 69);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            // 
            // btConfirmar
            // 
            this.btConfirmar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btConfirmar.Image")));
            this.btConfirmar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfirmar.Location = new System.Drawing.Point(300, 23);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Size = new System.Drawing.Size(40, 40);
            this.btConfirmar.TabIndex = 42;
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Click += new System.EventHandler(this.btConfirmar_Click);
            // 
            // btSair
            // 
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSair.Location = new System.Drawing.Point(346, 23);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 41;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // InformacoesComplementares
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(757, 464);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabInformacoesnota);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InformacoesComplementares";
            this.Text = "Informações para nota";
            this.Load += new System.EventHandler(this.InformacoesComplementares_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabInformacoesnota.ResumeLayout(false);
            this.tabComplementar.ResumeLayout(false);
            this.tabComplementar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridComplementar)).EndInit();
            this.tabAdicional.ResumeLayout(false);
            this.tabAdicional.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridAdicional)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.TabControl tabInformacoesnota;
        private System.Windows.Forms.TabPage tabComplementar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btConfirmar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.TabPage tabAdicional;
        private System.Windows.Forms.Button btExcluirComplementar;
        private System.Windows.Forms.Button btComplementar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtComplementar;
        private System.Windows.Forms.DataGridView GridComplementar;
        private System.Windows.Forms.Button btExcluirAdicional;
        private System.Windows.Forms.Button btAdicional;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAdicional;
        private System.Windows.Forms.DataGridView GridAdicional;
    }
}

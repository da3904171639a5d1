namespace BrasaTec.Forms.CadastroNatureza
{
    partial class CadastroNatureza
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadastroNatureza));
            this.txtNomeNatureza = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCadProduto = new System.Windows.Forms.TabControl();
            this.tbCadastro = new System.Windows.Forms.TabPage();
            this.optDespesa = new System.Windows.Forms.RadioButton();
            this.optReceita = new System.Windows.Forms.RadioButton();
            this.btBuscarPai = new System.Windows.Forms.Button();
            this.btExcluirPai = new System.Windows.Forms.Button();
            this.txtNaturezaPai = new System.Windows.Forms.TextBox();
            this.lblCategoriaPai = new System.Windows.Forms.Label();
            this.btSalvar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.btAbandonar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAtiva = new System.Windows.Forms.CheckBox();
            this.tbCadProduto.SuspendLayout();
            this.tbCadastro.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNomeNatureza
            // 
            this.txtNomeNatureza.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeNatureza.Location = new System.Drawing.Point(9, 30);
            this.txtNomeNatureza.MaxLength = 200;
            this.txtNomeNatureza.Name = "txtNomeNatureza";
            this.txtNomeNatureza.Size = new System.Drawing.Size(332, 20);
            this.txtNomeNatureza.TabIndex = 80;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Natureza";
            // 
            // tbCadProduto
            // 
            this.tbCadProduto.Controls.Add(this.tbCadastro);
            this.tbCadProduto.Location = new System.Drawing.Point(0, 2);
            this.tbCadProduto.Name = "tbCadProduto";
            this.tbCadProduto.SelectedIndex = 0;
            this.tbCadProduto.Size = new System.Drawing.Size(545, 156);
            this.tbCadProduto.TabIndex = 23;
            // 
            // tbCadastro
            // 
            this.tbCadastro.Controls.Add(this.chkAtiva);
            this.tbCadastro.Controls.Add(this.optDespesa);
            this.tbCadastro.Controls.Add(this.optReceita);
            this.tbCadastro.Controls.Add(this.btBuscarPai);
            this.tbCadastro.Controls.Add(this.btExcluirPai);
            this.tbCadastro.Controls.Add(this.txtNaturezaPai);
            this.tbCadastro.Controls.Add(this.lblCategoriaPai);
            this.tbCadastro.Controls.Add(this.txtNomeNatureza);
            this.tbCadastro.Controls.Add(this.label2);
            this.tbCadastro.Location = new System.Drawing.Point(4, 22);
            this.tbCadastro.Name = "tbCadastro";
            this.tbCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tbCadastro.Size = new System.Drawing.Size(537, 130);
            this.tbCadastro.TabIndex = 0;
            this.tbCadastro.Text = "Natureza";
            this.tbCadastro.UseVisualStyleBackColor = true;
            // 
            // optDespesa
            // 
            this.optDespesa.AutoSize = true;
            this.optDespesa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.optDespesa.Location = new System.Drawing.Point(347, 14);
            this.optDespesa.Name = "optDespesa";
            this.optDespesa.Size = new System.Drawing.Size(72, 17);
            this.optDespesa.TabIndex = 108;
            this.optDespesa.Text = "Despesas";
            this.optDespesa.UseVisualStyleBackColor = true;
            // 
            // optReceita
            // 
            this.optReceita.AutoSize = true;
            this.optReceita.ForeColor = System.Drawing.Color.Blue;
            this.optReceita.Location = new System.Drawing.Point(347, 33);
            this.optReceita.Name = "optReceita";
            this.optReceita.Size = new System.Drawing.Size(67, 17);
            this.optReceita.TabIndex = 107;
            this.optReceita.Text = "Receitas";
            this.optReceita.UseVisualStyleBackColor = true;
            // 
            // btBuscarPai
            // 
            this.btBuscarPai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBuscarPai.Image = ((System.Drawing.Image)(resources.GetObject("btBuscarPai.Image")));
            this.btBuscarPai.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btBuscarPai.Location = new System.Drawing.Point(475, 75);
            this.btBuscarPai.Name = "btBuscarPai";
            this.btBuscarPai.Size = new System.Drawing.Size(25, 23);
            this.btBuscarPai.TabIndex = 106;
            this.btBuscarPai.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btBuscarPai.UseVisualStyleBackColor = true;
            this.btBuscarPai.Click += new System.EventHandler(this.btBuscarPai_Click);
            // 
            // btExcluirPai
            // 
            this.btExcluirPai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExcluirPai.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirPai.Image")));
            this.btExcluirPai.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExcluirPai.Location = new System.Drawing.Point(447, 75);
            this.btExcluirPai.Name = "btExcluirPai";
            this.btExcluirPai.Size = new System.Drawing.Size(25, 23);
            this.btExcluirPai.TabIndex = 104;
            this.btExcluirPai.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btExcluirPai.UseVisualStyleBackColor = true;
            this.btExcluirPai.Click += new System.EventHandler(this.btExcluirPai_Click);
            // 
            // txtNaturezaPai
            // 
            this.txtNaturezaPai.Enabled = false;
            this.txtNaturezaPai.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNaturezaPai.Location = new System.Drawing.Point(9, 77);
            this.txtNaturezaPai.MaxLength = 50;
            this.txtNaturezaPai.Name = "txtNaturezaPai";
            this.txtNaturezaPai.Size = new System.Drawing.Size(432, 20);
            this.txtNaturezaPai.TabIndex = 103;
            // 
            // lblCategoriaPai
            // 
            this.lblCategoriaPai.AutoSize = true;
            this.lblCategoriaPai.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategoriaPai.ForeColor = System.Drawing.Color.Navy;
            this.lblCategoriaPai.Location = new System.Drawing.Point(9, 60);
            this.lblCategoriaPai.Name = "lblCategoriaPai";
            this.lblCategoriaPai.Size = new System.Drawing.Size(74, 14);
            this.lblCategoriaPai.TabIndex = 105;
            this.lblCategoriaPai.Text = "Natureza Pai";
            // 
            // btSalvar
            // 
            this.btSalvar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btSalvar.Image")));
            this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSalvar.Location = new System.Drawing.Point(244, 22);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(40, 40);
            this.btSalvar.TabIndex = 15;
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 239);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(545, 22);
            this.statusStrip1.TabIndex = 25;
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
            // btAbandonar
            // 
            this.btAbandonar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAbandonar.Image = ((System.Drawing.Image)(resources.GetObject("btAbandonar.Image")));
            this.btAbandonar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAbandonar.Location = new System.Drawing.Point(290, 22);
            this.btAbandonar.Name = "btAbandonar";
            this.btAbandonar.Size = new System.Drawing.Size(40, 40);
            this.btAbandonar.TabIndex = 14;
            this.btAbandonar.UseVisualStyleBackColor = true;
            this.btAbandonar.Click += new System.EventHandler(this.btAbandonar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.btSalvar);
            this.groupBox1.Controls.Add(this.btAbandonar);
            this.groupBox1.Location = new System.Drawing.Point(4, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(529, 68);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // chkAtiva
            // 
            this.chkAtiva.AutoSize = true;
            this.chkAtiva.Checked = true;
            this.chkAtiva.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAtiva.Location = new System.Drawing.Point(447, 32);
            this.chkAtiva.Name = "chkAtiva";
            this.chkAtiva.Size = new System.Drawing.Size(50, 17);
            this.chkAtiva.TabIndex = 109;
            this.chkAtiva.Text = "Ativa";
            this.chkAtiva.UseVisualStyleBackColor = true;
            // 
            // CadastroNatureza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(545, 261);
            this.Controls.Add(this.tbCadProduto);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CadastroNatureza";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Natureza";
            this.Activated += new System.EventHandler(this.CadastroBanco_Activated);
            this.Load += new System.EventHandler(this.CadastroBanco_Load);
            this.tbCadProduto.ResumeLayout(false);
            this.tbCadastro.ResumeLayout(false);
            this.tbCadastro.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtNomeNatureza;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tbCadProduto;
        private System.Windows.Forms.TabPage tbCadastro;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.Button btAbandonar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btBuscarPai;
        private System.Windows.Forms.Button btExcluirPai;
        private System.Windows.Forms.TextBox txtNaturezaPai;
        private System.Windows.Forms.Label lblCategoriaPai;
        private System.Windows.Forms.RadioButton optDespesa;
        private System.Windows.Forms.RadioButton optReceita;
        private System.Windows.Forms.CheckBox chkAtiva;
    }
}

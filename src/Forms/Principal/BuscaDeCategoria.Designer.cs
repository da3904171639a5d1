namespace BrasaTec.Forms.Principal
{
    partial class BuscaDeCategoria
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscaDeCategoria));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btConfirmar = new System.Windows.Forms.Button();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.btSair = new System.Windows.Forms.Button();
            this.btNovo = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.treeViewCategoria = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkExibirInativas = new System.Windows.Forms.CheckBox();
            this.chkExbirAtivas = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btConfirmar);
            this.groupBox1.Controls.Add(this.btAtualizar);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Controls.Add(this.btNovo);
            this.groupBox1.Location = new System.Drawing.Point(12, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 69);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // btConfirmar
            // 
            this.btConfirmar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btConfirmar.Image")));
            this.btConfirmar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfirmar.Location = new System.Drawing.Point(48, 19);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Size = new System.Drawing.Size(40, 40);
            this.btConfirmar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btConfirmar, "Confirmar");
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Click += new System.EventHandler(this.btConfirmar_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAtualizar.Location = new System.Drawing.Point(89, 19);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(40, 40);
            this.btAtualizar.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btAtualizar, "Atualizar");
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btSair
            // 
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSair.Location = new System.Drawing.Point(130, 19);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btSair, "Sair");
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // btNovo
            // 
            this.btNovo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btNovo.Image = ((System.Drawing.Image)(resources.GetObject("btNovo.Image")));
            this.btNovo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btNovo.Location = new System.Drawing.Point(7, 19);
            this.btNovo.Name = "btNovo";
            this.btNovo.Size = new System.Drawing.Size(40, 40);
            this.btNovo.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btNovo, "Incluir");
            this.btNovo.UseVisualStyleBackColor = true;
            this.btNovo.Click += new System.EventHandler(this.btNovo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 508);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(459, 22);
            this.statusStrip1.TabIndex = 14;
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
            // treeViewCategoria
            // 
            this.treeViewCategoria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewCategoria.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewCategoria.Location = new System.Drawing.Point(12, 100);
            this.treeViewCategoria.Name = "treeViewCategoria";
            this.treeViewCategoria.Size = new System.Drawing.Size(435, 405);
            this.treeViewCategoria.TabIndex = 16;
            this.treeViewCategoria.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategoria_AfterSelect);
            this.treeViewCategoria.DoubleClick += new System.EventHandler(this.treeViewCategoria_DoubleClick);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Ajuda?";
            // 
            // chkExibirInativas
            // 
            this.chkExibirInativas.AutoSize = true;
            this.chkExibirInativas.Location = new System.Drawing.Point(101, 77);
            this.chkExibirInativas.Name = "chkExibirInativas";
            this.chkExibirInativas.Size = new System.Drawing.Size(91, 17);
            this.chkExibirInativas.TabIndex = 19;
            this.chkExibirInativas.Text = "Exibir Inativas";
            this.chkExibirInativas.UseVisualStyleBackColor = true;
            this.chkExibirInativas.CheckedChanged += new System.EventHandler(this.chkExibirInativas_CheckedChanged);
            // 
            // chkExbirAtivas
            // 
            this.chkExbirAtivas.AutoSize = true;
            this.chkExbirAtivas.Checked = true;
            this.chkExbirAtivas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExbirAtivas.Location = new System.Drawing.Point(13, 77);
            this.chkExbirAtivas.Name = "chkExbirAtivas";
            this.chkExbirAtivas.Size = new System.Drawing.Size(83, 17);
            this.chkExbirAtivas.TabIndex = 18;
            this.chkExbirAtivas.Text = "Exibir Ativas";
            this.chkExbirAtivas.UseVisualStyleBackColor = true;
            this.chkExbirAtivas.CheckedChanged += new System.EventHandler(this.chkExbirAtivas_CheckedChanged);
            // 
            // BuscaDeCategoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(459, 530);
            this.Controls.Add(this.chkExibirInativas);
            this.Controls.Add(this.chkExbirAtivas);
            this.Controls.Add(this.treeViewCategoria);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuscaDeCategoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selecione a Categoria";
            this.Activated += new System.EventHandler(this.BuscaDeCategoria_Activated);
            this.Load += new System.EventHandler(this.Browser_Banco_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BuscaDeCategoria_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BuscaDeCategoria_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.Button btNovo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TreeView treeViewCategoria;
        private System.Windows.Forms.Button btConfirmar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkExibirInativas;
        private System.Windows.Forms.CheckBox chkExbirAtivas;
    }
}

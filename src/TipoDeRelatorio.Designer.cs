namespace BrasaTec
{
    partial class TipoDeRelatorio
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipoDeRelatorio));
            this.btConfirmar = new System.Windows.Forms.Button();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.btSair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optEtiquetaCaixa = new System.Windows.Forms.RadioButton();
            this.opt80Colunas = new System.Windows.Forms.RadioButton();
            this.optRomaneioMultiplos = new System.Windows.Forms.RadioButton();
            this.optListagemPedidoSintetico = new System.Windows.Forms.RadioButton();
            this.optRelatorioLucroPedido = new System.Windows.Forms.RadioButton();
            this.optListagemPorCliente = new System.Windows.Forms.RadioButton();
            this.optRomaneioSintetico = new System.Windows.Forms.RadioButton();
            this.optRomaneio = new System.Windows.Forms.RadioButton();
            this.optDeclaracaoConteudo = new System.Windows.Forms.RadioButton();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btConfirmar
            // 
            this.btConfirmar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btConfirmar.Image")));
            this.btConfirmar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfirmar.Location = new System.Drawing.Point(77, 275);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Size = new System.Drawing.Size(40, 40);
            this.btConfirmar.TabIndex = 37;
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Click += new System.EventHandler(this.btConfirmar_Click);
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(57, 17);
            this.tooVersao.Text = "Verão 001";
            // 
            // btSair
            // 
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSair.Location = new System.Drawing.Point(123, 275);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 36;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 318);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(267, 22);
            this.statusStrip1.TabIndex = 35;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.optDeclaracaoConteudo);
            this.groupBox1.Controls.Add(this.optEtiquetaCaixa);
            this.groupBox1.Controls.Add(this.opt80Colunas);
            this.groupBox1.Controls.Add(this.optRomaneioMultiplos);
            this.groupBox1.Controls.Add(this.optListagemPedidoSintetico);
            this.groupBox1.Controls.Add(this.optRelatorioLucroPedido);
            this.groupBox1.Controls.Add(this.optListagemPorCliente);
            this.groupBox1.Controls.Add(this.optRomaneioSintetico);
            this.groupBox1.Controls.Add(this.optRomaneio);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(1, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 263);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione o tipo de relatório";
            // 
            // optEtiquetaCaixa
            // 
            this.optEtiquetaCaixa.AutoSize = true;
            this.optEtiquetaCaixa.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optEtiquetaCaixa.ForeColor = System.Drawing.Color.Blue;
            this.optEtiquetaCaixa.Location = new System.Drawing.Point(19, 187);
            this.optEtiquetaCaixa.Name = "optEtiquetaCaixa";
            this.optEtiquetaCaixa.Size = new System.Drawing.Size(101, 18);
            this.optEtiquetaCaixa.TabIndex = 125;
            this.optEtiquetaCaixa.Text = "Etiqueta Caixa";
            this.optEtiquetaCaixa.UseVisualStyleBackColor = true;
            // 
            // opt80Colunas
            // 
            this.opt80Colunas.AutoSize = true;
            this.opt80Colunas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opt80Colunas.ForeColor = System.Drawing.Color.Blue;
            this.opt80Colunas.Location = new System.Drawing.Point(19, 163);
            this.opt80Colunas.Name = "opt80Colunas";
            this.opt80Colunas.Size = new System.Drawing.Size(143, 18);
            this.opt80Colunas.TabIndex = 124;
            this.opt80Colunas.Text = "Romaneio 80 Colunas";
            this.opt80Colunas.UseVisualStyleBackColor = true;
            // 
            // optRomaneioMultiplos
            // 
            this.optRomaneioMultiplos.AutoSize = true;
            this.optRomaneioMultiplos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optRomaneioMultiplos.ForeColor = System.Drawing.Color.Blue;
            this.optRomaneioMultiplos.Location = new System.Drawing.Point(19, 67);
            this.optRomaneioMultiplos.Name = "optRomaneioMultiplos";
            this.optRomaneioMultiplos.Size = new System.Drawing.Size(182, 18);
            this.optRomaneioMultiplos.TabIndex = 123;
            this.optRomaneioMultiplos.Text = "Romaneio Multiplos Pedidos";
            this.optRomaneioMultiplos.UseVisualStyleBackColor = true;
            // 
            // optListagemPedidoSintetico
            // 
            this.optListagemPedidoSintetico.AutoSize = true;
            this.optListagemPedidoSintetico.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optListagemPedidoSintetico.ForeColor = System.Drawing.Color.Blue;
            this.optListagemPedidoSintetico.Location = new System.Drawing.Point(19, 115);
            this.optListagemPedidoSintetico.Name = "optListagemPedidoSintetico";
            this.optListagemPedidoSintetico.Size = new System.Drawing.Size(193, 18);
            this.optListagemPedidoSintetico.TabIndex = 122;
            this.optListagemPedidoSintetico.Text = "Listagem de Pedidos Sintético";
            this.optListagemPedidoSintetico.UseVisualStyleBackColor = true;
            // 
            // optRelatorioLucroPedido
            // 
            this.optRelatorioLucroPedido.AutoSize = true;
            this.optRelatorioLucroPedido.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optRelatorioLucroPedido.ForeColor = System.Drawing.Color.Blue;
            this.optRelatorioLucroPedido.Location = new System.Drawing.Point(19, 139);
            this.optRelatorioLucroPedido.Name = "optRelatorioLucroPedido";
            this.optRelatorioLucroPedido.Size = new System.Drawing.Size(195, 18);
            this.optRelatorioLucroPedido.TabIndex = 121;
            this.optRelatorioLucroPedido.Text = "Relatório de Lucro em Pedidos";
            this.optRelatorioLucroPedido.UseVisualStyleBackColor = true;
            // 
            // optListagemPorCliente
            // 
            this.optListagemPorCliente.AutoSize = true;
            this.optListagemPorCliente.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optListagemPorCliente.ForeColor = System.Drawing.Color.Blue;
            this.optListagemPorCliente.Location = new System.Drawing.Point(19, 91);
            this.optListagemPorCliente.Name = "optListagemPorCliente";
            this.optListagemPorCliente.Size = new System.Drawing.Size(206, 18);
            this.optListagemPorCliente.TabIndex = 120;
            this.optListagemPorCliente.Text = "Listagem de Pedidos Por Cliente";
            this.optListagemPorCliente.UseVisualStyleBackColor = true;
            // 
            // optRomaneioSintetico
            // 
            this.optRomaneioSintetico.AutoSize = true;
            this.optRomaneioSintetico.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optRomaneioSintetico.ForeColor = System.Drawing.Color.Blue;
            this.optRomaneioSintetico.Location = new System.Drawing.Point(19, 43);
            this.optRomaneioSintetico.Name = "optRomaneioSintetico";
            this.optRomaneioSintetico.Size = new System.Drawing.Size(131, 18);
            this.optRomaneioSintetico.TabIndex = 119;
            this.optRomaneioSintetico.Text = "Romaneio Sintético";
            this.optRomaneioSintetico.UseVisualStyleBackColor = true;
            // 
            // optRomaneio
            // 
            this.optRomaneio.AutoSize = true;
            this.optRomaneio.Checked = true;
            this.optRomaneio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optRomaneio.ForeColor = System.Drawing.Color.Blue;
            this.optRomaneio.Location = new System.Drawing.Point(19, 20);
            this.optRomaneio.Name = "optRomaneio";
            this.optRomaneio.Size = new System.Drawing.Size(80, 18);
            this.optRomaneio.TabIndex = 118;
            this.optRomaneio.TabStop = true;
            this.optRomaneio.Text = "Romaneio";
            this.optRomaneio.UseVisualStyleBackColor = true;
            // 
            // optDeclaracaoConteudo
            // 
            this.optDeclaracaoConteudo.AutoSize = true;
            this.optDeclaracaoConteudo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optDeclaracaoConteudo.ForeColor = System.Drawing.Color.Blue;
            this.optDeclaracaoConteudo.Location = new System.Drawing.Point(19, 211);
            this.optDeclaracaoConteudo.Name = "optDeclaracaoConteudo";
            this.optDeclaracaoConteudo.Size = new System.Drawing.Size(158, 18);
            this.optDeclaracaoConteudo.TabIndex = 126;
            this.optDeclaracaoConteudo.Text = "Declaração de Conteúdo";
            this.optDeclaracaoConteudo.UseVisualStyleBackColor = true;
            // 
            // TipoDeRelatorio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(267, 340);
            this.Controls.Add(this.btConfirmar);
            this.Controls.Add(this.btSair);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TipoDeRelatorio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tipo de Relatório Pedido";
            this.Load += new System.EventHandler(this.TipoDeRelatorio_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btConfirmar;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optListagemPorCliente;
        private System.Windows.Forms.RadioButton optRomaneioSintetico;
        private System.Windows.Forms.RadioButton optRomaneio;
        private System.Windows.Forms.RadioButton optRelatorioLucroPedido;
        private System.Windows.Forms.RadioButton optListagemPedidoSintetico;
        private System.Windows.Forms.RadioButton optRomaneioMultiplos;
        private System.Windows.Forms.RadioButton opt80Colunas;
        private System.Windows.Forms.RadioButton optEtiquetaCaixa;
        private System.Windows.Forms.RadioButton optDeclaracaoConteudo;
    }
}

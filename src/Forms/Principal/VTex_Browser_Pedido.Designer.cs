namespace BrasaTec.Forms.Principal
{
    partial class VTex_Browser_Pedido
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBotoes = new System.Windows.Forms.GroupBox();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.btCongelarPedido = new System.Windows.Forms.Button();
            this.btGerarEtiquetaCorreio = new System.Windows.Forms.Button();
            this.btGerarRastreamento = new System.Windows.Forms.Button();
            this.btImportarPlanilhaRastreamento = new System.Windows.Forms.Button();
            this.grpFiltro = new System.Windows.Forms.GroupBox();
            this.lblCodigoPedidoVTex = new System.Windows.Forms.Label();
            this.txtCodigoPedidoVTex = new System.Windows.Forms.TextBox();
            this.lblFormaDePagamento = new System.Windows.Forms.Label();
            this.cmbFormaDePagamento = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblLimite = new System.Windows.Forms.Label();
            this.txtLimite = new System.Windows.Forms.TextBox();
            this.chkExibirSomenteImpressos = new System.Windows.Forms.CheckBox();
            this.GridPedidos = new System.Windows.Forms.DataGridView();
            this.grpRemessas = new System.Windows.Forms.GroupBox();
            this.GridRemessas = new System.Windows.Forms.DataGridView();
            this.btLogRetorno = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImprimirNFe = new System.Windows.Forms.ToolStripMenuItem();
            this.pdlImpressoras = new System.Windows.Forms.PrintDialog();
            this.ofdLocalizarXML = new System.Windows.Forms.OpenFileDialog();
            this.grpBotoes.SuspendLayout();
            this.grpFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidos)).BeginInit();
            this.grpRemessas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridRemessas)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.mnuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBotoes
            // 
            this.grpBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBotoes.Controls.Add(this.btAtualizar);
            this.grpBotoes.Controls.Add(this.btCongelarPedido);
            this.grpBotoes.Controls.Add(this.btGerarEtiquetaCorreio);
            this.grpBotoes.Controls.Add(this.btGerarRastreamento);
            this.grpBotoes.Controls.Add(this.btImportarPlanilhaRastreamento);
            this.grpBotoes.Location = new System.Drawing.Point(9, 1);
            this.grpBotoes.Name = "grpBotoes";
            this.grpBotoes.Size = new System.Drawing.Size(1082, 58);
            this.grpBotoes.TabIndex = 0;
            this.grpBotoes.TabStop = false;
            // 
            // btAtualizar
            // 
            this.btAtualizar.Location = new System.Drawing.Point(10, 19);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(110, 30);
            this.btAtualizar.TabIndex = 0;
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btCongelarPedido
            // 
            this.btCongelarPedido.Location = new System.Drawing.Point(126, 19);
            this.btCongelarPedido.Name = "btCongelarPedido";
            this.btCongelarPedido.Size = new System.Drawing.Size(160, 30);
            this.btCongelarPedido.TabIndex = 1;
            this.btCongelarPedido.Text = "Congelar / Descongelar";
            this.btCongelarPedido.UseVisualStyleBackColor = true;
            this.btCongelarPedido.Click += new System.EventHandler(this.btCongelarPedido_Click);
            // 
            // btGerarEtiquetaCorreio
            // 
            this.btGerarEtiquetaCorreio.Location = new System.Drawing.Point(292, 19);
            this.btGerarEtiquetaCorreio.Name = "btGerarEtiquetaCorreio";
            this.btGerarEtiquetaCorreio.Size = new System.Drawing.Size(160, 30);
            this.btGerarEtiquetaCorreio.TabIndex = 2;
            this.btGerarEtiquetaCorreio.Text = "Etiqueta de Transporte";
            this.btGerarEtiquetaCorreio.UseVisualStyleBackColor = true;
            this.btGerarEtiquetaCorreio.Click += new System.EventHandler(this.btGerarEtiquetaCorreio_Click);
            // 
            // btGerarRastreamento
            // 
            this.btGerarRastreamento.Location = new System.Drawing.Point(458, 19);
            this.btGerarRastreamento.Name = "btGerarRastreamento";
            this.btGerarRastreamento.Size = new System.Drawing.Size(150, 30);
            this.btGerarRastreamento.TabIndex = 3;
            this.btGerarRastreamento.Text = "Gerar Rastreamento";
            this.btGerarRastreamento.UseVisualStyleBackColor = true;
            this.btGerarRastreamento.Click += new System.EventHandler(this.btGerarRastreamento_Click);
            // 
            // btImportarPlanilhaRastreamento
            // 
            this.btImportarPlanilhaRastreamento.Location = new System.Drawing.Point(614, 19);
            this.btImportarPlanilhaRastreamento.Name = "btImportarPlanilhaRastreamento";
            this.btImportarPlanilhaRastreamento.Size = new System.Drawing.Size(170, 30);
            this.btImportarPlanilhaRastreamento.TabIndex = 4;
            this.btImportarPlanilhaRastreamento.Text = "Importar Rastreamento";
            this.btImportarPlanilhaRastreamento.UseVisualStyleBackColor = true;
            this.btImportarPlanilhaRastreamento.Click += new System.EventHandler(this.btImportarPlanilhaRastreamento_Click);
            // 
            // grpFiltro
            // 
            this.grpFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFiltro.Controls.Add(this.lblCodigoPedidoVTex);
            this.grpFiltro.Controls.Add(this.txtCodigoPedidoVTex);
            this.grpFiltro.Controls.Add(this.lblFormaDePagamento);
            this.grpFiltro.Controls.Add(this.cmbFormaDePagamento);
            this.grpFiltro.Controls.Add(this.lblLimite);
            this.grpFiltro.Controls.Add(this.txtLimite);
            this.grpFiltro.Controls.Add(this.chkExibirSomenteImpressos);
            this.grpFiltro.Location = new System.Drawing.Point(9, 62);
            this.grpFiltro.Name = "grpFiltro";
            this.grpFiltro.Size = new System.Drawing.Size(1082, 66);
            this.grpFiltro.TabIndex = 1;
            this.grpFiltro.TabStop = false;
            this.grpFiltro.Text = "Filtros";
            // 
            // lblCodigoPedidoVTex
            // 
            this.lblCodigoPedidoVTex.AutoSize = true;
            this.lblCodigoPedidoVTex.Location = new System.Drawing.Point(10, 18);
            this.lblCodigoPedidoVTex.Name = "lblCodigoPedidoVTex";
            this.lblCodigoPedidoVTex.Size = new System.Drawing.Size(110, 13);
            this.lblCodigoPedidoVTex.TabIndex = 0;
            this.lblCodigoPedidoVTex.Text = "Nº Pedido E-Commerce";
            // 
            // txtCodigoPedidoVTex
            // 
            this.txtCodigoPedidoVTex.Location = new System.Drawing.Point(10, 35);
            this.txtCodigoPedidoVTex.Name = "txtCodigoPedidoVTex";
            this.txtCodigoPedidoVTex.Size = new System.Drawing.Size(180, 20);
            this.txtCodigoPedidoVTex.TabIndex = 1;
            this.txtCodigoPedidoVTex.Validated += new System.EventHandler(this.txtCodigoPedidoVTex_Validated);
            // 
            // lblFormaDePagamento
            // 
            this.lblFormaDePagamento.AutoSize = true;
            this.lblFormaDePagamento.Location = new System.Drawing.Point(205, 18);
            this.lblFormaDePagamento.Name = "lblFormaDePagamento";
            this.lblFormaDePagamento.Size = new System.Drawing.Size(108, 13);
            this.lblFormaDePagamento.TabIndex = 2;
            this.lblFormaDePagamento.Text = "Forma de Pagamento";
            // 
            // cmbFormaDePagamento
            // 
            this.cmbFormaDePagamento.Location = new System.Drawing.Point(205, 35);
            this.cmbFormaDePagamento.Name = "cmbFormaDePagamento";
            this.cmbFormaDePagamento.Size = new System.Drawing.Size(260, 21);
            this.cmbFormaDePagamento.TabIndex = 3;
            this.cmbFormaDePagamento.SelectionChanged += new System.EventHandler(this.cmbFormaDePagamento_SelectionChanged);
            this.cmbFormaDePagamento.Click += new System.EventHandler(this.cmbFormaDePagamento_Click);
            // 
            // lblLimite
            // 
            this.lblLimite.AutoSize = true;
            this.lblLimite.Location = new System.Drawing.Point(480, 18);
            this.lblLimite.Name = "lblLimite";
            this.lblLimite.Size = new System.Drawing.Size(34, 13);
            this.lblLimite.TabIndex = 4;
            this.lblLimite.Text = "Limite";
            // 
            // txtLimite
            // 
            this.txtLimite.Location = new System.Drawing.Point(480, 35);
            this.txtLimite.Name = "txtLimite";
            this.txtLimite.Size = new System.Drawing.Size(90, 20);
            this.txtLimite.TabIndex = 5;
            this.txtLimite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLimite_KeyPress);
            this.txtLimite.Validated += new System.EventHandler(this.txtLimite_Validated);
            // 
            // chkExibirSomenteImpressos
            // 
            this.chkExibirSomenteImpressos.AutoSize = true;
            this.chkExibirSomenteImpressos.Location = new System.Drawing.Point(590, 37);
            this.chkExibirSomenteImpressos.Name = "chkExibirSomenteImpressos";
            this.chkExibirSomenteImpressos.Size = new System.Drawing.Size(150, 17);
            this.chkExibirSomenteImpressos.TabIndex = 6;
            this.chkExibirSomenteImpressos.Text = "Exibir somente impressos";
            this.chkExibirSomenteImpressos.UseVisualStyleBackColor = true;
            this.chkExibirSomenteImpressos.CheckedChanged += new System.EventHandler(this.chkExibirSomenteImpressos_CheckedChanged);
            // 
            // GridPedidos
            // 
            this.GridPedidos.AllowUserToAddRows = false;
            this.GridPedidos.AllowUserToDeleteRows = false;
            this.GridPedidos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridPedidos.Location = new System.Drawing.Point(9, 134);
            this.GridPedidos.Name = "GridPedidos";
            this.GridPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridPedidos.Size = new System.Drawing.Size(1082, 330);
            this.GridPedidos.TabIndex = 2;
            this.GridPedidos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridPedidos_MouseDown);
            // 
            // grpRemessas
            // 
            this.grpRemessas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRemessas.Controls.Add(this.GridRemessas);
            this.grpRemessas.Controls.Add(this.btLogRetorno);
            this.grpRemessas.Location = new System.Drawing.Point(9, 470);
            this.grpRemessas.Name = "grpRemessas";
            this.grpRemessas.Size = new System.Drawing.Size(1082, 150);
            this.grpRemessas.TabIndex = 3;
            this.grpRemessas.TabStop = false;
            this.grpRemessas.Text = "Remessas às Transportadoras";
            // 
            // GridRemessas
            // 
            this.GridRemessas.AllowUserToAddRows = false;
            this.GridRemessas.AllowUserToDeleteRows = false;
            this.GridRemessas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridRemessas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridRemessas.Location = new System.Drawing.Point(10, 19);
            this.GridRemessas.MultiSelect = false;
            this.GridRemessas.Name = "GridRemessas";
            this.GridRemessas.ReadOnly = true;
            this.GridRemessas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridRemessas.Size = new System.Drawing.Size(940, 122);
            this.GridRemessas.TabIndex = 0;
            // 
            // btLogRetorno
            // 
            this.btLogRetorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLogRetorno.Location = new System.Drawing.Point(960, 19);
            this.btLogRetorno.Name = "btLogRetorno";
            this.btLogRetorno.Size = new System.Drawing.Size(112, 30);
            this.btLogRetorno.TabIndex = 1;
            this.btLogRetorno.Text = "Log de Retorno";
            this.btLogRetorno.UseVisualStyleBackColor = true;
            this.btLogRetorno.Click += new System.EventHandler(this.btLogRetorno_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooUsuario,
            this.tooVersao});
            this.statusStrip1.Location = new System.Drawing.Point(0, 646);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1100, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(40, 17);
            this.tooVersao.Text = "Versão";
            // 
            // mnuGrid
            // 
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImprimirNFe});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.Size = new System.Drawing.Size(180, 26);
            // 
            // mnuImprimirNFe
            // 
            this.mnuImprimirNFe.Name = "mnuImprimirNFe";
            this.mnuImprimirNFe.Size = new System.Drawing.Size(179, 22);
            this.mnuImprimirNFe.Text = "Imprimir NFe (PDF)";
            this.mnuImprimirNFe.Click += new System.EventHandler(this.mnuImprimirNFe_Click);
            // 
            // pdlImpressoras
            // 
            this.pdlImpressoras.UseEXDialog = true;
            // 
            // ofdLocalizarXML
            // 
            this.ofdLocalizarXML.FileName = "";
            this.ofdLocalizarXML.Filter = "Planilhas do Excel (*.xlsx)|*.xlsx|Todos os arquivos (*.*)|*.*";
            this.ofdLocalizarXML.Title = "Planilha de Rastreamento";
            // 
            // VTex_Browser_Pedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 668);
            this.Controls.Add(this.grpBotoes);
            this.Controls.Add(this.grpFiltro);
            this.Controls.Add(this.GridPedidos);
            this.Controls.Add(this.grpRemessas);
            this.Controls.Add(this.statusStrip1);
            this.Name = "VTex_Browser_Pedido";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pedidos E-Commerce";
            this.AutoSizeChanged += new System.EventHandler(this.VTex_Browser_Pedido_AutoSizeChanged);
            this.grpBotoes.ResumeLayout(false);
            this.grpFiltro.ResumeLayout(false);
            this.grpFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPedidos)).EndInit();
            this.grpRemessas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridRemessas)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBotoes;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btCongelarPedido;
        private System.Windows.Forms.Button btGerarEtiquetaCorreio;
        private System.Windows.Forms.Button btGerarRastreamento;
        private System.Windows.Forms.Button btImportarPlanilhaRastreamento;
        private System.Windows.Forms.GroupBox grpFiltro;
        private System.Windows.Forms.Label lblCodigoPedidoVTex;
        private System.Windows.Forms.TextBox txtCodigoPedidoVTex;
        private System.Windows.Forms.Label lblFormaDePagamento;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbFormaDePagamento;
        private System.Windows.Forms.Label lblLimite;
        private System.Windows.Forms.TextBox txtLimite;
        private System.Windows.Forms.CheckBox chkExibirSomenteImpressos;
        private System.Windows.Forms.DataGridView GridPedidos;
        private System.Windows.Forms.GroupBox grpRemessas;
        private System.Windows.Forms.DataGridView GridRemessas;
        private System.Windows.Forms.Button btLogRetorno;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirNFe;
        private System.Windows.Forms.PrintDialog pdlImpressoras;
        private System.Windows.Forms.OpenFileDialog ofdLocalizarXML;
    }
}

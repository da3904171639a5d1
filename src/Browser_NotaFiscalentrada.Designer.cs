using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec
{
    partial class Browser_NotaFiscalentrada
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog fdDialogo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btImportarXML;
        private System.Windows.Forms.Button btGerarDevolucao;
        private System.Windows.Forms.Button btVisualizarFornecedor;
        private System.Windows.Forms.Button btExportarGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.DataGridView GridPedidos;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;

        /// <summary>The entry-invoice list: import, return and supplier buttons, status filter, grid.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fdDialogo = new FolderBrowserDialog();
            this.groupBox1 = new GroupBox();
            this.btImportarXML = new Button();
            this.btGerarDevolucao = new Button();
            this.btVisualizarFornecedor = new Button();
            this.btExportarGrid = new Button();
            this.label1 = new Label();
            this.cmbStatus = new ComboBox();
            this.btAtualizar = new Button();
            this.btSair = new Button();
            this.GridPedidos = new DataGridView();
            this.statusStrip1 = new StatusStrip();
            this.tooUsuario = new ToolStripStatusLabel();
            this.tooVersao = new ToolStripStatusLabel();
            this.SuspendLayout();
            this.fdDialogo.Description = "Selecione a pasta dos arquivos XML";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new Point(6, 2);
            this.groupBox1.Size = new Size(1088, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btImportarXML.Name = "btImportarXML";
            this.btImportarXML.Location = new Point(8, 14);
            this.btImportarXML.Size = new Size(100, 30);
            this.btImportarXML.Text = "Importar XML";
            this.btImportarXML.TabIndex = 0;
            this.groupBox1.Controls.Add(this.btImportarXML);
            this.btGerarDevolucao.Name = "btGerarDevolucao";
            this.btGerarDevolucao.Location = new Point(112, 14);
            this.btGerarDevolucao.Size = new Size(110, 30);
            this.btGerarDevolucao.Text = "Gerar Devolução";
            this.btGerarDevolucao.TabIndex = 1;
            this.groupBox1.Controls.Add(this.btGerarDevolucao);
            this.btVisualizarFornecedor.Name = "btVisualizarFornecedor";
            this.btVisualizarFornecedor.Location = new Point(226, 14);
            this.btVisualizarFornecedor.Size = new Size(100, 30);
            this.btVisualizarFornecedor.Text = "Fornecedor";
            this.btVisualizarFornecedor.TabIndex = 2;
            this.groupBox1.Controls.Add(this.btVisualizarFornecedor);
            this.btExportarGrid.Name = "btExportarGrid";
            this.btExportarGrid.Location = new Point(330, 14);
            this.btExportarGrid.Size = new Size(90, 30);
            this.btExportarGrid.Text = "Exportar";
            this.btExportarGrid.TabIndex = 3;
            this.groupBox1.Controls.Add(this.btExportarGrid);
            this.label1.Name = "label1";
            this.label1.Location = new Point(440, 22);
            this.label1.AutoSize = true;
            this.label1.Text = "Status";
            this.groupBox1.Controls.Add(this.label1);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Location = new Point(486, 18);
            this.cmbStatus.Size = new Size(140, 23);
            this.cmbStatus.TabIndex = 4;
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.groupBox1.Controls.Add(this.cmbStatus);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Location = new Point(890, 14);
            this.btAtualizar.Size = new Size(90, 30);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TabIndex = 5;
            this.btAtualizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.btAtualizar);
            this.btSair.Name = "btSair";
            this.btSair.Location = new Point(986, 14);
            this.btSair.Size = new Size(90, 30);
            this.btSair.Text = "Sair";
            this.btSair.TabIndex = 6;
            this.btSair.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.btSair);
            this.GridPedidos.Name = "GridPedidos";
            this.GridPedidos.Location = new Point(6, 58);
            this.GridPedidos.Size = new Size(1088, 558);
            this.GridPedidos.TabIndex = 1;
            this.GridPedidos.AllowUserToAddRows = false;
            this.GridPedidos.AllowUserToDeleteRows = false;
            this.GridPedidos.ReadOnly = true;
            this.GridPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridPedidos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tooUsuario.Name = "tooUsuario";
            this.tooVersao.Name = "tooVersao";
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tooUsuario, this.tooVersao });
            this.btImportarXML.Click += new System.EventHandler(this.btImportarXML_Click);
            this.btGerarDevolucao.Click += new System.EventHandler(this.btGerarDevolucao_Click);
            this.btVisualizarFornecedor.Click += new System.EventHandler(this.btVisualizarFornecedor_Click);
            this.btExportarGrid.Click += new System.EventHandler(this.btExportarGrid_Click);
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            this.cmbStatus.SelectedValueChanged += new System.EventHandler(this.cmbStatus_SelectedValueChanged);
            this.cmbStatus.DropDown += new System.EventHandler(this.cmbStatus_DropDown);
            this.cmbStatus.DropDownClosed += new System.EventHandler(this.cmbStatus_DropDownClosed);
            this.cmbStatus.Click += new System.EventHandler(this.cmbStatus_Click);
            this.GridPedidos.Click += new System.EventHandler(this.GridPedidos_Click);
            this.GridPedidos.SelectionChanged += new System.EventHandler(this.GridPedidos_SelectionChanged_1);
            // 
            // Browser_NotaFiscalentrada
            // 
            this.ClientSize = new Size(1100, 640);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.GridPedidos);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Browser_NotaFiscalentrada";
            this.Text = "Nota Fiscal de Entrada";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

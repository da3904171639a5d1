using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Forms.Cadastrar_Marca;

namespace BrasaTec
{
    public class Browser_Marca : Form
    {
        DataTable _DT;
        BrasaTec.AcessoADados.Marca _Marca = new AcessoADados.Marca();

        private DataGridView Grid;
        private GroupBox groupBox1;
        private Button btVisualizar;
        private Button btAtualizar;
        private Button btSair;
        private Button btExcluir;
        private Button btAlterar;
        private Button btNovo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private ToolTip toolTip1;
        private IContainer components = null;

        public Browser_Marca()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the brands returned by the data layer into the bound table, one row each, and
        /// then releases the temporary table.
        /// </summary>
        private void CarregarMarca()
        {
            DataTable _DTMarca = new DataTable();
            _Marca.RetornarTodasMarcas(ref _DTMarca);

            _DT.Rows.Clear();
            foreach (DataRow linha in _DTMarca.Rows)
            {
                DataRow row = _DT.NewRow();
                // The string is stored into the Int32 CODIGO column, so a non-numeric code throws
                // here.
                row["CODIGO"] = linha["mar_id_VC"].ToString();
                row["NOME"] = linha["mar_descricao_VC"].ToString();
                // Only the text "1" shows as SIM. Any other value, including an empty or null
                // field, shows as NÃO.
                row["ATIVA?"] = linha["mar_ativa_BT"].ToString() == "1" ? "SIM" : "NÃO";

                _DT.Rows.Add(row);
            }
            _DTMarca.Dispose();
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Browser_Banco_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

            Atualizar();
        }

        private void Atualizar()
        {
            // Each refresh builds a new table and rebinds it, so the grid auto-generates its
            // columns again. The column indexes below rely on the order CODIGO, NOME, ATIVA?, and
            // this table must exist before CarregarMarca fills it.
            _DT = new DataTable();
            _DT.Columns.Add("CODIGO", System.Type.GetType("System.Int32"));
            _DT.Columns.Add("NOME", System.Type.GetType("System.String"));
            _DT.Columns.Add("ATIVA?", System.Type.GetType("System.String"));
            
            
            Grid.DataSource = _DT;

            Grid.Columns[0].HeaderText = "Código";
            Grid.Columns[1].HeaderText = "Nome";
            Grid.Columns[2].HeaderText = "Ativa?";
        

            Grid.Columns[0].Width = 100;
            Grid.Columns[1].Width = 350;
            Grid.Columns[2].Width = 100;

            

            Grid.ReadOnly = true;
            // With no new-row placeholder, CurrentRow is always a loaded brand once the empty-grid
            // check passes.
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            

            CarregarMarca();
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the brand in edit mode, the same as Alterar.
            btAlterar_Click(sender, e);
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            Atualizar();
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            Cadastrar_Marca _Form = new Cadastrar_Marca();

            // SelectedCells is empty only when the grid has no rows, which guards the CurrentRow
            // read below.
            if (Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _Form.Codigo = int.Parse(Grid.CurrentRow.Cells["CODIGO"].Value.ToString());
                _Form.Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                // The form is opened modeless and this grid is not reloaded afterwards. Changes
                // appear only after Atualizar.
                _Form.Show();
            }
        }

        private void btNovo_Click(object sender, EventArgs e)
        {
            Cadastrar_Marca _Form = new Cadastrar_Marca();

            // Code 0 marks a brand that does not exist yet.
            _Form.Codigo = 0;
            _Form.Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            _Form.Show();
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            Cadastrar_Marca _Form = new Cadastrar_Marca();

            if (Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _Form.Codigo = int.Parse(Grid.CurrentRow.Cells["CODIGO"].Value.ToString());
                _Form.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                _Form.Show();
            }
        }

        private void btVisualizar_Click(object sender, EventArgs e)
        {
            Cadastrar_Marca _Form = new Cadastrar_Marca();

            if (Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _Form.Codigo = int.Parse(Grid.CurrentRow.Cells["CODIGO"].Value.ToString());
                _Form.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                _Form.Show();
            }
        }

        private void Browser_Cor_Tamanho_Activated(object sender, EventArgs e)
        {
           

        }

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
            this.components = new Container();
            DataGridViewCellStyle estiloCabecalhoColunas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloPadrao = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecalhoLinhas = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Browser_Cor_Tamanho));
            this.Grid = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.btVisualizar = new Button();
            this.btAtualizar = new Button();
            this.btSair = new Button();
            this.btExcluir = new Button();
            this.btAlterar = new Button();
            this.btNovo = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tooVersao = new ToolStripStatusLabel();
            this.tooUsuario = new ToolStripStatusLabel();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.Grid)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            estiloCabecalhoColunas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoColunas.BackColor = SystemColors.Control;
            estiloCabecalhoColunas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoColunas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoColunas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoColunas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoColunas.WrapMode = DataGridViewTriState.True;
            this.Grid.ColumnHeadersDefaultCellStyle = estiloCabecalhoColunas;
            this.Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloPadrao.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloPadrao.BackColor = SystemColors.Window;
            estiloPadrao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloPadrao.ForeColor = SystemColors.ControlText;
            estiloPadrao.SelectionBackColor = SystemColors.Highlight;
            estiloPadrao.SelectionForeColor = SystemColors.HighlightText;
            estiloPadrao.WrapMode = DataGridViewTriState.False;
            this.Grid.DefaultCellStyle = estiloPadrao;
            this.Grid.Location = new Point(7, 75);
            this.Grid.Name = "Grid";
            estiloCabecalhoLinhas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoLinhas.BackColor = SystemColors.Control;
            estiloCabecalhoLinhas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoLinhas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoLinhas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoLinhas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoLinhas.WrapMode = DataGridViewTriState.True;
            this.Grid.RowHeadersDefaultCellStyle = estiloCabecalhoLinhas;
            this.Grid.Size = new Size(871, 418);
            this.Grid.TabIndex = 16;
            this.Grid.DoubleClick += new EventHandler(this.Grid_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btVisualizar);
            this.groupBox1.Controls.Add(this.btAtualizar);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Controls.Add(this.btExcluir);
            this.groupBox1.Controls.Add(this.btAlterar);
            this.groupBox1.Controls.Add(this.btNovo);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(827, 69);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // btVisualizar
            // 
            this.btVisualizar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btVisualizar.Image = ((Image)(resources.GetObject("btVisualizar.Image")));
            this.btVisualizar.ImageAlign = ContentAlignment.TopLeft;
            this.btVisualizar.Location = new Point(130, 19);
            this.btVisualizar.Name = "btVisualizar";
            this.btVisualizar.Size = new Size(40, 40);
            this.btVisualizar.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btVisualizar, "Visualizar");
            this.btVisualizar.UseVisualStyleBackColor = true;
            this.btVisualizar.Click += new EventHandler(this.btVisualizar_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = ((Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageAlign = ContentAlignment.TopLeft;
            this.btAtualizar.Location = new Point(170, 19);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new Size(40, 40);
            this.btAtualizar.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btAtualizar, "Atualizar");
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new EventHandler(this.btAtualizar_Click);
            // 
            // btSair
            // 
            this.btSair.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = ContentAlignment.TopLeft;
            this.btSair.Location = new Point(210, 19);
            this.btSair.Name = "btSair";
            this.btSair.Size = new Size(40, 40);
            this.btSair.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btSair, "Sair");
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new EventHandler(this.btSair_Click);
            // 
            // btExcluir
            // 
            this.btExcluir.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btExcluir.Image = ((Image)(resources.GetObject("btExcluir.Image")));
            this.btExcluir.ImageAlign = ContentAlignment.TopLeft;
            this.btExcluir.Location = new Point(89, 19);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new Size(40, 40);
            this.btExcluir.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btExcluir, "Excluir");
            this.btExcluir.UseVisualStyleBackColor = true;
            this.btExcluir.Click += new EventHandler(this.btExcluir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btAlterar.Image = ((Image)(resources.GetObject("btAlterar.Image")));
            this.btAlterar.ImageAlign = ContentAlignment.TopLeft;
            this.btAlterar.Location = new Point(48, 19);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new Size(40, 40);
            this.btAlterar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btAlterar, "Alterar");
            this.btAlterar.UseVisualStyleBackColor = true;
            this.btAlterar.Click += new EventHandler(this.btAlterar_Click);
            // 
            // btNovo
            // 
            this.btNovo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btNovo.Image = ((Image)(resources.GetObject("btNovo.Image")));
            this.btNovo.ImageAlign = ContentAlignment.TopLeft;
            this.btNovo.Location = new Point(7, 19);
            this.btNovo.Name = "btNovo";
            this.btNovo.Size = new Size(40, 40);
            this.btNovo.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btNovo, "Novo");
            this.btNovo.UseVisualStyleBackColor = true;
            this.btNovo.Click += new EventHandler(this.btNovo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tooVersao,
            this.tooUsuario});
            this.statusStrip1.Location = new Point(0, 496);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(890, 22);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new Size(57, 17);
            this.tooVersao.Text = "Verão 001";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Ajuda?";
            // 
            // Browser_Marca
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(890, 518);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Browser_Cor_Tamanho";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastros";
            this.Activated += new EventHandler(this.Browser_Cor_Tamanho_Activated);
            this.Load += new EventHandler(this.Browser_Banco_Load);
            ((ISupportInitialize)(this.Grid)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

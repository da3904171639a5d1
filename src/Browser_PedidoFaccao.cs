/*
 * Browses workshop orders in two tabs: GridPedidos lists one row per order and
 * GridProdutosEmFaccao lists the items of those orders. btAtualizar_Click rebuilds the grid of the
 * selected tab from scratch. Each rebuild clears the columns, reloads the shared status bitmaps
 * and defines the columns in the exact order that the loader's Rows.Add call fills them. It then
 * reads rows from the pedidofaccao object using the filters from StatusMarcados, Numero and
 * Faccao, and sums totals into the labels. The CellFormatting handlers show the stored status and
 * payable codes in columns 0 and 1 as images without changing the cell values, which the buttons
 * later parse. The action buttons take the order code from the current row of the selected tab and
 * open GerarPedidoFaccao with the matching action; the modal ones then refresh the list and select
 * the order again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BrasaTec.Util;
using System.Data.Sql;
using BrasaTec.AcessoADados;
using System.Drawing;

namespace BrasaTec
{
    public partial class Browser_PedidoFaccao : Form
    {
        /// <summary>
        /// Status images shared by both grids. Each grid builder creates them again before it
        /// defines the columns, and FormatarStatus shows them in place of the codes in columns 0
        /// and 1. bolacinza is loaded only by CriarGrid, because only GridPedidos uses it, for
        /// deleted orders.
        /// </summary>
        private Bitmap bolaazul;
        private Bitmap bolavermelha;
        private Bitmap bolaverde;
        private Bitmap bolacinza;
        private Bitmap bolaamarela;
        private Bitmap trianguloazul;
        private Bitmap triangulovermelho;
        private Label lblTipo;
        private TabPage tabPedidos;
        private DataGridView GridPedidos;
        private GroupBox groupBox2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedor;
        private TextBox txtFornecedor;
        private Label lblDescricaoTipo;
        private int _CodigoProduto = 0;
        private TextBox txtCodigoCompra;
        private Label label7;
        private GroupBox groupBox1;
        private Button btEstornar;
        private Button btImprimir;
        private Button btFinalizar;
        private Button btVisualizar;
        private Button btAtualizar;
        private Button btSair;
        private Button btExcluir;
        private Button btAlterar;
        private Button btNovo;
        private AcessoADados.Produto _Produto = new AcessoADados.Produto();
        private System.Data.DataTable _DTProdutosFaccao = new System.Data.DataTable();
        private DateTimePicker DtDaEmissao;
        private AcessoADados.Global _global = new AcessoADados.Global();
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private PictureBox pictureBox5;
        private StatusStrip statusStrip1;
        private PictureBox pictureBox3;
        private GroupBox fraStatus;
        private Util.UtilGeral _UtilForms = new Util.UtilGeral();
        private PictureBox pictureBox2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbClientes;
        private CheckBox chkDataEmissao;
        private GroupBox groupBox5;
        private Label label8;
        private Label label9;
        private DateTimePicker dtAteEmissao;
        private TabControl tabFaccao;
        private GroupBox grupconferido;
        private Label lblTotalAtendido;
        private Label label15;
        private Label lblQtdAtendida;
        private Label label17;
        private GroupBox grupNaRuaOuAguardando;
        private Label lblTotalPendente;
        private Label label6;
        private Label lblQtdPendente;
        private Label label11;
        private Label label12;
        private GroupBox gruptotal;
        private Label lblTotalPedidos;
        private Label label10;
        private Label lblQtdTotal;
        private Label label14;
        private GroupBox groupBox6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProduto;
        private TextBox txtReferencia;
        private Label label4;
        private Label label13;
        public ComboBox cmbTamanho;
        private Label label16;
        public ComboBox cmbCor;
        private Label label18;
        private Button btGerarFinanceiro;
        private CheckBox chkMarcarTodos;
        private GroupBox groupBox8;
        private PictureBox pictureBox10;
        private PictureBox pictureBox11;
        private TabPage tabProdutosEmFaccao;
        private DataGridView GridProdutosEmFaccao;
        private PictureBox pictureBox1;
        private Button btAguardandoConferncia;
        private ToolTip toolTip1;
        private Label lblQtdNaRua;
        private Label label22;
        private Label lblQtdAguardandoConferencia;
        private Label label25;
        private Label lblQtdConferido;
        private Label label23;
        private Label lblQtdTotalItem;
        private Label label24;
        private GroupBox groupBox10;
        private CheckBox chkDataFinalizacao;
        private Label label21;
        private Label label26;
        private DateTimePicker DtAteFinalizacao;
        private DateTimePicker DtDaFinalizacao;
        private GroupBox groupBox9;
        private RadioButton optTodos;
        private RadioButton optNaoGerouFinanceiro;
        private RadioButton optGerouFinanceiro;
        private TextBox txtlimiteRegistros;
        private Label label27;
        private Button btExportarGrid;
        private PictureBox pictureBox4;
        private GroupBox groupBox11;
        /// <summary>
        /// Data access object used by both loaders: RetornarPedidos and RetornarProdutosEmFaccao
        /// each fill a DataTable passed by ref, from the same set of filter values read off the
        /// form.
        /// </summary>
        private pedidofaccao _PedidoFaccao = new pedidofaccao();
        private CheckBox chkConferido;
        private CheckBox chkAguardandoConferencia;
        private CheckBox chkConferidoParcial;
        private CheckBox chkNaRua;
        private CheckBox chkTodos;
        private CheckBox chkAgruparPorCor;
        private CheckBox chkExcluidas;
        private CheckBox chkAgruparPorProduto;
        private GroupBox framPercentual;
        private Label lblQtd1;
        private Label lblQtd;
        private Label lblQtd3;
        private Label lblQtd2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbStatus;
        private Label lblPerQtd3;
        private Label lblPerQtd2;
        private Label lblPerQtd1;
        private GroupBox groupBox3;
        private CheckBox chkDataVencimento;
        private Label label1;
        private Label label2;
        private DateTimePicker dtAteVencimento;
        private DateTimePicker dtDoVencimento;
        private CheckBox chkCalculaPercentual;
        private IContainer components = null;


        public Browser_PedidoFaccao()
        {
            // Creates the controls; the grid columns are defined later by CriarGrid and
            // CriarGridProdutosFaccao, not here.
            InitializeComponent();
        }

        private void btNovo_Click(object sender, EventArgs e)
        {
            Usuario vUsuario = new Usuario();
            // Nothing happens unless VerificaPermissao grants the NOVO action on PEDIDOFACCAO.
            if (vUsuario.VerificaPermissao("PEDIDOFACCAO", "NOVO", true))
            {
                GerarPedidoFaccao frm = new GerarPedidoFaccao();
                // Code 0 goes with Acao_Novo because no order exists yet to load.
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                frm.Codigo = 0;
                // Show does not block, so the refresh below runs straight away while the new order
                // form is still open.
                frm.Show();
                btAtualizar_Click(sender,e);
            }
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            int vIndice = 0;
            Usuario vUsuario = new Usuario();
            // Every check and the form below are skipped unless the ALTERAR permission is granted.
            if (vUsuario.VerificaPermissao("PEDIDOFACCAO", "ALTERAR", true))
            {
                // The status is read from the grid of the tab that is showing, as the order number is.
                DataGridView grid = tabFaccao.SelectedIndex == 0 ? GridPedidos : GridProdutosEmFaccao;
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (int.Parse(grid.CurrentRow.Cells[0].Value.ToString()) == 2)
                {
                    MessageBox.Show("Registro já encontra-se finalizado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (int.Parse(grid.CurrentRow.Cells[0].Value.ToString()) == 3)
                {
                    MessageBox.Show("Registro já encontra-se excluído.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int vCodigo = 0;
       
                // Both grids have a column named Pedido, at index 3 in GridPedidos and index 2 in
                // GridProdutosEmFaccao, so the code is read by column name.
                if (tabFaccao.SelectedIndex == 0)
                {
                    vCodigo = Int32.Parse(GridPedidos.CurrentRow.Cells["Pedido"].Value.ToString());
                }
                else
                { 
                    vCodigo = Int32.Parse(GridProdutosEmFaccao.CurrentRow.Cells["Pedido"].Value.ToString());
                }

                GerarPedidoFaccao frm = new GerarPedidoFaccao();
                frm.Codigo = vCodigo;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                // ShowDialog blocks until the edit form closes, so the refresh and the reselection
                // below run only after that.
                frm.ShowDialog();

                GridPedidos.Focus();

                // The refresh rebuilds the grid and so loses the current row. LocalizarPedido then
                // moves the selection back to the edited order, searching GridPedidos only.
                btAtualizar_Click(sender, e);
                LocalizarPedido(vCodigo);                                                  
            }
        }

        /// <summary>
        /// Makes the first GridPedidos row whose Pedido cell equals pCodigo the current row,
        /// putting the selection on its first cell. First throws when no row matches, and the empty
        /// catch swallows that exception. An order that the filters left out of the list therefore
        /// leaves the selection wherever the rebuild put it.
        /// </summary>
        private void LocalizarPedido(int pCodigo)
        {
            try{
            int vIndice = -1;

            // The comparison is done as text: a Pedido value of 125 matches pCodigo 125 because
            // "125" equals "125".
            DataGridViewRow vLinha = GridPedidos.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Pedido"].Value.ToString().Equals(pCodigo.ToString())).First();
            vIndice = vLinha.Index;                 
            // With FullRowSelect set by the grid builders, making the first cell current
            // highlights the whole row.
            GridPedidos.CurrentCell = GridPedidos.Rows[vIndice].Cells[0];             
            }
            catch
            {
            }
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            Usuario vUsuario = new Usuario();

            // Deletion itself is done by GerarPedidoFaccao under Acao_Excluir. Unlike the edit
            // button, no status check runs first, and the order is not selected again afterwards.
            if (vUsuario.VerificaPermissao("PEDIDOFACCAO", "EXCLUIR", true))
            {
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int vCodigo = 0;

                if (tabFaccao.SelectedIndex == 0)
                {
                    vCodigo = Int32.Parse(GridPedidos.CurrentRow.Cells["Pedido"].Value.ToString());
                }
                else
                {
                    vCodigo = Int32.Parse(GridProdutosEmFaccao.CurrentRow.Cells["Pedido"].Value.ToString());
                }

                GerarPedidoFaccao frm = new GerarPedidoFaccao();
                frm.Codigo = vCodigo;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                // The modal dialog keeps the refresh below from running until the delete form
                // closes.
                frm.ShowDialog();

                GridPedidos.Focus();

                btAtualizar_Click(sender, e);
            }
        }

        private void btFinalizar_Click(object sender, EventArgs e)
        {
            Usuario vUsuario = new Usuario();
            // The FINALIZAR permission is needed; btEstornar_Click checks the same permission.
            if (vUsuario.VerificaPermissao("PEDIDOFACCAO", "FINALIZAR", true))
            {
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int vCodigo = 0;

                if (tabFaccao.SelectedIndex == 0)
                {
                    vCodigo = Int32.Parse(GridPedidos.CurrentRow.Cells["Pedido"].Value.ToString());
                }
                else
                {
                    vCodigo = Int32.Parse(GridProdutosEmFaccao.CurrentRow.Cells["Pedido"].Value.ToString());
                }
               

                GerarPedidoFaccao frm = new GerarPedidoFaccao();
                // PedidoParcialmenteFinalizado is 1 when the current row's status is 4 (partly
                // delivered) and 0 otherwise; for example, a status-1 order gives 0. The status
                // cell is looked up by the empty column name, which column 0 carries in both
                // grids.
                frm.PedidoParcialmenteFinalizado =  Int32.Parse((tabFaccao.SelectedIndex == 0 ? GridPedidos : GridProdutosEmFaccao).CurrentRow.Cells[""].Value.ToString()) == 4 ? 1 : 0;
                frm.Codigo = vCodigo;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido;
                // After the modal finalize form closes, the grid is rebuilt and the order is
                // selected again, as after an edit.
                frm.ShowDialog();

                GridPedidos.Focus();

                btAtualizar_Click(sender, e);
                LocalizarPedido(vCodigo);  
            }
        }

        private void btVisualizar_Click(object sender, EventArgs e)
        { 
            // Viewing needs no permission. The form opens with Show, which does not block, so the
            // list is not refreshed afterwards.
            if (GridPedidos.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int vCodigo = 0;

            if (tabFaccao.SelectedIndex == 0)
            {
                vCodigo = Int32.Parse(GridPedidos.CurrentRow.Cells["Pedido"].Value.ToString());
            }
            else
            {
                vCodigo = Int32.Parse(GridProdutosEmFaccao.CurrentRow.Cells["Pedido"].Value.ToString());
            }

            GerarPedidoFaccao frm = new GerarPedidoFaccao();
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
            frm.Codigo = vCodigo;
            frm.Show();
         
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            // Only the grid of the selected tab is rebuilt; the other grid keeps its old rows
            // until its own tab is refreshed. The action buttons call this after their forms
            // close.
            if (tabFaccao.SelectedTab == tabPedidos)
            {
                int vIndice = 0;
                // The current order code is read before CriarGrid rebuilds the grid. vIndice holds
                // that code, and 0 means there is nothing to select again, for example when the
                // grid was empty.
                if (GridPedidos.Rows.Count>0)
                    vIndice = Int32.Parse(GridPedidos.CurrentRow.Cells["Pedido"].Value.ToString());

                CriarGrid();

                if (vIndice > 0)
                    LocalizarPedido(vIndice);
            }
            else if (tabFaccao.SelectedTab == tabProdutosEmFaccao)
            { 
                // The products grid is rebuilt without restoring the previous selection.
                CriarGridProdutosFaccao();
            }
        }
        
        /// <summary>
        /// Rebuilds GridProdutosEmFaccao: bitmaps first, then 15 columns, then the rows from
        /// CarregaProdutosEmFaccao, then the formatting handler.
        /// </summary>
        private void CriarGridProdutosFaccao()
        {
            // Clearing the columns also empties the unbound rows, so every refresh starts from an
            // empty grid and the loader only has to append.
            GridProdutosEmFaccao.Columns.Clear();

            try
            {
                // The bitmaps are created again on each rebuild. If a resource cannot be turned
                // into a Bitmap, the ArgumentException ends the rebuild and leaves the grid with
                // no columns.
                bolaazul = new Bitmap(Properties.Resources.bolaazul);
                bolavermelha = new Bitmap(Properties.Resources.bolavermelha);                
                bolaverde = new Bitmap(Properties.Resources.bolaverde);
                bolaamarela = new Bitmap(Properties.Resources.bolaamarela);                
                trianguloazul = new Bitmap(Properties.Resources.trianguloazul);                
                triangulovermelho = new Bitmap(Properties.Resources.triangulovermelho);

            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GridProdutosEmFaccao.AllowUserToAddRows = false;
            // The column order must match the order of values in the Rows.Add call of
            // CarregaProdutosEmFaccao: two image columns for status and payable, then 13 text
            // columns.
            GridProdutosEmFaccao.Columns.AddRange(new DataGridViewColumn[]{
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
            });
            // The two image columns have empty names; the buttons look up the status through that
            // empty name.
            GridProdutosEmFaccao.Columns[0].Name = "";
            GridProdutosEmFaccao.Columns[1].Name = "";
            GridProdutosEmFaccao.Columns[2].Name = "Pedido";
            GridProdutosEmFaccao.Columns[3].Name = "Facção";
            GridProdutosEmFaccao.Columns[4].Name = "Nome Facção";
            GridProdutosEmFaccao.Columns[5].Name = "Tel.";
            GridProdutosEmFaccao.Columns[6].Name = "Ref.";
            GridProdutosEmFaccao.Columns[7].Name = "Nome do Produto";
            GridProdutosEmFaccao.Columns[8].Name = "Cor";
            GridProdutosEmFaccao.Columns[9].Name = "Tam.";
            GridProdutosEmFaccao.Columns[10].Name = "Qtd. Itens";
            GridProdutosEmFaccao.Columns[11].Name = "Valor Item";
            GridProdutosEmFaccao.Columns[12].Name = "Qtd. 1º Esc.";
            GridProdutosEmFaccao.Columns[13].Name = "Qtd. 2º Esc.";
            GridProdutosEmFaccao.Columns[14].Name = "Qtd. 3º Esc.";

            GridProdutosEmFaccao.Columns[0].Width = 40;
            GridProdutosEmFaccao.Columns[1].Width = 40;
            GridProdutosEmFaccao.Columns[2].Width = 60;
            GridProdutosEmFaccao.Columns[3].Width = 60;
            GridProdutosEmFaccao.Columns[4].Width = 200;
            GridProdutosEmFaccao.Columns[5].Width = 90;
            GridProdutosEmFaccao.Columns[6].Width = 80;
            GridProdutosEmFaccao.Columns[7].Width = 250;
            GridProdutosEmFaccao.Columns[8].Width = 50;
            GridProdutosEmFaccao.Columns[9].Width = 50;
            GridProdutosEmFaccao.Columns[10].Width = 80;
            GridProdutosEmFaccao.Columns[11].Width = 80;
            GridProdutosEmFaccao.Columns[12].Width = 90;
            GridProdutosEmFaccao.Columns[13].Width = 90;
            GridProdutosEmFaccao.Columns[14].Width = 90;

            // When grouping by product is ticked, the colour and size columns are hidden.
            GridProdutosEmFaccao.Columns["Cor"].Visible = !chkAgruparPorProduto.Checked;
            GridProdutosEmFaccao.Columns["Tam."].Visible = !chkAgruparPorProduto.Checked;
            
            // Format "c" shows the double taken from total_DB as currency in the current culture.
            // The orders grid instead stores strings that are already formatted.
            GridProdutosEmFaccao.Columns["Valor Item"].DefaultCellStyle.Format = "c";

            GridProdutosEmFaccao.Columns["Qtd. 1º Esc."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutosEmFaccao.Columns["Qtd. 2º Esc."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutosEmFaccao.Columns["Qtd. 3º Esc."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutosEmFaccao.Columns["Qtd. Itens"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutosEmFaccao.Columns["Valor Item"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
     
            // The three grade quantity columns get an aqua background.
            GridProdutosEmFaccao.Columns["Qtd. 1º Esc."].DefaultCellStyle.BackColor = Color.Aqua;
            GridProdutosEmFaccao.Columns["Qtd. 2º Esc."].DefaultCellStyle.BackColor = Color.Aqua;
            GridProdutosEmFaccao.Columns["Qtd. 3º Esc."].DefaultCellStyle.BackColor = Color.Aqua;
            
            // Rows are loaded only after the columns exist, because Rows.Add needs one column for
            // each value it receives.
            CarregaProdutosEmFaccao();

            GridProdutosEmFaccao.AllowUserToAddRows = false;
            GridProdutosEmFaccao.AllowUserToDeleteRows = false;
            GridProdutosEmFaccao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            GridProdutosEmFaccao.AllowUserToAddRows = false;
            GridProdutosEmFaccao.AllowUserToDeleteRows = false;
            GridProdutosEmFaccao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Removing the handler before adding it keeps exactly one subscription however many
            // times the grid is rebuilt. Removing a handler that was never attached does nothing.
            GridProdutosEmFaccao.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridProdutosEmFaccao_CellFormatting);
            GridProdutosEmFaccao.CellFormatting += new DataGridViewCellFormattingEventHandler(GridProdutosEmFaccao_CellFormatting);
        }

        /// <summary>
        /// Rebuilds GridPedidos in the same way as CriarGridProdutosFaccao, with 24 columns, and
        /// then loads the orders.
        /// </summary>
        private void CriarGrid()
        {
            GridPedidos.Columns.Clear();

            try
            {
                // Same bitmap loading as in the products grid, plus bolacinza, which this grid
                // uses for deleted orders.
                bolaazul = new Bitmap(Properties.Resources.bolaazul);
                bolavermelha = new Bitmap(Properties.Resources.bolavermelha);
                bolacinza = new Bitmap(Properties.Resources.bolacinza);
                bolaverde = new Bitmap(Properties.Resources.bolaverde);
                bolaamarela = new Bitmap(Properties.Resources.bolaamarela);
                trianguloazul = new Bitmap(Properties.Resources.trianguloazul);
                triangulovermelho = new Bitmap(Properties.Resources.triangulovermelho);
               
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GridPedidos.AllowUserToAddRows = false;
            // 24 columns: the status image, the payable image and a check box, then 21 text
            // columns. They are in the exact order in which CarregarPedido passes values to
            // Rows.Add.
            GridPedidos.Columns.AddRange(new DataGridViewColumn[]{
                new DataGridViewImageColumn(),
                new DataGridViewImageColumn(),
                new DataGridViewCheckBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
            });

            // Columns 0 to 2 all have an empty name.
            GridPedidos.Columns[0].Name = "";
            GridPedidos.Columns[1].Name = "";
            GridPedidos.Columns[2].Name = "";
            GridPedidos.Columns[3].Name = "Pedido";
            GridPedidos.Columns[4].Name = "Facção";
            GridPedidos.Columns[5].Name = "Nome Fornecedor - Facção";
            GridPedidos.Columns[6].Name = "Data Inclusão";
            GridPedidos.Columns[7].Name = "Previsão Entrega";
            GridPedidos.Columns[8].Name = "Aguard. Conferência";
            GridPedidos.Columns[9].Name = "Data Conferência";
            GridPedidos.Columns[10].Name = "Valor Pedido";
            GridPedidos.Columns[11].Name = "Valor Atendido";
            GridPedidos.Columns[12].Name = "Valor Pendente";
            GridPedidos.Columns[13].Name = "Qtd. Itens";
            GridPedidos.Columns[14].Name = "Qtd. Atendido";
            GridPedidos.Columns[15].Name = "Qtd. Pendente";

            // Qtd. is the delivered total, the sum of the three grade columns that follow. % 1ª to
            // % 3ª hold each grade's share of that total.
            GridPedidos.Columns[16].Name = "Qtd.";
            GridPedidos.Columns[17].Name = "Qtd. 1ª";
            GridPedidos.Columns[18].Name = "Qtd. 2ª";
            GridPedidos.Columns[19].Name = "Qtd. 3ª";


            GridPedidos.Columns[20].Name = "% 1ª";
            GridPedidos.Columns[21].Name = "% 2ª";
            GridPedidos.Columns[22].Name = "% 3ª";
            
            GridPedidos.Columns[23].Name = "Data Cancelamento";


            GridPedidos.Columns["Valor Pedido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Valor Atendido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Valor Pendente"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            GridPedidos.Columns["Qtd. Itens"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Qtd. Atendido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Qtd. Pendente"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridPedidos.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Qtd. 1ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Qtd. 2ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Qtd. 3ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridPedidos.Columns["% 1ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["% 2ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["% 3ª"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Date columns are coloured so they stand out: inclusion in aqua, delivery forecast
            // and conference date in yellow.
            GridPedidos.Columns["Data Inclusão"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Previsão Entrega"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedidos.Columns["Data Conferência"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedidos.Columns["Previsão Entrega"].DefaultCellStyle.BackColor = Color.Yellow;
            
            GridPedidos.Columns[0].Width = 40;
            GridPedidos.Columns[1].Width = 40;
            GridPedidos.Columns[2].Width = 40;
            GridPedidos.Columns[3].Width = 80;
            GridPedidos.Columns[4].Width = 80;
            GridPedidos.Columns[5].Width = 250;
            GridPedidos.Columns[6].Width = 110;
            GridPedidos.Columns[7].Width = 130;
            GridPedidos.Columns[8].Width = 150;
            GridPedidos.Columns[9].Width = 130;
            GridPedidos.Columns[10].Width = 130;
            GridPedidos.Columns[11].Width = 130;
            GridPedidos.Columns[12].Width = 130;
            GridPedidos.Columns[13].Width = 130;
            GridPedidos.Columns[14].Width = 130;
            GridPedidos.Columns[15].Width = 130;

            GridPedidos.Columns[16].Width = 80;
            GridPedidos.Columns[17].Width = 80;
            GridPedidos.Columns[18].Width = 80;
            GridPedidos.Columns[19].Width = 80;
            GridPedidos.Columns[20].Width = 80;
            GridPedidos.Columns[21].Width = 80;
            GridPedidos.Columns[22].Width = 80;
            GridPedidos.Columns[23].Width = 150;

            // Only column 2, the check box, is editable. Columns 17 to 23 keep the default
            // ReadOnly setting.
            GridPedidos.Columns[0].ReadOnly = true;
            GridPedidos.Columns[1].ReadOnly = true;
            GridPedidos.Columns[2].ReadOnly = false;

            GridPedidos.Columns[3].ReadOnly = true;
            GridPedidos.Columns[4].ReadOnly = true;
            GridPedidos.Columns[5].ReadOnly = true;
            GridPedidos.Columns[6].ReadOnly = true;
            GridPedidos.Columns[7].ReadOnly = true;

            GridPedidos.Columns[8].ReadOnly = true;
            GridPedidos.Columns[9].ReadOnly = true;
            GridPedidos.Columns[10].ReadOnly = true;
            GridPedidos.Columns[11].ReadOnly = true;
            GridPedidos.Columns[12].ReadOnly = true;
            GridPedidos.Columns[13].ReadOnly = true;
            GridPedidos.Columns[14].ReadOnly = true;
            GridPedidos.Columns[15].ReadOnly = true;
            GridPedidos.Columns[16].ReadOnly = true;
            
            GridPedidos.AllowUserToAddRows = false;
            GridPedidos.AllowUserToDeleteRows = false;
            GridPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The handler is removed and then added so it stays attached exactly once across
            // rebuilds.
            GridPedidos.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridPedidos_CellFormatting);
            GridPedidos.CellFormatting += new DataGridViewCellFormattingEventHandler(GridPedidos_CellFormatting);
            // Orders are loaded last, once the columns and the formatting handler are in place.
            CarregarPedido();
        }

        #region Estorno, filtros e listas
        /// <summary>Takes a finalized order back to the workshop: stock out again and its payable removed.</summary>
        private void btEstornar_Click(object sender, EventArgs e)
        {
            // The reversal is guarded by the FINALIZAR permission, the same one finalizing uses.
            if (new Usuario().VerificaPermissao("PEDIDOFACCAO", "FINALIZAR", true))
            {
                // Unlike the other buttons, the selection check and the status are read from the
                // grid of the visible tab.
                DataGridView grid = tabFaccao.SelectedIndex == 0 ? GridPedidos : GridProdutosEmFaccao;
                if (grid.CurrentRow == null)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only status 2 passes. A partly delivered order (4) or one still at the workshop
                // (1) is refused with a warning.
                if (int.Parse(grid.CurrentRow.Cells[""].Value.ToString()) != 2)
                {
                    MessageBox.Show("Somente pedidos finalizados podem ser estornados.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int vCodigo = Int32.Parse(grid.CurrentRow.Cells["Pedido"].Value.ToString());
                GerarPedidoFaccao frm = new GerarPedidoFaccao();
                frm.Codigo = vCodigo;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
                frm.ShowDialog();
                // After the modal reversal form closes, the list is rebuilt and the order is
                // selected again.
                btAtualizar_Click(sender, e);
                LocalizarPedido(vCodigo);
            }
        }

        /// <summary>The status codes ticked: at the workshop 1, partly delivered 4, finalized 2, deleted 3.</summary>
        private List<int> StatusMarcados()
        {
            List<int> status = new List<int>();
            if (chkTodos.Checked || chkNaRua.Checked) status.Add(1);
            if (chkTodos.Checked || chkConferidoParcial.Checked) status.Add(4);
            if (chkTodos.Checked || chkConferido.Checked) status.Add(2);
            if (chkExcluidas.Checked) status.Add(3);
            // With nothing ticked, the list holds the single code 0 instead of being empty, so the
            // loaders always receive at least one code.
            if (status.Count == 0) status.Add(0);
            return status;
        }

        private int Numero(string pTexto)
        {
            int numero;
            // Empty or non-numeric text gives 0; for example, "" and "12a" both give 0, so callers
            // never meet a parse exception.
            return int.TryParse(pTexto, out numero) ? numero : 0;
        }

        private int Faccao()
        {
            int faccao = Numero(txtFornecedor.Text);
            // A positive code typed in txtFornecedor wins. Otherwise the combo value is parsed,
            // and when the combo has no value the typed result is returned. For example, text "15"
            // gives 15, and empty text with combo value 7 gives 7.
            return faccao > 0 || cmbFornecedor.Value == null ? faccao : Numero(cmbFornecedor.Value.ToString());
        }

        /// <summary>The orders that pass the filters into GridPedidos, with the totals below it.</summary>
        private void CarregarPedido()
        {
            DataTable dt = null;
            // Each "from" date is null when its check box is unticked, while the matching "to"
            // date is always passed. The payable filter is 1 for generated, 2 for not generated
            // and 0 for all. The record limit is 0 when its box is blank or not a number.
            _PedidoFaccao.RetornarPedidos(ref dt, Numero(txtCodigoCompra.Text), Faccao(), StatusMarcados(),
                chkDataEmissao.Checked ? DtDaEmissao.Value : (DateTime?)null, dtAteEmissao.Value,
                chkDataFinalizacao.Checked ? DtDaFinalizacao.Value : (DateTime?)null, DtAteFinalizacao.Value,
                chkDataVencimento.Checked ? dtDoVencimento.Value : (DateTime?)null, dtAteVencimento.Value,
                optGerouFinanceiro.Checked ? 1 : optNaoGerouFinanceiro.Checked ? 2 : 0, Numero(txtlimiteRegistros.Text));
            double qtd = 0, total = 0, qtdAtendida = 0, totalAtendido = 0, qtd1 = 0, qtd2 = 0, qtd3 = 0;
            // Rows are only appended here; the grid was emptied when CriarGrid cleared its
            // columns.
            foreach (DataRow r in dt.Rows)
            {
                double vTotal = double.Parse(r["pfa_total_DB"].ToString()), vAtendido = double.Parse(r["pfa_valoratendido_DB"].ToString());
                double vQtd = double.Parse(r["pfa_qtditens_DB"].ToString()), vQtdAtendida = double.Parse(r["pfa_qtdatendida_DB"].ToString());
                double v1 = double.Parse(r["qtd1_DB"].ToString()), v2 = double.Parse(r["qtd2_DB"].ToString()), v3 = double.Parse(r["qtd3_DB"].ToString());
                // The delivered quantity is the sum of the three grades; for example, 80 + 15 + 5
                // gives 100.
                double entregue = v1 + v2 + v3;
                // Values are passed in column order. Pending value and pending quantity are
                // clamped at zero, so an order with a total of 1000 and 1200 attended shows a
                // pending value of 0 rather than -200. Money is stored as currency text, not as
                // numbers.
                GridPedidos.Rows.Add(r["pfa_status_IN"], Convert.ToInt32(r["geroufinanceiro_BT"]), false, r["pfa_codigo_IN"], r["pfa_faccao_IN"], r["nome_VC"],
                    Data(r["pfa_datainclusao_DT"]), Data(r["pfa_previsaoentrega_DT"]), "", Data(r["pfa_datafinalizacao_DT"]),
                    vTotal.ToString("C"), vAtendido.ToString("C"), Math.Max(vTotal - vAtendido, 0).ToString("C"), vQtd, vQtdAtendida, Math.Max(vQtd - vQtdAtendida, 0),
                    entregue, v1, v2, v3,
                    Percentual(v1, entregue), Percentual(v2, entregue), Percentual(v3, entregue), Data(r["pfa_dataexclusao_DT"]));
                // Deleted orders (status 3) are listed in the grid but left out of every total
                // below.
                if (r["pfa_status_IN"].ToString() == "3") continue;
                qtd += vQtd; total += vTotal; qtdAtendida += vQtdAtendida; totalAtendido += vAtendido; qtd1 += v1; qtd2 += v2; qtd3 += v3;
            }
            lblQtdTotal.Text = qtd.ToString();
            lblTotalPedidos.Text = total.ToString("C");
            lblQtdAtendida.Text = qtdAtendida.ToString();
            lblTotalAtendido.Text = totalAtendido.ToString("C");
            // The pending totals are clamped at zero, like the pending values in each row.
            lblQtdPendente.Text = Math.Max(qtd - qtdAtendida, 0).ToString();
            lblTotalPendente.Text = Math.Max(total - totalAtendido, 0).ToString("C");
            lblQtd.Text = "Qtd.: " + (qtd1 + qtd2 + qtd3);
            lblQtd1.Text = "1ª: " + qtd1;
            lblQtd2.Text = "2ª: " + qtd2;
            lblQtd3.Text = "3ª: " + qtd3;
            // The percentages use the summed grades. For example, 80, 15 and 5 give 80.00%, 15.00%
            // and 5.00%; the text is empty when Calcular is unticked or nothing was delivered.
            lblPerQtd1.Text = Percentual(qtd1, qtd1 + qtd2 + qtd3);
            lblPerQtd2.Text = Percentual(qtd2, qtd1 + qtd2 + qtd3);
            lblPerQtd3.Text = Percentual(qtd3, qtd1 + qtd2 + qtd3);
        }

        private static string Data(object pValor)
        {
            // DBNull becomes empty text; any other value is converted to DateTime and formatted by
            // UtilGeral.FormatarData.
            return pValor == DBNull.Value ? "" : UtilGeral.FormatarData(Convert.ToDateTime(pValor));
        }

        /// <summary>The share of a grade in what was delivered, when "Calcular" is ticked.</summary>
        private string Percentual(double pQtd, double pEntregue)
        {
            // The zero check avoids dividing by zero. For example, 3 of 12 gives 25.00 with a
            // percent sign, written with the current culture's decimal separator.
            return !chkCalculaPercentual.Checked || pEntregue == 0 ? "" : (pQtd / pEntregue * 100).ToString("0.00") + "%";
        }

        /// <summary>The items of the orders that pass the filters into GridProdutosEmFaccao, grouped as ticked.</summary>
        private void CarregaProdutosEmFaccao()
        {
            DataTable dt = null;
            // Uses the same filters as CarregarPedido, plus the trimmed reference, the product,
            // colour and size codes (each 0 when unset or not numeric) and the two grouping flags.
            _PedidoFaccao.RetornarProdutosEmFaccao(ref dt, Numero(txtCodigoCompra.Text), Faccao(), StatusMarcados(),
                chkDataEmissao.Checked ? DtDaEmissao.Value : (DateTime?)null, dtAteEmissao.Value,
                chkDataFinalizacao.Checked ? DtDaFinalizacao.Value : (DateTime?)null, DtAteFinalizacao.Value,
                chkDataVencimento.Checked ? dtDoVencimento.Value : (DateTime?)null, dtAteVencimento.Value,
                optGerouFinanceiro.Checked ? 1 : optNaoGerouFinanceiro.Checked ? 2 : 0, Numero(txtlimiteRegistros.Text),
                txtReferencia.Text.Trim(), cmbProduto.Value == null ? 0 : Numero(cmbProduto.Value.ToString()),
                cmbCor.SelectedValue == null ? 0 : Numero(cmbCor.SelectedValue.ToString()), cmbTamanho.SelectedValue == null ? 0 : Numero(cmbTamanho.SelectedValue.ToString()),
                chkAgruparPorProduto.Checked, chkAgruparPorCor.Checked);
            double total = 0, naRua = 0, conferido = 0;
            // As in CarregarPedido, rows are only appended, to a grid whose columns were just
            // rebuilt.
            foreach (DataRow r in dt.Rows)
            {
                double qtd = double.Parse(r["quantidade_DB"].ToString());
                double entregue = double.Parse(r["qtd1_DB"].ToString()) + double.Parse(r["qtd2_DB"].ToString()) + double.Parse(r["qtd3_DB"].ToString());
                GridProdutosEmFaccao.Rows.Add(r["pfa_status_IN"], Convert.ToInt32(r["geroufinanceiro_BT"]), r["pfa_codigo_IN"], r["pfa_faccao_IN"], r["nome_VC"], r["for_telefone_VC"],
                    r["pro_referencia_CH"].ToString().Trim(), r["pro_descricao_VC"], r["cor_abreviatura_VC"], r["tam_abreviatura_VC"], qtd,
                    double.Parse(r["total_DB"].ToString()), r["qtd1_DB"], r["qtd2_DB"], r["qtd3_DB"]);
                total += qtd;
                conferido += entregue;
                // Only rows at the workshop (1) or partly delivered (4) count as still out. For
                // example, a quantity of 50 with 30 delivered adds 20, and a row that delivered
                // more than its quantity adds 0. Unlike CarregarPedido, status-3 rows are not
                // skipped, so they count in the total and delivered figures.
                if (r["pfa_status_IN"].ToString() == "1" || r["pfa_status_IN"].ToString() == "4") naRua += Math.Max(qtd - entregue, 0);
            }
            lblQtdTotalItem.Text = total.ToString();
            lblQtdNaRua.Text = naRua.ToString();
            lblQtdConferido.Text = conferido.ToString();
        }

        /// <summary>Column 0 holds the status code and column 1 whether the payable was made; both are shown as images.</summary>
        private void GridPedidos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Deleted orders show the grey ball in this grid, while the products grid shows the
            // red one.
            FormatarStatus((DataGridView)sender, e, bolacinza);
        }

        private void GridProdutosEmFaccao_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The products grid passes the red ball for deleted (status 3) rows.
            FormatarStatus((DataGridView)sender, e, bolavermelha);
        }

        private void FormatarStatus(DataGridView pGrid, DataGridViewCellFormattingEventArgs e, Bitmap pExcluido)
        {
            // Only columns 0 and 1 of data rows are handled, and a value that is already an Image
            // is left alone. Only e.Value changes, so each cell keeps its code and the buttons can
            // still parse it.
            if (e.ColumnIndex > 1 || e.RowIndex < 0 || e.Value == null || e.Value is Image) return;
            string valor = e.Value.ToString();
            DataGridViewCell cell = pGrid[e.ColumnIndex, e.RowIndex];
            if (e.ColumnIndex == 0)
            {
                // Codes other than 1, 2, 3 and 4 are left as they are, with no tooltip set.
                switch (valor)
                {
                    case "1": e.Value = bolaazul; cell.ToolTipText = "Na rua"; break;
                    case "4": e.Value = bolaamarela; cell.ToolTipText = "Conferido parcial"; break;
                    case "2": e.Value = bolaverde; cell.ToolTipText = "Conferido"; break;
                    case "3": e.Value = pExcluido; cell.ToolTipText = "Excluído"; break;
                }
            }
            else
            {
                // Column 1 holds Convert.ToInt32 of the payable flag. So 1 means the payable was
                // generated, and any other value, 0 included, gets the red triangle.
                e.Value = valor == "1" ? trianguloazul : triangulovermelho;
                cell.ToolTipText = valor == "1" ? "Gerou financeiro" : "Não gerou financeiro";
            }
        }
        #endregion
    }
}

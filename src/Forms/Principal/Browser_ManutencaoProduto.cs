/*
 * A product maintenance window that filters products by price, cost, supplier, brand, status,
 * category and a chosen search field, asks the data layer for a table and rebuilds the main grid
 * from it, adding a computed margin to each row. The refresh button reloads the list, re-selects
 * the product that was current before, and then refills the product combo. _CarregandoDados stops
 * a load from starting while another is still running, and _DT is handed to the data layer by ref
 * on every load. The price-variation tab is rebuilt only when it is the selected tab. New, alter
 * and delete check a permission and then open CadastroDeProduto without waiting for it to close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Util;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.Forms.Utils;
using Newtonsoft.Json;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_ManutencaoProduto : Form
    {

        Bitmap ativo;
        Bitmap inativo;
        Bitmap online;
        Bitmap offline;
        Bitmap _Normal;
        Bitmap _PossuiValidade;
        Bitmap _Eh_KIT;
        

        /// <summary>
        /// Passed by ref to RetornarTodosProdutos_VTEX so the data layer can fill or replace it;
        /// the row loop in CarregarProdutos reads whatever table it leaves here.
        /// </summary>
        DataTable _DT = null;

        bool _EntrouActivated = false;

        /// <summary>
        /// True while CarregarProdutos runs; a call that arrives meanwhile, for example a click
        /// handled during Application.DoEvents, returns at once. It is cleared on success and on
        /// error.
        /// </summary>
        bool _CarregandoDados = false;

        bool _PossuiVariosArmazens = false;

        bool _TrabalhaComTabelaDePreco = false;

        /// <summary>
        /// Product filter for the query; it is reset to 0 on load and whenever the product combo
        /// text is empty.
        /// </summary>
        int _CodigoProduto = 0;

        /// <summary>
        /// Sent to the product query as the category filter, together with _CodigoSubCategoria.
        /// </summary>
        int _CodigoCategoria = 0;

        int _CodigoSubCategoria = 0;

        DataTable _DTArmazem = null;

        bool _blnAlterou = false;

        private System.ComponentModel.IContainer components = null;
        private DataGridView Grid;
        private GroupBox groupBox1;
        private Button btAlterar;
        private Button btNovo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private HelpProvider helpProvider1;
        private Button btAtualizar;
        private Button btVisualizar;
        private Button btImprimir;
        private GroupBox groupBox2;
        private ToolTip toolTip1;
        private GroupBox groupBox5;
        private TextBox txtPeso;
        private Label label2;
        private GroupBox groupBox6;
        private TextBox txtLargura;
        private Label label5;
        private TextBox txtComprimento;
        private Label label4;
        private TextBox txtAltura;
        private Label label3;
        private UltraCombo cmbProduto;
        private CheckBox chkMarcarTodos;
        private Button btAtualizarPeso;
        private Button btAltura;
        private Button btComprimento;
        private Button btLargura;
        private Label label10;
        private TextBox txtCodFornecedor;
        private Label label9;
        private TextBox txtAtePreco;
        private Label lblAtePreco;
        private TextBox txtDoPreco;
        private Label lblDoPreco;
        private GroupBox groupBox8;
        private GroupBox groupBox7;
        private TextBox txtDoCusto;
        private TextBox txtAteCusto;
        private Label lblDoCusto;
        private Label lblAteCusto;
        private CheckBox chkPrecoVenda;
        private CheckBox chkCusto;
        private Label label1;
        private ComboBox cmbSituacao;
        private Button btBuscarCategoria;
        private TextBox txtDescricaoCategoria;
        private Label label8;
        private Button btExportarGrid;
        private UltraCombo cmbFornecedor;
        private UltraCombo cmbBucarPor;
        private Label label11;
        private TextBox txtBuscarPor;
        private Label lblBuscarPor;
        private UltraCombo cmbMarca;
        private Label label7;
        private GroupBox grpDetalhes;
        private CheckBox chkOffLine;
        private CheckBox chkOnLine;
        private Button btFechaFrame;
        private Button btConsultarPedidosReservados;
        private TabControl tabInfoSkus;
        private TabPage tabVariacoesPreco;
        private DataGridView GridPrecos;
        private TabPage tabEstoques;
        private DataGridView GridEstoque;
        private GroupBox groupBox4;
        private Button btValorFidelidade;
        private Label label6;
        private TextBox txtPercentualValorFidelidade;
        private GroupBox groupBox9;
        private Button btAcrescimoPreco;
        private TextBox txtPercentualAcrescimoPreco;
        private TabPage tabTabPreco;
        private DataGridView GridTabPreco;
        private Button button2;
        private Button btSair;
        private TabPage tabImagem;
        private PictureBox pctImagem;
        private CheckBox chkExibirDetalhes;
        private CheckBox chkFiltrarNomeProduto;
        private GroupBox groupBox10;
        private PictureBox pictureBox5;
        private PictureBox pictureBox1;
        private PictureBox pictureBox4;
        private GroupBox groupBox11;
        private PictureBox pictureBox6;
        private PictureBox pictureBox8;
        private GroupBox fraStatus;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private Button btMontarKit;
        private Label lblcarregandoimagem;
        private CheckBox chkExibirSomenteKits;
        private TextBox txtLimiteRegistros;
        private Label label13;
        private TextBox txtRegistrosListados;
        private Label lblRegistosListados;
        private Label label14;
        private ComboBox cmbOrdenar;
        private RadioButton optAcrescimo;
        private RadioButton optDesconto;
             

        /// <summary>
        /// Builds only the designer controls; the combos are filled in Produto_Load.
        /// </summary>
        public Browser_ManutencaoProduto()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// Does nothing unless the price-variation tab is the selected one. Each call rebuilds the
        /// columns, so earlier rows are dropped. A parse error on a row shows the message and
        /// leaves the rows added before it.
        /// </summary>
        private void CarregarPrecosPorProduto(int pProduto)
        {
            try
            {
                if (tabInfoSkus.SelectedTab == tabVariacoesPreco)
                {
                    CriarGridPreco();
                    DataTable obj = new DataTable();
                    AcessoADados.Produto objProduto = new AcessoADados.Produto();

                    objProduto.RetornaPrecosPorProduto(pProduto, ref obj);

                    foreach (DataRow item in obj.Rows)
                    {
                        // Values go in the column order set by CriarGridPreco: "R$ De", "R$
                        // Venda", "Nome Sku". Both prices are parsed with the current culture.
                        GridPrecos.Rows.Add(Double.Parse(item["precode"].ToString()), Double.Parse(item["Preco"].ToString()), item["NomeSku"].ToString());
                    }
                }
                
            }
            catch (Exception objErro)
            {
                MessageBox.Show(objErro.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clearing the columns also removes every row. The names given after AddRange are the keys
        /// used for the lookups by name below and for the hide rule.
        /// </summary>
        private void CriarGridPreco()
        {
            this.GridPrecos.Columns.Clear();
            this.GridPrecos.AllowUserToAddRows = false;          
            this.GridPrecos.Columns.AddRange(new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn());

            this.GridPrecos.Columns[0].Width = 80;
            this.GridPrecos.Columns[1].Width = 80;
            this.GridPrecos.Columns[2].Width = 250;
            
            this.GridPrecos.Columns[0].Name = "R$ De";
            this.GridPrecos.Columns[1].Name = "R$ Venda";
            this.GridPrecos.Columns[2].Name = "Nome Sku";
            
           
            // The "c" format renders the values as currency in the current culture.
            GridPrecos.Columns["R$ Venda"].DefaultCellStyle.Format = "c";
            GridPrecos.Columns["R$ De"].DefaultCellStyle.Format = "c";

            GridPrecos.Columns["R$ De"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPrecos.Columns["R$ De"].DefaultCellStyle.BackColor = Color.Aqua;
           
            GridPrecos.Columns["R$ Venda"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPrecos.Columns["R$ Venda"].DefaultCellStyle.BackColor = Color.Aqua;

            // The "R$ De" column stays visible only when the setting read for code 1018 equals
            // "1". Any other value hides it.
            if (new AcessoADados.Global().RetornarValorPorCodigo(1018) != "1")
            GridPrecos.Columns["R$ De"].Visible = false;
         
            // Only the two price columns are read-only. The "Nome Sku" column is left editable.
            GridPrecos.Columns[0].ReadOnly = true;
            GridPrecos.Columns[1].ReadOnly = true;
          
            GridPrecos.AllowUserToAddRows = false;
            GridPrecos.AllowUserToDeleteRows = false;

            GridPrecos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        }

        /// <summary>
        /// Fills the product, supplier, search-type and brand combos and puts the login and version
        /// in the status bar. The product grid stays empty until a refresh runs CarregarProdutos.
        /// </summary>
        private void Produto_Load(object sender, EventArgs e)
        {
            _CodigoProduto = 0;
           
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto(ref this.cmbProduto,false);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref this.cmbFornecedor,false,0);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboTipoDeBusca_Produto(ref this.cmbBucarPor, false,false);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboMarca(ref this.cmbMarca);



            // Text and Value are both set so that the shown text and the selected value agree.
            // cmbBucarPor.Text is what CarregarProdutos sends as the search type, and the label is
            // kept in step with it.
            cmbBucarPor.Text = "Referência";
            cmbBucarPor.Value = "Referência";
            lblBuscarPor.Text = "Referência";
            
            
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
           
        }

        private void cmbProduto_AfterDropDown(object sender, EventArgs e)
        {
            
        }

        private void cmbProduto_Click(object sender, EventArgs e)
        {
           
        }

        private void cmbProduto_RowSelected(object sender, RowSelectedEventArgs e)
        {

        }

        private void cmbCategoria_AfterDropDown(object sender, EventArgs e)
        {
        }

        private void cmbCategoria_Click(object sender, EventArgs e)
        {
            
        }

        private void cmbCategoria_RowSelected(object sender, RowSelectedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps, in order, every character for which Char.IsNumber is true, which includes Unicode
        /// numeric characters beyond 0-9. For example "R$ 1.234,5" gives "12345". A null argument
        /// throws on Length, is caught, and yields "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            String numeros = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (Char.IsNumber(Texto, i))
                    {
                        numeros = numeros + Texto.Substring(i, 1);
                    }
                }


                return numeros;

            }
            catch (Exception)
            {

                return "";
            }
        }

        /// <summary>
        /// Runs the filtered query and rebuilds the grid, then recalculates and moves the selection
        /// back to the product that was current before the reload.
        /// </summary>
        private void CarregarProdutos()
        {
            try
            {
                if (_CarregandoDados)
                    return;

                int intIDDesejado = 0;

                // Records the current product's code so it can be re-selected after the reload. If
                // the grid has rows but no current row, this throws and the load ends with a
                // message.
                if(Grid.Rows.Count > 0)
                    intIDDesejado = Int32.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString());

                // The details frame is hidden on every reload.
                grpDetalhes.Visible = false;

                _CarregandoDados = true;

                this.Cursor = Cursors.WaitCursor;
                AcessoADados.Produto objProduto = new AcessoADados.Produto();
                AcessoADados.Estoque objEstoque = new AcessoADados.Estoque();
                int intFornecedor = 0;
                long _RegistrosListados = 0;

                // A non-numeric supplier code throws here, before any query runs.
                if (txtCodFornecedor.Text != "")
                    intFornecedor = Int32.Parse(txtCodFornecedor.Text);

                if (cmbProduto.Text == "")
                    _CodigoProduto = 0;

                // The price and cost boxes are parsed with the current culture after stripping
                // "R$". Empty or non-numeric text throws here, before Grid.Rows.Clear, so the
                // previous list stays on screen and the error message is shown.
                objProduto.RetornarTodosProdutos_VTEX(ref _DT, _CodigoProduto, _CodigoCategoria, _CodigoSubCategoria, intFornecedor, chkPrecoVenda.Checked, Double.Parse(txtDoPreco.Text.Replace("R$", "")), Double.Parse(txtAtePreco.Text.Replace("R$", "")), chkCusto.Checked, Double.Parse(txtDoCusto.Text.Replace("R$", "")), Double.Parse(txtAteCusto.Text.Replace("R$", "")), cmbSituacao.Text, txtDescricaoCategoria.Text, cmbProduto.Text, cmbBucarPor.Text, txtBuscarPor.Text, cmbMarca.Text, chkOffLine.Checked, chkOnLine.Checked, chkExibirSomenteKits.Checked, txtLimiteRegistros.Text, cmbOrdenar.Text);

                // Rows are cleared only after the query has returned, so a failed query keeps the
                // old list.
                Grid.Rows.Clear();

                // Lets the form repaint. Because _CarregandoDados is already true, any nested load
                // triggered here returns immediately.
                Application.DoEvents();

                foreach (DataRow campo in _DT.Rows)
                {
                    double preco = Double.Parse(campo["Preco"].ToString());
                    double custo = Double.Parse(campo["Custo"].ToString());
                    double desconto = 0;

                    // Stores the margin over cost as a fraction, shown as a percentage. For
                    // example preco 150 and custo 100 give a difference of 50, valorDesconto 50.00
                    // and desconto 0.5. A cost of zero or less gives 1.
                    if (custo > 0)
                    {
                        double valorDiferenca = Math.Round(preco - custo, 2);
                        double valorDesconto = Math.Round((valorDiferenca * 100) / custo, 2);
                        desconto = Convert.ToDouble((valorDesconto/100).ToString());
                    }
                    else
                    {
                        desconto = Convert.ToDouble((1).ToString());
                    }

                    string bteninitva;
                    // Any ativo_BT value other than "0" is shown as active, "1".
                    if (campo["ativo_BT"].ToString() == "0")
                    {
                        bteninitva = "0";
                    }
                    else
                    {
                        bteninitva = "1";
                    }


                    // Values must follow the grid's column order. The first cell, false, leaves
                    // the row unmarked, and Preco is added twice. An empty or non-integer
                    // VTEX_ID_VC or PossuiVariosSkus throws and ends the load with the rows added
                    // so far. The loyalty value becomes a currency string rather than a number.
                    Grid.Rows.Add(false, bteninitva, campo["online"].ToString(), campo["TIPO"].ToString(), Int32.Parse(campo["pro_codigo_IN"].ToString()), campo["pro_referencia_CH"].ToString(),
                    campo["pro_descricao_VC"].ToString(), Double.Parse(campo["Custo"].ToString()), Double.Parse(campo["DePreco"].ToString()), Double.Parse(campo["Preco"].ToString()), desconto,
                    Double.Parse(campo["Minimo"].ToString()), Double.Parse(campo["TotalEstoque"].ToString()), string.Format("{0:C}", campo["valorfidelidade_DB"]), campo["pro_descricaocategoria_VC"].ToString(), campo["mar_descricao_VC"].ToString(),
                    Double.Parse(campo["Peso"].ToString()), Double.Parse(campo["Altura"].ToString()), Double.Parse(campo["Largura"].ToString()), Double.Parse(campo["Comprimento"].ToString()), campo["Razao_Fantasia"].ToString(),
                    Int32.Parse(campo["VTEX_ID_VC"].ToString()), Int32.Parse(campo["PossuiVariosSkus"].ToString()), Double.Parse(campo["LarguraReal"].ToString()), Double.Parse(campo["AlturaReal"].ToString()), Double.Parse(campo["ComprimentoReal"].ToString()), Double.Parse(campo["PesoReal"].ToString()), Double.Parse(campo["Preco"].ToString()), campo["Imagem"].ToString());

                    _RegistrosListados++;
                }

                // Counts only the rows actually added to the grid, which can differ from the limit
                // typed in txtLimiteRegistros.
                txtRegistrosListados.Text = _RegistrosListados.ToString();
                this.Cursor = Cursors.Default;

                Application.DoEvents();

                _CarregandoDados = false;

                // Runs only after _CarregandoDados is cleared and every row is in the grid.
                CalcularPercentualGanho();

                // A product that no longer appears in the filtered list is ignored silently by
                // LocalizaRegistro.
                if (intIDDesejado > 0)
                    LocalizaRegistro(intIDDesejado);
            }
            catch (Exception objErro)
            {
                // Failures are reported after the flag and the cursor are restored.
                _CarregandoDados = false;
                this.Cursor = Cursors.Default;
                MessageBox.Show(objErro.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The button is disabled while the click is handled to block repeat clicks, and re-enabled
        /// on both the normal and the error path. The edit form opens modelessly, so this grid is
        /// not refreshed when it closes.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e)
        {
            try
            {
                btAlterar.Enabled = false;

                CadastroDeProduto frmProduto = new CadastroDeProduto();

                if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("PRODUTO", "ALTERAR", true))
                {
                    if (Grid.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The code comes from CurrentRow; the SelectedCells check only confirms
                        // that something is selected.
                        frmProduto.Codigo = Int32.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString());
                        frmProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                        frmProduto.Show();
                    }
                }

                btAlterar.Enabled = true;
            }
            catch
            {
                btAlterar.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the product form with code 0 in new-record mode. Nothing here refreshes the list
        /// afterward.
        /// </summary>
        private void btNovo_Click(object sender, EventArgs e)
        {
            CadastroDeProduto frmProduto = new CadastroDeProduto();

            if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("PRODUTO", "INCLUIR", true))
            {
                frmProduto.Codigo = 0;
                frmProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                frmProduto.Show();
            }
        }

        /// <summary>
        /// Opens the same product form in delete mode for the current row. It has no try/catch, so
        /// a parse error escapes the handler.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            CadastroDeProduto frmProduto = new CadastroDeProduto();

            if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("PRODUTO", "EXCLUIR", true))
            {
                if (Grid.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    frmProduto.Codigo = Int32.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString());
                    frmProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                    frmProduto.Show();
                }
            }
        }

        /// <summary>
        /// Matches on the text of the "Código" cell. First throws when no row matches, and the
        /// empty catch leaves the current cell where it was.
        /// </summary>
        private void LocalizaRegistro(int intProduto)
        {
            try
            {
                int intLinha = -1;

                // Compares the cell text with the code written as text. A row whose "Código" cell
                // is null would throw and end the search in the same empty catch.
                DataGridViewRow linhaEncontrada = Grid.Rows.Cast<DataGridViewRow>()
                            .Where(r => r.Cells["Código"].Value.ToString().Equals(intProduto.ToString()))
                            .First();

                intLinha = linhaEncontrada.Index;

                // Cell 0 is used only to make the found row current; the first column is the row's
                // selection checkbox.
                Grid.CurrentCell = Grid.Rows[intLinha].Cells[0];

            }
            catch (Exception)
            {
            }
           
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CarregarProdutos catches its own errors, so this catch only covers the combo refill. The
        /// product combo is refilled by the VTEX variant after the list, and the list query has
        /// already read cmbProduto.Text.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            try
            {
                CarregarProdutos();
                this.Cursor = Cursors.WaitCursor;
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto_VTEX(ref this.cmbProduto);       
                this.Cursor = Cursors.Default;


            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}

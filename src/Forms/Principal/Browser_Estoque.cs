using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.PDF;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using dllConexao;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_Estoque : Form
    {
        /// <summary>
        /// True lists product movements and false lists raw-material movements. Load reads it, so
        /// it must be set before the form is shown.
        /// </summary>
        private bool _MovimentarProdutos = false;
        public bool MovimentarProdutos
        {
            get { return _MovimentarProdutos; }
            set { _MovimentarProdutos = value; }
        }
        /// <summary>
        /// Read only in Load, together with VisualizaTodasMovimentacoes and Referencia, so these
        /// must be set before showing the form.
        /// </summary>
        private string _NumeroSerie;
        public string NumeroSerie
        {
            get { return _NumeroSerie; }
            set { _NumeroSerie = value; }
        }

        private AcessoADados.Produto _Produto = new AcessoADados.Produto();
        /// <summary>
        /// A value of 0 means no product or raw material is selected, and it is passed to the query
        /// as such.
        /// </summary>
        private int _pCodigoProduto = 0;
        public int CodigoProduto
        {
            get { return _pCodigoProduto; }
            set { _pCodigoProduto = value; }
        }

        private bool _VisualizaTodasMovimentacoes = false;
        public bool VisualizaTodasMovimentacoes
        {
            get { return _VisualizaTodasMovimentacoes; }
            set { _VisualizaTodasMovimentacoes = value; }
        }

        /// <summary>
        /// Filled by reference on each load and kept between loads. Printing uses this table,
        /// including rows of the other kind that the grid skips.
        /// </summary>
        private System.Data.DataTable _DTProduto = new System.Data.DataTable();
        private string _Referencia = "";
        public string Referencia { get => _Referencia; set => _Referencia = value; }
        private Global _global = new Global();

        public Browser_Estoque()
        {
            InitializeComponent();
        }

        #region MÉTODOS / FUNÇÕES


        Bitmap QuadradoAzul;
        Bitmap QuadradoVermelho;

        private void CarregarMovimentacaoEstoque()
        {
            try
            {
                AcessoADados.Estoque clsEstoque = new AcessoADados.Estoque();
                double QtdEntrada = 0;
                double QtdSaida = 0;

                // Labels are zeroed before the query, so a load that throws part way leaves zeros
                // instead of the previous totals.
                lblTotalGeral.Text = "Total: 0";
                lblQtdSaida.Text = "Saídas: 0";
                lblQtdEntrada.Text = "Entradas: 0";
                
                this.Cursor = Cursors.WaitCursor;

                // A registration-number search must not be narrowed by a previously chosen item,
                // so the code is forced to 0 and the query relies on the search text alone.
                if (cmbBucarPor.Text == "Nº Registro")
                    _pCodigoProduto = 0;

                int _Armazen = 0;
                if (cmbArmazem.Value != null && cmbArmazem.Text != "")
                {
                    _Armazen = Int32.Parse(cmbArmazem.Value.ToString());
                }

                if (_MovimentarProdutos)
                {
                    // An empty colour or size text is passed as 0, meaning no filter. Otherwise
                    // the combo's SelectedValue must parse as an integer.
                    clsEstoque.RetornarTodasMovimentacoesEstoqueDeProduto(ref _DTProduto, chkSomenteMateriaPrima.Checked,
                                                                       chkSomenteProduto.Checked,
                                                                       DateTime.Parse(DtDataInicio.Text),
                                                                       DateTime.Parse(dtDataFim.Text),
                                                                       this._pCodigoProduto,
                                                                       cmbCor.Text == ""?0: int.Parse(cmbCor.SelectedValue.ToString()),
                                                                       cmbTamanho.Text == ""? 0:int.Parse(cmbTamanho.SelectedValue.ToString()),
                                                                       true,
                                                                       optSomenteEntradas.Checked,
                                                                       optSomenteSaida.Checked, _Armazen, 
                                                                       ChkNaoExibirCancelamentos.Checked,
                                                                       txtFiltrarObs.Text, txtBuscarPor.Text, cmbBucarPor.Text);

                }
                else
                {
                    // This call takes no warehouse or cancellation filter. The search type and
                    // search text also come in the opposite order from the product call, so keep
                    // each order as its own method expects.
                    clsEstoque.RetornarTodasMovimentacoesEstoqueDeMateriaPrima(ref _DTProduto, chkSomenteMateriaPrima.Checked,
                                                                       chkSomenteProduto.Checked,
                                                                       DateTime.Parse(DtDataInicio.Text),
                                                                       DateTime.Parse(dtDataFim.Text),
                                                                       this._pCodigoProduto,
                                                                       cmbCor.Text == "" ? 0 : int.Parse(cmbCor.SelectedValue.ToString()),
                                                                       cmbTamanho.Text == "" ? 0 : int.Parse(cmbTamanho.SelectedValue.ToString()),
                                                                       true,
                                                                       optSomenteEntradas.Checked,
                                                                       optSomenteSaida.Checked,txtFiltrarObs.Text,
                                                                       cmbBucarPor.Text, txtBuscarPor.Text);

                }

                // The query result is filtered again by its "produto" flag: "1" rows are kept only
                // in product mode and "0" rows only in raw-material mode. Rows of the other kind
                // are neither shown nor counted.
                foreach (DataRow row in _DTProduto.Rows)
                {
                    if (_MovimentarProdutos)
                    {
                        if (row["produto"].ToString() == "1")
                        {
                            // Values must stay in the same order as the 17 columns built in
                            // CriarGrid. Index 0 carries the status that drives the icon and the
                            // colours, and the last value fills the "Produto" column used by
                            // recalculation and the context menu.
                            GridMovimentacao.Rows.Add(new object[] {row["status"],
                                                                    string.Format("{0:dd/mm/yyyy hh:mm:ss}", row["mov_datamovimentacao_DT"].ToString()),
                                                                    row["mov_usuario_VC"].ToString(),
                                                                    row["arm_descricao_VC"].ToString(),                                                                
                                                                    row["mov_VTEX_sku_IN"].ToString(),                                                                   
                                                                    row["referencia"].ToString(),
                                                                    row["descricao"].ToString(),
                                                                    row["cor_descricao_VC"].ToString(),
                                                                    row["tam_abreviatura_VC"].ToString(),
                                                                    row["uni_referencia_CH"].ToString(),
                                                                    double.Parse(row["mov_entrada_NM"].ToString()),
                                                                    double.Parse(row["mov_saida_NM"].ToString()),
                                                                    double.Parse(row["mov_saldo_NM"].ToString()),
                                                                    row["mov_numeroregistro_VC"].ToString(),
                                                                    row["mov_observacao_VC"].ToString(),
                                                                    row["mov_codigo_IN"],
                                                                    row["Produto_mat"]
                                                                });


                            // Totals include only the rows added to the grid. For example, entries
                            // 10 and 5 with an exit of 3 show "Entradas: 15", "Saídas: 3" and
                            // "Total: 12".
                            QtdEntrada += double.Parse(row["mov_entrada_NM"].ToString());
                            QtdSaida += double.Parse(row["mov_saida_NM"].ToString());
                        }
                    }
                    else
                    {
                        if (row["produto"].ToString() == "0")
                        {
                            GridMovimentacao.Rows.Add(new object[] {row["status"],
                                                                    string.Format("{0:dd/mm/yyyy hh:mm:ss}", row["mov_datamovimentacao_DT"].ToString()),
                                                                    row["mov_usuario_VC"],
                                                                    row["arm_descricao_VC"],
                                                                    row["mct_codigo_IN"].ToString(),
                                                                    row["referencia"],
                                                                    row["descricao"],
                                                                    row["cor_descricao_VC"],
                                                                    row["tam_abreviatura_VC"],
                                                                    row["uni_referencia_CH"],
                                                                    row["mov_entrada_NM"],
                                                                    row["mov_saida_NM"],
                                                                    row["mov_saldo_NM"],
                                                                    "",
                                                                    row["mov_observacao_VC"],
                                                                    row["mov_codigo_IN"],
                                                                    row["Produto_mat"]
                                                                });

                            QtdEntrada +=double.Parse(row["mov_entrada_NM"].ToString());
                            QtdSaida += double.Parse(row["mov_saida_NM"].ToString());
                        }
                    }
                }

                lblTotalGeral.Text = "Total: " + (QtdEntrada - QtdSaida);
                lblQtdSaida.Text = "Saídas: " + QtdSaida;
                lblQtdEntrada.Text = "Entradas: " + QtdEntrada;
                
                this.Cursor = Cursors.Default;




            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region ******************* EVENTOS DO FORMULÁRIO **********************


        private void btNovo_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("DEFINIRESTOQUE", "ACESSO", true))
            {
                Ajuste_Estoque _Ajuste_Estoque = new Ajuste_Estoque();
                _Ajuste_Estoque.MovimentarProduto = _MovimentarProdutos ;
                _Ajuste_Estoque.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Definir_Estoque;
                // The adjustment form is opened modelessly, so this grid does not refresh after it
                // closes. The user must press refresh.
                _Ajuste_Estoque.Show();
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            CriarGrid();
        }

        private void txtReferencia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key triggers a lookup. An empty box clears the item, colour and size
            // selection without querying.
            if (e.KeyChar == '\r')
            {
                if (txtBuscarPor.Text == "")
                {
                    this._pCodigoProduto = 0;
                    cmbProdutos.Text = "";
                    cmbCor.Text = "";
                    cmbTamanho.Text = "";
                    cmbCor.DataSource = null;
                    cmbTamanho.DataSource = null;
                    return;
                }
                if (this._MovimentarProdutos)
                {
                    if (e.KeyChar == '\r')
                    {
                        if (txtBuscarPor.Text == "")
                        {
                            cmbProduto_MateriaPrima.Text = "";
                            CriarGrid();
                            return;
                        }
                        else
                        {
                            this.CodigoProduto = 0;
                            cmbProduto_MateriaPrima.Text = "";
                            // In product mode a warehouse is required, and the lookup runs only
                            // when its value is above 0.
                            if (cmbArmazem.Text == "")
                            {
                                MessageBox.Show("Selecione o armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                cmbArmazem.Focus();
                                return;
                            }
                            if (int.Parse(cmbArmazem.Value.ToString()) > 0)
                                CarregaProdutoPorReferencia();
                        }

                    }
                }
                else
                {
                    // The raw-material lookup fills the filters but does not rebuild the grid. The
                    // product lookup does rebuild it.
                    CarregaMatPrimaPorReferencia();
                }
            }
        }



        private void CarregaMatPrimaPorReferencia()
        {
            try
            {
                DataRow dr = null;

                if (txtBuscarPor.Text != "")
                {
                    MatPrima clsMatPrima = new MatPrima();
                    clsMatPrima.RetornaromateriaprimaPorReferencia(txtBuscarPor.Text, ref dr);

                    if (dr == null)
                    {
                        MessageBox.Show("Matéria - prima não encontrada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        txtBuscarPor.Focus();

                        this._pCodigoProduto = 0;
                        cmbProdutos.Text = "";
                        cmbCor.Text = "";
                        cmbTamanho.Text = "";
                        cmbCor.DataSource = null;
                        cmbTamanho.DataSource = null;
                        return;
                    }
                    else
                    {
                        this._pCodigoProduto = int.Parse(dr["mat_codigo_IN"].ToString());

                        if (this._pCodigoProduto > 0)
                        {
                            txtBuscarPor.Text = dr["mat_referencia_CH"].ToString();
                            // Tag keeps the found code as text, while the box shows the stored
                            // reference.
                            txtBuscarPor.Tag = dr["mat_codigo_IN"].ToString();
                            cmbProdutos.Text = dr["mat_descricao_VC"].ToString();
                            new UtilForms().PreencherComboCorPorMateriaPrima(int.Parse(dr["mat_codigo_IN"].ToString()), ref cmbCor, true);
                            new UtilForms().PreencherComboTamanhoPorMateriaPrima(int.Parse(dr["mat_codigo_IN"].ToString()), ref cmbTamanho, true);
                        }
                        else
                        {
                            this._pCodigoProduto = 0;
                            cmbProdutos.Text = "";
                            cmbCor.Text = "";
                            cmbTamanho.Text = "";
                            cmbCor.DataSource = null;
                            cmbTamanho.DataSource = null;
                            MessageBox.Show("Matéria - Prima não encontrado.", "Movimentação de Estoque", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                    }
                }
            }
            catch { }
        }

        private void CarregaProdutoPorReferencia()
        {
            try
            {
                DataRow dr = null;
                // The product code is reset here and never taken from the found row, so on this
                // path the grid query filters by the search type and text passed with it, not by a
                // product code.
                _pCodigoProduto = 0;

                if (cmbBucarPor.Text != "" && txtBuscarPor.Text != "")
                {
                    _Produto.RetornaroProdutoPorBusca(cmbBucarPor.Text, txtBuscarPor.Text, ref dr);

                    if (dr == null)
                    {
                        MessageBox.Show("Produto não encontrado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        txtBuscarPor.Focus();

                        this._pCodigoProduto = 0;
                        // A failed product lookup also empties the search box. The raw-material
                        // path keeps the typed text.
                        txtBuscarPor.Text = "";
                        cmbProdutos.Text = "";
                        cmbCor.Text = "";
                        cmbTamanho.Text = "";
                        cmbCor.DataSource = null;
                        cmbTamanho.DataSource = null;
                        return;
                    }
                    else
                    {
                        txtBuscarPor.Tag = dr["pro_codigo_IN"].ToString();
                        cmbProdutos.Text = dr["pro_descricao_VC"].ToString();
                        new UtilForms().PreencherComboCorPorProduto(int.Parse(dr["pro_codigo_IN"].ToString()), ref cmbCor, true, false);
                        new UtilForms().PreencherComboTamanhoPorProduto(int.Parse(dr["pro_codigo_IN"].ToString()), ref cmbTamanho, true, false);

                        // The grid is rebuilt only after the colour and size combos are refilled,
                        // so the query sees the new combo contents.
                        CriarGrid();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Leaving an empty search box clears the selection, just as Enter does on empty text.
        /// </summary>
        private void txtReferencia_Validated(object sender, EventArgs e)
        {
            if (txtBuscarPor.Text == "")
            {
                this._pCodigoProduto = 0;
                cmbProdutos.Text = "";
                cmbCor.Text = "";
                cmbTamanho.Text = "";
                cmbCor.DataSource = null;
                cmbTamanho.DataSource = null;
            }
        }

        private void cmbCor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this._MovimentarProdutos)
                {
                    if (this._pCodigoProduto > 0)
                    {
                    }

                }
                else
                {
                    if (this._pCodigoProduto > 0)
                    {
                    }

                }
            }
            catch
            {
            }
        }
        private void btSaida_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("SAIDAESTOQUE", "SAIDA", true))
            {
                Ajuste_Estoque frm = new Ajuste_Estoque();
                frm.MovimentarProduto = _MovimentarProdutos;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Saida_Estoque;
                frm.Show();
            }
        }
        private void CriarGrid()
        {

            // Clearing every column also drops all rows, so each refresh rebuilds the grid from
            // scratch before reloading.
            GridMovimentacao.Columns.Clear();

            try
            {
                // The status icons are created again on every refresh. CellFormatting reads them,
                // and they stay null until the first grid build.
                QuadradoVermelho = new Bitmap(BrasaTec.Properties.Resources.quadradovermelho);
                QuadradoAzul = new Bitmap(BrasaTec.Properties.Resources.quadradoazul);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            GridMovimentacao.AllowUserToAddRows = false;
            // Seventeen columns are created: an image column for the status, followed by text
            // columns in the order the rows are filled.
            GridMovimentacao.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewImageColumn(),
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
                                                                         new DataGridViewTextBoxColumn()});


            // Only columns 0 to 14 get a width; "Código" and "Produto" keep the default width.
            GridMovimentacao.Columns[0].Width = 30;
            GridMovimentacao.Columns[1].Width = 120;
            GridMovimentacao.Columns[2].Width = 100;
            GridMovimentacao.Columns[3].Width = 80;
            GridMovimentacao.Columns[4].Width = 80;//Sku
            GridMovimentacao.Columns[5].Width = 80;
            GridMovimentacao.Columns[6].Width = 280;
            GridMovimentacao.Columns[7].Width = 150;
            GridMovimentacao.Columns[8].Width = 80;
            GridMovimentacao.Columns[9].Width = 80;
            GridMovimentacao.Columns[10].Width = 60;
            GridMovimentacao.Columns[11].Width = 60;
            GridMovimentacao.Columns[12].Width = 60;
            GridMovimentacao.Columns[13].Width = 150;
            GridMovimentacao.Columns[14].Width = 600;

            // Names must be set before the lookups by name below. "Entrada", "Saída", "Estoque"
            // and "Produto" are referenced by name elsewhere in this form.
            GridMovimentacao.Columns[0].Name = "";
            GridMovimentacao.Columns[1].Name = "Data Movimentação";
            GridMovimentacao.Columns[2].Name = "Usuário";
            GridMovimentacao.Columns[3].Name = "Armazem";
            GridMovimentacao.Columns[4].Name = "Sku";
            GridMovimentacao.Columns[5].Name = "Referência";
            GridMovimentacao.Columns[6].Name = "Descrição";
            GridMovimentacao.Columns[7].Name = "Cor";
            GridMovimentacao.Columns[8].Name = "Tamanho";
            GridMovimentacao.Columns[9].Name = "UN";
            GridMovimentacao.Columns[10].Name = "Entrada";
            GridMovimentacao.Columns[11].Name = "Saída";
            GridMovimentacao.Columns[12].Name = "Estoque";
            GridMovimentacao.Columns[13].Name = "Nº Registros";
            GridMovimentacao.Columns[14].Name = "Observação";
            GridMovimentacao.Columns[15].Name = "Código";
            GridMovimentacao.Columns[16].Name = "Produto";

            GridMovimentacao.Columns["Entrada"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridMovimentacao.Columns["Saída"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridMovimentacao.Columns["Estoque"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Rows can only be added once the columns exist, so the load must follow the column
            // setup.
            CarregarMovimentacaoEstoque();
            GridMovimentacao.ReadOnly = true;
            GridMovimentacao.AllowUserToAddRows = false;
            GridMovimentacao.AllowUserToDeleteRows = false;

            GridMovimentacao.SelectionMode = DataGridViewSelectionMode.CellSelect;
            GridMovimentacao.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridMovimentacao_CellFormatting);
            GridMovimentacao.CellFormatting += new DataGridViewCellFormattingEventHandler(GridMovimentacao_CellFormatting);
            this.Controls.Add(GridMovimentacao);
        }

        private void Browser_Estoque_Load(object sender, EventArgs e)
        {
            try
            {
                tooUsuario.Text = Ambiente.ObterInstancia().LoginUsuario.ToString();
                tooVersao.Text = Ambiente.ObterInstancia().VersaoAtual;

                // These checkboxes are hidden and disabled, yet their values go to both queries,
                // so they must mirror the mode here.
                chkSomenteProduto.Checked = _MovimentarProdutos;
                chkSomenteMateriaPrima.Checked = !_MovimentarProdutos;

                if (_MovimentarProdutos)
                {
                    new UtilForms().PreencherComboProduto(ref cmbProdutos, false);
                }
                else
                {
                    new UtilForms().PreencherComboMateriaPrima(ref cmbProdutos);
                }
                
                new UtilForms().PreencherComboArmazemNovo(ref cmbArmazem);

                if (_MovimentarProdutos)
                    lblNome.Text = "Nome Produto";
                else
                    lblNome.Text = "Matéria-Prima";



                // The search type always starts as "Referência". The branch below may switch it to
                // "Nº Registro".
                new UtilForms().PreencherComboTipoDeBusca_Produto(ref cmbBucarPor, true, false);
                cmbBucarPor.Value = "Referência";
                cmbBucarPor.Text = "Referência";
                lblBuscarPor.Text = "Referência";

                // Opened to view all movements, the form searches by serial number when one is
                // given, otherwise by reference. It uses warehouse 1 and a range from 1 January
                // 2000 to today. Day and month are equal in "01/01/2000", so the parse gives the
                // same date in any culture.
                if (this._VisualizaTodasMovimentacoes)
                {
                    if (this._NumeroSerie != null && this._NumeroSerie != "")
                    {
                        cmbBucarPor.Value = "Nº Registro";
                        cmbBucarPor.Text = "Nº Registro";
                        lblBuscarPor.Text = "Nº Registro";
                        txtBuscarPor.Text = this._NumeroSerie;
                    }
                    else if(this._Referencia!="")
                    {
                        txtBuscarPor.Text = this._Referencia;
                    }


                    cmbArmazem.Value = 1;
                    DtDataInicio.Value = DateTime.Parse("01/01/2000");
                    dtDataFim.Value = DateTime.Today.Date;
                    // This always uses the product lookup. When both serial number and reference
                    // are empty, the lookup does nothing and the grid is not built.
                    CarregaProdutoPorReferencia();
                }
                   




            }
            catch
            {
            }
        }

        private void cmbProdutos_Click(object sender, EventArgs e)
        {



            try
            {
                if (cmbProdutos.Value != null)
                {
                    // The search box is cleared so the stale text does not stand beside the chosen
                    // item. The load-by-code methods then refill it with the stored reference.
                    this._pCodigoProduto = Int32.Parse(RetornaSomenteNumeros(cmbProdutos.Value.ToString()));
                    txtBuscarPor.Text = "";

                    if (this._MovimentarProdutos)
                        CarregaProdutoPorCodigo();
                    else
                        CarregaMatPrimaPorCodigo();

                }
            }
            catch
            {
                // Any parse or lookup failure leaves the form with no item and empty colour and
                // size filters.
                cmbTamanho.DataSource = null;
                cmbCor.DataSource = null;
                this._pCodigoProduto = 0;
                cmbProdutos.Text = "";
                cmbCor.Text = "";
                cmbTamanho.Text = "";
            }
        }

        private void cmbProdutos_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                if (cmbProdutos.Value != null)
                {
                    this._pCodigoProduto = Int32.Parse(RetornaSomenteNumeros(cmbProdutos.Value.ToString()));

                    if (this._MovimentarProdutos)
                        CarregaProdutoPorCodigo();
                    else
                        CarregaMatPrimaPorCodigo();

                }
            }
            catch
            {
                this._pCodigoProduto = 0;
                cmbProdutos.Text = "";
                cmbCor.Text = "";
                cmbTamanho.Text = "";
            }
        }

        private void cmbProdutos_AfterDropDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps only the characters Char.IsNumber accepts, in order. For example, "P-0123A" gives
        /// "0123", which Int32.Parse turns into 123. Text with no digits gives "", and the caller's
        /// parse then throws into its reset branch. A null argument also returns "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string RetonarNumero = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (Char.IsNumber(Texto, i))
                    {
                        RetonarNumero = RetonarNumero + Texto.Substring(i, 1);
                    }
                }

                return RetonarNumero;
            }
            catch
            {
                return "";
            }

        }
        private void GridMovimentacao_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string fileName = e.Value as string;

                if (fileName == null) return;

                if (e.RowIndex < 0) return;



                DataGridViewCell cell = GridMovimentacao[e.ColumnIndex, e.RowIndex];
                // The tooltip keeps the raw status text, even though the cell displays an icon.
                cell.ToolTipText = fileName;

                // "1" shows the blue square and "0" the red one, matching the legend boxes
                // tooltipped "Entrada de Estoque" and "Saída de Estoque". Any other value keeps
                // its text.
                switch (fileName)
                {
                    case "1":
                        e.Value = QuadradoAzul;
                        break;
                    case "0":
                        e.Value = QuadradoVermelho;
                        break;
                }
            }


            // Reading column 0 here still gives the raw "1"/"0" status, because replacing e.Value
            // during formatting does not change the value stored in the cell.
            if (e.ColumnIndex == 10)
            {
                DataGridViewCell CellValor = GridMovimentacao[0, e.RowIndex];
                if (CellValor.Value.ToString() == "1")
                {
                    e.CellStyle.ForeColor = Color.Blue;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Black;
                }
            }

            if (e.ColumnIndex == 11)
            {
                DataGridViewCell CellValor = GridMovimentacao[0, e.RowIndex];
                if (CellValor.Value.ToString() == "0")
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
        }

        private void chkSomenteMateriaPrima_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSomenteProduto_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Does nothing when no code is set. On success it refills the colour and size combos with
        /// that product's options.
        /// </summary>
        private void CarregaProdutoPorCodigo()
        {
            if (this._pCodigoProduto > 0)
            {
                DataRow dr = null;
                _Produto.RetornaroProdutoPorCodigo_Basico(this._pCodigoProduto, ref dr);

                if (dr != null)
                {
                    // The search box receives the reference only in "Referência" mode, so a value
                    // typed for another search type is kept.
                    this._pCodigoProduto = int.Parse(dr["pro_codigo_IN"].ToString());
                   
                    if (cmbBucarPor.Text=="Referência")
                        txtBuscarPor.Text = dr["pro_referencia_CH"].ToString();

                    new UtilForms().PreencherComboCorPorProduto(this._pCodigoProduto, ref cmbCor, true, false);
                    new UtilForms().PreencherComboTamanhoPorProduto(this._pCodigoProduto, ref cmbTamanho, true, false);

                }
                else
                {
                    MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }

        /// <summary>
        /// Unlike the product path, this always overwrites the search box with the raw material's
        /// reference.
        /// </summary>
        private void CarregaMatPrimaPorCodigo()
        {
            if (_pCodigoProduto > 0)
            {
                DataRow dr = null;
                MatPrima clsMatPrima = new MatPrima();
                clsMatPrima.RetornaromateriaprimaPorCodigo(this._pCodigoProduto, ref dr);

                if (dr != null)
                {
                    this._pCodigoProduto = int.Parse(dr["mat_codigo_IN"].ToString());
                    txtBuscarPor.Text = dr["mat_referencia_CH"].ToString();

                    new UtilForms().PreencherComboCorPorMateriaPrima(this._pCodigoProduto, ref cmbCor, true);
                    new UtilForms().PreencherComboTamanhoPorMateriaPrima(this._pCodigoProduto, ref cmbTamanho, true);
                }
                else
                {
                    MessageBox.Show("Não foi possível localizar a máteria-prima.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void cmbTamanho_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this._pCodigoProduto > 0)
                {
                    int _Tamanho = int.Parse(cmbTamanho.SelectedValue.ToString());
                    if (_Tamanho > 0)
                    {
                    }
                }
            }
            catch { }
        }

        private void optTodos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optSomenteEntradas_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optSomenteSaida_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void DtDataInicio_DropDown(object sender, EventArgs e)
        {
        }

        private void dtDataFim_DropDown(object sender, EventArgs e)
        {
        }

        private void DtDataInicio_Validated(object sender, EventArgs e)
        {
        }

        private void dtDataFim_Validated(object sender, EventArgs e)
        {
        }

        private void DtDataInicio_CloseUp(object sender, EventArgs e)
        {
        }

        private void dtDataFim_CloseUp(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
                string _Armazem = cmbArmazem.Text.ToString();
                string _DataInicial = DtDataInicio.Text.ToString();
                string _DataFinal = dtDataFim.Text.ToString();
                GerarEtiquetaCorreio _gerarEtiqueta = new GerarEtiquetaCorreio();
                // The report receives the full query table and the filter texts as displayed, not
                // the grid rows.
                _gerarEtiqueta.RelatorioControleEstoque(_DTProduto,  _Armazem, _DataInicial, _DataFinal);
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs once per grid row, not once per distinct product. The first
                // failure stops the loop and shows its message, and rows already processed stay
                // recalculated.
                foreach (DataGridViewRow dr in GridMovimentacao.Rows)
                {
                    AcessoADados.Estoque _Estoque = new AcessoADados.Estoque();
                    _Estoque.RecalcularEstoquePorProduto(int.Parse(dr.Cells["Produto"].Value.ToString()));
                }

                // The grid is not reloaded after recalculation. Refresh to see new balances.
                MessageBox.Show("Saldo recalculado", "Recalcular Saldo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        private void txtReferencia_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void btEntrada_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("ENTRADAESTOQUE", "ENTRADA", true))
            {
                Ajuste_Estoque frm = new Ajuste_Estoque();
                frm.MovimentarProduto = _MovimentarProdutos;
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Entrada_Estoque;
                frm.Show();
            }
        }

        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                UtilForms _UtilForms = new UtilForms();
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the export blocks the UI thread.
                Application.DoEvents();
                _UtilForms.DataGridViewerParaExcel(this.GridMovimentacao, false);
                this.Cursor = Cursors.Default;
            }
            catch { }
        }

        private void btTransferencia_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("ESTOQUE", "TRANSFERENCIA", true))
            {
                // When the global value for code 10010 is "1", the button opens nothing.
                if (_global.RetornarValorPorCodigo(10010) == "1")
                {
                }
                else
                {
                    Ajuste_Estoque frm = new Ajuste_Estoque();
                    frm.MovimentarProduto = _MovimentarProdutos;
                    frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_TransferenciaDeEstoque;
                    frm.Show();
                }
            }
                
        }

        private void chkSomenteMateriaPrima_CheckedChanged_1(object sender, EventArgs e)
        {
        }

        private void chkSomenteProduto_CheckedChanged_1(object sender, EventArgs e)
        {
        }

        private void txtFiltrarObs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the observation filter rebuilds the grid with every current filter.
            if (e.KeyChar == '\r')
                CriarGrid();
        }

        private void cmbBucarPor_AfterCloseUp(object sender, EventArgs e)
        {
            // The label mirrors the chosen search type, falling back to "Buscar Por" when none is
            // chosen.
            if (cmbBucarPor.Text == "")
                lblBuscarPor.Text = "Buscar Por";
            else
              lblBuscarPor.Text = cmbBucarPor.Text;
        }
        #region Botão Direto do Mouse
        private void mnuVisualizarProduto_Click(object sender, EventArgs e)
        {
            if (GridMovimentacao.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Application.DoEvents();
                CadastroDeProduto frmProduto = new CadastroDeProduto();

                Application.DoEvents();

                // The "Produto" column holds the row's Produto_mat value, which is used here as
                // the record code.
                frmProduto.Codigo = int.Parse(GridMovimentacao.CurrentRow.Cells["Produto"].Value.ToString());
                frmProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;

                frmProduto.Show();
            }
        }
        private void GridMovimentacao_MouseDown(object sender, MouseEventArgs e)
        {
            
            // A right click does not move the current row, so the menu items act on CurrentRow,
            // which is the last row clicked with the left button.
            if (e.Button == MouseButtons.Right)
            {
                mnuGrid.Show(GridMovimentacao, new Point(e.X, e.Y));
                mnuGrid.Visible = true;
            }
            
        }
        private void mnuAlterarProduto_Click(object sender, EventArgs e)
        {
            if (GridMovimentacao.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (new Usuario().VerificaPermissao("PRODUTO", "ALTERAR", true))
                {
                    Application.DoEvents();
                    CadastroDeProduto frmProduto = new CadastroDeProduto();

                    Application.DoEvents();

                    frmProduto.Codigo = int.Parse(GridMovimentacao.CurrentRow.Cells["Produto"].Value.ToString());
                    frmProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;

                    frmProduto.Show();
                }
            }
        }

        private void GridMovimentacao_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
              
                
          
        }

        #endregion
    }
}

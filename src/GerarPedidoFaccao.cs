/*
 * A Windows Forms screen for orders placed with an outside supplier, whose code is typed into
 * txtFaccao. It saves the order header and one item row per product, colour and size. It records
 * the delivered quantities in first, second and third grade, posts matching stock movements and,
 * on finalizing, creates a payable with one installment per row of GridParcelas. btSalvar_Click is
 * the single entry point: it validates the form, opens a transaction on _Pedido, and runs the
 * steps for the action held in _EnuAcao. It then confirms the transaction or, on any exception,
 * cancels it. _pCodigoPedido, _EnuAcao and the two grids are shared by every step, so Acao and
 * Codigo must be set before the user saves.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class GerarPedidoFaccao : Form
    {
        private bool _BuscarItemPelaGrade = false;
        Bitmap quadradoverde;
        Bitmap quadradovermelha;
        Bitmap quadradoamarela;
        Bitmap quadradoazul;
        /// <summary>
        /// Exposes the int field behind it as a plain get/set. Nothing in this form reads it.
        /// </summary>
        public int PedidoParcialmenteFinalizado
        {
            get { return _blnPedidoParcialmenteFinalizado; }
            set { _blnPedidoParcialmenteFinalizado = value; }
        }

        /// <summary>
        /// Sets the order code that every save, stock and financial step works with. For a new
        /// order btSalvar_Click overwrites it with the code the database assigns.
        /// </summary>
        public int Codigo
        {
            get { return _pCodigoPedido; }
            set { _pCodigoPedido = value; }
        }
        /// <summary>
        /// Picks which branch btSalvar_Click runs (new, edit, delete, reverse or finalize). It also
        /// decides which stock branch MovimentaEstoqueProduto takes.
        /// </summary>
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }
        /// <summary>
        /// Read only by AtualizaCusto. It has no effect on saving, stock or finance here.
        /// </summary>
        public bool CompraProduto
        {
            get { return _blnCompraProduto; }
            set { _blnCompraProduto = value; }
        }
        /// <summary>
        /// IncluirAlterarItens uses this instance to delete and reinsert every item of the order.
        /// </summary>
        AcessoADados.ItemPedidoFaccao _ItemPedido = new AcessoADados.ItemPedidoFaccao();
        /// <summary>
        /// Owns the transaction that btSalvar_Click starts, confirms and cancels. It also writes
        /// the order header and creates the follow-up order for pending quantity.
        /// </summary>
        AcessoADados.pedidofaccao _Pedido = new AcessoADados.pedidofaccao();
        Util.UtilGeral _UtilForms = new Util.UtilGeral();
        AcessoADados.Global _global = new AcessoADados.Global();
        AcessoADados.Produto _Produto = new AcessoADados.Produto();
        Gerar_Compra _Compra = new Gerar_Compra();
        /// <summary>
        /// While false, the third-grade total is left out of the amount to pay. That applies both
        /// to the installment check in btSalvar_Click and to the payable built in
        /// GerarFinanceiroCompra.
        /// </summary>
        bool _PagaTerceiraEscolha = false;
        /// <summary>
        /// Order code shared by all save steps. It is assigned from Codigo, or from the database
        /// right after a new header is inserted.
        /// </summary>
        int _pCodigoPedido;
        int _blnPedidoParcialmenteFinalizado;
        int _pCodigoProduto = 0;
        bool _blnCompraProduto = true;
        Util_Ambiente.Enu_AcaoForm _EnuAcao;
        bool _EntrouNoActivated = false;

        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem mnuVisualizarItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private Button btSalvar;
        private ContextMenuStrip mnuGrid;
        private GroupBox txtNumeroPedidoCompra;
        private Button btAbandonar;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraCombo1;
        private TabControl tbPedido;
        private TabPage tbCadastro;
        private TextBox txtDataEntrega;
        private Label label19;
        public ComboBox cmbArmazem;
        private Label lblOrigem;
        public DateTimePicker dtPrevisaoEntrega;
        private Label label6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedor;
        private GroupBox groupBox3;
        private Label label20;
        private TextBox txtObservacao;
        private Label label18;
        private TextBox txtVolume;
        private TextBox txtQtdPriEscolha;
        private Label label10;
        private TextBox txtTotalPriEscolha;
        private Label label8;
        private TextBox txtQtdItens;
        private Label label16;
        private TextBox txtTotalPedido;
        private Label label17;
        private GroupBox groupBox2;
        private Button btExcluir;
        private Button btAdiconar;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutos;
        private TabControl tabControl1;
        private TabPage tabPage1;
        /// <summary>
        /// Item grid read by name. Columns include Produto, codigocor, codigoTamanho, Ref., Qtd.,
        /// Preço, Mov.Est., the per-grade quantity and value columns, and the delivered and pending
        /// columns.
        /// </summary>
        private DataGridView GridProduto;
        private TabPage tabPage2;
        private Button btFormaPagamento;
        private Label label35;
        private Button btCondicaoPagamento;
        private Label label30;
        /// <summary>
        /// Installment grid with Parcela, Vencimento and Valor Parcela columns. It is turned into
        /// payable installments on finalize.
        /// </summary>
        private DataGridView GridParcelas;
        public ComboBox cmbCondicaoPagamento;
        private Label label31;
        public ComboBox cmbFormaPagamento;
        private Label label32;
        public ComboBox cmbBanco;
        private Label label33;
        private Button btBanco;
        private Label label34;
        private RichTextBox txtDetalhesFinanceiro;
        private TextBox txtTotalItem;
        private Label lblTotalItem;
        private TextBox txtQtd;
        private Label lblQtd;
        public ComboBox cmbTamanho;
        private Label lblTamanho;
        public ComboBox cmbCor;
        private Label lblCor;
        private TextBox txtReferencia;
        private Label label21;
        private Label lblDescricao;
        private TextBox txtPrecoCompra;
        private Label lblPreco;
        public DateTimePicker dtDataCadastro;
        private Label label11;
        private Label label7;
        /// <summary>
        /// Holds the supplier code as text. Save rejects it when empty or zero, and it is parsed
        /// with int.Parse wherever it is stored.
        /// </summary>
        private TextBox txtFaccao;
        private Label label3;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private TextBox txtQtdSegEscolha;
        private Label label4;
        private TextBox txtTotalSegEscolha;
        private Label label9;
        private Button btCadastrarFornecedor;
        private RadioButton optvencimentomanual;
        private RadioButton optVencimentoAutomatica;
        private Button btExcluirPagamento;
        private Button cmdAdicionarPagamento;
        public DateTimePicker dtVencimento;
        private Label lblVencimento;
        private TextBox txtQtdTerEscolha;
        private Label label14;
        private TextBox txtTotalTerEscolha;
        private Label label15;
        private ToolTip toolTip1;
        private TextBox txtQtdPendente;
        private Label label22;
        private TextBox txtTotalPendente;
        private Label label26;
        private TextBox txtQtdEntregue;
        private Label label27;
        private TextBox txtTotalEntregue;
        private Label label28;
        private Button btBuscarVariacao;
        /// <summary>
        /// When unchecked, MovimentaEstoqueProduto returns at once, so no stock entry or reversal
        /// is made for the order.
        /// </summary>
        private CheckBox chkMovimentaEstoque;
        private CheckBox chkBuscouMercadoria;
        private ToolStripMenuItem mnuAlterarProduto;

        /// <summary>
        /// Only builds the controls. _EnuAcao keeps the enum's default value until Acao is
        /// assigned.
        /// </summary>
        public GerarPedidoFaccao()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Creates the payable for a finalized order: one header through Financeiro.Incluir, then
        /// one installment per GridParcelas row linked to that header. It returns false when the
        /// grid is empty or when anything throws. Exceptions are shown here rather than rethrown,
        /// so btSalvar_Click only sees false, and then it cancels the transaction itself.
        /// </summary>
        private bool GerarFinanceiroCompra()
        {
            try
            {
                // On finalize, btSalvar_Click has already rejected a zero first-grade total and an
                // empty grid with a positive total. So this branch is normally reached with rows.
                if (GridParcelas.Rows.Count > 0)
                {
                    int pCodigoSaida = 0;
                    // Shows the order code on screen so it matches the document recorded in the
                    // payable.
                    txtCodigo.Text = _pCodigoPedido.ToString();

                    String DataHora = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "";
                    pCodigoSaida = 0;
                    // The currency marks are removed before parsing: first the "R$" pair, then any
                    // R or $ left alone.
                    double Total = double.Parse(txtTotalEntregue.Text.Replace("R$","").Replace("R","").Replace("$",""));
                    // For example, 1000 delivered with 100 of it in third grade gives a payable of
                    // 900 when _PagaTerceiraEscolha is false. The same subtraction is done in
                    // btSalvar_Click's installment check, so both agree.
                    if (!_PagaTerceiraEscolha)
                        Total -= double.Parse(txtTotalTerEscolha.Text.ToString().Replace("R$", ""));
                    AcessoADados.Financeiro _Financeiro = new AcessoADados.Financeiro();
                    // The document is "FAC:" followed by the order code, and the header code comes
                    // back through pCodigoSaida. The installments below depend on that code, so
                    // this call must come first.
                    _Financeiro.Incluir("FAC:" + _pCodigoPedido.ToString(), Total, int.Parse(cmbBanco.SelectedValue.ToString()), int.Parse(cmbFormaPagamento.SelectedValue.ToString()),
                        int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()), 0, "PED. FACÇÃO: " + _pCodigoPedido.ToString() + "  ", false, 0, int.Parse(txtFaccao.Text), tooUsuario.Text, dtDataCadastro.Value,
                       0, "", DataHora, ref pCodigoSaida, 0, 0, 0, _pCodigoPedido, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
                    // Each grid row becomes one installment, with its own number, due date and
                    // value. The bank, payment method and payment condition are the same for all
                    // rows, taken from the combos.
                    foreach (DataGridViewRow dr in GridParcelas.Rows)
                    {
                        int Retorno = 0;
                        // The cleaned installment value is passed twice, in two separate positions
                        // of IncluirParcela.
                        new AcessoADados.Financeiro().IncluirParcela(pCodigoSaida, double.Parse(dr.Cells["Valor Parcela"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), DateTime.Parse(dr.Cells["Vencimento"].Value.ToString()), int.Parse(dr.Cells["Parcela"].Value.ToString()), 0, int.Parse(cmbFormaPagamento.SelectedValue.ToString()),
                                                        ref Retorno, false, "", int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()),double.Parse(dr.Cells["Valor Parcela"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")), 
                                                        0,0,0,0,0);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception Erro)
            {
                // The error is shown here and then swallowed. The caller only learns of it through
                // the false result.
                MessageBox.Show(Erro.Message);
                return false;
            }
        }

        private bool AtualizaCusto()
        {
            try
            {
                if (!chkMovimentaEstoque.Checked)
                {
                    return true;
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                        {
                            if (_blnCompraProduto)
                            {
                            }
                        }
                    }
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        if (_blnCompraProduto)
                        {
                        }
                    }

                }
                return true;
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message);
                return false;
            }
        }

        /// <summary>
        /// Moves stock for the delivered grades. It returns true without doing anything when
        /// chkMovimentaEstoque is unchecked. Entries are made on finalize and edit, and reversals
        /// on Estornar. Exceptions go on to the caller, whose catch cancels the transaction and
        /// shows them.
        /// </summary>
        private bool MovimentaEstoqueProduto()
        {
            try
            {
                double Quantidade=0;
                double QuantidadeAtual=0;
                string pDescricao = "";
                double pQuantidadeRegistrado = 0;
                if (!chkMovimentaEstoque.Checked)
                    return true;
                // Entries are computed as differences from what is already registered. This lets
                // an edit followed by a finalize, or repeated edits, post only the change each
                // time.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        // A row is processed only when its ordered quantity is at least the
                        // partial-delivery figure in "Entr. Parcial".
                        if (double.Parse(dr.Cells["Qtd."].Value.ToString()) >= double.Parse(dr.Cells["Entr. Parcial"].Value.ToString()))
                        {

                            AcessoADados.Estoque _Estoque = new AcessoADados.Estoque();
                            // Reads the quantity already registered by this order for the row's
                            // product, colour and size. This is the baseline for the difference
                            // below.
                            pQuantidadeRegistrado = _Estoque.RetornarEntradaParcialPorPedidoDeFaccao(_pCodigoPedido, int.Parse(dr.Cells["Produto"].Value.ToString()), int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigotamanho"].Value.ToString()));
                            // The row's Mov.Est. flag lets single items be kept out of stock while
                            // the rest of the order moves.
                            if (bool.Parse(dr.Cells["Mov.Est."].Value.ToString()))
                            {
                                
                                // Only the difference from what this order already registered
                                // for the product, colour and size is moved, so saving again
                                // does not enter stock twice. For example, 30 registered and
                                // 50 in first grade enter 20; 50 registered and 30 now take 20 out.
                                QuantidadeAtual = double.Parse(dr.Cells["Qtd. 1ª"].Value.ToString()) - pQuantidadeRegistrado;
                                if (QuantidadeAtual != 0)
                                {
                                    AcessoADados.Estoque _Estoque1 = new AcessoADados.Estoque();
                                    _Estoque1.IncluirEntradaParcialPorPedidoDeFaccao(_pCodigoPedido, int.Parse(dr.Cells["Produto"].Value.ToString()), int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigotamanho"].Value.ToString()), QuantidadeAtual, int.Parse(dr.Cells["Produto"].Value.ToString()));   
                                    pDescricao = "Entrada de Produtos Facção.Nº Pedido de Facção: " + _pCodigoPedido.ToString();
                                    AcessoADados.Estoque _Estoque2 = new AcessoADados.Estoque();
                                    _Estoque2.IncluirMovimentacaoEstoque(int.Parse(dr.Cells["Produto"].Value.ToString()), 0, int.Parse(dr.Cells["codigotamanho"].Value.ToString())
                                            , int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(cmbArmazem.SelectedValue.ToString()), Math.Max(-QuantidadeAtual, 0), Math.Max(QuantidadeAtual, 0), pDescricao,
                                            0, false, _pCodigoPedido, false, 0,"");
                                }

                                QuantidadeAtual = double.Parse(dr.Cells["Qtd. 2ª"].Value.ToString());
                                {
                                    pDescricao = "Entrada de Produtos Facção. Nº Pedido de Facção: " + _pCodigoPedido.ToString();
                                    DataRow _produtoSegundaEscolha = null;
                                    // Second-grade goods are stocked under another product, found
                                    // by the row's reference with an S in front. When no such
                                    // product exists, the second-grade quantity of the row is
                                    // skipped.
                                    _Produto.RetornaroProdutoPorReferencia("S" + dr.Cells["Ref."].Value.ToString(), ref _produtoSegundaEscolha);
                                    if (_produtoSegundaEscolha != null)
                                    {
                                        // The baseline is read for the second-grade product's
                                        // code, not the row's product. Its difference is therefore
                                        // kept apart from the first-grade one.
                                        pQuantidadeRegistrado = _Estoque.RetornarEntradaParcialPorPedidoDeFaccao(_pCodigoPedido, int.Parse(_produtoSegundaEscolha["pro_codigo_IN"].ToString()), int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigotamanho"].Value.ToString()));
                                        QuantidadeAtual -= pQuantidadeRegistrado;
                                        if (QuantidadeAtual != 0)
                                        {
                                            AcessoADados.Estoque _Estoque1 = new AcessoADados.Estoque();
                                            // The entry is filed under the second-grade product.
                                            // The row's own product code is passed as the last
                                            // argument.
                                            _Estoque1.IncluirEntradaParcialPorPedidoDeFaccao(_pCodigoPedido, int.Parse(_produtoSegundaEscolha["pro_codigo_IN"].ToString()), 
                                                int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigotamanho"].Value.ToString()), QuantidadeAtual, int.Parse(dr.Cells["Produto"].Value.ToString()));
                                            AcessoADados.Estoque _Estoque2 = new AcessoADados.Estoque();
                                            _Estoque2.IncluirMovimentacaoEstoque(int.Parse(_produtoSegundaEscolha["pro_codigo_IN"].ToString()), 0, int.Parse(dr.Cells["codigotamanho"].Value.ToString())
                                                , int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(cmbArmazem.SelectedValue.ToString()), Math.Max(-QuantidadeAtual, 0), Math.Max(QuantidadeAtual, 0), pDescricao,
                                                0, false, _pCodigoPedido, false, 0,"");
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                }
                // A reversal first deletes every registered partial entry of the order. Then, for
                // each row, it posts an outflow of the full first-grade quantity and, when the
                // S-prefixed product exists, of the full second-grade quantity. Quantities of zero
                // or less post nothing. Third-grade quantities are not moved in either branch.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {

                    AcessoADados.Estoque _Estoque = new AcessoADados.Estoque();
                    // Clearing the baselines means a later finalize starts again from zero
                    // registered quantity.
                    _Estoque.ExcluirEntradaParcialPorPedidoDeFaccao(_pCodigoPedido);
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        if (double.Parse(dr.Cells["Qtd. 1ª"].Value.ToString()) > 0)
                        {
                            Quantidade = double.Parse(dr.Cells["Qtd. 1ª"].Value.ToString());
                        }
                        else
                        {
                            Quantidade = 0;
                        }
                        if (Quantidade > 0)
                        {
                            pDescricao = "Estorno da Entrada de Produtos Nº Pedido de Facção: " + _pCodigoPedido.ToString();
                            AcessoADados.Estoque _Estoque1 = new AcessoADados.Estoque();
                            // The quantity goes in the outflow position with zero inflow, the
                            // reverse of an entry. The order code argument is 0 here, while
                            // entries pass the order code.
                            _Estoque1.IncluirMovimentacaoEstoque(int.Parse(dr.Cells["Produto"].Value.ToString()), 0, int.Parse(dr.Cells["codigotamanho"].Value.ToString())
                                , int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(cmbArmazem.SelectedValue.ToString()),Quantidade , 0, pDescricao,
                                0, false, 0, false, 0,"");
                        }
                        if (double.Parse(dr.Cells["Qtd. 2ª"].Value.ToString()) > 0)
                        {
                            Quantidade = double.Parse(dr.Cells["Qtd. 2ª"].Value.ToString());
                        }
                        else
                        {
                            Quantidade = 0;
                        }
                        if (Quantidade > 0)
                        {
                            pDescricao = "Estorno da Entrada de Produtos Nº Pedido de Facção: " + _pCodigoPedido.ToString();
                            DataRow _produtoSegundaEscolha = null;
                            _Produto.RetornaroProdutoPorReferencia("S" + dr.Cells["Ref."].Value.ToString(), ref _produtoSegundaEscolha);
                            if (_produtoSegundaEscolha != null)
                            {
                                AcessoADados.Estoque _Estoque1 = new AcessoADados.Estoque();
                                _Estoque1.IncluirMovimentacaoEstoque(int.Parse(_produtoSegundaEscolha["pro_codigo_IN"].ToString()), 0, int.Parse(dr.Cells["codigotamanho"].Value.ToString())
                                    , int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(cmbArmazem.SelectedValue.ToString()), Quantidade, 0, pDescricao,
                                    0, false, 0, false, 0,"");
                            }
                        }

                    }
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Validates in a fixed order, then runs the write steps for the current action inside one
        /// transaction opened on _Pedido. After a successful finalize it may offer to create a new
        /// order for the pending quantity. Any exception shows a message and cancels the
        /// transaction. The form stays open on failure and closes only after the success message.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // At least one item row is needed for every action, including delete and reverse.
                if (GridProduto.Rows.Count == 0)
                {
                    MessageBox.Show("Informe no mínimo 1 item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The empty check must come before the int.Parse further down. Parsing an empty
                // box would throw instead of showing this message.
                if (txtFaccao.Text == "")
                {
                    MessageBox.Show("Informe a facção.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    // Volume is required on finalize only when global setting 1120 holds "1". An
                    // empty box and a zero both get the same message.
                    if (_global.RetornarValorPorCodigo(1120) == "1")                     
                    {
                        if (txtVolume.Text == "")
                        {
                            MessageBox.Show("Informe o volume.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        if(int.Parse(txtVolume.Text)==0)
                        {
                            MessageBox.Show("Informe o volume.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                // A code of zero is rejected just like an empty box.
                if (int.Parse(txtFaccao.Text) == 0)
                {
                    MessageBox.Show("Informe a facção.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {

                    if (cmbArmazem.Text == "")
                    {
                        MessageBox.Show("Informe o Armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (cmbBanco.Text == "")
                    {
                        MessageBox.Show("Informe o banco.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // A selected value of "0" counts as no warehouse, even when the combo shows
                    // text.
                    if (cmbArmazem.SelectedValue.ToString() == "0")
                    {
                        MessageBox.Show("Informe o Armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Finalizing needs a first-grade delivered value above zero. A positive value
                    // then makes the installment grid mandatory, as checked just below.
                    if (double.Parse(txtTotalPriEscolha.Text.Replace("R$","").Replace("R","").Replace("$","")) == 0)
                    {
                        MessageBox.Show("Informe a quantidade entregue.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (GridProduto.RowCount != 0)
                    {
                        foreach (DataGridViewRow dr in GridProduto.Rows)
                        {
                            if (int.Parse(dr.Cells[""].Value.ToString()) == 1)
                            {
                                MessageBox.Show("Informe a quantidade entregue de todos os itens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }

                    // Installments are required only when the first-grade total is above zero.
                    if (GridParcelas.Rows.Count == 0 && double.Parse(txtTotalPriEscolha.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()) > 0)
                    {
                        MessageBox.Show("Informe dados para o financeiro.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    double pTotParc = 0;
                    foreach (DataGridViewRow dr in GridParcelas.Rows)
                    {
                        pTotParc += Math.Round(double.Parse(dr.Cells["Valor Parcela"].Value.ToString().Replace("R$", "")), 2);
                    }
                    double pValorTotal = double.Parse(txtTotalEntregue.Text.ToString().Replace("R$", ""));
                    if (!_PagaTerceiraEscolha)
                        pValorTotal -= double.Parse(txtTotalTerEscolha.Text.ToString().Replace("R$", ""));
                    // Each installment is rounded to 2 decimals and the sum is rounded again, as
                    // is the target. For example, 333.33 + 333.33 + 333.34 matches 1000.00, while
                    // 333.33 three times does not.
                    if (!(Math.Round(pTotParc, 2) == Math.Round(pValorTotal, 2)))
                    {
                        MessageBox.Show("O total de parcelas não está igual ao total entregue.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                this.Cursor = Cursors.WaitCursor;
                // Every write below runs between this call and ConfirmarTransacao or
                // CancelarTransacao, so an error at any step undoes the header and item writes
                // made through _Pedido.
                _Pedido.IniciarTransacao();      
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    _Pedido.Incluir(int.Parse(txtFaccao.Text), DateTime.Parse(dtDataCadastro.Value.ToString()), 1, double.Parse(txtTotalPedido.Text.Replace("R$","").Replace("R","").Replace("$",""))
                        , DateTime.Parse(dtPrevisaoEntrega.Text), tooUsuario.Text, double.Parse(txtQtdItens.Text), txtObservacao.Text, int.Parse(txtVolume.Text), int.Parse(cmbArmazem.SelectedValue.ToString()), chkMovimentaEstoque.Checked,
                        int.Parse(cmbBanco.SelectedValue.ToString()), int.Parse(cmbFormaPagamento.SelectedValue.ToString()), int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()),
                        int.Parse(cmbArmazem.SelectedValue.ToString()), chkBuscouMercadoria.Checked);
                    // The new code has to be read right after the insert. IncluirAlterarItens
                    // stores items under _pCodigoPedido, and without it they would go to the old
                    // value.
                    _pCodigoPedido = _Pedido.Codigopedidofaccao();
                    // For a new order, only the header and items are written here, with no stock
                    // movement.
                    IncluirAlterarItens();
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    _Pedido.Alterar(_pCodigoPedido, int.Parse(txtFaccao.Text), double.Parse(txtTotalPedido.Text.Replace("R$","").Replace("R","").Replace("$","")), DateTime.Parse(dtPrevisaoEntrega.Text),
                        double.Parse(txtQtdItens.Text), txtObservacao.Text, int.Parse(txtVolume.Text), int.Parse(cmbArmazem.SelectedValue.ToString()), chkMovimentaEstoque.Checked,
                        int.Parse(cmbBanco.SelectedValue.ToString()), int.Parse(cmbFormaPagamento.SelectedValue.ToString()), int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()),
                         int.Parse(cmbArmazem.SelectedValue.ToString()), DateTime.Parse(dtDataCadastro.Value.ToString()), chkBuscouMercadoria.Checked);
                    IncluirAlterarItens();
                    // A failure inside MovimentaEstoqueProduto or IncluirAlterarItens reaches the
                    // catch below, which rolls the whole transaction back.
                    MovimentaEstoqueProduto();
                    _Pedido.AtualizaTotaisQtdFaccao(_pCodigoPedido, double.Parse(txtTotalEntregue.Text.Replace("R$", "")),
                        double.Parse(txtQtdEntregue.Text));
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    MovimentaEstoqueProduto();
                    _Pedido.Excluir(_pCodigoPedido);
                }
                // Stock is reversed before the order is marked as reversed. AtualizaCusto runs
                // last.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    MovimentaEstoqueProduto();
                    _Pedido.Estornar(_pCodigoPedido, false);
                    AtualizaCusto();
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    // The header is finalized first. The payable, the items and the stock follow
                    // only if GerarFinanceiroCompra succeeds, and a false result cancels
                    // everything.
                    _Pedido.Finalizar(_pCodigoPedido, tooUsuario.Text, 0, double.Parse(txtTotalPriEscolha.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtQtdItens.Text), int.Parse(txtVolume.Text), txtObservacao.Text, double.Parse(txtQtdEntregue.Text),
                        double.Parse(txtTotalPedido.Text.Replace("R$","").Replace("R","").Replace("$","")), chkMovimentaEstoque.Checked);
                    
                    // Items are rewritten before the stock step. MovimentaEstoqueProduto reads the
                    // grid, not the stored items, so both use the same quantities.
                    if (GerarFinanceiroCompra())
                    {
                        IncluirAlterarItens();
                        MovimentaEstoqueProduto();
                        AtualizaCusto();
                    }
                    else
                    {
                        // A false result covers both an empty installment grid and an error
                        // already shown by GerarFinanceiroCompra.
                        MessageBox.Show("Erro ao finalizar o pedido de facção, informe ao suporte.");
                        _Pedido.CancelarTransacao();
                        return;
                    }

                }
                // Once this commits, the order is saved even if the later pending-quantity step
                // fails.
                _Pedido.ConfirmarTransacao();
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    bool pTemPendente = false;
                    int pCodigoDePedidoGerado = 0;
                    // A single row with a pending quantity above zero is enough to offer the
                    // follow-up order.
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        if (double.Parse(dr.Cells["Qtd. Pendente"].Value.ToString()) > 0)
                        {
                            pTemPendente = true;
                        }
                    }
                    if (pTemPendente)
                    {
                        DialogResult result;
                        result = MessageBox.Show("Pedido de facção gravado com sucesso " + Environment.NewLine + Environment.NewLine +  "O Pedido possui quantidade pedente." + Environment.NewLine + "Deseja incluir um novo pedido com a nova quantidade pendente? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            _Pedido.IniciarTransacao();                                                        
                            // Runs in its own second transaction. The new order's code comes back
                            // through pCodigoDePedidoGerado.
                            _Pedido.GerarpedidofaccaoNovaQuantidade(_pCodigoPedido,ref pCodigoDePedidoGerado,tooUsuario.Text);
                            _Pedido.ConfirmarTransacao();
                            // The form switches to editing the new order: it clears the fields,
                            // rebuilds the item grid, loads the new code and recomputes totals. It
                            // stays open instead of closing.
                            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                            LimparCampos();
                            _pCodigoPedido = pCodigoDePedidoGerado;
                            CriarGridProduto();
                            CarregarPedido();
                            CalculaTotalPedido();
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }
                this.Cursor = Cursors.Default;
                // Reached for every action except an accepted follow-up order, and the form then
                // closes.
                MessageBox.Show("Operação realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception Erro)
            {
                this.Cursor = Cursors.Default;
                // Cancels whatever transaction is open on _Pedido, whichever step threw.
                _Pedido.CancelarTransacao();
                MessageBox.Show(Erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exceptions go on to the caller, whose catch cancels the transaction and shows them.
        /// </summary>
        private void IncluirAlterarItens()
        {
            try
            {
                
                // Items are replaced rather than updated: all stored items of the order are
                // deleted, then the grid is written back. The grid is therefore the full list
                // after a save.
                _ItemPedido.ExcluirItens(_pCodigoPedido);
                if (GridProduto.RowCount != 0)
                {
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        // The price is stored for the supplier, product, colour and size on every
                        // row. This happens even for rows whose quantity keeps them out of the
                        // item table.
                        new AcessoADados.PrecoFaccaoProduto().Incluir(int.Parse(dr.Cells["Produto"].Value.ToString()), int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigoTamanho"].Value.ToString()),
                            int.Parse(txtFaccao.Text), double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")), tooUsuario.Text);
                        // Rows with a quantity of zero or less are not reinserted. Since every
                        // item was just deleted, those items vanish from the order.
                        if (double.Parse(dr.Cells["Qtd."].Value.ToString()) > 0)
                        {

                            // Grade quantities and delivered and pending quantities are parsed as
                            // int, while money columns are cleaned of currency marks and parsed as
                            // double. A fractional quantity in those cells would throw and roll
                            // the save back.
                            _ItemPedido.IncluirItem(_pCodigoPedido, int.Parse(dr.Cells[0].Value.ToString()),
                           bool.Parse(dr.Cells["Mov.Est."].Value.ToString()), int.Parse(dr.Cells["Produto"].Value.ToString()),
                            int.Parse(dr.Cells["codigocor"].Value.ToString()), int.Parse(dr.Cells["codigoTamanho"].Value.ToString()),
                            double.Parse(dr.Cells["Qtd."].Value.ToString()), double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")),
                             double.Parse(dr.Cells["Valor Total"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")), double.Parse(dr.Cells["Valor 1ª"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")), 
                             double.Parse(dr.Cells["Valor 2ª"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(dr.Cells["Valor 3ª"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), int.Parse(dr.Cells["Qtd. 1ª"].Value.ToString()), 
                             int.Parse(dr.Cells["Qtd. 2ª"].Value.ToString()), int.Parse(dr.Cells["Qtd. 3ª"].Value.ToString()), int.Parse(dr.Cells["Qtd. Entregue"].Value.ToString()), 
                             double.Parse(dr.Cells["Valor Entregue"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")), int.Parse(dr.Cells["Qtd. Pendente"].Value.ToString()), 
                             double.Parse(dr.Cells["Valor Pendente"].Value.ToString().Replace("R$","").Replace("R","").Replace("$","")));
                        }
                    }
                    // The partial-conference status is refreshed for every action except finalize.
                    // It only runs when the grid has rows.
                    if(_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                    _ItemPedido.AtualizarStatusPedidoFaccaoConferenciaParcial(_pCodigoPedido);
                }
                
                

            }
            catch (Exception)
            {
                throw;

            }
        }
    }
}

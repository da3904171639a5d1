/*
 * Backs the purchase order form. On load it fills the lookup combos, builds the instalment and
 * item grids, reads today's purchase limit and, for an existing order, loads the order's header
 * and items. It then enables controls according to the form action. Editing a delivered quantity
 * recomputes that row, the order total and both instalment grids. The finalize steps (stock,
 * registration numbers, cost and payable titles) all read the item grid's rows by column header,
 * so the grid is their shared data. The combos and _pCodigoProdutoMateiraPrima carry the chosen
 * product or raw material between the loading methods and the item-adding methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// The purchase order form: new, change, view, delete, finalize (delivered quantities, stock in,
    /// payable titles, supplier prices) of a product or raw-material purchase.
    /// </summary>
    public partial class Gerar_Compra : Form
    {
        /// <summary>
        /// The caller sets the form action through Acao before the form loads. Load uses it for the
        /// title, the enabled controls and the save button's text, and the finalize and stock steps
        /// use it for row status and stock direction.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        /// <summary>
        /// Above zero, Load reads this order from the database. It also labels the stock movements,
        /// financial titles and registration records.
        /// </summary>
        private int _pCodigoPedido;
        /// <summary>
        /// True for a product purchase, false for raw material. CarregarPedido replaces it with the
        /// stored value, and the stock and cost steps do nothing while it is false.
        /// </summary>
        private bool _blnCompraProduto;
        private int _PedidoParcialmenteFinalizado;
        /// <summary>
        /// Code of the product or raw material in the item entry fields. Zero means none, and both
        /// load methods set it back to zero when their lookup finds nothing.
        /// </summary>
        private int _pCodigoProdutoMateiraPrima;
        /// <summary>
        /// _dblLimite is the limit of today's purchase period. _dblDisponivel is that limit less
        /// what was bought in the period, and stays zero when today falls in no period.
        /// </summary>
        private double _dblLimite;
        private double _dblDisponivel;
        private pedidocompra _Pedido = new pedidocompra();
        private ItemPedidoCompra _ItemPedido = new ItemPedidoCompra();
        private Produto _Produto = new Produto();
        /// <summary>
        /// One row per registration number typed when finalizing. Preencher_DT_Registros fills it,
        /// and the stock entry stores it. It is null until the first fill.
        /// </summary>
        private DataTable _DTRegistros;
        private Bitmap quadradoverde, quadradoamarela, quadradovermelha, quadradoazul;

        public Util_Ambiente.Enu_AcaoForm Acao { get { return _EnuAcao; } set { _EnuAcao = value; } }
        public int Codigo { get { return _pCodigoPedido; } set { _pCodigoPedido = value; } }
        public bool CompraProduto { get { return _blnCompraProduto; } set { _blnCompraProduto = value; } }
        public int PedidoParcialmenteFinalizado { get { return _PedidoParcialmenteFinalizado; } set { _PedidoParcialmenteFinalizado = value; } }

        public Gerar_Compra()
        {
            InitializeComponent();
            // CellEndEdit runs after the edit is committed, so the handler reads the new delivered
            // quantity.
            GridProduto_MateriaPrima.CellEndEdit += GridProduto_MateriaPrima_CellEndEdit;
            // Each condition combo regenerates only its own grid from its own value box, so the
            // ordered amount and the excess amount keep separate instalments.
            cmbCondicaoPagamento.SelectionChangeCommitted += (s, e) => GerarParcelas(cmbCondicaoPagamento, txtValorPagar, GridParcelas);
            cmbCondicaoPagamentoExcedido.SelectionChangeCommitted += (s, e) => GerarParcelas(cmbCondicaoPagamentoExcedido, txtValorPagarExcedido, GridParcelasExcedido);
            chkPagamentoTotal.CheckedChanged += (s, e) => CalculaTotalPedido();
            Load += Gerar_Compra_Load;
        }

        private void Gerar_Compra_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // The action's enum name without its "Acao_" prefix ends the title, e.g. Acao_Alterar
            // gives "Compra de Produtos - Alterar".
            Text = (_blnCompraProduto ? "Compra de Produtos" : "Compra de Matéria-Prima") + " - " + _EnuAcao.ToString().Replace("Acao_", "");
            UtilForms uf = new UtilForms();
            uf.PreencherComboFornecedor(ref cmbFornecedor, false, 0);
            // Only product purchases fill the item combo here; raw materials are found through
            // CarregarMateriaPrima.
            if (_blnCompraProduto) uf.PreencherComboProduto(ref cmbProdutos_MateriaPrima, false);
            uf.PreencherComboUnidadeCompra(ref cmbUnidadeCompra, true);
            uf.PreencherComboArmazem(ref cmbArmazem, false);
            // Unless they are empty, the warehouse and the excess condition start on their first
            // entry, so stock movement and the excess instalments have a value to read.
            Primeiro(cmbArmazem);
            uf.PreencherComboBanco(ref cmbBanco, true, 0);
            uf.PreencherComboFormaPagamento(ref cmbFormaPagamento, true, "COMPRA");
            uf.PreencherComboCondicaoPagamento(ref cmbCondicaoPagamento, true);
            uf.PreencherComboCondicaoPagamento(ref cmbCondicaoPagamentoExcedido, false);
            Primeiro(cmbCondicaoPagamentoExcedido);
            // Both instalment grids get the same three columns, and GerarFinanceiroCompra reads
            // them back by these header names.
            foreach (DataGridView g in new[] { GridParcelas, GridParcelasExcedido })
            {
                g.Columns.Clear();
                g.Columns.Add("Parcela", "Parcela");
                g.Columns.Add("Vencimento", "Vencimento");
                g.Columns.Add("Valor Parcela", "Valor Parcela");
            }
            CriarGridProduto_MatPrima();
            // Blank defaults come first, and CarregarPedido then overwrites them for an existing
            // order.
            LimparCampos();

            // The period's limit and what is still available, for the warning on saving.
            _dblLimite = new LimiteCompra().RetornaValorPeriodo(DateTime.Today);
            DataRow periodo = null;
            new LimiteCompra().RetornaPeriodoPorData(DateTime.Today, ref periodo);
            // The available amount is the limit minus what was bought between lmc_inicio_DT and
            // lmc_fim_DT, e.g. a limit of 10,000.00 with 6,500.00 bought leaves 3,500.00.
            if (periodo != null)
                _dblDisponivel = _dblLimite - _Pedido.RetornaValorCompradoPorPeriodo(DateTime.Parse(periodo["lmc_inicio_DT"].ToString()), DateTime.Parse(periodo["lmc_fim_DT"].ToString()));

            if (_pCodigoPedido > 0)
            {
                // The grid and the header values must be filled before the total is calculated
                // from them.
                CarregarPedido();
                CalculaTotalPedido();
            }
            bool finalizar = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido;
            // Finalizing keeps the item grid editable for delivered quantities, but groupBox2 is
            // unlocked only by new and change.
            bool editar = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || finalizar;
            groupBox2.Enabled = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            GridProduto_MateriaPrima.ReadOnly = !editar;
            tabFinanceiro.Enabled = finalizar;
            // Financial titles are generated by default only when finalizing, which is the only
            // action that enables the financial tab.
            chkGerarFinanceiro.Checked = finalizar;
            // Every action except view shows the save button, and its caption changes to Excluir
            // or Finalizar for those actions.
            btSalvar.Visible = _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir) btSalvar.Text = "Excluir";
            if (finalizar) btSalvar.Text = "Finalizar";
        }

        /// <summary>The delivered quantity of a row sets its pending and excess quantities and its status square.</summary>
        private void GridProduto_MateriaPrima_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow row = GridProduto_MateriaPrima.Rows[e.RowIndex];
                // A blank or non-numeric quantity throws into the catch, which shows the message
                // and leaves the pending, excess and status cells unchanged.
                double qtd = double.Parse(row.Cells["Qtd."].Value.ToString());
                double entregue = double.Parse(row.Cells["Qtd. Entregue"].Value.ToString());
                // Ordered 10 and delivered 12 give pending 0 and excess 2; delivered 7 gives
                // pending 3 and excess 0.
                row.Cells["Qtd. Pendente"].Value = Math.Max(qtd - entregue, 0);
                row.Cells["Qtd. Excedente"].Value = Math.Max(entregue - qtd, 0);
                // Only when finalizing, column 0 becomes 4 for an exact delivery, 3 for more than
                // ordered and 2 for less; other actions keep the stored status.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                    row.Cells[0].Value = entregue == qtd ? 4 : entregue > qtd ? 3 : 2;
                CalculaTotalPedido();
                // The instalments follow the totals just recomputed, so both grids are regenerated
                // after CalculaTotalPedido.
                GerarParcelas(cmbCondicaoPagamento, txtValorPagar, GridParcelas);
                GerarParcelas(cmbCondicaoPagamentoExcedido, txtValorPagarExcedido, GridParcelasExcedido);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>The instalments of the value by the condition's day offsets (con_dias_VC, "30;60"); the last one takes the cents left.</summary>
        private void GerarParcelas(ComboBox pCondicao, TextBox pValor, DataGridView pGrid)
        {
            // Because the grid is cleared first, no condition, a zero value or an unknown
            // condition leaves it empty rather than showing old instalments.
            pGrid.Rows.Clear();
            if (pCondicao.SelectedValue == null || pCondicao.SelectedValue.ToString() == "0") return;
            DataRow dr = null;
            new CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(int.Parse(pCondicao.SelectedValue.ToString()), ref dr);
            // The value box holds currency text, so the "R$" prefix is removed before parsing.
            double total = double.Parse(pValor.Text.Replace("R$", "").Trim());
            if (dr == null || total <= 0) return;
            string[] dias = dr["con_dias_VC"].ToString().Split(';');
            // 100.00 over "30;60;90" gives 33.33 for the first two instalments and 100.00 - 66.66
            // = 33.34 for the last.
            double parcela = Math.Round(total / dias.Length, 2);
            // Due dates count from today, not from the order's issue date.
            for (int i = 0; i < dias.Length; i++)
                pGrid.Rows.Add(i + 1, DateTime.Today.AddDays(int.Parse(dias[i])).ToString("dd/MM/yyyy"),
                    (i == dias.Length - 1 ? Math.Round(total - parcela * i, 2) : parcela).ToString("C"));
        }

        /// <summary>A filled combo starts at its first row.</summary>
        private static void Primeiro(ComboBox pCombo)
        {
            // A combo that already has a selection is left alone.
            if (pCombo.Items.Count > 0 && pCombo.SelectedIndex < 0) pCombo.SelectedIndex = 0;
        }

        private void CarregarProduto()
        {
            DataRow linha = null;
            // The typed reference is tried first, then the held code; with neither, nothing is
            // looked up and no message appears.
            if (txtReferencia.Text != "")
                _Produto.RetornaroProdutoPorReferencia(txtReferencia.Text, ref linha, "", "", false, 0);
            else if (_pCodigoProdutoMateiraPrima > 0)
                _Produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProdutoMateiraPrima, ref linha);
            if (linha == null)
            {
                if (txtReferencia.Text != "" || _pCodigoProdutoMateiraPrima > 0)
                    MessageBox.Show("Não foi possível localizar o produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On a failed lookup the held code goes back to zero, so later steps see no
                // product.
                _pCodigoProdutoMateiraPrima = 0;
                return;
            }
            _pCodigoProdutoMateiraPrima = int.Parse(linha["pro_codigo_IN"].ToString());
            txtReferencia.Text = linha["pro_referencia_CH"].ToString().Trim();
            cmbProdutos_MateriaPrima.Text = linha["pro_descricao_VC"].ToString();
            new UtilForms().PreencherComboCorPorProduto(_pCodigoProdutoMateiraPrima, ref cmbCor, false, false);
            new UtilForms().PreencherComboTamanhoPorProduto(_pCodigoProdutoMateiraPrima, ref cmbTamanho, false);
            Primeiro(cmbCor);
            Primeiro(cmbTamanho);
            new UtilForms().LocalizarItemNaCombo(int.Parse(linha["pro_unidadecompra_IN"].ToString()), ref cmbUnidadeCompra);
            // Stock and cost use the product's colour and size combination (SKU), taken from the
            // first colour and size. Warehouse 0 is passed when none is selected.
            if (cmbCor.SelectedValue != null && cmbTamanho.SelectedValue != null)
            {
                int sku = new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(_pCodigoProdutoMateiraPrima, int.Parse(cmbTamanho.SelectedValue.ToString()), int.Parse(cmbCor.SelectedValue.ToString()));
                txtEstoque.Text = new Estoque().RetornarSaldo(sku, cmbArmazem.SelectedValue == null ? 0 : int.Parse(cmbArmazem.SelectedValue.ToString())).ToString();
                txtPrecoCompra.Text = new ProdutoCorTamanho().RetornaCustoProProdutoCorTamanho(_pCodigoProdutoMateiraPrima, int.Parse(cmbCor.SelectedValue.ToString()),
                    int.Parse(cmbTamanho.SelectedValue.ToString())).ToString("C");
            }
        }

        /// <summary>Raw-material purchases: the raw material by code or reference (no colours and sizes of its own here).</summary>
        private void CarregarMateriaPrima()
        {
            DataRow linha = null;
            MateriaPrimaCorTamanho materia = new MateriaPrimaCorTamanho();
            // The lookup receives both the held code and the typed reference.
            materia.RetornarMateriaPrima(_pCodigoProdutoMateiraPrima, txtReferencia.Text, ref linha);
            if (linha == null)
            {
                MessageBox.Show("Não foi possível localizar a matéria-prima.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                _pCodigoProdutoMateiraPrima = 0;
                return;
            }
            _pCodigoProdutoMateiraPrima = int.Parse(linha["mat_codigo_IN"].ToString());
            txtReferencia.Text = linha["mat_referencia_CH"].ToString().Trim();
            cmbProdutos_MateriaPrima.Text = linha["mat_descricao_VC"].ToString();
            DataTable cores = null, tamanhos = null;
            materia.RetornarCoresTamanhos(_pCodigoProdutoMateiraPrima, ref cores, ref tamanhos);
            // The colour and size combos show abbreviations, but their SelectedValue is the code
            // column.
            cmbCor.DisplayMember = "cor_abreviatura_VC";
            cmbCor.ValueMember = "cor_codigo_IN";
            cmbCor.DataSource = cores;
            cmbTamanho.DisplayMember = "tam_abreviatura_VC";
            cmbTamanho.ValueMember = "tam_codigo_IN";
            cmbTamanho.DataSource = tamanhos;
        }

        /// <summary>
        /// Fills the header from the stored order and rebuilds the item grid with one row per
        /// stored item.
        /// </summary>
        private void CarregarPedido()
        {
            DataRow pedido = null;
            _Pedido.RetornarPedidoPorCodigo(_pCodigoPedido, ref pedido);
            // An unknown code leaves the defaults from LimparCampos in place.
            if (pedido == null) return;
            txtFornecedor.Text = pedido["pcp_fornecedor_IN"].ToString();
            cmbFornecedor.Text = pedido["for_razaosocial_VC"].ToString();
            // The supplier is locked once an order exists.
            txtFornecedor.Enabled = cmbFornecedor.Enabled = false;
            dtDataCadastro.Value = DateTime.Parse(pedido["pcp_dataemissao_DT"].ToString());
            // A null delivery forecast keeps the default date.
            if (pedido["pcp_previsao_DT"] != DBNull.Value) dtPrevisaoEntrega.Value = DateTime.Parse(pedido["pcp_previsao_DT"].ToString());
            cmbArmazem.SelectedValue = Convert.ToInt32(pedido["pcp_armazem_IN"]);
            txtVolume.Text = pedido["pcp_volume_IN"].ToString();
            txtObservacao.Text = pedido["pcp_observacao_VC"].ToString();
            txtDesconto.Text = Convert.ToDouble(pedido["pcp_valordesconto_DB"]).ToString("C");
            txtValorFrete.Text = Convert.ToDouble(pedido["pcp_valorfrete_DB"]).ToString("C");
            txtValorImpostos.Text = Convert.ToDouble(pedido["pcp_valorimpostos_DB"]).ToString("C");
            chkAtualizarCusto.Checked = Convert.ToBoolean(pedido["pcp_atualizarcusto_BT"]);
            chkAtualizaPrecoVenda.Checked = Convert.ToBoolean(pedido["pcp_atualizaprecovenda_BT"]);
            chkMovimentarEstoque.Checked = Convert.ToBoolean(pedido["pcp_movimentarestoque_BT"]);
            // Load has already set the title and the item combo from the caller's value before
            // this runs. From here on, the stored value decides the stock and cost steps.
            _blnCompraProduto = Convert.ToBoolean(pedido["pcp_compraproduto_BT"]);

            DataTable itens = null;
            _ItemPedido.RetornarItensPedido(_pCodigoPedido, ref itens);
            GridProduto_MateriaPrima.Rows.Clear();
            foreach (DataRow r in itens.Rows)
            {
                double preco = Convert.ToDouble(r["ipc_custo_DB"]), qtd = Convert.ToDouble(r["ipc_quantidade_DB"]), entregue = Convert.ToDouble(r["ipc_quantidadeentregue_DB"]);
                // On finalizing, the delivered quantity starts at the ordered one.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido && entregue == 0) entregue = qtd;
                // Values are added by position, so their order must match the columns
                // CriarGridProduto_MatPrima creates. Finalizing shows every row at status 4 until
                // a delivered quantity is edited. Validity and registration flags read as 1 or
                // True become "1", anything else "0".
                GridProduto_MateriaPrima.Rows.Add(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido ? 4 : Convert.ToInt32(r["ipc_status_IN"]),
                    r["ipc_produto_IN"], r["ipc_materiaprima_IN"], r["referencia"].ToString().Trim(), r["descricao"], r["cor"], r["tamanho"], r["unidade"].ToString().Trim(),
                    preco.ToString("C"), qtd, (qtd * preco).ToString("C"), entregue, (entregue * preco).ToString("C"), Math.Max(qtd - entregue, 0), Math.Max(entregue - qtd, 0),
                    r["ipc_cor_IN"], r["ipc_tamanho_IN"], Convert.ToDouble(r["ipc_valorfreteimpostos_DB"]).ToString("C"), Convert.ToDouble(r["ipc_custototal_DB"]).ToString("C"),
                    r["ipc_sku_IN"], r["validade"].ToString() == "1" || r["validade"].ToString() == "True" ? "1" : "0",
                    r["registro"].ToString() == "1" || r["registro"].ToString() == "True" ? "1" : "0", r["ipc_fatorconversao_DB"]);
            }
        }

        /// <summary>
        /// Resets the header and item entry fields to new-order defaults and empties the item grid
        /// before recomputing the total.
        /// </summary>
        private void LimparCampos()
        {
            txtFornecedor.Text = "";
            cmbFornecedor.Text = "";
            txtFornecedor.Enabled = cmbFornecedor.Enabled = true;
            dtDataCadastro.Value = DateTime.Now;
            dtPrevisaoEntrega.Value = DateTime.Now;
            txtVolume.Text = "0";
            txtObservacao.Text = "";
            txtDesconto.Text = txtValorFrete.Text = txtValorImpostos.Text = 0.ToString("C");
            txtValorPagar.Text = txtValorPagarExcedido.Text = 0.ToString("C");
            // New orders move stock by default.
            chkMovimentarEstoque.Checked = true;
            GridProduto_MateriaPrima.Rows.Clear();
            LimparCamposProdutoMatPrima();
            CalculaTotalPedido();
        }

        private void LimparCamposProdutoMatPrima()
        {
            txtReferencia.Text = "";
            cmbProdutos_MateriaPrima.Text = "";
            // The data sources are unbound before the combo texts are cleared.
            cmbCor.DataSource = null;
            cmbTamanho.DataSource = null;
            cmbCor.Text = cmbTamanho.Text = "";
            txtQtd.Text = "0";
            txtEstoque.Text = "0";
            txtPrecoCompra.Text = 0.ToString("C");
            txtTotalItem.Text = 0.ToString("C");
        }

        /// <summary>
        /// Stock of the delivered rows (quantity times the conversion factor) into the warehouse when
        /// finalizing, out of it when reversing; nothing when the order does not move stock.
        /// </summary>
        private bool MovimentaEstoqueProdutoMateriaPrima()
        {
            try
            {
                // Raw-material purchases and orders with stock movement switched off return true
                // without moving anything.
                if (!chkMovimentarEstoque.Checked || !_blnCompraProduto) return true;
                // A reversal takes stock out ("S"); every other action puts it in ("E").
                string tipo = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar ? "S" : "E";
                foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                {
                    // Stock is the delivered quantity times the conversion factor: 5 boxes with a
                    // factor of 12 move 60 units.
                    double qtd = double.Parse(dr.Cells["Qtd. Entregue"].Value.ToString()) * double.Parse(dr.Cells["Fator Conversão"].Value.ToString());
                    // Rows with nothing delivered are skipped.
                    if (qtd <= 0) continue;
                    new Estoque().Movimentar(int.Parse(dr.Cells["Produto"].Value.ToString()), int.Parse(dr.Cells["Sku"].Value.ToString()), int.Parse(cmbArmazem.SelectedValue.ToString()),
                        tipo, qtd, tooUsuario.Text, (tipo == "E" ? "Compra Nº " : "Estorno da Compra Nº ") + _pCodigoPedido);
                }
                // Registration numbers are stored only on an entry, and only if
                // Preencher_DT_Registros has filled the table.
                if (_DTRegistros != null && tipo == "E")
                    foreach (DataRow r in _DTRegistros.Rows)
                        new produto_imei().Incluir_Registro_Compra(_pCodigoPedido, int.Parse(r["Produto"].ToString()), int.Parse(r["Sku"].ToString()), r["Nº Registro"].ToString());
                return true;
            }
            catch (Exception ex)
            {
                // The first failure ends the loop, shows its message and returns false; movements
                // made before it are not reversed here.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>With "Atualizar Custo" the SKUs' unit cost becomes the row's cost with freight and taxes over the conversion factor.</summary>
        private void AtualizaCusto()
        {
            // Nothing happens without the checkbox or for raw-material purchases.
            if (!chkAtualizarCusto.Checked || !_blnCompraProduto) return;
            foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
            {
                // A cost with freight and taxes of 120.00 and a factor of 12 give a unit cost of
                // 10.0000; a factor of zero or less divides by 1.
                double custo = double.Parse(dr.Cells["R$ Custo + Frete + Impost."].Value.ToString().Replace("R$", ""));
                double fator = double.Parse(dr.Cells["Fator Conversão"].Value.ToString());
                // Zero-cost rows keep their stored cost, and the sale-price checkbox is passed on
                // to the SKU update.
                if (custo > 0)
                    new ProdutoCorTamanho().AtualizarCustoPorSku(int.Parse(dr.Cells["Sku"].Value.ToString()), Math.Round(custo / (fator > 0 ? fator : 1), 4), chkAtualizaPrecoVenda.Checked);
            }
        }

        /// <summary>The payable titles of the finalized order: one of the instalments, one of the excess when it has instalments of its own.</summary>
        private void GerarFinanceiroCompra()
        {
            if (!chkGerarFinanceiro.Checked) return;
            // Each grid with rows becomes one title worth the sum of its instalments, plus one
            // instalment per row. An empty excess grid yields no second title.
            foreach (DataGridView grid in new[] { GridParcelas, GridParcelasExcedido })
            {
                if (grid.Rows.Count == 0) continue;
                // Each grid takes its condition code from its own combo, while the bank and the
                // payment form are shared by both titles.
                ComboBox condicao = grid == GridParcelas ? cmbCondicaoPagamento : cmbCondicaoPagamentoExcedido;
                double total = 0;
                // The total is summed from the formatted cells, so it equals the instalments
                // exactly, e.g. 33.33 + 33.33 + 33.34 = 100.00.
                foreach (DataGridViewRow r in grid.Rows) total += double.Parse(r.Cells["Valor Parcela"].Value.ToString().Replace("R$", ""));
                int titulo = 0, parcela = 0;
                int banco = int.Parse(cmbBanco.SelectedValue.ToString()), forma = int.Parse(cmbFormaPagamento.SelectedValue.ToString()), cond = int.Parse(condicao.SelectedValue.ToString());
                Financeiro fin = new Financeiro();
                // The document is "COM:" plus the order code, and the excess title's description
                // ends in " (excedente)". titulo comes back by ref and links the instalments to
                // the title.
                fin.Incluir("COM:" + _pCodigoPedido, total, banco, forma, cond, 0, "Compra Nº " + _pCodigoPedido + (grid == GridParcelas ? "" : " (excedente)"), false,
                    int.Parse(txtFornecedor.Text), 0, tooUsuario.Text, DateTime.Now, 0, "", "", ref titulo, 0, 0, 0, 0, dllConexao.Ambiente.ObterInstancia().Empresa, 0, 0, 0, 0,
                    _pCodigoPedido, 0, 0, 0, "Compra", 0);
                foreach (DataGridViewRow r in grid.Rows)
                {
                    // Each row's number, due date and value become one instalment of that title.
                    double valor = double.Parse(r.Cells["Valor Parcela"].Value.ToString().Replace("R$", ""));
                    fin.IncluirParcela(titulo, valor, DateTime.Parse(r.Cells["Vencimento"].Value.ToString()), int.Parse(r.Cells["Parcela"].Value.ToString()), 0, forma,
                        ref parcela, false, "", cond, valor, 0, 0, 0, banco, 0);
                }
            }
        }

        /// <summary>
        /// The registration numbers of the delivered rows that control them, typed one per unit
        /// (separated by ';'); false when any is missing.
        /// </summary>
        private bool Preencher_DT_Registros()
        {
            // The table is rebuilt on every call, so numbers typed in an earlier attempt are
            // dropped.
            _DTRegistros = new DataTable();
            _DTRegistros.Columns.Add("Produto");
            _DTRegistros.Columns.Add("Sku");
            _DTRegistros.Columns.Add("Nº Registro");
            foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
            {
                // The delivered quantity is truncated to a whole count, so 3.7 asks for 3 numbers.
                int qtd = (int)double.Parse(dr.Cells["Qtd. Entregue"].Value.ToString());
                // Only rows whose ControlaNumeroRegistro is "1" and that have something delivered
                // are asked for numbers.
                if (dr.Cells["ControlaNumeroRegistro"].Value.ToString() != "1" || qtd <= 0) continue;
                string numeros = Microsoft.VisualBasic.Interaction.InputBox("Nº de Registro de " + dr.Cells["Descrição"].Value + " (" + qtd + ", separados por ';')", "Controle de Nº de Registros", "");
                // Empty entries are dropped, so "A1;;A2;" counts 2. A count other than the
                // delivered units returns false at once.
                string[] lista = numeros.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (lista.Length != qtd) return false;
                foreach (string n in lista) _DTRegistros.Rows.Add(dr.Cells["Produto"].Value, dr.Cells["Sku"].Value, n.Trim());
            }
            return true;
        }

        private void btBuscarVariacao_Click(object sender, EventArgs e)
        {
            CarregaTelaBuscarVariacao();
        }

        /// <summary>The product's grid of colours and sizes: each quantity typed there becomes a row of the order at the price typed.</summary>
        private void CarregaTelaBuscarVariacao()
        {
            // The grid opens only for a product purchase with a product loaded.
            if (!_blnCompraProduto || _pCodigoProdutoMateiraPrima == 0) return;
            Forms.GradeSku.GradeSku grade = new Forms.GradeSku.GradeSku();
            grade.CodigoProduto = _pCodigoProdutoMateiraPrima;
            grade.ExibePreco = true;
            grade.PrecoCusto = true;
            grade.ShowDialog();
            // Closing the grid without confirming adds nothing.
            if (!grade.Confirmou) return;
            foreach (DataRow r in grade.DTQtdProdutos.Rows)
            {
                _pCodigoProdutoMateiraPrima = grade.CodigoProduto;
                // CarregarProduto resets the purchase price, so the grid's price is written after
                // it and before IncluirProdutoMatPrimaPedido adds the row.
                CarregarProduto();
                new UtilForms().LocalizarItemNaCombo(int.Parse(r["CodCor"].ToString()), ref cmbCor);
                new UtilForms().LocalizarItemNaCombo(int.Parse(r["CodTamanho"].ToString()), ref cmbTamanho);
                txtQtd.Text = r["Qtd"].ToString();
                txtPrecoCompra.Text = double.Parse(r["Preco"].ToString()).ToString("C");
                IncluirProdutoMatPrimaPedido();
            }
        }

        public string RetornaSomenteNumeros(string Texto)
        {
            return new UtilForms().RetornaSomenteNumeros(Texto);
        }
    }
}

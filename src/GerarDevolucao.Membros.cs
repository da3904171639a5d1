/*
 * Builds a return or exchange in the form. Load sets up the combos and the two grids, then calls
 * CarregarDevolucao to refill a saved return or draft when Codigo is above zero. CarregarVenda
 * finds the sale from the number and kind typed. CarregarProdutoDevolucao looks up a product,
 * IncluirProdutoDevolucao adds it as a row, and every change ends in CalculaTotaDevolucao. The
 * returns grid is the shared state: its column names are the keys that the totals, the serial list
 * of Preencher_DT_Registros and the stock moves of Movimentar all read, so renaming a column
 * breaks each of them. Stock moves write _intCodigoDevolucao into their note, so it must be set
 * first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// A return or exchange: of a client's counter sale or order (the number typed with its kind), or
    /// of a supplier's entry invoice; credit or cash back, stock back, print, NF-e of the return.
    /// </summary>
    public partial class GerarDevolucao : Form
    {
        /// <summary>
        /// The action the caller sets through Acao before the form is shown. Load reads it to label
        /// the save button "Excluir" or "Salvar", and hides the button when the form is only for
        /// viewing.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        private Pedido _Pedido = new Pedido();
        /// <summary>
        /// Data access for returns, kept for the form's life. It finds the sale's invoice and loads
        /// a saved return with its items.
        /// </summary>
        private Devolucao_Troca _Devolucao_Troca = new Devolucao_Troca();
        private Financeiro _Financeiro = new Financeiro();
        private Credito _credito = new Credito();
        /// <summary>
        /// Code of the return being edited. When it is above zero at Load the return is loaded, and
        /// it is appended to every stock move's note.
        /// </summary>
        private int _intCodigoDevolucao;
        /// <summary>
        /// Financial movement code read from a loaded return; 0 for a new one.
        /// </summary>
        private int _intCodigoFinanceiro;
        /// <summary>
        /// Credit code read from a loaded return; 0 for a new one.
        /// </summary>
        private int _intCodigoCredito;
        /// <summary>
        /// Only one of this and _CodigoVendaBalcao holds the sale. CarregarVenda and
        /// CarregarDevolucao put the number in the counter-sale code when the kind is "Venda
        /// balcão" and zero the other, or the reverse.
        /// </summary>
        private int _CodigoPedidoDeVenda;
        private int _CodigoVendaBalcao;
        /// <summary>The supplier and entry invoice of a supplier's return (from its draft), 0 for a client's.</summary>
        private int _intCodigoFornecedor, _intCodigoNotaEntrada;
        /// <summary>
        /// Invoice number of the sale, from RetornarNotaFiscalDaVenda. It is refreshed whenever the
        /// number or the kind changes.
        /// </summary>
        private int _NumeroNFe;
        /// <summary>
        /// Product being typed on the entry line. CarregarProdutoDevolucao sets it; it is 0 when no
        /// product is found or after a row is added, and then IncluirProdutoDevolucao refuses to
        /// add.
        /// </summary>
        private int _pCodigoProduto;
        /// <summary>
        /// True for a return to a supplier. It reverses the stock direction in both
        /// MovimentaEstoqueProduto and MovimentaEstoqueProdutoSaida.
        /// </summary>
        private bool _DevolucaoDeFornecedor;
        /// <summary>
        /// Key of the invoice that a supplier's return refers to. A key set by the caller is kept
        /// over the one stored with the draft.
        /// </summary>
        private string _ChaveEletronica_REFDevFornecedor = "";
        /// <summary>
        /// Serial numbers to return, one row per unit, rebuilt by every call to
        /// Preencher_DT_Registros.
        /// </summary>
        private DataTable _DTRegistros = new DataTable();

        public Util_Ambiente.Enu_AcaoForm Acao { get { return _EnuAcao; } set { _EnuAcao = value; } }
        public int Codigo { get { return _intCodigoDevolucao; } set { _intCodigoDevolucao = value; } }
        public int CodigoPedidoDeVenda { get { return _CodigoPedidoDeVenda; } set { _CodigoPedidoDeVenda = value; } }
        public bool DevolucaoDeFornecedor { get { return _DevolucaoDeFornecedor; } set { _DevolucaoDeFornecedor = value; } }
        public string ChaveEletronicaREF_DevFornecedor { get { return _ChaveEletronica_REFDevFornecedor; } set { _ChaveEletronica_REFDevFornecedor = value; } }

        public GerarDevolucao()
        {
            InitializeComponent();
            // Load reads Acao and Codigo, so the caller must set them before showing the form.
            Load += GerarDevolucao_Load;
        }

        private void GerarDevolucao_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            UtilForms uf = new UtilForms();
            uf.PreencherComboCliente(ref cmbClientes, 0, false);
            ComboBox armazem = cmbArmazem;
            uf.PreencherComboArmazem(ref armazem, false);
            // The first warehouse is preselected so stock moves have one. The index is set only
            // when the list has items, since selecting index 0 in an empty ComboBox throws.
            if (armazem.Items.Count > 0) armazem.SelectedIndex = 0;
            uf.PreencherComboProduto(ref cmbProdutoDevolucao, false);
            GridProdutosDevolucao.Columns.Clear();
            GridProdutosDevolucao.AllowUserToAddRows = false;
            // Later code reads cells by these names, so they must match exactly. The first,
            // unnamed column receives 1 in every row added by this form.
            foreach (string c in new[] { "", "Produto", "Ref.", "Nome do Produto", "Cor", "Tamanho", "Preço", "Qtd.", "Qtd. Dev.", "Total Dev.", "CodigoCor", "CodigoTamanho",
                "ControlaNumeroRegistro", "Sku", "Nº Série" })
                GridProdutosDevolucao.Columns.Add(c, c);
            // Codes and flags sit in hidden columns so each row carries what the serial check and
            // the stock moves need.
            foreach (string c in new[] { "", "Produto", "CodigoCor", "CodigoTamanho", "ControlaNumeroRegistro", "Sku" })
                GridProdutosDevolucao.Columns[c].Visible = false;
            // Only the returned quantity and the serial numbers can be edited. Every other cell,
            // including the sold quantity and the price, is read-only.
            foreach (DataGridViewColumn c in GridProdutosDevolucao.Columns)
                c.ReadOnly = c.Name != "Qtd. Dev." && c.Name != "Nº Série";
            // Leaving an edited cell recomputes the totals, so a typed Qtd. Dev. updates its Total
            // Dev. and the return's value.
            GridProdutosDevolucao.CellEndEdit += (s, a) => CalculaTotaDevolucao();
            GridProdutosTroca.Columns.Clear();
            GridProdutosTroca.AllowUserToAddRows = false;
            foreach (string c in new[] { "Produto", "Ref.", "Nome do Produto", "Cor", "Tamanho", "Preço", "Qtd." })
                GridProdutosTroca.Columns.Add(c, c);
            // Picking a client puts its code in txtCliente, which CarregarProdutoDevolucao reads
            // to look up the client's last price.
            cmbClientes.RowSelected += (s, a) => { if (cmbClientes.Value != null) txtCliente.Text = cmbClientes.Value.ToString(); };
            // The number losing focus and a change of kind both re-resolve the sale, so the two
            // codes follow whatever was entered last.
            txtNumeroRomaneio.Validated += (s, a) => CarregarVenda();
            cmbTipoSaida.SelectedIndexChanged += (s, a) => CarregarVenda();
            // Defaults are written before a saved return is loaded, so the loaded values replace
            // them. The currency fields start as 0 formatted in the current culture.
            txtQtdItens.Text = txtQtdItensDevolucao.Text = "0";
            txtTotalProdutos.Text = txtTotalDevolucaoPedido.Text = txtCreditoUsado.Text = 0.ToString("C");
            txtPercentualDesconto.Text = "0";
            txtQtdDevolucao.Text = "0";
            txtPrecoDevolucao.Text = txtTotalItemDevolucao.Text = 0.ToString("C");
            chkMovimentaEstoque.Checked = true;
            if (_intCodigoDevolucao > 0) CarregarDevolucao();
            btSalvar.Text = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir ? "Excluir" : "Salvar";
            btSalvar.Visible = _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
        }

        /// <summary>The counter sale or order the number names, by the kind chosen, and its invoice.</summary>
        private void CarregarVenda()
        {
            int numero;
            // Text that is not a whole number leaves 0, so both codes become 0.
            int.TryParse(txtNumeroRomaneio.Text, out numero);
            // Any kind other than "Venda balcão" is treated as an order. For example, 152 with
            // "Pedido de venda" gives order 152 and counter sale 0.
            _CodigoVendaBalcao = cmbTipoSaida.Text == "Venda balcão" ? numero : 0;
            _CodigoPedidoDeVenda = cmbTipoSaida.Text == "Venda balcão" ? 0 : numero;
            // The invoice is looked up with both codes, one of which is 0.
            _NumeroNFe = _Devolucao_Troca.RetornarNotaFiscalDaVenda(_CodigoPedidoDeVenda, _CodigoVendaBalcao);
        }

        /// <summary>A recorded return (or the draft of a supplier's return) with its items.</summary>
        private void CarregarDevolucao()
        {
            DataRow dev = null;
            _Devolucao_Troca.RetornarDevolucaoPorCodigo(_intCodigoDevolucao, ref dev);
            // An unknown code leaves the form with its defaults.
            if (dev == null) return;
            txtCliente.Text = dev["dev_cliente_IN"].ToString();
            cmbClientes.Text = dev["cli_nome_VC"].ToString();
            _CodigoPedidoDeVenda = Convert.ToInt32(dev["dev_pedido_IN"]);
            _CodigoVendaBalcao = Convert.ToInt32(dev["dev_vendabalcao_IN"]);
            _intCodigoFornecedor = Convert.ToInt32(dev["dev_fornecedor_IN"]);
            _intCodigoNotaEntrada = Convert.ToInt32(dev["dev_notaentrada_IN"]);
            // The number is written before the kind, so a CarregarVenda raised by either change
            // reads back the same pair. The counter sale wins whenever it is above zero.
            txtNumeroRomaneio.Text = (_CodigoVendaBalcao > 0 ? _CodigoVendaBalcao : _CodigoPedidoDeVenda).ToString();
            cmbTipoSaida.Text = _CodigoVendaBalcao > 0 ? "Venda balcão" : "Pedido de venda";
            _intCodigoCredito = Convert.ToInt32(dev["dev_credito_IN"]);
            _intCodigoFinanceiro = Convert.ToInt32(dev["dev_movimentacaofinanceira_IN"]);
            // A key already set by the caller is kept; only an empty key takes the one stored with
            // the draft.
            if (_ChaveEletronica_REFDevFornecedor == "") _ChaveEletronica_REFDevFornecedor = dev["nfe_chave_VC"].ToString();
            chkDevolverDinheiro.Checked = Convert.ToBoolean(dev["dev_devolverdinheiro_BT"]);
            chkGerarCredito.Checked = Convert.ToBoolean(dev["dev_gerarcredito_BT"]);
            chkMovimentaEstoque.Checked = Convert.ToBoolean(dev["dev_movimentaestoque_BT"]);
            optTroca.Checked = Convert.ToBoolean(dev["dev_troca_BT"]);
            // A stored warehouse of 0 keeps the one preselected at Load.
            if (Convert.ToInt32(dev["dev_armazem_IN"]) > 0) cmbArmazem.Value = Convert.ToInt32(dev["dev_armazem_IN"]);
            txtObservacao.Text = dev["dev_observacao_VC"].ToString();
            txtPercentualDesconto.Text = dev["dev_percentualdesconto_DB"].ToString();
            DataTable itens = null;
            _Devolucao_Troca.RetornarItens(_intCodigoDevolucao, ref itens);
            // Rows are appended without clearing the grid, so this relies on running once, from
            // Load, on an empty grid. The serial-control flag is normalised to "1" or "0" because
            // the stored value may read as "1" or "True", and Preencher_DT_Registros accepts only
            // "1".
            foreach (DataRow r in itens.Rows)
                GridProdutosDevolucao.Rows.Add(1, r["idv_produto_IN"], r["pro_referencia_CH"].ToString().Trim(), r["pro_descricao_VC"], r["cor"], r["tamanho"],
                    Convert.ToDouble(r["idv_preco_DB"]).ToString("C"), r["idv_quantidade_DB"], r["idv_qtddevolvida_DB"], Convert.ToDouble(r["idv_totaldevolvido_DB"]).ToString("C"),
                    r["idv_cor_IN"], r["idv_tamanho_IN"], r["pro_controlanumeroregistro_BT"].ToString() == "1" || r["pro_controlanumeroregistro_BT"].ToString() == "True" ? "1" : "0",
                    r["sku"], r["serie"]);
            // Totals are recomputed from the loaded rows rather than taken from the record.
            CalculaTotaDevolucao();
        }

        /// <summary>The product of the reference (or of the combo) with its colours, sizes and the client's last price.</summary>
        private void CarregarProdutoDevolucao()
        {
            DataRow linha = null;
            Produto produto = new Produto();
            // A code already in _pCodigoProduto is looked up directly; otherwise the reference
            // typed is searched.
            if (_pCodigoProduto > 0) produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProduto, ref linha);
            else produto.RetornaroProdutoPorReferencia(txtReferenciaDevolucao.Text, ref linha, "", "", false, 0);
            if (linha == null)
            {
                MessageBox.Show("Não foi possível localizar o produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clearing the code stops IncluirProdutoDevolucao from adding a stale product.
                _pCodigoProduto = 0;
                return;
            }
            // From here the entry line refers to the product found, and its reference and name are
            // rewritten from the record.
            _pCodigoProduto = Convert.ToInt32(linha["pro_codigo_IN"]);
            txtReferenciaDevolucao.Text = linha["pro_referencia_CH"].ToString().Trim();
            cmbProdutoDevolucao.Text = linha["pro_descricao_VC"].ToString();
            new UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCorDevolucao, false, false);
            new UtilForms().PreencherComboTamanhoPorProduto(_pCodigoProduto, ref cmbTamanhoDevolucao, false);
            // The first colour and size are preselected when the product has any, because the
            // price lookup below needs both.
            foreach (ComboBox c in new[] { cmbCorDevolucao, cmbTamanhoDevolucao })
                if (c.Items.Count > 0) c.SelectedIndex = 0;
            // Suggests the last price this client paid for the colour and size; with no client
            // typed, client code 0 is sent. Without a colour or a size, the price keeps its
            // previous text.
            if (cmbCorDevolucao.SelectedValue != null && cmbTamanhoDevolucao.SelectedValue != null)
                txtPrecoDevolucao.Text = new PrecoClienteProduto().RetornoUltimoPrecoProdutoCliente(_pCodigoProduto, int.Parse(cmbCorDevolucao.SelectedValue.ToString()),
                    int.Parse(cmbTamanhoDevolucao.SelectedValue.ToString()), txtCliente.Text == "" ? 0 : int.Parse(txtCliente.Text)).ToString("C");
            txtQtdDevolucao.Text = "1";
            txtQtdDevolucao.Focus();
        }

        /// <summary>The product, colour and size typed, with the quantity returned (and sold) and its price, becomes a row.</summary>
        private void IncluirProdutoDevolucao()
        {
            // A product that was found, plus a colour and a size, are required.
            if (_pCodigoProduto == 0 || cmbCorDevolucao.SelectedValue == null || cmbTamanhoDevolucao.SelectedValue == null)
            {
                MessageBox.Show("Informe o produto, a cor e o tamanho.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtReferenciaDevolucao.Focus();
                return;
            }
            // The price is parsed after dropping "R$". A quantity of zero or below adds nothing
            // and shows no message.
            double qtd = double.Parse(txtQtdDevolucao.Text), preco = double.Parse(txtPrecoDevolucao.Text.Replace("R$", ""));
            if (qtd <= 0) return;
            int cor = int.Parse(cmbCorDevolucao.SelectedValue.ToString()), tamanho = int.Parse(cmbTamanhoDevolucao.SelectedValue.ToString());
            // The sold and returned quantities both start at the amount typed. The Sku cell
            // receives the code of this product, size and colour combination, which the stock
            // moves use.
            GridProdutosDevolucao.Rows.Add(1, _pCodigoProduto, txtReferenciaDevolucao.Text, cmbProdutoDevolucao.Text, cmbCorDevolucao.Text, cmbTamanhoDevolucao.Text,
                preco.ToString("C"), qtd, qtd, (qtd * preco).ToString("C"), cor, tamanho, new Produto().ProdutoPossuiControleRegistro(_pCodigoProduto) ? "1" : "0",
                new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(_pCodigoProduto, tamanho, cor), "");
            // The entry line is reset, so the next product needs a new lookup.
            _pCodigoProduto = 0;
            txtReferenciaDevolucao.Text = cmbProdutoDevolucao.Text = "";
            txtQtdDevolucao.Text = "0";
            txtPrecoDevolucao.Text = txtTotalItemDevolucao.Text = 0.ToString("C");
            CalculaTotaDevolucao();
            txtReferenciaDevolucao.Focus();
        }

        /// <summary>Each row's returned total, the quantities and totals, the return's value less the discount percent.</summary>
        private void CalculaTotaDevolucao()
        {
            double qtd = 0, total = 0, qtdDev = 0, totalDev = 0, desconto;
            foreach (DataGridViewRow r in GridProdutosDevolucao.Rows)
            {
                // The price is parsed from its currency text, and each row's Total Dev. is
                // rewritten as Qtd. Dev. times that price.
                double preco = double.Parse(r.Cells["Preço"].Value.ToString().Replace("R$", ""));
                double dev = double.Parse(r.Cells["Qtd. Dev."].Value.ToString());
                r.Cells["Total Dev."].Value = (dev * preco).ToString("C");
                qtd += double.Parse(r.Cells["Qtd."].Value.ToString());
                total += double.Parse(r.Cells["Qtd."].Value.ToString()) * preco;
                qtdDev += dev;
                totalDev += dev * preco;
            }
            // An unreadable percentage counts as 0.
            double.TryParse(txtPercentualDesconto.Text.Replace("%", ""), out desconto);
            txtQtdItens.Text = qtd.ToString();
            txtTotalProdutos.Text = total.ToString("C");
            txtQtdItensDevolucao.Text = qtdDev.ToString();
            // For example, a row priced 10 with 2 returned plus a row priced 5 with 1 returned
            // gives 25; with a 10% discount the return is 22.50. The discount applies only to the
            // return's value, not to the products' total.
            txtTotalDevolucaoPedido.Text = Math.Round(totalDev * (1 - desconto / 100), 2).ToString("C");
        }

        /// <summary>The serial numbers of the returned rows that control them: the row's "Nº Série", one per unit separated by ';'.</summary>
        private bool Preencher_DT_Registros()
        {
            // The table is rebuilt from scratch on every call, so a false result can leave it
            // partly filled.
            _DTRegistros = new DataTable();
            _DTRegistros.Columns.Add("Produto");
            _DTRegistros.Columns.Add("Sku");
            _DTRegistros.Columns.Add("Nº Registro");
            foreach (DataGridViewRow r in GridProdutosDevolucao.Rows)
            {
                // The returned quantity is truncated to whole units; for example, 2.5 counts as 2.
                int qtd = (int)double.Parse(r.Cells["Qtd. Dev."].Value.ToString());
                // Rows whose product does not control serial numbers, or with nothing returned,
                // are skipped.
                if (r.Cells["ControlaNumeroRegistro"].Value.ToString() != "1" || qtd <= 0) continue;
                // Empty entries are dropped, so "A1;;A2" counts as two serial numbers.
                string[] numeros = Convert.ToString(r.Cells["Nº Série"].Value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // The count must equal the units returned. A single mismatch fails the whole check
                // with false.
                if (numeros.Length != qtd) return false;
                // Each serial number becomes a row with its product and Sku, trimmed of
                // surrounding spaces.
                foreach (string n in numeros) _DTRegistros.Rows.Add(r.Cells["Produto"].Value, r.Cells["Sku"].Value, n.Trim());
            }
            return true;
        }

        /// <summary>The returned quantities go back into the warehouse (out of it when they go back to the supplier).</summary>
        private void MovimentaEstoqueProduto()
        {
            // The direction is E for a client's return and S for a supplier's. The note carries
            // the return's code, which must already be set.
            Movimentar(_DevolucaoDeFornecedor ? "S" : "E", "Devolução Nº ");
        }

        /// <summary>A deleted return moves its quantities the other way.</summary>
        private void MovimentaEstoqueProdutoSaida()
        {
            // The directions are swapped relative to MovimentaEstoqueProduto so that a deletion
            // undoes the earlier move.
            Movimentar(_DevolucaoDeFornecedor ? "E" : "S", "Exclusão da Devolução Nº ");
        }

        /// <summary>
        /// Moves stock only when the checkbox is on. Each row with a positive Qtd. Dev. becomes one
        /// move of its Sku in the selected warehouse, tagged with the user shown in the status bar
        /// and a note such as "Devolução Nº 45".
        /// </summary>
        private void Movimentar(string pTipo, string pObservacao)
        {
            if (!chkMovimentaEstoque.Checked) return;
            foreach (DataGridViewRow r in GridProdutosDevolucao.Rows)
            {
                double qtd = double.Parse(r.Cells["Qtd. Dev."].Value.ToString());
                if (qtd > 0)
                    new Estoque().Movimentar(int.Parse(r.Cells["Produto"].Value.ToString()), int.Parse(r.Cells["Sku"].Value.ToString()), int.Parse(cmbArmazem.Value.ToString()),
                        pTipo, qtd, tooUsuario.Text, pObservacao + _intCodigoDevolucao);
            }
        }

        public string RetornaSomenteNumeros(string Texto)
        {
            return new UtilForms().RetornaSomenteNumeros(Texto);
        }
    }
}

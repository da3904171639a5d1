/*
 * Windows Forms screen that builds a sales quote. Load fills the lookup combos. A quote typed by
 * code is loaded into the header fields and the product grid. Items are added by choosing a
 * product, then a colour, then a size, whose SKU row supplies price and cost. The _Carregando flag
 * is raised around programmatic changes so the selection handlers do not cascade, and each step
 * instead calls the next one directly (CarregarProduto, CarregarTamanhos, PrecoDoTamanho). Tax
 * rates use the UF fields set by SelecionarEndereco, totals are recomputed after grid edits, and
 * saving goes through btSalvar_Click with the action held in _EnuAcao.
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
    /// The quote's own members: the action it is opened with, items entered by product, colour
    /// and size, the quote loaded by its code, taxes and the seller's commission. Finalizar,
    /// Estornar and Excluir save with that action.
    /// </summary>
    public partial class GerarOrcamento : Form
    {
        /// <summary>
        /// Starts as new; CarregarOrcamento switches it to Acao_Alterar, and SalvarComo replaces it
        /// for a single save.
        /// </summary>
        Util_Ambiente.Enu_AcaoForm _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
        /// <summary>
        /// Stays zero until CarregarOrcamento succeeds, so Finalizar, Estornar and Excluir do
        /// nothing before a quote is loaded.
        /// </summary>
        long _pCodigoOrcamento;
        Orcamento _Orcamento = new Orcamento();
        ItemOrcamento _ItemOrcamento = new ItemOrcamento();
        /// <summary>
        /// _blnConfirmou is read by SalvarComo after the save handler returns. While _Carregando is
        /// true, the guarded selection handlers ignore their events.
        /// </summary>
        bool _blnConfirmou, _Carregando;
        /// <summary>
        /// Sigla and numeric code of the delivery address's UF, written by SelecionarEndereco.
        /// Until an address is selected they keep "" and 0, and those are the values IncluirItem
        /// passes to the tax lookup.
        /// </summary>
        string _strUFCliente = "";
        int _intUFCliente;
        /// <summary>
        /// SKU rows of the current product; null when no product is chosen, which makes
        /// CarregarTamanhos return early.
        /// </summary>
        DataTable _DTSkus;

        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }

        /// <summary>
        /// Of the selection handlers, the seller and address lambdas are not guarded by
        /// _Carregando: SelecionarVendedor checks the flag itself, and SelecionarEndereco always
        /// runs.
        /// </summary>
        public GerarOrcamento()
        {
            InitializeComponent();
            Load += GerarOrcamento_Load;
            btFechar.Click += (s, e) => Close();
            btFinalizar.Click += (s, e) => SalvarComo(Util_Ambiente.Enu_AcaoForm.Acao_FinalizarOrcamento);
            btEstornar.Click += (s, e) => SalvarComo(Util_Ambiente.Enu_AcaoForm.Acao_Estornar);
            btExcluir.Click += (s, e) => SalvarComo(Util_Ambiente.Enu_AcaoForm.Acao_Excluir);
            // Only Enter with a text that parses as a long loads a quote; any other code is
            // ignored without a message.
            txtCodigo.KeyDown += (s, e) => { long c; if (e.KeyCode == Keys.Enter && long.TryParse(txtCodigo.Text, out c)) CarregarOrcamento(c); };
            cmbCliente.RowSelected += (s, e) => { if (!_Carregando) SelecionarCliente(); };
            cmbVendedor.RowSelected += (s, e) => SelecionarVendedor();
            cmbEnderecoDeEntrega.RowSelected += (s, e) => SelecionarEndereco();
            cmbProduto.RowSelected += (s, e) => { if (!_Carregando) CarregarProduto(); };
            cmbCor.SelectedIndexChanged += (s, e) => { if (!_Carregando) CarregarTamanhos(); };
            cmbTamanho.SelectedIndexChanged += (s, e) => { if (!_Carregando) PrecoDoTamanho(); };
            btAdicionarItem.Click += (s, e) => IncluirItem();
            // With no current row nothing is removed and the totals are not recomputed.
            btExcluirItem.Click += (s, e) => { if (GridProduto.CurrentRow != null) { GridProduto.Rows.Remove(GridProduto.CurrentRow); CalculaTotalOrcamento(); } };
            chkAprovartodos.CheckedChanged += (s, e) => CalculaTotalOrcamento();
            GridProduto.CellEndEdit += (s, e) => CalculaTotalOrcamento();
            txtTotalFrete.TextChanged += txtFrete_TextChanged;
            txtTotalOutrasDespesas.TextChanged += txtOutrasDespesas_TextChanged;
            // The percentage discount and the value discount exclude each other: validating one
            // resets the other to zero before the totals are recomputed.
            txtPercentualDesconto.Validated += (s, e) => { txtTotalDesconto.Text = "R$ 0,00"; CalculaTotalOrcamento(); };
            txtTotalDesconto.Validated += (s, e) => { txtPercentualDesconto.Text = "0,00"; CalculaTotalOrcamento(); };
            txtPercentualComissao.Validated += (s, e) => CalcularComissaoVendedor();
        }

        private void GerarOrcamento_Load(object sender, EventArgs e)
        {
            // Filling the combos below can raise their selection events; the flag keeps them from
            // triggering the guarded handlers, such as SelecionarCliente and CarregarProduto.
            _Carregando = true;
            UtilForms util = new UtilForms();
            util.PreencherComboCliente(ref cmbCliente, 0, false);
            util.PreencherComboVendedor(ref cmbVendedor);
            util.PreencherComboOperacaoES(ref cmbOperacaoES);
            util.PreencherComboProduto(ref cmbProduto, true);
            util.PreencherComboTransportadora(ref cmbTransportadora);
            util.PreencherComboTabelaPreco(ref cmbTabPreco);
            ComboBox armazem = cmbArmazemNovo;
            util.PreencherComboArmazem(ref armazem, false);
            // The codes 0, 1, 2 and 9 are the value members, so the orc_tipodefrete_IN read in
            // CarregarOrcamento must be one of them for the combo to show it.
            DataTable fretes = new DataTable();
            fretes.Columns.Add("codigo", typeof(int));
            fretes.Columns.Add("descricao");
            fretes.Rows.Add(0, "Emitente");
            fretes.Rows.Add(1, "Destinatário");
            fretes.Rows.Add(2, "Terceiros");
            fretes.Rows.Add(9, "Sem Frete");
            cmbTipoDeFrete.ValueMember = "codigo";
            cmbTipoDeFrete.DisplayMember = "descricao";
            cmbTipoDeFrete.DataSource = fretes;
            // On an empty combo, index 0 would throw, so the combo is left with no selection
            // instead.
            cmbArmazemNovo.SelectedIndex = cmbArmazemNovo.Items.Count > 0 ? 0 : -1;
            cmbTabPreco.SelectedIndex = cmbTabPreco.Items.Count > 0 ? 0 : -1;
            cmbOperacaoES.SelectedIndex = cmbOperacaoES.Items.Count > 0 ? 0 : -1;
            dtDataInclusao.Value = DateTime.Now;
            CriarGridProduto();
            _Carregando = false;
            // Status 0 is a new quote: only Salvar is enabled.
            HabilitarBotoes(0);
        }

        /// <summary>Salvar for a new or changed quote; the other buttons save with their own action.</summary>
        private void SalvarComo(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            if (_pCodigoOrcamento == 0) return;
            _EnuAcao = pAcao;
            // The save handler is called directly, so it reads the action set just above.
            btSalvar_Click(this, EventArgs.Empty);
            // When the save is not confirmed, the action falls back to Acao_Alterar instead of
            // keeping the requested one; when it is confirmed, pAcao stays in _EnuAcao.
            if (!_blnConfirmou) _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
        }

        /// <summary>Open quotes change, finalize and delete; finalized ones reverse.</summary>
        private void HabilitarBotoes(int pStatus)
        {
            // Status 0 enables only Salvar, 1 enables Salvar, Finalizar and Excluir, and 2 enables
            // only Estornar; any status above 2 enables none of the four.
            btSalvar.Enabled = pStatus <= 1;
            btFinalizar.Enabled = btExcluir.Enabled = pStatus == 1;
            btEstornar.Enabled = pStatus == 2;
        }

        /// <summary>
        /// Each name is both the column Name and its header, and every cell in the file is
        /// addressed by these strings, so renaming one breaks those lookups. "ST?" is not in the
        /// list; it is inserted separately.
        /// </summary>
        static readonly string[] Colunas = { "Código", "Sku", "Ref.", "Nome do Produto", "Cor", "Tam.", "Qtd.", "Apr.", "Preço", "Total", "Custo", "CFOP", "% IPI",
            "% ICMS", "% ICMS ST", "% PIS", "% COFINS", "% IRPJ", "% CSLL", "% FCP", "ICMS INTRA", "ICMS INT.EST", "MVA", "MVA_ORIGINAL", "REDUCAO BASE",
            "Valor IPI", "Valor ICMS", "Valor ICMS ST", "Valor PIS", "Valor COFINS", "Valor IRPJ", "Valor CSLL", "Valor ICMS INTRA", "Valor ICMS INT.EST",
            "Base IPI", "Base ICMS", "Base ICMS ST", "Base PIS", "Base COFINS", "Base IRPJ", "Base CSLL", "codigocor", "codigotamanho" };

        private void CriarGridProduto()
        {
            GridProduto.Columns.Clear();
            GridProduto.AllowUserToAddRows = false;
            GridProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string nome in Colunas)
            {
                GridProduto.Columns.Add(nome, nome);
                // Only quantity, approved quantity and price can be edited in the grid; all other
                // columns are computed or loaded.
                GridProduto.Columns[nome].ReadOnly = !(nome == "Qtd." || nome == "Apr." || nome == "Preço");
            }
            // The checkbox column is placed just before "Valor IPI"; since it is outside Colunas,
            // NovaLinha sets it explicitly.
            GridProduto.Columns.Insert(GridProduto.Columns["Valor IPI"].Index, new DataGridViewCheckBoxColumn { Name = "ST?", HeaderText = "ST?", ReadOnly = true });
            GridProduto.Columns["Nome do Produto"].Width = 220;
            // "C" formats with the current culture's currency, which is the form Valor strips
            // again when reading the cells back.
            foreach (string nome in new[] { "Preço", "Total", "Custo" }) GridProduto.Columns[nome].DefaultCellStyle.Format = "C";
            foreach (string nome in new[] { "Qtd.", "Apr.", "Preço" }) GridProduto.Columns[nome].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto.Columns["codigocor"].Visible = GridProduto.Columns["codigotamanho"].Visible = false;
        }

        /// <summary>
        /// Removes "R$" and "%" and parses with the current culture; null, empty or unparseable
        /// input gives 0. For example, under pt-BR "R$ 1.234,56" becomes 1234.56, and "abc" becomes
        /// 0.
        /// </summary>
        private static double Valor(object pTexto)
        {
            double v;
            return double.TryParse(Convert.ToString(pTexto).Replace("R$", "").Replace("%", "").Trim(), out v) ? v : 0;
        }

        private DataGridViewRow NovaLinha(int pProduto, int pSku, string pReferencia, string pNome, int pCor, string pDescricaoCor, int pTamanho,
            string pDescricaoTamanho, double pQuantidade, double pAprovada, double pPreco, double pCusto)
        {
            // Rows.Add() returns the new index, so the row is already in the grid before its cells
            // are filled.
            DataGridViewRow r = GridProduto.Rows[GridProduto.Rows.Add()];
            // Zero-fills every listed column so that sums and Valor read 0 instead of null for tax
            // columns never set.
            foreach (string nome in Colunas) r.Cells[nome].Value = 0;
            r.Cells["Código"].Value = pProduto;
            r.Cells["Sku"].Value = pSku;
            r.Cells["Ref."].Value = pReferencia;
            r.Cells["Nome do Produto"].Value = pNome;
            r.Cells["Cor"].Value = pDescricaoCor;
            r.Cells["Tam."].Value = pDescricaoTamanho;
            r.Cells["Qtd."].Value = pQuantidade;
            r.Cells["Apr."].Value = pAprovada;
            r.Cells["Preço"].Value = pPreco;
            r.Cells["Custo"].Value = pCusto;
            r.Cells["CFOP"].Value = "";
            r.Cells["ST?"].Value = false;
            r.Cells["codigocor"].Value = pCor;
            r.Cells["codigotamanho"].Value = pTamanho;
            return r;
        }

        /// <summary>The quote of the code with its items; it is then changed, finalized, reversed or deleted.</summary>
        private void CarregarOrcamento(long pCodigo)
        {
            DataRow r = null;
            _Orcamento.RetornarOrcamentoPorCodigo(pCodigo, ref r);
            // A status of 3 is handled exactly like a quote that does not exist.
            if (r == null || Convert.ToInt32(r["orc_status_IN"]) == 3)
            {
                MessageBox.Show("Orçamento não encontrado.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _pCodigoOrcamento = pCodigo;
            txtCodigo.Text = pCodigo.ToString();
            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            // The flag keeps the client combo's RowSelected from firing. It is then lowered so
            // SelecionarCliente runs exactly once and rebuilds the address list before the address
            // value is set below.
            _Carregando = true;
            dtDataInclusao.Value = Convert.ToDateTime(r["orc_datainclusao_DT"]);
            cmbCliente.Value = r["orc_cliente_IN"];
            _Carregando = false;
            SelecionarCliente();
            _Carregando = true;
            cmbEnderecoDeEntrega.Value = r["orc_endereco_IN"];
            // The seller combo is set only for a positive code, while txtVendedor receives the
            // stored code in either case.
            if (Convert.ToInt32(r["orc_vendedor_IN"]) > 0) cmbVendedor.Value = r["orc_vendedor_IN"];
            txtVendedor.Text = r["orc_vendedor_IN"].ToString();
            // Set while _Carregando is true, so SelecionarVendedor does not overwrite the stored
            // percentage with the seller's default.
            txtPercentualComissao.Text = Convert.ToDouble(r["orc_percentualcomissao_DB"]).ToString("N2");
            cmbOperacaoES.Value = r["orc_operacao_IN"];
            cmbArmazemNovo.Value = r["orc_armazem_IN"];
            cmbTabPreco.SelectedValue = r["orc_tabelapreco_IN"];
            chkTransformarEmVendaPDV.Checked = Convert.ToInt32(r["orc_vendapdv_BT"]) == 1;
            cmbTipoDeFrete.Value = r["orc_tipodefrete_IN"];
            if (Convert.ToInt32(r["orc_transportadora_IN"]) > 0) cmbTransportadora.Value = r["orc_transportadora_IN"];
            txtVolume.Text = r["orc_volume_IN"].ToString();
            txtPesoLiquido.Text = Convert.ToDouble(r["orc_pesoliquido_DB"]).ToString("N2");
            txtPesoBruto.Text = Convert.ToDouble(r["orc_pesobruto_DB"]).ToString("N2");
            txtObservacao.Text = Convert.ToString(r["orc_observacao_VC"]);
            // Money is written in currency format, which CalculaTotalOrcamento and
            // CalcularComissaoVendedor read back through Valor.
            txtTotalDesconto.Text = Convert.ToDouble(r["orc_valordesconto_DB"]).ToString("C");
            txtTotalFrete.Text = Convert.ToDouble(r["orc_valorfrete_DB"]).ToString("C");
            txtTotalOutrasDespesas.Text = Convert.ToDouble(r["orc_valoroutrasdespesas_DB"]).ToString("C");
            // Cleared first so that items from a previously loaded quote do not stay in the grid.
            GridProduto.Rows.Clear();
            DataTable itens = null;
            _ItemOrcamento.RetornarItensOrcamento(pCodigo, ref itens);
            foreach (DataRow i in itens.Rows)
            {
                DataGridViewRow linha = NovaLinha(Convert.ToInt32(i["ito_produto_IN"]), Convert.ToInt32(i["ito_sku_IN"]), i["pro_referencia_CH"].ToString(),
                    i["pro_descricao_VC"].ToString(), Convert.ToInt32(i["ito_cor_IN"]), i["cor_descricao_VC"].ToString(), Convert.ToInt32(i["ito_tamanho_IN"]),
                    i["tam_descricao_VC"].ToString(), Convert.ToDouble(i["ito_quantidade_DB"]), Convert.ToDouble(i["ito_quantidadeaprovada_DB"]),
                    Convert.ToDouble(i["ito_preco_DB"]), Convert.ToDouble(i["ito_custo_DB"]));
                // Only these rates and the ST flag are restored from the item; the other tax
                // columns keep NovaLinha's zero.
                linha.Cells["CFOP"].Value = i["ito_cfop_VC"].ToString();
                linha.Cells["% IPI"].Value = Convert.ToDouble(i["ito_ipi_DB"]);
                linha.Cells["% ICMS"].Value = Convert.ToDouble(i["ito_icms_DB"]);
                linha.Cells["ICMS INTRA"].Value = Convert.ToDouble(i["ito_icmsstintra_DB"]);
                linha.Cells["ICMS INT.EST"].Value = Convert.ToDouble(i["ito_icmsinterestadual_DB"]);
                linha.Cells["MVA_ORIGINAL"].Value = Convert.ToDouble(i["ito_mvaoriginal_DB"]);
                linha.Cells["% FCP"].Value = Convert.ToDouble(i["ito_fcp_DB"]);
                linha.Cells["ST?"].Value = Convert.ToInt32(i["ito_calculast_BT"]) == 1;
            }
            // The totals and the button states are computed only after the whole grid is filled
            // and the flag is lowered.
            _Carregando = false;
            CalculaTotalOrcamento();
            HabilitarBotoes(Convert.ToInt32(r["orc_status_IN"]));
        }

        private void SelecionarCliente()
        {
            // Without a selected client, the text box and the address list keep their previous
            // contents.
            if (cmbCliente.SelectedValue == null) return;
            txtCliente.Text = cmbCliente.SelectedValue.ToString();
            DataTable enderecos = null;
            new Cliente().RetornarEnderecosPorCliente(Convert.ToInt32(cmbCliente.SelectedValue), ref enderecos);
            // Adds a display column formatted as street, number, " - ", city, "/" and UF
            // abbreviation.
            enderecos.Columns.Add("texto");
            foreach (DataRow e in enderecos.Rows)
                e["texto"] = e["end_logradouro_VC"] + ", " + e["end_numero_VC"] + " - " + e["end_cidade_VC"] + "/" + e["uf_abreviatura_CH"];
            cmbEnderecoDeEntrega.ValueMember = "end_codigo_IN";
            cmbEnderecoDeEntrega.DisplayMember = "texto";
            cmbEnderecoDeEntrega.DataSource = enderecos;
            // The first address is preselected. With no addresses the combo stays empty, and the
            // UF fields keep whatever they held before.
            if (enderecos.Rows.Count > 0) cmbEnderecoDeEntrega.SelectedIndex = 0;
        }

        private void SelecionarEndereco()
        {
            if (cmbEnderecoDeEntrega.Value == null) return;
            int endereco = Convert.ToInt32(cmbEnderecoDeEntrega.Value);
            // Two lookups on the same address: the numeric UF code and its sigla, both used later
            // by IncluirItem.
            _intUFCliente = new Cliente().RetornaUFEndereco(endereco);
            _strUFCliente = new Cliente().RetornaSigraUFEndereco(endereco);
        }

        private void SelecionarVendedor()
        {
            if (cmbVendedor.SelectedValue == null) return;
            txtVendedor.Text = cmbVendedor.SelectedValue.ToString();
            // While loading, only the code text is updated, so the commission percentage read from
            // the quote is kept.
            if (_Carregando) return;
            DataRowView v = cmbVendedor.SelectedItem as DataRowView;
            // The seller's default percentage is copied only when the bound row carries that
            // column; otherwise the typed percentage stays.
            if (v != null && v.Row.Table.Columns.Contains("ven_percentualcomissao_DB"))
                txtPercentualComissao.Text = Valor(v["ven_percentualcomissao_DB"]).ToString("N2");
            CalcularComissaoVendedor();
        }

        private void CarregarProduto()
        {
            if (cmbProduto.SelectedValue == null) return;
            _DTSkus = null;
            // With no warehouse selected, 1 is passed. The previous SKU table is dropped first, so
            // a failed lookup leaves it null.
            new ProdutoCorTamanho().RetornarSkusParaVenda(Convert.ToInt32(cmbProduto.SelectedValue), Convert.ToInt32(cmbArmazemNovo.Value ?? 1), ref _DTSkus);
            // Colours are filled under the flag so cmbCor's event does not call CarregarTamanhos
            // mid-fill; it is called once afterwards.
            _Carregando = true;
            UtilForms.PreencherCoresDosSkus(_DTSkus, cmbCor);
            _Carregando = false;
            CarregarTamanhos();
        }

        private void CarregarTamanhos()
        {
            if (_DTSkus == null || cmbCor.SelectedValue == null) return;
            // The same pattern as for colours: sizes are filled quietly, then the price is shown
            // once.
            _Carregando = true;
            UtilForms.PreencherTamanhosDaCor(_DTSkus, cmbCor, cmbTamanho);
            _Carregando = false;
            PrecoDoTamanho();
        }

        private DataRow SkuSelecionado()
        {
            return UtilForms.SkuDaCorETamanho(_DTSkus, cmbCor, cmbTamanho);
        }

        private void PrecoDoTamanho()
        {
            DataRow sku = SkuSelecionado();
            // No SKU matches the colour and size, so the price fields keep their values.
            if (sku == null) return;
            txtPrecoVenda.Text = Convert.ToDouble(sku["pct_preco_DB"]).ToString("C");
            // The item total is the quantity times the SKU price; for example, quantity "2" and
            // price 10.50 give R$ 21,00.
            txtTotalItem.Text = (Valor(txtQtd.Text) * Convert.ToDouble(sku["pct_preco_DB"])).ToString("C");
        }

        /// <summary>The product, colour and size chosen enter the quote with the rates towards the client's UF; nothing is approved yet.</summary>
        private void IncluirItem()
        {
            DataRow sku = SkuSelecionado();
            // A quantity of zero, a negative quantity or text that is not a number (Valor gives 0)
            // are all rejected with the same message.
            if (sku == null || Valor(txtQtd.Text) <= 0)
            {
                MessageBox.Show("Informe o produto, a cor, o tamanho e a quantidade.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int produto = Convert.ToInt32(cmbProduto.SelectedValue);
            DataRow p = null;
            // Reference and description come from the product record, while colour and size
            // descriptions come from the SKU row.
            new Produto().RetornaroProdutoPorCodigo_Basico(produto, ref p);
            // The price is read from txtPrecoVenda rather than the SKU, and the approved quantity
            // is 0, so the item adds nothing to IPI, ST or cost until an approved quantity is
            // typed.
            DataGridViewRow r = NovaLinha(produto, Convert.ToInt32(sku["pct_codigo_IN"]), p["pro_referencia_CH"].ToString(), p["pro_descricao_VC"].ToString(),
                Convert.ToInt32(sku["pct_cor_IN"]), sku["cor_descricao_VC"].ToString(), Convert.ToInt32(sku["pct_tamanho_IN"]), sku["tam_descricao_VC"].ToString(),
                Valor(txtQtd.Text), 0, Valor(txtPrecoVenda.Text), Convert.ToDouble(sku["pct_custo_DB"]));
            double ipi = 0, pis = 0, cofins = 0, icms = 0, icmsst = 0, irpj = 0, csll = 0, mva = 0, intra = 0, inter = 0, fcp = 0;
            bool st = false;
            // An empty client text is sent as client 0. The company's UF sigla is the origin, and
            // the address UF code is passed in both numeric positions.
            new Produto().RetornaPercentualImpostos(produto, Convert.ToInt32(txtCliente.Text == "" ? "0" : txtCliente.Text), _strUFCliente, ref ipi, ref pis, ref cofins,
                ref icms, ref icmsst, ref irpj, ref csll, ref mva, ref intra, ref inter, ref fcp, ref st, new Empresa().RetornaUFSigraEmpresa(dllConexao.Ambiente.ObterInstancia().Empresa),
                _intUFCliente, _intUFCliente, true, false);
            r.Cells["% IPI"].Value = ipi;
            r.Cells["% ICMS"].Value = icms;
            r.Cells["ICMS INTRA"].Value = intra;
            r.Cells["ICMS INT.EST"].Value = inter;
            // Both MVA columns get the rate only when the product has ST; otherwise both are 0.
            r.Cells["MVA_ORIGINAL"].Value = r.Cells["MVA"].Value = st ? mva : 0;
            r.Cells["% FCP"].Value = fcp;
            // The ST checkbox is set only when ST applies and the MVA is positive, so ST with a
            // zero MVA is not calculated.
            r.Cells["ST?"].Value = st && mva > 0;
            CalculaTotalOrcamento();
            LimparCamposProduto();
        }

        /// <summary>Each approved item's IPI, and its ICMS ST when it has ST: the raised base at the internal rate less the interstate ICMS.</summary>
        private void CalcularImpostosPorProduto()
        {
            double totalIPI = 0, totalST = 0;
            foreach (DataGridViewRow r in GridProduto.Rows)
            {
                // Everything is based on the approved quantity, not the requested one. Example:
                // Apr. 2 at 100.00 gives valor 200.00, and an IPI of 10% gives 20.00.
                double valor = Valor(r.Cells["Apr."].Value) * Valor(r.Cells["Preço"].Value);
                double ipi = Math.Round(valor * Valor(r.Cells["% IPI"].Value) / 100, 2), st = 0;
                r.Cells["Base IPI"].Value = valor;
                r.Cells["Valor IPI"].Value = ipi;
                if (Convert.ToBoolean(r.Cells["ST?"].Value))
                {
                    // Continuing the example: MVA 40% gives (200 + 20) × 1.4 = 308.00. With 18%
                    // intra and 12% interstate, ST = 55.44 − 26.40 = 29.04. A negative result is
                    // clamped to 0.
                    double baseST = Math.Round((valor + ipi) * (1 + Valor(r.Cells["MVA"].Value) / 100), 2);
                    st = Math.Max(Math.Round(baseST * Valor(r.Cells["ICMS INTRA"].Value) / 100 - (valor + ipi) * Valor(r.Cells["ICMS INT.EST"].Value) / 100, 2), 0);
                    // Only ST rows rewrite the base; for other rows "Base ICMS ST" keeps its
                    // earlier value, while "Valor ICMS ST" is always overwritten.
                    r.Cells["Base ICMS ST"].Value = baseST;
                }
                r.Cells["Valor ICMS ST"].Value = st;
                totalIPI += ipi;
                totalST += st;
            }
            txtTotalIPI.Text = totalIPI.ToString("C");
            txtTotalST.Text = totalST.ToString("C");
        }

        /// <summary>The seller's percentage on the products less the discount.</summary>
        private void CalcularComissaoVendedor()
        {
            // Example: products R$ 1.000,00 less a discount of R$ 100,00 at 5% gives a commission
            // of R$ 45,00.
            double baseComissao = Valor(txtValorTotalProdutos.Text) - Valor(txtTotalDesconto.Text);
            txtTotalComissao.Text = Math.Round(baseComissao * Valor(txtPercentualComissao.Text) / 100, 2).ToString("C");
            double custo = 0;
            // Cost counts only approved quantities, and profit is the commission base minus that
            // cost, ignoring taxes, freight and other expenses.
            foreach (DataGridViewRow r in GridProduto.Rows) custo += Valor(r.Cells["Apr."].Value) * Valor(r.Cells["Custo"].Value);
            txtTotalCusto.Text = custo.ToString("C");
            txtLucro.Text = (baseComissao - custo).ToString("C");
        }

        private void LimparCamposProduto()
        {
            // Clearing the combos under the flag keeps the product, colour and size handlers from
            // reloading SKUs or prices.
            _Carregando = true;
            cmbProduto.Value = null;
            cmbCor.DataSource = null;
            cmbTamanho.DataSource = null;
            _Carregando = false;
            _DTSkus = null;
            // The quantity goes back to 1 and the price fields back to zero currency, ready for
            // the next item.
            txtQtd.Text = "1";
            txtPrecoVenda.Text = "R$ 0,00";
            txtTotalItem.Text = "R$ 0,00";
        }

        private void LimparCampos()
        {
            // Only these header fields, the address list, the grid and the notes are cleared;
            // _pCodigoOrcamento, _EnuAcao and the total fields keep their values.
            _Carregando = true;
            txtCodigo.Text = "";
            cmbCliente.Value = null;
            txtCliente.Text = "";
            cmbVendedor.Value = null;
            txtVendedor.Text = "";
            cmbEnderecoDeEntrega.DataSource = null;
            GridProduto.Rows.Clear();
            txtObservacao.Text = "";
            _Carregando = false;
        }
    }
}

/*
 * Runs a Windows Forms sales-order screen. The load handler fills every combo and builds the
 * grids, then either reads a stored order by its code or starts a blank one. The event handlers
 * wired in the constructor route client, address, product, discount and price edits into
 * recalculation. Items enter the product grid through NovaLinha, and the totals, stock, lot and
 * registration checks later read those cells by column name. CalculaTotalPedido rebuilds the line
 * totals, discount, order total, commission and, with automatic due dates, the instalments. The
 * shared _Carregando flag makes the guarded handlers and the recalculation return early while
 * controls are filled by code, so that filling does not set off lookups.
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
    /// The sales order's own members: the action and code it is opened with, loading the order,
    /// entering items (by code, reference, name search), totals, taxes, instalments, stock,
    /// finance and lots.
    /// </summary>
    public partial class GerarPedido : Form
    {
        /// <summary>
        /// The action the form is opened for. Load reads it once to set the title and the save
        /// button. Item entry stops when it is Acao_Visualizar, and lot entry stops for
        /// Acao_Excluir and Acao_Em_FinalizacaoEstornar.
        /// </summary>
        Util_Ambiente.Enu_AcaoForm _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
        /// <summary>
        /// Order code. A value of 0 means a new order, so Load skips CarregarPedido and the kit
        /// components are not read. The stock observation, finance title, components and lots all
        /// use it as the order's key.
        /// </summary>
        long _pCodigoPedido;
        int _pSeriePedido = 1;
        Pedido _Pedido = new Pedido();
        ItemPedido _ItemPedido = new ItemPedido();
        Produto _Produto = new Produto();
        /// <summary>
        /// Client attributes copied from the client row in SelecionarCliente; _blnSomenteProducao
        /// is the one read from the order row in CarregarPedido.
        /// </summary>
        bool _blnConfirmou, _ObrigaFinanceiro, _blnEhContribuinteICMS, _blnPessoaFisica, _blnSomenteProducao, _blnSomentePagamentoAVista;
        /// <summary>
        /// While _Carregando is true, the guarded selection handlers, the recalculation in
        /// SelecionarEndereco, GerarParcelas and CalculaTotalPedido all return early. Whoever sets
        /// it must clear it again, as the finally in CarregarPedido and the catch in Load do.
        /// </summary>
        bool _EntrouNoActivated, _VendaSomenteComEstoque, _pGerouFinanceiro, _blnIncluiuManualmente, _ComponentesCarregados, _Carregando;
        /// <summary>
        /// _strUFEmpresa is filled in Load from the company code. _strUFCliente and _intUFCliente
        /// come from the delivery address in SelecionarEndereco.
        /// </summary>
        string _strUFCliente = "", _strUFEmpresa = "", _Referencia_selecionada = "", _Cor_selecionada = "", _Tamanho_selecionada = "";
        /// <summary>
        /// _intEmpresa is read from the connection environment when the form is constructed and is
        /// passed to the finance title as its company.
        /// </summary>
        int _intUFCliente, _intEmpresa = dllConexao.Ambiente.ObterInstancia().Empresa, _EnderecoEntrega, _pFormaPagamento;
        /// <summary>
        /// The debt of the selected client, refreshed each time SelecionarCliente runs.
        /// </summary>
        double _dblDebitoCliente;
        /// <summary>
        /// SKUs of the product being entered, for the chosen warehouse. The colour and size combos
        /// and SkuSelecionado read from this table. LimparCamposProduto sets it back to null, which
        /// makes CarregarTamanhos return early.
        /// </summary>
        DataTable _DTSkus;

        /// <summary>
        /// Must be set before the form is shown, since only Load reads it to pick the title and the
        /// save caption.
        /// </summary>
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }

        /// <summary>
        /// Set it before showing to open a stored order; Load calls CarregarPedido only when the
        /// value is above 0.
        /// </summary>
        public long Codigo
        {
            get { return _pCodigoPedido; }
            set { _pCodigoPedido = value; }
        }

        public GerarPedido()
        {
            InitializeComponent();
            // Attaches mnuGridProduto as the right-click menu of the items grid.
            GridProduto.ContextMenuStrip = mnuGridProduto;
            Load += GerarPedido_Load;
            btFechar.Click += (s, e) => Close();
            // Handlers guarded by _Carregando ignore selections made by code during loading, so
            // binding a combo does not start client, address or product lookups.
            cmbCliente.RowSelected += (s, e) => { if (!_Carregando) SelecionarCliente(); };
            // Enter in the client code box pushes the typed code into the client combo.
            txtCliente.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) cmbCliente.Value = txtCliente.Text; };
            // This handler is not guarded here; SelecionarVendedor checks _Carregando itself after
            // copying the code.
            cmbVendedor.RowSelected += (s, e) => SelecionarVendedor();
            cmbEnderecoDeEntrega.RowSelected += (s, e) => { if (!_Carregando) SelecionarEndereco(); };
            // Changing the operation reapplies it to the whole grid (product 0) before the totals
            // recompute.
            cmbOperacaoES.RowSelected += (s, e) => { if (!_Carregando) { AplicarOperacaoES(0); CalculaTotalPedido(); } };
            cmbProduto.RowSelected += (s, e) => { if (!_Carregando && cmbProduto.SelectedValue != null) CarregarProduto(Convert.ToInt32(cmbProduto.SelectedValue)); };
            // Only text that parses as an integer loads a product; any other text is ignored.
            txtCodigoProduto.KeyDown += (s, e) => { int c; if (e.KeyCode == Keys.Enter && int.TryParse(txtCodigoProduto.Text, out c)) CarregarProduto(c); };
            txtReferencia.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CarregaProduto_PorReferencia(); };
            cmbCor.SelectedIndexChanged += (s, e) => { if (!_Carregando) CarregarTamanhos(); };
            // GerarParcelas itself returns while loading or when due dates are manual.
            cmbCondicaoPagamento.SelectedIndexChanged += (s, e) => GerarParcelas();
            // The percentage discount and the amount discount exclude each other. Editing one
            // zeroes the other, and the recalculation then derives the zeroed one from it.
            // Example: products R$ 200,00 with 10% typed gives R$ 20,00.
            txtPercentualDescontoPedido.Validated += (s, e) => { txtTotalDesconto.Text = "R$ 0,00"; CalculaTotalPedido(); };
            txtTotalDesconto.Validated += (s, e) => { txtPercentualDescontoPedido.Text = "0,00"; CalculaTotalPedido(); };
            txtPercentualComissao.Validated += (s, e) => CalcularComissaoVendedor();
            // Editing quantity, confirmed quantity, price or registration number in the grid
            // recalculates everything.
            GridProduto.CellEndEdit += (s, e) => CalculaTotalPedido();
        }

        private void GerarPedido_Load(object sender, EventArgs e)
        {
            try
            {
                // The flag stays true through all the filling below, so binding combos does not
                // fire the client, product or operation logic.
                _Carregando = true;
                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
                _strUFEmpresa = new Empresa().RetornaUFSigraEmpresa(_intEmpresa);
                UtilForms util = new UtilForms();
                util.PreencherComboCliente(ref cmbCliente, 0, false);
                util.PreencherComboVendedor(ref cmbVendedor);
                util.PreencherComboOperacaoES(ref cmbOperacaoES);
                util.PreencherComboProduto(ref cmbProduto, false);
                util.PreencherComboProduto(ref cmbProdutoHistorico, true);
                util.PreencherComboTransportadora(ref cmbTransportadora);
                util.PreencherComboTabelaPreco(ref cmbTabPreco);
                // PreencherComboArmazem takes a ref ComboBox, and a ref argument must match that
                // type exactly, so the combo is passed through a local declared as ComboBox.
                ComboBox armazem = cmbArmazemNovo;
                util.PreencherComboArmazem(ref armazem, false);
                // dt is set back to null between lookups, so the table already bound to a combo is
                // not handed to the next Retornar call.
                DataTable dt = null;
                new Banco().RetornarBancosParaCombo(ref dt);
                Vincular(cmbBanco, dt, "ban_codigo_IN", "ban_nome_VC");
                dt = null;
                new AcessoADados.FormaDePagamento().RetornarTodasFormas(ref dt);
                Vincular(cmbFormaPagamento, dt, "fop_codigo_IN", "fop_descricao_VC");
                dt = null;
                new CondicaoDePagamento().RetornarTodasCondicoes(ref dt);
                Vincular(cmbCondicaoPagamento, dt, "con_codigo_IN", "con_descricao_VC");
                // Freight types are built here with fixed codes 0, 1, 2 and 9; further down, 9
                // (Sem Frete) is chosen as the default.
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
                cmbTipoEnvio.Items.AddRange(new object[] { "Correios PAC", "Correios SEDEX", "Transportadora", "Retirada" });
                // The search-by options start on the first one, Referência.
                cmbBucarPor.Items.AddRange(new object[] { "Referência", "Ean", "Ref. Sku", "Código Produto", "Código SKU" });
                cmbBucarPor.SelectedIndex = 0;
                CriarGridProduto();
                CriarGridParcelas();
                CriarGridProdutosComprados();
                dtDataInclusao.Value = DateTime.Now;
                dtPrevisaoEntrega.Value = DateTime.Now;
                // Index 0 is set only when items exist. On an empty combo, setting index 0 would
                // throw, while -1 just clears the selection.
                cmbArmazemNovo.SelectedIndex = cmbArmazemNovo.Items.Count > 0 ? 0 : -1;
                cmbTabPreco.SelectedIndex = cmbTabPreco.Items.Count > 0 ? 0 : -1;
                cmbTipoDeFrete.Value = 9;
                // Cleared before CarregarPedido, which sets and clears the flag itself. For a new
                // order, choosing the first operation then runs its handler normally.
                _Carregando = false;

                if (_pCodigoPedido > 0)
                    CarregarPedido();
                else if (cmbOperacaoES.Items.Count > 0)
                    cmbOperacaoES.SelectedIndex = 0;

                // Each action sets the window title. Viewing disables saving, and the other
                // actions rename the save button to the step they perform.
                switch (_EnuAcao)
                {
                    case Util_Ambiente.Enu_AcaoForm.Acao_Visualizar: Text = "Visualizar Pedido"; btSalvar.Enabled = false; break;
                    case Util_Ambiente.Enu_AcaoForm.Acao_Excluir: Text = "Excluir Pedido"; btSalvar.Text = "Excluir"; break;
                    case Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido: Text = "Finalizar Pedido"; btSalvar.Text = "Finalizar"; break;
                    case Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar: Text = "Estornar Finalização do Pedido"; btSalvar.Text = "Estornar"; break;
                    case Util_Ambiente.Enu_AcaoForm.CopiarPedido: Text = "Copiar Pedido"; btSalvar.Text = "Copiar"; break;
                    case Util_Ambiente.Enu_AcaoForm.Acao_Alterar: Text = "Alterar Pedido"; break;
                    default: Text = "Incluir Pedido"; break;
                }
                // Set only when Load completes without an exception.
                _EntrouNoActivated = true;
            }
            catch (Exception ex)
            {
                // Cleared here too, because an exception during filling would otherwise leave
                // every guarded handler disabled.
                _Carregando = false;
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Binds a plain combo with a first empty row of code 0, chosen.</summary>
        private static void Vincular(ComboBox pCombo, DataTable pDT, string pValor, string pTexto)
        {
            // The empty row goes into the caller's table at index 0 and is selected. Readers
            // therefore get 0 when nothing is chosen: for example, GerarParcelas makes no
            // instalments for condition 0.
            DataRow vazio = pDT.NewRow();
            vazio[pValor] = 0;
            vazio[pTexto] = "";
            pDT.Rows.InsertAt(vazio, 0);
            // ValueMember and DisplayMember are set before DataSource, so the binding uses them
            // from the start.
            pCombo.ValueMember = pValor;
            pCombo.DisplayMember = pTexto;
            pCombo.DataSource = pDT;
            pCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns a box text or grid cell into a number by dropping "R$" and "%" and trimming. Null,
        /// DBNull, empty or unparsable input gives 0. double.TryParse follows the current culture:
        /// with a comma decimal culture, "R$ 1.234,50" reads as 1234.5.
        /// </summary>
        private static double Valor(object pTexto)
        {
            double v;
            string t = Convert.ToString(pTexto).Replace("R$", "").Replace("%", "").Trim();
            return double.TryParse(t, out v) ? v : 0;
        }

        /// <summary>
        /// True only for a value that converts to the integer 1; null and DBNull give false, and a
        /// bool true also converts to 1.
        /// </summary>
        private static bool Sim(object pValor)
        {
            return pValor != null && pValor != DBNull.Value && Convert.ToInt32(pValor) == 1;
        }

        #region Grids
        /// <summary>
        /// These names are both headers and the keys by which every cell is read or written
        /// throughout the form, so a rename must be made at every lookup. NovaLinha first sets each
        /// of these cells to 0.
        /// </summary>
        static readonly string[] ColunasProduto = { "Código", "Sku", "Ref.", "Nome do Produto", "Cor", "Tam.", "Qtd.", "Conf.", "Preço", "Total", "Custo", "Estoque",
            "Reservado", "Nº IMEI | Registro", "CFOP", "CSOSN", "% IPI", "% ICMS", "% ICMS ST", "% PIS", "% COFINS", "% IRPJ", "% CSLL", "% FCP", "ICMS INTRA",
            "ICMS INT.EST", "MVA", "MVA_ORIGINAL", "REDUCAO BASE", "Valor IPI", "Valor ICMS", "Valor ICMS ST", "Valor PIS", "Valor COFINS", "Valor IRPJ",
            "Valor CSLL", "Valor ICMS INTRA", "Valor ICMS INT.EST", "Base IPI", "Base ICMS", "Base ICMS ST", "Base PIS", "Base COFINS", "Base IRPJ", "Base CSLL",
            "codigocor", "codigotamanho", "ControlaNumeroRegistro" };

        /// <summary>The items grid: a picture column (its click shows the product image), the item, then its taxes; ST? is a tick.</summary>
        private void CriarGridProduto()
        {
            GridProduto.Columns.Clear();
            GridProduto.AllowUserToAddRows = false;
            GridProduto.AllowUserToDeleteRows = false;
            GridProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Column 0 is an unnamed image column; NovaLinha always fills that index with a blank
            // 16×16 bitmap.
            GridProduto.Columns.Add(new DataGridViewImageColumn { Name = "", Width = 24, Image = new Bitmap(16, 16) });
            foreach (string nome in ColunasProduto)
            {
                GridProduto.Columns.Add(nome, nome);
                // Only quantity, confirmed quantity, price and registration number are editable;
                // the CellEndEdit handler recalculates after each edit.
                GridProduto.Columns[nome].ReadOnly = !(nome == "Qtd." || nome == "Conf." || nome == "Preço" || nome == "Nº IMEI | Registro");
            }
            // ST? is inserted just before Valor IPI, which shifts the index of every column after
            // it. NovaLinha and the readers find cells by name, so the shift does not affect them.
            GridProduto.Columns.Insert(GridProduto.Columns["Valor IPI"].Index, new DataGridViewCheckBoxColumn { Name = "ST?", HeaderText = "ST?", ReadOnly = true });
            GridProduto.Columns["Nome do Produto"].Width = 220;
            GridProduto.Columns["Preço"].DefaultCellStyle.Format = "C";
            GridProduto.Columns["Total"].DefaultCellStyle.Format = "C";
            GridProduto.Columns["Custo"].DefaultCellStyle.Format = "C";
            // Yellow marks the three numeric cells the user may edit.
            foreach (string nome in new[] { "Qtd.", "Conf.", "Preço" }) GridProduto.Columns[nome].DefaultCellStyle.BackColor = Color.Yellow;
            foreach (string nome in new[] { "codigocor", "codigotamanho", "ControlaNumeroRegistro", "Reservado" }) GridProduto.Columns[nome].Visible = false;
            // The cost column shows only with this permission, but costs are still loaded and
            // summed into total cost and profit.
            GridProduto.Columns["Custo"].Visible = new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false);
        }

        private void CriarGridParcelas()
        {
            GridParcelas.Columns.Clear();
            GridParcelas.AllowUserToAddRows = false;
            GridParcelas.Columns.Add("Parcela", "Parcela");
            // Due dates are stored as short-date text; GerarFinanceiroPedido parses them back with
            // DateTime.Parse, so both steps use the current culture.
            GridParcelas.Columns.Add("Vencimento", "Vencimento");
            GridParcelas.Columns.Add("Valor Parcela", "Valor Parcela");
            GridParcelas.Columns["Parcela"].ReadOnly = true;
            GridParcelas.Columns["Valor Parcela"].DefaultCellStyle.Format = "C";
        }

        /// <summary>Adds an item, whole at once (the selection handler reads its cells), with its taxes at zero; returns its row.</summary>
        private DataGridViewRow NovaLinha(int pProduto, int pSku, string pReferencia, string pNome, int pCor, string pDescricaoCor, int pTamanho,
            string pDescricaoTamanho, double pQuantidade, double pConferido, double pPreco, double pCusto, double pEstoque, string pRegistro, bool pControlaRegistro)
        {
            // The array is sized to the full column count, including the image and ST? columns, so
            // each value lands at its column's index.
            object[] valores = new object[GridProduto.Columns.Count];
            // Writes a value into the slot of the named column.
            Action<string, object> v = (nome, valor) => valores[GridProduto.Columns[nome].Index] = valor;
            // Every listed column starts at 0, so the tax cells hold numbers that the
            // recalculation can read.
            foreach (string nome in ColunasProduto) v(nome, 0);
            v("Código", pProduto);
            v("Sku", pSku);
            v("Ref.", pReferencia);
            v("Nome do Produto", pNome);
            v("Cor", pDescricaoCor);
            v("Tam.", pDescricaoTamanho);
            v("Qtd.", pQuantidade);
            v("Conf.", pConferido);
            v("Preço", pPreco);
            // The line total uses the confirmed quantity, as CalculaTotalPedido does. Example: 3
            // ordered, 2 confirmed at R$ 10,00 gives R$ 20,00.
            v("Total", pConferido * pPreco);
            v("Custo", pCusto);
            v("Estoque", pEstoque);
            v("Nº IMEI | Registro", pRegistro);
            v("CFOP", "");
            v("CSOSN", "");
            v("ST?", false);
            v("codigocor", pCor);
            v("codigotamanho", pTamanho);
            // Stored as the text "1" or "0", which Preencher_DT_Registros compares as a string.
            v("ControlaNumeroRegistro", pControlaRegistro ? "1" : "0");
            valores[0] = new Bitmap(16, 16);
            DataGridViewRow r = new DataGridViewRow();
            // CreateCells builds one cell per grid column and fills them in order from valores.
            r.CreateCells(GridProduto, valores);
            GridProduto.Rows.Add(r);
            return r;
        }
        #endregion

        #region Carregar pedido
        public void CarregarPedido()
        {
            DataRow r = null;
            // When no order is found, the form is left as it is and _Carregando is not touched.
            _Pedido.RetornarPedidoPorCodigo(_pCodigoPedido, ref r);
            if (r == null) return;
            // The flag stays true for the whole fill, so combo changes run no lookups or
            // recalculations. The finally clears it even if a conversion throws, and the single
            // recalculation runs afterwards.
            _Carregando = true;
            try
            {
                txtCodigo.Text = _pCodigoPedido.ToString();
                dtDataInclusao.Value = Convert.ToDateTime(r["ped_datainclusao_DT"]);
                if (r["ped_previsaoentrega_DT"] != DBNull.Value) dtPrevisaoEntrega.Value = Convert.ToDateTime(r["ped_previsaoentrega_DT"]);
                txtTotalPrevisaoDias.Text = Convert.ToString(r["ped_previsaodias_IN"]);
                // Status 1 shows Aberto, 2 Separado and 3 Finalizado; any other value shows
                // Cancelado.
                switch (Convert.ToInt32(r["ped_status_IN"]))
                {
                    case 1: txtStatus.Text = "Aberto"; break;
                    case 2: txtStatus.Text = "Separado"; break;
                    case 3: txtStatus.Text = "Finalizado"; break;
                    default: txtStatus.Text = "Cancelado"; break;
                }
                cmbOperacaoES.Value = r["ped_operacao_IN"];
                // A stored 0 means no warehouse or price table, so the default chosen in Load
                // stays.
                if (Convert.ToInt32(r["ped_armazem_IN"]) > 0) cmbArmazemNovo.Value = r["ped_armazem_IN"];
                if (Convert.ToInt32(r["ped_tabelapreco_IN"]) > 0) cmbTabPreco.SelectedValue = r["ped_tabelapreco_IN"];
                txtNumeroPedidoCompra.Text = Convert.ToString(r["ped_numeropedidocompra_VC"]);
                txtCliente.Text = r["ped_cliente_IN"].ToString();
                cmbCliente.Value = r["ped_cliente_IN"];
                // Called directly because the client handler is suppressed while loading. With
                // _Carregando true, it fills the client data and the first address but skips
                // copying the client's seller and price table, so the order's own values stay.
                SelecionarCliente();
                // Set again before the order's stored address replaces the first address that
                // SelecionarCliente picked.
                _Carregando = true;
                cmbEnderecoDeEntrega.Value = r["ped_endereco_IN"];
                // A null address is treated as 0.
                _EnderecoEntrega = Convert.ToInt32(r["ped_endereco_IN"] == DBNull.Value ? 0 : r["ped_endereco_IN"]);
                if (Convert.ToInt32(r["ped_vendedor_IN"] == DBNull.Value ? 0 : r["ped_vendedor_IN"]) > 0)
                {
                    cmbVendedor.Value = r["ped_vendedor_IN"];
                    txtVendedor.Text = r["ped_vendedor_IN"].ToString();
                }
                txtPercentualComissao.Text = Convert.ToDouble(r["ped_percentualcomissao_DB"]).ToString("N2");
                chkVendaDireta.Checked = Sim(r["ped_vendadireta_BT"]);
                chkMovimentaEstoque.Checked = Sim(r["ped_movimentaestoque_BT"]);
                // The credit box is checked whenever the stored credit used is above 0.
                chkUsarCredito.Checked = Convert.ToDouble(r["ped_creditousado_DB"]) > 0;
                cmbBanco.SelectedValue = r["ped_banco_IN"];
                cmbFormaPagamento.SelectedValue = r["ped_formapagamento_IN"];
                cmbCondicaoPagamento.SelectedValue = r["ped_condicaopagamento_IN"];
                optvencimentomanual.Checked = Sim(r["ped_vencimentomanual_BT"]);
                // The two options are kept opposite. Manual stops GerarParcelas from replacing the
                // instalments.
                optvencimentoautomatico.Checked = !optvencimentomanual.Checked;
                txtDetalhesFinanceiro.Text = Convert.ToString(r["ped_detalhesfinanceiro_VC"]);
                cmbTipoEnvio.Text = Convert.ToString(r["ped_tipoenvio_VC"]);
                cmbTipoDeFrete.Value = r["ped_tipodefrete_IN"];
                if (Convert.ToInt32(r["ped_transportadora_IN"]) > 0)
                {
                    cmbTransportadora.Value = r["ped_transportadora_IN"];
                    txtTransportadora.Text = r["ped_transportadora_IN"].ToString();
                }
                txtVolume.Text = Convert.ToString(r["ped_volume_IN"]);
                txtPesoLiquido.Text = Convert.ToDouble(r["ped_pesoliquido_DB"]).ToString("N2");
                txtPesoBruto.Text = Convert.ToDouble(r["ped_pesobruto_DB"]).ToString("N2");
                txtCodigoNFe.Text = r["nfs_numero_IN"].ToString();
                // The NF-e number is shown, and its record code is kept in the Tag.
                txtCodigoNFe.Tag = r["nfs_codigo_IN"];
                txtInformacaoAdicionalNFe.Text = Convert.ToString(r["ped_InformacaoAdicional_VC"]);
                txtObservacao.Text = Convert.ToString(r["ped_observacao_VC"]);
                txtPercentualDescontoPedido.Text = Convert.ToDouble(r["ped_percentualdesconto_DB"]).ToString("N2");
                txtTotalDesconto.Text = Convert.ToDouble(r["ped_valordesconto_DB"]).ToString("C");
                txtTotalFreteN.Text = Convert.ToDouble(r["ped_valorfrete_DB"]).ToString("C");
                txtTotalOutrasDespesas.Text = Convert.ToDouble(r["ped_valoroutrasdespesas_DB"]).ToString("C");
                _blnSomenteProducao = Sim(r["ped_somenteproducao_BT"]);

                // Items are rebuilt from storage through NovaLinha, then the CFOP, CSOSN, ST flag
                // and tax percentages are written onto each row.
                GridProduto.Rows.Clear();
                DataTable itens = null;
                _ItemPedido.RetornarItensPorPedido(_pCodigoPedido, ref itens);
                foreach (DataRow i in itens.Rows)
                {
                    // A null stored item cost falls back to the current cost of that product,
                    // colour and size.
                    DataGridViewRow linha = NovaLinha(Convert.ToInt32(i["ite_produto_IN"]), Convert.ToInt32(i["ite_sku_IN"]), i["pro_referencia_CH"].ToString(),
                        i["pro_descricao_VC"].ToString(), Convert.ToInt32(i["ite_cor_IN"]), i["cor_descricao_VC"].ToString(), Convert.ToInt32(i["ite_tamanho_IN"]),
                        i["tam_descricao_VC"].ToString(), Convert.ToDouble(i["ite_quantidade_DB"]), Convert.ToDouble(i["ite_conferido_DB"]),
                        Convert.ToDouble(i["ite_preco_DB"]), i["ite_custoitem_DB"] == DBNull.Value ? new ProdutoCorTamanho().RetornaCustoProProdutoCorTamanho(
                        Convert.ToInt32(i["ite_produto_IN"]), Convert.ToInt32(i["ite_cor_IN"]), Convert.ToInt32(i["ite_tamanho_IN"])) : Convert.ToDouble(i["ite_custoitem_DB"]),
                        Convert.ToDouble(i["ite_estoque_DB"]), Convert.ToString(i["ite_imei_registro_VC"]), Sim(i["controlaregistro"]));
                    linha.Cells["CFOP"].Value = Convert.ToString(i["ite_cfop_VC"]);
                    linha.Cells["CSOSN"].Value = Convert.ToString(i["ite_CSOSN_VC"]);
                    linha.Cells["ST?"].Value = Sim(i["ite_calculast_BT"]);
                    // Each pair maps a grid tax column to the item field it is read from.
                    string[,] taxas = { { "% IPI", "ite_ipi_DB" }, { "% ICMS", "ite_icms_DB" }, { "% ICMS ST", "ite_icmsst_DB" }, { "% PIS", "ite_pis_DB" },
                        { "% COFINS", "ite_cofins_DB" }, { "% IRPJ", "ite_irpj_DB" }, { "% CSLL", "ite_csll_DB" }, { "% FCP", "ite_fcp_DB" },
                        { "ICMS INTRA", "ite_icmsstintra_DB" }, { "ICMS INT.EST", "ite_icmsinterestadual_DB" }, { "MVA", "ite_mva_DB" },
                        { "MVA_ORIGINAL", "ite_mvaoriginal_DB" }, { "REDUCAO BASE", "ite_reducaodebase_DB" } };
                    for (int t = 0; t < taxas.GetLength(0); t++) linha.Cells[taxas[t, 0]].Value = Convert.ToDouble(i[taxas[t, 1]]);
                }

                GridParcelas.Rows.Clear();
                DataTable parcelas = null;
                _Pedido.RetornarParcelasPedido(_pCodigoPedido, ref parcelas);
                // Instalments are loaded exactly as stored, with their number, due date and value.
                foreach (DataRow p in parcelas.Rows)
                    GridParcelas.Rows.Add(p["ppe_parcela_IN"], Convert.ToDateTime(p["ppe_vencimento_DT"]).ToShortDateString(), Convert.ToDouble(p["ppe_valor_DB"]));

                // Whether this order already has a finance title is recorded in _pGerouFinanceiro.
                _pGerouFinanceiro = _Pedido.VerificaSeGerouFinanceiro(_pCodigoPedido);
            }
            finally
            {
                _Carregando = false;
            }
            // Runs once, after the flag is cleared. With automatic due dates, it regenerates the
            // instalments from the payment condition and replaces the ones just loaded.
            CalculaTotalPedido();
        }
        #endregion

        #region Cliente, vendedor e endereço
        /// <summary>The client's limit, credit, debt and blocks, its addresses, and the products it bought.</summary>
        private void SelecionarCliente()
        {
            // A cleared client combo does nothing.
            if (cmbCliente.SelectedValue == null) return;
            int cliente = Convert.ToInt32(cmbCliente.SelectedValue);
            txtCliente.Text = cliente.ToString();
            DataRow r = null;
            new Cliente().RetornaroClientePorCodigo(cliente, ref r);
            if (r == null) return;
            _dblDebitoCliente = new Cliente().RetornaDebitoCliente(cliente);
            txtLimiteCreditoCliente.Text = Valor(r["cli_limitecredito_DB"]).ToString("C");
            txtCreditoCliente.Text = new Credito().RetornarSaldo(cliente).ToString("C");
            // The blocked label is shown only when the client row has the block flag set to 1.
            lblClienteBloqueado.Visible = Sim(r["cli_bloqueado_BT"]);
            // Only person type "1" sets _blnPessoaFisica.
            _blnPessoaFisica = Convert.ToString(r["cli_tipopessoa_IN"]) == "1";
            _blnEhContribuinteICMS = Sim(r["cli_ehcontribuinteicms_BT"]);
            _blnSomentePagamentoAVista = Sim(r["cli_somentepagamentoavista_BT"]);
            // The seller and price table follow the client only on a user selection; while an
            // order loads, its stored values win.
            if (!_Carregando && Valor(r["cli_vendedor_IN"]) > 0) cmbVendedor.Value = r["cli_vendedor_IN"];
            if (!_Carregando && Valor(r["cli_tabelapreco_IN"]) > 0) cmbTabPreco.SelectedValue = r["cli_tabelapreco_IN"];

            DataTable enderecos = null;
            new Cliente().RetornarEnderecosPorCliente(cliente, ref enderecos);
            // A display column is added to the returned table. Example: "Rua A, 10 - Cidade/SP".
            enderecos.Columns.Add("texto");
            foreach (DataRow e in enderecos.Rows)
                e["texto"] = e["end_logradouro_VC"] + ", " + e["end_numero_VC"] + " - " + e["end_cidade_VC"] + "/" + e["uf_abreviatura_CH"];
            // The flag is saved and restored rather than cleared, so a call made during
            // CarregarPedido keeps the loading state, while selection changes caused by binding
            // the addresses are ignored by the address handler.
            bool carregando = _Carregando;
            _Carregando = true;
            cmbEnderecoDeEntrega.ValueMember = "end_codigo_IN";
            cmbEnderecoDeEntrega.DisplayMember = "texto";
            cmbEnderecoDeEntrega.DataSource = enderecos;
            if (enderecos.Rows.Count > 0) cmbEnderecoDeEntrega.SelectedIndex = 0;
            _Carregando = carregando;
            // Called once directly to read the first address's state and, outside loading,
            // recompute the taxes and totals.
            SelecionarEndereco();
            CarregarProdutosComprados();
        }

        private void SelecionarEndereco()
        {
            if (cmbEnderecoDeEntrega.Value == null) return;
            _EnderecoEntrega = Convert.ToInt32(cmbEnderecoDeEntrega.Value);
            // The address's state is read before the loading check, so it is current even while an
            // order loads.
            _intUFCliente = new Cliente().RetornaUFEndereco(_EnderecoEntrega);
            _strUFCliente = new Cliente().RetornaSigraUFEndereco(_EnderecoEntrega);
            if (_Carregando) return;
            // Called with 0, as after a multi-item search, whereas adding a single item passes
            // that product's code.
            CarregaPercentualTributosPorProduto(0);
            AplicarOperacaoES(0);
            CalculaTotalPedido();
        }

        private void SelecionarVendedor()
        {
            if (cmbVendedor.SelectedValue == null) return;
            // The seller code is copied even while loading, but the commission percentage is
            // changed only on a user choice.
            txtVendedor.Text = cmbVendedor.SelectedValue.ToString();
            if (_Carregando) return;
            DataRowView v = cmbVendedor.SelectedItem as DataRowView;
            // The percentage comes from the combo row only when its table has that column;
            // otherwise the typed percentage stays.
            if (v != null && v.Row.Table.Columns.Contains("ven_percentualcomissao_DB"))
                txtPercentualComissao.Text = Valor(v["ven_percentualcomissao_DB"]).ToString("N2");
            CalcularComissaoVendedor();
        }
        #endregion

        #region Produto e itens
        /// <summary>The product's SKUs in the warehouse, and its colours in the colour combo.</summary>
        private void CarregarProduto(int pProduto)
        {
            DataRow r = null;
            _Produto.RetornaroProdutoPorCodigo_Basico(pProduto, ref r);
            if (r == null)
            {
                MessageBox.Show("Produto não encontrado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The flag is raised while the product combo is set and the colours are filled, so the
            // product and colour handlers do not re-enter this method or CarregarTamanhos.
            _Carregando = true;
            txtCodigoProduto.Text = pProduto.ToString();
            txtReferencia.Text = r["pro_referencia_CH"].ToString();
            cmbProduto.Value = pProduto;
            _DTSkus = null;
            // Warehouse 1 is used when none is selected.
            new ProdutoCorTamanho().RetornarSkusParaVenda(pProduto, Convert.ToInt32(cmbArmazemNovo.Value ?? 1), ref _DTSkus);
            UtilForms.PreencherCoresDosSkus(_DTSkus, cmbCor);
            _Carregando = false;
            // The sizes are loaded once, explicitly, after the flag drops.
            CarregarTamanhos();
        }

        private void CarregarTamanhos()
        {
            // With no SKU table or no colour there is nothing to fill, as after
            // LimparCamposProduto.
            if (_DTSkus == null || cmbCor.SelectedValue == null) return;
            UtilForms.PreencherTamanhosDaCor(_DTSkus, cmbCor, cmbTamanho);
            RetornaInformacoesTamanho();
        }

        /// <summary>The SKU of the chosen colour and size: its price and stock.</summary>
        private DataRow SkuSelecionado()
        {
            return UtilForms.SkuDaCorETamanho(_DTSkus, cmbCor, cmbTamanho);
        }

        private void RetornaInformacoesTamanho()
        {
            DataRow sku = SkuSelecionado();
            if (sku == null) return;
            txtPrecoVenda.Text = Convert.ToDouble(sku["pct_preco_DB"]).ToString("C");
            // Item total = typed quantity × SKU price. Example: 3 × R$ 12,50 gives R$ 37,50.
            txtTotalItem.Text = (Valor(txtQtd.Text) * Convert.ToDouble(sku["pct_preco_DB"])).ToString("C");
        }

        /// <summary>The reference typed in the items tab loads that product; in the history tab it chooses the product whose purchases are listed.</summary>
        private void CarregaProduto_PorReferencia()
        {
            bool historico = tabPrincipal.SelectedTab == tabHistorico;
            // In the history tab, the search box wins over the combo text whenever it is not
            // empty.
            string referencia = historico ? (txtBuscarPor.Text != "" ? txtBuscarPor.Text : cmbProdutoHistorico.Text) : txtReferencia.Text;
            DataRow r = null;
            _Produto.RetornaroProdutoPorReferencia(referencia.Trim(), ref r, "", "", true, 0);
            if (r == null)
            {
                MessageBox.Show("Produto não encontrado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (historico)
                cmbProdutoHistorico.Value = r["pro_codigo_IN"];
            else
                CarregarProduto(Convert.ToInt32(r["pro_codigo_IN"]));
        }

        /// <summary>Adds the product, colour and size chosen, with the quantity and the price less the item discount.</summary>
        private void IncluirProdutoPedido()
        {
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) return;
            DataRow sku = SkuSelecionado();
            if (sku == null)
            {
                MessageBox.Show("Informe o produto, a cor e o tamanho.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The quantity must be above 0; a blank or unparsable box reads as 0 and is refused.
            double qtd = Valor(txtQtd.Text);
            if (qtd <= 0)
            {
                MessageBox.Show("Informe a quantidade.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Relies on CarregarProduto having written the product code into this box.
            int produto = int.Parse(txtCodigoProduto.Text);
            // The item discount applies to the unit price, rounded to cents. Example: R$ 100,00
            // with 5% gives R$ 95,00.
            double preco = Math.Round(Valor(txtPrecoVenda.Text) * (1 - Valor(txtPercentualDesconto.Text) / 100), 2);
            DataRow p = null;
            _Produto.RetornarProdutoPorCodigo(produto, ref p);
            // The ordered and confirmed quantities both start at the typed quantity, so the new
            // line counts in the totals at once.
            NovaLinha(produto, Convert.ToInt32(sku["pct_codigo_IN"]), p["pro_referencia_CH"].ToString(), p["pro_descricao_VC"].ToString(), Convert.ToInt32(sku["pct_cor_IN"]),
                sku["cor_descricao_VC"].ToString(), Convert.ToInt32(sku["pct_tamanho_IN"]), sku["tam_descricao_VC"].ToString(), qtd, qtd, preco,
                Convert.ToDouble(sku["pct_custo_DB"]), Convert.ToDouble(sku["estoque"]), "", Sim(p["pro_controlanumeroregistro_BT"]));
            // Marks that an item was entered by hand.
            _blnIncluiuManualmente = true;
            // The tax percentages and the operation are set on the new row before the totals
            // recalculate.
            CarregaPercentualTributosPorProduto(produto);
            AplicarOperacaoES(produto);
            CalculaTotalPedido();
            // Clears the entry fields and the SKU table, ready for the next item.
            LimparCamposProduto();
        }

        /// <summary>The products the search dialog returned (DTProduto), each with the quantity typed there.</summary>
        private void AdiconarItensNoGrid_LIKE(int pFormaPagamento, DataTable pDTProduto)
        {
            DataRow p = null;
            foreach (DataRow r in pDTProduto.Rows)
            {
                int produto = Convert.ToInt32(r["CodProduto"]);
                _Produto.RetornarProdutoPorCodigo(produto, ref p);
                // The dialog's quantity becomes both the ordered and the confirmed quantity, and
                // the price, cost and stock come from the dialog's columns.
                double qtd = Valor(r["Qtd"]);
                NovaLinha(produto, Convert.ToInt32(r["Sku"]), r["Referencia"].ToString(), r["NomeProduto"].ToString(), Convert.ToInt32(r["CodigoCor"]),
                    r["Cor"].ToString(), Convert.ToInt32(r["CodigoTamanho"]), r["Tamanho"].ToString(), qtd, qtd, Valor(r["Preco"]), Valor(r["Custo"]),
                    Valor(r["Estoque"]), "", p != null && Sim(p["pro_controlanumeroregistro_BT"]));
            }
            // After a batch, taxes and the operation are refreshed for the whole grid (product 0),
            // then the totals.
            CarregaPercentualTributosPorProduto(0);
            AplicarOperacaoES(0);
            CalculaTotalPedido();
            LimparCamposProduto();
        }

        private void ExcluirItem()
        {
            // With no current row, nothing is removed.
            if (GridProduto.CurrentRow == null) return;
            GridProduto.Rows.Remove(GridProduto.CurrentRow);
            CalculaTotalPedido();
        }

        /// <summary>The order's kit items and the components stored for each.</summary>
        private void IncluirComponentesDoKit()
        {
            // The columns are rebuilt on each call, so showing the tab again starts from an empty
            // grid.
            GridComponentes.Columns.Clear();
            GridComponentes.AllowUserToAddRows = false;
            foreach (string c in new[] { "Sku", "Referência", "Componente", "Qtd", "Preço" }) GridComponentes.Columns.Add(c, c);
            // A new order (code 0) has nothing stored, so only the empty grid is built.
            if (_pCodigoPedido > 0)
                foreach (DataGridViewRow linha in GridProduto.Rows)
                {
                    DataTable dt = null;
                    _ItemPedido.VTEX_RetornarComponentesDeProdutosPorSku_e_Pedido(_pCodigoPedido, Convert.ToInt64(linha.Cells["Sku"].Value), ref dt);
                    // Each component row is tagged with the SKU of the kit item it belongs to.
                    foreach (DataRow r in dt.Rows)
                        GridComponentes.Rows.Add(linha.Cells["Sku"].Value, r["ReferenciaFilho"], r["NomeSku"], r["ico_quantidade_DB"], r["preco_DB"]);
                }
            // Tells GravarItensDoComponente that the grid now holds what should be stored.
            _ComponentesCarregados = true;
        }

        /// <summary>When the kit tab was shown, its components are what the order keeps.</summary>
        private void GravarItensDoComponente()
        {
            // If the kit grid was never built, the stored components are left alone.
            if (!_ComponentesCarregados) return;
            // Everything is deleted, then the grid rows are reinserted, so rows removed from the
            // grid also disappear from storage.
            _ItemPedido.ExcluirComponentesPorPedido(_pCodigoPedido);
            foreach (DataGridViewRow r in GridComponentes.Rows)
                _ItemPedido.IncluirComponente(_pCodigoPedido, Convert.ToInt32(r.Cells["Sku"].Value), r.Cells["Referência"].Value.ToString(),
                    r.Cells["Componente"].Value.ToString(), Valor(r.Cells["Qtd"].Value), Valor(r.Cells["Preço"].Value));
        }
        #endregion

        #region Totais
        public void CalculaTotalPedido()
        {
            // Does nothing while loading; CarregarPedido calls it once after the flag drops.
            if (_Carregando) return;
            try
            {
                double qtd = 0, produtos = 0, custo = 0;
                foreach (DataGridViewRow r in GridProduto.Rows)
                {
                    double conf = Valor(r.Cells["Conf."].Value), preco = Valor(r.Cells["Preço"].Value);
                    // Each line is rounded to cents before summing, so the products total matches
                    // the shown line totals. Example: confirmed 3 at 3,333 gives 10,00.
                    r.Cells["Total"].Value = Math.Round(conf * preco, 2);
                    qtd += Valor(r.Cells["Qtd."].Value);
                    produtos += Math.Round(conf * preco, 2);
                    // Cost is the unrounded sum of confirmed quantity × unit cost.
                    custo += conf * Valor(r.Cells["Custo"].Value);
                }
                // Taxes are computed before the total reads the IPI and ST boxes.
                CalcularImpostosPorProduto();
                double percentual = Valor(txtPercentualDescontoPedido.Text), desconto = Valor(txtTotalDesconto.Text);
                // The percentage wins when above 0; otherwise the amount sets the percentage.
                // Example: products 250,00 and amount 25,00 give 10,00%.
                if (percentual > 0) desconto = Math.Round(produtos * percentual / 100, 2);
                else if (desconto > 0 && produtos > 0) percentual = desconto * 100 / produtos;
                // Total = products − discount + freight + other expenses + IPI + ST.
                double total = produtos - desconto + Valor(txtTotalFreteN.Text) + Valor(txtTotalOutrasDespesas.Text) + Valor(txtTotalIPI.Text) + Valor(txtTotalST.Text);
                txtQtdItens.Text = qtd.ToString();
                txtTotalProdutos.Text = produtos.ToString("C");
                txtPercentualDescontoPedido.Text = percentual.ToString("N2");
                txtTotalDesconto.Text = desconto.ToString("C");
                // The typed freight and other expenses are rewritten in currency format.
                txtTotalFreteN.Text = Valor(txtTotalFreteN.Text).ToString("C");
                txtTotalOutrasDespesas.Text = Valor(txtTotalOutrasDespesas.Text).ToString("C");
                txtTotalPedido.Text = total.ToString("C");
                txtTotalCusto.Text = custo.ToString("C");
                // Profit counts only products less discount less cost; freight and taxes are left
                // out.
                txtLucro.Text = (produtos - desconto - custo).ToString("C");
                CalcularComissaoVendedor();
                // Automatic due dates are rebuilt from the new total.
                if (optvencimentoautomatico.Checked && !_Carregando) GerarParcelas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro em calcular total do pedido.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>The seller's percentage on the products less the discount.</summary>
        private void CalcularComissaoVendedor()
        {
            // Reads the total boxes, so it must run after CalculaTotalPedido writes them. Example:
            // 1.000,00 − 100,00 at 5% gives R$ 45,00.
            double baseComissao = Valor(txtTotalProdutos.Text) - Valor(txtTotalDesconto.Text);
            txtTotalComissao.Text = Math.Round(baseComissao * Valor(txtPercentualComissao.Text) / 100, 2).ToString("C");
        }

        /// <summary>The instalments of the payment condition's day offsets; the last one takes the rounding.</summary>
        private void GerarParcelas()
        {
            if (_Carregando || optvencimentomanual.Checked) return;
            // The empty row added by Vincular carries 0, so no condition means an empty instalment
            // grid.
            int condicao = Convert.ToInt32(cmbCondicaoPagamento.SelectedValue ?? 0);
            GridParcelas.Rows.Clear();
            if (condicao == 0) return;
            DataRow r = null;
            new CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(condicao, ref r);
            if (r == null) return;
            // The condition's days are semicolon-separated offsets from the inclusion date, such
            // as "30;60;90".
            string[] dias = Convert.ToString(r["con_dias_VC"]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // A condition without days gives a single instalment due on the inclusion date.
            if (dias.Length == 0) dias = new[] { "0" };
            // Example: 100,00 over 3 gives 33,33 and 33,33, and the last one takes 100,00 − 66,66
            // = 33,34.
            double total = Valor(txtTotalPedido.Text), parcela = Math.Round(total / dias.Length, 2);
            for (int i = 0; i < dias.Length; i++)
                GridParcelas.Rows.Add(i + 1, dtDataInclusao.Value.Date.AddDays(int.Parse(dias[i].Trim())).ToShortDateString(),
                    i == dias.Length - 1 ? Math.Round(total - parcela * (dias.Length - 1), 2) : parcela);
        }
        #endregion

        #region Gravação: conferência, estoque, financeiro, lotes
        /// <summary>The items written match the grid (count and quantities).</summary>
        private bool Conferencia()
        {
            DataTable dt = null;
            _ItemPedido.RetornarItensPorPedido(_pCodigoPedido, ref dt);
            // A different number of stored items and grid rows fails at once.
            if (dt.Rows.Count != GridProduto.Rows.Count) return false;
            double gravado = 0, grade = 0;
            foreach (DataRow r in dt.Rows) gravado += Convert.ToDouble(r["ite_quantidade_DB"]);
            foreach (DataGridViewRow r in GridProduto.Rows) grade += Valor(r.Cells["Qtd."].Value);
            // The ordered quantities (not the confirmed ones) are compared, rounded to 4 decimals
            // so floating noise does not cause a mismatch.
            return Math.Round(gravado, 4) == Math.Round(grade, 4);
        }

        private bool MovimentarEstoque(string pTipo, string pObservacao)
        {
            try
            {
                // Stock moves only when the order's move-stock box is checked; otherwise this
                // counts as success.
                if (!chkMovimentaEstoque.Checked) return true;
                Estoque estoque = new Estoque();
                // Only rows with a confirmed quantity above 0 move, by that confirmed quantity, in
                // the selected warehouse. The observation is the prefix plus the order code, e.g.
                // "Pedido: 123".
                foreach (DataGridViewRow r in GridProduto.Rows)
                    if (Valor(r.Cells["Conf."].Value) > 0)
                        estoque.Movimentar(Convert.ToInt32(r.Cells["Código"].Value), Convert.ToInt32(r.Cells["Sku"].Value), Convert.ToInt32(cmbArmazemNovo.Value),
                            pTipo, Valor(r.Cells["Conf."].Value), tooUsuario.Text, pObservacao + _pCodigoPedido);
                return true;
            }
            catch
            {
                // Any exception gives false, and movements already made stay as they are.
                return false;
            }
        }

        /// <summary>The confirmed quantities go back into stock (a finalization reversed).</summary>
        private bool EntradaDeProdutos()
        {
            return MovimentarEstoque("E", "Estorno do pedido: ");
        }

        /// <summary>The confirmed quantities leave the stock (the order finalized).</summary>
        private bool SaidaDeProdutos()
        {
            return MovimentarEstoque("S", "Pedido: ");
        }

        private bool ExisteQuantidadePendente()
        {
            // True as soon as any row's ordered quantity exceeds its confirmed quantity.
            foreach (DataGridViewRow r in GridProduto.Rows)
                if (Valor(r.Cells["Qtd."].Value) > Valor(r.Cells["Conf."].Value)) return true;
            return false;
        }

        /// <summary>The receivable title of the order with its instalments (one at sight when none was given).</summary>
        private bool GerarFinanceiroPedido()
        {
            try
            {
                double total = Valor(txtTotalPedido.Text);
                // A total of zero or less writes no title and counts as success.
                if (total <= 0) return true;
                int titulo = 0, parcela = 0;
                int banco = Convert.ToInt32(cmbBanco.SelectedValue ?? 0), forma = Convert.ToInt32(cmbFormaPagamento.SelectedValue ?? 0);
                int condicao = Convert.ToInt32(cmbCondicaoPagamento.SelectedValue ?? 0);
                Financeiro financeiro = new Financeiro();
                // txtCliente must hold a numeric code, and an empty seller box is sent as 0. The
                // new title's code comes back through titulo and is used by every instalment.
                financeiro.Incluir("PED:" + _pCodigoPedido, total, banco, forma, condicao, int.Parse(txtCliente.Text), "Pedido: " + _pCodigoPedido, true, 0, 0,
                    tooUsuario.Text, DateTime.Now, int.Parse(txtVendedor.Text == "" ? "0" : txtVendedor.Text), _pCodigoPedido.ToString(), "", ref titulo, 0, 0, 0, 0,
                    _intEmpresa, (int)_pCodigoPedido, 0, 0, 0, 0, 0, 0, 0, "PEDIDO", 0);
                // With an empty instalment grid, one instalment of the whole total, number 1,
                // falls due today.
                if (GridParcelas.Rows.Count == 0)
                    financeiro.IncluirParcela(titulo, total, DateTime.Now.Date, 1, 0, forma, ref parcela, false, "", condicao, total, 0, 0, 0, banco, 0);
                // Each grid row becomes an instalment with its own value, parsed due date and
                // number, using the same form, condition and bank.
                foreach (DataGridViewRow r in GridParcelas.Rows)
                    financeiro.IncluirParcela(titulo, Valor(r.Cells["Valor Parcela"].Value), DateTime.Parse(r.Cells["Vencimento"].Value.ToString()),
                        Convert.ToInt32(r.Cells["Parcela"].Value), 0, forma, ref parcela, false, "", condicao, Valor(r.Cells["Valor Parcela"].Value), 0, 0, 0, banco, 0);
                _pGerouFinanceiro = true;
                return true;
            }
            catch
            {
                // Any failure gives false, without setting _pGerouFinanceiro.
                return false;
            }
        }

        private bool VerificaSeGerouFinanceiro()
        {
            // A new order (code 0) never asks storage and counts as having no finance title.
            _pGerouFinanceiro = _pCodigoPedido > 0 && _Pedido.VerificaSeGerouFinanceiro(_pCodigoPedido);
            return _pGerouFinanceiro;
        }

        /// <summary>Every item whose product controls registration numbers has its numbers typed.</summary>
        private bool Preencher_DT_Registros()
        {
            foreach (DataGridViewRow r in GridProduto.Rows)
                if (r.Cells["ControlaNumeroRegistro"].Value.ToString() == "1" && Convert.ToString(r.Cells["Nº IMEI | Registro"].Value).Trim() == "") return false;
            return true;
        }

        /// <summary>Opens InformarLoteSaida with the order's products that have lots and the quantities confirmed (not for an order deleted or reopened).</summary>
        private void InformarLotes()
        {
            // Nothing is asked for a new order, or when deleting or reversing a finalization.
            if (_pCodigoPedido == 0 || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar) return;
            DataTable dt = new DataTable();
            foreach (string c in new[] { "CodProduto", "sku", "NomeProduto", "Qtd" }) dt.Columns.Add(c);
            LoteProduto lotes = new LoteProduto();
            // Only rows with a confirmed quantity whose SKU has lots are listed. The name joins
            // product, colour and size, and the quantity is the confirmed one.
            foreach (DataGridViewRow r in GridProduto.Rows)
                if (Valor(r.Cells["Conf."].Value) > 0 && lotes.ExisteLotePorSku(Convert.ToInt32(r.Cells["Sku"].Value)))
                    dt.Rows.Add(r.Cells["Código"].Value, r.Cells["Sku"].Value, r.Cells["Nome do Produto"].Value + " " + r.Cells["Cor"].Value + " " + r.Cells["Tam."].Value,
                        r.Cells["Conf."].Value);
            // When no item has lots, the dialog is not opened.
            if (dt.Rows.Count == 0) return;
            Forms.Pedido.InformarLoteSaida frm = new Forms.Pedido.InformarLoteSaida();
            frm.DTProdutosLote = dt;
            frm.CodigoPedido = _pCodigoPedido;
            frm.EhVendaBalcao = false;
            frm.ShowDialog();
        }
        #endregion

        #region Limpar
        private void LimparCamposProduto()
        {
            txtCodigoProduto.Text = "";
            txtReferencia.Text = "";
            // The flag is raised while the product combo is cleared, so its handler does not try
            // to load a product.
            _Carregando = true;
            cmbProduto.Value = null;
            _Carregando = false;
            // Unbinding the colour and size combos and dropping the SKU table leave SkuSelecionado
            // with nothing to match until another product loads.
            cmbCor.DataSource = null;
            cmbTamanho.DataSource = null;
            _DTSkus = null;
            txtQtd.Text = "1";
            txtPrecoVenda.Text = "R$ 0,00";
            txtPercentualDesconto.Text = "0,00";
            txtTotalItem.Text = "R$ 0,00";
        }

        private void LimparCampos()
        {
            // The flag is raised while the whole form is cleared, so no handler or recalculation
            // runs on the partial state.
            _Carregando = true;
            txtCodigo.Text = "";
            txtStatus.Text = "";
            txtCliente.Text = "";
            cmbCliente.Value = null;
            txtVendedor.Text = "";
            cmbVendedor.Value = null;
            cmbEnderecoDeEntrega.DataSource = null;
            GridProduto.Rows.Clear();
            GridParcelas.Rows.Clear();
            GridProdutosComprados.Rows.Clear();
            chkVendaDireta.Checked = false;
            chkUsarCredito.Checked = false;
            txtObservacao.Text = "";
            txtInformacaoAdicionalNFe.Text = "";
            txtVolume.Text = "0";
            txtPercentualDescontoPedido.Text = "0,00";
            // Every money box is reset to the same "R$ 0,00" text that Valor reads as 0.
            foreach (TextBox t in new[] { txtTotalDesconto, txtTotalFreteN, txtTotalOutrasDespesas, txtTotalIPI, txtTotalST, txtTotalPedido, txtTotalProdutos,
                txtTotalCusto, txtLucro, txtTotalComissao, txtLimiteCreditoCliente, txtCreditoCliente })
                t.Text = "R$ 0,00";
            txtQtdItens.Text = "0";
            _Carregando = false;
        }

        private static string RetornaSomenteNumeros(string pTexto)
        {
            string numeros = "";
            // Keeps digits only, and null gives "". Example: "12.345-6" gives "123456".
            foreach (char c in pTexto ?? "")
                if (char.IsDigit(c)) numeros += c;
            return numeros;
        }
        #endregion

        /// <summary>The client's purchases (orders and counter sales), of the product chosen in the history tab when one is.</summary>
        private void CarregarProdutosComprados()
        {
            // Skipped until the history grid has its columns and a client code is present.
            if (GridProdutosComprados.Columns.Count == 0 || txtCliente.Text == "") return;
            GridProdutosComprados.Rows.Clear();
            DataTable dt = null;
            // 0 when no product is chosen in the history combo.
            int produto = cmbProdutoHistorico.SelectedValue == null ? 0 : Convert.ToInt32(cmbProdutoHistorico.SelectedValue);
            new Cliente().RetornarProdutosComprados(int.Parse(txtCliente.Text), produto, false, DateTime.Now, DateTime.Now, ref dt);
            // Each returned row fills reference, product, quantity, price, order, date and type,
            // in that column order.
            foreach (DataRow r in dt.Rows)
                GridProdutosComprados.Rows.Add(r["Referencia"], r["Produto"], r["Quantidade"], r["Preco"], r["Pedido"], r["Data"], r["TIPO"]);
        }
    }
}

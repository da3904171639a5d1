/*
 * Drives the product form in stages. Load reads parameters and fills the combos and grid columns.
 * The first Activated either prepares a new product or loads the stored one with its suppliers,
 * related items and similar categories, then the stores. Heavier tabs load on first display,
 * guarded by _CarregouGrid, _CarregouEspecificacao and _CarregouIMEI; choosing another category
 * clears _CarregouEspecificacao so its fields load again. Errors in Activated and in tab loading
 * are caught, the cursor is restored and the message shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Principal;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    /// <summary>
    /// Loading the product form: its settings and combos (Load), the product opened for Alterar,
    /// Visualizar or Excluir (the first Activated), the data of the tabs as they are shown, and the
    /// look-ups its buttons open.
    /// </summary>
    public partial class CadastroDeProduto : Form
    {
        /// <summary>
        /// Set once the IMEI and registration-number tab has been filled, so later visits keep its
        /// rows on screen.
        /// </summary>
        private bool _CarregouIMEI = false;

        private void CadastroDeProduto_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

            // Product photos are kept beside the clients' ones, as PRO_<code>\<sku>_<file> and _<code>.jpg.
            _strDireitorioImagem = @"C:\Torvelia\Banco de Imagens\Produtos\";
            // Parameter 8030 at "1" enables the store warranty box; any other value leaves it
            // disabled.
            _ObrigaInformarGarantia = new Global().RetornarValorPorCodigo(8030) == "1";
            txtGarantiaLoja.Enabled = _ObrigaInformarGarantia;

            UtilForms f = new UtilForms();
            f.PreencherComboArmazem(ref cmbArmazem, true);
            f.PreencherComboUnidadeCompra(ref cmbUnidadeCompra, true);
            // Sale units come from the same list as purchase units.
            f.PreencherComboUnidadeCompra(ref cmbUnidadeVenda, true);
            f.PreencherComboMarca(ref cmbMarca, true);
            f.PreencherComboFornecedor(ref cmbFornecedor, false, 0);
            f.PreencherComboCorNovo(ref cmbCor);
            f.PreencherComboTamanhoNovo(ref cmbTamanho);
            // The SKU description follows the colour and size chosen.
            cmbCor.RowSelected += (s, a) => MontarDescricaoSKU();
            cmbTamanho.RowSelected += (s, a) => MontarDescricaoSKU();
            // Each entry's leading number becomes the combo's value, so cmbOrigem.Value takes the
            // plain code, 0 to 8.
            PreencherComboCodigos(cmbOrigem, "0 - Nacional", "1 - Estrangeira, importação direta", "2 - Estrangeira, mercado interno",
                "3 - Nacional, importação entre 40% e 70%", "4 - Nacional, processos produtivos básicos", "5 - Nacional, importação até 40%",
                "6 - Estrangeira, importação direta sem similar", "7 - Estrangeira, mercado interno sem similar", "8 - Nacional, importação acima de 70%");
            string[] csosn = { "101 - Tributada com permissão de crédito", "102 - Tributada sem permissão de crédito", "103 - Isenção do ICMS por faixa de receita",
                "201 - Com permissão de crédito e com ST", "202 - Sem permissão de crédito e com ST", "203 - Isenção por faixa de receita e com ST",
                "300 - Imune", "400 - Não tributada", "500 - ICMS cobrado anteriormente por ST", "900 - Outros" };
            // Both CSOSN combos get the same list. They keep separate values for individuals and
            // companies.
            PreencherComboCodigos(cmbCSOSNPessoaFisica, csosn);
            PreencherComboCodigos(cmbCSOSNPessoaJuridica, csosn);

            // The grid columns exist before Activated loads any data into them.
            CriarGrid();
            CriarGridLojas();
            CriarGridEspecificacoes();
            CriarGridRegistos_IMEI();
            CriarGridSimilares();
            CriarGridSugestao();
            CriarGridMostrarJunto();
            CriarGridAcessorios();
            CriarGridCategoriaSimilar();
            CriarGridLog();
            CriarGridClientesCompras();
            CriarGridComprasFornecedor();
            // Under Mono a bound grid regenerates its columns when its handle is made (its tab
            // shown), losing the names CriarIMAGEMProdutosCoresTamanho gives them: make it first.
            IntPtr handle = GridFotosProdutoCorTamanho.Handle;
            CriarIMAGEMProdutosCoresTamanho();

            // Tag holds the text as loaded. CarregarProduto sets it to the stored text, and a new
            // product keeps "".
            txtDescricao.Tag = "";
            txtVtex_TituloPagina.Tag = "";
            txtVtex_TextLink.Tag = "";
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) btSalvar.Enabled = false;
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir) btSalvar.Text = "Excluir";
        }

        /// <summary>Binds a code combo to rows "code - text", whose Value is the code.</summary>
        private static void PreencherComboCodigos(UltraCombo pCombo, params string[] pItens)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo", typeof(int));
            dt.Columns.Add("texto", typeof(string));
            foreach (string item in pItens)
                dt.Rows.Add(int.Parse(item.Split(' ')[0]), item);
            pCombo.ValueMember = "codigo";
            pCombo.DisplayMember = "texto";
            // ValueMember and DisplayMember are set before binding, so the combo shows the text
            // and keeps the code as Value from the start.
            pCombo.DataSource = dt;
        }

        private void CadastroDeProduto_Activated(object sender, EventArgs e)
        {
            // Activated fires at each reactivation; the flag limits the load to the first one.
            if (_EntrouNoActivated) return;
            _EntrouNoActivated = true;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    PrepararNovoProduto();
                else
                {
                    // Suppliers, related products and similar categories are loaded only for a
                    // stored product.
                    CarregarProduto();
                    CarregarFornecedores();
                    CarregarRelacionados();
                    CarregarCategoriasSimilares();
                }
                // Stores are loaded for a new product and a stored one alike.
                CarregarLojas();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // On failure the remaining loads are skipped and only the message is shown.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A new product (its SKU grid counts as loaded): active, today's date, the next reference when parameter 1034 keeps the last
        /// one, and what the caller handed over (an NF-e item, the single *UN SKU).
        /// </summary>
        private void PrepararNovoProduto()
        {
            dtDataCadastro.Value = DateTime.Now;
            chkAtivo.Checked = true;
            // Parameter 3010 at "1" starts the registration-number control checked.
            chkControleNumeroRegistro.Checked = new Global().RetornarValorPorCodigo(3010) == "1";
            // Defaults: origin 0, CSOSN 102 for individuals and 201 for companies.
            cmbOrigem.Value = 0;
            cmbCSOSNPessoaFisica.Value = 102;
            cmbCSOSNPessoaJuridica.Value = 201;
            txtNCM.Text = "";
            int ultima;
            // Ex.: a stored 2050 gives reference 2051, also kept in mstrReferencia. A non-numeric
            // value leaves the reference box as it is.
            if (int.TryParse(new Global().RetornarValorPorCodigo(1034), out ultima))
            {
                mstrReferencia = (ultima + 1).ToString();
                txtReferencia.Text = mstrReferencia;
            }
            if (_ProdutoDeNFe)
            {
                txtDescricao.Text = _Descricao;
                txtNCM.Text = _NCM;
                txtCEST.Text = _CEST;
                txtEan.Text = _Ean;
                // The cost is written with two decimals in the current culture.
                txtValorCustoCorTamanho.Text = _CustoProduto.ToString("N2");
                if (_Fornecedor > 0)
                {
                    cmbFornecedor.Value = _Fornecedor;
                    // Runs the add-supplier click with the supplier just chosen. The supplier's
                    // reference then goes into the first row of GridFornecedor, if the click added
                    // one.
                    btAdicionarFornecedorProduto_Click(this, EventArgs.Empty);
                    if (GridFornecedor.Rows.Count > 0) GridFornecedor.Rows[0].Cells["Ref."].Value = _ReferenciaFornecedor;
                }
            }
            if (_blnIncluirCorTamanhoUN)
            {
                cmbCor.Value = _intCor;
                cmbTamanho.Value = _intTamanho;
                MontarDescricaoSKU();
                // The SKU of the given colour and size is added through the same path as the
                // button.
                btAdicionarCorTamanho_Click(this, EventArgs.Empty);
            }
            // Marking the SKU grid as loaded stops tbCadProduto_Selected from calling
            // CarregarCoresETamanhos. That call clears the grid rows and would drop the SKU just
            // added.
            _CarregouGrid = true;
        }

        /// <summary>Fills the fields of the Produto, NF-e, Imagem and SEO tabs from the stored product.</summary>
        private void CarregarProduto()
        {
            DataRow dr = null;
            _Produto.RetornarProdutoPorCodigo(_intCodigo, ref dr);
            if (dr == null) return;
            // T reads DBNull as "", and B accepts 1 or True. D treats empty as 0 and parses the
            // rest in the current culture.
            Func<string, string> T = c => dr[c].ToString();
            Func<string, bool> B = c => T(c) == "1" || T(c) == "True";
            Func<string, double> D = c => T(c) == "" ? 0 : double.Parse(T(c));

            txtCodigo.Text = _intCodigo.ToString();
            _ID_Vtex = _intCodigo;
            txtDescricao.Text = T("pro_descricao_VC");
            txtDescricao.Tag = txtDescricao.Text;
            txtReferencia.Text = T("pro_referencia_CH").Trim();
            txtDetalhes.Text = T("pro_detalhes_VC");
            if (dr["pro_datacadastro_DT"] != DBNull.Value) dtDataCadastro.Value = (DateTime)dr["pro_datacadastro_DT"];
            // int.Parse needs these columns filled. An empty one throws, and Activated's catch
            // shows the message with the rest of the load skipped.
            new UtilForms().LocalizarItemNaCombo(int.Parse(T("pro_armazem_IN")), ref cmbArmazem);
            new UtilForms().LocalizarItemNaCombo(int.Parse(T("pro_unidadecompra_IN")), ref cmbUnidadeCompra);
            new UtilForms().LocalizarItemNaCombo(int.Parse(T("pro_unidadevenda_IN")), ref cmbUnidadeVenda);
            new UtilForms().LocalizarItemNaCombo(int.Parse(T("pro_marca_IN")), ref cmbMarca);
            _CodigoCategoria = int.Parse(T("pro_categoria_IN"));
            txtDescricaoCategoria.Text = T("pro_categoriadescricao_VC");
            // The Tag keeps the category path, the same "code|" chain that btBuscarCategoria
            // builds.
            txtDescricaoCategoria.Tag = T("pro_categoriacaminho_VC");
            // The category's margin comes with the product row and is kept in
            // _pPercentualGanhoPeca, which btBuscarCategoria also updates.
            _pPercentualGanhoPeca = D("cat_margemdelucro_DB");
            txtNCM.Text = T("pro_ncm_VC");
            txtEnderecoProduto.Text = T("pro_endereco_VC");
            txtMedidasProduto.Text = T("pro_medidas_VC");
            txtGarantiaLoja.Text = T("pro_garantialoja_VC");
            txtDescricaoResumida.Text = T("pro_descricaoresumida_VC");
            // Overwritten by the summed SKU stock when the SKU tab loads.
            txtEstoqueGeral.Text = D("Estoque").ToString();
            chkAtivo.Checked = B("pro_ativo_BT");
            chkFabricadoNaEmpresa.Checked = B("pro_fabricadonaempresa_BT");
            chkVendaOnline.Checked = B("pro_vendaonline_BT");
            chkEhInsumo.Checked = B("pro_insumo_BT");
            chkPossuiValidade.Checked = B("pro_possuivalidade_BT");
            chkCalculaComissao.Checked = B("pro_calculacomissao_BT");
            chkControleNumeroRegistro.Checked = B("pro_controlanumeroregistro_BT");
            chkPossuiST.Checked = B("pro_possuiST_BT");
            txtCEST.Text = T("pro_CEST_VC");
            txtMVA.Text = D("pro_MVA_DB").ToString();
            txtIPI.Text = D("pro_IPI_DB").ToString();
            txtMarkupIncial.Text = D("pro_markup_DB").ToString();
            // The int codes match the value column that PreencherComboCodigos builds.
            cmbOrigem.Value = int.Parse(T("pro_origem_IN"));
            cmbCSOSNPessoaFisica.Value = int.Parse(T("pro_CSOSN_IN"));
            cmbCSOSNPessoaJuridica.Value = int.Parse(T("pro_CSOSNPJ_IN"));
            txtVtex_MegaTag.Text = T("pro_VTEX_metatag_VC");
            txtVtex_TextLink.Text = T("pro_VTEX_textlink_VC");
            // As with the description, Tag keeps the loaded text.
            txtVtex_TextLink.Tag = txtVtex_TextLink.Text;
            txtVtex_TituloPagina.Text = T("pro_VTEX_titulopagina_VC");
            txtVtex_TituloPagina.Tag = txtVtex_TituloPagina.Text;
            txtVtex_PalavrasSubstitutas.Text = T("pro_VTEX_palavrassubstitutas_VC");
            if (dr["pro_VTEX_datapublicacao_DT"] != DBNull.Value) dtVtex_DataPublicacao.Value = (DateTime)dr["pro_VTEX_datapublicacao_DT"];
            chkVtex_ExibirNoSite.Checked = B("pro_VTEX_exibirnosite_BT");
            chkVtex_ProdutoAtivo.Checked = B("pro_VTEX_ativo_BT");
            chkExibirSemEstoque.Checked = B("pro_VTEX_exibirsemestoque_BT");
            txtArquivo.Text = T("pro_foto_VC");
            // A missing photo file leaves the picture as it is.
            if (File.Exists(txtArquivo.Text))
                using (FileStream fs = File.OpenRead(txtArquivo.Text)) pctImagem.Image = new Bitmap(Image.FromStream(fs));
            // The title becomes "reference | description".
            this.Text = txtReferencia.Text + " | " + txtDescricao.Text;
        }

        /// <summary>The SKU grid from the stored SKUs, in the column order of CriarGrid.</summary>
        private void CarregarCoresETamanhos()
        {
            DataTable tDados = new DataTable();
            new ProdutoCorTamanho().RetornarSkusPorProduto(_intCodigo, ref tDados);
            // The table is also kept in _DTCoresETamanhos.
            _DTCoresETamanhos = tDados;
            // Clearing first means each call replaces all the rows.
            GridCorTamanhoProduto.Rows.Clear();
            double estoque = 0;
            foreach (DataRow dr in tDados.Rows)
            {
                Func<string, bool> B = c => dr[c].ToString() == "1" || dr[c].ToString() == "True";
                Func<string, double> D = c => dr[c] == DBNull.Value ? 0 : Convert.ToDouble(dr[c]);
                // The first cell starts unchecked, and "CADASTRADO" marks a row read from the
                // database. Prices are shown as currency in the current culture.
                GridCorTamanhoProduto.Rows.Add(new object[] { false, B("pct_ativo_BT"), dr["cor_descricao_VC"], dr["tam_descricao_VC"],
                    D("pct_custo_DB").ToString("C"), D("pct_precode_DB").ToString("C"), D("pct_preco_DB").ToString("C"), D("Estoque").ToString(),
                    D("pct_altura_DB").ToString(), D("pct_largura_DB").ToString(), D("pct_comprimento_DB").ToString(), D("pct_peso_DB").ToString(),
                    dr["pct_codbarras_VC"].ToString(), dr["pct_estoqueminimo_IN"].ToString(), dr["pct_codigo_IN"].ToString(), dr["pct_cor_IN"].ToString(),
                    dr["pct_tamanho_IN"].ToString(), dr["pct_produto_IN"].ToString(), "CADASTRADO", dr["Fotos"].ToString(), dr["pct_referenciasku_VC"].ToString(),
                    dr["pct_cor_IN"].ToString(), dr["pct_tamanho_IN"].ToString(), dr["pct_descricaosku_VC"].ToString(), B("pct_kit_BT"), B("pct_vendakitseparado_BT"),
                    dr["pct_codigo_IN"].ToString(), D("pct_alturareal_DB").ToString(), D("pct_largurareal_DB").ToString(), D("pct_comprimentoreal_DB").ToString(),
                    D("pct_pesoreal_DB").ToString() });
                // Ex.: SKUs with 3 and 4 in stock give 7 in txtEstoqueGeral.
                estoque += D("Estoque");
            }
            // The grouping flag is read from the first SKU only; with no SKU it stays unchecked.
            chkAgruparPorTamanhos.Checked = tDados.Rows.Count > 0 && tDados.Rows[0]["pct_agrupartamanho_BT"].ToString() == "1";
            txtEstoqueGeral.Text = estoque.ToString();
            AtualizaQtdSKU();
        }

        /// <summary>Columns of the store grid: touched, sold in it, store, code and the store's surcharges and discount.</summary>
        private void CriarGridLojas()
        {
            GridLojas.Columns.Clear();
            GridLojas.AllowUserToAddRows = false;
            GridLojas.AllowUserToDeleteRows = false;
            // Seven columns: two checkboxes, then five text columns. Their names are given below
            // by position.
            GridLojas.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn(), new DataGridViewCheckBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            string[] nomes = { "", "Vende", "Loja", "Codigo", "% Acréscimo", "R$ Acréscimo", "R$ Desconto" };
            for (int i = 0; i < nomes.Length; i++)
            {
                GridLojas.Columns[i].Name = nomes[i];
                GridLojas.Columns[i].HeaderText = nomes[i];
            }
            // The nameless first column is the touched flag that GridLojas_CellValueChanged sets,
            // so it stays hidden.
            GridLojas.Columns[0].Visible = false;
            GridLojas.Columns["Codigo"].Visible = false;
            GridLojas.Columns["Loja"].ReadOnly = true;
            GridLojas.Columns["Vende"].Width = 50;
        }

        /// <summary>Any change in a store row marks the row as touched.</summary>
        private void GridLojas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header. Writing column 0 raises this event again with ColumnIndex
            // 0, which the check skips, so the handler does not recurse.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                GridLojas.Rows[e.RowIndex].Cells[0].Value = true;
        }

        private void tbCadProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The data of the tab shown is loaded in tbCadProduto_Selected.
        }

        /// <summary>Loads the data of the tab as it is shown: SKUs and photos, specifications, IMEI, sales and purchases.</summary>
        private void tbCadProduto_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The SKU, specification and IMEI tabs load once each. The clients and purchases
                // tabs load again at every visit.
                if (e.TabPage == tabSKU && !_CarregouGrid)
                {
                    CarregarCoresETamanhos();
                    CarregarFotosCoresTamanho();
                    // Each flag is set only after its load returns, so a load that threw is tried
                    // again on the next visit.
                    _CarregouGrid = true;
                }
                else if (e.TabPage == tabEspecificacoes && !_CarregouEspecificacao)
                {
                    CarregarEspecificacoes();
                    _CarregouEspecificacao = true;
                }
                else if (e.TabPage == tabMEI_Registros && !_CarregouIMEI)
                {
                    PreencherIMEI_NumeroRegistro();
                    _CarregouIMEI = true;
                }
                else if (e.TabPage == tabCliente)
                    CarregarClientesQueCompraramOProduto();
                else if (e.TabPage == tabHistoricoDeCompras)
                    CarregarHistoricoDeComprasDoProduto();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The specification fields of the product's category: free-text ones in GridEspecificacoes,
        /// and up to five fields with a list of values on the labels and combos 3 to 7, whose stored
        /// values go to GridEspecificacoesComValores.
        /// </summary>
        private void CarregarEspecificacoes()
        {
            DataTable tDados = new DataTable();
            _Produto.RetornarEspecificacoesProduto(_intCodigo, _CodigoCategoria, ref tDados);
            Label[] rotulos = RotulosEspecificacao;
            UltraCombo[] combos = CombosEspecificacao;
            // Only the fields 3 to 7 have add and new-value buttons with handlers; 0 to 2 stay hidden.
            foreach (Control c in new Control[] { label_0, label_1, label_2, cmb_0, cmb_1, cmb_2, btNovo0, btNovo01, btNovo02, btAdicionar0, btAdicionar01, btAdicionar2 })
                c.Visible = false;
            GridEspecificacoes.Rows.Clear();
            GridEspecificacoesComValores.Rows.Clear();
            int campo = 0;
            // A list field may come in several rows, one for each stored value. vistos keeps one
            // label per field name.
            List<string> vistos = new List<string>();
            // Ex.: Cor (list, values Azul and Verde) and Material (free text) give one free-text
            // row, label_3 "Cor" and two rows with values.
            foreach (DataRow dr in tDados.Rows)
            {
                string nome = dr["cam_nome_VC"].ToString();
                // A field whose flag is neither "1" nor "True" goes to the free-text grid with its
                // value, a 0 and the field code.
                if (dr["cam_possuivalores_BT"].ToString() != "1" && dr["cam_possuivalores_BT"].ToString() != "True")
                    GridEspecificacoes.Rows.Add(nome, dr["vcp_valor_VC"].ToString(), 0, dr["cam_codigo_IN"].ToString());
                else
                {
                    // The first row of each new list field takes the next label, up to five. A
                    // sixth distinct field gets no label, though its values still go to
                    // GridEspecificacoesComValores.
                    if (!vistos.Contains(nome) && campo < rotulos.Length)
                    {
                        vistos.Add(nome);
                        rotulos[campo].Text = nome;
                        rotulos[campo].Tag = dr["cam_codigo_IN"].ToString();
                        campo++;
                    }
                    // A null value adds no row.
                    if (dr["vcp_valor_VC"] != DBNull.Value)
                        GridEspecificacoesComValores.Rows.Add(nome, dr["vcp_valor_VC"].ToString());
                }
            }
            Button[] adicionar = { btAdicionar3, btAdicionar4, btAdicionar5, btAdicionar6, btAdicionar7 };
            Button[] novo = { btNovo3, btNovo4, btNovo5, btNovo6, btNovo7 };
            // Only the first campo slots show: with campo 2, slots 3 and 4 are visible and 5 to 7
            // hidden.
            for (int i = 0; i < rotulos.Length; i++)
            {
                rotulos[i].Visible = i < campo;
                combos[i].Visible = i < campo;
                adicionar[i].Visible = i < campo;
                novo[i].Visible = i < campo;
            }
            // Runs after the labels have their Tags, since it reads the field codes from them.
            CarregarComboValoresEspecificacoes();
        }

        /// <summary>
        /// Builds a new array on each call, in the same order as CombosEspecificacao, so index i
        /// pairs a label with its combo and buttons.
        /// </summary>
        private Label[] RotulosEspecificacao { get { return new[] { label_3, label_4, label_5, label_6, label_7 }; } }

        private UltraCombo[] CombosEspecificacao { get { return new[] { cmb_3, cmb_4, cmb_5, cmb_6, cmb_7 }; } }

        /// <summary>Fills each specification combo with the values of the field its label holds in Tag.</summary>
        private void CarregarComboValoresEspecificacoes()
        {
            Label[] rotulos = RotulosEspecificacao;
            UltraCombo[] combos = CombosEspecificacao;
            for (int i = 0; i < rotulos.Length; i++)
            {
                // A label that never got a field code is skipped.
                if (rotulos[i].Tag == null) continue;
                DataTable valores = new DataTable();
                _Produto.RetornarValoresCampo(int.Parse(rotulos[i].Tag.ToString()), ref valores);
                List<string> lista = new List<string>();
                foreach (DataRow dr in valores.Rows) lista.Add(dr["cav_valor_VC"].ToString());
                // The values go to the combo in the order the data method returns them.
                PreencherCombos(ref combos[i], lista);
            }
        }

        /// <summary>The orders and counter sales that hold the product, with the quantity sold.</summary>
        private void CarregarClientesQueCompraramOProduto()
        {
            DataTable tDados = new DataTable();
            _Produto.RetornarClientesQueCompraramOProduto(_intCodigo, ref tDados);
            GridClientes_Que_Compram.Rows.Clear();
            double quantidade = 0;
            foreach (DataRow dr in tDados.Rows)
            {
                double qtd = Convert.ToDouble(dr["Qtd"]), preco = Convert.ToDouble(dr["Preco"]);
                // Each row's total is quantity times price.
                GridClientes_Que_Compram.Rows.Add(dr["Origem"], dr["cli_nome_VC"], dr["Data"], dr["Codigo"], qtd, 0, preco, qtd * preco,
                    dr["cli_email_VC"], "", dr["Codigo"], dr["cli_codigo_IN"], dr["Tipo"].ToString());
                quantidade += qtd;
            }
            lblQtdVendida.Text = "Qtd. Vendida: " + quantidade;
            // Returns are shown as 0, so the net quantity equals the sold one. Ex.: rows of 2 and
            // 3 show 5 in all three places.
            lblQtdDevolvida.Text = "Qtd. Devolvida: 0";
            lblQtdVendidaMenosDevolvida.Text = "Qtd. Vendida - Devolvida: " + quantidade;
            txtQtdVendida.Text = quantidade.ToString();
        }

        /// <summary>The purchase orders that hold the product, with the quantity bought.</summary>
        private void CarregarHistoricoDeComprasDoProduto()
        {
            DataTable tDados = new DataTable();
            _Produto.RetornarHistoricoDeComprasDoProduto(_intCodigo, ref tDados);
            GridComprasFornecedro.Rows.Clear();
            double quantidade = 0;
            foreach (DataRow dr in tDados.Rows)
            {
                GridComprasFornecedro.Rows.Add(dr["Origem"], dr["pcp_codigo_IN"], dr["for_nomefantasia_VC"], dr["pcp_dataentrega_DT"], dr["pcp_previsao_DT"],
                    dr["ipc_quantidade_DB"], dr["ipc_custo_DB"], dr["ipc_custototal_DB"], dr["pro_referencia_CH"], dr["pcp_codigo_IN"], dr["for_codigo_IN"],
                    dr["pcp_situacao_VC"], dr["Tipo"].ToString());
                // Sums the quantities bought; the label shows the total in the current culture.
                quantidade += Convert.ToDouble(dr["ipc_quantidade_DB"]);
            }
            lblQtdTotalComprado.Text = "Qtd. Total Comprado: " + quantidade;
        }

        /// <summary>Shows the SKU photo file (none for an empty path) without keeping the file open.</summary>
        private void CarregaImagemSKU(string pCaminho)
        {
            pctImagemSKU.SizeMode = PictureBoxSizeMode.Zoom;
            // An empty path clears the picture. A path to a missing file makes File.OpenRead
            // throw.
            if (pCaminho == "")
            {
                pctImagemSKU.Image = null;
                return;
            }
            using (FileStream fs = File.OpenRead(pCaminho))
                pctImagemSKU.Image = new Bitmap(Image.FromStream(fs));
        }

        /// <summary>Shows the SKU photo kept at the e-commerce address.</summary>
        private void CarregaURLSKU(string pURL)
        {
            pctImagemSKU.SizeMode = PictureBoxSizeMode.Zoom;
            pctImagemSKU.ImageLocation = pURL.Replace("|", "//");
        }

        /// <summary>Opens BuscaDeCategoria and takes the chosen category, its path of codes and its margin.</summary>
        private void btBuscarCategoria_Click(object sender, EventArgs e)
        {
            BuscaDeCategoria frm = new BuscaDeCategoria();
            frm.ShowDialog();
            // Closing without confirming keeps the current category.
            if (!frm.Confirmou) return;
            _CodigoCategoria = frm.Categoria;
            txtDescricaoCategoria.Text = frm.Descricao;
            string caminho = "";
            // Ex.: levels 3, 12, 0, 0 give "3|12|"; zero levels are skipped.
            foreach (int nivel in new[] { frm.Nivel, frm.Nivel1, frm.Nivel2, frm.Nivel3 })
                if (nivel != 0) caminho += nivel + "|";
            txtDescricaoCategoria.Tag = caminho;
            DataRow dr = null;
            new Categoria().RetornarCategoriaPorCodigo(_CodigoCategoria, ref dr);
            // If the category is not found, the previous margin stays.
            if (dr != null) _pPercentualGanhoPeca = Convert.ToDouble(dr["cat_margemdelucro_DB"]);
            // The specification tab loads again for the new category at its next showing.
            _CarregouEspecificacao = false;
        }

        /// <summary>Records a new unit (its reference, as UN or CX) and chooses it as purchase unit.</summary>
        private void btUnidadeCompra_Click(object sender, EventArgs e)
        {
            Form frm = new Form { Text = "Nova Unidade de Compra", StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 80),
                FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false };
            TextBox txt = MontarTela.Campo(frm, "Unidade (ex.: UN, CX)", 7, 7, 120);
            // A unit reference holds at most six characters.
            txt.MaxLength = 6;
            // The button's DialogResult closes the dialog with OK, and AcceptButton lets Enter do
            // the same.
            Button ok = new Button { Text = "Salvar", Location = new Point(140, 22), DialogResult = DialogResult.OK };
            frm.Controls.Add(ok);
            frm.AcceptButton = ok;
            // Cancelling, or leaving the text empty, adds nothing.
            if (frm.ShowDialog() != DialogResult.OK || txt.Text.Trim() == "") return;
            // The upper-cased text is passed as both arguments, and the call returns the new
            // unit's code.
            int codigo = new Unidade().Incluir(txt.Text.Trim().ToUpper(), txt.Text.Trim().ToUpper());
            UtilForms f = new UtilForms();
            // Refilling resets both combos. The sale unit is therefore saved and restored, and
            // only the purchase unit moves to the new code.
            object venda = cmbUnidadeVenda.SelectedValue;
            f.PreencherComboUnidadeCompra(ref cmbUnidadeCompra, true);
            f.PreencherComboUnidadeCompra(ref cmbUnidadeVenda, true);
            cmbUnidadeVenda.SelectedValue = venda;
            cmbUnidadeCompra.SelectedValue = codigo;
        }
    }
}

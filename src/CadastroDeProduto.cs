/*
 * Holds the state of a product registration form. It has public properties that callers set or
 * read, private flags and data objects that follow the form's progress, and the control fields for
 * its tabs and grids. Every property only copies a value into or out of its backing field, so
 * setting one runs no check or conversion. CriarIMAGEMProdutosCoresTamanho builds a new in-memory
 * table for per-SKU photos, binds it to GridFotosProdutoCorTamanho, and then names, hides, sizes
 * and locks the grid's columns by position. After that call, _DTProdutoCorTamanhoImagem and the
 * grid share one table, so rows the code adds to the table appear in the grid.
 */
using BrasaTec.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {

        private int _intCodigo;

        /// <summary>
        /// Codigo, COR, Tamanho, IncluirCorTamanhoUN, Acao, Descricao, ReferenciaFornecedor, NCM,
        /// Fornecedor, CustoProduto and Ean all follow this pattern. The getter returns the backing
        /// field and the setter stores the value unchanged. Nothing checks range, null or format,
        /// so zero, negative or null values pass straight through.
        /// </summary>
        public int Codigo
        {
            get { return _intCodigo; }
            set { _intCodigo = value; }
        }

        private bool _blnEstaCopiando;

        private int _intCor;

        public int COR
        {
            get { return _intCor; }
            set { _intCor = value; }
        }

        private int _intTamanho;

        public int Tamanho
        {
            get { return _intTamanho; }
            set { _intTamanho = value; }
        }

        /// <summary>
        /// The explicit false initializer matches the language default for bool, so
        /// IncluirCorTamanhoUN reads false until a caller sets it.
        /// </summary>
        private bool _blnIncluirCorTamanhoUN = false;

        public bool IncluirCorTamanhoUN
        {
            get { return _blnIncluirCorTamanhoUN; }
            set { _blnIncluirCorTamanhoUN = value; }
        }

        private bool _ObrigaInformarGarantia = false;

        private int _CodigoCategoria;

        /// <summary>
        /// No initializer, so Acao starts at the zero value of Util_Ambiente.Enu_AcaoForm until a
        /// caller assigns it.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;

        private bool _exportarexcelcomcampos = false;
        private bool _EhKit = false;
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }

        /// <summary>
        /// Descricao, ReferenciaFornecedor, NCM and Ean start as null, unlike CEST, which starts as
        /// an empty string. Code that reads them before any set must handle null.
        /// </summary>
        private string _Descricao;

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }
        private string _ReferenciaFornecedor;

        public string ReferenciaFornecedor
        {
            get { return _ReferenciaFornecedor; }
            set { _ReferenciaFornecedor = value; }
        }
        private bool _ProdutoDeNFe;

        private string _NCM;

        public string NCM
        {
            get { return _NCM; }
            set { _NCM = value; }
        }
        private int _Fornecedor;

        public int Fornecedor
        {
            get { return _Fornecedor; }
            set { _Fornecedor = value; }
        }
        private int _ID_Vtex;

        /// <summary>
        /// CustoProduto is a double, so cost values carry binary floating-point rounding. For
        /// example, storing 0.1 + 0.2 here reads back as 0.30000000000000004, and comparing costs
        /// for exact equality can fail.
        /// </summary>
        private double _CustoProduto;

        public double CustoProduto
        {
            get { return _CustoProduto; }
            set { _CustoProduto = value; }
        }
        private string _Ean;

        public string Ean
        {
            get { return _Ean; }
            set { _Ean = value; }
        }
        private bool _EntrouNoActivated = false;

        /// <summary>
        /// _Produto, _UtilForms and _estoque are created when the form instance is constructed.
        /// Each open form therefore has its own objects, and these fields share none across forms.
        /// </summary>
        private BrasaTec.AcessoADados.Produto _Produto = new AcessoADados.Produto();

        private bool _AlterouONomeProduto = false;
        private bool _ProdutoSincronizadoEcommerce = false;

        private bool _CarregouEspecificacao = false;

        private bool _CarregouGrid = false;

        private bool _PerguntaSeQuerSair = true;

        private string _strDireitorioImagem;

        private bool _AlterandoFoto = false;

        private Util.UtilGeral _UtilForms = new UtilGeral();

        private AcessoADados.Estoque _estoque = new AcessoADados.Estoque();

        /// <summary>
        /// Starts at 0 and has no property, so only code inside this class can change it.
        /// </summary>
        private double _pPercentualGanhoPeca = 0;

        /// <summary>
        /// Starts as an empty table with no columns or rows rather than null. Reading Rows.Count
        /// before anything fills it gives 0 instead of throwing.
        /// </summary>
        private DataTable _DTCoresETamanhos = new DataTable();

        private string mstrReferencia = "";

        private bool _UtilizaGrade = true;
        /// <summary>
        /// Starts null and only becomes a table when CriarIMAGEMProdutosCoresTamanho runs. Any use
        /// of the photo table before that call meets null.
        /// </summary>
        private DataTable _DTProdutoCorTamanhoImagem = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The control fields below are reference fields, so each is null until assigned. Code that
        /// touches them, such as CriarIMAGEMProdutosCoresTamanho, can only run once they hold their
        /// controls.
        /// </summary>
        private TabControl tabCadProduto;
        private GroupBox groupBox1;
        private Button btSalvar;
        private Button btAbandonar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private TabPage tabImagem;
        private PictureBox pctImagem;
        private OpenFileDialog ofd1;
        private Label label15;
        private TextBox txtArquivo;
        private Button btBuscarImagem;
        private Label label16;
        private TabPage tabSKU;
        private GroupBox groupBox2;
        private DataGridView GridCorTamanhoProduto;
        private TextBox txtCustoProdutoCorTamanho;
        private TextBox txtEstoqueMinimoProdutoCorTamanho;
        private Label label14;
        private Label label6;
        private Button btAplicarCusto;
        private Button btAplicarEstoqueMinimo;
        private TabPage tabCadastro;
        private TextBox txtEstoqueGeral;
        private Label label13;
        private Button btUnidadeVenda;
        private Button btUnidadeCompra;
        private Button btArmazem;
        private Label label12;
        /// <summary>
        /// A few controls are public (dtDataCadastro, cmbUnidadeVenda, cmbUnidadeCompra,
        /// cmbArmazem, cmbMarca and the other date pickers). Code outside the form can read or set
        /// them directly, bypassing any property.
        /// </summary>
        public DateTimePicker dtDataCadastro;
        public ComboBox cmbUnidadeVenda;
        private Label label9;
        public ComboBox cmbUnidadeCompra;
        private Label label8;
        private Label label7;
        public ComboBox cmbArmazem;
        private Label lblOrigem;
        private TextBox txtReferencia;
        private Label label3;
        private TextBox txtDescricao;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private CheckBox chkAgruparPorTamanhos;
        private TextBox txtEnderecoProduto;
        private Label label25;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTamanho;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCor;
        private TextBox txtValorVendaCorTamanho;
        private Label label26;
        private Label label28;
        private Label label27;
        private Button btAtualizarPrecoVendaCorTamanho;
        private TextBox txtPrecoVendaCorTamanho;
        private Label label29;
        private TextBox txtValorCustoCorTamanho;
        private Label label30;
        private TextBox txtPesoCorTamanho;
        private Label label34;
        private TextBox txtComprimento;
        private Label label33;
        private TextBox txtLargura;
        private Label label32;
        private TextBox txtAltura;
        private Label label31;
        private Button btAdicionarCorTamanho;
        private Button btExcluirCorTamanho;
        private Button btAtualizarPrecoVenda;
        private Label label11;
        private RichTextBox txtDetalhes;
        private TabPage tabSEO;
        private Label label38;
        public DateTimePicker dtVtex_DataPublicacao;
        private Label label36;
        private RichTextBox txtVtex_PalavrasSubstitutas;
        private Label label35;
        private RichTextBox txtVtex_TituloPagina;
        private CheckBox chkVtex_ExibirNoSite;
        private CheckBox chkVtex_ProdutoAtivo;
        private Button btAdicionarFotoProduto;
        private PictureBox pctImagemSKU;
        private DataGridView GridFotosProdutoCorTamanho;
        private Button btExcluirFotoProdutoCorTamanho;
        private Button btAdicionarMarca;
        public ComboBox cmbMarca;
        private Label label41;
        private TextBox txtLabelFoto;
        private Label label42;
        private TextBox txtTextoImagem;
        private Label label44;
        private Button btAlterarFotoProduto;
        private TextBox txtNCM;
        private Label label23;
        private Button button3;
        private Button button2;
        private TextBox txtEan;
        private Button btAlterarCorTamanho;
        private Label label46;
        private TextBox txtReferenciaSKU;
        private Label label47;
        private Label lblLojasVtex;
        private DataGridView GridLojas;
        private CheckBox chkNaoUtilizoEAN;
        private Label label45;
        private RichTextBox txtVtex_MegaTag;
        private TabPage tabSimilares;
        private Label label48;
        private RichTextBox txtVtex_TextLink;
        private TabPage tabEspecificacoes;
        private TabPage tabLogPrecoCusto;
        public DateTimePicker dtDaDataAlteracaoPreco;
        private Label label49;
        private DataGridView GridLogPrecos;
        private Button btCarregarLogProduto;
        private CheckBox chkAlteracaoPrecoDeCusto;
        private CheckBox chkAlteracaoDePrecoDeVenda;
        public DateTimePicker dtAteDataAlteracaoPreco;
        private Label label20;
        private TabControl tabSugestaoSimiliarMostrarJunto;
        private TabPage tabSugestao;
        private DataGridView GridSugestao;
        private TabPage tabSimilar;
        private DataGridView GridSimilar;
        private Button btBuscarProdutosSugestao;
        private Button btBuscarProdutoSimilar;
        private Button btExcluirSugestao;
        private Button btExcluirSimilar;
        private TabPage tabCategoriaSimilar;
        private Button btAdicionarCategoriaSimilar;
        private DataGridView GridCategoriaSimilar;
        private Button btExcluirCategoriaSimilar;
        private TabPage tabNFeNFCe;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbOrigem;
        private Label label24;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCSOSNPessoaFisica;
        private Label label51;
        private Button btAbandonarAlteracao;
        private CheckBox chkSomenteSKUAtivo;
        private Label lblNumeroCaracteres;
        private Button btCarregarEspecificacaoes;
        private Button btBuscarCategoria;
        private TextBox txtDescricaoCategoria;
        private TextBox txtDescricaoSku;
        private Label label10;
        private ToolTip toolTip1;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private DataGridView GridEspecificacoes;
        private TabPage tabPage3;
        private DataGridView GridEspecificacoesComValores;
        private Button btNovo0;
        private Button btNovo01;
        private Button btNovo02;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_3;
        private Label label_3;
        private Button btAdicionar2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_2;
        private Label label_2;
        private Button btAdicionar01;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_1;
        private Label label_1;
        private Button btAdicionar0;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_0;
        private Label label_0;
        private Button btExcluirValor;
        private Label lblQtdSKU;
        private TextBox txtQtdVendida;
        private Label label17;
        private CheckBox chkPossuiST;
        private GroupBox grpPossuiST;
        private TabPage tabCliente;
        private DataGridView GridClientes_Que_Compram;
        private CheckBox chkExibirSemEstoque;
        private Button btNovo3;
        private Button btAdicionar3;
        private Button btNovo4;
        private Button btAdicionar4;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_4;
        private Label label_4;
        private Label lbl;
        private TextBox txtCEST;
        private TabPage tabHistoricoDeCompras;
        private DataGridView GridComprasFornecedro;
        private Button btVisualizarCliente;
        private Button btVisualizarFornecedor;
        private Button btAtualizarGridVendas;
        private Button btAtualizarGridCompras;
        private Button btVisualizarCompra;
        private Button btVisualizarVenda;
        private Label label39;
        private TextBox txtMarkupIncial;
        private Label label40;
        private Button btAcessarMontarKit;
        private TabPage tabAcessorios;
        private Button btExcluirAcessorios;
        private Button btBuscarProdutoAcessorios;
        private DataGridView GridAcessorios;
        private TabPage tabMostrarJunto;
        private Button btExcluirMostrarJunto;
        private Button btBuscarProdutosMostrarJunto;
        private DataGridView GridMostrarJunto;
        private Button btVisualizarMovimentacoes;
        private TabPage tabMEI_Registros;
        private DataGridView GridIMEI_Registros;
        private Label label50;
        private TextBox txtNumero_IMEI_REGISTRO;
        private Button btExcluir_IMEI_REGISTRO;
        private Button btAdicionarIMEI_REGISTRO;
        private Label lblTotalRegistroIMEI;
        private GroupBox groupBox3;
        private DataGridView GridFornecedor;
        private CheckBox chkControleNumeroRegistro;
        private CheckBox chkCalculaComissao;
        private CheckBox chkPossuiValidade;
        private CheckBox chkEhInsumo;
        private CheckBox chkVendaOnline;
        private CheckBox chkAtivo;
        private CheckBox chkFabricadoNaEmpresa;
        private Button btExcluirFornecedorProduto;
        private Button btAdicionarFornecedorProduto;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedor;
        private RichTextBox txtMedidasProduto;
        private TextBox txtFatorConversao;
        private Label label4;
        private Button btNovoFornecedor;
        private TextBox txtGarantiaLoja;
        private Label label5;
        private Button btConfigurarCampos;
        private Button btRastreabilidade;
        private Button btNovo7;
        private Button btAdicionar7;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_7;
        private Label label_7;
        private Button btNovo6;
        private Button btAdicionar6;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_6;
        private Label label_6;
        private Button btNovo5;
        private Button btAdicionar5;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmb_5;
        private Label label_5;
        private Label lblMsgMaximoSkusAtivos;
        private TextBox txtMVA;
        private Label label18;
        private TextBox txtIPI;
        private Label label19;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCSOSNPessoaJuridica;
        private Label label21;
        private Label lblQtdRegistrosComSaldo;
        private Label lblQtdTotalComprado;
        private Label lblQtdVendida;
        private Label lblQtdVendidaMenosDevolvida;
        private Label lblQtdDevolvida;
        private Label label22;
        private RichTextBox txtDescricaoResumida;

        /// <summary>
        /// The constructor only calls InitializeComponent. It does not build the photo table, so
        /// _DTProdutoCorTamanhoImagem stays null until CriarIMAGEMProdutosCoresTamanho is called.
        /// </summary>
        public CadastroDeProduto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ProdutoDeNFe is a plain pass-through like the properties above. It reads false until
        /// set, because its bool backing field has no initializer.
        /// </summary>
        public bool ProdutoDeNFe
        {
            get
            {
                return _ProdutoDeNFe;
            }

            set
            {
                _ProdutoDeNFe = value;
            }
        }

        /// <summary>
        /// Initialized to an empty string, so CEST does not read as null unless a caller explicitly
        /// stores null through the setter, which accepts it.
        /// </summary>
        private string _CEST = "";

        public string CEST
        {
            get
            {
                return _CEST;
            }

            set
            {
                _CEST = value;
            }
        }

        /// <summary>
        /// EhKit returns and stores _EhKit unchanged. The field's false initializer makes a new
        /// form report that it is not a kit until a caller says otherwise.
        /// </summary>
        public bool EhKit
        {
            get
            {
                return _EhKit;
            }

            set
            {
                _EhKit = value;
            }
        }

        /// <summary>
        /// Replaces _DTProdutoCorTamanhoImagem with a new, empty table of fourteen columns and
        /// binds it to GridFotosProdutoCorTamanho. It then sets names, header texts, visibility,
        /// widths and read-only flags by column index. The index-based setup relies on the grid's
        /// columns coming out in the table's order, so index 6 is Imagem and index 12 is URL
        /// Imagem. Adding, removing or reordering a table column shifts every index after it. Each
        /// call drops the previous table and its rows instead of clearing it.
        /// </summary>
        private void CriarIMAGEMProdutosCoresTamanho()
        {
            // A new instance rather than Clear. Any other reference to the earlier table keeps
            // pointing at the old, now unbound table, whose rows no longer show in the grid.
            _DTProdutoCorTamanhoImagem = new DataTable();
            // Each column is a string except Ativo, which is Boolean. The types are looked up by
            // full name through Type.GetType, which resolves these core types.
            _DTProdutoCorTamanhoImagem.Columns.Add("CODIGO", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("PRODUTO", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("CodigoCor", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("CodigoTamanho", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Texto Imagem", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Label Imagem", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Imagem", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Ativo", System.Type.GetType("System.Boolean"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Status", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("Nome Arquivo", System.Type.GetType("System.String"));
            // CodigoProdutoCorTamanho and ImagemOld, at indexes 10 and 11, are only hidden below.
            // They get no name, header, width or read-only setting.
            _DTProdutoCorTamanhoImagem.Columns.Add("CodigoProdutoCorTamanho", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("ImagemOld", System.Type.GetType("System.String"));
            _DTProdutoCorTamanhoImagem.Columns.Add("URL Imagem", System.Type.GetType("System.String"));
            // SINCRONIZADO is stored as a string, not as a Boolean like Ativo, so code that reads
            // it compares text rather than true or false.
            _DTProdutoCorTamanhoImagem.Columns.Add("SINCRONIZADO", System.Type.GetType("System.String"));

            // The bind happens after all fourteen columns exist. Every index used below, up to 13,
            // depends on the grid holding those columns in this order.
            GridFotosProdutoCorTamanho.DataSource = _DTProdutoCorTamanhoImagem;
            // Some grid names differ from the table's column names: column 0 becomes "Código" with
            // an accent and column 1 becomes "Produto", while the data columns stay CODIGO and
            // PRODUTO. Grid lookups by column name must use the names set here.
            GridFotosProdutoCorTamanho.Columns[0].Name = "Código";
            GridFotosProdutoCorTamanho.Columns[1].Name = "Produto";
            GridFotosProdutoCorTamanho.Columns[2].Name = "CodigoCor";
            GridFotosProdutoCorTamanho.Columns[3].Name = "CodigoTamanho";
            GridFotosProdutoCorTamanho.Columns[4].Name = "Texto Imagem";
            GridFotosProdutoCorTamanho.Columns[5].Name = "Label Imagem";
            GridFotosProdutoCorTamanho.Columns[6].Name = "Imagem";
            GridFotosProdutoCorTamanho.Columns[7].Name = "Ativo";
            GridFotosProdutoCorTamanho.Columns[8].Name = "Status";
            GridFotosProdutoCorTamanho.Columns[9].Name = "Nome Arquivo";
            // Header texts repeat the names just set for columns 0 to 9, so the captions match the
            // names that lookups use.
            GridFotosProdutoCorTamanho.Columns[0].HeaderText = "Código";
            GridFotosProdutoCorTamanho.Columns[1].HeaderText = "Produto";
            GridFotosProdutoCorTamanho.Columns[2].HeaderText = "CodigoCor";
            GridFotosProdutoCorTamanho.Columns[3].HeaderText = "CodigoTamanho";
            GridFotosProdutoCorTamanho.Columns[4].HeaderText = "Texto Imagem";
            GridFotosProdutoCorTamanho.Columns[5].HeaderText = "Label Imagem";
            GridFotosProdutoCorTamanho.Columns[6].HeaderText = "Imagem";
            GridFotosProdutoCorTamanho.Columns[7].HeaderText = "Ativo";
            GridFotosProdutoCorTamanho.Columns[8].HeaderText = "Status";
            GridFotosProdutoCorTamanho.Columns[9].HeaderText = "Nome Arquivo";
            // Past index 9, only columns 12 and 13 get a Name. They get no HeaderText here.
            GridFotosProdutoCorTamanho.Columns[12].Name = "URL Imagem";
            GridFotosProdutoCorTamanho.Columns[13].Name = "SINCRONIZADO";
            GridFotosProdutoCorTamanho.Columns[12].Name = "URL Imagem";
            GridFotosProdutoCorTamanho.Columns[13].Name = "SINCRONIZADO";
            // This lookup by name works only because index 13 was renamed to SINCRONIZADO just
            // above. The column is hidden, so the sync marker stays out of the user's view while
            // the table keeps it.
            GridFotosProdutoCorTamanho.Columns["SINCRONIZADO"].Visible = false;

            //Visible
            GridFotosProdutoCorTamanho.Columns[0].Visible = false;
            // Of indexes 0 to 11, only 4, 5 and 6 (Texto Imagem, Label Imagem, Imagem) stay
            // visible. Index 12 (URL Imagem) gets no visibility setting and keeps the grid's
            // default, and index 13 was already hidden by name.
            GridFotosProdutoCorTamanho.Columns[1].Visible = false;
            GridFotosProdutoCorTamanho.Columns[2].Visible = false;
            GridFotosProdutoCorTamanho.Columns[3].Visible = false;
            GridFotosProdutoCorTamanho.Columns[4].Visible = true;
            GridFotosProdutoCorTamanho.Columns[5].Visible = true;
            GridFotosProdutoCorTamanho.Columns[6].Visible = true;
            GridFotosProdutoCorTamanho.Columns[7].Visible = false;
            GridFotosProdutoCorTamanho.Columns[8].Visible = false;
            GridFotosProdutoCorTamanho.Columns[9].Visible = false;
            GridFotosProdutoCorTamanho.Columns[10].Visible = false;
            GridFotosProdutoCorTamanho.Columns[11].Visible = false;
            // The two short text columns get 100 pixels and the two long string columns, Imagem
            // and URL Imagem, get 450. Hidden columns get no width, since they take no space.
            GridFotosProdutoCorTamanho.Columns[4].Width = 100;
            GridFotosProdutoCorTamanho.Columns[5].Width = 100;
            GridFotosProdutoCorTamanho.Columns[6].Width = 450;
            GridFotosProdutoCorTamanho.Columns[12].Width = 450;


            //ReadOnly
            GridFotosProdutoCorTamanho.Columns[0].ReadOnly = true;
            // Among indexes 0 to 9, only Texto Imagem and Label Imagem (4 and 5) are editable. A
            // user can type a caption and label, but cannot change the codes, the Imagem value,
            // Ativo or Status in the grid. Indexes 10 to 13 get no setting here and keep the
            // grid's default.
            GridFotosProdutoCorTamanho.Columns[1].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[2].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[3].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[4].ReadOnly = false;
            GridFotosProdutoCorTamanho.Columns[5].ReadOnly = false;
            GridFotosProdutoCorTamanho.Columns[6].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[7].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[8].ReadOnly = true;
            GridFotosProdutoCorTamanho.Columns[9].ReadOnly = true;
            // Users cannot add or delete grid rows, so the photo table only gains or loses rows
            // through code. CellSelect lets single cells be picked for editing rather than forcing
            // whole-row selection.
            GridFotosProdutoCorTamanho.AllowUserToAddRows = false;
            GridFotosProdutoCorTamanho.AllowUserToDeleteRows = false;
            GridFotosProdutoCorTamanho.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
    }
}

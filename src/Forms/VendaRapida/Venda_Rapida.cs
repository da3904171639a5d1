/*
 * Runs a quick point-of-sale screen that identifies a customer, a salesperson and a product, then
 * prices one item before adding it to the sale. The constructor reads the active company's row and
 * uses it to configure the electronic consumer-invoice client. CarregarCliente fills credit, price
 * table, the birthday marker and the default salesperson, and CarregarVendedor turns a salesperson
 * code into a name and commission. For products, CarregarProduto loads colors and the image, the
 * color handler fills sizes, and PreenchePrecoProduto reads stock and price once both are chosen;
 * everything keys off _pCodigoProduto. Enter in the price box computes the item total and calls
 * IncluirProdutoPedido, and most handlers swallow exceptions and leave earlier values on screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.IO;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        #region Propriedades
        /// <summary>
        /// The constructor fills these seven strings from the company row, and the public
        /// properties below expose them; the last six are also copied into the NFCe client's
        /// connection settings.
        /// </summary>
        private string _CodCidadeEmitente;
        private string _strCNPJ;
        private string _strGrupo;
        private string _strServidor;
        private string _strPorta;
        private string _strLogin;
        private string _strSenha;

        System.Data.DataTable _DTProdutoGrid;
        private bool _GerarTituloCartaoCreditoDebito = false;
        private bool _AlteraPrecoSomenteParaCima = false;
        private int _intCliente = 0;
        /// <summary>
        /// Read by txtPrecoVenda_KeyPress: while false, every key except Enter is discarded, so the
        /// loaded price can be confirmed but not edited.
        /// </summary>
        private bool _blnPodeAlterarPreco = false;
        private int _intFormaDePagamento = 0;
        private bool _blnQtdIgualANumeroSerie = false;
        private bool _blnUtilizaPrecoViaFormaPagamento = false;
        private bool _VendaSomenteComEstoque = false;
        private bool _blnDesconto_5_Liberado = false;
        private bool _blnDesconto_10_Liberado = false;
        private bool _blnDesconto_15_Liberado = false;
        private bool _blnDesconto_20_Liberado = false;
        private bool _blnDesconto_30_Liberado = false;
        private bool _blnDesconto_40_Liberado = false;
        private bool _blnDesconto_50_Liberado = false;
        private bool _blnDesconto_100_Liberado = false;

        /// <summary>
        /// Customer credit as loaded from cli_credito_DB; CarregarCliente sets it back to 0
        /// whenever the customer cannot be found.
        /// </summary>
        double _dblValorCreditoOriginal = 0;

        private int _intNumeroNFCe = 0;
        private bool _GerouNFe = false;
        System.Data.DataTable _DTRegistros = new System.Data.DataTable();
        private System.Data.DataTable _DTProduto = null;
        private string _strOperacao = "";
        private string _strNumeroIMEI_Registro = "";
        private bool _ControlaRegistro = false;
        private bool _UtilizaSAT = false;
        private bool _UtilizaPreVenda = false;
        
        /// <summary>
        /// Shared helper instance, although several methods below create a fresh UtilForms for each
        /// call instead.
        /// </summary>
        private BrasaTec.Forms.Utils.UtilForms _UtilForms = new UtilForms();

        private bool _blnNFCeRejeitada = false;
        private System.Data.DataTable _DTProdutosLotes = null;
        private int _SkuItem = 0;
        /// <summary>
        /// CarregarProduto sets this back to false on every path where it gives up on the product.
        /// </summary>
        private bool _blnCodigoDeBarras = false;
        /// <summary>
        /// NCM code of the product most recently loaded by CarregarProduto.
        /// </summary>
        private string _pNCM = "";
        /// <summary>
        /// Invoice client; its connection settings are assigned only inside the constructor's loop
        /// over the company rows.
        /// </summary>
        private spdManagerClientX.spdNFCeClientX NFCe = new spdManagerClientX.spdNFCeClientX();

        Bitmap bolaamarela;
        Bitmap bolaazul;
        Bitmap bolavermelha;
        private bool _EhPreVenda = false;
        private bool _AlterouPreco = false;
        #endregion

        private Util_Ambiente.Enu_AcaoForm _EnuAcao = new Util_Ambiente.Enu_AcaoForm();
        private bool _EntrouNoActivated = false;

        int _CodigoCredito = 0;

        System.Data.DataTable _DTParcelasCartao = null;

        /// <summary>
        /// Image reference of the current product: the URLImage column when non-empty, otherwise
        /// the Imagem column.
        /// </summary>
        private string _strArquivoImagem = "";
        /// <summary>
        /// Exposed through CodigoVenda.
        /// </summary>
        private int _pCodigoVenda = 0;
        /// <summary>
        /// This flag is separate from _blnUtilizaTabelaDePreco; CarregarProduto and
        /// PreenchePrecoProduto read only the other one.
        /// </summary>
        private bool _UtilizaTabelaDePreco = false;

        private BrasaTec.AcessoADados.VendaBalcao _VendaBalcao = new VendaBalcao();
        private BrasaTec.Util.UtilGeral _UtilGeral = new UtilGeral();
        private BrasaTec.AcessoADados.Global _global = new Global();
        private BrasaTec.AcessoADados.Produto _Produto = new AcessoADados.Produto();
        private BrasaTec.AcessoADados.Cliente _Cliente = new Cliente();
        private BrasaTec.AcessoADados.ItemPedido _ItemPedido = new ItemPedido();
        /// <summary>
        /// Code of the product being entered; CarregarProduto, cmbCor_SelectedValueChanged and
        /// PreenchePrecoProduto all do nothing useful unless it is greater than zero.
        /// </summary>
        private int _pCodigoProduto = 0;

        private bool _EhOrcamento = false;
        private string _strChaveEletronicaNFCe = "";

        private System.Windows.Forms.GroupBox grpBuscaPadrao;
        private System.Windows.Forms.GroupBox grpFormaPagamento;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtValorPago;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtValorCheque;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtValorCartao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtValorDinheiro;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtTotalItem;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtQtd;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtEstoque;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPrecoVenda;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btProcurar;
        private System.Windows.Forms.GroupBox gourp;
        private System.Windows.Forms.TextBox txtVendedor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.DateTimePicker dtDataVenda;
        private System.Windows.Forms.Button btExcluir;
        private System.Windows.Forms.Button btAlterar;
        private System.Windows.Forms.Button btNovo;
        private System.Windows.Forms.Button btAbandonar;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtValorCredito;
        private System.Windows.Forms.Button btImprimir;
        private System.Windows.Forms.Button btExcluirItem;
        private System.Windows.Forms.Button btAdiconar;
        private System.Windows.Forms.CheckBox chkOrcamento;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pctImagem;
        private System.Windows.Forms.PictureBox pctEmpresa;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtValorAcrescimo;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtValorDesconto;
        private System.Windows.Forms.DataGridView GridProdutos;
        private System.Windows.Forms.Label lblStatusCaixa;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtVolume;
        private System.Windows.Forms.Button btCadastrarCliente;
        private System.Windows.Forms.Button btCadastrarVendedor;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtDescontoPerTotal;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTotalVenda;
        private System.Windows.Forms.TextBox txtInformacaoNFCe;
        private System.Windows.Forms.TextBox txtNumeroVenda;
        private System.Windows.Forms.Label lblNumeroVendaPrevenda;
        private System.Windows.Forms.TextBox txtNFCe;
        private System.Windows.Forms.Label lblNFCe_SAT;
        public System.Windows.Forms.ComboBox cmbTabelaPreco;
        private System.Windows.Forms.Label lblTabPreco;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtTotalProdutos;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btConsultarCliente;
        private System.Windows.Forms.TextBox txtNumeroGuiche;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btCadastrarProduto;
        private System.Windows.Forms.Label label35;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbArmazemNovo;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCaixa;
        private System.Windows.Forms.TextBox txtPercentualComissao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRestaPagar;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtValorTroco;
        private System.Windows.Forms.Button btLancaDinheiro;
        private System.Windows.Forms.Button btLancaCartao;
        private System.Windows.Forms.Button btLancarCheque;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSomatorioItens;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox lblAniversariante;
        private System.Windows.Forms.Button btFluxoCaixa;
        private System.Windows.Forms.TextBox txtlinhaazultopo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtBuscarCliente;
        private System.Windows.Forms.TextBox txtBuscarProduto;
        private System.Windows.Forms.DataGridView GridBuscaProduto;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCor;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTam;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblInformativoEsc;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuVisualizarProduto;
        private System.Windows.Forms.PrintDialog pdlImpressoras;
        private System.Windows.Forms.GroupBox grpPrecoPorFormaPagamento;
        private System.Windows.Forms.Button btBuscarProdutos;
        private System.Windows.Forms.TextBox txtObservacaoVenda;
        private System.Windows.Forms.Label label16;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private System.Windows.Forms.Button btEstornar;
        private System.Windows.Forms.Label label22;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFormaPagamento_PRECO;
        private System.Windows.Forms.DataGridView GridBuscaCliente;
        private System.ComponentModel.IContainer components = null;

        #region Propriedades
        /// <summary>
        /// Plain get/set wrappers over the fields above; values set from outside replace what the
        /// constructor loaded but are not pushed into the NFCe client afterwards.
        /// </summary>
        public string CodCidadeEmitente
        {
            set { _CodCidadeEmitente = value; }
            get { return _CodCidadeEmitente; }
        }
        public string StrCNPJ
        {
            set { _strCNPJ = value; }
            get { return _strCNPJ; }
        }
        public string StrGrupo
        {
            set { _strGrupo = value; }
            get { return _strGrupo; }
        }
        public string StrServidor
        {
            set { _strServidor = value; }
            get { return _strServidor; }
        }
        public string StrPorta
        {
            set { _strPorta = value; }
            get { return _strPorta; }
        }
        public string StrLogin
        {
            set { _strLogin = value; }
            get { return _strLogin; }
        }
        public string StrSenha
        {
            set { _strSenha = value; }
            get { return _strSenha; }
        }
        public bool BlnNFCeRejeitada
        {
            set { _blnNFCeRejeitada = value; }
            get { return _blnNFCeRejeitada; }
        }
        /// <summary>
        /// Exposed through Acao; the form's current action mode.
        /// </summary>
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            set { _EnuAcao = value; }
            get { return _EnuAcao; }
        }
        public int CodigoVenda
        {
            set { _pCodigoVenda = value; }
            get { return _pCodigoVenda; }
        }
        #endregion
        #region Construtor

        /// <summary>
        /// Price-table switch tested by CarregarProduto and PreenchePrecoProduto; when true, a
        /// table must be selected before a product loads and prices come from that table.
        /// </summary>
        private bool _blnUtilizaTabelaDePreco = false;

        /// <summary>
        /// Builds the controls first, because the rest of the class depends on them, then loads the
        /// company and configures the invoice client.
        /// </summary>
        public Venda_Rapida()
        {
            InitializeComponent();
            System.Data.DataTable _DTEmpresa = null;
            // Fills the table by ref for the company held by the connection environment; if it
            // stays null, none of the fields or NFCe settings below get set.
            new Empresa().RetornaDadosEmpresaPorCodigo(ref _DTEmpresa, dllConexao.Ambiente.ObterInstancia().Empresa);
            if (_DTEmpresa != null)
            {
                // One row is expected; with several rows, each overwrites the previous, so the
                // last one wins.
                foreach (System.Data.DataRow _DREmpresa in _DTEmpresa.Rows)
                {
                    // CNPJ and IBGE city code go through RECE before storage, while the remaining
                    // columns are stored as read.
                    _strCNPJ = RECE(_DREmpresa["emp_cnpj_VC"].ToString());
                    _CodCidadeEmitente = RECE(_DREmpresa["cid_codigoIBGE_CH"].ToString());
                    _strGrupo = _DREmpresa["emp_grupotecnospeed_VC"].ToString();
                    _strServidor = _DREmpresa["emp_servidortecnospeed_VC"].ToString();
                    _strPorta = _DREmpresa["emp_porta_VC"].ToString();
                    _strLogin = _DREmpresa["emp_logintecnospeed_VC"].ToString();
                    _strSenha = _DREmpresa["emp_senhatecnospeed_VC"].ToString();
                    NFCe.CNPJ = _strCNPJ;
                    NFCe.Grupo = _strGrupo;
                    NFCe.Login = _strLogin;
                    NFCe.Senha = _strSenha;
                    NFCe.Servidor = _strServidor;
                    NFCe.Porta = _strPorta;
                    // Converts the literal to the integer 500000 for the client timeout.
                    NFCe.Timeout = Convert.ToInt32("500000");
                    NFCe.Https = true;
                }
            }
        }
        #endregion

        private void txtReferenciaFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Loads the customer whose code is in txtBuscarCliente.Tag, an empty Tag meaning no
        /// customer, and fills credit, birthday marker, price table and default salesperson;
        /// blnMostraMsg only controls the message on the not-found path.
        /// </summary>
        private void CarregarCliente(bool blnMostraMsg=true)
        {
            try
            {
                bool _mostraMensagem = false;
                string _diaMes = "";
                // Tag is the store for the customer code; every failure path resets it and the
                // name text to "" so later calls see no customer.
                if (txtBuscarCliente.Tag.ToString() != "")
                {
                    System.Data.DataRow pDR = null;
                    try
                    {
                        // A lookup that throws, for example on a non-numeric Tag, clears the
                        // fields and reports here; pDR then stays null, so the not-found branch
                        // below also runs.
                        _Cliente.RetornaroClientePorCodigo_Novo(int.Parse(txtBuscarCliente.Tag.ToString()), ref pDR);
                    }
                    catch
                    {
                        _dblValorCreditoOriginal = 0;
                        txtVendedor.Text = "";
                        cmbVendedor.Text = "";

                        txtBuscarCliente.Tag = "";
                        txtBuscarCliente.Text = "";
                        
                        cmbTabelaPreco.Text = "";
                        MessageBox.Show("Não foi possível localizar o cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (pDR != null)
                    {
                        // A blocked customer is rejected before any credit, price table or
                        // salesperson is loaded, so nothing from that record reaches the screen.
                        if (pDR["cli_bloqueado_BT"].ToString() == "1")
                        {
                            MessageBox.Show("O Cliente encontra-se com pendências, verifique com o setor responsável.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtBuscarCliente.Tag = "";
                            txtBuscarCliente.Text = "";
                            return;
                        }
                        // The credit is kept as a number for later use and shown in the current
                        // culture's currency format.
                        _dblValorCreditoOriginal = double.Parse(pDR["cli_credito_DB"].ToString());
                        txtValorCredito.Text = double.Parse(pDR["cli_credito_DB"].ToString()).ToString("C");
                        txtBuscarCliente.Tag = pDR["cli_codigo_IN"].ToString();
                        txtBuscarCliente.Text = pDR["cli_nome_VC"].ToString();

                        // Both optional columns are read inside try blocks so that a missing
                        // column leaves the defaults "" and false.
                        try
                        {
                            _diaMes = pDR["cli_dataaniversario_DT"].ToString();
                        }
                        catch
                        {
                        }
                        try
                        {
                            _mostraMensagem = pDR["cli_trataraniversario_BT"].ToString()=="1"?true:false;
                        }
                        catch
                        {
                        }
                        if (_mostraMensagem)
                        {
                            // Compares day and month text positions of the birthday string with
                            // today; for example "15/03/1990 00:00:00" gives "15" and "03",
                            // matching a 15 March date. Strings shorter than 5 characters never
                            // match.
                            if (_diaMes.Length >= 5 && DateTime.Now.Date.Day.ToString("00") == _diaMes.Substring(0, 2) && DateTime.Now.Date.Month.ToString("00") == _diaMes.Substring(3, 2)) lblAniversariante.Visible = true;
                            else lblAniversariante.Visible = false;
                        }
                        else
                        {
                            lblAniversariante.Visible = false;
                        }
                        
                        // Positions the price-table combo on the customer's table code.
                        new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(pDR["tabpreco_IN"].ToString()), ref cmbTabelaPreco);
                        // A salesperson code of zero or less keeps the current salesperson;
                        // int.Parse failures here fall to the outer catch and leave the fields
                        // already filled.
                        if (int.Parse(pDR["vendedor_IN"].ToString()) > 0)
                        {
                            txtVendedor.Text = pDR["vendedor_IN"].ToString();
                            if (txtVendedor.Text != "")
                            {
                                CarregarVendedor();
                            }
                        }
                    }
                    else
                    {
                        txtVendedor.Text = "";
                        cmbVendedor.Text = "";

                        txtBuscarCliente.Tag = "";
                        txtBuscarCliente.Text = "";
                        _dblValorCreditoOriginal = 0;
                        txtBuscarCliente.Text = "";
                        cmbTabelaPreco.Text = "";
                        if (blnMostraMsg)
                        {
                            MessageBox.Show("Não foi possível localizar o cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Resolves the code typed in txtVendedor into the salesperson name and commission
        /// percentage; "0" and unknown codes clear all three fields and reset the commission to
        /// "0,00%".
        /// </summary>
        private void CarregarVendedor()
        {
            try
            {
                if (txtVendedor.Text == "0")
                {
                    txtVendedor.Text = "";
                    cmbVendedor.Text = "";
                    txtPercentualComissao.Text = "0,00%";
                    return;
                }
                if (txtVendedor.Text != "")
                {
                    System.Data.DataRow pDR = null;
                    Vendedor _Vendedor = new Vendedor();
                    _Vendedor.RetornaroVendedorPorCodigo(int.Parse(txtVendedor.Text), ref pDR);
                    if (pDR != null)
                    {
                        txtVendedor.Text = pDR["ven_codigo_IN"].ToString();
                        cmbVendedor.Text = pDR["ven_nome_VC"].ToString();
                        // The stored value is a whole percentage, so it is divided by 100 before
                        // "{0:P}" formatting; 5 becomes 0.05 and displays as 5,00% under a
                        // Brazilian culture.
                        double _dblPercentual = double.Parse(pDR["ven_percentualcomissao_DB"].ToString());
                        txtPercentualComissao.Text = string.Format("{0:P}", _dblPercentual / 100);
                    }
                    else
                    {
                        txtVendedor.Text = "";
                        cmbVendedor.Text = "";
                        txtPercentualComissao.Text = "0,00%";
                        return;
                    }
                }
            }
            catch
            {
            }
        }
        private void txtCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Accepts digits, comma, period, Enter and backspace (8); a period becomes a comma, and a
        /// second comma is dropped.
        /// </summary>
        private void txtVendedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != 8)
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtVendedor.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            // Enter is checked after filtering, so it always survives; with a code present it
            // loads the salesperson and moves to the reference field.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (txtVendedor.Text != "")
                {
                    CarregarVendedor();
                    txtReferencia.Focus();
                }
            }
        }

        private void txtReferenciaFornecedor_Validated(object sender, EventArgs e)
        {
        }
        private void cmbProduto_AfterDropDown(object sender, EventArgs e)
        {

        }
        private void cmbProduto_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Shows the company logo, preferring Logopdv.png over Logo.png in the same folder; any
        /// failure is ignored and the picture box keeps its previous content.
        /// </summary>
        private void CarregarLogoEmpresa()
        {
            string logo = "";
            try
            {

                if (File.Exists("C:\\Torvelia\\Relatorios\\Logopdv.png")) logo = "C:\\Torvelia\\Relatorios\\Logopdv.png";
                else logo = "C:\\Torvelia\\Relatorios\\Logo.png";

                FileStream stream3 = new FileStream(logo, FileMode.Open, FileAccess.Read);
                // The logo is forced to 175 by 75 pixels and stretched to fit, regardless of the
                // file's own proportions.
                pctEmpresa.Height = 75;
                pctEmpresa.Width = 175;
                pctEmpresa.SizeMode = PictureBoxSizeMode.StretchImage;
                pctEmpresa.Image = Image.FromStream(stream3);
                stream3.Close();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Shows a product image from a local path, or hands the reference to CarregaURLSKU when no
        /// file exists there; returns false only when an exception is thrown.
        /// </summary>
        private bool CarregaImagem(string pArquivo)
        {
            try
            {
                string ArquivoOriginal = pArquivo;
                // Stored references use "|" as a separator, so "C:|img|a.jpg" becomes
                // "C:\img\a.jpg" before the existence check.
                pArquivo = pArquivo.Replace("|", "\\");
                if (File.Exists(pArquivo))
                {
                    if (pArquivo != "")
                    {
                        FileStream stream3 = new FileStream(pArquivo, FileMode.Open, FileAccess.Read);
                        pctImagem.Height = 248;
                        pctImagem.Width = 227;
                        pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                        pctImagem.Image = Image.FromStream(stream3);
                        stream3.Close();
                        return true;
                    }
                }
                else
                {
                    // The original text, with its pipes intact, is what goes to CarregaURLSKU, so
                    // URLs are not altered by the replacement above.
                    CarregaURLSKU(ArquivoOriginal);
                    return true;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void cmbProduto_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
        }

        /// <summary>
        /// Loads _pCodigoProduto into the item area: checks the price table and the insumo flag,
        /// fills colors and image, applies any preselected color and size, moves focus to the first
        /// field still empty and asks for the price.
        /// </summary>
        private void CarregarProduto(int pCor = 0, int pTamanho = 0)
        {
            try
            {
                // When price tables are on, a selected value of 0 blocks loading only while the
                // combo still shows the "Selecione..." placeholder; a null SelectedValue throws
                // and falls to the empty catch.
                if (_blnUtilizaTabelaDePreco)
                {
                    if (int.Parse(cmbTabelaPreco.SelectedValue.ToString()) == 0)
                    {
                        if (cmbTabelaPreco.Text == "Selecione...")
                        {
                            MessageBox.Show("Informe a tabela de preço.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _blnCodigoDeBarras = false;
                            return;
                        }

                    }
                }
                if (_pCodigoProduto > 0)
                {
                    System.Data.DataRow pDRProduto = null;
                    double _dblPercentualComissao = 0;
                    _Produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProduto, ref pDRProduto);
                    if (pDRProduto != null)
                    {
                        if (pDRProduto["ehinsumo_BT"].ToString() == "1") //VERIFICA SE O PRODUTO É UM INSUMO. CASO SIM, NÃO PODE SER VENDIDO
                        {
                            MessageBox.Show("Produto classificado como insumo, e não poderá ser vendido.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // The local is never changed, so price and Tag start at zero currency;
                        // PreenchePrecoProduto replaces them only when color, size and stock
                        // lookups succeed.
                        txtPrecoVenda.Text = _dblPercentualComissao.ToString("C");
                        txtPrecoVenda.Tag = _dblPercentualComissao.ToString("C");
                        _pNCM = pDRProduto["pro_NCM_VC"].ToString();
                        _strArquivoImagem = pDRProduto["URLImage"].ToString() == "" ? pDRProduto["Imagem"].ToString() : pDRProduto["URLImage"].ToString();
                        txtBuscarProduto.Tag = pDRProduto["pro_referencia_CH"].ToString();
                        new BrasaTec.Forms.Utils.UtilForms().PreencherComboCorPorProdutoNovo(ref cmbCor, _pCodigoProduto);
                        // A product with a single color gets that color picked automatically, so
                        // the user goes straight to size.
                        if (cmbCor.Rows.Count == 1) cmbCor.Value = new ProdutoCorTamanho().RetornaCorProduto(_pCodigoProduto);
                        if (_strArquivoImagem != "") CarregaURLSKU(_strArquivoImagem);
                        // Explicit color and size arguments override the automatic choice; zero
                        // means no preselection.
                        if (pCor > 0) cmbCor.Value = pCor;
                        if (pTamanho > 0) cmbTam.Value = pTamanho;
                        // Focus goes to the first empty field in the order color, size, quantity.
                        if (cmbCor.Text == "")
                        {
                            cmbCor.Focus();
                            cmbCor.Text = "";
                        }
                        else
                            if (cmbTam.Text == "")
                        {
                            cmbTam.Focus();
                            cmbTam.Text = "";

                        }
                        else txtQtd.Focus();
                        PreenchePrecoProduto();
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _blnCodigoDeBarras = false;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _blnCodigoDeBarras = false;
                    return;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the digits of the chosen salesperson value into txtVendedor and loads it; an
        /// empty value returns early and a null value throws into the empty catch.
        /// </summary>
        private void cmbVendedor_AfterDropDown(object sender, EventArgs e)
        {
            try
            {
                if (cmbVendedor.Value.ToString()=="") return;
                if (cmbVendedor.Value != null)
                {
                    txtVendedor.Text = RetornaSomenteNumeros(cmbVendedor.Value.ToString());
                    CarregarVendedor();
                }
            }
            catch
            {
            }
        }
        private void cmbVendedor_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbVendedor.Value != null)
                {
                    txtVendedor.Text = RetornaSomenteNumeros(cmbVendedor.Value.ToString());
                    CarregarVendedor();
                }
            }
            catch
            {
            }
        }
        private void cmbVendedor_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                if (cmbVendedor.Value != null)
                {
                    txtVendedor.Text = RetornaSomenteNumeros(cmbVendedor.Value.ToString());
                    CarregarVendedor();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Keeps only the characters char.IsNumber accepts, so "A12B3" gives "123"; a null input
        /// throws inside the try and yields "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string temp = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    // char.IsNumber also accepts non-ASCII numeric characters, not just 0 to 9.
                    if (char.IsNumber(Texto, i))
                    {
                        temp += Texto.Substring(i, 1);
                    }
                }
                return temp;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Refills the size combo for the current product and the newly chosen color; a non-numeric
        /// color value is skipped by TryParse.
        /// </summary>
        private void cmbCor_SelectedValueChanged(object sender, EventArgs e)
        {
            int cor;
            if (_pCodigoProduto > 0 && cmbCor.Value != null && int.TryParse(cmbCor.Value.ToString(), out cor))
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboTamanhoPorProdutoCorNovo(ref cmbTam, _pCodigoProduto, cor);
        }
        /// <summary>
        /// Fills stock and price for the chosen product, color and size; exits without changes when
        /// either combo is zero and clears a combo whose value is not numeric.
        /// </summary>
        private void PreenchePrecoProduto()
        {
            try
            {
                double pPreco = 0;
                try
                {
                    // Size is checked before the product code, so an unparseable size is cleared
                    // even when no product is loaded.
                    if (int.Parse(cmbTam.Value.ToString()) == 0) return;
                }
                catch
                {
                    cmbTam.Value = "";
                    cmbTam.Text = "";
                    return;
                }
                if (_pCodigoProduto == 0) return;
                try
                {
                    if (int.Parse(cmbCor.Value.ToString()) == 0) return;
                }
                catch
                {
                    cmbCor.Value = "";
                    cmbCor.Text = "";
                    return;
                }

                if (int.Parse(cmbCor.Value.ToString()) > 0 && int.Parse(cmbTam.Value.ToString()) > 0)
                {
                    AcessoADados.Estoque _Estoque = new AcessoADados.Estoque();
                    // Stock is the balance for product, color and size in the warehouse chosen in
                    // cmbArmazemNovo; a missing warehouse value throws into the empty catch before
                    // any price is set.
                    txtEstoque.Text = _Estoque.RetornarSaldoEstoqueProdutoCorTamanhoArmazem_NOVO(_pCodigoProduto, int.Parse(cmbCor.Value.ToString()), int.Parse(cmbTam.Value.ToString()), int.Parse(cmbArmazemNovo.Value.ToString())).ToString();
                    if (_blnUtilizaTabelaDePreco)
                    {
                        // The table named "Preço do Cadastro" means the product's own price for
                        // that color and size, rather than a table price.
                        if (cmbTabelaPreco.Text == "Preço do Cadastro")
                        {
                            pPreco = new ProdutoCorTamanho().RetornaPrecoVendaPorProdutoCorTamanho(_pCodigoProduto, int.Parse(cmbCor.Value.ToString()), int.Parse(cmbTam.Value.ToString()));
                            txtPrecoVenda.Text = pPreco.ToString("C");
                            txtPrecoVenda.Tag = pPreco.ToString("C");
                        }
                        else
                        {
                            // Table prices are looked up by table, product and size, with 0 as the
                            // last argument; the color is not passed.
                            pPreco = new BrasaTec.AcessoADados.TabPreco().RetornaPrecoProdutoPorTabelaEProduto(int.Parse(cmbTabelaPreco.SelectedValue.ToString()), _pCodigoProduto, int.Parse(cmbTam.Value.ToString()), 0);
                            txtPrecoVenda.Text = pPreco.ToString("C");
                            txtPrecoVenda.Tag = pPreco.ToString("C");
                        }
                    }
                    else
                    {
                        // Text and Tag always receive the same currency string, so Tag keeps the
                        // loaded price alongside any later edit to Text.
                        pPreco = new ProdutoCorTamanho().RetornaPrecoVendaPorProdutoCorTamanho(_pCodigoProduto, int.Parse(cmbCor.Value.ToString()), int.Parse(cmbTam.Value.ToString()));
                        txtPrecoVenda.Text = pPreco.ToString("C");
                        txtPrecoVenda.Tag = pPreco.ToString("C");
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Recomputes stock and price whenever the size list closes.
        /// </summary>
        private void cmbTamanho_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                PreenchePrecoProduto();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns an empty quantity into a selected "1" so the typed key replaces it; only digits,
        /// comma, Enter and backspace pass, so a period is discarded.
        /// </summary>
        private void txtQtd_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtQtd.Text == "")
                {
                    txtQtd.Text = "1";
                    txtQtd.SelectAll();
                }
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != (char)Keys.Enter && e.KeyChar != 8)
                {
                    e.KeyChar = '\0';
                }
                else
                {
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        if (!txtQtd.Text.Contains(','))
                        {
                            e.KeyChar = ',';
                        }
                        else
                        {
                            e.KeyChar = '\0';
                        }
                    }
                }
                // Enter with a positive quantity computes the item total and moves on to the price
                // field.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    if (double.Parse(txtQtd.Text) > 0)
                    {
                        // Price text loses "R$", "R" and "$" before parsing; quantity "2" with
                        // price "R$ 10,50" gives 2 × 10.5 = 21, shown as R$ 21,00 under a
                        // Brazilian culture. Parse errors fall to the empty catch.
                        txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                        txtPrecoVenda.Focus();

                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same total as the Enter path, run when the field loses focus; an empty quantity becomes
        /// "0", which skips the calculation.
        /// </summary>
        private void txtQtd_Validated(object sender, EventArgs e)
        {
            try
            {
                if (txtQtd.Text == "") txtQtd.Text = "0";
                if (double.Parse(txtQtd.Text) > 0)
                {
                    txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");

                    txtPrecoVenda.Focus();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Handles keys in the price field: an empty box becomes a selected "0", and non-Enter keys
        /// are discarded when price editing is not allowed.
        /// </summary>
        private void txtPrecoVenda_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPrecoVenda.Text == "")
                {
                    txtPrecoVenda.Text = "0";
                    txtPrecoVenda.SelectAll();
                }
                if (e.KeyChar != (char)(Keys.Enter))
                {
                    if (_blnPodeAlterarPreco == false)
                    {
                        e.KeyChar = '\0';
                        return;
                    }
                }

                // Accepts digits, comma, period, Enter and backspace; a period becomes a comma,
                // and a second comma is dropped.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != (char)Keys.Enter && e.KeyChar != 8)
                {
                    e.KeyChar = '\0';
                }
                else
                {
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        if (!txtPrecoVenda.Text.Contains(','))
                        {
                            e.KeyChar = ',';
                        }
                        else
                        {
                            e.KeyChar = '\0';
                        }
                    }
                }
                // Only a positive price adds the item, so Enter on a zero price computes nothing
                // and includes nothing.
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    if (double.Parse(txtPrecoVenda.Text.Replace("R$", "")) > 0)
                    {
                        txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                        // The total is written before IncluirProdutoPedido runs, so that method
                        // sees the up-to-date item total.
                        IncluirProdutoPedido();
                    }
                }
            }
            catch
            {
            }
        }
    }
}

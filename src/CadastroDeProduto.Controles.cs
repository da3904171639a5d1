/*
 * Builds the product registration form: it creates every tab page, grid and input control, pauses
 * layout while their positions, fonts, tooltips and event handlers are set, then hands the
 * remaining setup to the numbered InitializeComponentPart methods.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using ConexaoDB;
using System.Data.SqlClient;
using System.Data.Sql;

using System.Reflection.Emit;
using System.Xml.Serialization;
using System.Web;
using System.Xml.Schema;
using System.Net.Mail;


using System.Web.Script.Serialization;


namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {
        /// <summary>
        /// Every control is constructed before any is configured, and the InitializeComponentPart
        /// calls finish txtEnderecoProduto's setup from where this method stops, so they must run
        /// last and in order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadastroDeProduto));
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            this.tabCadProduto = new System.Windows.Forms.TabControl();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.txtGarantiaLoja = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkControleNumeroRegistro = new System.Windows.Forms.CheckBox();
            this.chkCalculaComissao = new System.Windows.Forms.CheckBox();
            this.chkPossuiValidade = new System.Windows.Forms.CheckBox();
            this.chkEhInsumo = new System.Windows.Forms.CheckBox();
            this.chkVendaOnline = new System.Windows.Forms.CheckBox();
            this.chkAtivo = new System.Windows.Forms.CheckBox();
            this.chkFabricadoNaEmpresa = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btNovoFornecedor = new System.Windows.Forms.Button();
            this.txtFatorConversao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbFornecedor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btExcluirFornecedorProduto = new System.Windows.Forms.Button();
            this.btAdicionarFornecedorProduto = new System.Windows.Forms.Button();
            this.GridFornecedor = new System.Windows.Forms.DataGridView();
            this.cmbUnidadeCompra = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btUnidadeCompra = new System.Windows.Forms.Button();
            this.btVisualizarMovimentacoes = new System.Windows.Forms.Button();
            this.btAcessarMontarKit = new System.Windows.Forms.Button();
            this.txtQtdVendida = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btBuscarCategoria = new System.Windows.Forms.Button();
            this.txtDescricaoCategoria = new System.Windows.Forms.TextBox();
            this.lblLojasVtex = new System.Windows.Forms.Label();
            this.GridLojas = new System.Windows.Forms.DataGridView();
            this.txtNCM = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btAdicionarMarca = new System.Windows.Forms.Button();
            this.cmbMarca = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtEnderecoProduto = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtEstoqueGeral = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btUnidadeVenda = new System.Windows.Forms.Button();
            this.btArmazem = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.dtDataCadastro = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDetalhes = new System.Windows.Forms.RichTextBox();
            this.cmbUnidadeVenda = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbArmazem = new System.Windows.Forms.ComboBox();
            this.lblOrigem = new System.Windows.Forms.Label();
            this.txtReferencia = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabNFeNFCe = new System.Windows.Forms.TabPage();
            this.chkPossuiST = new System.Windows.Forms.CheckBox();
            this.cmbCSOSNPessoaJuridica = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbCSOSNPessoaFisica = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label51 = new System.Windows.Forms.Label();
            this.cmbOrigem = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label24 = new System.Windows.Forms.Label();
            this.grpPossuiST = new System.Windows.Forms.GroupBox();
            this.txtIPI = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtMVA = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl = new System.Windows.Forms.Label();
            this.txtCEST = new System.Windows.Forms.TextBox();
            this.tabImagem = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtArquivo = new System.Windows.Forms.TextBox();
            this.btBuscarImagem = new System.Windows.Forms.Button();
            this.pctImagem = new System.Windows.Forms.PictureBox();
            this.tabSKU = new System.Windows.Forms.TabPage();
            this.lblMsgMaximoSkusAtivos = new System.Windows.Forms.Label();
            this.txtMarkupIncial = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblQtdSKU = new System.Windows.Forms.Label();
            this.txtDescricaoSku = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkSomenteSKUAtivo = new System.Windows.Forms.CheckBox();
            this.txtReferenciaSKU = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtEan = new System.Windows.Forms.TextBox();
            this.txtTextoImagem = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtLabelFoto = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.GridFotosProdutoCorTamanho = new System.Windows.Forms.DataGridView();
            this.txtPesoCorTamanho = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtComprimento = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtLargura = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtAltura = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtValorCustoCorTamanho = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtValorVendaCorTamanho = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbTamanho = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.cmbCor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkAgruparPorTamanhos = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btAtualizarPrecoVendaCorTamanho = new System.Windows.Forms.Button();
            this.txtPrecoVendaCorTamanho = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.btAplicarEstoqueMinimo = new System.Windows.Forms.Button();
            this.btAplicarCusto = new System.Windows.Forms.Button();
            this.txtCustoProdutoCorTamanho = new System.Windows.Forms.TextBox();
            this.txtEstoqueMinimoProdutoCorTamanho = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btAtualizarPrecoVenda = new System.Windows.Forms.Button();
            this.GridCorTamanhoProduto = new System.Windows.Forms.DataGridView();
            this.chkNaoUtilizoEAN = new System.Windows.Forms.CheckBox();
            this.btAbandonarAlteracao = new System.Windows.Forms.Button();
            this.btAlterarCorTamanho = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btAlterarFotoProduto = new System.Windows.Forms.Button();
            this.btExcluirFotoProdutoCorTamanho = new System.Windows.Forms.Button();
            this.pctImagemSKU = new System.Windows.Forms.PictureBox();
            this.btAdicionarFotoProduto = new System.Windows.Forms.Button();
            this.btExcluirCorTamanho = new System.Windows.Forms.Button();
            this.btAdicionarCorTamanho = new System.Windows.Forms.Button();
            this.tabSEO = new System.Windows.Forms.TabPage();
            this.chkExibirSemEstoque = new System.Windows.Forms.CheckBox();
            this.lblNumeroCaracteres = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.txtVtex_TextLink = new System.Windows.Forms.RichTextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtVtex_MegaTag = new System.Windows.Forms.RichTextBox();
            this.chkVtex_ExibirNoSite = new System.Windows.Forms.CheckBox();
            this.chkVtex_ProdutoAtivo = new System.Windows.Forms.CheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.dtVtex_DataPublicacao = new System.Windows.Forms.DateTimePicker();
            this.label36 = new System.Windows.Forms.Label();
            this.txtVtex_PalavrasSubstitutas = new System.Windows.Forms.RichTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtVtex_TituloPagina = new System.Windows.Forms.RichTextBox();
            this.tabEspecificacoes = new System.Windows.Forms.TabPage();
            this.btConfigurarCampos = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.GridEspecificacoes = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btNovo7 = new System.Windows.Forms.Button();
            this.btAdicionar7 = new System.Windows.Forms.Button();
            this.cmb_7 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_7 = new System.Windows.Forms.Label();
            this.btNovo6 = new System.Windows.Forms.Button();
            this.btAdicionar6 = new System.Windows.Forms.Button();
            this.cmb_6 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_6 = new System.Windows.Forms.Label();
            this.btNovo5 = new System.Windows.Forms.Button();
            this.btAdicionar5 = new System.Windows.Forms.Button();
            this.cmb_5 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_5 = new System.Windows.Forms.Label();
            this.btNovo4 = new System.Windows.Forms.Button();
            this.btAdicionar4 = new System.Windows.Forms.Button();
            this.cmb_4 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_4 = new System.Windows.Forms.Label();
            this.cmb_3 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_3 = new System.Windows.Forms.Label();
            this.cmb_2 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_2 = new System.Windows.Forms.Label();
            this.cmb_1 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_1 = new System.Windows.Forms.Label();
            this.cmb_0 = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label_0 = new System.Windows.Forms.Label();
            this.GridEspecificacoesComValores = new System.Windows.Forms.DataGridView();
            this.btNovo3 = new System.Windows.Forms.Button();
            this.btAdicionar3 = new System.Windows.Forms.Button();
            this.btExcluirValor = new System.Windows.Forms.Button();
            this.btNovo0 = new System.Windows.Forms.Button();
            this.btNovo01 = new System.Windows.Forms.Button();
            this.btNovo02 = new System.Windows.Forms.Button();
            this.btAdicionar2 = new System.Windows.Forms.Button();
            this.btAdicionar01 = new System.Windows.Forms.Button();
            this.btAdicionar0 = new System.Windows.Forms.Button();
            this.btCarregarEspecificacaoes = new System.Windows.Forms.Button();
            this.tabSimilares = new System.Windows.Forms.TabPage();
            this.tabSugestaoSimiliarMostrarJunto = new System.Windows.Forms.TabControl();
            this.tabAcessorios = new System.Windows.Forms.TabPage();
            this.btExcluirAcessorios = new System.Windows.Forms.Button();
            this.btBuscarProdutoAcessorios = new System.Windows.Forms.Button();
            this.GridAcessorios = new System.Windows.Forms.DataGridView();
            this.tabSugestao = new System.Windows.Forms.TabPage();
            this.btExcluirSugestao = new System.Windows.Forms.Button();
            this.btBuscarProdutosSugestao = new System.Windows.Forms.Button();
            this.GridSugestao = new System.Windows.Forms.DataGridView();
            this.tabSimilar = new System.Windows.Forms.TabPage();
            this.btExcluirSimilar = new System.Windows.Forms.Button();
            this.btBuscarProdutoSimilar = new System.Windows.Forms.Button();
            this.GridSimilar = new System.Windows.Forms.DataGridView();
            this.tabMostrarJunto = new System.Windows.Forms.TabPage();
            this.btExcluirMostrarJunto = new System.Windows.Forms.Button();
            this.btBuscarProdutosMostrarJunto = new System.Windows.Forms.Button();
            this.GridMostrarJunto = new System.Windows.Forms.DataGridView();
            this.tabCategoriaSimilar = new System.Windows.Forms.TabPage();
            this.btExcluirCategoriaSimilar = new System.Windows.Forms.Button();
            this.btAdicionarCategoriaSimilar = new System.Windows.Forms.Button();
            this.GridCategoriaSimilar = new System.Windows.Forms.DataGridView();
            this.tabCliente = new System.Windows.Forms.TabPage();
            this.lblQtdVendidaMenosDevolvida = new System.Windows.Forms.Label();
            this.lblQtdDevolvida = new System.Windows.Forms.Label();
            this.lblQtdVendida = new System.Windows.Forms.Label();
            this.btVisualizarVenda = new System.Windows.Forms.Button();
            this.btAtualizarGridVendas = new System.Windows.Forms.Button();
            this.btVisualizarCliente = new System.Windows.Forms.Button();
            this.GridClientes_Que_Compram = new System.Windows.Forms.DataGridView();
            this.tabHistoricoDeCompras = new System.Windows.Forms.TabPage();
            this.lblQtdTotalComprado = new System.Windows.Forms.Label();
            this.btVisualizarCompra = new System.Windows.Forms.Button();
            this.btAtualizarGridCompras = new System.Windows.Forms.Button();
            this.btVisualizarFornecedor = new System.Windows.Forms.Button();
            this.GridComprasFornecedro = new System.Windows.Forms.DataGridView();
            this.tabMEI_Registros = new System.Windows.Forms.TabPage();
            this.lblQtdRegistrosComSaldo = new System.Windows.Forms.Label();
            this.btRastreabilidade = new System.Windows.Forms.Button();
            this.lblTotalRegistroIMEI = new System.Windows.Forms.Label();
            this.GridIMEI_Registros = new System.Windows.Forms.DataGridView();
            this.tabLogPrecoCusto = new System.Windows.Forms.TabPage();
            this.dtAteDataAlteracaoPreco = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.chkAlteracaoPrecoDeCusto = new System.Windows.Forms.CheckBox();
            this.chkAlteracaoDePrecoDeVenda = new System.Windows.Forms.CheckBox();
            this.dtDaDataAlteracaoPreco = new System.Windows.Forms.DateTimePicker();
            this.label49 = new System.Windows.Forms.Label();
            this.GridLogPrecos = new System.Windows.Forms.DataGridView();
            this.btCarregarLogProduto = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.txtNumero_IMEI_REGISTRO = new System.Windows.Forms.TextBox();
            this.btExcluir_IMEI_REGISTRO = new System.Windows.Forms.Button();
            this.btAdicionarIMEI_REGISTRO = new System.Windows.Forms.Button();
            this.txtMedidasProduto = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btAbandonar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tooVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.tooUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.ofd1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label22 = new System.Windows.Forms.Label();
            this.txtDescricaoResumida = new System.Windows.Forms.RichTextBox();
            this.tabCadProduto.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFornecedor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridFornecedor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLojas)).BeginInit();
            this.tabNFeNFCe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCSOSNPessoaJuridica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCSOSNPessoaFisica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrigem)).BeginInit();
            this.grpPossuiST.SuspendLayout();
            this.tabImagem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagem)).BeginInit();
            this.tabSKU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridFotosProdutoCorTamanho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTamanho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCor)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCorTamanhoProduto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctImagemSKU)).BeginInit();
            this.tabSEO.SuspendLayout();
            this.tabEspecificacoes.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridEspecificacoes)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridEspecificacoesComValores)).BeginInit();
            this.tabSimilares.SuspendLayout();
            this.tabSugestaoSimiliarMostrarJunto.SuspendLayout();
            this.tabAcessorios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridAcessorios)).BeginInit();
            this.tabSugestao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridSugestao)).BeginInit();
            this.tabSimilar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridSimilar)).BeginInit();
            this.tabMostrarJunto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridMostrarJunto)).BeginInit();
            this.tabCategoriaSimilar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCategoriaSimilar)).BeginInit();
            this.tabCliente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridClientes_Que_Compram)).BeginInit();
            this.tabHistoricoDeCompras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridComprasFornecedro)).BeginInit();
            this.tabMEI_Registros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridIMEI_Registros)).BeginInit();
            this.tabLogPrecoCusto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLogPrecos)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCadProduto
            // 
            this.tabCadProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCadProduto.Controls.Add(this.tabCadastro);
            this.tabCadProduto.Controls.Add(this.tabNFeNFCe);
            this.tabCadProduto.Controls.Add(this.tabImagem);
            this.tabCadProduto.Controls.Add(this.tabSKU);
            this.tabCadProduto.Controls.Add(this.tabSEO);
            this.tabCadProduto.Controls.Add(this.tabEspecificacoes);
            this.tabCadProduto.Controls.Add(this.tabSimilares);
            this.tabCadProduto.Controls.Add(this.tabCliente);
            this.tabCadProduto.Controls.Add(this.tabHistoricoDeCompras);
            this.tabCadProduto.Controls.Add(this.tabMEI_Registros);
            this.tabCadProduto.Controls.Add(this.tabLogPrecoCusto);
            this.tabCadProduto.Location = new System.Drawing.Point(0, 10);
            this.tabCadProduto.Margin = new System.Windows.Forms.Padding(4);
            this.tabCadProduto.Name = "tabCadProduto";
            this.tabCadProduto.SelectedIndex = 0;
            this.tabCadProduto.Size = new System.Drawing.Size(1191, 597);
            this.tabCadProduto.TabIndex = 14;
            this.tabCadProduto.SelectedIndexChanged += new System.EventHandler(this.tbCadProduto_SelectedIndexChanged);
            this.tabCadProduto.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbCadProduto_Selected);
            // 
            // tabCadastro
            // 
            this.tabCadastro.Controls.Add(this.txtGarantiaLoja);
            this.tabCadastro.Controls.Add(this.label5);
            this.tabCadastro.Controls.Add(this.chkControleNumeroRegistro);
            this.tabCadastro.Controls.Add(this.chkCalculaComissao);
            this.tabCadastro.Controls.Add(this.chkPossuiValidade);
            this.tabCadastro.Controls.Add(this.chkEhInsumo);
            this.tabCadastro.Controls.Add(this.chkVendaOnline);
            this.tabCadastro.Controls.Add(this.chkAtivo);
            this.tabCadastro.Controls.Add(this.chkFabricadoNaEmpresa);
            this.tabCadastro.Controls.Add(this.groupBox3);
            this.tabCadastro.Controls.Add(this.btVisualizarMovimentacoes);
            this.tabCadastro.Controls.Add(this.btAcessarMontarKit);
            this.tabCadastro.Controls.Add(this.txtQtdVendida);
            this.tabCadastro.Controls.Add(this.label17);
            this.tabCadastro.Controls.Add(this.btBuscarCategoria);
            this.tabCadastro.Controls.Add(this.txtDescricaoCategoria);
            this.tabCadastro.Controls.Add(this.lblLojasVtex);
            this.tabCadastro.Controls.Add(this.GridLojas);
            this.tabCadastro.Controls.Add(this.txtNCM);
            this.tabCadastro.Controls.Add(this.label23);
            this.tabCadastro.Controls.Add(this.btAdicionarMarca);
            this.tabCadastro.Controls.Add(this.cmbMarca);
            this.tabCadastro.Controls.Add(this.label41);
            this.tabCadastro.Controls.Add(this.txtEnderecoProduto);
            this.tabCadastro.Controls.Add(this.label25);
            this.tabCadastro.Controls.Add(this.txtEstoqueGeral);
            this.tabCadastro.Controls.Add(this.label13);
            this.tabCadastro.Controls.Add(this.btUnidadeVenda);
            this.tabCadastro.Controls.Add(this.btArmazem);
            this.tabCadastro.Controls.Add(this.label12);
            this.tabCadastro.Controls.Add(this.dtDataCadastro);
            this.tabCadastro.Controls.Add(this.label11);
            this.tabCadastro.Controls.Add(this.txtDetalhes);
            this.tabCadastro.Controls.Add(this.cmbUnidadeVenda);
            this.tabCadastro.Controls.Add(this.label9);
            this.tabCadastro.Controls.Add(this.label7);
            this.tabCadastro.Controls.Add(this.cmbArmazem);
            this.tabCadastro.Controls.Add(this.lblOrigem);
            this.tabCadastro.Controls.Add(this.txtReferencia);
            this.tabCadastro.Controls.Add(this.label3);
            this.tabCadastro.Controls.Add(this.txtDescricao);
            this.tabCadastro.Controls.Add(this.label2);
            this.tabCadastro.Controls.Add(this.txtCodigo);
            this.tabCadastro.Controls.Add(this.label1);
            this.tabCadastro.Location = new System.Drawing.Point(4, 25);
            this.tabCadastro.Margin = new System.Windows.Forms.Padding(4);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(4);
            this.tabCadastro.Size = new System.Drawing.Size(1183, 567);
            this.tabCadastro.TabIndex = 0;
            this.tabCadastro.Text = "Produto";
            this.tabCadastro.UseVisualStyleBackColor = true;
            // 
            // txtGarantiaLoja
            // 
            this.txtGarantiaLoja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGarantiaLoja.Enabled = false;
            this.txtGarantiaLoja.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGarantiaLoja.Location = new System.Drawing.Point(964, 162);
            this.txtGarantiaLoja.Margin = new System.Windows.Forms.Padding(4);
            this.txtGarantiaLoja.MaxLength = 200;
            this.txtGarantiaLoja.Name = "txtGarantiaLoja";
            this.txtGarantiaLoja.Size = new System.Drawing.Size(207, 23);
            this.txtGarantiaLoja.TabIndex = 153;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(960, 143);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 16);
            this.label5.TabIndex = 154;
            this.label5.Text = "Garantia Loja";
            // 
            // chkControleNumeroRegistro
            // 
            this.chkControleNumeroRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkControleNumeroRegistro.AutoSize = true;
            this.chkControleNumeroRegistro.Location = new System.Drawing.Point(680, 302);
            this.chkControleNumeroRegistro.Margin = new System.Windows.Forms.Padding(4);
            this.chkControleNumeroRegistro.Name = "chkControleNumeroRegistro";
            this.chkControleNumeroRegistro.Size = new System.Drawing.Size(148, 21);
            this.chkControleNumeroRegistro.TabIndex = 21;
            this.chkControleNumeroRegistro.Text = "Possui Nº Registro";
            this.toolTip1.SetToolTip(this.chkControleNumeroRegistro, "Controla Todas As Entradas e Saídas Pelo Nº de Registros do Produto.");
            this.chkControleNumeroRegistro.UseVisualStyleBackColor = true;
            this.chkControleNumeroRegistro.Click += new System.EventHandler(this.chkControleNumeroRegistro_Click);
            // 
            // chkCalculaComissao
            // 
            this.chkCalculaComissao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCalculaComissao.AutoSize = true;
            this.chkCalculaComissao.Location = new System.Drawing.Point(680, 325);
            this.chkCalculaComissao.Margin = new System.Windows.Forms.Padding(4);
            this.chkCalculaComissao.Name = "chkCalculaComissao";
            this.chkCalculaComissao.Size = new System.Drawing.Size(141, 21);
            this.chkCalculaComissao.TabIndex = 22;
            this.chkCalculaComissao.Text = "Calcula Comissão";
            this.chkCalculaComissao.UseVisualStyleBackColor = true;
            // 
            // chkPossuiValidade
            // 
            this.chkPossuiValidade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPossuiValidade.AutoSize = true;
            this.chkPossuiValidade.Location = new System.Drawing.Point(680, 256);
            this.chkPossuiValidade.Margin = new System.Windows.Forms.Padding(4);
            this.chkPossuiValidade.Name = "chkPossuiValidade";
            this.chkPossuiValidade.Size = new System.Drawing.Size(131, 21);
            this.chkPossuiValidade.TabIndex = 19;
            this.chkPossuiValidade.Text = "Possui Validade";
            this.toolTip1.SetToolTip(this.chkPossuiValidade, "Marque essa opção para produtos que controla validade ");
            this.chkPossuiValidade.UseVisualStyleBackColor = true;
            // 
            // chkEhInsumo
            // 
            this.chkEhInsumo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEhInsumo.AutoSize = true;
            this.chkEhInsumo.Location = new System.Drawing.Point(681, 278);
            this.chkEhInsumo.Margin = new System.Windows.Forms.Padding(4);
            this.chkEhInsumo.Name = "chkEhInsumo";
            this.chkEhInsumo.Size = new System.Drawing.Size(83, 21);
            this.chkEhInsumo.TabIndex = 20;
            this.chkEhInsumo.Text = "Insumo?";
            this.chkEhInsumo.UseVisualStyleBackColor = true;
            // 
            // chkVendaOnline
            // 
            this.chkVendaOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkVendaOnline.AutoSize = true;
            this.chkVendaOnline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.chkVendaOnline.Location = new System.Drawing.Point(680, 212);
            this.chkVendaOnline.Margin = new System.Windows.Forms.Padding(4);
            this.chkVendaOnline.Name = "chkVendaOnline";
            this.chkVendaOnline.Size = new System.Drawing.Size(121, 21);
            this.chkVendaOnline.TabIndex = 17;
            this.chkVendaOnline.Text = "Venda OnLine";
            this.chkVendaOnline.UseVisualStyleBackColor = true;
            // 
            // chkAtivo
            // 
            this.chkAtivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAtivo.AutoSize = true;
            this.chkAtivo.ForeColor = System.Drawing.Color.Maroon;
            this.chkAtivo.Location = new System.Drawing.Point(680, 350);
            this.chkAtivo.Margin = new System.Windows.Forms.Padding(4);
            this.chkAtivo.Name = "chkAtivo";
            this.chkAtivo.Size = new System.Drawing.Size(100, 21);
            this.chkAtivo.TabIndex = 23;
            this.chkAtivo.Text = "Ativo Cirius";
            this.toolTip1.SetToolTip(this.chkAtivo, "Desmarcando essa opção, o produto ficará indisponível para venda.");
            this.chkAtivo.UseVisualStyleBackColor = true;
            // 
            // chkFabricadoNaEmpresa
            // 
            this.chkFabricadoNaEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFabricadoNaEmpresa.AutoSize = true;
            this.chkFabricadoNaEmpresa.Location = new System.Drawing.Point(680, 234);
            this.chkFabricadoNaEmpresa.Margin = new System.Windows.Forms.Padding(4);
            this.chkFabricadoNaEmpresa.Name = "chkFabricadoNaEmpresa";
            this.chkFabricadoNaEmpresa.Size = new System.Drawing.Size(172, 21);
            this.chkFabricadoNaEmpresa.TabIndex = 18;
            this.chkFabricadoNaEmpresa.Text = "Fabricado na empresa";
            this.chkFabricadoNaEmpresa.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btNovoFornecedor);
            this.groupBox3.Controls.Add(this.txtFatorConversao);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.cmbFornecedor);
            this.groupBox3.Controls.Add(this.btExcluirFornecedorProduto);
            this.groupBox3.Controls.Add(this.btAdicionarFornecedorProduto);
            this.groupBox3.Controls.Add(this.GridFornecedor);
            this.groupBox3.Controls.Add(this.cmbUnidadeCompra);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.btUnidadeCompra);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(11, 374);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(1159, 182);
            this.groupBox3.TabIndex = 152;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fornecedores";
            // 
            // btNovoFornecedor
            // 
            this.btNovoFornecedor.Image = ((System.Drawing.Image)(resources.GetObject("btNovoFornecedor.Image")));
            this.btNovoFornecedor.Location = new System.Drawing.Point(583, 25);
            this.btNovoFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.btNovoFornecedor.Name = "btNovoFornecedor";
            this.btNovoFornecedor.Size = new System.Drawing.Size(33, 28);
            this.btNovoFornecedor.TabIndex = 141;
            this.toolTip1.SetToolTip(this.btNovoFornecedor, "Adicionar Novo Fornecedor");
            this.btNovoFornecedor.UseVisualStyleBackColor = true;
            this.btNovoFornecedor.Click += new System.EventHandler(this.btNovoFornecedor_Click);
            // 
            // txtFatorConversao
            // 
            this.txtFatorConversao.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFatorConversao.Location = new System.Drawing.Point(816, 26);
            this.txtFatorConversao.Margin = new System.Windows.Forms.Padding(4);
            this.txtFatorConversao.MaxLength = 8;
            this.txtFatorConversao.Name = "txtFatorConversao";
            this.txtFatorConversao.Size = new System.Drawing.Size(125, 23);
            this.txtFatorConversao.TabIndex = 28;
            this.txtFatorConversao.Text = "1";
            this.txtFatorConversao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtFatorConversao, "Fator de Conversão. Ex: compra CX, vende UN.  Caso cada caixa tenha 10 UN. o fato" +
        "r de conversão deverá ser 10.");
            this.txtFatorConversao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFatorConversao_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label4.Location = new System.Drawing.Point(812, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 16);
            this.label4.TabIndex = 140;
            this.label4.Text = "Fator de Conversão";
            this.toolTip1.SetToolTip(this.label4, "Nomeclatura comum do mercosul");
            // 
            // cmbFornecedor
            // 
            this.cmbFornecedor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbFornecedor.DisplayLayout.Appearance = appearance36;
            this.cmbFornecedor.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbFornecedor.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance37.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance37.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance37.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbFornecedor.DisplayLayout.GroupByBox.Appearance = appearance37;
            appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbFornecedor.DisplayLayout.GroupByBox.BandLabelAppearance = appearance46;
            this.cmbFornecedor.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance47.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance47.BackColor2 = System.Drawing.SystemColors.Control;
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance47.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbFornecedor.DisplayLayout.GroupByBox.PromptAppearance = appearance47;
            this.cmbFornecedor.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbFornecedor.DisplayLayout.MaxRowScrollRegions = 1;
            appearance95.BackColor = System.Drawing.SystemColors.Window;
            appearance95.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFornecedor.DisplayLayout.Override.ActiveCellAppearance = appearance95;
            appearance78.BackColor = System.Drawing.SystemColors.Highlight;
            appearance78.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbFornecedor.DisplayLayout.Override.ActiveRowAppearance = appearance78;
            this.cmbFornecedor.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbFornecedor.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFornecedor.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbFornecedor.DisplayLayout.Override.CellAppearance = appearance34;
            this.cmbFornecedor.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbFornecedor.DisplayLayout.Override.CellPadding = 0;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbFornecedor.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance52.TextHAlignAsString = "Left";
            this.cmbFornecedor.DisplayLayout.Override.HeaderAppearance = appearance52;
            this.cmbFornecedor.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbFornecedor.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance55.BackColor = System.Drawing.SystemColors.Window;
            appearance55.BorderColor = System.Drawing.Color.Silver;
            this.cmbFornecedor.DisplayLayout.Override.RowAppearance = appearance55;
            this.cmbFornecedor.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance66.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbFornecedor.DisplayLayout.Override.TemplateAddRowAppearance = appearance66;
            this.cmbFornecedor.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbFornecedor.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbFornecedor.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbFornecedor.Location = new System.Drawing.Point(9, 25);
            this.cmbFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.cmbFornecedor.Name = "cmbFornecedor";
            this.cmbFornecedor.Size = new System.Drawing.Size(565, 26);
            this.cmbFornecedor.TabIndex = 25;
            this.toolTip1.SetToolTip(this.cmbFornecedor, "Fornecedores Cadastrados");
            // 
            // btExcluirFornecedorProduto
            // 
            this.btExcluirFornecedorProduto.Image = ((System.Drawing.Image)(resources.GetObject("btExcluirFornecedorProduto.Image")));
            this.btExcluirFornecedorProduto.Location = new System.Drawing.Point(995, 22);
            this.btExcluirFornecedorProduto.Margin = new System.Windows.Forms.Padding(4);
            this.btExcluirFornecedorProduto.Name = "btExcluirFornecedorProduto";
            this.btExcluirFornecedorProduto.Size = new System.Drawing.Size(33, 28);
            this.btExcluirFornecedorProduto.TabIndex = 30;
            this.toolTip1.SetToolTip(this.btExcluirFornecedorProduto, "Excluir Vínculo Fornecedor Produto");
            this.btExcluirFornecedorProduto.UseVisualStyleBackColor = true;
            this.btExcluirFornecedorProduto.Click += new System.EventHandler(this.btExcluirFornecedorProduto_Click);
            // 
            // btAdicionarFornecedorProduto
            // 
            this.btAdicionarFornecedorProduto.Image = ((System.Drawing.Image)(resources.GetObject("btAdicionarFornecedorProduto.Image")));
            this.btAdicionarFornecedorProduto.Location = new System.Drawing.Point(953, 22);
            this.btAdicionarFornecedorProduto.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarFornecedorProduto.Name = "btAdicionarFornecedorProduto";
            this.btAdicionarFornecedorProduto.Size = new System.Drawing.Size(33, 28);
            this.btAdicionarFornecedorProduto.TabIndex = 29;
            this.toolTip1.SetToolTip(this.btAdicionarFornecedorProduto, "Adicionar Fornecedor ao Produto");
            this.btAdicionarFornecedorProduto.UseVisualStyleBackColor = true;
            this.btAdicionarFornecedorProduto.Click += new System.EventHandler(this.btAdicionarFornecedorProduto_Click);
            // 
            // GridFornecedor
            // 
            this.GridFornecedor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridFornecedor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridFornecedor.Location = new System.Drawing.Point(9, 58);
            this.GridFornecedor.Margin = new System.Windows.Forms.Padding(4);
            this.GridFornecedor.Name = "GridFornecedor";
            this.GridFornecedor.Size = new System.Drawing.Size(1141, 117);
            this.GridFornecedor.TabIndex = 31;
            this.toolTip1.SetToolTip(this.GridFornecedor, "Click com o Botão Direito Do Mouse Para Incluir ou Excluir");
            this.GridFornecedor.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridFornecedor_CellContentClick);
            // 
            // cmbUnidadeCompra
            // 
            this.cmbUnidadeCompra.FormattingEnabled = true;
            this.cmbUnidadeCompra.Location = new System.Drawing.Point(624, 23);
            this.cmbUnidadeCompra.Margin = new System.Windows.Forms.Padding(4);
            this.cmbUnidadeCompra.Name = "cmbUnidadeCompra";
            this.cmbUnidadeCompra.Size = new System.Drawing.Size(144, 24);
            this.cmbUnidadeCompra.TabIndex = 26;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(620, 6);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 16);
            this.label8.TabIndex = 21;
            this.label8.Text = "Und. Compra";
            // 
            // btUnidadeCompra
            // 
            this.btUnidadeCompra.Image = ((System.Drawing.Image)(resources.GetObject("btUnidadeCompra.Image")));
            this.btUnidadeCompra.Location = new System.Drawing.Point(772, 23);
            this.btUnidadeCompra.Margin = new System.Windows.Forms.Padding(4);
            this.btUnidadeCompra.Name = "btUnidadeCompra";
            this.btUnidadeCompra.Size = new System.Drawing.Size(33, 28);
            this.btUnidadeCompra.TabIndex = 27;
            this.toolTip1.SetToolTip(this.btUnidadeCompra, "Nova Unidade de Compra");
            this.btUnidadeCompra.UseVisualStyleBackColor = true;
            this.btUnidadeCompra.Click += new System.EventHandler(this.btUnidadeCompra_Click);
            // 
            // btVisualizarMovimentacoes
            // 
            this.btVisualizarMovimentacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btVisualizarMovimentacoes.Image = ((System.Drawing.Image)(resources.GetObject("btVisualizarMovimentacoes.Image")));
            this.btVisualizarMovimentacoes.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btVisualizarMovimentacoes.Location = new System.Drawing.Point(745, 159);
            this.btVisualizarMovimentacoes.Margin = new System.Windows.Forms.Padding(4);
            this.btVisualizarMovimentacoes.Name = "btVisualizarMovimentacoes";
            this.btVisualizarMovimentacoes.Size = new System.Drawing.Size(212, 28);
            this.btVisualizarMovimentacoes.TabIndex = 14;
            this.btVisualizarMovimentacoes.Text = "Movimentação de Estoque";
            this.btVisualizarMovimentacoes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btVisualizarMovimentacoes, "Consultar Movimentações de Estoque");
            this.btVisualizarMovimentacoes.UseVisualStyleBackColor = true;
            this.btVisualizarMovimentacoes.Click += new System.EventHandler(this.btVisualizarMovimentacoes_Click);
            // 
            // btAcessarMontarKit
            // 
            this.btAcessarMontarKit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAcessarMontarKit.Image = ((System.Drawing.Image)(resources.GetObject("btAcessarMontarKit.Image")));
            this.btAcessarMontarKit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAcessarMontarKit.Location = new System.Drawing.Point(745, 130);
            this.btAcessarMontarKit.Margin = new System.Windows.Forms.Padding(4);
            this.btAcessarMontarKit.Name = "btAcessarMontarKit";
            this.btAcessarMontarKit.Size = new System.Drawing.Size(212, 28);
            this.btAcessarMontarKit.TabIndex = 15;
            this.btAcessarMontarKit.Text = "Acessar Módulo Itens Kit";
            this.btAcessarMontarKit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btAcessarMontarKit, "Acessar Itens do Kit");
            this.btAcessarMontarKit.UseVisualStyleBackColor = true;
            this.btAcessarMontarKit.Visible = false;
            this.btAcessarMontarKit.Click += new System.EventHandler(this.btAcessarMontarKit_Click);
            // 
            // txtQtdVendida
            // 
            this.txtQtdVendida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQtdVendida.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQtdVendida.ForeColor = System.Drawing.Color.Blue;
            this.txtQtdVendida.Location = new System.Drawing.Point(1041, 342);
            this.txtQtdVendida.Margin = new System.Windows.Forms.Padding(4);
            this.txtQtdVendida.MaxLength = 50;
            this.txtQtdVendida.Name = "txtQtdVendida";
            this.txtQtdVendida.Size = new System.Drawing.Size(129, 23);
            this.txtQtdVendida.TabIndex = 145;
            this.txtQtdVendida.Text = "0";
            this.txtQtdVendida.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(1037, 324);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 16);
            this.label17.TabIndex = 146;
            this.label17.Text = "Qtd. Vendida";
            // 
            // btBuscarCategoria
            // 
            this.btBuscarCategoria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBuscarCategoria.Image = ((System.Drawing.Image)(resources.GetObject("btBuscarCategoria.Image")));
            this.btBuscarCategoria.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btBuscarCategoria.Location = new System.Drawing.Point(575, 158);
            this.btBuscarCategoria.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscarCategoria.Name = "btBuscarCategoria";
            this.btBuscarCategoria.Size = new System.Drawing.Size(33, 28);
            this.btBuscarCategoria.TabIndex = 12;
            this.btBuscarCategoria.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btBuscarCategoria, "Buscar Categoria");
            this.btBuscarCategoria.UseVisualStyleBackColor = true;
            this.btBuscarCategoria.Click += new System.EventHandler(this.btBuscarCategoria_Click);
            // 
            // txtDescricaoCategoria
            // 
            this.txtDescricaoCategoria.Enabled = false;
            this.txtDescricaoCategoria.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoCategoria.Location = new System.Drawing.Point(12, 160);
            this.txtDescricaoCategoria.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescricaoCategoria.MaxLength = 50;
            this.txtDescricaoCategoria.Name = "txtDescricaoCategoria";
            this.txtDescricaoCategoria.Size = new System.Drawing.Size(556, 23);
            this.txtDescricaoCategoria.TabIndex = 11;
            // 
            // lblLojasVtex
            // 
            this.lblLojasVtex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLojasVtex.AutoSize = true;
            this.lblLojasVtex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLojasVtex.Location = new System.Drawing.Point(851, 192);
            this.lblLojasVtex.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLojasVtex.Name = "lblLojasVtex";
            this.lblLojasVtex.Size = new System.Drawing.Size(42, 16);
            this.lblLojasVtex.TabIndex = 141;
            this.lblLojasVtex.Text = "Lojas";
            // 
            // GridLojas
            // 
            this.GridLojas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridLojas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridLojas.Location = new System.Drawing.Point(856, 213);
            this.GridLojas.Margin = new System.Windows.Forms.Padding(4);
            this.GridLojas.Name = "GridLojas";
            this.GridLojas.Size = new System.Drawing.Size(316, 110);
            this.GridLojas.TabIndex = 24;
            this.GridLojas.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridLojas_CellValueChanged);
            // 
            // txtNCM
            // 
            this.txtNCM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNCM.Location = new System.Drawing.Point(616, 161);
            this.txtNCM.Margin = new System.Windows.Forms.Padding(4);
            this.txtNCM.MaxLength = 8;
            this.txtNCM.Name = "txtNCM";
            this.txtNCM.Size = new System.Drawing.Size(120, 23);
            this.txtNCM.TabIndex = 13;
            this.txtNCM.Text = "12345678";
            this.toolTip1.SetToolTip(this.txtNCM, "Nomeclatura comum do mercosul");
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label23.Location = new System.Drawing.Point(612, 142);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(106, 16);
            this.label23.TabIndex = 138;
            this.label23.Text = "NCM (8 dígitos)";
            this.toolTip1.SetToolTip(this.label23, "Nomeclatura comum do mercosul");
            // 
            // btAdicionarMarca
            // 
            this.btAdicionarMarca.Image = ((System.Drawing.Image)(resources.GetObject("btAdicionarMarca.Image")));
            this.btAdicionarMarca.Location = new System.Drawing.Point(331, 100);
            this.btAdicionarMarca.Margin = new System.Windows.Forms.Padding(4);
            this.btAdicionarMarca.Name = "btAdicionarMarca";
            this.btAdicionarMarca.Size = new System.Drawing.Size(33, 28);
            this.btAdicionarMarca.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btAdicionarMarca, "Nova Marca");
            this.btAdicionarMarca.UseVisualStyleBackColor = true;
            this.btAdicionarMarca.Click += new System.EventHandler(this.btAdicionarMarca_Click);
            // 
            // cmbMarca
            // 
            this.cmbMarca.FormattingEnabled = true;
            this.cmbMarca.Location = new System.Drawing.Point(119, 101);
            this.cmbMarca.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMarca.Name = "cmbMarca";
            this.cmbMarca.Size = new System.Drawing.Size(205, 24);
            this.cmbMarca.TabIndex = 5;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(115, 84);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(56, 16);
            this.label41.TabIndex = 132;
            this.label41.Text = "* Marca";
            // 
            // txtEnderecoProduto
            // 
            this.txtEnderecoProduto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEnderecoProduto.Enabled = false;
            this.txtEnderecoProduto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}

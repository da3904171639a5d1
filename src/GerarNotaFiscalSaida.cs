/*
 * Fills an outgoing-invoice form from whichever source code the caller set before showing it, and
 * builds the installment grid for a payment condition. The caller sets the public properties
 * first, because the Activated handler reads them once. That handler picks a loader by precedence:
 * the invoice code, then the sales order code, then the counter sale code. It then enables or
 * locks the fields by the loaded status and the requested action, and recalculates the totals. The
 * address loader copies one client address row into the destination fields. The installment
 * builder rebuilds GridParcelas and adds one row per day offset in the chosen payment condition.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Util;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    public partial class GerarNotaFiscalSaida : Form
    {
        /// <summary>
        /// InitializeComponent only builds the controls; nothing is loaded here, since loading
        /// waits for the first Activated event.
        /// </summary>
        public GerarNotaFiscalSaida()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps, in order, every character for which Char.IsNumber is true and drops the rest, so
        /// "12.345-6" becomes "123456". Char.IsNumber also accepts Unicode numeric characters
        /// outside 0-9, and those are kept too.
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string retorno = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (Char.IsNumber(Texto, i))
                    {
                        // Each kept digit is appended by string concatenation, building a new
                        // string per character.
                        retorno += Texto.Substring(i, 1);
                    }
                }

                return retorno;
            }
            catch
            {
                // Any exception yields an empty string; a null Texto fails on Texto.Length and
                // lands here.
                return "";
            }
        }

        bool _blnPessoaFisica = false,
        _blnEhContribuinteICMS = false,
        _CompraParaComercializacao = false,
        _EntrouActivated = false;//Variável que controla se entrou 1 vez no evento Activated

        Bitmap quadradoverde;
        Bitmap quadradovermelha;
        Bitmap quadradoamarela;
        Bitmap quadradoazul;

        BrasaTec.AcessoADados.Cliente _Cliente = new BrasaTec.AcessoADados.Cliente();
        bool _blnAlterarItensDaNFe = false;
        /// <summary>
        /// Starts at 1 and changes only through IntEmpresa.
        /// </summary>
        int _intEmpresa = 1;
        NotaFiscalSaida _NotaFiscalSaida = new NotaFiscalSaida();
        UtilGeral _UtilForms = new UtilGeral();
        Global _global = new BrasaTec.AcessoADados.Global();
        string _strCNPJ = "";

        /// <summary>
        /// _CodigoCidade is filled from cid_codigo_IN when a client address is loaded.
        /// </summary>
        private int _CodigoNFeParaCancelamentoApos24Horas = 0, _CodigoCidade = 0;
        bool _FretePorContaDoDestino,
             _ObrigaFinanceiro,
             _pGerouFinanceiro = false;
        /// <summary>
        /// When positive, the Activated handler loads the existing invoice and ignores the order
        /// and counter sale codes.
        /// </summary>
        int _CodigoNFe;

        Pedido _Pedido = new Pedido();
        ItemPedido _ItemPedido = new ItemPedido();

        string _ChaveEletronicaRefDevFornecedor,
               _DescricaoStatus;
        //Variáveis para cálculo do imposto de IPI
        double _BaseDeCalculoIPI = 0.0;
        /// <summary>
        /// Used as the second choice in the Activated handler, only when CodigoNFe is not positive.
        /// </summary>
        int _CodigoPedidoVenda;

        /// <summary>
        /// DevolucaoVenda chooses the returned-order and returned-counter-sale loaders over the
        /// normal ones.
        /// </summary>
        private bool _DevolucaoVenda = false, _DevolucaoFornecedor = false;

        /// <summary>
        /// _CodigoVendaBalcao is checked only when both the invoice and order codes are not
        /// positive, and a loader runs for it only when DevolucaoVenda is true.
        /// </summary>
        private int _CodigoDevolucao = 0,
           _CodigoVendaBalcao = 0;

        /// <summary>
        /// _EnuAcao decides, together with the loaded status, whether HabilitaCampos receives true
        /// or false.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;

        private int _CodigoPedidoCompra = 0;

        string _RegimeTributario = "1";

        //Código relacionado a tabela endereco_entrega irá aparecer na primeira posição da combo, quando o usuário limpa a edição(apaga o conteudo da combo)
        // ele vai no relacionamento perder a conexão dos dados, nesse pormomento assumo o antigo valor conectado para não ocorrer delete
        int _intEnderecoCliente = 0;

        bool _ehContribuinteICMS = false,
                _ehConsumidorFinal = false;

        bool _AbriuTelaForaDaRotina = false;

        private string _strEhEcommerce;
        private string _strNumeroPedidoVTEX;

        private System.ComponentModel.IContainer components = null;

        private TabControl tbPedido;
        private TabPage tbCadastro;
        private UltraCombo cmbClientes;
        private GroupBox groupBox3;
        private TextBox txtValorTotalImpostos;
        private Label label16;
        private TextBox txtValorIPI;
        private Label label17;
        private GroupBox groupBox2;
        private TabControl tabPrincipal;
        private TabPage tabProduto;
        private DataGridView GridItens;
        private ContextMenuStrip mnuGrid;
        private ToolStripMenuItem mnuVisualizarProduto;
        private TabPage tabFinanceiro;
        private DataGridView GridParcelas;
        public ComboBox cmbBanco;
        private Label label33;
        private Label label34;
        private Label label11;
        private Label label7;
        private TextBox txtCliente;
        private Label label3;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private Button btSalvar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private Button btAbandonar;
        private GroupBox txtNumeroPedidoCompra;
        private Label label6;
        private UltraCombo ultraCombo1;
        private TextBox txtNFe;
        private Label label19;
        private TextBox txtSerie;
        private Label label26;
        private TextBox txtModelo;
        private Label label20;
        private TextBox txtCNPJ_CPF;
        private Label label28;
        public ComboBox cmbCondicaoPagamento;
        private Label label31;
        public ComboBox cmbFormaPagamento;
        private Label label32;
        public DateTimePicker dtVencimento;
        private Label lblVencimento;
        private ToolStripMenuItem mnuAlterarProduto;
        private TabPage tabTransportadora;
        private TabPage tabInformacaoAdicional;
        private TabPage tabRetornoSefaz;
        private TextBox txtClaveEletronica;
        private Label label29;
        private TextBox txtTransportadora;
        private Label label18;
        private Label label21;
        private TextBox txtPesoBruto;
        private Label label12;
        private TextBox txtPesoLiquido;
        private Label label13;
        private TextBox txtNumeracaoVol;
        private Label label14;
        private TextBox txtVolume;
        private Label label15;
        private TextBox txtMarcaVol;
        private Label label22;
        private TextBox txtEspecieVol;
        private Button btBuscarInfAdicionais;
        private Button btBuscarInfComplementar;
        private Label label8;
        private TextBox txtInformacaoComplementar;
        private Label label10;
        private TextBox txtInformacaoAdicional;
        private TextBox txtRetornoNFe;
        private TextBox txtValorTotalProdutos;
        private Label label40;
        private TextBox txtValorICMSST;
        private Label label39;
        private TextBox txtValorICMS;
        private Label label36;
        private TextBox txtValorOutasDespesas;
        private Label label35;
        private TextBox txtValorDesconto;
        private Label label30;
        private TextBox txtValorSeguro;
        private Label label25;
        private TextBox txtValorFrete;
        private Label label24;
        private TextBox txtValorBaseDeCalculoICMS;
        private Label label42;
        private UltraCombo cmbOperacaoES;
        private Label label44;
        private Button btExcluirParcela;
        private Button btAdicionarParcela;
        private Button btFormaPagamento;
        private Button btCondicaoPagamento;
        private Button btBanco;
        private TextBox txtValorBaseCalculoICMSST;
        private Label label45;
        private TextBox txtValorNotaFiscal;
        private Label label37;

        private Button btAtualizaProximoDanfe;

        private bool _EntrouNoActivated;

        private TextBox txtDataEnvioSefaz;
        private TextBox txtDataEmissaoNFe;
        private TextBox txtProtocoloDeCancelamento;

        private Label label38;

        private TabPage tabDestinatario;
        private System.Windows.Forms.CheckBox chkEhContribuinteICMS;
        private System.Windows.Forms.CheckBox chkEhConsumidorFinal;

        private Button btConsultarCliente;
        private TextBox txtPedido;
        private Label label4;
        private Button btProcurarPedido;
        private Label label9;
        private UltraCombo cmbTransportadora;
        private Label label27;
        private UltraCombo cmbCidade;

        public ComboBox cmbPais;
        private Button btAdicionarPais;
        private Button btAdicionarCidade;
        private Label label41;
        private TextBox txtCEP;
        private Label label43;
        private TextBox txtBairro;
        private Label label46;
        private TextBox txtComplemento;
        private Label label47;
        private TextBox txtNumero;
        private Label label48;
        private TextBox txtLogradouro;
        private Label label49;
        private Label label50;
        public ComboBox cmbUF;
        private Label lblOrigem;
        private Label label51;
        private TextBox txtCodIbge;
        private Button cmbAtualizarIBGE;
        private Label label52;
        private ComboBox cmbTipoPagamento;
        private UltraCombo cmbEnderecoDeEntrega;
        private Label label53;
        private Button btAtualizarEnderecos;
        private Button btIncluirEnderecoCliente;
        private RadioButton optVencimentoAutomatica;
        private RadioButton optvencimentomanual;
        private Button btIncluirES;
        private Label lblTotalParcelas;
        private TextBox txtStatus;
        private Label label5;
        private Label label23;
        private UltraCombo cmbTipoDeFrete;
        private TextBox txtChaveEletronicaDevolucao;
        private Label label54;
        private ToolTip toolTip1;
        private TabPage tabDeclaracaoDeImportacao;
        private TextBox txtDINumero;
        private Label label55;
        private Label label57;
        private TextBox txtDILocalDesembaraco;
        private Label label56;
        private DateTimePicker dtDIRegistro;
        public ComboBox cmbDIUFDesembaraco;
        private Label label58;
        public ComboBox cmbDITipoTransporte;
        private Label label60;
        private Label label59;
        private DateTimePicker dtDIDesembaraco;
        private TextBox txtDIAFRMM;
        private Label label61;
        public ComboBox cmbDIFormaDeImportacao;
        private Label label62;
        private TextBox txtDICNPJAdquirenteouencomendante;
        private Label label63;
        public ComboBox cmbDIUFAdquirenteOuEncomendante;
        private Label label64;
        private TextBox txtDIExportador;
        private Label label65;
        private TextBox txtValorII;
        private Label label69;
        private TextBox txtValorCofins;
        private Label label68;
        private TextBox txtValorPIS;
        private Label label67;
        private TextBox txtValorTotalSisComex;
        private Label label66;
        private Button btAdicionarTransportadora;
        private Label label71;
        private TextBox txtReboque;
        private Label label70;
        private TextBox txtPlaca;
        private TabPage tabExportacao;
        private TextBox txtExportaLocalDeDespacho;
        private Label label74;
        private TextBox txtExportaLocalExportacao;
        private Label label73;
        private Label label72;
        public ComboBox cmbExportaUFSaidaPais;
        private Button cmbNFe_XML;
        private Button btNFe_PDF;
        private FolderBrowserDialog fdDialogo;
        private Button btExcluirItem;
        private Button btAdicionarItem;
        private UltraCombo cmbProduto;
        private TextBox txtTotalItem;
        private Label lblTotalItem;
        private TextBox txtQtd;
        private Label lblQtd;
        public ComboBox cmbTamanho;
        private Label lblTamanho;
        public ComboBox cmbCor;
        private Label lblCor;
        private TextBox txtReferencia;
        private Label lblRefe;
        private Label lblNomeProduto;
        private TextBox txtPrecoVenda;
        private Label lblPrecoVenda;
        private ToolStripMenuItem mnuCalcularNFe;
        private Button btBuscarPesos;
        private TextBox txtNumeroPedidoCompra_Xped;
        private Label label75;

        /// <summary>
        /// Read only on the first activation; assigning it after the form has been activated does
        /// not reload anything.
        /// </summary>
        public int CodigoNFe
        {
            get { return _CodigoNFe; }
            set { _CodigoNFe = value; }
        }
        public int CodigoPedidoVenda
        {
            get { return _CodigoPedidoVenda; }
            set { _CodigoPedidoVenda = value; }
        }
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }
        public bool DevolucaoVenda
        {
            get { return _DevolucaoVenda; }
            set { _DevolucaoVenda = value; }
        }
        public int CodigoDevolucao
        {
            get { return _CodigoDevolucao; }
            set { _CodigoDevolucao = value; }
        }
        public string ChaveEletronicaRefDevFornecedor
        {
            get { return _ChaveEletronicaRefDevFornecedor; }
            set { _ChaveEletronicaRefDevFornecedor = value; }
        }

        public bool DevolucaoFornecedor
        {
            get { return _DevolucaoFornecedor; }
            set { _DevolucaoFornecedor = value; }
        }
        public int CodigoVendaBalcao
        {
            get { return _CodigoVendaBalcao; }
            set { _CodigoVendaBalcao = value; }
        }
        public bool AbriuTelaForaDaRotina
        {
            get { return _AbriuTelaForaDaRotina; }
            set { _AbriuTelaForaDaRotina = value; }
        }
        public string StrCNPJ
        {
            get { return this._strCNPJ; }
            set { this._strCNPJ = value; }
        }

        public int IntEmpresa
        {
            get { return this._intEmpresa; }
            set { this._intEmpresa = value; }
        }
        public int CodigoPedidoCompra1
        {
            get { return this._CodigoPedidoCompra; }
            set { this._CodigoPedidoCompra = value; }
        }
        public bool CompraParaComercializacao
        {
            get { return this._CompraParaComercializacao; }
            set { this._CompraParaComercializacao = value; }
        }
        public bool AlterarItensDaNFe
        {
            get { return this._blnAlterarItensDaNFe; }
            set { this._blnAlterarItensDaNFe = value; }
        }

        /// <summary>
        /// Runs its body once per form instance. Example: CodigoNFe 0, CodigoPedidoVenda 15 and
        /// DevolucaoVenda false put "15" in txtPedido and call CarregarPedido. With CodigoNFe 8 the
        /// order code is ignored even if set.
        /// </summary>
        private void FinalizarNotaFiscalEntrada_Activated(object sender, EventArgs e)
        {
            if (_EntrouActivated == false)
            {
                // The three branches are exclusive and tested in order, so only the first positive
                // code is used.
                if (_CodigoNFe > 0)//NF de saída
                {
                    // The order search is disabled in every loading branch, so a loaded source
                    // cannot be swapped for another order.
                    txtPedido.Enabled = false;
                    btProcurarPedido.Enabled = false;
                    txtCodigo.Text = _CodigoNFe.ToString();
                    CarregarNotaFiscalSaida();
                }
                else if (_CodigoPedidoVenda > 0)//Pedido de saída
                {
                    txtPedido.Enabled = false;
                    btProcurarPedido.Enabled = false;

                    txtPedido.Text = _CodigoPedidoVenda.ToString();

                    // For a returned sale the returned-order loader replaces the normal order
                    // loader.
                    if (_DevolucaoVenda)
                        CarregarPedidoDevolvido();
                    else
                    {
                        CarregarPedido();
                    }
                }
                else if (_CodigoVendaBalcao > 0)
                {
                    txtPedido.Enabled = false;
                    btProcurarPedido.Enabled = false;

                    txtPedido.Text = _CodigoPedidoVenda.ToString();

                    // When DevolucaoVenda is false, no loader runs for a counter sale; only the
                    // order search is disabled.
                    if (_DevolucaoVenda)
                        CarregarVendaBalcaoDevolvido();
                }

                // Tested after the loaders above, so it sees any status they assign. If
                // _DescricaoStatus is still null, neither literal matches and the else branch
                // runs.
                if (_DescricaoStatus == "AUTORIZADA" || _DescricaoStatus == "CANCELADA")
                {
                    // For an authorized or cancelled note, only Acao_Novo enables the fields;
                    // Acao_Alterar and Acao_Excluir leave them locked.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                        HabilitaCampos(true);
                    else
                        HabilitaCampos(false);
                }
                else
                {
                    // For any other status, both Acao_Novo and Acao_Alterar enable the fields.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        HabilitaCampos(true);
                    else
                        HabilitaCampos(false);

                    // This runs after HabilitaCampos(false), so btSalvar is turned back on for
                    // Acao_Excluir while the rest stays as that call left it.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                        btSalvar.Enabled = true;
                }

                // Totals are recalculated even when no branch loaded anything, such as when all
                // three codes are zero.
                CalculaTotaNFe();
                // Set only at the end, so an exception earlier in the body leaves it false and the
                // next activation runs everything again.
                _EntrouActivated = true;
            }
        }

        /// <summary>
        /// Looks up one address by code and copies its columns into the destination fields. Any
        /// exception is swallowed, so a failure partway leaves the fields set before it filled and
        /// the rest unchanged.
        /// </summary>
        private void CarregarDadosDoEnderecoDoCliente(int pCodigo)
        {
            try
            {
                DataRow rw = null;

                BrasaTec.AcessoADados.Cliente cli = new BrasaTec.AcessoADados.Cliente();
                // rw stays null when nothing is returned through the ref argument, and then no
                // field is touched.
                cli.RetornaEnderecoClientePorCodigo(pCodigo, ref rw);

                if (rw != null)
                {
                    if (rw["cid_codigo_IN"].ToString() == "")
                    {
                    }

                    txtLogradouro.Text = rw["end_logradouro_VC"].ToString();
                    txtNumero.Text = rw["end_numero_VC"].ToString();
                    txtComplemento.Text = rw["end_complemento_VC"].ToString();
                    txtBairro.Text = rw["end_bairro_VC"].ToString();

                    // The UF and city are set through the combos' Text, not by selecting a row by
                    // key.
                    cmbUF.Text = rw["uf_abreviatura_CH"].ToString();

                    ((Control)cmbCidade).Text = rw["end_cidade_VC"].ToString();
                    txtCEP.Text = rw["end_Cep_VC"].ToString();
                    cmbPais.Text = rw["pai_nome_VC"].ToString();
                    txtCodIbge.Text = rw["cid_codigoIBGE_CH"].ToString();
                    txtCNPJ_CPF.Text = rw["CNPJCPF"].ToString();


                    // The text fields above are already filled when this parse runs. An empty or
                    // non-numeric cid_codigo_IN throws here and reaches the empty catch, leaving
                    // _CodigoCidade, _intEnderecoCliente and the delivery-address combo as they
                    // were.
                    _CodigoCidade = Int32.Parse(rw["cid_codigo_IN"].ToString());
                    // Kept in the field so the stored address code survives the combo being
                    // cleared, as the field's comment describes.
                    _intEnderecoCliente = Int32.Parse(rw["end_codigo_IN"].ToString());
                    // The combo's Value receives the address code, and its Text is then set to the
                    // street name.
                    cmbEnderecoDeEntrega.Value = _intEnderecoCliente;
                    ((Control)cmbEnderecoDeEntrega).Text = rw["end_logradouro_VC"].ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        #region Métodos referentes ao gride de parcelas
        /// <summary>
        /// Rebuilds the installment grid from scratch. Clearing every column also leaves the
        /// DataGridView with no rows, so each call discards the installments already shown.
        /// </summary>
        private void CriarGridParcelas()
        {
            GridParcelas.Columns.Clear();
            GridParcelas.AllowUserToAddRows = false;
            GridParcelas.Columns.AddRange(new DataGridViewColumn[]{
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn()});

            // The widths are applied by index, so they follow the order in which the three columns
            // were added.
            GridParcelas.Columns[0].Width = 50;
            GridParcelas.Columns[1].Width = 260;
            GridParcelas.Columns[2].Width = 260;


            // The column names are what code can use to address the cells by name instead of by
            // index.
            GridParcelas.Columns[0].Name = "Parcela";
            GridParcelas.Columns[1].Name = "Vencimento";
            GridParcelas.Columns[2].Name = "Valor Parcela";

            // Only the installment number is locked; the due date and amount cells stay editable
            // by hand.
            GridParcelas.Columns[0].ReadOnly = true;
            GridParcelas.Columns[1].ReadOnly = false;
            GridParcelas.Columns[2].ReadOnly = false;

            GridParcelas.AllowUserToAddRows = false;
            GridParcelas.AllowUserToDeleteRows = false;

            // FullRowSelect makes a click select the whole installment row rather than a single
            // cell.
            GridParcelas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// The parameter has the same name as the form's field, so inside this method GridParcelas
        /// means the argument. CriarGridParcelas, AjustaCentavosUltimaParcela and
        /// CalculaTotalParcelasIncluidas take no grid and use their own reference.
        /// </summary>
        private void CriarParcelas(double dblValorOriginal, int intCondicaoPagamento, System.Windows.Forms.DataGridView GridParcelas)
        {
            // The grid is reset before the guards, so a zero value or a zero condition leaves an
            // empty grid, and the two calls at the end are skipped.
            CriarGridParcelas();

            if (dblValorOriginal == 0)
                return;

            if (intCondicaoPagamento == 0)
                return;

            DataRow CondicaoDePagamentoSelecionada = null;
            double dblValorParcelaAtual = 0.0;
            DateTime dtVencimentoDaParcela = DateTime.Now;
            string[] dias;
            int numeroDaParcela = 1;

            CondicaoDePagamento c = new CondicaoDePagamento();
            // The condition row comes back through the ref argument. If none is returned, reading
            // con_parcelas_IN from a null row throws, and nothing here catches it.
            c.RetornarocondicaodepagamentoPorCodigo(intCondicaoPagamento, ref CondicaoDePagamentoSelecionada);

            // The parcel count is only the divisor for each amount; the number of rows comes from
            // the day list below. Example: con_parcelas_IN 2 with days "30;60;90" gives three rows
            // of 50 each for a total of 100.
            int intQuantidadeDeParcelas = Int32.Parse(CondicaoDePagamentoSelecionada["con_parcelas_IN"].ToString());

            string strDiasParcelas = CondicaoDePagamentoSelecionada["con_dias_VC"].ToString();

            // A trailing separator such as "30;60;90;" yields a final empty entry, which the check
            // below skips.
            dias = strDiasParcelas.Split(';');

            foreach (string intDias in dias)
            {
                if (intDias != "")
                {
                    // Every offset is added to the same starting moment, DateTime.Now, not to the
                    // previous due date, so "30;60" means 30 and 60 days from now. Double.Parse
                    // uses the current culture, and a non-numeric entry throws FormatException.
                    DateTime dtVencimento = dtVencimentoDaParcela.AddDays(Double.Parse(intDias));

                    // No rounding is applied here: 100 over 3 parcels gives 33.333…, and only the
                    // {0:C} text below is rounded, to the current culture's currency format.
                    dblValorParcelaAtual = dblValorOriginal / intQuantidadeDeParcelas;

                    // All three cells receive display values: the number, a formatted date string
                    // and a currency string. Any later sum must parse the strings back.
                    GridParcelas.Rows.Add(new object[]{numeroDaParcela, 
                        UtilGeral.FormatarData(dtVencimento), 
                        string.Format("{0:C}", dblValorParcelaAtual)});

                    numeroDaParcela += 1;


                }
            }



            // Both calls run only after every row has been added, so they see the full set of
            // generated installments.
            AjustaCentavosUltimaParcela();
            //Calcula o Total de Parcelas
            CalculaTotalParcelasIncluidas();

        }
        #endregion
    }
}

/*
 * Implements a Windows Forms browser for financial titles: receivables, payables and a cash-flow
 * tab. Callers can set the public properties to preset filters and read results back.
 * CarregarFinanceiro turns the filter controls into arguments and comma-separated lists and sends
 * them to the data layer. It then sorts each returned row into the receivables or payables grid,
 * working out status flags and running totals as it goes. btAtualizar_Click wraps that load: it
 * remembers the current row's code, calls CapturaCheck, clears the grids, reloads, relocates the
 * row and sums the selected titles again. The Enter key in the code box and
 * CarregarCliente_Vendedor_Fornecedor both pick a lookup by the text of cmbTipo.
 */
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : Form
    {
        #region --- Variáveis & Propriedades Públicas ---

        /// <summary>
        /// Its backing field is compared with the empty string for every loaded row to fill grid
        /// column 3. Left unset (null), it is unequal to "", so column 3 is then true for every
        /// row; only an empty string makes it false.
        /// </summary>
        public string CodigosPedidoFaccao
        {
            get { return _CodigosPedidoFaccao; }
            set { _CodigosPedidoFaccao = value; }
        }
        /// <summary>
        /// Backed by _CodigosTitulo. The local variable CodigoTitulo declared inside
        /// CarregarFinanceiro hides this property there, so assignments in that loop never reach
        /// it.
        /// </summary>
        public int CodigoTitulo
        {
            get { return _CodigosTitulo; }
            set { _CodigosTitulo = value; }
        }
        public bool Confirmou
        {
            get { return _Confirmou; }
            set { _Confirmou = value; }
        }
        public int ParcelaTitulo {
            
            get { return _ParcelaTitulo; }
            set { _ParcelaTitulo = value; }
        }
        /// <summary>
        /// Uma indicador utilizado pelo Browser para saber se pode ou não deixar somente contas a receber, obrigando o usuário a somente 
        /// deixar exibir os registros de acordo com a necessidade de uma tela específica
        /// </summary>
        public bool SomenteAReceber
        {
            get { return _SomenteAReceber; }
            set { _SomenteAReceber = value; }
        }

        /// <summary>
        /// Uma indicador utilizado pelo Browser para saber se pode ou não deixar somente contas a pagar, obrigando o usuário a somente 
        /// deixar exibir os registros de acordo com a necessidade de uma tela específica
        /// </summary>
        public bool SomenteAPagar
        {
            get { return _SomenteAPagar; }
            set { _SomenteAPagar = value; }
        }
        /// <summary>
        /// Uma indicador utilizado pelo Browser para saber se pode ou não deixar somente títulos abertos, obrigando o usuário a somente 
        /// deixar exibir os registros de acordo com a necessidade de uma tela específica
        /// </summary>
        public bool SomenteAberto
        {
            get { return _SomenteAberto; }
            set { _SomenteAberto = value; }
        }

        /// <summary>
        /// Uma indicador utilizado pelo Browser para saber se pode ou não deixar somente títulos baixados, obrigando o usuário a somente 
        /// deixar exibir os registros de acordo com a necessidade de uma tela específica
        /// </summary>
        public bool SomenteBaixados
        {
            get { return _SomenteBaixados; }
            set { _SomenteBaixados = value; }
        }
        /// <summary>
        /// Gera o boleto automaticamente depois de informar o usuário e senha
        /// </summary>
        public bool GerarBoleto
        {
            get { return _GerarBoleto; }
            set { _GerarBoleto = value; }
        }
        /// <summary>
        /// Propriedade utilizada para informar se esta janela esta sendo aberta para a busca de titulos
        /// </summary>
        public bool BuscaPorTitulos
        {
            get { return _BuscaDeTitulos; }
            set { _BuscaDeTitulos = value; }
        }

        /// <summary>
        /// Returns the same DataTable reference the caller assigned, so changes made through either
        /// side are seen by both.
        /// </summary>
        public DataTable DTTitulosSelecionados
        {
            get { return _DTTitulosSelecionados; }
            set { _DTTitulosSelecionados = value; }
        }
        #endregion

        #region --- Variáveis & Propriedades Privadas ---

        private bool _blnAbriuBaixa;
        /// <summary>
        /// Passed as the natureza filter argument of RetornarTodasMovimentacoesFinanceira. It
        /// starts at 0 and nothing in the code here assigns it.
        /// </summary>
        private int _CodigNatureza;
        private Bitmap bolaVermelha;
        private Bitmap bolaazul;
        private Bitmap bolaCinza;
        private Bitmap aberto;
        private Bitmap baixado;
        private Bitmap noprazo;
        private Bitmap vencido;
        private string _CodigosPedidoFaccao;
        private int _CodigosTitulo;
        private bool _Confirmou;
        private int _ParcelaTitulo;
        private bool _SomenteAReceber;
        private bool _SomenteAPagar;
        private bool _SomenteAberto;
        private bool _SomenteBaixados;
        private bool _GerarBoleto;
        private string _strNotasCheck = "";
        private bool _BuscaDeTitulos;
        private bool _blnEntrouActive = false;
        private DataTable _DTTitulosSelecionados;
        /// <summary>
        /// A data-layer Global instance, created when the form is constructed.
        /// </summary>
        private AcessoADados.Global _global = new AcessoADados.Global();

        #endregion

        #region --- Controles ---

        /// <summary>
        /// Designer container for components that the form disposes along with itself.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button btAtualizar;
        private Button btSair;
        private Button btSaida;
        private Button btEntrada;
        private GroupBox grpFiltro;
        private CheckBox chkSomentePagar;
        private CheckBox chkSomenteReceber;
        private GroupBox groupBox2;
        private Button button1;
        private Button button2;
        private Button btPagar;
        private Button btReceber;
        private Button btBaixar;
        private Button btVisualizar;
        private Label lblTipo;
        private Label lblDescricaoTipo;
        private Button btExcluir;
        private Button btAlterar;
        private ComboBox cmbTipo;
        private CheckBox chkAberto;
        private CheckBox chkBaixado;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private UltraCombo cmbClientes;
        /// <summary>
        /// Holds the numeric code of the client, seller or supplier chosen in cmbTipo.
        /// txtCliente_KeyPress limits what can be typed, and CarregarFinanceiro parses it as an
        /// int.
        /// </summary>
        private TextBox txtCliente;
        private GroupBox groupBox5;
        private CheckBox chkVencimento;
        private Label label5;
        private Label label3;
        /// <summary>
        /// Like the other date pickers, its Text is always parsed with DateTime.Parse and sent to
        /// the query, even when the matching filter checkbox is off. The checkbox flags decide
        /// whether the data layer uses the dates.
        /// </summary>
        private DateTimePicker DtAteVencimento;
        private DateTimePicker DtDoVencimento;
        private GroupBox groupBox6;
        private CheckBox chkEmissao;
        private Label label4;
        private Label label6;
        private DateTimePicker dtAteEmissao;
        private DateTimePicker DtDaEmissao;
        private Label label14;
        private CheckBox chkBuscarPor;
        private Button btEstornar;
        private GroupBox groupBox8;
        private CheckBox chkFiltrarBaixa;
        private Label label18;
        private Label label19;
        private DateTimePicker dtAteBaixa;
        private DateTimePicker dtDaBaixa;
        private Button btPagCheque;
        private CheckBox chkExibirInativos;
        private Button btConfirmar;
        private CheckBox chkSomenteBoletos;
        private Label label10;
        private Button btImprimir;
        private ToolTip toolTip1;
        private Button btGruparBoletos;
        private Button btInativarParcela;
        private CheckBox chkExibirTitulosTrocados;
        private Button btAnaliseGrafica;
        private Button btExportarGrid;
        /// <summary>
        /// Its text is read as ';'-separated entries whose first two characters form each bank key
        /// in the filter list.
        /// </summary>
        private UltraComboEditor cmbBanco;
        private Button btBuscarNatureza;
        private TextBox txtDescricaoCategoria;
        private Label label7;
        private Label label16;
        private Label label23;
        private Label lblQtdPedido;
        private Label label21;
        private Label lblTotalPedidoEmAberto;
        private Panel panel4;
        /// <summary>
        /// Its Value is parsed as an int payment-method code. Any failure, including having nothing
        /// selected, becomes 0.
        /// </summary>
        private UltraCombo cmbFormaPagamentoFiltrar;
        private Button btConsultarCliente;
        private TabControl tabPrincipal;
        private TabPage tabReceitas;
        private GroupBox groupBox7;
        private TextBox txtTotalBaixadoReceber;
        private Label label24;
        private TextBox txtTotalLiquidoReceber;
        private Label label11;
        private TextBox txtTotalAcrescimoReceber;
        private Label label9;
        private TextBox txtTotalDescontoReceber;
        private Label label8;
        private TextBox txtTotalBrutoReceber;
        private Label label2;
        private TextBox txtQtdReceber;
        private Label label1;
        private Label lblReceitasSelecionados;
        private GroupBox groupBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        private CheckBox chkMarcarTodos;
        /// <summary>
        /// Receivable rows are added by position, so the column order of this grid must match the
        /// 39-value array CarregarFinanceiro builds. btAtualizar_Click also reads its
        /// "codigoparcela" cell.
        /// </summary>
        private DataGridView GridReceita;
        private TabPage tabDespesas;
        private GroupBox groupBox3;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private PictureBox pictureBox12;
        private GroupBox groupBox9;
        private TextBox txtTotalBaixadoPagar;
        private Label label22;
        private TextBox txtTotalLiquidoPagar;
        private Label label12;
        private TextBox txtTotalAcrescimoPagar;
        private Label label13;
        private TextBox txtTotalDescontoPagar;
        private Label label15;
        private TextBox txtTotalBrutoPagar;
        private Label label17;
        private TextBox txtQtdPagar;
        private Label label20;
        private TabPage tabFluxoCaixa;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private Label lblDespesasSelecionadas;
        private CheckBox chkMarcarTodosDespesas;
        /// <summary>
        /// Payable rows use the same positional 39-value layout as GridReceita, differing only in
        /// the source of columns 20 and 21.
        /// </summary>
        private DataGridView GridDespesas;
        /// <summary>
        /// btAtualizar_Click reads the "Código" cell of its current row to find the row again after
        /// a reload.
        /// </summary>
        private DataGridView GridFluxoCaixa;
        private TextBox txtSaldo;
        private Label label27;
        private TextBox txtEntradas;
        private Label label26;
        private TextBox txtSaidas;
        private Label label25;
        private Button button3;
        private Button btTransferencia;
        private TextBox txtBuscarPor;
        private Label lblBuscarPor;
        /// <summary>
        /// When its text is exactly "Pedido Venda", CarregarFinanceiro also builds an unquoted list
        /// of codes from txtBuscarPor.
        /// </summary>
        private UltraCombo cmbBuscarTituloPor;
        private Label label28;
        private Label label29;
        private UltraCombo cmbFiltrarBancoFluxo;
        private Button btExcluirTransferencia;
        private PictureBox pictureBox2;

        #endregion

        /// <summary>
        /// Only builds the controls through InitializeComponent; no data is queried here.
        /// </summary>
        public frmBrowser_Financeiro()
        {
            InitializeComponent();
        }


        #region --- Funcões & Classes Privadas ---

        private void VerificaSeGerouFinanceiro()
        {
            try
            {
            }
            catch
            {

            }
        }

        /// <summary>
        /// Carregar os dados na grid de contas a pagar e receber
        /// </summary>
        private void CarregarFinanceiro()
        {
            // The whole load runs inside one try, including the data call and the row conversion.
            // Any exception restores the cursor and shows the message, and rows already added
            // before the failure stay in the grids.
            try
            {
                // Filled by reference by RetornarTodasMovimentacoesFinanceira. Each of its rows
                // becomes one grid row plus one contribution to the totals.
                DataTable dt = new DataTable();
                Boolean blnRealizarBuscaEmissao = false;
                Boolean blnRealizarBuscaDataVencimento = false;
                Boolean blnRealizarBuscaDataBaixa = false;
                int intCliente = 0;
                double dblTotalReceberBruto = 0;
                double dblTotalReceberDesconto = 0;
                double dblTotalReceberAcrescimo = 0;
                double dblTotalReceberLiquido = 0;
                int inQtdReceber = 0;
                int inQtdPagar = 0;
                double dblTotalPagarBruto = 0;
                double dblTotalPagarDesconto = 0;
                double dblTotalPagarAcrescimo = 0;
                double dblTotalPagarLiquido = 0;
                double dblTotalPagarBaixado = 0;
                double dblTotalReceberBaixado = 0;

                // An empty box means no person filter and sends 0. Any other text must parse as a
                // whole number, otherwise int.Parse throws into the outer catch.
                if (txtCliente.Text != "")
                {
                    intCliente = int.Parse(txtCliente.Text);
                }
                // These three flags copy the checkboxes. The data layer receives them next to the
                // date ranges they enable.
                if (chkEmissao.Checked)
                {
                    blnRealizarBuscaEmissao = true;
                }
                if (chkVencimento.Checked)
                {
                    blnRealizarBuscaDataVencimento = true;
                }
                if (chkFiltrarBaixa.Checked)
                {
                    blnRealizarBuscaDataBaixa = true;
                }

                // Builds a comma list of two-character bank keys, for example "01 - A;07 - B"
                // gives "01,07". An entry shorter than two characters makes Substring throw, and
                // the last Substring drops the trailing comma.
                string busca = "";
                if (cmbBanco.Text != "")
                {
                    string[] banco = cmbBanco.Text.Split(';');

                    foreach(string x in banco)
                    {
                        busca += x.Substring(0, 2) + ",";
                    }
                    busca = busca.Substring(0, busca.Length - 1);
                }


                // Semicolons are replaced by commas in the text box itself, so the user sees the
                // change. Each piece is wrapped in single quotes with inner quotes doubled:
                // "A;B'C" gives "'A','B''C'". Empty pieces, such as one after a trailing comma,
                // become ''.
                string buscapor = "";
                if (txtBuscarPor.Text != "")
                {
                    txtBuscarPor.Text = txtBuscarPor.Text.Replace(";", ",");
                    string[] busca2 = txtBuscarPor.Text.Split(',');
                    foreach (string x in busca2)
                    {
                        buscapor += "'" + x.Replace("'", "''") + "',";
                    }
                    buscapor = buscapor.Substring(0, buscapor.Length - 1);
                }
                // Only for "Pedido Venda": the same pieces are joined raw, with no quotes, for
                // example "10;20" gives "10,20". By this point the box already holds commas, so
                // the second Replace has nothing left to change.
                string codigos = "";
                if (cmbBuscarTituloPor.Text == "Pedido Venda")
                {
                    if (txtBuscarPor.Text != "")
                    {
                        txtBuscarPor.Text = txtBuscarPor.Text.Replace(";", ",");
                        string[] busca2 = txtBuscarPor.Text.Split(',');
                        foreach (string x in busca2)
                        {
                            codigos += x + ",";
                        }
                        codigos = codigos.Substring(0, codigos.Length - 1);
                    }
                }
                int formaPagamento = 0;
                // A null Value makes ToString throw, and that lands here as 0, the same as
                // unparsable text.
                try
                {
                    formaPagamento = int.Parse(cmbFormaPagamentoFiltrar.Value.ToString());
                }
                catch
                {
                    formaPagamento = 0;
                }
                // The wait cursor is set before the query. It is reset both at the normal end and
                // in the catch.
                this.Cursor = Cursors.WaitCursor;
                // The arguments are positional, and several are fixed here: the empty strings, the
                // false values and the literal "Cliente". cmbTipo.Text is passed separately, and
                // the raw txtBuscarPor text goes last beside its quoted form in buscapor.
                new AcessoADados.Financeiro().RetornarTodasMovimentacoesFinanceira(
                    ref dt,
                    chkSomenteReceber.Checked,
                    chkSomentePagar.Checked,
                    intCliente,
                    blnRealizarBuscaEmissao,
                    DateTime.Parse(DtDaEmissao.Text),
                    DateTime.Parse(dtAteEmissao.Text),
                    blnRealizarBuscaDataVencimento,
                    DateTime.Parse(DtDoVencimento.Text),
                    DateTime.Parse(DtAteVencimento.Text),
                    blnRealizarBuscaDataBaixa,
                    DateTime.Parse(dtDaBaixa.Text),
                    DateTime.Parse(dtAteBaixa.Text),
                    cmbTipo.Text,
                    chkAberto.Checked,
                    chkBaixado.Checked,
                    chkBuscarPor.Checked,
                    busca,
                    buscapor,
                    codigos,
                    "",
                    chkExibirInativos.Checked,
                    "",
                    chkSomenteBoletos.Checked,
                    formaPagamento,
                    "Cliente",
                    chkExibirTitulosTrocados.Checked,
                    false,
                    "",
                    _CodigNatureza,
                    cmbBuscarTituloPor.Text,
                    txtBuscarPor.Text
                    );
                
                foreach (DataRow dr in dt.Rows)
                {
                    string blnReceber;
                    // Boolean.Parse accepts only "True" or "False" text, ignoring case. A null or
                    // other value in mof_receber_BT or par_baixado_BT throws and ends the whole
                    // load in the outer catch.
                    if (Boolean.Parse(dr["mof_receber_BT"].ToString()) == true)
                    {
                        blnReceber = "1";
                    } 
                    else
                    {
                        blnReceber = "0";
                    }
                    string blnBaixado;
                    if (Boolean.Parse(dr["par_baixado_BT"].ToString()) == true)
                    {
                        blnBaixado = "1";
                    } 
                    else
                    {
                        blnBaixado = "0";
                    }

                    // strVencido is "1" when the due date has passed. For an open parcel it is
                    // compared with now. For a settled parcel it is compared with the settlement
                    // date: due on the 10th and settled on the 12th gives "1", settled on the 9th
                    // gives "0".
                    DateTime Vencimento;
                    string strVencido = "";

                    Vencimento = DateTime.Parse(dr["par_vencimento_DT"].ToString());
                    if (Boolean.Parse(dr["par_baixado_BT"].ToString()) == false)
                    {
                        if (Vencimento < DateTime.Now)
                        {
                            strVencido = "1";
                        }
                        else
                        {
                            strVencido = "0";
                        }
                    }
                    else
                    {
                        // This parse of par_databaixa_DT is not guarded, unlike the display
                        // formatting below. A settled row with unparsable settlement text ends the
                        // load.
                        if (Vencimento < DateTime.Parse(dr["par_databaixa_DT"].ToString()))
                        {
                            strVencido = "1";
                        }
                        else
                        {
                            strVencido = "0";
                        }
                    }

                    string strdataBaixa;
                    // "0" or empty means no settlement, shown as blank. Any other text is
                    // formatted with UtilGeral.FormatarData and falls back to blank if parsing
                    // fails.
                    if (dr["par_databaixa_DT"].ToString() == "0"  || dr["par_databaixa_DT"].ToString() == "")
                    {
                        strdataBaixa = "";
                    } 
                    else
                    {
                        try { 
                        strdataBaixa = UtilGeral.FormatarData(DateTime.Parse(dr["par_databaixa_DT"].ToString()));
                        }
                        catch { 
                            strdataBaixa = "";}
                    }
                    string strDataGeracaoBoleto;
                    // Only "0" is tested here. Empty text goes into the try, where DateTime.Parse
                    // throws and the catch also yields blank.
                    if (dr["datageracaoboleto_DT"].ToString() == "0")
                    {
                        strDataGeracaoBoleto = "";
                    }
                    else
                    {
                        try
                        {
                            strDataGeracaoBoleto = UtilGeral.FormatarData(DateTime.Parse(dr["datageracaoboleto_DT"].ToString()));
                        }catch{
                            strDataGeracaoBoleto = "";
                        }
                    }

                    // Each amount below is parsed with the current culture and rounded to two
                    // places, for example 19.999 becomes 20. Null or unparsable text counts as 0,
                    // so one bad column does not stop the row.
                    double dblValorOriginal = 0;
                    try
                    {
                        dblValorOriginal = Math.Round(double.Parse(dr["mof_valor_DB"].ToString()), 2);
                    }
                    catch
                    {
                        dblValorOriginal = 0;
                    }
                    
                    double dblValorParcela = 0;
                    try
                    {
                        dblValorParcela = Math.Round(double.Parse(dr["par_valor_DB"].ToString()), 2);
                    }catch{
                        dblValorParcela = 0;
                    }

                    double dblValorLiquido = 0;
                    try
                    {
                        dblValorLiquido = Math.Round(double.Parse(dr["par_valorliquido_DB"].ToString()), 2);
                    }
                    catch
                    {
                        dblValorLiquido = 0;
                    }
                    double dblAcrescimo = 0;
                    try
                    {
                        dblAcrescimo = Math.Round(double.Parse(dr["par_acrescimo_DB"].ToString()), 2);
                    }
                    catch
                    {
                        dblAcrescimo = 0;
                    }
                    double dblDesconto = 0;
                    try
                    {
                        dblDesconto = Math.Round(double.Parse(dr["par_desconto_DB"].ToString()), 2);
                    }
                    catch
                    {
                        dblDesconto = 0;
                    }
                    double dblTotalBaixa = 0;
                    try
                    {
                        dblTotalBaixa = Math.Round(double.Parse(dr["par_totalbaixa_DB"].ToString()), 2);
                    }
                    catch
                    {
                        dblTotalBaixa = 0;
                    }

                    // Unlike the properties above, this local is only for the row being built; 0
                    // when codigo_IN does not parse.
                    int CodigoTitulo = 0;
                    try
                    {
                        CodigoTitulo = int.Parse(dr["codigo_IN"].ToString());
                    }catch
                    {
                        CodigoTitulo = 0;
                    }
                    // Only "1" and "0" are possible, so every row lands in exactly one grid.
                    // Columns 5 and 32 both carry par_codigo_IN, first as a parsed int and then as
                    // the raw value.
                    if (blnReceber == "1")
                    {
                        GridReceita.Rows.Add(new Object[]
                        {
                            blnReceber, // 0
                            blnBaixado, // 1
                            strVencido, // 2
                            _CodigosPedidoFaccao != "", // 3
                            dr["ban_nome_VC"].ToString(), // 4
                            int.Parse(dr["par_codigo_IN"].ToString()), // 5
                            dr["PossuiBoleto"].ToString(), // 6
                            dr["Titulo_VC"].ToString(), // 7
                            dr["Parcela_Formatada"].ToString(), // 8
                            CodigoTitulo, // 9
                            dr["nome_VC"].ToString(), // 10
                            dblValorParcela, // 11
                            dblAcrescimo, // 12
                            dblDesconto, // 13
                            dblValorLiquido, // 14
                            dblTotalBaixa, // 15
                            DateTime.Parse(dr["mof_dataemissao_DT"].ToString()), // 16
                            DateTime.Parse(dr["par_vencimento_DT"].ToString()), // 17
                            strdataBaixa, // 18
                            int.Parse(dr["DiasAtraso"].ToString()), // 19
                            dr["NumeroSaidaNFe"].ToString(), // 20
                            dr["DataSaidaNFe"].ToString(), // 21
                            dr["fop_codigo_IN"].ToString(), // 22
                            dr["fop_descricao_VC"].ToString(), // 23
                            dr["con_codigo_IN"].ToString(), // 24
                            dr["con_descricao_VC"].ToString(), // 25
                            dblValorOriginal, // 26
                            dr["mof_codigo_IN"], // 27
                            dr["mof_usuarioinclusao_VC"].ToString(), // 28
                            dr["par_usuariobaixa_VC"].ToString(), // 29
                            dr["par_usuarioexclusao_VC"].ToString(), // 30
                            dr["par_baixalote_BT"], // 31
                            dr["par_codigo_IN"], // 32
                            dr["QtdRegistrosAgrupados"], // 33
                            dr["par_ativo_BT"], // 34
                            dr["trocado"], // 35
                            dr["bordero_IN"], // 36
                            int.Parse(dr["par_parcela_IN"].ToString()), //37
                            dr["TipoPessoa"].ToString()
                        });
                    }
                    else if (blnReceber == "0")
                    {
                            // Same layout as the receivables row, except that columns 20 and 21
                            // read the entry invoice fields instead of the exit ones.
                            GridDespesas.Rows.Add(new Object[]
                        {
                            blnReceber, // 0
                            blnBaixado, // 1
                            strVencido, // 2
                            _CodigosPedidoFaccao != "", // 3
                            dr["ban_nome_VC"].ToString(), // 4
                            int.Parse(dr["par_codigo_IN"].ToString()), // 5
                            dr["PossuiBoleto"].ToString(), // 6
                            dr["Titulo_VC"].ToString(), // 7
                            dr["Parcela_Formatada"].ToString(), // 8
                            CodigoTitulo, // 9
                            dr["nome_VC"].ToString(), // 10
                            dblValorParcela, // 11
                            dblAcrescimo, // 12
                            dblDesconto, // 13
                            dblValorLiquido, // 14
                            dblTotalBaixa, // 15
                            DateTime.Parse(dr["mof_dataemissao_DT"].ToString()), // 16
                            DateTime.Parse(dr["par_vencimento_DT"].ToString()), // 17
                            strdataBaixa, // 18
                            int.Parse(dr["DiasAtraso"].ToString()), // 19
                            dr["NumeroEntradaNFe"].ToString(), // 20
                            dr["DataEntradaNFe"].ToString(), // 21
                            dr["fop_codigo_IN"].ToString(), // 22
                            dr["fop_descricao_VC"].ToString(), // 23
                            dr["con_codigo_IN"].ToString(), // 24
                            dr["con_descricao_VC"].ToString(), // 25
                            dblValorOriginal, // 26
                            dr["mof_codigo_IN"], // 27
                            dr["mof_usuarioinclusao_VC"].ToString(), // 28
                            dr["par_usuariobaixa_VC"].ToString(), // 29
                            dr["par_usuarioexclusao_VC"].ToString(), // 30
                            dr["par_baixalote_BT"], // 31
                            dr["par_codigo_IN"], // 32
                            dr["QtdRegistrosAgrupados"], // 33
                            dr["par_ativo_BT"], // 34
                            dr["trocado"], // 35
                            dr["bordero_IN"], // 36
                            int.Parse(dr["par_parcela_IN"].ToString()), //37
                            dr["TipoPessoa"].ToString() 
                        });
                    }

                    // Tests the same column as the routing above, so each grid's count and sums
                    // cover exactly the rows added to it.
                    if (Boolean.Parse(dr["mof_receber_BT"].ToString()) == true)
                    {
                        dblTotalReceberBruto += dblValorParcela;
                        dblTotalReceberDesconto += dblDesconto;
                        dblTotalReceberAcrescimo += dblAcrescimo;
                        dblTotalReceberLiquido += dblValorLiquido;
                        dblTotalReceberBaixado += dblTotalBaixa;
                        inQtdReceber++;
                    }
                    else
                    {
                        dblTotalPagarBruto += dblValorParcela;
                        dblTotalPagarDesconto += dblDesconto;
                        dblTotalPagarAcrescimo += dblAcrescimo;
                        dblTotalPagarLiquido += dblValorLiquido;
                        dblTotalPagarBaixado += dblTotalBaixa;
                        inQtdPagar++;
                    }
                }
                // "C" formats with the current culture's currency symbol and decimals.
                txtTotalBaixadoPagar.Text = dblTotalPagarBaixado.ToString("C");
                txtTotalLiquidoPagar.Text = dblTotalPagarLiquido.ToString("C");
                txtTotalAcrescimoPagar.Text = dblTotalPagarAcrescimo.ToString("C");
                txtTotalDescontoPagar.Text = dblTotalPagarDesconto.ToString("C");
                txtTotalBrutoPagar.Text = dblTotalPagarBruto.ToString("C");
                txtQtdPagar.Text = inQtdPagar.ToString();


                txtTotalBaixadoReceber.Text = dblTotalReceberBaixado.ToString("C");
                txtTotalLiquidoReceber.Text = dblTotalReceberLiquido.ToString("C");
                txtTotalAcrescimoReceber.Text = dblTotalReceberAcrescimo.ToString("C");
                txtTotalDescontoReceber.Text = dblTotalReceberDesconto.ToString("C");
                txtTotalBrutoReceber.Text = dblTotalReceberBruto.ToString("C");
                txtQtdReceber.Text = inQtdReceber.ToString();

                // Runs after both grids are filled, so the selected totals match the rows just
                // loaded.
                SomarTitulosSelecionados();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Ops, o sistema anda se comportando mau... Informe ao suporte para darmos um jeito nele... :-)" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads the tab in view while keeping the user's place: it stores the current row's
        /// code, refills, and calls LocalizarRegistro with that code.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays 0 when no row is current. Only a code above 0 triggers relocation.
                int lincode = 0;
                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    if (GridReceita.CurrentRow != null)
                        lincode = int.Parse(GridReceita.CurrentRow.Cells["codigoparcela"].Value.ToString());
                }
                else if (tabPrincipal.SelectedTab == tabDespesas)
                {
                    if (GridDespesas.CurrentRow != null)
                        lincode = int.Parse(GridDespesas.CurrentRow.Cells["codigoparcela"].Value.ToString());
                }
                else if (tabPrincipal.SelectedTab == tabFluxoCaixa)
                {
                    if (GridFluxoCaixa.CurrentRow != null)
                        lincode = int.Parse(GridFluxoCaixa.CurrentRow.Cells["Código"].Value.ToString());
                }

                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor paint before the long work starts.
                System.Windows.Forms.Application.DoEvents();
                // Called before the grids are cleared, so anything it reads from their rows is
                // taken while the rows still exist.
                CapturaCheck();
                // CarregarFinanceiro fills both grids, so both are cleared.
                if (tabPrincipal.SelectedTab == tabReceitas || tabPrincipal.SelectedTab == tabDespesas)
                {
                    GridReceita.Rows.Clear();
                    GridDespesas.Rows.Clear();
                }

                if (tabPrincipal.SelectedTab == tabReceitas)
                {
                    CarregarFinanceiro();
                    if(lincode > 0)
                        LocalizarRegistro(lincode);
                }
                else if (tabPrincipal.SelectedTab == tabDespesas)
                {
                    CarregarFinanceiro();
                    if (lincode > 0)
                        LocalizarRegistro(lincode);
                }
                else if (tabPrincipal.SelectedTab == tabFluxoCaixa)
                {
                    // The cash-flow tab does not clear the two title grids; it loads its own grid
                    // instead.
                    CarregarFluxoDeCaixa();
                    if (lincode > 0)
                        LocalizarRegistro(lincode);
                }
                CheckCampos();
                
                // Both recalculations run only for "Vendedor" and only after the grids are filled,
                // so the rows on screen were read before these calls.
                if (cmbTipo.Text == "Vendedor")
                {
                    new AcessoADados.Financeiro().RecalcularComissao();
                    new AcessoADados.Financeiro().RecalcularComissaoDeVendasPDV();
                }
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.Default;
                // The selected totals are summed again for the marks just restored.
                SomarTitulosSelecionados();
            }catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        
        }

        /// <summary>
        /// Allows digits, comma, dot, Enter and Backspace, and turns a dot into a comma. Only one
        /// comma is accepted: typing "1.5" shows "1,5", and a second dot or comma is dropped.
        /// </summary>
        private void txtCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Código para aceitar somente números e valores decimais com vírgula
            if ((e.KeyChar < 0x30 || e.KeyChar > 0x39) && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 0x08)
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtCliente.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            // On Enter, the typed code is resolved to a name for the type chosen in cmbTipo. Both
            // grids are then cleared so rows from a previous filter are not left showing.
            if (e.KeyChar == 0x0d)
            {
                if (e.KeyChar == 0x0d)
                {
                    if (cmbTipo.Text == "Cliente")
                    {
                        CarregarCliente();
                    }
                    else
                        if (cmbTipo.Text == "Vendedor")
                    {
                        CarregarVendedor();
                    }
                    else if (cmbTipo.Text == "Fornecedor")
                    {
                        CarregarFornecedor();
                    }
                }
                // Any exception from clearing the grids is swallowed, so the lookup result above
                // stands.
                try
                {
                    GridDespesas.Rows.Clear();
                    GridReceita.Rows.Clear();
                }
                catch { }
                
            }
        }
        /// <summary>
        /// Picks the lookup by the exact text of cmbTipo. Any other text does nothing.
        /// </summary>
        private void CarregarCliente_Vendedor_Fornecedor()
        {
            if (cmbTipo.Text == "Cliente")
            {
                CarregarCliente();
            }
            else
                if (cmbTipo.Text == "Vendedor")
            {
                CarregarVendedor();
            }
            else if (cmbTipo.Text == "Fornecedor")
            {
                CarregarFornecedor();
            }
        }

        /// <summary>
        /// With a code in txtCliente, looks up the seller. When found, it writes the stored code
        /// back and puts the name in cmbClientes. Otherwise it clears both boxes and tells the
        /// user. The int.Parse here is not guarded, so the box must hold a whole number.
        /// </summary>
        private void CarregarVendedor()
        {
            if (txtCliente.Text != "")
            {
                DataRow rw = null;
                new Vendedor().RetornaroVendedorPorCodigo(int.Parse(txtCliente.Text), ref rw);
                if (rw != null)
                {
                    txtCliente.Text = rw["ven_codigo_IN"].ToString();
                    cmbClientes.Text = rw["ven_nome_VC"].ToString();
                }
                else
                {
                    txtCliente.Text = "";
                    cmbClientes.Text = "";
                    MessageBox.Show("Não foi possível localizar o vendedor.", this.Text, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same flow as CarregarVendedor, for suppliers, showing the supplier's corporate name.
        /// </summary>
        private void CarregarFornecedor()
        {
            if (txtCliente.Text != "")
            {
                DataRow rw = null;
                new Fornecedor().RetornaroFornecedorPorCodigo(int.Parse(txtCliente.Text), ref rw);
                if (rw != null)
                {
                    txtCliente.Text = rw["for_codigo_IN"].ToString();
                    cmbClientes.Text = rw["for_razaosocial_VC"].ToString();
                }
                else
                {
                    txtCliente.Text = "";
                    cmbClientes.Text = "";
                    MessageBox.Show("Não foi possível localizar o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds the three grids' layouts in a fixed order: payables, receivables, then cash flow.
        /// </summary>
        private void CriarGrid()
        {
            CriarGrid_Despesa();
            CriarGrid_Receitas();
            CriarGrid_FluxoCaixa();
        }
    }
}

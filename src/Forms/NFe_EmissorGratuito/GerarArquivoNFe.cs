/*
 * Backs a Windows form that lists fiscal notes from the order data class in a grid and builds text
 * records for a fiscal note file. The constructor reads the company chosen in the CNPJ combo,
 * falling back to company 1, and copies its connection settings into the NFe client object.
 * CarregarNotasFiscais checks the status filters and the company choice, rebuilds the grid through
 * CriarGrid, queries the notes, adds one row per note and sums the note totals.
 * GridPedido_CellFormatting then swaps the status code in column 0 for a coloured square. The
 * MontaRegistro methods each return one record of a field-delimited layout, joined with Separador.
 * They read order and company rows, and some depend on emitter fields that CarregaConfiguracaoNFe
 * sets beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    // The order data class, not the namespace BrasaTec.Forms.Pedido.
    using Pedido = BrasaTec.AcessoADados.Pedido;

    public partial class GerarArquivoNFe : Form
    {
        /// <summary>
        /// Icon bitmaps shared by the grid code. CriarGrid disposes and recreates all eight on
        /// every rebuild, and GridPedido_CellFormatting assigns the four square bitmaps to status
        /// cells, so those four must stay alive while the grid is shown.
        /// </summary>
        Bitmap quadradoAzul;
        Bitmap quadradoAmarelo;
        Bitmap quadradoVermelho;
        Bitmap quadradoVerde;
        Bitmap aberto;
        Bitmap baixado;
        Bitmap bolinhaAzul;
        Bitmap BolinhaVermelha;

        private bool _EntrouForActivated;
        private bool _blnHorarioDeVerao;
        /// <summary>
        /// Starts false. Only CarregaConfiguracaoNFe sets it, to true, when configuration value
        /// 1006 reads exactly "1". Nothing here sets it back to false.
        /// </summary>
        private bool _GerarNFeDiretoPeloTorvelia = false;
        public bool ChamarRotinaParaAutorizarNFe
        {
            get { return _ChamarRotinaParaAutorizarNFe; }
            set { _ChamarRotinaParaAutorizarNFe = value; }
        }

        public int NumeroNFe
        {
            get { return _NumeroNFe; }
            set { _NumeroNFe = value; }
        }

        public string CodigosPedidos
        {
            get { return _CodigosPedidos; }
            set { _CodigosPedidos = value; }
        }

        /// <summary>
        /// Backing fields for the public properties above. Callers can read and write them before
        /// or after the form is shown.
        /// </summary>
        bool _ChamarRotinaParaAutorizarNFe = false;
        int _NumeroNFe = 0;
        bool _blnImprimirDiretoImpressora = false;
        bool _ClienteForaDoEstado;

        int _Transportadora = 0;
        bool _FretePorContaDoDestinatario;
        bool _ClienteTransportadora = false;

        int _DescontoNFe = 0;
        /// <summary>
        /// Filled by reference on each CarregarNotasFiscais call and then read row by row to fill
        /// the grid. Each call replaces the previous result.
        /// </summary>
        private System.Data.DataTable _DTPedidosImportados = null;
        private System.Data.DataTable _DTPedidosNFe = null;

        string _strNotasCheck = "";
        string _strDiretorioNotas = "";
        /// <summary>
        /// Created together with the form. CarregaInformacaoNFE fills its company and connection
        /// properties from the selected company row.
        /// </summary>
        spdManagerClientX.spdNFeClientX NFe = new spdManagerClientX.spdNFeClientX();
        double pTotalTributos = 0;
        string pInformacaoComplementar = "";
        DataTable _DTNotasSelecionadas = new DataTable();
        Global _global = new Global();
        UtilGeral _Util = new UtilGeral();

        string _strNomeImpressora = "";
        string _strDiretorioGeracaoAquivo = "";
        /// <summary>
        /// Holds the company CNPJ after CarregaInformacaoNFE has passed it through RECE. The
        /// properties below are plain read/write wrappers over these company settings.
        /// </summary>
        string _strCNPJ;
        public string StrCNPJ
        {
            get { return _strCNPJ; }
            set { _strCNPJ = value; }
        }

        string _strGrupo;
        public string StrGrupo
        {
            get { return _strGrupo; }
            set { _strGrupo = value; }
        }

        string _strServidor;
        public string StrServidor
        {
            get { return _strServidor; }
            set { _strServidor = value; }
        }

        string _strPorta;
        public string StrPorta
        {
            get { return _strPorta; }
            set { _strPorta = value; }
        }

        string _strLogin;
        public string StrLogin
        {
            get { return _strLogin; }
            set { _strLogin = value; }
        }

        string _strSenha;
        public string StrSenha
        {
            get { return _strSenha; }
            set { _strSenha = value; }
        }

        /// <summary>
        /// _CNPJCliente and _CPFCliente are overwritten by each MontaRegistro_B call. The emitter
        /// fields are set by CarregaConfiguracaoNFe and stay "" until it runs. _CodCidadeEmitente
        /// is also written by CarregaInformacaoNFE, so whichever of the two runs last decides its
        /// value.
        /// </summary>
        string _CNPJCliente = "";
        string _CPFCliente = "";
        string _CNPJEmitente = "";
        string _CodUFEmitente = "";
        string _CodPaisEmitente = "";
        string _CodCidadeEmitente = "";
        string _strArquivoNFe = "";
        string _strOrigemArquivosImportacao = "";
        string _CodigosPedidos = "";

        private System.ComponentModel.IContainer components = null;
        private TabPage tabPage1;
        private DataGridView GridPedido;
        private ToolStripStatusLabel tooUsuario;
        private ToolStripStatusLabel tooVersao;
        private StatusStrip statusStrip1;
        private TabControl tabPrincipal;
        private GroupBox groupBox2;
        private PictureBox pictureBox1;
        private GroupBox groupBox5;
        private CheckBox chkDataEmissao;
        private Label label8;
        private Label label9;
        private DateTimePicker dtAteEmissao;
        private DateTimePicker DtDaEmissao;
        private GroupBox groupBox3;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbClientes;
        private TextBox txtCliente;
        private Label lblDescricaoTipo;
        private GroupBox lblTotalPedido;
        private Button btExcluir;
        private Button btVisualizar;
        private Button btAtualizar;
        private Button btSair;
        private Button btFinalizar;
        private PictureBox pictureBox2;
        private System.Windows.Forms.Timer timeBrowserArquivos;
        private TabControl tabControl1;
        private Button btImportarPedidos;
        private Button btVisualizarPedido;
        private Button btVisualizarContasAReceber;
        private CheckBox chkMarcarTodos;
        private PictureBox pictureBox5;
        private Button btImprimir;
        private Button btDefinirNCM;
        private Button btAtualizaNCM;
        private TextBox txtPedido;
        private Label label13;
        private Label label24;
        private TextBox txtCodigoDanfe;
        private CheckBox chkFiltrarMarcados;
        private Button button1;
        private ToolTip toolTip1;
        private TabPage tabJustificativaCancelamento;
        private Label label25;
        private TextBox txtJustificatifaCancelamento;
        private Button btEnviarEmail;
        private Button btCartaDeCorrecao;
        private TabPage tabCCe;
        private Label label26;
        private TextBox txtCorrecao;
        private Button btImprimirCCe;
        private PrintDialog pdlImpressoras;
        private Button btDownloadNFe;
        private Button btResolverRejeicao;
        private Label label7;
        private Button btLerXML;
        private Button btEstornoNFe;
        private Button button2;
        private Button btAlterar;
        private Button btNovo;
        private TabPage tabTotais;
        private Label lblTotal;
        private Label lblQtd;
        private PictureBox pictureBox3;
        private CheckBox chkNFeCancelada;
        private CheckBox chkAutorizada;
        private CheckBox chkRejeitada;
        private CheckBox chkAguardandoEnvio;
        private TextBox textBox3;
        private TextBox textBox2;
        private TextBox textBox1;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbOperacaoES;
        private FolderBrowserDialog fdDialogo;
        private Button btExportarGrid;
        private CheckBox chkNotasNaoImpressas;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCNPJEmpresa;
        private Label label1;
        private Button btnGenerate;
        private System.ComponentModel.BackgroundWorker GeneratePdfWorker;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Label lblStatusDownloadNFe;
        private ProgressBar pgbDownloadNFe;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private CheckBox chkFiltrarCliente;
        private Label lblAvisoAguardandoAutorizacao;
        private Label lblAvisoRejeitada;
        private TextBox textBox4;
        private Button btPrevisualizar;

        /// <summary>
        /// Loads the emitter data that the record builders read. It must run before MontaRegistro_B
        /// and MontaRegistro_C_Dois, or their emitter fields come out empty.
        /// </summary>
        private void CarregaConfiguracaoNFe()
        {
            // Clears the output file name so that each configuration load starts without a
            // leftover name.
            _strArquivoNFe = "";
            _strOrigemArquivosImportacao = new Global().RetornarValorPorCodigo(10);
            _strDiretorioGeracaoAquivo = new Global().RetornarValorPorCodigo(11);
            // The returned value is compared as text, so only the exact string "1" turns the flag
            // on.
            if (_global.RetornarValorPorCodigo(1006).ToString() == "1")
                _GerarNFeDiretoPeloTorvelia = true;

            //Dados da Empresa
            DataRow dr = null;
            // Always reads company 1, while CarregaInformacaoNFE follows the company chosen in the
            // combo. The two can load different companies.
            Empresa objDadosEmpresa = new Empresa();
            objDadosEmpresa.RetornaDadosEmpresaPorEmpresa(ref dr, 1);
            // When no company row comes back, the emitter fields keep their previous values, which
            // start as "".
            if (dr != null)
            {
                _CNPJEmitente = dr["emp_cnpj_VC"].ToString();
                _CodUFEmitente = dr["uf_codigoIBGE_VC"].ToString();
                _CodCidadeEmitente = dr["cid_codigoIBGE_CH"].ToString();
                _CodPaisEmitente = dr["pai_codigoIBGE_CH"].ToString();
            }
        }

        public GerarArquivoNFe()
        {
            // InitializeComponent must run first, because CarregaInformacaoNFE reads
            // cmbCNPJEmpresa.Value and the combo does not exist before it.
            InitializeComponent();

            CarregaInformacaoNFE();
        }

        private void CarregaInformacaoNFE()
        {
            try
            {
                int intCNPJ = 0;

                // Falls back to company 1 whenever the combo value cannot be read as an int. For
                // example, a null Value makes ToString throw, the catch runs and intCNPJ becomes
                // 1. A Value of "abc" also ends in 1.
                try
                { intCNPJ = int.Parse(cmbCNPJEmpresa.Value.ToString()); }
                catch { intCNPJ = 1; }

                DataTable dt = null;
                Empresa _objEmpresa = new Empresa();
                _objEmpresa.RetornaDadosEmpresaPorCodigo(ref dt, intCNPJ);

                if (dt != null)
                {
                    // Each row overwrites the same fields, so if the query returns several rows,
                    // the values of the last row are the ones kept.
                    foreach (DataRow dr in dt.Rows)
                    {
                        _strCNPJ = RECE(dr["emp_cnpj_VC"].ToString());
                        _CodCidadeEmitente = RECE(dr["cid_codigoIBGE_CH"].ToString());
                        _strGrupo = dr["emp_grupotecnospeed_VC"].ToString();
                        _strServidor = dr["emp_servidortecnospeed_VC"].ToString();
                        _strPorta = dr["emp_porta_VC"].ToString();
                        _strLogin = dr["emp_logintecnospeed_VC"].ToString();
                        _strSenha = dr["emp_senhatecnospeed_VC"].ToString();

                        // Copies the settings read above into the NFe client, so the client always
                        // matches the last company loaded.
                        NFe.CNPJ = _strCNPJ;
                        NFe.Grupo = _strGrupo;
                        NFe.Login = _strLogin;
                        NFe.Senha = _strSenha;
                        NFe.Servidor = _strServidor;
                        NFe.Porta = _strPorta;
                        // The string is converted at run time and gives the same number as the
                        // integer 500000.
                        NFe.Timeout = System.Convert.ToInt32("500000");
                        NFe.Https = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and the constructor carries on. The form then
                // opens with whatever settings were assigned before the error.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reloads the grid from the database according to the filter controls and updates the
        /// total and count labels.
        /// </summary>
        private void CarregarNotasFiscais()
        {
            try
            {
                int intOperacao = 0;
                double dblValorNota = 0;

                // CriarGrid runs before the checks below. Clearing the columns of an unbound grid
                // also drops its rows, so the grid is left empty even when a check returns early.
                CriarGrid();

                // At least one of the four status boxes must be ticked. Otherwise the query would
                // select no status at all.
                if (!chkAutorizada.Checked && !chkNFeCancelada.Checked && !chkRejeitada.Checked && !chkAguardandoEnvio.Checked)
                {
                    MessageBox.Show("Escolha o status de NFe a ser carregada.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The operation filter stays 0 unless the combo has both a value and text that
                // parse to a positive number. A value that is not numeric throws and is handled by
                // the outer catch.
                if (cmbOperacaoES.Value != null)
                {
                    if (cmbOperacaoES.Text != "")
                    {
                        if (int.Parse(cmbOperacaoES.Value.ToString()) > 0)
                            intOperacao = int.Parse(cmbOperacaoES.Value.ToString());
                    }
                }                
                // The company check has two stages. Empty combo text fails here. Below, a value of
                // 0, a null value or a value that is not numeric fails through the inner catch,
                // and each case shows the same message.
                if (cmbCNPJEmpresa.Text == "")
                {
                    MessageBox.Show("Informe o CNPJ da Empresa.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cmbCNPJEmpresa.Focus();
                    return;
                }
                try
                {
                    if (int.Parse(cmbCNPJEmpresa.Value.ToString()) == 0)
                    {
                        MessageBox.Show("Informe o CNPJ da Empresa.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbCNPJEmpresa.Focus();
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("Informe o CNPJ da Empresa.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cmbCNPJEmpresa.Focus();
                    return;
                }

                // The cursor is set back to Default both at the normal end and in the catch, so an
                // error does not leave the wait cursor showing.
                this.Cursor = Cursors.WaitCursor;

                // The picker Text values are parsed with DateTime.Parse under the current culture.
                // The combo value is parsed again here and was already checked to be a nonzero
                // int.
                new Pedido().RetornarNotasFiscaisDeSaida(ref _DTPedidosImportados, txtCliente.Text, txtPedido.Text, chkDataEmissao.Checked,
                    DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), txtCodigoDanfe.Text, intOperacao, chkAguardandoEnvio.Checked, chkAutorizada.Checked, chkRejeitada.Checked,
                    chkNFeCancelada.Checked, chkNotasNaoImpressas.Checked, int.Parse(cmbCNPJEmpresa.Value.ToString()));

                //Pedidos
                foreach (DataRow dr in _DTPedidosImportados.Rows)
                {
                    // The order of the values must match the 26 columns built by CriarGrid. Index
                    // 0 gets the raw status, which the formatting handler turns into an icon.
                    // Index 1 starts unchecked. Index 3 shows "Não" when NFeImpressa is "0" and
                    // "Sim" otherwise. Index 6 gets "" and index 21 gets 0. The money columns are
                    // formatted with {0:C} under the current culture, so 1234.5 shows as R$
                    // 1.234,50 under pt-BR.
                    GridPedido.Rows.Add(new object[] { dr["nfs_status_IN"], false, int.Parse(dr["nfs_codigo_IN"].ToString()), 
                        dr["NFeImpressa"].ToString() == "0" ? "Não" : "Sim",
                        dr["nfs_status_VC"].ToString(), dr["ped_codigo_IN"].ToString(),"",
                        dr["nfs_serie_CH"], dr["nfs_numero_IN"], string.Format("{0:dd/mm/yyyy hh:mm:ss}", dr["nfs_enviosefaz_DT"].ToString()), 
                        int.Parse(dr["cli_codigo_IN"].ToString()),
                        dr["cli_razao_VC"], dr["CNPJ_CPF"],
                        dr["uf_abreviatura_CH"], dr["Operacao_VC"].ToString(), string.Format("{0:C}", double.Parse(dr["nfs_valorprodutos_DB"].ToString())),
                        string.Format("{0:C}", double.Parse(dr["nfs_valordesconto_DB"].ToString())), 
                        string.Format("{0:C}", double.Parse(dr["nfs_valorfrete_DB"].ToString())), 
                        string.Format("{0:C}", double.Parse(dr["nfs_valornota_DB"].ToString())),
                        double.Parse(dr["qtdItens"].ToString()), dr["cli_email_VC"], 0, 
                        dr["VTEX_NumeroPedido_VC"], dr["chaveeletronica_VC"].ToString(), dr["nfs_CNPJ_VC"].ToString(), dr["nfs_usuarioemissao_VC"].ToString() } );

                    // Sums the parsed number, not the formatted text. For example, notes of 100.00
                    // and 50.25 give a total of 150.25, which is formatted only when the label is
                    // set.
                    dblValorNota += double.Parse(dr["nfs_valornota_DB"].ToString());

                }

                lblTotal.Text = "Total: " + string.Format("{0:C}", dblValorNota);
                // Because AllowUserToAddRows is false, RowCount holds only the note rows, with no
                // extra blank row.
                lblQtd.Text = "Qtd.: " + GridPedido.RowCount.ToString();
                this.Cursor = Cursors.Default;

                // Runs only after the grid and the labels are filled. An exception earlier in the
                // load skips it.
                RetornaQtdNFes();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro ao carregar os pedidos.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = Cursors.Default;
            }

        }

        private void btProcurar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the whole grid layout from scratch. CarregarNotasFiscais calls it on every
        /// load, so the code below has to be safe to repeat.
        /// </summary>
        private void CriarGrid()
        {
            GridPedido.Columns.Clear();

            try
            {
                // The old bitmaps are disposed before new ones replace them, so repeated loads do
                // not pile up undisposed images.
                if (aberto != null) aberto.Dispose();
                if (baixado != null) baixado.Dispose();
                if (quadradoAzul != null) quadradoAzul.Dispose();
                if (quadradoAmarelo != null) quadradoAmarelo.Dispose();
                if (quadradoVerde != null) quadradoVerde.Dispose();
                if (quadradoVermelho != null) quadradoVermelho.Dispose();
                if (BolinhaVermelha != null) BolinhaVermelha.Dispose();
                if (bolinhaAzul != null) bolinhaAzul.Dispose();

                // new Bitmap copies each resource image, so the form owns these copies and may
                // dispose them on the next rebuild.
                aberto = new Bitmap(Properties.Resources.tituloaberto);
                baixado = new Bitmap(Properties.Resources.titulobaixado);

                quadradoAzul = new Bitmap(Properties.Resources.quadradoazul);
                quadradoAmarelo = new Bitmap(Properties.Resources.quadradoamarelo);
                quadradoVerde = new Bitmap(Properties.Resources.quadradoverde);
                quadradoVermelho = new Bitmap(Properties.Resources.quadradovermelho);
                BolinhaVermelha = new Bitmap(Properties.Resources.bolavermelha);
                bolinhaAzul = new Bitmap(Properties.Resources.bolaazul);
            }
            catch (System.ArgumentException)
            {
                // Returns before any columns are added, which leaves the grid with no columns.
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The array holds 26 columns, one image column, one check box column and 24 text
            // columns. They match indices 0 to 25 below and the 26 values that
            // CarregarNotasFiscais adds per row.
            GridPedido.AllowUserToAddRows = false;
            //Colunas
            GridPedido.Columns.AddRange(new DataGridViewColumn[]{
                new DataGridViewImageColumn(),
                new DataGridViewCheckBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn () ,
                new DataGridViewTextBoxColumn() ,
                new DataGridViewTextBoxColumn (),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()});

            // The names act as headers and as lookup keys for the settings below. Columns 0 and 1
            // both have the name "", so they can only be reached by index.
            GridPedido.Columns[0].Name = "";
            GridPedido.Columns[1].Name = "";
            GridPedido.Columns[2].Name = "Cod.";
            GridPedido.Columns[3].Name = "Impressa?";
            GridPedido.Columns[4].Name = "Situação";
            GridPedido.Columns[5].Name = "Pedido";
            GridPedido.Columns[6].Name = "Pedido Site";
            GridPedido.Columns[7].Name = "Serie";
            GridPedido.Columns[8].Name = "NFe";
            GridPedido.Columns[9].Name = "Data NFe";
            GridPedido.Columns[10].Name = "Cliente";
            GridPedido.Columns[11].Name = "Nome Cliente";
            GridPedido.Columns[12].Name = "CNPJ\\CPF";
            GridPedido.Columns[13].Name = "UF";
            GridPedido.Columns[14].Name = "Operação";
            GridPedido.Columns[15].Name = "Produtos";
            GridPedido.Columns[16].Name = "Desconto";
            GridPedido.Columns[17].Name = "Frete";
            GridPedido.Columns[18].Name = "Nota";
            GridPedido.Columns[19].Name = "Qtd. Itens";
            GridPedido.Columns[20].Name = "E-mail";
            GridPedido.Columns[21].Name = "Código Título";
            GridPedido.Columns[22].Name = "PedidoVtex";
            GridPedido.Columns[23].Name = "Chave Eletrônica";
            GridPedido.Columns[24].Name = "CNPJ";
            GridPedido.Columns[25].Name = "Usuário";

            // These columns still receive their values on each row but are not shown.
            GridPedido.Columns["Qtd. Itens"].Visible = false;
            GridPedido.Columns["Pedido Site"].Visible = false;

            GridPedido.Columns["Produtos"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedido.Columns["Desconto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedido.Columns["Nota"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedido.Columns["Frete"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedido.Columns["UF"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridPedido.Columns["Produtos"].DefaultCellStyle.BackColor = Color.Azure;
            GridPedido.Columns["Desconto"].DefaultCellStyle.BackColor = Color.Azure;
            GridPedido.Columns["Nota"].DefaultCellStyle.BackColor = Color.Azure;
            GridPedido.Columns["Frete"].DefaultCellStyle.BackColor = Color.Azure;

            GridPedido.Columns["UF"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedido.Columns["Nome Cliente"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedido.Columns["Pedido"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedido.Columns["Pedido Site"].DefaultCellStyle.BackColor = Color.Yellow;

            GridPedido.Columns["NFe"].DefaultCellStyle.BackColor = Color.Azure;
            GridPedido.Columns["Data NFe"].DefaultCellStyle.BackColor = Color.Azure;

            //Larguras
            GridPedido.Columns[0].Width = 20;
            // Columns 21 and 22 get no width because they are hidden a few lines below.
            GridPedido.Columns[1].Width = 20;
            GridPedido.Columns[2].Width = 50;
            GridPedido.Columns[3].Width = 80;
            GridPedido.Columns[4].Width = 90;
            GridPedido.Columns[5].Width = 100;
            GridPedido.Columns[6].Width = 50;
            GridPedido.Columns[7].Width = 50;
            GridPedido.Columns[8].Width = 80;
            GridPedido.Columns[9].Width = 80;
            GridPedido.Columns[10].Width = 60;
            GridPedido.Columns[11].Width = 200;
            GridPedido.Columns[12].Width = 100;
            GridPedido.Columns[13].Width = 40;
            GridPedido.Columns[14].Width = 200;
            GridPedido.Columns[15].Width = 80;
            GridPedido.Columns[16].Width = 80;
            GridPedido.Columns[17].Width = 80;
            GridPedido.Columns[18].Width = 80;
            GridPedido.Columns[19].Width = 100;
            GridPedido.Columns[20].Width = 250;
            GridPedido.Columns[21].Visible = false;
            GridPedido.Columns[22].Visible = false;
            GridPedido.Columns[23].Width = 250;
            GridPedido.Columns[24].Width = 150;
            GridPedido.Columns[25].Width = 150;

            //Somente leitura
            GridPedido.Columns[0].ReadOnly = true;
            // Only the check box column is editable, so marking rows is the only change a user can
            // make in the grid.
            GridPedido.Columns[1].ReadOnly = false;
            GridPedido.Columns[2].ReadOnly = true;
            GridPedido.Columns[3].ReadOnly = true;
            GridPedido.Columns[4].ReadOnly = true;
            GridPedido.Columns[5].ReadOnly = true;
            GridPedido.Columns[6].ReadOnly = true;
            GridPedido.Columns[7].ReadOnly = true;
            GridPedido.Columns[8].ReadOnly = true;
            GridPedido.Columns[9].ReadOnly = true;
            GridPedido.Columns[10].ReadOnly = true;
            GridPedido.Columns[11].ReadOnly = true;
            GridPedido.Columns[12].ReadOnly = true;
            GridPedido.Columns[13].ReadOnly = true;
            GridPedido.Columns[14].ReadOnly = true;
            GridPedido.Columns[15].ReadOnly = true;
            GridPedido.Columns[16].ReadOnly = true;
            GridPedido.Columns[17].ReadOnly = true;
            GridPedido.Columns[18].ReadOnly = true;
            GridPedido.Columns[19].ReadOnly = true;
            GridPedido.Columns[20].ReadOnly = true;
            GridPedido.Columns[21].ReadOnly = true;
            GridPedido.Columns[22].ReadOnly = true;
            GridPedido.Columns[23].ReadOnly = true;
            GridPedido.Columns[24].ReadOnly = true;
            GridPedido.Columns[25].ReadOnly = true;

            // Repeats the setting made before the columns were added and also forbids deleting
            // rows.
            GridPedido.AllowUserToAddRows = false;
            GridPedido.AllowUserToDeleteRows = false;
            GridPedido.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times CriarGrid runs. Without the removal, each reload would add another call per
            // cell.
            GridPedido.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridPedido_CellFormatting);
            GridPedido.CellFormatting += new DataGridViewCellFormattingEventHandler(GridPedido_CellFormatting);

        }

        /// <summary>
        /// Replaces the numeric status in column 0 with its icon at paint time, while the cell
        /// itself keeps the code.
        /// </summary>
        private void GridPedido_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string strStatus = e.Value.ToString();

                if (strStatus == null)
                    return;

                DataGridViewCell cell = GridPedido[e.ColumnIndex, e.RowIndex];
                // The tooltip shows the raw status code, so the number stays visible after the
                // value is swapped for an image.
                cell.ToolTipText = strStatus;

                // Only the codes "1" to "4" are mapped, to green, blue, yellow and red. Any other
                // code keeps its original value.
                switch (strStatus)
                {
                    case "1": // Verde 
                        e.Value = quadradoVerde;
                        break;
                    case "2": // Azul 
                        e.Value = quadradoAzul;
                        break;
                    case "3": // Amarelo 
                        e.Value = quadradoAmarelo;
                        break;
                    case "4": // Vermelho
                        e.Value = quadradoVermelho;
                        break;
                }
            }
        }

        private void btAbandonar_Click(object sender, EventArgs e)
        {
            // Closes the form. The handlers for the other buttons are not involved.
            Close();
        }

        /// <summary>
        /// Builds the header record. For example, intQtdPedidos = 3 gives "NOTAFISCAL" + separator
        /// + "3" + separator.
        /// </summary>
        private string MontaRegistroCabecalho(int intQtdPedidos)
        {
            try
            {
                string strArquivo = "";

                strArquivo = "NOTAFISCAL" + Separador() + intQtdPedidos + Separador();

                return strArquivo;
            }
            catch (Exception ex)
            {
                // On failure the user sees the message and the method returns a fixed error text
                // in place of the record.
                MessageBox.Show(ex.Message, "Erro Registro Cabecalho ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro Cabecalho";
            }

        }

        /// <summary>
        /// Builds the B record for one order from the order row, configuration values and emitter
        /// fields. When the order is not found it returns "", not the error text.
        /// </summary>
        private string MontaRegistro_B(int intPedido)
        {
            try
            {
                string strArquivo = "";
                DataRow dr = null;
                new Pedido().RetornarPedidoPorCodigo(intPedido, ref dr);

                if (dr != null)
                {
                    // Configuration value 13 gives the number to use when the order has none. For
                    // example, numeronotafiscal_IN = 0 with configuration "125" writes 125, while
                    // numeronotafiscal_IN = 987 writes 987. A value that is not numeric throws
                    // into the catch.
                    int intCodigoDanfeProximo = int.Parse(_global.RetornarValorPorCodigo(13));
                    // These shared fields are overwritten for each order. _CNPJCliente also
                    // decides the field written further down.
                    _CNPJCliente = RECE(dr["cli_cnpj_VC"].ToString());
                    _CPFCliente = RECE(dr["cli_cpf_VC"].ToString());
                    // The order counts as out of state when its UF differs from the UF of company
                    // 1. That flag later writes "2" instead of "1".
                    _ClienteForaDoEstado = dr["uf_abreviatura_CH"].ToString() != new Empresa().UFEmpresa(1);

                    // Starts with the record tag and the emitter UF code loaded by
                    // CarregaConfiguracaoNFe.
                    strArquivo = "B" + Separador() + _CodUFEmitente + Separador();
                    // After two empty fields comes the payment field. It is "0" when configuration
                    // value 9 is "1". Otherwise it is the order's ped_tipopagamento_IN, or "0"
                    // when that is empty.
                    strArquivo += Separador() + Separador() + (new Global().RetornarValorPorCodigo(9) == "1" ? "0" : (dr["ped_tipopagamento_IN"].ToString() == "" ? "0" : dr["ped_tipopagamento_IN"].ToString())) + Separador();
                    strArquivo += "55" + Separador();
                    strArquivo += Separador() + (int.Parse(dr["numeronotafiscal_IN"].ToString()) == 0 ? intCodigoDanfeProximo : int.Parse(dr["numeronotafiscal_IN"].ToString())) + Separador(); 
                    // The date part comes from FormatarData and the time from zero-padded hour,
                    // minute and second, followed by the literal text "-00:00". For example,
                    // 9:05:07 gives "T09:05:07-00:00" after the date.
                    strArquivo += FormatarData(DateTime.Now) + "T" + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + "-00:00" + Separador();

                    strArquivo += Separador() + "1" + Separador();
                    strArquivo += (_ClienteForaDoEstado ? "2" : "1") + Separador();
                    strArquivo += _CodCidadeEmitente + Separador();
                    strArquivo += "1" + Separador();
                    strArquivo += "1" + Separador();
                    strArquivo += Separador() + "1" + Separador();
                    strArquivo += "1" + Separador();
                    // Writes "1" when the client has no CNPJ, such as a client known only by CPF,
                    // and "0" otherwise.
                    strArquivo += (_CNPJCliente == "" ? "1" : "0") + Separador();
                    // Reads the same configuration value 9 as the payment field: "1" there writes
                    // "2" here, and any other value writes "1".
                    strArquivo += (new Global().RetornarValorPorCodigo(9) == "1" ? "2" : "1") + Separador();
                    strArquivo += "3" + Separador();
                    // A fixed text followed by three separators, so the record ends with two empty
                    // fields.
                    strArquivo += "3.10.42" + Separador() + Separador() + Separador();
                }
                return strArquivo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro B ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro B";
            }
        }

        /// <summary>
        /// Builds the C record from the row of company 1, whatever order is passed. The IE, IM and
        /// CNAE values go through RECE, and an empty field sits between IE and IM.
        /// </summary>
        private string MontaRegistro_C(int intPedido)
        {
            try
            {
                string strArquivo = "";

                DataRow dr = null;
                Empresa objDadosEmpresa = new Empresa();
                objDadosEmpresa.RetornaDadosEmpresaPorEmpresa(ref dr, 1);
                if (dr != null)
                {
                    strArquivo = "C" + Separador() + dr["emp_razao_VC"] + Separador() +
                                 dr["emp_nomefantasia_VC"] + Separador() + RECE(dr["emp_IE_VC"].ToString()) + Separador() +
                                 Separador() + RECE(dr["emp_IM_VC"].ToString()) + Separador() + RECE(dr["emp_CNAE_VC"].ToString()) + Separador() +
                                 "1" + Separador();
                }

                // Returns "" when company 1 has no row, without showing any message.
                return strArquivo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro C ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro C";
            }
        }

        /// <summary>
        /// Builds the C02 record from _CNPJEmitente alone. It is empty unless
        /// CarregaConfiguracaoNFe ran first.
        /// </summary>
        private string MontaRegistro_C_Dois(int intPedido)
        {
            try
            {
                string strArquivo = "";

                strArquivo += "C02" + Separador() + _CNPJEmitente + Separador();

                return strArquivo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro C02 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro C02";
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using BrasaTec.AcessoADados;
using spdManagerClientX;
using System.Runtime.CompilerServices;

namespace BrasaTec
{
    /// <summary>
    /// Runs one NF-e operation, chosen by EnuOperacaoNFe, the first time the form is activated. The
    /// caller sets the connection and invoice properties before showing the form and reads Sucesso
    /// after it closes.
    /// </summary>
    public class EnviarNFe : Form
    {
        #region Variáveis

        spdNFeClientX NFe = new spdNFeClientX();

        private long _TotalNFe;

        private double _PesoBruto;
        private double _PesoLiquido;

        private string _EspecieVolume;
        private string _NumeracaoVolume;
        private string _MarcaVolume;

        private bool _blnSucesso;

        private string _strCNPJ;
        private string _strGrupo;
        private string _strServidor;
        private string _strPorta;
        private string _strLogin;
        private string _strSenha;

        private string _NaturezaNota;
        private bool _HorarioDeVerao;

        private string _InformacaoComplementar;
        private string _InformacaoAdicional;
        private string _Justificativa;

        private DataTable _DTPedidos = null;
        private DataTable _DTNotasFiscais = null;

        private int _Codigo;
        private int _Pedido;
        private int _CodigoEmpresa;
        private int _CodigoTransportadora;

        private Bitmap imgOK;
        private Bitmap imgErro;

        private string _Serie;

        private bool _blnPreVisualizar;
        private bool _blnEstornoApos24H;
        private bool _blnSaida;

        private string mstrGrupo;
        private string mstrSenha;
        private string mstrTimeout;
        private string mstrCidade;

        private bool _blnEntrouNoActive = false;

        private int _TipoFrete;

        private Operacao _EnuOperacaoNFe;

        private DataTable _DTEnvioDeNotas = null;
        #endregion

        #region Controles
        private IContainer components = null;
        private DataGridView GRID;
        private GroupBox groupBox1;
        private Button btSair;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private Label lblTotalDeNFes;
        private GroupBox groupBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private ToolTip toolTip1;
        private GroupBox groupBox3;
        private Label lblStatus;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox5;
        #endregion

        #region Propriedades
        public double PesoBruto
        {
            get { return _PesoBruto; }
            set { _PesoBruto = value; }
        }

        public double PesoLiquido
        {
            get { return _PesoLiquido; }
            set { _PesoLiquido = value; }
        }

        public string EspecieVolume
        {
            get { return _EspecieVolume; }
            set { _EspecieVolume = value; }
        }

        public string NumeracaoVolume
        {
            get { return _NumeracaoVolume; }
            set { _NumeracaoVolume = value; }
        }

        public string MarcaVolume
        {
            get { return _MarcaVolume; }
            set { _MarcaVolume = value; }
        }

        /// <summary>
        /// After an operation this mostly reflects the last processed row, not the whole batch.
        /// </summary>
        public bool Sucesso
        {
            get { return _blnSucesso; }
            set { _blnSucesso = value; }
        }

        public string StrCNPJ
        {
            get { return _strCNPJ; }
            set { _strCNPJ = value; }
        }

        public string StrGrupo
        {
            get { return _strGrupo; }
            set { _strGrupo = value; }
        }

        public string StrServidor
        {
            get { return _strServidor; }
            set { _strServidor = value; }
        }

        public string StrPorta
        {
            get { return _strPorta; }
            set { _strPorta = value; }
        }

        public string StrLogin
        {
            get { return _strLogin; }
            set { _strLogin = value; }
        }

        public string StrSenha
        {
            get { return _strSenha; }
            set { _strSenha = value; }
        }

        public string NaturezaNota
        {
            get { return _NaturezaNota; }
            set { _NaturezaNota = value; }
        }

        public bool HorarioDeVerao
        {
            get { return _HorarioDeVerao; }
            set { _HorarioDeVerao = value; }
        }

        public string InformacaoComplementar
        {
            get { return _InformacaoComplementar; }
            set { _InformacaoComplementar = value; }
        }

        public string InformacaoAdicional
        {
            get { return _InformacaoAdicional; }
            set { _InformacaoAdicional = value; }
        }

        public string Justificativa
        {
            get { return _Justificativa; }
            set { _Justificativa = value; }
        }

        public int Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public int Pedido
        {
            get { return _Pedido; }
            set { _Pedido = value; }
        }

        public int CodigoEmpresa
        {
            get { return _CodigoEmpresa; }
            set { _CodigoEmpresa = value; }
        }

        public int CodigoTransportadora
        {
            get { return _CodigoTransportadora; }
            set { _CodigoTransportadora = value; }
        }

        public string Serie
        {
            get { return _Serie; }
            set { _Serie = value; }
        }


        public DataTable DTNotasFiscais
        {
            get { return _DTNotasFiscais; }
            set { _DTNotasFiscais = value; }
        }

        public bool EstornoApos24H
        {
            get { return _blnEstornoApos24H; }
            set { _blnEstornoApos24H = value; }
        }

        public bool Saida
        {
            get { return _blnSaida; }
            set { _blnSaida = value; }
        }

        public Operacao EnuOperacaoNFe
        {
            get { return _EnuOperacaoNFe; }
            set { _EnuOperacaoNFe = value; }
        }

        public int TipoFrete
        {
            get { return _TipoFrete; }
            set { _TipoFrete = value; }
        }

        public bool BlnPreVisualizar
        {
            get => _blnPreVisualizar;
            set => _blnPreVisualizar = value;
        }
        #endregion

        /// <summary>
        /// The numeric values are fixed, so code that stores or compares them as integers keeps
        /// working only if they stay unchanged.
        /// </summary>
        public enum Operacao
        {
            NFE_Enviar = 0,
            NFE_EstornoEnviar = 1,
            NFE_Imprimir = 2,
            NFE_Cancelar = 3,
            NFE_PreverNFe = 4
        }
        public EnviarNFe()
        {
            InitializeComponent();
        }

        private void CriarGrid()
        {
            // Columns are cleared first so repeated calls do not stack duplicate columns.
            this.GRID.Columns.Clear();

            try
            {
                using (var origemOK = Properties.Resources.confirma_pequeno)
                    imgOK = new Bitmap(origemOK);
                using (var origemErro = Properties.Resources.exclamacao_menor)
                    imgErro = new Bitmap(origemErro);
            }
            catch (ArgumentException)
            {
                // Returning here leaves the grid with no columns. The caller's first Rows.Add then
                // throws and lands in its catch.
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GRID.AllowUserToAddRows = false;

            GRID.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewImageColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            GRID.Columns[0].Name = "";
            GRID.Columns[1].Name = "Cod. NFe";
            GRID.Columns[2].Name = "Status";

            GRID.Columns[0].Width = 40;
            GRID.Columns[1].Width = 100;
            GRID.Columns[2].Width = 600;

            GRID.ReadOnly = false;
            GRID.AllowUserToAddRows = false;
            GRID.AllowUserToDeleteRows = false;

            GRID.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            GRID.CellFormatting -= new DataGridViewCellFormattingEventHandler(GRID_CellFormatting);
            GRID.CellFormatting += new DataGridViewCellFormattingEventHandler(GRID_CellFormatting);
        }

        private void GRID_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 0 receives "1" or "0". Those show the OK or error image; any other value
            // keeps its raw form. The tooltip always shows the raw code.
            if (e.ColumnIndex == 0)
            {
                string valorformatar = e.Value.ToString();

                if (valorformatar == null)
                    return;

                DataGridViewCell celulaAtual = GRID[e.ColumnIndex, e.RowIndex];
                celulaAtual.ToolTipText = valorformatar;

                switch (valorformatar)
                {
                    case "1":
                        e.Value = imgOK;
                        break;
                    case "0":
                        e.Value = imgErro;
                        break;
                }
            }
        }
        /// <summary>
        /// Builds and sends one reversal invoice per row of DTNotasFiscais. For each key returned, the
        /// order is updated and cancelled, and every result is added to the grid.
        /// </summary>
        public void EstornarPedidoNFe()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                CriarGrid();

                string strResultado = "";
                string strRetorno = "";
                string strChave = "";

                string strStatus = "";
                long codigoPedido = 0;
                int NumeroNFe = 0;

                _blnSucesso = false;

                spdRetEnvioListX spdRetorno = null;

                BrasaTec.NFe_4_0 clsNFe = new BrasaTec.NFe_4_0();
                string strArquivoDeEnvio = @"C:\Torvelia\Sefaz\pedido.tx2";

                foreach (DataRow dr in _DTNotasFiscais.Rows)
                {
                    codigoPedido = long.Parse(dr["Codigo"].ToString());
                    strRetorno = "";
                    // The invoice number is read again for every order. A value that does not
                    // parse as an int throws and stops the whole loop.
                    NumeroNFe = int.Parse(new Global().RetornarValorPorCodigo(13));

                    clsNFe.NumeroNFe = NumeroNFe;
                    clsNFe.Serie = _Serie;
                    clsNFe.CodigoPedido = codigoPedido;
                    clsNFe.Empresa = 1;
                    clsNFe.ChaveEletronica = dr["chaveeletronica_VC"].ToString();
                    clsNFe.TipoFrete = _TipoFrete;
                    clsNFe.CodigoTransportadora = _CodigoTransportadora;
                    clsNFe.InformacaoAdicional = _InformacaoAdicional;
                    clsNFe.InformacaoComplementar = _InformacaoComplementar;
                    clsNFe.NaturezaNota = _NaturezaNota;
                    clsNFe.DescontoNFe = 0;
                    clsNFe.Saida = _blnSaida;
                    clsNFe.EstornoApos24H = _blnEstornoApos24H;
                    clsNFe.HorarioDeVerao = _HorarioDeVerao;
                    clsNFe.CodigoEmpresa = _CodigoEmpresa;

                    // The file at strArquivoDeEnvio is read right after CriaArquivoNFe for the
                    // same row. Reading it earlier would send whatever the path held before.
                    clsNFe.CriaArquivoNFe();

                    //leitura do arquivo
                    string strMensagem = File.ReadAllText(strArquivoDeEnvio);

                    //enviando para autorizar na sefaz
                    spdRetorno = NFe.EnviarNFe(strMensagem);

                    if (spdRetorno.Status == TStatus.Sucesso)
                    {
                        // The key from item 0 is stored and the order cancelled only when that key
                        // is non-empty. The key is written before the order is cancelled.
                        strChave = spdRetorno.Item(0).Chave.ToString();
                        if (strChave != "")
                        {
                            new Pedido().AtualizarChaveEletronicaEstornoNFe(codigoPedido, NumeroNFe, strChave, clsNFe.Serie, "");
                            new Pedido().CancelarPedidoComDadosDoDanfe(codigoPedido, "", _InformacaoComplementar, tooUsuario.Text);                            
                        }
                        for (int i = 0; i < spdRetorno.Count(); i++)
                        {
                            strRetorno = strRetorno + " Mensagem: " + spdRetorno.Item(i).Mensagem + " - Chave: " + spdRetorno.Item(i).Chave;
                        }
                        // strRetorno starts with a space, so the 43-character prefix is compared
                        // from index 1. A reply shorter than 44 characters throws here and ends
                        // the batch in the catch.
                        if (strRetorno.Substring(1, 43) == "Mensagem: Autorizado o uso da NF-e - Chave:")
                        {
                            _blnSucesso = true;
                            strStatus = "1";


                        }
                        else
                        {
                            strStatus = "0";
                            _blnSucesso = false;
                        }
                    }
                    else
                    {
                        strStatus = "0";
                        _blnSucesso = false;
                        strChave = "";
                    }

                    // When the item list produced no text, the component's top-level message is
                    // stored and shown.
                    if (strRetorno == "")
                        strRetorno = spdRetorno.Mensagem;

                    new Pedido().AtualizarRetornoEstornoNFe(codigoPedido, strRetorno);
                    GRID.Rows.Add(new object[] { strStatus, codigoPedido, strRetorno });
                }
                Cursor = Cursors.Default;
                // Only the last order's status decides whether the form reports success and
                // closes.
                if (strStatus == "1")
                {
                    _blnSucesso = true;
                    MessageBox.Show("Nota(s) de Estorno gerada(s) com sucesso!!", "Estorno de NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                _blnSucesso = false;
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.Erro em: EstornoPedidoNFe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns an empty string when the customer data is usable. Otherwise it returns one or
        /// more messages, each starting with " - ". Callers treat any non-empty result as a
        /// rejection.
        /// </summary>
        private string ValidaInformacoesPedido(int pCodigoNFe)
        {
            string strMensagem = "";

            Pedido clsPedido = new Pedido();
            DataRow row = null;

            clsPedido.RetornaDadosDoClientePorNFeSaida(pCodigoNFe, ref row);
            if (row == null)
                strMensagem = "Dados do pedido não encontrado. ";
            else
            {
                // DBNull converts to an empty string, so a null CPF and a null CNPJ also count as
                // missing.
                if (row["CPF"].ToString() == "" && row["CNPJ"].ToString() == "")
                    strMensagem += " -  Informe o CNPJ ou CPF do cliente para emissão do NFe.";

                // row is cleared before the address lookup. Otherwise a lookup that leaves it
                // unset would be read as the customer row from the first query.
                row = null;

                clsPedido.RetornaEnderecoClientePorNFe(pCodigoNFe, ref row);
                if (row == null)
                {
                    strMensagem += " -  Informe o endereço do cliente.";
                }
                else if (row["cidade_IN"].ToString() == "0")
                {
                    strMensagem += " -  Cidade do cliente não cadastrada.";
                }
            }
            return strMensagem;
        }

        /// <summary>
        /// Sends each row of DTNotasFiscais for authorisation after checking its customer data. The
        /// key, message and status are stored per invoice, and a 144-character "already exists"
        /// reply is resolved through ResolverNFe.
        /// </summary>
        public void EnviarPedidoNFe()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                int Atual = 1;

                CriarGrid();

                string strResultado = "";
                string strRetorno = "";
                string strChave = "";

                string strStatus = "";
                int codigoNFe = 0;

                _blnSucesso = false;

                string NFEStatus = "";



                spdRetEnvioListX spdRetorno = null;

                NFe_4_0 clsNFe = new NFe_4_0();

                string strArquivoDeEnvio = @"C:\Torvelia\Sefaz\pedido.tx2";

                foreach (DataRow dr in _DTNotasFiscais.Rows)
                {
                    codigoNFe = int.Parse(dr["Codigo"].ToString());
                    strRetorno = "";

                    clsNFe.CodigoNFe = codigoNFe;
                    clsNFe.EstornoApos24H = _blnEstornoApos24H;
                    clsNFe.HorarioDeVerao = _HorarioDeVerao;
                    clsNFe.CodigoEmpresa = _CodigoEmpresa;
                    clsNFe.PreVisualizar = _blnPreVisualizar;

                    string strErroInformacao = "";

                    strErroInformacao = ValidaInformacoesPedido(int.Parse(dr["Codigo"].ToString()));
                    // A validation failure is still written to the database, with an empty key,
                    // the validation text and the status REJEITADA.
                    if (strErroInformacao != "")
                    {
                        strRetorno = strErroInformacao;
                        strChave = "";

                        NFEStatus = "REJEITADA";
                        strStatus = "0";
                        _blnSucesso = false;

                        new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, "", strRetorno);
                        new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                    }
                    else
                    {
                        Application.DoEvents();

                        clsNFe.CriaArquivoNFe();


                        //leitura do arquivo
                        string strMensagem = File.ReadAllText(strArquivoDeEnvio);

                        //enviando para autorizar na sefaz
                        spdRetorno = NFe.EnviarNFe(strMensagem);

                        Application.DoEvents();

                        if (spdRetorno.Status == TStatus.Sucesso)
                        {
                            // On a successful reply item 0 must exist; an empty list throws and
                            // ends the whole batch in the outer catch.
                            strChave = spdRetorno.Item(0).Chave.ToString();

                            for (int i = 0; i < spdRetorno.Count(); i++)
                            {
                                strRetorno = strRetorno + " Mensagem: " + spdRetorno.Item(i).Mensagem + " - Chave: " + spdRetorno.Item(i).Chave;
                                // The loop always breaks after the first item, so the message and
                                // Situacao come from item 0 only.
                                NFEStatus = spdRetorno.Item(i).Situacao;
                                break;
                            }
                            if (strChave != "")
                            {
                                new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                            }

                            // NFEStatus is written to the database in both branches; only the grid
                            // icon and Sucesso differ.
                            if (NFEStatus == "AUTORIZADA")
                            {
                                new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                strStatus = "1";
                                _blnSucesso = true;
                            }
                            else
                            {
                                new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                strStatus = "0";
                                _blnSucesso = false;
                            }
                        }
                        else
                        {
                            strStatus = "0";
                            _blnSucesso = false;
                            strChave = "";
                        }

                        // When no item text was collected, the component's top-level message is
                        // used instead.
                        if (strRetorno == "")
                            strRetorno = spdRetorno.Mensagem;

                        try
                        {
                            // An NF-e access key is 44 characters long, read here from offset 20
                            // of the top-level message. A message shorter than 64 characters
                            // throws, the empty catch swallows it, and strChave keeps the value it
                            // had from the item list.
                            strChave = spdRetorno.Mensagem.ToString().Substring(20, 44);
                            if (strChave != "")
                                new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                        }
                        catch { }

                        // Only a reply of exactly 144 characters is treated as "key already
                        // exists". In that reply the 44-character access key sits at offset 20
                        // (characters 20–63) and the 49-character phrase sits at offset 69
                        // (characters 69–117).
                        if (int.Parse(strRetorno.Length.ToString()) == 144)
                        {
                            if (strRetorno.Substring(69, 49) == "existe no banco de dados. E não pode ser alterada")
                            {
                                // The key is read from the same fixed offset and then resolved
                                // with the component, so the stored status reflects the invoice
                                // already on record.
                                strChave = strRetorno.Substring(20, 44);

                                spdRetResolveX spd = null;
                                spd = NFe.ResolverNFe(strChave);

                                if (spd.Status == TStatus.Sucesso)
                                {
                                    strRetorno = " Mensagem: " + spd.Mensagem + " - Chave: " + spd.Chave;

                                    if (spd.Status.ToString() == "Sucesso")
                                    {
                                        NFEStatus = "AUTORIZADA";
                                        strStatus = "1";
                                        _blnSucesso = true;
                                        try
                                        {
                                            if (spd.Mensagem.Substring(0, 5).Replace("Rejei", "Rejei") == "Rejei")
                                            {
                                                NFEStatus = "REJEITADA";
                                                _blnSucesso = false;
                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        NFEStatus = "ERRO";
                                        _blnSucesso = false;
                                    }
                                    new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                                    new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                }
                            }
                        }
                    }

                    Application.DoEvents();
                    // Written for every row whichever branch ran, so the stored key and message
                    // are the last ones this iteration produced.
                    new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);

                    GRID.Rows.Add(new object[] { strStatus, codigoNFe, strRetorno });
                    Application.DoEvents();


                    // Atual starts at 1, so the label shows the position of the row just finished.
                    lblTotalDeNFes.Text = " Notas para autorizar: " + Atual.ToString() + " de " + _TotalNFe.ToString();
                    Atual = Atual + 1;
                }

                Cursor = Cursors.Default;

                // strStatus holds only the last row's result. The form closes only when the final
                // invoice ended with "1", and an empty table never sets it, so the form stays
                // open.
                if (strStatus == "1")
                {
                    Application.DoEvents();

                    lblStatus.Text = "Consulta Finalizada ...";
                    _blnSucesso = true;
                    MessageBox.Show("Processo concluído.", "Envio de NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }


            }
            catch (Exception ex)
            {
                _blnSucesso = false;
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.Erro em: EnviarPedidoNFe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as EnviarPedidoNFe; Activated picks between the two using setting 9000.
        /// </summary>
        public void EnviarPedidoNFe_4_0()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                int Atual = 1;

                CriarGrid();

                string strResultado = "";
                string strRetorno = "";
                string strChave = "";

                string strStatus = "";
                int codigoNFe = 0;

                _blnSucesso = false;

                string NFEStatus = "";



                spdRetEnvioListX spdRetorno = null;

                NFe_4_0 clsNFe = new NFe_4_0();

                string strArquivoDeEnvio = @"C:\Torvelia\Sefaz\pedido.tx2";

                foreach (DataRow dr in _DTNotasFiscais.Rows)
                {
                    codigoNFe = int.Parse(dr["Codigo"].ToString());
                    strRetorno = "";

                    clsNFe.CodigoNFe = codigoNFe;
                    clsNFe.EstornoApos24H = _blnEstornoApos24H;
                    clsNFe.HorarioDeVerao = _HorarioDeVerao;
                    clsNFe.CodigoEmpresa = _CodigoEmpresa;
                    clsNFe.PreVisualizar = _blnPreVisualizar;

                    string strErroInformacao = "";

                    // Rows that fail validation are never sent, but their rejection is still
                    // stored.
                    strErroInformacao = ValidaInformacoesPedido(int.Parse(dr["Codigo"].ToString()));
                    if (strErroInformacao != "")
                    {
                        strRetorno = strErroInformacao;
                        strChave = "";

                        NFEStatus = "REJEITADA";
                        strStatus = "0";
                        _blnSucesso = false;

                        new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, "", strRetorno);
                        new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                    }
                    else
                    {
                        Application.DoEvents();

                        clsNFe.CriaArquivoNFe();


                        //leitura do arquivo
                        string strMensagem = File.ReadAllText(strArquivoDeEnvio);

                        //enviando para autorizar na sefaz
                        spdRetorno = NFe.EnviarNFe(strMensagem);

                        Application.DoEvents();

                        if (spdRetorno.Status == TStatus.Sucesso)
                        {
                            strChave = spdRetorno.Item(0).Chave.ToString();

                            for (int i = 0; i < spdRetorno.Count(); i++)
                            {
                                strRetorno = strRetorno + " Mensagem: " + spdRetorno.Item(i).Mensagem + " - Chave: " + spdRetorno.Item(i).Chave;
                                NFEStatus = spdRetorno.Item(i).Situacao;
                                break;
                            }
                            if (strChave != "")
                            {
                                new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                            }

                            if (NFEStatus == "AUTORIZADA")
                            {
                                new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                strStatus = "1";
                                _blnSucesso = true;
                            }
                            else
                            {
                                new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                strStatus = "0";
                                _blnSucesso = false;
                            }
                        }
                        else
                        {
                            strStatus = "0";
                            _blnSucesso = false;
                            strChave = "";
                        }

                        if (strRetorno == "")
                            strRetorno = spdRetorno.Mensagem;

                        try
                        {
                            strChave = spdRetorno.Mensagem.ToString().Substring(20, 44);
                            if (strChave != "")
                                new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                        }
                        catch { }

                        // Same fixed layout as in EnviarPedidoNFe: the key at offset 20 and the
                        // phrase at offset 69 in a 144-character reply.
                        if (int.Parse(strRetorno.Length.ToString()) == 144)
                        {
                            if (strRetorno.Substring(69, 49) == "existe no banco de dados. E não pode ser alterada")
                            {
                                strChave = strRetorno.Substring(20, 44);

                                spdRetResolveX spd = null;
                                spd = NFe.ResolverNFe(strChave);

                                if (spd.Status == TStatus.Sucesso)
                                {
                                    strRetorno = " Mensagem: " + spd.Mensagem + " - Chave: " + spd.Chave;

                                    if (spd.Status.ToString() == "Sucesso")
                                    {
                                        NFEStatus = "AUTORIZADA";
                                        strStatus = "1";
                                        _blnSucesso = true;
                                        try
                                        {
                                            if (spd.Mensagem.Substring(0, 5).Replace("Rejei", "Rejei") == "Rejei")
                                            {
                                                NFEStatus = "REJEITADA";
                                                _blnSucesso = false;
                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        NFEStatus = "ERRO";
                                        _blnSucesso = false;
                                    }
                                    new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);
                                    new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, NFEStatus);
                                }
                            }
                        }
                    }

                    Application.DoEvents();
                    // Written for every row whichever branch ran.
                    new NotaFiscalSaida().AtualizarChaveEletronica(codigoNFe, strChave, strRetorno);

                    GRID.Rows.Add(new object[] { strStatus, codigoNFe, strRetorno });
                    Application.DoEvents();


                    lblTotalDeNFes.Text = " Notas para autorizar: " + Atual.ToString() + " de " + _TotalNFe.ToString();
                    Atual = Atual + 1;
                }

                Cursor = Cursors.Default;

                // Only the last row's status decides whether the form closes.
                if (strStatus == "1")
                {
                    Application.DoEvents();

                    lblStatus.Text = "Consulta Finalizada ...";
                    _blnSucesso = true;
                    MessageBox.Show("Processo concluído.", "Envio de NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }


            }
            catch (Exception ex)
            {
                _blnSucesso = false;
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.Erro em: EnviarPedidoNFe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only builds the invoice file for each row; nothing is sent. The completion message is
        /// always shown, even when some rows failed validation.
        /// </summary>
        public void PreverNFe()
        {
            try
            {
                int codigoNFe = 0;

                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                int Atual = 1;

                CriarGrid();

                _blnSucesso = false;

                NFe_4_0 clsNFe = new NFe_4_0();

                foreach (DataRow dr in _DTNotasFiscais.Rows)
                {
                    codigoNFe = int.Parse(dr["Codigo"].ToString());

                    clsNFe.CodigoNFe = codigoNFe;
                    clsNFe.EstornoApos24H = _blnEstornoApos24H;
                    clsNFe.HorarioDeVerao = _HorarioDeVerao;
                    clsNFe.CodigoEmpresa = _CodigoEmpresa;
                    clsNFe.PreVisualizar = _blnPreVisualizar;

                    string strErroInformacao = "";

                    strErroInformacao = ValidaInformacoesPedido(int.Parse(dr["Codigo"].ToString()));
                    if (strErroInformacao != "")
                    {
                        string strMensagem = strErroInformacao;
                        _blnSucesso = false;
                        // The status is passed as an int here. GRID_CellFormatting compares its
                        // ToString(), so 0 and 1 still map to the icons.
                        GRID.Rows.Add(new object[] { 0, codigoNFe, strMensagem });
                        Application.DoEvents();

                    }
                    else
                    {
                        // _blnSucesso is overwritten on every row, so the form closes only when
                        // the last invoice passed validation.
                        _blnSucesso = true;
                        clsNFe.CriaArquivoNFe();
                        Application.DoEvents();

                        GRID.Rows.Add(new object[] { 1, codigoNFe, "Prever nfe gerado." });
                        Application.DoEvents();

                    }

                    lblTotalDeNFes.Text = " Notas para Prever: " + Atual.ToString() + " de " + _TotalNFe.ToString();
                    Atual = Atual + 1;
                }
                Cursor = Cursors.Default;

                Application.DoEvents();

                lblStatus.Text = "Consulta Finalizada ...";

                MessageBox.Show("Processo concluído.", "Prever NF-e", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (_blnSucesso)
                    Close();
            }
            catch (Exception ex)
            {
                _blnSucesso = false;
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.Erro em: PreverNFe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cancels each invoice in DTNotasFiscais that has a stored key, using Justificativa as the
        /// reason.
        /// </summary>
        public void CancelarNFe()
        {
            try
            {
                spdRetCancelamentoX spdRetorno = null;

                string NFEStatus = "";
                string strChave = "";
                string strRetorno = "";
                int codigoNFe = 0;

                _blnSucesso = false;

                CriarGrid();

                foreach (DataRow dr in _DTNotasFiscais.Rows)
                {
                    codigoNFe = int.Parse(dr["Codigo"].ToString());
                    strChave = new NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(codigoNFe);
                    // Invoices with no stored key are skipped and get no grid row.
                    if (strChave != "")
                    {
                        spdRetorno = NFe.CancelarNFe(_Justificativa, strChave);
                        if (spdRetorno.Status == TStatus.Sucesso)
                        {
                            // A Sucesso status can still carry this exact rejection text, which is
                            // treated as not cancelled. Any other message on Sucesso marks the
                            // invoice CANCELADA.
                            if (spdRetorno.Mensagem == "Rejeicao: Prazo de Cancelamento Superior ao Previsto na Legislacao")
                            {
                                NFEStatus = "Mensagem: " + spdRetorno.Mensagem + "\n";
                                strRetorno = "0";
                                _blnSucesso = false;
                            }
                            else
                            {

                                NFEStatus = "Mensagem: " + spdRetorno.Mensagem + "\n";
                                strRetorno = "1";
                                _blnSucesso = true;

                                new NotaFiscalSaida().AtualizarSituacaoDanfe(codigoNFe, "CANCELADA");
                                new NotaFiscalSaida().AtualizarNFeCancelada(codigoNFe, NFEStatus, spdRetorno.NumeroProtocolo);
                            }
                        }
                        else
                        {
                            NFEStatus = "Erro: " + spdRetorno.NomeExcecao + ", " + spdRetorno.Mensagem;
                            strRetorno = "0";
                            _blnSucesso = false;
                        }

                        Application.DoEvents();
                        GRID.Rows.Add(new object[] { strRetorno, codigoNFe, NFEStatus });
                    }
                }

                // strRetorno holds only the last cancelled row's result, so that row decides
                // whether the form closes.
                if (strRetorno == "1")
                {
                    _blnSucesso = true;
                    MessageBox.Show("Nota(s) cancela(s) com sucesso!!", "Envio de NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
            }
            catch (Exception)
            {
                _blnSucesso = false;
                MessageBox.Show("Ocorrreu uma falha de conexão com o servidor. " + Environment.NewLine + Environment.NewLine + " Tente novamente em alguns minutos.", "Conexão", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Load runs before Activated, so the component is configured before any operation uses it.
        /// If DTNotasFiscais is null, the counter line throws after the connection fields are
        /// already set.
        /// </summary>
        private void EnviarNFe_Load(object sender, EventArgs e)
        {
            try
            {

                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
                NFe.CNPJ = _strCNPJ;
                NFe.Grupo = _strGrupo;
                NFe.Login = _strLogin;
                NFe.Senha = _strSenha;
                NFe.Servidor = _strServidor;
                NFe.Porta = _strPorta;
                NFe.Timeout = Convert.ToInt32("500000");
                NFe.Https = true;



                _TotalNFe = _DTNotasFiscais.Rows.Count;
                // Before processing starts, the label shows the total on both sides of the slash.
                lblTotalDeNFes.Text = " Notas para autorizar: " + _TotalNFe.ToString() + "/" + _TotalNFe;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Não foi possível carregar as informações para NFe.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Activated fires each time the window regains focus, including after each MessageBox
        /// closes. The flag makes the selected operation run only once per form instance.
        /// </summary>
        private void EnviarNFe_Activated(object sender, EventArgs e)
        {
            Application.DoEvents();

            if (!_blnEntrouNoActive)
            {
                // The flag is set before the operation starts because the DoEvents and MessageBox
                // calls inside it raise Activated again. Setting it afterwards would start the
                // same batch a second time.
                _blnEntrouNoActive = true;

                // Only one of these branches matches. NFE_Imprimir has no branch, so that value
                // opens the form and does nothing.
                if (_EnuOperacaoNFe == Operacao.NFE_PreverNFe)
                    PreverNFe();
                if (_EnuOperacaoNFe == Operacao.NFE_Enviar)
                {
                    if (new Global().RetornarValorPorCodigo(9000) == "1")
                        EnviarPedidoNFe_4_0();
                    else
                        EnviarPedidoNFe();
                }
                if (_EnuOperacaoNFe == Operacao.NFE_Cancelar)
                    CancelarNFe();
                if (_EnuOperacaoNFe == Operacao.NFE_EstornoEnviar)
                    EstornarPedidoNFe();
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                imgOK?.Dispose();
                imgErro?.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnviarNFe));
            this.GRID = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.btSair = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tooVersao = new ToolStripStatusLabel();
            this.tooUsuario = new ToolStripStatusLabel();
            this.lblTotalDeNFes = new Label();
            this.groupBox2 = new GroupBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.groupBox3 = new GroupBox();
            this.lblStatus = new Label();
            ((ISupportInitialize)(this.GRID)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // GRID
            // 
            this.GRID.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GRID.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GRID.Location = new Point(15, 99);
            this.GRID.Name = "GRID";
            this.GRID.Size = new Size(752, 204);
            this.GRID.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Location = new Point(14, 349);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(761, 58);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btSair
            // 
            this.btSair.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.btSair.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = ContentAlignment.TopLeft;
            this.btSair.Location = new Point(353, 12);
            this.btSair.Name = "btSair";
            this.btSair.Size = new Size(40, 40);
            this.btSair.TabIndex = 31;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new EventHandler(this.btSair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tooVersao, this.tooUsuario });
            this.statusStrip1.Location = new Point(0, 410);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new Size(780, 22);
            this.statusStrip1.TabIndex = 33;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tooVersao
            // 
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new Size(57, 17);
            this.tooVersao.Text = "Verão 001";
            // 
            // tooUsuario
            // 
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            // 
            // lblTotalDeNFes
            // 
            this.lblTotalDeNFes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTotalDeNFes.AutoSize = true;
            this.lblTotalDeNFes.ForeColor = Color.Blue;
            this.lblTotalDeNFes.Location = new Point(95, 332);
            this.lblTotalDeNFes.Name = "lblTotalDeNFes";
            this.lblTotalDeNFes.Size = new Size(99, 15);
            this.lblTotalDeNFes.TabIndex = 34;
            this.lblTotalDeNFes.Text = "NFe Autorizar: 10";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Controls.Add(this.pictureBox4);
            this.groupBox2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(14, 307);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(75, 47);
            this.groupBox2.TabIndex = 80;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new Point(41, 15);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(29, 25);
            this.pictureBox3.TabIndex = 36;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "Rejeitada");
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new Point(6, 15);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(29, 25);
            this.pictureBox4.TabIndex = 37;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "Autorizada");
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipTitle = "Torvelia";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(562, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(66, 60);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Rejeitada");
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(679, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(67, 60);
            this.pictureBox2.TabIndex = 38;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "Rejeitada");
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new Point(636, 20);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(37, 39);
            this.pictureBox5.TabIndex = 39;
            this.pictureBox5.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox5, "Rejeitada");
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.pictureBox5);
            this.groupBox3.Controls.Add(this.pictureBox2);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.lblStatus);
            this.groupBox3.Location = new Point(15, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(752, 81);
            this.groupBox3.TabIndex = 81;
            this.groupBox3.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = Color.Blue;
            this.lblStatus.Location = new Point(6, 52);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(373, 18);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Autorizando NFes - Aguarde, Consultando o Sefaz ...";
            // 
            // EnviarNFe
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(780, 432);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblTotalDeNFes);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.GRID);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EnviarNFe";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Autorizar Nota Fiscal Eletrônica";
            this.Activated += new EventHandler(this.EnviarNFe_Activated);
            this.Load += new EventHandler(this.EnviarNFe_Load);
            ((ISupportInitialize)(this.GRID)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

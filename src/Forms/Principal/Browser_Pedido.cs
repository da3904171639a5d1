/*
 * Lists orders in a tabbed browser and drives the actions on them. The alter, delete and view
 * handlers act only on the first tab, and new, alter and delete also need a user permission. Each
 * opens the order editor in a given mode; after the modal cases the grids are reloaded and the
 * same order is selected again. CarregaGrids fills only the grid or charts of the selected tab, so
 * a refresh rebuilds just that view. On load the form hides cost, profit and tabs according to
 * permissions and global settings, fills the filter combos and copies the company's
 * electronic-invoice settings into the NFe component. Printing builds PDFs in a timestamped
 * folder, merges them and sends the result to a printer whose name is kept in a text file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BrasaTec.AcessoADados;
using dllConexao;
using System.IO;
using BrasaTec.PDF;
using System.Threading;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Linq;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
namespace BrasaTec.Forms.Principal
{
    public partial class Browser_Pedido : Form
    {
        private int _pCodigoProduto;
        Bitmap bolaamarela;
        Bitmap bolaazul;
        Bitmap bolaverde;
        Bitmap bolavermelha;
        Bitmap bolacinza;
        Bitmap quadradoazul;
        Bitmap quadradovermelha;
        Bitmap quadradoamarela;
        Bitmap triangulooazul;
        Bitmap triangulovermelha;
        Bitmap trianguloamarelo;

        private System.Windows.Forms.GroupBox lblTotalPedido;
        private System.Windows.Forms.Button btVisualizar;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.Button btExcluir;
        private System.Windows.Forms.Button btAlterar;
        private System.Windows.Forms.Button btNovo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;
        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private System.Windows.Forms.Button btFinalizar;
        private System.Windows.Forms.Button btProducao;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCliente;
        private System.Windows.Forms.Label lblDescricaoTipo;
        private System.Windows.Forms.TabControl tabPrincipal;
        private System.Windows.Forms.TabPage tabPedido;
        private System.Windows.Forms.TabPage tabPedidoxEstoque;
        private System.Windows.Forms.DataGridView GridPedidos;
        private System.Windows.Forms.DataGridView GridPedidoXEstoque;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbClientes;
        private System.Windows.Forms.Button btImprimir;
        private System.Windows.Forms.TabPage tabProduzir;
        private System.Windows.Forms.DataGridView GridProdutoXEstoque;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkDataEmissao;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtAteEmissao;
        private System.Windows.Forms.DateTimePicker DtDaEmissao;
        private System.Windows.Forms.TextBox txtCodPedido;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btEstornar;
        private System.Windows.Forms.Button btCopia;
        private System.Windows.Forms.Button btConfirmar;
        private System.Windows.Forms.RadioButton optListagemDeProdutos;
        private System.Windows.Forms.RadioButton optAgruparPorCliente;
        private System.Windows.Forms.TabPage tabSugestaoProducao;
        private System.Windows.Forms.DataGridView GridSugestaoProducao;
        private System.Windows.Forms.Button btGerarPedidoSugestaoProducao;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkExibirSomenteAProduzir;
        private System.Windows.Forms.CheckBox chkSomenteEmFaccao;
        private System.Windows.Forms.Button btGruparPedidos;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraCombo1;
        private System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.ComboBox cmbTamanho;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.ComboBox cmbCor;
        private System.Windows.Forms.Label label23;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutos;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btSepararPedido;
        private System.Windows.Forms.TabControl tabRodape;
        private System.Windows.Forms.TabPage tabstatus;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.GroupBox fraStatus;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabtotais;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox chkDataFinalizacao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtAteFinalizacao;
        private System.Windows.Forms.DateTimePicker dtDaFinalizacao;
        private System.Windows.Forms.Button btAnaliseGrafica;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtVendedor;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPagamento;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkDataPrevisao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtAtePrevisao;
        private System.Windows.Forms.DateTimePicker dtDaPrevisao;
        private System.Windows.Forms.CheckBox chkExibirAgrupados;
        private System.Windows.Forms.Button btGerarNFe;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbOperacaoES;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btExportarGrid;
        private System.Windows.Forms.Label lblQtdNaRua;
        private System.Windows.Forms.Label lblQtdPedido;
        private System.Windows.Forms.Label lblQtdAguardandoConferencia;
        private System.Windows.Forms.TabPage tabAnaliseGrafica;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartStatusPedido;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartVendaPorVendedor;
        private System.Windows.Forms.Label lblQuantidadeFalta;
        private System.Windows.Forms.Label lblQtdSeparada;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkSomenteComFalta;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbStatus;
        private System.Windows.Forms.CheckBox chkFiltrarCliente;
        private System.Windows.Forms.Button btVisualizarPedido;
        private System.Windows.Forms.TextBox txtQtdVendas;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtQtdAtendido;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtQtdPedido;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtTotalAtendido;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtTotalDesconto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtTotalCredito;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTotalProdutos;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTotalPedido;
        private System.Windows.Forms.Label lblTotalMovimentado;
        private System.Windows.Forms.TextBox txtTotalCusto;
        private System.Windows.Forms.Label lblCusto;
        private System.Windows.Forms.TextBox txtTotalLucro;
        private System.Windows.Forms.Label lblLucro;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimirNFe;
        private System.Windows.Forms.Button btImprimirTermicaCodBarras;
        private System.Windows.Forms.PrintDialog pdlImpressoras;
        private System.Windows.Forms.Label label47;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbTransportadora;

        /// <summary>
        /// _strCNPJ and _CodCidadeEmitente hold company values with separators stripped by RECE.
        /// The next five hold connection settings that are copied into NFe. CarregaInformacaoNFE is
        /// the only code shown that fills any of them.
        /// </summary>
        string _strCNPJ = "";
        string _CodCidadeEmitente = "";
        string _strGrupo = "";
        string _strServidor = "";
        string _strPorta = "";
        string _strLogin = "";
        string _strSenha = "";
        string _strDiretorioRelatorio = "";
        DataTable _DT = null;
        DataTable _DTItemPedido = null;
        DataTable _DTPedido = null;
        DataTable _DTEmpresa = null;
        DataTable _DTPagamentoPedido = null;
        string _strDadosPagamento = "";
        Global _global = new Global();
        BrasaTec.Util.UtilGeral _UtilForms = new BrasaTec.Util.UtilGeral();

        #region Atributos / Propriedades
         /// <summary>
         /// Order table exposed through DTPedidosNFe. It starts as an empty table rather than null,
         /// so it is null only if a caller assigns null.
         /// </summary>
         DataTable _DTPedidosNFe = new DataTable();
        public System.Data.DataTable DTPedidosNFe
        {
            get { return this._DTPedidosNFe; }
            set { this._DTPedidosNFe = value; }
        }

        /// <summary>
        /// Read once in Browser_Pedido_Load to enable btConfirmar, so a caller must set
        /// GerarArquivoNFe before the form loads for it to take effect.
        /// </summary>
        bool _blnGerarArquivoNFe = false;
        public bool GerarArquivoNFe
        {
            get { return this._blnGerarArquivoNFe; }
            set { this._blnGerarArquivoNFe = value; }
        }

        /// <summary>
        /// Reset to false by Pedido_Load each time the form loads, so a value set before the form
        /// is shown does not survive.
        /// </summary>
        bool _blnConfirmou = false;
        public bool Confirmou
        {
            get { return this._blnConfirmou; }
            set { this._blnConfirmou = value; }
        }

        #endregion

        #region Instância para NFe
        /// <summary>
        /// Invoice component created together with the form. It has no credentials until
        /// CarregaInformacaoNFE runs at the end of Browser_Pedido_Load.
        /// </summary>
        spdManagerClientX.spdNFeClientX NFe = new spdManagerClientX.spdNFeClientX();
        #endregion

        private System.ComponentModel.IContainer components = null;

        public Browser_Pedido()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears Confirmou, shows the logged-in user and fills the product combo.
        /// Browser_Pedido_Load fills the same combo again.
        /// </summary>
        private void Pedido_Load(object sender, EventArgs e)
        {
            _blnConfirmou = false;
            tooUsuario.Text = Ambiente.ObterInstancia().LoginUsuario.ToString();
            new Forms.Utils.UtilForms().PreencherComboProduto(ref cmbProdutos, false);
        }

        #region Carrega informação NFE

        /// <summary>
        /// Reads the current company's row and copies its invoice service settings into the private
        /// fields and into NFe. If the lookup returns several rows, each one overwrites the
        /// previous, so the last row wins; a null table leaves everything unchanged. Any exception
        /// is shown in a message box and not rethrown, so the form keeps loading with NFe
        /// unconfigured.
        /// </summary>
        private void CarregaInformacaoNFE()
        {
            try
            {
                DataTable dtNFe = null;
                new Empresa().RetornaDadosEmpresaPorCodigo(ref dtNFe, dllConexao.Ambiente.ObterInstancia().Empresa);
                if (dtNFe != null)
                {
                    foreach (DataRow r in dtNFe.Rows)
                    {
                        _strCNPJ = RECE(r["emp_cnpj_VC"].ToString());
                        _CodCidadeEmitente = RECE(r["cid_codigoIBGE_CH"].ToString());

                        _strGrupo = r["emp_grupotecnospeed_VC"].ToString();
                        _strServidor = r["emp_servidortecnospeed_VC"].ToString();
                        _strPorta = r["emp_porta_VC"].ToString();
                        _strLogin = r["emp_logintecnospeed_VC"].ToString();
                        _strSenha = r["emp_senhatecnospeed_VC"].ToString();

                        NFe.CNPJ = this._strCNPJ;
                        NFe.Grupo = this._strGrupo;
                        NFe.Login = this._strLogin;
                        NFe.Senha = this._strSenha;
                        NFe.Servidor = this._strServidor;
                        NFe.Porta = this._strPorta;
                        // Converts the fixed text to the integer 500000. Https is set to true
                        // whatever the company row holds.
                        NFe.Timeout = Convert.ToInt32("500000");
                        NFe.Https = true;
                    }

                }
            }
            catch (Exception vErro)
            {
                MessageBox.Show(vErro.Message);
            }
        }

        /// <summary>
        /// Removes separators so a formatted identifier becomes bare digits, e.g.
        /// "99.999.999/9999-99" becomes "99999999999999". Commas are first turned into dots, and
        /// the dots are then removed, so "1,5" becomes "15".
        /// </summary>
        private String RECE(String pValor)
        {
            pValor = pValor.Replace("/", "").Replace(@"\", "").Replace("-", "").Replace("--", "").Replace(",", ".").Replace(" ", "").Replace(".", "").Replace("(", "").Replace(")", "");
            return pValor;
        }

        #endregion

        /// <summary>
        /// Opens the order editor modally in alter mode for the current row, then refreshes the
        /// grids and selects that order again. It does nothing outside the first tab or without the
        /// ALTERAR permission. Every exception, including a parse failure on an empty cell, is
        /// swallowed with no message.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e)
        {
            try
            {
                int id = 0;
                //disabilita o botão Alterar quando estiver na aba Separação.
                if (tabPrincipal.SelectedIndex != 0)
                    return;

                //Verificar permissão Usuário
                bool booPermissao = new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "ALTERAR");

                if (booPermissao)
                {
                    GerarPedido frmPedido = new GerarPedido();

                    // SelectedCells is only used to detect an empty selection; the order itself is
                    // taken from CurrentRow below.
                    if (GridPedidos.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The status comes from column 1. Values 3, 4 and 5 are refused and any other
                    // value passes. Example: 3 makes the inner AND false, its negation true, so
                    // the warning shows. For 2 the AND is true, its negation false, and 2 is not
                    // 5, so editing goes on.
                    if (!((int.Parse(GridPedidos.CurrentRow.Cells[1].Value.ToString()) != 3)
                        && ((int.Parse(GridPedidos.CurrentRow.Cells[1].Value.ToString()) != 4)))
                        || ((int.Parse(GridPedidos.CurrentRow.Cells[1].Value.ToString()) == 5)))
                    {
                        MessageBox.Show("Só é possível alterar pedidos em aberto ou em processo de separação.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                        if (GridPedidos.CurrentRow.Cells["Faturar?"].Value.ToString() == "Sim")
                        {
                        }

                    // id is kept so the same order can be selected again after the grid is
                    // rebuilt.
                    id = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());

                    frmPedido.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    frmPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                    // ShowDialog blocks until the editor closes, so the refresh below sees the
                    // saved changes. Dispose is needed because a form shown modally is not
                    // disposed when it closes.
                    frmPedido.ShowDialog();
                    frmPedido.Dispose();

                    // Refresh comes first and LocalizarPedido second, because rebuilding the grid
                    // moves the current row.
                    btAtualizar_Click(sender, e);
                    LocalizarPedido(id);

                }

                }

                 catch { }
        }

        #region Localizar Pedido
        /// <summary>
        /// Moves the grid's current cell to the first row whose Código matches pCodigo, comparing
        /// the values as text, then updates the buttons. If no row matches, First throws and the
        /// empty catch leaves the selection as it was and skips HabilitaBotons. A null Código cell
        /// throws the same way.
        /// </summary>
        private void LocalizarPedido(int pCodigo)
        {
            try
            {
                int i = -1;
                var rows = GridPedidos.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Código"].Value.ToString().Equals(pCodigo.ToString()));
                var firstrow = rows.First();
                i = firstrow.Index;
                GridPedidos.CurrentCell = GridPedidos.Rows[i].Cells[0];

                HabilitaBotons();
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Opens the editor non-modally with code 0 in new mode. Show returns at once, so the grid
        /// is not refreshed here and the new order appears only after the next refresh.
        /// </summary>
        private void btNovo_Click(object sender, EventArgs e)
        {
            //Verificar permissão Usuário
            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "INCLUIR"))
            {
                GerarPedido frmPedido = new GerarPedido();
                frmPedido.Codigo = 0;
                frmPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                frmPedido.Show();
            }
        }

        /// <summary>
        /// Deletion goes through the editor in delete mode. It runs only on the first tab, with the
        /// EXCLUIR permission, and only when the order has no linked outgoing invoice. After the
        /// modal editor closes the grid is reloaded; btAtualizar_Click then reselects the
        /// previously selected code if it is still in the grid.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            //disabilita o botão Excluir quando estiver na aba Sugestão de Produção.
            try
            {
                if (tabPrincipal.SelectedIndex != 0)
                    return;

                //Verificar permissão Usuário
                if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXCLUIR"))
                {
                    GerarPedido frmPedido = new GerarPedido();

                    if (GridPedidos.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (new AcessoADados.Pedido().VerificaSePedidoPossuiNFe(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString())))
                    {
                        MessageBox.Show("O pedido não poderá ser excluído, pois existe uma NFe de Saída, vinculada a ele.", "Cancelar NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    frmPedido.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    frmPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                    frmPedido.ShowDialog();
                    frmPedido.Dispose();

                    btAtualizar_Click(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds only the view on the selected tab, showing a wait cursor while it works. Each
        /// branch compares SelectedTab with a different page, so at most one of them runs per call.
        /// </summary>
        private void CarregaGrids()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (tabPrincipal.SelectedTab == tabPedido)
                {
                    CriarGrid();
                    // DoEvents lets the form repaint after the grid is built, while the wait
                    // cursor is still shown.
                    Application.DoEvents();
                }

                if (tabPrincipal.SelectedTab == tabAnaliseGrafica)
                {
                    // Each chart is built inside its own try, so a failure in one does not stop
                    // the other from drawing. These errors are not reported.
                    try { MontarGraficoPizzaVendedores(); }
                    catch { }
                    try { MontarGraficoPizzaStatusPedido(); }
                    catch { }
                }

                if (tabPrincipal.SelectedTab == tabPedidoxEstoque)
                {
                    CriarGridPedidoXProdutos(false);
                }
                if (tabPrincipal.SelectedTab == tabProduzir)
                {
                    CriarGridAProduzir();
                }

                if (tabPrincipal.SelectedTab == tabSugestaoProducao)
                {
                    // Payment status for orders in the emission date range is updated first, so
                    // the suggestion grid built next reflects it. The date pickers are used
                    // whether or not chkDataEmissao is checked.
                    new AcessoADados.Financeiro().AtualizarStatusPagamentoPedido(DtDaEmissao.Value, dtAteEmissao.Value);
                    CriarGridSugestaoProducao();
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // The cursor is reset here as well, because an exception skips the normal reset
                // above.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Public refresh that keeps the user's place. It records the current order code, rebuilds
        /// the active tab's view and selects that code again. The code is always read from
        /// GridPedidos, whatever tab is active. With no rows, pAtual stays 0 and nothing is
        /// reselected.
        /// </summary>
        public void btAtualizar_Click(object sender, EventArgs e)
        {
            int pAtual = 0;
            if (GridPedidos.Rows.Count >0 )
                pAtual = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());

            CarregaGrids();

            if (pAtual > 0)
                LocalizarPedido(pAtual);
        }

        /// <summary>
        /// Opens the editor in view mode for the current order. No permission is checked. It is
        /// non-modal, so several editors can be open at once and the grid is not refreshed.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e)
        {
            try
            {
                //disabilita o botão Visualizar quando estiver na aba Sugestão de Produção.
                if (tabPrincipal.SelectedIndex != 0)
                    return;
                GerarPedido frmPedido = new GerarPedido();

                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmPedido.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                frmPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                frmPedido.Show();

            }
            catch { }
        }

        /// <summary>Prints the current order's 80-column slip.</summary>
        private void btImprimir_Click(object sender, EventArgs e)
        {
            // Acts only when the grid has a current row; the order code is parsed from the text of
            // the Código cell.
            if (GridPedidos.CurrentRow != null)
                ImprimirRomaneio_80_Colunas(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()));
        }

        /// <summary>
        /// Generates the 80-column PDFs for order pCodigo into a new folder, merges every PDF in
        /// that folder into one file named after the order and sends it to the saved printer. The
        /// printer name is read from a text file; if it is missing or empty, the print dialog asks
        /// for a printer and the choice is saved for later runs. If generation returns false,
        /// nothing is printed. Errors are shown in a message box.
        /// </summary>
        public void ImprimirRomaneio_80_Colunas(int pCodigo)
        {
            try
            {
                string strLocalImpressora = "";

                #region foldername
                // The date text depends on the current culture. With a "dd/MM/yyyy 00:00:00"
                // string, removing "/" and "00:" and then " 00" leaves "ddMMyyyy". The inner
                // folder adds hour, minute, second and the order code, e.g. "_14_5_9_123", so runs
                // in different seconds get separate folders.
                string folderName = @"C:\Torvelia\Relatorios\" + "PEDIDO_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "\\PEDIDO_" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second + "_" + pCodigo + "\\";

                if (!System.IO.Directory.Exists(folderName))
                    System.IO.Directory.CreateDirectory(UtilGeral.Pasta(folderName));

                #endregion

                BrasaTec.PDF.GerarEtiquetaCorreio gtcEtiquetas = new GerarEtiquetaCorreio();

                #region Localização da Impressora
                try
                {
                    // Read errors are ignored. The name then stays empty and the dialog below is
                    // offered.
                    if(File.Exists("C:\\Torvelia\\Print_PEDIDO.txt"))
                        //Carrega a Localização da Impressora
                        strLocalImpressora = System.IO.File.ReadAllText("C:\\Torvelia\\Print_PEDIDO.txt");
                }
                catch { }

                //Caso não exista, irá ser criado.
                if (strLocalImpressora == "")
                {
                    // On cancel, strLocalImpressora stays empty and is passed on as is to
                    // ImprimirPDF. Delete, create and write each have their own try, so a failure
                    // in one step does not stop the next.
                    if(pdlImpressoras.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        strLocalImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                        try { System.IO.File.Delete("C:\\Torvelia\\Print_PEDIDO.txt"); }
                        catch { }
                        try { System.IO.File.Create("C:\\Torvelia\\Print_PEDIDO.txt").Close(); }
                        catch { }
                        try { System.IO.File.WriteAllText("C:\\Torvelia\\Print_PEDIDO.txt", strLocalImpressora); }
                        catch { }
                    }
                }
                #endregion

                if (gtcEtiquetas.GerarRomaneiro_80_Colunas(pCodigo, "PEDIDO", folderName, folderName))
                {
                    if (string.IsNullOrEmpty(folderName))
                        throw new System.ArgumentNullException("Folder");
                    if (string.IsNullOrEmpty(folderName + "\\" + pCodigo + ".PDF"))
                        throw new System.ArgumentNullException("Destination file");
                    // select only .pdf files 
                    string[] fileEntries = System.IO.Directory.GetFiles(UtilGeral.Pasta(folderName), "*.pdf");
                    List<byte[]> files = new List<byte[]>();
                    foreach (string fileName in fileEntries)
                    {
                        files.Add(System.IO.File.ReadAllBytes(fileName));
                    }
                    // The merged file goes into the same folder and is then printed. It is written
                    // after the listing above, so it is not merged into itself.
                    System.IO.File.WriteAllBytes(folderName + "\\" + pCodigo + ".pdf", PdfMerger.MergeFiles(files));
                    BrasaTec.Util.UtilGeral.ImprimirPDF(folderName + "\\" + pCodigo + ".pdf",strLocalImpressora, folderName);
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Main load handler. It applies permissions, fills the grids and combos, applies global
        /// settings that can remove tabs and configures NFe. Any exception is shown and then closes
        /// the form.
        /// </summary>
        private void Browser_Pedido_Load(object sender, EventArgs e)
        {
            try
            {
                new Forms.Utils.UtilForms().PreencherComboTransportadora(ref cmbTransportadora);

                if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false))
                {
                    txtTotalCusto.Visible = true;
                    lblCusto.Visible = true;
                    txtTotalLucro.Visible = true;
                    lblLucro.Visible = true;
                }
                else
                {
                    txtTotalCusto.Visible = false;
                    lblCusto.Visible = false;
                    txtTotalLucro.Visible = false;
                    lblLucro.Visible = false;

                    //REMOVER A GUIA TOTAL CASO O USUARIO NÃO TENHA PERMISSÃO.
                    tabRodape.TabPages.Remove(tabtotais);
                }

                // If the permission branch above has already removed tabtotais, this Remove finds
                // no such page and does nothing.
                if (!new Usuario().VerificaPermissao("PEDIDO", "VISUALIZARTOTAL", false))
                {
                    //REMOVER A GUIA TOTAL CASO O USUARIO NÃO TENHA PERMISSÃO.
                    tabRodape.TabPages.Remove(tabtotais);
                }

                tooUsuario.Text = Ambiente.ObterInstancia().LoginUsuario.ToString();
                tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

                // The grids are filled before the combos below, so this first load runs while
                // those filter combos are still empty.
                CarregaGrids();

                new BrasaTec.Forms.Utils.UtilForms().PreencherComboVendedor(ref cmbVendedor);
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbFornecedor, false, 0);
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboStatusPedido(ref cmbStatus);
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto(ref cmbProdutos, false);
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboOperacaoES(ref cmbOperacaoES);

                // These lines run after the permission branch and set the cost and profit controls
                // from global setting 16 alone, so they decide the final visibility. The
                // permissions above still decide whether tabtotais is removed.
                btConfirmar.Enabled = _blnGerarArquivoNFe;
                txtTotalCusto.Visible = (_global.RetornarValorPorCodigo(16).ToString() == "1" ? true : false);
                lblCusto.Visible = (_global.RetornarValorPorCodigo(16).ToString() == "1" ? true : false);
                txtTotalLucro.Visible = (_global.RetornarValorPorCodigo(16).ToString() == "1" ? true : false);
                lblLucro.Visible = (_global.RetornarValorPorCodigo(16).ToString() == "1" ? true : false);

                //Caso a empresa seja do ramo bordado - Exibe apenas algumas guias relacionadas aos pedidos.
                if (_global.RetornarValorPorCodigo(1018) == "1") //Pedidos Integrados
                {
                    // With these pages removed, SelectedTab can never equal them, so their
                    // branches in CarregaGrids cannot run.
                    tabPrincipal.TabPages.Remove(tabProduzir);
                    tabPrincipal.TabPages.Remove(tabSugestaoProducao);
                }

                // Runs last, so NFe is configured only if everything above succeeded. An earlier
                // exception closes the form before this line is reached.
                CarregaInformacaoNFE();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Close();
            }
        }
    }
}

/*
 * Purchase-order browser that lists orders, purchase suggestions and product requests on separate
 * tabs, and shows the spending limit for the period that contains today. Each order button checks
 * a named permission first, then opens a Gerar_Compra form for the selected "Código" in the
 * matching mode: new, alter, delete, finalize or view. The product combos all take the digits of
 * the combo value into the shared _pCodigoProduto, and CarregarProduto then fills the reference,
 * colour and purchase-unit controls; choosing a colour then fills the size combo. Refresh rebuilds
 * only the active tab and reselects the order that was current before.
 */
#region Using Directives

using dllConexao;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

using System.ComponentModel;
using Encoder = System.Drawing.Imaging.Encoder;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using Microsoft.CSharp;
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using BrasaTec.Forms;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.AcessoADados;
using System.Net.Http;
using Newtonsoft.Json;
using System.Linq;


namespace BrasaTec
{
	public partial class Browser_Compra : System.Windows.Forms.Form
	{


        #region Variaveis Globais
        /// <summary>
        /// Passed on to every Gerar_Compra this form opens, and read in Load to show or hide the
        /// filter group, so it must be set before the form is shown.
        /// </summary>
        public Boolean CompraProduto
        {
            get
            {
                return _blnCompraProduto;
            }
            set
            {
                _blnCompraProduto = value;
            }
        }

        /// <summary>
        /// Supplier code that Load uses as a starting filter when it is above zero; setting it
        /// after Load has run has no effect on the grid.
        /// </summary>
        public int Fornecedor
        {
            get
            {
                return _Fornecedor;
            }
            set
            {
                _Fornecedor = value;
            }
        }

        private System.Data.DataTable _DTSolicitacao = null;
        private System.Data.DataTable _DTSugestao = null;
        /// <summary>
        /// Cleared on every suggestion-tab refresh unless "filter marked" is checked, so a
        /// marked-product filter only survives a refresh while that box stays ticked.
        /// </summary>
        private String _strCodProduto = "";
        private Bitmap bolaazul;
        private Bitmap bolavermelha;
        private Bitmap bolaverde;
        private Bitmap bolaamarela;
        private Bitmap quadradroverde;
        private Bitmap quadradroAmarelo;
        private Bitmap quadradroAzul;
        private Bitmap trianguloazul;
        private Bitmap triangulovermelho;
        /// <summary>
        /// One data-access instance reused for every product lookup by code or by reference.
        /// </summary>
        private BrasaTec.AcessoADados.Produto _Produto = new BrasaTec.AcessoADados.Produto();
        private Boolean _blnCompraProduto = false;
        private System.Data.DataTable _DTEmpresa = null;
        private System.Data.DataTable _DT = null;
        private String _strPrdutosCheck = "";
        private System.Data.DataTable _DTCompra = null;
        private Global _global = new Global();
        private UtilGeral _UtilForms = new UtilGeral();
        /// <summary>
        /// Current product code shared by the request panel and the search panel; 0 means no
        /// product chosen, and it then makes CarregarProduto fall back to a lookup by reference
        /// text.
        /// </summary>
        private int _pCodigoProduto;
        private int _Fornecedor = 0;
        private pedidocompra _PedidoCompra = new pedidocompra();
        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tooVersao;


        private System.Windows.Forms.ToolStripStatusLabel tooUsuario;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbClientes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btImprimir;
        private System.Windows.Forms.Button btFinalizar;
        private System.Windows.Forms.Button btVisualizar;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.Button btExcluir;
        private System.Windows.Forms.Button btAlterar;
        private System.Windows.Forms.Button btNovo;
        private System.Windows.Forms.TabControl tabPedido;
        private System.Windows.Forms.TabPage tabPedidoCompra;
        private System.Windows.Forms.Button btEstornar;
        private System.Windows.Forms.TabPage tabSugestaoCompra;
        private System.Windows.Forms.TabPage tabSolicitarProdutos;
        private System.Windows.Forms.DataGridView GridProdutosSolicitados;
        private System.Windows.Forms.GroupBox groupBox3;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutos;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btExcluirSolicitacao;
        private System.Windows.Forms.Button btAdiconar;
        private System.Windows.Forms.TextBox txtQtdSolicitada;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox cmbUnidadeCompra;
        public System.Windows.Forms.ComboBox cmbTamanho;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.ComboBox cmbCor;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btAtender;
        private System.Windows.Forms.CheckBox chkAtendido;
        private Infragistics.Win.UltraWinGrid.UltraCombo ultraCombo1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FolderBrowserDialog fdDialogo;
        private System.Windows.Forms.Button btLimiteCompra;
        private System.Windows.Forms.Button btExportarGrid;
        private System.Windows.Forms.DataGridView GridSugestaoCompra;
        private System.Windows.Forms.CheckBox chkMarcarTodos;
        private System.Windows.Forms.Button btSalvarItensSugestao;
        private System.Windows.Forms.GroupBox gprLimiteCompra;
        private System.Windows.Forms.Label lblMesAtual;
        private System.Windows.Forms.Label lblDisponivel;
        private System.Windows.Forms.Label lblComprado;
        private System.Windows.Forms.Label lblLimite;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblTotalAntendido;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblQtdAtendida;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblValorTotal;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblQuantidadeTotal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox fraStatus;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView GridPedidos;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Button btCancelarCotacao;
        private System.Windows.Forms.CheckBox chkEmContacao;
        private System.Windows.Forms.CheckBox chkSemCotacao;
        private System.Windows.Forms.Button btGerarPedidoCompra;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPrazo;
        private System.Windows.Forms.CheckBox chkImprimirListagem;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkPrevEntrega;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtAtePrevisao;
        private System.Windows.Forms.DateTimePicker dtDaPrevisao;
        private System.Windows.Forms.GroupBox grupFiltro;
        public System.Windows.Forms.ComboBox cmbTamanhoPesquisa;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox cmbCorPesquisa;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProdutoPesquisa;
        private System.Windows.Forms.TextBox txtReferenciaPesquisa;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.TextBox txtCodigoCompra;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedor;
        private System.Windows.Forms.TextBox txtFornecedor;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label lblDescricaoTipo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkDataEmissao;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtAteEmissao;
        private System.Windows.Forms.DateTimePicker DtDaEmissao;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DateTimePicker dtDaDataSugestao;
        private System.Windows.Forms.CheckBox chkFiltrarDataSugesta;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtAteDataSugestao;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DataGridView GridExcelSugestao;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.CheckBox chkComprado;
        private System.Windows.Forms.CheckBox chkExibirTodosPodutos;
        private System.Windows.Forms.TextBox txtProdCadastrados;
        private System.Windows.Forms.Label lblTotalizador;
        private System.Windows.Forms.CheckBox chkFiltrarMarcados;
        private System.Windows.Forms.GroupBox groupBox10;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFornecedorSugestao;
        private System.Windows.Forms.TextBox txtFornecedorSugestao;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private string strCEPfornecedor = null;
        private System.Windows.Forms.Button btGerarNFe;

        private System.ComponentModel.IContainer components = null;

		#region Construtores
		/// <summary>
		/// Only builds the controls; grids and combos are filled in Load, so properties such as
		/// CompraProduto and Fornecedor can still be set between construction and Show.
		/// </summary>
		public Browser_Compra()
		{
			InitializeComponent();
		}
		#endregion

        #region Eventos

        /// <summary>
        /// Opens the order form in new mode with code 0 after the INCLUIR permission passes; Show
        /// is non-modal, so this grid is not refreshed afterwards and needs the refresh button.
        /// </summary>
        private void btNovo_Click(object sender, System.EventArgs e)
        {
            Boolean blnAutorizar = new BrasaTec.AcessoADados.Usuario().VerificaPermissao("COMPRA", "INCLUIR", true);
            if (blnAutorizar == true)
            {
                Gerar_Compra frmGerarCompra = new Gerar_Compra();
                frmGerarCompra.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                frmGerarCompra.CompraProduto = _blnCompraProduto;
                frmGerarCompra.Codigo = 0;
                frmGerarCompra.Show();
            }
        }

        /// <summary>
        /// Refills the size combo with the sizes stocked for the current product in the chosen
        /// colour; nothing happens until a product has been loaded or while the colour text is
        /// empty.
        /// </summary>
        private void cmbCor_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (_pCodigoProduto == 0) return;

            if (cmbCor.Text == "") { }
            else
            {
                // SelectedValue holds the colour code as text; only positive codes trigger the
                // size lookup, so a zero placeholder entry leaves the size combo as it is.
                if (int.Parse(cmbCor.SelectedValue.ToString()) > 0)
                {
                    BrasaTec.AcessoADados.Estoque cCor = new BrasaTec.AcessoADados.Estoque();
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboTamanhoPorProdutoCor(_pCodigoProduto, ref cmbTamanho, false, int.Parse(cmbCor.SelectedValue.ToString()));
                }
            }
        }

        /// <summary>
        /// Runs the same size refill when the list closes; SelectedValueChanged fires only when the
        /// value changes, so this also covers reopening the list and keeping the same colour.
        /// </summary>
        private void cmbCor_DropDownClosed(object sender, System.EventArgs e)
        {
            if (_pCodigoProduto == 0) return;

            if (cmbCor.Text == "") { }
            else
            {
                if (int.Parse(cmbCor.SelectedValue.ToString()) > 0)
                {
                    BrasaTec.AcessoADados.Estoque cCor = new BrasaTec.AcessoADados.Estoque();
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboTamanhoPorProdutoCor(_pCodigoProduto, ref cmbTamanho, false, int.Parse(cmbCor.SelectedValue.ToString()));
                }
            }
        }

        private void cmbTamanho_DropDownClosed(object sender, System.EventArgs e)
        {
            if (cmbTamanho.Text == "") { }
        }

        /// <summary>
        /// Opens the order in alter mode once the ALTERAR permission passes and the current row is
        /// neither finalized nor deleted.
        /// </summary>
        private void btAlterar_Click(object sender, System.EventArgs e)
        {

            int iCon = 0;
            Boolean blnAutorizar = new BrasaTec.AcessoADados.Usuario().VerificaPermissao("COMPRA", "ALTERAR", true);
            if (blnAutorizar == true)
            {
                // Checks run in order: nothing selected, then the status code in column 0 equal to
                // Finalizado, then equal to Excluido; only a row that passes all three reaches the
                // edit form.
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (int.Parse(GridPedidos.CurrentRow.Cells[0].Value.ToString()) == (int)Util_Ambiente.Enu_StatusRegistro.Finalizado)
                {
                    MessageBox.Show("Registro já encontra-se finalizado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    if (int.Parse(GridPedidos.CurrentRow.Cells[0].Value.ToString()) == (int)Util_Ambiente.Enu_StatusRegistro.Excluido)
                    {
                        MessageBox.Show("Registro já encontra-se excluído.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The "Código" column holds the order code that is handed to the form.
                        iCon = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                        Gerar_Compra frmAlterarCompra = new Gerar_Compra();
                        frmAlterarCompra.CompraProduto = _blnCompraProduto;
                        frmAlterarCompra.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                        frmAlterarCompra.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                        frmAlterarCompra.Show();
                    }
            }
        }

        /// <summary>
        /// Makes the first row whose "Código" text matches pCodigo the current row, which selects
        /// and scrolls to it; iCon starts at -1 but is always replaced before use.
        /// </summary>
        private void LocalizarPedido(int pCodigo)
        {
            try
            {
                int iCon = -1;
                // First throws when no row matches, for example after the order was deleted, and
                // the empty catch then leaves the current row unchanged.
                DataGridViewRow objPedido = GridPedidos.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Código"].Value.ToString().Equals(pCodigo.ToString())).First();
                iCon = objPedido.Index;
                GridPedidos.CurrentCell = GridPedidos.Rows[iCon].Cells[0];
            }
            catch { }
        }

        /// <summary>
        /// Deletion is confirmed inside Gerar_Compra in delete mode; no status check is made here
        /// before the form opens.
        /// </summary>
        private void btExcluir_Click(object sender, System.EventArgs e)
        {
            Boolean blnAutorizar = new BrasaTec.AcessoADados.Usuario().VerificaPermissao("COMPRA", "EXCLUIR", true);
            if (blnAutorizar == true)
            {
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Gerar_Compra frmExcluirCompra = new Gerar_Compra();
                    frmExcluirCompra.CompraProduto = _blnCompraProduto;
                    frmExcluirCompra.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    frmExcluirCompra.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                    // ShowDialog blocks until the form closes, so Dispose and the refresh run only
                    // after the delete has been done or cancelled.
                    frmExcluirCompra.ShowDialog();
                    frmExcluirCompra.Dispose();
                    GridPedidos.Focus();
                    // Reuses the refresh handler so the grid and the reselection logic match a
                    // manual refresh; if the order is gone, LocalizarPedido finds nothing and the
                    // selection stays where the rebuild put it.
                    btAtualizar_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Finalizes the selected order only when the status read back from the database is 1, so a
        /// grid that is out of date cannot finalize an order that was already closed elsewhere.
        /// </summary>
        private void btFinalizar_Click(object sender, System.EventArgs e)
        {
            int iCon = 0;
            Boolean blnAutorizar = new BrasaTec.AcessoADados.Usuario().VerificaPermissao("COMPRA", "FINALIZAR", true);
            if (blnAutorizar == true)
            {
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    iCon = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    int intStatus = new BrasaTec.AcessoADados.pedidocompra().RetornaStatus(iCon);
                    if (intStatus == 1)
                    {
                        Gerar_Compra frmFinalizarCompra = new Gerar_Compra();
                        // Maps the "Finalizado Parcialmente" cell to a flag: a cell of 4 gives 1,
                        // and any other number gives 0.
                        frmFinalizarCompra.PedidoParcialmenteFinalizado = int.Parse(GridPedidos.CurrentRow.Cells["Finalizado Parcialmente"].Value.ToString()) == 4 ? 1 : 0;
                        frmFinalizarCompra.CompraProduto = _blnCompraProduto;
                        frmFinalizarCompra.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                        frmFinalizarCompra.Acao = Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido;
                        frmFinalizarCompra.Show();
                    }
                    else
                    {
                        MessageBox.Show("O pedido já encontra-se finalizado. Atualiza o Grid.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Viewing needs no permission check and only requires a selected cell.
        /// </summary>
        private void btVisualizar_Click(object sender, System.EventArgs e)
        {
            if (GridPedidos.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Gerar_Compra frmVisualizarCompra = new Gerar_Compra();
                frmVisualizarCompra.CompraProduto = _blnCompraProduto;
                frmVisualizarCompra.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                frmVisualizarCompra.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                frmVisualizarCompra.Show();
            }
        }

        /// <summary>
        /// Runs the same load path as the Click and RowSelected handlers so the product panel fills
        /// whichever way the user picks a row.
        /// </summary>
        private void cmbProduto_AfterDropDown(object sender, System.EventArgs e)
        {
            try
            {
                if (cmbProdutos.Value != null)
                {
                    // Keeps only the digits of the combo value, for example "P-0123" gives "0123"
                    // and then 123; if the value has no digits, the empty string makes int.Parse
                    // throw, the catch swallows it and _pCodigoProduto keeps its old value.
                    _pCodigoProduto = int.Parse(RetornaSomenteNumeros(cmbProdutos.Value.ToString()));
                    CarregarProduto();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same digit extraction and product load as the drop-down handler, triggered by a click on
        /// the combo.
        /// </summary>
        private void cmbProduto_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (cmbProdutos.Value != null)
                {
                    _pCodigoProduto = int.Parse(RetornaSomenteNumeros(cmbProdutos.Value.ToString()));
                    CarregarProduto();
                }
            }
            catch { }
        }


        /// <summary>
        /// Fills the request panel from one product row: it looks up by _pCodigoProduto when that
        /// is positive, otherwise by the reference typed in txtReferencia, and does nothing when
        /// both are empty or zero.
        /// </summary>
        private void CarregarProduto()
        {
            System.Data.DataRow _linha = null;
            if (_pCodigoProduto > 0)
            {
                _Produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProduto, ref _linha);
                if (_linha != null)
                {
                    // Takes the code back from the row so that a lookup by reference also sets
                    // _pCodigoProduto, which the colour and size handlers then rely on.
                    _pCodigoProduto = int.Parse(_linha["pro_codigo_IN"].ToString());
                    txtReferencia.Text = _linha["pro_referencia_CH"].ToString();
                    cmbProdutos.Text = _linha["pro_descricao_VC"].ToString();
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCor, true, false);
                    new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(_linha["pro_unidadecompra_IN"].ToString()), ref cmbUnidadeCompra);
                }
                else
                {
                    MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // Reference lookup path: this branch is reached only while no product code is set.
                if (txtReferencia.Text != "")
                {
                    _Produto.RetornaroProdutoPorReferencia(txtReferencia.Text, ref _linha, "", "", false, 0);
                    if (_linha != null)
                    {
                        _pCodigoProduto = int.Parse(_linha["pro_codigo_IN"].ToString());
                        txtReferencia.Text = _linha["pro_referencia_CH"].ToString();
                        cmbProdutos.Text = _linha["pro_descricao_VC"].ToString();
                        new BrasaTec.Forms.Utils.UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCor, true, false);
                        new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(_linha["pro_unidadecompra_IN"].ToString()), ref cmbUnidadeCompra);
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Same two-step lookup as CarregarProduto, but it writes into the search controls and
        /// colour combo; it shares _pCodigoProduto with the request panel, so a search lookup
        /// replaces the request product code too.
        /// </summary>
        private void CarregarProdutoPesquisa()
        {
            System.Data.DataRow _linha = null;
            if (_pCodigoProduto > 0)
            {
                _Produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProduto, ref _linha);
                if (_linha != null)
                {
                    _pCodigoProduto = int.Parse(_linha["pro_codigo_IN"].ToString());
                    txtReferenciaPesquisa.Text = _linha["pro_referencia_CH"].ToString();
                    cmbProdutoPesquisa.Text = _linha["pro_descricao_VC"].ToString();
                    new BrasaTec.Forms.Utils.UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCorPesquisa, true, false);
                    // The purchase unit is still written to cmbUnidadeCompra, the request panel's
                    // combo.
                    new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(_linha["pro_unidadecompra_IN"].ToString()), ref cmbUnidadeCompra);
                }
                else
                {
                    MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                if (txtReferenciaPesquisa.Text != "")
                {
                    _Produto.RetornaroProdutoPorReferencia(txtReferenciaPesquisa.Text, ref _linha, "", "", false, 0);
                    if (_linha != null)
                    {
                        _pCodigoProduto = int.Parse(_linha["pro_codigo_IN"].ToString());
                        txtReferenciaPesquisa.Text = _linha["pro_referencia_CH"].ToString();
                        cmbProdutoPesquisa.Text = _linha["pro_descricao_VC"].ToString();
                        new BrasaTec.Forms.Utils.UtilForms().PreencherComboCorPorProduto(_pCodigoProduto, ref cmbCorPesquisa, true, false);
                        new BrasaTec.Forms.Utils.UtilForms().LocalizarItemNaCombo(int.Parse(_linha["pro_unidadecompra_IN"].ToString()), ref cmbUnidadeCompra);
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar o produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Third entry into the product load path, fired when a grid row in the combo is selected.
        /// </summary>
        private void cmbProduto_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                if (cmbProdutos.Value != null)
                {
                    _pCodigoProduto = int.Parse(RetornaSomenteNumeros(cmbProdutos.Value.ToString()));
                    CarregarProduto();
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the order and request grids, writes user and version to the status bar, loads the
        /// spending limit, and fills the supplier, product and unit combos before any filter
        /// defaults are set.
        /// </summary>
        private void Browser_Compra_Load(object sender, System.EventArgs e)
        {
            CriarGrid();
            CriarGridSolicitacaoProdutos();
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            CarregaLimiteCompra();
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbFornecedor, false, 0);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbFornecedorSugestao, false, 0);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto(ref cmbProdutos, false);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboProduto(ref cmbProdutoPesquisa, false);
            new BrasaTec.Forms.Utils.UtilForms().PreencherComboUnidadeCompra(ref cmbUnidadeCompra, false);

            // Purchase-by-product mode shows the product filter group; the other mode hides it.
            if (_blnCompraProduto) grupFiltro.Visible = true; else grupFiltro.Visible = false;

            // Clears the unit text so no unit appears chosen until a product is loaded.
            cmbUnidadeCompra.Text = "";
            dtAteEmissao.Value = DateTime.Now;
            DtDaEmissao.Value = DateTime.Now;
            dtAtePrevisao.Value = DateTime.Now;
            dtDaPrevisao.Value = DateTime.Now;
            dtDaDataSugestao.Value = DateTime.Now;
            dtAteDataSugestao.Value = DateTime.Now;

            // With a supplier passed in, the order grid is built a second time, after the supplier
            // and date filters are set, because the first CriarGrid call at the top used the
            // defaults.
            if (_Fornecedor > 0)
            {
                txtFornecedor.Text = _Fornecedor.ToString();
                CarregarFornecedor();
                // Widens the emission start so older orders for that supplier appear; day and
                // month are both 01, so the text parses the same under day-first and month-first
                // cultures.
                DtDaEmissao.Value = DateTime.Parse("01/01/2001");
                CriarGrid();
            }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Shows the amount bought, the limit and the balance for the limit period that contains
        /// today, or hides the group when no period covers today.
        /// </summary>
        private void CarregaLimiteCompra()
        {
            try
            {
                double _totalCompra = 0;
                double _totalLimite = 0;
                double _totalRestante = 0;
                DataRow _linhaLimite = null;

                // The period row supplies the start and end dates used below for both the caption
                // and the purchase total.
                new BrasaTec.AcessoADados.LimiteCompra().RetornaPeriodoPorData(DateTime.Now.Date, ref _linhaLimite);

                if (_linhaLimite == null) { gprLimiteCompra.Visible = false; return; }

                // The values are already strings, so the format pattern does not apply; Substring
                // keeps the first ten characters, which is the date part when the text is a date
                // followed by a time, and a shorter text throws into the outer catch.
                lblMesAtual.Text = string.Format("{0:dd/mm/yyyy}", _linhaLimite["lmc_inicio_DT"].ToString()).Substring(0, 10) + " - "
                           + string.Format("{0:dd/mm/yyyy}", _linhaLimite["lmc_fim_DT"].ToString()).Substring(0, 10);
                _totalCompra = new BrasaTec.AcessoADados.pedidocompra().RetornaValorCompradoPorPeriodo(
                                DateTime.Parse(_linhaLimite["lmc_inicio_DT"].ToString()),
                                DateTime.Parse(_linhaLimite["lmc_fim_DT"].ToString()));
                _totalLimite = new BrasaTec.AcessoADados.LimiteCompra().RetornaValorPeriodo(DateTime.Now.Date);
                // Balance is limit minus purchases, for example 1000 and 1200 give -200, shown as
                // "Ultrapassou" in red; equal amounts give 0, shown as "Disponível" in green
                // because only a strictly larger purchase counts as over.
                _totalRestante = _totalLimite - _totalCompra;
                lblComprado.Text = "Comprado: " + _totalCompra.ToString("C");
                lblLimite.Text = "Limite: " + _totalLimite.ToString("C");
                if (_totalCompra > _totalLimite)
                {
                    lblDisponivel.Text = "Ultrapassou: " + _totalRestante.ToString("C");
                    lblDisponivel.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblDisponivel.Text = "Disponível: " + _totalRestante.ToString("C");
                    lblDisponivel.ForeColor = System.Drawing.Color.Green;
                }
            }
            catch { }
        }

        private void btSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes only the grid of the active tab and then tries to reselect the order that was
        /// current before.
        /// </summary>
        private void btAtualizar_Click(object sender, System.EventArgs e)
        {
            int intCodigoSelecionado = 0;
            // Remembers the current order code before the grid is rebuilt; with an empty grid it
            // stays 0, and the reselection is then skipped.
            if (GridPedidos.Rows.Count > 0) intCodigoSelecionado = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
            // Runs on every refresh, whichever tab is active, before any grid is rebuilt.
            new BrasaTec.AcessoADados.Produto().RemoverDuplicidadeDeSku();
            if (tabPedido.SelectedTab == tabSugestaoCompra)
            {
                // With "filter marked" unchecked, the marked-product filter is dropped so the
                // suggestion grid shows all products again.
                if (!chkFiltrarMarcados.Checked) _strCodProduto = "";
                CriarGridSugestao();
            }

            if (tabPedido.SelectedTab == tabPedidoCompra)
            {
                CriarGrid();
                CarregaLimiteCompra();
            }

            if (tabPedido.SelectedTab == tabSolicitarProdutos) CriarGridSolicitacaoProdutos();

            // Reselection always targets GridPedidos, even when another tab was refreshed.
            if (intCodigoSelecionado > 0) LocalizarPedido(intCodigoSelecionado);
        }

        /// <summary>
        /// Builds a string of the characters for which Char.IsNumber is true, for example "AB12-3"
        /// gives "123"; an empty or digit-free input gives "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string sNovoTexto = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    // Char.IsNumber also accepts non-ASCII numeric characters, which can then make
                    // a later int.Parse on the result throw.
                    if (Char.IsNumber(Texto, i))
                    {
                        sNovoTexto += Texto.Substring(i, 1);
                    }
                }
                return sNovoTexto;
            }
            catch
            {
                // A null input throws at Texto.Length and ends here, so callers get "" instead of
                // an exception.
                return "";
            }
        }

        #endregion
    }

}

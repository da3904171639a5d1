/*
 * Edits a financial title and its instalments for the action the caller sets. On the first
 * Activated the form fills the combos and the grid. Then, depending on the action, it loads the
 * title for a change, starts a grouping on the client with the grouped value, or just picks the
 * party type; Parte and CarregarTitulo fill the header and the Grid of instalments. Saving reads
 * back the header and every Grid row, where the OPERACAO cell marks an existing instalment
 * ("ALTERAR") apart from a new one. Title, instalments, grouping and log are written in one
 * transaction. Acao, AReceber, Codigo and, for a grouping, Cliente, Valor and DTTitulosAgrupados
 * must be set before the form is first activated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;

namespace BrasaTec
{
    /// <summary>
    /// The title editor: a new receivable or payable (Acao_AReceber, Acao_APagar), a title
    /// changed (Acao_Alterar, Codigo), or the receivables of a client grouped into a new title
    /// (Acao_AgruparTitulos, Cliente, Valor, DTTitulosAgrupados).
    /// </summary>
    public partial class GerarFinanceiro : Form
    {
        /// <summary>
        /// Selects between change, grouping and new, both in Activated and when saving.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        /// <summary>
        /// True for receivables. It picks the window title, the payment-form list and the default
        /// party type, and it is saved with a new title.
        /// </summary>
        private bool _AReceber;
        /// <summary>
        /// The title code. For a change the caller sets it; for a new title it receives the code
        /// Incluir returns, and it goes back to 0 if the save fails.
        /// </summary>
        private int _Codigo;
        private int _Cliente_Forncedor_Vendedor;
        private string _Tipo = "";
        private bool _FinanceiroSite;
        /// <summary>
        /// For a grouping: the client is loaded as the party, the value becomes the gross value,
        /// and after the title is written the rows go to AgruparTitulos. The row count also goes
        /// into the new title's description.
        /// </summary>
        private int _Cliente;
        private double _Valor;
        private DataTable _DTTitulosAgrupados;
        /// <summary>
        /// Set only after the first Activated completes. If that run throws, the flag stays false
        /// and the next activation repeats everything.
        /// </summary>
        private bool _EntrouNoActivated;
        /// <summary>
        /// The category saved with the title, both when changing and when including.
        /// </summary>
        private int _CodigNatureza;
        private double _dblTotalParcela;
        private Bitmap aberto, baixado;

        public GerarFinanceiro()
        {
            InitializeComponent();
        }

        public Util_Ambiente.Enu_AcaoForm Acao { get { return _EnuAcao; } set { _EnuAcao = value; } }
        public bool AReceber { get { return _AReceber; } set { _AReceber = value; } }
        public int Codigo { get { return _Codigo; } set { _Codigo = value; } }
        public int Cliente_Forncedor_Vendedor { get { return _Cliente_Forncedor_Vendedor; } set { _Cliente_Forncedor_Vendedor = value; } }
        public string Tipo { get { return _Tipo; } set { _Tipo = value; } }
        public bool FinanceiroSite { get { return _FinanceiroSite; } set { _FinanceiroSite = value; } }
        public int Cliente { get { return _Cliente; } set { _Cliente = value; } }
        public double Valor { get { return _Valor; } set { _Valor = value; } }
        public DataTable DTTitulosAgrupados { get { return _DTTitulosAgrupados; } set { _DTTitulosAgrupados = value; } }

        /// <summary>
        /// Once: the combos, then the party type; a changed title is loaded with its instalments,
        /// a grouping starts on the client with the grouped value.
        /// </summary>
        private void GerarFinanceiro_Activated(object sender, EventArgs e)
        {
            if (_EntrouNoActivated)
                return;
            try
            {
                Text = _AReceber ? "Contas a Receber" : "Contas a Pagar";
                new UtilForms().PreencherComboFormaPagamento_Novo(ref cmbFormaPagamento, _AReceber ? "VENDA" : "COMPRA");
                new UtilForms().PreencherComboCondicaoPagamento_Novo(ref cmbCondicaoPagamento);
                new UtilForms().PreencherComboBancos(ref cmbBanco);
                // New titles default to automatic due dates. CarregarTitulo switches to manual
                // because its instalments come from the database.
                cmbGerarVencimentos.Text = "Automático";
                CriarGrid();

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    CarregarTitulo();
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_AgruparTitulos)
                {
                    Parte("Cliente", _Cliente);
                    // A grouping is always on a client, so the type cannot be changed.
                    cmbTipo.Enabled = false;
                    txtValorBruto.Text = _Valor.ToString("C");
                    CalculaPercentual();
                }
                else
                    Parte(_AReceber ? "Cliente" : "Fornecedor", 0);
                CriarGridLog();
                _EntrouNoActivated = true;
            }
            catch (Exception ex)
            {
                // Any error is shown and the form stays open.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Chooses the party type and, given a code, loads the party.</summary>
        private void Parte(string pTipo, int pCodigo)
        {
            cmbTipo.Text = pTipo;
            // TipoTitulo runs for the type before any party is loaded; a code of 0 loads no party.
            TipoTitulo(pTipo);
            if (pCodigo > 0)
            {
                txtCliente.Text = pCodigo.ToString();
                CarregarCliente_Vendeor_Fornecedor();
            }
        }

        private void CarregarTitulo()
        {
            DataRow titulo = null;
            Financeiro financeiro = new Financeiro();
            financeiro.RetornarTituloPorCodigo(_Codigo, ref titulo);
            Parte(titulo["TipoPessoa"].ToString(), int.Parse(titulo["codigo_IN"].ToString()));
            // Prefixing "0" turns an empty or null category into 0 and leaves a number intact; for
            // example, "12" reads as "012", that is 12.
            if (int.Parse("0" + titulo["mof_natureza_IN"]) > 0)
                Retorna_Monta_NaturezaProdutoPorNatureza(int.Parse(titulo["mof_natureza_IN"].ToString()));
            dtEmissaoDocumento.Value = DateTime.Parse(titulo["mof_dataemissao_DT"].ToString());
            txtValorBruto.Text = double.Parse(titulo["mof_valor_DB"].ToString()).ToString("C");
            CalculaPercentual();
            cmbFormaPagamento.Value = titulo["mof_formapagamento_IN"];
            cmbCondicaoPagamento.Value = titulo["mof_condicaopagamento_IN"];
            cmbBanco.Value = titulo["mof_banco_IN"];
            // Manual, because the instalments shown next are the stored ones rather than
            // generated.
            cmbGerarVencimentos.Text = "Manual";

            DataTable parcelas = null;
            financeiro.RetornarParcelasPorTitulo(_Codigo, ref parcelas);
            // Each loaded instalment is marked "ALTERAR" in OPERACAO with its code in Codigo; the
            // save uses this to tell it apart from rows added later. The first cell is "1" for a
            // settled instalment, and a boleto code above 0 shows as SIM.
            foreach (DataRow p in parcelas.Rows)
                Grid.Rows.Add(Convert.ToBoolean(p["par_baixado_BT"]) ? "1" : "0", p["ban_nome_VC"], p["fop_descricao_VC"], p["con_descricao_VC"],
                    p["par_parcela_IN"], UtilGeral.FormatarData(DateTime.Parse(p["par_vencimento_DT"].ToString())), p["par_valor_DB"], 0, 0,
                    p["par_desconto_DB"], p["par_acrescimo_DB"], p["par_valorliquido_DB"], p["par_codigo_IN"], "", p["par_formapagamento_IN"],
                    p["par_condicaopagamento_IN"], "ALTERAR", Convert.ToInt32("0" + p["par_boletobancario_IN"]) > 0 ? "SIM" : "NÃO", p["par_banco_IN"]);
            CalcularPercentuaisGridParcelas();
            // Excluir is enabled only when the title has instalments.
            btExcluir.Enabled = Grid.Rows.Count > 0;
        }

        /// <summary>The title's history in the history tab.</summary>
        private void PreencherLog()
        {
            GridLog.Rows.Clear();
            // A title not yet saved has no history, so the grid is left empty.
            if (_Codigo == 0)
                return;
            DataTable dt = null;
            new Financeiro().RetornarLog(_Codigo, ref dt);
            foreach (DataRow r in dt.Rows)
                GridLog.Rows.Add(null, r["lof_descricao_VC"], r["lof_data_DT"], r["lof_usuario_VC"]);
        }

        /// <summary>Shows the category and the path down to it, as the category search does.</summary>
        private void Retorna_Monta_NaturezaProdutoPorNatureza(int pNatureza)
        {
            DataRow n0 = null, n1 = null, n2 = null, n3 = null;
            string caminho = "";
            new Natureza().Retorna_Monta_NaturezaPorNatureza(pNatureza, ref n0, ref n1, ref n2, ref n3, ref caminho);
            // With no top level nothing is shown; missing lower levels are passed on as 0.
            if (n0 == null)
                return;
            MontaCategoriasProdutoEmTXT(Nivel(n0), Nivel(n1), Nivel(n2), Nivel(n3));
        }

        private static int Nivel(DataRow pNatureza)
        {
            // A missing level reads as 0.
            return pNatureza == null ? 0 : int.Parse(pNatureza["nat_codigo_IN"].ToString());
        }

        private static double Numero(object pValor)
        {
            // Parses a cell or text that may carry "R$" or "%". Null or blank gives 0; for
            // example, "10%" gives 10.
            string texto = (pValor ?? "").ToString().Replace("R$", "").Replace("%", "").Trim();
            return texto == "" ? 0 : double.Parse(texto);
        }

        /// <summary>
        /// Saves the title and its instalments as the grid holds them: a new title (with the
        /// grouped instalments settled into it for a grouping) or the title changed.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (txtCliente.Text == "")
            {
                // The party code is required. The message names the type chosen, for example
                // "Informe o fornecedor do título.".
                MessageBox.Show("Informe o " + cmbTipo.Text.ToLower() + " do título.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (Grid.Rows.Count == 0)
            {
                MessageBox.Show("Informe as parcelas do título.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Grid values are recomputed before they are read, so the saved figures match what is
            // computed.
            CalcularPercentuaisGridParcelas();

            int parte = int.Parse(txtCliente.Text);
            // Only the code of the chosen type is sent. For example, type "Vendedor" with code 7
            // saves vendedor 7, and 0 for client and supplier.
            int cliente = cmbTipo.Text == "Cliente" ? parte : 0;
            int fornecedor = cmbTipo.Text == "Fornecedor" ? parte : 0;
            int vendedor = cmbTipo.Text == "Vendedor" ? parte : 0;
            // An empty combo is saved as 0.
            int banco = cmbBanco.Value == null ? 0 : int.Parse(cmbBanco.Value.ToString());
            int forma = cmbFormaPagamento.Value == null ? 0 : int.Parse(cmbFormaPagamento.Value.ToString());
            int condicao = cmbCondicaoPagamento.Value == null ? 0 : int.Parse(cmbCondicaoPagamento.Value.ToString());
            double valor = Numero(txtValorBruto.Text);
            string usuario = dllConexao.Ambiente.ObterInstancia().LoginUsuario;

            Financeiro financeiro = new Financeiro();
            try
            {
                // Title, instalments, grouping and log all go through this one Financeiro instance
                // and its transaction, so either all are written or none are.
                financeiro.IniciarTransacao();
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    financeiro.Alterar(_Codigo, cliente, fornecedor, vendedor, _CodigNatureza, banco, forma, condicao, dtEmissaoDocumento.Value, valor);
                    // Collects the codes of instalments still in the grid. ExcluirParcelasForaDe
                    // receives them with the title's code before any instalment row is written.
                    List<int> mantidas = new List<int>();
                    foreach (DataGridViewRow r in Grid.Rows)
                        if (r.Cells["OPERACAO"].Value.ToString() == "ALTERAR")
                            mantidas.Add(int.Parse(r.Cells["Codigo"].Value.ToString()));
                    financeiro.ExcluirParcelasForaDe(_Codigo, mantidas);
                }
                else
                    financeiro.Incluir("", valor, banco, forma, condicao, cliente, _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_AgruparTitulos
                        ? "Agrupamento de " + _DTTitulosAgrupados.Rows.Count + " parcela(s)" : "", _AReceber, fornecedor, 0, usuario,
                        dtEmissaoDocumento.Value, vendedor, "", "", ref _Codigo, 0, 0, 0, 0, dllConexao.Ambiente.ObterInstancia().Empresa, 0, 0, 0, 0, 0, 0,
                        _CodigNatureza, 0, "Manual", 0);

                foreach (DataGridViewRow r in Grid.Rows)
                {
                    DateTime vencimento = DateTime.Parse(r.Cells["Vencimento"].Value.ToString());
                    int parcela = int.Parse(r.Cells["Parc."].Value.ToString());
                    int bancoParcela = int.Parse(r.Cells["CodigoBanco"].Value.ToString());
                    int formaParcela = int.Parse(r.Cells["codigoformapagamento"].Value.ToString());
                    int condicaoParcela = int.Parse(r.Cells["codigocondicaopagamento"].Value.ToString());
                    // Rows loaded from the database are updated by their code; every other row is
                    // inserted under the title's code.
                    if (r.Cells["OPERACAO"].Value.ToString() == "ALTERAR")
                        financeiro.AlterarParcela(int.Parse(r.Cells["Codigo"].Value.ToString()), parcela, vencimento, Numero(r.Cells["Valor Bruto"].Value),
                            Numero(r.Cells["Acréscimo"].Value), Numero(r.Cells["Desconto"].Value), Numero(r.Cells["Valor Líquido"].Value),
                            bancoParcela, formaParcela, condicaoParcela);
                    else
                    {
                        int codigoParcela = 0;
                        financeiro.IncluirParcela(_Codigo, Numero(r.Cells["Valor Líquido"].Value), vencimento, parcela, 0, formaParcela, ref codigoParcela,
                            false, "", condicaoParcela, Numero(r.Cells["Valor Bruto"].Value), 0, Numero(r.Cells["Acréscimo"].Value),
                            Numero(r.Cells["Desconto"].Value), bancoParcela, 0);
                    }
                }

                // The grouped titles are handed over only after the new title and its instalments
                // exist inside the transaction.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_AgruparTitulos)
                    financeiro.AgruparTitulos(_Codigo, _DTTitulosAgrupados, usuario);
                financeiro.IncluirLog(_Codigo, _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar ? "Título alterado." : "Título incluído.");
                financeiro.ConfirmarTransacao();
            }
            catch (Exception ex)
            {
                // On failure everything is rolled back. A new title's code is reset to 0, so a
                // retry includes it again instead of pointing at a code that was never kept.
                financeiro.CancelarTransacao();
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    _Codigo = 0;
                MessageBox.Show("Não foi possível gravar o título: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("Título gravado com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The form closes only after a successful commit.
            Close();
        }
    }
}

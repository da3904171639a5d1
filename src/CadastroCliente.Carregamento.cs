/*
 * Fills the client form. Load sets the status bar, fills the lookup combos and builds the grids,
 * then either clears the fields or calls CarregarCliente. CarregarCliente reads the client row,
 * its addresses, its change log and its financial summary through _cliente. Small readers turn
 * database nulls into "", 0 or false. Purchases are loaded separately, filtered by the product
 * search and the period, and AdicionarCidade registers a city typed in the city combo. _EnuAcao
 * decides what is loaded and what is editable, while _intCodigo names the client throughout.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    public partial class CadastroCliente : Form
    {
        /// <summary>
        /// A fixed pt-BR culture makes amounts read "1.234,56" whatever the machine's culture is.
        /// </summary>
        private static readonly CultureInfo _Real = new CultureInfo("pt-BR");

        /// <summary>
        /// Ex.: 1234.5 gives "R$ 1.234,50".
        /// </summary>
        private static string Moeda(double pValor)
        {
            return "R$ " + pValor.ToString("N2", _Real);
        }

        /// <summary>
        /// Fills the combos and grids; a new client starts from LimparCampos, any other Acao loads
        /// the client of Codigo, and only Novo and Alterar leave the fields editable.
        /// </summary>
        private void CadastroCliente_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

            _UtilForm.PreencherComboUF(ref cmbUF, false);
            _UtilForm.PreencherComboNativoPais(ref cmbPais, false);
            _UtilForm.PreencherComboCidade(ref cmbCidade, 0);
            _UtilForm.PreencherComboVendedor(ref cmbVendedor);
            _UtilForm.PreencherComboPraca(ref cmbPraca);
            _UtilForm.PreencherComboTabelaPreco(ref cmbTabPreco);
            _UtilForm.PreencherComboFormaPagamento(ref cmbFormaDePagamento);
            // CarregarProdutosComprados compares the chosen text with "Código Produto" exactly, so
            // these labels must stay as written.
            cmbBucarPor.Items.AddRange(new object[] { "Referência", "Ean", "Ref. Sku", "Código Produto", "Código SKU" });
            cmbBucarPor.Value = "Referência";
            // The purchases period starts one month back and ends today.
            dtDaVenda.Value = DateTime.Today.AddMonths(-1);
            dtAteVenda.Value = DateTime.Today;

            CriarGridEndereco();
            CriarGrid();

            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
            {
                LimparCampos();
                // A new client gets the first price table, when the list has any.
                if (cmbTabPreco.Items.Count > 0) cmbTabPreco.SelectedIndex = 0;
            }
            else
            {
                CarregarCliente();
            }
            HabilitaCampos(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar);
            // The code box stays disabled in every mode, Novo included.
            txtCodigo.Enabled = false;
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir) btSalvar.Text = "Excluir";
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) btSalvar.Enabled = false;
        }

        private void CadastroCliente_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus; the flag limits the focus move to
            // the first activation.
            if (_EntrouNoActivated) return;
            _EntrouNoActivated = true;
            if (txtNomeDoCliente.Enabled) txtNomeDoCliente.Focus();
        }

        /// <summary>The address grid's columns, in the order AdicionarEnderecoGrid adds them.</summary>
        private void CriarGridEndereco()
        {
            // Clearing first lets the grid be rebuilt without doubling its columns.
            GridEndereco.Columns.Clear();
            GridEndereco.Columns.Add("Item", "Item");
            GridEndereco.Columns.Add("Logradouro", "Logradouro");
            GridEndereco.Columns.Add("Nº", "Nº");
            GridEndereco.Columns.Add("Complemento", "Complemento");
            GridEndereco.Columns.Add("Bairro", "Bairro");
            GridEndereco.Columns.Add("UF", "UF");
            GridEndereco.Columns.Add("Cidade", "Cidade");
            GridEndereco.Columns.Add("CEP", "CEP");
            GridEndereco.Columns.Add("Pais", "País");
            GridEndereco.Columns.Add("CodigoEndereco", "Código");
            GridEndereco.Columns.Add("CodigoCidade", "CodigoCidade");
            GridEndereco.Columns.Add("CodigoUF", "CodigoUF");
            GridEndereco.Columns.Add("Alterado", "Alterado");
            // Item and the code columns are hidden working data. For each loaded row,
            // CarregarCliente writes 0 to Item, the stored city and UF codes, and "0" to Alterado.
            GridEndereco.Columns["Item"].Visible = false;
            GridEndereco.Columns["CodigoCidade"].Visible = false;
            GridEndereco.Columns["CodigoUF"].Visible = false;
            GridEndereco.Columns["Alterado"].Visible = false;
            GridEndereco.Columns["Logradouro"].Width = 250;
        }

        /// <summary>Empties the purchases grid (the columns come with the data).</summary>
        private void CriarGrid()
        {
            // The DataSource is dropped before rows and columns are cleared, since a bound
            // DataGridView does not allow its rows to be cleared directly.
            GridProdutosComprados.DataSource = null;
            GridProdutosComprados.Rows.Clear();
            GridProdutosComprados.Columns.Clear();
        }

        /// <summary>Puts the client of _intCodigo, its addresses, log and balances on the form.</summary>
        private void CarregarCliente()
        {
            DataRow dr = null;
            _cliente.RetornaroClientePorCodigo(_intCodigo, ref dr);
            // The form stays open with the fields as Load left them.
            if (dr == null)
            {
                MessageBox.Show("Cliente não encontrado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Type "1" is shown as Física and takes the CPF column. Any other value is Jurídica
            // and takes the CNPJ.
            bool fisica = Texto(dr, "cli_tipopessoa_IN") == "1";
            txtCodigo.Text = Texto(dr, "cli_codigo_IN");
            txtNomeDoCliente.Text = Texto(dr, "cli_nome_VC");
            txtRazaoSocialCliente.Text = Texto(dr, "cli_razao_VC");
            cmbTipoPessoa.Text = fisica ? "Física" : "Jurídica";
            txtCNPJ_CPF.Text = fisica ? Texto(dr, "cli_cpf_VC") : Texto(dr, "cli_cnpj_VC");
            txtDDD.Text = Texto(dr, "cli_ddd_IN");
            txtTelefone.Text = Texto(dr, "cli_telefone_VC");
            txtCelular.Text = Texto(dr, "cli_celular_VC");
            txtInscricaoEstadual.Text = Texto(dr, "cli_IE_VC");
            txtSuframa.Text = Texto(dr, "cli_suframa_VC");
            txtRG.Text = Texto(dr, "cli_rg_VC");
            txtCRO.Text = Texto(dr, "cli_CRO_VC");
            txtEmail.Text = Texto(dr, "cli_email_VC");
            txtSite.Text = Texto(dr, "cli_site_VC");
            txtContato.Text = Texto(dr, "cli_contato_VC");
            txtReferenciaComercial.Text = Texto(dr, "cli_referenciacomercial_VC");
            txtObservacao.Text = Texto(dr, "cli_observacao_VC");
            txtSenha.Text = Texto(dr, "cli_senha_VC");
            // Ex.: 12.5 gives "12,50 %".
            txtPercentualDesconto.Text = Numero(dr, "cli_percentualdesconto_DB").ToString("N2", _Real) + " %";
            txtLimiteCredito.Text = Moeda(Numero(dr, "cli_limitecredito_DB"));
            txtValorCredito.Text = Moeda(Numero(dr, "cli_credito_DB"));
            chkRepresentante.Checked = Marcado(dr, "cli_representante_BT");
            chkVendaBalcao.Checked = Marcado(dr, "cli_ehvendabalcao_BT");
            chkBloqueado.Checked = Marcado(dr, "cli_bloqueado_BT");
            chkSomentePagamentoAvisa.Checked = Marcado(dr, "cli_somentepagamentoavista_BT");
            chkEhFactoring.Checked = Marcado(dr, "cli_ehfactoring_BT");
            chkEhContribuinteICMS.Checked = Marcado(dr, "cli_ehcontribuinteicms_BT");
            chkEhConsumidorFinal.Checked = Marcado(dr, "cli_ehconsumidorfinal_BT");
            chkAtivo.Checked = Marcado(dr, "cli_ativo_BT");
            chkAniversario.Checked = Marcado(dr, "cli_trataraniversario_BT");
            // A null birthday leaves the picker on its current value.
            if (dr["cli_dataaniversario_DT"] != DBNull.Value) DtAniversario.Value = (DateTime)dr["cli_dataaniversario_DT"];
            lblExcluido.Visible = Marcado(dr, "cli_excluido_BT");
            // A stored code of "0" means none, so the combo is cleared with null instead of being
            // searched for 0.
            cmbPraca.Value = Texto(dr, "cli_praca_IN") == "0" ? null : Texto(dr, "cli_praca_IN");
            cmbVendedor.Value = Texto(dr, "cli_vendedor_IN") == "0" ? null : Texto(dr, "cli_vendedor_IN");
            cmbFormaDePagamento.Value = Texto(dr, "cli_formapagamento_IN") == "0" ? null : Texto(dr, "cli_formapagamento_IN");
            cmbTabPreco.SelectedValue = (int)Numero(dr, "cli_tabelapreco_IN");
            // A price table code that is not in the list falls back to the first entry.
            if (cmbTabPreco.SelectedIndex < 0 && cmbTabPreco.Items.Count > 0) cmbTabPreco.SelectedIndex = 0;
            _CodigNatureza = (int)Numero(dr, "cli_natureza_IN");
            txtDescricaoCategoria.Text = Texto(dr, "cli_descricaonatureza_VC");

            DataTable dtEnd = new DataTable();
            _cliente.RetornarEnderecosPorCliente(_intCodigo, ref dtEnd);
            GridEndereco.Rows.Clear();
            // Rows follow CriarGridEndereco's column order, with Item 0 and Alterado "0" for every
            // address read.
            foreach (DataRow r in dtEnd.Rows)
                GridEndereco.Rows.Add(new object[] { 0, r["end_logradouro_VC"].ToString(), r["end_numero_VC"].ToString(), r["end_complemento_VC"].ToString(),
                    r["end_bairro_VC"].ToString(), r["uf_abreviatura_CH"].ToString(), r["end_cidade_VC"].ToString(), r["end_cep_VC"].ToString(),
                    r["end_pais_VC"].ToString(), r["end_codigo_IN"].ToString(), r["end_cidade_IN"].ToString(), r["end_uf_IN"].ToString(), "0" });

            DataTable dtLog = new DataTable();
            _cliente.RetornarLogCliente(_intCodigo, ref dtLog);
            GridLog.DataSource = dtLog;

            DataRow rwFin = null;
            _cliente.RetornarResumoFinanceiro(_intCodigo, ref rwFin);
            // With no summary row both totals are 0, since Numero accepts a null row.
            double aberto = Numero(rwFin, "emaberto"), pago = Numero(rwFin, "pago");
            txtTotalEmAberto.Text = Moeda(aberto);
            txtChequesEmAberto.Text = Moeda(0);
            txtTotalDevedor.Text = Moeda(aberto);
            txtTotalbaixado.Text = Moeda(pago);
            txtChequesCompensados.Text = Moeda(0);
            txtTotalRecebido.Text = Moeda(pago);
            // The last sale is shown as day/month/year, or left empty when there is none.
            txtDataUltimaVenda.Text = rwFin == null || rwFin["ultimavenda"] == DBNull.Value ? "" : Convert.ToDateTime(rwFin["ultimavenda"]).ToString("dd/MM/yyyy");

            CarregarFotoCliente();
        }

        private static string Texto(DataRow pDR, string pCampo)
        {
            // Unlike Numero, this reader needs a row that is not null.
            return pDR[pCampo] == DBNull.Value ? "" : pDR[pCampo].ToString();
        }

        private static double Numero(DataRow pDR, string pCampo)
        {
            // Also read on the financial summary row, which may be null. A null row and a null
            // value both give 0.
            return pDR == null || pDR[pCampo] == DBNull.Value ? 0 : Convert.ToDouble(pDR[pCampo]);
        }

        private static bool Marcado(DataRow pDR, string pCampo)
        {
            // A null flag reads as unchecked.
            return pDR[pCampo] != DBNull.Value && Convert.ToBoolean(pDR[pCampo]);
        }

        /// <summary>
        /// What the client bought (orders and counter sales), filtered by the product chosen or
        /// searched and, when "Período" is checked, by the sale date.
        /// </summary>
        private void CarregarProdutosComprados()
        {
            int produto = _CodigoProduto;
            // A product picked elsewhere (_CodigoProduto) wins. Otherwise the typed search is
            // used: the digits of the text in "Código Produto" mode, or the code kept in
            // txtBuscarPor.Tag in the other modes. A failed TryParse leaves produto at 0.
            if (produto == 0 && txtBuscarPor.Text != "")
            {
                if (cmbBucarPor.Text == "Código Produto") int.TryParse(RetornaSomenteNumeros(txtBuscarPor.Text), out produto);
                else if (txtBuscarPor.Tag != null) int.TryParse(txtBuscarPor.Tag.ToString(), out produto);
            }

            DataTable dt = new DataTable();
            _cliente.RetornarProdutosComprados(_intCodigo, produto, chkVenda.Checked, dtDaVenda.Value, dtAteVenda.Value, ref dt);
            GridProdutosComprados.DataSource = dt;
            // The returned table must have TIPO and Produto columns, or these lookups throw. TIPO
            // is kept out of sight.
            GridProdutosComprados.Columns["TIPO"].Visible = false;
            GridProdutosComprados.Columns["Produto"].Width = 250;
        }

        /// <summary>The digits of the text ("12 - Camisa" gives "12").</summary>
        private string RetornaSomenteNumeros(string pTexto)
        {
            // A null text gives "".
            return Regex.Replace(pTexto ?? "", "[^0-9]", "");
        }

        /// <summary>
        /// Registers the city typed in cmbCidade under the UF chosen, then selects it in the
        /// refilled city list.
        /// </summary>
        private void AdicionarCidade()
        {
            int uf = new UF().RetornaCodigoUFPorReferencia(cmbUF.Text);
            // A code of 0 means the UF text matched no UF.
            if (uf == 0 || cmbCidade.Text.Trim() == "")
            {
                MessageBox.Show("Informe a UF e o nome da cidade.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Apostrophes are removed from the name before it is stored.
            string nome = cmbCidade.Text.Trim().Replace("'", "");
            int codigo = 0;
            new Cidade().Incluir(nome, "", uf, 1, nome, ref codigo);
            // The combo is refilled with the cities of that UF, so the new code is in the list
            // before it is selected.
            _UtilForm.PreencherComboCidade(ref cmbCidade, uf);
            cmbCidade.Value = codigo;
            _CodigoCidade = codigo;
        }
    }
}

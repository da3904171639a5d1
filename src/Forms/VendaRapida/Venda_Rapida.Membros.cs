/*
 * Part of the counter-sale form that loads its settings and combos, builds product rows and
 * totals, and books the finance, lots, NFC-e cancellation and SAT coupon for the current sale.
 * Load reads parameter flags into fields that other members check later, such as
 * _AlteraPrecoSomenteParaCima in both the item entry and the totals. Items live as rows of
 * GridProdutos, and the totals, finance and lot steps read those rows back by column name. Money
 * is kept as currency text in the boxes and cells and is read back through Valor. The sale number
 * _pCodigoVenda and the electronic key _strChaveEletronicaNFCe are shared by the finance, cancel
 * and SAT steps.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>The members of the sale screen that its other parts call: load and settings, items, totals, finance, till, lots, NFC-e cancel and SAT.</summary>
    public partial class Venda_Rapida : Form
    {
        /// <summary>SAT monitor folders (the monitor program answers in Retorno); "Cancela" and "cancela" name one folder on Windows.</summary>
        private const string PastaSAT = @"C:\Program Files (x86)\ManagerNeverStop\monitora\";

        private void Venda_Rapida_Load(object sender, EventArgs e)
        {
            // The user and version labels are filled first because GerarFinanceiro later takes the
            // user from tooUsuario.Text.
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // Each flag is true only when its parameter's value is exactly "1", so any other
            // value, including an empty one, leaves it off.
            _UtilizaSAT = _global.RetornarValorPorCodigo(1041) == "1";
            _UtilizaPreVenda = _global.RetornarValorPorCodigo(1042) == "1";
            _blnPodeAlterarPreco = _global.RetornarValorPorCodigo(1043) == "1";
            _VendaSomenteComEstoque = _global.RetornarValorPorCodigo(1044) == "1";
            _AlteraPrecoSomenteParaCima = _global.RetornarValorPorCodigo(6000) == "1";
            _blnQtdIgualANumeroSerie = _global.RetornarValorPorCodigo(4000) == "1";
            _blnUtilizaPrecoViaFormaPagamento = _global.RetornarValorPorCodigo(3050) == "1";
            _blnUtilizaTabelaDePreco = _global.RetornarValorPorCodigo(8) == "1";
            _UtilizaTabelaDePreco = _blnUtilizaTabelaDePreco;
            _GerarTituloCartaoCreditoDebito = _global.RetornarValorPorCodigo(9222) == "1";

            // The visibility of these controls follows the flags just read, so this step has to
            // come after them.
            grpPrecoPorFormaPagamento.Visible = _blnUtilizaPrecoViaFormaPagamento;
            btBuscarProdutos.Visible = true;
            lblTabPreco.Visible = cmbTabelaPreco.Visible = _blnUtilizaTabelaDePreco;
            lblNFCe_SAT.Text = _UtilizaSAT ? "CF-e" : "NFC-e";

            DataTable tabelas = new DataTable();
            // The first two rows share the code 0, so picking "Selecione..." or "Preço do
            // Cadastro" gives the same value; the real tables follow.
            new ConexaoDB.Conexao().ExecutarQuery("SELECT 0 AS tpr_codigo_IN, 'Selecione...' AS tpr_descricao_VC UNION ALL SELECT 0, 'Preço do Cadastro' " +
                "UNION ALL SELECT tpr_codigo_IN, tpr_descricao_VC FROM tabelapreco", ref tabelas);
            cmbTabelaPreco.ValueMember = "tpr_codigo_IN";
            cmbTabelaPreco.DisplayMember = "tpr_descricao_VC";
            cmbTabelaPreco.DataSource = tabelas;

            UtilForms util = new UtilForms();
            util.PreencherComboCaixaNovo(ref cmbCaixa);
            util.PreencherComboVendedor(ref cmbVendedor);
            util.PreencherComboArmazemNovo(ref cmbArmazemNovo);
            util.PreencherComboFormaPagamento(ref cmbFormaPagamento_PRECO);
            // The till is set only after PreencherComboCaixaNovo has filled the combo, so the
            // value can match one of its items.
            cmbCaixa.Value = _global.RetornarValorPorCodigo(1009);

            CriarGridProduto();
            CriarDTRegistro();
            Cria_DT_Produto();
            CarregarLogoEmpresa();
            SemImagem();
            // This runs after the till combo gets its value, because DefinirStatusCaixa reads that
            // value.
            DefinirStatusCaixa();
            HabilitaCampos(false);
            // All action buttons start disabled; loading a sale or starting a new one below
            // decides what comes next.
            btSalvar.Enabled = btAlterar.Enabled = btExcluir.Enabled = btEstornar.Enabled = btImprimir.Enabled = btAbandonar.Enabled = false;

            // An existing sale number loads that sale, and it also enters edit mode when the
            // action is Acao_GravarVenda; with no sale, only Acao_Novo starts a blank one.
            if (_pCodigoVenda > 0)
            {
                CarregarVendaBalcao();
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda) btAlterar_Click(sender, e);
            }
            else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                btNovo_Click(sender, e);
            // The flag is set last, so it only turns true once the whole load has run.
            _EntrouNoActivated = true;
        }

        /// <summary>The till's state beside its combo.</summary>
        private void DefinirStatusCaixa()
        {
            int caixa;
            // An empty or non-numeric till value counts as closed, and the && stops before
            // CaixaAberto runs, so no lookup is made for it.
            bool aberto = cmbCaixa.Value != null && int.TryParse(cmbCaixa.Value.ToString(), out caixa) && new AberturaFechamentoCaixa().CaixaAberto(caixa);
            lblStatusCaixa.Text = aberto ? "CAIXA ABERTO" : "CAIXA FECHADO";
            lblStatusCaixa.ForeColor = aberto ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            btFluxoCaixa.Enabled = true;
        }

        /// <summary>Focus goes to the first of client, seller and product that is still empty.</summary>
        private void VerificaPrioridadeFoco()
        {
            // The client counts as chosen by its Tag, not by its text, so typed text with no Tag
            // still gets the focus.
            if (txtBuscarCliente.Tag == null || txtBuscarCliente.Tag.ToString() == "") txtBuscarCliente.Focus();
            else if (txtVendedor.Text == "") txtVendedor.Focus();
            else txtReferencia.Focus();
        }

        private void txtBuscarCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key.
            if (e.KeyChar == (char)13) CarregaBuscaCliente();
        }

        private void txtBuscarProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) CarregaBuscaProduto();
        }

        private void GridBuscaCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the client results moves on to the next empty field, not straight to the
            // product.
            if (e.KeyCode == Keys.Return) VerificaPrioridadeFoco();
        }

        private static double Valor(object pTexto)
        {
            // The currency markers are stripped before parsing, so a text like "R$ 10" reads as
            // 10, and a blank or null input reads as 0 and doesn't throw.
            string texto = Convert.ToString(pTexto).Replace("R$", "").Replace("R", "").Replace("$", "").Trim();
            // double.Parse uses the current culture, the same one ToString("C") uses to write
            // these values.
            return texto == "" ? 0 : double.Parse(texto);
        }

        /// <summary>
        /// Adds the product on entry with its colour, size, quantity and price; a product that
        /// controls registration numbers goes one unit a row, the number read by the reference box
        /// on its first row.
        /// </summary>
        private void IncluirProdutoPedido()
        {
            if (_pCodigoProduto == 0)
            {
                MessageBox.Show("Informe o produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtReferencia.Focus();
                return;
            }
            int cor, tamanho;
            // A null, non-numeric or zero colour or size is refused before the SKU lookup, because
            // that lookup needs both values.
            if (cmbCor.Value == null || cmbTam.Value == null || !int.TryParse(cmbCor.Value.ToString(), out cor) || !int.TryParse(cmbTam.Value.ToString(), out tamanho) || cor == 0 || tamanho == 0)
            {
                MessageBox.Show("Informe a cor e o tamanho.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            double quantidade = txtQtd.Text == "" ? 0 : double.Parse(txtQtd.Text);
            double preco = Valor(txtPrecoVenda.Text);
            if (quantidade <= 0 || preco <= 0)
            {
                MessageBox.Show("Informe a quantidade e o preço.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Txtprecovenda.Tag holds the loaded price; a lower price is put back to it and the
            // item is not added.
            if (_AlteraPrecoSomenteParaCima && preco < Valor(txtPrecoVenda.Tag))
            {
                MessageBox.Show("O preço de venda só pode ser alterado para cima.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPrecoVenda.Text = Valor(txtPrecoVenda.Tag).ToString("C");
                return;
            }
            // A pending registration number is checked against other saved sales first, then
            // against the rows already in this grid, so it can't be used twice.
            if (_strNumeroIMEI_Registro != "")
            {
                int venda;
                if (_VendaBalcao.NumeroDeSerieUtilizado(_strNumeroIMEI_Registro, _pCodigoVenda, 0, out venda))
                {
                    MessageBox.Show("Nº de série já foi utilizado na venda: " + venda, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach (DataGridViewRow linha in GridProdutos.Rows)
                    if (Convert.ToString(linha.Cells["Nº Série"].Value) == _strNumeroIMEI_Registro)
                    {
                        MessageBox.Show("Nº de Série já informado da venda.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
            }
            DataRow produto = null;
            _Produto.RetornaroProdutoPorCodigo_Basico(_pCodigoProduto, ref produto);
            // The product's own flag decides whether one row per unit is needed, whatever the
            // form's settings are.
            bool controla = produto["controlanumeroregistro"].ToString() == "1";
            int sku = new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(_pCodigoProduto, tamanho, cor);
            // A controlled product gets one row per unit, rounded up, so a quantity of 2.5 gives 3
            // rows with a quantity of 1 each; other products get a single row with the full
            // quantity.
            int linhas = controla ? (int)Math.Ceiling(quantidade) : 1;
            for (int i = 0; i < linhas; i++)
            {
                double qtd = controla ? 1 : quantidade;
                // The row number is the current count plus one, the number box is filled only on
                // the first row of a controlled product, and the last cell keeps the loaded price
                // for CalculaTotalProdutos to compare against.
                GridProdutos.Rows.Add(GridProdutos.Rows.Count + 1, produto["pro_referencia_CH"].ToString(), produto["pro_descricao_VC"].ToString(), cmbCor.Text, cmbTam.Text, "",
                    preco.ToString("C"), qtd, (preco * qtd).ToString("C"), cor.ToString(), tamanho.ToString(), _pCodigoProduto.ToString(), _strArquivoImagem, _pNCM, sku.ToString(),
                    i == 0 && controla ? _strNumeroIMEI_Registro : "", controla ? "1" : "0", Valor(txtPrecoVenda.Tag).ToString("C"));
            }
            // The number is cleared so the next product can't take it over by mistake.
            _strNumeroIMEI_Registro = "";
            CalcularTotalPago();
            LimparCamposProduto();
        }

        /// <summary>
        /// Each item's total is its price times its quantity (a price below the loaded one goes
        /// back to it when prices may only go up); then the products' total and the units.
        /// </summary>
        private void CalculaTotalProdutos()
        {
            double total = 0, unidades = 0;
            foreach (DataGridViewRow linha in GridProdutos.Rows)
            {
                double preco = Valor(linha.Cells["Preço"].Value);
                // The PrecoOld cell keeps the price as it was loaded, so a price lowered in the
                // grid goes back to that value here.
                if (_AlteraPrecoSomenteParaCima && preco < Valor(linha.Cells["PrecoOld"].Value))
                {
                    preco = Valor(linha.Cells["PrecoOld"].Value);
                    linha.Cells["Preço"].Value = preco.ToString("C");
                }
                double quantidade = Valor(linha.Cells["Qtd."].Value);
                // Each item is rounded to cents before it is added, so the total matches the item
                // cells; a price of 3.333 times 3 gives 9.999, which rounds to 10.00.
                linha.Cells["Total Item"].Value = Math.Round(preco * quantidade, 2).ToString("C");
                total += Math.Round(preco * quantidade, 2);
                unidades += quantidade;
            }
            txtTotalProdutos.Text = total.ToString("C");
            txtSomatorioItens.Text = unidades.ToString();
        }

        /// <summary>
        /// The sale's finance: one receivable title of the client for what is paid at the counter
        /// (cash less change, paid now; cheque due now), the card part as titles of the card
        /// operators (parameter 9222), and the client's credit used.
        /// </summary>
        private bool GerarFinanceiro()
        {
            try
            {
                // A quote creates no finance at all, yet it still counts as a success.
                if (chkOrcamento.Checked) return true;
                string usuario = tooUsuario.Text;
                int caixa = int.Parse(cmbCaixa.Value.ToString());
                int cliente = int.Parse(txtBuscarCliente.Tag.ToString());
                // Cash is booked net of change, so 100 paid with 20 change books 80.
                double dinheiro = Math.Round(Valor(txtValorDinheiro.Text) - Valor(txtValorTroco.Text), 2);
                double cheque = Valor(txtValorCheque.Text);
                double credito = Valor(txtValorCredito.Text);
                int titulo = 0, parcela = 0, numero = 1;
                // Cash and cheque share a single client title for their sum; each then gets its
                // own installment numbered in order, so cash is 1 and cheque 2, or cheque is 1
                // when there is no cash.
                if (dinheiro + cheque > 0)
                {
                    FormaDePagamento formas = new FormaDePagamento();
                    AcessoADados.Financeiro financeiro = new AcessoADados.Financeiro();
                    financeiro.Incluir("VED: " + _pCodigoVenda, dinheiro + cheque, caixa, formas.RetornaOuIncluiFormaPagamentoPorDescricao("Dinheiro"), 1, cliente,
                        "Venda Balcão: " + _pCodigoVenda, true, 0, 0, usuario, dtDataVenda.Value, int.Parse(txtVendedor.Text), "", "", ref titulo, 0, 0, _pCodigoVenda,
                        0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
                    if (dinheiro > 0)
                    {
                        financeiro.IncluirParcela(titulo, dinheiro, DateTime.Now, numero++, 0, formas.RetornaOuIncluiFormaPagamentoPorDescricao("Dinheiro"), ref parcela, false, "", 1, dinheiro, 0, 0, 0, 0, 0);
                        // The cash installment is paid off right away, while the cheque
                        // installment is left open.
                        financeiro.BaixarParcela(parcela, usuario);
                    }
                    if (cheque > 0)
                        financeiro.IncluirParcela(titulo, cheque, DateTime.Now, numero++, 0, formas.RetornaOuIncluiFormaPagamentoPorDescricao("Cheque"), ref parcela, true, "", 1, cheque, 0, 0, 0, 0, 0);
                }
                // The card titles receive the counter title and the last installment, which are
                // still 0 when there was no cash or cheque; if they fail, the whole method returns
                // false.
                if (Valor(txtValorCartao.Text) > 0 && _GerarTituloCartaoCreditoDebito && !CriarParcelasParaAdministradora(titulo, parcela)) return false;
                // Credit used is booked through Credito as its own entry and doesn't go into the
                // counter title.
                if (credito > 0)
                    new Credito().Incluir(credito, cliente, "Venda Balcão: " + _pCodigoVenda, usuario, false);
                return true;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>The lots of the sold items whose SKUs have lots (InformarLoteSaida for a counter sale).</summary>
        private void InformarLotes()
        {
            // No lots are asked for before the sale has a number, or for a quote.
            if (_pCodigoVenda == 0 || chkOrcamento.Checked) return;
            DataTable dt = new DataTable();
            // The column names are the ones handed to InformarLoteSaida through DTProdutosLote.
            foreach (string coluna in new[] { "CodProduto", "sku", "NomeProduto", "Qtd" }) dt.Columns.Add(coluna);
            LoteProduto lotes = new LoteProduto();
            // Only rows whose SKU has lots go into the table; the name shown joins the
            // description, colour and size.
            foreach (DataGridViewRow linha in GridProdutos.Rows)
                if (lotes.ExisteLotePorSku(Convert.ToInt32(linha.Cells["Sku"].Value)))
                    dt.Rows.Add(linha.Cells["codigoproduto"].Value, linha.Cells["Sku"].Value, linha.Cells["Descrição Produto"].Value + " " + linha.Cells["Cor"].Value + " " +
                        linha.Cells["Tam."].Value, linha.Cells["Qtd."].Value);
            // When no item uses lots, no dialog opens.
            if (dt.Rows.Count == 0) return;
            Pedido.InformarLoteSaida frm = new Pedido.InformarLoteSaida();
            frm.DTProdutosLote = dt;
            frm.CodigoPedido = _pCodigoVenda;
            frm.EhVendaBalcao = true;
            frm.ShowDialog();
        }

        /// <summary>Cancels the sale's NFC-e at the tax service with the justification; false (after its message) when refused.</summary>
        private bool CancelarNFe(string pJustificativa)
        {
            // The cancel uses the key stored when the NFC-e was issued.
            spdManagerClientX.spdRetCancelamentoX retorno = NFCe.CancelarNFe(pJustificativa, _strChaveEletronicaNFCe);
            if (retorno.Status != spdManagerClientX.TStatus.Sucesso)
            {
                MessageBox.Show("Erro: " + retorno.NomeExcecao + ", " + retorno.Mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only a successful cancel updates the sale, saving the service's message with its
            // protocol number.
            _VendaBalcao.AtualizaVendaBalcaoRetornoNFCe(_pCodigoVenda, "Cancelada: " + retorno.Mensagem + " Protocolo: " + retorno.NumeroProtocolo, 0);
            return true;
        }

        /// <summary>The 4.0 layout is the one NFe_4_0.CriaArquivoNFCe writes, which EnviarNFCe sends.</summary>
        public void EnviarNFCe_4()
        {
            EnviarNFCe();
        }

        /// <summary>
        /// Hands the sale to the SAT monitor program as CFe_[sale].tx2 in its Envia folder and reads
        /// its answer (Envia\Retorno, "status,key,message"): the key and the CF-e number go to the sale.
        /// </summary>
        private void EnviarSAT_CFe()
        {
            try
            {
                // A coupon that already has a key is not sent again unless it was rejected.
                if (_strChaveEletronicaNFCe != "" && !_blnNFCeRejeitada)
                {
                    MessageBox.Show("O CF-e já foi emitido: " + _strChaveEletronicaNFCe, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                NFe_4_0 cfe = new NFe_4_0();
                cfe.NumeroNFCe = _pCodigoVenda;
                cfe.VendaBalcao = _pCodigoVenda;
                cfe.NaturezaNota = "Venda";
                cfe.DblValorDinheiro = Valor(txtValorDinheiro.Text);
                cfe.DblValorCheque = Valor(txtValorCheque.Text);
                cfe.DblValorCartaoCredito = Valor(txtValorCartao.Text);
                cfe.DblValorCredito = Valor(txtValorCredito.Text);
                cfe.DblValorTroco = Valor(txtValorTroco.Text);
                // CriaArquivoNFCe writes the file named by NFe_4_0.ArquivoNFCe, and that file is
                // copied for the monitor below.
                cfe.CriaArquivoNFCe();
                string retorno = PastaSAT + @"Envia\Retorno\CFe_" + _pCodigoVenda + ".tx2";
                // An older answer for the same sale is deleted first, so it can't be read as the
                // answer to this send.
                File.Delete(retorno);
                File.Copy(NFe_4_0.ArquivoNFCe, PastaSAT + @"Envia\CFe_" + _pCodigoVenda + ".tx2", true);
                // The wait polls 40 times at 250 ms each, about 10 seconds, and stops early once
                // the answer file appears.
                for (int i = 0; i < 40 && !File.Exists(retorno); i++) Thread.Sleep(250);
                if (!File.Exists(retorno))
                {
                    MessageBox.Show("O monitor do SAT não respondeu.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The number box is set to 0 before reading the answer, so a failed read doesn't
                // leave the old number showing.
                txtNFCe.Text = "0";
                CapturaInformacoesCFeGerado();
                txtInformacaoNFCe.Text = File.ReadAllText(retorno);
                // The CF-e number is taken from the six characters starting at index 31 of the key
                // and parsed as a number, so "000123" shows as 123; a key shorter than 37
                // characters shows 0.
                txtNFCe.Text = _strChaveEletronicaNFCe.Length >= 37 ? long.Parse(_strChaveEletronicaNFCe.Substring(31, 6)).ToString() : "0";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

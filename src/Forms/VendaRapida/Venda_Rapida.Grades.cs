/*
 * Part of the sales form: it turns the card-payment rows of a sale into receivable titles and
 * installments, and it resets, enables and lays out the form's fields and grids.
 * CriarParcelasParaAdministradora reads _DTParcelasCartao, which the card KeyPress handler either
 * sends to InformarDadosCartao or discards. It writes financial titles and installments and
 * records each card row against the sale in _pCodigoVenda. The payment text boxes share one key
 * filter that keeps a single decimal comma. The grid builders must run before the search methods
 * fill GridBuscaCliente or GridBuscaProduto, and each search method calls its builder first so
 * every search starts from empty columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinGrid;



namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        #region "Variaveis"
        /// <summary>
        /// For each card row it opens a financial title per administrator client, adds one
        /// installment net of the administrator's fee, and records the row on the sale. It returns
        /// true when nothing needed writing or all rows were written. On any exception it shows the
        /// message and returns false, and nothing here undoes the titles or installments already
        /// written for earlier rows.
        /// </summary>
        private bool CriarParcelasParaAdministradora(int intOrigemMovimentacaoFinanceira, int intParcelaOrigemMovimentacao)
        {
            try
            {
                // A quote writes no titles or installments but still counts as success for the
                // caller.
                if (chkOrcamento.Checked)
                {
                    return true;
                }

                // intCodigoTitulo is filled by reference when a title is created and is reused by
                // the following rows of the same client. intCodigoCliente holds the previous row's
                // client and starts at 0, so the first row opens a title unless its client code is
                // also 0.
                int intCodigoTitulo = 0;
                int NumeroDaParcela = 1;
                int intFormaDePagamento = 1;
                int intCodigoCliente = 0;

                string strNotaFiscal = "Venda Balcão: " + _pCodigoVenda;
                // The "R$" prefix is stripped because LimparCampos leaves "R$ 0,00" in this box.
                // The remaining comma-decimal text is parsed with the current culture. A zero card
                // amount skips the loop entirely.
                if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > 0)
                {

                    foreach (DataRow DTRowCartao in _DTParcelasCartao.Rows)
                    {
                        int intCodigoParcela = int.Parse(DTRowCartao["CODIGO"].ToString());

                        DateTime dtVencimento = new DateTime();
                        double dTaxa = 0.0;
                        string strBandeira = "";
                        double dValorFatura;

                        int intCondPagamento;
                        int intCodigoBandeira = 0;

                        double d_valor_bandeira = 0;
                        int intParcelas = int.Parse(DTRowCartao["QTDPARCELAS"].ToString());

                        // The returned value is used as a day count per parcel. If it returns 30
                        // and PARCELA is 2, the due date at 56 or 62 is today plus 60 days.
                        intCodigoBandeira = new AdministradoraFinanceira().RetornaViraEm(int.Parse(DTRowCartao["CODIGOBANDEIRA"].ToString()), int.Parse(DTRowCartao["PARCELA"].ToString()));

                        // Debit rows use condition 1 and set intParcelas to 0, so the fee lookup
                        // at 72 asks for the zero-parcel rate. The due-date formula is the same in
                        // both branches.
                        if (DTRowCartao["DEBITO"].ToString() == "1")
                        {
                            dtVencimento = DateTime.Now.AddDays(intCodigoBandeira * int.Parse(DTRowCartao["PARCELA"].ToString()));
                            intCondPagamento = 1;
                            intParcelas = 0;
                        }
                        else
                        {
                            dtVencimento = DateTime.Now.AddDays(intCodigoBandeira * int.Parse(DTRowCartao["PARCELA"].ToString()));
                            // Credit rows get a payment condition matching their QTDPARCELAS,
                            // created if it does not exist yet.
                            intCondPagamento = new CondicaoDePagamento().RetornaOuIncluiCondicaoPagamento(int.Parse(DTRowCartao["QTDPARCELAS"].ToString()));
                        }

                        strBandeira = new AdministradoraFinanceira().RetornaroaNomeAdministradorafinanceiraPorCodigo(int.Parse(DTRowCartao["CODIGOBANDEIRA"].ToString()));

                        int intCodigocliente = new AdministradoraFinanceira().RetornaroCodigoClienteAdministradoraFinanceira(int.Parse(DTRowCartao["CODIGOBANDEIRA"].ToString()), strBandeira);

                        // Every installment is written with the payment form described as
                        // "Depósito", looked up or created on each row.
                        intFormaDePagamento = new FormaDePagamento().RetornaOuIncluiFormaPagamentoPorDescricao("Depósito");

                        dTaxa = new AdministradoraFinanceira().RetornaTaxaAdministradoraFinanceira(int.Parse(DTRowCartao["CODIGOBANDEIRA"].ToString()), intParcelas);

                        // dTaxa is a percentage. At 3.5 on a VALOR of 200,00 the fee is 7,00 after
                        // rounding to two places, and the installment at 91 is 193,00.
                        dValorFatura = Math.Round(((dTaxa / 100) * double.Parse(DTRowCartao["VALOR"].ToString().Replace("R$", ""))), 2);

                        // The prefix is removed in pieces, so "R$" and any stray "R" or "$" left
                        // in the cell are all stripped before parsing.
                        d_valor_bandeira = double.Parse(DTRowCartao["VALORBANDEIRA"].ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));

                        // A title is opened only when the client differs from the previous row's.
                        // Rows A, A, B give title 1 with parcels 1 and 2, then title 2 with parcel
                        // 1. Rows A, B, A would open three titles, because only the previous row
                        // is compared.
                        if (intCodigocliente != intCodigoCliente)
                        {
                            NumeroDaParcela = 1;
                            // The title total is the row's VALORBANDEIRA, the cashier comes from
                            // cmbCaixa and the date from dtDataVenda. The new title code comes
                            // back through the ref argument and is used by
                            // AtualizarObservacaoTitulo and every IncluirParcela until the client
                            // changes.
                            new AcessoADados.Financeiro().Incluir(strBandeira + " VED: " + _pCodigoVenda.ToString(), d_valor_bandeira, int.Parse(cmbCaixa.Value.ToString()), intFormaDePagamento, 1, intCodigocliente, " Bandeira: " + strBandeira + " Venda: " + _pCodigoVenda.ToString() + " Taxa: " + dTaxa + "%", true, 0, 0, tooUsuario.Text, DateTime.Parse(dtDataVenda.Text), 0, "", "", ref intCodigoTitulo, 0, 0, _pCodigoVenda, 0, 1, 0, intOrigemMovimentacaoFinanceira, intParcelaOrigemMovimentacao, 0, 0, 0, 0, 0,"Manual",0);

                            // The observation keeps the card brand, parcel count, fee rate and the
                            // row's original VALOR. That value is formatted as currency in the
                            // current culture.
                            string strObs = DTRowCartao["BANDEIRA"].ToString() + " PARCELAS: " + int.Parse(DTRowCartao["QTDPARCELAS"].ToString()) + " Taxa: " + dTaxa + " % " + Environment.NewLine + "R$ Original: " + double.Parse(DTRowCartao["VALOR"].ToString().Replace("R$", "")).ToString("C");
                            new AcessoADados.Financeiro().AtualizarObservacaoTitulo(intCodigoTitulo, strObs);

                        }
                        // Remembered after the check, so the next row is compared against this
                        // one.
                        intCodigoCliente = intCodigocliente;
                        int intCodigoParcelaAux = 0;
                        bool blnOreacheque = false;

                        // Each installment stores the net amount (VALOR minus fee) together with
                        // the gross VALOR and the fee. NumeroDaParcela numbers the installments
                        // inside the current title.
                        new AcessoADados.Financeiro().IncluirParcela(intCodigoTitulo, double.Parse(DTRowCartao["VALOR"].ToString().Replace("R$", "")) - dValorFatura, dtVencimento, NumeroDaParcela, dTaxa, intFormaDePagamento, ref intCodigoParcelaAux, blnOreacheque, "", 1, double.Parse(DTRowCartao["VALOR"].ToString().Replace("R$", "")), dValorFatura, 0, 0, 0, 0);
                        // This records the card row on the sale. DEBITO "1" becomes true, and the
                        // whole card amount from txtValorCartao is repeated on every row.
                        _VendaBalcao.IncluirParcelasVendaBalcao(intCodigoParcela, _pCodigoVenda, int.Parse(DTRowCartao["CODIGOBANDEIRA"].ToString()), double.Parse(DTRowCartao["VALOR"].ToString().Replace("R$", "")), int.Parse(DTRowCartao["PARCELA"].ToString()), DTRowCartao["DEBITO"].ToString() == "1" ? true : false, double.Parse(txtValorCartao.Text.Replace("R$", "")), int.Parse(DTRowCartao["QTDPARCELAS"].ToString()), double.Parse(DTRowCartao["VALORBANDEIRA"].ToString().Replace("R$", "").Replace("R", "").Replace("$", "")));
                        // The counter restarts at 1 only when a new title is opened at 80.
                        NumeroDaParcela++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rows already processed stay written; the caller only sees false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        #endregion
        #region "Metodos"

        void cmbClientes_AfterDropDown(object sender, EventArgs e)
        {

        }

        

        void cmbClientes_Click(object sender, EventArgs e)
        {
          
        }

        void cmbClientes_RowSelected(object sender, RowSelectedEventArgs e)
        {

        }

        

        /// <summary>
        /// Clears the item-entry area for the next product. It zeroes the product code and NCM,
        /// sets the quantity back to 1 and the price back to zero (text and Tag), clears the
        /// search, reference, color, size and stock, and moves focus to the reference box where the
        /// next entry begins.
        /// </summary>
        void LimparCamposProduto()
        {

            _blnCodigoDeBarras = false;
            _pNCM = "";
            SemImagem();
            _strArquivoImagem = "";
            _pCodigoProduto = 0;
            txtQtd.Text = "1";
            txtPrecoVenda.Text = "R$ 0,00";
            txtPrecoVenda.Tag =  "0";
            txtBuscarProduto.Text = "";
            txtBuscarProduto.Tag = "";
            txtTotalItem.Text = "R$ 0,00";
            txtReferencia.Text = "";
            txtBuscarProduto.Tag = "";

            cmbCor.Text = "";
            cmbTam.Text = "";
            txtEstoque.Text = "0";
            txtReferencia.Focus();
        }
        /// <summary>
        /// Resets the whole sale for a new one. The discount release flags, the NFC-e number and
        /// key, the sale code, the credit code and the registration data all go back to empty or
        /// zero, and the item grid is emptied. Several boxes are assigned more than once, and the
        /// last assignment wins, so the payment boxes end as "R$ 0,00" as set from 209 on. An
        /// exception ends the reset at that point silently, leaving the later fields as they were.
        /// </summary>
        void LimparCampos()
        {
            try
            {
                // All discount levels are locked again, so a release granted for one sale does not
                // carry into the next.
                _blnDesconto_5_Liberado = false;
                _blnDesconto_10_Liberado = false;
                _blnDesconto_15_Liberado = false;
                _blnDesconto_20_Liberado = false;
                _blnDesconto_30_Liberado = false;
                _blnDesconto_40_Liberado = false;
                _blnDesconto_50_Liberado = false;
                _blnDesconto_100_Liberado = false;
                _intFormaDePagamento = 0;

                _intNumeroNFCe = 0;
                _strChaveEletronicaNFCe = "";
                txtInformacaoNFCe.Text = "";
                _pCodigoVenda = 0;
                txtNumeroVenda.Text = "";
                txtBuscarCliente.Tag = "";

                txtBuscarCliente.Text = "";
                txtPrecoVenda.Text = "R$ 0,00";
                txtPrecoVenda.Tag = "0";
                chkOrcamento.Checked = false;
                txtSomatorioItens.Text = "0";
                txtTotalVenda.Text = "R$ 0,00";
                
                txtTotalVenda.Text = "R$ 0,00";
                txtValorTroco.Text = "R$ 0,00";
                txtValorPago.Text = "R$ 0,00";

                txtSomatorioItens.Text = "0";
                txtValorPago.Text = "R$ 0,00";
                txtValorDinheiro.Text = "0,00";
                txtValorCheque.Text = "0,00";
                txtValorCartao.Text = "0,00";
                
                txtValorCredito.Text = "0,00";
                txtValorDesconto.Text = "0,00";
                txtValorAcrescimo.Text = "0,00";
                txtTotalVenda.Text = "R$ 0,00";

                txtRestaPagar.Text = "R$ 0,00";
                txtDescontoPerTotal.Text = "0%";
                txtSomatorioItens.Text = "0";
                txtTotalVenda.Text = "R$ 0,00";
                GridProdutos.Rows.Clear();
                // The status label shows pre-sale or sale mode, depending on _UtilizaPreVenda.
                lblStatus.Text = _UtilizaPreVenda ? "Pré-Venda" : "Venda";
                txtVolume.Text = "01";
                cmbTabelaPreco.Text = "Selecione...";

                txtInformacaoNFCe.Text = "";
                txtNFCe.Text = "0";
                txtTotalProdutos.Text = "R$ 0,00";
                _strChaveEletronicaNFCe = "";
                txtTotalVenda.Text = "R$ 0,00";
                txtSomatorioItens.Text = "0";
                txtObservacaoVenda.Text = "";

                txtRestaPagar.Text = "R$ 0,00";
                txtValorTroco.Text = "R$ 0,00";
                txtValorPago.Text = "R$ 0,00";
                txtValorCredito.Text = "R$ 0,00";
                txtValorCheque.Text = "R$ 0,00";
                txtValorDinheiro.Text = "R$ 0,00";
                txtValorCartao.Text = "R$ 0,00";
                txtValorAcrescimo.Text = "R$ 0,00";
                txtDescontoPerTotal.Text = "0%";
                txtValorDesconto.Text = "R$ 0,00";

                txtNumeroGuiche.Text = "";
                SemImagem();
                lblAniversariante.Visible = false;
                _CodigoCredito = 0;


                txtSomatorioItens.Text = "0";
                _strNumeroIMEI_Registro = "";
                _ControlaRegistro = false;
                CarregaURLSemImagem();

                cmbFormaPagamento_PRECO.Text = "";
            }
            catch
            {
            }

        }
        /// <summary>
        /// Turns the sale-entry controls on or off together, following blnHabilita. txtValorCredito
        /// is the exception and is disabled in both cases.
        /// </summary>
        void HabilitaCampos(bool blnHabilita)
        {
            btCadastrarVendedor.Enabled = blnHabilita;
            btExcluirItem.Enabled = blnHabilita;
            btAdiconar.Enabled = blnHabilita;
            chkOrcamento.Enabled = blnHabilita;
            txtBuscarCliente.Enabled = blnHabilita;

            txtPrecoVenda.Enabled = blnHabilita;
            txtObservacaoVenda.Enabled = blnHabilita;
            txtBuscarProduto.Enabled = blnHabilita;
            txtQtd.Enabled = blnHabilita;
            txtReferencia.Enabled = blnHabilita;
            txtPrecoVenda.Enabled = blnHabilita;
            cmbCor.Enabled = blnHabilita;
            cmbTam.Enabled = blnHabilita;
            txtVendedor.Enabled = blnHabilita;
            cmbVendedor.Enabled = blnHabilita;
            txtValorTroco.Enabled = blnHabilita;
            txtValorPago.Enabled = blnHabilita;
            txtValorPago.Enabled = blnHabilita;
            txtValorDinheiro.Enabled = blnHabilita;
            txtValorCheque.Enabled = blnHabilita;
            txtValorCredito.Enabled = false;
            
            txtValorCartao.Enabled = blnHabilita;
            txtValorAcrescimo.Enabled = blnHabilita;
            txtValorDesconto.Enabled = blnHabilita;

            txtRestaPagar.Enabled = blnHabilita;
            txtVolume.Enabled = blnHabilita;
            txtTotalProdutos.Enabled = blnHabilita;
            txtDescontoPerTotal.Enabled = blnHabilita;
            txtNumeroGuiche.Enabled = blnHabilita;

            btLancarCheque.Enabled = blnHabilita;
            btLancaDinheiro.Enabled = blnHabilita;
            btLancaCartao.Enabled = blnHabilita;


            txtSomatorioItens.Enabled = blnHabilita;

            btBuscarProdutos.Enabled = blnHabilita;

            cmbFormaPagamento_PRECO.Enabled = blnHabilita;
        }

        /// <summary>
        /// Only digits, comma, period, Enter (13) and Backspace (8) get through; any other key
        /// becomes char 0. A period is turned into a comma, so both keys give the decimal comma. A
        /// second separator is dropped once the text already contains a comma.
        /// </summary>
        private void txtValorDinheiro_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {

                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    if ((e.KeyChar != ',') && (e.KeyChar != '.') && (e.KeyChar != 13) && (e.KeyChar != 8))
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    if (!txtValorDinheiro.Text.Contains(','))
                    {
                        e.KeyChar = (Char)',';
                    }
                    else
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }

            }
            catch
            {
            }

        }
        /// <summary>
        /// Uses the same key filter as the cash box. Enter also checks the card amount against the
        /// sale total: a larger amount shows a message and discards the card-parcel table. A
        /// positive amount opens InformarDadosCartao to fill it, and zero discards it. A parse
        /// error or any other exception is swallowed, so Enter then does nothing visible.
        /// </summary>
        private void txtValorCartao_KeyPress(object sender, KeyPressEventArgs e)
        {



            try
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    if ((e.KeyChar != ',') && (e.KeyChar != '.') && (e.KeyChar != 13) && (e.KeyChar != 8))
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    if (!txtValorCartao.Text.Contains(','))
                    {
                        e.KeyChar = (Char)',';
                    }
                    else
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }
                if (e.KeyChar == '\r')
                {
                    if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > double.Parse(txtTotalVenda.Text.Replace("R$", "")))
                    {
                        MessageBox.Show("O valor em cartão não poderá ser maior que o valor da venda.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _DTParcelasCartao.Clear();
                        _DTParcelasCartao = null;
                        return;
                    }

                    if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > 0)
                        InformarDadosCartao();
                    else
                    {
                        _DTParcelasCartao.Clear();
                        _DTParcelasCartao = null;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same key filter as the cash box; Enter gets no extra handling here.
        /// </summary>
        private void txtValorCheque_KeyPress(object sender, KeyPressEventArgs e)
        {


            try
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                {
                    if ((e.KeyChar != ',') && (e.KeyChar != '.') && (e.KeyChar != 13) && (e.KeyChar != 8))
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }
                if ((e.KeyChar == '.') || (e.KeyChar == ','))
                {
                    if (!txtValorCheque.Text.Contains(','))
                    {
                        e.KeyChar = (Char)',';
                    }
                    else
                    {
                        e.KeyChar = (Char)0;
                        return;
                    }
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same key filter as the other payment boxes, but without a try block, so an
        /// exception here is not caught in this method.
        /// </summary>
        private void txtValorPago_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
            {
                if ((e.KeyChar != ',') && (e.KeyChar != '.') && (e.KeyChar != 13) && (e.KeyChar != 8))
                {
                    e.KeyChar = (Char)0;
                    return;
                }
            }
            if ((e.KeyChar == '.') || (e.KeyChar == ','))
            {
                if (!txtValorPago.Text.Contains(','))
                {
                    e.KeyChar = (Char)',';
                }
                else
                {
                    e.KeyChar = (Char)0;
                    return;
                }
            }
        }
        /// <summary>
        /// Every key, Backspace included, is replaced by char 0, so the change box cannot be edited
        /// from the keyboard.
        /// </summary>
        private void txtValorTroco_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (Char)0;
        }
        
        /// <summary>
        /// Rebuilds the item grid with 18 text columns. Later lines address columns both by index
        /// and by name, so names and positions must stay paired. Columns 9 to 12, 14, 16 and 17 are
        /// hidden and carry the color and size codes, product code, image, SKU, registration
        /// control and old price, and the unit column is hidden too. Users cannot add or delete
        /// rows directly.
        /// </summary>
        private void CriarGridProduto()
        {
            GridProdutos.Columns.Clear();
            GridProdutos.AllowUserToAddRows = false;
            GridProdutos.Columns.AddRange(new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn());


            GridProdutos.Columns[0].Name = "Item";
            GridProdutos.Columns[1].Name = "Ref.";
            GridProdutos.Columns[2].Name = "Descrição Produto";
            GridProdutos.Columns[3].Name = "Cor";
            GridProdutos.Columns[4].Name = "Tam.";
            GridProdutos.Columns[5].Name = "Und.";
            GridProdutos.Columns[6].Name = "Preço";
            GridProdutos.Columns[7].Name = "Qtd.";
            GridProdutos.Columns[8].Name = "Total Item";
            GridProdutos.Columns[9].Name = "CodigoCor";
            GridProdutos.Columns[10].Name = "CodigoTamanho";
            GridProdutos.Columns[11].Name = "codigoproduto";
            GridProdutos.Columns[12].Name = "imagem";
            GridProdutos.Columns[13].Name = "NCM";
            GridProdutos.Columns[14].Name = "SKU";
            GridProdutos.Columns[15].Name = "Nº Série";
            GridProdutos.Columns[16].Name = "controlanumeroregistro";
            GridProdutos.Columns[17].Name = "PrecoOld";
            GridProdutos.Columns[17].Visible = false;
            GridProdutos.Columns[16].Visible = false;
            GridProdutos.Columns[14].Visible = false;
            GridProdutos.Columns[5].Visible = false;
            GridProdutos.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutos.Columns["Preço"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridProdutos.Columns["Total Item"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridProdutos.Columns["NCM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The yellow background marks price, quantity and NCM even when the permission checks
            // below make price or quantity read-only.
            GridProdutos.Columns["Preço"].DefaultCellStyle.BackColor = Color.Yellow;
            GridProdutos.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Yellow;
            GridProdutos.Columns["NCM"].DefaultCellStyle.BackColor = Color.Yellow;
            GridProdutos.Columns[9].Visible = false;
            GridProdutos.Columns[10].Visible = false;
            GridProdutos.Columns[11].Visible = false;
            GridProdutos.Columns[12].Visible = false;
            GridProdutos.Columns[0].Width = 50;
            GridProdutos.Columns[1].Width = 80;
            GridProdutos.Columns[2].Width = 400;
            GridProdutos.Columns[3].Width = 80;
            GridProdutos.Columns[4].Width = 80;
            GridProdutos.Columns[5].Width = 100;
            GridProdutos.Columns[6].Width = 100;
            GridProdutos.Columns[7].Width = 100;
            GridProdutos.Columns[8].Width = 100;

            GridProdutos.Columns[13].Width = 100;
            GridProdutos.Columns[15].Width = 120;
            GridProdutos.Columns[0].ReadOnly = true;
            GridProdutos.Columns[1].ReadOnly = true;
            GridProdutos.Columns[2].ReadOnly = true;
            GridProdutos.Columns[3].ReadOnly = true;
            GridProdutos.Columns[4].ReadOnly = true;
            GridProdutos.Columns[5].ReadOnly = true;
            GridProdutos.Columns["controlanumeroregistro"].ReadOnly = true;

           
            // When _AlteraPrecoSomenteParaCima is set, the price column is editable whatever
            // _blnPodeAlterarPreco says. Otherwise _blnPodeAlterarPreco alone decides.
            if (_AlteraPrecoSomenteParaCima)
                GridProdutos.Columns["Preço"].ReadOnly = false;
            else
            {
                if (!_blnPodeAlterarPreco)
                    GridProdutos.Columns["Preço"].ReadOnly = true;
                else
                    GridProdutos.Columns["Preço"].ReadOnly = false;
            }

            // When the quantity must match serial numbers, it cannot be typed in the grid.
            if (_blnQtdIgualANumeroSerie)
                GridProdutos.Columns["Qtd."].ReadOnly = true;
            else
                GridProdutos.Columns["Qtd."].ReadOnly = false;

           

            // The item total is never typed; NCM stays editable and the serial number column is
            // read-only.
            GridProdutos.Columns[8].ReadOnly = true;
            GridProdutos.Columns["NCM"].ReadOnly = false;
            GridProdutos.Columns["Nº Série"].ReadOnly = true;

            GridProdutos.AllowUserToAddRows = false;
            GridProdutos.AllowUserToDeleteRows = false;

            GridProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


        }
        /// <summary>
        /// Three read-only columns (code, name, CPF/CNPJ) with full-row selection.
        /// CarregaBuscaCliente calls this before filling the grid, so each search starts from empty
        /// columns.
        /// </summary>
        private void CriarGridCliente()
        {
            GridBuscaCliente.Columns.Clear();
            GridBuscaCliente.AllowUserToAddRows = false;
            GridBuscaCliente.Columns.AddRange(new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn());

            GridBuscaCliente.Columns[0].Name = "Cod.";
            GridBuscaCliente.Columns[1].Name = "Nome Cliente";
            GridBuscaCliente.Columns[2].Name = "CPF|CNPJ";

            GridBuscaCliente.Columns[0].Width = 80;
            GridBuscaCliente.Columns[1].Width = 300;
            GridBuscaCliente.Columns[2].Width = 110;
            GridBuscaCliente.ReadOnly = true;
            GridBuscaCliente.AllowUserToAddRows = false;
            GridBuscaCliente.AllowUserToDeleteRows = false;

            GridBuscaCliente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        }
        /// <summary>
        /// Three read-only columns (code, reference, name) with full-row selection, rebuilt by
        /// CarregaBuscaProduto before each search.
        /// </summary>
        private void CriarGridBuscaProduto()
        {
            GridBuscaProduto.Columns.Clear();
            GridBuscaProduto.AllowUserToAddRows = false;
            GridBuscaProduto.Columns.AddRange(new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn());

            GridBuscaProduto.Columns[0].Name = "Cod.";
            GridBuscaProduto.Columns[1].Name = "Ref.";
            GridBuscaProduto.Columns[2].Name = "Nome Produto";



            GridBuscaProduto.Columns[0].Width = 80;
            GridBuscaProduto.Columns[1].Width = 120;
            GridBuscaProduto.Columns[2].Width = 430;

            GridBuscaProduto.ReadOnly = true;

            GridBuscaProduto.AllowUserToAddRows = false;
            GridBuscaProduto.AllowUserToDeleteRows = false;

            GridBuscaProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        }

        /// <summary>
        /// Searches by code first, then by name, then by CPF/CNPJ. Each later search runs only if
        /// the one before returned no rows, so the first non-empty result is the one shown. The
        /// grid is hidden during the rebuild and shown at height 300 only when rows exist. After an
        /// exception it stays hidden.
        /// </summary>
        void CarregaBuscaCliente()
        {
            try
            {
                GridBuscaCliente.Visible = false;
                DataTable DTBusca = null;
                CriarGridCliente();
                _Cliente.RetornaClientes_Like(Cliente.Enu_TipoDeBusca.TB_CODIGO, txtBuscarCliente.Text, out DTBusca);
                if (DTBusca.Rows.Count == 0)
                    _Cliente.RetornaClientes_Like(Cliente.Enu_TipoDeBusca.TB_NOME, txtBuscarCliente.Text, out DTBusca);
                if (DTBusca.Rows.Count == 0)
                    _Cliente.RetornaClientes_Like(Cliente.Enu_TipoDeBusca.TB_CNPJ_CPF, txtBuscarCliente.Text, out DTBusca);

                foreach (DataRow DR in DTBusca.Rows)
                {
                    GridBuscaCliente.Rows.Add(DR["cli_codigo_IN"], DR["cli_nome_VC"], DR["cnpj_cpf_VC"]);
                }
                // Mono selects a row as it adds it, before its values: the selected client is read again once they are in.
                GridBuscaCliente_SelectionChanged(GridBuscaCliente, EventArgs.Empty);

                if (DTBusca.Rows.Count > 0)
                {
                    GridBuscaCliente.BringToFront();
                    GridBuscaCliente.Height = 300;
                    GridBuscaCliente.Visible = true;
                }
                else
                {
                    GridBuscaCliente.Visible = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// Tries six searches in turn (reference, reference SKU, EAN, name, code, SKU), each only
        /// while nothing has matched yet. A single match is loaded straight into the entry fields.
        /// Several matches fill the search grid and show the Esc hint. Empty text returns before
        /// anything is hidden, so the grid keeps its current state. After an exception the grid and
        /// hint stay hidden from 602.
        /// </summary>
        void CarregaBuscaProduto()
        {
            try
            {
                if (txtBuscarProduto.Text == "")
                    return;

                GridBuscaProduto.Visible = false;
                lblInformativoEsc.Visible = false;
                // blnBuscalByCodigo chooses between listing a single match and loading it.
                // blnBuscaPorCodigo says the single match came from a reference-SKU, EAN or SKU
                // search, so its exact color and size must be looked up.
                bool blnBuscalByCodigo = true;
                string _pCodigoBarrasPESQUSA = "";
                string _pCodigoReferenciaPesquisa = "";
                bool blnBuscaPorCodigo = false;
                DataTable DTBusca = null;
                CriarGridBuscaProduto();
                _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_REFERENCIA, txtBuscarProduto.Text, out DTBusca);

                

                // A unique reference match is loaded as a plain product with color and size 0.
                if (DTBusca.Rows.Count == 1)
                    blnBuscalByCodigo = false;
                if (DTBusca.Rows.Count == 0)
                {
                    _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_REFERENCIA_SKU, txtBuscarProduto.Text, out DTBusca);
                    // A unique reference-SKU match keeps the typed text as the reference to
                    // resolve color and size.
                    if (DTBusca.Rows.Count == 1)
                    {
                         _pCodigoReferenciaPesquisa = txtBuscarProduto.Text;
                        blnBuscaPorCodigo = true;
                        blnBuscalByCodigo = false;
                    }
                }
                if (DTBusca.Rows.Count == 0)
                {
                    blnBuscalByCodigo = false;
                    _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_EAN, txtBuscarProduto.Text, out DTBusca);
                    // A unique EAN match keeps the typed text as the barcode. For example, one
                    // product found by a scanned EAN is loaded with the color and size that belong
                    // to that barcode.
                    if (DTBusca.Rows.Count == 1)
                    {
                        _pCodigoBarrasPESQUSA = txtBuscarProduto.Text;
                        blnBuscaPorCodigo = true;
                    }
                }
                if (DTBusca.Rows.Count == 0)
                {
                    _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_NOME, txtBuscarProduto.Text, out DTBusca);
                }
                if (DTBusca.Rows.Count == 0)
                {
                    blnBuscalByCodigo = false;
                    _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_CODIGO, txtBuscarProduto.Text, out DTBusca);
                }
                if (DTBusca.Rows.Count == 0)
                {
                    blnBuscalByCodigo = false;
                    _Produto.RetornaProduto_Like(AcessoADados.Produto.Enu_TipoDeBusca.TB_SKU, txtBuscarProduto.Text, out DTBusca);
                    // A unique SKU match also asks for a color and size lookup, but neither search
                    // string has been set on this path.
                    if (DTBusca.Rows.Count == 1)
                        blnBuscaPorCodigo = true;
                }

                foreach (DataRow DR in DTBusca.Rows)
                {


                    // With exactly one match the product is loaded straight into the entry fields;
                    // blnBuscalByCodigo is false for every single match. Either way the method
                    // returns here, so the visibility code after the loop does not run.
                    if (DTBusca.Rows.Count == 1)
                    {
                        if (blnBuscalByCodigo)
                        {
                            GridBuscaProduto.Rows.Add(DR["pro_codigo_IN"], DR["pro_referencia_CH"], DR["pro_descricao_VC"]);
                            GridBuscaProduto.Height = 300;
                            GridBuscaProduto.Visible = true;
                            lblInformativoEsc.Visible = true;
                        }
                        else
                        {
                            DataRow DRPRODUTO;

                            // The typed text is replaced by the product description, the reference
                            // goes to Tag, and _pCodigoProduto is set before CarregarProduto runs.
                            txtBuscarProduto.Text = DR["pro_descricao_VC"].ToString();
                            txtBuscarProduto.Tag = DR["pro_referencia_CH"].ToString();
                            _pCodigoProduto = int.Parse(DR["pro_codigo_IN"].ToString());
                            if (blnBuscaPorCodigo)
                            {
                                //busca código de barra específico.
                                _Produto.RetornaProdutoCorTamanhoPorEAN_REFERENCIA(_pCodigoProduto, _pCodigoBarrasPESQUSA,_pCodigoReferenciaPesquisa, out DRPRODUTO);
                                int intCor = 0;
                                int intTam = 0;
                                try
                                {
                                    // If the color parses but the size does not, the color keeps
                                    // its value and the size stays 0. If there is no usable row,
                                    // both stay 0, which is the same as the plain load at 693.
                                    intCor = int.Parse(DRPRODUTO["pct_cor_IN"].ToString());
                                    intTam = int.Parse(DRPRODUTO["pct_tamanho_IN"].ToString());
                                }
                                catch
                                {
                                }
                                CarregarProduto(intCor, intTam);
                            }
                            else
                                CarregarProduto(0, 0);
                        }
                        return;
                    }
                    GridBuscaProduto.Rows.Add(DR["pro_codigo_IN"].ToString(), DR["pro_referencia_CH"].ToString(), DR["pro_descricao_VC"].ToString());

                }
                // With no match at all, the grid and hint are hidden; a single match never gets
                // here, because of the return at 695.
                if (DTBusca.Rows.Count > 1)
                {

                    GridBuscaProduto.Height = 300;
                    GridBuscaProduto.Visible = true;
                    lblInformativoEsc.Visible = true;
                }
                else
                {
                    lblInformativoEsc.Visible = false;
                    GridBuscaProduto.Visible = false;
                }
            }
            catch
            {
            }
        }


        #endregion



    }
}

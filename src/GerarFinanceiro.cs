/*
 * Builds the installment rows of a financial title in Grid from the values on the form, after
 * looking up the client, salesperson or supplier whose code is typed in txtCliente. Pressing Enter
 * in that box picks one of three Carregar methods by the text of cmbTipo, and that method fills
 * the name and CPF/CNPJ boxes from a DataRow returned by reference. CalculaPercentual reconciles
 * the gross value, discount and surcharge boxes into the net value. Installment rows are then
 * added in one of three ways: from a payment condition's list of day offsets, as a batch of
 * monthly due dates, or one row at a time. Each creation path that completes ends in
 * CalcularPercentuaisGridParcelas, which recomputes every row and then the totals, keeping the net
 * sum in _dblTotalParcela. In edit mode the automatic and batch paths refuse to rebuild while any
 * row is settled or has a boleto.
 */
using BrasaTec.Util;
using BrasaTec.AcessoADados;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class GerarFinanceiro : Form
    {
        #region [ Propriedades ]

        /// <summary>
        /// Looks up a client by the integer code in txtCliente and does nothing while the box is
        /// empty. The code goes through int.Parse with no catch here, so the text must hold only
        /// digits; txtCliente_KeyPress lets only digits, Enter and Backspace through.
        /// </summary>
        private void CarregarCliente()
        {
            if (txtCliente.Text != "")
            {
                DataRow drCliente = null;

                // The lookup reports its result only through the ref argument: drCliente stays
                // null when no client has that code, and that null selects the else branch below.
                new Cliente().RetornaroClientePorCodigo(int.Parse(txtCliente.Text), ref drCliente);

                if (drCliente != null)
                {
                    // The code is written back from the row and shown with the client's name and
                    // CPF/CNPJ, so all three boxes show stored values rather than typed ones.
                    txtCliente.Text = drCliente["cli_codigo_IN"].ToString();
                    cmbClientes_Vendedor_Fornecedor.Text = drCliente["cli_nome_VC"].ToString();
                    txtCPJ_CNPJ.Text = drCliente["cli_cnpj_cpf_VC"].ToString();

                    // The category is filled from the client's nature only while it is still
                    // blank, so a category the user already chose is kept. An empty or non-numeric
                    // nature makes int.Parse throw, and the empty catch then leaves the category
                    // blank with no message.
                    if (txtDescricaoCategoria.Text == "")
                    {
                        try
                        {
                            Retorna_Monta_NaturezaProdutoPorNatureza(int.Parse(drCliente["cli_natureza_IN"].ToString()));
                        }
                        catch { }
                    }
                }
                else
                {
                    // Clearing all three boxes before the message keeps a previous lookup's name
                    // and document from staying next to a code that matched nothing.
                    txtCliente.Text = "";
                    cmbClientes_Vendedor_Fornecedor.Text = "";
                    txtCPJ_CNPJ.Text = "";
                    MessageBox.Show("Não foi possível localizar o cliente.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Follows the same lookup pattern as CarregarCliente, using the ven_ columns and the same
        /// three boxes. It reads no nature, so the category is never filled from a salesperson.
        /// </summary>
        private void CarregarVendedor()
        {
            if (txtCliente.Text != "")
            {
                DataRow drCliente = null;

                new Vendedor().RetornaroVendedorPorCodigo(int.Parse(txtCliente.Text), ref drCliente);

                if (drCliente != null)
                {
                    txtCliente.Text = drCliente["ven_codigo_IN"].ToString();
                    cmbClientes_Vendedor_Fornecedor.Text = drCliente["ven_nome_VC"].ToString();
                    txtCPJ_CNPJ.Text = drCliente["ven_cpf_VC"].ToString();
                }
                else
                {
                    txtCliente.Text = "";
                    cmbClientes_Vendedor_Fornecedor.Text = "";
                    txtCPJ_CNPJ.Text = "";
                    MessageBox.Show("Não foi possível localizar o vendedor.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Follows the same lookup pattern for a supplier. The company name (razão social) fills
        /// the name combo, and for_natureza_IN fills a blank category just as the client's nature
        /// does.
        /// </summary>
        private void CarregarFornecedor()
        {
            if (txtCliente.Text != "")
            {
                DataRow drCliente = null;

                new Fornecedor().RetornaroFornecedorPorCodigo(int.Parse(txtCliente.Text), ref drCliente);

                if (drCliente != null)
                {
                    txtCliente.Text = drCliente["for_codigo_IN"].ToString();
                    cmbClientes_Vendedor_Fornecedor.Text = drCliente["for_razaosocial_VC"].ToString();
                    txtCPJ_CNPJ.Text = drCliente["for_cnpj_VC"].ToString();

                    if (txtDescricaoCategoria.Text == "")
                    {
                        try
                        {
                            Retorna_Monta_NaturezaProdutoPorNatureza(int.Parse(drCliente["for_natureza_IN"].ToString()));
                        }
                        catch { }
                    }
                }
                else
                {
                    txtCliente.Text = "";
                    cmbClientes_Vendedor_Fornecedor.Text = "";
                    txtCPJ_CNPJ.Text = "";
                    MessageBox.Show("Não foi possível localizar o fornecedor.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Traced by key: a letter fails the digit test and is not a comma, period, Enter (13) or
        /// Backspace (8), so it is replaced by char 0 and dropped. A comma or period passes the
        /// first test but is dropped by the else branch, so only digits, Enter and Backspace reach
        /// the box. The four conditions are all bool, so the non-short-circuit &amp; gives the same
        /// result as &amp;&amp;.
        /// </summary>
        private void txtCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != ',' & e.KeyChar != '.' & e.KeyChar != Convert.ToChar(13) & e.KeyChar != Convert.ToChar(8))
                e.KeyChar = Convert.ToChar(0);
            else if (e.KeyChar == '.' || e.KeyChar == ',')
                e.KeyChar = Convert.ToChar(0);

            // Enter survives the filter above and triggers the lookup for the type chosen in
            // cmbTipo. Any cmbTipo text other than the three listed does nothing.
            if (e.KeyChar == (char)13)
            {
                if (cmbTipo.Text == "Cliente" )
                    CarregarCliente();
                else if (cmbTipo.Text == "Vendedor")
                    CarregarVendedor();
                else if (cmbTipo.Text == "Fornecedor")
                    CarregarFornecedor();
            }
        }
        private void AtualizaCaptionForm()
        {
            if (_AReceber)
            {
            }
        }
        /// <summary>
        /// Runs on entering the gross value box and keeps only digits and commas. With a currency
        /// text such as "R$ 1.234,56" the symbol, space and thousands point are dropped, leaving
        /// "1234,56", which is easy to edit and parses back under a comma-decimal culture.
        /// </summary>
        private void txtValorTitulo_Enter(object sender, EventArgs e)
        {
            string S = "";

            for (int i = 0; i <= txtValorBruto.Text.Length - 1; i++)
            {
                if ((txtValorBruto.Text[i] >= '0' && txtValorBruto.Text[i] <= '9') || txtValorBruto.Text[i] == ',')
                {
                    S += txtValorBruto.Text[i].ToString();
                }
            }

            txtValorBruto.Text = S;
            // Selecting the whole text means the first key typed replaces the value instead of
            // being appended to it.
            txtValorBruto.SelectAll();
        }
        private void txtValorTitulo_Leave(object sender, EventArgs e)
        {
            if (txtValorBruto.Text != "")
            {
                txtValorBruto.Text = Convert.ToDouble(txtValorBruto.Text).ToString("C");
            }
        }
        /// <summary>
        /// Filters keys typed into the gross value box. Digits, Enter and Backspace pass. A period
        /// or comma is turned into a comma only when the text has no comma yet, so the value holds
        /// at most one decimal separator. Every other key is dropped.
        /// </summary>
        private void txtValorTitulo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') & e.KeyChar != ',' & e.KeyChar != '.' & e.KeyChar != Convert.ToChar(13) & e.KeyChar != Convert.ToChar(8))
                e.KeyChar = Convert.ToChar(0);
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            
            {
                if (!txtValorBruto.Text.Contains(','))
                    e.KeyChar = ',';
                else
                    e.KeyChar = Convert.ToChar(0);
            }

            // Enter recalculates the percentages, amounts and net value at once, without waiting
            // for focus to leave the box.
            if (e.KeyChar == (char)13) CalculaPercentual();
               
        }
        #endregion

        #region [ Métodos ]
        /// <summary>
        /// Builds the rows automatically from the chosen payment condition. In edit mode it first
        /// refuses to run while a row is settled or has a boleto. It then checks the net value, the
        /// payment form and the payment condition, and adds one row per day offset in the
        /// condition. The whole body sits in a try with an empty catch, so any parse or lookup
        /// failure ends the method without a message.
        /// </summary>
        private void CriarParcelas()
        {
            try
            {
                double dblJuros = 0;
                double dblTotal = 0;

                // When editing, the title must not be rebuilt if any installment is already
                // settled (cell 0 equal to 1) or already has a boleto.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    bool boValorRecebido = false;
                    bool boBoletoEmitido = false;

                    foreach (DataGridViewRow item in Grid.Rows)
                    {
                        // Column 0 holds a status that new rows get as "0". A value of 1 marks a
                        // settled row. A null cell throws here, and the outer catch swallows it.
                        if(int.Parse(item.Cells[0].Value.ToString()) == 1)
                        {
                            boValorRecebido = true;
                            break;
                        }
                    }

                    if(boValorRecebido == true)
                    {
                        MessageBox.Show("O título não poderá ser recalculado, pois existem uma ou mais parcelas já baixadas.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    foreach (DataGridViewRow item in Grid.Rows)
                    {
                        // New rows always get "NÃO" in this column, so a "SIM" can only come from
                        // rows that were already on the grid before this call.
                        if (item.Cells["Possui Boleto?"].Value.ToString() == "SIM")
                        {
                            boBoletoEmitido = true;
                            break;
                        }
                    }

                    if (boBoletoEmitido == true)
                    {
                        MessageBox.Show("O título não poderá ser recalculado, pois existem boletos emitidos para o título.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // Stripping "R$", then any leftover "R" or "$", turns "R$ 10,00" into " 10,00".
                // double.Parse accepts the leading space by default. An empty box throws and ends
                // the method through the outer catch.
                if (double.Parse(txtValorLiquido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) == 0)
                {
                    MessageBox.Show("Informe o valor total do título.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    txtValorLiquido.Focus();
                    return;
                }

                // dblJuros holds the net value from txtValorLiquido and dblTotal the gross value.
                // Only dblTotal feeds the installment amounts below.
                dblJuros = double.Parse(txtValorLiquido.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dblTotal = double.Parse(txtValorBruto.Text.Replace("R$", "").Replace("R", "").Replace("$", "") );

                if (cmbFormaPagamento.Value == null)
                {
                    MessageBox.Show("Informe a Forma de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbFormaPagamento.Focus();
                    return;
                }

                if (cmbCondicaoPagamento.Value == null)
                {
                    MessageBox.Show("Informe a Condição de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbCondicaoPagamento.Focus();
                    return;
                }

                CriarGrid();

                if (dblJuros == 0)
                    return;

                DataRow drow = null;
                double dbValorParcela = 0;

                int intParcela = 1;

                // In manual mode the offsets count from the due-date picker; in every other mode
                // they count from the document's issue date.
                DateTime dtVencimentoParcela;
                if (cmbGerarVencimentos.Text == "Manual")
                    dtVencimentoParcela = dtVencimento.Value;
                else
                    dtVencimentoParcela = dtEmissaoDocumento.Value;

                 
                // The condition row supplies con_parcelas_IN, the divisor of the gross value, and
                // con_dias_VC, a semicolon-separated list of day offsets. One row is added per
                // entry in that list.
                new CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(int.Parse(cmbCondicaoPagamento.Value.ToString()), ref drow);

                int intCondicaoParacela = int.Parse(drow["con_parcelas_IN"].ToString());
                string strDias = drow["con_dias_VC"].ToString();

                double AcrescimoReal = double.Parse(txtValorAcrescimo.Text.Replace("R$", ""));
                double DescontoReal = double.Parse(txtValorDesconto.Text.Replace("R$", ""));
                double AcrescimoPercent = double.Parse(txtPercentualAcrescimo.Text.Replace("%", ""));
                double DescontoPercent = double.Parse(txtPercentualDesconto.Text.Replace("%", ""));

                  string[] stdias = strDias.Split(';');

                  foreach (string item in stdias)
                  {
                      // Each offset is added to the same base date, so the offsets do not
                      // accumulate. With a base of 1 March and offsets "0;30", the due dates are 1
                      // March and 31 March. A non-numeric entry makes double.Parse throw and ends
                      // the method.
                      DateTime dtDiaMAis = dtVencimentoParcela.AddDays(double.Parse(item));
                     // Each row gets the same share: a gross value of 300,00 with con_parcelas_IN
                     // = 3 gives 100,00 per row.
                     dbValorParcela =    dblTotal  / intCondicaoParacela;

                      // The discount and surcharge amounts go in as 0 beside the form's
                      // percentages, so the grid recalculation works the amounts out from the
                      // percentages. The status "0", the action "INCLUIR" and boleto "NÃO" mark
                      // the row as new.
                      Grid.Rows.Add("0", cmbBanco.Text, cmbFormaPagamento.Text, cmbCondicaoPagamento.Text,
                          intParcela, UtilGeral.FormatarData(dtDiaMAis), dbValorParcela, DescontoPercent,
                          AcrescimoPercent, 0, 0, dbValorParcela,0, "", cmbFormaPagamento.Value, cmbCondicaoPagamento.Value, "INCLUIR", "NÃO",int.Parse(cmbBanco.Value.ToString()));
                      intParcela += 1;
                  }

                // The second pass re-reads the rounded currency text written by the first, so each
                // percentage is brought in line with the amount shown. For example, 10% of 33,33
                // is written as R$ 3,33 by the first pass, and the second pass turns that back
                // into 9,99%.
                CalcularPercentuaisGridParcelas();
                CalcularPercentuaisGridParcelas();

                if (Grid.Rows.Count > 0)
                    btExcluir.Enabled = true;
            } catch
            {
                 
            }
        }    
        /// <summary>
        /// Builds a batch of monthly installments, one per count in txtNumeroParcelas, each due on
        /// the day of the month typed in txtDias. It applies the same edit-mode guards and form
        /// checks as CriarParcelas. The inner catch swallows every failure without a message.
        /// </summary>
        private void CriarParcelasEmLote()
        {

            try
            {
                try
                {
                    if (txtNumeroParcelas.Text == "")
                    {
                        MessageBox.Show("Informe o número de parcelas.", this.Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return;
                    }

                    // An empty or non-numeric day makes int.Parse throw here, ending the batch
                    // silently before anything is added.
                    int dias = int.Parse(txtDias.Text.ToString());
                    
                    double dblJuros = 0;
                    double dblTotal = 0;

                    if(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    {
                        bool boValorRecebido = false;
                        bool boBoletoEmitido = false;

                        foreach (DataGridViewRow item in Grid.Rows)
                        {
                            if (int.Parse(item.Cells[0].Value.ToString()) == 1)
                            {
                                boValorRecebido = true;
                                break;
                            }
                        }

                        if (boValorRecebido == true)
                        {
                            MessageBox.Show("O título não poderá ser recalculado, pois existem uma ou mais parcelas já baixadas.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        foreach (DataGridViewRow item in Grid.Rows)
                        {
                            if (item.Cells["Possui Boleto?"].Value.ToString() == "SIM")
                            {
                                boBoletoEmitido = true;
                                break;
                            }
                        }

                        if (boBoletoEmitido == true)
                        {
                            MessageBox.Show("O título não poderá ser recalculado, pois existem boletos emitidos para o título.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    if (double.Parse(txtValorLiquido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) == 0)
                    {
                        MessageBox.Show("Informe o valor total do título.", this.Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txtValorLiquido.Focus();
                        return;
                    }

                    dblJuros = double.Parse(txtValorLiquido.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                    dblTotal = double.Parse(txtValorBruto.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                    

                    if (cmbFormaPagamento.Value == null)
                        {
                            MessageBox.Show("Informe a Forma de Pagamento.", this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            cmbFormaPagamento.Focus();
                            return;
                        }
                    if (cmbCondicaoPagamento.Value == null)
                        {
                            MessageBox.Show("Informe a Condição de Pagamento.", this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            cmbCondicaoPagamento.Focus();
                            return;
                        }

                    CriarGrid();

                    if (dblJuros == 0)
                        return;
                    
                    double dbValorParcela = 0;

                    int intPacela = 1;
                    int intParcelas = int.Parse( txtNumeroParcelas.Text );

                    double AcrescimoReal = double.Parse(txtValorAcrescimo.Text.Replace("R$", ""));
                    double DescontoReal = double.Parse(txtValorDesconto.Text.Replace("R$", ""));
                    double AcrescimoPercent = double.Parse(txtPercentualAcrescimo.Text.Replace("%", ""));
                    double DescontoPercent = double.Parse(txtPercentualDesconto.Text.Replace("%", ""));

                    DateTime dtDiaMAis = dtEmissaoDocumento.Value;

                    // intPacela starts at 1 and grows in step with i, so installment n falls n
                    // months after the issue date, and December rolls into January of the next
                    // year.
                    for (int i = 1; i <= int.Parse(txtNumeroParcelas.Text); i++)
                    {
                        dtDiaMAis = dtEmissaoDocumento.Value.AddMonths(intPacela);

                        // The date is built as day/month/year text and parsed with the current
                        // culture. With an issue date of 15 January, a day of 31 and three
                        // installments, "31/2" fails and falls back to the date
                        // RetornaUltimDiaDoMes returns for February, "31/3" parses, and "31/4"
                        // falls back again.
                        string dataFinal = txtDias.Text + "/" + dtDiaMAis.Month.ToString() + "/" + dtDiaMAis.Year.ToString(); 
                        
                        try
                        {
                            dtDiaMAis = DateTime.Parse(dataFinal);
                        }catch{
                            dtDiaMAis = DateTime.Parse(UtilGeral.FormatarData(RetornaUltimDiaDoMes(dtDiaMAis)));
                        }

                        // Every row takes the full gross and net values from the form rather than
                        // a share of them, so in batch mode the typed value is per installment,
                        // matching the "Valor Parcela" label this mode sets.
                        Grid.Rows.Add("0", cmbBanco.Text, cmbFormaPagamento.Text, cmbCondicaoPagamento.Text,
                            intPacela, dtDiaMAis, dblTotal, DescontoPercent,
                            AcrescimoPercent, 0, 0, dblJuros, 0, "", cmbFormaPagamento.Value, cmbCondicaoPagamento.Value, "INCLUIR", "NÃO", int.Parse(cmbBanco.Value.ToString()));
                        intPacela += 1;
                    }

                    CalcularPercentuaisGridParcelas();
                    CalcularPercentuaisGridParcelas();

                    if (Grid.Rows.Count > 0)
                        btExcluir.Enabled = true;
                }
                catch
                {
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            


            
        }
        /// <summary>
        /// Reconciles the gross value with the discount and surcharge and writes the net value. An
        /// amount takes priority over a percentage: whenever an amount is above zero, its
        /// percentage is recomputed from it. A gross value that cannot be parsed ends the method
        /// through the outer catch, leaving every box unchanged.
        /// </summary>
        private void CalculaPercentual()
        {
            try
            {
                double dblValorTitulo = 0, dblPercAcre = 0, dblValorAcre = 0, dblPercDesco = 0, dblValorDesco = 0, dbLiquido = 0;

                dblValorTitulo = double.Parse(txtValorBruto.Text.Replace("R$", ""));

                // Each of the four inputs is parsed on its own and falls back to 0 when empty or
                // unreadable, so one bad box does not stop the others from being used.
                try
                {
                    dblPercAcre = double.Parse(txtPercentualAcrescimo.Text.Replace("%", ""));
                }
                catch { dblPercAcre = 0; }

                try
                {
                    dblPercDesco = double.Parse(txtPercentualDesconto.Text.Replace("%", ""));
                }
                catch { dblPercDesco = 0; }

                try
                {
                    dblValorAcre = double.Parse(txtValorAcrescimo.Text.Replace("R$", ""));
                }
                catch { dblValorAcre = 0; }

                try
                {
                    dblValorDesco = double.Parse(txtValorDesconto.Text.Replace("R$", ""));
                }
                catch { dblValorDesco = 0; }


                if (dblValorDesco > 0)
                {
                    dblPercDesco = (dblValorDesco * 100) / dblValorTitulo;
                    // "P" multiplies by 100, so the percentage is divided by 100 first. For a
                    // discount of 20,00 on a gross value of 200,00, the percentage is 10 and the
                    // box shows "10,00%".
                    txtPercentualDesconto.Text = (dblPercDesco / 100).ToString("P");
                }

                if (dblValorAcre > 0)
                {
                    dblPercAcre = (dblValorAcre * 100) / dblValorTitulo;
                    txtPercentualAcrescimo.Text = (dblPercAcre / 100).ToString("P");
                }

                // When only a percentage was given, the amount is derived from it. For example, a
                // 5% surcharge on 200,00 becomes R$ 10,00, and the net value becomes 210,00.
                if (dblPercAcre > 0)
                {
                    dblValorAcre = (dblPercAcre / 100) * dblValorTitulo;
                    txtValorAcrescimo.Text = dblValorAcre.ToString("c");
                }
                if (dblPercDesco > 0)
                {
                    dblValorDesco = (dblPercDesco / 100) * dblValorTitulo;
                    txtValorDesconto.Text = dblValorDesco.ToString("c");
                }

                // The net value uses the amounts, worked out above when only a percent was given.
                dbLiquido = (dblValorTitulo) + dblValorAcre - dblValorDesco;

                txtValorLiquido.Text = dbLiquido.ToString("C");
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Adds one row per click from the current form values and due-date picker.
        /// CalculaPercentual runs first so every box below holds a consistent, formatted value
        /// before it is parsed. The grid is created only when it is empty, so rows build up across
        /// clicks. Parse failures are not caught here and reach btAdiconar_Click, which swallows
        /// them.
        /// </summary>
        private void CriarParcelasManual()
        {
                    double dblValorTitulo = 0, dblPercAcre = 0, dblValorAcre = 0, dblPercDesco = 0, dblValorDesco = 0, dbLiquido = 0;
             double dbValorBruto = 0;

            CalculaPercentual();

            if (Grid.RowCount == 0)
                CriarGrid();
            
            dblValorTitulo = double.Parse(txtValorBruto.Text.Replace("R$", ""));
            dblValorAcre = double.Parse(txtValorAcrescimo.Text.Replace("R$", ""));
            dblValorDesco = double.Parse(txtValorDesconto.Text.Replace("R$", ""));
            dblPercAcre = double.Parse(txtPercentualAcrescimo.Text.Replace("%", ""));
            dblPercDesco = double.Parse(txtPercentualDesconto.Text.Replace("%", ""));
            dbLiquido = double.Parse(txtValorLiquido.Text.Replace("R$", ""));
            dbValorBruto = double.Parse(txtValorBruto.Text.Replace("R$", ""));

            // Unlike the other paths, this row carries both the percentages and the amounts
            // CalculaPercentual produced. Its number is taken from the row count before the add,
            // so rows are numbered 1, 2, 3 in the order of the clicks.
            Grid.Rows.Add("0", cmbBanco.Text, cmbFormaPagamento.Text, cmbCondicaoPagamento.Text, Grid.RowCount + 1, UtilGeral.FormatarData(dtVencimento.Value), dbValorBruto,
                dblPercDesco, dblPercAcre, dblValorDesco, dblValorAcre, dbLiquido, 0, "",cmbFormaPagamento.Value, cmbCondicaoPagamento.Value, "INCLUIR", "NÃO",int.Parse(cmbBanco.Value.ToString()));
            
            if (Grid.Rows.Count > 0)
            {
                btExcluir.Enabled = true;
            }

            CalcularPercentuaisGridParcelas();
        }
        #endregion

        #region [ Eventos ]
       
        private void cmbCondicaoPagamento_DropDownClosed(object sender, EventArgs e)
        {
            if (txtValorBruto.Text != "")
            {
                if (cmbGerarVencimentos.Text != "")
                {
                    if (cmbGerarVencimentos.Text == "Automático")
                    {
                        

                    }
                }
            }
        }
        /// <summary>
        /// Switches the layout for each mode. "Automático" shows the due-date picker but disables
        /// it along with both buttons. "Manual" enables the picker and both buttons. "Lote" moves
        /// the day and count boxes into the picker's position and hides the picker. In the first
        /// two branches, the controls hidden before the last two lines end up visible.
        /// </summary>
        private void cmbGerarVencimentos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbGerarVencimentos.Text == "Automático")
            {
                dtVencimento.Enabled = false;
                lblVencimento.Enabled = false;
                btAdiconar.Enabled = false;
                btExcluir.Enabled = false;
                lblInfoParcelaTitulo.Text = "Valor Título";

                txtDias.Visible = false;
                txtNumeroParcelas.Visible = false;

                lblVencimento.Visible = false;
                dtVencimento.Visible = false;

                txtDias.Visible = false;
                txtNumeroParcelas.Visible = false;
                lblNumeroParcelas.Visible = false;

                lblVencimento.Visible = true;
                dtVencimento.Visible = true;
            }
            else if (cmbGerarVencimentos.Text == "Manual")
            {
                lblVencimento.Enabled = true;
                dtVencimento.Enabled = true;
                btAdiconar.Enabled = true;
                btExcluir.Enabled = true;
                lblInfoParcelaTitulo.Text = "Valor Parcela";

                lblVencimento.Visible = false;
                dtVencimento.Visible = false;
                txtDias.Visible = false;
                txtNumeroParcelas.Visible = false;
                lblNumeroParcelas.Visible = false;

                lblVencimento.Visible = true;
                dtVencimento.Visible = true;
            }
            else if (cmbGerarVencimentos.Text == "Lote")
            {
                lblInfoParcelaTitulo.Text = "Valor Parcela";
                lblDias.Top = lblVencimento.Top;
                lblNumeroParcelas.Top = lblVencimento.Top;

                lblDias.Visible = true;
                lblNumeroParcelas.Visible = true;

                txtDias.Top = dtVencimento.Top;
                txtNumeroParcelas.Top = dtVencimento.Top;

                lblVencimento.Visible = false;
                dtVencimento.Visible = false;
                txtDias.Visible = true;
                txtNumeroParcelas.Visible = true;

                btAdiconar.Enabled = true;
                btExcluir.Enabled = true;
            }
        }
        /// <summary>
        /// Setting KeyChar to char 0 discards every typed key, so this combo, like the three below
        /// it, can only change through its list.
        /// </summary>
        private void cmbGerarVencimentos_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (Char)0;
        }
        private void cmbFormaPagamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (Char)0;
        }
        private void cmbCondicaoPagamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (Char)0;
        }
        private void cmbBanco_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (Char)0;
        }
        /// <summary>
        /// Recomputes each grid row the same way CalculaPercentual works on the form: missing cells
        /// are set to 0, an amount above zero sets its percentage, a percentage above zero sets its
        /// amount, and the net value becomes gross plus surcharge minus discount. The whole loop is
        /// in one try, so a row whose gross value cannot be parsed stops the pass silently and
        /// skips the totals.
        /// </summary>
        private void CalcularPercentuaisGridParcelas()
        {
            try
            {
                double  dblValorTitulo = 0, dblPercAcre = 0, dblValorAcre = 0, dblPercDesco = 0, dblValorDesco = 0, dbLiquido = 0;
    
                foreach (DataGridViewRow item in Grid.Rows)
                {
                     
                    // A null percentage cell would throw on ToString below, so it and its amount
                    // are set to 0 together.
                    if(item.Cells["% Acres."].Value == null)
                    {
                        item.Cells["% Acres."].Value = 0;
                        item.Cells["Acréscimo"].Value = 0;
                    }
                    
                    if(item.Cells["% Desc."].Value == null)
                    {
                        item.Cells["% Desc."].Value = 0;
                        item.Cells["Desconto"].Value = 0;
                    }

                    // An amount whose text is exactly "0.0" is reset to 0 together with its
                    // percentage.
                    if(item.Cells["Acréscimo"].Value.ToString() == "0.0")
                    {
                        item.Cells["% Acres."].Value = 0;
                        item.Cells["Acréscimo"].Value = 0;
                    }
                    
                    if(item.Cells["Desconto"].Value.ToString() == "0.0")
                    {
                        item.Cells["% Desc."].Value = 0;
                        item.Cells["Desconto"].Value = 0;
                    }

                    // The gross value must be readable; the percentage and amount reads below fall
                    // back to 0 on their own instead.
                    dblValorTitulo = double.Parse(item.Cells["Valor Bruto"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
   
                    try
                    {
                        dblPercAcre = double.Parse(item.Cells["% Acres."].Value.ToString().Replace("%", ""));
                    }
                    catch { dblPercAcre = 0; }
                    
                    try
                    {
                        dblPercDesco = double.Parse(item.Cells["% Desc."].Value.ToString().Replace("%", ""));
                    }
                    catch { dblPercDesco = 0; }

                    try
                    {
                        dblValorAcre = double.Parse(item.Cells["Acréscimo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    }
                    catch { dblValorAcre = 0; }

                    try
                    {
                        dblValorDesco = double.Parse(item.Cells["Desconto"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    }
                    catch { dblValorDesco = 0; }

                    if (dblValorDesco > 0)
                    {
                        dblPercDesco = (dblValorDesco * 100) / dblValorTitulo;
                        item.Cells["% Desc."].Value = (dblPercDesco / 100).ToString("P");
                    }

                    if (dblValorAcre > 0)
                    {
                        dblPercAcre = (dblValorAcre * 100) / dblValorTitulo;
                        item.Cells["% Acres."].Value = (dblPercAcre / 100).ToString("P");
                    }

                    if (dblPercAcre > 0)
                    {
                        item.Cells["Acréscimo"].Value = ((dblPercAcre / 100) * dblValorTitulo).ToString("c");
                    }

                    if (dblPercDesco > 0)
                    {
                        item.Cells["Desconto"].Value = ((dblPercDesco / 100) * dblValorTitulo).ToString("c");
                    }

                    dbLiquido = (dblValorTitulo) + dblValorAcre - dblValorDesco;

                    item.Cells["Valor Líquido"].Value = dbLiquido.ToString("C");
                }

                // The totals are refreshed only after every row has been recomputed, so they
                // reflect the new net values.
                CalcularTotalParcelas();

            }
            catch {
                
            }
        }
        /// <summary>
        /// Sums the net, discount, surcharge and gross cells of every row into the four total
        /// boxes. For example, rows with net values R$ 90,00 and R$ 110,00 give a total of R$
        /// 200,00. Unlike the rest of this class, a parse failure here is shown in a message box.
        /// </summary>
        private void CalcularTotalParcelas()
        {
            try
            {
                double dblValorTitulo=0;
                double dblValorDesc=0;
                double dblValorAcre = 0;

                 // _dblTotalParcela is reset before the loop so repeated calls do not add onto an
                 // earlier total. If a row fails to parse, the field keeps the partial sum reached
                 // before that row.
                 _dblTotalParcela = 0;
                
                foreach (DataGridViewRow item in Grid.Rows)
                {
                    _dblTotalParcela += double.Parse(item.Cells["Valor Líquido"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    
                    dblValorDesc += double.Parse(item.Cells["Desconto"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    dblValorAcre += double.Parse(item.Cells["Acréscimo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                    dblValorTitulo += double.Parse(item.Cells["Valor Bruto"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                }
                
                txtValorTotalLiquido.Text = _dblTotalParcela.ToString("C");
                txtTotalValorBruto.Text = dblValorTitulo.ToString("C");
                txtTotalValorDesconto.Text = dblValorDesc.ToString("C");
                txtTotalValorAcrescimo.Text = dblValorAcre.ToString("C");
            }
            catch (Exception ex)
            {
                
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Checks that the gross value is set and nonzero, and that both payment combos have text
        /// and a nonzero Value, before adding rows. A null Value makes ToString throw, which the
        /// empty catch swallows like any other failure.
        /// </summary>
        private void btAdiconar_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtValorBruto.Text == "")
                {
                    MessageBox.Show("Informe o valor total do título.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    txtValorBruto.Focus();
                    return;
                }

                if (double.Parse(txtValorBruto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) == 0)
                {
                    MessageBox.Show("Informe o valor total do título.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    txtValorBruto.Focus();
                    return;
                }        
        
                if (cmbFormaPagamento.Text == "")
                {
                    MessageBox.Show("Informe a Forma de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbFormaPagamento.Focus();
                    return;
                }
                if (int.Parse(cmbFormaPagamento.Value.ToString()) == 0)
                {
                    MessageBox.Show("Informe a Forma de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbFormaPagamento.Focus();
                    return;
                }
                if (cmbCondicaoPagamento.Text == "")
                {
                    MessageBox.Show("Informe a Condição de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbCondicaoPagamento.Focus();
                    return;
                }
                if (int.Parse(cmbCondicaoPagamento.Value.ToString()) == 0)
                {
                    MessageBox.Show("Informe a Condição de Pagamento.", this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmbCondicaoPagamento.Focus();
                    return;
                }

                // "Lote" adds a batch of rows; every other mode adds a single row, although
                // "Automático" disables this button.
                if (cmbGerarVencimentos.Text == "Lote")
                {
                    CriarParcelasEmLote();
                }
                else
                {
                    CriarParcelasManual();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every close whatever the reason, since e is not read here and the close is never
        /// cancelled.
        /// </summary>
        private void GerarFinanceiro_FormClosing(object sender, FormClosingEventArgs e)
        {
            _Valor = 0;
            _EntrouNoActivated = false;
        }   
    }

}

/*
 * Manages a sales quote on a Windows Forms screen: cleans and totals item prices, recalculates the
 * quote's totals, and saves the quote with its items. The save handler validates the form, opens a
 * transaction on _Orcamento, and writes the header only on new, edit or finalize. It then rewrites
 * every grid row as an item and runs the delete, finalize or reversal step that _EnuAcao selects
 * before committing. CalculaTotalOrcamento rebuilds per-row totals and the summary boxes from the
 * grid and the discount, freight, expense, ST and IPI boxes, and the freight, expense and IPI
 * boxes rerun it on every text change. The form-level fields _EnuAcao, _Orcamento and
 * _pCodigoOrcamento drive both the save and the recalculation.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
namespace BrasaTec
{
    public partial class GerarOrcamento : System.Windows.Forms.Form
    {
        /// <summary>
        /// On entering the price box, strips the text down to digits and commas so it can be edited
        /// as a plain number; for example "R$ 1.234,50" becomes "1234,50", because the dot is
        /// dropped along with the currency sign and spaces. Any exception is swallowed, leaving the
        /// text as it was.
        /// </summary>
        private void txtPrecoVenda_Enter(object sender, EventArgs e)
        {
            try
            {
                string strValorPreco = "";
                // Text that is empty runs no iterations and leaves strValorPreco empty, so the box
                // ends up blank.
                for (int i = 0; i <= txtPrecoVenda.Text.Length - 1; i++)
                {
                    // && binds tighter than ||, so a character is kept when it lies in the digit
                    // range or is a comma.
                    if (txtPrecoVenda.Text[i] >= '0' && txtPrecoVenda.Text[i] <= '9' || txtPrecoVenda.Text[i] == ',')
                    {
                        strValorPreco += txtPrecoVenda.Text[i];
                    }
                }

                txtPrecoVenda.Text = strValorPreco;
                // Selecting all the text lets the next keystroke replace the whole price.
                txtPrecoVenda.SelectAll();
            }
            catch
            {
            }
        }

        /// <summary>
        /// After the price box validates, recomputes the item total as quantity times price, using
        /// the current culture for parsing and for the "C" currency format. For example, quantity
        /// "3" and price "12,50" under a comma-decimal culture give 37.5, shown as currency in
        /// txtTotalItem. An empty price returns early, and a price of zero or less leaves the total
        /// untouched.
        /// </summary>
        private void txtPrecoVenda_Validated(object sender, EventArgs e)
        {
            try
            {
                if (txtPrecoVenda.Text == "")
                {
                    return;
                }

                // "R$" is removed first, then any stray "R" or "$" left over, so both the
                // formatted and partly edited forms parse.
                if (double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
                {
                    txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                    txtTotalItem.Focus();
                }
            }
            catch (Exception ex)
            {
                // Parse failures in either box end here; the message box carries the handler name
                // after the exception text.
                MessageBox.Show(ex.Message + " txtPrecoVenda_Validated ", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Saves the quote according to _EnuAcao. Field validation runs unless the action is
        /// delete, and finalize adds its own checks. Optional shipping fields default to 0 when
        /// they fail to parse. Inside one transaction, the handler writes the header on new, edit
        /// or finalize, clears and re-inserts the items, then runs delete, finalize or reversal.
        /// After the commit it clears the form, closes it and may offer to open the document that
        /// finalizing generated.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // codigoPedido is only filled by Finalizar through its ref argument; left at 0, it
                // suppresses the prompt at the end.
                var codigoPedido = 0L;
                var intTipoDeFrete = 0;
                var intTransportadora = 0;
                var dblPesoBruto = 0.0;
                double dbPesoLiquido = 0;
                var iVolume = 0;

                // The delete action skips every check in this block and goes straight to the
                // transaction.
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // A seller is required only when the quote is to become a counter sale;
                    // otherwise an empty seller is replaced by "0" further down.
                    if (chkTransformarEmVendaPDV.Checked)
                    {
                        if (txtVendedor.Text == "0" || txtVendedor.Text == "")
                        {
                            MessageBox.Show("Informe o vendedor do orçamento.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    if (txtCliente.Text == "")
                    {
                        MessageBox.Show("Informe o Cliente do orçamento.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCliente.Focus();
                        return;
                    }

                    // A client code that is not numeric makes int.Parse throw, which lands in the
                    // outer catch and shows the exception message.
                    if (int.Parse(txtCliente.Text) == 0)
                    {
                        MessageBox.Show("Informe o Cliente do Orçamento.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCliente.Focus();
                        return;
                    }

                    if (cmbOperacaoES.Value == null)
                    {
                        MessageBox.Show("Informe a operação de Saída.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabOrcamento.SelectedTab = tabProdutos;
                        cmbOperacaoES.Focus();
                        return;
                    }

                    // The address is checked three ways: empty text, the text "0" (which is also
                    // cleared), and a blank Value. Each failure switches to the address tab and
                    // focuses the combo.
                    if (cmbEnderecoDeEntrega.Text == "")
                    {
                        MessageBox.Show("Informe o endereço do cliente.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabOrcamento.SelectedTab = tabEndereco;
                        cmbEnderecoDeEntrega.Focus();
                        return;
                    }
                    if (cmbEnderecoDeEntrega.Text == "0")
                    {
                        cmbEnderecoDeEntrega.Text = "";
                        MessageBox.Show("Informe o endereço do cliente.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabOrcamento.SelectedTab = tabEndereco;
                        cmbEnderecoDeEntrega.Focus();
                        return;
                    }
                    if (cmbEnderecoDeEntrega.Value.ToString().Trim() == "")
                    {
                        MessageBox.Show("Informe o endereço do cliente.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabOrcamento.SelectedTab = tabEndereco;
                        cmbEnderecoDeEntrega.Focus();
                        return;
                    }

                    // A quote with no grid rows cannot be saved.
                    if (GridProduto.RowCount == 0)
                    {
                        MessageBox.Show("Informe o(s) item(ns) do Orçamento.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // An empty seller becomes "0" so the int.Parse calls in Incluir and Alterar
                    // succeed.
                    if (txtVendedor.Text == "")
                    {
                        txtVendedor.Text = "0";
                    }
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        // A single row with zero quantity aborts the whole save.
                        if (double.Parse(dr.Cells["Qtd."].Value.ToString()) == 0)
                        {
                            MessageBox.Show("Existem itens com a quantidade zerada, informe a quantidade, ou exclua o item.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        // Only "R$" is stripped from the price cell before parsing; a zero price
                        // in any row aborts the save.
                        if (double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")) == 0)
                        {
                            MessageBox.Show("Existem itens com o preço zerado, informe o preço, ou exclua o item.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // On finalize, the approved quantities in column Apr. are summed over the grid.
                // A zero sum is reported as missing approved quantities in column Apr.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarOrcamento)
                {
                    var dblTotalAprovado = 0.0;
                    foreach (DataGridViewRow drAprovado in GridProduto.Rows)
                        dblTotalAprovado += double.Parse(drAprovado.Cells["Apr."].Value.ToString());
                    if (dblTotalAprovado == 0)
                    {
                        MessageBox.Show("Informe a quantidade Aprovada desse orçamento. Coluna => Apr.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Finalizing also needs an operation whose Value parses to a non-zero integer,
                    // on top of the earlier null check on Value.
                    if (cmbOperacaoES.Text == "")
                    {
                        MessageBox.Show("Selecione a operação que está realizando.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbOperacaoES.Focus();
                        return;
                    }

                    if (int.Parse(cmbOperacaoES.Value.ToString()) == 0)
                    {
                        MessageBox.Show("Selecione a operação que está realizando.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbOperacaoES.Focus();
                        return;
                    }
                }


                // Each optional field sits in its own try, so a value that fails to parse keeps
                // its default of 0 and the save continues; for example, a volume of "abc" is saved
                // as 0.
                try
                {
                    if (cmbTipoDeFrete.Text != "") intTipoDeFrete = int.Parse(cmbTipoDeFrete.Value.ToString());
                }
                catch { }

                try
                {
                    if (cmbTransportadora.Text != "") intTransportadora = int.Parse(cmbTransportadora.Value.ToString());
                }
                catch { }


                try
                {
                    if (txtPesoBruto.Text != "") dblPesoBruto = double.Parse(txtPesoBruto.Text.ToString());
                }
                catch { }


                try
                {
                    if (txtPesoLiquido.Text != "") dbPesoLiquido = double.Parse(txtPesoLiquido.Text.ToString());
                }
                catch { }

                try
                {
                    if (txtVolume.Text != "") iVolume = int.Parse(txtVolume.Text.ToString());
                }
                catch { }


                // CancelarTransacao is called before IniciarTransacao, so each save starts a new
                // transaction on _Orcamento; the catch at the end cancels it again on failure.
                _Orcamento.CancelarTransacao();
                _Orcamento.IniciarTransacao();
                Cursor = Cursors.WaitCursor;
                // Only new, edit and finalize write the header; delete and reversal go straight to
                // the item rewrite.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // Arguments are positional and must follow the order Incluir expects. Currency
                    // boxes have "R$", "R" and "$" stripped, the discount total only "R$", and the
                    // commission percent only "%".
                    _Orcamento.Incluir(1,/*Trans_Entr_Saída*/
                        dtDataInclusao.Value,
                        int.Parse(txtCliente.Text),
                        int.Parse(txtVendedor.Text),
                        double.Parse(txtTotalOrcamento.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtTotalOutrasDespesas.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //vlr_Despesas
                        double.Parse(txtTotalFrete.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //vlr_Frete
                        double.Parse(txtValorTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //vlr_Mercadoria
                        double.Parse(txtTotalComissao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //commissao,
                        double.Parse(txtQtdItens.Text),
                        //itens,
                        double.Parse(txtTotalCusto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //custo,
                        double.Parse(txtLucro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        //lucro,
                        0,/*amarracao_Comissao,*/
                        double.Parse(txtPercentualComissao.Text.Replace("%", "")),
                        //prportuncomissap,
                        int.Parse(cmbTabPreco.SelectedValue.ToString()),
                        //tabela_preco,
                        double.Parse(txtTotalDesconto.Text.Replace("R$", "")),
                        //desconto,
                        intTransportadora,
                        txtObservacao.Text,
                        true,
                        GridProduto.RowCount,
                        chkTransformarEmVendaPDV.Checked,
                        double.Parse(txtTotalIPI.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtTotalST.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        int.Parse(cmbOperacaoES.Value.ToString()),
                        int.Parse(cmbEnderecoDeEntrega.Value.ToString()),
                        int.Parse(cmbArmazemNovo.Value.ToString()),
                        intTipoDeFrete,
                        dbPesoLiquido,
                        dblPesoBruto,
                        iVolume);

                    // The new quote code is read back so the item inserts and any later step use
                    // it.
                    _pCodigoOrcamento = _Orcamento.Codigoorcamento();
                }

                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarOrcamento)
                {
                    // Edit and finalize send the same values as Incluir, in the same order, but
                    // lead with the existing _pCodigoOrcamento instead of the constant 1.
                    _Orcamento.Alterar(_pCodigoOrcamento, dtDataInclusao.Value, int.Parse(txtCliente.Text), int.Parse(txtVendedor.Text), double.Parse(txtTotalOrcamento.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                       double.Parse(txtTotalOutrasDespesas.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtTotalFrete.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtValorTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtTotalComissao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtQtdItens.Text), double.Parse(txtTotalCusto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtLucro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        0,
                        double.Parse(txtPercentualComissao.Text.Replace("%", "")), int.Parse(cmbTabPreco.SelectedValue.ToString()), double.Parse(txtTotalDesconto.Text.Replace("R$", "")),
                       intTransportadora, txtObservacao.Text, true,
                        /*Itens*/
                        GridProduto.RowCount, chkTransformarEmVendaPDV.Checked,
                        double.Parse(txtTotalIPI.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtTotalST.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        int.Parse(cmbOperacaoES.Value.ToString()), int.Parse(cmbEnderecoDeEntrega.Value.ToString()),
                        int.Parse(cmbArmazemNovo.Value.ToString()),
                        intTipoDeFrete, dbPesoLiquido, dblPesoBruto, iVolume);

                }

                // This runs for every action, including delete and reversal, so the stored items
                // are always rebuilt from the current grid rows.
                _ItemOrcamento.ExcluirItensOrcamento(dllConexao.Ambiente.ObterInstancia().Empresa, _pCodigoOrcamento);

                // Items are numbered 1, 2, 3 … in grid order; a three-row grid saves sequences 1
                // to 3.
                var lngSequenciaItem = 1;

                foreach (DataGridViewRow dr in GridProduto.Rows)
                {
                    // Cells are read by column header name. The warehouse comes from the header
                    // combo for every item, and the price table argument is fixed at 1. The "ST?"
                    // cell maps "0" to false and any other text to true. Any cell that fails to
                    // parse throws into the outer catch, which cancels the transaction.
                    _ItemOrcamento.Incluir(_pCodigoOrcamento, //Codigo
                        int.Parse(dr.Cells["Código"].Value.ToString()),//CodigoProduto,
                        int.Parse(dr.Cells["codigocor"].Value.ToString()),//CodigoCor,
                        int.Parse(dr.Cells["codigotamanho"].Value.ToString()),//CodigoTamanho,
                        double.Parse(dr.Cells["Qtd."].Value.ToString()),//qtde,
                        double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),//Preco,
                        double.Parse(dr.Cells["Total"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),//Total,
                        int.Parse(cmbArmazemNovo.Value.ToString()),
                        double.Parse(dr.Cells["Custo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),//Custo,
                        1, //Tabela de Preco
                        double.Parse(dr.Cells["Apr."].Value.ToString()),//QtdAprovada, 
                        0, /*ItemAmarracaoComissao*/
                        int.Parse(dr.Cells["Sku"].Value.ToString()), lngSequenciaItem,//sequenciaitem
                        dr.Cells["CFOP"].Value.ToString(),
                        double.Parse(dr.Cells["% IPI"].Value.ToString()), double.Parse(dr.Cells["% ICMS"].Value.ToString()), double.Parse(dr.Cells["% ICMS ST"].Value.ToString()),
                        double.Parse(dr.Cells["% PIS"].Value.ToString()), double.Parse(dr.Cells["% COFINS"].Value.ToString()), double.Parse(dr.Cells["% IRPJ"].Value.ToString()),
                        double.Parse(dr.Cells["% CSLL"].Value.ToString()),
                        double.Parse(dr.Cells["Valor IPI"].Value.ToString()), double.Parse(dr.Cells["Valor ICMS"].Value.ToString()), double.Parse(dr.Cells["Valor ICMS ST"].Value.ToString()),
                        double.Parse(dr.Cells["Valor PIS"].Value.ToString()), double.Parse(dr.Cells["Valor COFINS"].Value.ToString()), double.Parse(dr.Cells["Valor IRPJ"].Value.ToString()),
                        double.Parse(dr.Cells["Valor CSLL"].Value.ToString()),
                        (dr.Cells["ST?"].Value.ToString() == "0" ? false : true),
                        double.Parse(dr.Cells["ICMS INTRA"].Value.ToString()), double.Parse(dr.Cells["ICMS INT.EST"].Value.ToString()),
                        double.Parse(dr.Cells["MVA"].Value.ToString()),
                        double.Parse(dr.Cells["VALOR ICMS INTRA"].Value.ToString()), double.Parse(dr.Cells["VALOR ICMS INT.EST"].Value.ToString()), double.Parse(dr.Cells["REDUCAO BASE"].Value.ToString()),

                        double.Parse(dr.Cells["Base IPI"].Value.ToString()), double.Parse(dr.Cells["Base ICMS"].Value.ToString()), double.Parse(dr.Cells["Base ICMS ST"].Value.ToString()),
                        double.Parse(dr.Cells["Base PIS"].Value.ToString()), double.Parse(dr.Cells["Base COFINS"].Value.ToString()), double.Parse(dr.Cells["Base IRPJ"].Value.ToString()),
                        double.Parse(dr.Cells["Base CSLL"].Value.ToString()), double.Parse(dr.Cells["MVA_ORIGINAL"].Value.ToString()), double.Parse(dr.Cells["% FCP"].Value.ToString()));
                    lngSequenciaItem = lngSequenciaItem + 1;

                }

                // Delete, finalize and reversal run after the items are rewritten, all inside the
                // same transaction.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    _Orcamento.Excluir(_pCodigoOrcamento);
                    Cursor = Cursors.Default;
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarOrcamento)
                {
                    // Finalizar receives the counter-sale flag and may set codigoPedido to the
                    // generated order or sale number.
                    _Orcamento.Finalizar(_pCodigoOrcamento, chkTransformarEmVendaPDV.Checked, ref codigoPedido);
                    Cursor = Cursors.Default;
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    _Orcamento.Estornar(_pCodigoOrcamento);
                    Cursor = Cursors.Default;

                }

                // The commit is reached only when every step above completed without an exception.
                _Orcamento.ConfirmarTransacao();
                MessageBox.Show("Operação Realizada Com Sucesso.", "Orçamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Default;
                // The code is reset and _blnConfirmou set before Close, so whoever opened the form
                // can tell the save went through.
                _pCodigoOrcamento = 0;

                LimparCamposProduto();
                LimparCampos();
                _blnConfirmou = true;
                Close();

                // The follow-up prompt appears only for finalize and only when Finalizar produced
                // a positive code.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarOrcamento)
                {
                    if (codigoPedido > 0)
                    {
                        // Without the counter-sale flag, the code is an order opened in
                        // GerarPedido in edit mode; with it, the code opens in the quick sale
                        // form.
                        if (!chkTransformarEmVendaPDV.Checked)
                        {
                            var result = MessageBox.Show("Pedido: " + (codigoPedido) + " gerado com sucesso." + Environment.NewLine +
                           "Deseja visualizar o pedido gerado? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                var oPedido = new GerarPedido();
                                oPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                                oPedido.Codigo = codigoPedido;
                                oPedido.Show();
                            }

                        }
                        else
                        {

                            var result = MessageBox.Show("Venda Balcão: " + (codigoPedido) + " gerado com sucesso." + Environment.NewLine +
                        "Deseja visualizar a Venda gerada? ", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {

                                var oVenda = new Forms.VendaRapida.Venda_Rapida();
                                oVenda.Acao = Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda;
                                // The long code is converted to int through its text; a value
                                // above int.MaxValue would throw OverflowException.
                                oVenda.CodigoVenda = int.Parse(codigoPedido.ToString());
                                oVenda.Show();
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, the cursor is restored, the transaction cancelled and the
                // message shown; the form stays open with its data intact.
                Cursor = Cursors.Default;
                _Orcamento.CancelarTransacao();
                MessageBox.Show(ex.Message, "Gravar Orçamento - Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns true as soon as one row's quantity exceeds its approved quantity; for example,
        /// Qtd 5 and Apr. 3 give 2 &gt; 0. An empty grid, or one where every row is fully approved
        /// or over-approved, returns false.
        /// </summary>
        private bool ExisteQuantidadePendente()
        {
            foreach (DataGridViewRow dr in GridProduto.Rows)
            {
                if (double.Parse(dr.Cells["Qtd."].Value.ToString()) - double.Parse(dr.Cells["Apr."].Value.ToString()) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calcula total do orçamento
        /// </summary>
        private void CalculaTotalOrcamento()
        {
            try
            {

                double dblvalorST = 0;

                double dblvalorIpi = 0;
                double dblValorFrete = 0;
                double dbPercentualDesconto = 0;
                double dbTotalDesconto = 0;
                double dbTotalOrcamento = 0;
                double dbTotal = 0;
                double dbQtdOrcamento = 0;
                double dblValoraprovado = 0;
                double dblQtdAprovada = 0;
                double dblqtd = 0;
                double dbTotalOrcamentodesconto = 0;
                double dblValor = 0;
                double dblValorDespesas = 0;
                double dbtotalProdutosbruto = 0;
                // In view mode nothing is recalculated, not even the taxes.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                    return;



                /*Refaz o cálculo de impostos*/
                CalcularImpostosPorProduto();

                // When approve-all is checked, every row's approved quantity is overwritten with
                // its quantity before the totals are summed.
                if (chkAprovartodos.Checked)
                {

                    foreach (DataGridViewRow drrow in GridProduto.Rows)
                    {
                        if (chkAprovartodos.Checked)
                            drrow.Cells["Apr."].Value = double.Parse(drrow.Cells["Qtd."].Value.ToString());
                        else
                            drrow.Cells["Apr."].Value = 0;
                    }
                }

                // With an empty grid the summary boxes keep their previous values; only the
                // commission is recalculated, at the end.
                if (GridProduto.RowCount != 0)
                {
                    // This commission pass runs before the totals loop.
                    CalcularComissaoVendedor();

                    var oProdutoCorTamanho = new AcessoADados.ProdutoCorTamanho();
                    foreach (DataGridViewRow dr in GridProduto.Rows)
                    {
                        // Each row's cost is fetched again by product, color and size code and
                        // stored as currency text.
                        dr.Cells["Custo"].Value = oProdutoCorTamanho.RetornaCustoProProdutoCorTamanho(int.Parse(dr.Cells["Código"].Value.ToString()), int.Parse(dr.Cells["CodigoCor"].Value.ToString()), int.Parse(dr.Cells["CodigoTamanho"].Value.ToString())).ToString("C");
                        dblQtdAprovada = double.Parse(dr.Cells["Apr."].Value.ToString());
                        dblqtd = double.Parse(dr.Cells["Qtd."].Value.ToString());

                        dblValor = double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));

                        // A row total uses the approved quantity, not the ordered one: Qtd 10,
                        // Apr. 4 and a price of 2,50 give a total of 10,00.
                        dr.Cells["Total"].Value = (dblQtdAprovada * dblValor).ToString("C");

                        // Two value sums are kept: dblValoraprovado (approved quantity × price)
                        // and dbtotalProdutosbruto (ordered quantity × price).
                        dblValoraprovado = dblValoraprovado + dblQtdAprovada * dblValor;

                        dbtotalProdutosbruto = dbtotalProdutosbruto + dblqtd * dblValor;

                        dbQtdOrcamento = dbQtdOrcamento + dblqtd;
                        // Despite its name, dbTotalOrcamento sums approved quantities and ends up
                        // in txtQtdItensAprovada.
                        dbTotalOrcamento = dbTotalOrcamento + dblQtdAprovada;
                    }

                    dbTotal = Convert.ToDouble(txtTotalComissao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));


                    dbPercentualDesconto = double.Parse(txtPercentualDesconto.Text.Replace("%", ""));

                    dbTotalOrcamentodesconto = double.Parse(txtTotalDesconto.Text.Replace("R$", ""));


                    // The discount applies to the gross value when nothing is approved and to the
                    // approved value otherwise. A discount amount above 0 takes precedence: the
                    // percentage is derived from it, then the amount is recomputed from that
                    // percentage. For example, an amount of 50 on 1000 approved gives 5%, and 50
                    // again. With an amount of 0 and 10%, the amount becomes 100.
                    if (dblValoraprovado == 0)
                    {
                        if (dbTotalOrcamentodesconto > 0)
                        {
                            dbPercentualDesconto = (dbTotalOrcamentodesconto * 100) / dbtotalProdutosbruto;
                            txtPercentualDesconto.Text = (dbPercentualDesconto / 100).ToString("P");
                        }

                        if (dbPercentualDesconto > 0)
                        {
                            dbTotalDesconto = (dbPercentualDesconto / 100) * dbtotalProdutosbruto;
                            txtTotalDesconto.Text = dbTotalDesconto.ToString("C");
                        }

                    }
                    else
                    {
                        if (dbTotalOrcamentodesconto > 0)
                        {
                            dbPercentualDesconto = (dbTotalOrcamentodesconto * 100) / dblValoraprovado;
                            txtPercentualDesconto.Text = (dbPercentualDesconto / 100).ToString("P");
                        }

                        if (dbPercentualDesconto > 0)
                        {
                            dbTotalDesconto = (dbPercentualDesconto / 100) * dblValoraprovado;
                            txtTotalDesconto.Text = dbTotalDesconto.ToString("C");
                        }

                    }

                    // If either ST or IPI fails to parse, both are treated as 0.
                    try
                    {
                        dblvalorST = double.Parse(txtTotalST.Text.Replace("R$", ""));
                        dblvalorIpi = double.Parse(txtTotalIPI.Text.Replace("R$", ""));
                    }
                    catch
                    {
                        dblvalorST = 0;
                        dblvalorIpi = 0;
                    }

                    // Freight and expenses have no local guard; a bad value goes to the outer
                    // catch after the row totals and discount boxes have already been updated.
                    dblValorFrete = double.Parse(txtTotalFrete.Text.Replace("R$", ""));
                    dblValorDespesas = double.Parse(txtTotalOutrasDespesas.Text.Replace("R$", ""));
                    // The products box shows the approved value when any quantity is approved,
                    // otherwise the gross value.
                    txtValorTotalProdutos.Text = (dblValoraprovado > 0 ? dblValoraprovado : dbtotalProdutosbruto).ToString("C");
                    // txtTotalProdutos is built on the gross value and txtTotalOrcamento on the
                    // approved value. With gross 1000, approved 600, ST 20, freight 30, expenses
                    // 0, IPI 10 and discount 30, they show 1030 and 630.
                    txtTotalProdutos.Text = (dbtotalProdutosbruto + dblvalorST + dblValorFrete + dblValorDespesas + dblvalorIpi - dbTotalDesconto).ToString("C");
                    txtTotalOrcamento.Text = (dblValoraprovado + dblvalorST + dblValorFrete + dblValorDespesas + dblvalorIpi - dbTotalDesconto).ToString("C");

                    txtQtdItens.Text = dbQtdOrcamento.ToString();
                    txtQtdItensAprovada.Text = dbTotalOrcamento.ToString();
                }

                // This commission pass runs even when the grid is empty or view mode was not
                // reached.
                CalcularComissaoVendedor();
            }
            catch (Exception ex)
            {
                // Any parse failure in the recalculation ends here, and the boxes updated before
                // the failure keep their new values.
                MessageBox.Show(ex.Message, "Erro em calcular total do Orcamento.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtFrete_TextChanged(object sender, EventArgs e)
        {
            // Every text change in the freight box reruns the full recalculation, including the
            // tax pass and a cost lookup per row.
            CalculaTotalOrcamento();
        }

        private void txtOutrasDespesas_TextChanged(object sender, EventArgs e)
        {
            // Every text change in the expenses box reruns the full recalculation in the same way.
            CalculaTotalOrcamento();
        }


        private void txtIPI_TextChanged(object sender, EventArgs e)
        {
            // Every text change in the IPI box reruns the full recalculation in the same way.
            CalculaTotalOrcamento();
        }


    }
}

/*
 * Saves and edits quick-sale records from the sales form. Save checks the cash register,
 * warehouse, client, seller, items, payment split, stock and SKU reservations. It then writes
 * everything in one transaction on _VendaBalcao: the sale header (insert or update), the items,
 * client prices and registration-number links, and, for finished sales, the financial entries and
 * stock movement, before it commits. The form-wide _EnuAcao decides which path runs. Edit sets it
 * to Estornar or Alterar and unlocks the fields for a later Save, and Save turns FinalizarVenda
 * and successful reversals into GravarVenda along the way. After commit the saved sale is reloaded
 * and the form goes read-only.
 */
using BrasaTec.AcessoADados;
using BrasaTec.REST;
using System;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{ 
    public partial class Venda_Rapida : Form
    {
        /// <summary>
        /// Save button. Returns early, with a message, at the first failed check. No transaction is
        /// open during validation, so those returns write nothing. Any exception, including
        /// int.Parse or double.Parse failing on a blank box or cell, ends in the catch at the
        /// bottom.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            // True only between the flag set just before IniciarTransacao and the commit, or a
            // rollback that clears it. The catch reads it to decide whether to roll back.
            bool blnTransacaoAberta = false;
            try
            {
                Boolean blnProdutoContemVariosSku = false;
                // A closed cash register blocks every save path, including reversals and pre-sale
                // finalization.
                if (!new AcessoADados.AberturaFechamentoCaixa().CaixaAberto(int.Parse(cmbCaixa.Value.ToString())))
                {
                    MessageBox.Show("O caixa encontra-se fechado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Checks only the displayed text, while later code parses cmbArmazemNovo.Value. A
                // non-numeric Value still throws into the catch.
                if (cmbArmazemNovo.Text == "")
                {
                    MessageBox.Show("Informe o armazem.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //---

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarVenda)
                {
                    // Finalizing always counts as a sale for the stock and reservation checks
                    // below, unless the quote box later switches the written operation.
                    _strOperacao = "VENDA";
                    if (_UtilizaPreVenda)
                    {
                        #region ALTERAR O PRÉ DE UMA NF-C EJÁ FEITA
                        // With the ESTORNAR permission, Save on a pre-sale being finalized does
                        // not save. It loads the sale and switches the action to Acao_GravarVenda,
                        // and the return below ends the click either way, so a second click saves.
                        if (new Usuario().VerificaPermissao("VENDA_RAPIDA", "ESTORNAR", true))
                        {
                            // An empty NFC-e key means no electronic invoice is recorded for this
                            // sale. Any key, even for a rejected NFC-e, blocks this path, unlike
                            // btAlterar_Click, which also accepts a rejected one.
                            if (_strChaveEletronicaNFCe == "")
                            {
                                // The sale is loaded before the action changes, so the fields
                                // enabled next show the stored pre-sale.
                                CarregarVendaBalcao();
                                // With the action no longer FinalizarVenda, the next Save skips
                                // this region and runs the full GravarVenda path.
                                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda;
                                HabilitaCampos(true);
                                btAbandonar.Enabled = true;
                                btSair.Enabled = false;
                                btEstornar.Enabled = false;
                                btSalvar.Enabled = true;
                                btImprimir.Enabled = false;
                                btAlterar.Enabled = false;
                                btExcluir.Enabled = false;
                                btFluxoCaixa.Enabled = false;
                                btNovo.Enabled = false;
                                txtNumeroVenda.Enabled = false;
                                grpFormaPagamento.Enabled = true;
                                // The warehouse and price-by-payment combo stay locked here, so
                                // the stored pre-sale keeps them when finalized.
                                cmbArmazemNovo.Enabled = false;
                                cmbFormaPagamento_PRECO.Enabled = false;

                                // The grid column at index 7 becomes editable only when
                                // _blnQtdIgualANumeroSerie is false.
                                if (!_blnQtdIgualANumeroSerie)
                                    GridProdutos.Columns[7].ReadOnly = false;
                                else
                                    GridProdutos.Columns[7].ReadOnly = true;

                                _strOperacao = "VENDA";
                            }
                            else
                            {
                                MessageBox.Show("Não é possível alterar o NFCe, pois o mesmo já foi enviado para o Sefaz.", "Alterar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            return;
                        }
                        #endregion
                    }
                    // Without the permission the pre-sale is finalized as it stands.
                    _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda;
                }

                //---

                int intTabelaDePreco = 0;
                double dbValorDesconto = 0;
                double dbValorAcrescimo = 0;
                double dbValorPago;
                double dbTotalVenda = 0;
                double dbTotalTroco = 0;
                int intArmazem;
                //---

                //--- Validações
                dbValorDesconto = double.Parse(txtValorDesconto.Text.Replace("R$", ""));
                // Discount and increase strip only "R$". A leftover "R" or "$" makes Parse throw
                // into the catch, while the three amounts below strip those letters too. The space
                // left after "R$" is accepted because double.Parse allows leading and trailing
                // white space.
                dbValorAcrescimo = double.Parse(txtValorAcrescimo.Text.Replace("R$", ""));

                dbValorPago = double.Parse(txtValorPago.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dbTotalVenda = double.Parse(txtTotalVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                dbTotalTroco = double.Parse(txtValorTroco.Text.Replace("R$", "").Replace("R", "").Replace("$", ""));
                // The warehouse code is captured once here for the header write, while the stock
                // checks re-read cmbArmazemNovo.Value on each call.
                intArmazem = int.Parse(cmbArmazemNovo.Value.ToString());
                //---

                //Definindo código de cliente, vendedor e tabela de preco
                if (txtBuscarCliente.Tag.ToString() == "")
                {
                    // An empty Tag means no client was picked. Later code parses the Tag as the
                    // client code.
                    MessageBox.Show("Informe o cliente.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtBuscarCliente.Focus();
                    return;
                }

                // The seller is required in both the text box and the combo, and both messages
                // focus txtVendedor. The text box is later parsed as the seller code, so
                // non-numeric text throws into the catch.
                if (txtVendedor.Text == "")
                {
                    MessageBox.Show("Informe o vendedor.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtVendedor.Focus();
                    return;
                }
                if (cmbVendedor.Text == "")
                {
                    MessageBox.Show("Informe o vendedor.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtVendedor.Focus();
                    return;
                }
                try
                {
                    // Any failure, such as no selection (null SelectedValue) or a non-numeric
                    // value, falls back to 0 instead of blocking the save.
                    intTabelaDePreco = int.Parse(cmbTabelaPreco.SelectedValue.ToString());
                }
                catch
                {
                    intTabelaDePreco = 0;
                }
                //---
                //--- Validando Grid de Produtos
                if (GridProdutos.Rows.Count == 0)
                {
                    MessageBox.Show("Informe no mínimo um produto para venda.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //---
                #region VALIDAÇÕES
                //---
                if (_EhPreVenda && _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // The booth number is required only for a new pre-sale, and only when the
                    // global setting read for code 1035 is "1".
                    if (_global.RetornarValorPorCodigo(1035) == "1")
                    {
                        if (txtNumeroGuiche.Text == "")
                        {
                            MessageBox.Show("Informe o Guichê que se encontra a mercadora do cliente.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtNumeroGuiche.Focus();
                            return;
                        }
                    }
                }
                //---
                //Validar forma de pagamento
                if (!_EhPreVenda || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda)
                {
                    if (chkOrcamento.Checked == false) //Somente quando não for orçamento, faz as validações de troco
                    {
                        // Both sides are rounded to cents before comparing. Example: paid 100.00,
                        // change 5.00, total 95.00 gives 95.00, which is not below 95.00, so it
                        // passes. With change 10.00 it gives 90.00 < 95.00 and is rejected.
                        // Overpaying is allowed.
                        if (Math.Round(dbValorPago - dbTotalTroco, 2) < Math.Round(dbTotalVenda, 2))
                        {
                            MessageBox.Show("O total pago não confere com o total da venda.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    // The cash boxes are parsed again here rather than reusing the locals. When
                    // change is due and cash was given, the change may not exceed the cash: cash
                    // 20.00 with change 30.00 gives -10.00 and is rejected. With zero cash the
                    // check is skipped.
                    if (double.Parse(txtValorTroco.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
                    {
                        if (double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
                        {
                            //---
                            if (double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) - double.Parse(txtValorTroco.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) < 0)
                            {
                                MessageBox.Show("Verifique a forma de pagamento.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }

                    // Any card amount needs card installments already filled into
                    // _DTParcelasCartao. A null table and an empty table give the same message.
                    // The table is cleared after every successful save.
                    if (double.Parse(txtValorCartao.Text.Replace("R$", "")) > 0)
                    {
                        if (_DTParcelasCartao == null)
                        {
                            MessageBox.Show("Informe as parcelas do cartão.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtValorCartao.Focus();
                            return;
                        }
                        if (_DTParcelasCartao.Rows.Count == 0)
                        {
                            MessageBox.Show("Informe as parcelas do cartão.", "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtValorCartao.Focus();
                            return;
                        }
                    }

                    //Validar ESTOQUES SOMENTE PARA VENDA
                    if (_strOperacao == "VENDA")
                    {
                        // Collects the names of products short of stock so that all of them are
                        // shown in one message.
                        String strValidarEstoque = "";
                        // Estornar is not in this list, so reversal saves skip both the stock and
                        // the reservation checks.
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda)
                        {
                            // The balance checks run only when _VendaSomenteComEstoque is set. The
                            // reservation check further down runs either way.
                            if (_VendaSomenteComEstoque)
                            {
                                foreach (DataGridViewRow linha in GridProdutos.Rows)
                                {
                                    // Runs before the quantity check and stops at the first
                                    // registration number whose balance in the chosen warehouse is
                                    // zero or less.
                                    if (linha.Cells["Nº Série"].Value.ToString() != "")
                                    {
                                        Double dblSaldoRegistro = new AcessoADados.produto_imei().RetornaSaldoNumeroRegistro(Int32.Parse(linha.Cells["codigoproduto"].Value.ToString()), linha.Cells["Nº Série"].Value.ToString().Trim(), int.Parse(cmbArmazemNovo.Value.ToString()));
                                        if (dblSaldoRegistro <= 0)
                                        {
                                            MessageBox.Show("O Nº Registro " + linha.Cells["Nº Série"].Value.ToString().Trim() + " não possui saldo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return;
                                        }
                                    }
                                }
                                //---
                                foreach (DataGridViewRow linha in GridProdutos.Rows)
                                {
                                    // Each row is compared alone against the available balance for
                                    // its product, color and size. Two rows of the same variant
                                    // are each checked against the full balance, not against their
                                    // sum.
                                    if (double.Parse(linha.Cells["Qtd."].Value.ToString()) > new AcessoADados.Estoque().RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(int.Parse(linha.Cells["codigoproduto"].Value.ToString()), int.Parse(linha.Cells["codigocor"].Value.ToString()), int.Parse(linha.Cells["codigotamanho"].Value.ToString()), int.Parse(cmbArmazemNovo.Value.ToString())))
                                    {
                                        strValidarEstoque = strValidarEstoque + linha.Cells["Descrição Produto"].Value.ToString() + Environment.NewLine;
                                    }
                                }
                                //---
                                if (strValidarEstoque != "")
                                {
                                    MessageBox.Show("Existem itens sem estoque suficiente para finalizar a venda. " + Environment.NewLine + "Produtos:" + Environment.NewLine + strValidarEstoque + Environment.NewLine, "Venda Balcão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            //---

                            #region FINALIZAVENDA_RESERVA
                            //Garantir que não está sendo possível faturar pedido com reserva sem poder para tal
                            string strSKU = "";
                            // The three ref outputs are declared outside the loop, so they keep
                            // the last values written to them from one row to the next.
                            double dblQtdReservadaAPI = 0;
                            int codigoReservaAPI = 0;
                            string strCodigosPedido = "";
                            bool bolRetornoFaturarComReservaParaOutroPedido = false;
                            strValidarEstoque = "";

                            foreach (DataGridViewRow linha in GridProdutos.Rows)
                            {
                                // The Sku cell must parse as an int. Rows with Sku 0 or less skip
                                // the reservation lookup.
                                if (int.Parse(linha.Cells["Sku"].Value.ToString()) > 0)
                                {
                                    strSKU = "Sku: " + linha.Cells["Sku"].Value + " - " + linha.Cells["Cor"].Value.ToString() + " - " + linha.Cells["Tam."].Value.ToString();
                                    Rest_sku rk = new Rest_sku();
                                    // Asks the REST service how much of this SKU is reserved in
                                    // the warehouse, and which reservation and order codes hold
                                    // it. The answers come back through the ref arguments.
                                    rk.RetornaQtdReservadaPorSKU(int.Parse(linha.Cells["Sku"].Value.ToString()), int.Parse(cmbArmazemNovo.Value.ToString()), ref dblQtdReservadaAPI, ref codigoReservaAPI, ref strCodigosPedido);
                                    if (dblQtdReservadaAPI > 0)
                                    {
                                        // Flags the row when the stock left after this sale would
                                        // not cover the reservation. Example: available 10,
                                        // selling 8, reserved 3 gives 2 < 3, so it is flagged.
                                        // Selling 7 leaves 3, which is not below 3, so it passes.
                                        if (new AcessoADados.Estoque().RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(int.Parse(linha.Cells["codigoproduto"].Value.ToString()), int.Parse(linha.Cells["codigocor"].Value.ToString()), int.Parse(linha.Cells["codigotamanho"].Value.ToString()), int.Parse(cmbArmazemNovo.Value.ToString())) - double.Parse(linha.Cells["Qtd."].Value.ToString()) < dblQtdReservadaAPI)
                                        {
                                            strValidarEstoque = strValidarEstoque + linha.Cells["Descrição Produto"].Value.ToString() + Environment.NewLine;
                                            bolRetornoFaturarComReservaParaOutroPedido = true;
                                            // Only the first flagged row is reported, so strSKU
                                            // and dblQtdReservadaAPI in the prompt describe that
                                            // row.
                                            break; //Caso 1 ocorrencia já não valida mais, caso precise verificar todo lancamento, remove esse break
                                        }


                                    }
                                }
                            }

                            if (bolRetornoFaturarComReservaParaOutroPedido)
                            {
                                if (strValidarEstoque != "")
                                {
                                    // Yes continues the save despite the reservation. No returns
                                    // before any transaction opens.
                                    DialogResult resposta = MessageBox.Show("O SKU " + strSKU + " encontra-se com " + dblQtdReservadaAPI + " unidade(s) reservada(s). " + "Pedido(s): " + strCodigosPedido + Environment.NewLine + Environment.NewLine + "DESEJA CONTINUAR?", "Torvelia ERP", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                    if (resposta == DialogResult.No)
                                        return;

                                }
                            }
                            #endregion
                        }
                    }
                //---
                }
                // This reduces to _EhPreVenda, GravarVenda or Estornar. A plain new or edited sale
                // outside pre-sale mode skips the registration-number check.
                if (!(!_EhPreVenda && _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda) || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    //---
                    //Quando o produto selecionado controlar nº registro, então o usuaário deverá informar o registros dos itens
                    Boolean EhPreenchido = false;
                    // EhPreenchido becomes true as soon as a row that controls registration
                    // numbers has an empty "Nº Série". The loop stops at that row.
                    foreach (DataGridViewRow linha in GridProdutos.Rows)
                    {
                        if (linha.Cells["ControlaNumeroRegistro"].Value.ToString() == "1")
                        {
                            if (linha.Cells["Nº Série"].Value.ToString() == "")
                            {
                                EhPreenchido = true;
                                break;
                            }
                        }
                    }
                    if (EhPreenchido)
                    {
                        // Preencher_DT_Registros must return true for the save to go on. Otherwise
                        // the numbers are treated as missing.
                        if (Preencher_DT_Registros() == false)
                        {
                            MessageBox.Show("É obrigatório informar o Nº de Registros.", "Controle de Nº de Registros", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    //---
                }
                #endregion

                // While the price-by-payment group is visible, its payment form is required.
                if (grpPrecoPorFormaPagamento.Visible == true)
                {
                    if (cmbFormaPagamento_PRECO.Text == "")
                    {
                        MessageBox.Show("Informe a forma de pagamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbFormaPagamento_PRECO.Focus();
                        return;
                    }
                }

                // Save is disabled before writing starts. Only the rollback paths for a failed
                // header insert, a failed reversal and the catch turn it back on.
                btSalvar.Enabled = false;
                // The flag is set before IniciarTransacao, so an exception thrown by
                // IniciarTransacao itself also reaches CancelarTransacao in the catch.
                blnTransacaoAberta = true;
                _VendaBalcao.IniciarTransacao();

                // Set after all validation, so the stock checks gated on "VENDA" above ran with
                // the earlier value. Only the records written below carry "ORCAMENTO".
                if (chkOrcamento.Checked)
                    _strOperacao = "ORCAMENTO";

                //---
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // Incluir returns an empty string on success. Any other text is an error
                    // message, shown to the user after the rollback.
                    string strRetorno = "";
                    strRetorno =
                        _VendaBalcao.Incluir(
                            int.Parse(cmbCaixa.Value.ToString()),   //Caixa
                            tooUsuario.Text,    //UsuárioCAD
                            int.Parse(txtBuscarCliente.Tag.ToString()), //Cliente
                            int.Parse(txtVendedor.Text),    //Vendedor
                            0,
                            double.Parse(txtPercentualComissao.Text.Replace("%", "")),
                            double.Parse(txtTotalVenda.Text.Replace("R$", "")),
                            double.Parse(txtValorDesconto.Text.Replace("R$", "")),
                            double.Parse(txtValorAcrescimo.Text.Replace("R$", "")),
                            double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorCartao.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorPago.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorTroco.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtSomatorioItens.Text),
                            chkOrcamento.Checked,
                            double.Parse(txtValorCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            int.Parse(txtVolume.Text),
                            false,
                            intTabelaDePreco,
                            double.Parse(txtDescontoPerTotal.Text.Replace("%", "")),
                            double.Parse(txtTotalProdutos.Text.Replace("R$", "")),
                            txtNumeroGuiche.Text,
                            intArmazem,
                            _strOperacao,
                            _intFormaDePagamento,
                            txtObservacaoVenda.Text
                            );

                    if (strRetorno != "")
                    {
                        _VendaBalcao.CancelarTransacao();
                        btSalvar.Enabled = true;
                        MessageBox.Show("Algo deu errado, informe ao suporte. " + Environment.NewLine + Environment.NewLine + strRetorno, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Every later write (items, client prices, registration links, finance and
                    // ConcluirVenda) is keyed on _pCodigoVenda. In the other actions this method
                    // leaves the field as it was before the save.
                    _pCodigoVenda = _VendaBalcao.CodigoVenda();
                }
                else
                {
                    // This reduces to Estornar, GravarVenda or Alterar. The sale number comes from
                    // txtNumeroVenda. The result of Alterar is not checked, so only an exception
                    // stops the save here. The argument order differs from Incluir: the credit
                    // value comes before the quote flag, and no payment-form code is passed.
                    if (!(_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Estornar && _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda) || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    {
                        _VendaBalcao.Alterar(
                            int.Parse(txtNumeroVenda.Text),
                            int.Parse(cmbCaixa.Value.ToString()),
                            tooUsuario.Text,
                            int.Parse(txtBuscarCliente.Tag.ToString()),
                            int.Parse(txtVendedor.Text),
                            0,
                            double.Parse(txtPercentualComissao.Text.Replace("%", "")),
                            double.Parse(txtTotalVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                            double.Parse(txtValorDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                            double.Parse(txtValorAcrescimo.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                            double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorCheque.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorCartao.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorPago.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtValorTroco.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            double.Parse(txtSomatorioItens.Text),
                            double.Parse(txtValorCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()),
                            chkOrcamento.Checked,
                            int.Parse(txtVolume.Text),
                            false,
                            intTabelaDePreco,
                            double.Parse(txtDescontoPerTotal.Text.Replace("%", "")),
                            double.Parse(txtTotalProdutos.Text.Replace("R$", "")),
                            txtNumeroGuiche.Text,
                            intArmazem,
                            _strOperacao,
                            txtObservacaoVenda.Text
                            );
                    }
                }
                //---

                //--- Devolver estoque quando estorno
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    // Quotes never moved stock, so only real sales get stock returned. On success
                    // the action becomes GravarVenda, so the finance and stock block below posts
                    // the edited sale afresh. On failure the error is shown and the save is
                    // rolled back.
                    if (!_EhOrcamento) //Quando nãoi for orçamento, mos estorno o estoque.
                    {
                        if (EstornarMovimentacaoEstoque(false))
                        {
                            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda;
                            // An error refreshing the client totals is swallowed, so it cannot
                            // undo a successful reversal.
                            try
                            {
                                new AcessoADados.Cliente().AtualizarTotaisPorCliente(int.Parse(txtBuscarCliente.Tag.ToString()));
                            }
                            catch { }
                        }
                        else
                        {
                            // The flag is cleared because the transaction is already rolled back.
                            // Save is re-enabled so the user can retry.
                            _VendaBalcao.CancelarTransacao();
                            blnTransacaoAberta = false;
                            btSalvar.Enabled = true;
                            MessageBox.Show("Erro ao estornar.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                }
                //---
                _VendaBalcao.ExcluirItemVendaBalcao(_pCodigoVenda);
                // The items are replaced as a whole: the sale's items are deleted first, then
                // every grid row is inserted again, so removed rows disappear and edited rows are
                // stored fresh.
                foreach (DataGridViewRow dr in GridProdutos.Rows)
                {
                    // Records the price of each row for this client and sale, using the Preço cell
                    // without "R$".
                    new AcessoADados.PrecoClienteProduto().Incluir(int.Parse(dr.Cells["codigoproduto"].Value.ToString()), int.Parse(dr.Cells["CodigoCor"].Value.ToString()), int.Parse(dr.Cells["CodigoTamanho"].Value.ToString()), int.Parse(txtBuscarCliente.Tag.ToString()), double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")), tooUsuario.Text, 0, _pCodigoVenda);

                    // The item number comes from the row's "Item" cell, and the warehouse is
                    // re-read from the combo for every row.
                    _VendaBalcao.IncluirItem(_pCodigoVenda, int.Parse(dr.Cells["codigoproduto"].Value.ToString()), int.Parse(dr.Cells["CodigoCor"].Value.ToString()), int.Parse(dr.Cells["CodigoTamanho"].Value.ToString()), double.Parse(dr.Cells["Qtd."].Value.ToString()), double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")), double.Parse(dr.Cells["Total Item"].Value.ToString().Replace("R$", "")), int.Parse(dr.Cells["Item"].Value.ToString()), dr.Cells["ncm"].Value.ToString(), int.Parse(cmbArmazemNovo.Value.ToString()), dr.Cells["ControlaNumeroRegistro"].Value.ToString(), dr.Cells["Nº Série"].Value.ToString());
                  }
                try
                {
                    // Deletes the registration-number links of the sale before re-adding them. A
                    // failure here is ignored and the save goes on.
                    new produto_imei().Excluir_Registro_VendaBalca(_pCodigoVenda);
                }
                catch { }
                //---
                foreach (DataGridViewRow dr in GridProdutos.Rows)
                {
                    if (dr.Cells["ControlaNumeroRegistro"].Value.ToString() == "1")
                    {
                        // Only rows whose ControlaNumeroRegistro is "1" get a link, holding the
                        // row's SKU and "Nº Série".
                        new produto_imei().Incluir_Registro_VendaBalcao(_pCodigoVenda, int.Parse(dr.Cells["codigoproduto"].Value.ToString()), int.Parse(dr.Cells["Sku"].Value.ToString()), dr.Cells["Nº Série"].Value.ToString());
                    }
                }
                //---
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo && _UtilizaPreVenda == true && txtNumeroVenda.Text == "") //Pré-Venda
                {
                    // A new pre-sale without a sale number is only marked as a pre-sale. Finance
                    // and stock wait until it is finalized through GravarVenda.
                    _VendaBalcao.PreVendaRealizada(_pCodigoVenda);
                }
                else
                {
                    // Finance and stock run when finalizing (GravarVenda, including a successful
                    // reversal) or whenever pre-sales are off, even for a plain Alterar. An
                    // Alterar of a pre-sale, or a new sale with a number already shown, stops
                    // after the items and commits.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda || _UtilizaPreVenda == false)
                    {
                        // On failure the transaction is rolled back and the form cleared. Unlike a
                        // failed header insert, Save stays disabled here.
                        if (!this.GerarFinanceiro())
                        {
                            _VendaBalcao.CancelarTransacao();
                            MessageBox.Show("Erro ao GerarFinanceiro da venda, entre em contato com o suporte.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LimparCampos();
                            LimparCamposProduto();
                            return;
                        }
                        if (blnProdutoContemVariosSku)
                        {
                            if (!LancaEstoqueDeProdutosSemEstoqueQuantidadeVendida())
                            {
                                _VendaBalcao.CancelarTransacao();
                                MessageBox.Show("Erro ao LancaEstoqueDeProdutosSemEstoqueQuantidadeVendida, entre em contato com o suporte.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                LimparCampos();
                                LimparCamposProduto();
                                return;
                            }
                        }
                        // Stock is moved only after the financial entries succeed. Either failing
                        // rolls back everything written since IniciarTransacao.
                        if (!MovimentarEstoque())
                        {
                            _VendaBalcao.CancelarTransacao();
                            MessageBox.Show("Erro ao MovimentarEstoque na venda, entre em contato com o suporte.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LimparCampos();
                            LimparCamposProduto();
                            return;
                        }



                        // Concludes the sale only after finance and stock succeed. The
                        // client-total refresh after it ignores errors.
                        _VendaBalcao.ConcluirVenda(_pCodigoVenda, tooUsuario.Text, int.Parse(txtBuscarCliente.Tag.ToString()));
                        try
                        {
                            new AcessoADados.Cliente().AtualizarTotaisPorCliente(int.Parse(txtBuscarCliente.Tag.ToString()));
                        }
                        catch { }

                    }
                }
                // Everything from the header to ConcluirVenda becomes permanent together here.
                _VendaBalcao.ConfirmarTransacao();
                blnTransacaoAberta = false;

                // An Alterar save shows no message. After a successful reversal the action is
                // already GravarVenda, so the finalize messages show.
                if ((_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar) || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda)
                {
                    if (chkOrcamento.Checked)
                    {
                        MessageBox.Show("Orçamento realizado com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The quote flag is read from the checkbox again, independent of
                        // _strOperacao.
                        var resposta = MessageBox.Show("Deseja imprimir o orçamento?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (resposta == DialogResult.Yes)
                        {
                            // The number box is filled with the saved code before the print
                            // handler is called with the same sender and arguments.
                            txtNumeroVenda.Text = _pCodigoVenda.ToString();
                            btImprimir_Click(sender, e);
                        }
                    }
                    else
                    {
                        if (_EhPreVenda)
                        {
                            // For a pre-sale, GravarVenda means it was just finalized. Any other
                            // action means only the pre-sale was recorded.
                            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda)
                            {
                                // The change dialog shows only for positive change, using the
                                // value parsed before the transaction.
                                if (dbTotalTroco > 0)
                                {
                                    Troco obj = new Troco();
                                    obj.ValorTroco = dbTotalTroco;
                                    obj.ShowDialog();
                                }
                                MessageBox.Show("Venda finalizada com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Clearing the flag makes a later Edit on this sale take the
                                // Estornar path in btAlterar_Click.
                                _EhPreVenda = false;
                                var resposta = MessageBox.Show("Deseja imprimir a Venda?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                if (resposta == DialogResult.Yes)
                                {
                                    txtNumeroVenda.Text = _pCodigoVenda.ToString();
                                    btImprimir_Click(sender, e);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Pré-Venda realizada com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {
                            if (dbTotalTroco > 0)
                            {
                                Troco obj = new Troco();
                                obj.ValorTroco = dbTotalTroco;
                                obj.ShowDialog();
                            }
                            MessageBox.Show("Venda finalizada com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            var resposta = MessageBox.Show("Deseja imprimir a Venda?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (resposta == DialogResult.Yes)
                            {
                                txtNumeroVenda.Text = _pCodigoVenda.ToString();
                                btImprimir_Click(sender, e);
                            }
                        }
                    }
                }

                // Runs after the messages and printing, while the form still holds the saved data.
                InformarLotes();

                // The code is kept in a local across the two clear calls and put back before the
                // grid is rebuilt and CarregarVendaBalcao runs.
                int codigoVenda = _pCodigoVenda;
                LimparCampos();
                LimparCamposProduto();
                _pCodigoVenda = codigoVenda;
                CriarGridProduto();
                CarregarVendaBalcao();
                // Leaves the form read-only. Clearing the installments means the next card sale
                // must enter them again.
                grpFormaPagamento.Enabled = false;
                HabilitaCampos(false);
                _DTParcelasCartao = null;
            }
            catch (Exception ex)
            {
                // When a transaction is open, rolls back whatever was written and re-enables Save
                // so the user can retry.
                if (blnTransacaoAberta)
                {
                    _VendaBalcao.CancelarTransacao();
                    btSalvar.Enabled = true;
                }
                // Estornar and Print are disabled on any error, including parse errors thrown
                // during validation before a transaction opens.
                btEstornar.Enabled = false;
                btImprimir.Enabled = false;
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edit button. It sets _EnuAcao from _EhPreVenda and unlocks the fields. A following Save
        /// reads that action to choose between reversal and plain update.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e)
        {
            if (!new AcessoADados.AberturaFechamentoCaixa().CaixaAberto(int.Parse(cmbCaixa.Value.ToString())))
            {
                MessageBox.Show("O caixa encontra-se fechado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A sale not in pre-sale mode is reversed and saved again (Estornar). A pre-sale is
            // just edited (Alterar).
            if (_EhPreVenda == false)
                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;
            else
                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;

            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
            {
                // Without the ESTORNAR permission nothing is unlocked and no message is shown, but
                // _EnuAcao already stays set to Estornar.
                if (new Usuario().VerificaPermissao("VENDA_RAPIDA", "ESTORNAR", true))
                {
                    // Editing is allowed when no NFC-e key exists or when the NFC-e was rejected.
                    // Otherwise the message below refuses.
                    if (_strChaveEletronicaNFCe == "" || _blnNFCeRejeitada == true)
                    {
                        // Save and Abandonar become the exits while Exit, New, Print and the other
                        // actions are locked. This path leaves the warehouse and price-by-payment
                        // combos as they were.
                        HabilitaCampos(true);
                        btAbandonar.Enabled = true;
                        btSair.Enabled = false;
                        btSalvar.Enabled = true;
                        btEstornar.Enabled = false;
                        btImprimir.Enabled = false;
                        btAlterar.Enabled = false;
                        btExcluir.Enabled = false;
                        btNovo.Enabled = false;
                        txtNumeroVenda.Enabled = false;
                        grpFormaPagamento.Enabled = true;

                        if (!_blnQtdIgualANumeroSerie)
                            GridProdutos.Columns[7].ReadOnly = false;
                        else
                            GridProdutos.Columns[7].ReadOnly = true;
                    }
                    else
                    {
                        MessageBox.Show("Não é possível alterar o NFCe, pois o mesmo já foi enviado para o Sefaz.", "Alterar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
            {
                // Editing a pre-sale needs no permission and has no NFC-e check.
                HabilitaCampos(true);
                btAbandonar.Enabled = true;
                btSair.Enabled = false;
                btSalvar.Enabled = true;
                btEstornar.Enabled = false;
                btImprimir.Enabled = false;
                btAlterar.Enabled = false;
                btExcluir.Enabled = false;
                btNovo.Enabled = false;
                txtNumeroVenda.Enabled = false;
                grpFormaPagamento.Enabled = true;
                if (!_blnQtdIgualANumeroSerie)
                    GridProdutos.Columns[7].ReadOnly = false;
                else
                    GridProdutos.Columns[7].ReadOnly = true;

            }
            //---
            else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GravarVenda)
            {
                HabilitaCampos(true);
                btAbandonar.Enabled = true;
                btSair.Enabled = false;
                btSalvar.Enabled = true;
                btEstornar.Enabled = false;
                btImprimir.Enabled = false;
                btAlterar.Enabled = false;
                btExcluir.Enabled = false;
                btNovo.Enabled = false;
                txtNumeroVenda.Enabled = false;
                grpFormaPagamento.Enabled = true;

                if (!_blnQtdIgualANumeroSerie)
                    GridProdutos.Columns[7].ReadOnly = false;
                else
                    GridProdutos.Columns[7].ReadOnly = true;
            }
        }
    }
}

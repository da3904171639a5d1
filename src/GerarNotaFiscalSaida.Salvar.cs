/*
 * Saves an outgoing electronic invoice (NFe) from the form, and lets the user pick an order to
 * load into it. btSalvar_Click first runs a chain of field checks. The first failing check shows a
 * message, often switches to the tab holding the field, and returns before anything is written.
 * After that it opens a transaction on _NotaFiscalSaida and inserts, updates or deletes the
 * invoice header according to _EnuAcao. It then rebuilds the items and installments from the two
 * grids, commits, and closes the form. On any exception the catch block calls CancelarTransacao.
 * btProcurarPedido_Click fills txtPedido from a chosen order, then runs CarregarPedido and
 * AplicarOperacaoES in that order.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using ConexaoDB;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Newtonsoft.Json;
using dllSintegra;
using System.Net.Http;

namespace BrasaTec
{
    public partial class GerarNotaFiscalSaida : Form
    {
        /// <summary>
        /// Handles save for all three actions in _EnuAcao: new, edit and delete. Validation runs
        /// top to bottom and stops at the first failure. The data work happens only after every
        /// check passes. It runs between IniciarTransacao and ConfirmarTransacao, and the catch
        /// block undoes it through CancelarTransacao.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // These four codes stay 0 unless the financial block below runs with a positive
                // invoice value. Incluir and Alterar receive them as they are, so a zero-value
                // invoice is stored with zero bank, payment plan and condition codes.
                // intTipoPagamento is the exception, since it is set for every non-delete save.
                int intCodigoCondicaoPagamento = 0;
                int intCodigoPlanoPagamento = 0;
                int intCodigoBanco = 0;
                int intTipoPagamento = 0;

                #region "Validação campos"

                // These checks run for every action, including delete. An empty or zero operation
                // ES blocks the save. No transaction exists yet at this point, so returning here
                // writes nothing.
                if (cmbOperacaoES.Text == "")
                {
                    MessageBox.Show("Informe a operação ES.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Value must parse as an integer. If it is null or not numeric, int.Parse throws,
                // and the outer catch shows the exception message instead of the friendly one.
                if (int.Parse(cmbOperacaoES.Value.ToString()) == 0)
                {
                    MessageBox.Show("Informe a operação ES.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (cmbOperacaoES.Text == "")
                {
                    MessageBox.Show("Informe a operação ES.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A denied (DENEGADA) invoice can still be edited. Only the delete action is
                // refused.
                if(txtStatus.Text == "DENEGADA")
                {
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    {
                        MessageBox.Show("Não é possível excluir uma NFe DENEGADA.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Financial data is enforced only when all three hold: _ObrigaFinanceiro is true,
                // _strEhEcommerce is not "1", and the action is not a delete.
                if (_ObrigaFinanceiro == true)
                {
                    if(_strEhEcommerce != "1")
                    { 
                        if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                        {
                            // The "R$" prefix is stripped before parsing. Bank, payment form,
                            // condition and at least one installment are demanded only when the
                            // invoice total is above zero.
                            if (double.Parse(txtValorNotaFiscal.Text.Replace("R$", "")) > 0)
                            {
                                if (int.Parse(cmbBanco.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros da NFe. - > Banco. ( Financeiro ) ", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbBanco.Focus();
                                    return;
                                }
                                if (int.Parse(cmbFormaPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros da NFe. - > Forma de Pagamento.  ( Financeiro ) ", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbFormaPagamento.Focus();
                                    return;
                                }
                                if (int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros da NFe. - > Condição de Pagamento.  ( Financeiro ) ", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbCondicaoPagamento.Focus();
                                    return;
                                }

                                if (GridParcelas.RowCount == 0)
                                {
                                    MessageBox.Show("Informe as parcelas da NFe.  ( Financeiro ) ", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    return;
                                }

                                // This is the only place the three financial codes are read from
                                // the combos. They are read after all four checks above have
                                // passed.
                                intCodigoBanco = int.Parse(cmbBanco.SelectedValue.ToString());
                                intCodigoCondicaoPagamento = int.Parse(cmbCondicaoPagamento.SelectedValue.ToString());
                                intCodigoPlanoPagamento = int.Parse(cmbFormaPagamento.SelectedValue.ToString());
                            }

                            // Validar total das parcelas
                            double totalParcelas = 0;
                            // Sums the "Valor Parcela" cells, after stripping "R$", for comparison
                            // with the invoice total. This sum runs whenever the financial block
                            // applies, even when the total is zero. In that case an empty grid
                            // sums to 0 and passes.
                            foreach (DataGridViewRow row in this.GridParcelas.Rows)
                            {
                                totalParcelas += (double.Parse(row.Cells["Valor Parcela"].Value.ToString().Replace("R$", "")));
                            }

                            // Only the installment sum is rounded to 2 decimals, and the
                            // comparison is exact. Example: installments 33.33, 33.33 and 33.34
                            // give 100.00, which matches a total of 100.00. Three installments of
                            // 33.33 give 99.99, which shows the message and stops the save.
                            if (Math.Round(totalParcelas, 2) != double.Parse(txtValorNotaFiscal.Text.Replace("R$", "")))
                            {
                                MessageBox.Show("O total das parcelas está diferente do valor da NFe." + Environment.NewLine + " Somatório das Parcelas: " + totalParcelas.ToString("C") + Environment.NewLine + " Valor NFe: " + txtValorNotaFiscal.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            /// Fim validar total das parcelas
                        }
                    }
                }
                // Everything in this block applies to new and edit only. A delete skips these
                // checks and goes straight to the data work.
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    if (cmbEnderecoDeEntrega.Text == "")
                    {
                        MessageBox.Show("Não foi informado o endereço do cliente. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabDestinatario;
                        return;
                    }
                    // The address combo can show text while _intEnderecoCliente is still 0. Both
                    // must be set, because that code is what Incluir and Alterar store.
                    if (_intEnderecoCliente == 0)
                    {
                        MessageBox.Show("Não foi informado o endereço do cliente. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabDestinatario;
                        return;
                    }
                    if (this.txtNumero.Text == "")
                    {
                        MessageBox.Show("É necessário informar o Número do endereço do cliente. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.tabPrincipal.SelectedTab = this.tabDestinatario;
                        return;
                    }
                    // Later the text "0 - A Vista" maps to 0, "1 - A Prazo" to 1, and any other
                    // non-empty text to 2.
                    if (cmbTipoPagamento.Text == "")
                    {
                        MessageBox.Show("Informe o Tipo de Pagamento.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (txtLogradouro.Text == "")
                    {
                        MessageBox.Show("Informe o Logradouro da Cidade Destino. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabDestinatario;
                        return;
                    }
                    if (txtCEP.Text == "")
                    {
                        MessageBox.Show("Informe o CEP da Cidade Destino. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabDestinatario;
                        return;
                    }
                    if (txtCodIbge.Text == "")
                    {
                        MessageBox.Show("Informe o Cod. IBGE da Cidade Destino. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabDestinatario;
                        return;
                    }
                    // Only the exact texts "" and "0" are rejected here. Volume is later parsed
                    // with int.Parse, and the two weights with double.Parse.
                    if (txtVolume.Text == "" || txtVolume.Text == "0")
                    {
                        MessageBox.Show("Informe o Volume. ( Transportadora )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabTransportadora;
                        return;
                    }
                    if (txtPesoBruto.Text == "" || txtPesoBruto.Text == "0")
                    {
                        MessageBox.Show("Informe o Peso ( Bruto e Líquido ). ( Transportadora )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabTransportadora;
                        return;
                    }
                    if (txtPesoLiquido.Text == "" || txtPesoLiquido.Text == "0")
                    {
                        MessageBox.Show("Informe o Peso ( Bruto e Líquido ). ( Transportadora )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabTransportadora;
                        return;
                    }

                    // CNPJ/CPF is required only when no import declaration (DI) number was
                    // entered. With a DI number, an empty CNPJ/CPF is accepted.
                    if (txtDINumero.Text == "")
                    {
                        if (txtCNPJ_CPF.Text == "")
                        {
                            MessageBox.Show("Informe o CNPJ ou CPF do cliente. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabPrincipal.SelectedTab = tabDestinatario;
                            return;
                        }
                        if (txtCNPJ_CPF.Text == "")
                        {
                            MessageBox.Show("Informe o CNPJ ou CPF do cliente. ( Inf. Destinatário )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabPrincipal.SelectedTab = tabDestinatario;
                            return;
                        }
                    }



                    if (GridItens.Rows.Count == 0)
                    {
                        MessageBox.Show("Informe os itens da NFe. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabProduto;
                        return;
                    }

                    if (cmbTipoDeFrete.Text == "")
                    {
                        MessageBox.Show("Informe o tipo de frete. ( Transportadora )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabPrincipal.SelectedTab = tabTransportadora;
                        return;
                    }

                    // The number must be non-empty and not "0". For a new invoice it is later
                    // checked against existing ones, and used to compute the next stored sequence
                    // value.
                    if (txtNFe.Text == "0" || txtNFe.Text == "")
                    {
                        MessageBox.Show("Informe o número da NFe.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }


                    // Each item row must have a non-zero quantity and a non-empty reference. It
                    // also needs an NCM of exactly 8 characters, a CFOP of 4 and a CSOSN of 3. The
                    // first row that fails stops the save. These lengths are measured on the raw
                    // cell text, while the insert below uses trimmed text.
                    foreach (DataGridViewRow row in this.GridItens.Rows)
                    {
                        if (double.Parse(row.Cells["Qtd."].Value.ToString()) == 0)
                        {
                            MessageBox.Show("Produto: " + row.Cells["Nome do Produto"].Value.ToString() + " encontra-se com a quantidade zerada. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.tabPrincipal.SelectedTab = this.tabProduto;
                            return;
                        }

                        if (row.Cells["Ref."].Value.ToString() == "")
                        {
                            MessageBox.Show("Produto: " + row.Cells["Nome do Produto"].Value.ToString() + " encontra-se sem a referência. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.tabPrincipal.SelectedTab = this.tabProduto;
                            return;
                        }

                        if ((double.Parse(row.Cells["R$ Preço"].Value.ToString().Replace("R$", "").ToString()) == 0))
                        {
                        }

                        if (row.Cells["NCM"].Value.ToString().Length != 8)
                        {
                            MessageBox.Show("Produto: " + row.Cells["Nome do Produto"].Value.ToString() + " encontra-se com o NCM divergente. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabPrincipal.SelectedTab = tabProduto;
                            return;
                        }
                        if (row.Cells["CFOP"].Value.ToString().Length != 4)
                        {
                            MessageBox.Show("Produto: " + row.Cells["Nome do Produto"].Value.ToString() + " encontra-se com o CFOP divergente. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabPrincipal.SelectedTab = tabProduto;
                            return;
                        }
                        if (row.Cells["CSOSN"].Value.ToString().Length != 3)
                        {
                            MessageBox.Show("Produto: " + row.Cells["Nome do Produto"].Value.ToString() + " encontra-se com o CSOSN divergente. ( Produtos )", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            tabPrincipal.SelectedTab = tabProduto;
                            return;
                        }
                    }

                    // With no carrier, the user may go on. Choosing Yes writes "0" into the field,
                    // so the later int.Parse(txtTransportadora.Text) receives a number instead of
                    // an empty string.
                    if (txtTransportadora.Text == "0" || txtTransportadora.Text == "")
                    {
                        DialogResult resultCarregouTransportadora = MessageBox.Show("Você não selecionou nenhuma transportadora. O NFe ficará sem transportadora. ( Transportadora )" + Environment.NewLine + " Deseja continuar? ",
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (resultCarregouTransportadora == DialogResult.No)
                            return;
                        else
                            txtTransportadora.Text = "0";
                    }

                    // Tipo de pagamento
                    #region "Tipo de Pagamento
                    intTipoPagamento = (cmbTipoPagamento.Text == "0 - A Vista" ? 0 : (cmbTipoPagamento.Text == "1 - A Prazo" ? 1 : 2));

                    #endregion

                    #region "Verifica se o cliente é contribuinte ou não e se é consumidor final ou não"
                    // Stores the client's taxpayer and final-consumer flags from the two
                    // checkboxes. The call comes before IniciarTransacao and before the
                    // duplicate-number check below.
                    Cliente objCliente = new Cliente();
                    objCliente.AtualizaContribuinteOuConsumidorFinal(int.Parse(txtCliente.Text), chkEhContribuinteICMS.Checked, chkEhConsumidorFinal.Checked);
                    #endregion

                    #region "Verifica se existe NFe em digitação"
                    // Only a new invoice is checked for an existing number. An edit keeps its
                    // number, and VerificaNFeExiste is not called for it.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    {
                        if (_NotaFiscalSaida.VerificaNFeExiste(txtNFe.Text))
                        {
                            MessageBox.Show("O número da NFe: " + txtNFe.Text + " já existe. Altere para o próximo da sequencia. ", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    #endregion

                }
                #endregion

                // AplicarOperacaoES runs before the transaction is opened. IniciarTransacao must
                // come before the first write on _NotaFiscalSaida, because the final
                // ConfirmarTransacao, or CancelarTransacao in the catch, closes that same
                // transaction.
                AplicarOperacaoES();
                _NotaFiscalSaida.IniciarTransacao();

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // _CodigoNFe is passed by ref so Incluir can set the new invoice's code.
                    // ExcluirItensNotaFiscalSaida, IncluirItem and the installment calls below
                    // depend on that code. A new invoice is always stored with the fixed values 1
                    // and "Aguardando Autorização".
                    _NotaFiscalSaida.Incluir(ref _CodigoNFe, txtNFe.Text, txtModelo.Text, txtSerie.Text, int.Parse(txtPedido.Text), int.Parse(txtCliente.Text), double.Parse(txtValorICMS.Text.Replace("R$", "")),
                        double.Parse(txtValorICMSST.Text.Replace("R$", "")), double.Parse(txtValorIPI.Text.Replace("R$", "")), double.Parse(txtValorPIS.Text.Replace("R$", "")), double.Parse(txtValorCofins.Text.Replace("R$", "")),
                        double.Parse(txtValorNotaFiscal.Text.Replace("R$", "")), double.Parse(txtValorDesconto.Text.Replace("R$", "")), double.Parse(txtValorSeguro.Text.Replace("R$", "")), double.Parse(txtValorFrete.Text.Replace("R$", "")),
                        double.Parse(txtValorOutasDespesas.Text.Replace("R$", "")), double.Parse(txtValorTotalProdutos.Text.Replace("R$", "")), double.Parse(txtValorTotalImpostos.Text.Replace("R$", "")), double.Parse(txtValorBaseDeCalculoICMS.Text.Replace("R$", "")),
                        double.Parse(txtValorBaseCalculoICMSST.Text.Replace("R$", "")), tooUsuario.Text, int.Parse(txtTransportadora.Text), int.Parse(txtVolume.Text), txtEspecieVol.Text, txtNumeracaoVol.Text, txtMarcaVol.Text,
                        double.Parse(txtPesoBruto.Text), double.Parse(txtPesoLiquido.Text), txtInformacaoComplementar.Text, txtInformacaoAdicional.Text, 1, "Aguardando Autorização", _intEnderecoCliente, intTipoPagamento,
                        intCodigoCondicaoPagamento, intCodigoPlanoPagamento, intCodigoBanco, int.Parse(cmbOperacaoES.Value.ToString()), int.Parse(cmbTipoDeFrete.Value.ToString()),
                        txtChaveEletronicaDevolucao.Text, txtDINumero.Text, dtDIRegistro.Value, cmbDITipoTransporte.Text, txtDIAFRMM.Text, cmbDIFormaDeImportacao.Text, txtDICNPJAdquirenteouencomendante.Text,
                        cmbDIUFAdquirenteOuEncomendante.Text, cmbDIUFDesembaraco.Text, txtDILocalDesembaraco.Text, dtDIDesembaraco.Value, txtDIExportador.Text, _BaseDeCalculoIPI, double.Parse(txtValorII.Text.Replace("R$", "")),
                        double.Parse(txtValorTotalSisComex.Text.Replace("R$", "")), _CodigoVendaBalcao, _CodigoDevolucao, txtPlaca.Text, txtReboque.Text, cmbExportaUFSaidaPais.Text, txtExportaLocalExportacao.Text, txtExportaLocalDeDespacho.Text, _strCNPJ, txtNumeroPedidoCompra_Xped.Text);

                    Global objGlobal = new Global();
                    // Stores the next invoice number as a string through parameter 13. Example:
                    // saving NFe 1500 writes "1501".
                    objGlobal.AlterarParametro(13, (int.Parse(txtNFe.Text) + 1).ToString(), 1);


                    Devolucao_Troca objDevolucao = new Devolucao_Troca();
                    // Records this invoice number against _CodigoDevolucao. The call is made for
                    // every new invoice, whatever that code's value is.
                    objDevolucao.AtualizaNumeroNFeParaDevolucao(_CodigoDevolucao, int.Parse(txtNFe.Text));


                    //Coloca NFe duplicada como cancelada.
                    if (_CodigoNFeParaCancelamentoApos24Horas > 0)
                    {
                        // When this invoice replaces another one, the earlier invoice's code is
                        // passed here with the new number, and its status is set to cancelled.
                        _NotaFiscalSaida.AtualizaStatusDeNFeParaCancelada(_CodigoNFeParaCancelamentoApos24Horas, long.Parse(txtNFe.Text));
                    }
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    // Edit uses the existing _CodigoNFe and passes txtPedido as text, not parsed.
                    // It omits the status, sale, return and _strCNPJ arguments that Incluir
                    // receives.
                    _NotaFiscalSaida.Alterar(_CodigoNFe, txtNFe.Text, txtModelo.Text, txtSerie.Text, txtPedido.Text, int.Parse(txtCliente.Text), double.Parse(txtValorICMS.Text.Replace("R$", "")),
                        double.Parse(txtValorICMSST.Text.Replace("R$", "")), double.Parse(txtValorIPI.Text.Replace("R$", "")), double.Parse(txtValorPIS.Text.Replace("R$", "")), double.Parse(txtValorCofins.Text.Replace("R$", "")),
                        double.Parse(txtValorNotaFiscal.Text.Replace("R$", "")), double.Parse(txtValorDesconto.Text.Replace("R$", "")), double.Parse(txtValorSeguro.Text.Replace("R$", "")), double.Parse(txtValorFrete.Text.Replace("R$", "")),
                        double.Parse(txtValorOutasDespesas.Text.Replace("R$", "")), double.Parse(txtValorTotalProdutos.Text.Replace("R$", "")), double.Parse(txtValorTotalImpostos.Text.Replace("R$", "")), double.Parse(txtValorBaseDeCalculoICMS.Text.Replace("R$", "")),
                        double.Parse(txtValorBaseCalculoICMSST.Text.Replace("R$", "")), tooUsuario.Text, int.Parse(txtTransportadora.Text), int.Parse(txtVolume.Text), txtEspecieVol.Text, txtNumeracaoVol.Text, txtMarcaVol.Text,
                        double.Parse(txtPesoBruto.Text), double.Parse(txtPesoLiquido.Text), txtInformacaoComplementar.Text, txtInformacaoAdicional.Text, _intEnderecoCliente, intTipoPagamento, intCodigoCondicaoPagamento,
                        intCodigoPlanoPagamento, intCodigoBanco, int.Parse(cmbOperacaoES.Value.ToString()), int.Parse(cmbTipoDeFrete.Value.ToString()),
                        txtChaveEletronicaDevolucao.Text, txtDINumero.Text, dtDIRegistro.Value, cmbDITipoTransporte.Text, txtDIAFRMM.Text, cmbDIFormaDeImportacao.Text, txtDICNPJAdquirenteouencomendante.Text,
                        cmbDIUFAdquirenteOuEncomendante.Text, cmbDIUFDesembaraco.Text, txtDILocalDesembaraco.Text, dtDIDesembaraco.Value, txtDIExportador.Text, _BaseDeCalculoIPI, double.Parse(txtValorII.Text.Replace("R$", "")),
                        double.Parse(txtValorTotalSisComex.Text.Replace("R$", "")), txtPlaca.Text, txtReboque.Text, cmbExportaUFSaidaPais.Text, txtExportaLocalExportacao.Text, txtExportaLocalDeDespacho.Text, txtNumeroPedidoCompra_Xped.Text);

                }

                // For new and edit, every stored item of _CodigoNFe is deleted first, then each
                // grid row is inserted again. The stored items end up matching the grid exactly,
                // and rows removed from the grid disappear.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    _NotaFiscalSaida.ExcluirItensNotaFiscalSaida(_CodigoNFe);

                    // Para cada item do grid
                    string strCESTTemp = "";
                    foreach (DataGridViewRow row in this.GridItens.Rows)
                    {
                        // The CEST cell may be empty. A null Value makes ToString throw, and the
                        // catch turns that into an empty CEST instead of failing the save.
                        try
                        {
                            strCESTTemp = row.Cells["CEST"].Value.ToString().Trim().TrimEnd().TrimStart();
                        }
                        catch
                        {
                            strCESTTemp = "";
                        }


                        // Every numeric cell is parsed here, after removing "R$" where present.
                        // One bad cell throws, and the outer catch rolls back the header and all
                        // items inserted so far. The item number comes from the "Item" cell, not
                        // from the loop position.
                        _NotaFiscalSaida.IncluirItem(_CodigoNFe, int.Parse(row.Cells["CodigoProduto"].Value.ToString()), int.Parse(row.Cells["CodigoCor"].Value.ToString()), int.Parse(row.Cells["CodigoTamannho"].Value.ToString()),
                            double.Parse(row.Cells["Qtd."].Value.ToString()), double.Parse(row.Cells["R$ Preço"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ Total"].Value.ToString().Replace("R$", "")),
                            int.Parse(row.Cells["CFOP"].Value.ToString().Trim().TrimEnd().TrimStart()), row.Cells["NCM"].Value.ToString().Trim().TrimEnd().TrimStart(), strCESTTemp, row.Cells["CSOSN"].Value.ToString().Trim().TrimEnd().TrimStart(),
                            double.Parse(row.Cells["% ICMS"].Value.ToString()), double.Parse(row.Cells["% ICMS ST"].Value.ToString()), double.Parse(row.Cells["% IPI"].Value.ToString()), double.Parse(row.Cells["% PIS"].Value.ToString()),
                            double.Parse(row.Cells["% COFINS"].Value.ToString()), row.Cells["CST ICMS"].Value.ToString(), row.Cells["CST ICMS ST"].Value.ToString(), row.Cells["CST IPI"].Value.ToString(), row.Cells["CST PIS"].Value.ToString(),
                            row.Cells["CST COFINS"].Value.ToString(), double.Parse(row.Cells["R$ BC ICMS"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ BC ICMS ST"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ ICMS"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ ICMS ST"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ IPI"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ PIS"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ COFINS"].Value.ToString().Replace("R$", "")), int.Parse(row.Cells["Item"].Value.ToString()),
                            double.Parse(row.Cells["MVA"].Value.ToString().Replace("R$", "")), int.Parse(row.Cells["Origem"].Value.ToString()), double.Parse(row.Cells["R$ Seguro"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ Frete"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ Desconto"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ Outras Desp."].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ Tritutos"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["Peso"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["% II"].Value.ToString()), double.Parse(row.Cells["R$ II"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ SisComex"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ BC II"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ BC IPI"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ BC PIS"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["R$ BC COFINS"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["Valor ICMS INT.EST"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["Valor ICMS INTRA"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["ICMS INTRA"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["ICMS INT.EST"].Value.ToString().Replace("R$", "")),
                            double.Parse(row.Cells["MVA_ORIGINAL"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["FCP"].Value.ToString().Replace("R$","")));

                        Produto objProduto = new Produto();
                        // Runs once per row inside the transaction. It passes the row's trimmed
                        // NCM and reference, so a reference repeated in several rows is updated
                        // once for each row.
                        objProduto.AtualizaNCMPorReferenciaSite(row.Cells["NCM"].Value.ToString().Trim().TrimEnd().TrimStart(), row.Cells["Ref."].Value.ToString().Trim().TrimEnd().TrimStart());
                    }
                    // Fim para cada item do grid
                }

                // Se existir plano de pagamento no NFe
                if (this.GridParcelas.RowCount > 0)
                {
                    // Installments are replaced when the grid has rows. With an empty grid, an
                    // edit removes the stored installments. This block also
                    // runs on delete, before ExcluirNotaFiscalSaida.
                    _NotaFiscalSaida.ExcluirParcelasNotaFiscalSaida(_CodigoNFe);
                    // Para cada parcela
                    foreach (DataGridViewRow row in this.GridParcelas.Rows)
                        _NotaFiscalSaida.IncluirParcelaPedidoVenda(_CodigoNFe, 1, txtSerie.Text, int.Parse(row.Cells["Parcela"].Value.ToString()), DateTime.Parse(row.Cells["Vencimento"].Value.ToString()),
                            double.Parse(row.Cells["Valor Parcela"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")));
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                    _NotaFiscalSaida.ExcluirParcelasNotaFiscalSaida(_CodigoNFe);
                // Se for o caso de exclusão excluímos a NOta fiscal
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    _NotaFiscalSaida.ExcluirNotaFiscalSaida(_CodigoNFe, int.Parse(txtNFe.Text));

                // End of the context, commit the transaction
                _NotaFiscalSaida.ConfirmarTransacao();
                // The message appears only after ConfirmarTransacao has returned without an
                // exception.
                MessageBox.Show("Operação realizada com sucesso.", "Nota fiscal eletrônica", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The number is copied before Close so it can still be used for the authorisation
                // prompt that follows.
                string strNota = this.txtNFe.Text;
                Close();

                // The prompt is offered only when _AbriuTelaForaDaRotina is set. The authorisation
                // form opens only if VerificaPermissao returns true for "PEDIDO_PRODUCAO" /
                // "ACESSO".
                if (_AbriuTelaForaDaRotina == true)
                {
                    DialogResult result;
                    result = MessageBox.Show("Deseja Autorizar a NFe Agora?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Usuario objUsuario = new Usuario();
                        if (objUsuario.VerificaPermissao("PEDIDO_PRODUCAO", "ACESSO", true) == true)
                        {
                            this.Cursor = Cursors.WaitCursor;

                            BrasaTec.Forms.NFe_EmissorGratuito.GerarArquivoNFe objArquivoNFe = new BrasaTec.Forms.NFe_EmissorGratuito.GerarArquivoNFe();
                            objArquivoNFe.ChamarRotinaParaAutorizarNFe = true;
                            // int.Parse(strNota) receives the saved number. For a new invoice,
                            // validation has already rejected an empty value and "0".
                            objArquivoNFe.NumeroNFe = int.Parse(strNota);
                            objArquivoNFe.Show();

                            this.Cursor = Cursors.Default;

                        }
                    }
                }


                /// Fim transação
            }
            catch (Exception x)
            {
                // Any exception after IniciarTransacao, such as a parse error or a failing insert,
                // reaches here. CancelarTransacao is called before the message is shown.
                _NotaFiscalSaida.CancelarTransacao();
                MessageBox.Show(x.Message);
            }
        }
        /// <summary>
        /// Opens the order browser as a modal dialog in NFe mode. Only the first row of
        /// DTPedidosNFe is used, because the loop breaks after one pass. If the user does not
        /// confirm, or the table has no rows, the form is left unchanged. CarregarPedido runs
        /// before AplicarOperacaoES for the loaded order.
        /// </summary>
        private void btProcurarPedido_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = null;

                BrasaTec.Forms.Principal.Browser_Pedido objPedido = new BrasaTec.Forms.Principal.Browser_Pedido();
                objPedido.GerarArquivoNFe = true;
                objPedido.ShowDialog();
                if (objPedido.Confirmou == true)
                {
                    dt = objPedido.DTPedidosNFe;

                    foreach (DataRow row in dt.Rows)
                    {
                        this.txtPedido.Text = row["Pedido"].ToString();
                        CarregarPedido();
                        AplicarOperacaoES();
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }
    }
}

/*
 * Saves a purchase order and handles the item-entry and supplier and product pickers on the form.
 * btSalvar_Click checks the form against the action mode in _EnuAcao, then runs every write inside
 * one _Pedido transaction: include, alter, delete, reverse or finalize, rebuilding the items
 * through IncluirAlterarItens and moving stock where needed. When a finalized order still has
 * pending quantities, it can open a second transaction that creates a new order for them and
 * reload the form with that order. Keyboard and focus handlers keep quantity and price text in
 * comma-decimal form and recompute the item total. Currency text is turned into numbers throughout
 * by stripping "R$", "R" and "$" and calling double.Parse with the current culture.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Linq;
using BrasaTec.Forms.Utils;
using System.Windows.Forms;
namespace BrasaTec
{
    public partial class Gerar_Compra : Form
    {
        /// <summary>
        /// Validation runs first and each failed check returns before any write, so nothing is
        /// saved. The writes then run in one transaction. The order of checks matters: the cheap
        /// field checks come before the data-access lookups.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            // Any exception, whether from a parse of form text or from a data-access call, ends in
            // the catch at the bottom. That catch cancels the transaction and shows the exception
            // message.
            try
            {
                //Valida Fornecedor
                if (GridProduto_MateriaPrima.Rows.Count == 0)
                {
                    MessageBox.Show("Informe no mínimo 1 item.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The empty check comes before int.Parse below, so a blank supplier shows a
                // message instead of a FormatException. Non-numeric text still throws into the
                // catch.
                if (txtFornecedor.Text == "")
                {
                    MessageBox.Show("Informe o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (int.Parse(txtFornecedor.Text) == 0)
                {
                    MessageBox.Show("Informe o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                //Valida Finalizar Comra
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {

                    // Only status 1 lets finalization go on, which is the value Incluir below
                    // writes for a new order. Any other status stops the save.
                    int intRetorno = new AcessoADados.pedidocompra().RetornaStatus(_pCodigoPedido);
                    if (intRetorno != 1)
                    {
                        MessageBox.Show("O Pedido já se encontra finalizado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    //Valida de gerar financeiro está acionada
                    if (chkGerarFinanceiro.Checked)
                    {
                        // With financial generation on, a selected value of 0 counts as not
                        // chosen. Bank, payment form and payment condition are checked in that
                        // order, and focus moves to the first one missing.
                        if (int.Parse(cmbBanco.SelectedValue.ToString()) == 0)
                        {
                            MessageBox.Show("Informe os dados financeiros da Compra. - > Banco ", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cmbBanco.Focus();
                            return;
                        }
                        if (int.Parse(cmbFormaPagamento.SelectedValue.ToString()) == 0)
                        {
                            MessageBox.Show("Informe os dados financeiros da Compra. - > Forma de Pagamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cmbFormaPagamento.Focus();
                            return;
                        }

                        if (int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()) == 0)
                        {
                            MessageBox.Show("Informe os dados financeiros da Compra. - > Condição de Pagamento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cmbCondicaoPagamento.Focus();
                            return;
                        }
                    }

                    // The warehouse must have text and also a selected value other than "0". Both
                    // checks show the same message.
                    if (cmbArmazem.Text == "")
                    {
                        MessageBox.Show("Informe o Armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (Convert.ToString(cmbArmazem.SelectedValue) == "0")
                    {
                        MessageBox.Show("Informe o Armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // A delivered total of zero stops finalization, whatever the instalment grids
                    // hold.
                    if (double.Parse(txtTotalAtendido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) == 0)
                    {
                        MessageBox.Show("Informe a quantidade atentida.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    
                    if (GridProduto_MateriaPrima.RowCount != 0)
                    {                        
                        foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                        {
                            if (int.Parse(dr.Cells["".ToString()].Value.ToString()) == 1)
                            {
                                MessageBox.Show("Informe a quantidade atendida de todos os itens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }

                    if (chkGerarFinanceiro.Checked)
                    {
                        // An empty instalment grid is only rejected when the delivered total is
                        // above zero. A zero total with no rows passes to the sum check below.
                        if ((GridParcelas.Rows.Count == 0) && (double.Parse(txtTotalAtendido.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()) > 0))
                        {
                            MessageBox.Show("Informe dados para o financeiro.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        //Validar valor das parcelas
                        Double _dblValorParcelas = 0, dblValorParcelasExcedidas = 0;
                        // Each cell has "R$" stripped and is rounded to two places before it is
                        // added, so the sum is built from cent values.
                        foreach (DataGridViewRow dr in GridParcelas.Rows) // CALCULA TODAS AS PARCEALS GERADA PELO COMPRA
                        {
                            _dblValorParcelas = _dblValorParcelas + Math.Round(double.Parse(dr.Cells["Valor Parcela"].Value.ToString().Replace("R$", "")), 2);
                        }
                        // The excess-value instalments are summed the same way. The excess grid
                        // may be empty, which adds 0.
                        foreach (DataGridViewRow dr in GridParcelasExcedido.Rows) // CALCULA PARCELAS DO VALOR EXCEDIDO
                        {
                            dblValorParcelasExcedidas = dblValorParcelasExcedidas + Math.Round(double.Parse(dr.Cells["Valor Parcela"].Value.ToString().Replace("R$", "")), 2);
                        }

                        // Regular plus excess instalments, each rounded to 2 places, must equal
                        // total delivered minus discount, both sums rounded to the cent. Example:
                        // delivered 1000,00 with discount 50,00 needs instalments summing to
                        // 950,00, so three of 316,67 (950,01) are rejected.
                        if (Math.Round(Math.Round(_dblValorParcelas, 2) + Math.Round(dblValorParcelasExcedidas, 2), 2) != Math.Round(double.Parse(txtTotalAtendido.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()) - double.Parse(txtDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()), 2))
                        {
                            MessageBox.Show("O total de parcelas não está igual ao total atendido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            DataRow dr = null;
                            // The condition row is returned through ref dr, and con_parcelas_IN
                            // gives how many instalments it allows. The same dr is filled again
                            // for the excess condition on the next call, so the regular count must
                            // be read before that call.
                            new AcessoADados.CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()), ref dr);
                            int intMaxParcelas = int.Parse(dr["con_parcelas_IN"].ToString());
                            new AcessoADados.CondicaoDePagamento().RetornarocondicaodepagamentoPorCodigo(int.Parse(cmbCondicaoPagamentoExcedido.SelectedValue.ToString()), ref dr);
                            int intMaxParcelasExc = int.Parse(dr["con_parcelas_IN"].ToString());
                            // The regular grid must hold exactly as many rows as the condition
                            // allows. For example, a 3-instalment condition with 2 rows is
                            // rejected.
                            if (intMaxParcelas != GridParcelas.Rows.Count)
                            {
                                MessageBox.Show("Existem parcelas não definidas no financeiro.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            // Unless full payment is ticked, a count mismatch on the excess grid
                            // only blocks the save when that grid is empty and the excess total is
                            // above zero. A non-empty grid with a different count passes.
                            if (!chkPagamentoTotal.Checked)
                            {
                                if (intMaxParcelasExc != GridParcelasExcedido.Rows.Count)
                                {
                                    if ((GridParcelasExcedido.Rows.Count == 0) && (double.Parse(txtTotalExcedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "").ToString()) > 0))
                                    {
                                        MessageBox.Show("Existem parcelas não definidas no financeiro (Valor Excedido).", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // The monthly credit check applies only to new and altered orders, and only when
                // _dblLimite is above 0. For example, with 500,00 available and an order total of
                // 600,00 the user is asked; No cancels and Yes goes on.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    //Valida se o valor da compra exede o limite de crédito mensal
                    if (_dblLimite > 0)
                    {
                        if (double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > _dblDisponivel)
                        {
                            DialogResult result = MessageBox.Show("O valor disponível " + _dblDisponivel.ToString("C") + " de compra para o período foi alcançado. " + Environment.NewLine.ToString() + Environment.NewLine.ToString() + "Deseja continuar?" + Environment.NewLine.ToString(), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }

                //Valida cadastro do produto
                foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                {
                    // Every item's product is checked for being active. Activation on Yes happens
                    // before the order transaction starts. Answering No leaves the product
                    // inactive and the save still continues.
                    if (!new AcessoADados.Produto().ProdutoEstaAtivo(int.Parse(dr.Cells["Produto"].Value.ToString())))
                    {
                        DialogResult result = MessageBox.Show("O Item : " + dr.Cells["Descrição"].Value + " Encontra-se Inativo. " + Environment.NewLine + Environment.NewLine + "Deseja Ativar?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            new AcessoADados.Produto().AtivarProdutoPorCodigo(int.Parse(dr.Cells["Produto"].Value.ToString()));
                        }
                    }
                }

                //Verifica se deve preencener o campo 'Nº Registro' - Somente quando finalizar o registro
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {

                    // The scan stops at the first row whose ControlaNumeroRegistro cell is "1".
                    // Registration numbers are only demanded when at least one item has that flag.
                    Boolean blnVerificaNumeroRegistro = false;

                    foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                    {
                        if (dr.Cells["ControlaNumeroRegistro"].Value.ToString() == "1")
                        {
                            blnVerificaNumeroRegistro = true;
                            break;                            
                        }
                    }

                    if (blnVerificaNumeroRegistro)
                    {

                        #region VERIFICA "Nº DE REGISTRO"

                        // Preencher_DT_Registros returning false means the numbers were not
                        // supplied, and the save stops before the transaction.
                        if (!Preencher_DT_Registros())
                        {
                            MessageBox.Show("É obrigatório informar o Nº de Registros.", "Controle de Nº de Registros", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        #endregion VERIFICA "Nº DE REGISTRO"

                    }
                }

                //Verifica se TODOS os números de registros se encontram com saldo.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    DataTable dtRetorno = null;
                    // When reversing, each registration number recorded for this order is checked
                    // for balance in the selected warehouse. Numbers with zero balance are
                    // gathered, each followed by two line breaks, and any such number blocks the
                    // reversal.
                    new AcessoADados.produto_imei().Retornar_Registro_Compra(_pCodigoPedido, ref dtRetorno);
                    String strRegistro = "";
                    foreach (DataRow _dr in dtRetorno.Rows)
                    {
                        if (new AcessoADados.produto_imei().RetornaSaldoNumeroRegistro(int.Parse(_dr["nrc_produto_IN"].ToString()), _dr["nrc_numeroregistro_VC"].ToString(), int.Parse(cmbArmazem.SelectedValue.ToString())) == 0)
                        {
                            strRegistro = strRegistro + _dr["nrc_numeroregistro_VC"].ToString() + Environment.NewLine + Environment.NewLine;
                        }
                    }

                    if (strRegistro != "")
                    {
                        MessageBox.Show("O(s) Número(s) de Série(s): " + Environment.NewLine + strRegistro + " estão com saldo zerado no armazem: " + cmbArmazem.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                }

                //Verifica se pendente para pergunta quando for finalizar o registro
                string blnGerarNovoPedido = "";
                // blnGerarNovoPedido stays "" unless there is pending quantity, and then becomes
                // "YES" or "NO". It is asked here, before the transaction, so Cancel leaves
                // nothing written. The answer is acted on only after the commit below.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    Boolean _pPendente = false;

                    foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                    {
                        // Any row with pending quantity above zero marks the order as pending. The
                        // loop does not stop early, but only the flag is kept.
                        if (double.Parse(dr.Cells["Qtd. Pendente"].Value.ToString()) > 0)
                        {
                            _pPendente = true;
                        }
                    }
                    if (_pPendente)
                    {
                        //Gerar novo pedido - Pendente                        
                        DialogResult result = MessageBox.Show("Pedido de compra finalizado com sucesso " + Environment.NewLine.ToString() + Environment.NewLine.ToString() + "O Pedido possui quantidade(s) que pendentes." + Environment.NewLine.ToString() + "Deseja incluir um novo pedido com a quantidade pendente? ", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Cancel) return;
                        if (result == DialogResult.Yes)
                            blnGerarNovoPedido = "YES"; 
                        else
                            blnGerarNovoPedido = "NO"; 

                    }
                }
                //INCLUIR
                _Pedido.IniciarTransacao();

                // The branches below are separate ifs inside the transaction opened just above.
                // Finalizing matches both the alter branch and the finalize branch, so it runs
                // Alterar and the item rewrite before Finalizar.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {

                    // A new order is written with status 1. Its numeric fields are parsed from the
                    // text boxes, so any unparsable box throws and the catch cancels the
                    // transaction.
                    _Pedido.Incluir(int.Parse(txtFornecedor.Text),
                        DateTime.Parse(dtDataCadastro.Value.ToString()),
                        1 /*Aberta*/,
                       double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                       double.Parse(txtDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        DateTime.Parse(dtPrevisaoEntrega.Text),
                       tooUsuario.Text,
                       double.Parse(txtQtdItens.Text),
                       txtObservacao.Text,
                       int.Parse(txtVolume.Text),
                        _blnCompraProduto,
                        int.Parse(cmbArmazem.SelectedValue.ToString()),
                        chkAtualizarCusto.Checked ? true : false,
                        chkAtualizaPrecoVenda.Checked ? true : false,
                        chkMovimentarEstoque.Checked,
                        double.Parse(txtValorFrete.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtValorImpostos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        chkGerarFinanceiro.Checked);


                    //Captura o código do pedido
                    _pCodigoPedido = _Pedido.Codigopedidocompra();
                    // Items are keyed by _pCodigoPedido, so the new order code has to be captured
                    // just above before the items are written.
                    IncluirAlterarItens();

                }
                //ALTERAR/ FINALIZAR PEDIDO
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    // This handles both altering and finalizing. It writes the header fields again
                    // from the form, including the dates parsed from the picker text.
                    _Pedido.Alterar(_pCodigoPedido,
                       int.Parse(txtFornecedor.Text),
                       double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                       double.Parse(txtDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                       DateTime.Parse(dtDataCadastro.Text),
                       DateTime.Parse(dtPrevisaoEntrega.Text),
                        double.Parse(txtQtdItens.Text),
                       txtObservacao.Text,
                       int.Parse(txtVolume.Text),
                       int.Parse(cmbArmazem.SelectedValue.ToString()),
                        chkAtualizarCusto.Checked ? true : false,
                        chkAtualizaPrecoVenda.Checked ? true : false,
                        chkMovimentarEstoque.Checked,
                        double.Parse(txtValorFrete.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        double.Parse(txtValorImpostos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        chkGerarFinanceiro.Checked);
                    // On finalize, the items are rewritten here and again after
                    // GerarFinanceiroCompra. Each rewrite first deletes all of the order's items.
                    IncluirAlterarItens();
                }
                //EXCLUIR
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // Deletion only calls Excluir. It writes no items and makes no stock or cost
                    // changes.
                    _Pedido.Excluir(_pCodigoPedido);
                }
                //ESTORNAR
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    // The reversal is followed by a stock movement. If that movement reports
                    // failure, the transaction is cancelled and the method returns with the form
                    // still open. Cost is updated only after a successful movement.
                    _Pedido.Estornar(_pCodigoPedido, chkAtualizarCusto.Checked);

                    //MOVIMENTA ESTOQUE

                    if (!MovimentaEstoqueProdutoMateriaPrima())
                    {
                        _Pedido.CancelarTransacao();
                        MessageBox.Show("OCorreu um erro interno. Informe ao Suporte.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    AtualizaCusto();
                }
                //FINALIZAR
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    // Finalize takes the discount, delivered total, quantities and order total
                    // from the form text, after the header and items were already written above.
                    _Pedido.Finalizar(_pCodigoPedido,
                         tooUsuario.Text,
                          double.Parse(txtDesconto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                          double.Parse(txtTotalAtendido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                       double.Parse(txtQtdItens.Text),
                       int.Parse(txtVolume.Text),
                       txtObservacao.Text,
                       double.Parse(txtQtdAtendida.Text),
                       double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        chkAtualizarCusto.Checked,
                        chkAtualizaPrecoVenda.Checked,
                       DateTime.Parse(dtPrevisaoEntrega.Text));

                    // Financial entries are written first, then the items, then stock is moved,
                    // all in the same transaction as the Finalizar call.
                    GerarFinanceiroCompra();
                    IncluirAlterarItens();

                    //MOVIMENTA ESTOQUE
                    if (!MovimentaEstoqueProdutoMateriaPrima())
                    {
                        // A failed stock movement during finalization cancels the whole
                        // transaction, including the header, financial entries and items written
                        // above.
                        _Pedido.CancelarTransacao();
                        MessageBox.Show("OCorreu um erro interno. Informe ao Suporte.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    //Atualiza dados do produto com fornecedor
                    #region ATUALIZA DADOS DO PRODUTO COM FORNECEDOR - PRODUTO / FORNECEDOR / UNIDADE COMPRA E ETC.
                        try
                        {
                            // Each row links product and supplier, with the unit price equal to
                            // the price divided by the conversion factor. For example, a price of
                            // 120,00 with factor 12 gives 10,00. The surrounding empty catch stops
                            // the loop at the first failure and lets finalization carry on to
                            // AtualizaCusto and the commit.
                            foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                            {
                                new AcessoADados.notafiscalentrada().Incluir_Produto_Fornecedor(int.Parse(dr.Cells["Produto"].Value.ToString()),
                                                                            int.Parse(txtFornecedor.Text), dr.Cells["Ref."].Value.ToString(),
                                                                            double.Parse(dr.Cells["Fator Conversão"].Value.ToString()),
                                                                            double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")),
                                                                            double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")) / double.Parse(dr.Cells["Fator Conversão"].Value.ToString()),
                                                                            dr.Cells["Und."].Value.ToString(),
                                                                            chkTornarFornecedorPrincipal.Checked, "", "");
                            }
                        }
                        catch
                        {

                        }
                    #endregion

                    AtualizaCusto();
                }

                //ACEITA O PEDIDO
                _Pedido.ConfirmarTransacao();

                //PERGUNTA DE GERAR PEDIDO
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    // Pending quantity is read again from the grid after the commit. The grid was
                    // not changed by the save, so the result matches the earlier check.
                    Boolean _pPendente = false;
                    int _pCodigoNovoPedido = 0;

                    foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                    {
                        if (double.Parse(dr.Cells["Qtd. Pendente"].Value.ToString()) > 0)
                        {
                            _pPendente = true;
                        }
                    }
                    if (_pPendente)
                    {
                        if (blnGerarNovoPedido == "YES")
                        {
                            // The new order for the pending quantities gets its own transaction,
                            // and its code is returned through ref _pCodigoNovoPedido.
                            _Pedido.IniciarTransacao();
                            _Pedido.GerarPedidoCompraNovaQuantidade(_pCodigoPedido, ref _pCodigoNovoPedido, tooUsuario.Text);
                            _Pedido.ConfirmarTransacao();
                            // The mode is set to Novo for LimparCampos, then to Alterar with the
                            // new code before the grid is rebuilt and the order loaded. The return
                            // skips the success message and Close, so the form stays open on the
                            // new order.
                            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;                           
                            LimparCampos();
                            _pCodigoPedido = _pCodigoNovoPedido;
                            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                            CriarGridProduto_MatPrima();
                            CarregarPedido();
                            CalculaTotalPedido();
                            return;
                        }

                    }
                }
                // This is reached on every successful path except the one that creates a new order
                // for pending quantities.
                MessageBox.Show("Operação realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
            catch (Exception ex)
            {
                // Validation errors thrown before IniciarTransacao also land here, so
                // CancelarTransacao can be called without a transaction having been opened in this
                // run.
                _Pedido.CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called only from btSalvar_Click, after the transaction has started. All items of
        /// _pCodigoPedido are deleted and then written back from the grid, so rows with quantity 0
        /// disappear from the order. The apportioning step runs first because it fills the freight
        /// and tax columns read below.
        /// </summary>
        private void IncluirAlterarItens()
        {
            _ItemPedido.ExcluirItens(_pCodigoPedido);
            RatearValorFrete_Impostos();
            if (GridProduto_MateriaPrima.RowCount != 0)
            {
                foreach (DataGridViewRow dr in GridProduto_MateriaPrima.Rows)
                {
                    if (double.Parse(dr.Cells["Qtd."].Value.ToString()) > 0)
                    {
                        double _dblVrlFretImp = 0;
                        // A missing or unparsable freight-plus-tax cell becomes 0 instead of
                        // failing the save. The cost-plus-freight column below is handled the same
                        // way.
                        try { _dblVrlFretImp = double.Parse(dr.Cells["R$ Frete + Impost."].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")); } catch { _dblVrlFretImp = 0; }

                        double _dblTotalFatorConversao = 0;
                        try { _dblTotalFatorConversao = double.Parse(dr.Cells["R$ Custo + Frete + Impost."].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")); } catch { _dblTotalFatorConversao = 0; }

                        #region ATUALIZA PREÇO FORNECEDOR
                        // Supplier price history is recorded per product, color, size and supplier
                        // before the item insert. That insert reads the first grid column by
                        // position, so reordering the grid columns changes what is stored as its
                        // second argument.
                        _ItemPedido.IncluirPrecoFornecedorProduto(int.Parse(dr.Cells["Produto"].Value.ToString()),
                                                                    int.Parse(dr.Cells["codigocor"].Value.ToString()),
                                                                    int.Parse(dr.Cells["codigoTamanho"].Value.ToString()),
                                                                    int.Parse(txtFornecedor.Text),
                                                                    double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                                                                    tooUsuario.Text, _pCodigoPedido);
                        #endregion


                        //incluo item
                        _ItemPedido.IncluirItem(_pCodigoPedido,
                                            int.Parse(dr.Cells[0].Value.ToString()),
                                            int.Parse(dr.Cells["Produto"].Value.ToString()),
                                            int.Parse(dr.Cells["MateriaPrima"].Value.ToString()),
                                            int.Parse(dr.Cells["codigocor"].Value.ToString()),
                                            int.Parse(dr.Cells["codigoTamanho"].Value.ToString()),
                                            double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                                            double.Parse(dr.Cells["Qtd."].Value.ToString()),
                                            double.Parse(dr.Cells["Qtd. Entregue"].Value.ToString()),
                                            double.Parse(dr.Cells["Qtd. Pendente"].Value.ToString()),
                                            double.Parse(dr.Cells["Valor Entregue"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                                            double.Parse(dr.Cells["Valor Total"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                                             chkAtualizarCusto.Checked ? true : false,
                                             chkAtualizaPrecoVenda.Checked ? true : false,
                                            double.Parse(dr.Cells["Qtd. Excedente"].Value.ToString()),
                                            _dblVrlFretImp,
                                            _dblTotalFatorConversao,
                                            int.Parse(dr.Cells["Sku"].Value.ToString()),
                                            double.Parse(dr.Cells["Fator Conversão"].Value.ToString()));
                        // Quoted items for the row's Sku are inactivated only when some quantity
                        // has been delivered.
                        if (double.Parse(dr.Cells["Qtd. Entregue"].Value.ToString()) > 0)
                        {
                            new AcessoADados.pedidocompra().InativarItensCotados_CompraEfetuada(int.Parse(dr.Cells["Sku"].Value.ToString()), _pCodigoPedido);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only digits, comma, period, Enter and Backspace get through; any other key is dropped by
        /// setting KeyChar to 0. A period or comma becomes a comma, and a second separator is
        /// dropped. For example, typing "1.5." shows "1,5".
        /// </summary>
        private void txtQtd_KeyPress(object sender, KeyPressEventArgs e)
        {
            //MUDAR O TIPO . OU , PARA ,
            if (((e.KeyChar < 48 || e.KeyChar > 57)) && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 08))  // 08 = BackSpace
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtQtd.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
            // On Enter with a positive quantity, the item total becomes quantity times price,
            // formatted as currency, and focus moves to the price. For example, 3 × 2,50 shows
            // 7,50 in currency format.
            if (e.KeyChar == '\r') //'\r' = TECLA ENTER
            {
                if (double.Parse(txtQtd.Text) > 0)
                {
                    txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                    txtPrecoCompra.Focus();
                }
            }
        }

        /// <summary>
        /// This does the same total calculation as Enter in txtQtd_KeyPress. It covers leaving the
        /// field by other means, such as mouse or Tab.
        /// </summary>
        private void txtQtd_Validated(object sender, EventArgs e)
        {
            if (double.Parse(txtQtd.Text) > 0)
            {
                txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                txtPrecoCompra.Focus();
            }
        }

        /// <summary>
        /// The price is shown in currency format again only when the item total is already
        /// positive.
        /// </summary>
        private void txtPrecoCompra_Leave(object sender, EventArgs e)
        {
            if (double.Parse(txtTotalItem.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
            {
                txtPrecoCompra.Text = Convert.ToDouble(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", "")).ToString("C");
            }
        }

        /// <summary>
        /// Only digits and commas are kept, so "R$ 1.234,50" becomes "1234,50" for editing. The
        /// text is then selected so typing replaces it.
        /// </summary>
        private void txtPrecoCompra_Enter(object sender, EventArgs e)
        {
            String strValor = "";
            for (int i = 0; i <= txtPrecoCompra.Text.Length - 1; i++)
            {
                if ((txtPrecoCompra.Text[i] >= '0' && txtPrecoCompra.Text[i] <= '9') || txtPrecoCompra.Text[i] == ',')
                {
                    strValor = strValor + txtPrecoCompra.Text[i].ToString();
                }
            }
            txtPrecoCompra.Text = strValor;
            txtPrecoCompra.SelectAll();
        }

        private void txtPrecoCompra_Validated(object sender, EventArgs e)
        {
            // An empty price returns early, before double.Parse would throw.
            if (txtPrecoCompra.Text == "")
            {
                return;
            }

            if (double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
            {
                txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
            }
        }

        /// <summary>
        /// Keys are filtered the same way as in txtQtd_KeyPress. On Enter, empty digit-only text
        /// counts as 0. A positive price computes the total and adds the item through
        /// IncluirProdutoMatPrimaPedido, even when the quantity is empty and the total comes out as
        /// 0.
        /// </summary>
        private void txtPrecoCompra_KeyPress(object sender, KeyPressEventArgs e)
        {
            //MUDAR O TIPO . OU , PARA ,
            if (((e.KeyChar < 48 || e.KeyChar > 57)) && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 08))  // 08 = BackSpace
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPrecoCompra.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
            if (e.KeyChar == '\r') //'\r' = TECLA ENTER
            {
                if ((RetornaSomenteNumeros(txtPrecoCompra.Text) == "" ? 0 : double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))) > 0)
                {
                    txtTotalItem.Text = ((RetornaSomenteNumeros(txtQtd.Text) == "" ? 0 : double.Parse(txtQtd.Text)) * (RetornaSomenteNumeros(txtPrecoCompra.Text) == "" ? 0 : double.Parse(txtPrecoCompra.Text.Replace("R$", "").Replace("R", "").Replace("$", "")))).ToString("C");
                    IncluirProdutoMatPrimaPedido();
                }
            }
        }

        /// <summary>
        /// This and the next three supplier handlers do the same thing. They copy the digits from
        /// the combo value into txtFornecedor and load that supplier, and any exception is ignored.
        /// </summary>
        private void cmbFornecedor_AfterDropDown(object sender, EventArgs e)
        {
            try
            {
                if (cmbFornecedor.Value != null)
                {
                    txtFornecedor.Text = RetornaSomenteNumeros((cmbFornecedor.Value).ToString());
                    CarregarFornecedor();
                }
            }
            catch { }
        }

        private void cmbFornecedor_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbFornecedor.Value != null)
                {
                    txtFornecedor.Text = RetornaSomenteNumeros((cmbFornecedor.Value).ToString());
                    CarregarFornecedor();
                }
            }
            catch { }
        }

        private void cmbFornecedor_Validated(object sender, EventArgs e)
        {
            try
            {
                if (cmbFornecedor.Value != null)
                {
                    txtFornecedor.Text = RetornaSomenteNumeros((cmbFornecedor.Value).ToString());
                    CarregarFornecedor();
                }
            }
            catch { }
        }

        private void cmbFornecedor_RowSelected(object sender, RowSelectedEventArgs e)
        {
            try
            {
                if (cmbFornecedor.Value != null)
                {
                    txtFornecedor.Text = RetornaSomenteNumeros((cmbFornecedor.Value).ToString());
                    CarregarFornecedor();
                }
            }
            catch { }
        }

        /// <summary>
        /// The supplier is looked up by the code in txtFornecedor. If found, the code and company
        /// name are written back; if not, both fields are cleared and a message is shown.
        /// </summary>
        private void CarregarFornecedor()
        {
            if (txtFornecedor.Text != "")
            {
                DataRow dr = null;
                new AcessoADados.Fornecedor().RetornaroFornecedorPorCodigo(int.Parse(txtFornecedor.Text), ref dr);
                if (dr != null)
                {
                    txtFornecedor.Text = dr["for_codigo_IN"].ToString();
                    cmbFornecedor.Text = dr["for_razaosocial_VC"].ToString();
                }
                else
                {
                    txtFornecedor.Text = "";
                    cmbFornecedor.Text = "";
                    MessageBox.Show("Não foi possível localizar o fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (txtFornecedor.Text != "")
                {
                    // The product combo is refilled only when buying products. It holds the
                    // supplier's own products when filtering is ticked, or all products otherwise.
                    if (chkFiltrarProdutosPorFornecedor.Checked)
                    {
                        if (_blnCompraProduto)
                            new UtilForms().PreencherComboProdutoPorFornecedor(ref cmbProdutos_MateriaPrima, int.Parse(txtFornecedor.Text));
                    }
                    else
                    {
                        if (_blnCompraProduto)
                            new UtilForms().PreencherComboProduto(ref cmbProdutos_MateriaPrima, false);
                    }
                }
            }
        }

        /// <summary>
        /// The digits of the combo value become _pCodigoProdutoMateiraPrima. Then a product or a
        /// raw material is loaded, depending on _blnCompraProduto. Only this handler ignores
        /// exceptions; the Click and RowSelected handlers let them propagate.
        /// </summary>
        private void cmbMateriaPrima_AfterDropDown(object sender, EventArgs e)
        {
            try
            {
                if (cmbProdutos_MateriaPrima.Value != null)
                {
                    _pCodigoProdutoMateiraPrima = int.Parse(RetornaSomenteNumeros((cmbProdutos_MateriaPrima.Value).ToString()));
                    if (_blnCompraProduto)
                    {
                        CarregarProduto();
                    }
                    else
                    {
                        CarregarMateriaPrima();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void cmbMateriaPrima_Click(object sender, EventArgs e)
        {
            if (cmbProdutos_MateriaPrima.Value != null)
            {
                _pCodigoProdutoMateiraPrima = int.Parse(RetornaSomenteNumeros((cmbProdutos_MateriaPrima.Value).ToString()));
                if (_blnCompraProduto)
                {
                    CarregarProduto();
                }
                else
                {
                    CarregarMateriaPrima();
                }
            }
        }

        private void cmbMateriaPrima_RowSelected(object sender, RowSelectedEventArgs e)
        {
            if (cmbProdutos_MateriaPrima.Value != null)
            {
                // The reference is cleared only on row selection, before the chosen item is
                // loaded.
                txtReferencia.Text = "";
                _pCodigoProdutoMateiraPrima = int.Parse(RetornaSomenteNumeros((cmbProdutos_MateriaPrima.Value).ToString()));
                if (_blnCompraProduto)
                {
                    CarregarProduto();
                }
                else
                {
                    CarregarMateriaPrima();
                }
            }
        }
    }
}

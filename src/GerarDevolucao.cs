/*
 * Registers a product return or exchange for a customer or a supplier. Item lines are collected in
 * GridProdutosDevolucao, either one at a time through the reference, color, size, quantity and
 * price inputs or in bulk through the SKU grade dialog. btSalvar_Click checks those inputs and
 * asks for confirmation. It then opens one _Pedido transaction in which it saves the header,
 * rewrites the items and serial registers, moves stock, and creates a customer credit or a payable
 * entry linked back to the return. After the commit it can print the return and open the NFe form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class GerarDevolucao : Form
    {
        /// <summary>
        /// Save handler for all three form actions. Each failed check shows a message and returns
        /// early, leaving the form open. Database work begins only after every check and
        /// confirmation has passed. Between starting and confirming the transaction, each failure
        /// is either cancelled explicitly or caught below, where the transaction is cancelled.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one of these two source codes is filled, chosen by the exit type below. The
                // other stays 0. Both are passed on to Incluir, Devolver, RetirarComissao and the
                // NFe form.
                int intCodigoPedido = 0;
                int intCodigoVendaBalcao = 0;

                // Only the text of the warehouse combo is checked here. Its numeric Value is
                // parsed later, when the header is saved.
                if (cmbArmazem.Text == "")
                {
                    MessageBox.Show("Informe o armazem.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (txtCliente.Text == "")
                {
                    MessageBox.Show("Informe o cliente.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The txtNumeroRomaneio number is a counter-sale code for "Venda balcão" and an
                // order code for "Pedido de venda" or "ecommerce". Any other exit type, or an
                // empty box, leaves both codes at 0. A non-numeric number makes int.Parse throw
                // into the outer catch.
                if (cmbTipoSaida.Text == "Venda balcão")
                {
                    if (txtNumeroRomaneio.Text != "")
                        intCodigoVendaBalcao = int.Parse(txtNumeroRomaneio.Text);
                }

                if (cmbTipoSaida.Text == "Pedido de venda" || cmbTipoSaida.Text == "ecommerce")
                {
                    if (txtNumeroRomaneio.Text != "")
                        intCodigoPedido = int.Parse(txtNumeroRomaneio.Text);
                }

                // At least one settlement option must be chosen. Both can be checked at once,
                // because chkDevolverDinheiro_CheckedChanged only flips the credit box when the
                // money box changes.
                if (chkGerarCredito.Checked == false && chkDevolverDinheiro.Checked == false)
                {
                    MessageBox.Show("Informe uma das opções ( Gerar Crédito ou Devolver o Dinheiro ).", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (GridProdutosDevolucao.RowCount == 0)
                {
                    MessageBox.Show("Informe o item para devolução.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;

                }

                // An exchange also needs at least one line in GridProdutosTroca.
                if (optTroca.Checked)
                {
                    if (GridProdutosTroca.RowCount == 0)
                    {
                        MessageBox.Show("Informe o item para troca.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;

                    }
                }


                // txtQtdItensDevolucao holds the total returned quantity. If it is empty or
                // non-numeric, double.Parse throws, so the outer catch reports the error instead
                // of this message.
                if (double.Parse(txtQtdItensDevolucao.Text) == 0)
                {
                    MessageBox.Show("Informe a quantidade para devolução.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                foreach (DataGridViewRow iRow in GridProdutosDevolucao.Rows)
                {
                    // A line's returned quantity may not exceed its sold quantity. For example,
                    // Qtd. 2 with Qtd. Dev. 3 stops the save at that line, while equal values
                    // pass.
                    if (double.Parse(iRow.Cells["Qtd. Dev."].Value.ToString()) > double.Parse(iRow.Cells["Qtd."].Value.ToString()))
                    {
                        MessageBox.Show("A Qtd. Dev. não pode ser maior que a Qtd.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                //VALIDA ITEM DEVOLVIDO
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // For a new return only, each product is checked against earlier returns of
                    // the same order or counter sale. The first match names the product, shows the
                    // earlier return number filled in through the ref argument, and stops the
                    // save.
                    foreach (DataGridViewRow iRow in GridProdutosDevolucao.Rows)
                    {
                        int intCodiDevolucaoFeita = 0;
                        if (ItemDevolvido(int.Parse(iRow.Cells["Produto"].Value.ToString()), ref intCodiDevolucaoFeita))
                        {
                            MessageBox.Show("O Produto: " + iRow.Cells["Nome do Produto"].Value.ToString() + ", encontra-se devolvido na Devolução Nº: " + intCodiDevolucaoFeita, "Controle de Nº Série", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {

                    // A counter-sale customer can still be refunded money, but a credit for that
                    // customer is refused. Focus moves to the customer combo so another customer
                    // can be chosen.
                    if (new AcessoADados.Cliente().EhVendaBalcao(int.Parse(txtCliente.Text)))
                    {
                        if (chkGerarCredito.Checked)
                        {
                            MessageBox.Show(" Não é permitido incluir uma devolução para cliente venda-balcão." + Environment.NewLine + Environment.NewLine + " Informe o cliente que receberá o crédito referente a devolução.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmbClientes.Focus();
                            return;
                        }

                    }
                }

                // Serial numbers are required only when some line has ControlaNumeroRegistro equal
                // to "1" and a returned quantity above 0. A controlled product with Qtd. Dev. 0
                // does not require them.
                bool blnExisteNumeroDeSerie = false;
                foreach (DataGridViewRow iRow in GridProdutosDevolucao.Rows)
                {
                    if (iRow.Cells["ControlaNumeroRegistro"].Value.ToString() == "1" && double.Parse(iRow.Cells["Qtd. Dev."].Value.ToString()) > 0)
                    {
                        blnExisteNumeroDeSerie = true;
                    }
                }

                if (blnExisteNumeroDeSerie)
                {
                    // If Preencher_DT_Registros returns false, the save stops. IncluirAlterarItens
                    // later writes the rows of _DTRegistros as this return's serial registers.
                    if (Preencher_DT_Registros() == false)
                    {
                        MessageBox.Show("É obrigatório informar o Nº de Série.", "Controle de Nº Série", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // A new customer return asks a Yes/No question for each checked option, so two
                // questions appear when both boxes are checked. Answering No to either returns
                // before any database work.
                if (_DevolucaoDeFornecedor == false)
                {
                    // Perguntar se confirma a opção: Devoli o dinheiro
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    {
                        if (chkDevolverDinheiro.Checked)
                        {
                            DialogResult dlgDinheiro = MessageBox.Show("A opção:  DEVOLVER O DINHEIRO, está marcada." + Environment.NewLine + Environment.NewLine
                                + "Tem Certeza que Deseja DEVOLVER O DINHEIRO?", "Confirmação Dinheiro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (dlgDinheiro == DialogResult.No)
                                return;
                        }


                        if (chkGerarCredito.Checked)
                        {
                            DialogResult dlgCrédito = MessageBox.Show("A opção: GERAR CRÉDITO, está marcada." + Environment.NewLine + Environment.NewLine
                               + "Tem Certeza que Deseja GERAR CRÉDITO?", "Confirmação Crédito", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (dlgCrédito == DialogResult.No)
                                return;
                        }
                    }
                }

                // Iniciar Transacao
                _Pedido.IniciarTransacao();

                //
                // INCLUIR
                //
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // Runs inside the transaction opened on _Pedido. Any failure in the steps
                    // below cancels the whole transaction, so the
                    // header, items, stock, credit and payable records are kept or dropped
                    // together.
                    _Devolucao_Troca.Incluir(int.Parse(txtCliente.Text), double.Parse(txtTotalProdutos.Text.Replace("R$", "")),
                                            double.Parse(txtTotalDevolucaoPedido.Text.Replace("R$", "")), double.Parse(txtQtdItens.Text),
                                            double.Parse(txtQtdItensDevolucao.Text), txtObservacao.Text, intCodigoPedido, intCodigoVendaBalcao, optTroca.Checked,
                                            tooUsuario.Text, chkDevolverDinheiro.Checked, chkGerarCredito.Checked, chkMovimentaEstoque.Checked,
                                            int.Parse(cmbArmazem.Value.ToString()), double.Parse(txtPercentualDesconto.Text.Replace("%", "")),
                                            double.Parse(txtCreditoUsado.Text.Replace("R$", "")), _intCodigoFornecedor, _intCodigoNotaEntrada);

                    // The generated code must be read right after Incluir. The items, serial
                    // registers, credit, payable entry and printed report are all tied to
                    // _intCodigoDevolucao.
                    _intCodigoDevolucao = _Devolucao_Troca.CodigoDevolucao();

                    // Items are written before stock moves and before the financial records.
                    // IncluirAlterarItens rethrows its errors, so a failure here reaches the outer
                    // catch and is cancelled.
                    IncluirAlterarItens(_intCodigoDevolucao);

                    MovimentaEstoqueProduto();

                    // GerarCreditoCliente and GerarContasAPagar show their own error and return
                    // false instead of throwing. The cancel must therefore happen here before
                    // returning, and the form stays open.
                    if (!GerarCreditoCliente())
                    {
                        _Pedido.CancelarTransacao();
                        return;
                    }

                    if (!GerarContasAPagar())
                    {
                        _Pedido.CancelarTransacao();
                        return;
                    }

                    // Both source codes go to Devolver, though at most one is non-zero. Commission
                    // removal runs only for money refunds, not for credits.
                    new AcessoADados.VendaBalcao().Devolver(intCodigoVendaBalcao, intCodigoPedido);

                    if (chkDevolverDinheiro.Checked)
                    {
                        new AcessoADados.VendaBalcao().RetirarComissao(intCodigoPedido, intCodigoVendaBalcao);
                    }
                }

                //
                // ALTERAR
                //
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                }

                //
                // EXCLUIR
                //
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // Movimentação de Estoque de Produto ( Devolvido )
                    MovimentaEstoqueProdutoSaida();

                    // Financeiro - excluir contas 
                    if (_intCodigoFinanceiro > 0)
                    {
                        _Financeiro.Excluir(_intCodigoFinanceiro);
                    }

                    // As with the financial entry above, a code of 0 means no credit is linked to
                    // this return, so no delete is made.
                    if (_intCodigoCredito > 0)
                    {
                        _credito.Excluir(_intCodigoCredito);
                    }

                    // The return record is deleted last, after the stock, payable entry and credit
                    // tied to it. It uses the form's stored order and counter-sale codes, not the
                    // locals read from txtNumeroRomaneio.
                    _Devolucao_Troca.Excluir(_intCodigoDevolucao, _CodigoPedidoDeVenda, _CodigoVendaBalcao);

                }

                // Confirmar Transacao
                _Pedido.ConfirmarTransacao();

                // These messages follow the commit, so the data is already saved whatever happens
                // next. The warning appears for every action, including deletion.
                MessageBox.Show("Operação realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                MessageBox.Show("Caso esteja no meio de uma venda, pesquise o cliente novamente, para que o crédito apareça no pedido ou venda balcão.", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // Printing is offered only for a new return. Any exception from it is
                    // discarded, so a print problem neither shows an error nor stops the NFe
                    // question and Close.
                    try
                    {
                        DialogResult dlgImprimir = MessageBox.Show("Imprimir Devolução?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgImprimir == DialogResult.Yes)
                        {
                            new Forms.Browser_Devolucao().ImprimirDevolucao(_intCodigoDevolucao);
                        }
                    }
                    catch
                    {

                    }
                }

                // A supplier return always offers the NFe, marked as both a sales return and a
                // supplier return and tied to _CodigoPedidoDeVenda. A customer return offers it
                // only when _NumeroNFe is above 0. In that case it passes the local order and
                // counter-sale codes plus the CNPJ of the current environment. The "CHAVE:" prefix
                // is removed from the reference key in both cases.
                if (_DevolucaoDeFornecedor)
                {
                    DialogResult dlgImprimir = MessageBox.Show("Deseja gerar a NFe referente a essa devolução?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgImprimir == DialogResult.Yes)
                    {
                        GerarNotaFiscalSaida frmGerarNotaFiscalSaida = new GerarNotaFiscalSaida();
                        frmGerarNotaFiscalSaida.ChaveEletronicaRefDevFornecedor = _ChaveEletronica_REFDevFornecedor.Replace("CHAVE:", "");
                        frmGerarNotaFiscalSaida.DevolucaoVenda = true;
                        frmGerarNotaFiscalSaida.DevolucaoFornecedor = true;
                        frmGerarNotaFiscalSaida.CodigoPedidoVenda = _CodigoPedidoDeVenda;
                        frmGerarNotaFiscalSaida.CodigoDevolucao = _intCodigoDevolucao;
                        frmGerarNotaFiscalSaida.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                        // Show is not modal, so this method goes straight on to Close without
                        // waiting for the NFe form.
                        frmGerarNotaFiscalSaida.Show();
                    }

                }
                else
                {
                    if (_NumeroNFe > 0)
                    {
                        DialogResult dlgImprimir = MessageBox.Show("Deseja gerar a NFe referente a essa devolução?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgImprimir == DialogResult.Yes)
                        {
                            GerarNotaFiscalSaida frmGerarNotaFiscalSaida = new GerarNotaFiscalSaida();
                            frmGerarNotaFiscalSaida.ChaveEletronicaRefDevFornecedor = _ChaveEletronica_REFDevFornecedor.Replace("CHAVE:", "");
                            frmGerarNotaFiscalSaida.DevolucaoVenda = true;
                            frmGerarNotaFiscalSaida.CodigoPedidoVenda = intCodigoPedido;
                            frmGerarNotaFiscalSaida.CodigoVendaBalcao = intCodigoVendaBalcao;
                            frmGerarNotaFiscalSaida.CodigoDevolucao = _intCodigoDevolucao;
                            frmGerarNotaFiscalSaida.StrCNPJ = dllConexao.Ambiente.ObterInstancia().CNPJ;
                            frmGerarNotaFiscalSaida.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                            frmGerarNotaFiscalSaida.Show();
                        }

                    }
                }

                // Reached only after a successful commit. Every early return above keeps the form
                // open so the input can be corrected.
                Close();
            }
            catch (Exception Ex)
            {
                // Cancelar Transacao
                _Pedido.CancelarTransacao();
                // Exceptions from validation parsing, the save steps or the NFe setup land here.
                // The transaction is cancelled, only the exception message is shown, and the form
                // stays open.
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Returns true when JaDevolveu finds the product in an earlier return for the form's
        /// stored order or counter-sale code. In that case intCodiDevolucaoFeita receives that
        /// return's number for the caller's message.
        /// </summary>
        private bool ItemDevolvido(int pProduto, ref int intCodiDevolucaoFeita)
        {
            if (_Devolucao_Troca.JaDevolveu(pProduto, _CodigoPedidoDeVenda, _CodigoVendaBalcao, ref intCodiDevolucaoFeita))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Replaces rather than adds: a payable entry already linked through _intCodigoFinanceiro
        /// is deleted first, so a repeat save does not leave two entries. A new entry is created
        /// only for money refunds. Errors are shown and turned into false so btSalvar_Click can
        /// cancel the transaction.
        /// </summary>
        private bool GerarContasAPagar()
        {
            try
            {
                int intCodigoParcela = 0;

                if (_intCodigoFinanceiro > 0)
                {
                    _Financeiro.Excluir(_intCodigoFinanceiro);
                }


                // The document is "DEV:" plus the return code, and the amount is the return total.
                // For example, return 57 with "R$ 120,50" gives document "DEV:57" and 120.5 under
                // a comma-decimal culture such as pt-BR. The new entry's code comes back through
                // ref into _intCodigoFinanceiro. It is then used for one parcel with the same
                // amount and date, and for the link back to the return.
                if (chkDevolverDinheiro.Checked)
                {
                    // Incluir devolução na tabela da financeira 
                    _Financeiro.Incluir("DEV:" + _intCodigoDevolucao, double.Parse(txtTotalDevolucaoPedido.Text.Replace("R$", "")),
                        1, 1, 1, int.Parse(txtCliente.Text), "Débito Gerado Referente a devolução do dinheiro. Devolução Nº " + _intCodigoDevolucao, false, _intCodigoFornecedor, 0,
                        dllConexao.Ambiente.ObterInstancia().LoginUsuario, dtDataInclusao.Value, 0, "", "", ref _intCodigoFinanceiro, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0,
                        "Manual", 0);

                    // incluir parcela - Financeiro
                    _Financeiro.IncluirParcela(_intCodigoFinanceiro,
                       double.Parse(txtTotalDevolucaoPedido.Text.Replace("R$", "")),
                       dtDataInclusao.Value, 1, 0, 1, ref intCodigoParcela, false, "", 1,
                       double.Parse(txtTotalDevolucaoPedido.Text.Replace("R$", "")), 0, 0, 0, 0, 0);

                    // Atualizar a tabela Devolução_Troca, para vincular a movimentação criada na finaceira a devolução
                    _credito.AtualizarDevolucaoComCodigoDeMovFinanceira(_intCodigoDevolucao, _intCodigoFinanceiro);
                }

                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Follows the same replace-then-create pattern as GerarContasAPagar. A credit already
        /// linked through _intCodigoCredito is deleted, and a new one is made only when
        /// chkGerarCredito is checked. Exceptions become a message and false, so the caller
        /// cancels.
        /// </summary>
        private bool GerarCreditoCliente()
        {
            try
            {
                if (_intCodigoCredito > 0)
                {
                    _credito.Excluir(_intCodigoCredito);
                }

                // The credit amount is the whole return total. CodigoCredito is read right after
                // Incluir so the return is linked to the credit just created.
                if (chkGerarCredito.Checked)
                {
                    _credito.Incluir(double.Parse(txtTotalDevolucaoPedido.Text.Replace("R$", "")), int.Parse(txtCliente.Text), "Crédito Gerado Referente a Devolução Nº " + _intCodigoDevolucao, tooUsuario.Text, true);

                    // Atualizar a tabela Devolução_Troca, para vincular o crédito criado na criação de crédito e devolução
                    _credito.AtualizarDevolucaoComCodigoDeCredito(_intCodigoDevolucao, _credito.CodigoCredito());
                }

                return true;
            }

            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Deletes every stored item of the return and rebuilds them from the grid, so the saved
        /// items match GridProdutosDevolucao after each save. It works on _intCodigoDevolucao,
        /// which must already hold the saved header's code.
        /// </summary>
        private void IncluirAlterarItens(int pCodigoDevolucao)
        {
            try
            {
                // Excluir todos os itens para inserir novos
                _Devolucao_Troca.ExcluirItens(_intCodigoDevolucao);

                if (GridProdutosDevolucao.RowCount != 0)
                {
                    foreach (DataGridViewRow viRow in GridProdutosDevolucao.Rows)
                    {
                        // Each line stores the sold quantity, the sold total (Qtd. times Preço),
                        // the unit price, the returned quantity, the returned total and the serial
                        // text. Prices have "R$", then any remaining "R" or "$", removed before
                        // parsing. For example, "R$ 10,00" with Qtd. 3 gives a sold total of 30.
                        _Devolucao_Troca.IncluirItem(int.Parse(viRow.Cells["Produto"].Value.ToString()),
                            int.Parse(viRow.Cells["CodigoCor"].Value.ToString()), int.Parse(viRow.Cells["codigoTamanho"].Value.ToString()),
                            double.Parse(viRow.Cells["Qtd."].Value.ToString()), double.Parse(viRow.Cells["Qtd."].Value.ToString()) * double.Parse(viRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                            double.Parse(viRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                            double.Parse(viRow.Cells["Qtd. Dev."].Value.ToString()), double.Parse(viRow.Cells["Total Dev."].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                            viRow.Cells["Nº Série"].Value.ToString(), _intCodigoDevolucao);
                    }

                    //EXCLUI REGISTRO DE DEVOLUÇÃO
                    try
                    {
                        // Old serial registers of this return are cleared before they are inserted
                        // again. An error from the clear is ignored, so the inserts still run.
                        new AcessoADados.produto_imei().Excluir_Registro_Devolucao(_intCodigoDevolucao);
                    }
                    catch
                    {
                    }


                    // Each row of _DTRegistros becomes one serial register with its Produto, Sku
                    // and Nº Registro. This happens only when the grid has lines.
                    foreach (DataRow iRow in _DTRegistros.Rows)
                    {
                        new AcessoADados.produto_imei().Incluir_Registro_Devolucao(_intCodigoDevolucao, int.Parse(iRow["Produto"].ToString()), int.Parse(iRow["Sku"].ToString()), iRow["Nº Registro"].ToString());

                    }
                }

            }
            catch (Exception)
            {
                // Errors are rethrown unchanged so that the catch in btSalvar_Click cancels the
                // transaction.
                throw;
            }
        }

        private void chkGerarCredito_CheckedChanged(object sender, EventArgs e)
        {



        }

        private void chkDevolverDinheiro_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the options opposite when the money box changes: checking money unchecks
            // credit, and unchecking money checks credit.
            chkGerarCredito.Checked = !chkDevolverDinheiro.Checked;
        }

        /// <summary>
        /// Adds the typed item only when its price is above 0. The line total is quantity times
        /// price, and a factor counts as 0 when RetornaSomenteNumeros returns an empty string. For
        /// example, quantity "2" and price "R$ 15,00" give "R$ 30,00" in the current currency
        /// format. Any exception ends the click with nothing added.
        /// </summary>
        private void btAdicionar_Click(object sender, EventArgs e)
        {
            try
            {
                if (double.Parse(txtPrecoDevolucao.Text.Replace("R$", "")) > 0)
                {
                    txtTotalItemDevolucao.Text = ((RetornaSomenteNumeros(txtQtdDevolucao.Text) == "" ? 0 : double.Parse(txtQtdDevolucao.Text)) * (RetornaSomenteNumeros(txtPrecoDevolucao.Text.Replace("R$", "")) == "" ? 0 : double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")))).ToString("C");
                    IncluirProdutoDevolucao();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Merges rows returned by the grade dialog into GridProdutosDevolucao. A row that matches
        /// an existing line on product, color and size overwrites that line's Preço and Qtd.;
        /// otherwise a new line is appended. A match whose incoming Qtd is 0 leaves dblQtdAlterar
        /// at 0, so that row is appended too.
        /// </summary>
        private void AdiconarItensNoGrid(System.Data.DataTable DT)
        {
            try
            {
                foreach (System.Data.DataRow iRow in DT.Rows)
                {
                    double dblCusto = new AcessoADados.ProdutoCorTamanho().RetornaCustoProProdutoCorTamanho(_pCodigoProduto, int.Parse(iRow["CodCor"].ToString()), int.Parse(iRow["CodTamanho"].ToString()));
                    double dblQtdAlterar = 0;
                    foreach (DataGridViewRow gRow in GridProdutosDevolucao.Rows)
                    {
                        if (int.Parse(gRow.Cells["Produto"].Value.ToString()) == int.Parse(iRow["CodProduto"].ToString()) && int.Parse(gRow.Cells["CodigoCor"].Value.ToString()) == int.Parse(iRow["CodCor"].ToString()) && int.Parse(gRow.Cells["CodigoTamanho"].Value.ToString()) == int.Parse(iRow["CodTamanho"].ToString()))
                        {
                            dblQtdAlterar = double.Parse(iRow["Qtd"].ToString());
                            gRow.Cells["Preço"].Value = double.Parse(iRow["Preco"].ToString()).ToString("C");
                            gRow.Cells["Qtd."].Value = double.Parse(iRow["Qtd"].ToString());

                            break;
                        }
                    }

                    if (dblQtdAlterar == 0)
                    {
                        // The values are positional and must follow the grid's column order. The
                        // quantity is written twice. The line total is quantity times price as a
                        // plain number, while the price is currency-formatted. The last value is
                        // an empty string.
                        GridProdutosDevolucao.Rows.Add(new object[] { 1, int.Parse(iRow["CodProduto"].ToString()), iRow["Referencia"].ToString(), iRow["DescricaoProduto"].ToString(), iRow["Cor"].ToString(), iRow["Tamanho"].ToString(), double.Parse(iRow["Preco"].ToString()).ToString("C"), double.Parse(iRow["Qtd"].ToString()), double.Parse(iRow["Qtd"].ToString()), double.Parse(iRow["Qtd"].ToString()) * double.Parse(iRow["Preco"].ToString().Replace("R$", "")), int.Parse(iRow["CodCor"].ToString()), int.Parse(iRow["CodTamanho"].ToString()), iRow["controlanumeroregistro_BT"].ToString(), int.Parse(iRow["SKU"].ToString()),"" });
                    }

                }
                txtReferenciaProdutoTroca.Focus();
            }
            catch (Exception Ex)
            {
                // An error stops the merge partway, and rows already processed keep their updates.
                MessageBox.Show(Ex.Message, "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Opens the SKU grade dialog for the current product, prefilled with every line already in
        /// the grid. The warehouse Value is parsed first, so a warehouse must be selected, and a
        /// reference must be typed.
        /// </summary>
        private void btBuscarVariacao_Click(object sender, EventArgs e)
        {
            try
            {
                int intArmazem = 0;

                try {
                    intArmazem = int.Parse(cmbArmazem.Value.ToString());
                }
                catch
                {
                    MessageBox.Show("Informe o armazem.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (txtReferenciaDevolucao.Text == "")
                {
                    MessageBox.Show("É necessário informar a referência do item.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                DataTable dtTabela = null;
                DataRow drLinha;

                dtTabela = new DataTable();
                // The columns are typed as strings, so the int and double values below are stored
                // as text. QTD takes each line's returned quantity, and PRECO takes the price with
                // "R$" removed.
                dtTabela.Columns.Add("PRODUTO", System.Type.GetType("System.String"));
                dtTabela.Columns.Add("COR", System.Type.GetType("System.String"));
                dtTabela.Columns.Add("TAMANHO", System.Type.GetType("System.String"));
                dtTabela.Columns.Add("QTD", System.Type.GetType("System.String"));
                dtTabela.Columns.Add("PRECO", System.Type.GetType("System.String"));

                foreach (DataGridViewRow iRow in GridProdutosDevolucao.Rows)
                {

                    drLinha = dtTabela.NewRow();

                    drLinha["PRODUTO"] = int.Parse(iRow.Cells["Produto"].Value.ToString());
                    drLinha["COR"] = int.Parse(iRow.Cells["CodigoCor"].Value.ToString());
                    drLinha["TAMANHO"] = int.Parse(iRow.Cells["CodigoTamanho"].Value.ToString());
                    drLinha["QTD"] = double.Parse(iRow.Cells["Qtd. Dev."].Value.ToString());
                    drLinha["PRECO"] = double.Parse(iRow.Cells["Preço"].Value.ToString().Replace("R$", ""));

                    dtTabela.Rows.Add(drLinha);
                }

                Forms.GradeSku.GradeSku Grade = new Forms.GradeSku.GradeSku();
                Grade.CodigoProduto = _pCodigoProduto;
                Grade.ExibePreco = true;
                
                Grade.DTQtdPreenchida = dtTabela;
                Grade.PrecoCusto = false;
                Grade.Armazem = intArmazem;
                // ShowDialog blocks until the grade closes. Only a confirmed grade changes the
                // grid. After that, the product inputs and _pCodigoProduto are cleared and the
                // return total is recalculated.
                Grade.ShowDialog();

                if (Grade.Confirmou)
                {
                    AdiconarItensNoGrid(Grade.DTQtdProdutos);
                    txtReferenciaDevolucao.Text = "";
                    cmbProdutoDevolucao.Text = "";
                    _pCodigoProduto = 0;

                    // Calcula o total da devolução
                    CalculaTotaDevolucao();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// After a color is chosen, reloads the size combo for that product and color. If a size
        /// ends up selected, it fills the price with the value RetornoUltimoPrecoProdutoCliente
        /// returns for that product, color, size and customer. Nothing happens without a loaded
        /// product or a color text.
        /// </summary>
        private void cmbCorDevolucao_DropDownClosed(object sender, EventArgs e)
        {
            if (_pCodigoProduto == 0)
                return;

            if (cmbCorDevolucao.Text == "")
                return;

            if (int.Parse(cmbCorDevolucao.SelectedValue.ToString()) > 0)
            {
                new Forms.Utils.UtilForms().PreencherComboTamanhoPorProdutoCor(_pCodigoProduto, ref cmbTamanhoDevolucao, false, int.Parse(cmbCorDevolucao.SelectedValue.ToString()));

                if (int.Parse(cmbCorDevolucao.SelectedValue.ToString()) > 0)
                {
                    if (cmbTamanhoDevolucao.SelectedValue != null)
                    {


                        double dolPreco = new AcessoADados.PrecoClienteProduto().RetornoUltimoPrecoProdutoCliente(_pCodigoProduto, cmbCorDevolucao.Text == "" ? 0 : int.Parse(cmbCorDevolucao.SelectedValue.ToString()) ,
                                cmbTamanhoDevolucao.Text == "" ? 0 : int.Parse(cmbTamanhoDevolucao.SelectedValue.ToString()), int.Parse(txtCliente.Text));

                        txtPrecoDevolucao.Text = dolPreco.ToString("C");
                    }
                }
            }
        }

        /// <summary>
        /// Works like cmbCorDevolucao_DropDownClosed, but for the exchange inputs, and fills
        /// txtPrecoItemTroca.
        /// </summary>
        private void cmbCorTroca_DropDownClosed(object sender, EventArgs e)
        {
            if (_pCodigoProduto == 0)
                return;

            if (cmbCorTroca.Text == "")
                return;

            if (int.Parse(cmbCorTroca.SelectedValue.ToString()) > 0)
            {
                new Forms.Utils.UtilForms().PreencherComboTamanhoPorProdutoCor(_pCodigoProduto, ref cmbTamanhoTroca, false, int.Parse(cmbCorTroca.SelectedValue.ToString()));

                if (int.Parse(cmbCorTroca.SelectedValue.ToString()) > 0)
                {
                    if (cmbTamanhoTroca.SelectedValue != null)
                    {

                        double dolPreco = new AcessoADados.PrecoClienteProduto().RetornoUltimoPrecoProdutoCliente(_pCodigoProduto, cmbCorTroca.Text == "" ? 0 : int.Parse(cmbCorTroca.SelectedValue.ToString()),
                                                  cmbTamanhoTroca.Text == "" ? 0 : int.Parse(cmbTamanhoTroca.SelectedValue.ToString()), int.Parse(txtCliente.Text));

                        txtPrecoItemTroca.Text = dolPreco.ToString("C");
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the exchange price when a size is chosen. It needs a loaded product, and both
        /// color and size selected with codes above 0.
        /// </summary>
        private void cmbTamanhoTroca_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbTamanhoTroca.Text == "")
                return;

            if (_pCodigoProduto == 0 || cmbCorTroca.SelectedValue == null || cmbTamanhoTroca.SelectedValue == null)
                return;

            if (int.Parse(cmbCorTroca.SelectedValue.ToString()) > 0 && int.Parse(cmbTamanhoTroca.SelectedValue.ToString()) > 0)
            {

                double dolPreco = new AcessoADados.PrecoClienteProduto().RetornoUltimoPrecoProdutoCliente(_pCodigoProduto, cmbCorTroca.Text == "" ? 0 : int.Parse(cmbCorTroca.SelectedValue.ToString()),
                                           cmbTamanhoTroca.Text == "" ? 0 : int.Parse(cmbTamanhoTroca.SelectedValue.ToString()), int.Parse(txtCliente.Text));

                txtPrecoItemTroca.Text = dolPreco.ToString("C");
            }
        }

        /// <summary>
        /// Works like cmbTamanhoTroca_DropDownClosed for the return inputs, and fills
        /// txtPrecoDevolucao.
        /// </summary>
        private void cmbTamanhoDevolucao_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbTamanhoDevolucao.Text == "")
                return;

            if (_pCodigoProduto == 0 || cmbCorDevolucao.SelectedValue == null || cmbTamanhoDevolucao.SelectedValue == null)
                return;

            if (int.Parse(cmbCorDevolucao.SelectedValue.ToString()) > 0 && int.Parse(cmbTamanhoDevolucao.SelectedValue.ToString()) > 0)
            {
                double dolPreco = new AcessoADados.PrecoClienteProduto().RetornoUltimoPrecoProdutoCliente(_pCodigoProduto, cmbCorDevolucao.Text == "" ? 0 : int.Parse(cmbCorDevolucao.SelectedValue.ToString()),
                                                 cmbTamanhoDevolucao.Text == "" ? 0 : int.Parse(cmbTamanhoDevolucao.SelectedValue.ToString()), int.Parse(txtCliente.Text));

                txtPrecoDevolucao.Text = dolPreco.ToString("C");
            }
        }

        /// <summary>
        /// Allows only digits, comma, dot, Enter (13) and Backspace (8); other keys are swallowed
        /// by setting KeyChar to '\0'. A dot becomes a comma, and a separator typed when the text
        /// already has a comma is dropped. So typing 1.2.5 gives "1,25".
        /// </summary>
        private void txtPrecoDevolucao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != (char)8))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPrecoDevolucao.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }


            // Enter with a price above 0 computes the line total and adds the item, as
            // btAdicionar_Click does.
            if (e.KeyChar == ((char)Keys.Enter))
            {
                if ((RetornaSomenteNumeros(txtPrecoDevolucao.Text) == "" ? 0 : double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))) > 0)
                {
                    txtTotalItemDevolucao.Text = ((RetornaSomenteNumeros(txtQtdDevolucao.Text) == "" ? 0 : double.Parse(txtQtdDevolucao.Text)) * (RetornaSomenteNumeros(txtPrecoDevolucao.Text) == "" ? 0 : double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")))).ToString("C");
                    IncluirProdutoDevolucao();
                }
            }
        }

        /// <summary>
        /// Recomputes the line total on leaving the price box when the price is above 0. An empty
        /// price is left unchanged.
        /// </summary>
        private void txtPrecoDevolucao_Validated(object sender, EventArgs e)
        {
            if (txtPrecoDevolucao.Text == "")
                return;

            if (double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
            {
                txtTotalItemDevolucao.Text = (double.Parse(txtQtdDevolucao.Text) * double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
            }
        }

        /// <summary>
        /// An empty reference or "0" clears the whole entry line and the current product. Any other
        /// value loads the product through CarregarProdutoDevolucao.
        /// </summary>
        private void txtReferenciaDevolucao_Validated(object sender, EventArgs e)
        {

            if (txtReferenciaDevolucao.Text == "" || txtReferenciaDevolucao.Text == "0")
            {
                _pCodigoProduto = 0;
                txtQtdDevolucao.Text = "0";
                txtPrecoDevolucao.Text = "R$ 0,00";
                cmbProdutoDevolucao.Text = "";
                txtReferenciaDevolucao.Text = "";
                txtTotalItemDevolucao.Text = "R$ 0,00";
                cmbCorDevolucao.Text = "";
                cmbTamanhoDevolucao.Text = "";
            }
            else
            {
                CarregarProdutoDevolucao();
            }
        }

        private void txtReferenciaDevolucao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ((char)Keys.Enter))
            {
                if (txtReferenciaDevolucao.Text == "" || txtReferenciaDevolucao.Text == "0")
                {
                    _pCodigoProduto = 0;
                    txtQtdDevolucao.Text = "0";
                    txtPrecoDevolucao.Text = "R$ 0,00";
                    cmbProdutoDevolucao.Text = "";
                    txtReferenciaDevolucao.Text = "";
                    txtTotalItemDevolucao.Text = "R$ 0,00";
                    cmbCorDevolucao.Text = "";
                    cmbTamanhoDevolucao.Text = "";
                }
                else
                {
                    // Unlike the Validated path, the previous product code is cleared here before
                    // the lookup.
                    _pCodigoProduto = 0;
                    CarregarProdutoDevolucao();
                }
            }
        }

        /// <summary>
        /// Uses the same key filter as txtPrecoDevolucao_KeyPress. Enter with a quantity above 0
        /// computes the line total from the current price and moves focus to the price box.
        /// </summary>
        private void txtQtdDevolucao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != (char)8))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtQtdDevolucao.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }

            if (e.KeyChar == ((char)Keys.Enter))
            {
                if (txtQtdDevolucao.Text != "" && double.Parse(txtQtdDevolucao.Text) > 0)
                {
                    txtTotalItemDevolucao.Text = (double.Parse(txtQtdDevolucao.Text) * double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                    txtPrecoDevolucao.Focus();
                }
            }

        }

        /// <summary>
        /// An emptied quantity is reset to "0" so the parse below succeeds. A positive quantity
        /// recomputes the line total and moves focus to the price.
        /// </summary>
        private void txtQtdDevolucao_Validated(object sender, EventArgs e)
        {
            if (txtQtdDevolucao.Text == "")
                txtQtdDevolucao.Text = "0";

            if (double.Parse(txtQtdDevolucao.Text) > 0)
            {
                txtTotalItemDevolucao.Text = (double.Parse(txtQtdDevolucao.Text) * double.Parse(txtPrecoDevolucao.Text.Replace("R$", "").Replace("R", "").Replace("$", ""))).ToString("C");
                txtPrecoDevolucao.Focus();
            }
        }

        /// <summary>
        /// Choosing exchange sets the second tab page's width to 150. optDevolucao_CheckedChanged
        /// sets it back to 0.
        /// </summary>
        private void optTroca_CheckedChanged(object sender, EventArgs e)
        {
            tabdevolucaotroca.TabPages[1].Width = 150;
        }

        private void optDevolucao_CheckedChanged(object sender, EventArgs e)
        {
            tabdevolucaotroca.TabPages[1].Width = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    public partial class GerarPedido : Form
    {
        private void btSalvar_Click(object sender, EventArgs e)
        {
            var flag = false;
            var codigoinsert = 0L;
            var dblSaldoCliente = 0.0;
            var s = "";
            try
            {
                if (txtVolume.Text == "") txtVolume.Text = "0";

                //VERIFICA SE O PEDIDO JA ESTÁ FINALIZADO
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.CopiarPedido)
                {
                    if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar)
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || chkVendaDireta.Checked)
                        {
                            if (_Pedido.VerificaSePedidoFoiFinalizado(_pCodigoPedido))
                            {
                                MessageBox.Show("O Pedido já encontra-se finalizado.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }

                //CASO O USUÁRIO SALVE O PEDIDO SEM PASSAR PELO EVENTO Leave da OPERAÇÃO
                AplicarOperacaoES(0, false);
                
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    _EntrouNoActivated = false;
                    CalculaTotalPedido();
                    _EntrouNoActivated = true;

                    if (txtCliente.Text == "")
                    {
                        MessageBox.Show("Informe o Cliente do pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCliente.Focus();
                        return;
                    }
                    if (int.Parse(txtCliente.Text) == 0)
                    {
                        MessageBox.Show("Informe o Cliente do pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCliente.Focus();
                        return;
                    }
                    if (cmbOperacaoES.Text == "")
                    {
                        MessageBox.Show("Selecione a operação que está realizando.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (int.Parse(cmbOperacaoES.Value.ToString()) == 0)
                    {
                        MessageBox.Show("Selecione a operação que está realizando.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (GridProduto.RowCount == 0)
                    {
                        MessageBox.Show("Informe o(s) item(ns) do pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (new Global().RetornarValorPorCodigo(1018) == "1")
                    {
                        if (cmbTipoEnvio.Text == "")
                        {
                            MessageBox.Show("Informe o tipo de envio na aba: (Entrega\\NFe).", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                             
                            tabPrincipal.SelectedTab = tabEntrega;
                            cmbTipoEnvio.Focus();

                            return;
                        }
                    }
                   
                   
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    {
                        if (lblClienteBloqueado.Visible == true)
                        {
                            var answer = MessageBox.Show("O Cliente encontra-se com pendência financeira. Deseja continuar ? ", Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (answer != DialogResult.Yes)
                            {
                                return;
                            }

                            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "LIMITECREDITO", true) == false)
                            {                                
                                return;
                            }
                           
                        }
                    }
                    if (txtLimiteCreditoCliente.Text == "")
                    {
                        txtLimiteCreditoCliente.Text = "R$ 0,00";
                    }

                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || chkVendaDireta.Checked)
                    {
                        if (RetornaSomenteNumeros(txtTotalProdutos.Text) == "")
                        {
                            MessageBox.Show("O total do pedido não pode ser igual a zero.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtTotalProdutos.Focus();

                            return;
                        }
                    }
                 

                    if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao && !_blnSomenteProducao)
                    {
                        if (double.Parse(txtLimiteCreditoCliente.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
                        {
                            if (_dblDebitoCliente + double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > double.Parse(txtLimiteCreditoCliente.Text.Replace("R$", "").Replace("R", "").Replace("$", "")))
                            {
                                var answer = MessageBox.Show("Atenção!!! O cliente já ultrapassou o seu limite de crédito. Tem certeza que deseja continuar ? ", Text,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                if (answer != DialogResult.Yes)
                                {
                                    return;
                                }

                                if(new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "LIMITECREDITO", true) == false)
                                {
                                    return;
                                }

                            }
                        }
                    }

                    if (txtVendedor.Text == "")
                    {
                        txtVendedor.Text = "0";
                    }

                    if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao && !_blnSomenteProducao)
                    {
                        if (RetornaSomenteNumeros(txtTotalProdutos.Text) == "")
                        {
                            MessageBox.Show("O total do pedido não pode ser igual a zero.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtTotalProdutos.Focus();

                            return;
                        }

                        if (RetornaSomenteNumeros(txtTotalProdutos.Text) == "000")
                        {
                            MessageBox.Show("O total do pedido não pode ser igual a zero.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtTotalProdutos.Focus();

                            return;
                        }
                    }
                        

                    if (chkVendaDireta.Checked)
                    {
                        if (RetornaSomenteNumeros(txtTotalProdutos.Text) == "")
                        {
                            MessageBox.Show("O total do pedido não pode ser igual a zero.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtTotalProdutos.Focus();

                            return;
                        }

                        //OBRIGAR O FINANCEIRO
                        if (_ObrigaFinanceiro == true)
                        {
                            if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar &&
                                _EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                            {
                                if (int.Parse(cmbBanco.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Banco ", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbBanco.Focus();

                                    return;
                                }

                                if (int.Parse(cmbFormaPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Forma de Pagamento.", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbFormaPagamento.Focus();

                                    return;
                                }

                                if (int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Condição de Pagamento.", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbCondicaoPagamento.Focus();

                                    return;
                                }




                                if (GridParcelas.Rows.Count == 0 && double.Parse(txtTotalPedido.Text.Replace("R$", "")) > 0.0)
                                {
                                    MessageBox.Show("Informe o pagamento.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    return;
                                }

                                double TotalParcelas = 0;
                                foreach (DataGridViewRow rowParcelas in GridParcelas.Rows)
                                {
                                    TotalParcelas = TotalParcelas + Math.Round(double.Parse(rowParcelas.Cells["Valor Parcela"].Value.ToString().Replace("R$", "")), 2);
                                }

                                if (Math.Round(TotalParcelas, 2) != double.Parse(txtTotalPedido.Text.Replace("R$", "")))
                                {
                                    MessageBox.Show("O total de parcelas, está diferente do total do pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    return;
                                }

                                if (_blnSomentePagamentoAVista)
                                {
                                    if (cmbCondicaoPagamento.Text.Replace("À", "A") != "A Vista")
                                    {
                                        MessageBox.Show("Somente Pagamento a vista para esse cliente.", "Pagamento A Vista", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        tabPrincipal.SelectedTab = tabFinanceiro;
                                        return;
                                    }

                                    if (GridParcelas.Rows.Count > 1)
                                    {
                                        MessageBox.Show("Somente Pagamento a vista para esse cliente.", "Pagamento A Vista", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        tabPrincipal.SelectedTab = tabFinanceiro;
                                        return;
                                    }
                                }

                            }
                        }





                        if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.CopiarPedido)//CASO QUEIRA COPIAR , NÃO VALIDAR O CAMPO VOLUME
                        {
                            if (txtVolume.Text == "")
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                             
                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }


                            if (txtVolume.Text == "0")
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                          
                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }

                            if (int.Parse(txtVolume.Text) == 0)
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }
                        }
                    }

                    var strvalidacao = "";

                    if (chkMovimentaEstoque.Checked)
                    {
                        String mensagemDeReservaSkus = "";
                        Double SaldoReservasAuxiliar = 0d;
                        String reservas_pedidos = "";
                        Int32 saldo_reservado_inteiro = 0;
                        Boolean blnEstornoBaixaEstoqueEmTransito = false;
                        String strMensagem = "";

                        //VALIDAÇÃO DE RESERVADO
                        if(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        {
                            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || chkVendaDireta.Checked)
                            {
                                foreach (DataGridViewRow dataGridViewRow9 in (IEnumerable)GridProduto.Rows)
                                {
                                    if (Int32.Parse(dataGridViewRow9.Cells["Sku"].Value.ToString()) > 0)
                                    {
                                        mensagemDeReservaSkus = "Sku: " + dataGridViewRow9.Cells["Sku"].Value + " - " + dataGridViewRow9.Cells["Cor"].Value.ToString() + " - " + dataGridViewRow9.Cells["Tam."].Value.ToString();
                                        REST.Rest_sku objRestSku = new REST.Rest_sku();
                                        objRestSku.RetornaQtdReservadaPorSKU(Int32.Parse(dataGridViewRow9.Cells["Sku"].Value.ToString()), Int32.Parse(cmbArmazemNovo.Value.ToString()), ref SaldoReservasAuxiliar, ref saldo_reservado_inteiro, ref reservas_pedidos);

                                        if (SaldoReservasAuxiliar > 0)
                                        {
                                            if (new Estoque().RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(
                                                                    Int32.Parse(dataGridViewRow9.Cells["Código"].Value.ToString()),
                                                                    Int32.Parse(dataGridViewRow9.Cells["codigocor"].Value.ToString()),
                                                                    Int32.Parse(dataGridViewRow9.Cells["codigotamanho"].Value.ToString()),
                                                                    Int32.Parse(cmbArmazemNovo.Value.ToString()))
                                                                    - Double.Parse(dataGridViewRow9.Cells["Conf."].Value.ToString()) < SaldoReservasAuxiliar)
                                            {
                                                blnEstornoBaixaEstoqueEmTransito = true;
                                                break;
                                            } 
                                                
                                        }
                                    }
                                }
                            }
                        }


                        if (blnEstornoBaixaEstoqueEmTransito)
                        {
                            MessageBox.Show("O SKU " + mensagemDeReservaSkus +
                                            " encontra-se com " + SaldoReservasAuxiliar + " unidade(s) reservada(s). Pedido(s): "
                                            + reservas_pedidos,
                                            "Torvelia ERP",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);

                            return;
                        }
                        //CONFERÊNCIA DE ESTOQUE
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                        {
                            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido || chkVendaDireta.Checked)
                            {
                                foreach (DataGridViewRow dataGridViewRow9 in (IEnumerable)GridProduto.Rows)
                                { 
                                    if (double.Parse(dataGridViewRow9.Cells["Conf."].Value.ToString()) >
                                        new BrasaTec.AcessoADados.Estoque().RetornarSaldoDisponivel_TRATAMENTO_DENTRO_DO_PEDIDO(
                                            int.Parse(dataGridViewRow9.Cells["Código"].Value.ToString()),
                                            int.Parse(dataGridViewRow9.Cells["codigocor"].Value.ToString()),
                                            int.Parse(dataGridViewRow9.Cells["codigotamanho"].Value.ToString()),
                                            int.Parse(cmbArmazemNovo.Value.ToString()),
                                            this._pCodigoPedido))
                                    {
                                        strvalidacao = strvalidacao + dataGridViewRow9.Cells["Nome do Produto"].Value + " " +
                                            dataGridViewRow9.Cells["Cor"].Value + " " +
                                            dataGridViewRow9.Cells["Tam."].Value + Environment.NewLine;
                                    }
                                }

                                if (strvalidacao != "")
                                {
                                    if (_VendaSomenteComEstoque)
                                    {
                                        MessageBox.Show("Os itens + " + Environment.NewLine + Environment.NewLine + strvalidacao + Environment.NewLine + " está(ão) sem estoque.", "Pedido",
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    else
                                    {
                                        DialogResult dialogResult = MessageBox.Show("Os itens: " + Environment.NewLine + Environment.NewLine +   strvalidacao + Environment.NewLine + " está(ão) sem estoque.  Se continuar o estoque ficará negativo. "
                                        + Environment.NewLine + Environment.NewLine
                                        + " Tem certeza que deseja continuar?", "Pedido",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                        if (dialogResult == DialogResult.No) return;
                                    }
                                }

                                //VALIDAÇÃO DO IMEI
                                bool flag6 = false;

                                foreach (DataGridViewRow dataGridViewRow in (IEnumerable)GridProduto.Rows)
                                {
                                    if (dataGridViewRow.Cells["ControlaNumeroRegistro"].Value.ToString() == "1")
                                    {   
                                        flag6 = true;
                                        break;
                                    }
                                }
                                if (flag6)
                                {
                                    if (!Preencher_DT_Registros())
                                    {
                                        MessageBox.Show("É obrigatório informar o Nº de Registros.", "Controle de Nº de Registros",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        return;
                                    }
                                }
                            }
                        }
                    }

                    foreach (DataGridViewRow dataGridViewRow in (IEnumerable)GridProduto.Rows)
                    {
                        if (double.Parse(dataGridViewRow.Cells["Qtd."].Value.ToString()) == 0.0)
                        {
                            MessageBox.Show("Existem itens com a quantidade zerada, informe a quantidade, ou exclua o item.", "Pedido",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
                    }

                    foreach (DataGridViewRow dataGridViewRow in (IEnumerable)GridProduto.Rows)
                    {
                        if (double.Parse(dataGridViewRow.Cells["Preço"].Value.ToString().Replace("R$", "")) == 0.0)
                        {
                            MessageBox.Show("Existem itens com o preço zerado, informe o preço, ou exclua o item.", "Torvelia ERP",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }
                    }
             

                    if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao && !_blnSomenteProducao)
                    {

                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                        {
                            if (txtVolume.Text == "")
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }


                            if (txtVolume.Text == "0")
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }

                            if (int.Parse(txtVolume.Text) == 0)
                            {
                                MessageBox.Show("Informe o Volume.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                tabPrincipal.SelectedTab = tabEntrega;
                                txtVolume.Focus();

                                return;
                            }

                            if (_ObrigaFinanceiro == true)
                            {
                                if (int.Parse(cmbBanco.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Banco ", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbBanco.Focus();

                                    return;
                                }

                                if (int.Parse(cmbFormaPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Forma de Pagamento.", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbFormaPagamento.Focus();

                                    return;
                                }

                                if (int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()) == 0)
                                {
                                    MessageBox.Show("Informe os dados financeiros do pedido. - > Condição de Pagamento.", Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    tabPrincipal.SelectedTab = tabFinanceiro;
                                    cmbCondicaoPagamento.Focus();

                                    return;
                                }
 
                            }

                        }  
                    }
                    
                }

                var flag7 = false;
                if (ExisteQuantidadePendente())
                    flag7 = true;

                if (chkUsarCredito.Checked)
                {
                    dblSaldoCliente = double.Parse(txtCreditoCliente.Text.Replace("R$", "").ToString());
                }

                if (_ObrigaFinanceiro == true)
                {
                    double dblTotalParcelas = 0;
                    if (this.GridParcelas.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow dataGridViewRow11 in (IEnumerable)GridParcelas.Rows)
                        {
                            dblTotalParcelas = dblTotalParcelas + double.Parse(dataGridViewRow11.Cells["Valor Parcela"].Value.ToString().Replace("R$", ""));
                        }
                        if (Math.Round(dblTotalParcelas, 2) != double.Parse(txtTotalPedido.Text.Replace("R$", "")))
                        {
                            MessageBox.Show("O total das parcelas está diferente do valor do pedido. ( Ajuste o valor das Parcelas ) -> Verifique antes de continuar.", Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
                    }
                }

                s = "passou validações";

                double lucro = 0;
                try
                {
                    if (double.Parse(txtLucro.Text.ToString().Replace("R$", "")) > 0)
                        lucro = double.Parse(txtLucro.Text.ToString().Replace("R$", ""));
                }
                catch { }

                
                int iTipoDeFrete;
                try
                {
                    iTipoDeFrete = int.Parse(cmbTipoDeFrete.Value.ToString());
                }
                catch
                {
                    iTipoDeFrete = 0;
                }


                int iCodigoTransportadora;
                try
                {
                    iCodigoTransportadora = int.Parse(cmbTransportadora.Value.ToString());
                }
                catch
                {
                    iCodigoTransportadora = 0;
                }
            


                try
                {
                    _Pedido.CancelarTransacao();
                }
                catch
                {
                }

                _Pedido.IniciarTransacao();

                Cursor = Cursors.WaitCursor;

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar ||
                    _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo ||
                    _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido ||   
                    _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Concluido ||
                    _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Em_Producao || 
                    _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao)
                {
                    if (_pCodigoPedido == 0L)
                    {
                        var strMessageIncluir = "";
                        strMessageIncluir = _Pedido.Incluir(1, dtPrevisaoEntrega.Value, int.Parse(txtCliente.Text),
                            0.0, 0.0, 0.0, 0, 0.0, dtPrevisaoEntrega.Value,_intEmpresa);
                
                        if (strMessageIncluir != "")
                        {
                            _Pedido.CancelarTransacao();
                            Cursor = Cursors.Default;
                            MessageBox.Show("Algo está errado, informe ao suporte. " + Environment.NewLine + Environment.NewLine + strMessageIncluir, Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }


                        
                        _pCodigoPedido = _Pedido.CodigoPedido();
                    }

                    //NFE
                    double dblPesoBruto = 0;
                    double dblPesoLiquido = 0;

                    try
                    {
                        dblPesoLiquido = double.Parse(txtPesoLiquido.Text);
                    }
                    catch
                    {
                        dblPesoLiquido = 0;
                    }

                    try
                    {
                        dblPesoBruto = double.Parse(txtPesoBruto.Text);
                    }
                    catch
                    {
                        dblPesoBruto = 0;
                    }

                    _Pedido.Alterar(DateTime.Parse(dtPrevisaoEntrega.Text), int.Parse(txtCliente.Text), double.Parse(txtTotalPedido.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtQtdItens.Text), double.Parse(txtTotalCusto.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), int.Parse(txtTotalPrevisaoDias.Text), double.Parse(txtPercentualDesconto.Text.Replace("%", "")), DateTime.Parse(dtPrevisaoEntrega.Text), double.Parse(txtTotalOutrasDespesas.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtTotalFreteN.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(txtTotalIPI.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), false, double.Parse(txtTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), _pCodigoPedido, int.Parse(cmbBanco.SelectedValue.ToString()), int.Parse(cmbCondicaoPagamento.SelectedValue.ToString()), int.Parse(cmbFormaPagamento.SelectedValue.ToString()), txtDetalhesFinanceiro.Text, int.Parse(txtVendedor.Text), double.Parse(txtPercentualComissao.Text.ToString().Replace("%", "")), double.Parse(txtTotalComissao.Text.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), tooUsuario.Text, true, flag, int.Parse(txtVolume.Text), chkVendaDireta.Checked, chkMovimentaEstoque.Checked, int.Parse(cmbTabPreco.SelectedValue.ToString()), txtObservacao.Text, iTipoDeFrete == 0, 0.0, double.Parse(txtPercentualDescontoPedido.Text.ToString().Replace("%", "")), double.Parse(txtTotalDesconto.Text.ToString().Replace("R$", "")), 0.0, double.Parse(txtTotalProdutos.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), dblSaldoCliente, DateTime.Parse(dtDataInclusao.Text),_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao || _blnSomenteProducao, optvencimentomanual.Checked, cmbOperacaoES.Text, int.Parse(cmbOperacaoES.Value.ToString()), _EnderecoEntrega, "", lucro, int.Parse(cmbArmazemNovo.Value.ToString()), cmbTipoEnvio.Text, txtInformacaoAdicionalNFe.Text,double.Parse(txtTotalST.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                           iCodigoTransportadora,
                        iTipoDeFrete,
                        dblPesoBruto,
                        dblPesoLiquido,
                        txtNumeroPedidoCompra.Text);



                    s = "alterou";
                    //Excluir todos os itens do PEDIDO ATUAL
                    if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    {
                        _ItemPedido.ExcluirTodosProdutosPorPedido(_pCodigoPedido);
                        s = "ExcluirTodosProdutosPorPedido";
                    }
                     

                    //INCLUIR NOVAMENTE TODOS OS ITENS DO PEDIDO ATUAL
                    foreach (DataGridViewRow dataGridViewRow in (IEnumerable)GridProduto.Rows)
                    {
                        double dblEstoque = 0;
                        try
                        {
                            dblEstoque = double.Parse(dataGridViewRow.Cells["Estoque"].Value.ToString());
                        }
                        catch
                        {
                            dblEstoque = 0;
                        }


                        _ItemPedido.Incluir(_pCodigoPedido, _pSeriePedido, int.Parse(dataGridViewRow.Cells["Código"].Value.ToString()), double.Parse(dataGridViewRow.Cells["Qtd."].Value.ToString()), double.Parse(dataGridViewRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), double.Parse(dataGridViewRow.Cells["Total"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), int.Parse(cmbArmazemNovo.Value.ToString()),
                        dblEstoque, double.Parse(dataGridViewRow.Cells["Custo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), int.Parse(dataGridViewRow.Cells["codigocor"].Value.ToString()), int.Parse(dataGridViewRow.Cells["codigotamanho"].Value.ToString()), double.Parse(dataGridViewRow.Cells["Reservado"].Value.ToString()), double.Parse(dataGridViewRow.Cells["Conf."].Value.ToString()), int.Parse(dataGridViewRow.Cells["Sku"].Value.ToString()) ,
                        dataGridViewRow.Cells["Nº IMEI | Registro"].Value.ToString(),




                         dataGridViewRow.Cells["CFOP"].Value.ToString(),
                         double.Parse(dataGridViewRow.Cells["% IPI"].Value.ToString())  ,
                         double.Parse(dataGridViewRow.Cells["% ICMS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["% ICMS ST"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["% PIS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["% COFINS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["% IRPJ"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["% CSLL"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor IPI"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor ICMS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor ICMS ST"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor PIS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor COFINS"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor IRPJ"].Value.ToString()) ,
                         double.Parse(dataGridViewRow.Cells["Valor CSLL"].Value.ToString()) ,
                         bool.Parse(dataGridViewRow.Cells["ST?"].Value.ToString()),

                         double.Parse(dataGridViewRow.Cells["ICMS INTRA"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["ICMS INT.EST"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["MVA"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["VALOR ICMS INTRA"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["VALOR ICMS INT.EST"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["REDUCAO BASE"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base IPI"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base ICMS"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base ICMS ST"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base PIS"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base COFINS"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base IRPJ"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["Base CSLL"].Value.ToString()),
                         double.Parse(dataGridViewRow.Cells["MVA_ORIGINAL"].Value.ToString()),
                         
                         
                         double.Parse(dataGridViewRow.Cells["% FCP"].Value.ToString()),
                         dataGridViewRow.Cells["CSOSN"].Value.ToString()
                        );



                        s = "_ItemPedido.Incluir" + double.Parse(dataGridViewRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")).ToString();


                        new PrecoClienteProduto().Incluir(int.Parse(dataGridViewRow.Cells["Código"].Value.ToString()),
                        int.Parse(dataGridViewRow.Cells["codigocor"].Value.ToString()),
                        int.Parse(dataGridViewRow.Cells["codigotamanho"].Value.ToString()), int.Parse(txtCliente.Text),
                        double.Parse(dataGridViewRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), tooUsuario.Text, _pCodigoPedido, 0L);



                        s = "new BrasaTec.AcessoADados.PrecoClienteProduto().Incluir( " + double.Parse(dataGridViewRow.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")).ToString();


                    }
                    _ItemPedido.AtualizaPedidoInformacaoComplementar(_pCodigoPedido);
                    GravarItensDoComponente();
                }

                if (GridParcelas.RowCount > 0)
                {
                    new Pedido().ExcluirParcelasPedido(_pCodigoPedido);

                    foreach (DataGridViewRow rowParcelas in GridParcelas.Rows)
                    {
                        new Pedido().IncluirParcelaPedidoVenda(_pCodigoPedido, 1, "A",
                         int.Parse(rowParcelas.Cells["Parcela"].Value.ToString()),
                         DateTime.Parse(rowParcelas.Cells["Vencimento"].Value.ToString()),
                         double.Parse(rowParcelas.Cells["Valor Parcela"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")));
                    }

                    s = "incluiu parcela";
                }

                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.CopiarPedido)//CASO QUEIRA COPIAR , NÃO FAZER CONFERÊNCIA
                {

                    if (!Conferencia())
                    {
                        _Pedido.CancelarTransacao();
                        Cursor = Cursors.Default;
                        MessageBox.Show("Erro na conferência.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    if (chkVendaDireta.Checked)
                    {
                        if (!GerarFinanceiroPedido())
                        {
                            _Pedido.CancelarTransacao();
                            Cursor = Cursors.Default;
                            MessageBox.Show("Erro ao gerar financeiro.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        flag = true;

                        if (dblSaldoCliente > 0.0)
                        {
                            new Credito().Incluir(dblSaldoCliente, int.Parse(txtCliente.Text),
                            "Crédito utilizado no pedido: " + _pCodigoPedido, tooUsuario.Text, false);
                        }
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                { 
                    if (_pCodigoPedido != 0L)
                    {
                        if (chkVendaDireta.Checked)
                        {
 
                            _Pedido.Concluir(_pCodigoPedido, int.Parse(txtVolume.Text), txtObservacao.Text, iTipoDeFrete == 0,0);

                            try
                            {
                                new AcessoADados.Cliente().AtualizarTotaisPorCliente(Int32.Parse(txtCliente.Text));
                            }
                            catch
                            {

                            }

                            if (!SaidaDeProdutos())
                            {
                                _Pedido.CancelarTransacao();
                                Cursor = Cursors.Default;
                                MessageBox.Show("Erro ao movimentar produtos.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (ExisteQuantidadePendente())
                            {
                                InformarLotes();
                                Cursor = Cursors.Default;
                                var answer = MessageBox.Show("Venda Direta Gravada Com Sucesso. " + System.Environment.NewLine.ToString() + System.Environment.NewLine.ToString() + "O pedido possui quantidades pendêntes." + System.Environment.NewLine.ToString() + "Deseja incluir um novo pedido com a quantidade pendênte ? ", Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                if (answer == DialogResult.Yes)
                                {
                                    _Pedido.GerarPedidoQtdPendente(_pCodigoPedido, ref codigoinsert);
                                    _Pedido.ConfirmarTransacao();

                                    LimparCampos();

                                    _pCodigoPedido = codigoinsert;
                                    _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;

                                    CarregarPedido();
                                    chkVendaDireta.Enabled = true;
                                    new Financeiro().AtualizaStatusPagamentoPorPedido(codigoinsert);


                                    return;
                                }

                              
                            }
                            else
                            {
                                _Pedido.ConfirmarTransacao();

                                Cursor = Cursors.Default;
                                MessageBox.Show("Venda Direta Gravada Com Sucesso.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                           

                            }

                             
                        }
                        else
                        {

                            _Pedido.ConfirmarTransacao();

                         

                            Cursor = Cursors.Default;
                            MessageBox.Show("Pedido gravado com sucesso.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);


                        }
                    }

                    
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    _Pedido.Excluir(_pCodigoPedido);

                    try
                    {
                        new AcessoADados.Cliente().AtualizarTotaisPorCliente(Int32.Parse(txtCliente.Text));
                    }
                    catch
                    {

                    }

                    _Pedido.ConfirmarTransacao();
                    Cursor = Cursors.Default;
                    MessageBox.Show("Pedido Excluído.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar)
                {

                    if (!EntradaDeProdutos())
                    {
                        _Pedido.CancelarTransacao();

                        Cursor = Cursors.Default;
                        MessageBox.Show("Erro ao Excluir pedido..", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }


                    _Pedido.EstornarFinalizacao(_pCodigoPedido, tooUsuario.Text, false);

                 
                    new Pedido().ExcluirParcelasPedido(_pCodigoPedido);
                    new itemPedidolote().ExcluirPorPedido(_pCodigoPedido);

                    try
                    {
                        new AcessoADados.Cliente().AtualizarTotaisPorCliente(Int32.Parse(txtCliente.Text));
                    }
                    catch
                    {

                    }

                    _Pedido.ConfirmarTransacao();
                    Cursor = Cursors.Default;
                    MessageBox.Show("Finalização do pedido Estornada.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.CopiarPedido)
                {
                    _Pedido.CopiarGerarPedidoQtdPendente(_pCodigoPedido, ref codigoinsert);
                    _Pedido.ConfirmarTransacao();

                    LimparCampos();

            
                    _pCodigoPedido = codigoinsert;
                    _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;

                    CarregarPedido();
                    CalculaTotalPedido();
                    CalcularComissaoVendedor();

                    chkVendaDireta.Enabled = true;
                    Cursor = Cursors.Default;
                    new Financeiro().AtualizaStatusPagamentoPorPedido(codigoinsert);
                    MessageBox.Show("Cópia realizada com sucesso.", "Copiar Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido)
                {
                    //GERA O FINANCEIRO (AGORA SIM)
                    if (!_pGerouFinanceiro)
                    {
                        if (!GerarFinanceiroPedido())
                        {
                            _Pedido.CancelarTransacao();
                            Cursor = Cursors.Default;
                            MessageBox.Show("Erro ao gerar financeiro", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        flag = true;
                    }


                    //FINALIZANDO    
                    _Pedido.Concluir(_pCodigoPedido, int.Parse(txtVolume.Text), txtObservacao.Text, iTipoDeFrete == 0, 0);

                    try
                    {
                        new AcessoADados.Cliente().AtualizarTotaisPorCliente(Int32.Parse(txtCliente.Text));
                    }
                    catch
                    {

                    }


                    if (!SaidaDeProdutos())
                    {
                        _Pedido.CancelarTransacao();
                        Cursor = Cursors.Default;
                        MessageBox.Show("Erro ao movimentar produtos.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    //ATUALIZA O SALDO DO CLIENTE
                    if (dblSaldoCliente > 0.0)
                    {
                        new Credito().Incluir(dblSaldoCliente, int.Parse(txtCliente.Text),
                        "Crédito utilizado no pedido: " + _pCodigoPedido, tooUsuario.Text, false);
                    }

                    if (ExisteQuantidadePendente())
                    {
                        InformarLotes();
                        Cursor = Cursors.Default;
                        var answer = MessageBox.Show("Pedido Finalizado Com Sucesso." + System.Environment.NewLine.ToString() + System.Environment.NewLine.ToString() + "O pedido possui quantidades pendêntes." + System.Environment.NewLine.ToString() + "Deseja Incluir um novo pedido com a quantidade pendênte ? ", Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        if (answer == DialogResult.Yes)
                        {
                            _Pedido.GerarPedidoQtdPendente(_pCodigoPedido, ref codigoinsert);
                            _Pedido.ConfirmarTransacao();

                            LimparCampos();


                            _pCodigoPedido = codigoinsert;
                            _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;

                            CarregarPedido();
                            chkVendaDireta.Enabled = true;

                            new Financeiro().AtualizaStatusPagamentoPorPedido(codigoinsert);

                            return;
                        }
                        
                        _Pedido.ConfirmarTransacao();
                        LimparCamposProduto();
                    }
                    else
                    {
                       _Pedido.ConfirmarTransacao();

                        Cursor = Cursors.Default;
                        MessageBox.Show("Pedido Finalizado.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                   

                    } 

           
                }
                try
                {
                    Cursor = Cursors.Default;
                    _Pedido.ConfirmarTransacao();
                }
                catch
                {
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo ||
                        _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Em_Producao ||
                        _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Concluido ||
                        _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_GerarPedidoSugestaoProducao)
                        throw;
                }

                InformarLotes();

                new Financeiro().AtualizaStatusPagamentoPorPedido(_pCodigoPedido);

                //VERIFICA SE TEM ALGUM PEDIDO SEM CUSTO
                AcessoADados.Global globalAtualizarCustoPedidos = new AcessoADados.Global();
                globalAtualizarCustoPedidos.AtualizarCustoDeTodosOsPedidos(_pCodigoPedido);



                Cursor = Cursors.Default;
                VerificaSeGerouFinanceiro();

                _pCodigoPedido = 0L;

                LimparCamposProduto();
                LimparCampos();

                _blnConfirmou = true;
                Close();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                _Pedido.CancelarTransacao();
                MessageBox.Show(ex.Message + s, "Gravar Pedido - Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

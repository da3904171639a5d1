/*
 * Fills in tax codes on the order's product grid from the chosen entry/exit operation, and keeps
 * the freight, carrier and weight fields in step with user input. AplicarOperacaoES reads the
 * operation row once and sets the finance and stock flags from it. It then walks GridProduto and
 * writes a CSOSN and a CFOP into each row. The CFOP depends on whether the delivery address UF
 * differs from the company UF, and on whether the row has ST with a positive MVA. Editing the
 * freight box, or pressing Enter in it, recalculates the order total through CalculaTotalPedido.
 * The weight button adds up the SKU weights and puts the sum into both weight boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

namespace BrasaTec
{
    public partial class GerarPedido : Form
    {
        /// <summary>
        /// When pProduto is 0, the CFOP is rewritten on every row. Any other value rewrites the
        /// CFOP only on rows whose Código equals it, but the CSOSN is refreshed on every row either
        /// way. Passing false for pAtualizaMovimentaEstoque keeps the stock checkbox as the user
        /// left it.
        /// </summary>
        private void AplicarOperacaoES(int pProduto, bool pAtualizaMovimentaEstoque = true)
        {
            try
            {
                // In view mode the flags and the grid are left untouched.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) return;

                int intUFEmpresa = 0;

                int intUFCliente = 0;

                DataRow row = null;

                // With no operation chosen there is nothing to read, so the method stops before
                // any flag or row changes.
                if (cmbOperacaoES.Value == null) return;//2322

                new BrasaTec.AcessoADados.ConfiguracaoES().RetornarOperacaoPorCodigo(int.Parse(cmbOperacaoES.Value.ToString()), ref row);

                // _ObrigaFinanceiro and the stock checkbox become true only when the bit column's
                // text is exactly "1". Any other text gives false.
                if (row != null) 
                {
                    _ObrigaFinanceiro = (row["oes_gerafinanceiro_BT"].ToString() == "1" ? true : false);

                    if (pAtualizaMovimentaEstoque) chkMovimentaEstoque.Checked = (row["oes_movimentaestoque_BT"].ToString() == "1" ? true : false);
                }

                // Without a delivery address the UF comparison can't be made. The flags above have
                // already been set, but CSOSNs and CFOPs stay as they were.
                if (cmbEnderecoDeEntrega.Value == null) return;//2323

                intUFEmpresa = new BrasaTec.AcessoADados.Empresa().RetornaUFEmpresa(dllConexao.Ambiente.ObterInstancia().Empresa);

                intUFCliente = new BrasaTec.AcessoADados.Cliente().RetornaUFEndereco(int.Parse(cmbEnderecoDeEntrega.Value.ToString()));

                // An exception in any row stops the loop and is shown by the outer catch, so rows
                // handled before it keep their new values.
                foreach (DataGridViewRow dr in GridProduto.Rows)
                {

                    if (bool.Parse(dr.Cells["ST?"].Value.ToString()))
                    {
                        // Non-contributors get the product's CSOSN from RetornaCSOSN and
                        // contributors get it from RetornaCSOSN_PJ. If the lookup or the Código
                        // parse throws, a fixed fallback code is written instead and the loop goes
                        // on.
                        if (!_blnEhContribuinteICMS) //**15/02/17
                        {
                            try
                            {
                                dr.Cells["CSOSN"].Value = new BrasaTec.AcessoADados.Produto().RetornaCSOSN(int.Parse(dr.Cells["Código"].Value.ToString()));
                            }
                            catch
                            {
                                dr.Cells["CSOSN"].Value = "102";
                            }
                        }
                        else
                        {
                            try
                            {
                                dr.Cells["CSOSN"].Value = new BrasaTec.AcessoADados.Produto().RetornaCSOSN_PJ(int.Parse(dr.Cells["Código"].Value.ToString()));
                            }
                            catch
                            {
                                dr.Cells["CSOSN"].Value = "000";
                            }
                        }

                        if (pProduto == 0)
                        {
                            // A positive MVA selects the ST CFOP columns, and zero or a negative
                            // MVA uses the plain columns. Example: with MVA 40 and a client UF
                            // different from the company UF, the row gets oes_cfopforast_IN.
                            if (double.Parse(dr.Cells["MVA"].Value.ToString()) > 0)
                            {
                                if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopforast_IN"].ToString();
                                else // Cliente dentro do estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopdentrost_IN"].ToString();
                            }
                            else
                            {
                                if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopfora_IN"].ToString();
                                else // Cliente dentro do estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopdentro_IN"].ToString();

                            }
                        }
                        else
                        {
                            // Only the row whose Código matches pProduto gets a new CFOP, chosen
                            // by the same MVA and UF rule as above.
                            if (pProduto == int.Parse(dr.Cells["Código"].Value.ToString()))
                            {
                                if (double.Parse(dr.Cells["MVA"].Value.ToString()) > 0)
                                {
                                    if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                        dr.Cells["CFOP"].Value = row["oes_cfopforast_IN"].ToString();
                                    else // Cliente dentro do estado
                                        dr.Cells["CFOP"].Value = row["oes_cfopdentrost_IN"].ToString();
                                }
                                else
                                {
                                    if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                        dr.Cells["CFOP"].Value = row["oes_cfopfora_IN"].ToString();
                                    else // Cliente dentro do estado
                                        dr.Cells["CFOP"].Value = row["oes_cfopdentro_IN"].ToString();

                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows without ST always use RetornaCSOSN with its fallback, whatever the
                        // contributor flag is. They never look at MVA, so only the plain CFOP
                        // columns apply.
                        try
                        {
                            dr.Cells["CSOSN"].Value = new BrasaTec.AcessoADados.Produto().RetornaCSOSN(int.Parse(dr.Cells["Código"].Value.ToString()));
                        }
                        catch
                        {
                            dr.Cells["CSOSN"].Value = "102";
                        }

                        if (pProduto == 0)
                        {
                            if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                dr.Cells["CFOP"].Value = row["oes_cfopfora_IN"].ToString();
                            else // Cliente dentro do estado
                                dr.Cells["CFOP"].Value = row["oes_cfopdentro_IN"].ToString();
                        }
                        else
                        {
                            if (pProduto == int.Parse(dr.Cells["Código"].Value.ToString()))
                            {
                                if (intUFCliente != intUFEmpresa) // Cliente fora estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopfora_IN"].ToString();
                                else // Cliente dentro do estado
                                    dr.Cells["CFOP"].Value = row["oes_cfopdentro_IN"].ToString();
                            }
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro em calcular total do pedido.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtTotalFreteN_Validating(object sender, CancelEventArgs e)
        {
            // An emptied box is reset to a zero currency value before the total is recalculated.
            // The recalculation runs on every validation, not just on changes.
            if (txtTotalFreteN.Text == "") txtTotalFreteN.Text = "R$ 0,00";
            CalculaTotalPedido();
        }

        private void txtTotalFreteN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma, period, Enter and Backspace get through. Setting KeyChar to 0
            // swallows any other key.
            if ((e.KeyChar < (char)('0') || (e.KeyChar > (char)('9'))) && (e.KeyChar != (char)',') && (e.KeyChar != (char)'.') && (e.KeyChar != Convert.ToChar(Keys.Enter)) && (e.KeyChar != (char)Keys.Back))
            {
                e.KeyChar = (char)0;
            }
            else
            {
                // A period is turned into a comma, and a separator is refused once the text
                // already holds a comma. Example: typing 12.5 shows 12,5, and a further '.' is
                // dropped.
                if ((e.KeyChar == (char)'.') || (e.KeyChar == (char)','))
                {
                    //**20/12/17
                    if (!txtTotalFreteN.Text.Contains(','))
                    {
                        e.KeyChar = (char)',';
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }

            // Enter recalculates the total right away instead of waiting for validation when focus
            // leaves the box.
            if (e.KeyChar == (char)Keys.Enter)
                CalculaTotalPedido();
        }

        private void cmbTransportadora_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                // Copies the combo's value into the carrier text box through
                // RetornaSomenteNumeros. The drop-down handler below does the same copy, and any
                // error in either is ignored.
                if (cmbTransportadora.Value != null)
                    txtTransportadora.Text = RetornaSomenteNumeros(cmbTransportadora.Value.ToString());
            }
            catch
            {
            };
        }

        private void cmbTransportadora_AfterDropDown(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransportadora.Value != null)
                {
                    txtTransportadora.Text = RetornaSomenteNumeros(cmbTransportadora.Value.ToString());
                }
            }
            catch
            {
            };
        }

        private void CalcularPeso()
        {
            try
            {
                // The sum starts at zero, so an empty grid writes 0,00 into both weight boxes.
                double dblPesoTotal = 0;

                double dblPesoUnitario = 0;

                foreach (DataGridViewRow dr in GridProduto.Rows)
                {

                    // Each row's weight is looked up by SKU, multiplied by its Conf. quantity and
                    // divided by 1000. Example: a unit weight of 250 with Conf. 4 adds 1 to the
                    // total.
                    dblPesoUnitario = new BrasaTec.AcessoADados.ProdutoCorTamanho().RetornaPesoPor_SKU(int.Parse(dr.Cells["SKU"].Value.ToString()));

                    dblPesoTotal += (dblPesoUnitario * double.Parse(dr.Cells["Conf."].Value.ToString())) / 1000;

                }

                // Net and gross weight both get the same sum, formatted with two decimals. A parse
                // or lookup error skips both assignments and shows a message instead.
                txtPesoLiquido.Text = dblPesoTotal.ToString("N2");

                txtPesoBruto.Text = dblPesoTotal.ToString("N2");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro em calcular peso do pedido.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region ***GERAR PEDIDO SINTEGRA (29/04/17)***

        private void btBuscarPesos_Click(object sender, EventArgs e)
        {
            CalcularPeso();
        }

        private void mnuRecalcularImpostos_Click(object sender, EventArgs e)
        {
            CarregaPercentualTributosPorProduto(0);
        }
        #endregion
        private void chkMovimentaEstoque_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the form's components container before the base form disposes itself. When
        /// disposing is false, only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

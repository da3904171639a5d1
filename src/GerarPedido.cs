/*
 * Drives a sales order form: a history grid of products the customer has bought, product lookup
 * from typed text, adding and removing order items, opening related orders, invoices, product
 * records and images, and the per-item tax figures. Search boxes and history-combo events all end
 * in CarregarProdutosComprados, which reloads the history grid. Tax work runs in two stages:
 * CarregaPercentualTributosPorProduto writes rates from Produto.RetornaPercentualImpostos into
 * GridProduto rows, then calls CalcularImpostosPorProduto, which turns those rates into ST and IPI
 * values and totals. The handlers share form state such as _EnuAcao, the customer flags and UF
 * fields, _pFormaPagamento and the selected reference, colour and size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.AcessoADados;
using System.Data;
using System.IO.Ports;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace BrasaTec
{
    public partial class GerarPedido : Form
    {
        /// <summary>
        /// Cria grid Produtos Comprados
        /// </summary>
        private void CriarGridProdutosComprados()
        {
            // Clearing the columns first lets this method run again without stacking a second set
            // of columns onto the grid.
            GridProdutosComprados.Columns.Clear();

            try
            {
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //Adicionar e definir as propriedades das colunas
            GridProdutosComprados.AllowUserToAddRows = false;
            // Seven text columns are added, and the lines below address them by index 0–6. This
            // order therefore decides which position gets which name.
            GridProdutosComprados.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn(),
             new DataGridViewTextBoxColumn()
            });

            // Only the six visible columns get widths; column 6 is hidden further down.
            GridProdutosComprados.Columns[0].Width = 110;
            GridProdutosComprados.Columns[1].Width = 260;
            GridProdutosComprados.Columns[2].Width = 80;
            GridProdutosComprados.Columns[3].Width = 100;
            GridProdutosComprados.Columns[4].Width = 100;
            GridProdutosComprados.Columns[5].Width = 110;

            // These names are the keys other handlers use with Cells["..."], for example "Pedido"
            // and "TIPO" in btVisualizar_Click. Renaming one here breaks those lookups.
            GridProdutosComprados.Columns[0].Name = "Ref.";
            GridProdutosComprados.Columns[1].Name = "Nome do Produto";
            GridProdutosComprados.Columns[2].Name = "Qtd";
            GridProdutosComprados.Columns[3].Name = "Preço";
            GridProdutosComprados.Columns[4].Name = "Pedido";
            GridProdutosComprados.Columns[5].Name = "Data Pedido";        
            // TIPO stays hidden. btVisualizar_Click reads its value to decide which form opens the
            // selected order.
            GridProdutosComprados.Columns[6].Name = "TIPO";	
            GridProdutosComprados.Columns[6].Visible = false;

            GridProdutosComprados.ReadOnly = true;
            // Format "d" shows a short date and "c" shows currency, both in the current culture.
            GridProdutosComprados.Columns["Data Pedido"].DefaultCellStyle.Format = "d";
            GridProdutosComprados.Columns["Preço"].DefaultCellStyle.Format = "c";

            GridProdutosComprados.Columns["Qtd"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridProdutosComprados.Columns["Qtd"].DefaultCellStyle.BackColor = Color.Aqua;
            GridProdutosComprados.Columns["Preço"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridProdutosComprados.Columns["Preço"].DefaultCellStyle.BackColor = Color.Aqua;

            GridProdutosComprados.AllowUserToAddRows = false;
            GridProdutosComprados.AllowUserToDeleteRows = false;
            GridProdutosComprados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
        /// <summary>
        /// Acts only on Enter (char 13). An empty search box just clears the history combo.
        /// Otherwise the combo is cleared and the lookup is picked by the exact text of
        /// cmbBucarPor; any other text runs no lookup.
        /// </summary>
        private void txtBuscarPor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (txtBuscarPor.Text == "")
                {
                    cmbProdutoHistorico.Text = ""; 
                }
                else
                {
                    cmbProdutoHistorico.Text = "";
                    
                    if (cmbBucarPor.Text == "Referência")
                        CarregaProduto_PorReferencia();
                    else if (cmbBucarPor.Text == "Ean")
                        CarregaProduto_PorEan();
                    else if (cmbBucarPor.Text == "Ref. Sku")
                        CarregaProduto_PorReferenciaSku();
                    else if (cmbBucarPor.Text == "Código Produto")
                        CarregaProduto_PorCodigoProduto();
                    else if (cmbBucarPor.Text == "Código SKU")
                        CarregaProduto_CodigoSku();    
                    
                }
                // Runs after every branch, including an empty search, so Enter always refreshes
                // the history grid.
                CarregarProdutosComprados();   
             }
        }
        /// <summary>
        /// This lookup and the three below it only reload the history grid; none of them reads the
        /// search text itself.
        /// </summary>
        private void CarregaProduto_CodigoSku()
        {
            CarregarProdutosComprados();            
        }

        private void CarregaProduto_PorCodigoProduto()
        {
            CarregarProdutosComprados();            
        }

        private void CarregaProduto_PorReferenciaSku()
        {
            CarregarProdutosComprados();            
        }

        private void CarregaProduto_PorEan()
        {
            CarregarProdutosComprados();            
        }
        /// <summary>
        /// Opens the order behind the selected history row. TIPO "1" opens the quick-sale form, "2"
        /// opens the VTex order form in view mode, and any other value opens another GerarPedido in
        /// view mode. If anything fails (no current row, a null cell, a non-numeric code), the
        /// exception is caught and no form opens.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridProdutosComprados.CurrentRow.Cells["TIPO"].Value.ToString() == "1")
                {
                    BrasaTec.Forms.VendaRapida.Venda_Rapida frmVendARapida = new BrasaTec.Forms.VendaRapida.Venda_Rapida();
                    // The order code has its source prefix removed before parsing. For example,
                    // "PED: 1234" becomes " 1234", Trim gives "1234", and int.Parse gives 1234.
                    frmVendARapida.CodigoVenda = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Replace("ECO:", "").Trim());
                    frmVendARapida.Show();
                }
                else if (GridProdutosComprados.CurrentRow.Cells["TIPO"].Value.ToString() == "2")
                {
                    VTex_GerarPedido frmVTex = new VTex_GerarPedido();
                    frmVTex.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                    frmVTex.Codigo = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Trim().Replace("ECO:", "").Trim());
                    frmVTex.Show();
                }
                else
                {
                    GerarPedido frmPedido = new GerarPedido();
                    frmPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                    frmPedido.Codigo = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Trim().Replace("ECO:", "").Trim());
                    frmPedido.Show();
                }
            }
            catch { }
        }

        /// <summary>
        /// The guard checks Text, but the invoice code is parsed from Tag. Whenever Text is filled,
        /// Tag must therefore hold a numeric code.
        /// </summary>
        private void btVisulizarNFe_Click(object sender, EventArgs e)
        {
            if (txtCodigoNFe.Text == "")
            {
                MessageBox.Show("Não existe NFe para o pedido.", "Visualizar NFe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            GerarNotaFiscalSaida frmNFe = new GerarNotaFiscalSaida();

            frmNFe.CodigoNFe = int.Parse(txtCodigoNFe.Tag.ToString());
            frmNFe.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
            frmNFe.Show();
        }
        /// <summary>
        /// On Enter, an empty combo clears the search box and reloads history. Otherwise the
        /// product is loaded by reference and history is then reloaded.
        /// </summary>
        private void cmbProdutoHistorico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (cmbProdutoHistorico.Text == "")
                {
                    txtBuscarPor.Text = "";
                    CarregarProdutosComprados();
                }
                else
                {
                    CarregaProduto_PorReferencia();
                    CarregarProdutosComprados();
                }
            }
        }
        /// <summary>
        /// A null Value means nothing is chosen, so history is reloaded only for a real selection.
        /// Exceptions here are swallowed.
        /// </summary>
        private void cmbProdutoHistorico_RowSelected(object sender, RowSelectedEventArgs e)
        {
            try
            {
                if (cmbProdutoHistorico.Value != null)
                {
                    CarregarProdutosComprados();
                }
            }
            catch{}
        }
        /// <summary>
        /// After the drop-down opens, history is reloaded if a value is already chosen.
        /// </summary>
        private void cmbProdutoHistorico_AfterDropDown(object sender, EventArgs e)
        {
            if (cmbProdutoHistorico.Value != null)
            {
                CarregarProdutosComprados();
            }
        }
        /// <summary>
        /// A click reloads history under the same non-null rule as the other combo events.
        /// </summary>
        private void cmbProdutoHistorico_Click(object sender, EventArgs e)
        {
            if (cmbProdutoHistorico.Value != null)
            {
                CarregarProdutosComprados();
            }
        }
        private void cmbProdutoHistorico_Validated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any click on the item grid resets _blnIncluiuManualmente to false.
        /// </summary>
        private void GridProduto_Click(object sender, EventArgs e)
        {
            _blnIncluiuManualmente = false;
        }
        /// <summary>
        /// Requires the "PRODUTO"/"ALTERAR" permission from Usuario and a selected cell. It then
        /// opens the product registration form in edit mode for the Código of the current row.
        /// </summary>
        private void alterarProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("PRODUTO", "ALTERAR", true))
            {
                if (GridProduto.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Application.DoEvents lets pending window messages run before and after the form
                // is created.
                Application.DoEvents();
                CadastroDeProduto frmCadProduto = new CadastroDeProduto();
                Application.DoEvents();
                frmCadProduto.Codigo = int.Parse(GridProduto.CurrentRow.Cells["Código"].Value.ToString());
                frmCadProduto.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                frmCadProduto.Show();
            }
        }
        /// <summary>
        /// Every change of size refreshes the size-related data through RetornaInformacoesTamanho.
        /// </summary>
        private void cmbTamanho_SelectedValueChanged(object sender, EventArgs e)
        {
            RetornaInformacoesTamanho();
        }
        private void cmbCor_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// In view mode the selection is not tracked. Otherwise the Ref., Cor and Tam. of the
        /// current row are kept in fields for later use by other members.
        /// </summary>
        private void GridProduto_SelectionChanged(object sender, EventArgs e)
        {
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                return;

            _Referencia_selecionada = GridProduto.CurrentRow.Cells["Ref."].Value.ToString();
            _Cor_selecionada = GridProduto.CurrentRow.Cells["Cor"].Value.ToString();
            _Tamanho_selecionada = GridProduto.CurrentRow.Cells["Tam."].Value.ToString();
        }
        /// <summary>
        /// Items cannot be removed in view or reversal (Estornar) mode, and a selected cell is
        /// required. ExcluirItem does the removal, and any exception from it is swallowed.
        /// </summary>
        private void btExcluirItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar) return;
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar) return;

                if (GridProduto.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ExcluirItem();
            }
            catch { }
        }
        /// <summary>
        /// The price text has its currency symbol stripped and is parsed in the current culture.
        /// Only a positive price goes on to compute the total and add the item. For example,
        /// quantity 3 and "R$ 12,50" give 3 × 12.50 = 37.50, shown as currency. Zero or unparseable
        /// input adds nothing.
        /// </summary>
        private void btAdicionarItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$", "")) > 0)
                {
                    txtTotalItem.Text = (double.Parse(txtQtd.Text) * double.Parse(txtPrecoVenda.Text.Replace("R$", "").Replace("R", "").Replace("$","") )).ToString("C");
                    IncluirProdutoPedido();
                }
            }
            catch { }
        }

        private void GridProduto_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Each time the kit tab is selected, the kit components are included again.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabPrincipal.SelectedTab == tabKit)
            {
                IncluirComponentesDoKit();
            }
        }
        private void txtObservacao_TextChanged(object sender, EventArgs e)
        {

        }

        private void GridComponentes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void cmbProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    if (cmbProduto.Text != "")
                    {
                        // RetornaProdutoPorNomeLike fills dtbProduto by reference with products
                        // whose names match the typed text.
                        DataTable dtbProduto = null;
                        _Produto.RetornaProdutoPorNomeLike(cmbProduto.Text, ref dtbProduto);

                        // Exactly one match loads that product, as choosing it in the combo
                        // does. Zero matches do nothing. More than one opens the price lookup,
                        // which needs a warehouse first.
                        if (dtbProduto.Rows.Count == 1)
                        {
                            CarregarProduto(int.Parse(dtbProduto.Rows[0]["pro_codigo_IN"].ToString()));
                            return; 
                        }
                        else if (dtbProduto.Rows.Count > 1)
                        {
                            // The price lookup needs a warehouse because cmbArmazemNovo.Value is
                            // parsed to an int. When it is empty, the user is prompted and focus
                            // moves to the warehouse combo.
                            if (cmbArmazemNovo.Text == "")
                            {
                                MessageBox.Show("Informe o armazem.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                cmbArmazemNovo.Focus();
                                return;
                            }

                            BrasaTec.Forms.ConsultarProduto.ConsultarPrecoProduto frmConsultaProduto = new BrasaTec.Forms.ConsultarProduto.ConsultarPrecoProduto();
                            frmConsultaProduto.Armazem = int.Parse(cmbArmazemNovo.Value.ToString());
                            frmConsultaProduto.FormaDePagamento = _pFormaPagamento;
                            frmConsultaProduto.NomeProduto = cmbProduto.Text;
                            // The lookup opens as a modal dialog, so the lines below run only
                            // after it closes. Confirmar tells whether the user accepted a choice.
                            frmConsultaProduto.ShowDialog();

                            if (frmConsultaProduto.Confirmar == true)
                            {
                                try
                                {
                                    // The payment method chosen in the dialog replaces
                                    // _pFormaPagamento. If reading it fails, the earlier value is
                                    // kept.
                                    _pFormaPagamento = frmConsultaProduto.FormaDePagamento;
                                }
                                catch { }

                                // The products chosen in the dialog (DTProduto) are added to the
                                // grid with the current payment method.
                                AdiconarItensNoGrid_LIKE(_pFormaPagamento, frmConsultaProduto.DTProduto);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void mnuVisualizarImagemDoProduto_Click(object sender, EventArgs e)
        {
            AbrirImagem();
        }

        /// <summary>
        /// Opens the image viewer for the current item row, passing its Sku as an int and its Ref.
        /// text.
        /// </summary>
        private void AbrirImagem()
        {
            BrasaTec.Forms.ExibirImagemProduto.ImagemProduto frmImagemProduto = new BrasaTec.Forms.ExibirImagemProduto.ImagemProduto();
            frmImagemProduto.IntSku = int.Parse(GridProduto.CurrentRow.Cells["Sku"].Value.ToString());
            frmImagemProduto.Referencia = GridProduto.CurrentRow.Cells["Ref."].Value.ToString();
            frmImagemProduto.Show();
        }

        private void GridProduto_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the first column open the image; clicks in any other column do
            // nothing here.
            if (e.ColumnIndex == 0)
                AbrirImagem();
        }

        /// <summary>
        /// Accepts digits, comma, period, Enter and backspace; any other key becomes '\0' and is
        /// dropped. A period or comma is turned into a comma, but only when the freight text has no
        /// comma yet, so "12.5" is entered as "12,5" and a second separator is ignored. Enter
        /// recalculates the order total.
        /// </summary>
        private void txtTotalFrete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == ',' || e.KeyChar == '.') || (e.KeyChar == '\r') || (e.KeyChar == (char)8)))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtTotalFreteN.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                        e.KeyChar = '\0';
                }
            }
            if (e.KeyChar == (char)13)
            {
                CalculaTotalPedido();
            }
        }

        /// <summary>
        /// Same key rules as the freight box: digits, one comma decimal separator (a period becomes
        /// a comma), backspace, and Enter to recalculate the order total.
        /// </summary>
        private void txtTotalOutrasDespesas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == ',' || e.KeyChar == '.') || (e.KeyChar == '\r') || (e.KeyChar == (char)8)))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtTotalOutrasDespesas.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                        e.KeyChar = '\0';
                }
            }
            if (e.KeyChar == (char)13)
            {
                CalculaTotalPedido();
            }
        }
        
        /// <summary>
        /// Puts zero in every tax rate, base and value cell of each item row, sets ST? to false and
        /// shows zero ST and IPI totals. Any exception, such as a missing column, stops the loop
        /// quietly.
        /// </summary>
        private void LimparTributosProdutos()
        {
            try
            {
                foreach (DataGridViewRow rowProdutos in GridProduto.Rows)
                {
                    rowProdutos.Cells["% IPI"].Value = 0;
                    rowProdutos.Cells["% ICMS"].Value = 0;
                    rowProdutos.Cells["% ICMS ST"].Value = 0;
                    rowProdutos.Cells["% PIS"].Value = 0;
                    rowProdutos.Cells["% COFINS"].Value = 0;
                    rowProdutos.Cells["% IRPJ"].Value = 0;
                    rowProdutos.Cells["% CSLL"].Value = 0;
                    rowProdutos.Cells["% FCP"].Value = 0;
                    rowProdutos.Cells["ICMS INTRA"].Value = 0;
                    rowProdutos.Cells["ICMS INT.EST"].Value = 0;
                    rowProdutos.Cells["MVA_ORIGINAL"].Value = 0;
                    rowProdutos.Cells["MVA"].Value = 0;
                    rowProdutos.Cells["REDUCAO BASE"].Value = 0;
                    rowProdutos.Cells["Valor IPI"].Value = 0;
                    rowProdutos.Cells["Base IPI"].Value = 0;
                    rowProdutos.Cells["Base ICMS ST"].Value = 0;
                    rowProdutos.Cells["Valor ICMS ST"].Value = 0;
                    rowProdutos.Cells["% ICMS ST"].Value = 0;
                    rowProdutos.Cells["Valor ICMS INTRA"].Value = 0;
                    rowProdutos.Cells["Valor ICMS INT.EST"].Value = 0;
                    rowProdutos.Cells["ST?"].Value = false;

                    txtTotalST.Text = "R$ 0,00";
                    txtTotalIPI.Text = "R$ 0,00";
                }
            }
            catch { }
        }

        /// <summary>
        /// A pProduto of 0 refreshes the rates of every item row. Any other value refreshes only
        /// rows whose Código equals it. The customer must be filled in and not "0", must not be an
        /// individual, and must be an ICMS taxpayer; otherwise all tax cells are cleared and the
        /// method returns without computing values. After the loop, CalcularImpostosPorProduto
        /// recomputes values for all rows, and any exception is shown in a message box.
        /// </summary>
        public void CarregaPercentualTributosPorProduto(int pProduto = 0)
        {            
            try
            {
                double dblIPI = 0, dblICMS_ST = 0, dlICMS = 0, dblPIS = 0, dblCOFINS = 0, dblIRPJ = 0, dbCSLL = 0;
                double dbl_MVA_ORIGINAL = 0, dblICMS_INTRA = 0.00, dbICMS_INT_EST = 0.00;
                double dblFCP = 0.00;
                bool bool_ST = false;

                if (txtCliente.Text == "")
                {
                    LimparTributosProdutos();
                    return;
                }
                
                if (txtCliente.Text == "0")
                { 
                    LimparTributosProdutos(); 
                    return; 
                }

                if (_blnPessoaFisica == true)
                {
                    LimparTributosProdutos();
                    return;
                }

                if (_blnEhContribuinteICMS == false)
                {
                    LimparTributosProdutos();
                    return;
                }
                
                Produto produto = new Produto();
                foreach (DataGridViewRow itens in GridProduto.Rows)
                {
                    if (pProduto == 0)
                    {
                        produto.RetornaPercentualImpostos(int.Parse(itens.Cells["Código"].Value.ToString()), int.Parse(txtCliente.Text.ToString()), _strUFCliente,
                                                         ref dblIPI, ref dblPIS, ref dblCOFINS, ref dlICMS, ref dblICMS_ST, ref dblIRPJ, ref dbCSLL, ref dbl_MVA_ORIGINAL, ref dblICMS_INTRA,
                                                         ref dbICMS_INT_EST, ref dblFCP, ref bool_ST, _strUFEmpresa, _intUFCliente, _intUFCliente, _blnEhContribuinteICMS, _blnPessoaFisica);

                        itens.Cells["% IPI"].Value = dblIPI;
                        itens.Cells["% ICMS"].Value = dlICMS;
                        itens.Cells["% ICMS ST"].Value = dblICMS_ST;
                        itens.Cells["% PIS"].Value = dblPIS;
                        itens.Cells["% COFINS"].Value = dblCOFINS;
                        itens.Cells["% IRPJ"].Value = dblIRPJ;
                        itens.Cells["% CSLL"].Value = dbCSLL;
                        itens.Cells["% FCP"].Value = dblFCP;
                        itens.Cells["ICMS INTRA"].Value = dblICMS_INTRA;
                        itens.Cells["ICMS INT.EST"].Value = dbICMS_INT_EST;
                        // MVA_ORIGINAL and MVA receive the rate only when bool_ST is true, and 0
                        // otherwise; REDUCAO BASE is always reset to 0. ST? is true only when the
                        // MVA is above zero and bool_ST is true. For example, MVA 40 with ST gives
                        // 40, 40 and true, while MVA 0 gives ST? false.
                        itens.Cells["MVA_ORIGINAL"].Value = bool_ST == true ? dbl_MVA_ORIGINAL : 0;
                        itens.Cells["MVA"].Value = bool_ST == true ? dbl_MVA_ORIGINAL : 0;
                        itens.Cells["REDUCAO BASE"].Value = 0;
                        itens.Cells["ST?"].Value = dbl_MVA_ORIGINAL > 0 ? (bool_ST == true ? true : false) : false;
                    }
                    else
                    {
                        // Same rate transfer as the branch above, limited to the row of the
                        // requested product code.
                        if (pProduto == int.Parse(itens.Cells["Código"].Value.ToString()))
                        {
                            produto.RetornaPercentualImpostos(int.Parse(itens.Cells["Código"].Value.ToString()), int.Parse(txtCliente.Text.ToString()), _strUFCliente,
                                                         ref dblIPI, ref dblPIS, ref dblCOFINS, ref dlICMS, ref dblICMS_ST, ref dblIRPJ, ref dbCSLL, ref dbl_MVA_ORIGINAL, ref dblICMS_INTRA,
                                                         ref dbICMS_INT_EST, ref dblFCP, ref bool_ST, _strUFEmpresa, _intUFCliente, _intUFCliente, _blnEhContribuinteICMS, _blnPessoaFisica);

                            itens.Cells["% IPI"].Value = dblIPI;
                            itens.Cells["% ICMS"].Value = dlICMS;
                            itens.Cells["% ICMS ST"].Value = dblICMS_ST;
                            itens.Cells["% PIS"].Value = dblPIS;
                            itens.Cells["% COFINS"].Value = dblCOFINS;
                            itens.Cells["% IRPJ"].Value = dblIRPJ;
                            itens.Cells["% CSLL"].Value = dbCSLL;
                            itens.Cells["% FCP"].Value = dblFCP;
                            itens.Cells["ICMS INTRA"].Value = dblICMS_INTRA;
                            itens.Cells["ICMS INT.EST"].Value = dbICMS_INT_EST;
                            itens.Cells["MVA_ORIGINAL"].Value = bool_ST == true ? dbl_MVA_ORIGINAL : 0;
                            itens.Cells["MVA"].Value = bool_ST == true ? dbl_MVA_ORIGINAL : 0;
                            itens.Cells["REDUCAO BASE"].Value = 0;
                            itens.Cells["ST?"].Value = dbl_MVA_ORIGINAL > 0 ? (bool_ST == true ? true : false) : false;
                        }
                    }
                }

                CalcularImpostosPorProduto();
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        /// <summary>
        /// Turns the rates already in each row into IPI and ICMS ST values and writes the order's
        /// ST and IPI totals. It first needs the UF of the selected delivery address; both totals
        /// are reset to zero before anything else.
        /// </summary>
        public void CalcularImpostosPorProduto()
        {                                    
            try
            {
                bool blnEntregaOutraUF = false;

                double cofins = 0.00, pis = 0.00,ICMS_ST = 0.00, ipi = 0.00, irpj = 0.00, csll = 0.00, icms_st_valor = 0.00, icms_valor = 0.00;
                double dblPrecoProduto = 0.00, dblBaseIPI = 0.00, dblBaseICMS = 0.00, dblBasePisCofins = 0.00, dblBaseIRPJ_CSLL = 0.00;
                double dbl_valor_ipi = 0.00, dbl_valor_pis = 0.00, dbl_valor_cofins = 0.00, dbl_valor_irpj = 0.00, dbl_valor_csll = 0.00;
                double dbl_base_st = 0.00, dbl_mva = 0.00, dbl_fcp = 0.00, dblFCP = 0.00;
                double dblICMS_INTRA = 0.00, dbICMS_INT_EST = 0.00, dbMVA_ORIGINAL = 0.00;
                double dblTotalSubstituicao = 0.00, dblBaseCalculoST = 0.00, dbValorIPI = 0.00, dblValorICMSOP = 0.00, dblValorICMSDestino = 0.00, dblValorICMSSTItem = 0.00;
                double dblValorTotalST = 0, dblValorTotalIPI = 0;
                double dl = 0.00, freteU = 0.00;

                string uf_entrega2 = "";

                txtTotalST.Text = 0.ToString("C");
                txtTotalIPI.Text = 0.ToString("C");
                
                //Verificar se a entrega é diferente da UF do cliente.
                //Verificando endereco de entrega
                try
                {
                    new Cliente().RetornaSigraUFEndereco(int.Parse(cmbEnderecoDeEntrega.Value.ToString()));

                    uf_entrega2 = new Cliente().RetornaSigraUFEndereco(int.Parse(cmbEnderecoDeEntrega.Value.ToString()));

                    if (uf_entrega2 != new Empresa().RetornaUFSigraEmpresa(dllConexao.Ambiente.ObterInstancia().Empresa))
                        blnEntregaOutraUF = true;
                    else
                        blnEntregaOutraUF = false;
                }
                catch { }

                // When the delivery UF could not be found, for example because no address is
                // selected or parsing failed, the method stops here. The totals stay at zero and
                // the row cells are untouched.
                if (uf_entrega2 == "")
                    return;

                Produto _Produto = new Produto();

                foreach (DataGridViewRow itens in GridProduto.Rows)
                {
                    // Only rows whose Conf. quantity is above zero are computed; other rows keep
                    // their earlier values. Quantity comes from Conf. and price from Preço after
                    // the currency symbol is stripped.
                    if (double.Parse(itens.Cells["Conf."].Value.ToString()) > 0)
                    {
                        double dblQtdProduto = 0.00, dblPrecoCusto = 0.00, dblValorTotalProduto = 0.00;
                        string strnatureza_op_cfop = "";

                        //pegando valores do grid
                        dblQtdProduto = double.Parse(itens.Cells["Conf."].Value.ToString());
                        dblPrecoCusto = double.Parse(itens.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                        dblValorTotalProduto = dblQtdProduto * dblPrecoCusto;
                        ipi = double.Parse(itens.Cells["% IPI"].Value.ToString());
                        ICMS_ST = double.Parse(itens.Cells["% ICMS ST"].Value.ToString());

                        dblICMS_INTRA = double.Parse(itens.Cells["ICMS INTRA"].Value.ToString());
                        dbICMS_INT_EST = double.Parse(itens.Cells["ICMS INT.EST"].Value.ToString());
                        dblFCP = double.Parse(itens.Cells["% FCP"].Value.ToString());
                        dbMVA_ORIGINAL = double.Parse(itens.Cells["MVA_ORIGINAL"].Value.ToString());


                        // ST is computed only when the original MVA and both the internal and
                        // interstate ICMS rates are all above zero. Otherwise the IPI and ST
                        // value, base and rate cells are cleared and ST? is set to false.
                        if (dbMVA_ORIGINAL > 0 && dblICMS_INTRA > 0 && dbICMS_INT_EST > 0)
                        {
                            // When the two rates differ, the MVA is adjusted: ((1 + MVA/100) × (1
                            // − inter/100) / (1 − (intra + FCP)/100) − 1) × 100. For example, MVA
                            // 40, inter 12, intra 18 and FCP 2 give 1.40 × 0.88 / 0.80 = 1.54, so
                            // the adjusted MVA is 54.00. The rounded value goes to the MVA cell,
                            // and the unrounded one is used below. When the rates are equal, the
                            // MVA already in the cell is used.
                            if (dblICMS_INTRA != dbICMS_INT_EST)
                            {
                                double dbl1, dbl2;
                                dbl1 = 1 + (dbMVA_ORIGINAL / 100);
                                dbl2 = ((1 - (dbICMS_INT_EST / 100)) / (1 - ((dblICMS_INTRA + dblFCP) / 100)));
                                dl = (dbl1 * dbl2 - 1) * 100;

                                itens.Cells["MVA"].Value = Math.Round(dl, 2);
                            }
                            else
                            {
                                dl = double.Parse(itens.Cells["MVA"].Value.ToString());
                            }

                            //ipi
                            dbl_valor_ipi = Math.Round((ipi / 100) * dblValorTotalProduto, 2);
                            dblBaseIPI = dblValorTotalProduto;
                            dbl_base_st = dblValorTotalProduto + dbl_valor_ipi + freteU;

                            //cálculo do ICMS ST
                            dblBaseCalculoST = dbl_base_st * ((dl / 100) + 1);
                            dblValorICMSOP = dblBaseCalculoST * (dblICMS_INTRA / 100);
                            dblValorICMSDestino = dbl_base_st * (dbICMS_INT_EST / 100);
                            dblValorICMSSTItem = dblValorICMSOP - dblValorICMSDestino;

                            // ST figures are stored as "N2" strings, while IPI value and base are
                            // stored as doubles. The running totals add the unrounded item ST.
                            itens.Cells["Base ICMS ST"].Value = Math.Round(dblBaseCalculoST, 2).ToString("N2");
                            itens.Cells["Valor ICMS ST"].Value = Math.Round(dblValorICMSSTItem, 2).ToString("N2");
                            itens.Cells["Valor ICMS INTRA"].Value = Math.Round(dblValorICMSOP, 2).ToString("N2");
                            itens.Cells["Valor ICMS INT.EST"].Value = Math.Round(dblValorICMSDestino, 2).ToString("N2");

                            itens.Cells["ST?"].Value = true;
                            itens.Cells["Valor IPI"].Value = dbl_valor_ipi;
                            itens.Cells["Base IPI"].Value = dblBaseIPI;

                            dblValorTotalST += dblValorICMSSTItem;
                            dblValorTotalIPI += dbl_valor_ipi;
                        }
                        else
                        {
                            itens.Cells["Valor IPI"].Value = 0;
                            itens.Cells["Base IPI"].Value = 0;

                            itens.Cells["% IPI"].Value = 0;
                            itens.Cells["Base ICMS ST"].Value = 0;
                            itens.Cells["Valor ICMS ST"].Value = 0;
                            itens.Cells["% ICMS ST"].Value = 0;
                            itens.Cells["Valor ICMS INTRA"].Value = 0;
                            itens.Cells["Valor ICMS INT.EST"].Value = 0;
                            itens.Cells["ST?"].Value = false;
                        }

                        // Every computed row, in either branch, gets zero in the plain ICMS, PIS,
                        // COFINS, IRPJ and CSLL values and bases, and in REDUCAO BASE.
                        itens.Cells["Valor ICMS"].Value = 0;
                        itens.Cells["Valor PIS"].Value = 0;
                        itens.Cells["Valor COFINS"].Value = 0;
                        itens.Cells["Valor IRPJ"].Value = 0;
                        itens.Cells["Valor CSLL"].Value = 0;
                        itens.Cells["REDUCAO BASE"].Value = 0;
                        itens.Cells["Base ICMS"].Value = 0;
                        itens.Cells["Base PIS"].Value = 0;
                        itens.Cells["Base COFINS"].Value = 0;
                        itens.Cells["Base IRPJ"].Value = 0;
                        itens.Cells["Base CSLL"].Value = 0;
                    }

                    // The totals are rewritten after each row, so after the last row they hold the
                    // full sum.
                    txtTotalST.Text = dblValorTotalST.ToString("C");
                    txtTotalIPI.Text = dblValorTotalIPI.ToString("C");
                }


            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }       
        /// <summary>
        /// An empty freight box becomes "0". The value is then reformatted as currency and the
        /// order total is recalculated. If parsing fails, the text is left as it was and no
        /// recalculation happens.
        /// </summary>
        private void txtTotalFrete_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (txtTotalFreteN.Text == "") txtTotalFreteN.Text = "0";

                txtTotalFreteN.Text = double.Parse(txtTotalFreteN.Text).ToString("C");
                CalculaTotalPedido();
            }
            catch { }
        }

        /// <summary>
        /// Same as the freight box: empty becomes "0", the text is shown as currency and the total
        /// is recalculated. A parse failure skips both.
        /// </summary>
        private void txtTotalOutrasDespesas_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (txtTotalOutrasDespesas.Text == "") txtTotalOutrasDespesas.Text = "0";
                txtTotalOutrasDespesas.Text = double.Parse(txtTotalOutrasDespesas.Text).ToString("C");
                CalculaTotalPedido();
            }
            catch { }
        }
    }
}

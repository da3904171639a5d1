/*
 * Handles the quick-sale form's product entry. It looks products up by the typed code (IMEI
 * record, reference, SKU or bar code) or through a search grid and a price-lookup dialog, then
 * adds them to GridProdutos. Each chosen colour and size gets a stock balance, and every line is
 * repriced for the selected payment form. Shared fields such as _pCodigoProduto,
 * _blnCodigoDeBarras, _intFormaDePagamento and _DTRegistros carry state between the handlers. Most
 * price changes end in AtualizaValoresPecasUtilizadas, then CalcularTotalPago, so the sale totals
 * follow the grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using BrasaTec.AcessoADados;
using Util = BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;
using spdManagerClientX;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        #region Carregando Estoque

        /// <summary>
        /// Shows in txtEstoque the stock balance for the current product (_pCodigoProduto) in the
        /// chosen colour, size and cmbArmazemNovo warehouse.
        /// </summary>
        private void CarregaEstoque()
        {
            try
            {
                // Nothing is queried until both a colour and a size are chosen. A value of 0
                // counts as no choice. A value that is not a number throws and is shown in the
                // catch.
                if (cmbCor.Value == null) return;
                if (cmbTam.Value == null) return;
                if (int.Parse(cmbCor.Value.ToString()) == 0) return;
                if (int.Parse(cmbTam.Value.ToString()) == 0) return;

                AcessoADados.Estoque e = new AcessoADados.Estoque();

                txtEstoque.Text = e.RetornarSaldoEstoqueProdutoCorTamanhoArmazem_NOVO(_pCodigoProduto, int.Parse(cmbCor.Value.ToString()), int.Parse(cmbTam.Value.ToString()), int.Parse(cmbArmazemNovo.Value.ToString())).ToString();
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error or an empty warehouse combo, only shows the
                // message, and txtEstoque keeps its old text.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Evento de Descida Setinha
        /// <summary>
        /// With the search grid focused, Enter takes the current row as the chosen product and
        /// loads it with colour and size 0.
        /// </summary>
        private void GridBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (GridBuscaProduto.Rows.Count > 0)
                {
                    int linha = GridBuscaProduto.CurrentRow.Index;

                    // Moves the current cell to the first column of the same row, so the row stays
                    // current while the fields below read CurrentRow.
                    GridBuscaProduto.CurrentCell = GridBuscaProduto.Rows[linha].Cells[0];

                    // The product code, reference (kept in Tag) and name come from the "Cod.",
                    // "Ref." and "Nome Produto" columns by name. Those column names must exist in
                    // the grid.
                    _pCodigoProduto = int.Parse(GridBuscaProduto.CurrentRow.Cells["Cod."].Value.ToString());

                    txtBuscarProduto.Tag = GridBuscaProduto.CurrentRow.Cells["Ref."].Value.ToString();
                    txtBuscarProduto.Text = GridBuscaProduto.CurrentRow.Cells["Nome Produto"].Value.ToString();

                    CarregarProduto(0, 0);
                    
                    // Hides the search grid and its Esc hint once a product is taken.
                    GridBuscaProduto.Visible = false;
                    lblInformativoEsc.Visible = false;


                }
            }
 
        }
        #endregion

        #region Buscar Produtos

        /// <summary>
        /// The Down arrow key (key value 40) in the search box moves focus into the result grid,
        /// but only while that grid is showing.
        /// </summary>
        private void txtBuscarProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 40)
            {
                if (GridBuscaProduto.Visible == true)
                    GridBuscaProduto.Focus();
            }
        }
        #endregion

        private void cmbCor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) moves on to the size combo, but only after a colour has been chosen.
            if (e.KeyChar == (char) 13)
            {
                if (cmbCor.Text != "")
                    cmbTam.Focus();
            }
        }

        private void cmbTam_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char) 13)
            {
                if (cmbTam.Text != "")
                    txtQtd.Focus();

                // The price is filled on Enter even when no size text is set and focus stays put.
                PreenchePrecoProduto();
            }
        }

        /// <summary>
        /// Resolves txtReferencia.Text to a product and fills the product fields, price, colour and
        /// size. The caller resets _pCodigoProduto to 0 first, so a value above 0 afterwards means
        /// this lookup found a product.
        /// </summary>
        private void CarregarProdutoAntigo()
        {
            try
            {
                Double precoDeVenda = 0;

                // With price tables in use, a table must be picked before searching. A selected
                // value of 0 shown as "Selecione..." aborts and clears the bar-code flag.
                if (_blnUtilizaTabelaDePreco == true)
                {
                    if (int.Parse(cmbTabelaPreco.SelectedValue.ToString()) == 0)
                    {
                        if (cmbTabelaPreco.Text == "Selecione...")
                        {
                            MessageBox.Show("Informe a tabela de preço.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _blnCodigoDeBarras = false;
                            return;
                        }
                    }
                }

                DataTable dt;
                // First tries the text as an IMEI/serial number. Only an exact single match is
                // used, and it also records the number in _strNumeroIMEI_Registro. This path sets
                // no price, colour or size.
                new produto_imei().RetornarTodosRegistrosPorNumero(out dt , txtReferencia.Text);

                if (dt.Rows.Count == 1)
                {
                    foreach (DataRow IMEI in dt.Rows)
                    {
                        _strNumeroIMEI_Registro = txtReferencia.Text;

                        _pNCM = IMEI["pro_NCM_VC"].ToString();

                        _pCodigoProduto = int.Parse(IMEI["pro_codigo_IN"].ToString());

                        txtBuscarProduto.Text = IMEI["pro_descricao_VC"].ToString();

                        txtBuscarProduto.Tag = IMEI["pro_referencia_CH"].ToString();
                    }
                }

                // If the IMEI step left no product, the fallbacks run in order: reference, then
                // SKU, then bar code. Each later step runs only when the earlier ones returned no
                // row.
                if (_pCodigoProduto == 0)
                {
                    if (txtReferencia.Text != "")
                    {
                        DataRow DR = null;

                        _Produto.RetornaroProdutoPorReferencia(txtReferencia.Text, ref DR, "", "", false, 0);

                        if (DR == null)
                        {
                            // A hit by SKU sets _blnCodigoDeBarras, because that row also carries
                            // the colour and size used below.
                            _Produto.RetornaroProdutoPorRefSKU(out DR, txtReferencia.Text);

                            if (DR != null)
                                _blnCodigoDeBarras = true;
                        }

                        if (DR == null)
                        {
                            // The first bar-code try drops the first character of the text (e.g.
                            // "A78912" is searched as "78912"). Then the full text is tried. The
                            // text is non-empty here, so Substring cannot go out of range.
                            _Produto.RetornaroProdutoPorCodBarras(out DR, txtReferencia.Text.Substring(1, txtReferencia.Text.Length - 1));

                            if (DR == null)
                                _Produto.RetornaroProdutoPorCodBarras(out DR, txtReferencia.Text);

                            // The flag is set even if both bar-code tries fail. In that case DR is
                            // null and the else branch below clears it again.
                            _blnCodigoDeBarras = true;
                        }

                        if (DR != null)
                        {
                            // Products flagged as inputs are refused. _pCodigoProduto is not yet
                            // set at this point, so the caller sees 0 and loads nothing more.
                            if (DR["ehinsumo_BT"].ToString() == "1")
                            {
                                MessageBox.Show("Produto classificado como insumo, e não poderá ser vendido.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            _pNCM = DR["pro_NCM_VC"].ToString();

                            _pCodigoProduto = int.Parse(DR["pro_codigo_IN"].ToString());

                            txtBuscarProduto.Text = DR["pro_descricao_VC"].ToString();

                            txtBuscarProduto.Tag = DR["pro_referencia_CH"].ToString();

                            if (_blnUtilizaTabelaDePreco == true)
                            {
                                // The table entry "Preço do Cadastro" means the product's own sale
                                // price. Any other table is priced through TabPreco. Colour and
                                // size are passed as 0 in both cases.
                                if (cmbTabelaPreco.Text == "Preço do Cadastro")
                                {
                                    precoDeVenda = new ProdutoCorTamanho().RetornaPrecoVendaPorProdutoCorTamanho(_pCodigoProduto, 0, 0);
                                }
                                else
                                {
                                    precoDeVenda = new AcessoADados.TabPreco().RetornaPrecoProdutoPorTabelaEProduto(int.Parse(cmbTabelaPreco.SelectedValue.ToString()), _pCodigoProduto, 0,0);
                                }
                            }
                            else
                                precoDeVenda = new ProdutoCorTamanho().RetornaPrecoVendaPorProdutoCorTamanho(_pCodigoProduto, 0, 0);

                            // Text and Tag both get the same currency string, formatted under the
                            // current culture.
                            txtPrecoVenda.Text = precoDeVenda.ToString("C");
                            txtPrecoVenda.Tag = precoDeVenda.ToString("C");

                            // The colour combo is refilled for the new product before any colour
                            // value is set, so the value set below can match an item.
                            new Utils.UtilForms().PreencherComboCorPorProdutoNovo(ref cmbCor, _pCodigoProduto);

                            // For SKU or bar-code hits, the row already names the colour and size.
                            // The size list is then filled for that colour before the size value
                            // is set.
                            if (_blnCodigoDeBarras)
                            {
                                cmbCor.Value = int.Parse(DR["pct_cor_IN"].ToString());
                                cmbCor.Text = DR["cor_abreviatura_VC"].ToString();

                                new Utils.UtilForms().PreencherComboTamanhoPorProdutoCorNovo(ref cmbTam, _pCodigoProduto, int.Parse(DR["pct_cor_IN"].ToString()));

                                cmbTam.Value = int.Parse(DR["tam_codigo_IN"].ToString());
                                cmbTam.Text = DR["tam_abreviatura_VC"].ToString();

                            }

                            // Focus goes to the first field still empty: colour, then size, then
                            // quantity.
                            if (cmbCor.Text == "")
                                cmbCor.Focus();
                            else
                                if (cmbTam.Text == "")
                                cmbTam.Focus();
                            else
                                txtQtd.Focus();

                        }
                        else
                        {
                            MessageBox.Show("Não foi possível localizar o produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            
                            _blnCodigoDeBarras = false;
                            return;
                        }

                      
                    }
                    else
                        {
                            // Reached when the typed text was empty.
                            MessageBox.Show("Não foi possível localizar o produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _blnCodigoDeBarras = false;
                            return;
                        }
                }
            }
            catch (Exception ex)
            {
                // Any exception clears the bar-code flag, so the caller will not skip the reload
                // on stale state.
                _blnCodigoDeBarras = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enter in the code field either clears the product fields (empty text or "0") or runs the
        /// lookup chain and refreshes the price.
        /// </summary>
        private void txtReferencia_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // The search grid and its hint are hidden whatever the result.
                GridBuscaProduto.Visible = false;
                lblInformativoEsc.Visible = false;

                if(txtReferencia.Text == "" || txtReferencia.Text == "0")
                {
                    LimparCamposProduto();
                }
                else
                {

                    // Cleared before the lookup, so the test below reflects only this lookup.
                    _pCodigoProduto = 0;

                    CarregarProdutoAntigo();

                    // Only a product found, and not by its bar code (whose colour and size are set), loads again.
                    if (_pCodigoProduto > 0 && !_blnCodigoDeBarras)
                        CarregarProduto(0, 0);

                    // Runs even when nothing was found.
                    PreenchePrecoProduto();
                }
            }
        }

        private void cmbTam_AfterDropDown(object sender, EventArgs e)
        {

        }

        private void cmbTam_AfterCloseUp(object sender, EventArgs e)
        {
            // The price refreshes whenever the size list closes, whether or not the size changed.
            PreenchePrecoProduto();
        }

        #region Buscar Cliente
        private void txtBuscarCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow (key value 40) moves focus from the client search box into the client
            // result grid while it is showing.
            if (e.KeyValue == 40)
            {
                if (GridBuscaCliente.Visible == true)
                    GridBuscaCliente.Focus();
            }
        }

        #endregion

        /// <summary>
        /// A right click opens the grid's context menu at the click point, given in grid
        /// coordinates. Exceptions are swallowed.
        /// </summary>
        private void GridProdutos_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    mnuGrid.Show(GridProdutos, new Point(e.X, e.Y));
                    mnuGrid.Visible = true;

                    mnuVisualizarProduto.Visible = true;   
                }
            }
            catch { }

        }

        private void mnuVisualizarProduto_Click(object sender, EventArgs e)
        {
            // Opens the product form in view mode for the current row's "codigoproduto". At least
            // one selected cell is required, but the code read comes from CurrentRow, not from the
            // selection.
            if (GridProdutos.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Application.DoEvents();

                CadastroDeProduto frm = new CadastroDeProduto();

                Application.DoEvents();

                frm.Codigo = int.Parse(GridProdutos.CurrentRow.Cells["codigoproduto"].Value.ToString());
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                // Shown modeless, so the sale form stays usable while it is open.
                frm.Show();
            }
        }

        private void mnuGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        private void txtNFCe_TextChanged(object sender, EventArgs e)
        {

        }

        private void GridBuscaCliente_Validated(object sender, EventArgs e)
        {
             // Leaving the client grid loads the current client and hides the grid only if it had
             // rows. The focus priority check runs in either case.
             if (GridBuscaCliente.Rows.Count > 0)
             {
                CarregarCliente(true);
                GridBuscaCliente.Visible = false;
             }

            VerificaPrioridadeFoco();
        }

        private void GridBuscaProduto_Validated(object sender, EventArgs e)
        {
        }

        #region Buscar Produto

        /// <summary>
        /// Opens the price-lookup dialog for the current warehouse and payment form and adds the
        /// confirmed products to GridProdutos. A serial number is refused if it is already used.
        /// </summary>
        private void btBuscarProdutos_Click(object sender, EventArgs e)
        {
            try
            {
                String NumRegistro = "";

                Forms.ConsultarProduto.ConsultarPrecoProduto frm = new Forms.ConsultarProduto.ConsultarPrecoProduto();

                // With an empty sale, the previous payment form and note are cleared, so the
                // dialog starts from form 0.
                if (GridProdutos.Rows.Count == 0)
                {
                    txtObservacaoVenda.Text = "";
                    _intFormaDePagamento = 0;
                }

                frm.FormaDePagamento = _intFormaDePagamento;
                frm.BuscandoNaVenda = true;
                frm.Armazem = int.Parse(cmbArmazemNovo.Value.ToString());
                frm.ShowDialog();

                // Nothing happens unless the dialog was confirmed.
                if (frm.Confirmar)
                {
                    Boolean blnAdicionaNFe = true;
                    String strNumRegistro = "";

                    NumRegistro = frm.NumeroRegistro;

                    _intFormaDePagamento = frm.FormaDePagamento;
                    txtObservacaoVenda.Text = frm.DescricaoFormaDePagamento;

                    int intNumeroDavUtilizado = 0;

                    if (NumRegistro != "")
                    {
                        if (NumRegistro != null)
                        {
                            // Check one: the serial already exists in a stored sale. The out value
                            // holds that sale's number for the message.
                            if (_VendaBalcao.NumeroDeSerieUtilizado(NumRegistro, 0, 0, out intNumeroDavUtilizado) == true)
                            {
                                MessageBox.Show("Nº de série já foi utilizado na venda: " + intNumeroDavUtilizado, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }

                    Boolean blnNumeroSerieJaInformadoNaPreVenda = false;

                    // Check two: the serial is already on a line of this sale, matched in the "Nº
                    // Série" column.
                    foreach (DataGridViewRow dr in GridProdutos.Rows)
                    {
                        if (Convert.ToString(dr.Cells["Nº Série"].Value) != "")
                        {
                            if (NumRegistro != "")
                            {
                                if (Convert.ToString(dr.Cells["Nº Série"].Value) == NumRegistro)
                                {
                                    blnNumeroSerieJaInformadoNaPreVenda = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (blnNumeroSerieJaInformadoNaPreVenda == true)
                    {
                        MessageBox.Show("Nº de Série já informado da venda.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // A null serial is treated as empty, so the comparisons below and the row-add
                    // test behave the same for both.
                    if (NumRegistro == null)
                        NumRegistro = "";

                    if (NumRegistro != "")
                    { 
                        // Check three: the serial is already in _DTRegistros, the sale's serial
                        // list kept in memory.
                        foreach (DataRow DR in _DTRegistros.Rows)
                        {
                            if (DR["Nº Registro"].ToString() == NumRegistro)
                            {
                                strNumRegistro = "";
                                blnAdicionaNFe = false;
                            }
                        }
                    }

                    if (blnAdicionaNFe == false)
                    {
                        MessageBox.Show("Nº de Série já informado da venda.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    // Each row from the dialog becomes one grid line. When a serial was given,
                    // each row is also recorded in _DTRegistros, tied to the same number.
                    foreach (DataRow DR in frm.DTProduto.Rows)
                    {

                        if (NumRegistro != "")
                        {
                            DataRow _DR = _DTRegistros.NewRow();

                            _DR["Produto"] = DR["CodProduto"].ToString();
                            _DR["Sku"] = DR["Sku"].ToString();
                            _DR["Nº Registro"] = NumRegistro;
                            _DTRegistros.Rows.Add(_DR);
                        }

                        Double Subtotal = 0;
                        Double valor = 0;
                        Double total = 0;

                        String caminho = "";

                        // Stored image paths use "|" as the separator, which is turned into "\"
                        // here.
                        caminho = new AcessoADados.Estoque().RetornarurlImagemPorProduto(int.Parse(DR["CodProduto"].ToString())).Replace("|", "\\"); ;

                        valor = Double.Parse(DR["Preco"].ToString());

                        Subtotal = Double.Parse(DR["Qtd"].ToString());

                        // Line total = price × quantity (e.g. Preco 10.5, Qtd 3 gives 31.5, shown
                        // in currency format). The quantity sits in the column right after the
                        // unit price.
                        total = valor * Subtotal;

                        // Values fill the cells in column order. The first value is the line
                        // number (row count + 1). Index 7 receives the quantity, which
                        // btEstornar_Click locks or unlocks.
                        GridProdutos.Rows.Add(
                            GridProdutos.Rows.Count + 1,
                            DR["Referencia"].ToString(),
                            DR["DescricaoProduto"].ToString(),
                            DR["Cor"].ToString(),
                            DR["Tamanho"].ToString(),
                            "",
                            valor.ToString("C"),
                            Subtotal,
                            (total.ToString("C")),
                            DR["CodCor"].ToString(),
                            DR["CodTamanho"].ToString(),
                            DR["CodProduto"].ToString(),caminho,
                            DR["NCM"].ToString(),
                            DR["Sku"].ToString(),
                            NumRegistro,
                            DR["ControlaNumeroSerie"].ToString(), 
                            valor.ToString("C"));

                        String strurlimagem = new AcessoADados.Estoque().RetornarurlImagemPorProduto(int.Parse(DR["CodProduto"].ToString())).Replace("|", "\\"); ;

                        // The image path is fetched again and passed to CarregaURLSKU.
                        CarregaURLSKU(strurlimagem);
                    }

                  



                    // Sets the price combo to the payment form from the dialog. The repricing then
                    // overwrites each line's "Preço" with that form's price.
                    cmbFormaPagamento_PRECO.Value = _intFormaDePagamento;
                    AtualizaValoresPecasUtilizadas();
                    CalcularTotalPago();

                    DialogResult _exit = MessageBox.Show("Deseja incluir um novo produto na venda?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (_exit == DialogResult.No)
                        return;
                    else
                    {
                        // Answering Yes re-enters this handler, so each extra product adds one
                        // nested call. The totals are recalculated as each call returns.
                        btBuscarProdutos_Click(sender, e);

                        CalcularTotalPago();
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // On any error the message is shown and the paid total is still recalculated.
                MessageBox.Show(ex.Message);
                CalcularTotalPago();
            }
        }

        #endregion

        void pctEmpresa_Click(object sender, EventArgs e)
        {
        }

        private void GridBuscaCliente_SelectionChanged(object sender, EventArgs e)
        {
            if (GridBuscaCliente.SelectedRows.Count > 0)
            {
                // Keeps the selected client's "Cod." as a string in txtBuscarCliente.Tag. An empty
                // selection leaves the Tag unchanged.
                txtBuscarCliente.Tag = Convert.ToString(GridBuscaCliente.SelectedRows[0].Cells["Cod."].Value);
                }
        }

        private void btEstornar_Click(object sender, EventArgs e)
        {
            try
            {
                // Puts the form into reversal mode. Requires an open cash register and the
                // VENDA_RAPIDA/ESTORNAR permission.
                if (new AberturaFechamentoCaixa().CaixaAberto(int.Parse(cmbCaixa.Value.ToString())) == false)
                {
                    MessageBox.Show("O caixa encontra-se fechado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The action is set just before it is tested, so the test below always holds.
                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Estornar;

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Estornar)
                {
                    if (new Usuario().VerificaPermissao("VENDA_RAPIDA", "ESTORNAR", true))
                    {
                        // Editing is allowed only when there is no NFC-e key, or when the NFC-e
                        // was rejected.
                        if (_strChaveEletronicaNFCe == "" || _blnNFCeRejeitada)
                        {
                            HabilitaCampos(true);

                            // Save and Abandon stay on, while the other actions and the sale
                            // number are locked until one of those two is used.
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

                            // The quantity column (index 7) is editable only when quantity is not
                            // tied to serial numbers.
                            if (_blnQtdIgualANumeroSerie == false)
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
            }
            catch
            {
            }
        }

        #region Formas de Pagamento
        /// <summary>
        /// Changing or leaving the price combo, or editing a parts cell, reprices all product
        /// lines.
        /// </summary>
        private void cmbFormaPagamento_PRECO_RowSelected(object sender, RowSelectedEventArgs e)
        {
            AtualizaValoresPecasUtilizadas();
        }
        private void cmbFormaPagamento_PRECO_Validated(object sender, EventArgs e)
        {
            AtualizaValoresPecasUtilizadas();
        }
        private void GridPecasUtilizadas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            AtualizaValoresPecasUtilizadas();
        }
        #endregion

        /// <summary>
        /// Reprices every product line for the payment form in cmbFormaPagamento_PRECO, then
        /// recomputes the product and paid totals.
        /// </summary>
        private void AtualizaValoresPecasUtilizadas()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (DataGridViewRow dr in GridProdutos.Rows)
                {
                    // The unit price comes from the payment form for each product and is stored as
                    // a currency string.
                    dr.Cells["Preço"].Value = new FormaDePagamento().RetornaPrecoPorProduto(int.Parse(dr.Cells["codigoproduto"].Value.ToString()), int.Parse(cmbFormaPagamento_PRECO.Value.ToString())).ToString("C");

                    // The total is computed back from that string with "R$" removed. For example,
                    // "R$ 12,50" under a Brazilian culture parses to 12.5, and with quantity 2
                    // gives 25. Total Item is stored as a number, not as a currency string.
                    dr.Cells["Total Item"].Value = double.Parse(dr.Cells["Preço"].Value.ToString().Replace("R$", "")) * double.Parse(dr.Cells["Qtd."].Value.ToString());
                }

                // The payment form's name becomes the sale note, and its code becomes
                // _intFormaDePagamento, only when the combo shows text.
                if (cmbFormaPagamento_PRECO.Text != "")
                {
                    txtObservacaoVenda.Text = cmbFormaPagamento_PRECO.Text;
                    _intFormaDePagamento = int.Parse(cmbFormaPagamento_PRECO.Value.ToString());
                }

                CalculaTotalProdutos();

                CalcularTotalPago();

                Cursor = Cursors.Default;
            }
            catch
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer's components container when disposing explicitly, then lets the
        /// base form release its own resources.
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

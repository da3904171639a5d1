/*
 * Event handlers for the product registration form: they filter keystrokes in numeric fields, keep
 * the cost, markup and sale price fields in step, add and remove rows in the specification,
 * accessory, supplier and IMEI grids, and open related forms for suppliers, clients, sales,
 * purchases, stock, kits and field values. The price fields work as a pair: leaving the cost or
 * markup field recomputes the sale price as cost × (1 + markup/100), and leaving the sale price
 * field recomputes the markup as (sale − cost) × 100 / cost. Grid rows are built positionally with
 * Rows.Add, so the order of values in each call must match the grid's column order, and handlers
 * read cells back by column name such as "Campo", "Conteúdo", "Tipo", "Codigo" and "Cod.". Dialogs
 * opened with ShowDialog block until closed, which lets a handler reload combos afterward, while
 * forms opened with Show run alongside this one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using BrasaTec.AcessoADados;
using System.IO;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Cursors = System.Windows.Forms.Cursors;
using Formatting = Newtonsoft.Json.Formatting;
using Cursor = System.Windows.Forms.Cursor;

namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {
        /// <summary>
        /// Lets through only digits, comma, period, Enter (13) and Backspace (8); any other key has
        /// its KeyChar set to 0, so the text box does not insert it. A period is turned into a
        /// comma so the text carries a single decimal separator: typing 1, 2, '.', 5 gives "12,5",
        /// and a later '.' or ',' is dropped.
        /// </summary>
        private void txtComprimento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    // The test looks at the whole current text, not the caret or selection, so one
                    // comma anywhere in the field blocks any further separator.
                    if (!txtComprimento.Text.Contains(","))
                    { e.KeyChar = ','; }
                    else
                    { e.KeyChar = (char)0; }
                }
            }
        }

        /// <summary>
        /// Same keystroke filter as txtComprimento_KeyPress, with the existing-comma test made
        /// against txtPesoCorTamanho.
        /// </summary>
        private void txtPesoCorTamanho_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPesoCorTamanho.Text.Contains(","))
                    { e.KeyChar = ','; }
                    else
                    { e.KeyChar = (char)0; }
                }
            }
        }

        private void GridCorTamanhoProduto_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void chkExibirSemEstoque_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the field named by label_3 with the value chosen in cmb_3 to the specification
        /// grid, unless that exact field/value pair is already listed.
        /// </summary>
        private void btAdicionar3_Click(object sender, EventArgs e)
        {
            bool passar = false;
            // Scans every row without stopping early; passar ends up true if any row holds the
            // same "Campo" and "Conteúdo" text, so the pair is added at most once.
            foreach (DataGridViewRow r in GridEspecificacoesComValores.Rows)
            {
                if (r.Cells["Campo"].Value.ToString() == label_3.Text &
                    r.Cells["Conteúdo"].Value.ToString() == cmb_3.Text)
                {
                    passar = true;
                }
            }

            if (passar == false)
            {
                if (cmb_3.Text != "")
                {
                    // Row values go in column order: field name, value, then two zeros for the
                    // remaining columns.
                    GridEspecificacoesComValores.Rows.Add(label_3.Text, cmb_3.Text,0, Convert.ToInt32(0));           
                }
            }


        }

        /// <summary>
        /// Opens the dialog that adds a new value for field 3, passing the field's caption and its
        /// numeric id.
        /// </summary>
        private void btNovo3_Click(object sender, EventArgs e)
        {
            BrasaTec.Forms.Produto.AdicionarValorCampo frm = new Forms.Produto.AdicionarValorCampo();
            frm.StrCampo = label_3.Text;
            // The field id is kept in the label's Tag and must hold an integer string;
            // Convert.ToInt32 throws otherwise.
            frm.intCampo = Convert.ToInt32(label_3.Tag.ToString());
            frm.ShowDialog();
            // ShowDialog blocks until the dialog closes, so the combos are reloaded only afterward
            // and pick up any value just added.
            CarregarComboValoresEspecificacoes();
        }

        /// <summary>
        /// Same flow as btNovo3_Click for field 4, but a failure such as a missing or non-numeric
        /// Tag is reported in a message box instead of propagating.
        /// </summary>
        private void btNovo4_Click(object sender, EventArgs e)
        {
            try
            {
                BrasaTec.Forms.Produto.AdicionarValorCampo frm = new Forms.Produto.AdicionarValorCampo();
                frm.StrCampo = label_4.Text;
                frm.intCampo = Convert.ToInt32(label_4.Tag.ToString());
                frm.ShowDialog();

                CarregarComboValoresEspecificacoes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Field 4 version of the add-to-specification logic; here an empty combo is rejected
        /// before the grid is scanned for a duplicate pair.
        /// </summary>
        private void btAdicionar4_Click(object sender, EventArgs e)
        {
            if (cmb_4.Text != "")
            {
                bool passar = false;
                foreach (DataGridViewRow r in GridEspecificacoesComValores.Rows)
                {
                    if (r.Cells["Campo"].Value.ToString() == label_4.Text &
                        r.Cells["Conteúdo"].Value.ToString() == cmb_4.Text)
                    {
                        passar = true;
                    }
                }

                if (passar == false)
                {
                    GridEspecificacoesComValores.Rows.Add(label_4.Text, cmb_4.Text,0, Convert.ToInt32(0));
                }
            }

        }

        private void chkPossuiST_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ties the NCM, CEST and MVA boxes and the grpPossuiST group to the checkbox, so they are
        /// editable only while the product is marked as having ST.
        /// </summary>
        private void chkPossuiST_CheckedChanged(object sender, EventArgs e)
        {
            txtNCM.Enabled = chkPossuiST.Checked;
            txtCEST.Enabled = chkPossuiST.Checked;
            txtMVA.Enabled = chkPossuiST.Checked;

            // Focus is requested in both cases; when the box is being cleared the CEST box has
            // just been disabled and cannot take focus.
            txtCEST.Focus();

            grpPossuiST.Enabled = chkPossuiST.Checked;

        }

        /// <summary>
        /// Shows the wait cursor while the purchase history loads; the load runs on the UI thread,
        /// so the cursor stays until it returns.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            CarregarHistoricoDeComprasDoProduto();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same wait-cursor wrapper around loading the clients who bought this product.
        /// </summary>
        private void btAtualizarVendas_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            CarregarClientesQueCompraramOProduto();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the supplier of the selected purchase row in view mode, read from the
        /// "CodFornecedor" column.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e)
        {
            if (GridComprasFornecedro.SelectedCells.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                BrasaTec.CadastroFornecedor frm = new CadastroFornecedor();
                // The selection test counts selected cells, but the code is taken from CurrentRow,
                // the row holding the current cell.
                frm.Codigo = int.Parse(GridComprasFornecedro.CurrentRow.Cells["CodFornecedor"].Value.ToString());
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                frm.Show();
            }
        }

        /// <summary>
        /// Opens the client of the current row in the buyers grid in edit mode, after a permission
        /// check.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (GridClientes_Que_Compram.SelectedCells.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The form opens only when VerificaPermissao grants "ALTERAR" on "CLIENTE"; otherwise
            // the handler ends with no further action here.
            if (new AcessoADados.Usuario().VerificaPermissao("CLIENTE", "ALTERAR", true))
            {
                BrasaTec.CadastroCliente frm = new CadastroCliente();
                frm.Codigo = int.Parse(GridClientes_Que_Compram.CurrentRow.Cells["CodCliente"].Value.ToString());
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                frm.Show();
            }
        }

        /// <summary>
        /// Opens the document behind the current buyers-grid row, picking the form by the row's
        /// "Tipo" value; any exception, such as an empty cell, is discarded and the click does
        /// nothing.
        /// </summary>
        private void btPedidos_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridClientes_Que_Compram.SelectedCells.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ///VENDA É 1
                ///PEDIDO É 0
                if (GridClientes_Que_Compram.CurrentRow.Cells["Tipo"].Value.ToString() == "1")
                {
                    BrasaTec.Forms.VendaRapida.Venda_Rapida frmVendaRapida = new BrasaTec.Forms.VendaRapida.Venda_Rapida();
                    frmVendaRapida.CodigoVenda = Convert.ToInt32(GridClientes_Que_Compram.CurrentRow.Cells["Codigo"].Value.ToString());
                    frmVendaRapida.Show();
                }
                else
                {
                    // A "Tipo" of "2" opens the VTex_GerarPedido form in view mode; every other
                    // value other than "1" opens GerarPedido in view mode.
                    if (GridClientes_Que_Compram.CurrentRow.Cells["Tipo"].Value.ToString() == "2")
                    {
                        VTex_GerarPedido frmVTex_GerarPedido = new VTex_GerarPedido();
                        frmVTex_GerarPedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        frmVTex_GerarPedido.Codigo = Convert.ToInt32(GridClientes_Que_Compram.CurrentRow.Cells["Codigo"].Value.ToString());
                        frmVTex_GerarPedido.Show();
                    }
                    else
                    {
                        BrasaTec.GerarPedido frm = new GerarPedido();
                        frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                        frm.Codigo = int.Parse(GridClientes_Que_Compram.CurrentRow.Cells["Codigo"].Value.ToString());
                        frm.Show();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the document behind the current purchases-grid row, chosen by its "Tipo" value;
        /// exceptions are discarded.
        /// </summary>
        private void btVisualizarCompra_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridComprasFornecedro.SelectedCells.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                 //COMPRA É 1
                 //NOTA É  0
                if (GridComprasFornecedro.CurrentRow.Cells["Tipo"].Value.ToString() == "1")
                {
                    // A "Tipo" of "1" opens the purchase form in view mode with CompraProduto set;
                    // any other value opens the incoming invoice form in view mode.
                    BrasaTec.Gerar_Compra frm = new Gerar_Compra();
                    frm.CompraProduto = true;
                    frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                    frm.Codigo = Convert.ToInt32(GridComprasFornecedro.CurrentRow.Cells["Codigo"].Value.ToString());
                    frm.Show();
                }
                else
                {
                    BrasaTec.FinalizarNotaFiscalentrada frm = new FinalizarNotaFiscalentrada();
                    frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                    frm.Codigo = Convert.ToInt32(GridComprasFornecedro.CurrentRow.Cells["Codigo"].Value.ToString());
                    frm.Show();
                }
            }
            catch { }
        }

        /// <summary>
        /// Asks for confirmation before a changed page title is kept, reverting it if the user
        /// answers No.
        /// </summary>
        private void txtVtex_TituloPagina_Validated(object sender, EventArgs e)
        {
            try
            {
                bool Passar = true;
                // The prompt applies only when global parameter 1018 equals "1", the product is
                // marked for online sale, and the form is in edit mode.
                if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    if (chkVendaOnline.Checked == true)
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        {
                            // The Tag holds the baseline title compared against; a null Tag throws
                            // and the catch below ends the handler silently.
                            if (txtVtex_TituloPagina.Text != txtVtex_TituloPagina.Tag.ToString())
                            {
                                System.Windows.Forms.DialogResult x = System.Windows.Forms.MessageBox.Show("Tem certeza que deseja alterar o Título da Página? Se SIM, toda busca orgânica do item será perdida.", "AVISO!!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                if (x == DialogResult.No)
                                {
                                    // Answering No puts the baseline from Tag back into the box;
                                    // answering Yes keeps the new text.
                                    txtVtex_TituloPagina.Text = txtVtex_TituloPagina.Tag.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Derives the sale price from cost and markup percentage, then rewrites both input fields
        /// in normalized form. Example: markup "30%" and cost "100" give VlMarkup = 30 / 100 × 100
        /// = 30 and a sale price of 130, shown with two decimals.
        /// </summary>
        private void CalcularMarkupInicial()
        {
           
            try
            {
                double PTMarkup = 0;
                double VlMarkup = 0;
                double VlCusto = 0;
                double VlVlenda = 0;

                // An empty markup field is treated as zero so the parse below succeeds.
                if (txtMarkupIncial.Text == "") txtMarkupIncial.Text = "0";

                ///RECUPERA O % DO MARCKUP
                try
                {
                    // The '%' suffix that this method itself appends is stripped, along with any
                    // "R$", before parsing with the current culture; unparsable text counts as 0.
                    PTMarkup = Double.Parse(txtMarkupIncial.Text.Replace("%", "").Replace("R$", ""));
                }
                catch
                {
                    PTMarkup = 0;
                }

                ///RECUPERA O VALOR DE CUSTO
                try
                {
                    // The cost text is parsed the same way; it may already hold N2 output with
                    // group separators, which Double.Parse(string) accepts for the current
                    // culture.
                    VlCusto = Double.Parse(txtValorCustoCorTamanho.Text.Replace("R$", ""));
                }
                catch
                {
                    VlCusto = 0;
                }

                // Both values must be positive; with a zero or invalid cost or markup the sale
                // price field is left as it was.
                if (PTMarkup > 0 & VlCusto > 0)
                {
                    ///VLMARKUP = ((PORCENTAGEM//100) * VALOR DE CUSTO +  VL DE CUSTO)
                    VlMarkup = PTMarkup / 100 * VlCusto;    
                    // The price is rounded to two decimals: cost 3 with markup 33,33 gives 3 +
                    // 0,9999 = 3,9999, shown as 4,00.
                    VlVlenda = Math.Round(VlCusto + VlMarkup,2);
                    txtValorVendaCorTamanho.Text = VlVlenda.ToString("N2");

                }


                // Both inputs are written back even when no price was computed, so the markup
                // always ends with '%' and the cost shows two decimals.
                txtMarkupIncial.Text = PTMarkup.ToString();
                txtMarkupIncial.Text = txtMarkupIncial.Text + "%";
                txtValorCustoCorTamanho.Text = VlCusto.ToString("N2");
            }
            catch
            {
                txtMarkupIncial.Text = "0";
            }
        }

        /// <summary>
        /// Inverse of CalcularMarkupInicial: derives the markup percentage from cost and sale
        /// price. Example: cost 100 and sale 130 give a profit of 30 and a markup of 30 × 100 / 100
        /// = 30,00.
        /// </summary>
        private void CalcularMarkupInicial_VALOR_PARA_MARCKUP()
        {
            try
            {
                double Custo = 0;
                double VlVenda = 0;
                

                ///RECUPERA O VALOR DE CUSTO
                try
                {
                    Custo = Double.Parse(txtValorCustoCorTamanho.Text.Replace("R$", ""));
                }
                catch
                {
                    Custo = 0;
                }
                ///RECUPERA O VALOR DE VENDA
                try
                {
                    VlVenda = Double.Parse(txtValorVendaCorTamanho.Text.Replace("R$", ""));
                }
                catch
                {
                    Custo = 0;
                }

                // Requiring a positive cost keeps the division below from dividing by zero;
                // otherwise the markup field is left untouched.
                if (Custo > 0 & VlVenda > 0)
                {
                    double VlLucro = Math.Round( VlVenda - Custo,2);
                    // Both the profit and the percentage are rounded to two decimals: cost 3 and
                    // sale 4 give a profit of 1 and 100 / 3 = 33,33.
                    double VlReais = Math.Round((VlLucro * 100) / Custo,2);
                    // The markup is written without the '%' suffix; CalcularMarkupInicial adds it
                    // when it next runs, and it accepts either form.
                    txtMarkupIncial.Text = VlReais.ToString("N2");
                }
            }
            catch
            {
                txtMarkupIncial.Text = "0";
            }
        }

        /// <summary>
        /// Same confirmation rule as the page title handler, applied to the product TextLink and
        /// its Tag baseline.
        /// </summary>
        private void txtVtex_TextLink_Validated(object sender, EventArgs e)
        {
            try
            {
                bool Passar = true;
                if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    if (chkVendaOnline.Checked == true)
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        {
                            if (txtVtex_TextLink.Text != txtVtex_TextLink.Tag.ToString())
                            {
                                System.Windows.Forms.DialogResult x = System.Windows.Forms.MessageBox.Show("Tem certeza que deseja alterar o TextLink do Produto? Se SIM, toda busca orgânica do item será perdida.", "AVISO!!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                                if (x == DialogResult.No)
                                {
                                    txtVtex_TextLink.Text = txtVtex_TextLink.Tag.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the current SKU photo with the desktop's default handler, preferring the image URL
        /// over a local file.
        /// </summary>
        private void pctImagemSKU_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string Caminho = "";

                // A non-empty "URL Imagem" cell wins; each '|' in the stored value is replaced by
                // "//" before use.
                if ((GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString() != ""))
                    Caminho = GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString().Replace("|", "//");
                else
                {
                    // The "IMAGEM" path is used only if that file exists, so a stale path leaves
                    // Caminho empty and nothing is launched.
                    if (File.Exists(GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString()))
                        Caminho = GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString().Replace("|", "//");
                }

                // The path is passed to xdg-open in double quotes so spaces in it stay one
                // argument; a grid with no current row throws and the catch ignores it.
                if (Caminho != "") System.Diagnostics.Process.Start("xdg-open", "\"" + Caminho + "\"");
            }
            catch { }
        }

        /// <summary>
        /// Pressing Enter in the markup field recalculates the sale price without leaving the
        /// field.
        /// </summary>
        private void txtMarkupIncial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                CalcularMarkupInicial();
            }
           
        }

        /// <summary>
        /// Leaving the cost field keeps the markup and recomputes the sale price from it.
        /// </summary>
        private void txtValorCustoCorTamanho_Validated(object sender, EventArgs e)
        {
            CalcularMarkupInicial();
        }

        private void txtMarkupIncial_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Leaving the markup field recomputes the sale price and normalizes the markup text.
        /// </summary>
        private void txtMarkupIncial_Validated(object sender, EventArgs e)
        {
            CalcularMarkupInicial();
            if (txtMarkupIncial.Text == "") txtMarkupIncial.Text = "0";
        }

        /// <summary>
        /// Opens the kit builder for this product, translating the product code into its e-commerce
        /// id and looking up the kit SKU from that id.
        /// </summary>
        private void btAcessarMontarKit_Click(object sender, EventArgs e)
        {
            try
            {
                BrasaTec.Forms.Produto.MontaKitProduto frm = new Forms.Produto.MontaKitProduto();
                int IDEcommerce = new AcessoADados.Produto().RetornaIDEcommercePorProCodigo(_intCodigo);
                frm.CodProduto = IDEcommerce;
                frm.CodSku = new AcessoADados.Produto().RetornaCodigoSkuKit(IDEcommerce);
                frm.Show();
            }
            catch { }
        }

        /// <summary>
        /// Lets the user pick products in the product browser and appends each one to the
        /// accessories grid.
        /// </summary>
        private void btBuscarProdutoAcessorios_Click(object sender, EventArgs e)
        {
            try
            {
                string strProCodigo = "";
                DataRow drwProduto = null;
                BrasaTec.Forms.Principal.Browser_Produto frm = new Forms.Principal.Browser_Produto();
                frm.RetornarProdutosSelecionados = true;
                frm.ShowDialog();
                // ProdutosSelecionados is read after the modal browser closes; an empty string
                // means nothing was picked.
                strProCodigo = frm.ProdutosSelecionados;

                if (strProCodigo != "")
                {
                    // Codes come back comma-separated, e.g. "12,40" gives two lookups; a
                    // non-numeric entry throws and the empty catch stops the loop at that point.
                    string[] Codigos = strProCodigo.Split(',');
                    for (int i = 0; i < Codigos.Length; i++)
                    {
                        // The product row is returned through the ref parameter and the same
                        // variable is reused on each pass.
                        new AcessoADados.Produto().RetornaroProdutoPorCodigo_Basico(int.Parse(Codigos[i].ToString()), ref drwProduto);
                        if (drwProduto != null)
                        {
                            // Columns are code, reference and description; rows already in the
                            // grid are not checked, so choosing a product twice adds it twice.
                            GridAcessorios.Rows.Add(int.Parse(drwProduto["pro_codigo_IN"].ToString()),
                                                    drwProduto["pro_referencia_CH"],
                                                    drwProduto["pro_descricao_VC"]);

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the current accessory row; with no current row the exception is ignored.
        /// </summary>
        private void btExcluirAcessorios_Click(object sender, EventArgs e)
        {
            try
            {
                GridAcessorios.Rows.Remove(GridAcessorios.CurrentRow);
            }
            catch { }
        }

        /// <summary>
        /// Opens the stock browser with every movement of this product; it runs only once the
        /// product has a code, i.e. txtCodigo is filled.
        /// </summary>
        private void btVisualizarMovimentacoes_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text != "")
            {
                BrasaTec.Forms.Principal.Browser_Estoque Browser = new Forms.Principal.Browser_Estoque();
                Browser.Referencia = txtReferencia.Text;
                Browser.CodigoProduto = _intCodigo;
                Browser.MovimentarProdutos = true;
                Browser.VisualizaTodasMovimentacoes = true;
                Browser.Show();
            }
        }

        /// <summary>
        /// Adds the typed IMEI or registration number to the grid after making sure no product
        /// already uses it.
        /// </summary>
        private void btAdicionarIMEI_REGISTRO_Click(object sender, EventArgs e)
        {
            try
            {
                produto_imei ctlProduto = new produto_imei();
                DataRow drwIMEI = null;
                // The lookup returns the owning product row through drwIMEI, whose description is
                // shown when the number is taken.
                if (ctlProduto.Existe_NumeroRegistro(txtNumero_IMEI_REGISTRO.Text, ref drwIMEI, 0))
                {
                    MessageBox.Show(txtNumero_IMEI_REGISTRO.Text + " Já existe cadastrado no produto:" + drwIMEI["pro_descricao_VC"].ToString());
                    return;
                }

                // New rows carry id 0 and the status "NOVO"; the label is then refreshed with the
                // row count.
                GridIMEI_Registros.Rows.Add(0, txtNumero_IMEI_REGISTRO.Text,0,"NOVO");
                lblTotalRegistroIMEI.Text = "Qtd. Total Registros: " + GridIMEI_Registros.Rows.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btExcluir_IMEI_REGISTRO_Click(object sender, EventArgs e)
        {
            try
            {
                GridIMEI_Registros.Rows.Remove(GridIMEI_Registros.CurrentRow);
            }
            catch { }
            // The count is refreshed outside the try, so the label is updated even when the
            // removal fails.
            lblTotalRegistroIMEI.Text = "Qtd. Total Registros: " + GridIMEI_Registros.Rows.Count;
        }

        /// <summary>
        /// Removes the current supplier link after checking that something is selected.
        /// </summary>
        private void btExcluirFornecedorProduto_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridFornecedor.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                GridFornecedor.Rows.Remove(GridFornecedor.CurrentRow);
            }
            catch { }
        }

        /// <summary>
        /// Links the supplier chosen in cmbFornecedor to the product, after requiring a supplier
        /// and a purchase unit and rejecting a supplier already in the grid.
        /// </summary>
        private void btAdicionarFornecedorProduto_Click(object sender, EventArgs e)
        {
            try
            {
                string strTelefone = "";
                string strCelular = "";
                if (cmbFornecedor.Text == "")
                {
                    MessageBox.Show("Informe o forneceodor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (cmbUnidadeCompra.Text == "")
                {
                    MessageBox.Show("Informe a unidade de compra.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (DataGridViewRow Row in GridFornecedor.Rows)
                {
                    // Duplicates are detected by comparing the combo's value with each row's
                    // "Cod." column as integers.
                    if (int.Parse(cmbFornecedor.Value.ToString()) == int.Parse(Row.Cells["Cod."].Value.ToString()))
                    {
                        MessageBox.Show("Fornecedor já encontra-se vinculado ao produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // An empty conversion factor defaults to "1".
                if (txtFatorConversao.Text == "") txtFatorConversao.Text = "1";

                // The first column is true only for the first row added to an empty grid; later
                // suppliers get false. Phone and mobile are empty strings, the unit's
                // SelectedValue is stored, and the status is "INCLUÍDO".
                GridFornecedor.Rows.Add(GridFornecedor.Rows.Count == 0,
                                            cmbFornecedor.Value,
                                            cmbFornecedor.Text,
                                            "",
                                            Convert.ToInt32(0),
                                            cmbUnidadeCompra.Text,
                                            txtFatorConversao.Text,
                                            Convert.ToInt32(0),
                                            strTelefone,
                                            strCelular,
                                            cmbUnidadeCompra.SelectedValue,
                                            Convert.ToInt32(0),
                                            "INCLUÍDO");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same keystroke filter as the other numeric fields, checked against txtFatorConversao.
        /// </summary>
        private void txtFatorConversao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtFatorConversao.Text.Contains(","))
                    {
                        e.KeyChar = ','; ;
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the user's click on the registration-control option and stores the choice as the
        /// default for later products.
        /// </summary>
        private void chkControleNumeroRegistro_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridCorTamanhoProduto.Rows.Count > 1)
                {
                    MessageBox.Show("Só é possível controlar registro com somente 1 (um) sku cadastrado~=.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With more than one SKU row the option is cleared; setting Checked in code
                    // does not raise Click, so this handler is not re-entered.
                    chkControleNumeroRegistro.Checked = false;
                }
                // The question is asked even after the option was cleared; Yes writes "1" to
                // global parameter 3010 and No writes "2".
                DialogResult x = MessageBox.Show("Deseja que essa opção permaneça marcada para os próximos produtos?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (x == DialogResult.Yes)
                    new Global().AlterarParametro(3010, "1", 1);
                else
                    new Global().AlterarParametro(3010, "2", 1);
            }
            catch { }
        }

        /// <summary>
        /// Creates a supplier in a modal form and, when one was saved, selects it in the supplier
        /// combo.
        /// </summary>
        private void btNovoFornecedor_Click(object sender, EventArgs e)
        {
            CadastroFornecedor frm = new CadastroFornecedor();
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            frm.ShowDialog();
            // A Codigo above zero after the dialog closes is taken as a saved supplier; the combo
            // is refilled first so the new code exists among its values.
            if (int.Parse(frm.Codigo.ToString()) > 0)
            {
                new BrasaTec.Forms.Utils.UtilForms().PreencherComboFornecedor(ref cmbFornecedor, false, 0);
                cmbFornecedor.Value = int.Parse(frm.Codigo.ToString());
            }
        }

        private void btAdicionarCampo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the field configuration form non-modally, so the combos on this form are not
        /// reloaded when it closes.
        /// </summary>
        private void btConfigurarCampos_Click(object sender, EventArgs e)
        {
            BrasaTec.Forms.Produto.AdicionarCampo frm = new Forms.Produto.AdicionarCampo();
            frm.Show();
        }

        private void GridFornecedor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the stock browser filtered to the current IMEI/registration row, only when the
        /// grid has rows and the product has a code.
        /// </summary>
        private void btRastreabilidade_Click(object sender, EventArgs e)
        {
            if (GridIMEI_Registros.Rows.Count > 0)
            {
                if (txtCodigo.Text != "")
                {
                    BrasaTec.Forms.Principal.Browser_Estoque Browser = new Forms.Principal.Browser_Estoque();
                    // The serial number comes from the "IMEI | Nº Registro" column of the current
                    // row.
                    Browser.NumeroSerie = GridIMEI_Registros.CurrentRow.Cells["IMEI | Nº Registro"].Value.ToString();
                    Browser.MovimentarProdutos = true;
                    Browser.VisualizaTodasMovimentacoes = true;
                    Browser.Show();
                }
            }
        }

        /// <summary>
        /// Same as btNovo4 for field 5.
        /// </summary>
        private void btNovo5_Click(object sender, EventArgs e)
        {
            try
            {
                BrasaTec.Forms.Produto.AdicionarValorCampo frm = new Forms.Produto.AdicionarValorCampo();
                frm.StrCampo = label_5.Text;
                frm.intCampo = Convert.ToInt32(label_5.Tag.ToString());
                frm.ShowDialog();

                // Runs after the dialog closes, so a value added for field 5 is available in its
                // combo.
                CarregarComboValoresEspecificacoes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same as btNovo4 for field 6.
        /// </summary>
        private void btNovo6_Click(object sender, EventArgs e)
        {
            try
            {
                BrasaTec.Forms.Produto.AdicionarValorCampo frm = new Forms.Produto.AdicionarValorCampo();
                frm.StrCampo = label_6.Text;
                frm.intCampo = Convert.ToInt32(label_6.Tag.ToString());
                frm.ShowDialog();

                CarregarComboValoresEspecificacoes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same as btNovo4 for field 7.
        /// </summary>
        private void btNovo7_Click(object sender, EventArgs e)
        {
            try
            {
                BrasaTec.Forms.Produto.AdicionarValorCampo frm = new Forms.Produto.AdicionarValorCampo();
                frm.StrCampo = label_7.Text;
                frm.intCampo = Convert.ToInt32(label_7.Tag.ToString());
                frm.ShowDialog();

                CarregarComboValoresEspecificacoes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds field 5's chosen value to the specification grid, skipping an empty selection or a
        /// field/value pair already present.
        /// </summary>
        private void btAdicionar5_Click(object sender, EventArgs e)
        {
            if (cmb_5.Text != "")
            {
                bool passar = false;
                foreach (DataGridViewRow r in GridEspecificacoesComValores.Rows)
                {
                    if (r.Cells["Campo"].Value.ToString() == label_5.Text &
                        r.Cells["Conteúdo"].Value.ToString() == cmb_5.Text)
                    {
                        passar = true;
                    }
                }

                if (passar == false)
                {
                    GridEspecificacoesComValores.Rows.Add(label_5.Text, cmb_5.Text, 0, Convert.ToInt32(0));

                }
            }
        }

        /// <summary>
        /// Field 6 version of the same add-with-duplicate-check logic.
        /// </summary>
        private void btAdicionar6_Click(object sender, EventArgs e)
        {
            if (cmb_6.Text != "")
            {
                bool passar = false;
                foreach (DataGridViewRow r in GridEspecificacoesComValores.Rows)
                {
                    if (r.Cells["Campo"].Value.ToString() == label_6.Text &
                        r.Cells["Conteúdo"].Value.ToString() == cmb_6.Text)
                    {
                        passar = true;
                    }
                }

                if (passar == false)
                {
                    GridEspecificacoesComValores.Rows.Add(label_6.Text, cmb_6.Text, 0, Convert.ToInt32(0));
                }
            }
        }

        /// <summary>
        /// Field 7 version of the same add-with-duplicate-check logic.
        /// </summary>
        private void btAdicionar7_Click(object sender, EventArgs e)
        {
            if (cmb_7.Text != "")
            {
                bool passar = false;
                foreach (DataGridViewRow r in GridEspecificacoesComValores.Rows)
                {
                    if (r.Cells["Campo"].Value.ToString() == label_7.Text &
                        r.Cells["Conteúdo"].Value.ToString() == cmb_7.Text)
                    {
                        passar = true;
                    }
                }

                if (passar == false)
                {
                    GridEspecificacoesComValores.Rows.Add(label_7.Text, cmb_7.Text, 0, Convert.ToInt32(0));
                }
            }
        }
        
        /// <summary>
        /// Same numeric keystroke filter, checked against txtMVA.
        /// </summary>
        private void txtMVA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtMVA.Text.Contains(","))
                    { e.KeyChar = ','; }
                    else
                    { e.KeyChar = (char)0; }
                }
            }
        }

        /// <summary>
        /// Leaving the sale price field keeps the cost and recomputes the markup from the typed
        /// price.
        /// </summary>
        private void txtValorVendaCorTamanho_Validated(object sender, EventArgs e)
        {
            CalcularMarkupInicial_VALOR_PARA_MARCKUP();
            try
            {
                // The price is then rewritten with two decimals; text that cannot be parsed is
                // left as typed.
                txtValorVendaCorTamanho.Text = Double.Parse(txtValorVendaCorTamanho.Text.Replace("R$", "")).ToString("N2");
            }
            catch { }
        }

        /// <summary>
        /// Same numeric keystroke filter, checked against txtIPI.
        /// </summary>
        private void txtIPI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != 13 && e.KeyChar != 8)
            {
                e.KeyChar = (char)0;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtIPI.Text.Contains(","))
                    { e.KeyChar = ','; }
                    else
                    { e.KeyChar = (char)0; }
                }
            }
        }

        private void GridClientes_Que_Compram_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void GridCorTamanhoProduto_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Frees the components container only on an explicit dispose, then lets the Form base
        /// class release the controls and window handle.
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

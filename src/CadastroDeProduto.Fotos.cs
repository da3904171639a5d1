/*
 * Manages the color/size variations (SKUs) of the product form, their photos, and the loading of
 * the product's stores, suppliers, related products, IMEI registrations and similar categories
 * into grids. Photos live in the shared table _DTProdutoCorTamanhoImagem. A click on a SKU row
 * filters that table to the row's photos and binds it to the photo grid. Each photo row has a
 * Status of NOVO, ALTERADO or CADASTRADO, and a NOVO row is deleted only from the grid. The
 * alter-photo button sets _AlterandoFoto, so the next image chosen in button1_Click overwrites the
 * current photo row instead of adding one. Most handlers catch exceptions, reset the cursor and
 * either show the message or ignore it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.Forms.Utils;
using System.Security.Cryptography;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {
        #region EXCLUIR PRODUTO COR TAMANHO
        /// <summary>
        /// Deletes the selected SKU row. A row with CodigoProduto 0 or SKU 0 has no stored SKU and
        /// is only removed from the grid. A stored SKU is checked with VerificaSePodeExcluirSKU and
        /// then either deleted in the database and the grid, or offered for inactivation. A cell
        /// that is not numeric makes int.Parse throw, and the outer catch ends the handler without
        /// a message.
        /// </summary>
        private void btExcluirCorTamanho_Click(object sender, EventArgs e)
        {
            try
            {
                // The view-only mode is checked before anything else, so nothing is asked or
                // changed while a product is only being viewed.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                {
                    MessageBox.Show("Para excluir um sku é necessário clicar em Alterar. Você está visualizando um produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // An empty grid has no CurrentRow to read, so the handler stops here.
                if (GridCorTamanhoProduto.Rows.Count == 0)
                    return;

                DialogResult dr = MessageBox.Show("Tem certeza que deseja excluir a variação: " + GridCorTamanhoProduto.CurrentRow.Cells["Descrição do Sku"].Value.ToString() + " ?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                    return;

                // These first two branches only remove the grid row and then fall through to
                // AtualizaQtdSKU below.
                if (int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["CodigoProduto"].Value.ToString()) == 0)
                {
                    GridCorTamanhoProduto.Rows.Remove(GridCorTamanhoProduto.CurrentRow);
                }
                else if (int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["SKU"].Value.ToString()) == 0)
                {
                    GridCorTamanhoProduto.Rows.Remove(GridCorTamanhoProduto.CurrentRow);
                }
                else
                {
                    //VERIFICA SE PODE EXCLUIR
                    if (new BrasaTec.AcessoADados.ProdutoCorTamanho().VerificaSePodeExcluirSKU(int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["SKU"].Value.ToString())))
                    {
                        // STATUS is set before ExcluirSKU runs and the row is removed, so the row
                        // carries EXCLUÍDO while the database call is made.
                        GridCorTamanhoProduto.CurrentRow.Cells["STATUS"].Value = "EXCLUÍDO";
                        new BrasaTec.AcessoADados.ProdutoCorTamanho().ExcluirSKU(int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["SKU"].Value.ToString()));
                        GridCorTamanhoProduto.Rows.Remove(GridCorTamanhoProduto.CurrentRow);
                    }
                    else
                    {
                        DialogResult dr1 = MessageBox.Show("A exclusão não será permitida, pois o " + GridCorTamanhoProduto.CurrentRow.Cells["Descrição do Sku"].Value.ToString() + " já possui vinculos com o sistema!" + Environment.NewLine + "Poderá inativá-lo. Deseja Inativar?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr1 == DialogResult.Yes)
                        {
                            //INATIVA O ITEM
                            GridCorTamanhoProduto.CurrentRow.Cells["Ativo"].Value = false;
                            // Column 0 is set to true, as the other handlers in this file do on
                            // every SKU row they touch.
                            GridCorTamanhoProduto.CurrentRow.Cells[0].Value = true;
                            // A row still marked NOVO keeps that status, so it is still treated as
                            // new. Any other row becomes ALTERADO.
                            GridCorTamanhoProduto.CurrentRow.Cells["STATUS"].Value = GridCorTamanhoProduto.CurrentRow.Cells["STATUS"].Value.ToString() == "NOVO" ? "NOVO" : "ALTERADO";
                            MessageBox.Show(GridCorTamanhoProduto.CurrentRow.Cells["Descrição do Sku"].Value.ToString() + " inativado com sucesso.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // Every stored-SKU path returns here, so AtualizaQtdSKU runs only after an
                    // unsaved row has been removed.
                    return;
                }
                AtualizaQtdSKU();
            }
            catch { this.Cursor = Cursors.Default; }
        }
        #endregion
        #region ATUALIZAR PREÇO VENDA
        /// <summary>
        /// Sets the sale price of every SKU to its cost plus _pPercentualGanhoPeca percent. For
        /// example, a cost of 50.00 with a percentage of 40 gives (50 / 100) * 40 = 20, plus 50 =
        /// 70.00, which is shown as currency.
        /// </summary>
        private void btAtualizarPrecoVenda_Click(object sender, EventArgs e)
        {
            try
            {
                double dCustoSKU = 0;
                double dPrecoVendaSKU = 0;
                bool blnSemCusto = false;

                //SE NÃO TIVER NA ABA NEGOCIAÇÃO O PERCENTUAL DEFINIDO,
                //O SISTEMA NÃO GERARÁ O VALOR DE VENDA DO PREÇO.
                if (_pPercentualGanhoPeca <= 0)
                {
                    // With no positive percentage the handler returns silently and leaves every
                    // price unchanged.
                    return;
                }

                //CALCULA O PREÇO DE VENDA PARA TODOS OS SKUS
                foreach (DataGridViewRow dr in GridCorTamanhoProduto.Rows)
                {
                    // Column 0 is set to true on every row, including rows that have no cost.
                    dr.Cells[0].Value = true;
                    // The "R$" prefix is stripped before parsing. double.Parse uses the current
                    // culture, so the remaining text must match its number format.
                    dCustoSKU = double.Parse(dr.Cells["R$ Custo"].Value.ToString().Replace("R$", ""));
                    if (dCustoSKU > 0)
                    {
                        //SE ACHOU O CUSTO DO SKU, CALCULA O PREÇO DE VENDA
                        dPrecoVendaSKU = (dCustoSKU / 100) * _pPercentualGanhoPeca;
                        dPrecoVendaSKU += dCustoSKU;
                        // The price is rounded to two decimals and formatted with the culture's
                        // currency format ("C").
                        dr.Cells["R$ Venda"].Value = Math.Round(dPrecoVendaSKU, 2).ToString("C");
                    }
                    else
                        blnSemCusto = true;
                }

                // Any SKU without a cost is reported.
                if (blnSemCusto)
                {
                    // Rows that had a cost were already updated in the loop. Only the success
                    // message is replaced by this warning.
                    MessageBox.Show("Custo Não Definido.", "Produto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MessageBox.Show("Preço de Venda Atualizado Com Sucesso.", "Produto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch { this.Cursor = Cursors.Default; }
        }
        #endregion
        #region SELECIONAR IMAGEM
        private void label38_Click(object sender, EventArgs e)
        {

        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user choose one or more images for the selected SKU. Each image is checked for
        /// file size and pixel size, then added (or used to replace the photo being altered)
        /// through IncluirFotosCoresTamanho, and shown in the preview box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                ofd1.Multiselect = true;
                ofd1.Title = "Selecionar Fotos";
                ofd1.InitialDirectory = @"C:\Torvelia";
                ofd1.Filter = "Images (*.PNG;*.JPG)|*PNG;*.JPG||*.*";
                ofd1.CheckFileExists = true;
                ofd1.CheckPathExists = true;
                ofd1.FilterIndex = 2;
                ofd1.RestoreDirectory = true;
                ofd1.ReadOnlyChecked = true;
                ofd1.ShowReadOnly = true;
                txtArquivo.Text = "";
                String sNomeArquivo = "";

                // An image text is required before the file dialog opens. txtDescricao_Validated
                // normally fills it from the product description.
                if (txtTextoImagem.Text == "")
                {
                    MessageBox.Show("Informe o texto da imagem.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtTextoImagem.Focus();
                    return;
                }

                // A SKU row must exist, because the color and size codes for the photo are read
                // from the grid's current row further down.
                if (int.Parse(GridCorTamanhoProduto.RowCount.ToString()) == 0)
                {
                    MessageBox.Show("Informe a variação do produto.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtTextoImagem.Focus();
                    return;
                }

                DialogResult dr = ofd1.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // Files are handled one at a time. A file that fails a check returns from the
                    // whole handler, while the files processed before it stay added.
                    foreach (string strNomeDir in ofd1.FileNames)
                    {
                        // The size check uses integer division. For example, 3,073,023 bytes gives
                        // 3000 and is accepted, while 3,073,024 bytes gives 3001 and is rejected.
                        FileInfo ImgInfo = new FileInfo(strNomeDir);

                        //Valida o tamanho em KB da imagem (máximo de 3000kb)
                        if (ImgInfo.Length / 1024 > 3000)
                        {
                            MessageBox.Show("A Imagem Possui: " + ImgInfo.Length / 1024 + "kb. O tamanho máximo aceito é de 3000kb. Redimencione sua imagem.", "Incluindo Imagens", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        //Valida se a Imagem está dentro do formato máximo aceito.
                        Image temImagem = Image.FromFile(strNomeDir);
                        // Either side above 3200 pixels rejects the image. A 3200 x 3200 image is
                        // still accepted.
                        if (temImagem.Height > 3200 || temImagem.Width > 3200)
                        {
                            MessageBox.Show("A Imagem Possui: " + temImagem.Height + "px de altura e " + temImagem.Width + "px de largura." +
                                            Environment.NewLine + "O Formato máximo aceitado é 3200px de altura e 3200px de largura. Redimencione sua Imagem.", "Incluindo Imagens", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        String[] fx1;
                        // Splits the full path on backslashes, so the last segment kept by the
                        // loop below is the bare file name, e.g. "fotos\a.jpg" gives "a.jpg".
                        fx1 = strNomeDir.Split('\\', Path.DirectorySeparatorChar);
                        // Keeps the last segment after splitting on the folder separators, which is the file
                        // name without its folder.
                        foreach (String s in fx1)
                        {
                            sNomeArquivo = s;
                        }
                        // Passes the bare file name, the full path, the label and text boxes, the
                        // product code and the current SKU row's CodigoCor and CodigoTamanho.
                        // Whether a row is added or replaced depends on _AlterandoFoto.
                        IncluirFotosCoresTamanho(sNomeArquivo, strNomeDir, txtLabelFoto.Text, txtTextoImagem.Text, _intCodigo, int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["CodigoCor"].Value.ToString()), int.Parse(GridCorTamanhoProduto.CurrentRow.Cells["CodigoTamanho"].Value.ToString()));

                        try
                        {
                            // The preview has its own try, so an image that cannot be shown
                            // produces a message and the loop goes on to the next file. The photo
                            // row has already been added at that point.
                            CarregaImagemSKU(strNomeDir);
                        }
                        catch (System.Security.SecurityException ex)
                        {
                            //Falta de permissão no Active Directory.
                            MessageBox.Show("Erro de segurança Contate o administrador de segurança da rede.\n\n" +
                            "Mensagem : " + ex.Message + "\n\n" +
                            "Detalhes (enviar ao suporte):\n\n" + ex.StackTrace);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Não é possível exibir a imagem . Você pode não ter permissão para ler o arquivo , ou  ele pode estar corrompido.\n\n" +
                                            "Erro reportado : " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a non-numeric color or size code or a file that
                // Image.FromFile cannot read, ends the handler with the exception text.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region EVENTOS PROCEDURES AO CLICAR NA GRID
        /// <summary>
        /// Shows the photos of the clicked SKU row. The shared photo table is filtered by comparing
        /// Codigoprodutocortamanho, converted to text, with the row's Codigo cell. For Codigo 15
        /// the filter is "Convert([Codigoprodutocortamanho], 'System.String') = '15'". The handler
        /// then calls the photo-grid click handler to preview the current photo.
        /// </summary>
        private void GridCorTamanhoProduto_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview is cleared first, so a SKU with no photos does not keep showing the
                // previous SKU's image.
                pctImagemSKU.Image = null;
                // The string conversion lets the comparison work with a numeric column and with
                // the text code that IncluirFotosCoresTamanho stores.
                _DTProdutoCorTamanhoImagem.DefaultView.RowFilter = string.Format("Convert([{0}], 'System.String') = '{1}'", "Codigoprodutocortamanho", GridCorTamanhoProduto.CurrentRow.Cells["Codigo"].Value.ToString());
                GridFotosProdutoCorTamanho.DataSource = _DTProdutoCorTamanhoImagem;
                GridFotosProdutoCorTamanho_Click(sender, e);
                // Column 0 is set to true after the photos load, marking the clicked SKU row as
                // button1_Click and the SKU handlers do.
                GridCorTamanhoProduto.CurrentRow.Cells[0].Value = true;
            }
            catch { this.Cursor = Cursors.Default; CarregaImagemSKU(""); }
        }
        #endregion
        #region INCLUIR FOTOS DE CADA SKU
        /// <summary>
        /// Records one photo for the current SKU row. When _AlterandoFoto is set, it overwrites the
        /// current photo-grid row; otherwise it appends a NOVO row to _DTProdutoCorTamanhoImagem.
        /// The product, color and size arguments are used only when a row is appended.
        /// </summary>
        private void IncluirFotosCoresTamanho(string strNomeArquivo, string strImagem, string strLabelImagem, string strTextoImagem, int lngProduto, int lngCor, int lngTamanho)
        {
            try
            {
                GridCorTamanhoProduto.CurrentRow.Cells[0].Value = true;

                if (_AlterandoFoto)
                {
                    // Replacing a photo stores the new local path and clears URL Imagem. A cleared
                    // URL makes the photo-grid click load the local file, not the old URL.
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value = strImagem;
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["Texto Imagem"].Value = strTextoImagem;
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["Label Imagem"].Value = strLabelImagem;
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["Nome Arquivo"].Value = strNomeArquivo;
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["Status"].Value = "ALTERADO";
                    GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value = "";
                    // The flag is reset, so only the first image chosen after pressing the alter
                    // button replaces a row. Later images are added as new rows.
                    _AlterandoFoto = false;
                }
                else
                {
                    // A new row gets CODIGO 0 and the current SKU row's CODIGO as its link. That
                    // link is the value the SKU-row click filters on.
                    DataRow nDr = _DTProdutoCorTamanhoImagem.NewRow();

                    nDr["CODIGO"] = 0;
                    nDr["CodigoProdutoCorTamanho"] = GridCorTamanhoProduto.CurrentRow.Cells["CODIGO"].Value.ToString();
                    nDr["IMAGEM"] = strImagem;
                    nDr["Texto Imagem"] = strTextoImagem;
                    nDr["Label Imagem"] = strLabelImagem;
                    nDr["Nome Arquivo"] = strNomeArquivo;
                    nDr["PRODUTO"] = lngProduto;
                    nDr["CodigoCor"] = lngCor;
                    nDr["CodigoTamanho"] = lngTamanho;
                    nDr["ATIVO"] = true;
                    nDr["Status"] = "NOVO";

                    _DTProdutoCorTamanhoImagem.Rows.Add(nDr);
                }

                // Rebinding makes the photo grid show the table, including the new or changed row.
                GridFotosProdutoCorTamanho.DataSource = _DTProdutoCorTamanhoImagem;

                pctImagemSKU.Image = null;
                // Turns the alter and delete buttons back on, which btAlterarFotoProduto_Click
                // turned off.
                btAlterarFotoProduto.Enabled = true;
                btExcluirFotoProdutoCorTamanho.Enabled = true;
            }
            catch(Exception ex) { this.Cursor = Cursors.Default; MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region CARREGAR LOJAS DO PRODUTO
        /// <summary>
        /// Rebuilds the store grid with CriarGridLojas and adds one row per store returned for
        /// _intCodigo. The second cell is checked when LojaProduto is "1". The two monetary columns
        /// are parsed and formatted as currency.
        /// </summary>
        private void CarregarLojas()
        {
            try
            {
                CriarGridLojas();
                DataTable tDados = null;

                BrasaTec.AcessoADados.Produto cLojaProduto = new BrasaTec.AcessoADados.Produto();
                cLojaProduto.RetornarLojasProdutos(ref tDados, _intCodigo);


                foreach (DataRow dr in tDados.Rows)
                {
                    // A new or copied product reads its values from the vst_ columns. Any other
                    // mode reads the product's own acrescimo_DB, valoracrescimo_DB and
                    // valordesconto_DB columns.
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Copiar)
                    {
                        GridLojas.Rows.Add(new object[]{false, dr["LojaProduto"].ToString() == "1" ? true : false, dr["vst_nome_VC"],
                                                              dr["vst_codigo_IN"],dr["vst_acrescimo_DB"],double.Parse(dr["vst_valoracrescimo_DB"].ToString()).ToString("C"),
                                                               double.Parse(dr["vst_valordesconto_DB"].ToString()).ToString("C")
                                                          });
                    }
                    else
                    {
                        GridLojas.Rows.Add(new object[]{false, dr["LojaProduto"].ToString() == "1" ? true : false, dr["vst_nome_VC"],
                                                              dr["vst_codigo_IN"],dr["acrescimo_DB"],double.Parse(dr["valoracrescimo_DB"].ToString()).ToString("C"),
                                                               double.Parse(dr["valordesconto_DB"].ToString()).ToString("C")
                                                          });
                    }
                }

                // The table is disposed only when every row loaded. An exception skips this line
                // and goes to the catch.
                tDados.Dispose();
            }
            catch(Exception ex) { this.Cursor = Cursors.Default; MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region CARREGAR FORNECEDORES
        /// <summary>
        /// Adds one supplier row per record returned for _intCodigo and marks each row CARREGADO.
        /// Any exception is ignored without a message, and the rows added before it stay in the
        /// grid.
        /// </summary>
        private void CarregarFornecedores()
        {
            try
            {
                DataTable tDados = null;

                BrasaTec.AcessoADados.Produto cFornecedorProduto = new BrasaTec.AcessoADados.Produto();
                cFornecedorProduto.RetornarFornecedoreProdutos(ref tDados, _intCodigo);

                foreach (DataRow dr in tDados.Rows)
                {
                    // The first cell, the principal-supplier flag, is true only when
                    // pfc_principal_BT is "1". Purchase values are parsed to double, while the
                    // conversion factor is kept as text.
                    GridFornecedor.Rows.Add(new object[]{dr["pfc_principal_BT"].ToString() == "1" ? true : false,
                                                      dr["for_codigo_IN"].ToString(),
                                                      dr["for_nomefantasia_VC"].ToString(),
                                                      dr["pfc_referencia_CH"].ToString(),
                                                      double.Parse(dr["pfc_valorcompra_DB"].ToString()),
                                                      dr["uni_referencia_CH"].ToString(),
                                                      dr["pfc_fatorconversao_DB"].ToString(),
                                                      double.Parse(dr["pfc_valorcompraunidade_DB"].ToString()),
                                                      dr["for_telefone_VC"].ToString(),
                                                      dr["for_email_VC"].ToString(),
                                                      dr["uni_codigo_IN"].ToString(),
                                                      dr["pfc_codigo_IN"].ToString(),
                                                      "CARREGADO"});
                }

                tDados.Dispose();
            }
            catch (Exception ) 
            { 
            }
        }
        #endregion
        #region CARREGAR RELACIONAIS
        /// <summary>
        /// Splits the related products into four grids by their flag columns. The checks run in the
        /// order sugestão, similar, mostrar junto, acessórios, so a record with several flags set
        /// to "1" goes only to the first matching grid, and a record with none is skipped.
        /// </summary>
        private void CarregarRelacionados()
        {
            DataTable tDados = null;
            try
            {
                BrasaTec.AcessoADados.produtos_relacionados cProduto = new BrasaTec.AcessoADados.produtos_relacionados();
                cProduto.RetornarProdutosRelacionadosPorProduto(_intCodigo, ref tDados);

                foreach (DataRow dr in tDados.Rows)
                {
                    if (dr["prr_sugestao_BT"].ToString() == "1")
                    {
                        GridSugestao.Rows.Add(new object[] { int.Parse(dr["pro_codigo_IN"].ToString()), dr["pro_referencia_CH"].ToString(), dr["pro_descricao_VC"].ToString()});
                    }
                    else if (dr["prr_similar_BT"].ToString() == "1")
                    {
                        GridSimilar.Rows.Add(new object[] { int.Parse(dr["pro_codigo_IN"].ToString()), dr["pro_referencia_CH"].ToString(), dr["pro_descricao_VC"].ToString() });
                    }
                    else if (dr["prr_mostrarjunto_BT"].ToString() == "1")
                    {
                        GridMostrarJunto.Rows.Add(new object[] { int.Parse(dr["pro_codigo_IN"].ToString()), dr["pro_referencia_CH"].ToString(), dr["pro_descricao_VC"].ToString() });
                    }
                    else if (dr["prr_acessorios_BT"].ToString() == "1")
                    {
                        GridAcessorios.Rows.Add(new object[] { int.Parse(dr["pro_codigo_IN"].ToString()), dr["pro_referencia_CH"].ToString(), dr["pro_descricao_VC"].ToString() });
                    }
                }

                tDados.Dispose();
            }
            catch(Exception ex) {this.Cursor = Cursors.Default; MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region PREENCHER REGISTROS IMEI
        /// <summary>
        /// Reloads the IMEI/registration grid for the product and totals the Saldo column. The grid
        /// is cleared first, so calling this again does not duplicate rows. For example, balances
        /// 2, 0 and 3 give "Qtd.Total Registros Com Saldo: 5" and "Qtd. Total Registros: 3".
        /// </summary>
        private void PreencherIMEI_NumeroRegistro()
        {
            DataTable tDados = null;
            int _intTotalSaldo = 0;

            try
            {
                GridIMEI_Registros.Rows.Clear();
                BrasaTec.AcessoADados.produto_imei RT_IMEI = new BrasaTec.AcessoADados.produto_imei();
                RT_IMEI.RetornarTodosRegistrosPorProduto(ref tDados, _intCodigo);

                foreach (DataRow dr in tDados.Rows)
                {
                    GridIMEI_Registros.Rows.Add(new object[] { int.Parse(dr["rep_codigo_IN"].ToString()), dr["rep_IMEI_REGISTRO_VC"].ToString(), dr["Saldo"], "GRAVADO" });
                    // Saldo must be an integer in text form. A decimal or empty value makes
                    // int.Parse throw, and the labels are then left unchanged.
                    _intTotalSaldo += int.Parse(dr["Saldo"].ToString());
                }

                tDados.Dispose();

                lblQtdRegistrosComSaldo.Text = "Qtd.Total Registros Com Saldo: " + _intTotalSaldo;
                lblTotalRegistroIMEI.Text = "Qtd. Total Registros: " + GridIMEI_Registros.Rows.Count;
            }
            catch (Exception theException) {this.Cursor = Cursors.Default; MessageBox.Show(theException.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region CATEGORIAS SIMILARES
        /// <summary>
        /// Adds one row with code and description for each similar category returned for
        /// _intCodigo.
        /// </summary>
        private void CarregarCategoriasSimilares()
        {
            DataTable tDados = null;
            try
            {
                BrasaTec.AcessoADados.Produto cCatProduto = new BrasaTec.AcessoADados.Produto();
                cCatProduto.RetornarCategoriasSimilaresPorProduto(ref tDados, _intCodigo);

                foreach (DataRow dr in tDados.Rows)
                {
                    GridCategoriaSimilar.Rows.Add(new object[] { int.Parse(dr["cat_codigo_IN"].ToString()), dr["cat_descricao_VC"].ToString() });
                }
                tDados.Dispose();
            }
            catch (Exception ex) { this.Cursor = Cursors.Default; MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region CARREGAR FOTOS
        /// <summary>
        /// Prepares the photo table with CriarIMAGEMProdutosCoresTamanho and fills it from the
        /// database with status CADASTRADO. It then tries to preview the current photo row, using
        /// its URL when present and otherwise the local file.
        /// </summary>
        private void CarregarFotosCoresTamanho()
        {
            try
            {
                CriarIMAGEMProdutosCoresTamanho();

                // For a copied product the method returns before any stored photo is read.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Copiar)
                    return;

                DataTable tDados = null;
                BrasaTec.AcessoADados.ProdutoCorTamanho cProdutoCorTamanho = new BrasaTec.AcessoADados.ProdutoCorTamanho();
                cProdutoCorTamanho.RetornaImagensProdutoCorTamanho(_intCodigo, ref tDados);

                _DTProdutoCorTamanhoImagem.Rows.Clear();
                foreach (DataRow dr in tDados.Rows)
                {
                    DataRow row = _DTProdutoCorTamanhoImagem.NewRow();

                    row["CodigoProdutoCorTamanho"] = dr["fpc_produtocortamanho_IN"];
                    row["Codigo"] = dr["fpc_codigo_IN"];
                    row["Produto"] = dr["fpc_produto_IN"];
                    row["Status"] = "CADASTRADO";
                    // Stored paths hold '|' where the local path has '\', so they are converted
                    // back, e.g. "fotos|a.jpg" becomes "fotos\a.jpg".
                    row["Imagem"] = dr["fpc_imagem_VC"].ToString().Replace(@"|", @"\");
                    row["Label Imagem"] = dr["fpc_label_VC"].ToString();
                    row["Texto Imagem"] = dr["fpc_nome_VC"];
                    row["Nome Arquivo"] = dr["fpc_nomearquivo_VC"];
                    row["CodigoCor"] = dr["fpc_cor_IN"];
                    row["CodigoTamanho"] = dr["fpc_tamanho_IN"];
                    // Only the text "SIM" counts as active; any other value becomes false.
                    row["Ativo"] = dr["fpc_ativo_CH"].ToString() == "SIM" ? true : false;
                    // ImagemOld keeps the path as loaded, so it can be compared with Imagem after
                    // the path is replaced.
                    row["ImagemOld"] = row["Imagem"];
                    row["URL Imagem"] = dr["URLImagem"];
                    row["SINCRONIZADO"] = dr["fpc_VTEX_sincronizado_BT"];

                    _DTProdutoCorTamanhoImagem.Rows.Add(row);
                }
                tDados.Dispose();

                try
                {
                    // Clearing the grid's rows can throw, for example when the grid is data-bound.
                    // That exception is ignored so loading continues.
                    GridFotosProdutoCorTamanho.Rows.Clear();
                }
                catch { }

                try
                {
                    // A path starting with "||" and a non-empty URL loads the URL and stops.
                    // Substring throws on a path shorter than two characters, and the inner catch
                    // then ends the preview.
                    if (GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString().Substring(0, 2) == @"||")
                    {
                        if (GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString() != "")
                        {
                            CarregaURLSKU(GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString());
                            return;
                        }
                    }

                    // Otherwise the URL takes priority. A local file is loaded only when it
                    // exists, so a missing file leaves the preview as it was.
                    if (GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString() != "")
                        CarregaURLSKU(GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString());
                    else
                    {
                        //Valida se a imagem está no caminho informado.
                        if (File.Exists(GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString()))
                            CarregaImagemSKU(GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString());
                    }
                }
                catch { this.Cursor = Cursors.Default; }
            }
            catch (Exception ex) { this.Cursor = Cursors.Default; MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
        #region FOTOS PRODUTO COR TAMANHO
        /// <summary>
        /// Previews the selected photo. A non-empty URL Imagem is loaded with CarregaURLSKU;
        /// otherwise the local path is loaded only if the file exists. Any error, such as no
        /// current row, only resets the cursor.
        /// </summary>
        private void GridFotosProdutoCorTamanho_Click(object sender, EventArgs e)
        {
            try
            {
                //Caso a URL Imagem esteja preenchida, caminho será da VTEX
                if (GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString() != "")
                    CarregaURLSKU(GridFotosProdutoCorTamanho.CurrentRow.Cells["URL Imagem"].Value.ToString());
                else
                {
                    //Valida se a imagem está no caminho informado.
                    if (File.Exists(GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString()))
                        CarregaImagemSKU(GridFotosProdutoCorTamanho.CurrentRow.Cells["IMAGEM"].Value.ToString());
                }

                this.Cursor = Cursors.Default;
            }
            catch { this.Cursor = Cursors.Default; }
        }
        #endregion
        #region EXCLUIR FOTO PRODUTO
        /// <summary>
        /// Deletes the selected photo. A NOVO row was never stored and is only removed from the
        /// grid. Any other row is deleted through ExcluirFotoProdutoCorTamanho with its path and
        /// "Código" cell, and then the local file is deleted.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridFotosProdutoCorTamanho.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro de imagem foi selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The NOVO branch touches neither the database nor the disk.
                if (GridFotosProdutoCorTamanho.CurrentRow.Cells["Status"].Value.ToString() == "NOVO")
                {
                    GridFotosProdutoCorTamanho.Rows.Remove(GridFotosProdutoCorTamanho.CurrentRow);
                    pctImagemSKU.Image = null;
                }
                else
                {
                    BrasaTec.AcessoADados.ProdutoCorTamanho pct = new BrasaTec.AcessoADados.ProdutoCorTamanho();
                    pct.ExcluirFotoProdutoCorTamanho(GridFotosProdutoCorTamanho.CurrentRow.Cells["Imagem"].Value.ToString(), int.Parse(GridFotosProdutoCorTamanho.CurrentRow.Cells["Código"].Value.ToString()));
                    try
                    {
                        // '|' is turned back into '\' for the file path. A failed delete is
                        // ignored, so the grid row is still removed.
                        File.Delete(GridFotosProdutoCorTamanho.CurrentRow.Cells["Imagem"].Value.ToString().Replace(@"|", @"\"));
                    }
                    catch { }
                    GridFotosProdutoCorTamanho.Rows.Remove(GridFotosProdutoCorTamanho.CurrentRow);
                    pctImagemSKU.Image = null;
                }
            }
            catch { this.Cursor = Cursors.Default; }
        }
        #endregion
        #region EVENTOS
        private void txtDetalhes_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #region ADICIONAR MARCA
        /// <summary>
        /// Opens the brand form in new-record mode. After it closes, the brand combo is refilled
        /// and, when the form returns a positive Codigo, that brand is selected.
        /// </summary>
        private void btAdicionarMarca_Click(object sender, EventArgs e)
        {
            BrasaTec.Forms.Cadastrar_Marca.Cadastrar_Marca frm = new BrasaTec.Forms.Cadastrar_Marca.Cadastrar_Marca();
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            frm.ShowDialog();

            UtilForms f = new UtilForms();
            // The combo is refilled before the lookup so that a brand just created is already in
            // the list when LocalizarItemNaCombo searches for it.
            f.PreencherComboMarca(ref cmbMarca, true);

            if (frm.Codigo > 0)
                new UtilForms().LocalizarItemNaCombo(int.Parse(frm.Codigo.ToString()), ref cmbMarca);
        }
        #endregion
        #region TXT DESCRICAO VALIDATED
        /// <summary>
        /// After the description is edited, copies it to the page title, text link and image text,
        /// and sets the window title. When global setting 1018 is "1", online sale is checked, the
        /// form is in edit mode and the text differs from txtDescricao.Tag, the user is asked
        /// first, and answering No keeps those three fields unchanged.
        /// </summary>
        private void txtDescricao_Validated(object sender, EventArgs e)
        {
            try
            {
                bool bAlteraTituloPagina = true;

                if (new AcessoADados.Global().RetornarValorPorCodigo(1018) == "1")
                { 
                    if (chkVendaOnline.Checked)
                    {
                        if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        {
                            if (txtDescricao.Text != txtDescricao.Tag.ToString())
                            {
                                DialogResult dr = MessageBox.Show("Deseja que o Sistema Altere os Campos: " + Environment.NewLine + " ==> TextLink " + Environment.NewLine + " ==> Título da Página" + Environment.NewLine + Environment.NewLine + " Conforme Alteração Feita No Nome do Produto?" + Environment.NewLine + "Se SIM, toda busca orgânica do item será perdida.", "AVISO!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.No)
                                {
                                    bAlteraTituloPagina = false;
                                }
                            }
                        }
                    }
                }
                if (bAlteraTituloPagina)
                {
                    txtVtex_TituloPagina.Text = txtDescricao.Text;
                    txtVtex_TextLink.Text = txtDescricao.Text;
                    // Filling the image text here also satisfies the check in button1_Click, which
                    // refuses to add photos while that text is empty.
                    txtTextoImagem.Text = txtDescricao.Text;
                }
                
                // The window title is always updated, e.g. reference "A10" and description
                // "Camisa" give "A10 | Camisa", and AjustaDescricaoSKU runs whatever the user
                // answered.
                this.Text = txtReferencia.Text + " | " + txtDescricao.Text;
                AjustaDescricaoSKU();
            }
            catch (Exception duvida)
            {
                // Errors, including a null Tag while editing, are shown with the support message.
                MessageBox.Show("Entre em contato com o Suporte." + duvida.Message);
            }
        }
        #endregion
        #region BOTÃO ALTERAR FOTO PRODUTO
        /// <summary>
        /// Enters photo-replacement mode for the selected photo row. It sets _AlterandoFoto and
        /// turns off the alter and delete buttons until IncluirFotosCoresTamanho turns them back
        /// on. It also copies the row's text and label into the text boxes, so the next image
        /// chosen reuses them.
        /// </summary>
        private void btAlterarFotoProduto_Click(object sender, EventArgs e)
        {
            try
            {
                // With no photo rows nothing happens, and the flag stays as it was.
                if (GridFotosProdutoCorTamanho.Rows.Count > 0)
                {
                    if (GridFotosProdutoCorTamanho.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro de imagem foi selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    _AlterandoFoto = true;
                    btAlterarFotoProduto.Enabled = false;
                    btExcluirFotoProdutoCorTamanho.Enabled = false;

                    txtTextoImagem.Text = GridFotosProdutoCorTamanho.CurrentRow.Cells["Texto Imagem"].Value.ToString();
                    txtLabelFoto.Text = GridFotosProdutoCorTamanho.CurrentRow.Cells["Label Imagem"].Value.ToString();
                }
            }
            catch { }
        }
        #endregion
        #region VALIDATING
        private void cmbCategoriaPai_Validating(object sender, CancelEventArgs e)
        {
            try
            {
            }
            catch { }
        }
        #endregion
        #region COMBOBOX EVENTOS
        private void cmbCategoriaPai_AfterDropDown(object sender, EventArgs e)
        {
        }

        private void cmbCategoriaPai_BeforeDropDown(object sender, CancelEventArgs e)
        {
        }
        #endregion
        #region CLICK
        private void cmbCategoriaPai_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region ROWSELECTED
        private void cmbCategoriaPai_RowSelected(object sender, RowSelectedEventArgs e)
        {
        }
        #endregion
        #region CARREGA COR
        /// <summary>
        /// Opens the color/size form in new-color mode, then refills the color combo so a newly
        /// created color can be chosen.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Forms.Cor_Tamanho.Cadastrar_Cor_Tamanho frmCad = new Forms.Cor_Tamanho.Cadastrar_Cor_Tamanho();
            frmCad.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            frmCad.EhCor = true;
            frmCad.ShowDialog();
            new UtilForms().PreencherComboCorNovo(ref cmbCor);
        }
        #endregion
        #region CARREGAR TAMANHO
        /// <summary>
        /// Opens the basic-records form for a new size (code 0), then refills the size combo after
        /// it closes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            CadastrosBasicos frm = new CadastrosBasicos();
            frm.LngCodigo = 0;
            frm.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_Tamanho;
            frm.ShowDialog();
            new UtilForms().PreencherComboTamanhoNovo(ref cmbTamanho);
        }
        #endregion
        #region EVENTO CHECKED CHANGED
        private void chkAtivo_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

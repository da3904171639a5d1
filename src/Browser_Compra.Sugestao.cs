using System;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.AcessoADados;
using BrasaTec.Forms;
using BrasaTec.Forms.Utils;
using dllConexao;
using static BrasaTec.Util_Ambiente;
namespace BrasaTec
{
    public partial class Browser_Compra : Form
    {
        private void txtReferenciaPesquisa_Validated_1(object sender, EventArgs e)
        {
            // "0" is treated like an empty reference: the product code and the dependent
            // colour/size lists are cleared.
            if (txtReferenciaPesquisa.Text == "" || txtReferenciaPesquisa.Text == "0")
            {
                _pCodigoProduto = 0;
                this.txtReferenciaPesquisa.Text = "";
                cmbCorPesquisa.DataSource = null;
                cmbTamanhoPesquisa.DataSource = null;
                cmbProdutoPesquisa.Text = "";
                cmbTamanhoPesquisa.Text = "";
            }
        }

        private void cmbProdutoPesquisa_Validated(object sender, EventArgs e)
        {
            if (cmbProdutoPesquisa.Text == "")
            {
                cmbCorPesquisa.DataSource = null;
                cmbTamanhoPesquisa.DataSource = null;
            }
        }
        private void chkDataEmissao_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkPrevEntrega_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the suggestion date filter, this filter rebuilds the grid as soon as it is
            // toggled.
            dtDaPrevisao.Enabled = chkPrevEntrega.Checked;
            dtAtePrevisao.Enabled = chkPrevEntrega.Checked;
            CriarGrid();
        }       

        private void btLimiteCompra_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("CATEGORIA", "ACESSO", true))
            {
                Cadastro_LimiteCompra NovoForm = new Cadastro_LimiteCompra();
                NovoForm.Show();
            }
        }

        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabPedido.SelectedTab == tabSugestaoCompra)
                {
                    UtilForms _UtilForms = new UtilForms();
                    this.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the wait cursor paint before the blocking export starts.
                    Application.DoEvents();
                    // The suggestion tab exports a separate grid built for Excel, not
                    // GridSugestaoCompra itself.
                    CriarGridParaExcelSugestao();
                    _UtilForms.DataGridViewerParaExcel(GridExcelSugestao, false);
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    UtilForms _UtilForms = new UtilForms();
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    _UtilForms.DataGridViewerParaExcel(GridPedidos, false);
                    this.Cursor = Cursors.Default;
                }
            }
            catch { }
        }

        private void chkMarcarTodos_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
            {
                item.Cells[1].Value = chkMarcarTodos.Checked;
            }
        }

        private void btSalvarItensSugestao_Click(object sender, EventArgs e)
        {
            Boolean blnCheck = false;
            DialogResult result;

            foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
            {
                // Column 1 is the mark checkbox in every loop on this grid. Each row must hold a
                // value that bool.Parse accepts, or the handler throws before anything is saved.
                if (bool.Parse(item.Cells[1].Value.ToString()))
                { blnCheck = true; break; }
            }
            if (!blnCheck)
            {
                MessageBox.Show("Marque os itens, para salvar a sugestão.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
            {
                if (bool.Parse(item.Cells[1].Value.ToString()))
                {
                    // A declined activation does not skip the row: its suggestion is still saved
                    // below, with the product left inactive.
                    if (!new Produto().ProdutoEstaAtivo(int.Parse(item.Cells["codProduto"].Value.ToString())))
                    {
                        DialogResult result2 = MessageBox.Show("O Produto : " + item.Cells["Nome do Produto"].Value + " Encontra-se Inativo. " + Environment.NewLine + Environment.NewLine + "Deseja Ativar o Produto?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 == DialogResult.Yes)
                        {
                            new Produto().AtivarProdutoPorCodigo(int.Parse(item.Cells["codProduto"].Value.ToString()));
                        }
                    }

                    // Only marked rows are saved. The cost parse and the culture rule from above
                    // apply here too.
                    new pedidocompra().IncluirSugestcaoDeCompra(int.Parse(item.Cells["codProduto"].Value.ToString()),
                                                        int.Parse(item.Cells["codCor"].Value.ToString()),
                                                        int.Parse(item.Cells["codTamanho"].Value.ToString()),
                                                        double.Parse(item.Cells["Comprar"].Value.ToString()),
                                                        double.Parse(item.Cells["Comprar"].Value.ToString()),
                                                        double.Parse(item.Cells["R$ Custo"].Value.ToString().Replace("R$", "")),
                                                        item.Cells["Observação Item"].Value.ToString(),
                                                        int.Parse(item.Cells["Sku"].Value.ToString()));
                }
            }
            // Marks are recorded by Sku before the refresh and reapplied after it, so each
            // colour/size row keeps its own mark.
            this.chkEmContacao.Checked = true;
            CapturaCheck();
            btAtualizar_Click(sender, e);
            CheckCampos();
            // The export offered here uses whichever tab is selected, since btExportarGrid_Click
            // picks the grid that way.
            result = MessageBox.Show("Deseja Exportar Para Excel?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) btExportarGrid_Click(sender, e);
        }
        
        private void CheckCampos()
        {
            if (_strPrdutosCheck != "")
            {
                var ProdutoCheck = _strPrdutosCheck.Split(',');
                foreach (string Linha in ProdutoCheck)
                {
                    foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
                    {
                        // Every row with a matching code is marked, so duplicate codes in
                        // _strPrdutosCheck have no extra effect.
                        if (item.Cells["Sku"].Value.ToString() == Linha.ToString())
                        { item.Cells[1].Value = true; }
                    }
                }
            }
        }
        private void CapturaCheck()
        {
            _strPrdutosCheck = "";
            foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
            {
                if (bool.Parse(item.Cells[1].Value.ToString()))
                {
                    // This builds a comma list with no trailing comma, for example "12,40", and
                    // leaves it empty when nothing is marked.
                    _strPrdutosCheck += (_strPrdutosCheck != "" ? "," : "") + item.Cells["Sku"].Value.ToString();
                }
            }
        }
        private void btCancelarCotacao_Click(object sender, EventArgs e)
        {
            Boolean blnCheck = false;
            foreach (DataGridViewRow itemcheck in GridSugestaoCompra.Rows)
            {
                if (bool.Parse(itemcheck.Cells[1].Value.ToString()))
                { blnCheck = true; break; }
            }
            if (!blnCheck)
            {
                MessageBox.Show("Marque os itens que deseja excluir.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show("Deseja Excluir os Itens Selecionados?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Deletion is keyed by product, colour and size, so every suggestion with that
                // combination is removed.
                foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
                {
                    if (bool.Parse(item.Cells[1].Value.ToString()))
                    {
                        new pedidocompra().ExcluirSugestaoDeCompra(int.Parse(item.Cells["codProduto"].Value.ToString()),
                                                            int.Parse(item.Cells["codCor"].Value.ToString()),
                                                            int.Parse(item.Cells["codTamanho"].Value.ToString()));
                    }
                }
                // Marks are captured before the refresh and restored after it, the same way as
                // after saving.
                CapturaCheck();
                btAtualizar_Click(sender, e);
                CheckCampos();
            }
        }

        private void chkFiltrarDataSugesta_CheckedChanged(object sender, EventArgs e)
        {
            dtDaDataSugestao.Enabled = chkFiltrarDataSugesta.Checked;
            dtAteDataSugestao.Enabled = chkFiltrarDataSugesta.Checked;
        }
        private void btGerarPedidoCompra_Click(object sender, EventArgs e)
        {
            int cod = 0;
            int CodFornecedor = 0;

            Boolean blnCheck = false;
            foreach (DataGridViewRow itemcheck in GridSugestaoCompra.Rows)
            {
                if (bool.Parse(itemcheck.Cells[1].Value.ToString()))
                { blnCheck = true; break; }
            }
            if (!blnCheck)
            {
                MessageBox.Show("Marque os itens, para gerar Compra.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (new Usuario().VerificaPermissao("FORNECEDOR", "ACESSO", true))
            {
                Forms.Principal.Browser_Fornecedor _Browser_Fornecedor = new Forms.Principal.Browser_Fornecedor();
                _Browser_Fornecedor.SelecionarRegistro = true;
                _Browser_Fornecedor.ShowDialog();
                // CodigoFornecedor is read after the selection dialog closes. A value of 0 means
                // nothing was chosen.
                CodFornecedor = int.Parse(_Browser_Fornecedor.CodigoFornecedor.ToString());
            }
            // CodFornecedor stays 0 both when permission is denied and when no supplier is picked.
            // Nothing has been written yet at this point.
            if (CodFornecedor == 0)
            {
                MessageBox.Show("Operação Cancelada. Não Foi Selecionado Nenhum Fornecedor.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The order header is written before any item, and its number is read by a separate
            // call on the next line. Every IncluirItem below attaches to that number.
            new pedidocompra().Incluir(CodFornecedor, DateTime.Today, 1, 0, 0, DateTime.Today, dllConexao.Ambiente.ObterInstancia().LoginUsuario, 0, "", 1, true, 1, false, false, true, 0, 0,true);
            cod = new pedidocompra().Codigopedidocompra();

            foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
            {
                if (bool.Parse(item.Cells[1].Value.ToString()))
                {
                    if (!new Produto().ProdutoEstaAtivo(int.Parse(item.Cells["codProduto"].Value.ToString())))
                    {
                        DialogResult result2 = MessageBox.Show("O Produto : " + item.Cells["Nome do Produto"].Value + " Encontra-se Inativo. " + Environment.NewLine + Environment.NewLine + "Deseja Ativar o Produto?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 == DialogResult.Yes)
                        {
                            new Produto().AtivarProdutoPorCodigo(int.Parse(item.Cells["codProduto"].Value.ToString()));
                        }
                    }

                    // The quoted suggestion, keyed by Codigo, takes the final quantity and cost
                    // before the order item is created. ItemSugestaoComprado then links it to
                    // order cod with today's date.
                    new pedidocompra().AtualizarItensCotados(int.Parse(item.Cells["Codigo"].Value.ToString()),
                        double.Parse(item.Cells["Comprar"].Value.ToString()),
                        (double.Parse(item.Cells["R$ Custo"].Value.ToString().Replace("R$", ""))));

                    // The factor defaults to 1 when the lookup throws, so the item is still
                    // created.
                    double dblFatorConversao = 1;
                    try
                    {
                        dblFatorConversao = new Produto().RetornaFatorConversaoPorFornecedorEProduto(CodFornecedor, int.Parse(item.Cells["codProduto"].Value.ToString()));
                    }
                    catch { }

                    new ItemPedidoCompra().IncluirItem(cod, 1, int.Parse(item.Cells["codProduto"].Value.ToString()),
                                                        0,
                                                        int.Parse(item.Cells["codCor"].Value.ToString()),
                                                        int.Parse(item.Cells["codTamanho"].Value.ToString()),
                                                        double.Parse(item.Cells["R$ Custo"].Value.ToString().Replace("R$", "")),
                                                        double.Parse(item.Cells["Comprar"].Value.ToString()),
                                                        0,
                                                        0,
                                                        0,
                                                        0,
                                                        false,
                                                        false,
                                                        0,
                                                        0,
                                                        0,
                                                        int.Parse(item.Cells["Sku"].Value.ToString()),
                                                        dblFatorConversao);
                    new pedidocompra().ItemSugestaoComprado(int.Parse(item.Cells["Codigo"].Value.ToString()), DateTime.Today, cod);
                }
            }
            // Runs only after every marked item is written. The try wraps the whole loop, so the
            // first failing row stops the updates for the rows after it.
            AtualizarQtdMinima();
            DialogResult result = MessageBox.Show("Pedido de Compra Nº:" + cod.ToString() + " Gerado com Sucesso." + Environment.NewLine + "Deseja Visualizar o Pedido?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                txtCodigoCompra.Text = cod.ToString();

                // The new order opens in edit mode, and the grid reloads only after that dialog
                // closes.
                Gerar_Compra NovoForm = new Gerar_Compra();
                NovoForm.CompraProduto = this._blnCompraProduto;
                NovoForm.Codigo = cod;
                NovoForm.Acao = Enu_AcaoForm.Acao_Alterar;
                NovoForm.ShowDialog();
                btAtualizar_Click(sender, e);
            }
        }

        private void AtualizarQtdMinima()
        {
            try
            {
                foreach (DataGridViewRow item in GridSugestaoCompra.Rows)
                {
                    if (bool.Parse(item.Cells[1].Value.ToString()))
                    {
                        new pedidocompra().AtualizarQtdMinimaPorSku(int.Parse(item.Cells["Sku"].Value.ToString()), 
                                                               int.Parse(item.Cells["Qtd. Mínima"].Value.ToString()));
                    }
                }
            }
            catch { }
        }

        private void GridPedidos_Click(object sender, EventArgs e)
        {
            HabilitaBotons();
        }

        private void GridSugestaoCompra_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Saves the current row's minimum quantity by Sku whenever any cell changes. Parse
                // and save errors are ignored.
                new pedidocompra().AtualizarQtdMinimaPorSku(int.Parse(GridSugestaoCompra.CurrentRow.Cells["Sku"].Value.ToString()),
                                                       int.Parse(GridSugestaoCompra.CurrentRow.Cells["Qtd. Mínima"].Value.ToString()));
            }
            catch { }
        }

        private void lblTotalizador_Click(object sender, EventArgs e)
        {

        }

        private void txtProdCadastrados_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting KeyChar to 0 discards every typed character, so the box cannot be edited
            // from the keyboard.
            e.KeyChar = (char)(Keys.None);
        }

        private void chkFiltrarMarcados_CheckedChanged(object sender, EventArgs e)
        {
            // The code list is rebuilt on every switch: switched on, it holds the marked
            // products; switched off, it stays empty and the whole list is shown again.
            _strCodProduto = "";

            try
            {
                foreach (DataGridViewRow dr in GridSugestaoCompra.Rows)
                {
                    if (chkFiltrarMarcados.Checked && bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        // The list is appended to, then the trailing comma is trimmed. Marked 12
                        // and 40 give "12,40,", which becomes "12,40".
                        _strCodProduto += dr.Cells["codProduto"].Value + ",";
                    }
                }
                if (_strCodProduto != "")
                    _strCodProduto =_strCodProduto.Substring(0, _strCodProduto.Length - 1);

                CriarGridSugestao(); //CARREGA A GRID

                // When codes were collected, every row left after the reload is marked.
                if (_strCodProduto != "")
                {
                    foreach (DataGridViewRow dr in GridSugestaoCompra.Rows)
                    {
                        dr.Cells[1].Value = true;
                    }
                }
            }
            catch { }
        }

        private void btGerarNFe_Click(object sender, EventArgs e)
        {
            NotaFiscalSaida _NotaFiscalSaida = new NotaFiscalSaida();
            try
            {
                int _CodigoCompra = 0;
                int intCodNFe = 0;
                // A Cod.NFe of 0 means no NFe has been generated for this purchase yet.
                if (int.Parse(GridPedidos.CurrentRow.Cells["Cod.NFe"].Value.ToString()) == 0)
                {
                    _CodigoCompra = int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString());
                    DialogResult result = MessageBox.Show("Deseja gerar a NFe referente a essa compra?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // The NFe insert commits only when IncluirNFe_BaseadoEmCompra returns
                        // true. On false it is rolled back.
                        _NotaFiscalSaida.IniciarTransacao();
                        if (_NotaFiscalSaida.IncluirNFe_BaseadoEmCompra(_CodigoCompra, dllConexao.Ambiente.ObterInstancia().CNPJ, ref intCodNFe))
                        {
                            _NotaFiscalSaida.ConfirmarTransacao();
                            if (intCodNFe > 0)
                            {
                                // This links the purchase to the new NFe after the commit, outside
                                // the transaction.
                                _PedidoCompra.AtualizaNotaFiscalCompraParaComercializacao(_CodigoCompra, intCodNFe);

                                GerarNotaFiscalSaida frmNotaFiscal = new GerarNotaFiscalSaida();
                                //LIBERA A PROPRIEDADE PARA ALERTAR SOBRE A CONFIGURAÇÃO
                                frmNotaFiscal.AlterarItensDaNFe = true;
                                //ISSO QUE IRÁ SER ENVIADO PARA ABRIR A TELA
                                frmNotaFiscal.CodigoNFe = intCodNFe;
                                frmNotaFiscal.Acao = Enu_AcaoForm.Acao_Alterar;
                                frmNotaFiscal.IntEmpresa = dllConexao.Ambiente.ObterInstancia().Empresa;
                                frmNotaFiscal.Show();
                            }
                        }
                        else
                            _NotaFiscalSaida.CancelarTransacao();
                    }
                }
                else
                {
                    MessageBox.Show("Já foi gerada uma NFe para essa compra.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The grid reloads whether or not an NFe was created, but not when an exception is
                // caught.
                btAtualizar_Click(sender, e);
            }
            catch
            {
                _NotaFiscalSaida.CancelarTransacao();
            }
        }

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

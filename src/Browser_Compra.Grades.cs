/*
 * Builds the purchase form's grids from tables that _PedidoCompra fills through ref parameters.
 * The grids are the order list with its totals, the suggestion list with editable quantities, an
 * export copy of the suggestion, and an empty request grid. CriarGrid and CriarGridSugestao
 * rebuild their columns on every call, so earlier rows disappear, and _DTCompra and _DTSugestao
 * are set to null before each query and then hold the latest result. CriarGridParaExcelSugestao
 * has to run after CriarGridSugestao, because it copies that grid's visible columns and cell
 * values by column name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec
{
    /// <summary>The purchase list: the orders with their filters, the purchase suggestion and the product requests.</summary>
    public partial class Browser_Compra
    {
        /// <summary>
        /// The index is the status code, so 4 shows "Finalizado Parcialmente"; slot 0 is empty, and
        /// the formatter leaves 0 or any code above 4 as its raw number.
        /// </summary>
        private static readonly string[] Status = { "", "Aberto", "Finalizado", "Excluído", "Finalizado Parcialmente" };

        /// <summary>The orders of the filters; column 0 holds the status (1 open, 2 finalized, 3 deleted) shown by its name.</summary>
        private void CriarGrid()
        {
            int codigo = 0, fornecedor = 0, cor = 0, tamanho = 0;
            // TryParse leaves 0 when the box is empty or not numeric, so 0 is what the query
            // receives.
            int.TryParse(txtCodigoCompra.Text, out codigo);
            int.TryParse(txtFornecedor.Text, out fornecedor);
            // Colour and size are read only in product-purchase mode; otherwise they stay 0.
            if (_blnCompraProduto && cmbCorPesquisa.SelectedValue != null) int.TryParse(cmbCorPesquisa.SelectedValue.ToString(), out cor);
            if (_blnCompraProduto && cmbTamanhoPesquisa.SelectedValue != null) int.TryParse(cmbTamanhoPesquisa.SelectedValue.ToString(), out tamanho);
            _DTCompra = null;
            // Math.Max turns a SelectedIndex of -1 into 0, and the product code is sent only in
            // product mode with a reference typed, otherwise 0.
            _PedidoCompra.RetornarPedidos(ref _DTCompra, _blnCompraProduto, Math.Max(cmbStatus.SelectedIndex, 0), codigo, fornecedor, chkDataEmissao.Checked,
                DtDaEmissao.Value, dtAteEmissao.Value, chkPrevEntrega.Checked, dtDaPrevisao.Value, dtAtePrevisao.Value,
                _blnCompraProduto && txtReferenciaPesquisa.Text != "" ? _pCodigoProduto : 0, cor, tamanho);

            // Clearing the columns also drops every row left from the previous call.
            GridPedidos.Columns.Clear();
            GridPedidos.AllowUserToAddRows = false;
            GridPedidos.ReadOnly = true;
            GridPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string c in new[] { "Status", "Código", "Cód. Fornecedor", "Fornecedor", "Emissão", "Prev. Entrega", "Entrega", "Qtd. Itens", "Valor Total",
                "Qtd. Atendida", "Valor Atendido", "Finalizado Parcialmente", "Cod.NFe", "Usuário" })
                GridPedidos.Columns.Add(c, c);
            GridPedidos.Columns["Cód. Fornecedor"].Visible = GridPedidos.Columns["Finalizado Parcialmente"].Visible = false;
            double qtd = 0, valor = 0, qtdAtendida = 0, valorAtendido = 0;
            foreach (DataRow r in _DTCompra.Rows)
            {
                // Values go in by position, so their order must match the header array above; the
                // two money cells hold currency text, which is why the totals below are summed
                // from the DataRow and not the grid.
                GridPedidos.Rows.Add(r["pcp_status_IN"], r["pcp_codigo_IN"], r["pcp_fornecedor_IN"], r["for_razaosocial_VC"], r["pcp_dataemissao_DT"], r["pcp_previsao_DT"],
                    r["pcp_dataentrega_DT"], r["pcp_qtditens_DB"], Convert.ToDouble(r["pcp_valortotal_DB"]).ToString("C"), r["pcp_qtdatendida_DB"],
                    Convert.ToDouble(r["pcp_valoratendido_DB"]).ToString("C"), r["parcial"], r["nfe"], r["pcp_usuario_VC"]);
                qtd += Convert.ToDouble(r["pcp_qtditens_DB"]);
                valor += Convert.ToDouble(r["pcp_valortotal_DB"]);
                qtdAtendida += Convert.ToDouble(r["pcp_qtdatendida_DB"]);
                valorAtendido += Convert.ToDouble(r["pcp_valoratendido_DB"]);
            }
            lblQuantidadeTotal.Text = qtd.ToString();
            lblValorTotal.Text = valor.ToString("C");
            lblQtdAtendida.Text = qtdAtendida.ToString();
            lblTotalAntendido.Text = valorAtendido.ToString("C");
            // Removing before adding keeps exactly one subscription; without it each refresh would
            // run the handler once more per cell.
            GridPedidos.CellFormatting -= GridPedidos_CellFormatting;
            GridPedidos.CellFormatting += GridPedidos_CellFormatting;
            HabilitaBotons();
        }

        private void GridPedidos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed text changes while the cell value stays the number, which is what
            // lets HabilitaBotons compare Cells[0].Value with "1" and "2".
            if (e.ColumnIndex == 0 && e.Value != null)
            {
                int status;
                int.TryParse(e.Value.ToString(), out status);
                // Text that does not parse gives 0, so the cell keeps its original value.
                if (status > 0 && status < Status.Length) e.Value = Status[status];
            }
        }

        /// <summary>The order buttons follow the chosen order's status: only an open order is changed, deleted or finalized.</summary>
        private void HabilitaBotons()
        {
            // "1" is an open order; "2" below, a finalized one, is the only status that enables
            // the NF-e button.
            bool aberto = GridPedidos.CurrentRow != null && GridPedidos.CurrentRow.Cells[0].Value.ToString() == "1";
            btAlterar.Enabled = btExcluir.Enabled = btFinalizar.Enabled = aberto;
            btVisualizar.Enabled = GridPedidos.CurrentRow != null;
            btGerarNFe.Enabled = GridPedidos.CurrentRow != null && GridPedidos.CurrentRow.Cells[0].Value.ToString() == "2";
        }

        private void CarregarFornecedor()
        {
            DataRow dr = null;
            // int.Parse throws on empty or non-numeric text, so callers must ensure the box holds
            // a number.
            new Fornecedor().RetornaroFornecedorPorCodigo(int.Parse(txtFornecedor.Text), ref dr);
            // dr stays null when no supplier matches, and both boxes are then cleared.
            if (dr == null)
            {
                txtFornecedor.Text = "";
                cmbFornecedor.Text = "";
                MessageBox.Show("Não foi possível localizar o fornecedor.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            cmbFornecedor.Text = dr["for_razaosocial_VC"].ToString();
        }

        /// <summary>The suggestion tab: column 1 the mark, then the SKU with its stock, minimum, quote and what to buy.</summary>
        private void CriarGridSugestao()
        {
            int fornecedor = 0;
            // The combo value is reduced to its digits first, and with no digits the supplier
            // stays 0.
            if (cmbFornecedorSugestao.Value != null) int.TryParse(RetornaSomenteNumeros(cmbFornecedorSugestao.Value.ToString()), out fornecedor);
            _DTSugestao = null;
            _PedidoCompra.RetornarSugestaoDeCompra(ref _DTSugestao, chkExibirTodosPodutos.Checked, chkEmContacao.Checked, chkSemCotacao.Checked, chkComprado.Checked,
                fornecedor, chkFiltrarDataSugesta.Checked, dtDaDataSugestao.Value, dtAteDataSugestao.Value, _strCodProduto);
            GridSugestaoCompra.Columns.Clear();
            GridSugestaoCompra.AllowUserToAddRows = false;
            GridSugestaoCompra.Columns.Add("Codigo", "Cotação");
            GridSugestaoCompra.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Marcar", HeaderText = "" });
            foreach (string c in new[] { "Sku", "codProduto", "codCor", "codTamanho", "Referência", "Nome do Produto", "Cor", "Tamanho", "Estoque", "Qtd. Mínima",
                "Comprar", "R$ Custo", "Observação Item" })
                GridSugestaoCompra.Columns.Add(c, c);
            foreach (DataRow r in _DTSugestao.Rows)
            {
                double estoque = Convert.ToDouble(r["estoque"]), minimo = Convert.ToDouble(r["pct_estoqueminimo_IN"]);
                // A saved quantity wins; otherwise it is the shortfall, minimum minus stock,
                // floored at 0, so minimum 10 with stock 4 gives 6 and with stock 12 gives 0.
                object comprar = r["sug_quantidade_DB"] != DBNull.Value ? r["sug_quantidade_DB"] : (object)Math.Max(minimo - estoque, 0);
                // The mark starts unticked, and the order must follow the columns added above.
                GridSugestaoCompra.Rows.Add(r["Codigo"], false, r["Sku"], r["codProduto"], r["codCor"], r["codTamanho"], r["pro_referencia_CH"].ToString().Trim(),
                    r["pro_descricao_VC"], r["cor_abreviatura_VC"], r["tam_abreviatura_VC"], estoque, minimo, comprar, Convert.ToDouble(r["custo"]).ToString("C"), r["observacao"]);
            }
            foreach (string c in new[] { "Sku", "codProduto", "codCor", "codTamanho" })
                GridSugestaoCompra.Columns[c].Visible = false;
            // Only the mark, found by index 1 because its header is empty, and the four named
            // columns stay editable.
            foreach (DataGridViewColumn c in GridSugestaoCompra.Columns)
                c.ReadOnly = c.Index != 1 && c.Name != "Qtd. Mínima" && c.Name != "Comprar" && c.Name != "R$ Custo" && c.Name != "Observação Item";
            // With AllowUserToAddRows off, Rows.Count is exactly the number of products loaded.
            txtProdCadastrados.Text = GridSugestaoCompra.Rows.Count.ToString();
        }

        /// <summary>The suggestion as the spreadsheet gets it: the visible columns without the mark.</summary>
        private void CriarGridParaExcelSugestao()
        {
            GridExcelSugestao.Columns.Clear();
            GridExcelSugestao.AllowUserToAddRows = false;
            foreach (DataGridViewColumn c in GridSugestaoCompra.Columns)
                if (c.Visible && c.Index != 1) GridExcelSugestao.Columns.Add(c.Name, c.HeaderText);
            foreach (DataGridViewRow r in GridSugestaoCompra.Rows)
            {
                // Rows.Add() returns the new row's index.
                DataGridViewRow nova = GridExcelSugestao.Rows[GridExcelSugestao.Rows.Add()];
                foreach (DataGridViewColumn c in GridExcelSugestao.Columns)
                    nova.Cells[c.Name].Value = r.Cells[c.Name].Value;
            }
        }

        /// <summary>The product requests tab: nothing records requests here, so its grid shows the columns only.</summary>
        private void CriarGridSolicitacaoProdutos()
        {
            GridProdutosSolicitados.Columns.Clear();
            GridProdutosSolicitados.AllowUserToAddRows = false;
            foreach (string c in new[] { "Código", "Referência", "Produto", "Cor", "Tamanho", "Unidade", "Qtd. Solicitada", "Atendido" })
                GridProdutosSolicitados.Columns.Add(c, c);
        }
    }
}

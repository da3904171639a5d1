/*
 * Fills the order browser's tabs from its filter controls. Helper methods turn the status combo,
 * the client box and the combo values into integer codes. Each loader passes those codes to a
 * data-access query and copies the returned rows into a grid, summing columns into totals or chart
 * points. CarregarPedidos ends by calling HabilitaBotons, which enables the action buttons from
 * the status code in the current row. The finalize, reverse and copy buttons all go through
 * AbrirPedido, which opens the order dialog and then reloads the list and finds the same order
 * again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// The order list's own members: the filters read into codes, the rows of each tab, the two
    /// charts, the buttons' state, and the order actions (finalize, reverse, copy, pick for NF-e).
    /// </summary>
    public partial class Browser_Pedido : Form
    {
        /// <summary>The status names ticked in cmbStatus as codes ("1,3"); "" when none.</summary>
        private string StatusSelecionados()
        {
            // Each recognized name appends its code and a comma, so ticking Aberto and Finalizado
            // builds "1,3," before the trailing comma is trimmed to "1,3"; an empty text or
            // unknown parts add nothing.
            string status = "";
            // The combo's text is split on semicolons, and a part counts only if it equals a
            // status name exactly.
            foreach (string s in cmbStatus.Text.Split(';'))
            {
                if (s == "Aberto") status += "1,";
                else if (s == "Separado") status += "2,";
                else if (s == "Finalizado") status += "3,";
                else if (s == "Cancelado") status += "4,";
            }
            return status.TrimEnd(',');
        }

        /// <summary>
        /// Gives the client code typed in txtCliente, or 0 when the box is empty or not an integer.
        /// </summary>
        private int ClienteFiltro()
        {
            int cliente;
            return int.TryParse(txtCliente.Text, out cliente) ? cliente : 0;
        }

        /// <summary>
        /// Reads a control or cell value as an integer code: "12" gives 12, while null, DBNull
        /// (whose text is empty) and non-numeric text such as "abc" all give 0.
        /// </summary>
        private static int Codigo(object pValor)
        {
            int codigo;
            return pValor != null && int.TryParse(pValor.ToString(), out codigo) ? codigo : 0;
        }

        /// <summary>The orders of the filters, one row each, and the totals below the list.</summary>
        private void CarregarPedidos(bool pExportaGrid)
        {
            DataTable dt = null;
            // A seller typed in txtVendedor takes precedence over cmbVendedor; typed text that is
            // not a number gives 0 rather than the combo's value.
            int vendedor = txtVendedor.Text != "" ? Codigo(txtVendedor.Text) : Codigo(cmbVendedor.Value);
            // The query fills dt through ref, and the loop below reads dt.Rows, so the call must
            // leave a table there.
            new AcessoADados.Pedido().RetornarPedidosPorFiltro(ClienteFiltro(), StatusSelecionados(), chkDataEmissao.Checked, DtDaEmissao.Value, dtAteEmissao.Value,
                chkDataFinalizacao.Checked, dtDaFinalizacao.Value, dtAteFinalizacao.Value, chkDataPrevisao.Checked, dtDaPrevisao.Value, dtAtePrevisao.Value,
                txtCodPedido.Text.Trim(), vendedor, Codigo(cmbOperacaoES.Value), Codigo(cmbTransportadora.Value), cmbPagamento.Text, ref dt);
            double total = 0, atendido = 0, credito = 0, custo = 0, lucro = 0, produtos = 0, desconto = 0, qtdPedida = 0, qtdAtendida = 0;
            GridPedidos.Rows.Clear();
            foreach (DataRow r in dt.Rows)
            {
                // Values must follow the grid's column order. The first cell, false, is the tick
                // box that btConfirmar_Click reads, the second is the status code that
                // HabilitaBotons reads, and the null leaves the ninth column empty.
                GridPedidos.Rows.Add(false, r["ped_status_IN"].ToString(), r["pago"].ToString(), r["conferencia"].ToString(), r["faturar"], r["ped_codigo_IN"],
                    r["danfe"], r["ped_datainclusao_DT"], null, r["ped_previsaoentrega_DT"], r["ped_datafinalizacao_DT"], r["ped_cliente_IN"], r["cli_nome_VC"],
                    r["ven_nome_VC"], r["ped_valor_DB"], r["atendido"], r["ped_creditousado_DB"], r["ped_custo_DB"], r["ped_lucro_DB"], r["itens"],
                    r["ped_dataexclusao_DT"], r["ped_observacao_VC"], r["cli_ddd_IN"], r["cli_telefone_VC"], r["cnpjcpf"], r["ven_telefone_VC"], r["end_cep_VC"],
                    r["uf_abreviatura_CH"], r["end_cidade_VC"], r["ped_usuario_VC"], r["ped_tipoenvio_VC"], r["tipofrete"], r["tra_nome_VC"]);
                total += Convert.ToDouble(r["ped_valor_DB"]);
                atendido += Convert.ToDouble(r["atendido"]);
                credito += Convert.ToDouble(r["ped_creditousado_DB"]);
                // A null cost counts as 0; the other sums convert their column directly.
                custo += Convert.ToDouble(r["ped_custo_DB"] == DBNull.Value ? 0 : r["ped_custo_DB"]);
                lucro += Convert.ToDouble(r["ped_lucro_DB"]);
                produtos += Convert.ToDouble(r["ped_valorprodutos_DB"]);
                desconto += Convert.ToDouble(r["ped_valordesconto_DB"]);
                qtdPedida += Convert.ToDouble(r["itens"]);
                qtdAtendida += Convert.ToDouble(r["atendidos"]);
            }
            // "C" formats each total as currency in the current culture.
            txtTotalPedido.Text = total.ToString("C");
            txtTotalAtendido.Text = atendido.ToString("C");
            txtTotalCredito.Text = credito.ToString("C");
            txtTotalCusto.Text = custo.ToString("C");
            txtTotalLucro.Text = lucro.ToString("C");
            txtTotalProdutos.Text = produtos.ToString("C");
            txtTotalDesconto.Text = desconto.ToString("C");
            txtQtdPedido.Text = qtdPedida.ToString();
            txtQtdAtendido.Text = qtdAtendida.ToString();
            // The number of orders is the number of rows returned.
            txtQtdVendas.Text = dt.Rows.Count.ToString();
            HabilitaBotons();
        }

        /// <summary>The items of the filtered orders (or, listing products, their sums per SKU): ordered, confirmed and missing.</summary>
        private void CarregarPedidosXProduto(bool pExportaGrid)
        {
            DataTable dt = null;
            new AcessoADados.Pedido().RetornarPedidosXProduto(ClienteFiltro(), StatusSelecionados(), chkDataEmissao.Checked, DtDaEmissao.Value, dtAteEmissao.Value,
                txtCodPedido.Text.Trim(), Codigo(cmbProdutos.Value), optListagemDeProdutos.Checked, chkSomenteComFalta.Checked, ref dt);
            double quantidade = 0, separado = 0, falta = 0;
            GridPedidoXEstoque.Rows.Clear();
            foreach (DataRow r in dt.Rows)
            {
                // q is the quantity ordered, s the quantity separated and f the quantity missing.
                double q = Convert.ToDouble(r["quantidade"]), s = Convert.ToDouble(r["separado"]), f = Convert.ToDouble(r["falta"]);
                // The first cell is a status code: "1" when nothing is missing (f ≤ 0), "2" when
                // something is missing but some is separated, and "3" when something is missing
                // and nothing is separated. For example, q=10, s=4, f=6 gives "2". The two zeros
                // fill the columns before the supplier.
                GridPedidoXEstoque.Rows.Add(f <= 0 ? "1" : (s > 0 ? "2" : "3"), r["ped_datainclusao_DT"], r["ped_previsaoentrega_DT"], r["ped_datafinalizacao_DT"],
                    r["cli_nome_VC"], r["ped_codigo_IN"], r["pro_referencia_CH"], r["pro_descricao_VC"], r["cor_descricao_VC"], r["tam_descricao_VC"], q, s, f, 0, 0,
                    r["fornecedor"]);
                quantidade += q;
                separado += s;
                falta += f;
            }
            // The totals use the default text of a double, with no number format.
            lblQtdPedido.Text = "Pedido: " + quantidade;
            lblQtdSeparada.Text = "Separado: " + separado;
            lblQuantidadeFalta.Text = "Falta: " + falta;
            // Exports to Excel only when asked, after the grid is fully filled.
            if (pExportaGrid) new Utils.UtilForms().DataGridViewerParaExcel(GridPedidoXEstoque, false);
        }

        /// <summary>What the open orders ask of each SKU beyond its stock: the quantity to produce.</summary>
        private void CriarGridSugestaoProducao()
        {
            // The columns are rebuilt on every call, which also drops the old rows, so repeated
            // loads never duplicate columns.
            GridSugestaoProducao.Columns.Clear();
            GridSugestaoProducao.AllowUserToAddRows = false;
            GridSugestaoProducao.ReadOnly = true;
            GridSugestaoProducao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string c in new[] { "Referência", "Descrição", "Cor", "Tamanho", "Pedido", "Estoque", "Estoque Mínimo", "Sugestão" })
                GridSugestaoProducao.Columns.Add(c, c);
            GridSugestaoProducao.Columns["Descrição"].Width = 250;
            DataTable dt = new DataTable();
            new ItemPedido().RetornarProdutosAProduzir(ClienteFiltro(), StatusSelecionados(), chkDataEmissao.Checked, DtDaEmissao.Value, dtAteEmissao.Value,
                txtCodPedido.Text.Trim(), true, false, ref dt);
            foreach (DataRow r in dt.Rows)
                GridSugestaoProducao.Rows.Add(r["pro_referencia_CH"], r["pro_descricao_VC"], r["cor_abreviatura_VC"], r["tam_abreviatura_VC"], r["Quantidade"],
                    r["saldo"], r["EstoqueMinimo"], r["Produzir"]);
        }

        /// <summary>The actions the current order's status allows: open and in separation ones change and finalize, finalized ones reverse.</summary>
        private void HabilitaBotons()
        {
            // Cells[1] holds the status code written by CarregarPedidos; with no current row the
            // status is 0, which disables every button below.
            int status = GridPedidos.CurrentRow == null ? 0 : Codigo(GridPedidos.CurrentRow.Cells[1].Value);
            // Status 1 or 2 allows change, delete and finalize, and status 3 allows only reverse.
            // Any status above 0 allows copy and view, so a cancelled order (4) can only be copied
            // or viewed.
            btAlterar.Enabled = btExcluir.Enabled = btFinalizar.Enabled = status == 1 || status == 2;
            btEstornar.Enabled = status == 3;
            btCopia.Enabled = btVisualizar.Enabled = status > 0;
        }

        private void GridPedidos_SelectionChanged(object sender, EventArgs e)
        {
            HabilitaBotons();
        }

        private int StatusFiltroGrafico()
        {
            string status = StatusSelecionados();
            // The charts filter on a single status: "3" gives 3, while several codes such as
            // "1,3", or none, give 0.
            return status.Contains(",") || status == "" ? 0 : int.Parse(status);
        }

        /// <summary>The number of orders of each seller, as pie slices.</summary>
        private void MontarGraficoPizzaVendedores()
        {
            DataTable dt = null;
            // Here the seller filter comes only from cmbVendedor.
            new AcessoADados.Pedido().RetornarTodasPedidosVendedoresPorParametrosGrafico(ClienteFiltro(), StatusFiltroGrafico(), chkDataEmissao.Checked,
                DtDaEmissao.Value, dtAteEmissao.Value, cmbPagamento.Text, txtCodPedido.Text.Trim(), ref dt, dtDaFinalizacao.Value, dtAteFinalizacao.Value,
                chkDataFinalizacao.Checked, chkDataPrevisao.Checked, dtDaPrevisao.Value, dtAtePrevisao.Value, Codigo(cmbVendedor.Value), Codigo(cmbOperacaoES.Value),
                "", chkExibirAgrupados.Checked);
            chartVendaPorVendedor.Series[0].Points.Clear();
            // Each row becomes one slice, labelled with the seller's name and sized by Qtd.
            foreach (DataRow r in dt.Rows)
                chartVendaPorVendedor.Series[0].Points.AddXY(r["ven_nome_VC"].ToString(), Convert.ToDouble(r["Qtd"]));
        }

        /// <summary>The value of the open, separated and finalized orders, as pie slices.</summary>
        private void MontarGraficoPizzaStatusPedido()
        {
            DataRow dr = null;
            new AcessoADados.Pedido().RetornarTodasPedidosSTATUSPorParametrosGrafico(ClienteFiltro(), StatusFiltroGrafico(), chkDataEmissao.Checked,
                DtDaEmissao.Value, dtAteEmissao.Value, cmbPagamento.Text, txtCodPedido.Text.Trim(), ref dr, dtDaFinalizacao.Value, dtAteFinalizacao.Value,
                chkDataFinalizacao.Checked, chkDataPrevisao.Checked, dtDaPrevisao.Value, dtAtePrevisao.Value, Codigo(cmbVendedor.Value), Codigo(cmbOperacaoES.Value),
                "", chkExibirAgrupados.Checked);
            chartStatusPedido.Series[0].Points.Clear();
            // The points are cleared first, so a missing summary row leaves the chart empty rather
            // than showing old values.
            if (dr == null) return;
            // A null total is drawn as a zero slice.
            chartStatusPedido.Series[0].Points.AddXY("Aberto", dr["ValorAberto"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ValorAberto"]));
            chartStatusPedido.Series[0].Points.AddXY("Separado", dr["ValorSeparado"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ValorSeparado"]));
            chartStatusPedido.Series[0].Points.AddXY("Finalizado", dr["ValorFinalizado"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ValorFinalizado"]));
        }

        /// <summary>Opens the current order in GerarPedido with the action, then reloads the list on it.</summary>
        private void AbrirPedido(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            // The action applies only on the first tab; on any other tab the button does nothing.
            if (tabPrincipal.SelectedIndex != 0) return;
            if (GridPedidos.CurrentRow == null)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The code is read before the dialog opens because the reload below replaces every
            // row.
            int id = Codigo(GridPedidos.CurrentRow.Cells["Código"].Value);
            GerarPedido frmPedido = new GerarPedido();
            frmPedido.Codigo = id;
            frmPedido.Acao = pAcao;
            frmPedido.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frmPedido.Dispose();
            // The list is reloaded to show the order's new state, then LocalizarPedido moves the
            // selection back to the same order.
            btAtualizar_Click(this, EventArgs.Empty);
            LocalizarPedido(id);
        }

        private void btFinalizar_Click(object sender, EventArgs e)
        {
            AbrirPedido(Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido);
        }

        private void btEstornar_Click(object sender, EventArgs e)
        {
            AbrirPedido(Util_Ambiente.Enu_AcaoForm.Acao_Em_FinalizacaoEstornar);
        }

        private void btCopia_Click(object sender, EventArgs e)
        {
            AbrirPedido(Util_Ambiente.Enu_AcaoForm.CopiarPedido);
        }

        /// <summary>In the picking mode (GerarArquivoNFe) returns the ticked orders in DTPedidosNFe (column Pedido).</summary>
        private void btConfirmar_Click(object sender, EventArgs e)
        {
            // EndEdit commits a tick box that is still being edited, so the tick the user just
            // clicked is counted.
            GridPedidos.EndEdit();
            _DTPedidosNFe = new DataTable();
            _DTPedidosNFe.Columns.Add("Pedido");
            foreach (DataGridViewRow r in GridPedidos.Rows)
                if (Convert.ToBoolean(r.Cells[0].Value)) _DTPedidosNFe.Rows.Add(r.Cells["Código"].Value);
            // When nothing is ticked, the warning shows and the form stays open with _blnConfirmou
            // unchanged.
            if (_DTPedidosNFe.Rows.Count == 0)
            {
                MessageBox.Show("Nenhum pedido marcado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The confirm flag is set only on this path, just before the form closes.
            _blnConfirmou = true;
            Close();
        }
    }
}

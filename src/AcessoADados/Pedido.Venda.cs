/*
 * Writes and reads sales orders through their life: creation with status 1, header updates,
 * finalization to status 3, soft deletion to status 4 and reversal of a finalization. It also
 * handles the order instalments kept in parcelapedido. Incluir and CopiarCabecalho both need
 * CodigoPedido to be the next statement after their insert, because LAST_INSERT_ID reports that
 * insert. To copy an order, Colunas lists the table's columns from information_schema and
 * CopiarCabecalho copies the header. CopiarItens then copies the items and recomputes item totals,
 * item count, products value and order value, in that order. The two listing methods build filter
 * text with placeholders and always send every parameter value.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// The sales order itself: header, status (1 open, 2 in separation, 3 finalized,
    /// 4 deleted), instalments, copies and the pending remainder.
    /// </summary>
    partial class Pedido
    {
        /// <summary>Opens an order of the client; "" when it was written (the code through CodigoPedido).</summary>
        public string Incluir(int pSerie, DateTime pPrevisao, int pCliente, double pValor, double pCusto, double pQtdItens, int pPrevisaoDias,
            double pDesconto, DateTime pPrevisaoEntrega, int pEmpresa)
        {
            // Errors are not thrown. The method returns "" on success and the exception's message
            // otherwise, so callers must check the returned string before reading CodigoPedido.
            try
            {
                // A new order starts open (status 1) and not deleted, stamped with the server's
                // current time as its inclusion date.
                CN.ExecutarQuery("INSERT INTO pedido (ped_empresa_IN, ped_serie_IN, ped_cliente_IN, ped_datainclusao_DT, ped_previsaoentrega_DT, ped_valor_DB, " +
                    "ped_custo_DB, ped_qtditens_DB, ped_previsaodias_IN, ped_valordesconto_DB, ped_status_IN, ped_excluido_BT) " +
                    "VALUES (@empresa, @serie, @cliente, NOW(), @previsao, @valor, @custo, @itens, @dias, @desconto, 1, 0)",
                    P("@empresa", pEmpresa), P("@serie", pSerie), P("@cliente", pCliente), P("@previsao", pPrevisaoEntrega), P("@valor", pValor),
                    P("@custo", pCusto), P("@itens", pQtdItens), P("@dias", pPrevisaoDias), P("@desconto", pDesconto));
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>The code of the order just written on this connection.</summary>
        public long CodigoPedido()
        {
            DataRow dr = null;
            // LAST_INSERT_ID is per connection session and returns the key generated by the latest
            // auto-increment insert there. Another insert in between would return that row's key
            // instead.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return long.Parse(dr["codigo"].ToString());
        }

        /// <summary>Writes the whole header of the order as the form shows it.</summary>
        public void Alterar(DateTime pPrevisao, int pCliente, double pValor, double pQtdItens, double pCusto, int pPrevisaoDias, double pPercentualDescontoItem,
            DateTime pPrevisaoEntrega, double pOutrasDespesas, double pFrete, double pIPI, bool pBloqueado, double pValorProdutos, long pCodigo, int pBanco,
            int pCondicaoPagamento, int pFormaPagamento, string pDetalhesFinanceiro, int pVendedor, double pPercentualComissao, double pValorComissao,
            string pUsuario, bool pAtivo, bool pGerouFinanceiro, int pVolume, bool pVendaDireta, bool pMovimentaEstoque, int pTabelaPreco, string pObservacao,
            bool pFreteEmitente, double pAcrescimo, double pPercentualDesconto, double pValorDesconto, double pValorPago, double pValorProdutosLiquido,
            double pCreditoUsado, DateTime pDataInclusao, bool pSomenteProducao, bool pVencimentoManual, string pOperacaoDescricao, int pOperacao,
            int pEndereco, string pNumeroPedidoSite, double pLucro, int pArmazem, string pTipoEnvio, string pInformacaoAdicional, double pValorST,
            int pTransportadora, int pTipoDeFrete, double pPesoBruto, double pPesoLiquido, string pNumeroPedidoCompra)
        {
            // Every listed column is overwritten, so callers must pass the current value of any
            // field they do not mean to change. Status, finalization and deletion fields are not
            // in this update, but the inclusion date is, taken from pDataInclusao.
            CN.ExecutarQuery("UPDATE pedido SET ped_previsaoentrega_DT = @previsao, ped_cliente_IN = @cliente, ped_valor_DB = @valor, ped_qtditens_DB = @itens, " +
                "ped_custo_DB = @custo, ped_previsaodias_IN = @dias, ped_percentualdescontoitem_DB = @descitem, ped_valoroutrasdespesas_DB = @outras, " +
                "ped_valorfrete_DB = @frete, ped_valoripi_DB = @ipi, ped_valorprodutos_DB = @produtos, ped_banco_IN = @banco, ped_condicaopagamento_IN = @condicao, " +
                "ped_formapagamento_IN = @forma, ped_detalhesfinanceiro_VC = @detalhes, ped_vendedor_IN = @vendedor, ped_percentualcomissao_DB = @pcomissao, " +
                "ped_valorcomissao_DB = @comissao, ped_usuario_VC = @usuario, ped_ativo_BT = @ativo, ped_gerouFinanceiro_BT = @gerou, ped_volume_IN = @volume, " +
                "ped_vendadireta_BT = @direta, ped_movimentaestoque_BT = @movimenta, ped_tabelapreco_IN = @tabela, ped_observacao_VC = @obs, " +
                "ped_percentualdesconto_DB = @pdesconto, ped_valordesconto_DB = @desconto, ped_creditousado_DB = @credito, ped_datainclusao_DT = @inclusao, " +
                "ped_somenteproducao_BT = @producao, ped_vencimentomanual_BT = @manual, ped_operacao_VC = @operacaodesc, ped_operacao_IN = @operacao, " +
                "ped_endereco_IN = @endereco, ped_lucro_DB = @lucro, ped_armazem_IN = @armazem, ped_tipoenvio_VC = @envio, ped_InformacaoAdicional_VC = @info, " +
                "ped_valorst_DB = @st, ped_transportadora_IN = @transportadora, ped_tipodefrete_IN = @tipofrete, ped_pesobruto_DB = @bruto, " +
                "ped_pesoliquido_DB = @liquido, ped_numeropedidocompra_VC = @compra WHERE ped_codigo_IN = @codigo",
                P("@previsao", pPrevisaoEntrega), P("@cliente", pCliente), P("@valor", pValor), P("@itens", pQtdItens), P("@custo", pCusto),
                P("@dias", pPrevisaoDias), P("@descitem", pPercentualDescontoItem), P("@outras", pOutrasDespesas), P("@frete", pFrete), P("@ipi", pIPI),
                P("@produtos", pValorProdutos), P("@banco", pBanco), P("@condicao", pCondicaoPagamento), P("@forma", pFormaPagamento),
                P("@detalhes", pDetalhesFinanceiro), P("@vendedor", pVendedor), P("@pcomissao", pPercentualComissao), P("@comissao", pValorComissao),
                P("@usuario", pUsuario), P("@ativo", pAtivo), P("@gerou", pGerouFinanceiro), P("@volume", pVolume), P("@direta", pVendaDireta),
                P("@movimenta", pMovimentaEstoque), P("@tabela", pTabelaPreco), P("@obs", pObservacao), P("@pdesconto", pPercentualDesconto),
                P("@desconto", pValorDesconto), P("@credito", pCreditoUsado), P("@inclusao", pDataInclusao), P("@producao", pSomenteProducao),
                P("@manual", pVencimentoManual), P("@operacaodesc", pOperacaoDescricao), P("@operacao", pOperacao), P("@endereco", pEndereco),
                P("@lucro", pLucro), P("@armazem", pArmazem), P("@envio", pTipoEnvio), P("@info", pInformacaoAdicional), P("@st", pValorST),
                P("@transportadora", pTransportadora), P("@tipofrete", pTipoDeFrete), P("@bruto", pPesoBruto), P("@liquido", pPesoLiquido),
                P("@compra", pNumeroPedidoCompra), P("@codigo", pCodigo));
        }

        /// <summary>Finalizes the order (status 3) with its volumes and note.</summary>
        public void Concluir(long pCodigo, int pVolume, string pObservacao, bool pFreteEmitente, double pAcrescimo)
        {
            // Sets status 3 and takes the finalization time from the server clock.
            CN.ExecutarQuery("UPDATE pedido SET ped_status_IN = 3, ped_datafinalizacao_DT = NOW(), ped_volume_IN = @volume, ped_observacao_VC = @obs " +
                "WHERE ped_codigo_IN = @codigo", P("@volume", pVolume), P("@obs", pObservacao), P("@codigo", pCodigo));
        }

        /// <summary>Marks the order deleted (status 4) and drops its instalments.</summary>
        public void Excluir(long pCodigo)
        {
            // Soft delete: the order row stays, with status 4, the deleted flag and the time.
            // Status 4 is what the listings exclude when no status is chosen.
            CN.ExecutarQuery("UPDATE pedido SET ped_status_IN = 4, ped_excluido_BT = 1, ped_dataexclusao_DT = NOW() WHERE ped_codigo_IN = @codigo", P("@codigo", pCodigo));
            // Instalments, unlike the order, are removed physically.
            ExcluirParcelasPedido(pCodigo);
        }

        /// <summary>Back to open (status 1): the titles the finalization made are deleted with their instalments.</summary>
        public void EstornarFinalizacao(long pCodigo, string pUsuario, bool pCancelar)
        {
            // Instalments go first because they are found through a join on their financial
            // movement. Once the next statement deletes the movements, these rows could no longer
            // be reached by order.
            CN.ExecutarQuery("DELETE parcelamovfinanceira FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_pedido_IN = @codigo", P("@codigo", pCodigo));
            // Removes every financial movement tied to the order, which is what
            // VerificaSeGerouFinanceiro checks for.
            CN.ExecutarQuery("DELETE FROM movimentacaofinanceira WHERE mof_pedido_IN = @codigo", P("@codigo", pCodigo));
            // Returns the order to status 1 with no finalization date and the financial flag off.
            // The order's own instalments in parcelapedido are kept.
            CN.ExecutarQuery("UPDATE pedido SET ped_status_IN = 1, ped_datafinalizacao_DT = NULL, ped_gerouFinanceiro_BT = 0, ped_usuario_VC = @usuario " +
                "WHERE ped_codigo_IN = @codigo", P("@usuario", pUsuario), P("@codigo", pCodigo));
        }

        /// <summary>A new open order with what the order still owes: each item's quantity less what was confirmed.</summary>
        public void GerarPedidoQtdPendente(long pCodigo, ref long pNovoCodigo)
        {
            // The header is copied first, because the items need the new order's code.
            pNovoCodigo = CopiarCabecalho(pCodigo);
            // Only items still short are copied, each with the shortfall as its quantity. Ordered
            // 10 with 6 confirmed gives 4, while an item with 5 of 5 confirmed is left out.
            CopiarItens(pCodigo, pNovoCodigo, "ite_quantidade_DB - ite_conferido_DB", "ite_quantidade_DB > ite_conferido_DB");
        }

        /// <summary>A new open order equal to the order, items included.</summary>
        public void CopiarGerarPedidoQtdPendente(long pCodigo, ref long pNovoCodigo)
        {
            pNovoCodigo = CopiarCabecalho(pCodigo);
            // "1 = 1" keeps every item while still completing the AND that CopiarItens appends the
            // filter to; quantities are copied unchanged.
            CopiarItens(pCodigo, pNovoCodigo, "ite_quantidade_DB", "1 = 1");
        }

        /// <summary>
        /// Returns the table's column names in definition order as one comma-separated text,
        /// leaving out the key column so the copy gets a fresh auto-increment key. Both the insert
        /// list and the select list are built from this text, so they line up.
        /// </summary>
        private string Colunas(string pTabela, string pChave)
        {
            DataRow dr = null;
            // table_schema = DATABASE() limits the lookup to the connection's current schema, so a
            // same-named table in another schema on the server is not mixed in.
            CN.ExecutarQuery("SELECT GROUP_CONCAT(column_name ORDER BY ordinal_position) AS colunas FROM information_schema.columns " +
                "WHERE table_schema = DATABASE() AND table_name = @tabela AND column_name <> @chave", ref dr, P("@tabela", pTabela), P("@chave", pChave));
            return dr["colunas"].ToString();
        }

        private long CopiarCabecalho(long pCodigo)
        {
            string colunas = Colunas("pedido", "ped_codigo_IN");
            // The same column list on both sides copies the source row field by field into a new
            // row.
            CN.ExecutarQuery("INSERT INTO pedido (" + colunas + ") SELECT " + colunas + " FROM pedido WHERE ped_codigo_IN = @codigo", P("@codigo", pCodigo));
            // Must run right after the insert, before any other insert on the connection, to get
            // the new key.
            long novo = CodigoPedido();
            // Resets the copy to a new open order: status 1, inclusion now, no finalization,
            // financial or deletion marks, and not a direct sale. Client, values and everything
            // else stay as copied until CopiarItens recomputes the totals.
            CN.ExecutarQuery("UPDATE pedido SET ped_status_IN = 1, ped_datainclusao_DT = NOW(), ped_datafinalizacao_DT = NULL, ped_gerouFinanceiro_BT = 0, " +
                "ped_excluido_BT = 0, ped_dataexclusao_DT = NULL, ped_vendadireta_BT = 0 WHERE ped_codigo_IN = @novo", P("@novo", novo));
            return novo;
        }

        private void CopiarItens(long pCodigo, long pNovo, string pQuantidade, string pFiltro)
        {
            string colunas = Colunas("itempedido", "ite_codigo_IN");
            // Maps each column to its select expression. ite_pedido_IN becomes @novo so the rows
            // belong to the new order, the quantity columns take pQuantidade, and the rest copy as
            // they are. Example: "ite_pedido_IN,ite_produto_IN,ite_preco_DB" becomes
            // "@novo,ite_produto_IN,ite_preco_DB".
            string selecao = string.Join(",", Array.ConvertAll(colunas.Split(','), c => c == "ite_pedido_IN" ? "@novo" : c == "ite_quantidade_DB" || c == "ite_conferido_DB" ? pQuantidade : c));
            // pQuantidade and pFiltro are SQL text pasted into the statement, so they must be
            // expressions over itempedido columns, as both callers pass.
            CN.ExecutarQuery("INSERT INTO itempedido (" + colunas + ") SELECT " + selecao + " FROM itempedido WHERE ite_pedido_IN = @codigo AND " + pFiltro,
                P("@novo", pNovo), P("@codigo", pCodigo));
            // Item totals are rebuilt from the new quantities, for example 4 × 12.50 = 50.00.
            CN.ExecutarQuery("UPDATE itempedido SET ite_total_DB = ite_quantidade_DB * ite_preco_DB WHERE ite_pedido_IN = @novo", P("@novo", pNovo));
            // Must follow the item totals, since the products value sums ite_total_DB. IFNULL
            // makes both values 0 when no item was copied.
            CN.ExecutarQuery("UPDATE pedido SET ped_qtditens_DB = (SELECT IFNULL(SUM(ite_quantidade_DB), 0) FROM itempedido WHERE ite_pedido_IN = @novo), " +
                "ped_valorprodutos_DB = (SELECT IFNULL(SUM(ite_total_DB), 0) FROM itempedido WHERE ite_pedido_IN = @novo) WHERE ped_codigo_IN = @novo", P("@novo", pNovo));
            // Runs last because it reads the products value set just before. Example: products
            // 100, discount 10, freight 5 and the other charges 0 give 95. In MySQL a NULL in any
            // term makes the result NULL.
            CN.ExecutarQuery("UPDATE pedido SET ped_valor_DB = ped_valorprodutos_DB - ped_valordesconto_DB + ped_valorfrete_DB + ped_valoroutrasdespesas_DB + " +
                "ped_valoripi_DB + ped_valorst_DB WHERE ped_codigo_IN = @novo", P("@novo", pNovo));
        }

        public void ExcluirParcelasPedido(long pPedido)
        {
            // Deletes every instalment of the order; Excluir calls it after marking the order
            // deleted.
            CN.ExecutarQuery("DELETE FROM parcelapedido WHERE ppe_pedido_IN = @pedido", P("@pedido", pPedido));
        }

        public void IncluirParcelaPedidoVenda(long pPedido, int pEmpresa, string pTipo, int pParcela, DateTime pVencimento, double pValor)
        {
            // Adds one instalment row with the number, due date and value the caller gives;
            // nothing here checks them against the order total.
            CN.ExecutarQuery("INSERT INTO parcelapedido (ppe_pedido_IN, ppe_empresa_IN, ppe_tipo_CH, ppe_parcela_IN, ppe_vencimento_DT, ppe_valor_DB) " +
                "VALUES (@pedido, @empresa, @tipo, @parcela, @vencimento, @valor)", P("@pedido", pPedido), P("@empresa", pEmpresa), P("@tipo", pTipo),
                P("@parcela", pParcela), P("@vencimento", pVencimento), P("@valor", pValor));
        }

        public void RetornarParcelasPedido(long pPedido, ref DataTable pDT)
        {
            // Ordered by instalment number.
            CN.ExecutarQuery("SELECT ppe_parcela_IN, ppe_vencimento_DT, ppe_valor_DB FROM parcelapedido WHERE ppe_pedido_IN = @pedido ORDER BY ppe_parcela_IN",
                ref pDT, P("@pedido", pPedido));
        }

        /// <summary>The order's header with its client's and operation's data; null when it does not exist.</summary>
        public void RetornarPedidoPorCodigo(long pCodigo, ref DataRow pDR)
        {
            pDR = null;
            // A long argument picks this overload over the int one in the NF-e file. The invoice
            // join can match several invoices of one order, and LIMIT 1 keeps a single row. When
            // the order has no invoice, nfs_codigo_IN is 0 and nfs_numero_IN is ''. An order whose
            // client row is missing yields no row.
            CN.ExecutarQuery("SELECT pedido.*, cli_nome_VC, IFNULL(nfs_codigo_IN, 0) AS nfs_codigo_IN, IFNULL(nfs_numero_IN, '') AS nfs_numero_IN " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN notafiscalsaida ON nfs_pedido_IN = ped_codigo_IN " +
                "WHERE ped_codigo_IN = @codigo LIMIT 1", ref pDR, P("@codigo", pCodigo));
        }

        public bool VerificaSePedidoFoiFinalizado(long pCodigo)
        {
            // Finalized means exactly status 3, so an order reopened by EstornarFinalizacao no
            // longer counts.
            return Existe("SELECT 1 FROM pedido WHERE ped_codigo_IN = @codigo AND ped_status_IN = 3", P("@codigo", pCodigo));
        }

        /// <summary>An outgoing invoice names the order.</summary>
        public bool VerificaSePedidoPossuiNFe(int pCodigo)
        {
            // Takes an int code, unlike its neighbours' long codes. Any invoice row naming the
            // order counts, whatever its status.
            return Existe("SELECT 1 FROM notafiscalsaida WHERE nfs_pedido_IN = @codigo", P("@codigo", pCodigo));
        }

        /// <summary>A receivable title was made for the order.</summary>
        public bool VerificaSeGerouFinanceiro(long pCodigo)
        {
            // Looks at the movement rows, not at the ped_gerouFinanceiro_BT flag, so the two
            // answers can differ.
            return Existe("SELECT 1 FROM movimentacaofinanceira WHERE mof_pedido_IN = @codigo", P("@codigo", pCodigo));
        }

        public int RetornaCodigoEnderecoPedido(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(ped_endereco_IN, 0) AS endereco FROM pedido WHERE ped_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            // Gives 0 both when the order does not exist and when it has no address.
            return dr == null ? 0 : int.Parse(dr["endereco"].ToString());
        }

        public bool VerificaSePedidoJaFoiImpresso(int pCodigo)
        {
            // Printed here means the label print date is set, which VTEx_AtualizaPedidoEmSeparaco
            // writes.
            return Existe("SELECT 1 FROM pedido WHERE ped_codigo_IN = @codigo AND ped_dataimpressaoetiqueta_DT IS NOT NULL", P("@codigo", pCodigo));
        }

        /// <summary>The order's picking slip was printed: an open order goes to separation (status 2).</summary>
        public void VTEx_AtualizaPedidoEmSeparaco(string pCodigo)
        {
            // Stamps the print date on every call. The status changes only from 1 to 2, so a
            // finalized (3) or deleted (4) order keeps its status.
            CN.ExecutarQuery("UPDATE pedido SET ped_dataimpressaoetiqueta_DT = NOW(), ped_status_IN = IF(ped_status_IN = 1, 2, ped_status_IN) WHERE ped_codigo_IN = @codigo",
                P("@codigo", pCodigo));
        }

        public void AlterarStatusParaImpresso(int pNotaFiscal)
        {
            // Matches by invoice number, not by invoice code, so every invoice row with that
            // number is marked printed.
            CN.ExecutarQuery("UPDATE notafiscalsaida SET nfs_impresso_BT = 1 WHERE nfs_numero_IN = @numero", P("@numero", pNotaFiscal));
        }

        /// <summary>
        /// The order list of Browser_Pedido: status, payment (1 paid, 2 part, 3 open) and picking
        /// (1 all confirmed, 2 part, 0 none) codes, dates, parties, values and delivery.
        /// </summary>
        public void RetornarPedidosPorFiltro(int pCliente, string pStatus, bool pFiltraEmissao, DateTime pDaEmissao, DateTime pAteEmissao,
            bool pFiltraFinalizacao, DateTime pDaFinalizacao, DateTime pAteFinalizacao, bool pFiltraPrevisao, DateTime pDaPrevisao, DateTime pAtePrevisao,
            string pCodigos, int pVendedor, int pOperacao, int pTransportadora, string pPagamento, ref DataTable pDT)
        {
            // The filter text only adds placeholders; every value is still sent as a parameter in
            // the query call.
            string filtro = "";
            // "SIM" and "PARCIAL" pick paid (1) and partly paid (2). "NÃO" takes every other
            // value, including NULL, and any other text adds no payment filter.
            if (pPagamento == "SIM") filtro += " AND ped_pago_BT = 1";
            else if (pPagamento == "PARCIAL") filtro += " AND ped_pago_BT = 2";
            else if (pPagamento == "NÃO") filtro += " AND IFNULL(ped_pago_BT, 0) NOT IN (1, 2)";
            if (pCliente > 0) filtro += " AND ped_cliente_IN = @cliente";
            // pStatus is a comma list of codes such as "1,3", tested with FIND_IN_SET. With no
            // status given, only deleted orders (status 4) are left out.
            if (pStatus != "") filtro += " AND FIND_IN_SET(ped_status_IN, @status)";
            else filtro += " AND ped_status_IN <> 4";
            // Date ranges compare date parts only, so the end day counts in full.
            if (pFiltraEmissao) filtro += " AND DATE(ped_datainclusao_DT) BETWEEN DATE(@daemissao) AND DATE(@ateemissao)";
            // An order never finalized has a NULL finalization date, so it drops out when this
            // filter is on.
            if (pFiltraFinalizacao) filtro += " AND DATE(ped_datafinalizacao_DT) BETWEEN DATE(@dafinalizacao) AND DATE(@atefinalizacao)";
            if (pFiltraPrevisao) filtro += " AND DATE(ped_previsaoentrega_DT) BETWEEN DATE(@daprevisao) AND DATE(@ateprevisao)";
            // Order codes come as a comma list. Spaces are stripped in the parameter because
            // FIND_IN_SET does not trim, so "10, 12" becomes "10,12".
            if (pCodigos != "") filtro += " AND FIND_IN_SET(ped_codigo_IN, @codigos)";
            if (pVendedor > 0) filtro += " AND ped_vendedor_IN = @vendedor";
            if (pOperacao > 0) filtro += " AND ped_operacao_IN = @operacao";
            if (pTransportadora > 0) filtro += " AND ped_transportadora_IN = @transportadora";
            // Grouping by order lets the item sums work across the LEFT JOIN. conferencia gives 1
            // for 10 ordered and 10 confirmed, 2 for 4 confirmed and 0 for none; an order without
            // items has NULL sums and also gets 0. pago keeps 1 or 2 and shows anything else as 3.
            // faturar is 'Sim' only for status 3, and danfe is the highest invoice number or ''.
            // Freight codes 0 to 2 get names, and any other value becomes 'Sem Frete'.
            CN.ExecutarQuery("SELECT ped_codigo_IN, ped_status_IN, IF(IFNULL(ped_pago_BT, 0) IN (1, 2), ped_pago_BT, 3) AS pago, " +
                "IF(SUM(ite_conferido_DB) >= SUM(ite_quantidade_DB) AND SUM(ite_quantidade_DB) > 0, 1, IF(SUM(ite_conferido_DB) > 0, 2, 0)) AS conferencia, " +
                "IF(ped_status_IN = 3, 'Sim', 'Não') AS faturar, IFNULL(MAX(nfs_numero_IN), '') AS danfe, ped_datainclusao_DT, ped_previsaoentrega_DT, " +
                "ped_datafinalizacao_DT, ped_cliente_IN, cli_nome_VC, IFNULL(ven_nome_VC, '') AS ven_nome_VC, ped_valor_DB, " +
                "IFNULL(SUM(ite_conferido_DB * ite_preco_DB), 0) AS atendido, ped_creditousado_DB, ped_custo_DB, ped_lucro_DB, " +
                "IFNULL(SUM(ite_quantidade_DB), 0) AS itens, IFNULL(SUM(ite_conferido_DB), 0) AS atendidos, ped_valorprodutos_DB, ped_valordesconto_DB, ped_dataexclusao_DT, IFNULL(ped_observacao_VC, '') AS ped_observacao_VC, cli_ddd_IN, " +
                "cli_telefone_VC, IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, cli_cpf_VC) AS cnpjcpf, IFNULL(ven_telefone_VC, '') AS ven_telefone_VC, " +
                "IFNULL(end_cep_VC, '') AS end_cep_VC, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(end_cidade_VC, '') AS end_cidade_VC, " +
                "IFNULL(ped_usuario_VC, '') AS ped_usuario_VC, IFNULL(ped_tipoenvio_VC, '') AS ped_tipoenvio_VC, " +
                "CASE ped_tipodefrete_IN WHEN 0 THEN 'Emitente' WHEN 1 THEN 'Destinatário' WHEN 2 THEN 'Terceiros' ELSE 'Sem Frete' END AS tipofrete, " +
                "IFNULL(tra_razaosocial_VC, '') AS tra_nome_VC " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = ped_vendedor_IN " +
                "LEFT JOIN itempedido ON ite_pedido_IN = ped_codigo_IN LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN " +
                "LEFT JOIN uf ON uf_codigo_IN = end_uf_IN LEFT JOIN transportadora ON tra_codigo_IN = ped_transportadora_IN " +
                "LEFT JOIN notafiscalsaida ON nfs_pedido_IN = ped_codigo_IN " +
                "WHERE ped_empresa_IN = @empresa" + filtro + " GROUP BY ped_codigo_IN ORDER BY ped_codigo_IN DESC", ref pDT,
                P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), P("@cliente", pCliente), P("@status", pStatus), P("@daemissao", pDaEmissao),
                P("@ateemissao", pAteEmissao), P("@dafinalizacao", pDaFinalizacao), P("@atefinalizacao", pAteFinalizacao), P("@daprevisao", pDaPrevisao),
                P("@ateprevisao", pAtePrevisao), P("@codigos", pCodigos.Replace(" ", "")), P("@vendedor", pVendedor), P("@operacao", pOperacao),
                P("@transportadora", pTransportadora));
        }

        /// <summary>
        /// The items of the orders (status other than deleted) with what was confirmed and what is
        /// missing; pAgruparPorProduto sums them per SKU.
        /// </summary>
        public void RetornarPedidosXProduto(int pCliente, string pStatus, bool pFiltraEmissao, DateTime pDaEmissao, DateTime pAteEmissao, string pCodigos,
            int pProduto, bool pAgruparPorProduto, bool pSomenteComFalta, ref DataTable pDT)
        {
            // Applies the same client, status, emission and code filters as
            // RetornarPedidosPorFiltro, without the payment, finalization, forecast, seller,
            // operation and carrier ones.
            string filtro = "";
            if (pCliente > 0) filtro += " AND ped_cliente_IN = @cliente";
            if (pStatus != "") filtro += " AND FIND_IN_SET(ped_status_IN, @status)";
            else filtro += " AND ped_status_IN <> 4";
            if (pFiltraEmissao) filtro += " AND DATE(ped_datainclusao_DT) BETWEEN DATE(@daemissao) AND DATE(@ateemissao)";
            if (pCodigos != "") filtro += " AND FIND_IN_SET(ped_codigo_IN, @codigos)";
            // The product filter and the missing-only filter act on item rows before grouping, so
            // a SKU total counts only the matching items.
            if (pProduto > 0) filtro += " AND ite_produto_IN = @produto";
            if (pSomenteComFalta) filtro += " AND ite_quantidade_DB > ite_conferido_DB";
            // The INNER JOINs drop orders without items and items whose product row is missing.
            // Grouped by ite_sku_IN, the rows of all orders for one SKU sum together, with the
            // earliest inclusion and forecast dates and the latest finalization. Otherwise each
            // item is its own row. falta is the ordered quantity less the confirmed one, so 10 and
            // 6 give 4.
            CN.ExecutarQuery("SELECT MIN(ped_datainclusao_DT) AS ped_datainclusao_DT, MIN(ped_previsaoentrega_DT) AS ped_previsaoentrega_DT, " +
                "MAX(ped_datafinalizacao_DT) AS ped_datafinalizacao_DT, cli_nome_VC, ped_codigo_IN, pro_referencia_CH, pro_descricao_VC, " +
                "IFNULL(cor_descricao_VC, '') AS cor_descricao_VC, IFNULL(tam_descricao_VC, '') AS tam_descricao_VC, SUM(ite_quantidade_DB) AS quantidade, " +
                "SUM(ite_conferido_DB) AS separado, SUM(ite_quantidade_DB - ite_conferido_DB) AS falta, IFNULL(for_nomefantasia_VC, '') AS fornecedor " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN " +
                "INNER JOIN produto ON pro_codigo_IN = ite_produto_IN LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN " +
                "LEFT JOIN fornecedor ON for_codigo_IN = pro_fornecedor_IN WHERE ped_empresa_IN = @empresa" + filtro +
                (pAgruparPorProduto ? " GROUP BY ite_sku_IN ORDER BY pro_descricao_VC" : " GROUP BY ite_codigo_IN ORDER BY ped_codigo_IN DESC, ite_codigo_IN"),
                ref pDT, P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), P("@cliente", pCliente), P("@status", pStatus),
                P("@daemissao", pDaEmissao), P("@ateemissao", pAteEmissao), P("@codigos", pCodigos.Replace(" ", "")), P("@produto", pProduto));
        }
    }
}

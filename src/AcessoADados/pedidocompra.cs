/*
 * Handles purchase orders, their payable instalments, follow-up orders for pending quantities and
 * the purchase-suggestion quotes. Incluir and Alterar share the parameters from Cabecalho and the
 * SET text in CamposCabecalho, so both write the same header columns. Codigopedidocompra reads
 * LAST_INSERT_ID and has to follow the insert on the same connection. An order moves by status:
 * Finalizar sets 2, Estornar returns it to 1 after removing its financial titles, and Excluir sets
 * 3. The suggestion methods keep sugestaocompra quotes per SKU, which RetornarSugestaoDeCompra
 * joins to stock and minimums.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class pedidocompra : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "pedidocompra";
            _CampoPK = "pcp_codigo_IN";
        }

        /// <summary>The instalments of the purchase order's payable title.</summary>
        public void RetornaDadosPagamento(int pCodigo, ref DataTable pDT)
        {
            // Only payable titles (mof_receber_BT 0) and active instalments appear, earliest due
            // first. An order without a generated title returns an empty table.
            CN.ExecutarQuery("SELECT par_codigo_IN, par_parcela_IN, par_vencimento_DT, par_valor_DB " +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " +
                "WHERE mof_pedidocompra_IN = @codigo AND mof_receber_BT = 0 AND par_ativo_BT = 1 ORDER BY par_vencimento_DT, par_parcela_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        // Purchase orders (status 1 open, 2 finalized, 3 deleted) and purchase suggestions

        private static MySqlParameter[] Cabecalho(int pFornecedor, double pTotal, double pDesconto, DateTime pPrevisao, double pQtdItens, string pObservacao,
            int pVolume, int pArmazem, bool pAtualizarCusto, bool pAtualizaPrecoVenda, bool pMovimentarEstoque, double pFrete, double pImpostos, bool pGerarFinanceiro)
        {
            // These names must match the placeholders in CamposCabecalho. A header column added to
            // one and not the other breaks both Incluir and Alterar.
            return new[] { P("@fornecedor", pFornecedor), P("@total", pTotal), P("@desconto", pDesconto), P("@previsao", pPrevisao), P("@qtditens", pQtdItens),
                P("@obs", pObservacao), P("@volume", pVolume), P("@armazem", pArmazem), P("@custo", pAtualizarCusto), P("@precovenda", pAtualizaPrecoVenda),
                P("@estoque", pMovimentarEstoque), P("@frete", pFrete), P("@impostos", pImpostos), P("@financeiro", pGerarFinanceiro) };
        }

        /// <summary>
        /// The same text follows SET in both the INSERT and the UPDATE, so a new order and an edit
        /// touch exactly the same header columns.
        /// </summary>
        private const string CamposCabecalho = "pcp_fornecedor_IN = @fornecedor, pcp_valortotal_DB = @total, pcp_valordesconto_DB = @desconto, pcp_previsao_DT = @previsao, " +
            "pcp_qtditens_DB = @qtditens, pcp_observacao_VC = @obs, pcp_volume_IN = @volume, pcp_armazem_IN = @armazem, pcp_atualizarcusto_BT = @custo, " +
            "pcp_atualizaprecovenda_BT = @precovenda, pcp_movimentarestoque_BT = @estoque, pcp_valorfrete_DB = @frete, pcp_valorimpostos_DB = @impostos, pcp_gerarfinanceiro_BT = @financeiro";

        public void Incluir(int pFornecedor, DateTime pData, int pStatus, double pTotal, double pDesconto, DateTime pPrevisao, string pUsuario, double pQtdItens,
            string pObservacao, int pVolume, bool pCompraProduto, int pArmazem, bool pAtualizarCusto, bool pAtualizaPrecoVenda, bool pMovimentarEstoque,
            double pFrete, double pImpostos, bool pGerarFinanceiro)
        {
            // The collection initializer appends the insert-only values (date, status, user, kind
            // and company) after the shared header ones; they bind by name, not by position.
            var p = new System.Collections.Generic.List<MySqlParameter>(Cabecalho(pFornecedor, pTotal, pDesconto, pPrevisao, pQtdItens, pObservacao, pVolume, pArmazem,
                pAtualizarCusto, pAtualizaPrecoVenda, pMovimentarEstoque, pFrete, pImpostos, pGerarFinanceiro))
                { P("@data", pData), P("@status", pStatus), P("@usuario", pUsuario), P("@produto", pCompraProduto), P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa) };
            // MySQL's INSERT ... SET form lets the shared column = value text serve an insert as
            // well. The company comes from the running environment. No code is returned here, so
            // Codigopedidocompra has to be called next.
            CN.ExecutarQuery("INSERT INTO pedidocompra SET " + CamposCabecalho + ", pcp_dataemissao_DT = @data, pcp_status_IN = @status, pcp_usuario_VC = @usuario, " +
                "pcp_compraproduto_BT = @produto, pcp_empresa_IN = @empresa", p.ToArray());
        }

        /// <summary>The code of the order just written on this connection.</summary>
        public int Codigopedidocompra()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        public void Alterar(int pCodigo, int pFornecedor, double pTotal, double pDesconto, DateTime pData, DateTime pPrevisao, double pQtdItens, string pObservacao,
            int pVolume, int pArmazem, bool pAtualizarCusto, bool pAtualizaPrecoVenda, bool pMovimentarEstoque, double pFrete, double pImpostos, bool pGerarFinanceiro)
        {
            var p = new System.Collections.Generic.List<MySqlParameter>(Cabecalho(pFornecedor, pTotal, pDesconto, pPrevisao, pQtdItens, pObservacao, pVolume, pArmazem,
                pAtualizarCusto, pAtualizaPrecoVenda, pMovimentarEstoque, pFrete, pImpostos, pGerarFinanceiro)) { P("@data", pData), P("@codigo", pCodigo) };
            // Status, user, kind and company stay as Incluir wrote them; only the header columns
            // and the emission date change.
            CN.ExecutarQuery("UPDATE pedidocompra SET " + CamposCabecalho + ", pcp_dataemissao_DT = @data WHERE pcp_codigo_IN = @codigo", p.ToArray());
        }

        public void Finalizar(int pCodigo, string pUsuario, double pDesconto, double pTotalAtendido, double pQtdItens, int pVolume, string pObservacao,
            double pQtdAtendida, double pTotal, bool pAtualizarCusto, bool pAtualizaPrecoVenda, DateTime pPrevisao)
        {
            // Sets status 2 with the database time as the delivery date. The totals passed here
            // replace the header's, and the atendido columns record what was received.
            CN.ExecutarQuery("UPDATE pedidocompra SET pcp_status_IN = 2, pcp_dataentrega_DT = NOW(), pcp_usuariofinalizacao_VC = @usuario, pcp_valordesconto_DB = @desconto, " +
                "pcp_valoratendido_DB = @atendido, pcp_qtditens_DB = @qtditens, pcp_volume_IN = @volume, pcp_observacao_VC = @obs, pcp_qtdatendida_DB = @qtdatendida, " +
                "pcp_valortotal_DB = @total, pcp_atualizarcusto_BT = @custo, pcp_atualizaprecovenda_BT = @precovenda, pcp_previsao_DT = @previsao WHERE pcp_codigo_IN = @codigo",
                P("@usuario", pUsuario), P("@desconto", pDesconto), P("@atendido", pTotalAtendido), P("@qtditens", pQtdItens), P("@volume", pVolume), P("@obs", pObservacao),
                P("@qtdatendida", pQtdAtendida), P("@total", pTotal), P("@custo", pAtualizarCusto), P("@precovenda", pAtualizaPrecoVenda), P("@previsao", pPrevisao), P("@codigo", pCodigo));
        }

        /// <summary>The finalized order opens again; its payable titles go.</summary>
        public void Estornar(int pCodigo, bool pAtualizarCusto)
        {
            // The instalments go first, through a join on their title, then the titles, and then
            // the order reopens. If the titles went first, their instalments could no longer be
            // found through mof_pedidocompra_IN. Every title carrying this order code is removed,
            // whether payable or receivable, and the delivery date is cleared.
            CN.ExecutarQuery("DELETE parcelamovfinanceira FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_pedidocompra_IN = @codigo; DELETE FROM movimentacaofinanceira WHERE mof_pedidocompra_IN = @codigo; " +
                "UPDATE pedidocompra SET pcp_status_IN = 1, pcp_dataentrega_DT = NULL, pcp_atualizarcusto_BT = @custo WHERE pcp_codigo_IN = @codigo",
                P("@codigo", pCodigo), P("@custo", pAtualizarCusto));
        }

        public void Excluir(int pCodigo)
        {
            // The row stays with status 3, which RetornaValorCompradoPorPeriodo leaves out and
            // which RetornarPedidos lists only for pStatus 0 or 3.
            CN.ExecutarQuery("UPDATE pedidocompra SET pcp_status_IN = 3 WHERE pcp_codigo_IN = @codigo", P("@codigo", pCodigo));
        }

        public int RetornaStatus(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT pcp_status_IN FROM pedidocompra WHERE pcp_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            // 0 stands for an order that was not found.
            return dr == null ? 0 : Convert.ToInt32(dr["pcp_status_IN"]);
        }

        /// <summary>A new open order of the same supplier with the pending quantities of pCodigo.</summary>
        public void GerarPedidoCompraNovaQuantidade(int pCodigo, ref int pNovoPedido, string pUsuario)
        {
            // The copy keeps the supplier, the settings and the expected date, takes the current
            // time as emission and status 1, and points pcp_pedidoorigem_IN at the source order.
            // RetornarPedidos shows that link as parcial 4. Totals are not copied; they are summed
            // from the items below.
            CN.ExecutarQuery("INSERT INTO pedidocompra (pcp_empresa_IN, pcp_fornecedor_IN, pcp_dataemissao_DT, pcp_previsao_DT, pcp_status_IN, pcp_observacao_VC, pcp_volume_IN, " +
                "pcp_compraproduto_BT, pcp_armazem_IN, pcp_atualizarcusto_BT, pcp_atualizaprecovenda_BT, pcp_movimentarestoque_BT, pcp_gerarfinanceiro_BT, pcp_usuario_VC, pcp_pedidoorigem_IN) " +
                "SELECT pcp_empresa_IN, pcp_fornecedor_IN, NOW(), pcp_previsao_DT, 1, pcp_observacao_VC, pcp_volume_IN, pcp_compraproduto_BT, pcp_armazem_IN, pcp_atualizarcusto_BT, " +
                "pcp_atualizaprecovenda_BT, pcp_movimentarestoque_BT, pcp_gerarfinanceiro_BT, @usuario, pcp_codigo_IN FROM pedidocompra WHERE pcp_codigo_IN = @codigo",
                P("@usuario", pUsuario), P("@codigo", pCodigo));
            // LAST_INSERT_ID follows the latest insert on the connection, so the new code is read
            // before the item insert below.
            pNovoPedido = Codigopedidocompra();
            // Only items with a pending quantity above 0 are copied, each taking that quantity and
            // a value of pending × cost: 3 pending at 12.50 gives 37.50. The new header's quantity
            // and value are then summed from the copied items.
            CN.ExecutarQuery("INSERT INTO itenspedidocompra (ipc_pedidocompra_IN, ipc_status_IN, ipc_produto_IN, ipc_materiaprima_IN, ipc_cor_IN, ipc_tamanho_IN, ipc_sku_IN, " +
                "ipc_quantidade_DB, ipc_custo_DB, ipc_valortotal_DB, ipc_fatorconversao_DB) SELECT @novo, 1, ipc_produto_IN, ipc_materiaprima_IN, ipc_cor_IN, ipc_tamanho_IN, ipc_sku_IN, " +
                "ipc_quantidadependente_DB, ipc_custo_DB, ipc_quantidadependente_DB * ipc_custo_DB, ipc_fatorconversao_DB FROM itenspedidocompra " +
                "WHERE ipc_pedidocompra_IN = @codigo AND ipc_quantidadependente_DB > 0; " +
                "UPDATE pedidocompra SET pcp_qtditens_DB = (SELECT SUM(ipc_quantidade_DB) FROM itenspedidocompra WHERE ipc_pedidocompra_IN = @novo), " +
                "pcp_valortotal_DB = (SELECT SUM(ipc_valortotal_DB) FROM itenspedidocompra WHERE ipc_pedidocompra_IN = @novo) WHERE pcp_codigo_IN = @novo",
                P("@novo", pNovoPedido), P("@codigo", pCodigo));
        }

        public void AtualizaNotaFiscalCompraParaComercializacao(int pCodigo, int pNotaFiscal)
        {
            // RetornarPedidos returns this link as nfe, 0 when unset.
            CN.ExecutarQuery("UPDATE pedidocompra SET pcp_notafiscalcompra_IN = @nota WHERE pcp_codigo_IN = @codigo", P("@nota", pNotaFiscal), P("@codigo", pCodigo));
        }

        /// <summary>The total of the orders (not deleted) issued between the dates.</summary>
        public double RetornaValorCompradoPorPeriodo(DateTime pInicio, DateTime pFim)
        {
            DataRow dr = null;
            // Each order counts its total minus its discount, and status 3 is left out. Comparing
            // DATE() of the emission with date-only bounds includes every time on pFim's day.
            CN.ExecutarQuery("SELECT IFNULL(SUM(pcp_valortotal_DB - pcp_valordesconto_DB), 0) AS total FROM pedidocompra WHERE pcp_status_IN <> 3 " +
                "AND DATE(pcp_dataemissao_DT) BETWEEN @inicio AND @fim", ref dr, P("@inicio", pInicio.Date), P("@fim", pFim.Date));
            return Convert.ToDouble(dr["total"]);
        }

        /// <summary>
        /// The orders for the list: pStatus 0 every one; the supplier (0 every one), the code (0 every
        /// one), a product/colour/size held by an item (0 any) and the emission and expected dates.
        /// </summary>
        public void RetornarPedidos(ref DataTable pDT, bool pCompraProduto, int pStatus, int pCodigo, int pFornecedor, bool pEmissao, DateTime pDe, DateTime pAte,
            bool pPrevisao, DateTime pPrevisaoDe, DateTime pPrevisaoAte, int pProduto, int pCor, int pTamanho)
        {
            // Each filter follows the 0-means-off pattern, with the bools sent as 0 or 1. parcial
            // is 4 for an order created by GerarPedidoCompraNovaQuantidade and 0 otherwise. Colour
            // and size narrow only inside the product filter and are ignored at 0. pCompraProduto
            // always filters, so the two kinds of order never mix.
            CN.ExecutarQuery("SELECT pcp_status_IN, pcp_codigo_IN, pcp_fornecedor_IN, for_razaosocial_VC, pcp_dataemissao_DT, pcp_previsao_DT, pcp_dataentrega_DT, pcp_qtditens_DB, " +
                "pcp_valortotal_DB, pcp_qtdatendida_DB, pcp_valoratendido_DB, IF(IFNULL(pcp_pedidoorigem_IN, 0) > 0, 4, 0) AS parcial, IFNULL(pcp_notafiscalcompra_IN, 0) AS nfe, pcp_usuario_VC " +
                "FROM pedidocompra LEFT JOIN fornecedor ON for_codigo_IN = pcp_fornecedor_IN WHERE pcp_compraproduto_BT = @produto AND (@status = 0 OR pcp_status_IN = @status) " +
                "AND (@codigo = 0 OR pcp_codigo_IN = @codigo) AND (@fornecedor = 0 OR pcp_fornecedor_IN = @fornecedor) " +
                "AND (@emissao = 0 OR DATE(pcp_dataemissao_DT) BETWEEN @de AND @ate) AND (@previsao = 0 OR DATE(pcp_previsao_DT) BETWEEN @pde AND @pate) " +
                "AND (@item = 0 OR EXISTS (SELECT 1 FROM itenspedidocompra WHERE ipc_pedidocompra_IN = pcp_codigo_IN AND ipc_produto_IN = @item " +
                "AND (@cor = 0 OR ipc_cor_IN = @cor) AND (@tamanho = 0 OR ipc_tamanho_IN = @tamanho))) ORDER BY pcp_codigo_IN DESC", ref pDT,
                P("@produto", pCompraProduto), P("@status", pStatus), P("@codigo", pCodigo), P("@fornecedor", pFornecedor), P("@emissao", pEmissao), P("@de", pDe.Date),
                P("@ate", pAte.Date), P("@previsao", pPrevisao), P("@pde", pPrevisaoDe.Date), P("@pate", pPrevisaoAte.Date), P("@item", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
        }

        public void RetornarPedidoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // A missing supplier row leaves for_razaosocial_VC null rather than dropping the
            // order.
            CN.ExecutarQuery("SELECT pedidocompra.*, for_razaosocial_VC FROM pedidocompra LEFT JOIN fornecedor ON for_codigo_IN = pcp_fornecedor_IN WHERE pcp_codigo_IN = @codigo",
                ref pDR, P("@codigo", pCodigo));
        }

        public void IncluirSugestcaoDeCompra(int pProduto, int pCor, int pTamanho, double pQuantidade, double pQuantidadeCotada, double pCusto, string pObservacao, int pSku)
        {
            // The user is the environment's logged-in login, not a parameter.
            CN.ExecutarQuery("INSERT INTO sugestaocompra (sug_produto_IN, sug_cor_IN, sug_tamanho_IN, sug_sku_IN, sug_quantidade_DB, sug_quantidadecotada_DB, sug_custo_DB, " +
                "sug_observacao_VC, sug_data_DT, sug_usuario_VC) VALUES (@produto, @cor, @tamanho, @sku, @qtd, @cotada, @custo, @obs, NOW(), @usuario)",
                P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho), P("@sku", pSku), P("@qtd", pQuantidade), P("@cotada", pQuantidadeCotada), P("@custo", pCusto),
                P("@obs", pObservacao), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }

        /// <summary>Cancels the quotes of the product/colour/size not yet bought.</summary>
        public void ExcluirSugestaoDeCompra(int pProduto, int pCor, int pTamanho)
        {
            // sug_pedidocompra_IN = 0 spares the quotes already tied to an order.
            CN.ExecutarQuery("DELETE FROM sugestaocompra WHERE sug_produto_IN = @produto AND sug_cor_IN = @cor AND sug_tamanho_IN = @tamanho AND sug_pedidocompra_IN = 0",
                P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
        }

        public void AtualizarItensCotados(int pCodigo, double pQuantidade, double pCusto)
        {
            CN.ExecutarQuery("UPDATE sugestaocompra SET sug_quantidade_DB = @qtd, sug_custo_DB = @custo WHERE sug_codigo_IN = @codigo",
                P("@qtd", pQuantidade), P("@custo", pCusto), P("@codigo", pCodigo));
        }

        public void ItemSugestaoComprado(int pCodigo, DateTime pData, int pPedido)
        {
            // Tying the quote to an order takes it out of the open quotes.
            // RetornarSugestaoDeCompra then joins it only with pComprado, and
            // ExcluirSugestaoDeCompra no longer deletes it.
            CN.ExecutarQuery("UPDATE sugestaocompra SET sug_pedidocompra_IN = @pedido, sug_datacompra_DT = @data WHERE sug_codigo_IN = @codigo",
                P("@pedido", pPedido), P("@data", pData), P("@codigo", pCodigo));
        }

        /// <summary>The SKU's quotes of order pPedido leave the open quotes once it is delivered.</summary>
        public void InativarItensCotados_CompraEfetuada(int pSku, int pPedido)
        {
            // sug_ativo_BT 0 hides the quote from RetornarSugestaoDeCompra even with pComprado,
            // because that join requires active quotes.
            CN.ExecutarQuery("UPDATE sugestaocompra SET sug_ativo_BT = 0 WHERE sug_sku_IN = @sku AND sug_pedidocompra_IN = @pedido", P("@sku", pSku), P("@pedido", pPedido));
        }

        public void AtualizarQtdMinimaPorSku(int pSku, int pQuantidade)
        {
            // This is the minimum that RetornarSugestaoDeCompra compares with the SKU's stock.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_estoqueminimo_IN = @qtd WHERE pct_codigo_IN = @sku", P("@qtd", pQuantidade), P("@sku", pSku));
        }

        /// <summary>
        /// The purchase suggestion per active SKU: stock, minimum, the open quote (Codigo 0 without
        /// one) and what to buy (the quote, else what lacks to the minimum). Without pTodos only the
        /// SKUs below their minimum or quoted; pEmCotacao / pSemCotacao keep the quoted / unquoted;
        /// pComprado lists the quotes already bought; pProdutos (codes, comma-separated) narrows them.
        /// </summary>
        public void RetornarSugestaoDeCompra(ref DataTable pDT, bool pTodos, bool pEmCotacao, bool pSemCotacao, bool pComprado, int pFornecedor,
            bool pPeriodo, DateTime pDe, DateTime pAte, string pProdutos)
        {
            // The inner query is wrapped as s so the outer WHERE can use its aliases Codigo and
            // estoque. Stock adds entries ('E') and subtracts every other movement. A SKU without
            // a quote gets Codigo 0 and the SKU's own cost. With stock 3, minimum 5 and no quote,
            // the SKU passes the stock test; with stock 6 and no quote it shows only with pTodos.
            // The supplier filter accepts the product's main supplier or any registered one.
            // pProdutos such as '12,40' is matched by FIND_IN_SET. A SKU with two matching quotes
            // yields two rows.
            CN.ExecutarQuery("SELECT * FROM (SELECT IFNULL(sug_codigo_IN, 0) AS Codigo, pct_codigo_IN AS Sku, pro_codigo_IN AS codProduto, pct_cor_IN AS codCor, pct_tamanho_IN AS codTamanho, " +
                "pro_referencia_CH, pro_descricao_VC, cor_abreviatura_VC, tam_abreviatura_VC, pct_estoqueminimo_IN, " +
                "IFNULL((SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque WHERE mov_sku_IN = pct_codigo_IN), 0) AS estoque, " +
                "IFNULL(sug_custo_DB, pct_custo_DB) AS custo, sug_quantidade_DB, IFNULL(sug_observacao_VC, '') AS observacao, sug_data_DT, IFNULL(sug_pedidocompra_IN, 0) AS pedido " +
                "FROM produtocortamanho INNER JOIN produto ON pro_codigo_IN = pct_produto_IN LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN " +
                "LEFT JOIN sugestaocompra ON sug_sku_IN = pct_codigo_IN AND sug_ativo_BT = 1 AND (sug_pedidocompra_IN = 0 OR @comprado = 1) " +
                "WHERE pct_ativo_BT = 1 AND (@fornecedor = 0 OR pro_fornecedor_IN = @fornecedor OR EXISTS (SELECT 1 FROM produtofornecedor_cadastro WHERE pfc_produto_IN = pro_codigo_IN " +
                "AND pfc_fornecedor_IN = @fornecedor)) AND (@produtos = '' OR FIND_IN_SET(pro_codigo_IN, @produtos))) s " +
                "WHERE (@todos = 1 OR Codigo > 0 OR estoque < pct_estoqueminimo_IN) AND (@emcotacao = 0 OR Codigo > 0) AND (@semcotacao = 0 OR Codigo = 0) " +
                "AND (@periodo = 0 OR DATE(sug_data_DT) BETWEEN @de AND @ate) ORDER BY pro_descricao_VC, codCor, codTamanho", ref pDT,
                P("@comprado", pComprado), P("@fornecedor", pFornecedor), P("@produtos", pProdutos ?? ""), P("@todos", pTodos), P("@emcotacao", pEmCotacao),
                P("@semcotacao", pSemCotacao), P("@periodo", pPeriodo), P("@de", pDe.Date), P("@ate", pAte.Date));
        }
    }
}

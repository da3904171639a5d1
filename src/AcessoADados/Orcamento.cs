/*
 * Stores quote headers in the orcamento table and turns a quote into an order or a counter sale.
 * Incluir and Alterar share the Campos SET list and the parameter array from Parametros, so a new
 * column needs an entry in both. Finalizar copies the header with INSERT ... SELECT and reads the
 * new row's key through Codigoorcamento. It then copies the items under that key and marks the
 * quote finalized with a link to the new row. Estornar follows those links to flag the order or
 * sale deleted, then reopens the quote.
 */
using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Quotes: status 1 open, 2 finalized into an order (orc_pedido_IN) or a counter sale
    /// (orc_vendabalcao_IN), 3 deleted.
    /// </summary>
    class Orcamento : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "orcamento";
            _CampoPK = "orc_codigo_IN";
        }

        /// <summary>
        /// Shared by the INSERT and the UPDATE. Company, status and type are left out of it, so
        /// they are set only when a quote is created and Alterar never changes them.
        /// </summary>
        const string Campos = "orc_datainclusao_DT = @data, orc_cliente_IN = @cliente, orc_vendedor_IN = @vendedor, orc_valor_DB = @valor, " +
            "orc_valoroutrasdespesas_DB = @outras, orc_valorfrete_DB = @frete, orc_valorprodutos_DB = @produtos, orc_valorcomissao_DB = @comissao, " +
            "orc_qtditens_DB = @itens, orc_custo_DB = @custo, orc_lucro_DB = @lucro, orc_amarracaocomissao_IN = @amarracao, orc_percentualcomissao_DB = @pcomissao, " +
            "orc_tabelapreco_IN = @tabela, orc_valordesconto_DB = @desconto, orc_transportadora_IN = @transportadora, orc_observacao_VC = @obs, " +
            "orc_ativo_BT = @ativo, orc_linhas_IN = @linhas, orc_vendapdv_BT = @pdv, orc_valoripi_DB = @ipi, orc_valorst_DB = @st, orc_operacao_IN = @operacao, " +
            "orc_endereco_IN = @endereco, orc_armazem_IN = @armazem, orc_tipodefrete_IN = @tipofrete, orc_pesoliquido_DB = @liquido, orc_pesobruto_DB = @bruto, " +
            "orc_volume_IN = @volume";

        /// <summary>The header fields; pCodigo is the quote's code, or in Incluir its type (@tipo).</summary>
        private MySqlConnector.MySqlParameter[] Parametros(long pCodigo, DateTime pData, int pCliente, int pVendedor, double pValor, double pOutras, double pFrete,
            double pProdutos, double pComissao, double pItens, double pCusto, double pLucro, int pAmarracao, double pPercentualComissao, int pTabela,
            double pDesconto, int pTransportadora, string pObservacao, bool pAtivo, int pLinhas, bool pVendaPDV, double pIPI, double pST, int pOperacao,
            int pEndereco, int pArmazem, int pTipoDeFrete, double pPesoLiquido, double pPesoBruto, int pVolume)
        {
            // pCodigo fills both @codigo and @tipo, so one array serves the UPDATE, which reads
            // @codigo, and the INSERT, which reads @tipo. @empresa is the company of the current
            // environment instance, not a caller argument.
            return new[] { P("@codigo", pCodigo), P("@data", pData), P("@cliente", pCliente), P("@vendedor", pVendedor), P("@valor", pValor), P("@outras", pOutras),
                P("@frete", pFrete), P("@produtos", pProdutos), P("@comissao", pComissao), P("@itens", pItens), P("@custo", pCusto), P("@lucro", pLucro),
                P("@amarracao", pAmarracao), P("@pcomissao", pPercentualComissao), P("@tabela", pTabela), P("@desconto", pDesconto),
                P("@transportadora", pTransportadora), P("@obs", pObservacao), P("@ativo", pAtivo), P("@linhas", pLinhas), P("@pdv", pVendaPDV),
                P("@ipi", pIPI), P("@st", pST), P("@operacao", pOperacao), P("@endereco", pEndereco), P("@armazem", pArmazem), P("@tipofrete", pTipoDeFrete),
                P("@liquido", pPesoLiquido), P("@bruto", pPesoBruto), P("@volume", pVolume), P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), P("@tipo", pCodigo) };
        }

        public void Incluir(int pTipo, DateTime pData, int pCliente, int pVendedor, double pValor, double pOutras, double pFrete, double pProdutos,
            double pComissao, double pItens, double pCusto, double pLucro, int pAmarracao, double pPercentualComissao, int pTabela, double pDesconto,
            int pTransportadora, string pObservacao, bool pAtivo, int pLinhas, bool pVendaPDV, double pIPI, double pST, int pOperacao, int pEndereco,
            int pArmazem, int pTipoDeFrete, double pPesoLiquido, double pPesoBruto, int pVolume)
        {
            // A new quote always starts with status 1 (open) and belongs to the current
            // environment's company.
            CN.ExecutarQuery("INSERT INTO orcamento SET orc_empresa_IN = @empresa, orc_status_IN = 1, orc_tipo_IN = @tipo, " + Campos,
                Parametros(pTipo, pData, pCliente, pVendedor, pValor, pOutras, pFrete, pProdutos, pComissao, pItens, pCusto, pLucro, pAmarracao, pPercentualComissao,
                pTabela, pDesconto, pTransportadora, pObservacao, pAtivo, pLinhas, pVendaPDV, pIPI, pST, pOperacao, pEndereco, pArmazem, pTipoDeFrete,
                pPesoLiquido, pPesoBruto, pVolume));
        }

        public long Codigoorcamento()
        {
            DataRow dr = null;
            // LAST_INSERT_ID gives the key generated by the most recent insert on the connection,
            // so no other insert may run between the insert and this call. Finalizar uses it for
            // the keys of pedido and vendabalcao rows too, not only quotes.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return long.Parse(dr["codigo"].ToString());
        }

        public void Alterar(long pCodigo, DateTime pData, int pCliente, int pVendedor, double pValor, double pOutras, double pFrete, double pProdutos,
            double pComissao, double pItens, double pCusto, double pLucro, int pAmarracao, double pPercentualComissao, int pTabela, double pDesconto,
            int pTransportadora, string pObservacao, bool pAtivo, int pLinhas, bool pVendaPDV, double pIPI, double pST, int pOperacao, int pEndereco,
            int pArmazem, int pTipoDeFrete, double pPesoLiquido, double pPesoBruto, int pVolume)
        {
            // Only the Campos columns change; status, company, type and the order or sale links
            // stay as they were.
            CN.ExecutarQuery("UPDATE orcamento SET " + Campos + " WHERE orc_codigo_IN = @codigo",
                Parametros(pCodigo, pData, pCliente, pVendedor, pValor, pOutras, pFrete, pProdutos, pComissao, pItens, pCusto, pLucro, pAmarracao,
                pPercentualComissao, pTabela, pDesconto, pTransportadora, pObservacao, pAtivo, pLinhas, pVendaPDV, pIPI, pST, pOperacao, pEndereco, pArmazem,
                pTipoDeFrete, pPesoLiquido, pPesoBruto, pVolume));
        }

        public void Excluir(long pCodigo)
        {
            // A soft delete: the row stays with status 3 and inactive. No status condition is
            // checked, so an open or finalized quote is marked the same way.
            CN.ExecutarQuery("UPDATE orcamento SET orc_status_IN = 3, orc_ativo_BT = 0 WHERE orc_codigo_IN = @codigo", P("@codigo", pCodigo));
        }

        /// <summary>
        /// The approved quantities become an open order (or, with pVendaPDV, a counter sale) of
        /// the quote's client; pCodigo receives its code.
        /// </summary>
        public void Finalizar(long pOrcamento, bool pVendaPDV, ref long pCodigo)
        {
            var o = P("@orcamento", pOrcamento);
            if (!pVendaPDV)
            {
                // The order starts with status 1 and not deleted, with inclusion and delivery
                // forecast both NOW(). Its item count is the sum of approved item quantities, not
                // orc_qtditens_DB. For example, approved quantities 2, 0 and 3 give 5. The
                // observation records the source quote's code.
                CN.ExecutarQuery("INSERT INTO pedido (ped_empresa_IN, ped_cliente_IN, ped_vendedor_IN, ped_datainclusao_DT, ped_previsaoentrega_DT, ped_status_IN, " +
                    "ped_excluido_BT, ped_valor_DB, ped_valorprodutos_DB, ped_valordesconto_DB, ped_valorfrete_DB, ped_valoroutrasdespesas_DB, ped_valoripi_DB, " +
                    "ped_valorst_DB, ped_qtditens_DB, ped_custo_DB, ped_lucro_DB, ped_percentualcomissao_DB, ped_valorcomissao_DB, ped_tabelapreco_IN, ped_operacao_IN, " +
                    "ped_endereco_IN, ped_armazem_IN, ped_transportadora_IN, ped_tipodefrete_IN, ped_pesoliquido_DB, ped_pesobruto_DB, ped_volume_IN, ped_observacao_VC) " +
                    "SELECT orc_empresa_IN, orc_cliente_IN, orc_vendedor_IN, NOW(), NOW(), 1, 0, orc_valor_DB, orc_valorprodutos_DB, orc_valordesconto_DB, " +
                    "orc_valorfrete_DB, orc_valoroutrasdespesas_DB, orc_valoripi_DB, orc_valorst_DB, " +
                    "(SELECT SUM(ito_quantidadeaprovada_DB) FROM itemorcamento WHERE ito_orcamento_IN = orc_codigo_IN), orc_custo_DB, orc_lucro_DB, " +
                    "orc_percentualcomissao_DB, orc_valorcomissao_DB, orc_tabelapreco_IN, orc_operacao_IN, orc_endereco_IN, orc_armazem_IN, orc_transportadora_IN, " +
                    "orc_tipodefrete_IN, orc_pesoliquido_DB, orc_pesobruto_DB, orc_volume_IN, CONCAT('Orçamento: ', orc_codigo_IN) FROM orcamento WHERE orc_codigo_IN = @orcamento", o);
                // The key must be read here, before the item insert below runs another INSERT on
                // the connection.
                pCodigo = Codigoorcamento();
                // Only items with an approved quantity above zero are copied, in quote sequence
                // order. The checked quantity equals the approved one. The total is quantity times
                // price, so 3 at 12.50 gives 37.50. The store SKU comes from the LEFT JOIN and
                // becomes 0 when the SKU row has none.
                CN.ExecutarQuery("INSERT INTO itempedido (ite_pedido_IN, ite_produto_IN, ite_cor_IN, ite_tamanho_IN, ite_sku_IN, ite_VTEX_SKU_IN, ite_quantidade_DB, " +
                    "ite_conferido_DB, ite_preco_DB, ite_total_DB, ite_armazem_IN, ite_custoitem_DB, ite_cfop_VC, ite_ipi_DB, ite_icms_DB, ite_icmsst_DB, ite_calculast_BT, " +
                    "ite_mva_DB, ite_mvaoriginal_DB, ite_fcp_DB) SELECT @pedido, ito_produto_IN, ito_cor_IN, ito_tamanho_IN, ito_sku_IN, IFNULL(pct_VTEX_sku_IN, 0), " +
                    "ito_quantidadeaprovada_DB, ito_quantidadeaprovada_DB, ito_preco_DB, ito_quantidadeaprovada_DB * ito_preco_DB, ito_armazem_IN, ito_custo_DB, " +
                    "ito_cfop_VC, ito_ipi_DB, ito_icms_DB, ito_icmsst_DB, ito_calculast_BT, ito_mva_DB, ito_mvaoriginal_DB, ito_fcp_DB FROM itemorcamento " +
                    "LEFT JOIN produtocortamanho ON pct_codigo_IN = ito_sku_IN WHERE ito_orcamento_IN = @orcamento AND ito_quantidadeaprovada_DB > 0 ORDER BY ito_sequencia_IN",
                    P("@pedido", pCodigo), P("@orcamento", pOrcamento));
                // Status 2 plus the order link is what Estornar later joins on to find the order.
                CN.ExecutarQuery("UPDATE orcamento SET orc_status_IN = 2, orc_pedido_IN = @pedido WHERE orc_codigo_IN = @orcamento", P("@pedido", pCodigo), P("@orcamento", pOrcamento));
            }
            else
            {
                // The counter sale keeps only client, seller, product value, discount and the
                // quote's total as net value. Freight, taxes and other costs are not carried over.
                CN.ExecutarQuery("INSERT INTO vendabalcao (ved_cliente_IN, ved_vendedor_IN, ved_datainclusao_DT, ved_valorprodutos_DB, ved_valordesconto_DB, " +
                    "ved_valorliquido_DB, ved_excluido_BT) SELECT orc_cliente_IN, orc_vendedor_IN, NOW(), orc_valorprodutos_DB, orc_valordesconto_DB, orc_valor_DB, 0 " +
                    "FROM orcamento WHERE orc_codigo_IN = @orcamento", o);
                pCodigo = Codigoorcamento();
                // Same filter and order as the order items, but without SKU, warehouse or tax
                // columns.
                CN.ExecutarQuery("INSERT INTO itemvendabalcao (ive_venda_IN, ive_produto_IN, ive_cor_IN, ive_tamanho_IN, ive_quantidade_DB, ive_preco_DB, ive_totalitem_DB) " +
                    "SELECT @venda, ito_produto_IN, ito_cor_IN, ito_tamanho_IN, ito_quantidadeaprovada_DB, ito_preco_DB, ito_quantidadeaprovada_DB * ito_preco_DB " +
                    "FROM itemorcamento WHERE ito_orcamento_IN = @orcamento AND ito_quantidadeaprovada_DB > 0 ORDER BY ito_sequencia_IN", P("@venda", pCodigo), P("@orcamento", pOrcamento));
                CN.ExecutarQuery("UPDATE orcamento SET orc_status_IN = 2, orc_vendabalcao_IN = @venda WHERE orc_codigo_IN = @orcamento", P("@venda", pCodigo), P("@orcamento", pOrcamento));
            }
        }

        /// <summary>Back to open: the order or counter sale the finalization made is deleted.</summary>
        public void Estornar(long pOrcamento)
        {
            var o = P("@orcamento", pOrcamento);
            // Reached only through orc_pedido_IN, so a quote with no linked order updates nothing
            // here. The order gets status 4 and a deletion date.
            CN.ExecutarQuery("UPDATE pedido INNER JOIN orcamento ON orc_pedido_IN = ped_codigo_IN SET ped_status_IN = 4, ped_excluido_BT = 1, ped_dataexclusao_DT = NOW() " +
                "WHERE orc_codigo_IN = @orcamento", o);
            // The counter sale is only flagged as deleted. Both statements run whichever path
            // Finalizar took, since the unlinked join matches nothing.
            CN.ExecutarQuery("UPDATE vendabalcao INNER JOIN orcamento ON orc_vendabalcao_IN = ved_codigo_IN SET ved_excluido_BT = 1 WHERE orc_codigo_IN = @orcamento", P("@orcamento", pOrcamento));
            // This must come after the two updates above: once the links are zeroed, their joins
            // can no longer find the order or sale.
            CN.ExecutarQuery("UPDATE orcamento SET orc_status_IN = 1, orc_pedido_IN = 0, orc_vendabalcao_IN = 0 WHERE orc_codigo_IN = @orcamento", P("@orcamento", pOrcamento));
        }

        public void RetornarOrcamentoPorCodigo(long pCodigo, ref DataRow pDR)
        {
            // Cleared first, so the caller can test for null when no row matches.
            pDR = null;
            // The INNER JOIN with cliente means a quote whose client row is missing returns no row
            // at all. The quote's columns come back together with the client's name.
            CN.ExecutarQuery("SELECT orcamento.*, cli_nome_VC FROM orcamento INNER JOIN cliente ON cli_codigo_IN = orc_cliente_IN WHERE orc_codigo_IN = @codigo",
                ref pDR, P("@codigo", pCodigo));
        }
    }
}

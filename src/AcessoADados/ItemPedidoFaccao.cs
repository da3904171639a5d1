/*
 * Writes and reads the lines of a workshop order in itempedidofaccao and keeps the order's status
 * in pedidofaccao in step with deliveries. Lines are cleared per order and written one at a time,
 * with every quantity and value supplied by the caller. The status update then checks whether any
 * line has a delivered quantity, and the read joins each line to its product, colour and size.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The items of a workshop order: ordered quantity and price, and what came back in 1st, 2nd and 3rd grade.</summary>
    class ItemPedidoFaccao : ClasseBase
    {
        /// <summary>
        /// Sets the inherited _Tabela and _CampoPK to itempedidofaccao and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itempedidofaccao";
            _CampoPK = "ipf_codigo_IN";
        }

        public void ExcluirItens(int pPedido)
        {
            // Deletes every line of the order; the order's status in pedidofaccao is left as it
            // was.
            CN.ExecutarQuery("DELETE FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }

        public void IncluirItem(int pPedido, int pStatus, bool pMovimentaEstoque, int pProduto, int pCor, int pTamanho, double pQuantidade, double pPreco,
            double pTotal, double pValor1, double pValor2, double pValor3, int pQtd1, int pQtd2, int pQtd3, int pQtdEntregue, double pValorEntregue,
            int pQtdPendente, double pValorPendente)
        {
            // The per-grade quantities and values and the delivered and pending amounts go in as
            // the caller worked them out; none is derived here.
            CN.ExecutarQuery("INSERT INTO itempedidofaccao (ipf_pedidofaccao_IN, ipf_status_IN, ipf_movimentaestoque_BT, ipf_produto_IN, ipf_cor_IN, ipf_tamanho_IN, " +
                "ipf_quantidade_DB, ipf_preco_DB, ipf_total_DB, ipf_valor1_DB, ipf_valor2_DB, ipf_valor3_DB, ipf_qtd1_IN, ipf_qtd2_IN, ipf_qtd3_IN, ipf_qtdentregue_IN, " +
                "ipf_valorentregue_DB, ipf_qtdpendente_IN, ipf_valorpendente_DB) VALUES (@pedido, @status, @movimenta, @produto, @cor, @tamanho, @qtd, @preco, @total, " +
                "@valor1, @valor2, @valor3, @qtd1, @qtd2, @qtd3, @qtdentregue, @valorentregue, @qtdpendente, @valorpendente)",
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@status", pStatus), new MySqlParameter("@movimenta", pMovimentaEstoque),
                new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho),
                new MySqlParameter("@qtd", pQuantidade), new MySqlParameter("@preco", pPreco), new MySqlParameter("@total", pTotal),
                new MySqlParameter("@valor1", pValor1), new MySqlParameter("@valor2", pValor2), new MySqlParameter("@valor3", pValor3),
                new MySqlParameter("@qtd1", pQtd1), new MySqlParameter("@qtd2", pQtd2), new MySqlParameter("@qtd3", pQtd3),
                new MySqlParameter("@qtdentregue", pQtdEntregue), new MySqlParameter("@valorentregue", pValorEntregue),
                new MySqlParameter("@qtdpendente", pQtdPendente), new MySqlParameter("@valorpendente", pValorPendente));
        }

        /// <summary>An open order with something delivered is partly delivered (4); with nothing delivered it is back at the workshop (1).</summary>
        public void AtualizarStatusPedidoFaccaoConferenciaParcial(int pPedido)
        {
            // Only orders in status 1 or 4 are changed, so any other status stays. A status 1
            // order with a line showing 5 delivered moves to 4, and a status 4 order whose lines
            // all show 0 delivered goes back to 1.
            CN.ExecutarQuery("UPDATE pedidofaccao SET pfa_status_IN = IF(EXISTS (SELECT 1 FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = @pedido AND ipf_qtdentregue_IN > 0), 4, 1) " +
                "WHERE pfa_codigo_IN = @pedido AND pfa_status_IN IN (1, 4)", new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>The items with the product's reference and name and the colour and size abbreviations.</summary>
        public void RetornarItensPorPedido(int pPedido, ref DataTable pDT)
        {
            // All three joins are left joins without IFNULL, so a line with a missing product,
            // colour or size still appears, with NULL in those columns.
            CN.ExecutarQuery("SELECT itempedidofaccao.*, pro_referencia_CH, pro_descricao_VC, cor_abreviatura_VC, tam_abreviatura_VC FROM itempedidofaccao " +
                "LEFT JOIN produto ON pro_codigo_IN = ipf_produto_IN LEFT JOIN cor ON cor_codigo_IN = ipf_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ipf_tamanho_IN " +
                "WHERE ipf_pedidofaccao_IN = @pedido ORDER BY ipf_codigo_IN", ref pDT, new MySqlParameter("@pedido", pPedido));
        }
    }
}

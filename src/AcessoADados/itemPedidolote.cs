/*
 * Keeps how much of an order's SKU leaves from each lot, one row per lot, order and SKU. Incluir
 * rewrites a lot's row, and the total method sums the rows across lots.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The lots an order's SKUs leave from, with the quantity taken from each lot.</summary>
    class itemPedidolote : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itempedidolote";
            _CampoPK = "itl_codigo_IN";
        }

        public void RetornarItemPedidoLotePorPedidoLoteESku(long pPedido, int pSku, int pLote, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT itl_codigo_IN, itl_quantidade_DB FROM itempedidolote WHERE itl_pedido_IN = @pedido AND itl_sku_IN = @sku AND itl_lote_IN = @lote",
                ref pDR, P("@pedido", pPedido), P("@sku", pSku), P("@lote", pLote));
        }

        public double RetornarTotalItemPedidoPorSkuEPedido(long pPedido, int pSku)
        {
            DataRow dr = null;
            // IFNULL turns the NULL sum of an order or SKU with no lot rows into 0, so the parse
            // below never meets an empty value.
            CN.ExecutarQuery("SELECT IFNULL(SUM(itl_quantidade_DB), 0) AS total FROM itempedidolote WHERE itl_pedido_IN = @pedido AND itl_sku_IN = @sku",
                ref dr, P("@pedido", pPedido), P("@sku", pSku));
            return double.Parse(dr["total"].ToString());
        }

        /// <summary>The lot's quantity for the order's SKU; a quantity typed again replaces the earlier one.</summary>
        public void Incluir(int pLote, long pPedido, int pSku, double pQuantidade)
        {
            // Deleting first and then inserting makes the new quantity replace any earlier one.
            // Typing 5 and later 3 for the same lot leaves a single row of 3, so the SKU's total
            // counts 3, not 8.
            ExcluirPorLotePedidoSku(pLote, pPedido, pSku, pQuantidade);
            CN.ExecutarQuery("INSERT INTO itempedidolote (itl_lote_IN, itl_pedido_IN, itl_sku_IN, itl_quantidade_DB) VALUES (@lote, @pedido, @sku, @qtd)",
                P("@lote", pLote), P("@pedido", pPedido), P("@sku", pSku), P("@qtd", pQuantidade));
        }

        public void ExcluirPorLotePedidoSku(int pLote, long pPedido, int pSku, double pQuantidade)
        {
            CN.ExecutarQuery("DELETE FROM itempedidolote WHERE itl_lote_IN = @lote AND itl_pedido_IN = @pedido AND itl_sku_IN = @sku",
                P("@lote", pLote), P("@pedido", pPedido), P("@sku", pSku));
        }

        public void ExcluirPorPedido(long pPedido)
        {
            // Removes every lot row of the order in one statement, whatever the SKU or lot.
            CN.ExecutarQuery("DELETE FROM itempedidolote WHERE itl_pedido_IN = @pedido", P("@pedido", pPedido));
        }
    }
}

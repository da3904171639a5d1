/*
 * Keeps one row per counter sale, SKU and lot, holding the quantity taken from that lot. Incluir
 * deletes the matching row before inserting, so that triple has a single row after each call. The
 * reads fetch one triple's row or sum a SKU's quantity over all its lots.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The lots a counter sale's SKUs leave from, with the quantity taken from each lot.</summary>
    class ItemVendaBalcaoLote : ClasseBase
    {
        /// <summary>
        /// Sets the inherited _Tabela and _CampoPK to itemvendabalcaolote and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itemvendabalcaolote";
            _CampoPK = "ivl_codigo_IN";
        }

        public void RetornarItemVendaBalcaoLotePorVendaLoteESku(long pPedido, int pSku, int pLote, ref DataRow pDR)
        {
            // The caller's row is cleared first, and the query then fills it through ref.
            pDR = null;
            CN.ExecutarQuery("SELECT ivl_codigo_IN, ivl_quantidade_DB FROM itemvendabalcaolote WHERE ivl_venda_IN = @pedido AND ivl_sku_IN = @sku AND ivl_lote_IN = @lote",
                ref pDR, P("@pedido", pPedido), P("@sku", pSku), P("@lote", pLote));
        }

        public double RetornarTotalItemVendaBalcaoPorSkuEVenda(long pPedido, int pSku)
        {
            DataRow dr = null;
            // Sums the SKU over every lot of the sale, 0 when there is none; 2 from one lot and 3
            // from another give 5.
            CN.ExecutarQuery("SELECT IFNULL(SUM(ivl_quantidade_DB), 0) AS total FROM itemvendabalcaolote WHERE ivl_venda_IN = @pedido AND ivl_sku_IN = @sku",
                ref dr, P("@pedido", pPedido), P("@sku", pSku));
            return double.Parse(dr["total"].ToString());
        }

        /// <summary>The lot's quantity for the sale's SKU; a quantity typed again replaces the earlier one.</summary>
        public void Incluir(int pLote, long pPedido, int pSku, double pQuantidade)
        {
            // The delete on the same lot, sale and SKU runs first, so entering 4 after 3 leaves
            // one row of 4, not 7.
            ExcluirPorLotePedidoSku(pLote, pPedido, pSku, pQuantidade);
            CN.ExecutarQuery("INSERT INTO itemvendabalcaolote (ivl_lote_IN, ivl_venda_IN, ivl_sku_IN, ivl_quantidade_DB) VALUES (@lote, @pedido, @sku, @qtd)",
                P("@lote", pLote), P("@pedido", pPedido), P("@sku", pSku), P("@qtd", pQuantidade));
        }

        public void ExcluirPorLotePedidoSku(int pLote, long pPedido, int pSku, double pQuantidade)
        {
            CN.ExecutarQuery("DELETE FROM itemvendabalcaolote WHERE ivl_lote_IN = @lote AND ivl_venda_IN = @pedido AND ivl_sku_IN = @sku",
                P("@lote", pLote), P("@pedido", pPedido), P("@sku", pSku));
        }
    }
}

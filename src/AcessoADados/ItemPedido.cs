using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ItemPedido : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itempedido";
            _CampoPK = "ite_codigo_IN";
        }

        /// <summary>
        /// The order's items for its picking sheet, with the order's e-commerce number
        /// (Codigo_VTEX, or its own code when it has none); pSomenteNaoConferidos leaves out the
        /// items already checked in full.
        /// </summary>
        public void VTEX_RetornarTodosProdutosPorPedido(int pPedido, ref DataTable pDT, bool pSomenteNaoConferidos)
        {
            CN.ExecutarQuery("SELECT ite_codigo_IN, ite_quantidade_DB, ite_conferido_DB, ite_preco_DB, IFNULL(ite_VTEX_SKU_IN, 0) AS ite_VTEX_SKU_IN, " +
                "pro_codigo_IN, pro_referencia_CH, CONCAT(pro_descricao_VC, IFNULL(CONCAT(' ', cor_descricao_VC), ''), IFNULL(CONCAT(' ', tam_descricao_VC), '')) AS DescricaoProduto, " +
                "'' AS separadopor, '' AS conferidopor, IF(IFNULL(ped_VTEX_NumeroPedido_VC, '') = '', ped_codigo_IN, ped_VTEX_NumeroPedido_VC) AS Codigo_VTEX " +
                "FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN INNER JOIN produto ON pro_codigo_IN = ite_produto_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN " +
                "WHERE ite_pedido_IN = @pedido AND (@naoconferidos = 0 OR ite_conferido_DB < ite_quantidade_DB) ORDER BY ite_codigo_IN", ref pDT,
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@naoconferidos", pSomenteNaoConferidos));
        }

        /// <summary>The kit components sold under one SKU of the order (ReferenciaFilho, NomeSku, quantity and price).</summary>
        public void VTEX_RetornarComponentesDeProdutosPorSku_e_Pedido(long pPedido, long pSku, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT ico_quantidade_DB, ico_namesku_VC, ico_namesku_VC AS NomeSku, ico_preco_DB AS preco_DB, IFNULL(pro_referencia_CH, '') AS ReferenciaFilho " +
                "FROM itempedidocomponente LEFT JOIN produto ON pro_codigo_IN = ico_produto_IN " +
                "WHERE ico_pedido_IN = @pedido AND ico_sku_IN = @sku ORDER BY ico_codigo_IN", ref pDT,
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", pSku));
        }

        /// <summary>The services (name and text) ordered with one SKU of the order.</summary>
        public void VTEX_RetornarSercicosDeProdutosPorPedidoESKU(long pPedido, int pSku, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT spi_serviconome_VC, spi_servicotexto_VC FROM servicoprodutoitem WHERE spi_pedido_IN = @pedido AND spi_sku_IN = @sku ORDER BY spi_codigo_IN",
                ref pDT, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", pSku));
        }

        // Issue 12 (NF-e)

        /// <summary>The total of an order's lines of one product, colour and size.</summary>
        public double RetornaValorTotalItemPedido(int pPedido, int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(ite_quantidade_DB * ite_preco_DB), 0) AS total FROM itempedido WHERE ite_pedido_IN = @pedido AND ite_produto_IN = @produto " +
                "AND ite_cor_IN = @cor AND ite_tamanho_IN = @tamanho", ref dr, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return Convert.ToDouble(dr["total"]);
        }
    }
}

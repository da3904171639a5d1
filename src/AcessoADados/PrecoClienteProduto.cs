/*
 * Records the price a client paid for a SKU (product, colour, size) at each order or counter sale.
 * Incluir appends one row per sale, and RetornoUltimoPrecoProdutoCliente reads the newest of those
 * rows, falling back to the SKU's list price.
 */
using System.Data;
namespace BrasaTec.AcessoADados
{
    /// <summary>The prices each client was sold each product at (by order or counter sale).</summary>
    class PrecoClienteProduto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "precoclienteproduto";
            _CampoPK = "pcp_codigo_IN";
        }

        public void Incluir(int pProduto, int pCor, int pTamanho, int pCliente, double pPreco, string pUsuario, long pPedido, long pVendaBalcao)
        {
            // Each call adds a new row stamped with the server's NOW(), so the table keeps the
            // whole history rather than one price per client and SKU.
            CN.ExecutarQuery("INSERT INTO precoclienteproduto (pcp_produto_IN, pcp_cor_IN, pcp_tamanho_IN, pcp_cliente_IN, pcp_preco_DB, pcp_usuario_VC, pcp_pedido_IN, " +
                "pcp_vendabalcao_IN, pcp_data_DT) VALUES (@produto, @cor, @tamanho, @cliente, @preco, @usuario, @pedido, @venda, NOW())",
                P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho), P("@cliente", pCliente), P("@preco", pPreco), P("@usuario", pUsuario),
                P("@pedido", pPedido), P("@venda", pVendaBalcao));
        }

        /// <summary>The client's latest price of the SKU; the SKU's price when the client has none.</summary>
        public double RetornoUltimoPrecoProdutoCliente(int pProduto, int pCor, int pTamanho, int pCliente)
        {
            DataRow dr = null;
            // The first subquery takes the client's newest row by date, and the highest code when
            // two rows share a date. IFNULL uses the SKU's price from produtocortamanho only when
            // that subquery finds nothing.
            CN.ExecutarQuery("SELECT IFNULL((SELECT pcp_preco_DB FROM precoclienteproduto WHERE pcp_cliente_IN = @cliente AND pcp_produto_IN = @produto AND pcp_cor_IN = @cor " +
                "AND pcp_tamanho_IN = @tamanho ORDER BY pcp_data_DT DESC, pcp_codigo_IN DESC LIMIT 1), (SELECT pct_preco_DB FROM produtocortamanho WHERE pct_produto_IN = @produto " +
                "AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho LIMIT 1)) AS preco", ref dr, P("@cliente", pCliente), P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
            // With neither a client row nor a SKU row the value is NULL, and the answer is 0.
            return dr == null || dr["preco"] == System.DBNull.Value ? 0 : System.Convert.ToDouble(dr["preco"]);
        }
    }
}

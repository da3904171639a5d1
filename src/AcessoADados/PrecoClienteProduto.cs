using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The prices a client paid for a product/colour/size, from the client's orders and counter sales.</summary>
    class PrecoClienteProduto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itempedido";
            _CampoPK = "ite_codigo_IN";
        }

        /// <summary>The price of the client's latest purchase of the SKU; the SKU's price when the client never bought it.</summary>
        public double RetornoUltimoPrecoProdutoCliente(int pProduto, int pCor, int pTamanho, int pCliente)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT preco FROM (SELECT ite_preco_DB AS preco, ped_datainclusao_DT AS data FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN " +
                "WHERE ped_cliente_IN = @cliente AND ite_produto_IN = @produto AND ite_cor_IN = @cor AND ite_tamanho_IN = @tamanho UNION ALL " +
                "SELECT ive_preco_DB, ved_datainclusao_DT FROM itemvendabalcao INNER JOIN vendabalcao ON ved_codigo_IN = ive_venda_IN " +
                "WHERE ved_cliente_IN = @cliente AND ive_produto_IN = @produto AND ive_cor_IN = @cor AND ive_tamanho_IN = @tamanho UNION ALL " +
                "SELECT pct_preco_DB, '1900-01-01' FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho) p ORDER BY data DESC LIMIT 1",
                ref dr, P("@cliente", pCliente), P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
            return dr == null ? 0 : Convert.ToDouble(dr["preco"]);
        }
    }
}

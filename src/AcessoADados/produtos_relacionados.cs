/*
 * Keeps, for each product, a list of other products, each with four yes/no flags that say how it
 * is related. Rows are added one at a time, removed all at once per product, and read back joined
 * to produto so the related item's code, reference and description come with the flags.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Products shown with a product: similar, suggestion, shown together and accessories.</summary>
    class produtos_relacionados : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produtos_relacionados";
            _CampoPK = "prr_codigo_IN";
        }

        /// <summary>
        /// The four flags are written as 1 or 0, and nothing here checks whether the pair already
        /// exists.
        /// </summary>
        public void Incluir(int pProduto, int pRelacionado, bool pSimilar, bool pSugestao, bool pMostrarJunto, bool pAcessorios)
        {
            CN.ExecutarQuery("INSERT INTO produtos_relacionados (prr_produto_IN, prr_relacionado_IN, prr_similar_BT, prr_sugestao_BT, prr_mostrarjunto_BT, prr_acessorios_BT) " +
                "VALUES (@produto, @relacionado, @similar, @sugestao, @junto, @acessorios)", new MySqlParameter("@produto", pProduto), new MySqlParameter("@relacionado", pRelacionado),
                new MySqlParameter("@similar", pSimilar ? 1 : 0), new MySqlParameter("@sugestao", pSugestao ? 1 : 0), new MySqlParameter("@junto", pMostrarJunto ? 1 : 0),
                new MySqlParameter("@acessorios", pAcessorios ? 1 : 0));
        }

        public void ExcluirProdutosRelacionados(int pProduto)
        {
            // Deletes only the rows where the product is the owner, not those where it is listed
            // as related to another product.
            CN.ExecutarQuery("DELETE FROM produtos_relacionados WHERE prr_produto_IN = @produto", new MySqlParameter("@produto", pProduto));
        }

        /// <summary>The related products, with their own code, reference and name.</summary>
        public void RetornarProdutosRelacionadosPorProduto(int pProduto, ref DataTable pDT)
        {
            // The INNER JOIN drops a link whose related product has no produto row, and rows come
            // back in key order.
            CN.ExecutarQuery("SELECT prr_similar_BT, prr_sugestao_BT, prr_mostrarjunto_BT, prr_acessorios_BT, pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produtos_relacionados " +
                "INNER JOIN produto ON pro_codigo_IN = prr_relacionado_IN WHERE prr_produto_IN = @produto ORDER BY prr_codigo_IN", ref pDT, new MySqlParameter("@produto", pProduto));
        }
    }
}

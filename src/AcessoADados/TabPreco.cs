using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The price tables (tabelapreco) and the product prices they set (tabelaprecoproduto).</summary>
    class TabPreco : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "tabelapreco";
            _CampoPK = "tpr_codigo_IN";
        }

        /// <summary>The product's price in the table (0 when the table sets none); the table prices products, not sizes.</summary>
        public double RetornaPrecoProdutoPorTabelaEProduto(int pTabela, int pProduto, int pTamanho, int pCor)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT tpp_preco_DB FROM tabelaprecoproduto WHERE tpp_tabelapreco_IN = @tabela AND tpp_produto_IN = @produto LIMIT 1", ref dr,
                P("@tabela", pTabela), P("@produto", pProduto));
            return dr == null ? 0 : System.Convert.ToDouble(dr["tpp_preco_DB"]);
        }
    }
}

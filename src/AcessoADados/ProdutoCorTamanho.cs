using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ProdutoCorTamanho : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produtocortamanho";
            _CampoPK = "pct_codigo_IN";
        }

        public void RetornarTamanhosPorProduto(int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_descricao_VC, tam_abreviatura_VC FROM produtocortamanho INNER JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto ORDER BY tam_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto));
        }

        public void RetornarCoresPorProduto(int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT DISTINCT cor_codigo_IN, cor_descricao_VC, cor_abreviatura_VC FROM produtocortamanho INNER JOIN cor ON cor_codigo_IN = pct_cor_IN WHERE pct_produto_IN = @produto ORDER BY cor_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto));
        }

        public void RetornarTamanhosPorProdutoPorCor(int pProduto, ref DataTable pDT, int pCor)
        {
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_descricao_VC, tam_abreviatura_VC FROM produtocortamanho INNER JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor ORDER BY tam_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor));
        }

        #region Pedido de facção (issue 15)
        public bool VerificaSeExixteProdutoCorTamanho(int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho LIMIT 1",
                ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return dr != null;
        }
        #endregion
    }
}

/*
 * Keeps a history of the price each workshop charges for a SKU and reads back the latest one:
 * Incluir appends rows and RetornoUltimoPrecoProdutoFaccao reads the newest.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The price each workshop charges per product, colour and size, kept as a history.</summary>
    class PrecoFaccaoProduto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "precofaccaoproduto";
            _CampoPK = "pfp_codigo_IN";
        }

        public void Incluir(int pProduto, int pCor, int pTamanho, int pFaccao, double pPreco, string pUsuario)
        {
            // Every call inserts a new row dated NOW(), so older prices stay in the table.
            CN.ExecutarQuery("INSERT INTO precofaccaoproduto (pfp_produto_IN, pfp_cor_IN, pfp_tamanho_IN, pfp_faccao_IN, pfp_preco_DB, pfp_data_DT, pfp_usuario_VC) " +
                "VALUES (@produto, @cor, @tamanho, @faccao, @preco, NOW(), @usuario)", new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor),
                new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@faccao", pFaccao), new MySqlParameter("@preco", pPreco), new MySqlParameter("@usuario", pUsuario));
        }

        /// <summary>The last price recorded for the workshop (any workshop when 0), or 0.</summary>
        public double RetornoUltimoPrecoProdutoFaccao(int pProduto, int pCor, int pTamanho, int pFaccao)
        {
            DataRow dr = null;
            // Newest means the highest pfp_codigo_IN, not the latest pfp_data_DT. With @faccao 0
            // the workshop test is skipped, so any workshop's latest price wins: row 7 for
            // workshop 2 and row 9 for workshop 5 give row 9's price.
            CN.ExecutarQuery("SELECT pfp_preco_DB FROM precofaccaoproduto WHERE pfp_produto_IN = @produto AND pfp_cor_IN = @cor AND pfp_tamanho_IN = @tamanho " +
                "AND (@faccao = 0 OR pfp_faccao_IN = @faccao) ORDER BY pfp_codigo_IN DESC LIMIT 1", ref dr, new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@faccao", pFaccao));
            // No matching row gives 0.
            return dr == null ? 0 : Convert.ToDouble(dr["pfp_preco_DB"]);
        }
    }
}

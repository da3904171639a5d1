/*
 * Reads and writes payment forms and the per-product prices kept for each payment form, all
 * through the shared CN query helper with named MySQL parameters. The lookup by description reuses
 * Incluir to record a missing form. The price rebuild replaces a product's rows for the current
 * company in two steps: delete, then insert one row per payment form of that company. Lookups that
 * find no row return 0 instead of failing.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Payment forms (formapagamento): money, card, cheque, bank slip...; and the product prices set per payment form.</summary>
    class FormaDePagamento : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "formapagamento";
            _CampoPK = "fop_codigo_IN";
        }

        public void RetornarTodasFormas(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT fop_codigo_IN, fop_descricao_VC FROM formapagamento ORDER BY fop_descricao_VC", ref pDT);
        }

        public void Incluir(string pDescricao)
        {
            CN.ExecutarQuery("INSERT INTO formapagamento (fop_descricao_VC) VALUES (@descricao)", new MySqlParameter("@descricao", pDescricao));
        }

        /// <summary>Every payment form of the company gets the product's sale price.</summary>
        public void Incluir_Atualizar_Preco_FormadePagamento_Por_Produto(int pProduto)
        {
            // Used by the DELETE only; the INSERT below builds its own parameters.
            MySqlParameter[] lista = { new MySqlParameter("@produto", pProduto), new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa) };
            // Clearing the product's rows for the company first keeps the insert from leaving two
            // prices for the same form and product.
            CN.ExecutarQuery("DELETE FROM formadepagamentoproduto WHERE fpp_produto_IN = @produto AND fpp_empresa_IN = @empresa", lista);
            // Each payment form of the company yields one row priced at the lowest active size
            // price. For active sizes at 12.5 and 10, every form gets 10; with no active size,
            // IFNULL gives 0.
            CN.ExecutarQuery("INSERT INTO formadepagamentoproduto (fpp_formapagamento_IN, fpp_produto_IN, fpp_preco_DB, fpp_empresa_IN) SELECT fop_codigo_IN, @produto, " +
                "IFNULL((SELECT MIN(pct_preco_DB) FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_ativo_BT = 1), 0), @empresa FROM formapagamento WHERE fop_empresa_IN = @empresa",
                new MySqlParameter("@produto", pProduto), new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
        }

        /// <summary>The code of the payment form of this description, recorded first when there is none.</summary>
        public int RetornaOuIncluiFormaPagamentoPorDescricao(string pDescricao)
        {
            DataRow dr = null;
            // When several forms share the description, the ordering puts the lowest code first.
            CN.ExecutarQuery("SELECT fop_codigo_IN FROM formapagamento WHERE fop_descricao_VC = @descricao ORDER BY fop_codigo_IN", ref dr, new MySqlParameter("@descricao", pDescricao));
            if (dr == null)
            {
                // When none is found, the description is recorded and the key generated by that
                // insert is read back.
                Incluir(pDescricao);
                CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS fop_codigo_IN", ref dr);
            }
            return System.Convert.ToInt32(dr["fop_codigo_IN"]);
        }

        public int RetornaNumeroMaximoParcelas(int pFormaPagamento)
        {
            DataRow dr = null;
            // Both a null installment count and an unknown form code come out as 0.
            CN.ExecutarQuery("SELECT IFNULL(fop_numeroparcelas_IN, 0) AS parcelas FROM formapagamento WHERE fop_codigo_IN = @forma", ref dr, new MySqlParameter("@forma", pFormaPagamento));
            return dr == null ? 0 : System.Convert.ToInt32(dr["parcelas"]);
        }

        /// <summary>The product's price for the payment form (0 when none is set).</summary>
        public double RetornaPrecoPorProduto(int pProduto, int pFormaPagamento)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT fpp_preco_DB FROM formadepagamentoproduto WHERE fpp_produto_IN = @produto AND fpp_formapagamento_IN = @forma LIMIT 1", ref dr,
                new MySqlParameter("@produto", pProduto), new MySqlParameter("@forma", pFormaPagamento));
            return dr == null ? 0 : System.Convert.ToDouble(dr["fpp_preco_DB"]);
        }

    }
}

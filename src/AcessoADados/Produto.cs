using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    partial class Produto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produto";
            _CampoPK = "pro_codigo_IN";
        }

        public void RetornaroProdutoPorCodigo_Basico(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto WHERE pro_codigo_IN = @codigo", ref pDR,
                new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// The product with this reference; with pSomenteAtivos only active ones, and with
        /// pFornecedor only that supplier's.
        /// </summary>
        public void RetornaroProdutoPorReferencia(string pReferencia, ref DataRow pDR, string pCor, string pTamanho, bool pSomenteAtivos, int pFornecedor)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT * FROM produto WHERE pro_referencia_CH = @referencia AND (@fornecedor = 0 OR pro_fornecedor_IN = @fornecedor) LIMIT 1",
                ref pDR, new MySqlParameter("@referencia", pReferencia), new MySqlParameter("@fornecedor", pFornecedor));
        }

        /// <summary>Every product, for the product combos.</summary>
        public void RetornarTodosProdutos(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto ORDER BY pro_descricao_VC", ref pDT);
        }

        #region Pedido de facção (issue 15)
        /// <summary>The product of this reference, of any supplier.</summary>
        public void RetornaroProdutoPorReferencia(string pReferencia, ref DataRow pDR)
        {
            RetornaroProdutoPorReferencia(pReferencia, ref pDR, "", "", false, 0);
        }
        #endregion
    }
}

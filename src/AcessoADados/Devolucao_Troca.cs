using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Devolucao_Troca : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "devolucao";
            _CampoPK = "dev_codigo_IN";
        }

        public void AtualizaNumeroNFeParaDevolucao(int pDevolucao, int pNumeroNFe)
        {
            CN.ExecutarQuery("UPDATE devolucao SET dev_numeronfe_IN = @numero WHERE dev_codigo_IN = @codigo", P("@numero", pNumeroNFe), P("@codigo", pDevolucao));
        }

        /// <summary>The returned items with the product's reference, name, NCM and weight.</summary>
        public void RetornarItensDevolucao(int pDevolucao, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT idv_produto_IN AS produto_IN, idv_cor_IN AS cor_IN, idv_tamanho_IN AS tamanho_IN, idv_quantidade_DB AS quantidade_DB, " +
                "idv_preco_DB AS preco_DB, dev_cliente_IN AS cliente_IN FROM itemdevolucao INNER JOIN devolucao ON dev_codigo_IN = idv_devolucao_IN " +
                "WHERE idv_devolucao_IN = @codigo ORDER BY idv_codigo_IN", ref pDT, P("@codigo", pDevolucao));
        }
    }
}

using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class pedidocompra : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "pedidocompra";
            _CampoPK = "pcp_codigo_IN";
        }

        /// <summary>The instalments of the purchase order's payable title.</summary>
        public void RetornaDadosPagamento(int pCodigo, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT par_codigo_IN, par_parcela_IN, par_vencimento_DT, par_valor_DB " +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " +
                "WHERE mof_pedidocompra_IN = @codigo AND mof_receber_BT = 0 AND par_ativo_BT = 1 ORDER BY par_vencimento_DT, par_parcela_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }
    }
}

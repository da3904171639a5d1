using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ItemPedidoCompra : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itenspedidocompra";
            _CampoPK = "ipc_codigo_IN";
        }

        private const string Colunas = "ipc_codigo_IN, ipc_quantidade_DB AS quantidade_DB, ipc_quantidadeentregue_DB AS qtdentregue, ipc_custo_DB, " +
            "ipc_quantidade_DB * ipc_custo_DB AS totalcompra_DB, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC";

        private const string Cor_Tamanho = " LEFT JOIN cor ON cor_codigo_IN = ipc_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ipc_tamanho_IN ";

        /// <summary>The product items of a purchase order, the description cut at 38 characters.</summary>
        public void CarregarItensRelatorio(int pPedidoCompra, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT " + Colunas + ", pro_codigo_IN, pro_referencia_CH, LEFT(pro_descricao_VC, 38) AS pro_descricao_VC_38 " +
                "FROM itenspedidocompra INNER JOIN produto ON pro_codigo_IN = ipc_produto_IN" + Cor_Tamanho +
                "WHERE ipc_pedidocompra_IN = @compra ORDER BY ipc_codigo_IN", ref pDT, new MySqlParameter("@compra", pPedidoCompra));
        }

        /// <summary>The raw-material items of a purchase order.</summary>
        public void CarregarItensMateriaPrima(int pPedidoCompra, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT " + Colunas + ", mat_codigo_IN, mat_referencia_CH, mat_descricao_VC " +
                "FROM itenspedidocompra INNER JOIN materiaprima ON mat_codigo_IN = ipc_materiaprima_IN" + Cor_Tamanho +
                "WHERE ipc_pedidocompra_IN = @compra ORDER BY ipc_codigo_IN", ref pDT, new MySqlParameter("@compra", pPedidoCompra));
        }
    }
}

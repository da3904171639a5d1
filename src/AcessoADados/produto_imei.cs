using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The serial (registration) numbers of products bought and sold.</summary>
    class produto_imei : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "pedidovenda_registro";
            _CampoPK = "nrv_codigo_IN";
        }

        public void Retornar_Registro_Compra_Produto(int pCompra, int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT nrc_codigo_IN, nrc_numeroregistro_VC FROM pedidocompra_registro WHERE nrc_compra_IN = @compra AND nrc_produto_IN = @produto ORDER BY nrc_codigo_IN",
                ref pDT, new MySqlParameter("@compra", pCompra), new MySqlParameter("@produto", pProduto));
        }

        public void Retornar_Registro_Venda_Produto(int pPedido, int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT nrv_codigo_IN, nrv_numeroregistro_VC FROM pedidovenda_registro WHERE nrv_pedidodevenda_IN = @pedido AND nrv_produto_IN = @produto ORDER BY nrv_codigo_IN",
                ref pDT, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto));
        }
    }
}

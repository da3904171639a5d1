using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Stock movements of the SKUs per warehouse: entries ('E') and exits ('S'); the balance is their sum.</summary>
    class Estoque : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "movimentacaoestoque";
            _CampoPK = "mov_codigo_IN";
        }

        public void Movimentar(int pProduto, int pSku, int pArmazem, string pTipo, double pQuantidade, string pUsuario, string pObservacao)
        {
            CN.ExecutarQuery("INSERT INTO movimentacaoestoque (mov_empresa_IN, mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT, mov_usuario_VC, mov_observacao_VC) " +
                "VALUES (@empresa, @produto, @sku, @armazem, @tipo, @quantidade, NOW(), @usuario, @observacao)", new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa),
                new MySqlParameter("@produto", pProduto), new MySqlParameter("@sku", pSku), new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@tipo", pTipo),
                new MySqlParameter("@quantidade", pQuantidade), new MySqlParameter("@usuario", pUsuario ?? ""), new MySqlParameter("@observacao", pObservacao ?? ""));
        }

        public double RetornarSaldo(int pSku, int pArmazem)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) AS saldo FROM movimentacaoestoque WHERE mov_sku_IN = @sku AND mov_armazem_IN = @armazem",
                ref dr, new MySqlParameter("@sku", pSku), new MySqlParameter("@armazem", pArmazem));
            return double.Parse(dr["saldo"].ToString());
        }

        // Issue 11 (orders)

        /// <summary>The balance of the product's colour and size in the warehouse.</summary>
        public double RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(int pProduto, int pCor, int pTamanho, int pArmazem)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) AS saldo FROM movimentacaoestoque " +
                "INNER JOIN produtocortamanho ON pct_codigo_IN = mov_sku_IN WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho " +
                "AND mov_armazem_IN = @armazem", ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor),
                new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@armazem", pArmazem));
            return double.Parse(dr["saldo"].ToString());
        }

        /// <summary>What the order may take: the balance, plus what this order already took out of it (a finalized order being saved again).</summary>
        public double RetornarSaldoDisponivel_TRATAMENTO_DENTRO_DO_PEDIDO(int pProduto, int pCor, int pTamanho, int pArmazem, long pPedido)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) + " +
                "IFNULL((SELECT SUM(ite_conferido_DB) FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN WHERE ite_pedido_IN = @pedido " +
                "AND ped_status_IN = 3 AND ite_produto_IN = @produto AND ite_cor_IN = @cor AND ite_tamanho_IN = @tamanho), 0) AS saldo FROM movimentacaoestoque " +
                "INNER JOIN produtocortamanho ON pct_codigo_IN = mov_sku_IN WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho " +
                "AND mov_armazem_IN = @armazem", ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor),
                new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@pedido", pPedido));
            return double.Parse(dr["saldo"].ToString());
        }
    }
}

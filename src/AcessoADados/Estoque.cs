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

        #region Pedido de facção (issue 15)
        /// <summary>
        /// A movement of the SKU of this product, colour and size: pQtdSaida leaves the warehouse,
        /// pQtdEntrada enters it (one of them above zero). The remaining arguments name the cost,
        /// origin, order and serial of the movement; only the serial is kept.
        /// </summary>
        public void IncluirMovimentacaoEstoque(int pProduto, int pMateriaPrima, int pTamanho, int pCor, int pArmazem, double pQtdSaida, double pQtdEntrada,
            string pDescricao, double pCusto, bool pCompra, int pPedidoFaccao, bool pVenda, int pSku, string pNumeroRegistro)
        {
            CN.ExecutarQuery("INSERT INTO movimentacaoestoque (mov_empresa_IN, mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT, " +
                "mov_usuario_VC, mov_observacao_VC, mov_numeroregistro_VC) SELECT @empresa, @produto, IF(@sku > 0, @sku, IFNULL((SELECT pct_codigo_IN FROM produtocortamanho " +
                "WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho LIMIT 1), 0)), @armazem, @tipo, @quantidade, NOW(), @usuario, @observacao, @registro",
                new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), new MySqlParameter("@produto", pProduto), new MySqlParameter("@sku", pSku),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@armazem", pArmazem),
                new MySqlParameter("@tipo", pQtdEntrada > 0 ? "E" : "S"), new MySqlParameter("@quantidade", pQtdEntrada > 0 ? pQtdEntrada : pQtdSaida),
                new MySqlParameter("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario ?? ""), new MySqlParameter("@observacao", pDescricao ?? ""),
                new MySqlParameter("@registro", pNumeroRegistro ?? ""));
        }

        /// <summary>What a workshop order has already entered of this product, colour and size.</summary>
        public double RetornarEntradaParcialPorPedidoDeFaccao(int pPedido, int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(epf_quantidade_DB), 0) AS quantidade FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = @pedido AND epf_produto_IN = @produto " +
                "AND epf_cor_IN = @cor AND epf_tamanho_IN = @tamanho", ref dr, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return double.Parse(dr["quantidade"].ToString());
        }

        /// <summary>Records what was entered (negative: taken back); pProdutoPedido is the order's product when a second-grade product entered.</summary>
        public void IncluirEntradaParcialPorPedidoDeFaccao(int pPedido, int pProduto, int pCor, int pTamanho, double pQuantidade, int pProdutoPedido)
        {
            CN.ExecutarQuery("INSERT INTO entradaparcialfaccao (epf_pedidofaccao_IN, epf_produto_IN, epf_cor_IN, epf_tamanho_IN, epf_quantidade_DB, epf_produtopedido_IN, epf_data_DT) " +
                "VALUES (@pedido, @produto, @cor, @tamanho, @quantidade, @produtopedido, NOW())", new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@quantidade", pQuantidade),
                new MySqlParameter("@produtopedido", pProdutoPedido));
        }

        public void ExcluirEntradaParcialPorPedidoDeFaccao(int pPedido)
        {
            CN.ExecutarQuery("DELETE FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }
        #endregion
    }
}

namespace BrasaTec.AcessoADados
{
    /// <summary>The prices each client was sold each product at (by order or counter sale).</summary>
    class PrecoClienteProduto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "precoclienteproduto";
            _CampoPK = "pcp_codigo_IN";
        }

        public void Incluir(int pProduto, int pCor, int pTamanho, int pCliente, double pPreco, string pUsuario, long pPedido, long pVendaBalcao)
        {
            CN.ExecutarQuery("INSERT INTO precoclienteproduto (pcp_produto_IN, pcp_cor_IN, pcp_tamanho_IN, pcp_cliente_IN, pcp_preco_DB, pcp_usuario_VC, pcp_pedido_IN, " +
                "pcp_vendabalcao_IN, pcp_data_DT) VALUES (@produto, @cor, @tamanho, @cliente, @preco, @usuario, @pedido, @venda, NOW())",
                P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho), P("@cliente", pCliente), P("@preco", pPreco), P("@usuario", pUsuario),
                P("@pedido", pPedido), P("@venda", pVendaBalcao));
        }
    }
}

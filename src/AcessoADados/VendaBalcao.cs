using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class VendaBalcao : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "vendabalcao";
            _CampoPK = "ved_codigo_IN";
        }

        /// <summary>
        /// One row per item of the counter sale, each repeating the sale's customer, seller, totals
        /// and payment, with the counts of item rows (QtdItens) and units (QtdModelos) and the sum of
        /// the items (TotalProdutos).
        /// </summary>
        public void RetornaProdutosVendaBalcaoPorCodigo(int pCodigo, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT V.*, I.*, pro_descricao_VC, pro_referencia_CH, IFNULL(uni_referencia_CH, '') AS UnidadeVenda, " +
                "cli_nome_VC, cli_ehvendabalcao_BT, IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, cli_cpf_VC) AS CNPJCPF, " +
                "IFNULL(ven_nome_VC, '') AS ven_nome_VC, T.QtdItens, T.QtdModelos, T.TotalProdutos " +
                "FROM vendabalcao V INNER JOIN itemvendabalcao I ON ive_venda_IN = ved_codigo_IN " +
                "INNER JOIN produto ON pro_codigo_IN = ive_produto_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN " +
                "LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = ved_vendedor_IN " +
                "INNER JOIN (SELECT ive_venda_IN AS venda, COUNT(*) AS QtdItens, SUM(ive_quantidade_DB) AS QtdModelos, SUM(ive_totalitem_DB) AS TotalProdutos " +
                "FROM itemvendabalcao GROUP BY ive_venda_IN) T ON T.venda = ved_codigo_IN " +
                "WHERE ved_codigo_IN = @codigo ORDER BY ive_codigo_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        // Issue 12 (NF-e)

        /// <summary>The counter sale's buyer (Nome, CPF, CNPJ) and its items with the product's fiscal data.</summary>
        public void RetornarVendaParaNFCe(int pVenda, ref DataRow pDR, ref DataTable pItens)
        {
            CN.ExecutarQuery("SELECT IFNULL(cli_nome_VC, '') AS Nome, IFNULL(cli_cpf_VC, '') AS CPF, IFNULL(cli_cnpj_VC, '') AS CNPJ FROM vendabalcao " +
                "LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN WHERE ved_codigo_IN = @venda", ref pDR, new MySqlParameter("@venda", pVenda));
            CN.ExecutarQuery("SELECT ive_quantidade_DB, ive_preco_DB, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS pro_ncm_VC, " +
                "IFNULL(pro_origem_IN, 0) AS pro_origem_IN, IFNULL(pro_CSOSN_IN, 102) AS pro_CSOSN_IN FROM itemvendabalcao INNER JOIN produto ON pro_codigo_IN = ive_produto_IN " +
                "WHERE ive_venda_IN = @venda ORDER BY ive_codigo_IN", ref pItens, new MySqlParameter("@venda", pVenda));
        }
    }
}

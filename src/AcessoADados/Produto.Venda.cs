using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>What orders and quotes read of a product: its CSOSN, its tax rates towards a client and the search by name.</summary>
    partial class Produto
    {
        /// <summary>The CSOSN for a client that is no ICMS contributor; "102" when the product has none.</summary>
        public string RetornaCSOSN(int pProduto)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(pro_CSOSN_IN, 0) AS csosn FROM produto WHERE pro_codigo_IN = @produto", ref dr, P("@produto", pProduto));
            return dr == null || dr["csosn"].ToString() == "0" ? "102" : dr["csosn"].ToString();
        }

        /// <summary>The CSOSN for a contributor; "000" when the product has none.</summary>
        public string RetornaCSOSN_PJ(int pProduto)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(pro_CSOSNPJ_IN, 0) AS csosn FROM produto WHERE pro_codigo_IN = @produto", ref dr, P("@produto", pProduto));
            return dr == null || dr["csosn"].ToString() == "0" ? "000" : dr["csosn"].ToString();
        }

        /// <summary>
        /// The product's rates towards the client's UF: IPI of the product (or its NCM), ICMS from
        /// the company's UF to the client's, the NCM's internal and interstate ST rates and FCP
        /// for that UF, the product's MVA, and whether the product has ST. PIS, COFINS, IRPJ and
        /// CSLL have no rate of their own here and stay 0.
        /// </summary>
        public void RetornaPercentualImpostos(int pProduto, int pCliente, string pUFCliente, ref double pIPI, ref double pPIS, ref double pCOFINS,
            ref double pICMS, ref double pICMSST, ref double pIRPJ, ref double pCSLL, ref double pMVAOriginal, ref double pICMSIntra,
            ref double pICMSInterestadual, ref double pFCP, ref bool pST, string pUFEmpresa, int pCodigoUFCliente, int pCodigoUFEntrega,
            bool pContribuinte, bool pPessoaFisica)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IF(IFNULL(pro_IPI_DB, 0) > 0, pro_IPI_DB, IFNULL(ncm_IPI_DB, 0)) AS ipi, IFNULL(pro_MVA_DB, 0) AS mva, IFNULL(pro_possuiST_BT, 0) + 0 AS st, " +
                "IFNULL((SELECT iod_icms_DB FROM icms_uf_origemdestino WHERE iod_uforigem_CH = @ufempresa AND iod_ufdestino_CH = @ufcliente LIMIT 1), 0) AS icms, " +
                "IFNULL(enc_ST_icms_Interno_DB, 0) AS intra, IFNULL(enc_ST_icms_Interestadual_DB, 0) AS inter, IFNULL(enc_FCP_DB, 0) AS fcp " +
                "FROM produto LEFT JOIN ncm ON ncm_NCM_VC = pro_ncm_VC LEFT JOIN ncm_mva_icms ON enc_ncm_IN = ncm_codigo_IN AND enc_uf_IN = @uf " +
                "WHERE pro_codigo_IN = @produto LIMIT 1", ref dr, P("@ufempresa", pUFEmpresa), P("@ufcliente", pUFCliente), P("@uf", pCodigoUFEntrega),
                P("@produto", pProduto));
            pPIS = pCOFINS = pIRPJ = pCSLL = 0;
            if (dr == null) return;
            pIPI = double.Parse(dr["ipi"].ToString());
            pICMS = double.Parse(dr["icms"].ToString());
            pICMSIntra = double.Parse(dr["intra"].ToString());
            pICMSInterestadual = double.Parse(dr["inter"].ToString());
            pICMSST = pICMSIntra;
            pMVAOriginal = double.Parse(dr["mva"].ToString());
            pFCP = double.Parse(dr["fcp"].ToString());
            pST = dr["st"].ToString() == "1";
        }

        /// <summary>The active products whose name contains the text (code, reference, name).</summary>
        public void RetornaProdutoPorNomeLike(string pNome, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto WHERE pro_descricao_VC LIKE CONCAT('%', @nome, '%') " +
                "AND IFNULL(pro_ativo_BT, 1) = 1 ORDER BY pro_descricao_VC", ref pDT, P("@nome", pNome));
        }

        /// <summary>The active SKUs of the products whose name or reference contains the text, with price and stock in the warehouse.</summary>
        public void RetornarSkusPorNomeLike(string pNome, int pArmazem, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT pro_codigo_IN, pct_codigo_IN, pro_referencia_CH, pro_descricao_VC, pct_cor_IN, pct_tamanho_IN, IFNULL(cor_descricao_VC, '') AS cor_descricao_VC, " +
                "IFNULL(tam_descricao_VC, '') AS tam_descricao_VC, pct_preco_DB, pct_custo_DB, IFNULL((SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) " +
                "FROM movimentacaoestoque WHERE mov_sku_IN = pct_codigo_IN AND mov_armazem_IN = @armazem), 0) AS estoque FROM produto " +
                "INNER JOIN produtocortamanho ON pct_produto_IN = pro_codigo_IN AND pct_ativo_BT = 1 LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE (pro_descricao_VC LIKE CONCAT('%', @nome, '%') OR pro_referencia_CH LIKE CONCAT(@nome, '%')) " +
                "AND IFNULL(pro_ativo_BT, 1) = 1 ORDER BY pro_descricao_VC, pct_codigo_IN", ref pDT, P("@nome", pNome), P("@armazem", pArmazem));
        }
    }
}

/*
 * Reads and writes the rows of itemorcamento for a quote. It can delete all of a quote's items for
 * one company, insert one item with its prices, approved quantity and each tax's rate, value and
 * base, and read a quote's items back with their product, colour and size. The insert takes the
 * company from the current environment, while the delete needs the company passed in.
 */
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The items of a quote, with the approved quantity and the taxes worked out for them.</summary>
    class ItemOrcamento : ClasseBase
    {
        /// <summary>
        /// Sets the inherited _Tabela and _CampoPK to this table and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itemorcamento";
            _CampoPK = "ito_codigo_IN";
        }

        /// <summary>
        /// Filters by company as well as quote, so only the given company's rows of that quote
        /// number go.
        /// </summary>
        public void ExcluirItensOrcamento(int pEmpresa, long pOrcamento)
        {
            CN.ExecutarQuery("DELETE FROM itemorcamento WHERE ito_empresa_IN = @empresa AND ito_orcamento_IN = @orcamento", P("@empresa", pEmpresa), P("@orcamento", pOrcamento));
        }

        public void Incluir(long pOrcamento, int pProduto, int pCor, int pTamanho, double pQuantidade, double pPreco, double pTotal, int pArmazem, double pCusto,
            int pTabelaPreco, double pQuantidadeAprovada, int pAmarracaoComissao, int pSku, int pSequencia, string pCFOP, double pIPI, double pICMS, double pICMSST,
            double pPIS, double pCOFINS, double pIRPJ, double pCSLL, double pValorIPI, double pValorICMS, double pValorICMSST, double pValorPIS, double pValorCOFINS,
            double pValorIRPJ, double pValorCSLL, bool pCalculaST, double pICMSIntra, double pICMSInterestadual, double pMVA, double pValorICMSIntra,
            double pValorICMSInterestadual, double pReducaoBase, double pBaseIPI, double pBaseICMS, double pBaseICMSST, double pBasePIS, double pBaseCOFINS,
            double pBaseIRPJ, double pBaseCSLL, double pMVAOriginal, double pFCP)
        {
            // The INSERT names no columns, so its 47 values must follow the table's column order
            // exactly, with the leading NULL going to the first column. A column added to or
            // reordered in the table makes this list no longer match.
            CN.ExecutarQuery("INSERT INTO itemorcamento VALUES (NULL, @empresa, @orcamento, @produto, @cor, @tamanho, @qtd, @preco, @total, @armazem, @custo, @tabela, " +
                "@aprovada, @amarracao, @sku, @sequencia, @cfop, @ipi, @icms, @icmsst, @pis, @cofins, @irpj, @csll, @vipi, @vicms, @vicmsst, @vpis, @vcofins, @virpj, " +
                "@vcsll, @st, @intra, @inter, @mva, @vintra, @vinter, @reducao, @bipi, @bicms, @bicmsst, @bpis, @bcofins, @birpj, @bcsll, @mvaoriginal, @fcp)",
                P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), P("@orcamento", pOrcamento), P("@produto", pProduto), P("@cor", pCor),
                P("@tamanho", pTamanho), P("@qtd", pQuantidade), P("@preco", pPreco), P("@total", pTotal), P("@armazem", pArmazem), P("@custo", pCusto),
                P("@tabela", pTabelaPreco), P("@aprovada", pQuantidadeAprovada), P("@amarracao", pAmarracaoComissao), P("@sku", pSku), P("@sequencia", pSequencia),
                P("@cfop", pCFOP), P("@ipi", pIPI), P("@icms", pICMS), P("@icmsst", pICMSST), P("@pis", pPIS), P("@cofins", pCOFINS), P("@irpj", pIRPJ),
                P("@csll", pCSLL), P("@vipi", pValorIPI), P("@vicms", pValorICMS), P("@vicmsst", pValorICMSST), P("@vpis", pValorPIS), P("@vcofins", pValorCOFINS),
                P("@virpj", pValorIRPJ), P("@vcsll", pValorCSLL), P("@st", pCalculaST), P("@intra", pICMSIntra), P("@inter", pICMSInterestadual), P("@mva", pMVA),
                P("@vintra", pValorICMSIntra), P("@vinter", pValorICMSInterestadual), P("@reducao", pReducaoBase), P("@bipi", pBaseIPI), P("@bicms", pBaseICMS),
                P("@bicmsst", pBaseICMSST), P("@bpis", pBasePIS), P("@bcofins", pBaseCOFINS), P("@birpj", pBaseIRPJ), P("@bcsll", pBaseCSLL),
                P("@mvaoriginal", pMVAOriginal), P("@fcp", pFCP));
        }

        public void RetornarItensOrcamento(long pOrcamento, ref DataTable pDT)
        {
            // The inner join on produto leaves out items whose product is not found. Colour and
            // size are left joins blanked with IFNULL, so items without them still appear with ''.
            // Rows come in the stored sequence order and are filtered by quote only, not by
            // company.
            CN.ExecutarQuery("SELECT itemorcamento.*, pro_referencia_CH, pro_descricao_VC, IFNULL(cor_descricao_VC, '') AS cor_descricao_VC, " +
                "IFNULL(tam_descricao_VC, '') AS tam_descricao_VC FROM itemorcamento INNER JOIN produto ON pro_codigo_IN = ito_produto_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = ito_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ito_tamanho_IN WHERE ito_orcamento_IN = @orcamento " +
                "ORDER BY ito_sequencia_IN", ref pDT, P("@orcamento", pOrcamento));
        }
    }
}

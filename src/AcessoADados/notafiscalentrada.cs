/*
 * Stores an imported NF-e in three tables: the header in notafiscalentrada, the items in
 * itemnotafiscalentrada and the instalments in faturanotafiscalentrada. The last two are keyed by
 * the header code that Incluir returns. VerificaNFeImportada can first find a note already
 * recorded, and Alterar then only refreshes its addressee. Incluir also resolves the issuing
 * supplier, registering it when its CNPJ is unknown. That supplier code is what the items and
 * Incluir_Produto_Fornecedor take, the latter keeping the product's per-supplier data and its main
 * supplier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The entry invoices imported from the suppliers' NF-e XML: header, items with taxes, instalments.</summary>
    class notafiscalentrada : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "notafiscalentrada";
            _CampoPK = "nfe_codigo_IN";
        }

        /// <summary>An invoice with this access key (or, without a key, this number) is already recorded; pCodigo gets it.</summary>
        public bool VerificaNFeImportada(string pNumero, string pChave, ref int pCodigo)
        {
            DataRow dr = null;
            // IF chooses the column to compare. With a key, only the key is compared and the
            // number is ignored; a null key becomes empty, so the number is used instead. LIMIT 1
            // keeps the first match when several rows share it.
            CN.ExecutarQuery("SELECT nfe_codigo_IN FROM notafiscalentrada WHERE IF(@chave <> '', nfe_chave_VC = @chave, nfe_numero_VC = @numero) LIMIT 1", ref dr,
                P("@chave", pChave ?? ""), P("@numero", pNumero));
            // Both results come from the same dr, so pCodigo is 0 exactly when false is returned.
            pCodigo = dr == null ? 0 : Convert.ToInt32(dr["nfe_codigo_IN"]);
            return dr != null;
        }

        /// <summary>Records the header; the issuer becomes a supplier (found by CNPJ, else registered) whose code pFornecedor gets.</summary>
        public void Incluir(ref int pCodigo, ref int pFornecedor, DateTime pEmissao, string pNumero, string pNaturezaOperacao, string pModelo, string pSerie,
            string pCNPJ, string pRazaoSocial, string pFantasia, string pCidade, string pEndereco, string pComplemento, string pNumeroEndereco, string pBairro,
            string pUF, string pCEP, string pFone, string pIE, double pValor, string pChave, string pUsuario, string pCNPJDestinatario, double pBC, double pICMS,
            double pICMSDeson, double pBCST, double pST, double pProdutos, double pFrete, double pSeguro, double pDesconto, double pII, double pIPI, double pPIS,
            double pCOFINS, double pOutro, double pValorNota, double pTributos)
        {
            DataRow dr = null;
            // Only the stored CNPJ has its dots, slash and hyphen removed, so a stored
            // 12.345.678/0001-90 matches 12345678000190. A pCNPJ that still carries punctuation
            // matches no stored supplier.
            CN.ExecutarQuery("SELECT for_codigo_IN FROM fornecedor WHERE REPLACE(REPLACE(REPLACE(for_cnpj_VC, '.', ''), '/', ''), '-', '') = @cnpj LIMIT 1", ref dr, P("@cnpj", pCNPJ));
            if (dr == null)
            {
                new Fornecedor().Incluir(pRazaoSocial, pFantasia, pCNPJ, 0, pEndereco, pNumeroEndereco, pComplemento, pBairro, pCEP, pCidade, pFone, "");
                // The highest supplier code is taken as the one just inserted. dr is reused, so
                // from here on both paths hold the supplier code in the same column.
                CN.ExecutarQuery("SELECT MAX(for_codigo_IN) AS for_codigo_IN FROM fornecedor", ref dr);
                // The UF by its abbreviation, as the client form keeps it.
                CN.ExecutarQuery("UPDATE fornecedor SET for_enduf_IN = @uf WHERE for_codigo_IN = @codigo", P("@uf", new UF().RetornaCodigoUFPorReferencia(pUF)), P("@codigo", dr["for_codigo_IN"]));
            }
            // Whether the supplier was found or just registered, dr now holds for_codigo_IN, so
            // this single read serves both paths.
            pFornecedor = Convert.ToInt32(dr["for_codigo_IN"]);
            // Besides the supplier link, the issuer's name, city, UF and IE are copied into the
            // note, so the note keeps them as imported.
            CN.ExecutarQuery("INSERT INTO notafiscalentrada (nfe_fornecedor_IN, nfe_emissao_DT, nfe_numero_VC, nfe_naturezaoperacao_VC, nfe_modelo_VC, nfe_serie_VC, " +
                "nfe_cnpjemitente_VC, nfe_razaosocial_VC, nfe_cidade_VC, nfe_uf_VC, nfe_ie_VC, nfe_valor_DB, nfe_chave_VC, nfe_usuario_VC, nfe_cnpjdestinatario_VC, nfe_basecalculo_DB, " +
                "nfe_icms_DB, nfe_icmsdeson_DB, nfe_basecalculost_DB, nfe_st_DB, nfe_produtos_DB, nfe_frete_DB, nfe_seguro_DB, nfe_desconto_DB, nfe_ii_DB, nfe_ipi_DB, nfe_pis_DB, " +
                "nfe_cofins_DB, nfe_outro_DB, nfe_valornota_DB, nfe_tributos_DB, nfe_datainclusao_DT) VALUES (@fornecedor, @emissao, @numero, @natop, @modelo, @serie, @cnpj, @razao, " +
                "@cidade, @uf, @ie, @valor, @chave, @usuario, @dest, @bc, @icms, @deson, @bcst, @st, @prod, @frete, @seguro, @desconto, @ii, @ipi, @pis, @cofins, @outro, @vnf, @trib, NOW())",
                P("@fornecedor", pFornecedor), P("@emissao", pEmissao), P("@numero", pNumero), P("@natop", pNaturezaOperacao), P("@modelo", pModelo), P("@serie", pSerie),
                P("@cnpj", pCNPJ), P("@razao", pRazaoSocial), P("@cidade", pCidade), P("@uf", pUF), P("@ie", pIE), P("@valor", pValor), P("@chave", pChave), P("@usuario", pUsuario),
                P("@dest", pCNPJDestinatario), P("@bc", pBC), P("@icms", pICMS), P("@deson", pICMSDeson), P("@bcst", pBCST), P("@st", pST), P("@prod", pProdutos), P("@frete", pFrete),
                P("@seguro", pSeguro), P("@desconto", pDesconto), P("@ii", pII), P("@ipi", pIPI), P("@pis", pPIS), P("@cofins", pCOFINS), P("@outro", pOutro), P("@vnf", pValorNota),
                P("@trib", pTributos));
            // dr is reused for LAST_INSERT_ID, which must be read before any other insert on this
            // connection.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            pCodigo = Convert.ToInt32(dr["codigo"]);
        }

        /// <summary>An invoice imported again keeps its rows and takes the addressee's CNPJ.</summary>
        public void Alterar(int pCodigo, string pCNPJDestinatario)
        {
            // Only the addressee column changes; the items, instalments and totals stay as first
            // imported.
            CN.ExecutarQuery("UPDATE notafiscalentrada SET nfe_cnpjdestinatario_VC = @dest WHERE nfe_codigo_IN = @codigo", P("@dest", pCNPJDestinatario), P("@codigo", pCodigo));
        }

        public int IncluirItemNotaFiscalEntrada(int pNota, string pCodigoProduto, string pDescricao, string pEAN, string pNCM, string pCFOP, string pUnidade,
            double pQuantidade, double pValorUnitario, double pValorProduto, string pCEST, int pFornecedor, string pOrigem, string pCST, string pModBC, double pRedBC,
            double pBC, double pAliquotaICMS, double pICMS, double pMVAST, double pRedBCST, double pBCST, double pAliquotaICMSST, double pICMSST, double pICMSSTRet,
            double pBCSTRet, double pICMSDif, double pDif, double pICMSOp, string pMotivoDeson, double pICMSDeson, string pCSTIPI, double pAliquotaIPI, double pIPI, double pBCIPI)
        {
            // The parameters are built once and their names are joined into VALUES, so the 35
            // names pair with the 35 columns below by position. A new column needs its parameter
            // at the same place in this list.
            var valores = new List<MySqlParameter> { P("@nota", pNota), P("@cprod", pCodigoProduto), P("@xprod", pDescricao), P("@ean", pEAN), P("@ncm", pNCM), P("@cfop", pCFOP),
                P("@ucom", pUnidade), P("@qcom", pQuantidade), P("@vun", pValorUnitario), P("@vprod", pValorProduto), P("@cest", pCEST), P("@fornecedor", pFornecedor),
                P("@orig", pOrigem), P("@cst", pCST), P("@modbc", pModBC), P("@predbc", pRedBC), P("@vbc", pBC), P("@picms", pAliquotaICMS), P("@vicms", pICMS),
                P("@pmvast", pMVAST), P("@predbcst", pRedBCST), P("@vbcst", pBCST), P("@picmsst", pAliquotaICMSST), P("@vicmsst", pICMSST), P("@vicmsstret", pICMSSTRet),
                P("@vbcstret", pBCSTRet), P("@vicmsdif", pICMSDif), P("@pdif", pDif), P("@vicmsop", pICMSOp), P("@motdes", pMotivoDeson), P("@vicmsdeson", pICMSDeson),
                P("@cstipi", pCSTIPI), P("@pipi", pAliquotaIPI), P("@vipi", pIPI), P("@vbcipi", pBCIPI) };
            CN.ExecutarQuery("INSERT INTO itemnotafiscalentrada (nfi_nota_IN, nfi_codigoproduto_VC, nfi_descricao_VC, nfi_ean_VC, nfi_ncm_VC, " +
                "nfi_cfop_VC, nfi_unidade_VC, nfi_quantidade_DB, nfi_valorunitario_DB, nfi_valorproduto_DB, " +
                "nfi_cest_VC, nfi_fornecedor_IN, nfi_origem_VC, nfi_cst_VC, nfi_modbc_VC, " +
                "nfi_reducaobc_DB, nfi_basecalculo_DB, nfi_aliquotaicms_DB, nfi_icms_DB, nfi_mvast_DB, " +
                "nfi_reducaobcst_DB, nfi_basecalculost_DB, nfi_aliquotaicmsst_DB, nfi_icmsst_DB, nfi_icmsstretido_DB, " +
                "nfi_basecalculostretido_DB, nfi_icmsdiferido_DB, nfi_percentualdiferimento_DB, nfi_icmsoperacao_DB, nfi_motivodesoneracao_VC, " +
                "nfi_icmsdesonerado_DB, nfi_cstipi_VC, nfi_aliquotaipi_DB, nfi_ipi_DB, nfi_basecalculoipi_DB) VALUES (" + string.Join(", ", valores.ConvertAll(v => v.ParameterName)) + ")", valores.ToArray());
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        /// <summary>
        /// pFatura and pParcela are stored as text; the new instalment's code comes back through
        /// LAST_INSERT_ID, as for the items.
        /// </summary>
        public int InserirFaturaNotaFiscalEntrada(int pNota, string pFatura, double pValorOriginal, double pValorDesconto, string pParcela, DateTime pVencimento, double pValor)
        {
            CN.ExecutarQuery("INSERT INTO faturanotafiscalentrada (fne_nota_IN, fne_fatura_VC, fne_valororiginal_DB, fne_valordesconto_DB, fne_parcela_VC, fne_vencimento_DT, fne_valor_DB) " +
                "VALUES (@nota, @fatura, @original, @desconto, @parcela, @vencimento, @valor)", P("@nota", pNota), P("@fatura", pFatura), P("@original", pValorOriginal),
                P("@desconto", pValorDesconto), P("@parcela", pParcela), P("@vencimento", pVencimento), P("@valor", pValor));
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        /// <summary>Numbers the entries (nfe_sequencia_IN) in their order of import.</summary>
        public void AtualizarSequenciaNotaFiscalEntada()
        {
            // Only rows with NULL or 0 are touched, so existing numbers never move. Two new
            // imports with codes 7 and 8 get sequences 7 and 8, and running this again changes
            // nothing.
            CN.ExecutarQuery("UPDATE notafiscalentrada SET nfe_sequencia_IN = nfe_codigo_IN WHERE IFNULL(nfe_sequencia_IN, 0) = 0");
        }

        /// <summary>Records or updates the supplier's data of a product: reference, unit, prices, factor; pPrincipal makes it the product's main supplier.</summary>
        public void Incluir_Produto_Fornecedor(int pProduto, int pFornecedor, string pReferencia, double pFatorConversao, double pValorCompra, double pValorUnidade,
            string pUnidade, bool pPrincipal, string pEAN, string pDescricao)
        {
            // One array serves both calls below, so the later UPDATEs reuse @produto and
            // @fornecedor. The company comes from the running environment.
            MySqlParameter[] p = { P("@produto", pProduto), P("@fornecedor", pFornecedor), P("@referencia", pReferencia), P("@fator", pFatorConversao), P("@valor", pValorCompra),
                P("@unidade", pValorUnidade), P("@uni", pUnidade), P("@principal", pPrincipal), P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa) };
            // Delete then insert leaves one row per product and supplier, replacing any earlier
            // data. The unit is looked up by its trimmed reference, and a unit text with no match
            // stores 0.
            CN.ExecutarQuery("DELETE FROM produtofornecedor_cadastro WHERE pfc_produto_IN = @produto AND pfc_fornecedor_IN = @fornecedor; " +
                "INSERT INTO produtofornecedor_cadastro (pfc_fornecedor_IN, pfc_produto_IN, pfc_referencia_CH, pfc_valorcompra_DB, pfc_valorcompraunidade_DB, pfc_fatorconversao_DB, " +
                "pfc_principal_BT, pfc_unidade_IN, pfc_empresa_IN) VALUES (@fornecedor, @produto, @referencia, @valor, @unidade, @fator, @principal, " +
                "IFNULL((SELECT uni_codigo_IN FROM unidade WHERE TRIM(uni_referencia_CH) = @uni LIMIT 1), 0), @empresa)", p);
            // pfc_principal_BT = (pfc_fornecedor_IN = @fornecedor) stores the comparison's 1 or 0,
            // so this supplier becomes the product's only main one and every other supplier loses
            // the flag; produto then points to it. With pPrincipal false, the flags already stored
            // are left as they were.
            if (pPrincipal)
                CN.ExecutarQuery("UPDATE produtofornecedor_cadastro SET pfc_principal_BT = (pfc_fornecedor_IN = @fornecedor) WHERE pfc_produto_IN = @produto; " +
                    "UPDATE produto SET pro_fornecedor_IN = @fornecedor WHERE pro_codigo_IN = @produto", p);
        }

        /// <summary>The invoices for the list: pStatus "Todos", "Devolvidas" (a return made from it) or "Não Devolvidas".</summary>
        public void RetornarNotas(ref DataTable pDT, string pStatus)
        {
            CN.ExecutarQuery("SELECT nfe_codigo_IN, nfe_numero_VC, nfe_serie_VC, nfe_emissao_DT, nfe_fornecedor_IN, nfe_razaosocial_VC, nfe_cnpjemitente_VC, nfe_valornota_DB, " +
                "nfe_chave_VC, nfe_naturezaoperacao_VC, (SELECT COUNT(*) FROM itemnotafiscalentrada WHERE nfi_nota_IN = nfe_codigo_IN) AS itens, " +
                "(SELECT COUNT(*) FROM faturanotafiscalentrada WHERE fne_nota_IN = nfe_codigo_IN) AS parcelas, IFNULL(nfe_devolucao_IN, 0) AS devolucao FROM notafiscalentrada " +
                "WHERE (@status = 'Todos' OR (@status = 'Devolvidas') = (IFNULL(nfe_devolucao_IN, 0) > 0)) " +
                "ORDER BY nfe_codigo_IN DESC", ref pDT, P("@status", pStatus ?? "Todos"));
        }
    }
}

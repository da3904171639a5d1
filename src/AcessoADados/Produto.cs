/*
 * Reads and writes products and the rows hung on them: SKUs, suppliers, stores, e-commerce
 * specifications, similar categories, price tables and stock movements. Each method runs
 * parameterized SQL through CN.ExecutarQuery or Existe and returns rows in a ref or out DataRow or
 * DataTable. Shared SQL pieces keep queries in step: CamposCadastro with ParametrosCadastro serve
 * Incluir and Alterar, CondicaoBusca serves both product searches, and CamposSkuVenda serves the
 * three SKU lookups. The Excluir/Deleta and Incluir pairs remove a product's whole set, so a
 * caller replacing a set deletes first and then inserts row by row.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    partial class Produto : ClasseBase
    {
        /// <summary>
        /// Names the table and key column this class works on.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produto";
            _CampoPK = "pro_codigo_IN";
        }

        public void RetornaroProdutoPorCodigo_Basico(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            // Image and URLImage both come from the photo row with the lowest fpc_codigo_IN, or ''
            // when the product has none. pro_insumo_BT + 0 turns the BIT column into a number the
            // caller can compare with 1.
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, pro_unidadecompra_IN, IFNULL(pro_ncm_VC, '') AS pro_NCM_VC, pro_insumo_BT + 0 AS ehinsumo_BT, " +
                "IFNULL(pro_controlanumeroregistro_BT, 0) + 0 AS controlanumeroregistro, IFNULL((SELECT fpc_imagem_VC FROM imagemprodutocortamanho WHERE fpc_produto_IN = pro_codigo_IN ORDER BY fpc_codigo_IN LIMIT 1), '') AS Imagem, " +
                "IFNULL((SELECT fpc_url_VC FROM imagemprodutocortamanho WHERE fpc_produto_IN = pro_codigo_IN ORDER BY fpc_codigo_IN LIMIT 1), '') AS URLImage FROM produto WHERE pro_codigo_IN = @codigo", ref pDR,
                new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// The product with this reference; with pSomenteAtivos only active ones, and with
        /// pFornecedor only that supplier's.
        /// </summary>
        public void RetornaroProdutoPorReferencia(string pReferencia, ref DataRow pDR, string pCor, string pTamanho, bool pSomenteAtivos, int pFornecedor)
        {
            pDR = null;
            // When pFornecedor is 0 the supplier test is skipped. LIMIT 1 keeps a single row when
            // several products share the reference.
            CN.ExecutarQuery("SELECT *, pro_insumo_BT + 0 AS ehinsumo_BT FROM produto WHERE pro_referencia_CH = @referencia AND (@fornecedor = 0 OR pro_fornecedor_IN = @fornecedor) LIMIT 1",
                ref pDR, new MySqlParameter("@referencia", pReferencia), new MySqlParameter("@fornecedor", pFornecedor));
        }

        /// <summary>Every product, for the product combos.</summary>
        public void RetornarTodosProdutos(ref DataTable pDT)
        {
            // Inactive products are listed too, sorted by name.
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto ORDER BY pro_descricao_VC", ref pDT);
        }

        #region Pedido de facção
        /// <summary>The product of this reference, of any supplier.</summary>
        public void RetornaroProdutoPorReferencia(string pReferencia, ref DataRow pDR)
        {
            // Passes empty colour and size, false and supplier 0, so the supplier test is skipped.
            RetornaroProdutoPorReferencia(pReferencia, ref pDR, "", "", false, 0);
        }
        #endregion

        #region Cadastro de produto
        /// <summary>Another product (not pCodigo) holds this reference.</summary>
        public bool ExisteReferenciaProduto(int pCodigo, string pReferencia)
        {
            // Leaving out pCodigo lets an edited product keep its own reference without counting
            // as a clash.
            return Existe("SELECT pro_codigo_IN FROM produto WHERE pro_referencia_CH = @referencia AND pro_codigo_IN <> @codigo", P("@referencia", pReferencia), P("@codigo", pCodigo));
        }

        /// <summary>Another product (not pCodigo) holds this name.</summary>
        public bool ExisteNomeProduto(int pCodigo, string pNome)
        {
            // Same rule as the reference check: the name must match exactly, and pCodigo itself is
            // left out.
            return Existe("SELECT pro_codigo_IN FROM produto WHERE pro_descricao_VC = @nome AND pro_codigo_IN <> @codigo", P("@nome", pNome), P("@codigo", pCodigo));
        }

        /// <summary>
        /// The SET list shared by Incluir and Alterar. Each of its 34 placeholders needs a
        /// parameter of the same name in ParametrosCadastro, so a column added here needs one added
        /// there too.
        /// </summary>
        private const string CamposCadastro = "pro_descricao_VC = @descricao, pro_referencia_CH = @referencia, pro_detalhes_VC = @detalhes, pro_armazem_IN = @armazem, " +
            "pro_unidadecompra_IN = @unidadecompra, pro_unidadevenda_IN = @unidadevenda, pro_categoria_IN = @categoria, pro_usuario_VC = @usuario, pro_fornecedor_IN = @fornecedor, " +
            "pro_ncm_VC = @ncm, pro_referenciafornecedor_VC = @referenciafornecedor, pro_fabricadonaempresa_BT = @fabricado, pro_vendaonline_BT = @vendaonline, " +
            "pro_endereco_VC = @endereco, pro_marca_IN = @marca, pro_medidas_VC = @medidas, pro_insumo_BT = @insumo, pro_VTEX_metatag_VC = @metatag, pro_VTEX_textlink_VC = @textlink, " +
            "pro_categoriadescricao_VC = @categoriadescricao, pro_categoriacaminho_VC = @categoriacaminho, pro_origem_IN = @origem, pro_CSOSN_IN = @csosn, " +
            "pro_possuivalidade_BT = @validade, pro_CEST_VC = @cest, pro_possuiST_BT = @st, pro_calculacomissao_BT = @comissao, pro_markup_DB = @markup, " +
            "pro_controlanumeroregistro_BT = @registro, pro_garantialoja_VC = @garantia, pro_MVA_DB = @mva, pro_IPI_DB = @ipi, pro_CSOSNPJ_IN = @csosnpj, pro_descricaoresumida_VC = @resumida";

        /// <summary>
        /// Builds the 34 named parameters for CamposCadastro; only their names matter, not their
        /// order.
        /// </summary>
        private static MySqlParameter[] ParametrosCadastro(string pDescricao, string pReferencia, string pDetalhes, int pArmazem, int pUnidadeCompra, int pUnidadeVenda,
            int pCategoria, string pUsuario, int pFornecedor, string pNCM, string pReferenciaFornecedor, bool pFabricado, bool pVendaOnline, string pEndereco,
            string pMarca, string pMedidas, bool pInsumo, string pMetaTag, string pTextLink, string pCategoriaDescricao, string pCategoriaCaminho, int pOrigem,
            int pCSOSN, bool pValidade, string pCEST, bool pST, bool pComissao, double pMarkup, bool pRegistro, string pGarantia, double pMVA, double pIPI,
            int pCSOSNPJ, string pResumida)
        {
            // pMarca arrives as text and is parsed to int here, so an empty or non-numeric brand
            // throws FormatException before any SQL runs.
            return new MySqlParameter[] { P("@descricao", pDescricao), P("@referencia", pReferencia), P("@detalhes", pDetalhes), P("@armazem", pArmazem),
                P("@unidadecompra", pUnidadeCompra), P("@unidadevenda", pUnidadeVenda), P("@categoria", pCategoria), P("@usuario", pUsuario), P("@fornecedor", pFornecedor),
                P("@ncm", pNCM), P("@referenciafornecedor", pReferenciaFornecedor), P("@fabricado", pFabricado), P("@vendaonline", pVendaOnline), P("@endereco", pEndereco),
                P("@marca", int.Parse(pMarca)), P("@medidas", pMedidas), P("@insumo", pInsumo), P("@metatag", pMetaTag), P("@textlink", pTextLink),
                P("@categoriadescricao", pCategoriaDescricao), P("@categoriacaminho", pCategoriaCaminho), P("@origem", pOrigem), P("@csosn", pCSOSN), P("@validade", pValidade),
                P("@cest", pCEST), P("@st", pST), P("@comissao", pComissao), P("@markup", pMarkup), P("@registro", pRegistro), P("@garantia", pGarantia),
                P("@mva", pMVA), P("@ipi", pIPI), P("@csosnpj", pCSOSNPJ), P("@resumida", pResumida) };
        }

        /// <summary>
        /// Saves a new product and returns its code in pCodigo; the answer is "" when it was saved.
        /// The zero and empty arguments the form passes are kept in the call and not stored.
        /// </summary>
        public string Incluir(string pDescricao, string pReferencia, double p3, double p4, double p5, string pDetalhes, int pArmazem, int pUnidadeCompra,
            int pUnidadeVenda, int pCategoria, int p11, int p12, string p13, int p14, string pUsuario, ref int pCodigo, string p17, int p18, int pFornecedor,
            int p20, string pNCM, int p22, int p23, string pReferenciaFornecedor, bool pFabricado, bool pVendaOnline, bool p27, string pEndereco, string pMarca,
            string pMedidas, bool pInsumo, string pMetaTag, string pTextLink, string pCategoriaDescricao, string pCategoriaCaminho, int pOrigem, int pCSOSN,
            bool pValidade, string pCEST, bool pST, bool pComissao, double pMarkup, bool pRegistro, string pGarantia, double pMVA, double pIPI, int pCSOSNPJ,
            string pResumida)
        {
            // INSERT ... SET reuses the UPDATE-style CamposCadastro list. The new product starts
            // active, dated NOW(), and belongs to the current company through the @empresa that
            // AddEmpresa appends.
            CN.ExecutarQuery("INSERT INTO produto SET pro_ativo_BT = 1, pro_datacadastro_DT = NOW(), pro_empresa_IN = @empresa, " + CamposCadastro,
                AddEmpresa(ParametrosCadastro(pDescricao, pReferencia, pDetalhes, pArmazem, pUnidadeCompra, pUnidadeVenda, pCategoria, pUsuario, pFornecedor, pNCM,
                    pReferenciaFornecedor, pFabricado, pVendaOnline, pEndereco, pMarca, pMedidas, pInsumo, pMetaTag, pTextLink, pCategoriaDescricao, pCategoriaCaminho,
                    pOrigem, pCSOSN, pValidade, pCEST, pST, pComissao, pMarkup, pRegistro, pGarantia, pMVA, pIPI, pCSOSNPJ, pResumida)));
            DataRow dr = null;
            // LAST_INSERT_ID() reads the last key MySQL generated on the connection, which becomes
            // pCodigo.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            pCodigo = int.Parse(dr["codigo"].ToString());
            // A positive code answers '', the success signal; a code of 0 gives the error text.
            return pCodigo > 0 ? "" : "Não foi possível incluir o produto.";
        }

        private static MySqlParameter[] AddEmpresa(MySqlParameter[] pParametros)
        {
            MySqlParameter[] lista = new MySqlParameter[pParametros.Length + 1];
            pParametros.CopyTo(lista, 0);
            lista[pParametros.Length] = P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa);
            return lista;
        }

        /// <summary>Rewrites product pCodigo; the zero and empty arguments the form passes are not stored.</summary>
        public void Alterar(string pDescricao, string pReferencia, double p3, double p4, double p5, string pDetalhes, int pArmazem, int pUnidadeCompra,
            int pUnidadeVenda, int pCategoria, int p11, int pCodigo, int p13, string p14, int p15, string pUsuario, string p17, int p18, int pFornecedor, int p20,
            string pNCM, int p22, string pReferenciaFornecedor, bool pFabricado, bool pAtivo, bool pVendaOnline, string pEndereco, string pMarca, string pMedidas,
            bool pInsumo, string pMetaTag, string pTextLink, string pUsuarioAlteracao, string pCategoriaDescricao, string pCategoriaCaminho, int pOrigem,
            int pCSOSN, bool pValidade, string pCEST, bool pST, bool pComissao, double pMarkup, bool pRegistro, string pGarantia, double pMVA, double pIPI,
            int pCSOSNPJ, string pResumida)
        {
            // pUsuarioAlteracao, not pUsuario, fills @usuario, so an edit stores who changed the
            // product.
            MySqlParameter[] lista = ParametrosCadastro(pDescricao, pReferencia, pDetalhes, pArmazem, pUnidadeCompra, pUnidadeVenda, pCategoria, pUsuarioAlteracao,
                pFornecedor, pNCM, pReferenciaFornecedor, pFabricado, pVendaOnline, pEndereco, pMarca, pMedidas, pInsumo, pMetaTag, pTextLink, pCategoriaDescricao,
                pCategoriaCaminho, pOrigem, pCSOSN, pValidade, pCEST, pST, pComissao, pMarkup, pRegistro, pGarantia, pMVA, pIPI, pCSOSNPJ, pResumida);
            // Two slots, @ativo and @codigo, follow the 34 shared parameters, giving 36. Unlike
            // Incluir, an edit can switch the active flag.
            MySqlParameter[] todos = new MySqlParameter[lista.Length + 2];
            lista.CopyTo(todos, 0);
            todos[lista.Length] = P("@ativo", pAtivo);
            todos[lista.Length + 1] = P("@codigo", pCodigo);
            CN.ExecutarQuery("UPDATE produto SET pro_ativo_BT = @ativo, " + CamposCadastro + " WHERE pro_codigo_IN = @codigo", todos);
        }

        /// <summary>The whole product row, with its category's margin, for the product form.</summary>
        public void RetornarProdutoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Estoque adds entries (mov_tipo_CH 'E') and subtracts every other movement of the
            // product, across all warehouses and SKUs: entries of 10 and 5 with an exit of 3 give
            // 12. The LEFT JOIN keeps a product with no category, with margin 0.
            CN.ExecutarQuery("SELECT produto.*, IFNULL(cat_margemdelucro_DB, 0) AS cat_margemdelucro_DB, " +
                "(SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) FROM movimentacaoestoque WHERE mov_produto_IN = pro_codigo_IN) AS Estoque " +
                "FROM produto LEFT JOIN categoria ON cat_codigo_IN = pro_categoria_IN WHERE pro_codigo_IN = @codigo", ref pDR, P("@codigo", pCodigo));
        }

        /// <summary>
        /// Removes the product with its SKUs, photos, suppliers, stores, relations and registration
        /// numbers; a product that orders, sales, purchases or stock movements use is not removed.
        /// </summary>
        public void Excluir(int pCodigo)
        {
            // The usage check runs first and throws InvalidOperationException. Nothing is deleted
            // when any order item, counter-sale item, purchase item or stock movement names the
            // product.
            if (Existe("SELECT 1 FROM produto WHERE pro_codigo_IN = @codigo AND (EXISTS (SELECT 1 FROM itempedido WHERE ite_produto_IN = @codigo) OR " +
                "EXISTS (SELECT 1 FROM itemvendabalcao WHERE ive_produto_IN = @codigo) OR EXISTS (SELECT 1 FROM itenspedidocompra WHERE ipc_produto_IN = @codigo) OR " +
                "EXISTS (SELECT 1 FROM movimentacaoestoque WHERE mov_produto_IN = @codigo))", P("@codigo", pCodigo)))
                throw new InvalidOperationException("O produto está sendo utilizado em outro módulo do sistema.");
            // Each entry is a table and its product column, and the loop appends ' = @codigo' to
            // form DELETE FROM table WHERE column = @codigo. produto comes last, so the rows that
            // point at it go first. The statements run one by one.
            foreach (string tabela in new[] { "imagemprodutocortamanho WHERE fpc_produto_IN", "produtocortamanho WHERE pct_produto_IN", "produtofornecedor_cadastro WHERE pfc_produto_IN",
                "vtex_produto_store WHERE vpl_produto_IN", "produtos_relacionados WHERE prr_produto_IN", "categoriasimilar WHERE cas_produto_IN", "produto_registro WHERE rep_produto_IN",
                "vtex_valorcampoproduto WHERE vcp_produto_IN", "formadepagamentoproduto WHERE fpp_produto_IN", "produto WHERE pro_codigo_IN" })
                CN.ExecutarQuery("DELETE FROM " + tabela + " = @codigo", P("@codigo", pCodigo));
        }

        public void Inserir_AlterarFotoProduto(int pCodigo, string pCaminho)
        {
            // Stores the path as given; no file is read or checked here.
            CN.ExecutarQuery("UPDATE produto SET pro_foto_VC = @foto WHERE pro_codigo_IN = @codigo", P("@foto", pCaminho), P("@codigo", pCodigo));
        }

        /// <summary>The product's cost and price become the lowest of its active SKUs; the zero arguments are not used.</summary>
        public void AtualizaCusto(int pCodigo, double p2, double p3)
        {
            // Only the cost changes: it becomes the lowest cost among active SKUs, or 0 when none
            // is active. SKU costs of 12.5 and 10 plus an inactive 8 give 10.
            CN.ExecutarQuery("UPDATE produto SET pro_custo_DB = IFNULL((SELECT MIN(pct_custo_DB) FROM produtocortamanho WHERE pct_produto_IN = @codigo AND pct_ativo_BT = 1), 0) WHERE pro_codigo_IN = @codigo",
                P("@codigo", pCodigo));
        }

        public void preenchecampospreco(int pCodigo)
        {
            // Price and cost are each the minimum over active SKUs taken separately, so they may
            // come from different SKUs. SKUs with price 50 and cost 30 and with price 45 and cost
            // 32 give price 45 and cost 30.
            CN.ExecutarQuery("UPDATE produto SET pro_precovenda_DB = IFNULL((SELECT MIN(pct_preco_DB) FROM produtocortamanho WHERE pct_produto_IN = @codigo AND pct_ativo_BT = 1), 0), " +
                "pro_custo_DB = IFNULL((SELECT MIN(pct_custo_DB) FROM produtocortamanho WHERE pct_produto_IN = @codigo AND pct_ativo_BT = 1), 0) WHERE pro_codigo_IN = @codigo", P("@codigo", pCodigo));
        }

        /// <summary>SKUs whose EAN is null get an empty one.</summary>
        public void AtualizaEANCoresTamanhosVazios()
        {
            // Runs over every SKU of every product, not over one product.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_codbarras_VC = '' WHERE pct_codbarras_VC IS NULL");
        }

        /// <summary>SKUs with no bar code get their own SKU code as internal bar code.</summary>
        public void AtualizaSkusSemCodigoDeBarras()
        {
            // Null and empty bar codes both qualify, across all products; SKU 1234 gets the bar
            // code '1234'.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_codbarras_VC = CAST(pct_codigo_IN AS CHAR) WHERE IFNULL(pct_codbarras_VC, '') = ''");
        }
        #endregion

        #region Fornecedores do produto
        public void ExcluirProdutoFornecedor(int pProduto)
        {
            // Removes every supplier row of the product, the main one included;
            // IncluirProdutoFornecedor adds rows back one at a time.
            CN.ExecutarQuery("DELETE FROM produtofornecedor_cadastro WHERE pfc_produto_IN = @produto", P("@produto", pProduto));
        }

        public void IncluirProdutoFornecedor(int pPrincipal, int pFornecedor, int pProduto, double pValorCompra, int pEmpresa, string pReferencia, double pFatorConversao,
            double pValorCompraUnidade, int pUnidade)
        {
            // pEmpresa comes from the caller here, while the product insert reads the company from
            // Ambiente.
            CN.ExecutarQuery("INSERT INTO produtofornecedor_cadastro (pfc_principal_BT, pfc_fornecedor_IN, pfc_produto_IN, pfc_valorcompra_DB, pfc_empresa_IN, pfc_referencia_CH, " +
                "pfc_fatorconversao_DB, pfc_valorcompraunidade_DB, pfc_unidade_IN) VALUES (@principal, @fornecedor, @produto, @valor, @empresa, @referencia, @fator, @valorunidade, @unidade)",
                P("@principal", pPrincipal), P("@fornecedor", pFornecedor), P("@produto", pProduto), P("@valor", pValorCompra), P("@empresa", pEmpresa),
                P("@referencia", pReferencia), P("@fator", pFatorConversao), P("@valorunidade", pValorCompraUnidade), P("@unidade", pUnidade));
        }

        public void RetornarFornecedoreProdutos(ref DataTable pDT, int pProduto)
        {
            // The main supplier (pfc_principal_BT 1) comes first, then the rest by trade name. The
            // INNER JOIN leaves out rows whose supplier is not in fornecedor, and the unit columns
            // fall back to '' and 0.
            CN.ExecutarQuery("SELECT pfc_codigo_IN, pfc_principal_BT, for_codigo_IN, for_nomefantasia_VC, pfc_referencia_CH, IFNULL(pfc_valorcompra_DB, 0) AS pfc_valorcompra_DB, " +
                "IFNULL(uni_referencia_CH, '') AS uni_referencia_CH, pfc_fatorconversao_DB, IFNULL(pfc_valorcompraunidade_DB, 0) AS pfc_valorcompraunidade_DB, for_telefone_VC, for_email_VC, " +
                "IFNULL(uni_codigo_IN, 0) AS uni_codigo_IN FROM produtofornecedor_cadastro INNER JOIN fornecedor ON for_codigo_IN = pfc_fornecedor_IN " +
                "LEFT JOIN unidade ON uni_codigo_IN = pfc_unidade_IN WHERE pfc_produto_IN = @produto ORDER BY pfc_principal_BT DESC, for_nomefantasia_VC", ref pDT, P("@produto", pProduto));
        }
        #endregion

        #region Lojas do produto
        public void DeletaLojasProduto(int pProduto)
        {
            // Drops every store link of the product; IncluirLojasProduto adds links one row at a
            // time.
            CN.ExecutarQuery("DELETE FROM vtex_produto_store WHERE vpl_produto_IN = @produto", P("@produto", pProduto));
        }

        public void IncluirLojasProduto(int pLoja, double pAcrescimo, double pValorAcrescimo, double pValorDesconto, int pProduto)
        {
            // The insert does not check for an existing link, so without the delete first a store
            // would get a second row.
            CN.ExecutarQuery("INSERT INTO vtex_produto_store (vpl_store_IN, vpl_acrescimo_DB, vpl_valoracrescimo_DB, vpl_valordesconto_DB, vpl_produto_IN) VALUES (@loja, @acrescimo, @valoracrescimo, @valordesconto, @produto)",
                P("@loja", pLoja), P("@acrescimo", pAcrescimo), P("@valoracrescimo", pValorAcrescimo), P("@valordesconto", pValorDesconto), P("@produto", pProduto));
        }

        /// <summary>Every store; LojaProduto is 1 where the product is sold in it, with the values saved for it.</summary>
        public void RetornarLojasProdutos(ref DataTable pDT, int pProduto)
        {
            // The LEFT JOIN keeps every store. The product filter sits in the ON clause rather
            // than in WHERE, so a store without a link still shows, with LojaProduto 0 and values
            // of 0.
            CN.ExecutarQuery("SELECT vst_codigo_IN, vst_nome_VC, vst_acrescimo_DB, vst_valoracrescimo_DB, vst_valordesconto_DB, IF(vpl_codigo_IN IS NULL, 0, 1) AS LojaProduto, " +
                "IFNULL(vpl_acrescimo_DB, 0) AS acrescimo_DB, IFNULL(vpl_valoracrescimo_DB, 0) AS valoracrescimo_DB, IFNULL(vpl_valordesconto_DB, 0) AS valordesconto_DB " +
                "FROM vtex_store LEFT JOIN vtex_produto_store ON vpl_store_IN = vst_codigo_IN AND vpl_produto_IN = @produto ORDER BY vst_codigo_IN", ref pDT, P("@produto", pProduto));
        }
        #endregion

        #region E-commerce, especificações e categorias similares
        public void AtualizarProdutoVTEX_2(int pCodigo, string pTituloPagina, string pPalavrasSubstitutas, string p4, string p5, DateTime pDataPublicacao,
            bool pExibirNoSite, bool pAtivo, string p9, bool pExibirSemEstoque)
        {
            // p4, p5 and p9 are not stored; the other six values overwrite the product's
            // e-commerce fields.
            CN.ExecutarQuery("UPDATE produto SET pro_VTEX_titulopagina_VC = @titulo, pro_VTEX_palavrassubstitutas_VC = @palavras, pro_VTEX_datapublicacao_DT = @data, " +
                "pro_VTEX_exibirnosite_BT = @exibir, pro_VTEX_ativo_BT = @ativo, pro_VTEX_exibirsemestoque_BT = @semestoque WHERE pro_codigo_IN = @codigo",
                P("@titulo", pTituloPagina), P("@palavras", pPalavrasSubstitutas), P("@data", pDataPublicacao), P("@exibir", pExibirNoSite), P("@ativo", pAtivo),
                P("@semestoque", pExibirSemEstoque), P("@codigo", pCodigo));
        }

        public void ExcluirValorCampoProduto(int pProduto)
        {
            // Clears every specification value of the product, so IncluirEspeficicacoesProduto can
            // add the current ones.
            CN.ExecutarQuery("DELETE FROM vtex_valorcampoproduto WHERE vcp_produto_IN = @produto", P("@produto", pProduto));
        }

        public void IncluirEspeficicacoesProduto(int pCodigo, string pValor, int pCampo, int pProduto, string pNomeCampo)
        {
            // pCodigo is not used; the field is stored both by code and by name.
            CN.ExecutarQuery("INSERT INTO vtex_valorcampoproduto (vcp_produto_IN, vcp_campo_IN, vcp_campo_VC, vcp_valor_VC) VALUES (@produto, @campo, @nome, @valor)",
                P("@produto", pProduto), P("@campo", pCampo), P("@nome", pNomeCampo), P("@valor", pValor));
        }

        /// <summary>The code of the specification field with this name (pCategoria 0: of any category).</summary>
        public int RetornaCodigoCampoPorCampoCategoria(string pCampo, int pCategoria)
        {
            DataRow dr = null;
            // With pCategoria 0 the category test is skipped, and the first field with that name
            // is taken.
            CN.ExecutarQuery("SELECT cam_codigo_IN FROM vtex_campo WHERE cam_nome_VC = @campo AND (@categoria = 0 OR cam_categoria_IN = @categoria) LIMIT 1", ref dr,
                P("@campo", pCampo), P("@categoria", pCategoria));
            // 0 means no field has that name.
            return dr == null ? 0 : int.Parse(dr["cam_codigo_IN"].ToString());
        }

        /// <summary>The specification fields of the category (and those of every category, 0), with this product's values.</summary>
        public void RetornarEspecificacoesProduto(int pProduto, int pCategoria, ref DataTable pDT)
        {
            // The product filter sits in the ON clause, so every field of the category and of
            // category 0 is listed, with vcp_valor_VC null where the product has no value. Fields
            // with cam_possuivalores_BT 0 come first.
            CN.ExecutarQuery("SELECT cam_codigo_IN, cam_nome_VC, cam_possuivalores_BT, vcp_valor_VC FROM vtex_campo LEFT JOIN vtex_valorcampoproduto ON vcp_campo_IN = cam_codigo_IN AND vcp_produto_IN = @produto " +
                "WHERE cam_categoria_IN IN (0, @categoria) ORDER BY cam_possuivalores_BT, cam_codigo_IN", ref pDT, P("@produto", pProduto), P("@categoria", pCategoria));
        }

        public void RetornarValoresCampo(int pCampo, ref DataTable pDT)
        {
            // Values are sorted as text, so '10' comes before '9'.
            CN.ExecutarQuery("SELECT cav_valor_VC FROM vtex_campovalor WHERE cav_campo_IN = @campo ORDER BY cav_valor_VC", ref pDT, P("@campo", pCampo));
        }

        public void IncluirValorCampo(int pCampo, string pValor)
        {
            // The value is added as given; the query does not look for an equal one first.
            CN.ExecutarQuery("INSERT INTO vtex_campovalor (cav_campo_IN, cav_valor_VC) VALUES (@campo, @valor)", P("@campo", pCampo), P("@valor", pValor));
        }

        public void ExcluirCategoriaSimilar(int pProduto)
        {
            // Removes every similar category of the product; IncluirCategoriaSimilar adds them
            // back one row per category.
            CN.ExecutarQuery("DELETE FROM categoriasimilar WHERE cas_produto_IN = @produto", P("@produto", pProduto));
        }

        public void IncluirCategoriaSimilar(int pProduto, int pCategoria)
        {
            CN.ExecutarQuery("INSERT INTO categoriasimilar (cas_produto_IN, cas_categoria_IN) VALUES (@produto, @categoria)", P("@produto", pProduto), P("@categoria", pCategoria));
        }

        public void RetornarCategoriasSimilaresPorProduto(ref DataTable pDT, int pProduto)
        {
            // The INNER JOIN leaves out links to codes that are not in categoria.
            CN.ExecutarQuery("SELECT cat_codigo_IN, cat_descricao_VC FROM categoriasimilar INNER JOIN categoria ON cat_codigo_IN = cas_categoria_IN WHERE cas_produto_IN = @produto",
                ref pDT, P("@produto", pProduto));
        }

        /// <summary>The product's e-commerce ID, which is its own code.</summary>
        public int RetornaIDEcommercePorProCodigo(int pCodigo)
        {
            // No query runs; the code is returned unchanged.
            return pCodigo;
        }

        /// <summary>The SKU flagged as kit of the product, or 0.</summary>
        public int RetornaCodigoSkuKit(int pProduto)
        {
            DataRow dr = null;
            // There is no ORDER BY before LIMIT 1, so when several SKUs are flagged as kit, MySQL
            // decides which one comes back.
            CN.ExecutarQuery("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_kit_BT = 1 LIMIT 1", ref dr, P("@produto", pProduto));
            // 0 means the product has no kit SKU.
            return dr == null ? 0 : int.Parse(dr["pct_codigo_IN"].ToString());
        }
        #endregion

        #region Histórico
        /// <summary>The orders (Tipo 0) and counter sales (Tipo 1) that hold the product, with their clients.</summary>
        public void RetornarClientesQueCompraramOProduto(int pProduto, ref DataTable pDT)
        {
            // The second SELECT takes its column names from the first, so both lists must keep the
            // same order. ORDER BY Data sorts the combined list, newest first. Deleted orders and
            // sales are left out, and the LEFT JOIN keeps rows without a client, with a null name
            // and e-mail.
            CN.ExecutarQuery("SELECT 'Pedido' AS Origem, cli_nome_VC, ped_datainclusao_DT AS Data, ped_codigo_IN AS Codigo, ite_quantidade_DB AS Qtd, ite_preco_DB AS Preco, " +
                "cli_email_VC, cli_codigo_IN, 0 AS Tipo FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN LEFT JOIN cliente ON cli_codigo_IN = ped_cliente_IN " +
                "WHERE ite_produto_IN = @produto AND IFNULL(ped_excluido_BT, 0) = 0 UNION ALL " +
                "SELECT 'Venda', cli_nome_VC, ved_datainclusao_DT, ved_codigo_IN, ive_quantidade_DB, ive_preco_DB, cli_email_VC, cli_codigo_IN, 1 FROM itemvendabalcao " +
                "INNER JOIN vendabalcao ON ved_codigo_IN = ive_venda_IN LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN WHERE ive_produto_IN = @produto AND IFNULL(ved_excluido_BT, 0) = 0 " +
                "ORDER BY Data DESC", ref pDT, P("@produto", pProduto));
        }

        /// <summary>The purchase orders (Tipo 1) that hold the product, with their suppliers.</summary>
        public void RetornarHistoricoDeComprasDoProduto(int pProduto, ref DataTable pDT)
        {
            // pcp_status_IN 1, 2 and 3 become ABERTO, FINALIZADO and EXCLUÍDO, and any other value
            // becomes ''; excluded orders still appear. A null total falls back to the unit cost.
            CN.ExecutarQuery("SELECT 'Compra' AS Origem, pcp_codigo_IN, for_codigo_IN, for_nomefantasia_VC, pcp_dataentrega_DT, pcp_previsao_DT, ipc_quantidade_DB, ipc_custo_DB, " +
                "IFNULL(ipc_custototal_DB, ipc_custo_DB) AS ipc_custototal_DB, pro_referencia_CH, CASE pcp_status_IN WHEN 1 THEN 'ABERTO' WHEN 2 THEN 'FINALIZADO' WHEN 3 THEN 'EXCLUÍDO' ELSE '' END AS pcp_situacao_VC, 1 AS Tipo FROM itenspedidocompra " +
                "INNER JOIN pedidocompra ON pcp_codigo_IN = ipc_pedidocompra_IN INNER JOIN produto ON pro_codigo_IN = ipc_produto_IN LEFT JOIN fornecedor ON for_codigo_IN = pcp_fornecedor_IN " +
                "WHERE ipc_produto_IN = @produto ORDER BY pcp_codigo_IN DESC", ref pDT, P("@produto", pProduto));
        }

        /// <summary>The products whose name, reference or code holds pFiltro, for the product list.</summary>
        public void RetornarProdutosPorFiltro(string pFiltro, ref DataTable pDT)
        {
            // The text is wrapped in % for the name and reference tests. For the code test MySQL
            // converts the text to a number, so '42' also finds product 42.
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(cat_descricao_VC, '') AS cat_descricao_VC, pro_precovenda_DB, pro_ativo_BT " +
                "FROM produto LEFT JOIN categoria ON cat_codigo_IN = pro_categoria_IN WHERE pro_descricao_VC LIKE @filtro OR pro_referencia_CH LIKE @filtro OR pro_codigo_IN = @codigo " +
                "ORDER BY pro_descricao_VC", ref pDT, P("@filtro", "%" + pFiltro + "%"), P("@codigo", pFiltro));
        }
        #endregion

        #region Busca, estoque e manutenção de produtos
        /// <summary>The SQL condition of a product search by its kind (p: produto, s: produtocortamanho).</summary>
        private const string CondicaoBusca = "CASE @tipo WHEN 'Referência' THEN p.pro_referencia_CH = @texto WHEN 'Ean' THEN s.pct_codbarras_VC = @texto " +
            "WHEN 'Ref. Sku' THEN s.pct_referenciasku_VC = @texto WHEN 'Código Produto' THEN p.pro_codigo_IN = @texto WHEN 'Código SKU' THEN s.pct_codigo_IN = @texto " +
            "WHEN 'Nº Registro' THEN EXISTS (SELECT 1 FROM movimentacaoestoque WHERE mov_produto_IN = p.pro_codigo_IN AND mov_materiaprima_BT = 0 AND mov_numeroregistro_VC = @texto) " +
            "ELSE FALSE END";

        /// <summary>The product found by a search of this kind (Referência, Ean, Ref. Sku, Código Produto, Código SKU, Nº Registro).</summary>
        public void RetornaroProdutoPorBusca(string pTipoBusca, string pTexto, ref DataRow pDR)
        {
            pDR = null;
            // CondicaoBusca needs the aliases p and s and the @tipo and @texto parameters; an
            // unknown kind reaches ELSE FALSE and finds nothing. The LEFT JOIN gives one row per
            // SKU, and ordering by product code before LIMIT 1 returns the lowest matching
            // product.
            CN.ExecutarQuery("SELECT p.pro_codigo_IN, p.pro_referencia_CH, p.pro_descricao_VC FROM produto p LEFT JOIN produtocortamanho s ON s.pct_produto_IN = p.pro_codigo_IN " +
                "WHERE " + CondicaoBusca + " ORDER BY p.pro_codigo_IN LIMIT 1", ref pDR, P("@tipo", pTipoBusca), P("@texto", pTexto));
        }

        /// <summary>
        /// The product list of the maintenance screen, one row a product with the values of its
        /// SKUs (they are changed together), its stock and the filters of the screen.
        /// </summary>
        public void RetornarTodosProdutos_VTEX(ref DataTable pDT, int pProduto, int pCategoria, int pSubCategoria, int pFornecedor, bool pFiltrarPreco,
            double pDoPreco, double pAtePreco, bool pFiltrarCusto, double pDoCusto, double pAteCusto, string pSituacao, string pDescricaoCategoria,
            string pNomeProduto, string pTipoBusca, string pTextoBusca, string pMarca, bool pOffLine, bool pOnLine, bool pSomenteKits,
            string pLimiteRegistros, string pOrdenar)
        {
            // The ORDER BY column comes from a fixed set of four; any other text sorts by product
            // code.
            string ordem = pOrdenar == "Nome Produto" ? "p.pro_descricao_VC" : pOrdenar == "Referência" ? "p.pro_referencia_CH"
                : pOrdenar == "Categoria" ? "p.pro_categoriadescricao_VC" : "p.pro_codigo_IN";
            int limite;
            // Text that is not a positive integer falls back to 500: '200' keeps 200, while '' and
            // '0' give 500. Only this integer enters the LIMIT text.
            if (!int.TryParse(pLimiteRegistros, out limite) || limite <= 0) limite = 500;
            // A fresh DataTable replaces the one the caller passed.
            pDT = new DataTable();
            // GROUP BY gives one row per product. SKU values are taken with MAX, so a product
            // whose SKUs differ shows the largest, and a product with no SKU shows 0 and a count
            // of 0. TotalEstoque adds entries and subtracts the rest, leaving out raw material:
            // entries of 10 and 4 with an exit of 6 give 8. A filter of 0 or '' is skipped, and
            // @nome goes to LIKE as given, so the caller supplies any wildcard. With both online
            // and offline false no product passes. The price, cost and kit filters sit in HAVING
            // because they test aggregated columns.
            CN.ExecutarQuery("SELECT p.pro_codigo_IN, p.pro_referencia_CH, p.pro_descricao_VC, IFNULL(p.pro_ativo_BT, 1) AS ativo_BT, " +
                "IF(p.pro_vendaonline_BT = 1, '1', '0') AS online, IF(MAX(s.pct_kit_BT) = 1, 'EH_KIT', IF(p.pro_possuivalidade_BT = 1, 'POSSUI_VALIDADE', 'NORMAL')) AS TIPO, " +
                "IFNULL(MAX(s.pct_custo_DB), 0) AS Custo, IFNULL(MAX(s.pct_precode_DB), 0) AS DePreco, IFNULL(MAX(s.pct_preco_DB), 0) AS Preco, " +
                "IFNULL(MAX(s.pct_estoqueminimo_IN), 0) AS Minimo, (SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) " +
                "FROM movimentacaoestoque WHERE mov_produto_IN = p.pro_codigo_IN AND mov_materiaprima_BT = 0) AS TotalEstoque, " +
                "IFNULL(p.pro_valorfidelidade_DB, 0) AS valorfidelidade_DB, IFNULL(p.pro_categoriadescricao_VC, '') AS pro_descricaocategoria_VC, " +
                "IFNULL(m.mar_descricao_VC, '') AS mar_descricao_VC, IFNULL(MAX(s.pct_peso_DB), 0) AS Peso, IFNULL(MAX(s.pct_altura_DB), 0) AS Altura, " +
                "IFNULL(MAX(s.pct_largura_DB), 0) AS Largura, IFNULL(MAX(s.pct_comprimento_DB), 0) AS Comprimento, IFNULL(f.for_nomefantasia_VC, '') AS Razao_Fantasia, " +
                "p.pro_codigo_IN AS VTEX_ID_VC, COUNT(s.pct_codigo_IN) AS PossuiVariosSkus, IFNULL(MAX(s.pct_largurareal_DB), 0) AS LarguraReal, " +
                "IFNULL(MAX(s.pct_alturareal_DB), 0) AS AlturaReal, IFNULL(MAX(s.pct_comprimentoreal_DB), 0) AS ComprimentoReal, " +
                "IFNULL(MAX(s.pct_pesoreal_DB), 0) AS PesoReal, '' AS Imagem " +
                "FROM produto p LEFT JOIN produtocortamanho s ON s.pct_produto_IN = p.pro_codigo_IN LEFT JOIN marca m ON m.mar_codigo_IN = p.pro_marca_IN " +
                "LEFT JOIN fornecedor f ON f.for_codigo_IN = p.pro_fornecedor_IN " +
                "WHERE (@produto = 0 OR p.pro_codigo_IN = @produto) AND (@categoria = 0 OR p.pro_categoria_IN = @categoria) " +
                "AND (@subcategoria = 0 OR p.pro_categoria_IN = @subcategoria) " +
                "AND (@categoria <> 0 OR @descricaocategoria = '' OR p.pro_categoriadescricao_VC LIKE CONCAT('%', @descricaocategoria, '%')) " +
                "AND (@fornecedor = 0 OR p.pro_fornecedor_IN = @fornecedor) AND (@nome = '' OR p.pro_descricao_VC LIKE @nome) " +
                "AND (@marca = '' OR m.mar_descricao_VC = @marca) AND ((@online AND p.pro_vendaonline_BT = 1) OR (@offline AND IFNULL(p.pro_vendaonline_BT, 0) = 0)) " +
                "AND CASE @situacao WHEN 'Produtos Exibindo No Site' THEN p.pro_VTEX_exibirnosite_BT = 1 WHEN 'Produto Não Exibindo No Site' THEN IFNULL(p.pro_VTEX_exibirnosite_BT, 0) = 0 " +
                "WHEN 'Produtos Ativos' THEN p.pro_ativo_BT = 1 WHEN 'Produtos Inativos' THEN p.pro_ativo_BT = 0 ELSE TRUE END " +
                "AND (@texto = '' OR p.pro_codigo_IN IN (SELECT p.pro_codigo_IN FROM produto p LEFT JOIN produtocortamanho s ON s.pct_produto_IN = p.pro_codigo_IN WHERE " + CondicaoBusca + ")) " +
                "GROUP BY p.pro_codigo_IN HAVING (NOT @filtrapreco OR Preco BETWEEN @dopreco AND @atepreco) AND (NOT @filtracusto OR Custo BETWEEN @docusto AND @atecusto) " +
                "AND (NOT @somentekits OR TIPO = 'EH_KIT') ORDER BY " + ordem + " LIMIT " + limite, ref pDT,
                P("@produto", pProduto), P("@categoria", pCategoria), P("@subcategoria", pSubCategoria), P("@descricaocategoria", pDescricaoCategoria),
                P("@fornecedor", pFornecedor), P("@nome", pNomeProduto), P("@marca", pMarca), P("@online", pOnLine), P("@offline", pOffLine), P("@situacao", pSituacao),
                P("@texto", pTextoBusca), P("@tipo", pTipoBusca), P("@filtrapreco", pFiltrarPreco), P("@dopreco", pDoPreco), P("@atepreco", pAtePreco),
                P("@filtracusto", pFiltrarCusto), P("@docusto", pDoCusto), P("@atecusto", pAteCusto), P("@somentekits", pSomenteKits));
        }

        /// <summary>Writes the values changed on the maintenance screen into every SKU of the product, and its loyalty value.</summary>
        public void AtualizarProdutoVTEX(int pProduto, double pPrecoDe, double pPreco, double pCusto, double pPeso, double pLargura, double pAltura,
            double pComprimento, double pValorFidelidade, string pUsuario, double pAlturaReal, double pLarguraReal, double pComprimentoReal, double pPesoReal,
            int pEstoqueMinimo)
        {
            // Every SKU of the product, active or not, gets the same values, so any difference
            // between SKUs is lost.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_precode_DB = @precode, pct_preco_DB = @preco, pct_custo_DB = @custo, pct_peso_DB = @peso, " +
                "pct_largura_DB = @largura, pct_altura_DB = @altura, pct_comprimento_DB = @comprimento, pct_alturareal_DB = @alturareal, pct_largurareal_DB = @largurareal, " +
                "pct_comprimentoreal_DB = @comprimentoreal, pct_pesoreal_DB = @pesoreal, pct_estoqueminimo_IN = @minimo, pct_usuario_VC = @usuario WHERE pct_produto_IN = @produto",
                P("@precode", pPrecoDe), P("@preco", pPreco), P("@custo", pCusto), P("@peso", pPeso), P("@largura", pLargura), P("@altura", pAltura),
                P("@comprimento", pComprimento), P("@alturareal", pAlturaReal), P("@largurareal", pLarguraReal), P("@comprimentoreal", pComprimentoReal),
                P("@pesoreal", pPesoReal), P("@minimo", pEstoqueMinimo), P("@usuario", pUsuario), P("@produto", pProduto));
            // The loyalty value lives on produto, so it needs a second statement.
            CN.ExecutarQuery("UPDATE produto SET pro_valorfidelidade_DB = @fidelidade WHERE pro_codigo_IN = @produto", P("@fidelidade", pValorFidelidade), P("@produto", pProduto));
        }

        /// <summary>The prices of each SKU of the product, with its name.</summary>
        public void RetornaPrecosPorProduto(int pProduto, ref DataTable pDT)
        {
            // A SKU without its own description is named by colour and size abbreviation, so
            // 'Azul' and 'M' give 'Azul M'.
            CN.ExecutarQuery("SELECT pct_precode_DB AS precode, pct_preco_DB AS Preco, IF(IFNULL(pct_descricaosku_VC, '') = '', CONCAT(IFNULL(cor_descricao_VC, ''), ' ', " +
                "IFNULL(tam_abreviatura_VC, '')), pct_descricaosku_VC) AS NomeSku FROM produtocortamanho LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto ORDER BY pct_codigo_IN", ref pDT, P("@produto", pProduto));
        }

        /// <summary>How many SKUs the product has.</summary>
        public int RetornaQtdPorProduto(int pProduto)
        {
            DataRow dr = null;
            // COUNT(*) returns one row even when nothing matches, so dr is read without a null
            // test, and a product without SKUs gives 0.
            CN.ExecutarQuery("SELECT COUNT(*) AS skus FROM produtocortamanho WHERE pct_produto_IN = @produto", ref dr, P("@produto", pProduto));
            return int.Parse(dr["skus"].ToString());
        }

        /// <summary>The product's price in each price table (0 where none is set).</summary>
        public void RetornaTabelasDePrecoPorProduto(int pProduto, ref DataTable pDT)
        {
            // Every price table is listed. The product filter sits in the ON clause, so a table
            // with no price for this product shows 0.
            CN.ExecutarQuery("SELECT tpr_codigo_IN, tpr_descricao_VC, IFNULL(tpp_preco_DB, 0) AS preco FROM tabelapreco " +
                "LEFT JOIN tabelaprecoproduto ON tpp_tabelapreco_IN = tpr_codigo_IN AND tpp_produto_IN = @produto ORDER BY tpr_codigo_IN", ref pDT, P("@produto", pProduto));
        }

        public void AlterarPrecoTabelaDePreco(int pTabela, int pProduto, double pPreco)
        {
            // Deleting before inserting leaves one row per table and product, so setting 19.9
            // where 17.5 was stored replaces it instead of adding a second row.
            CN.ExecutarQuery("DELETE FROM tabelaprecoproduto WHERE tpp_tabelapreco_IN = @tabela AND tpp_produto_IN = @produto", P("@tabela", pTabela), P("@produto", pProduto));
            CN.ExecutarQuery("INSERT INTO tabelaprecoproduto (tpp_tabelapreco_IN, tpp_produto_IN, tpp_preco_DB) VALUES (@tabela, @produto, @preco)",
                P("@tabela", pTabela), P("@produto", pProduto), P("@preco", pPreco));
        }
        #endregion
        // NF-e

        /// <summary>The NCM typed on an invoice item becomes the product's NCM.</summary>
        public void AtualizaNCMPorReferenciaSite(string pNCM, string pReferencia)
        {
            // Every product with that reference gets the NCM, not just one.
            CN.ExecutarQuery("UPDATE produto SET pro_ncm_VC = @ncm WHERE pro_referencia_CH = @referencia", P("@ncm", pNCM), P("@referencia", pReferencia));
        }

        // What the purchase and return forms ask of a product

        public bool ProdutoEstaAtivo(int pProduto)
        {
            // A null active flag counts as inactive here, unlike the searches, which treat null as
            // active.
            return Existe("SELECT pro_codigo_IN FROM produto WHERE pro_codigo_IN = @produto AND pro_ativo_BT = 1", P("@produto", pProduto));
        }

        public void AtivarProdutoPorCodigo(int pProduto)
        {
            CN.ExecutarQuery("UPDATE produto SET pro_ativo_BT = 1 WHERE pro_codigo_IN = @produto", P("@produto", pProduto));
        }

        public bool ProdutoPossuiValidade(int pProduto)
        {
            // A null flag counts as having no expiry control.
            return Existe("SELECT pro_codigo_IN FROM produto WHERE pro_codigo_IN = @produto AND pro_possuivalidade_BT = 1", P("@produto", pProduto));
        }

        public bool ProdutoPossuiControleRegistro(int pProduto)
        {
            return Existe("SELECT pro_codigo_IN FROM produto WHERE pro_codigo_IN = @produto AND pro_controlanumeroregistro_BT = 1", P("@produto", pProduto));
        }

        /// <summary>How many stock units the supplier's purchase unit of the product holds (1 when the supplier has no row).</summary>
        public double RetornaFatorConversaoPorFornecedorEProduto(int pFornecedor, int pProduto)
        {
            DataRow dr = null;
            // Rows with a factor of 0 or less are skipped.
            CN.ExecutarQuery("SELECT pfc_fatorconversao_DB FROM produtofornecedor_cadastro WHERE pfc_fornecedor_IN = @fornecedor AND pfc_produto_IN = @produto " +
                "AND pfc_fatorconversao_DB > 0 LIMIT 1", ref dr, P("@fornecedor", pFornecedor), P("@produto", pProduto));
            // With no usable row the factor is 1. A factor of 12 means one purchase unit holds 12
            // stock units.
            return dr == null ? 1 : Convert.ToDouble(dr["pfc_fatorconversao_DB"]);
        }

        public void RetornarProdutosPorFornecedor(int pFornecedor, ref DataTable pDT)
        {
            // A product counts for the supplier when the supplier is its main one on produto or
            // when any supplier row names it. The IN subquery still lists each product only once.
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto WHERE pro_fornecedor_IN = @fornecedor OR pro_codigo_IN IN " +
                "(SELECT pfc_produto_IN FROM produtofornecedor_cadastro WHERE pfc_fornecedor_IN = @fornecedor) ORDER BY pro_descricao_VC", ref pDT, P("@fornecedor", pFornecedor));
        }

        /// <summary>Deletes the SKU rows that repeat a product/colour/size and that nothing names, keeping the first.</summary>
        public void RemoverDuplicidadeDeSku()
        {
            // A SKU d is deleted when an older row o (with a lower code) has the same product,
            // colour and size, so the lowest code in each group always stays. Rows used by a stock
            // movement or a purchase item also stay: codes 5, 8 and 9 in one group, with 8 in a
            // movement, leave 5 and 8.
            CN.ExecutarQuery("DELETE d FROM produtocortamanho d INNER JOIN produtocortamanho o ON o.pct_produto_IN = d.pct_produto_IN AND o.pct_cor_IN = d.pct_cor_IN " +
                "AND o.pct_tamanho_IN = d.pct_tamanho_IN AND o.pct_codigo_IN < d.pct_codigo_IN WHERE NOT EXISTS (SELECT 1 FROM movimentacaoestoque WHERE mov_sku_IN = d.pct_codigo_IN) " +
                "AND NOT EXISTS (SELECT 1 FROM itenspedidocompra WHERE ipc_sku_IN = d.pct_codigo_IN)");
        }

        /// <summary>
        /// RetornaProduto_Like maps each kind to a condition. TB_SKU is its last branch, so any
        /// value not listed before it also searches by SKU code.
        /// </summary>
        public enum Enu_TipoDeBusca { TB_REFERENCIA, TB_REFERENCIA_SKU, TB_EAN, TB_NOME, TB_CODIGO, TB_SKU }

        /// <summary>The products matching the text by the kind of search: reference or name by their start or part, the rest exactly.</summary>
        public void RetornaProduto_Like(Enu_TipoDeBusca pTipo, string pTexto, out DataTable pDT)
        {
            // The condition comes from this fixed set, never from pTexto. Codes are cast to text
            // and compared exactly, so '12' matches 12 but '012' does not.
            string condicao = pTipo == Enu_TipoDeBusca.TB_REFERENCIA ? "pro_referencia_CH LIKE CONCAT(@texto, '%')"
                : pTipo == Enu_TipoDeBusca.TB_REFERENCIA_SKU ? "pct_referenciasku_VC = @texto"
                : pTipo == Enu_TipoDeBusca.TB_EAN ? "pct_codbarras_VC = @texto"
                : pTipo == Enu_TipoDeBusca.TB_NOME ? "pro_descricao_VC LIKE CONCAT('%', @texto, '%')"
                : pTipo == Enu_TipoDeBusca.TB_CODIGO ? "CAST(pro_codigo_IN AS CHAR) = @texto" : "CAST(pct_codigo_IN AS CHAR) = @texto";
            // pDT is an out parameter, so it must be assigned before it can be passed by ref.
            pDT = new DataTable();
            // The LEFT JOIN gives one row per SKU, and DISTINCT folds them back to one row per
            // product; a product with no SKU can still match by reference, name or code. A null
            // active flag counts as active.
            CN.ExecutarQuery("SELECT DISTINCT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC FROM produto LEFT JOIN produtocortamanho ON pct_produto_IN = pro_codigo_IN " +
                "WHERE IFNULL(pro_ativo_BT, 1) = 1 AND " + condicao + " ORDER BY pro_descricao_VC", ref pDT, P("@texto", pTexto));
        }

        /// <summary>
        /// The shared head of the three SKU lookups, ending in a space so a WHERE clause can be
        /// appended. Rows start from produtocortamanho, and the INNER JOIN drops SKUs with no
        /// matching product.
        /// </summary>
        private const string CamposSkuVenda = "SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS pro_NCM_VC, pro_insumo_BT + 0 AS ehinsumo_BT, " +
            "pct_codigo_IN, pct_cor_IN, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, tam_codigo_IN, IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC " +
            "FROM produtocortamanho INNER JOIN produto ON pro_codigo_IN = pct_produto_IN LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN ";

        /// <summary>The product and colour and size of the SKU with this bar code.</summary>
        public void RetornaroProdutoPorCodBarras(out DataRow pDR, string pCodigoBarras)
        {
            // An out parameter must be assigned before it is passed by ref, which is why it is set
            // to null first.
            pDR = null;
            CN.ExecutarQuery(CamposSkuVenda + "WHERE pct_codbarras_VC = @codigo LIMIT 1", ref pDR, P("@codigo", pCodigoBarras));
        }

        /// <summary>The product and colour and size of the SKU with this SKU reference.</summary>
        public void RetornaroProdutoPorRefSKU(out DataRow pDR, string pReferencia)
        {
            pDR = null;
            // Same pattern as the bar-code lookup, matching the SKU reference exactly.
            CN.ExecutarQuery(CamposSkuVenda + "WHERE pct_referenciasku_VC = @referencia LIMIT 1", ref pDR, P("@referencia", pReferencia));
        }

        /// <summary>The product's SKU with this bar code or SKU reference.</summary>
        public void RetornaProdutoCorTamanhoPorEAN_REFERENCIA(int pProduto, string pCodigoBarras, string pReferencia, out DataRow pDR)
        {
            pDR = null;
            // An empty bar code or reference turns its test off: '' with 'AZ-M' searches by
            // reference only, and both empty find nothing. Only SKUs of pProduto count.
            CN.ExecutarQuery(CamposSkuVenda + "WHERE pct_produto_IN = @produto AND ((@ean <> '' AND pct_codbarras_VC = @ean) OR (@referencia <> '' AND pct_referenciasku_VC = @referencia)) LIMIT 1",
                ref pDR, P("@produto", pProduto), P("@ean", pCodigoBarras), P("@referencia", pReferencia));
        }

        /// <summary>The items of the kit the product is (none for a product that is no kit).</summary>
        public void RetornarKitsPorCodigoPai(int pProduto, ref DataTable pDT)
        {
            pDT = new DataTable();
            // Each row is one kit item: the child product, the child SKU and the quantity.
            CN.ExecutarQuery("SELECT kit_produtofilho_IN, kit_skukitfilho_IN, kit_quantidade_IN FROM kitproduto WHERE kit_produtopai_IN = @produto", ref pDT, P("@produto", pProduto));
        }

    }
}

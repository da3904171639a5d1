/*
 * Reads and writes product colour-and-size variants (SKUs) and their photos with parameterised
 * MySQL statements, each method passing its SQL and parameters to ExecutarQuery and getting
 * results back through a DataTable or DataRow given by ref. Stock is never stored here: it is
 * summed from movimentacaoestoque, with entries counted as positive and other movement types as
 * negative. Insert and update of a SKU share one column list and one parameter builder, so both
 * write the same fields and both clear the synchronised flag. The insert then reads LAST_INSERT_ID
 * to return the new key, so that read has to follow the INSERT directly.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ProdutoCorTamanho : ClasseBase
    {
        /// <summary>
        /// Sets the table and key column names in the base class fields; the queries below name the
        /// table and columns in their own SQL text.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produtocortamanho";
            _CampoPK = "pct_codigo_IN";
        }

        public void RetornarTamanhosPorProduto(int pProduto, ref DataTable pDT)
        {
            // DISTINCT is needed because one size appears once per colour of the product: a
            // product in red M, blue M and red G gives the sizes M and G once each, ordered by
            // size code.
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_descricao_VC, tam_abreviatura_VC FROM produtocortamanho INNER JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto ORDER BY tam_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto));
        }

        public void RetornarCoresPorProduto(int pProduto, ref DataTable pDT)
        {
            // Same join as the size list but on colour, so a product with three sizes of one
            // colour yields that colour in a single row.
            CN.ExecutarQuery("SELECT DISTINCT cor_codigo_IN, cor_descricao_VC, cor_abreviatura_VC FROM produtocortamanho INNER JOIN cor ON cor_codigo_IN = pct_cor_IN WHERE pct_produto_IN = @produto ORDER BY cor_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto));
        }

        /// <summary>
        /// Narrows the size list to one colour; the colour parameter comes after the DataTable in
        /// the signature, unlike the product.
        /// </summary>
        public void RetornarTamanhosPorProdutoPorCor(int pProduto, ref DataTable pDT, int pCor)
        {
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_descricao_VC, tam_abreviatura_VC FROM produtocortamanho INNER JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor ORDER BY tam_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor));
        }

        #region Pedido de facção
        public bool VerificaSeExixteProdutoCorTamanho(int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            // LIMIT 1 is enough because only whether a row exists matters; the answer is read from
            // dr staying null or not.
            CN.ExecutarQuery("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho LIMIT 1",
                ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return dr != null;
        }
        #endregion

        #region Cadastro de SKUs
        /// <summary>
        /// Shared SET list for both insert and update, so a new column must be added here and in
        /// ParametrosSku together. The final literal resets the synchronised flag, so every save
        /// marks the SKU as waiting for synchronisation again.
        /// </summary>
        private const string CamposSku = "pct_ativo_BT = @ativo, pct_produto_IN = @produto, pct_tamanho_IN = @tamanho, pct_cor_IN = @cor, pct_estoqueminimo_IN = @minimo, pct_custo_DB = @custo, " +
            "pct_precode_DB = @de, pct_preco_DB = @preco, pct_codbarras_VC = @ean, pct_agrupartamanho_BT = @agrupar, pct_altura_DB = @altura, pct_largura_DB = @largura, " +
            "pct_comprimento_DB = @comprimento, pct_peso_DB = @peso, pct_referenciasku_VC = @refsku, pct_usuario_VC = @usuario, pct_descricaosku_VC = @descricao, pct_kit_BT = @kit, " +
            "pct_vendakitseparado_BT = @kitseparado, pct_alturareal_DB = @alturareal, pct_largurareal_DB = @largurareal, pct_comprimentoreal_DB = @comprimentoreal, pct_pesoreal_DB = @pesoreal, " +
            "pct_VTEX_sincronizado_BT = 0";

        private static MySqlParameter[] ParametrosSku(int pProduto, bool pAtivo, int pTamanho, int pCor, int pEstoqueMinimo, double pCusto, double pDe, double pPreco, string pEan,
            bool pAgrupar, double pAltura, double pLargura, double pComprimento, double pPeso, string pRefSku, string pUsuario, string pDescricao, bool pKit, bool pKitSeparado,
            double pAlturaReal, double pLarguraReal, double pComprimentoReal, double pPesoReal, int pCodigo)
        {
            return new MySqlParameter[] { P("@produto", pProduto), P("@ativo", pAtivo), P("@tamanho", pTamanho), P("@cor", pCor), P("@minimo", pEstoqueMinimo), P("@custo", pCusto),
                P("@de", pDe), P("@preco", pPreco), P("@ean", pEan), P("@agrupar", pAgrupar), P("@altura", pAltura), P("@largura", pLargura), P("@comprimento", pComprimento),
                P("@peso", pPeso), P("@refsku", pRefSku), P("@usuario", pUsuario), P("@descricao", pDescricao), P("@kit", pKit), P("@kitseparado", pKitSeparado),
                P("@alturareal", pAlturaReal), P("@largurareal", pLarguraReal), P("@comprimentoreal", pComprimentoReal), P("@pesoreal", pPesoReal), P("@codigo", pCodigo) };
        }

        public void IncluirProdutoCorTamanho(int pProduto, bool pAtivo, int pTamanho, int pCor, int pEstoqueMinimo, double pCusto, double pDe, double pPreco, string pEan,
            bool pAgrupar, double pAltura, double pLargura, double pComprimento, double pPeso, string pRefSku, string pUsuario, string pDescricao, bool pKit, bool pKitSeparado,
            double pAlturaReal, double pLarguraReal, double pComprimentoReal, double pPesoReal, ref int pCodigo)
        {
            CN.ExecutarQuery("INSERT INTO produtocortamanho SET " + CamposSku, ParametrosSku(pProduto, pAtivo, pTamanho, pCor, pEstoqueMinimo, pCusto, pDe, pPreco, pEan,
                pAgrupar, pAltura, pLargura, pComprimento, pPeso, pRefSku, pUsuario, pDescricao, pKit, pKitSeparado, pAlturaReal, pLarguraReal, pComprimentoReal, pPesoReal, 0));
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            // The key comes back through pCodigo, so the caller can attach photos to the new SKU
            // straight away.
            pCodigo = int.Parse(dr["codigo"].ToString());
        }

        /// <summary>Rewrites SKU pCodigo; pAtualizar (always true from the form) is not stored.</summary>
        public void AtualizarProdutosCorTamanho(int pCodigo, bool pAtivo, int pProduto, int pTamanho, int pCor, int pEstoqueMinimo, double pCusto, double pDe, double pPreco,
            string pEan, bool pAgrupar, double pAltura, double pLargura, double pComprimento, double pPeso, string pRefSku, string pUsuario, string pDescricao, bool pAtualizar,
            bool pKit, bool pKitSeparado, double pAlturaReal, double pLarguraReal, double pComprimentoReal, double pPesoReal)
        {
            // Every field in CamposSku is overwritten, not only the changed ones, so the caller
            // must pass the full current state of the SKU.
            CN.ExecutarQuery("UPDATE produtocortamanho SET " + CamposSku + " WHERE pct_codigo_IN = @codigo", ParametrosSku(pProduto, pAtivo, pTamanho, pCor, pEstoqueMinimo, pCusto,
                pDe, pPreco, pEan, pAgrupar, pAltura, pLargura, pComprimento, pPeso, pRefSku, pUsuario, pDescricao, pKit, pKitSeparado, pAlturaReal, pLarguraReal, pComprimentoReal,
                pPesoReal, pCodigo));
        }

        public void AtualizarCodigosCorTamanho(int pCodigo, int pProduto, int pCor, int pTamanho, int pCorAntiga, int pTamanhoAntigo)
        {
            // Rows are found by product and old colour and size rather than by key, so every row
            // of that product holding the old pair moves to the new pair.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_cor_IN = @cor, pct_tamanho_IN = @tamanho WHERE pct_produto_IN = @produto AND pct_cor_IN = @corantiga AND pct_tamanho_IN = @tamanhoantigo",
                P("@cor", pCor), P("@tamanho", pTamanho), P("@produto", pProduto), P("@corantiga", pCorAntiga), P("@tamanhoantigo", pTamanhoAntigo));
        }

        public int RetornaCodigoProdutoCorTamanho(int pProduto, int pTamanho, int pCor)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_tamanho_IN = @tamanho AND pct_cor_IN = @cor LIMIT 1", ref dr,
                P("@produto", pProduto), P("@tamanho", pTamanho), P("@cor", pCor));
            // Returns 0 when no row matches, which callers can use as "no SKU".
            return dr == null ? 0 : int.Parse(dr["pct_codigo_IN"].ToString());
        }

        /// <summary>The product already holds this colour and size, active or not.</summary>
        public bool VerificaSeExixteCorTamanho(int pTamanho, int pCor, int pProduto)
        {
            // Unlike RetornaCodigoProdutoCorTamanho, the arguments are ordered size, colour,
            // product; inactive SKUs also count.
            return Existe("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_tamanho_IN = @tamanho AND pct_cor_IN = @cor",
                P("@produto", pProduto), P("@tamanho", pTamanho), P("@cor", pCor));
        }

        /// <summary>A SKU of another product than pProduto holds this EAN.</summary>
        public bool VerificaSeExixteEanJaExiste(string pEan, int pProduto)
        {
            // SKUs of the same product are excluded, so only a clash with another product counts
            // as a duplicate.
            return Existe("SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_codbarras_VC = @ean AND pct_produto_IN <> @produto", P("@ean", pEan), P("@produto", pProduto));
        }

        /// <summary>No order, counter sale, purchase or stock movement uses the SKU.</summary>
        public bool VerificaSePodeExcluirSKU(int pSku)
        {
            // Order and counter-sale items are matched by the product, colour and size triple,
            // while purchase items and stock movements are matched by SKU code. A SKU code that
            // does not exist gives no row, so the result is true.
            return !Existe("SELECT 1 FROM produtocortamanho WHERE pct_codigo_IN = @sku AND (" +
                "EXISTS (SELECT 1 FROM itempedido WHERE ite_produto_IN = pct_produto_IN AND ite_cor_IN = pct_cor_IN AND ite_tamanho_IN = pct_tamanho_IN) OR " +
                "EXISTS (SELECT 1 FROM itemvendabalcao WHERE ive_produto_IN = pct_produto_IN AND ive_cor_IN = pct_cor_IN AND ive_tamanho_IN = pct_tamanho_IN) OR " +
                "EXISTS (SELECT 1 FROM itenspedidocompra WHERE ipc_sku_IN = pct_codigo_IN) OR EXISTS (SELECT 1 FROM movimentacaoestoque WHERE mov_sku_IN = pct_codigo_IN))", P("@sku", pSku));
        }

        public void ExcluirSKU(int pSku)
        {
            // Photos are removed before the SKU row so that no image row is left pointing at a
            // deleted SKU code.
            CN.ExecutarQuery("DELETE FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = @sku", P("@sku", pSku));
            CN.ExecutarQuery("DELETE FROM produtocortamanho WHERE pct_codigo_IN = @sku", P("@sku", pSku));
        }

        /// <summary>The product's SKUs with colour, size and stock, for the SKU grid.</summary>
        public void RetornarSkusPorProduto(int pProduto, ref DataTable pDT)
        {
            // Includes inactive SKUs. The stock column sums all movements in every warehouse:
            // entries of 10 and 5 and an exit of 3 give 12, and no movements give 0. The inner
            // joins leave out a SKU whose colour or size row is missing.
            CN.ExecutarQuery("SELECT produtocortamanho.*, cor_descricao_VC, tam_descricao_VC, " +
                "(SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) FROM movimentacaoestoque WHERE mov_sku_IN = pct_codigo_IN) AS Estoque, " +
                "(SELECT COUNT(*) FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = pct_codigo_IN) AS Fotos " +
                "FROM produtocortamanho INNER JOIN cor ON cor_codigo_IN = pct_cor_IN INNER JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto ORDER BY pct_codigo_IN",
                ref pDT, P("@produto", pProduto));
        }

        /// <summary>Marks the product's SKUs as waiting for the e-commerce synchronisation.</summary>
        public void SincronizarSkusPorProduto(int pProduto)
        {
            // Only clears the flag; another process reading pct_VTEX_sincronizado_BT = 0 does the
            // actual sending.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_VTEX_sincronizado_BT = 0 WHERE pct_produto_IN = @produto", P("@produto", pProduto));
        }
        #endregion

        #region Fotos dos SKUs
        /// <summary>Saves a SKU photo (pCodigo 0: a new one); paths are stored with '|' for '\'.</summary>
        public void InserirImagensProdutoCorTamanho(int pCodigo, int pSku, int pProduto, int pCor, int pTamanho, string pImagem, string pNome, string pLabel, string pNomeArquivo)
        {
            // The same list serves both statements; @codigo is only read by the UPDATE's WHERE. A
            // path such as C:\fotos\a.jpg is stored as C:|fotos|a.jpg, and readers of
            // fpc_imagem_VC get it in that form.
            MySqlParameter[] lista = { P("@codigo", pCodigo), P("@sku", pSku), P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho),
                P("@imagem", pImagem.Replace(@"\", "|")), P("@nome", pNome), P("@label", pLabel), P("@arquivo", pNomeArquivo) };
            // Every save, new or edited, clears the photo's synchronised flag.
            string campos = "fpc_produtocortamanho_IN = @sku, fpc_produto_IN = @produto, fpc_cor_IN = @cor, fpc_tamanho_IN = @tamanho, fpc_imagem_VC = @imagem, fpc_nome_VC = @nome, " +
                "fpc_label_VC = @label, fpc_nomearquivo_VC = @arquivo, fpc_VTEX_sincronizado_BT = 0";
            // A code of 0 means the photo has no row yet; any other value rewrites the row with
            // that key.
            if (pCodigo == 0)
                CN.ExecutarQuery("INSERT INTO imagemprodutocortamanho SET " + campos, lista);
            else
                CN.ExecutarQuery("UPDATE imagemprodutocortamanho SET " + campos + " WHERE fpc_codigo_IN = @codigo", lista);
        }

        public void AtualizarInforImagegem(int pCodigo, string pLabel)
        {
            // Changes only the label and leaves the synchronised flag as it was, unlike a full
            // save.
            CN.ExecutarQuery("UPDATE imagemprodutocortamanho SET fpc_label_VC = @label WHERE fpc_codigo_IN = @codigo", P("@label", pLabel), P("@codigo", pCodigo));
        }

        public void RetornaImagensProdutoCorTamanho(int pProduto, ref DataTable pDT)
        {
            // Lists the photos of every SKU of the product, not of one SKU; a NULL address comes
            // back as "" in URLImagem.
            CN.ExecutarQuery("SELECT imagemprodutocortamanho.*, IFNULL(fpc_url_VC, '') AS URLImagem FROM imagemprodutocortamanho WHERE fpc_produto_IN = @produto ORDER BY fpc_codigo_IN",
                ref pDT, P("@produto", pProduto));
        }

        public void ExcluirFotoProdutoCorTamanho(string pImagem, int pCodigo)
        {
            // The row is removed by its key only; no file on disk is touched here.
            CN.ExecutarQuery("DELETE FROM imagemprodutocortamanho WHERE fpc_codigo_IN = @codigo", P("@codigo", pCodigo));
        }
        #endregion

        // Orders

        /// <summary>The address of the SKU's first active image; "" when it has none.</summary>
        public string RetornaURLImagemProdutoPorSKU(int pSku)
        {
            DataRow dr = null;
            // Photos with a NULL or empty address are skipped, so a SKU whose only active photo
            // has no address yet returns "".
            CN.ExecutarQuery("SELECT fpc_url_VC FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = @sku AND fpc_ativo_CH = 'SIM' AND IFNULL(fpc_url_VC, '') <> '' " +
                "ORDER BY fpc_codigo_IN LIMIT 1", ref dr, new MySqlParameter("@sku", pSku));
            return dr == null ? "" : dr["fpc_url_VC"].ToString();
        }

        /// <summary>The file of the SKU's first active image; "" when it has none.</summary>
        public string RetornaImagemLocal(int pSku)
        {
            DataRow dr = null;
            // Unlike the address lookup, rows with an empty file are not skipped; the stored value
            // keeps '|' in place of '\'.
            CN.ExecutarQuery("SELECT fpc_imagem_VC FROM imagemprodutocortamanho WHERE fpc_produtocortamanho_IN = @sku AND fpc_ativo_CH = 'SIM' " +
                "ORDER BY fpc_codigo_IN LIMIT 1", ref dr, new MySqlParameter("@sku", pSku));
            return dr == null ? "" : dr["fpc_imagem_VC"].ToString();
        }

        /// <summary>The SKU's weight in grams.</summary>
        public double RetornaPesoPor_SKU(int pSku)
        {
            DataRow dr = null;
            // A NULL weight reads as 0, and so does a SKU code that does not exist.
            CN.ExecutarQuery("SELECT IFNULL(pct_peso_DB, 0) AS peso FROM produtocortamanho WHERE pct_codigo_IN = @sku", ref dr, new MySqlParameter("@sku", pSku));
            return dr == null ? 0 : double.Parse(dr["peso"].ToString());
        }

        public double RetornaCustoProProdutoCorTamanho(int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            // A NULL cost and a missing colour and size pair both give 0.
            CN.ExecutarQuery("SELECT IFNULL(pct_custo_DB, 0) AS custo FROM produtocortamanho WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho",
                ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return dr == null ? 0 : double.Parse(dr["custo"].ToString());
        }

        /// <summary>The active SKUs of the product with their colour, size, price, cost and stock in the warehouse.</summary>
        public void RetornarSkusParaVenda(int pProduto, int pArmazem, ref DataTable pDT)
        {
            // Left joins keep SKUs whose colour or size row is missing, with "" descriptions.
            // Stock counts only movements in the given warehouse and is 0 when there are none.
            // Inactive SKUs are left out.
            CN.ExecutarQuery("SELECT pct_codigo_IN, pct_cor_IN, pct_tamanho_IN, IFNULL(cor_descricao_VC, '') AS cor_descricao_VC, IFNULL(tam_descricao_VC, '') AS tam_descricao_VC, " +
                "pct_preco_DB, pct_custo_DB, IFNULL((SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque " +
                "WHERE mov_sku_IN = pct_codigo_IN AND mov_armazem_IN = @armazem), 0) AS estoque FROM produtocortamanho LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pct_produto_IN = @produto AND pct_ativo_BT = 1 ORDER BY pct_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto), new MySqlParameter("@armazem", pArmazem));
        }

        /// <summary>The unit cost of the SKU; with pPrecoVenda its price follows the cost by the SKU's markup (when it has one).</summary>
        public void AtualizarCustoPorSku(int pSku, double pCusto, bool pPrecoVenda)
        {
            // With pPrecoVenda true and a markup of 40, a cost of 50 gives a price of ROUND(50 ×
            // 1.4, 2) = 70.00. A markup of 0, or NULL (since NULL > 0 is not true), keeps the old
            // price while the cost still changes.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_custo_DB = @custo, pct_preco_DB = IF(@preco = 1 AND pct_markup_DB > 0, ROUND(@custo * (1 + pct_markup_DB / 100), 2), pct_preco_DB) " +
                "WHERE pct_codigo_IN = @sku", P("@custo", pCusto), P("@preco", pPrecoVenda), P("@sku", pSku));
        }
        #region Venda balcão
        /// <summary>The sale price of the product's colour and size; with colour and size 0 that of its first active SKU.</summary>
        public double RetornaPrecoVendaPorProdutoCorTamanho(int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            // With colour and size both 0, the second branch takes the active SKU with the lowest
            // code. Otherwise only the exact pair matches, active or not. When nothing matches, 0
            // is returned.
            CN.ExecutarQuery("SELECT pct_preco_DB FROM produtocortamanho WHERE pct_produto_IN = @produto AND ((pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho) " +
                "OR (@cor = 0 AND @tamanho = 0 AND pct_ativo_BT = 1)) ORDER BY pct_codigo_IN LIMIT 1", ref dr, P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
            return dr == null ? 0 : double.Parse(dr["pct_preco_DB"].ToString());
        }

        /// <summary>The colour of the product's first SKU.</summary>
        public int RetornaCorProduto(int pProduto)
        {
            DataRow dr = null;
            // The lowest SKU code wins, inactive SKUs included; a product without SKUs gives 0.
            CN.ExecutarQuery("SELECT pct_cor_IN FROM produtocortamanho WHERE pct_produto_IN = @produto ORDER BY pct_codigo_IN LIMIT 1", ref dr, P("@produto", pProduto));
            return dr == null ? 0 : int.Parse(dr["pct_cor_IN"].ToString());
        }
        #endregion
    }
}

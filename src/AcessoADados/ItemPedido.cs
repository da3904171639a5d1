/*
 * Handles the rows of itempedido for sale orders and the tables tied to their items: kit
 * components in itempedidocomponente, services in servicoprodutoitem and registration numbers in
 * pedidovenda_registro. Incluir and IncluirComponente write one row each, and
 * ExcluirTodosProdutosPorPedido and ExcluirComponentesPorPedido clear everything of one order.
 * AtualizaPedidoInformacaoComplementar rebuilds an order's registration numbers from the text
 * stored on its items. The reads serve picking and checking (optionally only lines not yet checked
 * in full), invoice totals, carrier listings, and a report of what open orders ask of each SKU
 * against its stock balance.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ItemPedido : ClasseBase
    {
        /// <summary>
        /// Sets the inherited _Tabela and _CampoPK to itempedido and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itempedido";
            _CampoPK = "ite_codigo_IN";
        }

        /// <summary>
        /// The order's items for its picking sheet, with the order's e-commerce number
        /// (Codigo_VTEX, or its own code when it has none); pSomenteNaoConferidos leaves out the
        /// items already checked in full.
        /// </summary>
        public void VTEX_RetornarTodosProdutosPorPedido(int pPedido, ref DataTable pDT, bool pSomenteNaoConferidos)
        {
            // @naoconferidos is compared to 0, so false keeps every line and true keeps only lines
            // checked below the ordered quantity; 3 ordered and 3 checked is dropped, 3 ordered
            // and 2 checked stays. In the description a missing colour or size adds nothing,
            // because CONCAT with NULL gives NULL and IFNULL turns it into ''. separadopor and
            // conferidopor come back as empty text, and a missing e-commerce SKU as 0.
            CN.ExecutarQuery("SELECT ite_codigo_IN, ite_quantidade_DB, ite_conferido_DB, ite_preco_DB, IFNULL(ite_VTEX_SKU_IN, 0) AS ite_VTEX_SKU_IN, " +
                "pro_codigo_IN, pro_referencia_CH, CONCAT(pro_descricao_VC, IFNULL(CONCAT(' ', cor_descricao_VC), ''), IFNULL(CONCAT(' ', tam_descricao_VC), '')) AS DescricaoProduto, " +
                "'' AS separadopor, '' AS conferidopor, IF(IFNULL(ped_VTEX_NumeroPedido_VC, '') = '', ped_codigo_IN, ped_VTEX_NumeroPedido_VC) AS Codigo_VTEX " +
                "FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN INNER JOIN produto ON pro_codigo_IN = ite_produto_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN " +
                "WHERE ite_pedido_IN = @pedido AND (@naoconferidos = 0 OR ite_conferido_DB < ite_quantidade_DB) ORDER BY ite_codigo_IN", ref pDT,
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@naoconferidos", pSomenteNaoConferidos));
        }

        /// <summary>The kit components sold under one SKU of the order (ReferenciaFilho, NomeSku, quantity and price).</summary>
        public void VTEX_RetornarComponentesDeProdutosPorSku_e_Pedido(long pPedido, long pSku, ref DataTable pDT)
        {
            // The left join on produto keeps components whose reference matched no product (stored
            // with a NULL product by IncluirComponente), giving ReferenciaFilho ''. The name is
            // returned twice, as ico_namesku_VC and as NomeSku.
            CN.ExecutarQuery("SELECT ico_quantidade_DB, ico_namesku_VC, ico_namesku_VC AS NomeSku, ico_preco_DB AS preco_DB, IFNULL(pro_referencia_CH, '') AS ReferenciaFilho " +
                "FROM itempedidocomponente LEFT JOIN produto ON pro_codigo_IN = ico_produto_IN " +
                "WHERE ico_pedido_IN = @pedido AND ico_sku_IN = @sku ORDER BY ico_codigo_IN", ref pDT,
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", pSku));
        }

        /// <summary>The services (name and text) ordered with one SKU of the order.</summary>
        public void VTEX_RetornarSercicosDeProdutosPorPedidoESKU(long pPedido, int pSku, ref DataTable pDT)
        {
            // Filters by order and SKU only, in the order of the service rows' codes.
            CN.ExecutarQuery("SELECT spi_serviconome_VC, spi_servicotexto_VC FROM servicoprodutoitem WHERE spi_pedido_IN = @pedido AND spi_sku_IN = @sku ORDER BY spi_codigo_IN",
                ref pDT, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", pSku));
        }

        // NF-e

        /// <summary>The total of an order's lines of one product, colour and size.</summary>
        public double RetornaValorTotalItemPedido(int pPedido, int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(ite_quantidade_DB * ite_preco_DB), 0) AS total FROM itempedido WHERE ite_pedido_IN = @pedido AND ite_produto_IN = @produto " +
                "AND ite_cor_IN = @cor AND ite_tamanho_IN = @tamanho", ref dr, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return Convert.ToDouble(dr["total"]);
        }

        // The order's items

        /// <summary>Writes one item of the order with its taxes; the e-commerce SKU is taken from the SKU, which takes its own code as that ID when it has none (as the cost update matches them).</summary>
        public void Incluir(long pPedido, int pSerie, int pProduto, double pQuantidade, double pPreco, double pTotal, int pArmazem, double pEstoque,
            double pCusto, int pCor, int pTamanho, double pReservado, double pConferido, int pSku, string pRegistro, string pCFOP, double pIPI, double pICMS,
            double pICMSST, double pPIS, double pCOFINS, double pIRPJ, double pCSLL, double pValorIPI, double pValorICMS, double pValorICMSST, double pValorPIS,
            double pValorCOFINS, double pValorIRPJ, double pValorCSLL, bool pCalculaST, double pICMSIntra, double pICMSInterestadual, double pMVA,
            double pValorICMSIntra, double pValorICMSInterestadual, double pReducaoBase, double pBaseIPI, double pBaseICMS, double pBaseICMSST,
            double pBasePIS, double pBaseCOFINS, double pBaseIRPJ, double pBaseCSLL, double pMVAOriginal, double pFCP, string pCSOSN)
        {
            // Before the insert, a SKU with no e-commerce ID gets its own code as that ID, so the
            // subquery in the insert finds a value for any existing SKU. The IS NULL test leaves
            // IDs already set unchanged, and produtocortamanho is changed as a side effect of
            // adding an item.
            CN.ExecutarQuery("UPDATE produtocortamanho SET pct_VTEX_sku_IN = pct_codigo_IN WHERE pct_codigo_IN = @sku AND pct_VTEX_sku_IN IS NULL", P("@sku", pSku));
            // ite_VTEX_SKU_IN is read from produtocortamanho inside the insert, 0 when the SKU row
            // does not exist; SKU 57 with no ID set gets 57 from the update above. A null
            // registration text, CFOP or CSOSN is written as ''.
            CN.ExecutarQuery("INSERT INTO itempedido (ite_pedido_IN, ite_serie_IN, ite_produto_IN, ite_quantidade_DB, ite_preco_DB, ite_total_DB, ite_armazem_IN, " +
                "ite_estoque_DB, ite_custoitem_DB, ite_cor_IN, ite_tamanho_IN, ite_reservado_DB, ite_conferido_DB, ite_sku_IN, ite_VTEX_SKU_IN, ite_imei_registro_VC, " +
                "ite_cfop_VC, ite_ipi_DB, ite_icms_DB, ite_icmsst_DB, ite_pis_DB, ite_cofins_DB, ite_irpj_DB, ite_csll_DB, ite_valoripi_DB, ite_valoricms_DB, " +
                "ite_valoricmsst_DB, ite_valorpis_DB, ite_valorcofins_DB, ite_valorirpj_DB, ite_valorcsll_DB, ite_calculast_BT, ite_icmsstintra_DB, " +
                "ite_icmsinterestadual_DB, ite_mva_DB, ite_valoricmsintra_DB, ite_valoricmsinterestadual_DB, ite_reducaodebase_DB, ite_basecalculoipi_DB, " +
                "ite_basecalculoicms_DB, ite_basecalculoicmsst_DB, ite_basecalculopis_DB, ite_basecalculocofins_DB, ite_basecalculoirpj_DB, ite_basecalculocsll_DB, " +
                "ite_mvaoriginal_DB, ite_fcp_DB, ite_CSOSN_VC) VALUES (@pedido, @serie, @produto, @qtd, @preco, @total, @armazem, @estoque, @custo, @cor, @tamanho, " +
                "@reservado, @conferido, @sku, IFNULL((SELECT pct_VTEX_sku_IN FROM produtocortamanho WHERE pct_codigo_IN = @sku), 0), @registro, @cfop, @ipi, @icms, " +
                "@icmsst, @pis, @cofins, @irpj, @csll, @vipi, @vicms, @vicmsst, @vpis, @vcofins, @virpj, @vcsll, @st, @intra, @inter, @mva, @vintra, @vinter, " +
                "@reducao, @bipi, @bicms, @bicmsst, @bpis, @bcofins, @birpj, @bcsll, @mvaoriginal, @fcp, @csosn)",
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@serie", pSerie), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@qtd", pQuantidade), new MySqlParameter("@preco", pPreco), new MySqlParameter("@total", pTotal),
                new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@estoque", pEstoque), new MySqlParameter("@custo", pCusto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@reservado", pReservado),
                new MySqlParameter("@conferido", pConferido), new MySqlParameter("@sku", pSku), new MySqlParameter("@registro", pRegistro ?? ""),
                new MySqlParameter("@cfop", pCFOP ?? ""), new MySqlParameter("@ipi", pIPI), new MySqlParameter("@icms", pICMS), new MySqlParameter("@icmsst", pICMSST),
                new MySqlParameter("@pis", pPIS), new MySqlParameter("@cofins", pCOFINS), new MySqlParameter("@irpj", pIRPJ), new MySqlParameter("@csll", pCSLL),
                new MySqlParameter("@vipi", pValorIPI), new MySqlParameter("@vicms", pValorICMS), new MySqlParameter("@vicmsst", pValorICMSST),
                new MySqlParameter("@vpis", pValorPIS), new MySqlParameter("@vcofins", pValorCOFINS), new MySqlParameter("@virpj", pValorIRPJ),
                new MySqlParameter("@vcsll", pValorCSLL), new MySqlParameter("@st", pCalculaST), new MySqlParameter("@intra", pICMSIntra),
                new MySqlParameter("@inter", pICMSInterestadual), new MySqlParameter("@mva", pMVA), new MySqlParameter("@vintra", pValorICMSIntra),
                new MySqlParameter("@vinter", pValorICMSInterestadual), new MySqlParameter("@reducao", pReducaoBase), new MySqlParameter("@bipi", pBaseIPI),
                new MySqlParameter("@bicms", pBaseICMS), new MySqlParameter("@bicmsst", pBaseICMSST), new MySqlParameter("@bpis", pBasePIS),
                new MySqlParameter("@bcofins", pBaseCOFINS), new MySqlParameter("@birpj", pBaseIRPJ), new MySqlParameter("@bcsll", pBaseCSLL),
                new MySqlParameter("@mvaoriginal", pMVAOriginal), new MySqlParameter("@fcp", pFCP), new MySqlParameter("@csosn", pCSOSN ?? ""));
        }

        public void ExcluirTodosProdutosPorPedido(long pPedido)
        {
            // Removes all of the order's items; kit components and registration numbers live in
            // their own tables and are not touched.
            CN.ExecutarQuery("DELETE FROM itempedido WHERE ite_pedido_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>The registration numbers typed on the items (separated by ';' or ',') become the order's numbers per product.</summary>
        public void AtualizaPedidoInformacaoComplementar(long pPedido)
        {
            DataTable dt = null;
            // Only items with non-empty registration text are read; the others add no numbers.
            CN.ExecutarQuery("SELECT ite_codigo_IN, ite_produto_IN, ite_sku_IN, ite_imei_registro_VC FROM itempedido WHERE ite_pedido_IN = @pedido AND IFNULL(ite_imei_registro_VC, '') <> ''",
                ref dt, new MySqlParameter("@pedido", pPedido));
            // Every stored number of the order is deleted before the loop, so running this again
            // rebuilds the list instead of adding to it; if no item has text, the order ends with
            // no numbers.
            CN.ExecutarQuery("DELETE FROM pedidovenda_registro WHERE nrv_pedidodevenda_IN = @pedido", new MySqlParameter("@pedido", pPedido));
            // Each item's text is split on ';' and ',', trimmed, and blanks skipped; "111;
            // 222,,333" inserts 111, 222 and 333, each tied to the item's code, product and SKU. A
            // number repeated in the text is inserted once per occurrence.
            foreach (DataRow r in dt.Rows)
                foreach (string numero in r["ite_imei_registro_VC"].ToString().Split(';', ','))
                    if (numero.Trim() != "")
                        CN.ExecutarQuery("INSERT INTO pedidovenda_registro (nrv_pedidodevenda_IN, nrv_sku_IN, nrv_produto_IN, nrv_item_IN, nrv_numeroregistro_VC) " +
                            "VALUES (@pedido, @sku, @produto, @item, @numero)", new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", r["ite_sku_IN"]),
                            new MySqlParameter("@produto", r["ite_produto_IN"]), new MySqlParameter("@item", r["ite_codigo_IN"]), new MySqlParameter("@numero", numero.Trim()));
        }

        /// <summary>The order's items with their product, colour, size and stored taxes.</summary>
        public void RetornarItensPorPedido(long pPedido, ref DataTable pDT)
        {
            // IFNULL and + 0 turn the bit column into the number 0 or 1 as controlaregistro.
            // itempedido.* brings every stored tax column along.
            CN.ExecutarQuery("SELECT itempedido.*, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_controlanumeroregistro_BT, 0) + 0 AS controlaregistro, " +
                "IFNULL(cor_descricao_VC, '') AS cor_descricao_VC, IFNULL(tam_descricao_VC, '') AS tam_descricao_VC " +
                "FROM itempedido INNER JOIN produto ON pro_codigo_IN = ite_produto_IN LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN WHERE ite_pedido_IN = @pedido ORDER BY ite_codigo_IN", ref pDT, new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>
        /// What the orders not yet finalized ask of each SKU against its stock: status 1 nothing
        /// to produce, 2 part in stock, 3 none in stock. pStatus is a list of order statuses ("1,2").
        /// </summary>
        public void RetornarProdutosAProduzir(int pCliente, string pStatus, bool pFiltraEmissao, System.DateTime pDaEmissao, System.DateTime pAteEmissao,
            string pCodigos, bool pSomenteAProduzir, bool pSomenteEmFaccao, ref DataTable pDT)
        {
            // pCliente of 0 or less means every client. An empty pStatus means statuses 1 and 2;
            // otherwise FIND_IN_SET needs a comma list with no spaces ("1,2", not "1, 2"), and
            // pCodigos has its spaces stripped below for that reason. Issue dates are compared by
            // day, both ends included.
            string filtro = (pCliente > 0 ? " AND ped_cliente_IN = @cliente" : "") + (pStatus != "" ? " AND FIND_IN_SET(ped_status_IN, @status)" : " AND ped_status_IN IN (1, 2)") +
                (pFiltraEmissao ? " AND DATE(ped_datainclusao_DT) BETWEEN DATE(@de) AND DATE(@ate)" : "") + (pCodigos != "" ? " AND FIND_IN_SET(ped_codigo_IN, @codigos)" : "");
            // Per SKU, the inner query sums the ordered and checked quantities of the matching
            // orders not flagged as deleted, and takes the balance as entries ('E') minus
            // movements of any other type. Outside it, disponivel = saldo - Quantidade, Produzir =
            // max(Quantidade + minimum - saldo, 0), and status is 1 when Quantidade + minimum fits
            // in saldo, else 2 if saldo > 0, else 3. For 10 ordered, minimum 5 and balance 12, the
            // result is Produzir 3, disponivel 2 and status 2. The outer SELECT * wraps everything
            // so pSomenteAProduzir can filter on the computed Produzir.
            CN.ExecutarQuery("SELECT * FROM (SELECT pro_referencia_CH, pro_descricao_VC, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, " +
                "IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC, IFNULL(uni_referencia_CH, '') AS UnidadeVenda, q.Quantidade, q.separado, " +
                "q.saldo - q.Quantidade AS disponivel, q.saldo, IFNULL(pct_estoqueminimo_IN, 0) AS EstoqueMinimo, 0 AS EmFaccao, " +
                "GREATEST(q.Quantidade + IFNULL(pct_estoqueminimo_IN, 0) - q.saldo, 0) AS Produzir, " +
                "IF(q.Quantidade + IFNULL(pct_estoqueminimo_IN, 0) <= q.saldo, 1, IF(q.saldo > 0, 2, 3)) AS status " +
                "FROM (SELECT ite_produto_IN, ite_cor_IN, ite_tamanho_IN, ite_sku_IN, SUM(ite_quantidade_DB) AS Quantidade, " +
                "SUM(ite_conferido_DB) AS separado, IFNULL((SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque " +
                "WHERE mov_sku_IN = ite_sku_IN), 0) AS saldo FROM pedido INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN " +
                "WHERE IFNULL(ped_excluido_BT, 0) = 0" + filtro + " GROUP BY ite_sku_IN) q INNER JOIN produto ON pro_codigo_IN = q.ite_produto_IN " +
                "LEFT JOIN produtocortamanho ON pct_codigo_IN = q.ite_sku_IN LEFT JOIN cor ON cor_codigo_IN = q.ite_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = q.ite_tamanho_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN) r " +
                (pSomenteAProduzir ? "WHERE Produzir > 0 " : "") + "ORDER BY pro_descricao_VC", ref pDT,
                new MySqlParameter("@cliente", pCliente), new MySqlParameter("@status", pStatus), new MySqlParameter("@de", pDaEmissao),
                new MySqlParameter("@ate", pAteEmissao), new MySqlParameter("@codigos", pCodigos.Replace(" ", "")));
        }

        public void ExcluirComponentesPorPedido(long pPedido)
        {
            // Removes every kit component of the order, across all of its SKUs.
            CN.ExecutarQuery("DELETE FROM itempedidocomponente WHERE ico_pedido_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>A kit component of the order's SKU; the product is found by its reference.</summary>
        public void IncluirComponente(long pPedido, int pSku, string pReferencia, string pNome, double pQuantidade, double pPreco)
        {
            // The product is the lowest code with that reference. When none has it, MIN gives
            // NULL, and the component is stored without a product.
            CN.ExecutarQuery("INSERT INTO itempedidocomponente (ico_pedido_IN, ico_sku_IN, ico_produto_IN, ico_namesku_VC, ico_quantidade_DB, ico_preco_DB) " +
                "VALUES (@pedido, @sku, (SELECT MIN(pro_codigo_IN) FROM produto WHERE pro_referencia_CH = @referencia), @nome, @qtd, @preco)",
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@sku", pSku), new MySqlParameter("@referencia", pReferencia),
                new MySqlParameter("@nome", pNome), new MySqlParameter("@qtd", pQuantidade), new MySqlParameter("@preco", pPreco));
        }

        // E-commerce

        /// <summary>The order's items with their SKU's store code, description and EAN, for the carrier.</summary>
        public void RetornarTodosProdutosPorPedido(int pPedido, ref DataTable pDT, bool pSomenteNaoConferidos)
        {
            // A SKU with no e-commerce ID returns its own code in that column, matching what
            // Incluir writes, while a line with no SKU row gives NULL there. The not-yet-checked
            // filter works as in VTEX_RetornarTodosProdutosPorPedido.
            CN.ExecutarQuery("SELECT IFNULL(pct_VTEX_sku_IN, pct_codigo_IN) AS pct_VTEX_sku_IN, pro_descricao_VC, IFNULL(pct_descricaosku_VC, '') AS pct_VTEX_descricaosku_VC, " +
                "IFNULL(pct_codbarras_VC, '') AS pct_codbarras_VC, ite_preco_DB, ite_conferido_DB FROM itempedido INNER JOIN produto ON pro_codigo_IN = ite_produto_IN " +
                "LEFT JOIN produtocortamanho ON pct_codigo_IN = ite_sku_IN WHERE ite_pedido_IN = @pedido AND (@naoconferidos = 0 OR ite_conferido_DB < ite_quantidade_DB) " +
                "ORDER BY ite_codigo_IN", ref pDT, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@naoconferidos", pSomenteNaoConferidos));
        }
    }
}

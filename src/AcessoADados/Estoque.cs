/*
 * Reads and writes stock movements in movimentacaoestoque, where each row is an entry ('E') or
 * exit ('S') of a SKU in a warehouse, for a product or, when mov_materiaprima_BT is 1, for a raw
 * material. Movimentar inserts a row and stamps on it the balance that RetornarSaldo sums from
 * every movement of that SKU, warehouse and kind. RecalcularEstoquePorProduto rewrites those
 * stamps for a whole product in movement order. The browser screens share one private filter
 * query, and the balance queries all sum entries minus exits. A separate table,
 * entradaparcialfaccao, holds what each workshop order has delivered.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Stock movements of the SKUs per warehouse: entries ('E') and exits ('S'); the balance is their sum.</summary>
    class Estoque : ClasseBase
    {
        /// <summary>
        /// Sets the base-class fields _Tabela and _CampoPK to the movements table and its key
        /// column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "movimentacaoestoque";
            _CampoPK = "mov_codigo_IN";
        }

        /// <summary>With pMateriaPrima the item is a raw material (pProduto) and its colour and size (pSku).</summary>
        public void Movimentar(int pProduto, int pSku, int pArmazem, string pTipo, double pQuantidade, string pUsuario, string pObservacao, bool pMateriaPrima = false, string pNumeroRegistro = null)
        {
            // The company comes from the current environment, and NOW() stamps the server's time,
            // which later orders the movements. A null user or note is stored as an empty string,
            // while a null pNumeroRegistro stays null; the movement list turns it back into ''
            // with IFNULL. The UPDATE that follows finds the new row through LAST_INSERT_ID(). Its
            // balance argument is computed by RetornarSaldo before that UPDATE runs, and it
            // already counts the row just inserted. For example, a balance of 10 followed by an
            // exit of 3 stamps 7.
            CN.ExecutarQuery("INSERT INTO movimentacaoestoque (mov_empresa_IN, mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT, mov_usuario_VC, mov_observacao_VC, mov_materiaprima_BT, mov_numeroregistro_VC) " +
                "VALUES (@empresa, @produto, @sku, @armazem, @tipo, @quantidade, NOW(), @usuario, @observacao, @materiaprima, @registro)", new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa),
                new MySqlParameter("@produto", pProduto), new MySqlParameter("@sku", pSku), new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@tipo", pTipo),
                new MySqlParameter("@quantidade", pQuantidade), new MySqlParameter("@usuario", pUsuario ?? ""), new MySqlParameter("@observacao", pObservacao ?? ""), P("@materiaprima", pMateriaPrima),
                new MySqlParameter("@registro", pNumeroRegistro));
            // The balance after the movement goes with it, as the stock browser shows it.
            CN.ExecutarQuery("UPDATE movimentacaoestoque SET mov_saldo_DB = @saldo WHERE mov_codigo_IN = LAST_INSERT_ID()", P("@saldo", RetornarSaldo(pSku, pArmazem, pMateriaPrima)));
        }

        /// <summary>
        /// Sums entries minus exits of one SKU in one warehouse, keeping products and raw materials
        /// apart by the flag. For example, E 10, S 3 and E 2 give 9. With no movement at all,
        /// IFNULL turns the NULL sum into 0, so the parse at the end always receives a number.
        /// </summary>
        public double RetornarSaldo(int pSku, int pArmazem, bool pMateriaPrima = false)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) AS saldo FROM movimentacaoestoque WHERE mov_sku_IN = @sku AND mov_armazem_IN = @armazem AND mov_materiaprima_BT = @materiaprima",
                ref dr, new MySqlParameter("@sku", pSku), new MySqlParameter("@armazem", pArmazem), P("@materiaprima", pMateriaPrima));
            return double.Parse(dr["saldo"].ToString());
        }

        #region Movimentações, saldos e imagens
        /// <summary>
        /// The movements of products (mov_materiaprima_BT 0) and raw materials (1) with the
        /// columns Browser_Estoque reads; "produto" tells the kind, "Produto_mat" the item's code.
        /// A search text filters by its kind: reference, EAN, SKU reference, product or SKU code,
        /// registration number.
        /// </summary>
        private void RetornarMovimentacoes(ref DataTable pDT, bool pProdutos, bool pMateriasPrimas, DateTime pDataInicio, DateTime pDataFim, int pCodigo,
            int pCor, int pTamanho, bool pPorPeriodo, bool pSomenteEntradas, bool pSomenteSaidas, int pArmazem, bool pNaoExibirCancelamentos,
            string pObservacao, string pTextoBusca, string pTipoBusca)
        {
            // A new table is created here, and the query fills it through the ref argument.
            pDT = new DataTable();
            // The raw-material flag of each row decides which joins match. Product rows reach
            // produto and produtocortamanho, raw-material rows reach materiaprima and
            // materiaprimacortamanho, and colour and size come from whichever side matched. The
            // unit is joined through the product, so raw-material rows carry no unit. A numeric
            // filter of 0 or a false flag switches its clause off. The period compares dates only,
            // with both ends included, and a search kind outside the list matches every row.
            // Date-then-code order is the order in which mov_saldo_DB accumulates.
            CN.ExecutarQuery("SELECT IF(mov_tipo_CH = 'E', '1', '0') AS status, mov_data_DT AS mov_datamovimentacao_DT, mov_usuario_VC, arm_descricao_VC, " +
                "mov_sku_IN AS mov_VTEX_sku_IN, mov_sku_IN AS mct_codigo_IN, IF(mov_materiaprima_BT = 1, mat_referencia_CH, pro_referencia_CH) AS referencia, " +
                "IF(mov_materiaprima_BT = 1, mat_descricao_VC, pro_descricao_VC) AS descricao, cor_descricao_VC, tam_abreviatura_VC, uni_referencia_CH, " +
                "IF(mov_tipo_CH = 'E', mov_quantidade_DB, 0) AS mov_entrada_NM, IF(mov_tipo_CH = 'S', mov_quantidade_DB, 0) AS mov_saida_NM, " +
                "mov_saldo_DB AS mov_saldo_NM, IFNULL(mov_numeroregistro_VC, '') AS mov_numeroregistro_VC, mov_observacao_VC, mov_codigo_IN, " +
                "mov_produto_IN AS Produto_mat, IF(mov_materiaprima_BT = 1, '0', '1') AS produto " +
                "FROM movimentacaoestoque " +
                "LEFT JOIN produto ON mov_materiaprima_BT = 0 AND pro_codigo_IN = mov_produto_IN " +
                "LEFT JOIN produtocortamanho ON mov_materiaprima_BT = 0 AND pct_codigo_IN = mov_sku_IN " +
                "LEFT JOIN materiaprima ON mov_materiaprima_BT = 1 AND mat_codigo_IN = mov_produto_IN " +
                "LEFT JOIN materiaprimacortamanho ON mov_materiaprima_BT = 1 AND mct_codigo_IN = mov_sku_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = IFNULL(pct_cor_IN, mct_cor_IN) LEFT JOIN tamanho ON tam_codigo_IN = IFNULL(pct_tamanho_IN, mct_tamanho_IN) " +
                "LEFT JOIN armazem ON arm_codigo_IN = mov_armazem_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN " +
                "WHERE ((@produtos AND mov_materiaprima_BT = 0) OR (@materias AND mov_materiaprima_BT = 1)) " +
                "AND (NOT @periodo OR DATE(mov_data_DT) BETWEEN @inicio AND @fim) AND (@codigo = 0 OR mov_produto_IN = @codigo) " +
                "AND (@cor = 0 OR cor_codigo_IN = @cor) AND (@tamanho = 0 OR tam_codigo_IN = @tamanho) " +
                "AND (NOT @entradas OR mov_tipo_CH = 'E') AND (NOT @saidas OR mov_tipo_CH = 'S') AND (@armazem = 0 OR mov_armazem_IN = @armazem) " +
                "AND (NOT @semcancelamentos OR IFNULL(mov_observacao_VC, '') NOT LIKE '%CANCELAMENTO%') " +
                "AND (@observacao = '' OR mov_observacao_VC LIKE CONCAT('%', @observacao, '%')) " +
                "AND (@texto = '' OR CASE @tipo WHEN 'Referência' THEN IF(mov_materiaprima_BT = 1, mat_referencia_CH, pro_referencia_CH) = @texto " +
                "WHEN 'Ean' THEN pct_codbarras_VC = @texto WHEN 'Ref. Sku' THEN pct_referenciasku_VC = @texto " +
                "WHEN 'Código Produto' THEN mov_produto_IN = @texto WHEN 'Código SKU' THEN mov_sku_IN = @texto " +
                "WHEN 'Nº Registro' THEN mov_numeroregistro_VC = @texto ELSE TRUE END) " +
                "ORDER BY mov_data_DT, mov_codigo_IN", ref pDT,
                P("@produtos", pProdutos), P("@materias", pMateriasPrimas), P("@periodo", pPorPeriodo), P("@inicio", pDataInicio.Date), P("@fim", pDataFim.Date),
                P("@codigo", pCodigo), P("@cor", pCor), P("@tamanho", pTamanho), P("@entradas", pSomenteEntradas), P("@saidas", pSomenteSaidas),
                P("@armazem", pArmazem), P("@semcancelamentos", pNaoExibirCancelamentos), P("@observacao", pObservacao), P("@texto", pTextoBusca), P("@tipo", pTipoBusca));
        }

        /// <summary>The movements for the product screen (products, unless only raw materials are asked for).</summary>
        public void RetornarTodasMovimentacoesEstoqueDeProduto(ref DataTable pDT, bool pSomenteMateriaPrima, bool pSomenteProduto, DateTime pDataInicio,
            DateTime pDataFim, int pProduto, int pCor, int pTamanho, bool pPorPeriodo, bool pSomenteEntradas, bool pSomenteSaidas, int pArmazem,
            bool pNaoExibirCancelamentos, string pObservacao, string pTextoBusca, string pTipoBusca)
        {
            // Both flags false, or both true, select products and raw materials alike.
            // pSomenteMateriaPrima alone gives produtos false and materias true, and
            // pSomenteProduto alone gives the reverse.
            RetornarMovimentacoes(ref pDT, pSomenteProduto || !pSomenteMateriaPrima, pSomenteMateriaPrima || !pSomenteProduto, pDataInicio, pDataFim, pProduto,
                pCor, pTamanho, pPorPeriodo, pSomenteEntradas, pSomenteSaidas, pArmazem, pNaoExibirCancelamentos, pObservacao, pTextoBusca, pTipoBusca);
        }

        /// <summary>The movements for the raw-material screen, in every warehouse; note the search kind before its text.</summary>
        public void RetornarTodasMovimentacoesEstoqueDeMateriaPrima(ref DataTable pDT, bool pSomenteMateriaPrima, bool pSomenteProduto, DateTime pDataInicio,
            DateTime pDataFim, int pMateriaPrima, int pCor, int pTamanho, bool pPorPeriodo, bool pSomenteEntradas, bool pSomenteSaidas, string pObservacao,
            string pTipoBusca, string pTextoBusca)
        {
            // Uses the same flag rule as the product screen. Warehouse 0 and false for
            // cancellations switch those two filters off. The search kind and text are handed on
            // in the private method's order, which is text first.
            RetornarMovimentacoes(ref pDT, pSomenteProduto || !pSomenteMateriaPrima, pSomenteMateriaPrima || !pSomenteProduto, pDataInicio, pDataFim, pMateriaPrima,
                pCor, pTamanho, pPorPeriodo, pSomenteEntradas, pSomenteSaidas, 0, false, pObservacao, pTextoBusca, pTipoBusca);
        }

        /// <summary>
        /// Writes again the balance after each movement of the product, SKU by SKU and warehouse
        /// by warehouse, in the order of the movements.
        /// </summary>
        public void RecalcularEstoquePorProduto(int pProduto)
        {
            // The window sum runs separately for each SKU and warehouse, in date-then-code order.
            // Rows E 10, S 4 and E 1 of one SKU in one warehouse get 10, 6 and 7. Raw-material
            // movements are left untouched. The derived table is joined back by movement code, so
            // each running value lands on its own row.
            CN.ExecutarQuery("UPDATE movimentacaoestoque m INNER JOIN (SELECT mov_codigo_IN, SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) " +
                "OVER (PARTITION BY mov_sku_IN, mov_armazem_IN ORDER BY mov_data_DT, mov_codigo_IN) AS saldo FROM movimentacaoestoque " +
                "WHERE mov_produto_IN = @produto AND mov_materiaprima_BT = 0) s ON s.mov_codigo_IN = m.mov_codigo_IN SET m.mov_saldo_DB = s.saldo",
                P("@produto", pProduto));
        }

        /// <summary>The balance of each SKU of the product in each warehouse it moved in (a SKU that never moved comes with no warehouse).</summary>
        public void RetornarSaldosPorProduto(int pProduto, ref DataTable pDT)
        {
            // The LEFT JOIN keeps every SKU of the product and returns one row per SKU and
            // warehouse. A SKU with no movements yields a single row whose NULL sum IFNULL turns
            // into 0. Colour and size are in the GROUP BY so that they can be selected.
            CN.ExecutarQuery("SELECT pct_codigo_IN, cor_descricao_VC, tam_abreviatura_VC, mov_armazem_IN AS arm_codigo_IN, " +
                "IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) AS saldo FROM produtocortamanho " +
                "LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN " +
                "LEFT JOIN movimentacaoestoque ON mov_sku_IN = pct_codigo_IN AND mov_materiaprima_BT = 0 " +
                "WHERE pct_produto_IN = @produto GROUP BY pct_codigo_IN, cor_descricao_VC, tam_abreviatura_VC, mov_armazem_IN ORDER BY pct_codigo_IN",
                ref pDT, P("@produto", pProduto));
        }

        /// <summary>
        /// pCampo is written into the SQL text rather than bound as a parameter, and both public
        /// callers pass a fixed column name. The first image row by fpc_codigo_IN whose column is
        /// neither NULL nor empty is returned. A null row gives ''.
        /// </summary>
        private string PrimeiraImagem(int pProduto, string pCampo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT " + pCampo + " AS imagem FROM imagemprodutocortamanho WHERE fpc_produto_IN = @produto AND IFNULL(" + pCampo + ", '') <> '' " +
                "ORDER BY fpc_codigo_IN LIMIT 1", ref dr, P("@produto", pProduto));
            return dr == null ? "" : dr["imagem"].ToString();
        }

        /// <summary>The file of the product's first SKU photo, "" when it has none.</summary>
        public string RetornarImagemPorProduto(int pProduto)
        {
            return PrimeiraImagem(pProduto, "fpc_imagem_VC");
        }

        /// <summary>The address of the product's first photo published on the web, "" when none.</summary>
        public string RetornarurlImagemPorProduto(int pProduto)
        {
            return PrimeiraImagem(pProduto, "fpc_url_VC");
        }
        #endregion

        #region Pedido de facção
        /// <summary>
        /// A movement of the SKU of this product, colour and size: pQtdSaida leaves the warehouse,
        /// pQtdEntrada enters it (one of them above zero). The remaining arguments name the cost,
        /// origin, order and serial of the movement; only the serial is kept.
        /// </summary>
        public void IncluirMovimentacaoEstoque(int pProduto, int pMateriaPrima, int pTamanho, int pCor, int pArmazem, double pQtdSaida, double pQtdEntrada,
            string pDescricao, double pCusto, bool pCompra, int pPedidoFaccao, bool pVenda, int pSku, string pNumeroRegistro)
        {
            // A positive pSku is used as given; otherwise ProdutoCorTamanho looks the SKU up from
            // the product, size and colour.
            int sku = pSku > 0 ? pSku : new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(pProduto, pTamanho, pCor);
            // Any positive pQtdEntrada makes an entry of that amount; otherwise the movement is an
            // exit of pQtdSaida. Saída 3 with entrada 0 gives S 3, while saída 5 with entrada 2
            // gives E 2 and drops the 5. The movement is always a product movement under the
            // current login, and a null serial is stored as ''.
            Movimentar(pProduto, sku, pArmazem, pQtdEntrada > 0 ? "E" : "S", pQtdEntrada > 0 ? pQtdEntrada : pQtdSaida, dllConexao.Ambiente.ObterInstancia().LoginUsuario,
                pDescricao, false, pNumeroRegistro ?? "");
        }

        /// <summary>What a workshop order has already entered of this product, colour and size.</summary>
        public double RetornarEntradaParcialPorPedidoDeFaccao(int pPedido, int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            // Nets every delivery row of the order for this product, colour and size, negative
            // rows included. Deliveries of 10 and then -2 give 8, and no rows give 0.
            CN.ExecutarQuery("SELECT IFNULL(SUM(epf_quantidade_DB), 0) AS quantidade FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = @pedido AND epf_produto_IN = @produto " +
                "AND epf_cor_IN = @cor AND epf_tamanho_IN = @tamanho", ref dr, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho));
            return double.Parse(dr["quantidade"].ToString());
        }

        /// <summary>Records what was entered (negative: taken back); pProdutoPedido is the order's product when a second-grade product entered.</summary>
        public void IncluirEntradaParcialPorPedidoDeFaccao(int pPedido, int pProduto, int pCor, int pTamanho, double pQuantidade, int pProdutoPedido)
        {
            // Each call adds its own row and nothing is merged.
            // RetornarEntradaParcialPorPedidoDeFaccao nets the rows when it reads them.
            CN.ExecutarQuery("INSERT INTO entradaparcialfaccao (epf_pedidofaccao_IN, epf_produto_IN, epf_cor_IN, epf_tamanho_IN, epf_quantidade_DB, epf_produtopedido_IN, epf_data_DT) " +
                "VALUES (@pedido, @produto, @cor, @tamanho, @quantidade, @produtopedido, NOW())", new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto),
                new MySqlParameter("@cor", pCor), new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@quantidade", pQuantidade),
                new MySqlParameter("@produtopedido", pProdutoPedido));
        }

        public void ExcluirEntradaParcialPorPedidoDeFaccao(int pPedido)
        {
            // Clears every delivery row of the order at once, for all its products, colours and
            // sizes.
            CN.ExecutarQuery("DELETE FROM entradaparcialfaccao WHERE epf_pedidofaccao_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }
        #endregion
        // Orders

        /// <summary>The balance of the product's colour and size in the warehouse.</summary>
        public double RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(int pProduto, int pCor, int pTamanho, int pArmazem)
        {
            DataRow dr = null;
            // Every SKU of the product with that colour and size counts, reached through
            // produtocortamanho by SKU code. For example, E 12 and S 5 in the warehouse give 7,
            // and no movements give 0.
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
            // The subquery adds the checked quantity ite_conferido_DB of this order's matching
            // items, but only while the order has status 3. A balance of 2 after the order took 5
            // gives 7. With any other status, or no matching item, IFNULL adds 0.
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) + " +
                "IFNULL((SELECT SUM(ite_conferido_DB) FROM itempedido INNER JOIN pedido ON ped_codigo_IN = ite_pedido_IN WHERE ite_pedido_IN = @pedido " +
                "AND ped_status_IN = 3 AND ite_produto_IN = @produto AND ite_cor_IN = @cor AND ite_tamanho_IN = @tamanho), 0) AS saldo FROM movimentacaoestoque " +
                "INNER JOIN produtocortamanho ON pct_codigo_IN = mov_sku_IN WHERE pct_produto_IN = @produto AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho " +
                "AND mov_armazem_IN = @armazem", ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@cor", pCor),
                new MySqlParameter("@tamanho", pTamanho), new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@pedido", pPedido));
            return double.Parse(dr["saldo"].ToString());
        }

        #region Venda balcão

        public double RetornarSaldoEstoqueProdutoCorTamanhoArmazem_NOVO(int pProduto, int pCor, int pTamanho, int pArmazem)
        {
            // Counter sales read the same sum as the order screen.
            return RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(pProduto, pCor, pTamanho, pArmazem);
        }
        #endregion
    }
}

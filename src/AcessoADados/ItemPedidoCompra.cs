/*
 * Reads and writes purchase order lines in itenspedidocompra, where a line points to a product or
 * to a raw material. It also adds rows to the supplier price history in precofornecedorproduto.
 * Two shared SQL fragments, the column list and the colour/size joins, are spliced into both
 * report queries, so both return the same quantity, delivered and total columns. ExcluirItens
 * clears every line of an order, IncluirItem writes one line, and RetornarItensPedido reads an
 * order's lines in the grid's columns.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class ItemPedidoCompra : ClasseBase
    {
        /// <summary>
        /// Sets the inherited _Tabela and _CampoPK to itenspedidocompra and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itenspedidocompra";
            _CampoPK = "ipc_codigo_IN";
        }

        /// <summary>
        /// totalcompra_DB is worked out as ordered quantity times unit cost, for example 4 × 2.50 =
        /// 10.00; the stored total is not read. Missing colour or size abbreviations come back as
        /// ''.
        /// </summary>
        private const string Colunas = "ipc_codigo_IN, ipc_quantidade_DB AS quantidade_DB, ipc_quantidadeentregue_DB AS qtdentregue, ipc_custo_DB, " +
            "ipc_quantidade_DB * ipc_custo_DB AS totalcompra_DB, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC";

        /// <summary>
        /// Starts and ends with a space so it can sit between the preceding join and the WHERE
        /// without running words together.
        /// </summary>
        private const string Cor_Tamanho = " LEFT JOIN cor ON cor_codigo_IN = ipc_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ipc_tamanho_IN ";

        /// <summary>The product items of a purchase order, the description cut at 38 characters.</summary>
        public void CarregarItensRelatorio(int pPedidoCompra, ref DataTable pDT)
        {
            // The inner join on produto keeps only product lines, so raw-material lines of the
            // same order are left out.
            CN.ExecutarQuery("SELECT " + Colunas + ", pro_codigo_IN, pro_referencia_CH, LEFT(pro_descricao_VC, 38) AS pro_descricao_VC_38 " +
                "FROM itenspedidocompra INNER JOIN produto ON pro_codigo_IN = ipc_produto_IN" + Cor_Tamanho +
                "WHERE ipc_pedidocompra_IN = @compra ORDER BY ipc_codigo_IN", ref pDT, new MySqlParameter("@compra", pPedidoCompra));
        }

        /// <summary>The raw-material items of a purchase order.</summary>
        public void CarregarItensMateriaPrima(int pPedidoCompra, ref DataTable pDT)
        {
            // The inner join on materiaprima keeps only raw-material lines, so this and the
            // product report split one order's lines between them.
            CN.ExecutarQuery("SELECT " + Colunas + ", mat_codigo_IN, mat_referencia_CH, mat_descricao_VC " +
                "FROM itenspedidocompra INNER JOIN materiaprima ON mat_codigo_IN = ipc_materiaprima_IN" + Cor_Tamanho +
                "WHERE ipc_pedidocompra_IN = @compra ORDER BY ipc_codigo_IN", ref pDT, new MySqlParameter("@compra", pPedidoCompra));
        }

        // The items an order form writes and reads back

        public void IncluirItem(int pPedido, int pStatus, int pProduto, int pMateriaPrima, int pCor, int pTamanho, double pCusto, double pQuantidade,
            double pQtdEntregue, double pQtdPendente, double pValorEntregue, double pValorTotal, bool pAtualizarCusto, bool pAtualizaPrecoVenda,
            double pQtdExcedente, double pValorFreteImpostos, double pCustoTotal, int pSku, double pFatorConversao)
        {
            // Product and raw material are both written, and the reads decide which kind of line
            // it is by which of the two joins finds a row. Both update flags are stored on the
            // line as given.
            CN.ExecutarQuery("INSERT INTO itenspedidocompra (ipc_pedidocompra_IN, ipc_status_IN, ipc_produto_IN, ipc_materiaprima_IN, ipc_cor_IN, ipc_tamanho_IN, ipc_custo_DB, " +
                "ipc_quantidade_DB, ipc_quantidadeentregue_DB, ipc_quantidadependente_DB, ipc_valorentregue_DB, ipc_valortotal_DB, ipc_atualizarcusto_BT, ipc_atualizaprecovenda_BT, " +
                "ipc_quantidadeexcedente_DB, ipc_valorfreteimpostos_DB, ipc_custototal_DB, ipc_sku_IN, ipc_fatorconversao_DB) VALUES (@pedido, @status, @produto, @materia, @cor, " +
                "@tamanho, @custo, @qtd, @entregue, @pendente, @valorentregue, @valortotal, @atualizacusto, @precovenda, @excedente, @frete, @custototal, @sku, @fator)",
                P("@pedido", pPedido), P("@status", pStatus), P("@produto", pProduto), P("@materia", pMateriaPrima), P("@cor", pCor), P("@tamanho", pTamanho),
                P("@custo", pCusto), P("@qtd", pQuantidade), P("@entregue", pQtdEntregue), P("@pendente", pQtdPendente), P("@valorentregue", pValorEntregue),
                P("@valortotal", pValorTotal), P("@atualizacusto", pAtualizarCusto), P("@precovenda", pAtualizaPrecoVenda), P("@excedente", pQtdExcedente),
                P("@frete", pValorFreteImpostos), P("@custototal", pCustoTotal), P("@sku", pSku), P("@fator", pFatorConversao));
        }

        public void ExcluirItens(int pPedido)
        {
            // Removes every line of the purchase order; the supplier price rows written for it are
            // kept.
            CN.ExecutarQuery("DELETE FROM itenspedidocompra WHERE ipc_pedidocompra_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>The supplier's price of a product/colour/size, kept with the order that paid it.</summary>
        public void IncluirPrecoFornecedorProduto(int pProduto, int pCor, int pTamanho, int pFornecedor, double pPreco, string pUsuario, int pPedido)
        {
            // Each call adds a new row stamped with the database's NOW(), so earlier prices stay
            // as history and are not replaced.
            CN.ExecutarQuery("INSERT INTO precofornecedorproduto (pfo_produto_IN, pfo_cor_IN, pfo_tamanho_IN, pfo_fornecedor_IN, pfo_preco_DB, pfo_usuario_VC, pfo_pedidocompra_IN, pfo_data_DT) " +
                "VALUES (@produto, @cor, @tamanho, @fornecedor, @preco, @usuario, @pedido, NOW())", P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho),
                P("@fornecedor", pFornecedor), P("@preco", pPreco), P("@usuario", pUsuario), P("@pedido", pPedido));
        }

        /// <summary>The items of an order in the columns of the order form's grid.</summary>
        public void RetornarItensPedido(int pPedido, ref DataTable pDT)
        {
            // Left joins keep both kinds of line: reference and description come from the product
            // when there is one, else from the raw material. The unit is the product's purchase
            // unit, so raw-material lines get ''. Missing product, raw material and SKU codes come
            // back as 0.
            CN.ExecutarQuery("SELECT ipc_status_IN, IFNULL(ipc_produto_IN, 0) AS ipc_produto_IN, IFNULL(ipc_materiaprima_IN, 0) AS ipc_materiaprima_IN, " +
                "IFNULL(pro_referencia_CH, mat_referencia_CH) AS referencia, IFNULL(pro_descricao_VC, mat_descricao_VC) AS descricao, IFNULL(cor_abreviatura_VC, '') AS cor, " +
                "IFNULL(tam_abreviatura_VC, '') AS tamanho, IFNULL(uni_referencia_CH, '') AS unidade, ipc_custo_DB, ipc_quantidade_DB, ipc_quantidadeentregue_DB, " +
                "ipc_quantidadependente_DB, ipc_quantidadeexcedente_DB, ipc_cor_IN, ipc_tamanho_IN, ipc_valorfreteimpostos_DB, ipc_custototal_DB, IFNULL(ipc_sku_IN, 0) AS ipc_sku_IN, " +
                "IFNULL(pro_possuivalidade_BT, 0) AS validade, IFNULL(pro_controlanumeroregistro_BT, 0) AS registro, ipc_fatorconversao_DB FROM itenspedidocompra " +
                "LEFT JOIN produto ON pro_codigo_IN = ipc_produto_IN LEFT JOIN materiaprima ON mat_codigo_IN = ipc_materiaprima_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadecompra_IN" +
                Cor_Tamanho + "WHERE ipc_pedidocompra_IN = @pedido ORDER BY ipc_codigo_IN", ref pDT, P("@pedido", pPedido));
        }
    }
}

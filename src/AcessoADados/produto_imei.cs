/*
 * Stores and queries per-unit serial or registration numbers: the numbers a product controls, in
 * produto_registro, and the numbers attached to purchases, sales, returns, counter sales and
 * inventory controls, each in its own table. Every method runs one parameterised statement and
 * either fills the DataTable or DataRow passed by the caller or returns a flag or a balance. Stock
 * balances are not stored anywhere; they are summed from the movimentacaoestoque rows that carry
 * the same product and number, where type 'E' counts in and any other type counts out. None of the
 * write methods opens a transaction itself.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The IMEI or registration numbers of the products that control them, and those of the products bought and sold.</summary>
    class produto_imei : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "produto_registro";
            _CampoPK = "rep_codigo_IN";
        }

        /// <summary>
        /// Lists the numbers received for one product on one purchase, in key order, as code and
        /// number.
        /// </summary>
        public void Retornar_Registro_Compra_Produto(int pCompra, int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT nrc_codigo_IN, nrc_numeroregistro_VC FROM pedidocompra_registro WHERE nrc_compra_IN = @compra AND nrc_produto_IN = @produto ORDER BY nrc_codigo_IN",
                ref pDT, new MySqlParameter("@compra", pCompra), new MySqlParameter("@produto", pProduto));
        }

        /// <summary>
        /// Lists the numbers sold for one product on one sales order, in key order, the sales-side
        /// counterpart of the purchase query above.
        /// </summary>
        public void Retornar_Registro_Venda_Produto(int pPedido, int pProduto, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT nrv_codigo_IN, nrv_numeroregistro_VC FROM pedidovenda_registro WHERE nrv_pedidodevenda_IN = @pedido AND nrv_produto_IN = @produto ORDER BY nrv_codigo_IN",
                ref pDT, new MySqlParameter("@pedido", pPedido), new MySqlParameter("@produto", pProduto));
        }

        /// <summary>
        /// Removes every number of the product in one statement, not a single row by its key.
        /// </summary>
        public void Excluir(int pProduto)
        {
            CN.ExecutarQuery("DELETE FROM produto_registro WHERE rep_produto_IN = @produto", new MySqlParameter("@produto", pProduto));
        }

        /// <summary>
        /// Adds one number to the product with no duplicate check; Existe_NumeroRegistro is the
        /// lookup for a number already held by another product.
        /// </summary>
        public void Incluir(string pNumero, int pProduto)
        {
            CN.ExecutarQuery("INSERT INTO produto_registro (rep_IMEI_REGISTRO_VC, rep_produto_IN) VALUES (@numero, @produto)",
                new MySqlParameter("@numero", pNumero), new MySqlParameter("@produto", pProduto));
        }

        /// <summary>The product's numbers, each with its stock balance from the movements that name it.</summary>
        public void RetornarTodosRegistrosPorProduto(ref DataTable pDT, int pProduto)
        {
            // The balance is a correlated subquery per number over all warehouses, with no
            // warehouse filter; a number with no movements gets 0, and CAST AS SIGNED makes the
            // sum a whole number. Example: movements E 2 and S 1 for the same product and number
            // give Saldo 1.
            CN.ExecutarQuery("SELECT rep_codigo_IN, rep_IMEI_REGISTRO_VC, CAST(IFNULL((SELECT SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)) FROM movimentacaoestoque " +
                "WHERE mov_produto_IN = rep_produto_IN AND mov_numeroregistro_VC = rep_IMEI_REGISTRO_VC), 0) AS SIGNED) AS Saldo FROM produto_registro WHERE rep_produto_IN = @produto ORDER BY rep_codigo_IN",
                ref pDT, new MySqlParameter("@produto", pProduto));
        }

        /// <summary>The number is registered on a product other than pProduto (0: on any); pDR gets that product.</summary>
        public bool Existe_NumeroRegistro(string pNumero, ref DataRow pDR, int pProduto)
        {
            // The <> test skips the product being edited, and LIMIT 1 means only one conflicting
            // product is reported even if the number sits on several.
            CN.ExecutarQuery("SELECT rep_codigo_IN, pro_codigo_IN, pro_descricao_VC FROM produto_registro INNER JOIN produto ON pro_codigo_IN = rep_produto_IN " +
                "WHERE rep_IMEI_REGISTRO_VC = @numero AND rep_produto_IN <> @produto LIMIT 1", ref pDR, new MySqlParameter("@numero", pNumero), new MySqlParameter("@produto", pProduto));
            // The result depends on the query leaving pDR null when no row matches.
            return pDR != null;
        }

        // Registration numbers received by a purchase and returned by a return

        public void Retornar_Registro_Compra(int pCompra, ref DataTable pDT)
        {
            // Unlike the per-product query, this returns every product and SKU of the purchase, so
            // the caller can group the numbers itself.
            CN.ExecutarQuery("SELECT nrc_codigo_IN, nrc_produto_IN, nrc_sku_IN, nrc_numeroregistro_VC FROM pedidocompra_registro WHERE nrc_compra_IN = @compra ORDER BY nrc_codigo_IN",
                ref pDT, new MySqlParameter("@compra", pCompra));
        }

        /// <summary>
        /// The SKU is stored beside the product, so the same number can be traced to a size or
        /// colour variant.
        /// </summary>
        public void Incluir_Registro_Compra(int pCompra, int pProduto, int pSku, string pNumero)
        {
            CN.ExecutarQuery("INSERT INTO pedidocompra_registro (nrc_compra_IN, nrc_produto_IN, nrc_sku_IN, nrc_numeroregistro_VC) VALUES (@compra, @produto, @sku, @numero)",
                new MySqlParameter("@compra", pCompra), new MySqlParameter("@produto", pProduto), new MySqlParameter("@sku", pSku), new MySqlParameter("@numero", pNumero));
        }

        /// <summary>The stock of the product's number in the warehouse, from the movements that name it.</summary>
        public double RetornaSaldoNumeroRegistro(int pProduto, string pNumero, int pArmazem)
        {
            DataRow dr = null;
            // An aggregate with no GROUP BY gives one row even when nothing matches, and IFNULL
            // turns the empty sum into 0. Example: E 3 and S 1 in warehouse 2 give 2 there, while
            // other warehouses are not counted.
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(mov_tipo_CH = 'E', mov_quantidade_DB, -mov_quantidade_DB)), 0) AS saldo FROM movimentacaoestoque WHERE mov_produto_IN = @produto " +
                "AND mov_numeroregistro_VC = @numero AND mov_armazem_IN = @armazem", ref dr, new MySqlParameter("@produto", pProduto), new MySqlParameter("@numero", pNumero),
                new MySqlParameter("@armazem", pArmazem));
            return System.Convert.ToDouble(dr["saldo"]);
        }

        /// <summary>
        /// Clears every number of the return at once, so a return's list is rewritten with
        /// Incluir_Registro_Devolucao rather than edited row by row.
        /// </summary>
        public void Excluir_Registro_Devolucao(int pDevolucao)
        {
            CN.ExecutarQuery("DELETE FROM devolucao_registro WHERE ndv_devolucao_IN = @devolucao", new MySqlParameter("@devolucao", pDevolucao));
        }

        public void Incluir_Registro_Devolucao(int pDevolucao, int pProduto, int pSku, string pNumero)
        {
            CN.ExecutarQuery("INSERT INTO devolucao_registro (ndv_devolucao_IN, ndv_produto_IN, ndv_sku_IN, ndv_numeroregistro_VC) VALUES (@devolucao, @produto, @sku, @numero)",
                new MySqlParameter("@devolucao", pDevolucao), new MySqlParameter("@produto", pProduto), new MySqlParameter("@sku", pSku), new MySqlParameter("@numero", pNumero));
        }

        #region Venda balcão

        /// <summary>The products registered under the number.</summary>
        public void RetornarTodosRegistrosPorNumero(out DataTable pDT, string pNumero)
        {
            // An out parameter must be assigned before the method returns, so a fresh table is
            // created here.
            pDT = new DataTable();
            // No LIMIT: one number may be registered on several products, and each shows up as a
            // row. A null NCM becomes an empty string.
            CN.ExecutarQuery("SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS pro_NCM_VC FROM produto_registro " +
                "INNER JOIN produto ON pro_codigo_IN = rep_produto_IN WHERE rep_IMEI_REGISTRO_VC = @numero", ref pDT, P("@numero", pNumero));
        }

        /// <summary>
        /// Removes all numbers of the counter sale in one statement.
        /// </summary>
        public void Excluir_Registro_VendaBalca(int pVenda)
        {
            CN.ExecutarQuery("DELETE FROM vendabalcao_registro WHERE nrv_vendabalcao_IN = @venda", P("@venda", pVenda));
        }

        public void Incluir_Registro_VendaBalcao(int pVenda, int pProduto, int pSku, string pNumero)
        {
            // The item column is always written as 0 here, so rows saved by this method do not
            // point to a specific item of the sale.
            CN.ExecutarQuery("INSERT INTO vendabalcao_registro (nrv_vendabalcao_IN, nrv_produto_IN, nrv_sku_IN, nrv_numeroregistro_VC, nrv_item_IN) VALUES (@venda, @produto, @sku, @numero, 0)",
                P("@venda", pVenda), P("@produto", pProduto), P("@sku", pSku), P("@numero", pNumero));
        }

        /// <summary>The numbers of the sale (of one product when pProduto is above zero).</summary>
        public void Retornar_Registro_VendaBalcao(int pVenda, ref DataTable pDT, int pProduto)
        {
            // The caller's table is replaced, not filled, so any rows or columns it already had
            // are dropped.
            pDT = new DataTable();
            // With pProduto 0 the first test is true and every product of the sale is returned;
            // any other value keeps only that product.
            CN.ExecutarQuery("SELECT nrv_codigo_IN, nrv_produto_IN, nrv_sku_IN, nrv_numeroregistro_VC, IFNULL(nrv_item_IN, 0) AS nrv_item_IN FROM vendabalcao_registro " +
                "WHERE nrv_vendabalcao_IN = @venda AND (@produto = 0 OR nrv_produto_IN = @produto) ORDER BY nrv_codigo_IN", ref pDT, P("@venda", pVenda), P("@produto", pProduto));
        }

        public bool Existe_NumeroRegistroVendaBalcao(int pVenda, string pNumero)
        {
            // Checks only within one counter sale, so the same number can still appear on another
            // sale.
            return Existe("SELECT nrv_codigo_IN FROM vendabalcao_registro WHERE nrv_vendabalcao_IN = @venda AND nrv_numeroregistro_VC = @numero", P("@venda", pVenda), P("@numero", pNumero));
        }

        public bool VerificaSeNumeroDeSeriaEstaRegistradoEmControleDeInventario(int pInventario, string pNumero)
        {
            // Inventory controls keep their numbers in the purchase number table, keyed by
            // nrc_controleinventario_IN instead of a purchase.
            return Existe("SELECT nrc_codigo_IN FROM pedidocompra_registro WHERE nrc_controleinventario_IN = @inventario AND nrc_numeroregistro_VC = @numero",
                P("@inventario", pInventario), P("@numero", pNumero));
        }

        public bool VerificaSe_Numero_De_SeriePertence_A_Produto_INVENTARIO(int pProduto, string pNumero, int pInventario)
        {
            // Same lookup as above, but the number must also belong to the given product within
            // that inventory control.
            return Existe("SELECT nrc_codigo_IN FROM pedidocompra_registro WHERE nrc_controleinventario_IN = @inventario AND nrc_numeroregistro_VC = @numero AND nrc_produto_IN = @produto",
                P("@inventario", pInventario), P("@numero", pNumero), P("@produto", pProduto));
        }
        #endregion
    }
}

/*
 * Writes and reads returns: a devolucao header tied to an order, a counter sale or an entry
 * invoice, plus its itemdevolucao rows. A return is written by Incluir, or from an entry invoice
 * by GerarDevolucaoViaNotaDeEntradaPorCodigoEntrada. Its code is then read with CodigoDevolucao on
 * the same connection, and IncluirItem adds each item under that code. Deleting only flags the
 * header and clears the returned marks on the order, counter sale and invoice. JaDevolveu and
 * RetornarDevolucoes treat only rows with dev_excluido_BT = 0 as live returns.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Returns and exchanges of a client's sale (order or counter sale) or of a supplier's entry invoice, with their items.</summary>
    class Devolucao_Troca : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "devolucao";
            _CampoPK = "dev_codigo_IN";
        }

        public void AtualizaNumeroNFeParaDevolucao(int pDevolucao, int pNumeroNFe)
        {
            CN.ExecutarQuery("UPDATE devolucao SET dev_numeronfe_IN = @numero WHERE dev_codigo_IN = @codigo", P("@numero", pNumeroNFe), P("@codigo", pDevolucao));
        }

        /// <summary>The returned items with the product's reference, name, NCM and weight.</summary>
        public void RetornarItensDevolucao(int pDevolucao, ref DataTable pDT)
        {
            // The aliases drop the idv_ prefix, and cliente_IN repeats the header's client on
            // every row. The INNER JOIN leaves out items whose header row is gone.
            CN.ExecutarQuery("SELECT idv_produto_IN AS produto_IN, idv_cor_IN AS cor_IN, idv_tamanho_IN AS tamanho_IN, idv_quantidade_DB AS quantidade_DB, " +
                "idv_preco_DB AS preco_DB, dev_cliente_IN AS cliente_IN FROM itemdevolucao INNER JOIN devolucao ON dev_codigo_IN = idv_devolucao_IN " +
                "WHERE idv_devolucao_IN = @codigo ORDER BY idv_codigo_IN", ref pDT, P("@codigo", pDevolucao));
        }

        // Returns of a sale or of an entry invoice, their items and the list

        public void Incluir(int pCliente, double pTotalProdutos, double pTotalDevolucao, double pQtdItens, double pQtdDevolucao, string pObservacao, int pPedido,
            int pVendaBalcao, bool pTroca, string pUsuario, bool pDevolverDinheiro, bool pGerarCredito, bool pMovimentaEstoque, int pArmazem,
            double pPercentualDesconto, double pCreditoUsado, int pFornecedor, int pNotaEntrada)
        {
            // The second statement ties the entry invoice to the new return through
            // LAST_INSERT_ID(), which at that point is the return's code. With pNotaEntrada 0 it
            // only touches an invoice whose code is 0. The UPDATE does not change
            // LAST_INSERT_ID(), so CodigoDevolucao still reads the return's code afterwards.
            CN.ExecutarQuery("INSERT INTO devolucao (dev_cliente_IN, dev_totalprodutos_DB, dev_totaldevolucao_DB, dev_qtditens_DB, dev_qtddevolucao_DB, dev_observacao_VC, dev_pedido_IN, " +
                "dev_vendabalcao_IN, dev_troca_BT, dev_usuario_VC, dev_devolverdinheiro_BT, dev_gerarcredito_BT, dev_movimentaestoque_BT, dev_armazem_IN, dev_percentualdesconto_DB, " +
                "dev_creditousado_DB, dev_fornecedor_IN, dev_notaentrada_IN, dev_data_DT) VALUES (@cliente, @produtos, @devolucao, @qtditens, @qtddev, @obs, @pedido, @venda, @troca, @usuario, " +
                "@dinheiro, @credito, @estoque, @armazem, @desconto, @creditousado, @fornecedor, @nota, NOW()); " +
                "UPDATE notafiscalentrada SET nfe_devolucao_IN = LAST_INSERT_ID() WHERE nfe_codigo_IN = @nota", P("@cliente", pCliente), P("@produtos", pTotalProdutos),
                P("@devolucao", pTotalDevolucao), P("@qtditens", pQtdItens), P("@qtddev", pQtdDevolucao), P("@obs", pObservacao), P("@pedido", pPedido), P("@venda", pVendaBalcao), P("@troca", pTroca), P("@usuario", pUsuario),
                P("@dinheiro", pDevolverDinheiro), P("@credito", pGerarCredito), P("@estoque", pMovimentaEstoque), P("@armazem", pArmazem), P("@desconto", pPercentualDesconto),
                P("@creditousado", pCreditoUsado), P("@fornecedor", pFornecedor), P("@nota", pNotaEntrada));
        }

        /// <summary>The code of the return just written on this connection.</summary>
        public int CodigoDevolucao()
        {
            // LAST_INSERT_ID() is per connection: call this right after the INSERT on the same CN,
            // before any other insert.
            DataRow dr = null;
            // A SELECT with no FROM always yields one row, so dr is not null here. The value is 0
            // when nothing was inserted on this connection.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        public void IncluirItem(int pProduto, int pCor, int pTamanho, double pQuantidade, double pTotal, double pPreco, double pQtdDevolvida, double pTotalDevolvido,
            string pNumeroSerie, int pDevolucao)
        {
            // Both the item's own quantity and total and the returned part are kept. JaDevolveu
            // counts an item only when idv_qtddevolvida_DB is above 0, so an item saved with
            // pQtdDevolvida 0 does not block a later return of that product.
            CN.ExecutarQuery("INSERT INTO itemdevolucao (idv_devolucao_IN, idv_produto_IN, idv_cor_IN, idv_tamanho_IN, idv_quantidade_DB, idv_total_DB, idv_preco_DB, " +
                "idv_qtddevolvida_DB, idv_totaldevolvido_DB, idv_numeroserie_VC) VALUES (@devolucao, @produto, @cor, @tamanho, @qtd, @total, @preco, @qtddev, @totaldev, @serie)",
                P("@devolucao", pDevolucao), P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho), P("@qtd", pQuantidade), P("@total", pTotal), P("@preco", pPreco),
                P("@qtddev", pQtdDevolvida), P("@totaldev", pTotalDevolvido), P("@serie", pNumeroSerie));
        }

        public void ExcluirItens(int pDevolucao)
        {
            // Removes every item of the return; the header row stays.
            CN.ExecutarQuery("DELETE FROM itemdevolucao WHERE idv_devolucao_IN = @devolucao", P("@devolucao", pDevolucao));
        }

        /// <summary>The return is marked deleted and its sale, order or entry invoice counts as not returned again.</summary>
        public void Excluir(int pDevolucao, int pPedido, int pVendaBalcao)
        {
            // The header is only flagged, and its items remain. A pPedido or pVendaBalcao of 0
            // only reaches a row whose code is 0. The invoice is found by its link to this return,
            // so it needs no parameter of its own.
            CN.ExecutarQuery("UPDATE devolucao SET dev_excluido_BT = 1 WHERE dev_codigo_IN = @devolucao; " +
                "UPDATE pedido SET ped_devolvido_BT = 0 WHERE ped_codigo_IN = @pedido; UPDATE vendabalcao SET ved_devolvido_BT = 0 WHERE ved_codigo_IN = @venda; " +
                "UPDATE notafiscalentrada SET nfe_devolucao_IN = 0 WHERE nfe_devolucao_IN = @devolucao",
                P("@devolucao", pDevolucao), P("@pedido", pPedido), P("@venda", pVendaBalcao));
        }

        /// <summary>The product was returned already from the same order or counter sale (by a return not deleted); pDevolucao gets that return.</summary>
        public bool JaDevolveu(int pProduto, int pPedido, int pVendaBalcao, ref int pDevolucao)
        {
            DataRow dr = null;
            // The "> 0" guards keep a 0 code from matching returns that have no order or no
            // counter sale. For example, pPedido 0 and pVendaBalcao 12 look only at returns of
            // counter sale 12, and both 0 always give false.
            CN.ExecutarQuery("SELECT dev_codigo_IN FROM devolucao INNER JOIN itemdevolucao ON idv_devolucao_IN = dev_codigo_IN WHERE dev_excluido_BT = 0 AND idv_produto_IN = @produto " +
                "AND idv_qtddevolvida_DB > 0 AND ((@pedido > 0 AND dev_pedido_IN = @pedido) OR (@venda > 0 AND dev_vendabalcao_IN = @venda)) LIMIT 1", ref dr,
                P("@produto", pProduto), P("@pedido", pPedido), P("@venda", pVendaBalcao));
            // pDevolucao is reset to 0 when nothing matches, so the caller never keeps a stale
            // code.
            pDevolucao = dr == null ? 0 : Convert.ToInt32(dr["dev_codigo_IN"]);
            return dr != null;
        }

        /// <summary>
        /// A supplier's return from an entry invoice: a return row tied to the invoice, holding the
        /// invoice's items that name a SKU by their EAN (pPedidoDeVenda stays 0: no sale order).
        /// </summary>
        public void GerarDevolucaoViaNotaDeEntradaPorCodigoEntrada(int pNotaEntrada, ref int pDevolucao, ref int pPedidoDeVenda, int pFornecedor)
        {
            // The header has client 0 and the logged-in user, and it is written with
            // dev_excluido_BT = 1. While that flag stays, RetornarDevolucoes and JaDevolveu do not
            // see this return.
            CN.ExecutarQuery("INSERT INTO devolucao (dev_cliente_IN, dev_fornecedor_IN, dev_notaentrada_IN, dev_usuario_VC, dev_data_DT, dev_excluido_BT) " +
                "VALUES (0, @fornecedor, @nota, @usuario, NOW(), 1)", P("@fornecedor", pFornecedor), P("@nota", pNotaEntrada), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
            // This must follow the header INSERT directly so that LAST_INSERT_ID() is the header's
            // code.
            pDevolucao = CodigoDevolucao();
            // Invoice items are matched to a SKU by EAN = barcode. Items with an empty EAN, or
            // with an EAN that no SKU has, are left out, and an EAN shared by two SKUs yields two
            // item rows.
            CN.ExecutarQuery("INSERT INTO itemdevolucao (idv_devolucao_IN, idv_produto_IN, idv_cor_IN, idv_tamanho_IN, idv_quantidade_DB, idv_total_DB, idv_preco_DB) " +
                "SELECT @devolucao, pct_produto_IN, pct_cor_IN, pct_tamanho_IN, nfi_quantidade_DB, nfi_valorproduto_DB, nfi_valorunitario_DB FROM itemnotafiscalentrada " +
                "INNER JOIN produtocortamanho ON pct_codbarras_VC = nfi_ean_VC AND nfi_ean_VC <> '' WHERE nfi_nota_IN = @nota", P("@devolucao", pDevolucao), P("@nota", pNotaEntrada));
            pPedidoDeVenda = 0;
        }

        public void RetornarDevolucaoPorCodigo(int pDevolucao, ref DataRow pDR)
        {
            // The LEFT JOINs keep supplier returns (client 0) and returns without an entry
            // invoice, with "" in place of the name and the access key.
            CN.ExecutarQuery("SELECT devolucao.*, IFNULL(cli_nome_VC, '') AS cli_nome_VC, IFNULL(nfe_chave_VC, '') AS nfe_chave_VC FROM devolucao LEFT JOIN cliente ON cli_codigo_IN = dev_cliente_IN " +
                "LEFT JOIN notafiscalentrada ON nfe_codigo_IN = dev_notaentrada_IN WHERE dev_codigo_IN = @devolucao", ref pDR, P("@devolucao", pDevolucao));
        }

        /// <summary>The items of a return in the columns of the return form's grid.</summary>
        public void RetornarItens(int pDevolucao, ref DataTable pDT)
        {
            // sku is 0 when no SKU has that product, colour and size. A missing colour or size
            // gives "". The INNER JOIN on produto drops items whose product row is gone.
            CN.ExecutarQuery("SELECT idv_produto_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(cor_abreviatura_VC, '') AS cor, IFNULL(tam_abreviatura_VC, '') AS tamanho, idv_preco_DB, " +
                "idv_quantidade_DB, idv_qtddevolvida_DB, idv_totaldevolvido_DB, idv_cor_IN, idv_tamanho_IN, pro_controlanumeroregistro_BT, " +
                "IFNULL((SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = idv_produto_IN AND pct_cor_IN = idv_cor_IN AND pct_tamanho_IN = idv_tamanho_IN LIMIT 1), 0) AS sku, " +
                "IFNULL(idv_numeroserie_VC, '') AS serie FROM itemdevolucao INNER JOIN produto ON pro_codigo_IN = idv_produto_IN LEFT JOIN cor ON cor_codigo_IN = idv_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = idv_tamanho_IN WHERE idv_devolucao_IN = @devolucao ORDER BY idv_codigo_IN", ref pDT, P("@devolucao", pDevolucao));
        }

        /// <summary>The outgoing invoice of the order or counter sale (0 without one).</summary>
        public int RetornarNotaFiscalDaVenda(int pPedido, int pVendaBalcao)
        {
            DataRow dr = null;
            // MAX takes the newest invoice when there are several, and IFNULL gives 0 when there
            // is none. The aggregate always returns one row, so dr is not null. With both codes 0
            // the result is 0.
            CN.ExecutarQuery("SELECT IFNULL(MAX(nfs_codigo_IN), 0) AS nota FROM notafiscalsaida WHERE (@pedido > 0 AND nfs_pedido_IN = @pedido) OR (@venda > 0 AND nfs_vendabalcao_IN = @venda)",
                ref dr, P("@pedido", pPedido), P("@venda", pVendaBalcao));
            return Convert.ToInt32(dr["nota"]);
        }

        /// <summary>The returns for the list, newest first.</summary>
        public void RetornarDevolucoes(ref DataTable pDT)
        {
            // nome is the client's name, or the supplier's company name when there is no client
            // row. forma reads "Dinheiro" before "Crédito", so a return with both flags shows as
            // money.
            CN.ExecutarQuery("SELECT dev_codigo_IN, dev_data_DT, dev_cliente_IN, IFNULL(cli_nome_VC, for_razaosocial_VC) AS nome, dev_pedido_IN, dev_vendabalcao_IN, dev_notaentrada_IN, " +
                "dev_qtddevolucao_DB, dev_totaldevolucao_DB, IF(dev_devolverdinheiro_BT = 1, 'Dinheiro', IF(dev_gerarcredito_BT = 1, 'Crédito', '')) AS forma, dev_troca_BT, dev_usuario_VC " +
                "FROM devolucao LEFT JOIN cliente ON cli_codigo_IN = dev_cliente_IN LEFT JOIN fornecedor ON for_codigo_IN = dev_fornecedor_IN WHERE dev_excluido_BT = 0 " +
                "ORDER BY dev_codigo_IN DESC", ref pDT);
        }
    }
}

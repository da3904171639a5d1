/*
 * Reads and writes workshop orders through the inherited CN connection, using parameterised SQL.
 * Incluir and Alterar share one SET clause (Campos) and one parameter list (Parametros), and each
 * adds only the columns it owns. After Incluir, Codigopedidofaccao on the same connection gives
 * the new code; GerarpedidofaccaoNovaQuantidade makes that call itself between its two inserts.
 * Status moves through Finalizar (2), Estornar (back to 1, optionally dropping unsettled
 * instalments) and Excluir (3). Both listing queries build their WHERE clause with the shared
 * Filtro helper, which appends each condition together with its parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Workshop (facção) orders: pieces sent to an outside workshop and received back by grade.
    /// pfa_status_IN: 1 at the workshop, 2 finalized, 3 deleted, 4 partly delivered.
    /// </summary>
    class pedidofaccao : ClasseBase
    {
        /// <summary>
        /// Names the table and key column for the base class; they match the table and key that
        /// every statement below uses directly.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "pedidofaccao";
            _CampoPK = "pfa_codigo_IN";
        }

        private const string Campos = "pfa_faccao_IN = @faccao, pfa_total_DB = @total, pfa_previsaoentrega_DT = @previsao, pfa_qtditens_DB = @qtditens, " +
            "pfa_observacao_VC = @obs, pfa_volume_IN = @volume, pfa_armazem_IN = @armazem, pfa_movimentaestoque_BT = @movimenta, pfa_banco_IN = @banco, " +
            "pfa_formapagamento_IN = @forma, pfa_condicaopagamento_IN = @condicao, pfa_armazementrada_IN = @armazementrada, pfa_buscoumercadoria_BT = @buscou";

        /// <summary>
        /// Builds the thirteen parameters under the same names as Campos. Callers append their
        /// statement-specific parameters to the returned list before running it.
        /// </summary>
        private static List<MySqlParameter> Parametros(int pFaccao, double pTotal, DateTime pPrevisaoEntrega, double pQtdItens, string pObservacao, int pVolume,
            int pArmazem, bool pMovimentaEstoque, int pBanco, int pFormaPagamento, int pCondicaoPagamento, int pArmazemEntrada, bool pBuscouMercadoria)
        {
            return new List<MySqlParameter> { new MySqlParameter("@faccao", pFaccao), new MySqlParameter("@total", pTotal), new MySqlParameter("@previsao", pPrevisaoEntrega),
                new MySqlParameter("@qtditens", pQtdItens), new MySqlParameter("@obs", pObservacao), new MySqlParameter("@volume", pVolume),
                new MySqlParameter("@armazem", pArmazem), new MySqlParameter("@movimenta", pMovimentaEstoque), new MySqlParameter("@banco", pBanco),
                new MySqlParameter("@forma", pFormaPagamento), new MySqlParameter("@condicao", pCondicaoPagamento),
                new MySqlParameter("@armazementrada", pArmazemEntrada), new MySqlParameter("@buscou", pBuscouMercadoria) };
        }

        public void Incluir(int pFaccao, DateTime pDataInclusao, int pStatus, double pTotal, DateTime pPrevisaoEntrega, string pUsuario, double pQtdItens,
            string pObservacao, int pVolume, int pArmazem, bool pMovimentaEstoque, int pBanco, int pFormaPagamento, int pCondicaoPagamento,
            int pArmazemEntrada, bool pBuscouMercadoria)
        {
            List<MySqlParameter> p = Parametros(pFaccao, pTotal, pPrevisaoEntrega, pQtdItens, pObservacao, pVolume, pArmazem, pMovimentaEstoque, pBanco,
                pFormaPagamento, pCondicaoPagamento, pArmazemEntrada, pBuscouMercadoria);
            // Inclusion date, status, user and company are set only on insert. The company comes
            // from the current environment instance, not from the caller.
            p.Add(new MySqlParameter("@data", pDataInclusao));
            p.Add(new MySqlParameter("@status", pStatus));
            p.Add(new MySqlParameter("@usuario", pUsuario));
            p.Add(new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
            // MySQL's INSERT ... SET form lets the same Campos fragment serve both this insert and
            // the update in Alterar.
            CN.ExecutarQuery("INSERT INTO pedidofaccao SET " + Campos + ", pfa_datainclusao_DT = @data, pfa_status_IN = @status, pfa_usuarioinclusao_VC = @usuario, " +
                "pfa_empresa_IN = @empresa", p.ToArray());
        }

        /// <summary>The code of the order just written on this connection.</summary>
        public int Codigopedidofaccao()
        {
            DataRow dr = null;
            // LAST_INSERT_ID() is kept per connection, so it gives the key of the latest
            // auto-increment insert on CN. If another auto-increment table was inserted into
            // since, that table's key comes back instead.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        public void Alterar(int pCodigo, int pFaccao, double pTotal, DateTime pPrevisaoEntrega, double pQtdItens, string pObservacao, int pVolume, int pArmazem,
            bool pMovimentaEstoque, int pBanco, int pFormaPagamento, int pCondicaoPagamento, int pArmazemEntrada, DateTime pDataInclusao, bool pBuscouMercadoria)
        {
            List<MySqlParameter> p = Parametros(pFaccao, pTotal, pPrevisaoEntrega, pQtdItens, pObservacao, pVolume, pArmazem, pMovimentaEstoque, pBanco,
                pFormaPagamento, pCondicaoPagamento, pArmazemEntrada, pBuscouMercadoria);
            p.Add(new MySqlParameter("@data", pDataInclusao));
            p.Add(new MySqlParameter("@codigo", pCodigo));
            // Unlike Incluir, leaves status, user and company untouched but rewrites the inclusion
            // date with the value passed in.
            CN.ExecutarQuery("UPDATE pedidofaccao SET " + Campos + ", pfa_datainclusao_DT = @data WHERE pfa_codigo_IN = @codigo", p.ToArray());
        }

        /// <summary>The delivered value and quantity recorded while the order is still open.</summary>
        public void AtualizaTotaisQtdFaccao(int pCodigo, double pValorAtendido, double pQtdAtendida)
        {
            // Overwrites the stored figures rather than adding to them, so the caller passes
            // running totals.
            CN.ExecutarQuery("UPDATE pedidofaccao SET pfa_valoratendido_DB = @valor, pfa_qtdatendida_DB = @qtd WHERE pfa_codigo_IN = @codigo",
                new MySqlParameter("@valor", pValorAtendido), new MySqlParameter("@qtd", pQtdAtendida), new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Marks the order deleted (status 3); it stays listed under "Excluídas".</summary>
        public void Excluir(int pCodigo)
        {
            // Only status and the exclusion stamp change; the items and any payable rows are left
            // in place.
            CN.ExecutarQuery("UPDATE pedidofaccao SET pfa_status_IN = 3, pfa_dataexclusao_DT = NOW() WHERE pfa_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }

        public void Finalizar(int pCodigo, string pUsuario, double pDesconto, double pValorAtendido, double pQtdItens, int pVolume, string pObservacao,
            double pQtdAtendida, double pTotal, bool pMovimentaEstoque)
        {
            // Status 2 and the database clock's NOW() mark the finalization. Total, quantities,
            // volume, note and stock flag are overwritten with the final figures, so full values
            // are passed, not differences. The discount is written only here.
            CN.ExecutarQuery("UPDATE pedidofaccao SET pfa_status_IN = 2, pfa_datafinalizacao_DT = NOW(), pfa_usuariofinalizacao_VC = @usuario, pfa_desconto_DB = @desconto, " +
                "pfa_valoratendido_DB = @valor, pfa_qtditens_DB = @qtditens, pfa_volume_IN = @volume, pfa_observacao_VC = @obs, pfa_qtdatendida_DB = @qtd, " +
                "pfa_total_DB = @total, pfa_movimentaestoque_BT = @movimenta WHERE pfa_codigo_IN = @codigo",
                new MySqlParameter("@usuario", pUsuario), new MySqlParameter("@desconto", pDesconto), new MySqlParameter("@valor", pValorAtendido),
                new MySqlParameter("@qtditens", pQtdItens), new MySqlParameter("@volume", pVolume), new MySqlParameter("@obs", pObservacao),
                new MySqlParameter("@qtd", pQtdAtendida), new MySqlParameter("@total", pTotal), new MySqlParameter("@movimenta", pMovimentaEstoque),
                new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// Takes a finalized order back to the workshop (status 1). Unless pManterFinanceiro, its
        /// payable "FAC:" and the instalments not yet settled go with it.
        /// </summary>
        public void Estornar(int pCodigo, bool pManterFinanceiro)
        {
            MySqlParameter codigo = new MySqlParameter("@codigo", pCodigo);
            // The order returns to status 1 and loses its finalization stamp whether or not the
            // financial part is kept.
            CN.ExecutarQuery("UPDATE pedidofaccao SET pfa_status_IN = 1, pfa_datafinalizacao_DT = NULL, pfa_usuariofinalizacao_VC = NULL WHERE pfa_codigo_IN = @codigo", codigo);
            if (pManterFinanceiro) return;
            // This multi-table DELETE removes only rows of parcelamovfinanceira: the instalments
            // not settled (par_baixado_BT null or 0) of every payable linked to the order. Settled
            // instalments survive.
            CN.ExecutarQuery("DELETE parcelamovfinanceira FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_pedidofaccao_IN = @codigo AND IFNULL(par_baixado_BT, 0) = 0", new MySqlParameter("@codigo", pCodigo));
            // A payable header goes only once it has no instalments left, so this must run after
            // the delete above. Example: instalment 1 settled, 2 and 3 open. The first delete
            // drops 2 and 3, and this one keeps the header because 1 remains.
            CN.ExecutarQuery("DELETE FROM movimentacaofinanceira WHERE mof_pedidofaccao_IN = @codigo AND NOT EXISTS " +
                "(SELECT 1 FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = mof_codigo_IN)", new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// A new open order for the same workshop holding the pending quantity of each item of
        /// pCodigo; pCodigoGerado receives its code.
        /// </summary>
        public void GerarpedidofaccaoNovaQuantidade(int pCodigo, ref int pCodigoGerado, string pUsuario)
        {
            MySqlParameter codigo = new MySqlParameter("@codigo", pCodigo);
            // Copies the header by INSERT ... SELECT from the source row, including its company.
            // It sets status 1, NOW() as inclusion date, volume 0, a note naming the source code
            // and pfa_pedidoorigem_IN pointing back. Total and item quantity are the sums of the
            // source items' pending value and pending quantity, 0 when none exist. Example:
            // pending values 40.00 and 10.00 with quantities 4 and 2 give total 50.00 and quantity
            // 6.
            CN.ExecutarQuery("INSERT INTO pedidofaccao (pfa_empresa_IN, pfa_faccao_IN, pfa_datainclusao_DT, pfa_status_IN, pfa_total_DB, pfa_previsaoentrega_DT, " +
                "pfa_usuarioinclusao_VC, pfa_qtditens_DB, pfa_observacao_VC, pfa_volume_IN, pfa_armazem_IN, pfa_armazementrada_IN, pfa_movimentaestoque_BT, pfa_banco_IN, " +
                "pfa_formapagamento_IN, pfa_condicaopagamento_IN, pfa_buscoumercadoria_BT, pfa_pedidoorigem_IN) " +
                "SELECT pfa_empresa_IN, pfa_faccao_IN, NOW(), 1, (SELECT IFNULL(SUM(ipf_valorpendente_DB), 0) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = @codigo), " +
                "pfa_previsaoentrega_DT, @usuario, (SELECT IFNULL(SUM(ipf_qtdpendente_IN), 0) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = @codigo), " +
                "CONCAT('Pendente do pedido ', pfa_codigo_IN), 0, pfa_armazem_IN, pfa_armazementrada_IN, pfa_movimentaestoque_BT, pfa_banco_IN, pfa_formapagamento_IN, " +
                "pfa_condicaopagamento_IN, pfa_buscoumercadoria_BT, pfa_codigo_IN FROM pedidofaccao WHERE pfa_codigo_IN = @codigo",
                codigo, new MySqlParameter("@usuario", pUsuario));
            // Read right after the header insert and before the item copy, which needs the new key
            // as @novo.
            pCodigoGerado = Codigopedidofaccao();
            // Copies only items with pending quantity above 0, each as an open item. Its quantity
            // and pending quantity both equal the old pending quantity, and total and pending
            // value are recomputed as pending quantity times price. For example, 3 pending at
            // 12.50 gives 37.50. ORDER BY keeps the new items in the source order.
            CN.ExecutarQuery("INSERT INTO itempedidofaccao (ipf_pedidofaccao_IN, ipf_status_IN, ipf_movimentaestoque_BT, ipf_produto_IN, ipf_cor_IN, ipf_tamanho_IN, " +
                "ipf_quantidade_DB, ipf_preco_DB, ipf_total_DB, ipf_qtdpendente_IN, ipf_valorpendente_DB) " +
                "SELECT @novo, 1, ipf_movimentaestoque_BT, ipf_produto_IN, ipf_cor_IN, ipf_tamanho_IN, ipf_qtdpendente_IN, ipf_preco_DB, ipf_qtdpendente_IN * ipf_preco_DB, " +
                "ipf_qtdpendente_IN, ipf_qtdpendente_IN * ipf_preco_DB FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = @codigo AND ipf_qtdpendente_IN > 0 ORDER BY ipf_codigo_IN",
                new MySqlParameter("@novo", pCodigoGerado), new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarPedidoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            // The LEFT JOIN keeps the order even when its workshop has no fornecedor row; both
            // name columns are then null.
            CN.ExecutarQuery("SELECT pedidofaccao.*, for_nomefantasia_VC, for_razaosocial_VC FROM pedidofaccao LEFT JOIN fornecedor ON for_codigo_IN = pfa_faccao_IN " +
                "WHERE pfa_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>The instalments of the order's payable (par_parcela_IN, par_vencimento_DT, par_valor_DB).</summary>
        public void RetornaPagamentoPorCodigo(int pCodigo, ref DataTable pDT)
        {
            // Instalments of every payable linked to the order come back as one list ordered by
            // instalment number.
            CN.ExecutarQuery("SELECT par_parcela_IN, par_vencimento_DT, par_valor_DB FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira " +
                "ON mof_codigo_IN = par_movimentacaofinanceira_IN WHERE mof_pedidofaccao_IN = @codigo ORDER BY par_parcela_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// The orders for the list, newest first. pStatus: the codes to list (empty: all);
        /// pFinanceiro: 1 only those with a payable, 2 only those without, 0 all; dates apply when
        /// given; pLimite above 0 caps the rows.
        /// </summary>
        public void RetornarPedidos(ref DataTable pDT, int pCodigo, int pFaccao, List<int> pStatus, DateTime? pEmissaoDe, DateTime? pEmissaoAte,
            DateTime? pFinalizacaoDe, DateTime? pFinalizacaoAte, DateTime? pVencimentoDe, DateTime? pVencimentoAte, int pFinanceiro, int pLimite)
        {
            // Filtro adds its parameters to p while building the clause, so this one list goes to
            // the query with the text.
            List<MySqlParameter> p = new List<MySqlParameter>();
            string filtro = Filtro(p, pCodigo, pFaccao, pStatus, pEmissaoDe, pEmissaoAte, pFinalizacaoDe, pFinalizacaoAte, pVencimentoDe, pVencimentoAte, pFinanceiro);
            // geroufinanceiro_BT is true when at least one payable references the order. qtd1_DB
            // to qtd3_DB are per-order sums of the item columns, 0 for an order without items.
            // WHERE 1 = 1 lets every appended filter begin with AND.
            CN.ExecutarQuery("SELECT pedidofaccao.*, IFNULL(for_nomefantasia_VC, for_razaosocial_VC) AS nome_VC, " +
                "(SELECT COUNT(*) FROM movimentacaofinanceira WHERE mof_pedidofaccao_IN = pfa_codigo_IN) > 0 AS geroufinanceiro_BT, " +
                "IFNULL((SELECT SUM(ipf_qtd1_IN) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = pfa_codigo_IN), 0) AS qtd1_DB, " +
                "IFNULL((SELECT SUM(ipf_qtd2_IN) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = pfa_codigo_IN), 0) AS qtd2_DB, " +
                "IFNULL((SELECT SUM(ipf_qtd3_IN) FROM itempedidofaccao WHERE ipf_pedidofaccao_IN = pfa_codigo_IN), 0) AS qtd3_DB " +
                "FROM pedidofaccao LEFT JOIN fornecedor ON for_codigo_IN = pfa_faccao_IN WHERE 1 = 1" + filtro +
                " ORDER BY pfa_codigo_IN DESC" + (pLimite > 0 ? " LIMIT " + pLimite : ""), ref pDT, p.ToArray());
        }

        /// <summary>
        /// The items of the orders that pass the same filters, with the product, colour and size;
        /// pAgruparPorProduto sums them per order and product, pAgruparPorCor per order, product and colour.
        /// </summary>
        public void RetornarProdutosEmFaccao(ref DataTable pDT, int pCodigo, int pFaccao, List<int> pStatus, DateTime? pEmissaoDe, DateTime? pEmissaoAte,
            DateTime? pFinalizacaoDe, DateTime? pFinalizacaoAte, DateTime? pVencimentoDe, DateTime? pVencimentoAte, int pFinanceiro, int pLimite,
            string pReferencia, int pProduto, int pCor, int pTamanho, bool pAgruparPorProduto, bool pAgruparPorCor)
        {
            List<MySqlParameter> p = new List<MySqlParameter>();
            string filtro = Filtro(p, pCodigo, pFaccao, pStatus, pEmissaoDe, pEmissaoAte, pFinalizacaoDe, pFinalizacaoAte, pVencimentoDe, pVencimentoAte, pFinanceiro);
            // An empty reference adds no condition. These item filters use parameter names
            // distinct from Filtro's, so they never collide in p.
            if (pReferencia != "") { filtro += " AND pro_referencia_CH = @referencia"; p.Add(new MySqlParameter("@referencia", pReferencia)); }
            if (pProduto > 0) { filtro += " AND ipf_produto_IN = @produto"; p.Add(new MySqlParameter("@produto", pProduto)); }
            if (pCor > 0) { filtro += " AND ipf_cor_IN = @cor"; p.Add(new MySqlParameter("@cor", pCor)); }
            if (pTamanho > 0) { filtro += " AND ipf_tamanho_IN = @tamanho"; p.Add(new MySqlParameter("@tamanho", pTamanho)); }
            // Product grouping takes precedence: when pAgruparPorProduto is set, pAgruparPorCor is
            // ignored. With neither set, each item is its own group, so the SUMs return that
            // item's own values.
            string grupo = pAgruparPorProduto ? " GROUP BY pfa_codigo_IN, ipf_produto_IN" : pAgruparPorCor ? " GROUP BY pfa_codigo_IN, ipf_produto_IN, ipf_cor_IN" : " GROUP BY ipf_codigo_IN";
            // The query starts from the items, so orders without items never appear. pLimite here
            // caps item rows or groups, not orders.
            CN.ExecutarQuery("SELECT pfa_codigo_IN, pfa_status_IN, pfa_faccao_IN, IFNULL(for_nomefantasia_VC, for_razaosocial_VC) AS nome_VC, for_telefone_VC, " +
                "(SELECT COUNT(*) FROM movimentacaofinanceira WHERE mof_pedidofaccao_IN = pfa_codigo_IN) > 0 AS geroufinanceiro_BT, " +
                "pro_referencia_CH, pro_descricao_VC, cor_abreviatura_VC, tam_abreviatura_VC, SUM(ipf_quantidade_DB) AS quantidade_DB, " +
                "SUM(ipf_total_DB) AS total_DB, SUM(ipf_qtd1_IN) AS qtd1_DB, SUM(ipf_qtd2_IN) AS qtd2_DB, SUM(ipf_qtd3_IN) AS qtd3_DB " +
                "FROM itempedidofaccao INNER JOIN pedidofaccao ON pfa_codigo_IN = ipf_pedidofaccao_IN LEFT JOIN fornecedor ON for_codigo_IN = pfa_faccao_IN " +
                "LEFT JOIN produto ON pro_codigo_IN = ipf_produto_IN LEFT JOIN cor ON cor_codigo_IN = ipf_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ipf_tamanho_IN " +
                "WHERE 1 = 1" + filtro + grupo + " ORDER BY pfa_codigo_IN DESC, pro_descricao_VC, cor_abreviatura_VC, tam_abreviatura_VC" + (pLimite > 0 ? " LIMIT " + pLimite : ""),
                ref pDT, p.ToArray());
        }

        private static string Filtro(List<MySqlParameter> p, int pCodigo, int pFaccao, List<int> pStatus, DateTime? pEmissaoDe, DateTime? pEmissaoAte,
            DateTime? pFinalizacaoDe, DateTime? pFinalizacaoAte, DateTime? pVencimentoDe, DateTime? pVencimentoAte, int pFinanceiro)
        {
            string filtro = "";
            if (pCodigo > 0) { filtro += " AND pfa_codigo_IN = @codigo"; p.Add(new MySqlParameter("@codigo", pCodigo)); }
            if (pFaccao > 0) { filtro += " AND pfa_faccao_IN = @faccao"; p.Add(new MySqlParameter("@faccao", pFaccao)); }
            // Status codes are written into the text, with no parameter added. For example, a list
            // of 1 and 4 gives IN (1,4).
            if (pStatus != null && pStatus.Count > 0) filtro += " AND pfa_status_IN IN (" + string.Join(",", pStatus) + ")";
            if (pEmissaoDe.HasValue)
            {
                // Comparing DATE() of the stored value with date-only bounds makes both ends
                // inclusive whole days. The end date is read only when the start date is given.
                filtro += " AND DATE(pfa_datainclusao_DT) BETWEEN @emissaode AND @emissaoate";
                p.Add(new MySqlParameter("@emissaode", pEmissaoDe.Value.Date)); p.Add(new MySqlParameter("@emissaoate", pEmissaoAte.Value.Date));
            }
            if (pFinalizacaoDe.HasValue)
            {
                filtro += " AND DATE(pfa_datafinalizacao_DT) BETWEEN @finalde AND @finalate";
                p.Add(new MySqlParameter("@finalde", pFinalizacaoDe.Value.Date)); p.Add(new MySqlParameter("@finalate", pFinalizacaoAte.Value.Date));
            }
            if (pVencimentoDe.HasValue)
            {
                // Keeps orders with at least one instalment due in the range, on any of their
                // payables.
                filtro += " AND EXISTS (SELECT 1 FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                    "WHERE mof_pedidofaccao_IN = pfa_codigo_IN AND DATE(par_vencimento_DT) BETWEEN @vencde AND @vencate)";
                p.Add(new MySqlParameter("@vencde", pVencimentoDe.Value.Date)); p.Add(new MySqlParameter("@vencate", pVencimentoAte.Value.Date));
            }
            // A value of 1 keeps orders that have a payable; 2 or any other non-zero value keeps
            // those without one.
            if (pFinanceiro != 0)
                filtro += " AND " + (pFinanceiro == 1 ? "" : "NOT ") + "EXISTS (SELECT 1 FROM movimentacaofinanceira WHERE mof_pedidofaccao_IN = pfa_codigo_IN)";
            return filtro;
        }
    }
}

/*
 * Reads order data from MySQL for charts and printed reports. The two chart methods each build one
 * long SQL text per call. Every subquery and the outer WHERE repeat the same filter block, so the
 * per-seller count and the per-status totals follow the same rules as the rows they sit on. Both
 * chart methods limit rows to the company given by dllConexao.Ambiente.ObterInstancia().Empresa.
 * The report methods pass values as MySqlParameter objects instead. Every method sends its SQL to
 * CN.ExecutarQuery, which fills the caller's DataTable or DataRow through the ref argument.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using ConsultarCNPJ;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Linq;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    partial class Pedido : ClasseBase
    {

        /// <summary>
        /// Fills pDT with seller names and, as Qtd, how many orders of each seller pass the
        /// filters, most first. The outer query yields one row per matching order, joined to its
        /// seller and client, and DISTINCT then keeps one row per seller name. Qtd comes from a
        /// correlated subquery on P2.ped_vendedor_IN. That subquery holds the same filter block as
        /// the outer WHERE and the ORDER BY, so a filter change must be made in all three copies to
        /// keep the counts matching the listed sellers.
        /// </summary>
        public void RetornarTodasPedidosVendedoresPorParametrosGrafico(int pCliente, int pStatus, bool pFiltraEmissao, DateTime pdtDaEmissao, DateTime pdtAteEmissao,
                                                             string pPagamento,  string pCodigoPedido,
                                                             ref DataTable pDT, DateTime pdtDaFinalizacao, DateTime pdtAteFinalizacao, bool pFiltraFinalizacao,
                                                             bool pFiltraPrevisao, DateTime pdtDaPrevisao, DateTime pdtAtePrevisao, int pVendedor = 0, int pOperacao = 1,
                                                             string pTipoOrdenacao = "", bool pExibirAgrupados = false, bool pPedidoFeitoManualmente = false)
        {

            // Dates become yyyy-MM-dd text because the SQL compares them with the first ten
            // characters of each stored date, MID(...,1,10), using BETWEEN, which includes both
            // ends. A range ending on some day therefore keeps an order created late on that day,
            // since only the date part is compared. All six are formatted even when their filter
            // flag is false; the SQL IF then ignores them.
            string vDataDa = pdtDaEmissao.ToString("yyyy-MM-dd") ?? "";
            string vDataAte = pdtAteEmissao.ToString("yyyy-MM-dd") ?? "";
            string vDataDaFinalizacao = pdtDaFinalizacao.ToString("yyyy-MM-dd") ?? "";
            string vDataAteFinalizacao = pdtAteFinalizacao.ToString("yyyy-MM-dd") ?? "";
            string vDataDaPrevisao = pdtDaPrevisao.ToString("yyyy-MM-dd") ?? "";
            string vDataFimPrevisao = pdtAtePrevisao.ToString("yyyy-MM-dd") ?? "";

            pPagamento = (pPagamento ?? "").Replace("\\", "\\\\").Replace("'", "''");

            // Only an empty string selects the match-all branch. Otherwise each comma-separated
            // code is quoted into an SQL list, e.g. "12,15" becomes ('12','15').
            if (pCodigoPedido != "")
            {

                // Pieces are not trimmed, and Split keeps empty pieces, so "12," adds '' to the
                // list.
                string[] wCodigoPedido = pCodigoPedido.Split(',');
                pCodigoPedido = "(";

                foreach (var x in wCodigoPedido)
                {
                    // Each piece gets the same escaping as the payment label, followed by a comma.
                    pCodigoPedido = pCodigoPedido + "'" + x.ToString().Replace("\\", "\\\\").Replace("'", "''") + "',";
                }

                // Drops the final comma and closes the list: the text ('12','15', becomes
                // ('12','15').
                pCodigoPedido = pCodigoPedido.ToString().Substring(0, (pCodigoPedido.Length - 1)) + ")";

            }
            else
            {
                // ped_codigo_IN IN (ped_codigo_IN) is true for every order with a non-null code,
                // so the code filter then removes nothing.
                pCodigoPedido = "(ped_codigo_IN)";
            }


            // Flags are spliced as TRUE or FALSE (bool.ToString() upper-cased) into IF(flag =
            // TRUE, condition, 1=1). The shared block reads as follows. The manual-only flag keeps
            // orders with no VTEX number, and pExibirAgrupados selects ped_ativo_BT 0 instead of
            // 1. pOperacao 0, pVendedor 0 and pCliente 0 each mean any. pStatus 0 or 4 means any
            // status, and 4 also switches to deleted orders only. pStatus 6 requires a
            // cancellation protocol, while every other value requires none. Site orders are always
            // excluded.
            string spSQL = "SELECT   DISTINCT ven_nome_VC,  (SELECT count(*) FROM pedido AS P2  WHERE P2.ped_vendedor_IN = P.ped_vendedor_IN AND  "
               + "P2.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(P2.ped_VTEX_NumeroPedido_VC),'',P2.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, P2.ped_ativo_BT = 0 , P2.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,P2.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(P2.ped_protocolocancelamento_VC),'',P2.ped_protocolocancelamento_VC) <> '', if(isnull(P2.ped_protocolocancelamento_VC),'',P2.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(P2.ped_vendedor_IN),0,P2.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(P2.ped_vendedor_IN),0,P2.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(P2.ped_pedidosite_BT),0,P2.ped_pedidosite_BT) = 0  AND  "
               + "P2.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "P2.ped_cliente_IN =  IF(" + pCliente + " > 0, " + pCliente + ",P2.ped_cliente_IN) AND  "
               + "P2.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,P2.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(P2.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(P2.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(P2.ped_datafinalizacao_DT),'',P2.ped_datafinalizacao_DT) <> '' AND  MID(P2.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(P2.ped_excluido_BT),0,P2.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(P2.ped_pago_BT),0,P2.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(P2.ped_pago_BT),0,P2.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "') "
               + ") AS Qtd "




               + " FROM pedido AS P "
               + "  INNER JOIN vendedor AS V ON ven_codigo_IN  = P.ped_vendedor_IN  "
               + "  INNER JOIN cliente AS C on C.cli_codigo_IN  = P.ped_cliente_IN   "
               + " WHERE P.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(P.ped_VTEX_NumeroPedido_VC),'',P.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, P.ped_ativo_BT = 0 , P.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,P.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(P.ped_protocolocancelamento_VC),'',P.ped_protocolocancelamento_VC) <> '', if(isnull(P.ped_protocolocancelamento_VC),'',P.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(P.ped_vendedor_IN),0,P.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(P.ped_vendedor_IN),0,P.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(P.ped_pedidosite_BT),0,P.ped_pedidosite_BT) = 0  AND  "
               + "P.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "C.cli_codigo_IN =  IF(" + pCliente + " > 0, " + pCliente + ",C.cli_codigo_IN) AND  "
               + "P.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,P.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(P.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(P.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(P.ped_datafinalizacao_DT),'',P.ped_datafinalizacao_DT) <> '' AND  MID(P.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(P.ped_excluido_BT),0,P.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(P.ped_pago_BT),0,P.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(P.ped_pago_BT),0,P.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "') "
               + "";

            // The ORDER BY repeats the count subquery word for word, so sellers are sorted by the
            // same Qtd value, largest first; ties have no defined order.
            spSQL = spSQL + " ORDER BY  (SELECT COUNT(*) FROM pedido AS P2  WHERE P2.ped_vendedor_IN = P.ped_vendedor_IN AND  "
               + "P2.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(P2.ped_VTEX_NumeroPedido_VC),'',P2.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, P2.ped_ativo_BT = 0 , P2.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,P2.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(P2.ped_protocolocancelamento_VC),'',P2.ped_protocolocancelamento_VC) <> '', if(isnull(P2.ped_protocolocancelamento_VC),'',P2.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(P2.ped_vendedor_IN),0,P2.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(P2.ped_vendedor_IN),0,P2.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(P2.ped_pedidosite_BT),0,P2.ped_pedidosite_BT) = 0  AND  "
               + "P2.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "P2.ped_cliente_IN =  IF(" + pCliente + " > 0, " + pCliente + ",P2.ped_cliente_IN) AND  "
               + "P2.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,P2.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(P2.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(P2.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(P2.ped_datafinalizacao_DT),'',P2.ped_datafinalizacao_DT) <> '' AND  MID(P2.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(P2.ped_excluido_BT),0,P2.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(P2.ped_pago_BT),0,P2.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(P2.ped_pago_BT),0,P2.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "')) DESC ";

            // A new table replaces whatever the caller passed, so earlier rows and columns never
            // carry into the result.
            pDT = new DataTable();

            // The result columns are ven_nome_VC and Qtd.
            CN.ExecutarQuery(spSQL, ref pDT);


        }

        /// <summary>
        /// Fills pDR with one row of three totals of ped_valor_DB, counting null values as 0.
        /// ValorAberto covers status 1, ValorSeparado status 2 and ValorFinalizado status 3, each
        /// over orders passing the same filter block as the seller chart. Each fixed status is
        /// ANDed with the pStatus filter. With pStatus 2, only ValorSeparado can be non-null,
        /// because SUM over no rows gives NULL. With pStatus 0 or 4, all three are computed.
        /// </summary>
        public void RetornarTodasPedidosSTATUSPorParametrosGrafico(int pCliente, int pStatus, bool pFiltraEmissao, DateTime pdtDaEmissao, DateTime pdtAteEmissao,
                                                      string pPagamento, string pCodigoPedido,
                                                      ref DataRow pDR,  DateTime pdtDaFinalizacao, DateTime pdtAteFinalizacao, bool pFiltraFinalizacao,
                                                      bool pFiltraPrevisao, DateTime pdtDaPrevisao, DateTime pdtAtePrevisao, int pVendedor = 0, int pOperacao = 1,
                                                      string pTipoOrdenacao = "", bool pExibirAgrupados = false, bool pPedidoFeitoManualmente = false)
        {

            // Same yyyy-MM-dd formatting as the seller chart, matched against MID(...,1,10) of the
            // stored dates.
            string vDataDa = pdtDaEmissao.ToString("yyyy-MM-dd") ?? "";
            string vDataAte = pdtAteEmissao.ToString("yyyy-MM-dd") ?? "";
            string vDataDaFinalizacao = pdtDaFinalizacao.ToString("yyyy-MM-dd") ?? "";
            string vDataAteFinalizacao = pdtAteFinalizacao.ToString("yyyy-MM-dd") ?? "";
            string vDataDaPrevisao = pdtDaPrevisao.ToString("yyyy-MM-dd") ?? "";
            string vDataFimPrevisao = pdtAtePrevisao.ToString("yyyy-MM-dd") ?? "";

            pPagamento = (pPagamento ?? "").Replace("\\", "\\\\").Replace("'", "''");

            // Builds the same quoted IN list as the seller chart.
            if (pCodigoPedido != "")
            {

                string[] wCodigoPedido = pCodigoPedido.Split(',');
                pCodigoPedido = "(";

                foreach (var x in wCodigoPedido)
                {
                    pCodigoPedido = pCodigoPedido + "'" + x.ToString().Replace("\\", "\\\\").Replace("'", "''") + "',";//lista os campos e acrescenta o delimitador no final.
                }

                //remove o ultimo delimitador, úe necessario, pois do jeito que está acima, fica um a mais
                //e substitui pelo parenteses
                pCodigoPedido = pCodigoPedido.ToString().Substring(0, (pCodigoPedido.Length - 1)) + ")";

            }
            else
            {
                // Match-all list, as in the seller chart.
                pCodigoPedido = "(ped_codigo_IN)";
            }

            // The three subqueries do not refer to the outer row, so every outer row carries the
            // same totals and DISTINCT reduces them to one. The outer WHERE only decides whether a
            // row comes back at all; when no order passes it, the query returns no row. Its LEFT
            // JOIN on vendedor lets an order with no seller row still satisfy that WHERE.
            string spSQL = "SELECT DISTINCT  (SELECT SUM(IF(ISNULL(ped_valor_DB),0,ped_valor_DB))  FROM pedido AS PEDA  "
               + "WHERE  PEDA.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " and  "
               + "PEDA.ped_status_IN = 1 AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(PEDA.ped_VTEX_NumeroPedido_VC),'',PEDA.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, PEDA.ped_ativo_BT = 0 , PEDA.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,PEDA.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) <> '', if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(PEDA.ped_pedidosite_BT),0,PEDA.ped_pedidosite_BT) = 0  AND  "
               + "PEDA.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "PEDA.ped_cliente_IN =  IF(" + pCliente + " > 0, " + pCliente + ",PEDA.ped_cliente_IN) AND  "
               + "PEDA.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,PEDA.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(PEDA.ped_datafinalizacao_DT),'',PEDA.ped_datafinalizacao_DT) <> '' AND  MID(PEDA.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(PEDA.ped_excluido_BT),0,PEDA.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "')) AS ValorAberto, "

                + "(SELECT SUM(IF(ISNULL(ped_valor_DB),0,ped_valor_DB))  FROM pedido AS PEDA  "
               + "WHERE  PEDA.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " and  "
               + "PEDA.ped_status_IN = 2 AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(PEDA.ped_VTEX_NumeroPedido_VC),'',PEDA.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, PEDA.ped_ativo_BT = 0 , PEDA.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,PEDA.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) <> '', if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(PEDA.ped_pedidosite_BT),0,PEDA.ped_pedidosite_BT) = 0  AND  "
               + "PEDA.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "PEDA.ped_cliente_IN =  IF(" + pCliente + " > 0, " + pCliente + ",PEDA.ped_cliente_IN) AND  "
               + "PEDA.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,PEDA.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(PEDA.ped_datafinalizacao_DT),'',PEDA.ped_datafinalizacao_DT) <> '' AND  MID(PEDA.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(PEDA.ped_excluido_BT),0,PEDA.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "')) AS ValorSeparado, "

                + "(SELECT SUM(IF(ISNULL(ped_valor_DB),0,ped_valor_DB))  FROM pedido AS PEDA  "
               + "WHERE  PEDA.ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " and  "
               + "PEDA.ped_status_IN = 3 AND  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(PEDA.ped_VTEX_NumeroPedido_VC),'',PEDA.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, PEDA.ped_ativo_BT = 0 , PEDA.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,PEDA.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) <> '', if(isnull(PEDA.ped_protocolocancelamento_VC),'',PEDA.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(PEDA.ped_vendedor_IN),0,PEDA.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(PEDA.ped_pedidosite_BT),0,PEDA.ped_pedidosite_BT) = 0  AND  "
               + "PEDA.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "PEDA.ped_cliente_IN =  IF(" + pCliente + " > 0, " + pCliente + ",PEDA.ped_cliente_IN) AND  "
               + "PEDA.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,PEDA.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(PEDA.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(PEDA.ped_datafinalizacao_DT),'',PEDA.ped_datafinalizacao_DT) <> '' AND  MID(PEDA.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(PEDA.ped_excluido_BT),0,PEDA.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(PEDA.ped_pago_BT),0,PEDA.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "')) AS ValorFinalizado "

                + " FROM pedido AS P "
                + "  LEFT JOIN vendedor AS V ON ven_codigo_IN  = P.ped_vendedor_IN  "
                + "  INNER JOIN cliente AS C on C.cli_codigo_IN  = P.ped_cliente_IN   "
                + " WHERE  "
                + " P .ped_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa + " and  "
               + "if(" + pPedidoFeitoManualmente.ToString().ToUpper() + " = TRUE, if(isnull(P.ped_VTEX_NumeroPedido_VC),'',P.ped_VTEX_NumeroPedido_VC) = '' , 1=1 ) AND  "
               + "if(" + pExibirAgrupados.ToString().ToUpper() + " = TRUE, P.ped_ativo_BT = 0 , P.ped_ativo_BT = 1 ) AND  "
               + "if('" + pOperacao.ToString() + "' = '0', 1=1,P.ped_operacao_IN= '" + pOperacao + "') AND  "
               + "if('" + pStatus.ToString() + "' = '6' ,  if(isnull(P.ped_protocolocancelamento_VC),'',P.ped_protocolocancelamento_VC) <> '', if(isnull(P.ped_protocolocancelamento_VC),'',P.ped_protocolocancelamento_VC) = '')   AND  "
               + "if(isnull(P.ped_vendedor_IN),0,P.ped_vendedor_IN) = if(" + pVendedor + "=0,if(isnull(P.ped_vendedor_IN),0,P.ped_vendedor_IN)," + pVendedor + ") AND  "
               + "IF(ISNULL(P.ped_pedidosite_BT),0,P.ped_pedidosite_BT) = 0  AND  "
               + "P.ped_codigo_IN in " + pCodigoPedido.ToString() + "  AND  "
               + "C.cli_codigo_IN =  IF(" + pCliente + " > 0, " + pCliente + ",C.cli_codigo_IN) AND  "
               + "P.ped_status_IN  = IF(" + pStatus.ToString() + " = 0 or " + pStatus.ToString() + " = 4,P.ped_status_IN," + pStatus.ToString() + ") AND  "
               + "IF(" + pFiltraPrevisao.ToString().ToUpper() + " = TRUE, MID(P.ped_previsaoentrega_DT,1,10) BETWEEN '" + vDataDaPrevisao + "' AND '" + vDataFimPrevisao + "',1 = 1 )  AND  "
               + "IF(" + pFiltraEmissao.ToString().ToUpper() + " = TRUE, MID(P.ped_datainclusao_DT,1,10) BETWEEN '" + vDataDa + "' AND '" + vDataAte + "',1 = 1 )  AND  "
               + "IF(" + pFiltraFinalizacao.ToString().ToUpper() + " = TRUE,if(isnull(P.ped_datafinalizacao_DT),'',P.ped_datafinalizacao_DT) <> '' AND  MID(P.ped_datafinalizacao_DT,1,10) BETWEEN '" + vDataDaFinalizacao + "' AND '" + vDataAteFinalizacao + "',1 = 1 )  AND  "
               + "IF(isnull(P.ped_excluido_BT),0,P.ped_excluido_BT) = if(" + pStatus.ToString() + " =4,1,0)   AND  "
               + "IF('" + pPagamento + "' = 'Todos' ,1=1,IF(IF(isnull(P.ped_pago_BT),0,P.ped_pago_BT) = 1 ,'SIM',if(IF(isnull(P.ped_pago_BT),0,P.ped_pago_BT) =2,'PARCIAL', 'NÃO')) = '" + pPagamento + "')"
               + "";



            // This ExecutarQuery call takes the DataRow by ref to receive the single result row.
            CN.ExecutarQuery(spSQL, ref pDR);


        }

        // Reports

        public override void DefinirTabelaECampoPK()
        {
            // Stored in the inherited fields _Tabela and _CampoPK; they name the same table and
            // key that the queries of this class use.
            _Tabela = "pedido";
            _CampoPK = "ped_codigo_IN";
        }

        /// <summary>
        /// The delivery address of each order of the comma-separated codes, with "order - client"
        /// as Pedido_Cliente.
        /// </summary>
        public void VTEX_RetornarDadosPedidosPorCodigos(string pCodigos, ref DataTable pDT)
        {
            // Each code becomes its own trimmed parameter @c0, @c1, and so on, and the IN list is
            // built from the parameter names only. "12, 15" gives IN (@c0, @c1) with the values
            // '12' and '15'.
            string[] codigos = pCodigos.Split(',');
            MySqlParameter[] parametros = new MySqlParameter[codigos.Length];
            for (int i = 0; i < codigos.Length; i++)
                parametros[i] = new MySqlParameter("@c" + i, codigos[i].Trim());
            // Pedido_Cliente shows the VTEX order number when one is set and the internal code
            // otherwise. The LEFT JOINs keep an order with no delivery address, city or uf match,
            // leaving those columns null. The city falls back from the city table's name to the
            // free-text end_cidade_VC.
            CN.ExecutarQuery("SELECT ped_codigo_IN, CONCAT(IF(IFNULL(ped_VTEX_NumeroPedido_VC, '') = '', ped_codigo_IN, ped_VTEX_NumeroPedido_VC), ' - ', cli_nome_VC) AS Pedido_Cliente, " +
                "end_logradouro_VC, end_numero_VC, end_complemento_VC, end_bairro_VC, IFNULL(cid_nome_VC, end_cidade_VC) AS end_cidade_VC, uf_abreviatura_CH, end_cep_VC " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN " +
                "LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN " +
                "WHERE ped_codigo_IN IN (" + string.Join(", ", parametros.Select(p => p.ParameterName)) + ") ORDER BY ped_codigo_IN", ref pDT, parametros);
        }

        /// <summary>
        /// One row per item of the order, each repeating the order's header, client, seller and
        /// totals; with pConferido (an order past "open") the item totals use the checked quantity.
        /// </summary>
        public void RetornaPedidoEItensPorCodigo(int pCodigo, ref DataTable pDT, bool pConferido)
        {
            // numeronotafiscal_IN is the highest invoice number linked to the order, or empty text
            // when there is none. valortotalprodutos_DB always multiplies ordered quantity by
            // price, while TotalItem follows @conferido. With quantity 10, checked 8 and price 5,
            // TotalItem is 40 when pConferido is true and 50 when false. The product text adds
            // colour and size only when present and is cut to 110 characters. The INNER JOIN on
            // itempedido means an order with no items returns no rows.
            CN.ExecutarQuery("SELECT ped_codigo_IN, IFNULL((SELECT MAX(nfs_numero_IN) FROM notafiscalsaida WHERE nfs_pedido_IN = ped_codigo_IN), '') AS numeronotafiscal_IN, " +
                "IFNULL(ven_nome_VC, '') AS ven_nome_VC, IFNULL(ven_telefone_VC, '') AS ven_telefone_VC, cli_nome_VC, cli_telefone_VC, " +
                "IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, cli_cpf_VC) AS CNPJCPF, ped_pesobruto_DB AS pesobruto_DB, ped_pesoliquido_DB AS pesoliquido_DB, " +
                "IFNULL(ped_observacao_VC, '') AS ped_observacao_VC, ped_volume_IN, " +
                "CASE ped_tipodefrete_IN WHEN 0 THEN 'Emitente' WHEN 1 THEN 'Destinatário' WHEN 2 THEN 'Terceiros' ELSE 'Sem Frete' END AS TipoFrete, " +
                "(SELECT COUNT(*) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN) AS QtdItens, ped_percentualdesconto_DB AS percentualdesconto, " +
                "ped_valordesconto_DB AS valordesconto, ped_creditousado_DB AS creditousado_DB, ped_valorfrete_DB AS valorfrete_DB, " +
                "(SELECT SUM(ite_quantidade_DB * ite_preco_DB) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN) AS valortotalprodutos_DB, " +
                "ped_valoroutrasdespesas_DB AS valorOutrasDespesas, ped_valorst_DB AS valorST, ped_valoripi_DB AS valorIPI, " +
                "ite_codigo_IN, IFNULL(ite_VTEX_SKU_IN, 0) AS ite_VTEX_SKU_IN, pro_codigo_IN, pro_referencia_CH, " +
                "LEFT(CONCAT(pro_descricao_VC, IFNULL(CONCAT(' ', cor_descricao_VC), ''), IFNULL(CONCAT(' ', tam_descricao_VC), '')), 110) AS Produto_Cor_Tamanho_110, " +
                "ite_quantidade_DB, ite_conferido_DB, ite_preco_DB, IF(@conferido, ite_conferido_DB, ite_quantidade_DB) * ite_preco_DB AS TotalItem " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = ped_vendedor_IN " +
                "INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN INNER JOIN produto ON pro_codigo_IN = ite_produto_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN " +
                "WHERE ped_codigo_IN = @codigo ORDER BY ite_codigo_IN", ref pDT, new MySqlParameter("@codigo", pCodigo), new MySqlParameter("@conferido", pConferido));
        }

        /// <summary>The instalments of the order's receivable title, with their payment form.</summary>
        public void RetornaPagamentoPorCodigo(int pCodigo, ref DataTable pDT)
        {
            // Only receivable movements (mof_receber_BT = 1) and active instalments are listed,
            // sorted by due date and then instalment number. If several receivable movements point
            // at the order, all their instalments appear together. A missing payment form shows as
            // an empty description.
            CN.ExecutarQuery("SELECT par_codigo_IN, par_parcela_IN, par_vencimento_DT, IFNULL(fop_descricao_VC, '') AS fop_descricao_VC, par_valor_DB " +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " +
                "LEFT JOIN formapagamento ON fop_codigo_IN = par_formapagamento_IN " +
                "WHERE mof_pedido_IN = @codigo AND mof_receber_BT = 1 AND par_ativo_BT = 1 ORDER BY par_vencimento_DT, par_parcela_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }
    }
}

/*
 * Builds the grouped instalment reports of the finance listing. Each public method picks a report
 * title, a group caption and two functions that turn a row into its group label and its sort key,
 * then hands everything to the private RelatorioFinanceiro. That method runs the finance query
 * into the caller's pDT and copies each row into a string table with Grupo and Ordem columns. It
 * also sums the open and settled net values, then opens a landscape A4 preview grouped on Grupo
 * and sorted on Ordem. The public methods share no state, and only the category report keeps a
 * per-call cache of category names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrasaTec.Forms.Principal;

namespace BrasaTec.AcessoADados.Relatorios
{
    /// <summary>
    /// The finance browser's reports: the instalments its filters list (Financeiro.
    /// RetornarTodasMovimentacoesFinanceira, returned in pDT), grouped by party, payment form, due
    /// date or category, with the total of each group and the open and settled totals.
    /// </summary>
    partial class RelatoriosPDF
    {
        /// <summary>
        /// Groups and sorts on the party name in nome_VC, exactly as the Facção report does, and
        /// asks the query to order by "Cliente". Only the title and the group caption tell the two
        /// apart.
        /// </summary>
        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorVendedor(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTextoBusca)
        {
            RelatorioFinanceiro(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao, pAteEmissao, pFiltrarVencimento,
                pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte, pBancos, pBuscaPor, pCodigosPedido,
                pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, "Cliente", pBuscarTituloPor, pTextoBusca,
                "Títulos por Vendedor", "Vendedor", r => r["nome_VC"].ToString(), r => r["nome_VC"].ToString());
        }

        /// <summary>
        /// Same call as the seller report with another title and caption, so it also groups and
        /// sorts on nome_VC.
        /// </summary>
        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorFaccao(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTextoBusca)
        {
            RelatorioFinanceiro(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao, pAteEmissao, pFiltrarVencimento,
                pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte, pBancos, pBuscaPor, pCodigosPedido,
                pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, "Cliente", pBuscarTituloPor, pTextoBusca,
                "Títulos por Facção", "Facção", r => r["nome_VC"].ToString(), r => r["nome_VC"].ToString());
        }

        /// <summary>Grouped by client, or by payment form when pAgruparPor is "FormaPagamento".</summary>
        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorCliente(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pAgruparPor, string pBuscarTituloPor, string pTextoBusca)
        {
            // The group label and its sort key both come from this one column, so groups appear in
            // alphabetical order of the client name or the payment form description. Any other
            // pAgruparPor value falls back to nome_VC but is still passed on as the query's order.
            string campo = pAgruparPor == "FormaPagamento" ? "fop_descricao_VC" : "nome_VC";
            RelatorioFinanceiro(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao, pAteEmissao, pFiltrarVencimento,
                pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte, pBancos, pBuscaPor, pCodigosPedido,
                pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, pAgruparPor, pBuscarTituloPor, pTextoBusca,
                pAgruparPor == "FormaPagamento" ? "Títulos por Forma de Pagamento" : "Títulos por Cliente",
                pAgruparPor == "FormaPagamento" ? "Forma de Pagamento" : "Cliente", r => r[campo].ToString(), r => r[campo].ToString());
        }

        /// <summary>Grouped by due date, in date order.</summary>
        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceira(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTextoBusca)
        {
            // The label is dd/MM/yyyy, but day-first text sorts by day before month and year, so
            // the sort key is yyyyMMdd, whose text order matches date order. Every row needs a due
            // date that DateTime.Parse accepts.
            RelatorioFinanceiro(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao, pAteEmissao, pFiltrarVencimento,
                pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte, pBancos, pBuscaPor, pCodigosPedido,
                pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, "Cliente", pBuscarTituloPor, pTextoBusca,
                "Títulos por Vencimento", "Vencimento", r => DateTime.Parse(r["par_vencimento_DT"].ToString()).ToString("dd/MM/yyyy"),
                r => DateTime.Parse(r["par_vencimento_DT"].ToString()).ToString("yyyyMMdd"));
        }

        /// <summary>Grouped by category (the whole path of its name), pAgruparPor orders the titles of a category.</summary>
        public void RelatorioFinanceiro_AgrupadoPorNatureza(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pAgruparPor, string pBuscarTituloPor, string pTextoBusca)
        {
            // Cache from category code text to display name, created for each report call and
            // captured by the lambda. Each distinct code reaches the database once, however many
            // instalments share it.
            Dictionary<string, string> naturezas = new Dictionary<string, string>();
            Func<DataRow, string> natureza = r =>
            {
                string codigo = r["mof_natureza_IN"].ToString();
                if (!naturezas.ContainsKey(codigo))
                {
                    DataRow dr = null;
                    int numero;
                    // Codes that are not integers, such as the empty text of a null column, skip
                    // the lookup and keep dr null.
                    if (int.TryParse(codigo, out numero))
                        new Natureza().RetornarNaturezaPorCodigo(numero, ref dr);
                    // The name is the parent path, a space and the category's own name, and Trim
                    // drops the space when the path is empty. A null dr gives "Sem Categoria", so
                    // all such rows land in one group.
                    naturezas[codigo] = dr == null ? "Sem Categoria" : (dr["nat_caminhopai_VC"].ToString() + " " + dr["nat_nome_VC"].ToString()).Trim();
                }
                return naturezas[codigo];
            };
            // The same function serves as group label and sort key, so categories are ordered by
            // the text of their full path. pAgruparPor goes to the query as its order.
            RelatorioFinanceiro(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao, pAteEmissao, pFiltrarVencimento,
                pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte, pBancos, pBuscaPor, pCodigosPedido,
                pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, pAgruparPor, pBuscarTituloPor, pTextoBusca,
                "Títulos por Categoria", "Categoria", natureza, natureza);
        }

        /// <summary>
        /// Lists the instalments into pDT (ordered by pOrdenarPor) and shows them in the report
        /// preview in groups (pGrupo) taken in the order of pOrdem.
        /// </summary>
        private void RelatorioFinanceiro(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar,
            int pCodigoParte, bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento,
            DateTime pAteVencimento, bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado,
            bool pFiltrarParte, string pBancos, string pBuscaPor, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pOrdenarPor, string pBuscarTituloPor, string pTextoBusca,
            string pTitulo, string pTituloGrupo, Func<DataRow, string> pGrupo, Func<DataRow, string> pOrdem)
        {
            // Fills the caller's pDT through ref, so after the call the caller holds the same rows
            // the report prints. pOrdenarPor goes to the query as its order.
            new Financeiro().RetornarTodasMovimentacoesFinanceira(ref pDT, pSomenteReceber, pSomentePagar, pCodigoParte, pFiltrarEmissao, pDaEmissao,
                pAteEmissao, pFiltrarVencimento, pDoVencimento, pAteVencimento, pFiltrarBaixa, pDaBaixa, pAteBaixa, pTipo, pAberto, pBaixado, pFiltrarParte,
                pBancos, pBuscaPor, pCodigosPedido, pNumeroDocumento, pExibirInativos, pPedido, pSomenteBoletos, pFormaPagamento, pOrdenarPor, false, false, "",
                0, pBuscarTituloPor, pTextoBusca);
            // Equal flags, whether both true or both false, mean no side is singled out. For
            // example, pSomenteReceber=false with pSomentePagar=false still reads "Receitas e
            // Despesas".
            string texto = pSomenteReceber == pSomentePagar ? "Receitas e Despesas" : (pSomenteReceber ? "Contas a Receber" : "Contas a Pagar");
            // Same rule for the situation: open and settled both set, or neither set, reads
            // "Abertos e Baixados".
            texto += pAberto == pBaixado ? " | Abertos e Baixados" : (pAberto ? " | Em Aberto" : " | Baixados");
            // Only the due-date filter is spelled out in the subtitle; the emission and settlement
            // ranges do not appear there.
            if (pFiltrarVencimento)
                texto += " | Vencimento de " + pDoVencimento.ToString("dd/MM/yyyy") + " a " + pAteVencimento.ToString("dd/MM/yyyy");

            // Every column is text, including Valor, which holds valor.ToString(). Grupo and Ordem
            // carry the outputs of pGrupo and pOrdem and are not among the printed columns.
            DataTable dt = new DataTable();
            foreach (string coluna in new[] { "Grupo", "Ordem", "Titulo", "Parcela", "Pessoa", "Emissao", "Vencimento", "Baixa", "Situacao", "Forma", "Banco", "Valor" })
                dt.Columns.Add(coluna, typeof(string));
            // Running totals: each net value goes to baixado when par_baixado_BT is true and to
            // aberto otherwise. The two together are the sum of every listed instalment.
            double aberto = 0, baixado = 0;
            DateTime dia;
            // Formats a date cell as dd/MM/yyyy, or gives empty text when it can't be parsed, as
            // with DBNull, whose ToString is empty. The variable dia is shared by every call, and
            // each call reads it right after TryParse sets it.
            Func<object, string> data = v => DateTime.TryParse(v.ToString(), out dia) ? dia.ToString("dd/MM/yyyy") : "";
            foreach (DataRow r in pDT.Rows)
            {
                bool estaBaixado = Convert.ToBoolean(r["par_baixado_BT"]);
                double valor = Convert.ToDouble(r["par_valorliquido_DB"]);
                if (estaBaixado) baixado += valor; else aberto += valor;
                // Situação: settled rows read Baixado whatever their delay. Open rows read Vencido
                // when DiasAtraso is above 0, and 0 or negative days read Aberto.
                dt.Rows.Add(pGrupo(r), pOrdem(r), r["Titulo_VC"], r["Parcela_Formatada"], r["nome_VC"],
                    data(r["mof_dataemissao_DT"]), data(r["par_vencimento_DT"]), data(r["par_databaixa_DT"]),
                    estaBaixado ? "Baixado" : (Convert.ToInt32(r["DiasAtraso"]) > 0 ? "Vencido" : "Aberto"), r["fop_descricao_VC"], r["ban_nome_VC"], valor.ToString());
            }

            // Each key must name a column of dt. The list gives the printed columns, in this
            // order.
            List<PDF.ColunaGridRelatorio> colunas = new List<PDF.ColunaGridRelatorio>();
            colunas.Add(new PDF.ColunaGridRelatorio("Titulo", "Título", 16, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Parcela", "Parc.", 6, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Pessoa", "Cliente\\Fornecedor", 30, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Emissao", "Emissão", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Vencimento", "Vencimento", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Baixa", "Baixa", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Situacao", "Situação", 9, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Forma", "Forma Pgto.", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Banco", "Banco", 12, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Valor", "Valor", 12, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda));

            // Groups on Grupo with pTituloGrupo as its caption and sorts on Ordem; Valor is the
            // column given for the group totals. The footer shows the open and settled totals in
            // the current culture's currency format and the instalment count, which equals pDT's
            // row count.
            PDF.RelatorioGridGrupoUmNivel relatorio = new PDF.RelatorioGridGrupoUmNivel(pTitulo, texto, PDF.Relatorio_Pagina.Rel_Pagina_A4_Paisagem, colunas,
                "Grupo", pTituloGrupo, "Ordem", ref dt, "", false, "Valor", 8, "", "", false, null,
                "Total em Aberto: " + aberto.ToString("C"), "Total Baixado: " + baixado.ToString("C"), "Parcelas: " + dt.Rows.Count, "", "", "", "", 0, 0);
            // Show opens the preview without blocking, so this method returns while the preview is
            // still open.
            new VisualizaRelatorio(relatorio).Show();
        }
    }
}

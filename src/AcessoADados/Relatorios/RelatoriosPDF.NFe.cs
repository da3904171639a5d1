/*
 * Builds the listing of issued invoices from the rows the caller passes in pDT. Each row is copied
 * into a string table with a zero-padded sort key and a formatted emission date, and the invoice
 * values are summed along the way. With pAgruparPorUF the A4 landscape preview is grouped by the
 * client's UF and ordered by invoice number inside each group. Otherwise it is a flat grid in
 * pDT's row order, and both layouts show the invoice count and the overall total in the footer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrasaTec.Forms.Principal;

namespace BrasaTec.AcessoADados.Relatorios
{
    partial class RelatoriosPDF
    {
        /// <summary>
        /// The listing of the invoices shown in the NF-e manager (rows of RetornarNotasFiscaisDeSaida),
        /// with pAgruparPorUF grouped by the client's UF with each UF's total.
        /// </summary>
        public void RelatorioNotasFiscaisEmitidas(DataTable pDT, string pSubTitulo, bool pAgruparPorUF)
        {
            DataTable dt = new DataTable();
            foreach (string coluna in new[] { "UF", "Ordem", "NFe", "Serie", "Data", "Cliente", "Documento", "Situacao", "Operacao", "Produtos", "Frete", "Valor" })
                dt.Columns.Add(coluna, typeof(string));
            // Grand total of nfs_valornota_DB across every row, whatever its situation.
            double total = 0;
            foreach (DataRow r in pDT.Rows)
            {
                total += Convert.ToDouble(r["nfs_valornota_DB"]);
                // Ordem is the number padded to nine digits so that text order matches number
                // order. For example, 95 becomes 000000095 and sorts before 1200 (000001200),
                // whereas plain "95" would sort after "1200". A null emission date prints as empty
                // text.
                dt.Rows.Add(r["uf_abreviatura_CH"], Convert.ToInt32(r["nfs_numero_IN"]).ToString("000000000"), r["nfs_numero_IN"], r["nfs_serie_CH"],
                    r["nfs_dataemissao_DT"] == DBNull.Value ? "" : Convert.ToDateTime(r["nfs_dataemissao_DT"]).ToString("dd/MM/yyyy"), r["cli_razao_VC"], r["CNPJ_CPF"],
                    r["nfs_status_VC"], r["Operacao_VC"], r["nfs_valorprodutos_DB"].ToString(), r["nfs_valorfrete_DB"].ToString(), r["nfs_valornota_DB"].ToString());
            }
            List<PDF.ColunaGridRelatorio> colunas = new List<PDF.ColunaGridRelatorio>
            {
                new PDF.ColunaGridRelatorio("NFe", "NFe", 8, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Serie", "Série", 5, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Data", "Emissão", 9, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Cliente", "Cliente", 26, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Documento", "CNPJ\\CPF", 13, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Situacao", "Situação", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Operacao", "Operação", 15, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new PDF.ColunaGridRelatorio("Produtos", "Produtos", 9, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda),
                new PDF.ColunaGridRelatorio("Frete", "Frete", 8, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda),
                new PDF.ColunaGridRelatorio("Valor", "Valor", 9, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda)
            };
            PDF.RelatorioGrid relatorio;
            // Grouped layout: UF serves as both the group field and its caption, Ordem is the sort
            // key, and Valor is the column given for the per-UF totals.
            if (pAgruparPorUF)
                relatorio = new PDF.RelatorioGridGrupoUmNivel("Notas Fiscais Emitidas por UF", pSubTitulo, PDF.Relatorio_Pagina.Rel_Pagina_A4_Paisagem, colunas,
                    "UF", "UF", "Ordem", ref dt, "", false, "Valor", 8, "", "", false, null, "Notas: " + dt.Rows.Count, "Total: " + total.ToString("C"), "", "", "", "", "", 0, 0);
            else
                relatorio = new PDF.RelatorioGridSemLinhas("Notas Fiscais Emitidas", pSubTitulo, PDF.Relatorio_Pagina.Rel_Pagina_A4_Paisagem, colunas, ref dt,
                    "Notas: " + dt.Rows.Count, "Total: " + total.ToString("C"), 8, false, true);
            new VisualizaRelatorio(relatorio).Show();
        }
    }
}

/*
 * Loads the item rows of one counter sale by its code and reads the header fields (client, seller,
 * date and totals) from the first row. It then shows a portrait A4 slip without grid lines, with
 * one line per item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrasaTec.Forms.Principal;

namespace BrasaTec.AcessoADados.Relatorios
{
    partial class RelatoriosPDF
    {
        /// <summary>The slip of a counter quote (or sale) on an A4 page: client, seller, each item with its price and total, and the totals, in the report preview.</summary>
        public void RelatorioDeRomaneiroDeOrcamento_PDV(int pVenda)
        {
            DataTable dt = null;
            new VendaBalcao().RetornaProdutosVendaBalcaoPorCodigo(pVenda, ref dt);
            // Every item row repeats the sale header, so a sale with no item rows shows nothing at
            // all.
            if (dt.Rows.Count == 0) return;
            DataRow venda = dt.Rows[0];
            List<PDF.ColunaGridRelatorio> colunas = new List<PDF.ColunaGridRelatorio>();
            colunas.Add(new PDF.ColunaGridRelatorio("pro_referencia_CH", "Referência", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("pro_descricao_VC", "Produto", 50, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("ive_quantidade_DB", "Qtd.", 8, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("ive_preco_DB", "Preço", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda));
            colunas.Add(new PDF.ColunaGridRelatorio("ive_totalitem_DB", "Total", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda));
            // The text "True" in ved_orcamento_BT marks a quote, so code 15 gives "Orçamento Nº
            // 15", and otherwise "Venda Nº 15".
            string titulo = (venda["ved_orcamento_BT"].ToString() == "True" ? "Orçamento" : "Venda") + " Nº " + pVenda;
            // The footer puts the products total and the discount on one line and the net total on
            // the other, all read from the first row.
            PDF.RelatorioGrid relatorio = new PDF.RelatorioGridSemLinhas(titulo, "Cliente: " + venda["cli_nome_VC"] + "   Vendedor: " + venda["ven_nome_VC"] + "   Data: " +
                Convert.ToDateTime(venda["ved_datainclusao_DT"]).ToString("dd/MM/yyyy"), PDF.Relatorio_Pagina.Rel_Pagina_A4_Retrato, colunas, ref dt,
                "Produtos: " + Convert.ToDouble(venda["TotalProdutos"]).ToString("C") + "   Desconto: " + Convert.ToDouble(venda["ved_valordesconto_DB"]).ToString("C"),
                "Total: " + Convert.ToDouble(venda["ved_valorliquido_DB"]).ToString("C"), 9, false, true);
            new VisualizaRelatorio(relatorio).Show();
        }
    }
}

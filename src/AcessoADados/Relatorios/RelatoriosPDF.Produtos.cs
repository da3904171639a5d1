/*
 * Prints the product list the caller already loaded into pDT, with pFiltro as the subtitle. The
 * rows are grouped by the category text in pro_descricaocategoria_VC and sorted by product
 * description inside each category. The result opens as a landscape A4 preview.
 */
using System.Collections.Generic;
using System.Data;
using BrasaTec.Forms.Principal;

namespace BrasaTec.AcessoADados.Relatorios
{
    partial class RelatoriosPDF
    {
        /// <summary>
        /// The product list of the maintenance screen (Produto.RetornarTodosProdutos_VTEX, in pDT)
        /// by category, with its prices and stock and the stock of each category, in the report preview.
        /// </summary>
        public void RelatorioDeProdutos_ManutencaoProdutos(string pFiltro, DataTable pDT)
        {
            // The keys name columns of pDT itself, so pDT must carry Custo, Preco and TotalEstoque
            // next to the pro_ and mar_ fields.
            List<PDF.ColunaGridRelatorio> colunas = new List<PDF.ColunaGridRelatorio>();
            colunas.Add(new PDF.ColunaGridRelatorio("pro_codigo_IN", "Código", 8, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("pro_referencia_CH", "Referência", 12, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("pro_descricao_VC", "Produto", 40, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("mar_descricao_VC", "Marca", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new PDF.ColunaGridRelatorio("Custo", "Custo", 11, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda));
            colunas.Add(new PDF.ColunaGridRelatorio("Preco", "Venda", 11, PDF.Relatorio_Tipo_Coluna.TipoColuna_Moeda));
            colunas.Add(new PDF.ColunaGridRelatorio("TotalEstoque", "Estoque", 9, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));

            // pDT is handed to the report as it stands, with no staging table. TotalEstoque is the
            // column given for the per-category totals, and the footer counts every product row.
            PDF.RelatorioGridGrupoUmNivel relatorio = new PDF.RelatorioGridGrupoUmNivel("Relação de Produtos", pFiltro, PDF.Relatorio_Pagina.Rel_Pagina_A4_Paisagem,
                colunas, "pro_descricaocategoria_VC", "Categoria", "pro_descricao_VC", ref pDT, "", false, "TotalEstoque", 8, "", "", false, null,
                "Produtos: " + pDT.Rows.Count, "", "", "", "", "", "", 0, 0);
            new VisualizaRelatorio(relatorio).Show();
        }
    }
}

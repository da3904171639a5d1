/*
 * Flattens the stock movement rows into a string table and sums entries and exits while copying.
 * It then hands the table to the grouped grid report and shows it in a preview. Only the listed
 * columns are printed as grid columns; Item and Descricao go to the report as separate arguments
 * next to the group title.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrasaTec.Forms.Principal;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// The stock movements listed by the stock browser (pDT, Estoque.RetornarTodasMovimentacoes...)
        /// by item in the order of the movements, each with its entries, exits and balance, with the filters shown, and the totals;
        /// in the report preview.
        /// </summary>
        public void RelatorioControleEstoque(DataTable pDT, string pArmazem, string pDataInicial, string pDataFinal)
        {
            DataTable dt = new DataTable();
            // Every column is string-typed, so numbers and dates reach the report already as text,
            // and the movement date is formatted before it is added.
            foreach (string coluna in new[] { "Item", "Descricao", "Data", "Armazem", "Cor", "Tamanho", "Entrada", "Saida", "Saldo", "Registro", "Observacao", "Usuario" })
                dt.Columns.Add(coluna, typeof(string));
            double entradas = 0, saidas = 0;
            foreach (DataRow r in pDT.Rows)
            {
                entradas += Convert.ToDouble(r["mov_entrada_NM"]);
                saidas += Convert.ToDouble(r["mov_saida_NM"]);
                // Values are added by position, so their order must match the column names added
                // above; rows keep the order pDT has, and nothing here sorts them.
                dt.Rows.Add(r["referencia"], r["descricao"], Convert.ToDateTime(r["mov_datamovimentacao_DT"]).ToString("dd/MM/yyyy HH:mm"), r["arm_descricao_VC"], r["cor_descricao_VC"], r["tam_abreviatura_VC"],
                    r["mov_entrada_NM"], r["mov_saida_NM"], r["mov_saldo_NM"], r["mov_numeroregistro_VC"], r["mov_observacao_VC"], r["mov_usuario_VC"]);
            }

            // Entrada, Saida and Saldo are declared as text columns, matching the string table
            // built above.
            List<ColunaGridRelatorio> colunas = new List<ColunaGridRelatorio>();
            colunas.Add(new ColunaGridRelatorio("Data", "Data", 12, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Armazem", "Armazém", 11, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Cor", "Cor", 10, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Tamanho", "Tam.", 6, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Entrada", "Entrada", 7, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Saida", "Saída", 7, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Saldo", "Saldo", 7, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Registro", "Nº Registro", 10, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Observacao", "Observação", 20, Relatorio_Tipo_Coluna.TipoColuna_Texto));
            colunas.Add(new ColunaGridRelatorio("Usuario", "Usuário", 10, Relatorio_Tipo_Coluna.TipoColuna_Texto));

            RelatorioGridGrupoUmNivel relatorio = new RelatorioGridGrupoUmNivel("Controle de Estoque",
                "Armazém: " + (pArmazem == "" ? "Todos" : pArmazem) + " | Período: " + pDataInicial + " a " + pDataFinal, Relatorio_Pagina.Rel_Pagina_A4_Paisagem,
                colunas, "Item", "Item", "", ref dt, "Descricao", false, "", 8, "", "", false, null,
                "Entradas: " + entradas, "Saídas: " + saidas, "Total: " + (entradas - saidas), "", "", "", "", 0, 0);
            new VisualizaRelatorio(relatorio).Show();
        }
    }
}

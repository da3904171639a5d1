/*
 * Looks up raw materials by code or by reference, and lists them by description. Also lists the
 * colours and sizes each material has in materiaprimacortamanho. The colour/size rows are returned
 * under product SKU column names, so stock screens built for products can show raw materials too.
 * The two DISTINCT lists supply the colour and size choices separately.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Raw materials, with their colours and sizes (materiaprimacortamanho), whose stock moves as the products' does.</summary>
    class MatPrima : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "materiaprima";
            _CampoPK = "mat_codigo_IN";
        }

        public void RetornaromateriaprimaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Reset before the query, so the caller ends up with this query's result, never the
            // row it passed in.
            pDR = null;
            CN.ExecutarQuery("SELECT mat_codigo_IN, mat_referencia_CH, mat_descricao_VC FROM materiaprima WHERE mat_codigo_IN = @codigo", ref pDR,
                new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornaromateriaprimaPorReferencia(string pReferencia, ref DataRow pDR)
        {
            pDR = null;
            // LIMIT 1 with no ORDER BY takes whichever matching row the server returns first when
            // several rows share a reference.
            CN.ExecutarQuery("SELECT mat_codigo_IN, mat_referencia_CH, mat_descricao_VC FROM materiaprima WHERE mat_referencia_CH = @referencia LIMIT 1", ref pDR,
                new MySqlParameter("@referencia", pReferencia));
        }

        public void RetornarTodasMateriasPrimas(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT mat_codigo_IN, mat_referencia_CH, mat_descricao_VC FROM materiaprima ORDER BY mat_descricao_VC", ref pDT);
        }

        /// <summary>The raw material's colours and sizes, under the column names of the product SKUs that Ajuste_Estoque lists.</summary>
        public void RetornarSkusPorMateriaPrima(int pMateriaPrima, ref DataTable pDT)
        {
            // Each colour/size row poses as a SKU: its own code becomes pct_codigo_IN and the SKU
            // description is blank, so code that reads product SKU columns works unchanged. The
            // inner joins leave out rows whose colour or size is not found in cor or tamanho.
            CN.ExecutarQuery("SELECT mct_codigo_IN AS pct_codigo_IN, '' AS pct_descricaosku_VC, cor_descricao_VC, tam_descricao_VC FROM materiaprimacortamanho " +
                "INNER JOIN cor ON cor_codigo_IN = mct_cor_IN INNER JOIN tamanho ON tam_codigo_IN = mct_tamanho_IN WHERE mct_materiaprima_IN = @materia ORDER BY mct_codigo_IN",
                ref pDT, new MySqlParameter("@materia", pMateriaPrima));
        }

        public void RetornarCoresPorMateriaPrima(int pMateriaPrima, ref DataTable pDT)
        {
            // DISTINCT collapses the combinations. A material in red S, red M and blue S yields
            // two colours here and two sizes in the next method.
            CN.ExecutarQuery("SELECT DISTINCT cor_codigo_IN, cor_descricao_VC FROM materiaprimacortamanho INNER JOIN cor ON cor_codigo_IN = mct_cor_IN " +
                "WHERE mct_materiaprima_IN = @materia ORDER BY cor_codigo_IN", ref pDT, new MySqlParameter("@materia", pMateriaPrima));
        }

        public void RetornarTamanhosPorMateriaPrima(int pMateriaPrima, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_abreviatura_VC FROM materiaprimacortamanho INNER JOIN tamanho ON tam_codigo_IN = mct_tamanho_IN " +
                "WHERE mct_materiaprima_IN = @materia ORDER BY tam_codigo_IN", ref pDT, new MySqlParameter("@materia", pMateriaPrima));
        }
    }
}

/*
 * Resolves raw-material colour/size rows. It finds the row code for a material, colour and size;
 * fetches a material by code or by reference; and fills the distinct colours and sizes of a
 * material in one call.
 */
using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The raw materials' colour/size rows.</summary>
    class MateriaPrimaCorTamanho : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "materiaprimacortamanho";
            _CampoPK = "mct_codigo_IN";
        }

        public int RetornaCodigoMateriaPrimaCorTamanho(int pMateriaPrima, int pCor, int pTamanho)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT mct_codigo_IN FROM materiaprimacortamanho WHERE mct_materiaprima_IN = @materia AND mct_cor_IN = @cor AND mct_tamanho_IN = @tamanho LIMIT 1",
                ref dr, P("@materia", pMateriaPrima), P("@cor", pCor), P("@tamanho", pTamanho));
            // 0 means the combination of material, colour and size has no row.
            return dr == null ? 0 : Convert.ToInt32(dr["mct_codigo_IN"]);
        }

        /// <summary>The raw material by code, else by reference.</summary>
        public void RetornarMateriaPrima(int pCodigo, string pReferencia, ref DataRow pDR)
        {
            // The IF picks the filter on each call. A positive pCodigo matches by code and ignores
            // pReferencia. 0 or a negative code searches by reference, so (0, "X1") looks up
            // reference X1.
            CN.ExecutarQuery("SELECT mat_codigo_IN, mat_referencia_CH, mat_descricao_VC FROM materiaprima WHERE IF(@codigo > 0, mat_codigo_IN = @codigo, mat_referencia_CH = @referencia) LIMIT 1",
                ref pDR, P("@codigo", pCodigo), P("@referencia", pReferencia));
        }

        public void RetornarCoresTamanhos(int pMateriaPrima, ref DataTable pCores, ref DataTable pTamanhos)
        {
            // Unlike the lists in MatPrima, these give the colour abbreviation and have no ORDER
            // BY, so row order is left to the server.
            CN.ExecutarQuery("SELECT DISTINCT cor_codigo_IN, cor_abreviatura_VC FROM materiaprimacortamanho INNER JOIN cor ON cor_codigo_IN = mct_cor_IN WHERE mct_materiaprima_IN = @materia",
                ref pCores, P("@materia", pMateriaPrima));
            CN.ExecutarQuery("SELECT DISTINCT tam_codigo_IN, tam_abreviatura_VC FROM materiaprimacortamanho INNER JOIN tamanho ON tam_codigo_IN = mct_tamanho_IN WHERE mct_materiaprima_IN = @materia",
                ref pTamanhos, P("@materia", pMateriaPrima));
        }
    }
}

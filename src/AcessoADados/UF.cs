/*
 * Looks up states (UF): the code for an abbreviation, and the full list sorted by abbreviation.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class UF : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "uf";
            _CampoPK = "uf_codigo_IN";
        }

        /// <summary>The code of the UF with this abbreviation (e.g. "SP"); 0 when none.</summary>
        public int RetornaCodigoUFPorReferencia(string pAbreviatura)
        {
            DataRow dr = null;
            // A null abbreviation is sent as "", and when no row is found the method gives 0
            // rather than an error.
            CN.ExecutarQuery("SELECT uf_codigo_IN FROM uf WHERE uf_abreviatura_CH = @uf", ref dr, new MySqlParameter("@uf", pAbreviatura ?? ""));
            return dr == null ? 0 : int.Parse(dr["uf_codigo_IN"].ToString());
        }

        public void RetornarTodosUF(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT * FROM uf ORDER BY uf_abreviatura_CH", ref pDT);
        }
    }
}

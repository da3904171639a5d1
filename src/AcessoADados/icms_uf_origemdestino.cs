/*
 * Lists, for one origin UF, each configured destination UF with its ICMS rate and its code in the
 * uf table.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class icms_uf_origemdestino : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "icms_uf_origemdestino";
            _CampoPK = "iod_codigo_IN";
        }

        /// <summary>The destination UFs configured for an origin UF, with their ICMS rate.</summary>
        public void RetornaUFsPorUFOrigem(string pUFOrigem, ref DataTable pDT)
        {
            // The INNER JOIN on the abbreviation leaves out any configured destination that has no
            // matching uf row.
            CN.ExecutarQuery("SELECT iod_icms_DB, uf_codigo_IN, uf_abreviatura_CH FROM icms_uf_origemdestino " +
                             "INNER JOIN uf ON uf_abreviatura_CH = iod_ufdestino_CH WHERE iod_uforigem_CH = @origem ORDER BY uf_abreviatura_CH",
                ref pDT, new MySqlParameter("@origem", pUFOrigem));
        }
    }
}

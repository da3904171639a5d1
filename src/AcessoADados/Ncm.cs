/*
 * Maintains NCM codes with their IPI rate, and two sets of detail per NCM: ICMS and ST rates per
 * state in ncm_mva_icms, and CEST codes with their MVA in ncm_cest. Each set can only be cleared
 * for the whole NCM or added to one row at a time. Changing it therefore means calling
 * ExcluirConfiguracaoNCM or ExcluirCESTPorNCM, then one Incluir call per row.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Ncm : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "ncm";
            _CampoPK = "ncm_codigo_IN";
        }

        public void RetornarTodosNCM(ref DataTable pDT)
        {
            // Sorted by the NCM code text.
            CN.ExecutarQuery("SELECT * FROM ncm ORDER BY ncm_NCM_VC", ref pDT);
        }

        public void RetornaNCMPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM ncm WHERE ncm_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Saves a new, active NCM; pCodigo receives its code.</summary>
        public void IncluirNCM(string pNCM, string pDescricao, double pIPI, ref int pCodigo)
        {
            // A new NCM is always saved as active (1); only AlterarNCM can turn it off.
            CN.ExecutarQuery("INSERT INTO ncm (ncm_NCM_VC, ncm_descricao_VC, ncm_ativo_BT, ncm_IPI_DB) VALUES (@ncm, @descricao, 1, @ipi)",
                new MySqlParameter("@ncm", pNCM), new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@ipi", pIPI));
            DataRow dr = null;
            // MySQL keeps LAST_INSERT_ID per connection. This picks up the NCM just inserted as
            // long as both statements share a connection.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            pCodigo = int.Parse(dr["codigo"].ToString());
        }

        public void AlterarNCM(string pNCM, string pDescricao, bool pAtivo, double pIPI, int pCodigo)
        {
            CN.ExecutarQuery("UPDATE ncm SET ncm_NCM_VC = @ncm, ncm_descricao_VC = @descricao, ncm_ativo_BT = @ativo, ncm_IPI_DB = @ipi " +
                             "WHERE ncm_codigo_IN = @codigo",
                new MySqlParameter("@ncm", pNCM), new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@ativo", pAtivo ? 1 : 0),
                new MySqlParameter("@ipi", pIPI), new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>The ICMS rates per UF of the NCM, with the UF's code and abbreviation.</summary>
        public void RetornaConfiguracaoNCMPorNCM(int pCodigo, ref DataTable pDT)
        {
            // ncm_mva_icms.* brings every rate column. The inner join leaves out rates whose UF
            // row is not found. Ordering by abbreviation lists the states alphabetically.
            CN.ExecutarQuery("SELECT ncm_mva_icms.*, uf_codigo_IN, uf_abreviatura_CH FROM ncm_mva_icms " +
                             "INNER JOIN uf ON uf_codigo_IN = enc_uf_IN WHERE enc_ncm_IN = @codigo ORDER BY uf_abreviatura_CH",
                ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        public void ExcluirConfiguracaoNCM(int pCodigo)
        {
            // Removes the rates of every state for this NCM at once.
            CN.ExecutarQuery("DELETE FROM ncm_mva_icms WHERE enc_ncm_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }

        public void IncluirConfiguracaoNCM(int pCodigo, int pUF, double pICMS1, double pICMS2, double pImportado1, double pImportado2,
            double pSTInterno, double pSTInterestadual, double pFCP, bool pCalculaST)
        {
            // Adds one state's rates for the NCM. The ST flag is stored as 1 or 0.
            CN.ExecutarQuery("INSERT INTO ncm_mva_icms (enc_ncm_IN, enc_uf_IN, enc_icms1_DB, enc_icms2_DB, enc_icms_Importado1_DB, " +
                             "enc_icms_Importado2_DB, enc_ST_icms_Interno_DB, enc_ST_icms_Interestadual_DB, enc_FCP_DB, enc_calcula_ST) " +
                             "VALUES (@ncm, @uf, @icms1, @icms2, @imp1, @imp2, @stinterno, @stinter, @fcp, @st)",
                new MySqlParameter("@ncm", pCodigo), new MySqlParameter("@uf", pUF), new MySqlParameter("@icms1", pICMS1),
                new MySqlParameter("@icms2", pICMS2), new MySqlParameter("@imp1", pImportado1), new MySqlParameter("@imp2", pImportado2),
                new MySqlParameter("@stinterno", pSTInterno), new MySqlParameter("@stinter", pSTInterestadual),
                new MySqlParameter("@fcp", pFCP), new MySqlParameter("@st", pCalculaST ? 1 : 0));
        }

        public void RetornaCESTPorNCM(int pCodigo, ref DataTable pDT)
        {
            // The CEST rows come ordered by their own code.
            CN.ExecutarQuery("SELECT * FROM ncm_cest WHERE ces_ncm_IN = @codigo ORDER BY ces_codigo_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        public void ExcluirCESTPorNCM(int pCodigo)
        {
            // Removes every CEST row of this NCM.
            CN.ExecutarQuery("DELETE FROM ncm_cest WHERE ces_ncm_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }

        public void IncluirCESTPorNCM(int pCodigo, string pCEST, double pMVA)
        {
            // Adds one CEST code with its MVA to the NCM.
            CN.ExecutarQuery("INSERT INTO ncm_cest (ces_ncm_IN, ces_cest_VC, ces_mva_DB) VALUES (@ncm, @cest, @mva)",
                new MySqlParameter("@ncm", pCodigo), new MySqlParameter("@cest", pCEST), new MySqlParameter("@mva", pMVA));
        }
    }
}

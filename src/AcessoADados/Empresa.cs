/*
 * Reads company rows: the plain row, its CNPJ, its UF as an abbreviation or a code, and one issuer
 * query that also brings UF, city and country codes. The methods returning a string or an int give
 * "" or 0 for a missing company instead of a row. Several public methods are thin aliases of one
 * another: UFEmpresa calls RetornaUFSigraEmpresa, and RetornaDadosDaEmpresa calls
 * RetornaDadosEmpresaPorCodigo, which shares its SQL with RetornaDadosEmpresaPorEmpresa.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Empresa : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "empresa";
            _CampoPK = "emp_codigo_IN";
        }

        /// <summary>
        /// Returns null when no company has this code; RetornaCNPJ and RetornaUFEmpresa depend on
        /// that.
        /// </summary>
        public DataRow RetornarEmpresaPorCodigo(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT * FROM empresa WHERE emp_codigo_IN = @codigo", ref dr, new MySqlParameter("@codigo", pCodigo));
            return dr;
        }

        public string RetornaCNPJ(int pCodigo)
        {
            DataRow dr = RetornarEmpresaPorCodigo(pCodigo);
            return dr == null ? "" : dr["emp_cnpj_VC"].ToString();
        }

        /// <summary>The abbreviation of the company's UF (e.g. "SP"), or "" when it has none.</summary>
        public string RetornaUFSigraEmpresa(int pCodigo)
        {
            DataRow dr = null;
            // The INNER JOIN makes a company with no matching UF row give "", the same as a
            // missing company.
            CN.ExecutarQuery("SELECT uf_abreviatura_CH FROM empresa INNER JOIN uf ON uf_codigo_IN = emp_uf_IN WHERE emp_codigo_IN = @codigo",
                ref dr, new MySqlParameter("@codigo", pCodigo));
            return dr == null ? "" : dr["uf_abreviatura_CH"].ToString();
        }

        // Reports

        /// <summary>The company's row with its UF abbreviation; null when there is none.</summary>
        public void RetornaEmpresaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            // The LEFT JOIN keeps the company row even without a UF, with "" as the abbreviation.
            CN.ExecutarQuery("SELECT empresa.*, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH FROM empresa LEFT JOIN uf ON uf_codigo_IN = emp_uf_IN WHERE emp_codigo_IN = @codigo",
                ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        // NF-e

        private const string _DadosNFe = "SELECT empresa.*, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(uf_codigoIBGE_VC, '') AS uf_codigoIBGE_VC, " +
            "IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH, IFNULL(cid_nome_VC, emp_nomemunicipio_VC) AS cid_nome_VC, IFNULL(pai_codigoIBGE_CH, '1058') AS pai_codigoIBGE_CH " +
            "FROM empresa LEFT JOIN uf ON uf_codigo_IN = emp_uf_IN LEFT JOIN cidade ON cid_codigo_IN = emp_cidade_IN LEFT JOIN pais ON pai_codigo_IN = cid_pais_IN " +
            "WHERE emp_codigo_IN = @codigo";

        /// <summary>The company as the invoices' issuer: its UF, city and country IBGE codes.</summary>
        public void RetornaDadosEmpresaPorEmpresa(ref DataRow pDR, int pCodigo)
        {
            CN.ExecutarQuery(_DadosNFe, ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornaDadosEmpresaPorCodigo(ref DataTable pDT, int pCodigo)
        {
            CN.ExecutarQuery(_DadosNFe, ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        public string UFEmpresa(int pCodigo)
        {
            return RetornaUFSigraEmpresa(pCodigo);
        }

        /// <summary>Every company by its CNPJ, for the issuer combo.</summary>
        public void RetornarEmpresas(ref DataTable pDT)
        {
            // The column keeps the name emp_cnpj_VC but holds "CNPJ - trade name". In MySQL,
            // CONCAT gives NULL when the trade name is NULL.
            CN.ExecutarQuery("SELECT emp_codigo_IN, CONCAT(emp_cnpj_VC, ' - ', emp_nomefantasia_VC) AS emp_cnpj_VC FROM empresa ORDER BY emp_codigo_IN", ref pDT);
        }

        // Orders

        public int RetornaUFEmpresa(int pCodigo)
        {
            DataRow dr = RetornarEmpresaPorCodigo(pCodigo);
            // DBNull.ToString() is "", so a null emp_uf_IN gives 0, the same as a missing company,
            // instead of reaching int.Parse.
            return dr == null || dr["emp_uf_IN"].ToString() == "" ? 0 : int.Parse(dr["emp_uf_IN"].ToString());
        }

        // E-commerce

        /// <summary>The company's row, with the store's base URL and credentials.</summary>
        public void RetornaDadosDaEmpresa(int pCodigo, ref DataTable pDT)
        {
            RetornaDadosEmpresaPorCodigo(ref pDT, pCodigo);
        }
    }
}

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
            CN.ExecutarQuery("SELECT uf_abreviatura_CH FROM empresa INNER JOIN uf ON uf_codigo_IN = emp_uf_IN WHERE emp_codigo_IN = @codigo",
                ref dr, new MySqlParameter("@codigo", pCodigo));
            return dr == null ? "" : dr["uf_abreviatura_CH"].ToString();
        }

        // Issue 8 (reports)

        /// <summary>The company's row with its UF abbreviation; null when there is none.</summary>
        public void RetornaEmpresaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT empresa.*, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH FROM empresa LEFT JOIN uf ON uf_codigo_IN = emp_uf_IN WHERE emp_codigo_IN = @codigo",
                ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        // Issue 11 (orders)

        public int RetornaUFEmpresa(int pCodigo)
        {
            DataRow dr = RetornarEmpresaPorCodigo(pCodigo);
            return dr == null || dr["emp_uf_IN"].ToString() == "" ? 0 : int.Parse(dr["emp_uf_IN"].ToString());
        }

        /// <summary>The company with its city's IBGE code (cid_codigoIBGE_CH) and the invoice service settings.</summary>
        public void RetornaDadosEmpresaPorCodigo(ref DataTable pDT, int pCodigo)
        {
            CN.ExecutarQuery("SELECT empresa.*, IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH FROM empresa LEFT JOIN cidade ON cid_nome_VC = emp_nomemunicipio_VC " +
                "AND cid_uf_IN = emp_uf_IN WHERE emp_codigo_IN = @codigo", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }
    }
}

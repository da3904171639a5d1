using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Natureza : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "natureza";
            _CampoPK = "nat_codigo_IN";
        }

        public void RetornarNaturezaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT * FROM natureza WHERE nat_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }
    }
}

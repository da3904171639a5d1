using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The invoice operations (operacaoes): nature, entry or exit, CFOP inside and outside the state, CSOSN, purpose.</summary>
    class OperacaoES : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "operacaoes";
            _CampoPK = "ope_codigo_IN";
        }

        public void RetornarOperacaoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM operacaoes WHERE ope_codigo_IN = @codigo", ref pDR, P("@codigo", pCodigo));
        }

        public void RetornarTodasOperacoes(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT ope_codigo_IN, ope_descricao_VC FROM operacaoes ORDER BY ope_codigo_IN", ref pDT);
        }

        /// <summary>The first entry operation (returns and reversals), 0 when there is none.</summary>
        public int RetornarOperacaoDeEntrada()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT ope_codigo_IN FROM operacaoes WHERE ope_entrada_BT = 1 ORDER BY ope_codigo_IN LIMIT 1", ref dr);
            return dr == null ? 0 : System.Convert.ToInt32(dr["ope_codigo_IN"]);
        }
    }
}

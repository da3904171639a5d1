using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The entry/exit operations: their CFOPs inside and outside the state, with and without ST, and what they generate.</summary>
    class ConfiguracaoES : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "configuracaoes";
            _CampoPK = "oes_codigo_IN";
        }

        public void RetornarOperacaoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT * FROM configuracaoes WHERE oes_codigo_IN = @codigo", ref pDR, P("@codigo", pCodigo));
        }

        public void RetornarOperacoes(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT oes_codigo_IN, oes_descricao_VC FROM configuracaoes ORDER BY oes_descricao_VC", ref pDT);
        }

        // NF-e

        /// <summary>The first entry operation (returns and reversals), 0 when there is none.</summary>
        public int RetornarOperacaoDeEntrada()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT oes_codigo_IN FROM configuracaoes WHERE oes_tipo_CH = 'E' ORDER BY oes_codigo_IN LIMIT 1", ref dr);
            return dr == null ? 0 : System.Convert.ToInt32(dr["oes_codigo_IN"]);
        }
    }
}

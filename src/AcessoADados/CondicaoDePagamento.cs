using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Payment conditions: con_dias_VC holds the day offsets of the instalments separated by ';'
    /// ("30;60;90"), con_parcelas_IN their number.
    /// </summary>
    class CondicaoDePagamento : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "condicaopagamento";
            _CampoPK = "con_codigo_IN";
        }

        public void RetornarocondicaodepagamentoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM condicaopagamento WHERE con_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarTodasCondicoes(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT con_codigo_IN, con_descricao_VC FROM condicaopagamento ORDER BY con_descricao_VC", ref pDT);
        }

        /// <summary>A condition of the offsets given; the number of instalments is the number of offsets.</summary>
        public void Incluir(string pDescricao, string pDias)
        {
            CN.ExecutarQuery("INSERT INTO condicaopagamento (con_descricao_VC, con_dias_VC, con_parcelas_IN) VALUES (@descricao, @dias, @parcelas)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@dias", pDias),
                new MySqlParameter("@parcelas", pDias.Split(';').Length));
        }
    }
}

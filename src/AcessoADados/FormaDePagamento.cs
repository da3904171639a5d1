using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Payment forms (formapagamento): money, card, cheque, bank slip...</summary>
    class FormaDePagamento : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "formapagamento";
            _CampoPK = "fop_codigo_IN";
        }

        public void RetornarTodasFormas(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT fop_codigo_IN, fop_descricao_VC FROM formapagamento ORDER BY fop_descricao_VC", ref pDT);
        }

        public void Incluir(string pDescricao)
        {
            CN.ExecutarQuery("INSERT INTO formapagamento (fop_descricao_VC) VALUES (@descricao)", new MySqlParameter("@descricao", pDescricao));
        }
    

        /// <summary>The code of the payment form of this description, recorded first when there is none.</summary>
        public int RetornaOuIncluiFormaPagamentoPorDescricao(string pDescricao)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT fop_codigo_IN FROM formapagamento WHERE fop_descricao_VC = @descricao ORDER BY fop_codigo_IN", ref dr, new MySqlParameter("@descricao", pDescricao));
            if (dr == null)
            {
                Incluir(pDescricao);
                CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS fop_codigo_IN", ref dr);
            }
            return System.Convert.ToInt32(dr["fop_codigo_IN"]);
        }
    }
}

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
    }
}

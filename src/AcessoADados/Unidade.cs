/*
 * Lists units sorted by reference and adds new ones, returning the code MySQL generated for the
 * new unit.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Units of purchase and sale.</summary>
    class Unidade : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "unidade";
            _CampoPK = "uni_codigo_IN";
        }

        public void RetornarTodasUnidades(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT uni_codigo_IN, uni_referencia_CH, uni_descricao_VC FROM unidade ORDER BY uni_referencia_CH", ref pDT);
        }

        public int Incluir(string pReferencia, string pDescricao)
        {
            CN.ExecutarQuery("INSERT INTO unidade (uni_referencia_CH, uni_descricao_VC) VALUES (@referencia, @descricao)",
                new MySqlParameter("@referencia", pReferencia), new MySqlParameter("@descricao", pDescricao));
            DataRow dr = null;
            // MySQL keeps LAST_INSERT_ID per connection, so this read must follow the INSERT with
            // no other insert on that connection in between, or it returns another row's code.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return int.Parse(dr["codigo"].ToString());
        }
    }
}

using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The company's banks and tills (banco), where titles are paid in and out.</summary>
    class Banco : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "banco";
            _CampoPK = "ban_codigo_IN";
        }

        /// <summary>The banks of the company, with the text "01 - NAME" the multi-check filter splits.</summary>
        public void RetornarBancosParaCombo(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT ban_codigo_IN, ban_nome_VC, CONCAT(LPAD(ban_codigo_IN, 2, '0'), ' - ', ban_nome_VC) AS ban_codigonome_VC " +
                "FROM banco WHERE ban_empresa_IN = @empresa ORDER BY ban_codigo_IN", ref pDT,
                new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
        }

        public void Incluir(string pNome)
        {
            CN.ExecutarQuery("INSERT INTO banco (ban_nome_VC, ban_empresa_IN) VALUES (@nome, @empresa)",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
        }
    }
}

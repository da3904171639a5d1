/*
 * Reads and writes brands, each a description plus an active flag, and returns the generated code
 * when a brand is created.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Marca : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "marca";
            _CampoPK = "mar_codigo_IN";
        }

        /// <summary>Every brand; the code comes as mar_id_VC, the name Browser_Marca reads.</summary>
        public void RetornarTodasMarcas(ref DataTable pDT)
        {
            // The code is aliased to mar_id_VC, so the list exposes it under that name and not as
            // mar_codigo_IN.
            CN.ExecutarQuery("SELECT mar_codigo_IN AS mar_id_VC, mar_descricao_VC, mar_ativa_BT FROM marca ORDER BY mar_descricao_VC", ref pDT);
        }

        public void RetornarMarcaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM marca WHERE mar_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Saves a new brand and returns its code.</summary>
        public int Incluir(string pDescricao, bool pAtiva)
        {
            CN.ExecutarQuery("INSERT INTO marca (mar_descricao_VC, mar_ativa_BT) VALUES (@descricao, @ativa)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@ativa", pAtiva ? 1 : 0));
            DataRow dr = null;
            // MySQL keeps LAST_INSERT_ID per connection. This read returns the brand inserted just
            // above as long as both statements run on the same connection.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            // The id comes back as a number and is read through its text form.
            return int.Parse(dr["codigo"].ToString());
        }

        public void Alterar(int pCodigo, string pDescricao, bool pAtiva)
        {
            CN.ExecutarQuery("UPDATE marca SET mar_descricao_VC = @descricao, mar_ativa_BT = @ativa WHERE mar_codigo_IN = @codigo",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@ativa", pAtiva ? 1 : 0), new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            CN.ExecutarQuery("DELETE FROM marca WHERE mar_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }
    }
}

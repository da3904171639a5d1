/*
 * Looks up and writes cities, matched by name, UF or IBGE code. The lookups hand back the city
 * code, either through a ref argument set only on a match or as 0 when nothing matches. Incluir
 * reports the new code by reading the highest code after the insert. AlterarPorNomeCidade matches
 * by name alone, so it changes every city of that name in any UF.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Cidade : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "cidade";
            _CampoPK = "cid_codigo_IN";
        }

        /// <summary>Whether a city holds this IBGE code; its code goes to pCodigo.</summary>
        public bool VerificaSeIBGEExiste(string pIBGE, ref int pCodigo)
        {
            DataRow dr = null;
            // With LIMIT 1, when several cities share the IBGE code, the first row the server
            // returns is the one used.
            CN.ExecutarQuery("SELECT cid_codigo_IN FROM cidade WHERE cid_codigoIBGE_CH = @ibge LIMIT 1", ref dr, new MySqlParameter("@ibge", pIBGE));
            if (dr == null) return false;
            // pCodigo is written only on a match; when the method returns false, the caller's
            // value is left as it was.
            pCodigo = int.Parse(dr["cid_codigo_IN"].ToString());
            return true;
        }

        public void Incluir(string pNome, string pIBGE, int pUF, int pPais, string pDescricao, ref int pCodigo)
        {
            CN.ExecutarQuery("INSERT INTO cidade (cid_nome_VC, cid_codigoIBGE_CH, cid_uf_IN, cid_pais_IN, cid_descricao_VC) VALUES (@nome, @ibge, @uf, @pais, @descricao)",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@ibge", pIBGE), new MySqlParameter("@uf", pUF),
                new MySqlParameter("@pais", pPais), new MySqlParameter("@descricao", pDescricao));
            DataRow dr = null;
            // The new code is taken as the highest cid_codigo_IN right after the insert. That is
            // the inserted row only while no other insert into cidade lands in between.
            CN.ExecutarQuery("SELECT MAX(cid_codigo_IN) AS codigo FROM cidade", ref dr);
            pCodigo = int.Parse(dr["codigo"].ToString());
        }

        /// <summary>Sets the IBGE code, UF and country of the cities of this name.</summary>
        public void AlterarPorNomeCidade(string pNome, string pIBGE, int pUF, int pPais)
        {
            CN.ExecutarQuery("UPDATE cidade SET cid_codigoIBGE_CH = @ibge, cid_uf_IN = @uf, cid_pais_IN = @pais WHERE cid_nome_VC = @nome",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@ibge", pIBGE), new MySqlParameter("@uf", pUF), new MySqlParameter("@pais", pPais));
        }

        /// <summary>The code of the city of this name in the UF (or of this IBGE code); 0 when none.</summary>
        public int RetornaCodigoCidadePorNomeEIBGE(string pNome, int pUF, string pIBGE)
        {
            DataRow dr = null;
            // A city matches by name within the UF, or by IBGE code when one is given; the ''
            // check stops an empty code from matching cities with an empty IBGE, and a null pIBGE
            // is sent as ''. The ORDER BY puts an IBGE match first: for name "Santos", UF 5 and
            // IBGE "123", the city coded "123" wins over another row named Santos in UF 5.
            CN.ExecutarQuery("SELECT cid_codigo_IN FROM cidade WHERE (cid_nome_VC = @nome AND cid_uf_IN = @uf) OR (@ibge <> '' AND cid_codigoIBGE_CH = @ibge) " +
                "ORDER BY cid_codigoIBGE_CH = @ibge DESC LIMIT 1", ref dr,
                new MySqlParameter("@nome", pNome), new MySqlParameter("@uf", pUF), new MySqlParameter("@ibge", pIBGE ?? ""));
            return dr == null ? 0 : int.Parse(dr["cid_codigo_IN"].ToString());
        }

        /// <summary>The cities of a UF, or every city for 0.</summary>
        public void RetornarCidadesPorUF(int pUF, ref DataTable pDT)
        {
            // Passing @uf = 0 switches the filter off, so 0 lists every city sorted by name.
            CN.ExecutarQuery("SELECT cid_codigo_IN, cid_nome_VC FROM cidade WHERE @uf = 0 OR cid_uf_IN = @uf ORDER BY cid_nome_VC", ref pDT,
                new MySqlParameter("@uf", pUF));
        }
    }
}

/*
 * Reads and writes the tamanho table through CN.ExecutarQuery, with every value passed as a
 * MySqlParameter. Lookups fill the caller's pDT or pDR through ref. Inserts give only the
 * description and abbreviation, while updates and deletes pick the row by tam_codigo_IN.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Tamanho : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "tamanho";
            _CampoPK = "tam_codigo_IN";
        }

        public void RetornarTodasOsTamanhos(ref DataTable pDT)
        {
            // Sorted by code rather than by description.
            CN.ExecutarQuery("SELECT * FROM tamanho ORDER BY tam_codigo_IN", ref pDT);
        }

        public void RetornarTamanhoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM tamanho WHERE tam_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void Incluir(string pDescricao, string pAbreviatura)
        {
            CN.ExecutarQuery("INSERT INTO tamanho (tam_descricao_VC, tam_abreviatura_VC) VALUES (@descricao, @abreviatura)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@abreviatura", pAbreviatura));
        }

        public void Alterar(int pCodigo, string pDescricao, string pAbreviatura)
        {
            CN.ExecutarQuery("UPDATE tamanho SET tam_descricao_VC = @descricao, tam_abreviatura_VC = @abreviatura WHERE tam_codigo_IN = @codigo",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@abreviatura", pAbreviatura), new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            CN.ExecutarQuery("DELETE FROM tamanho WHERE tam_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }

        #region Pedido de facção
        public void RetornaCodigoTamanhoPorAbreviatura(string pAbreviatura, ref DataRow pDR)
        {
            // LIMIT 1 yields a single row even if several sizes share the abbreviation. With no
            // ORDER BY, which of them comes back is up to the database.
            CN.ExecutarQuery("SELECT * FROM tamanho WHERE tam_abreviatura_VC = @abreviatura LIMIT 1", ref pDR, new MySqlParameter("@abreviatura", pAbreviatura));
        }

        public void RetornarotamanhoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Runs the same query as RetornarTamanhoPorCodigo.
            RetornarTamanhoPorCodigo(pCodigo, ref pDR);
        }
        #endregion
    }
}

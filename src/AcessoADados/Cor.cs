/*
 * Reads and writes colour rows (code, description, abbreviation) through parameterised queries on
 * the inherited CN object. The faction-order part finds a single colour by its abbreviation or by
 * its description.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Cor : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "cor";
            _CampoPK = "cor_codigo_IN";
        }

        public void RetornarTodasAsCores(ref DataTable pDT)
        {
            // Sorted by code rather than by description.
            CN.ExecutarQuery("SELECT * FROM cor ORDER BY cor_codigo_IN", ref pDT);
        }

        public void RetornaroCorPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM cor WHERE cor_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void Incluir(string pDescricao, string pAbreviatura)
        {
            // Nothing here stops two colours from sharing an abbreviation or a description. When
            // they do, the lookups at the end return a single one of them, picked by LIMIT 1 with
            // no ORDER BY.
            CN.ExecutarQuery("INSERT INTO cor (cor_descricao_VC, cor_abreviatura_VC) VALUES (@descricao, @abreviatura)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@abreviatura", pAbreviatura));
        }

        public void Alterar(int pCodigo, string pDescricao, string pAbreviatura)
        {
            CN.ExecutarQuery("UPDATE cor SET cor_descricao_VC = @descricao, cor_abreviatura_VC = @abreviatura WHERE cor_codigo_IN = @codigo",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@abreviatura", pAbreviatura), new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            // Removes the row itself, unlike Devolucao_Troca.Excluir, which only flags its row.
            CN.ExecutarQuery("DELETE FROM cor WHERE cor_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }

        #region Pedido de facção
        /// <summary>
        /// Despite the name, pDR receives the whole colour row (SELECT *), not just its code.
        /// </summary>
        public void RetornaCodigoCorPorAbreviatura(string pAbreviatura, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM cor WHERE cor_abreviatura_VC = @abreviatura LIMIT 1", ref pDR, new MySqlParameter("@abreviatura", pAbreviatura));
        }

        public void RetornaCodigoCorPorDescricao(string pDescricao, ref DataRow pDR)
        {
            // Matching is on the full description with '=', so a partial text finds nothing.
            CN.ExecutarQuery("SELECT * FROM cor WHERE cor_descricao_VC = @descricao LIMIT 1", ref pDR, new MySqlParameter("@descricao", pDescricao));
        }
        #endregion
    }
}

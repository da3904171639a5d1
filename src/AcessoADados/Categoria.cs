/*
 * Reads and writes product categories kept as a tree by parent code, where 0 marks a category of
 * the first level. The two level queries return the first level and the children separately, each
 * filtered by the shared active/inactive clause, so a caller can build the tree by matching
 * cat_pai_IN to cat_codigo_IN. Incluir returns the new code by asking the same connection for
 * LAST_INSERT_ID right after the insert.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Product categories: a tree whose first level has parent 0.</summary>
    class Categoria : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "categoria";
            _CampoPK = "cat_codigo_IN";
        }

        /// <summary>
        /// With both flags on, every category is returned; with one flag on, only that state; with
        /// both off, nothing, since neither branch of the OR can match. The flags are sent as 1 or
        /// 0 so they compare directly with the bit column.
        /// </summary>
        private const string FiltroAtiva = " AND ((@ativas = 1 AND cat_ativa_BT = 1) OR (@inativas = 1 AND cat_ativa_BT = 0))";

        public void RetornarNivel_1_TodasCategoriasPorCodigo(ref DataTable pDT, bool pAtivas, bool pInativas)
        {
            CN.ExecutarQuery("SELECT cat_codigo_IN, cat_descricao_VC, cat_pai_IN FROM categoria WHERE cat_pai_IN = 0" + FiltroAtiva + " ORDER BY cat_codigo_IN", ref pDT,
                new MySqlParameter("@ativas", pAtivas ? 1 : 0), new MySqlParameter("@inativas", pInativas ? 1 : 0));
        }

        public void RetornarTodasCategoriassNivel_PossuiPai(ref DataTable pDT, bool pAtivas, bool pInativas)
        {
            CN.ExecutarQuery("SELECT cat_codigo_IN, cat_descricao_VC, cat_pai_IN FROM categoria WHERE cat_pai_IN <> 0" + FiltroAtiva + " ORDER BY cat_codigo_IN", ref pDT,
                new MySqlParameter("@ativas", pAtivas ? 1 : 0), new MySqlParameter("@inativas", pInativas ? 1 : 0));
        }

        public void RetornarTodasCategorias(ref DataTable pDT)
        {
            // Unlike the level queries, this one has no active filter and sorts by name instead of
            // by code.
            CN.ExecutarQuery("SELECT cat_codigo_IN, cat_descricao_VC FROM categoria ORDER BY cat_descricao_VC", ref pDT);
        }

        public void RetornarCategoriaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM categoria WHERE cat_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Saves a new category under pPai (0: first level) and returns its code.</summary>
        public int Incluir(string pDescricao, int pPai, bool pAtiva, double pMargem)
        {
            CN.ExecutarQuery("INSERT INTO categoria (cat_descricao_VC, cat_pai_IN, cat_ativa_BT, cat_margemdelucro_DB) VALUES (@descricao, @pai, @ativa, @margem)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@pai", pPai), new MySqlParameter("@ativa", pAtiva ? 1 : 0), new MySqlParameter("@margem", pMargem));
            DataRow dr = null;
            // LAST_INSERT_ID is kept per connection, so it returns the code of the insert just
            // above only while both statements run on the same CN.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return int.Parse(dr["codigo"].ToString());
        }

        public void Alterar(int pCodigo, string pDescricao, int pPai, bool pAtiva, double pMargem)
        {
            // All four fields are overwritten at once, so the caller must pass the current value
            // of any field it is not changing.
            CN.ExecutarQuery("UPDATE categoria SET cat_descricao_VC = @descricao, cat_pai_IN = @pai, cat_ativa_BT = @ativa, cat_margemdelucro_DB = @margem WHERE cat_codigo_IN = @codigo",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@pai", pPai), new MySqlParameter("@ativa", pAtiva ? 1 : 0), new MySqlParameter("@margem", pMargem),
                new MySqlParameter("@codigo", pCodigo));
        }
    }
}

/*
 * Manages financial categories as a tree linked by nat_pai_IN, where 0 marks a root, each category
 * flagged as expense or income. The readers return one category, the roots of a type, or every
 * child of a type. Retorna_Monta_NaturezaPorNatureza climbs from a category to its root to build
 * the levels and the path text. PodeExcluir tells whether Excluir may remove a category.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Natureza : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "natureza";
            _CampoPK = "nat_codigo_IN";
        }

        public void RetornarNaturezaPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM natureza WHERE nat_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>The top-level categories of one type (expense or income).</summary>
        public void RetornarTodasNaturezasNivel_1(ref DataTable pDT, bool pDespesa)
        {
            // nat_pai_IN = 0 selects the roots. The next method takes every category with a
            // parent, at any depth.
            CN.ExecutarQuery("SELECT * FROM natureza WHERE nat_pai_IN = 0 AND nat_despesa_BT = @despesa ORDER BY nat_codigo_IN",
                ref pDT, new MySqlParameter("@despesa", pDespesa ? 1 : 0));
        }

        /// <summary>The categories of one type that hang under a parent.</summary>
        public void RetornarTodasNaturezasNivel_PossuiPai(ref DataTable pDT, bool pDespesa)
        {
            CN.ExecutarQuery("SELECT * FROM natureza WHERE nat_pai_IN > 0 AND nat_despesa_BT = @despesa ORDER BY nat_codigo_IN",
                ref pDT, new MySqlParameter("@despesa", pDespesa ? 1 : 0));
        }

        /// <summary>
        /// Walks from the category up to its root: the rows come back root first (pNivel0 is the
        /// root) and pNatureza holds the path "Root/Child/.../Category/".
        /// </summary>
        public void Retorna_Monta_NaturezaPorNatureza(int pCodigo, ref DataRow pNivel0, ref DataRow pNivel1,
            ref DataRow pNivel2, ref DataRow pNivel3, ref string pNatureza)
        {
            // Holds at most four levels. On a deeper chain the walk stops after the category and
            // its three nearest ancestors, so pNivel0 is then not the real root.
            DataRow[] caminho = new DataRow[4];
            int quantidade = 0;
            pNatureza = "";
            DataRow dr = null;
            // The loop ends at a root (parent 0), after four rows, or when a code has no row.
            // Example: Expenses(1) > Staff(5) > Wages(9). Starting at 9 it reads 9, 5 and 1, and
            // builds "Expenses/Staff/Wages/".
            for (int codigo = pCodigo; codigo > 0 && quantidade < 4; codigo = int.Parse(dr["nat_pai_IN"].ToString()))
            {
                RetornarNaturezaPorCodigo(codigo, ref dr);
                // Breaking here also keeps the loop's update step from reading nat_pai_IN out of a
                // null row.
                if (dr == null) break;
                caminho[quantidade++] = dr;
                // Prepending each name builds the path root first while the walk goes upward.
                pNatureza = dr["nat_nome_VC"] + "/" + pNatureza;
            }
            // The rows were gathered category first. Reversing only the filled part puts the root
            // at index 0 and leaves the unused slots null, so a two-level path gives null pNivel2
            // and pNivel3.
            System.Array.Reverse(caminho, 0, quantidade);
            pNivel0 = caminho[0];
            pNivel1 = caminho[1];
            pNivel2 = caminho[2];
            pNivel3 = caminho[3];
        }

        /// <summary>A category with children cannot be deleted.</summary>
        public bool PodeExcluir(int pCodigo)
        {
            DataRow dr = null;
            // One row from either branch blocks deletion: a child category, or a financial
            // movement that uses this category. In MySQL the LIMIT 1 applies to the whole UNION.
            CN.ExecutarQuery("SELECT nat_codigo_IN FROM natureza WHERE nat_pai_IN = @codigo " +
                             "UNION SELECT mof_codigo_IN FROM movimentacaofinanceira WHERE mof_natureza_IN = @codigo LIMIT 1", ref dr, new MySqlParameter("@codigo", pCodigo));
            // No row back means the category is free to delete.
            return dr == null;
        }

        public void Incluir(string pNome, int pPai, string pCaminhoPai, bool pDespesa, bool pAtiva)
        {
            CN.ExecutarQuery("INSERT INTO natureza (nat_nome_VC, nat_pai_IN, nat_caminhopai_VC, nat_despesa_BT, nat_ativa_BT) " +
                             "VALUES (@nome, @pai, @caminho, @despesa, @ativa)",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@pai", pPai), new MySqlParameter("@caminho", pCaminhoPai),
                new MySqlParameter("@despesa", pDespesa ? 1 : 0), new MySqlParameter("@ativa", pAtiva ? 1 : 0));
        }

        public void Alterar(string pNome, bool pDespesa, int pPai, string pCaminhoPai, int pCodigo, bool pAtiva)
        {
            CN.ExecutarQuery("UPDATE natureza SET nat_nome_VC = @nome, nat_despesa_BT = @despesa, nat_pai_IN = @pai, " +
                             "nat_caminhopai_VC = @caminho, nat_ativa_BT = @ativa WHERE nat_codigo_IN = @codigo",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@despesa", pDespesa ? 1 : 0), new MySqlParameter("@pai", pPai),
                new MySqlParameter("@caminho", pCaminhoPai), new MySqlParameter("@ativa", pAtiva ? 1 : 0), new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            CN.ExecutarQuery("DELETE FROM natureza WHERE nat_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }
    }
}

/*
 * Reads the warehouse table: every warehouse for a list, whether more than one is registered, and
 * a warehouse's store ID for e-commerce.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>Stock warehouses.</summary>
    class Armazem : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "armazem";
            _CampoPK = "arm_codigo_IN";
        }

        public void RetornarTodosArmazens(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT arm_codigo_IN, arm_descricao_VC FROM armazem ORDER BY arm_codigo_IN", ref pDT);
        }

        /// <summary>More than one warehouse is registered.</summary>
        public bool PossuiVariosEstoques()
        {
            DataRow dr = null;
            // COUNT(*) always returns one row, so dr is filled even when the table is empty. Zero
            // or one warehouse gives false, and two or more give true.
            CN.ExecutarQuery("SELECT COUNT(*) AS armazens FROM armazem", ref dr);
            return int.Parse(dr["armazens"].ToString()) > 1;
        }

        // E-commerce

        /// <summary>The warehouse's ID in the store, "" when it has none.</summary>
        public string RetornaIDArmazem(int pCodigo)
        {
            DataRow dr = null;
            // IFNULL turns a missing ID into ''. A warehouse code that matches no row also yields
            // '', through the null check below.
            CN.ExecutarQuery("SELECT IFNULL(arm_VTEX_ID_VC, '') AS id FROM armazem WHERE arm_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            return dr == null ? "" : dr["id"].ToString();
        }
    }
}

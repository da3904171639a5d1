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
            CN.ExecutarQuery("SELECT COUNT(*) AS armazens FROM armazem", ref dr);
            return int.Parse(dr["armazens"].ToString()) > 1;
        }
    }
}

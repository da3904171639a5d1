/*
 * Reads carriers for other code: one carrier joined to its city and UF, the list of active
 * carriers for e-commerce, and a carrier's integration type. DefinirTabelaECampoPK sets the table
 * and key for ClasseBase, and every query goes through CN.ExecutarQuery.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Transportadora : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "transportadora";
            _CampoPK = "tra_codigo_IN";
        }

        /// <summary>The carrier with its city name and UF.</summary>
        public void RetornarotransportadoraPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Both joins are LEFT, so a carrier with no city or UF still comes back, with '' in
            // those two columns.
            CN.ExecutarQuery("SELECT transportadora.*, IFNULL(cid_nome_VC, '') AS cid_nome_VC, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH " +
                "FROM transportadora LEFT JOIN cidade ON cid_codigo_IN = tra_cidade_IN LEFT JOIN uf ON uf_codigo_IN = cid_uf_IN WHERE tra_codigo_IN = @codigo",
                ref pDR, P("@codigo", pCodigo));
        }

        // E-commerce

        public void RetornarTodastransportadorasAtivas(ref DataTable pDT)
        {
            // A NULL active flag counts as active, so only carriers set to 0 are left out.
            CN.ExecutarQuery("SELECT tra_codigo_IN, tra_razaosocial_VC FROM transportadora WHERE IFNULL(tra_ativo_BT, 1) = 1 ORDER BY tra_razaosocial_VC", ref pDT);
        }

        /// <summary>The carrier's integration: CORREIOS, TOTALEXPRESS, MANDAE, JADLOG or "" (none).</summary>
        public string RetornaTipoIntegracao(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(tra_integracao_VC, '') AS integracao FROM transportadora WHERE tra_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            // The value is upper-cased, so callers can compare it with upper-case names whatever
            // case is stored; a missing carrier also gives "".
            return dr == null ? "" : dr["integracao"].ToString().ToUpper();
        }
    }
}

/*
 * Manages payment conditions: reads them by code or as a list sorted by description, and adds
 * them. The number of instalments is always taken from the count of ';'-separated day offsets. The
 * counter-sale method first looks for an existing condition with the wanted number of instalments.
 * When there is none, it creates one and reads the new code with LAST_INSERT_ID(), which must stay
 * on the same connection as the INSERT.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Payment conditions: con_dias_VC holds the day offsets of the instalments separated by ';'
    /// ("30;60;90"), con_parcelas_IN their number.
    /// </summary>
    class CondicaoDePagamento : ClasseBase
    {
        /// <summary>
        /// Fills _Tabela and _CampoPK, inherited from ClasseBase, with this table and its key
        /// column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "condicaopagamento";
            _CampoPK = "con_codigo_IN";
        }

        public void RetornarocondicaodepagamentoPorCodigo(int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT * FROM condicaopagamento WHERE con_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarTodasCondicoes(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT con_codigo_IN, con_descricao_VC FROM condicaopagamento ORDER BY con_descricao_VC", ref pDT);
        }

        /// <summary>A condition of the offsets given; the number of instalments is the number of offsets.</summary>
        public void Incluir(string pDescricao, string pDias)
        {
            // The count comes from String.Split, so it counts every piece between separators,
            // empty ones included: "30;60;90" gives 3, "30;60;" gives 3, and an empty pDias gives
            // 1.
            CN.ExecutarQuery("INSERT INTO condicaopagamento (con_descricao_VC, con_dias_VC, con_parcelas_IN) VALUES (@descricao, @dias, @parcelas)",
                new MySqlParameter("@descricao", pDescricao), new MySqlParameter("@dias", pDias),
                new MySqlParameter("@parcelas", pDias.Split(';').Length));
        }

        #region Venda balcão
        /// <summary>The condition of pParcelas monthly instalments, created ("3X", "30;60;90") when missing.</summary>
        public int RetornaOuIncluiCondicaoPagamento(int pParcelas)
        {
            DataRow dr = null;
            // Only the instalment count is matched, not the offsets, so an older "3X" condition
            // with other days is reused. Ordering by code picks the oldest match.
            CN.ExecutarQuery("SELECT con_codigo_IN FROM condicaopagamento WHERE con_parcelas_IN = @parcelas ORDER BY con_codigo_IN LIMIT 1", ref dr, new MySqlParameter("@parcelas", pParcelas));
            if (dr == null)
            {
                string[] dias = new string[pParcelas];
                // For pParcelas 3 this builds { "30", "60", "90" }, joined below as "30;60;90"
                // with description "3X". A pParcelas of 0 gives an empty offset string and "0X".
                for (int i = 0; i < pParcelas; i++) dias[i] = (30 * (i + 1)).ToString();
                CN.ExecutarQuery("INSERT INTO condicaopagamento (con_descricao_VC, con_dias_VC, con_parcelas_IN) VALUES (@descricao, @dias, @parcelas)",
                    new MySqlParameter("@descricao", pParcelas + "X"), new MySqlParameter("@dias", string.Join(";", dias)), new MySqlParameter("@parcelas", pParcelas));
                // This reuses dr, so the return line reads the new code just as it reads a found
                // one. It relies on the INSERT having run on this same connection.
                CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS con_codigo_IN", ref dr);
            }
            return System.Convert.ToInt32(dr["con_codigo_IN"]);
        }
        #endregion
    }
}

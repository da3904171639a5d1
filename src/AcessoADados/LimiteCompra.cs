/*
 * Stores purchase-limit periods, each with a start date, an end date and a value, and finds the
 * limit that applies on a given day. VerificaSeJaExiste lets a caller reject a period that
 * overlaps another before saving it. The period lookups compare only the date part, so times of
 * day never matter.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The purchase limits: a value per period (start and end dates).</summary>
    class LimiteCompra : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "limitecompra";
            _CampoPK = "lmc_codigo_IN";
        }

        public void Incluir(DateTime pInicio, DateTime pFim, double pValor)
        {
            CN.ExecutarQuery("INSERT INTO limitecompra (lmc_inicio_DT, lmc_fim_DT, lmc_valor_DB) VALUES (@inicio, @fim, @valor)",
                P("@inicio", pInicio), P("@fim", pFim), P("@valor", pValor));
        }

        /// <summary>Deletes the period pCodigo; 0 deletes every period.</summary>
        public void Excluir(int pCodigo)
        {
            // The clause OR @codigo = 0 makes 0 match every row, so Excluir(0) empties the table.
            // Any other code deletes at most that one period.
            CN.ExecutarQuery("DELETE FROM limitecompra WHERE lmc_codigo_IN = @codigo OR @codigo = 0", P("@codigo", pCodigo));
        }

        public void RetornarTodosLimites(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT lmc_codigo_IN, lmc_inicio_DT, lmc_fim_DT, lmc_valor_DB FROM limitecompra ORDER BY lmc_inicio_DT", ref pDT);
        }

        /// <summary>Another period (code other than pCodigo) overlaps pInicio..pFim.</summary>
        public bool VerificaSeJaExiste(DateTime pInicio, DateTime pFim, int pCodigo)
        {
            // Two ranges overlap when each starts on or before the other ends. A stored 1–10 March
            // and a new 10–20 March share the 10th and count as overlapping; 11–20 March does not.
            // Leaving out pCodigo stops an edited period from clashing with its own saved row; a
            // new period passes 0.
            return Existe("SELECT lmc_codigo_IN FROM limitecompra WHERE lmc_codigo_IN <> @codigo AND DATE(lmc_inicio_DT) <= @fim AND DATE(lmc_fim_DT) >= @inicio LIMIT 1",
                P("@codigo", pCodigo), P("@inicio", pInicio.Date), P("@fim", pFim.Date));
        }

        /// <summary>The period that holds pData.</summary>
        public void RetornaPeriodoPorData(DateTime pData, ref DataRow pDR)
        {
            // If overlapping periods exist anyway, the one with the earliest start that holds the
            // date is used.
            CN.ExecutarQuery("SELECT lmc_codigo_IN, lmc_inicio_DT, lmc_fim_DT, lmc_valor_DB FROM limitecompra WHERE @data BETWEEN DATE(lmc_inicio_DT) AND DATE(lmc_fim_DT) " +
                "ORDER BY lmc_inicio_DT LIMIT 1", ref pDR, P("@data", pData.Date));
        }

        /// <summary>The limit of the period that holds pData; 0 without one.</summary>
        public double RetornaValorPeriodo(DateTime pData)
        {
            DataRow dr = null;
            RetornaPeriodoPorData(pData, ref dr);
            // A day outside every period yields 0.
            return dr == null ? 0 : Convert.ToDouble(dr["lmc_valor_DB"]);
        }
    }
}

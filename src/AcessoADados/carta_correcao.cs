/*
 * Keeps correction letters per access key: finds the next event sequence for a key and records a
 * new letter with the session's login as its user. The sequence is derived from the rows Incluir
 * writes for the same key.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class carta_correcao : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "carta_correcao";
            _CampoPK = "cce_codigo_IN";
        }

        /// <summary>The next event sequence of the key's correction letters (1 for the first).</summary>
        public int RetornaSequenciaCCePorChave(string pChave)
        {
            DataRow dr = null;
            // The result is MAX over the key's rows plus one, so with letters 1 and 2 recorded it
            // gives 3. With no letters, IFNULL turns the NULL MAX into 0, giving 1.
            CN.ExecutarQuery("SELECT IFNULL(MAX(cce_sequencia_IN), 0) + 1 AS sequencia FROM carta_correcao WHERE cce_chave_VC = @chave", ref dr, P("@chave", pChave));
            return Convert.ToInt32(dr["sequencia"]);
        }

        public void Incluir(string pChave, int pNotaFiscal, string pDataEvento, int pLote, int pSequencia, string pDataRegistro, int pStatus)
        {
            // The user comes from the session, not from a parameter, and the two dates are stored
            // as the strings passed.
            CN.ExecutarQuery("INSERT INTO carta_correcao (cce_chave_VC, cce_notafiscalsaida_IN, cce_dataevento_VC, cce_lote_IN, cce_sequencia_IN, cce_dataregistro_VC, " +
                "cce_status_IN, cce_usuario_VC) VALUES (@chave, @nota, @evento, @lote, @sequencia, @registro, @status, @usuario)", P("@chave", pChave),
                P("@nota", pNotaFiscal), P("@evento", pDataEvento), P("@lote", pLote), P("@sequencia", pSequencia), P("@registro", pDataRegistro),
                P("@status", pStatus), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }
    }
}

using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace ConexaoDB
{
    /// <summary>
    /// The one connection to the database, shared by every data class, with the transaction that
    /// is open on it. The connection string is the "ERP" setting of App.config; the environment
    /// variable ERP_CONEXAO, when set, takes its place.
    /// </summary>
    public class Conexao
    {
        private static MySqlConnection _Conexao;
        private static MySqlTransaction _Transacao;

        public static string StringDeConexao
        {
            get
            {
                return Environment.GetEnvironmentVariable("ERP_CONEXAO")
                    ?? ConfigurationManager.ConnectionStrings["ERP"].ConnectionString;
            }
        }

        private static MySqlConnection Abrir()
        {
            if (_Conexao == null || _Conexao.State != ConnectionState.Open)
            {
                _Conexao = new MySqlConnection(StringDeConexao);
                _Conexao.Open();
                _Transacao = null;
            }
            return _Conexao;
        }

        private MySqlCommand Comando(string pSQL, MySqlParameter[] pParametros)
        {
            MySqlCommand cmd = Abrir().CreateCommand();
            cmd.CommandText = pSQL;
            cmd.Transaction = _Transacao;
            cmd.Parameters.AddRange(pParametros);
            return cmd;
        }

        public int ExecutarQuery(string pSQL, params MySqlParameter[] pParametros)
        {
            using (MySqlCommand cmd = Comando(pSQL, pParametros))
                return cmd.ExecuteNonQuery();
        }

        public void ExecutarQuery(string pSQL, ref DataTable pDT, params MySqlParameter[] pParametros)
        {
            if (pDT == null) pDT = new DataTable();
            using (MySqlCommand cmd = Comando(pSQL, pParametros))
            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
                da.Fill(pDT);
        }

        /// <summary>The first row of the result, or null when there is none.</summary>
        public void ExecutarQuery(string pSQL, ref DataRow pDR, params MySqlParameter[] pParametros)
        {
            DataTable dt = new DataTable();
            ExecutarQuery(pSQL, ref dt, pParametros);
            pDR = dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public void IniciarTransacao()
        {
            _Transacao = Abrir().BeginTransaction();
        }

        public void ConfirmarTransacao()
        {
            if (_Transacao != null) _Transacao.Commit();
            _Transacao = null;
        }

        public void CancelarTransacao()
        {
            if (_Transacao != null) _Transacao.Rollback();
            _Transacao = null;
        }
    }
}

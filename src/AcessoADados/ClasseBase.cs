using System.Data;
using ConexaoDB;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Base of the data classes: each names its table and key, and reaches the database through
    /// the shared connection, so a transaction begun on one data object covers the writes of the
    /// others.
    /// </summary>
    public abstract class ClasseBase
    {
        protected string _Tabela;
        protected string _CampoPK;
        protected Conexao CN = new Conexao();

        protected ClasseBase()
        {
            DefinirTabelaECampoPK();
        }

        public abstract void DefinirTabelaECampoPK();

        public void IniciarTransacao()
        {
            CN.IniciarTransacao();
        }

        public void ConfirmarTransacao()
        {
            CN.ConfirmarTransacao();
        }

        public void CancelarTransacao()
        {
            CN.CancelarTransacao();
        }

        /// <summary>A query parameter; null goes as an empty text.</summary>
        protected static MySqlParameter P(string pNome, object pValor)
        {
            return new MySqlParameter(pNome, pValor ?? "");
        }

        /// <summary>The query returns a row.</summary>
        protected bool Existe(string pSQL, params MySqlParameter[] pParametros)
        {
            DataRow dr = null;
            CN.ExecutarQuery(pSQL, ref dr, pParametros);
            return dr != null;
        }
    }
}

using ConexaoDB;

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
    }
}

using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Vendedor : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "vendedor";
            _CampoPK = "ven_codigo_IN";
        }

        /// <summary>Fills pVendedor with the seller linked to the logged-in user; 0 when none.</summary>
        public void RetornaroVendedorPorCodigoDeUsuario(ref int pVendedor)
        {
            pVendedor = new Usuario().RetornaCodigoVendedorPorUsuario(dllConexao.Ambiente.ObterInstancia().CodigoUsuario);
        }
    }
}

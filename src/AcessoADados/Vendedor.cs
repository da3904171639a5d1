/*
 * Maintains sellers: reads one or all of them, and adds, changes and deletes them. A seller can be
 * linked to a user, and a user code of 0 is stored as NULL. RetornaroVendedorPorCodigoDeUsuario
 * resolves the session's user to a seller through Usuario.
 */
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
            // This delegates to Usuario.RetornaCodigoVendedorPorUsuario, so when several sellers
            // share the user, only the first found is given.
            pVendedor = new Usuario().RetornaCodigoVendedorPorUsuario(dllConexao.Ambiente.ObterInstancia().CodigoUsuario);
        }

        public void RetornaroVendedorPorCodigo(int pCodigo, ref DataRow pDR)
        {
            pDR = null;
            CN.ExecutarQuery("SELECT * FROM vendedor WHERE ven_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarTodosVendedores(ref DataTable pDT)
        {
            // The LEFT JOIN lists sellers with no user too, with a null login.
            CN.ExecutarQuery("SELECT ven_codigo_IN, ven_nome_VC, ven_cpf_VC, ven_telefone_VC, ven_percentualcomissao_DB, usu_login_VC " +
                "FROM vendedor LEFT JOIN usuarios ON usu_codigo_IN = ven_usuario_IN ORDER BY ven_nome_VC", ref pDT);
        }

        public void Incluir(string pNome, string pCPF, string pTelefone, double pPercentualComissao, int pUsuario)
        {
            // A user code of 0 means no linked user and is written as NULL, which the LEFT JOIN in
            // RetornarTodosVendedores shows as a null login.
            CN.ExecutarQuery("INSERT INTO vendedor (ven_nome_VC, ven_cpf_VC, ven_telefone_VC, ven_percentualcomissao_DB, ven_usuario_IN) VALUES (@nome, @cpf, @telefone, @comissao, @usuario)",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@cpf", pCPF), new MySqlParameter("@telefone", pTelefone),
                new MySqlParameter("@comissao", pPercentualComissao), new MySqlParameter("@usuario", pUsuario == 0 ? (object)System.DBNull.Value : pUsuario));
        }

        public void Alterar(int pCodigo, string pNome, string pCPF, string pTelefone, double pPercentualComissao, int pUsuario)
        {
            // The same 0-to-NULL rule as Incluir applies, so changing a seller's user to 0 removes
            // the link.
            CN.ExecutarQuery("UPDATE vendedor SET ven_nome_VC=@nome, ven_cpf_VC=@cpf, ven_telefone_VC=@telefone, ven_percentualcomissao_DB=@comissao, ven_usuario_IN=@usuario WHERE ven_codigo_IN=@codigo",
                new MySqlParameter("@nome", pNome), new MySqlParameter("@cpf", pCPF), new MySqlParameter("@telefone", pTelefone),
                new MySqlParameter("@comissao", pPercentualComissao), new MySqlParameter("@usuario", pUsuario == 0 ? (object)System.DBNull.Value : pUsuario),
                new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            // The row is deleted outright, and no other table is touched here.
            CN.ExecutarQuery("DELETE FROM vendedor WHERE ven_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }
    }
}

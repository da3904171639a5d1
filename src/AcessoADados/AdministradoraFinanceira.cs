using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The card operators (bandeiras_cartoes): name, fee, days until each instalment is paid.</summary>
    class AdministradoraFinanceira : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "bandeiras_cartoes";
            _CampoPK = "ban_codigo_IN";
        }

        private DataRow Bandeira(int pBandeira)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT ban_descricao_VC, IFNULL(ban_taxa_DB, 0) AS ban_taxa_DB, IFNULL(ban_dias_IN, 0) AS ban_dias_IN FROM bandeiras_cartoes WHERE ban_codigo_IN = @bandeira",
                ref dr, P("@bandeira", pBandeira));
            return dr;
        }

        /// <summary>The days the operator takes to pay an instalment.</summary>
        public int RetornaViraEm(int pBandeira, int pParcela)
        {
            DataRow dr = Bandeira(pBandeira);
            return dr == null ? 0 : System.Convert.ToInt32(dr["ban_dias_IN"]);
        }

        public string RetornaroaNomeAdministradorafinanceiraPorCodigo(int pBandeira)
        {
            DataRow dr = Bandeira(pBandeira);
            return dr == null ? "" : dr["ban_descricao_VC"].ToString();
        }

        /// <summary>The operator's fee in percent.</summary>
        public double RetornaTaxaAdministradoraFinanceira(int pBandeira, int pParcelas)
        {
            DataRow dr = Bandeira(pBandeira);
            return dr == null ? 0 : System.Convert.ToDouble(dr["ban_taxa_DB"]);
        }

        /// <summary>The client the operator's titles are received from: the client of the operator's name, created when missing.</summary>
        public int RetornaroCodigoClienteAdministradoraFinanceira(int pBandeira, string pNome)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT cli_codigo_IN FROM cliente WHERE cli_nome_VC = @nome ORDER BY cli_codigo_IN LIMIT 1", ref dr, P("@nome", pNome));
            if (dr == null)
            {
                CN.ExecutarQuery("INSERT INTO cliente (cli_nome_VC, cli_razao_VC, cli_datacadastro_DT) VALUES (@nome, @nome, NOW())", P("@nome", pNome));
                CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS cli_codigo_IN", ref dr);
            }
            return System.Convert.ToInt32(dr["cli_codigo_IN"]);
        }
    }
}

using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>The cash flow of each bank (fluxocaixaparcelas): entries, exits and the balance after each.</summary>
    class FluxoCaixaParcelas : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "fluxocaixaparcelas";
            _CampoPK = "flp_codigo_IN";
        }

        /// <summary>The movements of one bank of the company within the period, in order.</summary>
        public void RetornarFluxoDeCaixaComFiltros(ref DataTable pDT, DateTime pDe, DateTime pAte, int pBanco)
        {
            CN.ExecutarQuery("SELECT * FROM fluxocaixaparcelas WHERE flp_banco_IN = @banco AND flp_empresa_IN = @empresa " +
                "AND DATE(flp_data_DT) BETWEEN DATE(@de) AND DATE(@ate) ORDER BY flp_data_DT, flp_codigo_IN", ref pDT,
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa),
                new MySqlParameter("@de", pDe), new MySqlParameter("@ate", pAte));
        }

        /// <summary>
        /// Deletes a transfer's movement (code, bank, company) with its other side, the transfer
        /// movement of the same moment (the browser deletes transfers only).
        /// </summary>
        public void Excluir(DateTime pDataHora, int pCodigo, int pBanco, int pEmpresa)
        {
            CN.ExecutarQuery("DELETE FROM fluxocaixaparcelas WHERE flp_empresa_IN = @empresa AND ((flp_codigo_IN = @codigo AND flp_banco_IN = @banco) " +
                "OR (flp_data_DT = @data AND flp_descricao_VC = 'Transferência'))",
                new MySqlParameter("@empresa", pEmpresa), new MySqlParameter("@codigo", pCodigo), new MySqlParameter("@banco", pBanco),
                new MySqlParameter("@data", pDataHora));
        }
    }
}

using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// A client's credit: each entry (credit given, or credit used) and the balance kept in
    /// cli_credito_DB.
    /// </summary>
    class Credito : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "credito";
            _CampoPK = "cre_codigo_IN";
        }

        /// <summary>Adds (pEntrada) or draws (not pEntrada) pValor to or from the client's balance.</summary>
        public void Incluir(double pValor, int pCliente, string pDescricao, string pUsuario, bool pEntrada)
        {
            CN.ExecutarQuery("INSERT INTO credito (cre_cliente_IN, cre_valor_DB, cre_descricao_VC, cre_usuario_VC, cre_data_DT, cre_entrada_BT) " +
                "VALUES (@cliente, @valor, @descricao, @usuario, NOW(), @entrada); " +
                "UPDATE cliente SET cli_credito_DB = IFNULL(cli_credito_DB, 0) + IF(@entrada, @valor, -@valor) WHERE cli_codigo_IN = @cliente",
                new MySqlParameter("@cliente", pCliente), new MySqlParameter("@valor", pValor), new MySqlParameter("@descricao", pDescricao),
                new MySqlParameter("@usuario", pUsuario), new MySqlParameter("@entrada", pEntrada));
        }

        /// <summary>The client's entries, newest first, with the running balance after each.</summary>
        public void RetornarCreditosPorCliente(int pCliente, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT cre_codigo_IN, cre_data_DT, IF(cre_entrada_BT = 1, 'Entrada', 'Utilizado') AS Tipo, cre_valor_DB, cre_descricao_VC, cre_usuario_VC, " +
                "(SELECT SUM(IF(c.cre_entrada_BT = 1, c.cre_valor_DB, -c.cre_valor_DB)) FROM credito c WHERE c.cre_cliente_IN = credito.cre_cliente_IN " +
                "AND c.cre_codigo_IN <= credito.cre_codigo_IN) AS Saldo FROM credito WHERE cre_cliente_IN = @cliente ORDER BY cre_codigo_IN DESC",
                ref pDT, new MySqlParameter("@cliente", pCliente));
        }

        public double RetornarSaldo(int pCliente)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(cli_credito_DB, 0) AS saldo FROM cliente WHERE cli_codigo_IN = @cliente", ref dr, new MySqlParameter("@cliente", pCliente));
            return dr == null ? 0 : Convert.ToDouble(dr["saldo"]);
        }

        // The credits of returns

        /// <summary>The code of the credit just written on this connection.</summary>
        public int CodigoCredito()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return System.Convert.ToInt32(dr["codigo"]);
        }

        /// <summary>Deletes the entry and takes its value back off the client's balance, as Incluir added it.</summary>
        public void Excluir(int pCodigo)
        {
            CN.ExecutarQuery("UPDATE cliente INNER JOIN credito ON cre_cliente_IN = cli_codigo_IN SET cli_credito_DB = IFNULL(cli_credito_DB, 0) - IF(cre_entrada_BT, cre_valor_DB, -cre_valor_DB) " +
                "WHERE cre_codigo_IN = @codigo; DELETE FROM credito WHERE cre_codigo_IN = @codigo", P("@codigo", pCodigo));
        }

        public void AtualizarDevolucaoComCodigoDeCredito(int pDevolucao, int pCredito)
        {
            CN.ExecutarQuery("UPDATE devolucao SET dev_credito_IN = @credito WHERE dev_codigo_IN = @devolucao", P("@credito", pCredito), P("@devolucao", pDevolucao));
        }

        public void AtualizarDevolucaoComCodigoDeMovFinanceira(int pDevolucao, int pTitulo)
        {
            CN.ExecutarQuery("UPDATE devolucao SET dev_movimentacaofinanceira_IN = @titulo WHERE dev_codigo_IN = @devolucao", P("@titulo", pTitulo), P("@devolucao", pDevolucao));
        }
    }
}

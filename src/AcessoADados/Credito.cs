using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The clients' credits (from returns); the client's balance cli_credito_DB is the sum of the active ones.</summary>
    class Credito : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "credito";
            _CampoPK = "cre_codigo_IN";
        }

        private void AtualizarSaldo(string pFiltro, int pCodigo)
        {
            CN.ExecutarQuery("UPDATE cliente SET cli_credito_DB = IFNULL((SELECT SUM(cre_valor_DB) FROM credito WHERE cre_cliente_IN = cli_codigo_IN AND cre_ativo_BT = 1), 0) " +
                "WHERE cli_codigo_IN IN (SELECT cre_cliente_IN FROM credito WHERE " + pFiltro + ")", P("@codigo", pCodigo));
        }

        public void Incluir(double pValor, int pCliente, string pDescricao, string pUsuario, bool pAtivo)
        {
            CN.ExecutarQuery("INSERT INTO credito (cre_cliente_IN, cre_valor_DB, cre_descricao_VC, cre_usuario_VC, cre_data_DT, cre_ativo_BT) VALUES (@cliente, @valor, @descricao, @usuario, NOW(), @ativo)",
                P("@cliente", pCliente), P("@valor", pValor), P("@descricao", pDescricao), P("@usuario", pUsuario), P("@ativo", pAtivo));
            AtualizarSaldo("cre_cliente_IN = @codigo", pCliente);
        }

        /// <summary>The code of the credit just written on this connection.</summary>
        public int CodigoCredito()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        public void Excluir(int pCodigo)
        {
            CN.ExecutarQuery("UPDATE credito SET cre_ativo_BT = 0 WHERE cre_codigo_IN = @codigo", P("@codigo", pCodigo));
            AtualizarSaldo("cre_codigo_IN = @codigo", pCodigo);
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

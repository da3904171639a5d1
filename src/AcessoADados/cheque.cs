/*
 * Reads and writes the cheque table through the shared CN connection, always passing values as
 * MySqlParameter. A cheque is meant to be checked with ExisteCheque before Incluir stores it, and
 * Incluir's new code comes back through LAST_INSERT_ID on the same connection. Vincular, Compensar
 * and AlterarDetalhes later update that row by its code. Every read builds on _Campos, so single
 * rows and lists carry the same columns: the issuer name, the clearing date as text and a computed
 * due flag.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Cheques received from clients (or own cheques, issued to a supplier): the register, their
    /// link to the instalment or batch settlement they paid, clearing and history.
    /// </summary>
    class cheque : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "cheque";
            _CampoPK = "che_codigo_IN";
        }

        /// <summary>The cheque columns with the issuer, the state codes and the due flag.</summary>
        private const string _Campos =
            "SELECT cheque.*, che_proprio_BT AS proprio_BT, che_contapagar_IN AS Vinculado, che_devolvido_BT + 0 AS devolvido_BT, " +
            "che_fornecedortransferencia_IN AS Transferido, IFNULL(che_datacompensado_DT, '') AS datacompensado_DT, " +
            "IF(che_compensado_BT = 0 AND DATE(che_vencimento_DT) < CURDATE(), 1, 0) AS vencido, " +
            "che_cliente_IN AS cli_codigo_IN, IFNULL(IF(che_proprio_BT = 1, fornecedor.for_razaosocial_VC, cli_nome_VC), '') AS cli_nome_VC, " +
            "IFNULL(transf.for_razaosocial_VC, '') AS NomeFornecedorTransferencia " +
            "FROM cheque LEFT JOIN cliente ON cli_codigo_IN = che_cliente_IN LEFT JOIN fornecedor ON fornecedor.for_codigo_IN = che_cliente_IN " +
            "LEFT JOIN fornecedor transf ON transf.for_codigo_IN = che_fornecedortransferencia_IN ";

        /// <summary>
        /// True when the client already has a cheque of this bank, branch, account and number
        /// (other than those of the title pTitulo, when one is given).
        /// </summary>
        public bool ExisteCheque(string pNumero, string pAgencia, string pConta, string pBanco, int pCliente, int pTitulo)
        {
            DataRow dr = null;
            // COUNT(*) always returns one row, so dr is read without a null check. With pTitulo 0
            // the first half of the OR is true and every cheque of the client counts. With pTitulo
            // 15, cheques already stored under title 15 are left out, so saving that title again
            // does not see its own cheques as duplicates.
            CN.ExecutarQuery("SELECT COUNT(*) AS qtde FROM cheque WHERE che_numero_VC = @numero AND che_agencia_VC = @agencia AND che_conta_VC = @conta " +
                "AND che_banco_VC = @banco AND che_cliente_IN = @cliente AND (@titulo = 0 OR che_movimentacaofinanceira_IN <> @titulo)", ref dr,
                new MySqlParameter("@numero", pNumero), new MySqlParameter("@agencia", pAgencia), new MySqlParameter("@conta", pConta),
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@cliente", pCliente), new MySqlParameter("@titulo", pTitulo));
            return Convert.ToInt32(dr["qtde"]) > 0;
        }

        /// <summary>Records a cheque; pCodigo receives its code.</summary>
        public void Incluir(int pCliente, string pBanco, string pAgencia, string pConta, string pNumero, double pValor, int pDias, double pJuros,
            double pValorJuros, double pValorLiquido, DateTime pVencimento, DateTime pEmissao, string pNominal, bool pTerceiro, bool pProprio,
            int pTitulo, int pParcela, int pBaixaLote, string pObs, string pUsuario, ref int pCodigo)
        {
            // This INSERT does no duplicate check; that is left to ExisteCheque. The title,
            // instalment and batch values stored here are what
            // RetornarChequesPorMovimentacaoFinanceira later matches on.
            CN.ExecutarQuery("INSERT INTO cheque (che_cliente_IN, che_banco_VC, che_agencia_VC, che_conta_VC, che_numero_VC, che_valor_DB, che_diasvencimento_IN, " +
                "che_juros_DB, che_valorjuros_DB, che_valorliquido_DB, che_vencimento_DT, che_emissao_DT, che_nominal_VC, che_terceiro_BT, che_proprio_BT, " +
                "che_movimentacaofinanceira_IN, che_parcela_IN, che_baixalote_IN, che_obs_VC, che_usuario_VC) VALUES (@cliente, @banco, @agencia, @conta, @numero, " +
                "@valor, @dias, @juros, @valorjuros, @liquido, @vencimento, @emissao, @nominal, @terceiro, @proprio, @titulo, @parcela, @lote, @obs, @usuario)",
                new MySqlParameter("@cliente", pCliente), new MySqlParameter("@banco", pBanco), new MySqlParameter("@agencia", pAgencia),
                new MySqlParameter("@conta", pConta), new MySqlParameter("@numero", pNumero), new MySqlParameter("@valor", pValor),
                new MySqlParameter("@dias", pDias), new MySqlParameter("@juros", pJuros), new MySqlParameter("@valorjuros", pValorJuros),
                new MySqlParameter("@liquido", pValorLiquido), new MySqlParameter("@vencimento", pVencimento), new MySqlParameter("@emissao", pEmissao),
                new MySqlParameter("@nominal", pNominal), new MySqlParameter("@terceiro", pTerceiro), new MySqlParameter("@proprio", pProprio),
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@parcela", pParcela), new MySqlParameter("@lote", pBaixaLote),
                new MySqlParameter("@obs", pObs), new MySqlParameter("@usuario", pUsuario));
            DataRow dr = null;
            // LAST_INSERT_ID reports the key of the latest insert on this connection, so this
            // query must follow the INSERT above on the same CN. Another insert in between would
            // make it return that row's code instead.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            pCodigo = Convert.ToInt32(dr["codigo"]);
        }

        /// <summary>Links a registered cheque to the payable instalment it pays (0 frees it).</summary>
        public void Vincular(int pCodigo, int pParcela)
        {
            // che_contapagar_IN is one of the three links RetornarChequesPorMovimentacaoFinanceira
            // follows, compared with the instalment's par_codigo_IN, so changing it moves the
            // cheque between instalments in that list.
            CN.ExecutarQuery("UPDATE cheque SET che_contapagar_IN = @parcela WHERE che_codigo_IN = @codigo",
                new MySqlParameter("@parcela", pParcela), new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarochequePorCodigo(int pCodigo, ref DataRow pDR)
        {
            // _Campos ends with a space after its last join, which lets the WHERE be appended
            // directly. Its vencido column is 1 only for an uncleared cheque due before today: an
            // uncleared cheque due yesterday gives 1, while one due today or one already cleared
            // gives 0.
            CN.ExecutarQuery(_Campos + "WHERE che_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        public void RetornarParcelaChequePorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Returns exactly the row of RetornarochequePorCodigo, with the same _Campos columns.
            RetornarochequePorCodigo(pCodigo, ref pDR);
        }

        /// <summary>The cheques that paid the instalment pParcela of the title pTitulo, or the batch pBaixaLote.</summary>
        public void RetornarChequesPorMovimentacaoFinanceira(int pTitulo, int pParcela, int pBaixaLote, ref DataTable pDT)
        {
            // A cheque matches in three ways: by title and instalment, by batch, or through
            // che_contapagar_IN equal to the instalment's par_codigo_IN. The @lote > 0 guard keeps
            // a zero batch from matching every cheque stored without a batch. For example, title
            // 40, instalment 2 and batch 0 return the cheques stored under 40/2 plus those linked
            // by Vincular to instalment 2 of title 40.
            CN.ExecutarQuery(_Campos + "WHERE (che_movimentacaofinanceira_IN = @titulo AND che_parcela_IN = @parcela) OR (@lote > 0 AND che_baixalote_IN = @lote) " +
                "OR che_contapagar_IN = (SELECT par_codigo_IN FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @titulo AND par_parcela_IN = @parcela) " +
                "ORDER BY che_codigo_IN", ref pDT,
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@parcela", pParcela), new MySqlParameter("@lote", pBaixaLote));
        }

        /// <summary>The register: only uncleared cheques when pAberto, only own cheques when pProprio.</summary>
        public void RetornarCheques(bool pAberto, bool pProprio, ref DataTable pDT)
        {
            // Only fixed AND clauses are concatenated into the text; the company still travels as
            // a parameter, taken from the running environment. For own cheques the name column
            // comes from fornecedor, because che_cliente_IN then holds a supplier code. Ordering
            // by due date and then by code puts the cheques due soonest first.
            CN.ExecutarQuery(_Campos + "WHERE che_empresa_IN = @empresa" + (pAberto ? " AND che_compensado_BT = 0" : "") + (pProprio ? " AND che_proprio_BT = 1" : "") +
                " ORDER BY che_vencimento_DT, che_codigo_IN", ref pDT, new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
        }

        /// <summary>Clears a cheque on pData; pTrocado marks it as cleared by an exchange.</summary>
        public void Compensar(int pCodigo, DateTime pData, string pBancoCompensar, string pObs, bool pTrocado)
        {
            // che_obs_VC keeps its stored text when pObs is empty, so clearing without a note does
            // not erase an earlier one. Once che_compensado_BT is 1, the due flag in _Campos turns
            // 0, and RetornarCheques with pAberto stops listing the cheque.
            CN.ExecutarQuery("UPDATE cheque SET che_compensado_BT = 1, che_datacompensado_DT = @data, che_bancocompensar_VC = @banco, " +
                "che_obs_VC = IF(@obs = '', che_obs_VC, @obs), che_trocado_BT = @trocado WHERE che_codigo_IN = @codigo",
                new MySqlParameter("@data", pData), new MySqlParameter("@banco", pBancoCompensar), new MySqlParameter("@obs", pObs),
                new MySqlParameter("@trocado", pTrocado), new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Writes the inclusion and/or settlement history; an empty text keeps the one stored.</summary>
        public void AlterarDetalhes(int pCodigo, string pHistoricoInclusao, string pHistoricoBaixa)
        {
            // Each column is decided on its own, so passing only the settlement text leaves the
            // inclusion text as it was.
            CN.ExecutarQuery("UPDATE cheque SET che_historicoinclusao_VC = IF(@inclusao = '', che_historicoinclusao_VC, @inclusao), " +
                "che_historicobaixa_VC = IF(@baixa = '', che_historicobaixa_VC, @baixa) WHERE che_codigo_IN = @codigo",
                new MySqlParameter("@inclusao", pHistoricoInclusao), new MySqlParameter("@baixa", pHistoricoBaixa), new MySqlParameter("@codigo", pCodigo));
        }

        public void Excluir(int pCodigo)
        {
            // The row is physically deleted, not flagged, so it no longer appears in any of the
            // lists above, including those of a title or batch it paid.
            CN.ExecutarQuery("DELETE FROM cheque WHERE che_codigo_IN = @codigo", new MySqlParameter("@codigo", pCodigo));
        }
    }
}

/*
 * Stores counter sales: the sale row, its items, card instalments and NFC-e/CF-e results, plus
 * reads for the sale screen, the NFC-e, period lists and returns. A sale goes in through Incluir,
 * and CodigoVenda reads its new code; items and card instalments are then added against that code.
 * The sale is then either a pre-sale (PreVendaRealizada) or finalized (ConcluirVenda). Incluir and
 * Alterar share the SET list CamposVenda and the parameters built by ParametrosVenda. Cancelling
 * through Excluir also removes the sale's financial titles and card instalments.
 */
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class VendaBalcao : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "vendabalcao";
            _CampoPK = "ved_codigo_IN";
        }

        /// <summary>
        /// One row per item of the counter sale, each repeating the sale's customer, seller, totals
        /// and payment, with the counts of item rows (QtdItens) and units (QtdModelos) and the sum of
        /// the items (TotalProdutos).
        /// </summary>
        public void RetornaProdutosVendaBalcaoPorCodigo(int pCodigo, ref DataTable pDT)
        {
            // The derived table T sums every sale's items and is joined back by sale code, so each
            // item row carries its sale's totals. Example: items of 2 units totalling 20.00 and 1
            // unit totalling 5.00 give QtdItens 2, QtdModelos 3 and TotalProdutos 25.00. Because
            // the item and T joins are INNER, a sale with no items returns no rows. CNPJCPF holds
            // the CNPJ when one is filled, else the CPF.
            CN.ExecutarQuery("SELECT V.*, I.*, pro_descricao_VC, pro_referencia_CH, IFNULL(uni_referencia_CH, '') AS UnidadeVenda, " +
                "cli_nome_VC, cli_ehvendabalcao_BT, IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, cli_cpf_VC) AS CNPJCPF, " +
                "IFNULL(ven_nome_VC, '') AS ven_nome_VC, T.QtdItens, T.QtdModelos, T.TotalProdutos " +
                "FROM vendabalcao V INNER JOIN itemvendabalcao I ON ive_venda_IN = ved_codigo_IN " +
                "INNER JOIN produto ON pro_codigo_IN = ive_produto_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN " +
                "LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = ved_vendedor_IN " +
                "INNER JOIN (SELECT ive_venda_IN AS venda, COUNT(*) AS QtdItens, SUM(ive_quantidade_DB) AS QtdModelos, SUM(ive_totalitem_DB) AS TotalProdutos " +
                "FROM itemvendabalcao GROUP BY ive_venda_IN) T ON T.venda = ved_codigo_IN " +
                "WHERE ved_codigo_IN = @codigo ORDER BY ive_codigo_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        // NF-e

        /// <summary>The counter sale's buyer (Nome, CPF, CNPJ) and its items with the product's fiscal data.</summary>
        public void RetornarVendaParaNFCe(int pVenda, ref DataRow pDR, ref DataTable pItens)
        {
            // The LEFT JOIN and IFNULL give a sale without a client a row with empty Nome, CPF and
            // CNPJ.
            CN.ExecutarQuery("SELECT IFNULL(cli_nome_VC, '') AS Nome, IFNULL(cli_cpf_VC, '') AS CPF, IFNULL(cli_cnpj_VC, '') AS CNPJ FROM vendabalcao " +
                "LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN WHERE ved_codigo_IN = @venda", ref pDR, new MySqlParameter("@venda", pVenda));
            // Missing fiscal data comes back as defaults: NCM '', origin 0 and CSOSN 102. Items
            // come in insertion order.
            CN.ExecutarQuery("SELECT ive_quantidade_DB, ive_preco_DB, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS pro_ncm_VC, " +
                "IFNULL(pro_origem_IN, 0) AS pro_origem_IN, IFNULL(pro_CSOSN_IN, 102) AS pro_CSOSN_IN FROM itemvendabalcao INNER JOIN produto ON pro_codigo_IN = ive_produto_IN " +
                "WHERE ive_venda_IN = @venda ORDER BY ive_codigo_IN", ref pItens, new MySqlParameter("@venda", pVenda));
        }

        // Returns of a counter sale or an order

        /// <summary>The counter sale or the order (whichever code is above zero) is marked returned.</summary>
        public void Devolver(int pVendaBalcao, int pPedido)
        {
            // Both UPDATEs run in one command, each filtered only by its own code.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_devolvido_BT = 1 WHERE ved_codigo_IN = @venda; UPDATE pedido SET ped_devolvido_BT = 1 WHERE ped_codigo_IN = @pedido",
                new MySqlParameter("@venda", pVendaBalcao), new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>The sellers' open commission instalments of the order or counter sale go.</summary>
        public void RetirarComissao(int pPedido, int pVendaBalcao)
        {
            // Only open instalments (par_baixado_BT = 0) of movements that carry a seller are
            // deleted, so settled commissions stay. The @pedido > 0 and @venda > 0 guards keep a 0
            // code from matching every movement whose order or sale column is 0. For example,
            // pPedido 0 and pVendaBalcao 12 delete only sale 12's instalments.
            CN.ExecutarQuery("DELETE parcelamovfinanceira FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "WHERE mof_vendedor_IN > 0 AND par_baixado_BT = 0 AND ((@pedido > 0 AND mof_pedido_IN = @pedido) OR (@venda > 0 AND mof_vendabalcao_IN = @venda))",
                new MySqlParameter("@pedido", pPedido), new MySqlParameter("@venda", pVendaBalcao));
        }
        #region Venda balcão
        private const string CamposVenda = "ved_caixa_IN = @caixa, ved_usuario_VC = @usuario, ved_cliente_IN = @cliente, ved_vendedor_IN = @vendedor, " +
            "ved_percentualdescontocliente_DB = @descontocliente, ved_percentualcomissaovendedor_DB = @comissao, ved_valorliquido_DB = @liquido, " +
            "ved_valordesconto_DB = @desconto, ved_valoracrescimo_DB = @acrescimo, ved_valordinheiro_DB = @dinheiro, ved_valorcheque_DB = @cheque, " +
            "ved_valorcartao_DB = @cartao, ved_valorpago_DB = @pago, ved_valortroco_DB = @troco, ved_qtdprodutos_DB = @qtd, ved_orcamento_BT = @orcamento, " +
            "ved_valorcredito_DB = @credito, ved_volume_IN = @volume, ved_NFCeRejeitada_BT = @rejeitada, ved_tabelapreco_IN = @tabela, " +
            "ved_percentualdesconto_DB = @percentualdesconto, ved_valorprodutos_DB = @produtos, ved_guiche_VC = @guiche, ved_armazem_IN = @armazem, " +
            "ved_operacao_VC = @operacao, ved_observacao_VC = @observacao, ved_valorcomissao_DB = ROUND(@comissao / 100 * (@produtos + @acrescimo - @desconto - @credito), 2)";

        private static MySqlParameter[] ParametrosVenda(int pCaixa, string pUsuario, int pCliente, int pVendedor, double pDescontoCliente, double pComissao,
            double pLiquido, double pDesconto, double pAcrescimo, double pDinheiro, double pCheque, double pCartao, double pPago, double pTroco, double pQtd,
            bool pOrcamento, double pCredito, int pVolume, bool pRejeitada, int pTabela, double pPercentualDesconto, double pProdutos, string pGuiche,
            int pArmazem, string pOperacao, string pObservacao)
        {
            // There is one parameter for each placeholder of CamposVenda, so adding a column means
            // changing both.
            return new[] { P("@caixa", pCaixa), P("@usuario", pUsuario), P("@cliente", pCliente), P("@vendedor", pVendedor), P("@descontocliente", pDescontoCliente),
                P("@comissao", pComissao), P("@liquido", pLiquido), P("@desconto", pDesconto), P("@acrescimo", pAcrescimo), P("@dinheiro", pDinheiro),
                P("@cheque", pCheque), P("@cartao", pCartao), P("@pago", pPago), P("@troco", pTroco), P("@qtd", pQtd), P("@orcamento", pOrcamento),
                P("@credito", pCredito), P("@volume", pVolume), P("@rejeitada", pRejeitada), P("@tabela", pTabela), P("@percentualdesconto", pPercentualDesconto),
                P("@produtos", pProdutos), P("@guiche", pGuiche), P("@armazem", pArmazem), P("@operacao", pOperacao), P("@observacao", pObservacao) };
        }

        /// <summary>Records a new sale (not finalized yet); returns "" or the error's text. CodigoVenda then gives its code.</summary>
        public string Incluir(int pCaixa, string pUsuario, int pCliente, int pVendedor, double pDescontoCliente, double pComissao, double pLiquido,
            double pDesconto, double pAcrescimo, double pDinheiro, double pCheque, double pCartao, double pPago, double pTroco, double pQtd, bool pOrcamento,
            double pCredito, int pVolume, bool pRejeitada, int pTabela, double pPercentualDesconto, double pProdutos, string pGuiche, int pArmazem,
            string pOperacao, int pFormaPagamento, string pObservacao)
        {
            try
            {
                // The collection initializer appends @forma and @empresa, which only the INSERT
                // uses; the company comes from the session.
                var parametros = new System.Collections.Generic.List<MySqlParameter>(ParametrosVenda(pCaixa, pUsuario, pCliente, pVendedor, pDescontoCliente,
                    pComissao, pLiquido, pDesconto, pAcrescimo, pDinheiro, pCheque, pCartao, pPago, pTroco, pQtd, pOrcamento, pCredito, pVolume, pRejeitada,
                    pTabela, pPercentualDesconto, pProdutos, pGuiche, pArmazem, pOperacao, pObservacao)) { P("@forma", pFormaPagamento), P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa) };
                // The inclusion date, company and payment form are set only here, so Alterar keeps
                // them as first written.
                CN.ExecutarQuery("INSERT INTO vendabalcao SET ved_datainclusao_DT = NOW(), ved_empresa_IN = @empresa, ved_formadepagamento_IN = @forma, " + CamposVenda,
                    parametros.ToArray());
                return "";
            }
            catch (System.Exception erro)
            {
                // Any failure is caught and its message returned, so callers must test for a
                // non-empty string instead of catching an exception.
                return erro.Message;
            }
        }

        public int CodigoVenda()
        {
            DataRow dr = null;
            // MySQL keeps LAST_INSERT_ID per connection, so this must run right after Incluir,
            // with no other insert on that connection between, to get the sale's code.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return System.Convert.ToInt32(dr["codigo"]);
        }

        public void Alterar(int pCodigo, int pCaixa, string pUsuario, int pCliente, int pVendedor, double pDescontoCliente, double pComissao, double pLiquido,
            double pDesconto, double pAcrescimo, double pDinheiro, double pCheque, double pCartao, double pPago, double pTroco, double pQtd, double pCredito,
            bool pOrcamento, int pVolume, bool pRejeitada, int pTabela, double pPercentualDesconto, double pProdutos, string pGuiche, int pArmazem,
            string pOperacao, string pObservacao)
        {
            // Unlike Incluir, the signature lists pCredito before pOrcamento; both are handed on
            // in ParametrosVenda's own order, so callers must mind the swap. Errors are not caught
            // here.
            var parametros = new System.Collections.Generic.List<MySqlParameter>(ParametrosVenda(pCaixa, pUsuario, pCliente, pVendedor, pDescontoCliente,
                pComissao, pLiquido, pDesconto, pAcrescimo, pDinheiro, pCheque, pCartao, pPago, pTroco, pQtd, pOrcamento, pCredito, pVolume, pRejeitada,
                pTabela, pPercentualDesconto, pProdutos, pGuiche, pArmazem, pOperacao, pObservacao)) { P("@codigo", pCodigo) };
            CN.ExecutarQuery("UPDATE vendabalcao SET " + CamposVenda + " WHERE ved_codigo_IN = @codigo", parametros.ToArray());
        }

        public void ExcluirItemVendaBalcao(int pVenda)
        {
            CN.ExecutarQuery("DELETE FROM itemvendabalcao WHERE ive_venda_IN = @venda", P("@venda", pVenda));
        }

        public void IncluirItem(int pVenda, int pProduto, int pCor, int pTamanho, double pQuantidade, double pPreco, double pTotal, int pSequencia, string pNCM,
            int pArmazem, string pControlaRegistro, string pNumeroRegistro)
        {
            // INSERT ... SELECT looks up the SKU in the same statement: the first
            // produtocortamanho row for this product, color and size, or 0 when none exists.
            CN.ExecutarQuery("INSERT INTO itemvendabalcao (ive_venda_IN, ive_produto_IN, ive_cor_IN, ive_tamanho_IN, ive_quantidade_DB, ive_preco_DB, ive_totalitem_DB, " +
                "ive_sequencia_IN, ive_ncm_VC, ive_armazem_IN, ive_controlaregistro_BT, ive_imei_registro_VC, ive_vtex_SKU_IN) SELECT @venda, @produto, @cor, @tamanho, @quantidade, " +
                "@preco, @total, @sequencia, @ncm, @armazem, @controla, @registro, IFNULL((SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = @produto " +
                "AND pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho LIMIT 1), 0)", P("@venda", pVenda), P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho),
                P("@quantidade", pQuantidade), P("@preco", pPreco), P("@total", pTotal), P("@sequencia", pSequencia), P("@ncm", pNCM), P("@armazem", pArmazem),
                P("@controla", pControlaRegistro == "1"), P("@registro", pNumeroRegistro));
        }

        /// <summary>The items with the columns the sale screen shows (SKU, serial, image, NCM).</summary>
        public void RetornaProdutosVendaBalcaoPorCodigo_Novo(int pVenda, ref DataTable pDT)
        {
            pDT = new DataTable();
            // The image is the first non-empty URL, by fpc_codigo_IN, of any color or size of the
            // product, and '' when there is none. NCM is the item's own, falling back to the
            // product's. The SKU appears under two names, and + 0 turns the bit flag into a
            // number.
            CN.ExecutarQuery("SELECT ive_sequencia_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, " +
                "IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC, ive_preco_DB AS preco_DB, ive_quantidade_DB AS quantidade_DB, ive_totalitem_DB AS totalitem_DB, " +
                "ive_cor_IN, ive_tamanho_IN, ive_produto_IN, IFNULL((SELECT fpc_url_VC FROM imagemprodutocortamanho WHERE fpc_produto_IN = ive_produto_IN " +
                "AND IFNULL(fpc_url_VC, '') <> '' ORDER BY fpc_codigo_IN LIMIT 1), '') AS URLImagem, IFNULL(ive_ncm_VC, pro_ncm_VC) AS pro_ncm_VC, " +
                "ive_vtex_SKU_IN AS VTEX_sku_IN, ive_vtex_SKU_IN AS SKU, IFNULL(ive_imei_registro_VC, '') AS imei_registro_VC, ive_controlaregistro_BT + 0 AS controlanumeroregistro " +
                "FROM itemvendabalcao INNER JOIN produto ON pro_codigo_IN = ive_produto_IN LEFT JOIN cor ON cor_codigo_IN = ive_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = ive_tamanho_IN WHERE ive_venda_IN = @venda ORDER BY ive_sequencia_IN, ive_codigo_IN", ref pDT, P("@venda", pVenda));
        }

        public void IncluirParcelasVendaBalcao(int pSequencia, int pVenda, int pBandeira, double pValorParcela, int pParcela, bool pDebito, double pValorCartao,
            int pQtdParcelas, double pValorBandeira)
        {
            // Each call adds one instalment row; RetornaParcelasVendaBalcao reads them back in
            // insertion order with the card brand's description.
            CN.ExecutarQuery("INSERT INTO parcelacartaovendabalcao (pca_sequencia_IN, pca_venda_IN, pca_bandeira_IN, pca_valorparcela_DB, pca_parcela_IN, pca_debito_BT, " +
                "pca_valorcartao_DB, pca_qtdparcelas_IN, pca_valorbandeira_DB) VALUES (@sequencia, @venda, @bandeira, @valor, @parcela, @debito, @cartao, @qtd, @valorbandeira)",
                P("@sequencia", pSequencia), P("@venda", pVenda), P("@bandeira", pBandeira), P("@valor", pValorParcela), P("@parcela", pParcela), P("@debito", pDebito),
                P("@cartao", pValorCartao), P("@qtd", pQtdParcelas), P("@valorbandeira", pValorBandeira));
        }

        public void RetornaParcelasVendaBalcao(int pVenda, ref DataTable pDT)
        {
            pDT = new DataTable();
            // The LEFT JOIN means an instalment whose brand is missing still comes back, with an
            // empty description.
            CN.ExecutarQuery("SELECT pca_sequencia_IN, pca_parcela_IN, pca_valorparcela_DB, pca_bandeira_IN, IFNULL(ban_descricao_VC, '') AS ban_descricao_VC, " +
                "pca_debito_BT, pca_qtdparcelas_IN, pca_valorbandeira_DB FROM parcelacartaovendabalcao LEFT JOIN bandeiras_cartoes ON ban_codigo_IN = pca_bandeira_IN " +
                "WHERE pca_venda_IN = @venda ORDER BY pca_codigo_IN", ref pDT, P("@venda", pVenda));
        }

        /// <summary>The sale by its code (or by its NFC-e number when pNFCe is above zero), with the columns the sale screen reads.</summary>
        public void RetornarPedidoPorCodigo(int pCodigo, long pNFCe, ref DataRow pDR)
        {
            // The WHERE picks the key. With pNFCe 0 and pCodigo 57 it matches sale 57; with pNFCe
            // 1234, pCodigo is ignored and the first sale with that NFC-e number is taken. Client
            // credit and nullable columns come back as 0 or '' in place of NULL.
            CN.ExecutarQuery("SELECT V.*, cli_codigo_IN, IFNULL(cli_nome_VC, '') AS cli_nome_VC, IFNULL(ven_codigo_IN, '') AS ven_codigo_IN, IFNULL(ven_nome_VC, '') AS ven_nome_VC, " +
                "IFNULL(cli_credito_DB, 0) AS TotalCredito, IFNULL(ved_valorprodutos_DB, 0) AS TotalProdutos, IFNULL(ved_numeronfce_IN, 0) AS numeronfce_IN, " +
                "IFNULL(ved_observacao_VC, '') AS observacao_VC, IFNULL(ved_tabelapreco_IN, 0) AS tabelapreco_IN, IFNULL(ved_descricaostatus_IN, '') AS descricaostatus " +
                "FROM vendabalcao V LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = ved_vendedor_IN " +
                "WHERE IF(@nfce > 0, ved_numeronfce_IN = @nfce, ved_codigo_IN = @codigo) LIMIT 1", ref pDR, P("@codigo", pCodigo), P("@nfce", pNFCe));
        }

        /// <summary>A pre-sale is recorded open: not finalized, no stock or finance yet.</summary>
        public void PreVendaRealizada(int pVenda)
        {
            // Clearing the finalized flag also reopens a sale that had been finalized.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_prevenda_BT = 1, ved_finalizada_BT = 0 WHERE ved_codigo_IN = @venda", P("@venda", pVenda));
        }

        public void ConcluirVenda(int pVenda, string pUsuario, int pCliente)
        {
            // The client is written again here, so the client chosen at finalization replaces the
            // one stored by Incluir or Alterar.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_finalizada_BT = 1, ved_datafinalizacao_DT = NOW(), ved_usuariofinalizacao_VC = @usuario, ved_cliente_IN = @cliente " +
                "WHERE ved_codigo_IN = @venda", P("@venda", pVenda), P("@usuario", pUsuario), P("@cliente", pCliente));
        }

        /// <summary>Cancels the sale: it is marked excluded and its receivable titles and card instalments go.</summary>
        public void Excluir(int pVenda, int pArmazem)
        {
            // The sale row is kept and only flagged, with the session's login recorded as the one
            // who excluded it.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_excluido_BT = 1, ved_dataexclusao_DT = NOW(), ved_usuarioexclusao_VC = @usuario WHERE ved_codigo_IN = @venda",
                P("@venda", pVenda), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
            // Instalments must go before their movements, because the subquery finds them through
            // movimentacaofinanceira; deleting the movements first would leave these rows behind.
            CN.ExecutarQuery("DELETE FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN IN (SELECT mof_codigo_IN FROM movimentacaofinanceira WHERE mof_vendabalcao_IN = @venda)",
                P("@venda", pVenda));
            CN.ExecutarQuery("DELETE FROM movimentacaofinanceira WHERE mof_vendabalcao_IN = @venda", P("@venda", pVenda));
            CN.ExecutarQuery("DELETE FROM parcelacartaovendabalcao WHERE pca_venda_IN = @venda", P("@venda", pVenda));
        }

        public void ExcluirPreVenda(int pVenda)
        {
            // The finalized-flag filter makes this do nothing on a finalized sale; unlike Excluir,
            // it touches no finance or card rows.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_excluido_BT = 1, ved_dataexclusao_DT = NOW(), ved_usuarioexclusao_VC = @usuario WHERE ved_codigo_IN = @venda AND ved_finalizada_BT = 0",
                P("@venda", pVenda), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }

        /// <summary>The serial is held by a sale not cancelled other than pVendaBalcao; pCodigoVenda gets that sale (0 when none).</summary>
        public bool NumeroDeSerieUtilizado(string pNumero, int pVendaBalcao, int pVenda, out int pCodigoVenda)
        {
            DataRow dr = null;
            // Leaving out pVendaBalcao lets the sale being edited keep its own serials, and
            // cancelled sales free theirs. Example: a serial held only by sale 8 and checked for
            // sale 8 gives false.
            CN.ExecutarQuery("SELECT nrv_vendabalcao_IN FROM vendabalcao_registro INNER JOIN vendabalcao ON ved_codigo_IN = nrv_vendabalcao_IN " +
                "WHERE nrv_numeroregistro_VC = @numero AND ved_excluido_BT = 0 AND nrv_vendabalcao_IN <> @venda LIMIT 1", ref dr, P("@numero", pNumero), P("@venda", pVendaBalcao));
            pCodigoVenda = dr == null ? 0 : System.Convert.ToInt32(dr["nrv_vendabalcao_IN"]);
            return dr != null;
        }

        public bool GerouCupomFiscal(int pVenda)
        {
            // A sale counts as having a fiscal coupon once any electronic key is stored; NULL and
            // '' count as none.
            return Existe("SELECT ved_codigo_IN FROM vendabalcao WHERE ved_codigo_IN = @venda AND IFNULL(ved_chaveeletronica_VC, '') <> ''", P("@venda", pVenda));
        }

        /// <summary>The next NFC-e number, kept in parameter 1015.</summary>
        public int ProximoCodigoNFCe()
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT glo_valor_VC FROM global WHERE glo_codigo_IN = 1015 AND glo_empresa_IN = @empresa", ref dr, P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
            int numero;
            // A missing row, a non-numeric value or a value of 0 or less gives 1. This only reads
            // the number and never advances it.
            return dr != null && int.TryParse(dr["glo_valor_VC"].ToString(), out numero) && numero > 0 ? numero : 1;
        }

        public void AtualizaNumeroNFCeParaVendaBalcao(int pVenda, int pNumero)
        {
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_numeronfce_IN = @numero WHERE ved_codigo_IN = @venda", P("@venda", pVenda), P("@numero", pNumero));
        }

        /// <summary>The service's answer; pRejeitada 1 marks the NFC-e rejected.</summary>
        public void AtualizaVendaBalcaoRetornoNFCe(int pVenda, string pRetorno, int pRejeitada)
        {
            // The rejected flag is written as given, so 0 clears an earlier rejection.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_retornonfce_VC = @retorno, ved_NFCeRejeitada_BT = @rejeitada WHERE ved_codigo_IN = @venda",
                P("@venda", pVenda), P("@retorno", pRetorno), P("@rejeitada", pRejeitada));
        }

        public void AtualizarVendaComDadosDoNFCe(int pVenda, int pNumero, string pChave)
        {
            // This sets the number and the key together; once the key is stored, GerouCupomFiscal
            // returns true.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_numeronfce_IN = @numero, ved_chaveeletronica_VC = @chave WHERE ved_codigo_IN = @venda",
                P("@venda", pVenda), P("@numero", pNumero), P("@chave", pChave));
        }

        public void AtualizaVendaBalcaoRetornoCFe(int pVenda, string pChave, long pNumero, string pRetorno, int pRejeitada)
        {
            // CF-e results use the same columns as NFC-e: key, number, return text and rejected
            // flag.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_chaveeletronica_VC = @chave, ved_numeronfce_IN = @numero, ved_retornonfce_VC = @retorno, ved_NFCeRejeitada_BT = @rejeitada " +
                "WHERE ved_codigo_IN = @venda", P("@venda", pVenda), P("@chave", pChave), P("@numero", pNumero), P("@retorno", pRetorno), P("@rejeitada", pRejeitada));
        }

        /// <summary>The sales of the period (by their date), of the clients whose name holds pCliente, with their status.</summary>
        public void RetornarVendasPorPeriodo(System.DateTime pInicio, System.DateTime pFim, string pCliente, ref DataTable pDT)
        {
            pDT = new DataTable();
            // Only the date part counts and BETWEEN includes both ends, so 1 to 31 March takes
            // every sale of the 31st. An empty pCliente becomes LIKE '%%' and matches all,
            // including sales with no client, whose name is ''. The status CASE checks in order,
            // so cancelled wins over quote and quote wins over pre-sale.
            CN.ExecutarQuery("SELECT ved_codigo_IN AS Venda, ved_datainclusao_DT AS Data, IFNULL(cli_nome_VC, '') AS Cliente, IFNULL(ven_nome_VC, '') AS Vendedor, " +
                "ved_valorliquido_DB AS Total, IFNULL(ved_numeronfce_IN, 0) AS NFCe, CASE WHEN ved_excluido_BT = 1 THEN 'CANCELADA' WHEN ved_orcamento_BT = 1 THEN 'ORÇAMENTO' " +
                "WHEN ved_finalizada_BT = 0 THEN 'PRÉ-VENDA' ELSE 'FINALIZADA' END AS Situacao FROM vendabalcao LEFT JOIN cliente ON cli_codigo_IN = ved_cliente_IN " +
                "LEFT JOIN vendedor ON ven_codigo_IN = ved_vendedor_IN WHERE DATE(ved_datainclusao_DT) BETWEEN @inicio AND @fim AND IFNULL(cli_nome_VC, '') LIKE CONCAT('%', @cliente, '%') " +
                "ORDER BY ved_codigo_IN DESC", ref pDT, P("@inicio", pInicio.Date), P("@fim", pFim.Date), P("@cliente", pCliente));
        }
        #endregion
    }
}

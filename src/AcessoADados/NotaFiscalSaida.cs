/*
 * Stores outgoing invoices: the header in notafiscalsaida, the items in itemnotafiscalsaida, and
 * the instalments in parcelanotafiscalsaida. It also records the electronic key, the tax service's
 * replies and the status as an invoice moves through authorization or cancellation. Header and
 * item writes are built from the column lists _Campos and _CamposItem, whose positions must match
 * the values arrays, with parameters named @p0, @p1 and so on. Besides full inserts, it creates
 * draft invoices straight from a purchase order or a counter sale, and supplies product, colour
 * and size rows for filling items.
 */
using System;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Outgoing invoices (notafiscalsaida), their items and instalments. nfs_status_IN: 1 waiting
    /// for authorization, 2 authorized, 3 rejected, 4 cancelled or denied.
    /// </summary>
    class NotaFiscalSaida : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "notafiscalsaida";
            _CampoPK = "nfs_codigo_IN";
        }

        /// <summary>The header columns in the order Alterar takes its values (Incluir adds status, sale, return and CNPJ).</summary>
        static readonly string[] _Campos = {
            "nfs_numero_IN", "nfs_modelo_CH", "nfs_serie_CH", "nfs_pedido_IN", "nfs_cliente_IN", "nfs_valoricms_DB", "nfs_valoricmsst_DB", "nfs_valoripi_DB",
            "nfs_valorpis_DB", "nfs_valorcofins_DB", "nfs_valornota_DB", "nfs_valordesconto_DB", "nfs_valorseguro_DB", "nfs_valorfrete_DB", "nfs_valoroutrasdespesas_DB",
            "nfs_valorprodutos_DB", "nfs_valortributos_DB", "nfs_basecalculoicms_DB", "nfs_basecalculoicmsst_DB", "nfs_usuarioemissao_VC", "nfs_transportadora_IN",
            "nfs_volume_IN", "nfs_especievolume_VC", "nfs_numeracaovolume_VC", "nfs_marcavolume_VC", "nfs_pesobruto_DB", "nfs_pesoliquido_DB",
            "nfs_informacaocomplementar_VC", "nfs_informacaoadicional_VC", "nfs_endereco_IN", "nfs_tipopagamento_IN", "nfs_condicaopagamento_IN",
            "nfs_formapagamento_IN", "nfs_banco_IN", "nfs_operacao_IN", "nfs_tipofrete_IN", "nfs_chavedevolucao_VC", "nfs_DInumero_VC", "nfs_DIregistro_DT",
            "nfs_DItipotransporte_VC", "nfs_DIAFRMM_VC", "nfs_DIformaimportacao_VC", "nfs_DIcnpjadquirente_VC", "nfs_DIufadquirente_VC", "nfs_DIufdesembaraco_VC",
            "nfs_DIlocaldesembaraco_VC", "nfs_DIdesembaraco_DT", "nfs_DIexportador_VC", "nfs_basecalculoipi_DB", "nfs_valorii_DB", "nfs_valorsiscomex_DB",
            "nfs_placa_VC", "nfs_reboque_VC", "nfs_exportaufsaida_VC", "nfs_exportalocalexportacao_VC", "nfs_exportalocaldespacho_VC", "nfs_numeropedidocompra_VC" };

        /// <summary>
        /// Item columns, in exactly the order of IncluirItem's values array; there are fifty. A
        /// column added here needs its value at the same position, or every later value lands in
        /// the wrong column.
        /// </summary>
        static readonly string[] _CamposItem = {
            "ins_notafiscalsaida_IN", "ins_produto_IN", "ins_cor_IN", "ins_tamanho_IN", "ins_quantidade_DB", "ins_preco_DB", "ins_total_DB", "ins_cfop_IN", "ins_ncm_VC",
            "ins_cest_VC", "ins_csosn_VC", "ins_percentualicms_DB", "ins_percentualicmsst_DB", "ins_percentualipi_DB", "ins_percentualpis_DB", "ins_percentualcofins_DB",
            "ins_csticms_VC", "ins_csticmsst_VC", "ins_cstipi_VC", "ins_cstpis_VC", "ins_cstcofins_VC", "ins_basecalculoicms_DB", "ins_basecalculoicmsst_DB",
            "ins_valoricms_DB", "ins_valoricmsst_DB", "ins_valoripi_DB", "ins_valorpis_DB", "ins_valorcofins_DB", "ins_item_IN", "ins_mva_DB", "ins_origem_IN",
            "ins_valorseguro_DB", "ins_valorfrete_DB", "ins_valordesconto_DB", "ins_valoroutrasdespesas_DB", "ins_valortributos_DB", "ins_peso_DB",
            "ins_percentualii_DB", "ins_valorii_DB", "ins_valorsiscomex_DB", "ins_basecalculoii_DB", "ins_basecalculoipi_DB", "ins_basecalculopis_DB",
            "ins_basecalculocofins_DB", "ins_valoricmsinterestadual_DB", "ins_valoricmsintra_DB", "ins_icmsstintra_DB", "ins_icmsinterestadual_DB",
            "ins_mvaoriginal_DB", "ins_fcp_DB" };

        static MySqlParameter[] Parametros(object[] pValores)
        {
            return pValores.Select((v, i) => P("@p" + i, v)).ToArray();
        }

        void Inserir(string pTabela, string[] pCampos, object[] pValores)
        {
            // Table and column names are joined into the text from the fixed lists in this class,
            // while values travel only as parameters. For three columns the text reads INSERT INTO
            // t (a, b, c) VALUES (@p0, @p1, @p2). The placeholders are counted from pCampos, so
            // pValores must have the same length.
            CN.ExecutarQuery("INSERT INTO " + pTabela + " (" + string.Join(", ", pCampos) + ") VALUES (" +
                string.Join(", ", pCampos.Select((c, i) => "@p" + i)) + ")", Parametros(pValores));
        }

        public void Incluir(ref int pCodigo, string pNumero, string pModelo, string pSerie, int pPedido, int pCliente, double pICMS, double pICMSST, double pIPI,
            double pPIS, double pCOFINS, double pValorNota, double pDesconto, double pSeguro, double pFrete, double pOutrasDespesas, double pProdutos, double pTributos,
            double pBaseICMS, double pBaseICMSST, string pUsuario, int pTransportadora, int pVolume, string pEspecie, string pNumeracao, string pMarca,
            double pPesoBruto, double pPesoLiquido, string pInformacaoComplementar, string pInformacaoAdicional, int pStatus, string pStatusDescricao,
            int pEndereco, int pTipoPagamento, int pCondicaoPagamento, int pFormaPagamento, int pBanco, int pOperacao, int pTipoFrete, string pChaveDevolucao,
            string pDINumero, DateTime pDIRegistro, string pDITipoTransporte, string pDIAFRMM, string pDIFormaImportacao, string pDICNPJAdquirente,
            string pDIUFAdquirente, string pDIUFDesembaraco, string pDILocalDesembaraco, DateTime pDIDesembaraco, string pDIExportador, double pBaseIPI,
            double pII, double pSisComex, int pVendaBalcao, int pDevolucao, string pPlaca, string pReboque, string pExportaUFSaida, string pExportaLocalExportacao,
            string pExportaLocalDespacho, string pCNPJ, string pNumeroPedidoCompra)
        {
            // The values follow _Campos for the first 57 entries. Then come the seven extra
            // columns named in the next statement, the last two being the company from the shared
            // dllConexao.Ambiente instance and the local clock as the emission date. That gives 64
            // values for 64 columns.
            object[] valores = { pNumero, pModelo, pSerie, pPedido, pCliente, pICMS, pICMSST, pIPI, pPIS, pCOFINS, pValorNota, pDesconto, pSeguro, pFrete,
                pOutrasDespesas, pProdutos, pTributos, pBaseICMS, pBaseICMSST, pUsuario, pTransportadora, pVolume, pEspecie, pNumeracao, pMarca, pPesoBruto,
                pPesoLiquido, pInformacaoComplementar, pInformacaoAdicional, pEndereco, pTipoPagamento, pCondicaoPagamento, pFormaPagamento, pBanco, pOperacao,
                pTipoFrete, pChaveDevolucao, pDINumero, pDIRegistro, pDITipoTransporte, pDIAFRMM, pDIFormaImportacao, pDICNPJAdquirente, pDIUFAdquirente,
                pDIUFDesembaraco, pDILocalDesembaraco, pDIDesembaraco, pDIExportador, pBaseIPI, pII, pSisComex, pPlaca, pReboque, pExportaUFSaida,
                pExportaLocalExportacao, pExportaLocalDespacho, pNumeroPedidoCompra, pStatus, pStatusDescricao, pVendaBalcao, pDevolucao, pCNPJ,
                dllConexao.Ambiente.ObterInstancia().Empresa, DateTime.Now };
            // Concat keeps _Campos first, so the positions of the shared columns line up with
            // Alterar's.
            Inserir("notafiscalsaida", _Campos.Concat(new[] { "nfs_status_IN", "nfs_status_VC", "nfs_vendabalcao_IN", "nfs_devolucao_IN", "nfs_CNPJ_VC",
                "nfs_empresa_IN", "nfs_dataemissao_DT" }).ToArray(), valores);
            DataRow dr = null;
            // The new code is read back on the same path as the insert, relying on MySQL's
            // per-connection LAST_INSERT_ID.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            pCodigo = Convert.ToInt32(dr["codigo"]);
        }

        public void Alterar(int pCodigo, string pNumero, string pModelo, string pSerie, string pPedido, int pCliente, double pICMS, double pICMSST, double pIPI,
            double pPIS, double pCOFINS, double pValorNota, double pDesconto, double pSeguro, double pFrete, double pOutrasDespesas, double pProdutos, double pTributos,
            double pBaseICMS, double pBaseICMSST, string pUsuario, int pTransportadora, int pVolume, string pEspecie, string pNumeracao, string pMarca,
            double pPesoBruto, double pPesoLiquido, string pInformacaoComplementar, string pInformacaoAdicional, int pEndereco, int pTipoPagamento,
            int pCondicaoPagamento, int pFormaPagamento, int pBanco, int pOperacao, int pTipoFrete, string pChaveDevolucao, string pDINumero, DateTime pDIRegistro,
            string pDITipoTransporte, string pDIAFRMM, string pDIFormaImportacao, string pDICNPJAdquirente, string pDIUFAdquirente, string pDIUFDesembaraco,
            string pDILocalDesembaraco, DateTime pDIDesembaraco, string pDIExportador, double pBaseIPI, double pII, double pSisComex, string pPlaca,
            string pReboque, string pExportaUFSaida, string pExportaLocalExportacao, string pExportaLocalDespacho, string pNumeroPedidoCompra)
        {
            // Alterar takes the order as text. An empty field is stored as "0"; any other text
            // goes in unchanged.
            object[] valores = { pNumero, pModelo, pSerie, pPedido == "" ? "0" : pPedido, pCliente, pICMS, pICMSST, pIPI, pPIS, pCOFINS, pValorNota, pDesconto,
                pSeguro, pFrete, pOutrasDespesas, pProdutos, pTributos, pBaseICMS, pBaseICMSST, pUsuario, pTransportadora, pVolume, pEspecie, pNumeracao, pMarca,
                pPesoBruto, pPesoLiquido, pInformacaoComplementar, pInformacaoAdicional, pEndereco, pTipoPagamento, pCondicaoPagamento, pFormaPagamento, pBanco,
                pOperacao, pTipoFrete, pChaveDevolucao, pDINumero, pDIRegistro, pDITipoTransporte, pDIAFRMM, pDIFormaImportacao, pDICNPJAdquirente, pDIUFAdquirente,
                pDIUFDesembaraco, pDILocalDesembaraco, pDIDesembaraco, pDIExportador, pBaseIPI, pII, pSisComex, pPlaca, pReboque, pExportaUFSaida,
                pExportaLocalExportacao, pExportaLocalDespacho, pNumeroPedidoCompra, pCodigo };
            // Each _Campos column is paired with @p at its index. The key parameter is @p57, which
            // is _Campos.Length, so pCodigo must be the last value. Status, company, CNPJ, counter
            // sale, return flag and emission date are not among these columns, so an update leaves
            // them untouched.
            CN.ExecutarQuery("UPDATE notafiscalsaida SET " + string.Join(", ", _Campos.Select((c, i) => c + " = @p" + i)) + " WHERE nfs_codigo_IN = @p" + _Campos.Length,
                Parametros(valores));
        }

        public void IncluirItem(int pNotaFiscal, int pProduto, int pCor, int pTamanho, double pQuantidade, double pPreco, double pTotal, int pCFOP, string pNCM,
            string pCEST, string pCSOSN, double pPercICMS, double pPercICMSST, double pPercIPI, double pPercPIS, double pPercCOFINS, string pCSTICMS,
            string pCSTICMSST, string pCSTIPI, string pCSTPIS, string pCSTCOFINS, double pBaseICMS, double pBaseICMSST, double pICMS, double pICMSST, double pIPI,
            double pPIS, double pCOFINS, int pItem, double pMVA, int pOrigem, double pSeguro, double pFrete, double pDesconto, double pOutrasDespesas,
            double pTributos, double pPeso, double pPercII, double pII, double pSisComex, double pBaseII, double pBaseIPI, double pBasePIS, double pBaseCOFINS,
            double pICMSInterestadual, double pICMSIntra, double pICMSSTIntra, double pPercICMSInterestadual, double pMVAOriginal, double pFCP)
        {
            // The value order must match _CamposItem exactly. Near the end, for example,
            // pICMSSTIntra goes to ins_icmsstintra_DB and pPercICMSInterestadual to
            // ins_icmsinterestadual_DB.
            Inserir("itemnotafiscalsaida", _CamposItem, new object[] { pNotaFiscal, pProduto, pCor, pTamanho, pQuantidade, pPreco, pTotal, pCFOP, pNCM, pCEST,
                pCSOSN, pPercICMS, pPercICMSST, pPercIPI, pPercPIS, pPercCOFINS, pCSTICMS, pCSTICMSST, pCSTIPI, pCSTPIS, pCSTCOFINS, pBaseICMS, pBaseICMSST, pICMS,
                pICMSST, pIPI, pPIS, pCOFINS, pItem, pMVA, pOrigem, pSeguro, pFrete, pDesconto, pOutrasDespesas, pTributos, pPeso, pPercII, pII, pSisComex, pBaseII,
                pBaseIPI, pBasePIS, pBaseCOFINS, pICMSInterestadual, pICMSIntra, pICMSSTIntra, pPercICMSInterestadual, pMVAOriginal, pFCP });
        }

        public void ExcluirItensNotaFiscalSaida(int pCodigo)
        {
            // Clears every item of the invoice.
            CN.ExecutarQuery("DELETE FROM itemnotafiscalsaida WHERE ins_notafiscalsaida_IN = @codigo", P("@codigo", pCodigo));
        }

        public void IncluirParcelaPedidoVenda(int pCodigo, int pEmpresa, string pSerie, int pParcela, DateTime pVencimento, double pValor)
        {
            // Adds one instalment. pCodigo here is the invoice's code, which fills
            // pns_notafiscalsaida_IN.
            CN.ExecutarQuery("INSERT INTO parcelanotafiscalsaida (pns_notafiscalsaida_IN, pns_empresa_IN, pns_serie_CH, pns_parcela_IN, pns_vencimento_DT, pns_valor_DB) " +
                "VALUES (@codigo, @empresa, @serie, @parcela, @vencimento, @valor)", P("@codigo", pCodigo), P("@empresa", pEmpresa), P("@serie", pSerie),
                P("@parcela", pParcela), P("@vencimento", pVencimento), P("@valor", pValor));
        }

        public void ExcluirParcelasNotaFiscalSaida(int pCodigo)
        {
            // Clears every instalment of the invoice.
            CN.ExecutarQuery("DELETE FROM parcelanotafiscalsaida WHERE pns_notafiscalsaida_IN = @codigo", P("@codigo", pCodigo));
        }

        /// <summary>Deletes an invoice that was not authorized, with its items and instalments.</summary>
        public void ExcluirNotaFiscalSaida(int pCodigo, int pNumero)
        {
            ExcluirItensNotaFiscalSaida(pCodigo);
            ExcluirParcelasNotaFiscalSaida(pCodigo);
            // The header goes only when both code and number match, and an authorized invoice
            // (status 2) is never removed by this statement.
            CN.ExecutarQuery("DELETE FROM notafiscalsaida WHERE nfs_codigo_IN = @codigo AND nfs_numero_IN = @numero AND nfs_status_IN <> 2",
                P("@codigo", pCodigo), P("@numero", pNumero));
        }

        /// <summary>The number is in use by another invoice of the company.</summary>
        public bool VerificaNFeExiste(string pNumero)
        {
            // Limited to the current company, so the same number under another company does not
            // count.
            return Existe("SELECT nfs_codigo_IN FROM notafiscalsaida WHERE nfs_numero_IN = @numero AND nfs_empresa_IN = @empresa",
                P("@numero", pNumero), P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
        }

        /// <summary>The invoice with its client, operation and carrier names.</summary>
        public void RetornarNotaFiscalPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // The LEFT JOINs keep the invoice even without a client, operation or carrier. IFNULL
            // turns their missing names into empty strings.
            CN.ExecutarQuery("SELECT notafiscalsaida.*, IFNULL(cli_razao_VC, '') AS cli_razao_VC, IFNULL(oes_descricao_VC, '') AS oes_descricao_VC, " +
                "IFNULL(tra_razaosocial_VC, '') AS tra_razaosocial_VC FROM notafiscalsaida LEFT JOIN cliente ON cli_codigo_IN = nfs_cliente_IN " +
                "LEFT JOIN configuracaoes ON oes_codigo_IN = nfs_operacao_IN LEFT JOIN transportadora ON tra_codigo_IN = nfs_transportadora_IN " +
                "WHERE nfs_codigo_IN = @codigo", ref pDR, P("@codigo", pCodigo));
        }

        /// <summary>The items with the product reference, name, unit, colour and size.</summary>
        public void RetornarItensNotaFiscal(int pCodigo, ref DataTable pDT)
        {
            // The INNER JOIN keeps only items whose product row exists. A missing unit shows as
            // "UN", and a missing colour or size as "". Rows come in item-number order.
            CN.ExecutarQuery("SELECT itemnotafiscalsaida.*, pro_referencia_CH, pro_descricao_VC, IFNULL(uni_referencia_CH, 'UN') AS uni_referencia_CH, " +
                "IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC FROM itemnotafiscalsaida " +
                "INNER JOIN produto ON pro_codigo_IN = ins_produto_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN " +
                "LEFT JOIN cor ON cor_codigo_IN = ins_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = ins_tamanho_IN " +
                "WHERE ins_notafiscalsaida_IN = @codigo ORDER BY ins_item_IN", ref pDT, P("@codigo", pCodigo));
        }

        public void RetornarParcelasNotaFiscal(int pCodigo, ref DataTable pDT)
        {
            // Instalments in instalment-number order.
            CN.ExecutarQuery("SELECT * FROM parcelanotafiscalsaida WHERE pns_notafiscalsaida_IN = @codigo ORDER BY pns_parcela_IN", ref pDT, P("@codigo", pCodigo));
        }

        public string RetornaChaveEletronicaPorCodigoNFe(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(nfs_chaveeletronica_VC, '') AS chave FROM notafiscalsaida WHERE nfs_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            // An invoice not found and an invoice with no key both give "".
            return dr == null ? "" : dr["chave"].ToString();
        }

        /// <summary>The key and the service's answer; the send date is set with the first key.</summary>
        public void AtualizarChaveEletronica(int pCodigo, string pChave, string pRetorno)
        {
            // The send date is set only once. An empty key keeps whatever date is stored. A
            // non-empty key keeps an existing date and fills NOW() only when the date is still
            // null, so a later resend does not move the first send date.
            CN.ExecutarQuery("UPDATE notafiscalsaida SET nfs_chaveeletronica_VC = @chave, nfs_retornosefaz_VC = @retorno, " +
                "nfs_enviosefaz_DT = IF(@chave = '', nfs_enviosefaz_DT, IFNULL(nfs_enviosefaz_DT, NOW())) WHERE nfs_codigo_IN = @codigo",
                P("@chave", pChave), P("@retorno", pRetorno), P("@codigo", pCodigo));
        }

        /// <summary>The situation's text and its code (AUTORIZADA 2, REJEITADA or ERRO 3, CANCELADA or DENEGADA 4).</summary>
        public void AtualizarSituacaoDanfe(int pCodigo, string pSituacao)
        {
            // Traced: "AUTORIZADA" gives 2, "CANCELADA" or "DENEGADA" gives 4, "" gives 1, and any
            // other text, such as "REJEITADA" or "ERRO", gives 3. The comparison is exact and
            // case-sensitive, so "autorizada" gives 3.
            int status = pSituacao == "AUTORIZADA" ? 2 : pSituacao == "CANCELADA" || pSituacao == "DENEGADA" ? 4 : pSituacao == "" ? 1 : 3;
            CN.ExecutarQuery("UPDATE notafiscalsaida SET nfs_status_VC = @situacao, nfs_status_IN = @status WHERE nfs_codigo_IN = @codigo",
                P("@situacao", pSituacao), P("@status", status), P("@codigo", pCodigo));
        }

        public void AtualizarNFeCancelada(int pCodigo, string pRetorno, string pProtocolo)
        {
            // Stores the cancellation reply and protocol, with the user taken from the shared
            // environment's login. The status columns are not touched here; AtualizarSituacaoDanfe
            // or AtualizaStatusDeNFeParaCancelada set them.
            CN.ExecutarQuery("UPDATE notafiscalsaida SET nfs_retornocancelamento_VC = @retorno, nfs_protocolocancelamento_VC = @protocolo, " +
                "nfs_usuariocancelamento_VC = @usuario WHERE nfs_codigo_IN = @codigo", P("@retorno", pRetorno), P("@protocolo", pProtocolo),
                P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario), P("@codigo", pCodigo));
        }

        /// <summary>An invoice reversed after 24 hours by the entry invoice number pNumeroEstorno is cancelled.</summary>
        public void AtualizaStatusDeNFeParaCancelada(int pCodigo, long pNumeroEstorno)
        {
            // Sets status 4 and text CANCELADA in one statement and records the reversing entry
            // invoice's number.
            CN.ExecutarQuery("UPDATE notafiscalsaida SET nfs_status_IN = 4, nfs_status_VC = 'CANCELADA', nfs_estornadapor_IN = @numero WHERE nfs_codigo_IN = @codigo",
                P("@numero", pNumeroEstorno), P("@codigo", pCodigo));
        }

        /// <summary>The key of the order's authorized invoice (number pNumero, or the last when 0).</summary>
        public string RetornaChaveEletronicaDePedidoAutorizadoPorCodigoPedido(int pPedido, int pNumero)
        {
            DataRow dr = null;
            // The clause (@numero = 0 OR ...) makes 0 match any number. When several authorized
            // invoices share the order, the one with the highest code is taken.
            CN.ExecutarQuery("SELECT nfs_chaveeletronica_VC FROM notafiscalsaida WHERE nfs_pedido_IN = @pedido AND nfs_status_IN = 2 AND (@numero = 0 OR nfs_numero_IN = @numero) " +
                "ORDER BY nfs_codigo_IN DESC LIMIT 1", ref dr, P("@pedido", pPedido), P("@numero", pNumero));
            return dr == null ? "" : dr["nfs_chaveeletronica_VC"].ToString();
        }

        public int RetornaNumeroNFePorEletronica(string pChave)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT nfs_numero_IN FROM notafiscalsaida WHERE nfs_chaveeletronica_VC = @chave LIMIT 1", ref dr, P("@chave", pChave));
            // 0 means no invoice carries that key.
            return dr == null ? 0 : Convert.ToInt32(dr["nfs_numero_IN"]);
        }

        /// <summary>
        /// A shared SELECT for filling items. The LEFT JOINs give one row per colour/size of the
        /// product, or a single row with zeros and blanks when it has none. The price falls back
        /// from the SKU's price to the product's sale price, then to 0. CSOSN defaults to 102 and
        /// origin to 0 when unset.
        /// </summary>
        private const string _ProdutoNFe = "SELECT pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS pro_ncm_VC, IFNULL(pro_CEST_VC, '') AS pro_CEST_VC, " +
            "IFNULL(pro_CSOSN_IN, 102) AS pro_CSOSN_IN, IFNULL(pro_origem_IN, 0) AS pro_origem_IN, IFNULL(uni_referencia_CH, 'UN') AS uni_referencia_CH, " +
            "IFNULL(pct_cor_IN, 0) AS pct_cor_IN, IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, IFNULL(pct_tamanho_IN, 0) AS pct_tamanho_IN, " +
            "IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC, IFNULL(pct_preco_DB, IFNULL(pro_precovenda_DB, 0)) AS pct_preco_DB, IFNULL(pct_peso_DB, 0) AS pct_peso_DB " +
            "FROM produto LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN LEFT JOIN produtocortamanho ON pct_produto_IN = pro_codigo_IN " +
            "LEFT JOIN cor ON cor_codigo_IN = pct_cor_IN LEFT JOIN tamanho ON tam_codigo_IN = pct_tamanho_IN WHERE pro_codigo_IN = @produto";

        /// <summary>The product's colours and sizes with price and weight, and its fiscal data.</summary>
        public DataTable RetornarSkusParaNFe(int pProduto)
        {
            DataTable dt = null;
            // Rows come ordered by SKU code.
            CN.ExecutarQuery(_ProdutoNFe + " ORDER BY pct_codigo_IN", ref dt, P("@produto", pProduto));
            return dt;
        }

        /// <summary>The product in one colour and size (or its first), with its fiscal data.</summary>
        public DataRow RetornarProdutoParaNFe(int pProduto, int pCor, int pTamanho)
        {
            DataRow dr = null;
            // The boolean pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho sorts DESC, so an exact
            // colour-and-size match (1) comes before the rest (0). With no match, the lowest SKU
            // code wins, so an existing product always yields a row even for a colour or size it
            // lacks.
            CN.ExecutarQuery(_ProdutoNFe + " ORDER BY pct_cor_IN = @cor AND pct_tamanho_IN = @tamanho DESC, pct_codigo_IN LIMIT 1", ref dr,
                P("@produto", pProduto), P("@cor", pCor), P("@tamanho", pTamanho));
            return dr;
        }

        /// <summary>
        /// An invoice awaiting completion made of a purchase: its delivered items at their cost, the
        /// issuer's CNPJ pCNPJ; pCodigo gets the invoice. False when the purchase has no item to invoice.
        /// </summary>
        public bool IncluirNFe_BaseadoEmCompra(int pCompra, string pCNPJ, ref int pCodigo)
        {
            DataTable itens = null;
            // A positive delivered quantity is used; otherwise the ordered quantity. Ordered 10
            // and delivered 6 invoices 6; ordered 10 and delivered 0 invoices 10.
            CN.ExecutarQuery("SELECT ipc_produto_IN, ipc_cor_IN, ipc_tamanho_IN, IF(ipc_quantidadeentregue_DB > 0, ipc_quantidadeentregue_DB, ipc_quantidade_DB) AS qtd, ipc_custo_DB, " +
                "IFNULL(pro_ncm_VC, '') AS ncm, IFNULL(pro_origem_IN, 0) AS origem FROM itenspedidocompra INNER JOIN produto ON pro_codigo_IN = ipc_produto_IN " +
                "WHERE ipc_pedidocompra_IN = @compra ORDER BY ipc_codigo_IN", ref itens, P("@compra", pCompra));
            // With no items, no header is written and pCodigo keeps its value.
            if (itens.Rows.Count == 0) return false;
            double total = 0;
            // This sum becomes both the products total and the invoice total, with no taxes,
            // freight or discount added. For 6 × 12.50 and 10 × 3.00 it is 105.00.
            foreach (DataRow r in itens.Rows) total += Convert.ToDouble(r["qtd"]) * Convert.ToDouble(r["ipc_custo_DB"]);
            // The order, client and address are written as 0, and the purchase is linked through
            // nfs_pedidocompra_IN. Status 1 with its text marks the invoice as waiting for
            // authorization.
            Inserir("notafiscalsaida", new[] { "nfs_empresa_IN", "nfs_pedido_IN", "nfs_cliente_IN", "nfs_endereco_IN", "nfs_pedidocompra_IN", "nfs_CNPJ_VC", "nfs_status_IN",
                "nfs_status_VC", "nfs_usuarioemissao_VC", "nfs_valorprodutos_DB", "nfs_valornota_DB", "nfs_dataemissao_DT" }, new object[] { dllConexao.Ambiente.ObterInstancia().Empresa,
                0, 0, 0, pCompra, pCNPJ, 1, "Aguardando Autorização", dllConexao.Ambiente.ObterInstancia().LoginUsuario, total, total, DateTime.Now });
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            // The invoice's code is read right after its insert, before any item insert can change
            // LAST_INSERT_ID.
            pCodigo = Convert.ToInt32(dr["codigo"]);
            // Items are numbered from 1 in purchase-item order, each with total = quantity × cost,
            // the same figures summed above.
            int item = 0;
            foreach (DataRow r in itens.Rows)
                Inserir("itemnotafiscalsaida", new[] { "ins_notafiscalsaida_IN", "ins_item_IN", "ins_produto_IN", "ins_cor_IN", "ins_tamanho_IN", "ins_quantidade_DB", "ins_preco_DB",
                    "ins_total_DB", "ins_ncm_VC", "ins_origem_IN" }, new object[] { pCodigo, ++item, r["ipc_produto_IN"], r["ipc_cor_IN"], r["ipc_tamanho_IN"], r["qtd"],
                    r["ipc_custo_DB"], Convert.ToDouble(r["qtd"]) * Convert.ToDouble(r["ipc_custo_DB"]), r["ncm"], r["origem"] });
            return true;
        }
        #region Venda balcão
        /// <summary>
        /// An NF-e (model 55, series 1, not yet sent) of the counter sale with its client, totals and
        /// items (CFOP 5102, the products' NCM, CSOSN and origin); pCodigo gets the invoice's code and
        /// the sale is marked as having one.
        /// </summary>
        public bool IncluirNotaFiscalLote_PDV(int pVenda, int pNotaFiscal, int pSerie, ref int pCodigo, string pCNPJ)
        {
            // INSERT ... SELECT copies the sale header in one statement. Client, net value,
            // discount, products and extras come from vendabalcao, and the volume defaults to 1.
            // Model 55, operation 1, freight type 9 and status 1 'DIGITADA' are fixed, the order
            // is 0, and nfs_vendabalcao_IN keeps the sale's code.
            CN.ExecutarQuery("INSERT INTO notafiscalsaida (nfs_modelo_CH, nfs_serie_CH, nfs_pedido_IN, nfs_cliente_IN, nfs_valornota_DB, nfs_valordesconto_DB, nfs_valorprodutos_DB, " +
                "nfs_valoroutrasdespesas_DB, nfs_usuarioemissao_VC, nfs_volume_IN, nfs_operacao_IN, nfs_tipofrete_IN, nfs_status_IN, nfs_status_VC, nfs_vendabalcao_IN, nfs_devolucao_IN, " +
                "nfs_CNPJ_VC, nfs_empresa_IN, nfs_dataemissao_DT) SELECT '55', @serie, 0, ved_cliente_IN, ved_valorliquido_DB, ved_valordesconto_DB, ved_valorprodutos_DB, " +
                "ved_valoracrescimo_DB, @usuario, IFNULL(ved_volume_IN, 1), 1, 9, 1, 'DIGITADA', ved_codigo_IN, 0, @cnpj, @empresa, NOW() FROM vendabalcao WHERE ved_codigo_IN = @venda",
                P("@serie", pSerie.ToString()), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario), P("@cnpj", pCNPJ),
                P("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa), P("@venda", pVenda));
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            // The invoice code is read before the item insert, which uses it as the parent of
            // every item.
            pCodigo = Convert.ToInt32(dr["codigo"]);
            // Every item of the sale is copied, keeping its own sequence as the item number and
            // its price and total as sold. All items get CFOP 5102. NCM, CSOSN (102 when unset)
            // and origin (0 when unset) come from the product.
            CN.ExecutarQuery("INSERT INTO itemnotafiscalsaida (ins_notafiscalsaida_IN, ins_produto_IN, ins_cor_IN, ins_tamanho_IN, ins_quantidade_DB, ins_preco_DB, ins_total_DB, " +
                "ins_cfop_IN, ins_ncm_VC, ins_csosn_VC, ins_item_IN, ins_origem_IN) SELECT @nota, ive_produto_IN, ive_cor_IN, ive_tamanho_IN, ive_quantidade_DB, ive_preco_DB, " +
                "ive_totalitem_DB, 5102, IFNULL(pro_ncm_VC, ''), IFNULL(pro_CSOSN_IN, 102), ive_sequencia_IN, IFNULL(pro_origem_IN, 0) FROM itemvendabalcao " +
                "INNER JOIN produto ON pro_codigo_IN = ive_produto_IN WHERE ive_venda_IN = @venda ORDER BY ive_sequencia_IN", P("@nota", pCodigo), P("@venda", pVenda));
            // Flags the sale as having generated an NF-e and stores the invoice's code on it,
            // linking the two both ways.
            CN.ExecutarQuery("UPDATE vendabalcao SET ved_gerounfe_BT = 1, ved_notafiscalsaida_IN = @nota WHERE ved_codigo_IN = @venda", P("@nota", pCodigo), P("@venda", pVenda));
            // Success is judged only by the code read back being positive.
            return pCodigo > 0;
        }
        #endregion
    }
}

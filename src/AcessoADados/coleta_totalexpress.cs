/*
 * Tracks the shipments handed to carriers and the orders inside them, all through CN queries. A
 * shipment is kept per carrier service. RetornaCodigoColetaAguardandoEnvioPorServico finds the
 * open one, and its result can go straight into Incluir, which inserts only while the code is
 * still 0. Orders join a shipment through itens_coleta_totalexpress.Incluir. After dispatch,
 * AtualizarEnvioRemessa_Mandae sets status 1, so the next order of that service opens a new
 * shipment; each carrier answer is logged in logenvioremessa.
 */
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// The shipments (collections) handed to the integrated carriers: each gathers orders of one
    /// service until it is sent (status 0 awaiting, 1 sent), with the carrier's answers logged.
    /// </summary>
    class coleta_totalexpress : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "coleta_totalexpress";
            _CampoPK = "ctx_codigo_IN";
        }

        /// <summary>The carrier's service mapped to the store's shipping type, 0 when none.</summary>
        public void RetornaCodigodoServicoPorServicoTransportadora(string pServico, int pTransportadora, ref int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT cts_codigo_IN FROM coleta_totalexpress_servico WHERE cts_servicovtex_VC = @servico AND cts_transportadora_IN = @transportadora",
                ref dr, P("@servico", pServico), P("@transportadora", pTransportadora));
            // A null dr, taken as no mapping, gives 0. The service text is matched together with
            // the carrier, so the same text can map to different codes for different carriers.
            pCodigo = dr == null ? 0 : int.Parse(dr["cts_codigo_IN"].ToString());
        }

        /// <summary>The shipment the order is in for that service, 0 when none.</summary>
        public void RetornaCodigoColetaPorPedidoEServico(int pPedido, int pServico, ref int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT MAX(icx_coleta_IN) AS coleta FROM itens_coleta_totalexpress WHERE icx_pedido_IN = @pedido AND icx_servico_IN = @servico",
                ref dr, P("@pedido", pPedido), P("@servico", pServico));
            // MAX always returns one row, holding NULL when the order is in no shipment of that
            // service. ToString of that NULL is empty, which is why the empty test, not only the
            // null test, yields 0. If the order sits in several shipments of the service, the
            // highest code wins.
            pCodigo = dr == null || dr["coleta"].ToString() == "" ? 0 : int.Parse(dr["coleta"].ToString());
        }

        /// <summary>The shipment of that service still awaiting dispatch, 0 when none.</summary>
        public void RetornaCodigoColetaAguardandoEnvioPorServico(ref int pCodigo, int pServico)
        {
            DataRow dr = null;
            // When several shipments of the service are still awaiting dispatch, MAX picks the
            // most recently opened one. As above, no match comes back as NULL and becomes 0
            // through the empty test.
            CN.ExecutarQuery("SELECT MAX(ctx_codigo_IN) AS coleta FROM coleta_totalexpress WHERE ctx_servico_IN = @servico AND ctx_status_IN = 0", ref dr, P("@servico", pServico));
            pCodigo = dr == null || dr["coleta"].ToString() == "" ? 0 : int.Parse(dr["coleta"].ToString());
        }

        /// <summary>Opens a shipment when pCodigo is 0, and returns its code there.</summary>
        public void Incluir(int pEmpresa, int pTransportadora, int pServico, string pIntegracao, ref int pCodigo)
        {
            // A nonzero code means the shipment already exists, so nothing is inserted and the
            // code stays as passed.
            if (pCodigo != 0) return;
            // Every shipment starts at status 0, with its inclusion time taken from the database
            // clock.
            CN.ExecutarQuery("INSERT INTO coleta_totalexpress (ctx_empresa_IN, ctx_transportadora_IN, ctx_servico_IN, ctx_integracao_VC, ctx_status_IN, ctx_datainclusao_DT) " +
                "VALUES (@empresa, @transportadora, @servico, @integracao, 0, NOW())", P("@empresa", pEmpresa), P("@transportadora", pTransportadora),
                P("@servico", pServico), P("@integracao", pIntegracao));
            DataRow dr = null;
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            // LAST_INSERT_ID belongs to this connection, so it has to be read right after the
            // INSERT above.
            pCodigo = int.Parse(dr["codigo"].ToString());
        }

        public bool VerificaRemessaEnviada(int pCodigo)
        {
            // True only for status 1, which within this class only AtualizarEnvioRemessa_Mandae
            // sets; an unknown code gives false.
            return Existe("SELECT 1 FROM coleta_totalexpress WHERE ctx_codigo_IN = @codigo AND ctx_status_IN = 1", P("@codigo", pCodigo));
        }

        /// <summary>Logs one of the carrier's answers to the shipment.</summary>
        public void AtualizarRetornoEnvioRemessa_Mandae(int pCodigo, string pRetorno)
        {
            // Each call inserts a new row and never updates one, so every answer is kept;
            // RetornaLogTransmissao reads them back in the order they were written.
            CN.ExecutarQuery("INSERT INTO logenvioremessa (ler_remessa_IN, ler_retorno_TX, ler_data_DT) VALUES (@remessa, @retorno, NOW())",
                P("@remessa", pCodigo), P("@retorno", pRetorno));
        }

        /// <summary>The shipment was sent: the carrier's pickup id, number and link.</summary>
        public void AtualizarEnvioRemessa_Mandae(int pCodigo, string pID, string pNumero, string pLink, string pRetorno)
        {
            // Status 1 takes the shipment out of RetornaCodigoColetaAguardandoEnvioPorServico's
            // reach. The latest answer is kept on the shipment row itself as well as in the log.
            CN.ExecutarQuery("UPDATE coleta_totalexpress SET ctx_status_IN = 1, ctx_dataenvio_DT = NOW(), ctx_idretorno_VC = @id, ctx_numeroretorno_VC = @numero, " +
                "ctx_linkretorno_VC = @link, ctx_retorno_TX = @retorno WHERE ctx_codigo_IN = @codigo", P("@id", pID), P("@numero", pNumero), P("@link", pLink),
                P("@retorno", pRetorno), P("@codigo", pCodigo));
        }

        public void RetornaLogTransmissao(int pCodigo, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT ler_retorno_TX, ler_data_DT FROM logenvioremessa WHERE ler_remessa_IN = @remessa ORDER BY ler_codigo_IN", ref pDT, P("@remessa", pCodigo));
        }

        /// <summary>The shipments, newest first, with their carrier, service and number of orders.</summary>
        public void RetornarRemessas(ref DataTable pDT)
        {
            // The backticked aliases carry accents and symbols into the grid headers. The LEFT
            // JOINs keep a shipment whose carrier or service row is missing, showing an empty
            // service name. The Pedidos count runs per shipment, so one with no items shows 0.
            CN.ExecutarQuery("SELECT ctx_codigo_IN AS Remessa, tra_razaosocial_VC AS Transportadora, IFNULL(cts_nomeservico_VC, '') AS `Serviço`, " +
                "IF(ctx_status_IN = 1, 'Enviada', 'Aguardando envio') AS `Situação`, ctx_datainclusao_DT AS Inclusao, ctx_dataenvio_DT AS Envio, " +
                "IFNULL(ctx_numeroretorno_VC, '') AS `Nº Coleta`, (SELECT COUNT(*) FROM itens_coleta_totalexpress WHERE icx_coleta_IN = ctx_codigo_IN) AS Pedidos " +
                "FROM coleta_totalexpress LEFT JOIN transportadora ON tra_codigo_IN = ctx_transportadora_IN LEFT JOIN coleta_totalexpress_servico ON cts_codigo_IN = ctx_servico_IN " +
                "ORDER BY ctx_codigo_IN DESC", ref pDT);
        }

        /// <summary>The shipment's orders with what the carrier's request carries: addressee, invoice, value and service.</summary>
        public void RetornarPedidosDaRemessa(int pCodigo, ref DataTable pDT)
        {
            // CPF_CNPJ uses the CNPJ when it is filled and the CPF otherwise, and the recipient
            // falls back to the client's name. The invoice joined is the one with the highest code
            // for the order, so a later invoice takes the place of an earlier one. The INNER JOINs
            // drop an item whose order or client row is missing.
            CN.ExecutarQuery("SELECT ped_codigo_IN, ped_valor_DB, IFNULL(cli_telefone_VC, '') AS cli_telefone_VC, IFNULL(cli_ddd_IN, 0) AS cli_ddd_IN, " +
                "IFNULL(cli_email_VC, '') AS cli_email_VC, IF(IFNULL(cli_cnpj_VC, '') = '', IFNULL(cli_cpf_VC, ''), cli_cnpj_VC) AS CPF_CNPJ, " +
                "IFNULL(end_nomerecebedor_VC, cli_nome_VC) AS end_nomerecebedor_VC, end_cep_VC, end_logradouro_VC, end_numero_VC, end_bairro_VC, end_cidade_VC, " +
                "IFNULL(end_complemento_VC, '') AS end_complemento_VC, IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(nfs_numero_IN, '') AS nfs_numero_IN, " +
                "IFNULL(nfs_chaveeletronica_VC, '') AS nfs_chaveeletronica_VC, IFNULL(cts_nomeservico_VC, '') AS cts_nomeservico_VC " +
                "FROM itens_coleta_totalexpress INNER JOIN pedido ON ped_codigo_IN = icx_pedido_IN INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN " +
                "LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN " +
                "LEFT JOIN notafiscalsaida ON nfs_codigo_IN = (SELECT MAX(nfs_codigo_IN) FROM notafiscalsaida WHERE nfs_pedido_IN = ped_codigo_IN) " +
                "LEFT JOIN coleta_totalexpress_servico ON cts_codigo_IN = icx_servico_IN WHERE icx_coleta_IN = @coleta ORDER BY icx_codigo_IN", ref pDT, P("@coleta", pCodigo));
        }
    }

    /// <summary>The orders of a shipment.</summary>
    class itens_coleta_totalexpress : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itens_coleta_totalexpress";
            _CampoPK = "icx_codigo_IN";
        }

        /// <summary>Puts the order in the shipment (once) and marks its label requested.</summary>
        public void Incluir(int pColeta, int pPedido, int pVolume, int pServico, string pNFe, int pTransportadora, string pIntegracao)
        {
            // INSERT ... SELECT FROM DUAL WHERE NOT EXISTS inserts nothing when the order is
            // already in this shipment, so two calls with the same pair add one row. The same
            // order can still go into a different shipment.
            CN.ExecutarQuery("INSERT INTO itens_coleta_totalexpress (icx_coleta_IN, icx_pedido_IN, icx_volume_IN, icx_servico_IN, icx_nfe_VC, icx_transportadora_IN, " +
                "icx_integracao_VC) SELECT @coleta, @pedido, @volume, @servico, @nfe, @transportadora, @integracao FROM DUAL WHERE NOT EXISTS " +
                "(SELECT 1 FROM itens_coleta_totalexpress WHERE icx_coleta_IN = @coleta AND icx_pedido_IN = @pedido)", P("@coleta", pColeta), P("@pedido", pPedido),
                P("@volume", pVolume), P("@servico", pServico), P("@nfe", pNFe), P("@transportadora", pTransportadora), P("@integracao", pIntegracao));
            // This runs whether or not a row was inserted above.
            new Pedido().AtualizaDataImpressaoEtiqueta(pPedido);
        }
    }
}

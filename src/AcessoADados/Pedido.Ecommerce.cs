using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// What the e-commerce order screen and the store and carrier classes read and write through
    /// the order class: the list, freezing (status 5), the addressee of the labels, the store's
    /// status and the tracking.
    /// </summary>
    partial class Pedido
    {
        /// <summary>
        /// The store's orders (not deleted) for VTex_Browser_Pedido: by store number, payment types
        /// (";"-separated, all when empty), only those whose label was printed, at most pLimite rows.
        /// </summary>
        public void RetornarPedidosEcommerce(ref DataTable pDT, string pNumero, string pPagamentos, bool pSomenteImpressos, int pLimite)
        {
            CN.ExecutarQuery("SELECT ped_status_IN AS Status, ped_codigo_IN AS `Código`, IFNULL(ped_VTEX_NumeroPedido_VC, '') AS `Nº E-Commerce`, " +
                "IF(IFNULL(cli_razao_VC, '') = '', cli_nome_VC, cli_razao_VC) AS Cliente, ped_datainclusao_DT AS `Data`, ped_valor_DB AS Valor, " +
                "IFNULL(ped_VTEX_tipopagamento_VC, '') AS Pagamento, IFNULL(ped_VTEX_tipoenvio_VC, '') AS Envio, IFNULL(ped_transportadora_IN, 0) AS Transportadora, " +
                "IFNULL((SELECT MAX(nfs_numero_IN) FROM notafiscalsaida WHERE nfs_pedido_IN = ped_codigo_IN), '') AS NFe, IFNULL(ped_volume_IN, 0) AS Volume, " +
                "IFNULL(ped_codigorastreamento_VC, '') AS Rastreamento, ped_dataimpressaoetiqueta_DT AS `Data Etiqueta`, IFNULL(ped_VTEX_statusdescricao_VC, '') AS `Situação`, " +
                "IFNULL(ped_motivocongelamento_VC, '') AS `Motivo Congelamento` FROM pedido LEFT JOIN cliente ON cli_codigo_IN = ped_cliente_IN " +
                "WHERE ped_pedidosite_BT = 1 AND ped_status_IN <> 4 AND (@numero = '' OR ped_VTEX_NumeroPedido_VC = @numero) " +
                "AND (@pagamentos = '' OR FIND_IN_SET(ped_VTEX_tipopagamento_VC, @pagamentos)) AND (NOT @impressos OR ped_dataimpressaoetiqueta_DT IS NOT NULL) " +
                "ORDER BY ped_codigo_IN DESC LIMIT @limite", ref pDT, P("@numero", pNumero), P("@pagamentos", pPagamentos.Replace(';', ',').Trim(',')),
                P("@impressos", pSomenteImpressos), P("@limite", pLimite));
        }

        /// <summary>The payment types of the store's orders, and TODOS.</summary>
        public void RetornarFormasDePagamentoEcommerce(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT 'TODOS' AS ped_VTEX_tipopagamento_VC UNION SELECT DISTINCT ped_VTEX_tipopagamento_VC FROM pedido " +
                "WHERE ped_pedidosite_BT = 1 AND IFNULL(ped_VTEX_tipopagamento_VC, '') <> ''", ref pDT);
        }

        /// <summary>Freezes the order (status 5) with the reason; its status is kept for unfreezing.</summary>
        public void CongelarPedido(long pCodigo, string pMotivo)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_statuscongelamento_IN = ped_status_IN, ped_status_IN = 5, ped_motivocongelamento_VC = @motivo " +
                "WHERE ped_codigo_IN = @codigo AND ped_status_IN <> 5", P("@motivo", pMotivo), P("@codigo", pCodigo));
        }

        /// <summary>The frozen order gets back the status it had.</summary>
        public void DescongelarPedido(long pCodigo)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_status_IN = IFNULL(ped_statuscongelamento_IN, 1), ped_motivocongelamento_VC = NULL " +
                "WHERE ped_codigo_IN = @codigo AND ped_status_IN = 5", P("@codigo", pCodigo));
        }

        public bool VerificaSeImprimiuEtiqueta(int pCodigo)
        {
            return Existe("SELECT 1 FROM pedido WHERE ped_codigo_IN = @codigo AND ped_dataimpressaoetiqueta_DT IS NOT NULL", P("@codigo", pCodigo));
        }

        /// <summary>The label's data of the order: invoice, volumes, store data, delivery address, service and tracking code.</summary>
        public void RetornarDadosDoDestinatarioPorPedidosTres_PorVez(string pCodigos, int pCodigo, ref DataRow pDR)
        {
            CN.ExecutarQuery("SELECT IFNULL((SELECT MAX(nfs_numero_IN) FROM notafiscalsaida WHERE nfs_pedido_IN = ped_codigo_IN), '') AS NumeroNotaFiscal, " +
                "IF(IFNULL(ped_volume_IN, 0) = 0, '', ped_volume_IN) AS volume, IFNULL(ped_VTEX_tipoenvio_VC, '') AS ped_VTEX_tipoenvio_VC, " +
                "IFNULL(ped_VTEX_NumeroPedido_VC, ped_codigo_IN) AS ped_VTEX_NumeroPedido_VC, IFNULL(end_nomerecebedor_VC, cli_nome_VC) AS end_nomerecebedor_VC, " +
                "end_logradouro_VC, end_numero_VC, IFNULL(end_complemento_VC, '') AS end_complemento_VC, end_bairro_VC, end_cep_VC, end_cidade_VC, " +
                "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(cts_codigo_IN, 0) AS pes_CODservico_IN, IFNULL(ped_codigorastreamento_VC, '') AS ped_codigorastreamento_VC " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN " +
                "LEFT JOIN coleta_totalexpress_servico ON cts_servicovtex_VC = ped_VTEX_tipoenvio_VC AND cts_transportadora_IN = ped_transportadora_IN " +
                "WHERE ped_codigo_IN = @codigo", ref pDR, P("@codigo", pCodigo));
        }

        /// <summary>The gross weight of the order's items in grams (SKU weights in grams).</summary>
        public double RetornaPesoPedidoEmGramas(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(ite_quantidade_DB * IFNULL(pct_peso_DB, 0)), 0) AS peso FROM itempedido " +
                "LEFT JOIN produtocortamanho ON pct_codigo_IN = ite_sku_IN WHERE ite_pedido_IN = @codigo", ref dr, P("@codigo", pCodigo));
            return double.Parse(dr["peso"].ToString());
        }

        /// <summary>
        /// A row of the carrier's tracking spreadsheet: the tracking code goes to the store's order
        /// of that delivery CEP whose invoice number or addressee is pDestinatario.
        /// </summary>
        public void AtualizarCodigoRastreamentoVtex(string pObservacao, string pCEP, string pDestinatario, string pRegistro)
        {
            CN.ExecutarQuery("UPDATE pedido INNER JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN SET ped_codigorastreamento_VC = @registro " +
                "WHERE ped_pedidosite_BT = 1 AND REPLACE(end_cep_VC, '-', '') = @cep AND (end_nomerecebedor_VC = @destinatario OR ped_codigo_IN IN " +
                "(SELECT nfs_pedido_IN FROM notafiscalsaida WHERE CAST(nfs_numero_IN AS CHAR) = @destinatario) OR ped_VTEX_NumeroPedido_VC = @observacao)",
                P("@registro", pRegistro), P("@cep", pCEP), P("@destinatario", pDestinatario), P("@observacao", pObservacao));
        }

        public string RetornaTipoEnvioPedido(int pCodigo)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(ped_VTEX_tipoenvio_VC, '') AS tipo FROM pedido WHERE ped_codigo_IN = @codigo", ref dr, P("@codigo", pCodigo));
            return dr == null ? "" : dr["tipo"].ToString();
        }

        /// <summary>The store's status of the order with that store number.</summary>
        public void AtaulizarStatusPedido(string pNumero, string pStatus, string pDescricao)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_VTEX_status_VC = @status, ped_VTEX_statusdescricao_VC = @descricao WHERE ped_VTEX_NumeroPedido_VC = @numero",
                P("@status", pStatus), P("@descricao", pDescricao), P("@numero", pNumero));
        }

        public void AtualizaDataDespachoPedido(int pCodigo)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_datadespacho_DT = NOW() WHERE ped_codigo_IN = @codigo", P("@codigo", pCodigo));
        }

        public void AtualizaRastreioPedido(int pCodigo, string pCodigoRastreamento, string pUrlRastreamento)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_codigorastreamento_VC = @codigo_rastreamento, ped_urlrastreamento_VC = @url WHERE ped_codigo_IN = @codigo",
                P("@codigo_rastreamento", pCodigoRastreamento), P("@url", pUrlRastreamento), P("@codigo", pCodigo));
        }

        /// <summary>The order's label was printed.</summary>
        public void AtualizaDataImpressaoEtiqueta(int pCodigo)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_dataimpressaoetiqueta_DT = NOW() WHERE ped_codigo_IN = @codigo", P("@codigo", pCodigo));
        }
    }
}

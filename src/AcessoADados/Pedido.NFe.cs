/*
 * Reads and writes the database rows behind outgoing electronic invoices and the orders they come
 * from, all as parameterized MySQL statements. The two invoice listings share one base SELECT,
 * _ListaNotas. That query ends in a company condition, so FiltroNotas can append AND clauses,
 * while ParametrosNotas supplies values for every placeholder those clauses may use. Other methods
 * read an invoice's client or address, or an order with its client, address, items or totals.
 * Others write the NF-e key, reversal return, cancellation, carrier and per-unit discount back
 * onto orders. The informacoesnota rows hold invoice texts typed by inf_tipo_IN.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>What the NF-e screens read and write through the order class: the outgoing invoice list, the client of an invoice, the order's key and the texts for the invoices.</summary>
    partial class Pedido
    {
        /// <summary>
        /// Base query of both invoice listings. It ends with the company condition, so every filter
        /// from FiltroNotas can be appended as an AND clause. The name falls back from corporate
        /// name to personal name when the former is empty or NULL, the document from CNPJ to CPF,
        /// and the UF from the delivery address's to the client's own. IFNULL(bit, 0) + 0 turns the
        /// printed flag into a number, and qtdItens sums the invoice's item quantities, 0 when it
        /// has none.
        /// </summary>
        private const string _ListaNotas = "SELECT nfs_status_IN, nfs_codigo_IN, IFNULL(nfs_impresso_BT, 0) + 0 AS NFeImpressa, IFNULL(nfs_status_VC, '') AS nfs_status_VC, " +
            "IFNULL(nfs_pedido_IN, 0) AS ped_codigo_IN, nfs_serie_CH, nfs_numero_IN, nfs_enviosefaz_DT, nfs_dataemissao_DT, cli_codigo_IN, " +
            "IF(IFNULL(cli_razao_VC, '') = '', cli_nome_VC, cli_razao_VC) AS cli_razao_VC, IF(IFNULL(cli_cnpj_VC, '') = '', IFNULL(cli_cpf_VC, ''), cli_cnpj_VC) AS CNPJ_CPF, " +
            "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(oes_descricao_VC, '') AS Operacao_VC, nfs_valorprodutos_DB, nfs_valordesconto_DB, nfs_valorfrete_DB, " +
            "nfs_valornota_DB, (SELECT IFNULL(SUM(ins_quantidade_DB), 0) FROM itemnotafiscalsaida WHERE ins_notafiscalsaida_IN = nfs_codigo_IN) AS qtdItens, " +
            "IFNULL(cli_email_VC, '') AS cli_email_VC, IFNULL(ped_VTEX_NumeroPedido_VC, '') AS VTEX_NumeroPedido_VC, IFNULL(nfs_chaveeletronica_VC, '') AS chaveeletronica_VC, " +
            "IFNULL(nfs_CNPJ_VC, '') AS nfs_CNPJ_VC, IFNULL(nfs_usuarioemissao_VC, '') AS nfs_usuarioemissao_VC " +
            "FROM notafiscalsaida INNER JOIN cliente ON cli_codigo_IN = nfs_cliente_IN LEFT JOIN enderecoentrega ON end_codigo_IN = nfs_endereco_IN " +
            "LEFT JOIN uf ON uf_codigo_IN = IFNULL(end_uf_IN, cli_enduf_IN) LEFT JOIN configuracaoes ON oes_codigo_IN = nfs_operacao_IN " +
            "LEFT JOIN pedido ON ped_codigo_IN = nfs_pedido_IN WHERE nfs_empresa_IN = @empresa";

        /// <summary>
        /// The outgoing invoices of the company in the statuses checked (1 waiting, 2 authorized,
        /// 3 rejected, 4 cancelled), narrowed by client code, order, NF-e number, emission period,
        /// operation and, with pNaoImpressas, to those not printed.
        /// </summary>
        public void RetornarNotasFiscaisDeSaida(ref DataTable pDT, string pCliente, string pPedido, bool pFiltrarData, DateTime pDe, DateTime pAte,
            string pNumeroNFe, int pOperacao, bool pAguardando, bool pAutorizada, bool pRejeitada, bool pCancelada, bool pNaoImpressas, int pEmpresa)
        {
            pDT = null;
            // pCliente, pPedido and pNumeroNFe must not be null, since both helpers call Trim on
            // them. The three pieces must stay in this order: base query, then filters, then ORDER
            // BY. The unprinted filter treats a NULL flag as not printed, and the highest numbers
            // come first.
            CN.ExecutarQuery(_ListaNotas + FiltroNotas(pCliente, pPedido, pFiltrarData, pNumeroNFe, pOperacao, pAguardando, pAutorizada, pRejeitada, pCancelada) +
                (pNaoImpressas ? " AND IFNULL(nfs_impresso_BT, 0) = 0" : "") + " ORDER BY nfs_numero_IN DESC", ref pDT,
                ParametrosNotas(pCliente, pPedido, pDe, pAte, pNumeroNFe, pOperacao, pEmpresa));
        }

        /// <summary>The same invoices of the selected company, ordered by the client's UF.</summary>
        public void RetornarPedidosComNotasGeradasAgrupadasPorUF(ref DataTable pDT, string pCliente, string pPedido, bool pFiltrarData, DateTime pDe, DateTime pAte,
            string pNumeroNFe, int pOperacao, bool pAguardando, bool pAutorizada, bool pRejeitada, bool pCancelada)
        {
            pDT = null;
            // Same filters as the invoice list but without the unprinted option, with the company
            // taken from the current Ambiente instance instead of a parameter. Rows are sorted by
            // UF, then by ascending number; invoices with no UF carry '' and sort ahead of the
            // lettered ones.
            CN.ExecutarQuery(_ListaNotas + FiltroNotas(pCliente, pPedido, pFiltrarData, pNumeroNFe, pOperacao, pAguardando, pAutorizada, pRejeitada, pCancelada) +
                " ORDER BY uf_abreviatura_CH, nfs_numero_IN", ref pDT,
                ParametrosNotas(pCliente, pPedido, pDe, pAte, pNumeroNFe, pOperacao, dllConexao.Ambiente.ObterInstancia().Empresa));
        }

        /// <summary>
        /// Builds the WHERE additions for both listings. Each optional filter adds its placeholder
        /// only when its input is set: text that is non-blank after Trim, an operation above 0, or
        /// the date flag on.
        /// </summary>
        private static string FiltroNotas(string pCliente, string pPedido, bool pFiltrarData, string pNumeroNFe, int pOperacao, bool pAguardando,
            bool pAutorizada, bool pRejeitada, bool pCancelada)
        {
            // Each checked status adds a comma and its code, and Substring(1) then drops the
            // leading comma. Example: waiting and rejected give ",1,3", which becomes IN (1,3).
            string status = (pAguardando ? ",1" : "") + (pAutorizada ? ",2" : "") + (pRejeitada ? ",3" : "") + (pCancelada ? ",4" : "");
            // With no status checked, the clause becomes IN (0) instead of the invalid IN (), so
            // none of the four statuses is listed. The date filter compares only date parts, so
            // the whole @ate day is included.
            return " AND nfs_status_IN IN (" + (status == "" ? "0" : status.Substring(1)) + ")" +
                (pCliente.Trim() != "" ? " AND nfs_cliente_IN = @cliente" : "") +
                (pPedido.Trim() != "" ? " AND nfs_pedido_IN = @pedido" : "") +
                (pNumeroNFe.Trim() != "" ? " AND nfs_numero_IN = @numero" : "") +
                (pOperacao > 0 ? " AND nfs_operacao_IN = @operacao" : "") +
                (pFiltrarData ? " AND DATE(nfs_dataemissao_DT) BETWEEN DATE(@de) AND DATE(@ate)" : "");
        }

        /// <summary>
        /// All seven parameters are built on every call, whichever placeholders the filter text
        /// uses. Text values are trimmed the same way FiltroNotas tests them, so " 15 " both turns
        /// the client filter on and matches client 15.
        /// </summary>
        private static MySqlParameter[] ParametrosNotas(string pCliente, string pPedido, DateTime pDe, DateTime pAte, string pNumeroNFe, int pOperacao, int pEmpresa)
        {
            return new[] { P("@cliente", pCliente.Trim()), P("@pedido", pPedido.Trim()), P("@de", pDe), P("@ate", pAte), P("@numero", pNumeroNFe.Trim()),
                P("@operacao", pOperacao), P("@empresa", pEmpresa) };
        }

        /// <summary>The recipient of an invoice: name, CPF, CNPJ, IE, e-mail and phone.</summary>
        public void RetornaDadosDoClientePorNFeSaida(int pNotaFiscal, ref DataRow pDR)
        {
            // The INNER JOIN means an invoice whose client row is missing yields no row. Nome
            // prefers the corporate name unless it is empty or NULL.
            CN.ExecutarQuery("SELECT cli_codigo_IN, IF(IFNULL(cli_razao_VC, '') = '', cli_nome_VC, cli_razao_VC) AS Nome, IFNULL(cli_cpf_VC, '') AS CPF, " +
                "IFNULL(cli_cnpj_VC, '') AS CNPJ, IFNULL(cli_IE_VC, '') AS IE, IFNULL(cli_email_VC, '') AS Email, IFNULL(cli_telefone_VC, '') AS Telefone " +
                "FROM notafiscalsaida INNER JOIN cliente ON cli_codigo_IN = nfs_cliente_IN WHERE nfs_codigo_IN = @codigo", ref pDR, P("@codigo", pNotaFiscal));
        }

        /// <summary>The delivery address of an invoice with its city (cidade_IN 0 when it has none) and UF.</summary>
        public void RetornaEnderecoClientePorNFe(int pNotaFiscal, ref DataRow pDR)
        {
            // The INNER JOIN on enderecoentrega yields no row for an invoice without a delivery
            // address. When the address has no matching cidade row, the city name falls back to
            // the address's own text and the IBGE code to ''. cidade_IN is 0 only when
            // end_cidade_IN itself is NULL.
            CN.ExecutarQuery("SELECT IFNULL(end_cidade_IN, 0) AS cidade_IN, end_logradouro_VC, end_numero_VC, IFNULL(end_complemento_VC, '') AS end_complemento_VC, " +
                "end_bairro_VC, end_cep_VC, IFNULL(cid_nome_VC, end_cidade_VC) AS cid_nome_VC, IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH, " +
                "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH FROM notafiscalsaida INNER JOIN enderecoentrega ON end_codigo_IN = nfs_endereco_IN " +
                "LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN WHERE nfs_codigo_IN = @codigo", ref pDR, P("@codigo", pNotaFiscal));
        }

        /// <summary>The order with its client, delivery address, city and UF.</summary>
        public void RetornarPedidoPorCodigo(int pPedido, ref DataRow pDR)
        {
            // numeronotafiscal_IN is the highest invoice number issued for the order, 0 when there
            // is none. The UF comes from the delivery address, or from the client's address when
            // the order has none. This int overload is picked for int arguments; a long argument
            // resolves to the RetornarPedidoPorCodigo in the sales file, which returns different
            // columns.
            CN.ExecutarQuery("SELECT pedido.*, cliente.*, IFNULL((SELECT MAX(nfs_numero_IN) FROM notafiscalsaida WHERE nfs_pedido_IN = ped_codigo_IN), 0) AS numeronotafiscal_IN, " +
                "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH, IFNULL(cid_nome_VC, '') AS cid_nome_VC " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN " +
                "LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = IFNULL(end_uf_IN, cli_enduf_IN) WHERE ped_codigo_IN = @pedido",
                ref pDR, P("@pedido", pPedido));
        }

        /// <summary>The client and delivery address of an order, with the city's and country's IBGE codes.</summary>
        public void RetornarDadosDoClientePorPedido(int pPedido, ref DataRow pDR)
        {
            // Unlike RetornarPedidoPorCodigo, this query takes the UF only from the delivery
            // address. With no address, city or country row, the country name and code fall back
            // to the literals 'Brasil' and '1058', and the enderecoentrega.* columns come back
            // NULL.
            CN.ExecutarQuery("SELECT cliente.*, enderecoentrega.*, IFNULL(cid_nome_VC, '') AS cid_nome_VC, IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH, " +
                "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(pai_nome_VC, 'Brasil') AS pai_nome_VC, IFNULL(pai_codigoIBGE_CH, '1058') AS pai_codigoIBGE_CH " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN " +
                "LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN LEFT JOIN pais ON pai_codigo_IN = cid_pais_IN " +
                "WHERE ped_codigo_IN = @pedido", ref pDR, P("@pedido", pPedido));
        }

        /// <summary>The items of an order with the product data an invoice needs.</summary>
        public void RetornaItensPedidoSiteCodigo(int pPedido, ref DataTable pDT)
        {
            // Barcode and weight come from the variant row matched on product, color and size
            // together; a missing variant gives '' and 0. When the product leaves them NULL, the
            // tax fields default to CSOSN 102 and origin 0, and the unit to 'UN'. Rows follow item
            // code order.
            CN.ExecutarQuery("SELECT ite_codigo_IN, ite_cor_IN, ite_tamanho_IN, ite_quantidade_DB, ite_conferido_DB, ite_preco_DB, ite_precodescontonfe_DB, " +
                "pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, IFNULL(pro_ncm_VC, '') AS NCM_VC, IFNULL(pro_CEST_VC, '') AS pro_CEST_VC, " +
                "IFNULL(pro_CSOSN_IN, 102) AS pro_CSOSN_IN, IFNULL(pro_origem_IN, 0) AS pro_origem_IN, IFNULL(pro_fabricadonaempresa_BT, 0) + 0 AS industrializado_BT, " +
                "IFNULL(pct_codbarras_VC, '') AS pro_codbarras_VC, IFNULL(pct_peso_DB, 0) AS peso_DB, IFNULL(uni_referencia_CH, 'UN') AS uni_descricao_VC, " +
                "IFNULL(cor_abreviatura_VC, '') AS cor_abreviatura_VC, IFNULL(tam_abreviatura_VC, '') AS tam_abreviatura_VC FROM itempedido " +
                "INNER JOIN produto ON pro_codigo_IN = ite_produto_IN LEFT JOIN produtocortamanho ON pct_produto_IN = ite_produto_IN AND pct_cor_IN = ite_cor_IN " +
                "AND pct_tamanho_IN = ite_tamanho_IN LEFT JOIN unidade ON uni_codigo_IN = pro_unidadevenda_IN LEFT JOIN cor ON cor_codigo_IN = ite_cor_IN " +
                "LEFT JOIN tamanho ON tam_codigo_IN = ite_tamanho_IN WHERE ite_pedido_IN = @pedido ORDER BY ite_codigo_IN", ref pDT, P("@pedido", pPedido));
        }

        /// <summary>The order's items total.</summary>
        public double RetornaValorPedido(int pPedido)
        {
            DataRow dr = null;
            // An aggregate without GROUP BY returns one row even when the order has no items, and
            // IFNULL turns that empty sum into 0. Example: items of 2 × 10.00 and 1 × 5.00 total
            // 25.00.
            CN.ExecutarQuery("SELECT IFNULL(SUM(ite_quantidade_DB * ite_preco_DB), 0) AS total FROM itempedido WHERE ite_pedido_IN = @pedido", ref dr, P("@pedido", pPedido));
            return Convert.ToDouble(dr["total"]);
        }

        /// <summary>Spreads the invoice discount over the order's items, pDesconto per unit.</summary>
        public void AtualizaTotalDescontoPedido(int pPedido, double pDesconto)
        {
            // The discount is subtracted from the list price of every item, per unit and
            // regardless of quantity: price 50 and pDesconto 5 give 45. Because it starts from
            // ite_preco_DB each time, a second call replaces the earlier discount instead of
            // adding to it.
            CN.ExecutarQuery("UPDATE itempedido SET ite_precodescontonfe_DB = ite_preco_DB - @desconto WHERE ite_pedido_IN = @pedido",
                P("@desconto", pDesconto), P("@pedido", pPedido));
        }

        public void VincularATransportadoraAoPedido(int pPedido, int pTransportadora)
        {
            // Overwrites any carrier already set on the order.
            CN.ExecutarQuery("UPDATE pedido SET ped_transportadora_IN = @transportadora WHERE ped_codigo_IN = @pedido",
                P("@transportadora", pTransportadora), P("@pedido", pPedido));
        }

        /// <summary>The orders of the client with this e-mail, with their items total.</summary>
        public void SelecionarPedidoPorEmailCliente(string pEmail, ref DataTable pDT)
        {
            // The e-mail must match exactly as stored. Each order's total comes from its own
            // subquery, 0 for an order without items.
            CN.ExecutarQuery("SELECT ped_codigo_IN, (SELECT IFNULL(SUM(ite_quantidade_DB * ite_preco_DB), 0) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN) AS TotalItens " +
                "FROM pedido INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN WHERE cli_email_VC = @email", ref pDT, P("@email", pEmail));
        }

        /// <summary>The key and number of the invoice issued for an order (read from its XML).</summary>
        public void AtualizarChaveEletronica(int pPedido, int pNumeroNFe, string pChave, string pStatus, string pDataEmissao)
        {
            // MySQL's CONCAT returns NULL when any argument is NULL, so a null pStatus or
            // pDataEmissao leaves ped_retornonfe_VC NULL. Otherwise the field stores the two texts
            // joined by one space.
            CN.ExecutarQuery("UPDATE pedido SET ped_chaveeletronica_VC = @chave, ped_notafiscal_IN = @numero, ped_retornonfe_VC = CONCAT(@status, ' ', @data) " +
                "WHERE ped_codigo_IN = @pedido", P("@chave", pChave), P("@numero", pNumeroNFe), P("@status", pStatus), P("@data", pDataEmissao), P("@pedido", pPedido));
        }

        /// <summary>An e-commerce order leaves the site base: its site number is cleared.</summary>
        public void ExcluirDaBasePedidoSite(int pNumeroPedidoSite)
        {
            // The integer is sent as its decimal text to match the text column. Every order
            // holding that site number is cleared, not just one.
            CN.ExecutarQuery("UPDATE pedido SET ped_pedidosite_BT = 0, ped_VTEX_NumeroPedido_VC = NULL WHERE ped_VTEX_NumeroPedido_VC = @numero",
                P("@numero", pNumeroPedidoSite.ToString()));
        }

        public void AtualizarChaveEletronicaEstornoNFe(long pPedido, int pNumeroNFe, string pChave, string pSerie, string pStatus)
        {
            // Writes only the key and the invoice number to the order.
            CN.ExecutarQuery("UPDATE pedido SET ped_chaveeletronica_VC = @chave, ped_notafiscal_IN = @numero WHERE ped_codigo_IN = @pedido",
                P("@chave", pChave), P("@numero", pNumeroNFe), P("@pedido", pPedido));
        }

        /// <summary>The order is cancelled by a reversal invoice.</summary>
        public void CancelarPedidoComDadosDoDanfe(long pPedido, string pMotivo, string pInformacaoComplementar, string pUsuario)
        {
            // Sets the cancelled flag and clears the active flag in one statement. The existing
            // complementary information is replaced, not appended to.
            CN.ExecutarQuery("UPDATE pedido SET ped_cancelado_BT = 1, ped_ativo_BT = 0, ped_informacaocomplementar_VC = @informacao, ped_usuariocancelamento_VC = @usuario " +
                "WHERE ped_codigo_IN = @pedido", P("@informacao", pInformacaoComplementar), P("@usuario", pUsuario), P("@pedido", pPedido));
        }

        public void AtualizarRetornoEstornoNFe(long pPedido, string pRetorno)
        {
            // Replaces the whole return text, including what AtualizarChaveEletronica wrote there.
            CN.ExecutarQuery("UPDATE pedido SET ped_retornonfe_VC = @retorno WHERE ped_codigo_IN = @pedido", P("@retorno", pRetorno), P("@pedido", pPedido));
        }

        /// <summary>The stored texts for invoices: inf_tipo_IN 2 complementary, 3 additional.</summary>
        public void SelecionarInformacoesParaNota(ref DataTable pDT)
        {
            // Rows of both types come back together in description order.
            CN.ExecutarQuery("SELECT inf_codigo_IN, inf_descricao_VC, inf_tipo_IN, inf_percentual_DB FROM informacoesnota ORDER BY inf_descricao_VC", ref pDT);
        }

        public void AdicionarComplementar(string pTexto, double pPercentual)
        {
            // Stored with inf_tipo_IN 2, the complementary type read back by
            // SelecionarInformacoesParaNota.
            CN.ExecutarQuery("INSERT INTO informacoesnota (inf_descricao_VC, inf_tipo_IN, inf_percentual_DB) VALUES (@texto, 2, @percentual)",
                P("@texto", pTexto), P("@percentual", pPercentual));
        }

        public void AdicionarAdicional(string pTexto, double pPercentual)
        {
            // Same insert as AdicionarComplementar but with inf_tipo_IN 3, the additional type.
            CN.ExecutarQuery("INSERT INTO informacoesnota (inf_descricao_VC, inf_tipo_IN, inf_percentual_DB) VALUES (@texto, 3, @percentual)",
                P("@texto", pTexto), P("@percentual", pPercentual));
        }

        public void ExcluirInformacaoParaNota(long pCodigo)
        {
            // Deletes the row outright; a code with no row changes nothing.
            CN.ExecutarQuery("DELETE FROM informacoesnota WHERE inf_codigo_IN = @codigo", P("@codigo", pCodigo));
        }
    }
}

/*
 * Keeps finance titles and their instalments. A title is created first and its instalments attach
 * to it, and the title, instalment and batch inserts read their new key back through
 * LAST_INSERT_ID. The browser query is assembled from optional SQL fragments and a growing
 * parameter list, and Lista turns comma lists into IN clauses. Settlement writes a payment row,
 * adds to the instalment's totals, may post to the bank's cash flow and may draw client credit.
 * Reversal, deletion and grouping undo or redirect those same rows, while commission values and
 * order payment status are recomputed from the instalments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// Finance titles (movimentacaofinanceira) and their instalments (parcelamovfinanceira). The
    /// party of a title is a client, a seller, a supplier or a "facção" (a supplier that works
    /// for the company), each in its own column.
    /// </summary>
    class Financeiro : ClasseBase
    {
        /// <summary>
        /// Sets _Tabela and _CampoPK to the titles table and its key column.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "movimentacaofinanceira";
            _CampoPK = "mof_codigo_IN";
        }

        /// <summary>The party of a title: type, code and name.</summary>
        private const string _Parte =
            "CASE WHEN mof_cliente_IN > 0 THEN 'Cliente' WHEN mof_vendedor_IN > 0 THEN 'Vendedor' " +
            "WHEN mof_fornecedor_IN > 0 THEN 'Fornecedor' WHEN mof_faccao_IN > 0 THEN 'Facção' ELSE '' END AS TipoPessoa, " +
            "CASE WHEN mof_cliente_IN > 0 THEN mof_cliente_IN WHEN mof_vendedor_IN > 0 THEN mof_vendedor_IN " +
            "WHEN mof_fornecedor_IN > 0 THEN mof_fornecedor_IN ELSE IFNULL(mof_faccao_IN, 0) END AS codigo_IN, " +
            "IFNULL(CASE WHEN mof_cliente_IN > 0 THEN cli_nome_VC WHEN mof_vendedor_IN > 0 THEN ven_nome_VC " +
            "WHEN mof_fornecedor_IN > 0 THEN fornec.for_razaosocial_VC ELSE faccao.for_razaosocial_VC END, '') AS nome_VC ";

        /// <summary>
        /// _Parte reads the aliases fornec and faccao defined here, so the two constants go into a
        /// query together. fornecedor is joined twice because both the supplier code and the facção
        /// code point into it. The first positive column wins, in the order client, seller,
        /// supplier, facção. A title with client 0 and supplier 12 gives 'Fornecedor', 12 and that
        /// supplier's company name. _Parte ends with a space so that FROM can follow it directly.
        /// </summary>
        private const string _JuncaoParte =
            "LEFT JOIN cliente ON cli_codigo_IN = mof_cliente_IN LEFT JOIN vendedor ON ven_codigo_IN = mof_vendedor_IN " +
            "LEFT JOIN fornecedor fornec ON fornec.for_codigo_IN = mof_fornecedor_IN LEFT JOIN fornecedor faccao ON faccao.for_codigo_IN = mof_faccao_IN ";

        /// <summary>The column of the party of each type, as the browser's "Tipo" combo names them.</summary>
        public static string ColunaDaParte(string pTipo)
        {
            // Any other text, 'Cliente' included, selects the client column. The result is written
            // into SQL text, and it is always one of these four fixed names.
            switch (pTipo)
            {
                case "Vendedor": return "mof_vendedor_IN";
                case "Fornecedor": return "mof_fornecedor_IN";
                case "Facção": return "mof_faccao_IN";
                default: return "mof_cliente_IN";
            }
        }

        /// <summary>
        /// The instalments with their titles, filtered as the finance browser asks: receivables
        /// and/or payables, the party (of the type pTipo) when pFiltrarParte, the three date
        /// ranges when their flag is set, open and/or settled, banks ("1,2"), inactive and
        /// exchanged instalments, bank slips only, payment form, category, and the search text
        /// (comma separated) in the field pBuscarTituloPor names. Ordered by party or payment form.
        /// </summary>
        public void RetornarTodasMovimentacoesFinanceira(ref DataTable pDT, bool pSomenteReceber, bool pSomentePagar, int pCodigoParte,
            bool pFiltrarEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pFiltrarVencimento, DateTime pDoVencimento, DateTime pAteVencimento,
            bool pFiltrarBaixa, DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pFiltrarParte,
            string pBancos, string pBuscaPorEntreAspas, string pCodigosPedido, string pNumeroDocumento, bool pExibirInativos, string pPedido,
            bool pSomenteBoletos, int pFormaPagamento, string pOrdenarPor, bool pExibirTrocados, bool pBuscarPorEndereco, string pEndereco,
            int pNatureza, string pBuscarTituloPor, string pTextoBusca)
        {
            // Each optional filter appends an ' AND ...' fragment to filtro, plus any parameters
            // it needs to p. The query starts from WHERE 1 = 1, so any mix of fragments stays
            // valid.
            List<MySqlParameter> p = new List<MySqlParameter>();
            string filtro = "";
            // Only one flag set filters by direction. Both set, or both cleared, shows receivables
            // and payables together.
            if (pSomenteReceber != pSomentePagar) filtro += " AND mof_receber_BT = " + (pSomenteReceber ? "1" : "0");
            // A code of 0 keeps every title that has a party of that type. An empty pTipo, or
            // pFiltrarParte false, skips the party filter entirely.
            if (pFiltrarParte && pTipo != "")
                filtro += " AND " + ColunaDaParte(pTipo) + (pCodigoParte > 0 ? " = @parte" : " > 0");
            // The parameter is added every time, but the text refers to it only when a code above
            // 0 was given.
            p.Add(new MySqlParameter("@parte", pCodigoParte));
            // DATE() on both sides drops the time of day, and BETWEEN includes both ends. A range
            // from a day to that same day therefore keeps everything on that day.
            if (pFiltrarEmissao) filtro += " AND DATE(mof_dataemissao_DT) BETWEEN DATE(@daEmissao) AND DATE(@ateEmissao)";
            if (pFiltrarVencimento) filtro += " AND DATE(par_vencimento_DT) BETWEEN DATE(@doVencimento) AND DATE(@ateVencimento)";
            if (pFiltrarBaixa) filtro += " AND DATE(par_databaixa_DT) BETWEEN DATE(@daBaixa) AND DATE(@ateBaixa)";
            // All six date parameters are added whether or not their filter is on.
            p.Add(new MySqlParameter("@daEmissao", pDaEmissao)); p.Add(new MySqlParameter("@ateEmissao", pAteEmissao));
            p.Add(new MySqlParameter("@doVencimento", pDoVencimento)); p.Add(new MySqlParameter("@ateVencimento", pAteVencimento));
            p.Add(new MySqlParameter("@daBaixa", pDaBaixa)); p.Add(new MySqlParameter("@ateBaixa", pAteBaixa));
            // Works like the direction filter: one of open and settled filters, while both or
            // neither shows every instalment.
            if (pAberto != pBaixado) filtro += " AND par_baixado_BT = " + (pBaixado ? "1" : "0");
            if (!pExibirInativos) filtro += " AND par_ativo_BT = 1";
            // A NULL exchanged flag counts as not exchanged.
            if (!pExibirTrocados) filtro += " AND IFNULL(par_trocado_BT, 0) = 0";
            // A NULL slip reference counts as no slip.
            if (pSomenteBoletos) filtro += " AND IFNULL(par_boletobancario_IN, 0) > 0";
            if (pFormaPagamento > 0) { filtro += " AND par_formapagamento_IN = @forma"; p.Add(new MySqlParameter("@forma", pFormaPagamento)); }
            if (pNatureza > 0) { filtro += " AND mof_natureza_IN = @natureza"; p.Add(new MySqlParameter("@natureza", pNatureza)); }
            // An empty or null pBancos adds nothing. '1,2' adds ' AND par_banco_IN IN (@banco0,
            // @banco1)'.
            filtro += Lista("par_banco_IN", pBancos, p, "@banco");
            // The search text is split at commas and matched exactly against the order,
            // workshop-order or title column. For example, '100, 102' under 'Pedido Venda' keeps
            // the titles of orders 100 and 102. The @busca prefix keeps these names apart from the
            // @banco ones in the same list.
            if (pTextoBusca != "")
            {
                if (pBuscarTituloPor == "Pedido Venda") filtro += Lista("mof_pedido_IN", pTextoBusca, p, "@busca");
                else if (pBuscarTituloPor == "Pedido Facção") filtro += Lista("mof_pedidofaccao_IN", pTextoBusca, p, "@busca");
                else filtro += Lista("mof_titulo_VC", pTextoBusca, p, "@busca");
            }

            // Parcela_Formatada shows the sequence over the title's instalment count, such as 2/5,
            // and the count includes inactive instalments. DiasAtraso is the number of days past
            // due for an open instalment due before today, so one due ten days ago gives 10;
            // otherwise it is 0. QtdRegistrosAgrupados counts the instalments grouped into this
            // title. The sort starts with the payment form when pOrdenarPor is 'FormaPagamento'
            // and with the party name otherwise. It then continues by due date, title and
            // sequence.
            CN.ExecutarQuery("SELECT mof_codigo_IN, mof_receber_BT, mof_titulo_VC AS Titulo_VC, mof_dataemissao_DT, mof_valor_DB, mof_usuarioinclusao_VC, " +
                "par_codigo_IN, par_parcela_IN, par_vencimento_DT, par_baixado_BT, par_databaixa_DT, " +
                "IFNULL(par_datageracaoboleto_DT, '0') AS datageracaoboleto_DT, par_valor_DB, par_acrescimo_DB, par_desconto_DB, par_valorliquido_DB, par_totalbaixa_DB, " +
                "IFNULL(par_usuariobaixa_VC, '') AS par_usuariobaixa_VC, IFNULL(par_usuarioexclusao_VC, '') AS par_usuarioexclusao_VC, par_baixalote_BT, " +
                "par_ativo_BT + 0 AS par_ativo_BT, IFNULL(par_trocado_BT, 0) + 0 AS trocado, IFNULL(par_bordero_IN, 0) AS bordero_IN, " +
                "IF(IFNULL(par_boletobancario_IN, 0) > 0, 'Sim', 'Não') AS PossuiBoleto, " +
                "CONCAT(par_parcela_IN, '/', (SELECT COUNT(*) FROM parcelamovfinanceira todas WHERE todas.par_movimentacaofinanceira_IN = mof_codigo_IN)) AS Parcela_Formatada, " +
                "IF(par_baixado_BT = 0 AND DATE(par_vencimento_DT) < CURDATE(), DATEDIFF(CURDATE(), par_vencimento_DT), 0) AS DiasAtraso, " +
                "'' AS NumeroSaidaNFe, '' AS DataSaidaNFe, '' AS NumeroEntradaNFe, '' AS DataEntradaNFe, " +
                "IFNULL(ban_nome_VC, '') AS ban_nome_VC, IFNULL(fop_codigo_IN, '') AS fop_codigo_IN, IFNULL(fop_descricao_VC, '') AS fop_descricao_VC, " +
                "IFNULL(con_codigo_IN, '') AS con_codigo_IN, IFNULL(con_descricao_VC, '') AS con_descricao_VC, " +
                "(SELECT COUNT(*) FROM parcelamovfinanceira agrupadas WHERE agrupadas.par_agrupadonotitulo_IN = mof_codigo_IN) AS QtdRegistrosAgrupados, " +
                "mof_natureza_IN, mof_formapagamento_IN, " + _Parte +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " + _JuncaoParte +
                "LEFT JOIN banco ON ban_codigo_IN = par_banco_IN LEFT JOIN formapagamento ON fop_codigo_IN = par_formapagamento_IN " +
                "LEFT JOIN condicaopagamento ON con_codigo_IN = mof_condicaopagamento_IN " +
                "WHERE 1 = 1" + filtro + " ORDER BY " + (pOrdenarPor == "FormaPagamento" ? "fop_descricao_VC" : "nome_VC") + ", par_vencimento_DT, mof_codigo_IN, par_parcela_IN",
                ref pDT, p.ToArray());
        }

        /// <summary>" AND column IN (@p0, @p1 ...)" for a comma-separated list; nothing when it is empty.</summary>
        private static string Lista(string pColuna, string pValores, List<MySqlParameter> pParametros, string pNome)
        {
            // Values are trimmed and blanks are skipped. Names are numbered by how many values
            // were kept, so '3,,5' with prefix @p gives @p0 = '3' and @p1 = '5' with no gap.
            // Callers sharing one parameter list need distinct prefixes, and the values are bound
            // as strings.
            List<string> nomes = new List<string>();
            // A null list is treated as an empty one.
            foreach (string valor in (pValores ?? "").Split(','))
            {
                if (valor.Trim() == "") continue;
                nomes.Add(pNome + nomes.Count);
                pParametros.Add(new MySqlParameter(nomes[nomes.Count - 1], valor.Trim()));
            }
            // When no value was kept the result is ''. The query then loses the clause instead of
            // getting an empty IN ().
            return nomes.Count == 0 ? "" : " AND " + pColuna + " IN (" + string.Join(", ", nomes) + ")";
        }

        /// <summary>
        /// Records a title; pCodigo receives its code. pCliente, pFornecedor, pFaccao and pVendedor
        /// name its party (one of them above zero). A title given no name is named "FIN:code".
        /// </summary>
        public void Incluir(string pTitulo, double pValor, int pBanco, int pFormaPagamento, int pCondicaoPagamento, int pCliente,
            string pObservacao, bool pReceber, int pFornecedor, int pFaccao, string pUsuario, DateTime pDataEmissao, int pVendedor,
            string pNumeroDocumento, string pDataHora, ref int pCodigo, int pNotaFiscalEntrada, int pNotaFiscalSaida, int pVendaBalcao,
            int pPedidoFaccao, int pEmpresa, int pPedido, int pOrigemMovimentacao, int pParcelaOrigem, int pOrdemDeServico, int pCompra,
            int pDevolucao, int pNatureza, int pVendedorComissao, string pTipoGeracao, int pTituloAgrupado)
        {
            // The title row must exist before IncluirParcela runs, because each instalment reads
            // this row's bank.
            CN.ExecutarQuery("INSERT INTO movimentacaofinanceira (mof_titulo_VC, mof_valor_DB, mof_banco_IN, mof_formapagamento_IN, mof_condicaopagamento_IN, " +
                "mof_cliente_IN, mof_observacao_VC, mof_receber_BT, mof_fornecedor_IN, mof_faccao_IN, mof_usuarioinclusao_VC, mof_dataemissao_DT, " +
                "mof_vendedor_IN, mof_vendabalcao_IN, mof_pedidofaccao_IN, mof_empresa_IN, mof_pedido_IN, mof_ordemdeservico_IN, mof_natureza_IN, mof_tipogeracao_VC, mof_pedidocompra_IN) " +
                "VALUES (@titulo, @valor, @banco, @forma, @condicao, @cliente, @obs, @receber, @fornecedor, @faccao, @usuario, @emissao, @vendedor, " +
                "@venda, @pedidofaccao, @empresa, @pedido, @os, @natureza, @tipogeracao, @compra)",
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@valor", pValor), new MySqlParameter("@banco", pBanco),
                new MySqlParameter("@forma", pFormaPagamento), new MySqlParameter("@condicao", pCondicaoPagamento), new MySqlParameter("@cliente", pCliente),
                new MySqlParameter("@obs", pObservacao), new MySqlParameter("@receber", pReceber), new MySqlParameter("@fornecedor", pFornecedor),
                new MySqlParameter("@faccao", pFaccao), new MySqlParameter("@usuario", pUsuario), new MySqlParameter("@emissao", pDataEmissao),
                new MySqlParameter("@vendedor", pVendedor), new MySqlParameter("@venda", pVendaBalcao), new MySqlParameter("@pedidofaccao", pPedidoFaccao),
                new MySqlParameter("@empresa", pEmpresa), new MySqlParameter("@pedido", pPedido), new MySqlParameter("@os", pOrdemDeServico),
                new MySqlParameter("@natureza", pNatureza), new MySqlParameter("@tipogeracao", pTipoGeracao), new MySqlParameter("@compra", pCompra));
            // Read right after the INSERT, so that LAST_INSERT_ID still refers to it. pCodigo is
            // set before the rename, so the caller gets the code either way.
            pCodigo = UltimoCodigo();
            // An empty title is named from its own key, so code 57 becomes 'FIN:57'.
            if (pTitulo == "")
                CN.ExecutarQuery("UPDATE movimentacaofinanceira SET mof_titulo_VC = CONCAT('FIN:', mof_codigo_IN) WHERE mof_codigo_IN = @codigo",
                    new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>
        /// Records an instalment of a title; pCodigo receives its code. pValorLiquido is what is
        /// due; pValor the gross value, with the fee, surcharge and discount beside it. With no
        /// bank of its own (0) the instalment takes the title's.
        /// </summary>
        public void IncluirParcela(int pTitulo, double pValorLiquido, DateTime pVencimento, int pParcela, double pTaxa, int pFormaPagamento,
            ref int pCodigo, bool pCheque, string pNumeroCheque, int pCondicaoPagamento, double pValor, double pValorTaxa, double pAcrescimo,
            double pDesconto, int pBanco, int pBordero)
        {
            // INSERT ... SELECT from the title row lets the bank fall back to the title's bank.
            // pBanco 0 with a title bank of 4 stores 4, and a title with no bank stores 0. When no
            // title has code pTitulo, the SELECT returns no row and nothing is inserted.
            CN.ExecutarQuery("INSERT INTO parcelamovfinanceira (par_movimentacaofinanceira_IN, par_valorliquido_DB, par_vencimento_DT, par_parcela_IN, " +
                "par_taxa_DB, par_formapagamento_IN, par_cheque_BT, par_numerocheque_VC, par_condicaopagamento_IN, par_valor_DB, par_valortaxa_DB, " +
                "par_acrescimo_DB, par_desconto_DB, par_banco_IN, par_bordero_IN) " +
                "SELECT @titulo, @liquido, @vencimento, @parcela, @taxa, @forma, @cheque, @numerocheque, @condicao, @valor, @valortaxa, @acrescimo, " +
                "@desconto, IF(@banco > 0, @banco, IFNULL(mof_banco_IN, 0)), @bordero FROM movimentacaofinanceira WHERE mof_codigo_IN = @titulo",
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@liquido", pValorLiquido), new MySqlParameter("@vencimento", pVencimento),
                new MySqlParameter("@parcela", pParcela), new MySqlParameter("@taxa", pTaxa), new MySqlParameter("@forma", pFormaPagamento),
                new MySqlParameter("@cheque", pCheque), new MySqlParameter("@numerocheque", pNumeroCheque), new MySqlParameter("@condicao", pCondicaoPagamento),
                new MySqlParameter("@valor", pValor), new MySqlParameter("@valortaxa", pValorTaxa), new MySqlParameter("@acrescimo", pAcrescimo),
                new MySqlParameter("@desconto", pDesconto), new MySqlParameter("@banco", pBanco), new MySqlParameter("@bordero", pBordero));
            // Read right after the insert, as in Incluir.
            pCodigo = UltimoCodigo();
        }

        /// <summary>A title with its party (TipoPessoa, codigo_IN, nome_VC).</summary>
        public void RetornarTituloPorCodigo(int pCodigo, ref DataRow pDR)
        {
            // Returns every column of the title, followed by the three party columns.
            CN.ExecutarQuery("SELECT movimentacaofinanceira.*, " + _Parte + "FROM movimentacaofinanceira " + _JuncaoParte +
                "WHERE mof_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>The instalments of a title with their bank, payment form and condition.</summary>
        public void RetornarParcelasPorTitulo(int pCodigo, ref DataTable pDT)
        {
            // The LEFT JOINs keep instalments whose bank, form or condition is missing, showing ''
            // for the missing names.
            CN.ExecutarQuery("SELECT parcelamovfinanceira.*, IFNULL(ban_nome_VC, '') AS ban_nome_VC, IFNULL(fop_descricao_VC, '') AS fop_descricao_VC, " +
                "IFNULL(con_descricao_VC, '') AS con_descricao_VC FROM parcelamovfinanceira LEFT JOIN banco ON ban_codigo_IN = par_banco_IN " +
                "LEFT JOIN formapagamento ON fop_codigo_IN = par_formapagamento_IN LEFT JOIN condicaopagamento ON con_codigo_IN = par_condicaopagamento_IN " +
                "WHERE par_movimentacaofinanceira_IN = @codigo ORDER BY par_parcela_IN", ref pDT, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Changes the header of a title: party, category, bank, payment, issue date and value.</summary>
        public void Alterar(int pCodigo, int pCliente, int pFornecedor, int pVendedor, int pNatureza, int pBanco, int pFormaPagamento,
            int pCondicaoPagamento, DateTime pDataEmissao, double pValor)
        {
            // The facção column, the title text and the instalments are left as they are. The
            // value changed is the header's only, and instalment values keep theirs.
            CN.ExecutarQuery("UPDATE movimentacaofinanceira SET mof_cliente_IN = @cliente, mof_fornecedor_IN = @fornecedor, mof_vendedor_IN = @vendedor, " +
                "mof_natureza_IN = @natureza, mof_banco_IN = @banco, mof_formapagamento_IN = @forma, mof_condicaopagamento_IN = @condicao, " +
                "mof_dataemissao_DT = @emissao, mof_valor_DB = @valor WHERE mof_codigo_IN = @codigo",
                new MySqlParameter("@cliente", pCliente), new MySqlParameter("@fornecedor", pFornecedor), new MySqlParameter("@vendedor", pVendedor),
                new MySqlParameter("@natureza", pNatureza), new MySqlParameter("@banco", pBanco), new MySqlParameter("@forma", pFormaPagamento),
                new MySqlParameter("@condicao", pCondicaoPagamento), new MySqlParameter("@emissao", pDataEmissao), new MySqlParameter("@valor", pValor),
                new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Changes an open instalment.</summary>
        public void AlterarParcela(int pCodigo, int pParcela, DateTime pVencimento, double pValor, double pAcrescimo, double pDesconto,
            double pValorLiquido, int pBanco, int pFormaPagamento, int pCondicaoPagamento)
        {
            // The par_baixado_BT = 0 condition makes the update match no row for a settled
            // instalment. That instalment keeps its values, and the statement raises no error.
            CN.ExecutarQuery("UPDATE parcelamovfinanceira SET par_parcela_IN = @parcela, par_vencimento_DT = @vencimento, par_valor_DB = @valor, " +
                "par_acrescimo_DB = @acrescimo, par_desconto_DB = @desconto, par_valorliquido_DB = @liquido, par_banco_IN = @banco, " +
                "par_formapagamento_IN = @forma, par_condicaopagamento_IN = @condicao WHERE par_codigo_IN = @codigo AND par_baixado_BT = 0",
                new MySqlParameter("@parcela", pParcela), new MySqlParameter("@vencimento", pVencimento), new MySqlParameter("@valor", pValor),
                new MySqlParameter("@acrescimo", pAcrescimo), new MySqlParameter("@desconto", pDesconto), new MySqlParameter("@liquido", pValorLiquido),
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@forma", pFormaPagamento), new MySqlParameter("@condicao", pCondicaoPagamento),
                new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Deletes the open instalments of a title that are not among the codes kept.</summary>
        public void ExcluirParcelasForaDe(int pTitulo, List<int> pMantidas)
        {
            List<MySqlParameter> p = new List<MySqlParameter> { new MySqlParameter("@titulo", pTitulo) };
            // The kept codes become ' AND par_codigo_IN NOT IN (@mantida0, ...)'. This reuses
            // Lista and swaps ' IN (' for ' NOT IN ('. The column name holds no ' IN (' of its
            // own, so only the list's occurrence changes.
            string mantidas = Lista("par_codigo_IN", string.Join(",", pMantidas), p, "@mantida").Replace(" IN (", " NOT IN (");
            // Keeping [11, 12] deletes every other open instalment of the title. An empty list
            // adds no clause and deletes all of its open instalments. Settled instalments are
            // never deleted here.
            CN.ExecutarQuery("DELETE FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @titulo AND par_baixado_BT = 0" + mantidas, p.ToArray());
        }

        /// <summary>
        /// The grouped instalments are settled into the new title that groups them: they leave
        /// the open list and point at it.
        /// </summary>
        public void AgruparTitulos(int pNovoTitulo, DataTable pParcelas, string pUsuario)
        {
            // Each row must carry the instalment code in a column named Codigo, and each row gets
            // its own UPDATE. The instalment is marked settled now, for its full net value, by
            // pUsuario. It is linked to pNovoTitulo so that EstornaTitulosAgrupados can find it
            // later.
            foreach (DataRow r in pParcelas.Rows)
                CN.ExecutarQuery("UPDATE parcelamovfinanceira SET par_agrupadonotitulo_IN = @novo, par_baixado_BT = 1, par_databaixa_DT = NOW(), " +
                    "par_totalbaixa_DB = par_valorliquido_DB, par_usuariobaixa_VC = @usuario WHERE par_codigo_IN = @parcela",
                    new MySqlParameter("@novo", pNovoTitulo), new MySqlParameter("@usuario", pUsuario), new MySqlParameter("@parcela", r["Codigo"]));
        }

        /// <summary>Undoes a grouping: the grouped instalments open again and the grouping title is deleted.</summary>
        public void EstornaTitulosAgrupados(int pTitulo)
        {
            MySqlParameter titulo = new MySqlParameter("@titulo", pTitulo);
            // The grouped instalments are reopened through their link first. The grouping title's
            // own instalments, its history and its row are deleted afterwards. Reopening resets
            // the link to 0 and clears the settlement date, total and user.
            CN.ExecutarQuery("UPDATE parcelamovfinanceira SET par_agrupadonotitulo_IN = 0, par_baixado_BT = 0, par_databaixa_DT = NULL, " +
                "par_totalbaixa_DB = 0, par_usuariobaixa_VC = NULL WHERE par_agrupadonotitulo_IN = @titulo; " +
                "DELETE FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @titulo; " +
                "DELETE FROM logfinanceiro WHERE lof_titulo_IN = @titulo; DELETE FROM movimentacaofinanceira WHERE mof_codigo_IN = @titulo", titulo);
        }

        /// <summary>Inactivates (pAtivo false) or reactivates an instalment of a title.</summary>
        public void InativarAtivarParcela(int pTitulo, int pParcela, bool pAtivo)
        {
            // The instalment is found by title and sequence. Inactivating records the current
            // login as the one who removed it, and reactivating clears that field with NULL.
            CN.ExecutarQuery("UPDATE parcelamovfinanceira SET par_ativo_BT = @ativo, par_usuarioexclusao_VC = IF(@ativo, NULL, @usuario) " +
                "WHERE par_movimentacaofinanceira_IN = @titulo AND par_parcela_IN = @parcela",
                new MySqlParameter("@ativo", pAtivo), new MySqlParameter("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario),
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@parcela", pParcela));
        }

        /// <summary>
        /// The open commission titles of sellers on orders take the order's value times the
        /// seller's percent, spread over their open instalments.
        /// </summary>
        public void RecalcularComissao()
        {
            // For orders the base value is ped_valor_DB. The table, join and column names are
            // written into the SQL text.
            RecalcularComissaoPor("pedido", "ped_codigo_IN = mof_pedido_IN", "ped_valor_DB");
        }

        /// <summary>The same for the commission titles of counter sales.</summary>
        public void RecalcularComissaoDeVendasPDV()
        {
            // For counter sales the base value is the products value, ved_valorprodutos_DB.
            RecalcularComissaoPor("vendabalcao", "ved_codigo_IN = mof_vendabalcao_IN", "ved_valorprodutos_DB");
        }

        private void RecalcularComissaoPor(string pTabela, string pJuncao, string pValor)
        {
            // The commission is the base value times the seller's percent, rounded to two
            // decimals: 1000 at 5% gives 50.00.
            string comissao = "ROUND(" + pValor + " * ven_percentualcomissao_DB / 100, 2)";
            // q counts every instalment of the title, settled ones included, and each open
            // instalment gets its share. For example, 50.00 over 2 instalments gives 25.00 each,
            // and 100.00 over 3 gives 33.33 each. The net value then adds the instalment's own
            // surcharge and subtracts its discount. The title's value becomes the whole
            // commission. The INNER JOINs keep only seller titles that are linked to a row of the
            // given table and to an existing seller.
            CN.ExecutarQuery("UPDATE parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN " +
                "INNER JOIN " + pTabela + " ON " + pJuncao + " INNER JOIN vendedor ON ven_codigo_IN = mof_vendedor_IN " +
                "INNER JOIN (SELECT par_movimentacaofinanceira_IN AS titulo, COUNT(*) AS parcelas FROM parcelamovfinanceira GROUP BY par_movimentacaofinanceira_IN) q " +
                "ON q.titulo = mof_codigo_IN SET par_valor_DB = ROUND(" + comissao + " / q.parcelas, 2), " +
                "par_valorliquido_DB = ROUND(" + comissao + " / q.parcelas, 2) + par_acrescimo_DB - par_desconto_DB, mof_valor_DB = " + comissao +
                " WHERE mof_vendedor_IN > 0 AND par_baixado_BT = 0");
        }

        /// <summary>The history of a title.</summary>
        public void RetornarLog(int pTitulo, ref DataTable pDT)
        {
            // Oldest entries come first, and the code breaks ties between entries with the same
            // time.
            CN.ExecutarQuery("SELECT * FROM logfinanceiro WHERE lof_titulo_IN = @titulo ORDER BY lof_data_DT, lof_codigo_IN", ref pDT,
                new MySqlParameter("@titulo", pTitulo));
        }

        public void IncluirLog(int pTitulo, string pDescricao)
        {
            // Each entry is stamped with the server's time and the current login.
            CN.ExecutarQuery("INSERT INTO logfinanceiro (lof_titulo_IN, lof_descricao_VC, lof_data_DT, lof_usuario_VC) VALUES (@titulo, @descricao, NOW(), @usuario)",
                new MySqlParameter("@titulo", pTitulo), new MySqlParameter("@descricao", pDescricao),
                new MySqlParameter("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }

        private int UltimoCodigo()
        {
            DataRow dr = null;
            // LAST_INSERT_ID() refers to the last auto-increment insert on the connection. This
            // must therefore run right after the INSERT whose key is wanted, as it does in
            // Incluir, IncluirParcela and IncluirBaixaLote.
            CN.ExecutarQuery("SELECT LAST_INSERT_ID() AS codigo", ref dr);
            return Convert.ToInt32(dr["codigo"]);
        }

        // Orders

        /// <summary>The order's payment status from its receivable instalments: 1 paid, 2 part paid, 3 open (no title: open).</summary>
        public void AtualizaStatusPagamentoPorPedido(long pPedido)
        {
            // SUM of a comparison counts the rows where it holds, over the order's active
            // receivable instalments. For example, 3 settled gives 1, 1 settled with 2 open gives
            // 2, and 3 open with none settled gives 3. With no instalment both sums are NULL, so
            // each IF falls to its else branch and the result is also 3.
            CN.ExecutarQuery("UPDATE pedido SET ped_pago_BT = IFNULL((SELECT IF(SUM(par_baixado_BT = 0) = 0, 1, IF(SUM(par_baixado_BT = 1) > 0, 2, 3)) " +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN WHERE mof_pedido_IN = ped_codigo_IN " +
                "AND mof_receber_BT = 1 AND par_ativo_BT = 1), 3) WHERE ped_codigo_IN = @pedido", new MySqlParameter("@pedido", pPedido));
        }

        /// <summary>The same for every order issued within the period.</summary>
        public void AtualizarStatusPagamentoPedido(DateTime pDe, DateTime pAte)
        {
            DataTable dt = null;
            // Both ends of the period are included, and the comparison uses dates only.
            CN.ExecutarQuery("SELECT ped_codigo_IN FROM pedido WHERE DATE(ped_datainclusao_DT) BETWEEN DATE(@de) AND DATE(@ate)", ref dt,
                new MySqlParameter("@de", pDe), new MySqlParameter("@ate", pAte));
            // Runs one UPDATE per order found, through AtualizaStatusPagamentoPorPedido.
            foreach (DataRow r in dt.Rows)
                AtualizaStatusPagamentoPorPedido(long.Parse(r["ped_codigo_IN"].ToString()));
        }
    

        #region Settlement: one instalment or a batch, its payments, reversal and deletion

        /// <summary>
        /// An instalment (by its code, or by title and sequence when pCodigoParcela is 0) with its
        /// title, party, settlement fields and the client's current credit, as the settlement
        /// dialog reads them. pEmpresa 0 takes any company.
        /// </summary>
        public void RetornarParcelaPorCodigoEParcela(int pCodigo, int pParcela, int pCodigoParcela, string pTipo, ref DataRow pDR, int pEmpresa)
        {
            // The inner query is wrapped in t so that TipoPessoa can also be returned as Tipo_VC.
            // The instalment's bank falls back to the title's bank, and an open instalment shows
            // today as its settlement date. The document number is the client's CNPJ, or its CPF
            // when the CNPJ is empty, then the seller's CPF, then the supplier's or facção's CNPJ.
            // pCodigo must match the title even when pCodigoParcela is given.
            CN.ExecutarQuery("SELECT t.*, t.TipoPessoa AS Tipo_VC FROM (SELECT mof_codigo_IN, mof_titulo_VC, mof_dataemissao_DT, mof_receber_BT, " +
                "IFNULL(mof_observacao_VC, '') AS mof_observacao_VC, IFNULL(par_obs_VC, '') AS par_obs_VC, IFNULL(mof_pedido_IN, 0) AS mof_pedido_IN, " +
                "par_codigo_IN, par_parcela_IN, par_vencimento_DT, par_valor_DB, par_valorliquido_DB, par_totalbaixa_DB, par_formapagamento_IN, " +
                "IF(par_banco_IN > 0, par_banco_IN, IFNULL(mof_banco_IN, 0)) AS mof_banco_IN, par_baixado_BT + 0 AS baixado, " +
                "IFNULL(par_databaixa_DT, CURDATE()) AS databaixa_DT, par_baixalote_IN AS baixalote_IN, par_percentualdesconto_DB AS percentualdesconto_DB, " +
                "par_movimentacaixa_BT + 0 AS par_movimentacaixa_BT, par_percentualdescontocheque_DB, IFNULL(par_obsbaixa_VC, '') AS obsbaixa_VC, " +
                "par_creditoutilizado_DB AS creditoclienteutilizado, IF(mof_cliente_IN > 0, IFNULL(cli_credito_DB, 0), 0) AS CreditoClienteAtual, " +
                "IFNULL(CASE WHEN mof_cliente_IN > 0 THEN IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, cli_cpf_VC) WHEN mof_vendedor_IN > 0 THEN ven_cpf_VC " +
                "ELSE IFNULL(fornec.for_cnpj_VC, faccao.for_cnpj_VC) END, '') AS cnpj_cpf_VC, " +
                "0 AS chequeempresa_IN, 0 AS origemmovimentacaofinanceira_IN, 0 AS origemmovimentacaofinanceiraparcela_IN, '0' AS codigovtex, " +
                "IFNULL(mof_pedidofaccao_IN, 0) AS Faccao, IFNULL(mof_vendabalcao_IN, 0) AS Venda, 0 AS Compra, IFNULL(mof_pedido_IN, 0) AS Pedido, 0 AS consignado, " +
                _Parte + "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " + _JuncaoParte +
                "WHERE mof_codigo_IN = @codigo AND (par_codigo_IN = @codigoparcela OR (@codigoparcela = 0 AND par_parcela_IN = @parcela)) " +
                "AND (@empresa = 0 OR mof_empresa_IN = @empresa)) t", ref pDR,
                new MySqlParameter("@codigo", pCodigo), new MySqlParameter("@parcela", pParcela), new MySqlParameter("@codigoparcela", pCodigoParcela),
                new MySqlParameter("@empresa", pEmpresa));
        }

        public void RetornaBaixaLote(int pCodigo, ref DataRow pDR)
        {
            // Reads the batch row by its code.
            CN.ExecutarQuery("SELECT * FROM baixalote WHERE blo_codigo_IN = @codigo", ref pDR, new MySqlParameter("@codigo", pCodigo));
        }

        /// <summary>Records a batch settlement of pValor (the sum of its titles) and returns its code.</summary>
        public int IncluirBaixaLote(double pValor, string pUsuario)
        {
            // The batch is stamped with the server's time, and its code is read back at once.
            CN.ExecutarQuery("INSERT INTO baixalote (blo_valortitulo_DB, blo_data_DT, blo_usuario_VC) VALUES (@valor, NOW(), @usuario)",
                new MySqlParameter("@valor", pValor), new MySqlParameter("@usuario", pUsuario));
            return UltimoCodigo();
        }

        /// <summary>The payments of an instalment (or of its batch), oldest first.</summary>
        public void RetornarBaixasDaParcela(int pCodigoParcela, ref DataTable pDT)
        {
            // Returns the payments whose bap_parcela_IN is this instalment code, in the order they
            // were recorded.
            CN.ExecutarQuery("SELECT bap_codigo_IN, IFNULL(fop_descricao_VC, '') AS fop_descricao_VC, bap_data_DT, bap_juros_DB, bap_desconto_DB, bap_valor_DB, " +
                "bap_usuario_VC, bap_formapagamento_IN FROM baixaparcela LEFT JOIN formapagamento ON fop_codigo_IN = bap_formapagamento_IN " +
                "WHERE bap_parcela_IN = @parcela ORDER BY bap_codigo_IN", ref pDT, new MySqlParameter("@parcela", pCodigoParcela));
        }

        /// <summary>
        /// Records one payment of pValorPago in the payment form pFormaPagamento for an instalment
        /// (by its code pCodigoParcela, or by title pCodigo and sequence pParcela), adds it and its
        /// interest, fine, discount and surcharge to what the instalment holds, keeps the
        /// percentages, and with pQuitar marks the instalment settled on pDataBaixa. With
        /// pMovimentaCaixa the payment enters (receivable) or leaves (payable) the cash flow of
        /// pBanco, unless it is the client's credit (pUsouCredito), which is drawn by
        /// pCreditoUtilizado instead.
        /// </summary>
        public void BaixarParcela(int pCodigo, string pTitulo, int pParcela, int pBanco, double pValorPago, int pFormaPagamento, string pObsBaixa,
            DateTime pDataBaixa, int pCliente, string pUsuario, string pNumeroDocumento, string pNumeroCheque, bool pMovimentaCaixa, string pHistorico,
            string pObsPagamento, double pJuros, double pMulta, double pDesconto, double pAcrescimo, double pPercentualDesconto, bool pUsouCredito,
            double pCreditoUtilizado, double pPercentualDescontoCheque, double pValorDescontoCheque, int pBaixaLote, int pCodigoParcela, bool pQuitar,
            int pVendedor, bool pReceber, double pPercentualJuros)
        {
            // Without the instalment code, the code is looked up by title and sequence before
            // anything is written, because every statement below works on that code.
            if (pCodigoParcela == 0)
            {
                DataRow dr = null;
                CN.ExecutarQuery("SELECT par_codigo_IN FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @codigo AND par_parcela_IN = @parcela",
                    ref dr, new MySqlParameter("@codigo", pCodigo), new MySqlParameter("@parcela", pParcela));
                pCodigoParcela = Convert.ToInt32(dr["par_codigo_IN"]);
            }
            // The credit counts only when the client's credit was used. Otherwise 0 is added to
            // what the instalment has drawn.
            double credito = pUsouCredito ? pCreditoUtilizado : 0;
            // The payment row and the instalment update run as one batch of two statements.
            // Amounts add up across partial payments: 40 and then 60 on an instalment of 100 leave
            // par_totalbaixa_DB at 100. The instalment stays open until a call with pQuitar.
            // Interest, fine, discount, surcharge and credit also accumulate. The percentages,
            // cheque discount, cash flag, note, batch and seller are overwritten by the latest
            // payment. Bank 0 keeps the instalment's bank.
            CN.ExecutarQuery("INSERT INTO baixaparcela (bap_parcela_IN, bap_baixalote_IN, bap_formapagamento_IN, bap_valor_DB, bap_juros_DB, bap_desconto_DB, " +
                "bap_data_DT, bap_usuario_VC, bap_documento_VC, bap_numerocheque_VC, bap_obs_VC) VALUES (@cp, @lote, @forma, @valor, @juros, @desconto, @data, " +
                "@usuario, @documento, @numerocheque, @obspag); " +
                "UPDATE parcelamovfinanceira SET par_totalbaixa_DB = par_totalbaixa_DB + @valor, par_baixado_BT = IF(@quitar, 1, par_baixado_BT), " +
                "par_databaixa_DT = @data, par_usuariobaixa_VC = @usuario, par_banco_IN = IF(@banco > 0, @banco, par_banco_IN), par_juros_DB = par_juros_DB + @juros, " +
                "par_multa_DB = par_multa_DB + @multa, par_descontobaixa_DB = par_descontobaixa_DB + @desconto, par_acrescimobaixa_DB = par_acrescimobaixa_DB + @acrescimo, par_percentualjuros_DB = @pjuros, " +
                "par_percentualdesconto_DB = @pdesconto, par_percentualdescontocheque_DB = @pdescontocheque, par_valordescontocheque_DB = @descontocheque, " +
                "par_creditoutilizado_DB = par_creditoutilizado_DB + @credito, par_movimentacaixa_BT = @movcaixa, par_obsbaixa_VC = @obs, " +
                "par_baixalote_IN = @lote, par_vendedorbaixa_IN = @vendedor WHERE par_codigo_IN = @cp",
                new MySqlParameter("@cp", pCodigoParcela), new MySqlParameter("@lote", pBaixaLote), new MySqlParameter("@forma", pFormaPagamento),
                new MySqlParameter("@valor", pValorPago), new MySqlParameter("@juros", pJuros), new MySqlParameter("@desconto", pDesconto),
                new MySqlParameter("@data", pDataBaixa), new MySqlParameter("@usuario", pUsuario), new MySqlParameter("@documento", pNumeroDocumento),
                new MySqlParameter("@numerocheque", pNumeroCheque), new MySqlParameter("@obspag", pObsPagamento), new MySqlParameter("@quitar", pQuitar),
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@multa", pMulta), new MySqlParameter("@acrescimo", pAcrescimo),
                new MySqlParameter("@pjuros", pPercentualJuros), new MySqlParameter("@pdesconto", pPercentualDesconto),
                new MySqlParameter("@pdescontocheque", pPercentualDescontoCheque), new MySqlParameter("@descontocheque", pValorDescontoCheque),
                new MySqlParameter("@credito", credito), new MySqlParameter("@movcaixa", pMovimentaCaixa), new MySqlParameter("@obs", pObsBaixa),
                new MySqlParameter("@vendedor", pVendedor));
            // In this method, a credit payment never reaches the cash flow. The new entry's
            // balance is the bank's sum of entries minus exits plus this one. A bank at 500 goes
            // to 600 on a receivable of 100, or to 400 on a payable of 100. An empty history gets
            // a text naming the title and sequence. The date is the settlement day combined with
            // the current clock time.
            if (pMovimentaCaixa && !pUsouCredito)
            {
                CN.ExecutarQuery("INSERT INTO fluxocaixaparcelas (flp_banco_IN, flp_descricao_VC, flp_entrada_DB, flp_saida_DB, flp_saldo_DB, flp_data_DT, " +
                    "flp_usuario_VC, flp_parcela_IN, flp_empresa_IN) SELECT @banco, @descricao, @entrada, @saida, " +
                    "IFNULL((SELECT SUM(flp_entrada_DB - flp_saida_DB) FROM fluxocaixaparcelas WHERE flp_banco_IN = @banco), 0) + @entrada - @saida, " +
                    "@data, @usuario, @cp, @empresa",
                    new MySqlParameter("@banco", pBanco), new MySqlParameter("@descricao", pHistorico != "" ? pHistorico : "Baixa do título " + pTitulo + " parcela " + pParcela),
                    new MySqlParameter("@entrada", pReceber ? pValorPago : 0), new MySqlParameter("@saida", pReceber ? 0 : pValorPago),
                    new MySqlParameter("@data", pDataBaixa.Date.Add(DateTime.Now.TimeOfDay)), new MySqlParameter("@usuario", pUsuario),
                    new MySqlParameter("@cp", pCodigoParcela), new MySqlParameter("@empresa", dllConexao.Ambiente.ObterInstancia().Empresa));
            }
            // The credit drawn is recorded for the client through Credito.Incluir with false as
            // the last argument. EstornarBaixa passes true when it gives the credit back.
            if (credito > 0 && pCliente > 0)
                new Credito().Incluir(credito, pCliente, "Crédito utilizado na baixa do título " + pTitulo + " parcela " + pParcela, pUsuario, false);
        }

        /// <summary>
        /// Reverses the settlement of an instalment, or of every instalment of its batch: the
        /// payments and their cash-flow entries go, the credit drawn returns to the client, the
        /// cheques received for it are deleted and the cheques given are freed.
        /// </summary>
        public void EstornarBaixa(int pCodigoParcela, string pUsuario)
        {
            DataTable dt = null;
            // Selects the instalment itself. When it belongs to a batch (par_baixalote_IN above
            // 0), every instalment of that batch is selected too; with batch 0, only the
            // instalment comes back. All rows, including the credit used, are read before anything
            // is reset.
            CN.ExecutarQuery("SELECT par_codigo_IN, par_creditoutilizado_DB, mof_cliente_IN, mof_titulo_VC, par_movimentacaofinanceira_IN, par_parcela_IN, par_baixalote_IN " +
                "FROM parcelamovfinanceira INNER JOIN movimentacaofinanceira ON mof_codigo_IN = par_movimentacaofinanceira_IN WHERE par_codigo_IN = @cp " +
                "OR par_baixalote_IN IN (SELECT l.par_baixalote_IN FROM (SELECT par_baixalote_IN FROM parcelamovfinanceira WHERE par_codigo_IN = @cp AND par_baixalote_IN > 0) l)",
                ref dt, new MySqlParameter("@cp", pCodigoParcela));
            foreach (DataRow dr in dt.Rows)
            {
                MySqlParameter[] p = { new MySqlParameter("@cp", dr["par_codigo_IN"]), new MySqlParameter("@titulo", dr["par_movimentacaofinanceira_IN"]),
                    new MySqlParameter("@parcela", dr["par_parcela_IN"]), new MySqlParameter("@lote", dr["par_baixalote_IN"]) };
                // For each instalment, its cash-flow entries and payments are deleted. Received
                // cheques not yet compensated are deleted too, matched by title and sequence, or
                // by batch when there is one. Cheques given that point at the instalment are
                // released. The settlement fields go back to zero or NULL.
                CN.ExecutarQuery("DELETE FROM fluxocaixaparcelas WHERE flp_parcela_IN = @cp; DELETE FROM baixaparcela WHERE bap_parcela_IN = @cp; " +
                    "DELETE FROM cheque WHERE che_compensado_BT = 0 AND ((che_movimentacaofinanceira_IN = @titulo AND che_parcela_IN = @parcela) OR (@lote > 0 AND che_baixalote_IN = @lote)); " +
                    "UPDATE cheque SET che_contapagar_IN = 0 WHERE che_contapagar_IN = @cp; " +
                    "UPDATE parcelamovfinanceira SET par_baixado_BT = 0, par_databaixa_DT = NULL, par_totalbaixa_DB = 0, par_usuariobaixa_VC = NULL, par_juros_DB = 0, " +
                    "par_multa_DB = 0, par_descontobaixa_DB = 0, par_acrescimobaixa_DB = 0, par_creditoutilizado_DB = 0, par_baixalote_IN = 0, par_obsbaixa_VC = NULL " +
                    "WHERE par_codigo_IN = @cp", p);
                // The credit comes from the row read before the reset zeroed it. A positive amount
                // on a client title goes back to that client.
                if (Convert.ToDouble(dr["par_creditoutilizado_DB"]) > 0 && Convert.ToInt32(dr["mof_cliente_IN"]) > 0)
                    new Credito().Incluir(Convert.ToDouble(dr["par_creditoutilizado_DB"]), Convert.ToInt32(dr["mof_cliente_IN"]),
                        "Estorno da baixa do título " + dr["mof_titulo_VC"] + " parcela " + dr["par_parcela_IN"], pUsuario, true);
            }
        }

        /// <summary>Deletes a title with its instalments, their payments and the cheques received for them.</summary>
        public void Excluir(int pCodigo)
        {
            // Payments and cash-flow entries are found through the title's instalment codes, so
            // they must be deleted before the instalments. Uncompensated cheques, the instalments
            // and the title row follow, in that order.
            CN.ExecutarQuery("DELETE FROM baixaparcela WHERE bap_parcela_IN IN (SELECT par_codigo_IN FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @codigo); " +
                "DELETE FROM fluxocaixaparcelas WHERE flp_parcela_IN IN (SELECT par_codigo_IN FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @codigo); " +
                "DELETE FROM cheque WHERE che_movimentacaofinanceira_IN = @codigo AND che_compensado_BT = 0; " +
                "DELETE FROM parcelamovfinanceira WHERE par_movimentacaofinanceira_IN = @codigo; DELETE FROM movimentacaofinanceira WHERE mof_codigo_IN = @codigo",
                new MySqlParameter("@codigo", pCodigo));
        }

        #endregion

        public void AtualizarObservacaoTitulo(int pTitulo, string pObservacao)
        {
            // Replaces the title's note.
            CN.ExecutarQuery("UPDATE movimentacaofinanceira SET mof_observacao_VC = @obs WHERE mof_codigo_IN = @titulo", P("@obs", pObservacao), P("@titulo", pTitulo));
        }

        /// <summary>The instalment is paid in full now (a sale paid at the counter).</summary>
        public void BaixarParcela(int pParcela, string pUsuario)
        {
            // Unlike the long overload, this writes no payment row and no cash-flow entry. It
            // marks the full net value as paid, with the server's time and the given user.
            CN.ExecutarQuery("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW(), par_totalbaixa_DB = par_valorliquido_DB, par_usuariobaixa_VC = @usuario " +
                "WHERE par_codigo_IN = @parcela", P("@usuario", pUsuario), P("@parcela", pParcela));
        }

    }
}

/*
 * Reads and writes clients and their delivery addresses, and answers the checks that the registry,
 * counter sale, orders, reports and NF-e code ask about them. Insert and update share one SET
 * list, CamposGravados, whose values Parametros builds; each also adds the one parameter only its
 * own SQL names, the credit on insert and the code on update. This class's own P sends null as
 * DBNull instead of the base class's empty text, and every P call here resolves to it. Codes of
 * new rows are read back afterwards with MAX over the table.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    class Cliente : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "cliente";
            _CampoPK = "cli_codigo_IN";
        }

        /// <summary>
        /// This hides ClasseBase.P, so a null string or value becomes SQL NULL and an empty field
        /// is stored as NULL rather than ''. Every call to P in this class, including the arguments
        /// passed to the base Existe, uses this version.
        /// </summary>
        private static MySqlParameter P(string pNome, object pValor)
        {
            return new MySqlParameter(pNome, pValor ?? DBNull.Value);
        }

        /// <summary>
        /// These are the columns that both Incluir and Alterar write, each bound to a named
        /// parameter. A column added here needs a matching parameter added in Parametros.
        /// </summary>
        private const string CamposGravados =
            "cli_nome_VC=@nome, cli_razao_VC=@razao, cli_cnpj_VC=@cnpj, cli_cpf_VC=@cpf, cli_ddd_IN=@ddd, cli_telefone_VC=@telefone, " +
            "cli_IE_VC=@ie, cli_suframa_VC=@suframa, cli_endlogradouro_VC=@endlog, cli_endnumero__VC=@endnum, cli_endcomplemento_VC=@endcomp, " +
            "cli_endbairro_VC=@endbairro, cli_endcep_VC=@endcep, cli_endcidade_VC=@endcidade, cli_enduf_IN=@enduf, cli_inscricaomunicipal_VC=@im, " +
            "cli_fax_VC=@fax, cli_endpais_VC=@endpais, cli_tipopessoa_IN=@tipo, cli_percentualdesconto_DB=@desconto, cli_representante_BT=@representante, " +
            "cli_email_VC=@email, cli_site_VC=@site, cli_limitecredito_DB=@limite, cli_praca_IN=@praca, cli_dataaniversario_DT=@aniversario, " +
            "cli_trataraniversario_BT=@trataaniversario, cli_ehvendabalcao_BT=@balcao, cli_tabelapreco_IN=@tabpreco, cli_vendedor_IN=@vendedor, " +
            "cli_bloqueado_BT=@bloqueado, cli_observacao_VC=@obs, cli_somentepagamentoavista_BT=@avista, cli_senha_VC=@senha, cli_ehfactoring_BT=@factoring, " +
            "cli_referenciacomercial_VC=@refcom, cli_contato_VC=@contato, cli_ehcontribuinteicms_BT=@contribuinte, cli_ehconsumidorfinal_BT=@consumidor, " +
            "cli_celular_VC=@celular, cli_formapagamento_IN=@formapag, cli_ativo_BT=@ativo, cli_rg_VC=@rg, cli_CRO_VC=@cro, cli_natureza_IN=@natureza, " +
            "cli_descricaonatureza_VC=@descnatureza";

        /// <summary>The values of CamposGravados, with pProprio, the one value that only the caller's SQL names.</summary>
        private static MySqlParameter[] Parametros(MySqlParameter pProprio, string pNome, string pRazao, string pCNPJ, string pCPF, int pDDD, string pTelefone, string pIE,
            string pSuframa, string pEndLogradouro, string pEndNumero, string pEndComplemento, string pEndBairro, string pEndCEP, string pEndCidade,
            int pEndUF, string pInscricaoMunicipal, string pFax, string pEndPais, int pTipoPessoa, double pPercentualDesconto, bool pRepresentante,
            string pEmail, string pSite, double pLimiteCredito, int pPraca, DateTime pDataAniversario, bool pTratarAniversario, bool pVendaBalcao,
            int pTabelaPreco, int pVendedor, bool pBloqueado, string pObservacao, bool pSomentePagamentoAVista, string pSenha, bool pFactoring,
            string pReferenciaComercial, string pContato, bool pContribuinteICMS, bool pConsumidorFinal, string pCelular, int pFormaPagamento,
            bool pAtivo, string pRG, string pCRO, int pNatureza, string pDescricaoNatureza)
        {
            // MySqlConnector binds parameters by name, so their order in the array does not
            // matter. pProprio is placed first only so that the caller's extra parameter travels
            // in the same array.
            return new[] { pProprio, P("@nome", pNome), P("@razao", pRazao), P("@cnpj", pCNPJ), P("@cpf", pCPF), P("@ddd", pDDD), P("@telefone", pTelefone),
                P("@ie", pIE), P("@suframa", pSuframa), P("@endlog", pEndLogradouro), P("@endnum", pEndNumero), P("@endcomp", pEndComplemento),
                P("@endbairro", pEndBairro), P("@endcep", pEndCEP), P("@endcidade", pEndCidade), P("@enduf", pEndUF), P("@im", pInscricaoMunicipal),
                P("@fax", pFax), P("@endpais", pEndPais), P("@tipo", pTipoPessoa), P("@desconto", pPercentualDesconto), P("@representante", pRepresentante),
                P("@email", pEmail), P("@site", pSite), P("@limite", pLimiteCredito), P("@praca", pPraca), P("@aniversario", pDataAniversario),
                P("@trataaniversario", pTratarAniversario), P("@balcao", pVendaBalcao), P("@tabpreco", pTabelaPreco), P("@vendedor", pVendedor),
                P("@bloqueado", pBloqueado), P("@obs", pObservacao), P("@avista", pSomentePagamentoAVista), P("@senha", pSenha), P("@factoring", pFactoring),
                P("@refcom", pReferenciaComercial), P("@contato", pContato), P("@contribuinte", pContribuinteICMS), P("@consumidor", pConsumidorFinal),
                P("@celular", pCelular), P("@formapag", pFormaPagamento), P("@ativo", pAtivo), P("@rg", pRG), P("@cro", pCRO), P("@natureza", pNatureza),
                P("@descnatureza", pDescricaoNatureza) };
        }

        /// <summary>Inserts a client; the arguments follow CadastroCliente's call, 49 of them.</summary>
        public void Incluir(string pNome, string pRazao, string pCNPJ, string pCPF, string pDDD, string pTelefone, string pIE, string pSuframa,
            string pEndLogradouro, string pEndNumero, string pEndComplemento, string pEndBairro, string pEndCEP, string pEndCidade, int pEndUF,
            string pInscricaoMunicipal, string pFax, string pEndPais, int pTipoPessoa, double pPercentualDesconto, bool pRepresentante,
            string pEmail, string pSite, double pLimiteCredito, int pPraca, DateTime pDataAniversario, bool pTratarAniversario, bool pVendaBalcao,
            int pTabelaPreco, int pVendedor, double pCredito, int pTransportadora, int pCondicaoPagamento, bool pBloqueado, string pObservacao,
            bool pSomentePagamentoAVista, string pSenha, bool pFactoring, string pReferenciaComercial, string pContato, bool pContribuinteICMS,
            bool pConsumidorFinal, string pCelular, int pFormaPagamento, bool pAtivo, string pRG, string pCRO, int pNatureza, string pDescricaoNatureza)
        {
            int ddd;
            // pDDD arrives as text here but as an int in Alterar. TryParse leaves ddd at 0 for
            // empty or non-numeric text: "11" gives 11, while "(11)" gives 0.
            int.TryParse(pDDD, out ddd);
            // The credit value is written only on insert. Alterar leaves cli_credito_DB alone, and
            // AtualizarTotaisPorCliente recomputes it from the credit entries.
            MySqlParameter[] p = Parametros(P("@credito", pCredito), pNome, pRazao, pCNPJ, pCPF, ddd, pTelefone, pIE, pSuframa, pEndLogradouro, pEndNumero, pEndComplemento,
                pEndBairro, pEndCEP, pEndCidade, pEndUF, pInscricaoMunicipal, pFax, pEndPais, pTipoPessoa, pPercentualDesconto, pRepresentante, pEmail,
                pSite, pLimiteCredito, pPraca, pDataAniversario, pTratarAniversario, pVendaBalcao, pTabelaPreco, pVendedor, pBloqueado, pObservacao,
                pSomentePagamentoAVista, pSenha, pFactoring, pReferenciaComercial, pContato, pContribuinteICMS, pConsumidorFinal, pCelular,
                pFormaPagamento, pAtivo, pRG, pCRO, pNatureza, pDescricaoNatureza);
            // The registration date is set by the server's clock. cli_excluido_BT starts at 0, the
            // value RetornaClientes_Like keeps.
            CN.ExecutarQuery("INSERT INTO cliente SET " + CamposGravados + ", cli_credito_DB=@credito, cli_datacadastro_DT=NOW(), cli_excluido_BT=0", p);
        }

        /// <summary>Updates a client; the arguments follow CadastroCliente's call, 49 of them.</summary>
        public void Alterar(int pCodigo, string pNome, string pRazao, string pCNPJ, string pCPF, int pDDD, string pTelefone, string pIE, string pSuframa,
            string pEndLogradouro, string pEndNumero, string pEndComplemento, string pEndBairro, string pEndCEP, string pEndCidade, int pEndUF,
            string pInscricaoMunicipal, string pFax, string pEndPais, int pTipoPessoa, double pPercentualDesconto, bool pRepresentante,
            string pEmail, string pSite, double pLimiteCredito, int pPraca, DateTime pDataAniversario, bool pTratarAniversario, bool pVendaBalcao,
            int pTabelaPreco, int pVendedor, int pTransportadora, int pCondicaoPagamento, bool pBloqueado, string pObservacao,
            bool pSomentePagamentoAVista, string pSenha, bool pFactoring, string pReferenciaComercial, string pContato, bool pContribuinteICMS,
            bool pConsumidorFinal, string pCelular, int pFormaPagamento, bool pAtivo, string pRG, string pCRO, int pNatureza, string pDescricaoNatureza)
        {
            // pCodigo travels as the extra parameter, where Incluir sends the credit instead.
            // Every other value reaches the same columns as on insert.
            MySqlParameter[] p = Parametros(P("@codigo", pCodigo), pNome, pRazao, pCNPJ, pCPF, pDDD, pTelefone, pIE, pSuframa, pEndLogradouro, pEndNumero, pEndComplemento,
                pEndBairro, pEndCEP, pEndCidade, pEndUF, pInscricaoMunicipal, pFax, pEndPais, pTipoPessoa, pPercentualDesconto, pRepresentante, pEmail,
                pSite, pLimiteCredito, pPraca, pDataAniversario, pTratarAniversario, pVendaBalcao, pTabelaPreco, pVendedor, pBloqueado, pObservacao,
                pSomentePagamentoAVista, pSenha, pFactoring, pReferenciaComercial, pContato, pContribuinteICMS, pConsumidorFinal, pCelular,
                pFormaPagamento, pAtivo, pRG, pCRO, pNatureza, pDescricaoNatureza);
            // Every CamposGravados column is rewritten, so a caller must pass the current value of
            // each field it is not changing. A null string clears its column to NULL.
            CN.ExecutarQuery("UPDATE cliente SET " + CamposGravados + " WHERE cli_codigo_IN = @codigo", p);
        }

        /// <summary>The code of the newest client (read right after Incluir).</summary>
        public int CodigoCliente()
        {
            DataRow dr = null;
            // MAX runs over the whole table, not per connection, so it gives the client just
            // inserted only while no other insert lands between Incluir and this call. An empty
            // table gives NULL, which is returned as 0.
            CN.ExecutarQuery("SELECT MAX(cli_codigo_IN) AS codigo FROM cliente", ref dr);
            return dr == null || dr["codigo"] == DBNull.Value ? 0 : int.Parse(dr["codigo"].ToString());
        }

        public void IncluirEnderecoDeEntrega(int pCliente, int pCidade, int pUF, string pLogradouro, string pNumero, string pBairro,
            string pComplemento, string pCEP, string pNomeCidade, string pNomeRecebedor, string pPais, ref int pCodigoEndereco)
        {
            CN.ExecutarQuery("INSERT INTO enderecoentrega (end_cliente_IN, end_cidade_IN, end_uf_IN, end_logradouro_VC, end_numero_VC, end_bairro_VC, " +
                "end_complemento_VC, end_cep_VC, end_cidade_VC, end_nomerecebedor_VC, end_pais_VC) VALUES (@cliente, @cidade, @uf, @logradouro, @numero, " +
                "@bairro, @complemento, @cep, @nomecidade, @recebedor, @pais)",
                P("@cliente", pCliente), P("@cidade", pCidade), P("@uf", pUF), P("@logradouro", pLogradouro), P("@numero", pNumero),
                P("@bairro", pBairro), P("@complemento", pComplemento), P("@cep", pCEP), P("@nomecidade", pNomeCidade),
                P("@recebedor", pNomeRecebedor), P("@pais", pPais));
            DataRow dr = null;
            // The new address is taken as the highest address code of this client. Because of the
            // client filter, inserts made for other clients in between don't change the result.
            CN.ExecutarQuery("SELECT MAX(end_codigo_IN) AS codigo FROM enderecoentrega WHERE end_cliente_IN = @cliente", ref dr, P("@cliente", pCliente));
            pCodigoEndereco = dr == null ? 0 : int.Parse(dr["codigo"].ToString());
        }

        public void AlterarEnderecoCliente(int pCodigoEndereco, int pCliente, int pCidade, int pUF, string pLogradouro, string pNumero, string pBairro,
            string pComplemento, string pCEP, string pNomeCidade, string pNomeRecebedor, string pPais)
        {
            // end_cliente_IN is rewritten too, so passing a different pCliente moves the address
            // to that client.
            CN.ExecutarQuery("UPDATE enderecoentrega SET end_cliente_IN=@cliente, end_cidade_IN=@cidade, end_uf_IN=@uf, end_logradouro_VC=@logradouro, " +
                "end_numero_VC=@numero, end_bairro_VC=@bairro, end_complemento_VC=@complemento, end_cep_VC=@cep, end_cidade_VC=@nomecidade, " +
                "end_nomerecebedor_VC=@recebedor, end_pais_VC=@pais WHERE end_codigo_IN=@codigo",
                P("@cliente", pCliente), P("@cidade", pCidade), P("@uf", pUF), P("@logradouro", pLogradouro), P("@numero", pNumero),
                P("@bairro", pBairro), P("@complemento", pComplemento), P("@cep", pCEP), P("@nomecidade", pNomeCidade),
                P("@recebedor", pNomeRecebedor), P("@pais", pPais), P("@codigo", pCodigoEndereco));
        }

        /// <summary>Orders of the client that have no delivery address get its first address.</summary>
        public void AtualizarPedidosSemEndereco(int pCliente)
        {
            // MIN picks the client's address with the lowest code. A client with no address sets
            // NULL, which the same condition matches again on the next call.
            CN.ExecutarQuery("UPDATE pedido SET ped_endereco_IN = (SELECT MIN(end_codigo_IN) FROM enderecoentrega WHERE end_cliente_IN = @cliente) " +
                "WHERE ped_cliente_IN = @cliente AND (ped_endereco_IN IS NULL OR ped_endereco_IN = 0)", P("@cliente", pCliente));
        }

        /// <summary>A client can be deleted while no order, counter sale or open bill refers to it.</summary>
        public bool PodeExcluirCliente(int pCliente)
        {
            DataRow dr = null;
            // Three counts are added into one number: the client's orders, its counter sales, and
            // the unpaid, active instalments of its financial movements. Paid or inactive
            // instalments don't count: 0 orders, 0 sales and 2 paid bills give 0, so the client
            // can be deleted.
            CN.ExecutarQuery("SELECT (SELECT COUNT(*) FROM pedido WHERE ped_cliente_IN = @cliente) + " +
                "(SELECT COUNT(*) FROM vendabalcao WHERE ved_cliente_IN = @cliente) + " +
                "(SELECT COUNT(*) FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " +
                "WHERE mof_cliente_IN = @cliente AND par_baixado_BT = 0 AND par_ativo_BT = 1) AS vinculos", ref dr, P("@cliente", pCliente));
            return dr == null || int.Parse(dr["vinculos"].ToString()) == 0;
        }

        public void Excluir(int pCliente)
        {
            // The addresses are removed before the client row, so none is left pointing at a
            // client that no longer exists. This method does not call PodeExcluirCliente itself.
            CN.ExecutarQuery("DELETE FROM enderecoentrega WHERE end_cliente_IN = @cliente", P("@cliente", pCliente));
            CN.ExecutarQuery("DELETE FROM cliente WHERE cli_codigo_IN = @cliente", P("@cliente", pCliente));
        }

        public void IncluirLogCliente(int pCliente, string pDescricao)
        {
            // The entry is stamped with the server's NOW() and the logged-in user.
            // RetornarLogCliente lists the entries newest first, by code.
            CN.ExecutarQuery("INSERT INTO logcliente (log_cliente_IN, log_data_DT, log_usuario_VC, log_descricao_VC) VALUES (@cliente, NOW(), @usuario, @descricao)",
                P("@cliente", pCliente), P("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario), P("@descricao", pDescricao));
        }

        public void RetornarLogCliente(int pCliente, ref DataTable pDT)
        {
            // The aliases Data, Usuario and Descricao become the column names of the returned
            // table.
            CN.ExecutarQuery("SELECT log_data_DT AS Data, log_usuario_VC AS Usuario, log_descricao_VC AS Descricao FROM logcliente " +
                "WHERE log_cliente_IN = @cliente ORDER BY log_codigo_IN DESC", ref pDT, P("@cliente", pCliente));
        }

        private static string SoNumeros(string pTexto)
        {
            // Keeps only the digits, and null becomes '': "12.345.678/0001-90" gives
            // "12345678000190".
            return System.Text.RegularExpressions.Regex.Replace(pTexto ?? "", "[^0-9]", "");
        }

        /// <summary>Whether another client (not pCliente) holds this CNPJ, compared by its digits.</summary>
        public bool VerificaSeExiteCNPJ(string pCNPJ, int pCliente)
        {
            DataRow dr = null;
            // The stored CNPJ has '.', '-' and '/' stripped in SQL, while the input is stripped to
            // digits, so "12.345.678/0001-90" and "12345678000190" compare equal. Leaving out
            // pCliente lets the client being edited keep its own number.
            CN.ExecutarQuery("SELECT cli_codigo_IN FROM cliente WHERE REPLACE(REPLACE(REPLACE(cli_cnpj_VC,'.',''),'-',''),'/','') = @doc AND cli_codigo_IN <> @cliente LIMIT 1",
                ref dr, P("@doc", SoNumeros(pCNPJ)), P("@cliente", pCliente));
            return dr != null;
        }

        /// <summary>Whether another client (not pCliente) holds this CPF, compared by its digits.</summary>
        public bool VerificaSeExiteCPF(string pCPF, int pCliente)
        {
            DataRow dr = null;
            // This works like the CNPJ check, except that only '.' and '-' are removed from the
            // stored CPF.
            CN.ExecutarQuery("SELECT cli_codigo_IN FROM cliente WHERE REPLACE(REPLACE(cli_cpf_VC,'.',''),'-','') = @doc AND cli_codigo_IN <> @cliente LIMIT 1",
                ref dr, P("@doc", SoNumeros(pCPF)), P("@cliente", pCliente));
            return dr != null;
        }

        public bool VerificaSeEnderecoPossuiPedidoVinculado(int pEndereco)
        {
            DataRow dr = null;
            // LIMIT 1 is enough, since only whether any order uses the address matters.
            CN.ExecutarQuery("SELECT ped_codigo_IN FROM pedido WHERE ped_endereco_IN = @endereco LIMIT 1", ref dr, P("@endereco", pEndereco));
            return dr != null;
        }

        public bool VerificaSeEnderecoPossuiNFeVinculado(int pEndereco)
        {
            DataRow dr = null;
            // This is the same existence check, made against the outgoing invoices that use the
            // address.
            CN.ExecutarQuery("SELECT nfs_codigo_IN FROM notafiscalsaida WHERE nfs_endereco_IN = @endereco LIMIT 1", ref dr, P("@endereco", pEndereco));
            return dr != null;
        }

        public void ExcluirEnderecoClientePorCodigo(int pEndereco)
        {
            // Only the one address row is deleted; orders and invoices that refer to it are not
            // touched here.
            CN.ExecutarQuery("DELETE FROM enderecoentrega WHERE end_codigo_IN = @endereco", P("@endereco", pEndereco));
        }

        public void RetornaroClientePorCodigo(int pCliente, ref DataRow pDR)
        {
            // cli_cnpj_cpf_VC holds the CPF when cli_tipopessoa_IN is 1, and the CNPJ for any
            // other type.
            CN.ExecutarQuery("SELECT *, IF(cli_tipopessoa_IN = 1, cli_cpf_VC, cli_cnpj_VC) AS cli_cnpj_cpf_VC FROM cliente WHERE cli_codigo_IN = @cliente", ref pDR, P("@cliente", pCliente));
        }

        /// <summary>The client's delivery addresses with the UF abbreviation.</summary>
        public void RetornarEnderecosPorCliente(int pCliente, ref DataTable pDT)
        {
            // The LEFT JOIN keeps addresses whose UF is missing or unknown, with uf_abreviatura_CH
            // NULL for them.
            CN.ExecutarQuery("SELECT e.*, uf_abreviatura_CH FROM enderecoentrega e LEFT JOIN uf ON uf_codigo_IN = end_uf_IN " +
                "WHERE end_cliente_IN = @cliente ORDER BY end_codigo_IN", ref pDT, P("@cliente", pCliente));
        }

        /// <summary>Every client for the registry list.</summary>
        public void RetornarTodosClientes(ref DataTable pDT)
        {
            // This uses the same CPF/CNPJ choice by cli_tipopessoa_IN as
            // RetornaroClientePorCodigo.
            CN.ExecutarQuery("SELECT cli_codigo_IN, cli_nome_VC, cli_razao_VC, IF(cli_tipopessoa_IN = 1, cli_cpf_VC, cli_cnpj_VC) AS cli_cnpj_cpf_VC, " +
                "cli_telefone_VC, cli_email_VC, cli_ativo_BT FROM cliente ORDER BY cli_nome_VC", ref pDT);
        }

        /// <summary>Sums of the client's bills: open, paid, and the last sale's date.</summary>
        public void RetornarResumoFinanceiro(int pCliente, ref DataRow pDR)
        {
            // emaberto sums the unpaid instalment values and pago the paid ones, over active
            // instalments only. Instalments of 100 unpaid, 50 paid and 30 inactive give 100 and
            // 50. The aggregate always returns one row, with 0s for a client without bills.
            // ultimavenda is the latest inclusion date across orders and counter sales, or NULL
            // when the client has neither.
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(par_baixado_BT = 0, par_valor_DB, 0)),0) AS emaberto, " +
                "IFNULL(SUM(IF(par_baixado_BT = 0, 0, par_valor_DB)),0) AS pago, " +
                "(SELECT MAX(d) FROM (SELECT ped_datainclusao_DT AS d FROM pedido WHERE ped_cliente_IN = @cliente " +
                "UNION ALL SELECT ved_datainclusao_DT FROM vendabalcao WHERE ved_cliente_IN = @cliente) v) AS ultimavenda " +
                "FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira ON par_movimentacaofinanceira_IN = mof_codigo_IN " +
                "WHERE mof_cliente_IN = @cliente AND par_ativo_BT = 1", ref pDR, P("@cliente", pCliente));
        }

        /// <summary>
        /// Products the client bought, from orders (TIPO 0, "PED:") and counter sales (TIPO 1,
        /// "PDV:"), optionally of one product and within a period.
        /// </summary>
        public void RetornarProdutosComprados(int pCliente, int pProduto, bool pPeriodo, DateTime pDe, DateTime pAte, ref DataTable pDT)
        {
            // Each branch gets its own filter because the order and counter-sale columns differ. A
            // pProduto of 0 or less means every product, and pPeriodo false ignores pDe and pAte.
            string filtroPed = (pProduto > 0 ? " AND ite_produto_IN = @produto" : "") + (pPeriodo ? " AND DATE(ped_datainclusao_DT) BETWEEN DATE(@de) AND DATE(@ate)" : "");
            string filtroVed = (pProduto > 0 ? " AND ive_produto_IN = @produto" : "") + (pPeriodo ? " AND DATE(ved_datainclusao_DT) BETWEEN DATE(@de) AND DATE(@ate)" : "");
            // Order lines store no total, so it is computed as quantity times price, while
            // counter-sale lines use ive_totalitem_DB. Excluded orders and sales are left out,
            // with NULL counting as not excluded. The column names of the UNION come from the
            // first SELECT. @produto, @de and @ate are always sent, even when the SQL does not
            // name them.
            CN.ExecutarQuery("SELECT * FROM (" +
                "SELECT CONCAT('PED: ', ped_codigo_IN) AS Pedido, ped_datainclusao_DT AS Data, pro_codigo_IN AS Codigo, pro_referencia_CH AS Referencia, " +
                "pro_descricao_VC AS Produto, ite_quantidade_DB AS Quantidade, ite_preco_DB AS Preco, ite_quantidade_DB * ite_preco_DB AS Total, 0 AS TIPO " +
                "FROM pedido INNER JOIN itempedido ON ite_pedido_IN = ped_codigo_IN INNER JOIN produto ON pro_codigo_IN = ite_produto_IN " +
                "WHERE ped_cliente_IN = @cliente AND IFNULL(ped_excluido_BT,0) = 0" + filtroPed +
                " UNION ALL " +
                "SELECT CONCAT('PDV: ', ved_codigo_IN), ved_datainclusao_DT, pro_codigo_IN, pro_referencia_CH, pro_descricao_VC, ive_quantidade_DB, " +
                "ive_preco_DB, ive_totalitem_DB, 1 FROM vendabalcao INNER JOIN itemvendabalcao ON ive_venda_IN = ved_codigo_IN " +
                "INNER JOIN produto ON pro_codigo_IN = ive_produto_IN WHERE ved_cliente_IN = @cliente AND IFNULL(ved_excluido_BT,0) = 0" + filtroVed +
                ") compras ORDER BY Data DESC", ref pDT, P("@cliente", pCliente), P("@produto", pProduto), P("@de", pDe), P("@ate", pAte));
        }

        // Reports

        /// <summary>
        /// The delivery address of the client's order (end_* with the city as cid_nome_VC and
        /// end_cidade_VC, uf_abreviatura_CH, cli_telefone_VC); null when the order has none.
        /// </summary>
        public void RetornarEnderecoEntregaPorClienteEPedido(int pCliente, int pPedido, ref DataRow pDR)
        {
            // pDR starts as null. The INNER JOIN on ped_endereco_IN finds no row when the order
            // has no address, and the order must also belong to pCliente.
            pDR = null;
            // The city name falls back to the typed end_cidade_VC when the address has no linked
            // city. It is returned under both aliases, so readers of either column get the same
            // text.
            CN.ExecutarQuery("SELECT end_codigo_IN, end_logradouro_VC, end_numero_VC, end_bairro_VC, end_complemento_VC, end_cep_VC, " +
                "IFNULL(cid_nome_VC, end_cidade_VC) AS cid_nome_VC, IFNULL(cid_nome_VC, end_cidade_VC) AS end_cidade_VC, " +
                "uf_abreviatura_CH, cli_telefone_VC FROM pedido INNER JOIN enderecoentrega ON end_codigo_IN = ped_endereco_IN " +
                "INNER JOIN cliente ON cli_codigo_IN = ped_cliente_IN LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN " +
                "WHERE ped_codigo_IN = @pedido AND ped_cliente_IN = @cliente", ref pDR, P("@pedido", pPedido), P("@cliente", pCliente));
        }

        // NF-e

        /// <summary>A delivery address with its city, UF and country, and the client's CNPJ or CPF.</summary>
        public void RetornaEnderecoClientePorCodigo(int pEndereco, ref DataRow pDR)
        {
            // The defaults keep NULLs out of the NF-e data: with no linked city, the code is 0,
            // the IBGE code is '' and the country is 'Brasil', because the country is reached
            // through the city. CNPJCPF prefers the CNPJ and falls back to the CPF.
            CN.ExecutarQuery("SELECT enderecoentrega.*, IFNULL(cid_codigo_IN, 0) AS cid_codigo_IN, IFNULL(cid_codigoIBGE_CH, '') AS cid_codigoIBGE_CH, " +
                "IFNULL(uf_abreviatura_CH, '') AS uf_abreviatura_CH, IFNULL(pai_nome_VC, 'Brasil') AS pai_nome_VC, " +
                "IF(IFNULL(cli_cnpj_VC, '') = '', IFNULL(cli_cpf_VC, ''), cli_cnpj_VC) AS CNPJCPF FROM enderecoentrega INNER JOIN cliente ON cli_codigo_IN = end_cliente_IN " +
                "LEFT JOIN cidade ON cid_codigo_IN = end_cidade_IN LEFT JOIN uf ON uf_codigo_IN = end_uf_IN LEFT JOIN pais ON pai_codigo_IN = cid_pais_IN " +
                "WHERE end_codigo_IN = @endereco", ref pDR, P("@endereco", pEndereco));
        }

        public void AtualizaContribuinteOuConsumidorFinal(int pCliente, bool pContribuinte, bool pConsumidorFinal)
        {
            // Only these two flags change; every other client field is left as it was.
            CN.ExecutarQuery("UPDATE cliente SET cli_ehcontribuinteicms_BT = @contribuinte, cli_ehconsumidorfinal_BT = @consumidor WHERE cli_codigo_IN = @cliente",
                P("@contribuinte", pContribuinte), P("@consumidor", pConsumidorFinal), P("@cliente", pCliente));
        }

        // Orders

        /// <summary>The UF code of a delivery address; 0 when it has none.</summary>
        public int RetornaUFEndereco(int pEndereco)
        {
            DataRow dr = null;
            // IFNULL maps an address without a UF to 0, and an address code that matches no row
            // also returns 0.
            CN.ExecutarQuery("SELECT IFNULL(end_uf_IN, 0) AS uf FROM enderecoentrega WHERE end_codigo_IN = @endereco", ref dr, P("@endereco", pEndereco));
            return dr == null ? 0 : int.Parse(dr["uf"].ToString());
        }

        /// <summary>The UF abbreviation of a delivery address ("SP"); "" when it has none.</summary>
        public string RetornaSigraUFEndereco(int pEndereco)
        {
            DataRow dr = null;
            // Because of the INNER JOIN, an address with no UF, or with a UF code missing from the
            // uf table, returns no row, and so "".
            CN.ExecutarQuery("SELECT uf_abreviatura_CH FROM enderecoentrega INNER JOIN uf ON uf_codigo_IN = end_uf_IN WHERE end_codigo_IN = @endereco",
                ref dr, P("@endereco", pEndereco));
            return dr == null ? "" : dr["uf_abreviatura_CH"].ToString();
        }

        /// <summary>The client's credit total follows its credit entries and uses.</summary>
        public void AtualizarTotaisPorCliente(int pCliente)
        {
            // The balance is recomputed from scratch: entries with cre_entrada_BT = 1 add and
            // every other row subtracts. Entries of +100, +50 and a use of 30 give 120, and a
            // client with no credit rows gets 0.
            CN.ExecutarQuery("UPDATE cliente SET cli_credito_DB = (SELECT IFNULL(SUM(IF(cre_entrada_BT = 1, cre_valor_DB, -cre_valor_DB)), 0) FROM credito " +
                "WHERE cre_cliente_IN = @cliente) WHERE cli_codigo_IN = @cliente", P("@cliente", pCliente));
        }

        /// <summary>What the client owes: its open receivable instalments.</summary>
        public double RetornaDebitoCliente(int pCliente)
        {
            DataRow dr = null;
            // Only receivables (mof_receber_BT = 1) count, using the net instalment value. SUM
            // over no rows is NULL, which IFNULL turns into 0, so the single aggregate row always
            // holds a number.
            CN.ExecutarQuery("SELECT IFNULL(SUM(par_valorliquido_DB), 0) AS debito FROM movimentacaofinanceira INNER JOIN parcelamovfinanceira " +
                "ON par_movimentacaofinanceira_IN = mof_codigo_IN WHERE mof_cliente_IN = @cliente AND mof_receber_BT = 1 AND par_baixado_BT = 0 AND par_ativo_BT = 1",
                ref dr, P("@cliente", pCliente));
            return double.Parse(dr["debito"].ToString());
        }

        /// <summary>The client is the anonymous counter-sale client.</summary>
        public bool EhVendaBalcao(int pCliente)
        {
            // The base Existe returns true when the query yields any row, here only when the
            // client carries the counter-sale flag.
            return Existe("SELECT cli_codigo_IN FROM cliente WHERE cli_codigo_IN = @cliente AND cli_ehvendabalcao_BT = 1", P("@cliente", pCliente));
        }
        #region Venda balcão
        /// <summary>
        /// The chosen value selects the WHERE condition in RetornaClientes_Like; any value other
        /// than TB_CODIGO or TB_NOME falls through to the CNPJ/CPF branch.
        /// </summary>
        public enum Enu_TipoDeBusca { TB_CODIGO, TB_NOME, TB_CNPJ_CPF }

        /// <summary>The active clients by code, by part of the name, or by the start of the CNPJ or CPF.</summary>
        public void RetornaClientes_Like(Enu_TipoDeBusca pTipo, string pTexto, out DataTable pDT)
        {
            // The code is compared as text, so "12" matches only code 12, not 120. The name
            // matches anywhere in it, while CNPJ or CPF match only from the start and against the
            // stored punctuation: "123" matches "123.456.789-00", but "123456" does not.
            string condicao = pTipo == Enu_TipoDeBusca.TB_CODIGO ? "CAST(cli_codigo_IN AS CHAR) = @texto"
                : pTipo == Enu_TipoDeBusca.TB_NOME ? "cli_nome_VC LIKE CONCAT('%', @texto, '%')"
                : "(cli_cnpj_VC LIKE CONCAT(@texto, '%') OR cli_cpf_VC LIKE CONCAT(@texto, '%'))";
            pDT = new DataTable();
            // Deleted clients are left out, with NULL counting as not deleted. cnpj_cpf_VC shows
            // the CNPJ when it is filled and the CPF otherwise.
            CN.ExecutarQuery("SELECT cli_codigo_IN, cli_nome_VC, IF(IFNULL(cli_cnpj_VC, '') <> '', cli_cnpj_VC, IFNULL(cli_cpf_VC, '')) AS cnpj_cpf_VC FROM cliente " +
                "WHERE IFNULL(cli_excluido_BT, 0) = 0 AND " + condicao + " ORDER BY cli_nome_VC", ref pDT, P("@texto", pTexto));
        }

        /// <summary>The client with its credit, birthday (dd/MM/yyyy), price table and seller, as the sale reads them.</summary>
        public void RetornaroClientePorCodigo_Novo(int pCliente, ref DataRow pDR)
        {
            // Adding 0 turns the bit columns into numbers, so readers get 0 or 1. The birthday
            // comes back as dd/MM/yyyy text, or '' when unset, and missing price table and seller
            // become 0.
            CN.ExecutarQuery("SELECT cli_codigo_IN, cli_nome_VC, IFNULL(cli_bloqueado_BT, 0) + 0 AS cli_bloqueado_BT, IFNULL(cli_credito_DB, 0) AS cli_credito_DB, " +
                "IFNULL(DATE_FORMAT(cli_dataaniversario_DT, '%d/%m/%Y'), '') AS cli_dataaniversario_DT, IFNULL(cli_trataraniversario_BT, 0) + 0 AS cli_trataraniversario_BT, " +
                "IFNULL(cli_tabelapreco_IN, 0) AS tabpreco_IN, IFNULL(cli_vendedor_IN, 0) AS vendedor_IN FROM cliente WHERE cli_codigo_IN = @cliente", ref pDR, P("@cliente", pCliente));
        }

        /// <summary>The code of the counter-sale client ("" when none is marked).</summary>
        public string SelecionarClienteVendaBalcao()
        {
            DataRow dr = null;
            // If several clients carry the flag, the one with the lowest code wins. The code is
            // returned as text.
            CN.ExecutarQuery("SELECT cli_codigo_IN FROM cliente WHERE cli_ehvendabalcao_BT = 1 ORDER BY cli_codigo_IN LIMIT 1", ref dr);
            return dr == null ? "" : dr["cli_codigo_IN"].ToString();
        }

        public bool PossuiCPFouCNPJ(int pCliente)
        {
            // An empty string counts as missing, the same as NULL; either document alone is
            // enough.
            return Existe("SELECT cli_codigo_IN FROM cliente WHERE cli_codigo_IN = @cliente AND (IFNULL(cli_cnpj_VC, '') <> '' OR IFNULL(cli_cpf_VC, '') <> '')", P("@cliente", pCliente));
        }

        public bool CadastroCompletoParaNFe(int pCliente)
        {
            // The client must have a CEP, a city name, a UF above 0 and a street, and an empty
            // string counts as missing for the text fields.
            return Existe("SELECT cli_codigo_IN FROM cliente WHERE cli_codigo_IN = @cliente AND IFNULL(cli_endcep_VC, '') <> '' AND IFNULL(cli_endcidade_VC, '') <> '' " +
                "AND IFNULL(cli_enduf_IN, 0) > 0 AND IFNULL(cli_endlogradouro_VC, '') <> ''", P("@cliente", pCliente));
        }
        #endregion
    }
}

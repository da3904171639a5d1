/*
 * Builds a tx2 text in one shared StringBuilder, one section at a time. Identificacao clears the
 * buffer and writes the header and issuer; then come the recipient, items, totals and transport,
 * and Fechar appends the closing fields and writes the file. A stored outgoing invoice, the
 * reversal of an order and a counter sale's NFC-e feed this same sequence, each to its own path.
 * The download method rebuilds the invoice tx2 for each authorized note in a period, turns its
 * fields into an XML file and, if asked, fetches the DANFE PDF through the NF-e client configured
 * from the company record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using BrasaTec.AcessoADados;
using BrasaTec.Util;

namespace BrasaTec
{
    /// <summary>
    /// Writes the tx2 (layout 4.00) that the NF-e client sends: an outgoing invoice read from the
    /// database (CodigoNFe), a reversal of an order (CodigoPedido) or a counter sale's NFC-e
    /// (CriaArquivoNFCe); and fetches the authorized documents (XML and DANFE) of a period or range.
    /// </summary>
    public class NFe_4_0
    {
        /// <summary>
        /// Output paths: the invoice file, the preview file used when PreVisualizar is set, and the
        /// NFC-e file.
        /// </summary>
        public const string ArquivoNFe = @"C:\Torvelia\Sefaz\pedido.tx2";
        public const string ArquivoPrever = @"C:\Torvelia\Sefaz\Notas\Prever\prever.tx2";
        public const string ArquivoNFCe = @"C:\Torvelia\Sefaz\NFCe\pedido.tx2";

        /// <summary>
        /// Above zero, CriaArquivoNFe builds from this stored invoice; otherwise it builds the
        /// reversal of CodigoPedido.
        /// </summary>
        public int CodigoNFe { get; set; }
        public long CodigoPedido { get; set; }
        public int NumeroNFe { get; set; }
        public int NumeroNFCe { get; set; }
        public int VendaBalcao { get; set; }
        public string Serie { get; set; } = "1";
        public int Empresa { get; set; } = 1;
        /// <summary>
        /// When above zero, this overrides Empresa as the issuing company.
        /// </summary>
        public int CodigoEmpresa { get; set; }
        public string ChaveEletronica { get; set; } = "";
        public int TipoFrete { get; set; } = 9;
        public int CodigoTransportadora { get; set; }
        public string InformacaoAdicional { get; set; } = "";
        public string InformacaoComplementar { get; set; } = "";
        public string NaturezaNota { get; set; } = "";
        public double DescontoNFe { get; set; }
        /// <summary>
        /// In the order reversal, the note is an entry when EstornoApos24H is set or Saida is
        /// cleared.
        /// </summary>
        public bool Saida { get; set; } = true;
        public bool EstornoApos24H { get; set; }
        /// <summary>
        /// Selects the -02:00 offset for the issue time instead of -03:00.
        /// </summary>
        public bool HorarioDeVerao { get; set; }
        public bool PreVisualizar { get; set; }
        /// <summary>
        /// NFC-e payments: each value above zero becomes one payment part, and DblValorTroco is
        /// written as change even when it is zero.
        /// </summary>
        public double DblValorDinheiro { get; set; }
        public double DblValorCheque { get; set; }
        public double DblValorCartaoCredito { get; set; }
        public double DblValorCredito { get; set; }
        public double DblValorTroco { get; set; }

        /// <summary>
        /// Each build starts by clearing this buffer in Identificacao, so one instance builds one
        /// file at a time.
        /// </summary>
        private readonly StringBuilder _Tx2 = new StringBuilder();

        /// <summary>
        /// Rounds, then formats with a dot as decimal separator whatever the culture: N(12.5) gives
        /// "12.50" and N(1.23456, 4) gives "1.2346".
        /// </summary>
        private static string N(double pValor, int pCasas = 2)
        {
            return Math.Round(pValor, pCasas).ToString("0." + new string('0', pCasas), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Keeps only digits, so "12.345-678" becomes "12345678"; null gives "".
        /// </summary>
        private static string Digitos(object pValor)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in (pValor ?? "").ToString()) if (char.IsDigit(c)) s.Append(c);
            return s.ToString();
        }

        private void Campo(string pCampo, object pValor)
        {
            // One "name=value" line with special characters removed and the value trimmed; null
            // writes an empty value.
            _Tx2.Append(pCampo).Append('=').Append(UtilGeral.RetirarCaracteresEspeciais((pValor ?? "").ToString()).Trim()).Append("\r\n");
        }

        /// <summary>The identification: the numeric code comes from the number, so a resend gives the same key.</summary>
        private void Identificacao(string pModelo, int pNumero, string pSerie, string pNatureza, bool pSaida, string pChaveReferenciada, int pFinalidade, DataRow pEmitente)
        {
            // Clearing here starts each document fresh, so Identificacao must run before every
            // other section.
            _Tx2.Clear();
            _Tx2.Append("Formato=TX2\r\nnumlote=0\r\nINCLUIR\r\n");
            Campo("versao_A02", "4.00");
            Campo("cUF_B02", pEmitente["uf_codigoIBGE_VC"]);
            // The code is derived from the note number, e.g. number 100 gives 713, written
            // "00000713".
            Campo("cNF_B03", (pNumero * 7 + 13).ToString("00000000").Substring(0, 8));
            Campo("natOp_B04", pNatureza);
            Campo("mod_B06", pModelo);
            Campo("serie_B07", pSerie == "" ? "1" : pSerie);
            Campo("nNF_B08", pNumero);
            // The local clock time is written with the fixed offset HorarioDeVerao chooses, not
            // the machine's time zone.
            Campo("dhEmi_B09", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + (HorarioDeVerao ? "-02:00" : "-03:00"));
            Campo("tpNF_B11", pSaida ? "1" : "0");
            Campo("cMunFG_B12", pEmitente["cid_codigoIBGE_CH"]);
            Campo("tpImp_B21", pModelo == "65" ? "4" : "1");
            Campo("tpEmis_B22", "1");
            Campo("tpAmb_B24", "2");
            Campo("finNFe_B25", pFinalidade);
            // The referenced key is written only when given: the stored return key for invoices,
            // ChaveEletronica for reversals.
            if (pChaveReferenciada != "") Campo("refNFe_BA02", pChaveReferenciada);
            Campo("CNPJ_C02", Digitos(pEmitente["emp_cnpj_VC"]));
            Campo("xNome_C03", pEmitente["emp_razao_VC"]);
            Campo("xFant_C04", pEmitente["emp_nomefantasia_VC"]);
            Campo("xLgr_C06", pEmitente["emp_logradouro_VC"]);
            Campo("nro_C07", pEmitente["emp_numero_VC"]);
            Campo("xBairro_C09", pEmitente["emp_bairro_VC"]);
            Campo("cMun_C10", pEmitente["cid_codigoIBGE_CH"]);
            Campo("xMun_C11", pEmitente["cid_nome_VC"]);
            Campo("UF_C12", pEmitente["uf_abreviatura_CH"]);
            Campo("CEP_C13", Digitos(pEmitente["emp_cep_VC"]));
            Campo("fone_C16", Digitos(pEmitente["emp_telefone_VC"]));
            Campo("IE_C17", Digitos(pEmitente["emp_IE_VC"]));
        }

        private void Destinatario(string pNome, string pCPF, string pCNPJ, string pIE, string pEmail, string pTelefone, DataRow pEndereco)
        {
            // A CNPJ takes precedence over a CPF; with neither, no document field is written.
            if (Digitos(pCNPJ) != "") Campo("CNPJ_E02", Digitos(pCNPJ)); else if (Digitos(pCPF) != "") Campo("CPF_E03", Digitos(pCPF));
            Campo("xNome_E04", pNome);
            // A null address row leaves out every address field.
            if (pEndereco != null)
            {
                Campo("xLgr_E06", pEndereco["end_logradouro_VC"]);
                Campo("nro_E07", pEndereco["end_numero_VC"]);
                Campo("xBairro_E09", pEndereco["end_bairro_VC"]);
                Campo("cMun_E10", pEndereco["cid_codigoIBGE_CH"]);
                Campo("xMun_E11", pEndereco["cid_nome_VC"]);
                Campo("UF_E12", pEndereco["uf_abreviatura_CH"]);
                Campo("CEP_E13", Digitos(pEndereco["end_cep_VC"]));
            }
            Campo("fone_E16", Digitos(pTelefone));
            // Without IE digits the indicator is "9" and no IE field follows; with them it is "1".
            Campo("indIEDest_E16a", Digitos(pIE) == "" ? "9" : "1");
            if (Digitos(pIE) != "") Campo("IE_E17", Digitos(pIE));
            Campo("email_E19", pEmail);
        }

        private void Item(int pItem, object pCodigo, object pDescricao, object pNCM, object pCFOP, object pUnidade, double pQuantidade, double pPreco,
            double pDesconto, object pOrigem, object pCSOSN)
        {
            _Tx2.Append("INCLUIRITEM\r\n");
            Campo("nItem_H02", pItem);
            Campo("cProd_I02", pCodigo);
            Campo("cEAN_I03", "SEM GTIN");
            Campo("xProd_I04", pDescricao);
            Campo("NCM_I05", pNCM);
            Campo("CFOP_I08", pCFOP);
            Campo("uCom_I09", pUnidade);
            // Quantity and unit price keep four decimals and the product value two: 3 × 1.3333
            // gives 3.9999, written "4.00".
            Campo("qCom_I10", N(pQuantidade, 4));
            Campo("vUnCom_I10a", N(pPreco, 4));
            Campo("vProd_I11", N(pQuantidade * pPreco));
            // A zero discount writes no field.
            if (pDesconto > 0) Campo("vDesc_I17", N(pDesconto));
            Campo("indTot_I17b", "1");
            Campo("orig_N11", pOrigem);
            Campo("CSOSN_N12a", pCSOSN);
            _Tx2.Append("SALVARITEM\r\n");
        }

        private void Totais(double pProdutos, double pFrete, double pDesconto, double pIPI, double pOutras, double pTributos)
        {
            Campo("vBC_W03", "0.00");
            Campo("vICMS_W04", "0.00");
            Campo("vProd_W07", N(pProdutos));
            Campo("vFrete_W08", N(pFrete));
            Campo("vDesc_W10", N(pDesconto));
            Campo("vIPI_W12", N(pIPI));
            Campo("vOutro_W15", N(pOutras));
            // Products 100.00, discount 10.00, freight 5.00, IPI 2.00 and other costs 3.00 give a
            // note value of 100.00.
            Campo("vNF_W16", N(pProdutos - pDesconto + pFrete + pIPI + pOutras));
            Campo("vTotTrib_W16a", N(pTributos));
        }

        private void Transporte(int pTipoFrete, int pTransportadora, object pVolume, object pEspecie, double pPesoLiquido, double pPesoBruto)
        {
            Campo("modFrete_X02", pTipoFrete);
            DataRow tr = null;
            // Carrier fields are written only for a code above zero that the lookup finds.
            if (pTransportadora > 0) new Transportadora().RetornarotransportadoraPorCodigo(pTransportadora, ref tr);
            if (tr != null)
            {
                Campo("CNPJ_X04", Digitos(tr["tra_CNPJ_VC"]));
                Campo("xNome_X06", tr["tra_razaosocial_VC"]);
                Campo("IE_X07", Digitos(tr["tra_IE_VC"]));
                Campo("xEnder_X08", tr["tra_endereco_VC"]);
                Campo("xMun_X09", tr["cid_nome_VC"]);
                Campo("UF_X10", tr["uf_abreviatura_CH"]);
            }
            Campo("qVol_X27", pVolume);
            Campo("esp_X28", pEspecie);
            Campo("pesoL_X31", N(pPesoLiquido, 3));
            Campo("pesoB_X32", N(pPesoBruto, 3));
        }

        private void Fechar(string pArquivo, string pComplementar, string pAdicional)
        {
            Campo("infAdFisco_Z02", pAdicional);
            Campo("infCpl_Z03", pComplementar);
            _Tx2.Append("SALVAR\r\n");
            // The whole buffer is encoded as UTF-8 and handed to GravarArquivo with the given
            // path.
            UtilGeral.GravarArquivo(pArquivo, Encoding.UTF8.GetBytes(_Tx2.ToString()));
        }

        private DataRow Emitente()
        {
            DataRow emitente = null;
            new AcessoADados.Empresa().RetornaDadosEmpresaPorEmpresa(ref emitente, CodigoEmpresa > 0 ? CodigoEmpresa : Empresa);
            // Emitente is evaluated as an argument of Identificacao, so a missing issuer throws
            // before the buffer is cleared.
            if (emitente == null) throw new InvalidOperationException("Empresa emitente não encontrada.");
            return emitente;
        }

        /// <summary>The tx2 of the invoice CodigoNFe (or, without it, the reversal of order CodigoPedido) at the path EnviarNFe reads.</summary>
        public void CriaArquivoNFe()
        {
            if (CodigoNFe > 0) ArquivoDaNota(); else ArquivoDoPedido();
        }

        private void ArquivoDaNota()
        {
            NotaFiscalSaida nota = new NotaFiscalSaida();
            DataRow nf = null, cliente = null, endereco = null;
            nota.RetornarNotaFiscalPorCodigo(CodigoNFe, ref nf);
            // An unknown invoice throws before anything is written.
            if (nf == null) throw new InvalidOperationException("NFe " + CodigoNFe + " não encontrada.");
            Pedido pedido = new Pedido();
            pedido.RetornaDadosDoClientePorNFeSaida(CodigoNFe, ref cliente);
            pedido.RetornaEnderecoClientePorNFe(CodigoNFe, ref endereco);
            DataRow operacao = null;
            new ConfiguracaoES().RetornarOperacaoPorCodigo(Convert.ToInt32(nf["nfs_operacao_IN"]), ref operacao);
            // Without an operation row the note is an outgoing "VENDA" with finality 1; an
            // operation of type "E" makes it an entry.
            bool entrada = operacao != null && operacao["oes_tipo_CH"].ToString() == "E";
            string natureza = operacao == null ? "VENDA" : operacao["oes_naturezaoperacao_VC"].ToString();

            // An empty model defaults to "55".
            Identificacao(nf["nfs_modelo_CH"].ToString() == "" ? "55" : nf["nfs_modelo_CH"].ToString(), Convert.ToInt32(nf["nfs_numero_IN"]), nf["nfs_serie_CH"].ToString(),
                natureza, !entrada, nf["nfs_chavedevolucao_VC"].ToString(), operacao == null ? 1 : Convert.ToInt32(operacao["oes_finalidade_IN"]), Emitente());
            Destinatario(cliente["Nome"].ToString(), cliente["CPF"].ToString(), cliente["CNPJ"].ToString(), cliente["IE"].ToString(), cliente["Email"].ToString(),
                cliente["Telefone"].ToString(), endereco);

            DataTable itens = null;
            nota.RetornarItensNotaFiscal(CodigoNFe, ref itens);
            double produtos = 0;
            foreach (DataRow it in itens.Rows)
            {
                Item(Convert.ToInt32(it["ins_item_IN"]), it["pro_referencia_CH"], it["pro_descricao_VC"], it["ins_ncm_VC"], it["ins_cfop_IN"], it["uni_referencia_CH"],
                    Convert.ToDouble(it["ins_quantidade_DB"]), Convert.ToDouble(it["ins_preco_DB"]), Convert.ToDouble(it["ins_valordesconto_DB"]), it["ins_origem_IN"], it["ins_csosn_VC"]);
                // The products total adds each item rounded to cents, the same value each Item
                // writes as vProd.
                produtos += Math.Round(Convert.ToDouble(it["ins_quantidade_DB"]) * Convert.ToDouble(it["ins_preco_DB"]), 2);
            }
            // Insurance is added to the other expenses, so both end up in vOutro.
            Totais(produtos, Convert.ToDouble(nf["nfs_valorfrete_DB"]), Convert.ToDouble(nf["nfs_valordesconto_DB"]), Convert.ToDouble(nf["nfs_valoripi_DB"]),
                Convert.ToDouble(nf["nfs_valoroutrasdespesas_DB"]) + Convert.ToDouble(nf["nfs_valorseguro_DB"]), Convert.ToDouble(nf["nfs_valortributos_DB"]));
            Transporte(Convert.ToInt32(nf["nfs_tipofrete_IN"]), Convert.ToInt32(nf["nfs_transportadora_IN"]), nf["nfs_volume_IN"], nf["nfs_especievolume_VC"],
                Convert.ToDouble(nf["nfs_pesoliquido_DB"]), Convert.ToDouble(nf["nfs_pesobruto_DB"]));

            DataTable parcelas = null;
            nota.RetornarParcelasNotaFiscal(CodigoNFe, ref parcelas);
            foreach (DataRow p in parcelas.Rows)
            {
                _Tx2.Append("INCLUIRPARTE=DUP\r\n");
                // Each instalment becomes a DUP part numbered with three digits, e.g. 2 as "002".
                Campo("nDup_Y08", Convert.ToInt32(p["pns_parcela_IN"]).ToString("000"));
                Campo("dVenc_Y09", Convert.ToDateTime(p["pns_vencimento_DT"]).ToString("yyyy-MM-dd"));
                Campo("vDup_Y10", N(Convert.ToDouble(p["pns_valor_DB"])));
                _Tx2.Append("SALVARPARTE=DUP\r\n");
            }
            // With PreVisualizar set, the file goes to the preview path instead of the send path.
            Fechar(PreVisualizar ? ArquivoPrever : ArquivoNFe, nf["nfs_informacaocomplementar_VC"].ToString(), nf["nfs_informacaoadicional_VC"].ToString());
        }

        /// <summary>The entry invoice that reverses an order: its items come back, referring to the order's key.</summary>
        private void ArquivoDoPedido()
        {
            DataRow cli = null;
            Pedido pedido = new Pedido();
            pedido.RetornarDadosDoClientePorPedido((int)CodigoPedido, ref cli);
            if (cli == null) throw new InvalidOperationException("Pedido " + CodigoPedido + " não encontrado.");
            // An entry also sets the nature to "ESTORNO DE NF-E", finality 3 and CFOP 1202;
            // otherwise they are "VENDA", 1 and 5102. A non-empty NaturezaNota overrides the
            // nature.
            bool entrada = EstornoApos24H || !Saida;
            Identificacao("55", NumeroNFe, Serie ?? "1", NaturezaNota == "" ? (entrada ? "ESTORNO DE NF-E" : "VENDA") : NaturezaNota, !entrada, ChaveEletronica ?? "",
                entrada ? 3 : 1, Emitente());
            // The company name is preferred to the personal name, and the client row also serves
            // as the address row unless its street is null.
            Destinatario(cli["cli_razao_VC"].ToString() == "" ? cli["cli_nome_VC"].ToString() : cli["cli_razao_VC"].ToString(), cli["cli_cpf_VC"].ToString(),
                cli["cli_cnpj_VC"].ToString(), cli["cli_IE_VC"].ToString(), cli["cli_email_VC"].ToString(), cli["cli_telefone_VC"].ToString(),
                cli["end_logradouro_VC"] == DBNull.Value ? null : cli);
            DataTable itens = null;
            pedido.RetornaItensPedidoSiteCodigo((int)CodigoPedido, ref itens);
            double produtos = 0;
            // Items are numbered from 1 in the order they are read.
            int n = 1;
            foreach (DataRow it in itens.Rows)
            {
                Item(n++, it["pro_referencia_CH"], it["pro_descricao_VC"], it["NCM_VC"], entrada ? "1202" : "5102", it["uni_descricao_VC"],
                    Convert.ToDouble(it["ite_quantidade_DB"]), Convert.ToDouble(it["ite_preco_DB"]), 0, it["pro_origem_IN"], it["pro_CSOSN_IN"]);
                produtos += Math.Round(Convert.ToDouble(it["ite_quantidade_DB"]) * Convert.ToDouble(it["ite_preco_DB"]), 2);
            }
            // Only the note-level discount is applied; freight, IPI, other costs, taxes, volume
            // and weights are zero.
            Totais(produtos, 0, DescontoNFe, 0, 0, 0);
            Transporte(TipoFrete, CodigoTransportadora, 0, "", 0, 0);
            Fechar(ArquivoNFe, InformacaoComplementar, InformacaoAdicional);
        }

        /// <summary>The NFC-e of counter sale VendaBalcao, paid as the Dbl values say.</summary>
        public void CriaArquivoNFCe()
        {
            DataRow venda = null;
            DataTable itens = null;
            VendaBalcao vb = new VendaBalcao();
            vb.RetornarVendaParaNFCe(VendaBalcao, ref venda, ref itens);
            if (venda == null) throw new InvalidOperationException("Venda " + VendaBalcao + " não encontrada.");
            Identificacao("65", NumeroNFCe, Serie ?? "1", NaturezaNota == "" ? "VENDA" : NaturezaNota, true, "", 1, Emitente());
            // The recipient block is written only when the sale has a CPF or CNPJ.
            if (venda["CPF"].ToString() != "" || venda["CNPJ"].ToString() != "")
                Destinatario(venda["Nome"].ToString(), venda["CPF"].ToString(), venda["CNPJ"].ToString(), "", "", "", null);
            double produtos = 0;
            int n = 1;
            foreach (DataRow it in itens.Rows)
            {
                // Every item goes out with CFOP 5102 and unit "UN".
                Item(n++, it["pro_referencia_CH"], it["pro_descricao_VC"], it["pro_ncm_VC"], "5102", "UN", Convert.ToDouble(it["ive_quantidade_DB"]),
                    Convert.ToDouble(it["ive_preco_DB"]), 0, it["pro_origem_IN"], it["pro_CSOSN_IN"]);
                produtos += Math.Round(Convert.ToDouble(it["ive_quantidade_DB"]) * Convert.ToDouble(it["ive_preco_DB"]), 2);
            }
            Totais(produtos, 0, DescontoNFe, 0, 0, 0);
            // Freight mode is fixed at "9", and no transport block follows.
            Campo("modFrete_X02", "9");
            // Payment codes are checked in a fixed order: a sale paid 50.00 in cash and 30.00 by
            // credit card writes two parts, "01" and "03".
            foreach (KeyValuePair<string, double> pagamento in new Dictionary<string, double> { { "01", DblValorDinheiro }, { "02", DblValorCheque },
                { "03", DblValorCartaoCredito }, { "05", DblValorCredito } })
            {
                if (pagamento.Value <= 0) continue;
                _Tx2.Append("INCLUIRPARTE=YA\r\n");
                Campo("tPag_YA02", pagamento.Key);
                Campo("vPag_YA03", N(pagamento.Value));
                _Tx2.Append("SALVARPARTE=YA\r\n");
            }
            Campo("vTroco_YA09", N(DblValorTroco));
            Fechar(ArquivoNFCe, InformacaoComplementar, InformacaoAdicional);
        }

        /// <summary>A client for the issuing company's NF-e service settings.</summary>
        private static spdManagerClientX.spdNFeClientX Cliente()
        {
            DataRow emp = new AcessoADados.Empresa().RetornarEmpresaPorCodigo(dllConexao.Ambiente.ObterInstancia().Empresa);
            spdManagerClientX.spdNFeClientX cliente = new spdManagerClientX.spdNFeClientX();
            // Without a company row, the client keeps its default settings.
            if (emp != null)
            {
                cliente.CNPJ = Digitos(emp["emp_cnpj_VC"]);
                cliente.Grupo = emp["emp_grupotecnospeed_VC"].ToString();
                cliente.Servidor = emp["emp_servidortecnospeed_VC"].ToString();
                cliente.Porta = emp["emp_porta_VC"].ToString();
            }
            return cliente;
        }

        /// <summary>The URL of the DANFE PDF of an authorized key.</summary>
        public string DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME(string pTipo, string pChave)
        {
            spdManagerClientX.spdNFeClientX cliente = Cliente();
            // The request carries the group, CNPJ and key as "name=value" lines, and the client's
            // answer is returned as received.
            return cliente.Executar("IMPRIME", "grupo=" + cliente.Grupo + "\r\ncnpj=" + cliente.CNPJ + "\r\nchavenota=" + pChave + "\r\nurl=1");
        }

        /// <summary>
        /// Writes into pPasta the XML of every authorized invoice of the company emitted in the
        /// period, or numbered from pIdInicial to pIdFinal when both are given, and with pComPDF
        /// its DANFE. Returns "Ok", or what went wrong.
        /// </summary>
        public string DownloadXML_NFE_NFCe_CFe(string pTipo, DateTime pDe, DateTime pAte, bool pComPDF, string pPasta, string pIdFinal, string pIdInicial)
        {
            try
            {
                DataTable dt = null;
                // All notes of the period are listed first, and the number range then filters
                // them.
                new Pedido().RetornarNotasFiscaisDeSaida(ref dt, "", "", true, pDe, pAte, "", 0, false, true, false, false, false, dllConexao.Ambiente.ObterInstancia().Empresa);
                // A blank start means 0 and a blank end int.MaxValue, so only the period limits
                // the notes; reversed bounds are swapped, e.g. 50 and 10 become 10 to 50.
                int inicial = pIdInicial == "" ? 0 : int.Parse(pIdInicial), final = pIdFinal == "" ? int.MaxValue : int.Parse(pIdFinal);
                if (inicial > final) { int t = inicial; inicial = final; final = t; }
                int total = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    int numero = Convert.ToInt32(dr["nfs_numero_IN"]);
                    string chave = dr["chaveeletronica_VC"].ToString();
                    // Notes outside the range or without a key are skipped.
                    if (numero < inicial || numero > final || chave == "") continue;
                    CodigoNFe = Convert.ToInt32(dr["nfs_codigo_IN"]);
                    // Each note's tx2 is rebuilt on the send path, never the preview path, because
                    // the loop reads that file back; CodigoNFe and PreVisualizar keep the last
                    // values set.
                    PreVisualizar = false;
                    CriaArquivoNFe();
                    XElement infNFe = new XElement("infNFe", new XAttribute("Id", "NFe" + chave), new XAttribute("versao", "4.00"));
                    XElement ide = new XElement("ide"), dest = new XElement("dest"), tot = new XElement("ICMSTot");
                    foreach (string linha in File.ReadAllLines(ArquivoNFe))
                    {
                        // Each "name_Xnn=value" line becomes an element named by the part before
                        // the first "_", placed by the letter after it: B into ide, E into dest, W
                        // into ICMSTot, any other letter into infNFe. "vNF_W16=100.00" becomes vNF
                        // in ICMSTot, and lines without "_", such as "Formato=TX2", are skipped.
                        int i = linha.IndexOf('=');
                        if (i <= 0 || !linha.Contains("_")) continue;
                        string campo = linha.Substring(0, linha.IndexOf('_')), grupo = linha.Substring(linha.IndexOf('_') + 1, 1);
                        XElement alvo = grupo == "B" ? ide : grupo == "E" ? dest : grupo == "W" ? tot : infNFe;
                        alvo.Add(new XElement(campo, linha.Substring(i + 1)));
                    }
                    // The three groups are placed ahead of the other fields.
                    infNFe.AddFirst(ide, dest, tot);
                    // The file is named by its key plus "-nfe.xml", and the protocol part holds
                    // only the key.
                    new XDocument(new XElement("nfeProc", new XElement("NFe", infNFe),
                        new XElement("protNFe", new XElement("infProt", new XElement("chNFe", chave))))).Save(Path.Combine(pPasta, chave + "-nfe.xml"));
                    // With pComPDF, the DANFE link from DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME is
                    // downloaded next to the XML as the key plus ".pdf".
                    if (pComPDF)
                        using (WebClient wc = new WebClient())
                            wc.DownloadFile(DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME(pTipo, chave), Path.Combine(pPasta, chave + ".pdf"));
                    total++;
                }
                // If no note was written, a message is returned instead of "Ok".
                return total == 0 ? "Nenhuma NFe autorizada no período." : "Ok";
            }
            catch (Exception ex)
            {
                // Any exception, including a non-numeric range bound, ends the run and returns its
                // message; files already written remain.
                return ex.Message;
            }
        }
    }
}

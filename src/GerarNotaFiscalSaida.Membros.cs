/*
 * Fills and edits an outgoing invoice. Load prepares the grids and combos, and the Carregar
 * methods fill the header, the item grid and the instalments from a saved invoice, an order, a
 * returned order or a returned counter sale. Every item line enters through AdicionarItem, which
 * writes all its columns. AplicarOperacaoES then stamps the chosen operation's CFOP and CSOSN on
 * the lines present, and CalculaTotaNFe sums the lines into the header totals, so loaders and
 * buttons call them in that order. Instalments are built from the invoice value and the payment
 * condition, or added by hand. Every method reads grid cells by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.NFe_EmissorGratuito;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// The outgoing invoice editor's own members: loading an invoice, an order, a returned order
    /// or counter sale; the items, totals and instalments; the operation's CFOP; the buttons.
    /// </summary>
    public partial class GerarNotaFiscalSaida
    {
        /// <summary>The grid's tax columns and the item columns that hold them.</summary>
        static readonly string[,] _ColunasItem = {
            { "% ICMS", "ins_percentualicms_DB" }, { "% ICMS ST", "ins_percentualicmsst_DB" }, { "% IPI", "ins_percentualipi_DB" }, { "% PIS", "ins_percentualpis_DB" },
            { "% COFINS", "ins_percentualcofins_DB" }, { "CST ICMS", "ins_csticms_VC" }, { "CST ICMS ST", "ins_csticmsst_VC" }, { "CST IPI", "ins_cstipi_VC" },
            { "CST PIS", "ins_cstpis_VC" }, { "CST COFINS", "ins_cstcofins_VC" }, { "R$ BC ICMS", "ins_basecalculoicms_DB" }, { "R$ BC ICMS ST", "ins_basecalculoicmsst_DB" },
            { "R$ ICMS", "ins_valoricms_DB" }, { "R$ ICMS ST", "ins_valoricmsst_DB" }, { "R$ IPI", "ins_valoripi_DB" }, { "R$ PIS", "ins_valorpis_DB" },
            { "R$ COFINS", "ins_valorcofins_DB" }, { "MVA", "ins_mva_DB" }, { "R$ Seguro", "ins_valorseguro_DB" }, { "R$ Frete", "ins_valorfrete_DB" },
            { "R$ Outras Desp.", "ins_valoroutrasdespesas_DB" }, { "R$ Tritutos", "ins_valortributos_DB" }, { "% II", "ins_percentualii_DB" }, { "R$ II", "ins_valorii_DB" },
            { "R$ SISComex", "ins_valorsiscomex_DB" }, { "R$ BC II", "ins_basecalculoii_DB" }, { "R$ BC IPI", "ins_basecalculoipi_DB" }, { "R$ BC PIS", "ins_basecalculopis_DB" },
            { "R$ BC COFINS", "ins_basecalculocofins_DB" }, { "Valor ICMS INT.EST", "ins_valoricmsinterestadual_DB" }, { "Valor ICMS INTRA", "ins_valoricmsintra_DB" },
            { "ICMS INTRA", "ins_icmsstintra_DB" }, { "ICMS INT.EST", "ins_icmsinterestadual_DB" }, { "MVA_ORIGINAL", "ins_mvaoriginal_DB" }, { "FCP", "ins_fcp_DB" } };

        /// <summary>
        /// Reads a money or number text, dropping "R$". Null, blank or unreadable text gives 0
        /// instead of an error, so a bad cell adds nothing to a sum.
        /// </summary>
        private static double Valor(string pTexto)
        {
            double.TryParse((pTexto ?? "").Replace("R$", "").Trim(), out double v);
            return v;
        }

        private void GerarNotaFiscalSaida_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // The grids are built before any loader or total runs, since those read cells by
            // column name.
            CriarGridItens();
            CriarGridParcelas();
            UtilForms util = new UtilForms();
            util.PreencherComboOperacaoES(ref cmbOperacaoES);
            util.PreencherComboTransportadora(ref cmbTransportadora);
            util.PreencherComboCliente(ref cmbClientes, 0, false);
            util.PreencherComboProduto(ref cmbProduto, true);
            util.PreencherComboUF(ref cmbUF, false);
            util.PreencherComboNativoPais(ref cmbPais, false);
            util.PreencherComboCidade(ref cmbCidade, 0);
            util.PreencherCombosFinanceiroNFe(cmbBanco, cmbFormaPagamento, cmbCondicaoPagamento);
            // Freight types are a fixed table of code and text. The invoice stores the code, and 9
            // is preselected.
            DataTable fretes = new DataTable();
            fretes.Columns.Add("codigo", typeof(int));
            fretes.Columns.Add("descricao", typeof(string));
            fretes.Rows.Add(0, "0 - Por conta do emitente");
            fretes.Rows.Add(1, "1 - Por conta do destinatário");
            fretes.Rows.Add(2, "2 - Por conta de terceiros");
            fretes.Rows.Add(9, "9 - Sem frete");
            cmbTipoDeFrete.ValueMember = "codigo";
            cmbTipoDeFrete.DisplayMember = "descricao";
            cmbTipoDeFrete.DataSource = fretes;
            cmbTipoDeFrete.Value = 9;
            cmbTipoPagamento.SelectedIndex = 0;
            // New invoices start as model 55, series 1.
            txtModelo.Text = "55";
            txtSerie.Text = "1";
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                txtNFe.Text = _global.RetornarValorPorCodigo(13);
            // The order and carrier start at "0", so code that parses them finds a number rather
            // than empty text.
            txtPedido.Text = "0";
            txtTransportadora.Text = "0";
        }

        #region Carregar
        /// <summary>The invoice _CodigoNFe; opened to reverse it after 24 hours, it becomes a new entry invoice referring to it.</summary>
        private void CarregarNotaFiscalSaida()
        {
            DataRow nf = null;
            _NotaFiscalSaida.RetornarNotaFiscalPorCodigo(_CodigoNFe, ref nf);
            // An unknown code leaves the form untouched.
            if (nf == null) return;
            txtNFe.Text = nf["nfs_numero_IN"].ToString();
            txtModelo.Text = nf["nfs_modelo_CH"].ToString();
            txtSerie.Text = nf["nfs_serie_CH"].ToString();
            txtPedido.Text = nf["nfs_pedido_IN"].ToString();
            // Loading the client also refreshes its address list; the stored address is then
            // loaded by its own code.
            CarregarCliente(Convert.ToInt32(nf["nfs_cliente_IN"]));
            _intEnderecoCliente = Convert.ToInt32(nf["nfs_endereco_IN"]);
            CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);
            cmbOperacaoES.Value = nf["nfs_operacao_IN"];
            txtValorFrete.Text = Convert.ToDouble(nf["nfs_valorfrete_DB"]).ToString("N2");
            txtValorSeguro.Text = Convert.ToDouble(nf["nfs_valorseguro_DB"]).ToString("N2");
            txtValorDesconto.Text = Convert.ToDouble(nf["nfs_valordesconto_DB"]).ToString("N2");
            txtValorOutasDespesas.Text = Convert.ToDouble(nf["nfs_valoroutrasdespesas_DB"]).ToString("N2");
            txtTransportadora.Text = nf["nfs_transportadora_IN"].ToString();
            cmbTransportadora.Value = nf["nfs_transportadora_IN"];
            txtVolume.Text = nf["nfs_volume_IN"].ToString();
            txtEspecieVol.Text = nf["nfs_especievolume_VC"].ToString();
            txtNumeracaoVol.Text = nf["nfs_numeracaovolume_VC"].ToString();
            txtMarcaVol.Text = nf["nfs_marcavolume_VC"].ToString();
            txtPesoBruto.Text = nf["nfs_pesobruto_DB"].ToString();
            txtPesoLiquido.Text = nf["nfs_pesoliquido_DB"].ToString();
            txtInformacaoComplementar.Text = nf["nfs_informacaocomplementar_VC"].ToString();
            txtInformacaoAdicional.Text = nf["nfs_informacaoadicional_VC"].ToString();
            // The payment type is stored as the combo's index.
            cmbTipoPagamento.SelectedIndex = Convert.ToInt32(nf["nfs_tipopagamento_IN"]);
            cmbBanco.SelectedValue = nf["nfs_banco_IN"];
            cmbFormaPagamento.SelectedValue = nf["nfs_formapagamento_IN"];
            cmbCondicaoPagamento.SelectedValue = nf["nfs_condicaopagamento_IN"];
            cmbTipoDeFrete.Value = nf["nfs_tipofrete_IN"];
            txtChaveEletronicaDevolucao.Text = nf["nfs_chavedevolucao_VC"].ToString();
            txtDINumero.Text = nf["nfs_DInumero_VC"].ToString();
            txtPlaca.Text = nf["nfs_placa_VC"].ToString();
            txtReboque.Text = nf["nfs_reboque_VC"].ToString();
            txtNumeroPedidoCompra_Xped.Text = nf["nfs_numeropedidocompra_VC"].ToString();
            txtClaveEletronica.Text = nf["nfs_chaveeletronica_VC"].ToString();
            txtRetornoNFe.Text = nf["nfs_retornosefaz_VC"].ToString();
            // _DescricaoStatus keeps the same status text as the box.
            txtStatus.Text = _DescricaoStatus = nf["nfs_status_VC"].ToString();
            txtDataEmissaoNFe.Text = nf["nfs_dataemissao_DT"].ToString();
            txtDataEnvioSefaz.Text = nf["nfs_enviosefaz_DT"].ToString();
            txtProtocoloDeCancelamento.Text = nf["nfs_protocolocancelamento_VC"].ToString();
            _CodigoVendaBalcao = Convert.ToInt32(nf["nfs_vendabalcao_IN"]);
            _CodigoDevolucao = Convert.ToInt32(nf["nfs_devolucao_IN"]);

            // The item grid is rebuilt before lines are added, so no earlier lines remain.
            CriarGridItens();
            DataTable itens = null;
            _NotaFiscalSaida.RetornarItensNotaFiscal(_CodigoNFe, ref itens);
            foreach (DataRow it in itens.Rows)
            {
                // Lines are added as for any product. The stored CFOP and every tax column named
                // in _ColunasItem then overwrite the zeros AdicionarItem wrote, so a saved invoice
                // shows its own values; AplicarOperacaoES is not run on this path.
                DataGridViewRow row = AdicionarItem(Convert.ToInt32(it["ins_produto_IN"]), it["pro_referencia_CH"].ToString(), it["pro_descricao_VC"].ToString(),
                    Convert.ToInt32(it["ins_cor_IN"]), it["cor_abreviatura_VC"].ToString(), Convert.ToInt32(it["ins_tamanho_IN"]), it["tam_abreviatura_VC"].ToString(),
                    it["uni_referencia_CH"].ToString(), Convert.ToDouble(it["ins_quantidade_DB"]), Convert.ToDouble(it["ins_preco_DB"]), it["ins_ncm_VC"].ToString(),
                    it["ins_cest_VC"].ToString(), it["ins_csosn_VC"].ToString(), Convert.ToInt32(it["ins_origem_IN"]), Convert.ToDouble(it["ins_peso_DB"]),
                    Convert.ToDouble(it["ins_valordesconto_DB"]));
                row.Cells["CFOP"].Value = it["ins_cfop_IN"].ToString();
                // Each pair maps a grid column to the item field that holds it; a pair naming a
                // missing column or field throws.
                for (int i = 0; i < _ColunasItem.GetLength(0); i++)
                    row.Cells[_ColunasItem[i, 0]].Value = it[_ColunasItem[i, 1]].ToString();
            }
            CriarGridParcelas();
            DataTable parcelas = null;
            _NotaFiscalSaida.RetornarParcelasNotaFiscal(_CodigoNFe, ref parcelas);
            // Instalments appear as saved: number, formatted due date and currency value. Their
            // sum then goes to the label.
            foreach (DataRow p in parcelas.Rows)
                GridParcelas.Rows.Add(p["pns_parcela_IN"], Util.UtilGeral.FormatarData(Convert.ToDateTime(p["pns_vencimento_DT"])), string.Format("{0:C}", p["pns_valor_DB"]));
            CalculaTotalParcelasIncluidas();

            // The loaded invoice becomes the base of a new one. Its code is kept in
            // _CodigoNFeParaCancelamentoApos24Horas, and its key is copied as the referenced key
            // before the key box is cleared. The operation switches to the configured entry
            // operation and a fresh number is taken. Status and protocol are cleared and the
            // action becomes Acao_Novo, so saving creates a new invoice. AplicarOperacaoES then
            // restamps every line with the entry CFOP.
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_EstornarApos24Hrs)
            {
                _CodigoNFeParaCancelamentoApos24Horas = _CodigoNFe;
                txtChaveEletronicaDevolucao.Text = txtClaveEletronica.Text;
                cmbOperacaoES.Value = new ConfiguracaoES().RetornarOperacaoDeEntrada();
                txtNFe.Text = _global.RetornarValorPorCodigo(13);
                txtClaveEletronica.Text = txtRetornoNFe.Text = txtStatus.Text = txtProtocoloDeCancelamento.Text = _DescricaoStatus = "";
                _EnuAcao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                AplicarOperacaoES();
            }
        }

        /// <summary>The client's code, document, ICMS flags and delivery addresses.</summary>
        private void CarregarCliente(int pCliente)
        {
            DataRow cli = null;
            _Cliente.RetornaroClientePorCodigo(pCliente, ref cli);
            // An unknown client leaves the form untouched.
            if (cli == null) return;
            // txtCliente is written before the combo. A RowSelected raised by setting the combo
            // then sees the same code and returns early.
            txtCliente.Text = pCliente.ToString();
            cmbClientes.Value = pCliente;
            // Shows the CNPJ when there is one, otherwise the CPF.
            txtCNPJ_CPF.Text = cli["cli_cnpj_VC"].ToString() != "" ? cli["cli_cnpj_VC"].ToString() : cli["cli_cpf_VC"].ToString();
            // The flags may read as "1" or "True"; any other value leaves the box unchecked.
            chkEhContribuinteICMS.Checked = cli["cli_ehcontribuinteicms_BT"].ToString() == "1" || cli["cli_ehcontribuinteicms_BT"].ToString() == "True";
            chkEhConsumidorFinal.Checked = cli["cli_ehconsumidorfinal_BT"].ToString() == "1" || cli["cli_ehconsumidorfinal_BT"].ToString() == "True";
            // The address list is refreshed using the code just written, since
            // btAtualizarEnderecos_Click reads txtCliente.
            btAtualizarEnderecos_Click(null, null);
        }

        private void cmbClientes_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            // A null, non-numeric or already-loaded client is ignored, so selecting the same
            // client again does not reset the chosen address.
            if (cmbClientes.Value == null || !int.TryParse(cmbClientes.Value.ToString(), out int cliente) || cliente == txtClienteCodigo()) return;
            CarregarCliente(cliente);
            // A newly picked client gets its first delivery address.
            if (cmbEnderecoDeEntrega.Items.Count > 0)
            {
                _intEnderecoCliente = Convert.ToInt32(((DataTable)cmbEnderecoDeEntrega.DataSource).Rows[0]["end_codigo_IN"]);
                CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);
            }
        }

        private int txtClienteCodigo()
        {
            // Empty or non-numeric text gives 0.
            int.TryParse(txtCliente.Text, out int codigo);
            return codigo;
        }

        /// <summary>The order's client, address, freight, weights and items.</summary>
        private void CarregarPedido()
        {
            DataRow ped = null;
            // int.Parse throws on a non-numeric order number; the form starts this box at "0".
            int pedido = int.Parse(txtPedido.Text);
            _Pedido.RetornarPedidoPorCodigo(pedido, ref ped);
            if (ped == null)
            {
                MessageBox.Show("Pedido " + pedido + " não encontrado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CarregarCabecalhoDoPedido(ped);
            // The item grid is rebuilt, dropping any lines already present.
            CriarGridItens();
            DataTable itens = null;
            _Pedido.RetornaItensPedidoSiteCodigo(pedido, ref itens);
            // A null colour or size reads as 0, and every line's discount starts at 0. Lines get
            // the unit description and the weight of their product.
            foreach (DataRow it in itens.Rows)
                AdicionarItem(Convert.ToInt32(it["pro_codigo_IN"]), it["pro_referencia_CH"].ToString(), it["pro_descricao_VC"].ToString(), Convert.ToInt32(it["ite_cor_IN"] == DBNull.Value ? 0 : it["ite_cor_IN"]),
                    it["cor_abreviatura_VC"].ToString(), Convert.ToInt32(it["ite_tamanho_IN"] == DBNull.Value ? 0 : it["ite_tamanho_IN"]), it["tam_abreviatura_VC"].ToString(),
                    it["uni_descricao_VC"].ToString(), Convert.ToDouble(it["ite_quantidade_DB"]), Convert.ToDouble(it["ite_preco_DB"]), it["NCM_VC"].ToString(),
                    it["pro_CEST_VC"].ToString(), it["pro_CSOSN_IN"].ToString(), Convert.ToInt32(it["pro_origem_IN"]), Convert.ToDouble(it["peso_DB"]), 0);
            // The order's operation is applied only after the lines exist, because
            // AplicarOperacaoES stamps the CFOP only on rows already present. Totals come last so
            // they include every line.
            cmbOperacaoES.Value = ped["ped_operacao_IN"];
            AplicarOperacaoES();
            CalculaTotaNFe();
        }

        private void CarregarCabecalhoDoPedido(DataRow pPedido)
        {
            CarregarCliente(Convert.ToInt32(pPedido["ped_cliente_IN"]));
            // A null address becomes 0.
            _intEnderecoCliente = Convert.ToInt32(pPedido["ped_endereco_IN"] == DBNull.Value ? 0 : pPedido["ped_endereco_IN"]);
            CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);
            txtValorFrete.Text = Convert.ToDouble(pPedido["ped_valorfrete_DB"]).ToString("N2");
            txtValorDesconto.Text = Convert.ToDouble(pPedido["ped_valordesconto_DB"]).ToString("N2");
            txtVolume.Text = pPedido["ped_volume_IN"].ToString();
            txtPesoBruto.Text = pPedido["ped_pesobruto_DB"].ToString();
            txtPesoLiquido.Text = pPedido["ped_pesoliquido_DB"].ToString();
            txtTransportadora.Text = pPedido["ped_transportadora_IN"].ToString();
            cmbTransportadora.Value = pPedido["ped_transportadora_IN"];
            _strNumeroPedidoVTEX = pPedido["ped_VTEX_NumeroPedido_VC"].ToString();
            _strEhEcommerce = pPedido["ped_pedidosite_BT"].ToString();
        }

        /// <summary>A returned order: its client, the returned items (or the order's) and the key of the invoice it returns.</summary>
        private void CarregarPedidoDevolvido()
        {
            DataRow ped = null;
            _Pedido.RetornarPedidoPorCodigo(_CodigoPedidoVenda, ref ped);
            if (ped == null) return;
            CarregarCabecalhoDoPedido(ped);
            // The header brings in the order's freight and discount, which a return sets back to
            // zero.
            txtValorFrete.Text = txtValorDesconto.Text = "0,00";
            CarregarItensDevolvidos();
            // Without a return record the grid stays empty, so the whole order is loaded instead.
            // CarregarPedido reloads the header, which brings the order's freight and discount
            // back.
            if (_CodigoDevolucao == 0)
            {
                txtPedido.Text = _CodigoPedidoVenda.ToString();
                CarregarPedido();
            }
            // A key given for a supplier's return is used first. Otherwise the key of the order's
            // authorized invoice is looked up.
            txtChaveEletronicaDevolucao.Text = !string.IsNullOrEmpty(_ChaveEletronicaRefDevFornecedor) ? _ChaveEletronicaRefDevFornecedor
                : _NotaFiscalSaida.RetornaChaveEletronicaDePedidoAutorizadoPorCodigoPedido(_CodigoPedidoVenda, 0);
            // The entry operation replaces any operation CarregarPedido applied, and is stamped on
            // all lines.
            cmbOperacaoES.Value = new ConfiguracaoES().RetornarOperacaoDeEntrada();
            AplicarOperacaoES();
            CalculaTotaNFe();
        }

        /// <summary>A returned counter sale: its client and the returned items.</summary>
        private void CarregarVendaBalcaoDevolvido()
        {
            DataTable venda = null;
            new VendaBalcao().RetornaProdutosVendaBalcaoPorCodigo(_CodigoVendaBalcao, ref venda);
            // A missing or empty counter sale leaves the form as it was.
            if (venda == null || venda.Rows.Count == 0) return;
            // The client comes from the first row; its first delivery address is then chosen.
            CarregarCliente(Convert.ToInt32(venda.Rows[0]["ved_cliente_IN"]));
            if (cmbEnderecoDeEntrega.Items.Count > 0)
            {
                _intEnderecoCliente = Convert.ToInt32(((DataTable)cmbEnderecoDeEntrega.DataSource).Rows[0]["end_codigo_IN"]);
                CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);
            }
            CarregarItensDevolvidos();
            cmbOperacaoES.Value = new ConfiguracaoES().RetornarOperacaoDeEntrada();
            AplicarOperacaoES();
            CalculaTotaNFe();
        }

        private void CarregarItensDevolvidos()
        {
            CriarGridItens();
            // The grid is cleared even when there is no return code, which leaves no lines.
            if (_CodigoDevolucao == 0) return;
            DataTable itens = null;
            new Devolucao_Troca().RetornarItensDevolucao(_CodigoDevolucao, ref itens);
            foreach (DataRow it in itens.Rows)
            {
                // Reference, NCM, CEST, CSOSN, origin and weight come from the product with its
                // colour and size; quantity and price come from the return.
                DataRow produto = _NotaFiscalSaida.RetornarProdutoParaNFe(Convert.ToInt32(it["produto_IN"]), Convert.ToInt32(it["cor_IN"]), Convert.ToInt32(it["tamanho_IN"]));
                AdicionarItem(Convert.ToInt32(it["produto_IN"]), produto["pro_referencia_CH"].ToString(), produto["pro_descricao_VC"].ToString(), Convert.ToInt32(it["cor_IN"]),
                    produto["cor_abreviatura_VC"].ToString(), Convert.ToInt32(it["tamanho_IN"]), produto["tam_abreviatura_VC"].ToString(), produto["uni_referencia_CH"].ToString(),
                    Convert.ToDouble(it["quantidade_DB"]), Convert.ToDouble(it["preco_DB"]), produto["pro_ncm_VC"].ToString(), produto["pro_CEST_VC"].ToString(),
                    produto["pro_CSOSN_IN"].ToString(), Convert.ToInt32(produto["pro_origem_IN"]), Convert.ToDouble(produto["pct_peso_DB"]), 0);
            }
        }
        #endregion

        #region Itens, totais e parcelas
        /// <summary>One item line, numbered after the last; taxes start at zero (Simples Nacional, CSOSN) and the CFOP comes from the operation.</summary>
        private DataGridViewRow AdicionarItem(int pProduto, string pReferencia, string pNome, int pCor, string pNomeCor, int pTamanho, string pNomeTamanho,
            string pUnidade, double pQuantidade, double pPreco, string pNCM, string pCEST, string pCSOSN, int pOrigem, double pPeso, double pDesconto)
        {
            // Every cell starts as "0", so tax and value columns the caller never sets still read
            // as numbers in CalculaTotaNFe rather than as null.
            object[] valores = new object[GridItens.Columns.Count];
            for (int i = 0; i < valores.Length; i++) valores[i] = "0";
            DataGridViewRow row = GridItens.Rows[GridItens.Rows.Add(valores)];
            // The item number is the row count after the add, so the third line gets "3"; removing
            // a line renumbers the rest.
            row.Cells["Item"].Value = GridItens.Rows.Count.ToString();
            row.Cells["Produto"].Value = pProduto.ToString();
            row.Cells["Ref."].Value = pReferencia;
            row.Cells["Nome do Produto"].Value = pNome;
            row.Cells["Cor"].Value = pNomeCor;
            row.Cells["Tam."].Value = pNomeTamanho;
            row.Cells["UN"].Value = pUnidade;
            row.Cells["Qtd."].Value = pQuantidade.ToString();
            row.Cells["R$ Preço"].Value = pPreco.ToString("N2");
            row.Cells["R$ Total"].Value = (pQuantidade * pPreco).ToString("N2");
            row.Cells["NCM"].Value = pNCM;
            row.Cells["CEST"].Value = pCEST;
            // The CFOP stays empty until AplicarOperacaoES runs.
            row.Cells["CFOP"].Value = "";
            // An empty CSOSN becomes 102.
            row.Cells["CSOSN"].Value = pCSOSN == "" ? "102" : pCSOSN;
            row.Cells["Origem"].Value = pOrigem.ToString();
            row.Cells["R$ Desconto"].Value = pDesconto.ToString("N2");
            row.Cells["CodigoProduto"].Value = pProduto.ToString();
            row.Cells["CodigoCor"].Value = pCor.ToString();
            row.Cells["CodigoTamannho"].Value = pTamanho.ToString();
            row.Cells["Peso"].Value = pPeso.ToString();
            return row;
        }

        /// <summary>Each line's total from its quantity and price, then the invoice's totals from the lines and the header's values.</summary>
        private void CalculaTotaNFe()
        {
            // Eleven value columns are summed, and each must exist in the grid.
            Dictionary<string, double> soma = new Dictionary<string, double>();
            foreach (string coluna in new[] { "R$ Total", "R$ BC ICMS", "R$ ICMS", "R$ BC ICMS ST", "R$ ICMS ST", "R$ IPI", "R$ PIS", "R$ COFINS", "R$ Tritutos", "R$ II", "R$ SISComex" })
                soma[coluna] = 0;
            foreach (DataGridViewRow row in GridItens.Rows)
            {
                // Each line's total is recomputed and rounded to cents before it is summed; for
                // example, quantity 3 at 12.50 gives 37.50.
                row.Cells["R$ Total"].Value = Math.Round(Valor(row.Cells["Qtd."].Value.ToString()) * Valor(row.Cells["R$ Preço"].Value.ToString()), 2).ToString("N2");
                // The keys are copied to a list because the sums are written while looping over
                // them.
                foreach (string coluna in new List<string>(soma.Keys))
                    soma[coluna] += Valor(row.Cells[coluna].Value.ToString());
            }
            txtValorTotalProdutos.Text = soma["R$ Total"].ToString("N2");
            txtValorBaseDeCalculoICMS.Text = soma["R$ BC ICMS"].ToString("N2");
            txtValorICMS.Text = soma["R$ ICMS"].ToString("N2");
            txtValorBaseCalculoICMSST.Text = soma["R$ BC ICMS ST"].ToString("N2");
            txtValorICMSST.Text = soma["R$ ICMS ST"].ToString("N2");
            txtValorIPI.Text = soma["R$ IPI"].ToString("N2");
            txtValorPIS.Text = soma["R$ PIS"].ToString("N2");
            txtValorCofins.Text = soma["R$ COFINS"].ToString("N2");
            txtValorTotalImpostos.Text = soma["R$ Tritutos"].ToString("N2");
            txtValorII.Text = soma["R$ II"].ToString("N2");
            txtValorTotalSisComex.Text = soma["R$ SISComex"].ToString("N2");
            // The invoice value is products, less discount, plus freight, insurance, other
            // expenses, IPI and ICMS ST. For example, 100 − 10 + 5 + 2 of IPI gives 97.00. ICMS,
            // PIS and COFINS are not added.
            txtValorNotaFiscal.Text = (soma["R$ Total"] - Valor(txtValorDesconto.Text) + Valor(txtValorFrete.Text) + Valor(txtValorSeguro.Text)
                + Valor(txtValorOutasDespesas.Text) + soma["R$ IPI"] + soma["R$ ICMS ST"]).ToString("N2");
        }

        /// <summary>The rounding left by dividing the total goes into the last instalment, so they add up to the invoice.</summary>
        private void AjustaCentavosUltimaParcela()
        {
            // With no instalments there is nothing to adjust.
            if (GridParcelas.Rows.Count == 0) return;
            double soma = 0;
            foreach (DataGridViewRow row in GridParcelas.Rows)
                soma += Math.Round(Valor(row.Cells["Valor Parcela"].Value.ToString()), 2);
            DataGridViewRow ultima = GridParcelas.Rows[GridParcelas.Rows.Count - 1];
            // The last instalment absorbs the difference. For example, 100.00 split as 33.33,
            // 33.33 and 33.33 sums to 99.99, so the last becomes 33.34.
            double ajustada = Math.Round(Valor(ultima.Cells["Valor Parcela"].Value.ToString()) + Valor(txtValorNotaFiscal.Text) - soma, 2);
            ultima.Cells["Valor Parcela"].Value = string.Format("{0:C}", ajustada);
        }

        private void CalculaTotalParcelasIncluidas()
        {
            double soma = 0;
            foreach (DataGridViewRow row in GridParcelas.Rows)
                soma += Valor(row.Cells["Valor Parcela"].Value.ToString());
            // Shows the sum of the listed instalments, whatever the invoice value is.
            lblTotalParcelas.Text = "Total Parcelas: " + soma.ToString("C");
        }

        /// <summary>
        /// The operation's CFOP (inside or outside the issuer's state, by the recipient's UF) and
        /// CSOSN go to every item; whether the invoice must carry its finance comes with it.
        /// </summary>
        private void AplicarOperacaoES()
        {
            // No operation, a non-numeric value or 0 returns at once, leaving CFOP, CSOSN and
            // _ObrigaFinanceiro unchanged.
            if (cmbOperacaoES.Value == null || !int.TryParse(cmbOperacaoES.Value.ToString(), out int codigo) || codigo == 0) return;
            DataRow operacao = null;
            new ConfiguracaoES().RetornarOperacaoPorCodigo(codigo, ref operacao);
            if (operacao == null) return;
            // An empty UF counts as within the state; otherwise the recipient's UF is compared
            // with the issuing company's.
            bool dentroDoEstado = cmbUF.Text == "" || cmbUF.Text == new Empresa().UFEmpresa(_intEmpresa);
            // For example, a recipient in another state takes the oes_cfopfora_IN value.
            string cfop = operacao[dentroDoEstado ? "oes_cfopdentro_IN" : "oes_cfopfora_IN"].ToString();
            foreach (DataGridViewRow row in GridItens.Rows)
            {
                row.Cells["CFOP"].Value = cfop;
                // The operation's CSOSN replaces the line's only when the operation has one.
                if (operacao["oes_csosn_VC"].ToString() != "") row.Cells["CSOSN"].Value = operacao["oes_csosn_VC"].ToString();
            }
            // True only when the stored flag reads "1".
            _ObrigaFinanceiro = operacao["oes_gerafinanceiro_BT"].ToString() == "1";
        }

        /// <summary>Turns the editing on or off; an authorized or cancelled invoice is only viewed.</summary>
        private void HabilitaCampos(bool pHabilitar)
        {
            // Only controls placed directly on each tab page are toggled; grids and txtRetornoNFe
            // keep their state.
            foreach (Control pagina in tabPrincipal.TabPages)
                foreach (Control c in pagina.Controls)
                    if (!(c is DataGridView) && c != txtRetornoNFe) c.Enabled = pHabilitar;
            // These controls sit outside the tab pages, so they are toggled by name.
            foreach (Control c in new Control[] { cmbClientes, cmbOperacaoES, txtNFe, txtSerie, btAtualizaProximoDanfe, cmbTipoPagamento, btSalvar })
                c.Enabled = pHabilitar;
            // Grids are made read-only rather than disabled, which keeps their rows browsable.
            GridItens.ReadOnly = GridParcelas.ReadOnly = !pHabilitar;
        }
        #endregion

        #region Botões
        private void btAbandonar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BuscarInformacao(InformacoesComplementares.Enu_TipoDeInformacao pTipo)
        {
            InformacoesComplementares frm = new InformacoesComplementares();
            frm.TipoDeIformacao = pTipo;
            frm.ShowDialog();
            // The dialog's result applies only when it was confirmed, and empty text never
            // overwrites a box.
            if (!frm.Confirmou) return;
            if (frm.Complementar != "") txtInformacaoComplementar.Text = frm.Complementar;
            if (frm.Adicional != "") txtInformacaoAdicional.Text = frm.Adicional;
        }

        private void btBuscarInfComplementar_Click(object sender, EventArgs e)
        {
            BuscarInformacao(InformacoesComplementares.Enu_TipoDeInformacao.Enu_Complementar);
        }

        private void btBuscarInfAdicionais_Click(object sender, EventArgs e)
        {
            BuscarInformacao(InformacoesComplementares.Enu_TipoDeInformacao.InformacaoAdicional);
        }

        /// <summary>Automatic due dates: the payment condition's instalments; manual: one instalment on the date chosen for what is still missing.</summary>
        private void btAdicionarParcela_Click(object sender, EventArgs e)
        {
            // Totals are recomputed first, so instalments split the current invoice value.
            CalculaTotaNFe();
            int condicao = cmbCondicaoPagamento.SelectedValue == null ? 0 : Convert.ToInt32(cmbCondicaoPagamento.SelectedValue);
            if (optVencimentoAutomatica.Checked)
            {
                // Automatic instalments need a payment condition; CriarParcelas builds them from
                // the invoice value.
                if (condicao == 0)
                {
                    MessageBox.Show("Informe a condição de pagamento.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                CriarParcelas(Valor(txtValorNotaFiscal.Text), condicao, GridParcelas);
                return;
            }
            // Manual: the new instalment is whatever is still missing. For example, a total of 300
            // with 100 already listed adds 200, numbered after the last row and due on the date
            // picked.
            double soma = 0;
            foreach (DataGridViewRow row in GridParcelas.Rows)
                soma += Valor(row.Cells["Valor Parcela"].Value.ToString());
            // The instalment grid is built on first use if it has no columns yet.
            if (GridParcelas.Columns.Count == 0) CriarGridParcelas();
            GridParcelas.Rows.Add(GridParcelas.Rows.Count + 1, Util.UtilGeral.FormatarData(dtVencimento.Value), string.Format("{0:C}", Valor(txtValorNotaFiscal.Text) - soma));
            CalculaTotalParcelasIncluidas();
        }

        private void btExcluirParcela_Click(object sender, EventArgs e)
        {
            if (GridParcelas.CurrentRow == null) return;
            GridParcelas.Rows.Remove(GridParcelas.CurrentRow);
            // Instalments are renumbered from 1 after a removal.
            for (int i = 0; i < GridParcelas.Rows.Count; i++) GridParcelas.Rows[i].Cells["Parcela"].Value = i + 1;
            CalculaTotalParcelasIncluidas();
        }

        private void CadastroBasico(CadastrosBasicos.Enu_Tipo_Cadastro pTipo)
        {
            CadastrosBasicos frm = new CadastrosBasicos();
            frm.LngCodigo = 0;
            frm.Cadastro = pTipo;
            frm.ShowDialog();
            // The three payment combos are refilled after the dialog closes, so an entry just
            // created can be chosen.
            new UtilForms().PreencherCombosFinanceiroNFe(cmbBanco, cmbFormaPagamento, cmbCondicaoPagamento);
        }

        private void btFormaPagamento_Click(object sender, EventArgs e) { CadastroBasico(CadastrosBasicos.Enu_Tipo_Cadastro.Cad_FormaPagamento); }

        private void btCondicaoPagamento_Click(object sender, EventArgs e) { CadastroBasico(CadastrosBasicos.Enu_Tipo_Cadastro.Cad_CondicaoPagamento); }

        private void btBanco_Click(object sender, EventArgs e) { CadastroBasico(CadastrosBasicos.Enu_Tipo_Cadastro.Cad_Banco); }

        private void btAtualizaProximoDanfe_Click(object sender, EventArgs e)
        {
            // Refreshes the invoice number from the global value, as Load does for a new invoice.
            txtNFe.Text = _global.RetornarValorPorCodigo(13);
        }

        private void btConsultarCliente_Click(object sender, EventArgs e)
        {
            if (txtClienteCodigo() == 0) return;
            // The client is opened for editing in a modal form and reloaded afterwards, so changes
            // show here.
            CadastroCliente frm = new CadastroCliente();
            frm.Codigo = txtClienteCodigo();
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            frm.ShowDialog();
            CarregarCliente(txtClienteCodigo());
        }

        private void btAtualizarEnderecos_Click(object sender, EventArgs e)
        {
            DataTable enderecos = null;
            _Cliente.RetornarEnderecosPorCliente(txtClienteCodigo(), ref enderecos);
            // The value and display members are set before the data source is bound.
            cmbEnderecoDeEntrega.ValueMember = "end_codigo_IN";
            cmbEnderecoDeEntrega.DisplayMember = "end_logradouro_VC";
            cmbEnderecoDeEntrega.DataSource = enderecos;
        }

        /// <summary>The DANFE of the authorized invoice, opened.</summary>
        private void btNFe_PDF_Click(object sender, EventArgs e)
        {
            try
            {
                // With no key there is nothing to fetch.
                if (txtClaveEletronica.Text == "") return;
                // The PDF goes to a local file named after the key; WebClient overwrites a file
                // left by an earlier download.
                string arquivo = @"C:\Torvelia\Sefaz\Notas\ENVIO_" + txtClaveEletronica.Text + ".pdf";
                using (WebClient wc = new WebClient())
                    wc.DownloadFile(new NFe_4_0().DownloadXML_NFE_NFCe_CFe_PDF_IMPRIME("nfe", txtClaveEletronica.Text), arquivo);
                // The saved file is opened by an external program; any failure along the way is
                // shown as a message.
                Process.Start("xdg-open", "\"" + arquivo + "\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>The XML of the authorized invoice, into the folder chosen.</summary>
        private void cmbNFe_XML_Click(object sender, EventArgs e)
        {
            // Nothing happens without a key or when the folder dialog is cancelled.
            if (txtClaveEletronica.Text == "" || fdDialogo.ShowDialog() != DialogResult.OK) return;
            // The search uses a wide fixed date range and passes the invoice number as both first
            // and last number.
            string resultado = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", DateTime.Parse("01/01/2000"), DateTime.Parse("01/01/2100"), false, fdDialogo.SelectedPath, txtNFe.Text, txtNFe.Text);
            // The call returns "Ok" on success; any other text is shown as it is.
            MessageBox.Show(resultado == "Ok" ? "Download realizado com sucesso." : resultado, "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The product's colours and sizes, its reference, name and price.</summary>
        private void cmbProduto_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            if (cmbProduto.Value == null || !int.TryParse(cmbProduto.Value.ToString(), out int produto)) return;
            // One row per colour and size of the product. With none, the entry fields stay as they
            // were.
            DataTable skus = _NotaFiscalSaida.RetornarSkusParaNFe(produto);
            if (skus.Rows.Count == 0) return;
            // Reference, name and suggested price come from the first row.
            txtReferencia.Text = skus.Rows[0]["pro_referencia_CH"].ToString();
            lblNomeProduto.Text = skus.Rows[0]["pro_descricao_VC"].ToString();
            txtPrecoVenda.Text = Convert.ToDouble(skus.Rows[0]["pct_preco_DB"]).ToString("N2");
            // Distinct pairs of code and name fill the colour and size combos.
            cmbCor.DataSource = new DataView(skus).ToTable(true, "pct_cor_IN", "cor_abreviatura_VC");
            cmbCor.ValueMember = "pct_cor_IN";
            cmbCor.DisplayMember = "cor_abreviatura_VC";
            cmbTamanho.DataSource = new DataView(skus).ToTable(true, "pct_tamanho_IN", "tam_abreviatura_VC");
            cmbTamanho.ValueMember = "pct_tamanho_IN";
            cmbTamanho.DisplayMember = "tam_abreviatura_VC";
            // The quantity defaults to 1 only when the box is empty.
            if (txtQtd.Text == "") txtQtd.Text = "1";
        }

        private void btAdicionarItem_Click(object sender, EventArgs e)
        {
            // A product and a quantity above 0 are required.
            if (cmbProduto.Value == null || !int.TryParse(cmbProduto.Value.ToString(), out int produto) || Valor(txtQtd.Text) <= 0)
            {
                MessageBox.Show("Informe o produto e a quantidade.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // With no colour or size chosen, 0 is used for it.
            int cor = cmbCor.SelectedValue == null ? 0 : Convert.ToInt32(cmbCor.SelectedValue);
            int tamanho = cmbTamanho.SelectedValue == null ? 0 : Convert.ToInt32(cmbTamanho.SelectedValue);
            DataRow p = _NotaFiscalSaida.RetornarProdutoParaNFe(produto, cor, tamanho);
            // The price is the one in txtPrecoVenda, which may have been edited after the product
            // was selected.
            AdicionarItem(produto, p["pro_referencia_CH"].ToString(), p["pro_descricao_VC"].ToString(), cor, p["cor_abreviatura_VC"].ToString(), tamanho,
                p["tam_abreviatura_VC"].ToString(), p["uni_referencia_CH"].ToString(), Valor(txtQtd.Text), Valor(txtPrecoVenda.Text), p["pro_ncm_VC"].ToString(),
                p["pro_CEST_VC"].ToString(), p["pro_CSOSN_IN"].ToString(), Convert.ToInt32(p["pro_origem_IN"]), Convert.ToDouble(p["pct_peso_DB"]), 0);
            // The operation stamps the new line's CFOP, then the totals include the line.
            AplicarOperacaoES();
            CalculaTotaNFe();
        }

        private void btExcluirItem_Click(object sender, EventArgs e)
        {
            if (GridItens.CurrentRow == null) return;
            GridItens.Rows.Remove(GridItens.CurrentRow);
            // Item numbers are rewritten as text from 1 after a removal.
            for (int i = 0; i < GridItens.Rows.Count; i++) GridItens.Rows[i].Cells["Item"].Value = (i + 1).ToString();
            CalculaTotaNFe();
        }

        /// <summary>The items' weight times their quantity, as gross and net weight.</summary>
        private void btBuscarPesos_Click(object sender, EventArgs e)
        {
            double peso = 0;
            foreach (DataGridViewRow row in GridItens.Rows)
                peso += Valor(row.Cells["Peso"].Value.ToString()) * Valor(row.Cells["Qtd."].Value.ToString());
            txtPesoBruto.Text = txtPesoLiquido.Text = peso.ToString("0.###");
        }

        private void AbrirProduto(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            if (GridItens.CurrentRow == null) return;
            CadastroDeProduto frm = new CadastroDeProduto();
            // The product of the current line is opened in a separate form that does not block
            // this one.
            frm.Codigo = int.Parse(GridItens.CurrentRow.Cells["CodigoProduto"].Value.ToString());
            frm.Acao = pAcao;
            frm.Show();
        }

        private void mnuVisualizarProduto_Click(object sender, EventArgs e) { AbrirProduto(Util_Ambiente.Enu_AcaoForm.Acao_Visualizar); }

        private void mnuAlterarProduto_Click(object sender, EventArgs e) { AbrirProduto(Util_Ambiente.Enu_AcaoForm.Acao_Alterar); }

        private void cmbTransportadora_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            // Copies the chosen carrier's code into its text box.
            if (cmbTransportadora.Value != null) txtTransportadora.Text = cmbTransportadora.Value.ToString();
        }

        private void mnuCalcularNFe_Click(object sender, EventArgs e)
        {
            // Recomputes line and header totals on demand, the same way the loaders and buttons
            // do.
            CalculaTotaNFe();
        }
        #endregion
    }
}

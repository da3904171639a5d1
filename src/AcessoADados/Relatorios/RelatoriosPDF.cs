/*
 * Builds printable PDF reports: a counter-sale receipt and three VTEX_ order reports (a dispatch
 * list, a single-order separation sheet and a multi-order separation sheet). Each method loads
 * rows through a data-access class and reshapes them into a local DataTable of string columns. It
 * describes the visible columns with a list of PDF.ColunaGridRelatorio and hands the table and
 * columns to a BrasaTec.PDF report class. A flag or string parameter then decides whether the
 * report is generated and sent to a printer through UtilGeral.ImprimirPDF, generated into a
 * directory, or opened in a VisualizaRelatorio window. The methods share no fields, so each call
 * works only on its own tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Util;
using BrasaTec.AcessoADados.Relatorios;
using BrasaTec.Forms.Principal;

namespace BrasaTec.AcessoADados.Relatorios
{
    partial class RelatoriosPDF
    {
        /// <summary>
        /// Renders a counter sale as a one-column text receipt. Header lines come from the first
        /// result row, then one block per product row, then totals and payment taken again from the
        /// first row, then footer lines read from parameter 1100. The sale rows repeat the
        /// order-level fields on every product row, which is why reading only the first row is
        /// enough for those sections.
        /// </summary>
        public void RelatorioVendaBalcaoPorCodigo(int pPedido, String pNomeImpressora)
        {
            // Filled by reference in RetornaProdutosVendaBalcaoPorCodigo; each row is one product
            // of the sale, with order and customer columns repeated.
            DataTable Dt = null;
            DataTable DtCabecalho = null;
            // Set only from the first row in the header loop and reused later for the payment
            // section and the report title; if the sale has no rows it stays false.
            bool BalcaoPreVenda = false;

            // Every receipt line, including separators and headings, becomes one row of this
            // single string column, which the report prints as a grid without lines.
            DtCabecalho = new DataTable();
            DtCabecalho.Columns.Add("COLUNA0", System.Type.GetType("System.String"));
            DtCabecalho.Rows.Clear();

            new BrasaTec.AcessoADados.VendaBalcao().RetornaProdutosVendaBalcaoPorCodigo(pPedido, ref Dt);
            // NovaLinha is a scratch variable reused for every added line; this first row is never
            // added to the table.
            DataRow NovaLinha = DtCabecalho.NewRow();

            // The break at the end makes this loop read only the first row; with an empty result
            // no header lines are written.
            foreach (DataRow DR in Dt.Rows)
            {
                // Only the exact text "0" means a finished sale; any other value, including an
                // empty one, is treated as a pre-sale.
                BalcaoPreVenda = (DR["ved_prevenda_BT"].ToString() == "0" ? false : true);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = (BalcaoPreVenda ? "Nº PRE-VENDA: " : "Nº VENDA: ") + pPedido.ToString();
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                // Boolean.Parse accepts only "True" or "False" text (any case), so the column must
                // arrive as a boolean; a counter customer prints a fixed label instead of the
                // customer name.
                NovaLinha["COLUNA0"] = "Cli.:" + (Boolean.Parse(DR["cli_ehvendabalcao_BT"].ToString()) ? "CLIENTE BALCÃO" : DR["cli_nome_VC"].ToString());
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "CNPJ\\CPF.:" + (DR["CNPJCPF"].ToString() == null ? "" : DR["CNPJCPF"].ToString());
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = " VENDEDOR\\GUIA: " + DR["ven_nome_VC"];
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = " GUICHÊ: " + DR["ved_guiche_VC"];
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "----------------------------------------------------------------------------------------------------";
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "**           COMPROVANTE NÃO FISCAL **     ";
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "-------------------------------------------------------------------------------------------------------";
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "** PRODUTOS ** ";
                DtCabecalho.Rows.Add(NovaLinha);

                NovaLinha = DtCabecalho.NewRow();
                // Column heading for the product lines; the padding below (reference to 6, name to
                // 18, quantity to 5) is what lines the items up under these labels.
                NovaLinha["COLUNA0"] = "Ref.   Nome Produto                      Qtde Un R$Item  R$Total ";
                DtCabecalho.Rows.Add(NovaLinha);
                break;
            }

            //REPETE
            foreach (DataRow DR in Dt.Rows)
            {
                string produto1 = "";
                string produto2 = "";
                string Descricao = "";
                // Double spaces are collapsed once and the text upper-cased before splitting on
                // single spaces, so each array entry is meant to be one word.
                Descricao = DR["pro_descricao_VC"].ToString().Replace("  ", " ").ToUpper();
                string[] quebrarLinha = Descricao.Split(' ');

                // Names of 18 characters or less stay on one line; longer names are split by
                // words, with the first two words on the item line and up to four more words on a
                // second line.
                if (Descricao.Length > 18)
                {
                    // A single long word goes entirely into produto1 and is cut to 18 characters
                    // further down.
                    if (quebrarLinha.Count() == 1)
                    {
                        produto1 = quebrarLinha[0];
                    }

                    if (quebrarLinha.Count() == 2)
                    {
                        produto1 = quebrarLinha[0] + " " + quebrarLinha[1];
                    }

                    // Example: "CAMISA POLO MASCULINA" (21 characters, 3 words) gives produto1
                    // "CAMISA POLO" and produto2 "MASCULINA".
                    if (quebrarLinha.Count() == 3)
                    {
                        produto1 = quebrarLinha[0] + " " + quebrarLinha[1];
                        produto2 = quebrarLinha[2];
                    }

                    if (quebrarLinha.Count() == 4)
                    {
                        produto1 = quebrarLinha[0] + " " + quebrarLinha[1];
                        produto2 = quebrarLinha[2] + " " + quebrarLinha[3];
                    }

                    if (quebrarLinha.Count() == 5)
                    {
                        produto1 = quebrarLinha[0] + " " + quebrarLinha[1];
                        produto2 = quebrarLinha[2] + " " + quebrarLinha[3] + " " + quebrarLinha[4];
                    }

                    // Only words two through five of the remainder are kept; with seven or more
                    // words everything from the seventh word on is not printed.
                    if (quebrarLinha.Count() >= 6)
                    {
                        produto1 = quebrarLinha[0] + " " + quebrarLinha[1];
                        produto2 = quebrarLinha[2] + " " + quebrarLinha[3] + " " + quebrarLinha[4] + " " + quebrarLinha[5];
                    }
                }
                else
                {
                    produto1 = Descricao;
                }


                string referencia = DR["pro_referencia_CH"].ToString();
                // References shorter than 6 characters are right-padded with spaces to 6; longer
                // references are left as they are and push the rest of the line to the right.
                if (DR["pro_referencia_CH"].ToString().Length < 6)
                {
                    int TamanhoEspaco = 0;
                    TamanhoEspaco = 6 - DR["pro_referencia_CH"].ToString().Length;
                    referencia = DR["pro_referencia_CH"].ToString().Substring(0, DR["pro_referencia_CH"].ToString().Length);

                    for (int i = 0; i < TamanhoEspaco; i++)
                    {
                        referencia += " ";
                    }
                }

                // Each missing character adds two spaces, so an 11-character name such as "CAMISA
                // POLO" gets 7 × 2 = 14 spaces and becomes 25 characters long.
                if (produto1.Length <= 18)
                {
                    int TamanhoEspaco = 0;
                    TamanhoEspaco = 18 - produto1.Length;
                    produto1 = produto1.Substring(0, produto1.Length);

                    for (int i = 0; i < TamanhoEspaco; i++)
                    {
                        produto1 += "  ";
                    }
                }
                else
                {
                    // Names over 18 characters, such as a single long word, are cut to their first
                    // 18 characters.
                    produto1 = produto1.Substring(0, 18);
                }

                // The quantity uses the value's default text form in the current culture and is
                // padded to 5 characters; longer quantities are not cut.
                string qtde = DR["ive_quantidade_DB"].ToString();

                if (DR["ive_quantidade_DB"].ToString().Length < 5)
                {
                    int TamanhoEspaco = 0;
                    TamanhoEspaco = 5 - DR["ive_quantidade_DB"].ToString().Length;
                    qtde = DR["ive_quantidade_DB"].ToString().Substring(0, DR["ive_quantidade_DB"].ToString().Length);

                    for (int i = 0; i < TamanhoEspaco; i++)
                    {
                        qtde += " ";
                    }
                }

                // ToString("C") formats with the current culture; removing "R$" drops the currency
                // symbol when the culture produces it, leaving only the number for the unit price
                // and item total.
                String preco = Double.Parse(DR["ive_preco_DB"].ToString()).ToString("C").Replace("R$", "");
                String total = Double.Parse(DR["ive_totalitem_DB"].ToString()).ToString("C").Replace("R$", "");


                // When the name was split, the second part goes on its own row directly under the
                // item line.
                if (produto2 == "")
                {
                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = referencia + " " + produto1 + " " + qtde + " " +
                                            DR["UnidadeVenda"] + " " + preco + "  " + total;
                    DtCabecalho.Rows.Add(NovaLinha);

                }
                else
                {
                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = referencia + " " + produto1 + " " + qtde + " " +
                                            DR["UnidadeVenda"] + " " + preco + "  " + total;
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = produto2;
                    DtCabecalho.Rows.Add(NovaLinha);
                }

                // Every product block ends with a separator line.
                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "-----------------------------------------------------------------------------------------------------------";
                DtCabecalho.Rows.Add(NovaLinha);
            }


            NovaLinha = DtCabecalho.NewRow();
            NovaLinha["COLUNA0"] = "**  TOTAIS ** ";
            DtCabecalho.Rows.Add(NovaLinha);

            // Totals come from the first row only; quantities are printed as returned and the
            // products total is parsed as a double and formatted as currency.
            foreach (DataRow DR in Dt.Rows)
            {
                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "TIPO PRODUTO: " + DR["QtdItens"] + "  UN: " + DR["QtdModelos"] + "  R$ Produtos: " + (Double.Parse(DR["TotalProdutos"].ToString())).ToString("C");
                DtCabecalho.Rows.Add(NovaLinha);
                break;
            }

            NovaLinha = DtCabecalho.NewRow();
            NovaLinha["COLUNA0"] = "-----------------------------------------------------------------------------------------------------------";
            DtCabecalho.Rows.Add(NovaLinha);

            NovaLinha = DtCabecalho.NewRow();
            NovaLinha["COLUNA0"] = "** PAGAMENTO ** ";
            DtCabecalho.Rows.Add(NovaLinha);

            // Payment data is read once, from the first row; a finished sale lists products,
            // discount, surcharge, net total, amount paid and change, while a pre-sale prints only
            // a pending banner.
            foreach (DataRow DR in Dt.Rows)
            {
                // Uses the flag set in the header loop, not the current row.
                if (!BalcaoPreVenda)
                {
                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "TOTAL PRODUTOS: " + Double.Parse(DR["ved_valorprodutos_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "DESCONTO: " + Double.Parse(DR["ved_valordesconto_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "ACRÉSCIMO: " + Double.Parse(DR["ved_valoracrescimo_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "TOTAL VENDA: " + Double.Parse(DR["ved_valorliquido_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "TOTAL PAGO: " + Double.Parse(DR["ved_valorpago_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "TROCO: " + Double.Parse(DR["ved_valortroco_DB"].ToString()).ToString("C");
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "---------------------------------------------------------------------------------------------------";
                    DtCabecalho.Rows.Add(NovaLinha);
                }
                else
                {
                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "---------------------------------------------------------------------------------------------------";
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "***** PENDENTE *****";
                    DtCabecalho.Rows.Add(NovaLinha);

                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = "---------------------------------------------------------------------------------------------------";
                    DtCabecalho.Rows.Add(NovaLinha);
                }
                break;
            }

            try
            {
                // Parameter 1100 holds the footer text with '|' separating lines; for example
                // "OBRIGADO|VOLTE SEMPRE" adds two rows.
                string[] valores = new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1100).Split('|');

                foreach (string texto in valores)
                {
                    NovaLinha = DtCabecalho.NewRow();
                    NovaLinha["COLUNA0"] = texto;
                    DtCabecalho.Rows.Add(NovaLinha);
                }
            }
            catch
            {
                // Any exception while reading or splitting the parameter, including a null value,
                // replaces the footer with a single message asking for parameter 1100 to be
                // configured.
                NovaLinha = DtCabecalho.NewRow();
                NovaLinha["COLUNA0"] = "Configure o parametro 1100.";
                DtCabecalho.Rows.Add(NovaLinha);
            }


            // One column of width 120 holds the whole receipt text, with an empty header label.
            List<PDF.ColunaGridRelatorio> ColunasCabecalho = new List<PDF.ColunaGridRelatorio>();
            ColunasCabecalho.Add(new PDF.ColunaGridRelatorio("COLUNA0", "", 120, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));

            // The title shows whether the sale is an open pre-sale or a finished sale, based on
            // the first row.
            BrasaTec.PDF.RelatorioGridSemLinhas RelatorioCabeca = new BrasaTec.PDF.RelatorioGridSemLinhas(
                                                                                                BalcaoPreVenda ? "PRÉ-VENDA EM ABERTO" : "VENDA FINALIZADA",
                                                                                                "",
                                                                                                PDF.Relatorio_Pagina.Rel_Pagina_Nao_Fiscal,
                                                                                                ColunasCabecalho,
                                                                                                ref DtCabecalho,
                                                                                                "",
                                                                                                "",
                                                                                                9,
                                                                                                true,
                                                                                                false);

            // Any non-null printer name, even an empty one, sends the report straight to that
            // printer; only null opens the preview window.
            if (pNomeImpressora != null)
            {
                // Gerar is called before Arquivo is passed to ImprimirPDF.
                RelatorioCabeca.Gerar();
                UtilGeral.ImprimirPDF(RelatorioCabeca.Arquivo, pNomeImpressora, "");
            }
            else
            {
                // On the preview path Gerar is not called here before the window is shown.
                new VisualizaRelatorio(RelatorioCabeca).Show();
            }
        }

        /// <summary>
        /// Lists the delivery addresses of several orders, grouped by the Pedido_Cliente column, on
        /// an A4 landscape page, either printed directly or shown in a preview.
        /// </summary>
        public void VTEX_RelatorioDespachoSintetico(string pFiltro, string strCodigosPedido, bool pEnviarDiretoImpressora)
        {
            DataTable Dt = null;
            string titulo = "Listagem de Despacho de Pedidos";

            // The last character of the code list is dropped, so callers pass a trailing
            // separator, as in "10,11," becoming "10,11"; an empty string makes Substring throw
            // ArgumentOutOfRangeException.
            strCodigosPedido = strCodigosPedido.Substring(0, strCodigosPedido.Length - 1);
            // Dt is filled by reference with one row per order, carrying the address columns and
            // the Pedido_Cliente grouping value.
            new BrasaTec.AcessoADados.Pedido().VTEX_RetornarDadosPedidosPorCodigos(strCodigosPedido, ref Dt);

            // Seven address columns are printed; their widths add up to 157.
            List<PDF.ColunaGridRelatorio> ColunasEndereco = new List<PDF.ColunaGridRelatorio>();
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_logradouro_VC", "Logradouro", 50, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_numero_VC", "Nº", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_complemento_VC", "Complemento", 35, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_bairro_VC", "Bairro", 25, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_cidade_VC", "Cidade", 25, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("uf_abreviatura_CH", "UF", 2, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("end_cep_VC", "CEP", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));

            // Rows are grouped by Pedido_Cliente, labelled "Pedido\Cliente", and pFiltro is passed
            // in the subtitle position.
            BrasaTec.PDF.RelatorioGridGrupoUmNivel RelatorioEndereco = new BrasaTec.PDF.RelatorioGridGrupoUmNivel(
                                                                            titulo,
                                                                            pFiltro,
                                                                            PDF.Relatorio_Pagina.Rel_Pagina_A4_Paisagem,
                                                                            ColunasEndereco,
                                                                            "Pedido_Cliente",
                                                                            "Pedido\\Cliente",
                                                                            "Pedido_Cliente",
                                                                            ref Dt,
                                                                            "",
                                                                            false,
                                                                            "",
                                                                            8,
                                                                            "",
                                                                            "",
                                                                            false,
                                                                            null,
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            0,
                                                                            0);

            // With direct printing the file is generated and printed, and no preview opens.
            if (pEnviarDiretoImpressora)
            {
                // An empty printer name is passed to ImprimirPDF.
                RelatorioEndereco.Gerar();
                UtilGeral.ImprimirPDF(RelatorioEndereco.Arquivo, "", "");
            }
            else
                new VisualizaRelatorio(RelatorioEndereco).Show();
        }

        /// <summary>
        /// Builds the product separation sheet for one order: the header carries the issue date,
        /// recipient, document number, delivery address and shipping type, and the grid lists each
        /// item followed by its component rows and service rows. With a report directory the PDF is
        /// only generated; otherwise a preview opens. Several parameters are received but not read
        /// in this method.
        /// </summary>
        public void VTEX_RelatorioDePedido(int pCodigo, string pNome, string pNomeRecedor, string pEmissao, string pTotalPedido, string pValorFrete,
            string pTipoEnvio, string pStatusPedido, int pCodigoCliente, string CPF_CNPJ, string pTipoPagamento, string _strDiretorioRelatorio)
        {
            int pQtdPular = 0;
            DataRow DR = null;
            // DR is filled by reference with the delivery address for this customer and order;
            // when no address is found the method returns without building any report.
            new BrasaTec.AcessoADados.Cliente().RetornarEnderecoEntregaPorClienteEPedido(pCodigoCliente, pCodigo, ref DR);

            // Starts at 9 and drops to 8 as soon as any item has component rows; it then widens
            // the description column and is passed to the report constructor.
            int TamMaxColuna = 9;

            if (DR == null) return;

            string end_logradouro_VC = DR["end_logradouro_VC"].ToString();
            string end_numero_VC = DR["end_numero_VC"].ToString();
            string end_bairro_VC = DR["end_bairro_VC"].ToString();
            string end_cidade_VC = DR["end_cidade_VC"].ToString();
            string end_cep_VC = DR["end_cep_VC"].ToString();
            string uf_abreviatura_CH = DR["uf_abreviatura_CH"].ToString();
            string cli_telefone_VC = DR["cli_telefone_VC"].ToString();

            DataTable Dt = null;

            string titulo = "Relatório de Separação de Produtos | Status do Pedido:" + pStatusPedido;
            // Dt is filled by reference with one row per order item.
            new BrasaTec.AcessoADados.ItemPedido().VTEX_RetornarTodosProdutosPorPedido(pCodigo, ref Dt, false);

            // Only the first 10 characters of pEmissao are shown; a shorter string makes Substring
            // throw.
            string subtitulo = "Emissão:" + pEmissao.Substring(0, 10) + " | Cli.:" + pNomeRecedor + " | CNPJ-CPF: " + CPF_CNPJ;
            string subtitulo_Linha2 = "End. Entr. => " + end_logradouro_VC + " | Nº:" + end_numero_VC + " | Bairro: " + end_bairro_VC;
            string subtitulo_Linha3 = "Cid:" + end_cidade_VC + " | UF:" + uf_abreviatura_CH + " | CEP:" + end_cep_VC + " | Tel.: " + cli_telefone_VC + " | Envio: " + pTipoEnvio;

            // Dt2 is the table actually printed; all its columns are strings because prices are
            // stored already formatted as currency text.
            DataTable Dt2 = new DataTable();

            Dt2.Columns.Add("ite_quantidade_DB", System.Type.GetType("System.String"));
            Dt2.Columns.Add("Referencia", System.Type.GetType("System.String"));
            Dt2.Columns.Add("DescricaoProduto", System.Type.GetType("System.String"));
            Dt2.Columns.Add("ite_preco_DB", System.Type.GetType("System.String"));
            Dt2.Columns.Add("separadopor", System.Type.GetType("System.String"));
            Dt2.Columns.Add("conferidopor", System.Type.GetType("System.String"));
            Dt2.Columns.Add("Codigo_VTEX", System.Type.GetType("System.String"));

            Dt2.Rows.Clear();

            DataTable Dt_Itens_do_Pedido = new DataTable();

            Dt_Itens_do_Pedido.Columns.Add("ReferenciaFilho", System.Type.GetType("System.String"));
            Dt_Itens_do_Pedido.Columns.Add("NomeSku", System.Type.GetType("System.String"));
            Dt_Itens_do_Pedido.Columns.Add("Quantidade", System.Type.GetType("System.String"));
            Dt_Itens_do_Pedido.Columns.Add("Preco", System.Type.GetType("System.String"));
            Dt_Itens_do_Pedido.Columns.Add("TotalItem", System.Type.GetType("System.String"));
            Dt_Itens_do_Pedido.Columns.Add("Pedido", System.Type.GetType("System.String"));

            Dt_Itens_do_Pedido.Rows.Clear();

            //REPETE
            foreach (DataRow itemDr in Dt.Rows)
            {
                // The item row itself; the continuation, component and service rows that follow
                // all repeat the item's Codigo_VTEX so they stay in the same group as the item.
                DataRow DR2 = Dt2.NewRow();

                DR2["ite_quantidade_DB"] = itemDr["ite_quantidade_DB"].ToString();
                DR2["Referencia"] = itemDr["pro_referencia_CH"].ToString();

                // Descriptions are cut at 60 characters for the first row.
                DR2["DescricaoProduto"] = itemDr["DescricaoProduto"].ToString().Substring(0, itemDr["DescricaoProduto"].ToString().Length > 60
                                                    ? 60 : itemDr["DescricaoProduto"].ToString().Length);

                // The unit price is parsed as a double and stored as culture-formatted currency
                // text.
                DR2["ite_preco_DB"] = string.Format("{0:C}", double.Parse(itemDr["ite_preco_DB"].ToString()));
                DR2["separadopor"] = itemDr["separadopor"].ToString();
                DR2["conferidopor"] = itemDr["conferidopor"].ToString();
                DR2["Codigo_VTEX"] = itemDr["Codigo_VTEX"].ToString();

                Dt2.Rows.Add(DR2);


                // Any text past 60 characters goes to one extra row without further cutting, so a
                // 150-character description gives rows of 60 and 90 characters.
                if (itemDr["DescricaoProduto"].ToString().Length > 60)
                {
                    DR2 = Dt2.NewRow();

                    DR2["ite_quantidade_DB"] = "";
                    DR2["Referencia"] = "";

                    DR2["DescricaoProduto"] = itemDr["DescricaoProduto"].ToString().Substring(60, itemDr["DescricaoProduto"].ToString().Length - 60);
                    DR2["ite_preco_DB"] = "";
                    DR2["separadopor"] = "";
                    DR2["conferidopor"] = "";
                    DR2["Codigo_VTEX"] = itemDr["Codigo_VTEX"].ToString();

                    Dt2.Rows.Add(DR2);
                }


                DataTable DT_PRODUTOS_FILHOS = null;
                // Components of the item's SKU in this order; the SKU is parsed as a long here.
                new BrasaTec.AcessoADados.ItemPedido().VTEX_RetornarComponentesDeProdutosPorSku_e_Pedido(pCodigo, long.Parse(itemDr["ite_VTEX_SKU_IN"].ToString()), ref DT_PRODUTOS_FILHOS);

                foreach (DataRow DRPFilho in DT_PRODUTOS_FILHOS.Rows)
                {
                    DR2 = Dt2.NewRow();

                    DR2["ite_quantidade_DB"] = "";
                    DR2["Referencia"] = "";

                    // Each component is shown in the description column as "Qtd.:quantity -
                    // reference - SKU name", with its own price but no quantity or reference in
                    // the main columns.
                    DR2["DescricaoProduto"] = "Qtd.:" + DRPFilho["ico_quantidade_DB"].ToString() + " - " + 
                                              DRPFilho["ReferenciaFilho"] + " - " + 
                                              DRPFilho["ico_namesku_VC"].ToString();

                    DR2["ite_preco_DB"] = string.Format("{0:C}", double.Parse(DRPFilho["preco_DB"].ToString()));
                    DR2["separadopor"] = "";
                    DR2["conferidopor"] = "";
                    DR2["Codigo_VTEX"] = itemDr["Codigo_VTEX"].ToString();

                    Dt2.Rows.Add(DR2);

                    // Marks that the order has components, which switches the description column
                    // from width 60 to 75.
                    TamMaxColuna = 8;
                }

                DataTable DT_SERVICOS_PRODUTOS = null;
                // Services for the same SKU; here the SKU is parsed as an int, so a value beyond
                // the int range throws OverflowException.
                new BrasaTec.AcessoADados.ItemPedido().VTEX_RetornarSercicosDeProdutosPorPedidoESKU(pCodigo, int.Parse(itemDr["ite_VTEX_SKU_IN"].ToString()), ref DT_SERVICOS_PRODUTOS);

                foreach (DataRow DRPFilho in DT_SERVICOS_PRODUTOS.Rows)
                {
                    // The service name and its text are joined into one description, split at 60
                    // characters in the same way as product descriptions.
                    string ServicoSKU = DRPFilho["spi_serviconome_VC"].ToString() + " - " + DRPFilho["spi_servicotexto_VC"].ToString();

                    DR2 = Dt2.NewRow();

                    DR2["ite_quantidade_DB"] = "";
                    DR2["Referencia"] = "";

                    DR2["DescricaoProduto"] = ServicoSKU.Substring(0, ServicoSKU.Length > 60 ? 60 : ServicoSKU.Length);

                    DR2["ite_preco_DB"] = "";
                    DR2["separadopor"] = "";
                    DR2["conferidopor"] = "";
                    DR2["Codigo_VTEX"] = itemDr["Codigo_VTEX"].ToString();

                    Dt2.Rows.Add(DR2);

                    if (ServicoSKU.Length > 60)
                    {
                        DR2 = Dt2.NewRow();

                        DR2["ite_quantidade_DB"] = "";
                        DR2["Referencia"] = "";

                        DR2["DescricaoProduto"] = ServicoSKU.Substring(60, ServicoSKU.Length - 60);
                        
                        DR2["ite_preco_DB"] = "";
                        DR2["separadopor"] = "";
                        DR2["conferidopor"] = "";
                        DR2["Codigo_VTEX"] = itemDr["Codigo_VTEX"].ToString();

                        Dt2.Rows.Add(DR2);
                    }
                }
            }

            // Six columns are printed; Codigo_VTEX is not among them because it is used as the
            // grouping key.
            List<PDF.ColunaGridRelatorio> ColunasEndereco = new List<PDF.ColunaGridRelatorio>();
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("ite_quantidade_DB", "Qtd.", 4, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("Referencia", "Ref.", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            // Width 75 when any item had components (TamMaxColuna set to 8), otherwise 60.
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("DescricaoProduto", "Nome do Produto",
                                                            TamMaxColuna == 8 ? 75 : 60, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("ite_preco_DB", "Preço Und.", 10, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("separadopor", "Sep.", 5, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("conferidopor", "Conf.", 5, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));

            // A4 portrait grouped by Codigo_VTEX; the second and third subtitle lines, the report
            // directory and the order code are passed to the constructor.
            BrasaTec.PDF.RelatorioGridGrupoUmNivel RelatorioEndereco = new BrasaTec.PDF.RelatorioGridGrupoUmNivel(
                                                                            titulo,
                                                                            subtitulo,
                                                                            PDF.Relatorio_Pagina.Rel_Pagina_A4_Retrato,
                                                                            ColunasEndereco,
                                                                            "Codigo_VTEX",
                                                                            "Nº Sequencia",
                                                                            "Codigo_VTEX",
                                                                            ref Dt2,
                                                                            "",
                                                                            false,
                                                                            "ite_quantidade_DB",
                                                                            TamMaxColuna,
                                                                            subtitulo_Linha2,
                                                                            subtitulo_Linha3,
                                                                            false,
                                                                            null,
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            _strDiretorioRelatorio,
                                                                            pCodigo,
                                                                            37
                                                                            );

            // Any value other than the empty string, null included, only generates the file; the
            // empty string opens the preview window.
            if (_strDiretorioRelatorio != "")
            {
                RelatorioEndereco.Gerar();
            }
            else
                new VisualizaRelatorio(RelatorioEndereco).Show();


        }

        /// <summary>
        /// Builds a separation sheet for several orders from rows the caller already loaded,
        /// grouped by Pedido_Cliente and showing only quantity, reference and description. Each row
        /// of DT needs the columns read below, including ped_codigo_IN and ite_VTEX_SKU_IN for the
        /// service lookup.
        /// </summary>
        public void VTEX_RelatorioDePedido_Simplificado_VTEX(string pFiltro, DataTable DT, bool pEnviarImpressora)
        {
            // Dt is the table printed; espaco and ped_VTEX_NumeroPedido_VC are copied into it
            // although only the first three columns are listed for display.
            DataTable Dt = new DataTable();

            Dt.Columns.Add("ite_quantidade_DB", System.Type.GetType("System.String"));
            Dt.Columns.Add("Referencia", System.Type.GetType("System.String"));
            Dt.Columns.Add("DescricaoProduto", System.Type.GetType("System.String"));
            Dt.Columns.Add("ite_preco_DB", System.Type.GetType("System.String"));
            Dt.Columns.Add("Pedido_Cliente", System.Type.GetType("System.String"));
            Dt.Columns.Add("espaco", System.Type.GetType("System.String"));
            Dt.Columns.Add("ped_VTEX_NumeroPedido_VC", System.Type.GetType("System.String"));

            Dt.Rows.Clear();

            foreach (DataRow itemDr in DT.Rows)
            {
                DataRow DR2 = Dt.NewRow();

                DR2["ite_quantidade_DB"] = itemDr["ite_quantidade_DB"].ToString();
                DR2["Referencia"] = itemDr["pro_referencia_CH"].ToString();
                DR2["Pedido_Cliente"] = itemDr["Pedido_Cliente"].ToString();
                DR2["espaco"] = itemDr["espaco"].ToString();
                DR2["ped_VTEX_NumeroPedido_VC"] = itemDr["ped_VTEX_NumeroPedido_VC"].ToString();
                // Descriptions are cut at 85 characters, matching the width of the description
                // column.
                DR2["DescricaoProduto"] = itemDr["DescricaoProduto"].ToString().Substring(0, itemDr["DescricaoProduto"].ToString().Length > 85
                                                    ? 85 : itemDr["DescricaoProduto"].ToString().Length);
                
                DR2["ite_preco_DB"] = string.Format("{0:C}", double.Parse(itemDr["ite_preco_DB"].ToString()));

                Dt.Rows.Add(DR2);

                // The remainder past 85 characters goes to one extra row; that row repeats
                // Pedido_Cliente so it stays under the same order group.
                if (itemDr["DescricaoProduto"].ToString().Length > 85)
                {
                    DR2 = Dt.NewRow();

                    DR2["Pedido_Cliente"] = itemDr["Pedido_Cliente"].ToString();
                    DR2["ite_quantidade_DB"] = "";
                    DR2["Referencia"] = "";
                    DR2["DescricaoProduto"] = itemDr["DescricaoProduto"].ToString().Substring(85, itemDr["DescricaoProduto"].ToString().Length - 85);
                    DR2["ite_preco_DB"] = "";
                    DR2["espaco"] = "";
                    DR2["ped_VTEX_NumeroPedido_VC"] = "";

                    Dt.Rows.Add(DR2);
                }

                DataTable DT_SERVICOS_PRODUTOS = null;
                // Services are looked up per order and SKU; the order code is parsed as a long and
                // the SKU as an int, so non-numeric or out-of-range values throw.
                new BrasaTec.AcessoADados.ItemPedido().VTEX_RetornarSercicosDeProdutosPorPedidoESKU(long.Parse(itemDr["ped_codigo_IN"].ToString()), int.Parse(itemDr["ite_VTEX_SKU_IN"].ToString()), ref DT_SERVICOS_PRODUTOS);

                foreach (DataRow DRPFilho in DT_SERVICOS_PRODUTOS.Rows)
                {
                    string ServicoSKU = DRPFilho["spi_serviconome_VC"].ToString() + " - " + DRPFilho["spi_servicotexto_VC"].ToString();

                    DR2 = Dt.NewRow();

                    // Service rows carry the item's Pedido_Cliente but empty quantity, reference
                    // and price, so they read as notes under the item.
                    DR2["Pedido_Cliente"] = itemDr["Pedido_Cliente"].ToString();
                    DR2["ite_quantidade_DB"] = "";
                    DR2["Referencia"] = "";

                    DR2["DescricaoProduto"] = ServicoSKU.Substring(0, ServicoSKU.Length > 85 ? 85 : ServicoSKU.Length);

                    DR2["ite_preco_DB"] = "";
                    DR2["espaco"] = "";
                    DR2["ped_VTEX_NumeroPedido_VC"] = "";

                    Dt.Rows.Add(DR2);

                    if (ServicoSKU.Length > 85)
                    {
                        DR2 = Dt.NewRow();
                        DR2["Pedido_Cliente"] = itemDr["Pedido_Cliente"].ToString();
                        DR2["ite_quantidade_DB"] = "";
                        DR2["Referencia"] = "";
                        DR2["DescricaoProduto"] = ServicoSKU.Substring(85, ServicoSKU.Length - 85);
                        DR2["ite_preco_DB"] = "";
                        DR2["espaco"] = "";
                        DR2["ped_VTEX_NumeroPedido_VC"] = "";

                        Dt.Rows.Add(DR2);
                    }

                }


            }
            string titulo = "Relatório de Separação de Pedidos";

            // Three visible columns with widths 4, 14 and 85.
            List<PDF.ColunaGridRelatorio> ColunasEndereco = new List<PDF.ColunaGridRelatorio>();
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("ite_quantidade_DB", "Qtd.", 4, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("Referencia", "Ref.", 14, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));
            ColunasEndereco.Add(new PDF.ColunaGridRelatorio("DescricaoProduto", "Nome do Produto", 85, PDF.Relatorio_Tipo_Coluna.TipoColuna_Texto));

            // Grouped by Pedido_Cliente with the heading "Nº Pedido"; pFiltro is passed in the
            // subtitle position.
            BrasaTec.PDF.RelatorioGridGrupoUmNivel RelatorioEndereco = new BrasaTec.PDF.RelatorioGridGrupoUmNivel(
                                                                            titulo,
                                                                            pFiltro,
                                                                            PDF.Relatorio_Pagina.Rel_Pagina_A4_Retrato,
                                                                            ColunasEndereco,
                                                                            "Pedido_Cliente",
                                                                            "Nº Pedido",
                                                                            "Pedido_Cliente",
                                                                            ref Dt,
                                                                            "",
                                                                            false,
                                                                            "ite_quantidade_DB",
                                                                            9,
                                                                            "",
                                                                            "",
                                                                            false,
                                                                            null,
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            "",
                                                                            0,
                                                                            0);

            // Direct printing uses an empty printer name in ImprimirPDF.
            if (pEnviarImpressora)
            {
                RelatorioEndereco.Gerar();
                UtilGeral.ImprimirPDF(RelatorioEndereco.Arquivo, "", "");
            }
            else
            {
                // Unlike the other methods, the preview path also calls Gerar before the window
                // opens.
                RelatorioEndereco.Gerar();
                new VisualizaRelatorio(RelatorioEndereco).Show();
            }
        }
    }
}

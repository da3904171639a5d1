using BrasaTec.Util;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BrasaTec.AcessoADados;
using System.Data;
namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    // The order data class, not the namespace BrasaTec.Forms.Pedido.
    using Pedido = BrasaTec.AcessoADados.Pedido;

    public partial class GerarArquivoNFe : Form
    {
        #region Montar Registro

        /// <summary>
        /// Builds the C05 record from the company row for company code 1; intPedido is not read, so
        /// every order gets the same issuer address. The city name goes through
        /// UtilGeral.RetirarCaracteresEspeciais and the CEP through RECE. The record ends with a
        /// separator, so the line has a trailing pipe.
        /// </summary>
        private string MontaRegistro_C_Cinco(int intPedido)
        {
            try
            {
                string strRetorno = "";

                DataRow Row = null;

                Empresa objEmpresa = new Empresa();
                // The row is filled by reference. If no row is filled, Row stays null, the first
                // indexer below throws NullReferenceException, and the catch returns the error
                // text.
                objEmpresa.RetornaDadosEmpresaPorEmpresa(ref Row, 1);

                // The phone is written whole after cleanup. A phone of 7 characters or fewer is
                // left empty.
                strRetorno = ("C05"
                                            + Separador()
                                            + Row["emp_logradouro_VC"]
                                            + Separador()
                                            + Row["emp_numero_VC"]
                                            + Separador()
                                            + Row["emp_complemento_VC"]
                                            + Separador()
                                            + Row["emp_Bairro_VC"]
                                            + Separador()
                                            + Row["cid_codigoIBGE_CH"]
                                            + Separador()
                                            + UtilGeral.RetirarCaracteresEspeciais(Row["cid_nome_VC"].ToString())
                                            + Separador()
                                            + Row["uf_abreviatura_CH"]
                                            + Separador()
                                            + RECE(Row["emp_cep_VC"].ToString())
                                            + Separador()
                                            + Row["pai_codigoIBGE_CH"].ToString()
                                            + Separador()
                                            + Row["pai_nome_VC"]
                                            + Separador()
                                            + (Row["emp_telefone_VC"].ToString().Length > 7 ? RECE(Row["emp_telefone_VC"].ToString()) : "")
                                            + Separador());

                return strRetorno;
            }
            catch (Exception ex)
            {
                // Generation does not stop here. The text "Erro Registro C05" is returned and
                // written into the file as if it were the record, so generated files can be
                // searched for these markers. All the other builders follow the same pattern.
                MessageBox.Show(ex.Message, "Erro Registro C05 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro C05";
            }
        }


        /// <summary>
        /// Builds the E record for the recipient from the order row: the name, a fixed "9", the
        /// state registration, the SUFRAMA and municipal registrations and the e-mail. Unlike C05,
        /// this line has no trailing separator.
        /// </summary>
        private string MontaRegistro_E(int intPedido)
        {
            try
            {
                string strRetorno = "";

                DataRow Row = null;

                new Pedido().RetornarPedidoPorCodigo(intPedido, ref Row);

                // When the lookup fills no row, the record is an empty string. The caller still
                // adds a newline, so the file gets a blank line at this point.
                if (Row != null)
                {
                    // ToString on a DBNull gives an empty string, so both a missing and an empty
                    // state registration become the literal ISENTO.
                    strRetorno =
                     ("E"
                     + Separador()
                     + Row["cli_razao_VC"]
                     + Separador()
                     + "9"
                     + Separador()
                     + (Row["cli_IE_VC"].ToString() == "" ? "ISENTO" : Row["cli_IE_VC"].ToString())
                     + Separador()
                     + Row["cli_suframa_VC"]
                     + Separador()
                     + Row["cli_inscricaomunicipal_VC"]
                     + Separador()
                     + Row["cli_email_VC"]);
                }

                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro E ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro E";
            }
        }




        /// <summary>
        /// Builds E02 and/or E03 only from the _CNPJCliente and _CPFCliente fields; intPedido is
        /// not read. The outcome depends on which of the two fields are non-empty.
        /// </summary>
        private string MontaRegistro_E_Dois_Tres(int intPedido)
        {
            try
            {

                string strRetorno = "";

                if (_CNPJCliente != "")
                {
                    strRetorno = strRetorno +
                       ("E02"
                        + Separador()
                        + _CNPJCliente
                        + Separador());
                }


                // E03 is appended right after E02 with no line break. When both fields are set,
                // the result is one line such as "E02|a|E03|b|".
                if (_CPFCliente != "")
                {
                    strRetorno = strRetorno +
                       (
                        "E03"
                        + Separador()
                        + _CPFCliente
                        + Separador());
                }

                // When both fields are empty, this warning sentence replaces the record and ends
                // up as a line in the generated file.
                if (_CNPJCliente == "" && _CPFCliente == "")
                {
                    strRetorno = strRetorno = "CLIENTE SEM CPF E SEM CNPJ";
                }

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro E023 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro E023";
            }
        }


        /// <summary>
        /// Builds the E05 delivery address from the order's end_ columns. The city is cleaned by
        /// UtilGeral, and the CEP and phone go through RECE. Row is not checked for null, so a
        /// missing order throws into the catch.
        /// </summary>
        private string MontaRegistro_E_Cinco(int intPedido)
        {
            try
            {

                string strRetorno = "";

                DataRow Row = null;

                new Pedido().RetornarPedidoPorCodigo(intPedido, ref Row);

                string strLogradouro = Row["end_logradouro_VC"].ToString();
                string strNumero = Row["end_numero_VC"].ToString();
                string strBairro = Row["end_bairro_VC"].ToString();

                // RECE strips punctuation, so "12345-678" becomes "12345678".
                string strCEP = RECE(Row["end_cep_VC"].ToString());

                string strComplemento = Row["end_complemento_VC"].ToString();
                string strCodigoIBGE = Row["cid_codigoIBGE_CH"].ToString();
                string strNomeCidade = UtilGeral.RetirarCaracteresEspeciais(Row["cid_nome_VC"].ToString());
                string strNomeEstado = Row["uf_abreviatura_CH"].ToString();

                // Only the first four characters of this code are written. A five-character code
                // keeps its first four. A shorter code makes Substring throw
                // ArgumentOutOfRangeException, and the method returns "Erro Registro E05".
                string strCodigoPais = Row["pai_codigoIBGE_CH"].ToString();
                string strNomePais = Row["pai_nome_VC"].ToString();

                // The country code must have at least 4 characters. The phone follows the same
                // rule as C05.
                strRetorno = "E05" + Separador() + strLogradouro + Separador() + strNumero + Separador()
                      + strComplemento + Separador() + strBairro + Separador() + strCodigoIBGE + Separador()
                      + strNomeCidade + Separador() + strNomeEstado + Separador() + strCEP + Separador()
                      + strCodigoPais.ToString().Substring(0, 4) + Separador() + strNomePais + Separador() + (Row["cli_telefone_VC"].ToString().Length > 7 ? RECE(Row["cli_telefone_VC"].ToString()) : "") + Separador();

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro E05", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro E05";
            }
        }


        /// <summary>
        /// Builds a G record from _CNPJEmitente and the client's cli_end columns of the order row.
        /// It returns an empty string when no row is filled.
        /// </summary>
        private string MontaRegistro_G(int intPedido)
        {
            try
            {
                string strRetorno = "";

                DataRow Row = null;

                new Pedido().RetornarPedidoPorCodigo(intPedido, ref Row);

                if (Row != null)
                {
                    strRetorno =
                     ( "G"
                     + Separador()
                     + _CNPJEmitente
                     + Separador()
                     + Row["cli_endlogradouro_VC"]
                     + Separador()
                     + Row["cli_endnumero__VC"]
                     + Separador()
                     + Row["cli_endcomplemento_VC"]
                     + Separador()
                     + Row["cli_endbairro_VC"]
                     + Separador()
                     + Row["cid_codigoIBGE_CH"]
                     + Separador()
                     + Row["cid_nome_VC"]
                     + Separador()
                     + Row["uf_abreviatura_CH"]
                     + Separador());
                }

                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro G ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro G";
            }
        }




        /// <summary>
        /// Builds the H line that opens one item, carrying the item number passed in by
        /// MontaRegistro_I.
        /// </summary>
        private string MontaRegistro_H(int intContador)
        {
            try
            {
                string strRetorno = "";

                strRetorno = ("H"
                     + Separador()
                     + intContador
                     + Separador());

                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro H ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro H";
            }
        }



        private string MontaRegistro_I(int intPedido)
        {
            try
            {
                string strRetorno = "";

                int ContadorItem = 1;

                DataTable DTItensPedido = null;
                DataRow DRCabecPedido = null;

                double dblDescontoCabec = 0;
                int intQtdItens = 0;
                double dblValorUnitarioItem = 0;
                double dblTotalItem = 0;
                double dblTotalRateio = 0;
                double dblTotalNota = 0;
                double dblTotalRateioCalculo = 0;
                double dblDiferenca = 0;
                double dblFrete = 0;
                double dblTotalDeDescontoDaNota = 0;
                double dblForamDescontadosTodos = 0;
                double dblPercentualDescontoRateio = 0;
                double dblRateioItem = 0;
                double dblVulnerabilidade = 0;

                Pedido oPedido = new Pedido();
                oPedido.RetornarPedidoPorCodigo(intPedido, ref DRCabecPedido);

                dblDescontoCabec = double.Parse(DRCabecPedido["desconto_DB"].ToString());

                intQtdItens = int.Parse(DRCabecPedido["qtdItens"].ToString());

                // _DescontoNFe selects the plain order value or the discounted NF-e price. The
                // per-item prices below and MontaRegistro_W use the same switch, so they stay
                // consistent.
                dblTotalNota = _DescontoNFe == 0 ? double.Parse(DRCabecPedido["ped_valor_DB"].ToString()) : double.Parse(DRCabecPedido["ped_precodescontonfe_DB"].ToString());

                // The freight is rounded to cents here. It is written only on the last item's
                // line.
                dblFrete = Math.Round(double.Parse(DRCabecPedido["ped_valorfrete_DB"].ToString()), 2);

                // This is the percentage used to split the header discount over the items when
                // setting code 9 is "1".
                dblPercentualDescontoRateio = double.Parse(DRCabecPedido["Percentual"].ToString());

                new Pedido().RetornaItensPedidoSiteCodigo(intPedido, ref DTItensPedido);

                if (DTItensPedido != null)
                {
                    // Counts the rows with a positive quantity. The last-item test compares the
                    // running item number with this count, not with the number of rows.
                    int intTotalItens = 0;
                    foreach (DataRow DrConta in DTItensPedido.Rows)
                    {
                        // When setting code 9 returns "0", the ite_conferido_DB quantity is used;
                        // any other value uses ite_quantidade_DB. Both are read with int.Parse, so
                        // a fractional quantity throws.
                        if ((new Global().RetornarValorPorCodigo(9) == "0" ? int.Parse(DrConta["ite_conferido_DB"].ToString()) : int.Parse(DrConta["ite_quantidade_DB"].ToString())) > 0)
                            intTotalItens++;
                    }

                    foreach (DataRow DrItem in DTItensPedido.Rows)
                    {
                        // H is added before the quantity test, so it is written for every row.
                        // ContadorItem only advances inside the positive-quantity branch, so a
                        // zero-quantity row repeats the number that the next written item gets.
                        strRetorno = strRetorno + MontaRegistro_H(ContadorItem) + Environment.NewLine;

                        int intQtdItem = new Global().RetornarValorPorCodigo(9) == "0" ? int.Parse(DrItem["ite_conferido_DB"].ToString()) : int.Parse(DrItem["ite_quantidade_DB"].ToString());

                        // Example: quantities 2, 0, 3 give intTotalItens 2. The first row uses
                        // number 1 and advances it to 2. The zero row stays at 2 without being
                        // last. The third row is at 2, which equals the count, so it is last.
                        bool blnUltimoItem = intQtdItem > 0 && ContadorItem == intTotalItens;


                        // The unit price comes from the plain or the discounted column, following
                        // the same _DescontoNFe switch as the header. The item total is rounded to
                        // cents.
                        if (_DescontoNFe == 0)
                        {
                            dblValorUnitarioItem = double.Parse(DrItem["ite_preco_DB"].ToString());

                            dblTotalItem = Math.Round(dblValorUnitarioItem * intQtdItem, 2);
                        }
                        else
                        {
                            dblValorUnitarioItem = double.Parse(DrItem["ite_precodescontonfe_DB"].ToString());

                            dblTotalItem = Math.Round(dblValorUnitarioItem * intQtdItem, 2);
                        }

                        if (blnUltimoItem)
                        {
                            // Difference = order total − (earlier item totals + this total) +
                            // header discount, rounded to cents. Example: total 100.00, earlier
                            // items 66.67, this item 1 × 33.32, no discount gives 0.01, so the
                            // unit price becomes 33.33 and the total matches.
                            dblDiferenca = Math.Round(dblTotalNota - (Math.Round(dblTotalRateioCalculo + dblTotalItem, 2)) + Math.Round(dblDescontoCabec, 2), 2);

                            if (dblDiferenca > 0)
                            {
                                // The difference is spread per unit and the unit price is rounded,
                                // so with several units the total moves in steps of the quantity.
                                // For example, 3 units and a difference of 0.02 add 0.01 per unit,
                                // which is 0.03 in all.
                                dblValorUnitarioItem = (Math.Round(dblValorUnitarioItem + (dblDiferenca / intQtdItem), 2));

                                dblTotalItem = Math.Round(dblValorUnitarioItem * intQtdItem, 2);
                            }
                            else if (dblDiferenca < 0)
                            {
                                dblValorUnitarioItem = (Math.Round(dblValorUnitarioItem + (dblDiferenca / intQtdItem), 2));

                                dblTotalItem = Math.Round(dblValorUnitarioItem * intQtdItem, 2);
                            }
                        }

                        if (blnUltimoItem)
                        {
                            // Only the last item carries the freight. Every other item keeps 0,
                            // which is written as an empty field.
                            dblForamDescontadosTodos = dblFrete;
                        }

                        // The proportional discount applies only when setting code 9 is "1" and
                        // the header has a discount greater than zero. Otherwise
                        // dblVulnerabilidade stays 0 for every item.
                        if (new Global().RetornarValorPorCodigo(9) == "1")
                        {
                            if (dblDescontoCabec > 0)
                            {
                                // The item's share is Percentual% of its total, rounded. For
                                // example, 10 on an item of 50.00 gives 5.00.
                                dblVulnerabilidade = Math.Round(dblPercentualDescontoRateio / 100 * dblTotalItem, 2);

                                if (blnUltimoItem)
                                {
                                    // On the last item, the net totals so far plus this item's net
                                    // are compared with the order total, and any gap is kept in
                                    // dblTotalDeDescontoDaNota. Example: total 90.01, earlier net
                                    // 45.00, item 50.00 with share 5.00 gives a gap of 0.01, so
                                    // the item total becomes 50.01.
                                    if (!(Math.Round(dblTotalRateio, 2) + (dblTotalItem - dblVulnerabilidade) == Math.Round(dblTotalNota, 2)))
                                    {
                                        dblTotalDeDescontoDaNota = Math.Round(dblTotalNota - ((Math.Round(dblTotalRateio, 2)) + (dblTotalItem - dblVulnerabilidade)), 2);
                                    }

                                    // Both branches come to adding the signed gap. The unit price
                                    // is then the new total divided by the quantity, rounded to
                                    // cents.
                                    if (dblTotalDeDescontoDaNota > 0)
                                    {
                                        dblTotalItem = dblTotalItem + Math.Abs(dblTotalDeDescontoDaNota);
                                        dblValorUnitarioItem = Math.Round(dblTotalItem / intQtdItem, 2);
                                    }
                                    else
                                    {
                                        dblTotalItem = dblTotalItem - Math.Abs(dblTotalDeDescontoDaNota);
                                        dblValorUnitarioItem = Math.Round(dblTotalItem / intQtdItem, 2);
                                    }

                                }
                            }
                        }
                        if (intQtdItem > 0)
                        {
                            // CFOP choice: an industrialized item (industrializado_BT "1") gets
                            // 6101 out of state or 5101 in state, whether or not there is a CNPJ.
                            // A non-industrialized item gets 5102 in state, and out of state 6102
                            // with a CNPJ or 6108 without one.
                            string strCodigoCFOP = "";

                            if (_CNPJCliente != "")
                            {
                                if (_ClienteForaDoEstado)
                                {
                                    if (DrItem["industrializado_BT"].ToString() == "1")
                                        strCodigoCFOP = "6101";
                                    else
                                        strCodigoCFOP = "6102";
                                }
                                else
                                {
                                    if (DrItem["industrializado_BT"].ToString() == "1")
                                        strCodigoCFOP = "5101";
                                    else
                                        strCodigoCFOP = "5102";
                                }
                            }
                            else
                            {
                                if (_ClienteForaDoEstado)
                                {
                                    if (DrItem["industrializado_BT"].ToString() == "1")
                                        strCodigoCFOP = "6101";
                                    else
                                        strCodigoCFOP = "6108";
                                }
                                else
                                {
                                    if (DrItem["industrializado_BT"].ToString() == "1")
                                        strCodigoCFOP = "5101";
                                    else
                                        strCodigoCFOP = "5102";
                                }
                            }

                            // The description is cut at 120 characters, and the color and size
                            // suffix is appended after the cut, so the field can be longer. A
                            // non-empty NCM is cleaned by RECE first and then cut to at most 8
                            // characters.
                            strRetorno = strRetorno + "I" + Separador()
                                      + DrItem["pro_referencia_CH"] // CODIGO DO PRODUTO
                                      + Separador()
                                      + DrItem["pro_codbarras_VC"]
                                      + Separador()
                                      + (DrItem["pro_descricao_VC"].ToString().Length > 120 ? DrItem["pro_descricao_VC"].ToString().Substring(0, 120) : DrItem["pro_descricao_VC"])
                                      + (new Global().RetornarValorPorCodigo(9) == "0" ? " - " + DrItem["cor_abreviatura_VC"].ToString() + " - " + DrItem["tam_abreviatura_VC"].ToString() : "")
                                      + Separador()
                                      + (DrItem["NCM_VC"].ToString() != "" ? (RECE(DrItem["NCM_VC"].ToString()).Length > 8 ? RECE(DrItem["NCM_VC"].ToString()).Substring(0, 8) : RECE(DrItem["NCM_VC"].ToString())) : "")
                                      + Separador()
                                      + Separador()
                                      + strCodigoCFOP
                                      + Separador()
                                      + DrItem["uni_descricao_VC"]
                                      + Separador()
                                      + string.Format("{0:0.0000}", intQtdItem).ToString().Replace(",", ".")
                                      + Separador();

                            // Numbers get fixed decimals, and any comma is turned into a dot, so a
                            // culture with comma decimals still writes dots. For example, 12.5
                            // under a comma culture becomes "12,5000000000" and then
                            // "12.5000000000". The second unit, quantity and unit price group
                            // repeats the first one.
                            strRetorno = strRetorno + string.Format("{0:0.0000000000}", dblValorUnitarioItem).ToString().Replace(",", ".") + Separador()
                                      + string.Format("{0:0.00}", dblTotalItem).ToString().Replace(",", ".")
                                      + Separador()
                                      + Separador()
                                      + DrItem["uni_descricao_VC"]
                                      + Separador()
                                      + string.Format("{0:0.0000}", intQtdItem).ToString().Replace(",", ".")
                                      + Separador()
                                      + string.Format("{0:0.0000000000}", dblValorUnitarioItem).Replace(",", ".")
                                      + Separador();

                            // The freight field is filled only on the last item. The discount
                            // field is filled only when this item's share is greater than zero.
                            // The "1" field is a fixed value.
                            strRetorno = strRetorno + (dblForamDescontadosTodos == 0 ? "" : string.Format("{0:0.00}", dblForamDescontadosTodos).Replace(",", "."))
                                      + Separador() + Separador()
                                      + (dblVulnerabilidade > 0 ? string.Format("{0:0.00}", dblVulnerabilidade).Replace(",", ".") : "")
                                      + Separador() + Separador() + "1" + Separador() + Separador() + Separador()
                                      + Environment.NewLine;

                            // dblTotalRateio sums the net totals only for items that got a
                            // discount share. The last-item check above compares it with the order
                            // total.
                            if (dblVulnerabilidade > 0)
                            {
                                dblTotalRateio += dblTotalItem - dblVulnerabilidade;
                            }

                            // The gross totals of written items feed the difference computed for
                            // the last item.
                            dblTotalRateioCalculo = dblTotalRateioCalculo + dblTotalItem;

                            // The sum of the per-item discount shares is written to the order by
                            // AtualizaTotalDescontoPedido after the loop.
                            dblRateioItem += dblVulnerabilidade;

                            double pTotalTributosItem = 0;
                            double pTaxaTributos = 0;

                            // The rate from setting code 20 has dots turned into commas before
                            // double.Parse, which reads it with the current culture.
                            pTaxaTributos = double.Parse(_global.RetornarValorPorCodigo(20).Replace(".", ","));

                            // Example: a rate of 4.5 on an item total of 200.00 gives 9.00. That
                            // amount goes into the M line and into pTotalTributos, which
                            // MontaRegistro_W writes and then clears.
                            pTotalTributosItem = pTaxaTributos / 100 * dblTotalItem;

                            pTotalTributos += pTotalTributosItem;

                            strRetorno = strRetorno + MontaRegistro_MN(pTotalTributosItem, intPedido, int.Parse(DrItem["pro_codigo_IN"].ToString()), int.Parse(DrItem["ite_cor_IN"].ToString()), int.Parse(DrItem["ite_tamanho_IN"].ToString())) + (blnUltimoItem ? "" : Environment.NewLine);

                            // The counter only advances for items written out. The last-item
                            // steps above compare it with the number of items that have a
                            // positive quantity.
                            ContadorItem = ContadorItem + 1;
                        }
                    }

                // This runs only when the item table was filled, and it stores the summed discount
                // shares even when they are zero.
                new Pedido().AtualizaTotalDescontoPedido(intPedido, dblRateioItem);
                }

                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro I ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro I";
            }
        }



        /// <summary>
        /// Writes M with the item's tax estimate, then N, then either N10c or N10d, then fixed Q
        /// and S lines with zero values. intPedido, intProdto, intCor and intTamanho are used only
        /// to look up the item value for N10c. The last line has no trailing newline; the caller
        /// adds it.
        /// </summary>
        private string MontaRegistro_MN(double dblTotalTributosItem, int intPedido, int intProdto, int intCor, int intTamanho)
        {
            try
            {
                string strRetorno = "";

                strRetorno = "M" + Separador() + string.Format("{0:0.00}", dblTotalTributosItem).Replace(",", ".") + Separador() + Environment.NewLine;

                strRetorno = strRetorno + ("N" + Separador() + Environment.NewLine);



                // Setting code 1004 is parsed on every call. The N10c branch needs a value greater
                // than zero and an empty _CPFCliente; anything else gets N10d with the fixed
                // "102".
                if (double.Parse(new Global().RetornarValorPorCodigo(1004)) > 0 && _CPFCliente == "")
                {
                    // The base is the item value looked up again through ItemPedido, not the
                    // adjusted total from MontaRegistro_I. For example, a rate of 2.5 on 400.00
                    // gives 10.00.
                    double ValorTotalItemPedido = new ItemPedido().RetornaValorTotalItemPedido(intPedido, intProdto, intCor, intTamanho);

                    double dblPercReferente = double.Parse(new Global().RetornarValorPorCodigo(1004));

                    double dblVulneravel = dblPercReferente / 100 * ValorTotalItemPedido;

                    // The rate is written as the raw setting text with commas turned into dots,
                    // not as the parsed number. "0" and "101" are fixed fields.
                    strRetorno = strRetorno + "N10c" + Separador() + "0" + Separador() + "101" + Separador() + new Global().RetornarValorPorCodigo(1004).Replace(",", ".") + Separador()
                      + string.Format("{0:0.00}", dblVulneravel).ToString().Replace(",", ".") + Separador() + Environment.NewLine;
                }
                else
                {
                    strRetorno = strRetorno + "N10d" + Separador() + "0" + Separador() + "102" + Separador() + Environment.NewLine;
                }
                // These lines embed "|" directly instead of calling Separador, so a change to
                // Separador would not reach them.
                strRetorno = strRetorno +
                              "Q" + Separador() + Environment.NewLine
                              + "Q05|99|0.00" + Separador() + Environment.NewLine +
                              "Q07|0.00|0.00" + Separador() + Environment.NewLine +
                              "S" + Separador() + Environment.NewLine +
                              "S05|99|0.00" + Separador() + Environment.NewLine +
                              "S07|0.00|0.00" + Separador();

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro MN ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro MN";
            }
        }


        /// <summary>
        /// Builds W and W02 with the order totals: zero tax fields, the product total, freight,
        /// desconto_DB, more zeros, the note total and the summed tax estimate. It reads
        /// pTotalTributos, so it must run after MontaRegistro_I for the same order.
        /// </summary>
        private string MontaRegistro_W(int intPedido)
        {
            try
            {
                string strRetorno = "W" + Separador() + Environment.NewLine;

                DataRow DRCabec = null;
                new Pedido().RetornarPedidoPorCodigo(intPedido, ref DRCabec);

                strRetorno = strRetorno + "W02" + Separador() + "0.00" + Separador()
              + "0.00" + Separador() + "0.00" + Separador()
              + "0.00" + Separador() + "0.00" + Separador();

                // The "0.00" format only applies when the column holds a number. A string value
                // ignores the format and is written as it is, and a DBNull gives an empty field.
                if (_DescontoNFe == 0)
                    strRetorno = strRetorno + string.Format("{0:0.00}", DRCabec["ped_valor_DB"]).ToString().Replace(",", ".") + Separador();
                else
                    strRetorno = strRetorno + string.Format("{0:0.00}", DRCabec["ped_precodescontonfe_DB"]).ToString().Replace(",", ".") + Separador();

                strRetorno = strRetorno + string.Format("{0:0.00}", DRCabec["ped_valorfrete_DB"]).ToString().Replace(",", ".") + Separador()
              + "0.00" + Separador()
              + string.Format("{0:0.00}", DRCabec["desconto_DB"]).ToString().Replace(",", ".") + Separador() + "0.00" + Separador()
              + "0.00" + Separador() + "0.00" + Separador()
              + "0.00" + Separador() + "0.00" + Separador();

                // With an NF-e discount, both the product total and the note total use
                // ped_precodescontonfe_DB, matching the total that MontaRegistro_I balanced the
                // items against.
                if (_DescontoNFe == 0)
                    strRetorno = strRetorno + string.Format("{0:0.00}", DRCabec["TotalNota"]).ToString().Replace(",", ".") + Separador();
                else
                    strRetorno = strRetorno + string.Format("{0:0.00}", DRCabec["ped_precodescontonfe_DB"]).ToString().Replace(",", ".") + Separador();

                strRetorno = strRetorno + string.Format("{0:0.00}", pTotalTributos).ToString().Replace(",", ".") + Separador();

                // The reset makes the next order start from zero. Running W twice for one order
                // would write 0.00 the second time.
                pTotalTributos = 0;

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro W ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro W";
            }
        }

        /// <summary>
        /// Builds the X line with the freight mode. When the client is its own carrier or a carrier
        /// code greater than zero is set, the mode is "1" if freight is paid by the recipient and
        /// "0" otherwise. With neither, it is the literal "X|9|".
        /// </summary>
        private string MontaRegistro_X(int intPedido)
        {
            try
            {
                string strRetorno = "";

                if (_ClienteTransportadora)
                {
                    strRetorno = "X" + Separador() + (_FretePorContaDoDestinatario ? "1" : "0") + Separador();
                }
                else
                {
                    if (_Transportadora > 0)
                    {
                        strRetorno = "X" + Separador() + (_FretePorContaDoDestinatario ? "1" : "0") + Separador();
                    }
                    else
                    {
                        strRetorno = "X|9|";
                    }
                }

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro X ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro X";
            }
        }

        /// <summary>
        /// Builds X03 with the carrier's name, IE, address, city, state, CNPJ and CPF. The data
        /// comes from the order's client, with IE fixed as ISENTO, when the client is its own
        /// carrier, or from the Transportadora row. With neither, it returns an empty string, and
        /// the caller then adds no newline.
        /// </summary>
        private string MontaRegistro_X_Tres(int intPedido)
        {
            DataRow Row = null;

            try
            {
                string strRetorno = "";

                if (_ClienteTransportadora)
                {
                    new Pedido().RetornarDadosDoClientePorPedido(intPedido, ref Row);

                    // Only the accented letters listed are replaced; others, such as à or ê, pass
                    // through unchanged. The CNPJ and CPF lose backslashes, dots, dashes and
                    // slashes, so "1.234/5-6" becomes "123456".
                    strRetorno = ("X03"
                                + Separador()
                                + Row["cli_nome_VC"]
                                + Separador()
                                + "ISENTO"
                                + Separador()
                                + Row["cli_endlogradouro_VC"]
                                + Separador()
                                + Row["cid_nome_VC"]
                                    .ToString()
                                    .Replace("ç", "c")
                                    .Replace("á", "a")
                                    .Replace("é", "e")
                                    .Replace("í", "i")
                                    .Replace("ó", "o")
                                    .Replace("ú", "u")
                                    .Replace("ã", "a")
                                    .Replace("õ", "o")
                                    .Replace("Á", "A")
                                    .Replace("É", "E")
                                    .Replace("Í", "I")
                                    .Replace("Ó", "O")
                                    .Replace("Ú", "U")
                                    .Replace("Ã", "A")
                                    .Replace("Õ", "O")
                                    .Replace("Â", "A")
                                    .Replace("Ô", "O")
                                    .Replace("â", "a")
                                    .Replace("ô", "o")
                                + Separador()
                                + Row["uf_abreviatura_CH"]
                                + Separador()
                                + Row["cli_cnpj_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "")
                                + Separador()
                                + Row["cli_cpf_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "")
                                + Separador());
                }
                else
                {
                    if (_Transportadora > 0)
                    {
                        new Transportadora().RetornarotransportadoraPorCodigo(_Transportadora, ref Row);

                        strRetorno = ("X03"
                                    + Separador()
                                    + Row["tra_razaosocial_VC"]
                                    + Separador()
                                    + Row["tra_IE_VC"]
                                    + Separador()
                                    + Row["tra_endereco_VC"]
                                    + Separador()
                                    + Row["cid_nome_VC"]
                                        .ToString()
                                        .Replace("ç", "c")
                                        .Replace("á", "a")
                                        .Replace("é", "e")
                                        .Replace("í", "i")
                                        .Replace("ó", "o")
                                        .Replace("ú", "u")
                                        .Replace("ã", "a")
                                        .Replace("õ", "o")
                                        .Replace("Á", "A")
                                        .Replace("É", "E")
                                        .Replace("Í", "I")
                                        .Replace("Ó", "O")
                                        .Replace("Ú", "U")
                                        .Replace("Ã", "A")
                                        .Replace("Õ", "O")
                                        .Replace("Â", "A")
                                        .Replace("Ô", "O")
                                        .Replace("â", "a")
                                        .Replace("ô", "o")
                                    + Separador()
                                    + Row["uf_abreviatura_CH"]
                                    + Separador()
                                    + Row["tra_CNPJ_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "")
                                    + Separador()
                                    + Row["tra_CPF_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "")
                                    + Separador());

                    }
                }


                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro X03 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro X03";
            }
        }


        /// <summary>
        /// Builds the carrier document line. When the client is its own carrier, it returns early
        /// with X05 and the client CPF. Otherwise X04 carries the carrier's CNPJ with a trailing
        /// separator. X05 has no trailing separator.
        /// </summary>
        private string MontaRegistro_X_Quadro(int intPedido)
        {
            try
            {
                string strRetorno = "";

                DataRow Row = null;

                if (_ClienteTransportadora)
                {
                    new Pedido().RetornarDadosDoClientePorPedido(intPedido, ref Row);

                    strRetorno = "X05" + Separador() + Row["cli_cpf_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "");

                    return strRetorno;
                }
                else
                {
                    if (_Transportadora > 0)
                    {
                        new Transportadora().RetornarotransportadoraPorCodigo(_Transportadora, ref Row);

                        // X04 is chosen when the carrier has a non-empty CNPJ; otherwise X05 uses
                        // its CPF.
                        if (Row["tra_CNPJ_VC"].ToString() != "")
                        {
                            strRetorno = "X04" + Separador()
                                        + Row["tra_CNPJ_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "") + Separador();

                        }
                        else
                        {
                            strRetorno = "X05" + Separador() + Row["tra_CPF_VC"].ToString().Replace("\\", "").Replace(".", "").Replace("-", "").Replace("/", "");
                        }
                    }
                }

                return strRetorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro X04 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro X04";
            }
        }

        /// <summary>
        /// Builds X26 only when a carrier code is set, with the volume quantity fixed at 1 and the
        /// other fields empty.
        /// </summary>
        private string MontaRegistro_X_VinteSeis(int intPedido)
        {
            try
            {
                string strRetorno = "";

                if (_Transportadora > 0)
                {
                    // String.Format with "{0:0.000}" on a string argument leaves "|" unchanged, so
                    // these two parts add plain separators.
                    strRetorno = "X26" + Separador() + 1 + Separador() + Separador() + Separador() + Separador() + String.Format("{0:0.000}", (Separador()))
                        + String.Format("{0:0.000}", (Separador()));
                }

                return strRetorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro X26 ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro X26";
            }
        }

        /// <summary>
        /// Returns the Z line, which is always "Z|||" when no exception occurs.
        /// </summary>
        private string MontaRegistro_Z(int intPedido, int intPedidoSite)
        {
            try
            {
                double pporcentagem = 0;

                string Z02 = "";

                // Setting code 1001 is parsed before the line is built. A value that double.Parse
                // rejects sends control to the catch, and "Erro Registro Z" is returned instead of
                // "Z|||".
                pporcentagem = double.Parse(new Global().RetornarValorPorCodigo(1001).Replace(",", ".")) / 100;

                if (pporcentagem > 0)
                {
                    Z02 = " R$ " + Math.Round(new Pedido().RetornaValorPedido(intPedido) * pporcentagem / 100, 2).ToString() + " ( " + pporcentagem.ToString() + " %) Fonte: IBPT";
                }

                string CorpoRegistro = "";

                CorpoRegistro = ("Z"
                            + Separador() + Separador() + Separador());

                return CorpoRegistro;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro Registro Z ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Erro Registro Z";
            }
        }



        /// <summary>
        /// Builds the A line with the fixed "3.10" and "NFe" fields. It has no try/catch, but it
        /// only joins constants.
        /// </summary>
        private string MontaRegistro_A()
        {
            string RegistroA = "";

            RegistroA = ("A"
                        + Separador()
                        + "3.10"
                        + Separador()
                        + "NFe"
                        + Separador());

            return RegistroA;
        }
        #endregion

        #region Gerador de NFe

        /// <summary>
        /// Appends one order's records to _strArquivoNFe. The header from MontaRegistroCabecalho,
        /// built with intQtdPedidos, is written only while the field is still empty, so the field
        /// must be cleared before starting a new file. intVolume is not read here.
        /// </summary>
        private void GerarArquivoNFePorPedidos(int intPedido, int intVolume, int intQtdPedidos, int intPedidoSite)
        {
            try
            {
                #region Registro A protocolo
                if (_strArquivoNFe == "")
                {
                    _strArquivoNFe = MontaRegistroCabecalho(intQtdPedidos) + Environment.NewLine;
                }

                _strArquivoNFe = _strArquivoNFe
                                + MontaRegistro_A() + Environment.NewLine
                                + MontaRegistro_B(intPedido) + Environment.NewLine
                                + MontaRegistro_C(intPedido) + Environment.NewLine
                                + MontaRegistro_C_Dois(intPedido) + Environment.NewLine
                                + MontaRegistro_C_Cinco(intPedido) + Environment.NewLine // ENDEREÇO DA EMPRESA
                                + MontaRegistro_E(intPedido) + Environment.NewLine // DESTINATARIO
                                + MontaRegistro_E_Dois_Tres(intPedido) + Environment.NewLine // CNPJ/CPF DO DESTINATARIO
                                + MontaRegistro_E_Cinco(intPedido) + Environment.NewLine // ENDEREÇO DO DESTINATARIO
                                + MontaRegistro_I(intPedido) + Environment.NewLine
                                + MontaRegistro_W(intPedido) + Environment.NewLine
                                + MontaRegistro_X(intPedido) + Environment.NewLine
                                + MontaRegistro_X_Tres(intPedido) + (_Transportadora <= 0 && !_ClienteTransportadora ? "" : Environment.NewLine)
                                + MontaRegistro_X_Quadro(intPedido) + (_Transportadora <= 0 && !_ClienteTransportadora ? "" : Environment.NewLine)
                                + MontaRegistro_X_VinteSeis(intPedido) + (_Transportadora <= 0 ? "" : Environment.NewLine)
                                + MontaRegistro_Z(intPedido, intPedidoSite) + Environment.NewLine;
                #endregion
            }
            catch (Exception ex)
            {
                // If anything in the expression throws, the assignment above does not happen, so
                // _strArquivoNFe keeps its earlier content and this order's records are left out.
                MessageBox.Show(ex.Message, "Montar Arquivo NFe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The "u" format writes the universal sortable pattern "yyyy-MM-dd HH:mm:ssZ" without
        /// converting the time zone. The first 10 characters are the date part, "yyyy-MM-dd".
        /// </summary>
        public static String FormatarData(DateTime dtdataconverter)
        {
            return String.Format("{0:u}", dtdataconverter).Substring(0, 10);
        }
        #endregion

        #region Informações 
        /// <summary>
        /// Strips slashes, backslashes, dashes, spaces, parentheses and dots. Commas are turned
        /// into dots before the dots are removed, so commas disappear as well. For example, "(12)
        /// 34-5,6" becomes "123456". The argument must not be null.
        /// </summary>
        private string RECE(string pValor)
        {
            pValor = pValor.Replace("/", "").Replace("\\", "").Replace("-", "").Replace("--", "").Replace(",", ".").Replace(" ", "").Replace(".", "").Replace("(", "").Replace(")", "");

            return pValor;
        }

        /// <summary>
        /// The field separator used by most records; some literal strings in other builders already
        /// contain "|".
        /// </summary>
        private string Separador()
        {
            return "|";
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Closes the form without generating anything.
        /// </summary>
        private void btAbandonar_Click_1(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Recreated on each finalize, so earlier selections do not carry over. btFinalizar_Click
        /// fills only Codigo; the other three columns stay empty here.
        /// </summary>
        private void CriarDataTableNotasSelecionadas()
        {
            _DTNotasSelecionadas = new DataTable();
            _DTNotasSelecionadas.Columns.Add("Codigo", Type.GetType("System.Int32"));
            _DTNotasSelecionadas.Columns.Add("chaveeletronica_VC", Type.GetType("System.String"));
            _DTNotasSelecionadas.Columns.Add("NotaFiscal", Type.GetType("System.String"));
            _DTNotasSelecionadas.Columns.Add("Situacao", Type.GetType("System.String"));
        }

        public bool IsConnected()
        {
            // Reachability is tested with a request to the address of the setting UrlTesteConexao. Any exception counts as
            // offline, including HTTP error statuses, which GetResponse raises. The call runs on
            // the UI thread and waits up to the request's timeout.
            Uri url = new Uri(UtilGeral.Configuracao("UrlTesteConexao"));
            // The Uri and WebRequest.Create run before the try. A malformed setting therefore
            // throws to the caller instead of returning false; in btFinalizar_Click it lands in
            // that method's catch.
            WebRequest requestPing = WebRequest.Create(url);
            try
            {
                WebResponse reponse = requestPing.GetResponse();
                reponse.Close();
                requestPing = null;
                return true;
            }
            catch
            {
                MessageBox.Show("Não existe nenhuma conexão com a internet.", "Erro ao conectar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                requestPing = null;
                return false;
            }
        }


        /// <summary>
        /// Checks that something is selected, that a CNPJ is chosen and that the connection works.
        /// It then rejects the batch if any ticked order has status "2" or "4", collects the ticked
        /// orders, links the carrier and opens EnviarNFe as a modal dialog. Afterwards it resets
        /// _DescontoNFe, refreshes the grid and offers to print when the send succeeded.
        /// </summary>
        private void btFinalizar_Click(object sender, EventArgs e)
        {
            try
            {
                bool blnAutorizada = false;

                // This only checks that cells are selected. The loops below decide from the tick
                // in cell 1 of each row, so a selection alone sends nothing.
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (cmbCNPJEmpresa.Text == "")
                {
                    MessageBox.Show("Selecione o CNPJ para emissão da NFe.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The connection is checked before any order is changed. IsConnected already shows
                // its own message on failure.
                if (!IsConnected()) return;

                int i = 0;
                // The first pass stops at the first ticked row whose status cell is "2" or "4",
                // and that one row blocks the whole batch. i counts ticked rows only up to that
                // point.
                foreach (DataGridViewRow item in GridPedido.Rows)
                {
                    // bool.Parse accepts only "True" or "False" text, ignoring case. A null cell
                    // value or any other text throws into the catch at the end.
                    if (bool.Parse(item.Cells[1].Value.ToString()))
                    {
                        if (item.Cells[0].Value.ToString() == "2" || item.Cells[0].Value.ToString() == "4")
                        {
                            blnAutorizada = true;
                            break;
                        }

                        i++;
                    }
                }

                if (blnAutorizada)
                {
                    MessageBox.Show("Não é possível autorinzar a NFe com os registros selecionados.", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Reached when no row is ticked.
                if (i == 0)
                {
                    MessageBox.Show("Informe qual NFe deseja autorizar.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                CriarDataTableNotasSelecionadas();

                foreach (DataGridViewRow item in GridPedido.Rows)
                {
                    if (bool.Parse(item.Cells[1].Value.ToString()))
                    {
                        DataRow NewRow = _DTNotasSelecionadas.NewRow();

                        // The "Cod." column fills Codigo, while the "Pedido" column is the value
                        // passed when linking the carrier.
                        NewRow["Codigo"] = int.Parse(item.Cells["Cod."].Value.ToString());

                        // The carrier is linked to each ticked order before EnviarNFe opens, so
                        // the link stays even if the send is then cancelled or fails.
                        if (_Transportadora > 0)
                            new Pedido().VincularATransportadoraAoPedido(int.Parse(item.Cells["Pedido"].Value.ToString()), _Transportadora);

                        _DTNotasSelecionadas.Rows.Add(NewRow);
                    }
                }

                EnviarNFe frmEnviarNFe = new EnviarNFe();

                frmEnviarNFe.DTNotasFiscais = _DTNotasSelecionadas;
                frmEnviarNFe.Codigo = 0;
                // TipoFrete is 9 when the client is its own carrier, otherwise 1 when the
                // recipient pays the freight and 0 when not.
                frmEnviarNFe.TipoFrete = (_ClienteTransportadora) ? 9 : (_FretePorContaDoDestinatario) ? 1 : 0;
                frmEnviarNFe.EnuOperacaoNFe = EnviarNFe.Operacao.NFE_Enviar;
                frmEnviarNFe.HorarioDeVerao = _blnHorarioDeVerao;
                frmEnviarNFe.Saida = true;
                frmEnviarNFe.EstornoApos24H = false;
                frmEnviarNFe.BlnPreVisualizar = false;
                frmEnviarNFe.StrCNPJ = NFe.CNPJ;
                frmEnviarNFe.StrGrupo = NFe.Grupo;
                frmEnviarNFe.StrLogin = NFe.Login;
                frmEnviarNFe.StrSenha = NFe.Senha;
                frmEnviarNFe.StrServidor = NFe.Servidor;
                frmEnviarNFe.StrPorta = NFe.Porta;

                try
                {
                    // A null Value makes ToString throw, and a non-numeric value makes int.Parse
                    // throw. In both cases the company code falls back to 1.
                    frmEnviarNFe.CodigoEmpresa = int.Parse(cmbCNPJEmpresa.Value.ToString());
                }
                catch
                {
                    frmEnviarNFe.CodigoEmpresa = 1;
                }

                // Blocks until the sending form is closed. Its Sucesso property is read
                // afterwards.
                frmEnviarNFe.ShowDialog();


                // The reset happens whether or not the send succeeded.
                _DescontoNFe = 0; //Quando autoriza a NF zera o desconto

                // Refreshes the grid before asking about printing, so the statuses shown are the
                // ones after the send.
                btAtualizar_Click(sender, e);
                if (frmEnviarNFe.Sucesso)
                {
                    DialogResult ret = MessageBox.Show("Deseja imprimir as NFes Geradas?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ret == DialogResult.Yes) btImprimir_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above calls CancelarTransacao on a new Pedido
                // instance before the message is shown.
                new Pedido().CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
    }
}

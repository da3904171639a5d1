/*
 * Prints shipping labels for marketplace orders listed in a form grid, and imports tracking codes
 * from a spreadsheet. In each GridPedidos row, column 0 holds a checkbox value read with
 * bool.Parse, and "Código" holds the order number. The label button checks the focused row's CEP
 * and refuses frozen selections. It then routes by the carrier's integration type to the
 * integrated postal flow, a collection-based flow, or a plain per-order PDF loop. The PDF paths
 * share the form fields _blnImprimirDiretoImpressora, _strNomeImpressora and
 * _strDiretorioRelatorio, which keep their values between clicks.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BrasaTec.PDF;
using BrasaTec.AcessoADados;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using System.Net.Http;
using BrasaTec.Forms.NFe_EmissorGratuito;
using BrasaTec;

namespace BrasaTec.Forms.Principal
{
    public partial class VTex_Browser_Pedido : Form
    {
        /// <summary>
        /// Returns true when a label flow runs to its end, and false when the user cancels, a check
        /// fails or an exception is caught. The setting read with code 2050 chooses between two
        /// paths: the integrated path, which passes _DTPedidos to the SIGEP_WEB form, and the local
        /// path, which builds one PDF per checked grid row.
        /// </summary>
        private bool ImprimirEtiquetaTransporte()
        {
            // strEtapa records how far the local PDF path got. The catch appends it to the error
            // text, so a failure while filling the recipient fields reports stage 3.
            string strEtapa = "";
            try
            {
                Cursor = Cursors.WaitCursor;

                if (new Global().RetornarValorPorCodigo(2050) == "1")
                {
                    // PreencheCORREIOS_DT must succeed before the status checks run; if it returns
                    // false, the whole flow ends with false.
                    if (!PreencheCORREIOS_DT()) { Cursor = Cursors.Default; return false;} 

                    bool blnDivergencia = false;
                    string strPedidos = "";
                    // Asks for the remote status of each order in _DTPedidos, and a null status
                    // counts as no divergence. The loop breaks at the first order whose
                    // lower-cased status is not "preparando entrega", so the warning lists only
                    // that one order.
                    foreach (DataRow row in _DTPedidos.Rows)
                    {
                        BrasaTec.REST.Rest_Pedido objRestPedido = new BrasaTec.REST.Rest_Pedido();
                        string strStatus = objRestPedido.RetornaStatusPedido_Vtex(row["NUMERO_PEDIDO"].ToString());

                        if (strStatus != null)
                        {
                            if (strStatus.ToLower() != "preparando entrega")
                            {
                                strPedidos += "PEDIDO: " + int.Parse(row["Pedido"].ToString()) + " Nº:  " + row["NUMERO_PEDIDO"].ToString() + " Situação: " + strStatus + Environment.NewLine;
                                blnDivergencia = true;
                                break;
                            }
                        }
                        
                    }
                    // The user may go on despite a divergence; answering No cancels the whole
                    // print and returns false.
                    if (blnDivergencia)
                    {
                        Cursor = Cursors.Default;
                        DialogResult resultado = MessageBox.Show(" DIVERGÊNCIA DE STATUS: " + Environment.NewLine + Environment.NewLine + strPedidos + Environment.NewLine + Environment.NewLine + " TEM CERTEZA QUE SEJA IMPRIMIR A ETIQUETA? " + Environment.NewLine + Environment.NewLine + " VERIFIQUE A SITUAÇÃO ANTES DE CONTINUAR ! " + Environment.NewLine, "                     ********* ATENÇÃO *********", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resultado == DialogResult.No) { Cursor = Cursors.Default; return false; }
                    }

                    bool blnJaImpresso = false;
                    strPedidos = "";
                    // Unlike the status loop, this loop does not break, so every order already
                    // marked as printed goes into a single warning, one line per order.
                    foreach (DataRow row in _DTPedidos.Rows)
                    {
                        if (new AcessoADados.Pedido().VerificaSeImprimiuEtiqueta(int.Parse(row["Pedido"].ToString())))
                        {
                            blnJaImpresso = true;
                            strPedidos += "PEDIDO: " + int.Parse(row["Pedido"].ToString()) + Environment.NewLine;
                        }
                    }
                    if (blnJaImpresso)
                    {
                        Cursor = Cursors.Default;
                        DialogResult resultado = MessageBox.Show(" A ETIQUETA PARA TRANSPORTE JÁ FOI IMPRESSA: " + Environment.NewLine + Environment.NewLine + strPedidos + Environment.NewLine + Environment.NewLine + " TEM CERTEZA QUE SEJA IMPRIMIR A(S) MESMA(S) ETIQUETA(S)? " + Environment.NewLine + Environment.NewLine + " VERIFIQUE SE A(S) CAIXA(S) NA EXPEDIÇÃO ! " + Environment.NewLine, "                     ********* ATENÇÃO *********", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resultado == DialogResult.No)
                            return false;
                    }

                    bool blnSelecionou = false;
                    // Selection is read from the grid's checkbox column, not from _DTPedidos.
                    // bool.Parse throws if a cell is not "True" or "False", and that lands in the
                    // catch below.
                    foreach (DataGridViewRow item in GridPedidos.Rows)
                    {
                        if (bool.Parse(item.Cells[0].Value.ToString()))
                        {
                            blnSelecionou = true;
                        }
                    }

                    if (!blnSelecionou)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show("É necessário marcar o(s) pedido(s) que deseja gerar a etiqueta.", "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // A checked row whose Transportadora cell is "0" has no carrier yet. The first
                    // such row is enough to require a carrier choice.
                    bool boolSelecionadoDefinir = false;
                    foreach (DataGridViewRow item in GridPedidos.Rows)
                    {
                        if (bool.Parse(item.Cells[0].Value.ToString()))
                        {
                            if (item.Cells["Transportadora"].Value.ToString() == "0")
                            {
                                boolSelecionadoDefinir = true;
                                break;
                            }
                        }
                    }

                    int intTransportadora = 0;

                    if (boolSelecionadoDefinir)
                    {
                        DataTable DT = null;

                        new AcessoADados.Transportadora().RetornarTodastransportadorasAtivas(ref DT);

                        // With more than one active carrier, the user picks one in
                        // TransportadoraNFe, and closing without confirming cancels. With exactly
                        // one, its tra_codigo_IN is taken directly. With none, the loop does not
                        // run and the code stays 0.
                        if (DT.Rows.Count > 1)
                        {
                            BrasaTec.Forms.NFe_EmissorGratuito.TransportadoraNFe frmtransp = new TransportadoraNFe();
                            frmtransp.ShowDialog();

                            if (frmtransp.Confirmou1)
                                intTransportadora = frmtransp.CodigoTransportadora;
                            else
                            {
                                Cursor = Cursors.Default;
                                return false;
                            }
                        }
                        else
                            foreach (DataRow item in DT.Rows)
                            {
                                intTransportadora = int.Parse(item["tra_codigo_IN"].ToString());
                                break;
                            }
                    }

                    // Packaging is refreshed for every checked order, keyed by its Código parsed
                    // as a long, before the label form opens.
                    foreach (DataGridViewRow item in GridPedidos.Rows)
                    {
                        if (bool.Parse(item.Cells[0].Value.ToString()))
                        {
                            AcessoADados.sigep x = new AcessoADados.sigep();

                            x.AtualizaEmbalagemPorPedido(long.Parse(item.Cells["Código"].Value.ToString()));
                        }
                    }

                    // SIGEP_WEB gets the whole _DTPedidos table with ImpressaoExterna set.
                    // ShowDialog blocks until the form closes, and the method then returns true
                    // whatever happened inside it.
                    BrasaTec.Forms.SIGEP.SIGEP_WEB frm = new BrasaTec.Forms.SIGEP.SIGEP_WEB();
                    frm.DTPedidoExterno = _DTPedidos;
                    frm.ImpressaoExterna = true;
                    frm.ShowDialog();

                    Cursor = Cursors.Default;

                    return true;
                }
                else
                {
                    // Local path: one GerarEtiquetaCorreio instance is reused for all checked
                    // rows, and each iteration overwrites its fields before generating a file.
                    BrasaTec.PDF.GerarEtiquetaCorreio obgImprimir = new BrasaTec.PDF.GerarEtiquetaCorreio();
                    DataRow DR = null;
                    string strNumeroNotaFiscal = "";
                    string strVolume = "";
                    int intQuantidadeSelecionada = 0;

                    strEtapa = "1";

                    // SelectedCells counts highlighted cells, which is separate from the checkbox
                    // column counted next. A grid with no highlighted cell stops here even if rows
                    // are checked.
                    if (GridPedidos.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor = Cursors.Default;

                        return false;
                    }

                    foreach (DataGridViewRow item1 in GridPedidos.Rows)
                    {
                        if (bool.Parse(item1.Cells[0].Value.ToString()))
                        {
                            intQuantidadeSelecionada++;
                        }
                    }

                    // More than one checked order forces direct printing and asks for a printer,
                    // and cancelling the dialog aborts. Both values stay on the form, so a later
                    // single-order run still takes the batch-folder branch and the
                    // non-empty-printer branch.
                    if (intQuantidadeSelecionada > 1)
                    {
                        _blnImprimirDiretoImpressora = true;

                        if (pdlImpressoras.ShowDialog() == DialogResult.OK)
                            _strNomeImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                        else
                        {
                            Cursor = Cursors.Default;
                            return false;
                        }
                    }


                    if (_blnImprimirDiretoImpressora)
                    {
                        // Each direct-print batch gets its own folder. If the culture prints dates
                        // as "dd/MM/yyyy 00:00:00", removing "/", then "00:", then " 00" leaves
                        // "ddMMyyyy". Hour, minute and second are appended without padding, so
                        // 14:05:09 adds "_14_5_9".
                        this._strDiretorioRelatorio = "C:\\Torvelia\\Relatorios\\SIGEP" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() + "\\";

                        // Directory.CreateDirectory does nothing when the folder already exists,
                        // so two batches started in the same second share one folder.
                        if (!File.Exists(_strDiretorioRelatorio))
                            Directory.CreateDirectory(_strDiretorioRelatorio);
                    }
                    else
                        this._strDiretorioRelatorio = "C:\\Torvelia\\Relatorios\\";

                    // For each checked row, the recipient data is fetched into DR by Código, which
                    // is passed both as text and as an int.
                    foreach (DataGridViewRow item1 in GridPedidos.Rows)
                    {
                        if (bool.Parse(item1.Cells[0].Value.ToString()))
                        {                    
                            new AcessoADados.Pedido().RetornarDadosDoDestinatarioPorPedidosTres_PorVez(item1.Cells["Código"].Value.ToString(), int.Parse(item1.Cells["Código"].Value.ToString()), ref DR);

                            // If either column is missing, the empty catch keeps the values from
                            // the previous order, because both variables are declared outside the
                            // loop. If only the volume read fails, the invoice number is current
                            // but the volume is not.
                            try { strNumeroNotaFiscal = DR["NumeroNotaFiscal"].ToString(); strVolume = DR["volume"].ToString(); } catch { }

                            strEtapa = "2";
                            obgImprimir._strTipoEnvio = DR["ped_VTEX_tipoenvio_VC"].ToString().ToUpper();
                            obgImprimir._strNumeroNFe = strNumeroNotaFiscal;
                            obgImprimir._strNumeroPedido = DR["ped_VTEX_NumeroPedido_VC"].ToString();
                            // An empty volume is printed as "1".
                            obgImprimir._strVolume = strVolume == "" ? "1" : strVolume;

                            strEtapa = "3";
                            obgImprimir._DestinatarioNome = DR["end_nomerecebedor_VC"].ToString();//--Destinatario
                            obgImprimir._DestinarioLogradouro = DR["end_logradouro_VC"].ToString();
                            obgImprimir._DestinatarioNumero = DR["end_numero_VC"].ToString();
                            obgImprimir._DestinatarioComplemento = DR["end_complemento_VC"].ToString();
                            obgImprimir._DestinatarioBairro = DR["end_bairro_VC"].ToString();
                            // Hyphens are stripped from the postal code, so "12345-678" becomes
                            // "12345678" before it is passed to the generator.
                            obgImprimir._DestinatarioCep = DR["end_cep_VC"].ToString().Replace("-", "");
                            // This field holds the city followed by the state abbreviation,
                            // separated by a space.
                            obgImprimir._DestinatarioEstado = DR["end_cidade_VC"] + " " + DR["uf_abreviatura_CH"];

                            strEtapa = "4";
                            DataRow DREmp = null;
                            // Sender data always comes from company code 1 and is fetched again
                            // for every order.
                            new Empresa().RetornaEmpresaPorCodigo(1, ref DREmp);

                            strEtapa = "5";
                            obgImprimir._RemetenteNome = DREmp["emp_nomefantasia_VC"].ToString();//--Remetente
                            obgImprimir._RemetenteLogradouro = DREmp["emp_logradouro_VC"].ToString();
                            obgImprimir._RemetenteNumero = DREmp["emp_numero_VC"].ToString();
                            obgImprimir._RemetenteComplemento = DREmp["emp_complemento_VC"].ToString();
                            obgImprimir._RemetenteBairro = DREmp["emp_bairro_VC"].ToString();
                            obgImprimir._RemetenteCEP = DREmp["emp_cep_VC"].ToString();
                            obgImprimir._RemetenteEstado = DREmp["emp_nomemunicipio_VC"].ToString() + " " + DREmp["uf_abreviatura_CH"].ToString();
                            obgImprimir._strCodigoTipoEnvio = DR["pes_CODservico_IN"].ToString();
                            obgImprimir._Objeto = DR["ped_codigorastreamento_VC"].ToString().ToUpper();

                            // The order weight is fetched in grams, keyed by the row's Código.
                            obgImprimir._dblPeso = new AcessoADados.Pedido().RetornaPesoPedidoEmGramas(int.Parse(item1.Cells["Código"].Value.ToString()));                    

                            strEtapa = "6";
                            string strCaminhoPDF = "";
                            // With no printer name, the third argument is 0; otherwise it is the
                            // order number. The remaining arguments are the same in both calls.
                            if (_strNomeImpressora == "")
                                obgImprimir.GerarEtiquetaCorreio_NAO_Integrado(obgImprimir._DestinatarioCep, obgImprimir._Objeto, 0, this._strDiretorioRelatorio, ref strCaminhoPDF, true, 14, 10.2);
                            else
                                obgImprimir.GerarEtiquetaCorreio_NAO_Integrado(obgImprimir._DestinatarioCep, obgImprimir._Objeto, int.Parse(item1.Cells["Código"].Value.ToString()), this._strDiretorioRelatorio, ref strCaminhoPDF, true, 14, 10.2);

                            if (_strNomeImpressora == "")
                            {
                                // Only when no printer was chosen is the generated PDF opened with
                                // xdg-open. The path is wrapped in quotes so that spaces in it
                                // survive.
                                System.Diagnostics.Process.Start("xdg-open", "\"" + strCaminhoPDF + "\"");
                                Cursor = Cursors.Default;
                            }
                        }
                    }

                    Cursor = Cursors.Default;
                    return true;
                }              
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                // The message joins the support notice, the stage and the exception text; for
                // example "Suporte.5 - " followed by the error when reading the company fields
                // fails.
                MessageBox.Show("Problemas ao gerar a etiqueta. Informe ao Suporte." + strEtapa + " - " + ex.Message, "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Runs the same per-order PDF loop as the local path of ImprimirEtiquetaTransporte, for
        /// carriers with no integration. It skips the setting check and the status, reprint and
        /// carrier prompts, and never sets the wait cursor itself.
        /// </summary>
        private bool ImprimirEtiquetaRomaneioSimples_SEMINTEGRACAO()
        {
            string strEtapa = "";
            try
            {                
                BrasaTec.PDF.GerarEtiquetaCorreio obgImprimir = new BrasaTec.PDF.GerarEtiquetaCorreio();
                DataRow DR = null;
                string strNumeroNotaFiscal = "";
                string strVolume = "";
                int intQuantidadeSelecionada = 0;

                strEtapa = "1";

                // Stops when the grid has no highlighted cell, even if checkboxes are ticked.
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor = Cursors.Default;

                    return false;
                }

                foreach (DataGridViewRow item1 in GridPedidos.Rows)
                {
                    if (bool.Parse(item1.Cells[0].Value.ToString()))
                    {
                        intQuantidadeSelecionada++;
                    }
                }

                // A batch of more than one order needs a printer. Cancelling aborts, and the
                // chosen printer and direct flag stay set on the form for later runs.
                if (intQuantidadeSelecionada > 1)
                {
                    _blnImprimirDiretoImpressora = true;

                    if (pdlImpressoras.ShowDialog() == DialogResult.OK)
                        _strNomeImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                    else
                    {
                        Cursor = Cursors.Default;
                        return false;
                    }
                }


                if (_blnImprimirDiretoImpressora)
                {
                    // Builds a per-batch folder from the date with separators removed plus the
                    // unpadded hour, minute and second. For example, 09:03:07 appends "_9_3_7".
                    this._strDiretorioRelatorio = "C:\\Torvelia\\Relatorios\\SIGEP" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() + "\\";

                    if (!File.Exists(_strDiretorioRelatorio))
                        Directory.CreateDirectory(_strDiretorioRelatorio);
                }
                else
                    this._strDiretorioRelatorio = "C:\\Torvelia\\Relatorios\\";

                foreach (DataGridViewRow item1 in GridPedidos.Rows)
                {
                    if (bool.Parse(item1.Cells[0].Value.ToString()))
                    {
                        new AcessoADados.Pedido().RetornarDadosDoDestinatarioPorPedidosTres_PorVez(item1.Cells["Código"].Value.ToString(), int.Parse(item1.Cells["Código"].Value.ToString()), ref DR);

                        // A missing column leaves the previous order's invoice number or volume in
                        // place, because both variables outlive each iteration.
                        try { strNumeroNotaFiscal = DR["NumeroNotaFiscal"].ToString(); strVolume = DR["volume"].ToString(); } catch { }

                        strEtapa = "2";
                        obgImprimir._strTipoEnvio = DR["ped_VTEX_tipoenvio_VC"].ToString().ToUpper();
                        obgImprimir._strNumeroNFe = strNumeroNotaFiscal;
                        obgImprimir._strNumeroPedido = DR["ped_VTEX_NumeroPedido_VC"].ToString();
                        obgImprimir._strVolume = strVolume == "" ? "1" : strVolume;

                        strEtapa = "3";
                        obgImprimir._DestinatarioNome = DR["end_nomerecebedor_VC"].ToString();//--Destinatario
                        obgImprimir._DestinarioLogradouro = DR["end_logradouro_VC"].ToString();
                        obgImprimir._DestinatarioNumero = DR["end_numero_VC"].ToString();
                        obgImprimir._DestinatarioComplemento = DR["end_complemento_VC"].ToString();
                        obgImprimir._DestinatarioBairro = DR["end_bairro_VC"].ToString();
                        // Hyphens are removed from the recipient CEP here too, matching the
                        // integrated routine.
                        obgImprimir._DestinatarioCep = DR["end_cep_VC"].ToString().Replace("-", "");
                        obgImprimir._DestinatarioEstado = DR["end_cidade_VC"] + " " + DR["uf_abreviatura_CH"];

                        strEtapa = "4";
                        DataRow DREmp = null;
                        new Empresa().RetornaEmpresaPorCodigo(1, ref DREmp);

                        strEtapa = "5";
                        obgImprimir._RemetenteNome = DREmp["emp_nomefantasia_VC"].ToString();//--Remetente
                        obgImprimir._RemetenteLogradouro = DREmp["emp_logradouro_VC"].ToString();
                        obgImprimir._RemetenteNumero = DREmp["emp_numero_VC"].ToString();
                        obgImprimir._RemetenteComplemento = DREmp["emp_complemento_VC"].ToString();
                        obgImprimir._RemetenteBairro = DREmp["emp_bairro_VC"].ToString();
                        obgImprimir._RemetenteCEP = DREmp["emp_cep_VC"].ToString();
                        obgImprimir._RemetenteEstado = DREmp["emp_nomemunicipio_VC"].ToString() + " " + DREmp["uf_abreviatura_CH"].ToString();
                        obgImprimir._strCodigoTipoEnvio = DR["pes_CODservico_IN"].ToString();
                        obgImprimir._Objeto = DR["ped_codigorastreamento_VC"].ToString().ToUpper();

                        obgImprimir._dblPeso = new AcessoADados.Pedido().RetornaPesoPedidoEmGramas(int.Parse(item1.Cells["Código"].Value.ToString()));

                        strEtapa = "6";
                        string strCaminhoPDF = "";
                        // With no printer chosen, 0 is passed in place of the order number. Only
                        // then is the PDF opened afterwards with xdg-open.
                        if (_strNomeImpressora == "")
                            obgImprimir.GerarEtiquetaCorreio_NAO_Integrado(obgImprimir._DestinatarioCep, obgImprimir._Objeto, 0, this._strDiretorioRelatorio, ref strCaminhoPDF, true, 14, 10.2);
                        else
                            obgImprimir.GerarEtiquetaCorreio_NAO_Integrado(obgImprimir._DestinatarioCep, obgImprimir._Objeto, int.Parse(item1.Cells["Código"].Value.ToString()), this._strDiretorioRelatorio, ref strCaminhoPDF, true, 14, 10.2);

                        if (_strNomeImpressora == "")
                        {
                            System.Diagnostics.Process.Start("xdg-open", "\"" + strCaminhoPDF + "\"");
                            Cursor = Cursors.Default;
                        }
                    }
                }

                Cursor = Cursors.Default;
                return true;

            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Problemas ao gerar a etiqueta. Informe ao Suporte." + strEtapa + " - " + ex.Message, "Etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        private void chkExibirSomenteImpressos_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the grids whenever the printed-only checkbox changes.
            CarregaGrids();
        }

        private void btImportarPlanilhaRastreamento_Click(object sender, EventArgs e)
        {            
            try
            {
                ofdLocalizarXML.ShowDialog();

                // An empty FileName ends the import without any message.
                if (ofdLocalizarXML.FileName == "") { return; }

                DataSet DT = new DataSet();
                string strcep, strdestinatario, strRegistro, strObs;

                // Reads the workbook (ClosedXML) with the first row as headers; the sheet must be
                // named RASTREAMENTO.
                using (ClosedXML.Excel.XLWorkbook MyWorkbook = new ClosedXML.Excel.XLWorkbook(ofdLocalizarXML.FileName))
                {
                    ClosedXML.Excel.IXLWorksheet MySheet = MyWorkbook.Worksheet("RASTREAMENTO");
                    // Headers come from the first used row, and each header text becomes a column
                    // name. Duplicate header text makes Columns.Add throw, and the outer catch
                    // shows that error.
                    var MyHeaders = MySheet.FirstRowUsed().CellsUsed().ToList();
                    DataTable MyTable = DT.Tables.Add("RASTREAMENTO");
                    foreach (var celula in MyHeaders) MyTable.Columns.Add(celula.GetString());
                    // Data rows start after the header row. Each cell is read at its header's
                    // column number, so cells under columns with no header are dropped and blank
                    // cells become "".
                    foreach (var linha in MySheet.RowsUsed().Skip(1))
                        MyTable.Rows.Add(MyHeaders.Select(c => (object)linha.Cell(c.Address.ColumnNumber).GetString()).ToArray());
                }

                // Rows are handled one at a time. If even the last fallback column is missing, the
                // exception leaves the loop for the outer catch, after earlier rows have already
                // been written.
                foreach (DataRow item in DT.Tables[0].Rows)
                {
                    // CEP is read from "cep", then "CEP/Pais", then "CEP", with hyphens removed.
                    try
                    {
                        strcep = item["cep"].ToString().Replace("-", "");
                    }
                    catch
                    {
                        try
                        {
                            strcep = item["CEP/Pais"].ToString().Replace("-", "");
                        }
                        catch
                        {
                            strcep = item["CEP"].ToString().Replace("-", "");
                        }
                    }

                    try
                    {
                        // The recipient value falls back to the "NF" column when "destinatario" is
                        // absent.
                        strdestinatario = item["destinatario"].ToString();
                    }
                    catch
                    {
                        strdestinatario = item["NF"].ToString();
                    }

                    try
                    {
                        // The registration value falls back to the "Etiqueta" column when
                        // "registro" is absent.
                        strRegistro = item["registro"].ToString();
                    }
                    catch
                    {
                        strRegistro = item["Etiqueta"].ToString();
                    }

                    try
                    {
                        // A missing "obs" column becomes an empty note instead of an error.
                        strObs = item["obs"].ToString();
                    }
                    catch
                    {
                        strObs = "";
                    }


                    // Rows with an empty CEP are skipped without notice; every other row passes
                    // its note, CEP, recipient and registration to the data layer.
                    if (strcep != "")
                    {
                        new AcessoADados.Pedido().AtualizarCodigoRastreamentoVtex(strObs, strcep, strdestinatario, strRegistro);
                    }
                }

                // The success message appears once, after all rows are processed.
                MessageBox.Show("Atualização de Rastreamento, realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true to block printing. That happens when any checked row has 5 in its second
        /// cell, which triggers the frozen-order message, or when any parse throws. Unchecked rows
        /// are ignored, and the collected text is used only to test whether it is empty.
        /// </summary>
        private bool VerificaSeEstaCongelado()
        {
            try
            {
                string strPedidos = "";

                foreach (DataGridViewRow item in GridPedidos.Rows)
                {
                    if (bool.Parse(item.Cells[0].Value.ToString()))
                    {
                        if (int.Parse(item.Cells[1].Value.ToString()) == 5)
                        {
                            strPedidos += "PEDIDO: " + int.Parse(item.Cells["Código"].Value.ToString()) + ",";
                        }
                    }
                }

                if (strPedidos != "")
                {
                    MessageBox.Show("Existe pedido congelado. Descongele o pedido para prosseguir." , this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // Any exception counts as blocked, so an unreadable cell stops the print instead
                // of letting it go ahead.
                return true;
            }
        }

        private void btGerarEtiquetaCorreio_Click(object sender, EventArgs e)
        {
            try
            {

                // The CEP check and the carrier lookup use CurrentRow, the focused row, while the
                // label routines may act on every checked row. A null CurrentRow throws, and the
                // empty catch ends the handler with no message.
                if (!ValidarCEP(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString())))
                {
                    MessageBox.Show("Verifique o Cep do cliente, antes de continuar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The integration type is read once here, but the MANDAE and JADLOG branches read
                // it again from the same cell.
                string stringIntegracao = new Transportadora().RetornaTipoIntegracao(int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString()));

                // Nothing is printed while the frozen check blocks.
                if (!VerificaSeEstaCongelado())
                {
                    if (stringIntegracao == "CORREIOS")
                        this.ImprimirEtiquetaTransporte();
                    else if (stringIntegracao == "TOTALEXPRESS")
                    {
                        // This branch needs a value in the focused row's NFe cell before the
                        // collection routine is called.
                        if (GridPedidos.CurrentRow.Cells["NFe"].Value.ToString() == "")
                        {
                            MessageBox.Show("Pedido sem NFe.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Order, volume, invoice and carrier all come from the focused row, and
                        // each is parsed again from its grid cell.
                        this.ImprimirEtiquetaTotalExpress(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), int.Parse(GridPedidos.CurrentRow.Cells["Volume"].Value.ToString()), GridPedidos.CurrentRow.Cells["NFe"].Value.ToString(), int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString()));
                    }
                    else if (new Transportadora().RetornaTipoIntegracao(int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString())) == "MANDAE")
                        this.ImprimirEtiquetaTransportadora(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), int.Parse(GridPedidos.CurrentRow.Cells["Volume"].Value.ToString()), GridPedidos.CurrentRow.Cells["NFe"].Value.ToString(), int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString()), "MANDAE");
                    else if (new Transportadora().RetornaTipoIntegracao(int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString())) == "JADLOG")
                        this.ImprimirEtiquetaTransportadora(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), int.Parse(GridPedidos.CurrentRow.Cells["Volume"].Value.ToString()), GridPedidos.CurrentRow.Cells["NFe"].Value.ToString(), int.Parse(GridPedidos.CurrentRow.Cells["Transportadora"].Value.ToString()), "JADLOG");
                    else
                        this.ImprimirEtiquetaRomaneioSimples_SEMINTEGRACAO();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registers the order in a carrier collection, or prints its label when the order's
        /// collection already has a label date. Every failure, including an exception, ends
        /// quietly.
        /// </summary>
        private void ImprimirEtiquetaTransportadora(int pPedido, int pVolume, string pNFe, int ptransportadora, string strIntegracao)
        {
            try
            {
                // An empty shipping type ends the routine before any lookup.
                string stringCodigoServico = new AcessoADados.Pedido().RetornaTipoEnvioPedido(pPedido);

                if (stringCodigoServico == "") return;

                int intCodigoServico = 0;
                // Maps the order's shipping type to this carrier's service code. A result of 0
                // aborts, except for JADLOG, which continues with service 0.
                new coleta_totalexpress().RetornaCodigodoServicoPorServicoTransportadora(stringCodigoServico, ptransportadora, ref intCodigoServico);

                if (strIntegracao != "JADLOG")
                    if (intCodigoServico == 0) return;

                int intCodigoColeta = 0;
                // Looks for a collection that already holds this order under this service.
                new coleta_totalexpress().RetornaCodigoColetaPorPedidoEServico(pPedido, intCodigoServico, ref intCodigoColeta);

                // If none exists, a collection awaiting dispatch for the service is picked, and
                // the include steps below run with it.
                if (intCodigoColeta == 0)
                {
                    new coleta_totalexpress().RetornaCodigoColetaAguardandoEnvioPorServico(ref intCodigoColeta, intCodigoServico);
                }
                else
                    if (Convert.ToString(GridPedidos.CurrentRow.Cells["Data Etiqueta"].Value) != "")
                {
                    this.GerarEtiquetaMandae(intCodigoColeta, pPedido);
                    return;
                }

                // Incluir takes the collection code by ref, and the same variable then keys the
                // item insert below.
                new coleta_totalexpress().Incluir(1, ptransportadora, intCodigoServico, strIntegracao, ref intCodigoColeta);
                
                // The success message appears before the item is inserted. If that insert fails,
                // the empty catch hides it.
                MessageBox.Show("Remessa Incluída com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                new itens_coleta_totalexpress().Incluir(intCodigoColeta, pPedido, pVolume, intCodigoServico, pNFe, ptransportadora, strIntegracao);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Handles the buttons and fields of a list of electronic invoices (NF-e): reloading, opening the
 * PDF, e-mailing the XML, sending and printing correction letters (CCe), downloading XMLs,
 * resolving rejected notes, linking XML files to orders, starting a reversal, and printing.
 * Handlers read the grid GridPedido, where column 0 holds the status code, column 1 holds a value
 * parsed as bool to mark a row as checked, and named columns such as "Cod.", "NFe" and "E-mail"
 * hold the note data. Most actions first require a selected cell. Handlers that reach the tax
 * service call IsConnected first and stop when it returns false. Service calls go through the
 * shared NFe object, and database writes go through NotaFiscalSaida, Pedido and carta_correcao;
 * after a change, several handlers call btAtualizar_Click to reload the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;
using ConsultarCNPJ;
using System.Diagnostics;
using BrasaTec.AcessoADados.Relatorios;
using System.Net.Mail;
using spdManagerClientX;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Nota_Fiscal_Eletronica;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    // The order data class, not the namespace BrasaTec.Forms.Pedido.
    using Pedido = BrasaTec.AcessoADados.Pedido;

    public partial class GerarArquivoNFe : Form
    {
        private void txtCodigoDanfe_Validated(object sender, EventArgs e)
        {
            // Both branches call CarregarNotasFiscais, so the list reloads whenever the field is
            // validated, including after it is cleared.
            if (txtCodigoDanfe.Text != "")
            {
                CarregarNotasFiscais();
            }
            else
            {
                CarregarNotasFiscais();
            }
        }

        private void lblStatusImportacao_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // A selected cell is only a gate here; the rows acted on below are the checked
                // ones, not the selected one.
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Deletion only runs when the global setting read with code 1018 equals "2"; for
                // any other value the loop is skipped, but the success message and refresh below
                // still run.
                if(new AcessoADados.Global().RetornarValorPorCodigo(1018) == "2")
                {
                    foreach (DataGridViewRow row in GridPedido.Rows)
                    {
                        // Column 1 is parsed with bool.Parse, so a row whose value is not "True"
                        // or "False" throws and ends the loop in the catch below.
                        if (bool.Parse(row.Cells[1].Value.ToString()))
                        {
                            // Each checked row gets its own begin, delete and confirm sequence.
                            // The order key comes from the "PedidoVtex" column and must parse as
                            // an int.
                            new Pedido().IniciarTransacao();
                            new Pedido().ExcluirDaBasePedidoSite(int.Parse(row.Cells["PedidoVtex"].Value.ToString()));
                            new Pedido().ConfirmarTransacao();
                        }

                    }
                }
                MessageBox.Show("Excluida com sucesso", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reuses the refresh button's handler to reload the grid after the deletions.
                btAtualizar_Click(sender, e);

            }
            catch (Exception ex)
            {
                new Pedido().CancelarTransacao();
                MessageBox.Show(ex.Message, "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btAbrirPDF_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Rows with an empty access key are skipped without a message.
                if (GridPedido.CurrentRow.Cells["Chave Eletrônica"].Value.ToString() != "")
                {
                    // The PDF is expected in the fixed notes folder, named ENVIO_ followed by the
                    // key. The path is quoted so that spaces in it reach the external opener as
                    // one argument.
                    string str = @"C:\Torvelia\Sefaz\Notas\ENVIO_" + GridPedido.CurrentRow.Cells["Chave Eletrônica"].Value.ToString() + ".pdf";
                    Process.Start("xdg-open", "\"" + str + "\"");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btEnviarEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection check runs before the selection check here, so an offline state
                // returns silently even when nothing is selected.
                if (!IsConnected())
                    return;

                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The e-mail form gets its server, port, login and group settings copied from the
                // shared NFe object.
                EmailNFe email = new EmailNFe();
                email.StrCNPJ = NFe.CNPJ;
                email.StrGrupo = NFe.Grupo;
                email.StrLogin = NFe.Login;
                email.StrSenha = NFe.Senha;
                email.StrServidor = NFe.Servidor;
                email.StrPorta = NFe.Porta;
                // The key is read from the database by the row's "Cod." value, not from the grid's
                // key column.
                string strChave = new NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString()));

                // An empty key means the note has no XML yet, so the form is not opened.
                if(strChave == "")
                {
                    MessageBox.Show("Nota fiscal não possui xml. verifique o status da NFe.", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                email.Chave = strChave;
                // The recipient comes from the grid's "E-mail" column. The form is shown
                // non-modally, so this handler returns at once.
                email.Email = GridPedido.CurrentRow.Cells["E-mail"].Value.ToString();
                email.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btCartaDeCorrecao_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!IsConnected())
                    return;

                string strReprovarCompracStr = "", strReprovarCompracProtocolo = "", strReprovar2ChaveCompra = "", strReprovar2ChaveCompraStr = "", strDateTime = "", strReprovarDhEvento = "";

                // Column 0 holds the status code; only "2" (authorized) takes a correction letter.
                if (GridPedido.CurrentRow.Cells[0].Value.ToString() != "2")
                {
                    MessageBox.Show("Só é possível realizar CCe para NFe autorizada.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The length check counts the raw text, spaces included.
                if (txtCorrecao.Text.Length < 15)
                {
                    MessageBox.Show("Informe a correção com no mínimo 15 caracteres.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Builds the event time as yyyy-MM-ddTHH:mm:ss by cutting the date string at fixed
                // positions. This assumes the current culture prints the date as dd/MM/yyyy:
                // characters 6 to 9 give the year, 3 and 4 the month, 0 and 1 the day. The time
                // parts are padded to two digits, so 9 hours becomes "09".
                strDateTime = DateTime.Now.Date.ToString().Substring(6, 4) + "-" + DateTime.Now.Date.ToString().Substring(3, 2) + "-" + DateTime.Now.Date.ToString().Substring(0, 2) + "T" + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00");

                #region Capa Lote
                string strChave = new NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString()));
                // The sequence number for this key is used both as SeqEvento and as Lote in the
                // request text.
                int intSequencia = new carta_correcao().RetornaSequenciaCCePorChave(strChave);
                // The request is a block of name=value lines. Orgao is the first two characters of
                // the access key, and Fuso is -02:00 when _blnHorarioDeVerao is set, otherwise
                // -03:00.
                strReprovarCompracStr = "Documento=CCE " + Environment.NewLine +
                                  "ChaveNota=" + strChave + Environment.NewLine +
                                  "dhEvento=" + strDateTime + Environment.NewLine +
                                  "Orgao=" + strChave.Substring(0, 2) + Environment.NewLine +
                                  "SeqEvento=" + intSequencia + Environment.NewLine +
                                  "Correcao=" + txtCorrecao.Text.TrimStart() + Environment.NewLine +
                                  "Lote=" + intSequencia + Environment.NewLine +
                                  "Fuso=" + ((_blnHorarioDeVerao) ? "-02:00" : "-03:00");
                #endregion

                spdRetEnvioListX strResposta = null;
                // EnviarNFe returns a result list whose Status decides between saving the letter
                // and showing the error below.
                strResposta = NFe.EnviarNFe(strReprovarCompracStr);

                //Mensagem de Retorno esperada = 135 - Evento registrado e vinculado a NF-e;
                if (strResposta.Status == TStatus.Sucesso)
                {
                    MessageBox.Show("Carta de Correção Gerada Com Sucesso.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    for (int i = 0; i < strResposta.Count(); i++)
                    {
                        strReprovar2ChaveCompra = strResposta.Item(i).Chave;
                        strReprovar2ChaveCompraStr = strReprovar2ChaveCompraStr + " Mensagem: " + strResposta.Item(i).Mensagem + " - Chave: " + strResposta.Item(i).Chave;
                    }

                    // The letter is recorded only after a successful send, with the key, the note
                    // code, the event time and the sequence used in the request. On failure
                    // nothing is stored and the correction text stays in the box so it can be sent
                    // again.
                    new carta_correcao().Incluir(strChave, int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString()), strDateTime, 1, intSequencia, strDateTime, 1);
                    txtCorrecao.Text = "";
                }
                else
                {
                    // Shows the exception name and message returned by the service.
                    MessageBox.Show(strResposta.NomeExcecao + ", " + strResposta.Mensagem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Carta de correção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void chkSomenteNFe_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the check box reloads the grid through the refresh handler, so the filter
            // takes effect immediately.
            btAtualizar_Click(sender, e);
        }

        /// <summary>
        /// Asks the component for a download address of the CCe PDF by sending "IMPRIME" with
        /// Url=1. It then downloads the PDF to CORRECAO_&lt;key&gt;.pdf in the notes folder and
        /// opens it. An exception at any step is swallowed by the empty catch, so the user sees
        /// nothing.
        /// </summary>
        private void ImprimirCCe(string strChave, int pEvento)
        {
            try
            {
                string strURL = "";
                strURL = NFe.Executar("IMPRIME", "Documento=CCe" + Environment.NewLine +
                                                "ChaveNota=" + strChave + Environment.NewLine +
                                                "Url=1");
                System.Net.WebClient cWeb = new System.Net.WebClient();
                // An older PDF for the same key is deleted before the new one is downloaded to the
                // same name.
                if (File.Exists(@"C:\Torvelia\Sefaz\Notas\CORRECAO_" + strChave + ".pdf")) File.Delete(@"C:\Torvelia\Sefaz\Notas\CORRECAO_" + strChave + ".pdf");
                using (cWeb)
                    cWeb.DownloadFile(strURL, @"C:\Torvelia\Sefaz\Notas\CORRECAO_" + strChave + ".pdf");

                string str = @"C:\Torvelia\Sefaz\Notas\CORRECAO_" + strChave + ".pdf";
                Process.Start("xdg-open", "\"" + str + "\"");
            }
            catch
            {

            }
        }
        private void btImprimirCCe_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only notes with status "2" are printed; other statuses return with no message.
                if (GridPedido.CurrentRow.Cells[0].Value.ToString() == "2")
                {
                    string strChave = new NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString()));


                    // The key is looked up before the connection check, so an offline state only
                    // skips the printing.
                    if (!IsConnected())
                        return;
                    ImprimirCCe(strChave, 0);
                }

            }
            catch
            {
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void btDownloadNFe_Click(object sender, EventArgs e)
        {
            string SendNFe = "";
            string strIdFinalNFe = "";
            string strIdInicialNFe = "";
            string strIdInicialNFCe = "";
            string strIdFinalNFCe = "";
            string strIdInicialCFe = "";
            string strIdFinalCFe = "";
            int intTotalNotas;
            bool blnSomenteNFe = false;

            try
            {
                if (!IsConnected())
                    return;

                #region Off
                List<string> lstNotas = new List<string>();

                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    // Collects the "NFe" numbers of the checked rows in grid order.
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        lstNotas.Add(dr.Cells["NFe"].Value.ToString());
                    }
                }
                if (lstNotas.Count > 0)
                {
                    intTotalNotas = lstNotas.Count;
                    // The first and last checked numbers become the range bounds. With one checked
                    // row both bounds are the same number.
                    strIdInicialNFe = lstNotas[0].ToString();
                    strIdFinalNFe = lstNotas[(lstNotas.Count - 1)].ToString();
                }

                // With no checked rows, the download can only be limited by the emission-date
                // filter, so that filter must be on.
                if (lstNotas.Count == 0)
                {
                    if (!chkDataEmissao.Checked)
                    {
                        MessageBox.Show("É necessário definir o período para download dos Xmls.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                blnSomenteNFe = false;
                TipoDeDownloadNFe frmTipoDeDownloadNFe = new TipoDeDownloadNFe();
                frmTipoDeDownloadNFe.ShowDialog();
                // A cancelled choice dialog stops here. XML_PDF only sets the flag passed to the
                // download call as blnSomenteNFe.
                if (!frmTipoDeDownloadNFe.Confirmou)
                    return;

                if (frmTipoDeDownloadNFe.XML_PDF)
                    blnSomenteNFe = true;

                fdDialogo.ShowDialog();
                // An empty path, as left by cancelling the folder dialog, stops here before the
                // wait cursor is set.
                if (fdDialogo.SelectedPath == "")
                {
                    return;

                }
                this.Cursor = Cursors.WaitCursor;


                // When the period starts on day 1 and ends on day 28 to 31, the checked-note range
                // is dropped and the download goes by date. Example: from day 1 to day 31 with
                // three rows checked, both bounds become "" and the branch below is taken.
                if (DtDaEmissao.Value.Day.ToString() == "1" && (dtAteEmissao.Value.Day.ToString() == "28" || dtAteEmissao.Value.Day.ToString() == "29" || dtAteEmissao.Value.Day.ToString() == "30" || dtAteEmissao.Value.Day.ToString() == "31"))
                {
                    strIdFinalNFe = "";
                    strIdInicialNFe = "";
                }

                if (strIdFinalNFe == "" && strIdInicialNFe == "")
                {
                    if (chkDataEmissao.Checked)
                    {
                        // Arguments are the document type, the date range, the flag, the folder,
                        // then the final and the initial note number. The call returns "Ok" on
                        // success; any other text is shown to the user.
                        SendNFe = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", DtDaEmissao.Value, dtAteEmissao.Value, blnSomenteNFe, fdDialogo.SelectedPath, strIdFinalNFe.ToString(), strIdInicialNFe.ToString());
                        this.Cursor = Cursors.Default;
                        if (SendNFe == "Ok")
                            MessageBox.Show("Download realizado com sucesso.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(SendNFe + " Verifique com o suporte.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // This is reached only when checked rows existed but their range was
                        // dropped and the date filter is off. A wide fixed period then stands in
                        // for "no date limit".
                        SendNFe = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", DateTime.Parse("01/01/2000"), DateTime.Parse("01/01/3000"), blnSomenteNFe, fdDialogo.SelectedPath, strIdFinalNFe.ToString(), strIdInicialNFe.ToString());
                        this.Cursor = Cursors.Default;
                        if (SendNFe == "Ok")
                            MessageBox.Show("Download realizado com sucesso.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(SendNFe + " Verifique com o suporte.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (strIdFinalNFe != "" && strIdInicialNFe != "")
                    {
                        // With a range of note numbers, a wide fixed period is used so the note
                        // numbers alone select what is downloaded.
                        SendNFe = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", DateTime.Parse("01/01/2000"), DateTime.Parse("01/01/2100"), blnSomenteNFe, fdDialogo.SelectedPath, strIdFinalNFe.ToString(), strIdInicialNFe.ToString());
                        this.Cursor = Cursors.Default;
                        if (SendNFe == "Ok")
                            MessageBox.Show("Download realizado com sucesso.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(SendNFe + " Verifique com o suporte.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    SendNFe = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", DtDaEmissao.Value, dtAteEmissao.Value, blnSomenteNFe, fdDialogo.SelectedPath, strIdFinalNFe.ToString(), strIdInicialNFe.ToString());
                    this.Cursor = Cursors.Default;
                    if (SendNFe == "Ok")
                        MessageBox.Show("Download realizado com sucesso.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(SendNFe + " Verifique com o suporte.", "Download XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Restores the cursor that was set to waiting before the service call.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erro ao realizar o download", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btResolverRejeicao_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!IsConnected())
                    return;

                spdRetResolveX strVerificaNelEE1 = null;
                string strChaveEEE = "";
                string strChaveEEESttr = "";
                string strSituacaoDanfe = "";
                int intCodigoNFe = 0;

                bool blnPassou = false;

                // The first pass only checks that at least one row is checked; the second pass
                // does the work.
                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        blnPassou = true;
                    }
                }
                if (!blnPassou)
                {
                    MessageBox.Show("Marque a(s) nota(s) que precisa(m) ser resolvida(s).", "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        // Checked rows whose note has no key in the database are skipped. Results
                        // that are not Sucesso leave the row's stored data unchanged.
                        strChaveEEE = new NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(int.Parse(dr.Cells["Cod."].Value.ToString()));
                        intCodigoNFe = int.Parse(dr.Cells["Cod."].Value.ToString());

                        if (strChaveEEE != "")
                        {
                            strVerificaNelEE1 = NFe.ResolverNFe(strChaveEEE);

                            if (strVerificaNelEE1.Status == TStatus.Sucesso)
                            {
                                // The stored text combines the service message and the key
                                // returned for the note.
                                strChaveEEESttr = " Mensagem: " + strVerificaNelEE1.Mensagem + " - Chave: " + strVerificaNelEE1.Chave;
                                try
                                {
                                    // A message starting with "Rejei" marks the note as REJEITADA;
                                    // otherwise it is AUTORIZADA because the status was already
                                    // Sucesso. A message shorter than five characters throws in
                                    // Substring. The empty catch then leaves strSituacaoDanfe as
                                    // it was from the previous row, or "" for the first.
                                    if (strVerificaNelEE1.Mensagem.Substring(0, 5).Replace("Rejei", "Rejei") == "Rejei")
                                    {
                                        strSituacaoDanfe = "REJEITADA";
                                    }
                                    else
                                    {
                                        if (strVerificaNelEE1.Status.ToString() == "Sucesso")
                                        {
                                            strSituacaoDanfe = "AUTORIZADA";
                                        }
                                        else
                                        {
                                            strSituacaoDanfe = "ERRO";
                                        }
                                    }
                                }
                                catch
                                { }
                                // The key and message are saved first, then the situation, for
                                // every row with a Sucesso result.
                                new NotaFiscalSaida().AtualizarChaveEletronica(intCodigoNFe, strChaveEEE, strChaveEEESttr);
                                new NotaFiscalSaida().AtualizarSituacaoDanfe(intCodigoNFe, strSituacaoDanfe);

                            }
                        }
                    }
                }
                // The grid is reloaded once, after all checked rows have been handled.
                btAtualizar_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Torvelia ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void txtEspecieVol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
            }

        }

        private void txtNumeracaoVol_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void btLerXML_Click(object sender, EventArgs e)
        {
            string strNumeroNota = "";
            string strdhEmi = "";
            string strChaveEeletronica = "";
            string strEmail = "";
            string strValorNota = "";
            DataTable dtbPedido = null;

            fdDialogo.ShowDialog();
            if (fdDialogo.SelectedPath == "")
            {
                return;
            }
            string[] arquivos = Directory.GetFiles(fdDialogo.SelectedPath, "*.XML");
            // There is no try block here. A file that fails to load, or whose ide, ICMSTot or
            // infProt lacks nNF, dhEmi, vProd or chNFe, throws and stops the remaining files. The
            // recipient's e-mail is optional: a file without it matches no order.
            foreach (string arq in arquivos)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs named in the file are not fetched
                // while it loads.
                doc.XmlResolver = null;
                doc.Load(arq);
                // When a tag occurs more than once, each loop keeps the value from the last
                // occurrence.
                XmlNodeList elemList = doc.GetElementsByTagName("ide");
                for (int i = 0; i < elemList.Count; i++)
                {
                    strNumeroNota = elemList[i]["nNF"].InnerText;
                    strdhEmi = elemList[i]["dhEmi"].InnerText;
                }
                XmlNodeList elemDest = doc.GetElementsByTagName("dest");
                for (int i = 0; i < elemDest.Count; i++)
                {
                    strEmail = elemDest[i]["email"] == null ? "" : elemDest[i]["email"].InnerText;
                }

                XmlNodeList elemICMSTot = doc.GetElementsByTagName("ICMSTot");
                for (int i = 0; i < elemICMSTot.Count; i++)
                {
                    strValorNota = elemICMSTot[i]["vProd"].InnerText;
                }


                XmlNodeList elemInfProt = doc.GetElementsByTagName("infProt");
                for (int i = 0; i < elemInfProt.Count; i++)
                {
                    strChaveEeletronica = elemInfProt[i]["chNFe"].InnerText;
                }

                // Orders are looked up by the recipient's e-mail; dtbPedido is filled through the
                // ref parameter.
                if (strEmail != "") new Pedido().SelecionarPedidoPorEmailCliente(strEmail, ref dtbPedido);
                if (dtbPedido != null)
                {
                    foreach (DataRow dr in dtbPedido.Rows)
                    {
                        // The product total is parsed as a double, divided by 100 and compared
                        // exactly with the order's TotalItens. Example: a parsed value of 15000
                        // becomes 150 and matches an order whose total is 150. Every matching
                        // order gets the note number, key, status "A" and emission time.
                        if ((double.Parse(strValorNota) / 100) == double.Parse(dr["TotalItens"].ToString()))
                        {
                            new Pedido().AtualizarChaveEletronica(int.Parse(dr["ped_codigo_IN"].ToString()), int.Parse(strNumeroNota), strChaveEeletronica, "A", strdhEmi);
                        }
                    }
                }

                // Clears the values so a file lacking a tag does not reuse the previous file's
                // data, and the orders so the next file's are not added to this file's.
                strChaveEeletronica = "";
                strdhEmi = "";
                strNumeroNota = "";
                strEmail = "";
                strValorNota = "";
                dtbPedido = null;
            }
        }

        private void btEstornoNFe_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string strChave = "";
                int intContar = 0;
                bool blnVendaNFeAutorizada = false;
                int intCodigoNFe = 0;

                // Runs before the checked rows are counted.
                CapturaCheck();

                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        intContar++;
                    }
                }

                // A reversal works on one note at a time, so more than one checked row stops here.
                if (intContar > 1)
                {
                    MessageBox.Show("Esse procedimento deve ser realizado individualmente.", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                strChave = new AcessoADados.NotaFiscalSaida().RetornaChaveEletronicaPorCodigoNFe(int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString()));

                // Only the first checked row decides, and its status must be "2". Its note is the
                // one reversed.
                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        intCodigoNFe = int.Parse(dr.Cells["Cod."].Value.ToString());
                        if (dr.Cells[0].Value.ToString() == "2")
                        {
                            blnVendaNFeAutorizada = true;
                            break;
                        }
                        else
                        {
                            blnVendaNFeAutorizada = false;
                            break;
                        }
                    }
                }
                if (!blnVendaNFeAutorizada)
                {
                    MessageBox.Show("A NFe deve estar no status de Autorizada para que possa gerar o estorno.", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (intContar == 0)
                {
                    MessageBox.Show("Informe qual NFe deseja cancelar?", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Opens the note form in reversal mode for the checked note, with the company and
                // CNPJ taken from the shared environment instance.
                GerarNotaFiscalSaida frmGerarNotaFiscalSaida = new GerarNotaFiscalSaida();
                frmGerarNotaFiscalSaida.CodigoNFe = intCodigoNFe;
                frmGerarNotaFiscalSaida.Acao = Util_Ambiente.Enu_AcaoForm.Acao_EstornarApos24Hrs;
                frmGerarNotaFiscalSaida.IntEmpresa = dllConexao.Ambiente.ObterInstancia().Empresa;
                frmGerarNotaFiscalSaida.StrCNPJ = dllConexao.Ambiente.ObterInstancia().CNPJ;
                frmGerarNotaFiscalSaida.Show();
            }
            catch (Exception ex)
            {
                new AcessoADados.Pedido().CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                int intContar = 0;

                // The count of checked rows decides below whether printing goes straight to a
                // printer and sets the progress bar's maximum.
                foreach (DataGridViewRow dr in GridPedido.Rows)
                {
                    if (bool.Parse(dr.Cells[1].Value.ToString()))
                    {
                        intContar++;
                    }
                }
                int intTipoOperacao = 0;

                if (GridPedido.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                BrasaTec.Forms.Nota_Fiscal_Eletronica.TipoDeRelatorio frmTipoDeRelatorio = new BrasaTec.Forms.Nota_Fiscal_Eletronica.TipoDeRelatorio();
                bool blnUtilizarPadraoTorvelia = false;
                // Clears the printer chosen by an earlier print, so the report choice starts with
                // no printer set.
                _strNomeImpressora = "";
                frmTipoDeRelatorio.ShowDialog();
                if (!frmTipoDeRelatorio.Confirmou)
                    return;

                _blnImprimirDiretoImpressora = frmTipoDeRelatorio.ImprimirDiretoImpressora;
                // More than one checked note always forces direct printing, whatever was chosen in
                // the dialog.
                if (intContar > 1) _blnImprimirDiretoImpressora = true;

                if (frmTipoDeRelatorio.TipoRelatorio == BrasaTec.Forms.Nota_Fiscal_Eletronica.TipoDeRelatorio.Enu_TipoRelatorio.Imprimir_ListagemNFe)
                {
                    // The full listing report prints the table held in _DTPedidosImportados and
                    // does not need checked rows.
                    new BrasaTec.AcessoADados.Relatorios.RelatoriosPDF().RelatorioNotasFiscaisEmitidas(_DTPedidosImportados, "", false);
                    return;
                }
                if (frmTipoDeRelatorio.TipoRelatorio == BrasaTec.Forms.Nota_Fiscal_Eletronica.TipoDeRelatorio.Enu_TipoRelatorio.Imprimir_ListagemAgrupadaPorUF)
                {
                    // The operation filter is only used when the combo has a value, non-empty text
                    // and a positive integer; otherwise intTipoOperacao stays 0.
                    if (cmbOperacaoES.Value != null)
                    {
                        if (cmbOperacaoES.Text != "")
                        {
                            if (int.Parse(cmbOperacaoES.Value.ToString()) > 0)
                                intTipoOperacao = int.Parse(cmbOperacaoES.Value.ToString());
                        }
                    }

                    DataTable dtbRelatorio = null;

                    // The grouped report repeats the search with the screen's current filters,
                    // including the period read from the date pickers' text, and the table is
                    // filled through the ref parameter.
                    new AcessoADados.Pedido().RetornarPedidosComNotasGeradasAgrupadasPorUF(ref dtbRelatorio, txtCliente.Text, txtPedido.Text, chkDataEmissao.Checked, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), txtCodigoDanfe.Text, intTipoOperacao, chkAguardandoEnvio.Checked, chkAutorizada.Checked, chkRejeitada.Checked, chkNFeCancelada.Checked);
                    new RelatoriosPDF().RelatorioNotasFiscaisEmitidas(dtbRelatorio, "", true);
                    return;
                }




                // Printing the notes themselves needs at least one checked row, unlike the two
                // reports above.
                if (intContar == 0)
                {
                    MessageBox.Show("É necessário marcar a(s) nota(s) que deseja imprimir.", "Impressão de NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (_blnImprimirDiretoImpressora)
                {
                    // Cancelling the printer dialog aborts the print.
                    if (pdlImpressoras.ShowDialog() == DialogResult.OK)
                        _strNomeImpressora = pdlImpressoras.PrinterSettings.PrinterName;
                    else
                        return;

                    // Builds a new folder from the date and time. For a date printed as dd/MM/yyyy
                    // 00:00:00, removing "/" gives ddMMyyyy 00:00:00, removing "00:" leaves
                    // ddMMyyyy 00, and removing " 00" leaves ddMMyyyy. The unpadded time parts are
                    // then added, giving for example ddMMyyyy_14_7_9\.
                    _strDiretorioNotas = "C:\\Torvelia\\Sefaz\\Notas\\" + DateTime.Now.Date.ToString().Replace("/", "").Replace("00:", "").Replace(" 00", "") + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString() + "\\";
                    // File.Exists returns false for a folder path, so the folder creation call
                    // runs each time.
                    if (!File.Exists(_strDiretorioNotas))
                        Directory.CreateDirectory(BrasaTec.Util.UtilGeral.Pasta(_strDiretorioNotas));
                }
                else
                {
                    // Printing to files uses the fixed notes folder.
                    _strDiretorioNotas = @"C:\Torvelia\Sefaz\Notas\";
                }

                lblStatusDownloadNFe.Visible = true;
                pgbDownloadNFe.Visible = true;
                pgbDownloadNFe.Maximum = intContar;
                // The printer name, folder and direct-print flag are all set before the thread
                // starts. The progress bar's maximum equals the number of checked notes. As a
                // background thread, it does not keep the application running once the form is
                // closed.
                System.Threading.Thread tDownloadNFe = new System.Threading.Thread(DownloadNFe);
                tDownloadNFe.IsBackground = true;
                tDownloadNFe.Start();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {

        }


        #region Eventos de click da grid

        private void GridPedido_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch
            {
            }
        }


        #endregion

        private void button2_Click_1(object sender, EventArgs e)
        {
            NotaFiscalSaida NF = new NotaFiscalSaida();
            
        }

        private void btNovo_Click(object sender, EventArgs e)
        {
            GerarNotaFiscalSaida frmGerarNotaFiscalSaida = new GerarNotaFiscalSaida();
            frmGerarNotaFiscalSaida.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            // A new note needs a company; the combo's Value is parsed as an int company code.
            if (cmbCNPJEmpresa.Text == "")
            {
                MessageBox.Show("Informe o CNPJ.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmbCNPJEmpresa.Focus();
            }
            else
            {
                frmGerarNotaFiscalSaida.IntEmpresa = int.Parse(cmbCNPJEmpresa.Value.ToString());
                frmGerarNotaFiscalSaida.Show();
            }
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            if (GridPedido.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                GerarNotaFiscalSaida frmGerarNotaFiscalSaida = new GerarNotaFiscalSaida();
                // Opens the note form in edit mode for the current row's "Cod." value.
                frmGerarNotaFiscalSaida.CodigoNFe = int.Parse(GridPedido.CurrentRow.Cells["Cod."].Value.ToString());
                frmGerarNotaFiscalSaida.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                frmGerarNotaFiscalSaida.Show();
            }

        }
        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                UtilForms utilForms = new UtilForms();
                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor appear before the export starts. Any export error is
                // swallowed by the empty catch.
                Application.DoEvents();
                utilForms.DataGridViewerParaExcel(GridPedido, false);
                this.Cursor = Cursors.Default;
            }
            catch { }
        }


    }
}

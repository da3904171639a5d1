/*
 * Builds PDF files with iTextSharp for postal shipping. GerarEtiquetaControleCaixas makes one
 * small label page with text lines and a Code 128 barcode, and returns the new file's path through
 * its ref parameter. GerarVoucher makes an A4 posting-list receipt. The receipt is drawn twice on
 * one page, as two stacked copies with the same layout, and combines a logo, a barcode image file,
 * sender details and per-service counts from a DataTable. Callers set the properties before
 * calling GerarVoucher, which reads the list number, contract, sender name, phone and e-mail from
 * them.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.Serialization.Json;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Infragistics.Win.UltraWinGrid;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using iTextSharp.text.pdf.codec;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {

        /// <summary>
        /// Sender, recipient and shipment data filled by the caller. Of these, the code below reads
        /// only _strNumeroPLP, _strNumeroContrato, _RemetenteNome, _RemetenteTelefone and
        /// _RemetenteEmail, and it prints null values as empty text.
        /// </summary>
        public string _strCodigoTipoEnvio { get; set; }
        public string _RemetenteCidade { get; set; }
        public string _strCartaoPostagem { get; set; }
        public string _strCodigoAdministrativo { get; set; }
        public string _RemetenteTelefone { get; set; }
        public string _RemetenteEmail { get; set; }
        public double _dblPeso { get; set; }
        public string _strAnoAssinatura { get; set; }
        public string _strOrigem { get; set; }
        public string _strNumeroPLP { get; set; }
        public string _strNumeroContrato { get; set; }
        public string _strTipoEnvio { get; set; }
        public string _strNumeroNFe { get; set; }
        public string _strNumeroPedido { get; set; }
        public string _strVolume { get; set; }
        public bool _blnAR { get; set; }
        public bool _blnVD { get; set; }
        public string _DestinatarioNome { get; set; }
        public string _DestinarioLogradouro { get; set; }
        public string _DestinatarioNumero { get; set; }
        public string _DestinatarioComplemento { get; set; }
        public string _DestinatarioBairro { get; set; }
        public string _DestinatarioCep { get; set; }
        public string _DestinatarioEstado { get; set; }
        public string _RemetenteNome { get; set; }
        public string _RemetenteLogradouro { get; set; }
        public string _RemetenteNumero { get; set; }
        public string _RemetenteComplemento { get; set; }
        public string _RemetenteBairro { get; set; }
        public string _RemetenteCEP { get; set; }
        public string _RemetenteEstado { get; set; }
        public string _Objeto { get; set; }
        public string _trackingId { get; set; }
        #region [Métodos] 
        /// <summary>
        /// Método para realizar a geração da etiqueta em códigos de barra.
        /// </summary>
        /// <param name="strBarras">Código de barra a ser gerado. (String)</param>
        /// <param name="strInformacoes">Informações a serem inseridas abaixo do código de barra.((String))</param>
        public void GerarEtiquetaControleCaixas(string strBarras, string strInformacoes, ref string strArquivo)
        {
            // The folder two levels above the working folder, or the drive root on a shallower
            // path. The value is not used below.
            string DocumentsPath = Path.GetFullPath(Path.Combine(Environment.CurrentDirectory, @"..\.."));
            try
            {
                // Each line of strInformacoes is written in FonteSerie, a 25-point bold face.
                Font FonteFiscal = FontFactory.GetFont("Verdana", 12);
                Font FonteBarras = FontFactory.GetFont("Verdana", 20);
                Font FonteInformacoes = FontFactory.GetFont("Verdana", 15);
                Font FonteTelefoneEmpresa = FontFactory.GetFont("Verdana", 10);
                Font FonteOperacao = FontFactory.GetFont("Verdana", 10);
                Font FonteSerie = FontFactory.GetFont("Times-Bold", 25);
                // The label page is 400 by 220 points, with a 30-point left margin and no other
                // margins. Text lines and the barcode stack down from the top, and content that
                // does not fit flows onto another page.
                Rectangle recPageSize = new Rectangle(400f, 220f);
                // The file name takes a new GUID, so each label gets its own file. The folder must
                // already exist or an IOException is raised.
                strArquivo = @"C:\Torvelia\Relatorios\ETI_" + Guid.NewGuid().ToString("N") + ".PDF";
                // The file stream, document and writer are nested so that each is disposed in
                // reverse order after the document has been closed.
                using (FileStream fs = new FileStream(strArquivo, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (Document doc = new Document(recPageSize, 30f, 0f, 0f, 0f))
                    {
                        using (PdfWriter writer = PdfWriter.GetInstance(doc, fs))
                        {

                            // The document must be opened before anything is added, and it must be
                            // opened after the writer is bound to the stream by GetInstance.
                            doc.Open();
                            //Monto os paragrafos com as informaões.
                            string[] strLinhasInformacoes = strInformacoes.Split(';');
                            //Inclusão das informações.
                            foreach (string codTemp in strLinhasInformacoes)
                            {
                                doc.Add(new Paragraph(codTemp, FonteSerie));
                            }

                            // The barcode is rendered against the writer's direct content, so the
                            // writer must already exist and the document must be open.
                            PdfContentByte cb = writer.DirectContent;
                            Barcode128 code128 = new Barcode128();
                            // The human-readable text under the bars is left-aligned, and with
                            // StartStopText off it does not show start/stop characters.
                            code128.TextAlignment = Element.ALIGN_LEFT;
                            code128.Code = strBarras;
                            code128.StartStopText = false;
                            code128.CodeType = Barcode.EAN13;
                            // Extended mode lets the barcode encode characters beyond the basic
                            // set of the symbology.
                            code128.Extended = true;
                            //Inclusão da imagem com o código de barras.
                            iTextSharp.text.Image Image_barcode = code128.CreateImageWithBarcode(cb, BaseColor.Black, BaseColor.Black);
                            // The image is stretched to exactly 250 by 100 points whatever its
                            // natural aspect. With the 30-point margin it spans x 30 to 280 on the
                            // 400-point-wide page.
                            Image_barcode.ScaleAbsolute(250f, 100f);
                            doc.Add(Image_barcode);
                            // Closing the document writes out the last page and ends the PDF. This
                            // has to happen inside the using blocks, before the stream is
                            // disposed.
                            doc.Close();

                        }
                    }
                }
            }
            catch (DocumentException ex)
            {
                // Only DocumentException and IOException are caught, and both go straight back to
                // the caller. Any other exception also reaches the caller unchanged.
                throw ex;
            }
            catch (IOException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// strBarCodPLP is the path of a ready barcode image, not the code to encode. pDT must have
        /// the columns QtdEtiquetas and Servico, and every QtdEtiquetas value must parse as an int.
        /// </summary>
        public void GerarVoucher(string strBarCodPLP, DataTable pDT)
        {
            string DocumentsPath = Path.GetFullPath(Path.Combine(Environment.CurrentDirectory, @"..\.."));
            try
            {
                Font FonteTitulo_g = FontFactory.GetFont("Arial", 7);
                Font FonteTitulo_p = FontFactory.GetFont("Arial", 9);
                Font FonteTitulo_C = FontFactory.GetFont("Arial", 12);
                // The file name takes a random number from 0 to 9998: a repeated number overwrites
                // an earlier receipt.
                string strArquivo = @"C:\Torvelia\Relatorios\REL_" + new Random().Next(9999).ToString() + ".PDF";
                // The logo is read from this fixed path for both copies, so the file must exist
                // there.
                string strLogoSedex = @"C:\Torvelia\Relatorios\logocorreios.png";

                //Create new Document as A4 page
                Rectangle recPageSize = new Rectangle(595f, 841f);
                using (FileStream fs = new FileStream(strArquivo, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (Document doc = new Document(recPageSize))
                    {
                        using (PdfWriter writer = PdfWriter.GetInstance(doc, fs))
                        {
                            //Open the PDF Document
                            doc.Open();

                            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(strLogoSedex);
                            // The logo fills x 15 to 125 and y 780 to 810, in the top-left corner
                            // of the first copy.
                            gif.SetAbsolutePosition(15f, 780f);
                            gif.ScaleAbsolute(110f, 30f);
                            doc.Add(gif);

                            iTextSharp.text.Image imgBarcode = iTextSharp.text.Image.GetInstance(strBarCodPLP);
                            // The barcode image keeps its natural size. Its lower-left corner is
                            // at (430, 690).
                            imgBarcode.SetAbsolutePosition(430f, 690f);
                            doc.Add(imgBarcode);

                            PdfContentByte cb = writer.DirectContent;
                            ColumnText ct = new ColumnText(cb);
                            // SetSimpleColumn takes the lower-left and upper-right corners. Text
                            // starts at the top edge (y 805) and runs down inside x 150 to 500.
                            ct.SetSimpleColumn(150, 150, 500, 805);
                            ct.AddElement(new Chunk(" EMPRESA BRASILEIRA DE CORREIOS E TELÉGRAFOS ", FonteTitulo_C));
                            ct.Go();

                            cb = writer.DirectContent;
                            // A rectangle with a positive height grows upward, so this box spans y
                            // 750 to 770 around the title line.
                            cb.Rectangle(20, 750, 550, 20);
                            cb.Stroke();
                            ct = new ColumnText(cb);
                            ct.SetSimpleColumn(140, 20, 700, 790);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("PRÉ- LISTA DE POSTAGEM - PCP - SIGEP WEB", FonteTitulo_C));
                            ct.Go();

                            cb = writer.DirectContent;
                            // A negative height draws downward. The box spans y 680 to 750 around
                            // the contract and contact block.
                            cb.Rectangle(20, 750, 550, -70);
                            cb.Stroke();
                            ct = new ColumnText(cb);
                            ct.SetSimpleColumn(25, 20, 700, 770);
                            ct.AddElement(new Chunk(" "));
                            // The run of spaces pushes the list number toward the right end of the
                            // same line.
                            ct.AddElement(new Chunk("SIGEP WEB - Gerenciador de Postagens dos Correios                                                                    Nº PLP:" + _strNumeroPLP, FonteTitulo_p));
                            ct.AddElement(new Chunk("Contrato:" + _strNumeroContrato, FonteTitulo_p));
                            ct.AddElement(new Chunk("Cliente: " + _RemetenteNome, FonteTitulo_p));
                            ct.AddElement(new Chunk("Telefone:" + _RemetenteTelefone, FonteTitulo_p));
                            ct.AddElement(new Chunk("E-mail de contato: " + _RemetenteEmail, FonteTitulo_p));
                            ct.Go();
                            
                            cb = writer.DirectContent;
                            // This box spans y 590 to 750 and encloses the header box and the
                            // quantity list. Its height is fixed, so a long row list can run past
                            // it.
                            cb.Rectangle(20, 750, 550, -160);
                            cb.Stroke();
                            ct = new ColumnText(cb);
                            ct.SetSimpleColumn(25, 20, 700, 700);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("Quantidade:          Serviço: ", FonteTitulo_p));
                            int totalPC = 0;
                            // Each table row prints its count and service name and adds the count
                            // to the total. For rows with 3 and 2 the total line reads "Total  5".
                            // A non-numeric count throws FormatException, a missing column throws
                            // ArgumentException, and a null table throws NullReferenceException.
                            foreach (DataRow dr in pDT.Rows)
                            {
                                ct.AddElement(new Chunk(dr["QtdEtiquetas"].ToString() + "           " + dr["Servico"].ToString(), FonteTitulo_p));
                                totalPC += int.Parse(dr["QtdEtiquetas"].ToString());
                            }
                            ct.AddElement(new Chunk("Total" + "  " + totalPC.ToString(), FonteTitulo_p));
                            ct.Go();

                            // The same ColumnText is used again: Go has already written the
                            // earlier elements, and this new rectangle places the delivery-date
                            // and signature block on the right, from y 690 down.
                            ct.SetSimpleColumn(360, 20, 700, 690);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("Data da Entrega: _____ / ______ / ______", FonteTitulo_p));
                            ct.AddElement(new Chunk(" _______________________________________   "      , FonteTitulo_p));
                            ct.AddElement(new Chunk("       Assinatura / Matricula dos Correios   "      , FonteTitulo_p));
                            ct.Go();

                            // The two copy captions sit at x 500, at tops 590 and 570, just above
                            // the dividing line.
                            ct.SetSimpleColumn(500, 20, 700, 590);
                            ct.AddElement(new Chunk(" 1ª via - Correios", FonteTitulo_g));
                            ct.Go();
                            ct.SetSimpleColumn(500, 20, 700, 570);
                            ct.AddElement(new Chunk(" 2ª via - Cliente", FonteTitulo_g));
                            ct.Go();

                            PdfContentByte cb2 = writer.DirectContent;
                            ColumnText ct2 = new ColumnText(cb2);
                            // This line of underscores at about y 585 separates the first copy
                            // from the second.
                            ct2.SetSimpleColumn(5, 10, 600, 585);
                            ct2.AddElement(new Chunk(" ____________________________________________________________________________________________________________________", FonteTitulo_p));
                            ct2.Go();

                            //************SEGUNDA VIA

                            iTextSharp.text.Image gif2 = iTextSharp.text.Image.GetInstance(strLogoSedex);
                            // The second copy repeats the first one 250 points lower: the logo
                            // moves from 780 to 530, the barcode from 690 to 440 and the heading
                            // from 805 to 555.
                            gif2.SetAbsolutePosition(15f, 530f);
                            gif2.ScaleAbsolute(110f, 30f);
                            doc.Add(gif2);

                            iTextSharp.text.Image imgBarcode2 = iTextSharp.text.Image.GetInstance(strBarCodPLP);
                            imgBarcode2.SetAbsolutePosition(430f, 440f);
                            doc.Add(imgBarcode2);

                            PdfContentByte cbX = writer.DirectContent;
                            ColumnText ctX = new ColumnText(cbX);
                            ctX.SetSimpleColumn(150, 150, 500,555);
                            ctX.AddElement(new Chunk(" EMPRESA BRASILEIRA DE CORREIOS E TELÉGRAFOS ", FonteTitulo_C));
                            ctX.Go();

                            PdfContentByte cbZ = writer.DirectContent;
                            // The title box spans y 500 to 520, the counterpart of the 750 to 770
                            // box in the first copy.
                            cbZ.Rectangle(20, 500, 550, 20);
                            cbZ.Stroke();
                            ColumnText ctZ = new ColumnText(cbZ);
                            // The title text is laid out through ct, which still writes to the
                            // same direct content as the other blocks.
                            ct.SetSimpleColumn(140, 20, 700, 540);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("PRÉ- LISTA DE POSTAGEM - PCP - SIGEP WEB", FonteTitulo_C));
                            ct.Go();

                            cb = writer.DirectContent;
                            // The contact box spans y 430 to 500.
                            cb.Rectangle(20, 500, 550, -70);
                            cb.Stroke();
                            ct = new ColumnText(cb);
                            ct.SetSimpleColumn(25, 20, 700, 520);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("SIGEP WEB - Gerenciador de Postagens dos Correios                                                                    Nº PLP:" + _strNumeroPLP, FonteTitulo_p));
                            ct.AddElement(new Chunk("Contrato:" + _strNumeroContrato, FonteTitulo_p));
                            ct.AddElement(new Chunk("Cliente: " + _RemetenteNome, FonteTitulo_p));
                            ct.AddElement(new Chunk("Telefone:" + _RemetenteTelefone, FonteTitulo_p));
                            ct.AddElement(new Chunk("E-mail de contato: " + _RemetenteEmail, FonteTitulo_p));
                            ct.Go();

                            cb = writer.DirectContent;
                            // The quantity box of the second copy spans y 340 to 430. It is
                            // shorter than the 160-point box in the first copy.
                            cb.Rectangle(20, 430, 550, -90);
                            cb.Stroke();
                            ct = new ColumnText(cb);
                            ct.SetSimpleColumn(25, 20, 700, 450);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("Quantidade:          Serviço: ", FonteTitulo_p));
                            // The total is reset first. Without the reset the second copy would
                            // print twice the sum, for example 10 instead of 5.
                            totalPC = 0;
                            foreach (DataRow dr in pDT.Rows)
                            {
                                ct.AddElement(new Chunk(dr["QtdEtiquetas"].ToString() + "           " + dr["Servico"].ToString(), FonteTitulo_p));
                                totalPC += int.Parse(dr["QtdEtiquetas"].ToString());
                            }
                            ct.AddElement(new Chunk("Total" + "  " + totalPC.ToString(), FonteTitulo_p));
                            ct.Go();

                            // The signature block for the second copy starts at y 440, 250 points
                            // below the block in the first copy.
                            ct.SetSimpleColumn(360, 20, 700, 440);
                            ct.AddElement(new Chunk(" "));
                            ct.AddElement(new Chunk("Data da Entrega: _____ / ______ / ______", FonteTitulo_p));
                            ct.AddElement(new Chunk(" _______________________________________   ", FonteTitulo_p));
                            ct.AddElement(new Chunk("       Assinatura / Matricula dos Correios   ", FonteTitulo_p));
                            ct.Go();
                            // The document is closed here and the using blocks then release the
                            // stream. Only after that is the finished file complete and free for
                            // the viewer to open.
                            doc.Close();
                        }
                    }
                }
                // Opening hands the file to the system's viewer (xdg-open); without one Process.Start
                // throws a Win32Exception, which is not caught here.
                Process.Start("xdg-open", "\"" + strArquivo + "\"");
            }
            catch (DocumentException ex)
            {
                // Both caught exception types are rethrown. A failure after the file was created
                // can leave a partial PDF on disk.
                throw ex;
            }
            catch (IOException ex)
            {
                throw ex;
            }
        }
        #endregion [MÉTODOS]
    }


}

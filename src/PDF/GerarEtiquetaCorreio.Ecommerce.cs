using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// The shipping label of an order without carrier integration, pLarguraCm x pAlturaCm: the
        /// addressee and sender set on the object, order, invoice, volumes, weight and the tracking
        /// code pObjeto as a barcode (with the CEP's when pCodigoBarrasCEP). pCaminhoPDF gets the file,
        /// Etiqueta_<order>.pdf in pPasta (Etiqueta.pdf when pPedido is 0).
        /// </summary>
        public void GerarEtiquetaCorreio_NAO_Integrado(string pCEP, string pObjeto, int pPedido, string pPasta, ref string pCaminhoPDF, bool pCodigoBarrasCEP,
            double pAlturaCm, double pLarguraCm)
        {
            Directory.CreateDirectory(pPasta);
            pCaminhoPDF = pPasta + "Etiqueta" + (pPedido == 0 ? "" : "_" + pPedido) + ".pdf";
            float cm = 72f / 2.54f;
            Font normal = FontFactory.GetFont("Helvetica", 9), negrito = FontFactory.GetFont("Helvetica-Bold", 10);
            using (FileStream fs = new FileStream(pCaminhoPDF, FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(new Rectangle((float)pLarguraCm * cm, (float)pAlturaCm * cm), 12f, 12f, 12f, 12f))
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph("PEDIDO: " + _strNumeroPedido + "   NF-e: " + _strNumeroNFe + "   VOLUMES: " + _strVolume, negrito));
                doc.Add(new Paragraph("ENVIO: " + _strTipoEnvio + " " + _strCodigoTipoEnvio + "   PESO: " + _dblPeso + " g", normal));
                if (pObjeto != "")
                {
                    Barcode128 objeto = new Barcode128 { Code = pObjeto };
                    doc.Add(objeto.CreateImageWithBarcode(writer.DirectContent, BaseColor.Black, BaseColor.Black));
                }
                doc.Add(new Paragraph("DESTINATÁRIO", negrito));
                doc.Add(new Paragraph(_DestinatarioNome + "\n" + _DestinarioLogradouro + ", " + _DestinatarioNumero + " " + _DestinatarioComplemento + "\n" +
                    _DestinatarioBairro + "\n" + pCEP + "  " + _DestinatarioEstado, normal));
                if (pCodigoBarrasCEP && pCEP != "")
                {
                    Barcode128 cep = new Barcode128 { Code = pCEP };
                    doc.Add(cep.CreateImageWithBarcode(writer.DirectContent, BaseColor.Black, BaseColor.Black));
                }
                doc.Add(new Paragraph("REMETENTE", negrito));
                doc.Add(new Paragraph(_RemetenteNome + "\n" + _RemetenteLogradouro + ", " + _RemetenteNumero + " " + _RemetenteComplemento + "\n" +
                    _RemetenteBairro + "\n" + _RemetenteCEP + "  " + _RemetenteEstado, normal));
                doc.Close();
            }
        }
    }
}

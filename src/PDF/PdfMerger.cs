/*
 * Joins PDFs held in memory into one byte array. It imports every page of each input, first to
 * last and in list order, into a PdfCopy that writes to a memory stream.
 */
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec
{
    /// <summary>Joins PDF documents, page after page, in the order given.</summary>
    static class PdfMerger
    {
        public static byte[] MergeFiles(List<byte[]> pArquivos)
        {
            using (MemoryStream saida = new MemoryStream())
            {
                Document doc = new Document();
                PdfCopy copia = new PdfCopy(doc, saida);
                doc.Open();
                foreach (byte[] arquivo in pArquivos)
                {
                    PdfReader leitor = new PdfReader(arquivo);
                    for (int pagina = 1; pagina <= leitor.NumberOfPages; pagina++)
                        copia.AddPage(copia.GetImportedPage(leitor, pagina));
                    leitor.Close();
                }
                // Closing the document finishes the PDF in the stream, so ToArray has to come
                // after it.
                doc.Close();
                return saida.ToArray();
            }
        }
    }
}

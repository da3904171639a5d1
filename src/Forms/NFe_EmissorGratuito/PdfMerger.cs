using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    /// <summary>Joins PDF documents, page after page, into one.</summary>
    public static class PdfMerger
    {
        public static byte[] MergeFiles(List<byte[]> pArquivos)
        {
            using (MemoryStream saida = new MemoryStream())
            {
                Document documento = new Document();
                PdfCopy copia = new PdfCopy(documento, saida);
                documento.Open();
                foreach (byte[] arquivo in pArquivos)
                {
                    PdfReader leitor = new PdfReader(arquivo);
                    for (int pagina = 1; pagina <= leitor.NumberOfPages; pagina++)
                        copia.AddPage(copia.GetImportedPage(leitor, pagina));
                    leitor.Close();
                }
                documento.Close();
                return saida.ToArray();
            }
        }
    }
}

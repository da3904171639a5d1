/*
 * Builds an 80 mm PDF slip for a counter sale or an order. It loads the items with one query for
 * "PDV" and another for any other type, and returns false when there are none. It then reads the
 * company record and writes the header, the client and seller lines, a four-column item table and
 * the totals. The page grows with the item count, so the whole slip is one long page. Sale-level
 * values (the quote flag, discount, payment) come from the first row of the item table.
 */
using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// The slip of a counter sale (pTipo "PDV") or of an order ("PEDIDO") on 80 mm paper: the
        /// company, the document, client and seller, each item with its quantity, price and total,
        /// and the totals; written as ROMANEIO_80_code.pdf in pPastaPDF. False when it has no items.
        /// </summary>
        public bool GerarRomaneiro_80_Colunas(int pCodigo, string pTipo, string pPasta, string pPastaPDF)
        {
            DataTable dt = null;
            // Any pTipo other than exactly "PDV" (case-sensitive) counts as an order. The flag
            // also picks the column names read below: ive_ columns for sales, ite_ columns for
            // orders.
            bool pdv = pTipo == "PDV";
            if (pdv) new AcessoADados.VendaBalcao().RetornaProdutosVendaBalcaoPorCodigo(pCodigo, ref dt);
            else new AcessoADados.Pedido().RetornaPedidoEItensPorCodigo(pCodigo, ref dt, false);
            // An empty result writes no file, since no stream or document exists yet at this
            // point.
            if (dt == null || dt.Rows.Count == 0) return false;
            DataRow primeira = dt.Rows[0];
            DataRow empresa = null;
            // The company code comes from the shared environment instance; when empresa stays
            // null, the company header is skipped below.
            new AcessoADados.Empresa().RetornaEmpresaPorCodigo(dllConexao.Ambiente.ObterInstancia().Empresa, ref empresa);

            Font fonte = FontFactory.GetFont("Courier", 7);
            Font negrito = FontFactory.GetFont("Courier", 7, Font.BOLD);
            // Pasta turns the backslashes into the platform's separator before the folder is made,
            // while the stream below opens pPastaPDF as given.
            Directory.CreateDirectory(Util.UtilGeral.Pasta(pPastaPDF));
            // FileMode.Create replaces an earlier slip of the same code. The page is 226 pt wide
            // (about 80 mm) and 200 pt plus 24 per item tall, so 3 items give 272 pt, with 8 pt
            // margins.
            using (FileStream fs = new FileStream(Path.Combine(pPastaPDF, "ROMANEIO_80_" + pCodigo + ".pdf"), FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(new Rectangle(226f, 200f + 24f * dt.Rows.Count), 8f, 8f, 8f, 8f))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                if (empresa != null)
                    doc.Add(new Paragraph(empresa["emp_nomefantasia_VC"] + Environment.NewLine + "CNPJ: " + empresa["emp_cnpj_VC"], negrito) { Alignment = Element.ALIGN_CENTER });
                // For a sale, the first row's ved_orcamento_BT text "True" prints ORÇAMENTO and
                // anything else prints VENDA; orders always print PEDIDO. The time shown is when
                // the slip is made.
                doc.Add(new Paragraph((pdv ? (primeira["ved_orcamento_BT"].ToString() == "True" ? "ORÇAMENTO" : "VENDA") : "PEDIDO") + " Nº " + pCodigo +
                    "  " + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine + "DOCUMENTO SEM VALOR FISCAL", negrito) { Alignment = Element.ALIGN_CENTER });
                doc.Add(new Paragraph("Cliente: " + primeira["cli_nome_VC"] + Environment.NewLine + "Vendedor: " + primeira["ven_nome_VC"], fonte));
                PdfPTable itens = new PdfPTable(4) { WidthPercentage = 100 };
                // Relative widths 46:12:20:22 add up to 100, so each is a percent of the 210 pt
                // text width.
                itens.SetWidths(new float[] { 46f, 12f, 20f, 22f });
                foreach (string c in new[] { "Produto", "Qtd", "Preço", "Total" })
                    itens.AddCell(new PdfPCell(new Phrase(c, negrito)) { Border = Rectangle.BOTTOM_BORDER });
                double total = 0;
                foreach (DataRow r in dt.Rows)
                {
                    double qtd = Convert.ToDouble(r[pdv ? "ive_quantidade_DB" : "ite_quantidade_DB"]), preco = Convert.ToDouble(r[pdv ? "ive_preco_DB" : "ite_preco_DB"]);
                    itens.AddCell(new PdfPCell(new Phrase(r["pro_referencia_CH"] + " " + (pdv ? r["pro_descricao_VC"] : r["Produto_Cor_Tamanho_110"]), fonte)) { Border = Rectangle.NO_BORDER });
                    // N0 rounds only the shown quantity (1.5 shows as 2); the line total below
                    // uses the exact value.
                    itens.AddCell(new PdfPCell(new Phrase(qtd.ToString("N0"), fonte)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                    itens.AddCell(new PdfPCell(new Phrase(preco.ToString("N2"), fonte)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                    itens.AddCell(new PdfPCell(new Phrase((qtd * preco).ToString("N2"), fonte)) { Border = Rectangle.NO_BORDER, HorizontalAlignment = Element.ALIGN_RIGHT });
                    // Sums qtd × price per row, e.g. 2 × 10.50 + 1 × 4.00 = 25.00; discounts are
                    // not applied here.
                    total += qtd * preco;
                }
                doc.Add(itens);
                string totais = "Total produtos: " + total.ToString("C");
                // Only sales add discount, surcharge, net total, paid and change, taken as stored
                // on the first row rather than computed from the items.
                if (pdv)
                    totais += Environment.NewLine + "Desconto: " + Convert.ToDouble(primeira["ved_valordesconto_DB"]).ToString("C") + "  Acréscimo: " +
                        Convert.ToDouble(primeira["ved_valoracrescimo_DB"]).ToString("C") + Environment.NewLine + "TOTAL: " + Convert.ToDouble(primeira["ved_valorliquido_DB"]).ToString("C") +
                        Environment.NewLine + "Pago: " + Convert.ToDouble(primeira["ved_valorpago_DB"]).ToString("C") + "  Troco: " + Convert.ToDouble(primeira["ved_valortroco_DB"]).ToString("C");
                doc.Add(new Paragraph(totais, negrito) { Alignment = Element.ALIGN_RIGHT });
            }
            // Reached after the using blocks close the document and the stream, so the file is
            // complete when true is returned.
            return true;
        }
    }
}

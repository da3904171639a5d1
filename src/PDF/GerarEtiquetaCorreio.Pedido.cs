/*
 * Builds the picking slip from two order queries plus the client's delivery address. The first
 * item row supplies client, seller, observation and volumes. The header query supplies only the
 * client code for the address lookup. Items are sorted by the column a global setting picks and
 * written as a five-column A4 table with a piece total. Returns false without writing a file when
 * the order has no item rows, and true once the PDF is written.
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
        /// The order's picking slip: the order, client, seller, delivery address, and each item
        /// with its ordered and confirmed quantities and a box to tick, in the order global 5010
        /// names (REFERENCIA or the description); written as ROMANEIO_code.pdf in pPasta.
        /// </summary>
        public bool GerarRomaneiro_Separacao(int pPedido, string pPasta)
        {
            DataTable dt = null;
            new AcessoADados.Pedido().RetornaPedidoEItensPorCodigo(pPedido, ref dt, false);
            // An order with no item rows gives no slip: the caller gets false and no folder or
            // file is created.
            if (dt.Rows.Count == 0) return false;
            // The order's own fields (client, seller, observation, volumes) are read from the
            // first item row.
            DataRow pedido = dt.Rows[0];
            DataRow cabecalho = null, endereco = null;
            new AcessoADados.Pedido().RetornarPedidoPorCodigo(pPedido, ref cabecalho);
            // The address lookup needs both the client and the order; a null result only drops the
            // Entrega line.
            new AcessoADados.Cliente().RetornarEnderecoEntregaPorClienteEPedido(Convert.ToInt32(cabecalho["ped_cliente_IN"]), pPedido, ref endereco);
            // ordem is a column name used as the sort in Select below: "REFERENCIA" sorts by
            // product reference, and any other value sorts by the description column.
            string ordem = new AcessoADados.Global().RetornarValorPorCodigo(5010) == "REFERENCIA" ? "pro_referencia_CH" : "Produto_Cor_Tamanho_110";

            Font fonte = FontFactory.GetFont("Arial", 9);
            Font negrito = FontFactory.GetFont("Arial", 9, Font.BOLD);
            string pasta = Util.UtilGeral.Pasta(pPasta);
            Directory.CreateDirectory(pasta);
            using (FileStream fs = new FileStream(Path.Combine(pasta, "ROMANEIO_" + pPedido + ".pdf"), FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(PageSize.A4, 25f, 25f, 25f, 25f))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                Paragraph titulo = new Paragraph("ROMANEIO DE SEPARAÇÃO - PEDIDO Nº " + pPedido, FontFactory.GetFont("Arial", 12, Font.BOLD));
                titulo.Alignment = Element.ALIGN_CENTER;
                doc.Add(titulo);
                doc.Add(new Paragraph("Cliente: " + pedido["cli_nome_VC"] + "   CPF/CNPJ: " + pedido["CNPJCPF"] + "   Telefone: " + pedido["cli_telefone_VC"], fonte));
                doc.Add(new Paragraph("Vendedor: " + pedido["ven_nome_VC"] + "   Impresso em: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), fonte));
                if (endereco != null)
                    doc.Add(new Paragraph("Entrega: " + endereco["end_logradouro_VC"] + ", " + endereco["end_numero_VC"] + " " + endereco["end_complemento_VC"] + " - " +
                        endereco["end_bairro_VC"] + " - " + endereco["cid_nome_VC"] + " - CEP " + endereco["end_cep_VC"], fonte));
                doc.Add(new Paragraph("Observação: " + pedido["ped_observacao_VC"], fonte));
                doc.Add(new Paragraph(" ", fonte));

                PdfPTable itens = new PdfPTable(5) { WidthPercentage = 100 };
                itens.SetWidths(new float[] { 15f, 55f, 10f, 10f, 10f });
                foreach (string c in new[] { "Referência", "Produto", "Qtd.", "Conferido", "Separado" })
                    itens.AddCell(new PdfPCell(new Phrase(c, negrito)));
                double total = 0;
                // The empty filter keeps every item row; only their order changes.
                foreach (DataRow r in dt.Select("", ordem))
                {
                    itens.AddCell(new PdfPCell(new Phrase(r["pro_referencia_CH"].ToString(), fonte)));
                    itens.AddCell(new PdfPCell(new Phrase(r["Produto_Cor_Tamanho_110"].ToString(), fonte)));
                    // N0 shows whole numbers, so a quantity of 2.6 prints as 3 while the total
                    // still adds 2.6.
                    itens.AddCell(new PdfPCell(new Phrase(Convert.ToDouble(r["ite_quantidade_DB"]).ToString("N0"), fonte)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    itens.AddCell(new PdfPCell(new Phrase(Convert.ToDouble(r["ite_conferido_DB"]).ToString("N0"), fonte)) { HorizontalAlignment = Element.ALIGN_RIGHT });
                    // The last column is an empty box to be ticked by hand while separating.
                    itens.AddCell(new PdfPCell(new Phrase("[   ]", fonte)) { HorizontalAlignment = Element.ALIGN_CENTER });
                    total += Convert.ToDouble(r["ite_quantidade_DB"]);
                }
                doc.Add(itens);
                // The piece total sums ordered quantities, not confirmed ones: items of 2 and 3
                // give "Total de peças: 5".
                doc.Add(new Paragraph("Total de peças: " + total.ToString("N0") + "   Volumes: " + pedido["ped_volume_IN"], negrito));
            }
            return true;
        }
    }
}

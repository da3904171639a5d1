/*
 * Loads a financial title and its instalments, then the company and the title's category, from the
 * data layer. It lays them out as an A4 PDF with a header, a title block, an instalment table and
 * open/settled totals, then opens the file. The title must exist before anything else is read. An
 * empty instalment list leaves the condition blank and the count at zero. Each call writes a new
 * timestamped file, so earlier reports are not overwritten.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// The single-title report: the company, the title (party, emission, category, value,
        /// payment) and each of its instalments with its due date, values and settlement, written
        /// under erp-relatorios/ in the temporary folder and opened with the system's file viewer.
        /// </summary>
        public void GerarRelatorioFinanceiro(int pCodigo)
        {
            DataRow titulo = null;
            DataTable dtParcelas = null;
            new AcessoADados.Financeiro().RetornarTituloPorCodigo(pCodigo, ref titulo);
            // A missing title stops here with an exception, before any file is created.
            if (titulo == null)
                throw new ArgumentException("Título " + pCodigo + " não encontrado.");
            new AcessoADados.Financeiro().RetornarParcelasPorTitulo(pCodigo, ref dtParcelas);
            // Select() with no filter returns every instalment row as an array. Its length gives
            // the "Parcelas" count and the "n/total" labels, and its first row gives the
            // condition.
            DataRow[] parcelas = dtParcelas.Select();

            DataRow empresa = null;
            new AcessoADados.Empresa().RetornaEmpresaPorCodigo(dllConexao.Ambiente.ObterInstancia().Empresa, ref empresa);
            string natureza = "";
            DataRow drNatureza = null;
            // A null category column is sent as code 0; when no category row comes back, Categoria
            // stays empty.
            new AcessoADados.Natureza().RetornarNaturezaPorCodigo(Convert.ToInt32(titulo["mof_natureza_IN"] == DBNull.Value ? 0 : titulo["mof_natureza_IN"]), ref drNatureza);
            if (drNatureza != null)
                natureza = drNatureza["nat_nome_VC"].ToString();

            Font fonte = FontFactory.GetFont("Arial", 8);
            Font negrito = FontFactory.GetFont("Arial", 8, Font.BOLD);
            DateTime dia;
            // DBNull and other values that do not parse as dates become empty text; dia is only
            // the out target shared by every call.
            Func<object, string> data = v => DateTime.TryParse(v.ToString(), out dia) ? dia.ToString("dd/MM/yyyy") : "";
            string pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
            Directory.CreateDirectory(pasta);
            // The timestamp down to milliseconds keeps repeated reports of the same title from
            // writing to the same file name.
            string arquivo = Path.Combine(pasta, "FIN_" + pCodigo + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".pdf");

            using (FileStream fs = new FileStream(arquivo, FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(PageSize.A4, 25f, 25f, 25f, 25f))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                PdfPTable cabecalho = new PdfPTable(2) { WidthPercentage = 100 };
                cabecalho.SetWidths(new float[] { 75f, 25f });
                // The conditional covers the whole concatenation, so without a company row the
                // left header cell is blank rather than showing bare labels.
                cabecalho.AddCell(new PdfPCell(new Phrase(empresa == null ? "" : empresa["emp_nomefantasia_VC"] + Environment.NewLine + "CNPJ: " + empresa["emp_cnpj_VC"] +
                    Environment.NewLine + "Telefone: " + empresa["emp_telefone_VC"] + "  Email: " + empresa["emp_email_VC"], fonte)) { Border = Rectangle.NO_BORDER });
                cabecalho.AddCell(new PdfPCell(new Phrase("Usuário: " + dllConexao.Ambiente.ObterInstancia().NomeUsuario + Environment.NewLine +
                    "Data: " + DateTime.Now.ToString("dd/MM/yyyy"), fonte)) { Border = Rectangle.NO_BORDER });
                doc.Add(cabecalho);

                // The flag picks the heading: true gives "A RECEBER", false gives "A PAGAR".
                bool receber = Convert.ToBoolean(titulo["mof_receber_BT"]);
                Paragraph nome = new Paragraph("TÍTULO " + (receber ? "A RECEBER" : "A PAGAR") + " Nº " + pCodigo, FontFactory.GetFont("Arial", 12, Font.BOLD));
                nome.Alignment = Element.ALIGN_CENTER;
                doc.Add(nome);
                doc.Add(new Paragraph(" ", fonte));

                PdfPTable dados = new PdfPTable(4) { WidthPercentage = 100 };
                // Each pair fills a label cell and a value cell, so the four-column table holds
                // two fields per row; the eight pairs make four rows.
                foreach (string[] par in new[] {
                    new[] { "Título:", titulo["mof_titulo_VC"].ToString() }, new[] { titulo["TipoPessoa"] + ":", titulo["codigo_IN"] + " - " + titulo["nome_VC"] },
                    new[] { "Emissão:", data(titulo["mof_dataemissao_DT"]) }, new[] { "Valor:", Convert.ToDouble(titulo["mof_valor_DB"]).ToString("C") },
                    new[] { "Categoria:", natureza }, new[] { "Condição:", parcelas.Length == 0 ? "" : parcelas[0]["con_descricao_VC"].ToString() },
                    new[] { "Incluído por:", titulo["mof_usuarioinclusao_VC"].ToString() }, new[] { "Parcelas:", parcelas.Length.ToString() } })
                {
                    dados.AddCell(new PdfPCell(new Phrase(par[0], negrito)) { Border = Rectangle.NO_BORDER });
                    dados.AddCell(new PdfPCell(new Phrase(par[1], fonte)) { Border = Rectangle.NO_BORDER });
                }
                doc.Add(dados);
                doc.Add(new Paragraph(" ", fonte));

                string[] titulos = { "Parcela", "Vencimento", "Forma Pgto.", "Banco", "Valor", "Acréscimo", "Desconto", "Líquido", "Situação", "Baixa", "Valor Baixa" };
                // HeaderRows = 1 repeats the grey title row on each page the instalment table
                // spans.
                PdfPTable tabela = new PdfPTable(titulos.Length) { WidthPercentage = 100, HeaderRows = 1 };
                tabela.SetWidths(new float[] { 7f, 10f, 13f, 10f, 9f, 9f, 9f, 9f, 8f, 9f, 9f });
                foreach (string t in titulos)
                    tabela.AddCell(new PdfPCell(new Phrase(t, negrito)) { BackgroundColor = new BaseColor(220, 220, 220) });
                // Net values are split only by the settlement flag, so inactive instalments also
                // count toward these totals.
                double aberto = 0, baixado = 0;
                foreach (DataRow p in parcelas)
                {
                    bool estaBaixada = Convert.ToBoolean(p["par_baixado_BT"]);
                    double liquido = Convert.ToDouble(p["par_valorliquido_DB"]);
                    if (estaBaixada) baixado += liquido; else aberto += liquido;
                    // The checks run in order: inactive, then settled, then due date. An active,
                    // unsettled instalment due yesterday shows "Vencida", and one due today shows
                    // "Aberta".
                    string situacao = !Convert.ToBoolean(p["par_ativo_BT"]) ? "Inativa" : (estaBaixada ? "Baixada" :
                        (Convert.ToDateTime(p["par_vencimento_DT"]).Date < DateTime.Today ? "Vencida" : "Aberta"));
                    // The first field reads "2/3" for instalment 2 of three; the settled amount
                    // appears only when the instalment is settled.
                    string[] valores = { p["par_parcela_IN"] + "/" + parcelas.Length, data(p["par_vencimento_DT"]), p["fop_descricao_VC"].ToString(), p["ban_nome_VC"].ToString(),
                        Convert.ToDouble(p["par_valor_DB"]).ToString("C"), Convert.ToDouble(p["par_acrescimo_DB"]).ToString("C"),
                        Convert.ToDouble(p["par_desconto_DB"]).ToString("C"), liquido.ToString("C"), situacao, data(p["par_databaixa_DT"]),
                        estaBaixada ? Convert.ToDouble(p["par_totalbaixa_DB"]).ToString("C") : "" };
                    // Indices 4 to 7 and 10 hold the money columns and are right-aligned; && binds
                    // before ||, so the test reads (4..7) or 10.
                    for (int i = 0; i < valores.Length; i++)
                        tabela.AddCell(new PdfPCell(new Phrase(valores[i], fonte)) { HorizontalAlignment = i >= 4 && i <= 7 || i == 10 ? Element.ALIGN_RIGHT : Element.ALIGN_LEFT });
                }
                doc.Add(tabela);
                // Example: a settled instalment of 100 net and an open one of 50 give "Em aberto"
                // 50 and "Baixado" 100, formatted as currency of the current culture.
                Paragraph totais = new Paragraph("Em aberto: " + aberto.ToString("C") + "    Baixado: " + baixado.ToString("C"), negrito);
                totais.Alignment = Element.ALIGN_RIGHT;
                doc.Add(totais);
                // Closing inside the using finishes the PDF before the stream is disposed and
                // before the viewer below opens the file.
                doc.Close();
            }

            // Mono's Process.Start on a file that is not a program does not open it; the system's
            // file viewer is run instead.
            Process.Start(new ProcessStartInfo("xdg-open", "\"" + arquivo + "\"") { UseShellExecute = false });
        }
    }
}

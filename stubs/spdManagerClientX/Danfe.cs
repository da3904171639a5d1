// Part of the tax service stand-in (Servico.cs): writes the DANFE of a tx2 (issuer, key and
// protocol, recipient, items, totals, carrier, instalments, additional texts) and the PDF of the
// correction letters recorded for a key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace spdManagerClientX
{
    internal static class Danfe
    {
        static readonly Font Pequena = FontFactory.GetFont("Helvetica", 7);
        static readonly Font Normal = FontFactory.GetFont("Helvetica", 8);
        static readonly Font Negrito = FontFactory.GetFont("Helvetica", 9, Font.BOLD);

        static PdfPCell Celula(string pTitulo, string pValor, int pColunas = 1)
        {
            Phrase frase = new Phrase();
            frase.Add(new Chunk(pTitulo + "\n", Pequena));
            frase.Add(new Chunk(pValor ?? "", Normal));
            return new PdfPCell(frase) { Colspan = pColunas, PaddingBottom = 4 };
        }

        static PdfPTable Quadro(string pTitulo, int pColunas)
        {
            PdfPTable t = new PdfPTable(pColunas) { WidthPercentage = 100, SpacingBefore = 6 };
            t.AddCell(new PdfPCell(new Phrase(pTitulo, Negrito)) { Colspan = pColunas, Border = Rectangle.NO_BORDER });
            return t;
        }

        static string Valor(string pValor)
        {
            return DocumentoTx2.Numero(pValor).ToString("N2", new CultureInfo("pt-BR"));
        }

        static string Formatar(string pChave)
        {
            List<string> grupos = new List<string>();
            for (int i = 0; i < pChave.Length; i += 4) grupos.Add(pChave.Substring(i, Math.Min(4, pChave.Length - i)));
            return string.Join(" ", grupos);
        }

        public static void Gerar(DocumentoTx2 pDoc, string pChave, Dictionary<string, string> pSituacao, string pArquivo)
        {
            using (FileStream fs = new FileStream(pArquivo, FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(PageSize.A4, 20f, 20f, 20f, 20f))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                // An NFC-e gets this same A4 layout with only its title changed, and no QR code,
                // which the NFC-e DANFE of the tax standard carries.
                bool nfce = pDoc["mod_B06"] == "65";

                PdfPTable topo = new PdfPTable(3) { WidthPercentage = 100 };
                topo.SetWidths(new float[] { 45f, 20f, 35f });
                topo.AddCell(Celula("EMITENTE", pDoc["xNome_C03"] + "\n" + pDoc["xLgr_C06"] + ", " + pDoc["nro_C07"] + " - " + pDoc["xBairro_C09"] +
                    "\n" + pDoc["xMun_C11"] + " - " + pDoc["UF_C12"] + "  CEP " + pDoc["CEP_C13"] + "\nCNPJ " + pDoc["CNPJ_C02"] + "  IE " + pDoc["IE_C17"]));
                topo.AddCell(new PdfPCell(new Phrase((nfce ? "DANFE NFC-e" : "DANFE") + "\n" + (pDoc["tpNF_B11"] == "0" ? "0 - ENTRADA" : "1 - SAÍDA") +
                    "\nNº " + pDoc["nNF_B08"] + "\nSÉRIE " + pDoc["serie_B07"], Negrito)) { HorizontalAlignment = Element.ALIGN_CENTER });
                string protocolo = pSituacao == null ? "PRÉ-VISUALIZAÇÃO - SEM VALOR FISCAL"
                    : pSituacao["situacao"] + " - Protocolo " + pSituacao["protocolo"] + " " + DateTime.Parse(pSituacao["data"]).ToString("dd/MM/yyyy HH:mm:ss");
                // The 44-digit key is printed only as text, in groups of four, with no barcode;
                // the standard DANFE also carries the key as a CODE-128C barcode.
                topo.AddCell(Celula("CHAVE DE ACESSO", Formatar(pChave) + "\n\n" + protocolo));
                topo.AddCell(Celula("NATUREZA DA OPERAÇÃO", pDoc["natOp_B04"], 2));
                topo.AddCell(Celula("EMISSÃO", pDoc["dhEmi_B09"]));
                doc.Add(topo);

                PdfPTable dest = Quadro("DESTINATÁRIO / REMETENTE", 4);
                dest.AddCell(Celula("NOME / RAZÃO SOCIAL", pDoc["xNome_E04"], 2));
                dest.AddCell(Celula("CNPJ / CPF", pDoc["CNPJ_E02"] != "" ? pDoc["CNPJ_E02"] : pDoc["CPF_E03"]));
                dest.AddCell(Celula("INSCRIÇÃO ESTADUAL", pDoc["IE_E17"]));
                dest.AddCell(Celula("ENDEREÇO", pDoc["xLgr_E06"] + ", " + pDoc["nro_E07"], 2));
                dest.AddCell(Celula("BAIRRO", pDoc["xBairro_E09"]));
                dest.AddCell(Celula("CEP", pDoc["CEP_E13"]));
                dest.AddCell(Celula("MUNICÍPIO", pDoc["xMun_E11"], 2));
                dest.AddCell(Celula("UF", pDoc["UF_E12"]));
                dest.AddCell(Celula("FONE", pDoc["fone_E16"]));
                doc.Add(dest);

                if (pDoc.Partes.Count > 0)
                {
                    PdfPTable fatura = Quadro("FATURA / DUPLICATAS", 3);
                    foreach (Dictionary<string, string> parte in pDoc.Partes)
                    {
                        parte.TryGetValue("nDup_Y08", out string n); parte.TryGetValue("dVenc_Y09", out string d); parte.TryGetValue("vDup_Y10", out string v);
                        fatura.AddCell(Celula("Nº " + n, "Venc. " + d + "  R$ " + Valor(v), 3));
                    }
                    doc.Add(fatura);
                }

                PdfPTable totais = Quadro("CÁLCULO DO IMPOSTO", 6);
                totais.AddCell(Celula("VALOR DOS PRODUTOS", Valor(pDoc["vProd_W07"])));
                totais.AddCell(Celula("VALOR DO FRETE", Valor(pDoc["vFrete_W08"])));
                totais.AddCell(Celula("DESCONTO", Valor(pDoc["vDesc_W10"])));
                totais.AddCell(Celula("VALOR DO IPI", Valor(pDoc["vIPI_W12"])));
                totais.AddCell(Celula("OUTRAS DESPESAS", Valor(pDoc["vOutro_W15"])));
                totais.AddCell(Celula("VALOR TOTAL DA NOTA", Valor(pDoc["vNF_W16"])));
                doc.Add(totais);

                PdfPTable transp = Quadro("TRANSPORTADOR / VOLUMES TRANSPORTADOS", 6);
                transp.AddCell(Celula("RAZÃO SOCIAL", pDoc["xNome_X06"], 2));
                transp.AddCell(Celula("FRETE POR CONTA", pDoc["modFrete_X02"]));
                transp.AddCell(Celula("QUANTIDADE / ESPÉCIE", pDoc["qVol_X27"] + " " + pDoc["esp_X28"]));
                transp.AddCell(Celula("PESO BRUTO", pDoc["pesoB_X32"]));
                transp.AddCell(Celula("PESO LÍQUIDO", pDoc["pesoL_X31"]));
                doc.Add(transp);

                string[] titulos = { "CÓDIGO", "DESCRIÇÃO", "NCM", "CFOP", "UN", "QUANT.", "V. UNIT.", "V. TOTAL" };
                string[] campos = { "cProd_I02", "xProd_I04", "NCM_I05", "CFOP_I08", "uCom_I09", "qCom_I10", "vUnCom_I10a", "vProd_I11" };
                PdfPTable itens = Quadro("DADOS DOS PRODUTOS / SERVIÇOS", titulos.Length);
                itens.SetWidths(new float[] { 10f, 36f, 10f, 7f, 6f, 9f, 11f, 11f });
                foreach (string t in titulos) itens.AddCell(new PdfPCell(new Phrase(t, Pequena)));
                foreach (Dictionary<string, string> item in pDoc.Itens)
                    for (int i = 0; i < campos.Length; i++)
                    {
                        item.TryGetValue(campos[i], out string v);
                        itens.AddCell(new PdfPCell(new Phrase(i >= 5 ? Valor(v) : v, Normal)));
                    }
                doc.Add(itens);

                PdfPTable adicionais = Quadro("DADOS ADICIONAIS", 1);
                adicionais.AddCell(Celula("INFORMAÇÕES COMPLEMENTARES", pDoc["infCpl_Z03"] + (pDoc["infAdFisco_Z02"] != "" ? "\n" + pDoc["infAdFisco_Z02"] : "")));
                doc.Add(adicionais);
            }
        }

        public static void GerarCartaDeCorrecao(string pChave, string[] pEventos, string pArquivo)
        {
            using (FileStream fs = new FileStream(pArquivo, FileMode.Create, FileAccess.Write))
            using (Document doc = new Document(PageSize.A4, 30f, 30f, 30f, 30f))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph("CARTA DE CORREÇÃO ELETRÔNICA", Negrito));
                doc.Add(new Paragraph("Chave de acesso: " + Formatar(pChave), Normal));
                foreach (string evento in pEventos)
                {
                    string[] partes = evento.Split(new[] { '|' }, 3);
                    if (partes.Length < 3) continue;
                    doc.Add(new Paragraph("\nSequência " + partes[0] + " - " + partes[1], Negrito));
                    doc.Add(new Paragraph(partes[2], Normal));
                }
            }
        }
    }
}

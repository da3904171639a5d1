// Stand-in for the tax authority's NF-e/NFC-e service behind the client component. It reads the
// tx2 it is sent (lines "campo_ID=valor", items between INCLUIRITEM and SALVARITEM, instalments
// between INCLUIRPARTE and SALVARPARTE), checks it, computes the 44-digit access key, and keeps
// each document in a local folder: $ERP_SEFAZ (default: "sefaz" under the working folder), one
// sub-folder per issuer CNPJ holding <key>.tx2, <key>.situacao and <key>.cce. It answers
// with the access key and situation, resolves and cancels keys, records correction letters and
// writes the DANFE PDF, whose file URL "IMPRIME" returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace spdManagerClientX
{
    internal class DocumentoTx2
    {
        public Dictionary<string, string> Campos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<Dictionary<string, string>> Itens = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> Partes = new List<Dictionary<string, string>>();

        public string this[string pCampo] => Campos.TryGetValue(pCampo, out string v) ? v : "";

        public static DocumentoTx2 Ler(string pTexto)
        {
            DocumentoTx2 doc = new DocumentoTx2();
            Dictionary<string, string> atual = doc.Campos;
            foreach (string bruta in pTexto.Replace("\r\n", "\n").Split('\n'))
            {
                string linha = bruta.Trim();
                string chave = linha.Split('=')[0].Trim().ToUpperInvariant();
                if (chave == "INCLUIRITEM") { atual = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); doc.Itens.Add(atual); continue; }
                if (chave == "INCLUIRPARTE") { atual = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); doc.Partes.Add(atual); continue; }
                if (chave == "SALVARITEM" || chave == "SALVARPARTE") { atual = doc.Campos; continue; }
                int i = linha.IndexOf('=');
                if (i <= 0) continue;
                atual[linha.Substring(0, i).Trim()] = linha.Substring(i + 1).Trim();
            }
            return doc;
        }

        public static double Numero(string pValor)
        {
            double.TryParse(pValor, NumberStyles.Any, CultureInfo.InvariantCulture, out double v);
            return v;
        }

        /// <summary>cUF, AAMM, CNPJ, model, series, number, emission type, numeric code and the mod-11 check digit.</summary>
        public string Chave()
        {
            string emissao = this["dhEmi_B09"];
            string aamm = emissao.Length >= 7 ? emissao.Substring(2, 2) + emissao.Substring(5, 2) : DateTime.Now.ToString("yyMM");
            string cnf = this["cNF_B03"] != "" ? this["cNF_B03"] : this["nNF_B08"];
            string semDigito = Digitos(this["cUF_B02"], 2) + aamm + Digitos(this["CNPJ_C02"], 14) + Digitos(this["mod_B06"], 2) +
                Digitos(this["serie_B07"], 3) + Digitos(this["nNF_B08"], 9) + Digitos(this["tpEmis_B22"] == "" ? "1" : this["tpEmis_B22"], 1) + Digitos(cnf, 8);
            return semDigito + DigitoVerificador(semDigito);
        }

        public static int DigitoVerificador(string pNumero)
        {
            int soma = 0, peso = 2;
            for (int i = pNumero.Length - 1; i >= 0; i--)
            {
                soma += (pNumero[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        static string Digitos(string pValor, int pTamanho)
        {
            string d = new string(pValor.Where(char.IsDigit).ToArray());
            return d.Length > pTamanho ? d.Substring(d.Length - pTamanho) : d.PadLeft(pTamanho, '0');
        }
    }

    internal static class Servico
    {
        const string Autorizado = "Autorizado o uso da NF-e";

        static string Pasta(string pCnpj)
        {
            string raiz = Environment.GetEnvironmentVariable("ERP_SEFAZ");
            if (string.IsNullOrEmpty(raiz)) raiz = Path.Combine(Environment.CurrentDirectory, "sefaz");
            string pasta = Path.Combine(raiz, new string((pCnpj ?? "").Where(char.IsDigit).ToArray()));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        /// <summary>The folder of a key is that of the CNPJ it carries (digits 7 to 20).</summary>
        static string Arquivo(string pChave, string pExtensao)
        {
            pChave = (pChave ?? "").Trim();
            return Path.Combine(Pasta(pChave.Length == 44 ? pChave.Substring(6, 14) : "0"), pChave + pExtensao);
        }

        static Dictionary<string, string> LerSituacao(string pChave)
        {
            string arquivo = Arquivo(pChave, ".situacao");
            if (!File.Exists(arquivo)) return null;
            return DocumentoTx2.Ler(File.ReadAllText(arquivo)).Campos;
        }

        static void GravarSituacao(string pChave, Dictionary<string, string> pSituacao)
        {
            File.WriteAllText(Arquivo(pChave, ".situacao"), string.Join("\n", pSituacao.Select(p => p.Key + "=" + p.Value)));
        }

        /// <summary>
        /// Only these few checks can reject a document in this stub, whereas the tax authority also
        /// rejects documents for reasons never tested here, such as an invalid schema or signature,
        /// so a tx2 that passes here may still be refused there.
        /// </summary>
        static string Validar(DocumentoTx2 pDoc)
        {
            if (pDoc["CNPJ_C02"].Count(char.IsDigit) != 14) return "Rejeicao: CNPJ do emitente invalido";
            if (pDoc["mod_B06"] != "65" && pDoc["CNPJ_E02"] == "" && pDoc["CPF_E03"] == "") return "Rejeicao: Destinatario sem CNPJ ou CPF";
            if (pDoc.Itens.Count == 0) return "Rejeicao: Documento sem itens";
            double produtos = pDoc.Itens.Sum(i => DocumentoTx2.Numero(i.TryGetValue("vProd_I11", out string v) ? v : ""));
            if (Math.Abs(produtos - DocumentoTx2.Numero(pDoc["vProd_W07"])) > 0.01)
                return "Rejeicao: Total dos produtos difere do somatorio dos itens";
            double total = DocumentoTx2.Numero(pDoc["vProd_W07"]) - DocumentoTx2.Numero(pDoc["vDesc_W10"]) + DocumentoTx2.Numero(pDoc["vFrete_W08"]) +
                DocumentoTx2.Numero(pDoc["vIPI_W12"]) + DocumentoTx2.Numero(pDoc["vOutro_W15"]);
            if (Math.Abs(total - DocumentoTx2.Numero(pDoc["vNF_W16"])) > 0.01)
                return "Rejeicao: Total da NF-e difere do somatorio dos valores";
            return "";
        }

        public static spdRetEnvioListX Enviar(string pTx2, string pModelo)
        {
            DocumentoTx2 doc = DocumentoTx2.Ler(pTx2);
            if (doc["Documento"].StartsWith("CCE", StringComparison.OrdinalIgnoreCase))
                return CartaDeCorrecao(doc);

            spdRetEnvioListX ret = new spdRetEnvioListX { Status = TStatus.Sucesso, Mensagem = "Lote processado" };
            if (doc["mod_B06"] == "") doc.Campos["mod_B06"] = pModelo;
            string chave = doc.Chave();
            Dictionary<string, string> anterior = LerSituacao(chave);
            if (anterior != null && anterior["situacao"] != "REJEITADA")
            {
                ret.Status = TStatus.Falha;
                ret.NomeExcecao = "EDuplicidade";
                ret.Mensagem = pModelo == "65" ? "Já existe uma nota cadastrada com a chave: " + chave + "."
                    : "Duplicidade. Chave: " + chave + " que existe no banco de dados. E não pode ser alterada. Consulte a nota emitida.";
                return ret;
            }
            string erro = Validar(doc);
            Dictionary<string, string> situacao = new Dictionary<string, string>
            {
                ["situacao"] = erro == "" ? "AUTORIZADA" : "REJEITADA",
                ["mensagem"] = erro == "" ? Autorizado : erro,
                ["data"] = DateTime.Now.ToString("o"),
                ["protocolo"] = erro == "" ? "1" + chave.Substring(0, 2) + DateTime.Now.ToString("yy") + chave.Substring(25, 9) + chave.Substring(43) : ""
            };
            File.WriteAllText(Arquivo(chave, ".tx2"), pTx2);
            GravarSituacao(chave, situacao);
            ret.Itens.Add(new spdRetEnvioItemX { Chave = chave, Mensagem = situacao["mensagem"], Situacao = situacao["situacao"] });
            // An NFC-e batch that was processed carries no message of its own: the sale screen reads one as a failure.
            if (pModelo == "65") ret.Mensagem = null;
            return ret;
        }

        static spdRetEnvioListX CartaDeCorrecao(DocumentoTx2 pDoc)
        {
            string chave = pDoc["ChaveNota"];
            Dictionary<string, string> situacao = LerSituacao(chave);
            spdRetEnvioListX ret = new spdRetEnvioListX { Status = TStatus.Falha, NomeExcecao = "ERejeicao" };
            if (situacao == null || situacao["situacao"] != "AUTORIZADA")
                ret.Mensagem = "Rejeicao: NF-e nao autorizada para a chave " + chave;
            else if (pDoc["Correcao"].Length < 15)
                ret.Mensagem = "Rejeicao: Correcao com menos de 15 caracteres";
            else
            {
                File.AppendAllText(Arquivo(chave, ".cce"), pDoc["SeqEvento"] + "|" + pDoc["dhEvento"] + "|" + pDoc["Correcao"] + "\n");
                ret.Status = TStatus.Sucesso;
                ret.NomeExcecao = "";
                ret.Mensagem = "Lote processado";
                ret.Itens.Add(new spdRetEnvioItemX { Chave = chave, Mensagem = "Evento registrado e vinculado a NF-e", Situacao = "REGISTRADO" });
            }
            return ret;
        }

        public static spdRetResolveX Resolver(string pCnpj, string pChave)
        {
            Dictionary<string, string> situacao = LerSituacao(pChave);
            if (situacao == null)
                return new spdRetResolveX { Status = TStatus.Falha, Chave = pChave, Mensagem = "Rejeicao: NF-e nao consta na base de dados da SEFAZ" };
            return new spdRetResolveX { Status = TStatus.Sucesso, Chave = pChave, Mensagem = situacao["mensagem"] };
        }

        public static spdRetCancelamentoX Cancelar(string pCnpj, string pJustificativa, string pChave)
        {
            Dictionary<string, string> situacao = LerSituacao(pChave);
            spdRetCancelamentoX ret = new spdRetCancelamentoX { Status = TStatus.Falha, NomeExcecao = "ERejeicao" };
            if (situacao == null || situacao["situacao"] != "AUTORIZADA")
                ret.Mensagem = "Rejeicao: NF-e nao autorizada para a chave " + pChave;
            else if ((pJustificativa ?? "").Trim().Length < 15)
                ret.Mensagem = "Rejeicao: Justificativa com menos de 15 caracteres";
            else if (DateTime.Now - DateTime.Parse(situacao["data"], null, DateTimeStyles.RoundtripKind) > TimeSpan.FromHours(24))
            {
                ret.Status = TStatus.Sucesso;
                ret.NomeExcecao = "";
                ret.Mensagem = "Rejeicao: Prazo de Cancelamento Superior ao Previsto na Legislacao";
            }
            else
            {
                situacao["situacao"] = "CANCELADA";
                situacao["mensagem"] = "Cancelamento de NF-e homologado";
                situacao["justificativa"] = pJustificativa.Trim();
                situacao["protocolocancelamento"] = "2" + pChave.Substring(0, 2) + DateTime.Now.ToString("yyMMddHHmmss");
                GravarSituacao(pChave, situacao);
                ret.Status = TStatus.Sucesso;
                ret.NomeExcecao = "";
                ret.Mensagem = situacao["mensagem"];
                ret.NumeroProtocolo = situacao["protocolocancelamento"];
            }
            return ret;
        }

        /// <summary>
        /// "IMPRIME" with key=value lines (chavenota, Documento=CCe) or a form body (arquivo = a
        /// URL-encoded tx2 to preview): writes the PDF and returns its file URL.
        /// </summary>
        public static string Executar(string pCnpj, string pComando, string pParametros)
        {
            if (!string.Equals(pComando, "IMPRIME", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Comando desconhecido: " + pComando);
            Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool formulario = pParametros.Contains("arquivo=");
            foreach (string parte in formulario ? pParametros.Split('&') : pParametros.Replace("\r\n", "\n").Split('\n'))
            {
                int i = parte.IndexOf('=');
                if (i > 0) p[parte.Substring(0, i).Trim()] = formulario ? HttpUtility.UrlDecode(parte.Substring(i + 1)) : parte.Substring(i + 1).Trim();
            }

            string pdf;
            if (p.ContainsKey("arquivo"))
            {
                DocumentoTx2 doc = DocumentoTx2.Ler(p["arquivo"]);
                pdf = Path.Combine(Pasta(doc["CNPJ_C02"]), "previa_" + doc.Chave() + ".pdf");
                Danfe.Gerar(doc, doc.Chave(), null, pdf);
            }
            else
            {
                string chave = p.TryGetValue("chavenota", out string c) ? c : "";
                Dictionary<string, string> situacao = LerSituacao(chave);
                if (situacao == null || situacao["situacao"] == "REJEITADA")
                    throw new FileNotFoundException("Documento não autorizado: " + chave);
                if (p.TryGetValue("Documento", out string documento) && documento.Equals("CCe", StringComparison.OrdinalIgnoreCase))
                {
                    string eventos = Arquivo(chave, ".cce");
                    if (!File.Exists(eventos)) throw new FileNotFoundException("Nenhuma carta de correção para a chave " + chave);
                    pdf = Arquivo(chave, "_cce.pdf");
                    Danfe.GerarCartaDeCorrecao(chave, File.ReadAllLines(eventos), pdf);
                }
                else
                {
                    pdf = Arquivo(chave, ".pdf");
                    Danfe.Gerar(DocumentoTx2.Ler(File.ReadAllText(Arquivo(chave, ".tx2"))), chave, situacao, pdf);
                }
            }
            return new Uri(pdf).AbsoluteUri;
        }
    }
}

using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace BrasaTec.Util
{
    public class UtilGeral
    {
        /// <summary>An address as the CEP service answers it.</summary>
        public class EnderecoCompleto
        {
            public string Cep { get; set; }
            public string Logradouro { get; set; }
            public string Complemento { get; set; }
            public string Bairro { get; set; }
            public string Localidade { get; set; }
            public string Uf { get; set; }
            public string Ibge { get; set; }
        }

        /// <summary>
        /// A setting of appSettings; the environment variable ERP_SERVICOS, when set, takes the
        /// place of the local service's address (http://127.0.0.1:8094) in it.
        /// </summary>
        public static string Configuracao(string pChave)
        {
            string valor = ConfigurationManager.AppSettings[pChave] ?? "http://127.0.0.1:8094/";
            string servicos = Environment.GetEnvironmentVariable("ERP_SERVICOS");
            return string.IsNullOrEmpty(servicos) ? valor : valor.Replace("http://127.0.0.1:8094", servicos.TrimEnd('/'));
        }

        public static bool ValidarEMail(string pEmail)
        {
            return Regex.IsMatch(pEmail ?? "", @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>A date as MySQL reads it ("yyyy-MM-dd").</summary>
        public static string FormatarData(DateTime pData)
        {
            return pData.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Fills pEndereco from the CEP service (setting UrlConsultaCEP); an unknown CEP leaves it
        /// empty.
        /// </summary>
        public static void EnderecoPorCEP(string pCEP, ref EnderecoCompleto pEndereco)
        {
            string cep = Regex.Replace(pCEP ?? "", "[^0-9]", "");
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
            {
                string json = web.DownloadString(string.Format(Configuracao("UrlConsultaCEP"), cep));
                if (json.Contains("\"erro\"")) return;
                pEndereco = JsonConvert.DeserializeObject<EnderecoCompleto>(json);
            }
        }

        /// <summary>
        /// Sends a PDF to the named printer (the system's default when empty) through the system's
        /// print command (lp); false when it could not. The file is named by its full path, so lp
        /// needs no working folder (pPasta, which Mono would turn into another path).
        /// </summary>
        public static bool ImprimirPDF(string pArquivo, string pImpressora, string pPasta)
        {
            try
            {
                string arquivo = Path.IsPathRooted(pArquivo) ? pArquivo : Path.Combine(Environment.CurrentDirectory, pArquivo);
                // Under MONO_IOMAP the file was written where the backslashes name folders.
                if (!File.Exists(arquivo) && File.Exists(arquivo.Replace('\\', '/'))) arquivo = arquivo.Replace('\\', '/');
                // Where '/' separates folders (Mono), the quoted argument is read as a shell word:
                // a backslash of the file's name goes doubled.
                if (Path.DirectorySeparatorChar == '/') arquivo = arquivo.Replace("\\", "\\\\");
                ProcessStartInfo info = new ProcessStartInfo("lp", (string.IsNullOrEmpty(pImpressora) ? "" : "-d \"" + pImpressora + "\" ") + "\"" + arquivo + "\"");
                info.UseShellExecute = false;
                using (Process lp = Process.Start(info))
                {
                    lp.WaitForExit();
                    return lp.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The text without accents, cedillas and characters outside printable ASCII (and without '|'), as the NF-e files take it.</summary>
        public static string RetirarCaracteresEspeciais(string pTexto)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (char c in (pTexto ?? "").Normalize(System.Text.NormalizationForm.FormD))
                if (c >= ' ' && c <= '~' && c != '|') s.Append(c);
            return s.ToString();
        }

        /// <summary>
        /// A fixed Windows folder (C:\Torvelia\...) as the folder the files opened in it land in:
        /// under Mono (MONO_IOMAP) the file streams turn its backslashes into folders while
        /// CreateDirectory and GetFiles keep them as plain characters; on Windows the same path.
        /// </summary>
        public static string Pasta(string pPasta)
        {
            return pPasta.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Writes a file at a fixed Windows path so that Mono finds it both where it opens files
        /// (MONO_IOMAP turns the backslashes into folders, made here) and where File.Exists and
        /// the folder listings look (the path as one name, which a move keeps).
        /// </summary>
        public static void GravarArquivo(string pArquivo, byte[] pConteudo)
        {
            string pasta = Path.GetDirectoryName(Pasta(pArquivo));
            if (!string.IsNullOrEmpty(pasta)) Directory.CreateDirectory(pasta);
            if (File.Exists(pArquivo)) File.Delete(pArquivo);
            File.WriteAllBytes(pArquivo, pConteudo);
            if (!File.Exists(pArquivo))
            {
                string temporario = Path.Combine(Environment.CurrentDirectory, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllBytes(temporario, pConteudo);
                File.Move(temporario, pArquivo);
            }
        }
    }
}

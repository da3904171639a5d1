/*
 * Round-trips a file through the local FTP server: the test writes a uniquely named temp file,
 * uploads it, downloads it to a second path and compares the text. It also expects a WebException
 * when downloading a name that does not exist.
 */
using System;
using System.IO;
using BrasaTec.FTP;
using Xunit;

namespace Erp.Tests
{
    /// <summary>Against vsftpd on 127.0.0.1:2121 (tests/ftp.sh), user erpftp.</summary>
    public class FtpTestes
    {
        [Fact]
        public void EnviaEBaixaUmArquivo()
        {
            // The GUID suffix keeps reruns from colliding with files already left on the server.
            string nome = "teste_" + Guid.NewGuid().ToString("N") + ".txt";
            string origem = Path.Combine(Path.GetTempPath(), nome);
            string destino = origem + ".baixado";
            File.WriteAllText(origem, "conteúdo do arquivo enviado");

            ftp.EnviarArquivoFTP(origem, "ftp://127.0.0.1:2121/" + nome, "erpftp", "erpftp");
            ftp.BaixarArquivoFTP("ftp://127.0.0.1:2121/" + nome, destino, "erpftp", "erpftp");

            Assert.Equal("conteúdo do arquivo enviado", File.ReadAllText(destino));
            // The destination from the successful download is reused, so this only checks that the
            // missing remote file throws.
            Assert.Throws<System.Net.WebException>(() => ftp.BaixarArquivoFTP("ftp://127.0.0.1:2121/nao_existe.txt", destino, "erpftp", "erpftp"));
        }
    }
}

/*
 * Copies files between the local disk and an FTP server through FtpWebRequest, and asks the
 * Windows wininet API whether the machine has a network connection. Each transfer builds its own
 * request with the given credentials in binary mode, then moves bytes through a 2048-byte buffer.
 * No state is shared between calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;

namespace BrasaTec.FTP
{
    public class ftp
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out Int32 Description, Int32 ReservedValue);

        /// <summary>
        /// True when wininet reports a connection; the connection flags written to Description are
        /// discarded.
        /// </summary>
        public static bool IsConnected()
        {
            Int32 Description;
            return InternetGetConnectedState(out Description, 0);
        }

        public static void BaixarArquivoFTP(string url, string local, string usuario, string senha)
        {
            try
            {
                FtpWebRequest conexao = (FtpWebRequest)WebRequest.Create(new Uri(url));
                conexao.Method = WebRequestMethods.Ftp.DownloadFile;
                conexao.Credentials = new NetworkCredential(usuario, senha);
                conexao.UseBinary = true;

                // GetResponse sends the download command, and FTP errors surface here as a
                // WebException that the catch passes on to the caller.
                using (FtpWebResponse resposta = (FtpWebResponse)conexao.GetResponse())
                {
                    using (Stream fluxo = resposta.GetResponseStream())
                    {
                        // FileMode.Create replaces any existing local file, so a partial earlier
                        // copy is overwritten.
                        using (FileStream fluxo2 = new FileStream(local, FileMode.Create))
                        {
                            byte[] buffer = new byte[2048]; // 2K
                            int quantidade = fluxo.Read(buffer, 0, buffer.Length);
                            // Read returns 0 only at end of stream; a 5000-byte file is written in
                            // reads of 2048, 2048 and 904 bytes.
                            while (quantidade > 0)
                            {
                                fluxo2.Write(buffer, 0, quantidade);
                                quantidade = fluxo.Read(buffer, 0, buffer.Length);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public static void EnviarArquivoFTP(string arquivo, string url, string usuario, string senha)
        {
            try
            {
                FileInfo arquivoFtp = new FileInfo(arquivo);
                FtpWebRequest conexao = (FtpWebRequest)WebRequest.Create(new Uri(url));
                conexao.Method = WebRequestMethods.Ftp.UploadFile;
                conexao.Credentials = new NetworkCredential(usuario, senha);
                conexao.UseBinary = true;
                // The size has to be set before GetRequestStream opens the upload.
                conexao.ContentLength = arquivoFtp.Length;

                int tamanhoBuffer = 2048;
                byte[] buffer = new byte[tamanhoBuffer];
                int ltd;
                int ilenth = 0;
                using (FileStream fluxo = arquivoFtp.OpenRead())
                {
                    using (var stream = conexao.GetRequestStream())
                    {
                        // Loops until the count of bytes sent equals the size read from FileInfo.
                        while (ilenth < arquivoFtp.Length)
                        {
                            ltd = fluxo.Read(buffer, 0, tamanhoBuffer);
                            stream.Write(buffer, 0, ltd);
                            ilenth = ilenth + ltd;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

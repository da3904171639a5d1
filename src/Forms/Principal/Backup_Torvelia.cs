using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using MySqlConnector;

namespace BrasaTec
{
    /// <summary>
    /// Writes the day's backup: a dump of the database (mysqldump) inside the zip
    /// Backup_dd_MM_yyyy.zip in the folder of parameter 1025. Sucesso tells whether it was written.
    /// </summary>
    public class Backup_Torvelia : Form
    {
        public string Login { get; set; }
        public bool Sucesso { get; private set; }

        private Label lblMensagem = new Label();

        public Backup_Torvelia()
        {
            Text = "TORVELIA - Backup";
            ClientSize = new System.Drawing.Size(360, 80);
            StartPosition = FormStartPosition.CenterParent;
            lblMensagem.SetBounds(15, 25, 330, 30);
            lblMensagem.Text = "Realizando o backup, aguarde...";
            Controls.Add(lblMensagem);
            Shown += (s, e) => { Application.DoEvents(); RealizarBackup(); Close(); };
        }

        private void RealizarBackup()
        {
            try
            {
                string arquivo = new Global().RetornarValorPorCodigo(1025) + "Backup_" + DateTime.Today.Date.ToString().Replace("/", "_").Substring(0, 10) + ".zip";
                MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(ConexaoDB.Conexao.StringDeConexao);

                ProcessStartInfo psi = new ProcessStartInfo("mysqldump",
                    "--host=" + cs.Server + " --port=" + cs.Port + " --user=" + cs.UserID + " --password=" + cs.Password + " " + cs.Database);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.CreateNoWindow = true;

                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(arquivo)));
                string temporario = arquivo + ".tmp";
                File.Delete(temporario);
                using (Process dump = Process.Start(psi))
                {
                    using (ZipArchive zip = ZipFile.Open(temporario, ZipArchiveMode.Create))
                    using (Stream entrada = zip.CreateEntry(cs.Database + ".sql").Open())
                        dump.StandardOutput.BaseStream.CopyTo(entrada);
                    string erro = dump.StandardError.ReadToEnd();
                    dump.WaitForExit();
                    if (dump.ExitCode != 0) throw new Exception(erro);
                }
                File.Move(temporario, arquivo);
                Sucesso = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Entre em contato com o suporte.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}

/*
 * Form that e-mails the DANFE PDF of one invoice. The caller sets the connection fields, Chave and
 * Email before showing it, and Load puts the address and a default message into the text boxes.
 * btEnviar_Click checks the address, asks the NFe client for the key's print address, downloads
 * the PDF from it and attaches it. It sends through the SMTP host in SmtpServidor. When that
 * setting is missing or empty, it writes the message as a file into an emails folder under the
 * current directory. Any exception shows its message and leaves the form open.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using BrasaTec.Util;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    /// <summary>
    /// Sends the DANFE of an authorized invoice (Chave) to the client's e-mail, through the mail
    /// server of the setting SmtpServidor (when empty, the message is written into emails/).
    /// </summary>
    public class EmailNFe : Form
    {
        /// <summary>
        /// These six values configure the NFe client used to fetch the DANFE and must be set before
        /// sending.
        /// </summary>
        public string StrCNPJ { get; set; }
        public string StrGrupo { get; set; }
        public string StrLogin { get; set; }
        public string StrSenha { get; set; }
        public string StrServidor { get; set; }
        public string StrPorta { get; set; }
        public string Chave { get; set; }
        public string Email { get; set; }

        private readonly TextBox txtEmail = new TextBox { Name = "txtEmail" };
        private readonly TextBox txtMensagem = new TextBox { Name = "txtMensagem", Multiline = true };

        public EmailNFe()
        {
            Text = "Enviar NFe por E-mail";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 230);
            Controls.Add(new Label { Text = "E-mail", Location = new Point(10, 10), AutoSize = true });
            txtEmail.SetBounds(10, 28, 440, 22);
            Controls.Add(new Label { Text = "Mensagem", Location = new Point(10, 56), AutoSize = true });
            txtMensagem.SetBounds(10, 74, 440, 110);
            Button btEnviar = new Button { Text = "Enviar", Name = "btEnviar" };
            btEnviar.SetBounds(290, 192, 75, 28);
            btEnviar.Click += btEnviar_Click;
            Button btSair = new Button { Text = "Sair", Name = "btSair" };
            btSair.SetBounds(375, 192, 75, 28);
            btSair.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtEmail, txtMensagem, btEnviar, btSair });
            // Runs on first show, so Email and Chave must be set before Show.
            Load += (s, e) =>
            {
                txtEmail.Text = Email;
                txtMensagem.Text = "Segue a NF-e de chave " + Chave + ".";
            };
        }

        private void btEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // The address is checked after trimming, and the same trimmed text becomes the
                // recipient.
                if (!UtilGeral.ValidarEMail(txtEmail.Text.Trim()))
                {
                    MessageBox.Show("Informe um e-mail válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                spdManagerClientX.spdNFeClientX nfe = new spdManagerClientX.spdNFeClientX { CNPJ = StrCNPJ, Grupo = StrGrupo, Login = StrLogin, Senha = StrSenha, Servidor = StrServidor, Porta = StrPorta };
                byte[] danfe;
                // With url=1 the IMPRIME call returns an address, which WebClient downloads into
                // memory as the PDF bytes.
                using (WebClient wc = new WebClient())
                    danfe = wc.DownloadData(nfe.Executar("IMPRIME", "grupo=" + StrGrupo + "\r\ncnpj=" + StrCNPJ + "\r\nchavenota=" + Chave + "\r\nurl=1"));
                // The sender address is built from the CNPJ; disposing the message at the end of
                // this block also disposes its attachment stream.
                using (MailMessage mensagem = new MailMessage("nfe-" + StrCNPJ + "@nfe.local", txtEmail.Text.Trim()))
                {
                    mensagem.Subject = "NF-e " + Chave;
                    mensagem.Body = txtMensagem.Text;
                    mensagem.Attachments.Add(new Attachment(new MemoryStream(danfe), Chave + ".pdf", "application/pdf"));
                    // A missing setting is treated the same as an empty one.
                    string servidor = ConfigurationManager.AppSettings["SmtpServidor"] ?? "";
                    SmtpClient smtp = new SmtpClient();
                    // With no server the message is saved as an .eml file in the emails folder,
                    // which CreateDirectory makes when it is absent.
                    if (servidor == "")
                    {
                        smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                        smtp.PickupDirectoryLocation = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "emails")).FullName;
                    }
                    else
                        smtp.Host = servidor;
                    // Send throws on a delivery failure, which the catch shows; the success
                    // message and Close run only after it returns.
                    smtp.Send(mensagem);
                }
                MessageBox.Show("E-mail enviado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace BrasaTec.Forms.CaputarImagem
{
    /// <summary>
    /// Takes a client's picture. The camera is a device: here the picture comes from an image file
    /// the user picks, and Confirmar saves it as PNG where CadastroCliente.CarregarFotoCliente
    /// reads it (the folder "Clientes" of the image bank, named by Identificado).
    /// </summary>
    public class PegaImagem : Form
    {
        private PictureBox pctImagem;
        private Button btSelecionar;
        private Button btConfirmar;
        private Button btCancelar;

        public PegaImagem()
        {
            Text = "Capturar Imagem";
            ClientSize = new Size(420, 340);
            StartPosition = FormStartPosition.CenterParent;
            pctImagem = new PictureBox { Name = "pctImagem", Location = new Point(10, 10), Size = new Size(400, 280), BorderStyle = BorderStyle.FixedSingle, SizeMode = PictureBoxSizeMode.Zoom };
            btSelecionar = new Button { Name = "btSelecionar", Text = "Selecionar Imagem", Location = new Point(10, 300), Size = new Size(130, 28) };
            btConfirmar = new Button { Name = "btConfirmar", Text = "Confirmar", Location = new Point(200, 300), Size = new Size(100, 28) };
            btCancelar = new Button { Name = "btCancelar", Text = "Cancelar", Location = new Point(310, 300), Size = new Size(100, 28) };
            btSelecionar.Click += btSelecionar_Click;
            btConfirmar.Click += btConfirmar_Click;
            btCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { pctImagem, btSelecionar, btConfirmar, btCancelar });
        }

        /// <summary>The file name of the picture: the client's CPF or CNPJ digits.</summary>
        public string Identificado { get; set; }

        /// <summary>True when a picture was saved.</summary>
        public bool Confirmou { get; private set; }

        private void btSelecionar_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Imagens|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) CarregarArquivo(dlg.FileName);
            }
        }

        private void CarregarArquivo(string pArquivo)
        {
            using (FileStream fs = new FileStream(pArquivo, FileMode.Open, FileAccess.Read))
                pctImagem.Image = new Bitmap(Image.FromStream(fs));
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            if (pctImagem.Image == null)
            {
                MessageBox.Show("Selecione a imagem.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Written through a FileStream, as CarregarFotoCliente reads it, so both name the same file
            // wherever the path's separators are mapped.
            string arquivo = @"C:\Torvelia\Banco de Imagens\" + "Clientes" + @"\" + Identificado + ".png";
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo.Replace('\\', Path.DirectorySeparatorChar)));
            using (FileStream fs = new FileStream(arquivo, FileMode.Create))
                pctImagem.Image.Save(fs, ImageFormat.Png);
            Confirmou = true;
            Close();
        }
    }
}

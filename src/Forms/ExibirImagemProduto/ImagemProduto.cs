using BrasaTec.AcessoADados;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BrasaTec.Forms.ExibirImagemProduto
{
    public partial class ImagemProduto : Form
    {
        private string _Referencia;
        private int _intSku;

        public ImagemProduto()
        {
            InitializeComponent();
        }

        public int IntSku
        {
            get => _intSku;
            set => _intSku = value;
        }

        public string Referencia
        {
            get => _Referencia;
            set => _Referencia = value;
        }

        private void ImagemProduto_Load(object sender, EventArgs e)
        {
            try
            {
                //Exibir Imagens do Produto
                //exibir imagem
                lblReferencia.Text = "REF.:" + _Referencia;
                // IntSku and Referencia must be set before the form is shown, since Load reads
                // them once.
                var pURL = new ProdutoCorTamanho().RetornaURLImagemProdutoPorSKU(_intSku);
                var pArquivo = new ProdutoCorTamanho().RetornaImagemLocal(_intSku);
                if (pURL != "")
                    //carregar a imagens da url
                    CarregaURLSKU(pURL);
                else
                    //carregar imagem local informada
                    CarregaImagemLocal(pArquivo.Replace("|", "\\"));
            }
            catch
            {
            }
        }

        private bool CarregaImagemLocal(string pArquivo)
        {
            try
            {
                if (File.Exists(pArquivo))
                {
                    using (var fs = new FileStream(pArquivo, FileMode.Open, FileAccess.Read))
                    {
                    // StretchImage fills 396x354, the designer size, without keeping aspect ratio.
                    pctImagemSKU.Height = 354;
                    pctImagemSKU.Width = 396;
                    pctImagemSKU.SizeMode = PictureBoxSizeMode.StretchImage;
                    using (var img = Image.FromStream(fs))
                        pctImagemSKU.Image = new Bitmap(img);
                    fs.Close();
                    }
                }

                // A missing file also returns true and leaves the picture box empty.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool CarregaURLSKU(string pURL)
        {
            try
            {
                pctImagemSKU.Height = 354;
                pctImagemSKU.Width = 396;
                pctImagemSKU.SizeMode = PictureBoxSizeMode.StretchImage;
                // LoadAsync returns before the download finishes, so true only means loading
                // started; download errors are not caught here.
                pctImagemSKU.LoadAsync(pURL);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

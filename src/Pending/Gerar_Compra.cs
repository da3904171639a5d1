using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Gerar_Compra : Form
    {
        public bool CompraProduto { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }
        public int Codigo { get; set; }

        public Gerar_Compra()
        {
            Text = "Compra";
        }
    }
}

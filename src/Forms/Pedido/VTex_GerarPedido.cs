using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>The e-commerce order screen: opened from the purchases lists; it shows its title only.</summary>
    public class VTex_GerarPedido : Form
    {
        public VTex_GerarPedido()
        {
            Text = "Pedido E-commerce";
        }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public int Codigo { get; set; }
    }
}

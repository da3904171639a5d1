using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class GerarPedido : Form
    {
        public GerarPedido()
        {
            Text = "Pedido";
        }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public int Codigo { get; set; }
    }
}

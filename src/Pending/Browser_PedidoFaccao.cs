using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_PedidoFaccao : Form
    {
        public Browser_PedidoFaccao()
        {
            Text = "Pedido Facção";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class VTex_Browser_Pedido : Form
    {
        public VTex_Browser_Pedido()
        {
            Text = "Pedidos E-Commerce";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class AnaliseGrafica_Pedidos : Form
    {
        public AnaliseGrafica_Pedidos()
        {
            Text = "Análise Gráfica - Pedidos";
        }
    }
}

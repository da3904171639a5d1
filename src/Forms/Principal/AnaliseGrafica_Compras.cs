using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class AnaliseGrafica_Compras : Form
    {
        public AnaliseGrafica_Compras()
        {
            Text = "Análise Gráfica - Produtos";
        }
    }
}

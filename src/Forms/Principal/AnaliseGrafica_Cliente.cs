using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class AnaliseGrafica_Cliente : Form
    {
        public AnaliseGrafica_Cliente()
        {
            Text = "Análise Gráfica - Cliente";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class AnaliseGrafica_Financeiro : Form
    {
        public AnaliseGrafica_Financeiro()
        {
            Text = "Análise Gráfica - Financeiro";
        }
    }
}

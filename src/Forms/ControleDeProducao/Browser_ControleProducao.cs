using System.Windows.Forms;

namespace BrasaTec.Forms.ControleDeProducao
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_ControleProducao : Form
    {
        public Browser_ControleProducao()
        {
            Text = "Control. Dublagem|Corte|Prensa";
        }
    }
}

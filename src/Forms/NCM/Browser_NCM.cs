using System.Windows.Forms;

namespace BrasaTec.Forms.NCM
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_NCM : Form
    {
        public Browser_NCM()
        {
            Text = "Configuração NCM";
        }
    }
}

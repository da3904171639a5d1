using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class BrowserEmpresas : Form
    {
        public BrowserEmpresas()
        {
            Text = "Empresas";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_Devolucao : Form
    {
        public Browser_Devolucao()
        {
            Text = "Devolução ou Troca";
        }
    }
}

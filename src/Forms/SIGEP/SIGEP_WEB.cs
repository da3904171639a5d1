using System.Windows.Forms;

namespace BrasaTec.Forms.SIGEP
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class SIGEP_WEB : Form
    {
        public SIGEP_WEB()
        {
            Text = "Correios - SIGEP WEB";
        }
    }
}

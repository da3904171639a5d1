using System.Windows.Forms;

namespace dllSintegra
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class frmSintegra : Form
    {
        public frmSintegra()
        {
            Text = "SINTEGRA";
        }
    }
}

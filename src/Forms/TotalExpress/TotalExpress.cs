using System.Windows.Forms;

namespace BrasaTec.Forms.TotalExpress
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class TotalExpress : Form
    {
        public TotalExpress()
        {
            Text = "Integração Transp.";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_MatPrima : Form
    {
        public Browser_MatPrima()
        {
            Text = "Matéria-Prima";
        }
    }
}

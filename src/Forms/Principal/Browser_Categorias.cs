using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_Categorias : Form
    {
        public Browser_Categorias()
        {
            Text = "Categorias";
        }
    }
}

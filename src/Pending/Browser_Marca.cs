using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_Marca : Form
    {
        public Browser_Marca()
        {
            Text = "Marca";
        }
    }
}

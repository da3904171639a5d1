using System.Windows.Forms;

namespace BrasaTec.Forms.ContasBancarias
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_ContasBancarias : Form
    {
        public Browser_ContasBancarias()
        {
            Text = "Contas Bancárias";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Consignacao
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_Consignacao : Form
    {
        public Browser_Consignacao()
        {
            Text = "Consignado";
        }
    }
}

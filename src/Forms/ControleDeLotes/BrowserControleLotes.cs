using System.Windows.Forms;

namespace BrasaTec.Forms.ControleDeLotes
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class BrowserControleLotes : Form
    {
        public BrowserControleLotes()
        {
            Text = "Controle de Validade";
        }
    }
}

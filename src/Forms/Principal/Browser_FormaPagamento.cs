using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_FormaPagamento : Form
    {
        public Browser_FormaPagamento()
        {
            Text = "Forma de Pagamento";
        }
    }
}

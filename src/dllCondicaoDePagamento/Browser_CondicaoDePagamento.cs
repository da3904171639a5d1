using System.Windows.Forms;

namespace dllCondicaoDePagamento
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_CondicaoDePagamento : Form
    {
        public Browser_CondicaoDePagamento()
        {
            Text = "Condição de Pagamento";
        }
    }
}

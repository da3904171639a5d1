using System.Windows.Forms;

namespace BrasaTec.Forms.ControleOS
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_ControleOS : Form
    {
        public Browser_ControleOS()
        {
            Text = "Controle de Ordem de Serviço";
        }
    }
}

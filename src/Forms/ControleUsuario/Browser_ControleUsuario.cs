using System.Windows.Forms;

namespace BrasaTec.Forms.ControleUsuario
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_ControleUsuario : Form
    {
        public Browser_ControleUsuario()
        {
            Text = "Controle de Usuários";
        }
    }
}

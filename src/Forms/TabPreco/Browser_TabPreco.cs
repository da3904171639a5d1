using System.Windows.Forms;

namespace BrasaTec.Forms.TabPreco
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_TabPreco : Form
    {
        public Browser_TabPreco()
        {
            Text = "Tabela de Preço";
        }
    }
}

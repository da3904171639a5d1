using System.Windows.Forms;

namespace BrasaTec.Forms.Produto
{
    /// <summary>Screen opened from the product form; it shows its title only.</summary>
    public class AdicionarCampo : Form
    {
        public AdicionarCampo()
        {
            Text = "Configurar Campos";
        }
    }
}

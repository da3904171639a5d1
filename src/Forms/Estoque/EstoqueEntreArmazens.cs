using System.Windows.Forms;

namespace BrasaTec.Forms.Estoque
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class EstoqueEntreArmazens : Form
    {
        public EstoqueEntreArmazens()
        {
            Text = "Estoque entre armazens";
        }
    }
}

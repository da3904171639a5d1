using System.Windows.Forms;

namespace BrasaTec.Forms.ConsultarProduto
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class ConsultarPrecoProduto : Form
    {
        public ConsultarPrecoProduto()
        {
            Text = "Consultar Preço Produto";
        }
    }
}

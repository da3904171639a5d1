using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_ManutencaoProduto : Form
    {
        public Browser_ManutencaoProduto()
        {
            Text = "Manutenção de Produtos";
        }
    }
}

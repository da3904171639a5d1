using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Report choice of the product maintenance screen, which creates it and shows it not; it shows its title only.</summary>
    public class TipoDeRelatorioProduto : Form
    {
        public TipoDeRelatorioProduto()
        {
            Text = "Tipo de Relatório";
        }
    }
}

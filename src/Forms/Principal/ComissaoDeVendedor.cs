using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class ComissaoDeVendedor : Form
    {
        public int Vendedor { get; set; }
        public bool RelatorioParaVendedor { get; set; }

        public ComissaoDeVendedor()
        {
            Text = "Vendas por Vendedor";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.Financeiro
{
    /// <summary>Screen opened from the finance browser; it shows its title only.</summary>
    public class TransferenciaCaixa : Form
    {
        public TransferenciaCaixa()
        {
            Text = "Transferência entre Caixas";
        }
    }
}

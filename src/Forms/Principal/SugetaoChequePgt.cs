using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from the finance browser with the payables grid; it shows its title only.</summary>
    public class SugetaoChequePgt : Form
    {
        public SugetaoChequePgt()
        {
            Text = "Sugestão de Cheques a Pagar";
        }

        public DataGridView TitulosAPagar { get; set; }
    }
}

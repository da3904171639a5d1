using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_Natureza : Form
    {
        public Browser_Natureza()
        {
            Text = "Natureza Financeira";
        }

        public bool BuscaDespesa { get; set; }

        public bool BuscarNatureza { get; set; }

        public bool Confirmou { get; set; }

        public int Nivel { get; set; }

        public int Nivel1 { get; set; }

        public int Nivel2 { get; set; }

        public int Nivel3 { get; set; }
    }
}

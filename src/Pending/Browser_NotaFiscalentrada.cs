using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_NotaFiscalentrada : Form
    {
        public Browser_NotaFiscalentrada()
        {
            Text = "Nota Fiscal de Entrada";
        }
    }
}

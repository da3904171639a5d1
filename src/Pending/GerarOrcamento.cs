using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class GerarOrcamento : Form
    {
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public GerarOrcamento()
        {
            Text = "Orçamento";
        }
    }
}

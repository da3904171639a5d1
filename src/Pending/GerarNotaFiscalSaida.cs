using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form (issue 12), until its issue joins it to the build.</summary>
    public partial class GerarNotaFiscalSaida : Form
    {
        public GerarNotaFiscalSaida()
        {
            Text = "Nota Fiscal de Saída";
        }

        public int CodigoNFe { get; set; }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }
    }
}

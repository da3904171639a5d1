using System.Windows.Forms;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class GerarArquivoNFe : Form
    {
        public GerarArquivoNFe()
        {
            Text = "Nota Fiscal Eletrônica";
        }
    }
}

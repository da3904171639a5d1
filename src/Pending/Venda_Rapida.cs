using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Venda_Rapida : Form
    {
        public Venda_Rapida()
        {
            Text = "Venda Balcão";
        }

        public int CodigoVenda { get; set; }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }
    }
}

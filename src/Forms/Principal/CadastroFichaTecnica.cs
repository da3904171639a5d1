using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>A product's technical sheet, opened from the product maintenance screen; it shows its title only.</summary>
    public class CadastroFichaTecnica : Form
    {
        public int Codigo { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public CadastroFichaTecnica()
        {
            Text = "Ficha Técnica do Produto";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class CadastroDeProduto : Form
    {
        public int Codigo { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public CadastroDeProduto()
        {
            Text = "Cadastro de Produto";
        }
    }
}

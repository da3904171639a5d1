using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_Estoque : Form
    {
        public bool MovimentarProdutos { get; set; }
        public bool VisualizaTodasMovimentacoes { get; set; }
        public string Referencia { get; set; }
        public string NumeroSerie { get; set; }
        public int CodigoProduto { get; set; }

        public Browser_Estoque()
        {
            Text = "Estoque";
        }
    }
}

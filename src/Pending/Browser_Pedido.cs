using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class Browser_Pedido : Form
    {
        public Browser_Pedido()
        {
            Text = "Pedido de Venda";
        }

        public bool GerarArquivoNFe { get; set; }
        public bool Confirmou { get; set; }
        public System.Data.DataTable DTPedidosNFe { get; set; }
    }
}

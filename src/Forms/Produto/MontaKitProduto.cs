using System.Windows.Forms;

namespace BrasaTec.Forms.Produto
{
    /// <summary>Screen opened from the product form; it shows its title and holds the product and kit SKU.</summary>
    public class MontaKitProduto : Form
    {
        public int CodProduto { get; set; }
        public int CodSku { get; set; }

        public MontaKitProduto()
        {
            Text = "Itens do Kit";
        }
    }
}

using System.Windows.Forms;

namespace BrasaTec.Forms.AtualizaCategoriasEmLote
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class AtualizaCategoriasEmLote : Form
    {
        public AtualizaCategoriasEmLote()
        {
            Text = "Alterar Categorias Em Lote";
        }
    }
}

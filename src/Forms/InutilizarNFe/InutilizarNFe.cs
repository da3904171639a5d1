using System.Windows.Forms;

namespace BrasaTec.Forms.InutilizarNFe
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class InutilizarNFe : Form
    {
        public InutilizarNFe()
        {
            Text = "Inutilizar Nota Eletrônica";
        }
    }
}

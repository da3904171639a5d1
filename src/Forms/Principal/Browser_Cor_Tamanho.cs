using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Browser_Cor_Tamanho : Form
    {
        public bool EhCor { get; set; }

        public Browser_Cor_Tamanho()
        {
            Text = "Cor / Tamanho";
        }
    }
}

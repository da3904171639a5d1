using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class Consultar_Estoque : Form
    {
        public bool ConsultaDeProduto { get; set; }

        public Consultar_Estoque()
        {
            Text = "Consultar Estoque";
        }
    }
}

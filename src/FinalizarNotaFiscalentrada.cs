using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Screen opened from a product's purchase history; it shows its title and holds the invoice and action.</summary>
    public class FinalizarNotaFiscalentrada : Form
    {
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }
        public int Codigo { get; set; }

        public FinalizarNotaFiscalentrada()
        {
            Text = "Nota Fiscal de Entrada";
        }
    }
}

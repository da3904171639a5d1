using System.Windows.Forms;

namespace BrasaTec.Forms.AnaliseDeVendas
{
    /// <summary>Screen opened from Principal; it shows its title only.</summary>
    public class GerarAnaliseDeVendas : Form
    {
        public EnuTipoRelatorio TipoRelatorio { get; set; }

        public GerarAnaliseDeVendas()
        {
            Text = "Análise de Vendas";
        }
    }

    public enum EnuTipoRelatorio
    {
        SemGrido,
        Categoria,
        ABC_Vendas
    }
}

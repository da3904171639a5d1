using System.Data;
using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class BaixarFinanceiro_Novo : Form
    {
        public BaixarFinanceiro_Novo()
        {
            Text = "Baixar Financeiro";
        }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }
        public int Codigo { get; set; }
        public int Parcela { get; set; }
        public int CodigoParcela { get; set; }
        public string Tipo { get; set; }
        public bool AReceber { get; set; }
        public bool Confirmou { get; set; }
        public bool _BaixarEmLote;
        public DataTable _DTContasReceber;
    }
}

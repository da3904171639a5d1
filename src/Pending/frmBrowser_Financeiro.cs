using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>Placeholder of the first-commit form, until its issue joins it to the build.</summary>
    public partial class frmBrowser_Financeiro : Form
    {
        public frmBrowser_Financeiro()
        {
            Text = "Contas a Pagar\\Contas a Receber";
        }
    }
}

/*
 * Declares part of a Windows Forms form class that holds a nested enum of action values.
 */
namespace BrasaTec
{
    using System.Windows.Forms;

    public partial class ControleInventario : Form
    {
        public enum Enu_AcaoForm
        {
            /// <summary>
            /// Acao_Novo comes first, so it has value 0 and is the enum's default.
            /// </summary>
            Acao_Novo,
            Acao_Alterar,
            Acao_Visualizar,
            Acao_Excluir,
            Acao_Finalizar,
            Acao_Estornar
        }
    }
}

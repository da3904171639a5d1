using System.Data;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The combos of the order screens (issue 11): carriers, order statuses and ES operations.</summary>
    partial class UtilForms
    {
        public void PreencherComboTransportadora(ref UltraCombo pCombo)
        {
            Vincular(pCombo, Consultar("SELECT tra_codigo_IN, tra_razaosocial_VC FROM transportadora ORDER BY tra_razaosocial_VC"), "tra_codigo_IN", "tra_razaosocial_VC", false);
        }

        /// <summary>The order statuses by the names the order lists turn into codes (Aberto 1, Separado 2, Finalizado 3, Cancelado 4).</summary>
        public void PreencherComboStatusPedido(ref UltraComboEditor pCombo)
        {
            pCombo.Items.Clear();
            pCombo.Items.AddRange(new object[] { "Aberto", "Separado", "Finalizado", "Cancelado" });
        }

        public void PreencherComboOperacaoES(ref UltraCombo pCombo)
        {
            DataTable dt = null;
            new ConfiguracaoES().RetornarOperacoes(ref dt);
            Vincular(pCombo, dt, "oes_codigo_IN", "oes_descricao_VC", false);
        }
    }
}

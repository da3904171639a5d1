using System.Data;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The combos of the order screens: carriers, order statuses, ES operations, and a product's colours and sizes.</summary>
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

        /// <summary>The colours of a product's SKUs (as RetornarSkusParaVenda lists them) in the colour combo.</summary>
        public static void PreencherCoresDosSkus(DataTable pSkus, System.Windows.Forms.ComboBox pCor)
        {
            pCor.DataSource = null;
            pCor.ValueMember = "pct_cor_IN";
            pCor.DisplayMember = "cor_descricao_VC";
            pCor.DataSource = pSkus.DefaultView.ToTable(true, "pct_cor_IN", "cor_descricao_VC");
        }

        /// <summary>The sizes of the chosen colour in the size combo.</summary>
        public static void PreencherTamanhosDaCor(DataTable pSkus, System.Windows.Forms.ComboBox pCor, System.Windows.Forms.ComboBox pTamanho)
        {
            pTamanho.DataSource = null;
            pTamanho.ValueMember = "pct_tamanho_IN";
            pTamanho.DisplayMember = "tam_descricao_VC";
            pTamanho.DataSource = new DataView(pSkus, "pct_cor_IN = " + System.Convert.ToInt32(pCor.SelectedValue), "pct_codigo_IN", DataViewRowState.CurrentRows).ToTable();
        }

        /// <summary>The SKU of the colour and size chosen; null when none is.</summary>
        public static DataRow SkuDaCorETamanho(DataTable pSkus, System.Windows.Forms.ComboBox pCor, System.Windows.Forms.ComboBox pTamanho)
        {
            if (pSkus == null || pCor.SelectedValue == null || pTamanho.SelectedValue == null) return null;
            DataRow[] r = pSkus.Select("pct_cor_IN = " + System.Convert.ToInt32(pCor.SelectedValue) + " AND pct_tamanho_IN = " + System.Convert.ToInt32(pTamanho.SelectedValue));
            return r.Length == 0 ? null : r[0];
        }
    }
}

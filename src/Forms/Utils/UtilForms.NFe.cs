using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The combos of the NF-e screens: issuing companies and the invoice's finance.</summary>
    partial class UtilForms
    {
        public void PreencherComboEmpresa(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Empresa().RetornarEmpresas(ref dt);
            Vincular(pCombo, dt, "emp_codigo_IN", "emp_cnpj_VC", false);
        }

        /// <summary>Banks, payment forms and conditions, each with a first empty row of code 0.</summary>
        public void PreencherCombosFinanceiroNFe(ComboBox pBanco, ComboBox pFormaPagamento, ComboBox pCondicaoPagamento)
        {
            Vincular(pBanco, Consultar("SELECT ban_codigo_IN, ban_nome_VC FROM banco ORDER BY ban_nome_VC"), "ban_codigo_IN", "ban_nome_VC", true);
            Vincular(pFormaPagamento, Consultar("SELECT fop_codigo_IN, fop_descricao_VC FROM formapagamento ORDER BY fop_descricao_VC"), "fop_codigo_IN", "fop_descricao_VC", true);
            Vincular(pCondicaoPagamento, Consultar("SELECT con_codigo_IN, con_descricao_VC FROM condicaopagamento ORDER BY con_descricao_VC"), "con_codigo_IN", "con_descricao_VC", true);
            pBanco.SelectedIndex = pFormaPagamento.SelectedIndex = pCondicaoPagamento.SelectedIndex = 0;
        }
    }
}

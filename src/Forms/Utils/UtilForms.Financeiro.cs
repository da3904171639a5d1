using System.Data;
using BrasaTec.AcessoADados;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The combos of the finance screens: parties, banks, payment forms and conditions.</summary>
    partial class UtilForms
    {
        /// <summary>Every client (code and name); the seller and the flag are not used to narrow the list.</summary>
        public void PreencherComboCliente(ref UltraCombo pCombo, int pVendedor, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new Cliente().RetornarTodosClientes(ref dt);
            Vincular(pCombo, dt, "cli_codigo_IN", "cli_nome_VC", pAdicionarSelecione);
        }

        public void PreencherComboBancos(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Banco().RetornarBancosParaCombo(ref dt);
            Vincular(pCombo, dt, "ban_codigo_IN", "ban_nome_VC", false);
        }

        public void PreencherComboBancos_Novo(ref UltraCombo pCombo)
        {
            PreencherComboBancos(ref pCombo);
        }

        /// <summary>The banks as "01 - NAME" in the multi-check list, whose text the filters split on ';'.</summary>
        public void PreencherComboBancos_CheckBox(ref UltraComboEditor pCombo)
        {
            DataTable dt = new DataTable();
            new Banco().RetornarBancosParaCombo(ref dt);
            pCombo.Items.Clear();
            foreach (DataRow r in dt.Rows) pCombo.Items.Add(r["ban_codigonome_VC"].ToString());
        }

        /// <summary>The payment forms; "VENDA", "COMPRA" or "TODOS" names the side, and every form serves both.</summary>
        public void PreencherComboFormaPagamento_Novo(ref UltraCombo pCombo, string pUso)
        {
            DataTable dt = new DataTable();
            new FormaDePagamento().RetornarTodasFormas(ref dt);
            Vincular(pCombo, dt, "fop_codigo_IN", "fop_descricao_VC", false);
        }

        public void PreencherComboCondicaoPagamento_Novo(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new CondicaoDePagamento().RetornarTodasCondicoes(ref dt);
            Vincular(pCombo, dt, "con_codigo_IN", "con_descricao_VC", false);
        }

        /// <summary>The fields the finance browser searches its text in.</summary>
        public void PreencherComboTipoDeBusca_Titulo_Financeiro(ref UltraCombo pCombo)
        {
            pCombo.DataSource = null;
            pCombo.Items.Clear();
            pCombo.Items.AddRange(new object[] { "Nº Título", "Pedido Venda", "Pedido Facção" });
        }
    }
}

using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The plain combos of the workshop order: colours of a product, banks, payment forms and conditions.</summary>
    partial class UtilForms
    {
        /// <summary>The colours a product has SKUs in, by abbreviation; pAdicionarSelecione adds an empty row of code 0.</summary>
        public void PreencherComboCorPorProduto(int pProduto, ref ComboBox pCombo, bool pAdicionarSelecione, bool pExibirReferencia)
        {
            DataTable dt = new DataTable();
            new AcessoADados.ProdutoCorTamanho().RetornarCoresPorProduto(pProduto, ref dt);
            pCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            Vincular(pCombo, dt, "cor_codigo_IN", "cor_abreviatura_VC", pAdicionarSelecione);
        }

        /// <summary>The banks; pBanco (not 0) is chosen.</summary>
        public void PreencherComboBanco(ref ComboBox pCombo, bool pAdicionarSelecione, int pBanco)
        {
            Vincular(pCombo, Consultar("SELECT ban_codigo_IN, ban_nome_VC FROM banco ORDER BY ban_nome_VC"), "ban_codigo_IN", "ban_nome_VC", pAdicionarSelecione);
            pCombo.SelectedValue = pBanco;
        }

        /// <summary>The payment forms; every form serves both sales and purchases ("COMPRA").</summary>
        public void PreencherComboFormaPagamento(ref ComboBox pCombo, bool pAdicionarSelecione, string pUso)
        {
            Vincular(pCombo, Consultar("SELECT fop_codigo_IN, fop_descricao_VC FROM formapagamento ORDER BY fop_descricao_VC"), "fop_codigo_IN", "fop_descricao_VC", pAdicionarSelecione);
            if (pAdicionarSelecione) pCombo.SelectedIndex = 0;
        }

        public void PreencherComboCondicaoPagamento(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            Vincular(pCombo, Consultar("SELECT con_codigo_IN, con_descricao_VC FROM condicaopagamento ORDER BY con_descricao_VC"), "con_codigo_IN", "con_descricao_VC", pAdicionarSelecione);
            if (pAdicionarSelecione) pCombo.SelectedIndex = 0;
        }
    }
}

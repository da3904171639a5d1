using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    /// <summary>The helpers of the purchase screens.</summary>
    partial class UtilForms
    {
        /// <summary>The supplier's products: those it is the main supplier of or has a purchase row for.</summary>
        public void PreencherComboProdutoPorFornecedor(ref UltraCombo pCombo, int pFornecedor)
        {
            DataTable dt = new DataTable();
            new AcessoADados.Produto().RetornarProdutosPorFornecedor(pFornecedor, ref dt);
            Vincular(pCombo, dt, "pro_codigo_IN", "pro_descricao_VC", false);
        }

        /// <summary>Only the digits of the text, in order ("P-0123" gives "0123"); "" for a null text.</summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string sNovoTexto = "";
            foreach (char c in Texto ?? "")
                if (Char.IsNumber(c)) sNovoTexto += c;
            return sNovoTexto;
        }
    }
}

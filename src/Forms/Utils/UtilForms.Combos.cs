/*
 * Fills the screens' list controls from database tables and exports a grid to a spreadsheet. Each
 * combo filler gets a DataTable, either from a raw SELECT run through Consultar or from a
 * data-access class that fills a table by ref. It then hands that table to Vincular with the names
 * of its code and text columns. Vincular does the binding: it can put a blank first row of code 0,
 * sets the value and display members, binds, and leaves nothing selected, so fillers that want the
 * blank row chosen set the index afterwards. The search-kind fillers instead unbind and add fixed
 * strings.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using ClosedXML.Excel;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Utils
{
    partial class UtilForms
    {
        private static DataTable Consultar(string pSQL)
        {
            DataTable dt = new DataTable();
            // A new connection object is made on each call, and ExecutarQuery fills the table
            // passed by ref, so the column names the callers bind to are those of their SELECT.
            new ConexaoDB.Conexao().ExecutarQuery(pSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Binds pDT with pValor as the code column and pTexto as the shown text; the blank row is
        /// inserted into the caller's own table, so that table holds it afterwards too.
        /// </summary>
        private static void Vincular(ComboBox pCombo, DataTable pDT, string pValor, string pTexto, bool pAdicionarSelecione)
        {
            if (pAdicionarSelecione)
            {
                // The blank row goes in at index 0 whatever the ORDER BY, with code 0 and empty
                // text, so a chosen code of 0 means nothing was picked; its other columns keep
                // their defaults.
                DataRow row = pDT.NewRow();
                row[pValor] = 0;
                row[pTexto] = "";
                pDT.Rows.InsertAt(row, 0);
            }
            pCombo.ValueMember = pValor;
            pCombo.DisplayMember = pTexto;
            // An UltraCombo is bound through its own DataSource property rather than the one
            // reached through the ComboBox parameter.
            if (pCombo is UltraCombo) ((UltraCombo)pCombo).DataSource = pDT;
            else pCombo.DataSource = pDT;
            // Binding a ComboBox selects its first row by itself; -1 clears that, so the screen
            // opens with nothing chosen even when a blank row was added.
            pCombo.SelectedIndex = -1;
        }

        /// <summary>The cities of a UF (every city for 0).</summary>
        public void PreencherComboCidade(ref UltraCombo pCombo, int pUF)
        {
            DataTable dt = new DataTable();
            new Cidade().RetornarCidadesPorUF(pUF, ref dt);
            Vincular(pCombo, dt, "cid_codigo_IN", "cid_nome_VC", false);
        }

        public void PreencherComboNativoPais(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            // With the flag the blank row comes first but stays unselected, unlike the brand, unit
            // and warehouse fillers further down.
            Vincular(pCombo, Consultar("SELECT pai_codigo_IN, pai_nome_VC FROM pais ORDER BY pai_nome_VC"), "pai_codigo_IN", "pai_nome_VC", pAdicionarSelecione);
        }

        public void PreencherComboUF(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new UF().RetornarTodosUF(ref dt);
            Vincular(pCombo, dt, "uf_codigo_IN", "uf_abreviatura_CH", pAdicionarSelecione);
        }

        /// <summary>Every product; with pExibirReferencia the text is the reference and description.</summary>
        public void PreencherComboProduto(ref UltraCombo pCombo, bool pExibirReferencia)
        {
            DataTable dt = new DataTable();
            new AcessoADados.Produto().RetornarTodosProdutos(ref dt);
            // A text column is added to the loaded table and filled row by row because the shown
            // text may join two columns: with the reference, "A10" and "Camisa" give "A10 -
            // Camisa", otherwise only "Camisa".
            dt.Columns.Add("texto", typeof(string));
            foreach (DataRow r in dt.Rows)
                r["texto"] = pExibirReferencia ? r["pro_referencia_CH"] + " - " + r["pro_descricao_VC"] : r["pro_descricao_VC"].ToString();
            Vincular(pCombo, dt, "pro_codigo_IN", "texto", false);
        }

        public void PreencherComboVendedor(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Vendedor().RetornarTodosVendedores(ref dt);
            Vincular(pCombo, dt, "ven_codigo_IN", "ven_nome_VC", false);
        }

        public void PreencherComboPraca(ref UltraCombo pCombo)
        {
            Vincular(pCombo, Consultar("SELECT pra_codigo_IN, pra_descricao_VC FROM praca ORDER BY pra_descricao_VC"), "pra_codigo_IN", "pra_descricao_VC", false);
        }

        public void PreencherComboTabelaPreco(ref ComboBox pCombo)
        {
            // Price tables are listed in code order, not by description as the other plain lookups
            // are.
            Vincular(pCombo, Consultar("SELECT tpr_codigo_IN, tpr_descricao_VC FROM tabelapreco ORDER BY tpr_codigo_IN"), "tpr_codigo_IN", "tpr_descricao_VC", false);
        }

        public void PreencherComboFormaPagamento(ref UltraCombo pCombo)
        {
            Vincular(pCombo, Consultar("SELECT fop_codigo_IN, fop_descricao_VC FROM formapagamento ORDER BY fop_descricao_VC"), "fop_codigo_IN", "fop_descricao_VC", false);
        }

        /// <summary>
        /// Writes the grid's visible columns (only its selected rows with pSomenteSelecionadas) into
        /// a spreadsheet under the temporary folder's erp-planilhas/ and opens it.
        /// </summary>
        public string DataGridViewerParaExcel(DataGridView pGrid, bool pSomenteSelecionadas)
        {
            // Creating the folder does nothing when it already exists, and the file name carries
            // the time down to milliseconds, so two exports in the same second still get different
            // files.
            string pasta = Path.Combine(Path.GetTempPath(), "erp-planilhas");
            Directory.CreateDirectory(pasta);
            string arquivo = Path.Combine(pasta, "Planilha_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx");
            using (XLWorkbook livro = new XLWorkbook())
            {
                IXLWorksheet folha = livro.Worksheets.Add("Planilha");
                int coluna = 1;
                // Row 1 holds the header text of each visible column in the order of the Columns
                // collection; hidden columns take no spreadsheet column because the counter moves
                // only for visible ones.
                foreach (DataGridViewColumn c in pGrid.Columns)
                    if (c.Visible) folha.Cell(1, coluna++).Value = c.HeaderText;
                int linha = 2;
                foreach (DataGridViewRow r in pGrid.Rows)
                {
                    // The grid's placeholder new row is skipped, and with pSomenteSelecionadas so
                    // is every unselected row; skipped rows leave no gap because linha grows only
                    // after a row is written.
                    if (r.IsNewRow || (pSomenteSelecionadas && !r.Selected)) continue;
                    // The counter restarts on each row and walks the same visible columns as the
                    // header, so each value lands under its header; null cells become empty text
                    // and every other value is written as its ToString text.
                    coluna = 1;
                    foreach (DataGridViewColumn c in pGrid.Columns)
                        if (c.Visible) folha.Cell(linha, coluna++).Value = r.Cells[c.Index].Value == null ? "" : r.Cells[c.Index].Value.ToString();
                    linha++;
                }
                livro.SaveAs(arquivo);
            }
            // The saved file is handed to xdg-open, the desktop's default opener, with the path
            // quoted so a folder name with spaces stays one argument; the method returns without
            // waiting for it.
            Process.Start("xdg-open", "\"" + arquivo + "\"");
            return arquivo;
        }

        #region Combos do cadastro de produto
        /// <summary>The brands; with pAdicionarSelecione a first empty row of code 0.</summary>
        public void PreencherComboMarca(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            Vincular(pCombo, Consultar("SELECT mar_codigo_IN, mar_descricao_VC FROM marca ORDER BY mar_descricao_VC"), "mar_codigo_IN", "mar_descricao_VC", pAdicionarSelecione);
            // The blank row is chosen here when it exists, overriding the empty selection Vincular
            // leaves.
            if (pAdicionarSelecione) pCombo.SelectedIndex = 0;
        }

        public void PreencherComboCorNovo(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Cor().RetornarTodasAsCores(ref dt);
            Vincular(pCombo, dt, "cor_codigo_IN", "cor_descricao_VC", false);
        }

        public void PreencherComboTamanhoNovo(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Tamanho().RetornarTodasOsTamanhos(ref dt);
            Vincular(pCombo, dt, "tam_codigo_IN", "tam_descricao_VC", false);
        }

        /// <summary>The suppliers by company name (the text the forms set); with pAdicionarSelecione a first empty row, and pFornecedor (not 0) chosen.</summary>
        public void PreencherComboFornecedor(ref UltraCombo pCombo, bool pAdicionarSelecione, int pFornecedor)
        {
            Vincular(pCombo, Consultar("SELECT for_codigo_IN, for_razaosocial_VC FROM fornecedor ORDER BY for_razaosocial_VC"), "for_codigo_IN", "for_razaosocial_VC", pAdicionarSelecione);
            // Value is matched against for_codigo_IN; with 0 the combo keeps the empty selection
            // from Vincular.
            if (pFornecedor != 0) pCombo.Value = pFornecedor;
        }

        /// <summary>The units by their reference (UN, CX ...); with pAdicionarSelecione a first empty row of code 0, chosen.</summary>
        public void PreencherComboUnidadeCompra(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new Unidade().RetornarTodasUnidades(ref dt);
            Vincular(pCombo, dt, "uni_codigo_IN", "uni_referencia_CH", pAdicionarSelecione);
            if (pAdicionarSelecione) pCombo.SelectedIndex = 0;
        }

        public void PreencherComboArmazem(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new Armazem().RetornarTodosArmazens(ref dt);
            Vincular(pCombo, dt, "arm_codigo_IN", "arm_descricao_VC", pAdicionarSelecione);
            if (pAdicionarSelecione) pCombo.SelectedIndex = 0;
        }
        #endregion

        #region Combos do estoque e da manutenção de produtos
        /// <summary>The product search kinds; with pNumeroRegistro also "Nº Registro", with pAdicionarSelecione a first empty item.</summary>
        public void PreencherComboTipoDeBusca_Produto(ref UltraCombo pCombo, bool pNumeroRegistro, bool pAdicionarSelecione)
        {
            // The data source is cleared first so the items can be filled by hand; with the blank
            // item every kind moves down one index, and Nº Registro, when asked for, comes last.
            pCombo.DataSource = null;
            pCombo.Items.Clear();
            if (pAdicionarSelecione) pCombo.Items.Add("");
            pCombo.Items.AddRange(new object[] { "Referência", "Ean", "Ref. Sku", "Código Produto", "Código SKU" });
            if (pNumeroRegistro) pCombo.Items.Add("Nº Registro");
        }

        public void PreencherComboMarca(ref UltraCombo pCombo)
        {
            Vincular(pCombo, Consultar("SELECT mar_codigo_IN, mar_descricao_VC FROM marca ORDER BY mar_descricao_VC"), "mar_codigo_IN", "mar_descricao_VC", false);
        }

        /// <summary>The products by name, for the product maintenance list.</summary>
        public void PreencherComboProduto_VTEX(ref UltraCombo pCombo)
        {
            PreencherComboProduto(ref pCombo, false);
        }

        public void PreencherComboMateriaPrima(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new MatPrima().RetornarTodasMateriasPrimas(ref dt);
            Vincular(pCombo, dt, "mat_codigo_IN", "mat_descricao_VC", false);
        }

        public void PreencherComboArmazemNovo(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Armazem().RetornarTodosArmazens(ref dt);
            Vincular(pCombo, dt, "arm_codigo_IN", "arm_descricao_VC", false);
        }

        /// <summary>The colours of the product's SKUs; with pAdicionarSelecione a first empty row of code 0.</summary>
        public void PreencherComboCorPorProduto(int pProduto, ref ComboBox pCombo, bool pAdicionarSelecione, bool pExibirReferencia)
        {
            DataTable dt = new DataTable();
            new ProdutoCorTamanho().RetornarCoresPorProduto(pProduto, ref dt);
            // pExibirReferencia picks the colour abbreviation as shown text instead of the
            // description; the code column stays cor_codigo_IN either way.
            Vincular(pCombo, dt, "cor_codigo_IN", pExibirReferencia ? "cor_abreviatura_VC" : "cor_descricao_VC", pAdicionarSelecione);
        }

        public void PreencherComboCorPorMateriaPrima(int pMateriaPrima, ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new MatPrima().RetornarCoresPorMateriaPrima(pMateriaPrima, ref dt);
            Vincular(pCombo, dt, "cor_codigo_IN", "cor_descricao_VC", pAdicionarSelecione);
        }

        public void PreencherComboTamanhoPorMateriaPrima(int pMateriaPrima, ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            DataTable dt = new DataTable();
            new MatPrima().RetornarTamanhosPorMateriaPrima(pMateriaPrima, ref dt);
            Vincular(pCombo, dt, "tam_codigo_IN", "tam_abreviatura_VC", pAdicionarSelecione);
        }
        #endregion

        #region Venda balcão
        public void PreencherComboCorPorProdutoNovo(ref UltraCombo pCombo, int pProduto)
        {
            DataTable dt = new DataTable();
            new ProdutoCorTamanho().RetornarCoresPorProduto(pProduto, ref dt);
            Vincular(pCombo, dt, "cor_codigo_IN", "cor_abreviatura_VC", false);
        }

        public void PreencherComboTamanhoPorProdutoCorNovo(ref UltraCombo pCombo, int pProduto, int pCor)
        {
            DataTable dt = new DataTable();
            new ProdutoCorTamanho().RetornarTamanhosPorProdutoPorCor(pProduto, ref dt, pCor);
            Vincular(pCombo, dt, "tam_codigo_IN", "tam_abreviatura_VC", false);
        }

        /// <summary>The tills: the company's banks.</summary>
        public void PreencherComboCaixaNovo(ref UltraCombo pCombo)
        {
            DataTable dt = new DataTable();
            new Banco().RetornarBancosParaCombo(ref dt);
            // The shown text is ban_codigonome_VC, not the ban_nome_VC that PreencherComboBancos
            // shows.
            Vincular(pCombo, dt, "ban_codigo_IN", "ban_codigonome_VC", false);
        }
        #endregion
    }
}

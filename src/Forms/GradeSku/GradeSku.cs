/*
 * Builds an editable grid with one row per colour and size of a product. The user types
 * quantities, and prices when the price column is shown, and gets back the rows with a positive
 * quantity. The caller sets CodigoProduto and the options before showing it. GradeSku_Load reads
 * the product, its colours and each colour's sizes. It fills each row from a matching
 * DTQtdPreenchida entry, or else from the workshop price, the cost or zero. btConfirmar_Click
 * checks every row, copies the kept rows into DTQtdProdutos in grid column order and sets
 * Confirmou, which stays false when the form is abandoned.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.GradeSku
{
    /// <summary>
    /// The grid of a product's SKUs (one row per colour and size) where the quantity, and the
    /// price when ExibePreco, of each is typed at once. DTQtdPreenchida (PRODUTO, COR, TAMANHO,
    /// QTD, PRECO) brings what the caller already has; on Confirmar, DTQtdProdutos holds the rows
    /// with a quantity (CodProduto, CodCor, CodTamanho, Referencia, DescricaoProduto, COR, Tamanho,
    /// Qtd, Preco) and Confirmou is true.
    /// </summary>
    public class GradeSku : Form
    {
        private readonly DataGridView Grid;

        public int CodigoProduto { get; set; }
        public DataTable DTQtdPreenchida { get; set; }
        /// <summary>The price starts at the workshop's (Faccao) last price for the SKU.</summary>
        public bool PrecoFaccao { get; set; }
        public bool FaccaoBuscouMercadoria { get; set; }
        public int Faccao { get; set; }
        public bool ExibePreco { get; set; }
        /// <summary>The price starts at the SKU's cost (purchases) instead of zero.</summary>
        public bool PrecoCusto { get; set; }
        /// <summary>The warehouse whose stock the grid shows (0: none).</summary>
        public int Armazem { get; set; }
        public bool Confirmou { get; private set; }
        public DataTable DTQtdProdutos { get; private set; }

        public GradeSku()
        {
            Text = "Grade do Produto";
            MontarTela.Janela(this, 560, 400);
            MontarTela.Botao(this, "Confirmar", 0, btConfirmar_Click);
            MontarTela.Botao(this, "Abandonar", 1, (s, e) => Close());
            Grid = MontarTela.Grade(this, 45);
            Grid.ReadOnly = false;
            Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Load += GradeSku_Load;
        }

        private void GradeSku_Load(object sender, EventArgs e)
        {
            DataRow produto = null;
            new AcessoADados.Produto().RetornaroProdutoPorCodigo_Basico(CodigoProduto, ref produto);
            // With no product found, the grid stays without columns or rows, and Confirmar then
            // returns an empty table with Confirmou true.
            if (produto == null)
                return;
            Text = "Grade do Produto: " + produto["pro_referencia_CH"].ToString().Trim() + " - " + produto["pro_descricao_VC"];
            // Rows.Add below fills cells by position in this order, and btConfirmar_Click copies
            // the same order, so a new column must go into both places at the same position.
            string[] colunas = { "CodProduto", "CodCor", "CodTamanho", "Referencia", "DescricaoProduto", "COR", "Tamanho", "Qtd", "Preco", "SKU", "controlanumeroregistro_BT", "Estoque" };
            foreach (string c in colunas)
                Grid.Columns.Add(c, c);
            Grid.Columns["Referencia"].HeaderText = "Ref.";
            Grid.Columns["DescricaoProduto"].HeaderText = "Produto";
            Grid.Columns["COR"].HeaderText = "Cor";
            Grid.Columns["Preco"].HeaderText = "Preço";
            Grid.Columns["Preco"].Visible = ExibePreco;
            // Only Qtd and Preco can be edited; Preco stays editable while hidden, but then keeps
            // the value it was loaded with.
            foreach (DataGridViewColumn c in Grid.Columns)
                c.ReadOnly = c.Name != "Qtd" && c.Name != "Preco";
            Grid.Columns["CodProduto"].Visible = Grid.Columns["CodCor"].Visible = Grid.Columns["CodTamanho"].Visible = false;
            Grid.Columns["SKU"].Visible = Grid.Columns["controlanumeroregistro_BT"].Visible = false;
            // Stock is shown and read only for a positive Armazem; otherwise each row carries 0.
            Grid.Columns["Estoque"].Visible = Armazem > 0;
            // The product-level register flag is stored as "1" or "0" in every row alike.
            string registro = new AcessoADados.Produto().ProdutoPossuiControleRegistro(CodigoProduto) ? "1" : "0";

            DataTable cores = null;
            new ProdutoCorTamanho().RetornarCoresPorProduto(CodigoProduto, ref cores);
            foreach (DataRow cor in cores.Rows)
            {
                DataTable tamanhos = null;
                int codigoCor = Convert.ToInt32(cor["cor_codigo_IN"]);
                new ProdutoCorTamanho().RetornarTamanhosPorProdutoPorCor(CodigoProduto, ref tamanhos, codigoCor);
                foreach (DataRow tamanho in tamanhos.Rows)
                {
                    int codigoTamanho = Convert.ToInt32(tamanho["tam_codigo_IN"]);
                    // Matches by the text of PRODUTO, COR and TAMANHO, so numeric and string
                    // columns both match; when several entries share the key, the first wins.
                    DataRow preenchida = DTQtdPreenchida == null ? null : DTQtdPreenchida.Rows.Cast<DataRow>().FirstOrDefault(r =>
                        r["PRODUTO"].ToString() == CodigoProduto.ToString() && r["COR"].ToString() == codigoCor.ToString() && r["TAMANHO"].ToString() == codigoTamanho.ToString());
                    // Price order: the filled entry's PRECO, then the workshop's last price when
                    // PrecoFaccao, then the cost when PrecoCusto, else 0; PrecoFaccao wins when
                    // both flags are set.
                    double preco = preenchida != null ? double.Parse(preenchida["PRECO"].ToString())
                        : PrecoFaccao ? new PrecoFaccaoProduto().RetornoUltimoPrecoProdutoFaccao(CodigoProduto, codigoCor, codigoTamanho, Faccao)
                        : PrecoCusto ? new ProdutoCorTamanho().RetornaCustoProProdutoCorTamanho(CodigoProduto, codigoCor, codigoTamanho) : 0;
                    int sku = new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(CodigoProduto, codigoTamanho, codigoCor);
                    // Quantity comes from the filled entry or starts at 0, and a row left at 0 is
                    // dropped on confirm.
                    Grid.Rows.Add(CodigoProduto, codigoCor, codigoTamanho, produto["pro_referencia_CH"].ToString().Trim(), produto["pro_descricao_VC"],
                        cor["cor_abreviatura_VC"], tamanho["tam_abreviatura_VC"], preenchida == null ? 0 : double.Parse(preenchida["QTD"].ToString()), preco,
                        sku, registro, Armazem > 0 ? new AcessoADados.Estoque().RetornarSaldo(sku, Armazem) : 0);
                }
            }
        }

        /// <summary>Hands back the rows with a quantity above zero; a quantity or price that is not a number is refused.</summary>
        private void btConfirmar_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its typed value is read below.
            Grid.EndEdit();
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in Grid.Columns)
                dt.Columns.Add(c.Name);
            foreach (DataGridViewRow r in Grid.Rows)
            {
                double qtd, preco;
                // A single row with a non-numeric quantity or price stops the whole confirmation,
                // even a row with quantity 0; DTQtdProdutos and Confirmou stay unchanged. Parsing
                // follows the current culture.
                if (!double.TryParse(Convert.ToString(r.Cells["Qtd"].Value), out qtd) || !double.TryParse(Convert.ToString(r.Cells["Preco"].Value).Replace("R$", ""), out preco))
                {
                    MessageBox.Show("Informe quantidade e preço numéricos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (qtd > 0)
                    dt.Rows.Add(r.Cells.Cast<DataGridViewCell>().Select(c => c.OwningColumn.Name == "Preco" ? (object)preco : c.Value).ToArray());
            }
            // Reached only when every row parsed.
            DTQtdProdutos = dt;
            Confirmou = true;
            Close();
        }
    }
}

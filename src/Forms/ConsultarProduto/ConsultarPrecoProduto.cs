/*
 * Lets the user search SKUs by text, type quantities in the grid and hand the chosen lines back to
 * the caller. The caller sets the public properties before showing the form. On Load the form
 * fills the payment combo and, when NomeProduto is not empty, searches at once. Each search
 * rebuilds the grid and stores the source row in each grid row's Tag, which btConfirmar_Click
 * reads to build DTProduto. Only btConfirmar_Click sets Confirmar to true, so after the form
 * closes the caller checks it before reading DTProduto and the other returned values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.ConsultarProduto
{
    /// <summary>
    /// The product search: the SKUs whose name or reference holds the text, with price and stock
    /// in the warehouse. The quantities typed in column Qtd come back in DTProduto (CodProduto,
    /// Sku, Referencia, NomeProduto, CodigoCor, CodigoTamanho, Cor, Tamanho, Preco, Custo,
    /// Estoque, Qtd) when Confirmar is pressed.
    /// </summary>
    public class ConsultarPrecoProduto : Form
    {
        public int Armazem { get; set; } = 1;
        public int FormaDePagamento { get; set; }
        public string DescricaoFormaDePagamento { get; set; } = "";
        public string NomeProduto { get; set; } = "";
        public bool BuscandoNaVenda { get; set; }
        public string NumeroRegistro { get; set; } = "";
        public bool Confirmar { get; set; }
        public DataTable DTProduto { get; private set; }

        TextBox txtBusca, txtNumeroRegistro;
        ComboBox cmbFormaPagamento;
        DataGridView GridProdutos;

        public ConsultarPrecoProduto()
        {
            Text = "Consultar Preço Produto";
            MontarTela.Janela(this, 900, 480);
            MontarTela.Botao(this, "Buscar", 0, (s, e) => Buscar());
            MontarTela.Botao(this, "Confirmar", 1, btConfirmar_Click);
            MontarTela.Botao(this, "Sair", 2, (s, e) => Close());
            txtBusca = MontarTela.Campo(this, "Nome ou referência", 270, 2, 260);
            txtBusca.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Buscar(); };
            txtNumeroRegistro = MontarTela.Campo(this, "Nº Registro", 540, 2, 120);
            Controls.Add(new Label { Text = "Forma de pagamento", Location = new Point(670, 2), AutoSize = true });
            cmbFormaPagamento = new ComboBox { Location = new Point(670, 18), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbFormaPagamento);
            GridProdutos = MontarTela.Grade(this, 48);
            GridProdutos.ReadOnly = false;
            Load += ConsultarPrecoProduto_Load;
        }

        /// <summary>
        /// A blank row with code 0 is inserted first, so a FormaDePagamento of 0 selects it and
        /// leaves no payment form chosen; any other code selects its own row.
        /// </summary>
        private void ConsultarPrecoProduto_Load(object sender, EventArgs e)
        {
            DataTable formas = null;
            new AcessoADados.FormaDePagamento().RetornarTodasFormas(ref formas);
            DataRow nenhuma = formas.NewRow();
            nenhuma["fop_codigo_IN"] = 0;
            nenhuma["fop_descricao_VC"] = "";
            formas.Rows.InsertAt(nenhuma, 0);
            cmbFormaPagamento.DisplayMember = "fop_descricao_VC";
            cmbFormaPagamento.ValueMember = "fop_codigo_IN";
            cmbFormaPagamento.DataSource = formas;
            cmbFormaPagamento.SelectedValue = FormaDePagamento;
            txtBusca.Text = NomeProduto;
            if (NomeProduto != "") Buscar();
        }

        private void Buscar()
        {
            DataTable dt = null;
            // The text is trimmed before the query, and the stock figures come from warehouse
            // Armazem, which is 1 unless the caller sets another.
            new AcessoADados.Produto().RetornarSkusPorNomeLike(txtBusca.Text.Trim(), Armazem, ref dt);
            // Columns are cleared and added again on every search, so quantities typed against the
            // previous result are lost.
            GridProdutos.Columns.Clear();
            GridProdutos.Columns.Add("Código", "Código");
            GridProdutos.Columns.Add("Ref.", "Ref.");
            GridProdutos.Columns.Add("Produto", "Produto");
            GridProdutos.Columns.Add("Cor", "Cor");
            GridProdutos.Columns.Add("Tam.", "Tam.");
            GridProdutos.Columns.Add("Preço", "Preço");
            GridProdutos.Columns.Add("Estoque", "Estoque");
            GridProdutos.Columns.Add("Qtd", "Qtd");
            // Only Qtd can be edited; every other column is read-only, and Qtd is painted yellow
            // to mark it.
            foreach (DataGridViewColumn c in GridProdutos.Columns) c.ReadOnly = c.Name != "Qtd";
            GridProdutos.Columns["Produto"].Width = 300;
            GridProdutos.Columns["Qtd"].DefaultCellStyle.BackColor = Color.Yellow;
            GridProdutos.Columns["Preço"].DefaultCellStyle.Format = "C";
            foreach (DataRow r in dt.Rows)
            {
                // Every row starts with quantity 0, which the confirm step skips.
                int i = GridProdutos.Rows.Add(r["pro_codigo_IN"], r["pro_referencia_CH"], r["pro_descricao_VC"], r["cor_descricao_VC"], r["tam_descricao_VC"],
                    r["pct_preco_DB"], r["estoque"], 0);
                // The grid row keeps the whole source row so the confirm step can read fields the
                // grid does not show, such as the SKU, colour and size codes and the cost.
                GridProdutos.Rows[i].Tag = r;
            }
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            // Commits a quantity still being typed in a cell; without this, the last edit would
            // not be read.
            GridProdutos.EndEdit();
            // A new table is built on each attempt. Its columns are added without a type, so every
            // value is stored as a string.
            DTProduto = new DataTable();
            foreach (string c in new[] { "CodProduto", "Sku", "Referencia", "NomeProduto", "CodigoCor", "CodigoTamanho", "Cor", "Tamanho", "Preco", "Custo", "Estoque", "Qtd" })
                DTProduto.Columns.Add(c);
            foreach (DataGridViewRow linha in GridProdutos.Rows)
            {
                double qtd;
                // The cell is read as text and parsed with the current culture. An empty,
                // non-numeric, zero or negative quantity skips the row; for example "2" adds a
                // line with quantity 2, while "0" or "abc" add nothing.
                if (!double.TryParse(Convert.ToString(linha.Cells["Qtd"].Value), out qtd) || qtd <= 0) continue;
                DataRow r = (DataRow)linha.Tag;
                DTProduto.Rows.Add(r["pro_codigo_IN"], r["pct_codigo_IN"], r["pro_referencia_CH"], r["pro_descricao_VC"], r["pct_cor_IN"], r["pct_tamanho_IN"],
                    r["cor_descricao_VC"], r["tam_descricao_VC"], r["pct_preco_DB"], r["pct_custo_DB"], r["estoque"], qtd);
            }
            // With no line chosen the form stays open and Confirmar stays false.
            if (DTProduto.Rows.Count == 0)
            {
                MessageBox.Show("Informe a quantidade de algum produto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A null selection counts as 0, the blank payment row.
            FormaDePagamento = Convert.ToInt32(cmbFormaPagamento.SelectedValue ?? 0);
            DescricaoFormaDePagamento = cmbFormaPagamento.Text;
            NumeroRegistro = txtNumeroRegistro.Text.Trim();
            Confirmar = true;
            Close();
        }
    }
}

/*
 * Collects how the card part of a sale is paid and hands it back through DT. On Load it fills the
 * operator list and then either starts an empty eight-column table or works on a copy of the table
 * it was given, so the edits are reached only through the DT property. Each Adicionar checks a
 * value against the remainder, splits it into instalments and appends rows, and Limpar empties the
 * table. Confirmar closes with Confirmou set only when the remainder is zero. DblValorCartao and
 * NumeroMaximoParcelas are read at Load, so they are set before the form is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>
    /// The card part of a sale: per card, its operator (bandeira), credit or debit, the number of
    /// instalments and the value; each card adds one row per instalment (PARCELA 1..QTDPARCELAS,
    /// VALOR of the instalment, VALORBANDEIRA of the card, CODIGO its order). Confirm needs the rows
    /// to add up to the card value of the sale.
    /// </summary>
    public class InformacaoCartao : Form
    {
        private readonly ComboBox cmbBandeira = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 200 };
        private readonly CheckBox chkDebito = new CheckBox { Text = "Débito", Location = new Point(300, 14), AutoSize = true };
        /// <summary>
        /// The limit of 99 holds unless NumeroMaximoParcelas is above 0 at Load.
        /// </summary>
        private readonly NumericUpDown numParcelas = new NumericUpDown { Minimum = 1, Maximum = 99, Value = 1, Location = new Point(90, 42), Width = 60 };
        private readonly TextBox txtValor = new TextBox { Location = new Point(230, 42), Width = 100 };
        private readonly DataGridView GridParcelas = new DataGridView { Location = new Point(12, 104), Size = new Size(456, 170), ReadOnly = true, AllowUserToAddRows = false,
            AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };

        public int NumeroMaximoParcelas { get; set; }
        public double DblValorCartao { get; set; }
        public DataTable DT { get; set; }
        public bool VisualizaPagamento { get; set; }
        public bool Confirmou { get; private set; }

        public InformacaoCartao()
        {
            Text = "Informações do Cartão";
            ClientSize = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            Button btAdicionar = new Button { Text = "Adicionar", Location = new Point(12, 72), Width = 100 };
            btAdicionar.Click += btAdicionar_Click;
            Button btExcluir = new Button { Text = "Limpar", Location = new Point(120, 72), Width = 100 };
            // Limpar removes the rows of every card and puts the whole card value back in the
            // value box.
            btExcluir.Click += (s, e) => { DT.Rows.Clear(); txtValor.Text = Restante().ToString("N2"); };
            Button btConfirmar = new Button { Text = "Confirmar", Location = new Point(250, 284), Width = 100 };
            btConfirmar.Click += btConfirmar_Click;
            Button btCancelar = new Button { Text = "Cancelar", Location = new Point(360, 284), Width = 100 };
            btCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { new Label { Text = "Bandeira", Location = new Point(12, 15), AutoSize = true }, cmbBandeira, chkDebito,
                new Label { Text = "Parcelas", Location = new Point(12, 45), AutoSize = true }, numParcelas,
                new Label { Text = "Valor", Location = new Point(180, 45), AutoSize = true }, txtValor, btAdicionar, btExcluir, GridParcelas, btConfirmar, btCancelar });
            Load += InformacaoCartao_Load;
        }

        private void InformacaoCartao_Load(object sender, EventArgs e)
        {
            DataTable bandeiras = new DataTable();
            new AcessoADados.Global().RetornarBandeiras(ref bandeiras);
            cmbBandeira.DisplayMember = "ban_descricao_VC";
            cmbBandeira.ValueMember = "ban_codigo_IN";
            cmbBandeira.DataSource = bandeiras;
            if (NumeroMaximoParcelas > 0) numParcelas.Maximum = NumeroMaximoParcelas;
            if (DT == null)
            {
                DT = new DataTable();
                // Every column is text, so the numbers added later are stored as strings and are
                // parsed back by Total and by the code lookup.
                foreach (string coluna in new[] { "PARCELA", "VALOR", "BANDEIRA", "CODIGOBANDEIRA", "DEBITO", "QTDPARCELAS", "VALORBANDEIRA", "CODIGO" })
                    DT.Columns.Add(coluna, typeof(string));
            }
            else DT = DT.Copy();
            GridParcelas.DataSource = DT;
            // This column exists only once the grid is bound on the line above; the operator code
            // stays in DT but is not shown.
            GridParcelas.Columns["CODIGOBANDEIRA"].Visible = false;
            txtValor.Text = Restante().ToString("N2");
        }

        private double Total()
        {
            return DT.Rows.Cast<DataRow>().Sum(r => double.Parse(r["VALOR"].ToString()));
        }

        private double Restante()
        {
            // Rounding to cents keeps sums such as 33.33 + 33.33 + 33.34 from leaving a tiny float
            // remainder against 100.
            return Math.Round(DblValorCartao - Total(), 2);
        }

        private void btAdicionar_Click(object sender, EventArgs e)
        {
            double valor;
            // A typed "R$" is stripped before parsing; a missing operator, unreadable text, or a
            // value of 0 or less is refused.
            if (cmbBandeira.SelectedValue == null || !double.TryParse(txtValor.Text.Replace("R$", ""), out valor) || valor <= 0)
            {
                MessageBox.Show("Informe a bandeira e o valor.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (Math.Round(valor, 2) > Restante())
            {
                MessageBox.Show("O valor informado é maior que o restante do cartão.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Debit makes one instalment whatever the counter shows.
            int parcelas = chkDebito.Checked ? 1 : (int)numParcelas.Value;
            // The first code is one past the highest CODIGO in the table, or 1 when the table is
            // empty, so with rows coded 1 to 3 the next card starts at 4 and each of its rows
            // takes the next number.
            int codigo = DT.Rows.Cast<DataRow>().Select(r => int.Parse(r["CODIGO"].ToString())).DefaultIfEmpty(0).Max() + 1;
            double parcela = Math.Round(valor / parcelas, 2);
            for (int i = 1; i <= parcelas; i++)
            {
                // The last instalment absorbs the rounding: 100 in 3 gives 33.33, 33.33 and 100 -
                // 66.66 = 33.34, so the rows add up to the value exactly.
                double v = i < parcelas ? parcela : Math.Round(valor - parcela * (parcelas - 1), 2);
                // VALORBANDEIRA repeats the whole card value on each of its rows and QTDPARCELAS
                // repeats their count; DEBITO holds "1" or "0".
                DT.Rows.Add(i, v, cmbBandeira.Text, cmbBandeira.SelectedValue, chkDebito.Checked ? "1" : "0", parcelas, valor, codigo);
                codigo++;
            }
            txtValor.Text = Restante().ToString("N2");
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            // The remainder is already rounded to cents, so the tolerance only absorbs float
            // noise, and any remainder, short or over, blocks confirmation.
            if (Math.Abs(Restante()) > 0.001)
            {
                MessageBox.Show("O total das parcelas não confere com o valor em cartão.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Closing the form any other way, by Cancelar or the window box, leaves Confirmou
            // false.
            Confirmou = true;
            Close();
        }
    }
}

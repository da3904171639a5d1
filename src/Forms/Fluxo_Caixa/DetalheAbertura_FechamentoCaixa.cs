/*
 * Confirms the opening or closing of one bank's till with the amount typed. The caller must set
 * Data, StatusBanco, Banco and AbrirCaixa before showing the form, because Load builds the title
 * and the detail text from them. On confirm the form checks the till's current state again and
 * then calls Abrir or Fechar. It closes only when that succeeds or when the user cancels.
 */
using System;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.Fluxo_Caixa
{
    /// <summary>
    /// Records the opening (AbrirCaixa true) or the closing of the till of one bank on one day,
    /// with the amount in the till.
    /// </summary>
    public class DetalheAbertura_FechamentoCaixa : Form
    {
        public DateTime Data { get; set; }
        public string StatusBanco { get; set; }
        public int Banco { get; set; }
        public bool AbrirCaixa { get; set; }

        private Label lblDetalhe = new Label();
        private TextBox txtValor = new TextBox();
        private Button btConfirmar = new Button();
        private Button btCancelar = new Button();

        public DetalheAbertura_FechamentoCaixa()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 150);
            lblDetalhe.SetBounds(15, 10, 290, 50);
            Label lblValor = new Label { Text = "Valor em caixa:", Left = 15, Top = 73, Width = 100 };
            txtValor.SetBounds(120, 70, 120, 20);
            // The default uses a comma as the decimal mark and is parsed with the current culture.
            txtValor.Text = "0,00";
            btConfirmar.Text = "Confirmar";
            btConfirmar.SetBounds(120, 105, 90, 28);
            btConfirmar.Click += btConfirmar_Click;
            btCancelar.Text = "Cancelar";
            btCancelar.SetBounds(215, 105, 90, 28);
            btCancelar.Click += (s, e) => Close();
            // Pressing Enter runs the confirm handler.
            AcceptButton = btConfirmar;
            Controls.AddRange(new Control[] { lblDetalhe, lblValor, txtValor, btConfirmar, btCancelar });
            Load += (s, e) =>
            {
                Text = AbrirCaixa ? "Abertura de Caixa" : "Fechamento de Caixa";
                lblDetalhe.Text = "Caixa: " + Banco + "   Data: " + Data.ToString("dd/MM/yyyy HH:mm") + Environment.NewLine + "Situação: " + StatusBanco;
            };
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                // "R$" is stripped before parsing, so with a comma-decimal culture "R$ 150,00"
                // gives 150. Text that does not parse falls to the catch below.
                double valor = double.Parse(txtValor.Text.Replace("R$", "").Trim());
                AberturaFechamentoCaixa caixa = new AberturaFechamentoCaixa();

                if (AbrirCaixa)
                {
                    // The open state is checked again at click time, so opening refuses an already
                    // open till and closing refuses one that is not open.
                    if (caixa.CaixaAberto(Banco))
                    {
                        MessageBox.Show("O caixa já está aberto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    caixa.Abrir(Banco, Data, valor);
                    MessageBox.Show("Caixa aberto com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (!caixa.CaixaAberto(Banco))
                    {
                        MessageBox.Show("O caixa não está aberto.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    caixa.Fechar(Banco, Data, valor);
                    MessageBox.Show("Caixa fechado com sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Reached only after a successful open or close; on a refusal or an error the
                // dialog stays open.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

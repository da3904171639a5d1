/*
 * Shows whether the till of the bank set in parameter 1009 is open, and starts its opening or
 * closing. Each button checks the user's permission, refreshes the status, and refuses an action
 * already done today. It then hands the bank and status to DetalheAbertura_FechamentoCaixa and
 * refreshes the label once that dialog closes.
 */
using System;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Fluxo_Caixa;

namespace BrasaTec
{
    /// <summary>
    /// Fluxo de Caixa: the state of the till of the bank in parameter 1009, opened or closed
    /// through DetalheAbertura_FechamentoCaixa.
    /// </summary>
    public class Abrir_Fechar_Caixa : Form
    {
        private Label lblStatus = new Label();
        private Button btAbrir = new Button();
        private Button btFechar = new Button();
        private int _Banco;

        public Abrir_Fechar_Caixa()
        {
            Text = "Fluxo de Caixa";
            ClientSize = new System.Drawing.Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            lblStatus.SetBounds(15, 15, 290, 30);
            btAbrir.Text = "Abrir Caixa";
            btAbrir.SetBounds(15, 60, 140, 30);
            btAbrir.Click += (s, e) => AbrirFechar(true);
            btFechar.Text = "Fechar Caixa";
            btFechar.SetBounds(165, 60, 140, 30);
            btFechar.Click += (s, e) => AbrirFechar(false);
            Controls.AddRange(new Control[] { lblStatus, btAbrir, btFechar });
            Load += (s, e) => AtualizarStatus();
        }

        /// <summary>
        /// Reads the bank from parameter 1009 each time, so _Banco follows changes to the setting.
        /// It returns the status text, or null when the read, the parse or the query fails.
        /// </summary>
        private string AtualizarStatus()
        {
            try
            {
                _Banco = int.Parse(new Global().RetornarValorPorCodigo(1009));
                string status = new AberturaFechamentoCaixa().CaixaAberto(_Banco) ? "Caixa Aberto" : "Caixa Fechado";
                lblStatus.Text = "Caixa: " + _Banco + " - " + status;
                return status;
            }
            catch (Exception error)
            {
                lblStatus.Text = "";
                MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        private void AbrirFechar(bool pAbrir)
        {
            // The permission check comes first, so a user without it gets no status refresh and no
            // dialog.
            if (!new Usuario().VerificaPermissao("FLUXO_CAIXA", pAbrir ? "ABRIR" : "FECHAR")) return;

            string status = AtualizarStatus();
            // A null status means the bank could not be read, so nothing is opened or closed.
            if (status == null) return;

            AberturaFechamentoCaixa obj = new AberturaFechamentoCaixa();
            // Opening is refused when the till was already opened today, and closing when it was
            // already closed today; both checks use the current date and time.
            if (pAbrir && obj.AbriuCaixa(_Banco, DateTime.Now))
            {
                MessageBox.Show("O caixa já foi aberto hoje.", "O Caixa já foi aberto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!pAbrir && obj.FechouCaixa(_Banco, DateTime.Now))
            {
                MessageBox.Show("O caixa já foi fechado hoje.", "O Caixa já foi fechado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DetalheAbertura_FechamentoCaixa frm = new DetalheAbertura_FechamentoCaixa();
            frm.Data = DateTime.Now;
            frm.StatusBanco = status;
            frm.Banco = _Banco;
            frm.AbrirCaixa = pAbrir;
            frm.ShowDialog();
            // Refreshes the label after the dialog closes, whether it confirmed or cancelled.
            AtualizarStatus();
        }
    }
}

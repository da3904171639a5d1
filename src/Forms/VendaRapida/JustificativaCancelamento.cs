using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>Asks the reason for cancelling an NFC-e; the tax service wants 15 characters at least.</summary>
    public class JustificativaCancelamento : Form
    {
        private readonly TextBox txtJustificativa = new TextBox { Multiline = true, Dock = DockStyle.Fill, MaxLength = 255 };

        public bool Confirmou { get; private set; }

        public string Justificativa { get { return txtJustificativa.Text.Trim(); } }

        public JustificativaCancelamento()
        {
            Text = "Justificativa do Cancelamento";
            ClientSize = new Size(460, 180);
            StartPosition = FormStartPosition.CenterParent;
            Button btConfirmar = new Button { Text = "Confirmar", Dock = DockStyle.Bottom };
            btConfirmar.Click += btConfirmar_Click;
            Controls.Add(txtJustificativa);
            Controls.Add(btConfirmar);
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            if (Justificativa.Length < 15)
            {
                MessageBox.Show("Informe a justificativa com no mínimo 15 caracteres.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Confirmou = true;
            Close();
        }
    }
}

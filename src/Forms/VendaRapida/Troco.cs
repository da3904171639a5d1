using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>Shows the change to give back after a sale paid in cash.</summary>
    public class Troco : Form
    {
        private readonly Label lblTroco = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold) };

        public double ValorTroco { get; set; }

        public Troco()
        {
            Text = "Troco";
            ClientSize = new Size(360, 160);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button btOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(lblTroco);
            Controls.Add(btOk);
            AcceptButton = btOk;
            Load += (s, e) => lblTroco.Text = "Troco: " + ValorTroco.ToString("C");
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Pedido_VTex
{
    /// <summary>Asks why the order LngPedido is frozen and freezes it with that reason.</summary>
    public class MotivoCongelamento : Form
    {
        public long LngPedido { get; set; }

        private readonly TextBox txtMotivo = new TextBox { Multiline = true, Name = "txtMotivo" };

        public MotivoCongelamento()
        {
            Text = "Motivo do Congelamento";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 150);
            txtMotivo.SetBounds(15, 15, 350, 80);
            Button btConfirmar = new Button { Text = "Congelar", Name = "btConfirmar" };
            btConfirmar.SetBounds(285, 110, 80, 28);
            btConfirmar.Click += (s, e) =>
            {
                if (txtMotivo.Text.Trim() == "")
                {
                    MessageBox.Show("Informe o motivo do congelamento.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                new AcessoADados.Pedido().CongelarPedido(LngPedido, txtMotivo.Text.Trim());
                Close();
            };
            Controls.AddRange(new Control[] { txtMotivo, btConfirmar });
        }
    }
}

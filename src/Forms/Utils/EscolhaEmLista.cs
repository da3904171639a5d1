/*
 * A fixed dialog whose drop-down is bound to the given table, showing the pTexto column and keyed
 * by pValor. Confirmar parses the selected value as an int, records it and closes. Closing any
 * other way leaves Escolheu false and Escolhido 0.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Utils
{
    /// <summary>A dialog that picks one row of a table in a combo; Confirmar sets Escolheu and Escolhido (its value).</summary>
    public class EscolhaEmLista : Form
    {
        protected bool Escolheu { get; private set; }
        protected int Escolhido { get; private set; }

        protected EscolhaEmLista(string pTitulo, DataTable pDT, string pTexto, string pValor, string pNomeCombo)
        {
            Text = pTitulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 90);
            ComboBox cmbLista = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = pNomeCombo, DisplayMember = pTexto, ValueMember = pValor, DataSource = pDT };
            cmbLista.SetBounds(15, 15, 330, 24);
            Button btConfirmar = new Button { Text = "Confirmar", Name = "btConfirmar" };
            btConfirmar.SetBounds(265, 52, 80, 28);
            btConfirmar.Click += (s, e) =>
            {
                // With an empty table nothing is selected, so the button does nothing.
                if (cmbLista.SelectedValue == null) return;
                // The value column must hold integers, or int.Parse throws inside the click
                // handler.
                Escolhido = int.Parse(cmbLista.SelectedValue.ToString());
                Escolheu = true;
                Close();
            };
            Controls.AddRange(new Control[] { cmbLista, btConfirmar });
        }
    }
}

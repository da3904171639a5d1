/*
 * Base class for record forms. A subclass constructor adds its fields through Campo after this
 * constructor has created the two buttons. Load then sizes the window below the last row and
 * places the buttons. It also fills the fields through Carregar unless Acao is Novo, and locks
 * them unless Acao is Novo or Alterar. Salvar either deletes after a Yes, or validates and then
 * inserts or updates; in both cases it reports the result and closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec
{
    /// <summary>
    /// The form part the supplier and seller records share: labelled fields in two columns,
    /// Salvar and Abandonar. Codigo and Acao say which record and what Salvar does (insert,
    /// update or delete after a confirmation); Visualizar and Excluir show the fields read-only.
    /// </summary>
    public abstract class CadastroRegistro : Form
    {
        protected Button btSalvar, btAbandonar;
        /// <summary>
        /// Count of the fields placed by Campo. It sets each field's position and, in Load, the
        /// window height.
        /// </summary>
        private int _Linha;

        public int Codigo { get; set; }

        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        protected CadastroRegistro(string pTitulo)
        {
            Text = pTitulo;
            StartPosition = FormStartPosition.CenterScreen;
            btSalvar = new Button { Name = "btSalvar", Text = "Salvar", Size = new Size(95, 28) };
            btAbandonar = new Button { Name = "btAbandonar", Text = "Abandonar", Size = new Size(95, 28) };
            btSalvar.Click += btSalvar_Click;
            btAbandonar.Click += (s, e) => Close();
            Controls.Add(btSalvar);
            Controls.Add(btAbandonar);
            Load += Cadastro_Load;
        }

        /// <summary>Adds a labelled control in the next place (two per row).</summary>
        protected T Campo<T>(string pRotulo, T pControle, int pLargura = 300) where T : Control
        {
            // Even counts go to the left column at x 10 and odd counts to the right at x 340, with
            // 46 pixels per row. For example, the third field (_Linha 2) lands at 10,56 and the
            // fourth at 340,56. Each control sits 16 pixels below its label.
            int x = 10 + (_Linha % 2) * 330, y = 10 + (_Linha / 2) * 46;
            Controls.Add(new Label { Text = pRotulo, Location = new Point(x, y), AutoSize = true });
            pControle.Location = new Point(x, y + 16);
            pControle.Width = pLargura;
            Controls.Add(pControle);
            _Linha++;
            return pControle;
        }

        protected abstract void Carregar();
        protected abstract bool Validar();
        protected abstract void Incluir();
        protected abstract void Alterar();
        protected abstract void Excluir();

        private void Cadastro_Load(object sender, EventArgs e)
        {
            // The row count is _Linha/2 rounded up. For example, five fields give 3 rows, so y is
            // 158, the window is 208 high and the buttons sit at y 168.
            int y = 20 + ((_Linha + 1) / 2) * 46;
            ClientSize = new Size(680, y + 50);
            btSalvar.Location = new Point(470, y + 10);
            btAbandonar.Location = new Point(575, y + 10);
            // Load runs when the form is shown, after the subclass constructor has created its
            // fields, so Carregar can fill them.
            if (Acao != Util_Ambiente.Enu_AcaoForm.Acao_Novo) Carregar();
            bool editavel = Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || Acao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            // Only the text boxes and combo boxes placed directly on the form are locked; labels
            // and buttons keep their state.
            foreach (Control c in Controls)
                if (c is TextBox || c is ComboBox) c.Enabled = editavel;
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir) btSalvar.Text = "Excluir";
            btSalvar.Enabled = Acao != Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
        }

        protected void btSalvar_Click(object sender, EventArgs e)
        {
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
            {
                // Any answer but Yes leaves the form open and the record untouched.
                if (MessageBox.Show("Deseja excluir o registro?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                Excluir();
                MessageBox.Show("Exclusão Realizada.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
                return;
            }
            // Through Recusar, Validar shows its own message and focuses the field before
            // returning false.
            if (!Validar()) return;
            if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
            {
                Incluir();
                MessageBox.Show("Cadastro Realizado Com Sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                Alterar();
                MessageBox.Show("Alteração Realizada Com Sucesso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            Close();
        }

        /// <summary>Shows the message, focuses the control and returns false.</summary>
        protected bool Recusar(string pMensagem, Control pControle)
        {
            MessageBox.Show(pMensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            pControle.Focus();
            return false;
        }

        protected static string Digitos(string pTexto)
        {
            return System.Text.RegularExpressions.Regex.Replace(pTexto ?? "", "[^0-9]", "");
        }
    }
}

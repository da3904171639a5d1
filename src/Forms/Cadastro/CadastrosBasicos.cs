/*
 * Dialog that inserts one row into a basic table. The caller sets Cadastro before showing it. Load
 * picks the title and shows the days box only for a payment condition. Salvar requires a
 * description, checks the days for a condition, calls the matching AcessoADados class and closes
 * the dialog.
 */
using System;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec
{
    /// <summary>
    /// Quick registration of one basic row: a bank, a payment form, a payment condition (with its
    /// day offsets separated by ';') or a size. The caller refills its combo afterwards.
    /// </summary>
    public class CadastrosBasicos : Form
    {
        /// <summary>
        /// Selects both the dialog's title and the table Salvar writes to.
        /// </summary>
        public enum Enu_Tipo_Cadastro
        {
            Cad_Banco,
            Cad_FormaPagamento,
            Cad_CondicaoPagamento,
            Cad_Tamanho
        }

        public long LngCodigo;
        public Enu_Tipo_Cadastro Cadastro { get; set; }

        private readonly Label lblDescricao = new Label { Text = "Descrição" };
        private readonly TextBox txtDescricao = new TextBox { Name = "txtDescricao" };
        private readonly Label lblDias = new Label { Text = "Dias (ex.: 30;60;90)" };
        private readonly TextBox txtDias = new TextBox { Name = "txtDias" };
        private readonly Button btSalvar = new Button { Text = "Salvar", Name = "btSalvar" };

        public CadastrosBasicos()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            // Fixed-size dialog, centred on the form that opens it.
            ClientSize = new System.Drawing.Size(320, 130);
            lblDescricao.SetBounds(12, 12, 290, 18);
            txtDescricao.SetBounds(12, 30, 296, 22);
            lblDias.SetBounds(12, 56, 290, 18);
            txtDias.SetBounds(12, 74, 140, 22);
            btSalvar.SetBounds(228, 96, 80, 26);
            Controls.AddRange(new Control[] { lblDescricao, txtDescricao, lblDias, txtDias, btSalvar });
            btSalvar.Click += btSalvar_Click;
            Load += CadastrosBasicos_Load;
        }

        private void CadastrosBasicos_Load(object sender, EventArgs e)
        {
            switch (Cadastro)
            {
                case Enu_Tipo_Cadastro.Cad_Banco: Text = "Cadastro de Banco"; break;
                case Enu_Tipo_Cadastro.Cad_FormaPagamento: Text = "Cadastro de Forma de Pagamento"; break;
                case Enu_Tipo_Cadastro.Cad_CondicaoPagamento: Text = "Cadastro de Condição de Pagamento"; break;
                case Enu_Tipo_Cadastro.Cad_Tamanho: Text = "Tamanho"; break;
            }
            // The days text matters only for a payment condition; the other types hide and ignore
            // it.
            lblDias.Visible = txtDias.Visible = Cadastro == Enu_Tipo_Cadastro.Cad_CondicaoPagamento;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // A blank description stops before any insert, whatever the type.
            if (txtDescricao.Text.Trim() == "")
            {
                MessageBox.Show("Informe a descrição.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDescricao.Focus();
                return;
            }
            switch (Cadastro)
            {
                case Enu_Tipo_Cadastro.Cad_Banco:
                    new Banco().Incluir(txtDescricao.Text.Trim());
                    break;
                case Enu_Tipo_Cadastro.Cad_FormaPagamento:
                    new FormaDePagamento().Incluir(txtDescricao.Text.Trim());
                    break;
                case Enu_Tipo_Cadastro.Cad_CondicaoPagamento:
                    // Spaces are removed and outer ';' characters trimmed, so " 30; 60;90; "
                    // becomes "30;60;90", which is the text that gets saved.
                    string dias = txtDias.Text.Replace(" ", "").Trim(';');
                    foreach (string d in dias.Split(';'))
                    {
                        // Every piece must be a whole number of 0 or more. An empty box splits
                        // into one empty piece and is refused, as is "30;;60", so a condition
                        // needs at least one day.
                        if (!int.TryParse(d, out int n) || n < 0)
                        {
                            MessageBox.Show("Informe os dias das parcelas separados por ';' (ex.: 30;60;90).", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtDias.Focus();
                            return;
                        }
                    }
                    new CondicaoDePagamento().Incluir(txtDescricao.Text.Trim(), dias);
                    break;
                case Enu_Tipo_Cadastro.Cad_Tamanho:
                    // The size receives the trimmed description for both of Incluir's arguments.
                    new Tamanho().Incluir(txtDescricao.Text.Trim(), txtDescricao.Text.Trim());
                    break;
            }
            Close();
        }
    }
}

/*
 * A small dialog, laid out by MontarTela, that saves one text value for the field whose code is
 * intCampo and shows StrCampo in its title.
 */
using System;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.Produto
{
    /// <summary>Adds one value to the list of the specification field intCampo (named StrCampo).</summary>
    public class AdicionarValorCampo : Form
    {
        public string StrCampo { get; set; }
        public int intCampo { get; set; }

        TextBox txtValor;

        public AdicionarValorCampo()
        {
            MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            txtValor = MontarTela.Campo(this, "Valor", 7, 50, 400);
            // The title is set on Load because StrCampo is assigned after construction but before
            // the dialog is shown.
            Load += (s, e) => Text = "Adicionar Valor: " + StrCampo;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // A blank or spaces-only value only prompts, and the window stays open.
            if (txtValor.Text.Trim() == "")
            {
                MessageBox.Show("Informe o valor.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                new AcessoADados.Produto().IncluirValorCampo(intCampo, txtValor.Text.Trim());
                // Closes only once the insert has returned. On an exception the message shows and
                // the typed value stays for another try.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * Event handlers for the return-generation form: registering a new client after a permission check
 * and reloading the client combo, setting every grid row's return quantity to all or nothing and
 * then recalculating the total, and releasing the designer components when the form is disposed.
 */
using System;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    public partial class GerarDevolucao : Form
    {
        private void btCadastrarCliente_Click(object sender, EventArgs e)
        {
            if (new Usuario().VerificaPermissao("CLIENTE", "INCLUIR", true))
            {
                CadastroCliente fr = new CadastroCliente();
                // The registration form is opened in new-record mode, as a modal dialog.
                fr.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                fr.ShowDialog();
                fr.Dispose();
                // The combo is reloaded only after the dialog closes, so a client saved there is
                // listed.
                new UtilForms().PreencherComboCliente(ref cmbClientes, 0, false);
            }
        }

        private void cmbArmazem_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

        }

        private void chkDevolverTodos_Click(object sender, EventArgs e)
        {
            // If any row's value fails to parse, the handler stops at that row and the total is
            // not recalculated.
            try
            {
                if (chkDevolverTodos.Checked == true)
                {
                    foreach (DataGridViewRow linha in GridProdutosDevolucao.Rows)
                    {
                        // Each row's return quantity is set from its "Qtd." text, so "5" becomes
                        // 5.0.
                        linha.Cells["Qtd. Dev."].Value = double.Parse(linha.Cells["Qtd."].Value.ToString());
                    }
                }
                else
                {
                    foreach (DataGridViewRow linha in GridProdutosDevolucao.Rows)
                    {
                        linha.Cells["Qtd. Dev."].Value = 0;
                    }
                }
                // The total is recalculated once, after every row has been updated.
                CalculaTotaDevolucao();
            }
            catch
            {               
            }
        }

        private void chkDevolverTodos_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

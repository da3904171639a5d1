/*
 * A fixed dialog of five radio buttons placed directly on the form, so checking one unchecks the
 * others, with the title option checked at start. The caller sets BlnContasAReceber before showing
 * the dialog; on Load, Opcoes hides the two kinds that belong to the other side and restacks the
 * visible ones. After the dialog closes, Confirmou tells whether OK was pressed, and the Bln
 * properties read the radio buttons' check states directly.
 */
using System;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// The kind of finance report: the current title, or the list grouped by client or split by
    /// payment form (receivables), grouped by due date or by category (payables).
    /// </summary>
    public class TipoRelFinanceiro : Form
    {
        private readonly RadioButton optTitulo = new RadioButton { Text = "Título selecionado", Checked = true };
        private readonly RadioButton optCliente = new RadioButton { Text = "Agrupar por cliente" };
        private readonly RadioButton optFormaPagamento = new RadioButton { Text = "Separar por forma de pagamento" };
        private readonly RadioButton optVencimento = new RadioButton { Text = "Agrupar por vencimento" };
        private readonly RadioButton optNatureza = new RadioButton { Text = "Agrupar por categoria" };
        private readonly Button btOk = new Button { Text = "OK", Name = "btOk" };

        public TipoRelFinanceiro()
        {
            Text = "Tipo de Relatório";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 160);
            int topo = 12;
            // Stacks the options 24 pixels apart starting at 12, giving tops 12, 36, 60, 84 and
            // 108; Opcoes later moves every option below the first.
            foreach (RadioButton opcao in new[] { optTitulo, optCliente, optFormaPagamento, optVencimento, optNatureza })
            {
                opcao.SetBounds(16, topo, 260, 22);
                Controls.Add(opcao);
                topo += 24;
            }
            btOk.SetBounds(200, 124, 80, 26);
            btOk.Click += btOk_Click;
            Controls.Add(btOk);
            AcceptButton = btOk;
            // Running Opcoes on Load rather than here lets a BlnContasAReceber value set after
            // construction take effect.
            Load += (s, e) => Opcoes();
        }

        public bool BlnContasAReceber { get; set; }
        public bool Confirmou { get; private set; }
        public bool BlnTitulo { get { return optTitulo.Checked; } }
        public bool BlnAgruparPorCliente { get { return optCliente.Checked; } }
        public bool BlnSepararPorFormaPagamento { get { return optFormaPagamento.Checked; } }
        public bool BlnAgruparPorVencimento { get { return optVencimento.Checked; } }
        public bool BlnAgruparPorNatureza { get { return optNatureza.Checked; } }

        /// <summary>Receivables offer the client and payment-form kinds, payables the due-date and category kinds.</summary>
        private void Opcoes()
        {
            optCliente.Visible = optFormaPagamento.Visible = BlnContasAReceber;
            optVencimento.Visible = optNatureza.Visible = !BlnContasAReceber;
            // Restacking from 36 closes the gap left by hidden options: for receivables, client
            // and payment form stay at 36 and 60; for payables, due date and category move from 84
            // and 108 up to 36 and 60.
            int topo = 36;
            foreach (RadioButton opcao in new[] { optCliente, optFormaPagamento, optVencimento, optNatureza })
                if (opcao.Visible) { opcao.Top = topo; topo += 24; }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Confirmou is set only here; closing the dialog any other way leaves it false, even
            // though BlnTitulo still reads true from its initial check.
            Confirmou = true;
            Close();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Nota_Fiscal_Eletronica
{
    /// <summary>
    /// The NF-e report chooser of the invoice manager: the DANFEs of the checked invoices, the
    /// listing of the invoices shown, or that listing grouped by UF; and whether the DANFEs go
    /// straight to a printer.
    /// </summary>
    public class TipoDeRelatorio : Form
    {
        public enum Enu_TipoRelatorio { Imprimir_DANFE, Imprimir_ListagemNFe, Imprimir_ListagemAgrupadaPorUF }

        public bool Confirmou { get; private set; }
        public bool ImprimirDiretoImpressora { get; private set; }
        public Enu_TipoRelatorio TipoRelatorio { get; private set; }

        private readonly RadioButton optDanfe = new RadioButton { Text = "DANFE das notas marcadas", Checked = true, Name = "optDanfe" };
        private readonly RadioButton optListagem = new RadioButton { Text = "Listagem de NF-e", Name = "optListagem" };
        private readonly RadioButton optListagemUF = new RadioButton { Text = "Listagem agrupada por UF", Name = "optListagemUF" };
        private readonly CheckBox chkImpressora = new CheckBox { Text = "Imprimir direto na impressora", Name = "chkImpressora" };

        public TipoDeRelatorio()
        {
            Text = "Tipo de Relatório";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 170);
            int y = 10;
            foreach (Control c in new Control[] { optDanfe, optListagem, optListagemUF, chkImpressora })
            {
                c.SetBounds(15, y, 270, 24);
                Controls.Add(c);
                y += 28;
            }
            Button btConfirmar = new Button { Text = "Confirmar", Name = "btConfirmar" };
            btConfirmar.SetBounds(120, 130, 80, 28);
            btConfirmar.Click += btConfirmar_Click;
            Button btCancelar = new Button { Text = "Cancelar", Name = "btCancelar" };
            btCancelar.SetBounds(205, 130, 80, 28);
            btCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { btConfirmar, btCancelar });
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            TipoRelatorio = optListagem.Checked ? Enu_TipoRelatorio.Imprimir_ListagemNFe
                : optListagemUF.Checked ? Enu_TipoRelatorio.Imprimir_ListagemAgrupadaPorUF : Enu_TipoRelatorio.Imprimir_DANFE;
            ImprimirDiretoImpressora = chkImpressora.Checked;
            Confirmou = true;
            Close();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    /// <summary>The print choices of a counter sale: NFC-e (or SAT CF-e), the sale's slip (romaneio) or an NF-e; and whether to print straight to the printer.</summary>
    public class TipoRelatorioVenda : Form
    {
        private readonly RadioButton rbCupom = new RadioButton { Text = "Cupom Fiscal Eletrônico (NFC-e)", Checked = true, AutoSize = true, Location = new Point(16, 14) };
        private readonly RadioButton rbRomaneio = new RadioButton { Text = "Romaneio de Venda", AutoSize = true, Location = new Point(16, 40) };
        private readonly RadioButton rbNFe = new RadioButton { Text = "NF-e", AutoSize = true, Location = new Point(16, 66) };
        private readonly CheckBox chkDireto = new CheckBox { Text = "Imprimir direto na impressora", AutoSize = true, Location = new Point(16, 100) };

        public bool Confirmou { get; private set; }
        public bool CupomFiscalEletronico { get { return rbCupom.Checked; } }
        public bool RomaneioDeVenda { get { return rbRomaneio.Checked; } }
        public bool NFe { get { return rbNFe.Checked; } }
        public bool ImprimirDiretoImpressora { get { return chkDireto.Checked; } }

        public TipoRelatorioVenda()
        {
            Text = "Impressão da Venda";
            ClientSize = new Size(320, 170);
            StartPosition = FormStartPosition.CenterParent;
            Button btConfirmar = new Button { Text = "Confirmar", Location = new Point(16, 132), Width = 120 };
            btConfirmar.Click += btConfirmar_Click;
            Button btCancelar = new Button { Text = "Cancelar", Location = new Point(180, 132), Width = 120 };
            btCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { rbCupom, rbRomaneio, rbNFe, chkDireto, btConfirmar, btCancelar });
            AcceptButton = btConfirmar;
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            Confirmou = true;
            Close();
        }
    }
}

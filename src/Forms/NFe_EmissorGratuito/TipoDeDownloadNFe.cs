using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    /// <summary>Asks whether the download takes the XMLs only or the XMLs with their DANFE PDFs (XML_PDF).</summary>
    public class TipoDeDownloadNFe : Form
    {
        public bool Confirmou { get; private set; }
        public bool XML_PDF { get; private set; }

        private readonly RadioButton optXML = new RadioButton { Text = "Somente XML", Checked = true, Name = "optXML" };
        private readonly RadioButton optXMLPDF = new RadioButton { Text = "XML e PDF", Name = "optXMLPDF" };

        public TipoDeDownloadNFe()
        {
            Text = "Download de NFe";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 110);
            optXML.SetBounds(15, 10, 230, 24);
            optXMLPDF.SetBounds(15, 38, 230, 24);
            Button btConfirmar = new Button { Text = "Confirmar", Name = "btConfirmar" };
            btConfirmar.SetBounds(165, 72, 80, 28);
            btConfirmar.Click += (s, e) => { XML_PDF = optXMLPDF.Checked; Confirmou = true; Close(); };
            Controls.AddRange(new Control[] { optXML, optXMLPDF, btConfirmar });
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BrasaTec.PDF;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// The report preview: when shown it writes the report's PDF (unless the caller already did)
    /// and hands it to the system's file viewer (xdg-open: Mono's Process.Start on a file that is
    /// not a program does not), then closes.
    /// </summary>
    public class VisualizaRelatorio : Form
    {
        private readonly RelatorioGrid _Relatorio;

        public VisualizaRelatorio(RelatorioGrid pRelatorio)
        {
            _Relatorio = pRelatorio;
            Text = "Visualizar Relatório";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (string.IsNullOrEmpty(_Relatorio.Arquivo) || !File.Exists(_Relatorio.Arquivo))
                _Relatorio.Gerar();
            Process.Start(new ProcessStartInfo("xdg-open", "\"" + _Relatorio.Arquivo + "\"") { UseShellExecute = false });
            BeginInvoke(new Action(Close));
        }
    }
}

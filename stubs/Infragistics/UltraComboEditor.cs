// Stand-in for Infragistics.Win.UltraWinEditors.UltraComboEditor used as a multi-check list: a
// read-only box with a drop-down of check boxes; its Text is the ticked items joined by ';', and
// AfterCloseUp is raised when the drop-down closes, SelectionChanged once a tick has changed.
// Also the grid's InitializeLayoutEventArgs, which a handler names.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraComboEditor : UserControl
    {
        private readonly TextBox _Texto = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Button _Abrir = new Button { Text = "▼", Dock = DockStyle.Right, Width = 20 };
        private readonly CheckedListBox _Lista = new CheckedListBox { CheckOnClick = true, Height = 120 };
        private readonly ToolStripDropDown _Popup = new ToolStripDropDown();

        public event EventHandler AfterCloseUp;
        public event EventHandler SelectionChanged;

        public UltraComboEditor()
        {
            Controls.Add(_Texto);
            Controls.Add(_Abrir);
            Height = 21;
            _Popup.Items.Add(new ToolStripControlHost(_Lista) { AutoSize = false, Size = new System.Drawing.Size(250, 120) });
            _Abrir.Click += (s, e) => _Popup.Show(this, 0, Height);
            _Texto.Click += (s, e) => _Popup.Show(this, 0, Height);
            _Lista.ItemCheck += (s, e) =>
            {
                _Texto.Text = Marcados(e.Index, e.NewValue == CheckState.Checked);
                // After the list has applied the tick, so a handler may set Text.
                if (SelectionChanged != null && IsHandleCreated) BeginInvoke((Action)(() => SelectionChanged(this, EventArgs.Empty)));
            };
            _Popup.Closed += (s, e) => AfterCloseUp?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The items of the list, shown by their text.</summary>
        public CheckedListBox.ObjectCollection Items
        {
            get { return _Lista.Items; }
        }

        private string Marcados(int pIndice, bool pMarcado)
        {
            List<string> textos = new List<string>();
            for (int i = 0; i < _Lista.Items.Count; i++)
                if (i == pIndice ? pMarcado : _Lista.GetItemChecked(i)) textos.Add(_Lista.GetItemText(_Lista.Items[i]));
            return string.Join(";", textos);
        }

        /// <summary>The ticked items joined by ';'; setting it ticks the items so named.</summary>
        public override string Text
        {
            get { return _Texto.Text; }
            set
            {
                List<string> textos = new List<string>((value ?? "").Split(';'));
                for (int i = 0; i < _Lista.Items.Count; i++)
                    _Lista.SetItemChecked(i, textos.Contains(_Lista.GetItemText(_Lista.Items[i])));
                _Texto.Text = Marcados(-1, false);
            }
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class InitializeLayoutEventArgs : EventArgs
    {
    }
}

// Stand-in for Infragistics.Win.UltraWinGrid.UltraCombo (a drop-down grid combo), built on a
// Windows Forms ComboBox: Value/Text/DataSource/ValueMember/DisplayMember and the events the
// program handles (RowSelected, AfterDropDown, AfterCloseUp), with the layout object its designers set.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class RowSelectedEventArgs : EventArgs
    {
    }

    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);

    public class UltraCombo : ComboBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public event RowSelectedEventHandler RowSelected;
        public event EventHandler AfterDropDown;
        public event EventHandler AfterCloseUp;

        /// <summary>The list is being bound, or the selection cleared from code: no RowSelected.</summary>
        private bool _Vinculando;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();

        /// <summary>Suggest/append completion over the rows shown.</summary>
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode
        {
            get { return base.AutoCompleteMode == System.Windows.Forms.AutoCompleteMode.None ? Infragistics.Win.AutoCompleteMode.None : Infragistics.Win.AutoCompleteMode.SuggestAppend; }
            set
            {
                base.AutoCompleteSource = AutoCompleteSource.ListItems;
                base.AutoCompleteMode = value == Infragistics.Win.AutoCompleteMode.None || value == Infragistics.Win.AutoCompleteMode.Default ? System.Windows.Forms.AutoCompleteMode.None : System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            }
        }

        /// <summary>Binding a list selects no row and raises no RowSelected, as the Infragistics combo.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                _Vinculando = true;
                try { base.DataSource = value; SelectedIndex = -1; }
                finally { _Vinculando = false; }
            }
        }

        /// <summary>
        /// The value of the chosen row (its ValueMember column, or the item itself); when the text
        /// matches no row, the text itself, as the Infragistics combo does; null when empty.
        /// </summary>
        public object Value
        {
            get
            {
                // Mono drops the index of a row picked with the keyboard when the focus leaves,
                // keeping its text: the row shown with that text is the one chosen.
                int i = SelectedIndex >= 0 ? SelectedIndex : Text == "" ? -1 : FindStringExact(Text);
                if (i >= 0)
                {
                    if (!string.IsNullOrEmpty(ValueMember)) return FilterItemOnProperty(Items[i], ValueMember);
                    return Items[i] is System.Data.DataRowView ? GetItemText(Items[i]) : Items[i];
                }
                return Text == "" ? null : Text;
            }
            set
            {
                if (value == null) { Desmarcar(); base.Text = ""; return; }
                for (int i = 0; i < Items.Count; i++)
                {
                    object v = string.IsNullOrEmpty(ValueMember) ? Items[i] : FilterItemOnProperty(Items[i], ValueMember);
                    if (v != null && v.ToString() == value.ToString()) { SelectedIndex = i; return; }
                }
                Desmarcar();
                base.Text = value.ToString();
            }
        }

        /// <summary>Setting the text picks the row shown with that text, if any, and no other.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                int i = value == null || value == "" ? -1 : FindStringExact(value);
                if (i >= 0) { if (SelectedIndex != i) SelectedIndex = i; }
                else { if (SelectedIndex != -1) Desmarcar(); base.Text = value; }
            }
        }

        /// <summary>
        /// Chooses no row, raising no RowSelected. Under Mono a bound list taken off a row falls
        /// back to its first row, so the empty choice is set again.
        /// </summary>
        private void Desmarcar()
        {
            _Vinculando = true;
            try { SelectedIndex = -1; if (SelectedIndex != -1) SelectedIndex = -1; }
            finally { _Vinculando = false; }
        }

        /// <summary>The rows of the list (their Count).</summary>
        public ObjectCollection Rows { get { return Items; } }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0 && !_Vinculando) RowSelected?.Invoke(this, new RowSelectedEventArgs());
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            AfterDropDown?.Invoke(this, e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            AfterCloseUp?.Invoke(this, e);
        }
    }
}

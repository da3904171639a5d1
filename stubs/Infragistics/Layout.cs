// Stand-in for the Infragistics appearance and layout objects that designers set on a combo's
// drop-down grid (Appearance, UltraGridLayout, its Override, GroupByBox and Bands) and their
// enums. The stand-in combo draws as a plain ComboBox, so these only hold the values set.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientStyle { None, Vertical, Horizontal }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum AutoCompleteMode { Default, None, Suggest, Append, SuggestAppend }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum CellClickAction { Default, EditAndSelectText }
    public enum HeaderClickAction { Default, SortMulti }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum ViewStyleBand { Default, OutlookGroupBy }

    public class GroupByBox
    {
        /// <summary>
        /// Like every Appearance property in this file, these stay null until set; in Infragistics,
        /// reading one gives an appearance object created on demand.
        /// </summary>
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }

    public class UltraGridColumn
    {
        public string Key { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
    }

    public class ColumnsCollection : List<UltraGridColumn>
    {
        public UltraGridColumn Add(string pKey, string pCaption)
        {
            UltraGridColumn c = new UltraGridColumn { Key = pKey, Caption = pCaption };
            Add(c);
            return c;
        }
    }

    public class UltraGridBand
    {
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
    }

    public class BandsCollection : List<UltraGridBand>
    {
        /// <summary>
        /// Starts with exactly one band that has no columns, and binding a list adds none; in
        /// Infragistics the bands and their columns follow the bound data source.
        /// </summary>
        public BandsCollection() { Add(new UltraGridBand()); }
    }

    public class UltraGridLayout
    {
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public BandsCollection Bands { get; } = new BandsCollection();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }
}

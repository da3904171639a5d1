// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono build throws
// NotImplementedException from its first call: a control holding chart areas, legends and series
// of points, drawn as pie charts (one slice per point, with its label and share beside it).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Pie, Column, Bar, Line }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        /// <summary>
        /// Each point has a single YValue here, whereas the charting library's DataPoint holds its
        /// Y values in the YValues array.
        /// </summary>
        public double YValue { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Action Mudou;

        public int AddXY(object pX, double pY)
        {
            Add(new DataPoint { AxisLabel = Convert.ToString(pX), YValue = pY });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Mudou?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Mudou?.Invoke(); }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] Cores = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.Gray };

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public class SeriesCollection : Collection<Series>
        {
            readonly Chart _Chart;
            internal SeriesCollection(Chart pChart) { _Chart = pChart; }
            protected override void InsertItem(int index, Series item)
            {
                base.InsertItem(index, item);
                item.Points.Mudou = _Chart.Invalidate;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Series.Count == 0) return;
            // Only the first series is drawn, always as a pie, whatever its ChartType, ChartArea
            // or Legend; the charting library draws each series by its own chart type.
            DataPoint[] pontos = Series[0].Points.Where(p => p.YValue > 0).ToArray();
            double total = pontos.Sum(p => p.YValue);
            if (total <= 0) return;
            int lado = Math.Max(Math.Min(Width / 2, Height) - 20, 10);
            Rectangle pizza = new Rectangle(10, (Height - lado) / 2, lado, lado);
            float inicio = 0;
            for (int i = 0; i < pontos.Length; i++)
            {
                float angulo = (float)(pontos[i].YValue / total * 360);
                using (Brush pincel = new SolidBrush(Cores[i % Cores.Length]))
                {
                    e.Graphics.FillPie(pincel, pizza, inicio, angulo);
                    e.Graphics.FillRectangle(pincel, pizza.Right + 15, pizza.Top + i * 20, 12, 12);
                }
                e.Graphics.DrawString(pontos[i].AxisLabel + " (" + (pontos[i].YValue / total).ToString("P0") + ")", Font, Brushes.Black, pizza.Right + 32, pizza.Top + i * 20);
                inicio += angulo;
            }
        }
    }
}

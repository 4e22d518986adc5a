// Stand-in for the chart library System.Windows.Forms.DataVisualization, which Mono ships only as
// a non-working stub (ChartAreas stays empty and ChartAreas.Add throws). It holds just the members
// Form_Main calls: a Chart control that draws its first area's axes, interval, range and titles.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Chart()
        {
            // ResizeRedraw repaints the whole control on every resize, which the plot needs
            // because its rectangle follows Width and Height. Double buffering keeps those
            // repaints from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first area is drawn. A chart with no area paints just its background.
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            Font font = Font;
            // The margins leave room for the Y labels on the left and for the X labels and title
            // below. A 300 by 200 chart gets a 240 by 150 plot at (50, 10).
            int left = 50, top = 10, right = 10, bottom = 40;
            Rectangle plot = new Rectangle(left, top, Width - left - right, Height - top - bottom);
            // A control smaller than its margins draws no axes.
            if (plot.Width <= 0 || plot.Height <= 0) return;
            using (Pen gridPen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dot })
            using (Brush text = new SolidBrush(ForeColor))
            {
                foreach (double v in area.AxisX.Ticks())
                {
                    // With Minimum 0, Maximum 100 and a 240-wide plot, the value 25 maps to 50 +
                    // 60 = 110.
                    int x = plot.Left + (int)((v - area.AxisX.Minimum) / (area.AxisX.Maximum - area.AxisX.Minimum) * plot.Width);
                    if (area.AxisX.MajorGrid.Enabled) g.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                    g.DrawLine(Pens.Black, x, plot.Bottom, x, plot.Bottom + 4);
                    string s = v.ToString();
                    g.DrawString(s, font, text, x - g.MeasureString(s, font).Width / 2, plot.Bottom + 5);
                }
                foreach (double v in area.AxisY.Ticks())
                {
                    // Y grows upward from plot.Bottom. On 0 to 100 with a 150-high plot, 25 sits
                    // 37 pixels up, because the cast drops the .5.
                    int y = plot.Bottom - (int)((v - area.AxisY.Minimum) / (area.AxisY.Maximum - area.AxisY.Minimum) * plot.Height);
                    if (area.AxisY.MajorGrid.Enabled) g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    g.DrawLine(Pens.Black, plot.Left - 4, y, plot.Left, y);
                    string s = v.ToString();
                    SizeF size = g.MeasureString(s, font);
                    g.DrawString(s, font, text, plot.Left - 5 - size.Width, y - size.Height / 2);
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                if (!string.IsNullOrEmpty(area.AxisX.Title))
                {
                    SizeF size = g.MeasureString(area.AxisX.Title, font);
                    g.DrawString(area.AxisX.Title, font, text, plot.Left + (plot.Width - size.Width) / 2, Height - size.Height - 2);
                }
                if (!string.IsNullOrEmpty(area.AxisY.Title))
                {
                    SizeF size = g.MeasureString(area.AxisY.Title, font);
                    GraphicsState state = g.Save();
                    // After the -90 degree turn the text runs upward from the origin. Placing the
                    // origin half the title length below the plot's middle therefore centres the
                    // title.
                    g.TranslateTransform(2, plot.Top + (plot.Height + size.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(area.AxisY.Title, font, text, 0, 0);
                    g.Restore(state);
                }
            }
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            // Property initializers run before this body, so Axes holds the same two instances as
            // AxisX and AxisY.
            Axes = new Axis[] { AxisX, AxisY };
        }

        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis[] Axes { get; }
        public Cursor CursorX { get; } = new Cursor();
    }

    public class Axis
    {
        public double Minimum { get; set; } = 0;
        public double Maximum { get; set; } = 100;
        public double Interval { get; set; }
        public string Title { get; set; }
        public Grid MajorGrid { get; } = new Grid();

        internal IEnumerable<double> Ticks()
        {
            // Without an interval the range is split into five steps.
            double step = Interval > 0 ? Interval : (Maximum - Minimum) / 5;
            // An empty or reversed range with no interval gives no ticks, rather than a loop whose
            // step never advances.
            if (step <= 0) yield break;
            // Ticks start at Minimum. The defaults 0 to 100 with no interval give 0, 20, 40, 60,
            // 80 and 100.
            for (double v = Minimum; v <= Maximum; v += step) yield return v;
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
    }

    public class DataPoint
    {
    }
}

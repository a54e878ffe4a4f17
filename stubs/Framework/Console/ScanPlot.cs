// Stand-in for the maker's plot control (Talrelor.DALLENOR.ScanPlot): curves ("grobs") over a fixed
// x range, drawn as lines with axes and the curve's axis label; data is appended as it arrives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public class ScanPlot : UserControl
    {
        class Grob
        {
            public string Name;
            public string AxisLabel;
            public float XMin;
            public float XMax;
            public readonly List<PointF> Points = new List<PointF>();
        }

        readonly Dictionary<string, Grob> grobs = new Dictionary<string, Grob>();
        readonly List<string> order = new List<string>();

        public ScanPlot()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            PenDataLine1 = Color.Blue;
        }

        #region Designer settings (kept; the drawing uses PenDataLine1..10 and PlotLabel)
        public bool GridLinesPerMinorTick { get; set; }
        public string GridLineStyle { get; set; }
        public int HoverTimePause { get; set; }
        public int HoverTimeStart { get; set; }
        public string InitialXml { get; set; }
        public bool InWindowForm { get; set; }
        public Color PenDataLine1 { get; set; }
        public Color PenDataLine2 { get; set; }
        public Color PenDataLine3 { get; set; }
        public Color PenDataLine4 { get; set; }
        public Color PenDataLine5 { get; set; }
        public Color PenDataLine6 { get; set; }
        public Color PenDataLine7 { get; set; }
        public Color PenDataLine8 { get; set; }
        public Color PenDataLine9 { get; set; }
        public Color PenDataLine10 { get; set; }
        public string PlotId { get; set; }
        public string PlotImagePath { get; set; }
        public string PlotLabel { get; set; }
        public object PropPage { get; set; }
        public string SelectedGrobId { get; set; }
        public string SessionId { get; set; }
        public bool StoreDrawDefInIso { get; set; }
        public bool UseScrollBars { get; set; }
        public string VisibleChromatogramsXml { get; set; }
        #endregion

        /// <summary>Removes every curve.</summary>
        public void InitializePlot()
        {
            grobs.Clear();
            order.Clear();
            Invalidate();
        }

        /// <summary>Adds an empty curve <paramref name="id"/> over <paramref name="xMin"/>..<paramref name="xMax"/>.</summary>
        public void AddGrob(string id, string name, string axisLabel, float xMin, float xMax)
        {
            Grob grob = new Grob();
            grob.Name = name;
            grob.AxisLabel = axisLabel;
            grob.XMin = xMin;
            grob.XMax = xMax;
            if (!grobs.ContainsKey(id))
                order.Add(id);
            grobs[id] = grob;
            Invalidate();
        }

        public void AppendPlotdata(string id, float[] x, float[] y)
        {
            Grob grob;
            if (!grobs.TryGetValue(id, out grob))
                return;
            for (int i = 0; i < x.Length && i < y.Length; i++)
                grob.Points.Add(new PointF(x[i], y[i]));
            Invalidate();
        }

        public void ClearData(string id)
        {
            Grob grob;
            if (grobs.TryGetValue(id, out grob))
                grob.Points.Clear();
            Invalidate();
        }

        /// <summary>The plot as a bitmap of the control's size.</summary>
        public Bitmap GetImage()
        {
            if (Width <= 0 || Height <= 0)
                return null;
            Bitmap bitmap = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(BackColor);
                Draw(g);
            }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        void Draw(Graphics g)
        {
            Rectangle area = new Rectangle(40, 8, Width - 48, Height - 32);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            g.DrawRectangle(Pens.Gray, area);
            Color[] pens = { PenDataLine1, PenDataLine2, PenDataLine3, PenDataLine4, PenDataLine5, PenDataLine6, PenDataLine7, PenDataLine8, PenDataLine9, PenDataLine10 };
            for (int n = 0; n < order.Count; n++)
            {
                Grob grob = grobs[order[n]];
                float yMin = float.MaxValue, yMax = float.MinValue;
                foreach (PointF p in grob.Points)
                {
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
                string xText = string.Format(CultureInfo.CurrentCulture, "{0:0} .. {1:0}", grob.XMin, grob.XMax);
                TextRenderer.DrawText(g, xText, Font, new Point(area.Left, area.Bottom + 4), ForeColor);
                TextRenderer.DrawText(g, grob.AxisLabel ?? string.Empty, Font, new Point(area.Left + 4, area.Top + 2), ForeColor);
                if (grob.Points.Count < 2 || grob.XMax <= grob.XMin)
                    continue;
                if (yMax <= yMin)
                    yMax = yMin + 1;
                PointF[] line = new PointF[grob.Points.Count];
                for (int i = 0; i < line.Length; i++)
                    line[i] = new PointF(
                        area.Left + (grob.Points[i].X - grob.XMin) / (grob.XMax - grob.XMin) * area.Width,
                        area.Bottom - (grob.Points[i].Y - yMin) / (yMax - yMin) * area.Height);
                using (Pen pen = new Pen(pens[n % pens.Length].IsEmpty ? Color.Blue : pens[n % pens.Length]))
                    g.DrawLines(pen, line);
            }
        }
    }
}

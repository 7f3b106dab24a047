using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// Polar level diagram. Each row of VectorDBmulti is one series drawn in colorlist[row]; its
    /// columns are the bearings, spread evenly over 360° from north (top) clockwise, so 24 columns
    /// are 15° apart. NaN marks a bearing without a value. The radius runs from Start_dB at the
    /// centre to Stop_dB at the rim (from the data's own range when both are equal). With
    /// RelativeGraph each series is shown relative to its own maximum (0 dB at its peak).
    /// </summary>
    public class EvrivexPolarPlot : UserControl
    {
        public int BorderTop = 20;
        public Color GridColor = Color.Gray;
        public Color NoteColor = Color.White;           // level labels
        public Color colorLabel = Color.Silver;         // bearing labels
        public double[,] VectorDBmulti = new double[0, 0];
        public bool RelativeGraph = false;
        public double Start_dB = 0;
        public double Stop_dB = 0;
        public Color[] colorlist = { Color.Red, Color.Lime, Color.DodgerBlue, Color.Yellow, Color.Magenta, Color.Cyan,
                                     Color.Orange, Color.White, Color.MediumPurple, Color.SpringGreen, Color.Pink,
                                     Color.Gold, Color.Coral, Color.SkyBlue, Color.YellowGreen, Color.Plum };

        public EvrivexPolarPlot()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
            this.Paint += new PaintEventHandler(this.EvrivexPolarPlot_Paint);
        }

        static readonly StringFormat SfCentre = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        // Value of one cell as plotted: relative to the row maximum when RelativeGraph is set.
        double[] RowValues(int r, int cols)
        {
            double[] v = new double[cols];
            double max = double.NaN;
            for (int c = 0; c < cols; c++)
            {
                v[c] = VectorDBmulti[r, c];
                if (!double.IsNaN(v[c]) && (double.IsNaN(max) || v[c] > max)) max = v[c];
            }
            if (RelativeGraph) for (int c = 0; c < cols; c++) v[c] -= max;
            return v;
        }

        private void EvrivexPolarPlot_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(this.BackColor);
                int rows = VectorDBmulti == null ? 0 : VectorDBmulti.GetLength(0);
                int cols = VectorDBmulti == null ? 0 : VectorDBmulti.GetLength(1);
                List<double[]> data = new List<double[]>();
                double lo = Start_dB, hi = Stop_dB;
                double dmin = double.MaxValue, dmax = double.MinValue;
                for (int r = 0; r < rows; r++)
                {
                    data.Add(RowValues(r, cols));
                    foreach (double v in data[r]) if (!double.IsNaN(v)) { dmin = Math.Min(dmin, v); dmax = Math.Max(dmax, v); }
                }
                if (lo == hi)
                {
                    lo = dmin <= dmax ? Math.Floor(dmin / 10) * 10 : -100;
                    hi = dmin <= dmax ? Math.Ceiling(dmax / 10) * 10 : 0;
                    if (hi <= lo) hi = lo + 10;
                }

                float fh = this.Font.Height;
                float cx = this.Width / 2f;
                float cy = BorderTop + (this.Height - BorderTop) / 2f;
                float R = Math.Min(this.Width, this.Height - BorderTop) / 2f - 2 * fh;
                if (R <= 0) return;

                using (Pen pg = new Pen(GridColor))
                using (Brush bn = new SolidBrush(NoteColor))
                using (Brush bl = new SolidBrush(colorLabel))
                {
                    for (int k = 1; k <= 5; k++)
                    {
                        float rr = R * k / 5;
                        g.DrawEllipse(pg, cx - rr, cy - rr, 2 * rr, 2 * rr);
                        g.DrawString((lo + (hi - lo) * k / 5).ToString("0.#"), this.Font, bn, cx + 2, cy - rr);
                    }
                    for (int a = 0; a < 360; a += 30)
                    {
                        double t = a * Math.PI / 180;
                        g.DrawLine(pg, cx, cy, cx + (float)(R * Math.Sin(t)), cy - (float)(R * Math.Cos(t)));
                        g.DrawString(a + "°", this.Font, bl, cx + (float)((R + fh) * Math.Sin(t)), cy - (float)((R + fh) * Math.Cos(t)), SfCentre);
                    }
                    g.DrawString(RelativeGraph ? "dB (rel)" : "dB", this.Font, bn, 2, BorderTop);
                }

                for (int r = 0; r < rows; r++)
                {
                    List<PointF> pts = new List<PointF>();
                    bool closed = true;
                    for (int c = 0; c < cols; c++)
                    {
                        double v = data[r][c];
                        if (double.IsNaN(v)) { closed = false; continue; }
                        double f = Math.Max(0, Math.Min(1, (v - lo) / (hi - lo)));
                        double t = c * 2 * Math.PI / cols;
                        pts.Add(new PointF(cx + (float)(R * f * Math.Sin(t)), cy - (float)(R * f * Math.Cos(t))));
                    }
                    using (Pen p = new Pen(colorlist[r % colorlist.Length], 2))
                    {
                        if (pts.Count > 2 && closed) g.DrawPolygon(p, pts.ToArray());
                        else if (pts.Count > 1) g.DrawLines(p, pts.ToArray());
                        foreach (PointF pt in pts) g.DrawEllipse(p, pt.X - 2, pt.Y - 2, 4, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }
    }
}

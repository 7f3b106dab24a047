using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MainSolution;

namespace DralaDex
{
    /// <summary>
    /// Small plotter with two uses. Stantdard: the traces of YdataList (the Real part of each bin)
    /// with one scale per trace (RefLevel, PointPerDiv, RefPosition: the reference level sits
    /// RefPosition divisions above the bottom edge). ConstellationTransitions: the I/Q points of
    /// ConstellationXdata/ConstellationYdata between XStart..XStop and YStart..YStop, as dots or
    /// joined by lines (ModeConst). Background and grid are kept in a bitmap that RedrawGrid
    /// rebuilds; data and notes are drawn on every paint.
    /// </summary>
    public class EvrivexPlotter : UserControl
    {
        public enum PlotTypeEnum { Stantdard, ConstellationTransitions };
        /// <summary>Cast from the combo index: keep Point = 0, Line = 1.</summary>
        public enum ModeConstellation { Point = 0, Line = 1 };

        public PlotTypeEnum PlotType = PlotTypeEnum.Stantdard;
        public ModeConstellation ModeConst = ModeConstellation.Point;

        public Color BkgColor = Color.Black;
        public Color GridColor = Color.Gray;
        public Color DrawColor = Color.Yellow;          // first trace, constellation points
        public Color AvColor = Color.DodgerBlue;        // second trace
        public Color PkColor = Color.OrangeRed;         // third trace
        public Color RefColor1 = Color.Khaki;           // error circles
        public Color RefColor2 = Color.LightCoral;      // ideal symbol positions
        public Color RefLineColor = Color.White;        // reference line, I/Q axes
        public Color NoteColor = Color.Lime;
        public Color NoteColor2 = Color.Cyan;

        public string AverageString = "";
        public string FilterBwString = "";
        public string FilterBwAvgString = "";
        public string MHzPerDivString = "";
        public string PowerString = "";
        public string RxAttString = "";
        public string StartFreqString = "";
        public string StopFreqString = "";
        public string DisplayNoteString = "";

        public int BorderLeft = 30;
        public int BorderRight = 10;
        public int BorderTop = 30;
        public int BorderBottom = 5;
        public int DivX = 10;
        public int DivY = 10;
        public Font FontAxis = new Font("Arial", 8.25F);
        public Font FontMarker = new Font("Microsoft Sans Serif", 10F);

        /// <summary>Channel and frequency (MHz) shown in the heading when Channel &gt; 0.</summary>
        public int Channel = 0;
        public double Frequency = 0;
        /// <summary>Bin frequencies; used for the x position when one is given per bin.</summary>
        public uint[] FrequencyOCTA;
        public uint FreqStart = 0;
        public uint FreqStop = 0;

        public double[] RefLevel;
        public double[] PointPerDiv;
        public double[] RefPosition;
        public List<BasicCplx[]> YdataList = new List<BasicCplx[]>();

        public double XStart = 0;
        public double XStop = 400;
        public double YStart = -1;
        public double YStop = 1;
        public double YStartR = -1;
        public double YStopR = 1;
        /// <summary>Diameter in pixels of a constellation dot, and pen width in Line mode.</summary>
        public double ConstellationWidth = 2;
        public float[] ConstellationXdata;
        public float[] ConstellationYdata;
        /// <summary>With ConstViewError, a circle of PercentualeErrore % of the mean symbol
        /// magnitude is drawn around each of the eight ideal pi/4-DQPSK positions.</summary>
        public bool ConstViewError = false;
        public float PercentualeErrore = 10;

        public bool DisplayAverage = false;
        public bool DisplayDateTime = false;
        public bool DisplayFilterBw = false;
        public bool DisplayNote = false;
        public bool DisplayPowerOutpuLevel = false;
        public bool DisplayStartString = false;
        /// <summary>Level labels sit just above their grid line instead of centred on it.</summary>
        public bool shiftYaxis = false;

        Bitmap GridBmp;
        PlotTypeEnum GridType;

        public EvrivexPlotter()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Paint += new PaintEventHandler(this.EvrivexPlotter_Paint);
        }

        int PlotW { get { return Math.Max(1, this.Width - BorderLeft - BorderRight); } }
        int PlotH { get { return Math.Max(1, this.Height - BorderTop - BorderBottom); } }
        int Bottom0 { get { return this.Height - BorderBottom; } }

        static float Lim(double v)
        {
            return (float)Math.Max(-100000, Math.Min(100000, v));
        }

        static double Sc(double[] a, int k, double def)
        {
            return (a != null && a.Length > 0) ? a[Math.Min(k, a.Length - 1)] : def;
        }

        float LevelToY(double val, int k)
        {
            double ppd = Sc(PointPerDiv, k, 10);
            double div = Sc(RefPosition, k, DivY) + (val - Sc(RefLevel, k, 0)) / (ppd != 0 ? ppd : 1);
            return Lim(Bottom0 - div * PlotH / Math.Max(1, DivY));
        }

        float IToX(double v)
        {
            return Lim(BorderLeft + (v - XStart) * PlotW / (XStop != XStart ? XStop - XStart : 1));
        }

        float QToY(double v)
        {
            return Lim(Bottom0 - (v - YStart) * PlotH / (YStop != YStart ? YStop - YStart : 1));
        }

        /// <summary>
        /// Rebuilds the background bitmap with the current colours, borders and divisions: for the
        /// spectrum with the level labels of the first trace, for the constellation with the I and
        /// Q axes. Call it after changing any of them.
        /// </summary>
        public void RedrawGrid()
        {
            try
            {
                if (this.Width <= 0 || this.Height <= 0) return;
                Bitmap b = new Bitmap(this.Width, this.Height);
                using (Graphics g = Graphics.FromImage(b))
                using (Pen pg = new Pen(GridColor) { DashStyle = DashStyle.Dot })
                using (Pen pr = new Pen(RefLineColor))
                using (Brush bn = new SolidBrush(NoteColor))
                {
                    g.Clear(BkgColor);
                    int dx = Math.Max(1, DivX), dy = Math.Max(1, DivY);
                    for (int i = 1; i < dx; i++)
                    {
                        float x = BorderLeft + (float)i * PlotW / dx;
                        g.DrawLine(pg, x, BorderTop, x, Bottom0);
                    }
                    StringFormat sf = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = shiftYaxis ? StringAlignment.Far : StringAlignment.Center };
                    for (int j = 1; j < dy; j++)
                    {
                        float y = Bottom0 - (float)j * PlotH / dy;
                        g.DrawLine(pg, BorderLeft, y, BorderLeft + PlotW, y);
                    }
                    if (PlotType == PlotTypeEnum.Stantdard)
                    {
                        for (int j = 0; j <= dy; j++)
                        {
                            double lev = Sc(RefLevel, 0, 0) + (j - Sc(RefPosition, 0, DivY)) * Sc(PointPerDiv, 0, 10);
                            g.DrawString(lev.ToString("0.#"), FontAxis, bn, BorderLeft - 1, Bottom0 - (float)j * PlotH / dy, sf);
                        }
                        float yr = LevelToY(Sc(RefLevel, 0, 0), 0);
                        if (yr >= BorderTop && yr <= Bottom0) g.DrawLine(pr, BorderLeft, yr, BorderLeft + PlotW, yr);
                    }
                    else
                    {
                        float x0 = IToX(0), y0 = QToY(0);
                        if (x0 >= BorderLeft && x0 <= BorderLeft + PlotW) g.DrawLine(pr, x0, BorderTop, x0, Bottom0);
                        if (y0 >= BorderTop && y0 <= Bottom0) g.DrawLine(pr, BorderLeft, y0, BorderLeft + PlotW, y0);
                    }
                    pg.DashStyle = DashStyle.Solid;
                    g.DrawRectangle(pg, BorderLeft, BorderTop, PlotW, PlotH);
                }
                Bitmap old = GridBmp;
                GridBmp = b;
                GridType = PlotType;
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }

        void DrawSpectrum(Graphics g)
        {
            Color[] tc = { DrawColor, AvColor, PkColor };
            for (int k = 0; YdataList != null && k < YdataList.Count; k++)
            {
                BasicCplx[] d = YdataList[k];
                if (d == null || d.Length < 2) continue;
                // Bin frequencies place the points when there is one per bin, otherwise the bins
                // are spread evenly.
                bool byFreq = FrequencyOCTA != null && FrequencyOCTA.Length == d.Length && FreqStop > FreqStart;
                PointF[] pts = new PointF[d.Length];
                for (int i = 0; i < d.Length; i++)
                {
                    double fx = byFreq ? (FrequencyOCTA[i] - (double)FreqStart) / (FreqStop - (double)FreqStart) : (double)i / (d.Length - 1);
                    pts[i] = new PointF(Lim(BorderLeft + fx * PlotW), LevelToY(d[i].Real, k));
                }
                using (Pen p = new Pen(tc[k % tc.Length])) g.DrawLines(p, pts);
            }
        }

        void DrawConstellation(Graphics g)
        {
            if (ConstellationXdata == null || ConstellationYdata == null) return;
            int n = Math.Min(ConstellationXdata.Length, ConstellationYdata.Length);
            float w = (float)Math.Max(1, ConstellationWidth);
            PointF[] pts = new PointF[n];
            double mag = 0;
            for (int i = 0; i < n; i++)
            {
                pts[i] = new PointF(IToX(ConstellationXdata[i]), QToY(ConstellationYdata[i]));
                mag += Math.Sqrt(ConstellationXdata[i] * ConstellationXdata[i] + ConstellationYdata[i] * ConstellationYdata[i]);
            }
            if (ConstViewError && n > 0 && mag > 0)
            {
                mag /= n;
                double r = mag * PercentualeErrore / 100.0;
                using (Pen pe = new Pen(RefColor1))
                using (Brush bi = new SolidBrush(RefColor2))
                {
                    for (int k = 0; k < 8; k++)
                    {
                        double a = k * Math.PI / 4;
                        double ci = mag * Math.Cos(a), cq = mag * Math.Sin(a);
                        float x1 = IToX(ci - r), x2 = IToX(ci + r), y1 = QToY(cq + r), y2 = QToY(cq - r);
                        g.DrawEllipse(pe, x1, y1, x2 - x1, y2 - y1);
                        g.FillRectangle(bi, IToX(ci) - 1.5f, QToY(cq) - 1.5f, 3, 3);
                    }
                }
            }
            if (ModeConst == ModeConstellation.Line && n > 1)
            {
                using (Pen p = new Pen(DrawColor, w / 2)) g.DrawLines(p, pts);
            }
            else
            {
                using (Brush b = new SolidBrush(DrawColor))
                    for (int i = 0; i < n; i++) g.FillEllipse(b, pts[i].X - w / 2, pts[i].Y - w / 2, w, w);
            }
        }

        void DrawNotes(Graphics g)
        {
            List<string> l1 = new List<string>(), r1 = new List<string>(), l2 = new List<string>(), r2 = new List<string>();
            if (DisplayNote && DisplayNoteString != "") l1.Add(DisplayNoteString);
            if (Channel > 0) l1.Add("CH " + Channel + "  " + Frequency.ToString("##0.0000") + "MHz");
            if (DisplayStartString) { l1.Add(StartFreqString); r1.Add(StopFreqString); }
            if (PlotType == PlotTypeEnum.Stantdard && MHzPerDivString != "") r1.Add(MHzPerDivString);
            if (DisplayDateTime) r1.Add(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            if (DisplayPowerOutpuLevel) { l2.Add(PowerString); l2.Add(RxAttString); }
            if (DisplayAverage && DisplayFilterBw) r2.Add(FilterBwAvgString);
            else if (DisplayAverage) r2.Add(AverageString);
            else if (DisplayFilterBw) r2.Add(FilterBwString);

            using (Brush bn = new SolidBrush(NoteColor))
            using (Brush bn2 = new SolidBrush(NoteColor2))
            {
                float h = FontAxis.Height;
                string[] txt = { string.Join("  ", l1), string.Join("  ", r1), string.Join("  ", l2), string.Join("  ", r2) };
                for (int i = 0; i < 4; i++)
                {
                    if (txt[i].Trim() == "") continue;
                    float x = (i % 2 == 0) ? BorderLeft : BorderLeft + PlotW - g.MeasureString(txt[i], FontAxis).Width;
                    g.DrawString(txt[i], FontAxis, i == 0 ? bn2 : bn, x, 1 + (i / 2) * h);
                }
            }
        }

        private void EvrivexPlotter_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                if (GridBmp == null || GridBmp.Width != this.Width || GridBmp.Height != this.Height || GridType != PlotType) RedrawGrid();
                if (GridBmp != null) g.DrawImageUnscaled(GridBmp, 0, 0);
                g.SetClip(new Rectangle(BorderLeft, BorderTop, PlotW + 1, PlotH + 1));
                if (PlotType == PlotTypeEnum.Stantdard) DrawSpectrum(g);
                else DrawConstellation(g);
                g.ResetClip();
                DrawNotes(g);
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }
    }
}

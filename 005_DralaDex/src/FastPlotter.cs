using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MainSolution;

namespace DralaDex
{
    /// <summary>
    /// Trace plotter of the spectrum and EVM-history views. The plot area lies inside the four
    /// borders; point i is drawn at Xdata[i] (or i) between XStart and XStop, and a level at
    /// RefPosition + (level - RefLevel) / PointPerDiv divisions above the bottom edge, so with
    /// RefPosition = DivY the reference level sits on the top line. Ydata1 uses the second scale
    /// (RefLevel1, PointPerDiv1, RefPosition1). Background, grid and level labels are kept in a
    /// bitmap that RedrawGrid rebuilds; traces, channel powers, markers and notes are drawn on
    /// every paint, so a Refresh after new data shows it.
    /// </summary>
    public class FastPlotter : UserControl
    {
        public Color BkgColor = Color.Black;
        public Color GridColor = Color.Gray;
        public Color DataDrawColor = Color.Yellow;      // Ydata
        public Color AvColor = Color.DodgerBlue;        // min hold
        public Color PkColor = Color.OrangeRed;         // max hold, selected marker, max level
        public Color RefColor1 = Color.Khaki;           // Ydata1 and its scale
        public Color RefColor2 = Color.LightCoral;      // scan point line
        public Color RefLineColor = Color.White;        // reference level line
        public Color NoteColor = Color.White;           // labels and notes
        public Color NoteColor2 = Color.Cyan;           // PointDivString and markers
        public Color CPgridColor = Color.Lime;          // channel edges and channel window
        public Color CPlblColor = Color.Lime;           // channel power values
        public Color MKDrawColor = Color.Lime;          // channel power bars

        public int BorderLeft = 35;
        public int BorderRight = 30;
        public int BorderTop = 35;
        public int BorderBottom = 25;
        /// <summary>Distance from the top edge of the first line of notes.</summary>
        public int LabelBorder = 2;
        public int DivX = 10;
        public int DivY = 10;
        public Font FontAxis = new Font("Arial", 8.25F);
        public Font FontMarker = new Font("Microsoft Sans Serif", 10F);

        public string PointDivString = "";
        public string PowerString = "";
        public string RxAttString = "";
        public string startFreqString = "";
        public string stopFreqString = "";

        public double XStart = 0;
        public double XStop = 400;
        public int RefLevel = 0;
        public double PointPerDiv = 10;
        public int RefPosition = 10;
        public int RefLevel1 = 0;
        public double PointPerDiv1 = 10;
        public int RefPosition1 = 10;
        /// <summary>Unit of the level labels (dBm, dBµV, percent).</summary>
        public TracePwrUnits DataFormat = TracePwrUnits.dBm;
        public PowerPlotStarPosition PlotStartPosition;

        public double[] Xdata;
        public double[] Ydata;
        public double[] Ydata1;
        public double[] YdataMaxH;
        public double[] YdataMinH;
        /// <summary>Pixel x of the channel edges: channel i lies between entries i and i + 1.</summary>
        public double[] CoordXPowerVal;
        public float[] PowerValues;
        public float[] PowerValuesMaxHold;
        public float[] PowerValuesMinHold;
        public byte[] InfoBatteria;
        public List<StationContact> StationContactList = new List<StationContact>();
        /// <summary>Shared marker list (GlobalVar.markers); a marker sits on data index FreqOCTAIdx.</summary>
        public Marker[] markers;

        public bool DisplayDateTime = false;
        public bool DisplayMaxLev = false;
        public bool DisplayStartFreq = false;
        public bool DisplayStopFreq = false;
        public bool DisplayStationContactList = false;
        public bool EnMaxHold = false;
        public bool EnMinHold = false;
        public bool EnCPMaxHold = false;
        public bool EnCPMinHold = false;
        public bool ViewMinMaxHold = false;
        public bool EnableBigFont_PointPreDiv = false;
        public bool EnableCP = false;
        public bool ViewMultiCP = false;
        public bool ViewMultiCPLbl = false;
        public bool EnableView1 = false;
        public bool RollMode = false;
        public bool ViewScanFreq = false;
        public bool ViewTendinaCH = false;
        public bool ViewTrigger = false;
        public bool ZoomEnabled = false;

        public int CoordTendinaA = 0;
        public int CoordTendinaB = 0;
        /// <summary>Highest level received by AddData since the caller last reset it.</summary>
        public int MaxLevelPloted = -200;
        public int IdxRollMode = 0;
        public int PointView_ToScan = 0;

        Bitmap GridBmp;
        int idxData = 0;
        int idxData1 = 0;

        public FastPlotter()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Paint += new PaintEventHandler(this.FastPlotter_Paint);
        }

        #region Data
        /// <summary>
        /// Restarts the write position of AddData/AddData1 and clears the hold traces. The grid is
        /// left to RedrawGrid, which every caller runs right after.
        /// </summary>
        public void InitData()
        {
            idxData = 0;
            idxData1 = 0;
            if (YdataMaxH != null) for (int i = 0; i < YdataMaxH.Length; i++) YdataMaxH[i] = double.NaN;
            if (YdataMinH != null) for (int i = 0; i < YdataMinH.Length; i++) YdataMinH[i] = double.NaN;
        }

        /// <summary>
        /// Stores the next point of the sweep: Ydata is filled from index 0 and wraps at its end.
        /// In RollMode every array moves one place left and the value goes to the last index.
        /// The hold traces are left to the caller: fMain keeps YdataMaxH/YdataMinH itself and
        /// allocates its own buffers only when it finds them missing.
        /// </summary>
        public void AddData(double val)
        {
            if (Store(Ydata, val, ref idxData) >= 0 && val > MaxLevelPloted) MaxLevelPloted = (int)Math.Ceiling(val);
        }

        /// <summary>
        /// Stores one history sample with its own minimum and maximum in YdataMinH/YdataMaxH.
        /// </summary>
        public void AddData(double val, double min, double max)
        {
            int i = Store(Ydata, val, ref idxData);
            if (i < 0) return;
            if (val > MaxLevelPloted) MaxLevelPloted = (int)Math.Ceiling(val);
            if (YdataMaxH == null || YdataMaxH.Length != Ydata.Length) YdataMaxH = NewNaN(Ydata.Length);
            if (YdataMinH == null || YdataMinH.Length != Ydata.Length) YdataMinH = NewNaN(Ydata.Length);
            Put(YdataMaxH, max, i);
            Put(YdataMinH, min, i);
        }

        /// <summary>Stores the next point of the second trace (Ydata1), like AddData.</summary>
        public void AddData1(double val)
        {
            Store(Ydata1, val, ref idxData1);
        }

        int Store(double[] arr, double val, ref int idx)
        {
            if (arr == null || arr.Length == 0) return -1;
            if (RollMode)
            {
                Put(arr, val, arr.Length - 1);
                return arr.Length - 1;
            }
            if (idx >= arr.Length) idx = 0;
            int i = idx++;
            arr[i] = val;
            return i;
        }

        // RollMode shifts before writing the last index; otherwise the index is written directly.
        void Put(double[] arr, double val, int i)
        {
            if (RollMode) Array.Copy(arr, 1, arr, 0, arr.Length - 1);
            arr[i] = val;
        }

        static double[] NewNaN(int n)
        {
            double[] a = new double[n];
            for (int i = 0; i < n; i++) a[i] = double.NaN;
            return a;
        }
        #endregion Data

        #region Graphics
        int PlotW { get { return Math.Max(1, this.Width - BorderLeft - BorderRight); } }
        int PlotH { get { return Math.Max(1, this.Height - BorderTop - BorderBottom); } }
        int Bottom0 { get { return this.Height - BorderBottom; } }

        // Coordinates are kept in a range GDI+ can draw; off-scale points are clipped anyway.
        static float Lim(double v)
        {
            return (float)Math.Max(-100000, Math.Min(100000, v));
        }

        float IdxToX(int i)
        {
            double x = (Xdata != null && i < Xdata.Length) ? Xdata[i] : i;
            double span = XStop - XStart;
            return Lim(BorderLeft + (x - XStart) * PlotW / (span != 0 ? span : 1));
        }

        float LevelToY(double val, double refLev, double ppd, double refPos)
        {
            double div = refPos + (val - refLev) / (ppd != 0 ? ppd : 1);
            return Lim(Bottom0 - div * PlotH / Math.Max(1, DivY));
        }

        float LevelToY(double val)
        {
            return LevelToY(val, RefLevel, PointPerDiv, RefPosition);
        }

        string UnitString()
        {
            if (DataFormat == TracePwrUnits.dBm) return "dBm";
            if (DataFormat == TracePwrUnits.dBµV) return "dBµV";
            if (DataFormat == TracePwrUnits.percent) return "%";
            return "";
        }

        /// <summary>
        /// Rebuilds the background bitmap: colours, borders, divisions and level labels as they are
        /// now. Call it after changing any of them.
        /// </summary>
        public void RedrawGrid()
        {
            try
            {
                if (this.Width <= 0 || this.Height <= 0) return;
                Bitmap b = new Bitmap(this.Width, this.Height);
                using (Graphics g = Graphics.FromImage(b))
                using (Pen pg = new Pen(GridColor))
                using (Pen pr = new Pen(RefLineColor))
                using (Brush bn = new SolidBrush(NoteColor))
                using (Brush b1 = new SolidBrush(RefColor1))
                {
                    g.Clear(BkgColor);
                    int dx = Math.Max(1, DivX), dy = Math.Max(1, DivY);
                    pg.DashStyle = DashStyle.Dot;
                    for (int i = 1; i < dx; i++)
                    {
                        float x = BorderLeft + (float)i * PlotW / dx;
                        g.DrawLine(pg, x, BorderTop, x, Bottom0);
                    }
                    StringFormat sfR = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                    StringFormat sfL = new StringFormat() { LineAlignment = StringAlignment.Center };
                    for (int j = 0; j <= dy; j++)
                    {
                        float y = Bottom0 - (float)j * PlotH / dy;
                        if (j > 0 && j < dy) g.DrawLine(pg, BorderLeft, y, BorderLeft + PlotW, y);
                        double lev = RefLevel + (j - RefPosition) * PointPerDiv;
                        g.DrawString(lev.ToString("0.##"), FontAxis, bn, BorderLeft - 2, y, sfR);
                        if (EnableView1)
                        {
                            double lev1 = RefLevel1 + (j - RefPosition1) * PointPerDiv1;
                            g.DrawString(lev1.ToString("0.##"), FontAxis, b1, BorderLeft + PlotW + 2, y, sfL);
                        }
                    }
                    pg.DashStyle = DashStyle.Solid;
                    g.DrawRectangle(pg, BorderLeft, BorderTop, PlotW, PlotH);
                    float yr = LevelToY(RefLevel);
                    if (yr >= BorderTop && yr <= Bottom0) g.DrawLine(pr, BorderLeft, yr, BorderLeft + PlotW, yr);
                    g.DrawString(UnitString(), FontAxis, bn, 2, Bottom0 + 2);
                }
                Bitmap old = GridBmp;
                GridBmp = b;
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }

        void DrawTrace(Graphics g, double[] y, Color c, double refLev, double ppd, double refPos)
        {
            if (y == null) return;
            List<PointF> pts = new List<PointF>(y.Length);
            using (Pen p = new Pen(c))
            {
                for (int i = 0; i <= y.Length; i++)
                {
                    if (i < y.Length && !double.IsNaN(y[i]))
                    {
                        pts.Add(new PointF(IdxToX(i), LevelToY(y[i], refLev, ppd, refPos)));
                        continue;
                    }
                    if (pts.Count > 1) g.DrawLines(p, pts.ToArray());
                    pts.Clear();
                }
            }
        }

        static readonly StringFormat SfPower = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far };

        void DrawChannelPower(Graphics g)
        {
            if (ViewTendinaCH && CoordTendinaB > CoordTendinaA)
            {
                using (Brush bt = new SolidBrush(Color.FromArgb(50, CPgridColor)))
                    g.FillRectangle(bt, CoordTendinaA, BorderTop, CoordTendinaB - CoordTendinaA, PlotH);
            }
            if (!EnableCP || CoordXPowerVal == null || PowerValues == null) return;
            int n = Math.Min(PowerValues.Length, CoordXPowerVal.Length - 1);
            // A single channel view shows only the centre channel, the one around the centre frequency.
            int first = ViewMultiCP ? 0 : CoordXPowerVal.Length / 2 - 1;
            int last = ViewMultiCP ? n - 1 : Math.Min(first, n - 1);
            using (Pen pg = new Pen(CPgridColor) { DashStyle = DashStyle.Dash })
            using (Pen pb = new Pen(MKDrawColor, 2))
            using (Pen pmax = new Pen(PkColor))
            using (Pen pmin = new Pen(AvColor))
            using (Brush bf = new SolidBrush(Color.FromArgb(60, MKDrawColor)))
            using (Brush bl = new SolidBrush(CPlblColor))
            {
                for (int i = Math.Max(0, first); i <= last; i++)
                {
                    float x1 = (float)CoordXPowerVal[i];
                    float x2 = (float)CoordXPowerVal[i + 1];
                    if (x2 <= x1) continue;
                    g.DrawLine(pg, x1, BorderTop, x1, Bottom0);
                    g.DrawLine(pg, x2, BorderTop, x2, Bottom0);
                    float y = Math.Max(BorderTop, Math.Min(Bottom0, LevelToY(PowerValues[i])));
                    g.FillRectangle(bf, x1, y, x2 - x1, Bottom0 - y);
                    g.DrawLine(pb, x1, y, x2, y);
                    if (EnCPMaxHold && PowerValuesMaxHold != null && i < PowerValuesMaxHold.Length)
                        g.DrawLine(pmax, x1, LevelToY(PowerValuesMaxHold[i]), x2, LevelToY(PowerValuesMaxHold[i]));
                    if (EnCPMinHold && PowerValuesMinHold != null && i < PowerValuesMinHold.Length)
                        g.DrawLine(pmin, x1, LevelToY(PowerValuesMinHold[i]), x2, LevelToY(PowerValuesMinHold[i]));
                    if (ViewMultiCPLbl || !ViewMultiCP)
                        g.DrawString(PowerValues[i].ToString("0.0"), FontAxis, bl, (x1 + x2) / 2, y, SfPower);
                }
            }
        }

        void DrawMarkers(Graphics g)
        {
            if (markers != null && Ydata != null)
            {
                for (int k = 0; k < markers.Length; k++)
                {
                    Marker mk = markers[k];
                    if (mk == null || mk.FreqOCTAIdx == null || !(mk.Enabled || mk.Selected)) continue;
                    int i = mk.FreqOCTAIdx.UiVal;
                    if (i < 0 || i >= Ydata.Length) continue;
                    float x = IdxToX(i);
                    float y = Math.Max(BorderTop + 10, Math.Min(Bottom0, LevelToY(Ydata[i])));
                    using (Brush bm = new SolidBrush(mk.Selected ? PkColor : NoteColor2))
                    {
                        g.FillPolygon(bm, new PointF[] { new PointF(x - 5, y - 10), new PointF(x + 5, y - 10), new PointF(x, y) });
                        g.DrawString((k + 1).ToString(), FontMarker, bm, x + 5, y - 10 - FontMarker.Height);
                        g.DrawString(mk.DisplayString, FontMarker, bm, BorderLeft + 2, BorderTop + 2 + k * FontMarker.Height);
                    }
                }
            }
            if (DisplayStationContactList && StationContactList != null && Ydata != null)
            {
                foreach (StationContact sc in StationContactList)
                {
                    if (sc.OCTAIdx < 0 || sc.OCTAIdx >= Ydata.Length) continue;
                    float x = IdxToX(sc.OCTAIdx);
                    using (Pen ps = new Pen(Color.FromArgb(sc.DispColorR, sc.DispColorG, sc.DispColorB)) { DashStyle = DashStyle.Dot })
                    using (Brush bs = new SolidBrush(ps.Color))
                    {
                        g.DrawLine(ps, x, BorderTop, x, Bottom0);
                        g.DrawString(sc.Text, FontAxis, bs, x + 2, BorderTop + 2);
                    }
                }
            }
        }

        void DrawNotes(Graphics g)
        {
            using (Brush bn = new SolidBrush(NoteColor))
            using (Brush bn2 = new SolidBrush(NoteColor2))
            using (Brush bp = new SolidBrush(PkColor))
            {
                float y = LabelBorder;
                if (DisplayStartFreq) g.DrawString(startFreqString, this.Font, bn, BorderLeft, y);
                Font fc = EnableBigFont_PointPreDiv ? FontMarker : FontAxis;
                g.DrawString(PointDivString, fc, bn2, BorderLeft + PlotW / 2 - g.MeasureString(PointDivString, fc).Width / 2, y);
                float xr = BorderLeft + PlotW;
                if (DisplayStopFreq) g.DrawString(stopFreqString, this.Font, bn, xr - g.MeasureString(stopFreqString, this.Font).Width, y);
                if (DisplayDateTime)
                {
                    string dt = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    g.DrawString(dt, FontAxis, bn, xr - g.MeasureString(dt, FontAxis).Width, y + this.Font.Height);
                }
                if (DisplayMaxLev)
                {
                    string s = (PowerString + "   " + RxAttString + "   Max: " + MaxLevelPloted + " " + UnitString()).Trim();
                    g.DrawString(s, FontAxis, bp, BorderLeft + 2, Bottom0 + 2);
                }
            }
        }

        private void FastPlotter_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                if (GridBmp == null || GridBmp.Width != this.Width || GridBmp.Height != this.Height) RedrawGrid();
                if (GridBmp != null) g.DrawImageUnscaled(GridBmp, 0, 0);

                g.SetClip(new Rectangle(BorderLeft, BorderTop, PlotW + 1, PlotH + 1));
                DrawChannelPower(g);
                if (ViewMinMaxHold && EnMinHold) DrawTrace(g, YdataMinH, AvColor, RefLevel, PointPerDiv, RefPosition);
                if (ViewMinMaxHold && EnMaxHold) DrawTrace(g, YdataMaxH, PkColor, RefLevel, PointPerDiv, RefPosition);
                if (EnableView1) DrawTrace(g, Ydata1, RefColor1, RefLevel1, PointPerDiv1, RefPosition1);
                DrawTrace(g, Ydata, DataDrawColor, RefLevel, PointPerDiv, RefPosition);
                if (ViewScanFreq)
                {
                    using (Pen ps = new Pen(RefColor2)) g.DrawLine(ps, IdxToX(PointView_ToScan), BorderTop, IdxToX(PointView_ToScan), Bottom0);
                }
                if (ViewTrigger)
                {
                    using (Pen pt = new Pen(PkColor) { DashStyle = DashStyle.Dash }) g.DrawLine(pt, BorderLeft, LevelToY(MaxLevelPloted), BorderLeft + PlotW, LevelToY(MaxLevelPloted));
                }
                DrawMarkers(g);
                g.ResetClip();
                DrawNotes(g);
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }
        #endregion Graphics
    }
}

/*
 * Draws a scrolling spectrum waterfall. Each AddData call resamples one sweep to the control's
 * width (vertical mode) or height (horizontal mode), maps every value to a color on the ColorOCTA
 * gradient, scrolls the BackDataRGB pixel buffer by one pixel and writes the sweep as its newest
 * row or column. InitData must run first, once the control has a size, to allocate that buffer.
 * The paint handler copies the buffer into ControlBmp, flips it for DOWN, then draws overlays:
 * moving time stamps, min/max labels, filter lines and tuning markers for up to four receivers, a
 * crosshair, a cursor text box and a name label. AddData does not repaint by itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace DralaDex
{
    public partial class WaterfallPlotter : UserControl
    {
        /// <summary>
        /// Client-sized 32 bpp bitmap; every paint overwrites all its pixels from BackDataRGB
        /// before drawing it, so it carries nothing between paints.
        /// </summary>
        Bitmap ControlBmp;
        /// <summary>
        /// Pixel buffer laid out like the bitmap: BmpDataStride bytes per row, 4 bytes per pixel
        /// stored as blue, green, red, unused. AddData scrolls and writes it; Paint copies it in
        /// one block.
        /// </summary>
        byte[] BackDataRGB;
        /// <summary>
        /// Row length in bytes taken from LockBits; it steps between rows and, divided by 4, gives
        /// the column count used for horizontal scrolling.
        /// </summary>
        int BmpDataStride;
        int BmpDataHeight;
        int WaterfallDataLength;
        /// <summary>
        /// VERTIC adds each sweep as a new bottom row and shifts older rows up; HORRIZ adds it as a
        /// new rightmost column and shifts older columns left.
        /// </summary>
        public enum enWaterfallVersus { HORRIZ, VERTIC };

        public enWaterfallVersus WaterfallVersus
        {
            get { return mWaterfallVersus; }
            set { mWaterfallVersus = value; }
        }
        /// <summary>
        /// UP keeps the buffer as written, so the newest row is at the bottom and stamps move
        /// upward; DOWN mirrors the image in Paint so the newest row is at the top and stamps move
        /// downward.
        /// </summary>
        public enum enWaterfallDirection { UP, DOWN };

        public enWaterfallDirection WaterfallDirection
        {
            get { return mWaterfallDirection; }
            set { mWaterfallDirection = value; }
        }
        /// <summary>
        /// X position of the min/max labels; a negative value hides them. PaletteTop plus
        /// LowValPixel or HiValPixel gives each label's vertical centre.
        /// </summary>
        public int PaletteRightBorder = 10;
        public int PaletteTop = 10;
        public int LowValPixel = 0;
        public int HiValPixel = 0;
        public bool DisplayMaxMinStr = false;
        public Color DrawColor = Color.Silver;
        /// <summary>
        /// Index i is the receiver number in every per-receiver array here; Paint loops over
        /// DisplayTuningLineRx.Length and reads the other arrays with the same i, so all of them
        /// need at least that many entries.
        /// </summary>
        public int[] FilterRectTypeRx = new int[4];    //Rect type FDX supports a variable filter; other standard is fixed (SSB/CW/AM, ...)
        public double[] TuningRx = new double[4];
        public double[] StartTuning1Rx = new double[4];
        public double[] StopTuning1Rx = new double[4];
        public bool[] DisplayTuningLineRx = new bool[4] { true, false, false, false };
        public bool[] DisplayFilter = new bool[4];

		/// <summary>
		/// Line and marker color for each receiver, used at full opacity.
		/// </summary>
		public Color[] TuneLineColorOCTA = new Color[4] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan};
        public bool DrawTuningMk = true;

        public string NameWaterfall = "";
        public bool NameVisible = false;
        public Color NameWaterfallColor = Color.Silver;
        public Point NameWaterfallPoint = new Point();


        enWaterfallDirection mWaterfallDirection = enWaterfallDirection.DOWN;
        enWaterfallVersus mWaterfallVersus = enWaterfallVersus.VERTIC;

        /// <summary>
        /// Replaced in the constructor by one evenly spaced threshold per ColorOCTA entry, so this
        /// initial list is never used for coloring.
        /// </summary>
        public double[] ThrValColor = new double[] { 0, 20, 40, 60, 80, 100 };
        /// <summary>
        /// Gradient from the weakest to the strongest level. CalcColorThrMode indexes it with the
        /// same index as ThrValColor, so if it is replaced with a different length, ThrValColor
        /// must be rebuilt to match.
        /// </summary>
        public Color[] ColorOCTA =       {     Color.FromArgb(0, 0, 0),
                                               Color.FromArgb(0, 18, 96),
                                               Color.FromArgb(0, 57, 146),
                                               Color.FromArgb(0, 84, 193),
                                               Color.FromArgb(2, 111, 222),
                                               Color.FromArgb(7, 136, 183),
                                               Color.FromArgb(59, 167, 73),

                                               Color.FromArgb(139, 196, 16),
                                               Color.FromArgb(219, 213, 3),
                                               Color.FromArgb(238, 208, 8),
                                               Color.FromArgb(253, 175, 19),
                                               Color.FromArgb(252, 116, 31),
                                               Color.FromArgb(250, 36, 57),
                                               Color.FromArgb(243, 28, 80),
                                               Color.FromArgb(250, 99, 114),
                                               Color.FromArgb(255, 184, 161),
                                               Color.FromArgb(255, 255, 255),
                                                };

        /// <summary>
        /// Levels mapped to the first and last gradient colors; they are also printed as the
        /// min/max labels.
        /// </summary>
        public double MinValue = -140;
        public double MaxValue = -40;
        /// <summary>
        /// Stays true until the first AddData, so Paint skips the bitmap and draws only overlays
        /// before any data arrives.
        /// </summary>
        bool DataEmpty = true;

        /// <summary>
        /// Bytes per pixel in the 32 bpp buffer.
        /// </summary>
        const int PIXEL_WIDTH = 4;
        /// <summary>
        /// Static, so the drawing origin is shared by every instance of the control.
        /// </summary>
        private static Point DrawPoint = new Point(0, 0);
        byte[] RgbScreenValues;

        public WaterfallPlotter()
        {
            InitializeComponent();
            // With UserPaint, AllPaintingInWmPaint and double buffering, the whole control
            // including background is drawn by the paint handler into one off-screen buffer, which
            // avoids flicker from separate erase and draw steps.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            ThrValColor = new double[ColorOCTA.Length];
            // With the 17 gradient colors the step is 100 / 16 = 6.25, so thresholds are 0, 6.25,
            // 12.5 … 100 percent.
            double step = 100.0 / (ColorOCTA.Length - 1.0);
            for (int k = 0; k < ThrValColor.Length; k++)
            {
                ThrValColor[k] = k * step;
            }
        }

        /// <summary>
        /// Turns a level into a color by linear interpolation between neighbouring gradient
        /// entries. Example with MinValue -140, MaxValue -40: -87 gives p = 53, which lies in
        /// segment 8 (50 to 56.25) with x = 3; red = 219 + (238 - 219) / 6.25 * 3 = 228.12,
        /// truncated to 228, green becomes 210 and blue 5.
        /// </summary>
        void CalcColorThrMode(double dBm, out byte r, out byte g, out byte b)
        {
            r = 0;
            g = 0;
            b = 0;

            try
            {
                double m, x, delta;

                // Position of the level as a percentage of the MinValue..MaxValue span. If both
                // are equal, p is infinite (clamped to an end color) or NaN, which matches no
                // branch and leaves black.
                double p = 100.0 * (dBm - MinValue) / (MaxValue - MinValue);

                if (p <= ThrValColor[0])
                {
                    r = ColorOCTA[0].R;
                    g = ColorOCTA[0].G;
                    b = ColorOCTA[0].B;
                }
                else if (p >= ThrValColor[ColorOCTA.Length - 1])
                {
                    r = ColorOCTA[ColorOCTA.Length - 1].R ;
                    g = ColorOCTA[ColorOCTA.Length - 1].G ;
                    b = ColorOCTA[ColorOCTA.Length - 1].B ;
                }
                else
                {
                    // Finds the segment with ThrValColor[i] <= p < ThrValColor[i+1]; each channel
                    // is then interpolated separately with slope m over the segment width.
                    for (int i = 0; i < ThrValColor.Length - 1; i++)
                    {
                        if (p >= ThrValColor[i] && p < ThrValColor[i + 1])
                        {
                            x = (p - ThrValColor[i]);
                            delta = (ThrValColor[i + 1] - ThrValColor[i]);
                            m = ((double)(ColorOCTA[i + 1].R) - (double)(ColorOCTA[i].R)) / delta;
                            // The byte cast truncates toward zero; the result stays within the two
                            // end colors of the segment, so it cannot overflow.
                            r = (byte)(m * x + (ColorOCTA[i].R));
                            m = ((double)(ColorOCTA[i + 1].G) - (double)(ColorOCTA[i].G)) / delta;
                            g = (byte)(m * x + (ColorOCTA[i].G));
                            m = ((double)(ColorOCTA[i + 1].B) - (double)(ColorOCTA[i].B)) / delta;
                            b = (byte)(m * x + (ColorOCTA[i].B));
                            break;
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                string s = ex.Message;
            };
        }

        #region InitData
        /// <summary>
        /// Allocates the bitmap and pixel buffer for the current client size and resets the scroll
        /// state. Nothing is allocated when width or height is zero, leaving earlier buffers in
        /// place. Buffers are sized only here, so after a size change this has to run again before
        /// Paint and AddData can match the new size.
        /// </summary>
        public void InitData(int W)
        {
            try
            {
                WaterfallDataLength = W;
                if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
                {
                    ControlBmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, PixelFormat.Format32bppRgb);
                    Bitmap b = new Bitmap(this.Width, this.Height);
                    // Locking a bitmap of the control's size only serves to learn the row stride
                    // the 32 bpp format uses.
                    BitmapData d = b.LockBits(this.ClientRectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
                    BackDataRGB = new byte[d.Stride * b.Height];
                    BmpDataStride = d.Stride;
                    BmpDataHeight = b.Height;
                    for (int i = 0; i < BackDataRGB.Length; i += 4)
                    {
                        BackDataRGB[i] = 0;
                        BackDataRGB[i + 1] = 0;
                        BackDataRGB[i + 2] = 0;
                        BackDataRGB[i + 3] = 0;
                    }
                    // Index of the last pixel column; for a 200 px wide bitmap the stride is 800
                    // and this gives 796 / 4 = 199, so horizontal data starts at the right edge.
                    idxcollumn = (BmpDataStride - 4) / 4;
                    // Existing stamps are dropped because their pixel positions belonged to the
                    // old image.
                    StampList.Clear();
                }
            }
            catch (SystemException ex)
            {
                string ss = ex.Message;
            }
        }
        #endregion InitData

        #region AddStamp
        /// <summary>
        /// Queues a text marker at the edge where new data enters: Height for UP, 0 for DOWN. Paint
        /// draws only stamps strictly inside 0..Height, so a new stamp appears after the next
        /// AddData moves it one pixel.
        /// </summary>
        public void AddStamp(string StampStr)
        {
            StampStruct ss;
            ss.StampString = StampStr;
            if (mWaterfallDirection == enWaterfallDirection.UP)
                ss.PixelIdx = this.Height;
            else
                ss.PixelIdx = 0;
            StampList.Add(ss);
        }
        #endregion AddStamp

        #region AddData
        /// <summary>
        /// Column that horizontal mode writes next; after InitData it is the last column. StartFreq
        /// and StopFreq define the frequency span that CalculatePoint maps across the width.
        /// </summary>
        public int idxcollumn = 0;
        public double StartFreq = 0;
        public double StopFreq = 0;

        List<StampStruct> StampList = new List<StampStruct>();
        /// <summary>
        /// A stamp's text and the row it is drawn at; the row moves one pixel per AddData so the
        /// stamp scrolls with the image.
        /// </summary>
        struct StampStruct
        {
            public string StampString;
            public int PixelIdx;
        }

        /// <summary>
        /// Adds one sweep: scrolls the buffer by one pixel, resamples the first data_size values of
        /// OCTA to one value per pixel, colors each pixel and shifts every stamp. Any exception is
        /// caught and ignored; with data_size zero the tail fill reads OCTA[-1] and throws after
        /// the buffer has already scrolled, so the new row or column keeps its old content.
        /// </summary>
        public void AddData(double[] OCTA, int data_size)
        {
            try
            {
                // Set first, so Paint tries to draw the bitmap even if the rest of this call
                // fails.
                DataEmpty = false;
                int i = 0;
                int j = 0;
                int MaxPixel = 0;
                double val0 = -150;
                byte r0 = 0;
                byte g0 = 0;
                byte b0 = 0;

                double[] OCTApoint;
                double PixelMax;
                if (mWaterfallVersus == enWaterfallVersus.VERTIC)
                {
                    // Moves rows 1..H-1 to rows 0..H-2, dropping the top row; the last row is
                    // overwritten below with the new sweep.
                    Array.Copy(BackDataRGB, BmpDataStride, BackDataRGB, 0, BackDataRGB.Length - BmpDataStride);
                    OCTApoint = new double[this.Width];
                    // Pixels per input sample. Example: width 401 and 200 samples give 2.0, so
                    // sample j lands on pixel 2j.
                    PixelMax = (double)(this.Width - 1) / data_size;
                }
                else
                {
                    // When the write column is already the last one, every row moves one pixel
                    // left, copying blue, green and red; the last column keeps its old pixels
                    // until the new sweep overwrites it.
                    if (idxcollumn >= (BmpDataStride / 4 - 1))
                    {
                        for (int jj = 0; jj < BmpDataHeight; jj++)
                        {
                            for (int ii = 0; ii < BmpDataStride - 4; ii += 4)  //copia la riga di pixel bmp
                            {
                                BackDataRGB[jj * BmpDataStride + ii] = BackDataRGB[jj * BmpDataStride + ii + 4];
                                BackDataRGB[jj * BmpDataStride + ii + 1] = BackDataRGB[jj * BmpDataStride + ii + 1 + 4];
                                BackDataRGB[jj * BmpDataStride + ii + 2] = BackDataRGB[jj * BmpDataStride + ii + 2 + 4];
                            }
                        }
                    }
                    // Advances the write column only until it reaches the last column, so columns
                    // fill left to right once and then every call scrolls.
                    if (idxcollumn < (BmpDataStride - 4) / 4)
                        idxcollumn++;
                    OCTApoint = new double[this.Height];
                    PixelMax = (double)(this.Height - 1) / data_size;
                }

                int j1, i2, i1;
                i1 = 0;
                i2 = 0;
                double dif;
                // Seeds pixel 0 so the first interpolation and the first peak comparison have a
                // starting value.
                OCTApoint[0] = OCTA[0];

                // Maps each sample to pixel i1 = floor(j1 * PixelMax); i2 is the previously
                // written pixel, and i1 never decreases, so dif is zero or positive.
                for (j1 = 0; j1 < data_size; j1++)
                {
                    i1 = (int)(j1 * (double)PixelMax);
                    dif = i1 - i2 ;
                    // Gap of two or more pixels: fill i2..i1 with a straight line from the
                    // previous pixel value to this sample. Example with PixelMax 2.0: sample 1
                    // goes to pixel 2 and pixel 1 gets the midpoint between pixel 0 and sample 1.
                    if (dif > 1)
                    {
                        double b = (OCTA[j1] - OCTApoint[i2]) / dif;
                        double a = 0;
                        for (int k = 0; k <= dif; k++)
                        {
                            a = OCTApoint[i2] + b * k;
                            OCTApoint[i2 + k] = a;
                        }
                    }
                    else
                        if (dif == 0)
                        {
                            if (OCTApoint[i1] < OCTA[j1])
                            {
                                OCTApoint[i1] = OCTA[j1];
                            }

                        }
                        else
                        {
                            OCTApoint[i1] = OCTA[j1];
                        }
                    i2 = i1;
                }

                // Pixels past the last mapped one (for example 398 to 400 when width is 401 and
                // there are 200 samples) repeat the last sample, so no pixel keeps a stale value.
                if (mWaterfallVersus == enWaterfallVersus.VERTIC)
                {
                    i1 = i2;
                    for (; i1 < this.Width; i1++)
                    {
                        OCTApoint[i1] = OCTA[(data_size - 1)];
                    }
                }
                else
                {
                    i1 = i2;
                    for (; i1 < this.Height; i1++)
                    {
                        OCTApoint[i1] = OCTA[(data_size - 1)];
                    }
                }

                try
                {
                    i = 0;
                    if (mWaterfallVersus == enWaterfallVersus.VERTIC)
                    {
                        while (i < OCTApoint.Length)
                        {

                            // Byte offset of pixel i in the bottom row of the buffer.
                            j = (int)(BmpDataStride * (this.Height - 1) + PIXEL_WIDTH * (int)((float)i  ));
                            if (j >= 0)
                            {
                                CalcColorThrMode(OCTApoint[i], out r0, out g0, out b0);
                                val0 = OCTApoint[i];
                                // Bytes go blue, green, red, matching the in-memory order of 32
                                // bpp pixels; the fourth byte is left as is.
                                BackDataRGB[j] = b0;
                                BackDataRGB[j + 1] = g0;
                                BackDataRGB[j + 2] = r0;
                                MaxPixel = j;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        // Writes the sweep down the current column, value ii on row ii; rows
                        // beyond the resampled data are left untouched.
                        for (int ii = 0; ii < BmpDataHeight - 1; ii++)
                        {
                            try
                            {

                                if (ii < OCTApoint.Length)
                                {
                                    CalcColorThrMode(OCTApoint[ii], out  r0, out  g0, out  b0);
                                    val0 = OCTApoint[ii];
                                    BackDataRGB[PIXEL_WIDTH * idxcollumn + ii * BmpDataStride] = b0;
                                    BackDataRGB[PIXEL_WIDTH * idxcollumn + ii * BmpDataStride + 1] = g0;
                                    BackDataRGB[PIXEL_WIDTH * idxcollumn + ii * BmpDataStride + 2] = r0;
                                }
                            }
                            catch (SystemException ex)
                            {
                                string sss = ex.Message;
                            }
                        }



                    }
                }
                catch (SystemException)
                {
                    // Reports the loop position and byte offset that were reached when the write
                    // failed.
                    System.Console.WriteLine("Waterfall add data: " + (i).ToString() + " " + j.ToString());
                }

                // Moves every stamp one pixel in the scroll direction so it stays on the row that
                // was newest when it was added.
                for (int n = 0; n < StampList.Count; n++)
                {
                    StampStruct dd = StampList[n];
                    if (mWaterfallDirection == enWaterfallDirection.UP)
                    {
                        dd.PixelIdx--;
                    }
                    else
                    {
                        dd.PixelIdx++;
                    }
                    StampList[n] = dd;
                }


            }
            catch (SystemException ex)
            {
                string ss = ex.Message;
            }
        }
        #endregion AddData

        Point mMousePos = new Point();
        /// <summary>
        /// Mouse position in control coordinates, set by the owner; the crosshair is drawn through
        /// it.
        /// </summary>
        public Point MousePos
        {
            get { return mMousePos; }
            set { mMousePos = value; }
        }

        bool mMouseOverForm = false;
        /// <summary>
        /// Set by the owner; when true, Paint also draws the horizontal crosshair line.
        /// </summary>
        public bool MouseOverForm
        {
            get { return mMouseOverForm; }
            set { mMouseOverForm = value; }
        }

        bool mMouseOverPlotter = false;
        /// <summary>
        /// propiety indicationg if the mouse is over the waveformPlotter or not
        /// </summary>
        public bool MouseOverPlotter
        {
            get { return mMouseOverPlotter; }
            set { mMouseOverPlotter = value; }
        }

        public enum enCursorType { DEFAULT, CROSS, LARGE_CROSS };
        enCursorType mCursorType = enCursorType.DEFAULT;
        /// <summary>
        /// Only LARGE_CROSS changes what Paint draws.
        /// </summary>
        public enCursorType CursorType
        {
            get { return mCursorType; }
            set
            {
                if (value != mCursorType)
                {
                    mCursorType = value;
                }
            }
        }

        //Calcola il pixel dato la frequenza
        public int CalculatePoint(double x)
        {
            // Maps a frequency linearly onto 0..Width using StartFreq and StopFreq. Example: span
            // 7.0e6 to 7.2e6 on a 400 px control puts 7.05e6 at 0.25 * 400 = 100. Non-positive
            // input returns 0, and when the span is zero the conversion throws and is caught, also
            // giving 0. Frequencies outside the span give values below 0 or above Width.
            int a = 0;

            try
            {
                if (x > 0) a = System.Convert.ToInt32((x - StartFreq) / (StopFreq - StartFreq) * this.Width);
            }
            catch (SystemException ex)
            {
                string m = ex.Message;
            }

            return a;
        }

        public string CursorString = "";
        public bool CursorStringEnabled = false;
        public Color CursorStringColor = Color.Silver;
        public Point CursorStringPoint = new Point();
        public Font StrFont = new System.Drawing.Font("Segoe UI", 7);

        #region Graphics
        /// <summary>
        /// Draws the waterfall image, then the overlays in order: stamps, min/max labels, tuning
        /// lines and markers, crosshair, cursor text and name, so later items cover earlier ones.
        /// If drawing the image fails, the method returns and no overlay is drawn; other exceptions
        /// end painting at the point where they occur.
        /// </summary>
        private void WaterfallPlotter_Paint(object sender, PaintEventArgs e)
        {
            try
            {

                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighSpeed;

                if (DataEmpty == false)
                {
                    try
                    {
                        // Copies the whole buffer into the bitmap in one block; this needs
                        // InitData to have created both at the current client size.
                        BitmapData bmpData = ControlBmp.LockBits(this.ClientRectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
                        IntPtr ptr = bmpData.Scan0;
                        int numBytes = bmpData.Stride * ControlBmp.Height;
                        RgbScreenValues = BackDataRGB;
                        System.Runtime.InteropServices.Marshal.Copy(RgbScreenValues, 0, ptr, numBytes);
                        ControlBmp.UnlockBits(bmpData);
                        // Rotate180FlipX is the same as a top-to-bottom mirror. It changes only
                        // the bitmap, which the next paint refills from the unflipped buffer.
                        if (mWaterfallDirection == enWaterfallDirection.DOWN)
                            ControlBmp.RotateFlip(RotateFlipType.Rotate180FlipX);
                        g.DrawImage(ControlBmp, DrawPoint.X, DrawPoint.Y, ControlBmp.Width, ControlBmp.Height);
                    }
                    catch (SystemException ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        return;
                    }
                }


                // Each visible stamp gets a dashed full-width line at its row and its text
                // right-aligned on a semi-transparent black box.
                if (StampList.Count > 0)
                {
                    Brush br = new SolidBrush(Color.Gray);  //GRAY
                    Brush brb = new SolidBrush(Color.FromArgb(192, Color.Black));
                    for (int n = 0; n < StampList.Count; n++)
                    {
                        StampStruct ss = StampList[n];
                        if (ss.PixelIdx > 0 && ss.PixelIdx < this.Height)
                        {
                            SizeF s = g.MeasureString(ss.StampString, StrFont);
                            float x = this.Width - s.Width;
                            float[] dashValues = { 5, 2 };
                            Pen p = new Pen(br);
                            p.DashPattern = dashValues;
                            // For UP the text sits below the line, for DOWN just above it, so the
                            // label stays on the side of the newer data.
                            if (mWaterfallDirection == enWaterfallDirection.UP)
                            {
                                g.FillRectangle(brb, x, ss.PixelIdx, s.Width, s.Height);
                                g.DrawString(ss.StampString, StrFont, br, x, ss.PixelIdx);
                            }
                            else
                            {
                                float yy = s.Height - 1;
                                g.FillRectangle(brb, x, ss.PixelIdx - yy, s.Width, s.Height);
                                g.DrawString(ss.StampString, StrFont, br, x, ss.PixelIdx - yy);
                            }
                            e.Graphics.DrawLine(p, new Point(0, ss.PixelIdx), new Point(this.Width, ss.PixelIdx));
                        }
                    }
                }

                if (DisplayMaxMinStr)
                {
                    Brush brh = new SolidBrush(DrawColor);
                    Pen pen = new Pen(brh);
                    // Format with an explicit sign: -140 becomes "-140", 10 becomes "+10" and zero
                    // "+0".
                    string smax = MaxValue.ToString("+##0;-##0;+##0");
                    string smin = MinValue.ToString("+##0;-##0;+##0");

                    int interval = (int)(Math.Abs(MaxValue - MinValue));
                    int dby_min = 0;
                    int dby_max = 0;

                    // When the range is under 10 dB the two labels would overlap, so they are
                    // moved apart: near the top of the scale only the min label moves 8 px down,
                    // near the bottom only the max label moves 8 px up, otherwise each moves 4 px
                    // away from the other.
                    if (interval < 10)
                    {
                        if (MaxValue > 15)
                        {
                            dby_min = 8;
                            dby_max = 0;
                        }
                        else if (MaxValue < -135)
                        {
                            dby_min = 0;
                            dby_max = 8;
                        }
                        else
                        {
                            dby_min = 4;
                            dby_max = 4;
                        }
                    }

                    SizeF fz = e.Graphics.MeasureString(smin, this.Font);
                    Brush rfz = new SolidBrush(Color.FromArgb(200, Color.Black));
                    if (PaletteRightBorder >= 0)
                    {
                        // Labels are vertically centred on their palette position by subtracting
                        // half the font height.
                        e.Graphics.FillRectangle(rfz, new System.Drawing.Rectangle(PaletteRightBorder, PaletteTop + LowValPixel - (this.Font.Height / 2) + dby_min, (int)fz.Width, (int)fz.Height));
                        e.Graphics.DrawString(smin, this.Font, brh, PaletteRightBorder, PaletteTop + LowValPixel - (this.Font.Height / 2) + dby_min);
                        fz = e.Graphics.MeasureString(smax, this.Font);
                        e.Graphics.FillRectangle(rfz, new System.Drawing.Rectangle(PaletteRightBorder, PaletteTop + HiValPixel - (this.Font.Height / 2) - dby_max, (int)fz.Width, (int)fz.Height));
                        e.Graphics.DrawString(smax, this.Font, brh, PaletteRightBorder, PaletteTop + HiValPixel - (this.Font.Height / 2) - dby_max);
                    }
                }

 				int i;
                Brush br1;
                Pen pen1;

                // For each enabled receiver, FilterRectTypeRx chooses which frequencies become
                // vertical filter lines (when DisplayFilter is set) and where the 8 px triangle
                // marker sits at the bottom edge; values other than 0 to 4 draw nothing. All
                // involved frequencies must lie inside StartFreq..StopFreq or nothing is drawn for
                // that type.
                for (i = 0; i < DisplayTuningLineRx.Length; i++)
                {
                    if (DisplayTuningLineRx[i])
                    {
                        br1 = new SolidBrush(Color.FromArgb(255, TuneLineColorOCTA[i]));
                        pen1 = new Pen(br1);
                        Pen pen2 = new Pen(br1);

                        // Type 0: lines at StartTuning1Rx and TuningRx; the marker ends at the
                        // tuning line and extends to its left.
                        if (FilterRectTypeRx[i] == 0)
                        {
                            if (TuningRx[i] >= StartFreq && TuningRx[i] <= StopFreq && StartTuning1Rx[i] >= StartFreq && StartTuning1Rx[i] <= StopFreq)
                            {
                                int ts = CalculatePoint(StartTuning1Rx[i]);
                                int tuning = CalculatePoint(TuningRx[i]);
                                if (DisplayFilter[i])
                                {
                                    e.Graphics.DrawLine(pen1, ts, 0, ts, this.Height);
                                    e.Graphics.DrawLine(pen1, tuning, 0, tuning, this.Height);
                                }
                                if (DrawTuningMk)
                                {
                                    Point[] pts = new Point[3] { new Point(tuning - 8, this.Height), new Point(tuning, this.Height), new Point(tuning, this.Height - 8) };
                                    e.Graphics.FillPolygon(br1, pts);
                                }
                            }
                        }

                        // Type 1: lines at StartTuning1Rx and StopTuning1Rx; the marker is centred
                        // on TuningRx and 16 px wide.
                        if (FilterRectTypeRx[i] == 1)
                        {
                            if (StartTuning1Rx[i] >= StartFreq && StartTuning1Rx[i] <= StopFreq && StopTuning1Rx[i] >= StartFreq && StopTuning1Rx[i] <= StopFreq)
                            {
                                int ts = CalculatePoint(StartTuning1Rx[i]);
                                int te = CalculatePoint(StopTuning1Rx[i]);
                                int tuning = CalculatePoint(TuningRx[i]);
                                if (DisplayFilter[i])
                                {
                                    e.Graphics.DrawLine(pen1, ts, 0, ts, this.Height);
                                    e.Graphics.DrawLine(pen1, te, 0, te, this.Height);
                                }
                                if (DrawTuningMk)
                                {
                                    Point[] pts = new Point[3] { new Point(tuning - 8, this.Height), new Point(tuning + 8, this.Height), new Point(tuning, this.Height - 8) };
                                    e.Graphics.FillPolygon(br1, pts);
                                }
                            }
                        }
                        // Type 2: lines at TuningRx and StopTuning1Rx; the marker starts at the
                        // tuning line and extends to its right.
                        if (FilterRectTypeRx[i] == 2)
                        {
                            if (TuningRx[i] >= StartFreq && TuningRx[i] <= StopFreq && StopTuning1Rx[i] >= StartFreq && StopTuning1Rx[i] <= StopFreq)
                            {
                                int ts = CalculatePoint(TuningRx[i]);
                                int te = CalculatePoint(StopTuning1Rx[i]);
                                if (DisplayFilter[i])
                                {
                                    e.Graphics.DrawLine(pen1, ts, 0, ts, this.Height);
                                    e.Graphics.DrawLine(pen1, te, 0, te, this.Height);
                                }
                                if (DrawTuningMk)
                                {
                                    Point[] pts = new Point[3] { new Point(ts, this.Height - 8), new Point(ts, this.Height), new Point(ts + 8, this.Height) };
                                    e.Graphics.FillPolygon(br1, pts);
                                }
                            }
                        }
                        // Type 3: lines at StartTuning1Rx and StopTuning1Rx, marker left of
                        // TuningRx; the range check covers TuningRx and StartTuning1Rx only.
                        if (FilterRectTypeRx[i] == 3)
                        {
                            if (TuningRx[i] >= StartFreq && TuningRx[i] <= StopFreq && StartTuning1Rx[i] >= StartFreq && StartTuning1Rx[i] <= StopFreq)
                            {
                                int ts = CalculatePoint(StartTuning1Rx[i]);
                                int te = CalculatePoint(StopTuning1Rx[i]);
                                int tuning = CalculatePoint(TuningRx[i]);
                                if (DisplayFilter[i])
                                {
                                    e.Graphics.DrawLine(pen1, ts, 0, ts, this.Height);
                                    e.Graphics.DrawLine(pen1, te, 0, te, this.Height);
                                }
                                if (DrawTuningMk)
                                {
                                    Point[] pts = new Point[3] { new Point(tuning - 8, this.Height), new Point(tuning, this.Height), new Point(tuning, this.Height - 8) };
                                    e.Graphics.FillPolygon(br1, pts);
                                }
                            }
                        }
                        // Type 4: lines at StartTuning1Rx and StopTuning1Rx, marker right of
                        // TuningRx; the range check covers TuningRx and StopTuning1Rx only.
                        if (FilterRectTypeRx[i] == 4)
                        {
                            if (TuningRx[i] >= StartFreq && TuningRx[i] <= StopFreq && StopTuning1Rx[i] >= StartFreq && StopTuning1Rx[i] <= StopFreq)
                            {
                                int ts = CalculatePoint(StartTuning1Rx[i]);
                                int te = CalculatePoint(StopTuning1Rx[i]);
                                int tuning = CalculatePoint(TuningRx[i]);
                                if (DisplayFilter[i])
                                {
                                    e.Graphics.DrawLine(pen1, ts, 0, ts, this.Height);
                                    e.Graphics.DrawLine(pen1, te, 0, te, this.Height);
                                }
                                if (DrawTuningMk)
                                {
                                    Point[] pts = new Point[3] { new Point(tuning, this.Height - 8), new Point(tuning, this.Height), new Point(tuning + 8, this.Height) };
                                    e.Graphics.FillPolygon(br1, pts);
                                }
                            }
                        }

                    }
                }



                // The crosshair needs LARGE_CROSS and one of the two mouse flags.
                if ((mCursorType == enCursorType.LARGE_CROSS) && (MouseOverForm || MouseOverPlotter))
                {
                    int x = this.Width;
                    int y = this.Height;
                    Point p1 = new Point();
                    Point p2 = new Point();
                    Pen pm = new Pen(CursorStringColor, 1);



                    // The horizontal line is drawn only when MouseOverForm is set; it runs from
                    // this.Left to this.Right, the control's edges in its parent's coordinates.
                    if (MouseOverForm)
                    {
                        p1 = new Point(this.Left, mMousePos.Y);
                        p2 = new Point(this.Right, mMousePos.Y);
                        g.DrawLine(pm, p1, p2);
                    }

                    if (MouseOverForm || MouseOverPlotter)
                    {
                        p1 = new Point(mMousePos.X, 0);
                        p2 = new Point(mMousePos.X, this.Height);
                        g.DrawLine(pm, p1, p2);
                    }

                }

                // Moves CursorStringPoint so the text box stays inside the control; the clamped
                // position is kept in the public field for later paints. Text wider or taller than
                // the control gives a negative coordinate.
                if (CursorStringEnabled)
                {
                    SizeF s = e.Graphics.MeasureString(CursorString, this.Font);
                    Brush br = new SolidBrush(Color.FromArgb(64, 64, 64));
                    if (s.Width + CursorStringPoint.X > this.Width)
                    {
                        CursorStringPoint.X = this.Width - (int)s.Width;
                    }
                    if (s.Height + CursorStringPoint.Y > this.Height)
                    {
                        CursorStringPoint.Y = this.Height - (int)s.Height;
                    }
                    g.FillRectangle(br, CursorStringPoint.X, CursorStringPoint.Y, (int)s.Width + 4, (int)s.Height);
                    g.DrawString(CursorString, this.Font, new SolidBrush(CursorStringColor), CursorStringPoint.X, CursorStringPoint.Y);

                }
                // NameWaterfallPoint is reset to (40, 5) on every paint, so a value set from
                // outside does not move the label.
                if (NameVisible)
                {
                    SizeF s = e.Graphics.MeasureString(NameWaterfall, this.Font);
                    Brush br = new SolidBrush(Color.FromArgb(64, 64, 64));
                    NameWaterfallPoint = new Point(40, 5);
                    g.FillRectangle(br, NameWaterfallPoint.X, NameWaterfallPoint.Y, (int)s.Width + 4, (int)s.Height);
                    g.DrawString(NameWaterfall, this.Font, new SolidBrush(NameWaterfallColor), NameWaterfallPoint.X, NameWaterfallPoint.Y);

                }


            }

            catch (Exception ex)
            {
                string ss = ex.Message;
            }

        }
        #endregion Graphics

        public bool DisplayAudioFilter;
        public const int INCR_MODE_HORRIZ = 1;
    }
}

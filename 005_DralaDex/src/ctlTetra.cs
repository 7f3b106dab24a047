using MainSolution;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace DralaDex
{
    /// <summary>
    /// TETRA tab: one row per receiver (up to GlobalVar.MAXRX) with the 25 kHz spectrum, the
    /// constellation and the cell information that fMain decodes into GlobalVar.TetraInfoStr*.
    /// The receiver index passed by fMain (tetraidx in manual mode, the sweep-table slot in scan
    /// mode) selects the row.
    /// </summary>
    public partial class ctlTetra : UserControl
    {
        /// <summary>
        /// Must be set before Load, InitTraduzioni or any handler runs.
        /// </summary>
        public fMain reffMain { get; set; }
        public ctlTetra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controls of one receiver row, built in code because their number follows MAXRX.
        /// </summary>
        private class RxView
        {
            public Panel panel = new Panel();
            public Label lblTetra, labelinfox, labelinfoz, labelinfoy, labelinfo, labelver0, labelver;
            public EvrivexPlotter constellation = new EvrivexPlotter();
            public EvrivexPlotter spectrum = new EvrivexPlotter();
        }
        private List<RxView> rxViews = new List<RxView>();

        /// <summary>
        /// While true, enTetraScan does not start or stop the scan.
        /// </summary>
        private bool InLoad = true;

        EvrivexPlotter.ModeConstellation ConstellationType = EvrivexPlotter.ModeConstellation.Point;

        public void InitTraduzioni()
        {
            lblTyp.Text = reffMain.Traduci("Constellation Type", "lbl_0109");
            chkViewError.Text = reffMain.Traduci("View % Error", "msg_0065");
            groupConst.Text = reffMain.Traduci("Constellation", "msg_0066");
            groupSpectrum25.Text = reffMain.Traduci("Spectrum 25kHz", "msg_0067");
            btnResetVER.Text = reffMain.Traduci("Reset EVM statistics", "msg_0070");
            enTetraScan.Text = reffMain.Traduci("Tetra Scan");
            groupScan.Text = reffMain.Traduci("Receiver", "msg_0078");
        }

        private void ctlTetra_Load(object sender, EventArgs e)
        {
            LoadObjSettings();
        }

        public void LoadObjSettings()
        {
            InLoad = true;
            txtRefLevTetra.Text = ((int)GlobalVar.RefLevelTetra.UiVal).ToString();
            comboDivTetra.Items.Clear();
            for (int i = 0; i < GlobalVar.dBPerDiv_list.Length; i++) comboDivTetra.Items.Add(GlobalVar.dBPerDiv_list[i]);
            comboDivTetra.SelectedIndex = GlobalVar.PointPerDivIdxTetra.UiVal;

            chkViewError.Checked = GlobalVar.ViewConstellationError;
            txtErrorConst.Text = GlobalVar.PercentConstellationError.UiVal.ToString("0.#");
            enTetraScan.Checked = GlobalVar.isSweepMode.UiVal != 0;
            ResizeTetraPlotter();
            InLoad = false;
        }

        /// <summary>
        /// Rows share the panel height, each at least 185 px (the ten info lines); the panel
        /// scrolls beyond that.
        /// </summary>
        private void ResizeTetraPlotter()
        {
            if (rxViews.Count == 0) return;
            lblTetraTitle.Location = new Point(panelRX.Width / 2 - lblTetraTitle.Width / 2, lblTetraTitle.Location.Y);
            int rowW = panelRX.ClientSize.Width - 25;
            int rowH = Math.Max(185, panelRX.ClientSize.Height / rxViews.Count - 6);
            int constSize = rowH - 27;
            foreach (RxView v in rxViews)
            {
                v.panel.Size = new Size(rowW, rowH);
                v.constellation.Size = new Size(constSize, constSize);
                v.spectrum.Location = new Point(v.constellation.Location.X + constSize + 5, v.constellation.Location.Y);
                v.spectrum.Size = new Size(Math.Max(200, constSize * 3 / 2), constSize);
                v.labelinfoy.Location = new Point(v.spectrum.Location.X + v.spectrum.Width + 10, 5);
                v.labelinfo.Location = new Point(v.labelinfoy.Location.X + 90, 5);
                v.labelver0.Location = new Point(v.labelinfo.Location.X + 175, 5);
                v.labelver.Location = new Point(v.labelver0.Location.X + 105, 5);
            }
        }

        private static Label NewInfoLabel(Point p, Color c, float size, string text)
        {
            return new Label() { AutoSize = true, Font = new Font("Consolas", size), ForeColor = c, Location = p, Text = text };
        }

        /// <summary>
        /// One caption per line; the value labels beside them carry the lines in the same order as
        /// fMain writes TetraInfoStr (cell), TetraInfoStr2 (level, LAC) and TetraInfoStr3 (EVM).
        /// </summary>
        private void BuildRxViews()
        {
            foreach (RxView v in rxViews) v.panel.Dispose();
            rxViews.Clear();
            panelRX.Controls.Clear();
            for (int i = 0; i < GlobalVar.MAXRX; i++)
            {
                RxView v = new RxView();
                v.lblTetra = new Label() { AutoSize = true, Font = new Font("Arial", 14.25F, FontStyle.Bold), ForeColor = SystemColors.ButtonHighlight, Location = new Point(2, 0) };
                v.labelinfox = NewInfoLabel(new Point(7, 25), Color.Yellow, 12F, "CP\nLAC");
                v.labelinfoz = NewInfoLabel(new Point(55, 25), Color.White, 12F, "");
                v.labelinfoy = NewInfoLabel(new Point(0, 5), Color.Yellow, 9F, "Main DL\nMain UL\nMainCH\nMCC\nMNC\nFN\nMN\nEVM\nFER\nNeighBours");
                v.labelinfo = NewInfoLabel(new Point(0, 5), Color.White, 9F, "");
                v.labelver0 = NewInfoLabel(new Point(0, 5), Color.Yellow, 9F, "RealTime EVM \nMin EVM \nMax EVM \nAVG EVM \nCounter \nTime");
                v.labelver = NewInfoLabel(new Point(0, 5), Color.White, 9F, "");
                v.constellation.Location = new Point(183, 22);
                v.constellation.BorderLeft = 15;
                v.constellation.BorderTop = 25;
                v.constellation.BorderRight = 2;
                v.constellation.BorderBottom = 2;
                v.constellation.XStart = v.constellation.YStart = v.constellation.YStartR = -1;
                v.constellation.XStop = v.constellation.YStop = v.constellation.YStopR = 1;
                v.spectrum.Anchor = v.constellation.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                v.constellation.MouseClick += plot_MouseClick;
                v.spectrum.MouseClick += plot_MouseClick;
                v.panel.Controls.AddRange(new Control[] { v.lblTetra, v.labelinfox, v.labelinfoz, v.constellation, v.spectrum, v.labelinfoy, v.labelinfo, v.labelver0, v.labelver });
                rxViews.Add(v);
                panelRX.Controls.Add(v.panel);
            }
            ResizeTetraPlotter();
        }

        /// <summary>
        /// Rebuilds the rows when MAXRX changed, then resets every plotter. Invoke is synchronous,
        /// so the caller waits until the plotters are set up on the UI thread.
        /// </summary>
        public void InitAllPlotterTetra()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate { InitAllPlotterTetra(); });
                return;
            }
            if (rxViews.Count != GlobalVar.MAXRX) BuildRxViews();
            foreach (RxView v in rxViews) SettaPlotter(v.constellation, v.spectrum);
        }

        private void SettaPlotter(EvrivexPlotter consstPlot, EvrivexPlotter spectrumPlot)
        {
            try
            {
                // constellation
                consstPlot.PlotType = EvrivexPlotter.PlotTypeEnum.ConstellationTransitions;
                consstPlot.DivX = 4;
                consstPlot.DivY = 4;
                consstPlot.ConstellationWidth = 4.0;
                consstPlot.DisplayStartString = false;
                // fMain reads 401 constellation points per receiver.
                consstPlot.ConstellationXdata = new float[401];
                consstPlot.ConstellationYdata = new float[401];
                consstPlot.ModeConst = ConstellationType;
                consstPlot.ConstViewError = GlobalVar.ViewConstellationError;
                consstPlot.PercentualeErrore = (float)GlobalVar.PercentConstellationError.UiVal;

                // small spectrum
                spectrumPlot.shiftYaxis = true;
                spectrumPlot.PlotType = EvrivexPlotter.PlotTypeEnum.Stantdard;
                spectrumPlot.DivX = 5;
                spectrumPlot.DivY = 5;
                spectrumPlot.DisplayPowerOutpuLevel = false;
                spectrumPlot.DisplayDateTime = false;
                spectrumPlot.DisplayAverage = false;
                spectrumPlot.DisplayStartString = false;
                spectrumPlot.DisplayFilterBw = false;
                spectrumPlot.MHzPerDivString = "";
                spectrumPlot.Channel = 0;

                ReInitSmallPlotter(spectrumPlot);
                SetPlotSpectrum(spectrumPlot, GlobalVar.RefLevelTetra.UiVal, 5, GlobalVar.dBPerDiv_list[GlobalVar.PointPerDivIdxTetra.UiVal]);
                consstPlot.RedrawGrid();
                consstPlot.Refresh();

                GlobalVar.RecalculatePointCP = true;
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SettaPlotter): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        private void SetPlotSpectrum(EvrivexPlotter spectrumPlot, double reflevel, double refpos, double dbdiv)
        {
            try
            {
                // One trace, so each scale array has one element.
                spectrumPlot.RefLevel = new double[] { reflevel };
                spectrumPlot.PointPerDiv = new double[] { dbdiv };
                spectrumPlot.RefPosition = new double[] { refpos };

                spectrumPlot.YdataList = new List<BasicCplx[]>();
                spectrumPlot.YdataList.Add(CreateBasicCplxArray(GlobalVar.PointDiv[GlobalVar.SpectrumPoint_Small.UiVal]));

                spectrumPlot.RedrawGrid();
                spectrumPlot.Refresh();
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetPlotSpectrum): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        private void ReInitSmallPlotter(EvrivexPlotter spectrumPlot)
        {
            // Bins are numbered 0..511, with FreqStart 0 and FreqStop 512 framing them.
            spectrumPlot.FrequencyOCTA = new uint[512];
            for (uint k = 0; k < spectrumPlot.FrequencyOCTA.Length; k++) spectrumPlot.FrequencyOCTA[k] = k;
            spectrumPlot.FreqStart = 0;
            spectrumPlot.FreqStop = 512;

            spectrumPlot.YdataList = new List<BasicCplx[]>();
            spectrumPlot.YdataList.Add(CreateBasicCplxArray(512));

            spectrumPlot.DisplayNoteString = "";
            spectrumPlot.DisplayNote = true;
        }

        private static BasicCplx[] CreateBasicCplxArray(int ArrayLength)
        {
            BasicCplx[] datay = new BasicCplx[ArrayLength];
            // Every bin starts at -200 until real data arrives.
            for (int i = 0; i < ArrayLength; i++) datay[i] = new BasicCplx(-200, -200);
            return datay;
        }

        /// <summary>
        /// MeasData holds interleaved pairs X0,Y0,X1,Y1,..., so it needs at least 2*point values.
        /// </summary>
        public void SetDataConstellation(int idx, float[] MeasData, int point)
        {
            try
            {
                int ij = 0;
                EvrivexPlotter Plot_SelectedConstell = rxViews[idx].constellation;
                for (int i = 0; i < point; i++)
                {
                    Plot_SelectedConstell.ConstellationXdata[i] = MeasData[ij++];
                    Plot_SelectedConstell.ConstellationYdata[i] = MeasData[ij++];
                }
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetDataConstellation): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        public void SetDataSpectrum(int idx, int channel, double freq, float[] MeasData, int point, double ofs)
        {
            try
            {
                EvrivexPlotter spectrum_Plot_Parameters = rxViews[idx].spectrum;
                spectrum_Plot_Parameters.Channel = channel;
                spectrum_Plot_Parameters.Frequency = freq;
                // The buffer is reallocated only when the point count changes.
                if (spectrum_Plot_Parameters.YdataList[0].Length != point)
                {
                    spectrum_Plot_Parameters.YdataList = new List<BasicCplx[]>();
                    spectrum_Plot_Parameters.YdataList.Add(CreateBasicCplxArray(point));
                }
                // Only the Real part is written, shifted by ofs.
                for (int i = 0; i < point; i++)
                {
                    spectrum_Plot_Parameters.YdataList[0][i].Real = MeasData[i] + ofs;
                }
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetDataSpectrum): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Runs on the UI thread (fMain calls it inside Invoke). Shows each receiver's decoded
        /// strings and repaints its plotters; exceptions are swallowed without logging.
        /// </summary>
        public void RefreshTetraGraph()
        {
            try
            {
                // The scan can also be stopped elsewhere (main tab, end of sweep).
                bool scan = GlobalVar.isSweepMode.UiVal != 0;
                if (enTetraScan.Checked != scan)
                {
                    InLoad = true;
                    enTetraScan.Checked = scan;
                    InLoad = false;
                }

                for (int i = 0; i < rxViews.Count && i < GlobalVar.TetraInfoStr.Length; i++)
                {
                    RxView v = rxViews[i];
                    v.labelinfo.Text = GlobalVar.TetraInfoStr[i] ?? "";
                    v.labelinfoz.Text = GlobalVar.TetraInfoStr2[i] ?? "";
                    v.labelver.Text = GlobalVar.TetraInfoStr3[i] ?? "";
                    // A channel of 0, the value SettaPlotter sets, leaves only the receiver number.
                    if (v.spectrum.Channel > 0)
                        v.lblTetra.Text = "RX" + (i + 1) + "  CH " + v.spectrum.Channel.ToString() + " - " + v.spectrum.Frequency.ToString("##0.0000") + "MHz";
                    else
                        v.lblTetra.Text = "RX" + (i + 1);
                    v.spectrum.Refresh();
                    v.constellation.Refresh();
                }
            }
            catch (Exception e)
            {
                string ss = e.Message;
            }
        }

        /// <summary>
        /// Checked starts the TETRA scan (sweep mode), unchecked stops it. StartScan refuses a
        /// filter other than 25 kHz, in which case the box is cleared again.
        /// </summary>
        private void enTetraScan_CheckedChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            if (enTetraScan.Checked)
            {
                reffMain.StartScan();
                if (GlobalVar.isSweepMode.UiVal == 0) enTetraScan.Checked = false;
            }
            else if (GlobalVar.isSweepMode.UiVal != 0)
            {
                reffMain.StopScan();
            }
        }

        private void btnResetVER_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < GlobalVar.Tetra_statistic.Length; i++)
            {
                GlobalVar.Tetra_statistic[i].RestartCalc();
                GlobalVar.tetraFormInfoUi.isReset[i] = 1;
            }
        }

        /// <summary>
        /// A non-numeric reference level throws FormatException, so the change is dropped.
        /// </summary>
        private void SelPlotSpectrumParam()
        {
            try
            {
                double RefLev = Convert.ToDouble(txtRefLevTetra.Text);
                reffMain.SetPlotTetra(RefLev, 5, (double)comboDivTetra.SelectedIndex);
            }
            catch (SystemException) { }
        }

        private void comboDivTetra_SelectedIndexChanged(object sender, EventArgs e) { if (!InLoad) SelPlotSpectrumParam(); }

        private void txtRefLevTetra_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) SelPlotSpectrumParam();
        }

        private void comboConstellationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items "Point", "Line" follow the enum order.
            ConstellationType = (EvrivexPlotter.ModeConstellation)comboConstellationType.SelectedIndex;
            InitAllPlotterTetra();
        }

        private void chkViewError_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.ViewConstellationError = chkViewError.Checked;
            foreach (RxView v in rxViews)
            {
                v.constellation.ConstViewError = GlobalVar.ViewConstellationError;
                v.constellation.RedrawGrid();
            }
        }

        private void txtErrorConst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Values below 1 become 5, values above 100 are capped at 100.
                float errorVal;
                if (!float.TryParse(txtErrorConst.Text.ToString(), out errorVal)) return;
                GlobalVar.PercentConstellationError.UiVal = errorVal;
                if (GlobalVar.PercentConstellationError.UiVal < 1) GlobalVar.PercentConstellationError.UiVal = 5;
                if (GlobalVar.PercentConstellationError.UiVal > 100) GlobalVar.PercentConstellationError.UiVal = 100;
                foreach (RxView v in rxViews)
                {
                    v.constellation.PercentualeErrore = (float)GlobalVar.PercentConstellationError.UiVal;
                    v.constellation.RedrawGrid();
                }
            }
        }

        private void txtErrorConst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allows digits, control keys, and one decimal point
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.') e.Handled = true;
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1) e.Handled = true;
        }

        private void panelRX_Resize(object sender, EventArgs e)
        {
            ResizeTetraPlotter();
        }

        private void plot_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Control plot = (Control)sender;
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add(new MenuItem($"COPY TO CLIPBOARD", delegate
                {
                    Bitmap b = new Bitmap(plot.Width, plot.Height);
                    plot.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    Clipboard.SetImage(b);
                }));
                m.Show(plot, new Point(e.X, e.Y));
            }
        }

        private void btnPrintScreen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Panel1, the receiver rows, is captured.
                Bitmap bp = new Bitmap(splitContainerTetra.Panel1.Width, splitContainerTetra.Panel1.Height);
                splitContainerTetra.Panel1.DrawToBitmap(bp, splitContainerTetra.Panel1.ClientRectangle);
                ctlAnalyze.DrawChildren(splitContainerTetra.Panel1, bp, Point.Empty);

                using (SaveFileDialog ImgSave = new SaveFileDialog())
                {
                    ImgSave.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
                    ImgSave.Title = "Save an Image File";
                    if (ImgSave.ShowDialog() == DialogResult.OK && ImgSave.FileName != "")
                    {
                        System.Drawing.Imaging.ImageFormat[] fmt = { System.Drawing.Imaging.ImageFormat.Jpeg, System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Gif };
                        // FilterIndex is one-based.
                        bp.Save(ImgSave.FileName, fmt[ImgSave.FilterIndex - 1]);
                    }
                }
            }
            catch (Exception ex) { string ss = ex.Message; }
        }
    }
}

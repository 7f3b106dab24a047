using MainSolution;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace DralaDex
{
    /// <summary>
    /// Main tab: live spectrum with max/min hold, markers and channel-power bars, the waterfall
    /// under it, span and centre, TETRA channel range, GPS, scan, CP measure and recording.
    /// Plot settings go through the fMain API, which reinitialises this control.
    /// </summary>
    public partial class ctlMain : UserControl
    {
        private delegate void PlotInitDel(bool ReInitAmplOCTA);

        /// <summary>
        /// Must be set before Load, InitTraduzioni or any handler runs.
        /// </summary>
        public fMain reffMain { get; set; }

        /// <summary>
        /// OriginalSpan == 0 means no origin captured yet: the first centre or span change stores
        /// the settings in force, btnSaveNew clears them and fMain restores them on tab change.
        /// </summary>
        public double OriginalFreq = 0;
        public int OriginalSpan = 0;

        /// <summary>
        /// While true, the setting controls do not call back into reffMain.
        /// </summary>
        private bool InLoad = true;

        public ctlMain()
        {
            InitializeComponent();
        }

        public void InitTraduzioni()
        {
            lblSpan.Text = reffMain.Traduci("Span", "lbl_0004");
            groupMk.Text = reffMain.Traduci("Markers", "lbl_0028");
            groupPLOT.Text = reffMain.Traduci("Spectrum", "msg_0089");
            lblModeViewCP.Text = reffMain.Traduci("Mode view", "lbl_0032");
            lblColor.Text = reffMain.Traduci("Color", "lbl_0033");
            lblCH.Text = reffMain.Traduci("Channel", "lbl_0002");
            groupCF.Text = reffMain.Traduci("Set Center Frequency", "msg_0073");
            groupRECPlay.Text = reffMain.Traduci("REC\\Play File", "msg_0060");
            lblGoto.Text = reffMain.Traduci("GoTo", "msg_0086");
            btnBack.Text = reffMain.Traduci("BACK to Origin", "msg_0087");
            btnSaveNew.Text = reffMain.Traduci("WIRTE to Setup", "msg_0088");
            groupPlotter.Text = reffMain.Traduci("Plotter", "msg_0090");
        }

        private void ctlMain_Load(object sender, EventArgs e)
        {
            LoadObjSettings();
        }

        /// <summary>
        /// Runs the delegate on the UI thread; from another thread it waits for it. An Invoke
        /// failure, e.g. while the form closes, is ignored.
        /// </summary>
        private void UiCall(MethodInvoker a)
        {
            if (this.InvokeRequired)
            {
                try { this.Invoke(a); } catch (Exception) { }
            }
            else a();
        }

        public void LoadObjSettings()
        {
            InLoad = true;
            EnableDisableChangeFreq();

            comboDiv.Items.Clear();
            for (int i = 0; i < GlobalVar.dBPerDiv_list.Length; i++) comboDiv.Items.Add(GlobalVar.dBPerDiv_list[i]);
            comboDiv.SelectedIndex = GlobalVar.dBPerDivIdx.UiVal;
            txtRefLev.Text = GlobalVar.RefLevel.UiVal.ToString();
            txtNDivX.Text = GlobalVar.NDivX.UiVal.ToString();
            txtNDivY.Text = GlobalVar.NDivY.UiVal.ToString();
            chkMaxHold.Checked = GlobalVar.EnMaxHold;
            chkMinHold.Checked = GlobalVar.EnMinHold;
            // PlotPercentuale is the waterfall share in quarters of the plot area (0 = no waterfall).
            comboSpcWtf.SelectedIndex = GlobalVar.PlotPercentuale.UiVal;

            comboCPcolor.Items.Clear();
            for (int i = 0; i < GlobalVar.CPcolorList.Length; i++) comboCPcolor.Items.Add(GlobalVar.CPcolorList[i].Name);
            comboCPcolor.SelectedIndex = GlobalVar.CPColor.UiVal;
            comboCPview.Items.Clear();
            for (int i = 0; i < GlobalVar.CP_ModeViewList.Length; i++) comboCPview.Items.Add(GlobalVar.CP_ModeViewList[i]);
            comboCPview.SelectedIndex = (int)GlobalVar.CP_ModeView;

            for (int i = 0; i < MkBoxes.Length; i++) InitMkstate(MkBoxes[i], i);

            // Stored spans of 1025000 and 5025000 are shown as the list items 1000000 and 5000000.
            if (GlobalVar.GloabalSpan.UiVal == 1025000) comboSpan.Text = "1000000";
            else if (GlobalVar.GloabalSpan.UiVal == 5025000) comboSpan.Text = "5000000";
            else comboSpan.Text = GlobalVar.GloabalSpan.UiVal.ToString();
            SetLblDivCb(GlobalVar.GloabalSpan.UiVal, GlobalVar.NDivX.UiVal);

            // Session measurement and its counters belong to the Spectral View application.
            groupSV.Visible = GlobalVar.refApp == "SV";
            SetButtonState(btnStartScan, GlobalVar.isSweepMode.UiVal != 0, "STOP SCAN", "START SCAN");
            ResizeMainPlotter();
            InLoad = false;
        }

        /// <summary>
        /// Once, after the first InitPlot: restores the Spectral View session (the counterpart of
        /// SaveReferenceCtlSpectrum), the CP colour and the GPS view.
        /// </summary>
        public void InitSpectrumCtl()
        {
            if (GlobalVar.refApp == "SV")
            {
                GlobalVar.IDloadSessione = GlobalVar.sessione_LastLoadedSV;
                GlobalVar.session_name = GlobalVar.session_nameSV;
            }
            LoadColorCP();
            EnableGPSView(GlobalVar.EnableGpsPowerOn);
            ResizeMainPlotter();
        }

        public void SaveReferenceCtlSpectrum()
        {
            if (GlobalVar.refApp == "SV")
            {
                GlobalVar.sessione_LastLoadedSV = GlobalVar.IDloadSessione;
                GlobalVar.session_nameSV = GlobalVar.session_name;
            }
        }

        /// <summary>
        /// The spectrum takes the upper part of Panel1 and the waterfall the rest, aligned with
        /// the plot area between the plotter borders. The waterfall buffers follow the new size,
        /// and ResizeActivated makes the VNA thread rebuild the CP lines for the new geometry.
        /// </summary>
        private void ResizeMainPlotter()
        {
            int top = plotter_scan.Location.Y;
            int width = splitContainerMain.Panel1.Width - 2 * plotter_scan.Location.X;
            int height = splitContainerMain.Panel1.Height - top - labeldebug.Height - 5;
            if (width <= 0 || height <= 0) return;

            int wtfHeight = height * GlobalVar.PlotPercentuale.UiVal / 4;
            plotter_scan.Size = new Size(width, height - wtfHeight);
            evrivexWaterfall1.Visible = wtfHeight > 0;
            if (evrivexWaterfall1.Visible)
            {
                evrivexWaterfall1.Location = new Point(plotter_scan.Location.X + plotter_scan.BorderLeft, top + plotter_scan.Height);
                evrivexWaterfall1.Size = new Size(width - plotter_scan.BorderLeft - plotter_scan.BorderRight, wtfHeight);
                evrivexWaterfall1.InitData(evrivexWaterfall1.Width);
            }
            labeldebug.Location = new Point(plotter_scan.Location.X, top + height + 2);
            GlobalVar.ResizeActivated = true;
        }

        private void splitContainerMain_Panel1_Resize(object sender, EventArgs e)
        {
            ResizeMainPlotter();
        }

        // ****************** PLOT ***************************

        private void ReInitPlotterScan()
        {
            int points = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
            plotter_scan.Xdata = new double[points];
            plotter_scan.Ydata = new double[points];
            for (int i = 0; i < points; i++)
            {
                plotter_scan.Xdata[i] = i;
                plotter_scan.Ydata[i] = -200;
            }
            plotter_scan.XStart = 0;
            plotter_scan.XStop = points - 1;

            plotter_scan.DisplayDateTime = false;
            plotter_scan.DisplayStartFreq = false;
            plotter_scan.DisplayStopFreq = true;
            plotter_scan.ZoomEnabled = true;
            plotter_scan.DisplayMaxLev = false;
            plotter_scan.DisplayStationContactList = true;
        }

        /// <summary>
        /// Re-enters itself through Invoke when called off the UI thread. An exception from Invoke
        /// is dropped, so the plot may stay as it was.
        /// </summary>
        public void InitPlotCb(bool ReInitAmplOCTA)
        {
            if (plotter_scan.InvokeRequired)
            {
                PlotInitDel d = new PlotInitDel(InitPlotCb);
                try { this.Invoke(d, new object[] { ReInitAmplOCTA }); }
                catch (Exception) { }
            }
            else
            {
                InitPlot(ReInitAmplOCTA);
            }
        }

        /// <summary>
        /// Scales come from GlobalVar; InitData runs after every property so the plotter's
        /// internal state uses the new values. Max/min holds restart at the new scale.
        /// </summary>
        public void InitPlot(bool ReInitAmplOCTA)
        {
            try
            {
                if (ReInitAmplOCTA) ReInitPlotterScan();
                plotter_scan.StationContactList = new List<StationContact>();
                plotter_scan.InfoBatteria = new byte[128];
                plotter_scan.RefLevel = GlobalVar.RefLevel.UiVal;
                plotter_scan.PointPerDiv = GlobalVar.dBPerDiv_list[GlobalVar.dBPerDivIdx.UiVal];
                plotter_scan.RefPosition = GlobalVar.NDivY.UiVal;
                plotter_scan.DivX = GlobalVar.NDivX.UiVal;
                plotter_scan.DivY = GlobalVar.NDivY.UiVal;
                plotter_scan.DataFormat = GlobalVar.TracePwrUnitsOCTA;
                plotter_scan.EnableBigFont_PointPreDiv = true;
                plotter_scan.ViewScanFreq = false;
                plotter_scan.ViewTendinaCH = false;
                plotter_scan.PointView_ToScan = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2;

                reffMain.ChangePlotParamsZoom();
                plotter_scan.startFreqString = "";
                plotter_scan.stopFreqString = "";
                plotter_scan.ViewTrigger = false;
                plotter_scan.CPgridColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotter_scan.CPlblColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotter_scan.MaxLevelPloted = -200;
                reffMain.GestCPplot(plotter_scan);
                plotter_scan.ViewMinMaxHold = true;
                plotter_scan.EnMinHold = GlobalVar.EnMinHold;
                plotter_scan.EnMaxHold = GlobalVar.EnMaxHold;
                plotter_scan.EnCPMaxHold = GlobalVar.EnMaxHold;
                plotter_scan.EnCPMinHold = GlobalVar.EnMinHold;

                reffMain.ResetMaxHoldFlag_Demod = true;
                reffMain.ResetMinHoldFlag_Demod = true;
                reffMain.PlotArrayFull = false;

                // The waterfall colours span the configured level range.
                evrivexWaterfall1.MinValue = GlobalVar.MinValControlWaterfall;
                evrivexWaterfall1.MaxValue = GlobalVar.MaxValControlWaterfall;

                plotter_scan.InitData();
                plotter_scan.RedrawGrid();
                plotter_scan.Refresh();
            }
            catch (Exception ex)
            {
                string ss = "ctlMain (InitPlot): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "Main");
            }
        }

        public void LoadColorCP()
        {
            plotter_scan.MKDrawColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
        }

        public void SetLabelFreqPlot(double freq)
        {
            try
            {
                string CHch = "";
                // The channel number is added only on the 25 kHz channel grid.
                if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000) { int ch = GlobalVar.CalculateChannel(freq); CHch = "(" + ch.ToString() + ")"; }
                plotter_scan.PointDivString = "CF " + freq.ToString("###0.00000") + "MHz " + CHch;
            }
            catch (SystemException e) { string ss = e.Message; }
        }

        /// <summary>
        /// Horizontal scale: span over the X divisions, in kHz. For example 1025000 Hz over 10
        /// divisions gives "102.5 kHz/div".
        /// </summary>
        public void SetLblDivCb(int span, int divX)
        {
            UiCall(delegate { lblKHzDiv.Text = (span / 1000.0 / divX).ToString("0.##") + " kHz/div"; });
        }

        // ****************** GPS / TETRA counters ***************************

        public void EnableGPSView(bool en)
        {
            UiCall(delegate { lblGPS.Visible = en; });
        }

        public void UpdateteLblGPSInfo(string txt)
        {
            UiCall(delegate { lblGPS.Text = txt; });
        }

        /// <summary>
        /// Distinct LACs decoded in the loaded session, read through the same query as the grid.
        /// </summary>
        public void NumberOfLac()
        {
            HashSet<int> lacs = new HashSet<int>();
            DataTable tbl = reffMain.QrySearchLAConDB(GlobalVar.MCCHsearch);
            if (tbl != null)
            {
                foreach (DataRow r in tbl.Rows)
                {
                    if (r["LAC"] != DBNull.Value && Convert.ToInt32(r["LAC"]) > 0) lacs.Add(Convert.ToInt32(r["LAC"]));
                }
            }
            UiCall(delegate { lblLac.Text = "LAC: " + lacs.Count.ToString(); });
        }

        public void NumberOfMcch()
        {
            UiCall(delegate { lblMcch.Text = "MCCH: " + GlobalVar.mcchCount.ToString(); });
        }

        public void NumberOfTch()
        {
            UiCall(delegate { lblTch.Text = "TCH: " + GlobalVar.tchCount.ToString(); });
        }

        public void TchPlusMcch()
        {
            UiCall(delegate { lblTchMcch.Text = "TCH + MCCH: " + (GlobalVar.mcchCount + GlobalVar.tchCount).ToString(); });
        }

        // ****************** SCAN / CP measure ***************************

        private void SetButtonState(Button b, bool active, string txtOn, string txtOff)
        {
            b.BackColor = active ? Color.Red : SystemColors.ControlLight;
            b.ForeColor = active ? SystemColors.ControlLight : Color.Black;
            b.Text = active ? txtOn : txtOff;
        }

        private void btnStartScan_Click(object sender, EventArgs e)
        {
            reffMain.btn_startScan_Click(sender, e);
            SetButtonState(btnStartScan, GlobalVar.isSweepMode.UiVal != 0, "STOP SCAN", "START SCAN");
        }

        /// <summary>
        /// Starts a scan event of the loaded session, as the grid's panorama button does: a
        /// scan plus CP on the 25 kHz TETRA grid, a CP measure otherwise. WaitScan refuses while
        /// a previous scan still runs.
        /// </summary>
        private void btnStartCP_Click(object sender, EventArgs e)
        {
            if (!GlobalVar.UseHW) return;
            if (GlobalVar.IDloadSessione <= 0)
            {
                MessageBox.Show(reffMain.Traduci("Please Select a session", "msg_0110") + "!",
                    reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (reffMain.WaitScan() == 0)
            {
                string ev = GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000 ? "Scan+CP" : "CP";
                GlobalVar.IDlastEvento = reffMain.StartScanEvent(GlobalVar.IDloadSessione, ev, reffMain.CalcNewIdxPosizione(),
                    -1, 0, 0, 0, 0, Color.Yellow, "", GlobalVar.PointLevelSpectrum, "");
                SetButtonState(btnStartCP, GlobalVar.IDlastEvento >= 0, "STOP CP", "START CP");
                SetButtonState(btnStartScan, GlobalVar.isSweepMode.UiVal != 0, "STOP SCAN", "START SCAN");
            }
        }

        /// <summary>
        /// Called off the UI thread when the scan and its sub-receiver CP passes end.
        /// </summary>
        public void EndCPMeasButton()
        {
            UiCall(delegate
            {
                SetButtonState(btnStartCP, false, "STOP CP", "START CP");
                SetButtonState(btnStartScan, false, "STOP SCAN", "START SCAN");
            });
        }

        // ****************** SPAN / CENTRE ***************************

        private void EnableDisableChangeFreq()
        {
            // In file playback and recording the span, go-to and marker-to-centre are locked;
            // file mode also blanks the span text.
            bool realtime = GlobalVar.dllAcquisitionMode.UiVal != (int)_OCTA_DATAXFER_MODE.PLAY_FILE
                && GlobalVar.dllAcquisitionMode.UiVal != (int)_OCTA_DATAXFER_MODE.REC_DATA;
            if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.PLAY_FILE) comboSpan.Text = "";
            comboSpan.Enabled = realtime;
            btnMKtoCF.Enabled = realtime;
            textGoTo.Enabled = realtime;
        }

        private void SaveOrigin()
        {
            if (OriginalSpan == 0)
            {
                OriginalFreq = GlobalVar.CenterFreqManual.UiVal;
                OriginalSpan = GlobalVar.GloabalSpan.UiVal;
            }
        }

        private void ChangeSpan()
        {
            SaveOrigin();
            reffMain.ChangeSpanForm(comboSpan.Text);
            if (GlobalVar.EnableManualTetraDecoder) reffMain.RefreshTetraInfoPlot();
        }

        private void comboSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!InLoad) ChangeSpan();
        }

        private void comboSpan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) ChangeSpan();
        }

        private void textGoTo_KeyDown(object sender, KeyEventArgs e)
        {
            string correctstring;
            if (e.KeyCode == Keys.Enter && GlobalVar.ExtractNumFromString(textGoTo.Text, out correctstring))
            {
                SaveOrigin();
                // ChangeCenterFreqForm may rewrite the string, which is shown back in the box.
                reffMain.ChangeCenterFreqForm(ref correctstring);
                textGoTo.Text = correctstring;
            }
        }

        private void btnMKtoCF_Click(object sender, EventArgs e)
        {
            if (GlobalVar.SelectedMarker < 0) return;
            double freq = GlobalVar.markers[GlobalVar.SelectedMarker].AbscissaValue;
            if (freq > 0)
            {
                SaveOrigin();
                string freqStrVal = freq.ToString("##0.0000");
                reffMain.ChangeCenterFreqForm(ref freqStrVal);
            }
        }

        private void btnSaveNew_Click(object sender, EventArgs e)
        {
            OriginalFreq = 0;
            OriginalSpan = 0;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            reffMain.ReloadOldSet(OriginalSpan, OriginalFreq);
        }

        /// <summary>
        /// A left click moves the selected marker to the clicked frequency.
        /// </summary>
        private void plotter_scan_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                double freq = 0;
                Point Pelem = new Point(e.X, e.Y);
                if (e.Button == MouseButtons.Left && GlobalVar.SelectedMarker >= 0 && reffMain.CalcFreqFromPlot(plotter_scan, ref Pelem, ref freq))
                {
                    GlobalVar.markers[GlobalVar.SelectedMarker].AbscissaValue = freq;
                    GlobalVar.markers[GlobalVar.SelectedMarker].FreqOCTAIdx.UiVal = reffMain.FindIdxMk(freq);
                }
            }
            catch (Exception ex) { string ss = ex.Message; }
        }

        // ****************** PLOT SETTINGS ***************************

        private void txtRefLev_KeyDown(object sender, KeyEventArgs e)
        {
            string s;
            if (e.KeyCode == Keys.Enter && GlobalVar.ExtractNumFromString(txtRefLev.Text, out s)) reffMain.SetRefLev(Convert.ToInt16(s));
        }

        private void txtNDivX_KeyDown(object sender, KeyEventArgs e)
        {
            string s;
            if (e.KeyCode == Keys.Enter && GlobalVar.ExtractNumFromString(txtNDivX.Text, out s)) reffMain.SetNDiv(Convert.ToInt32(s));
        }

        private void txtNDivY_KeyDown(object sender, KeyEventArgs e)
        {
            string s;
            if (e.KeyCode == Keys.Enter && GlobalVar.ExtractNumFromString(txtNDivY.Text, out s)) reffMain.SetNDivY(Convert.ToInt32(s));
        }

        private void comboDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!InLoad) reffMain.SetDbDivPlotter(Convert.ToDouble(comboDiv.Text));
        }

        private void comboCPview_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!InLoad) reffMain.SetCPmodeView(comboCPview.SelectedIndex);
        }

        private void comboCPcolor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!InLoad) reffMain.SetCPColor(comboCPcolor.SelectedIndex);
        }

        private void chkHold_CheckedChanged(object sender, EventArgs e)
        {
            if (!InLoad) reffMain.SetMaxMinHold(chkMinHold.Checked, chkMaxHold.Checked);
        }

        private void comboSpcWtf_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            reffMain.SetSPC_WTF(comboSpcWtf.SelectedIndex);
            ResizeMainPlotter();
        }

        // ****************** MARKERS ***************************

        private CheckBox[] MkBoxes { get { return new CheckBox[] { chkMK1, chkMK2, chkMK3, chkMK4 }; } }

        private void InitMkstate(CheckBox s, int index)
        {
            if (!GlobalVar.markers[index].Enabled) s.CheckState = CheckState.Unchecked;
            else if (GlobalVar.markers[index].Selected) s.CheckState = CheckState.Indeterminate;
            else s.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Three states as on the Analyze tab: Unchecked disables the marker, Checked enables it,
        /// Indeterminate enables and selects it. At most one box stays Indeterminate; setting the
        /// others raises this handler again for them.
        /// </summary>
        private void chkMK_CheckStateChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            CheckBox s = (CheckBox)sender;
            CheckBox[] mk = MkBoxes;
            int index = Array.IndexOf(mk, s);

            // The only enabled marker is promoted to selected, so one marker is always selected.
            if (s.CheckState == CheckState.Checked && Array.TrueForAll(mk, c => c == s || c.CheckState == CheckState.Unchecked)) s.CheckState = CheckState.Indeterminate;
            if (s.CheckState == CheckState.Indeterminate)
            {
                foreach (CheckBox c in mk) if (c != s && c.CheckState == CheckState.Indeterminate) c.CheckState = CheckState.Checked;
            }
            reffMain.SetMKenable(s.CheckState != CheckState.Unchecked, s.CheckState == CheckState.Indeterminate, index);

            // With no box left Indeterminate, the marker fMain kept selected is shown again.
            if (Array.TrueForAll(mk, c => c.CheckState != CheckState.Indeterminate) && GlobalVar.SelectedMarker >= 0 && GlobalVar.SelectedMarker < mk.Length)
                mk[GlobalVar.SelectedMarker].CheckState = CheckState.Indeterminate;
        }

        private void chkMK_Paint(object sender, PaintEventArgs e)
        {
            CheckBox s = (CheckBox)sender;
            if (s.CheckState == CheckState.Indeterminate) e.Graphics.DrawString("X", s.Font, Brushes.Black, new Point(1, 1));
        }

        // ****************** REC / PLAY ***************************

        /// <summary>
        /// Recording starts only from real time; file mode shows a warning.
        /// </summary>
        private void buttonStartRec_Click(object sender, EventArgs e)
        {
            if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.PLAY_FILE)
            {
                MessageBox.Show(reffMain.Traduci("Please Stop Play File", "msg_0057") + "!", reffMain.Traduci("Warning", "msg_0111"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (GlobalVar.dllAcquisitionMode.UiVal != (int)_OCTA_DATAXFER_MODE.STD_XFER) return;

            int idx = comboRecTime.SelectedIndex;
            if (idx < 0) idx = 0;
            GlobalVar.RecDurationTime_ms = GlobalVar.RecDurationTimes[idx] * 1000;
            // Recordings longer than 30 s are refused above a 1 MHz span.
            if ((GlobalVar.RecDurationTime_ms > 30000) && (GlobalVar.GloabalSpan.UiVal > 1025000))
            {
                MessageBox.Show("60sec REC not enabled!", reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int res = reffMain.CmdSetHwParamsToHwsFile((int)_OCTA_FW_PARAMS_HWS.FWCMD_HWS_SET_FW_REC_DURATION_MS, (double)GlobalVar.RecDurationTime_ms);
            GlobalVar.dllAcquisitionMode.UiVal = (int)_OCTA_DATAXFER_MODE.REC_DATA;
            res |= reffMain.CmdSetHwParamsToHwsFile((int)_OCTA_FW_PARAMS_HWS.FWCMD_HWS_SET_FW_DATAXFER_MODE, (double)GlobalVar.dllAcquisitionMode.UiVal);
            if (res == 0)
            {
                GlobalVar.ReloadDSPlib = true;
                GlobalVar.ForceSendSweepTable = true;
                SetButtonStartRecCb(_OCTA_DATAXFER_MODE.REC_DATA);
            }
        }

        /// <summary>
        /// Callable from any thread; the REC button shows the recording state.
        /// </summary>
        public void SetButtonStartRecCb(_OCTA_DATAXFER_MODE m)
        {
            UiCall(delegate
            {
                bool rec = m == _OCTA_DATAXFER_MODE.REC_DATA;
                buttonStartRec.BackColor = rec ? Color.Red : SystemColors.ControlLight;
                buttonStartRec.ForeColor = rec ? Color.White : Color.Black;
                buttonStartRec.Refresh();
                EnableDisableChangeFreq();
                reffMain.InitControls2();
            });
        }
    }
}

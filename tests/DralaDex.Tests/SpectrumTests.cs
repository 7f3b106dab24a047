using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Spectrum, Tetra and Analyze tabs of Spectrum View (jobs 21-29), through fMain behind the licence.</summary>
    public class SpectrumTests
    {
        // channel 3700 = 392.5125 MHz, 3730 = 393.2625, 3660 = 391.5125, 3760 = 394.0125
        const string Input =
            "DEVICE  OCTA RENSARA OC4T-000123 OCTA4TEK\n" +
            "GPS     45.4642 9.1900 122 9\n" +
            "CARRIER 392512500  -55  MCC=222 MNC=10 LA=1001 NB=3660,3760\n" +
            "CARRIER 393262500  -65  MCC=222 MNC=10 LA=1002 NB=3760\n" +
            "CARRIER 391512500  -70  MCC=222 MNC=10 LA=1003 NB=3700\n" +
            "CARRIER 394012500  -75  MCC=222 MNC=10 LA=1004 NB=3700,3730\n" +
            "CARRIER 391000000  -60\n" +
            "CARRIER 390012500  -66\n";

        // a new project in the application, on the band of the first commit's presets (390-395 MHz)
        private static fMain StartOnBand(string code, string app = "SV")
        {
            fMain main = Shell.Start(Input);
            Shell.Open(main, code, app);
            string cf = "392.5125";
            main.ChangeCenterFreqForm(ref cf);
            main.ChangeSpanForm("5000000");
            Shell.Pump();
            return main;
        }

        // raises a protected event method (OnMouseClick, OnKeyDown) as the user's click or key does
        private static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        private static void Enter(Control box, string text)
        {
            box.Text = text;
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Shell.Pump();
        }

        // frequency (MHz) of the highest point of a trace over the band shown
        private static double PeakMHz(double[] y)
        {
            return GlobalVar.StartFrequency.UiVal + Array.IndexOf(y, y.Max()) * (GlobalVar.StopFrequency.UiVal - GlobalVar.StartFrequency.UiVal) / y.Length;
        }

        // marker readout "Mk1  392.512500 (ch:3700)   -61.2dB *": frequency and level
        private static double MkFreq(int i) { return double.Parse(MkParts(i)[1], CultureInfo.InvariantCulture); }
        private static string[] MkParts(int i) { return GlobalVar.markers[i].DisplayString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); }
        private static double MkLevel() { return double.Parse(MkParts(0)[3].Replace("dB", ""), CultureInfo.InvariantCulture); }

        // answers a file dialog with the path, as a user types it and presses Open/Save
        private static Func<Form, bool> FileChoice(string path)
        {
            return f =>
            {
                ComboBox name = Shell.All<ComboBox>(f).FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null) return false;
                name.Text = path;
                Shell.All<Button>(f).First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
                return true;
            };
        }

        [Fact]
        public void MainTraceAndChannelPowerPeakAtTheCarriersAndTheWaterfallIsPainted()
        {
            fMain main = StartOnBand("S21");
            try
            {
                ctlMain m = Shell.All<ctlMain>(main).First();
                Assert.True(Shell.WaitFor(() => m.plotter_scan.Ydata.Max() > -100 && m.plotter_scan.PowerValues.Max() > -100, 10000));
                Shell.WaitFor(() => false, 1500);
                Assert.InRange(PeakMHz(m.plotter_scan.Ydata), 390.995, 391.005);
                Assert.InRange(m.plotter_scan.Ydata.Max(), -61.5, -58.5);
                float[] cp = m.plotter_scan.PowerValues;
                // one bar a channel, the centre channel in the middle
                int ch0 = GlobalVar.CalculateChannel(GlobalVar.CenterFreqManual.UiVal) - cp.Length / 2;
                Assert.Equal(3700, ch0 + Array.IndexOf(cp, cp.Max()));
                Assert.InRange(cp[3700 - ch0], -56.5, -53.5);
                Assert.InRange(cp[3730 - ch0], -66.5, -63.5);
                Assert.InRange(cp[3660 - ch0], -71.5, -68.5);

                WaterfallPlotter w = m.evrivexWaterfall1;
                using (Bitmap b = new Bitmap(w.Width, w.Height))
                {
                    w.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    int painted = 0;
                    for (int x = 0; x < b.Width; x += 4)
                        for (int r = 0; r < b.Height; r += 4)
                            if (b.GetPixel(x, r).ToArgb() != w.BackColor.ToArgb()) painted++;
                    Assert.True(painted > (b.Width / 4) * (b.Height / 4) / 2, "waterfall pixels painted: " + painted);
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void MarkerReadsTheCarrierAndUpDownMoveItsFrequency()
        {
            fMain main = StartOnBand("S22");
            try
            {
                // the sixth preset, never saved: its markers come from the first commit's default string
                Raise(Shell.Find<Button>(Shell.Tab<ctlSetup>(main, "Setup"), "btnPreset6"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                ctlMain m = Shell.Tab<ctlMain>(main, "Main");
                CheckBox mk1 = Shell.Find<CheckBox>(m, "chkMK1");
                mk1.CheckState = CheckState.Unchecked;
                mk1.CheckState = CheckState.Indeterminate;
                Shell.WaitFor(() => false, 1000);
                Assert.InRange(MkFreq(0), GlobalVar.StartFrequency.UiVal, GlobalVar.StopFrequency.UiVal);
                // its level is read at 392.50 MHz, not at the preset band's start (390.0125 MHz carrier)
                Assert.InRange(MkLevel(), -200, -90);

                FastPlotter p = m.plotter_scan;
                Func<double, MouseEventArgs> at = mhz => new MouseEventArgs(MouseButtons.Left, 1, p.BorderLeft + (int)Math.Round((mhz - GlobalVar.StartFrequency.UiVal) / (GlobalVar.StopFrequency.UiVal - GlobalVar.StartFrequency.UiVal) * (p.Width - p.BorderRight - p.BorderLeft)), p.Height / 2, 0);
                Raise(p, "OnMouseClick", at(392.5125));
                Assert.True(Shell.WaitFor(() => Math.Abs(MkFreq(0) - 392.5125) < 0.003), GlobalVar.markers[0].DisplayString);
                Assert.Equal("(ch:3700)", MkParts(0)[2]);
                double level = MkLevel();
                Assert.InRange(level, -75, -50);
                Assert.Equal(p.Ydata[GlobalVar.markers[0].FreqOCTAIdx.UiVal], level, 0);

                double f = MkFreq(0);
                MethodInfo key = typeof(fMain).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                key.Invoke(main, new object[] { new Message(), Keys.Up });
                Assert.True(Shell.WaitFor(() => MkFreq(0) > f), GlobalVar.markers[0].DisplayString);
                f = MkFreq(0);
                key.Invoke(main, new object[] { new Message(), Keys.Down });
                Assert.True(Shell.WaitFor(() => MkFreq(0) < f), GlobalVar.markers[0].DisplayString);

                // the plotter draws the selected marker's readout at the plot's top left
                using (Bitmap b = new Bitmap(p.Width, p.Height))
                {
                    p.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    int n = 0;
                    for (int px = p.BorderLeft; px < p.BorderLeft + 150; px++)
                        for (int py = p.BorderTop; py < p.BorderTop + 20; py++)
                            if (b.GetPixel(px, py).ToArgb() == Color.OrangeRed.ToArgb()) n++;
                    Assert.True(n > 20, "readout pixels: " + n);
                }

                // MK->CF on the 393.2625 MHz carrier (10 dB below 392.5125): the marker stays on it
                Raise(p, "OnMouseClick", at(393.2625));
                Shell.Click(m, "btnMKtoCF");
                Assert.True(Shell.WaitFor(() => Math.Abs(MkLevel() - level + 10) < 3, 5000), GlobalVar.markers[0].DisplayString);

                // MK2 on 392.50 MHz, then a 1 MHz span (392.75-393.78 MHz): the label follows, MK2 is not drawn at the left edge
                Shell.Find<CheckBox>(m, "chkMK2").CheckState = CheckState.Checked;
                Enter(Shell.Find<ComboBox>(m, "comboSpan"), "1000000");
                Assert.Equal("102.5 kHz/div", Shell.Find<Label>(m, "lblKHzDiv").Text);
                Shell.WaitFor(() => false, 1000);
                using (Bitmap b = new Bitmap(p.Width, p.Height))
                {
                    p.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    int n = 0;
                    for (int px = p.BorderLeft - 5; px <= p.BorderLeft; px++)
                        for (int py = p.BorderTop; py < p.Height - p.BorderBottom; py++)
                            if (b.GetPixel(px, py).ToArgb() == Color.Cyan.ToArgb()) n++;
                    Assert.Equal(0, n);
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void GpsSwitchedOnFromSetupShowsTheInputPosition()
        {
            fMain main = StartOnBand("S23");
            try
            {
                CheckBox gps = Shell.Find<CheckBox>(Shell.Tab<ctlSetup>(main, "Setup"), "chkEnableGPS");
                gps.Checked = false;
                gps.Checked = true;
                Label lbl = Shell.Find<Label>(Shell.Tab<ctlMain>(main, "Main"), "lblGPS");
                Assert.True(Shell.WaitFor(() => lbl.Visible && lbl.Text.Contains("Latitude"), 10000), lbl.Text);
                Assert.Contains("Longitude: 9°11'24.00''E", lbl.Text);
                Assert.Contains("Latitude: 45°27'51.12''N", lbl.Text);
                gps.Checked = false;
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void TetraScanOnASessionStoresTheDecodedCells()
        {
            fMain main = StartOnBand("S24");
            try
            {
                Assert.Contains("Warning|Please Select a session!", Shell.Dialogs(() => Shell.Click(Shell.All<ctlMain>(main).First(), "btnStartCP")));
                // START SCAN without a session sweeps once and ends
                Button scan = Shell.Find<Button>(Shell.All<ctlMain>(main).First(), "btnStartScan");
                scan.PerformClick();
                Assert.Equal("STOP SCAN", scan.Text);
                Assert.True(Shell.WaitFor(() => scan.Text == "START SCAN", 60000));

                // the panorama's START PAN runs the same scan event on the session made in its grid
                Shell.AppButton(main, "PM").PerformClick();
                ctlGrid g = Shell.Tab<ctlGrid>(main, "Grid");
                Assert.Contains("Warning|Please Select a session!", Shell.Dialogs(() => Shell.Click(g, "btnStartPan")));
                Shell.Dialogs(() => Shell.Click(g, "buttonNew"), f =>
                {
                    Shell.Find<TextBox>(f, "textBoxName").Text = "Hall";
                    Shell.Click(f, "buttonApply");
                    return true;
                });
                Button pan = Shell.Find<Button>(g, "btnStartPan");
                Assert.Empty(Shell.Dialogs(() => pan.PerformClick()));
                Assert.Equal("STOP PAN", pan.Text);
                Assert.True(Shell.WaitFor(() => pan.Text == "START PAN", 60000));

                DataTable t = Shell.Query(Shell.PrjDb("S24"), "SELECT e.idTipoEvento, m.frequency, m.mcc, m.mnc, m.lac, m.N1 FROM tblEventi e JOIN tblMisurazioni m ON m.idEvento = e.idEvento WHERE m.lac > 0");
                var rows = t.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToList();
                Assert.Contains("3 392512500 222 10 1001 3660", rows);
                Assert.Contains("3 393262500 222 10 1002 3760", rows);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void TetraTabShowsAReceiverDecodingACarrier()
        {
            fMain main = StartOnBand("S25");
            try
            {
                ctlTetra t = Shell.Tab<ctlTetra>(main, "Tetra");
                CheckBox scan = Shell.Find<CheckBox>(t, "enTetraScan");
                scan.Checked = true;
                Assert.True(Shell.WaitFor(() => Shell.All<Label>(t).Any(l => l.Text.Contains("392512500") && l.Text.Contains("222(it)")), 20000));
                Assert.Contains(Shell.All<Label>(t), l => l.Text.StartsWith("-55.") && l.Text.EndsWith("1001"));
                // each caption beside its value
                string[] caps = Shell.All<Label>(t).First(l => l.Text.StartsWith("Main DL")).Text.Split('\n');
                string[] vals = Shell.All<Label>(t).First(l => l.Text.StartsWith("392512500")).Text.Split('\n');
                Assert.EndsWith("%", vals[Array.IndexOf(caps, "EVM")]);
                Assert.EndsWith("Hz", vals[Array.IndexOf(caps, "FER")]);
                Assert.Equal("3660 3760", vals[Array.IndexOf(caps, "NeighBours")].Trim());
                scan.Checked = false;
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void AnalyzeShowsTheCellOfAChannelWithItsNeighbours()
        {
            fMain main = StartOnBand("S26");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                Shell.Find<CheckBox>(a, "chkCHFreq").Checked = true;
                Label info = Shell.Find<Label>(a, "labelinfo1"), lev = Shell.Find<Label>(a, "labelinfoz1");
                // channel, level, LA, neighbours
                foreach (string[] c in new[] { new[] { "3700", "-55.", "1001", "3660 3760" }, new[] { "3730", "-65.", "1002", "3760" } })
                {
                    Shell.Find<TextBox>(a, "txtFreqAnalyze").Text = c[0];
                    Shell.Click(a, "btnWrite");
                    Assert.True(Shell.WaitFor(() => info.Text.Contains(c[0] + "\n"), 10000), info.Text);
                    Shell.WaitFor(() => false, 1500);
                    string[] lines = info.Text.Split('\n').Select(l => l.Trim()).ToArray();
                    Assert.Equal(new[] { c[0], "222(it)", "10" }, lines.Skip(2).Take(3));
                    Assert.Equal(c[3], lines[8]);
                    Assert.StartsWith(c[1], lev.Text);
                    Assert.EndsWith("dBm\n" + c[2], lev.Text);
                }
                // the EVM history (about 1.5 %) is plotted above the axis
                FastPlotter h = a.plotterHistory;
                using (Bitmap b = new Bitmap(h.Width, h.Height))
                {
                    h.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                    int n = 0;
                    for (int px = h.BorderLeft; px < h.Width - h.BorderRight; px++)
                        for (int py = h.BorderTop; py < h.Height - h.BorderBottom - 3; py++)
                            if (b.GetPixel(px, py).ToArgb() == Color.Yellow.ToArgb()) n++;
                    Assert.True(n > 5, "history pixels: " + n);
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void GoToAndSpanChangeTheAnalyzerView()
        {
            fMain main = StartOnBand("S27");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                Enter(Shell.Find<TextBox>(a, "textGoTo"), "3740");
                ComboBox span = Shell.Find<ComboBox>(a, "comboSpan");
                span.Text = "1000000";
                Raise(span, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Shell.Pump();
                Assert.Equal(393.5125, GlobalVar.CenterFreqManual.UiVal, 6);
                Assert.InRange(GlobalVar.StopFrequency.UiVal - GlobalVar.StartFrequency.UiVal, 1.0, 1.03);
                Assert.True(Shell.WaitFor(() => a.plotterSpectrum.PointDivString.StartsWith("CF 393.51250MHz (3740)")), a.plotterSpectrum.PointDivString);
                // the strongest carrier in the new view, 393.2625 MHz (18 kHz wide), peaks in the trace
                Assert.True(Shell.WaitFor(() => Math.Abs(PeakMHz(a.plotterSpectrum.Ydata) - 393.2625) < 0.009, 10000));
                Shell.Click(a, "btnBack");
                Assert.Equal(392.5125, GlobalVar.CenterFreqManual.UiVal, 6);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void TenSecondRecordingIsWrittenAndPlaysBack()
        {
            fMain main = StartOnBand("S28");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                string dir = Path.Combine(Shell.Home, "RENSARA", "OCTA4TEK", "Recordings");
                string[] before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.wav") : new string[0];
                Shell.Find<ComboBox>(a, "comboRecTime").SelectedIndex = 0;
                Assert.Empty(Shell.Dialogs(() => Shell.Click(a, "buttonStartRec")));
                Assert.Equal((int)_OCTA_DATAXFER_MODE.REC_DATA, GlobalVar.dllAcquisitionMode.UiVal);
                Assert.True(Shell.WaitFor(() => GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.STD_XFER, 30000));
                string wav = Directory.GetFiles(dir, "*.wav").Except(before).Single();
                Assert.True(new FileInfo(wav).Length > 10000);

                Shell.Dialogs(() => Shell.Click(a, "buttonPlayFile"), FileChoice(wav));
                Assert.Equal((int)_OCTA_DATAXFER_MODE.PLAY_FILE, GlobalVar.dllAcquisitionMode.UiVal);
                Assert.True(Shell.WaitFor(() => GlobalVar.dllAcquisitionMode.HwVal == (int)_OCTA_DATAXFER_MODE.PLAY_FILE));
                Assert.Equal(392.5125, GlobalVar.CenterFreqManual.UiVal, 6);   // the centre it was recorded at
                Assert.False(Shell.Find<ComboBox>(a, "comboSpan").Enabled);
                // the recorded band plays: its strongest line, the 391 MHz carrier, peaks in the trace
                Assert.True(Shell.WaitFor(() => Math.Abs(PeakMHz(a.plotterSpectrum.Ydata) - 391.0) < 0.005, 10000));
                Shell.Click(a, "buttonStopFile");
                Assert.Equal((int)_OCTA_DATAXFER_MODE.STD_XFER, GlobalVar.dllAcquisitionMode.UiVal);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void PrintScreenWritesTheAnalyzerImage()
        {
            fMain main = StartOnBand("S29");
            try
            {
                // each tab's image shows its plots and labels, not one flat colour
                foreach (string tab in new[] { "Analyze", "Tetra" })
                {
                    Shell.Tab(main, tab);
                    SplitContainer a = Shell.Find<SplitContainer>(main, "splitContainer" + tab);
                    string jpg = Path.Combine(Shell.Home, tab + "-S29.jpg");
                    Shell.Dialogs(() => Shell.Click(a, "btnPrintScreen"), FileChoice(jpg));
                    using (Bitmap img = new Bitmap(jpg))
                    {
                        Assert.Equal(a.Panel1.Width, img.Width);
                        Assert.True(Enumerable.Range(0, 400).Select(i => img.GetPixel(i * 37 % img.Width, i * 53 % img.Height).ToArgb()).Distinct().Count() > 1);
                    }
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void EmptyErrorBoxOrSpanIsIgnoredOnEnter()
        {
            fMain main = StartOnBand("S30");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                double span = GlobalVar.GloabalSpan.UiVal, error = GlobalVar.PercentConstellationError.UiVal;
                Enter(Shell.Find<TextBox>(a, "txtErrorConst"), "");
                Enter(Shell.Find<TextBox>(a, "txtErrorConst"), ".");
                Enter(Shell.Find<ComboBox>(a, "comboSpan"), "");
                Enter(Shell.Find<TextBox>(Shell.Tab<ctlTetra>(main, "Tetra"), "txtErrorConst"), "");
                Assert.Equal(span, GlobalVar.GloabalSpan.UiVal);
                Assert.Equal(error, GlobalVar.PercentConstellationError.UiVal);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void AnalyzeConstellationKeepsTheLastPointOfTheReply()
        {
            fMain main = StartOnBand("S31");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                Shell.Find<CheckBox>(a, "chkCHFreq").Checked = true;
                Shell.Find<TextBox>(a, "txtFreqAnalyze").Text = "3700";
                Shell.Click(a, "btnWrite");
                EvrivexPlotter c = Shell.Find<EvrivexPlotter>(a, "constellationAnalyzer");
                // the carrier's points lie about the unit circle, none at the origin
                Assert.True(Shell.WaitFor(() => c.ConstellationXdata[0] != 0, 10000));
                Shell.WaitFor(() => false, 1500);
                Assert.NotEqual(0f, c.ConstellationYdata[400]);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void LeftLeftRightStepTheAnalyzedChannelInSweepTowardMode()
        {
            fMain main = StartOnBand("S32");
            try
            {
                GlobalVar.ModeSweepSearch = Sweep_Mode.Sweep_TowardInfo;
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                Shell.Find<CheckBox>(a, "chkCHFreq").Checked = true;
                Shell.Find<TextBox>(a, "txtFreqAnalyze").Text = "3700";
                Shell.Click(a, "btnWrite");
                MethodInfo key = typeof(fMain).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (Keys k in new[] { Keys.Left, Keys.Left, Keys.Right })
                    key.Invoke(main, new object[] { new Message(), k });
                Assert.Equal(3699, GlobalVar.CalculateChannel(GlobalVar.tetraFormInfoUi.tuningFreq[0] * 1e-6));
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void SetupMainGroupIsUsableAgainWhenAPlaybackFollowsARecording()
        {
            fMain main = StartOnBand("S33");
            try
            {
                ctlAnalyze a = Shell.Tab<ctlAnalyze>(main, "Analyze");
                string dir = Path.Combine(Shell.Home, "RENSARA", "OCTA4TEK", "Recordings");
                string[] before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.wav") : new string[0];
                Shell.Find<ComboBox>(a, "comboRecTime").SelectedIndex = 0;
                Assert.Empty(Shell.Dialogs(() => Shell.Click(a, "buttonStartRec")));
                ctlSetup s = Shell.Tab<ctlSetup>(main, "Setup");
                GroupBox group = Shell.Find<GroupBox>(s, "groupMain");
                Assert.False(group.Enabled);
                Assert.True(Shell.WaitFor(() => GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.STD_XFER, 30000));
                string wav = Directory.GetFiles(dir, "*.wav").Except(before).Single();
                Shell.Tab(main, "Analyze");
                Shell.Dialogs(() => Shell.Click(a, "buttonPlayFile"), FileChoice(wav));
                Shell.Tab(main, "Setup");
                // playback disables only the tuning controls
                Assert.True(group.Enabled);
                Assert.False(Shell.Find<ComboBox>(s, "comboSpan").Enabled);
                Shell.Tab(main, "Analyze");
                Shell.Click(a, "buttonStopFile");
            }
            finally { Shell.Stop(main); }
        }
    }
}

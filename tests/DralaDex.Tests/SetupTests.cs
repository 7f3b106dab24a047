using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Setup tab (jobs 9-20), driven through fMain behind the licence.</summary>
    public class SetupTests
    {
        // the project's Setup tab, after New Project and the IHC button
        private static ctlSetup OpenSetup(fMain main, string code)
        {
            Assert.Empty(Shell.NewProject(main, code));
            Shell.AppButton(main, "IHC").PerformClick();
            Shell.Pump();
            TabControl tabs = Shell.All<TabControl>(main).First(t => t.TabPages.Cast<TabPage>().Any(p => (p.Tag ?? "").ToString() == "Setup"));
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Tag.ToString() == "Setup");
            Shell.Pump();
            return Shell.All<ctlSetup>(main).First();
        }

        // starts the program with the database index and application a new process starts with
        // (an earlier test may leave another project's index or IHC)
        private static fMain Start(string carriers = Shell.Carriers)
        {
            GlobalVar._idxDBlist = 0;
            GlobalVar.refApp = "PRJ";
            return Shell.Start(carriers);
        }

        // closes the program and leaves what a new process starts with to the next test
        private static void Stop(fMain main)
        {
            Shell.Stop(main);
            GlobalVar._idxDBlist = 0;
            GlobalVar.refApp = "PRJ";
        }

        // a field of the simulated receiver (what the program last sent it)
        private static object Rx(string field)
        {
            return Type.GetType("Octa4TekDllInterface.SimReceiver, Octa4TekDllInterface")
                .GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        // a key or mouse event on the control, as the user's keyboard or mouse raises it
        private static void Raise(Control c, string on, EventArgs e)
        {
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
            Shell.Pump();
        }

        private static void Enter(Control c, string text)
        {
            c.Text = text;
            Raise(c, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        private static string Setting(string type, string key)
        {
            DataTable t = Shell.Query("dbSettings.db", "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + type + "' AND Proprieta = '" + key + "'");
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
        }

        // the peak of the next spectrum pass the receiver thread shows
        private static double Peak()
        {
            GlobalVar.PointLevelSpectrum = "";
            Assert.True(Shell.WaitFor(() => GlobalVar.PointLevelSpectrum.Split(';').Length > 2), "no spectrum pass");
            return GlobalVar.PointLevelSpectrum.Split(';').Skip(1).Where(v => v != "").Max(v => double.Parse(v));
        }

        // the front-end registers the receiver holds, as written over I2C
        private static string I2c()
        {
            var regs = (System.Collections.Generic.Dictionary<byte, byte[]>)Rx("I2c");
            lock (Rx("Sync"))
                return string.Join(" ", regs.OrderBy(r => r.Key).Select(r => r.Key + ":" + BitConverter.ToString(r.Value)));
        }

        [Fact]
        public void CentreFrequencyTunesTheReceiverAndTheChannelFollows()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S09");
                TextBox freq = Shell.Find<TextBox>(s, "txtFreq");
                Enter(freq, "393.0125");
                Assert.Equal(3720m, Shell.Find<NumericUpDown>(s, "numCH").Value);
                Assert.True(Shell.WaitFor(() => (double)Rx("CentreHz") == 393012500), "receiver centre " + Rx("CentreHz"));
                // a centre typed at 12.5 kHz gives its channel when TETRA 25 kHz is chosen again
                ComboBox bw = Shell.Find<ComboBox>(s, "comboCPbw");
                bw.SelectedIndex = 4;
                Enter(freq, "393.5125");
                bw.SelectedIndex = 6;
                Assert.Equal(3740m, Shell.Find<NumericUpDown>(s, "numCH").Value);
                // the span combo: a typed text is refused, a listed span reaches the receiver
                ComboBox span = Shell.Find<ComboBox>(s, "comboSpan");
                int before = GlobalVar.GloabalSpan.UiVal;
                Enter(span, "wide");
                Assert.Equal(before, GlobalVar.GloabalSpan.UiVal);
                span.SelectedItem = "1000000";
                Assert.True(Shell.WaitFor(() => (int)Rx("SpanStop") - (int)Rx("SpanStart") == 1025000), "receiver span " + Rx("SpanStart") + ".." + Rx("SpanStop"));
                // below the receiver's 25 MHz the centre is clamped to keep the span inside
                Enter(freq, "10");
                Assert.Equal("25.512500", freq.Text);
                // Freq Correction off keeps a centre off the TETRA raster
                Shell.Find<CheckBox>(s, "checFreqCorr").Checked = false;
                Enter(freq, "392.52");
                Assert.Equal("392.52", freq.Text);
                // shown again with a 600 MHz centre, the page keeps it and fills every box
                Enter(freq, "600");
                GlobalVar.SogliaSweepMode.UiVal = -77;
                Shell.Tab(main, "Mappa");
                Shell.Tab(main, "Setup");
                Assert.Equal("600.000000", freq.Text);
                Assert.Equal("-77.00", Shell.Find<TextBox>(s, "txtSogliaSweepMode").Text);
                Assert.False(main.IsDisposed);
            }
            finally { Stop(main); }
        }

        [Fact]
        public void ChannelListAndSlowScanTimeSetTheSweep()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S10");
                Shell.Find<RadioButton>(s, "radioScanList").Checked = true;
                Enter(Shell.Find<TextBox>(s, "txtListCh"), "3700, 3712;3740");
                Assert.Equal(Sweep_Mode.LISTsearch, GlobalVar.ModeSweepSearch);
                Assert.Equal(new uint[] { 392512500, 392812500, 393512500 }, GlobalVar.FreqList);
                Shell.Find<RadioButton>(s, "radioSlowScan").Checked = true;
                NumericUpDown time = Shell.Find<NumericUpDown>(s, "numericAnalyzeTimeScan");
                time.Value = 400;
                Assert.Equal(1000m, time.Value);
                Assert.Equal(1000, GlobalVar.SlowScanTime);
                Assert.Equal(1000, GlobalVar.TimeoutSweepMode.UiVal);
            }
            finally { Stop(main); }
        }

        [Fact]
        public void BearingStepRestartsTheBearing()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S11");
                GlobalVar.CP_Deg.UiVal = 45;
                Shell.Find<ComboBox>(s, "comboStepDeg").SelectedItem = "30";
                Assert.Equal(30, GlobalVar.CP_StepDeg.UiVal);
                Assert.Equal(0, GlobalVar.CP_Deg.UiVal);
                Assert.True(GlobalVar.ReloadSession);
            }
            finally { Stop(main); }
        }

        [Fact]
        public void SubReceiverSettingsAreApplied()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S12");
                Shell.Find<CheckBox>(s, "chkSubEnable2").Checked = true;
                Shell.Find<TextBox>(s, "txtFreqSub2").Text = "393.5125";
                Shell.Find<ComboBox>(s, "comboCPbwSub2").SelectedIndex = 5;
                Shell.Find<ComboBox>(s, "comboCPTimeSub2").SelectedIndex = 2;
                Shell.Find<CheckBox>(s, "ChkEnTrig2").Checked = true;
                Assert.True(Shell.Find<NumericUpDown>(s, "numTrig2").Visible);
                Shell.Find<NumericUpDown>(s, "numTrig2").Value = -70;
                Shell.Click(s, "btnApply");
                var sub = GlobalVar.SubReciverUi;
                Assert.True(sub.isActive[1] && sub.TrigEnable[1]);
                Assert.Equal(393.5125, sub.tuningFreq[1], 6);
                Assert.Equal(new double[] { 5, 2, -70 }, new double[] { sub.BwIdx[1], sub.CP_TimeSub[1], sub.TrigValue[1] });
                Assert.Equal("393512500", Setting("Setup_Sub", "CenterFreq1_" + GlobalVar.__indexPreset));
                Assert.Equal("True", Setting("Setup_Sub", "Enable1_" + GlobalVar.__indexPreset));
                Shell.Find<CheckBox>(s, "chkSubEnable2").Checked = Shell.Find<CheckBox>(s, "ChkEnTrig2").Checked = false;
                Shell.Click(s, "btnApply");
            }
            finally { Stop(main); }
        }

        [Fact]
        public void AntennaWithPointsCorrectsTheSpectrum()
        {
            // one CW carrier at the centre: the spectrum's peak is its level
            fMain main = Start(string.Join("\n", Shell.Carriers.Split('\n').Take(2)) + "\nCARRIER 392512500 -60\n");
            try
            {
                ctlSetup s = OpenSetup(main, "S13");
                Enter(Shell.Find<TextBox>(s, "txtFreq"), "392.5125");
                double plain = Peak();
                Assert.InRange(Peak(), plain - 0.5, plain + 0.5);
                var seen = Shell.Dialogs(() => Shell.Click(s, "buttonAddAnt"), f =>
                {
                    if (!(f is EditAntenna)) return false;
                    f.BeginInvoke((Action)(() =>
                    {
                        Shell.Click(f, "buttonApply"); // no name yet
                        Shell.Find<TextBox>(f, "textBoxName").Text = "Yagi S13";
                        foreach (var p in new[] { new[] { 390000000m, 0m }, new[] { 395000000m, 20m } })
                        {
                            Shell.Find<NumericUpDown>(f, "numPointF").Value = p[0];
                            Shell.Find<NumericUpDown>(f, "numPointL").Value = p[1];
                            Shell.Click(f, "btnAddPoint");
                        }
                        Shell.Click(f, "buttonApply");
                    }));
                    return true;
                });
                Assert.Contains(seen, d => d.Contains("Antenna parameter non correct!"));
                foreach (string db in new[] { Shell.PrjDb("S13"), "dbSettings.db" })
                {
                    DataTable t = Shell.Query(db, "SELECT p.Frequency, p.Offset FROM tblAntenne a JOIN tblPuntiAntenne p ON p.idAntenna = a.idAntenna WHERE a.codAntenna = 'Yagi S13' ORDER BY p.Frequency");
                    Assert.Equal(new[] { "390000000|0", "395000000|20" }, t.Rows.Cast<DataRow>().Select(r => r[0] + "|" + Convert.ToDouble(r[1])));
                }
                Assert.Equal("Yagi S13", Shell.Find<ComboBox>(s, "comboAnt").Text);
                Shell.Find<CheckBox>(s, "chkAntennaOffset").Checked = true;
                // 392.5125 MHz lies a half of the way from 0 dB to 20 dB: about 10 dB more
                Assert.True(Shell.WaitFor(() => Math.Abs(Peak() - plain - 10.05) < 0.5), "corrected peak " + Peak() + " plain " + plain);
                // Insert, then Cancel: the selected antenna keeps correcting every pass
                Shell.Dialogs(() => Shell.Click(s, "buttonAddAnt"));
                Assert.InRange(Peak() - plain, 9.55, 10.55);
                Assert.False(main.IsDisposed);
            }
            finally
            {
                GlobalVar.EnableAntennaFact = false;
                Stop(main);
            }
        }

        [Fact]
        public void InputAttenuatorReachesTheFrontEnd()
        {
            fMain main = Start();
            try
            {
                GlobalVar.ServiceMode = true; // the service technician's mode, which shows the oscillator
                ctlSetup s = OpenSetup(main, "S14");
                ComboBox input = Shell.Find<ComboBox>(s, "combopreanp");
                Label header = Shell.Find<Label>(main, "lblInput");
                input.SelectedIndex = 1;
                Assert.True(Shell.WaitFor(() => header.Text == "Input 0dB"), header.Text);
                string zero = I2c();
                input.SelectedIndex = 2;
                Assert.True(Shell.WaitFor(() => header.Text == "Input Att"), header.Text);
                Assert.True(Shell.WaitFor(() => I2c() != zero), "front-end registers unchanged: " + zero);
                input.SelectedIndex = 0;
                Assert.True(Shell.WaitFor(() => header.Text == "Input Pre"), header.Text);
                // service mode: XOSC2 sets its bit 0x20 beside the preamplifier's 0x08, XOSC1 its 0x10
                ComboBox osc = Shell.Find<ComboBox>(s, "comboXosc");
                osc.SelectedIndex = 1;
                Assert.True(Shell.WaitFor(() => I2c().Contains("38:28-04")), I2c());
                osc.SelectedIndex = 0;
                Assert.True(Shell.WaitFor(() => I2c().Contains("38:18-04")), I2c());
            }
            finally
            {
                GlobalVar.ServiceMode = false;
                Stop(main);
            }
        }

        [Fact]
        public void ThresholdsAndColoursColourTheMap()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S15");
                Shell.Find<NumericUpDown>(s, "sogliaMap0").Value = -47;
                Shell.Find<NumericUpDown>(s, "sogliaMap3").Value = -97;
                Assert.Equal("Th 5 ≤-97", Shell.Find<Label>(s, "lblTh5").Text);
                var seen = Shell.Dialogs(() => Shell.Click(s, "btnChangeColor1"), f =>
                {
                    // red 200, green 30, blue 90 typed in, then OK
                    TextBox[] rgb = Shell.All<TextBox>(f).Skip(3).ToArray();
                    string[] v = { "200", "30", "90" };
                    for (int k = 0; k < 3; k++)
                    {
                        Raise(rgb[k], "OnKeyPress", new KeyPressEventArgs('0'));
                        rgb[k].Text = v[k];
                    }
                    Shell.All<Button>(f).First(c => c.Text == "OK").PerformClick();
                    return true;
                });
                Assert.Single(seen);
                Assert.Equal(System.Drawing.Color.FromArgb(200, 30, 90), GlobalVar.IHC_ColorMap[0]);
                Assert.Equal(-47, GlobalVar.IHC_sogliaMap[0].UiVal);
                // Apply stores them in the preset in use
                Shell.Click(s, "btnApply");
                Assert.Equal("-47|200,30,90", Setting("IHC_sogliaMap", "Lev1_" + GlobalVar.__indexPreset));
                Assert.StartsWith("-97|", Setting("IHC_sogliaMap", "Lev4_" + GlobalVar.__indexPreset));
            }
            finally { Stop(main); }
        }

        [Fact]
        public void UserPresetSavesAndLoadsItsThresholds()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S16");
                NumericUpDown th = Shell.Find<NumericUpDown>(s, "sogliaMap1");
                th.Value = -66;
                Enter(Shell.Find<TextBox>(s, "txtFreq"), "2500");
                Shell.Find<TextBox>(s, "txtLabelPreset").Text = "Night";
                Raise(Shell.Find<Button>(s, "btnPreset5"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)); // saved to preset 5, then loaded
                Assert.Equal("Night", Shell.Find<Button>(s, "btnPreset5").Text);
                Assert.StartsWith("-66|", Setting("IHC_sogliaMap", "Lev2_4"));
                th.Value = -80;
                Raise(Shell.Find<Button>(s, "btnPreset1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Raise(Shell.Find<Button>(s, "btnPreset5"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(-66m, th.Value);
                Assert.Equal(-66, GlobalVar.IHC_sogliaMap[1].UiVal);
                Assert.Equal(2500, GlobalVar.CenterFreqManual.UiVal);
                // a preset keeps its centre to the Hz, and the channel box follows a loaded centre
                Enter(Shell.Find<TextBox>(s, "txtFreq"), "512.05");
                Raise(Shell.Find<Button>(s, "btnPreset4"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Enter(Shell.Find<TextBox>(s, "txtFreq"), "393.0125");
                Raise(Shell.Find<Button>(s, "btnPreset3"), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Enter(Shell.Find<TextBox>(s, "txtFreq"), "392.5125");
                Raise(Shell.Find<Button>(s, "btnPreset4"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(512.05, GlobalVar.CenterFreqManual.UiVal);
                Raise(Shell.Find<Button>(s, "btnPreset3"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(3720m, Shell.Find<NumericUpDown>(s, "numCH").Value);
            }
            finally { Stop(main); }
        }

        [Fact]
        public void RotorWithNoPortReportsItsError()
        {
            fMain main = Start();
            GlobalVar.ServiceMode = true; // the service technician's mode, which shows the rotor
            try
            {
                ctlSetup s = OpenSetup(main, "S17");
                Shell.Find<ComboBox>(s, "comboRotor").SelectedIndex = 1;
                ComboBox port = Shell.Find<ComboBox>(s, "comboCOMRot");
                Assert.True(port.Visible);
                port.Text = "COM97";
                Shell.Find<CheckBox>(s, "chkRotor").Checked = true;
                Assert.Equal("Error Open Rotor", Shell.Find<Label>(s, "lblRot").Text);
                Assert.False(GlobalVar.rotor._rotOpened);
            }
            finally
            {
                GlobalVar.ServiceMode = false;
                GlobalVar.rotor._rotEnabled = false;
                GlobalVar.rotor._rotIndex = 0;
                Stop(main);
            }
        }

        [Fact]
        public void OptionAndLanguageSwitch()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S18");
                CheckBox ask = Shell.Find<CheckBox>(s, "checkBoxNewMeasConfirm");
                ask.Checked = !ask.Checked;
                Assert.Equal(ask.Checked, GlobalVar.cfgNewMeasConfirm);
                // one Italian string in the dictionary the program loaded
                DataTable dict = GlobalVar.DSocta.Tables["dtTrad_Dizionario"], text = GlobalVar.DSocta.Tables["dtTrad_StringheTradotte"];
                DataRow d = dict.NewRow();
                d["idTrad_Dizionario"] = 9026; d["ctlRef"] = "lbl_0026"; d["dsc"] = "Setup";
                dict.Rows.Add(d);
                DataRow t = text.NewRow();
                t["idTrad_Dizionario"] = 9026; t["idTrad_Lingue"] = 1; t["dsc"] = "Impostazioni";
                text.Rows.Add(t);
                ComboBox lang = Shell.Find<ComboBox>(s, "comboLingua");
                lang.SelectedIndex = lang.FindStringExact("Italiano");
                Assert.Equal("Setup", Shell.Find<Label>(s, "lblSetup").Text);
                Shell.Click(s, "btnApply");
                Assert.Equal("Impostazioni", Shell.Find<Label>(s, "lblSetup").Text);
                Assert.Equal(ask.Checked.ToString(), Setting("MAP", "AskMeas_" + GlobalVar.__indexPreset));
                ask.Checked = !ask.Checked;
                lang.SelectedIndex = lang.FindStringExact("English");
                Shell.Click(s, "btnApply");
                Assert.Equal("Setup", Shell.Find<Label>(s, "lblSetup").Text);
            }
            finally
            {
                GlobalVar.idLanguage = 3;
                Stop(main);
            }
        }

        [Fact]
        public void BackupCopiesTheDatabases()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S19");
                Assert.Equal(new[] { "|Bakup OK" }, Shell.Dialogs(() => Shell.Click(s, "btnBackup")));
                string bk = Path.Combine(Shell.DbFolder, "Backup", "bk_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day);
                Assert.True(File.Exists(Path.Combine(bk, "dbSettings.db")));
                Assert.Equal(new FileInfo(Path.Combine(Shell.DbFolder, Shell.PrjDb("S19"))).Length, new FileInfo(Path.Combine(bk, Shell.PrjDb("S19"))).Length);
            }
            finally { Stop(main); }
        }

        [Fact]
        public void AdvancedValuesReachTheReceiver()
        {
            fMain main = Start();
            GlobalVar.ServiceMode = true; // the service technician's mode, which shows Advanced
            int navg = GlobalVar.tetraNavgSB.UiVal, ver = GlobalVar.tetraVERpoints.UiVal;
            try
            {
                ctlSetup s = OpenSetup(main, "S20");
                Shell.Dialogs(() => Shell.Click(s, "btnAdvanced"), f =>
                {
                    Shell.Find<NumericUpDown>(f, "numSyncBurst").Value = 3;
                    Shell.Find<NumericUpDown>(f, "numBufferTime").Value = 2400;
                    Shell.Click(f, "btnApply");
                    return true;
                });
                Assert.True(Shell.WaitFor(() => (int)Rx("NavgSB") == 3 && (int)Rx("VerPoints") == 2400), "receiver " + Rx("NavgSB") + " " + Rx("VerPoints"));
            }
            finally
            {
                GlobalVar.ServiceMode = false;
                GlobalVar.tetraNavgSB.UiVal = navg;
                GlobalVar.tetraVERpoints.UiVal = ver;
                Stop(main);
            }
        }

        [Fact]
        public void AntennaPointsAbove2GHzAreAllLoaded()
        {
            fMain main = Start();
            try
            {
                ctlSetup s = OpenSetup(main, "ANT37");
                Shell.Dialogs(() => Shell.Click(s, "buttonAddAnt"), f =>
                {
                    if (!(f is EditAntenna)) return false;
                    f.BeginInvoke((Action)(() =>
                    {
                        Shell.Find<TextBox>(f, "textBoxName").Text = "Horn ANT37";
                        foreach (var p in new[] { new[] { 2200000000m, 1m }, new[] { 2300000000m, 2m } })
                        {
                            Shell.Find<NumericUpDown>(f, "numPointF").Value = p[0];
                            Shell.Find<NumericUpDown>(f, "numPointL").Value = p[1];
                            Shell.Click(f, "btnAddPoint");
                        }
                        Shell.Click(f, "buttonApply");
                    }));
                    return true;
                });
                Assert.Equal("Horn ANT37", Shell.Find<ComboBox>(s, "comboAnt").Text);
                Assert.Equal(new long[] { 2200000000, 2300000000 }, GlobalVar.AntOffset_X);
            }
            finally { Stop(main); }
        }
    }
}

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
            GlobalVar.refApp = "PRJ"; // as a new process starts (an earlier test may leave IHC)
            Shell.AppButton(main, "IHC").PerformClick();
            Shell.Pump();
            TabControl tabs = Shell.All<TabControl>(main).First(t => t.TabPages.Cast<TabPage>().Any(p => (p.Tag ?? "").ToString() == "Setup"));
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Tag.ToString() == "Setup");
            Shell.Pump();
            return Shell.All<ctlSetup>(main).First();
        }

        // a field of the simulated receiver (what the program last sent it)
        private static object Rx(string field)
        {
            return Type.GetType("Octa4TekDllInterface.SimReceiver, Octa4TekDllInterface")
                .GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        private static void Key(Control c, Keys k)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(k) });
            Shell.Pump();
        }

        private static void Enter(Control c, string text)
        {
            c.Text = text;
            Key(c, Keys.Return);
        }

        [Fact]
        public void CentreFrequencyTunesTheReceiverAndTheChannelFollows()
        {
            fMain main = Shell.Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S09");
                TextBox freq = Shell.Find<TextBox>(s, "txtFreq");
                Enter(freq, "393.0125");
                Assert.Equal(3720m, Shell.Find<NumericUpDown>(s, "numCH").Value);
                Assert.True(Shell.WaitFor(() => (double)Rx("CentreHz") == 393012500), "receiver centre " + Rx("CentreHz"));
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
                Assert.False(main.IsDisposed);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void ChannelListAndSlowScanTimeSetTheSweep()
        {
            fMain main = Shell.Start();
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
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void BearingStepRestartsTheBearing()
        {
            fMain main = Shell.Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S11");
                GlobalVar.CP_Deg.UiVal = 45;
                Shell.Find<ComboBox>(s, "comboStepDeg").SelectedItem = "30";
                Assert.Equal(30, GlobalVar.CP_StepDeg.UiVal);
                Assert.Equal(0, GlobalVar.CP_Deg.UiVal);
                Assert.True(GlobalVar.ReloadSession);
            }
            finally { Shell.Stop(main); }
        }

        private static DataTable Query(string db, string sql)
        {
            DataTable t = new DataTable();
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(Shell.DbFolder, db)))
            {
                c.Open();
                new System.Data.SQLite.SQLiteDataAdapter(sql, c).Fill(t);
            }
            return t;
        }

        private static string PrjDb(string code)
        {
            return "octadb_" + code + "_" + DateTime.Now.ToString("ddMMyyyy") + ".db";
        }

        // the peak of the next spectrum pass the receiver thread shows
        private static double Peak()
        {
            GlobalVar.PointLevelSpectrum = "";
            Assert.True(Shell.WaitFor(() => GlobalVar.PointLevelSpectrum.Split(';').Length > 2), "no spectrum pass");
            return GlobalVar.PointLevelSpectrum.Split(';').Skip(1).Where(v => v != "").Max(v => double.Parse(v));
        }

        [Fact]
        public void AntennaWithPointsCorrectsTheSpectrum()
        {
            // one CW carrier at the centre: the spectrum's peak is its level
            fMain main = Shell.Start(string.Join("\n", Shell.Carriers.Split('\n').Take(2)) + "\nCARRIER 392512500 -60\n");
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
                foreach (string db in new[] { PrjDb("S13"), "dbSettings.db" })
                {
                    DataTable t = Query(db, "SELECT p.Frequency, p.Offset FROM tblAntenne a JOIN tblPuntiAntenne p ON p.idAntenna = a.idAntenna WHERE a.codAntenna = 'Yagi S13' ORDER BY p.Frequency");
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
                Shell.Stop(main);
            }
        }

        private static string Setting(string type, string key)
        {
            DataTable t = Query("dbSettings.db", "SELECT Valore FROM tblSysConfigurazioni WHERE TipoOggetto = '" + type + "' AND Proprieta = '" + key + "'");
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
        }

        private static void Mouse(Control c, MouseButtons b)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(b, 1, 5, 5, 0) });
            Shell.Pump();
        }

        [Fact]
        public void UserPresetSavesAndLoadsItsThresholds()
        {
            fMain main = Shell.Start();
            try
            {
                ctlSetup s = OpenSetup(main, "S16");
                NumericUpDown th = Shell.Find<NumericUpDown>(s, "sogliaMap1");
                th.Value = -66;
                Shell.Find<TextBox>(s, "txtLabelPreset").Text = "Night";
                Mouse(Shell.Find<Button>(s, "btnPreset5"), MouseButtons.Right); // saved to preset 5, then loaded
                Assert.Equal("Night", Shell.Find<Button>(s, "btnPreset5").Text);
                Assert.StartsWith("-66|", Setting("IHC_sogliaMap", "Lev2_4"));
                th.Value = -80;
                Mouse(Shell.Find<Button>(s, "btnPreset1"), MouseButtons.Left);
                Mouse(Shell.Find<Button>(s, "btnPreset5"), MouseButtons.Left);
                Assert.Equal(-66m, th.Value);
                Assert.Equal(-66, GlobalVar.IHC_sogliaMap[1].UiVal);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void ThresholdsAndColoursColourTheMap()
        {
            fMain main = Shell.Start();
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
                    MethodInfo press = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                    string[] v = { "200", "30", "90" };
                    for (int k = 0; k < 3; k++)
                    {
                        press.Invoke(rgb[k], new object[] { new KeyPressEventArgs('0') });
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
            finally { Shell.Stop(main); }
        }
    }
}

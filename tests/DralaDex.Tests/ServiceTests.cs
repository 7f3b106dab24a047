using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Service window of the service mode (jobs 41-45), opened from the Test tab.</summary>
    public class ServiceTests
    {
        private static string SrvFile => Path.Combine(Shell.Home, "RENSARA", "OCTA4TEK", "Srv01.xml");
        private static string SrvFolder => Path.Combine(Shell.Home, "RENSARA", "OCTA4TEK", "SERVICE");

        // service mode as LoadServiceStatus reads it, a project, the IHC application, then the
        // Test tab's button
        private static Service OpenService(string code, out fMain main)
        {
            if (!Directory.Exists(Shell.DbFolder)) Shell.Stop(Shell.Start());
            using (Xmlconfig x = new Xmlconfig(SrvFile, false)) { x.Settings["ServiceStatus"].Value = "<SERVICE_MODE_PASSWORD>"; x.Save(SrvFile); }
            main = Shell.Start();
            fMain m = main;
            Shell.NewProject(main, code);
            // (the application last loaded stays in GlobalVar: PRJ first, so IHC loads its tabs)
            Shell.Dialogs(() => Shell.Open(m, null, "IHC"));
            TabPage test = Shell.All<TabPage>(main).First(p => p.Text == "Test");
            ((TabControl)test.Parent).SelectedTab = test;
            ctlCollaudo col = Shell.All<ctlCollaudo>(main).Single();
            Assert.Empty(Shell.Dialogs(() => { Shell.Click(col, "btnService"); Shell.Pump(); }));
            Assert.True(col.OpenServiceForm && col.ServiceForm.Visible);
            return col.ServiceForm;
        }

        private static void Close(fMain main)
        {
            ctlCollaudo col = Shell.All<ctlCollaudo>(main).FirstOrDefault();
            if (col != null && col.OpenServiceForm) Shell.Dialogs(() => { Shell.Click(col, "btnService"); Shell.Pump(); });
            Shell.Stop(main);
            File.Delete(SrvFile);
        }

        private static void Tab(Service s, string page)
        {
            Shell.Find<TabControl>(s, "tabServiceCtrl").SelectedTab = Shell.Find<TabPage>(s, page);
            Shell.Pump();
        }

        private static void Enter(Service s, string box, string text)
        {
            TextBox t = Shell.Find<TextBox>(s, box);
            t.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { new KeyEventArgs(Keys.Return) });
        }

        private static ListBox Log(Service s) => Shell.Find<ListBox>(s, "serviceStatusList");

        private static bool Logged(Service s, string text) => Shell.WaitFor(() => Log(s).Items.Cast<string>().Any(i => i.Contains(text)), 5000);

        private static string Text(Service s, string name) => Shell.Find<Control>(s, name).Text;

        [Fact]
        public void OpensFromTheTestTabAndSavesItsLog()
        {
            Service s = OpenService("S41", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Shell.Click(s, "btn_SrvPLLGetState");
                Assert.True(Shell.WaitFor(() => Log(s).Items.Count > 0));
                Assert.Equal(new[] { "Info|Status saved." }, Shell.Dialogs(() => Shell.Click(s, "button_SaveServiceStatus")));
                string[] saved = File.ReadAllLines(Path.Combine(SrvFolder, GlobalVar.serialNumber + "_Status.txt"));
                Assert.Equal(Log(s).Items.Cast<string>().Take(saved.Length), saved);
            }
            finally { Close(main); }
        }

        [Fact]
        public void ACalibrationValueWrittenToEepromReadsBack()
        {
            Service s = OpenService("S42", out fMain main);
            try
            {
                Shell.Find<CheckBox>(s, "chkCalibration").Checked = true;
                Assert.True(Logged(s, "Initialize front end in calibration mode"));
                Enter(s, "txtCalibValue", "1.5");
                Assert.Equal("Check param to calibrate before setting a value", Text(s, "lblCalibTxtWarning"));
                // the base-band level offset: written, replaced on screen by Set, then read back
                Shell.Find<CheckBox>(s, "chkCalibEnable2").Checked = true;
                Assert.True(Logged(s, "enable Base Band level calibration"));
                Enter(s, "txtCalibValue", "1.5");
                Shell.Click(s, "btnCalibWrite");
                Assert.True(Logged(s, "Wr EE IF2-Base"));
                Enter(s, "txtCalibValue", "0.7");
                Shell.Click(s, "btnCalibSet");
                Assert.True(Shell.WaitFor(() => Text(s, "lblCalibValue2") == "0.7"));
                Shell.Click(s, "btnCalibRead");
                Assert.True(Shell.WaitFor(() => Text(s, "lblCalibValue2") == "1.5"));
                Enter(s, "txtCalibValue", "0");
                Shell.Click(s, "btnCalibWrite");
                Assert.True(Shell.WaitFor(() => Text(s, "lblCalibValue2") == "0.0"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void PllCommandsAreSavedLoadedSentAndTheReferenceKeptInEeprom()
        {
            Service s = OpenService("S43", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Shell.Find<TextBox>(s, "txtS5").Text = "CB1;";
                string file = Path.Combine(SrvFolder, GlobalVar.serialNumber + "_PLLCommands.xml");
                Assert.Equal(new[] { "Save a Commands File|" }, Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLSave"), f => FileDialog(f, "")));
                Assert.Contains("CB1;", File.ReadAllText(file));
                Shell.Find<TextBox>(s, "txtS5").Text = "";
                Assert.Equal(new[] { "Select a Commands File|" }, Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLLoad"), f => FileDialog(f, file)));
                Assert.Equal("CB1;", Text(s, "txtS5"));

                Log(s).Items.Clear();
                // two PLL buttons in a row, as a user clicks them; a window that stops answering is interrupted after 20 s
                System.Threading.Thread ui = System.Threading.Thread.CurrentThread;
                using (new System.Threading.Timer(_ => ui.Interrupt(), null, 20000, -1))
                    Assert.Empty(Shell.Dialogs(() => { Shell.Click(s, "btnS5"); Shell.Click(s, "btn_SrvPLLGetState"); }));
                Assert.True(Logged(s, "CB1;: OK"));
                Assert.True(Shell.WaitFor(() => Text(s, "lbl_SrvPLLcalib") == "ON"));
                Assert.True(Logged(s, "|1111;"));   // ST: locked, power, init, calib
                Assert.Equal("YES", Text(s, "lbl_SrvPLLlocked"));
                Assert.Equal("FRAC", Text(s, "lbl_SrvPLLopMode"));
                // CB1, then three frequencies and a read-back: the first waits for CB1, the rest are clicked in its wait; all go out in click order
                Log(s).Items.Clear();
                string[] cmds = { "FA00500000000;", "FA00600000000;", "FA00700000000;", "FA;" };
                for (int i = 1; i <= 4; i++) { Shell.Find<TextBox>(s, "txtS" + i).Text = cmds[i - 1]; string b = "btnS" + i; s.BeginInvoke((Action)(() => Shell.Click(s, b))); }
                Shell.Click(s, "btnS5");
                Func<string> fa = () => string.Join(" ", Log(s).Items.Cast<string>().Where(i => i.StartsWith("FA")).Select(i => i.Substring(0, 13)));
                Assert.True(Shell.WaitFor(() => fa() == "FA00500000000 FA00600000000 FA00700000000 FA00700000000"), fa());

                Shell.Find<CheckBox>(s, "chkSrv_PLLReference").Checked = true;
                Enter(s, "txtSrv_PLLreference", "50000000");
                Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLrefSaveEE")));
                Assert.True(Logged(s, "Command to Cy"));
                Enter(s, "txtSrv_PLLreference", "49000000");
                Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLrefLoadEE")));
                Assert.Equal("50000000", Text(s, "txtSrv_PLLreference"));
                // after the EEPROM operation the commands are still sent
                Shell.Click(s, "btn_SrvPLLcalibOFF");
                Assert.True(Shell.WaitFor(() => Text(s, "lbl_SrvPLLcalib") == "OFF"));
                // power off, then on again: the PLL comes back powered and in SPI mode
                Shell.Click(s, "btn_SrvPLLregOFF");
                Assert.True(Shell.WaitFor(() => Text(s, "lbl_SrvPLLpower") == "OFF"));
                Shell.Click(s, "btn_SrvPLLregON");
                Assert.True(Logged(s, "RG1;: OK") && Shell.WaitFor(() => Text(s, "lbl_SrvPLLpower") == "ON" && Text(s, "lbl_SrvPLLinit") == "YES"), string.Join("\n", Log(s).Items.Cast<string>()));
            }
            finally { Close(main); }
        }

        [Fact]
        public void ASweepLocksEachPointAndReportsThem()
        {
            Service s = OpenService("S44", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Assert.Equal(new[] { "Sweep|Points number must be > 2" }, Shell.Dialogs(() => Enter(s, "txt_SrvPLLpoints", "1")));
                Shell.Find<TextBox>(s, "txt_SrvPLLstartFreq").Text = "1000";
                Shell.Find<TextBox>(s, "txt_SrvPLLstepFreq").Text = "1";
                Assert.Empty(Shell.Dialogs(() => Enter(s, "txt_SrvPLLpoints", "3")));
                Assert.Equal("1002.000000", Text(s, "txt_SrvPLLstopFreq"));
                // confirmed with OK, one FA command a point, each answered locked by the stand-in
                var d = Shell.Dialogs(() =>
                {
                    Shell.Click(s, "btn_SrvPLLstartSweep");
                    Shell.WaitFor(() => Text(s, "lbl_SrvPLLsweepCount") == "3", 10000);
                }, f => { if (Shell.All<Button>(f).Any(b => b.Text == "Cancel")) f.DialogResult = DialogResult.OK; return false; });
                Assert.Equal("Sweep|Sweep done.", d.Last());
                Assert.Equal(3, Log(s).Items.Cast<string>().Count(i => i.StartsWith("FA0100") && i.Contains("LOCKED: YES")));
                Assert.Equal("3", Text(s, "lbl_SrvPLLsweepLockedCount"));
                Assert.Equal("0", Text(s, "lbl_SrvPLLsweepNoLockedCount"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void ATuningRowIsAddedSentAndKeptInEeprom()
        {
            Service s = OpenService("S45", out fMain main);
            try
            {
                Tab(s, "tabServiceTuning");
                DataGridView grid = Shell.Find<DataGridView>(s, "gridTuningTable");
                Enter(s, "txtCfStart", "380");
                Enter(s, "txtCfStop", "400");
                Shell.Click(s, "btnTuningRecordEnter");
                Assert.Empty(Shell.Dialogs(() => { Shell.Click(s, "btnAddRow"); Shell.Pump(); }));
                Func<string> rows = () => string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CFStart"].Value + "-" + r.Cells["CFStop"].Value));
                Assert.Equal("380-400;1-1000", rows());
                // the row applied live retunes the PLL to the centre frequency
                Log(s).Items.Clear();
                Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btnSendRow")));
                Assert.True(Logged(s, "LOCKED: YES"));
                Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btn_SrvTuningSaveEE")));
                Assert.True(Logged(s, "Command to Cy OK"));
                Shell.Click(s, "btnClearTable");
                Assert.Equal("1-1000", rows());
                Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btn_SrvTuningLoadEE")));
                Assert.Equal("380-400;1-1000", rows());

                Enter(s, "txtCfStart", "100");
                Enter(s, "txtCfStop", "200");
                Shell.Click(s, "btnTuningRecordEnter");
                Assert.Equal(new[] { "Warning|Center Frequency out-of-range" }, Shell.Dialogs(() => Shell.Click(s, "btnSendRow")));

                // the receiver's EEPROM is left with the default row only, for the tests after
                Shell.Click(s, "btnClearTable");
                Log(s).Items.Clear();
                Shell.Click(s, "btn_SrvTuningSaveEE");
                Assert.True(Logged(s, "Command to Cy OK"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void ASweepStartedWithoutEnterChecksItsFields()
        {
            Service s = OpenService("S46", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Shell.Find<TextBox>(s, "txt_SrvPLLstartFreq").Text = "10";
                Shell.Find<TextBox>(s, "txt_SrvPLLstepFreq").Text = "1";
                Shell.Find<TextBox>(s, "txt_SrvPLLpoints").Text = "3";
                Assert.Equal(new[] { "Sweep|Frequency start must be > 25.000000MHz" }, Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLstartSweep")));
                // integer mode, as the settings file sets it: 100 MHz takes a step of 62.5 kHz,
                // smaller than at the 392.5 MHz the checks are built at
                GlobalVar.pll1OpMode.UiVal = GlobalVar.PLL_INTEGER;
                Shell.Find<TextBox>(s, "txt_SrvPLLstartFreq").Text = "100";
                Shell.Find<TextBox>(s, "txt_SrvPLLstepFreq").Text = "0.1";
                Assert.Empty(Shell.Dialogs(() => Enter(s, "txt_SrvPLLpoints", "3")));
                Assert.Equal("100.200000", Text(s, "txt_SrvPLLstopFreq"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void ANegativeLevelOffsetBelowOneIsReportedWithItsSign()
        {
            Service s = OpenService("S47", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Shell.Find<TextBox>(s, "txtS1").Text = "EE2-000.3;";
                Shell.Click(s, "btnS1");
                Assert.True(Logged(s, "OL-000.3;"));
                Shell.Find<TextBox>(s, "txtS1").Text = "EE2+000.0;";
                Shell.Click(s, "btnS1");
                Assert.True(Logged(s, "OL+000.0;"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void PllCommandsStillGoOutAfterAOneLetterCommand()
        {
            Service s = OpenService("S48", out fMain main);
            try
            {
                Tab(s, "tabServicePLL");
                Shell.Find<CheckBox>(s, "chkPLL").Checked = true;
                Shell.Find<TextBox>(s, "txtS1").Text = "S";
                Shell.Click(s, "btnS1");
                Assert.True(Logged(s, "!"));
                // a window that stops answering is interrupted after 20 s
                System.Threading.Thread ui = System.Threading.Thread.CurrentThread;
                using (new System.Threading.Timer(_ => ui.Interrupt(), null, 20000, -1))
                    Assert.Empty(Shell.Dialogs(() => Shell.Click(s, "btn_SrvPLLGetState")));
                Assert.True(Logged(s, "ST02|"));
            }
            finally { Close(main); }
        }

        [Fact]
        public void AMarkerOffsetCanBeSet()
        {
            Service s = OpenService("S49", out fMain main);
            try
            {
                Shell.Find<CheckBox>(s, "chkCalibration").Checked = true;
                Assert.True(Logged(s, "Initialize front end in calibration mode"));
                Shell.Find<CheckBox>(s, "chkCalibEnable2").Checked = true;
                Shell.Find<CheckBox>(s, "chkUseMk0").Checked = true;
                Shell.Click(s, "btnCalibGet");
                Assert.True(Shell.Find<Button>(s, "btnCalibSet").Enabled);
            }
            finally { Close(main); }
        }

        // Mono's file dialog: the file name (when given) typed in its name box, then Save or Open
        private static bool FileDialog(Form f, string file)
        {
            if (file != "") Shell.All<ComboBox>(f).Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
            Shell.All<Button>(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            return true;
        }
    }
}

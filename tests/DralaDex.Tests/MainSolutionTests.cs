using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>
    /// Part 004 as the program joins it: the tuning table and its XML file, the PLL and
    /// down-converter frequency plans, and the settings files kept under the projects folder.
    /// Each test points GlobalVar.default_ProjectsPath at a fresh temp folder; the file paths of
    /// the code use backslashes, so the runner needs MONO_IOMAP=all (build.sh sets it).
    /// </summary>
    [Collection("GlobalVar")]
    public class MainSolutionTests : IDisposable
    {
        private readonly string dir;
        private readonly string oldProjectsPath;
        private readonly string oldSerial;
        private readonly HwCommandInterface oldHw;

        public MainSolutionTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "mainsolution-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            oldProjectsPath = GlobalVar.default_ProjectsPath;
            oldSerial = GlobalVar.serialNumber;
            GlobalVar.default_ProjectsPath = dir;
            GlobalVar.serialNumber = "SN1";
            // no receiver: the settings files alone (a started program leaves its device here)
            oldHw = GlobalVar.HwCommandIntrf;
            GlobalVar.HwCommandIntrf = null;
            GlobalVar.tuningTable.Table.Clear();
            GlobalVar.tuningTable.GridTable = null;
        }

        public void Dispose()
        {
            GlobalVar.default_ProjectsPath = oldProjectsPath;
            GlobalVar.serialNumber = oldSerial;
            GlobalVar.HwCommandIntrf = oldHw;
            GlobalVar.tuningTable.Table.Clear();
            GlobalVar.tuningTable.GridTable = null;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the action, closing every modal window it opens; returns their captions. The code
        /// reports errors by MessageBox, so an unexpected caption is a hidden failure.
        /// </summary>
        internal static List<string> RunClosingMessageBoxes(Action action)
        {
            List<string> captions = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        captions.Add(f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return captions;
        }

        private static void NoMessageBox(Action action)
        {
            Assert.Empty(RunClosingMessageBoxes(action));
        }

        private static TuningTableRecord Band(double startMHz, double stopMHz)
        {
            TuningTableRecord r = new TuningTableRecord();
            r.CFStart = startMHz;
            r.CFStop = stopMHz;
            return r;
        }

        private static FrontEndgroup FrontEnd()
        {
            FrontEndgroup g = new FrontEndgroup();
            for (int i = 0; i < 20; i++)
                g.Add(new FrontEndObj());
            return g;
        }

        #region tuning table

        [Fact]
        public void FindRow_TakesBandStartInclusiveStopExclusiveInAnyUnit()
        {
            TuningTableClass t = GlobalVar.tuningTable;
            Assert.Equal(-1, t.FindRow(150, "MHz"));

            t.Table.Add(Band(100, 200));
            t.Table.Add(Band(200, 400));

            Assert.Equal(0, t.FindRow(100, "MHz"));
            Assert.Equal(1, t.FindRow(200, "MHz"));
            Assert.Equal(1, t.FindRow(399999.999, "kHz"));
            Assert.Equal(-1, t.FindRow(400000000, "Hz"));
        }

        [Fact]
        public void Sort_OrdersRowsByMainColumnAndTiesByAuxColumn()
        {
            TuningTableClass t = GlobalVar.tuningTable;
            using (Form form = new Form())
            {
                // without the new-row line: Mono's grid answers Table.Clear()/Add of the rebuild
                // with CurrencyManager.AddNew and puts default records into the table
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                form.Controls.Add(grid);
                t.GridTable = grid;
                t.Table.Add(Band(400, 500));
                t.Table.Add(Band(100, 300));
                t.Table.Add(Band(100, 200));
                t.GridBinding();
                form.Show();

                t.Sort(1, "CFStart", "CFStop", false);
                Assert.Equal(new[] { 100.0, 100.0, 400.0 }, t.Table.Select(r => r.CFStart));
                Assert.Equal(new[] { 200.0, 300.0, 500.0 }, t.Table.Select(r => r.CFStop));

                t.Sort(-1, "CFStart", null, false);
                Assert.Equal(400.0, t.Table[0].CFStart);
            }
        }

        [Fact]
        public void TuningXml_SaveAndLoad_RoundTripsRecordsAndAddsDefaultRow()
        {
            TuningTableRecord a = Band(100.123456, 200);
            a.SignOL1 = -1;
            a.SwapIQ = 1;
            a.OLF2 = 1150.5;
            TuningTableRecord b = new TuningTableRecord();
            b.IsOL1fixed = 1;
            b.IsOL2input = 0;
            b.Unit = "kHz";
            b.CFStart = 400000;
            b.CFStop = 470000.5;
            b.IF2 = 10700;
            GlobalVar.tuningTable.Table.Add(a);
            GlobalVar.tuningTable.Table.Add(b);

            NoMessageBox(() => GlobalVar.tuningXml.SaveTuningTableToFile(false));
            Assert.True(File.Exists(Path.Combine(dir, "SERVICE", "SN1_TuningTable.xml")));

            GlobalVar.tuningTable.Table.Clear();
            NoMessageBox(() => GlobalVar.tuningXml.LoadTuningTableFromFile(false, false));

            List<TuningTableRecord> loaded = GlobalVar.tuningTable.Table.ToList();
            Assert.Equal(3, loaded.Count);
            Assert.True(loaded[0].IsEqual(a));
            Assert.True(loaded[1].IsEqual(b));
            Assert.True(loaded[2].IsEqual(new TuningTableRecord()));
        }

        [Fact]
        public void TuningXml_LoadWithoutFile_WritesDefaultRowAndLoadsIt()
        {
            GlobalVar.tuningTable.Table.Add(Band(1, 2));

            NoMessageBox(() => GlobalVar.tuningXml.LoadTuningTableFromFile(true, true));

            Assert.True(File.Exists(Path.Combine(dir, "SERVICE", "SN1_TuningTable.xml")));
            Assert.Single(GlobalVar.tuningTable.Table);
            Assert.True(GlobalVar.tuningTable.Table[0].IsEqual(new TuningTableRecord()));
        }

        #endregion

        #region frequency plans

        [Fact]
        public void PllInteger_ChoosesDividersPerBandAndSplitsOffTheRemainder()
        {
            PLLfrequencyClass low = new PLLfrequencyClass(50000000, 1000123456, GlobalVar.PLL_INTEGER);
            Assert.Equal((byte)2, low.K);
            Assert.Equal((ushort)50, low.Reg2);
            Assert.Equal(2000u, low.Reg3);
            Assert.Equal(500000, low.StepFreq);
            Assert.Equal(1000000000, low.CoarseOLFreq);
            Assert.Equal(123456, low.DeltaOLFreq);
            Assert.Equal((ushort)0x0203, low.VCOReg2_bias);
            Assert.Equal((ushort)8704, low.VCOReg0_tune);

            PLLfrequencyClass mid = new PLLfrequencyClass(50000000, 2000000000, GlobalVar.PLL_INTEGER);
            Assert.Equal((byte)1, mid.K);
            Assert.Equal(2000u, mid.Reg3);
            Assert.Equal(1000000, mid.StepFreqMin);
            Assert.Equal((ushort)0x0007, mid.VCOReg2_bias);
            Assert.Equal((ushort)0x0000, mid.VCOReg3_conf);

            PLLfrequencyClass high = new PLLfrequencyClass(50000000, 3200000000, GlobalVar.PLL_INTEGER);
            Assert.Equal((byte)255, high.K);
            Assert.Equal((ushort)100, high.Reg2);
            Assert.Equal(3200u, high.Reg3);
            Assert.Equal(1000000, high.StepFreqMin);
            Assert.Equal((ushort)0x0001, high.VCOReg3_conf);
        }

        [Fact]
        public void PllFractional_QuantisesTheFractionAndReportsTheError()
        {
            PLLfrequencyClass p = new PLLfrequencyClass(50000000, 1495000000, GlobalVar.PLL_FRACTIONAL);

            // 1495 MHz * 2 / 50 MHz = 59.8: N = 59, 0.8 of the 4194303 denominator = 3355442
            Assert.Equal((byte)2, p.K);
            Assert.Equal((ushort)1, p.Reg2);
            Assert.Equal(59u, p.Reg3);
            Assert.Equal(3355442u, p.Reg4);
            Assert.Equal(-2.384, p.ErrorFreq, 3);
            Assert.Equal(1495000000 - 2.384, p.FineOLFreq, 3);
            Assert.Equal((ushort)64000, p.VCOReg0_tune);
        }

        [Fact]
        public void Pll_FrequencyOutOfRange_ShowsErrorAndKeepsLastRegisters()
        {
            PLLfrequencyClass p = new PLLfrequencyClass(50000000, 1495000000, GlobalVar.PLL_INTEGER);

            List<string> shown = RunClosingMessageBoxes(() => p.OLFreq = 10000000);

            Assert.Equal(new[] { "Error" }, shown);
            Assert.Equal(-1, p.StepFreqMin);
            Assert.Equal(2990u, p.Reg3);
            Assert.Equal(1495000000, p.CoarseOLFreq);
        }

        [Fact]
        public void PllDownConverter_TunesCfPlusSignedIfFromCfOrReferenceByMode()
        {
            // as the PPM decoder uses it: built in cf_var mode, the centre frequency set later
            PLLdownConverterClass dc = new PLLdownConverterClass(50000000, 392500000, 392500000, 1102500000, 1, pllMode.cf_var, GlobalVar.PLL_INTEGER);
            dc.CFreq = 392500000;
            Assert.Equal(1495000000, dc.OLFreq);
            Assert.Equal(2990u, dc.Reg3);

            dc.Sign = -1;
            Assert.Equal(710000000, dc.OLFreq);
            Assert.Equal((byte)4, dc.K);
            Assert.Equal(2840u, dc.Reg3);

            dc.Mode = pllMode.cf_fixed;
            dc.CFreqReference = 400000000;
            dc.CFreq = 5;
            Assert.Equal(392500000, dc.CFreq);
            Assert.Equal(702500000, dc.OLFreq);
            Assert.Equal(2810u, dc.Reg3);
        }

        [Fact]
        public void OlDownConverter_OscillatorInput_DerivesIfAndSign()
        {
            OLdownConverterClass dc = new OLdownConverterClass(1102.5, 1148.0, 1, "MHz", true);
            Assert.Equal(45500000, dc.IFreq);
            Assert.Equal(1, dc.Sign);

            dc.OLFreq = 1057000000;
            dc.IFreq = 1;
            Assert.Equal(-45500000, dc.IFreq);
            Assert.Equal(-1, dc.Sign);
        }

        [Fact]
        public void OlDownConverter_IfInput_DerivesOscillatorAsMagnitude()
        {
            OLdownConverterClass dc = new OLdownConverterClass(1102500000, 45500000, -1, false);
            Assert.Equal(1057000000, dc.OLFreq);

            dc.CFreq = 45500000;
            dc.IFreq = 100000000;
            Assert.Equal(54500000, dc.OLFreq);
        }

        #endregion

        #region settings files

        [Fact]
        public void SettingsXml_SaveAndLoad_RestoresFrontEndDownConverterAndCalibration()
        {
            GlobalVar.FrontendWork = FrontEnd();
            GlobalVar.DecodePreamplifer(2);
            GlobalVar.DecodeXoscilltor(2);
            GlobalVar.FrontendWork.enFrontEnd[9].UiVal = 1;
            GlobalVar.tuningRow = Band(123.456, 456.5);
            GlobalVar.tuningRow.SwapIQ = 1;
            GlobalVar.tuningRow.SignOL1 = -1;
            GlobalVar.tuningRow.OLF2 = 1150.25;
            GlobalVar.pll1OpMode.UiVal = GlobalVar.PLL_INTEGER;
            GlobalVar.CalibrationIf2Frequency.Value = 45.25;
            GlobalVar.EnablePll1Reference = 1;
            GlobalVar.CalibrationPll1Frequency.Value = 10;
            TuningTableRecord saved = new TuningTableRecord();
            saved.Copy(GlobalVar.tuningRow);

            SettingsXmlfile s = new SettingsXmlfile();
            s.SettingFilePath = dir;
            NoMessageBox(() => s.SaveSettingsToFile(true, true));
            Assert.True(File.Exists(Path.Combine(dir, "SN1_Settings.xml")));

            GlobalVar.DecodePreamplifer(0);
            GlobalVar.DecodeXoscilltor(1);
            GlobalVar.FrontendWork.enFrontEnd[9].UiVal = 0;
            GlobalVar.tuningRow = new TuningTableRecord();
            GlobalVar.pll1OpMode.UiVal = GlobalVar.PLL_FRACTIONAL;
            GlobalVar.CalibrationIf2Frequency.Value = 1;
            GlobalVar.EnablePll1Reference = 0;
            GlobalVar.CalibrationPll1Frequency.Value = 1;

            NoMessageBox(() => new SettingsXmlfile().LoadSettingsFromFile(dir, false));

            Assert.Equal(2, GlobalVar.EncodePreamplifer());
            Assert.Equal(2, GlobalVar.EncodeXoscilltor());
            Assert.Equal(1, GlobalVar.FrontendWork.enFrontEnd[9].UiVal);
            Assert.True(GlobalVar.tuningRow.IsEqual(saved));
            Assert.Equal(GlobalVar.PLL_INTEGER, GlobalVar.pll1OpMode.UiVal);
            Assert.Equal(45.25, GlobalVar.CalibrationIf2Frequency.Value, 6);
            Assert.Equal(1, GlobalVar.EnablePll1Reference);
            Assert.Equal(10, GlobalVar.CalibrationPll1Frequency.Value, 6);
        }

        [Fact]
        public void SettingsXml_FieldsMissingFromFile_TakeDefaultsOrLeaveGlobals()
        {
            GlobalVar.FrontendWork = FrontEnd();
            GlobalVar.DecodePreamplifer(2);
            GlobalVar.DecodeXoscilltor(3);
            GlobalVar.tuningRow = Band(300, 400);
            File.WriteAllText(Path.Combine(dir, "SN1_Settings.xml"),
                "<configuration><FRONTEND><PREFILTERON>1</PREFILTERON></FRONTEND><DOWNCONVERTER><SWAPIQ>1</SWAPIQ></DOWNCONVERTER></configuration>");

            NoMessageBox(() => new SettingsXmlfile().LoadSettingsFromFile(dir, false));

            Assert.Equal(0, GlobalVar.EncodePreamplifer());
            Assert.Equal(1, GlobalVar.EncodeXoscilltor());
            Assert.Equal(1, GlobalVar.FrontendWork.enFrontEnd[9].UiVal);
            Assert.Equal(1, GlobalVar.tuningRow.SwapIQ);
            Assert.Equal(300, GlobalVar.tuningRow.CFStart, 6);
        }

        [Fact]
        public void SettingsXml_LoadWithoutFile_WritesCurrentGlobalsAndReadsThemBack()
        {
            GlobalVar.FrontendWork = FrontEnd();
            GlobalVar.DecodeXoscilltor(3);
            GlobalVar.tuningRow = Band(300, 400);

            NoMessageBox(() => new SettingsXmlfile().LoadSettingsFromFile(dir, true));

            Assert.True(File.Exists(Path.Combine(dir, "SN1_Settings.xml")));
            Assert.Equal(3, GlobalVar.EncodeXoscilltor());
            Assert.Equal(400, GlobalVar.tuningRow.CFStop, 6);
        }

        [Fact]
        public void PllSettings_LoadWithoutFile_CreatesServiceFileWithEmptyCommands()
        {
            PLLSettingsXmlFile p = new PLLSettingsXmlFile();

            NoMessageBox(() => p.LoadPLLSettingsFromFile());

            Assert.True(File.Exists(Path.Combine(dir, "SERVICE", "SN1_PLLSettings.xml")));
            Assert.Equal(PLLSettingsXmlFile.MAX_COMMANDS, p.Commands.Length);
            Assert.All(p.Commands, c => Assert.Equal("", c));
        }

        [Fact]
        public void PllSettings_DefaultCommands_AreReadBackFromTheFile()
        {
            PLLSettingsXmlFile p = new PLLSettingsXmlFile();
            NoMessageBox(() => p.LoadPLLSettingsFromFile());
            NoMessageBox(() => p.DefaultSettings());

            PLLSettingsXmlFile q = new PLLSettingsXmlFile();
            NoMessageBox(() => q.LoadPLLSettingsFromFile());

            Assert.Equal(p.Commands, q.Commands);
            Assert.Equal("FA01118000000;", q.Commands[0]);
            Assert.Equal("GR00;", q.Commands[11]);
        }

        [Fact]
        public void Xmlconfig_MissingKeyThrowsUntilWrittenAndSaved()
        {
            // the Srv01.xml flow of fMain: read, on failure write "None", read again
            string path = Path.Combine(dir, "Srv01.xml");
            Exception ex = Assert.ThrowsAny<Exception>(() => new Xmlconfig(path, false).Settings["ServiceStatus"].Value);
            Assert.Equal("Node not found", ex.Message);

            Xmlconfig w = new Xmlconfig(path, true);
            w.Settings["ServiceStatus"].Value = "None";
            w.Settings["Camera"]["Port"].intValue = 7878;
            w.Save(path);

            Xmlconfig r = new Xmlconfig(path, false);
            Assert.Equal("None", r.Settings["ServiceStatus"].Value);
            Assert.Equal(7878, r.Settings["Camera"]["Port"].intValue);
        }

        #endregion
        [Fact]
        public void TetraChannelsAndFrequenciesConvertBothWays()
        {
            Assert.Equal(3700, GlobalVar.CalculateChannel(392.5125));
            Assert.Equal(3700, GlobalVar.CalculateChannel(392.5200));   // nearest carrier
            Assert.Equal(392512500u, GlobalVar.ConvertCHtoFreqHz(3700));
            Assert.Equal(300.0125, GlobalVar.ConvertCHtoFreq(0), 9);

            double old = GlobalVar.CenterFreqManual.UiVal;
            try
            {
                // with Freq Correction on, the centre is put on the raster inside the TETRA band and left alone outside it
                GlobalVar.AutoCorrectionFreq = true;
                GlobalVar.CenterFreqManual.UiVal = 392.52;
                GlobalVar.ConvertCh_to_Freq(0);
                Assert.Equal(392.5125, GlobalVar.CenterFreqManual.UiVal, 9);
                Assert.Equal(3700, GlobalVar.TetraChannel.UiVal);
                GlobalVar.CenterFreqManual.UiVal = 450.003;
                GlobalVar.ConvertCh_to_Freq(0);
                Assert.Equal(450.003, GlobalVar.CenterFreqManual.UiVal, 9);
            }
            finally
            {
                GlobalVar.CenterFreqManual.UiVal = old;
                GlobalVar.AutoCorrectionFreq = false;
            }
        }

        [Fact]
        public void PllDownConverter_ConstructorTunesAtOnceFromTheFrequencyOfItsMode()
        {
            // as the Service tuning view reads it: cf_var from the centre frequency
            PLLdownConverterClass v = new PLLdownConverterClass(50.0, 392.5, 0.0, 1102.5, 1, "cf_var", "MHz", GlobalVar.PLL_INTEGER);
            Assert.Equal(1495000000, v.OLFreq);
            Assert.Equal(2990u, v.Reg3);

            // cf_fixed from the reference centre, as the PPM decoder gets it
            PLLdownConverterClass f = new PLLdownConverterClass(50000000, 392500000, 400000000, 1102500000, -1, pllMode.cf_fixed, GlobalVar.PLL_INTEGER);
            Assert.Equal(702500000, f.OLFreq);
            Assert.Equal(2810u, f.Reg3);
        }

        [Fact]
        public void PllInteger_StepOfDivider62FollowsTheReference()
        {
            // 30 MHz takes the divider 62: step 40 MHz / 50 / 62
            PLLfrequencyClass p = new PLLfrequencyClass(40000000, 30000000, GlobalVar.PLL_INTEGER);
            Assert.Equal((byte)62, p.K);
            Assert.Equal(12903, p.StepFreqMin);

            PLLdownConverterClass dc = new PLLdownConverterClass(40000000, 1132500000, 0, 1102500000, -1, pllMode.cf_var, GlobalVar.PLL_INTEGER);
            Assert.Equal(30000000, dc.OLFreq);
            Assert.Equal(12903, dc.StepFreqMin);
        }

        [Fact]
        public void PllSettings_MalformedFile_IsRewrittenWithTheCommandsRead()
        {
            string file = Path.Combine(dir, "SERVICE", "SN1_PLLSettings.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<PLL><cmd0>FA01118000000;</cmd0><cmd1>");

            PLLSettingsXmlFile p = new PLLSettingsXmlFile();
            NoMessageBox(() => p.LoadPLLSettingsFromFile());
            Assert.Equal("FA01118000000;", p.Commands[0]);

            PLLSettingsXmlFile q = new PLLSettingsXmlFile();
            NoMessageBox(() => q.LoadPLLSettingsFromFile());
            Assert.Equal(p.Commands, q.Commands);
        }

        [Fact]
        public void TuningXml_MalformedFile_IsRewrittenWithTheDefaultRow()
        {
            string file = Path.Combine(dir, "SERVICE", "SN1_TuningTable.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<TuningTable><row0>");

            NoMessageBox(() => GlobalVar.tuningXml.LoadTuningTableFromFile(true, true));

            Assert.Single(GlobalVar.tuningTable.Table);
            Assert.True(GlobalVar.tuningTable.Table[0].IsEqual(new TuningTableRecord()));
        }

        [Fact]
        public void Sort_TiesInTheLastRows_AreOrderedByAuxColumn()
        {
            TuningTableClass t = GlobalVar.tuningTable;
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                form.Controls.Add(grid);
                t.GridTable = grid;
                t.Table.Add(Band(400, 600));
                t.Table.Add(Band(100, 200));
                t.Table.Add(Band(400, 500));
                t.GridBinding();
                form.Show();

                t.Sort(1, "CFStart", "CFStop", false);
                Assert.Equal(new[] { 200.0, 500.0, 600.0 }, t.Table.Select(r => r.CFStop));
            }
        }

        [Fact]
        public void TuningEEprom_Write511Records_EndsInsideTheEeprom()
        {
            int end = 0;
            GlobalVar.HwCommandIntrf = new HwCommandInterface(f => 0, null, null,
                (n, cs, bx, addr, data) => { end = Math.Max(end, addr + data.Length); return 0; }, null);
            List<TuningTableRecord> table = Enumerable.Range(0, 511).Select(i => Band(100 + i, 101 + i)).ToList();

            Assert.Equal(0, GlobalVar.tuningXml.ConvertTableToEEpromBytesAndWrite(table, 12));
            Assert.True(end <= TuningFreqXmlfile.EEPROM_MAX_SIZE, "last byte written at " + end);
        }

        [Fact]
        public void SettingsXml_SaveAndLoad_RestoresGpsPowerAndAntenna()
        {
            bool oldGps = GlobalVar.EnableGpsPowerOn;
            try
            {
                GlobalVar.FrontendWork = FrontEnd();
                GlobalVar.EnableGpsPowerOn = true;
                GlobalVar.DecodeGpsAntenna(2);
                SettingsXmlfile s = new SettingsXmlfile();
                s.SettingFilePath = dir;
                NoMessageBox(() => s.SaveSettingsToFile(true, true));

                GlobalVar.EnableGpsPowerOn = false;
                GlobalVar.DecodeGpsAntenna(1);
                NoMessageBox(() => new SettingsXmlfile().LoadSettingsFromFile(dir, false));

                Assert.True(GlobalVar.EnableGpsPowerOn);
                Assert.Equal(2, GlobalVar.EncodeGpsAntenna());
            }
            finally
            {
                GlobalVar.EnableGpsPowerOn = oldGps;
            }
        }
    }
}

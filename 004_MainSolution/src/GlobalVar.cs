using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;

namespace MainSolution
{
    /// <summary>
    /// Application-wide state shared by every part of the program: settings with their UI and
    /// hardware copies, lists and tables, and the helpers in the other GlobalVar.*.cs files.
    /// The fields are initialised here in textual order, so a field may use the ones above it.
    /// </summary>
    public static partial class GlobalVar
    {
        #region Nested types
        /// <summary>
        /// Kind of a stored setting. The code uses several spellings of the same three kinds, so
        /// the spellings are aliases of one value. GLOBALE asks for an application-level value.
        /// </summary>
        public enum eParamType
        {
            Stringa = 0,
            STRING = Stringa,
            STR = Stringa,
            eParamString = Stringa,
            PDF_String = Stringa,
            Intero = 1,
            INT = Intero,
            eParamInteger = Intero,
            PDF_Int32 = Intero,
            Booleano = 2,
            eParamBool = Booleano,
            PDF_Bool = Booleano,
            GLOBALE = 3
        }

        /// <summary>
        /// Record-status bits of the RecStatus column (1 active, 2 visible in production, 4
        /// visible in test). See fRecStatus.
        /// </summary>
        public enum eRecStatus
        {
            ACTIVE = 1,
            STD_PROD_VIS = 2,
            STD_TEST_VIS = 4
        }

        /// <summary>
        /// Result level of a service log line: 0 is success, as Service.SetServiceStatusListCb
        /// reads it.
        /// </summary>
        public enum eLogDbgResult
        {
            OCTA_DBG_SUCCESS = 0
        }

        public struct InfoAntenna
        {
            public long id;
            public string type;
            public int typeA;
            public string dsc;
        }

        public struct PrjInfo
        {
            public int IDcombo;
            public short IDtab;
            public string name;
        }

        /// <summary>
        /// One project database: the SQLite file, the project code, its date and the projects it
        /// holds.
        /// </summary>
        public class DBinfoList
        {
            public string _path = "";
            public string _codePrj = "";
            public int _day, _month, _year;
            public List<PrjInfo> _prjlist = new List<PrjInfo>();
        }

        /// <summary>
        /// Running channel-power values of one sub receiver. -200 marks "no value yet".
        /// </summary>
        public class CPsubInfo
        {
            public int countcp = 0;
            public float CPavg = -200f, CPavg2 = -200f, CPavg8 = -200f, CPavg16 = -200f, CPavg32 = -200f;
            public float CPmax = -200f, CPmin = -200f;
        }

        /// <summary>
        /// Hardware debug lines collected between two refreshes of the debug form.
        /// </summary>
        public class DebugHwLog
        {
            public List<string> List = new List<string>();
            private readonly object sync = new object();

            public void Add(string line)
            {
                lock (sync)
                {
                    List.Add(line);
                }
            }

            public void Clear()
            {
                lock (sync)
                {
                    List.Clear();
                }
            }
        }

        /// <summary>
        /// Login of the SQL server used by DALSQLClient; the values come from the appSettings of
        /// the configuration file (SqlUser, SqlPassword, SqlDb, SqlServer, SqlTimeOut).
        /// </summary>
        public struct SqlConnectionInfo
        {
            public string User, Password, Db, Server, TimeOut;
        }
        #endregion

        #region Constants of the LMX2541 register calculation
        public const int PLL_INTEGER = PLLconstants.OP_MODE__MANUAL_INT;
        public const int PLL_FRACTIONAL = PLLconstants.OP_MODE__MANUAL_FRAC;
        public const long MINIMUM_OSCILLATOR_FREQ = PLLconstants.MIN_FREQ;
        public const long MAXIMUM_OSCILLATOR_FREQ = PLLconstants.MAX_FREQ;
        // largest denominator of the 22-bit fractional part
        public const int PLL_FRAC_DENOMINATOR = 4194303;
        // error return of CalcFractionalRegs: any value of 1 Hz or more is taken as a failure
        public const double OLF_ANYWAY = double.MaxValue;
        public const byte SHIFT_VCOREG23_K = 8;
        public const ushort VAL_MASK = 0xFFFF;
        public const ushort VAL_8704 = 8704;
        public const ushort VAL_64000 = 64000;
        public const ushort VCOREG2_BIAS_LOW = 0x0003;
        public const ushort VCOREG2_BIAS_HIGH = 0x0007;
        public const ushort VCOREG3_CONF_LOW = 0x0000;
        public const ushort VCOREG3_CONF_HIGH = 0x0001;
        #endregion

        #region Application, paths, logging
        // receivers of the TETRA decoder (per-receiver arrays are sized to it)
        public static int MAXRX = 4;
        public static string companyName = "RENSARA";
        public static string appName = "OCTA4TEK";
        public static string appAndCompanyName = companyName + " " + appName;
        public static string appVersion = "";
        public static string dbVersion = "";
        public static string activationCode = "";
        public static string default_ProjectsPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RENSARA", "OCTA4TEK");
        public static string configFile = default_ProjectsPath + "\\IHC-settings.xml";
        public static string logFile = default_ProjectsPath + "\\OCTA-log.txt";
        public static string path_dBsettings = "";
        public static string startupLog = "";
        public static bool cfgAppendLog = true;
        public static bool cfgNewMeasConfirm = true;
        public static bool cfgUseCamera = false;
        public static string cfgCameraIpAddress = "";
        public static string serialNumber = "";
        public static string refApp = "PRJ";
        public static string refOldApp = "";
        public static string refCtl = "";
        public static int idLanguage = 3;
        public static bool UseHW = true;
        public static bool ServiceMode = false;
        public static bool DebugMode = false;
        public static bool DebugFifoFull = false;
        public static int CounterFifoFull = 0;
        public static int Overload_Flag = 0;
        public static bool ActiveCommunication = false;
        public static bool RunVnaThread = false;
        public static bool ResizeActivated = false;
        public static bool ReloadDSPlib = false;
        public static bool fMainMaximized = false;
        public static int panelMnuXDim = 50;
        public static int TimerInterval = 500;
        public static int PadLeftForm = 24;
        public static bool serviceSweepModeManStop = false;
        public static bool GlobalPreset = true;
        public static int __indexPreset = 0;
        public static string[] __lblPreset = new string[6];
        public static DebugHwLog dbgHw = new DebugHwLog();
        public static DataSet DSocta = new DataSet("dsOCTA");
        public static SqlConnectionInfo sConnection = ReadSqlConnectionInfo();
        public static IntParameter UIResfreshTime = new IntParameter(100, 100, 10, 1000, 10, 100, 1);
        public static IntParameter IsServiceSweepMode = new IntParameter(0, 0, 1, 1, 0, 1, 1);
        #endregion

        #region Project, session, database
        public static List<DBinfoList> DBlist = new List<DBinfoList>();
        public static int _idxDBlist = 0;
        public static string guidProject = "";
        public static long IDloadProject = 0;
        public static long IDloadSessione = 0;
        public static long IDloadMappa = 0;
        public static long IDlastEvento = -1;
        public static string IDlastPosizione = "0";
        public static string InfoAntenneUpdate = "";
        public static string _pathRptIHCImages = "";
        public static string prj_code = "", prj_company = "", prj_name = "", prj_note = "", prj_operator = "", prj_place = "";
        public static string prj_imageName = "";
        public static int prj_imagesNumber = 0;
        public static bool prj_imageUsed = false;
        public static bool ReloadSession = false;
        public static string session_name = "", session_level = "";
        public static string session_nameIHC = "", session_nameMAP = "", session_namePAN = "", session_nameSV = "";
        public static long sessione_LastLoadedIHC = 0, sessione_LastLoadedMAP = 0, sessione_LastLoadedPAN = 0, sessione_LastLoadedSV = 0;
        #endregion

        #region Antenna
        public static string AntennaDesc = "";
        public static string AntennaGuid = "";
        public static string AntennaName = "";
        public static bool AntennaOmni = true;
        public static long[] AntOffset_X = new long[0];
        public static double[] AntOffset_Y = new double[0];
        public static bool EnableAntennaFact = false;
        public static long IDantennaSelected = -1;
        public static long refIDPuntiAntenna = 0;
        #endregion

        #region Hardware, front end, PLL, tuning tables, calibration
        public static DeviceInfoHwClass DeviceInfoHw = new DeviceInfoHwClass();
        public static DeviceInfoHwSmallClass DeviceInfoHwSmall = new DeviceInfoHwSmallClass();
        public static List<DeviceInfoHwClass> DevicesFound = new List<DeviceInfoHwClass>();
        public static int deviceSelected = 0;
        public static HwCommandInterface HwCommandIntrf = null;
        public static FrontEndgroup FrontendWork = null;
        // 0 preamplifier, 1 0 dB, 2 attenuator (OCTA input)
        public static int FrontendIdx = 0;
        // hardware reference level of the RSA306B, 30 down to -50 dB in steps of 10
        public static IntParameter FrontendRefLevelForTek_dB = new IntParameter(10, 10, 10, 30, -50, 10, 10);
        public static bool EnableGpsPowerOn = false;
        public static bool AutoCorrectionFreq = false;
        public static int EnablePll1Reference = 0;
        public static ServiceValue CalibrationIf2Frequency = new ServiceValue("Ref IF2 Freq", "MHz", new double[] { 45.5 });
        public static ServiceValue CalibrationPll1Frequency = new ServiceValue("Ref PLL1 Freq", "MHz", new double[] { 50 });
        public static DoubleParameter CalibrationPll1Reference = new DoubleParameter(50e6, 50e6, 1, 1e9, 0, 1e6, 1);
        public static int pll1OpModeDefault = PLLconstants.OP_MODE__MANUAL_FRAC;
        public static IntParameter pll1OpMode = new IntParameter(pll1OpModeDefault, pll1OpModeDefault, 1, PLLconstants.OP_MODE__MANUAL_CONFIG, PLLconstants.OP_MODE__DISABLED, 1, 1);
        // 0 normal, 1 play, 2 record; the encoded-slot modes of _OCTA_DATAXFER_MODE go up to 130
        public static IntParameter dllAcquisitionMode = new IntParameter(0, 0, 1, 255, 0, 1, 1);
        // code of the maximum span (0, 1, 2 select FPGA configurations 2, 3, 4)
        public static IntParameter MaxFrequencySpan = new IntParameter(0, 0, 1, 2, 0, 1, 1);
        public static bool SwapMode = false;
        public static TuningTableRecord tuningRow = new TuningTableRecord();
        public static TuningTableRecord tuningRowDefault = new TuningTableRecord();
        public static IntParameter tuningRowChanged = new IntParameter(0, 0, 1, 1, 0, 1, 1);
        public static TuningTableClass tuningTable = new TuningTableClass();
        public static IntParameter tuningTableIdx = new IntParameter(0, 0, 1, TuningFreqXmlfile.MAX_ROWS, 0, 1, 1);
        public static List<TuningTableRecord> tuningTableService = new List<TuningTableRecord>();
        public static TuningFreqXmlfile tuningXml = new TuningFreqXmlfile();
        public static PLLSettingsXmlFile pllXml = new PLLSettingsXmlFile();
        public static SettingsXmlfile settingsXml = new SettingsXmlfile();
        #endregion

        #region Frequency, span, sweep and scan
        // receiver range in MHz
        public static double MinFreq = PLLconstants.MIN_FREQ / 1e6;
        public static double MaxFreq = PLLconstants.MAX_FREQ / 1e6;
        // filter presets: bandwidth and channel step in Hz; index 6 is the TETRA channel raster
        public static int[] FilterBwPreset = new int[] { 1000, 3000, 6250, 8330, 12500, 16000, 18000, 200000 };
        public static int[] FilterBwPresetStep = new int[] { 1000, 3000, 6250, 8330, 12500, 20000, 25000, 200000 };
        public static string[] FilterBwPresetStr = new string[] { "1 kHz", "3 kHz", "6.25 kHz", "8.33 kHz", "12.5 kHz", "20 kHz", "TETRA 25 kHz", "200 kHz" };
        public static int indexTetraBw = 6;
        public static IntParameter BwFilterIdx = new IntParameter(6, 6, 1, 7, 0, 1, 1);
        public static IntParameter FilterBw = new IntParameter(FilterBwPreset[6], FilterBwPreset[6], 1, 1000000, 0, 1000, 1);
        // spans offered in kHz; 1 MHz and 5 MHz are widened by one 25 kHz channel
        public static double[] SpanDefaultList = new double[] { 25, 50, 100, 150, 250, 500, 1025, 2500, 5025 };
        public static IntParameter SpanListIdx = new IntParameter(8, 8, 1, 8, 0, 1, 1);
        public static IntParameter GloabalSpan = new IntParameter(5025000, 5025000, 25000, 5025000, 25000, 1000000, 1000);
        public static DoubleParameter CenterFreqManual = new DoubleParameter(392.5125, 392.5125, 0.025, MaxFreq, MinFreq, 100, 0.000001);
        public static DoubleParameter StartFrequency = new DoubleParameter(390, 390, 0.025, MaxFreq, MinFreq, 100, 0.000001);
        public static DoubleParameter StopFrequency = new DoubleParameter(395.025, 395.025, 0.025, MaxFreq, MinFreq, 100, 0.000001);
        public static double StartFreqZoom = 390;
        public static double StopFreqZoom = 395.025;
        public static DoubleParameter FrequencyStep = new DoubleParameter(1000, 1000, 1, 1e9, 1, 1e6, 1);
        public static string FrequencyStepUnit = "Hz";
        // frequency sweep of the channel-power table, start and stop in whole MHz
        public static IntParameter StartFrequencySweep = new IntParameter(390, 390, 1, (int)MaxFreq, (int)MinFreq, 100, 1);
        public static IntParameter StopFrequencySweep = new IntParameter(395, 395, 1, (int)MaxFreq, (int)MinFreq, 100, 1);
        public static IntParameter SweepPointN = new IntParameter(200, 200, 1, 16001, 1, 1000, 1);
        public static IntParameter ScanPointN = new IntParameter(2048, 2048, 1, 16384, 1, 1024, 1);
        public static IntParameter isSweepMode = new IntParameter(0, 0, 1, 1, 0, 1, 1);
        public static bool isSweepEnd = false;
        public static bool ForceSendSweepTable = false;
        public static uint[] FreqTable = new uint[0];
        public static uint[] FreqList = new uint[0];
        public static RxInfo FreqSweepTable = new RxInfo(MAXRX);
        public static Sweep_Mode ModeSweepSearch;
        public static string ListaSweepCH = "";
        public static DoubleParameter SogliaSweepMode = new DoubleParameter(-95, -95, 1, 50, -200, 10, 0.01);
        public static int FastScanTime = 500;
        public static int SlowScanTime = 1500;
        public static IntParameter TimeoutSweepMode = new IntParameter(500, 500, 100, 60000, 100, 1000, 100);
        public static bool ModePanAllview = false;
        public static bool PanExpertActive = false;
        public static bool DisableMainReceiverIHC = false;
        #endregion

        #region TETRA
        // TETRA channel number (carrier of the 300-400 MHz band, see CalculateChannel)
        public static IntParameter TetraChannel = new IntParameter(3700, 3700, 1, 3999, 0, 100, 1);
        public static IntParameter TetraChannelStart = new IntParameter(0, 0, 1, 3999, 0, 100, 1);
        public static IntParameter TetraChannelStop = new IntParameter(0, 0, 1, 3999, 0, 100, 1);
        public static IntParameter[] TetraDecodeChannel = new IntParameter[MAXRX];
        public static RxInfo tetraFormInfoUi = new RxInfo(MAXRX);
        public static RxInfo tetraFormInfoHw = new RxInfo(MAXRX);
        public static string[] TetraInfoStr = new string[MAXRX];
        public static string[] TetraInfoStr2 = new string[MAXRX];
        public static string[] TetraInfoStr3 = new string[MAXRX];
        public static string TetraInfoStrVER = "";
        public static string[] TetraNeig = new string[MAXRX];
        public static EvrivexStatistic[] Tetra_statistic = new EvrivexStatistic[MAXRX];
        public static uint[][] tetraNeighboursSweep = new uint[0][];
        public static List<TetraInfo> BufferTetraScan = new List<TetraInfo>();
        public static int[] DecodedTetraCountSweep = new int[0];
        public static bool[] DecodedTetraSweep = new bool[0];
        public static bool[] DecodedTetraTimeStarted = new bool[0];
        public static Stopwatch[] DecodedTetraTimeout = new Stopwatch[0];
        public static Stopwatch[] DecodedTetraTimeoutMan = new Stopwatch[0];
        public static int[] NETtable = new int[0];
        public static int NeighListLengh = 5;
        public static bool NeighboursSearch = false;
        public static bool MCCHsearch = false;
        public static bool EnableManualTetraDecoder = false;
        public static int mcchCount = 0;
        public static int tchCount = 0;
        public static int SessionBWextraTetraCounter = 0;
        public static IntParameter enTetraManualLog = new IntParameter(0, 0, 1, 1, 0, 1, 1);
        // burst averaging, EVM buffer length and constellation points of the TETRA decoder
        public static IntParameter tetraNavgSB = new IntParameter(1, 1, 1, 64, 1, 1, 1);
        public static IntParameter tetraVERpoints = new IntParameter(1000, 1000, 100, 100000, 1, 1000, 1);
        public static IntParameter tetraNpoints = new IntParameter((int)VAR.NPOINT_CONSTELLATION, (int)VAR.NPOINT_CONSTELLATION, 1, 4096, 1, 100, 1);
        public static DoubleParameter PercentConstellationError = new DoubleParameter(20, 20, 1, 100, 1, 10, 1);
        public static bool ViewConstellationError = false;
        public static DoubleParameter RefLevelTetra = new DoubleParameter(-60, -60, 1, 100, -200, 10, 1);
        public static IntParameter PointPerDivIdxTetra = new IntParameter(4, 4, 1, 4, 0, 1, 1);
        #endregion

        #region Channel power, sub receivers, rotor, polar
        // Incr is called with the step in degrees as the count, so the unit step is 1
        public static IntParameter CP_Deg = new IntParameter(0, 0, 1, 359, 0, 360, 1);
        public static IntParameter CP_StepDeg = new IntParameter(15, 15, 1, 90, 1, 90, 1);
        // steps offered for the bearing, in degrees
        public static int[] DEGpan = new int[] { 1, 5, 10, 15, 20, 30, 45, 60, 90 };
        public static CP_Mode CP_ModeType;
        // names in the order of the CP_Mode values: 0 not selected, 1 rotor, 2 stepper
        public static string[] CP_ModeTypeList = new string[] { "Not selected", "Rotor", "Stepper" };
        public static CP_View CP_ModeView;
        public static string[] CP_ModeViewList = Enum.GetNames(typeof(CP_View));
        // channel-power measuring times in seconds; CP_Time holds an index into it
        public static int[] CP_TimeList = new int[] { 0, 1, 2, 3, 5, 10, 15, 20, 30, 60 };
        public static IntParameter CP_Time = new IntParameter(0, 0, 1, 9, 0, 1, 1);
        public static IntParameter CPColor = new IntParameter(0, 0, 1, 6, 0, 1, 1);
        public static Color[] CPcolorList = new Color[] { Color.Yellow, Color.Lime, Color.Cyan, Color.Magenta, Color.White, Color.Orange, Color.Red };
        public static CPsubInfo[] CPsub = new CPsubInfo[] { new CPsubInfo(), new CPsubInfo(), new CPsubInfo() };
        public static SubReceiverInfo SubReciverUi = new SubReceiverInfo(3);
        public static Stopwatch[] TimerSubReceiver = new Stopwatch[] { new Stopwatch(), new Stopwatch(), new Stopwatch() };
        public static bool DiagramRelative = true;
        public static IntParameter DiagramViewLine = new IntParameter(8, 8, 1, 100, 0, 1, 1);
        public static bool PANavgCP = false;
        public static bool PanCPstart = false;
        public static bool RecalculatePointCP = false;
        public static bool RefrechCPtable = false;
        public static bool ScanOnlyCP = false;
        public static int SelectedReceiver = 0;
        // rotor types of the rotor combo: 0 none, 1 serial-port rotor
        public static int[] RotorIndexControl = new int[] { 0, 1 };
        public static RotorInfo rotor = new RotorInfo();
        #endregion

        #region Plot, markers, display scale
        public static double[] dBPerDiv_list = new double[] { 1, 2, 5, 10, 20 };
        public static IntParameter dBPerDivIdx = new IntParameter(3, 3, 1, 4, 0, 1, 1);
        public static IntParameter NDivX = new IntParameter(10, 10, 1, 50, 1, 1, 1);
        public static IntParameter NDivY = new IntParameter(8, 8, 1, 50, 1, 1, 1);
        public static IntParameter RefLevel = new IntParameter(-60, -60, 1, 100, -200, 10, 1);
        public static IntParameter RefPosition = new IntParameter(8, 8, 1, 8, 0, 1, 1);
        public static IntParameter PlotAvgDepth = new IntParameter(1, 1, 1, 32, 1, 10, 1);
        public static IntParameter PlotPercentuale = new IntParameter(2, 2, 1, 100, 0, 10, 1);
        public static IntParameter PointMaxLevHistory = new IntParameter(10, 10, 1, 100, -200, 10, 1);
        // displayed points of the spectrum: each entry doubles the one before, the last is the
        // full width; SpectrumPoint and SpectrumPoint_Small are indexes into it
        public static int[] PointDiv = new int[] { 256, 512, 1024, 2048 };
        public static string[] PointDivLabel = new string[4];
        public static int[] PointDivSpan = new int[4];
        public static IntParameter SpectrumPoint = new IntParameter(3, 3, 1, 3, 0, 1, 1);
        public static IntParameter SpectrumPoint_Small = new IntParameter(1, 1, 1, 3, 0, 1, 1);
        public static string PointLevelSpectrum = "";
        public static bool EnMaxHold = false;
        public static bool EnMinHold = false;
        public static int MaxValControlWaterfall = -40;
        public static int MinValControlWaterfall = -180;
        public static bool ModeGridIdx = false;
        public static Marker[] markers = NewMarkers();
        public static int SelectedMarker = 0;
        public static TraceMeas TraceMeasOCTA;
        public static TracePwrUnits TracePwrUnitsOCTA;
        public static TraceState TraceStateOCTA;
        public static bool Units_dBm = true;
        public static double VerAnalyzePlot = 0;
        #endregion

        #region IHC map, points, camera, screenshots
        public static bool AutomaticScreenshot = false;
        // four level thresholds (dBm) and the five colours they separate
        public static IntParameter[] IHC_sogliaMap = new IntParameter[] {
            new IntParameter(-59, -59, 1, 50, -200, 10, 1),
            new IntParameter(-81, -81, 1, 50, -200, 10, 1),
            new IntParameter(-89, -89, 1, 50, -200, 10, 1),
            new IntParameter(-93, -93, 1, 50, -200, 10, 1) };
        public static Color[] IHC_ColorMap = new Color[] { Color.Lime, Color.YellowGreen, Color.Yellow, Color.Orange, Color.Red };
        public static int IHCbestServerMode = 0;
        public static double IHCcoveragedB = 0;
        public static string IHCfilterQuery = "";
        public static string IHCfilterQuery_LAC = "";
        public static string IHCfilterType = "";
        public static string IHCfilterVal = "";
        public static string IHCquery = "";
        public static IntParameter MarkerMapSize = new IntParameter(30, 30, 1, 500, 1, 10, 1);
        public static PointInfo PointInfoMap = PointInfo.ID;
        public static PointType PointTypeMap = PointType.Circle;
        public static string ScreenshotPath = "";
        public static string ViewScreenshot = "";
        #endregion

        #region Recording, playback
        public static WavFileInfo globalWavInfo = new WavFileInfo();
        public static string PathPlayFile = "";
        public static int RecDurationTime_ms = 10000;
        // recording times in seconds, one per item of the recording combos (10sec, 30sec, 60sec)
        public static int[] RecDurationTimes = new int[] { 10, 30, 60 };
        public static Stopwatch timerRec = new Stopwatch();
        #endregion

        #region GPS
        public static int GPSquality = 0;
        public static string GPSstring = "";
        public static int LatitudeDEG = 0, LatitudeMIN = 0;
        public static double LatitudeSEC = 0;
        public static string LatitudeDir = "";
        public static int LongitudeDEG = 0, LongitudeMIN = 0;
        public static double LongitudeSEC = 0;
        public static string LongitudeDir = "";
        #endregion

        /// <summary>
        /// Reads the SQL server login from the appSettings; a missing key gives an empty value and
        /// the time-out defaults to 30 s.
        /// </summary>
        private static SqlConnectionInfo ReadSqlConnectionInfo()
        {
            SqlConnectionInfo info = new SqlConnectionInfo();
            try
            {
                var app = System.Configuration.ConfigurationManager.AppSettings;
                info.User = app["SqlUser"] ?? "";
                info.Password = app["SqlPassword"] ?? "";
                info.Db = app["SqlDb"] ?? "";
                info.Server = app["SqlServer"] ?? "";
                info.TimeOut = app["SqlTimeOut"] ?? "30";
            }
            catch (Exception)
            {
                info.User = info.Password = info.Db = info.Server = "";
                info.TimeOut = "30";
            }
            return info;
        }
    }
}

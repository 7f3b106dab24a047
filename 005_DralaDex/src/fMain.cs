/*
 * Main window of the desktop application: on load it sets culture and configuration, makes sure a
 * default project folder with its two SQLite databases exists, opens the project database (running
 * update scripts when a Script folder is present), probes the hardware and shows the login. After
 * login, StartControl and StartControls2 rebuild the main area in order: translation tables first,
 * then one side-menu button per tblSysApplicazioni row, then the tab control. Deferred startup
 * problems are kept as boolean flags plus one shared ErrMsg and reported as message boxes only
 * once the form is shown. The field block also holds a FrontEndObj table whose EEPROM entries tile
 * a single range: each third argument is the previous one's plus its fourth, e.g. 1024*16+76 with
 * length 84 ends at 1024*16+160, where the next entry starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using DataAccessLayer;
using BusinessEntityLayer;
using System.Threading;
using System.Data.SQLite;
using System.Management;
using CrystalDecisions.CrystalReports.Engine;
using System.Globalization;
using MainSolution;

namespace DralaDex
{
    public partial class fMain : Form
    {

        private const int TRACE_NUMBER = 1;
        private const int TRACE_FORMAT_NUMBER = 1;
        /// <summary>
        /// HW_SPECTRUMPOINT and SPECTRUMPOINT are both 2048; SPECTRUMPOINT_SMALL below is exactly a
        /// quarter of that, 512.
        /// </summary>
        private const int HW_SPECTRUMPOINT = 2048;   // PER EMB ARM
        private const int POINTADDEDspettro = 0;   // PER EMB ARM

        private const int SPECTRUMPOINT = 2048;   // PER EMB ARM
        private const int SPECTRUMPOINT_SMALL = 512;   // PER EMB ARM

        /// <summary>
        /// The GPS on and off requests are distinct bits (0x0100 is bit 8, 0x0200 is bit 9), not
        /// two values of one field, so each is tested or set with its own mask.
        /// </summary>
        private const int OCTA_GPS_ON = 0x0100;      // Abilita la gestione del GPS
        private const int OCTA_GPS_OFF = 0x0200;      // Disabilita la gestione del GPS

        /// <summary>
        /// Single flag in bit 29 (0x20000000), far from the low GPS bits, so it can be OR-ed into
        /// the same word without overlapping them.
        /// </summary>
        private const int OCTA_TETRA_MAN_LOG = 0x20000000;

        private MainSolution.UshortParameter CwStopPointIdx;
        private int nPowerChannelsRequested;
        private int nSpectrumPointsRequested;

        private int HwFpgaConfigHW;
        private int HwFpgaConfigUI;
        private bool ForceSetHwNco;
        private double hwNcoFrequency;

        private double Old_CenterFreqManual;
        private int Old_BwFilterIdx;

        /// <summary>
        /// The four measurement masks fill the low nibble of a status word, one bit each; for
        /// example a status of 0x05 has S11 (0x01) and S22 (0x04) set and S21, S12 clear.
        /// </summary>
        private const int MEAS_STATUS_MASK_S11 = 0x01;  // Bit 1° = S11 (reflectometer)
        private const int MEAS_STATUS_MASK_S21 = 0x02;  // Bit 2° = S21 (FWD attenuation) - (Prima era NF)
        private const int MEAS_STATUS_MASK_S22 = 0x04;  // Bit 3° = S22 (REV attenuation)
        private const int MEAS_STATUS_MASK_S12 = 0x08;  // Bit 4° = S12 (isolation)

        Stopwatch sw_history;

        public fDebug DebugForm { get; set; }

        bool isGpsPowerOn = false;

        /// <summary>
        /// Starts with bit 26 set (0x04000000); other bits are expected to be OR-ed in or cleared
        /// with masks rather than the value being replaced.
        /// </summary>
        private int MeasurementConfig = 0x04000000;    // NUOVA SPEAKER
        private int WinType = 0x4;

        int TracesStatus = 0x0;

        bool UICalibMode = false;
        bool HWCalibMode = false;

        public int hwStatusForm1 = -1;

        double[] YDemodDataMaxH;
        double[] YDemodDataMinH;
        float[] YCPMaxH;
        float[] YCPMinH;
        /// <summary>
        /// These two start as empty arrays instead of null, so code reading Length or iterating
        /// them before the first real fill sees zero items rather than failing.
        /// </summary>
        private float[] GlobalPowerValues = new float[0];   
        private float[] VectorErr = new float[0];

        CultureInfo curr_Culture;
        CultureInfo curr_UICulture;

        Thread VnaThread;
        bool updatePlotlbl = true;
        bool updatePlotlbl_A = true;

        private bool NextScan = false;
        private bool ScansioneSubReceiver;
        private int counterSubreceiver = -1;
        private bool SubReceiverOnProgress = false;
        private bool SubReceiverTrigStarted = false;
        bool EndTestInProgress = false;

        /// <summary>
        /// One field per user control shown in the main area; each stays null until its control is
        /// created, which is why CloseOldControls checks every one before use.
        /// </summary>
        ctlLogin uc_L;
        ctlMain uc_M;
        ctlGrid uc_G;
        ctlSetup uc_S;
        ctlCollaudo uc_D;
        ctlTetra uc_T;
        ctlMappa uc_Mp;
        ctlReport uc_R;
        ctlEditPrj uc_E;
        ctlPolar uc_P;
        ctlAnalyze uc_A;

        public List<clsIHCRep> LISTSoglie;
        public List<clsIHCLAC> LISTlac;
        public List<clsIHCTstLAC> LISTIHCTstLAC;
        public List<clsPANO> LISTpan;
        public List<clsPOLreport> LISTpol;
        public List<clsANTreport> LISTAnt;
        public List<clsImageViewer> LISTimg;
        int indexHistory = 0;

        byte OverloadFlag = 0x00;
        UInt64 CounterOverFlag = 0;
        StringMethodProvider provider;

        private bool ctlOnload;

        private System.Diagnostics.PerformanceCounter TotalCpuCounter;
        private System.Diagnostics.PerformanceCounter VNACpuCounter;
        private object logMutex;
        private bool PerfCounterOk = true;
        private int CoreCount = 0;

        private FlowLayoutPanel flowPanelMnu;
        private Panel panelMnu;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tStripCPU;
        private Panel panelMain;
        private ToolTip toolTip;
        private Button btn_Mnu;
        private Button btn_Esci;
        private System.Windows.Forms.Timer timer1;
        private ToolStripStatusLabel StatusLabelThread;
        private ToolStripStatusLabel tStatusScan;
        private ToolStripStatusLabel tStatusHw;
        private Label lbPrjName;
        private PictureBox pictureBox2;
        private CheckBox chkDebug;
        private Panel panMain;
        private Label lblMainSub;
        private Panel panAtt;
        private Label lblInput;
        private Panel panRecPlay;
        private Label lblRecPlay;
        private Panel panOverload;
        private Label label1;
        private Panel panAnt;
        private Label lblPanAtt;

        /// <summary>
        /// DEFAULT FrontEndObj descriptor
        /// 
        /// Each entry: I2C command, EEPROM settings, mask, description, unit of measure, values.
        /// 
        /// EEPROM Data encoding:
        /// Page : usualy 81
        /// </summary>
        FrontEndObj[] defaultFrontEndTable = new FrontEndObj[] {
                new FrontEndObj( null,
                                 new EEpromSettings( 81, 1, 1024*16+32, 4 ), 
                                 1, 
                                 "IF2-Base  Band frequency offset",
                                 "Hz", 
                                 new double[] { }
                               ),
                new FrontEndObj( null,
                                 new EEpromSettings( 81, 1, 1024 * 16 + 36, 4 ),
                                 2,
                                 "IF2-Base  Band frequency tuning",
                                 "Hz",
                                 new double[] { }
                               ),
                new FrontEndObj( null,
                                 new EEpromSettings( 81, 1, 1024 * 16 + 40, 4 ),
                                 4,
                                 "IF2-Base  Band global offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 16,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024*16+44, 4 ), 
                                 8, 
                                 "Global-XOSC1 frequency offset",
                                 "Hz", 
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 16,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024 * 16 + 48, 4 ),
                                 16,
                                 "Global-XOSC1 level offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 32,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024 * 16 + 52, 4 ),
                                 32,
                                 "Global-XOSC2 frequency offset",
                                 "Hz",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 32,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024 * 16 + 56, 4 ),
                                 64,
                                 "Global-XOSC2 level offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 4,
                                                 0,
                                                 false,
                                                 false ),
                                 null,
                                 128,
                                 "Preamplifier Off level offset",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 8,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024*16+60, 4 ), 
                                 256, 
                                 "Preamplifier On level offset",
                                 "dB", 
                                 new double[] { }
                               ),
                new FrontEndObj( null,
                                 new EEpromSettings( 81, 1, 1024*16+64, 4 ), 
                                 512, 
                                 "Prefilter On level offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 7,
                                                 4,
                                                 0,
                                                 false,
                                                 false ),
                                 null,
                                 1024,
                                 "Select Antenna 1",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 7,
                                                 8,
                                                 0,
                                                 false,
                                                 true ),
                                 null, 
                                 4096, 
                                 "Enable Antenna 1" ,
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 7,
                                                 16,
                                                 0,
                                                 false,
                                                 true ),
                                 null, 
                                 8192, 
                                 "Enable Antenna 2",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 7,
                                                 32,
                                                 0,
                                                 false,
                                                 true ),
                                 null, 
                                 16384, 
                                 "Led 2 On",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 7,
                                                 64,
                                                 0,
                                                 false,
                                                 true ),
                                 null, 
                                 32768, 
                                 "Led 1 On",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 16,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024*16+68, 4 ), 
                                 131072, 
                                 "Global-PLL+XOSC1 frequency offset",
                                 "Hz", 
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 16,
                                                 0,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024 * 16 + 72, 4 ),
                                 262144,
                                 "Global-PLL+XOSC1 level offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( null,
                                 new EEpromSettings( 81, 1, 1024*16+76, 84 ),
                                 0,
                                 "reserved 1",
                                 "",
                                 null
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 0,
                                                 4,
                                                 false,
                                                 false ),
                                 null,
                                 524288,
                                 "Attenuator Off level offset",
                                 "dB",
                                 new double[] { }
                               ),
                new FrontEndObj( new I2CCommand( 4,
                                                 6,
                                                 0,
                                                 8,
                                                 false,
                                                 false ),
                                 new EEpromSettings( 81, 1, 1024 * 16 + 160, 4 ),
                                 1048576,
                                 "Attenuator On level offset",
                                 "dB",
                                 new double[] { }
                               ),
        };

        /// <summary>
        /// Starts empty; it is a separate list from the I2C commands embedded in
        /// defaultFrontEndTable above.
        /// </summary>
        List<I2CCommand> frontEndCommands = new List<I2CCommand>();

        PPMClass ppmDecoder = null;

        int ClockFrequency = 122880000;
        IntParameter EnableCalibration = new IntParameter(0, 0, 1, 1, 0, 1, 1);

        bool forceFrontEndUpdate = false;
        double calibFreqOffsetForPlay = 0;
        double calibLevelOffsetForPlay = 0;
        double calibFreqOffset = 0;
        double calibLevelOffset = 0;

        IntParameter EnablePPMCommand = new IntParameter(0, 0, 1, 1, 0, 1, 1);

        List<string> PPMcommands = new List<string>();
        /// <summary>
        /// -1 means no PPM command has been picked yet; the two sweep counters below also start at
        /// -1, and PPMcallsWaiting stays null until a list is assigned to it.
        /// </summary>
        int PPMcommandsIndex = -1;
        List<Tuple<string[], bool, bool>> PPMcallsWaiting = null;
        Int64 PPMsweepCount = -1;
        Int64 PPMsweepLockedCount = -1;

        IntParameter statePPMCommand = new IntParameter(-1, -1, 1, 10, -1, 1, 1);

        IntParameter EnableCyCommand = new IntParameter(0, 0, 1, 1, 0, 1, 1);

        IntParameter stateCyCommand = new IntParameter(-1, -1, 1, 3, -1, 1, 1);

        List<CypressUsbCommand> CyCommands = new List<CypressUsbCommand>();

        /// <summary>
        /// Command codes are distinct integers between 1 and 52; the values 3, 6, 23, 32, 33 and 34
        /// have no name here, so a new code must not reuse any value already listed.
        /// </summary>
        const int OCTA_CMD_GET_DEV_ID = 1;
        const int OCTA_CMD_SERVICE_OPT = 2;
        const int OCTA_CMD_SWEEP_TABLE = 4;
        const int OCTA_CMD_READ_BUF_DATA = 5;

        const int OCTA_CMD_SET_HWPARAMS_TO_HWSFILE = 7;
        const int OCTA_CMD_GET_HWPARAMS_FROM_HWSFILE = 8;
        const int OCTA_CMD_SAVE_PRESET_CALIB = 9;
        const int OCTA_CMD_LOAD_PRESET_CALIB = 10;
        const int OCTA_CMD_GET_MIN_MEAS_TIME = 11;
        const int OCTA_CMD_EXTIO_SEND_I2C = 12;
        const int OCTA_CMD_EXTIO_RECV_I2C = 13;
        const int OCTA_CMD_EXTIO_SENDRECV_I2C = 14;

        const int OCTA_CMD_GET_SPECTRUM = 15;
        const int OCTA_CMD_GET_INFO_DEV = 16;
        const int OCTA_GET_TETRA_DECODE = 17;
        const int OCTA_SET_EXTIO_SERVICE = 18;
        const int OCTA_CMD_GET_MAIN_SPECTRUM = 19;

        const int OCTA_CMD_SET_INIT_PARAMS = 20;
        const int OCTA_CMD_EXTIO_SET_BBAND_NCO = 21;
        const int OCTA_CMD_ENABLE_EXTIO_COMM = 22;

        const int OCTA_CMD_GET_STATISTICS_TETRA = 24;

        const int OCTA_CMD_SET_PANORAMA_FOUT = 25;
        const int OCTA_CMD_SET_GLBOFS_FREQ_LEV = 26;
        const int OCTA_CMD_GET_GLBOFS_FREQ_LEV = 27;

        const int OCTA_CMD_EXTIO_WR_BBANDLEV_OFF = 28;
        const int OCTA_CMD_EXTIO_RD_BBANDLEV_OFF = 29;
        const int OCTA_CMD_EXTIO_SET_BBANDLEV_OFF = 30;

        const int OCTA_CMD_EXTIO_GET_BBANDOFF_CLOCKCORR = 31;
        const int OCTA_CMD_EXTIO_ENABLE_CLOCKCORR = 35;
        const int OCTA_CMD_EXTIO_ENABLE_BBANDLEV = 36;

        const int OCTA_CMD_GET_SPECTRUM_FSCAN = 37;
        const int OCTA_CMD_GET_SPECTRUM_PARAMS = 38;

        const int OCTA_CMD_GET_CONSTELLATION = 39;
        const int OCTA_CMD_EXTIO_SET_BBANDOFF_CLOCKCORR = 40;

        const int OCTA_CMD_GET_GPS_INFO = 41;
        const int OCTA_CMD_GET_HW_BUFFER_TIME = 42;

        const int OCTA_CMD_GET_DLL_TIMEOUT = 43;
        const int OCTA_CMD_EXTIO_EE_WR = 44;
        const int OCTA_CMD_EXTIO_EE_RD = 45;
        const int OCTA_CMD_EXTIO_CY_CONTROL_XFER = 46;
        const int OCTA_CMD_EXTIO_TOGGLE_GPS_ON = 47;
        const int OCTA_CMD_EXTIO_TOGGLE_GPS_OFF = 48;
        const int OCTA_CMD_GET_WAV_FILE_INFO = 49;
        const int OCTA_CMD_SET_STRINGS_INFO = 50;
        const int TEKRSA_CMD_GET_DLL_STATUS = 51;
        const int TEKRSA_CMD_SET_REFLEVEL = 52;

        int CounterTetraNetwork = 0;
        int CounterTetraStation = 0;
        /// <summary>
        /// Only the outer array of GlobalVar.MAXRX slots is allocated; every inner uint[] is null
        /// until it is assigned, so readers must test a slot before indexing into it.
        /// </summary>
        uint[][] tetraNeighboursManual = new uint[GlobalVar.MAXRX][];

        /// <summary>
        /// Created stopped; elapsed time stays zero until Start is called on it.
        /// </summary>
        System.Diagnostics.Stopwatch TimerCP = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// One counter per receiver, sized GlobalVar.MAXRX and zero-filled by the runtime.
        /// </summary>
        int[] DecodedTetraCount = new int[GlobalVar.MAXRX];
        int PointerFreqTable = 0;

        tetra_statistics_verr[] lastgood_statistic = new tetra_statistics_verr[GlobalVar.MAXRX];
        public bool ResetMaxHoldFlag_Demod = true;
        public bool ResetMinHoldFlag_Demod = true;

        /// <summary>
        /// Allocated once with the form: 32 rows of 16384 doubles is 524,288 values, about 4 MB,
        /// kept for the life of the window.
        /// </summary>
        double[,] PlotArray = new double[32, 16384];
        int PlotAvgIndex = 0;
        public bool PlotArrayFull = false;
        public double SignalIndicatorAVG = 0;

        public bool OpenDebugForm = false;

        private System.ComponentModel.IContainer components = null;

        bool IsEnUsCulture = false;

        int oldBtSelected = 0;

        /// <summary>
        /// Height and width of each side-menu button; LoadAppButtonControl also uses the height as
        /// the vertical step between buttons.
        /// </summary>
        int hAppButton = 50;
        int wAppButton = 50;

        /// <summary>
        /// Resolves to the user's Documents folder; joined with _pDocumentsSubFld it forms the
        /// folder quoted in the missing-database messages of fMain_Formshown.
        /// </summary>
        public string _pDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public string _pDocumentsSubFld = "\\RENSARA\\OCTA4TEK";
        private TabControl TabControl2;

        /// <summary>
        /// Startup problem flags, all false by default; fMain_Formshown shows one message box for
        /// each flag that is true when the window appears.
        /// </summary>
        bool NoHW = false;
        bool NoDB = false;
        bool NoBK = false;
        bool ErHW = false;
        bool VeDB = false;
        bool NoSetDb = false;
        /// <summary>
        /// Shared text for the ErHW, VeDB and NoBK message boxes; since all three read this one
        /// string, they show whatever was written to it last.
        /// </summary>
        string ErrMsg = "";

        public fMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the startup sequence in a fixed order: configuration and paths, then the database,
        /// then hardware and control setup, then login. An early return after a failed database
        /// update skips everything from hardware loading onward, including the login.
        /// </summary>
        public void fMain_Load(object sender, EventArgs e)
        {
            bool result = false;

            try
            {
                // The version is read first because the window title built two lines below
                // includes it.
                GlobalVar.appVersion = GetSwVersion(GlobalVar.appName);
                InitFlowPanelMenu();
                this.Text = "OCTA4TEK SW: " + GlobalVar.appVersion;

                SetEnUsCulture();

                SwConfigLoad();

                if (GlobalVar.fMainMaximized)
                {
                    // The saved maximized state is applied only after SwConfigLoad has filled
                    // GlobalVar.fMainMaximized.
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                // Inizializzo la barra di stato di scansione
                tStatusScan.Spring = true;
                // Spring makes the scan status label take all free width in the status strip
                // before it is cleared.
                ClearTStatusScan();

                // First run only: when the projects folder is absent, the default project tree is
                // created and both database files are copied from the executable's folder.
                if (Directory.Exists(GlobalVar.default_ProjectsPath) == false)
                {
                    string newPath = GlobalVar.default_ProjectsPath + "\\db\\Default";
                    string newPath1 = GlobalVar.default_ProjectsPath + "\\db";
                    // CreateDirectory also builds every missing parent, so the db folder used by
                    // the second copy already exists once this returns.
                    System.IO.Directory.CreateDirectory(newPath);

                    string dbFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // File.Copy throws if a target already exists; here the targets live inside a
                    // folder that was just created, so they are new.
                    System.IO.File.Copy(dbFile + "\\octadb.db", newPath + "\\octadb.db");
                    System.IO.File.Copy(dbFile + "\\dbSettings.db", newPath1 + "\\dbSettings.db");
                }

                // Any exception in this try block, including a failed copy, skips whatever follows
                // it here, StartLog included, and is then discarded by the catch.
                StartLog();

            }
            catch (Exception fex)
            {
                string msg = fex.Message;
            }

            // Debug status is read outside the try, so it is loaded even when the block above
            // failed.
            GlobalVar.DebugMode = LoadDebugStatus();

            // The script update and the DB version lookup depend on this result; the hardware and
            // control setup further down runs either way.
            result = this.InitPathDB();

            if (result == true)
            {
                // Ricerco la cartella di uno script
                string path_script = Application.StartupPath + "\\Script";

                //FUNZIONE UPDATEDB PER AGGIORNARE A SCRIPT
                if (Directory.Exists(path_script))
                {

                    Cursor.Current = Cursors.WaitCursor;

                    // Update scripts run only when a Script folder exists beside the executable; a
                    // wait cursor covers the update.
                    bool result1 = this.UpdateDB();

                    lbPrjName.Text = "Refresh Interface...";
                    lbPrjName.Refresh();

                    Cursor.Current = Cursors.Default;

                    // A failed update stops the load here, so no hardware is probed and no login
                    // control is shown.
                    if (result1 == false) return;

                }

                
                // The DB version is read only when the database path was set up successfully;
                // otherwise GlobalVar.dbVersion keeps its earlier value.
                GlobalVar.dbVersion = (string)GetSQLConfigurazioni("Sys", "VersioneDB", 0, "", GlobalVar.eParamType.STR, "");


            }

            InitProviderFunction();

            // ErrMsg is passed by reference so the hardware loader can leave a message that
            // fMain_Formshown shows later.
            GlobalVar.DevicesFound = LoadHW(ref ErrMsg);

            InitServiceFormInterface();

            InitDebugFormInterface();

            InitFrontEndWorkClass();

            InitHwCommandInterface();

            InitControls(true);


            // Service mode is checked only when at least one device was found; the login is loaded
            // in both branches.
            if (GlobalVar.DevicesFound.Count > 0)
            {
                GlobalVar.ServiceMode = LoadServiceStatus();

                if( GlobalVar.ServiceMode == true )
                {
                    chkDebug.Visible = true;
                    chkDebug.Checked = GlobalVar.ServiceMode;
                    // The handler is attached after Checked is set, so setting Checked here does
                    // not raise chkDebug_CheckedChanged.
                    chkDebug.CheckedChanged += new System.EventHandler(this.chkDebug_CheckedChanged);
                }
                LoadLogin();
            }
            else
            {
                LoadLogin();
            }
        }

        private void fMain_Formshown(object sender, EventArgs e)
        {
            // Boxes appear one after another in this fixed order, and each is modal, so the user
            // closes one before the next shows.
            if (NoHW) MessageBox.Show("Device not Found!", "CHECK -> Hardware", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (ErHW) MessageBox.Show(ErrMsg, "CHECK -> Hardware", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (NoDB) MessageBox.Show("DataBase 'octadb.db' not found in path: \n" + _pDocuments + _pDocumentsSubFld +"\\db\\", "CHECK -> DB Exist", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (VeDB) MessageBox.Show(ErrMsg, "CHECK -> DB Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (NoBK) MessageBox.Show(ErrMsg, "DO -> DB Backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (NoSetDb) MessageBox.Show("DataBase 'dbSettings.db' not found in path: \n" + _pDocuments + _pDocumentsSubFld + "\\db\\", "CHECK -> DB Exist", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Creates a fresh docked TabControl, hooks its selection handler and adds it to panelMain,
        /// then hands over to StartControls2 for the content.
        /// </summary>
        public void StartControl()
        {
            // The user controls are taken off the panel before the new TabControl is added to it.
            GlobalVar.Unload_Controls(panelMain);

            TabControl2 = new TabControl();
            TabControl2.Dock = DockStyle.Fill;
            TabControl2.SelectedIndexChanged += new EventHandler(TabControl2_SelectedIndexChanged);
            panelMain.Controls.Add(TabControl2);

            StartControls2();

        }

        /// <summary>
        /// The order matters: translation tables are loaded before the buttons and tabs that call
        /// Traduci, and the fallback Project tab is added last, only when no project database is
        /// listed.
        /// </summary>
        public void StartControls2()
        {
            GlobalVar.Unload_Controls(panelMain);
            SvuotaTabControl();
            PreLoadData();
            LoadAppButtonControl();
            LoadOctaInterface("PRJ");
            this.LoadSettingWithNoProjectDB();
        }

        private void LoadSettingWithNoProjectDB()
        {
            // With no project database listed, a single Project tab is added so the user still has
            // a page to work from; its name, text and Tag are all the same string.
            if (GlobalVar.DBlist.Count == 0)
            {
                string itemTag = "Project";
                TabPage tpp = new TabPage(itemTag);
                tpp.Name = itemTag;
                tpp.Tag = itemTag;
                tpp.Click += new EventHandler(tp_click);
                TabControl2.TabPages.Add(tpp);
                this.LoadUC(tpp.Tag.ToString(), true);
            }
        }

        /// <summary>
        /// Refreshes the UI after a change such as a new language: the menu is rebuilt only when it
        /// already holds controls, and every tab title is translated again.
        /// </summary>
        private void ReStartInterface()
        {
            if (panelMnu.Controls.Count > 0)
            {
                this.InitControls(true);
            }

            if (TabControl2 != null)
            {
                foreach (Control tpp in TabControl2.TabPages)
                {
                    // Each tab page's Tag is passed to Traduci as the key for its title, so every
                    // tab added to TabControl2 must carry a non-null Tag.
                    tpp.Text = this.Traduci(tpp.Text, tpp.Tag.ToString());
                }
            }
        }

        private void LoadOctaInterface(string _appName)
        {
            try
            {
                LoadTabControl(_appName);

                // The onload flag is cleared only after LoadTabControl returns without throwing;
                // on an exception the message is shown and the flag keeps its value.
                this.ctlOnload = false;
                TabControl2.Refresh();
            }
            catch (Exception lex)
            {
                MessageBox.Show(lex.Message);
            }
            
        }

        /// <summary>
        /// Each live control first saves its reference data; the map control is then closed and an
        /// open service form is closed. Any error is logged under Main and not rethrown, so the
        /// caller goes on.
        /// </summary>
        private void CloseOldControls()
        {
            try
            {
                if( uc_Mp != null ) 
                { 
                    uc_Mp.SaveReferenceCtlMappa(); 
                    uc_Mp.CloseCtlMappa(); 
                }

                if( uc_D != null )
                {
                    if( uc_D.OpenServiceForm == true )
                    {
                        uc_D.CloseFormService();
                    }
                }

                if (uc_G != null) uc_G.SaveReferenceCtlGrid();

                if (uc_M != null) uc_M.SaveReferenceCtlSpectrum();
                
            }
            catch (Exception lex)
            {
                string msg = "fMain (CloseOldControls): " + lex.Message + "\n" + lex.StackTrace;
                Log(msg, "Main");
            }
        }

        /// <summary>
        /// Holds the button texts for one tblSysApplicazioni row: the raw column values in the org
        /// fields and the processed texts in the other two.
        /// </summary>
        public struct btStrings {
            public string shortDes;
            public string longDes;
            public string orgLongDes;
            public string orgShortDes;
        }

        public List<btStrings> listDscButtons;
        /// <summary>
        /// Reads all tblSysApplicazioni rows ordered by Sequenza into a new listDscButtons, one
        /// btStrings per row. Column 1 gives the short text and column 2 the long text, each split
        /// on '§'.
        /// </summary>
        private void LoadDscButtons(ref int _cntR)
        {
            SQLiteConnection cnSQL = new SQLiteConnection("Data Source =" + GlobalVar.DBlist[GlobalVar._idxDBlist]._path);
            try
            {

                cnSQL.Open();
                string query = "Select * from tblSysApplicazioni ORDER BY Sequenza";

                using (DALUtility dal = new DALUtility())
                {
                    int _cnt = Convert.ToInt32(dal.GetScalarFromDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT COUNT(*) FROM tblSysApplicazioni", DALUtility.eTipoParam.Stringa, null, null));
                    using (SQLiteCommand cmd = new SQLiteCommand(query, cnSQL))
                    {
                        using (SQLiteDataReader dr = cmd.ExecuteReader()) {
                            listDscButtons = new List<btStrings>();
                            // One struct local is reused for every row; because btStrings is a
                            // value type, Add stores a copy, so later rows do not change entries
                            // already in the list.
                            btStrings btStrings;
                            btStrings.shortDes = "";
                            btStrings.longDes = "";
                            btStrings.orgLongDes = "";
                            btStrings.orgShortDes = "";

                            while (dr.Read())
                            {
                                string[] shortDes = dr[1].ToString().Split('§');
                                string[] longDes = dr[2].ToString().Split('§');
                                btStrings.orgLongDes = dr[2].ToString();
                                btStrings.orgShortDes = dr[1].ToString();

                                // Every pass assigns rather than appends, so the field ends
                                // holding only the last segment: "A§B" gives "A\r\n" on the first
                                // pass and then "B".
                                int index = 0; 
                                foreach (string item in shortDes)
                                {
                                    index++;
                                    if (shortDes.Count() > 1)
                                    {
                                        if (index != shortDes.Count())
                                        {
                                            btStrings.shortDes = item + "\r\n";
                                        }
                                        else btStrings.shortDes = item;
                                    }
                                    else btStrings.shortDes = item;
                                }

                                index = 0;
                                foreach (string item in longDes)
                                {
                                    index++;
                                    if (longDes.Count() > 1)
                                    {
                                        if (index != longDes.Count())
                                        {
                                            btStrings.longDes = item + "\r\n";
                                        }
                                        else btStrings.longDes = item;
                                    }
                                    else btStrings.longDes = item;
                                }

                                listDscButtons.Add(btStrings);
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, so the caller handles any database error.
                throw;
            }
        }

        Button[] b;
        /// <summary>
        /// Iterates the button array filled by LoadAppButtonControl; it must be called after that
        /// array exists, since foreach on a null array throws.
        /// </summary>
        public void EnableAllAppButton()
        {
            foreach (Button bx in b)
            {
                bx.Enabled = true;
            }
        }

        public void DisableAllAppButton()
        {
            foreach (Button bx in b)
            {
                bx.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the side menu from tblSysApplicazioni: it counts the rows, sizes the button array
        /// to that count, then creates one button per row in Sequenza order. Nothing is built when
        /// no project database is listed.
        /// </summary>
        private void LoadAppButtonControl()
        {
            if (GlobalVar.DBlist.Count > 0)
            {
                SQLiteConnection cnSQL = new SQLiteConnection("Data Source =" + GlobalVar.DBlist[GlobalVar._idxDBlist]._path);
                try
                {
                    cnSQL.Open();

                    string query = "Select * from tblSysApplicazioni ORDER BY Sequenza";

                    using (DALUtility dal = new DALUtility())
                    {
                        int _cnt = Convert.ToInt32(dal.GetScalarFromDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT COUNT(*) FROM tblSysApplicazioni", DALUtility.eTipoParam.Stringa, null, null));
                        using (SQLiteCommand cmd = new SQLiteCommand(query, cnSQL))
                            using (SQLiteDataReader dr = cmd.ExecuteReader()) {


                                int jthButton = 0;
                                // The first button sits at y = 55 and each next one is hAppButton
                                // lower; with the default height of 50, the third button lands at
                                // 55 + 2 × 50 = 155.
                                int yAxisBtLoc = 0 + 55;

                                // Array.Resize creates the array when b is still null and keeps
                                // existing elements when it is not.
                                Array.Resize(ref b, _cnt);
                                while (dr.Read())
                                {
                                    // Create the buttons: b.
                                    b[jthButton] = new Button();
                                    b[jthButton].Name = "btn_" + dr[1].ToString();

                                    // AccessibleName stores the raw column 1 value and the
                                    // translated column 2 text joined by '|', for code that reads
                                    // both back from the button.
                                    b[jthButton].AccessibleName = dr[1].ToString() + "|" + this.Traduci(dr[2].ToString(), dr[1].ToString());

                                    // A newline in the database value becomes the platform line
                                    // break, so a label can span two lines on the button.
                                    b[jthButton].Text = dr[1].ToString().Replace("\n", Environment.NewLine);
                                    b[jthButton].Tag = dr[1].ToString();
                                    b[jthButton].Size = new System.Drawing.Size(wAppButton, hAppButton);
                                    b[jthButton].Location = new System.Drawing.Point(0, yAxisBtLoc);

                                    b[jthButton].FlatStyle = FlatStyle.Flat;
                                    b[jthButton].FlatAppearance.BorderSize = 0;
                                    b[jthButton].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                                    b[jthButton].Font = new Font("Segoe UI", 9, FontStyle.Regular);

                                    // Solo il primo bottone resta abilitato
                                    if (jthButton > 0) b[jthButton].Enabled = false;

                                    panelMnu.Controls.Add(b[jthButton]);
                                    // All buttons share one click handler; the Tag set above
                                    // carries the raw column 1 value.
                                    b[jthButton].Click += new EventHandler(btnApphdlr_click);

                                    yAxisBtLoc += hAppButton;
                                    jthButton++;
                                }
                            }
                    }
                }
                catch (Exception lex)
                {
                    string msg = "fMain (LoadAppButtonControl): " + lex.Message + "\n" + lex.StackTrace;
                    Log(msg, "Main");
                }
                finally
                {
                    // The connection is closed in finally, so it is released whether or not the
                    // button loop failed.
                    cnSQL.Close();
                }
            }
        }

        /// <summary>
        /// Replaces GlobalVar.DSocta with an empty DataSet, then loads the dictionary, language and
        /// translated-string tables and calls InitTrad. Errors are logged under ERRORE and not
        /// rethrown, so the rest of StartControls2 goes on even without translations.
        /// </summary>
        private void PreLoadData()
        {

            using (DataAccessLayer.DALUtility dal = new DataAccessLayer.DALUtility())
            {
                try
                {
                    GlobalVar.DSocta = new DataSet();
                    dal.SetDataTable("dtTrad_Dizionario", GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT * FROM tblTrad_Dizionario");
                    dal.SetDataTable("dtTrad_Lingue", GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT * FROM tblTrad_Lingue");
                    dal.SetDataTable("dtTrad_StringheTradotte", GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT * FROM tblTrad_StringheTradotte");
                    InitTrad();
                }
                catch (Exception lex)
                {
                    string msg = this.Name + " -> PreLoadData: " + lex.Message + "\n" + lex.StackTrace;
                    Log(msg, "ERRORE");
                }
            }
        }
    }
}

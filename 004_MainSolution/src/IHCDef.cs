/*
 * Holds the program's fixed names and values in one place: file and directory names, splitter
 * distances, colours and cursors for measure points, and key names and defaults for the settings
 * file. It also holds network timeouts, ports and the result strings of a network exchange,
 * display texts for each setting's states, and the keys, defaults and limits of the project file.
 * Every member is a const or static field, so none of them needs an instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MainSolution
{
    public class IHCDef
    {
        // Files name
        public const string logFilename = "OCTA-log.txt";
        public const string configFilename = "IHC-settings.xml";

        // Splitters absolute Distance
        public const int splitterDistanceUp = 120;
        public const int splitterDistanceDownIHC = 353;
        public const int splitterDistanceDownMAP = 353;

        // Directory names
        public const string dirName_Backup = "backup";
        public const string dirName_Pictures = "pictures";
        public const string dirName_Report = "report";
        public const string dirName_Work = "work";

        // Settings window Tab Index
        public const int settingsTabIndex_Network = 1;

        // Measure point
        public static Color EntranceColor = Color.Yellow;
        /// <summary>
        /// These are static fields rather than const because Color and Cursor values cannot be
        /// compile-time constants in C#. They are public and not readonly, so any code can reassign
        /// them.
        /// </summary>
        public static Color FreeFieldColor = Color.Lime;
        public static Color InHouseColor = Color.Red;
        public static Cursor cursor_move = Cursors.NoMove2D;
        public static Cursor cursor_select = Cursors.Cross;
        public static Cursor cursor_idle = Cursors.Default;
        public static Cursor cursor_wait = Cursors.WaitCursor;
        public const PointType defaultPointType = PointType.Circle;
        public static Color defaultPointColor = Color.Red;
        public const int defaultPointDimension = 30; // in pixel
        public const int defaultPointScale = 1;
        public const int defaultLocationValue = 100; //percent

        // Ini file params names
        public const string cfgName_SettingsFileVersion = "SettingsFileVersion";
        /// <summary>
        /// Key names of the settings file. The defaults that follow are kept as strings, with flags
        /// written as "1" or "0".
        /// </summary>
        public const string cfgName_AppendLog = "AppendLog";
        public const string cfgName_NewMeasConfirm = "NewMeasureConfirmation";
        public const string cfgName_UseCamera = "UseCamera";
        public const string cfgName_Instrument = "Instrument";
        public const string cfgName_Camera = "Camera";
        public const string cfgName_IHCfolder = "IHC";

        public const string default_AppendLog = "1";
        public const string default_NewMeasConfirm = "1";
        public const string default_DemoMode = "0";
        public const string default_UseCamera = "0";
        public const string default_Camera = "192.168.42.1";

        // TCP params
        public const int tcp_measConnectTimeout = 1000;
        public const int tcp_measReadTimeout = 1000;
        /// <summary>
        /// The camera has a longer connect timeout than the measuring device and a separate
        /// pre-read timeout alongside its read timeout.
        /// </summary>
        public const int tcp_camConnectTimeout = 3000;
        public const int tcp_camPreReadTimeout = 5000;
        public const int tcp_camReadTimeout = 3000;
        public const int tcp_measPort = 1893;
        public const int tcp_camPort = 7878;

        public const string tcpResult_ConnectionError = "Error Conn";
        public const string tcpResult_SendingError = "Error Send";
        public const string tcpResult_ReceptionError = "Error Recv";
        public const string tcpResult_AnswerError = "Error Answ";
        public const string tcpResult_NoMeasureError = "";
        /// <summary>
        /// The connection, sending, reception and answer error strings all start with this prefix,
        /// so a test on the prefix matches any of them.
        /// </summary>
        public const string tcpResult_ErrorPrefix = "Error";

        // Ini file main strings
        public const string strNewProject = "New Project";
        public const string strLoadProject = "Load Project";
        public const string strCloseProject = "Close Project";

        /// <summary>
        /// Each setting has a pair of display texts, one for each state, with the meaning given in
        /// brackets.
        /// </summary>
        public const string strDemoModeOn = "ON (Measures and pictures names are fictives)";
        public const string strDemoModeOff = "OFF (Measures and pictures names are those of the devices used)";

        public const string strAppendLogOn = "ON (The log file will never be cancelled. New data will be appended to it)";
        public const string strAppendLogOff = "OFF (A new log file will be created at each software startup)";

        public const string strNewMeasConfirmOn = "ON (A pop-up will be displayed to ask confirmation for a new measure creation)";
        public const string strNewMeasConfirmOff = "OFF (New measure will be created without displaying pop-up before)";

        public const string strUseCameraYes = "YES (The picture name will be requested to the camera)";
        public const string strUseCameraNo = "NO (The picture name will not be requested to the camera)";

        /// <summary>
        /// Starts with a line break, so the text appears on its own line after whatever precedes
        /// it.
        /// </summary>
        public const string strSelectNewPrjsFolder = "\nSelect a new Projects Folder for IHC.";


        // PointInfo.ini file params
        public const string prjFileName_ProjectFileVersion = "ProjectFileVersion";

        /// <summary>
        /// Key names of the project file. The image-level keys below reuse some of the same text,
        /// such as "PointData", so the key text alone does not tell the two apart.
        /// </summary>
        public const string prjFileName_ProjectName = "ProjectName";
        public const string prjFileName_Place = "Place";
        public const string prjFileName_Company = "Company";
        public const string prjFileName_Operator = "Operator";
        public const string prjFileName_PointData = "PointData";
        public const string prjFileName_ImagesNumber = "ImagesNumber";
        public const string prjFileName_Image = "Image";

        public const string prjFileName_Image_PointData = "PointData";
        public const string prjFileName_Image_MeasuresNumber = "MeasuresNumber";
        public const string prjFileName_Image_MeasureData = "MeasureData";

        public const string default_ProjectName = "ProjectName";
        public const string default_Place = "Place";
        public const string default_Company = "Company";
        public const string default_Operator = "Operator";
        public const string default_PointData = "";
        /// <summary>
        /// Images per project range from 0 to 1, with a default of 1.
        /// </summary>
        public const int default_ImagesNumber = 1;
        public const int min_ImagesNumber = 0;
        public const int max_ImagesNumber = 1;
        public const string default_Image = "";

        public const string default_Image_PointData = "";
        /// <summary>
        /// Measures per image range from 0 to 100, starting at 0.
        /// </summary>
        public const int default_Image_MeasuresNumber = 0;
        public const int min_Image_MeasuresNumber = 0;
        public const int max_Image_MeasuresNumber = 100;
        public const string default_Image_MeasureData = "";

        /// <summary>
        /// Captions of the info labels. Some match project key texts, but they are separate
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        public const string labelInfo_Project = "Project";
        public const string labelInfo_Place = "Place";
        public const string labelInfo_Level = "Level";
        public const string labelInfo_Company = "Company";
        public const string labelInfo_Operator = "Operator";
        public const string labelInfo_Image = "Image";
        public const string labelInfo_Note = "Note";
        public const string labelInfo_Antenna = "Antenna";
        public const string labelInfo_Type = "Type";
        public const string labelInfo_Offset = "Offset";
    }
}

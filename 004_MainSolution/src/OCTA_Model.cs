using System;
using System.Windows.Forms;

namespace MainSolution
{
    public enum TraceState
    {
        ON,
        OFF
    }
    public enum TraceMeas
    {
        /// <summary>
        /// Unassigned marks a trace whose measurement name is defined by the user, not one of the
        /// S-parameters or Z.
        /// </summary>
        Unassigned,		//----- User defined meas name 
        S11,
        S21,
        S12,
        S22,
        Z,
        // spectrum trace modes (fMain.SpectrumCommands.cs sends tmMax/tmMedia/tmAverage/tmClear as trace bits)
        TraceMeasContinuous,
        TRACE_MIN,
        tmMax,
        tmMedia,
        tmAverage,
        tmClear
    }
    public enum TraceFormat
    {
        Unassigned,
        LogMag,
        Smith,
        Phase,
        Delay,
        Polar,
        LinMag,
        SWR,
        Real,
        Imm,
        InvSmith,
        UnPhase
    }
    public enum TraceDisplayMode
    {
        Data,
        Reference,
        DataAndReference,
        DataMinusReference
    };
    public enum Sweep_Mode
    {
        CPsearch,
        LISTsearch,
        Sweep_TowardInfo      // tunes the channels around TetraChannel (fMain.ManualTetra.cs)
    };
    public enum TracePwrUnits
    {
        dBm,
        mWatt,
        dB,
        Watt,
        dBµV,
        dBµV_m,
        CPdBm,
        percent,
        PLOT_CNR
    };
    public enum MODEPAN
    {
        Generic = 0,
        TETRA,
        DMR,
        PMR
    }
    public enum ModeWork
    {
        Manual,
        Auto
    }
    public enum CP_Mode
    {
        MAX,
        AVG2,
        Rotor = 1             // 0 not selected, 1 rotor, 2 stepper (ctlSetup.PresetsAndRotor.cs)
    }
    public enum CP_Table
    {
        Disable,
        Small,
        Large
    }
    public enum CP_View
    {
        Disable,
        Single,
        Multi
    }
    public enum IncrDirection
    {
        Up,
        Down
    }
    public enum SettingsXmlFieldTypes
    {
        generic,
        boolean,
        integer,
        floating
    };
    /// <summary>
    /// These members are named constants that share one enum. IndexCell values are cell positions
    /// and others are counts or hertz, so the numbers are not in order and must not be renumbered.
    /// </summary>
    public enum VAR
    {
        NUMBERNEIGHBOUR = 32,
        /// <summary>
        /// 25000 Hz, the 25 kHz spacing that the name states.
        /// </summary>
        DIST_25KHz = 25000,
        NPOINT_CONSTELLATION = 401,
        SPECTRUMPOINT_SMALL = 512,
        IndexCellCH = 0,
        IndexCellFREQ = 1,
        IndexCellTETRAINFO = 3,
        IndexCellN1 = 9
    }
    public enum EncodingTypes
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value is not a valid encoding.
        /// </summary>
        ENC_NO_ENCODING = 1,
        ENC_ASCII7BIT = 2,
        Unicode = 3,
        ENCODING_UTF32 = 4
    }
    public struct StationContact
    {
        public int Frequency;
        public string Text;
        public int OCTAIdx;
        public int DispColorR;
        public int DispColorG;
        public int DispColorB;
    }
    public enum DownLinkUsage
    {
        Unallocated,
        Assigned,
        Control,
        Reserved,
        Traffic,
        // usage codes of the decoded cell, in the order of the FLAGS bits 4..64 (fMain.VnaThreadLoop.cs)
        T_MOBILE_VOICE,
        T_MOBILE_DATA,
        T_TMO,
        T_DMO,
        T_GATEWAY
    }
    public enum EditType
    {
        Create,
        Edit,
        EditInsert
    }
    public struct PowerMeasureStruct
    {
        public double DistX;
        public double DistY;
        public double Dist;
        public double Phase;
        public double MeasPower;
        public double RefPower;
    }
    /// <summary>
    /// The encoded-slot modes start at 129 and go on to 130. Their values have to match what the
    /// receiving side expects, not their place in the list.
    /// </summary>
    public enum _OCTA_DATAXFER_MODE
    {
        STD_XFER = 0,
        PLAY_FILE,
        REC_DATA,
        PLAY_ENCODED_SLOT = 129,
        REC_ENCODED_SLOT
    }
    public enum _OCTA_STRINGS_TYPES
    {
        NONE_STR = 0,
        MAIN_DIR_PATH,
        PLAY_FILE_NAME
    }
    /// <summary>
    /// The order gives each code's value from GL_ALL_VALUES = 0 upward. Adding a member in the
    /// middle shifts every later code.
    /// </summary>
    public enum _OCTA_HWFILE_CODES
    {
        GL_ALL_VALUES = 0,			// all values processing code
        GL_FREQ_OFS_HZ,				// (Hz) Offset frequency value that applies to subsequent operations for GL_FREQ_OFS
        GL_ANTIALIAS_FILTER_BW,		// (Hz) Hw bandwidth filter the signal for dsp
        GL_POWERCHANNEL_FREQ_BW,	// (Hz) Frequency bandwidth of the channel for the measure of power
        GL_WINDOW_TYPE,				// Window type for the acquisition
        GL_LEVEL_OFS_DB,                // (dB) Applies to subsequent operations for OCTA_LEVEL_OFS
        GL_ACQUISITION_MODE,            // Acquisition mode - one packet or continuos
        GL_TETRA_FERR_THR,              // tetra frequency error threshold
        GL_REC_DURATION_TIME,           // recording time - time of record
        GL_REC_BUFFER_TIME,             // recording/playing time of single sampling HW file in RAM
        GL_LOG_FILE_TYPE,               // log file type (not used)
        GL_POWERCHANNEL_FREQ_STEP       // (Hz) Frequency bandwidth of the channel for the measure of power
    }
    public enum PointType
    {
        Circle,
        Rectangle,
        Elipse
    }
    public enum PowerPlotStarPosition
    {
        Begin,
        End,
        Original
    }
    public enum ProjectOperation
    {
        NewProject,
        LoadProject,
        CloseProject
    }
    public enum SplitterPosition
    {
        Change,
        Down,
        Up
    }
    public struct TETRAInfoStruct
    {
        public string PICode;					// Prediction code in decimal
        public string PS;						// Packet Sound
        public string RadioText;				// Text
        /// <summary>
        /// Counts the valid entries in ConstellationIQData, leaving out the first cell, which
        /// carries no useful data.
        /// </summary>
        public int ConsellationDataLength;		// effettivo numero di celle contenenti dati validi
        										// escludo la prima che non fornisce informazioni di interesse
        public float[] ConstellationIQData;		// IQData array
    }
    public enum PointInfo
    {
        ID,
        Level,
        Lac,
        ID_Lev,
        ID_LAC,
        Lev_Lac,
        ID_Lev_Lac
    }

    /// <summary>
    /// Passes a log line together with a prefix that marks where it came from.
    /// </summary>
    public delegate void Delegate_Log(string line, string prefix);
}

/*
 * Shared data types: plain containers for the tetra_* cell, neighbour and statistics records,
 * per-channel activation and tuning arrays, and front-end control records. A FrontEndObj pairs an
 * I2CCommand and EEpromSettings with a ServiceValue, whose unit decides whether the value is kept
 * as rounded whole hertz or as a dB double. FrontEndgroup appends such objects while growing three
 * IntParameter arrays in step with its list. ServiceFormInterface, DebugFormInterface and
 * HwCommandInterface only store delegates handed in by their creator, so a consumer can call back
 * through one object. EvrivexStatistic keeps running extremes, smoothed values and a sample list,
 * and needs RestartCalc before its first sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using Microsoft.Win32;

namespace MainSolution
{
    #region Interfaces
    /// <summary>
    /// Only stores a real/imaginary pair; no arithmetic is defined on it.
    /// </summary>
    public class BasicCplx
    {
        public double Real;
        public double Imag;

        public BasicCplx(double re, double im)
        {
            Real = re;
            Imag = im;
        }
    }
    #endregion
    #region TetraInfo

    public class tetra_main
    {
        public uint _dl_usage;
        public uint _cc;
        public uint _tn;
        public uint _fn;
        public uint _mn;
        public uint _mcc;
        public uint _mnc;
        public uint _main_carrier;
        public uint _dl_freq;
        public uint _ul_freq;
        public uint _num_of_ssch;
        public uint _ms_txpwr_max_cell;
        public uint _rxlev_access_min;
        public uint _la;
        public uint _nadjCells;

        /// <summary>
        /// Explicit zeroing gives the same values the uint fields would get by default.
        /// </summary>
        public tetra_main()
        {
            _dl_usage = 0;
            _cc = 0;
            _tn = 0;
            _fn = 0;
            _mn = 0;
            _mcc = 0;
            _mnc = 0;
            _main_carrier = 0;
            _ul_freq = 0;
            _dl_freq = 0;
            _num_of_ssch = 0;
            _ms_txpwr_max_cell = 0;
            _rxlev_access_min = 0;
            _la = 0;
            _nadjCells = 0;
        }
    }

    /// <summary>
    /// Six arrays of fixed length 32, allocated together; any index above 31 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public class tetra_neighbour
    {
        public uint[] _main_carrier;
        public uint[] _dl_freq;
        public uint[] _ul_freq;
        public uint[] _mcc;
        public uint[] _mnc;
        public uint[] _la;

        public tetra_neighbour()
        {
            _main_carrier = new uint[32];
            _dl_freq = new uint[32];
            _ul_freq = new uint[32];
            _mcc = new uint[32];
            _mnc = new uint[32];
            _la = new uint[32];
            // New uint arrays are already zero, so this loop leaves their contents unchanged.
            for (uint i = 0; i < 32; i++)
            {
                _main_carrier[i] = 0;
                _dl_freq[i] = 0;
                _ul_freq[i] = 0;
                _mcc[i] = 0;
                _mnc[i] = 0;
                _la[i] = 0;
            }
        }
    }

    public class tetra_statistics
    {
        public long _totslot;
        public double _berr;
        public double _ferr;

        public tetra_statistics()
        {
            _totslot = 0;
            _berr = 0;
            _ferr = 0;
        }
    }

    public class TetraInfo
    {
        public int ID;
        public int NET;
        public tetra_main main;
        public tetra_neighbour neighbours;
        public tetra_statistics statistics;
        public byte FLAGS;
        public double DEG;
        public double LEV;
        public uint FreqScan;
        public double[] OCTADEGDB;

        /// <summary>
        /// The three sub-objects always exist after construction, while OCTADEGDB stays null until
        /// a caller assigns it.
        /// </summary>
        public TetraInfo()
        {
            main = new tetra_main();
            neighbours = new tetra_neighbour();
            statistics = new tetra_statistics();
            NET = 0;
        }
    }

    #endregion
    #region Serv_var and receiver

    public class SubReceiverInfo
    {
        public bool[] isActive;
        public double[] tuningFreq;
        public short[] BwIdx;
        public short[] CP_TimeSub;
        public bool[] TrigEnable;
        public double[] TrigValue;
        public short[] TrigTimeout;

        /// <summary>
        /// With len of zero or less every array stays null, so any indexed access on such an
        /// instance throws NullReferenceException.
        /// </summary>
        public SubReceiverInfo(int len)
        {
            if (len <= 0)
                return;
            isActive = new bool[len];
            tuningFreq = new double[len];
            BwIdx = new short[len];
            CP_TimeSub = new short[len];
            TrigEnable = new bool[len];
            TrigValue = new double[len];
            TrigTimeout = new short[len];
            // Each channel starts inactive with its trigger disabled; BwIdx, TrigValue and
            // TrigTimeout get the fixed defaults 6, -100 and 5.
            for (int i = 0; i < len; i++)
            {
                isActive[i] = false;
                tuningFreq[i] = 0;
                BwIdx[i] = 6;
                CP_TimeSub[i] = 0;
                TrigEnable[i] = false;
                TrigValue[i] = -100;
                TrigTimeout[i] = 5;
            }
        }
    }

    public class RxInfo
    {
        public Byte[] isActive;
        public uint[] tuningFreq;
        public Byte[] isReset;

        /// <summary>
        /// As in SubReceiverInfo, a len of zero or less leaves the arrays null, and ClearReset and
        /// GetResetBits then throw, so callers need len &gt; 0.
        /// </summary>
        public RxInfo(int len)
        {
            if (len <= 0)
                return;
            isActive = new Byte[len];
            tuningFreq = new uint[len];
            isReset = new Byte[len];
            for (int i = 0; i < len; i++)
            {
                isActive[i] = 0;
                tuningFreq[i] = 0;
                isReset[i] = 0;
            }
        }

        /// <summary>
        /// Zeroes every reset flag in place without reallocating, so references to isReset held
        /// elsewhere see the cleared values.
        /// </summary>
        public void ClearReset()
        {
            Array.Clear(isReset, 0, isReset.Length);
        }
        /// <summary>
        /// Packs the flags into a mask where bit i is set when isReset[i] is nonzero; for example
        /// {1, 0, 2} gives binary 101, i.e. 5. C# masks a uint shift count to five bits, so only
        /// the first 32 entries map to distinct bits and index 32 would land on bit 0 again.
        /// </summary>
        public uint GetResetBits()
        {
            uint ret = 0;
            for (int i = 0; i < isReset.Length; i++)
            {
                uint bit = 1U << i;
                if (isReset[i] > 0)
                    ret |= bit;
            }
            return ret;
        }
    }

    #endregion

    #region FrontEnd
    /// <summary>
    /// Combines an optional I2C command, optional EEPROM settings and a code with a ServiceValue;
    /// the value, format, unit and type properties all read through to that ServiceValue.
    /// </summary>
    public class FrontEndObj
    {

        /// <summary>
        /// These match units ServiceValue recognises: "Hz" as a frequency type and "dB" as the
        /// amplitude type.
        /// </summary>
        public const string defaultFreqUnit = "Hz";
        public const string defaultAmpUnit = "dB";

        public I2CCommand command;
        public EEpromSettings eesettings;
        public uint code;
        ServiceValue val;

        public FrontEndObj()
        {
            command = null;
            eesettings = null;
            // The default object has an all-ones code and an empty-unit ServiceValue, so Value
            // reads 0 and writes to it are ignored.
            code = 0xFFFFFFFF;
            val = new ServiceValue();
        }

        /// <summary>
        /// d, u and v go to the ServiceValue constructor, so u decides how Value is stored.
        /// </summary>
        public FrontEndObj(I2CCommand cmd, EEpromSettings ees, uint c, string d, string u, Double[] v)
        {
            command = null;
            // The fresh I2CCommand is overwritten right away, so command ends up as the caller's
            // own instance and changes made through either reference are seen by both.
            if (cmd != null)
            {
                command = new I2CCommand();
                command = cmd;
            }
            eesettings = null;
            // eesettings likewise ends up as the caller's instance rather than a copy.
            if (ees != null)
            {
                eesettings = new EEpromSettings();
                eesettings = ees;
            }
            code = c;
            val = new ServiceValue(d, u, v);
        }

        public double Value { get { return val.Value; } set { val.Value = value; } }
        public string Format { get { return val.Format; } }
        public string Unit { get { return val.Unit; } }
        public string Descr { get { return val.Descr; } }
        public bool IsFrequencyType { get { return val.IsFrequencyType(); } }
        public bool IsAmplitudeType { get { return val.IsAmplitudeType(); } }
    }

    /// <summary>
    /// Keeps one numeric value whose storage depends on the unit: Hz, kHz or MHz store a rounded
    /// whole-hertz Int64, "dB" stores a double, and any other unit stores nothing.
    /// </summary>
    public class ServiceValue
    {
        private string unit;
        private Int64[] ivalue;
        private Double[] fvalue;

        public ServiceValue()
        {
            // Unit goes from null to "" here, so the setter runs and also clears Format.
            Descr = "";
            Unit = "";
            Format = "";
            ivalue = null;
            fvalue = null;
        }

        /// <summary>
        /// Unit is assigned first because IsFrequencyType and IsAmplitudeType read it to pick the
        /// storage.
        /// </summary>
        public ServiceValue(string d, string u, Double[] v)
        {
            Descr = d;
            Unit = u;
            ivalue = null;
            fvalue = null;
            // A null v allocates no storage, so Value then always reads 0 and ignores writes. A
            // non-null but empty v allocates storage that holds 0.
            if (v != null)
            {
                if (IsFrequencyType())
                {
                    ivalue = new Int64[1];
                    ivalue[0] = 0;
                }
                else if (IsAmplitudeType())
                {
                    fvalue = new Double[1];
                    fvalue[0] = 0.0;
                }
                // Only the first element of v is used; further elements are ignored.
                if (v.Length > 0)
                    Value = v[0];
            }
        }

        /// <summary>
        /// Writes are converted to hertz and rounded for frequency units, stored unchanged for dB,
        /// and dropped otherwise. Reads convert the stored hertz back into Unit.
        /// </summary>
        public double Value
        {
            set
            {
                if (IsFrequencyType())
                {
                    if (ivalue != null)
                        ivalue[0] = SetFrequency(value);
                }
                else if (IsAmplitudeType())
                {
                    if (fvalue != null)
                        fvalue[0] = value;
                }
            }
            get
            {
                Double v = 0;
                if (IsFrequencyType())
                {
                    if (ivalue != null)
                        v = GetFrequency(ivalue[0]);
                }
                else if (IsAmplitudeType())
                {
                    if (fvalue != null)
                        v = fvalue[0];
                }
                return v;
            }
        }
        /// <summary>
        /// The setter is private, so the unit, and with it the storage kind, is fixed at
        /// construction.
        /// </summary>
        public string Unit
        {
            private set
            {
                if (unit != value)
                {
                    unit = value;
                    // MHz with six decimals and kHz with three both show down to 1 Hz, matching
                    // the whole-hertz storage; dB shows one decimal.
                    if (unit == "MHz")
                        Format = "###0.000000";
                    else if (unit == "kHz")
                        Format = "###0.000";
                    else if (unit == "Hz")
                        Format = "###0";
                    else if (unit == "dB")
                        Format = "##0.0";
                    else
                        Format = "";
                }
            }
            get { return unit; }
        }
        public string Format { private set; get; }
        public string Descr { private set; get; }
        /// <summary>
        /// Floor(x + 0.5) rounds halves upward: 1234.5 becomes 1235, and -2.5 becomes -2.
        /// Convert.ToInt64 throws OverflowException when the result is outside the Int64 range.
        /// </summary>
        private Int64 SetFrequency(double v)
        {
            return Convert.ToInt64(Math.Floor(GlobalVar.FormatToHz(v, Unit) + 0.5));
        }

        private Double GetFrequency(Int64 v)
        {
            return GlobalVar.FormatFromHz(Convert.ToDouble(v), Unit);
        }

        /// <summary>
        /// Exact, case-sensitive comparison, so "db" or "dBm" counts as neither type.
        /// </summary>
        public bool IsAmplitudeType()
        {
            bool ret = false;
            if (Unit == "dB")
                ret = true;
            return ret;
        }

        public bool IsFrequencyType()
        {
            bool ret = false;
            // Only these three exact spellings count as frequency units.
            if (Unit == "Hz" || Unit == "kHz" || Unit == "MHz")
                ret = true;
            return ret;
        }
    }

    public class EEpromSettings
    {
        public Byte eecontrol;
        public Byte eeaddrbytenum;
        public UInt16 eeaddr;
        public UInt16 eelen;

        public EEpromSettings()
        {
            eecontrol = 0;
            eeaddrbytenum = 0;
            eeaddr = 0;
            eelen = 0;
        }

        /// <summary>
        /// eeaddrbytenum keeps only its lowest bit, so 2 becomes 0 and 3 becomes 1. The other
        /// arguments are truncated: eea = 0x12345 gives an eeaddr of 0x2345.
        /// </summary>
        public EEpromSettings(int eec, int eeanb, int eea, int eel)
        {
            eecontrol = (Byte)(eec & 0xFF);
            eeaddrbytenum = (Byte)(eeanb & 0x01);
            eeaddr = (UInt16)(eea & 0xFFFF);
            eelen = (UInt16)(eel & 0xFFFF);
        }
    }

    /// <summary>
    /// Holds a chip id, chip select, two payload bytes and read/active-low flags, with Control as
    /// the combined addressing byte that Update matches on.
    /// </summary>
    public class I2CCommand
    {
        private Byte chipId;
        private Byte chipSel;
        public Byte[] data;
        private bool read;
        private bool activeLow;
        private Byte control;

        public I2CCommand()
        {
            chipId = 0;
            chipSel = 0;
            data = new Byte[2];
            Array.Clear(data, 0, data.Length);
            activeLow = false;
            read = false;
            control = 0;
        }

        public I2CCommand(Byte id, Byte cs, Byte p0, Byte p1, bool isRead, bool isActiveLow)
        {
            // id keeps 4 bits and cs keeps 3, so control fits in 7 bits; id 0x5 with cs 0x2 gives
            // (5 << 3) | 2 = 0x2A, and an id of 0x1F is first cut to 0x0F.
            chipId = (Byte)(id & 0x0F);
            chipSel = (Byte)(cs & 0x07);
            data = new Byte[2];
            data[0] = p0;
            data[1] = p1;
            activeLow = isActiveLow;
            read = isRead;
            control = (Byte)((chipId << 3) | chipSel);
        }

        /// <summary>
        /// Copies the payload bytes into a new array, so Update on the copy does not alter the
        /// source's data.
        /// </summary>
        public I2CCommand(I2CCommand cmd)
        {
            chipId = cmd.ChipId;
            chipSel = cmd.ChipSel;
            data = new Byte[2];
            activeLow = cmd.ActiveLow;
            data[0] = cmd.P0;
            data[1] = cmd.P1;
            read = cmd.Read;
            control = cmd.Control;
        }

        /// <summary>
        /// Returns false and changes nothing unless cmd has the same Control byte. Otherwise it
        /// clears the bits of cmd.P0/P1 in data when disabling an active-high command or enabling
        /// an active-low one, and sets them in the other two cases. Polarity comes from cmd, not
        /// from this object. Example: data[0] = 0xF0 and cmd.P0 = 0x30, active-high: disable gives
        /// 0xC0, enable leaves 0xF0.
        /// </summary>
        public bool Update(bool enable, I2CCommand cmd)
        {
            if (control != cmd.Control)
                return false;

            uint mod;
            if ((cmd.ActiveLow && enable == true) || (!cmd.ActiveLow && !enable))
            {
                mod = data[0];
                mod &= ~(uint)(cmd.P0);
                data[0] = (Byte)(mod & 0xFF);

                mod = data[1];
                mod &= ~(uint)(cmd.P1);
                data[1] = (Byte)(mod & 0xFF);
            }
            else
            {
                mod = data[0];
                mod |= cmd.P0;
                data[0] = (Byte)(mod & 0xFF);

                mod = data[1];
                mod |= cmd.P1;
                data[1] = (Byte)(mod & 0xFF);
            }

            return true;
        }
        public Byte ChipId { get { return chipId; } }
        public Byte ChipSel { get { return chipSel; } }
        public Byte P0 { get { return data[0]; } }
        public Byte P1 { get { return data[1]; } }
        public Byte Control { get { return control; } }
        /// <summary>
        /// Returns the live array, so writes through it change P0 and P1.
        /// </summary>
        public Byte[] Data { get { return data; } }
        public bool Read { get { return read; } }
        public bool ActiveLow { get { return activeLow; } }
    }

    /// <summary>
    /// frontEndInfo and the three IntParameter arrays start empty and grow by one entry per Add, so
    /// while only Add changes them, index i in each array belongs to frontEndInfo[i].
    /// </summary>
    public class FrontEndgroup
    {

        public IntParameter[] enFrontEnd;
        public IntParameter[] enCalibration;
        public IntParameter[] state;
        public List<FrontEndObj> frontEndInfo;

        public FrontEndgroup()
        {
            enFrontEnd = new IntParameter[0];
            enCalibration = new IntParameter[0];
            state = new IntParameter[0];
            frontEndInfo = new List<FrontEndObj>();
        }
        /// <summary>
        /// Each call copies all existing references into temporaries, reallocates every array one
        /// element longer and copies them back, so a call costs time linear in the group size.
        /// Existing IntParameter objects are kept as the same instances.
        /// </summary>
        public void Add(FrontEndObj currFrontEnd)
        {
            IntParameter[] old_enFrontEnd = new IntParameter[enFrontEnd.Length];
            IntParameter[] old_enCalibration = new IntParameter[enCalibration.Length];
            IntParameter[] old_state = new IntParameter[state.Length];
            {
                for (int i = 0; i < enFrontEnd.Length; i++)
                {
                    // The freshly created IntParameter is replaced at once by the existing
                    // reference; only the reference survives.
                    old_enFrontEnd[i] = new IntParameter();
                    old_enFrontEnd[i] = enFrontEnd[i];
                }
                for (int i = 0; i < enCalibration.Length; i++)
                {
                    old_enCalibration[i] = new IntParameter();
                    old_enCalibration[i] = enCalibration[i];
                }
                for (int i = 0; i < state.Length; i++)
                {
                    old_state[i] = new IntParameter();
                    old_state[i] = state[i];
                }

                int len = 0;
                len = enFrontEnd.Length + 1;
                enFrontEnd = new IntParameter[len];
                len = enCalibration.Length + 1;
                enCalibration = new IntParameter[len];
                len = state.Length + 1;
                state = new IntParameter[len];

                for (int i = 0; i < old_enFrontEnd.Length; i++)
                {
                    enFrontEnd[i] = new IntParameter();
                    enFrontEnd[i] = old_enFrontEnd[i];
                }
                for (int i = 0; i < old_enCalibration.Length; i++)
                {
                    enCalibration[i] = new IntParameter();
                    enCalibration[i] = old_enCalibration[i];
                }
                for (int i = 0; i < old_state.Length; i++)
                {
                    state[i] = new IntParameter();
                    state[i] = old_state[i];
                }

                // The new slot of each array gets its own object; state starts with -1 for its
                // first two arguments where the enable arrays use 0.
                enFrontEnd[old_enFrontEnd.Length] = new IntParameter(0, 0, 1, 10, -1, 1, 1);
                enCalibration[old_enCalibration.Length] = new IntParameter(0, 0, 1, 10, -1, 1, 1);
                state[old_state.Length] = new IntParameter(-1, -1, 1, 10, -1, 1, 1);

                frontEndInfo.Add(currFrontEnd);
            }
        }
    }
    #endregion

    #region ServiceForm and HwCommand

    /// <summary>
    /// Holds the callbacks passed to its constructor unchanged, one public field per delegate, with
    /// no null checks, so invoking a field the creator left null throws.
    /// </summary>
    public class ServiceFormInterface
    {
        public Func<int> _swClose;
        public Func<bool, bool[], int> _fwEnService;
        public Func<double, string, int> _mainSetCenterFrequency;
        public Func<string, double> _mainGetCenterFrequency;
        public Func<double, string, int> _mainSetSpanFrequency;
        public Func<string, double> _mainGetSpanFrequency;
        public Func<int, int> _mainSetCpBandwidth;
        public Func<int> _mainGetCpBandwidth;
        public Func<string, double> _mainGetIf2Frequency;
        public Func<double, string, int> _mainSetIf2Frequency;
        public Func<double> _mainGetReferenceLevel;
        /// <summary>
        /// Each numbered calibration group repeats the pattern of enable, value, unit, set, write
        /// and read callbacks. Group 1 has three value/unit pairs and no set callback, some groups
        /// take an extra bool in set and write, and groups 7 and 11 add a separate disable
        /// callback.
        /// </summary>
        public Func<string, double> _calibGetMk0;
        public Func<bool, string, int> _calibEn1;
        public Func<double> _calibGetValue10;
        public Func<double> _calibGetValue11;
        public Func<double> _calibGetValue12;
        public Func<string> _calibGetUnit10;
        public Func<string> _calibGetUnit11;
        public Func<string> _calibGetUnit12;
        public Func<string, bool, int> _calibWrite1;
        public Func<bool, int> _calibRead1;

        public Func<bool, string, int> _calibEn2;
        public Func<double> _calibGetValue2;
        public Func<string> _calibGetUnit2;
        public Func<string, int> _calibSet2;
        public Func<string, int> _calibWrite2;
        public Func<int> _calibRead2;

        public Func<bool, int> _calibEn3;
        public Func<double> _calibGetValue3;
        public Func<string> _calibGetUnit3;
        public Func<string, bool, int> _calibSet3;
        public Func<string, bool, int> _calibWrite3;
        public Func<int> _calibRead3;

        public Func<bool, int> _calibEn4;
        public Func<double> _calibGetValue4;
        public Func<string> _calibGetUnit4;
        public Func<string, int> _calibSet4;
        public Func<string, int> _calibWrite4;
        public Func<int> _calibRead4;

        public Func<bool, int> _calibEn5;
        public Func<double> _calibGetValue5;
        public Func<string> _calibGetUnit5;
        public Func<string, bool, int> _calibSet5;
        public Func<string, bool, int> _calibWrite5;
        public Func<int> _calibRead5;

        public Func<bool, int> _calibEn6;
        public Func<double> _calibGetValue6;
        public Func<string> _calibGetUnit6;
        public Func<string, int> _calibSet6;
        public Func<string, int> _calibWrite6;
        public Func<int> _calibRead6;

        public Func<bool, int> _calibEn7;
        public Func<bool, int> _calibDis7;
        public Func<double> _calibGetValue7;
        public Func<string> _calibGetUnit7;
        public Func<string, int> _calibSet7;
        public Func<string, int> _calibWrite7;
        public Func<int> _calibRead7;

        public Func<bool, int> _calibEn8;
        public Func<double> _calibGetValue8;
        public Func<string> _calibGetUnit8;
        public Func<string, int> _calibSet8;
        public Func<string, int> _calibWrite8;
        public Func<int> _calibRead8;

        public Func<bool, int> _calibEn9;
        public Func<double> _calibGetValue9;
        public Func<string> _calibGetUnit9;
        public Func<string, bool, int> _calibSet9;
        public Func<string, bool, int> _calibWrite9;
        public Func<int> _calibRead9;

        public Func<bool, int> _calibEn_10;
        public Func<double> _calibGetValue_10;
        public Func<string> _calibGetUnit_10;
        public Func<string, int> _calibSet_10;
        public Func<string, int> _calibWrite_10;
        public Func<int> _calibRead_10;

        public Func<bool, int> _calibEn_11;
        public Func<bool, int> _calibDis_11;
        public Func<double> _calibGetValue_11;
        public Func<string> _calibGetUnit_11;
        public Func<string, int> _calibSet_11;
        public Func<string, int> _calibWrite_11;
        public Func<int> _calibRead_11;

        public Func<bool, int> _enCommandPPM;
        public Func<bool, int> _enPll1Reference;
        public Func<string, double> _mainGetPll1Reference;
        public Func<double, string, int> _mainSetPll1Reference;
        public Func<pllMode, int> _enLO1ModePPM;
        public Func<string> _statePPM;
        public Func<string[], bool, bool, int> _commandsPPM;
        public Func<int> _stopSweepPPM;

        public Func<int, double, string, int> _tuningRecordChanged;
        public Func<bool, bool, int> _enableSweepTuning;

        /// <summary>
        /// Parameters are positional and many share one delegate type, so two swapped arguments
        /// still compile and just wire the wrong callback.
        /// </summary>
        public ServiceFormInterface(
            Func<int> swClose,
            Func<bool, bool[], int> fwEnService,
            Func<double, string, int> mainSetCenterFrequency, Func<string, double> mainGetCenterFrequency,
            Func<double, string, int> mainSetSpanFrequency, Func<string, double> mainGetSpanFrequency,
            Func<int, int> mainSetCpBandwidth, Func<int> mainGetCpBandwidth,
            Func<double> mainGetReferenceLevel, Func<string, double> mainGetIf2Frequency, Func<double, string, int> mainSetIf2Frequency,

            Func<string, double> calibGetMk0,
            Func<bool, string, int> calibEn1,
            Func<double> calibGetValue10, Func<double> calibGetValue11, Func<double> calibGetValue12,
            Func<string> calibGetUnit10, Func<string> calibGetUnit11, Func<string> calibGetUnit12,
            Func<string, bool, int> calibWrite1, Func<bool, int> calibRead1,

            Func<bool, string, int> calibEn2, Func<double> calibGetValue2,
            Func<string> calibGetUnit2, Func<string, int> calibSet2,
            Func<string, int> calibWrite2, Func<int> calibRead2,

            Func<bool, int> calibEn3, Func<double> calibGetValue3,
            Func<string> calibGetUnit3, Func<string, bool, int> calibSet3,
            Func<string, bool, int> calibWrite3, Func<int> calibRead3,

            Func<bool, int> calibEn4, Func<double> calibGetValue4,
            Func<string> calibGetUnit4, Func<string, int> calibSet4,
            Func<string, int> calibWrite4, Func<int> calibRead4,

            Func<bool, int> calibEn5, Func<double> calibGetValue5,
            Func<string> calibGetUnit5, Func<string, bool, int> calibSet5,
            Func<string, bool, int> calibWrite5, Func<int> calibRead5,

            Func<bool, int> calibEn6, Func<double> calibGetValue6,
            Func<string> calibGetUnit6, Func<string, int> calibSet6,
            Func<string, int> calibWrite6, Func<int> calibRead6,

            Func<bool, int> calibEn7, Func<bool, int> calibDis7, Func<double> calibGetValue7,
            Func<string> calibGetUnit7, Func<string, int> calibSet7,
            Func<string, int> calibWrite7, Func<int> calibRead7,

            Func<bool, int> calibEn8, Func<double> calibGetValue8,
            Func<string> calibGetUnit8, Func<string, int> calibSet8,
            Func<string, int> calibWrite8, Func<int> calibRead8,

            Func<bool, int> calibEn9, Func<double> calibGetValue9,
            Func<string> calibGetUnit9, Func<string, bool, int> calibSet9,
            Func<string, bool, int> calibWrite9, Func<int> calibRead9,

            Func<bool, int> calibEn_10, Func<double> calibGetValue_10,
            Func<string> calibGetUnit_10, Func<string, int> calibSet_10,
            Func<string, int> calibWrite_10, Func<int> calibRead_10,

            Func<bool, int> calibEn_11, Func<bool, int> calibDis_11, Func<double> calibGetValue_11,
            Func<string> calibGetUnit_11, Func<string, int> calibSet_11,
            Func<string, int> calibWrite_11, Func<int> calibRead_11,

            Func<bool, int> enCommandPPM,
            Func<bool, int> enPll1Reference,
            Func<string, double> mainGetPll1Reference, Func<double, string, int> mainSetPll1Reference, Func<pllMode, int> enLO1ModePPM,
            Func<string> statePPM,
            Func<string[], bool, bool, int> commandsPPM, Func<int> stopSweepPPM,

            Func<int, double, string, int> tuningRecordChanged, Func<bool, bool, int> enableSweepTuning
            )
        {
            _swClose = swClose;
            _fwEnService = fwEnService;
            _mainSetCenterFrequency = mainSetCenterFrequency; _mainGetCenterFrequency = mainGetCenterFrequency;
            _mainSetSpanFrequency = mainSetSpanFrequency; _mainGetSpanFrequency = mainGetSpanFrequency;
            _mainSetCpBandwidth = mainSetCpBandwidth; _mainGetCpBandwidth = mainGetCpBandwidth;
            _mainGetReferenceLevel = mainGetReferenceLevel; _mainGetIf2Frequency = mainGetIf2Frequency; _mainSetIf2Frequency = mainSetIf2Frequency;

            _calibGetMk0 = calibGetMk0;
            _calibEn1 = calibEn1;
            _calibGetValue10 = calibGetValue10; _calibGetValue11 = calibGetValue11; _calibGetValue12 = calibGetValue12;
            _calibGetUnit10 = calibGetUnit10; _calibGetUnit11 = calibGetUnit11; _calibGetUnit12 = calibGetUnit12;
            _calibWrite1 = calibWrite1; _calibRead1 = calibRead1;

            _calibEn2 = calibEn2; _calibGetValue2 = calibGetValue2;
            _calibGetUnit2 = calibGetUnit2; _calibSet2 = calibSet2;
            _calibWrite2 = calibWrite2; _calibRead2 = calibRead2;

            _calibEn3 = calibEn3; _calibGetValue3 = calibGetValue3;
            _calibGetUnit3 = calibGetUnit3; _calibSet3 = calibSet3;
            _calibWrite3 = calibWrite3; _calibRead3 = calibRead3;

            _calibEn4 = calibEn4; _calibGetValue4 = calibGetValue4;
            _calibGetUnit4 = calibGetUnit4; _calibSet4 = calibSet4;
            _calibWrite4 = calibWrite4; _calibRead4 = calibRead4;

            _calibEn5 = calibEn5; _calibGetValue5 = calibGetValue5;
            _calibGetUnit5 = calibGetUnit5; _calibSet5 = calibSet5;
            _calibWrite5 = calibWrite5; _calibRead5 = calibRead5;

            _calibEn6 = calibEn6; _calibGetValue6 = calibGetValue6;
            _calibGetUnit6 = calibGetUnit6; _calibSet6 = calibSet6;
            _calibWrite6 = calibWrite6; _calibRead6 = calibRead6;

            _calibEn7 = calibEn7; _calibDis7 = calibDis7; _calibGetValue7 = calibGetValue7;
            _calibGetUnit7 = calibGetUnit7; _calibSet7 = calibSet7;
            _calibWrite7 = calibWrite7; _calibRead7 = calibRead7;

            _calibEn8 = calibEn8; _calibGetValue8 = calibGetValue8;
            _calibGetUnit8 = calibGetUnit8; _calibSet8 = calibSet8;
            _calibWrite8 = calibWrite8; _calibRead8 = calibRead8;

            _calibEn9 = calibEn9; _calibGetValue9 = calibGetValue9;
            _calibGetUnit9 = calibGetUnit9; _calibSet9 = calibSet9;
            _calibWrite9 = calibWrite9; _calibRead9 = calibRead9;

            _calibEn_10 = calibEn_10; _calibGetValue_10 = calibGetValue_10;
            _calibGetUnit_10 = calibGetUnit_10; _calibSet_10 = calibSet_10;
            _calibWrite_10 = calibWrite_10; _calibRead_10 = calibRead_10;

            _calibEn_11 = calibEn_11; _calibDis_11 = calibDis_11; _calibGetValue_11 = calibGetValue_11;
            _calibGetUnit_11 = calibGetUnit_11; _calibSet_11 = calibSet_11;
            _calibWrite_11 = calibWrite_11; _calibRead_11 = calibRead_11;

            _enCommandPPM = enCommandPPM;
            _enPll1Reference = enPll1Reference;
            _mainGetPll1Reference = mainGetPll1Reference; _mainSetPll1Reference = mainSetPll1Reference; _enLO1ModePPM = enLO1ModePPM;
            _statePPM = statePPM;
            _commandsPPM = commandsPPM; _stopSweepPPM = stopSweepPPM;

            _tuningRecordChanged = tuningRecordChanged; _enableSweepTuning = enableSweepTuning;
        }
    }

    /// <summary>
    /// Carries only the close callback.
    /// </summary>
    public class DebugFormInterface
    {
        public Func<int> _swClose;
        public DebugFormInterface(Func<int> swClose)
        {
            _swClose = swClose;
        }
    }

    /// <summary>
    /// Stores five delegates: an enable switch, a send/receive pair taking two bytes and two
    /// ushorts, and an EEPROM-style write/read pair taking an extra leading int.
    /// </summary>
    public class HwCommandInterface
    {
        public Func<bool, int> _cyEnCmd;
        public Func<byte, byte, ushort, ushort, byte[], int> _cySendCmd;
        public Func<byte, byte, ushort, ushort, int, byte[]> _cyRecvCmd;
        public Func<int, byte, byte, ushort, byte[], int> _eeWriteCmd;
        public Func<int, byte, byte, ushort, ushort, byte[]> _eeReadCmd;
        public HwCommandInterface(
            Func<bool, int> cyEnCmd,
            Func<byte, byte, ushort, ushort, byte[], int> cySendCmd, Func<byte, byte, ushort, ushort, int, byte[]> cyRecvCmd,
            Func<int, byte, byte, ushort, byte[], int> eeWriteCmd, Func<int, byte, byte, ushort, ushort, byte[]> eeReadCmd
            )
        {
            _cyEnCmd = cyEnCmd;
            _cySendCmd = cySendCmd; _cyRecvCmd = cyRecvCmd;
            _eeWriteCmd = eeWriteCmd; _eeReadCmd = eeReadCmd;
        }
    }
    #endregion

    #region Other staff
    /// <summary>
    /// Running statistics over a stream of samples: extremes, a 1/32 moving average, an
    /// asymmetrically smoothed level and the full sample list for exact mean and variance. _timer
    /// measures time since the last RestartCalc.
    /// </summary>
    public class EvrivexStatistic
    {
        public Stopwatch _timer;
        private System.Collections.Generic.List<double> ListValue;
        public double MinVal;
        public double MaxVal;
        public double AVG32;
        public double Disp;
        private double _value;

        /// <summary>
        /// Only the timer is created here; ListValue stays null until RestartCalc, so setting Value
        /// first throws NullReferenceException.
        /// </summary>
        public EvrivexStatistic()
        {
            _timer = new Stopwatch();
        }

        public void RestartCalc()
        {
            // The starting extremes are exact only for samples between -1 and 101; a first sample
            // of 150 sets MaxVal to 150 but leaves MinVal at 101.
            MinVal = 101;
            MaxVal = -1;
            AVG32 = 0;
            Disp = 0;
            ListValue = new System.Collections.Generic.List<double>();

            // Restart on its own would already reset and start the stopwatch; the result is a
            // timer running from zero.
            _timer.Stop();
            _timer.Reset();
            _timer.Restart();
        }

        public double Value
        {
            set
            {
                if (value > MaxVal)
                    MaxVal = value;
                if (value < MinVal)
                    MinVal = value;

                // The first sample after a restart seeds both smoothed values, so they do not ramp
                // up from 0.
                if (ListValue.Count == 0)
                {
                    Disp = value;
                    AVG32 = value;
                }
                else
                {
                    // Moving average with weight 1/32 on the new sample: AVG32 = 10 and a sample
                    // of 42 give (310 + 42) / 32 = 11.
                    AVG32 = (31 * AVG32 + value) / 32;
                    // Falling samples pull Disp 15/16 of the way down at once, while rising ones
                    // move it only 1/16 up. With Disp = 20, a sample of 4 gives (20 + 60) / 16 =
                    // 5, and a sample of 36 gives (36 + 300) / 16 = 21.
                    if (value < Disp)
                    {
                        Disp = (Disp + 15 * value) / 16;
                    }
                    else
                    {
                        Disp = (value + 15 * Disp) / 16;
                    }
                }
                // Every sample is kept until the next RestartCalc, so memory grows with the sample
                // count.
                ListValue.Add(value);

                _value = value;
            }
            get
            {
                return _value;
            }
        }
        /// <summary>
        /// Exact mean of all samples since the restart, unlike the smoothed AVG32;
        /// Enumerable.Average throws InvalidOperationException on an empty list.
        /// </summary>
        public double AVG
        {
            get
            {
                return ListValue.Average();
            }
        }
        /// <summary>
        /// The count is returned as a double.
        /// </summary>
        public double Counter
        {
            get
            {
                return ListValue.Count();
            }
        }
        /// <summary>
        /// The square root of Variance, so it throws in the same empty case.
        /// </summary>
        public double Standard_Deviation()
        {
            return Math.Sqrt(Variance());
        }
        /// <summary>
        /// Population variance, dividing by n: samples {2, 4} have mean 3 and variance 1. An empty
        /// list throws InvalidOperationException from Average.
        /// </summary>
        public double Variance()
        {
            double avg = ListValue.Average();
            return ListValue.Average(v => Math.Pow(v - avg, 2));
        }

    }
    #endregion
}

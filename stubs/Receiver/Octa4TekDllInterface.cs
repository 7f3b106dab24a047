// Stand-in for the Octa4Tek device driver interface: answers each command of the program with the
// byte layout that fMain.SpectrumCommands.cs / fMain.FrontEndCommands.cs pack and unpack, from the simulated receiver
// (SimReceiver.cs: input file, tuning, EEPROM, recordings). Not a device driver.
// Return values: < 0 error; otherwise as each caller checks it (0, or the bytes of the reply).
// HWS parameter codes (commands 7/8) follow _OCTA_HWFILE_CODES: 6 = data-transfer mode
// (0 normal, 1 play file, 2 recording), 8 = recording duration in ms; other codes are kept and
// returned as written.
using System;
using System.Text;

namespace Octa4TekDllInterface
{
    public static class Octa4TekDllInterfaceClass
    {
        /// <summary>
        /// Opens the simulated receiver: 0, or 0x04 (EXTIO_ERROR_OPEN_HW) when there is no input file.
        /// </summary>
        public static int StartHwManagemt()
        {
            lock (SimReceiver.Sync)
            {
                if (!SimReceiver.Load())
                    return 0x04;
                SimReceiver.Started = true;
                return 0;
            }
        }

        public static void StopHwManagemt()
        {
            lock (SimReceiver.Sync)
            {
                SimReceiver.Started = false;
            }
        }

        public static int DecodeCmdVNALib(int cmd, ref byte[] data, ref int len)
        {
            return SimReceiver.Run(Decode, cmd, ref data, ref len);
        }

        static int Decode(int cmd, ref byte[] d, ref int len)
        {
            switch (cmd)
            {
                case 4: // sweep table: config, reset bits, navg, VER points, filter bw, tetra points, n, n flags, n freqs, m, m words
                    {
                        int n = BitConverter.ToInt32(d, 24), pos = 28 + n;
                        SimReceiver.MeasConfig = BitConverter.ToUInt32(d, 0);
                        SimReceiver.ResetBits = BitConverter.ToUInt32(d, 4);
                        SimReceiver.NavgSB = BitConverter.ToInt32(d, 8);
                        SimReceiver.VerPoints = BitConverter.ToInt32(d, 12);
                        SimReceiver.FilterBw = BitConverter.ToInt32(d, 16);
                        SimReceiver.TetraPoints = BitConverter.ToInt32(d, 20);
                        byte[] act = new byte[n];
                        uint[] f = new uint[n];
                        Array.Copy(d, 28, act, 0, n);
                        for (int i = 0; i < n; i++, pos += 4)
                            f[i] = BitConverter.ToUInt32(d, pos);
                        int m = BitConverter.ToInt32(d, pos);
                        pos += 4;
                        int[] w = new int[m];
                        for (int i = 0; i < m; i++, pos += 4)
                            w[i] = BitConverter.ToInt32(d, pos);
                        SimReceiver.RxActive = act;
                        SimReceiver.RxFreq = f;
                        SimReceiver.HwWords = w;
                        GpsBits(SimReceiver.MeasConfig);
                        Array.Clear(d, 0, 4);   // status word: 0 = table accepted
                        len = pos;
                        return 0;
                    }
                case 38: // spectrum params: 4, fpga config, 0, fstart, fstop, cp bw, cp step, site, sample size
                    {
                        SimReceiver.HwConfigId = BitConverter.ToInt32(d, 4);
                        SimReceiver.SpanStart = BitConverter.ToInt32(d, 12);
                        SimReceiver.SpanStop = BitConverter.ToInt32(d, 16);
                        SimReceiver.CpBw = BitConverter.ToInt32(d, 20);
                        SimReceiver.CpStep = BitConverter.ToInt32(d, 24);
                        int site = BitConverter.ToUInt16(d, 28);
                        SimReceiver.Points = (site >= 16 && site <= 16384) ? site : 2048;
                        int span = SimReceiver.SpanStop - SimReceiver.SpanStart;
                        SimReceiver.PowerChannels = SimReceiver.CpStep > 0 ? Math.Max(1, span / SimReceiver.CpStep) : 1;
                        Array.Copy(BitConverter.GetBytes(SimReceiver.Points), 0, d, 8, 4);
                        Array.Copy(BitConverter.GetBytes(SimReceiver.PowerChannels), 0, d, 12, 4);
                        len = 32;
                        return len;
                    }
                case 19: // main spectrum: 0, fstart, fstop, site, sample size -> n, n samples, p, p channel powers
                    {
                        if (SimReceiver.Points == 0)
                        {
                            len = 0;
                            return -1;
                        }
                        int fs = BitConverter.ToInt32(d, 4), fe = BitConverter.ToInt32(d, 8), pp = BitConverter.ToUInt16(d, 14);
                        int n = SimReceiver.Points, p = SimReceiver.PowerChannels;
                        double c = SimReceiver.Rf(SimReceiver.CentreHz), bin = (fe - fs) / (double)n;
                        byte[] r = new byte[8 + (n + p) * pp];
                        int pos = 0;
                        Array.Copy(BitConverter.GetBytes(n), 0, r, pos, 4);
                        pos += 4;
                        for (int i = 0; i < n; i++, pos += pp)
                        {
                            double f = c + fs + i * bin;
                            SimReceiver.PutLevel(r, pos, pp, SimReceiver.PowerDbm(f - bin / 2, f + bin / 2, true), false);
                        }
                        Array.Copy(BitConverter.GetBytes(p), 0, r, pos, 4);
                        pos += 4;
                        double step = (fe - fs) / (double)p, bw = SimReceiver.CpBw > 0 ? SimReceiver.CpBw : step;
                        for (int i = 0; i < p; i++, pos += pp)
                        {
                            double f = c + fs + step / 2 + i * step;
                            SimReceiver.PutLevel(r, pos, pp, SimReceiver.PowerDbm(f - bw / 2, f + bw / 2, false), true);
                        }
                        d = r;
                        len = r.Length;
                        return len;
                    }
                case 22: // ext-IO communication: measurement config, trace status (+GPS bit)
                    SimReceiver.MeasConfig = BitConverter.ToUInt32(d, 0);
                    SimReceiver.TraceStatus = BitConverter.ToInt32(d, 4);
                    GpsBits(SimReceiver.MeasConfig);
                    if ((SimReceiver.TraceStatus & 0x100) != 0)
                        SimReceiver.GpsOn = true;
                    len = 8;
                    return 0;
                case 25: // panorama fout: operating mode, hw config id, force flag
                    SimReceiver.HwMode = BitConverter.ToUInt32(d, 0);
                    SimReceiver.HwConfigId = BitConverter.ToInt32(d, 4);
                    SimReceiver.FpgaForce = BitConverter.ToInt32(d, 8);
                    len = 12;
                    return 0;
                case 20: // init params: operating mode (measurement config), hw config id, window type
                    SimReceiver.MeasConfig = BitConverter.ToUInt32(d, 0);
                    SimReceiver.HwConfigId = BitConverter.ToInt32(d, 4);
                    SimReceiver.WinType = BitConverter.ToInt32(d, 8);
                    GpsBits(SimReceiver.MeasConfig);
                    len = 12;
                    return 0;
                case 21: // base-band NCO: channel, reference (centre) Hz, ideal base-band Hz
                    SimReceiver.CentreHz = BitConverter.ToDouble(d, 4);
                    SimReceiver.IdealHz = BitConverter.ToDouble(d, 12);
                    len = 20;
                    return 0;
                case 26: // global offsets: code (0 all, 1 frequency, 5 level), frequency Hz, level dB
                    {
                        int code = BitConverter.ToInt32(d, 0);
                        if (code != 0 && code != 1 && code != 5)
                        {
                            len = 0;
                            return -1;
                        }
                        if (code != 5)
                            SimReceiver.GlbFreqHz = BitConverter.ToInt32(d, 4);
                        if (code != 1)
                            SimReceiver.GlbLevelDb = BitConverter.ToSingle(d, 8);
                        len = 12;
                        return 0;
                    }
                case 27: // global offsets back: frequency Hz, level dB, clock calibration Hz
                    d = new byte[12];
                    Array.Copy(BitConverter.GetBytes((int)SimReceiver.GlbFreqHz), 0, d, 0, 4);
                    Array.Copy(BitConverter.GetBytes(SimReceiver.GlbLevelDb), 0, d, 4, 4);
                    Array.Copy(BitConverter.GetBytes(SimReceiver.EeCalibInt(4)), 0, d, 8, 4);
                    len = 12;
                    return 0;
                case 7: // HWS parameter write: 16, code, value
                    {
                        int code = BitConverter.ToInt32(d, 4);
                        double v = BitConverter.ToDouble(d, 8);
                        bool rec = code == 6 && v == 2 && SimReceiver.AcqMode() != 2;
                        SimReceiver.Hws[code] = v;
                        if (rec)
                            SimReceiver.StartRecording();
                        Array.Copy(BitConverter.GetBytes(16), 0, d, 0, 4);
                        len = 16;
                        return 0;
                    }
                case 8: // HWS parameter read: 16, code -> value at 8
                    {
                        int code = BitConverter.ToInt32(d, 4);
                        double v;
                        if (code == 6)
                            v = SimReceiver.AcqMode();
                        else if (!SimReceiver.Hws.TryGetValue(code, out v))
                        {
                            len = 0;
                            return -1;
                        }
                        Array.Copy(BitConverter.GetBytes(16), 0, d, 0, 4);
                        Array.Copy(BitConverter.GetBytes(v), 0, d, 8, 8);
                        len = 16;
                        return 0;
                    }
                case 16: // device info, the 106-byte block of DeviceInfoHwClass
                    {
                        byte[] r = new byte[106];
                        Array.Copy(BitConverter.GetBytes((ushort)0x0699), 0, r, 0, 2);
                        Array.Copy(BitConverter.GetBytes((ushort)0x0A01), 0, r, 2, 2);
                        PutText(r, 4, 32, SimReceiver.DevSerial);
                        PutText(r, 36, 16, SimReceiver.DevName);
                        PutText(r, 52, 16, SimReceiver.DevCompany);
                        PutText(r, 68, 16, SimReceiver.DevModel);
                        Array.Copy(BitConverter.GetBytes(2), 0, r, 84, 4);          // sample format: 16-bit I/Q
                        Array.Copy(BitConverter.GetBytes(1.5f), 0, r, 88, 4);       // USB firmware
                        Array.Copy(BitConverter.GetBytes(1.0f), 0, r, 92, 4);       // hardware
                        Array.Copy(BitConverter.GetBytes(2.1f), 0, r, 96, 4);       // FPGA firmware
                        Array.Copy(BitConverter.GetBytes(1.0f), 0, r, 102, 4);      // this interface
                        d = r;
                        len = r.Length;
                        return 0;
                    }
                case 40: // clock calibration: 12, measured IF Hz -> sampling clock Hz at 8
                    {
                        uint ftune = BitConverter.ToUInt32(d, 4);
                        uint nominal = (uint)Math.Round(SimReceiver.IdealHz);
                        int clock = (nominal > 0 && ftune > 0) ? (int)Math.Round((double)SimReceiver.NominalClockHz * nominal / ftune) : SimReceiver.NominalClockHz;
                        byte[] ee = new byte[8];
                        Array.Copy(BitConverter.GetBytes((int)(ftune - nominal)), 0, ee, 0, 4);
                        Array.Copy(BitConverter.GetBytes(clock - SimReceiver.NominalClockHz), 0, ee, 4, 4);
                        SimReceiver.EeWrite(SimReceiver.EeCalibChip, SimReceiver.EeCalibAddr, ee, 0, 8);
                        Array.Copy(BitConverter.GetBytes((uint)clock), 0, d, 8, 4);
                        len = 12;
                        return 0;
                    }
                case 31: // base-band calibration: 16 -> nominal IF, measured IF, sampling clock
                    {
                        uint nominal = (uint)Math.Round(SimReceiver.IdealHz);
                        Array.Copy(BitConverter.GetBytes(nominal), 0, d, 4, 4);
                        Array.Copy(BitConverter.GetBytes((uint)(nominal + SimReceiver.EeCalibInt(0))), 0, d, 8, 4);
                        Array.Copy(BitConverter.GetBytes((uint)(SimReceiver.NominalClockHz + SimReceiver.EeCalibInt(4))), 0, d, 12, 4);
                        len = 16;
                        return 0;
                    }
                case 35: // clock correction on/off
                    SimReceiver.ClockCorrOn = d[0] != 0;
                    len = 1;
                    return 0;
                case 36: // base-band level calibration on/off
                    SimReceiver.BBandLevOn = d[0] != 0;
                    len = 1;
                    return 0;
                case 28: // base-band level: write to EEPROM and use
                    SimReceiver.EeWrite(SimReceiver.EeCalibChip, SimReceiver.EeCalibAddr + 8, d, 4, 4);
                    SimReceiver.BBandLevelDb = BitConverter.ToSingle(d, 4);
                    len = 8;
                    return 0;
                case 30: // base-band level: use without writing
                    SimReceiver.BBandLevelDb = BitConverter.ToSingle(d, 4);
                    len = 8;
                    return 0;
                case 29: // base-band level: read from EEPROM
                    SimReceiver.EeRead(SimReceiver.EeCalibChip, SimReceiver.EeCalibAddr + 8, d, 4, 4);
                    if (BitConverter.ToInt32(d, 4) == -1) // erased: no level stored yet
                        Array.Clear(d, 4, 4);
                    len = 8;
                    return 0;
                case 49: // WAV info: centre (8), sample rate, bandwidth, configuration words
                    {
                        int n = SimReceiver.WavInfo(d);
                        len = Math.Max(n, 0);
                        return n < 0 ? -1 : 0;
                    }
                case 18: // ext-IO service mode flag
                    SimReceiver.ServiceMode = d[0] != 0;
                    len = 1;
                    return 0;
                case 50: // strings: length, type, encoding, text, 0
                    {
                        int total = BitConverter.ToInt32(d, 0), type = BitConverter.ToInt32(d, 4);
                        SimReceiver.Strings[type] = Text(d, 12, total - 13, BitConverter.ToInt32(d, 8));
                        len = total;
                        return 0;
                    }
                case 51: // DLL status word at 4
                    {
                        int st = (SimReceiver.Started ? 1 : 0) | (SimReceiver.ServiceMode ? 2 : 0) | (SimReceiver.GpsOn ? 4 : 0)
                            | (SimReceiver.ClockCorrOn ? 8 : 0) | (SimReceiver.BBandLevOn ? 16 : 0) | ((int)SimReceiver.AcqMode() << 8);
                        Array.Copy(BitConverter.GetBytes(st), 0, d, 4, 4);
                        len = 8;
                        return 0;
                    }
                case 52: // reference level (double at 4)
                    SimReceiver.RefLevel = BitConverter.ToDouble(d, 4);
                    len = d.Length;
                    return 0;
            }
            len = 0;
            return -1;
        }

        static void GpsBits(uint config)
        {
            if ((config & 0x100) != 0)
                SimReceiver.GpsOn = true;
            else if ((config & 0x200) != 0)
                SimReceiver.GpsOn = false;
        }

        static void PutText(byte[] r, int pos, int size, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            Array.Copy(b, 0, r, pos, Math.Min(b.Length, size - 1));
        }

        /// <summary>
        /// Text of a strings command in its EncodingTypes code: 3 UTF-16, 4 UTF-32, otherwise one
        /// byte per character.
        /// </summary>
        static string Text(byte[] d, int pos, int n, int enc)
        {
            if (enc == 3)
                return Encoding.Unicode.GetString(d, pos, n);
            if (enc == 4)
                return Encoding.UTF32.GetString(d, pos, n);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++)
                sb.Append((char)d[pos + i]);
            return sb.ToString();
        }
    }

    /// <summary>
    /// Stand-in for the licence acknowledgement of the driver: it always refuses.
    /// </summary>
    public static class openSSLDllInterfaceClass
    {
        public static int IAcknowledgement(ref byte[] message, ref int level)
        {
            return 0;
        }
    }
}

// Stand-in for the receiver device behind the two driver interfaces (Octa4TekDllInterface and
// LorneVanDllInterface): a simulated receiver, not a device. Every answer is computed from an
// input text file and from the tuning the program sent.
//
// Input file: path in the environment variable DRALADEX_RECEIVER_INPUT; when it is unset, the file
// sample-input.txt beside this assembly. One item a line, '#' starts a comment:
//   DEVICE  <name> <company> <serial> [<model>]        identity given by the device-info command
//   GPS     <lat deg> <lon deg> [<alt m> [<satellites>]]   position sent as a $GNGGA sentence
//   CARRIER <freq Hz> <level dBm> [MCC=.. MNC=.. LA=.. MC=<main carrier ch> NB=<ch>,<ch>,.. CC=.. TXPWR=.. RXLEV=..]
// A carrier with MCC is a TETRA carrier (18 kHz wide, pi/4-DQPSK); without, a CW carrier.
// TETRA channel numbers: ch = (f - 300.0125 MHz) / 25 kHz; uplink = downlink - 10 MHz.
//
// EEPROM: one 256 KB image per chip select in $HOME/.draladex-receiver/eeprom-<chip>.bin (blank =
// erased, all 0xFF, as the program's EEPROM code expects; erased calibration values mean no offsets), rewritten on every EEPROM write, so values survive a restart.
// The base-band calibration commands use the same EEPROM (chip 81, byte-address 1, 16 K + 32/36/40).
// Recordings: 8-bit I/Q WAV files in <Documents>/<company>/OCTA4TEK/Recordings (or under the main
// directory the program set), with a "tune" chunk holding centre frequency, sample rate, bandwidth
// and the hardware configuration words of the last sweep table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Octa4TekDllInterface
{
    internal static class SimReceiver
    {
        internal class SimCarrier
        {
            public double FreqHz, LevelDbm;
            public bool Tetra;
            public uint Mcc, Mnc, La, MainCarrier, Cc = 1, TxPwr = 5, RxLevMin = 3;
            public int[] Neighbours = new int[0];
        }

        internal static readonly object Sync = new object();
        internal static readonly Random Rnd = new Random();

        const double NoiseDbmHz = -164.0;       // kTB -174 dBm/Hz plus a 10 dB noise figure
        const double TetraBwHz = 18000.0;       // occupied bandwidth of a TETRA carrier
        const double DecodeSnrDb = 12.0;        // least SNR in 25 kHz for sync and decode
        const double OverloadDbm = -20.0;       // a carrier above this in the tuned span overloads
        internal const int NominalClockHz = 122880000;
        internal const int EeCalibChip = 81, EeCalibAddr = (1 << 16) | (1024 * 16 + 32);
        const int EeSize = 0x40000;

        // input file
        static string loadedPath;
        static DateTime loadedTime;
        internal static List<SimCarrier> Carriers = new List<SimCarrier>();
        internal static string DevName = "OCTA", DevCompany = "RENSARA", DevSerial = "", DevModel = "OCTA4TEK";
        internal static bool HasGps;
        internal static double Lat, Lon, Alt;
        internal static int Sats;

        // state set by the program
        internal static bool Started, ServiceMode, GpsOn, ClockCorrOn, BBandLevOn;
        internal static uint MeasConfig, HwMode, ResetBits;
        internal static int TraceStatus, HwConfigId, WinType, FpgaForce, NavgSB = 1, VerPoints = 255, FilterBw, TetraPoints;
        internal static double CentreHz, IdealHz, GlbFreqHz, RefLevel;
        internal static float GlbLevelDb;
        internal static float? BBandLevelDb;
        internal static int SpanStart, SpanStop, CpBw, CpStep, Points, PowerChannels;
        internal static byte[] RxActive = new byte[0];
        internal static uint[] RxFreq = new uint[0];
        internal static int[] HwWords = new int[0];
        internal static Dictionary<int, double> Hws = new Dictionary<int, double>();
        internal static Dictionary<int, string> Strings = new Dictionary<int, string>();
        internal static Dictionary<byte, byte[]> I2c = new Dictionary<byte, byte[]>();
        internal static uint[] Pll = new uint[64];
        internal static byte PllLines = 0x20;      // the PLL dongle's output comes up powered
        internal static bool PllService;
        static readonly Dictionary<int, byte[]> eeprom = new Dictionary<int, byte[]>();

        #region input file
        /// <summary>
        /// (Re)reads the input file when it is new or changed; false when there is none or it
        /// cannot be read.
        /// </summary>
        internal static bool Load()
        {
            try
            {
                return Read();
            }
            catch (Exception)
            {
                loadedPath = null;
                return false;
            }
        }

        static bool Read()
        {
            string path = Environment.GetEnvironmentVariable("DRALADEX_RECEIVER_INPUT");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(SimReceiver).Assembly.Location), "sample-input.txt");
            if (!File.Exists(path))
                return false;
            DateTime t = File.GetLastWriteTimeUtc(path);
            if (path == loadedPath && t == loadedTime)
                return true;

            List<SimCarrier> list = new List<SimCarrier>();
            bool gps = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0)
                    continue;
                string[] tk = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                switch (tk[0].ToUpperInvariant())
                {
                    case "DEVICE":
                        if (tk.Length > 1) DevName = tk[1];
                        if (tk.Length > 2) DevCompany = tk[2];
                        if (tk.Length > 3) DevSerial = tk[3];
                        if (tk.Length > 4) DevModel = tk[4];
                        break;
                    case "GPS":
                        gps = true;
                        Lat = Num(tk[1]);
                        Lon = Num(tk[2]);
                        Alt = tk.Length > 3 ? Num(tk[3]) : 0;
                        Sats = tk.Length > 4 ? (int)Num(tk[4]) : 8;
                        break;
                    case "CARRIER":
                        SimCarrier c = new SimCarrier { FreqHz = Num(tk[1]), LevelDbm = Num(tk[2]) };
                        c.MainCarrier = (uint)Channel(c.FreqHz);
                        for (int i = 3; i < tk.Length; i++)
                        {
                            string[] kv = tk[i].Split('=');
                            string v = kv.Length > 1 ? kv[1] : "";
                            switch (kv[0].ToUpperInvariant())
                            {
                                case "MCC": c.Mcc = (uint)Num(v); c.Tetra = true; break;
                                case "MNC": c.Mnc = (uint)Num(v); break;
                                case "LA": c.La = (uint)Num(v); break;
                                case "MC": c.MainCarrier = (uint)Num(v); break;
                                case "CC": c.Cc = (uint)Num(v); break;
                                case "TXPWR": c.TxPwr = (uint)Num(v); break;
                                case "RXLEV": c.RxLevMin = (uint)Num(v); break;
                                case "NB":
                                    List<int> nb = new List<int>();
                                    foreach (string s in v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                        if (nb.Count < 32) nb.Add((int)Num(s));
                                    c.Neighbours = nb.ToArray();
                                    break;
                            }
                        }
                        list.Add(c);
                        break;
                }
            }
            Carriers = list;
            HasGps = gps;
            loadedPath = path;
            loadedTime = t;
            return true;
        }

        static double Num(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        #endregion

        #region commands
        internal delegate int Decoder(int cmd, ref byte[] data, ref int len);

        /// <summary>
        /// Runs one command of a driver interface under the lock, with the input file (re)loaded:
        /// -1 and len 0 when there is no input file or the request is shorter than its layout.
        /// </summary>
        internal static int Run(Decoder decode, int cmd, ref byte[] data, ref int len)
        {
            lock (Sync)
            {
                try
                {
                    if (!Load())
                    {
                        len = 0;
                        return -1;
                    }
                    return decode(cmd, ref data, ref len);
                }
                catch (Exception)
                {
                    // A request shorter than its command's layout.
                    len = 0;
                    return -1;
                }
            }
        }

        /// <summary>
        /// Level in the sample size asked: 1 byte 50 - dBm, 2 bytes hundredths below 50 (signed
        /// for channel powers), 4 bytes float dBm.
        /// </summary>
        internal static void PutLevel(byte[] r, int pos, int pp, double dbm, bool signed)
        {
            double raw = 50 - dbm;
            switch (pp)
            {
                case 1:
                    r[pos] = (byte)Math.Max(0, Math.Min(255, Math.Round(raw)));
                    break;
                case 2:
                    byte[] b = signed ? BitConverter.GetBytes((short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(raw * 100))))
                                      : BitConverter.GetBytes((ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(raw * 100))));
                    Array.Copy(b, 0, r, pos, 2);
                    break;
                case 4:
                    Array.Copy(BitConverter.GetBytes((float)dbm), 0, r, pos, 4);
                    break;
            }
        }
        #endregion

        #region signal model
        internal static int Channel(double hz)
        {
            return (int)Math.Round((hz - 300012500.0) / 25000.0, MidpointRounding.AwayFromZero);
        }

        internal static uint ChannelHz(int ch)
        {
            return (uint)(300012500L + ch * 25000L);
        }

        /// <summary>
        /// Level correction the device applies: global level offset plus, when enabled, the
        /// base-band level calibration.
        /// </summary>
        static double LevelOffset()
        {
            double bb = BBandLevOn ? BBandLevel() : 0;
            return GlbLevelDb + (double.IsNaN(bb) ? 0 : bb);
        }

        /// <summary>
        /// Power in dBm received between lo and hi (RF Hz): carriers by the share of their band
        /// inside, plus thermal noise (with a random spread when noisy).
        /// </summary>
        internal static double PowerDbm(double lo, double hi, bool noisy)
        {
            double mw = Math.Pow(10, NoiseDbmHz / 10) * Math.Max(hi - lo, 1) * (noisy ? 0.3 + 1.4 * Rnd.NextDouble() : 1);
            foreach (SimCarrier c in Carriers)
            {
                double frac;
                if (c.Tetra)
                    frac = Math.Max(0, Math.Min(hi, c.FreqHz + TetraBwHz / 2) - Math.Max(lo, c.FreqHz - TetraBwHz / 2)) / TetraBwHz;
                else
                    frac = (c.FreqHz >= lo && c.FreqHz < hi) ? 1 : 0;
                mw += frac * Math.Pow(10, c.LevelDbm / 10);
            }
            return 10 * Math.Log10(mw) + LevelOffset();
        }

        /// <summary>
        /// RF frequency the receiver listens to when the program tunes tunedHz.
        /// </summary>
        internal static double Rf(double tunedHz)
        {
            return tunedHz + GlbFreqHz;
        }

        internal static bool Overload()
        {
            double c = Rf(CentreHz);
            foreach (SimCarrier k in Carriers)
                if (k.LevelDbm + LevelOffset() > OverloadDbm && k.FreqHz >= c + SpanStart && k.FreqHz <= c + SpanStop)
                    return true;
            return false;
        }

        /// <summary>
        /// TETRA carrier the receiver syncs to at tunedHz, or null when none is there or it is too
        /// weak to decode.
        /// </summary>
        internal static SimCarrier TetraAt(double tunedHz)
        {
            double f = Rf(tunedHz);
            foreach (SimCarrier c in Carriers)
                if (c.Tetra && Math.Abs(c.FreqHz - f) <= 2500 && Snr(c) >= DecodeSnrDb)
                    return c;
            return null;
        }

        static double Snr(SimCarrier c)
        {
            return c.LevelDbm - (NoiseDbmHz + 10 * Math.Log10(25000));
        }

        /// <summary>
        /// RMS vector error (ratio) of a carrier: noise share plus a 1.5 % implementation floor.
        /// </summary>
        internal static double Evm(SimCarrier c)
        {
            return Math.Sqrt(Math.Pow(10, -Snr(c) / 10) + 0.015 * 0.015);
        }

        internal static double Gauss()
        {
            return Math.Sqrt(-2 * Math.Log(1 - Rnd.NextDouble())) * Math.Cos(2 * Math.PI * Rnd.NextDouble());
        }

        internal static SimCarrier FindChannel(int ch)
        {
            foreach (SimCarrier c in Carriers)
                if (c.Tetra && Channel(c.FreqHz) == ch)
                    return c;
            return null;
        }
        #endregion

        #region EEPROM
        static string EeFile(int chip)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".draladex-receiver", "eeprom-" + chip + ".bin");
        }

        static byte[] EeImage(int chip)
        {
            byte[] img;
            if (!eeprom.TryGetValue(chip, out img))
            {
                img = new byte[EeSize];
                for (int i = 0; i < EeSize; i++)
                    img[i] = 0xff;
                string f = EeFile(chip);
                if (File.Exists(f))
                {
                    byte[] b = File.ReadAllBytes(f);
                    Array.Copy(b, img, Math.Min(b.Length, EeSize));
                }
                eeprom[chip] = img;
            }
            return img;
        }

        internal static void EeRead(int chip, int addr, byte[] dst, int off, int len)
        {
            byte[] img = EeImage(chip);
            for (int i = 0; i < len; i++)
                dst[off + i] = img[(addr + i) % EeSize];
        }

        internal static void EeWrite(int chip, int addr, byte[] src, int off, int len)
        {
            byte[] img = EeImage(chip);
            for (int i = 0; i < len; i++)
                img[(addr + i) % EeSize] = src[off + i];
            string f = EeFile(chip);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllBytes(f, img);
        }

        internal static int EeCalibInt(int ofs)
        {
            byte[] b = new byte[4];
            EeRead(EeCalibChip, EeCalibAddr + ofs, b, 0, 4);
            int v = BitConverter.ToInt32(b, 0);
            return v == -1 ? 0 : v;
        }

        internal static float BBandLevel()
        {
            if (BBandLevelDb == null)
            {
                byte[] b = new byte[4];
                EeRead(EeCalibChip, EeCalibAddr + 8, b, 0, 4);
                BBandLevelDb = BitConverter.ToInt32(b, 0) == -1 ? 0f : BitConverter.ToSingle(b, 0);
            }
            return BBandLevelDb.Value;
        }
        #endregion

        #region recording and play files
        static Thread recThread;
        static DateTime recEnd;
        internal static string LastRecording = "";

        static string BaseDir()
        {
            string main;
            if (Strings.TryGetValue(1, out main) && main.Length > 0)
                return main.Replace('\\', '/');
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DevCompany, "OCTA4TEK");
        }

        /// <summary>
        /// Data-transfer mode (HWS code 6): 0 normal, 1 play file, 2 recording. A recording falls
        /// back to 0 once its duration has passed, as a device's does; the read that sees this
        /// first waits until the file is written, so the file is complete then.
        /// </summary>
        internal static double AcqMode()
        {
            double m;
            Hws.TryGetValue(6, out m);
            if (m == 2 && DateTime.Now >= recEnd)
            {
                recThread?.Join();
                Hws[6] = m = 0;
            }
            return m;
        }

        internal static void StartRecording()
        {
            double durMs;
            Hws.TryGetValue(8, out durMs);
            int span = SpanStop - SpanStart;
            int rate = span <= 200000 ? 192000 : span <= 1100000 ? 1536000 : 6144000;
            int bw = rate == 192000 ? 150000 : rate == 1536000 ? 1000000 : 5000000;
            // the carriers' tones are relative to the RF at the centre; the file keeps the centre tuned
            double centre = Rf(CentreHz), tuned = Math.Round(CentreHz);
            long samples = (long)(rate * durMs / 1000.0);
            int[] words = (int[])HwWords.Clone();
            List<double[]> tones = new List<double[]>();    // offset Hz, amplitude, TETRA flag
            foreach (SimCarrier c in Carriers)
                if (Math.Abs(c.FreqHz - centre) < rate / 2)
                    tones.Add(new double[] { c.FreqHz - centre, Math.Pow(10, c.LevelDbm / 20), c.Tetra ? 1 : 0 });

            string dir = Path.Combine(BaseDir(), "Recordings");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, string.Format("REC_{0:yyyyMMdd_HHmmss}_{1}Hz.wav", DateTime.Now, (long)tuned));
            LastRecording = path;
            recEnd = DateTime.Now.AddMilliseconds(durMs);
            recThread = new Thread(() => WriteWav(path, (ulong)tuned, rate, bw, words, samples, tones));
            recThread.IsBackground = true;
            recThread.Start();
        }

        static void WriteWav(string path, ulong centre, int rate, int bw, int[] words, long samples, List<double[]> tones)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                int tuneLen = 20 + 4 * words.Length;
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write((uint)(4 + 8 + 16 + 8 + tuneLen + 8 + samples * 2));
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)8);
                w.Write(Encoding.ASCII.GetBytes("tune"));
                w.Write(tuneLen); w.Write(centre); w.Write(rate); w.Write(bw); w.Write(words.Length);
                foreach (int v in words)
                    w.Write(v);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write((uint)(samples * 2));

                // Each carrier is a rotating phasor; TETRA ones step by an odd multiple of pi/4 at
                // every symbol (18 ksymbol/s). The strongest sum is scaled to 100 of 127 counts.
                double sum = 1e-12;
                foreach (double[] t in tones)
                    sum += t[1];
                double scale = 100 / sum;
                int n = tones.Count;
                double[] re = new double[n], im = new double[n], cr = new double[n], ci = new double[n];
                for (int k = 0; k < n; k++)
                {
                    re[k] = tones[k][1] * scale;
                    cr[k] = Math.Cos(2 * Math.PI * tones[k][0] / rate);
                    ci[k] = Math.Sin(2 * Math.PI * tones[k][0] / rate);
                }
                double symLen = rate / 18000.0, nextSym = symLen;
                Random rnd = new Random();
                byte[] buf = new byte[65536];
                int pos = 0;
                for (long s = 0; s < samples; s++)
                {
                    bool sym = s >= nextSym;
                    if (sym)
                        nextSym += symLen;
                    double si = 0, sq = 0;
                    for (int k = 0; k < n; k++)
                    {
                        double r = re[k] * cr[k] - im[k] * ci[k];
                        im[k] = re[k] * ci[k] + im[k] * cr[k];
                        re[k] = r;
                        if (sym && tones[k][2] != 0)
                        {
                            double a = Math.PI / 4 * (2 * rnd.Next(4) + 1);
                            r = re[k] * Math.Cos(a) - im[k] * Math.Sin(a);
                            im[k] = re[k] * Math.Sin(a) + im[k] * Math.Cos(a);
                            re[k] = r;
                        }
                        si += re[k];
                        sq += im[k];
                    }
                    buf[pos++] = (byte)Math.Max(0, Math.Min(255, 128 + Math.Round(si + rnd.NextDouble() - 0.5)));
                    buf[pos++] = (byte)Math.Max(0, Math.Min(255, 128 + Math.Round(sq + rnd.NextDouble() - 0.5)));
                    if (pos == buf.Length)
                    {
                        w.Write(buf, 0, pos);
                        pos = 0;
                        for (int k = 0; k < n; k++)
                        {
                            double g = tones[k][1] * scale / Math.Sqrt(re[k] * re[k] + im[k] * im[k]);
                            re[k] *= g;
                            im[k] *= g;
                        }
                    }
                }
                w.Write(buf, 0, pos);
            }
        }

        /// <summary>
        /// Reads the "fmt " and "tune" chunks of the play file (or of the last recording) into out
        /// (centre 8 bytes, sample rate, bandwidth, configuration words); bytes filled, or -1.
        /// </summary>
        internal static int WavInfo(byte[] outb)
        {
            string p;
            if (!Strings.TryGetValue(2, out p) || p.Length == 0)
                p = LastRecording;
            p = p.Replace('\\', '/');
            if (p.Length > 0 && !File.Exists(p))
                p = Path.Combine(BaseDir(), p.TrimStart('/'));
            if (p.Length == 0 || !File.Exists(p))
                return -1;
            Array.Clear(outb, 0, outb.Length);
            using (BinaryReader r = new BinaryReader(File.OpenRead(p)))
            {
                if (r.BaseStream.Length < 12)
                    return -1;
                r.ReadBytes(12);
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    int len = r.ReadInt32();
                    long next = r.BaseStream.Position + len;
                    if (id == "fmt ")
                    {
                        r.ReadInt32();
                        Array.Copy(BitConverter.GetBytes(r.ReadInt32()), 0, outb, 8, 4);
                    }
                    else if (id == "tune")
                    {
                        byte[] t = r.ReadBytes(len);
                        Array.Copy(t, 0, outb, 0, 16);
                        int cnt = BitConverter.ToInt32(t, 16);
                        Array.Copy(t, 20, outb, 16, Math.Min(cnt * 4, outb.Length - 16));
                        return outb.Length;
                    }
                    if (id == "data")
                        break;
                    r.BaseStream.Position = next;
                }
            }
            return -1;
        }
        #endregion
    }
}

// Stand-in for the LorneVan device driver interface (I2C, EEPROM, Cypress control transfers of the
// PLL dongle, GPS, TETRA spectrum/constellation/statistics/decode): answers each command with the
// byte layout that fMain.DeviceCommands.cs and PPMClass.cs pack and unpack, from the simulated receiver
// (Octa4TekDllInterface/SimReceiver.cs). Not a device driver.
// TETRA statistics reply (6 x Int32): channel; symbols measured (VER points) x 10000; sum of the
// per-symbol vector errors in 1/10000 of the symbol amplitude (so verr % = 100 x sum / count);
// bursts; sum of the per-burst frequency errors in Hz (ferr Hz = sum / bursts); blocks decoded.
using System;
using System.Globalization;
using System.Text;
using Octa4TekDllInterface;

namespace LorneVanDllInterface
{
    public static class LorneVanDllInterfaceClass
    {
        const byte PllFwHigh = 1, PllFwLow = 6;     // firmware version of the simulated PLL dongle
        const uint PllChipId = 0x004355;            // register 0 of its synthesizer, read-only: the chip ID
        const double PllRefHz = 50e6;               // its reference oscillator
        static readonly DateTime t0 = DateTime.UtcNow;

        public static int DecodeCmdVNALib(int cmd, ref byte[] data, ref int len)
        {
            return SimReceiver.Run(Decode, cmd, ref data, ref len);
        }

        static int Decode(int cmd, ref byte[] d, ref int len)
        {
            switch (cmd)
            {
                case 41: // GPS: length, status (bit0 mpps, bit2 overload), 11-char header, NMEA text
                    {
                        if (!SimReceiver.GpsOn)
                        {
                            len = 4;
                            return 0;
                        }
                        DateTime now = DateTime.UtcNow;
                        string txt = "GN" + now.ToString("HHmmss.ff", CultureInfo.InvariantCulture) + Gga(now) + "\r\n";
                        byte[] b = Encoding.ASCII.GetBytes(txt);
                        if (d.Length < 5 + b.Length)
                            d = new byte[5 + b.Length];
                        len = 5 + b.Length;
                        Array.Copy(BitConverter.GetBytes(len), 0, d, 0, 4);
                        d[4] = (byte)(SimReceiver.Overload() ? 0x04 : 0x00);
                        Array.Copy(b, 0, d, 5, b.Length);
                        return 0;
                    }
                case 12: // I2C send: length, control, payload length, payload
                    {
                        int n = BitConverter.ToUInt16(d, 5);
                        byte[] p = new byte[n];
                        Array.Copy(d, 7, p, 0, n);
                        SimReceiver.I2c[d[4]] = p;
                        len = 7 + n;
                        return 0;
                    }
                case 13: // I2C receive: the registers as last written (zeros before)
                    {
                        int n = BitConverter.ToUInt16(d, 5);
                        byte[] p;
                        Array.Clear(d, 7, n);
                        if (SimReceiver.I2c.TryGetValue(d[4], out p))
                            Array.Copy(p, 0, d, 7, Math.Min(n, p.Length));
                        len = 7 + n;
                        return 0;
                    }
                case 44: // EEPROM write: length, chip, byte-address, address, count, data
                case 45: // EEPROM read: same, the data area filled
                    {
                        int n = BitConverter.ToUInt16(d, 8), addr = (d[5] << 16) | BitConverter.ToUInt16(d, 6);
                        if (cmd == 44)
                            SimReceiver.EeWrite(d[4], addr, d, 10, n);
                        else
                            SimReceiver.EeRead(d[4], addr, d, 10, n);
                        len = 10 + n;
                        return 0;
                    }
                case 46: // Cypress control transfer: length, request type, request, value, index, count, data
                    {
                        int n = BitConverter.ToUInt16(d, 10);
                        if (!CyControl(d[4], d[5], BitConverter.ToUInt16(d, 6), BitConverter.ToUInt16(d, 8), d, 12, n))
                        {
                            len = 0;
                            return -1;
                        }
                        len = 12 + n;
                        return 0;
                    }
                case 47:
                case 48: // GPS receiver on / off
                    SimReceiver.GpsOn = cmd == 47;
                    len = d.Length;
                    return 0;
                case 15: // TETRA spectrum: freq, min Hz, max Hz, points, sample size -> channel, n, samples, channel power
                    {
                        uint f = BitConverter.ToUInt32(d, 0);
                        int lo = BitConverter.ToInt32(d, 4), hi = BitConverter.ToInt32(d, 8);
                        int n = BitConverter.ToUInt16(d, 12), sz = BitConverter.ToUInt16(d, 14);
                        if (n == 0)
                            n = 512;
                        double rf = SimReceiver.Rf(f), bin = (hi - lo) / (double)n;
                        byte[] r = new byte[12 + n * sz];
                        Array.Copy(BitConverter.GetBytes(SimReceiver.Channel(f)), 0, r, 0, 4);
                        Array.Copy(BitConverter.GetBytes(n), 0, r, 4, 4);
                        int pos = 8;
                        for (int i = 0; i < n; i++, pos += sz)
                        {
                            double x = rf + lo + i * bin;
                            SimReceiver.PutLevel(r, pos, sz, SimReceiver.PowerDbm(x - bin / 2, x + bin / 2, true), false);
                        }
                        Array.Copy(BitConverter.GetBytes((float)SimReceiver.PowerDbm(rf + lo, rf + hi, false)), 0, r, pos, 4);
                        d = r;
                        len = r.Length;
                        return len;
                    }
                case 39: // constellation: index, freq, points -> channel, n, n (I, Q) floats
                    {
                        uint f = BitConverter.ToUInt32(d, 4);
                        int n = BitConverter.ToInt32(d, 8);
                        SimReceiver.SimCarrier c = SimReceiver.TetraAt(f);
                        Array.Copy(BitConverter.GetBytes(SimReceiver.Channel(f)), 0, d, 0, 4);
                        if (c == null || n <= 0)
                        {
                            Array.Clear(d, 4, 4);
                            len = 8;
                            return len;
                        }
                        if (d.Length < 12 + 8 * n)
                            Array.Resize(ref d, 12 + 8 * n);
                        Array.Copy(BitConverter.GetBytes(n), 0, d, 4, 4);
                        double sigma = SimReceiver.Evm(c) / Math.Sqrt(2);
                        for (int i = 0; i < n; i++)
                        {
                            double a = Math.PI / 4 * SimReceiver.Rnd.Next(8);
                            Array.Copy(BitConverter.GetBytes((float)(Math.Cos(a) + sigma * SimReceiver.Gauss())), 0, d, 8 + 8 * i, 4);
                            Array.Copy(BitConverter.GetBytes((float)(Math.Sin(a) + sigma * SimReceiver.Gauss())), 0, d, 12 + 8 * i, 4);
                        }
                        len = 12 + 8 * n;
                        return len;
                    }
                case 24: // statistics: index, freq -> see the header of this file
                    {
                        uint f = BitConverter.ToUInt32(d, 4);
                        SimReceiver.SimCarrier c = SimReceiver.TetraAt(f);
                        if (c == null)
                        {
                            len = 0;
                            return -1;
                        }
                        int sym = SimReceiver.VerPoints > 0 ? SimReceiver.VerPoints : 255, bursts = Math.Max(SimReceiver.NavgSB, 1);
                        double verr = 0, ferr = 0;
                        for (int i = 0; i < bursts; i++)
                        {
                            verr += SimReceiver.Evm(c) * 100 * (1 + 0.1 * SimReceiver.Gauss());
                            ferr += c.FreqHz - SimReceiver.Rf(f) + 3 * SimReceiver.Gauss();
                        }
                        if (d.Length < 24)
                            d = new byte[24];
                        int[] v = { SimReceiver.Channel(f), sym * 10000, (int)Math.Round(Math.Abs(verr) / bursts * 100 * sym), bursts, (int)Math.Round(ferr), bursts };
                        Buffer.BlockCopy(v, 0, d, 0, 24);
                        len = 24;
                        return 0;
                    }
                case 17: // decode: index, freq -> channel, 15 cell words, 6 words per neighbour
                    {
                        uint f = BitConverter.ToUInt32(d, 4);
                        SimReceiver.SimCarrier c = SimReceiver.TetraAt(f);
                        if (c == null)
                        {
                            len = 0;
                            return -1;
                        }
                        int nn = c.Neighbours.Length;
                        if (d.Length < 64 + 24 * nn)
                            d = new byte[64 + 24 * nn];
                        long slot = (long)((DateTime.UtcNow - t0).TotalMilliseconds * 3 / 170);   // 14.167 ms timeslots
                        uint dl = SimReceiver.ChannelHz((int)c.MainCarrier);
                        uint[] w = { (uint)SimReceiver.Channel(f), c.MainCarrier == (uint)SimReceiver.Channel(c.FreqHz) ? 2u : 4u, c.Cc,
                                     (uint)(slot % 4 + 1), (uint)(slot / 4 % 18 + 1), (uint)(slot / 72 % 60 + 1), c.Mcc, c.Mnc, c.MainCarrier,
                                     dl, dl - 10000000, 0, c.TxPwr, c.RxLevMin, c.La, (uint)nn };
                        Buffer.BlockCopy(w, 0, d, 0, 64);
                        int pos = 64;
                        foreach (int ch in c.Neighbours)
                        {
                            SimReceiver.SimCarrier nb = SimReceiver.FindChannel(ch);
                            uint nf = SimReceiver.ChannelHz(ch);
                            uint[] nw = { (uint)ch, nf, nf - 10000000, nb != null ? nb.Mcc : c.Mcc, nb != null ? nb.Mnc : c.Mnc, nb != null ? nb.La : 0 };
                            Buffer.BlockCopy(nw, 0, d, pos, 24);
                            pos += 24;
                        }
                        len = pos;
                        return 0;
                    }
            }
            len = 0;
            return -1;
        }

        /// <summary>
        /// Control transfer to the PLL dongle (ADF4355 registers, hardware lines, its EEPROM,
        /// firmware version and service mode); the reply goes in the data area.
        /// </summary>
        static bool CyControl(byte dreq, byte creq, ushort value, ushort index, byte[] d, int pos, int n)
        {
            bool recv = (dreq & 0x80) != 0;
            switch (creq)
            {
                case 0xff: // firmware version
                    if (n < 2) return false;
                    d[pos] = PllFwHigh;
                    d[pos + 1] = PllFwLow;
                    return true;
                case 0xf9: // hardware lines; bit 7 (lock detect) needs power (bit 5), SPI PLL mode (bit 6) and a VCO in band; power off clears SPI PLL mode
                    if (n < 1) return false;
                    if (recv)
                    {
                        bool locked = (SimReceiver.PllLines & 0x60) == 0x60 && VcoInBand();
                        d[pos] = (byte)((SimReceiver.PllLines & 0x7f) | (locked ? 0x80 : 0));
                    }
                    else
                        SimReceiver.PllLines = (byte)(d[pos] & ((d[pos] & 0x20) != 0 ? 0x7f : 0x3f));
                    return true;
                case 0xf6: // read register: index = (address | read bit) << 8; value MSB first
                    {
                        if (n < 4) return false;
                        int a = (index >> 8) & 0x3f;
                        uint v = a == 0 ? PllChipId : SimReceiver.Pll[a];
                        for (int i = 0; i < 4; i++)
                            d[pos + i] = (byte)(v >> (24 - 8 * i));
                        return true;
                    }
                case 0xf5: // write register: index = address << 8 | bits 23..16, value = bits 15..0; echo
                    if (n < 1) return false;
                    SimReceiver.Pll[(index >> 8) & 0x3f] = (uint)((index & 0xff) << 16) | value;
                    d[pos] = 0xf5;
                    return true;
                case 0xa2: // EEPROM: value = address, index = byte-address << 8 | chip
                    {
                        int addr = ((index >> 8) << 16) | value;
                        if (recv)
                            SimReceiver.EeRead(index & 0xff, addr, d, pos, n);
                        else
                            SimReceiver.EeWrite(index & 0xff, addr, d, pos, n);
                        return true;
                    }
                case 0xee: // firmware service mode: value 1 on, 0 off; echo
                    if (n < 1) return false;
                    SimReceiver.PllService = value != 0;
                    d[pos] = 0xee;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the VCO frequency the registers set, reference / R (register 2) x (N (register
        /// 3) + F (register 4) / 2^24), lies in the VCO band of 1.5 to 3.1 GHz.
        /// </summary>
        static bool VcoInBand()
        {
            uint r = SimReceiver.Pll[2];
            double vco = r == 0 ? 0 : PllRefHz / r * (SimReceiver.Pll[3] + SimReceiver.Pll[4] / 16777216.0);
            return vco >= 1.5e9 && vco <= 3.1e9;
        }

        /// <summary>
        /// $GNGGA sentence for the input position (no fix when the input has none), with checksum.
        /// </summary>
        static string Gga(DateTime now)
        {
            string body;
            if (SimReceiver.HasGps)
            {
                double la = Math.Abs(SimReceiver.Lat), lo = Math.Abs(SimReceiver.Lon);
                body = string.Format(CultureInfo.InvariantCulture, "GNGGA,{0:HHmmss.ff},{1:00}{2:00.0000},{3},{4:000}{5:00.0000},{6},1,{7:00},0.9,{8:0.0},M,0.0,M,,",
                    now, Math.Floor(la), (la - Math.Floor(la)) * 60, SimReceiver.Lat < 0 ? "S" : "N",
                    Math.Floor(lo), (lo - Math.Floor(lo)) * 60, SimReceiver.Lon < 0 ? "W" : "E", SimReceiver.Sats, SimReceiver.Alt);
            }
            else
                body = string.Format(CultureInfo.InvariantCulture, "GNGGA,{0:HHmmss.ff},,,,,0,00,99.99,,,,,,", now);
            byte cs = 0;
            foreach (char ch in body)
                cs ^= (byte)ch;
            return "$" + body + "*" + cs.ToString("X2");
        }
    }
}

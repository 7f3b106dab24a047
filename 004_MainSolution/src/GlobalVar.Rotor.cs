using System;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace MainSolution
{
    public static partial class GlobalVar
    {
        /// <summary>
        /// Antenna rotor on a serial port (9600 8N1), driven with the GS-232 text commands: "C"
        /// reads the azimuth ("+0nnn"), "Mnnn" turns to an azimuth, "S" stops. The VNA thread
        /// polls it through _nextcmd/_nextcmdgo (0 status, 1 stop, 2 go to CP_Deg).
        /// </summary>
        public class RotorInfo
        {
            public bool _rotEnabled = false;
            public bool _rotOpened = false;
            public string _rotCOM = "COM1";
            // index of the rotor combo, see RotorIndexControl
            public int _rotIndex = 0;
            public short _CP_DegRotor = -1;
            public int _nextcmd = 0;
            public int _nextcmdgo = 0;

            private SerialPort port;
            private int target = -1;
            private readonly object sync = new object();

            /// <summary>
            /// Opens the COM port of _rotCOM and reads the azimuth into deg. 0 when the rotor
            /// answers, 1 when the rotor type has no serial port, 2 when the port cannot be opened,
            /// 3 when the rotor does not answer.
            /// </summary>
            public int _rotOpen(ref short deg)
            {
                _rotClose();
                if (_rotIndex < 0 || _rotIndex >= RotorIndexControl.Length || RotorIndexControl[_rotIndex] != 1)
                    return 1;
                lock (sync)
                {
                    try
                    {
                        port = new SerialPort(_rotCOM, 9600, Parity.None, 8, StopBits.One);
                        port.NewLine = "\r";
                        port.ReadTimeout = 1000;
                        port.WriteTimeout = 1000;
                        port.Open();
                    }
                    catch (Exception)
                    {
                        port = null;
                        return 2;
                    }
                    short az;
                    if (!ReadAzimuth(out az))
                    {
                        port.Close();
                        port = null;
                        return 3;
                    }
                    deg = az;
                    _CP_DegRotor = az;
                    _nextcmd = 0;
                    _nextcmdgo = 0;
                    target = -1;
                    _rotOpened = true;
                }
                return 0;
            }

            public void _rotClose()
            {
                lock (sync)
                {
                    if (port != null)
                    {
                        try { port.Close(); } catch (Exception) { }
                        port = null;
                    }
                    _rotOpened = false;
                }
            }

            /// <summary>
            /// Sends the turn to deg (0-359). 0 when sent, -1 on a port error.
            /// </summary>
            public int _rotGoTo(int deg)
            {
                deg = ((deg % 360) + 360) % 360;
                if (Send("M" + deg.ToString("000")) < 0)
                    return -1;
                target = deg;
                _nextcmdgo = 0;
                return 0;
            }

            /// <summary>
            /// Stops the rotor. 0 when sent, -1 on a port error.
            /// </summary>
            public int _rotStop()
            {
                if (Send("S") < 0)
                    return -1;
                target = -1;
                _nextcmdgo = 0;
                return 0;
            }

            /// <summary>
            /// Reads the azimuth into deg. busy is 1 while a turn has not reached its target;
            /// stateFlags carries the same bit; lastError is 0, or 1 when the rotor did not
            /// answer. Returns 1 with a new azimuth, -1 otherwise.
            /// </summary>
            public int _rotStatus(ref short deg, ref short stateFlags, ref short busy, ref short lastError)
            {
                short az = 0;
                bool ok;
                lock (sync)
                {
                    ok = port != null && ReadAzimuth(out az);
                }
                if (!ok)
                {
                    lastError = 1;
                    return -1;
                }
                deg = az;
                busy = (short)(target >= 0 && az != target ? 1 : 0);
                stateFlags = busy;
                lastError = 0;
                if (busy == 0)
                    target = -1;
                return 1;
            }

            private int Send(string cmd)
            {
                lock (sync)
                {
                    if (port == null)
                        return -1;
                    try
                    {
                        port.DiscardInBuffer();
                        port.Write(cmd + "\r");
                        return 0;
                    }
                    catch (Exception)
                    {
                        return -1;
                    }
                }
            }

            // asks "C" and takes the last number of the answer ("+0123" or "AZ=123")
            private bool ReadAzimuth(out short az)
            {
                az = 0;
                try
                {
                    port.DiscardInBuffer();
                    port.Write("C\r");
                    string answer = port.ReadLine();
                    MatchCollection m = Regex.Matches(answer, @"\d+");
                    if (m.Count == 0)
                        return false;
                    az = (short)(int.Parse(m[m.Count - 1].Value) % 360);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}

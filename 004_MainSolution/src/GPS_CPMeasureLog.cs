/*
 * Holds one logged measurement as strings: two coordinates, a UTC time, antenna direction, ground
 * height and a CP value.
 */
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;

namespace MainSolution
{
    public class GPS_CPMeasureLog
    {
        public string XCoord;
        public string YCoord;
        public string TimeUTC;
        public string Mode;
        public string AntDir;
        public string GroundHeight;
        public string CPval;

        /// <summary>
        /// Sets every field except Mode, which stays null until assigned directly.
        /// </summary>
        public GPS_CPMeasureLog(string Xcoord, string Ycoord, string time, string antDir, string groundHeight, string cpval)
        {
            this.XCoord = Xcoord;
            this.YCoord = Ycoord;
            this.TimeUTC = time;
            this.AntDir = antDir;
            this.GroundHeight = groundHeight;
            this.CPval = cpval;
        }
    }
}

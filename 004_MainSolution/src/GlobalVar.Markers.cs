using System;
using System.Globalization;

namespace MainSolution
{
    /// <summary>
    /// The eight plot markers and the plot mode.
    /// </summary>
    public static partial class GlobalVar
    {
        private const int MARKERS_NUMBER = 8;
        // display format written in the stored marker string (the plot shows log magnitude)
        private const string MK_FORMAT = "LOG_MAG";

        /// <summary>
        /// Creates the markers anew, all disabled, on the centre frequency.
        /// </summary>
        public static void CreateMarkers()
        {
            markers = NewMarkers();
            SelectedMarker = 0;
        }

        private static Marker[] NewMarkers()
        {
            Marker[] list = new Marker[MARKERS_NUMBER];
            for (int i = 0; i < MARKERS_NUMBER; i++)
            {
                Marker mk = new Marker();
                mk.Enabled = false;
                mk.Selected = false;
                mk.DeltaEnable = false;
                mk.AbscissaValue = CenterFreqManual.UiVal;
                mk.AbscissaUnit = FrequencyFormatTypes.FREQ_TYPE_MHz;
                mk.OrdinateUnit = "dBm";
                mk.OrdinateValue = new BasicCplx(0, 0);
                mk.DisplayString = "";
                mk.FreqOCTAIdx = new IntParameter(0, 0, 1, 16384, -1, 100, 1);
                list[i] = mk;
            }
            return list;
        }

        public static void DeselectAllMarkers()
        {
            foreach (Marker mk in markers)
                mk.Selected = false;
        }

        /// <summary>
        /// Marker state as stored per preset: "Enabled;Delta;Format;Frequency;FreqUnit;LevelUnit;
        /// PlotIndex", e.g. "False;False;LOG_MAG;39250;MHz;dB;0", the frequency in hundredths of
        /// FreqUnit (39250 is 392.50 MHz).
        /// </summary>
        public static string GenerateMkStatusString(int markerIdx)
        {
            Marker mk = markers[markerIdx];
            return string.Join(";", mk.Enabled.ToString(), mk.DeltaEnable.ToString(), MK_FORMAT,
                (mk.AbscissaValue * 100).ToString("R", CultureInfo.InvariantCulture), mk.AbscissaUnit, mk.OrdinateUnit,
                mk.FreqOCTAIdx.UiVal.ToString());
        }

        /// <summary>
        /// Restores a marker from GenerateMkStatusString text; fields that do not parse keep their
        /// value.
        /// </summary>
        public static void LoadMkStatusFromString(string status, int markerIdx)
        {
            if (string.IsNullOrEmpty(status) || markerIdx < 0 || markerIdx >= markers.Length)
                return;
            Marker mk = markers[markerIdx];
            string[] p = status.Split(';');
            bool b;
            double d;
            int n;
            if (p.Length > 0 && bool.TryParse(p[0], out b)) mk.Enabled = b;
            if (p.Length > 1 && bool.TryParse(p[1], out b)) mk.DeltaEnable = b;
            if (p.Length > 3 && double.TryParse(p[3], NumberStyles.Float, CultureInfo.InvariantCulture, out d)) mk.AbscissaValue = d / 100;
            if (p.Length > 4 && p[4].Length > 0) mk.AbscissaUnit = p[4];
            if (p.Length > 5 && p[5].Length > 0) mk.OrdinateUnit = p[5];
            if (p.Length > 6 && int.TryParse(p[6], out n)) mk.FreqOCTAIdx.UiVal = n;
        }

        /// <summary>
        /// Sets the enable and selection of a marker as given; a selected marker becomes the only
        /// selected one.
        /// </summary>
        public static void SetMKenable(bool mk0Enable, bool mk0Select, int markerIdx)
        {
            if (mk0Select)
            {
                DeselectAllMarkers();
                SelectedMarker = markerIdx;
            }
            markers[markerIdx].Enabled = mk0Enable;
            markers[markerIdx].Selected = mk0Select;
        }

        /// <summary>
        /// Plot mode; NORMAL shows the live trace (no max/min hold, no averaging).
        /// </summary>
        public static void SetModePan(Mode mode)
        {
            if (mode == Mode.NORMAL)
            {
                EnMaxHold = false;
                EnMinHold = false;
                PlotAvgDepth.UiVal = 1;
            }
        }
    }
}

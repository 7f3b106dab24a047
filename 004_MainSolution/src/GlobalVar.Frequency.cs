using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MainSolution
{
    /// <summary>
    /// Unit conversions, the TETRA channel raster, the span/centre/sweep bookkeeping and the
    /// text helpers.
    /// </summary>
    public static partial class GlobalVar
    {
        #region TETRA channel raster
        // Carriers of the 300-400 MHz band: 25 kHz apart, 12.5 kHz above the 25 kHz grid, so
        // channel 3700 is 392.5125 MHz.
        private const double TETRA_BASE_MHz = 300.0125;
        private const double TETRA_STEP_MHz = 0.025;
        private const double TETRA_BAND_LOW_MHz = 300;
        private const double TETRA_BAND_HIGH_MHz = 400;
        #endregion

        #region Units
        /// <summary>
        /// Factor from the unit to Hz. The unit names are those of FrequencyFormatTypes plus GHz;
        /// an unknown unit counts as Hz.
        /// </summary>
        private static double UnitToHzFactor(string unit)
        {
            switch ((unit ?? "").Trim().ToLowerInvariant())
            {
                case "khz": return 1e3;
                case "mhz": return 1e6;
                case "ghz": return 1e9;
                default: return 1;
            }
        }

        public static double FormatToHz(double value, string unit)
        {
            return value * UnitToHzFactor(unit);
        }

        public static double FormatTokHz(double value, string unit)
        {
            return FormatToHz(value, unit) / 1e3;
        }

        public static double FormatToMHz(double value, string unit)
        {
            return FormatToHz(value, unit) / 1e6;
        }

        public static double FormatFromHz(double valueHz, string unitOut)
        {
            return valueHz / UnitToHzFactor(unitOut);
        }

        public static double FormatFromkHz(double valueKHz, string unitOut)
        {
            return FormatFromHz(valueKHz * 1e3, unitOut);
        }

        public static double FormatFromMHz(double valueMHz, string unitOut)
        {
            return FormatFromHz(valueMHz * 1e6, unitOut);
        }
        #endregion

        #region Channels
        /// <summary>
        /// TETRA channel number of a frequency in MHz: the nearest carrier of the raster.
        /// </summary>
        public static int CalculateChannel(double freqMHz)
        {
            return (int)Math.Round((freqMHz - TETRA_BASE_MHz) / TETRA_STEP_MHz, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Frequency in MHz of a TETRA channel, rounded to whole Hz.
        /// </summary>
        public static double ConvertCHtoFreq(int channel)
        {
            return ConvertCHtoFreqHz(channel) / 1e6;
        }

        /// <summary>
        /// Frequency in Hz of a TETRA channel. 300012500 + channel x 25000, so channel 3700 gives
        /// 392512500.
        /// </summary>
        public static uint ConvertCHtoFreqHz(int channel)
        {
            return (uint)Math.Round((TETRA_BASE_MHz + channel * TETRA_STEP_MHz) * 1e6);
        }

        /// <summary>
        /// Puts the tuning of a receiver on the TETRA raster: 0 is the main receiver (TetraChannel,
        /// and the centre frequency while AutoCorrectionFreq is on), 1 to 3 the sub receivers.
        /// Frequencies outside 300-400 MHz are left alone.
        /// </summary>
        public static void ConvertCh_to_Freq(int receiverIdx)
        {
            if (receiverIdx <= 0)
            {
                double f = CenterFreqManual.UiVal;
                if (f < TETRA_BAND_LOW_MHz || f >= TETRA_BAND_HIGH_MHz)
                    return;
                TetraChannel.UiVal = CalculateChannel(f);
                double fch = ConvertCHtoFreq(TetraChannel.UiVal);
                if (AutoCorrectionFreq && fch != f)
                {
                    CenterFreqManual.UiVal = fch;
                    CheckStartStop_daCenter();
                }
            }
            else if (SubReciverUi.tuningFreq != null && receiverIdx <= SubReciverUi.tuningFreq.Length)
            {
                double f = SubReciverUi.tuningFreq[receiverIdx - 1];
                if (f >= TETRA_BAND_LOW_MHz && f < TETRA_BAND_HIGH_MHz)
                    SubReciverUi.tuningFreq[receiverIdx - 1] = ConvertCHtoFreq(CalculateChannel(f));
            }
        }
        #endregion

        #region Centre, span, sweep
        /// <summary>
        /// Keeps the centre frequency (MHz, whole Hz) so that the whole span lies in
        /// MinFreq..MaxFreq.
        /// </summary>
        public static void CheckCenterManualFrequency()
        {
            double half = GloabalSpan.UiVal / 2e6;
            double f = Math.Round(CenterFreqManual.UiVal, 6);
            if (f - half < MinFreq)
                f = MinFreq + half;
            if (f + half > MaxFreq)
                f = MaxFreq - half;
            CenterFreqManual.UiVal = f;
        }

        /// <summary>
        /// Start and stop frequency (MHz) from the centre and the span.
        /// </summary>
        public static void CheckStartStop_daCenter()
        {
            double half = GloabalSpan.UiVal / 2e6;
            StartFrequency.UiVal = Math.Round(CenterFreqManual.UiVal - half, 6);
            StopFrequency.UiVal = Math.Round(CenterFreqManual.UiVal + half, 6);
        }

        /// <summary>
        /// Puts the span on one of the spans of SpanDefaultList (kHz), the smallest that holds
        /// it; 1 MHz and 5 MHz thus become 1025000 and 5025000. Start and stop follow a change.
        /// </summary>
        public static void CheckSpanDLL()
        {
            int span = GloabalSpan.UiVal;
            int newSpan = (int)(SpanDefaultList[SpanDefaultList.Length - 1] * 1e3);
            for (int i = 0; i < SpanDefaultList.Length; i++)
            {
                if (span <= SpanDefaultList[i] * 1e3)
                {
                    newSpan = (int)(SpanDefaultList[i] * 1e3);
                    SpanListIdx.UiVal = i;
                    break;
                }
            }
            if (newSpan != span)
            {
                GloabalSpan.UiVal = newSpan;
                CheckStartStop_daCenter();
            }
        }

        /// <summary>
        /// Rebuilds the channel-power sweep from centre, span and the step of the selected
        /// filter: start and stop in whole MHz around the span, one point per step, and asks for
        /// the table to be sent again. Centre 392.5125, span 5025000 and step 25000 give 390-395
        /// MHz with 200 points on the TETRA carriers.
        /// </summary>
        public static void SetNewSweepTable()
        {
            int idx = BwFilterIdx.UiVal;
            if (idx < 0 || idx >= FilterBwPresetStep.Length)
                idx = 0;
            int step = FilterBwPresetStep[idx];
            double half = GloabalSpan.UiVal / 2e6;
            int start = (int)Math.Floor(CenterFreqManual.UiVal - half);
            int stop = (int)Math.Floor(CenterFreqManual.UiVal + half);
            if (stop <= start)
                stop = start + 1;
            StartFrequencySweep.UiVal = start;
            StopFrequencySweep.UiVal = stop;
            SweepPointN.UiVal = (int)((stop - start) * 1e6 / step);
            FilterBw.UiVal = FilterBwPreset[idx];
            ForceSendSweepTable = true;
        }

        /// <summary>
        /// Scale values derived from the span: the label and span of each zoom step of PointDiv,
        /// start/stop, and the zoom window on the full span.
        /// </summary>
        public static void SetScaleDefaultParameter()
        {
            int n = PointDivLabel.Length;
            for (int i = 0; i < n; i++)
            {
                double span = GloabalSpan.UiVal / Math.Pow(2, n - 1 - i);
                PointDivLabel[i] = (span / NDivX.UiVal / 1000).ToString("0.##", CultureInfo.InvariantCulture) + "kHz/div";
                PointDivSpan[i] = (int)span;
            }
            CheckStartStop_daCenter();
            StartFreqZoom = StartFrequency.UiVal;
            StopFreqZoom = StopFrequency.UiVal;
        }
        #endregion

        #region Text
        /// <summary>
        /// Centre frequency in MHz as shown in the text boxes, with Hz resolution.
        /// </summary>
        public static string FormatCenterFreq(double freqMHz)
        {
            return freqMHz.ToString(FrequencyFormatTypes.FREQ_FORMAT_MHz, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Marker frequency (MHz) for the marker read-out.
        /// </summary>
        public static string FormatMkFreqString(double freq)
        {
            return freq.ToString(FrequencyFormatTypes.FREQ_FORMAT_MHz, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Marker level with its unit, one decimal: -85.47 dBm gives "-85.5dBm".
        /// </summary>
        public static string FormatMkMeasString(double value, string unit)
        {
            return value.ToString("0.0", CultureInfo.InvariantCulture) + (unit ?? "");
        }

        /// <summary>
        /// Finds the first number in the text (sign, digits, '.' decimals, exponent) and returns
        /// it as text; false when the text holds none. " 12.5 MHz" gives "12.5".
        /// </summary>
        public static bool ExtractNumFromString(string text, out string number)
        {
            number = "";
            if (string.IsNullOrEmpty(text))
                return false;
            Match m = Regex.Match(text, @"[-+]?(\d+(\.\d*)?|\.\d+)([eE][-+]?\d+)?");
            if (!m.Success)
                return false;
            number = m.Value;
            return true;
        }

        /// <summary>
        /// Text for one status-bar line: line breaks become blanks.
        /// </summary>
        public static string MakeLine(string text)
        {
            if (text == null)
                return "";
            return text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ').Trim();
        }

        /// <summary>
        /// Splits the text at the separator keeping empty items in their place, except an empty
        /// last item (text ending with the separator); carriage returns are dropped.
        /// </summary>
        public static List<string> MakeLineList(string text, string separator = "\n")
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(text))
                return list;
            foreach (string s in text.Split(new string[] { separator }, StringSplitOptions.None))
                list.Add(s.Replace("\r", ""));
            if (list.Count > 0 && list[list.Count - 1].Length == 0)
                list.RemoveAt(list.Count - 1);
            return list;
        }

        /// <summary>
        /// KeyPress filter of numeric boxes: digits, decimal separators, minus and control keys
        /// pass, any other key is dropped.
        /// </summary>
        public static void HandleNumeric(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (char.IsDigit(c) || char.IsControl(c) || c == '.' || c == ',' || c == '-')
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Bytes of a device string in the EncodingTypes code: ASCII 7 bit, UTF-16 (Unicode) or
        /// UTF-32, and one byte per character without encoding.
        /// </summary>
        public static byte[] EncodingStringToBytes(string text, int encodingType)
        {
            if (text == null)
                text = "";
            switch ((EncodingTypes)encodingType)
            {
                case EncodingTypes.ENC_ASCII7BIT: return Encoding.ASCII.GetBytes(text);
                case EncodingTypes.Unicode: return Encoding.Unicode.GetBytes(text);
                case EncodingTypes.ENCODING_UTF32: return Encoding.UTF32.GetBytes(text);
            }
            byte[] raw = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                raw[i] = (byte)(text[i] & 0xFF);
            return raw;
        }
        #endregion
    }
}

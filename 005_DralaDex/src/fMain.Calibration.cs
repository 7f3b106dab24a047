/*
 * Drives front-end calibration and the PPM command link by writing shared GlobalVar state rather
 * than calling the device. Each calibration item owns an index in the parallel FrontendWork arrays
 * enCalibration, state and frontEndInfo; the baseband frequency pair owns indexes 0 and 1. An
 * Enable method sets the item's flag and a state code (0 on, -1 off), and Get methods read back
 * the stored value and unit. Set, Write and Read leave the codes 1, 2 and 3 in state, and Set and
 * Write first store a number parsed from text. SendCommandsPPM queues command strings once
 * statePPMCommand is -1 or 10 and retunes the center on FM commands. TuningRowChanged runs the
 * same retune sequence for a synthesizer row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using DralaDex.Properties;
using MainSolution;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;

namespace DralaDex
{
    public partial class fMain : System.Windows.Forms.Form
    {


        /// <summary>
        /// Returns a reading of marker 0. For "Hz", "kHz" or "MHz" it is the abscissa converted
        /// from the marker's own unit by the matching GlobalVar helper, and for "dB" it is the real
        /// part of the ordinate. The switch compares exactly, so any other text, including another
        /// casing such as "mhz", leaves the result at 0.
        /// </summary>
        public double GetMk0Value(string unit)
        {
            double res = 0;

            switch (unit)
            {
                case "Hz":
                    res = MainSolution.GlobalVar.FormatToHz(MainSolution.GlobalVar.markers[0].AbscissaValue, MainSolution.GlobalVar.markers[0].AbscissaUnit);
                    break;
                case "kHz":
                    res = MainSolution.GlobalVar.FormatTokHz(MainSolution.GlobalVar.markers[0].AbscissaValue, MainSolution.GlobalVar.markers[0].AbscissaUnit);
                    break;
                case "MHz":
                    res = MainSolution.GlobalVar.FormatToMHz(MainSolution.GlobalVar.markers[0].AbscissaValue, MainSolution.GlobalVar.markers[0].AbscissaUnit);
                    break;
                case "dB":
                    res = MainSolution.GlobalVar.markers[0].OrdinateValue.Real;
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Turns calibration slots 0 and 1 on or off together and moves the display center. On
        /// enable, both flags become 1, both states become 0, and the center is forced to the IF2
        /// calibration frequency. On disable, the flags return to 0, the states to -1, and the
        /// center passed in is restored. The caller must capture the current center string before
        /// enabling, because this method does not store it. Always returns 0.
        /// </summary>
        public int EnableClockFreqCalib(bool flag, string oldCenterFreq)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[0].UiVal = 1;
                MainSolution.GlobalVar.FrontendWork.enCalibration[1].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[0].UiVal = 0;
                MainSolution.GlobalVar.FrontendWork.state[1].UiVal = 0;

                //forcing center frequency to IF2 central frequency
                double newcenterfreq = MainSolution.GlobalVar.FormatToMHz(MainSolution.GlobalVar.CalibrationIf2Frequency.Value, MainSolution.GlobalVar.CalibrationIf2Frequency.Unit);
                string center_freqt = newcenterfreq.ToString();
                SetFreqCenterFormCb(center_freqt, true, true);
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[0].UiVal = 0;
                MainSolution.GlobalVar.FrontendWork.enCalibration[1].UiVal = 0;

                // -1 is the state code every disable in this file writes, as opposed to 0 on
                // enable.
                MainSolution.GlobalVar.FrontendWork.state[0].UiVal = -1;
                MainSolution.GlobalVar.FrontendWork.state[1].UiVal = -1;

                // restore the frequency center
                SetFreqCenterFormCb(oldCenterFreq, true, true);
            }

            return 0;
        }

        /// <summary>
        /// Slot 0 is the slot WriteBBandFreqOffset and ReadBBandFreqOffset use when isDeltaFreq is
        /// true. Slot 1, read by GetBBandFreqTuning, is used when it is false.
        /// </summary>
        public double GetBBandFreqOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[0].Value;
        }

        public double GetBBandFreqTuning()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[1].Value;
        }

        /// <summary>
        /// Returns the form's ClockFrequency field rather than a front-end slot;
        /// GetClockFsCorrectionUnit fixes its unit at "Hz".
        /// </summary>
        public double GetClockFsCorrection()
        {
            return ClockFrequency;
        }

        public string GetBBandFreqOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[0].Unit;
        }

        public string GetBBandFreqTuningUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[1].Unit;
        }

        public string GetClockFsCorrectionUnit()
        {
            return "Hz";
        }

        /// <summary>
        /// Parses a number out of txt and stores it in slot 1 when isDeltaFreq is false, or in slot
        /// 0 when it is true, then sets that slot's state to 2. Unlike the IF1 frequency writers,
        /// it subtracts no center frequency, so the value is stored as entered. Returns 0, or -1
        /// with nothing changed when no number is found.
        /// </summary>
        public int WriteBBandFreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);
                if (!isDeltaFreq)
                {
                    MainSolution.GlobalVar.FrontendWork.frontEndInfo[1].Value = digit;
                    MainSolution.GlobalVar.FrontendWork.state[1].UiVal = 2;
                }
                else
                {
                    MainSolution.GlobalVar.FrontendWork.frontEndInfo[0].Value = digit;
                    MainSolution.GlobalVar.FrontendWork.state[0].UiVal = 2;
                }

            }
            else
                res = -1;
            return res;
        }

        /// <summary>
        /// Requests a read of the same slot WriteBBandFreqOffset would write, by setting that
        /// slot's state to 3. No value is touched and the result is always 0.
        /// </summary>
        public int ReadBBandFreqOffset(bool isDeltaFreq)
        {
            if (!isDeltaFreq)
            {
                MainSolution.GlobalVar.FrontendWork.state[1].UiVal = 3;
            }
            else
            {
                MainSolution.GlobalVar.FrontendWork.state[0].UiVal = 3;
            }
            return 0;
        }

        /// <summary>
        /// Works like EnableClockFreqCalib but for slot 2 alone. Enable sets the flag to 1 and the
        /// state to 0 and forces the center to the IF2 calibration frequency; disable sets the flag
        /// to 0 and the state to -1 and restores oldCenterFreq.
        /// </summary>
        public int EnableBBandLevCalib(bool flag, string oldCenterFreq)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[2].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[2].UiVal = 0;

                //forcing center frequency to IF2 central frequency
                double newcenterfreq = MainSolution.GlobalVar.FormatToMHz(MainSolution.GlobalVar.CalibrationIf2Frequency.Value, MainSolution.GlobalVar.CalibrationIf2Frequency.Unit);
                string center_freqt = newcenterfreq.ToString();
                SetFreqCenterFormCb(center_freqt, true, true);
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[2].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[2].UiVal = -1;

                // restore the frequency center
                SetFreqCenterFormCb(oldCenterFreq, true, true);
            }

            return 0;
        }

        /// <summary>
        /// Returns slot 2's stored value, the same field SetBBandLevOffset and WriteBBandLevOffset
        /// overwrite.
        /// </summary>
        public double GetBBandLevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[2].Value;
        }

        public string GetBBandLevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[2].Unit;
        }

        /// <summary>
        /// Stores a parsed level offset in slot 2 with state 1. WriteBBandLevOffset does the same
        /// with state 2, so the two differ only in the state code they leave. Both return -1 with
        /// no change when no number is found.
        /// </summary>
        public int SetBBandLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[2].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[2].UiVal = 1;
            }
            else
                res = -1;
            return res;
        }

        public int WriteBBandLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[2].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[2].UiVal = 2;
            }
            else
                res = -1;
            return res;
        }

        /// <summary>
        /// Marks slot 2 with state 3 and changes nothing else.
        /// </summary>
        public int ReadBBandLevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[2].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Enables or disables slot 3. Unlike the baseband enables, it leaves the center frequency
        /// alone.
        /// </summary>
        public int EnableIf1Xosc1FreqCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[3].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[3].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[3].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[3].UiVal = -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns slot 3's value. After an absolute entry through SetIf1Xosc1FreqOffset, this is
        /// the offset from the center, not the frequency that was typed.
        /// </summary>
        public double GetIf1Xosc1FreqOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[3].Value;
        }

        public string GetIf1Xosc1FreqOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[3].Unit;
        }

        /// <summary>
        /// Stores an IF1 Xosc1 frequency offset in slot 3 with state 1. When isDeltaFreq is false,
        /// the number is treated as an absolute frequency in Hz and the center is subtracted after
        /// scaling from MHz: with the center at 410 MHz, "410000250" becomes 250. When isDeltaFreq
        /// is true, the number is already an offset and is stored unchanged.
        /// </summary>
        public int SetIf1Xosc1FreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                if (!isDeltaFreq)
                {
                    // The multiplication by 1000000 converts CenterFreqManual from MHz to Hz, so
                    // both sides of the subtraction share one unit.
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[3].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[3].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Uses the same parsing and center subtraction as SetIf1Xosc1FreqOffset, but leaves state
        /// 2 in slot 3 instead of 1.
        /// </summary>
        public int WriteIf1Xosc1FreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);
                if (!isDeltaFreq)
                {
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[3].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[3].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Marks slot 3 with state 3; no stored value changes.
        /// </summary>
        public int ReadIf1Xosc1FreqOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[3].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Enables or disables slot 4 for the Xosc1 level. Like the other IF1 enables, it does not
        /// move the center frequency.
        /// </summary>
        public int EnableIf1Xosc1LevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[4].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[4].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[4].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[4].UiVal = -1;
            }

            return 0;
        }

        public double GetIf1Xosc1LevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[4].Value;
        }

        public string GetIf1Xosc1LevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[4].Unit;
        }

        /// <summary>
        /// Level offsets are stored as parsed, with no center subtraction. This one goes into slot
        /// 4 with state 1, and -1 is returned when no number is found.
        /// </summary>
        public int SetIf1Xosc1LevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[4].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[4].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 4 with state 2; otherwise identical to SetIf1Xosc1LevOffset.
        /// </summary>
        public int WriteIf1Xosc1LevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[4].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[4].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        public int ReadIf1Xosc1LevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[4].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Slot 5 holds the Xosc2 frequency calibration. Enable and disable follow the same 1/0
        /// flag and 0/-1 state pattern as slot 3.
        /// </summary>
        public int EnableIf1Xosc2FreqCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[5].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[5].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[5].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[5].UiVal = -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns slot 5's value, an offset from the center whenever it was entered as an absolute
        /// frequency.
        /// </summary>
        public double GetIf1Xosc2FreqOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[5].Value;
        }

        public string GetIf1Xosc2FreqOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[5].Unit;
        }

        /// <summary>
        /// Mirrors SetIf1Xosc1FreqOffset for slot 5. Absolute input has the center times 1000000
        /// subtracted, delta input is stored as is, and the state becomes 1.
        /// </summary>
        public int SetIf1Xosc2FreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                if (!isDeltaFreq)
                {
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[5].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[5].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 5 with state 2, using the same conversion as SetIf1Xosc2FreqOffset.
        /// </summary>
        public int WriteIf1Xosc2FreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);
                if (!isDeltaFreq)
                {
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[5].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[5].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        public int ReadIf1Xosc2FreqOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[5].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Enables or disables slot 6 for the Xosc2 level, using the same flag and state codes as
        /// the other IF1 enables.
        /// </summary>
        public int EnableIf1Xosc2LevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[6].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[6].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[6].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[6].UiVal = -1;
            }

            return 0;
        }

        public double GetIf1Xosc2LevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[6].Value;
        }

        public string GetIf1Xosc2LevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[6].Unit;
        }

        /// <summary>
        /// Stores into slot 6 with state 1; the value is kept exactly as parsed.
        /// </summary>
        public int SetIf1Xosc2LevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[6].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[6].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 6 with state 2; otherwise the same as SetIf1Xosc2LevOffset.
        /// </summary>
        public int WriteIf1Xosc2LevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[6].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[6].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        public int ReadIf1Xosc2LevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[6].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// The preamplifier-on calibration uses slot 8, while the preamplifier-off one below uses
        /// slot 7, so slot numbers do not follow method order. The Get, Set, Write and Read methods
        /// after them all address slot 8.
        /// </summary>
        public int EnablePreamplOnLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[8].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[8].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[8].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[8].UiVal = -1;
            }

            return 0;
        }

        public int EnablePreamplOffLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[7].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[7].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[7].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[7].UiVal = -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns slot 8's value, the one paired with the preamplifier-on calibration.
        /// </summary>
        public double GetPreamplOnLevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[8].Value;
        }

        public string GetPreamplOnLevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[8].Unit;
        }

        /// <summary>
        /// Stores into slot 8 with state 1, value as parsed. Returns -1 with no change when no
        /// number is found.
        /// </summary>
        public int SetPreamplOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[8].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[8].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 8 with state 2; otherwise the same as SetPreamplOnLevOffset.
        /// </summary>
        public int WritePreamplOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[8].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[8].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Marks slot 8 with state 3 and touches nothing else.
        /// </summary>
        public int ReadPreamplOnLevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[8].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Enables or disables slot 9 for the prefilter-on level, using the same flag and state
        /// codes as the other enables.
        /// </summary>
        public int EnablePrefilOnLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[9].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[9].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[9].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[9].UiVal = -1;
            }

            return 0;
        }

        public double GetPrefilOnLevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[9].Value;
        }

        public string GetPrefilOnLevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[9].Unit;
        }

        /// <summary>
        /// Stores into slot 9 with state 1, value as parsed.
        /// </summary>
        public int SetPrefilOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[9].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[9].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 9 with state 2.
        /// </summary>
        public int WritePrefilOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[9].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[9].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        public int ReadPrefilOnLevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[9].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Uses calibration slot 15.
        /// </summary>
        public int EnableIf1PllFreqCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[15].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[15].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[15].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[15].UiVal = -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns slot 15's value, which holds an offset after center subtraction, like the other
        /// frequency slots.
        /// </summary>
        public double GetIf1PllFreqOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[15].Value;
        }

        public string GetIf1PllFreqOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[15].Unit;
        }

        /// <summary>
        /// Applies the same center subtraction as the other frequency setters to slot 15 and leaves
        /// state 1. For example, with a 400 MHz center, "399999900" is stored as -100.
        /// </summary>
        public int SetIf1PllFreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                if (!isDeltaFreq)
                {
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[15].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[15].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 15 with state 2, using the same conversion as SetIf1PllFreqOffset.
        /// </summary>
        public int WriteIf1PllFreqOffset(string txt, bool isDeltaFreq)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);
                if (!isDeltaFreq)
                {
                    digit -= MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000;
                }

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[15].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[15].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Marks slot 15 with state 3.
        /// </summary>
        public int ReadIf1PllFreqOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[15].UiVal = 3;
            return 0;
        }

        /// <summary>
        /// Slot 16 holds the PLL level calibration; disable leaves -1 in its state, as everywhere
        /// else.
        /// </summary>
        public int EnableIf1PllLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[16].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[16].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[16].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[16].UiVal = -1;
            }

            return 0;
        }

        public double GetIf1PllLevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[16].Value;
        }

        public string GetIf1PllLevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[16].Unit;
        }

        /// <summary>
        /// Stores into slot 16 with state 1, value as parsed.
        /// </summary>
        public int SetIf1PllLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[16].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[16].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into slot 16 with state 2.
        /// </summary>
        public int WriteIf1PllLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[16].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[16].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        public int ReadIf1PllLevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[16].UiVal = 3;
            return 0;
        }
        /// <summary>
        /// Atten-on uses calibration slot 19 and atten-off uses slot 18.
        /// </summary>
        public int EnableAttenOnLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[19].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[19].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[19].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[19].UiVal = -1;
            }

            return 0;
        }

        public int EnableAttenOffLevCalib(bool flag)
        {
            if (flag)
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[18].UiVal = 1;

                MainSolution.GlobalVar.FrontendWork.state[18].UiVal = 0;
            }
            else
            {
                //forcing calibration mode
                MainSolution.GlobalVar.FrontendWork.enCalibration[18].UiVal = 0;

                MainSolution.GlobalVar.FrontendWork.state[18].UiVal = -1;
            }

            return 0;
        }

        public double GetAttenOnLevOffset()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[19].Value;
        }

        public string GetAttenOnLevOffsetUnit()
        {
            return MainSolution.GlobalVar.FrontendWork.frontEndInfo[19].Unit;
        }

        /// <summary>
        /// Stores the parsed offset in the same slot EnableAttenOnLevCalib uses, leaving state 1.
        /// Returns -1 with no change when no number is found.
        /// </summary>
        public int SetAttenOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[19].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[19].UiVal = 1;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Stores into the atten-on slot with state 2.
        /// </summary>
        public int WriteAttenOnLevOffset(string txt)
        {
            int res = 0;
            string res1 = "";

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out res1))
            {
                double digit = Convert.ToDouble(res1);
                double.TryParse(digit.ToString(), out digit);

                MainSolution.GlobalVar.FrontendWork.frontEndInfo[19].Value = digit;
                MainSolution.GlobalVar.FrontendWork.state[19].UiVal = 2;
            }
            else
                res = -1;

            return res;
        }

        /// <summary>
        /// Marks the atten-on slot with state 3.
        /// </summary>
        public int ReadAttenOnLevOffset()
        {
            MainSolution.GlobalVar.FrontendWork.state[19].UiVal = 3;
            return 0;
        }

        #region PPM Decoder


        /// <summary>
        /// Sets EnablePPMCommand to 1 or 0 from the flag. It touches neither statePPMCommand nor
        /// the command queue, and always returns 0.
        /// </summary>
        public int EnCommandPPM(bool flag)
        {

            EnablePPMCommand.UiVal = flag ? 1 : 0;

            return 0;
        }

        public int EnPll1Reference(bool flag)
        {
            return 0;
        }

        public double GetReferencePll1Frequency(string unit)
        {
            double res = 0;
            return res;
        }

        public int SetReferencePll1Frequency(double value, string unit)
        {
            return 0;
        }

        public int EnLO1ModePPM(pllMode mode)
        {
            return 0;
        }


        /// <summary>
        /// Builds a status string from four decoder fields in the order Locked, Power, HwInit,
        /// CalibLine, appending each non-negative value with format "D1" and "!" for a negative
        /// one. Locked 1, Power 0, HwInit 1 and CalibLine -1 give "101!". "D1" only sets a minimum
        /// width, so a value of 10 or more adds two characters. With no decoder, the result is
        /// empty.
        /// </summary>
        public string GetStatusPPM()
        {
            string msg = "";

            if (ppmDecoder != null)
            {
                if (ppmDecoder.Locked >= 0)
                {
                    msg += ppmDecoder.Locked.ToString("D1");
                }
                else
                {
                    msg += "!";
                }

                if (ppmDecoder.Power >= 0)
                {
                    msg += ppmDecoder.Power.ToString("D1");
                }
                else
                {
                    msg += "!";
                }

                if (ppmDecoder.HwInit >= 0)
                {
                    msg += ppmDecoder.HwInit.ToString("D1");
                }
                else
                {
                    msg += "!";
                }

                if (ppmDecoder.CalibLine >= 0)
                {
                    msg += ppmDecoder.CalibLine.ToString("D1");
                }
                else
                {
                    msg += "!";
                }
            }

            return msg;
        }

        /// <summary>
        /// Waits, handling the window's messages (the receiver thread logs onto the window while
        /// it sends the queued commands), polling every 10 ms, until
        /// statePPMCommand is -1 or 10; only then are the commands queued, so a call made while a
        /// sweep is running (state 1, 2 or 3) waits for that sweep to reach one of those states.
        /// The loop has no timeout. A call made while one waits here (its click handled by
        /// DoEvents) is only kept in PPMcallsWaiting; the waiting call queues it after its own.
        /// </summary>
        public int SendCommandsPPM(string[] cmds, bool isSweep, bool enStopSweep)
        {
            // While another call is inside Application.DoEvents below, PPMcallsWaiting points at
            // that call's list. This call then only records its arguments there and returns 0 at
            // once, without queuing anything.
            if (PPMcallsWaiting != null) { PPMcallsWaiting.Add(Tuple.Create(cmds, isSweep, enStopSweep)); return 0; }
            // Collects the calls that arrive re-entrantly during this call's DoEvents; it is
            // handed out through PPMcallsWaiting only around DoEvents.
            List<Tuple<string[], bool, bool>> waiting = new List<Tuple<string[], bool, bool>>();
            bool finish = true;

            while (finish)
            {
                // Only these two states let new commands in. Any other value, including the 0, 1
                // or 2 this method itself leaves, keeps the loop polling.
                if (statePPMCommand.UiVal == -1 || statePPMCommand.UiVal == (int)pllStatus.end_op)
                {
                    for (int i = 0; i < cmds.Length; i++)
                    {
                        // Empty strings are not queued, but they still reach the FM check below,
                        // which they never match.
                        if (cmds[i] != "") PPMcommands.Add(cmds[i]);
                        // An "FM" command also retunes locally: character 2 is the sign flag and
                        // the next 11 characters hold the frequency
                        // in Hz. A command shorter than 14 characters makes Substring throw, and
                        // that exception is not caught by the try below.
                        if (cmds[i].StartsWith("FM"))
                        {
                            // A sign flag of "1" gives +1; any other character gives -1.
                            string sign_fsh = cmds[i].Substring(2, 1);
                            string freq_part = cmds[i].Substring(3, 11);
                            if (ppmDecoder != null)
                            {
                                ppmDecoder.DownConverterFLO.Sign = (sign_fsh == "1") ? 1 : -1;
                            }
                            string res;
                            // Only the numeric part of the 11-character field is used. If none is
                            // found, the local retune is skipped, but the command stays queued.
                            if (GlobalVar.ExtractNumFromString(freq_part, out res))
                            {
                                try
                                {
                                    double digit = Convert.ToDouble(res);
                                    double.TryParse(digit.ToString(), out digit);
                                    // The command carries Hz, so the value is converted to MHz
                                    // before it becomes the manual center. The GlobalVar checks
                                    // then run and the sweep table is rebuilt from the new center,
                                    // in that order.
                                    GlobalVar.CenterFreqManual.UiVal = GlobalVar.FormatToMHz(digit, "Hz");
                                    GlobalVar.CheckCenterManualFrequency();
                                    GlobalVar.CheckStartStop_daCenter();

                                    // As in TuningRowChanged, the channel conversion runs only for
                                    // the filter preset whose step equals 25000.
                                    if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000)
                                    {
                                        GlobalVar.ConvertCh_to_Freq(0);
                                    }

                                    GlobalVar.SetNewSweepTable();

                                    // set the frequency line in the kv-centerfreq 
                                    SetFreqCenterFormCb(GlobalVar.CenterFreqManual.UiVal.ToString(), false, false);

                                    // set the frequency line in the kv-channel
                                    SetChannelCenterForm(GlobalVar.TetraChannel.UiVal);


                                    // Each plot is reinitialised only if its control exists, with
                                    // its updatePlotlbl flag set first. Here uc_A gets true as its
                                    // second argument, while TuningRowChanged passes false.
                                    if (uc_M != null)
                                    {
                                        updatePlotlbl = true;
                                        uc_M.InitPlot(false);
                                    }


                                    if (uc_A != null)
                                    {
                                        updatePlotlbl_A = true;
                                        uc_A.InitPlot(false, true);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An exception from the retune steps is caught and its message
                                    // kept only in a local. The command stays queued and the loop
                                    // carries on with the next string.
                                    string msg = e.Message;
                                }
                            }

                        }
                    }
                    // The state is first set to 0 and, for sweeps, replaced afterwards. A
                    // non-sweep ends with 0 and both counters at -1. A sweep ends with 2 when
                    // enStopSweep is set, otherwise 1, with the index and both counters at 0.
                    statePPMCommand.UiVal = 0;

                    if (!isSweep)
                    {
                        statePPMCommand.UiVal = 0;
                        PPMsweepCount = -1;
                        PPMsweepLockedCount = -1;
                    }
                    else
                    {
                        if (enStopSweep)
                        {
                            statePPMCommand.UiVal = 2;
                        }
                        else
                        {
                            statePPMCommand.UiVal = 1;
                        }

                        PPMcommandsIndex = 0;
                        PPMsweepCount = 0;
                        PPMsweepLockedCount = 0;
                    }
                    // Ends the wait for this batch; the kept-call check below may start it again.
                    finish = false;
                }
                
                // The list is published only for the length of DoEvents, so calls made from event
                // handlers land in it while calls at other times run normally. DoEvents also runs
                // on the pass that has just queued, so calls arriving then are still picked up.
                PPMcallsWaiting = waiting;
                Application.DoEvents();
                PPMcallsWaiting = null;
                // The thread sleeps 10 ms between polls of statePPMCommand.
                System.Threading.Thread.Sleep(10);

                // the calls kept while this one waited go out next, in the order they were made
                if (!finish && waiting.Count > 0)
                {
                    cmds = waiting[0].Item1;
                    isSweep = waiting[0].Item2;
                    enStopSweep = waiting[0].Item3;
                    waiting.RemoveAt(0);
                    finish = true;
                }
            }

            return 0;
        }

        /// <summary>
        /// Moves a running sweep (state 1 or 2) to state 3; in any other state nothing changes.
        /// Always returns 0.
        /// </summary>
        public int EnableStopSweepPPM()
        {
            if (statePPMCommand.UiVal == 1 || statePPMCommand.UiVal == 2)
            {
                statePPMCommand.UiVal = 3;
            }

            return 0;
        }

        #endregion

        #region SYNTHESIZER BUTTONS

        /// <summary>
        /// Records the change flag, decodes the oscillators, sets the manual center from freq and
        /// unit, and repeats the retune sequence of an FM command in SendCommandsPPM. Any nonzero
        /// value of changed is stored as 1, so -1 and 5 both give 1.
        /// </summary>
        public int TuningRowChanged(int changed, double freq, string unit)
        {
            GlobalVar.tuningRowChanged.UiVal = changed == 0 ? 0 : 1;

            // decode the two XO and change the LO values of the current tuning row
            if (GlobalVar.tuningRow.IsOL1fixed == 1)
            {
                // The decode argument is 1 when the row's IsOL1fixed equals 1, and 3 for any other
                // value.
                GlobalVar.DecodeXoscilltor(1);
            }
            else
            {
                GlobalVar.DecodeXoscilltor(3);
            }

            // freq is converted from its given unit into MHz, the unit CenterFreqManual holds. The
            // checks and the sweep-table rebuild must follow so that they see the new center.
            GlobalVar.CenterFreqManual.UiVal = GlobalVar.FormatToMHz(freq, unit);
            GlobalVar.CheckCenterManualFrequency();
            GlobalVar.CheckStartStop_daCenter();

            // The channel-to-frequency conversion runs only for the filter preset whose step
            // equals 25000; other presets skip it.
            if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000)
            {
                GlobalVar.ConvertCh_to_Freq(0);
            }

            // After the table is rebuilt, the form fields are filled from CenterFreqManual, so
            // they show the value the checks leave rather than the raw freq argument.
            GlobalVar.SetNewSweepTable();

            // set the frequency line in the kv-centerfreq 
            SetFreqCenterFormCb(GlobalVar.CenterFreqManual.UiVal.ToString(), false, false);

            // set the frequency line in the kv-channel
            SetChannelCenterForm(GlobalVar.TetraChannel.UiVal);


            if (uc_M != null)
            {
                updatePlotlbl = true;
                uc_M.InitPlot(false);
            }


            // uc_A is reinitialised with false as its second argument here, unlike the FM path in
            // SendCommandsPPM.
            if (uc_A != null)
            {
                updatePlotlbl_A = true;
                uc_A.InitPlot(false, false);
            }

            // Always returns 0, whatever the inputs.
            return 0;
        }

        #endregion
    }
}

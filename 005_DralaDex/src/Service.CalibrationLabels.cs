/*
 * Shows calibration offsets and the main analyzer settings (center frequency, span, reference
 * level) read through formInterface, and handles the calibration inputs of the Service form. The
 * label setters can be called from any thread: off the UI thread they re-invoke themselves through
 * the form, and on it they format the value and repaint at once. Each indexed calibration setter
 * also writes the value into tableFrontEnd, so that table holds the last value shown. The text
 * box, marker and IF2 handlers fill calibValueStr and isDeltaValue and turn the Set/Write/Read
 * buttons on or off through EnableBtnCalibEE. calibIndex >= 0 is the test that a parameter has
 * been chosen, and DecodeSelectedIndex yields -1 when none is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using System.ServiceModel;
using LorneVanDllInterface;
using MainSolution;
using DataAccessLayer;
using BusinessEntityLayer;

namespace DralaDex
{
    public partial class Service : Form
    {

        /// <summary>
        /// Does nothing unless the calibration checkbox is ticked. Otherwise it refreshes only the
        /// labels for the parameter in calibIndex, or every calibration label when calibIndex
        /// matches no listed case, including -1 for no selection. The middle argument is the
        /// tableFrontEnd index the setter formats with and writes to. It is not the label's number.
        /// </summary>
        public void UpdateCalibration()
        {
            if (!chkCalibration.Checked) return;

            switch ((FrontEndIndex)calibIndex)
            {
                // This parameter refreshes three labels. Labels 10 and 11 write tableFrontEnd
                // entries 0 and 1. Label 12 takes no index, so its value is only displayed.
                case FrontEndIndex.BBandFreqOffset:
                    SetLblCalibValue10Cb(formInterface._calibGetValue10(), 0, formInterface._calibGetUnit10());
                    SetLblCalibValue11Cb(formInterface._calibGetValue11(), 1, formInterface._calibGetUnit11());
                    SetLblCalibValue12Cb(formInterface._calibGetValue12(), formInterface._calibGetUnit12());
                    break;
                case FrontEndIndex.BBandGlobalOffset:
                    SetLblCalibValue2Cb(formInterface._calibGetValue2(), 2, formInterface._calibGetUnit2());
                    break;
                case FrontEndIndex.If1Xosc1FreqOffset:
                    SetLblCalibValue3Cb(formInterface._calibGetValue3(), 3, formInterface._calibGetUnit3());
                    break;
                case FrontEndIndex.If1Xosc1LevOffset:
                    SetLblCalibValue4Cb(formInterface._calibGetValue4(), 4, formInterface._calibGetUnit4());
                    break;
                case FrontEndIndex.If1Xosc2FreqOffset:
                    SetLblCalibValue5Cb(formInterface._calibGetValue5(), 5, formInterface._calibGetUnit5());
                    break;
                case FrontEndIndex.If1Xosc2LevOffset:
                    SetLblCalibValue6Cb(formInterface._calibGetValue6(), 6, formInterface._calibGetUnit6());
                    break;
                // From here on the label number and the table index differ: label 7 uses entry 8,
                // label 8 uses entry 9, label 9 uses entry 15, label _10 uses entry 16 and label
                // _11 uses entry 19. Keep these pairs the same in the default branch below.
                case FrontEndIndex.PreampOnLevOffset:
                    SetLblCalibValue7Cb(formInterface._calibGetValue7(), 8, formInterface._calibGetUnit7());
                    break;
                case FrontEndIndex.PrefilLevOffset:
                    SetLblCalibValue8Cb(formInterface._calibGetValue8(), 9, formInterface._calibGetUnit8());
                    break;
                case FrontEndIndex.If1PllFreqOffset:
                    SetLblCalibValue9Cb(formInterface._calibGetValue9(), 15, formInterface._calibGetUnit9());
                    break;
                case FrontEndIndex.If1PllLevOffset:
                    SetLblCalibValue_10Cb(formInterface._calibGetValue_10(), 16, formInterface._calibGetUnit_10());
                    break;
                case FrontEndIndex.AttenuatorOnLevOffset:
                    SetLblCalibValue_11Cb(formInterface._calibGetValue_11(), 19, formInterface._calibGetUnit_11());
                    break;
                // Refreshes all thirteen labels in the same order and with the same indexes as the
                // single cases above.
                default:
                    SetLblCalibValue10Cb(formInterface._calibGetValue10(), 0, formInterface._calibGetUnit10());
                    SetLblCalibValue11Cb(formInterface._calibGetValue11(), 1, formInterface._calibGetUnit11());
                    SetLblCalibValue12Cb(formInterface._calibGetValue12(), formInterface._calibGetUnit12());
                    SetLblCalibValue2Cb(formInterface._calibGetValue2(), 2, formInterface._calibGetUnit2());
                    SetLblCalibValue3Cb(formInterface._calibGetValue3(), 3, formInterface._calibGetUnit3());
                    SetLblCalibValue4Cb(formInterface._calibGetValue4(), 4, formInterface._calibGetUnit4());
                    SetLblCalibValue5Cb(formInterface._calibGetValue5(), 5, formInterface._calibGetUnit5());
                    SetLblCalibValue6Cb(formInterface._calibGetValue6(), 6, formInterface._calibGetUnit6());
                    SetLblCalibValue7Cb(formInterface._calibGetValue7(), 8, formInterface._calibGetUnit7());
                    SetLblCalibValue8Cb(formInterface._calibGetValue8(), 9, formInterface._calibGetUnit8());
                    SetLblCalibValue9Cb(formInterface._calibGetValue9(), 15, formInterface._calibGetUnit9());
                    SetLblCalibValue_10Cb(formInterface._calibGetValue_10(), 16, formInterface._calibGetUnit_10());
                    SetLblCalibValue_11Cb(formInterface._calibGetValue_11(), 19, formInterface._calibGetUnit_11());
                    break;
            }
        }

        /// <summary>
        /// Reads the three main settings into their fields first and shows them afterwards, so the
        /// labels and any later calculation (such as the marker offsets in btnCalibGet_Click) use
        /// the same snapshot.
        /// </summary>
        public void UpdateMain()
        {
            // Center frequency and span are requested in the unit their field already holds. The
            // reference level is read without a unit.
            centerFrequency.Value = formInterface._mainGetCenterFrequency(centerFrequency.Unit);
            // The span is kept in its own unit, fraction included. For example, 2.75 in MHz stays
            // 2.75.
            spanFrequency.Value = formInterface._mainGetSpanFrequency(spanFrequency.Unit);
            mainReferenceLevel.Value = formInterface._mainGetReferenceLevel();

            SetLblMainValue1Cb(centerFrequency.Value, centerFrequency.Format, centerFrequency.Unit);
            SetLblMainValue2Cb(spanFrequency.Value, spanFrequency.Format, spanFrequency.Unit);
            SetLblMainValue3Cb(mainReferenceLevel.Value, mainReferenceLevel.Format, mainReferenceLevel.Unit);

            // Only on the tuning tab, and only for a row whose OL1 is not fixed (IsOL1fixed == 0)
            // and whose mode is "cf_var", the new center frequency goes through
            // ConvertValueUnitToRecordUnit and is shown in the row's Format and Unit.
            if (current_tab == ServiceTabs.SRV_TUNING)
            {
                if (current_row.IsOL1fixed == 0 && current_row.OL1mode == "cf_var")
                {
                    SetTxtCfRefCb((ConvertValueUnitToRecordUnit(centerFrequency.Value, centerFrequency.Unit)),
                        current_row.Format, current_row.Unit);
                }
            }
        }

        /// <summary>
        /// Both branches do the same label and button work. Off the UI thread it is queued with
        /// BeginInvoke, which returns before the work runs and leaves chkUseMk0.Checked unchanged.
        /// On the UI thread it runs at once and also syncs the checkbox. Assigning Checked the
        /// value it already has raises no new CheckedChanged, so the call from
        /// chkUseMk0_CheckedChanged does not loop.
        /// </summary>
        public void SetUseMk0Mode(bool checkflag)
        {
            if (chkUseMk0.InvokeRequired)
            {
                chkUseMk0.BeginInvoke(new MethodInvoker(() =>
                {
                    // Marker mode off: the '=>' button is disabled and the marker hint is cleared,
                    // while the typed-value warning label is enabled but left blank.
                    if (!checkflag)
                    {
                        lblCalibTxtWarning.Enabled = true;
                        lblCalibTxtWarning.Text = "";
                        btnCalibGet.Enabled = false;
                        lblCalibChkMk0Warning.Text = "";
                        lblCalibChkMk0Warning.Enabled = false;
                    }
                    else
                    {
                        lblCalibTxtWarning.Text = "";
                        lblCalibTxtWarning.Enabled = false;
                        btnCalibGet.Enabled = true;
                        lblCalibChkMk0Warning.Enabled = true;
                        lblCalibChkMk0Warning.Text = "Click '=>' button to display marker value on label";
                        lblCalibChkMk0Warning.ForeColor = Color.DarkOrange;
                    }
                    lblCalibTxtWarning.Refresh();
                    btnCalibGet.Refresh();
                    lblCalibChkMk0Warning.Refresh();
                }));
            }
            else
            {
                if (!checkflag)
                {
                    lblCalibTxtWarning.Enabled = true;
                    lblCalibTxtWarning.Text = "";
                    btnCalibGet.Enabled = false;
                    chkUseMk0.Checked = checkflag;
                    lblCalibChkMk0Warning.Text = "";
                    lblCalibChkMk0Warning.Enabled = false;
                }
                else
                {
                    lblCalibTxtWarning.Text = "";
                    lblCalibTxtWarning.Enabled = false;
                    btnCalibGet.Enabled = true;
                    chkUseMk0.Checked = checkflag;
                    lblCalibChkMk0Warning.Enabled = true;
                    lblCalibChkMk0Warning.Text = "Click '=>' button to display marker value on label";
                    lblCalibChkMk0Warning.ForeColor = Color.DarkOrange;
                }
                lblCalibTxtWarning.Refresh();
                btnCalibGet.Refresh();
                chkUseMk0.Refresh();
                lblCalibChkMk0Warning.Refresh();
            }
        }

        /// <summary>
        /// Off the UI thread this calls itself again through the synchronous Invoke. Any exception
        /// from Invoke, such as when the form's handle is gone, is caught, and that update is
        /// dropped without notice.
        /// </summary>
        private void SetLblCalibGetValueCb(double value, string unit)
        {
            if (lblCalibGetValue.InvokeRequired)
            {
                var d = new SetLblCalibGetValueDelegate(SetLblCalibGetValueCb);
                try
                {
                    Invoke(d, new object[] { value, unit });
                }
                catch (Exception) { }
            }
            else
            {
                // Hz values are rounded to a whole number, and other units are shown with one
                // decimal. Math.Round rounds halves to even, so 1234.5 shows as "1234" and 1235.5
                // as "1236", while 12.36 dBm shows as "12.4".
                if (unit == "Hz")
                {
                    int value_int = (int)Math.Round(value);
                    lblCalibGetValue.Text = String.Format("{0}", value_int.ToString("###0"));
                }
                else
                {
                    lblCalibGetValue.Text = String.Format("{0}", value.ToString("##0.0"));
                }
                lblCalibGetValue.Refresh();
                lblCalibGetUnit.Text = (unit);
                lblCalibGetUnit.Refresh();
            }
        }

        /// <summary>
        /// Same formatting as SetLblCalibGetValueCb, but for the marker 0 label. btnCalibGet_Click
        /// reads this label's Text back as the number it calibrates with, so changing the format
        /// here changes that value's precision.
        /// </summary>
        private void SetLblCalibGetValueMk0Cb(double value, string unit)
        {
            if (lblCalibGetValueMk0.InvokeRequired)
            {
                var d = new SetLblCalibGetValueDelegate(SetLblCalibGetValueMk0Cb);
                try
                {
                    Invoke(d, new object[] { value, unit });
                }
                catch (Exception) { }
            }
            else
            {
                if (unit == "Hz")
                {
                    int value_int = (int)Math.Round(value);
                    lblCalibGetValueMk0.Text = String.Format("{0}", value_int.ToString("###0"));
                }
                else
                {
                    lblCalibGetValueMk0.Text = String.Format("{0}", value.ToString("##0.0"));
                }
                lblCalibGetValueMk0.Refresh();
                lblCalibGetMk0Unit.Text = (unit);
                lblCalibGetMk0Unit.Refresh();
            }
        }

        /// <summary>
        /// The digits shown depend on the unit string: kHz shows three decimals (10.7 → "10.700"),
        /// MHz shows six (10.7 → "10.700000"), and Hz or any other unit is rounded to a whole
        /// number.
        /// </summary>
        private void SetLblCalibIf2GetValueCb(double value, string unit)
        {
            if (lblCalibIf2GetValue.InvokeRequired)
            {
                var d = new SetLblCalibGetValueDelegate(SetLblCalibIf2GetValueCb);
                try
                {
                    Invoke(d, new object[] { value, unit });
                }
                catch (Exception) { }
            }
            else
            {

                switch (unit)
                {
                    case "kHz":
                        lblCalibIf2GetValue.Text = String.Format("{0}", value.ToString("###0.000"));
                        break;
                    case "MHz":
                        lblCalibIf2GetValue.Text = String.Format("{0}", value.ToString("###0.000000"));
                        break;
                    default:
                        int value_int = (int)Math.Round(value);
                        lblCalibIf2GetValue.Text = String.Format("{0}", value_int.ToString("###0"));
                        break;
                }
                lblCalibIf2GetValue.Refresh();
                lblCalibIf2GetUnit.Text = (unit);
                lblCalibIf2GetUnit.Refresh();
            }
        }

        /// <summary>
        /// Formats with the Format of tableFrontEnd[idx] and then stores the raw value in that
        /// entry, so the table keeps full precision even when the label rounds. idx must be a valid
        /// table index. The calibration group box is repainted as well, so the change shows while
        /// the UI thread stays busy.
        /// </summary>
        private void SetLblCalibValue10Cb(double value, int idx, string unit)
        {
            if (lblCalibValue10.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue10Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue10.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue10.Refresh();
                lblCalibUnit10.Text = (unit);
                lblCalibUnit10.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        private void SetLblCalibValue11Cb(double value, int idx, string unit)
        {
            if (lblCalibValue11.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue11Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue11.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue11.Refresh();
                lblCalibUnit11.Text = (unit);
                lblCalibUnit11.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// Unlike the indexed setters, this one uses a fixed whole-number format and writes nothing
        /// to tableFrontEnd. It reuses the two-argument delegate type of the "get value" setters.
        /// </summary>
        private void SetLblCalibValue12Cb(double value, string unit)
        {
            if (lblCalibValue12.InvokeRequired)
            {
                var d = new SetLblCalibGetValueDelegate(SetLblCalibValue12Cb);
                try
                {
                    Invoke(d, new object[] { value, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue12.Text = String.Format("{0}", value.ToString("###0"));
                lblCalibValue12.Refresh();
                lblCalibUnit12.Text = (unit);
                lblCalibUnit12.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 2, for the global baseband offset.
        /// </summary>
        private void SetLblCalibValue2Cb(double value, int idx, string unit)
        {
            if (lblCalibValue2.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue2Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue2.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue2.Refresh();
                lblCalibUnit2.Text = (unit);
                lblCalibUnit2.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 3.
        /// </summary>
        private void SetLblCalibValue3Cb(double value, int idx, string unit)
        {
            if (lblCalibValue3.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue3Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue3.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue3.Refresh();
                lblCalibUnit3.Text = (unit);
                lblCalibUnit3.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 4.
        /// </summary>
        private void SetLblCalibValue4Cb(double value, int idx, string unit)
        {
            if (lblCalibValue4.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue4Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue4.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue4.Refresh();
                lblCalibUnit4.Text = (unit);
                lblCalibUnit4.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 5.
        /// </summary>
        private void SetLblCalibValue5Cb(double value, int idx, string unit)
        {
            if (lblCalibValue5.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue5Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue5.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue5.Refresh();
                lblCalibUnit5.Text = (unit);
                lblCalibUnit5.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 6.
        /// </summary>
        private void SetLblCalibValue6Cb(double value, int idx, string unit)
        {
            if (lblCalibValue6.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue6Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue6.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue6.Refresh();
                lblCalibUnit6.Text = (unit);
                lblCalibUnit6.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 8, so label 7 shows and stores tableFrontEnd[8],
        /// not entry 7.
        /// </summary>
        private void SetLblCalibValue7Cb(double value, int idx, string unit)
        {
            if (lblCalibValue7.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue7Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue7.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue7.Refresh();
                lblCalibUnit7.Text = (unit);
                lblCalibUnit7.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 9.
        /// </summary>
        private void SetLblCalibValue8Cb(double value, int idx, string unit)
        {
            if (lblCalibValue8.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue8Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue8.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue8.Refresh();
                lblCalibUnit8.Text = (unit);
                lblCalibUnit8.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 15.
        /// </summary>
        private void SetLblCalibValue9Cb(double value, int idx, string unit)
        {
            if (lblCalibValue9.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue9Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue9.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue9.Refresh();
                lblCalibUnit9.Text = (unit);
                lblCalibUnit9.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 16.
        /// </summary>
        private void SetLblCalibValue_10Cb(double value, int idx, string unit)
        {
            if (lblCalibValue_10.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue_10Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue_10.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue_10.Refresh();
                lblCalibUnit_10.Text = (unit);
                lblCalibUnit_10.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// UpdateCalibration calls this with idx 19.
        /// </summary>
        private void SetLblCalibValue_11Cb(double value, int idx, string unit)
        {
            if (lblCalibValue_11.InvokeRequired)
            {
                var d = new SetLblCalibValueDelegate(SetLblCalibValue_11Cb);
                try
                {
                    Invoke(d, new object[] { value, idx, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblCalibValue_11.Text = String.Format("{0}", value.ToString(tableFrontEnd[idx].Format));
                tableFrontEnd[idx].Value = value;
                lblCalibValue_11.Refresh();
                lblCalibUnit_11.Text = (unit);
                lblCalibUnit_11.Refresh();
                grpBoxCalib.Refresh();
            }
        }

        /// <summary>
        /// The caller supplies the format string. UpdateMain passes each setting's own Format, so
        /// the digits shown follow that field and not a fixed pattern.
        /// </summary>
        private void SetLblMainValue1Cb(double value, string format, string unit)
        {
            if (lblMainValue1.InvokeRequired)
            {
                var d = new SetLblServiceValueDelegate(SetLblMainValue1Cb);
                try
                {
                    Invoke(d, new object[] { value, format, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblMainValue1.Text = String.Format("{0}", value.ToString(format));
                lblMainValue1.Refresh();
                lblMainUnit1.Text = (unit);
                lblMainUnit1.Refresh();
                grpBoxMain.Refresh();
            }
        }

        /// <summary>
        /// Shows the span. UpdateMain passes spanFrequency's Format and Unit, so a span kept as
        /// 2.75 MHz is formatted as it stands.
        /// </summary>
        private void SetLblMainValue2Cb(double value, string format, string unit)
        {
            if (lblMainValue2.InvokeRequired)
            {
                var d = new SetLblServiceValueDelegate(SetLblMainValue2Cb);
                try
                {
                    Invoke(d, new object[] { value, format, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblMainValue2.Text = String.Format("{0}", value.ToString(format));
                lblMainValue2.Refresh();
                lblMainUnit2.Text = (unit);
                lblMainUnit2.Refresh();
                grpBoxMain.Refresh();
            }
        }

        /// <summary>
        /// Shows the reference level with the Format and Unit held by mainReferenceLevel.
        /// </summary>
        private void SetLblMainValue3Cb(double value, string format, string unit)
        {
            if (lblMainValue3.InvokeRequired)
            {
                var d = new SetLblServiceValueDelegate(SetLblMainValue3Cb);
                try
                {
                    Invoke(d, new object[] { value, format, unit });
                }
                catch (Exception) { }
            }
            else
            {
                lblMainValue3.Text = String.Format("{0}", value.ToString(format));
                lblMainValue3.Refresh();
                lblMainUnit3.Text = (unit);
                lblMainUnit3.Refresh();
                grpBoxMain.Refresh();
            }
        }

        /// <summary>
        /// Every key press, Enter included, first disables Set/Write/Read, and that call also
        /// clears all warning labels. The hint is therefore written afterwards, and any edit
        /// invalidates a value accepted earlier until Enter is pressed again.
        /// </summary>
        private void txtCalibValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (!chkCalibration.Checked) return;

            EnableBtnCalibEE(false);
            lblCalibTxtWarning.Text = "Press 'Enter' to set value";
            lblCalibTxtWarning.ForeColor = Color.DarkOrange;
            lblCalibTxtWarning.Refresh();
            if (e.KeyCode == Keys.Return)
            {
                // With a parameter chosen, the raw text is kept unparsed in calibValueStr, and
                // isDeltaValue marks it as a typed value rather than a marker reading. Without a
                // parameter, the buttons stay disabled and a warning is shown.
                if (calibIndex >= 0)
                {
                    isDeltaValue = true;
                    calibValueStr = txtCalibValue.Text;
                    EnableBtnCalibEE(true);
                    lblCalibTxtWarning.Text = "";
                    lblCalibTxtWarning.Refresh();
                }
                else
                {
                    lblCalibTxtWarning.Text = "Check param to calibrate before setting a value";
                    lblCalibTxtWarning.ForeColor = Color.DarkOrange;
                    lblCalibTxtWarning.Refresh();
                }

            }
        }

        /// <summary>
        /// Runs on the UI thread as a click handler, so it can write lblCalibGetValue directly. The
        /// marker reading is shown first and then read back from the label text, which means the
        /// rounding of SetLblCalibGetValueMk0Cb applies to the value used.
        /// </summary>
        private void btnCalibGet_Click(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            EnableBtnCalibEE(false);
            if (calibIndex >= 0)
            {
                // Marker 0 is requested in the Unit of the selected table entry, and the same unit
                // string is shown beside it.
                SetLblCalibGetValueMk0Cb((double)formInterface._calibGetMk0(tableFrontEnd[calibIndex].Unit),
                    tableFrontEnd[calibIndex].Unit);

                // isDeltaValue false marks calibValueStr as a marker reading. If no number can be
                // extracted from it, the buttons stay disabled and the string is left as is.
                isDeltaValue = false;
                calibValueStr = lblCalibGetValueMk0.Text;

                string value = "";
                if (GlobalVar.ExtractNumFromString(calibValueStr, out value))
                {
                    double val = Convert.ToDouble(value);
                    Double.TryParse(val.ToString(), out val);
                    double mk0_calib = 0;

                    switch ((FrontEndIndex)calibIndex)
                    {
                        case FrontEndIndex.BBandFreqOffset:
                        case FrontEndIndex.If1Xosc1FreqOffset:
                        case FrontEndIndex.If1Xosc2FreqOffset:
                        case FrontEndIndex.If1PllFreqOffset:
                            {
                                // Frequency offsets are the marker frequency minus the center
                                // frequency stored by UpdateMain. For example, a marker at
                                // 100000050 and a center at 100000000 give 50. The result is
                                // formatted with the entry's Format.
                                mk0_calib = val - centerFrequency.Value;

                                lblCalibGetValue.Text = mk0_calib.ToString(tableFrontEnd[calibIndex].Format);
                                lblCalibGetUnit.Text = tableFrontEnd[calibIndex].Unit;
                                lblCalibGetValue.Refresh();
                                lblCalibGetUnit.Refresh();
                                EnableBtnCalibEE(true);
                            }
                            break;

                        case FrontEndIndex.BBandGlobalOffset:
                        case FrontEndIndex.If1Xosc1LevOffset:
                        case FrontEndIndex.If1Xosc2LevOffset:
                        case FrontEndIndex.If1PllLevOffset:
                            {
                                // Level offsets are the marker level minus the reference level.
                                // For example, a marker at -10.4 and a reference level of -10.0
                                // give -0.4.
                                mk0_calib = val - mainReferenceLevel.Value;

                                lblCalibGetValue.Text = mk0_calib.ToString(tableFrontEnd[calibIndex].Format);
                                lblCalibGetUnit.Text = tableFrontEnd[calibIndex].Unit;
                                lblCalibGetValue.Refresh();
                                lblCalibGetUnit.Refresh();
                                EnableBtnCalibEE(true);
                            }
                            break;

                        // The remaining parameters (preamp, prefilter, attenuator and any other)
                        // take no marker value. The code falls back to delta mode, clears the
                        // typed input, and leaves Set/Write/Read disabled.
                        default:
                            isDeltaValue = true;
                            calibValueStr = "";
                            txtCalibValue.Text = "";
                            txtCalibValue.Refresh();
                            break;
                    }
                }
            }
            else
            {
                // Without a chosen parameter, nothing is read from the marker and only a warning
                // is shown. The buttons stay disabled from the call above.
                lblCalibChkMk0Warning.Text = "Check param to calibrate before using marker";
                lblCalibChkMk0Warning.ForeColor = Color.DarkOrange;
                lblCalibChkMk0Warning.Refresh();
            }
        }

        /// <summary>
        /// Applies marker mode whenever the checkbox changes, whether the user or SetUseMk0Mode
        /// changed it.
        /// </summary>
        private void chkUseMk0_CheckedChanged(object sender, EventArgs e)
        {
            SetUseMk0Mode(chkUseMk0.Checked);
        }

        /// <summary>
        /// Works like txtCalibValue_KeyDown, but does not require a chosen parameter. Each key
        /// disables the '=&gt;' button and shows the hint. On Enter the button is enabled again
        /// even when no number was found.
        /// </summary>
        private void txtCalibIf2Value_KeyDown(object sender, KeyEventArgs e)
        {
            if (!chkCalibration.Checked) return;

            btnTxtCalibIf2ValueEnter.Enabled = false;
            lblCalibIf2TxtWarning.Text = "Press 'Enter' to set value and click '=> ' button to display on label";
            lblCalibIf2TxtWarning.ForeColor = Color.DarkOrange;
            lblCalibIf2TxtWarning.Refresh();
            if (e.KeyCode == Keys.Return)
            {
                string value = "";
                // The extracted number is passed with CalibIf2Frequency.Unit to
                // GlobalVar.FormatFromHz, and the result becomes CalibIf2Frequency.Value. If
                // extraction fails, the previous Value is kept.
                if (GlobalVar.ExtractNumFromString(txtCalibIf2Value.Text, out value))
                {
                    double val = Convert.ToDouble(value);
                    Double.TryParse(val.ToString(), out val);
                    CalibIf2Frequency.Value = GlobalVar.FormatFromHz(val, CalibIf2Frequency.Unit);
                }
                btnTxtCalibIf2ValueEnter.Enabled = true;
                lblCalibIf2TxtWarning.Text = "";
                lblCalibIf2TxtWarning.Refresh();
            }
        }

        /// <summary>
        /// Shows the stored IF2 value and then sends the same value and unit through formInterface.
        /// There is no calibration checkbox check here, so the button's Enabled state is the only
        /// gate.
        /// </summary>
        private void btnTxtCalibIf2ValueEnter_Click(object sender, EventArgs e)
        {
            SetLblCalibIf2GetValueCb((double)CalibIf2Frequency.Value, CalibIf2Frequency.Unit);
            formInterface._mainSetIf2Frequency(CalibIf2Frequency.Value, CalibIf2Frequency.Unit);
        }

        /// <summary>
        /// The three calibration buttons always change together. Disabling them also clears every
        /// warning label, so any caller that wants a warning has to set it after this call.
        /// </summary>
        private void EnableBtnCalibEE(bool flag)
        {
            if (flag)
            {
                btnCalibSet.Enabled = true;
                btnCalibWrite.Enabled = true;
                btnCalibRead.Enabled = true;
                btnCalibSet.Refresh();
                btnCalibWrite.Refresh();
                btnCalibRead.Refresh();
            }
            else
            {
                btnCalibSet.Enabled = false;
                btnCalibWrite.Enabled = false;
                btnCalibRead.Enabled = false;
                btnCalibSet.Refresh();
                btnCalibWrite.Refresh();
                btnCalibRead.Refresh();

                ResetCalibWarningLabels();
            }
        }

        /// <summary>
        /// Only the texts are cleared. Enabled and ForeColor keep whatever they were last set to.
        /// </summary>
        private void ResetCalibWarningLabels()
        {
            lblCalibTxtWarning.Text = "";
            lblCalibTxtWarning.Refresh();

            lblCalibChkMk0Warning.Text = "";
            lblCalibChkMk0Warning.Refresh();

            lblCalibIf2TxtWarning.Text = "";
            lblCalibIf2TxtWarning.Refresh();
        }

        /// <summary>
        /// Maps a 1-based list position to a FrontEndIndex value. For example, 1 gives
        /// BBandFreqOffset and 11 gives AttenuatorOnLevOffset, while 0 or any other value gives -1.
        /// The local calibIndex hides the field of the same name, so the caller has to store the
        /// result.
        /// </summary>
        private int DecodeSelectedIndex(int selectedIdx)
        {
            int calibIndex = -1;
            switch (selectedIdx)
            {
                case 1:
                    calibIndex = (int)FrontEndIndex.BBandFreqOffset;
                    break;
                case 2:
                    calibIndex = (int)FrontEndIndex.BBandGlobalOffset;
                    break;
                case 3:
                    calibIndex = (int)FrontEndIndex.If1Xosc1FreqOffset;
                    break;
                case 4:
                    calibIndex = (int)FrontEndIndex.If1Xosc1LevOffset;
                    break;
                case 5:
                    calibIndex = (int)FrontEndIndex.If1Xosc2FreqOffset;
                    break;
                case 6:
                    calibIndex = (int)FrontEndIndex.If1Xosc2LevOffset;
                    break;
                case 7:
                    calibIndex = (int)FrontEndIndex.PreampOnLevOffset;
                    break;
                case 8:
                    calibIndex = (int)FrontEndIndex.PrefilLevOffset;
                    break;
                case 9:
                    calibIndex = (int)FrontEndIndex.If1PllFreqOffset;
                    break;
                case 10:
                    calibIndex = (int)FrontEndIndex.If1PllLevOffset;
                    break;
                case 11:
                    calibIndex = (int)FrontEndIndex.AttenuatorOnLevOffset;
                    break;
                default:
                    calibIndex = -1;
                    break;
            }
            return calibIndex;
        }
    }
}

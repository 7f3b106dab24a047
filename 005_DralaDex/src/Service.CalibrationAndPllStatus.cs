/*
 * Drives the calibration and PLL service tabs of the Service form. Checkbox and button handlers
 * run only while chkCalibration is checked. They resolve a calibration entry through
 * CheckCalibEnable and pass an operation to DecodeCalibrationOperation, which forwards it to that
 * entry's formInterface delegate. The shared field calibIndex ties a later Set, Write or Read
 * click to the entry enabled last. Switching tabs unchecks the other tabs' mode checkboxes, and
 * the tuning tab also reloads the tuning row. UpdatePLLstate spreads one status string and two
 * sweep counters across label setters, which move onto the UI thread through Invoke before they
 * touch any control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MainSolution;

namespace DralaDex
{
    public partial class Service : Form
    {
        /// <summary>
        /// Sends one calibration operation to the delegate set of the given entry. Each
        /// FrontEndIndex case owns its own numbered _calibEn, _calibSet, _calibWrite and _calibRead
        /// delegates and its own checkbox. The values sent come from the shared fields
        /// calibValueStr and isDeltaValue, not from parameters, so callers must set those fields
        /// first. An index that matches no case, or an operation that a case does not list, does
        /// nothing and raises no error.
        /// </summary>
        private void DecodeCalibrationOperation(int calibrationIndex, calibStatus operation)
        {
            // The int is cast without a range check, so any value that has no case below is
            // ignored without notice.
            switch ((FrontEndIndex)calibrationIndex)
            {
                case FrontEndIndex.BBandFreqOffset:
                {
                    //Digital OL_1 - MK3
                    switch (operation)
                    {
                        // Enabling this entry first saves the current center frequency into
                        // centerFrequencyOld, so that the disable case can send it back later.
                        // Disable therefore depends on enable having run earlier.
                        case calibStatus.enable:
                        {
                            // The format string held in centerFrequencyOld.Unit selects the
                            // conversion. Three decimals stores the value through FormatTokHz, six
                            // decimals through FormatToMHz, and any other unit string through
                            // FormatToHz. Only Value is written here, so Unit still describes the
                            // stored number.
                            switch (centerFrequencyOld.Unit)
                            {
                                case "###0.000":
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatTokHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                                case "###0.000000":
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatToMHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                                default:
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                            }

                            // While the entry is enabled, the delegate gets the text "0";
                            // formatting 0.0 gives "0" in every culture.
                            double enValue = 0.0;
                            formInterface._calibEn1.Invoke(chkCalibEnable1.Checked, enValue.ToString());
                            break;
                        }
                        case calibStatus.disable:
                        {
                            // Disabling converts the value saved at enable to MHz and sends it as
                            // text. double.ToString() uses the current culture, so the decimal
                            // separator in this string follows the machine's regional settings.
                            double enValue = GlobalVar.FormatToMHz(centerFrequencyOld.Value, centerFrequencyOld.Unit);
                            formInterface._calibEn1.Invoke(chkCalibEnable1.Checked, enValue.ToString());
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            // For this entry, write and read pass isDeltaValue along with the
                            // text, so the flag's value at the moment of the click is what reaches
                            // the delegate.
                            formInterface._calibWrite1.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead1.Invoke(isDeltaValue);
                            break;
                        }
                    }

                    // This entry has no set_op case, so a Set request for it has no effect.
                    break;
                }

                // Follows the same pattern as the case above, through _calibEn2 and
                // chkCalibEnable2. Both cases share the single centerFrequencyOld snapshot, so
                // enabling one after the other replaces the value that the first one restores.
                case FrontEndIndex.BBandGlobalOffset:
                {
                    //Analog IN rumore interno
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            switch (centerFrequencyOld.Unit)
                            {
                                case "###0.000":
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatTokHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                                case "###0.000000":
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatToMHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                                default:
                                {
                                    centerFrequencyOld.Value = GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit);
                                    break;
                                }
                            }

                            double enValue = 0.0;
                            formInterface._calibEn2.Invoke(chkCalibEnable2.Checked, enValue.ToString());
                            break;
                        }
                        case calibStatus.disable:
                        {
                            double enValue = GlobalVar.FormatToMHz(centerFrequencyOld.Value, centerFrequencyOld.Unit);
                            formInterface._calibEn2.Invoke(chkCalibEnable2.Checked, enValue.ToString());
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            // Unlike the first case, set and write here pass only the text,
                            // without isDeltaValue.
                            formInterface._calibSet2.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite2.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead2.Invoke();
                            break;
                        }
                    }

                    break;
                }

                // From this case on, enable and disable make the same call. The delegate gets the
                // checkbox's Checked state, so it learns on or off from that bool and not from
                // which operation was requested.
                case FrontEndIndex.If1Xosc1FreqOffset:
                {
                    //Attenuatore ingresso digital device
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn3.Invoke(chkCalibEnable3.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn3.Invoke(chkCalibEnable3.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            // Set and write for this entry include isDeltaValue, as do the
                            // If1Xosc2FreqOffset and If1PllFreqOffset cases; every other case that
                            // has set_op sends the text alone.
                            formInterface._calibSet3.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite3.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead3.Invoke();
                            break;
                        }
                    }

                    break;
                }

                // This case and the ones below repeat the same five operations, each with its own
                // delegates and checkbox. The pairing of case, delegate and checkbox is written by
                // hand, so an entry added later needs a case here, a checkbox handler and a branch
                // in EnableSelectedCalibrationControls, all with the same number.
                case FrontEndIndex.If1Xosc1LevOffset:
                {
                    //Attenuatore in analogico
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn4.Invoke(chkCalibEnable4.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn4.Invoke(chkCalibEnable4.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet4.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite4.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead4.Invoke();
                            break;
                        }
                    }

                    break;
                }

                case FrontEndIndex.If1Xosc2FreqOffset:
                {
                    //Correzione Attenuatore fisso ingresso analogico 2dB
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn5.Invoke(chkCalibEnable5.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn5.Invoke(chkCalibEnable5.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet5.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite5.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead5.Invoke();
                            break;
                        }
                    }

                    break;
                }

                case FrontEndIndex.If1Xosc2LevOffset:
                {
                    //Correzione Attenuatore fisso ingresso analogico 3dB
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn6.Invoke(chkCalibEnable6.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn6.Invoke(chkCalibEnable6.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet6.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite6.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead6.Invoke();
                            break;
                        }
                    }

                    break;
                }
                case FrontEndIndex.PreampOnLevOffset:
                {
                    //Correzione Attenuatore fisso ingresso analogico 20dB
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn7.Invoke(chkCalibEnable7.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn7.Invoke(chkCalibEnable7.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet7.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite7.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead7.Invoke();
                            break;
                        }
                    }

                    break;
                }

                case FrontEndIndex.PrefilLevOffset:
                {
                    //Correzione Attenuatore fisso ingresso analogico 30dB
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn8.Invoke(chkCalibEnable8.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn8.Invoke(chkCalibEnable8.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet8.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite8.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead8.Invoke();
                            break;
                        }
                    }

                    break;
                }

                // Like the oscillator frequency-offset cases, this entry passes isDeltaValue on
                // set and write, but read passes no argument.
                case FrontEndIndex.If1PllFreqOffset:
                {
                    //PLL 1 Calibrazione LMX
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn9.Invoke(chkCalibEnable9.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn9.Invoke(chkCalibEnable9.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet9.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite9.Invoke(calibValueStr, isDeltaValue);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead9.Invoke();
                            break;
                        }
                    }

                    break;
                }

                case FrontEndIndex.If1PllLevOffset:
                {
                    //PLL 2 Calibrazione riferimento LMX
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            // From entry ten on, the delegate and checkbox names put an underscore
                            // before the number; a wrong suffix in any of these calls would act on
                            // a different entry.
                            formInterface._calibEn_10.Invoke(chkCalibEnable_10.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn_10.Invoke(chkCalibEnable_10.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet_10.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite_10.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead_10.Invoke();
                            break;
                        }
                    }

                    break;
                }

                case FrontEndIndex.AttenuatorOnLevOffset:
                {
                    //DAC calibrazione DAC attenuator 
                    switch (operation)
                    {
                        case calibStatus.enable:
                        {
                            formInterface._calibEn_11.Invoke(chkCalibEnable_11.Checked);
                            break;
                        }
                        case calibStatus.disable:
                        {
                            formInterface._calibEn_11.Invoke(chkCalibEnable_11.Checked);
                            break;
                        }
                        case calibStatus.set_op:
                        {
                            formInterface._calibSet_11.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.write_op:
                        {
                            formInterface._calibWrite_11.Invoke(calibValueStr);
                            break;
                        }
                        case calibStatus.read_op:
                        {
                            formInterface._calibRead_11.Invoke();
                            break;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Applies a checkbox toggle for calibration entry selIdx. Checking stores the decoded
        /// entry in calibIndex, clears the value and readback fields, shows the entry's unit from
        /// tableFrontEnd and sends enable. Unchecking sends disable for the entry still held in
        /// calibIndex and then resets it.
        /// </summary>
        private void CheckCalibEnable(int selIdx, bool isChecked)
        {
            if (isChecked)
            {
                // The same number indexes tableFrontEnd below and is cast to FrontEndIndex in
                // DecodeCalibrationOperation, so the table order must match the enum for the units
                // shown to belong to the entry being driven.
                calibIndex = DecodeSelectedIndex(selIdx);

                // Both value fields are emptied so nothing from a previously selected entry stays
                // beside the new unit. Refresh repaints each control at once instead of waiting
                // for the next paint cycle.
                txtCalibValue.Text = "";
                txtCalibValue.Refresh();

                lblCalibTxtUnit.Text = tableFrontEnd[calibIndex].Unit;
                lblCalibTxtUnit.Refresh();

                lblCalibGetValue.Text = "";
                lblCalibGetValue.Refresh();

                lblCalibGetUnit.Text = tableFrontEnd[calibIndex].Unit;
                lblCalibGetUnit.Refresh();

                // The four frequency-offset entries leave chkUseMk0 as it is, and every other
                // entry clears it. If chkUseMk0 was checked, clearing it raises its own
                // CheckedChanged handler before the enable is sent.
                switch ((FrontEndIndex)calibIndex)
                {
                    case FrontEndIndex.BBandFreqOffset:
                    case FrontEndIndex.If1Xosc1FreqOffset:
                    case FrontEndIndex.If1Xosc2FreqOffset:
                    case FrontEndIndex.If1PllFreqOffset:
                        break;

                    default:
                    {
                        if (calibIndex >= 0)
                            chkUseMk0.Checked = false;
                        break;
                    }
                }

                //Enable
                DecodeCalibrationOperation(calibIndex, calibStatus.enable);

            }
            else
            {
                // Disable must go out before calibIndex is reset, because
                // DecodeCalibrationOperation reads the entry from calibIndex. With the two lines
                // swapped, the disable would go to whatever DecodeSelectedIndex(-1) returns.
                DecodeCalibrationOperation(calibIndex, calibStatus.disable);
                // From here on, Set, Write and Read clicks pass this decoded value to
                // DecodeCalibrationOperation until another entry is checked.
                calibIndex = DecodeSelectedIndex(-1);
            }
        }


        /// <summary>
        /// Sets Enabled on the checkbox and the value and unit labels of one calibration entry,
        /// numbered 1 to 11, and refreshes each control so the change shows at once. Entry 1 has
        /// three label pairs and every other entry has one. A selectedIdx outside 1 to 11 changes
        /// nothing. The numbers follow the chkCalibEnable naming and the selIdx values that the
        /// checkbox handlers pass to CheckCalibEnable.
        /// </summary>
        private void EnableSelectedCalibrationControls(int selectedIdx, bool flag)
        {
            //Calibration section

            if (selectedIdx == 1)
            {
                //Digital OL
                //checkbox
                chkCalibEnable1.Enabled = flag;
                chkCalibEnable1.Refresh();

                //value 10
                lblCalibValue10.Enabled = flag;
                // All three of entry 1's label pairs follow the same flag, so they are enabled or
                // disabled together.
                lblCalibValue10.Refresh();
                lblCalibUnit10.Enabled = flag;
                lblCalibUnit10.Refresh();
                //value 11
                lblCalibValue11.Enabled = flag;
                lblCalibValue11.Refresh();
                lblCalibUnit11.Enabled = flag;
                lblCalibUnit11.Refresh();
                //value 12
                lblCalibValue12.Enabled = flag;
                lblCalibValue12.Refresh();
                lblCalibUnit12.Enabled = flag;
                lblCalibUnit12.Refresh();
            }
            else if (selectedIdx == 2)
            {
                //Analog OL
                //checkbox
                chkCalibEnable2.Enabled = flag;
                chkCalibEnable2.Refresh();

                //value 20
                lblCalibValue2.Enabled = flag;
                lblCalibValue2.Refresh();
                lblCalibUnit2.Enabled = flag;
                lblCalibUnit2.Refresh();
            }
            else if (selectedIdx == 3)
            {
                //Attenuatore ingresso digital device
                //checkbox
                chkCalibEnable3.Enabled = flag;
                chkCalibEnable3.Refresh();

                //value 30
                lblCalibValue3.Enabled = flag;
                lblCalibValue3.Refresh();
                lblCalibUnit3.Enabled = flag;
                lblCalibUnit3.Refresh();
            }
            else if (selectedIdx == 4)
            {
                //Attenuatore in analogico
                //checkbox
                chkCalibEnable4.Enabled = flag;
                chkCalibEnable4.Refresh();

                //value 40
                lblCalibValue4.Enabled = flag;
                lblCalibValue4.Refresh();
                lblCalibUnit4.Enabled = flag;
                lblCalibUnit4.Refresh();
            }
            else if (selectedIdx == 5)
            {
                //Correzione Attenuatore fisso ingresso analogico 2dB
                //checkbox
                chkCalibEnable5.Enabled = flag;
                chkCalibEnable5.Refresh();

                //value 50
                lblCalibValue5.Enabled = flag;
                lblCalibValue5.Refresh();
                lblCalibUnit5.Enabled = flag;
                lblCalibUnit5.Refresh();
            }
            else if (selectedIdx == 6)
            {
                //Correzione Attenuatore fisso ingresso analogico 3dB
                //checkbox
                chkCalibEnable6.Enabled = flag;
                chkCalibEnable6.Refresh();

                //value 60
                lblCalibValue6.Enabled = flag;
                lblCalibValue6.Refresh();
                lblCalibUnit6.Enabled = flag;
                lblCalibUnit6.Refresh();
            }

            else if (selectedIdx == 7)
            {
                //Correzione Attenuatore fisso ingresso analogico 20dB
                //checkbox
                chkCalibEnable7.Enabled = flag;
                chkCalibEnable7.Refresh();

                //value 70
                lblCalibValue7.Enabled = flag;
                lblCalibValue7.Refresh();
                lblCalibUnit7.Enabled = flag;
                lblCalibUnit7.Refresh();
            }

            else if (selectedIdx == 8)
            {
                //Correzione Attenuatore fisso ingresso analogico 30dB
                //checkbox
                chkCalibEnable8.Enabled = flag;
                chkCalibEnable8.Refresh();

                //value 80
                lblCalibValue8.Enabled = flag;
                lblCalibValue8.Refresh();
                lblCalibUnit8.Enabled = flag;
                lblCalibUnit8.Refresh();
            }
            else if (selectedIdx == 9)
            {
                //PLL 1		Calibrazione LMX
                //checkbox
                chkCalibEnable9.Enabled = flag;
                chkCalibEnable9.Refresh();

                //value 90
                lblCalibValue9.Enabled = flag;
                lblCalibValue9.Refresh();
                lblCalibUnit9.Enabled = flag;
                lblCalibUnit9.Refresh();
            }
            else if (selectedIdx == 10)
            {
                //PLL 2		Frequency di riferimento LMX
                //checkbox
                chkCalibEnable_10.Enabled = flag;
                chkCalibEnable_10.Refresh();

                //value 100
                lblCalibValue_10.Enabled = flag;
                lblCalibValue_10.Refresh();
                lblCalibUnit_10.Enabled = flag;
                lblCalibUnit_10.Refresh();
            }
            else if (selectedIdx == 11)
            {
                //DAC A		DAC attenuator 
                //checkbox
                chkCalibEnable_11.Enabled = flag;
                chkCalibEnable_11.Refresh();

                //value 110
                lblCalibValue_11.Enabled = flag;
                lblCalibValue_11.Refresh();
                lblCalibUnit_11.Enabled = flag;
                lblCalibUnit_11.Refresh();
            }
        }

        /// <summary>
        /// Ignored unless calibration mode is on, so a change to this box while chkCalibration is
        /// off never reaches the calibration delegates.
        /// </summary>
        private void chkCalibEnable1_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            // The Set button is hidden while this entry is enabled and shown again when it is
            // cleared. This matches DecodeCalibrationOperation, whose BBandFreqOffset branch uses
            // _calibEn1 with this checkbox and has no set_op case.
            if (chkCalibEnable1.Checked)
            {
                //disable pulsante Set
                btnCalibSet.Visible = false;
                btnCalibSet.Refresh();

                //Call = enable corresponding Calibrator
                CheckCalibEnable(1, true);
            }
            else
            {
                btnCalibSet.Visible = true;
                btnCalibSet.Refresh();

                CheckCalibEnable(1, false);
            }
        }

        /// <summary>
        /// Entries 2 to 11 share this shape: the chkCalibration gate, then CheckCalibEnable with
        /// the entry number and the box's new state. Unlike entry 1, they leave btnCalibSet's
        /// visibility alone.
        /// </summary>
        private void chkCalibEnable2_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable2.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(2, true);
            }
            else
            {
                CheckCalibEnable(2, false);
            }
        }

        private void chkCalibEnable3_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable3.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(3, true);
            }
            else
            {
                CheckCalibEnable(3, false);
            }
        }

        private void chkCalibEnable4_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable4.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(4, true);
            }
            else
            {
                CheckCalibEnable(4, false);
            }
        }

        private void chkCalibEnable5_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable5.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(5, true);
            }
            else
            {
                CheckCalibEnable(5, false);
            }
        }

        private void chkCalibEnable6_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable6.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(6, true);
            }
            else
            {
                CheckCalibEnable(6, false);
            }
        }

        private void chkCalibEnable7_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable7.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(7, true);
            }
            else
            {
                CheckCalibEnable(7, false);
            }
        }

        private void chkCalibEnable8_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable8.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(8, true);
            }
            else
            {
                CheckCalibEnable(8, false);
            }
        }

        private void chkCalibEnable9_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable9.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(9, true);
            }
            else
            {
                CheckCalibEnable(9, false);
            }
        }
        
        private void chkCalibEnable_10_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable_10.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(10, true);
            }
            else
            {
                CheckCalibEnable(10, false);
            }
        }

        private void chkCalibEnable_11_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;

            if (chkCalibEnable_11.Checked)
            {
                //Call = enable corresponding Calibrator
                CheckCalibEnable(11, true);
            }
            else
            {
                CheckCalibEnable(11, false);
            }
        }

        /// <summary>
        /// Set, Write and Read act on the entry stored in calibIndex by the last CheckCalibEnable.
        /// They use whatever calibValueStr and isDeltaValue hold when the button is clicked, and
        /// they do nothing while calibration mode is off.
        /// </summary>
        private void btnCalibSet_Click(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;
            DecodeCalibrationOperation(calibIndex, calibStatus.set_op);
        }

        private void btnCalibWrite_Click(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;
            DecodeCalibrationOperation(calibIndex, calibStatus.write_op);
        }

        private void btnCalibRead_Click(object sender, EventArgs e)
        {
            if (!chkCalibration.Checked) return;
            DecodeCalibrationOperation(calibIndex, calibStatus.read_op);
        }

        /// <summary>
        /// The order depends on the direction so that EnableCalibrationGroupBox always runs while
        /// grpBoxCalib is enabled. The group is enabled before the call when turning on and
        /// disabled only after the call when turning off. The tab handler also reaches this method
        /// when it clears chkCalibration.
        /// </summary>
        private void chkCalibration_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCalibration.Checked)
            {
                grpBoxCalib.Enabled = chkCalibration.Checked;
                grpBoxCalib.Refresh();
                EnableCalibrationGroupBox(chkCalibration.Checked);
            }
            else
            {
                EnableCalibrationGroupBox(chkCalibration.Checked);
                grpBoxCalib.Enabled = chkCalibration.Checked;
                grpBoxCalib.Refresh();
            }
        }

        private void chkGPS_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On each tab switch, unchecks the mode checkboxes that belong to the other tabs and
        /// leaves the new tab's own checkbox as it was. The tuning tab clears all three and then
        /// reloads its controls.
        /// </summary>
        private void tabServiceCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is cast straight to ServiceTabs, so the tab page order must match the
            // enum. An index with no case, such as -1 when no tab is selected, only updates
            // current_tab.
            int ctrl_index = tabServiceCtrl.SelectedIndex;
            ServiceTabs TabIndex = (ServiceTabs)ctrl_index;
            switch (TabIndex)
            {
                case ServiceTabs.SRV_CALIBRATION:
                    EnableTabServiceTuning(false);
                    if (chkGPS.Checked)
                    {
                        chkGPS.Checked = false;
                    }
                    // Clearing chkPLL makes UpdatePLLstate return at once, so PLL telemetry stops
                    // writing to the labels while another tab is shown.
                    if (chkPLL.Checked)
                    {
                        chkPLL.Checked = false;
                    }
                    break;
                case ServiceTabs.SRV_GPS:
                    EnableTabServiceTuning(false);
                    // Setting Checked in code raises that checkbox's CheckedChanged handler, so
                    // clearing chkCalibration here also turns off the calibration group box
                    // through chkCalibration_CheckedChanged.
                    if (chkCalibration.Checked)
                    {
                        chkCalibration.Checked = false;
                    }
                    if (chkPLL.Checked)
                    {
                        chkPLL.Checked = false;
                    }
                    break;
                case ServiceTabs.SRV_PLL:
                    EnableTabServiceTuning(false);
                    if (chkCalibration.Checked)
                    {
                        chkCalibration.Checked = false;
                    }
                    if (chkGPS.Checked)
                    {
                        chkGPS.Checked = false;
                    }
                    break;
                case ServiceTabs.SRV_TUNING:
                    // All three mode checkboxes are cleared, and their handlers run, before
                    // EnableTabServiceTuning(true).
                    if (chkCalibration.Checked)
                    {
                        chkCalibration.Checked = false;
                    }
                    if (chkGPS.Checked)
                    {
                        chkGPS.Checked = false;
                    }
                    if (chkPLL.Checked)
                    {
                        chkPLL.Checked = false;
                    }
                    EnableTabServiceTuning(true);
                    // The tuning path is reset to the SERVICE subfolder of the default projects
                    // path on every visit, which overwrites any path typed earlier.
                    txtPathTuningSettings.Text = GlobalVar.default_ProjectsPath + @"\SERVICE";
                    // current_row takes the contents of GlobalVar.tuningRow through Copy.
                    // UpdateTuningComponent then gets that row plus the center frequency and the
                    // PLL1 reference, each converted by ConvertValueUnitToRecordUnit; the
                    // reference's UiVal is passed with the unit "Hz".
                    current_row.Copy(GlobalVar.tuningRow);
                    UpdateTuningComponent(
                        current_row,
                        ConvertValueUnitToRecordUnit(centerFrequency.Value, centerFrequency.Unit),
                        ConvertValueUnitToRecordUnit(GlobalVar.CalibrationPll1Reference.UiVal, "Hz"));
                    break;
            }
            // current_tab is assigned only after the switch, so any handler raised by the unchecks
            // above still finds the previous tab here.
            current_tab = TabIndex;
        }

        /// <summary>
        /// Releases the service first and then notifies formInterface through _swClose. This
        /// handler never sets e.Cancel.
        /// </summary>
        private void Service_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReleaseService();
            formInterface._swClose();
        }

        private void button_ClearServiceStatus_Click(object sender, EventArgs e)
        {
            serviceStatusList.Items.Clear();
            serviceStatusList.Refresh();
        }

        /// <summary>
        /// Writes each status line to a file named after the serial number with "_Status.txt", in
        /// the SERVICE folder under the default projects path. The StreamWriter path constructor
        /// replaces an existing file of that name, so only the last save for a serial number
        /// remains. Any failure, such as a missing folder or a list item that is not a string in
        /// the foreach cast, is shown in a message box titled with the handler's name.
        /// </summary>
        private void button_SaveServiceStatus_Click(object sender, EventArgs e)
        {
            try
            {
                StreamWriter serviceStatusFile = new StreamWriter(GlobalVar.default_ProjectsPath + @"\SERVICE\" 
                    + GlobalVar.serialNumber + "_Status.txt");
                foreach (string item in serviceStatusList.Items)
                    serviceStatusFile.WriteLine(item);
                serviceStatusFile.Close();
                MessageBox.Show("Status saved.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exec)
            {
                string err = exec.Message;
                MessageBox.Show(err, "button_SaveServiceStatus_Click");
            }
        }
        // ---------------------------------------
        //callback from SP5P
        public void UpdatePLLstate(long sweepCount, long sweepLockedCount)
        {
            // Does nothing unless chkPLL is checked; the tab handler clears chkPLL whenever
            // another service tab is selected.
            if (!chkPLL.Checked) return;

            //Aggiornamento telemetria
            string statusPpm = formInterface._statePPM();
            // The status string is fetched once, and the four hardware labels each read one
            // character of it: index 0 for locked, 1 for power, 2 for init and 3 for calibration.
            // For "1011" they show locked YES, power OFF, init YES and calibration ON. A shorter
            // string such as "10" updates only locked and power and leaves the other two
            // unchanged.
            SetLblSrvPLLcalibCb(statusPpm);
            SetLblSrvPLLinitCb(statusPpm);
            SetLblSrvPLLpowerCb(statusPpm);
            SetLblSrvPLLlockedCb(statusPpm);
            SetLblSrvPLLopModeCb(GlobalVar.pll1OpMode.UiVal);
            // The sweep warning label is emptied on every update.
            SetLblSrvPLLwarningSweepCb(string.Empty);

            // Negative counts skip the three counter labels, which keep their previous text. With
            // 120 sweeps and 117 locked, the labels show 120, 117 and 3, and the no-lock label
            // turns red because its text is not "0".
            if (sweepCount >= 0 && sweepLockedCount >= 0)
            {
                SetLblSrvPLLsweepCountCb(sweepCount.ToString());
                SetLblSrvPLLsweepLockedCountCb(sweepLockedCount.ToString());

                long noLockedCount = sweepCount - sweepLockedCount;
                SetLblSrvPLLsweepNoLockedCountCb(noLockedCount.ToString());
            }
        }

        /// <summary>
        /// Each setter below follows the same pattern. Off the UI thread it calls itself again
        /// through Form.Invoke, which waits until the UI thread has run it, and an exception from
        /// Invoke drops that update. On the UI thread it writes the control directly.
        /// </summary>
        private void SetLblSrvPLLcalibCb(string status)
        {
            if (lbl_SrvPLLcalib.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLcalibCb);
                try
                {
                    Invoke(d, new object[] { status });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Needs at least four characters. Index 3 shows ON in green for '1' and OFF in
                // dark orange for '0'; any other character is shown as it is, in black.
                if (status.Length >= 4)
                {
                    string strInit = status.Substring(3, 1);
                    if (strInit == "1")
                    {
                        lbl_SrvPLLcalib.Text = "ON";
                        lbl_SrvPLLcalib.ForeColor = Color.Green;
                    }
                    else if (strInit == "0")
                    {
                        lbl_SrvPLLcalib.Text = "OFF";
                        lbl_SrvPLLcalib.ForeColor = Color.DarkOrange;
                    }
                    else
                    {
                        lbl_SrvPLLcalib.Text = strInit;
                        lbl_SrvPLLcalib.ForeColor = Color.Black;
                    }
                    lbl_SrvPLLcalib.Refresh();
                    grpBoxSrvPLLhardware.Refresh();
                }
            }
        }

        private void SetLblSrvPLLpowerCb(string status)
        {
            if (lbl_SrvPLLpower.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLpowerCb);
                try
                {
                    Invoke(d, new object[] { status });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Reads index 1. Here '0' gives OFF in black, unlike the orange OFF of the
                // calibration label and the red NO of the init and locked labels.
                if (status.Length >= 2)
                {
                    string strInit = status.Substring(1, 1);
                    if (strInit == "1")
                    {
                        lbl_SrvPLLpower.Text = "ON";
                        lbl_SrvPLLpower.ForeColor = Color.Green;
                    }
                    else if (strInit == "0")
                    {
                        lbl_SrvPLLpower.Text = "OFF";
                        lbl_SrvPLLpower.ForeColor = Color.Black;
                    }
                    else
                    {
                        lbl_SrvPLLpower.Text = strInit;
                        lbl_SrvPLLpower.ForeColor = Color.Black;
                    }
                    lbl_SrvPLLpower.Refresh();
                    grpBoxSrvPLLhardware.Refresh();
                }
            }
        }

        private void SetLblSrvPLLinitCb(string status)
        {
            if (lbl_SrvPLLinit.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLinitCb);
                try
                {
                    Invoke(d, new object[] { status });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Reads index 2. '1' shows YES in green, '0' shows NO in red, and any other
                // character is shown as it is, in black.
                if (status.Length >= 3)
                {
                    string strInit = status.Substring(2, 1);
                    if (strInit == "1")
                    {
                        lbl_SrvPLLinit.Text = "YES";
                        lbl_SrvPLLinit.ForeColor = Color.Green;
                    }
                    else if (strInit == "0")
                    {
                        lbl_SrvPLLinit.Text = "NO";
                        lbl_SrvPLLinit.ForeColor = Color.Red;
                    }
                    else
                    {
                        lbl_SrvPLLinit.Text = strInit;
                        lbl_SrvPLLinit.ForeColor = Color.Black;
                    }
                    lbl_SrvPLLinit.Refresh();
                    grpBoxSrvPLLhardware.Refresh();
                }
            }
        }

        private void SetLblSrvPLLlockedCb(string status)
        {
            if (lbl_SrvPLLlocked.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLlockedCb);
                try
                {
                    Invoke(d, new object[] { status });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Index 0 is the lock flag. An empty status string leaves this label and its
                // colour unchanged.
                if (status.Length >= 1)
                {
                    string strInit = status.Substring(0, 1);
                    if (strInit == "1")
                    {
                        lbl_SrvPLLlocked.Text = "YES";
                        lbl_SrvPLLlocked.ForeColor = Color.Green;
                    }
                    else if (strInit == "0")
                    {
                        lbl_SrvPLLlocked.Text = "NO";
                        lbl_SrvPLLlocked.ForeColor = Color.Red;
                    }
                    else
                    {
                        lbl_SrvPLLlocked.Text = strInit;
                        lbl_SrvPLLlocked.ForeColor = Color.Black;
                    }
                    lbl_SrvPLLlocked.Refresh();
                    grpBoxSrvPLLhardware.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows the PLL reference in whole Hz, and the minimum step that PLLfrequencyClass reports
        /// for that reference, the current center frequency and the PLL1 operating mode. It uses
        /// SetLblCalibGetValueDelegate for marshalling because that delegate has the same (double,
        /// string) signature.
        /// </summary>
        private void SetTxtSrvPLLReferenceCb(double value, string unit)
        {
            if (txtSrv_PLLreference.InvokeRequired)
            {
                SetLblCalibGetValueDelegate d = new SetLblCalibGetValueDelegate(SetTxtSrvPLLReferenceCb);
                try
                {
                    Invoke(d, new object[] 
                    {
                        value,
                        unit
                    });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Math.Round rounds halves to the even neighbour, so a converted 10000000.5
                // becomes 10000000 and 10000001.5 becomes 10000002. The "###0" format then prints
                // the number with no group separators and no decimals.
                double refVal = Math.Round(GlobalVar.FormatToHz(value, unit));
                txtSrv_PLLreference.Text = string.Format("{0}", refVal.ToString("###0"));
                txtSrv_PLLreference.Refresh();
                // The center frequency is rounded to whole Hz in the same way, so the long casts
                // below lose no fraction.
                double center_frequency = Math.Round(GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit));
                PLLfrequencyClass pll = new PLLfrequencyClass(
                                            (long)refVal,
                                            (long)center_frequency,
                                            GlobalVar.pll1OpMode.UiVal);
                // The minimum step is printed with the same "###0" format, so any fraction in
                // StepFreqMin is rounded away for display.
                lblSrv_PLLminStep.Text = pll.StepFreqMin.ToString("###0");
                lblSrv_PLLminStep.Refresh();
            }
        }

        private void SetLblSrvPLLwarningSweepCb(string msg)
        {
            if (lbl_SrvPLLwarningSweep.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLwarningSweepCb);
                try
                {
                    Invoke(d, new object[] { msg });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // The text is replaced as given; the empty string from UpdatePLLstate clears the
                // warning on each update.
                lbl_SrvPLLwarningSweep.Text = msg;
                lbl_SrvPLLwarningSweep.Refresh();
                grpBoxSrvPLLhardware.Refresh();
            }
        }

        private void SetLblSrvPLLsweepCountCb(string msg)
        {
            if (lbl_SrvPLLsweepCount.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLsweepCountCb);
                try
                {
                    Invoke(d, new object[] { msg });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // The sweep counter labels take the text unchanged and keep their existing colour.
                lbl_SrvPLLsweepCount.Text = msg;
                lbl_SrvPLLsweepCount.Refresh();
                grpBoxSrvPLLhardware.Refresh();
            }
        }

        private void SetLblSrvPLLsweepLockedCountCb(string msg)
        {
            if (lbl_SrvPLLsweepLockedCount.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLsweepLockedCountCb);
                try
                {
                    Invoke(d, new object[] { msg });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                lbl_SrvPLLsweepLockedCount.Text = msg;
                lbl_SrvPLLsweepLockedCount.Refresh();
                grpBoxSrvPLLhardware.Refresh();
            }
        }

        private void SetLblSrvPLLsweepNoLockedCountCb(string msg)
        {
            if (lbl_SrvPLLsweepNoLockedCount.InvokeRequired)
            {
                SetLblServicePLLStatusDelegate d = new SetLblServicePLLStatusDelegate(SetLblSrvPLLsweepNoLockedCountCb);
                try
                {
                    Invoke(d, new object[] { msg });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Only the single character "0" is shown in black. Any other one-character count,
                // and any longer text such as "12", or a negative value like "-2" when more sweeps
                // are locked than counted, is shown in red. An empty message changes neither text
                // nor colour, but the label is still repainted.
                if (msg.Length == 1)
                {
                    if (msg == "0")
                    {
                        lbl_SrvPLLsweepNoLockedCount.Text = msg;
                        lbl_SrvPLLsweepNoLockedCount.ForeColor = Color.Black;
                    }
                    else
                    {
                        lbl_SrvPLLsweepNoLockedCount.Text = msg;
                        lbl_SrvPLLsweepNoLockedCount.ForeColor = Color.Red;
                    }
                }
                else if (msg.Length > 1)
                {
                    lbl_SrvPLLsweepNoLockedCount.Text = msg;
                    lbl_SrvPLLsweepNoLockedCount.ForeColor = Color.Red;
                }
                lbl_SrvPLLsweepNoLockedCount.Refresh();
                grpBoxSrvPLLhardware.Refresh();
            }
        }
        
        private void SetLblSrvPLLopModeCb(int op_mode)
        {
            if (lbl_SrvPLLopMode.InvokeRequired)
            {
                // The operating mode is an int, so this setter needs its own delegate type instead
                // of the string-based one the other labels use.
                SetLblServicePLLOpModeDelegate d = new SetLblServicePLLOpModeDelegate(SetLblSrvPLLopModeCb);
                try
                {
                    Invoke(d, new object[] { op_mode });
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // 1 shows INT. 2 and every other value show FRAC, so an unexpected mode appears as
                // FRAC and not as an error.
                switch (op_mode)
                {
                    case 1:
                        lbl_SrvPLLopMode.Text = "INT";
                        break;
                    case 2:
                        lbl_SrvPLLopMode.Text = "FRAC";
                        break;
                    default:
                        lbl_SrvPLLopMode.Text = "FRAC";
                        break;
                }
                lbl_SrvPLLopMode.ForeColor = Color.Black;
                lbl_SrvPLLopMode.Refresh();
            }
        }
    }
}

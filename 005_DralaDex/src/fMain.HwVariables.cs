/*
 * Pushes operator changes from the service UI to the hardware. Each setting is a UiVal/HwVal pair:
 * when the two differ, the code acts on the hardware and then copies UiVal into HwVal, so repeated
 * calls with no new UI change do nothing. Front-end calibration entries are indexed by
 * FrontEndIndex across the shared GlobalVar.FrontendWork arrays (enCalibration, state,
 * frontEndInfo, enFrontEnd). Each entry drives I2C writes, EEPROM reads and writes, or base-band
 * clock and level calibration, followed by a call to Calibrate. Queued PPM and Cy command lists
 * are sent in batches or stepped one per call for sweeps. Finished operations set both sides to an
 * end value, and CompensateFrontEnd folds the enabled entries into one frequency offset and one
 * level offset.
 */
using MainSolution;
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Runs the calibration state machine in two stages. It first handles the calibration-mode
        /// switch, then handles per-entry state changes. Entries whose enCalibration flag is 0 are
        /// processed in the first loop and can only be turned off. Entries whose flag is 1 are
        /// processed in the second loop and can be enabled, restored with set_op, written to
        /// EEPROM, or read from EEPROM.
        /// </summary>
        private void UpdateHwCalibrationVariables()
        {
            // When not in service mode this returns without copying any UiVal into HwVal, so
            // pending changes stay different and are applied on the first call made in service
            // mode.
            if (!GlobalVar.ServiceMode) return;

            int ret;
            string strComment;
            bool printComment;
            // A mode switch is handled on its own in this call. Per-entry state changes are only
            // picked up by the else branch, so after a switch they wait for the next call, when
            // HwVal and UiVal are compared again.
            if (EnableCalibration.HwVal != EnableCalibration.UiVal)
            {
                EnableCalibration.HwVal = EnableCalibration.UiVal;
                bool active = EnableCalibration.UiVal == 1 ? true : false;
                // The ExtIO service mode follows the new flag: it is true only when UiVal is 1,
                // and any other value counts as off.
                ret = CmdExtIOServiceMode(active);
                                
                // disable gps power out in calibration mode, enable it again otherwise
                if (EnableCalibration.HwVal == 1 && GlobalVar.EnableGpsPowerOn)
                {
                    // GPS power is only switched when GlobalVar.EnableGpsPowerOn is set. In that
                    // case it is turned off on entering calibration and back on when leaving it.
                    ret = CmdGpsRecvOff();
                    PrintMainDebug("GPS disabled", ret);
                }
                else if (EnableCalibration.HwVal == 0 && GlobalVar.EnableGpsPowerOn)
                {
                    ret = CmdGpsRecvOn();
                    PrintMainDebug("GPS enabled", ret);
                }
                    

                // initialize the front end command list and send values to front-end
                if (EnableCalibration.HwVal == 1)
                {
                    // The per-entry enable flags are copied before SendI2Ccommands(true), so the
                    // front-end initialisation sees the calibration flags that are current in the
                    // UI.
                    for (int i = 0; i < GlobalVar.FrontendWork.enCalibration.Length; i++)
                        GlobalVar.FrontendWork.enCalibration[i].HwVal = GlobalVar.FrontendWork.enCalibration[i].UiVal;

                    ret = SendI2Ccommands(true); // initialize everything
                    PrintMainDebug("Initialize front end in calibration mode, set default", ret);
                }
                else
                {
                    // this returns to the global values
                    ret = InitializeFrontEndTableValues();                    
                    // After the table values are restored by InitializeFrontEndTableValues, the
                    // I2C commands are resent with false. Only the result of the send is kept in
                    // ret and logged.
                    ret = SendI2Ccommands(false);
                    PrintMainDebug("Initialize front end in normal mode, send I2C command", ret);
                }
            }
            else
            {
                // When calibration is off, neither the enable flags nor the entry states are
                // copied, so their UI changes stay pending until calibration is switched on.
                if (EnableCalibration.HwVal == 0) return;

                // strComment collects the text for one entry's log line. It is cleared again after
                // each print so that messages from different entries do not merge.
                strComment = "";

                // copy only the enable flags
                for (int i = 0; i < GlobalVar.FrontendWork.enCalibration.Length; i++)
                    GlobalVar.FrontendWork.enCalibration[i].HwVal = GlobalVar.FrontendWork.enCalibration[i].UiVal;
                
                // calibrate 
                ret = 0;
                printComment = false;
                // First pass: only entries that are out of calibration mode (flag 0) and whose
                // state differs between UI and hardware are processed.
                for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
                {
                    // The Off entries for the preamp and the attenuator are skipped in both loops.
                    // They have no step of their own, and their commands are applied together with
                    // their On partners further down.
                    if (i == (int)FrontEndIndex.PreampOffLevOffset
                        || i == (int)FrontEndIndex.AttenuatorOffLevOffset) continue;

                    // front-end is in global mode
                    if (GlobalVar.FrontendWork.enCalibration[i].HwVal == 0)
                    {
                        // Value changed
                        if (GlobalVar.FrontendWork.state[i].HwVal != GlobalVar.FrontendWork.state[i].UiVal)
                        {
                            GlobalVar.FrontendWork.state[i].HwVal = GlobalVar.FrontendWork.state[i].UiVal;

                            ret = 0;
                            printComment = false;
                            // Only the disable step does anything in this loop. Any other state
                            // value is copied to HwVal and produces no hardware call or log line.
                            calibStatus step = (calibStatus)GlobalVar.FrontendWork.state[i].HwVal;
                            switch (step)
                            {
                                case calibStatus.disable: // No command selected     OUTPUT: nothing                

                                    if (i == (int)FrontEndIndex.BBandFreqTuning)
                                    {
                                        // Enable Clock Frequency Correction
                                        bool enabled = GlobalVar.FrontendWork.enCalibration[i].HwVal == 1 ? true : false;
                                        // In this loop the entry's enCalibration flag is 0, so
                                        // enabled is false and CmdEnableClockFreqCorrection
                                        // receives true.
                                        ret = CmdEnableClockFreqCorrection(!enabled);
                                        strComment = " ExtIO enable Clock Freq correction";
                                        printComment = true;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandGlobalOffset)
                                    {
                                        // Disable Base Band level calibration
                                        bool enabled = GlobalVar.FrontendWork.enCalibration[i].HwVal == 1 ? true : false;
                                        // enabled is false here, so base-band level calibration is
                                        // passed false. The text is assigned with '=', so any I2C
                                        // result below is appended after it.
                                        ret = CmdEnableBBandLevelCalibration(enabled);
                                        strComment = " OCTA dll disable Base Band level calibration";
                                        printComment = true;
                                    }

                                    // An entry without an I2C command only refreshes Calibrate.
                                    // Unless it is one of the two base-band entries above, nothing
                                    // is logged for it.
                                    if (GlobalVar.FrontendWork.frontEndInfo[i].command != null)
                                    {
                                        // disable old front-end command from active list
                                        int index = FindI2CCommand(GlobalVar.FrontendWork.frontEndInfo[i].command.Control);
                                        // FindI2CCommand looks up the active-list slot by the
                                        // command's Control byte. A negative index means no slot
                                        // exists, which is reported as ret -1.
                                        if (index >= 0)
                                        {
                                            // The slot is updated with false and the entry's own
                                            // command. For the preamp and attenuator, a second
                                            // Update on the same slot applies the paired Off
                                            // entry's command with true. retCmd is overwritten
                                            // each time, so the last Update decides whether
                                            // anything is written.
                                            bool retCmd = frontEndCommands[index].Update(false, GlobalVar.FrontendWork.frontEndInfo[i].command);

                                            if (i == (int)FrontEndIndex.PreampOnLevOffset)
                                            {
                                                // update also the high gain
                                                retCmd = frontEndCommands[index].Update(true, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.PreampOffLevOffset].command);
                                            }
                                            if (i == (int)FrontEndIndex.AttenuatorOnLevOffset)
                                            {
                                                // update also the high gain
                                                retCmd = frontEndCommands[index].Update(true, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.AttenuatorOffLevOffset].command);
                                            }

                                            // The I2C write and the Calibrate refresh happen only
                                            // when the last Update returned true. Otherwise ret is
                                            // -1 and the entry is logged as not available.
                                            if (retCmd)
                                            {
                                                // send I2C command
                                                Thread.Sleep(10);
                                                // WriteI2C sends the slot's Control byte and Data
                                                // buffer, and a negative result counts as an error.
                                                // The success text shows Control, Data[0] and
                                                // Data[1] as two-digit hex; for example Control 0x3C
                                                // with data 01 A0 logs " Tx I2C: OK, ctrl 3C, data
                                                // 01, A0".
                                                ret = WriteI2C(frontEndCommands[index].Control, frontEndCommands[index].Data);
                                                if (ret < 0) 
                                                    strComment += " Tx I2C: ERROR";
                                                else
                                                    strComment += " Tx I2C: OK, ctrl "
                                                        + frontEndCommands[index].Control.ToString("X02") + ", data "
                                                        + frontEndCommands[index].Data[0].ToString("X02") + ", "
                                                        + frontEndCommands[index].Data[1].ToString("X02");

                                                // The offsets are refreshed only after a write was
                                                // attempted, whatever WriteI2C returned.
                                                printComment = true;

                                                // need to update the calibration because some 
                                                // parameter w/o I2C changes the OCTA caliration
                                                Calibrate(ref calibFreqOffset, ref calibLevelOffset);
                                                
                                            }
                                            else
                                            {
                                                ret = -1;
                                                strComment += " I2C command not available";
                                                printComment = true;
                                            }
                                        }
                                        else
                                        {
                                            ret = -1;
                                            strComment += " I2C command not available";
                                            printComment = true;
                                        }                                        
                                    }
                                    else
                                    {
                                        // I2C command is not defined: don't send anything, only update the calibration
                                        Calibrate(ref calibFreqOffset, ref calibLevelOffset);
                                    }
                                    break;

                                default:
                                    break;
                            }

                            // At most one log line is printed per entry that changed, carrying the
                            // last ret value set while handling it.
                            if (printComment)
                            {
                                PrintMainDebug(strComment, ret);
                                strComment = "";
                            }                            
                        }
                    }
                }

                // Second pass, over the same indices: entries in calibration mode (flag 1) whose
                // state changed. Because it runs after the first loop, one call can handle changes
                // in both groups.
                for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
                {
                    if (i == (int)FrontEndIndex.PreampOffLevOffset
                        || i == (int)FrontEndIndex.AttenuatorOffLevOffset) continue;

                    // front-end is in calibration mode
                    if (GlobalVar.FrontendWork.enCalibration[i].HwVal == 1)
                    {
                        // Value changed
                        if (GlobalVar.FrontendWork.state[i].HwVal != GlobalVar.FrontendWork.state[i].UiVal)
                        {
                            GlobalVar.FrontendWork.state[i].HwVal = GlobalVar.FrontendWork.state[i].UiVal;

                            // The EEPROM control byte, address-byte count and address come from
                            // the entry's eesettings. Only the generic frequency and amplitude
                            // write and read branches use them.
                            byte directionReadWrite = GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eecontrol;
                            byte addrByteNum = GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eeaddrbytenum;
                            ushort addrEEprom = GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eeaddr;

                            ret = 0;
                            printComment = false;
                            byte[] buffer;
                            // The state value chooses the operation. set_op, write_op and read_op
                            // are one-shot and end by moving both sides to end_op, while enable
                            // leaves the state at enable.
                            calibStatus step = (calibStatus)GlobalVar.FrontendWork.state[i].HwVal;
                            switch (step)
                            {
                                // This mirrors the disable handling in the first loop with the
                                // flags reversed: the entry's own command goes to Update with
                                // true, and a paired Off command goes with false.
                                case calibStatus.enable: // The command is Disabled     OUTPUT: nothing  

                                    if (i == (int)FrontEndIndex.BBandFreqTuning)
                                    {
                                        // Disable Clock Frequency Correction
                                        bool enabled = GlobalVar.FrontendWork.enCalibration[i].HwVal == 1 ? true : false;
                                        // enabled is true in this loop, so clock frequency
                                        // correction receives false, which matches the text
                                        // logged.
                                        ret = CmdEnableClockFreqCorrection(!enabled);
                                        strComment = "ExtIO disable Clock Freq correction";
                                        printComment = true;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandGlobalOffset)
                                    {
                                        // Enable Base Band level calibration
                                        bool enabled = GlobalVar.FrontendWork.enCalibration[i].HwVal == 1 ? true : false;
                                        // Here base-band level calibration receives true. The text
                                        // is assigned with '=', so an I2C result appended below
                                        // follows it on the same line.
                                        ret = CmdEnableBBandLevelCalibration(enabled);
                                        strComment = " OCTA dll enable Base Band level calibration";
                                        printComment = true;
                                    }

                                    if (GlobalVar.FrontendWork.frontEndInfo[i].command != null)
                                    {
                                        // enable old front-end command in the active list
                                        int index = FindI2CCommand(GlobalVar.FrontendWork.frontEndInfo[i].command.Control);
                                        if (index >= 0)
                                        {
                                            // The rules are the same as in the first loop: a
                                            // missing slot or a final Update returning false gives
                                            // ret -1, and only a successful Update leads to
                                            // WriteI2C and Calibrate.
                                            bool retCmd = frontEndCommands[index].Update(true, GlobalVar.FrontendWork.frontEndInfo[i].command);

                                            if (i == (int)FrontEndIndex.PreampOnLevOffset)
                                            {
                                                // update also the high gain
                                                retCmd = frontEndCommands[index].Update(false, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.PreampOffLevOffset].command);
                                            }

                                            if (i == (int)FrontEndIndex.AttenuatorOnLevOffset)
                                            {
                                                // update also the high gain
                                                retCmd = frontEndCommands[index].Update(false, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.AttenuatorOffLevOffset].command);
                                            }

                                            if (retCmd)
                                            {
                                                // send I2C command
                                                Thread.Sleep(10);
                                                ret = WriteI2C(frontEndCommands[index].Control, frontEndCommands[index].Data);
                                                if (ret < 0) 
                                                    strComment += " Tx I2C: ERROR";
                                                else
                                                    strComment += " Tx I2C: OK, ctrl "
                                                        + frontEndCommands[index].Control.ToString("X02") + ", data "
                                                        + frontEndCommands[index].Data[0].ToString("X02") + ", "
                                                        + frontEndCommands[index].Data[1].ToString("X02");

                                                printComment = true;

                                                // need to update the calibration because some 
                                                // parameter w/o I2C changes the OCTA caliration
                                                Calibrate(ref calibFreqOffset, ref calibLevelOffset);
                                            }
                                            else
                                            {
                                                ret = -1;
                                                strComment += " I2C command not available";
                                                printComment = true;
                                            }
                                        }
                                        else
                                        {
                                            ret = -1;
                                            strComment += " I2C command not available";
                                            printComment = true;
                                        }

                                    }
                                    else
                                    {
                                        // I2C command is not defined: don't send anything, only update the calibration
                                        Calibrate(ref calibFreqOffset, ref calibLevelOffset);
                                    }
                                    break;

                                // Restores defaults. Only BBandGlobalOffset makes a hardware call
                                // here; every other entry only logs its description before being
                                // marked end_op.
                                case calibStatus.set_op: // The command is Default     OUTPUT: Access to EE to restore default values that are send to OCTA                                

                                    if (i == (int)FrontEndIndex.BBandGlobalOffset)
                                    {
                                        // restore the default global base band value into the FrontendWork global parameters and in the dll
                                        ret = CmdSetEepromBBandGlobalLevel(GlobalVar.FrontendWork.frontEndInfo[i].Value);
                                        strComment = " Set EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }
                                    else
                                    {                                        
                                        strComment = " Set EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }

                                    // Moving both UiVal and HwVal to end_op ends the one-shot
                                    // operation and makes the check after the switch refresh the
                                    // service form and the calibration.
                                    GlobalVar.FrontendWork.state[i].UiVal = (int)calibStatus.end_op;
                                    GlobalVar.FrontendWork.state[i].HwVal = (int)calibStatus.end_op;
                                    printComment = true;
                                    break;

                                // Writes the current value to EEPROM. The two base-band frequency
                                // entries keep each other consistent through the IF2 calibration
                                // frequency: BBandFreqOffset always equals BBandFreqTuning plus
                                // that frequency, each expressed in its own unit.
                                case calibStatus.write_op: // The command is Write      OUTPUT: Access to EE to write current values

                                    if (i == (int)FrontEndIndex.BBandFreqTuning)
                                    {                                        
                                        // Both terms are first turned into Hz so they can be
                                        // added. For example, an IF2 calibration frequency of
                                        // 10,000,000 Hz and a tuning value of 250 Hz set
                                        // BBandFreqOffset to 10,000,250 Hz, and 10,000,250 Hz is
                                        // passed to CmdCalibClockFreqSampling.
                                        double realRefClockFreq = GlobalVar.FormatToHz(GlobalVar.CalibrationIf2Frequency.Value, GlobalVar.CalibrationIf2Frequency.Unit);
                                        double sampleClockFreq = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[i].Value, GlobalVar.FrontendWork.frontEndInfo[i].Unit);

                                        GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqOffset].Value = GlobalVar.FormatFromHz(sampleClockFreq, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqOffset].Unit)
                                                                                                                                      + GlobalVar.FormatFromHz(realRefClockFreq, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqOffset].Unit);

                                        ret = CmdCalibClockFreqSampling(sampleClockFreq + realRefClockFreq);

                                        strComment = " Wr EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandFreqOffset)
                                    {
                                        // This is the inverse of the tuning branch. The offset
                                        // value is sent unchanged, and the tuning entry is set to
                                        // the offset minus the IF2 calibration frequency. With the
                                        // numbers above, 10,000,250 Hz gives back 250 Hz.
                                        double realRefClockFreq = GlobalVar.FormatToHz(GlobalVar.CalibrationIf2Frequency.Value, GlobalVar.CalibrationIf2Frequency.Unit);
                                        double sampleClockFreq = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[i].Value, GlobalVar.FrontendWork.frontEndInfo[i].Unit);

                                        GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqTuning].Value = GlobalVar.FormatFromHz(sampleClockFreq, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqTuning].Unit)
                                                                                                                                    - GlobalVar.FormatFromHz(realRefClockFreq, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqTuning].Unit);

                                        ret = CmdCalibClockFreqSampling(sampleClockFreq);

                                        strComment = " Wr EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandGlobalOffset)
                                    {                                        
                                        // update the calibration
                                        ret = CmdWriteEepromBBandGlobalLevel(GlobalVar.FrontendWork.frontEndInfo[i].Value);
                                        strComment = " Wr EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }
                                    else 
                                    {
                                        // The generic EEPROM path handles frequency entries and
                                        // amplitude entries. An entry that is neither writes
                                        // nothing but is still marked end_op.
                                        if (GlobalVar.FrontendWork.frontEndInfo[i].IsFrequencyType)
                                        {
                                            // The frequency is turned into Hz and rounded to a
                                            // whole number; for example 433.92 MHz becomes
                                            // 433920000. It is stored as a 4-byte Int32 in the
                                            // machine's byte order, so it must stay within the
                                            // Int32 range of about ±2.147e9 Hz.
                                            double calibF = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[i].Value, GlobalVar.FrontendWork.frontEndInfo[i].Unit);

                                            // power frequency to int32
                                            int resultCalibF = (int)Math.Round(calibF);
                                            buffer = BitConverter.GetBytes(resultCalibF);
                                            ret = CmdWriteDataToEEprom(16, directionReadWrite, addrByteNum, addrEEprom, buffer);
                                            strComment = " Wr EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                        }                                        
                                        else if (GlobalVar.FrontendWork.frontEndInfo[i].IsAmplitudeType)
                                        {
                                            float resultAmplitude = 0;
                                            // The amplitude is narrowed from double to float and
                                            // stored as its 4-byte single-precision pattern at the
                                            // same EEPROM address settings.
                                            resultAmplitude = (float)GlobalVar.FrontendWork.frontEndInfo[i].Value;
                                            buffer = BitConverter.GetBytes(resultAmplitude);
                                            ret = CmdWriteDataToEEprom(16, directionReadWrite, addrByteNum, addrEEprom, buffer);
                                            strComment = " Wr EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                        }
                                    }
                                                                                                            
                                    GlobalVar.FrontendWork.state[i].UiVal = (int)calibStatus.end_op;
                                    GlobalVar.FrontendWork.state[i].HwVal = (int)calibStatus.end_op;
                                    printComment = true;
                                    break;

                                // Reads from EEPROM and updates the entry's Value. errCodeExt is
                                // passed by ref to the generic reads; its value is not checked
                                // afterwards.
                                case calibStatus.read_op: // The command is Read       OUTPUT: Access to EE to read and update current values
                                    ushort errCodeExt = 0;

                                    if (i == (int)FrontEndIndex.BBandFreqTuning)
                                    {
                                        int sampleFreq = 0;
                                        double calibFreqOffs = 0d;
                                        double calibClFreq = 0d;
                                        // One call returns both base-band frequency values and the
                                        // sample clock. The tuning entry takes calibFreqOffs and
                                        // the offset entry takes calibClFreq, so after a read of
                                        // either entry both are refreshed and ClockFrequency holds
                                        // the sample rate.
                                        ret = CmdGetBBandFreqOffsetAndClockFreqSampling(ref calibClFreq, ref calibFreqOffs, ref sampleFreq);
                                        ClockFrequency = sampleFreq;

                                        GlobalVar.FrontendWork.frontEndInfo[i].Value = GlobalVar.FormatFromHz(calibFreqOffs, GlobalVar.FrontendWork.frontEndInfo[i].Unit);
                                        GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqOffset].Value = GlobalVar.FormatFromHz(calibClFreq, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqOffset].Unit);

                                        // The log formats the integer sample frequency with the
                                        // entry's Format and Unit strings as they are.
                                        strComment = " Rd EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr + ", clock Fs = " + sampleFreq.ToString(GlobalVar.FrontendWork.frontEndInfo[i].Format) + GlobalVar.FrontendWork.frontEndInfo[i].Unit;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandFreqOffset)
                                    {
                                        int sampleFreq = 0;
                                        double calibFreqOffs = 0d;
                                        double calibClFreq = 0d;
                                        ret = CmdGetBBandFreqOffsetAndClockFreqSampling(ref calibClFreq, ref calibFreqOffs, ref sampleFreq);
                                        ClockFrequency = sampleFreq;

                                        // This is the same read as for BBandFreqTuning, with the
                                        // two results assigned the same way: calibClFreq to
                                        // BBandFreqOffset and calibFreqOffs to BBandFreqTuning.
                                        GlobalVar.FrontendWork.frontEndInfo[i].Value = GlobalVar.FormatFromHz(calibClFreq, GlobalVar.FrontendWork.frontEndInfo[i].Unit);
                                        GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqTuning].Value = GlobalVar.FormatFromHz(calibFreqOffs, GlobalVar.FrontendWork.frontEndInfo[(int)FrontEndIndex.BBandFreqTuning].Unit);

                                        strComment = " Rd EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr + ", clock Fs = " + sampleFreq.ToString(GlobalVar.FrontendWork.frontEndInfo[i].Format) + GlobalVar.FrontendWork.frontEndInfo[i].Unit;
                                    }
                                    else if (i == (int)FrontEndIndex.BBandGlobalOffset)
                                    {
                                        double baseBandLevel = 0d;

                                        // The level is read into a local variable and copied into
                                        // Value whatever ret is; the local starts at 0.
                                        ret = CmdReadEepromBaseBandGlobalLevel(ref baseBandLevel);
                                        GlobalVar.FrontendWork.frontEndInfo[i].Value = baseBandLevel;

                                        strComment = " Rd EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                    }
                                    else 
                                    {
                                        if (GlobalVar.FrontendWork.frontEndInfo[i].IsFrequencyType)
                                        {
                                            // A 4-byte zeroed buffer is read. Value changes only
                                            // when ret is 0, so a failed read leaves the previous
                                            // value in place while still logging and ending the
                                            // operation.
                                            buffer = new byte[4];
                                            Array.Clear(buffer, 0, buffer.Length);
                                            ret = CmdReadDataToEEprom(16, directionReadWrite, addrByteNum, addrEEprom, ref errCodeExt, ref buffer);
                                            if (ret == 0)
                                            {
                                                // The stored bytes are read back as an Int32 in Hz,
                                                // the reverse of the write path, and converted into
                                                // the entry's unit.
                                                int OCTAcalibrationFrequency = BitConverter.ToInt32(buffer, 0);

                                                GlobalVar.FrontendWork.frontEndInfo[i].Value = GlobalVar.FormatFromHz((double)OCTAcalibrationFrequency, GlobalVar.FrontendWork.frontEndInfo[i].Unit);
                                            }
                                            strComment = " Rd EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                        }
                                        else if (GlobalVar.FrontendWork.frontEndInfo[i].IsAmplitudeType)
                                        {
                                            buffer = new byte[4];
                                            Array.Clear(buffer, 0, buffer.Length);
                                            ret = CmdReadDataToEEprom(16, directionReadWrite, addrByteNum, addrEEprom, ref errCodeExt, ref buffer);
                                            if (ret == 0)
                                            {
                                                // The 4 bytes are read back as a float, the reverse
                                                // of the amplitude write, and widened to double.
                                                float OCTAcalibrationAmplitude = BitConverter.ToSingle(buffer, 0);

                                                GlobalVar.FrontendWork.frontEndInfo[i].Value = (double)OCTAcalibrationAmplitude;
                                            }
                                            strComment = "Rd EE " + GlobalVar.FrontendWork.frontEndInfo[i].Descr;
                                        }
                                    }

                                    GlobalVar.FrontendWork.state[i].UiVal = (int)calibStatus.end_op;
                                    GlobalVar.FrontendWork.state[i].HwVal = (int)calibStatus.end_op;
                                    printComment = true;
                                    break;

                                default:
                                    break;
                            }

                            // Only set_op, write_op and read_op reach end_op. The service form is
                            // refreshed and the offsets are recalculated so the new values take
                            // effect; the enable path already called Calibrate on its own.
                            if (GlobalVar.FrontendWork.state[i].HwVal == (int)calibStatus.end_op) 
                            {
                                uc_D.ServiceForm.UpdateCalibration();
                                // Update common calibration to the OCTA dll
                                Calibrate(ref calibFreqOffset, ref calibLevelOffset);
                            }

                            if (printComment)
                            {
                                PrintMainDebug(strComment, ret);
                                strComment = "";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the main view of the service form, but only when uc_D exists and reports
        /// OpenServiceForm. Otherwise it does nothing.
        /// </summary>
        private void UpdateServiceRefVariables()
        {
            if (uc_D != null)
            {
                if (uc_D.OpenServiceForm)
                {
                    uc_D.ServiceForm.UpdateMain();
                }
            }
        }

        /// <summary>
        /// Starts the PPM decoder on an OCTA device. It sends the activation command and, if the
        /// decoder reports Initialized, loads the oscillator value, sets the PLL mode and prepares
        /// the down-converter model used at the first tuning.
        /// </summary>
        private void InitializePPM()
        {
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return;
                        
            // send first command to activate the sx1 chip on the dongle (and initilize ppm decoder)
            string strstate = SendCmdPPM("VSM;");
            Thread.Sleep(50); // wait 50ms, the dongle needs this time for the SX1 activation

            // If the decoder did not initialise, only the reply to the activation command is
            // logged and no further commands are sent.
            if (!ppmDecoder.Initialized)
            {
                PrintMainDebug(strstate, true);
            }
            else
            {
                // read the oscillator value in the dongle EEPROM and pass it to the PPM decoder manager
                GlobalVar.DecodeXoscilltor(3);

                // I need to update the PLL mode
                switch (GlobalVar.pll1OpMode.UiVal)
                {
                    case 1:
                        strstate += " " + SendCmdPPM("OP10;");
                        break;
                    case 2:
                        strstate += " " + SendCmdPPM("OP20;");
                        break;
                }
                PrintMainDebug(strstate, true);

                // update optional data (used at first tuning)
                if (GlobalVar.tuningRow.IsOL1fixed == 0)
                {
                    ppmDecoder.Enabled = true;
                    double float64tuningFreq = GlobalVar.FormatFromMHz(GlobalVar.CenterFreqManual.UiVal, GlobalVar.tuningRow.Unit);
                    double float64u64reference = GlobalVar.FormatFromHz(GlobalVar.CalibrationPll1Reference.UiVal, GlobalVar.tuningRow.Unit);
                    ppmDecoder.DownConverterFLO = new PLLdownConverterClass(float64u64reference, float64tuningFreq, GlobalVar.tuningRow.CFReference, GlobalVar.tuningRow.IF1, GlobalVar.tuningRow.SignOL1, GlobalVar.tuningRow.OL1mode, GlobalVar.tuningRow.Unit, GlobalVar.pll1OpMode.UiVal);
                }
                else
                {
                    // With a fixed OL1 the decoder is disabled and no down-converter model is
                    // built here.
                    ppmDecoder.Enabled = false;
                }
            }
        }
        
        /// <summary>
        /// Builds and sends the FM command that sets the LO frequency on an OCTA device. When OL1
        /// is not fixed, it first rebuilds the decoder's down-converter model from the same
        /// frequency.
        /// </summary>
        private void SetIf1FrequencyPPM(double tuningFreq, double pllreference, int pllopmode)
        {
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return;

            // tuningFreq is scaled by 1e6 and rounded half up; since the result is then used as
            // Hz, the input is in MHz. For example, 1234.5678905 gives 1234567891. A negative
            // input below -0.0000005 makes Convert.ToUInt64 throw OverflowException.
            ulong ulLoFreq = Convert.ToUInt64(Math.Floor(tuningFreq * 1000000.0 + 0.5));

            string strCmd = "";
            // The digit after "FM" is 1 when SignOL1 is 1 and 0 otherwise, followed by the
            // frequency in Hz padded to 11 digits. With the example above the command is
            // "FM101234567891;".
            if (GlobalVar.tuningRow.SignOL1 == 1)
            {
                strCmd = "FM1" + ulLoFreq.ToString("D11") + ";";
            }
            else
            {
                strCmd = "FM0" + ulLoFreq.ToString("D11") + ";";
            }

            // update optional data (used at first tuning)
            if (ppmDecoder != null)
            {
                // The model uses the rounded Hz value, so it matches the frequency that is
                // actually sent.
                if (GlobalVar.tuningRow.IsOL1fixed == 0)
                {
                    double float64tuningFreq = GlobalVar.FormatFromHz((double)ulLoFreq, GlobalVar.tuningRow.Unit);
                    double float64u64reference = GlobalVar.FormatFromHz(pllreference, GlobalVar.tuningRow.Unit);
                    ppmDecoder.DownConverterFLO = new PLLdownConverterClass(float64u64reference, float64tuningFreq, GlobalVar.tuningRow.CFReference, GlobalVar.tuningRow.IF1, GlobalVar.tuningRow.SignOL1, GlobalVar.tuningRow.OL1mode, GlobalVar.tuningRow.Unit, pllopmode);
                }
            }

            // send command
            string strstate = SendCmdPPM(strCmd);
            PrintMainDebug(strstate, true);
        }

        /// <summary>
        /// Sends one command string to the PPM decoder and returns its reply. It logs and clears
        /// the decoder's Status text, and returns "!" on a non-OCTA device.
        /// </summary>
        private string SendCmdPPM(string sendCMD)
        {
            string replyCMD = "!";
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return "!";

            try
            {
                // Any SystemException, including a NullReferenceException when ppmDecoder is null,
                // is caught. In that case the method returns replyCMD, which is still "!" unless
                // the call had already set it.
                int nState = ppmDecoder.Sys_DecodeCommand(sendCMD, ref replyCMD);
                PrintMainDebug(ppmDecoder.Status, true);
                ppmDecoder.Status = "";

                return replyCMD;
            }
            catch (SystemException)
            {
                return replyCMD;
            }
        }

        /// <summary>
        /// Runs queued PPM commands in service mode on an OCTA device. The enable state sends the
        /// whole PPMcommands list at once, while the sweep states send one command per call and use
        /// the UiVal/HwVal difference to keep stepping.
        /// </summary>
        private void UpdateHwPPMVariables()
        {
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return;
            if (!GlobalVar.ServiceMode) return;

            int ret = 0;
            // Switching PPM command mode switches GPS power the same way calibration does, but
            // only when EnableGpsPowerOn is set; the GPS results are not logged.
            if (EnablePPMCommand.HwVal != EnablePPMCommand.UiVal)
            {
                EnablePPMCommand.HwVal = EnablePPMCommand.UiVal;

                if (EnablePPMCommand.HwVal == 1 && GlobalVar.EnableGpsPowerOn)
                {
                    ret = CmdGpsRecvOff();
                }
                else if (EnablePPMCommand.HwVal == 0 && GlobalVar.EnableGpsPowerOn)
                {
                    CmdGpsRecvOn();
                }
            }

            // With PPM command mode off, any queued commands and state changes stay pending.
            if (EnablePPMCommand.HwVal == 0) return;

            string strCmd = "";
            if (EnablePPMCommand.HwVal == 1)
            {
                if (statePPMCommand.UiVal != statePPMCommand.HwVal) 
                {
                    statePPMCommand.HwVal = statePPMCommand.UiVal;

                    switch ((pllStatus)statePPMCommand.HwVal)
                    {
                        case pllStatus.enable:
                            // Commands starting with "FM" are skipped. The third character of each
                            // reply is checked: "?" or "!" stops the loop, and a reply of two
                            // characters or fewer counts as "!".
                            foreach (string commandSingle in PPMcommands)
                            {
                                if (!commandSingle.StartsWith("FM"))
                                {
                                    strCmd = SendCmdPPM(commandSingle);
                                    PrintMainDebug(strCmd);

                                    // skip the command and quit, if there are errors
                                    strCmd = strCmd.Length > 2 ? strCmd.Substring(2, 1) : "!";
                                    // This break leaves the foreach, so the remaining commands are
                                    // dropped by the Clear below and the state still moves to
                                    // end_op.
                                    if (strCmd == "?" || strCmd == "!") break;
                                }
                            }
                            PPMcommands.Clear();

                            statePPMCommand.UiVal = (int)pllStatus.end_op;
                            statePPMCommand.HwVal = (int)pllStatus.end_op;
                            break;

                        // Each call sends the command at PPMcommandsIndex, unless it starts with
                        // "FM", and counts replies ending in "YES;" as locked.
                        case pllStatus.enable_continuos_pll_sweep:
                        case pllStatus.enable_pll_sweep:
                            if (PPMcommandsIndex >= 0 && PPMcommandsIndex < PPMcommands.Count)
                            {
                                if (!PPMcommands[PPMcommandsIndex].StartsWith("FM"))
                                {
                                    strCmd = SendCmdPPM(PPMcommands[PPMcommandsIndex]);
                                    PrintMainDebug(strCmd);

                                    if (strCmd.EndsWith("YES;")) PPMsweepLockedCount++;

                                    // skip the command and quit, if there are errors
                                    strCmd = strCmd.Length > 2 ? strCmd.Substring(2, 1) : "!";
                                    // Inside the switch this break leaves the whole case, so on an
                                    // error reply the index and sweep counters are not advanced
                                    // and HwVal stays at the sweep state.
                                    if (strCmd == "?" || strCmd == "!") break;
                                }
                            }
                            // For a single sweep over 3 commands, the index goes 1, 2, 3; at 3 it
                            // equals Count, and the sweep ends with a message, a cleared list and
                            // both sides set to end_op.
                            PPMcommandsIndex++;
                            PPMsweepCount++;
                            if (statePPMCommand.HwVal == (int)pllStatus.enable_pll_sweep
                                && PPMcommandsIndex == PPMcommands.Count)
                            {
                                System.Windows.Forms.MessageBox.Show("Sweep done.", "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                PPMcommands.Clear();

                                statePPMCommand.UiVal = (int)pllStatus.end_op;
                                statePPMCommand.HwVal = (int)pllStatus.end_op;
                                PPMcommandsIndex = 0;
                            }
                            else
                            {
                                // An empty list gives a count of zero here, so the index goes
                                // back to zero without the modulo.
                                if (PPMcommands.Count > 0) PPMcommandsIndex %= PPMcommands.Count;
                                else PPMcommandsIndex = 0;
                                // Only HwVal is set to end_op while UiVal keeps the sweep state.
                                // The next call therefore sees a difference and sends the next
                                // command, which is how the sweep advances. In continuous mode the
                                // modulo wraps the index, for example from 3 back to 0 with 3
                                // commands.
                                statePPMCommand.HwVal = (int)pllStatus.end_op;
                            }
                            break;
                        // Stopping a sweep discards the remaining commands, resets the index and
                        // marks both sides end_op, just as the end of a single sweep does.
                        case pllStatus.disable_pll_sweep:
                            {
                                System.Windows.Forms.MessageBox.Show("Sweep done.", "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                PPMcommands.Clear();

                                statePPMCommand.UiVal = (int)pllStatus.end_op;
                                statePPMCommand.HwVal = (int)pllStatus.end_op;
                                PPMcommandsIndex = 0;
                            }
                            break;
                    }

                    // comment from the hardware for user
                    if (statePPMCommand.UiVal == (int)pllStatus.end_op) 
                    {
                        // UiVal reaches end_op only after a batch send, at the end of a single
                        // sweep or when a sweep is stopped. While a sweep is running the service
                        // form is therefore not given the counts.
                        uc_D.ServiceForm.UpdatePLLstate(PPMsweepCount, PPMsweepLockedCount);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only for an OCTA device whose PPM decoder exists and reports Initialized.
        /// </summary>
        public Boolean IsPPM()
        {
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return false;
            if (ppmDecoder == null) return false;

            return ppmDecoder.Initialized;
        }
                        
        /// <summary>
        /// Runs queued Cy commands on an OCTA device. Toggling EnableCyCommand only records the new
        /// flag; work is done when the flag is 1 and stateCyCommand changes to hwStatus.enable.
        /// </summary>
        private void UpdateHwCyVariables()
        {
            if (GlobalVar.DeviceInfoHw.Name != "OCTA") return;

            if (EnableCyCommand.HwVal != EnableCyCommand.UiVal)
            {
                EnableCyCommand.HwVal = EnableCyCommand.UiVal;                
            }

            if (EnableCyCommand.HwVal == 0) return;

            int ret = 0;
            if (EnableCyCommand.HwVal == 1)
            {
                if (stateCyCommand.HwVal != stateCyCommand.UiVal) 
                {
                    stateCyCommand.HwVal = stateCyCommand.UiVal;

                    switch ((hwStatus)stateCyCommand.HwVal)
                    {
                        case hwStatus.enable:
                            foreach (CypressUsbCommand commandSingle in CyCommands)
                            {
                                // Type 1 commands are EEPROM accesses, where a positive Direction
                                // reads into the command's own data buffer and any other value
                                // writes it. All other types go through CmdCyControlXfer.
                                if (commandSingle.Type == 1)
                                {
                                    if (commandSingle.Direction > 0)
                                    {
                                        Array.Clear(commandSingle.data, 0, commandSingle.data.Length);
                                        // Results are combined with bitwise OR, so once any call
                                        // returns a non-zero code, ret stays non-zero. For
                                        // example, results 0, -1 and 0 give -1.
                                        ret |= CmdReadDataToEEprom(commandSingle.LenForDebug, commandSingle.EEcs, commandSingle.EEbxaddr, commandSingle.EEaddr, ref commandSingle.len, ref commandSingle.data);
                                    }
                                    else
                                    {
                                        ret |= CmdWriteDataToEEprom(commandSingle.LenForDebug, commandSingle.EEcs, commandSingle.EEbxaddr, commandSingle.EEaddr, commandSingle.data);
                                    }
                                }
                                else
                                {
                                    ret |= CmdCyControlXfer(commandSingle.Request, commandSingle.RequestCode, commandSingle.Value, commandSingle.Index, ref commandSingle.data);
                                }
                            }
                            
                            // The list is cleared after every command has run, so each queued
                            // command is sent once.
                            CyCommands.Clear();

                            // The state is set directly to 10 on both sides. The read-back block
                            // below runs only if that value equals hwStatus.end_op.
                            stateCyCommand.UiVal = 10;
                            stateCyCommand.HwVal = 10;
                            break;
                    }

                    // READ back command 
                    if (stateCyCommand.UiVal == (int)hwStatus.end_op)
                    {
                        if (ret != 0) 
                            PrintMainDebug(">> Command to Cy failed\n");
                        else
                            PrintMainDebug(">> Command to Cy OK\n");

                        // Both sides are reset to -1, so nothing runs again until the UI sets a
                        // different state.
                        stateCyCommand.UiVal = -1;
                        stateCyCommand.HwVal = -1;                        
                    }
                }
            }
        }
        
        /// <summary>
        /// Folds the front-end entries into one frequency offset and one level offset. It also sets
        /// whether the PPM decoder is enabled and zeroes CenterFreqManual.HwVal, and it always
        /// returns true.
        /// </summary>
        private bool CompensateFrontEnd(ref double ofsFrequencies, ref double ofsLevels)
        {
            bool ok = true;

            double tempLevels = 0d;
            double tempCorrectionFreqClock = 0d;
            double tempCorrectionFreqPPM = 0d;

            for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
            {
                // Only entries whose enFrontEnd HwVal is 1 contribute. The loop walks every index
                // up to frontEndInfo.Count in order.
                if (GlobalVar.FrontendWork.enFrontEnd[i].HwVal == 1)
                {
                    switch ((FrontEndIndex)i)
                    {
                        // The three IF1 frequency-offset entries assign rather than add, so the
                        // last enabled one in index order sets the frequency offset. The Xosc
                        // entries disable the PPM decoder, while the PLL entry enables it.
                        case FrontEndIndex.If1Xosc1FreqOffset:
                            tempCorrectionFreqPPM     = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                        case FrontEndIndex.If1Xosc2FreqOffset:
                            tempCorrectionFreqPPM = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                        case FrontEndIndex.If1PllFreqOffset:
                            tempCorrectionFreqPPM = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = true;
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                        case FrontEndIndex.If1Xosc1LevOffset:
                            // The IF1 level-offset entries also assign, so only the last enabled
                            // one counts. That value is added to the level total at the end, not
                            // to the frequency.
                            tempCorrectionFreqClock = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            break;
                        case FrontEndIndex.If1Xosc2LevOffset:
                            tempCorrectionFreqClock = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            break;
                        case FrontEndIndex.If1PllLevOffset:
                            tempCorrectionFreqClock = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = true;
                            break;
                        case FrontEndIndex.PreampOnLevOffset:
                            // The preamp, prefilter and attenuator offsets are added together.
                            tempLevels += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;
                        case FrontEndIndex.PrefilLevOffset:
                            tempLevels += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;
                        case FrontEndIndex.AttenuatorOnLevOffset:
                            tempLevels += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;                            
                    }
                }
                else
                {
                    // CenterFreqManual.HwVal is zeroed when an IF1 frequency-offset entry is
                    // reached, whether it is enabled or not.
                    switch ((FrontEndIndex)i)
                    {
                        case FrontEndIndex.If1Xosc1FreqOffset:
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                        case FrontEndIndex.If1Xosc2FreqOffset:
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                        case FrontEndIndex.If1PllFreqOffset:
                            GlobalVar.CenterFreqManual.HwVal = 0;
                            break;
                    }
                }
            }
            
            ofsFrequencies   = tempCorrectionFreqPPM;
            // For example, enabled preamp 2.0, prefilter -0.5 and IF1 PLL level 1.0 give ofsLevels
            // = 2.0 - 0.5 + 1.0 = 2.5. With no enabled entries both outputs are 0.
            ofsLevels = tempLevels + tempCorrectionFreqClock;

            return ok;

        }
    }    
}

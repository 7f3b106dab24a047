/*
 * Drives the form's hardware side: status-bar text updates that can be called from any thread,
 * loading the hardware description, starting and stopping the background worker thread, and
 * pushing sweep settings to the device. The status setters move themselves onto the UI thread
 * through Invoke, then write, color and repaint the strip. CheckHwVariables and UpdateHwVariables
 * work as a pair over shared GlobalVar values. The first reports whether any UI-side value differs
 * from its last hardware-side copy or a resend is forced. The second copies every UI value across
 * and clears the force flag. NextSweepPoints relies on the per-receiver arrays that InitVar_MAXRX
 * allocates.
 */
using MainSolution;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace DralaDex
{
    public partial class fMain : System.Windows.Forms.Form
    {
        public void SetTStatusScanCb(string statusstr)
        {
            // When called off the UI thread, the method re-enters itself through Invoke with the
            // same string, so the update runs on the thread that owns the status strip; an
            // exception thrown by Invoke is discarded and the text is left unchanged.
            if (tStatusScan.GetCurrentParent().InvokeRequired)
            {
                SetTxtDbg d = new SetTxtDbg(SetTStatusScanCb);
                try
                {
                    Invoke(d, new object[] { statusstr });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Refresh forces an immediate repaint of the strip rather than waiting for the
                // next paint cycle.
                SetTStatusScan(statusstr);
                tStatusScan.GetCurrentParent().Refresh();
            }
        }

        /// <summary>
        /// Uses the same marshalling as SetTStatusScanCb; on the UI thread it also resets the
        /// strip's text color to black, clearing any green or red left by SetTStatusHw1Cb.
        /// </summary>
        public void SetTStatusHwCb(string statusstr)
        {
            if (tStatusHw.GetCurrentParent().InvokeRequired)
            {
                SetTxtDbg d = new SetTxtDbg(SetTStatusHwCb);
                try
                {
                    Invoke(d, new object[] { statusstr });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                SetTStatusHw(statusstr);
                tStatusHw.GetCurrentParent().ForeColor = System.Drawing.Color.Black;
                tStatusHw.GetCurrentParent().Refresh();
            }
        }

        /// <summary>
        /// Picks the color from the sign of retval: zero appends ": OK" in green, a negative value
        /// appends ": ERROR" in red, and a positive value shows the text unchanged in black. For
        /// example, ("Sweep", -2) shows "Sweep: ERROR" in red. Off the UI thread both arguments are
        /// passed through Invoke.
        /// </summary>
        public void SetTStatusHw1Cb(string status_str, int retval)
        {
            if (tStatusHw.GetCurrentParent().InvokeRequired)
            {
                SetTxtAndColorDbg d = new SetTxtAndColorDbg(SetTStatusHw1Cb);
                try
                {
                    Invoke(d, new object[] { status_str, retval });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                string msg = "";
                if (retval == 0)
                {
                    msg = status_str + ": OK";
                    SetTStatusHw(msg);
                    tStatusHw.GetCurrentParent().ForeColor = System.Drawing.Color.Green;
                }
                else if (retval < 0)
                {
                    msg = status_str + ": ERROR";
                    SetTStatusHw(msg);
                    tStatusHw.GetCurrentParent().ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    msg = status_str;
                    SetTStatusHw(msg);
                    tStatusHw.GetCurrentParent().ForeColor = System.Drawing.Color.Black;
                }
                tStatusHw.GetCurrentParent().Refresh();
            }
        }
        /// <summary>
        /// Load the HW description file
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private List<DeviceInfoHwClass> LoadHW(ref string msg)
        {
            // Returns a list holding at most one device, because only one info object is queried.
            // It is added only when it reports itself initialized; otherwise the list is empty and
            // msg carries the decoded status text.
            msg = "";
            List<DeviceInfoHwClass> HwList = new List<DeviceInfoHwClass>();
            DeviceInfoHwClass HwDeviceInfo = new DeviceInfoHwClass();

            try
            {

                // The raw status is kept in hwStatusForm1 as well as decoded into msg.
                hwStatusForm1 = CmdGetDeviceInfoHw(ref HwDeviceInfo);
                msg = HwDeviceInfo.DecodingDeviceInfoHwError(hwStatusForm1);
                if (HwDeviceInfo.IsInitialized)
                {
                    // The settings directory is checked before the device is added, so if that
                    // check throws, the list comes back empty.
                    CheckSettingsDirectory(HwDeviceInfo);
                    HwList.Add(HwDeviceInfo);
                }
            }
            catch (SystemException ex)
            {
                // A SystemException replaces msg with its own message and sets ErHW, and the
                // returned list is empty in that case.
                msg = ex.Message;
                ErHW = true;
            }

            return HwList;
        }
        /// <summary>
        /// Start the thread
        /// </summary>
        private void StartVnaThread()
        {
            // Starting the thread
            VnaThread = new Thread(VnaThreadLoop);
            // The run flag is raised before Start, so it already reads true when the new thread
            // begins.
            GlobalVar.RunVnaThread = true;
            VnaThread.Start();
        }
        /// <summary>
        /// Stop the thread
        /// </summary>
        public void StopVnaThread()
        {
            // Does nothing if the thread was never created. Otherwise it clears the run flag and
            // allows 500 ms for the loop to see it. If the thread is still alive after that, it
            // waits up to 100 ms more and then aborts it.
            if (VnaThread != null)
            {
                // aborting the thread
                GlobalVar.RunVnaThread = false;
                Thread.Sleep(500);

                if (VnaThread.IsAlive)
                {
                    VnaThread.Join(100);
                    VnaThread.Abort();
                }
                // The red indicator image is loaded only if the file exists under Images in the
                // startup folder; otherwise the label shows no image.
                if (File.Exists(Path.Combine(Application.StartupPath, "Images", "redCircle.png")))
                {
                    StatusLabelThread.Image = Image.FromFile(Path.Combine(Application.StartupPath, "Images", "redCircle.png"));
                }
                else
                {
                    StatusLabelThread.Image = null;
                }

                StatusLabelThread.Text = Traduci("THREAD STOPPED", "stl_0101");

                // Stopping the thread also stops timer1.
                timer1.Enabled = false;
            }
        }

        private bool CheckHwVariables()
        {
            // Returns true when at least one UI value differs from its hardware copy, or when
            // ForceSendSweepTable is set. It returns false only when all sixteen pairs match and
            // no resend is forced.
            return !((GlobalVar.StartFrequencySweep.HwVal == GlobalVar.StartFrequencySweep.UiVal) &&
                     (GlobalVar.StopFrequencySweep.HwVal == GlobalVar.StopFrequencySweep.UiVal) &&
                     (GlobalVar.CenterFreqManual.HwVal == GlobalVar.CenterFreqManual.UiVal) &&
                     (CwStopPointIdx.HwVal == CwStopPointIdx.UiVal) &&
                     (GlobalVar.SweepPointN.HwVal == GlobalVar.SweepPointN.UiVal) &&
                     (GlobalVar.BwFilterIdx.HwVal == GlobalVar.BwFilterIdx.UiVal) &&
                     (GlobalVar.FilterBw.HwVal == GlobalVar.FilterBw.UiVal) &&
                     (HWCalibMode == UICalibMode) &&
                     (HwFpgaConfigHW == HwFpgaConfigUI) &&
                     (GlobalVar.MaxFrequencySpan.HwVal == GlobalVar.MaxFrequencySpan.UiVal) &&
                     (GlobalVar.GloabalSpan.HwVal == GlobalVar.GloabalSpan.UiVal) &&
                     (GlobalVar.tuningTableIdx.HwVal == GlobalVar.tuningTableIdx.UiVal) &&
                     (GlobalVar.tuningRowChanged.HwVal == GlobalVar.tuningRowChanged.UiVal) &&
                     (GlobalVar.pll1OpMode.HwVal == GlobalVar.pll1OpMode.UiVal) &&
                     (GlobalVar.CalibrationPll1Reference.HwVal == GlobalVar.CalibrationPll1Reference.UiVal) &&
                     (GlobalVar.FrontendRefLevelForTek_dB.HwVal == GlobalVar.FrontendRefLevelForTek_dB.UiVal)
                    ) || GlobalVar.ForceSendSweepTable;
        }

        /// <summary>
        /// Copies each UI value into its hardware copy, covering the same sixteen pairs that
        /// CheckHwVariables compares, so that check returns false until a UI value changes again.
        /// </summary>
        private void UpdateHwVariables()
        {
            GlobalVar.StartFrequencySweep.HwVal = GlobalVar.StartFrequencySweep.UiVal;
            GlobalVar.StopFrequencySweep.HwVal = GlobalVar.StopFrequencySweep.UiVal;
            GlobalVar.CenterFreqManual.HwVal = GlobalVar.CenterFreqManual.UiVal;
            CwStopPointIdx.HwVal = CwStopPointIdx.UiVal;
            GlobalVar.SweepPointN.HwVal = GlobalVar.SweepPointN.UiVal;
            GlobalVar.BwFilterIdx.HwVal = GlobalVar.BwFilterIdx.UiVal;
            GlobalVar.FilterBw.HwVal = GlobalVar.FilterBw.UiVal;
            HWCalibMode = this.UICalibMode;
            HwFpgaConfigHW = this.HwFpgaConfigUI;
            GlobalVar.MaxFrequencySpan.HwVal = GlobalVar.MaxFrequencySpan.UiVal;
            GlobalVar.GloabalSpan.HwVal = GlobalVar.GloabalSpan.UiVal;
            GlobalVar.tuningTableIdx.HwVal = GlobalVar.tuningTableIdx.UiVal;
            // tuningRowChanged is zeroed on the UI side first, so both sides end at 0 and a row
            // change is counted only once.
            GlobalVar.tuningRowChanged.UiVal = 0;
            GlobalVar.tuningRowChanged.HwVal = GlobalVar.tuningRowChanged.UiVal;

            GlobalVar.pll1OpMode.HwVal = GlobalVar.pll1OpMode.UiVal;
            GlobalVar.CalibrationPll1Reference.HwVal = GlobalVar.CalibrationPll1Reference.UiVal;
            GlobalVar.FrontendRefLevelForTek_dB.HwVal = GlobalVar.FrontendRefLevelForTek_dB.UiVal;
            // Clearing the force flag here means a forced resend is honored only once.
            GlobalVar.ForceSendSweepTable = false;
        }

        public void InitVar_MAXRX()
        {
            // Allocates every per-receiver array at GlobalVar.MAXRX entries. This must run before
            // NextSweepPoints, whose reset loop indexes these arrays; without it, that loop throws
            // and the error ends up in its message box.
            GlobalVar.TetraDecodeChannel = new IntParameter[GlobalVar.MAXRX];

            GlobalVar.tetraFormInfoUi = new RxInfo(GlobalVar.MAXRX);
            GlobalVar.tetraFormInfoHw = new RxInfo(GlobalVar.MAXRX);
            GlobalVar.TetraInfoStr = new string[GlobalVar.MAXRX];
            GlobalVar.TetraInfoStr2 = new string[GlobalVar.MAXRX];
            GlobalVar.TetraInfoStr3 = new string[GlobalVar.MAXRX];
            GlobalVar.Tetra_statistic = new EvrivexStatistic[GlobalVar.MAXRX];
            GlobalVar.TetraNeig = new string[GlobalVar.MAXRX];
            // Only the outer array is created here; each receiver's entry stays null.
            tetraNeighboursManual = new uint[GlobalVar.MAXRX][];
            DecodedTetraCount = new int[GlobalVar.MAXRX];
            lastgood_statistic = new tetra_statistics_verr[GlobalVar.MAXRX];
            for (int i = 0; i < GlobalVar.MAXRX; i++)
            {
                GlobalVar.TetraInfoStr[i] = null;
                GlobalVar.TetraInfoStr2[i] = null;
                GlobalVar.TetraInfoStr3[i] = null;
                GlobalVar.TetraNeig[i] = "";
                GlobalVar.TetraInfoStrVER = "";
                // Each receiver gets a fresh statistics object with its calculation restarted.
                GlobalVar.Tetra_statistic[i] = new EvrivexStatistic();
                GlobalVar.Tetra_statistic[i].RestartCalc();
            }
        }

        private int NextSweepPoints()
        {
            int hwStatus = 0;
            // Without a tuning-frequency table, nothing is sent and 0 is returned.
            if (GlobalVar.FreqSweepTable.tuningFreq == null)
                return hwStatus;

            try
            {
                // The reset bits are read into the command before ClearReset runs, so each pending
                // reset is sent once and then dropped.
                hwStatus = CmdSendSweepTable(GlobalVar.FreqSweepTable.isActive, GlobalVar.FreqSweepTable.tuningFreq, GlobalVar.FreqSweepTable.GetResetBits(), 0x04);
                GlobalVar.FreqSweepTable.ClearReset();
                if (uc_T != null)
                    uc_T.InitAllPlotterTetra();

                // After a new sweep table is sent, the per-receiver decode texts, neighbour
                // strings and statistics are reset the same way InitVar_MAXRX sets them.
                for (int i = 0; i < GlobalVar.MAXRX; i++)
                {
                    GlobalVar.TetraInfoStr[i] = null;
                    GlobalVar.TetraInfoStr2[i] = null;
                    GlobalVar.TetraInfoStr3[i] = null;
                    GlobalVar.TetraNeig[i] = "";
                    GlobalVar.TetraInfoStrVER = "";
                    GlobalVar.Tetra_statistic[i] = new EvrivexStatistic();
                    GlobalVar.Tetra_statistic[i].RestartCalc();
                }

                // Stopwatches are created and started only for entries not yet started; those
                // already running keep their elapsed time.
                for (int i = 0; i < GlobalVar.DecodedTetraTimeStarted.Length; i++)
                {
                    if (!GlobalVar.DecodedTetraTimeStarted[i])
                    {
                        GlobalVar.DecodedTetraTimeout[i] = new System.Diagnostics.Stopwatch();
                        GlobalVar.DecodedTetraTimeout[i].Start();
                        GlobalVar.DecodedTetraTimeStarted[i] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the device command, is shown in a message box.
                // The method then returns 0, unless CmdSendSweepTable had already returned a
                // status before the failure.
                MessageBox.Show(ex.Message);
            }

            return hwStatus;
        }

    }
}

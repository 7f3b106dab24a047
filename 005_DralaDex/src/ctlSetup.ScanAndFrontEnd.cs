/*
 * Keeps the setup panel's captions translated and pushes each edit in the panel into the shared
 * GlobalVar settings and into the main form held in reffMain. Text boxes only commit when Return
 * is pressed or when Apply runs _applySetting, which commits every pending box in one go. Combo
 * boxes, check boxes and spinners write through as soon as they change. Several handlers return
 * early while inLoad is set, so filling the controls does not feed the loaded values back. The
 * Set...Cb setters can be called from any thread and marshal themselves onto the UI thread through
 * Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DralaDex;
using MainSolution;
using System.Data;
using Octa4TekDllInterface;
using System.Diagnostics;

namespace DralaDex
{

    public partial class ctlSetup : UserControl
    {

        /// <summary>
        /// Sets every caption by asking reffMain.Traduci with an English text and a key, and uses
        /// the returned string. btnApply_Click calls this again when the language id changes, so a
        /// control missing from this method keeps its old language after a switch.
        /// </summary>
        public void InitTraduzioni()
        {
            //primary
            this.lblSetup.Text = this.reffMain.Traduci("Setup", "lbl_0026");
            this.groupMain.Text = this.reffMain.Traduci("Main Receiver", "GRPMREC");
            this.lblchannel.Text = this.reffMain.Traduci("Channel", "lbl_0002");
            this.lblCenterFreq.Text = this.reffMain.Traduci("Center Frequency", "lbl_0003");
            this.lblSapn.Text = this.reffMain.Traduci("Span", "lbl_0004");
            this.lblCPbw.Text = this.reffMain.Traduci("CP Bandwith", "lbl_0005");
            this.checFreqCorr.Text = this.reffMain.Traduci("Freq Correction", "chk_0002");

            //secondary
            this.grpSubReciver1.Text = this.reffMain.Traduci("Sub Receiver", "GRPSUBRECIV") + " 1";
            this.lblCenterFreqSub1.Text = this.reffMain.Traduci("Center Frequency", "lbl_0003");
            this.lblCPbwSub1.Text = this.reffMain.Traduci("CP Bandwith", "lbl_0005");
            this.chkSubEnable1.Text = this.reffMain.Traduci("Enable", "lbl_0030");
            this.lblTimeCP1.Text = this.reffMain.Traduci("Time Save", "lbl_0007");

            this.grpSubReciver2.Text = this.reffMain.Traduci("Sub Receiver", "GRPSUBRECIV") + " 2";
            this.lblCenterFreqSub2.Text = this.reffMain.Traduci("Center Frequency", "lbl_0003");
            this.lblCPbwSub2.Text = this.reffMain.Traduci("CP Bandwith", "lbl_0005");
            this.chkSubEnable2.Text = this.reffMain.Traduci("Enable", "lbl_0030");
            this.lblTimeCP2.Text = this.reffMain.Traduci("Time Save", "lbl_0007");

            this.grpSubReciver3.Text = this.reffMain.Traduci("Sub Receiver", "GRPSUBRECIV") + " 3";
            this.lblCenterFreqSub3.Text = this.reffMain.Traduci("Center Frequency", "lbl_0003");
            this.lblCPbwSub3.Text = this.reffMain.Traduci("CP Bandwith", "lbl_0005");
            this.chkSubEnable3.Text = this.reffMain.Traduci("Enable", "lbl_0030");
            this.lblTimeCP3.Text = this.reffMain.Traduci("Time Save", "lbl_0007");

            this.groupCPsetting.Text = this.reffMain.Traduci("CP Settings", "GRPCPSETTING");
            this.lblTimeCP.Text = this.reffMain.Traduci("Time Save", "lbl_0007");
            this.lblModeCPsave.Text = this.reffMain.Traduci("Mode Save", "lbl_0008");
            this.lblDegStep.Text = this.reffMain.Traduci("Degree Step", "lbl_0009");

            this.grpAntenna.Text = this.reffMain.Traduci("Antenna Settings", "GRPANTENNA");
            this.chkAntennaOffset.Text = this.reffMain.Traduci("Offset Enable", "chk_0001");
            this.lblSelAntenna.Text = this.reffMain.Traduci("Antenna Select", "lbl_0001");
            this.buttonAddAnt.Text = this.reffMain.Traduci("Insert", "lbl_0022");
            this.buttonEditAntenna.Text = this.reffMain.Traduci("Modify", "lbl_0023");

            this.groupFrontEnd.Text = this.reffMain.Traduci("Front End", "GRPFRONTEND");
            this.lblPreamplOn.Text = this.reffMain.Traduci("Preamplifier", "chk_0004");
            this.chkPrefilOn.Text = this.reffMain.Traduci("Prefilter ON/OFF", "chk_0005");
            this.lblXosc.Text = this.reffMain.Traduci("Xoscillator", "lbl_0011");
            // Built from two separate lookups joined by a space, so each half is translated on its
            // own.
            this.chkEnableGPS.Text =  this.reffMain.Traduci("Enable", "lbl_0030") + " "+ this.reffMain.Traduci("Gps Antenna", "lbl_0012");

            this.groupGeneral.Text = this.reffMain.Traduci("General", "GRPGENERAL");
            this.lblLanguage.Text = this.reffMain.Traduci("Language", "lbl_0013");
            // The scan label depends on the current mode. radioFastScan_CheckedChanged and
            // radioSlowScan_CheckedChanged set the same two texts when the mode flips, so a key
            // changed here must be changed there too.
            if (GlobalVar.NeighboursSearch)
            {
                this.lblTimeoutScan.Text = this.reffMain.Traduci("Scan Analyze Measure", "msg_0068");
            }
            else
            {
                this.lblTimeoutScan.Text = this.reffMain.Traduci("Scan Analyze Timeout", "lbl_0014");
            }
            this.groupScanRule.Text = this.reffMain.Traduci("Scan Rule", "lbl_0016");
            this.radioScanSogliaCP.Text = this.reffMain.Traduci("CP Threshold", "lbl_0017");
            this.radioScanList.Text = this.reffMain.Traduci("Channel List ", "lbl_0018");

            //Start map setting
            this.groupMapSet.Text = this.reffMain.Traduci("Map Settings", "GRPMAPSET");
            this.checkBoxUseCamera.Text = this.reffMain.Traduci("Use Camera", "chk_0006");
            this.checkBoxNewMeasConfirm.Text = this.reffMain.Traduci("Ask for new measure", "chk_0007");
            this.lblIPcamera.Text = this.reffMain.Traduci("IP Camera", "lbl_0019");
            this.lblCPsoglia.Text = this.reffMain.Traduci("CP Threshold", "lbl_0017");
            //End map setting

            //Start System
            this.groupSystem.Text = this.reffMain.Traduci("System", "GRPSYS");
            this.lblrefreshTime.Text = this.reffMain.Traduci("Refresh Time", "lbl_0025");
            this.btnApply.Text = this.reffMain.Traduci("Apply", "lbl_0024");
            this.lblPathOcta.Text = this.reffMain.Traduci("Database", "key_0102");

            // Built from the key_0102 and key_0103 lookups, so it reuses the Database caption of
            // lblPathOcta.
            this.lblExecDbBak.Text = this.reffMain.Traduci("Database", "key_0102") + " " + this.reffMain.Traduci("backup", "key_0103");
            this.btnBackup.Text = this.reffMain.Traduci("Execute", "btn_0111");
            //End System

            this.groupRecPlay.Text = this.reffMain.Traduci("REC\\Play File", "msg_0060");
            this.chkRECPlay.Text = this.reffMain.Traduci("Enable", "lbl_0030");
            this.chkRotor.Text = this.reffMain.Traduci("Enable Rotor", "msg_0064");

            this.lblPresetInfo.Text = this.reffMain.Traduci("Save Preset: Shift + Click on Local Settings / Alt + Click on Global Settings ", "msg_0074");
            this.lblPresetSave.Text = this.reffMain.Traduci("Label Preset", "msg_0075");

            // All three trigger rows reuse the same timeout and threshold keys.
            this.lblTimeoutTrig1.Text = this.reffMain.Traduci("Timeout", "msg_0094");
            this.lblTimeoutTrig2.Text = this.reffMain.Traduci("Timeout", "msg_0094");
            this.lblTimeoutTrig3.Text = this.reffMain.Traduci("Timeout", "msg_0094");
            this.lbldbm1.Text = this.reffMain.Traduci("Threshold (dBm)", "msg_0095");
            this.lbldbm2.Text = this.reffMain.Traduci("Threshold (dBm)", "msg_0095");
            this.lbldbm3.Text = this.reffMain.Traduci("Threshold (dBm)", "msg_0095");

            this.fixpreset1.Text = this.reffMain.Traduci("IHC Meas", "msg_0201");
            this.fixpreset2.Text = this.reffMain.Traduci("Environment Meas", "msg_0202");

            this.chkAutomaticScreenShot.Text = this.reffMain.Traduci("Enable Panorama Automatic Screenshot", "msg_0214");
            this.chkDisableMainReciver.Text = this.reffMain.Traduci("Disable Testra Scan (only IHC or FM)", "msg_0213");
        }

        /// <summary>
        /// Skipped while loading so that filling the combo does not send a bandwidth change to the
        /// main form. Only the selected index is passed.
        /// </summary>
        private void comboCPbw_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inLoad) return;
            reffMain.ChangeCPbwForm(this.comboCPbw.SelectedIndex);
        }

        /// <summary>
        /// Typing alone does not change the frequency. Only Return commits the text, through
        /// _setupFreq.
        /// </summary>
        private void txtFreq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {
                _setupFreq();
            }
        }        

        /// <summary>
        /// Passes the combo's text rather than its index, so a typed span and a picked span go
        /// through the same ChangeSpanForm path. This handler has no inLoad guard.
        /// </summary>
        private void comboSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sspan = this.comboSpan.Text;
            reffMain.ChangeSpanForm(sspan);
            if (MainSolution.GlobalVar.EnableManualTetraDecoder)
            {

                reffMain.RefreshTetraInfoPlot();
            }
        }

        /// <summary>
        /// Commits a span typed into the combo's edit box, which raises no SelectedIndexChanged.
        /// The tetra plot is refreshed only when the manual decoder is enabled.
        /// </summary>
        private void comboSpan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {

                string sspan = this.comboSpan.Text;
                reffMain.ChangeSpanForm(sspan);
                if (MainSolution.GlobalVar.EnableManualTetraDecoder)
                {
                    reffMain.RefreshTetraInfoPlot();
                }
            }
        }

        /// <summary>
        /// Safe to call from a worker thread: off the UI thread it re-invokes itself through
        /// Invoke, and any exception thrown by Invoke is swallowed, so that update is simply lost.
        /// Setting numCH.Value to a new number raises numCH_ValueChanged, so the channel also flows
        /// on into setChannelNum.
        /// </summary>
        public void SetChannelCenterForm(int value)  //ref the center freq
        {
            if (this.numCH.InvokeRequired)
            {
                SetNumValueDelegate d = new SetNumValueDelegate(SetChannelCenterForm);
                try
                {
                    this.Invoke(d, new object[] { value });
                }
                catch (Exception ) { }
            }
            else
            {
                this.numCH.Value = value;
                this.numCH.Refresh();
            }
        }

        /// <summary>
        /// Central channel setter, used by the spinner and by btnCF_Click. It ignores values above
        /// 10000 and does nothing when the value equals TetraChannel.UiVal. Otherwise it stores the
        /// channel, and for a positive channel it may also retune the center frequency. The tetra
        /// plot is refreshed for any stored change, including zero or negative channels.
        /// </summary>
        void setChannelNum(int numCH)
        {
            
            // Out-of-range channels return here before any state is touched, so TetraChannel keeps
            // its previous value.
            if (numCH > 10000)
                return;

            // The equality test makes repeated events that carry the same channel cost nothing.
            if (MainSolution.GlobalVar.TetraChannel.UiVal != numCH)
            {
                MainSolution.GlobalVar.TetraChannel.UiVal = numCH;
                if (MainSolution.GlobalVar.TetraChannel.UiVal > 0)
                {
                    double tmp1 = MainSolution.GlobalVar.ConvertCHtoFreq(MainSolution.GlobalVar.TetraChannel.UiVal);
                    string ftmp1 = MainSolution.GlobalVar.FormatCenterFreq(tmp1);
                    // The frequency follows the channel only when the selected filter preset step
                    // is 25000. With any other step the channel is stored but the center frequency
                    // is left as it was. ChangeCenterFreqForm takes the text by ref, so txtFreq
                    // shows whatever string comes back.
                    if (MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal] ==25000)
                    {

                        reffMain.ChangeCenterFreqForm(ref ftmp1);
                        txtFreq.Text = ftmp1;
                    }
                }

                if (MainSolution.GlobalVar.EnableManualTetraDecoder)
                {
                    reffMain.RefreshTetraInfoPlot();
                }
            }

        }
        /// <summary>
        /// The decimal spinner value is truncated to int before it is handed to setChannelNum.
        /// </summary>
        private void numCH_ValueChanged(object sender, EventArgs e)
        {

            setChannelNum((int)numCH.Value);
            
        }

        /// <summary>
        /// Stores the combo index, not a time value, so the item order must match what CP_Time's
        /// readers expect.
        /// </summary>
        private void comboCPTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainSolution.GlobalVar.CP_Time.UiVal = this.comboCPTime.SelectedIndex;
        }

        private void comboCPModeType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The index is cast straight to CP_Mode, so the combo's item order must follow the
            // enum order. InitGlobalPower then runs so the main form works with the new mode.
            MainSolution.GlobalVar.CP_ModeType = (CP_Mode)
                     ((int)comboCPModeType.SelectedIndex);
            reffMain.InitGlobalPower();
        }

        /// <summary>
        /// ExtractNumFromString pulls the numeric part of the text, and Convert.ToInt16 then needs
        /// a whole number in Int16 range. Each new step resets the current degree CP_Deg to 0.
        /// Unlike the combo path, this one does not set ReloadSession.
        /// </summary>
        private void txtStepDeg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {
                string outDecoded;
                if (MainSolution.GlobalVar.ExtractNumFromString(this.txtStepDeg.Text, out outDecoded))
                {
                    MainSolution.GlobalVar.CP_StepDeg.UiVal =(int)Convert.ToInt16(outDecoded);
                    MainSolution.GlobalVar.CP_Deg.UiVal = 0;
                }
            }
        }

        /// <summary>
        /// Same parsing as txtStepDeg_KeyDown, but it also sets ReloadSession. Text with no number
        /// leaves the step and the degree untouched.
        /// </summary>
        private void comboStepDeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            string outDecoded;
            if (MainSolution.GlobalVar.ExtractNumFromString(this.comboStepDeg.Text, out outDecoded))
            {
                MainSolution.GlobalVar.CP_StepDeg.UiVal = (int)Convert.ToInt16(outDecoded);
                MainSolution.GlobalVar.CP_Deg.UiVal = 0;
                MainSolution.GlobalVar.ReloadSession = true;
            }
        }

        /// <summary>
        /// While loading, only InitControls2 runs. Otherwise it stores the offset flag, and when
        /// the flag is off it sets refIDPuntiAntenna to -1. The rotor panel follows the check box
        /// only in service mode.
        /// </summary>
        private void chkAntennaOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (!inLoad)
            {
                GlobalVar.EnableAntennaFact = this.chkAntennaOffset.Checked;
                if (!GlobalVar.EnableAntennaFact) 
                        GlobalVar.refIDPuntiAntenna = -1;                
                if (GlobalVar.ServiceMode)
                {
                    panelRotor.Visible = this.chkAntennaOffset.Checked;
                }
            }
            // Runs on every change, including those made during loading.
            reffMain.InitControls2();
        }

        /// <summary>
        /// Written straight through without an inLoad guard, so loading the spinner also stores its
        /// value.
        /// </summary>
        private void numRefreshTime_ValueChanged(object sender, EventArgs e)
        {
            GlobalVar.UIResfreshTime.UiVal = (int)this.numRefreshTime.Value;
        }

        private void chkMCCH_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkNeigh_CheckedChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The check state is stored as 1 or 0 rather than as a bool.
        /// </summary>
        private void chkTetraLogManual_CheckedChanged(object sender, EventArgs e)
        {
            MainSolution.GlobalVar.enTetraManualLog.UiVal = this.chkTetraLogManual.Checked ? 1 : 0;
        }

        /// <summary>
        /// The CP threshold is committed only on Return, or later through _applySetting.
        /// </summary>
        private void txtSogliaSweepMode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {

                _setupThresholdCP();
            }
        }

        /// <summary>
        /// HandleNumeric filters the keystrokes of this box; the same filter is used by txtFreq and
        /// txtStep.
        /// </summary>
        private void txtSogliaSweepMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            GlobalVar.HandleNumeric(sender, e);
        }

        /// <summary>
        /// Skipped while loading, so the stored sweep time is not overwritten by the value being
        /// loaded.
        /// </summary>
        private void numericAnalyzeTimeScan_ValueChanged(object sender, EventArgs e)
        {
            if (inLoad) return;
            _getAnalyzeTime();
        }

        /// <summary>
        /// In slow (neighbour) mode the sweep time comes from the box. Values under 1000 are raised
        /// to 1000 in the control, and the raised value is the one stored.
        /// </summary>
        void _getAnalyzeTime()
        {
            if (MainSolution.GlobalVar.NeighboursSearch)
            {
                // Assigning Value below outside loading raises ValueChanged again. The nested call
                // sees 1000, which passes the test and stores 1000, and then this call stores 1000
                // as well. For example, 400 typed in gives a box of 1000 and SlowScanTime of 1000.
                int time = (int)numericAnalyzeTimeScan.Value;
                if (time < 1000)
                    numericAnalyzeTimeScan.Value = time = 1000;
                MainSolution.GlobalVar.SlowScanTime = time;
                MainSolution.GlobalVar.TimeoutSweepMode.UiVal = MainSolution.GlobalVar.SlowScanTime;
            }
            else
                MainSolution.GlobalVar.TimeoutSweepMode.UiVal = MainSolution.GlobalVar.FastScanTime;
        }
        /// <summary>
        /// Acts only when this radio becomes checked, so the unchecking event of the sibling radio
        /// does nothing. NeighboursSearch is cleared before Value is set, so the ValueChanged this
        /// raises takes the fast branch of _getAnalyzeTime. The box is then disabled because fast
        /// mode ignores it.
        /// </summary>
        private void radioFastScan_CheckedChanged(object sender, EventArgs e)
        {
            if (inLoad) return;
            if (this.radioFastScan.Checked)
            {
                MainSolution.GlobalVar.NeighboursSearch = false;
                MainSolution.GlobalVar.TimeoutSweepMode.UiVal = MainSolution.GlobalVar.FastScanTime;
                this.numericAnalyzeTimeScan.Value = (int)MainSolution.GlobalVar.FastScanTime;
                this.numericAnalyzeTimeScan.Enabled = false;
                lblTimeoutScan.Text = reffMain.Traduci("Scan Analyze Timeout", "lbl_0014");
            }
           
        }

        /// <summary>
        /// NeighboursSearch is set before Value is assigned, so the nested ValueChanged runs the
        /// slow branch of _getAnalyzeTime. That branch raises a stored SlowScanTime below 1000 up
        /// to 1000. The box is enabled so the measure time can be edited.
        /// </summary>
        private void radioSlowScan_CheckedChanged(object sender, EventArgs e)
        {
            if (inLoad) return;
            if (this.radioSlowScan.Checked)
            {
                MainSolution.GlobalVar.NeighboursSearch = true;
                MainSolution.GlobalVar.TimeoutSweepMode.UiVal = MainSolution.GlobalVar.SlowScanTime;
                this.numericAnalyzeTimeScan.Value = (int)MainSolution.GlobalVar.SlowScanTime;
                this.numericAnalyzeTimeScan.Enabled = true;
                lblTimeoutScan.Text = reffMain.Traduci("Scan Analyze Measure", "msg_0068");
            }
        }

        /// <summary>
        /// Sets CP-threshold sweep search on every Checked change of this radio, without testing
        /// Checked.
        /// </summary>
        private void radioScanSogliaCP_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.ModeSweepSearch = Sweep_Mode.CPsearch;
        }      
        /// <summary>
        /// Sets list sweep search on every Checked change of this radio, without testing Checked.
        /// </summary>
        private void radioScanList_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.ModeSweepSearch = Sweep_Mode.LISTsearch;
        }

        /// <summary>
        /// The channel list is decoded and stored only on Return, or later through _applySetting.
        /// </summary>
        private void txtListCh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {
                _setupListCH();
            }
        }


        /// <summary>
        /// The value is used directly as the combo index, encoded by UpdateFrontEnd for the current
        /// device. When called outside loading, setting SelectedIndex raises
        /// combopreanp_SelectedIndexChanged, which decodes the same index back into GlobalVar.
        /// </summary>
        private void SetChkPreamplOnCb(int f)
        {
            if (this.combopreanp.InvokeRequired)
            {
                SetIntParameterDelegate d = new SetIntParameterDelegate(SetChkPreamplOnCb);
                try
                {
                    this.Invoke(d, new object[] { f });
                }
                catch (Exception ) { }
            }
            else
            {
                combopreanp.SelectedIndex = f;
                combopreanp.Refresh();
                groupFrontEnd.Refresh();
            }
        }

        /// <summary>
        /// Only 1 checks the box; every other value unchecks it. The resulting CheckedChanged
        /// writes the same state back into the Xprefilter slot.
        /// </summary>
        private void SetChkPrefilOnCb(int f)
        {
            if (this.chkPrefilOn.InvokeRequired)
            {
                SetIntParameterDelegate d = new SetIntParameterDelegate(SetChkPrefilOnCb);
                try
                {
                    this.Invoke(d, new object[] { f });
                }
                catch (Exception ) { }
            }
            else
            {
                this.chkPrefilOn.Checked = (f == 1 ) ? true : false;
                this.chkPrefilOn.Refresh();
                this.groupFrontEnd.Refresh();
            }
        }


        /// <summary>
        /// Does nothing outside service mode. The value is 1-based and the combo is 0-based, so an
        /// index of 1 selects the first item. comboXosc_SelectedIndexChanged adds the 1 back.
        /// </summary>
        public void SetComboXoscCb(int index)
        {
            if (!GlobalVar.ServiceMode) return;
            if (this.comboXosc.InvokeRequired)
            {
                SetIntParameterDelegate d = new SetIntParameterDelegate(SetComboXoscCb);
                try
                {
                    this.Invoke(d, new object[] { index });
                }
                catch (Exception) { }
            }
            else
            {
                this.comboXosc.SelectedIndex = index - 1;
                this.comboXosc.Refresh();
                this.groupFrontEnd.Refresh();
            }
        }

        /// <summary>
        /// Same Invoke pattern as the other setters; the index is applied to comboAntenna
        /// unchanged.
        /// </summary>
        private void SetComboAntennaCb(int index)
        {
            if (this.comboAntenna.InvokeRequired)
            {
                SetIntParameterDelegate d = new SetIntParameterDelegate(SetComboAntennaCb);
                try
                {
                    this.Invoke(d, new object[] { index });
                }
                catch (Exception) { }
            }
            else
            {
                this.comboAntenna.SelectedIndex = index;
                this.comboAntenna.Refresh();
                this.groupFrontEnd.Refresh();
            }
        }

        /// <summary>
        /// Reads the front-end state from GlobalVar and shows it through the thread-safe setters,
        /// so it can be called off the UI thread. The device name picks the preamp encoding: "OCTA"
        /// uses EncodePreamplifer and "RSA306B" uses EncodeHwRefLevForTek. Any other name leaves
        /// combopreanp as it is. The prefilter and oscillator are updated for every device,
        /// although SetComboXoscCb returns at once outside service mode.
        /// </summary>
        public void UpdateFrontEnd()
        {

            if (MainSolution.GlobalVar.DeviceInfoHw.Name == "OCTA")
            {
                SetChkPreamplOnCb(MainSolution.GlobalVar.EncodePreamplifer());
            
            }
            else if (MainSolution.GlobalVar.DeviceInfoHw.Name == "RSA306B")
            {
                SetChkPreamplOnCb(MainSolution.GlobalVar.EncodeHwRefLevForTek());
            }

            SetChkPrefilOnCb(MainSolution.GlobalVar.FrontendWork.enFrontEnd[(int)FrontEndSetting.Xprefilter].UiVal);

            SetComboXoscCb(MainSolution.GlobalVar.EncodeXoscilltor());
        }

        private void chkPreamplOn_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inverse of SetChkPrefilOnCb: checked stores 1 and unchecked stores 0 in the Xprefilter
        /// front-end slot.
        /// </summary>
        private void chkPrefilOn_CheckedChanged(object sender, EventArgs e)
        {
            int RFfrontend = this.chkPrefilOn.Checked ? 1 : 0;
            MainSolution.GlobalVar.FrontendWork.enFrontEnd[(int)FrontEndSetting.Xprefilter].UiVal = RFfrontend;
        }

        /// <summary>
        /// Converts the 0-based combo index to the 1-based value that DecodeXoscilltor receives,
        /// only in service mode.
        /// </summary>
        private void comboXosc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MainSolution.GlobalVar.ServiceMode)
            {
                MainSolution.GlobalVar.DecodeXoscilltor(this.comboXosc.SelectedIndex + 1);
            }
        }

        private void comboAntenna_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each map threshold spinner N writes into IHC_sogliaMap slot N, so sogliaMap0 feeds slot
        /// 0.
        /// </summary>
        private void sogliaMapHi_ValueChanged(object sender, EventArgs e)
        {
            GlobalVar.IHC_sogliaMap[0].UiVal = (int)this.sogliaMap0.Value;
        }

        private void SogliaMapLow_ValueChanged(object sender, EventArgs e)
        {
            GlobalVar.IHC_sogliaMap[1].UiVal = (int)this.sogliaMap1.Value;
        }
        private void sogliaMap2_ValueChanged(object sender, EventArgs e)
        {
            GlobalVar.IHC_sogliaMap[2].UiVal = (int)this.sogliaMap2.Value;
        }
        private void sogliaMap3_ValueChanged(object sender, EventArgs e)
        {
            GlobalVar.IHC_sogliaMap[3].UiVal = (int)this.sogliaMap3.Value;
            // The lblTh5 caption is built in code from slot 3 and is not translated.
            this.lblTh5.Text="Th 5 ≤"+GlobalVar.IHC_sogliaMap[3].UiVal.ToString();
            
        }
        /// <summary>
        /// Uses Click rather than CheckedChanged. For an auto-check box the state has already
        /// flipped when Click fires, so Checked is the new value. Setting Checked from code raises
        /// no Click, so cfgUseCamera follows only user clicks.
        /// </summary>
        private void checkBoxUseCamera_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.checkBoxUseCamera.Checked)
                {
                    GlobalVar.cfgUseCamera = true;

                }
                else
                {
                    GlobalVar.cfgUseCamera = false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through the main form with the "EXC" tag instead of being
                // thrown to the UI.
                string logline = "SettingsForm (checkBoxUseCamera_Click): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(logline, "EXC");
            }
        }

        private void maskedTextBoxCamIpAddress_TextChanged(object sender, EventArgs e)
        {
            // Stored on every text change, so partly typed masked text is stored too.
            GlobalVar.cfgCameraIpAddress = this.maskedTextBoxCamIpAddress.Text;
        }

        private void comboMapPointType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After toggling correction, it resends the current frequency text so the main form
        /// recomputes with the new setting. The box is then overwritten with the returned string.
        /// </summary>
        private void checFreqCorr_CheckedChanged(object sender, EventArgs e)
        {
            MainSolution.GlobalVar.AutoCorrectionFreq = checFreqCorr.Checked;
            string ftmp;
            ftmp = this.txtFreq.Text;
            reffMain.ChangeCenterFreqForm(ref ftmp);  //update value
            this.txtFreq.Text = ftmp;

        }

        /// <summary>
        /// ChangeCenterFreqForm receives the text by ref, and the box shows whatever comes back,
        /// such as a reformatted or corrected frequency.
        /// </summary>
        void _setupFreq()
        { 
             
            string ftmp;
            ftmp = this.txtFreq.Text;
            reffMain.ChangeCenterFreqForm(ref ftmp);  //update value
            this.txtFreq.Text = ftmp;

        }

        /// <summary>
        /// The list is decoded by the main form first; the raw text is stored afterwards even when
        /// decoding rejects it.
        /// </summary>
        void _setupListCH()
        {
            reffMain.DecodeListSweep(this.txtListCh.Text);
            MainSolution.GlobalVar.ListaSweepCH = this.txtListCh.Text;
        }
        void _setupThresholdCP()
        {
            string outDecoded;
            if (MainSolution.GlobalVar.ExtractNumFromString(this.txtSogliaSweepMode.Text, out outDecoded))
            {
                MainSolution.GlobalVar.SogliaSweepMode.UiVal = Convert.ToDouble(outDecoded);
            }
        }

        /// <summary>
        /// Commits every Return-only box, even when Return was never pressed, then copies the three
        /// sub-receiver panels into SubReciverUi slots 0 to 2. Combo indices are cast to Int16, so
        /// a combo with nothing selected stores -1. ReloadSession is set last so the session is
        /// reloaded with all values in place.
        /// </summary>
        void _applySetting()
        {

            _setupFreq();
            _setupListCH();
            _setupThresholdCP();
            _getAnalyzeTime();
            SetStepFreq();

            MainSolution.GlobalVar.SubReciverUi.isActive[0] = chkSubEnable1.Checked;
            MainSolution.GlobalVar.SubReciverUi.isActive[1] = chkSubEnable2.Checked;
            MainSolution.GlobalVar.SubReciverUi.isActive[2] = chkSubEnable3.Checked;

            // Each sub-receiver frequency text is parsed by the main form into its slot: 0, 1 or
            // 2.
            reffMain.GetFreqSubReceiver(this.txtFreqSub1.Text, 0);
            reffMain.GetFreqSubReceiver(txtFreqSub2.Text, 1);
            reffMain.GetFreqSubReceiver(txtFreqSub3.Text, 2);

            MainSolution.GlobalVar.SubReciverUi.BwIdx[0] = (Int16)this.comboCPbwSub1.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.BwIdx[1] = (Int16)this.comboCPbwSub2.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.BwIdx[2] = (Int16)this.comboCPbwSub3.SelectedIndex;

            MainSolution.GlobalVar.SubReciverUi.CP_TimeSub[0] = (Int16)this.comboCPTimeSub1.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.CP_TimeSub[1] = (Int16)comboCPTimeSub2.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.CP_TimeSub[2] = (Int16)comboCPTimeSub3.SelectedIndex;

            
            MainSolution.GlobalVar.SubReciverUi.TrigEnable[0] = ChkEnTrig1.Checked;
            MainSolution.GlobalVar.SubReciverUi.TrigEnable[1] = ChkEnTrig2.Checked;
            MainSolution.GlobalVar.SubReciverUi.TrigEnable[2] = ChkEnTrig3.Checked;
            
            // The trigger timeout is stored as the combo index, not as a time.
            MainSolution.GlobalVar.SubReciverUi.TrigTimeout[0] = (Int16)comboTrigTimeot1.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.TrigTimeout[1] = (Int16)comboTrigTimeot2.SelectedIndex;
            MainSolution.GlobalVar.SubReciverUi.TrigTimeout[2] = (Int16)comboTrigTimeot3.SelectedIndex;

            // The spinner decimals are converted to double thresholds.
            MainSolution.GlobalVar.SubReciverUi.TrigValue[0] = (double)numTrig1.Value;
            MainSolution.GlobalVar.SubReciverUi.TrigValue[1] = (double)numTrig2.Value;
            MainSolution.GlobalVar.SubReciverUi.TrigValue[2] = (double)numTrig3.Value;
            
            GlobalVar.ReloadSession = true;

        }

        /// <summary>
        /// Order matters: the settings are applied first, then the preset index and the global
        /// preset at __indexPreset are saved, so the save holds the committed values. Captions are
        /// rebuilt only when the language id differs from the one seen at the last apply, and
        /// oldIDLang is then updated.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            _applySetting();
            reffMain.SaveDBIndexPresetGlobal();
            reffMain.SaveDBSettingGlobalPreset(MainSolution.GlobalVar.__indexPreset, true);
            if (oldIDLang != GlobalVar.idLanguage)
            {
                reffMain.InitTrad();
                this.InitTraduzioni();
                oldIDLang = GlobalVar.idLanguage;
            }
        }

        private void ctlSetup_Load(object sender, EventArgs e)
        {

        }

        private void txtFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            GlobalVar.HandleNumeric(sender, e);

        }

        private void txtListCh_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboLingua_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!inLoad)
            {
                // SelectedValue must be a boxed int for this cast to work. The new language is
                // only stored here; captions change when Apply is pressed.
                GlobalVar.idLanguage = (int)comboLingua.SelectedValue;
            }
        }
        //start antenna gain
        private void buttonAddAnt_Click(object sender, EventArgs e)
        {
            // AntOffset_X and AntOffset_Y are cleared before the dialog opens. On OK, AddAntenna
            // returns the new id, the combo is reloaded, that id becomes the selection and its
            // data is loaded. On cancel the current antenna's data is reloaded instead.
            EditAntenna addAntennaForm = new EditAntenna();
            addAntennaForm.reffMain = reffMain;
            MainSolution.GlobalVar.AntOffset_X = null;
            MainSolution.GlobalVar.AntOffset_Y = null;
            addAntennaForm.descriptionLabel = this.reffMain.Traduci("Add New Antenna", "msg_0003");

            addAntennaForm.EditAntennaFormLogCallback = new MainSolution.Delegate_Log(reffMain.Log);

            if (DialogResult.OK == addAntennaForm.ShowDialog())
            {
                long ret = reffMain.AddAntenna(addAntennaForm.Ant_Name, addAntennaForm.Ant_Desc, addAntennaForm.Ant_Omni);
                reffMain.CaricaTutteAntenne(ref comboAnt);
                // The id is assigned after the combo reload, so the new antenna is the selection
                // whatever the reload selected.
                GlobalVar.IDantennaSelected = ret;
                reffMain.LoadAntenna_Info();
                if (MainSolution.GlobalVar.IDantennaSelected > 0)
                {
                    comboAnt.Text = MainSolution.GlobalVar.AntennaName;
                }
            }
            else reffMain.LoadAntenna_Info();

        }

        /// <summary>
        /// Works only when an antenna is selected. The id and the offset flag are saved before the
        /// update and restored after the combo reload. Restoring the check box raises
        /// chkAntennaOffset_CheckedChanged when the state differs, and that handler calls
        /// InitControls2.
        /// </summary>
        private void buttonEditAntenna_Click(object sender, EventArgs e)
        {
            if (MainSolution.GlobalVar.IDantennaSelected > 0)
            {
                EditAntenna editAntennaForm = new EditAntenna();
                editAntennaForm.reffMain = reffMain;
                editAntennaForm.descriptionLabel =this.reffMain.Traduci("Edit Antenna", "msg_0002");
                editAntennaForm.Ant_Name = MainSolution.GlobalVar.AntennaName;
                editAntennaForm.Ant_Desc = MainSolution.GlobalVar.AntennaDesc;
                editAntennaForm.Ant_Omni = MainSolution.GlobalVar.AntennaOmni;
                editAntennaForm.EditAntennaFormLogCallback = new MainSolution.Delegate_Log(reffMain.Log);

                if (DialogResult.OK == editAntennaForm.ShowDialog())
                {
                    long current_item = MainSolution.GlobalVar.IDantennaSelected;
                    bool current_enable = MainSolution.GlobalVar.EnableAntennaFact;
                    reffMain.UpdateAntenna(editAntennaForm.Ant_Name, editAntennaForm.Ant_Desc, 
                                            editAntennaForm.Ant_Omni, current_item);
                    reffMain.CaricaTutteAntenne(ref comboAnt);
                    MainSolution.GlobalVar.IDantennaSelected = current_item;
                    chkAntennaOffset.Checked = current_enable;
                    reffMain.LoadAntenna_Info();
                    if (MainSolution.GlobalVar.IDantennaSelected > 0)
                    {
                        comboAnt.Text = MainSolution.GlobalVar.AntennaName;
                    }
                }
            }
            else
            {
                // With no antenna selected, only a translated warning is shown.
                MessageBox.Show(this.reffMain.Traduci("Please Select Antenna", "msg_0029")+ "!", this.reffMain.Traduci("Warning", "msg_0111"),System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);	
            }
        }
        //end antenna gain

        private void comboAnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!inLoad)
            {
                // Convert.ToInt64 turns a null SelectedValue into 0. That takes the else branch:
                // the id becomes -1 and the offset box is unchecked. Unchecking it outside loading
                // clears EnableAntennaFact and sets refIDPuntiAntenna to -1 through its handler.
                MainSolution.GlobalVar.IDantennaSelected = Convert.ToInt64(comboAnt.SelectedValue);
                if (MainSolution.GlobalVar.IDantennaSelected > 0)
                {
                    reffMain.LoadAntenna_Info();
                    // For a directional antenna, the current CP degree is taken from the rotor
                    // when the rotor is both enabled and opened.
                    if (!MainSolution.GlobalVar.AntennaOmni) //direzionale
                    {
                        if (MainSolution.GlobalVar.rotor._rotEnabled && MainSolution.GlobalVar.rotor._rotOpened)
                        {
                            MainSolution.GlobalVar.CP_Deg.UiVal = MainSolution.GlobalVar.rotor._CP_DegRotor;
                        }
                    }
                }
                else
                {
                    MainSolution.GlobalVar.IDantennaSelected = -1;
                     this.chkAntennaOffset.Checked =false;
                }
                reffMain.InitControls2();
            }
        }

        /// <summary>
        /// BackupDB fills the message by ref, and the text is shown whether it reports success or
        /// failure.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            string message="";
            this.reffMain.BackupDB(ref message);
            MessageBox.Show(message);
        }

        private void chkEnableGPS_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.EnableGpsPowerOn = chkEnableGPS.Checked;
        }

        private void checkBoxNewMeasConfirm_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.cfgNewMeasConfirm = this.checkBoxNewMeasConfirm.Checked;
        }

        private void txtStep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //if the return key was pressed
            {
                SetStepFreq();
            }
        }
        void SetStepFreq()
        {
            string outDecoded = "";

            if (GlobalVar.ExtractNumFromString(this.txtStep.Text, out outDecoded))
            {
                try
                {
                    double val = Convert.ToDouble(outDecoded);
                    MainSolution.GlobalVar.FrequencyStep.UiVal = val;
                }
                catch (Exception e)
                {
                    string sb = e.Message;
                }
            }
        }

        private void txtStep_KeyPress(object sender, KeyPressEventArgs e)
        {
            MainSolution.GlobalVar.HandleNumeric(sender, e);
        }

        /// <summary>
        /// Commits the step text and unit, converts the step with FormatToMHz, and adds it to
        /// CenterFreqManual. For example, a center of 400 and a converted step of 0.0125 give
        /// "400.012500". The result is then committed through _setupFreq like a typed value.
        /// </summary>
        private void btnIncr_Click(object sender, EventArgs e)
        {
            
            this.SetStepFreq();
            MainSolution.GlobalVar.FrequencyStepUnit = this.comboUnitStep.Text;
            double fmul = MainSolution.GlobalVar.FormatToMHz(MainSolution.GlobalVar.FrequencyStep.UiVal, MainSolution.GlobalVar.FrequencyStepUnit);
            double freq = MainSolution.GlobalVar.CenterFreqManual.UiVal + fmul;
            txtFreq.Text = freq.ToString("###0.000000");
            this._setupFreq();
         }

        /// <summary>
        /// Mirror of btnIncr_Click that subtracts the converted step. No lower bound is applied
        /// here.
        /// </summary>
        private void btnDecr_Click(object sender, EventArgs e)
        {
            
            this.SetStepFreq();
            MainSolution.GlobalVar.FrequencyStepUnit = this.comboUnitStep.Text;
            double fmul = MainSolution.GlobalVar.FormatToMHz(MainSolution.GlobalVar.FrequencyStep.UiVal, MainSolution.GlobalVar.FrequencyStepUnit);
            double freqV = MainSolution.GlobalVar.CenterFreqManual.UiVal - fmul;
            txtFreq.Text = freqV.ToString("###0.000000");
            this._setupFreq();
        }

        private void comboUnitStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainSolution.GlobalVar.FrequencyStepUnit = this.comboUnitStep.Text;
        }

        private void combopreanp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loading. On "OCTA" the index is kept in FrontendIdx and decoded as a
            // preamp setting. On "RSA306B" it is decoded as a reference level. Any other device
            // name ignores the change.
            if (!inLoad)
            {
                if (MainSolution.GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    GlobalVar.FrontendIdx = combopreanp.SelectedIndex;
                    MainSolution.GlobalVar.DecodePreamplifer(combopreanp.SelectedIndex);
                }
                else if (MainSolution.GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                    MainSolution.GlobalVar.DecodeHwRefLevForTek(combopreanp.SelectedIndex);
                }
            }

        }

        private void btnCF_Click(object sender, EventArgs e)
        {
            // Goes straight through setChannelNum with channel 3700 and does not touch numCH, so
            // the spinner keeps showing its previous value.
            setChannelNum(3700);
        }

        private void chkRECPlay_CheckedChanged(object sender, EventArgs e)
        {
        }

        void ChangeColorBtnTh(ref Button btn)
        {
            // Opens the dialog on the button's current color; only OK changes BackColor, and
            // cancel leaves it unchanged.
            ColorDialog ColorDialog1 = new ColorDialog();
            ColorDialog1.AllowFullOpen = true;
            ColorDialog1.ShowHelp = true;
            ColorDialog1.Color = btn.BackColor;
            if (ColorDialog1.ShowDialog() == DialogResult.OK)
            {
                btn.BackColor = ColorDialog1.Color;
            }
        }
    }
}

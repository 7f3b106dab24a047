/*
 * Handles the setup control's events for the color map, the rotor, three trigger groups, the
 * preset slots and some single options, writing each choice into the shared static GlobalVar
 * state. Preset buttons act on MouseDown. A right-click commits the current settings with
 * _applySetting, stores the preset label and saves the slot through reffMain. Any other button
 * loads the slot from the database and rebuilds the form with InitSetup. The four fixpreset
 * handlers write fixed values straight into GlobalVar and then call InitSetup. Several handlers
 * first check inLoad, so values set from code while the form is being filled do not reach the
 * rotor, the receiver count or the preset store.
 */
using MainSolution;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DataAccessLayer;
using DralaDex.Properties;

namespace DralaDex
{
    public partial class ctlSetup : UserControl
    {

        private void btnChangeColor1_Click(object sender, EventArgs e)
        {
            // The color is read back from the button's BackColor after ChangeColorBtnTh returns,
            // so whatever that call leaves on the button becomes entry 0 of IHC_ColorMap. The
            // other four buttons follow the same pattern for entries 1 to 4.
            ChangeColorBtnTh(ref btnChangeColor1);
            GlobalVar.IHC_ColorMap[0] = btnChangeColor1.BackColor;
        }

        private void btnChangeColor2_Click(object sender, EventArgs e)
        {
            ChangeColorBtnTh(ref btnChangeColor2);
            GlobalVar.IHC_ColorMap[1] = btnChangeColor2.BackColor;
        }

        private void btnChangeColor3_Click(object sender, EventArgs e)
        {
            ChangeColorBtnTh(ref btnChangeColor3);
            GlobalVar.IHC_ColorMap[2] = btnChangeColor3.BackColor;
        }

        private void btnChangeColor4_Click(object sender, EventArgs e)
        {
            ChangeColorBtnTh(ref btnChangeColor4);
            GlobalVar.IHC_ColorMap[3] = btnChangeColor4.BackColor;
        }

        private void btnChangeColor5_Click(object sender, EventArgs e)
        {
            ChangeColorBtnTh(ref btnChangeColor5);
            GlobalVar.IHC_ColorMap[4] = btnChangeColor5.BackColor;
        }

        private void comboRotor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored as the rotor index first, because the switch below uses it
            // to look up RotorIndexControl; an index past the end of that array would throw here.
            GlobalVar.rotor._rotIndex = comboRotor.SelectedIndex;
            switch (GlobalVar.RotorIndexControl[GlobalVar.rotor._rotIndex])
            {
                case 0:
                    labelCOM.Visible = false;
                    comboCOMRot.Visible = false;
                    break;
                // A control value of 1 is the only case that offers a serial port choice. Values 0
                // and any other value hide the label and the port combo.
                case 1:
                    labelCOM.Visible = true;
                    comboCOMRot.Visible = true;
                    var portNames = SerialPort.GetPortNames();
                    // The list is cleared and refilled from the ports present right now, so a port
                    // plugged in since the last selection appears. The last port in the list is
                    // then preselected; with no ports the combo stays empty and unselected.
                    comboCOMRot.Items.Clear();
                    foreach (var portName in portNames)
                    {
                        comboCOMRot.Items.Add(portName);
                    }
                    if (comboCOMRot.Items.Count > 0)
                    {
                        comboCOMRot.SelectedIndex = comboCOMRot.Items.Count - 1;
                    }
                    break;
                default:
                    labelCOM.Visible = false;
                    comboCOMRot.Visible = false;
                    break;
            }
        }

        private void chkRotor_CheckedChanged(object sender, EventArgs e)
        {
            // While inLoad is set this handler does nothing, so checking the box from code during
            // a load never opens or closes the rotor.
            if (!inLoad)
            {
                GlobalVar.rotor._rotEnabled = chkRotor.Checked;
                // The port is taken from the combo's text even when the combo is hidden because
                // the rotor type does not use it.
                GlobalVar.rotor._rotCOM = comboCOMRot.Text;
                int res = 1;
                if (chkRotor.Checked)
                {
                    short deg = 0;
                    // _rotOpen reports failure with a result above zero. deg starts at 0 and, on
                    // success, carries the position read from the rotor. That position is copied
                    // both to the rotor object and to the CP_Deg UI value.
                    res = GlobalVar.rotor._rotOpen(ref deg);
                    if (res > 0)
                    {
                        lblRot.Text = "Error Open Rotor";
                    }
                    else
                    {
                        lblRot.Text = "OK Open Rotor";
                        GlobalVar.rotor._CP_DegRotor = deg;
                        GlobalVar.CP_Deg.UiVal = deg;
                    }
                }
                else
                {
                    // Unchecking always closes the rotor, without checking whether the open call
                    // succeeded earlier.
                    GlobalVar.rotor._rotClose();
                }


            }
        }

        #region protected Trigger
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void ChkEnTrig1_CheckedChanged(object sender, EventArgs e)
        {
            // Only visibility changes here: the threshold, the timeout and their unit labels are
            // hidden together with the checkbox, but their values stay as they were and no
            // GlobalVar field is written. Triggers 2 and 3 below repeat this for their own
            // controls.
            if (ChkEnTrig1.Checked)
            {

                lblTimeoutTrig1.Visible = true;
                comboTrigTimeot1.Visible = true;
                numTrig1.Visible = true;
                lbldbm1.Visible = true;
                lblSec1.Visible = true;

            }
            else
            {
                lblTimeoutTrig1.Visible = false;
                comboTrigTimeot1.Visible = false;
                numTrig1.Visible = false;
                lbldbm1.Visible = false;
                lblSec1.Visible = false;
            }
        }

        private void ChkEnTrig2_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkEnTrig2.Checked)
            {

                lblTimeoutTrig2.Visible = true;
                comboTrigTimeot2.Visible = true;
                numTrig2.Visible = true;
                lbldbm2.Visible = true;
                lblSec2.Visible = true;

            }
            else
            {
                lblTimeoutTrig2.Visible = false;
                comboTrigTimeot2.Visible = false;
                numTrig2.Visible = false;
                lbldbm2.Visible = false;
                lblSec2.Visible = false;
            }
        }

        private void ChkEnTrig3_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkEnTrig3.Checked)
            {

                lblTimeoutTrig3.Visible = true;
                comboTrigTimeot3.Visible = true;
                numTrig3.Visible = true;
                lbldbm3.Visible = true;
                lblSec3.Visible = true;

            }
            else
            {
                lblTimeoutTrig3.Visible = false;
                comboTrigTimeot3.Visible = false;
                numTrig3.Visible = false;
                lbldbm3.Visible = false;
                lblSec3.Visible = false;
            }
        }

        private void comboPreselLoad_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads preset slot index from the database and redraws the form. It is skipped while
        /// inLoad is set.
        /// </summary>
        private void LoadPresetSetup(int index, bool global)
        {
            if (!inLoad)
            {
                // LoadDBSettingsGlobalPreset receives only the global flag, so the slot number has
                // to be placed in the shared __indexPreset field before that call.
                GlobalVar.__indexPreset = index;
                reffMain.LoadDBSettingsGlobalPreset(global);
                // InitSetup runs after the database load so the form is rebuilt from the values
                // just read.
                InitSetup();

            }
        }

        /// <summary>
        /// Left empty; the preset buttons act on MouseDown instead, because there the handler can
        /// tell which mouse button was pressed.
        /// </summary>
        private void btnPreset1_Click(object sender, EventArgs e)
        {

        }

        private void btnPreset1_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click saves the current setup into slot 0. Left, middle or any other button
            // loads slot 0 instead.
            if (e.Button == MouseButtons.Right)
            {
                // _applySetting runs before the save so the stored preset holds what is on screen.
                // The label text is copied into __lblPreset[0] before SaveDBSettingGlobalPreset so
                // the label is saved along with the slot.
                _applySetting();
                GlobalVar.__lblPreset[0] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(0, true);

            }
            else
            {
                LoadPresetSetup(0, true);
            }
        }

        private void btnPreset2_Click(object sender, EventArgs e)
        {

        }

        private void btnPreset2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _applySetting();
                GlobalVar.__lblPreset[1] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(1, true);

            }
            else
            {
                LoadPresetSetup(1, true);
            }
        }

        private void btnPreset3_Click(object sender, EventArgs e)
        {
        }

        private void btnPreset3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _applySetting();
                GlobalVar.__lblPreset[2] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(2, true);
            }
            else
            {
                LoadPresetSetup(2, true);
            }
        }

        private void btnPreset4_Click(object sender, EventArgs e)
        {

        }

        private void btnPreset4_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _applySetting();
                GlobalVar.__lblPreset[3] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(3, true);
                // Unlike presets 1 to 3, a right-click here reloads slot 3 right after saving it,
                // so the form is rebuilt from the stored values. Presets 5 and 6 do the same for
                // their slots.
                LoadPresetSetup(3, true);
            }
            else
            {
                LoadPresetSetup(3, true);
            }
        }

        private void btnPreset5_Click(object sender, EventArgs e)
        {


        }

        private void btnPreset5_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _applySetting();
                GlobalVar.__lblPreset[4] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(4, true);
                LoadPresetSetup(4, true);
            }
            else
            {
                LoadPresetSetup(4, true);
            }
        }

        private void btnPreset6_Click(object sender, EventArgs e)
        {


        }

        private void btnPreset6_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _applySetting();
                GlobalVar.__lblPreset[5] = txtLabelPreset.Text;
                reffMain.SaveDBSettingGlobalPreset(5, true);
                LoadPresetSetup(5, true);
            }
            else
            {
                LoadPresetSetup(5, true);
            }
        }


        #endregion

        private void lblSelAntenna_Click(object sender, EventArgs e)
        {

        }

        #region onlyParameter


        private void chkDebugFifo_CheckedChanged(object sender, EventArgs e)
        {
            // Turning this option on also checks the GPS option, which fires that checkbox's own
            // handler. Turning it off leaves the GPS option as it is.
            GlobalVar.DebugFifoFull = chkDebugFifo.Checked;
            if (GlobalVar.DebugFifoFull)
            {
                chkEnableGPS.Checked = true;
            }
        }




        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (!inLoad)
            {
                // The receiver count is refused while IDlastEvento is above zero, or while
                // isSweepMode.HwVal is 0 and the first tetraFormInfoHw entry reports active.
                // Either case only shows a warning.
                if (GlobalVar.IDlastEvento > 0 || (GlobalVar.isSweepMode.HwVal == 0 && GlobalVar.tetraFormInfoHw.isActive[0] == 1))
                {
                    MessageBox.Show("Please stop Scan or Manual Test before set RX number", GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The decimal value of numericRXmun is cast to int, which drops any fraction.
                    // InitVar_MAXRX is called only after MAXRX holds the new count.
                    GlobalVar.MAXRX = (int)numericRXmun.Value;
                    reffMain.InitVar_MAXRX();
                }

            }
        }





        /// <summary>
        /// Writes one fixed setup straight into GlobalVar without touching the database. fixpreset2
        /// writes exactly the same values. fixpreset3 and fixpreset4 differ in the CP timing, the
        /// antenna factor handling and the automatic screenshot.
        /// </summary>
        private void fixpreset1_Click(object sender, EventArgs e)
        {

            GlobalVar.BwFilterIdx.UiVal = 6;
            // 5 * 1000 * 1000 evaluates to 5,000,000, which fits easily in an int.
            GlobalVar.GloabalSpan.UiVal = 5 * 1000 * 1000;
            GlobalVar.CenterFreqManual.UiVal = 392.5125;

            GlobalVar.ModeSweepSearch = Sweep_Mode.LISTsearch;
            GlobalVar.ListaSweepCH = "";
            GlobalVar.SogliaSweepMode.UiVal = -95;
            GlobalVar.NeighboursSearch = true;
            GlobalVar.SlowScanTime = 1500;
            // The timeout copies whatever FastScanTime holds at the time of the click, while
            // SlowScanTime is set to the fixed 1500.
            GlobalVar.TimeoutSweepMode.UiVal = GlobalVar.FastScanTime;

            GlobalVar.FrequencyStep.UiVal = 1000.0;
            GlobalVar.FrequencyStepUnit = "Hz";

            GlobalVar.CP_ModeType = CP_Mode.Rotor;//0 nn selezionata \ 1 rotore \ 2 stepper
            GlobalVar.CP_Time.UiVal = 0;
            GlobalVar.CP_StepDeg.UiVal = 30;

            GlobalVar.EnableAntennaFact = false;
            GlobalVar.cfgNewMeasConfirm = true;
            GlobalVar.AutoCorrectionFreq = true;
            GlobalVar.FrontendIdx = 0;
            // FrontendIdx is set first because DecodePreamplifer is passed the new index.
            GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);

            GlobalVar.AutomaticScreenshot = false;
            // The four thresholds are set in descending order from -59 to -93, and the color map
            // gets five entries, one more than the threshold map.
            GlobalVar.IHC_sogliaMap[0].UiVal = -59;
            GlobalVar.IHC_sogliaMap[1].UiVal = -81;
            GlobalVar.IHC_sogliaMap[2].UiVal = -89;
            GlobalVar.IHC_sogliaMap[3].UiVal = -93;
            GlobalVar.IHC_ColorMap[0] = Color.Lime;
            GlobalVar.IHC_ColorMap[1] = Color.YellowGreen;
            GlobalVar.IHC_ColorMap[2] = Color.Yellow;
            GlobalVar.IHC_ColorMap[3] = Color.Orange;
            GlobalVar.IHC_ColorMap[4] = Color.Red;

            // All three sub-receivers are switched off and their triggers disabled in this preset.
            GlobalVar.SubReciverUi.isActive[0] = false;
            GlobalVar.SubReciverUi.isActive[1] = false;
            GlobalVar.SubReciverUi.isActive[2] = false;

            GlobalVar.SubReciverUi.TrigEnable[0] = false;
            GlobalVar.SubReciverUi.TrigEnable[1] = false;
            GlobalVar.SubReciverUi.TrigEnable[2] = false;

            // InitSetup runs last so it sees every value written above.
            InitSetup();
        }

        private void fixpreset2_Click(object sender, EventArgs e)
        {
            GlobalVar.BwFilterIdx.UiVal = 6;
            GlobalVar.GloabalSpan.UiVal = 5 * 1000 * 1000;
            GlobalVar.CenterFreqManual.UiVal = 392.5125;

            GlobalVar.ModeSweepSearch = Sweep_Mode.LISTsearch;
            GlobalVar.ListaSweepCH = "";
            GlobalVar.SogliaSweepMode.UiVal = -95;
            GlobalVar.NeighboursSearch = true;
            GlobalVar.SlowScanTime = 1500;
            GlobalVar.TimeoutSweepMode.UiVal = GlobalVar.FastScanTime;

            GlobalVar.FrequencyStep.UiVal = 1000.0;
            GlobalVar.FrequencyStepUnit = "Hz";

            GlobalVar.CP_ModeType = CP_Mode.Rotor;//0 nn selezionata \ 1 rotore \ 2 stepper
            GlobalVar.CP_Time.UiVal = 0;
            GlobalVar.CP_StepDeg.UiVal = 30;

            GlobalVar.EnableAntennaFact = false;
            GlobalVar.cfgNewMeasConfirm = true;
            GlobalVar.AutoCorrectionFreq = true;
            GlobalVar.FrontendIdx = 0;
            GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);
            GlobalVar.AutomaticScreenshot = false;
            GlobalVar.IHC_sogliaMap[0].UiVal = -59;
            GlobalVar.IHC_sogliaMap[1].UiVal = -81;
            GlobalVar.IHC_sogliaMap[2].UiVal = -89;
            GlobalVar.IHC_sogliaMap[3].UiVal = -93;
            GlobalVar.IHC_ColorMap[0] = Color.Lime;
            GlobalVar.IHC_ColorMap[1] = Color.YellowGreen;
            GlobalVar.IHC_ColorMap[2] = Color.Yellow;
            GlobalVar.IHC_ColorMap[3] = Color.Orange;
            GlobalVar.IHC_ColorMap[4] = Color.Red;

            GlobalVar.SubReciverUi.isActive[0] = false;
            GlobalVar.SubReciverUi.isActive[1] = false;
            GlobalVar.SubReciverUi.isActive[2] = false;

            GlobalVar.SubReciverUi.TrigEnable[0] = false;
            GlobalVar.SubReciverUi.TrigEnable[1] = false;
            GlobalVar.SubReciverUi.TrigEnable[2] = false;

            InitSetup();
        }

        private void fixpreset3_Click(object sender, EventArgs e)
        {
            GlobalVar.BwFilterIdx.UiVal = 6;
            GlobalVar.GloabalSpan.UiVal = 5 * 1000 * 1000;
            GlobalVar.CenterFreqManual.UiVal = 392.5125;

            GlobalVar.ModeSweepSearch = Sweep_Mode.LISTsearch;
            GlobalVar.ListaSweepCH = "";
            GlobalVar.SogliaSweepMode.UiVal = -95;
            GlobalVar.NeighboursSearch = true;
            GlobalVar.SlowScanTime = 1500;
            GlobalVar.TimeoutSweepMode.UiVal = GlobalVar.FastScanTime;

            GlobalVar.FrequencyStep.UiVal = 1000.0;
            GlobalVar.FrequencyStepUnit = "Hz";

            GlobalVar.CP_ModeType = CP_Mode.Rotor;//0 nn selezionata \ 1 rotore \ 2 stepper
            // This preset uses a CP time of 6 and a 15-degree step, where fixpreset4 uses 30
            // degrees with the same time.
            GlobalVar.CP_Time.UiVal = 6;
            GlobalVar.CP_StepDeg.UiVal = 15;

            // The antenna factor is enabled here, so a negative selected antenna ID is replaced by
            // 1. An antenna already chosen (0 or above) is kept.
            if (GlobalVar.IDantennaSelected < 0) GlobalVar.IDantennaSelected = 1;
            GlobalVar.EnableAntennaFact = true;
            GlobalVar.cfgNewMeasConfirm = true;
            GlobalVar.AutoCorrectionFreq = true;
            GlobalVar.FrontendIdx = 0;
            GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);
            GlobalVar.AutomaticScreenshot = true;
            GlobalVar.IHC_sogliaMap[0].UiVal = -59;
            GlobalVar.IHC_sogliaMap[1].UiVal = -81;
            GlobalVar.IHC_sogliaMap[2].UiVal = -89;
            GlobalVar.IHC_sogliaMap[3].UiVal = -93;
            GlobalVar.IHC_ColorMap[0] = Color.Lime;
            GlobalVar.IHC_ColorMap[1] = Color.YellowGreen;
            GlobalVar.IHC_ColorMap[2] = Color.Yellow;
            GlobalVar.IHC_ColorMap[3] = Color.Orange;
            GlobalVar.IHC_ColorMap[4] = Color.Red;

            GlobalVar.SubReciverUi.isActive[0] = false;
            GlobalVar.SubReciverUi.isActive[1] = false;
            GlobalVar.SubReciverUi.isActive[2] = false;

            GlobalVar.SubReciverUi.TrigEnable[0] = false;
            GlobalVar.SubReciverUi.TrigEnable[1] = false;
            GlobalVar.SubReciverUi.TrigEnable[2] = false;

            InitSetup();
        }


        private void fixpreset4_Click(object sender, EventArgs e)
        {
            GlobalVar.BwFilterIdx.UiVal = 6;
            GlobalVar.GloabalSpan.UiVal = 5 * 1000 * 1000;
            GlobalVar.CenterFreqManual.UiVal = 392.5125;

            GlobalVar.ModeSweepSearch = Sweep_Mode.LISTsearch;
            GlobalVar.ListaSweepCH = "";
            GlobalVar.SogliaSweepMode.UiVal = -95;
            GlobalVar.NeighboursSearch = true;
            GlobalVar.SlowScanTime = 1500;
            GlobalVar.TimeoutSweepMode.UiVal = GlobalVar.FastScanTime;

            GlobalVar.FrequencyStep.UiVal = 1000.0;
            GlobalVar.FrequencyStepUnit = "Hz";

            GlobalVar.CP_ModeType = CP_Mode.Rotor;//0 nn selezionata \ 1 rotore \ 2 stepper
            GlobalVar.CP_Time.UiVal = 6;
            GlobalVar.CP_StepDeg.UiVal = 30;

            if (GlobalVar.IDantennaSelected < 0) GlobalVar.IDantennaSelected = 1;
            GlobalVar.EnableAntennaFact = true;
            GlobalVar.cfgNewMeasConfirm = true;
            GlobalVar.AutoCorrectionFreq = true;
            GlobalVar.FrontendIdx = 0;
            GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);
            GlobalVar.AutomaticScreenshot = true;
            GlobalVar.IHC_sogliaMap[0].UiVal = -59;
            GlobalVar.IHC_sogliaMap[1].UiVal = -81;
            GlobalVar.IHC_sogliaMap[2].UiVal = -89;
            GlobalVar.IHC_sogliaMap[3].UiVal = -93;
            GlobalVar.IHC_ColorMap[0] = Color.Lime;
            GlobalVar.IHC_ColorMap[1] = Color.YellowGreen;
            GlobalVar.IHC_ColorMap[2] = Color.Yellow;
            GlobalVar.IHC_ColorMap[3] = Color.Orange;
            GlobalVar.IHC_ColorMap[4] = Color.Red;

            GlobalVar.SubReciverUi.isActive[0] = false;
            GlobalVar.SubReciverUi.isActive[1] = false;
            GlobalVar.SubReciverUi.isActive[2] = false;

            GlobalVar.SubReciverUi.TrigEnable[0] = false;
            GlobalVar.SubReciverUi.TrigEnable[1] = false;
            GlobalVar.SubReciverUi.TrigEnable[2] = false;

            InitSetup();
        }

        /// <summary>
        /// No inLoad check here, so setting the checkbox from code during a load also writes the
        /// flag.
        /// </summary>
        private void chkAutomaticScreenShot_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.AutomaticScreenshot = chkAutomaticScreenShot.Checked;
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The dialog starts with the current burst-sync and buffer-length values. Only OK
            // copies its edited values back; any other result leaves GlobalVar unchanged.
            AdvPanel formAdvPanel = new AdvPanel(reffMain);
            formAdvPanel.NburstSync = GlobalVar.tetraNavgSB.UiVal;
            formAdvPanel.BufferLenght = GlobalVar.tetraVERpoints.UiVal;
            if (DialogResult.OK == formAdvPanel.ShowDialog())
            {
                GlobalVar.tetraVERpoints.UiVal = formAdvPanel.BufferLenght;
                GlobalVar.tetraNavgSB.UiVal = formAdvPanel.NburstSync;
            }
        }

        private void groupMain_Enter(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        #endregion

        private void chkDisableMainReciver_CheckedChanged(object sender, EventArgs e)
        {
            // Stored directly with no inLoad check, so every change of the checkbox, from the user
            // or from code, updates the flag.
            GlobalVar.DisableMainReceiverIHC = chkDisableMainReciver.Checked;
        }



        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it exists. The base
            // class is always disposed after it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }



    }
}

/*
 * Drives the PLL page of the service form: the user enables it with chkPLL, edits twelve stored
 * command strings and sends them, sends fixed status, calibration, regulation and op-mode
 * commands, manages the PLL reference value in the EEPROM, and runs frequency sweeps. The twelve
 * text boxes and GlobalVar.pllXml.Commands mirror each other: TextChanged handlers write user
 * edits into the array, and UpdateCommandsText copies the array back to the boxes after a load,
 * clear or reset. Enabling the page saves marker 0's state into mainMK0state and loads the
 * settings file. Disabling it restores that marker state and saves the file, so the two calls must
 * stay paired. Every command leaves through formInterface._commandsPPM or _enLO1ModePPM.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using MainSolution;
using CrystalDecisions.CrystalReports.Engine;
using System.Runtime.Remoting.Proxies;
using DralaDex.Properties;

namespace DralaDex
{
    public partial class Service : Form
    {

        /// <summary>
        /// Label PLL mode - modifica testo
        /// </summary>
        /// <param name="mode"></param>
        private void SetLblSrvPLLmodeCb(pllMode mode)
        {
            // When called from a worker thread, the method re-invokes itself on the form's UI
            // thread. Any exception from Invoke, such as one raised while the form is closing, is
            // swallowed, so the label simply stays unchanged.
            if (lbl_SrvPLLmode.InvokeRequired)
            {
                SetLblServicePLLmodeDelegate d = new SetLblServicePLLmodeDelegate(SetLblSrvPLLmodeCb);
                try { this.Invoke(d, new object[] { mode }); }
                catch (Exception) { }
            }
            else
            {
                // Only cf_fixed shows "FIX"; cf_var and every other value show "VAR".
                switch (mode)
                {
                    case pllMode.cf_fixed:
                        lbl_SrvPLLmode.Text = "FIX";
                        break;
                    case pllMode.cf_var:
                        lbl_SrvPLLmode.Text = "VAR";
                        break;
                    default:
                        lbl_SrvPLLmode.Text = "VAR";
                        break;
                }
                // Resets the colour each time, so any highlight colour set elsewhere is cleared
                // once the mode is shown.
                lbl_SrvPLLmode.ForeColor = Color.Black;
                lbl_SrvPLLmode.Refresh();
            }
        }

        /// <summary>
        /// Greys out or enables the five PLL group boxes together, refreshing each one so the
        /// change paints at once.
        /// </summary>
        private void EnablePLLgraphics(bool enable)
        {
            // disable / enable groupbox
            grpBoxSrvPLLhardware.Enabled = enable;
            grpBoxSrvPLLhardware.Refresh();
            grpBoxSvrPLLcommands.Enabled = enable;
            grpBoxSvrPLLcommands.Refresh();
            grbBoxSrvPLLOpMode.Enabled = enable;
            grbBoxSrvPLLOpMode.Refresh();
            grbBoxSrvPLLfileMngt.Enabled = enable;
            grbBoxSrvPLLfileMngt.Refresh();
            grpBox_SrvPLLsweep.Enabled = enable;
            grpBox_SrvPLLsweep.Refresh();
            // The sweep warning is cleared only when enabling, so a stale "Press 'Enter'" prompt
            // never shows on a freshly enabled page; when disabling, the text is left as it is.
            if (enable)
            {
                lbl_SrvPLLwarningSweep.Text = "";
                lbl_SrvPLLwarningSweep.Refresh();
            }
        }

        /// <summary>
        /// Enter/leave logic for PLL mode: true snapshots marker 0 and loads the PLL settings,
        /// false restores marker 0 and saves them. mainMK0state is the only state carried between
        /// the two calls.
        /// </summary>
        private void EnablePLLgroupBoxes(bool flag)
        {
            formInterface._enCommandPPM(flag);
            if (flag == true)
            {
                UpdateMain();
                // Reset first, so a null marker 0 is recorded as state 0 and later restored as
                // disabled and unselected.
                mainMK0state = 0;
                if (GlobalVar.markers[0] != null)
                {

                    // Encodes marker 0 as enabled + 2×selected: both = 3, selected only = 2,
                    // enabled only = 1, neither = 0. The restore switch in the else branch decodes
                    // these same four values.
                    if (GlobalVar.markers[0].Enabled == true && GlobalVar.markers[0].Selected == true)
                        mainMK0state = 3;
                    else if (GlobalVar.markers[0].Enabled == false && GlobalVar.markers[0].Selected == true)
                        mainMK0state = 2;
                    else if (GlobalVar.markers[0].Enabled == true && GlobalVar.markers[0].Selected == false)
                        mainMK0state = 1;
                    else
                        mainMK0state = 0;
                }
                // Marker 0 is forced enabled and selected after the snapshot, so the snapshot has
                // to be taken before these calls or the saved state would always read 3.
                GlobalVar.SetModePan(0);
                GlobalVar.SetEnFreqCorrection(false);
                GlobalVar.SetMKenable(true, true, 0);

                // Loading must come before UpdateCommandsText, because the boxes are filled from
                // the freshly loaded Commands array.
                GlobalVar.pllXml.LoadPLLSettingsFromFile();
                txtPathPLLsettings.Text = GlobalVar.pllXml.FullPathData;
                UpdateCommandsText(true);
                SetTxtSrvPLLReferenceCb(GlobalVar.CalibrationPll1Frequency.Value, GlobalVar.CalibrationPll1Frequency.Unit);
                // Setting Checked from code raises chkSrv_PLLReference_CheckedChanged when the
                // value changes; if this unchecks the box, that handler also resets the reference
                // to 50 MHz and recomputes the minimum step.
                chkSrv_PLLReference.Checked = GlobalVar.EnablePll1Reference == 1;
                chkSrv_PLLReference.Refresh();
            }
            else
            {
                // Decodes the value saved on entry (see the encoding above) back into the marker's
                // enabled and selected flags; any other value leaves the marker as it is.
                switch (mainMK0state)
                {
                    case 1:
                        GlobalVar.SetMKenable(true, false, 0);
                        break;
                    case 2:
                        GlobalVar.SetMKenable(false, true, 0);
                        break;
                    case 3:
                        GlobalVar.SetMKenable(true, true, 0);
                        break;
                    case 0:
                        GlobalVar.SetMKenable(false, false, 0);
                        break;
                }
                // Saves with no path argument, the counterpart of the argument-less load on entry,
                // so edits made while the page was enabled are kept.
                GlobalVar.pllXml.SavePLLSettingsToFile();
            }
        }

        /// <summary>
        /// Show the PLL commands in the text boxes
        /// </summary>
        /// <param name="updateAllFlag"></param>
        private void UpdateCommandsText(bool updateAllFlag)
        {
            // Each Text assignment raises that box's TextChanged handler, which writes the same
            // string back into Commands; the round trip leaves the array unchanged. Commands must
            // have at least twelve entries or this throws.
            txtS1.Text = GlobalVar.pllXml.Commands[0];
            txtS2.Text = GlobalVar.pllXml.Commands[1];
            txtS3.Text = GlobalVar.pllXml.Commands[2];
            txtS4.Text = GlobalVar.pllXml.Commands[3];
            txtS5.Text = GlobalVar.pllXml.Commands[4];
            txtS6.Text = GlobalVar.pllXml.Commands[5];
            txtS7.Text = GlobalVar.pllXml.Commands[6];
            txtS8.Text = GlobalVar.pllXml.Commands[7];
            txtS9.Text = GlobalVar.pllXml.Commands[8];
            txtS10.Text = GlobalVar.pllXml.Commands[9];
            txtS11.Text = GlobalVar.pllXml.Commands[10];
            txtS12.Text = GlobalVar.pllXml.Commands[11];
        }

        /// <summary>
        /// Shared body of the twelve Sx buttons: buttonNumber is 1-based, so button 1 sends
        /// Commands[0] and button 12 sends Commands[11]. Nothing is sent while chkPLL is unchecked,
        /// and the command goes out alone as a one-element array.
        /// </summary>
        private void btnSxClickAction(int buttonNumber)
        {
            if (chkPLL.Checked == false)
                return;
            try
            {
                formInterface._commandsPPM(new string[] { GlobalVar.pllXml.Commands[buttonNumber - 1] }, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnSxClickAction");
            }
        }

        #region "txt button"
        /// <summary>
        /// These handlers keep Commands[n-1] equal to txtSn on every keystroke, so the send buttons
        /// and a later save always use what the box currently shows.
        /// </summary>
        private void txtS1_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[0] = txtS1.Text;
        }
        private void txtS2_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[1] = txtS2.Text;
        }
        private void txtS3_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[2] = txtS3.Text;
        }
        private void txtS4_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[3] = txtS4.Text;
        }
        private void txtS5_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[4] = txtS5.Text;
        }
        private void txtS6_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[5] = txtS6.Text;
        }
        private void txtS7_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[6] = txtS7.Text;
        }
        private void txtS8_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[7] = txtS8.Text;
        }
        private void txtS9_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[8] = txtS9.Text;
        }
        private void txtS10_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[9] = txtS10.Text;
        }
        private void txtS11_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[10] = txtS11.Text;
        }
        private void txtS12_TextChanged(object sender, EventArgs e)
        {
            GlobalVar.pllXml.Commands[11] = txtS12.Text;
        }
        #endregion

        #region "click button"
        /// <summary>
        /// Each button only forwards its 1-based number; the index arithmetic and the chkPLL gate
        /// live in btnSxClickAction.
        /// </summary>
        private void btnS1_Click(object sender, EventArgs e)
        {
            btnSxClickAction(1);
        }
        private void btnS2_Click(object sender, EventArgs e)
        {
            btnSxClickAction(2);
        }
        private void btnS3_Click(object sender, EventArgs e)
        {
            btnSxClickAction(3);
        }
        private void btnS4_Click(object sender, EventArgs e)
        {
            btnSxClickAction(4);
        }
        private void btnS5_Click(object sender, EventArgs e)
        {
            btnSxClickAction(5);
        }
        private void btnS6_Click(object sender, EventArgs e)
        {
            btnSxClickAction(6);
        }
        private void btnS7_Click(object sender, EventArgs e)
        {
            btnSxClickAction(7);
        }
        private void btnS8_Click(object sender, EventArgs e)
        {
            btnSxClickAction(8);
        }
        private void btnS9_Click(object sender, EventArgs e)
        {
            btnSxClickAction(9);
        }
        private void btnS10_Click(object sender, EventArgs e)
        {
            btnSxClickAction(10);
        }
        private void btnS11_Click(object sender, EventArgs e)
        {
            btnSxClickAction(11);
        }
        private void btnS12_Click(object sender, EventArgs e)
        {
            btnSxClickAction(12);
        }
        #endregion

        /// <summary>
        /// Sends all twelve slots in one call and keeps their positions: a slot with fewer than
        /// three characters goes as an empty string, so "AB" or "" become "", and "ST;" is sent
        /// unchanged. A null slot makes Length throw, which ends in the message box. This handler
        /// does not check chkPLL.
        /// </summary>
        private void btn_SrvPLLSendAll_Click(object sender, EventArgs e)
        {
            try
            {
                string[] cmds = new string[12];
                for (int ind = 0; ind < 12; ind++)
                {
                    if (GlobalVar.pllXml.Commands[ind].Length >= 3)
                        cmds[ind] = GlobalVar.pllXml.Commands[ind];
                    else
                        cmds[ind] = "";
                }
                formInterface._commandsPPM(cmds, false, false);
                // Blocks the UI thread for 100 ms after the call returns.
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLSendAll_Click");
            }
        }

        /// <summary>
        /// Blanks the array first and then refreshes the boxes; their TextChanged handlers write
        /// the same empty strings back.
        /// </summary>
        private void btn_SrvPLLClearAll_Click(object sender, EventArgs e)
        {
            for (int ind = 0; ind < 12; ind++)
                GlobalVar.pllXml.Commands[ind] = "";
            UpdateCommandsText(true);
        }

        private void btn_SrvPLLDefault_Click(object sender, EventArgs e)
        {
            // Replaces Commands with DefaultSettings' values, then shows them in the boxes.
            GlobalVar.pllXml.DefaultSettings();
            UpdateCommandsText(true);
        }

        /// <summary>
        /// Opens a file picker limited to .xml files that must already exist, starting in the PLL
        /// data folder. Only after OK are the settings loaded and shown; Cancel changes nothing.
        /// </summary>
        private void btn_SrvPLLLoad_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog_SrvPLLload.Filter = "Commands Files|*.xml";
                openFileDialog_SrvPLLload.Title = "Select a Commands File";
                openFileDialog_SrvPLLload.InitialDirectory = GlobalVar.pllXml.DirPathData;
                openFileDialog_SrvPLLload.FileName = "";
                openFileDialog_SrvPLLload.CheckFileExists = true;
                openFileDialog_SrvPLLload.CheckPathExists = true;
                if (openFileDialog_SrvPLLload.ShowDialog() == DialogResult.OK)
                {
                    // The shown path is set only after the load call returns, so a load that
                    // throws leaves the previous path in the text box.
                    GlobalVar.pllXml.LoadPLLSettingsFromFile(openFileDialog_SrvPLLload.FileName);
                    txtPathPLLsettings.Text = openFileDialog_SrvPLLload.FileName;
                    UpdateCommandsText(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLLoad_Click");
            }
        }


        /// <summary>
        /// Refuses to open the dialog unless the PLL data folder exists. The suggested name is
        /// serialNumber followed by "_PLLCommands.xml", so a serial "123" gives
        /// "123_PLLCommands.xml".
        /// </summary>
        private void btn_SrvPLLSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Directory.Exists(GlobalVar.pllXml.DirPathData) == false)
                {
                    string errorMsg = "Wrong path : " + GlobalVar.pllXml.DirPathData;
                    MessageBox.Show(errorMsg, "btn_SrvPLLSave_Click");
                    return;
                }
                saveFileDialog_SrvPLLSave.Filter = "Commands Files|*.xml";
                saveFileDialog_SrvPLLSave.Title = "Save a Commands File";
                saveFileDialog_SrvPLLSave.InitialDirectory = GlobalVar.pllXml.DirPathData;
                saveFileDialog_SrvPLLSave.FileName = GlobalVar.serialNumber + "_PLLCommands.xml";
                saveFileDialog_SrvPLLSave.CheckPathExists = true;
                if (saveFileDialog_SrvPLLSave.ShowDialog() == DialogResult.OK)
                {
                    // The path label follows the file just written, not the folder the load dialog
                    // starts in.
                    GlobalVar.pllXml.SavePLLSettingsToFile(saveFileDialog_SrvPLLSave.FileName);
                    txtPathPLLsettings.Text = saveFileDialog_SrvPLLSave.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLSave_Click");
            }
        }


        /// <summary>
        /// The order is reversed between the two branches. Enabling turns the controls on, then
        /// snapshots the marker, loads the file and queries state. Disabling restores the marker
        /// and saves the settings while the controls are still enabled, and only then greys them
        /// out.
        /// </summary>
        private void chkPLL_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPLL.Checked == true)
            {
                EnablePLLgraphics(chkPLL.Checked);
                EnablePLLgroupBoxes(chkPLL.Checked);
                UpdatePLLstate(-1, -1);
            }
            else
            {
                EnablePLLgroupBoxes(chkPLL.Checked);
                EnablePLLgraphics(chkPLL.Checked);
            }
        }

        /// <summary>
        /// Sends the single status query "ST;"; the other command buttons append this same query
        /// after their own command.
        /// </summary>
        private void btn_SrvPLLGetState_Click(object sender, EventArgs e)
        {
            if (chkPLL.Checked == false)
                return;
            try
            {
                formInterface._commandsPPM(new string[] { "ST;" }, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_crc0_Click");
            }
        }

        /// <summary>
        /// Sends the calibration command followed by "ST;" in one call, so a state query always
        /// follows the change.
        /// </summary>
        private void btn_SrvPLLcalibON_Click(object sender, EventArgs e)
        {
            if (chkPLL.Checked == false)
                return;
            try
            {
                formInterface._commandsPPM(new string[] { "CB1;", "ST;" }, false, false); //pll's calibration
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLcalibON_Click");
            }
        }

        /// <summary>
        /// Same pattern as calibration ON with "CB0;": the change, then the "ST;" status query, in
        /// one call.
        /// </summary>
        private void btn_SrvPLLcalibOFF_Click(object sender, EventArgs e)
        {
            if (chkPLL.Checked == false)
                return;
            try
            {
                formInterface._commandsPPM(new string[] { "CB0;", "ST;" }, false, false); //pll's calibration
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLcalibOFF_Click");
            }
        }

        /// <summary>
        /// Same pattern with "RG1;" then "ST;".
        /// </summary>
        private void btn_SrvPLLregON_Click(object sender, EventArgs e)
        {
            if (chkPLL.Checked == false) return;
            try
            {
                string[] cmds = new string[2];
                cmds[0] = "RG1;";
                // The 300 ms pause runs while the array is being built, before anything is sent;
                // both commands then leave together in the one _commandsPPM call.
                System.Threading.Thread.Sleep(300);
                cmds[1] = "ST;";
                formInterface._commandsPPM(cmds, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLregON_Click");
            }
        }

        /// <summary>
        /// Mirror of regulation ON with "RG0;".
        /// </summary>
        private void btn_SrvPLLregOFF_Click(object sender, EventArgs e)
        {
            if (chkPLL.Checked == false) return;
            try
            {
                string[] cmds = new string[2];
                cmds[0] = "RG0;";
                System.Threading.Thread.Sleep(300);
                cmds[1] = "ST;";
                formInterface._commandsPPM(cmds, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLregOFF_Click");
            }
        }

        /// <summary>
        /// Applies a typed PLL reference only on Enter and only while the reference override is
        /// enabled (EnablePll1Reference == 1). Anything else is ignored, and text that yields no
        /// number leaves every value unchanged.
        /// </summary>
        private void txtSrv_PLLreference_KeyDown(object sender, KeyEventArgs e)
        {
            string strFreq = "";

            if (e.KeyCode == Keys.Return)
            {
                if (GlobalVar.EnablePll1Reference == 1)
                {
                    if (GlobalVar.ExtractNumFromString(txtSrv_PLLreference.Text, out strFreq) == true)
                    {
                        // The number is used as Hz throughout: it is passed to FormatFromHz for
                        // the stored display value, kept raw in UiVal, and truncated to long for
                        // PLLfrequencyClass.
                        double freq = Convert.ToDouble(strFreq);
                        Double.TryParse(freq.ToString(), out freq);
                        GlobalVar.CalibrationPll1Frequency.Value = GlobalVar.FormatFromHz(freq, GlobalVar.CalibrationPll1Frequency.Unit);
                        GlobalVar.CalibrationPll1Reference.UiVal = freq;
                        // The minimum step depends on both the reference and the current centre
                        // frequency, which is converted to Hz first.
                        double startFreq = GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit);
                        PLLfrequencyClass pll_frequency = new PLLfrequencyClass((long)freq, (long)startFreq, GlobalVar.pll1OpMode.UiVal);
                        // "###0" prints the minimum step with no decimals; the value is rounded,
                        // not truncated, so 12.6 shows as "13".
                        lblSrv_PLLminStep.Text = pll_frequency.StepFreqMin.ToString("###0");
                        lblSrv_PLLminStep.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps EnablePll1Reference as 1/0 in step with the box. Unchecking falls back to a 50 MHz
        /// reference (50*1e6 = 50,000,000 Hz) and recomputes the minimum step for the current
        /// centre frequency; checking changes only the flag.
        /// </summary>
        private void chkSrv_PLLReference_CheckedChanged(object sender, EventArgs e)
        {
            GlobalVar.EnablePll1Reference = chkSrv_PLLReference.Checked ? 1 : 0;
            if (!chkSrv_PLLReference.Checked)
            {
                GlobalVar.CalibrationPll1Reference.UiVal = 50*1e6;
                double startFreq = GlobalVar.FormatToHz(centerFrequency.Value, centerFrequency.Unit);
                PLLfrequencyClass pll_frequency = new PLLfrequencyClass((long)GlobalVar.CalibrationPll1Reference.UiVal, (long)startFreq, GlobalVar.pll1OpMode.UiVal);
                lblSrv_PLLminStep.Text = pll_frequency.StepFreqMin.ToString("###0");
                lblSrv_PLLminStep.Refresh();
            }
        }

        /// <summary>
        /// Writes the current reference to the EEPROM as a whole number of Hz. Only return codes -4
        /// and -1 are reported; any other code gives no message.
        /// </summary>
        private void btn_SrvPLLrefSaveEE_Click(object sender, EventArgs e)
        {
            try
            {
                double pllref = GlobalVar.FormatToHz(GlobalVar.CalibrationPll1Frequency.Value, GlobalVar.CalibrationPll1Frequency.Unit);
                // Math.Floor(x + 0.5) rounds to the nearest Hz: 49,999,999.6 gives 50,000,000. A
                // value above UInt32.MaxValue (about 4.29 GHz) or below zero makes
                // Convert.ToUInt32 throw, and the catch shows the message.
                UInt32 uiPllRef = Convert.ToUInt32(Math.Floor(pllref + 0.5));
                int iret = GlobalVar.WritePLLRefFromEEprom(uiPllRef);
                switch (iret)
                {
                    case -4:
                        MessageBox.Show("Read PLL reference from EEprom exception. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -1:
                        MessageBox.Show("Read PLL reference from EEprom failed. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLrefLoadEE_Click");
            }
        }

        /// <summary>
        /// Reads the reference from the EEPROM: negative codes (-4, -1, -2) show a message and
        /// leave the current reference untouched; any other negative code is silent.
        /// </summary>
        private void btn_SrvPLLrefLoadEE_Click(object sender, EventArgs e)
        {
            try
            {
                UInt32 uiPllRef = 0;
                int iret = GlobalVar.ReadPLLRefFromEEprom(ref uiPllRef);
                if (iret < 0)
                {
                    switch (iret)
                    {
                        case -4:
                            MessageBox.Show("Read PLL reference from EEprom exception. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -1:
                            MessageBox.Show("Read PLL reference from EEprom failed. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -2:
                            MessageBox.Show("Uninitialized PLL reference in EEprom. Set value in EEprom from Service", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                    }
                }
                else
                {
                    // On success the raw value is taken as Hz, converted to the reference's
                    // display unit, and pushed to the text box through the thread-safe setter.
                    double pllref = Convert.ToDouble(uiPllRef);
                    GlobalVar.CalibrationPll1Frequency.Value = GlobalVar.FormatFromHz(pllref, GlobalVar.CalibrationPll1Frequency.Unit);
                    SetTxtSrvPLLReferenceCb(GlobalVar.CalibrationPll1Frequency.Value, GlobalVar.CalibrationPll1Frequency.Unit);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLrefLoadEE_Click");
            }
        }

        /// <summary>
        /// Sends "OP10;" followed by the "ST;" status query. This and the next three handlers do
        /// not check chkPLL.
        /// </summary>
        private void btn_SrvPLLIntMode_Click(object sender, EventArgs e)
        {
            try
            {
                formInterface._commandsPPM(new string[] {"OP10;", "ST;"}, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLIntMode_Click");
            }
        }

        /// <summary>
        /// Same pattern with "OP20;".
        /// </summary>
        private void btn_SrvPLLFracMode_Click(object sender, EventArgs e)
        {
            try
            {
                formInterface._commandsPPM(new string[] {"OP20;", "ST;"}, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLFracMode_Click");
            }
        }

        /// <summary>
        /// Asks the interface to put LO1 in variable-frequency mode; the mode label is updated by
        /// SetLblSrvPLLmodeCb, not here.
        /// </summary>
        private void btn_SrvPLLfreqLOvarMode_Click(object sender, EventArgs e)
        {
            try
            {
                formInterface._enLO1ModePPM(pllMode.cf_var);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLfreqLOvarMode_Click");
            }
        }

        /// <summary>
        /// Fixed-frequency counterpart of the handler above.
        /// </summary>
        private void btn_SrvPLLfreqLOfixMode_Click(object sender, EventArgs e)
        {
            try
            {
                formInterface._enLO1ModePPM(pllMode.cf_fixed);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLfixLOvarMode_Click");
            }    
        }

        private void cmb_SrvPLLreference_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates the sweep inputs, which are typed in MHz, and writes the computed stop
        /// frequency to txt_SrvPLLstopFreq only when every check passes. A failed check shows a
        /// message and returns, leaving the stop box as it was. An exception clears it.
        /// btn_SrvPLLstartSweep_Click relies on this: it blanks the box first and treats an empty
        /// box afterwards as a failure.
        /// </summary>
        private void CalculateStopFrequency()
        {
            try
            {
                // Two separate PLLfrequencyClass objects with the same fixed constructor
                // arguments: one gets the start frequency and gives the minimum step there, the
                // other gets the stop frequency.
                PLLfrequencyClass pllFreqMinMode = new PLLfrequencyClass(50000000, 392500000, GlobalVar.pll1OpMode.UiVal);
                PLLfrequencyClass pllFreqStop = new PLLfrequencyClass(50000000, 392500000, GlobalVar.pll1OpMode.UiVal);
                long initFreq = 0;
                long stopFreq = 0;
                long stepFreq = 0;
                long sweepPoints = 0;
                string strVal = "";

                // LO@ Start freq
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLstartFreq.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    // MHz to Hz, rounded to the nearest Hz: 100.0000004 MHz gives 100,000,000 Hz.
                    // The start must lie between 25 MHz and 6 GHz inclusive.
                    initFreq = (long)Math.Floor(GlobalVar.FormatFromMHz(val, "Hz") + 0.5);
                    if (initFreq < 25000000)
                    {
                        String errorMsg = "Frequency start must be > " + GlobalVar.FormatFromHz(25000000, "MHz").ToString("###0.000000") + "MHz";
                        MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (initFreq > 6000000000)
                    {
                        String errorMsg = "Frequency start must be < " + GlobalVar.FormatFromHz(6.0e9, "MHz").ToString("###0.000000") + "MHz";
                        MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    pllFreqMinMode.OLFreq = initFreq;
                }
                else
                    return;

                // Sweep Number of points
                strVal = "";
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLpoints.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    // Rounded to a whole count; values from 2 to 5976 inclusive are accepted.
                    sweepPoints = (long)Math.Floor(val + 0.5);
                    if (sweepPoints < 2)
                    {
                        String errorMsg = "Points number must be > 2";
                        MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (sweepPoints > 5976)
                    {
                        String errorMsg = "Points number must be < 5976";
                        MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                    return;

                // LO@ Step freq
                strVal = "";
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLstepFreq.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    stepFreq = (long)Math.Floor(GlobalVar.FormatFromMHz(val, "Hz") + 0.5);
                    // The start-point minimum step is enforced only in variable mode; the
                    // stop-point check further down applies in every mode. Steps above 1000 MHz
                    // are always rejected.
                    if (GlobalVar.pll1OpMode.UiVal == (int)pllMode.cf_var)
                        if (stepFreq < pllFreqMinMode.StepFreq)
                        {
                            String errorMsg = "Frequency step must be > " + GlobalVar.FormatFromHz(pllFreqMinMode.StepFreq, "MHz").ToString("###0.000000") + "MHz";
                            MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    if (stepFreq > 1000000000)
                    {
                        String errorMsg = "Frequency step must be < 1000 MHz";
                        MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                    return;

                // LO@ Stop freq
                stopFreq = initFreq + stepFreq * (sweepPoints - 1);
                // The computed stop frequency must also lie between 25 MHz and 6 GHz inclusive.
                if (stopFreq < 25000000)
                {
                    String errorMsg = "Frequency start must be > " + GlobalVar.FormatFromHz(25000000, "MHz").ToString("###0.000000") + "MHz";
                    MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (stopFreq > 6000000000)
                {
                    String errorMsg = "Frequency start must be < " + GlobalVar.FormatFromHz(6.0e9, "MHz").ToString("###0.000000") + "MHz";
                    MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                pllFreqStop.OLFreq = stopFreq;
                // The step is also checked against the minimum allowed at the stop frequency.
                if (stepFreq < pllFreqStop.StepFreq)
                {
                    String errorMsg = "Frequency step must be > " + GlobalVar.FormatFromHz(pllFreqStop.StepFreq, "MHz").ToString("###0.000000") + "MHz";
                    MessageBox.Show(errorMsg, "Sweep", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Shown in MHz with six decimals, which is 1 Hz resolution.
                txt_SrvPLLstopFreq.Text = GlobalVar.FormatFromHz(pllFreqStop.OLFreq, "MHz").ToString("###0.000000");
            }
            catch (Exception)
            {
                txt_SrvPLLstopFreq.Text = "";
            }
        }

        /// <summary>
        /// Runs a sweep only while chkPLL is checked. It validates through CalculateStopFrequency,
        /// reparses the three fields without range checks because they just passed, and asks for
        /// confirmation. It then sends one "FA" command per point in a single call.
        /// </summary>
        private void btn_SrvPLLstartSweep_Click(object sender, EventArgs e)
        {

            if (chkPLL.Checked == false)
                return;
            try
            {
                // The status list is emptied before each sweep.
                serviceStatusList.Items.Clear();
                serviceStatusList.Refresh();
                // the same checks as on Enter, which writes the stop frequency only when all pass
                txt_SrvPLLstopFreq.Text = "";
                CalculateStopFrequency();
                if (txt_SrvPLLstopFreq.Text == "") return;
                PLLfrequencyClass pllFreqMinMode = new PLLfrequencyClass(50000000, 392500000, GlobalVar.pll1OpMode.UiVal);
                PLLfrequencyClass pllFreqStop = new PLLfrequencyClass(50000000, 392500000, GlobalVar.pll1OpMode.UiVal);
                long initFreq = 0;
                long stopFreq = 0;
                long stepFreq = 0;
                long sweepPoints = 0;
                string strVal = "";

                // LO@ Start freq
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLstartFreq.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    initFreq = (long)Math.Floor(GlobalVar.FormatFromMHz(val, "Hz") + 0.5);
                    pllFreqMinMode.OLFreq = initFreq;
                }
                else
                    return;

                // Sweep Number of points
                strVal = "";
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLpoints.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    sweepPoints = (long)Math.Floor(val + 0.5);
                }
                else
                    return;

                // LO@ Step freq
                strVal = "";
                if (GlobalVar.ExtractNumFromString(txt_SrvPLLstepFreq.Text, out strVal) == true)
                {
                    double val = Convert.ToDouble(strVal);
                    Double.TryParse(val.ToString(), out val);
                    stepFreq = (long)Math.Floor(GlobalVar.FormatFromMHz(val, "Hz") + 0.5);
                }
                else
                    return;

                // LO@ Stop freq
                stopFreq = initFreq + stepFreq * (sweepPoints - 1);
                pllFreqStop.OLFreq = stopFreq;

                // The checkbox value is both shown in the confirmation as "enable stop sweep" and
                // passed as the third argument of _commandsPPM.
                bool stopSweepEnable = chk_SrvPLLcountinuosSweepEnable.Checked;
                String message = "Sweep will be started with these data :\n";
                message += " - start frequency : " + GlobalVar.FormatFromHz(initFreq, "MHz").ToString("###0.000000") + " MHz\n";
                message += " - step value : " + GlobalVar.FormatFromHz(stepFreq, "MHz").ToString("###0.000000") + " MHz\n";
                message += " - number of points : " + sweepPoints.ToString() + "\n";
                message += " - stop frequency : " + GlobalVar.FormatFromHz(stopFreq, "MHz").ToString("###0.000000") + " MHz\n";
                message += "\n";
                if (stopSweepEnable == true)
                    message += " - enable stop sweep : yes\n";
                else
                    message += " - enable stop sweep : no\n";
                // Anything but OK (Cancel or closing the box) aborts before any command is built.
                if (DialogResult.OK != (MessageBox.Show(message, "Sweep", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)))
                    return;

                string[] cmds = new string[1];
                long freq = initFreq;
                // The array has one command per point, so sweepPoints sets how many commands are
                // sent in one call.
                cmds = new string[sweepPoints];
                for (int i = 0; i < sweepPoints; i++)
                {
                    // Each frequency is zero-padded to 11 digits in Hz: 100 MHz becomes
                    // "FA00100000000;", and the next point adds stepFreq. With the 6 GHz limit, 11
                    // digits always suffice.
                    cmds[i] = "FA" + freq.ToString("D11") + ";";
                    freq = freq + stepFreq;
                }
                // The second argument is true only for sweeps; every other send in this page
                // passes false, false.
                formInterface._commandsPPM(cmds, true, stopSweepEnable);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btn_SrvPLLstartSweep_Click");
            }
        }

        /// <summary>
        /// Any key shows an orange "Press 'Enter'" prompt. Enter recomputes the stop frequency and
        /// clears the prompt, even if validation fails and a message box was shown.
        /// </summary>
        private void txt_SrvPLLstartFreq_KeyDown(object sender, KeyEventArgs e)
        {
            lbl_SrvPLLwarningSweep.Text = "Press 'Enter' to set value";
            lbl_SrvPLLwarningSweep.ForeColor = Color.DarkOrange;
            lbl_SrvPLLwarningSweep.Refresh();
            if (e.KeyCode == Keys.Return)
            {
                CalculateStopFrequency();
                lbl_SrvPLLwarningSweep.Text = "";
                lbl_SrvPLLwarningSweep.Refresh();
            }
        }

        /// <summary>
        /// Same prompt-then-validate behaviour for the step field.
        /// </summary>
        private void txt_SrvPLLstepFreq_KeyDown(object sender, KeyEventArgs e)
        {
            lbl_SrvPLLwarningSweep.Text = "Press 'Enter' to set value";
            lbl_SrvPLLwarningSweep.ForeColor = Color.DarkOrange;
            lbl_SrvPLLwarningSweep.Refresh();
            if (e.KeyCode == Keys.Return)
            {
                CalculateStopFrequency();
                lbl_SrvPLLwarningSweep.Text = "";
                lbl_SrvPLLwarningSweep.Refresh();
            }
        }

        /// <summary>
        /// Same prompt-then-validate behaviour for the point count.
        /// </summary>
        private void txt_SrvPLLpoints_KeyDown(object sender, KeyEventArgs e)
        {
            lbl_SrvPLLwarningSweep.Text = "Press 'Enter' to set value";
            lbl_SrvPLLwarningSweep.ForeColor = Color.DarkOrange;
            lbl_SrvPLLwarningSweep.Refresh();
            if (e.KeyCode == Keys.Return)
            {
                CalculateStopFrequency();
                lbl_SrvPLLwarningSweep.Text = "";
                lbl_SrvPLLwarningSweep.Refresh();
            }
        }

    }
}

/*
 * Runs a service window that shows the main form's center frequency, IF2 frequency, span and
 * reference level, and switches front-end calibration on and off. The constructor copies the
 * global front-end records into a local list and labels the calibration check boxes from fixed
 * positions in that list. It then reads the main-form values through the ServiceFormInterface
 * callbacks. Enabling calibration turns the check boxes into a bool array indexed like that record
 * list and passes it to _fwEnService. It also saves marker 0's state in mainMK0state before
 * forcing the marker on, and disabling restores that state. Status and answer text arriving on
 * other threads is marshalled onto the UI thread before it is written.
 */
using MainSolution;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static MainSolution.GlobalVar;
using static MainSolution.PLLAD1_01;
using static MainSolution.xmlStruct;
namespace DralaDex
{
    public partial class Service : Form
    {
        /// <summary>
        /// Form-local copy of the global front-end records. The constructor and DefaultCalibration
        /// address it by fixed positions up to 19, so it must hold at least 20 entries.
        /// </summary>
        List<FrontEndObj> tableFrontEnd = new List<FrontEndObj>();
        /// <summary>
        /// Starts as a fresh instance, but the constructor replaces it with the object passed in by
        /// the caller.
        /// </summary>
        DeviceInfoHwSmallClass devInfoHw = new DeviceInfoHwSmallClass();
        /// <summary>
        /// Callback surface into the main form. It is used to read frequencies in a requested unit
        /// and to switch the service mode through _fwEnService.
        /// </summary>
        private ServiceFormInterface formInterface;
        /// <summary>
        /// Each ServiceValue holds a description, a unit and a value. The description becomes a
        /// title label in the constructor, and the unit is passed to the main-form getters so
        /// values come back in Hz.
        /// </summary>
        private ServiceValue centerFrequency = new ServiceValue("Ref Center Freq", "Hz", new double[] { 0 } );
        private ServiceValue centerFrequencyOld = new ServiceValue("Ref Center Freq Old", "Hz", new double[] { 0 } );
        /// <summary>
        /// IF2 frequency read once in InitMainFormSettings. EnableCalibrationGroupBox later shows
        /// it through SetLblCalibIf2GetValueCb.
        /// </summary>
        private ServiceValue CalibIf2Frequency = new ServiceValue("IF2 Freq", "Hz", new double[] { 0 });
        private ServiceValue spanFrequency = new ServiceValue("Span", "Hz", new double[] { 0 });
        /// <summary>
        /// Reference level in dB. It is taken from GlobalVar.RefLevel.UiVal rather than through
        /// formInterface.
        /// </summary>
        private ServiceValue mainReferenceLevel = new ServiceValue("Ref Level", "dB", new double[] { 0 });
        /// <summary>
        /// Starts on the calibration tab, as set in the constructor.
        /// </summary>
        private ServiceTabs current_tab;
        private string calibValueStr = "0.0";
        private bool isDeltaValue = true;
        /// <summary>
        /// Set to -1 in the constructor before the service is initialized.
        /// </summary>
        private int calibIndex = -1;
        private TuningTableRecord current_row = new TuningTableRecord();
        /// <summary>
        /// Snapshot of marker 0 as a code: 3 = enabled and selected, 2 = selected only, 1 = enabled
        /// only, 0 = neither or no marker. The disable branch of EnableCalibrationGroupBox maps it
        /// back onto SetMKenable.
        /// </summary>
        private int mainMK0state;

        /// <summary>
        /// Form controls that InitializeComponent must create before the constructor writes their
        /// text and state.
        /// </summary>
        private CheckBox chkCalibration;
        private Label label20;
        private GroupBox grpBoxMain;
        private Label lblMainUnit3;
        private Label lblMainUnit2;
        private Label lblMainValue2;
        private Label lblMainValue3;
        private Label lblMainUnit1;
        private Label lblMainValue1;
        private Label lblMainTitle3;
        private Label lblMainTitle2;
        private Label lblMainTitle1;
        private CheckBox chkGPS;
        private TabControl tabServiceCtrl;
        private TabPage tabSrvCalibration;
        private TabPage tabSrvGps;
        private TextBox txtServiceAnswer;
        private Label label1;
        private Button button_SaveServiceStatus;
        private Button button_ClearServiceStatus;
        private ListBox serviceStatusList;
        private TabPage tabServicePLL;
        private GroupBox grbBoxSrvPLLOpMode;
        private Button btn_SrvPLLIntMode;
        private Button btn_SrvPLLClearAll;
        private Button btn_SrvPLLSendAll;
        private GroupBox grpBoxSrvPLLhardware;
        private Button btn_SrvPLLGetState;
        private Button btnS12;
        private TextBox txtS12;
        private Button btnS11;
        private TextBox txtS11;
        private Button btnS10;
        private TextBox txtS10;
        private Button btnS9;
        private TextBox txtS9;
        private Button btnS8;
        private TextBox txtS8;
        private Button btnS7;
        private TextBox txtS7;
        private Button btnS6;
        private TextBox txtS6;
        private Button btnS5;
        private TextBox txtS5;
        private Button btnS4;
        private TextBox txtS4;
        private Button btnS3;
        private TextBox txtS3;
        private Button btnS2;
        private TextBox txtS2;
        private Button btnS1;
        private TextBox txtS1;
        private GroupBox grpBoxSvrPLLcommands;
        private CheckBox chkPLL;
        private TextBox txtPathPLLsettings;
        private Label label2;
        private GroupBox grbBoxSrvPLLfileMngt;
        private Button btn_SrvPLLDefault;
        private Button btn_SrvPLLSave;
        private Button btn_SrvPLLLoad;
        private OpenFileDialog openFileDialog_SrvPLLload;
        private SaveFileDialog saveFileDialog_SrvPLLSave;
        private GroupBox grpBox_SrvPLLsweep;
        private CheckBox chk_SrvPLLcountinuosSweepEnable;
        private Label label6;
        private TextBox txt_SrvPLLstepFreq;
        private Button btn_SrvPLLstartSweep;
        private Label label3;
        private Label label4;
        private TextBox txt_SrvPLLstopFreq;
        private Label label8;
        private TextBox txt_SrvPLLpoints;
        private TextBox txt_SrvPLLstartFreq;
        private Label lbl_SrvPLLpower;
        private Label lbl_SrvPLLcalib;
        private Label lbl_SrvPLLlocked;
        private Button btn_SrvPLLregOFF;
        private Button btn_SrvPLLregON;
        private Button btn_SrvPLLcalibOFF;
        private Button btn_SrvPLLcalibON;
        private Label lbl_SrvPLLinit;
        private Button btn_SrvPLLfreqLOfixMode;
        private Button btn_SrvPLLfreqLOvarMode;
        private TabPage tabServiceTuning;
        private GroupBox grbBoxSrvTuningSettings;
        private Label lblTitleOl1Mode;
        private Label lblTitleUnit;
        private ComboBox cmbUnit;
        private Label lblPLLstep;
        private ComboBox cmbOl1Mode;
        private Label lblTitlePLLStep;
        private Label lblTitlePLLref;
        private Label lblPLLref;
        private GroupBox grbBoxSrvTuningTable;
        private Label lblbTitlePath;
        private Button btn_SrvTuningSave;
        private TextBox txtPathTuningSettings;
        private Button btn_SrvTuningLoad;
        private Button btnAddRow;
        public DataGridView gridTuningTable;
        private Button btnDeleteRow;
        private Button btnClearTable;
        private GroupBox grbBoxSrvTuningRecord;
        private Label lblTitleCfStart;
        private TextBox txtCfStart;
        private TextBox txtCfStop;
        private TextBox txtCfRef;
        private ComboBox cmbSign1;
        private TextBox txtIf1;
        private Label lblOlf1;
        private ComboBox cmbSign2;
        private TextBox txtOlf2If2;
        private Label lblIf2Olf2;
        private Label lblTitleCfStop;
        private Label lblTitleCfRef;
        private Label lblTitleSign1;
        private Button btnTuningRecordEnter;
        private Label lblTitleSign2;
        private Label lblTitleIf1;
        private Label lblTitleOlf2If2;
        private Label lblNcoFreq;
        private Label lblTitleOfl1;
        private Label lblTitleIf2Olf2;
        private Label lblDeltaFreq;
        private Label lblTitleDeltaStart;
        private Label lblTitleNcoStart;
        private OpenFileDialog openFileDialog_SrvTuningLoad;
        private SaveFileDialog saveFileDialog_SrvTuningSave;
        private Button btnSetRow;
        private Button btnSendRow;
        private CheckBox chkTuningSwapIQ;
        private CheckBox chkOL1pll;
        private Button btn_SrvPLLstopSweep;
        private Label lbl_SrvPLLwarningSweep;
        private Label label7;
        private Label label5;
        private Label lbl_SrvPLLsweepLockedCount;
        private Label lbl_SrvPLLsweepCount;
        private Label label9;
        private Label lbl_SrvPLLsweepNoLockedCount;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Button btnSortRow;
        private TabPage tabServiceSweep;
        private GroupBox grbBoxSrvTuningSweep;
        private Label label17;
        private Label lbl_SrvSweepNUnlocked;
        private Label label19;
        private Label label21;
        private Label lbl_SrvSweepNLocked;
        private Label lbl_SrvSweepCount;
        private Label label16;
        private CheckBox chk_SrvSweepContinuos;
        private Button btn_SrvTuningSweepStop;
        private Button btn_SrvTuningSweepStart;
        private TextBox txt_SrvSweepFStep;
        private TextBox txt_SrvSweepFStop;
        private TextBox txt_SrvSweepFStart;
        private Label label23;
        private Label label22;
        private ComboBox cmb_SrvSweepUnit;
        private Label label24;
        private Label label25;
        private Label lbl_SrvSweepNOverThr;
        private Label label18;
        private CheckBox chk_SrvSweepEnableThr;
        private TextBox txt_SrvSweepNpoints;
        private Button btn_SrvPLLFracMode;
        private Label label26;
        private Label label27;
        private Label lbl_SrvPLLopMode;
        private Label lbl_SrvPLLmode;
        private Label lblSrv_PLLminStep;
        private Label label29;
        private TextBox txtSrv_PLLreference;
        private GroupBox grpBoxCalib;
        private Label label15;
        private Label label14;
        private Label lblCalibGetMk0Unit;
        private Label lblCalibGetValueMk0;
        private Label lblCalibChkMk0Warning;
        private Label lblCalibChkMk0Title;
        private Label lblCalibIf2TxtWarning;
        private Label lblCalibTxtWarning;
        private Label lblCalibIf2TxtTitle;
        private Label lblCalibTxtTitle;
        private Label lblCalibIf2GetUnit;
        private Label lblCalibIf2GetValue;
        private Button btnTxtCalibIf2ValueEnter;
        private Label lblCalibIf2TxtUnit;
        private TextBox txtCalibIf2Value;
        private Label lblCalibUnit_10;
        private Label lblCalibValue_10;
        private Label lblCalibUnit9;
        private Label lblCalibValue9;
        private CheckBox chkCalibEnable_10;
        private CheckBox chkCalibEnable9;
        private Label lblCalibUnit12;
        private Label lblCalibValue12;
        private Label lblCalibEnable12;
        private Label lblCalibEnable11;
        private Label lblCalibUnit11;
        private Label lblCalibValue11;
        private Label lblCalibUnit8;
        private Label lblCalibValue8;
        private Label lblCalibUnit7;
        private Label lblCalibValue7;
        private Label lblCalibUnit6;
        private Label lblCalibValue6;
        private Label lblCalibUnit5;
        private Label lblCalibValue5;
        private CheckBox chkCalibEnable8;
        private CheckBox chkCalibEnable7;
        private CheckBox chkCalibEnable6;
        private CheckBox chkCalibEnable5;
        private Label lblCalibUnit4;
        private Label lblCalibValue4;
        private CheckBox chkUseMk0;
        private Label lblCalibGetUnit;
        private Label lblCalibTxtUnit;
        private Label lblCalibGetValue;
        private Label lblCalibUnit3;
        private Button btnCalibGet;
        private Label lblCalibValue3;
        private Label lblCalibUnit2;
        private TextBox txtCalibValue;
        private Label lblCalibValue2;
        private Label lblCalibUnit10;
        private Label lblCalibValue10;
        private CheckBox chkCalibEnable4;
        private CheckBox chkCalibEnable3;
        private CheckBox chkCalibEnable2;
        private CheckBox chkCalibEnable1;
        private Button btnCalibSet;
        private Button btnCalibRead;
        private Button btnCalibWrite;
        private CheckBox chkSrv_PLLReference;
        private CheckBox chkCalibEnable_11;
        private Label lblCalibUnit_11;
        private Label lblCalibValue_11;
        private Button btn_SrvTuningSaveEE;
        private Button btn_SrvTuningLoadEE;
        private Button btn_SrvPLLrefSaveEE;
        private Button btn_SrvPLLrefLoadEE;
        /// <summary>
        /// Designer component container. It starts null.
        /// </summary>
        private IContainer components = null;

        public Service(
            ServiceFormInterface fintrf,
            DeviceInfoHwSmallClass DeviceHw)
        {
            // Must run first, because every control field used below is still null until it is
            // created here.
            InitializeComponent();
            this.formInterface = fintrf;
            this.devInfoHw = DeviceHw;

            // An empty global list leaves tableFrontEnd empty. The label setup below reads
            // positions 0 to 19 and needs at least 20 records to be present.
            if (GlobalVar.FrontendWork.frontEndInfo.Count > 0)
            {
                // ***** front end calibration info *****
                foreach (var rec in GlobalVar.FrontendWork.frontEndInfo)
                    tableFrontEnd.Add(rec);
            }


            // *************** tab page Calibration ***************
            this.Text = "SERVICE";
            // Sets the starting tab state before any control is configured.
            current_tab = ServiceTabs.SRV_CALIBRATION;
            // group box Main settings
            lblMainTitle1.Text = centerFrequency.Descr; lblMainTitle1.Refresh();
            // Title labels show each ServiceValue's description. Their values are filled later by
            // UpdateMain.
            lblMainTitle2.Text = spanFrequency.Descr; lblMainTitle2.Refresh();
            lblMainTitle3.Text = mainReferenceLevel.Descr; lblMainTitle3.Refresh();

            // ----- group box Compensation -----
            // ---
            SetUseMk0Mode(true);
            // ---
            chkCalibEnable1.Text = tableFrontEnd[0].Descr ; chkCalibEnable1.Refresh();
            // Record 1 gets only a label, with no check box of its own. DefaultCalibration drives
            // bits 0 and 1 together from chkCalibEnable1.
            lblCalibEnable11.Text = tableFrontEnd[1].Descr ; lblCalibEnable11.Refresh();
            // Row 12 has a fixed caption and unit in Hz, not a front-end record.
            lblCalibEnable12.Text = "Clock Freq Sampling" ; lblCalibEnable12.Refresh();
            lblCalibUnit10.Text = tableFrontEnd[0].Unit; lblCalibUnit10.Refresh();
            lblCalibUnit11.Text = tableFrontEnd[1].Unit; lblCalibUnit11.Refresh();
            lblCalibUnit12.Text = "Hz"; lblCalibUnit12.Refresh();
            // --- 
            chkCalibEnable2.Text = tableFrontEnd[2].Descr ; chkCalibEnable2.Refresh();
            lblCalibUnit2.Text = tableFrontEnd[2].Unit ; lblCalibUnit2.Refresh();
            // ---
            chkCalibEnable3.Text = tableFrontEnd[3].Descr; chkCalibEnable3.Refresh();
            lblCalibUnit3.Text = tableFrontEnd[3].Unit; lblCalibUnit3.Refresh();
            // ---                                                         
            chkCalibEnable4.Text = tableFrontEnd[4].Descr; chkCalibEnable4.Refresh();
            lblCalibUnit4.Text = tableFrontEnd[4].Unit; lblCalibUnit4.Refresh();
            // ---                                                  
            chkCalibEnable5.Text = tableFrontEnd[5].Descr; chkCalibEnable5.Refresh();
            lblCalibUnit5.Text = tableFrontEnd[5].Unit; lblCalibUnit5.Refresh();
            // ---
            chkCalibEnable6.Text = tableFrontEnd[6].Descr; chkCalibEnable6.Refresh();
            lblCalibUnit6.Text = tableFrontEnd[6].Unit; lblCalibUnit6.Refresh();
            // ---
            chkCalibEnable7.Text = tableFrontEnd[8].Descr; chkCalibEnable7.Refresh();
            lblCalibUnit7.Text = tableFrontEnd[8].Unit; lblCalibUnit7.Refresh();
            // ---
            chkCalibEnable8.Text = tableFrontEnd[9].Descr; chkCalibEnable8.Refresh();
            lblCalibUnit8.Text = tableFrontEnd[9].Unit; lblCalibUnit8.Refresh();
            
            // Records 10 to 14 have no controls. DefaultCalibration always sends them as false.
            chkCalibEnable9.Text = tableFrontEnd[15].Descr; chkCalibEnable9.Refresh();
            lblCalibUnit9.Text = tableFrontEnd[15].Unit; lblCalibUnit9.Refresh();

            chkCalibEnable_10.Text = tableFrontEnd[16].Descr; chkCalibEnable_10.Refresh();
            lblCalibUnit_10.Text = tableFrontEnd[16].Unit; lblCalibUnit_10.Refresh();
            // ---
            chkCalibEnable_11.Text = tableFrontEnd[19].Descr; chkCalibEnable_11.Refresh();
            lblCalibUnit_11.Text = tableFrontEnd[19].Unit; lblCalibUnit_11.Refresh();

            // ---
            chkCalibration.Checked = false; chkCalibration.Refresh();
            // The compensation group box follows the master calibration check box, so it starts
            // disabled.
            grpBoxCalib.Enabled = chkCalibration.Checked; grpBoxCalib.Refresh();

            // **************** tab page PLL ********************
            chkPLL.Checked = false; chkPLL.Refresh();
            // The PLL tab starts unchecked, with its controls set to match through
            // EnablePLLgraphics.
            EnablePLLgraphics(chkPLL.Checked);

            // ********** tab page Tuning Table ***************
            // tab page assignements
            tuningTable.GridTable = gridTuningTable;
            // The grid must be assigned to the tuning table before GridBinding is called.
            tuningTable.GridBinding();

            // calibIndex is reset to -1 here.
            calibIndex = -1;

            // ***************** INITIALIZE CONTROLS *******************
            InitializeService();
        }

        /// <summary>
        /// Reads the main-form values, then redraws them. Calling it again also re-takes the marker
        /// 0 snapshot in mainMK0state. While calibration is on, that would replace the state saved
        /// when calibration was enabled.
        /// </summary>
        public void InitializeService()
        {
            InitMainFormSettings();
            UpdateMain();
        }

        /// <summary>
        /// Unchecks the calibration, GPS and PLL boxes. Setting Checked raises CheckedChanged only
        /// on boxes whose value actually changes from true to false.
        /// </summary>
        public void ReleaseService()
        {
            chkCalibration.Checked = false;
            chkGPS.Checked = false;
            chkPLL.Checked = false;
        }

        /// <summary>
        /// May be called from any thread. Off the UI thread it re-invokes itself through Invoke,
        /// which blocks until the UI thread has added the text. Any exception from Invoke, for
        /// example while the form is closing, is swallowed and the text is dropped.
        /// </summary>
        private void ServiceStatusListRefreshCb(string str)
        {
            if (serviceStatusList.InvokeRequired)
            {
                var d = new ServiceStatusListRefreshDelegate(ServiceStatusListRefreshCb);
                try { Invoke(d, new object[] { str }); } catch (Exception) { }
            }
            else
            {
                ServiceStatusListRefresh(str);
            }
        }
        /// <summary>
        /// Splits the status text into lines with MakeLineList and appends each one. Selecting the
        /// last item after each add keeps the newest line in view.
        /// </summary>
        private void ServiceStatusListRefresh(string status)
        {
            List<string> line = GlobalVar.MakeLineList(status);
            for (int i = 0; i < line.Count; i++)
            {
                serviceStatusList.Items.Add(line[i]);
                serviceStatusList.SelectedIndex = serviceStatusList.Items.Count - 1;
                serviceStatusList.Refresh();
            }
        }

        /// <summary>
        /// Marshalling works as in ServiceStatusListRefreshCb. The serviceStatusList check is
        /// enough because txtServiceAnswer lives on the same form thread.
        /// </summary>
        public void SetTxtServiceAnswerCb(string txt, int retval)
        {
            if (serviceStatusList.InvokeRequired)
            {
                var d = new SetTxtServiceAnswerDelegate(SetTxtServiceAnswerCb);
                try { Invoke(d, new object[] { txt, retval }); } catch (Exception) { }
            }
            else
            {
                // Empty text leaves the previous answer untouched.
                if (txt.Length > 0)
                {
                    // retval selects the suffix: 0 adds ": OK" in black, a negative value adds ":
                    // ERROR" in red, and a positive value shows the text alone in black. For
                    // example, ("Set PLL", -3) shows "Set PLL: ERROR" in red.
                    if (retval == 0)
                    {
                        txtServiceAnswer.ForeColor = Color.Black;
                        // Text is replaced, not appended, so only the latest answer is shown.
                        txtServiceAnswer.Text = txt + ": OK" + Environment.NewLine;
                    }
                    else if (retval < 0)
                    {
                        txtServiceAnswer.ForeColor = Color.Red;
                        txtServiceAnswer.Text = txt + ": ERROR" + Environment.NewLine;
                    }
                    else
                    {
                        txtServiceAnswer.ForeColor = Color.Black;
                        txtServiceAnswer.Text = txt + Environment.NewLine;
                    }
                    txtServiceAnswer.Refresh();
                }
            }
        }

        /// <summary>
        /// Same retval rules as SetTxtServiceAnswerCb, but the result is appended to the status
        /// list instead of replacing the answer box.
        /// </summary>
        public void SetServiceStatusListCb(string str, int retval)
        {
            if (serviceStatusList.InvokeRequired)
            {
                var d = new SetServiceStatusListDelegate(SetServiceStatusListCb);
                try { Invoke(d, new object[] { str, retval }); } catch { }
            }
            else
            {
                // With empty input, strdescr stays "" and is still passed to MakeLineList.
                string strdescr = "";
                if (str.Length > 0)
                {
                    if (retval == 0)
                    {
                        strdescr = str + ": OK" + Environment.NewLine;
                    }
                    else if (retval < 0)
                    {
                        strdescr = str + ": ERROR" + Environment.NewLine;
                    }
                    else
                    {
                        strdescr = str + Environment.NewLine;
                    }
                }
                // Multi-line text becomes several list entries. The selection moves to each new
                // last item.
                List<string> line = GlobalVar.MakeLineList(strdescr);
                for (int i = 0; i < line.Count; i++)
                {
                    serviceStatusList.Items.Add(line[i]);
                    serviceStatusList.SelectedIndex = serviceStatusList.Items.Count - 1;
                    serviceStatusList.Refresh();
                }
            }
        }

        /// <summary>
        /// Pulls the current main-form settings into the ServiceValue fields. Frequencies are
        /// requested in each field's own unit, which is Hz for all three.
        /// </summary>
        private void InitMainFormSettings()
        {
            centerFrequency.Value = formInterface._mainGetCenterFrequency(centerFrequency.Unit);
            CalibIf2Frequency.Value = formInterface._mainGetIf2Frequency(CalibIf2Frequency.Unit);
            spanFrequency.Value = formInterface._mainGetSpanFrequency(spanFrequency.Unit);
            mainReferenceLevel.Value = GlobalVar.RefLevel.UiVal;

            // Encodes marker 0 the same way EnableCalibrationGroupBox does. A missing marker
            // counts as state 0.
            mainMK0state = 0;
            if (GlobalVar.markers[0] != null)
            {
                // For example, a marker that is enabled but not selected gives state 1. Later, the
                // disable path restores it with SetMKenable(true, false, 0).
                if ((GlobalVar.markers[0].Enabled == true) && (GlobalVar.markers[0].Selected == true)) mainMK0state = 3;
                else if ((GlobalVar.markers[0].Enabled == false) && (GlobalVar.markers[0].Selected == true)) mainMK0state = 2;
                else if ((GlobalVar.markers[0].Enabled == true) && (GlobalVar.markers[0].Selected == false)) mainMK0state = 1;
                else mainMK0state = 0;
            }
        }

        /// <summary>
        /// true switches the main form into calibration mode and false restores it. The two
        /// branches must alternate, because the disable branch restores the marker state saved by
        /// the enable branch.
        /// </summary>
        private void EnableCalibrationGroupBox(bool enable)
        {
            if (enable)
            {
                // --- read the boolean proposed on the GUI
                bool[] arrayOfBits = DefaultCalibration();
                // The array is built from the check boxes before this call, so the first mode
                // switch already carries the user's choices.
                formInterface._fwEnService(true, arrayOfBits);
                UpdateMain();

                // --- save the current MK0 state
                mainMK0state = 0;
                // The snapshot must be taken before SetMKenable below forces marker 0 on.
                // Otherwise the restore would always put back state 3.
                if (GlobalVar.markers[0] != null)
                {
                    if ((GlobalVar.markers[0].Enabled == true) && (GlobalVar.markers[0].Selected == true)) mainMK0state = 3;
                    else if ((GlobalVar.markers[0].Enabled == false) && (GlobalVar.markers[0].Selected == true)) mainMK0state = 2;
                    else if ((GlobalVar.markers[0].Enabled == true) && (GlobalVar.markers[0].Selected == false)) mainMK0state = 1;
                    else mainMK0state = 0;
                }
                // Calibration works with pan mode 0, frequency correction off, and marker 0
                // enabled and selected.
                GlobalVar.SetModePan(0);
                GlobalVar.SetEnFreqCorrection(false);
                GlobalVar.SetMKenable(true, true, 0);

                // Check box 2 is read into the bit array above and then locked for the rest of the
                // session.
                chkCalibEnable2.Enabled = false; chkCalibEnable2.Refresh();

                // ----- select which clock settings are enabled to be corrected -----
                switch ((oscIndex)GlobalVar.EncodeXoscilltor())
                {
                    case oscIndex.xosc1:
                        EnableSelectedCalibrationControls(5, false);
                        EnableSelectedCalibrationControls(6, false);
                        EnableSelectedCalibrationControls(9, false);
                        EnableSelectedCalibrationControls(10, false);
                        break;
                    case oscIndex.xosc2:
                        EnableSelectedCalibrationControls(3, false);
                        EnableSelectedCalibrationControls(4, false);
                        EnableSelectedCalibrationControls(9, false);
                        EnableSelectedCalibrationControls(10, false);
                        break;
                    case oscIndex.pll:
                        EnableSelectedCalibrationControls(3, false);
                        EnableSelectedCalibrationControls(4, false);
                        EnableSelectedCalibrationControls(5, false);
                        EnableSelectedCalibrationControls(6, false);
                        break;
                }


                // Locks the EE buttons and clears warnings before UpdateCalibration fills in the
                // current values.
                EnableBtnCalibEE(false);
                ResetCalibWarningLabels();
                UpdateCalibration();
                //
                SetLblCalibIf2GetValueCb(CalibIf2Frequency.Value, CalibIf2Frequency.Unit);
            }
            else
            {
                // Disabling passes an empty array together with the false flag.
                bool[] arrayOfBits = new bool[0];
                formInterface._fwEnService(false, arrayOfBits);

                // Undoes the forced SetMKenable(true, true, 0) from the enable branch. The first
                // two arguments restore the enabled and selected flags from the snapshot.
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
                // Clears the check boxes after the mode is switched off, so the next enable starts
                // from unchecked boxes.
                DisableCalibrationChkBoxes();
            }
        }

        /// <summary>
        /// Builds the per-record enable flags sent to _fwEnService. Position n in the array is
        /// front-end record n. The array is sized to tableFrontEnd.Count, so it needs at least 20
        /// records. It also calls CheckCalibEnable for each check box, 1 through 11.
        /// </summary>
        private bool[] DefaultCalibration()
        {
            bool[] bitArray = new bool[tableFrontEnd.Count];

            // The Set button is shown only while check box 1 is unchecked.
            if (chkCalibEnable1.Checked == false)
            {
                btnCalibSet.Visible = true; btnCalibSet.Refresh();
            }
            else
            {
                btnCalibSet.Visible = false; btnCalibSet.Refresh();
            }

            // Chained assignment: records 0 and 1 both take check box 1's state.
            bitArray[1] =
            bitArray[0] = chkCalibEnable1.Checked;
            CheckCalibEnable(1, chkCalibEnable1.Checked);
            // ---
            bitArray[2] = chkCalibEnable2.Checked;
            CheckCalibEnable(2, chkCalibEnable2.Checked);
            bitArray[3] = chkCalibEnable3.Checked;
            CheckCalibEnable(3, chkCalibEnable3.Checked);
            bitArray[4] = chkCalibEnable4.Checked;
            CheckCalibEnable(4, chkCalibEnable4.Checked);
            bitArray[5] = chkCalibEnable5.Checked;
            CheckCalibEnable(5, chkCalibEnable5.Checked);
            bitArray[6] = chkCalibEnable6.Checked;
            CheckCalibEnable(6, chkCalibEnable6.Checked);
            // Records 8 and 7 are an exclusive pair, so exactly one of them is true. Checked gives
            // bit 8 true and bit 7 false, and unchecked gives the reverse.
            bitArray[8] = chkCalibEnable7.Checked;
            bitArray[7] = (!chkCalibEnable7.Checked);
            CheckCalibEnable(7, chkCalibEnable7.Checked);
            bitArray[9] = chkCalibEnable8.Checked;
            CheckCalibEnable(8, chkCalibEnable8.Checked);

            bitArray[15] = chkCalibEnable9.Checked;
            CheckCalibEnable(9, chkCalibEnable9.Checked);

            bitArray[16] = chkCalibEnable_10.Checked;
            CheckCalibEnable(10, chkCalibEnable_10.Checked);
            
            // Same exclusive pairing for records 19 and 18. With every box unchecked, the only
            // true bits are 7 and 18.
            bitArray[19] = chkCalibEnable_11.Checked;
            bitArray[18] = (!chkCalibEnable_11.Checked);
            CheckCalibEnable(11, chkCalibEnable_11.Checked);

            // Records 10 to 14 are always sent as false. Record 17, and any position above 19,
            // keeps the default false from the array allocation.
            bitArray[10] =
            bitArray[11] =
            bitArray[12] =
            bitArray[13] =
            bitArray[14] = false;

            return bitArray;
        }

        /// <summary>
        /// Unchecks calibration boxes 1 through 10 and shows the Set button again, matching check
        /// box 1's unchecked state as in DefaultCalibration.
        /// </summary>
        private void DisableCalibrationChkBoxes()
        {
            chkCalibEnable1.Checked = false; chkCalibEnable1.Refresh();
            btnCalibSet.Visible = true; btnCalibSet.Refresh();
            //
            chkCalibEnable2.Checked = false; chkCalibEnable2.Refresh();
            chkCalibEnable3.Checked = false; chkCalibEnable3.Refresh();
            chkCalibEnable4.Checked = false; chkCalibEnable4.Refresh();
            chkCalibEnable5.Checked = false; chkCalibEnable5.Refresh();
            chkCalibEnable6.Checked = false; chkCalibEnable6.Refresh();
            chkCalibEnable7.Checked = false; chkCalibEnable7.Refresh();
            chkCalibEnable8.Checked = false; chkCalibEnable8.Refresh();
            chkCalibEnable9.Checked = false; chkCalibEnable9.Refresh();
            chkCalibEnable_10.Checked = false; chkCalibEnable_10.Refresh();
        }
    }
}

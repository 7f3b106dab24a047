/*
 * Fills the setup control from the shared settings in GlobalVar and from the SQLite database, and
 * pushes some of those values to the main form. After the constructor builds the controls,
 * reffMain must be set and InitSetup called; InitSetup sets which controls are enabled for the
 * acquisition mode, binds the database lookup combos, copies each stored value into its control,
 * and shows or hides controls for the device and for service mode. LoadPresetInfo, called from
 * InitSetup, fills the six preset labels into the preset combos and buttons. The public inLoad
 * flag is true only while InitSetup is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using MainSolution;
using BusinessEntityLayer;
using DataAccessLayer;

namespace DralaDex
{
    public partial class ctlSetup : UserControl
    {
        /// <summary>
        /// Main form the control works through: it loads the antenna list, translates text, logs
        /// errors, and receives the center frequency, channel, span and bandwidth. It must be
        /// assigned before InitSetup, because every use of it is inside InitSetup's try block and a
        /// null here would skip the rest of the loading.
        /// </summary>
        public fMain reffMain { get; set; }
        /// <summary>
        /// Language id that was active when InitSetup last ran, captured before any control is
        /// changed.
        /// </summary>
        int oldIDLang;
        /// <summary>
        /// Set true at the start of InitSetup and false at its end, even when a step inside it
        /// throws.
        /// </summary>
        public bool inLoad { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The controls below are created by InitializeComponent; the public ones can also be read
        /// and set by other classes, such as the main form.
        /// </summary>
        private Label lblClipCPgrid;
        public ComboBox comboSpan;
        private Label label2;
        public NumericUpDown numCH;
        public ComboBox comboCPbw;
        private Label label3;
        public TextBox txtFreq;
        public Label lblSetup;
        private GroupBox groupMain;
        private Label lblCPbw;
        private Label lblSapn;
        private Label lblCenterFreq;
        public Label lblchannel;
        private GroupBox groupCPsetting;
        private Label label6;
        private Label lblDegStep;
        private TextBox txtStepDeg;
        private Label lblModeCPsave;
        private Label label17;
        private Label lblTimeCP;
        private GroupBox grpAntenna;
        private CheckBox chkAntennaOffset;
        private GroupBox groupSystem;
        private Label lblrefreshTime;
        private NumericUpDown numRefreshTime;
        private GroupBox groupBox10;
        private Label label23;
        private TextBox txtSogliaSweepMode;
        private CheckBox chkTetraLogManual;
        private Label label33;
        private Label label39;
        private TextBox txtRefLevTetra;
        private Label label40;
        private Label label41;
        private CheckBox chkNeigh;
        private CheckBox chkMCCH;
        public ComboBox comboCPModeType;
        public ComboBox comboCPTime;
        public ComboBox comboDivTetra;
        private GroupBox groupSCAN;
        private Label label26;
        private NumericUpDown numericAnalyzeTimeScan;
        private Label lblTimeoutScan;
        private RadioButton radioScanList;
        private RadioButton radioScanSogliaCP;
        private TextBox txtListCh;
        private GroupBox groupFrontEnd;
        private Label lblXosc;
        private CheckBox chkPrefilOn;
        private ComboBox comboAntenna;
        private ComboBox comboXosc;
        private GroupBox groupMapSet;
        private Label lblIPcamera;
        private TextBox maskedTextBoxCamIpAddress;
        private NumericUpDown sogliaMap1;
        private Label lblS2;
        private NumericUpDown sogliaMap0;
        private Label lblS1;
        private CheckBox checkBoxUseCamera;
        private CheckBox checkBoxNewMeasConfirm;
        private NumericUpDown sogliaMap3;
        private Label lblS4;
        private NumericUpDown sogliaMap2;
        private Label lblS3;
        private Label lblCPsoglia;
        private Label lblRedTreshold;
        private GroupBox grpSubReciver1;
        private Label lblCPbwSub1;
        public ComboBox comboCPbwSub1;
        private Label lblCenterFreqSub1;
        private Label label19;
        public TextBox txtFreqSub1;
        private CheckBox chkSubEnable1;
        public ComboBox comboStepDeg;
        public CheckBox checFreqCorr;
        private Button btnApply;
        private GroupBox groupGeneral;
        private Label lblLanguage;
        private ComboBox comboLingua;
        public ComboBox comboAnt;
        private Label lblSelAntenna;
        private Button buttonEditAntenna;
        private Button buttonAddAnt;
        private Label lblExecDbBak;
        private Button btnBackup;
        private Label lblPathOcta;
        private Label lblPathOctaDb;
        private CheckBox chkEnableGPS;
        private GroupBox grpSubReciver2;
        private Label lblCenterFreqSub2;
        private Label label4;
        public TextBox txtFreqSub2;
        private CheckBox chkSubEnable2;
        private Label lblCPbwSub2;
        public ComboBox comboCPbwSub2;
        private GroupBox grpSubReciver3;
        private Label lblCenterFreqSub3;
        private Label label8;
        public TextBox txtFreqSub3;
        private CheckBox chkSubEnable3;
        private Label lblCPbwSub3;
        public ComboBox comboCPbwSub3;
        public ComboBox comboCPTimeSub1;
        private Label label1;
        private Label lblTimeCP1;
        public ComboBox comboCPTimeSub2;
        private Label lblSecond2;
        private Label lblTimeCP2;
        public ComboBox comboCPTimeSub3;
        private Label label10;
        private Label lblTimeCP3;
        private Label label5;
        private Button btnDecr;
        private Button btnIncr;
        public ComboBox comboUnitStep;
        public TextBox txtStep;
        private ComboBox combopreanp;
        private Label lblPreamplOn;
        public Button btnCF;
        private GroupBox groupRecPlay;
        private CheckBox chkRECPlay;
        private ComboBox comboRotor;
        private Button btnChangeColor1;
        private Label lblTh5;
        private Button btnChangeColor5;
        private Label lblTh4;
        private Button btnChangeColor4;
        private Label lblTh3;
        private Button btnChangeColor3;
        private Label lblTh2;
        private Button btnChangeColor2;
        private Label lblTh1;
        private TextBox textBox1;
        private CheckBox chkRotor;
        private Label labelCOM;
        private ComboBox comboCOMRot;
        private Label lblRot;
        private Panel panelRotor;
        public ComboBox comboTrigTimeot1;
        private NumericUpDown numTrig1;
        private Label lbldbm1;
        private CheckBox ChkEnTrig1;
        public ComboBox comboTrigTimeot2;
        private NumericUpDown numTrig2;
        private Label lbldbm2;
        private CheckBox ChkEnTrig2;
        public ComboBox comboTrigTimeot3;
        private NumericUpDown numTrig3;
        private Label lbldbm3;
        private CheckBox ChkEnTrig3;
        private Label lblTimeoutTrig1;
        private Label lblTimeoutTrig2;
        private Label lblTimeoutTrig3;
        private Label lblSec1;
        private Label lblSec2;
        private Label lblSec3;
        private RadioButton radioSlowScan;
        private RadioButton radioFastScan;
        private GroupBox groupScanRule;
        private GroupBox groupPreset;
        public ComboBox comboPreselLoad;
        public TextBox txtLabelPreset;
        private Label lblPresetSave;
        public ComboBox comboPreselSave;
        private Button btnPreset6;
        private Button btnPreset5;
        private Button btnPreset4;
        private Button btnPreset3;
        private Button btnPreset2;
        private Button btnPreset1;
        private Label lblPresetInfo;
        private CheckBox chkDebugFifo;
        private Label label7;
        private Label lblWarningAntenne;
        private GroupBox groupBoxAdvanced;
        private Label label11;
        private NumericUpDown numericRXmun;
        private Button fixpreset4;
        private Button fixpreset3;
        private Button fixpreset2;
        private Button fixpreset1;
        private CheckBox chkAutomaticScreenShot;
        private Button btnAdvanced;
        private CheckBox chkDisableMainReciver;

        /// <summary>
        /// Only builds the controls; they hold no setting values until InitSetup runs.
        /// </summary>
        public ctlSetup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the current settings into the controls; it can be called again, because every
        /// list it fills is cleared first.
        /// </summary>
        public void InitSetup()
        {

            inLoad = true;
            oldIDLang = GlobalVar.idLanguage;


            // Acquisition mode 2 disables the whole main group; mode 1 keeps the group but locks
            // the frequency, span, channel and bandwidth inputs; any other value unlocks them all.
            // Every branch sets each of these controls, so a second call never keeps state from
            // the mode used before.
            if (GlobalVar.dllAcquisitionMode.UiVal == 2)
            {
                groupMain.Enabled = false;
            }
            else if (GlobalVar.dllAcquisitionMode.UiVal == 1)
            {
                groupMain.Enabled = true;
                btnDecr.Enabled = false;
                btnIncr.Enabled = false;
                txtFreq.Enabled = false;
                comboSpan.Enabled = false;
                btnCF.Enabled = false;
                numCH.Enabled = false;
                comboCPbw.Enabled = false;
            }
            else
            {
                groupMain.Enabled = true;
                btnDecr.Enabled = true;
                btnIncr.Enabled = true;
                txtFreq.Enabled = true;
                comboSpan.Enabled = true;
                btnCF.Enabled = true;
                numCH.Enabled = true;
                comboCPbw.Enabled = true;
            }
            // A failure in any step below ends the loading at that point; the later controls keep
            // their previous values.
            try
            {
                #region filling tblCPBandwidths
                // The database helper is disposed at the end of this block, once all lookup combos
                // and the antenna list are loaded.
                using (DALUtility dalUt = new DALUtility())
                {
                    // The same bandwidth query runs once for each combo: the main receiver and the
                    // three sub receivers.
                    comboCPbw.DataSource = dalUt.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idCPBandwidth AS ID, dsc AS valore FROM tblCPBandwidths", false, "- SELECT -");
                    comboCPbwSub1.DataSource = dalUt.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idCPBandwidth AS ID, dsc AS valore FROM tblCPBandwidths", false, "- SELECT -");
                    comboCPbwSub2.DataSource = dalUt.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idCPBandwidth AS ID, dsc AS valore FROM tblCPBandwidths", false, "- SELECT -");
                    comboCPbwSub3.DataSource = dalUt.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idCPBandwidth AS ID, dsc AS valore FROM tblCPBandwidths", false, "- SELECT -");
                    GlobalVar.SetMembersCombo(comboCPbw);
                    GlobalVar.SetMembersCombo(comboCPbwSub1);
                    GlobalVar.SetMembersCombo(comboCPbwSub2);
                    GlobalVar.SetMembersCombo(comboCPbwSub3);
                    // The language list is limited to records in the ACTIVE status; the condition
                    // comes from GlobalVar.fRecStatus and is appended to the query text.
                    comboLingua.DataSource = dalUt.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idTrad_Lingue, Lang FROM tblTrad_Lingue WHERE " + GlobalVar.fRecStatus(GlobalVar.eRecStatus.ACTIVE), false, "- SELECT -");
                    GlobalVar.SetMembersCombo(comboLingua);
                    // The main form fills the antenna combo and loads the antenna data. The stored
                    // antenna name is shown only when IDantennaSelected is above zero, so zero
                    // leaves the combo as it was filled.
                    reffMain.CaricaTutteAntenne(ref comboAnt);
                    reffMain.LoadAntenna_Info();
                    if (GlobalVar.IDantennaSelected > 0)
                    {
                        comboAnt.Text = GlobalVar.AntennaName;
                    }
                    // A non-empty InfoAntenneUpdate shows the warning label with the translated
                    // prefix followed by that text; an empty one hides the label.
                    if (GlobalVar.InfoAntenneUpdate.Length > 0)
                    {
                        lblWarningAntenne.Visible = true;
                        lblWarningAntenne.Text = reffMain.Traduci("Antenna not Aligned:", "msg_0096") + GlobalVar.InfoAntenneUpdate;
                    }
                    else lblWarningAntenne.Visible = false;

                }
                #endregion

                // Has its own try block, so a preset failure is logged and does not stop the steps
                // below.
                LoadPresetInfo();

                // On OCTA the combo keeps its items and selects FrontendIdx. On RSA306B it is
                // refilled with nine reference levels from 30 down to -50 in steps of 10, so index
                // 0 is "30", index 3 is "0" and index 8 is "-50". Any other device name leaves the
                // combo unchanged.
                if (GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    combopreanp.SelectedIndex = GlobalVar.FrontendIdx;
                }
                else if (GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                    combopreanp.Items.Clear();
                    combopreanp.Items.AddRange(new object[]
                        {
                            "30","20","10","0","-10","-20","-30","-40","-50"
                        });
                    combopreanp.SelectedIndex = GlobalVar.EncodeHwRefLevForTek();
                    lblPreamplOn.Text = "Hw Ref Lev [dB]";
                }



                checkBoxNewMeasConfirm.Checked = GlobalVar.cfgNewMeasConfirm;
                chkEnableGPS.Checked = GlobalVar.EnableGpsPowerOn;


                // Entries 0, 1 and 2 of each SubReciverUi array go to sub receivers 1, 2 and 3, so
                // each array needs at least three entries.
                chkSubEnable1.Checked = GlobalVar.SubReciverUi.isActive[0];
                chkSubEnable2.Checked = GlobalVar.SubReciverUi.isActive[1];
                chkSubEnable3.Checked = GlobalVar.SubReciverUi.isActive[2];

                txtFreqSub1.Text = GlobalVar.FormatCenterFreq(GlobalVar.SubReciverUi.tuningFreq[0]);
                txtFreqSub2.Text = GlobalVar.FormatCenterFreq(GlobalVar.SubReciverUi.tuningFreq[1]);
                txtFreqSub3.Text = GlobalVar.FormatCenterFreq(GlobalVar.SubReciverUi.tuningFreq[2]);

                // Each stored index must fall within the bandwidth list bound above; an index past
                // the end throws and ends the loading.
                comboCPbwSub1.SelectedIndex = (int)GlobalVar.SubReciverUi.BwIdx[0];
                comboCPbwSub2.SelectedIndex = (int)GlobalVar.SubReciverUi.BwIdx[1];
                comboCPbwSub3.SelectedIndex = (int)GlobalVar.SubReciverUi.BwIdx[2];

                ChkEnTrig1.Checked = GlobalVar.SubReciverUi.TrigEnable[0];
                ChkEnTrig2.Checked = GlobalVar.SubReciverUi.TrigEnable[1];
                ChkEnTrig3.Checked = GlobalVar.SubReciverUi.TrigEnable[2];

                // A NumericUpDown throws when given a value outside its Minimum and Maximum, so a
                // stored trigger level outside the designer range ends the loading.
                numTrig1.Value = (decimal)GlobalVar.SubReciverUi.TrigValue[0];
                numTrig2.Value = (decimal)GlobalVar.SubReciverUi.TrigValue[1];
                numTrig3.Value = (decimal)GlobalVar.SubReciverUi.TrigValue[2];


                // Cleared first so a repeated InitSetup does not add the time list twice.
                comboCPTimeSub1.Items.Clear();
                comboCPTimeSub2.Items.Clear();
                comboCPTimeSub3.Items.Clear();
                comboTrigTimeot1.Items.Clear();
                comboTrigTimeot2.Items.Clear();
                comboTrigTimeot3.Items.Clear();
                // All six combos get the same CP_TimeList entries in the same order, so CP_TimeSub
                // and TrigTimeout are positions in CP_TimeList.
                for (int i = 0; i < GlobalVar.CP_TimeList.Length; i++)
                {
                    comboCPTimeSub1.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                    comboCPTimeSub2.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                    comboCPTimeSub3.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                    comboTrigTimeot1.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                    comboTrigTimeot2.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                    comboTrigTimeot3.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                }
                comboCPTimeSub1.SelectedIndex = (int)GlobalVar.SubReciverUi.CP_TimeSub[0];
                comboCPTimeSub2.SelectedIndex = (int)GlobalVar.SubReciverUi.CP_TimeSub[1];
                comboCPTimeSub3.SelectedIndex = (int)GlobalVar.SubReciverUi.CP_TimeSub[2];

                comboTrigTimeot1.SelectedIndex = (int)GlobalVar.SubReciverUi.TrigTimeout[0];
                comboTrigTimeot2.SelectedIndex = (int)GlobalVar.SubReciverUi.TrigTimeout[1];
                comboTrigTimeot3.SelectedIndex = (int)GlobalVar.SubReciverUi.TrigTimeout[2];








                // Selecting an index in an empty combo would throw, so both the selection and the
                // main form's bandwidth update are skipped while the bandwidth table is empty.
                if (comboCPbw.Items.Count > 0)
                {
                    comboCPbw.SelectedIndex = GlobalVar.BwFilterIdx.UiVal;
                    reffMain.ChangeCPbwForm(GlobalVar.BwFilterIdx.UiVal);
                }
                // Only in mode 0, the mode where the tuning inputs are unlocked above, are the
                // stored center frequency, channel and span sent to the main form.
                if (GlobalVar.dllAcquisitionMode.UiVal == 0)
                {
                    reffMain.SetFreqCenterFormCb(GlobalVar.FormatCenterFreq(GlobalVar.CenterFreqManual.UiVal), false, false);
                    reffMain.SetChannelCenterForm(GlobalVar.TetraChannel.UiVal);
                    string span = GlobalVar.GloabalSpan.UiVal.ToString();
                    // Two stored spans are shown under a rounder value: 1025000 becomes "1000000"
                    // and 5025000 becomes "5000000". Any other span is passed as its own text, for
                    // example 200000 as "200000".
                    if (GlobalVar.GloabalSpan.UiVal == 1025000) span = "1000000";
                    else if (GlobalVar.GloabalSpan.UiVal == 5025000) span = "5000000";
                    reffMain.SetSpanFormCb(span, false);
                }


                // The selected index is a position in CP_TimeList and must be less than its
                // length.
                comboCPTime.Items.Clear();
                for (int i = 0; i < GlobalVar.CP_TimeList.Length; i++) comboCPTime.Items.Add(GlobalVar.CP_TimeList[i].ToString());
                comboCPTime.SelectedIndex = GlobalVar.CP_Time.UiVal;



                comboCPModeType.Items.Clear();
                for (int i = 0; i < GlobalVar.CP_ModeTypeList.Length; i++) comboCPModeType.Items.Add(GlobalVar.CP_ModeTypeList[i]);
                // The mode type value is cast to int and used as a position in CP_ModeTypeList.
                comboCPModeType.SelectedIndex = (int)GlobalVar.CP_ModeType;


                // Written before the DEGpan check further down, so this box shows the stored step
                // even when that check replaces it.
                txtStepDeg.Text = GlobalVar.CP_StepDeg.UiVal.ToString();



                txtStep.Text = GlobalVar.FrequencyStep.UiVal.ToString();
                comboUnitStep.Text = GlobalVar.FrequencyStepUnit;


                chkAntennaOffset.Checked = GlobalVar.EnableAntennaFact;


                maskedTextBoxCamIpAddress.Text = GlobalVar.cfgCameraIpAddress;
                checkBoxUseCamera.Checked = GlobalVar.cfgUseCamera;


                // Must lie within the NumericUpDown range, or the assignment throws.
                numRefreshTime.Value = GlobalVar.UIResfreshTime.UiVal;
                
                checFreqCorr.Checked=GlobalVar.AutoCorrectionFreq;

                #region scan option
                // Neighbour search selects slow scan, loads SlowScanTime and lets the user edit
                // it. Otherwise fast scan is selected, FastScanTime is loaded and the time box is
                // locked. Both radio buttons are set in each branch.
                if (GlobalVar.NeighboursSearch)
                {
                    radioFastScan.Checked = false;
                    radioSlowScan.Checked = true;
                    numericAnalyzeTimeScan.Value = GlobalVar.SlowScanTime;
                    numericAnalyzeTimeScan.Enabled = true;
                }
                else
                {
                    radioFastScan.Checked = true;
                    radioSlowScan.Checked = false;
                    numericAnalyzeTimeScan.Value = GlobalVar.FastScanTime;
                    numericAnalyzeTimeScan.Enabled = false;
                }
                #endregion                

                // Shown with two decimals in the current culture, for example -95 as "-95.00".
                double s = Convert.ToDouble(GlobalVar.SogliaSweepMode.UiVal);
                txtSogliaSweepMode.Text = s.ToString("0.00");

                // A step not found in DEGpan is replaced in GlobalVar itself by the first DEGpan
                // entry, so the stored setting changes as well as the combo. For example, if 7 is
                // not in the array, the first entry is stored and shown.
                int idx = Array.IndexOf(GlobalVar.DEGpan, GlobalVar.CP_StepDeg.UiVal);
                if (idx < 0) GlobalVar.CP_StepDeg.UiVal = GlobalVar.DEGpan[0];
                comboStepDeg.Text = GlobalVar.CP_StepDeg.UiVal.ToString();

                // Only the CPsearch mode selects the threshold scan; any other mode selects the
                // channel list scan.
                if (GlobalVar.ModeSweepSearch == Sweep_Mode.CPsearch) radioScanSogliaCP.Checked = true;
                else radioScanList.Checked = true;
                txtListCh.Text = GlobalVar.ListaSweepCH;

                #region HeatMap
                // The four heat map thresholds fill four boxes, and the fifth label is built from
                // the fourth threshold: a value of -60 makes it read "Th 5 ≤-60". The five color
                // buttons show the five entries of IHC_ColorMap.
                sogliaMap0.Value = (decimal)GlobalVar.IHC_sogliaMap[0].UiVal;
                sogliaMap1.Value = (decimal)GlobalVar.IHC_sogliaMap[1].UiVal;
                sogliaMap2.Value = (decimal)GlobalVar.IHC_sogliaMap[2].UiVal;
                sogliaMap3.Value = (decimal)GlobalVar.IHC_sogliaMap[3].UiVal;
                lblTh5.Text="Th 5 ≤" + GlobalVar.IHC_sogliaMap[3].UiVal.ToString();

                btnChangeColor1.BackColor = GlobalVar.IHC_ColorMap[0];
                btnChangeColor2.BackColor = GlobalVar.IHC_ColorMap[1];
                btnChangeColor3.BackColor = GlobalVar.IHC_ColorMap[2];
                btnChangeColor4.BackColor = GlobalVar.IHC_ColorMap[3];
                btnChangeColor5.BackColor = GlobalVar.IHC_ColorMap[4];
                #endregion

                // The oscillator list always has the first two entries; the third, "PLL", is added
                // only when the main form's IsPPM returns true.
                comboXosc.Items.Clear();
                if (reffMain.IsPPM())
                {
                    comboXosc.Items.AddRange(new object[]
                        {
                            "XOSC1","XSCO2","PLL"
                        });
                }
                else
                {
                    comboXosc.Items.AddRange(new object[]
                        {
                            "XOSC1","XSCO2"
                        });
                }

                // These three controls show only in service mode, but the RSA306B step further
                // down hides them again on that device.
                comboXosc.Visible = (GlobalVar.ServiceMode);
                lblXosc.Visible = (GlobalVar.ServiceMode);
                chkPrefilOn.Visible = (GlobalVar.ServiceMode);
                // The rotor index, enable flag and COM port come from GlobalVar.rotor; the index
                // must be within the rotor combo's items.
                comboRotor.SelectedIndex = GlobalVar.rotor._rotIndex;
                chkRotor.Checked = GlobalVar.rotor._rotEnabled;
                comboCOMRot.Text = GlobalVar.rotor._rotCOM;
                // The receiver count is loaded only in service mode, the only mode in which its
                // group is shown.
                if (GlobalVar.ServiceMode)
                {
                    numericRXmun.Value = GlobalVar.MAXRX;
                    groupBoxAdvanced.Visible = true;
                }
                else {
                    groupBoxAdvanced.Visible = false;
                }


                // The front end controls are refreshed only when there is a front end work object.
                if (GlobalVar.FrontendWork != null) UpdateFrontEnd();

                chkAutomaticScreenShot.Checked = GlobalVar.AutomaticScreenshot;

                // Selects the language by id through the bound value, not by position in the list.
                comboLingua.SelectedValue = GlobalVar.idLanguage;
                chkDisableMainReciver.Checked = GlobalVar.DisableMainReceiverIHC;

                // Shows the path stored under the application key "pathOCTADB".
                lblPathOctaDb.Text = GlobalVar.GetAppValue("pathOCTADB");

                // The rotor panel and the advanced button show only in service mode.
                if (GlobalVar.ServiceMode)
                {
                    panelRotor.Visible = true;
                    btnAdvanced.Visible = true;
                }
                else
                {
                    panelRotor.Visible = false;
                    btnAdvanced.Visible = false;
                }
                // Runs after the service mode settings, so on RSA306B the prefilter, oscillator,
                // GPS and antenna selector controls stay hidden even in service mode.
                if (GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                        chkPrefilOn.Visible = false;
                        comboXosc.Visible = false;
                        lblXosc.Visible = false;
                        chkEnableGPS.Visible = false;
                        comboAntenna.Visible = false;
    }
    }
            catch (Exception ex)
            {
                // Only the message is kept in a local; the exception is not logged or rethrown, so
                // the caller is not told that loading stopped.
                string ciao = ex.Message;
            }
            // After the try block, so the flag is cleared both after a complete load and after a
            // failed one.
            inLoad = false;
        }


        /// <summary>
        /// Shows the six preset labels in the load combo, the save combo and the six preset
        /// buttons, and selects the current preset. A missing label is given a default name that is
        /// written back into GlobalVar.__lblPreset, so the default is kept there afterwards. Errors
        /// are logged through the main form with the "EXC" tag.
        /// </summary>
        void LoadPresetInfo()
        {
            try
            {
                // Cleared first so repeated calls do not add the labels twice.
                comboPreselLoad.Items.Clear();
                comboPreselSave.Items.Clear();


                // The count is fixed at six, so __lblPreset must have at least six entries.
                for (int idx = 0; idx < 6; idx++)
                {

                    // A null slot gets a 1-based name: slot 2 becomes "Preset3".
                    if (GlobalVar.__lblPreset[idx] == null)
                    {
                        GlobalVar.__lblPreset[idx] = "Preset" + (idx + 1).ToString();
                    }

                    comboPreselLoad.Items.Add(GlobalVar.__lblPreset[idx]);
                    comboPreselSave.Items.Add(GlobalVar.__lblPreset[idx]);
                }

                // The current preset index must be between 0 and 5, the positions added above.
                comboPreselLoad.SelectedIndex = GlobalVar.__indexPreset;
                comboPreselSave.SelectedIndex = GlobalVar.__indexPreset;
                // The name box starts with the selected preset's label; with index 0 and a null
                // stored label it shows "Preset1".
                txtLabelPreset.Text = comboPreselLoad.Text;


                // Buttons 1 to 6 show slots 0 to 5, so they always match the combo order.
                btnPreset1.Text = GlobalVar.__lblPreset[0];
                btnPreset2.Text = GlobalVar.__lblPreset[1];
                btnPreset3.Text = GlobalVar.__lblPreset[2];
                btnPreset4.Text = GlobalVar.__lblPreset[3];
                btnPreset5.Text = GlobalVar.__lblPreset[4];
                btnPreset6.Text = GlobalVar.__lblPreset[5];

            }
            catch (Exception ex)
            {
                // The log entry holds the method prefix, the message and the stack trace on a new
                // line.
                string Errore = "Form1 (LoadPresetInfo): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(Errore, "EXC");

            }

        }


    }
    }

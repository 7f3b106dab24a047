namespace DralaDex
{
    partial class ctlSetup
    {
        private void InitializeComponent()
        {
            this.lblSetup = new System.Windows.Forms.Label();
            this.groupMain = new System.Windows.Forms.GroupBox();
            this.lblCenterFreq = new System.Windows.Forms.Label();
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStep = new System.Windows.Forms.TextBox();
            this.comboUnitStep = new System.Windows.Forms.ComboBox();
            this.btnDecr = new System.Windows.Forms.Button();
            this.btnIncr = new System.Windows.Forms.Button();
            this.lblSapn = new System.Windows.Forms.Label();
            this.comboSpan = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCPbw = new System.Windows.Forms.Label();
            this.comboCPbw = new System.Windows.Forms.ComboBox();
            this.lblchannel = new System.Windows.Forms.Label();
            this.numCH = new System.Windows.Forms.NumericUpDown();
            this.btnCF = new System.Windows.Forms.Button();
            this.checFreqCorr = new System.Windows.Forms.CheckBox();
            this.lblClipCPgrid = new System.Windows.Forms.Label();
            this.groupCPsetting = new System.Windows.Forms.GroupBox();
            this.lblTimeCP = new System.Windows.Forms.Label();
            this.comboCPTime = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lblModeCPsave = new System.Windows.Forms.Label();
            this.comboCPModeType = new System.Windows.Forms.ComboBox();
            this.lblDegStep = new System.Windows.Forms.Label();
            this.comboStepDeg = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtStepDeg = new System.Windows.Forms.TextBox();
            this.grpAntenna = new System.Windows.Forms.GroupBox();
            this.lblSelAntenna = new System.Windows.Forms.Label();
            this.comboAnt = new System.Windows.Forms.ComboBox();
            this.buttonAddAnt = new System.Windows.Forms.Button();
            this.buttonEditAntenna = new System.Windows.Forms.Button();
            this.chkAntennaOffset = new System.Windows.Forms.CheckBox();
            this.lblWarningAntenne = new System.Windows.Forms.Label();
            this.panelRotor = new System.Windows.Forms.Panel();
            this.chkRotor = new System.Windows.Forms.CheckBox();
            this.comboRotor = new System.Windows.Forms.ComboBox();
            this.labelCOM = new System.Windows.Forms.Label();
            this.comboCOMRot = new System.Windows.Forms.ComboBox();
            this.lblRot = new System.Windows.Forms.Label();
            this.groupFrontEnd = new System.Windows.Forms.GroupBox();
            this.lblPreamplOn = new System.Windows.Forms.Label();
            this.combopreanp = new System.Windows.Forms.ComboBox();
            this.lblXosc = new System.Windows.Forms.Label();
            this.comboXosc = new System.Windows.Forms.ComboBox();
            this.chkPrefilOn = new System.Windows.Forms.CheckBox();
            this.comboAntenna = new System.Windows.Forms.ComboBox();
            this.chkEnableGPS = new System.Windows.Forms.CheckBox();
            this.grpSubReciver1 = new System.Windows.Forms.GroupBox();
            this.chkSubEnable1 = new System.Windows.Forms.CheckBox();
            this.lblCenterFreqSub1 = new System.Windows.Forms.Label();
            this.txtFreqSub1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblCPbwSub1 = new System.Windows.Forms.Label();
            this.comboCPbwSub1 = new System.Windows.Forms.ComboBox();
            this.lblTimeCP1 = new System.Windows.Forms.Label();
            this.comboCPTimeSub1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkEnTrig1 = new System.Windows.Forms.CheckBox();
            this.lblTimeoutTrig1 = new System.Windows.Forms.Label();
            this.comboTrigTimeot1 = new System.Windows.Forms.ComboBox();
            this.lblSec1 = new System.Windows.Forms.Label();
            this.lbldbm1 = new System.Windows.Forms.Label();
            this.numTrig1 = new System.Windows.Forms.NumericUpDown();
            this.grpSubReciver2 = new System.Windows.Forms.GroupBox();
            this.chkSubEnable2 = new System.Windows.Forms.CheckBox();
            this.lblCenterFreqSub2 = new System.Windows.Forms.Label();
            this.txtFreqSub2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCPbwSub2 = new System.Windows.Forms.Label();
            this.comboCPbwSub2 = new System.Windows.Forms.ComboBox();
            this.lblTimeCP2 = new System.Windows.Forms.Label();
            this.comboCPTimeSub2 = new System.Windows.Forms.ComboBox();
            this.lblSecond2 = new System.Windows.Forms.Label();
            this.ChkEnTrig2 = new System.Windows.Forms.CheckBox();
            this.lblTimeoutTrig2 = new System.Windows.Forms.Label();
            this.comboTrigTimeot2 = new System.Windows.Forms.ComboBox();
            this.lblSec2 = new System.Windows.Forms.Label();
            this.lbldbm2 = new System.Windows.Forms.Label();
            this.numTrig2 = new System.Windows.Forms.NumericUpDown();
            this.grpSubReciver3 = new System.Windows.Forms.GroupBox();
            this.chkSubEnable3 = new System.Windows.Forms.CheckBox();
            this.lblCenterFreqSub3 = new System.Windows.Forms.Label();
            this.txtFreqSub3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCPbwSub3 = new System.Windows.Forms.Label();
            this.comboCPbwSub3 = new System.Windows.Forms.ComboBox();
            this.lblTimeCP3 = new System.Windows.Forms.Label();
            this.comboCPTimeSub3 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ChkEnTrig3 = new System.Windows.Forms.CheckBox();
            this.lblTimeoutTrig3 = new System.Windows.Forms.Label();
            this.comboTrigTimeot3 = new System.Windows.Forms.ComboBox();
            this.lblSec3 = new System.Windows.Forms.Label();
            this.lbldbm3 = new System.Windows.Forms.Label();
            this.numTrig3 = new System.Windows.Forms.NumericUpDown();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupScanRule = new System.Windows.Forms.GroupBox();
            this.radioScanSogliaCP = new System.Windows.Forms.RadioButton();
            this.txtSogliaSweepMode = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.radioScanList = new System.Windows.Forms.RadioButton();
            this.txtListCh = new System.Windows.Forms.TextBox();
            this.groupSCAN = new System.Windows.Forms.GroupBox();
            this.radioFastScan = new System.Windows.Forms.RadioButton();
            this.radioSlowScan = new System.Windows.Forms.RadioButton();
            this.lblTimeoutScan = new System.Windows.Forms.Label();
            this.numericAnalyzeTimeScan = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.chkTetraLogManual = new System.Windows.Forms.CheckBox();
            this.chkNeigh = new System.Windows.Forms.CheckBox();
            this.chkMCCH = new System.Windows.Forms.CheckBox();
            this.comboDivTetra = new System.Windows.Forms.ComboBox();
            this.txtRefLevTetra = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.groupMapSet = new System.Windows.Forms.GroupBox();
            this.checkBoxUseCamera = new System.Windows.Forms.CheckBox();
            this.lblIPcamera = new System.Windows.Forms.Label();
            this.maskedTextBoxCamIpAddress = new System.Windows.Forms.TextBox();
            this.checkBoxNewMeasConfirm = new System.Windows.Forms.CheckBox();
            this.lblCPsoglia = new System.Windows.Forms.Label();
            this.lblRedTreshold = new System.Windows.Forms.Label();
            this.lblS1 = new System.Windows.Forms.Label();
            this.sogliaMap0 = new System.Windows.Forms.NumericUpDown();
            this.lblTh1 = new System.Windows.Forms.Label();
            this.btnChangeColor1 = new System.Windows.Forms.Button();
            this.lblS2 = new System.Windows.Forms.Label();
            this.sogliaMap1 = new System.Windows.Forms.NumericUpDown();
            this.lblTh2 = new System.Windows.Forms.Label();
            this.btnChangeColor2 = new System.Windows.Forms.Button();
            this.lblS3 = new System.Windows.Forms.Label();
            this.sogliaMap2 = new System.Windows.Forms.NumericUpDown();
            this.lblTh3 = new System.Windows.Forms.Label();
            this.btnChangeColor3 = new System.Windows.Forms.Button();
            this.lblS4 = new System.Windows.Forms.Label();
            this.sogliaMap3 = new System.Windows.Forms.NumericUpDown();
            this.lblTh4 = new System.Windows.Forms.Label();
            this.btnChangeColor4 = new System.Windows.Forms.Button();
            this.lblTh5 = new System.Windows.Forms.Label();
            this.btnChangeColor5 = new System.Windows.Forms.Button();
            this.groupPreset = new System.Windows.Forms.GroupBox();
            this.lblPresetInfo = new System.Windows.Forms.Label();
            this.btnPreset1 = new System.Windows.Forms.Button();
            this.btnPreset2 = new System.Windows.Forms.Button();
            this.btnPreset3 = new System.Windows.Forms.Button();
            this.btnPreset4 = new System.Windows.Forms.Button();
            this.btnPreset5 = new System.Windows.Forms.Button();
            this.btnPreset6 = new System.Windows.Forms.Button();
            this.lblPresetSave = new System.Windows.Forms.Label();
            this.txtLabelPreset = new System.Windows.Forms.TextBox();
            this.comboPreselLoad = new System.Windows.Forms.ComboBox();
            this.comboPreselSave = new System.Windows.Forms.ComboBox();
            this.fixpreset1 = new System.Windows.Forms.Button();
            this.fixpreset2 = new System.Windows.Forms.Button();
            this.fixpreset3 = new System.Windows.Forms.Button();
            this.fixpreset4 = new System.Windows.Forms.Button();
            this.groupGeneral = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.comboLingua = new System.Windows.Forms.ComboBox();
            this.chkAutomaticScreenShot = new System.Windows.Forms.CheckBox();
            this.chkDisableMainReciver = new System.Windows.Forms.CheckBox();
            this.groupSystem = new System.Windows.Forms.GroupBox();
            this.lblrefreshTime = new System.Windows.Forms.Label();
            this.numRefreshTime = new System.Windows.Forms.NumericUpDown();
            this.lblPathOcta = new System.Windows.Forms.Label();
            this.lblPathOctaDb = new System.Windows.Forms.Label();
            this.lblExecDbBak = new System.Windows.Forms.Label();
            this.btnBackup = new System.Windows.Forms.Button();
            this.groupBoxAdvanced = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericRXmun = new System.Windows.Forms.NumericUpDown();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.chkDebugFifo = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupRecPlay = new System.Windows.Forms.GroupBox();
            this.chkRECPlay = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCH)).BeginInit();
            this.groupCPsetting.SuspendLayout();
            this.grpAntenna.SuspendLayout();
            this.panelRotor.SuspendLayout();
            this.groupFrontEnd.SuspendLayout();
            this.grpSubReciver1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig1)).BeginInit();
            this.grpSubReciver2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig2)).BeginInit();
            this.grpSubReciver3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig3)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.groupScanRule.SuspendLayout();
            this.groupSCAN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnalyzeTimeScan)).BeginInit();
            this.groupMapSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap3)).BeginInit();
            this.groupPreset.SuspendLayout();
            this.groupGeneral.SuspendLayout();
            this.groupSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshTime)).BeginInit();
            this.groupBoxAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRXmun)).BeginInit();
            this.groupRecPlay.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblSetup.Location = new System.Drawing.Point(10, 5);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Text = "Setup";
            // 
            // groupMain
            // 
            this.groupMain.Controls.Add(this.lblCenterFreq);
            this.groupMain.Controls.Add(this.txtFreq);
            this.groupMain.Controls.Add(this.label3);
            this.groupMain.Controls.Add(this.label5);
            this.groupMain.Controls.Add(this.txtStep);
            this.groupMain.Controls.Add(this.comboUnitStep);
            this.groupMain.Controls.Add(this.btnDecr);
            this.groupMain.Controls.Add(this.btnIncr);
            this.groupMain.Controls.Add(this.lblSapn);
            this.groupMain.Controls.Add(this.comboSpan);
            this.groupMain.Controls.Add(this.label2);
            this.groupMain.Controls.Add(this.lblCPbw);
            this.groupMain.Controls.Add(this.comboCPbw);
            this.groupMain.Controls.Add(this.lblchannel);
            this.groupMain.Controls.Add(this.numCH);
            this.groupMain.Controls.Add(this.btnCF);
            this.groupMain.Controls.Add(this.checFreqCorr);
            this.groupMain.Controls.Add(this.lblClipCPgrid);
            this.groupMain.Location = new System.Drawing.Point(10, 35);
            this.groupMain.Name = "groupMain";
            this.groupMain.Size = new System.Drawing.Size(320, 205);
            this.groupMain.Text = "Main Receiver";
            this.groupMain.Enter += new System.EventHandler(this.groupMain_Enter);
            // 
            // lblCenterFreq
            // 
            this.lblCenterFreq.AutoSize = true;
            this.lblCenterFreq.Location = new System.Drawing.Point(10, 25);
            this.lblCenterFreq.Name = "lblCenterFreq";
            this.lblCenterFreq.Text = "Center Frequency";
            // 
            // txtFreq
            // 
            this.txtFreq.Location = new System.Drawing.Point(130, 22);
            this.txtFreq.Name = "txtFreq";
            this.txtFreq.Size = new System.Drawing.Size(110, 23);
            this.txtFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFreq_KeyDown);
            this.txtFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFreq_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(245, 25);
            this.label3.Name = "label3";
            this.label3.Text = "MHz";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 55);
            this.label5.Name = "label5";
            this.label5.Text = "Step";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(130, 52);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(60, 23);
            this.txtStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStep_KeyDown);
            this.txtStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStep_KeyPress);
            // 
            // comboUnitStep
            // 
            this.comboUnitStep.Items.AddRange(new object[] { "Hz", "kHz", "MHz" });
            this.comboUnitStep.Location = new System.Drawing.Point(195, 52);
            this.comboUnitStep.Name = "comboUnitStep";
            this.comboUnitStep.Size = new System.Drawing.Size(55, 23);
            this.comboUnitStep.SelectedIndexChanged += new System.EventHandler(this.comboUnitStep_SelectedIndexChanged);
            // 
            // btnDecr
            // 
            this.btnDecr.Location = new System.Drawing.Point(255, 51);
            this.btnDecr.Name = "btnDecr";
            this.btnDecr.Size = new System.Drawing.Size(27, 25);
            this.btnDecr.Text = "-";
            this.btnDecr.Click += new System.EventHandler(this.btnDecr_Click);
            // 
            // btnIncr
            // 
            this.btnIncr.Location = new System.Drawing.Point(285, 51);
            this.btnIncr.Name = "btnIncr";
            this.btnIncr.Size = new System.Drawing.Size(27, 25);
            this.btnIncr.Text = "+";
            this.btnIncr.Click += new System.EventHandler(this.btnIncr_Click);
            // 
            // lblSapn
            // 
            this.lblSapn.AutoSize = true;
            this.lblSapn.Location = new System.Drawing.Point(10, 85);
            this.lblSapn.Name = "lblSapn";
            this.lblSapn.Text = "Span";
            // 
            // comboSpan
            // 
            this.comboSpan.Items.AddRange(new object[] { "25000", "50000", "100000", "150000", "250000", "500000", "1000000", "2500000", "5000000" });
            this.comboSpan.Location = new System.Drawing.Point(130, 82);
            this.comboSpan.Name = "comboSpan";
            this.comboSpan.Size = new System.Drawing.Size(110, 23);
            this.comboSpan.SelectedIndexChanged += new System.EventHandler(this.comboSpan_SelectedIndexChanged);
            this.comboSpan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboSpan_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(245, 85);
            this.label2.Name = "label2";
            this.label2.Text = "Hz";
            // 
            // lblCPbw
            // 
            this.lblCPbw.AutoSize = true;
            this.lblCPbw.Location = new System.Drawing.Point(10, 115);
            this.lblCPbw.Name = "lblCPbw";
            this.lblCPbw.Text = "CP Bandwith";
            // 
            // comboCPbw
            // 
            this.comboCPbw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPbw.Location = new System.Drawing.Point(130, 112);
            this.comboCPbw.Name = "comboCPbw";
            this.comboCPbw.Size = new System.Drawing.Size(180, 23);
            this.comboCPbw.SelectedIndexChanged += new System.EventHandler(this.comboCPbw_SelectedIndexChanged);
            // 
            // lblchannel
            // 
            this.lblchannel.AutoSize = true;
            this.lblchannel.Location = new System.Drawing.Point(10, 145);
            this.lblchannel.Name = "lblchannel";
            this.lblchannel.Text = "Channel";
            // 
            // numCH
            // 
            this.numCH.Location = new System.Drawing.Point(130, 142);
            this.numCH.Maximum = new decimal(new int[] { 3999, 0, 0, 0 });
            this.numCH.Name = "numCH";
            this.numCH.Size = new System.Drawing.Size(70, 23);
            this.numCH.ValueChanged += new System.EventHandler(this.numCH_ValueChanged);
            // 
            // btnCF
            // 
            this.btnCF.Location = new System.Drawing.Point(205, 141);
            this.btnCF.Name = "btnCF";
            this.btnCF.Size = new System.Drawing.Size(40, 25);
            this.btnCF.Text = "CF";
            this.btnCF.Click += new System.EventHandler(this.btnCF_Click);
            // 
            // checFreqCorr
            // 
            this.checFreqCorr.AutoSize = true;
            this.checFreqCorr.Location = new System.Drawing.Point(10, 172);
            this.checFreqCorr.Name = "checFreqCorr";
            this.checFreqCorr.Text = "Freq Correction";
            this.checFreqCorr.CheckedChanged += new System.EventHandler(this.checFreqCorr_CheckedChanged);
            // 
            // lblClipCPgrid
            // 
            this.lblClipCPgrid.AutoSize = true;
            this.lblClipCPgrid.Location = new System.Drawing.Point(200, 175);
            this.lblClipCPgrid.Name = "lblClipCPgrid";
            this.lblClipCPgrid.Visible = false;
            // 
            // groupCPsetting
            // 
            this.groupCPsetting.Controls.Add(this.lblTimeCP);
            this.groupCPsetting.Controls.Add(this.comboCPTime);
            this.groupCPsetting.Controls.Add(this.label17);
            this.groupCPsetting.Controls.Add(this.lblModeCPsave);
            this.groupCPsetting.Controls.Add(this.comboCPModeType);
            this.groupCPsetting.Controls.Add(this.lblDegStep);
            this.groupCPsetting.Controls.Add(this.comboStepDeg);
            this.groupCPsetting.Controls.Add(this.label6);
            this.groupCPsetting.Controls.Add(this.txtStepDeg);
            this.groupCPsetting.Location = new System.Drawing.Point(10, 250);
            this.groupCPsetting.Name = "groupCPsetting";
            this.groupCPsetting.Size = new System.Drawing.Size(320, 115);
            this.groupCPsetting.Text = "CP Settings";
            // 
            // lblTimeCP
            // 
            this.lblTimeCP.AutoSize = true;
            this.lblTimeCP.Location = new System.Drawing.Point(10, 25);
            this.lblTimeCP.Name = "lblTimeCP";
            this.lblTimeCP.Text = "Time Save";
            // 
            // comboCPTime
            // 
            this.comboCPTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPTime.Location = new System.Drawing.Point(130, 22);
            this.comboCPTime.Name = "comboCPTime";
            this.comboCPTime.Size = new System.Drawing.Size(80, 23);
            this.comboCPTime.SelectedIndexChanged += new System.EventHandler(this.comboCPTime_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(215, 25);
            this.label17.Name = "label17";
            this.label17.Text = "sec";
            // 
            // lblModeCPsave
            // 
            this.lblModeCPsave.AutoSize = true;
            this.lblModeCPsave.Location = new System.Drawing.Point(10, 55);
            this.lblModeCPsave.Name = "lblModeCPsave";
            this.lblModeCPsave.Text = "Mode Save";
            // 
            // comboCPModeType
            // 
            this.comboCPModeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPModeType.Location = new System.Drawing.Point(130, 52);
            this.comboCPModeType.Name = "comboCPModeType";
            this.comboCPModeType.Size = new System.Drawing.Size(120, 23);
            this.comboCPModeType.SelectedIndexChanged += new System.EventHandler(this.comboCPModeType_SelectedIndexChanged);
            // 
            // lblDegStep
            // 
            this.lblDegStep.AutoSize = true;
            this.lblDegStep.Location = new System.Drawing.Point(10, 85);
            this.lblDegStep.Name = "lblDegStep";
            this.lblDegStep.Text = "Degree Step";
            // 
            // comboStepDeg
            // 
            this.comboStepDeg.Items.AddRange(new object[] { "15", "30" });
            this.comboStepDeg.Location = new System.Drawing.Point(130, 82);
            this.comboStepDeg.Name = "comboStepDeg";
            this.comboStepDeg.Size = new System.Drawing.Size(80, 23);
            this.comboStepDeg.SelectedIndexChanged += new System.EventHandler(this.comboStepDeg_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(215, 85);
            this.label6.Name = "label6";
            this.label6.Text = "°";
            // 
            // txtStepDeg
            // 
            this.txtStepDeg.Location = new System.Drawing.Point(240, 82);
            this.txtStepDeg.Name = "txtStepDeg";
            this.txtStepDeg.Size = new System.Drawing.Size(50, 23);
            this.txtStepDeg.Visible = false;
            this.txtStepDeg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStepDeg_KeyDown);
            // 
            // grpAntenna
            // 
            this.grpAntenna.Controls.Add(this.lblSelAntenna);
            this.grpAntenna.Controls.Add(this.comboAnt);
            this.grpAntenna.Controls.Add(this.buttonAddAnt);
            this.grpAntenna.Controls.Add(this.buttonEditAntenna);
            this.grpAntenna.Controls.Add(this.chkAntennaOffset);
            this.grpAntenna.Controls.Add(this.lblWarningAntenne);
            this.grpAntenna.Controls.Add(this.panelRotor);
            this.grpAntenna.Location = new System.Drawing.Point(10, 375);
            this.grpAntenna.Name = "grpAntenna";
            this.grpAntenna.Size = new System.Drawing.Size(320, 195);
            this.grpAntenna.Text = "Antenna Settings";
            // 
            // lblSelAntenna
            // 
            this.lblSelAntenna.AutoSize = true;
            this.lblSelAntenna.Location = new System.Drawing.Point(10, 25);
            this.lblSelAntenna.Name = "lblSelAntenna";
            this.lblSelAntenna.Text = "Antenna Select";
            this.lblSelAntenna.Click += new System.EventHandler(this.lblSelAntenna_Click);
            // 
            // comboAnt
            // 
            this.comboAnt.Location = new System.Drawing.Point(130, 22);
            this.comboAnt.Name = "comboAnt";
            this.comboAnt.Size = new System.Drawing.Size(180, 23);
            this.comboAnt.SelectedIndexChanged += new System.EventHandler(this.comboAnt_SelectedIndexChanged);
            // 
            // buttonAddAnt
            // 
            this.buttonAddAnt.Location = new System.Drawing.Point(130, 52);
            this.buttonAddAnt.Name = "buttonAddAnt";
            this.buttonAddAnt.Size = new System.Drawing.Size(85, 27);
            this.buttonAddAnt.Text = "Insert";
            this.buttonAddAnt.Click += new System.EventHandler(this.buttonAddAnt_Click);
            // 
            // buttonEditAntenna
            // 
            this.buttonEditAntenna.Location = new System.Drawing.Point(225, 52);
            this.buttonEditAntenna.Name = "buttonEditAntenna";
            this.buttonEditAntenna.Size = new System.Drawing.Size(85, 27);
            this.buttonEditAntenna.Text = "Modify";
            this.buttonEditAntenna.Click += new System.EventHandler(this.buttonEditAntenna_Click);
            // 
            // chkAntennaOffset
            // 
            this.chkAntennaOffset.AutoSize = true;
            this.chkAntennaOffset.Location = new System.Drawing.Point(10, 85);
            this.chkAntennaOffset.Name = "chkAntennaOffset";
            this.chkAntennaOffset.Text = "Offset Enable";
            this.chkAntennaOffset.CheckedChanged += new System.EventHandler(this.chkAntennaOffset_CheckedChanged);
            // 
            // lblWarningAntenne
            // 
            this.lblWarningAntenne.ForeColor = System.Drawing.Color.Red;
            this.lblWarningAntenne.Location = new System.Drawing.Point(10, 110);
            this.lblWarningAntenne.Name = "lblWarningAntenne";
            this.lblWarningAntenne.Size = new System.Drawing.Size(300, 18);
            this.lblWarningAntenne.Visible = false;
            // 
            // panelRotor
            // 
            this.panelRotor.Controls.Add(this.chkRotor);
            this.panelRotor.Controls.Add(this.comboRotor);
            this.panelRotor.Controls.Add(this.labelCOM);
            this.panelRotor.Controls.Add(this.comboCOMRot);
            this.panelRotor.Controls.Add(this.lblRot);
            this.panelRotor.Location = new System.Drawing.Point(5, 132);
            this.panelRotor.Name = "panelRotor";
            this.panelRotor.Size = new System.Drawing.Size(310, 58);
            this.panelRotor.Visible = false;
            // 
            // chkRotor
            // 
            this.chkRotor.AutoSize = true;
            this.chkRotor.Location = new System.Drawing.Point(5, 5);
            this.chkRotor.Name = "chkRotor";
            this.chkRotor.Text = "Enable Rotor";
            this.chkRotor.CheckedChanged += new System.EventHandler(this.chkRotor_CheckedChanged);
            // 
            // comboRotor
            // 
            this.comboRotor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRotor.Items.AddRange(new object[] { "No Rotor", "COM Rotor" });
            this.comboRotor.Location = new System.Drawing.Point(125, 3);
            this.comboRotor.Name = "comboRotor";
            this.comboRotor.Size = new System.Drawing.Size(90, 23);
            this.comboRotor.SelectedIndexChanged += new System.EventHandler(this.comboRotor_SelectedIndexChanged);
            // 
            // labelCOM
            // 
            this.labelCOM.AutoSize = true;
            this.labelCOM.Location = new System.Drawing.Point(218, 6);
            this.labelCOM.Name = "labelCOM";
            this.labelCOM.Text = "COM";
            this.labelCOM.Visible = false;
            // 
            // comboCOMRot
            // 
            this.comboCOMRot.Location = new System.Drawing.Point(250, 3);
            this.comboCOMRot.Name = "comboCOMRot";
            this.comboCOMRot.Size = new System.Drawing.Size(55, 23);
            this.comboCOMRot.Visible = false;
            // 
            // lblRot
            // 
            this.lblRot.Location = new System.Drawing.Point(5, 33);
            this.lblRot.Name = "lblRot";
            this.lblRot.Size = new System.Drawing.Size(300, 18);
            // 
            // groupFrontEnd
            // 
            this.groupFrontEnd.Controls.Add(this.lblPreamplOn);
            this.groupFrontEnd.Controls.Add(this.combopreanp);
            this.groupFrontEnd.Controls.Add(this.lblXosc);
            this.groupFrontEnd.Controls.Add(this.comboXosc);
            this.groupFrontEnd.Controls.Add(this.chkPrefilOn);
            this.groupFrontEnd.Controls.Add(this.comboAntenna);
            this.groupFrontEnd.Controls.Add(this.chkEnableGPS);
            this.groupFrontEnd.Location = new System.Drawing.Point(10, 580);
            this.groupFrontEnd.Name = "groupFrontEnd";
            this.groupFrontEnd.Size = new System.Drawing.Size(320, 140);
            this.groupFrontEnd.Text = "Front End";
            // 
            // lblPreamplOn
            // 
            this.lblPreamplOn.AutoSize = true;
            this.lblPreamplOn.Location = new System.Drawing.Point(10, 25);
            this.lblPreamplOn.Name = "lblPreamplOn";
            this.lblPreamplOn.Text = "Preamplifier";
            // 
            // combopreanp
            // 
            this.combopreanp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combopreanp.Items.AddRange(new object[] { "Preamplifier", "0 dB", "Attenuator" });
            this.combopreanp.Location = new System.Drawing.Point(130, 22);
            this.combopreanp.Name = "combopreanp";
            this.combopreanp.Size = new System.Drawing.Size(120, 23);
            this.combopreanp.SelectedIndexChanged += new System.EventHandler(this.combopreanp_SelectedIndexChanged);
            // 
            // lblXosc
            // 
            this.lblXosc.AutoSize = true;
            this.lblXosc.Location = new System.Drawing.Point(10, 55);
            this.lblXosc.Name = "lblXosc";
            this.lblXosc.Text = "Xoscillator";
            // 
            // comboXosc
            // 
            this.comboXosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboXosc.Location = new System.Drawing.Point(130, 52);
            this.comboXosc.Name = "comboXosc";
            this.comboXosc.Size = new System.Drawing.Size(90, 23);
            this.comboXosc.SelectedIndexChanged += new System.EventHandler(this.comboXosc_SelectedIndexChanged);
            // 
            // chkPrefilOn
            // 
            this.chkPrefilOn.AutoSize = true;
            this.chkPrefilOn.Location = new System.Drawing.Point(10, 82);
            this.chkPrefilOn.Name = "chkPrefilOn";
            this.chkPrefilOn.Text = "Prefilter ON/OFF";
            this.chkPrefilOn.CheckedChanged += new System.EventHandler(this.chkPrefilOn_CheckedChanged);
            // 
            // comboAntenna
            // 
            this.comboAntenna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAntenna.Location = new System.Drawing.Point(190, 80);
            this.comboAntenna.Name = "comboAntenna";
            this.comboAntenna.Size = new System.Drawing.Size(120, 23);
            this.comboAntenna.SelectedIndexChanged += new System.EventHandler(this.comboAntenna_SelectedIndexChanged);
            // 
            // chkEnableGPS
            // 
            this.chkEnableGPS.AutoSize = true;
            this.chkEnableGPS.Location = new System.Drawing.Point(10, 110);
            this.chkEnableGPS.Name = "chkEnableGPS";
            this.chkEnableGPS.Text = "Enable Gps Antenna";
            this.chkEnableGPS.CheckedChanged += new System.EventHandler(this.chkEnableGPS_CheckedChanged);
            // 
            // grpSubReciver1
            // 
            this.grpSubReciver1.Controls.Add(this.chkSubEnable1);
            this.grpSubReciver1.Controls.Add(this.lblCenterFreqSub1);
            this.grpSubReciver1.Controls.Add(this.txtFreqSub1);
            this.grpSubReciver1.Controls.Add(this.label19);
            this.grpSubReciver1.Controls.Add(this.lblCPbwSub1);
            this.grpSubReciver1.Controls.Add(this.comboCPbwSub1);
            this.grpSubReciver1.Controls.Add(this.lblTimeCP1);
            this.grpSubReciver1.Controls.Add(this.comboCPTimeSub1);
            this.grpSubReciver1.Controls.Add(this.label1);
            this.grpSubReciver1.Controls.Add(this.ChkEnTrig1);
            this.grpSubReciver1.Controls.Add(this.lblTimeoutTrig1);
            this.grpSubReciver1.Controls.Add(this.comboTrigTimeot1);
            this.grpSubReciver1.Controls.Add(this.lblSec1);
            this.grpSubReciver1.Controls.Add(this.lbldbm1);
            this.grpSubReciver1.Controls.Add(this.numTrig1);
            this.grpSubReciver1.Location = new System.Drawing.Point(340, 35);
            this.grpSubReciver1.Name = "grpSubReciver1";
            this.grpSubReciver1.Size = new System.Drawing.Size(320, 205);
            this.grpSubReciver1.Text = "Sub Receiver 1";
            // 
            // chkSubEnable1
            // 
            this.chkSubEnable1.AutoSize = true;
            this.chkSubEnable1.Location = new System.Drawing.Point(10, 22);
            this.chkSubEnable1.Name = "chkSubEnable1";
            this.chkSubEnable1.Text = "Enable";
            // 
            // lblCenterFreqSub1
            // 
            this.lblCenterFreqSub1.AutoSize = true;
            this.lblCenterFreqSub1.Location = new System.Drawing.Point(10, 50);
            this.lblCenterFreqSub1.Name = "lblCenterFreqSub1";
            this.lblCenterFreqSub1.Text = "Center Frequency";
            // 
            // txtFreqSub1
            // 
            this.txtFreqSub1.Location = new System.Drawing.Point(130, 47);
            this.txtFreqSub1.Name = "txtFreqSub1";
            this.txtFreqSub1.Size = new System.Drawing.Size(110, 23);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(245, 50);
            this.label19.Name = "label19";
            this.label19.Text = "MHz";
            // 
            // lblCPbwSub1
            // 
            this.lblCPbwSub1.AutoSize = true;
            this.lblCPbwSub1.Location = new System.Drawing.Point(10, 80);
            this.lblCPbwSub1.Name = "lblCPbwSub1";
            this.lblCPbwSub1.Text = "CP Bandwith";
            // 
            // comboCPbwSub1
            // 
            this.comboCPbwSub1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPbwSub1.Location = new System.Drawing.Point(130, 77);
            this.comboCPbwSub1.Name = "comboCPbwSub1";
            this.comboCPbwSub1.Size = new System.Drawing.Size(180, 23);
            // 
            // lblTimeCP1
            // 
            this.lblTimeCP1.AutoSize = true;
            this.lblTimeCP1.Location = new System.Drawing.Point(10, 110);
            this.lblTimeCP1.Name = "lblTimeCP1";
            this.lblTimeCP1.Text = "Time Save";
            // 
            // comboCPTimeSub1
            // 
            this.comboCPTimeSub1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPTimeSub1.Location = new System.Drawing.Point(130, 107);
            this.comboCPTimeSub1.Name = "comboCPTimeSub1";
            this.comboCPTimeSub1.Size = new System.Drawing.Size(80, 23);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 110);
            this.label1.Name = "label1";
            this.label1.Text = "sec";
            // 
            // ChkEnTrig1
            // 
            this.ChkEnTrig1.AutoSize = true;
            this.ChkEnTrig1.Location = new System.Drawing.Point(10, 142);
            this.ChkEnTrig1.Name = "ChkEnTrig1";
            this.ChkEnTrig1.Text = "Trigger";
            this.ChkEnTrig1.CheckedChanged += new System.EventHandler(this.ChkEnTrig1_CheckedChanged);
            // 
            // lblTimeoutTrig1
            // 
            this.lblTimeoutTrig1.AutoSize = true;
            this.lblTimeoutTrig1.Location = new System.Drawing.Point(130, 143);
            this.lblTimeoutTrig1.Name = "lblTimeoutTrig1";
            this.lblTimeoutTrig1.Text = "Timeout";
            this.lblTimeoutTrig1.Visible = false;
            // 
            // comboTrigTimeot1
            // 
            this.comboTrigTimeot1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrigTimeot1.Location = new System.Drawing.Point(195, 140);
            this.comboTrigTimeot1.Name = "comboTrigTimeot1";
            this.comboTrigTimeot1.Size = new System.Drawing.Size(60, 23);
            this.comboTrigTimeot1.Visible = false;
            // 
            // lblSec1
            // 
            this.lblSec1.AutoSize = true;
            this.lblSec1.Location = new System.Drawing.Point(260, 143);
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Text = "sec";
            this.lblSec1.Visible = false;
            // 
            // lbldbm1
            // 
            this.lbldbm1.AutoSize = true;
            this.lbldbm1.Location = new System.Drawing.Point(130, 173);
            this.lbldbm1.Name = "lbldbm1";
            this.lbldbm1.Text = "Threshold (dBm)";
            this.lbldbm1.Visible = false;
            // 
            // numTrig1
            // 
            this.numTrig1.Location = new System.Drawing.Point(240, 170);
            this.numTrig1.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numTrig1.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.numTrig1.Name = "numTrig1";
            this.numTrig1.Size = new System.Drawing.Size(70, 23);
            this.numTrig1.Value = new decimal(new int[] { 60, 0, 0, -2147483648 });
            this.numTrig1.Visible = false;
            // 
            // grpSubReciver2
            // 
            this.grpSubReciver2.Controls.Add(this.chkSubEnable2);
            this.grpSubReciver2.Controls.Add(this.lblCenterFreqSub2);
            this.grpSubReciver2.Controls.Add(this.txtFreqSub2);
            this.grpSubReciver2.Controls.Add(this.label4);
            this.grpSubReciver2.Controls.Add(this.lblCPbwSub2);
            this.grpSubReciver2.Controls.Add(this.comboCPbwSub2);
            this.grpSubReciver2.Controls.Add(this.lblTimeCP2);
            this.grpSubReciver2.Controls.Add(this.comboCPTimeSub2);
            this.grpSubReciver2.Controls.Add(this.lblSecond2);
            this.grpSubReciver2.Controls.Add(this.ChkEnTrig2);
            this.grpSubReciver2.Controls.Add(this.lblTimeoutTrig2);
            this.grpSubReciver2.Controls.Add(this.comboTrigTimeot2);
            this.grpSubReciver2.Controls.Add(this.lblSec2);
            this.grpSubReciver2.Controls.Add(this.lbldbm2);
            this.grpSubReciver2.Controls.Add(this.numTrig2);
            this.grpSubReciver2.Location = new System.Drawing.Point(340, 250);
            this.grpSubReciver2.Name = "grpSubReciver2";
            this.grpSubReciver2.Size = new System.Drawing.Size(320, 205);
            this.grpSubReciver2.Text = "Sub Receiver 2";
            // 
            // chkSubEnable2
            // 
            this.chkSubEnable2.AutoSize = true;
            this.chkSubEnable2.Location = new System.Drawing.Point(10, 22);
            this.chkSubEnable2.Name = "chkSubEnable2";
            this.chkSubEnable2.Text = "Enable";
            // 
            // lblCenterFreqSub2
            // 
            this.lblCenterFreqSub2.AutoSize = true;
            this.lblCenterFreqSub2.Location = new System.Drawing.Point(10, 50);
            this.lblCenterFreqSub2.Name = "lblCenterFreqSub2";
            this.lblCenterFreqSub2.Text = "Center Frequency";
            // 
            // txtFreqSub2
            // 
            this.txtFreqSub2.Location = new System.Drawing.Point(130, 47);
            this.txtFreqSub2.Name = "txtFreqSub2";
            this.txtFreqSub2.Size = new System.Drawing.Size(110, 23);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 50);
            this.label4.Name = "label4";
            this.label4.Text = "MHz";
            // 
            // lblCPbwSub2
            // 
            this.lblCPbwSub2.AutoSize = true;
            this.lblCPbwSub2.Location = new System.Drawing.Point(10, 80);
            this.lblCPbwSub2.Name = "lblCPbwSub2";
            this.lblCPbwSub2.Text = "CP Bandwith";
            // 
            // comboCPbwSub2
            // 
            this.comboCPbwSub2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPbwSub2.Location = new System.Drawing.Point(130, 77);
            this.comboCPbwSub2.Name = "comboCPbwSub2";
            this.comboCPbwSub2.Size = new System.Drawing.Size(180, 23);
            // 
            // lblTimeCP2
            // 
            this.lblTimeCP2.AutoSize = true;
            this.lblTimeCP2.Location = new System.Drawing.Point(10, 110);
            this.lblTimeCP2.Name = "lblTimeCP2";
            this.lblTimeCP2.Text = "Time Save";
            // 
            // comboCPTimeSub2
            // 
            this.comboCPTimeSub2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPTimeSub2.Location = new System.Drawing.Point(130, 107);
            this.comboCPTimeSub2.Name = "comboCPTimeSub2";
            this.comboCPTimeSub2.Size = new System.Drawing.Size(80, 23);
            // 
            // lblSecond2
            // 
            this.lblSecond2.AutoSize = true;
            this.lblSecond2.Location = new System.Drawing.Point(215, 110);
            this.lblSecond2.Name = "lblSecond2";
            this.lblSecond2.Text = "sec";
            // 
            // ChkEnTrig2
            // 
            this.ChkEnTrig2.AutoSize = true;
            this.ChkEnTrig2.Location = new System.Drawing.Point(10, 142);
            this.ChkEnTrig2.Name = "ChkEnTrig2";
            this.ChkEnTrig2.Text = "Trigger";
            this.ChkEnTrig2.CheckedChanged += new System.EventHandler(this.ChkEnTrig2_CheckedChanged);
            // 
            // lblTimeoutTrig2
            // 
            this.lblTimeoutTrig2.AutoSize = true;
            this.lblTimeoutTrig2.Location = new System.Drawing.Point(130, 143);
            this.lblTimeoutTrig2.Name = "lblTimeoutTrig2";
            this.lblTimeoutTrig2.Text = "Timeout";
            this.lblTimeoutTrig2.Visible = false;
            // 
            // comboTrigTimeot2
            // 
            this.comboTrigTimeot2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrigTimeot2.Location = new System.Drawing.Point(195, 140);
            this.comboTrigTimeot2.Name = "comboTrigTimeot2";
            this.comboTrigTimeot2.Size = new System.Drawing.Size(60, 23);
            this.comboTrigTimeot2.Visible = false;
            // 
            // lblSec2
            // 
            this.lblSec2.AutoSize = true;
            this.lblSec2.Location = new System.Drawing.Point(260, 143);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Text = "sec";
            this.lblSec2.Visible = false;
            // 
            // lbldbm2
            // 
            this.lbldbm2.AutoSize = true;
            this.lbldbm2.Location = new System.Drawing.Point(130, 173);
            this.lbldbm2.Name = "lbldbm2";
            this.lbldbm2.Text = "Threshold (dBm)";
            this.lbldbm2.Visible = false;
            // 
            // numTrig2
            // 
            this.numTrig2.Location = new System.Drawing.Point(240, 170);
            this.numTrig2.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numTrig2.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.numTrig2.Name = "numTrig2";
            this.numTrig2.Size = new System.Drawing.Size(70, 23);
            this.numTrig2.Value = new decimal(new int[] { 60, 0, 0, -2147483648 });
            this.numTrig2.Visible = false;
            // 
            // grpSubReciver3
            // 
            this.grpSubReciver3.Controls.Add(this.chkSubEnable3);
            this.grpSubReciver3.Controls.Add(this.lblCenterFreqSub3);
            this.grpSubReciver3.Controls.Add(this.txtFreqSub3);
            this.grpSubReciver3.Controls.Add(this.label8);
            this.grpSubReciver3.Controls.Add(this.lblCPbwSub3);
            this.grpSubReciver3.Controls.Add(this.comboCPbwSub3);
            this.grpSubReciver3.Controls.Add(this.lblTimeCP3);
            this.grpSubReciver3.Controls.Add(this.comboCPTimeSub3);
            this.grpSubReciver3.Controls.Add(this.label10);
            this.grpSubReciver3.Controls.Add(this.ChkEnTrig3);
            this.grpSubReciver3.Controls.Add(this.lblTimeoutTrig3);
            this.grpSubReciver3.Controls.Add(this.comboTrigTimeot3);
            this.grpSubReciver3.Controls.Add(this.lblSec3);
            this.grpSubReciver3.Controls.Add(this.lbldbm3);
            this.grpSubReciver3.Controls.Add(this.numTrig3);
            this.grpSubReciver3.Location = new System.Drawing.Point(340, 465);
            this.grpSubReciver3.Name = "grpSubReciver3";
            this.grpSubReciver3.Size = new System.Drawing.Size(320, 205);
            this.grpSubReciver3.Text = "Sub Receiver 3";
            // 
            // chkSubEnable3
            // 
            this.chkSubEnable3.AutoSize = true;
            this.chkSubEnable3.Location = new System.Drawing.Point(10, 22);
            this.chkSubEnable3.Name = "chkSubEnable3";
            this.chkSubEnable3.Text = "Enable";
            // 
            // lblCenterFreqSub3
            // 
            this.lblCenterFreqSub3.AutoSize = true;
            this.lblCenterFreqSub3.Location = new System.Drawing.Point(10, 50);
            this.lblCenterFreqSub3.Name = "lblCenterFreqSub3";
            this.lblCenterFreqSub3.Text = "Center Frequency";
            // 
            // txtFreqSub3
            // 
            this.txtFreqSub3.Location = new System.Drawing.Point(130, 47);
            this.txtFreqSub3.Name = "txtFreqSub3";
            this.txtFreqSub3.Size = new System.Drawing.Size(110, 23);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(245, 50);
            this.label8.Name = "label8";
            this.label8.Text = "MHz";
            // 
            // lblCPbwSub3
            // 
            this.lblCPbwSub3.AutoSize = true;
            this.lblCPbwSub3.Location = new System.Drawing.Point(10, 80);
            this.lblCPbwSub3.Name = "lblCPbwSub3";
            this.lblCPbwSub3.Text = "CP Bandwith";
            // 
            // comboCPbwSub3
            // 
            this.comboCPbwSub3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPbwSub3.Location = new System.Drawing.Point(130, 77);
            this.comboCPbwSub3.Name = "comboCPbwSub3";
            this.comboCPbwSub3.Size = new System.Drawing.Size(180, 23);
            // 
            // lblTimeCP3
            // 
            this.lblTimeCP3.AutoSize = true;
            this.lblTimeCP3.Location = new System.Drawing.Point(10, 110);
            this.lblTimeCP3.Name = "lblTimeCP3";
            this.lblTimeCP3.Text = "Time Save";
            // 
            // comboCPTimeSub3
            // 
            this.comboCPTimeSub3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPTimeSub3.Location = new System.Drawing.Point(130, 107);
            this.comboCPTimeSub3.Name = "comboCPTimeSub3";
            this.comboCPTimeSub3.Size = new System.Drawing.Size(80, 23);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(215, 110);
            this.label10.Name = "label10";
            this.label10.Text = "sec";
            // 
            // ChkEnTrig3
            // 
            this.ChkEnTrig3.AutoSize = true;
            this.ChkEnTrig3.Location = new System.Drawing.Point(10, 142);
            this.ChkEnTrig3.Name = "ChkEnTrig3";
            this.ChkEnTrig3.Text = "Trigger";
            this.ChkEnTrig3.CheckedChanged += new System.EventHandler(this.ChkEnTrig3_CheckedChanged);
            // 
            // lblTimeoutTrig3
            // 
            this.lblTimeoutTrig3.AutoSize = true;
            this.lblTimeoutTrig3.Location = new System.Drawing.Point(130, 143);
            this.lblTimeoutTrig3.Name = "lblTimeoutTrig3";
            this.lblTimeoutTrig3.Text = "Timeout";
            this.lblTimeoutTrig3.Visible = false;
            // 
            // comboTrigTimeot3
            // 
            this.comboTrigTimeot3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrigTimeot3.Location = new System.Drawing.Point(195, 140);
            this.comboTrigTimeot3.Name = "comboTrigTimeot3";
            this.comboTrigTimeot3.Size = new System.Drawing.Size(60, 23);
            this.comboTrigTimeot3.Visible = false;
            // 
            // lblSec3
            // 
            this.lblSec3.AutoSize = true;
            this.lblSec3.Location = new System.Drawing.Point(260, 143);
            this.lblSec3.Name = "lblSec3";
            this.lblSec3.Text = "sec";
            this.lblSec3.Visible = false;
            // 
            // lbldbm3
            // 
            this.lbldbm3.AutoSize = true;
            this.lbldbm3.Location = new System.Drawing.Point(130, 173);
            this.lbldbm3.Name = "lbldbm3";
            this.lbldbm3.Text = "Threshold (dBm)";
            this.lbldbm3.Visible = false;
            // 
            // numTrig3
            // 
            this.numTrig3.Location = new System.Drawing.Point(240, 170);
            this.numTrig3.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numTrig3.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.numTrig3.Name = "numTrig3";
            this.numTrig3.Size = new System.Drawing.Size(70, 23);
            this.numTrig3.Value = new decimal(new int[] { 60, 0, 0, -2147483648 });
            this.numTrig3.Visible = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.groupScanRule);
            this.groupBox10.Controls.Add(this.groupSCAN);
            this.groupBox10.Controls.Add(this.chkTetraLogManual);
            this.groupBox10.Controls.Add(this.chkNeigh);
            this.groupBox10.Controls.Add(this.chkMCCH);
            this.groupBox10.Controls.Add(this.comboDivTetra);
            this.groupBox10.Controls.Add(this.txtRefLevTetra);
            this.groupBox10.Controls.Add(this.label33);
            this.groupBox10.Controls.Add(this.label39);
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.label41);
            this.groupBox10.Location = new System.Drawing.Point(670, 35);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(320, 235);
            this.groupBox10.Text = "TETRA";
            // 
            // groupScanRule
            // 
            this.groupScanRule.Controls.Add(this.radioScanSogliaCP);
            this.groupScanRule.Controls.Add(this.txtSogliaSweepMode);
            this.groupScanRule.Controls.Add(this.label23);
            this.groupScanRule.Controls.Add(this.radioScanList);
            this.groupScanRule.Controls.Add(this.txtListCh);
            this.groupScanRule.Location = new System.Drawing.Point(8, 20);
            this.groupScanRule.Name = "groupScanRule";
            this.groupScanRule.Size = new System.Drawing.Size(304, 85);
            this.groupScanRule.Text = "Scan Rule";
            // 
            // radioScanSogliaCP
            // 
            this.radioScanSogliaCP.AutoSize = true;
            this.radioScanSogliaCP.Location = new System.Drawing.Point(10, 22);
            this.radioScanSogliaCP.Name = "radioScanSogliaCP";
            this.radioScanSogliaCP.Text = "CP Threshold";
            this.radioScanSogliaCP.CheckedChanged += new System.EventHandler(this.radioScanSogliaCP_CheckedChanged);
            // 
            // txtSogliaSweepMode
            // 
            this.txtSogliaSweepMode.Location = new System.Drawing.Point(135, 21);
            this.txtSogliaSweepMode.Name = "txtSogliaSweepMode";
            this.txtSogliaSweepMode.Size = new System.Drawing.Size(70, 23);
            this.txtSogliaSweepMode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSogliaSweepMode_KeyDown);
            this.txtSogliaSweepMode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSogliaSweepMode_KeyPress);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(210, 24);
            this.label23.Name = "label23";
            this.label23.Text = "dBm";
            // 
            // radioScanList
            // 
            this.radioScanList.AutoSize = true;
            this.radioScanList.Location = new System.Drawing.Point(10, 52);
            this.radioScanList.Name = "radioScanList";
            this.radioScanList.Text = "Channel List ";
            this.radioScanList.CheckedChanged += new System.EventHandler(this.radioScanList_CheckedChanged);
            // 
            // txtListCh
            // 
            this.txtListCh.Location = new System.Drawing.Point(135, 51);
            this.txtListCh.Name = "txtListCh";
            this.txtListCh.Size = new System.Drawing.Size(160, 23);
            this.txtListCh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtListCh_KeyDown);
            this.txtListCh.TextChanged += new System.EventHandler(this.txtListCh_TextChanged);
            // 
            // groupSCAN
            // 
            this.groupSCAN.Controls.Add(this.radioFastScan);
            this.groupSCAN.Controls.Add(this.radioSlowScan);
            this.groupSCAN.Controls.Add(this.lblTimeoutScan);
            this.groupSCAN.Controls.Add(this.numericAnalyzeTimeScan);
            this.groupSCAN.Controls.Add(this.label26);
            this.groupSCAN.Location = new System.Drawing.Point(8, 110);
            this.groupSCAN.Name = "groupSCAN";
            this.groupSCAN.Size = new System.Drawing.Size(304, 85);
            this.groupSCAN.Text = "Scan";
            // 
            // radioFastScan
            // 
            this.radioFastScan.AutoSize = true;
            this.radioFastScan.Location = new System.Drawing.Point(10, 22);
            this.radioFastScan.Name = "radioFastScan";
            this.radioFastScan.Text = "Fast Scan";
            this.radioFastScan.CheckedChanged += new System.EventHandler(this.radioFastScan_CheckedChanged);
            // 
            // radioSlowScan
            // 
            this.radioSlowScan.AutoSize = true;
            this.radioSlowScan.Location = new System.Drawing.Point(130, 22);
            this.radioSlowScan.Name = "radioSlowScan";
            this.radioSlowScan.Text = "Slow Scan";
            this.radioSlowScan.CheckedChanged += new System.EventHandler(this.radioSlowScan_CheckedChanged);
            // 
            // lblTimeoutScan
            // 
            this.lblTimeoutScan.AutoSize = true;
            this.lblTimeoutScan.Location = new System.Drawing.Point(10, 55);
            this.lblTimeoutScan.Name = "lblTimeoutScan";
            this.lblTimeoutScan.Text = "Scan Analyze Timeout";
            // 
            // numericAnalyzeTimeScan
            // 
            this.numericAnalyzeTimeScan.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericAnalyzeTimeScan.Location = new System.Drawing.Point(165, 52);
            this.numericAnalyzeTimeScan.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numericAnalyzeTimeScan.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericAnalyzeTimeScan.Name = "numericAnalyzeTimeScan";
            this.numericAnalyzeTimeScan.Size = new System.Drawing.Size(80, 23);
            this.numericAnalyzeTimeScan.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericAnalyzeTimeScan.ValueChanged += new System.EventHandler(this.numericAnalyzeTimeScan_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(250, 55);
            this.label26.Name = "label26";
            this.label26.Text = "ms";
            // 
            // chkTetraLogManual
            // 
            this.chkTetraLogManual.AutoSize = true;
            this.chkTetraLogManual.Location = new System.Drawing.Point(15, 203);
            this.chkTetraLogManual.Name = "chkTetraLogManual";
            this.chkTetraLogManual.Text = "Tetra Manual Log";
            this.chkTetraLogManual.CheckedChanged += new System.EventHandler(this.chkTetraLogManual_CheckedChanged);
            // 
            // chkNeigh
            // 
            this.chkNeigh.AutoSize = true;
            this.chkNeigh.Location = new System.Drawing.Point(15, 230);
            this.chkNeigh.Name = "chkNeigh";
            this.chkNeigh.Visible = false;
            this.chkNeigh.CheckedChanged += new System.EventHandler(this.chkNeigh_CheckedChanged);
            // 
            // chkMCCH
            // 
            this.chkMCCH.AutoSize = true;
            this.chkMCCH.Location = new System.Drawing.Point(90, 230);
            this.chkMCCH.Name = "chkMCCH";
            this.chkMCCH.Visible = false;
            this.chkMCCH.CheckedChanged += new System.EventHandler(this.chkMCCH_CheckedChanged);
            // 
            // comboDivTetra
            // 
            this.comboDivTetra.Location = new System.Drawing.Point(165, 228);
            this.comboDivTetra.Name = "comboDivTetra";
            this.comboDivTetra.Size = new System.Drawing.Size(60, 23);
            this.comboDivTetra.Visible = false;
            // 
            // txtRefLevTetra
            // 
            this.txtRefLevTetra.Location = new System.Drawing.Point(230, 228);
            this.txtRefLevTetra.Name = "txtRefLevTetra";
            this.txtRefLevTetra.Size = new System.Drawing.Size(50, 23);
            this.txtRefLevTetra.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(180, 205);
            this.label33.Name = "label33";
            this.label33.Visible = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(200, 205);
            this.label39.Name = "label39";
            this.label39.Visible = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(220, 205);
            this.label40.Name = "label40";
            this.label40.Visible = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(240, 205);
            this.label41.Name = "label41";
            this.label41.Visible = false;
            // 
            // groupMapSet
            // 
            this.groupMapSet.Controls.Add(this.checkBoxUseCamera);
            this.groupMapSet.Controls.Add(this.lblIPcamera);
            this.groupMapSet.Controls.Add(this.maskedTextBoxCamIpAddress);
            this.groupMapSet.Controls.Add(this.checkBoxNewMeasConfirm);
            this.groupMapSet.Controls.Add(this.lblCPsoglia);
            this.groupMapSet.Controls.Add(this.lblRedTreshold);
            this.groupMapSet.Controls.Add(this.lblS1);
            this.groupMapSet.Controls.Add(this.sogliaMap0);
            this.groupMapSet.Controls.Add(this.lblTh1);
            this.groupMapSet.Controls.Add(this.btnChangeColor1);
            this.groupMapSet.Controls.Add(this.lblS2);
            this.groupMapSet.Controls.Add(this.sogliaMap1);
            this.groupMapSet.Controls.Add(this.lblTh2);
            this.groupMapSet.Controls.Add(this.btnChangeColor2);
            this.groupMapSet.Controls.Add(this.lblS3);
            this.groupMapSet.Controls.Add(this.sogliaMap2);
            this.groupMapSet.Controls.Add(this.lblTh3);
            this.groupMapSet.Controls.Add(this.btnChangeColor3);
            this.groupMapSet.Controls.Add(this.lblS4);
            this.groupMapSet.Controls.Add(this.sogliaMap3);
            this.groupMapSet.Controls.Add(this.lblTh4);
            this.groupMapSet.Controls.Add(this.btnChangeColor4);
            this.groupMapSet.Controls.Add(this.lblTh5);
            this.groupMapSet.Controls.Add(this.btnChangeColor5);
            this.groupMapSet.Location = new System.Drawing.Point(670, 280);
            this.groupMapSet.Name = "groupMapSet";
            this.groupMapSet.Size = new System.Drawing.Size(320, 285);
            this.groupMapSet.Text = "Map Settings";
            // 
            // checkBoxUseCamera
            // 
            this.checkBoxUseCamera.AutoSize = true;
            this.checkBoxUseCamera.Location = new System.Drawing.Point(10, 22);
            this.checkBoxUseCamera.Name = "checkBoxUseCamera";
            this.checkBoxUseCamera.Text = "Use Camera";
            this.checkBoxUseCamera.Click += new System.EventHandler(this.checkBoxUseCamera_Click);
            // 
            // lblIPcamera
            // 
            this.lblIPcamera.AutoSize = true;
            this.lblIPcamera.Location = new System.Drawing.Point(10, 52);
            this.lblIPcamera.Name = "lblIPcamera";
            this.lblIPcamera.Text = "IP Camera";
            // 
            // maskedTextBoxCamIpAddress
            // 
            this.maskedTextBoxCamIpAddress.Location = new System.Drawing.Point(130, 49);
            this.maskedTextBoxCamIpAddress.Name = "maskedTextBoxCamIpAddress";
            this.maskedTextBoxCamIpAddress.Size = new System.Drawing.Size(120, 23);
            this.maskedTextBoxCamIpAddress.TextChanged += new System.EventHandler(this.maskedTextBoxCamIpAddress_TextChanged);
            // 
            // checkBoxNewMeasConfirm
            // 
            this.checkBoxNewMeasConfirm.AutoSize = true;
            this.checkBoxNewMeasConfirm.Location = new System.Drawing.Point(10, 78);
            this.checkBoxNewMeasConfirm.Name = "checkBoxNewMeasConfirm";
            this.checkBoxNewMeasConfirm.Text = "Ask for new measure";
            this.checkBoxNewMeasConfirm.CheckedChanged += new System.EventHandler(this.checkBoxNewMeasConfirm_CheckedChanged);
            // 
            // lblCPsoglia
            // 
            this.lblCPsoglia.AutoSize = true;
            this.lblCPsoglia.Location = new System.Drawing.Point(10, 108);
            this.lblCPsoglia.Name = "lblCPsoglia";
            this.lblCPsoglia.Text = "CP Threshold";
            // 
            // lblRedTreshold
            // 
            this.lblRedTreshold.AutoSize = true;
            this.lblRedTreshold.Location = new System.Drawing.Point(130, 108);
            this.lblRedTreshold.Name = "lblRedTreshold";
            this.lblRedTreshold.Visible = false;
            // 
            // lblS1
            // 
            this.lblS1.AutoSize = true;
            this.lblS1.Location = new System.Drawing.Point(10, 135);
            this.lblS1.Name = "lblS1";
            this.lblS1.Text = "S1";
            // 
            // sogliaMap0
            // 
            this.sogliaMap0.Location = new System.Drawing.Point(45, 132);
            this.sogliaMap0.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.sogliaMap0.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.sogliaMap0.Name = "sogliaMap0";
            this.sogliaMap0.Size = new System.Drawing.Size(60, 23);
            this.sogliaMap0.Value = new decimal(new int[] { 59, 0, 0, -2147483648 });
            this.sogliaMap0.ValueChanged += new System.EventHandler(this.sogliaMapHi_ValueChanged);
            // 
            // lblTh1
            // 
            this.lblTh1.AutoSize = true;
            this.lblTh1.Location = new System.Drawing.Point(130, 135);
            this.lblTh1.Name = "lblTh1";
            this.lblTh1.Text = "Th 1";
            // 
            // btnChangeColor1
            // 
            this.btnChangeColor1.BackColor = System.Drawing.Color.Lime;
            this.btnChangeColor1.Location = new System.Drawing.Point(210, 131);
            this.btnChangeColor1.Name = "btnChangeColor1";
            this.btnChangeColor1.Size = new System.Drawing.Size(40, 25);
            this.btnChangeColor1.Click += new System.EventHandler(this.btnChangeColor1_Click);
            // 
            // lblS2
            // 
            this.lblS2.AutoSize = true;
            this.lblS2.Location = new System.Drawing.Point(10, 163);
            this.lblS2.Name = "lblS2";
            this.lblS2.Text = "S2";
            // 
            // sogliaMap1
            // 
            this.sogliaMap1.Location = new System.Drawing.Point(45, 160);
            this.sogliaMap1.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.sogliaMap1.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.sogliaMap1.Name = "sogliaMap1";
            this.sogliaMap1.Size = new System.Drawing.Size(60, 23);
            this.sogliaMap1.Value = new decimal(new int[] { 81, 0, 0, -2147483648 });
            this.sogliaMap1.ValueChanged += new System.EventHandler(this.SogliaMapLow_ValueChanged);
            // 
            // lblTh2
            // 
            this.lblTh2.AutoSize = true;
            this.lblTh2.Location = new System.Drawing.Point(130, 163);
            this.lblTh2.Name = "lblTh2";
            this.lblTh2.Text = "Th 2";
            // 
            // btnChangeColor2
            // 
            this.btnChangeColor2.BackColor = System.Drawing.Color.YellowGreen;
            this.btnChangeColor2.Location = new System.Drawing.Point(210, 159);
            this.btnChangeColor2.Name = "btnChangeColor2";
            this.btnChangeColor2.Size = new System.Drawing.Size(40, 25);
            this.btnChangeColor2.Click += new System.EventHandler(this.btnChangeColor2_Click);
            // 
            // lblS3
            // 
            this.lblS3.AutoSize = true;
            this.lblS3.Location = new System.Drawing.Point(10, 191);
            this.lblS3.Name = "lblS3";
            this.lblS3.Text = "S3";
            // 
            // sogliaMap2
            // 
            this.sogliaMap2.Location = new System.Drawing.Point(45, 188);
            this.sogliaMap2.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.sogliaMap2.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.sogliaMap2.Name = "sogliaMap2";
            this.sogliaMap2.Size = new System.Drawing.Size(60, 23);
            this.sogliaMap2.Value = new decimal(new int[] { 89, 0, 0, -2147483648 });
            this.sogliaMap2.ValueChanged += new System.EventHandler(this.sogliaMap2_ValueChanged);
            // 
            // lblTh3
            // 
            this.lblTh3.AutoSize = true;
            this.lblTh3.Location = new System.Drawing.Point(130, 191);
            this.lblTh3.Name = "lblTh3";
            this.lblTh3.Text = "Th 3";
            // 
            // btnChangeColor3
            // 
            this.btnChangeColor3.BackColor = System.Drawing.Color.Yellow;
            this.btnChangeColor3.Location = new System.Drawing.Point(210, 187);
            this.btnChangeColor3.Name = "btnChangeColor3";
            this.btnChangeColor3.Size = new System.Drawing.Size(40, 25);
            this.btnChangeColor3.Click += new System.EventHandler(this.btnChangeColor3_Click);
            // 
            // lblS4
            // 
            this.lblS4.AutoSize = true;
            this.lblS4.Location = new System.Drawing.Point(10, 219);
            this.lblS4.Name = "lblS4";
            this.lblS4.Text = "S4";
            // 
            // sogliaMap3
            // 
            this.sogliaMap3.Location = new System.Drawing.Point(45, 216);
            this.sogliaMap3.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.sogliaMap3.Minimum = new decimal(new int[] { 150, 0, 0, -2147483648 });
            this.sogliaMap3.Name = "sogliaMap3";
            this.sogliaMap3.Size = new System.Drawing.Size(60, 23);
            this.sogliaMap3.Value = new decimal(new int[] { 93, 0, 0, -2147483648 });
            this.sogliaMap3.ValueChanged += new System.EventHandler(this.sogliaMap3_ValueChanged);
            // 
            // lblTh4
            // 
            this.lblTh4.AutoSize = true;
            this.lblTh4.Location = new System.Drawing.Point(130, 219);
            this.lblTh4.Name = "lblTh4";
            this.lblTh4.Text = "Th 4";
            // 
            // btnChangeColor4
            // 
            this.btnChangeColor4.BackColor = System.Drawing.Color.Orange;
            this.btnChangeColor4.Location = new System.Drawing.Point(210, 215);
            this.btnChangeColor4.Name = "btnChangeColor4";
            this.btnChangeColor4.Size = new System.Drawing.Size(40, 25);
            this.btnChangeColor4.Click += new System.EventHandler(this.btnChangeColor4_Click);
            // 
            // lblTh5
            // 
            this.lblTh5.AutoSize = true;
            this.lblTh5.Location = new System.Drawing.Point(130, 247);
            this.lblTh5.Name = "lblTh5";
            this.lblTh5.Text = "Th 5 ≤-93";
            // 
            // btnChangeColor5
            // 
            this.btnChangeColor5.BackColor = System.Drawing.Color.Red;
            this.btnChangeColor5.Location = new System.Drawing.Point(210, 243);
            this.btnChangeColor5.Name = "btnChangeColor5";
            this.btnChangeColor5.Size = new System.Drawing.Size(40, 25);
            this.btnChangeColor5.Click += new System.EventHandler(this.btnChangeColor5_Click);
            // 
            // groupPreset
            // 
            this.groupPreset.Controls.Add(this.lblPresetInfo);
            this.groupPreset.Controls.Add(this.btnPreset1);
            this.groupPreset.Controls.Add(this.btnPreset2);
            this.groupPreset.Controls.Add(this.btnPreset3);
            this.groupPreset.Controls.Add(this.btnPreset4);
            this.groupPreset.Controls.Add(this.btnPreset5);
            this.groupPreset.Controls.Add(this.btnPreset6);
            this.groupPreset.Controls.Add(this.lblPresetSave);
            this.groupPreset.Controls.Add(this.txtLabelPreset);
            this.groupPreset.Controls.Add(this.comboPreselLoad);
            this.groupPreset.Controls.Add(this.comboPreselSave);
            this.groupPreset.Controls.Add(this.fixpreset1);
            this.groupPreset.Controls.Add(this.fixpreset2);
            this.groupPreset.Controls.Add(this.fixpreset3);
            this.groupPreset.Controls.Add(this.fixpreset4);
            this.groupPreset.Location = new System.Drawing.Point(1000, 35);
            this.groupPreset.Name = "groupPreset";
            this.groupPreset.Size = new System.Drawing.Size(320, 215);
            this.groupPreset.Text = "Preset";
            // 
            // lblPresetInfo
            // 
            this.lblPresetInfo.Location = new System.Drawing.Point(10, 18);
            this.lblPresetInfo.Name = "lblPresetInfo";
            this.lblPresetInfo.Size = new System.Drawing.Size(300, 32);
            this.lblPresetInfo.Text = "Save Preset: Shift + Click on Local Settings / Alt + Click on Global Settings ";
            // 
            // btnPreset1
            // 
            this.btnPreset1.Location = new System.Drawing.Point(10, 53);
            this.btnPreset1.Name = "btnPreset1";
            this.btnPreset1.Size = new System.Drawing.Size(95, 27);
            this.btnPreset1.Text = "Preset1";
            this.btnPreset1.Click += new System.EventHandler(this.btnPreset1_Click);
            this.btnPreset1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset1_MouseDown);
            // 
            // btnPreset2
            // 
            this.btnPreset2.Location = new System.Drawing.Point(113, 53);
            this.btnPreset2.Name = "btnPreset2";
            this.btnPreset2.Size = new System.Drawing.Size(95, 27);
            this.btnPreset2.Text = "Preset2";
            this.btnPreset2.Click += new System.EventHandler(this.btnPreset2_Click);
            this.btnPreset2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset2_MouseDown);
            // 
            // btnPreset3
            // 
            this.btnPreset3.Location = new System.Drawing.Point(216, 53);
            this.btnPreset3.Name = "btnPreset3";
            this.btnPreset3.Size = new System.Drawing.Size(95, 27);
            this.btnPreset3.Text = "Preset3";
            this.btnPreset3.Click += new System.EventHandler(this.btnPreset3_Click);
            this.btnPreset3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset3_MouseDown);
            // 
            // btnPreset4
            // 
            this.btnPreset4.Location = new System.Drawing.Point(10, 85);
            this.btnPreset4.Name = "btnPreset4";
            this.btnPreset4.Size = new System.Drawing.Size(95, 27);
            this.btnPreset4.Text = "Preset4";
            this.btnPreset4.Click += new System.EventHandler(this.btnPreset4_Click);
            this.btnPreset4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset4_MouseDown);
            // 
            // btnPreset5
            // 
            this.btnPreset5.Location = new System.Drawing.Point(113, 85);
            this.btnPreset5.Name = "btnPreset5";
            this.btnPreset5.Size = new System.Drawing.Size(95, 27);
            this.btnPreset5.Text = "Preset5";
            this.btnPreset5.Click += new System.EventHandler(this.btnPreset5_Click);
            this.btnPreset5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset5_MouseDown);
            // 
            // btnPreset6
            // 
            this.btnPreset6.Location = new System.Drawing.Point(216, 85);
            this.btnPreset6.Name = "btnPreset6";
            this.btnPreset6.Size = new System.Drawing.Size(95, 27);
            this.btnPreset6.Text = "Preset6";
            this.btnPreset6.Click += new System.EventHandler(this.btnPreset6_Click);
            this.btnPreset6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreset6_MouseDown);
            // 
            // lblPresetSave
            // 
            this.lblPresetSave.AutoSize = true;
            this.lblPresetSave.Location = new System.Drawing.Point(10, 123);
            this.lblPresetSave.Name = "lblPresetSave";
            this.lblPresetSave.Text = "Label Preset";
            // 
            // txtLabelPreset
            // 
            this.txtLabelPreset.Location = new System.Drawing.Point(130, 120);
            this.txtLabelPreset.Name = "txtLabelPreset";
            this.txtLabelPreset.Size = new System.Drawing.Size(180, 23);
            // 
            // comboPreselLoad
            // 
            this.comboPreselLoad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreselLoad.Location = new System.Drawing.Point(130, 120);
            this.comboPreselLoad.Name = "comboPreselLoad";
            this.comboPreselLoad.Size = new System.Drawing.Size(85, 23);
            this.comboPreselLoad.Visible = false;
            this.comboPreselLoad.SelectedIndexChanged += new System.EventHandler(this.comboPreselLoad_SelectedIndexChanged);
            // 
            // comboPreselSave
            // 
            this.comboPreselSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreselSave.Location = new System.Drawing.Point(225, 120);
            this.comboPreselSave.Name = "comboPreselSave";
            this.comboPreselSave.Size = new System.Drawing.Size(85, 23);
            this.comboPreselSave.Visible = false;
            // 
            // fixpreset1
            // 
            this.fixpreset1.Location = new System.Drawing.Point(10, 150);
            this.fixpreset1.Name = "fixpreset1";
            this.fixpreset1.Size = new System.Drawing.Size(145, 27);
            this.fixpreset1.Text = "IHC Meas";
            this.fixpreset1.Click += new System.EventHandler(this.fixpreset1_Click);
            // 
            // fixpreset2
            // 
            this.fixpreset2.Location = new System.Drawing.Point(162, 150);
            this.fixpreset2.Name = "fixpreset2";
            this.fixpreset2.Size = new System.Drawing.Size(145, 27);
            this.fixpreset2.Text = "Environment Meas";
            this.fixpreset2.Click += new System.EventHandler(this.fixpreset2_Click);
            // 
            // fixpreset3
            // 
            this.fixpreset3.Location = new System.Drawing.Point(10, 181);
            this.fixpreset3.Name = "fixpreset3";
            this.fixpreset3.Size = new System.Drawing.Size(145, 27);
            this.fixpreset3.Text = "Panorama 15°";
            this.fixpreset3.Click += new System.EventHandler(this.fixpreset3_Click);
            // 
            // fixpreset4
            // 
            this.fixpreset4.Location = new System.Drawing.Point(162, 181);
            this.fixpreset4.Name = "fixpreset4";
            this.fixpreset4.Size = new System.Drawing.Size(145, 27);
            this.fixpreset4.Text = "Panorama 30°";
            this.fixpreset4.Click += new System.EventHandler(this.fixpreset4_Click);
            // 
            // groupGeneral
            // 
            this.groupGeneral.Controls.Add(this.lblLanguage);
            this.groupGeneral.Controls.Add(this.comboLingua);
            this.groupGeneral.Controls.Add(this.chkAutomaticScreenShot);
            this.groupGeneral.Controls.Add(this.chkDisableMainReciver);
            this.groupGeneral.Location = new System.Drawing.Point(1000, 260);
            this.groupGeneral.Name = "groupGeneral";
            this.groupGeneral.Size = new System.Drawing.Size(320, 110);
            this.groupGeneral.Text = "General";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(10, 25);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "Language";
            // 
            // comboLingua
            // 
            this.comboLingua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLingua.Location = new System.Drawing.Point(130, 22);
            this.comboLingua.Name = "comboLingua";
            this.comboLingua.Size = new System.Drawing.Size(150, 23);
            this.comboLingua.SelectedIndexChanged += new System.EventHandler(this.comboLingua_SelectedIndexChanged);
            // 
            // chkAutomaticScreenShot
            // 
            this.chkAutomaticScreenShot.AutoSize = true;
            this.chkAutomaticScreenShot.Location = new System.Drawing.Point(10, 52);
            this.chkAutomaticScreenShot.Name = "chkAutomaticScreenShot";
            this.chkAutomaticScreenShot.Text = "Enable Panorama Automatic Screenshot";
            this.chkAutomaticScreenShot.CheckedChanged += new System.EventHandler(this.chkAutomaticScreenShot_CheckedChanged);
            // 
            // chkDisableMainReciver
            // 
            this.chkDisableMainReciver.AutoSize = true;
            this.chkDisableMainReciver.Location = new System.Drawing.Point(10, 78);
            this.chkDisableMainReciver.Name = "chkDisableMainReciver";
            this.chkDisableMainReciver.Text = "Disable Testra Scan (only IHC or FM)";
            this.chkDisableMainReciver.CheckedChanged += new System.EventHandler(this.chkDisableMainReciver_CheckedChanged);
            // 
            // groupSystem
            // 
            this.groupSystem.Controls.Add(this.lblrefreshTime);
            this.groupSystem.Controls.Add(this.numRefreshTime);
            this.groupSystem.Controls.Add(this.lblPathOcta);
            this.groupSystem.Controls.Add(this.lblPathOctaDb);
            this.groupSystem.Controls.Add(this.lblExecDbBak);
            this.groupSystem.Controls.Add(this.btnBackup);
            this.groupSystem.Location = new System.Drawing.Point(1000, 380);
            this.groupSystem.Name = "groupSystem";
            this.groupSystem.Size = new System.Drawing.Size(320, 130);
            this.groupSystem.Text = "System";
            // 
            // lblrefreshTime
            // 
            this.lblrefreshTime.AutoSize = true;
            this.lblrefreshTime.Location = new System.Drawing.Point(10, 25);
            this.lblrefreshTime.Name = "lblrefreshTime";
            this.lblrefreshTime.Text = "Refresh Time";
            // 
            // numRefreshTime
            // 
            this.numRefreshTime.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRefreshTime.Location = new System.Drawing.Point(130, 22);
            this.numRefreshTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numRefreshTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRefreshTime.Name = "numRefreshTime";
            this.numRefreshTime.Size = new System.Drawing.Size(70, 23);
            this.numRefreshTime.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numRefreshTime.ValueChanged += new System.EventHandler(this.numRefreshTime_ValueChanged);
            // 
            // lblPathOcta
            // 
            this.lblPathOcta.AutoSize = true;
            this.lblPathOcta.Location = new System.Drawing.Point(10, 55);
            this.lblPathOcta.Name = "lblPathOcta";
            this.lblPathOcta.Text = "Database";
            // 
            // lblPathOctaDb
            // 
            this.lblPathOctaDb.Location = new System.Drawing.Point(130, 55);
            this.lblPathOctaDb.Name = "lblPathOctaDb";
            this.lblPathOctaDb.Size = new System.Drawing.Size(180, 32);
            // 
            // lblExecDbBak
            // 
            this.lblExecDbBak.AutoSize = true;
            this.lblExecDbBak.Location = new System.Drawing.Point(10, 97);
            this.lblExecDbBak.Name = "lblExecDbBak";
            this.lblExecDbBak.Text = "Database backup";
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(210, 92);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(100, 27);
            this.btnBackup.Text = "Execute";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // groupBoxAdvanced
            // 
            this.groupBoxAdvanced.Controls.Add(this.label11);
            this.groupBoxAdvanced.Controls.Add(this.numericRXmun);
            this.groupBoxAdvanced.Controls.Add(this.btnAdvanced);
            this.groupBoxAdvanced.Controls.Add(this.chkDebugFifo);
            this.groupBoxAdvanced.Controls.Add(this.label7);
            this.groupBoxAdvanced.Controls.Add(this.textBox1);
            this.groupBoxAdvanced.Location = new System.Drawing.Point(1000, 520);
            this.groupBoxAdvanced.Name = "groupBoxAdvanced";
            this.groupBoxAdvanced.Size = new System.Drawing.Size(320, 85);
            this.groupBoxAdvanced.Text = "Advanced";
            this.groupBoxAdvanced.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 25);
            this.label11.Name = "label11";
            this.label11.Text = "RX Number";
            // 
            // numericRXmun
            // 
            this.numericRXmun.Location = new System.Drawing.Point(130, 22);
            this.numericRXmun.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numericRXmun.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRXmun.Name = "numericRXmun";
            this.numericRXmun.Size = new System.Drawing.Size(60, 23);
            this.numericRXmun.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.numericRXmun.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(210, 20);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(100, 27);
            this.btnAdvanced.Text = "Advanced";
            this.btnAdvanced.Visible = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // chkDebugFifo
            // 
            this.chkDebugFifo.AutoSize = true;
            this.chkDebugFifo.Location = new System.Drawing.Point(10, 55);
            this.chkDebugFifo.Name = "chkDebugFifo";
            this.chkDebugFifo.Text = "Debug FIFO Full";
            this.chkDebugFifo.CheckedChanged += new System.EventHandler(this.chkDebugFifo_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(200, 57);
            this.label7.Name = "label7";
            this.label7.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(210, 53);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 23);
            this.textBox1.Visible = false;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // groupRecPlay
            // 
            this.groupRecPlay.Controls.Add(this.chkRECPlay);
            this.groupRecPlay.Location = new System.Drawing.Point(1000, 615);
            this.groupRecPlay.Name = "groupRecPlay";
            this.groupRecPlay.Size = new System.Drawing.Size(200, 50);
            this.groupRecPlay.Text = "REC\\Play File";
            this.groupRecPlay.Visible = false;
            // 
            // chkRECPlay
            // 
            this.chkRECPlay.AutoSize = true;
            this.chkRECPlay.Location = new System.Drawing.Point(10, 20);
            this.chkRECPlay.Name = "chkRECPlay";
            this.chkRECPlay.Text = "Enable";
            this.chkRECPlay.CheckedChanged += new System.EventHandler(this.chkRECPlay_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(1220, 620);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 30);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ctlSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.groupMain);
            this.Controls.Add(this.groupCPsetting);
            this.Controls.Add(this.grpAntenna);
            this.Controls.Add(this.groupFrontEnd);
            this.Controls.Add(this.grpSubReciver1);
            this.Controls.Add(this.grpSubReciver2);
            this.Controls.Add(this.grpSubReciver3);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupMapSet);
            this.Controls.Add(this.groupPreset);
            this.Controls.Add(this.groupGeneral);
            this.Controls.Add(this.groupSystem);
            this.Controls.Add(this.groupBoxAdvanced);
            this.Controls.Add(this.groupRecPlay);
            this.Controls.Add(this.btnApply);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ctlSetup";
            this.Size = new System.Drawing.Size(1330, 730);
            this.Load += new System.EventHandler(this.ctlSetup_Load);
            this.groupRecPlay.ResumeLayout(false);
            this.groupRecPlay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRXmun)).EndInit();
            this.groupBoxAdvanced.ResumeLayout(false);
            this.groupBoxAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshTime)).EndInit();
            this.groupSystem.ResumeLayout(false);
            this.groupSystem.PerformLayout();
            this.groupGeneral.ResumeLayout(false);
            this.groupGeneral.PerformLayout();
            this.groupPreset.ResumeLayout(false);
            this.groupPreset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sogliaMap0)).EndInit();
            this.groupMapSet.ResumeLayout(false);
            this.groupMapSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnalyzeTimeScan)).EndInit();
            this.groupSCAN.ResumeLayout(false);
            this.groupSCAN.PerformLayout();
            this.groupScanRule.ResumeLayout(false);
            this.groupScanRule.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig3)).EndInit();
            this.grpSubReciver3.ResumeLayout(false);
            this.grpSubReciver3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig2)).EndInit();
            this.grpSubReciver2.ResumeLayout(false);
            this.grpSubReciver2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTrig1)).EndInit();
            this.grpSubReciver1.ResumeLayout(false);
            this.grpSubReciver1.PerformLayout();
            this.groupFrontEnd.ResumeLayout(false);
            this.groupFrontEnd.PerformLayout();
            this.panelRotor.ResumeLayout(false);
            this.panelRotor.PerformLayout();
            this.grpAntenna.ResumeLayout(false);
            this.grpAntenna.PerformLayout();
            this.groupCPsetting.ResumeLayout(false);
            this.groupCPsetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCH)).EndInit();
            this.groupMain.ResumeLayout(false);
            this.groupMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

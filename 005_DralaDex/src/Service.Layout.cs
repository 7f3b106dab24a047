/*
 * Creates the five-tab service form layout and wires its event handlers.
 */
using System.Windows.Forms;

namespace DralaDex
{
    public partial class Service : Form
    {
		/// <summary>
		/// Layout stays suspended until all children are placed.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Service));
			chkCalibration = new System.Windows.Forms.CheckBox();
			label20 = new System.Windows.Forms.Label();
			grpBoxMain = new System.Windows.Forms.GroupBox();
			lblMainTitle3 = new System.Windows.Forms.Label();
			lblMainTitle2 = new System.Windows.Forms.Label();
			lblMainTitle1 = new System.Windows.Forms.Label();
			lblMainUnit3 = new System.Windows.Forms.Label();
			lblMainUnit2 = new System.Windows.Forms.Label();
			lblMainValue2 = new System.Windows.Forms.Label();
			lblMainValue3 = new System.Windows.Forms.Label();
			lblMainUnit1 = new System.Windows.Forms.Label();
			lblMainValue1 = new System.Windows.Forms.Label();
			chkGPS = new System.Windows.Forms.CheckBox();
			tabServiceCtrl = new System.Windows.Forms.TabControl();
			tabSrvCalibration = new System.Windows.Forms.TabPage();
			grpBoxCalib = new System.Windows.Forms.GroupBox();
			lblCalibUnit_11 = new System.Windows.Forms.Label();
			lblCalibValue_11 = new System.Windows.Forms.Label();
			chkCalibEnable_11 = new System.Windows.Forms.CheckBox();
			label15 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			lblCalibGetMk0Unit = new System.Windows.Forms.Label();
			lblCalibGetValueMk0 = new System.Windows.Forms.Label();
			lblCalibChkMk0Warning = new System.Windows.Forms.Label();
			lblCalibChkMk0Title = new System.Windows.Forms.Label();
			lblCalibIf2TxtWarning = new System.Windows.Forms.Label();
			lblCalibTxtWarning = new System.Windows.Forms.Label();
			lblCalibIf2TxtTitle = new System.Windows.Forms.Label();
			lblCalibTxtTitle = new System.Windows.Forms.Label();
			lblCalibIf2GetUnit = new System.Windows.Forms.Label();
			lblCalibIf2GetValue = new System.Windows.Forms.Label();
			btnTxtCalibIf2ValueEnter = new System.Windows.Forms.Button();
			lblCalibIf2TxtUnit = new System.Windows.Forms.Label();
			txtCalibIf2Value = new System.Windows.Forms.TextBox();
			lblCalibUnit_10 = new System.Windows.Forms.Label();
			lblCalibValue_10 = new System.Windows.Forms.Label();
			lblCalibUnit9 = new System.Windows.Forms.Label();
			lblCalibValue9 = new System.Windows.Forms.Label();
			chkCalibEnable_10 = new System.Windows.Forms.CheckBox();
			chkCalibEnable9 = new System.Windows.Forms.CheckBox();
			lblCalibUnit12 = new System.Windows.Forms.Label();
			lblCalibValue12 = new System.Windows.Forms.Label();
			lblCalibEnable12 = new System.Windows.Forms.Label();
			lblCalibEnable11 = new System.Windows.Forms.Label();
			lblCalibUnit11 = new System.Windows.Forms.Label();
			lblCalibValue11 = new System.Windows.Forms.Label();
			lblCalibUnit8 = new System.Windows.Forms.Label();
			lblCalibValue8 = new System.Windows.Forms.Label();
			lblCalibUnit7 = new System.Windows.Forms.Label();
			lblCalibValue7 = new System.Windows.Forms.Label();
			lblCalibUnit6 = new System.Windows.Forms.Label();
			lblCalibValue6 = new System.Windows.Forms.Label();
			lblCalibUnit5 = new System.Windows.Forms.Label();
			lblCalibValue5 = new System.Windows.Forms.Label();
			chkCalibEnable8 = new System.Windows.Forms.CheckBox();
			chkCalibEnable7 = new System.Windows.Forms.CheckBox();
			chkCalibEnable6 = new System.Windows.Forms.CheckBox();
			chkCalibEnable5 = new System.Windows.Forms.CheckBox();
			lblCalibUnit4 = new System.Windows.Forms.Label();
			lblCalibValue4 = new System.Windows.Forms.Label();
			chkUseMk0 = new System.Windows.Forms.CheckBox();
			lblCalibGetUnit = new System.Windows.Forms.Label();
			lblCalibTxtUnit = new System.Windows.Forms.Label();
			lblCalibGetValue = new System.Windows.Forms.Label();
			lblCalibUnit3 = new System.Windows.Forms.Label();
			btnCalibGet = new System.Windows.Forms.Button();
			lblCalibValue3 = new System.Windows.Forms.Label();
			lblCalibUnit2 = new System.Windows.Forms.Label();
			txtCalibValue = new System.Windows.Forms.TextBox();
			lblCalibValue2 = new System.Windows.Forms.Label();
			lblCalibUnit10 = new System.Windows.Forms.Label();
			lblCalibValue10 = new System.Windows.Forms.Label();
			chkCalibEnable4 = new System.Windows.Forms.CheckBox();
			chkCalibEnable3 = new System.Windows.Forms.CheckBox();
			chkCalibEnable2 = new System.Windows.Forms.CheckBox();
			chkCalibEnable1 = new System.Windows.Forms.CheckBox();
			btnCalibSet = new System.Windows.Forms.Button();
			btnCalibRead = new System.Windows.Forms.Button();
			btnCalibWrite = new System.Windows.Forms.Button();
			tabSrvGps = new System.Windows.Forms.TabPage();
			tabServicePLL = new System.Windows.Forms.TabPage();
			grpBox_SrvPLLsweep = new System.Windows.Forms.GroupBox();
			label9 = new System.Windows.Forms.Label();
			lbl_SrvPLLsweepNoLockedCount = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			lbl_SrvPLLsweepLockedCount = new System.Windows.Forms.Label();
			lbl_SrvPLLsweepCount = new System.Windows.Forms.Label();
			lbl_SrvPLLwarningSweep = new System.Windows.Forms.Label();
			btn_SrvPLLstopSweep = new System.Windows.Forms.Button();
			chk_SrvPLLcountinuosSweepEnable = new System.Windows.Forms.CheckBox();
			label6 = new System.Windows.Forms.Label();
			txt_SrvPLLstepFreq = new System.Windows.Forms.TextBox();
			btn_SrvPLLstartSweep = new System.Windows.Forms.Button();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			txt_SrvPLLstopFreq = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			txt_SrvPLLpoints = new System.Windows.Forms.TextBox();
			txt_SrvPLLstartFreq = new System.Windows.Forms.TextBox();
			grbBoxSrvPLLfileMngt = new System.Windows.Forms.GroupBox();
			btn_SrvPLLSave = new System.Windows.Forms.Button();
			btn_SrvPLLLoad = new System.Windows.Forms.Button();
			btn_SrvPLLDefault = new System.Windows.Forms.Button();
			label2 = new System.Windows.Forms.Label();
			txtPathPLLsettings = new System.Windows.Forms.TextBox();
			chkPLL = new System.Windows.Forms.CheckBox();
			grpBoxSvrPLLcommands = new System.Windows.Forms.GroupBox();
			txtS1 = new System.Windows.Forms.TextBox();
			btnS1 = new System.Windows.Forms.Button();
			btn_SrvPLLClearAll = new System.Windows.Forms.Button();
			txtS2 = new System.Windows.Forms.TextBox();
			btn_SrvPLLSendAll = new System.Windows.Forms.Button();
			btnS2 = new System.Windows.Forms.Button();
			txtS3 = new System.Windows.Forms.TextBox();
			btnS3 = new System.Windows.Forms.Button();
			btnS12 = new System.Windows.Forms.Button();
			txtS4 = new System.Windows.Forms.TextBox();
			txtS12 = new System.Windows.Forms.TextBox();
			btnS4 = new System.Windows.Forms.Button();
			btnS11 = new System.Windows.Forms.Button();
			txtS5 = new System.Windows.Forms.TextBox();
			txtS11 = new System.Windows.Forms.TextBox();
			btnS5 = new System.Windows.Forms.Button();
			btnS10 = new System.Windows.Forms.Button();
			txtS6 = new System.Windows.Forms.TextBox();
			txtS10 = new System.Windows.Forms.TextBox();
			btnS6 = new System.Windows.Forms.Button();
			btnS9 = new System.Windows.Forms.Button();
			txtS7 = new System.Windows.Forms.TextBox();
			txtS9 = new System.Windows.Forms.TextBox();
			btnS7 = new System.Windows.Forms.Button();
			btnS8 = new System.Windows.Forms.Button();
			txtS8 = new System.Windows.Forms.TextBox();
			grbBoxSrvPLLOpMode = new System.Windows.Forms.GroupBox();
			label26 = new System.Windows.Forms.Label();
			btn_SrvPLLFracMode = new System.Windows.Forms.Button();
			label27 = new System.Windows.Forms.Label();
			lbl_SrvPLLopMode = new System.Windows.Forms.Label();
			btn_SrvPLLfreqLOfixMode = new System.Windows.Forms.Button();
			lbl_SrvPLLmode = new System.Windows.Forms.Label();
			btn_SrvPLLfreqLOvarMode = new System.Windows.Forms.Button();
			btn_SrvPLLIntMode = new System.Windows.Forms.Button();
			grpBoxSrvPLLhardware = new System.Windows.Forms.GroupBox();
			chkSrv_PLLReference = new System.Windows.Forms.CheckBox();
			lblSrv_PLLminStep = new System.Windows.Forms.Label();
			label29 = new System.Windows.Forms.Label();
			txtSrv_PLLreference = new System.Windows.Forms.TextBox();
			label13 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			lbl_SrvPLLinit = new System.Windows.Forms.Label();
			lbl_SrvPLLpower = new System.Windows.Forms.Label();
			lbl_SrvPLLcalib = new System.Windows.Forms.Label();
			lbl_SrvPLLlocked = new System.Windows.Forms.Label();
			btn_SrvPLLregOFF = new System.Windows.Forms.Button();
			btn_SrvPLLregON = new System.Windows.Forms.Button();
			btn_SrvPLLcalibOFF = new System.Windows.Forms.Button();
			btn_SrvPLLcalibON = new System.Windows.Forms.Button();
			btn_SrvPLLGetState = new System.Windows.Forms.Button();
			tabServiceTuning = new System.Windows.Forms.TabPage();
			grbBoxSrvTuningSettings = new System.Windows.Forms.GroupBox();
			chkOL1pll = new System.Windows.Forms.CheckBox();
			lblTitleOl1Mode = new System.Windows.Forms.Label();
			lblTitleUnit = new System.Windows.Forms.Label();
			cmbUnit = new System.Windows.Forms.ComboBox();
			lblPLLstep = new System.Windows.Forms.Label();
			cmbOl1Mode = new System.Windows.Forms.ComboBox();
			lblTitlePLLStep = new System.Windows.Forms.Label();
			lblTitlePLLref = new System.Windows.Forms.Label();
			lblPLLref = new System.Windows.Forms.Label();
			grbBoxSrvTuningTable = new System.Windows.Forms.GroupBox();
			btn_SrvTuningSaveEE = new System.Windows.Forms.Button();
			btn_SrvTuningLoadEE = new System.Windows.Forms.Button();
			btnSortRow = new System.Windows.Forms.Button();
			btnSetRow = new System.Windows.Forms.Button();
			lblbTitlePath = new System.Windows.Forms.Label();
			btn_SrvTuningSave = new System.Windows.Forms.Button();
			txtPathTuningSettings = new System.Windows.Forms.TextBox();
			btn_SrvTuningLoad = new System.Windows.Forms.Button();
			btnAddRow = new System.Windows.Forms.Button();
			gridTuningTable = new System.Windows.Forms.DataGridView();
			btnDeleteRow = new System.Windows.Forms.Button();
			btnClearTable = new System.Windows.Forms.Button();
			grbBoxSrvTuningRecord = new System.Windows.Forms.GroupBox();
			chkTuningSwapIQ = new System.Windows.Forms.CheckBox();
			btnSendRow = new System.Windows.Forms.Button();
			lblTitleCfStart = new System.Windows.Forms.Label();
			txtCfStart = new System.Windows.Forms.TextBox();
			txtCfStop = new System.Windows.Forms.TextBox();
			txtCfRef = new System.Windows.Forms.TextBox();
			cmbSign1 = new System.Windows.Forms.ComboBox();
			txtIf1 = new System.Windows.Forms.TextBox();
			lblOlf1 = new System.Windows.Forms.Label();
			cmbSign2 = new System.Windows.Forms.ComboBox();
			txtOlf2If2 = new System.Windows.Forms.TextBox();
			lblIf2Olf2 = new System.Windows.Forms.Label();
			lblTitleCfStop = new System.Windows.Forms.Label();
			lblTitleCfRef = new System.Windows.Forms.Label();
			lblTitleSign1 = new System.Windows.Forms.Label();
			btnTuningRecordEnter = new System.Windows.Forms.Button();
			lblTitleSign2 = new System.Windows.Forms.Label();
			lblTitleIf1 = new System.Windows.Forms.Label();
			lblTitleOlf2If2 = new System.Windows.Forms.Label();
			lblNcoFreq = new System.Windows.Forms.Label();
			lblTitleOfl1 = new System.Windows.Forms.Label();
			lblTitleIf2Olf2 = new System.Windows.Forms.Label();
			lblDeltaFreq = new System.Windows.Forms.Label();
			lblTitleDeltaStart = new System.Windows.Forms.Label();
			lblTitleNcoStart = new System.Windows.Forms.Label();
			tabServiceSweep = new System.Windows.Forms.TabPage();
			grbBoxSrvTuningSweep = new System.Windows.Forms.GroupBox();
			txt_SrvSweepNpoints = new System.Windows.Forms.TextBox();
			label25 = new System.Windows.Forms.Label();
			lbl_SrvSweepNOverThr = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			chk_SrvSweepEnableThr = new System.Windows.Forms.CheckBox();
			label24 = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			cmb_SrvSweepUnit = new System.Windows.Forms.ComboBox();
			label17 = new System.Windows.Forms.Label();
			lbl_SrvSweepNUnlocked = new System.Windows.Forms.Label();
			label19 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			lbl_SrvSweepNLocked = new System.Windows.Forms.Label();
			lbl_SrvSweepCount = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			chk_SrvSweepContinuos = new System.Windows.Forms.CheckBox();
			btn_SrvTuningSweepStop = new System.Windows.Forms.Button();
			btn_SrvTuningSweepStart = new System.Windows.Forms.Button();
			txt_SrvSweepFStep = new System.Windows.Forms.TextBox();
			txt_SrvSweepFStop = new System.Windows.Forms.TextBox();
			txt_SrvSweepFStart = new System.Windows.Forms.TextBox();
			txtServiceAnswer = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			button_SaveServiceStatus = new System.Windows.Forms.Button();
			button_ClearServiceStatus = new System.Windows.Forms.Button();
			serviceStatusList = new System.Windows.Forms.ListBox();
			openFileDialog_SrvPLLload = new System.Windows.Forms.OpenFileDialog();
			saveFileDialog_SrvPLLSave = new System.Windows.Forms.SaveFileDialog();
			openFileDialog_SrvTuningLoad = new System.Windows.Forms.OpenFileDialog();
			saveFileDialog_SrvTuningSave = new System.Windows.Forms.SaveFileDialog();
			btn_SrvPLLrefLoadEE = new System.Windows.Forms.Button();
			btn_SrvPLLrefSaveEE = new System.Windows.Forms.Button();
			grpBoxMain.SuspendLayout();
			tabServiceCtrl.SuspendLayout();
			tabSrvCalibration.SuspendLayout();
			grpBoxCalib.SuspendLayout();
			tabSrvGps.SuspendLayout();
			tabServicePLL.SuspendLayout();
			grpBox_SrvPLLsweep.SuspendLayout();
			grbBoxSrvPLLfileMngt.SuspendLayout();
			grpBoxSvrPLLcommands.SuspendLayout();
			grbBoxSrvPLLOpMode.SuspendLayout();
			grpBoxSrvPLLhardware.SuspendLayout();
			tabServiceTuning.SuspendLayout();
			grbBoxSrvTuningSettings.SuspendLayout();
			grbBoxSrvTuningTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridTuningTable)).BeginInit();
			grbBoxSrvTuningRecord.SuspendLayout();
			tabServiceSweep.SuspendLayout();
			grbBoxSrvTuningSweep.SuspendLayout();
			SuspendLayout();
			// 
			// chkCalibration
			// 
			chkCalibration.AutoSize = true;
			chkCalibration.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkCalibration.Location = new System.Drawing.Point(12, 9);
			chkCalibration.Name = "chkCalibration";
			chkCalibration.Size = new System.Drawing.Size(127, 19);
			chkCalibration.TabIndex = 1271;
			chkCalibration.Text = "Enable Calibration";
			chkCalibration.UseVisualStyleBackColor = true;
			chkCalibration.CheckedChanged += chkCalibration_CheckedChanged;
			// 
			// label20
			// 
			label20.AutoSize = true;
			label20.BackColor = System.Drawing.SystemColors.ControlLight;
			label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label20.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label20.Location = new System.Drawing.Point(363, 2);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(98, 24);
			label20.TabIndex = 1269;
			label20.Text = "SERVICE";
			// 
			// grpBoxMain
			// 
			grpBoxMain.Controls.Add(lblMainTitle3);
			grpBoxMain.Controls.Add(lblMainTitle2);
			grpBoxMain.Controls.Add(lblMainTitle1);
			grpBoxMain.Controls.Add(lblMainUnit3);
			grpBoxMain.Controls.Add(lblMainUnit2);
			grpBoxMain.Controls.Add(lblMainValue2);
			grpBoxMain.Controls.Add(lblMainValue3);
			grpBoxMain.Controls.Add(lblMainUnit1);
			grpBoxMain.Controls.Add(lblMainValue1);
			grpBoxMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpBoxMain.Location = new System.Drawing.Point(12, 31);
			grpBoxMain.Name = "grpBoxMain";
			grpBoxMain.Size = new System.Drawing.Size(936, 48);
			grpBoxMain.TabIndex = 1272;
			grpBoxMain.TabStop = false;
			grpBoxMain.Text = "Main";
			// 
			// lblMainTitle3
			// 
			lblMainTitle3.AutoSize = true;
			lblMainTitle3.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainTitle3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainTitle3.Location = new System.Drawing.Point(487, 23);
			lblMainTitle3.Name = "lblMainTitle3";
			lblMainTitle3.Size = new System.Drawing.Size(43, 15);
			lblMainTitle3.TabIndex = 1279;
			lblMainTitle3.Text = "value3";
			// 
			// lblMainTitle2
			// 
			lblMainTitle2.AutoSize = true;
			lblMainTitle2.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainTitle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainTitle2.Location = new System.Drawing.Point(281, 23);
			lblMainTitle2.Name = "lblMainTitle2";
			lblMainTitle2.Size = new System.Drawing.Size(43, 15);
			lblMainTitle2.TabIndex = 1278;
			lblMainTitle2.Text = "value2";
			// 
			// lblMainTitle1
			// 
			lblMainTitle1.AutoSize = true;
			lblMainTitle1.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainTitle1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainTitle1.Location = new System.Drawing.Point(9, 22);
			lblMainTitle1.Name = "lblMainTitle1";
			lblMainTitle1.Size = new System.Drawing.Size(43, 15);
			lblMainTitle1.TabIndex = 1277;
			lblMainTitle1.Text = "value1";
			// 
			// lblMainUnit3
			// 
			lblMainUnit3.AutoSize = true;
			lblMainUnit3.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainUnit3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainUnit3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainUnit3.Location = new System.Drawing.Point(639, 22);
			lblMainUnit3.Name = "lblMainUnit3";
			lblMainUnit3.Size = new System.Drawing.Size(22, 15);
			lblMainUnit3.TabIndex = 1274;
			lblMainUnit3.Text = "dB";
			// 
			// lblMainUnit2
			// 
			lblMainUnit2.AutoSize = true;
			lblMainUnit2.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainUnit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainUnit2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainUnit2.Location = new System.Drawing.Point(420, 22);
			lblMainUnit2.Name = "lblMainUnit2";
			lblMainUnit2.Size = new System.Drawing.Size(22, 15);
			lblMainUnit2.TabIndex = 1275;
			lblMainUnit2.Text = "Hz";
			// 
			// lblMainValue2
			// 
			lblMainValue2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblMainValue2.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainValue2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainValue2.Location = new System.Drawing.Point(334, 23);
			lblMainValue2.Name = "lblMainValue2";
			lblMainValue2.Size = new System.Drawing.Size(80, 15);
			lblMainValue2.TabIndex = 1276;
			lblMainValue2.Text = "0";
			lblMainValue2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMainValue3
			// 
			lblMainValue3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblMainValue3.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainValue3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainValue3.Location = new System.Drawing.Point(555, 23);
			lblMainValue3.Name = "lblMainValue3";
			lblMainValue3.Size = new System.Drawing.Size(80, 15);
			lblMainValue3.TabIndex = 1274;
			lblMainValue3.Text = "0.0";
			lblMainValue3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMainUnit1
			// 
			lblMainUnit1.AutoSize = true;
			lblMainUnit1.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainUnit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainUnit1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainUnit1.Location = new System.Drawing.Point(182, 23);
			lblMainUnit1.Name = "lblMainUnit1";
			lblMainUnit1.Size = new System.Drawing.Size(22, 15);
			lblMainUnit1.TabIndex = 1274;
			lblMainUnit1.Text = "Hz";
			// 
			// lblMainValue1
			// 
			lblMainValue1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblMainValue1.BackColor = System.Drawing.SystemColors.ControlLight;
			lblMainValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblMainValue1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblMainValue1.Location = new System.Drawing.Point(59, 23);
			lblMainValue1.Name = "lblMainValue1";
			lblMainValue1.Size = new System.Drawing.Size(113, 15);
			lblMainValue1.TabIndex = 1274;
			lblMainValue1.Text = "0";
			lblMainValue1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkGPS
			// 
			chkGPS.AutoSize = true;
			chkGPS.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkGPS.Location = new System.Drawing.Point(17, 20);
			chkGPS.Name = "chkGPS";
			chkGPS.Size = new System.Drawing.Size(93, 19);
			chkGPS.TabIndex = 1273;
			chkGPS.Text = "Enable GPS";
			chkGPS.UseVisualStyleBackColor = true;
			chkGPS.CheckedChanged += chkGPS_CheckedChanged;
			// 
			// tabServiceCtrl
			// 
			tabServiceCtrl.Controls.Add(tabSrvCalibration);
			tabServiceCtrl.Controls.Add(tabSrvGps);
			tabServiceCtrl.Controls.Add(tabServicePLL);
			tabServiceCtrl.Controls.Add(tabServiceTuning);
			tabServiceCtrl.Controls.Add(tabServiceSweep);
			tabServiceCtrl.Location = new System.Drawing.Point(12, 85);
			tabServiceCtrl.Name = "tabServiceCtrl";
			tabServiceCtrl.SelectedIndex = 0;
			tabServiceCtrl.Size = new System.Drawing.Size(724, 550);
			tabServiceCtrl.TabIndex = 1274;
			tabServiceCtrl.SelectedIndexChanged += tabServiceCtrl_SelectedIndexChanged;
			// 
			// tabSrvCalibration
			// 
			tabSrvCalibration.Controls.Add(grpBoxCalib);
			tabSrvCalibration.Controls.Add(chkCalibration);
			tabSrvCalibration.Location = new System.Drawing.Point(4, 24);
			tabSrvCalibration.Name = "tabSrvCalibration";
			tabSrvCalibration.Padding = new System.Windows.Forms.Padding(3);
			tabSrvCalibration.Size = new System.Drawing.Size(716, 522);
			tabSrvCalibration.TabIndex = 0;
			tabSrvCalibration.Text = "Calibration";
			tabSrvCalibration.UseVisualStyleBackColor = true;
			// 
			// grpBoxCalib
			// 
			grpBoxCalib.Controls.Add(lblCalibUnit_11);
			grpBoxCalib.Controls.Add(lblCalibValue_11);
			grpBoxCalib.Controls.Add(chkCalibEnable_11);
			grpBoxCalib.Controls.Add(label15);
			grpBoxCalib.Controls.Add(label14);
			grpBoxCalib.Controls.Add(lblCalibGetMk0Unit);
			grpBoxCalib.Controls.Add(lblCalibGetValueMk0);
			grpBoxCalib.Controls.Add(lblCalibChkMk0Warning);
			grpBoxCalib.Controls.Add(lblCalibChkMk0Title);
			grpBoxCalib.Controls.Add(lblCalibIf2TxtWarning);
			grpBoxCalib.Controls.Add(lblCalibTxtWarning);
			grpBoxCalib.Controls.Add(lblCalibIf2TxtTitle);
			grpBoxCalib.Controls.Add(lblCalibTxtTitle);
			grpBoxCalib.Controls.Add(lblCalibIf2GetUnit);
			grpBoxCalib.Controls.Add(lblCalibIf2GetValue);
			grpBoxCalib.Controls.Add(btnTxtCalibIf2ValueEnter);
			grpBoxCalib.Controls.Add(lblCalibIf2TxtUnit);
			grpBoxCalib.Controls.Add(txtCalibIf2Value);
			grpBoxCalib.Controls.Add(lblCalibUnit_10);
			grpBoxCalib.Controls.Add(lblCalibValue_10);
			grpBoxCalib.Controls.Add(lblCalibUnit9);
			grpBoxCalib.Controls.Add(lblCalibValue9);
			grpBoxCalib.Controls.Add(chkCalibEnable_10);
			grpBoxCalib.Controls.Add(chkCalibEnable9);
			grpBoxCalib.Controls.Add(lblCalibUnit12);
			grpBoxCalib.Controls.Add(lblCalibValue12);
			grpBoxCalib.Controls.Add(lblCalibEnable12);
			grpBoxCalib.Controls.Add(lblCalibEnable11);
			grpBoxCalib.Controls.Add(lblCalibUnit11);
			grpBoxCalib.Controls.Add(lblCalibValue11);
			grpBoxCalib.Controls.Add(lblCalibUnit8);
			grpBoxCalib.Controls.Add(lblCalibValue8);
			grpBoxCalib.Controls.Add(lblCalibUnit7);
			grpBoxCalib.Controls.Add(lblCalibValue7);
			grpBoxCalib.Controls.Add(lblCalibUnit6);
			grpBoxCalib.Controls.Add(lblCalibValue6);
			grpBoxCalib.Controls.Add(lblCalibUnit5);
			grpBoxCalib.Controls.Add(lblCalibValue5);
			grpBoxCalib.Controls.Add(chkCalibEnable8);
			grpBoxCalib.Controls.Add(chkCalibEnable7);
			grpBoxCalib.Controls.Add(chkCalibEnable6);
			grpBoxCalib.Controls.Add(chkCalibEnable5);
			grpBoxCalib.Controls.Add(lblCalibUnit4);
			grpBoxCalib.Controls.Add(lblCalibValue4);
			grpBoxCalib.Controls.Add(chkUseMk0);
			grpBoxCalib.Controls.Add(lblCalibGetUnit);
			grpBoxCalib.Controls.Add(lblCalibTxtUnit);
			grpBoxCalib.Controls.Add(lblCalibGetValue);
			grpBoxCalib.Controls.Add(lblCalibUnit3);
			grpBoxCalib.Controls.Add(btnCalibGet);
			grpBoxCalib.Controls.Add(lblCalibValue3);
			grpBoxCalib.Controls.Add(lblCalibUnit2);
			grpBoxCalib.Controls.Add(txtCalibValue);
			grpBoxCalib.Controls.Add(lblCalibValue2);
			grpBoxCalib.Controls.Add(lblCalibUnit10);
			grpBoxCalib.Controls.Add(lblCalibValue10);
			grpBoxCalib.Controls.Add(chkCalibEnable4);
			grpBoxCalib.Controls.Add(chkCalibEnable3);
			grpBoxCalib.Controls.Add(chkCalibEnable2);
			grpBoxCalib.Controls.Add(chkCalibEnable1);
			grpBoxCalib.Controls.Add(btnCalibSet);
			grpBoxCalib.Controls.Add(btnCalibRead);
			grpBoxCalib.Controls.Add(btnCalibWrite);
			grpBoxCalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpBoxCalib.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			grpBoxCalib.Location = new System.Drawing.Point(6, 31);
			grpBoxCalib.Name = "grpBoxCalib";
			grpBoxCalib.Size = new System.Drawing.Size(704, 485);
			grpBoxCalib.TabIndex = 1270;
			grpBoxCalib.TabStop = false;
			grpBoxCalib.Text = "Calibration";
			// 
			// lblCalibUnit_11
			// 
			lblCalibUnit_11.AutoSize = true;
			lblCalibUnit_11.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit_11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit_11.Location = new System.Drawing.Point(357, 305);
			lblCalibUnit_11.Name = "lblCalibUnit_11";
			lblCalibUnit_11.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit_11.TabIndex = 1291;
			lblCalibUnit_11.Text = "dB";
			// 
			// lblCalibValue_11
			// 
			lblCalibValue_11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue_11.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue_11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue_11.Location = new System.Drawing.Point(380, 305);
			lblCalibValue_11.Name = "lblCalibValue_11";
			lblCalibValue_11.Size = new System.Drawing.Size(85, 15);
			lblCalibValue_11.TabIndex = 1292;
			lblCalibValue_11.Text = "0.0";
			lblCalibValue_11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkCalibEnable_11
			// 
			chkCalibEnable_11.AutoSize = true;
			chkCalibEnable_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable_11.Location = new System.Drawing.Point(15, 304);
			chkCalibEnable_11.Name = "chkCalibEnable_11";
			chkCalibEnable_11.Size = new System.Drawing.Size(82, 19);
			chkCalibEnable_11.TabIndex = 1290;
			chkCalibEnable_11.Text = "Enable 11";
			chkCalibEnable_11.UseVisualStyleBackColor = true;
			chkCalibEnable_11.CheckedChanged += chkCalibEnable_11_CheckedChanged;
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.BackColor = System.Drawing.Color.Transparent;
			label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label15.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label15.Location = new System.Drawing.Point(545, 352);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(88, 15);
			label15.TabIndex = 1289;
			label15.Text = "Offset from Ref";
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.BackColor = System.Drawing.Color.Transparent;
			label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label14.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label14.Location = new System.Drawing.Point(380, 352);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(87, 15);
			label14.TabIndex = 1288;
			label14.Text = "Marker0 Value";
			// 
			// lblCalibGetMk0Unit
			// 
			lblCalibGetMk0Unit.AutoSize = true;
			lblCalibGetMk0Unit.BackColor = System.Drawing.Color.Transparent;
			lblCalibGetMk0Unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibGetMk0Unit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibGetMk0Unit.Location = new System.Drawing.Point(471, 373);
			lblCalibGetMk0Unit.Name = "lblCalibGetMk0Unit";
			lblCalibGetMk0Unit.Size = new System.Drawing.Size(22, 15);
			lblCalibGetMk0Unit.TabIndex = 1287;
			lblCalibGetMk0Unit.Text = "dB";
			// 
			// lblCalibGetValueMk0
			// 
			lblCalibGetValueMk0.BackColor = System.Drawing.Color.Transparent;
			lblCalibGetValueMk0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibGetValueMk0.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibGetValueMk0.Location = new System.Drawing.Point(357, 373);
			lblCalibGetValueMk0.Name = "lblCalibGetValueMk0";
			lblCalibGetValueMk0.Size = new System.Drawing.Size(110, 15);
			lblCalibGetValueMk0.TabIndex = 1286;
			lblCalibGetValueMk0.Text = "0";
			lblCalibGetValueMk0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibChkMk0Warning
			// 
			lblCalibChkMk0Warning.AutoSize = true;
			lblCalibChkMk0Warning.BackColor = System.Drawing.Color.Transparent;
			lblCalibChkMk0Warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibChkMk0Warning.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibChkMk0Warning.Location = new System.Drawing.Point(215, 332);
			lblCalibChkMk0Warning.Name = "lblCalibChkMk0Warning";
			lblCalibChkMk0Warning.Size = new System.Drawing.Size(15, 15);
			lblCalibChkMk0Warning.TabIndex = 1284;
			lblCalibChkMk0Warning.Text = "--";
			// 
			// lblCalibChkMk0Title
			// 
			lblCalibChkMk0Title.AutoSize = true;
			lblCalibChkMk0Title.BackColor = System.Drawing.Color.Transparent;
			lblCalibChkMk0Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibChkMk0Title.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibChkMk0Title.Location = new System.Drawing.Point(12, 332);
			lblCalibChkMk0Title.Name = "lblCalibChkMk0Title";
			lblCalibChkMk0Title.Size = new System.Drawing.Size(175, 15);
			lblCalibChkMk0Title.TabIndex = 1283;
			lblCalibChkMk0Title.Text = "Check to get marker0 measure";
			// 
			// lblCalibIf2TxtWarning
			// 
			lblCalibIf2TxtWarning.AutoSize = true;
			lblCalibIf2TxtWarning.BackColor = System.Drawing.Color.Transparent;
			lblCalibIf2TxtWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibIf2TxtWarning.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibIf2TxtWarning.Location = new System.Drawing.Point(215, 430);
			lblCalibIf2TxtWarning.Name = "lblCalibIf2TxtWarning";
			lblCalibIf2TxtWarning.Size = new System.Drawing.Size(15, 15);
			lblCalibIf2TxtWarning.TabIndex = 1282;
			lblCalibIf2TxtWarning.Text = "--";
			// 
			// lblCalibTxtWarning
			// 
			lblCalibTxtWarning.AutoSize = true;
			lblCalibTxtWarning.BackColor = System.Drawing.Color.Transparent;
			lblCalibTxtWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibTxtWarning.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibTxtWarning.Location = new System.Drawing.Point(215, 381);
			lblCalibTxtWarning.Name = "lblCalibTxtWarning";
			lblCalibTxtWarning.Size = new System.Drawing.Size(15, 15);
			lblCalibTxtWarning.TabIndex = 1281;
			lblCalibTxtWarning.Text = "--";
			// 
			// lblCalibIf2TxtTitle
			// 
			lblCalibIf2TxtTitle.AutoSize = true;
			lblCalibIf2TxtTitle.BackColor = System.Drawing.Color.Transparent;
			lblCalibIf2TxtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibIf2TxtTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibIf2TxtTitle.Location = new System.Drawing.Point(13, 430);
			lblCalibIf2TxtTitle.Name = "lblCalibIf2TxtTitle";
			lblCalibIf2TxtTitle.Size = new System.Drawing.Size(184, 15);
			lblCalibIf2TxtTitle.TabIndex = 1280;
			lblCalibIf2TxtTitle.Text = "Enter If2 Value for BB Calibration";
			// 
			// lblCalibTxtTitle
			// 
			lblCalibTxtTitle.AutoSize = true;
			lblCalibTxtTitle.BackColor = System.Drawing.Color.Transparent;
			lblCalibTxtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibTxtTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibTxtTitle.Location = new System.Drawing.Point(12, 381);
			lblCalibTxtTitle.Name = "lblCalibTxtTitle";
			lblCalibTxtTitle.Size = new System.Drawing.Size(149, 15);
			lblCalibTxtTitle.TabIndex = 1279;
			lblCalibTxtTitle.Text = "Enter Offset for Calibration";
			// 
			// lblCalibIf2GetUnit
			// 
			lblCalibIf2GetUnit.AutoSize = true;
			lblCalibIf2GetUnit.BackColor = System.Drawing.Color.Transparent;
			lblCalibIf2GetUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibIf2GetUnit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibIf2GetUnit.Location = new System.Drawing.Point(471, 455);
			lblCalibIf2GetUnit.Name = "lblCalibIf2GetUnit";
			lblCalibIf2GetUnit.Size = new System.Drawing.Size(22, 15);
			lblCalibIf2GetUnit.TabIndex = 1278;
			lblCalibIf2GetUnit.Text = "Hz";
			// 
			// lblCalibIf2GetValue
			// 
			lblCalibIf2GetValue.BackColor = System.Drawing.Color.Transparent;
			lblCalibIf2GetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibIf2GetValue.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibIf2GetValue.Location = new System.Drawing.Point(357, 455);
			lblCalibIf2GetValue.Name = "lblCalibIf2GetValue";
			lblCalibIf2GetValue.Size = new System.Drawing.Size(110, 15);
			lblCalibIf2GetValue.TabIndex = 1277;
			lblCalibIf2GetValue.Text = "0";
			lblCalibIf2GetValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnTxtCalibIf2ValueEnter
			// 
			btnTxtCalibIf2ValueEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnTxtCalibIf2ValueEnter.ForeColor = System.Drawing.SystemColors.ControlText;
			btnTxtCalibIf2ValueEnter.Location = new System.Drawing.Point(274, 451);
			btnTxtCalibIf2ValueEnter.Name = "btnTxtCalibIf2ValueEnter";
			btnTxtCalibIf2ValueEnter.Size = new System.Drawing.Size(47, 24);
			btnTxtCalibIf2ValueEnter.TabIndex = 1276;
			btnTxtCalibIf2ValueEnter.Text = " = >";
			btnTxtCalibIf2ValueEnter.UseVisualStyleBackColor = true;
			btnTxtCalibIf2ValueEnter.Click += btnTxtCalibIf2ValueEnter_Click;
			// 
			// lblCalibIf2TxtUnit
			// 
			lblCalibIf2TxtUnit.AutoSize = true;
			lblCalibIf2TxtUnit.BackColor = System.Drawing.Color.Transparent;
			lblCalibIf2TxtUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibIf2TxtUnit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibIf2TxtUnit.Location = new System.Drawing.Point(151, 455);
			lblCalibIf2TxtUnit.Name = "lblCalibIf2TxtUnit";
			lblCalibIf2TxtUnit.Size = new System.Drawing.Size(22, 15);
			lblCalibIf2TxtUnit.TabIndex = 1275;
			lblCalibIf2TxtUnit.Text = "Hz";
			// 
			// txtCalibIf2Value
			// 
			txtCalibIf2Value.BackColor = System.Drawing.Color.White;
			txtCalibIf2Value.ForeColor = System.Drawing.Color.Black;
			txtCalibIf2Value.Location = new System.Drawing.Point(15, 451);
			txtCalibIf2Value.Name = "txtCalibIf2Value";
			txtCalibIf2Value.Size = new System.Drawing.Size(130, 21);
			txtCalibIf2Value.TabIndex = 1274;
			txtCalibIf2Value.KeyDown += txtCalibIf2Value_KeyDown;
			// 
			// lblCalibUnit_10
			// 
			lblCalibUnit_10.AutoSize = true;
			lblCalibUnit_10.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit_10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit_10.Location = new System.Drawing.Point(358, 280);
			lblCalibUnit_10.Name = "lblCalibUnit_10";
			lblCalibUnit_10.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit_10.TabIndex = 1270;
			lblCalibUnit_10.Text = "dB";
			// 
			// lblCalibValue_10
			// 
			lblCalibValue_10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue_10.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue_10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue_10.Location = new System.Drawing.Point(381, 280);
			lblCalibValue_10.Name = "lblCalibValue_10";
			lblCalibValue_10.Size = new System.Drawing.Size(85, 15);
			lblCalibValue_10.TabIndex = 1271;
			lblCalibValue_10.Text = "0.0";
			lblCalibValue_10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit9
			// 
			lblCalibUnit9.AutoSize = true;
			lblCalibUnit9.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit9.Location = new System.Drawing.Point(358, 257);
			lblCalibUnit9.Name = "lblCalibUnit9";
			lblCalibUnit9.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit9.TabIndex = 1272;
			lblCalibUnit9.Text = "Hz";
			// 
			// lblCalibValue9
			// 
			lblCalibValue9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue9.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue9.Location = new System.Drawing.Point(381, 256);
			lblCalibValue9.Name = "lblCalibValue9";
			lblCalibValue9.Size = new System.Drawing.Size(85, 15);
			lblCalibValue9.TabIndex = 1269;
			lblCalibValue9.Text = "0";
			lblCalibValue9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkCalibEnable_10
			// 
			chkCalibEnable_10.AutoSize = true;
			chkCalibEnable_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable_10.Location = new System.Drawing.Point(15, 279);
			chkCalibEnable_10.Name = "chkCalibEnable_10";
			chkCalibEnable_10.Size = new System.Drawing.Size(82, 19);
			chkCalibEnable_10.TabIndex = 1268;
			chkCalibEnable_10.Text = "Enable 10";
			chkCalibEnable_10.UseVisualStyleBackColor = true;
			chkCalibEnable_10.CheckedChanged += chkCalibEnable_10_CheckedChanged;
			// 
			// chkCalibEnable9
			// 
			chkCalibEnable9.AutoSize = true;
			chkCalibEnable9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable9.Location = new System.Drawing.Point(15, 255);
			chkCalibEnable9.Name = "chkCalibEnable9";
			chkCalibEnable9.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable9.TabIndex = 1267;
			chkCalibEnable9.Text = "Enable 9";
			chkCalibEnable9.UseVisualStyleBackColor = true;
			chkCalibEnable9.CheckedChanged += chkCalibEnable9_CheckedChanged;
			// 
			// lblCalibUnit12
			// 
			lblCalibUnit12.AutoSize = true;
			lblCalibUnit12.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit12.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit12.Location = new System.Drawing.Point(358, 67);
			lblCalibUnit12.Name = "lblCalibUnit12";
			lblCalibUnit12.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit12.TabIndex = 1266;
			lblCalibUnit12.Text = "Hz";
			// 
			// lblCalibValue12
			// 
			lblCalibValue12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue12.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue12.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue12.Location = new System.Drawing.Point(381, 67);
			lblCalibValue12.Name = "lblCalibValue12";
			lblCalibValue12.Size = new System.Drawing.Size(85, 15);
			lblCalibValue12.TabIndex = 1265;
			lblCalibValue12.Text = "0";
			lblCalibValue12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibEnable12
			// 
			lblCalibEnable12.AutoSize = true;
			lblCalibEnable12.BackColor = System.Drawing.Color.Transparent;
			lblCalibEnable12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibEnable12.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibEnable12.Location = new System.Drawing.Point(33, 67);
			lblCalibEnable12.Name = "lblCalibEnable12";
			lblCalibEnable12.Size = new System.Drawing.Size(60, 15);
			lblCalibEnable12.TabIndex = 1264;
			lblCalibEnable12.Text = "Enable12";
			// 
			// lblCalibEnable11
			// 
			lblCalibEnable11.AutoSize = true;
			lblCalibEnable11.BackColor = System.Drawing.Color.Transparent;
			lblCalibEnable11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibEnable11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibEnable11.Location = new System.Drawing.Point(33, 44);
			lblCalibEnable11.Name = "lblCalibEnable11";
			lblCalibEnable11.Size = new System.Drawing.Size(60, 15);
			lblCalibEnable11.TabIndex = 1263;
			lblCalibEnable11.Text = "Enable11";
			// 
			// lblCalibUnit11
			// 
			lblCalibUnit11.AutoSize = true;
			lblCalibUnit11.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit11.Location = new System.Drawing.Point(358, 44);
			lblCalibUnit11.Name = "lblCalibUnit11";
			lblCalibUnit11.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit11.TabIndex = 1262;
			lblCalibUnit11.Text = "Hz";
			// 
			// lblCalibValue11
			// 
			lblCalibValue11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue11.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue11.Location = new System.Drawing.Point(381, 44);
			lblCalibValue11.Name = "lblCalibValue11";
			lblCalibValue11.Size = new System.Drawing.Size(85, 15);
			lblCalibValue11.TabIndex = 1261;
			lblCalibValue11.Text = "0";
			lblCalibValue11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit8
			// 
			lblCalibUnit8.AutoSize = true;
			lblCalibUnit8.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit8.Location = new System.Drawing.Point(358, 231);
			lblCalibUnit8.Name = "lblCalibUnit8";
			lblCalibUnit8.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit8.TabIndex = 1254;
			lblCalibUnit8.Text = "dB";
			// 
			// lblCalibValue8
			// 
			lblCalibValue8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue8.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue8.Location = new System.Drawing.Point(381, 231);
			lblCalibValue8.Name = "lblCalibValue8";
			lblCalibValue8.Size = new System.Drawing.Size(85, 15);
			lblCalibValue8.TabIndex = 1256;
			lblCalibValue8.Text = "0.0";
			lblCalibValue8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit7
			// 
			lblCalibUnit7.AutoSize = true;
			lblCalibUnit7.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit7.Location = new System.Drawing.Point(358, 208);
			lblCalibUnit7.Name = "lblCalibUnit7";
			lblCalibUnit7.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit7.TabIndex = 1257;
			lblCalibUnit7.Text = "Hz";
			// 
			// lblCalibValue7
			// 
			lblCalibValue7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue7.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue7.Location = new System.Drawing.Point(381, 207);
			lblCalibValue7.Name = "lblCalibValue7";
			lblCalibValue7.Size = new System.Drawing.Size(85, 15);
			lblCalibValue7.TabIndex = 1253;
			lblCalibValue7.Text = "0";
			lblCalibValue7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit6
			// 
			lblCalibUnit6.AutoSize = true;
			lblCalibUnit6.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit6.Location = new System.Drawing.Point(358, 185);
			lblCalibUnit6.Name = "lblCalibUnit6";
			lblCalibUnit6.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit6.TabIndex = 1259;
			lblCalibUnit6.Text = "dB";
			// 
			// lblCalibValue6
			// 
			lblCalibValue6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue6.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue6.Location = new System.Drawing.Point(381, 184);
			lblCalibValue6.Name = "lblCalibValue6";
			lblCalibValue6.Size = new System.Drawing.Size(85, 15);
			lblCalibValue6.TabIndex = 1258;
			lblCalibValue6.Text = "0.0";
			lblCalibValue6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit5
			// 
			lblCalibUnit5.AutoSize = true;
			lblCalibUnit5.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit5.Location = new System.Drawing.Point(359, 161);
			lblCalibUnit5.Name = "lblCalibUnit5";
			lblCalibUnit5.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit5.TabIndex = 1255;
			lblCalibUnit5.Text = "Hz";
			// 
			// lblCalibValue5
			// 
			lblCalibValue5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue5.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue5.Location = new System.Drawing.Point(381, 161);
			lblCalibValue5.Name = "lblCalibValue5";
			lblCalibValue5.Size = new System.Drawing.Size(85, 15);
			lblCalibValue5.TabIndex = 1260;
			lblCalibValue5.Text = "0";
			lblCalibValue5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkCalibEnable8
			// 
			chkCalibEnable8.AutoSize = true;
			chkCalibEnable8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable8.Location = new System.Drawing.Point(15, 230);
			chkCalibEnable8.Name = "chkCalibEnable8";
			chkCalibEnable8.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable8.TabIndex = 1252;
			chkCalibEnable8.Text = "Enable 8";
			chkCalibEnable8.UseVisualStyleBackColor = true;
			chkCalibEnable8.CheckedChanged += chkCalibEnable8_CheckedChanged;
			// 
			// chkCalibEnable7
			// 
			chkCalibEnable7.AutoSize = true;
			chkCalibEnable7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable7.Location = new System.Drawing.Point(15, 207);
			chkCalibEnable7.Name = "chkCalibEnable7";
			chkCalibEnable7.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable7.TabIndex = 1251;
			chkCalibEnable7.Text = "Enable 7";
			chkCalibEnable7.UseVisualStyleBackColor = true;
			chkCalibEnable7.CheckedChanged += chkCalibEnable7_CheckedChanged;
			// 
			// chkCalibEnable6
			// 
			chkCalibEnable6.AutoSize = true;
			chkCalibEnable6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable6.Location = new System.Drawing.Point(15, 184);
			chkCalibEnable6.Name = "chkCalibEnable6";
			chkCalibEnable6.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable6.TabIndex = 1250;
			chkCalibEnable6.Text = "Enable 6";
			chkCalibEnable6.UseVisualStyleBackColor = true;
			chkCalibEnable6.CheckedChanged += chkCalibEnable6_CheckedChanged;
			// 
			// chkCalibEnable5
			// 
			chkCalibEnable5.AutoSize = true;
			chkCalibEnable5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable5.Location = new System.Drawing.Point(15, 161);
			chkCalibEnable5.Name = "chkCalibEnable5";
			chkCalibEnable5.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable5.TabIndex = 1249;
			chkCalibEnable5.Text = "Enable 5";
			chkCalibEnable5.UseVisualStyleBackColor = true;
			chkCalibEnable5.CheckedChanged += chkCalibEnable5_CheckedChanged;
			// 
			// lblCalibUnit4
			// 
			lblCalibUnit4.AutoSize = true;
			lblCalibUnit4.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit4.Location = new System.Drawing.Point(358, 138);
			lblCalibUnit4.Name = "lblCalibUnit4";
			lblCalibUnit4.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit4.TabIndex = 1242;
			lblCalibUnit4.Text = "dB";
			// 
			// lblCalibValue4
			// 
			lblCalibValue4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue4.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue4.Location = new System.Drawing.Point(381, 138);
			lblCalibValue4.Name = "lblCalibValue4";
			lblCalibValue4.Size = new System.Drawing.Size(85, 15);
			lblCalibValue4.TabIndex = 1242;
			lblCalibValue4.Text = "0.0";
			lblCalibValue4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkUseMk0
			// 
			chkUseMk0.AutoSize = true;
			chkUseMk0.Checked = true;
			chkUseMk0.CheckState = System.Windows.Forms.CheckState.Checked;
			chkUseMk0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkUseMk0.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkUseMk0.Location = new System.Drawing.Point(15, 356);
			chkUseMk0.Name = "chkUseMk0";
			chkUseMk0.Size = new System.Drawing.Size(124, 19);
			chkUseMk0.TabIndex = 1243;
			chkUseMk0.Text = "Get Mk0 Measure";
			chkUseMk0.UseVisualStyleBackColor = true;
			chkUseMk0.CheckedChanged += chkUseMk0_CheckedChanged;
			// 
			// lblCalibGetUnit
			// 
			lblCalibGetUnit.AutoSize = true;
			lblCalibGetUnit.BackColor = System.Drawing.Color.Transparent;
			lblCalibGetUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibGetUnit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibGetUnit.Location = new System.Drawing.Point(640, 373);
			lblCalibGetUnit.Name = "lblCalibGetUnit";
			lblCalibGetUnit.Size = new System.Drawing.Size(22, 15);
			lblCalibGetUnit.TabIndex = 1243;
			lblCalibGetUnit.Text = "dB";
			// 
			// lblCalibTxtUnit
			// 
			lblCalibTxtUnit.AutoSize = true;
			lblCalibTxtUnit.BackColor = System.Drawing.Color.Transparent;
			lblCalibTxtUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibTxtUnit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibTxtUnit.Location = new System.Drawing.Point(154, 404);
			lblCalibTxtUnit.Name = "lblCalibTxtUnit";
			lblCalibTxtUnit.Size = new System.Drawing.Size(22, 15);
			lblCalibTxtUnit.TabIndex = 1248;
			lblCalibTxtUnit.Text = "dB";
			// 
			// lblCalibGetValue
			// 
			lblCalibGetValue.BackColor = System.Drawing.Color.Transparent;
			lblCalibGetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibGetValue.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibGetValue.Location = new System.Drawing.Point(515, 373);
			lblCalibGetValue.Name = "lblCalibGetValue";
			lblCalibGetValue.Size = new System.Drawing.Size(110, 15);
			lblCalibGetValue.TabIndex = 1243;
			lblCalibGetValue.Text = "0";
			lblCalibGetValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit3
			// 
			lblCalibUnit3.AutoSize = true;
			lblCalibUnit3.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit3.Location = new System.Drawing.Point(358, 115);
			lblCalibUnit3.Name = "lblCalibUnit3";
			lblCalibUnit3.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit3.TabIndex = 1242;
			lblCalibUnit3.Text = "Hz";
			// 
			// btnCalibGet
			// 
			btnCalibGet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnCalibGet.ForeColor = System.Drawing.SystemColors.ControlText;
			btnCalibGet.Location = new System.Drawing.Point(274, 352);
			btnCalibGet.Name = "btnCalibGet";
			btnCalibGet.Size = new System.Drawing.Size(47, 23);
			btnCalibGet.TabIndex = 1243;
			btnCalibGet.Text = "= >";
			btnCalibGet.UseVisualStyleBackColor = true;
			btnCalibGet.Click += btnCalibGet_Click;
			// 
			// lblCalibValue3
			// 
			lblCalibValue3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue3.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue3.Location = new System.Drawing.Point(381, 115);
			lblCalibValue3.Name = "lblCalibValue3";
			lblCalibValue3.Size = new System.Drawing.Size(85, 15);
			lblCalibValue3.TabIndex = 1241;
			lblCalibValue3.Text = "0";
			lblCalibValue3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit2
			// 
			lblCalibUnit2.AutoSize = true;
			lblCalibUnit2.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit2.Location = new System.Drawing.Point(358, 92);
			lblCalibUnit2.Name = "lblCalibUnit2";
			lblCalibUnit2.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit2.TabIndex = 1243;
			lblCalibUnit2.Text = "dB";
			// 
			// txtCalibValue
			// 
			txtCalibValue.BackColor = System.Drawing.Color.White;
			txtCalibValue.ForeColor = System.Drawing.Color.Black;
			txtCalibValue.Location = new System.Drawing.Point(16, 401);
			txtCalibValue.Name = "txtCalibValue";
			txtCalibValue.Size = new System.Drawing.Size(130, 21);
			txtCalibValue.TabIndex = 1247;
			txtCalibValue.KeyDown += txtCalibValue_KeyDown;
			// 
			// lblCalibValue2
			// 
			lblCalibValue2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue2.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue2.Location = new System.Drawing.Point(381, 92);
			lblCalibValue2.Name = "lblCalibValue2";
			lblCalibValue2.Size = new System.Drawing.Size(85, 15);
			lblCalibValue2.TabIndex = 1243;
			lblCalibValue2.Text = "0.0";
			lblCalibValue2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCalibUnit10
			// 
			lblCalibUnit10.AutoSize = true;
			lblCalibUnit10.BackColor = System.Drawing.Color.Transparent;
			lblCalibUnit10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibUnit10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibUnit10.Location = new System.Drawing.Point(359, 24);
			lblCalibUnit10.Name = "lblCalibUnit10";
			lblCalibUnit10.Size = new System.Drawing.Size(22, 15);
			lblCalibUnit10.TabIndex = 1242;
			lblCalibUnit10.Text = "Hz";
			// 
			// lblCalibValue10
			// 
			lblCalibValue10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblCalibValue10.BackColor = System.Drawing.Color.Transparent;
			lblCalibValue10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblCalibValue10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblCalibValue10.Location = new System.Drawing.Point(381, 24);
			lblCalibValue10.Name = "lblCalibValue10";
			lblCalibValue10.Size = new System.Drawing.Size(85, 15);
			lblCalibValue10.TabIndex = 1246;
			lblCalibValue10.Text = "0";
			lblCalibValue10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chkCalibEnable4
			// 
			chkCalibEnable4.AutoSize = true;
			chkCalibEnable4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable4.Location = new System.Drawing.Point(15, 138);
			chkCalibEnable4.Name = "chkCalibEnable4";
			chkCalibEnable4.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable4.TabIndex = 1245;
			chkCalibEnable4.Text = "Enable 4";
			chkCalibEnable4.UseVisualStyleBackColor = true;
			chkCalibEnable4.CheckedChanged += chkCalibEnable4_CheckedChanged;
			// 
			// chkCalibEnable3
			// 
			chkCalibEnable3.AutoSize = true;
			chkCalibEnable3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable3.Location = new System.Drawing.Point(15, 115);
			chkCalibEnable3.Name = "chkCalibEnable3";
			chkCalibEnable3.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable3.TabIndex = 1244;
			chkCalibEnable3.Text = "Enable 3";
			chkCalibEnable3.UseVisualStyleBackColor = true;
			chkCalibEnable3.CheckedChanged += chkCalibEnable3_CheckedChanged;
			// 
			// chkCalibEnable2
			// 
			chkCalibEnable2.AutoSize = true;
			chkCalibEnable2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable2.Location = new System.Drawing.Point(15, 92);
			chkCalibEnable2.Name = "chkCalibEnable2";
			chkCalibEnable2.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable2.TabIndex = 1243;
			chkCalibEnable2.Text = "Enable 2";
			chkCalibEnable2.UseVisualStyleBackColor = true;
			chkCalibEnable2.CheckedChanged += chkCalibEnable2_CheckedChanged;
			// 
			// chkCalibEnable1
			// 
			chkCalibEnable1.AutoSize = true;
			chkCalibEnable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkCalibEnable1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkCalibEnable1.Location = new System.Drawing.Point(15, 20);
			chkCalibEnable1.Name = "chkCalibEnable1";
			chkCalibEnable1.Size = new System.Drawing.Size(75, 19);
			chkCalibEnable1.TabIndex = 1242;
			chkCalibEnable1.Text = "Enable 1";
			chkCalibEnable1.UseVisualStyleBackColor = true;
			chkCalibEnable1.CheckedChanged += chkCalibEnable1_CheckedChanged;
			// 
			// btnCalibSet
			// 
			btnCalibSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnCalibSet.ForeColor = System.Drawing.SystemColors.ControlText;
			btnCalibSet.Location = new System.Drawing.Point(579, 30);
			btnCalibSet.Name = "btnCalibSet";
			btnCalibSet.Size = new System.Drawing.Size(100, 23);
			btnCalibSet.TabIndex = 5;
			btnCalibSet.Text = "Set EE";
			btnCalibSet.UseVisualStyleBackColor = true;
			btnCalibSet.Click += btnCalibSet_Click;
			// 
			// btnCalibRead
			// 
			btnCalibRead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnCalibRead.ForeColor = System.Drawing.SystemColors.ControlText;
			btnCalibRead.Location = new System.Drawing.Point(579, 99);
			btnCalibRead.Name = "btnCalibRead";
			btnCalibRead.Size = new System.Drawing.Size(100, 23);
			btnCalibRead.TabIndex = 3;
			btnCalibRead.Text = "Rd EE";
			btnCalibRead.UseVisualStyleBackColor = true;
			btnCalibRead.Click += btnCalibRead_Click;
			// 
			// btnCalibWrite
			// 
			btnCalibWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnCalibWrite.ForeColor = System.Drawing.SystemColors.ControlText;
			btnCalibWrite.Location = new System.Drawing.Point(579, 65);
			btnCalibWrite.Name = "btnCalibWrite";
			btnCalibWrite.Size = new System.Drawing.Size(100, 23);
			btnCalibWrite.TabIndex = 2;
			btnCalibWrite.Text = "Wr EE";
			btnCalibWrite.UseVisualStyleBackColor = true;
			btnCalibWrite.Click += btnCalibWrite_Click;
			// 
			// tabSrvGps
			// 
			tabSrvGps.Controls.Add(chkGPS);
			tabSrvGps.Location = new System.Drawing.Point(4, 24);
			tabSrvGps.Name = "tabSrvGps";
			tabSrvGps.Padding = new System.Windows.Forms.Padding(3);
			tabSrvGps.Size = new System.Drawing.Size(716, 522);
			tabSrvGps.TabIndex = 1;
			tabSrvGps.Text = "GPS";
			tabSrvGps.UseVisualStyleBackColor = true;
			// 
			// tabServicePLL
			// 
			tabServicePLL.Controls.Add(grpBox_SrvPLLsweep);
			tabServicePLL.Controls.Add(grbBoxSrvPLLfileMngt);
			tabServicePLL.Controls.Add(label2);
			tabServicePLL.Controls.Add(txtPathPLLsettings);
			tabServicePLL.Controls.Add(chkPLL);
			tabServicePLL.Controls.Add(grpBoxSvrPLLcommands);
			tabServicePLL.Controls.Add(grbBoxSrvPLLOpMode);
			tabServicePLL.Controls.Add(grpBoxSrvPLLhardware);
			tabServicePLL.Location = new System.Drawing.Point(4, 24);
			tabServicePLL.Name = "tabServicePLL";
			tabServicePLL.Padding = new System.Windows.Forms.Padding(3);
			tabServicePLL.Size = new System.Drawing.Size(716, 522);
			tabServicePLL.TabIndex = 2;
			tabServicePLL.Text = "PLL";
			tabServicePLL.UseVisualStyleBackColor = true;
			// 
			// grpBox_SrvPLLsweep
			// 
			grpBox_SrvPLLsweep.Controls.Add(label9);
			grpBox_SrvPLLsweep.Controls.Add(lbl_SrvPLLsweepNoLockedCount);
			grpBox_SrvPLLsweep.Controls.Add(label7);
			grpBox_SrvPLLsweep.Controls.Add(label5);
			grpBox_SrvPLLsweep.Controls.Add(lbl_SrvPLLsweepLockedCount);
			grpBox_SrvPLLsweep.Controls.Add(lbl_SrvPLLsweepCount);
			grpBox_SrvPLLsweep.Controls.Add(lbl_SrvPLLwarningSweep);
			grpBox_SrvPLLsweep.Controls.Add(btn_SrvPLLstopSweep);
			grpBox_SrvPLLsweep.Controls.Add(chk_SrvPLLcountinuosSweepEnable);
			grpBox_SrvPLLsweep.Controls.Add(label6);
			grpBox_SrvPLLsweep.Controls.Add(txt_SrvPLLstepFreq);
			grpBox_SrvPLLsweep.Controls.Add(btn_SrvPLLstartSweep);
			grpBox_SrvPLLsweep.Controls.Add(label3);
			grpBox_SrvPLLsweep.Controls.Add(label4);
			grpBox_SrvPLLsweep.Controls.Add(txt_SrvPLLstopFreq);
			grpBox_SrvPLLsweep.Controls.Add(label8);
			grpBox_SrvPLLsweep.Controls.Add(txt_SrvPLLpoints);
			grpBox_SrvPLLsweep.Controls.Add(txt_SrvPLLstartFreq);
			grpBox_SrvPLLsweep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpBox_SrvPLLsweep.Location = new System.Drawing.Point(262, 234);
			grpBox_SrvPLLsweep.Name = "grpBox_SrvPLLsweep";
			grpBox_SrvPLLsweep.Size = new System.Drawing.Size(448, 173);
			grpBox_SrvPLLsweep.TabIndex = 1286;
			grpBox_SrvPLLsweep.TabStop = false;
			grpBox_SrvPLLsweep.Text = "Sweep (Integer Mode)";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label9.Location = new System.Drawing.Point(293, 113);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(99, 15);
			label9.TabIndex = 21;
			label9.Text = "N Locked Failed:";
			// 
			// lbl_SrvPLLsweepNoLockedCount
			// 
			lbl_SrvPLLsweepNoLockedCount.AutoSize = true;
			lbl_SrvPLLsweepNoLockedCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLsweepNoLockedCount.Location = new System.Drawing.Point(416, 113);
			lbl_SrvPLLsweepNoLockedCount.Name = "lbl_SrvPLLsweepNoLockedCount";
			lbl_SrvPLLsweepNoLockedCount.Size = new System.Drawing.Size(15, 15);
			lbl_SrvPLLsweepNoLockedCount.TabIndex = 20;
			lbl_SrvPLLsweepNoLockedCount.Text = "0";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label7.Location = new System.Drawing.Point(333, 84);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(62, 15);
			label7.TabIndex = 19;
			label7.Text = "N Locked:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label5.Location = new System.Drawing.Point(221, 84);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(60, 15);
			label5.TabIndex = 18;
			label5.Text = "N Sweep:";
			// 
			// lbl_SrvPLLsweepLockedCount
			// 
			lbl_SrvPLLsweepLockedCount.AutoSize = true;
			lbl_SrvPLLsweepLockedCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLsweepLockedCount.Location = new System.Drawing.Point(416, 84);
			lbl_SrvPLLsweepLockedCount.Name = "lbl_SrvPLLsweepLockedCount";
			lbl_SrvPLLsweepLockedCount.Size = new System.Drawing.Size(15, 15);
			lbl_SrvPLLsweepLockedCount.TabIndex = 17;
			lbl_SrvPLLsweepLockedCount.Text = "0";
			// 
			// lbl_SrvPLLsweepCount
			// 
			lbl_SrvPLLsweepCount.AutoSize = true;
			lbl_SrvPLLsweepCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLsweepCount.Location = new System.Drawing.Point(307, 84);
			lbl_SrvPLLsweepCount.Name = "lbl_SrvPLLsweepCount";
			lbl_SrvPLLsweepCount.Size = new System.Drawing.Size(15, 15);
			lbl_SrvPLLsweepCount.TabIndex = 16;
			lbl_SrvPLLsweepCount.Text = "0";
			// 
			// lbl_SrvPLLwarningSweep
			// 
			lbl_SrvPLLwarningSweep.AutoSize = true;
			lbl_SrvPLLwarningSweep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLwarningSweep.Location = new System.Drawing.Point(40, 133);
			lbl_SrvPLLwarningSweep.Name = "lbl_SrvPLLwarningSweep";
			lbl_SrvPLLwarningSweep.Size = new System.Drawing.Size(17, 15);
			lbl_SrvPLLwarningSweep.TabIndex = 15;
			lbl_SrvPLLwarningSweep.Text = "--";
			// 
			// btn_SrvPLLstopSweep
			// 
			btn_SrvPLLstopSweep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLstopSweep.Location = new System.Drawing.Point(330, 47);
			btn_SrvPLLstopSweep.Name = "btn_SrvPLLstopSweep";
			btn_SrvPLLstopSweep.Size = new System.Drawing.Size(100, 24);
			btn_SrvPLLstopSweep.TabIndex = 14;
			btn_SrvPLLstopSweep.Text = "Stop sweep";
			btn_SrvPLLstopSweep.UseVisualStyleBackColor = true;
			btn_SrvPLLstopSweep.Click += btn_SrvPLLstopSweep_Click;
			// 
			// chk_SrvPLLcountinuosSweepEnable
			// 
			chk_SrvPLLcountinuosSweepEnable.AutoSize = true;
			chk_SrvPLLcountinuosSweepEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			chk_SrvPLLcountinuosSweepEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chk_SrvPLLcountinuosSweepEnable.Location = new System.Drawing.Point(308, 19);
			chk_SrvPLLcountinuosSweepEnable.Name = "chk_SrvPLLcountinuosSweepEnable";
			chk_SrvPLLcountinuosSweepEnable.Size = new System.Drawing.Size(122, 19);
			chk_SrvPLLcountinuosSweepEnable.TabIndex = 12;
			chk_SrvPLLcountinuosSweepEnable.Text = "Continuos Sweep";
			chk_SrvPLLcountinuosSweepEnable.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label6.Location = new System.Drawing.Point(6, 51);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(75, 15);
			label6.TabIndex = 2;
			label6.Text = "Step (MHz) :";
			// 
			// txt_SrvPLLstepFreq
			// 
			txt_SrvPLLstepFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvPLLstepFreq.Location = new System.Drawing.Point(87, 47);
			txt_SrvPLLstepFreq.Name = "txt_SrvPLLstepFreq";
			txt_SrvPLLstepFreq.Size = new System.Drawing.Size(116, 21);
			txt_SrvPLLstepFreq.TabIndex = 3;
			txt_SrvPLLstepFreq.Text = "1";
			txt_SrvPLLstepFreq.KeyDown += txt_SrvPLLstepFreq_KeyDown;
			// 
			// btn_SrvPLLstartSweep
			// 
			btn_SrvPLLstartSweep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLstartSweep.Location = new System.Drawing.Point(224, 46);
			btn_SrvPLLstartSweep.Name = "btn_SrvPLLstartSweep";
			btn_SrvPLLstartSweep.Size = new System.Drawing.Size(100, 24);
			btn_SrvPLLstartSweep.TabIndex = 13;
			btn_SrvPLLstartSweep.Text = "Start sweep";
			btn_SrvPLLstartSweep.UseVisualStyleBackColor = true;
			btn_SrvPLLstartSweep.Click += btn_SrvPLLstartSweep_Click;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label3.Location = new System.Drawing.Point(6, 25);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(75, 15);
			label3.TabIndex = 0;
			label3.Text = "Start (MHz) :";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label4.Location = new System.Drawing.Point(6, 76);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(47, 15);
			label4.TabIndex = 4;
			label4.Text = "Points :";
			// 
			// txt_SrvPLLstopFreq
			// 
			txt_SrvPLLstopFreq.Enabled = false;
			txt_SrvPLLstopFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvPLLstopFreq.Location = new System.Drawing.Point(87, 101);
			txt_SrvPLLstopFreq.Name = "txt_SrvPLLstopFreq";
			txt_SrvPLLstopFreq.Size = new System.Drawing.Size(116, 21);
			txt_SrvPLLstopFreq.TabIndex = 7;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label8.Location = new System.Drawing.Point(6, 102);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(75, 15);
			label8.TabIndex = 6;
			label8.Text = "Stop (MHz) :";
			// 
			// txt_SrvPLLpoints
			// 
			txt_SrvPLLpoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvPLLpoints.Location = new System.Drawing.Point(87, 73);
			txt_SrvPLLpoints.Name = "txt_SrvPLLpoints";
			txt_SrvPLLpoints.Size = new System.Drawing.Size(54, 21);
			txt_SrvPLLpoints.TabIndex = 5;
			txt_SrvPLLpoints.Text = "11";
			txt_SrvPLLpoints.KeyDown += txt_SrvPLLpoints_KeyDown;
			// 
			// txt_SrvPLLstartFreq
			// 
			txt_SrvPLLstartFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvPLLstartFreq.Location = new System.Drawing.Point(87, 21);
			txt_SrvPLLstartFreq.Name = "txt_SrvPLLstartFreq";
			txt_SrvPLLstartFreq.Size = new System.Drawing.Size(116, 21);
			txt_SrvPLLstartFreq.TabIndex = 1;
			txt_SrvPLLstartFreq.Text = "1000";
			txt_SrvPLLstartFreq.KeyDown += txt_SrvPLLstartFreq_KeyDown;
			// 
			// grbBoxSrvPLLfileMngt
			// 
			grbBoxSrvPLLfileMngt.Controls.Add(btn_SrvPLLSave);
			grbBoxSrvPLLfileMngt.Controls.Add(btn_SrvPLLLoad);
			grbBoxSrvPLLfileMngt.Controls.Add(btn_SrvPLLDefault);
			grbBoxSrvPLLfileMngt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvPLLfileMngt.Location = new System.Drawing.Point(262, 413);
			grbBoxSrvPLLfileMngt.Name = "grbBoxSrvPLLfileMngt";
			grbBoxSrvPLLfileMngt.Size = new System.Drawing.Size(448, 63);
			grbBoxSrvPLLfileMngt.TabIndex = 1285;
			grbBoxSrvPLLfileMngt.TabStop = false;
			grbBoxSrvPLLfileMngt.Text = "Files";
			// 
			// btn_SrvPLLSave
			// 
			btn_SrvPLLSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLSave.Location = new System.Drawing.Point(108, 23);
			btn_SrvPLLSave.Name = "btn_SrvPLLSave";
			btn_SrvPLLSave.Size = new System.Drawing.Size(95, 24);
			btn_SrvPLLSave.TabIndex = 79;
			btn_SrvPLLSave.Text = "Save";
			btn_SrvPLLSave.UseVisualStyleBackColor = true;
			btn_SrvPLLSave.Click += btn_SrvPLLSave_Click;
			// 
			// btn_SrvPLLLoad
			// 
			btn_SrvPLLLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLLoad.Location = new System.Drawing.Point(8, 23);
			btn_SrvPLLLoad.Name = "btn_SrvPLLLoad";
			btn_SrvPLLLoad.Size = new System.Drawing.Size(95, 24);
			btn_SrvPLLLoad.TabIndex = 78;
			btn_SrvPLLLoad.Text = "Load";
			btn_SrvPLLLoad.UseVisualStyleBackColor = true;
			btn_SrvPLLLoad.Click += btn_SrvPLLLoad_Click;
			// 
			// btn_SrvPLLDefault
			// 
			btn_SrvPLLDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLDefault.Location = new System.Drawing.Point(206, 23);
			btn_SrvPLLDefault.Name = "btn_SrvPLLDefault";
			btn_SrvPLLDefault.Size = new System.Drawing.Size(95, 24);
			btn_SrvPLLDefault.TabIndex = 77;
			btn_SrvPLLDefault.Text = "Default";
			btn_SrvPLLDefault.UseVisualStyleBackColor = true;
			btn_SrvPLLDefault.Click += btn_SrvPLLDefault_Click;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.BackColor = System.Drawing.Color.Transparent;
			label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label2.Location = new System.Drawing.Point(5, 493);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(35, 16);
			label2.TabIndex = 1284;
			label2.Text = "Path";
			// 
			// txtPathPLLsettings
			// 
			txtPathPLLsettings.Location = new System.Drawing.Point(61, 488);
			txtPathPLLsettings.Name = "txtPathPLLsettings";
			txtPathPLLsettings.Size = new System.Drawing.Size(649, 21);
			txtPathPLLsettings.TabIndex = 1284;
			// 
			// chkPLL
			// 
			chkPLL.AutoSize = true;
			chkPLL.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkPLL.Location = new System.Drawing.Point(8, 9);
			chkPLL.Name = "chkPLL";
			chkPLL.Size = new System.Drawing.Size(132, 19);
			chkPLL.TabIndex = 1274;
			chkPLL.Text = "Enable Commands";
			chkPLL.UseVisualStyleBackColor = true;
			chkPLL.CheckedChanged += chkPLL_CheckedChanged;
			// 
			// grpBoxSvrPLLcommands
			// 
			grpBoxSvrPLLcommands.Controls.Add(txtS1);
			grpBoxSvrPLLcommands.Controls.Add(btnS1);
			grpBoxSvrPLLcommands.Controls.Add(btn_SrvPLLClearAll);
			grpBoxSvrPLLcommands.Controls.Add(txtS2);
			grpBoxSvrPLLcommands.Controls.Add(btn_SrvPLLSendAll);
			grpBoxSvrPLLcommands.Controls.Add(btnS2);
			grpBoxSvrPLLcommands.Controls.Add(txtS3);
			grpBoxSvrPLLcommands.Controls.Add(btnS3);
			grpBoxSvrPLLcommands.Controls.Add(btnS12);
			grpBoxSvrPLLcommands.Controls.Add(txtS4);
			grpBoxSvrPLLcommands.Controls.Add(txtS12);
			grpBoxSvrPLLcommands.Controls.Add(btnS4);
			grpBoxSvrPLLcommands.Controls.Add(btnS11);
			grpBoxSvrPLLcommands.Controls.Add(txtS5);
			grpBoxSvrPLLcommands.Controls.Add(txtS11);
			grpBoxSvrPLLcommands.Controls.Add(btnS5);
			grpBoxSvrPLLcommands.Controls.Add(btnS10);
			grpBoxSvrPLLcommands.Controls.Add(txtS6);
			grpBoxSvrPLLcommands.Controls.Add(txtS10);
			grpBoxSvrPLLcommands.Controls.Add(btnS6);
			grpBoxSvrPLLcommands.Controls.Add(btnS9);
			grpBoxSvrPLLcommands.Controls.Add(txtS7);
			grpBoxSvrPLLcommands.Controls.Add(txtS9);
			grpBoxSvrPLLcommands.Controls.Add(btnS7);
			grpBoxSvrPLLcommands.Controls.Add(btnS8);
			grpBoxSvrPLLcommands.Controls.Add(txtS8);
			grpBoxSvrPLLcommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpBoxSvrPLLcommands.Location = new System.Drawing.Point(6, 34);
			grpBoxSvrPLLcommands.Name = "grpBoxSvrPLLcommands";
			grpBoxSvrPLLcommands.Size = new System.Drawing.Size(250, 448);
			grpBoxSvrPLLcommands.TabIndex = 83;
			grpBoxSvrPLLcommands.TabStop = false;
			grpBoxSvrPLLcommands.Text = "Commands";
			// 
			// txtS1
			// 
			txtS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS1.Location = new System.Drawing.Point(9, 45);
			txtS1.Name = "txtS1";
			txtS1.Size = new System.Drawing.Size(150, 21);
			txtS1.TabIndex = 16;
			txtS1.TextChanged += txtS1_TextChanged;
			// 
			// btnS1
			// 
			btnS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS1.Location = new System.Drawing.Point(165, 44);
			btnS1.Name = "btnS1";
			btnS1.Size = new System.Drawing.Size(75, 24);
			btnS1.TabIndex = 17;
			btnS1.Text = "Send";
			btnS1.UseVisualStyleBackColor = true;
			btnS1.Click += btnS1_Click;
			// 
			// btn_SrvPLLClearAll
			// 
			btn_SrvPLLClearAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLClearAll.Location = new System.Drawing.Point(9, 392);
			btn_SrvPLLClearAll.Name = "btn_SrvPLLClearAll";
			btn_SrvPLLClearAll.Size = new System.Drawing.Size(76, 24);
			btn_SrvPLLClearAll.TabIndex = 81;
			btn_SrvPLLClearAll.Text = "Clear All";
			btn_SrvPLLClearAll.UseVisualStyleBackColor = true;
			btn_SrvPLLClearAll.Click += btn_SrvPLLClearAll_Click;
			// 
			// txtS2
			// 
			txtS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS2.Location = new System.Drawing.Point(9, 73);
			txtS2.Name = "txtS2";
			txtS2.Size = new System.Drawing.Size(150, 21);
			txtS2.TabIndex = 18;
			txtS2.TextChanged += txtS2_TextChanged;
			// 
			// btn_SrvPLLSendAll
			// 
			btn_SrvPLLSendAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLSendAll.Location = new System.Drawing.Point(91, 392);
			btn_SrvPLLSendAll.Name = "btn_SrvPLLSendAll";
			btn_SrvPLLSendAll.Size = new System.Drawing.Size(149, 24);
			btn_SrvPLLSendAll.TabIndex = 80;
			btn_SrvPLLSendAll.Text = "Send All";
			btn_SrvPLLSendAll.UseVisualStyleBackColor = true;
			btn_SrvPLLSendAll.Click += btn_SrvPLLSendAll_Click;
			// 
			// btnS2
			// 
			btnS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS2.Location = new System.Drawing.Point(165, 72);
			btnS2.Name = "btnS2";
			btnS2.Size = new System.Drawing.Size(75, 24);
			btnS2.TabIndex = 19;
			btnS2.Text = "Send";
			btnS2.UseVisualStyleBackColor = true;
			btnS2.Click += btnS2_Click;
			// 
			// txtS3
			// 
			txtS3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS3.Location = new System.Drawing.Point(9, 102);
			txtS3.Name = "txtS3";
			txtS3.Size = new System.Drawing.Size(150, 21);
			txtS3.TabIndex = 20;
			txtS3.TextChanged += txtS3_TextChanged;
			// 
			// btnS3
			// 
			btnS3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS3.Location = new System.Drawing.Point(165, 101);
			btnS3.Name = "btnS3";
			btnS3.Size = new System.Drawing.Size(75, 24);
			btnS3.TabIndex = 21;
			btnS3.Text = "Send";
			btnS3.UseVisualStyleBackColor = true;
			btnS3.Click += btnS3_Click;
			// 
			// btnS12
			// 
			btnS12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS12.Location = new System.Drawing.Point(165, 362);
			btnS12.Name = "btnS12";
			btnS12.Size = new System.Drawing.Size(75, 24);
			btnS12.TabIndex = 39;
			btnS12.Text = "Send";
			btnS12.UseVisualStyleBackColor = true;
			btnS12.Click += btnS12_Click;
			// 
			// txtS4
			// 
			txtS4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS4.Location = new System.Drawing.Point(9, 131);
			txtS4.Name = "txtS4";
			txtS4.Size = new System.Drawing.Size(150, 21);
			txtS4.TabIndex = 22;
			txtS4.TextChanged += txtS4_TextChanged;
			// 
			// txtS12
			// 
			txtS12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS12.Location = new System.Drawing.Point(9, 363);
			txtS12.Name = "txtS12";
			txtS12.Size = new System.Drawing.Size(150, 21);
			txtS12.TabIndex = 38;
			txtS12.TextChanged += txtS12_TextChanged;
			// 
			// btnS4
			// 
			btnS4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS4.Location = new System.Drawing.Point(165, 130);
			btnS4.Name = "btnS4";
			btnS4.Size = new System.Drawing.Size(75, 24);
			btnS4.TabIndex = 23;
			btnS4.Text = "Send";
			btnS4.UseVisualStyleBackColor = true;
			btnS4.Click += btnS4_Click;
			// 
			// btnS11
			// 
			btnS11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS11.Location = new System.Drawing.Point(165, 334);
			btnS11.Name = "btnS11";
			btnS11.Size = new System.Drawing.Size(75, 24);
			btnS11.TabIndex = 37;
			btnS11.Text = "Send";
			btnS11.UseVisualStyleBackColor = true;
			btnS11.Click += btnS11_Click;
			// 
			// txtS5
			// 
			txtS5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS5.Location = new System.Drawing.Point(9, 162);
			txtS5.Name = "txtS5";
			txtS5.Size = new System.Drawing.Size(150, 21);
			txtS5.TabIndex = 24;
			txtS5.TextChanged += txtS5_TextChanged;
			// 
			// txtS11
			// 
			txtS11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS11.Location = new System.Drawing.Point(9, 335);
			txtS11.Name = "txtS11";
			txtS11.Size = new System.Drawing.Size(150, 21);
			txtS11.TabIndex = 36;
			txtS11.TextChanged += txtS11_TextChanged;
			// 
			// btnS5
			// 
			btnS5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS5.Location = new System.Drawing.Point(165, 161);
			btnS5.Name = "btnS5";
			btnS5.Size = new System.Drawing.Size(75, 24);
			btnS5.TabIndex = 25;
			btnS5.Text = "Send";
			btnS5.UseVisualStyleBackColor = true;
			btnS5.Click += btnS5_Click;
			// 
			// btnS10
			// 
			btnS10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS10.Location = new System.Drawing.Point(165, 304);
			btnS10.Name = "btnS10";
			btnS10.Size = new System.Drawing.Size(75, 24);
			btnS10.TabIndex = 35;
			btnS10.Text = "Send";
			btnS10.UseVisualStyleBackColor = true;
			btnS10.Click += btnS10_Click;
			// 
			// txtS6
			// 
			txtS6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS6.Location = new System.Drawing.Point(9, 191);
			txtS6.Name = "txtS6";
			txtS6.Size = new System.Drawing.Size(150, 21);
			txtS6.TabIndex = 26;
			txtS6.TextChanged += txtS6_TextChanged;
			// 
			// txtS10
			// 
			txtS10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS10.Location = new System.Drawing.Point(9, 304);
			txtS10.Name = "txtS10";
			txtS10.Size = new System.Drawing.Size(150, 21);
			txtS10.TabIndex = 34;
			txtS10.TextChanged += txtS10_TextChanged;
			// 
			// btnS6
			// 
			btnS6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS6.Location = new System.Drawing.Point(165, 190);
			btnS6.Name = "btnS6";
			btnS6.Size = new System.Drawing.Size(75, 24);
			btnS6.TabIndex = 27;
			btnS6.Text = "Send";
			btnS6.UseVisualStyleBackColor = true;
			btnS6.Click += btnS6_Click;
			// 
			// btnS9
			// 
			btnS9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS9.Location = new System.Drawing.Point(165, 275);
			btnS9.Name = "btnS9";
			btnS9.Size = new System.Drawing.Size(75, 24);
			btnS9.TabIndex = 33;
			btnS9.Text = "Send";
			btnS9.UseVisualStyleBackColor = true;
			btnS9.Click += btnS9_Click;
			// 
			// txtS7
			// 
			txtS7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS7.Location = new System.Drawing.Point(9, 220);
			txtS7.Name = "txtS7";
			txtS7.Size = new System.Drawing.Size(150, 21);
			txtS7.TabIndex = 28;
			txtS7.TextChanged += txtS7_TextChanged;
			// 
			// txtS9
			// 
			txtS9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS9.Location = new System.Drawing.Point(9, 276);
			txtS9.Name = "txtS9";
			txtS9.Size = new System.Drawing.Size(150, 21);
			txtS9.TabIndex = 32;
			txtS9.TextChanged += txtS9_TextChanged;
			// 
			// btnS7
			// 
			btnS7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS7.Location = new System.Drawing.Point(165, 219);
			btnS7.Name = "btnS7";
			btnS7.Size = new System.Drawing.Size(75, 24);
			btnS7.TabIndex = 29;
			btnS7.Text = "Send";
			btnS7.UseVisualStyleBackColor = true;
			btnS7.Click += btnS7_Click;
			// 
			// btnS8
			// 
			btnS8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnS8.Location = new System.Drawing.Point(165, 248);
			btnS8.Name = "btnS8";
			btnS8.Size = new System.Drawing.Size(75, 24);
			btnS8.TabIndex = 31;
			btnS8.Text = "Send";
			btnS8.UseVisualStyleBackColor = true;
			btnS8.Click += btnS8_Click;
			// 
			// txtS8
			// 
			txtS8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtS8.Location = new System.Drawing.Point(9, 249);
			txtS8.Name = "txtS8";
			txtS8.Size = new System.Drawing.Size(150, 21);
			txtS8.TabIndex = 30;
			txtS8.TextChanged += txtS8_TextChanged;
			// 
			// grbBoxSrvPLLOpMode
			// 
			grbBoxSrvPLLOpMode.Controls.Add(label26);
			grbBoxSrvPLLOpMode.Controls.Add(btn_SrvPLLFracMode);
			grbBoxSrvPLLOpMode.Controls.Add(label27);
			grbBoxSrvPLLOpMode.Controls.Add(lbl_SrvPLLopMode);
			grbBoxSrvPLLOpMode.Controls.Add(btn_SrvPLLfreqLOfixMode);
			grbBoxSrvPLLOpMode.Controls.Add(lbl_SrvPLLmode);
			grbBoxSrvPLLOpMode.Controls.Add(btn_SrvPLLfreqLOvarMode);
			grbBoxSrvPLLOpMode.Controls.Add(btn_SrvPLLIntMode);
			grbBoxSrvPLLOpMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvPLLOpMode.Location = new System.Drawing.Point(261, 148);
			grbBoxSrvPLLOpMode.Name = "grbBoxSrvPLLOpMode";
			grbBoxSrvPLLOpMode.Size = new System.Drawing.Size(449, 80);
			grbBoxSrvPLLOpMode.TabIndex = 82;
			grbBoxSrvPLLOpMode.TabStop = false;
			grbBoxSrvPLLOpMode.Text = "Operating Mode";
			// 
			// label26
			// 
			label26.AutoSize = true;
			label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label26.Location = new System.Drawing.Point(313, 41);
			label26.Name = "label26";
			label26.Size = new System.Drawing.Size(64, 15);
			label26.TabIndex = 93;
			label26.Text = "LO mode :";
			// 
			// btn_SrvPLLFracMode
			// 
			btn_SrvPLLFracMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLFracMode.Location = new System.Drawing.Point(11, 50);
			btn_SrvPLLFracMode.Name = "btn_SrvPLLFracMode";
			btn_SrvPLLFracMode.Size = new System.Drawing.Size(100, 24);
			btn_SrvPLLFracMode.TabIndex = 88;
			btn_SrvPLLFracMode.Text = "Fractional";
			btn_SrvPLLFracMode.UseVisualStyleBackColor = true;
			btn_SrvPLLFracMode.Click += btn_SrvPLLFracMode_Click;
			// 
			// label27
			// 
			label27.AutoSize = true;
			label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label27.Location = new System.Drawing.Point(312, 21);
			label27.Name = "label27";
			label27.Size = new System.Drawing.Size(64, 15);
			label27.TabIndex = 92;
			label27.Text = "Op Mode :";
			// 
			// lbl_SrvPLLopMode
			// 
			lbl_SrvPLLopMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLopMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLopMode.Location = new System.Drawing.Point(380, 21);
			lbl_SrvPLLopMode.Name = "lbl_SrvPLLopMode";
			lbl_SrvPLLopMode.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLopMode.TabIndex = 91;
			lbl_SrvPLLopMode.Text = "INT";
			lbl_SrvPLLopMode.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_SrvPLLfreqLOfixMode
			// 
			btn_SrvPLLfreqLOfixMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLfreqLOfixMode.Location = new System.Drawing.Point(217, 22);
			btn_SrvPLLfreqLOfixMode.Name = "btn_SrvPLLfreqLOfixMode";
			btn_SrvPLLfreqLOfixMode.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLfreqLOfixMode.TabIndex = 87;
			btn_SrvPLLfreqLOfixMode.Text = "LO fix";
			btn_SrvPLLfreqLOfixMode.UseVisualStyleBackColor = true;
			btn_SrvPLLfreqLOfixMode.Click += btn_SrvPLLfreqLOfixMode_Click;
			// 
			// lbl_SrvPLLmode
			// 
			lbl_SrvPLLmode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLmode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLmode.Location = new System.Drawing.Point(380, 41);
			lbl_SrvPLLmode.Name = "lbl_SrvPLLmode";
			lbl_SrvPLLmode.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLmode.TabIndex = 90;
			lbl_SrvPLLmode.Text = "VAR";
			lbl_SrvPLLmode.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_SrvPLLfreqLOvarMode
			// 
			btn_SrvPLLfreqLOvarMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLfreqLOvarMode.Location = new System.Drawing.Point(131, 22);
			btn_SrvPLLfreqLOvarMode.Name = "btn_SrvPLLfreqLOvarMode";
			btn_SrvPLLfreqLOvarMode.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLfreqLOvarMode.TabIndex = 86;
			btn_SrvPLLfreqLOvarMode.Text = "LO var";
			btn_SrvPLLfreqLOvarMode.UseVisualStyleBackColor = true;
			btn_SrvPLLfreqLOvarMode.Click += btn_SrvPLLfreqLOvarMode_Click;
			// 
			// btn_SrvPLLIntMode
			// 
			btn_SrvPLLIntMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLIntMode.Location = new System.Drawing.Point(11, 21);
			btn_SrvPLLIntMode.Name = "btn_SrvPLLIntMode";
			btn_SrvPLLIntMode.Size = new System.Drawing.Size(100, 24);
			btn_SrvPLLIntMode.TabIndex = 1;
			btn_SrvPLLIntMode.Text = "Integer";
			btn_SrvPLLIntMode.UseVisualStyleBackColor = true;
			btn_SrvPLLIntMode.Click += btn_SrvPLLIntMode_Click;
			// 
			// grpBoxSrvPLLhardware
			// 
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLrefSaveEE);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLrefLoadEE);
			grpBoxSrvPLLhardware.Controls.Add(chkSrv_PLLReference);
			grpBoxSrvPLLhardware.Controls.Add(lblSrv_PLLminStep);
			grpBoxSrvPLLhardware.Controls.Add(label29);
			grpBoxSrvPLLhardware.Controls.Add(txtSrv_PLLreference);
			grpBoxSrvPLLhardware.Controls.Add(label13);
			grpBoxSrvPLLhardware.Controls.Add(label12);
			grpBoxSrvPLLhardware.Controls.Add(label11);
			grpBoxSrvPLLhardware.Controls.Add(label10);
			grpBoxSrvPLLhardware.Controls.Add(lbl_SrvPLLinit);
			grpBoxSrvPLLhardware.Controls.Add(lbl_SrvPLLpower);
			grpBoxSrvPLLhardware.Controls.Add(lbl_SrvPLLcalib);
			grpBoxSrvPLLhardware.Controls.Add(lbl_SrvPLLlocked);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLregOFF);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLregON);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLcalibOFF);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLcalibON);
			grpBoxSrvPLLhardware.Controls.Add(btn_SrvPLLGetState);
			grpBoxSrvPLLhardware.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grpBoxSrvPLLhardware.Location = new System.Drawing.Point(262, 9);
			grpBoxSrvPLLhardware.Name = "grpBoxSrvPLLhardware";
			grpBoxSrvPLLhardware.Size = new System.Drawing.Size(449, 133);
			grpBoxSrvPLLhardware.TabIndex = 67;
			grpBoxSrvPLLhardware.TabStop = false;
			grpBoxSrvPLLhardware.Text = "Hardware";
			// 
			// chkSrv_PLLReference
			// 
			chkSrv_PLLReference.AutoSize = true;
			chkSrv_PLLReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			chkSrv_PLLReference.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			chkSrv_PLLReference.Location = new System.Drawing.Point(16, 104);
			chkSrv_PLLReference.Name = "chkSrv_PLLReference";
			chkSrv_PLLReference.Size = new System.Drawing.Size(109, 19);
			chkSrv_PLLReference.TabIndex = 1287;
			chkSrv_PLLReference.Text = "Reference (Hz)";
			chkSrv_PLLReference.UseVisualStyleBackColor = true;
			chkSrv_PLLReference.CheckedChanged += chkSrv_PLLReference_CheckedChanged;
			// 
			// lblSrv_PLLminStep
			// 
			lblSrv_PLLminStep.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblSrv_PLLminStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblSrv_PLLminStep.Location = new System.Drawing.Point(316, 108);
			lblSrv_PLLminStep.Name = "lblSrv_PLLminStep";
			lblSrv_PLLminStep.Size = new System.Drawing.Size(80, 15);
			lblSrv_PLLminStep.TabIndex = 91;
			lblSrv_PLLminStep.Text = "--";
			lblSrv_PLLminStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label29
			// 
			label29.AutoSize = true;
			label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label29.Location = new System.Drawing.Point(220, 108);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(88, 15);
			label29.TabIndex = 90;
			label29.Text = "Min Step (Hz) :";
			// 
			// txtSrv_PLLreference
			// 
			txtSrv_PLLreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtSrv_PLLreference.Location = new System.Drawing.Point(132, 103);
			txtSrv_PLLreference.Name = "txtSrv_PLLreference";
			txtSrv_PLLreference.Size = new System.Drawing.Size(80, 21);
			txtSrv_PLLreference.TabIndex = 22;
			txtSrv_PLLreference.Text = "50000000";
			txtSrv_PLLreference.KeyDown += txtSrv_PLLreference_KeyDown;
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label13.Location = new System.Drawing.Point(329, 77);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(48, 15);
			label13.TabIndex = 89;
			label13.Text = "Power :";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label12.Location = new System.Drawing.Point(336, 58);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(41, 15);
			label12.TabIndex = 88;
			label12.Text = "Calib :";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label11.Location = new System.Drawing.Point(324, 38);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(53, 15);
			label11.TabIndex = 87;
			label11.Text = "Locked :";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label10.Location = new System.Drawing.Point(330, 18);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(48, 15);
			label10.TabIndex = 86;
			label10.Text = "Init Fw :";
			// 
			// lbl_SrvPLLinit
			// 
			lbl_SrvPLLinit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLinit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLinit.Location = new System.Drawing.Point(384, 18);
			lbl_SrvPLLinit.Name = "lbl_SrvPLLinit";
			lbl_SrvPLLinit.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLinit.TabIndex = 85;
			lbl_SrvPLLinit.Text = "NO";
			lbl_SrvPLLinit.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_SrvPLLpower
			// 
			lbl_SrvPLLpower.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLpower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLpower.Location = new System.Drawing.Point(384, 77);
			lbl_SrvPLLpower.Name = "lbl_SrvPLLpower";
			lbl_SrvPLLpower.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLpower.TabIndex = 84;
			lbl_SrvPLLpower.Text = "OFF";
			lbl_SrvPLLpower.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_SrvPLLcalib
			// 
			lbl_SrvPLLcalib.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLcalib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLcalib.Location = new System.Drawing.Point(384, 57);
			lbl_SrvPLLcalib.Name = "lbl_SrvPLLcalib";
			lbl_SrvPLLcalib.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLcalib.TabIndex = 83;
			lbl_SrvPLLcalib.Text = "OFF";
			lbl_SrvPLLcalib.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_SrvPLLlocked
			// 
			lbl_SrvPLLlocked.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lbl_SrvPLLlocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvPLLlocked.Location = new System.Drawing.Point(384, 38);
			lbl_SrvPLLlocked.Name = "lbl_SrvPLLlocked";
			lbl_SrvPLLlocked.Size = new System.Drawing.Size(40, 15);
			lbl_SrvPLLlocked.TabIndex = 14;
			lbl_SrvPLLlocked.Text = "NO";
			lbl_SrvPLLlocked.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_SrvPLLregOFF
			// 
			btn_SrvPLLregOFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLregOFF.Location = new System.Drawing.Point(217, 44);
			btn_SrvPLLregOFF.Name = "btn_SrvPLLregOFF";
			btn_SrvPLLregOFF.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLregOFF.TabIndex = 82;
			btn_SrvPLLregOFF.Text = "Pw OFF";
			btn_SrvPLLregOFF.UseVisualStyleBackColor = true;
			btn_SrvPLLregOFF.Click += btn_SrvPLLregOFF_Click;
			// 
			// btn_SrvPLLregON
			// 
			btn_SrvPLLregON.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLregON.Location = new System.Drawing.Point(217, 18);
			btn_SrvPLLregON.Name = "btn_SrvPLLregON";
			btn_SrvPLLregON.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLregON.TabIndex = 81;
			btn_SrvPLLregON.Text = "Pw ON";
			btn_SrvPLLregON.UseVisualStyleBackColor = true;
			btn_SrvPLLregON.Click += btn_SrvPLLregON_Click;
			// 
			// btn_SrvPLLcalibOFF
			// 
			btn_SrvPLLcalibOFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLcalibOFF.Location = new System.Drawing.Point(131, 44);
			btn_SrvPLLcalibOFF.Name = "btn_SrvPLLcalibOFF";
			btn_SrvPLLcalibOFF.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLcalibOFF.TabIndex = 80;
			btn_SrvPLLcalibOFF.Text = "Cal OFF";
			btn_SrvPLLcalibOFF.UseVisualStyleBackColor = true;
			btn_SrvPLLcalibOFF.Click += btn_SrvPLLcalibOFF_Click;
			// 
			// btn_SrvPLLcalibON
			// 
			btn_SrvPLLcalibON.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLcalibON.Location = new System.Drawing.Point(131, 18);
			btn_SrvPLLcalibON.Name = "btn_SrvPLLcalibON";
			btn_SrvPLLcalibON.Size = new System.Drawing.Size(80, 24);
			btn_SrvPLLcalibON.TabIndex = 79;
			btn_SrvPLLcalibON.Text = "Cal ON";
			btn_SrvPLLcalibON.UseVisualStyleBackColor = true;
			btn_SrvPLLcalibON.Click += btn_SrvPLLcalibON_Click;
			// 
			// btn_SrvPLLGetState
			// 
			btn_SrvPLLGetState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLGetState.Location = new System.Drawing.Point(11, 18);
			btn_SrvPLLGetState.Name = "btn_SrvPLLGetState";
			btn_SrvPLLGetState.Size = new System.Drawing.Size(100, 24);
			btn_SrvPLLGetState.TabIndex = 78;
			btn_SrvPLLGetState.Text = "Get State";
			btn_SrvPLLGetState.UseVisualStyleBackColor = true;
			btn_SrvPLLGetState.Click += btn_SrvPLLGetState_Click;
			// 
			// tabServiceTuning
			// 
			tabServiceTuning.Controls.Add(grbBoxSrvTuningSettings);
			tabServiceTuning.Controls.Add(grbBoxSrvTuningTable);
			tabServiceTuning.Controls.Add(grbBoxSrvTuningRecord);
			tabServiceTuning.Location = new System.Drawing.Point(4, 24);
			tabServiceTuning.Name = "tabServiceTuning";
			tabServiceTuning.Padding = new System.Windows.Forms.Padding(3);
			tabServiceTuning.Size = new System.Drawing.Size(716, 522);
			tabServiceTuning.TabIndex = 3;
			tabServiceTuning.Text = "TuningTable";
			tabServiceTuning.UseVisualStyleBackColor = true;
			// 
			// grbBoxSrvTuningSettings
			// 
			grbBoxSrvTuningSettings.Controls.Add(chkOL1pll);
			grbBoxSrvTuningSettings.Controls.Add(lblTitleOl1Mode);
			grbBoxSrvTuningSettings.Controls.Add(lblTitleUnit);
			grbBoxSrvTuningSettings.Controls.Add(cmbUnit);
			grbBoxSrvTuningSettings.Controls.Add(lblPLLstep);
			grbBoxSrvTuningSettings.Controls.Add(cmbOl1Mode);
			grbBoxSrvTuningSettings.Controls.Add(lblTitlePLLStep);
			grbBoxSrvTuningSettings.Controls.Add(lblTitlePLLref);
			grbBoxSrvTuningSettings.Controls.Add(lblPLLref);
			grbBoxSrvTuningSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvTuningSettings.Location = new System.Drawing.Point(6, 1);
			grbBoxSrvTuningSettings.Name = "grbBoxSrvTuningSettings";
			grbBoxSrvTuningSettings.Size = new System.Drawing.Size(704, 62);
			grbBoxSrvTuningSettings.TabIndex = 1403;
			grbBoxSrvTuningSettings.TabStop = false;
			grbBoxSrvTuningSettings.Text = "Tuning Settings";
			// 
			// chkOL1pll
			// 
			chkOL1pll.AutoSize = true;
			chkOL1pll.Location = new System.Drawing.Point(10, 30);
			chkOL1pll.Name = "chkOL1pll";
			chkOL1pll.Size = new System.Drawing.Size(81, 19);
			chkOL1pll.TabIndex = 1406;
			chkOL1pll.Text = "OL1 PLL";
			chkOL1pll.UseVisualStyleBackColor = true;
			// 
			// lblTitleOl1Mode
			// 
			lblTitleOl1Mode.AutoSize = true;
			lblTitleOl1Mode.BackColor = System.Drawing.Color.Transparent;
			lblTitleOl1Mode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleOl1Mode.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleOl1Mode.Location = new System.Drawing.Point(122, 31);
			lblTitleOl1Mode.Name = "lblTitleOl1Mode";
			lblTitleOl1Mode.Size = new System.Drawing.Size(73, 15);
			lblTitleOl1Mode.TabIndex = 1397;
			lblTitleOl1Mode.Text = "OL1 mode";
			// 
			// lblTitleUnit
			// 
			lblTitleUnit.AutoSize = true;
			lblTitleUnit.BackColor = System.Drawing.Color.Transparent;
			lblTitleUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleUnit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleUnit.Location = new System.Drawing.Point(291, 32);
			lblTitleUnit.Name = "lblTitleUnit";
			lblTitleUnit.Size = new System.Drawing.Size(33, 15);
			lblTitleUnit.TabIndex = 1379;
			lblTitleUnit.Text = "Unit";
			// 
			// cmbUnit
			// 
			cmbUnit.AutoCompleteCustomSource.AddRange(new string[] { "MHz", "kHz", "Hz" });
			cmbUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cmbUnit.FormattingEnabled = true;
			cmbUnit.Items.AddRange(new object[] { "MHz", "kHz", "Hz" });
			cmbUnit.Location = new System.Drawing.Point(328, 27);
			cmbUnit.Name = "cmbUnit";
			cmbUnit.Size = new System.Drawing.Size(60, 23);
			cmbUnit.TabIndex = 1381;
			cmbUnit.SelectedIndexChanged += cmbUnit_SelectedIndexChanged;
			// 
			// lblPLLstep
			// 
			lblPLLstep.BackColor = System.Drawing.Color.Transparent;
			lblPLLstep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblPLLstep.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblPLLstep.Location = new System.Drawing.Point(492, 31);
			lblPLLstep.Name = "lblPLLstep";
			lblPLLstep.Size = new System.Drawing.Size(50, 20);
			lblPLLstep.TabIndex = 1385;
			lblPLLstep.Text = "0";
			lblPLLstep.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmbOl1Mode
			// 
			cmbOl1Mode.AutoCompleteCustomSource.AddRange(new string[] { "cf_fixed", "cf_var" });
			cmbOl1Mode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cmbOl1Mode.FormattingEnabled = true;
			cmbOl1Mode.Items.AddRange(new object[] { "cf_fixed", "cf_var" });
			cmbOl1Mode.Location = new System.Drawing.Point(197, 26);
			cmbOl1Mode.Name = "cmbOl1Mode";
			cmbOl1Mode.Size = new System.Drawing.Size(80, 23);
			cmbOl1Mode.TabIndex = 1394;
			// 
			// lblTitlePLLStep
			// 
			lblTitlePLLStep.AutoSize = true;
			lblTitlePLLStep.BackColor = System.Drawing.Color.Transparent;
			lblTitlePLLStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitlePLLStep.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitlePLLStep.Location = new System.Drawing.Point(422, 31);
			lblTitlePLLStep.Name = "lblTitlePLLStep";
			lblTitlePLLStep.Size = new System.Drawing.Size(63, 15);
			lblTitlePLLStep.TabIndex = 1386;
			lblTitlePLLStep.Text = "PLL step";
			// 
			// lblTitlePLLref
			// 
			lblTitlePLLref.AutoSize = true;
			lblTitlePLLref.BackColor = System.Drawing.Color.Transparent;
			lblTitlePLLref.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitlePLLref.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitlePLLref.Location = new System.Drawing.Point(558, 31);
			lblTitlePLLref.Name = "lblTitlePLLref";
			lblTitlePLLref.Size = new System.Drawing.Size(53, 15);
			lblTitlePLLref.TabIndex = 1388;
			lblTitlePLLref.Text = "PLL ref";
			// 
			// lblPLLref
			// 
			lblPLLref.BackColor = System.Drawing.Color.Transparent;
			lblPLLref.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblPLLref.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblPLLref.Location = new System.Drawing.Point(617, 31);
			lblPLLref.Name = "lblPLLref";
			lblPLLref.Size = new System.Drawing.Size(80, 20);
			lblPLLref.TabIndex = 1387;
			lblPLLref.Text = "0";
			lblPLLref.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// grbBoxSrvTuningTable
			// 
			grbBoxSrvTuningTable.Controls.Add(btn_SrvTuningSaveEE);
			grbBoxSrvTuningTable.Controls.Add(btn_SrvTuningLoadEE);
			grbBoxSrvTuningTable.Controls.Add(btnSortRow);
			grbBoxSrvTuningTable.Controls.Add(btnSetRow);
			grbBoxSrvTuningTable.Controls.Add(lblbTitlePath);
			grbBoxSrvTuningTable.Controls.Add(btn_SrvTuningSave);
			grbBoxSrvTuningTable.Controls.Add(txtPathTuningSettings);
			grbBoxSrvTuningTable.Controls.Add(btn_SrvTuningLoad);
			grbBoxSrvTuningTable.Controls.Add(btnAddRow);
			grbBoxSrvTuningTable.Controls.Add(gridTuningTable);
			grbBoxSrvTuningTable.Controls.Add(btnDeleteRow);
			grbBoxSrvTuningTable.Controls.Add(btnClearTable);
			grbBoxSrvTuningTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvTuningTable.Location = new System.Drawing.Point(6, 262);
			grbBoxSrvTuningTable.Name = "grbBoxSrvTuningTable";
			grbBoxSrvTuningTable.Size = new System.Drawing.Size(704, 256);
			grbBoxSrvTuningTable.TabIndex = 1402;
			grbBoxSrvTuningTable.TabStop = false;
			grbBoxSrvTuningTable.Text = "Tuning Table";
			// 
			// btn_SrvTuningSaveEE
			// 
			btn_SrvTuningSaveEE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningSaveEE.Location = new System.Drawing.Point(624, 25);
			btn_SrvTuningSaveEE.Name = "btn_SrvTuningSaveEE";
			btn_SrvTuningSaveEE.Size = new System.Drawing.Size(70, 23);
			btn_SrvTuningSaveEE.TabIndex = 1406;
			btn_SrvTuningSaveEE.Text = "Save EE";
			btn_SrvTuningSaveEE.UseVisualStyleBackColor = true;
			btn_SrvTuningSaveEE.Click += btn_SrvTuningSaveEE_Click;
			// 
			// btn_SrvTuningLoadEE
			// 
			btn_SrvTuningLoadEE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningLoadEE.Location = new System.Drawing.Point(551, 25);
			btn_SrvTuningLoadEE.Name = "btn_SrvTuningLoadEE";
			btn_SrvTuningLoadEE.Size = new System.Drawing.Size(70, 23);
			btn_SrvTuningLoadEE.TabIndex = 1405;
			btn_SrvTuningLoadEE.Text = "Load EE";
			btn_SrvTuningLoadEE.UseVisualStyleBackColor = true;
			btn_SrvTuningLoadEE.Click += btn_SrvTuningLoadEE_Click;
			// 
			// btnSortRow
			// 
			btnSortRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnSortRow.ForeColor = System.Drawing.SystemColors.ControlText;
			btnSortRow.Location = new System.Drawing.Point(303, 27);
			btnSortRow.Name = "btnSortRow";
			btnSortRow.Size = new System.Drawing.Size(70, 23);
			btnSortRow.TabIndex = 1404;
			btnSortRow.Text = "Sort";
			btnSortRow.UseVisualStyleBackColor = true;
			btnSortRow.Click += btnSortRow_Click;
			// 
			// btnSetRow
			// 
			btnSetRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnSetRow.ForeColor = System.Drawing.SystemColors.ControlText;
			btnSetRow.Location = new System.Drawing.Point(228, 27);
			btnSetRow.Name = "btnSetRow";
			btnSetRow.Size = new System.Drawing.Size(70, 23);
			btnSetRow.TabIndex = 1403;
			btnSetRow.Text = "Set";
			btnSetRow.UseVisualStyleBackColor = true;
			btnSetRow.Click += btnSetRow_Click;
			// 
			// lblbTitlePath
			// 
			lblbTitlePath.AutoSize = true;
			lblbTitlePath.BackColor = System.Drawing.Color.Transparent;
			lblbTitlePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblbTitlePath.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblbTitlePath.Location = new System.Drawing.Point(14, 211);
			lblbTitlePath.Name = "lblbTitlePath";
			lblbTitlePath.Size = new System.Drawing.Size(35, 16);
			lblbTitlePath.TabIndex = 1401;
			lblbTitlePath.Text = "Path";
			// 
			// btn_SrvTuningSave
			// 
			btn_SrvTuningSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningSave.Location = new System.Drawing.Point(478, 25);
			btn_SrvTuningSave.Name = "btn_SrvTuningSave";
			btn_SrvTuningSave.Size = new System.Drawing.Size(70, 23);
			btn_SrvTuningSave.TabIndex = 1392;
			btn_SrvTuningSave.Text = "Save Xml";
			btn_SrvTuningSave.UseVisualStyleBackColor = true;
			btn_SrvTuningSave.Click += btn_SrvTuningSave_Click;
			// 
			// txtPathTuningSettings
			// 
			txtPathTuningSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtPathTuningSettings.Location = new System.Drawing.Point(53, 208);
			txtPathTuningSettings.Name = "txtPathTuningSettings";
			txtPathTuningSettings.Size = new System.Drawing.Size(643, 21);
			txtPathTuningSettings.TabIndex = 1402;
			// 
			// btn_SrvTuningLoad
			// 
			btn_SrvTuningLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningLoad.Location = new System.Drawing.Point(405, 25);
			btn_SrvTuningLoad.Name = "btn_SrvTuningLoad";
			btn_SrvTuningLoad.Size = new System.Drawing.Size(70, 23);
			btn_SrvTuningLoad.TabIndex = 1391;
			btn_SrvTuningLoad.Text = "Load Xml";
			btn_SrvTuningLoad.UseVisualStyleBackColor = true;
			btn_SrvTuningLoad.Click += btn_SrvTuningLoad_Click;
			// 
			// btnAddRow
			// 
			btnAddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnAddRow.ForeColor = System.Drawing.SystemColors.ControlText;
			btnAddRow.Location = new System.Drawing.Point(7, 26);
			btnAddRow.Name = "btnAddRow";
			btnAddRow.Size = new System.Drawing.Size(70, 23);
			btnAddRow.TabIndex = 1382;
			btnAddRow.Text = "Add";
			btnAddRow.UseVisualStyleBackColor = true;
			btnAddRow.Click += btnAddRow_Click;
			// 
			// gridTuningTable
			// 
			gridTuningTable.Location = new System.Drawing.Point(8, 58);
			gridTuningTable.Name = "gridTuningTable";
			gridTuningTable.Size = new System.Drawing.Size(688, 144);
			gridTuningTable.TabIndex = 1389;
			// 
			// btnDeleteRow
			// 
			btnDeleteRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnDeleteRow.ForeColor = System.Drawing.SystemColors.ControlText;
			btnDeleteRow.Location = new System.Drawing.Point(82, 26);
			btnDeleteRow.Name = "btnDeleteRow";
			btnDeleteRow.Size = new System.Drawing.Size(70, 23);
			btnDeleteRow.TabIndex = 1383;
			btnDeleteRow.Text = "Delete";
			btnDeleteRow.UseVisualStyleBackColor = true;
			btnDeleteRow.Click += btnDeleteRow_Click;
			// 
			// btnClearTable
			// 
			btnClearTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnClearTable.ForeColor = System.Drawing.SystemColors.ControlText;
			btnClearTable.Location = new System.Drawing.Point(154, 27);
			btnClearTable.Name = "btnClearTable";
			btnClearTable.Size = new System.Drawing.Size(70, 23);
			btnClearTable.TabIndex = 1384;
			btnClearTable.Text = "Clear";
			btnClearTable.UseVisualStyleBackColor = true;
			btnClearTable.Click += btnClearTable_Click;
			// 
			// grbBoxSrvTuningRecord
			// 
			grbBoxSrvTuningRecord.Controls.Add(chkTuningSwapIQ);
			grbBoxSrvTuningRecord.Controls.Add(btnSendRow);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleCfStart);
			grbBoxSrvTuningRecord.Controls.Add(txtCfStart);
			grbBoxSrvTuningRecord.Controls.Add(txtCfStop);
			grbBoxSrvTuningRecord.Controls.Add(txtCfRef);
			grbBoxSrvTuningRecord.Controls.Add(cmbSign1);
			grbBoxSrvTuningRecord.Controls.Add(txtIf1);
			grbBoxSrvTuningRecord.Controls.Add(lblOlf1);
			grbBoxSrvTuningRecord.Controls.Add(cmbSign2);
			grbBoxSrvTuningRecord.Controls.Add(txtOlf2If2);
			grbBoxSrvTuningRecord.Controls.Add(lblIf2Olf2);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleCfStop);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleCfRef);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleSign1);
			grbBoxSrvTuningRecord.Controls.Add(btnTuningRecordEnter);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleSign2);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleIf1);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleOlf2If2);
			grbBoxSrvTuningRecord.Controls.Add(lblNcoFreq);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleOfl1);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleIf2Olf2);
			grbBoxSrvTuningRecord.Controls.Add(lblDeltaFreq);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleDeltaStart);
			grbBoxSrvTuningRecord.Controls.Add(lblTitleNcoStart);
			grbBoxSrvTuningRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvTuningRecord.Location = new System.Drawing.Point(6, 69);
			grbBoxSrvTuningRecord.Name = "grbBoxSrvTuningRecord";
			grbBoxSrvTuningRecord.Size = new System.Drawing.Size(704, 187);
			grbBoxSrvTuningRecord.TabIndex = 1401;
			grbBoxSrvTuningRecord.TabStop = false;
			grbBoxSrvTuningRecord.Text = "Tuning Record";
			// 
			// chkTuningSwapIQ
			// 
			chkTuningSwapIQ.AutoSize = true;
			chkTuningSwapIQ.Location = new System.Drawing.Point(369, 43);
			chkTuningSwapIQ.Name = "chkTuningSwapIQ";
			chkTuningSwapIQ.Size = new System.Drawing.Size(79, 19);
			chkTuningSwapIQ.TabIndex = 1405;
			chkTuningSwapIQ.Text = "Swap IQ";
			chkTuningSwapIQ.UseVisualStyleBackColor = true;
			chkTuningSwapIQ.CheckedChanged += chkTuningSwapIQ_CheckedChanged;
			// 
			// btnSendRow
			// 
			btnSendRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnSendRow.ForeColor = System.Drawing.SystemColors.ControlText;
			btnSendRow.Location = new System.Drawing.Point(7, 151);
			btnSendRow.Name = "btnSendRow";
			btnSendRow.Size = new System.Drawing.Size(80, 23);
			btnSendRow.TabIndex = 1404;
			btnSendRow.Text = "Send";
			btnSendRow.UseVisualStyleBackColor = true;
			btnSendRow.Click += btnSendRow_Click;
			// 
			// lblTitleCfStart
			// 
			lblTitleCfStart.AutoSize = true;
			lblTitleCfStart.BackColor = System.Drawing.Color.Transparent;
			lblTitleCfStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleCfStart.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleCfStart.Location = new System.Drawing.Point(7, 21);
			lblTitleCfStart.Name = "lblTitleCfStart";
			lblTitleCfStart.Size = new System.Drawing.Size(71, 15);
			lblTitleCfStart.TabIndex = 1360;
			lblTitleCfStart.Text = "CF START";
			// 
			// txtCfStart
			// 
			txtCfStart.BackColor = System.Drawing.Color.White;
			txtCfStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtCfStart.ForeColor = System.Drawing.Color.Black;
			txtCfStart.Location = new System.Drawing.Point(7, 43);
			txtCfStart.Name = "txtCfStart";
			txtCfStart.Size = new System.Drawing.Size(80, 21);
			txtCfStart.TabIndex = 1351;
			txtCfStart.KeyDown += txtCfStart_KeyDown;
			// 
			// txtCfStop
			// 
			txtCfStop.BackColor = System.Drawing.Color.White;
			txtCfStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtCfStop.ForeColor = System.Drawing.Color.Black;
			txtCfStop.Location = new System.Drawing.Point(92, 43);
			txtCfStop.Name = "txtCfStop";
			txtCfStop.Size = new System.Drawing.Size(80, 21);
			txtCfStop.TabIndex = 1352;
			txtCfStop.KeyDown += txtCfStop_KeyDown;
			// 
			// txtCfRef
			// 
			txtCfRef.BackColor = System.Drawing.Color.White;
			txtCfRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtCfRef.ForeColor = System.Drawing.Color.Black;
			txtCfRef.Location = new System.Drawing.Point(92, 93);
			txtCfRef.Name = "txtCfRef";
			txtCfRef.Size = new System.Drawing.Size(80, 21);
			txtCfRef.TabIndex = 1353;
			txtCfRef.KeyDown += txtCfRef_KeyDown;
			// 
			// cmbSign1
			// 
			cmbSign1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cmbSign1.FormattingEnabled = true;
			cmbSign1.Items.AddRange(new object[] { "1", "-1" });
			cmbSign1.Location = new System.Drawing.Point(193, 44);
			cmbSign1.Name = "cmbSign1";
			cmbSign1.Size = new System.Drawing.Size(43, 23);
			cmbSign1.TabIndex = 1354;
			cmbSign1.SelectedIndexChanged += cmbSign1_SelectedIndexChanged;
			// 
			// txtIf1
			// 
			txtIf1.BackColor = System.Drawing.Color.White;
			txtIf1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtIf1.ForeColor = System.Drawing.Color.Black;
			txtIf1.Location = new System.Drawing.Point(193, 93);
			txtIf1.Name = "txtIf1";
			txtIf1.Size = new System.Drawing.Size(80, 21);
			txtIf1.TabIndex = 1355;
			txtIf1.KeyDown += txtIf1_KeyDown;
			// 
			// lblOlf1
			// 
			lblOlf1.BackColor = System.Drawing.Color.Transparent;
			lblOlf1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblOlf1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblOlf1.Location = new System.Drawing.Point(615, 46);
			lblOlf1.Name = "lblOlf1";
			lblOlf1.Size = new System.Drawing.Size(80, 20);
			lblOlf1.TabIndex = 1356;
			lblOlf1.Text = "0";
			lblOlf1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmbSign2
			// 
			cmbSign2.AutoCompleteCustomSource.AddRange(new string[] { "1", "-1" });
			cmbSign2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cmbSign2.FormattingEnabled = true;
			cmbSign2.Items.AddRange(new object[] { "1", "-1" });
			cmbSign2.Location = new System.Drawing.Point(284, 45);
			cmbSign2.Name = "cmbSign2";
			cmbSign2.Size = new System.Drawing.Size(43, 23);
			cmbSign2.TabIndex = 1357;
			cmbSign2.SelectedIndexChanged += cmbSign2_SelectedIndexChanged;
			// 
			// txtOlf2If2
			// 
			txtOlf2If2.BackColor = System.Drawing.Color.White;
			txtOlf2If2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txtOlf2If2.ForeColor = System.Drawing.Color.Black;
			txtOlf2If2.Location = new System.Drawing.Point(284, 93);
			txtOlf2If2.Name = "txtOlf2If2";
			txtOlf2If2.Size = new System.Drawing.Size(80, 21);
			txtOlf2If2.TabIndex = 1358;
			txtOlf2If2.KeyDown += txtOlf2If2_KeyDown;
			// 
			// lblIf2Olf2
			// 
			lblIf2Olf2.BackColor = System.Drawing.Color.Transparent;
			lblIf2Olf2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblIf2Olf2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblIf2Olf2.Location = new System.Drawing.Point(616, 90);
			lblIf2Olf2.Name = "lblIf2Olf2";
			lblIf2Olf2.Size = new System.Drawing.Size(80, 20);
			lblIf2Olf2.TabIndex = 1359;
			lblIf2Olf2.Text = "0";
			lblIf2Olf2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblTitleCfStop
			// 
			lblTitleCfStop.AutoSize = true;
			lblTitleCfStop.BackColor = System.Drawing.Color.Transparent;
			lblTitleCfStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleCfStop.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleCfStop.Location = new System.Drawing.Point(92, 21);
			lblTitleCfStop.Name = "lblTitleCfStop";
			lblTitleCfStop.Size = new System.Drawing.Size(64, 15);
			lblTitleCfStop.TabIndex = 1361;
			lblTitleCfStop.Text = "CF STOP";
			// 
			// lblTitleCfRef
			// 
			lblTitleCfRef.AutoSize = true;
			lblTitleCfRef.BackColor = System.Drawing.Color.Transparent;
			lblTitleCfRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleCfRef.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleCfRef.Location = new System.Drawing.Point(92, 70);
			lblTitleCfRef.Name = "lblTitleCfRef";
			lblTitleCfRef.Size = new System.Drawing.Size(55, 15);
			lblTitleCfRef.TabIndex = 1362;
			lblTitleCfRef.Text = "CF REF";
			// 
			// lblTitleSign1
			// 
			lblTitleSign1.AutoSize = true;
			lblTitleSign1.BackColor = System.Drawing.Color.Transparent;
			lblTitleSign1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleSign1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleSign1.Location = new System.Drawing.Point(194, 22);
			lblTitleSign1.Name = "lblTitleSign1";
			lblTitleSign1.Size = new System.Drawing.Size(48, 15);
			lblTitleSign1.TabIndex = 1363;
			lblTitleSign1.Text = "SIGN1";
			// 
			// btnTuningRecordEnter
			// 
			btnTuningRecordEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnTuningRecordEnter.ForeColor = System.Drawing.SystemColors.ControlText;
			btnTuningRecordEnter.Location = new System.Drawing.Point(455, 55);
			btnTuningRecordEnter.Name = "btnTuningRecordEnter";
			btnTuningRecordEnter.Size = new System.Drawing.Size(55, 33);
			btnTuningRecordEnter.TabIndex = 1380;
			btnTuningRecordEnter.Text = " = >";
			btnTuningRecordEnter.UseVisualStyleBackColor = true;
			btnTuningRecordEnter.Click += btnTuningRecordEnter_Click;
			// 
			// lblTitleSign2
			// 
			lblTitleSign2.AutoSize = true;
			lblTitleSign2.BackColor = System.Drawing.Color.Transparent;
			lblTitleSign2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleSign2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleSign2.Location = new System.Drawing.Point(285, 22);
			lblTitleSign2.Name = "lblTitleSign2";
			lblTitleSign2.Size = new System.Drawing.Size(48, 15);
			lblTitleSign2.TabIndex = 1364;
			lblTitleSign2.Text = "SIGN2";
			// 
			// lblTitleIf1
			// 
			lblTitleIf1.AutoSize = true;
			lblTitleIf1.BackColor = System.Drawing.Color.Transparent;
			lblTitleIf1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleIf1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleIf1.Location = new System.Drawing.Point(194, 72);
			lblTitleIf1.Name = "lblTitleIf1";
			lblTitleIf1.Size = new System.Drawing.Size(27, 15);
			lblTitleIf1.TabIndex = 1365;
			lblTitleIf1.Text = "IF1";
			// 
			// lblTitleOlf2If2
			// 
			lblTitleOlf2If2.AutoSize = true;
			lblTitleOlf2If2.BackColor = System.Drawing.Color.Transparent;
			lblTitleOlf2If2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleOlf2If2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleOlf2If2.Location = new System.Drawing.Point(285, 73);
			lblTitleOlf2If2.Name = "lblTitleOlf2If2";
			lblTitleOlf2If2.Size = new System.Drawing.Size(41, 15);
			lblTitleOlf2If2.TabIndex = 1366;
			lblTitleOlf2If2.Text = "OLF2";
			// 
			// lblNcoFreq
			// 
			lblNcoFreq.BackColor = System.Drawing.Color.Transparent;
			lblNcoFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblNcoFreq.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblNcoFreq.Location = new System.Drawing.Point(536, 156);
			lblNcoFreq.Name = "lblNcoFreq";
			lblNcoFreq.Size = new System.Drawing.Size(160, 20);
			lblNcoFreq.TabIndex = 1377;
			lblNcoFreq.Text = "0";
			lblNcoFreq.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblTitleOfl1
			// 
			lblTitleOfl1.AutoSize = true;
			lblTitleOfl1.BackColor = System.Drawing.Color.Transparent;
			lblTitleOfl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleOfl1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleOfl1.Location = new System.Drawing.Point(527, 45);
			lblTitleOfl1.Name = "lblTitleOfl1";
			lblTitleOfl1.Size = new System.Drawing.Size(80, 15);
			lblTitleOfl1.TabIndex = 1367;
			lblTitleOfl1.Text = "OLF1 (PLL)";
			// 
			// lblTitleIf2Olf2
			// 
			lblTitleIf2Olf2.AutoSize = true;
			lblTitleIf2Olf2.BackColor = System.Drawing.Color.Transparent;
			lblTitleIf2Olf2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleIf2Olf2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleIf2Olf2.Location = new System.Drawing.Point(575, 92);
			lblTitleIf2Olf2.Name = "lblTitleIf2Olf2";
			lblTitleIf2Olf2.Size = new System.Drawing.Size(27, 15);
			lblTitleIf2Olf2.TabIndex = 1368;
			lblTitleIf2Olf2.Text = "IF2";
			// 
			// lblDeltaFreq
			// 
			lblDeltaFreq.BackColor = System.Drawing.Color.Transparent;
			lblDeltaFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblDeltaFreq.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblDeltaFreq.Location = new System.Drawing.Point(366, 159);
			lblDeltaFreq.Name = "lblDeltaFreq";
			lblDeltaFreq.Size = new System.Drawing.Size(160, 20);
			lblDeltaFreq.TabIndex = 1375;
			lblDeltaFreq.Text = "0";
			lblDeltaFreq.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblTitleDeltaStart
			// 
			lblTitleDeltaStart.AutoSize = true;
			lblTitleDeltaStart.BackColor = System.Drawing.Color.Transparent;
			lblTitleDeltaStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleDeltaStart.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleDeltaStart.Location = new System.Drawing.Point(425, 131);
			lblTitleDeltaStart.Name = "lblTitleDeltaStart";
			lblTitleDeltaStart.Size = new System.Drawing.Size(101, 15);
			lblTitleDeltaStart.TabIndex = 1372;
			lblTitleDeltaStart.Text = "DELTA RANGE";
			lblTitleDeltaStart.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblTitleNcoStart
			// 
			lblTitleNcoStart.AutoSize = true;
			lblTitleNcoStart.BackColor = System.Drawing.Color.Transparent;
			lblTitleNcoStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblTitleNcoStart.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblTitleNcoStart.Location = new System.Drawing.Point(609, 131);
			lblTitleNcoStart.Name = "lblTitleNcoStart";
			lblTitleNcoStart.Size = new System.Drawing.Size(87, 15);
			lblTitleNcoStart.TabIndex = 1374;
			lblTitleNcoStart.Text = "NCO RANGE";
			lblTitleNcoStart.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tabServiceSweep
			// 
			tabServiceSweep.Controls.Add(grbBoxSrvTuningSweep);
			tabServiceSweep.Location = new System.Drawing.Point(4, 24);
			tabServiceSweep.Name = "tabServiceSweep";
			tabServiceSweep.Padding = new System.Windows.Forms.Padding(3);
			tabServiceSweep.Size = new System.Drawing.Size(716, 522);
			tabServiceSweep.TabIndex = 4;
			tabServiceSweep.Text = "Sweep";
			tabServiceSweep.UseVisualStyleBackColor = true;
			// 
			// grbBoxSrvTuningSweep
			// 
			grbBoxSrvTuningSweep.Controls.Add(txt_SrvSweepNpoints);
			grbBoxSrvTuningSweep.Controls.Add(label25);
			grbBoxSrvTuningSweep.Controls.Add(lbl_SrvSweepNOverThr);
			grbBoxSrvTuningSweep.Controls.Add(label18);
			grbBoxSrvTuningSweep.Controls.Add(chk_SrvSweepEnableThr);
			grbBoxSrvTuningSweep.Controls.Add(label24);
			grbBoxSrvTuningSweep.Controls.Add(label23);
			grbBoxSrvTuningSweep.Controls.Add(label22);
			grbBoxSrvTuningSweep.Controls.Add(cmb_SrvSweepUnit);
			grbBoxSrvTuningSweep.Controls.Add(label17);
			grbBoxSrvTuningSweep.Controls.Add(lbl_SrvSweepNUnlocked);
			grbBoxSrvTuningSweep.Controls.Add(label19);
			grbBoxSrvTuningSweep.Controls.Add(label21);
			grbBoxSrvTuningSweep.Controls.Add(lbl_SrvSweepNLocked);
			grbBoxSrvTuningSweep.Controls.Add(lbl_SrvSweepCount);
			grbBoxSrvTuningSweep.Controls.Add(label16);
			grbBoxSrvTuningSweep.Controls.Add(chk_SrvSweepContinuos);
			grbBoxSrvTuningSweep.Controls.Add(btn_SrvTuningSweepStop);
			grbBoxSrvTuningSweep.Controls.Add(btn_SrvTuningSweepStart);
			grbBoxSrvTuningSweep.Controls.Add(txt_SrvSweepFStep);
			grbBoxSrvTuningSweep.Controls.Add(txt_SrvSweepFStop);
			grbBoxSrvTuningSweep.Controls.Add(txt_SrvSweepFStart);
			grbBoxSrvTuningSweep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			grbBoxSrvTuningSweep.Location = new System.Drawing.Point(7, 6);
			grbBoxSrvTuningSweep.Name = "grbBoxSrvTuningSweep";
			grbBoxSrvTuningSweep.Size = new System.Drawing.Size(703, 385);
			grbBoxSrvTuningSweep.TabIndex = 1408;
			grbBoxSrvTuningSweep.TabStop = false;
			grbBoxSrvTuningSweep.Text = "Tuning Sweep";
			// 
			// txt_SrvSweepNpoints
			// 
			txt_SrvSweepNpoints.BackColor = System.Drawing.Color.White;
			txt_SrvSweepNpoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvSweepNpoints.ForeColor = System.Drawing.Color.Black;
			txt_SrvSweepNpoints.Location = new System.Drawing.Point(113, 228);
			txt_SrvSweepNpoints.Name = "txt_SrvSweepNpoints";
			txt_SrvSweepNpoints.Size = new System.Drawing.Size(80, 21);
			txt_SrvSweepNpoints.TabIndex = 1425;
			// 
			// label25
			// 
			label25.AutoSize = true;
			label25.BackColor = System.Drawing.Color.Transparent;
			label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label25.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label25.Location = new System.Drawing.Point(17, 234);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(61, 15);
			label25.TabIndex = 1424;
			label25.Text = "N Points";
			// 
			// lbl_SrvSweepNOverThr
			// 
			lbl_SrvSweepNOverThr.AutoSize = true;
			lbl_SrvSweepNOverThr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvSweepNOverThr.Location = new System.Drawing.Point(596, 349);
			lbl_SrvSweepNOverThr.Name = "lbl_SrvSweepNOverThr";
			lbl_SrvSweepNOverThr.Size = new System.Drawing.Size(15, 15);
			lbl_SrvSweepNOverThr.TabIndex = 1423;
			lbl_SrvSweepNOverThr.Text = "0";
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label18.Location = new System.Drawing.Point(461, 349);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(112, 15);
			label18.TabIndex = 1422;
			label18.Text = "N Over Threashold:";
			// 
			// chk_SrvSweepEnableThr
			// 
			chk_SrvSweepEnableThr.AutoSize = true;
			chk_SrvSweepEnableThr.Location = new System.Drawing.Point(20, 349);
			chk_SrvSweepEnableThr.Name = "chk_SrvSweepEnableThr";
			chk_SrvSweepEnableThr.Size = new System.Drawing.Size(143, 19);
			chk_SrvSweepEnableThr.TabIndex = 1421;
			chk_SrvSweepEnableThr.Text = "Enable threashold";
			chk_SrvSweepEnableThr.UseVisualStyleBackColor = true;
			// 
			// label24
			// 
			label24.AutoSize = true;
			label24.BackColor = System.Drawing.Color.Transparent;
			label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label24.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label24.Location = new System.Drawing.Point(17, 36);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(66, 15);
			label24.TabIndex = 1420;
			label24.Text = "Freq Unit";
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.BackColor = System.Drawing.Color.Transparent;
			label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label23.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label23.Location = new System.Drawing.Point(17, 181);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(69, 15);
			label23.TabIndex = 1419;
			label23.Text = "Freq Step";
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.BackColor = System.Drawing.Color.Transparent;
			label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label22.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label22.Location = new System.Drawing.Point(15, 131);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(69, 15);
			label22.TabIndex = 1418;
			label22.Text = "Freq Stop";
			// 
			// cmb_SrvSweepUnit
			// 
			cmb_SrvSweepUnit.AutoCompleteCustomSource.AddRange(new string[] { "MHz", "kHz", "Hz" });
			cmb_SrvSweepUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cmb_SrvSweepUnit.FormattingEnabled = true;
			cmb_SrvSweepUnit.Items.AddRange(new object[] { "MHz", "kHz", "Hz" });
			cmb_SrvSweepUnit.Location = new System.Drawing.Point(133, 36);
			cmb_SrvSweepUnit.Name = "cmb_SrvSweepUnit";
			cmb_SrvSweepUnit.Size = new System.Drawing.Size(60, 23);
			cmb_SrvSweepUnit.TabIndex = 1417;
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label17.Location = new System.Drawing.Point(531, 124);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(99, 15);
			label17.TabIndex = 1415;
			label17.Text = "N Locked Failed:";
			// 
			// lbl_SrvSweepNUnlocked
			// 
			lbl_SrvSweepNUnlocked.AutoSize = true;
			lbl_SrvSweepNUnlocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvSweepNUnlocked.Location = new System.Drawing.Point(654, 124);
			lbl_SrvSweepNUnlocked.Name = "lbl_SrvSweepNUnlocked";
			lbl_SrvSweepNUnlocked.Size = new System.Drawing.Size(15, 15);
			lbl_SrvSweepNUnlocked.TabIndex = 1414;
			lbl_SrvSweepNUnlocked.Text = "0";
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label19.Location = new System.Drawing.Point(571, 95);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(62, 15);
			label19.TabIndex = 1413;
			label19.Text = "N Locked:";
			// 
			// label21
			// 
			label21.AutoSize = true;
			label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label21.Location = new System.Drawing.Point(459, 95);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(60, 15);
			label21.TabIndex = 1412;
			label21.Text = "N Sweep:";
			// 
			// lbl_SrvSweepNLocked
			// 
			lbl_SrvSweepNLocked.AutoSize = true;
			lbl_SrvSweepNLocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvSweepNLocked.Location = new System.Drawing.Point(654, 95);
			lbl_SrvSweepNLocked.Name = "lbl_SrvSweepNLocked";
			lbl_SrvSweepNLocked.Size = new System.Drawing.Size(15, 15);
			lbl_SrvSweepNLocked.TabIndex = 1411;
			lbl_SrvSweepNLocked.Text = "0";
			// 
			// lbl_SrvSweepCount
			// 
			lbl_SrvSweepCount.AutoSize = true;
			lbl_SrvSweepCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl_SrvSweepCount.Location = new System.Drawing.Point(545, 95);
			lbl_SrvSweepCount.Name = "lbl_SrvSweepCount";
			lbl_SrvSweepCount.Size = new System.Drawing.Size(15, 15);
			lbl_SrvSweepCount.TabIndex = 1410;
			lbl_SrvSweepCount.Text = "0";
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.BackColor = System.Drawing.Color.Transparent;
			label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label16.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label16.Location = new System.Drawing.Point(15, 82);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(70, 15);
			label16.TabIndex = 1406;
			label16.Text = "Freq Start";
			// 
			// chk_SrvSweepContinuos
			// 
			chk_SrvSweepContinuos.AutoSize = true;
			chk_SrvSweepContinuos.Location = new System.Drawing.Point(240, 40);
			chk_SrvSweepContinuos.Name = "chk_SrvSweepContinuos";
			chk_SrvSweepContinuos.Size = new System.Drawing.Size(96, 19);
			chk_SrvSweepContinuos.TabIndex = 1406;
			chk_SrvSweepContinuos.Text = "Never Stop";
			chk_SrvSweepContinuos.UseVisualStyleBackColor = true;
			// 
			// btn_SrvTuningSweepStop
			// 
			btn_SrvTuningSweepStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningSweepStop.ForeColor = System.Drawing.SystemColors.ControlText;
			btn_SrvTuningSweepStop.Location = new System.Drawing.Point(570, 36);
			btn_SrvTuningSweepStop.Name = "btn_SrvTuningSweepStop";
			btn_SrvTuningSweepStop.Size = new System.Drawing.Size(99, 23);
			btn_SrvTuningSweepStop.TabIndex = 1409;
			btn_SrvTuningSweepStop.Text = "STOP";
			btn_SrvTuningSweepStop.UseVisualStyleBackColor = true;
			// 
			// btn_SrvTuningSweepStart
			// 
			btn_SrvTuningSweepStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvTuningSweepStart.ForeColor = System.Drawing.SystemColors.ControlText;
			btn_SrvTuningSweepStart.Location = new System.Drawing.Point(412, 36);
			btn_SrvTuningSweepStart.Name = "btn_SrvTuningSweepStart";
			btn_SrvTuningSweepStart.Size = new System.Drawing.Size(107, 23);
			btn_SrvTuningSweepStart.TabIndex = 1405;
			btn_SrvTuningSweepStart.Text = "START";
			btn_SrvTuningSweepStart.UseVisualStyleBackColor = true;
			// 
			// txt_SrvSweepFStep
			// 
			txt_SrvSweepFStep.BackColor = System.Drawing.Color.White;
			txt_SrvSweepFStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvSweepFStep.ForeColor = System.Drawing.Color.Black;
			txt_SrvSweepFStep.Location = new System.Drawing.Point(113, 179);
			txt_SrvSweepFStep.Name = "txt_SrvSweepFStep";
			txt_SrvSweepFStep.Size = new System.Drawing.Size(80, 21);
			txt_SrvSweepFStep.TabIndex = 1408;
			// 
			// txt_SrvSweepFStop
			// 
			txt_SrvSweepFStop.BackColor = System.Drawing.Color.White;
			txt_SrvSweepFStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvSweepFStop.ForeColor = System.Drawing.Color.Black;
			txt_SrvSweepFStop.Location = new System.Drawing.Point(113, 128);
			txt_SrvSweepFStop.Name = "txt_SrvSweepFStop";
			txt_SrvSweepFStop.Size = new System.Drawing.Size(80, 21);
			txt_SrvSweepFStop.TabIndex = 1407;
			// 
			// txt_SrvSweepFStart
			// 
			txt_SrvSweepFStart.BackColor = System.Drawing.Color.White;
			txt_SrvSweepFStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			txt_SrvSweepFStart.ForeColor = System.Drawing.Color.Black;
			txt_SrvSweepFStart.Location = new System.Drawing.Point(113, 83);
			txt_SrvSweepFStart.Name = "txt_SrvSweepFStart";
			txt_SrvSweepFStart.Size = new System.Drawing.Size(80, 21);
			txt_SrvSweepFStart.TabIndex = 1406;
			// 
			// txtServiceAnswer
			// 
			txtServiceAnswer.Location = new System.Drawing.Point(77, 635);
			txtServiceAnswer.Name = "txtServiceAnswer";
			txtServiceAnswer.Size = new System.Drawing.Size(659, 21);
			txtServiceAnswer.TabIndex = 1275;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = System.Drawing.SystemColors.ControlLight;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			label1.Location = new System.Drawing.Point(19, 638);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(52, 16);
			label1.TabIndex = 1280;
			label1.Text = "Answer";
			// 
			// button_SaveServiceStatus
			// 
			button_SaveServiceStatus.Location = new System.Drawing.Point(847, 85);
			button_SaveServiceStatus.Name = "button_SaveServiceStatus";
			button_SaveServiceStatus.Size = new System.Drawing.Size(100, 23);
			button_SaveServiceStatus.TabIndex = 1282;
			button_SaveServiceStatus.Text = "Save Log";
			button_SaveServiceStatus.UseVisualStyleBackColor = true;
			button_SaveServiceStatus.Click += button_SaveServiceStatus_Click;
			// 
			// button_ClearServiceStatus
			// 
			button_ClearServiceStatus.Location = new System.Drawing.Point(742, 85);
			button_ClearServiceStatus.Name = "button_ClearServiceStatus";
			button_ClearServiceStatus.Size = new System.Drawing.Size(100, 23);
			button_ClearServiceStatus.TabIndex = 1281;
			button_ClearServiceStatus.Text = "Clear Log";
			button_ClearServiceStatus.UseVisualStyleBackColor = true;
			button_ClearServiceStatus.Click += button_ClearServiceStatus_Click;
			// 
			// serviceStatusList
			// 
			serviceStatusList.FormattingEnabled = true;
			serviceStatusList.ItemHeight = 15;
			serviceStatusList.Location = new System.Drawing.Point(743, 111);
			serviceStatusList.Margin = new System.Windows.Forms.Padding(4);
			serviceStatusList.Name = "serviceStatusList";
			serviceStatusList.Size = new System.Drawing.Size(204, 544);
			serviceStatusList.TabIndex = 1283;
			// 
			// openFileDialog_SrvPLLload
			// 
			openFileDialog_SrvPLLload.FileName = "openFileDialog1";
			// 
			// openFileDialog_SrvTuningLoad
			// 
			openFileDialog_SrvTuningLoad.FileName = "openFileDialogTuning";
			// 
			// btn_SrvPLLrefLoadEE
			// 
			btn_SrvPLLrefLoadEE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLrefLoadEE.Location = new System.Drawing.Point(11, 74);
			btn_SrvPLLrefLoadEE.Name = "btn_SrvPLLrefLoadEE";
			btn_SrvPLLrefLoadEE.Size = new System.Drawing.Size(104, 24);
			btn_SrvPLLrefLoadEE.TabIndex = 1288;
			btn_SrvPLLrefLoadEE.Text = "Ref Load EE";
			btn_SrvPLLrefLoadEE.UseVisualStyleBackColor = true;
			btn_SrvPLLrefLoadEE.Click += btn_SrvPLLrefLoadEE_Click;
			// 
			// btn_SrvPLLrefSaveEE
			// 
			btn_SrvPLLrefSaveEE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btn_SrvPLLrefSaveEE.Location = new System.Drawing.Point(121, 75);
			btn_SrvPLLrefSaveEE.Name = "btn_SrvPLLrefSaveEE";
			btn_SrvPLLrefSaveEE.Size = new System.Drawing.Size(109, 24);
			btn_SrvPLLrefSaveEE.TabIndex = 1289;
			btn_SrvPLLrefSaveEE.Text = "Ref Save EE";
			btn_SrvPLLrefSaveEE.UseVisualStyleBackColor = true;
			btn_SrvPLLrefSaveEE.Click += btn_SrvPLLrefSaveEE_Click;
			// 
			// Service
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.ControlLight;
			ClientSize = new System.Drawing.Size(960, 670);
			Controls.Add(serviceStatusList);
			Controls.Add(button_SaveServiceStatus);
			Controls.Add(button_ClearServiceStatus);
			Controls.Add(label1);
			Controls.Add(txtServiceAnswer);
			Controls.Add(tabServiceCtrl);
			Controls.Add(grpBoxMain);
			Controls.Add(label20);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "Service";
			Text = "Service";
			FormClosing += Service_FormClosing;
			grpBoxMain.ResumeLayout(false);
			grpBoxMain.PerformLayout();
			tabServiceCtrl.ResumeLayout(false);
			tabSrvCalibration.ResumeLayout(false);
			tabSrvCalibration.PerformLayout();
			grpBoxCalib.ResumeLayout(false);
			grpBoxCalib.PerformLayout();
			tabSrvGps.ResumeLayout(false);
			tabSrvGps.PerformLayout();
			tabServicePLL.ResumeLayout(false);
			tabServicePLL.PerformLayout();
			grpBox_SrvPLLsweep.ResumeLayout(false);
			grpBox_SrvPLLsweep.PerformLayout();
			grbBoxSrvPLLfileMngt.ResumeLayout(false);
			grpBoxSvrPLLcommands.ResumeLayout(false);
			grpBoxSvrPLLcommands.PerformLayout();
			grbBoxSrvPLLOpMode.ResumeLayout(false);
			grbBoxSrvPLLOpMode.PerformLayout();
			grpBoxSrvPLLhardware.ResumeLayout(false);
			grpBoxSrvPLLhardware.PerformLayout();
			tabServiceTuning.ResumeLayout(false);
			grbBoxSrvTuningSettings.ResumeLayout(false);
			grbBoxSrvTuningSettings.PerformLayout();
			grbBoxSrvTuningTable.ResumeLayout(false);
			grbBoxSrvTuningTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gridTuningTable)).EndInit();
			grbBoxSrvTuningRecord.ResumeLayout(false);
			grbBoxSrvTuningRecord.PerformLayout();
			tabServiceSweep.ResumeLayout(false);
			grbBoxSrvTuningSweep.ResumeLayout(false);
			grbBoxSrvTuningSweep.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

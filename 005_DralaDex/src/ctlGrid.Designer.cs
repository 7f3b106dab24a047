namespace DralaDex
{
    partial class ctlGrid
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.comboSession = new System.Windows.Forms.ComboBox();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.lbldbg = new System.Windows.Forms.Label();
            this.lbblInfo = new System.Windows.Forms.Label();
            this.lblInfoPrj = new System.Windows.Forms.Label();
            this.lblDegree = new System.Windows.Forms.Label();
            this.lblCPTime = new System.Windows.Forms.Label();
            this.btn_PrevDeg = new System.Windows.Forms.Button();
            this.btn_NextDeg = new System.Windows.Forms.Button();
            this.btnStartPan = new System.Windows.Forms.Button();
            this.lblTitlePan = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labeldebug = new System.Windows.Forms.Label();
            this.lblNumDecoded = new System.Windows.Forms.Label();
            this.gropModePan = new System.Windows.Forms.GroupBox();
            this.chkAVGcp = new System.Windows.Forms.CheckBox();
            this.checkMCCH = new System.Windows.Forms.CheckBox();
            this.radioDecodedCH = new System.Windows.Forms.RadioButton();
            this.radioAllCH = new System.Windows.Forms.RadioButton();
            this.comboAnt = new System.Windows.Forms.ComboBox();
            this.lblSelAntenna = new System.Windows.Forms.Label();
            this.lblval2 = new System.Windows.Forms.Label();
            this.lblval3 = new System.Windows.Forms.Label();
            this.lblval4 = new System.Windows.Forms.Label();
            this.lblval1 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.groupReceiver = new System.Windows.Forms.GroupBox();
            this.radioSub1 = new System.Windows.Forms.RadioButton();
            this.radioMain = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInfoAntenna = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.comboModeGrid = new System.Windows.Forms.ComboBox();
            this.panelSV = new System.Windows.Forms.Panel();
            this.chkMCCH = new System.Windows.Forms.CheckBox();
            this.radioUncheckAll = new System.Windows.Forms.RadioButton();
            this.radioBest10 = new System.Windows.Forms.RadioButton();
            this.radioBest20 = new System.Windows.Forms.RadioButton();
            this.radiochkAll = new System.Windows.Forms.RadioButton();
            this.btnSetList = new System.Windows.Forms.Button();
            this.panelexp = new System.Windows.Forms.Panel();
            this.btnBackTab = new System.Windows.Forms.Button();
            this.lblFilter = new System.Windows.Forms.Label();
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.panelnormal = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_dBcoverage = new System.Windows.Forms.TextBox();
            this.radioCoverage = new System.Windows.Forms.RadioButton();
            this.radioAverage = new System.Windows.Forms.RadioButton();
            this.lblIHCTitle = new System.Windows.Forms.Label();
            this.lblIHCEXP = new System.Windows.Forms.Label();
            this.gridPAN = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gropModePan.SuspendLayout();
            this.groupReceiver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelSV.SuspendLayout();
            this.panelexp.SuspendLayout();
            this.panelnormal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPAN)).BeginInit();
            this.SuspendLayout();
            // 
            // comboSession
            // 
            this.comboSession.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboSession.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboSession.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboSession.FormattingEnabled = true;
            this.comboSession.Location = new System.Drawing.Point(23, 73);
            this.comboSession.Name = "comboSession";
            this.comboSession.Size = new System.Drawing.Size(215, 23);
            this.comboSession.TabIndex = 1357;
            this.comboSession.SelectedIndexChanged += new System.EventHandler(this.comboSession_SelectedIndexChanged);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonEdit.Location = new System.Drawing.Point(139, 40);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(99, 27);
            this.buttonEdit.TabIndex = 1356;
            this.buttonEdit.Tag = "btn_0105";
            this.buttonEdit.Text = "Edit Session";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonNew.Location = new System.Drawing.Point(23, 40);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(99, 27);
            this.buttonNew.TabIndex = 1355;
            this.buttonNew.Tag = "btn_0104";
            this.buttonNew.Text = "New Session";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // lbldbg
            // 
            this.lbldbg.AutoSize = true;
            this.lbldbg.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbldbg.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbldbg.Location = new System.Drawing.Point(27, 502);
            this.lbldbg.Name = "lbldbg";
            this.lbldbg.Size = new System.Drawing.Size(63, 17);
            this.lbldbg.TabIndex = 1354;
            this.lbldbg.Text = "lbldebug";
            this.lbldbg.Visible = false;
            // 
            // lbblInfo
            // 
            this.lbblInfo.AutoSize = true;
            this.lbblInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbblInfo.Location = new System.Drawing.Point(140, 108);
            this.lbblInfo.Name = "lbblInfo";
            this.lbblInfo.Size = new System.Drawing.Size(44, 15);
            this.lbblInfo.TabIndex = 1350;
            this.lbblInfo.Text = "Project";
            // 
            // lblInfoPrj
            // 
            this.lblInfoPrj.AutoSize = true;
            this.lblInfoPrj.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblInfoPrj.Location = new System.Drawing.Point(23, 108);
            this.lblInfoPrj.Name = "lblInfoPrj";
            this.lblInfoPrj.Size = new System.Drawing.Size(59, 75);
            this.lblInfoPrj.TabIndex = 1349;
            this.lblInfoPrj.Text = "Project\r\nPlace\r\nCompany\r\nOperator\r\nImage";
            // 
            // lblDegree
            // 
            this.lblDegree.AutoSize = true;
            this.lblDegree.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblDegree.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDegree.Location = new System.Drawing.Point(114, 357);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(40, 21);
            this.lblDegree.TabIndex = 1348;
            this.lblDegree.Text = "-----";
            // 
            // lblCPTime
            // 
            this.lblCPTime.AutoSize = true;
            this.lblCPTime.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblCPTime.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblCPTime.Location = new System.Drawing.Point(26, 413);
            this.lblCPTime.Name = "lblCPTime";
            this.lblCPTime.Size = new System.Drawing.Size(39, 20);
            this.lblCPTime.TabIndex = 1347;
            this.lblCPTime.Text = "-----";
            // 
            // btn_PrevDeg
            // 
            this.btn_PrevDeg.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btn_PrevDeg.Location = new System.Drawing.Point(26, 447);
            this.btn_PrevDeg.Name = "btn_PrevDeg";
            this.btn_PrevDeg.Size = new System.Drawing.Size(96, 46);
            this.btn_PrevDeg.TabIndex = 3;
            this.btn_PrevDeg.Tag = "btn_0106";
            this.btn_PrevDeg.Text = "<- \r\nPrev Degree";
            this.btn_PrevDeg.UseVisualStyleBackColor = true;
            this.btn_PrevDeg.Click += new System.EventHandler(this.btn_PrevDeg_Click);
            this.btn_PrevDeg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_PrevDeg_MouseDown);
            // 
            // btn_NextDeg
            // 
            this.btn_NextDeg.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btn_NextDeg.Location = new System.Drawing.Point(145, 447);
            this.btn_NextDeg.Name = "btn_NextDeg";
            this.btn_NextDeg.Size = new System.Drawing.Size(96, 47);
            this.btn_NextDeg.TabIndex = 2;
            this.btn_NextDeg.Tag = "btn_0107";
            this.btn_NextDeg.Text = "->\r\nNext Degree  ";
            this.btn_NextDeg.UseVisualStyleBackColor = true;
            this.btn_NextDeg.Click += new System.EventHandler(this.btn_NextDeg_Click);
            this.btn_NextDeg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_NextDeg_MouseDown);
            // 
            // btnStartPan
            // 
            this.btnStartPan.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnStartPan.Location = new System.Drawing.Point(26, 381);
            this.btnStartPan.Name = "btnStartPan";
            this.btnStartPan.Size = new System.Drawing.Size(215, 27);
            this.btnStartPan.TabIndex = 1;
            this.btnStartPan.Text = "START PAN";
            this.btnStartPan.UseVisualStyleBackColor = true;
            this.btnStartPan.Click += new System.EventHandler(this.btnStartPan_Click);
            // 
            // lblTitlePan
            // 
            this.lblTitlePan.AutoSize = true;
            this.lblTitlePan.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitlePan.Location = new System.Drawing.Point(31, 9);
            this.lblTitlePan.Name = "lblTitlePan";
            this.lblTitlePan.Size = new System.Drawing.Size(197, 21);
            this.lblTitlePan.TabIndex = 0;
            this.lblTitlePan.Tag = "lbl_0110";
            this.lblTitlePan.Text = "Panorama Measurement";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.labeldebug);
            this.splitContainer1.Panel1.Controls.Add(this.lblNumDecoded);
            this.splitContainer1.Panel1.Controls.Add(this.gropModePan);
            this.splitContainer1.Panel1.Controls.Add(this.comboAnt);
            this.splitContainer1.Panel1.Controls.Add(this.lblSelAntenna);
            this.splitContainer1.Panel1.Controls.Add(this.lblval2);
            this.splitContainer1.Panel1.Controls.Add(this.lblval3);
            this.splitContainer1.Panel1.Controls.Add(this.lblval4);
            this.splitContainer1.Panel1.Controls.Add(this.lblval1);
            this.splitContainer1.Panel1.Controls.Add(this.lbl4);
            this.splitContainer1.Panel1.Controls.Add(this.lbl2);
            this.splitContainer1.Panel1.Controls.Add(this.lbl3);
            this.splitContainer1.Panel1.Controls.Add(this.lbl1);
            this.splitContainer1.Panel1.Controls.Add(this.groupReceiver);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.lblInfoAntenna);
            this.splitContainer1.Panel1.Controls.Add(this.lbldbg);
            this.splitContainer1.Panel1.Controls.Add(this.comboSession);
            this.splitContainer1.Panel1.Controls.Add(this.btn_PrevDeg);
            this.splitContainer1.Panel1.Controls.Add(this.btn_NextDeg);
            this.splitContainer1.Panel1.Controls.Add(this.buttonNew);
            this.splitContainer1.Panel1.Controls.Add(this.buttonEdit);
            this.splitContainer1.Panel1.Controls.Add(this.lblInfoPrj);
            this.splitContainer1.Panel1.Controls.Add(this.lblDegree);
            this.splitContainer1.Panel1.Controls.Add(this.lbblInfo);
            this.splitContainer1.Panel1.Controls.Add(this.lblCPTime);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitlePan);
            this.splitContainer1.Panel1.Controls.Add(this.btnStartPan);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1176, 789);
            this.splitContainer1.SplitterDistance = 261;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 1350;
            // 
            // labeldebug
            // 
            this.labeldebug.AutoSize = true;
            this.labeldebug.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labeldebug.Location = new System.Drawing.Point(40, 633);
            this.labeldebug.Name = "labeldebug";
            this.labeldebug.Size = new System.Drawing.Size(0, 15);
            this.labeldebug.TabIndex = 1391;
            // 
            // lblNumDecoded
            // 
            this.lblNumDecoded.AutoSize = true;
            this.lblNumDecoded.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNumDecoded.Location = new System.Drawing.Point(27, 523);
            this.lblNumDecoded.Name = "lblNumDecoded";
            this.lblNumDecoded.Size = new System.Drawing.Size(104, 15);
            this.lblNumDecoded.TabIndex = 1390;
            this.lblNumDecoded.Text = "Number Decoded:";
            // 
            // gropModePan
            // 
            this.gropModePan.Controls.Add(this.chkAVGcp);
            this.gropModePan.Controls.Add(this.checkMCCH);
            this.gropModePan.Controls.Add(this.radioDecodedCH);
            this.gropModePan.Controls.Add(this.radioAllCH);
            this.gropModePan.Location = new System.Drawing.Point(26, 296);
            this.gropModePan.Name = "gropModePan";
            this.gropModePan.Size = new System.Drawing.Size(215, 55);
            this.gropModePan.TabIndex = 1389;
            this.gropModePan.TabStop = false;
            this.gropModePan.Text = "Mode View";
            // 
            // chkAVGcp
            // 
            this.chkAVGcp.AutoSize = true;
            this.chkAVGcp.Checked = true;
            this.chkAVGcp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAVGcp.Location = new System.Drawing.Point(113, 33);
            this.chkAVGcp.Name = "chkAVGcp";
            this.chkAVGcp.Size = new System.Drawing.Size(66, 19);
            this.chkAVGcp.TabIndex = 1393;
            this.chkAVGcp.Text = "AVG CP";
            this.chkAVGcp.UseVisualStyleBackColor = true;
            this.chkAVGcp.CheckedChanged += new System.EventHandler(this.chkAVGcp_CheckedChanged);
            // 
            // checkMCCH
            // 
            this.checkMCCH.AutoSize = true;
            this.checkMCCH.Checked = true;
            this.checkMCCH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMCCH.Location = new System.Drawing.Point(14, 33);
            this.checkMCCH.Name = "checkMCCH";
            this.checkMCCH.Size = new System.Drawing.Size(62, 19);
            this.checkMCCH.TabIndex = 1392;
            this.checkMCCH.Text = "MCCH";
            this.checkMCCH.UseVisualStyleBackColor = true;
            this.checkMCCH.CheckedChanged += new System.EventHandler(this.checkMCCH_CheckedChanged);
            // 
            // radioDecodedCH
            // 
            this.radioDecodedCH.AutoSize = true;
            this.radioDecodedCH.Location = new System.Drawing.Point(113, 12);
            this.radioDecodedCH.Name = "radioDecodedCH";
            this.radioDecodedCH.Size = new System.Drawing.Size(92, 19);
            this.radioDecodedCH.TabIndex = 1;
            this.radioDecodedCH.Text = "Decoded CH";
            this.radioDecodedCH.UseVisualStyleBackColor = true;
            this.radioDecodedCH.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged_1);
            // 
            // radioAllCH
            // 
            this.radioAllCH.AutoSize = true;
            this.radioAllCH.Checked = true;
            this.radioAllCH.Location = new System.Drawing.Point(14, 13);
            this.radioAllCH.Name = "radioAllCH";
            this.radioAllCH.Size = new System.Drawing.Size(59, 19);
            this.radioAllCH.TabIndex = 0;
            this.radioAllCH.TabStop = true;
            this.radioAllCH.Text = "All CH";
            this.radioAllCH.UseVisualStyleBackColor = true;
            this.radioAllCH.CheckedChanged += new System.EventHandler(this.radioAllCH_CheckedChanged);
            // 
            // comboAnt
            // 
            this.comboAnt.BackColor = System.Drawing.Color.White;
            this.comboAnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAnt.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboAnt.ForeColor = System.Drawing.Color.Black;
            this.comboAnt.FormattingEnabled = true;
            this.comboAnt.Location = new System.Drawing.Point(121, 270);
            this.comboAnt.Name = "comboAnt";
            this.comboAnt.Size = new System.Drawing.Size(120, 23);
            this.comboAnt.TabIndex = 1388;
            this.comboAnt.SelectedIndexChanged += new System.EventHandler(this.comboAnt_SelectedIndexChanged);
            // 
            // lblSelAntenna
            // 
            this.lblSelAntenna.AutoSize = true;
            this.lblSelAntenna.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSelAntenna.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSelAntenna.Location = new System.Drawing.Point(23, 273);
            this.lblSelAntenna.Name = "lblSelAntenna";
            this.lblSelAntenna.Size = new System.Drawing.Size(52, 15);
            this.lblSelAntenna.TabIndex = 1387;
            this.lblSelAntenna.Tag = "lbl_0001";
            this.lblSelAntenna.Text = "Antenna";
            // 
            // lblval2
            // 
            this.lblval2.AutoSize = true;
            this.lblval2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblval2.Location = new System.Drawing.Point(208, 560);
            this.lblval2.Name = "lblval2";
            this.lblval2.Size = new System.Drawing.Size(13, 15);
            this.lblval2.TabIndex = 1386;
            this.lblval2.Text = "0";
            this.lblval2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblval3
            // 
            this.lblval3.AutoSize = true;
            this.lblval3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblval3.Location = new System.Drawing.Point(208, 582);
            this.lblval3.Name = "lblval3";
            this.lblval3.Size = new System.Drawing.Size(13, 15);
            this.lblval3.TabIndex = 1385;
            this.lblval3.Text = "0";
            this.lblval3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblval4
            // 
            this.lblval4.AutoSize = true;
            this.lblval4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblval4.Location = new System.Drawing.Point(208, 604);
            this.lblval4.Name = "lblval4";
            this.lblval4.Size = new System.Drawing.Size(13, 15);
            this.lblval4.TabIndex = 1384;
            this.lblval4.Text = "0";
            this.lblval4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblval1
            // 
            this.lblval1.AutoSize = true;
            this.lblval1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblval1.Location = new System.Drawing.Point(208, 538);
            this.lblval1.Name = "lblval1";
            this.lblval1.Size = new System.Drawing.Size(13, 15);
            this.lblval1.TabIndex = 1383;
            this.lblval1.Text = "0";
            this.lblval1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl4
            // 
            this.lbl4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbl4.Location = new System.Drawing.Point(99, 604);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(110, 15);
            this.lbl4.TabIndex = 1381;
            this.lbl4.Text = "TCH + MCCH: ";
            this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl2
            // 
            this.lbl2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbl2.Location = new System.Drawing.Point(99, 560);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(110, 15);
            this.lbl2.TabIndex = 1380;
            this.lbl2.Text = "MCCH: ";
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl3
            // 
            this.lbl3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbl3.Location = new System.Drawing.Point(99, 582);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(110, 15);
            this.lbl3.TabIndex = 1379;
            this.lbl3.Text = "TCH: ";
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl1
            // 
            this.lbl1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lbl1.Location = new System.Drawing.Point(99, 538);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(110, 15);
            this.lbl1.TabIndex = 1378;
            this.lbl1.Text = "LAC: ";
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupReceiver
            // 
            this.groupReceiver.Controls.Add(this.radioSub1);
            this.groupReceiver.Controls.Add(this.radioMain);
            this.groupReceiver.Location = new System.Drawing.Point(23, 711);
            this.groupReceiver.Name = "groupReceiver";
            this.groupReceiver.Size = new System.Drawing.Size(215, 43);
            this.groupReceiver.TabIndex = 1360;
            this.groupReceiver.TabStop = false;
            this.groupReceiver.Text = "Receiver";
            this.groupReceiver.Visible = false;
            // 
            // radioSub1
            // 
            this.radioSub1.AutoSize = true;
            this.radioSub1.Location = new System.Drawing.Point(119, 14);
            this.radioSub1.Name = "radioSub1";
            this.radioSub1.Size = new System.Drawing.Size(48, 19);
            this.radioSub1.TabIndex = 1;
            this.radioSub1.Text = "Sub ";
            this.radioSub1.UseVisualStyleBackColor = true;
            this.radioSub1.CheckedChanged += new System.EventHandler(this.radioSub1_CheckedChanged);
            // 
            // radioMain
            // 
            this.radioMain.AutoSize = true;
            this.radioMain.Checked = true;
            this.radioMain.Location = new System.Drawing.Point(17, 14);
            this.radioMain.Name = "radioMain";
            this.radioMain.Size = new System.Drawing.Size(52, 19);
            this.radioMain.TabIndex = 0;
            this.radioMain.TabStop = true;
            this.radioMain.Text = "Main";
            this.radioMain.UseVisualStyleBackColor = true;
            this.radioMain.CheckedChanged += new System.EventHandler(this.radioMain_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(23, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 45);
            this.label2.TabIndex = 1359;
            this.label2.Text = "Antenna\r\nType\r\nOffset";
            // 
            // lblInfoAntenna
            // 
            this.lblInfoAntenna.AutoSize = true;
            this.lblInfoAntenna.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblInfoAntenna.Location = new System.Drawing.Point(140, 211);
            this.lblInfoAntenna.Name = "lblInfoAntenna";
            this.lblInfoAntenna.Size = new System.Drawing.Size(52, 15);
            this.lblInfoAntenna.TabIndex = 1358;
            this.lblInfoAntenna.Text = "Antenna";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.splitContainer2.Panel1.Controls.Add(this.comboModeGrid);
            this.splitContainer2.Panel1.Controls.Add(this.panelSV);
            this.splitContainer2.Panel1.Controls.Add(this.panelexp);
            this.splitContainer2.Panel1.Controls.Add(this.panelnormal);
            this.splitContainer2.Panel1.Controls.Add(this.lblIHCTitle);
            this.splitContainer2.Panel1.Controls.Add(this.lblIHCEXP);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gridPAN);
            this.splitContainer2.Size = new System.Drawing.Size(910, 789);
            this.splitContainer2.SplitterDistance = 90;
            this.splitContainer2.TabIndex = 2;
            // 
            // comboModeGrid
            // 
            this.comboModeGrid.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboModeGrid.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboModeGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModeGrid.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboModeGrid.FormattingEnabled = true;
            this.comboModeGrid.Items.AddRange(new object[] {
            "Best Server",
            "Best Channel Power"});
            this.comboModeGrid.Location = new System.Drawing.Point(6, 22);
            this.comboModeGrid.Name = "comboModeGrid";
            this.comboModeGrid.Size = new System.Drawing.Size(172, 23);
            this.comboModeGrid.TabIndex = 1388;
            this.comboModeGrid.SelectedIndexChanged += new System.EventHandler(this.comboModeGrid_SelectedIndexChanged);
            // 
            // panelSV
            // 
            this.panelSV.Controls.Add(this.chkMCCH);
            this.panelSV.Controls.Add(this.radioUncheckAll);
            this.panelSV.Controls.Add(this.radioBest10);
            this.panelSV.Controls.Add(this.radioBest20);
            this.panelSV.Controls.Add(this.radiochkAll);
            this.panelSV.Controls.Add(this.btnSetList);
            this.panelSV.Location = new System.Drawing.Point(3, 46);
            this.panelSV.Name = "panelSV";
            this.panelSV.Size = new System.Drawing.Size(701, 37);
            this.panelSV.TabIndex = 1363;
            // 
            // chkMCCH
            // 
            this.chkMCCH.AutoSize = true;
            this.chkMCCH.Location = new System.Drawing.Point(395, 11);
            this.chkMCCH.Name = "chkMCCH";
            this.chkMCCH.Size = new System.Drawing.Size(93, 19);
            this.chkMCCH.TabIndex = 1364;
            this.chkMCCH.Text = "MCCH+TCH";
            this.chkMCCH.UseVisualStyleBackColor = true;
            this.chkMCCH.CheckedChanged += new System.EventHandler(this.chkMCCH_CheckedChanged);
            // 
            // radioUncheckAll
            // 
            this.radioUncheckAll.AutoSize = true;
            this.radioUncheckAll.Checked = true;
            this.radioUncheckAll.Location = new System.Drawing.Point(112, 10);
            this.radioUncheckAll.Name = "radioUncheckAll";
            this.radioUncheckAll.Size = new System.Drawing.Size(88, 19);
            this.radioUncheckAll.TabIndex = 1363;
            this.radioUncheckAll.TabStop = true;
            this.radioUncheckAll.Text = "Uncheck All";
            this.radioUncheckAll.UseVisualStyleBackColor = true;
            this.radioUncheckAll.CheckedChanged += new System.EventHandler(this.radioUncheckAll_CheckedChanged);
            // 
            // radioBest10
            // 
            this.radioBest10.AutoSize = true;
            this.radioBest10.Location = new System.Drawing.Point(227, 10);
            this.radioBest10.Name = "radioBest10";
            this.radioBest10.Size = new System.Drawing.Size(62, 19);
            this.radioBest10.TabIndex = 1362;
            this.radioBest10.Text = "Best 10";
            this.radioBest10.UseVisualStyleBackColor = true;
            this.radioBest10.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioBest20
            // 
            this.radioBest20.AutoSize = true;
            this.radioBest20.Location = new System.Drawing.Point(301, 10);
            this.radioBest20.Name = "radioBest20";
            this.radioBest20.Size = new System.Drawing.Size(62, 19);
            this.radioBest20.TabIndex = 1361;
            this.radioBest20.Text = "Best 20";
            this.radioBest20.UseVisualStyleBackColor = true;
            this.radioBest20.CheckedChanged += new System.EventHandler(this.radioBest20_CheckedChanged);
            // 
            // radiochkAll
            // 
            this.radiochkAll.AutoSize = true;
            this.radiochkAll.Location = new System.Drawing.Point(3, 10);
            this.radiochkAll.Name = "radiochkAll";
            this.radiochkAll.Size = new System.Drawing.Size(75, 19);
            this.radiochkAll.TabIndex = 1360;
            this.radiochkAll.Text = "Check All";
            this.radiochkAll.UseVisualStyleBackColor = true;
            this.radiochkAll.CheckedChanged += new System.EventHandler(this.radiochkAll_CheckedChanged);
            // 
            // btnSetList
            // 
            this.btnSetList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSetList.Location = new System.Drawing.Point(494, 6);
            this.btnSetList.Name = "btnSetList";
            this.btnSetList.Size = new System.Drawing.Size(199, 27);
            this.btnSetList.TabIndex = 1357;
            this.btnSetList.Tag = "btn_0104";
            this.btnSetList.Text = "SET SCAN LIST";
            this.btnSetList.UseVisualStyleBackColor = true;
            this.btnSetList.Click += new System.EventHandler(this.btnSetList_Click);
            // 
            // panelexp
            // 
            this.panelexp.Controls.Add(this.btnBackTab);
            this.panelexp.Controls.Add(this.lblFilter);
            this.panelexp.Controls.Add(this.comboFilter);
            this.panelexp.Location = new System.Drawing.Point(571, 41);
            this.panelexp.Name = "panelexp";
            this.panelexp.Size = new System.Drawing.Size(433, 38);
            this.panelexp.TabIndex = 1361;
            this.panelexp.Visible = false;
            // 
            // btnBackTab
            // 
            this.btnBackTab.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBackTab.Location = new System.Drawing.Point(12, 7);
            this.btnBackTab.Name = "btnBackTab";
            this.btnBackTab.Size = new System.Drawing.Size(99, 27);
            this.btnBackTab.TabIndex = 1356;
            this.btnBackTab.Tag = "btn_0104";
            this.btnBackTab.Text = "BACK";
            this.btnBackTab.UseVisualStyleBackColor = true;
            this.btnBackTab.Click += new System.EventHandler(this.btnBackTab_Click);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblFilter.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFilter.Location = new System.Drawing.Point(131, 11);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(33, 17);
            this.lblFilter.TabIndex = 1359;
            this.lblFilter.Text = "-----";
            // 
            // comboFilter
            // 
            this.comboFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.comboFilter.FormattingEnabled = true;
            this.comboFilter.Location = new System.Drawing.Point(251, 10);
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Size = new System.Drawing.Size(172, 23);
            this.comboFilter.TabIndex = 1358;
            this.comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // panelnormal
            // 
            this.panelnormal.Controls.Add(this.label3);
            this.panelnormal.Controls.Add(this.txt_dBcoverage);
            this.panelnormal.Controls.Add(this.radioCoverage);
            this.panelnormal.Controls.Add(this.radioAverage);
            this.panelnormal.Location = new System.Drawing.Point(386, 3);
            this.panelnormal.Name = "panelnormal";
            this.panelnormal.Size = new System.Drawing.Size(570, 36);
            this.panelnormal.TabIndex = 1362;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label3.Location = new System.Drawing.Point(519, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 17);
            this.label3.TabIndex = 1360;
            this.label3.Text = "dB";
            // 
            // txt_dBcoverage
            // 
            this.txt_dBcoverage.Location = new System.Drawing.Point(413, 7);
            this.txt_dBcoverage.Name = "txt_dBcoverage";
            this.txt_dBcoverage.Size = new System.Drawing.Size(100, 23);
            this.txt_dBcoverage.TabIndex = 2;
            this.txt_dBcoverage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // radioCoverage
            // 
            this.radioCoverage.AutoSize = true;
            this.radioCoverage.Location = new System.Drawing.Point(150, 11);
            this.radioCoverage.Name = "radioCoverage";
            this.radioCoverage.Size = new System.Drawing.Size(208, 19);
            this.radioCoverage.TabIndex = 1;
            this.radioCoverage.Text = "Best Coverage above the threshold";
            this.radioCoverage.UseVisualStyleBackColor = true;
            this.radioCoverage.CheckedChanged += new System.EventHandler(this.radioCoverage_CheckedChanged);
            // 
            // radioAverage
            // 
            this.radioAverage.AutoSize = true;
            this.radioAverage.Checked = true;
            this.radioAverage.Location = new System.Drawing.Point(14, 11);
            this.radioAverage.Name = "radioAverage";
            this.radioAverage.Size = new System.Drawing.Size(93, 19);
            this.radioAverage.TabIndex = 0;
            this.radioAverage.TabStop = true;
            this.radioAverage.Text = "Best Average";
            this.radioAverage.UseVisualStyleBackColor = true;
            this.radioAverage.CheckedChanged += new System.EventHandler(this.radioAverage_CheckedChanged);
            // 
            // lblIHCTitle
            // 
            this.lblIHCTitle.AutoSize = true;
            this.lblIHCTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblIHCTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblIHCTitle.Location = new System.Drawing.Point(7, 1);
            this.lblIHCTitle.Name = "lblIHCTitle";
            this.lblIHCTitle.Size = new System.Drawing.Size(171, 20);
            this.lblIHCTitle.TabIndex = 1360;
            this.lblIHCTitle.Text = "BEST CHANNEL POWER ";
            // 
            // lblIHCEXP
            // 
            this.lblIHCEXP.AutoSize = true;
            this.lblIHCEXP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblIHCEXP.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblIHCEXP.Location = new System.Drawing.Point(184, 25);
            this.lblIHCEXP.Name = "lblIHCEXP";
            this.lblIHCEXP.Size = new System.Drawing.Size(314, 17);
            this.lblIHCEXP.TabIndex = 1357;
            this.lblIHCEXP.Text = "Click on selected Frequency, Main CH or LAC to filter";
            // 
            // gridPAN
            // 
            this.gridPAN.AllowUserToAddRows = false;
            this.gridPAN.AllowUserToDeleteRows = false;
            this.gridPAN.AllowUserToResizeColumns = false;
            this.gridPAN.AllowUserToResizeRows = false;
            this.gridPAN.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPAN.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPAN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPAN.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridPAN.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridPAN.Location = new System.Drawing.Point(125, 30);
            this.gridPAN.MultiSelect = false;
            this.gridPAN.Name = "gridPAN";
            this.gridPAN.RowHeadersVisible = false;
            this.gridPAN.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPAN.Size = new System.Drawing.Size(224, 110);
            this.gridPAN.TabIndex = 1;
            this.gridPAN.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPAN_CellClick);
            this.gridPAN.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPAN_ColumnHeaderMouseClick);
            this.gridPAN.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridPAN_DataBindingComplete);
            this.gridPAN.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gridPAN_RowStateChanged);
            this.gridPAN.SelectionChanged += new System.EventHandler(this.gridPAN_SelectionChanged);
            this.gridPAN.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridPAN_MouseClick);
            // 
            // ctlGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ctlGrid";
            this.Size = new System.Drawing.Size(1176, 789);
            this.Load += new System.EventHandler(this.ctlGrid_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.gropModePan.ResumeLayout(false);
            this.gropModePan.PerformLayout();
            this.groupReceiver.ResumeLayout(false);
            this.groupReceiver.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panelSV.ResumeLayout(false);
            this.panelSV.PerformLayout();
            this.panelexp.ResumeLayout(false);
            this.panelexp.PerformLayout();
            this.panelnormal.ResumeLayout(false);
            this.panelnormal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPAN)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitlePan;
        private System.Windows.Forms.Button btn_PrevDeg;
        private System.Windows.Forms.Button btn_NextDeg;
        private System.Windows.Forms.Button btnStartPan;
        public System.Windows.Forms.Label lblCPTime;
        public System.Windows.Forms.Label lblDegree;
        private System.Windows.Forms.Label lbblInfo;
        private System.Windows.Forms.Label lblInfoPrj;
        public System.Windows.Forms.Label lbldbg;
        private System.Windows.Forms.ComboBox comboSession;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.DataGridView gridPAN;
        private System.Windows.Forms.Label lblInfoAntenna;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnBackTab;
        public System.Windows.Forms.Label lblIHCEXP;
        private System.Windows.Forms.ComboBox comboFilter;
        public System.Windows.Forms.Label lblFilter;
        public System.Windows.Forms.Label lblIHCTitle;
        private System.Windows.Forms.Panel panelexp;
        private System.Windows.Forms.Panel panelnormal;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_dBcoverage;
        private System.Windows.Forms.RadioButton radioCoverage;
        private System.Windows.Forms.RadioButton radioAverage;
        private System.Windows.Forms.GroupBox groupReceiver;
        private System.Windows.Forms.RadioButton radioSub1;
        private System.Windows.Forms.RadioButton radioMain;
        private System.Windows.Forms.Panel panelSV;
        private System.Windows.Forms.Button btnSetList;
        private System.Windows.Forms.RadioButton radioBest20;
        private System.Windows.Forms.RadioButton radiochkAll;
        private System.Windows.Forms.RadioButton radioBest10;
        private System.Windows.Forms.RadioButton radioUncheckAll;
        private System.Windows.Forms.CheckBox chkMCCH;
        private System.Windows.Forms.Label lblval2;
        private System.Windows.Forms.Label lblval3;
        private System.Windows.Forms.Label lblval4;
        private System.Windows.Forms.Label lblval1;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.ComboBox comboModeGrid;
        public System.Windows.Forms.ComboBox comboAnt;
        private System.Windows.Forms.Label lblSelAntenna;
        private System.Windows.Forms.GroupBox gropModePan;
        private System.Windows.Forms.RadioButton radioDecodedCH;
        private System.Windows.Forms.RadioButton radioAllCH;
        private System.Windows.Forms.Label lblNumDecoded;
        public System.Windows.Forms.Label labeldebug;
        private System.Windows.Forms.CheckBox checkMCCH;
        private System.Windows.Forms.CheckBox chkAVGcp;
    }
}

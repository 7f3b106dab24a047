namespace DralaDex
{
    partial class ctlMappa
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbldbg = new System.Windows.Forms.Label();
            this.btnExportImage = new System.Windows.Forms.Button();
            this.groupReceiver = new System.Windows.Forms.GroupBox();
            this.radioSub3 = new System.Windows.Forms.RadioButton();
            this.radioSub2 = new System.Windows.Forms.RadioButton();
            this.radioSub1 = new System.Windows.Forms.RadioButton();
            this.radioMain = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.combozoom = new System.Windows.Forms.ComboBox();
            this.comboInfo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboMapPointType = new System.Windows.Forms.ComboBox();
            this.lblMKtype = new System.Windows.Forms.Label();
            this.numMarkerMapSize = new System.Windows.Forms.NumericUpDown();
            this.lblMksize = new System.Windows.Forms.Label();
            this.groupSystem = new System.Windows.Forms.GroupBox();
            this.radio_freefield = new System.Windows.Forms.RadioButton();
            this.radio_inhouse = new System.Windows.Forms.RadioButton();
            this.radio_entrance = new System.Windows.Forms.RadioButton();
            this.lblTitleMap = new System.Windows.Forms.Label();
            this.comboPrj = new System.Windows.Forms.ComboBox();
            this.lbblInfo = new System.Windows.Forms.Label();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.lblInfoPrj = new System.Windows.Forms.Label();
            this.buttonNew = new System.Windows.Forms.Button();
            this.mapGrid = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfoSignal = new System.Windows.Forms.Label();
            this.lblavgsign = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupReceiver.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerMapSize)).BeginInit();
            this.groupSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapGrid)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(1055, 555);
            this.splitContainer1.SplitterDistance = 261;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 1;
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
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel1.Controls.Add(this.lblavgsign);
            this.splitContainer2.Panel1.Controls.Add(this.lblInfoSignal);
            this.splitContainer2.Panel1.Controls.Add(this.lbldbg);
            this.splitContainer2.Panel1.Controls.Add(this.btnExportImage);
            this.splitContainer2.Panel1.Controls.Add(this.groupReceiver);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel1.Controls.Add(this.groupSystem);
            this.splitContainer2.Panel1.Controls.Add(this.lblTitleMap);
            this.splitContainer2.Panel1.Controls.Add(this.comboPrj);
            this.splitContainer2.Panel1.Controls.Add(this.lbblInfo);
            this.splitContainer2.Panel1.Controls.Add(this.buttonEdit);
            this.splitContainer2.Panel1.Controls.Add(this.lblInfoPrj);
            this.splitContainer2.Panel1.Controls.Add(this.buttonNew);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.mapGrid);
            this.splitContainer2.Size = new System.Drawing.Size(261, 555);
            this.splitContainer2.SplitterDistance = 410;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 3;
            // 
            // lbldbg
            // 
            this.lbldbg.AutoSize = true;
            this.lbldbg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldbg.Location = new System.Drawing.Point(196, 10);
            this.lbldbg.Name = "lbldbg";
            this.lbldbg.Size = new System.Drawing.Size(22, 15);
            this.lbldbg.TabIndex = 1371;
            this.lbldbg.Text = "---";
            this.lbldbg.Visible = false;
            // 
            // btnExportImage
            // 
            this.btnExportImage.Location = new System.Drawing.Point(15, 301);
            this.btnExportImage.Name = "btnExportImage";
            this.btnExportImage.Size = new System.Drawing.Size(234, 27);
            this.btnExportImage.TabIndex = 19;
            this.btnExportImage.Tag = "";
            this.btnExportImage.Text = "Export Image";
            this.btnExportImage.UseVisualStyleBackColor = true;
            this.btnExportImage.Click += new System.EventHandler(this.btnExportImage_Click);
            // 
            // groupReceiver
            // 
            this.groupReceiver.Controls.Add(this.radioSub3);
            this.groupReceiver.Controls.Add(this.radioSub2);
            this.groupReceiver.Controls.Add(this.radioSub1);
            this.groupReceiver.Controls.Add(this.radioMain);
            this.groupReceiver.Location = new System.Drawing.Point(14, 179);
            this.groupReceiver.Name = "groupReceiver";
            this.groupReceiver.Size = new System.Drawing.Size(234, 56);
            this.groupReceiver.TabIndex = 18;
            this.groupReceiver.TabStop = false;
            this.groupReceiver.Text = "Receiver";
            // 
            // radioSub3
            // 
            this.radioSub3.AutoSize = true;
            this.radioSub3.Location = new System.Drawing.Point(126, 33);
            this.radioSub3.Name = "radioSub3";
            this.radioSub3.Size = new System.Drawing.Size(54, 19);
            this.radioSub3.TabIndex = 3;
            this.radioSub3.Text = "Sub 3";
            this.radioSub3.UseVisualStyleBackColor = true;
            this.radioSub3.CheckedChanged += new System.EventHandler(this.radioSub3_CheckedChanged);
            // 
            // radioSub2
            // 
            this.radioSub2.AutoSize = true;
            this.radioSub2.Location = new System.Drawing.Point(126, 14);
            this.radioSub2.Name = "radioSub2";
            this.radioSub2.Size = new System.Drawing.Size(54, 19);
            this.radioSub2.TabIndex = 2;
            this.radioSub2.Text = "Sub 2";
            this.radioSub2.UseVisualStyleBackColor = true;
            this.radioSub2.CheckedChanged += new System.EventHandler(this.radioSub2_CheckedChanged);
            // 
            // radioSub1
            // 
            this.radioSub1.AutoSize = true;
            this.radioSub1.Location = new System.Drawing.Point(17, 33);
            this.radioSub1.Name = "radioSub1";
            this.radioSub1.Size = new System.Drawing.Size(54, 19);
            this.radioSub1.TabIndex = 1;
            this.radioSub1.Text = "Sub 1";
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.combozoom);
            this.groupBox1.Controls.Add(this.comboInfo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboMapPointType);
            this.groupBox1.Controls.Add(this.lblMKtype);
            this.groupBox1.Controls.Add(this.numMarkerMapSize);
            this.groupBox1.Controls.Add(this.lblMksize);
            this.groupBox1.Location = new System.Drawing.Point(14, 234);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 65);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(114, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 1370;
            this.label2.Text = "Zoom";
            // 
            // combozoom
            // 
            this.combozoom.BackColor = System.Drawing.Color.White;
            this.combozoom.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combozoom.ForeColor = System.Drawing.Color.Black;
            this.combozoom.FormattingEnabled = true;
            this.combozoom.Items.AddRange(new object[] {
            "25%",
            "50%",
            "75%",
            "100%",
            "150%",
            "200%",
            "300%",
            "400%",
            "500%",
            "700%",
            "1000%"});
            this.combozoom.Location = new System.Drawing.Point(171, 16);
            this.combozoom.Name = "combozoom";
            this.combozoom.Size = new System.Drawing.Size(58, 21);
            this.combozoom.TabIndex = 1369;
            this.combozoom.Text = "100%";
            this.combozoom.SelectedIndexChanged += new System.EventHandler(this.combozoom_SelectedIndexChanged);
            this.combozoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combozoom_KeyPress);
            // 
            // comboInfo
            // 
            this.comboInfo.BackColor = System.Drawing.Color.White;
            this.comboInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboInfo.ForeColor = System.Drawing.Color.Black;
            this.comboInfo.FormattingEnabled = true;
            this.comboInfo.Items.AddRange(new object[] {
            "ID",
            "Level",
            "Lac",
            "ID,Lev",
            "ID,Lac",
            "Lev,Lac",
            "ID,Lev,Lac"});
            this.comboInfo.Location = new System.Drawing.Point(55, 17);
            this.comboInfo.Name = "comboInfo";
            this.comboInfo.Size = new System.Drawing.Size(58, 21);
            this.comboInfo.TabIndex = 1368;
            this.comboInfo.SelectedIndexChanged += new System.EventHandler(this.comboInfo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 15);
            this.label1.TabIndex = 1367;
            this.label1.Text = "Mk info";
            // 
            // comboMapPointType
            // 
            this.comboMapPointType.BackColor = System.Drawing.Color.White;
            this.comboMapPointType.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboMapPointType.ForeColor = System.Drawing.Color.Black;
            this.comboMapPointType.FormattingEnabled = true;
            this.comboMapPointType.Items.AddRange(new object[] {
            "Circle",
            "Square",
            "Elipse"});
            this.comboMapPointType.Location = new System.Drawing.Point(55, 40);
            this.comboMapPointType.Name = "comboMapPointType";
            this.comboMapPointType.Size = new System.Drawing.Size(58, 21);
            this.comboMapPointType.TabIndex = 1366;
            this.comboMapPointType.SelectedIndexChanged += new System.EventHandler(this.comboMapPointType_SelectedIndexChanged);
            // 
            // lblMKtype
            // 
            this.lblMKtype.AutoSize = true;
            this.lblMKtype.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMKtype.Location = new System.Drawing.Point(2, 42);
            this.lblMKtype.Name = "lblMKtype";
            this.lblMKtype.Size = new System.Drawing.Size(50, 15);
            this.lblMKtype.TabIndex = 1365;
            this.lblMKtype.Text = "Mk type";
            // 
            // numMarkerMapSize
            // 
            this.numMarkerMapSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numMarkerMapSize.Location = new System.Drawing.Point(171, 39);
            this.numMarkerMapSize.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numMarkerMapSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMarkerMapSize.Name = "numMarkerMapSize";
            this.numMarkerMapSize.Size = new System.Drawing.Size(58, 22);
            this.numMarkerMapSize.TabIndex = 1364;
            this.numMarkerMapSize.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numMarkerMapSize.ValueChanged += new System.EventHandler(this.numMarkerMapSize_ValueChanged);
            // 
            // lblMksize
            // 
            this.lblMksize.AutoSize = true;
            this.lblMksize.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMksize.Location = new System.Drawing.Point(114, 42);
            this.lblMksize.Name = "lblMksize";
            this.lblMksize.Size = new System.Drawing.Size(46, 15);
            this.lblMksize.TabIndex = 1363;
            this.lblMksize.Text = "Mk size";
            // 
            // groupSystem
            // 
            this.groupSystem.Controls.Add(this.radio_freefield);
            this.groupSystem.Controls.Add(this.radio_inhouse);
            this.groupSystem.Controls.Add(this.radio_entrance);
            this.groupSystem.Location = new System.Drawing.Point(15, 374);
            this.groupSystem.Name = "groupSystem";
            this.groupSystem.Size = new System.Drawing.Size(203, 29);
            this.groupSystem.TabIndex = 16;
            this.groupSystem.TabStop = false;
            this.groupSystem.Text = "System";
            this.groupSystem.Visible = false;
            // 
            // radio_freefield
            // 
            this.radio_freefield.AutoSize = true;
            this.radio_freefield.BackColor = System.Drawing.Color.Lime;
            this.radio_freefield.Location = new System.Drawing.Point(117, 18);
            this.radio_freefield.Name = "radio_freefield";
            this.radio_freefield.Size = new System.Drawing.Size(75, 19);
            this.radio_freefield.TabIndex = 2;
            this.radio_freefield.Text = "Free Field";
            this.radio_freefield.UseVisualStyleBackColor = false;
            this.radio_freefield.CheckedChanged += new System.EventHandler(this.radio_freefield_CheckedChanged);
            // 
            // radio_inhouse
            // 
            this.radio_inhouse.AutoSize = true;
            this.radio_inhouse.BackColor = System.Drawing.Color.Red;
            this.radio_inhouse.Location = new System.Drawing.Point(10, 42);
            this.radio_inhouse.Name = "radio_inhouse";
            this.radio_inhouse.Size = new System.Drawing.Size(72, 19);
            this.radio_inhouse.TabIndex = 1;
            this.radio_inhouse.Text = "In House";
            this.radio_inhouse.UseVisualStyleBackColor = false;
            this.radio_inhouse.CheckedChanged += new System.EventHandler(this.radio_inhouse_CheckedChanged);
            // 
            // radio_entrance
            // 
            this.radio_entrance.AutoSize = true;
            this.radio_entrance.BackColor = System.Drawing.Color.Yellow;
            this.radio_entrance.Checked = true;
            this.radio_entrance.Location = new System.Drawing.Point(10, 18);
            this.radio_entrance.Name = "radio_entrance";
            this.radio_entrance.Size = new System.Drawing.Size(71, 19);
            this.radio_entrance.TabIndex = 0;
            this.radio_entrance.TabStop = true;
            this.radio_entrance.Text = "Entrance";
            this.radio_entrance.UseVisualStyleBackColor = false;
            this.radio_entrance.CheckedChanged += new System.EventHandler(this.radio_entrance_CheckedChanged);
            // 
            // lblTitleMap
            // 
            this.lblTitleMap.AutoSize = true;
            this.lblTitleMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleMap.Location = new System.Drawing.Point(10, 6);
            this.lblTitleMap.Name = "lblTitleMap";
            this.lblTitleMap.Size = new System.Drawing.Size(43, 20);
            this.lblTitleMap.TabIndex = 15;
            this.lblTitleMap.Text = "Title";
            // 
            // comboPrj
            // 
            this.comboPrj.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboPrj.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboPrj.FormattingEnabled = true;
            this.comboPrj.Location = new System.Drawing.Point(24, 61);
            this.comboPrj.Name = "comboPrj";
            this.comboPrj.Size = new System.Drawing.Size(215, 23);
            this.comboPrj.TabIndex = 14;
            this.comboPrj.SelectedIndexChanged += new System.EventHandler(this.comboPrj_SelectedIndexChanged);
            // 
            // lbblInfo
            // 
            this.lbblInfo.AutoSize = true;
            this.lbblInfo.Location = new System.Drawing.Point(106, 87);
            this.lbblInfo.Name = "lbblInfo";
            this.lbblInfo.Size = new System.Drawing.Size(0, 15);
            this.lbblInfo.TabIndex = 12;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(141, 29);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(99, 27);
            this.buttonEdit.TabIndex = 10;
            this.buttonEdit.Text = "Edit Session";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // lblInfoPrj
            // 
            this.lblInfoPrj.AutoSize = true;
            this.lblInfoPrj.Location = new System.Drawing.Point(23, 87);
            this.lblInfoPrj.Name = "lblInfoPrj";
            this.lblInfoPrj.Size = new System.Drawing.Size(59, 75);
            this.lblInfoPrj.TabIndex = 9;
            this.lblInfoPrj.Text = "Project\r\nPlace\r\nLevel\r\nCompany\r\nOperator";
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(24, 29);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(99, 27);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Tag = "";
            this.buttonNew.Text = "New Session";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // mapGrid
            // 
            this.mapGrid.AllowUserToAddRows = false;
            this.mapGrid.AllowUserToDeleteRows = false;
            this.mapGrid.AllowUserToResizeColumns = false;
            this.mapGrid.AllowUserToResizeRows = false;
            this.mapGrid.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mapGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mapGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mapGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.mapGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mapGrid.Location = new System.Drawing.Point(15, 23);
            this.mapGrid.MultiSelect = false;
            this.mapGrid.Name = "mapGrid";
            this.mapGrid.RowHeadersVisible = false;
            this.mapGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.mapGrid.Size = new System.Drawing.Size(224, 110);
            this.mapGrid.TabIndex = 1;
            this.mapGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.mapGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mapGrid_ColumnHeaderMouseClick);
            this.mapGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.mapGrid_DataBindingComplete);
            this.mapGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.mapGrid_SortCompare);
            this.mapGrid.Sorted += new System.EventHandler(this.mapGrid_Sorted);
            this.mapGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mapGrid_MouseClick);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.GhostWhite;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(36, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(454, 227);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(-1, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(422, 150);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // lblInfoSignal
            // 
            this.lblInfoSignal.AutoSize = true;
            this.lblInfoSignal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSignal.Location = new System.Drawing.Point(18, 331);
            this.lblInfoSignal.Name = "lblInfoSignal";
            this.lblInfoSignal.Size = new System.Drawing.Size(64, 15);
            this.lblInfoSignal.TabIndex = 1372;
            this.lblInfoSignal.Text = "Signal AVG";
            // 
            // lblavgsign
            // 
            this.lblavgsign.BackColor = System.Drawing.Color.Yellow;
            this.lblavgsign.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblavgsign.Location = new System.Drawing.Point(184, 331);
            this.lblavgsign.Name = "lblavgsign";
            this.lblavgsign.Size = new System.Drawing.Size(64, 15);
            this.lblavgsign.TabIndex = 1373;
            this.lblavgsign.Text = "-88.4";
            this.lblavgsign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlMappa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlMappa";
            this.Size = new System.Drawing.Size(1055, 555);
            this.Load += new System.EventHandler(this.ctlMappa_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupReceiver.ResumeLayout(false);
            this.groupReceiver.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerMapSize)).EndInit();
            this.groupSystem.ResumeLayout(false);
            this.groupSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label lbblInfo;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Label lblInfoPrj;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.DataGridView mapGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox comboPrj;
        private System.Windows.Forms.Label lblTitleMap;
        private System.Windows.Forms.GroupBox groupSystem;
        private System.Windows.Forms.RadioButton radio_freefield;
        private System.Windows.Forms.RadioButton radio_inhouse;
        private System.Windows.Forms.RadioButton radio_entrance;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ComboBox comboMapPointType;
        private System.Windows.Forms.Label lblMKtype;
        private System.Windows.Forms.NumericUpDown numMarkerMapSize;
        private System.Windows.Forms.Label lblMksize;
        public System.Windows.Forms.ComboBox comboInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox combozoom;
        private System.Windows.Forms.GroupBox groupReceiver;
        private System.Windows.Forms.RadioButton radioSub3;
        private System.Windows.Forms.RadioButton radioSub2;
        private System.Windows.Forms.RadioButton radioSub1;
        private System.Windows.Forms.RadioButton radioMain;
        private System.Windows.Forms.Button btnExportImage;
        private System.Windows.Forms.Label lbldbg;
        private System.Windows.Forms.Label lblavgsign;
        private System.Windows.Forms.Label lblInfoSignal;
    }
}

namespace DralaDex
{
    partial class ctlAnalyze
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

        private void InitializeComponent()
        {
            this.lblAnalyze = new System.Windows.Forms.Label();
            this.labelinfox1 = new System.Windows.Forms.Label();
            this.labelinfoz1 = new System.Windows.Forms.Label();
            this.numCHanlyze = new System.Windows.Forms.NumericUpDown();
            this.labelinfoy1 = new System.Windows.Forms.Label();
            this.labelinfo1 = new System.Windows.Forms.Label();
            this.lblTetra1 = new System.Windows.Forms.Label();
            this.splitContainerAnalyze = new System.Windows.Forms.SplitContainer();
            this.lblFifoFull = new System.Windows.Forms.Label();
            this.plotterHistory = new FastPlotter();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.groupSetCH = new System.Windows.Forms.GroupBox();
            this.lblinfo = new System.Windows.Forms.Label();
            this.lblCH = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.txtFreqAnalyze = new System.Windows.Forms.TextBox();
            this.lblmhz = new System.Windows.Forms.Label();
            this.chkCHFreq = new System.Windows.Forms.CheckBox();
            this.labelver0 = new System.Windows.Forms.Label();
            this.labelver1 = new System.Windows.Forms.Label();
            this.spectrumTetra1 = new EvrivexPlotter();
            this.constellationAnalyzer = new EvrivexPlotter();
            this.plotterSpectrum = new FastPlotter();
            this.groupCF = new System.Windows.Forms.GroupBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblGoto = new System.Windows.Forms.Label();
            this.chkCH = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textGoTo = new System.Windows.Forms.TextBox();
            this.comboSpan = new System.Windows.Forms.ComboBox();
            this.lblSpan = new System.Windows.Forms.Label();
            this.btnSaveNew = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.groupRECPlay = new System.Windows.Forms.GroupBox();
            this.comboRecTime = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonStopRec = new System.Windows.Forms.Button();
            this.buttonStopFile = new System.Windows.Forms.Button();
            this.buttonStartRec = new System.Windows.Forms.Button();
            this.buttonPlayFile = new System.Windows.Forms.Button();
            this.groupPlotter = new System.Windows.Forms.GroupBox();
            this.lblModeViewCP = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNDivY = new System.Windows.Forms.TextBox();
            this.txtNDivX = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboCPcolor = new System.Windows.Forms.ComboBox();
            this.comboCPview = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnResetVER = new System.Windows.Forms.Button();
            this.comboMaxVER = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupPLOT = new System.Windows.Forms.GroupBox();
            this.lblAVGdepth = new System.Windows.Forms.Label();
            this.mumAVGdepth = new System.Windows.Forms.NumericUpDown();
            this.comboDiv = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtRefLev = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupMk = new System.Windows.Forms.GroupBox();
            this.btnMKtoCF = new System.Windows.Forms.Button();
            this.chkMK4 = new System.Windows.Forms.CheckBox();
            this.chkMK3 = new System.Windows.Forms.CheckBox();
            this.chkMK2 = new System.Windows.Forms.CheckBox();
            this.chkMK1 = new System.Windows.Forms.CheckBox();
            this.groupSpectrum25 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboDivTetra = new System.Windows.Forms.ComboBox();
            this.txtRefLevTetra = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupConst = new System.Windows.Forms.GroupBox();
            this.comboConstellationType = new System.Windows.Forms.ComboBox();
            this.lblTyp = new System.Windows.Forms.Label();
            this.txtErrorConst = new System.Windows.Forms.TextBox();
            this.chkViewError = new System.Windows.Forms.CheckBox();
            this.btnPrintScreen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCHanlyze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAnalyze)).BeginInit();
            this.splitContainerAnalyze.Panel1.SuspendLayout();
            this.splitContainerAnalyze.Panel2.SuspendLayout();
            this.splitContainerAnalyze.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.groupSetCH.SuspendLayout();
            this.groupCF.SuspendLayout();
            this.groupRECPlay.SuspendLayout();
            this.groupPlotter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupPLOT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mumAVGdepth)).BeginInit();
            this.groupMk.SuspendLayout();
            this.groupSpectrum25.SuspendLayout();
            this.groupConst.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAnalyze
            // 
            this.lblAnalyze.AutoSize = true;
            this.lblAnalyze.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblAnalyze.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblAnalyze.Location = new System.Drawing.Point(422, -2);
            this.lblAnalyze.Name = "lblAnalyze";
            this.lblAnalyze.Size = new System.Drawing.Size(273, 22);
            this.lblAnalyze.TabIndex = 0;
            this.lblAnalyze.Tag = "lbl_0108";
            this.lblAnalyze.Text = "TETRA CHANNEL ANALYZER";
            // 
            // labelinfox1
            // 
            this.labelinfox1.AutoSize = true;
            this.labelinfox1.Font = new System.Drawing.Font("Consolas", 12F);
            this.labelinfox1.ForeColor = System.Drawing.Color.Yellow;
            this.labelinfox1.Location = new System.Drawing.Point(7, 25);
            this.labelinfox1.Name = "labelinfox1";
            this.labelinfox1.Size = new System.Drawing.Size(45, 19);
            this.labelinfox1.TabIndex = 1342;
            this.labelinfox1.Text = "LAC:";
            // 
            // labelinfoz1
            // 
            this.labelinfoz1.AutoSize = true;
            this.labelinfoz1.Font = new System.Drawing.Font("Consolas", 12F);
            this.labelinfoz1.ForeColor = System.Drawing.Color.White;
            this.labelinfoz1.Location = new System.Drawing.Point(86, 25);
            this.labelinfoz1.Name = "labelinfoz1";
            this.labelinfoz1.Size = new System.Drawing.Size(45, 19);
            this.labelinfoz1.TabIndex = 1341;
            this.labelinfoz1.Text = "LAC:";
            // 
            // numCHanlyze
            // 
            this.numCHanlyze.BackColor = System.Drawing.Color.White;
            this.numCHanlyze.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numCHanlyze.ForeColor = System.Drawing.Color.Black;
            this.numCHanlyze.Location = new System.Drawing.Point(30, 163);
            this.numCHanlyze.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numCHanlyze.Name = "numCHanlyze";
            this.numCHanlyze.Size = new System.Drawing.Size(62, 29);
            this.numCHanlyze.TabIndex = 1340;
            this.numCHanlyze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCHanlyze.Value = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numCHanlyze.Visible = false;
            this.numCHanlyze.ValueChanged += new System.EventHandler(this.numCH1_ValueChanged);
            this.numCHanlyze.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numCHanlyze_KeyDown);
            // 
            // labelinfoy1
            // 
            this.labelinfoy1.AutoSize = true;
            this.labelinfoy1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelinfoy1.ForeColor = System.Drawing.Color.Yellow;
            this.labelinfoy1.Location = new System.Drawing.Point(647, 5);
            this.labelinfoy1.Name = "labelinfoy1";
            this.labelinfoy1.Size = new System.Drawing.Size(35, 14);
            this.labelinfoy1.TabIndex = 1298;
            this.labelinfoy1.Text = "LAC:";
            // 
            // labelinfo1
            // 
            this.labelinfo1.AutoSize = true;
            this.labelinfo1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelinfo1.ForeColor = System.Drawing.Color.White;
            this.labelinfo1.Location = new System.Drawing.Point(736, 5);
            this.labelinfo1.Name = "labelinfo1";
            this.labelinfo1.Size = new System.Drawing.Size(35, 14);
            this.labelinfo1.TabIndex = 1297;
            this.labelinfo1.Text = "LAC:";
            // 
            // lblTetra1
            // 
            this.lblTetra1.AutoSize = true;
            this.lblTetra1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTetra1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblTetra1.Location = new System.Drawing.Point(2, 0);
            this.lblTetra1.Name = "lblTetra1";
            this.lblTetra1.Size = new System.Drawing.Size(49, 22);
            this.lblTetra1.TabIndex = 1296;
            this.lblTetra1.Text = "CH: ";
            // 
            // splitContainerAnalyze
            // 
            this.splitContainerAnalyze.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerAnalyze.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAnalyze.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerAnalyze.IsSplitterFixed = true;
            this.splitContainerAnalyze.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAnalyze.Name = "splitContainerAnalyze";
            this.splitContainerAnalyze.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerAnalyze.Panel1
            // 
            this.splitContainerAnalyze.Panel1.Controls.Add(this.lblFifoFull);
            this.splitContainerAnalyze.Panel1.Controls.Add(this.plotterHistory);
            this.splitContainerAnalyze.Panel1.Controls.Add(this.panelInfo);
            this.splitContainerAnalyze.Panel1.Controls.Add(this.plotterSpectrum);
            this.splitContainerAnalyze.Panel1.Controls.Add(this.lblAnalyze);
            this.splitContainerAnalyze.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
            // 
            // splitContainerAnalyze.Panel2
            // 
            this.splitContainerAnalyze.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainerAnalyze.Panel2.Controls.Add(this.btnPrintScreen);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupCF);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupRECPlay);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupPlotter);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupBox1);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupPLOT);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupMk);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupSpectrum25);
            this.splitContainerAnalyze.Panel2.Controls.Add(this.groupConst);
            this.splitContainerAnalyze.Panel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainerAnalyze.Size = new System.Drawing.Size(1288, 763);
            this.splitContainerAnalyze.SplitterDistance = 603;
            this.splitContainerAnalyze.TabIndex = 11;
            // 
            // lblFifoFull
            // 
            this.lblFifoFull.AutoSize = true;
            this.lblFifoFull.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFifoFull.ForeColor = System.Drawing.Color.White;
            this.lblFifoFull.Location = new System.Drawing.Point(701, 6);
            this.lblFifoFull.Name = "lblFifoFull";
            this.lblFifoFull.Size = new System.Drawing.Size(28, 14);
            this.lblFifoFull.TabIndex = 1349;
            this.lblFifoFull.Text = "FF:";
            this.lblFifoFull.Visible = false;
            // 
            // plotterHistory
            // 
            this.plotterHistory.AvColor = System.Drawing.Color.DodgerBlue;
            this.plotterHistory.BkgColor = System.Drawing.Color.Black;
            this.plotterHistory.BorderBottom = 20;
            this.plotterHistory.BorderLeft = 35;
            this.plotterHistory.BorderRight = 30;
            this.plotterHistory.BorderTop = 35;
            this.plotterHistory.DivX = 10;
            this.plotterHistory.DivY = 8;
            this.plotterHistory.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plotterHistory.FontAxis = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plotterHistory.FontMarker = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.plotterHistory.GridColor = System.Drawing.Color.Gray;
            this.plotterHistory.Location = new System.Drawing.Point(34, 413);
            this.plotterHistory.Name = "plotterHistory";
            this.plotterHistory.NoteColor = System.Drawing.SystemColors.ButtonHighlight;
            this.plotterHistory.NoteColor2 = System.Drawing.Color.Cyan;
            this.plotterHistory.PkColor = System.Drawing.Color.OrangeRed;
            this.plotterHistory.PointDivString = "";
            this.plotterHistory.PowerString = "Power: 107 dBµV";
            this.plotterHistory.RefColor1 = System.Drawing.Color.Khaki;
            this.plotterHistory.RefColor2 = System.Drawing.Color.LightCoral;
            this.plotterHistory.RefLineColor = System.Drawing.Color.White;
            this.plotterHistory.RxAttString = "RX Atten: 10 dB";
            this.plotterHistory.Size = new System.Drawing.Size(993, 165);
            this.plotterHistory.TabIndex = 1347;
            this.plotterHistory.XStart = 0D;
            this.plotterHistory.XStop = 400D;
            this.plotterHistory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.plotterHistory_MouseClick);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.groupSetCH);
            this.panelInfo.Controls.Add(this.labelver0);
            this.panelInfo.Controls.Add(this.labelver1);
            this.panelInfo.Controls.Add(this.spectrumTetra1);
            this.panelInfo.Controls.Add(this.constellationAnalyzer);
            this.panelInfo.Controls.Add(this.labelinfox1);
            this.panelInfo.Controls.Add(this.lblTetra1);
            this.panelInfo.Controls.Add(this.numCHanlyze);
            this.panelInfo.Controls.Add(this.labelinfoy1);
            this.panelInfo.Controls.Add(this.labelinfo1);
            this.panelInfo.Controls.Add(this.labelinfoz1);
            this.panelInfo.Location = new System.Drawing.Point(29, 194);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(998, 213);
            this.panelInfo.TabIndex = 1348;
            // 
            // groupSetCH
            // 
            this.groupSetCH.Controls.Add(this.lblinfo);
            this.groupSetCH.Controls.Add(this.lblCH);
            this.groupSetCH.Controls.Add(this.btnRead);
            this.groupSetCH.Controls.Add(this.btnWrite);
            this.groupSetCH.Controls.Add(this.txtFreqAnalyze);
            this.groupSetCH.Controls.Add(this.lblmhz);
            this.groupSetCH.Controls.Add(this.chkCHFreq);
            this.groupSetCH.ForeColor = System.Drawing.Color.White;
            this.groupSetCH.Location = new System.Drawing.Point(5, 65);
            this.groupSetCH.Name = "groupSetCH";
            this.groupSetCH.Size = new System.Drawing.Size(170, 108);
            this.groupSetCH.TabIndex = 1357;
            this.groupSetCH.TabStop = false;
            this.groupSetCH.Text = "Decode CH";
            // 
            // lblinfo
            // 
            this.lblinfo.AutoSize = true;
            this.lblinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblinfo.ForeColor = System.Drawing.Color.White;
            this.lblinfo.Location = new System.Drawing.Point(2, 91);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(165, 13);
            this.lblinfo.TabIndex = 1358;
            this.lblinfo.Text = "Press Arrow key to move channel";
            // 
            // lblCH
            // 
            this.lblCH.AutoSize = true;
            this.lblCH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCH.ForeColor = System.Drawing.Color.White;
            this.lblCH.Location = new System.Drawing.Point(7, 16);
            this.lblCH.Name = "lblCH";
            this.lblCH.Size = new System.Drawing.Size(57, 13);
            this.lblCH.TabIndex = 1357;
            this.lblCH.Text = "Frequency";
            // 
            // btnRead
            // 
            this.btnRead.BackColor = System.Drawing.Color.DimGray;
            this.btnRead.ForeColor = System.Drawing.Color.White;
            this.btnRead.Location = new System.Drawing.Point(8, 63);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(71, 25);
            this.btnRead.TabIndex = 1355;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = false;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.BackColor = System.Drawing.Color.DimGray;
            this.btnWrite.ForeColor = System.Drawing.Color.White;
            this.btnWrite.Location = new System.Drawing.Point(89, 63);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(72, 25);
            this.btnWrite.TabIndex = 1356;
            this.btnWrite.Text = "Set";
            this.btnWrite.UseVisualStyleBackColor = false;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // txtFreqAnalyze
            // 
            this.txtFreqAnalyze.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFreqAnalyze.Location = new System.Drawing.Point(8, 30);
            this.txtFreqAnalyze.Name = "txtFreqAnalyze";
            this.txtFreqAnalyze.Size = new System.Drawing.Size(106, 29);
            this.txtFreqAnalyze.TabIndex = 1350;
            this.txtFreqAnalyze.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFreqAnalyze_KeyDown);
            // 
            // lblmhz
            // 
            this.lblmhz.AutoSize = true;
            this.lblmhz.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmhz.ForeColor = System.Drawing.Color.White;
            this.lblmhz.Location = new System.Drawing.Point(118, 39);
            this.lblmhz.Name = "lblmhz";
            this.lblmhz.Size = new System.Drawing.Size(43, 19);
            this.lblmhz.TabIndex = 1351;
            this.lblmhz.Text = "MHz";
            // 
            // chkCHFreq
            // 
            this.chkCHFreq.AutoSize = true;
            this.chkCHFreq.BackColor = System.Drawing.Color.Black;
            this.chkCHFreq.ForeColor = System.Drawing.Color.White;
            this.chkCHFreq.Location = new System.Drawing.Point(122, 14);
            this.chkCHFreq.Name = "chkCHFreq";
            this.chkCHFreq.Size = new System.Drawing.Size(41, 17);
            this.chkCHFreq.TabIndex = 1354;
            this.chkCHFreq.Text = "CH";
            this.chkCHFreq.UseVisualStyleBackColor = false;
            this.chkCHFreq.CheckedChanged += new System.EventHandler(this.chkCHFreq_CheckedChanged);
            // 
            // labelver0
            // 
            this.labelver0.AutoSize = true;
            this.labelver0.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelver0.ForeColor = System.Drawing.Color.Yellow;
            this.labelver0.Location = new System.Drawing.Point(843, 5);
            this.labelver0.Name = "labelver0";
            this.labelver0.Size = new System.Drawing.Size(35, 14);
            this.labelver0.TabIndex = 1353;
            this.labelver0.Text = "LAC:";
            // 
            // labelver1
            // 
            this.labelver1.AutoSize = true;
            this.labelver1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelver1.ForeColor = System.Drawing.Color.White;
            this.labelver1.Location = new System.Drawing.Point(949, 5);
            this.labelver1.Name = "labelver1";
            this.labelver1.Size = new System.Drawing.Size(35, 14);
            this.labelver1.TabIndex = 1352;
            this.labelver1.Text = "LAC:";
            // 
            // spectrumTetra1
            // 
            this.spectrumTetra1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.spectrumTetra1.AvColor = System.Drawing.Color.DodgerBlue;
            this.spectrumTetra1.AverageString = "avg: 1";
            this.spectrumTetra1.BkgColor = System.Drawing.Color.Black;
            this.spectrumTetra1.BorderBottom = 5;
            this.spectrumTetra1.BorderLeft = 30;
            this.spectrumTetra1.BorderRight = 10;
            this.spectrumTetra1.BorderTop = 30;
            this.spectrumTetra1.Channel = 0;
            this.spectrumTetra1.DivX = 4;
            this.spectrumTetra1.DivY = 4;
            this.spectrumTetra1.DrawColor = System.Drawing.Color.Yellow;
            this.spectrumTetra1.FilterBwAvgString = "avg: 1   filter: 100Hz";
            this.spectrumTetra1.FilterBwString = "filter: 100Hz";
            this.spectrumTetra1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spectrumTetra1.FontAxis = new System.Drawing.Font("Arial", 8.25F);
            this.spectrumTetra1.FontMarker = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.spectrumTetra1.FreqStart = ((uint)(0u));
            this.spectrumTetra1.FreqStop = ((uint)(400000000u));
            this.spectrumTetra1.Frequency = 0D;
            this.spectrumTetra1.GridColor = System.Drawing.Color.Gray;
            this.spectrumTetra1.Location = new System.Drawing.Point(381, 25);
            this.spectrumTetra1.MHzPerDivString = "";
            this.spectrumTetra1.Name = "spectrumTetra1";
            this.spectrumTetra1.NoteColor = System.Drawing.Color.Lime;
            this.spectrumTetra1.NoteColor2 = System.Drawing.Color.Cyan;
            this.spectrumTetra1.PkColor = System.Drawing.Color.OrangeRed;
            this.spectrumTetra1.PowerString = "Pwr: 107 dBµV";
            this.spectrumTetra1.RefColor1 = System.Drawing.Color.Khaki;
            this.spectrumTetra1.RefColor2 = System.Drawing.Color.LightCoral;
            this.spectrumTetra1.RefLineColor = System.Drawing.Color.White;
            this.spectrumTetra1.RxAttString = "";
            this.spectrumTetra1.Size = new System.Drawing.Size(265, 183);
            this.spectrumTetra1.StartFreqString = "";
            this.spectrumTetra1.StopFreqString = "";
            this.spectrumTetra1.TabIndex = 1294;
            this.spectrumTetra1.XStart = 0D;
            this.spectrumTetra1.XStop = 400D;
            this.spectrumTetra1.YStart = -70D;
            this.spectrumTetra1.YStartR = -110D;
            this.spectrumTetra1.YStop = -70D;
            this.spectrumTetra1.YStopR = -110D;
            this.spectrumTetra1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.spectrumTetra1_MouseClick);
            // 
            // constellationAnalyzer
            // 
            this.constellationAnalyzer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.constellationAnalyzer.AvColor = System.Drawing.Color.DodgerBlue;
            this.constellationAnalyzer.AverageString = "avg: 1";
            this.constellationAnalyzer.BkgColor = System.Drawing.Color.Black;
            this.constellationAnalyzer.BorderBottom = 2;
            this.constellationAnalyzer.BorderLeft = 15;
            this.constellationAnalyzer.BorderRight = 2;
            this.constellationAnalyzer.BorderTop = 25;
            this.constellationAnalyzer.Channel = 0;
            this.constellationAnalyzer.DivX = 10;
            this.constellationAnalyzer.DivY = 10;
            this.constellationAnalyzer.DrawColor = System.Drawing.Color.Yellow;
            this.constellationAnalyzer.FilterBwAvgString = "avg: 1   filter: 100Hz";
            this.constellationAnalyzer.FilterBwString = "filter: 100Hz";
            this.constellationAnalyzer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.constellationAnalyzer.FontAxis = new System.Drawing.Font("Arial", 10F);
            this.constellationAnalyzer.FontMarker = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.constellationAnalyzer.FreqStart = ((uint)(0u));
            this.constellationAnalyzer.FreqStop = ((uint)(400000000u));
            this.constellationAnalyzer.Frequency = 0D;
            this.constellationAnalyzer.GridColor = System.Drawing.Color.Gray;
            this.constellationAnalyzer.Location = new System.Drawing.Point(183, 22);
            this.constellationAnalyzer.MHzPerDivString = "xxxMHz/Div";
            this.constellationAnalyzer.Name = "constellationAnalyzer";
            this.constellationAnalyzer.NoteColor = System.Drawing.Color.Lime;
            this.constellationAnalyzer.NoteColor2 = System.Drawing.Color.Cyan;
            this.constellationAnalyzer.PkColor = System.Drawing.Color.OrangeRed;
            this.constellationAnalyzer.PowerString = "Pwr: 107 dBµV";
            this.constellationAnalyzer.RefColor1 = System.Drawing.Color.Khaki;
            this.constellationAnalyzer.RefColor2 = System.Drawing.Color.LightCoral;
            this.constellationAnalyzer.RefLineColor = System.Drawing.Color.White;
            this.constellationAnalyzer.RxAttString = "RX Atten: 10 dB";
            this.constellationAnalyzer.Size = new System.Drawing.Size(186, 170);
            this.constellationAnalyzer.StartFreqString = "";
            this.constellationAnalyzer.StopFreqString = "";
            this.constellationAnalyzer.TabIndex = 1299;
            this.constellationAnalyzer.XStart = -1D;
            this.constellationAnalyzer.XStop = 1D;
            this.constellationAnalyzer.YStart = -1D;
            this.constellationAnalyzer.YStartR = -1D;
            this.constellationAnalyzer.YStop = 1D;
            this.constellationAnalyzer.YStopR = 1D;
            this.constellationAnalyzer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.constellationTetra1_MouseClick);
            // 
            // plotterSpectrum
            // 
            this.plotterSpectrum.AvColor = System.Drawing.Color.DodgerBlue;
            this.plotterSpectrum.BkgColor = System.Drawing.Color.Black;
            this.plotterSpectrum.BorderBottom = 25;
            this.plotterSpectrum.BorderLeft = 35;
            this.plotterSpectrum.BorderRight = 30;
            this.plotterSpectrum.BorderTop = 35;
            this.plotterSpectrum.DivX = 10;
            this.plotterSpectrum.DivY = 8;
            this.plotterSpectrum.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plotterSpectrum.FontAxis = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plotterSpectrum.FontMarker = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.plotterSpectrum.GridColor = System.Drawing.Color.Gray;
            this.plotterSpectrum.Location = new System.Drawing.Point(29, 25);
            this.plotterSpectrum.Name = "plotterSpectrum";
            this.plotterSpectrum.NoteColor = System.Drawing.SystemColors.ButtonHighlight;
            this.plotterSpectrum.NoteColor2 = System.Drawing.Color.Cyan;
            this.plotterSpectrum.PkColor = System.Drawing.Color.OrangeRed;
            this.plotterSpectrum.PointDivString = "cf";
            this.plotterSpectrum.PowerString = "Power: 107 dBµV";
            this.plotterSpectrum.RefColor1 = System.Drawing.Color.Khaki;
            this.plotterSpectrum.RefColor2 = System.Drawing.Color.LightCoral;
            this.plotterSpectrum.RefLineColor = System.Drawing.Color.White;
            this.plotterSpectrum.RxAttString = "RX Atten: 10 dB";
            this.plotterSpectrum.Size = new System.Drawing.Size(998, 163);
            this.plotterSpectrum.TabIndex = 1346;
            this.plotterSpectrum.XStart = 0D;
            this.plotterSpectrum.XStop = 400D;
            this.plotterSpectrum.Load += new System.EventHandler(this.plotterSpectrum_Load);
            this.plotterSpectrum.MouseClick += new System.Windows.Forms.MouseEventHandler(this.plotterSpectrum_MouseClick);
            // 
            // groupCF
            // 
            this.groupCF.Controls.Add(this.lblType);
            this.groupCF.Controls.Add(this.lblGoto);
            this.groupCF.Controls.Add(this.chkCH);
            this.groupCF.Controls.Add(this.label4);
            this.groupCF.Controls.Add(this.textGoTo);
            this.groupCF.Controls.Add(this.comboSpan);
            this.groupCF.Controls.Add(this.lblSpan);
            this.groupCF.Controls.Add(this.btnSaveNew);
            this.groupCF.Controls.Add(this.btnBack);
            this.groupCF.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupCF.Location = new System.Drawing.Point(4, 56);
            this.groupCF.Name = "groupCF";
            this.groupCF.Size = new System.Drawing.Size(339, 91);
            this.groupCF.TabIndex = 1367;
            this.groupCF.TabStop = false;
            this.groupCF.Text = "Set Center Frequency";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.BackColor = System.Drawing.Color.Transparent;
            this.lblType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.ForeColor = System.Drawing.Color.Black;
            this.lblType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblType.Location = new System.Drawing.Point(168, 33);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(30, 21);
            this.lblType.TabIndex = 1351;
            this.lblType.Text = "MHz";
            this.lblType.UseCompatibleTextRendering = true;
            this.lblType.Visible = false;
            // 
            // lblGoto
            // 
            this.lblGoto.AutoSize = true;
            this.lblGoto.BackColor = System.Drawing.Color.Transparent;
            this.lblGoto.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGoto.ForeColor = System.Drawing.Color.Black;
            this.lblGoto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblGoto.Location = new System.Drawing.Point(0, 30);
            this.lblGoto.Name = "lblGoto";
            this.lblGoto.Size = new System.Drawing.Size(37, 21);
            this.lblGoto.TabIndex = 1348;
            this.lblGoto.Text = "GoTo ";
            this.lblGoto.UseCompatibleTextRendering = true;
            // 
            // chkCH
            // 
            this.chkCH.AutoSize = true;
            this.chkCH.Checked = true;
            this.chkCH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCH.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCH.Location = new System.Drawing.Point(204, 10);
            this.chkCH.Name = "chkCH";
            this.chkCH.Size = new System.Drawing.Size(43, 19);
            this.chkCH.TabIndex = 1350;
            this.chkCH.Text = "CH";
            this.chkCH.UseVisualStyleBackColor = true;
            this.chkCH.CheckedChanged += new System.EventHandler(this.chkCH_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(168, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 21);
            this.label4.TabIndex = 1342;
            this.label4.Text = "Hz";
            this.label4.UseCompatibleTextRendering = true;
            // 
            // textGoTo
            // 
            this.textGoTo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textGoTo.Location = new System.Drawing.Point(73, 28);
            this.textGoTo.Name = "textGoTo";
            this.textGoTo.Size = new System.Drawing.Size(95, 23);
            this.textGoTo.TabIndex = 1349;
            this.textGoTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textGoTo_KeyDown);
            // 
            // comboSpan
            // 
            this.comboSpan.BackColor = System.Drawing.Color.White;
            this.comboSpan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSpan.ForeColor = System.Drawing.Color.Black;
            this.comboSpan.FormattingEnabled = true;
            this.comboSpan.Items.AddRange(new object[] {
            "25000",
            "50000",
            "100000",
            "150000",
            "250000",
            "500000",
            "1000000",
            "2500000",
            "5000000"});
            this.comboSpan.Location = new System.Drawing.Point(73, 56);
            this.comboSpan.Name = "comboSpan";
            this.comboSpan.Size = new System.Drawing.Size(95, 23);
            this.comboSpan.TabIndex = 1343;
            this.comboSpan.SelectedIndexChanged += new System.EventHandler(this.comboSpan_SelectedIndexChanged);
            this.comboSpan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboSpan_KeyDown);
            // 
            // lblSpan
            // 
            this.lblSpan.AutoSize = true;
            this.lblSpan.BackColor = System.Drawing.Color.Transparent;
            this.lblSpan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpan.ForeColor = System.Drawing.Color.Black;
            this.lblSpan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSpan.Location = new System.Drawing.Point(-1, 57);
            this.lblSpan.Name = "lblSpan";
            this.lblSpan.Size = new System.Drawing.Size(32, 21);
            this.lblSpan.TabIndex = 1344;
            this.lblSpan.Text = "Span";
            this.lblSpan.UseCompatibleTextRendering = true;
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveNew.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnSaveNew.Location = new System.Drawing.Point(198, 56);
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(136, 23);
            this.btnSaveNew.TabIndex = 1345;
            this.btnSaveNew.Text = "WRITE to Setup";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            this.btnSaveNew.Click += new System.EventHandler(this.btnSaveNew_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnBack.Location = new System.Drawing.Point(198, 31);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(136, 23);
            this.btnBack.TabIndex = 1346;
            this.btnBack.Text = "BACK to Origin";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // groupRECPlay
            // 
            this.groupRECPlay.Controls.Add(this.comboRecTime);
            this.groupRECPlay.Controls.Add(this.label7);
            this.groupRECPlay.Controls.Add(this.buttonStopRec);
            this.groupRECPlay.Controls.Add(this.buttonStopFile);
            this.groupRECPlay.Controls.Add(this.buttonStartRec);
            this.groupRECPlay.Controls.Add(this.buttonPlayFile);
            this.groupRECPlay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupRECPlay.Location = new System.Drawing.Point(958, 4);
            this.groupRECPlay.Name = "groupRECPlay";
            this.groupRECPlay.Size = new System.Drawing.Size(145, 114);
            this.groupRECPlay.TabIndex = 1366;
            this.groupRECPlay.TabStop = false;
            this.groupRECPlay.Text = "REC/PLAY File";
            // 
            // comboRecTime
            // 
            this.comboRecTime.BackColor = System.Drawing.Color.White;
            this.comboRecTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboRecTime.ForeColor = System.Drawing.Color.Black;
            this.comboRecTime.FormattingEnabled = true;
            this.comboRecTime.Items.AddRange(new object[] {
            "10sec",
            "30sec",
            "60sec"});
            this.comboRecTime.Location = new System.Drawing.Point(72, 17);
            this.comboRecTime.Name = "comboRecTime";
            this.comboRecTime.Size = new System.Drawing.Size(70, 23);
            this.comboRecTime.TabIndex = 1366;
            this.comboRecTime.Text = "10sec";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label7.Location = new System.Drawing.Point(6, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 15);
            this.label7.TabIndex = 1365;
            this.label7.Text = "Rec Time";
            // 
            // buttonStopRec
            // 
            this.buttonStopRec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonStopRec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonStopRec.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonStopRec.Location = new System.Drawing.Point(2, 44);
            this.buttonStopRec.Name = "buttonStopRec";
            this.buttonStopRec.Size = new System.Drawing.Size(70, 26);
            this.buttonStopRec.TabIndex = 1363;
            this.buttonStopRec.Text = "Stop REC";
            this.buttonStopRec.UseVisualStyleBackColor = false;
            this.buttonStopRec.Visible = false;
            // 
            // buttonStopFile
            // 
            this.buttonStopFile.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonStopFile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonStopFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonStopFile.Location = new System.Drawing.Point(72, 79);
            this.buttonStopFile.Name = "buttonStopFile";
            this.buttonStopFile.Size = new System.Drawing.Size(70, 26);
            this.buttonStopFile.TabIndex = 1364;
            this.buttonStopFile.Text = "Stop FILE";
            this.buttonStopFile.UseVisualStyleBackColor = false;
            this.buttonStopFile.Click += new System.EventHandler(this.buttonStopFile_Click);
            // 
            // buttonStartRec
            // 
            this.buttonStartRec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonStartRec.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonStartRec.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonStartRec.Location = new System.Drawing.Point(72, 44);
            this.buttonStartRec.Name = "buttonStartRec";
            this.buttonStartRec.Size = new System.Drawing.Size(70, 26);
            this.buttonStartRec.TabIndex = 1361;
            this.buttonStartRec.Text = "Start REC";
            this.buttonStartRec.UseVisualStyleBackColor = false;
            this.buttonStartRec.Click += new System.EventHandler(this.buttonStartRec_Click);
            // 
            // buttonPlayFile
            // 
            this.buttonPlayFile.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonPlayFile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonPlayFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonPlayFile.Location = new System.Drawing.Point(2, 79);
            this.buttonPlayFile.Name = "buttonPlayFile";
            this.buttonPlayFile.Size = new System.Drawing.Size(70, 26);
            this.buttonPlayFile.TabIndex = 1362;
            this.buttonPlayFile.Text = "Play FILE";
            this.buttonPlayFile.UseVisualStyleBackColor = false;
            this.buttonPlayFile.Click += new System.EventHandler(this.buttonPlayFile_Click);
            // 
            // groupPlotter
            // 
            this.groupPlotter.Controls.Add(this.lblModeViewCP);
            this.groupPlotter.Controls.Add(this.label12);
            this.groupPlotter.Controls.Add(this.txtNDivY);
            this.groupPlotter.Controls.Add(this.txtNDivX);
            this.groupPlotter.Controls.Add(this.label6);
            this.groupPlotter.Controls.Add(this.comboCPcolor);
            this.groupPlotter.Controls.Add(this.comboCPview);
            this.groupPlotter.Controls.Add(this.lblColor);
            this.groupPlotter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPlotter.Location = new System.Drawing.Point(349, 78);
            this.groupPlotter.Name = "groupPlotter";
            this.groupPlotter.Size = new System.Drawing.Size(272, 70);
            this.groupPlotter.TabIndex = 1362;
            this.groupPlotter.TabStop = false;
            this.groupPlotter.Text = "Plotter";
            // 
            // lblModeViewCP
            // 
            this.lblModeViewCP.AutoSize = true;
            this.lblModeViewCP.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModeViewCP.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblModeViewCP.Location = new System.Drawing.Point(6, 20);
            this.lblModeViewCP.Name = "lblModeViewCP";
            this.lblModeViewCP.Size = new System.Drawing.Size(66, 15);
            this.lblModeViewCP.TabIndex = 1347;
            this.lblModeViewCP.Text = "Mode View";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label12.Location = new System.Drawing.Point(153, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 15);
            this.label12.TabIndex = 18;
            this.label12.Text = "Div X";
            // 
            // txtNDivY
            // 
            this.txtNDivY.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNDivY.Location = new System.Drawing.Point(198, 40);
            this.txtNDivY.Name = "txtNDivY";
            this.txtNDivY.Size = new System.Drawing.Size(64, 23);
            this.txtNDivY.TabIndex = 1351;
            this.txtNDivY.Text = "10";
            this.txtNDivY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNDivY_KeyDown);
            // 
            // txtNDivX
            // 
            this.txtNDivX.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNDivX.Location = new System.Drawing.Point(199, 14);
            this.txtNDivX.Name = "txtNDivX";
            this.txtNDivX.Size = new System.Drawing.Size(64, 23);
            this.txtNDivX.TabIndex = 23;
            this.txtNDivX.Text = "10";
            this.txtNDivX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNDivX_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label6.Location = new System.Drawing.Point(153, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 15);
            this.label6.TabIndex = 1350;
            this.label6.Text = "Div Y";
            // 
            // comboCPcolor
            // 
            this.comboCPcolor.BackColor = System.Drawing.Color.White;
            this.comboCPcolor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCPcolor.ForeColor = System.Drawing.Color.Black;
            this.comboCPcolor.FormattingEnabled = true;
            this.comboCPcolor.Location = new System.Drawing.Point(72, 40);
            this.comboCPcolor.Name = "comboCPcolor";
            this.comboCPcolor.Size = new System.Drawing.Size(64, 23);
            this.comboCPcolor.TabIndex = 1344;
            this.comboCPcolor.SelectedIndexChanged += new System.EventHandler(this.comboCPcolor_SelectedIndexChanged);
            // 
            // comboCPview
            // 
            this.comboCPview.BackColor = System.Drawing.Color.White;
            this.comboCPview.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCPview.ForeColor = System.Drawing.Color.Black;
            this.comboCPview.FormattingEnabled = true;
            this.comboCPview.Location = new System.Drawing.Point(72, 14);
            this.comboCPview.Name = "comboCPview";
            this.comboCPview.Size = new System.Drawing.Size(64, 23);
            this.comboCPview.TabIndex = 1348;
            this.comboCPview.SelectedIndexChanged += new System.EventHandler(this.comboCPview_SelectedIndexChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColor.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblColor.Location = new System.Drawing.Point(6, 43);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(36, 15);
            this.lblColor.TabIndex = 1345;
            this.lblColor.Text = "Color";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.btnResetVER);
            this.groupBox1.Controls.Add(this.comboMaxVER);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(626, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(107, 143);
            this.groupBox1.TabIndex = 1361;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "EVM History";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.Location = new System.Drawing.Point(7, 118);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(41, 19);
            this.checkBox3.TabIndex = 1355;
            this.checkBox3.Tag = "chk_0102";
            this.checkBox3.Text = "CP";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(7, 100);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 19);
            this.checkBox2.TabIndex = 1354;
            this.checkBox2.Tag = "chk_0102";
            this.checkBox2.Text = "Max";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(59, 100);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(47, 19);
            this.checkBox1.TabIndex = 1353;
            this.checkBox1.Tag = "chk_0102";
            this.checkBox1.Text = "Min";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnResetVER
            // 
            this.btnResetVER.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetVER.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnResetVER.Location = new System.Drawing.Point(7, 59);
            this.btnResetVER.Name = "btnResetVER";
            this.btnResetVER.Size = new System.Drawing.Size(95, 38);
            this.btnResetVER.TabIndex = 1351;
            this.btnResetVER.Text = "Reset EVM Statistic";
            this.btnResetVER.UseVisualStyleBackColor = true;
            this.btnResetVER.Click += new System.EventHandler(this.btnResetVER_Click);
            // 
            // comboMaxVER
            // 
            this.comboMaxVER.BackColor = System.Drawing.Color.White;
            this.comboMaxVER.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboMaxVER.ForeColor = System.Drawing.Color.Black;
            this.comboMaxVER.FormattingEnabled = true;
            this.comboMaxVER.Items.AddRange(new object[] {
            "100",
            "50",
            "20",
            "10"});
            this.comboMaxVER.Location = new System.Drawing.Point(7, 34);
            this.comboMaxVER.Name = "comboMaxVER";
            this.comboMaxVER.Size = new System.Drawing.Size(94, 23);
            this.comboMaxVER.TabIndex = 1350;
            this.comboMaxVER.Text = "100";
            this.comboMaxVER.SelectedIndexChanged += new System.EventHandler(this.comboMaxVER_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(59, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 1349;
            this.label1.Tag = "lbl_0109";
            this.label1.Text = "Max %";
            // 
            // groupPLOT
            // 
            this.groupPLOT.Controls.Add(this.lblAVGdepth);
            this.groupPLOT.Controls.Add(this.mumAVGdepth);
            this.groupPLOT.Controls.Add(this.comboDiv);
            this.groupPLOT.Controls.Add(this.label13);
            this.groupPLOT.Controls.Add(this.label14);
            this.groupPLOT.Controls.Add(this.txtRefLev);
            this.groupPLOT.Controls.Add(this.label16);
            this.groupPLOT.Controls.Add(this.label17);
            this.groupPLOT.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPLOT.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupPLOT.Location = new System.Drawing.Point(349, 3);
            this.groupPLOT.Name = "groupPLOT";
            this.groupPLOT.Size = new System.Drawing.Size(272, 74);
            this.groupPLOT.TabIndex = 1360;
            this.groupPLOT.TabStop = false;
            this.groupPLOT.Text = "Spectrum Plot";
            // 
            // lblAVGdepth
            // 
            this.lblAVGdepth.AutoSize = true;
            this.lblAVGdepth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAVGdepth.Location = new System.Drawing.Point(198, 20);
            this.lblAVGdepth.Name = "lblAVGdepth";
            this.lblAVGdepth.Size = new System.Drawing.Size(64, 15);
            this.lblAVGdepth.TabIndex = 1353;
            this.lblAVGdepth.Text = "AVG Depth";
            // 
            // mumAVGdepth
            // 
            this.mumAVGdepth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mumAVGdepth.Location = new System.Drawing.Point(199, 35);
            this.mumAVGdepth.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            this.mumAVGdepth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.mumAVGdepth.Name = "mumAVGdepth";
            this.mumAVGdepth.Size = new System.Drawing.Size(63, 23);
            this.mumAVGdepth.TabIndex = 1352;
            this.mumAVGdepth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.mumAVGdepth.ValueChanged += new System.EventHandler(this.mumAVGdepth_ValueChanged);
            // 
            // comboDiv
            // 
            this.comboDiv.BackColor = System.Drawing.Color.White;
            this.comboDiv.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDiv.ForeColor = System.Drawing.Color.Black;
            this.comboDiv.FormattingEnabled = true;
            this.comboDiv.Location = new System.Drawing.Point(72, 18);
            this.comboDiv.Name = "comboDiv";
            this.comboDiv.Size = new System.Drawing.Size(64, 23);
            this.comboDiv.TabIndex = 1342;
            this.comboDiv.SelectedIndexChanged += new System.EventHandler(this.comboDiv_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label13.Location = new System.Drawing.Point(138, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 15);
            this.label13.TabIndex = 16;
            this.label13.Text = "dBm";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label14.Location = new System.Drawing.Point(6, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 15);
            this.label14.TabIndex = 15;
            this.label14.Text = "Ref Level";
            // 
            // txtRefLev
            // 
            this.txtRefLev.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRefLev.Location = new System.Drawing.Point(72, 43);
            this.txtRefLev.Name = "txtRefLev";
            this.txtRefLev.Size = new System.Drawing.Size(64, 23);
            this.txtRefLev.TabIndex = 14;
            this.txtRefLev.Text = "1";
            this.txtRefLev.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRefLev_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label16.Location = new System.Drawing.Point(135, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 15);
            this.label16.TabIndex = 13;
            this.label16.Text = "dB/div";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label17.Location = new System.Drawing.Point(5, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(61, 15);
            this.label17.TabIndex = 10;
            this.label17.Text = "dB Per Div";
            // 
            // groupMk
            // 
            this.groupMk.Controls.Add(this.btnMKtoCF);
            this.groupMk.Controls.Add(this.chkMK4);
            this.groupMk.Controls.Add(this.chkMK3);
            this.groupMk.Controls.Add(this.chkMK2);
            this.groupMk.Controls.Add(this.chkMK1);
            this.groupMk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupMk.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupMk.Location = new System.Drawing.Point(3, 3);
            this.groupMk.Name = "groupMk";
            this.groupMk.Size = new System.Drawing.Size(340, 50);
            this.groupMk.TabIndex = 1359;
            this.groupMk.TabStop = false;
            this.groupMk.Text = "Marker";
            // 
            // btnMKtoCF
            // 
            this.btnMKtoCF.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMKtoCF.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnMKtoCF.Location = new System.Drawing.Point(239, 21);
            this.btnMKtoCF.Name = "btnMKtoCF";
            this.btnMKtoCF.Size = new System.Drawing.Size(86, 23);
            this.btnMKtoCF.TabIndex = 1347;
            this.btnMKtoCF.Text = "MK -> CF";
            this.btnMKtoCF.UseVisualStyleBackColor = true;
            this.btnMKtoCF.Click += new System.EventHandler(this.btnMKtoCF_Click);
            // 
            // chkMK4
            // 
            this.chkMK4.AutoSize = true;
            this.chkMK4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMK4.Location = new System.Drawing.Point(133, 31);
            this.chkMK4.Name = "chkMK4";
            this.chkMK4.Size = new System.Drawing.Size(91, 19);
            this.chkMK4.TabIndex = 3;
            this.chkMK4.Text = "Enable  MK4";
            this.chkMK4.ThreeState = true;
            this.chkMK4.UseVisualStyleBackColor = true;
            this.chkMK4.CheckStateChanged += new System.EventHandler(this.chkMK4_CheckStateChanged);
            this.chkMK4.Paint += new System.Windows.Forms.PaintEventHandler(this.chkMK4_Paint);
            // 
            // chkMK3
            // 
            this.chkMK3.AutoSize = true;
            this.chkMK3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMK3.Location = new System.Drawing.Point(133, 14);
            this.chkMK3.Name = "chkMK3";
            this.chkMK3.Size = new System.Drawing.Size(91, 19);
            this.chkMK3.TabIndex = 2;
            this.chkMK3.Text = "Enable  MK3";
            this.chkMK3.ThreeState = true;
            this.chkMK3.UseVisualStyleBackColor = true;
            this.chkMK3.CheckStateChanged += new System.EventHandler(this.chkMK3_CheckStateChanged);
            this.chkMK3.Paint += new System.Windows.Forms.PaintEventHandler(this.chkMK3_Paint);
            // 
            // chkMK2
            // 
            this.chkMK2.AutoSize = true;
            this.chkMK2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMK2.Location = new System.Drawing.Point(10, 31);
            this.chkMK2.Name = "chkMK2";
            this.chkMK2.Size = new System.Drawing.Size(91, 19);
            this.chkMK2.TabIndex = 1;
            this.chkMK2.Text = "Enable  MK2";
            this.chkMK2.ThreeState = true;
            this.chkMK2.UseVisualStyleBackColor = true;
            this.chkMK2.CheckStateChanged += new System.EventHandler(this.chkMK2_CheckStateChanged);
            this.chkMK2.Paint += new System.Windows.Forms.PaintEventHandler(this.chkMK2_Paint);
            // 
            // chkMK1
            // 
            this.chkMK1.AutoSize = true;
            this.chkMK1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMK1.Location = new System.Drawing.Point(10, 15);
            this.chkMK1.Name = "chkMK1";
            this.chkMK1.Size = new System.Drawing.Size(91, 19);
            this.chkMK1.TabIndex = 0;
            this.chkMK1.Text = "Enable  MK1";
            this.chkMK1.ThreeState = true;
            this.chkMK1.UseVisualStyleBackColor = true;
            this.chkMK1.CheckStateChanged += new System.EventHandler(this.chkMK1_CheckStateChanged);
            this.chkMK1.Paint += new System.Windows.Forms.PaintEventHandler(this.chkMK1_Paint);
            // 
            // groupSpectrum25
            // 
            this.groupSpectrum25.Controls.Add(this.label8);
            this.groupSpectrum25.Controls.Add(this.label9);
            this.groupSpectrum25.Controls.Add(this.comboDivTetra);
            this.groupSpectrum25.Controls.Add(this.txtRefLevTetra);
            this.groupSpectrum25.Controls.Add(this.label10);
            this.groupSpectrum25.Controls.Add(this.label11);
            this.groupSpectrum25.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupSpectrum25.Location = new System.Drawing.Point(739, 3);
            this.groupSpectrum25.Name = "groupSpectrum25";
            this.groupSpectrum25.Size = new System.Drawing.Size(214, 66);
            this.groupSpectrum25.TabIndex = 1356;
            this.groupSpectrum25.TabStop = false;
            this.groupSpectrum25.Text = "Spectrum 25kHz";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label8.Location = new System.Drawing.Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 15);
            this.label8.TabIndex = 1343;
            this.label8.Text = "dB Per Div";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label9.Location = new System.Drawing.Point(165, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 15);
            this.label9.TabIndex = 1344;
            this.label9.Text = "dB/div";
            // 
            // comboDivTetra
            // 
            this.comboDivTetra.BackColor = System.Drawing.Color.White;
            this.comboDivTetra.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDivTetra.ForeColor = System.Drawing.Color.Black;
            this.comboDivTetra.FormattingEnabled = true;
            this.comboDivTetra.Location = new System.Drawing.Point(87, 14);
            this.comboDivTetra.Name = "comboDivTetra";
            this.comboDivTetra.Size = new System.Drawing.Size(76, 23);
            this.comboDivTetra.TabIndex = 1348;
            this.comboDivTetra.SelectedIndexChanged += new System.EventHandler(this.comboDivTetra_SelectedIndexChanged);
            // 
            // txtRefLevTetra
            // 
            this.txtRefLevTetra.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRefLevTetra.Location = new System.Drawing.Point(87, 38);
            this.txtRefLevTetra.Name = "txtRefLevTetra";
            this.txtRefLevTetra.Size = new System.Drawing.Size(76, 23);
            this.txtRefLevTetra.TabIndex = 1345;
            this.txtRefLevTetra.Text = "1";
            this.txtRefLevTetra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRefLevTetra_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label10.Location = new System.Drawing.Point(166, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(32, 15);
            this.label10.TabIndex = 1347;
            this.label10.Text = "dBm";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label11.Location = new System.Drawing.Point(10, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 15);
            this.label11.TabIndex = 1346;
            this.label11.Text = "Ref Level";
            // 
            // groupConst
            // 
            this.groupConst.Controls.Add(this.comboConstellationType);
            this.groupConst.Controls.Add(this.lblTyp);
            this.groupConst.Controls.Add(this.txtErrorConst);
            this.groupConst.Controls.Add(this.chkViewError);
            this.groupConst.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupConst.Location = new System.Drawing.Point(739, 70);
            this.groupConst.Name = "groupConst";
            this.groupConst.Size = new System.Drawing.Size(214, 75);
            this.groupConst.TabIndex = 1355;
            this.groupConst.TabStop = false;
            this.groupConst.Text = "Constellation";
            // 
            // comboConstellationType
            // 
            this.comboConstellationType.BackColor = System.Drawing.Color.White;
            this.comboConstellationType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboConstellationType.ForeColor = System.Drawing.Color.Black;
            this.comboConstellationType.FormattingEnabled = true;
            this.comboConstellationType.Items.AddRange(new object[] {
            "Point",
            "Line"});
            this.comboConstellationType.Location = new System.Drawing.Point(132, 14);
            this.comboConstellationType.Name = "comboConstellationType";
            this.comboConstellationType.Size = new System.Drawing.Size(76, 23);
            this.comboConstellationType.TabIndex = 1350;
            this.comboConstellationType.Text = "Point";
            this.comboConstellationType.SelectedIndexChanged += new System.EventHandler(this.comboConstellationType_SelectedIndexChanged);
            // 
            // lblTyp
            // 
            this.lblTyp.AutoSize = true;
            this.lblTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTyp.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTyp.Location = new System.Drawing.Point(1, 19);
            this.lblTyp.Name = "lblTyp";
            this.lblTyp.Size = new System.Drawing.Size(105, 15);
            this.lblTyp.TabIndex = 1349;
            this.lblTyp.Tag = "lbl_0109";
            this.lblTyp.Text = "Constellation Type";
            // 
            // txtErrorConst
            // 
            this.txtErrorConst.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrorConst.Location = new System.Drawing.Point(132, 42);
            this.txtErrorConst.Name = "txtErrorConst";
            this.txtErrorConst.Size = new System.Drawing.Size(75, 23);
            this.txtErrorConst.TabIndex = 1353;
            this.txtErrorConst.Text = "10";
            this.txtErrorConst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtErrorConst_KeyDown);
            this.txtErrorConst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtErrorConst_KeyPress);
            // 
            // chkViewError
            // 
            this.chkViewError.AutoSize = true;
            this.chkViewError.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkViewError.Location = new System.Drawing.Point(4, 45);
            this.chkViewError.Name = "chkViewError";
            this.chkViewError.Size = new System.Drawing.Size(92, 19);
            this.chkViewError.TabIndex = 1352;
            this.chkViewError.Tag = "chk_0102";
            this.chkViewError.Text = "View % Error";
            this.chkViewError.UseVisualStyleBackColor = true;
            this.chkViewError.CheckedChanged += new System.EventHandler(this.chkViewError_CheckedChanged);
            // 
            // btnPrintScreen
            // 
            this.btnPrintScreen.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnPrintScreen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnPrintScreen.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnPrintScreen.Location = new System.Drawing.Point(960, 119);
            this.btnPrintScreen.Name = "btnPrintScreen";
            this.btnPrintScreen.Size = new System.Drawing.Size(140, 26);
            this.btnPrintScreen.TabIndex = 1368;
            this.btnPrintScreen.Text = "PrintScreen";
            this.btnPrintScreen.UseVisualStyleBackColor = false;
            this.btnPrintScreen.Click += new System.EventHandler(this.btnPrintScreen_Click);
            // 
            // ctlAnalyze
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.splitContainerAnalyze);
            this.Name = "ctlAnalyze";
            this.Size = new System.Drawing.Size(1288, 763);
            this.Load += new System.EventHandler(this.ctlAnalyze_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numCHanlyze)).EndInit();
            this.splitContainerAnalyze.Panel1.ResumeLayout(false);
            this.splitContainerAnalyze.Panel1.PerformLayout();
            this.splitContainerAnalyze.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAnalyze)).EndInit();
            this.splitContainerAnalyze.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.groupSetCH.ResumeLayout(false);
            this.groupSetCH.PerformLayout();
            this.groupCF.ResumeLayout(false);
            this.groupCF.PerformLayout();
            this.groupRECPlay.ResumeLayout(false);
            this.groupRECPlay.PerformLayout();
            this.groupPlotter.ResumeLayout(false);
            this.groupPlotter.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupPLOT.ResumeLayout(false);
            this.groupPLOT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mumAVGdepth)).EndInit();
            this.groupMk.ResumeLayout(false);
            this.groupMk.PerformLayout();
            this.groupSpectrum25.ResumeLayout(false);
            this.groupSpectrum25.PerformLayout();
            this.groupConst.ResumeLayout(false);
            this.groupConst.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblAnalyze;
        private EvrivexPlotter spectrumTetra1;
        private System.Windows.Forms.Label lblTetra1;
        private System.Windows.Forms.SplitContainer splitContainerAnalyze;
        public System.Windows.Forms.ComboBox comboDivTetra;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRefLevTetra;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox comboConstellationType;
        private System.Windows.Forms.Label lblTyp;
        private System.Windows.Forms.Label labelinfo1;
        private System.Windows.Forms.Label labelinfoy1;
        private EvrivexPlotter constellationAnalyzer;
        public System.Windows.Forms.NumericUpDown numCHanlyze;
        private System.Windows.Forms.Label labelinfox1;
        private System.Windows.Forms.Label labelinfoz1;
        private System.Windows.Forms.TextBox txtErrorConst;
        private System.Windows.Forms.CheckBox chkViewError;
        public FastPlotter plotterSpectrum;
        public FastPlotter plotterHistory;
        private System.Windows.Forms.GroupBox groupConst;
        private System.Windows.Forms.GroupBox groupSpectrum25;
        private System.Windows.Forms.GroupBox groupMk;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.CheckBox chkCH;
        private System.Windows.Forms.TextBox textGoTo;
        private System.Windows.Forms.Label lblGoto;
        private System.Windows.Forms.Button btnMKtoCF;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnSaveNew;
        private System.Windows.Forms.Label lblSpan;
        public System.Windows.Forms.ComboBox comboSpan;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkMK4;
        private System.Windows.Forms.CheckBox chkMK3;
        private System.Windows.Forms.CheckBox chkMK2;
        private System.Windows.Forms.CheckBox chkMK1;
        private System.Windows.Forms.GroupBox groupPLOT;
        private System.Windows.Forms.Label lblAVGdepth;
        private System.Windows.Forms.NumericUpDown mumAVGdepth;
        private System.Windows.Forms.TextBox txtNDivY;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox comboCPview;
        private System.Windows.Forms.Label lblModeViewCP;
        private System.Windows.Forms.Label lblColor;
        public System.Windows.Forms.ComboBox comboCPcolor;
        public System.Windows.Forms.ComboBox comboDiv;
        private System.Windows.Forms.TextBox txtNDivX;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRefLev;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ComboBox comboMaxVER;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblmhz;
        private System.Windows.Forms.TextBox txtFreqAnalyze;
        private System.Windows.Forms.Label labelver0;
        private System.Windows.Forms.Label labelver1;
        private System.Windows.Forms.Button btnResetVER;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupPlotter;
        private System.Windows.Forms.GroupBox groupRECPlay;
        public System.Windows.Forms.ComboBox comboRecTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonStopRec;
        private System.Windows.Forms.Button buttonStopFile;
        private System.Windows.Forms.Button buttonStartRec;
        private System.Windows.Forms.Button buttonPlayFile;
        private System.Windows.Forms.GroupBox groupCF;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.CheckBox chkCHFreq;
        private System.Windows.Forms.GroupBox groupSetCH;
        private System.Windows.Forms.Label lblCH;
        private System.Windows.Forms.Label lblinfo;
        private System.Windows.Forms.Label lblFifoFull;
        private System.Windows.Forms.Button btnPrintScreen;
    }
}

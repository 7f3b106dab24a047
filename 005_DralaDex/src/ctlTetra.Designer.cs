namespace DralaDex
{
    partial class ctlTetra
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
            this.splitContainerTetra = new System.Windows.Forms.SplitContainer();
            this.lblTetraTitle = new System.Windows.Forms.Label();
            this.panelRX = new System.Windows.Forms.FlowLayoutPanel();
            this.groupScan = new System.Windows.Forms.GroupBox();
            this.enTetraScan = new System.Windows.Forms.CheckBox();
            this.btnResetVER = new System.Windows.Forms.Button();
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
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTetra)).BeginInit();
            this.splitContainerTetra.Panel1.SuspendLayout();
            this.splitContainerTetra.Panel2.SuspendLayout();
            this.splitContainerTetra.SuspendLayout();
            this.groupScan.SuspendLayout();
            this.groupSpectrum25.SuspendLayout();
            this.groupConst.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerTetra
            // 
            this.splitContainerTetra.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerTetra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTetra.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerTetra.IsSplitterFixed = true;
            this.splitContainerTetra.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTetra.Name = "splitContainerTetra";
            this.splitContainerTetra.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTetra.Panel1
            // 
            this.splitContainerTetra.Panel1.Controls.Add(this.panelRX);
            this.splitContainerTetra.Panel1.Controls.Add(this.lblTetraTitle);
            // 
            // splitContainerTetra.Panel2
            // 
            this.splitContainerTetra.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainerTetra.Panel2.Controls.Add(this.btnPrintScreen);
            this.splitContainerTetra.Panel2.Controls.Add(this.groupScan);
            this.splitContainerTetra.Panel2.Controls.Add(this.groupSpectrum25);
            this.splitContainerTetra.Panel2.Controls.Add(this.groupConst);
            this.splitContainerTetra.Panel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainerTetra.Size = new System.Drawing.Size(1288, 763);
            this.splitContainerTetra.SplitterDistance = 603;
            this.splitContainerTetra.TabIndex = 11;
            // 
            // lblTetraTitle
            // 
            this.lblTetraTitle.AutoSize = true;
            this.lblTetraTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblTetraTitle.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblTetraTitle.Location = new System.Drawing.Point(530, 2);
            this.lblTetraTitle.Name = "lblTetraTitle";
            this.lblTetraTitle.Size = new System.Drawing.Size(160, 22);
            this.lblTetraTitle.TabIndex = 0;
            this.lblTetraTitle.Text = "TETRA DECODER";
            // 
            // panelRX
            // 
            this.panelRX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRX.AutoScroll = true;
            this.panelRX.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelRX.Location = new System.Drawing.Point(3, 28);
            this.panelRX.Name = "panelRX";
            this.panelRX.Size = new System.Drawing.Size(1278, 570);
            this.panelRX.TabIndex = 1;
            this.panelRX.WrapContents = false;
            this.panelRX.Resize += new System.EventHandler(this.panelRX_Resize);
            // 
            // groupScan
            // 
            this.groupScan.Controls.Add(this.enTetraScan);
            this.groupScan.Controls.Add(this.btnResetVER);
            this.groupScan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupScan.Location = new System.Drawing.Point(519, 3);
            this.groupScan.Name = "groupScan";
            this.groupScan.Size = new System.Drawing.Size(214, 75);
            this.groupScan.TabIndex = 1357;
            this.groupScan.TabStop = false;
            this.groupScan.Text = "Receiver";
            // 
            // enTetraScan
            // 
            this.enTetraScan.AutoSize = true;
            this.enTetraScan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enTetraScan.Location = new System.Drawing.Point(6, 20);
            this.enTetraScan.Name = "enTetraScan";
            this.enTetraScan.Size = new System.Drawing.Size(80, 19);
            this.enTetraScan.TabIndex = 1;
            this.enTetraScan.Text = "Tetra Scan";
            this.enTetraScan.UseVisualStyleBackColor = true;
            this.enTetraScan.CheckedChanged += new System.EventHandler(this.enTetraScan_CheckedChanged);
            // 
            // btnResetVER
            // 
            this.btnResetVER.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnResetVER.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnResetVER.Location = new System.Drawing.Point(6, 43);
            this.btnResetVER.Name = "btnResetVER";
            this.btnResetVER.Size = new System.Drawing.Size(200, 26);
            this.btnResetVER.TabIndex = 2;
            this.btnResetVER.Text = "Reset EVM statistics";
            this.btnResetVER.UseVisualStyleBackColor = false;
            this.btnResetVER.Click += new System.EventHandler(this.btnResetVER_Click);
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
            // ctlTetra
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.splitContainerTetra);
            this.Name = "ctlTetra";
            this.Size = new System.Drawing.Size(1288, 763);
            this.Load += new System.EventHandler(this.ctlTetra_Load);
            this.splitContainerTetra.Panel1.ResumeLayout(false);
            this.splitContainerTetra.Panel1.PerformLayout();
            this.splitContainerTetra.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTetra)).EndInit();
            this.splitContainerTetra.ResumeLayout(false);
            this.groupScan.ResumeLayout(false);
            this.groupScan.PerformLayout();
            this.groupSpectrum25.ResumeLayout(false);
            this.groupSpectrum25.PerformLayout();
            this.groupConst.ResumeLayout(false);
            this.groupConst.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainerTetra;
        private System.Windows.Forms.Label lblTetraTitle;
        private System.Windows.Forms.FlowLayoutPanel panelRX;
        private System.Windows.Forms.GroupBox groupScan;
        public System.Windows.Forms.CheckBox enTetraScan;
        private System.Windows.Forms.Button btnResetVER;
        private System.Windows.Forms.GroupBox groupSpectrum25;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox comboDivTetra;
        private System.Windows.Forms.TextBox txtRefLevTetra;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupConst;
        public System.Windows.Forms.ComboBox comboConstellationType;
        private System.Windows.Forms.Label lblTyp;
        private System.Windows.Forms.TextBox txtErrorConst;
        private System.Windows.Forms.CheckBox chkViewError;
        private System.Windows.Forms.Button btnPrintScreen;
    }
}

/*
 * Builds the main window's controls. These are a blue top bar with menu button, logo and status
 * panels, a left strip with a close button, a bottom status strip and a filling content panel. It
 * wires click, resize, one-second timer and form lifecycle handlers defined elsewhere in the
 * partial class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Octa4TekDllInterface;
using System.Threading;
using DataAccessLayer;
using BusinessEntityLayer;
using Microsoft.Win32;

namespace DralaDex
{
    public partial class fMain : Form
    {
        #region Main Members - uninfluent at initlialization
        public enum PanoramaMode
        {
            Disable_Panorama,
            Enable_Panorama
        }
        public enum WindowType
        {
            NoneWin,
            HanningWin,
            HammingWin,
            BlackmanWin,
            BlackmanHarrisWin
        }
        public enum FpgaHwCfg
        {
            Debug,
            Vna,
            Pan_192k,
            Pan_1536k,
            Pan_6144k,
            TetraFdmS2,
            PanFdmS2
        }


        #endregion

        #region Main methods uninfluent at initialization

        private delegate void FlagChanged(bool f);



        private delegate void SetTxtAndColorDbg(string str, int ret);



        private delegate void SetTxtDbg(string str);

        #endregion

        #region Designer

        /// <summary>
        /// The form's Controls.Add order sets docking: the top bar docks first across the full
        /// width, then the left strip below it, then the status strip, and the content panel fills
        /// what remains.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fMain));
            flowPanelMnu = new FlowLayoutPanel();
            btn_Mnu = new Button();
            pictureBox2 = new PictureBox();
            panMain = new Panel();
            lblMainSub = new Label();
            panAnt = new Panel();
            lblPanAtt = new Label();
            panAtt = new Panel();
            lblInput = new Label();
            panOverload = new Panel();
            label1 = new Label();
            panRecPlay = new Panel();
            lblRecPlay = new Label();
            lbPrjName = new Label();
            chkDebug = new CheckBox();
            panelMnu = new Panel();
            btn_Esci = new Button();
            statusStrip = new StatusStrip();
            StatusLabelThread = new ToolStripStatusLabel();
            tStripCPU = new ToolStripStatusLabel();
            tStatusHw = new ToolStripStatusLabel();
            tStatusScan = new ToolStripStatusLabel();
            panelMain = new Panel();
            toolTip = new ToolTip(components);
            timer1 = new System.Windows.Forms.Timer(components);
            flowPanelMnu.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            panMain.SuspendLayout();
            panAnt.SuspendLayout();
            panAtt.SuspendLayout();
            panOverload.SuspendLayout();
            panRecPlay.SuspendLayout();
            panelMnu.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();

            // flowPanelMnu
            flowPanelMnu.BackColor = Color.FromArgb(40, 86, 182);
            flowPanelMnu.Controls.Add(btn_Mnu);
            flowPanelMnu.Controls.Add(pictureBox2);
            flowPanelMnu.Controls.Add(panMain);
            flowPanelMnu.Controls.Add(panAnt);
            flowPanelMnu.Controls.Add(panAtt);
            flowPanelMnu.Controls.Add(panOverload);
            flowPanelMnu.Controls.Add(panRecPlay);
            flowPanelMnu.Controls.Add(lbPrjName);
            flowPanelMnu.Controls.Add(chkDebug);
            flowPanelMnu.Dock = DockStyle.Top;
            flowPanelMnu.Location = new Point(0, 0);
            flowPanelMnu.Margin = new Padding(3, 6, 3, 6);
            flowPanelMnu.Name = "flowPanelMnu";
            flowPanelMnu.Size = new Size(1271, 60);
            flowPanelMnu.TabIndex = 2;

            // btn_Mnu
            btn_Mnu.BackColor = Color.FromArgb(40, 86, 182);
            btn_Mnu.FlatAppearance.BorderColor = Color.White;
            btn_Mnu.FlatAppearance.BorderSize = 0;
            btn_Mnu.FlatStyle = FlatStyle.Flat;
            btn_Mnu.Image = (Image)resources.GetObject("btn_Mnu.Image");
            btn_Mnu.ImageAlign = ContentAlignment.MiddleLeft;
            btn_Mnu.Location = new Point(3, 6);
            btn_Mnu.Margin = new Padding(3, 6, 3, 6);
            btn_Mnu.Name = "btn_Mnu";
            btn_Mnu.Size = new Size(40, 50);
            btn_Mnu.TabIndex = 2;
            btn_Mnu.TextAlign = ContentAlignment.MiddleRight;
            btn_Mnu.UseVisualStyleBackColor = false;
            btn_Mnu.Click += btn_Mnu_Click;

            // pictureBox2
            pictureBox2.Anchor = AnchorStyles.Left;
            pictureBox2.Cursor = Cursors.Hand;
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(49, 5);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(131, 53);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 7;
            pictureBox2.TabStop = false;

            // panMain
            panMain.Controls.Add(lblMainSub);
            panMain.Location = new Point(186, 3);
            panMain.Name = "panMain";
            panMain.Size = new Size(50, 57);
            panMain.TabIndex = 18;

            // lblMainSub
            lblMainSub.AutoSize = true;
            lblMainSub.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMainSub.ForeColor = Color.White;
            lblMainSub.Location = new Point(3, 15);
            lblMainSub.Name = "lblMainSub";
            lblMainSub.Size = new Size(45, 21);
            lblMainSub.TabIndex = 0;
            lblMainSub.Text = "Main";

            // panAnt
            panAnt.Controls.Add(lblPanAtt);
            panAnt.Location = new Point(242, 3);
            panAnt.Name = "panAnt";
            panAnt.Size = new Size(127, 57);
            panAnt.TabIndex = 25;

            // lblPanAtt
            lblPanAtt.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPanAtt.ForeColor = Color.White;
            lblPanAtt.Location = new Point(-2, 2);
            lblPanAtt.Name = "lblPanAtt";
            lblPanAtt.Size = new Size(129, 47);
            lblPanAtt.TabIndex = 0;
            lblPanAtt.Text = "Antenna";
            lblPanAtt.TextAlign = ContentAlignment.MiddleCenter;

            // panAtt
            panAtt.Controls.Add(lblInput);
            panAtt.Location = new Point(375, 3);
            panAtt.Name = "panAtt";
            panAtt.Size = new Size(98, 57);
            panAtt.TabIndex = 20;

            // lblInput
            lblInput.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInput.ForeColor = Color.White;
            lblInput.Location = new Point(3, 16);
            lblInput.Name = "lblInput";
            lblInput.Size = new Size(95, 21);
            lblInput.TabIndex = 0;
            lblInput.Text = "Input Att";
            lblInput.TextAlign = ContentAlignment.MiddleCenter;

            // panOverload
            panOverload.Controls.Add(label1);
            panOverload.Location = new Point(479, 3);
            panOverload.Name = "panOverload";
            panOverload.Size = new Size(98, 57);
            panOverload.TabIndex = 24;

            // label1
            label1.BackColor = Color.Red;
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(3, 15);
            label1.Name = "label1";
            label1.Size = new Size(98, 21);
            label1.TabIndex = 0;
            label1.Text = "RF Overload";
            label1.TextAlign = ContentAlignment.MiddleCenter;

            // panRecPlay
            panRecPlay.Controls.Add(lblRecPlay);
            panRecPlay.Location = new Point(583, 3);
            panRecPlay.Name = "panRecPlay";
            panRecPlay.Size = new Size(63, 57);
            panRecPlay.TabIndex = 23;

            // lblRecPlay
            lblRecPlay.BackColor = Color.Red;
            lblRecPlay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRecPlay.ForeColor = Color.White;
            lblRecPlay.Location = new Point(3, 15);
            lblRecPlay.Name = "lblRecPlay";
            lblRecPlay.Size = new Size(57, 21);
            lblRecPlay.TabIndex = 0;
            lblRecPlay.Text = "Rec";
            lblRecPlay.TextAlign = ContentAlignment.MiddleCenter;

            // lbPrjName
            lbPrjName.Anchor = AnchorStyles.Right;
            lbPrjName.AutoSize = true;
            lbPrjName.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbPrjName.ForeColor = Color.White;
            lbPrjName.Location = new Point(652, 16);
            lbPrjName.Name = "lbPrjName";
            lbPrjName.RightToLeft = RightToLeft.No;
            lbPrjName.Size = new Size(0, 30);
            lbPrjName.TabIndex = 6;
            lbPrjName.TextAlign = ContentAlignment.MiddleLeft;

            // chkDebug
            chkDebug.Anchor = AnchorStyles.None;
            chkDebug.AutoSize = true;
            chkDebug.ForeColor = Color.White;
            chkDebug.Location = new Point(658, 21);
            chkDebug.Name = "chkDebug";
            chkDebug.Size = new Size(141, 21);
            chkDebug.TabIndex = 7;
            chkDebug.Text = "Debug Console ON";
            chkDebug.UseVisualStyleBackColor = true;
            chkDebug.Visible = false;
            chkDebug.CheckedChanged += chkDebug_CheckedChanged;

            // panelMnu
            panelMnu.BackColor = Color.FromArgb(240, 240, 240);
            panelMnu.Controls.Add(btn_Esci);
            panelMnu.Dock = DockStyle.Left;
            panelMnu.Location = new Point(0, 60);
            panelMnu.Margin = new Padding(3, 6, 3, 6);
            panelMnu.Name = "panelMnu";
            panelMnu.Size = new Size(40, 801);
            panelMnu.TabIndex = 3;

            // btn_Esci
            btn_Esci.AccessibleName = "|CLOSE";
            btn_Esci.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btn_Esci.BackColor = SystemColors.Control;
            btn_Esci.FlatAppearance.BorderSize = 0;
            btn_Esci.FlatStyle = FlatStyle.Flat;
            btn_Esci.Image = (Image)resources.GetObject("btn_Esci.Image");
            btn_Esci.ImageAlign = ContentAlignment.MiddleLeft;
            btn_Esci.Location = new Point(2, 728);
            btn_Esci.Name = "btn_Esci";
            btn_Esci.Size = new Size(35, 34);
            btn_Esci.TabIndex = 1;
            btn_Esci.Tag = "BTNCLO";
            btn_Esci.UseVisualStyleBackColor = false;
            btn_Esci.Click += btn_Esci_Click;

            // statusStrip
            statusStrip.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip.Items.AddRange(new ToolStripItem[]
                                       {
                                           StatusLabelThread,
                                           tStripCPU,
                                           tStatusHw,
                                           tStatusScan
                                       });
            statusStrip.Location = new Point(40, 839);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new Padding(1, 0, 16, 0);
            statusStrip.Size = new Size(1231, 22);
            statusStrip.TabIndex = 4;
            statusStrip.Text = "statusStrip1";

            // StatusLabelThread
            StatusLabelThread.BackColor = Color.Transparent;
            StatusLabelThread.Image = (Image)resources.GetObject("StatusLabelThread.Image");
            StatusLabelThread.ImageAlign = ContentAlignment.MiddleLeft;
            StatusLabelThread.Margin = new Padding(0, 3, 5, 2);
            StatusLabelThread.Name = "StatusLabelThread";
            StatusLabelThread.Size = new Size(16, 17);
            StatusLabelThread.Tag = "stl_0101";
            StatusLabelThread.TextAlign = ContentAlignment.MiddleRight;

            // tStripCPU
            tStripCPU.BackColor = Color.Transparent;
            tStripCPU.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tStripCPU.Margin = new Padding(0, 3, 5, 2);
            tStripCPU.Name = "tStripCPU";
            tStripCPU.Size = new Size(42, 17);
            tStripCPU.Text = "CPU: ";

            // tStatusHw
            tStatusHw.Name = "tStatusHw";
            tStatusHw.Size = new Size(56, 17);
            tStatusHw.Text = "tHwText";

            // tStatusScan
            tStatusScan.AutoSize = false;
            tStatusScan.BackColor = Color.Transparent;
            tStatusScan.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tStatusScan.Font = new Font("Consolas", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tStatusScan.ForeColor = Color.Blue;
            tStatusScan.Name = "tStatusScan";
            tStatusScan.RightToLeft = RightToLeft.No;
            tStatusScan.Size = new Size(70, 17);
            tStatusScan.Text = "tScanText";
            tStatusScan.TextAlign = ContentAlignment.MiddleRight;

            // panelMain
            panelMain.BackColor = Color.Transparent;
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(40, 60);
            panelMain.MinimumSize = new Size(612, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(1231, 779);
            panelMain.TabIndex = 5;
            panelMain.SizeChanged += panelMain_SizeChanged;

            // timer1
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;

            // fMain
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1271, 861);
            Controls.Add(panelMain);
            Controls.Add(statusStrip);
            Controls.Add(panelMnu);
            Controls.Add(flowPanelMnu);
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(900, 850);
            Name = "fMain";
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += fMain_Closing;
            Load += fMain_Load;
            Shown += fMain_Formshown;
            Resize += fMain_Resize;
            flowPanelMnu.ResumeLayout(false);
            flowPanelMnu.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            panMain.ResumeLayout(false);
            panMain.PerformLayout();
            panAnt.ResumeLayout(false);
            panAtt.ResumeLayout(false);
            panOverload.ResumeLayout(false);
            panRecPlay.ResumeLayout(false);
            panelMnu.ResumeLayout(false);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

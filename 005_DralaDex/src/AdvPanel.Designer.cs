namespace DralaDex {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AdvPanel : Form {
        private IContainer components = null;

        private fMain reffMain;

        private GroupBox groupBoxAdvanced;

        private Label label11;

        private NumericUpDown numSyncBurst;

        private Label label1;

        private Button btnApply;

        private NumericUpDown numBufferTime;

        public int NburstSync = 2;

        public int BufferLenght = 18000;

        public  AdvPanel(fMain _reffMain) {
            this.InitializeComponent();
            this.reffMain = _reffMain;
        }

        private void btnApply_Click(object sender, EventArgs e) {
            this.BufferLenght = (int)this.numBufferTime.Value;
            this.NburstSync = (int)this.numSyncBurst.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void AdvPanel_Load(object sender, EventArgs e) {
            this.numSyncBurst.Value = this.NburstSync;
            this.numBufferTime.Value = this.BufferLenght;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvPanel));
            this.groupBoxAdvanced = new GroupBox();
            this.label1 = new Label();
            this.label11 = new Label();
            this.numSyncBurst = new NumericUpDown();
            this.btnApply = new Button();
            this.numBufferTime = new NumericUpDown();
            this.groupBoxAdvanced.SuspendLayout();
            ((ISupportInitialize) this.numSyncBurst).BeginInit();
            ((ISupportInitialize) this.numBufferTime).BeginInit();
            this.SuspendLayout();
            this.groupBoxAdvanced.Controls.Add(this.numBufferTime);
            this.groupBoxAdvanced.Controls.Add(this.label1);
            this.groupBoxAdvanced.Controls.Add(this.label11);
            this.groupBoxAdvanced.Controls.Add(this.numSyncBurst);
            this.groupBoxAdvanced.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBoxAdvanced.ForeColor = SystemColors.ActiveCaptionText;
            this.groupBoxAdvanced.Location = new Point(12, 12);
            this.groupBoxAdvanced.Name = "groupBoxAdvanced";
            this.groupBoxAdvanced.Size = new Size(291, 108);
            this.groupBoxAdvanced.TabIndex = 1364;
            this.groupBoxAdvanced.TabStop = false;
            this.groupBoxAdvanced.Text = "Advanced";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(15, 66);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 15);
            this.label1.TabIndex = 26;
            this.label1.Text = "Buffer Lenght";
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(15, 29);
            this.label11.Name = "label11";
            this.label11.Size = new Size(109, 15);
            this.label11.TabIndex = 25;
            this.label11.Text = "Number Sync Burst";
            this.numSyncBurst.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.numSyncBurst.Location = new Point(156, 21);
            this.numSyncBurst.Maximum = new decimal(new int[]
            {
                10,
                0,
                0,
                0
            });
            this.numSyncBurst.Minimum = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.numSyncBurst.Name = "numSyncBurst";
            this.numSyncBurst.Size = new Size(119, 23);
            this.numSyncBurst.TabIndex = 24;
            this.numSyncBurst.Value = new decimal(new int[]
            {
                5,
                0,
                0,
                0
            });
            this.btnApply.BackColor = SystemColors.ControlDark;
            this.btnApply.Location = new Point(313, 97);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(120, 23);
            this.btnApply.TabIndex = 1365;
            this.btnApply.Text = "OK";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.numBufferTime.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.numBufferTime.Increment = new decimal(new int[]
            {
                100,
                0,
                0,
                0
            });
            this.numBufferTime.Location = new Point(156, 58);
            this.numBufferTime.Maximum = new decimal(new int[]
            {
                60000,
                0,
                0,
                0
            });
            this.numBufferTime.Minimum = new decimal(new int[]
            {
                500,
                0,
                0,
                0
            });
            this.numBufferTime.Name = "numBufferTime";
            this.numBufferTime.Size = new Size(117, 23);
            this.numBufferTime.TabIndex = 38;
            this.numBufferTime.Value = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(445, 139);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBoxAdvanced);
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "AdvPanel";
            this.Text = "AdvPanel";
            this.Load += new EventHandler(this.AdvPanel_Load);
            this.groupBoxAdvanced.ResumeLayout(false);
            this.groupBoxAdvanced.PerformLayout();
            ((ISupportInitialize) this.numSyncBurst).EndInit();
            ((ISupportInitialize) this.numBufferTime).EndInit();
            this.ResumeLayout(false);
        }
    }
}

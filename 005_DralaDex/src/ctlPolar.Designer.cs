namespace DralaDex
{
    partial class ctlPolar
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
            this.splitContainerPolar = new System.Windows.Forms.SplitContainer();
            this.polarPlot = new EvrivexPolarPlot();
            this.groupDiagram = new System.Windows.Forms.GroupBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.numTop = new System.Windows.Forms.NumericUpDown();
            this.chkRelative = new System.Windows.Forms.CheckBox();
            this.chkMCCH = new System.Windows.Forms.CheckBox();
            this.gridDiagram = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPolar)).BeginInit();
            this.splitContainerPolar.Panel1.SuspendLayout();
            this.splitContainerPolar.Panel2.SuspendLayout();
            this.splitContainerPolar.SuspendLayout();
            this.groupDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagram)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerPolar
            // 
            this.splitContainerPolar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerPolar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPolar.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerPolar.Location = new System.Drawing.Point(0, 0);
            this.splitContainerPolar.Name = "splitContainerPolar";
            this.splitContainerPolar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerPolar.Panel1
            // 
            this.splitContainerPolar.Panel1.Controls.Add(this.polarPlot);
            // 
            // splitContainerPolar.Panel2
            // 
            this.splitContainerPolar.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainerPolar.Panel2.Controls.Add(this.gridDiagram);
            this.splitContainerPolar.Panel2.Controls.Add(this.groupDiagram);
            this.splitContainerPolar.Size = new System.Drawing.Size(1288, 763);
            this.splitContainerPolar.SplitterDistance = 560;
            this.splitContainerPolar.TabIndex = 0;
            // 
            // polarPlot
            // 
            this.polarPlot.BackColor = System.Drawing.Color.Black;
            this.polarPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.polarPlot.Font = new System.Drawing.Font("Arial", 9F);
            this.polarPlot.Location = new System.Drawing.Point(0, 0);
            this.polarPlot.Name = "polarPlot";
            this.polarPlot.Size = new System.Drawing.Size(1284, 556);
            this.polarPlot.TabIndex = 0;
            // 
            // groupDiagram
            // 
            this.groupDiagram.Controls.Add(this.lblTop);
            this.groupDiagram.Controls.Add(this.numTop);
            this.groupDiagram.Controls.Add(this.chkRelative);
            this.groupDiagram.Controls.Add(this.chkMCCH);
            this.groupDiagram.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupDiagram.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.groupDiagram.Location = new System.Drawing.Point(0, 0);
            this.groupDiagram.Name = "groupDiagram";
            this.groupDiagram.Size = new System.Drawing.Size(200, 195);
            this.groupDiagram.TabIndex = 0;
            this.groupDiagram.TabStop = false;
            this.groupDiagram.Text = "Diagram";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblTop.Location = new System.Drawing.Point(6, 24);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(80, 15);
            this.lblTop.TabIndex = 0;
            this.lblTop.Text = "Top channels";
            // 
            // numTop
            // 
            this.numTop.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.numTop.Location = new System.Drawing.Point(120, 21);
            this.numTop.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTop.Name = "numTop";
            this.numTop.Size = new System.Drawing.Size(60, 23);
            this.numTop.TabIndex = 1;
            this.numTop.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.numTop.ValueChanged += new System.EventHandler(this.numTop_ValueChanged);
            // 
            // chkRelative
            // 
            this.chkRelative.AutoSize = true;
            this.chkRelative.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkRelative.Location = new System.Drawing.Point(9, 54);
            this.chkRelative.Name = "chkRelative";
            this.chkRelative.Size = new System.Drawing.Size(94, 19);
            this.chkRelative.TabIndex = 2;
            this.chkRelative.Text = "Relative axis";
            this.chkRelative.UseVisualStyleBackColor = true;
            this.chkRelative.CheckedChanged += new System.EventHandler(this.chkRelative_CheckedChanged);
            // 
            // chkMCCH
            // 
            this.chkMCCH.AutoSize = true;
            this.chkMCCH.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkMCCH.Location = new System.Drawing.Point(9, 80);
            this.chkMCCH.Name = "chkMCCH";
            this.chkMCCH.Size = new System.Drawing.Size(88, 19);
            this.chkMCCH.TabIndex = 3;
            this.chkMCCH.Text = "Only MCCH";
            this.chkMCCH.UseVisualStyleBackColor = true;
            this.chkMCCH.CheckedChanged += new System.EventHandler(this.chkMCCH_CheckedChanged);
            // 
            // gridDiagram
            // 
            this.gridDiagram.AllowUserToAddRows = false;
            this.gridDiagram.AllowUserToDeleteRows = false;
            this.gridDiagram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDiagram.DefaultCellStyle.Format = "0.0";
            this.gridDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDiagram.Location = new System.Drawing.Point(200, 0);
            this.gridDiagram.Name = "gridDiagram";
            this.gridDiagram.ReadOnly = true;
            this.gridDiagram.RowHeadersVisible = false;
            this.gridDiagram.Size = new System.Drawing.Size(1084, 195);
            this.gridDiagram.TabIndex = 1;
            this.gridDiagram.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDiagram_DataBindingComplete);
            // 
            // ctlPolar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.splitContainerPolar);
            this.Name = "ctlPolar";
            this.Size = new System.Drawing.Size(1288, 763);
            this.splitContainerPolar.Panel1.ResumeLayout(false);
            this.splitContainerPolar.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPolar)).EndInit();
            this.splitContainerPolar.ResumeLayout(false);
            this.groupDiagram.ResumeLayout(false);
            this.groupDiagram.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagram)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainerPolar;
        public EvrivexPolarPlot polarPlot;
        private System.Windows.Forms.GroupBox groupDiagram;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.NumericUpDown numTop;
        private System.Windows.Forms.CheckBox chkRelative;
        private System.Windows.Forms.CheckBox chkMCCH;
        private System.Windows.Forms.DataGridView gridDiagram;
    }
}

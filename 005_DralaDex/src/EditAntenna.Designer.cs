namespace DralaDex
{
    partial class EditAntenna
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAntenna));
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpPoint = new System.Windows.Forms.GroupBox();
            this.btnOrderRow = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numPointL = new System.Windows.Forms.NumericUpDown();
            this.numPointF = new System.Windows.Forms.NumericUpDown();
            this.btnRemPoint = new System.Windows.Forms.Button();
            this.gridOffset = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddPoint = new System.Windows.Forms.Button();
            this.lblLevel = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numAntennaOffset = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.radioDirectional = new System.Windows.Forms.RadioButton();
            this.radioOmni = new System.Windows.Forms.RadioButton();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.grpPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPointL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPointF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.grpPoint);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.numAntennaOffset);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.radioDirectional);
            this.panel1.Controls.Add(this.radioOmni);
            this.panel1.Controls.Add(this.textBoxDesc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(2, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(580, 403);
            this.panel1.TabIndex = 16;
            // 
            // grpPoint
            // 
            this.grpPoint.Controls.Add(this.btnOrderRow);
            this.grpPoint.Controls.Add(this.btnClear);
            this.grpPoint.Controls.Add(this.label5);
            this.grpPoint.Controls.Add(this.label4);
            this.grpPoint.Controls.Add(this.numPointL);
            this.grpPoint.Controls.Add(this.numPointF);
            this.grpPoint.Controls.Add(this.btnRemPoint);
            this.grpPoint.Controls.Add(this.gridOffset);
            this.grpPoint.Controls.Add(this.btnAddPoint);
            this.grpPoint.Controls.Add(this.lblLevel);
            this.grpPoint.Controls.Add(this.lblFreq);
            this.grpPoint.Location = new System.Drawing.Point(19, 133);
            this.grpPoint.Name = "grpPoint";
            this.grpPoint.Size = new System.Drawing.Size(537, 263);
            this.grpPoint.TabIndex = 41;
            this.grpPoint.TabStop = false;
            this.grpPoint.Text = "Points";
            // 
            // btnOrderRow
            // 
            this.btnOrderRow.Location = new System.Drawing.Point(425, 226);
            this.btnOrderRow.Name = "btnOrderRow";
            this.btnOrderRow.Size = new System.Drawing.Size(89, 23);
            this.btnOrderRow.TabIndex = 36;
            this.btnOrderRow.Text = "Order";
            this.btnOrderRow.UseVisualStyleBackColor = true;
            this.btnOrderRow.Visible = false;
            this.btnOrderRow.Click += new System.EventHandler(this.btnOrderRow_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(331, 194);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(183, 23);
            this.btnClear.TabIndex = 35;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(494, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Hz";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(494, 125);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "dB";
            // 
            // numPointL
            // 
            this.numPointL.DecimalPlaces = 1;
            this.numPointL.Location = new System.Drawing.Point(379, 123);
            this.numPointL.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numPointL.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numPointL.Name = "numPointL";
            this.numPointL.Size = new System.Drawing.Size(109, 20);
            this.numPointL.TabIndex = 31;
            this.numPointL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPointL.ThousandsSeparator = true;
            // 
            // numPointF
            // 
            this.numPointF.Increment = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.numPointF.Location = new System.Drawing.Point(379, 97);
            this.numPointF.Maximum = new decimal(new int[] {
            730196224,
            6,
            0,
            0});
            this.numPointF.Name = "numPointF";
            this.numPointF.Size = new System.Drawing.Size(109, 20);
            this.numPointF.TabIndex = 30;
            this.numPointF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPointF.ThousandsSeparator = true;
            this.numPointF.Value = new decimal(new int[] {
            392500000,
            0,
            0,
            0});
            // 
            // btnRemPoint
            // 
            this.btnRemPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemPoint.Location = new System.Drawing.Point(332, 165);
            this.btnRemPoint.Name = "btnRemPoint";
            this.btnRemPoint.Size = new System.Drawing.Size(89, 23);
            this.btnRemPoint.TabIndex = 28;
            this.btnRemPoint.Text = "-";
            this.btnRemPoint.UseVisualStyleBackColor = true;
            this.btnRemPoint.Click += new System.EventHandler(this.btnRemPoint_Click);
            // 
            // gridOffset
            // 
            this.gridOffset.AllowUserToAddRows = false;
            this.gridOffset.AllowUserToDeleteRows = false;
            this.gridOffset.AllowUserToResizeColumns = false;
            this.gridOffset.AllowUserToResizeRows = false;
            this.gridOffset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOffset.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.col0,
            this.Column1});
            this.gridOffset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gridOffset.Location = new System.Drawing.Point(17, 24);
            this.gridOffset.MultiSelect = false;
            this.gridOffset.Name = "gridOffset";
            this.gridOffset.RowHeadersVisible = false;
            this.gridOffset.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridOffset.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridOffset.Size = new System.Drawing.Size(294, 225);
            this.gridOffset.StandardTab = true;
            this.gridOffset.TabIndex = 27;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.Visible = false;
            // 
            // col0
            // 
            this.col0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col0.DefaultCellStyle = dataGridViewCellStyle1;
            this.col0.HeaderText = "Frequency (Hz)";
            this.col0.Name = "col0";
            this.col0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.HeaderText = "Level (dBµV)";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnAddPoint
            // 
            this.btnAddPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddPoint.Location = new System.Drawing.Point(425, 165);
            this.btnAddPoint.Name = "btnAddPoint";
            this.btnAddPoint.Size = new System.Drawing.Size(89, 23);
            this.btnAddPoint.TabIndex = 25;
            this.btnAddPoint.Text = "+";
            this.btnAddPoint.UseVisualStyleBackColor = true;
            this.btnAddPoint.Click += new System.EventHandler(this.btnAddPoint_Click);
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(329, 125);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(25, 13);
            this.lblLevel.TabIndex = 24;
            this.lblLevel.Text = "Lev";
            // 
            // lblFreq
            // 
            this.lblFreq.AutoSize = true;
            this.lblFreq.Location = new System.Drawing.Point(328, 99);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(31, 13);
            this.lblFreq.TabIndex = 23;
            this.lblFreq.Text = "Freq.";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label20.Location = new System.Drawing.Point(455, 115);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(39, 15);
            this.label20.TabIndex = 27;
            this.label20.Text = "Offset";
            this.label20.Visible = false;
            // 
            // numAntennaOffset
            // 
            this.numAntennaOffset.DecimalPlaces = 1;
            this.numAntennaOffset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numAntennaOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numAntennaOffset.Location = new System.Drawing.Point(500, 111);
            this.numAntennaOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numAntennaOffset.Name = "numAntennaOffset";
            this.numAntennaOffset.Size = new System.Drawing.Size(55, 23);
            this.numAntennaOffset.TabIndex = 26;
            this.numAntennaOffset.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Type :";
            // 
            // radioDirectional
            // 
            this.radioDirectional.AutoSize = true;
            this.radioDirectional.Location = new System.Drawing.Point(326, 90);
            this.radioDirectional.Name = "radioDirectional";
            this.radioDirectional.Size = new System.Drawing.Size(75, 17);
            this.radioDirectional.TabIndex = 22;
            this.radioDirectional.Text = "Directional";
            this.radioDirectional.UseVisualStyleBackColor = true;
            // 
            // radioOmni
            // 
            this.radioOmni.AutoSize = true;
            this.radioOmni.Checked = true;
            this.radioOmni.Location = new System.Drawing.Point(112, 90);
            this.radioOmni.Name = "radioOmni";
            this.radioOmni.Size = new System.Drawing.Size(49, 17);
            this.radioOmni.TabIndex = 21;
            this.radioOmni.TabStop = true;
            this.radioOmni.Text = "Omni";
            this.radioOmni.UseVisualStyleBackColor = true;
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(110, 54);
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new System.Drawing.Size(446, 20);
            this.textBoxDesc.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Desc :";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(110, 18);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(446, 20);
            this.textBoxName.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Name :";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(111, 27);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(94, 13);
            this.labelDescription.TabIndex = 15;
            this.labelDescription.Text = "Antenna Settings..";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(93, 46);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(12, 478);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(122, 27);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(436, 478);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(122, 27);
            this.buttonApply.TabIndex = 17;
            this.buttonApply.Text = "Apply Settings";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // EditAntenna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(582, 517);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Name = "EditAntenna";
            this.Text = "EditAntenna";
            this.Load += new System.EventHandler(this.EditAntenna_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpPoint.ResumeLayout(false);
            this.grpPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPointL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPointF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numAntennaOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioDirectional;
        private System.Windows.Forms.RadioButton radioOmni;
        private System.Windows.Forms.TextBox textBoxDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.GroupBox grpPoint;
        private System.Windows.Forms.NumericUpDown numPointL;
        private System.Windows.Forms.NumericUpDown numPointF;
        private System.Windows.Forms.Button btnRemPoint;
        private System.Windows.Forms.DataGridView gridOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Button btnAddPoint;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOrderRow;
    }
}

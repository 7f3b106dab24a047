namespace DralaDex
{
    partial class MoveLblPoint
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
            this.labelDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPoint = new System.Windows.Forms.Label();
            this.radioTL = new System.Windows.Forms.RadioButton();
            this.radioT = new System.Windows.Forms.RadioButton();
            this.radioTR = new System.Windows.Forms.RadioButton();
            this.radioL = new System.Windows.Forms.RadioButton();
            this.radioR = new System.Windows.Forms.RadioButton();
            this.radioBL = new System.Windows.Forms.RadioButton();
            this.radioB = new System.Windows.Forms.RadioButton();
            this.radioBR = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 12);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(80, 13);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Label position:";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblPoint);
            this.panel1.Controls.Add(this.radioTL);
            this.panel1.Controls.Add(this.radioT);
            this.panel1.Controls.Add(this.radioTR);
            this.panel1.Controls.Add(this.radioL);
            this.panel1.Controls.Add(this.radioR);
            this.panel1.Controls.Add(this.radioBL);
            this.panel1.Controls.Add(this.radioB);
            this.panel1.Controls.Add(this.radioBR);
            this.panel1.Location = new System.Drawing.Point(63, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(140, 120);
            this.panel1.TabIndex = 1;
            // 
            // lblPoint
            // 
            this.lblPoint.AutoSize = true;
            this.lblPoint.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPoint.ForeColor = System.Drawing.Color.Red;
            this.lblPoint.Location = new System.Drawing.Point(66, 48);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(18, 21);
            this.lblPoint.TabIndex = 8;
            this.lblPoint.Text = "●";
            // 
            // radioTL
            // 
            this.radioTL.AutoSize = true;
            this.radioTL.Location = new System.Drawing.Point(20, 20);
            this.radioTL.Name = "radioTL";
            this.radioTL.Size = new System.Drawing.Size(14, 13);
            this.radioTL.TabIndex = 0;
            this.radioTL.UseVisualStyleBackColor = true;
            // 
            // radioT
            // 
            this.radioT.AutoSize = true;
            this.radioT.Location = new System.Drawing.Point(70, 20);
            this.radioT.Name = "radioT";
            this.radioT.Size = new System.Drawing.Size(14, 13);
            this.radioT.TabIndex = 1;
            this.radioT.UseVisualStyleBackColor = true;
            // 
            // radioTR
            // 
            this.radioTR.AutoSize = true;
            this.radioTR.Location = new System.Drawing.Point(120, 20);
            this.radioTR.Name = "radioTR";
            this.radioTR.Size = new System.Drawing.Size(14, 13);
            this.radioTR.TabIndex = 2;
            this.radioTR.UseVisualStyleBackColor = true;
            // 
            // radioL
            // 
            this.radioL.AutoSize = true;
            this.radioL.Location = new System.Drawing.Point(20, 60);
            this.radioL.Name = "radioL";
            this.radioL.Size = new System.Drawing.Size(14, 13);
            this.radioL.TabIndex = 3;
            this.radioL.UseVisualStyleBackColor = true;
            // 
            // radioR
            // 
            this.radioR.AutoSize = true;
            this.radioR.Location = new System.Drawing.Point(120, 60);
            this.radioR.Name = "radioR";
            this.radioR.Size = new System.Drawing.Size(14, 13);
            this.radioR.TabIndex = 4;
            this.radioR.UseVisualStyleBackColor = true;
            // 
            // radioBL
            // 
            this.radioBL.AutoSize = true;
            this.radioBL.Location = new System.Drawing.Point(20, 100);
            this.radioBL.Name = "radioBL";
            this.radioBL.Size = new System.Drawing.Size(14, 13);
            this.radioBL.TabIndex = 5;
            this.radioBL.UseVisualStyleBackColor = true;
            // 
            // radioB
            // 
            this.radioB.AutoSize = true;
            this.radioB.Location = new System.Drawing.Point(70, 100);
            this.radioB.Name = "radioB";
            this.radioB.Size = new System.Drawing.Size(14, 13);
            this.radioB.TabIndex = 6;
            this.radioB.UseVisualStyleBackColor = true;
            // 
            // radioBR
            // 
            this.radioBR.AutoSize = true;
            this.radioBR.Location = new System.Drawing.Point(120, 100);
            this.radioBR.Name = "radioBR";
            this.radioBR.Size = new System.Drawing.Size(14, 13);
            this.radioBR.TabIndex = 7;
            this.radioBR.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(12, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(110, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(144, 168);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(110, 27);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply Settings";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // MoveLblPoint
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(266, 207);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveLblPoint";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MoveLblPoint";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPoint;
        private System.Windows.Forms.RadioButton radioTL;
        private System.Windows.Forms.RadioButton radioT;
        private System.Windows.Forms.RadioButton radioTR;
        private System.Windows.Forms.RadioButton radioL;
        private System.Windows.Forms.RadioButton radioR;
        private System.Windows.Forms.RadioButton radioBL;
        private System.Windows.Forms.RadioButton radioB;
        private System.Windows.Forms.RadioButton radioBR;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
    }
}

namespace DralaDex
{
    partial class ctlReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Component designer generated code
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.crystalReportV = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.btnEsegui = new System.Windows.Forms.Button();
            this.chkAttImg = new System.Windows.Forms.CheckBox();
            this.btnApriImg = new System.Windows.Forms.Button();
            this.ckHor = new System.Windows.Forms.CheckBox();
            this.btSetImageIHC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // crystalReportV
            // 
            this.crystalReportV.ActiveViewIndex = -1;
            this.crystalReportV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalReportV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportV.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportV.Location = new System.Drawing.Point(0, 40);
            this.crystalReportV.Name = "crystalReportV";
            this.crystalReportV.ShowCloseButton = false;
            this.crystalReportV.ShowGroupTreeButton = false;
            this.crystalReportV.ShowLogo = false;
            this.crystalReportV.ShowParameterPanelButton = false;
            this.crystalReportV.Size = new System.Drawing.Size(865, 437);
            this.crystalReportV.TabIndex = 0;
            this.crystalReportV.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // btnEsegui
            // 
            this.btnEsegui.Location = new System.Drawing.Point(0, 3);
            this.btnEsegui.Name = "btnEsegui";
            this.btnEsegui.Size = new System.Drawing.Size(134, 32);
            this.btnEsegui.TabIndex = 5;
            this.btnEsegui.Text = "Generate";
            this.btnEsegui.UseVisualStyleBackColor = true;
            this.btnEsegui.Click += new System.EventHandler(this.btnEsegui_Click);
            // 
            // chkAttImg
            // 
            this.chkAttImg.AutoSize = true;
            this.chkAttImg.Location = new System.Drawing.Point(255, 11);
            this.chkAttImg.Name = "chkAttImg";
            this.chkAttImg.Size = new System.Drawing.Size(98, 19);
            this.chkAttImg.TabIndex = 6;
            this.chkAttImg.Text = "VIEW IMAGES";
            this.chkAttImg.UseVisualStyleBackColor = true;
            this.chkAttImg.Visible = false;
            // 
            // btnApriImg
            // 
            this.btnApriImg.Location = new System.Drawing.Point(388, 3);
            this.btnApriImg.Name = "btnApriImg";
            this.btnApriImg.Size = new System.Drawing.Size(134, 33);
            this.btnApriImg.TabIndex = 7;
            this.btnApriImg.Text = "Open Image Folder";
            this.btnApriImg.UseVisualStyleBackColor = true;
            this.btnApriImg.Visible = false;
            this.btnApriImg.Click += new System.EventHandler(this.btnApriImg_Click);
            // 
            // ckHor
            // 
            this.ckHor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckHor.AutoSize = true;
            this.ckHor.Location = new System.Drawing.Point(763, 11);
            this.ckHor.Name = "ckHor";
            this.ckHor.Size = new System.Drawing.Size(81, 19);
            this.ckHor.TabIndex = 8;
            this.ckHor.Text = "Horizontal";
            this.ckHor.UseVisualStyleBackColor = true;
            this.ckHor.Visible = false;
            // 
            // btSetImageIHC
            // 
            this.btSetImageIHC.Location = new System.Drawing.Point(528, 3);
            this.btSetImageIHC.Name = "btSetImageIHC";
            this.btSetImageIHC.Size = new System.Drawing.Size(134, 33);
            this.btSetImageIHC.TabIndex = 9;
            this.btSetImageIHC.Text = "Set Image IHC";
            this.btSetImageIHC.UseVisualStyleBackColor = true;
            this.btSetImageIHC.Visible = false;
            this.btSetImageIHC.Click += new System.EventHandler(this.btSetImageIHC_Click);
            // 
            // ctlReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSetImageIHC);
            this.Controls.Add(this.ckHor);
            this.Controls.Add(this.btnApriImg);
            this.Controls.Add(this.chkAttImg);
            this.Controls.Add(this.btnEsegui);
            this.Controls.Add(this.crystalReportV);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlReport";
            this.Size = new System.Drawing.Size(866, 480);
            this.Load += new System.EventHandler(this.ctlReport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportV;
        private System.Windows.Forms.Button btnEsegui;
        private System.Windows.Forms.CheckBox chkAttImg;
        private System.Windows.Forms.Button btnApriImg;
        private System.Windows.Forms.CheckBox ckHor;
        private System.Windows.Forms.Button btSetImageIHC;
    }
}

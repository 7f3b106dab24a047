namespace DralaDex
{
    partial class ctlEditPrj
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.lblcode = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.comboPrj = new System.Windows.Forms.ComboBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxProjectFileVersion = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCompany = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxOperator = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPlace = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.lblTitleMap = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.textBoxDate);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textBoxCode);
            this.panel1.Controls.Add(this.lblcode);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonApply);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboPrj);
            this.panel1.Controls.Add(this.textBoxNote);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxProjectFileVersion);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textBoxCompany);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBoxOperator);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxPlace);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(13, 83);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(763, 396);
            this.panel1.TabIndex = 2;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(111, 324);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(122, 27);
            this.buttonDelete.TabIndex = 28;
            this.buttonDelete.Tag = "btn_0101";
            this.buttonDelete.Text = "---";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(371, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(167, 15);
            this.label11.TabIndex = 27;
            this.label11.Tag = "lbl_0102";
            this.label11.Text = "(max 8 char, only alfanumeric)";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Enabled = false;
            this.textBoxDate.Location = new System.Drawing.Point(110, 101);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new System.Drawing.Size(446, 23);
            this.textBoxDate.TabIndex = 26;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 104);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 15);
            this.label10.TabIndex = 25;
            this.label10.Tag = "lbl_0102";
            this.label10.Text = "Date :";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Enabled = false;
            this.textBoxCode.Location = new System.Drawing.Point(110, 69);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(255, 23);
            this.textBoxCode.TabIndex = 24;
            this.textBoxCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCode_KeyPress);
            // 
            // lblcode
            // 
            this.lblcode.AutoSize = true;
            this.lblcode.Location = new System.Drawing.Point(8, 72);
            this.lblcode.Name = "lblcode";
            this.lblcode.Size = new System.Drawing.Size(41, 15);
            this.lblcode.TabIndex = 23;
            this.lblcode.Tag = "lbl_0102";
            this.lblcode.Text = "Code :";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(111, 295);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(446, 23);
            this.textBox1.TabIndex = 22;
            this.textBox1.Text = "dBm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 303);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 21;
            this.label1.Tag = "lbl_0106";
            this.label1.Text = "Units :";
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(436, 324);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(122, 27);
            this.buttonApply.TabIndex = 12;
            this.buttonApply.Tag = "btn_0101";
            this.buttonApply.Text = "---";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(272, 324);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(122, 27);
            this.buttonNew.TabIndex = 14;
            this.buttonNew.Tag = "btn_0100";
            this.buttonNew.Text = "---";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 15);
            this.label8.TabIndex = 20;
            this.label8.Tag = "Project";
            this.label8.Text = "Project :";
            // 
            // comboPrj
            // 
            this.comboPrj.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboPrj.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboPrj.FormattingEnabled = true;
            this.comboPrj.Location = new System.Drawing.Point(111, 35);
            this.comboPrj.Name = "comboPrj";
            this.comboPrj.Size = new System.Drawing.Size(446, 23);
            this.comboPrj.TabIndex = 19;
            this.comboPrj.SelectedIndexChanged += new System.EventHandler(this.comboPrj_SelectedIndexChanged);
            // 
            // textBoxNote
            // 
            this.textBoxNote.Enabled = false;
            this.textBoxNote.Location = new System.Drawing.Point(110, 266);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(446, 23);
            this.textBoxNote.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 269);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 15);
            this.label7.TabIndex = 17;
            this.label7.Tag = "lbl_0106";
            this.label7.Text = "Note :";
            // 
            // textBoxName
            // 
            this.textBoxName.Enabled = false;
            this.textBoxName.Location = new System.Drawing.Point(110, 133);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(446, 23);
            this.textBoxName.TabIndex = 16;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 15);
            this.label2.TabIndex = 15;
            this.label2.Tag = "lbl_0102";
            this.label2.Text = "Project name :";
            // 
            // textBoxProjectFileVersion
            // 
            this.textBoxProjectFileVersion.Location = new System.Drawing.Point(110, 3);
            this.textBoxProjectFileVersion.Name = "textBoxProjectFileVersion";
            this.textBoxProjectFileVersion.ReadOnly = true;
            this.textBoxProjectFileVersion.Size = new System.Drawing.Size(446, 23);
            this.textBoxProjectFileVersion.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 15);
            this.label6.TabIndex = 2;
            this.label6.Tag = "lbl_0100";
            this.label6.Text = "Version :";
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Enabled = false;
            this.textBoxCompany.Location = new System.Drawing.Point(111, 198);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(446, 23);
            this.textBoxCompany.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 15);
            this.label5.TabIndex = 6;
            this.label5.Tag = "lbl_0104";
            this.label5.Text = "Company :";
            // 
            // textBoxOperator
            // 
            this.textBoxOperator.Enabled = false;
            this.textBoxOperator.Location = new System.Drawing.Point(111, 233);
            this.textBoxOperator.Name = "textBoxOperator";
            this.textBoxOperator.Size = new System.Drawing.Size(446, 23);
            this.textBoxOperator.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 236);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 15);
            this.label3.TabIndex = 8;
            this.label3.Tag = "lbl_0105";
            this.label3.Text = "Operator :";
            // 
            // textBoxPlace
            // 
            this.textBoxPlace.Enabled = false;
            this.textBoxPlace.Location = new System.Drawing.Point(111, 164);
            this.textBoxPlace.Name = "textBoxPlace";
            this.textBoxPlace.Size = new System.Drawing.Size(446, 23);
            this.textBoxPlace.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 15);
            this.label4.TabIndex = 4;
            this.label4.Tag = "lbl_0103";
            this.label4.Text = "Place :";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(10, 33);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(146, 15);
            this.labelDescription.TabIndex = 10;
            this.labelDescription.Tag = "lbl_0107";
            this.labelDescription.Text = "Load a project to continue";
            // 
            // lblTitleMap
            // 
            this.lblTitleMap.AutoSize = true;
            this.lblTitleMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleMap.Location = new System.Drawing.Point(9, 13);
            this.lblTitleMap.Name = "lblTitleMap";
            this.lblTitleMap.Size = new System.Drawing.Size(140, 20);
            this.lblTitleMap.TabIndex = 16;
            this.lblTitleMap.Tag = "PRJ";
            this.lblTitleMap.Text = "Project Manager";
            // 
            // ctlEditPrj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblTitleMap);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlEditPrj";
            this.Size = new System.Drawing.Size(982, 558);
            this.Load += new System.EventHandler(this.ctlEditPrj_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxProjectFileVersion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCompany;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxOperator;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPlace;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboPrj;
        private System.Windows.Forms.Label lblTitleMap;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.Label lblcode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonDelete;
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using MainSolution;

namespace DralaDex
{
    /// <summary>
    /// Session dialog of the Grid and Map tabs. Set the public fields before showing it; after OK
    /// they hold the edited values. Results: OK = save, No = delete the loaded session (Delete
    /// button, edit only), Cancel = leave it as it is.
    /// </summary>
    public partial class EditProjectForm : Form
    {
        public Delegate_Log EditProjectFormLogCallback;
        public fMain reffMain { get; set; }
        public string descriptionLabel = "";
        public string sessionName = "";
        public string sessionLevel = "";
        /// <summary>
        /// Floor-plan image: full path of the chosen file (or the stored name when editing).
        /// </summary>
        public string imageString = "";
        public bool bImageChosen = false;
        public bool bImageUsed = false;
        private EditType editType;

        public EditProjectForm(EditType type)
        {
            InitializeComponent();
            editType = type;
        }

        private void EditProjectForm_Load(object sender, EventArgs e)
        {
            try
            {
                bool edit = (editType == EditType.Edit);
                // The Map tab sets prj_imageUsed before opening the dialog, the Grid tab clears it.
                bImageUsed = bImageUsed || GlobalVar.prj_imageUsed;

                labelDescription.Text = this.descriptionLabel;
                textBoxName.Text = this.sessionName;
                textBoxLevel.Text = this.sessionLevel;
                textBoxImage.Text = bImageChosen ? Path.GetFileName(this.imageString) : "";
                grpImage.Visible = bImageUsed;
                // the image of an existing session is not replaced (EditMapImage only renames)
                buttonImage.Enabled = !edit;
                buttonDelete.Visible = edit;

                label2.Text = reffMain.Traduci("Name", "lbl_0118") + ": ";
                label1.Text = reffMain.Traduci("Level", "msg_0016") + ": ";
                buttonCancel.Text = reffMain.Traduci("Cancel", "btn_0109");
                buttonApply.Text = reffMain.Traduci("Apply Settings", "btn_0110");
                this.ActiveControl = textBoxName;
            }
            catch (Exception Err)
            {
                Log("EditProjectForm (Load): " + Err.Message + "\n" + Err.StackTrace, "EXC");
            }
        }

        void Log(string line, string prefix)
        {
            EditProjectFormLogCallback(line, prefix);
        }

        private void buttonImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.imageString = dlg.FileName;
                    this.bImageChosen = true;
                    textBoxImage.Text = Path.GetFileName(dlg.FileName);
                }
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // As in EditAntenna, an empty name keeps the dialog open.
            if (textBoxName.Text.Trim() != "")
            {
                this.sessionName = textBoxName.Text.Trim();
                this.sessionLevel = textBoxLevel.Text.Trim();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(reffMain.Traduci("Name", "lbl_0118") + "?", reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(buttonDelete.Text + " \"" + this.sessionName + "\"?", reffMain.Traduci("Warning", "msg_0111"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.No;
                this.Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

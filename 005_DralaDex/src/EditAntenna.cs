/*
 * Edits one antenna's name, description and omni or directional type, plus a table of frequency
 * and offset points kept in GlobalVar.AntOffset_X and GlobalVar.AntOffset_Y. The caller sets the
 * public fields and reffMain before showing the form. The load handler copies those values into
 * the controls, translates the captions through reffMain.Traduci and fills the grid from the two
 * global arrays. The point buttons add, remove or clear grid rows, and each added row is sorted
 * into place by frequency. Apply writes the fields back, replaces both global arrays with the
 * grid's contents and closes with OK; Cancel closes with Cancel and changes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MainSolution;

namespace DralaDex
{
    public partial class EditAntenna : Form
    {
       /// <summary>
       /// Log invokes this delegate with no null check, so it must be assigned before any caught
       /// exception is logged.
       /// </summary>
       public Delegate_Log EditAntennaFormLogCallback;
        /// <summary>
        /// Load and Apply both call Traduci on this reference, so it must be set before the form is
        /// shown.
        /// </summary>
        public fMain reffMain { get; set; }
        public string descriptionLabel = "Edit Antenna";
        public string Ant_Name = "";
        public string Ant_Desc = "";
        public bool Ant_Omni = true;
        public EditAntenna()
        {
            InitializeComponent();
        }

        private void EditAntenna_Load(object sender, EventArgs e)
        {
            try
            {
                labelDescription.Text = this.descriptionLabel;
                textBoxName.Text = this.Ant_Name;
                textBoxDesc.Text = this.Ant_Desc;

                labelDescription.Text = reffMain.Traduci("Antenna Settings", "lbl_0117") + "..";
                label2.Text = reffMain.Traduci("Name", "lbl_0118") + ": ";
                label1.Text = reffMain.Traduci("Description", "lbl_0119") + ": ";
                label3.Text = reffMain.Traduci("Type", "key_0101");
                label20.Text = reffMain.Traduci("Offset", "key_0002");
                lblLevel.Text = reffMain.Traduci("Offset", "key_0002");
                radioOmni.Text = reffMain.Traduci("Omni Antenna", "key_0001");
                radioDirectional.Text = reffMain.Traduci("Directional Antenna", "key_0003");
                buttonCancel.Text = reffMain.Traduci("Cancel", "btn_0109");
                buttonApply.Text = reffMain.Traduci("Apply Settings", "btn_0110");
                btnClear.Text = reffMain.Traduci("Clear", "msg_0015");
                grpPoint.Text = reffMain.Traduci("Point", "lbl_0029");
                gridOffset.Columns[1].HeaderText = reffMain.Traduci("Frequency", "msg_0021") + "(Hz)";
                gridOffset.Columns[2].HeaderText = reffMain.Traduci("Offset", "key_0002") + "(dB)";

                // Ant_Omni decides which of the two radio buttons starts checked, and both are set
                // explicitly so the designer default cannot win.
                if (this.Ant_Omni == true)
                {
                    radioOmni.Checked = true;
                    radioDirectional.Checked = false;
                }
                else
                {
                    radioOmni.Checked = false;
                    radioDirectional.Checked = true;
                }
                gridOffset.ClearSelection();
                // Each row holds the index in the hidden first column, the frequency in the second
                // and the level with two decimals in the third. AntOffset_Y is read at the same
                // index as AntOffset_X, so it needs at least as many elements.
                for (int i = 0; i < GlobalVar.AntOffset_X.Length; i++)
                {
                    gridOffset.Rows.Add(new Object[] { i.ToString(), GlobalVar.AntOffset_X[i].ToString(),
                                    GlobalVar.AntOffset_Y[i].ToString("0.00")});
                }
                this.ActiveControl = textBoxName;       // make sure that the focus is on Caption field
            }
            catch (Exception Err)
            {
                string Log_line = "EditAntenna (Load): " + Err.Message + "\n" + Err.StackTrace;
                Log(Log_line, "EXC");
            }
        }

        void Log(string line, string prefix)
        {
            EditAntennaFormLogCallback(line, prefix);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // An empty name is rejected with a translated warning, and the form stays open with
            // nothing written back.
            if (textBoxName.Text != "")
            {
                this.Ant_Name = textBoxName.Text;
                this.Ant_Desc = textBoxDesc.Text;
                this.Ant_Omni = (radioOmni.Checked == true ? true : false);
                // Both global arrays are replaced by new ones sized to the grid, so an empty grid
                // leaves zero-length arrays. Only columns 1 and 2 are read; the hidden index
                // column is ignored.
                GlobalVar.AntOffset_X = new long[gridOffset.RowCount];
                GlobalVar.AntOffset_Y = new double[gridOffset.RowCount];
                int i = 0;
                foreach (DataGridViewRow r in gridOffset.Rows)
                {
                    GlobalVar.AntOffset_X[i] = Convert.ToInt64(r.Cells[1].Value);
                    GlobalVar.AntOffset_Y[i] = Convert.ToDouble(r.Cells[2].Value);
                    i++;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(reffMain.Traduci("Antenna parameter non correct!", "msg_0054"), reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception Err)
            {
                string Log_line = "AntennaProjectForm (CancelButton): " + Err.Message + "\n" + Err.StackTrace;
                Log(Log_line, "EXC");
            }
        }

        private void btnAddPoint_Click(object sender, EventArgs e)
        {
            try
            {
                // With the designer values, 392500000 Hz and a level of 0 produce the row "0",
                // "392500000", "0.00". The new row is appended at the end and then moved into
                // frequency order.
                long freq = Convert.ToInt64(numPointF.Value);
                double level = Convert.ToDouble(numPointL.Value);

                // Inserimento punto in tabella

                gridOffset.Rows.Add(new Object[] { "0", freq.ToString(), level.ToString("0.00") });
                gridOffset.Refresh();
                ReorderDataRows(this.gridOffset, 1);
            }
            catch (Exception Err)
            {
                string a = Err.Message;
            }
        }

        private void btnRemPoint_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridOffset.Rows.Count > 0)
                {
                    // The row of the first selected cell is removed. With no selection, dat[0]
                    // throws and the catch below discards the error.
                    DataGridViewSelectedCellCollection dat = gridOffset.SelectedCells;
                    
                    gridOffset.Rows.RemoveAt(dat[0].RowIndex);
                }
            }
            catch (Exception Err)
            {
                string a = Err.Message;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Svuotamento delle tabelle

                gridOffset.Rows.Clear();
            }
            catch (Exception Err)
            {
                string a = Err.Message;
            }
        }

        /// <summary>
        /// Insertion sort on column n, comparing values as doubles and moving whole rows cell by
        /// cell; the values are written back as strings. For frequencies 100, 300, 200: at i=2
        /// fLower is 200, row 1 (300) shifts down, 100 stops the scan, and the saved row lands at
        /// index 1, giving 100, 200, 300. If row i's value does not parse, the method returns and
        /// later rows stay unsorted.
        /// </summary>
        void ReorderDataRows(DataGridView grd, int n)
        {
            int i, k, j, pos;
            int max = grd.Rows.Count-1;
            double fLower = 0;

            try
            {

                for (i = 1; i <= max; i++)
                {
                    string[] row = new string[grd.Columns.Count];
                    for (k = 0; k < grd.Columns.Count; k++)
                        row[k] = Convert.ToString(grd.Rows[i].Cells[k].Value);

                    try
                    {
                        fLower = Convert.ToDouble(row[n]);
                        pos = i;
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    for (j = i - 1; j >= 0 && Convert.ToDouble(grd.Rows[j].Cells[n].Value) > fLower; j--)
                    {
                        for (k = 0; k < grd.Columns.Count; k++)
                            grd.Rows[j + 1].Cells[k].Value = grd.Rows[j].Cells[k].Value;
                    }

                    // When no earlier row was greater, j+1 equals pos and the row is already in
                    // place, so nothing is written back.
                    if (pos != j + 1)
                    {
                        for (k = 0; k < grd.Columns.Count; k++)
                            grd.Rows[j + 1].Cells[k].Value = row[k];
                    }
                }
            }
            catch (System.SystemException ex)
            {
                String aa = ex.Message;
            }
        }

        /// <summary>
        /// Runs the same sort on the frequency column. The button is created hidden in the
        /// designer.
        /// </summary>
        private void btnOrderRow_Click(object sender, EventArgs e)
        {
            ReorderDataRows(this.gridOffset, 1);
        }
    }
}

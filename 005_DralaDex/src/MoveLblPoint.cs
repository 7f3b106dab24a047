using System;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// Chooses where the label of a map point is drawn (tblEventi.LblPositionMap, ctlMappa).
    /// indexPosition, valid after an OK result, goes clockwise around the point starting on its
    /// right: 0 right (the default of an empty value), 1 bottom-right, 2 bottom, 3 bottom-left,
    /// 4 left, 5 top-left, 6 top, 7 top-right.
    /// </summary>
    public partial class MoveLblPoint : Form
    {
        public int indexPosition;
        private fMain reffMain;
        private RadioButton[] radioPos;

        public MoveLblPoint(fMain refMain, int position)
        {
            InitializeComponent();
            reffMain = refMain;
            radioPos = new RadioButton[] { radioR, radioBR, radioB, radioBL, radioL, radioTL, radioT, radioTR };
            // values outside 0..7 (older rows) show as the default position
            indexPosition = (position >= 0 && position < radioPos.Length) ? position : 0;
            radioPos[indexPosition].Checked = true;

            buttonCancel.Text = reffMain.Traduci("Cancel", "btn_0109");
            buttonApply.Text = reffMain.Traduci("Apply Settings", "btn_0110");
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            indexPosition = Array.FindIndex(radioPos, r => r.Checked);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

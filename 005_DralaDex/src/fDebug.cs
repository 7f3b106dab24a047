using MainSolution;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// Window listing the hardware debug lines (GlobalVar.dbgHw) that fMain.PrintDebug hands over.
    /// Closing it, by the user or by fMain.CloseFormDebug, calls the interface's close callback.
    /// </summary>
    public partial class fDebug : Form
    {
        private DebugFormInterface formInterface;
        private delegate void SetTxtDebugStatusDelegate(List<string> lines);

        public fDebug(DebugFormInterface fintrf)
        {
            InitializeComponent();
            this.formInterface = fintrf;
        }

        /// <summary>
        /// Appends the lines at the end of the list. From another thread it waits for the UI thread,
        /// because the caller clears the list right after; errors after the form is gone are ignored.
        /// </summary>
        public void SetTxtDebugStatusCb(List<string> lines)
        {
            if (listDebug.InvokeRequired)
            {
                var d = new SetTxtDebugStatusDelegate(SetTxtDebugStatusCb);
                try { Invoke(d, new object[] { lines }); } catch (Exception) { }
            }
            else
            {
                if (lines.Count == 0) return;
                listDebug.BeginUpdate();
                foreach (string s in lines.ToArray())
                    listDebug.Items.Add(s);
                listDebug.EndUpdate();
                listDebug.TopIndex = listDebug.Items.Count - 1;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            listDebug.Items.Clear();
        }

        private void fDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            formInterface._swClose();
        }
    }
}

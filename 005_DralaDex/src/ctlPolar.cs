using MainSolution;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace DralaDex
{
    /// <summary>
    /// Diagram tab (PM): polar diagram of the loaded panorama session. The strongest channels
    /// (GlobalVar.DiagramViewLine, ranked by omni level) are drawn with their channel power per
    /// bearing, each in its colour of polarPlot.colorlist, on a relative or absolute axis
    /// (GlobalVar.DiagramRelative). Both settings are saved per session through
    /// fMain.SaveDBsessionvar. The table below lists what fMain.GenerateDiagramTable returned.
    /// </summary>
    public partial class ctlPolar : UserControl
    {
        /// <summary>
        /// Must be set before InitTraduzioni, LoadPolarSession or any handler runs.
        /// </summary>
        public fMain reffMain { get; set; }

        /// <summary>
        /// While true, the setting controls do not save or reload.
        /// </summary>
        private bool InLoad = false;

        public ctlPolar()
        {
            InitializeComponent();
            // GenerateDiagramTable gives each shown line a colour of the list, so the count is
            // capped at its length.
            numTop.Maximum = polarPlot.colorlist.Length;
        }

        public void InitTraduzioni()
        {
            groupDiagram.Text = reffMain.Traduci("Diagram");
            lblTop.Text = reffMain.Traduci("Top channels");
            chkRelative.Text = reffMain.Traduci("Relative axis");
            chkMCCH.Text = reffMain.Traduci("Only MCCH");
        }

        /// <summary>
        /// Sets up a plot for the session diagram: one empty (NaN) series per shown channel over
        /// the bearings 0..360 in steps of CP_StepDeg (the CP columns of GenerateDiagramTable),
        /// the colour list of polarPlot, and the axis mode of DiagramRelative with the range taken
        /// from the data (Start_dB = Stop_dB).
        /// </summary>
        public void InitPlotDeg(ref EvrivexPolarPlot plot)
        {
            int cols = 359 / GlobalVar.CP_StepDeg.UiVal + 1;
            int rows = Math.Min(Math.Max(GlobalVar.DiagramViewLine.UiVal, 0), polarPlot.colorlist.Length);
            plot.colorlist = (Color[])polarPlot.colorlist.Clone();
            plot.Font = polarPlot.Font;
            plot.RelativeGraph = GlobalVar.DiagramRelative;
            plot.Start_dB = 0;
            plot.Stop_dB = 0;
            plot.VectorDBmulti = new double[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++) plot.VectorDBmulti[r, c] = double.NaN;
        }

        /// <summary>
        /// GenerateDiagramTable reads the session in GlobalVar.IDloadSessione (the id fMain passes
        /// here) and also rebuilds fMain.LISTpol, the colour and LAC lists of the polar report.
        /// </summary>
        public void LoadPolarSession(long idSessione)
        {
            try
            {
                InLoad = true;
                numTop.Value = Math.Max(numTop.Minimum, Math.Min(numTop.Maximum, GlobalVar.DiagramViewLine.UiVal));
                chkRelative.Checked = GlobalVar.DiagramRelative;
                InLoad = false;

                InitPlotDeg(ref polarPlot);
                DataTable tab = idSessione > 0 ? reffMain.GenerateDiagramTable(chkMCCH.Checked) : null;
                if (tab != null)
                {
                    // Rows come sorted by omni level, strongest first. A bearing without a
                    // measurement stays NaN and leaves a gap in the line.
                    int step = GlobalVar.CP_StepDeg.UiVal;
                    for (int r = 0; r < polarPlot.VectorDBmulti.GetLength(0) && r < tab.Rows.Count; r++)
                        for (int c = 0; c < polarPlot.VectorDBmulti.GetLength(1); c++)
                        {
                            object v = tab.Rows[r]["CP" + (c * step) + "°"];
                            if (v != DBNull.Value) polarPlot.VectorDBmulti[r, c] = Convert.ToDouble(v);
                        }
                }
                gridDiagram.DataSource = tab;
                if (tab != null) gridDiagram.Columns["MCCH,TCH"].SortMode = DataGridViewColumnSortMode.NotSortable;
                polarPlot.Refresh();
            }
            catch (Exception ex)
            {
                InLoad = false;
                string ss = "ctlPolar (LoadPolarSession): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "Main");
            }
        }

        /// <summary>
        /// The first cell of each plotted row takes the colour of its line.
        /// </summary>
        private void gridDiagram_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < gridDiagram.Rows.Count && i < polarPlot.VectorDBmulti.GetLength(0); i++)
            {
                gridDiagram.Rows[i].Cells[0].Style.BackColor = polarPlot.colorlist[i];
                gridDiagram.Rows[i].Cells[0].Style.SelectionBackColor = polarPlot.colorlist[i];
            }
        }

        private void numTop_ValueChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            GlobalVar.DiagramViewLine.UiVal = (int)numTop.Value;
            reffMain.SaveDBsessionvar();
            LoadPolarSession(GlobalVar.IDloadSessione);
        }

        /// <summary>
        /// The axis mode only changes how the plot draws the data it has, so nothing is reloaded.
        /// </summary>
        private void chkRelative_CheckedChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            GlobalVar.DiagramRelative = chkRelative.Checked;
            reffMain.SaveDBsessionvar();
            polarPlot.RelativeGraph = GlobalVar.DiagramRelative;
            polarPlot.Refresh();
        }

        private void chkMCCH_CheckedChanged(object sender, EventArgs e)
        {
            if (!InLoad) LoadPolarSession(GlobalVar.IDloadSessione);
        }
    }
}

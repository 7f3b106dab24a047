/*
 * Shows session measurements in gridPAN and picks its layout and data by GlobalVar.refApp: SV
 * builds a checkable channel list for a scan list, while PM, IHC and FM show report tables. A
 * session chosen in comboSession goes to LoadDBSessione, which reads project and session rows from
 * SQLite and then rebuilds the grid; GlobalVar.ReloadSession forces that rebuild even for the same
 * session. Shared state lives in GlobalVar statics and in the flags InLoad, comboPrjInLoad,
 * deepsearch and modeEXPcombo, which keep handlers quiet during loads and track the IHC filter.
 * Scan results from other threads reach the grid through the Delegate methods, which use Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainSolution;
using DralaDex;
using DataAccessLayer;
using System.Threading.Tasks;
using System.Diagnostics;
using static DralaDex.ctlGrid;
using Label = System.Windows.Forms.Label;
using CustomExtensions;

namespace DralaDex
{
    public partial class ctlGrid : UserControl
    {
        /// <summary>
        /// Main form that every loader and handler calls through; ctlGrid_Load dereferences it, so
        /// it has to be assigned before the control is first shown.
        /// </summary>
        public fMain reffMain { get; set; }
        /// <summary>
        /// True only while CaricaTutteSessioni rebinds comboSession; the rebind raises
        /// SelectedIndexChanged, and comboSession_SelectedIndexChanged returns early on this flag,
        /// so the rebind itself loads no session.
        /// </summary>
        private bool comboPrjInLoad = false;
        /// <summary>
        /// Set by IHCexpertGrid once a filtered table is shown, and cleared by
        /// ExpertSearchMaxCPonDB and SearchBestLAC; while it is true gridPAN_CellClick ignores
        /// clicks, so a filtered view cannot be filtered again.
        /// </summary>
        bool deepsearch = false;
        /// <summary>
        /// Which column the IHC filter combo holds values for: 1 LAC, 2 MainCH, 3 frequency, -1
        /// none. gridPAN_CellClick sets it, comboFilter_SelectedIndexChanged picks its query from
        /// it and btnBackTab_Click resets it.
        /// </summary>
        int modeEXPcombo = -1;
        /// <summary>
        /// Guard for handlers that would reload data: the chkMCCH, checkMCCH, chkAVGcp and comboAnt
        /// handlers do nothing while it is true. It starts true, is set true around the antenna and
        /// session loading in ctlGrid_Load and InitComboAntenna and around InitGridSpectralView,
        /// and is set false at the end of each.
        /// </summary>
        bool InLoad = true;

        
        
        /// <summary>
        /// Per-column-group tooltip texts, filled through ref by GeneratePANexpertReport in
        /// LoadPanTest and read by RefreshPanGrid. IHCbestServer declares its own local array with
        /// this name, so it leaves this field unchanged.
        /// </summary>
        string[] ToolTipGrid = new string[1];
        public ctlGrid()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Runs when the control loads. The antenna combo is filled and the saved antenna restored
        /// while InLoad is set, so comboAnt_SelectedIndexChanged neither overwrites
        /// GlobalVar.IDantennaSelected nor calls InitControls2 while the list is built.
        /// </summary>
        private void ctlGrid_Load(object sender, EventArgs e)
        {
            InLoad = true;
            reffMain.CaricaTutteAntenne(ref comboAnt);
            // An antenna ID above 0 means one was chosen before; it is restored by its display
            // name rather than by its ID.
            if (GlobalVar.IDantennaSelected > 0)
            {
                comboAnt.Text = GlobalVar.AntennaName;
            }
            InitLoadSessioni();
            InLoad = false;
        }
        /// <summary>
        /// The session list is loaded in PM and SV; other modes keep the session set by InitGridCtl.
        /// </summary>
        private void InitLoadSessioni()
        {
            try
            {
                if (GlobalVar.refApp == "PM" || GlobalVar.refApp == "SV")
                {
                    CaricaTutteSessioni();
                    if (GlobalVar.IDloadSessione > 0)
                    {
                        // When this changes the selected index, the resulting
                        // comboSession_SelectedIndexChanged loads the stored session;
                        // comboPrjInLoad is already false again here, so that handler does not
                        // skip it.
                        comboSession.SelectedValue = (int)GlobalVar.IDloadSessione;
                    }
                }
            }
            catch(Exception e1) 
            {
                // Errors from this step are caught and neither shown nor logged.
                string errorMessage = e1.Message;
            }
        }
        /// <summary>
        /// Applies translated captions; Traduci takes the fallback text and a translation key. It
        /// also rebuilds comboModeGrid, so calling it changes the mode combo's selection as well as
        /// its texts.
        /// </summary>
        public void InitTraduzioni()
        {
            lblTitlePan.Text = reffMain.Traduci("Panorama Measurement", "lbl_0110");
            buttonNew.Text = reffMain.Traduci("New Session", "btn_0104");
            buttonEdit.Text = reffMain.Traduci("Edit Session", "btn_0105");
            btn_PrevDeg.Text = "<-\n" + reffMain.Traduci("Prev Degree", "btn_0106");
            btn_NextDeg.Text = "->\n" + reffMain.Traduci("Next Degree", "btn_0107");

            radioAverage.Text = reffMain.Traduci("Best Average", "msg_0026");
            radioCoverage.Text = reffMain.Traduci("Best Coverage above the threshold", "msg_0027");
            radiochkAll.Text = reffMain.Traduci("Check All", "msg_0041");
            radioUncheckAll.Text = reffMain.Traduci("Uncheck All", "msg_0040");
            // Only the word is translated and the count is appended, so both radios share one key.
            radioBest10.Text = reffMain.Traduci("Best", "msg_0042") + " 10";
            radioBest20.Text = reffMain.Traduci("Best", "msg_0042") + " 20";
            btnSetList.Text = reffMain.Traduci("SET SCAN LIST", "msg_0043");

            groupReceiver.Text = reffMain.Traduci("Receiver", "msg_0078");

            radioAllCH.Text = reffMain.Traduci("All CH", "msg_0091");
            radioDecodedCH.Text = reffMain.Traduci("Decoded CH", "msg_0092");
            lblNumDecoded.Text= reffMain.Traduci("Number of Decoded", "msg_0047");
            // The mode list depends on the session: with GlobalVar.SessionBWextraTetraCounter
            // equal to 0 both modes are offered and ModeGridIdx picks the entry (true gives Best
            // Server at index 0); otherwise only Best Channel Power is listed, at index 0.
            comboModeGrid.Items.Clear();
            if(GlobalVar.SessionBWextraTetraCounter==0)
            { 
            comboModeGrid.Items.Add(reffMain.Traduci("Best Server", "msg_0084"));
            comboModeGrid.Items.Add(reffMain.Traduci("Best Channel Power", "msg_0085"));
                // After Items.Clear the index is -1, so each SelectedIndex assignment here is a
                // change and raises comboModeGrid_SelectedIndexChanged, which in IHC and FM
                // rebuilds the grid through InitSearchIHC.
                if (GlobalVar.ModeGridIdx) comboModeGrid.SelectedIndex = 0;
                else comboModeGrid.SelectedIndex = 1;
            }
            else
            {
                comboModeGrid.Items.Add(reffMain.Traduci("Best Channel Power", "msg_0085"));
                comboModeGrid.SelectedIndex = 0;
            }
            gropModePan.Text = reffMain.Traduci("Display", "msg_0093");
            lblSelAntenna.Text = reffMain.Traduci("Antenna", "key_0100");
            SetProjectInformationLabel();
        }
        /// <summary>
        /// Prepares the panorama layout before each session load, since LoadDBSessione calls it
        /// first: it hides the SV panel and the mode combo, copies MCCHsearch and PANavgCP into the
        /// display checkboxes and sets GlobalVar.SelectedReceiver back to 0.
        /// </summary>
        private void InitSearchPan()
        {
            lblIHCEXP.Visible = true;
            panelSV.Visible= false;
            comboModeGrid.Visible = false;
            // Assigning Checked raises the checkbox handler only when the value changes; those
            // handlers reload the session unless InLoad is true.
            checkMCCH.Checked= GlobalVar.MCCHsearch;
            chkAVGcp.Checked= GlobalVar.PANavgCP;
            GlobalVar.SelectedReceiver =0;
        }
        /// <summary>
        /// Chooses the IHC/FM view by comparing selval with the translated mode names, so it must
        /// use the same Traduci keys as InitTraduzioni; text matching neither name only changes the
        /// visibility of lblIHCEXP, panelSV and comboModeGrid.
        /// </summary>
        public void InitSearchIHC(string selval)
        {
            lblIHCEXP.Visible = true;
            panelSV.Visible = false;
            comboModeGrid.Visible = true;
            if (selval == reffMain.Traduci("Best Server", "msg_0084"))
            {
                GlobalVar.ModeGridIdx = true;

                // Best Server starts from the first threshold in IHC_sogliaMap, which is shown in
                // txt_dBcoverage so it can be edited and applied with Enter.
                GlobalVar.IHCcoveragedB = GlobalVar.IHC_sogliaMap[0].UiVal;
                txt_dBcoverage.Text = GlobalVar.IHCcoveragedB.ToString();
                panelexp.Visible = false;
                lblIHCEXP.Visible = true;
                panelnormal.Visible = true;
                // Moved into the strip below comboModeGrid; panelexp and panelSV are placed at the
                // same point.
                panelnormal.Location = new Point(3, 47);
                IHCbestServer();
            }
            else if (selval == reffMain.Traduci("Best Channel Power", "msg_0085"))
            {
                GlobalVar.ModeGridIdx = false;
                panelexp.Visible = false;
                panelnormal.Visible = false;
                lblIHCEXP.Visible = true;
                // panelexp stays hidden here; gridPAN_CellClick shows it at this position once a
                // LAC, MainCH or CH cell is clicked.
                panelexp.Location = new Point(3, 47);
                ExpertSearchMaxCPonDB();
            }
        }
        /// <summary>
        /// Builds the SV view, a channel grid with a Scan List checkbox column. InLoad stays true
        /// throughout, so the chkMCCH assignment below does not rerun SearchBestLAC through its
        /// handler.
        /// </summary>
        public void InitGridSpectralView()
        {
            InLoad=true;
            panelexp.Visible = false;
            panelnormal.Visible = false;
            lblIHCEXP.Visible = false;
            panelSV.Location = new Point(3, 47);
            panelSV.Visible = true;
            comboModeGrid.Visible = false;
            // chkMCCH is the inverse of MCCHsearch: checked ("MCCH+TCH") means MCCHsearch is
            // false.
            chkMCCH.Checked = !GlobalVar.MCCHsearch;

            SearchBestLAC();
            // SearchBestLAC inserts a fresh, unchecked chk column, so the check pattern chosen by
            // the radios has to be applied again after every rebuild.
            if (radiochkAll.Checked) ChekAll(true);
            else if (radioUncheckAll.Checked) ChekAll(false);
            else if (radioBest10.Checked) searchBestLAC(10);
            else if(radioBest20.Checked) searchBestLAC(20);
            InLoad = false;
        }
        /// <summary>
        /// Lays out the control for the application mode and restores that mode's last session. PM
        /// shows the left session and antenna panel, IHC and FM the top filter panel instead, and
        /// SV both. ReloadSession makes the next LoadDBSessione reload even the same session ID.
        /// </summary>
        public void InitGridCtl()
        {
            try
            {   
                switch (GlobalVar.refApp)
                {
                    case "IHC":
                    case "FM":
                        splitContainer1.Panel1Collapsed = true;
                        splitContainer2.Panel1Collapsed = false;
                        gridPAN.Dock = DockStyle.Fill;
                        break;
                    case "PM":
                        // PM starts with an empty BufferTetraScan each time it is laid out.
                        GlobalVar.BufferTetraScan.Clear();
                        GlobalVar.IDloadSessione = GlobalVar.sessione_LastLoadedPAN;
                        GlobalVar.session_name = GlobalVar.session_namePAN;                        
                        gridPAN.Dock = DockStyle.Fill;
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer2.Panel1Collapsed = true;
                        // Updates the degree label for the restored antenna settings.
                        UpdateButtonDeg();
                        break;
                    case "SV":
                        GlobalVar.IDloadSessione = GlobalVar.sessione_LastLoadedSV;
                        GlobalVar.session_name = GlobalVar.session_nameSV;
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer2.Panel1Collapsed = false;
                        gridPAN.Dock = DockStyle.Fill;
                        break;
                }
                GlobalVar.ReloadSession = true;
                gridPAN.DoubleBuffered(true);
            }
            catch(Exception e1) 
            {
                // Layout errors are caught and not reported.
                string errorMessage = e1.Message;
            }
        }
        /// <summary>
        /// Counterpart of InitGridCtl: stores the current session ID and name into the PM or SV
        /// slot so that InitGridCtl can restore them when that mode is shown again. IHC and FM have
        /// no slot of their own and keep the shared values.
        /// </summary>
        public void SaveReferenceCtlGrid()
        {
            switch (GlobalVar.refApp)
            {
                case "PM":
                    GlobalVar.sessione_LastLoadedPAN = GlobalVar.IDloadSessione;
                    GlobalVar.session_namePAN = GlobalVar.session_name;
                    break;
                case "SV":
                    GlobalVar.sessione_LastLoadedSV = GlobalVar.IDloadSessione;
                    GlobalVar.session_nameSV = GlobalVar.session_name;
                    break;
            }
        }
        /// <summary>
        /// Clears the selection from any thread: off the UI thread it calls itself again through
        /// ClearGridCb, and any exception from Invoke, for example when the control's handle no
        /// longer exists, is caught and dropped.
        /// </summary>
        public void ClearSelectGrid()
        {
            if (gridPAN.InvokeRequired)
            {
                ClearGridCb d = new ClearGridCb(ClearSelectGrid);
                try { this.Invoke(d); } catch (Exception) { }
            }
            else
            {
                gridPAN.ClearSelection();
                gridPAN.Refresh();
            }
        }
        /// <summary>
        /// Selects row idx from any thread, marshalling through SelGridCb as ClearSelectGrid does.
        /// With selected true it also scrolls that row to the top and repaints. An idx outside the
        /// rows throws, and the outer catch drops it.
        /// </summary>
        public void SelectGrid(int idx, bool selected)
        {
            try
            {

                if (gridPAN.InvokeRequired)
                {
                    SelGridCb d = new SelGridCb(SelectGrid);
                    try { this.Invoke(d, new object[] { idx, selected }); } catch (Exception) { }
                }
                else
                {
                    gridPAN.ClearSelection();
                    gridPAN.Rows[idx].Selected = true;
                    if (selected)
                    {
                        gridPAN.FirstDisplayedScrollingRowIndex = idx;
                        gridPAN.Refresh();
                    }
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        /// Adds or updates one TETRA decode result; Invoke blocks the calling thread until the UI
        /// thread has run the block. Rows are keyed by channel number in column 0: FreqScan is
        /// scaled by 1.0e-6, turned into a channel by GlobalVar.CalculateChannel, and
        /// SearchIndexTetraChannelGrid looks for a row with that channel.
        /// </summary>
        public void AddTetragridDelegate(MainSolution.TetraInfo tetraInf)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    gridPAN.ClearSelection();
                    int chapp = GlobalVar.CalculateChannel(tetraInf.FreqScan * 1.0e-6);
                    int idx = SearchIndexTetraChannelGrid(chapp);
                    if (idx >= 0)
                    {
                        // Columns 0 to 2 (channel, scan frequency, level) are written only when
                        // the row is created; an update rewrites the six main-cell fields in
                        // columns 3 to 8, so the level keeps its first value.
                        int ii = 3;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._dl_freq.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._ul_freq.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._main_carrier.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._mcc.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._mnc.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._la.ToString(); ii++;
                        // The 32 neighbour carriers fill columns 9 to 40, so the grid needs at
                        // least 41 columns and neighbours._main_carrier at least 32 entries.
                        for (int n = 0; n < 32; n++)
                        {
                            gridPAN.Rows[idx].Cells[9 + n].Value = tetraInf.neighbours._main_carrier[n].ToString();
                        }
                        gridPAN.Rows[gridPAN.RowCount - 1].Selected = true;
                    }
                    else
                    {
                        string cha = Convert.ToString(chapp);
                        // A new row gets 41 values in column order: channel text, FreqScan, level
                        // with one decimal, the six main fields, then neighbours 0 to 31.
                        gridPAN.Rows.Add(cha, tetraInf.FreqScan.ToString(), tetraInf.LEV.ToString("0.0"), tetraInf.main._dl_freq.ToString(), tetraInf.main._ul_freq.ToString(), tetraInf.main._main_carrier.ToString(), tetraInf.main._mcc.ToString(), tetraInf.main._mnc.ToString(), tetraInf.main._la.ToString(), tetraInf.neighbours._main_carrier[0].ToString(), tetraInf.neighbours._main_carrier[1].ToString(), tetraInf.neighbours._main_carrier[2].ToString(), tetraInf.neighbours._main_carrier[3].ToString(), tetraInf.neighbours._main_carrier[4].ToString(), tetraInf.neighbours._main_carrier[5].ToString(), tetraInf.neighbours._main_carrier[6].ToString(), tetraInf.neighbours._main_carrier[7].ToString(), tetraInf.neighbours._main_carrier[8].ToString(), tetraInf.neighbours._main_carrier[9].ToString(), tetraInf.neighbours._main_carrier[10].ToString(), tetraInf.neighbours._main_carrier[11].ToString(), tetraInf.neighbours._main_carrier[12].ToString(), tetraInf.neighbours._main_carrier[13].ToString(), tetraInf.neighbours._main_carrier[14].ToString(), tetraInf.neighbours._main_carrier[15].ToString(), tetraInf.neighbours._main_carrier[16].ToString(), tetraInf.neighbours._main_carrier[17].ToString(), tetraInf.neighbours._main_carrier[18].ToString(), tetraInf.neighbours._main_carrier[19].ToString(), tetraInf.neighbours._main_carrier[20].ToString(), tetraInf.neighbours._main_carrier[21].ToString(), tetraInf.neighbours._main_carrier[22].ToString(), tetraInf.neighbours._main_carrier[23].ToString(), tetraInf.neighbours._main_carrier[24].ToString(), tetraInf.neighbours._main_carrier[25].ToString(), tetraInf.neighbours._main_carrier[26].ToString(), tetraInf.neighbours._main_carrier[27].ToString(), tetraInf.neighbours._main_carrier[28].ToString(), tetraInf.neighbours._main_carrier[29].ToString(), tetraInf.neighbours._main_carrier[30].ToString(), tetraInf.neighbours._main_carrier[31].ToString());
                        gridPAN.Rows[gridPAN.RowCount-2].Selected = true;
                        gridPAN.FirstDisplayedScrollingRowIndex = gridPAN.RowCount - 1;
                    }
                    gridPAN.Refresh();
                }
                catch (Exception e1)
                {
                    // Failures, including a grid with too few columns, are logged with the EXC
                    // tag; cells written before the failure keep their new values.
                    string errorMessage = "ctlGrid (AddTetragridDelegate): " + e1.Message + "\n" + e1.StackTrace;
                    reffMain.Log(errorMessage, "EXC");
                }
            }));
        }
        /// <summary>
        /// Like AddTetragridDelegate but never adds a row: a channel with no row only changes the
        /// selection. It also runs synchronously on the UI thread.
        /// </summary>
        public void UpdateTetragridDelegate(MainSolution.TetraInfo tetraInf)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    gridPAN.ClearSelection();
                    int chapp = GlobalVar.CalculateChannel(tetraInf.FreqScan * 1.0e-6);
                    int idx = SearchIndexTetraChannelGrid(chapp);
                    int ii = 3;
                    if (idx >= 0)
                    {
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._dl_freq.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._ul_freq.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._main_carrier.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._mcc.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._mnc.ToString(); ii++;
                        gridPAN.Rows[idx].Cells[ii].Value = tetraInf.main._la.ToString(); ii++;
                        for (int n = 0; n < 32; n++)
                        {
                            gridPAN.Rows[idx].Cells[9 + n].Value = tetraInf.neighbours._main_carrier[n].ToString();
                        }
                    }                                                               
                    // Selects the last row whether or not a row was updated; on an empty grid the
                    // index is -1, which throws and is logged.
                    gridPAN.Rows[gridPAN.RowCount - 1].Selected = true;
                    gridPAN.Refresh();
                }
                catch (Exception e1)
                {
                    string errorMessage = "ctlGrid (UpdateTetragridDelegate): " + e1.Message + "\n" + e1.StackTrace;
                    reffMain.Log(errorMessage, "EXC");
                }
            }));
        }
        /// <summary>
        /// Linear search of column 0 for tetrach, returning the first matching row index or -1.
        /// Convert.ToInt32 turns an empty cell into 0, so channel 0 matches an empty cell; text
        /// that cannot convert throws, which is logged and ends the search with -1 even if a later
        /// row would match.
        /// </summary>
        private int SearchIndexTetraChannelGrid(int tetrach)
        {
            int ret = -1;
            try
            {
                for (int t = 0; t < gridPAN.Rows.Count; t++)
                {
                    int ii = 0;
                    int val = Convert.ToInt32(gridPAN.Rows[t].Cells[ii].Value);
                    if (val == tetrach)
                    {
                        ret = t;
                        break;
                    }
                }
            }
            catch (Exception e1)
            {
                string errorMessage = "ctlGrid (SearchIndexTetraChannelGrid): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "EXC");
            }
            return ret;
        }
        /// <summary>
        /// Builds the CP countdown text and puts it on lblCPTime. The total comes from CP_TimeList
        /// at index CP_Time.UiVal, in whole seconds. When not running it shows the total, for
        /// example 5 gives "CP 05.0s"; tenths are Milliseconds / 100 with integer division.
        /// </summary>
        public string UpbatelblTimerCP(TimeSpan ts, bool _isrun)
        {
            TimeSpan _cpTimers = new TimeSpan(0, 0, GlobalVar.CP_TimeList[GlobalVar.CP_Time.UiVal]);
            string retstr = string.Format("CP {0:00}.{1:0}s", _cpTimers.Seconds, _cpTimers.Milliseconds / 100);
            if (_isrun)
            {
                // When running, ts is the elapsed time: total 5 s and elapsed 1.7 s leave 3.3 s,
                // shown as "CP 03.3s". Elapsed 5.3 s leaves -0.3 s, whose Milliseconds part is
                // -300, so the label reads "Wait scan...".
                TimeSpan _tsCP = _cpTimers - ts;
                int val = (_tsCP.Milliseconds / 100);

                if (_tsCP.Milliseconds >= 0)
                {
                    retstr = string.Format("CP {0:00}.{1:0}s", _tsCP.Seconds, val);
                }
                else retstr = "Wait scan...";
            }
            lblCPTime.Text = retstr;

            return retstr;

        }
        /// <summary>
        /// Binds comboSession to the sessions of the current application and project that are not
        /// marked eliminated; GetValuesForComboSQLite also receives the translated "- SELECT -"
        /// text, and buttonEdit_Click treats index 0 as no session. comboPrjInLoad is set for the
        /// whole rebind and cleared in finally, even when the query fails.
        /// </summary>
        private void CaricaTutteSessioni()
        {
            try
            {
                comboPrjInLoad = true;
                using (DALUtility dd = new DALUtility())
                {
                    string idApp= reffMain.findIDSysApplicazione();
                    string qrystring = "SELECT idSessione AS ID, dscSessione AS valore FROM tblSessioni where idSysApplicazione = " + idApp.ToString() 
                        + " and idProgetti=" + GlobalVar.IDloadProject.ToString() + " and eliminated = 0";
                    comboSession.DataSource = dd.GetValuesForComboSQLite(MainSolution.GlobalVar.DBlist[GlobalVar._idxDBlist]._path, qrystring, true, reffMain.Traduci("- SELECT -", "msg_0077"));
                    GlobalVar.SetMembersCombo(comboSession);
                }
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box, and the combo keeps its previous contents.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                comboPrjInLoad = false;
            }
        }
        /// <summary>
        /// Builds the Best Server table from GenerateIHBestServerMCCHReport. The grid is hidden
        /// during the rebuild and shown again in finally, even after an error. When
        /// GlobalVar.SessionBWextraTetraCounter is not 0 no report is made: the grid stays empty
        /// and only the title changes.
        /// </summary>
        public void IHCbestServer()
        {           
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                gridPAN.Visible = false;
                gridPAN.DataSource = null;
                gridPAN.Columns.Clear();
                gridPAN.Refresh();
                // Local tooltip array, one entry per report row; it shadows the ToolTipGrid field.
                string[] ToolTipGrid = new string[1];
                int[] idxTetraBwLAC = new int[1];

                if (GlobalVar.SessionBWextraTetraCounter == 0)
                {

                    DataTable dt = reffMain.GenerateIHBestServerMCCHReport(ref ToolTipGrid, ref idxTetraBwLAC);
                    if (dt != null)
                    {
                        gridPAN.DataSource = dt;
                        int cnt = 0;
                        int num = dt.Rows.Count;
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["ID"] != null)
                            {
                                gridPAN.Rows[cnt].Selected = false;

                                Color ccRow = Color.White;                                
                                // Each row keeps the report's ID in the cell Tag and shows a
                                // descending rank instead: with 3 rows the IDs read 3, 2, 1 from
                                // top to bottom. ToolTipGrid needs one entry per row; a shorter
                                // array throws and is logged.
                                gridPAN.Rows[cnt].Cells["ID"].Tag = gridPAN.Rows[cnt].Cells["ID"].Value;
                                gridPAN.Rows[cnt].Cells["ID"].ToolTipText = ToolTipGrid[cnt];
                                gridPAN.Rows[cnt].Cells["ID"].Value = num;
                                // Colours every cell from column 1 up to, but not including, the
                                // last column by the number found in its text, via FindColorPoint;
                                // a cell with no number keeps its default colour.
                                for (int i = 1; i < gridPAN.Rows[cnt].Cells.Count - 1; i++)
                                {
                                    if (gridPAN.Rows[cnt].Cells[i].Value != null)
                                    {
                                        string s = gridPAN.Rows[cnt].Cells[i].Value.ToString();
                                        string s1 = "";
                                        if (GlobalVar.ExtractNumFromString(s, out s1))
                                        {
                                            double valEVM = Convert.ToDouble(s1);
                                            ccRow = GlobalVar.FindColorPoint(valEVM);
                                            gridPAN.Rows[cnt].Cells[i].Style.BackColor = ccRow;
                                        }
                                    }
                                }
                                cnt++;
                                num--;
                            }
                        }
                        // A narrow rank column, and a wide last column, which the colouring loop
                        // skips.
                        gridPAN.Columns[0].Width = 40;
                        gridPAN.Columns[dt.Columns.Count - 1].Width = 180;

                    }


                }
                // The title follows IHCbestServerMode: 0 for the average (radioAverage), 1 for
                // coverage above the threshold (radioCoverage).
                if (GlobalVar.IHCbestServerMode == 0) lblIHCTitle.Text = reffMain.Traduci("BEST SERVER (MCCH) BASED ON BETTER AVERAGE", "msg_0023") + " (" + reffMain.Traduci("Main Receiver", "GRPMREC") + ")";
                else lblIHCTitle.Text = reffMain.Traduci("BEST SERVER (MCCH) BASED ON BETTER COVERAGE ABOVE THRESHOLD", "msg_0024") + " (" + reffMain.Traduci("Main Receiver", "GRPMREC") + ")";
                lblIHCEXP.Text = "";
            }
            catch (Exception e)
            {
                string exct = "ctlGrid (IHCbestServer): " + e.Message + "\n" + e.StackTrace;
                reffMain.Log(exct, "Main");
            }
            finally
            {
                gridPAN.Visible = true;
                gridPAN.Refresh();
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Builds the Best Channel Power table for the loaded session, for the main receiver or a
        /// sub receiver. With no session loaded it returns after clearing the columns and leaves
        /// the grid hidden. Columns past the visible ones stay bound but hidden, because the row
        /// loop below reads them by name (idEvento, coordinates, CenterFrequency, PointColor and
        /// others).
        /// </summary>
        public void ExpertSearchMaxCPonDB()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                gridPAN.Visible = false;
                gridPAN.Columns.Clear();
                gridPAN.Refresh();
                int totnum;
                int numTetraBwExtra = 0;
                if (GlobalVar.IDloadSessione <= 0) return;
                using (DALUtility dd = new DALUtility())
                {
                    DataTable dt;
                    int lenToolTip = 45;
                    if (GlobalVar.SelectedReceiver == 0)
                    {
                        // Main receiver: clears any IHC filter, stores the unfiltered query in
                        // IHCfilterQuery and runs it through Qry_AppIHC; up to 45 columns stay
                        // visible.
                        GlobalVar.IHCfilterType = "";
                        GlobalVar.IHCfilterVal = "";
                        GlobalVar.IHCfilterQuery = reffMain.QryIHCMaxCP(GlobalVar.IDloadSessione);
                        dt = reffMain.Qry_AppIHC();
                        lenToolTip = 45;
                        reffMain.InitControls2();
                    }
                    else
                    {
                        // Sub receiver: the main query is run first only to map each main event ID
                        // to its rank and GPS text. Ranks count down, so with main IDs 17, 12, 9
                        // in that order vval1 holds 3, 2, 1.
                        GlobalVar.IHCfilterQuery = reffMain.QryIHCMaxCP(GlobalVar.IDloadSessione);
                        DataTable dtcp = reffMain.Qry_AppIHC();
                        int[] vval = new int[dtcp.Rows.Count];
                        int[] vval1 = new int[dtcp.Rows.Count];
                        string[] valgps = new string[dtcp.Rows.Count];
                        int i = 0;
                        totnum = dtcp.Rows.Count;
                        for (i = 0; i < dtcp.Rows.Count; i++)
                        {
                            vval[i] = Convert.ToInt32(dtcp.Rows[i]["ID"]);
                            valgps[i] = dtcp.Rows[i]["GPS"].ToString();
                            vval1[i] = totnum;
                            totnum--;
                        }
                        dt = reffMain.QrySearchCPonSub(GlobalVar.IDloadSessione, GlobalVar.SelectedReceiver);
                        
                        // A GPS column is added to the sub table at position 5 and filled through
                        // the map: a sub row with ID 12 shows rank 2 and that row's GPS, while a
                        // sub row whose ID has no main match keeps its raw ID and an empty GPS.
                        // Only 6 columns stay visible.
                        DataColumn colgps = dt.Columns.Add("GPS", typeof(string));
                        colgps.SetOrdinal(5);
                        i = 0;
                        for (i = 0; i < dt.Rows.Count; i++)
                        {
                            int val = Convert.ToInt32(dt.Rows[i]["ID"]);
                            int idx = Array.IndexOf(vval, val);
                            if (idx >= 0)
                            {
                                dt.Rows[i]["ID"] = vval1[idx];
                                dt.Rows[i]["GPS"] = valgps[idx];
                            }
                        }
                        lenToolTip = 6;
                    }
                    // Counts rows measured with a bandwidth preset other than
                    // GlobalVar.indexTetraBw. Only when there are none is the Frequency column
                    // renamed CH and converted to channel numbers below; otherwise frequencies are
                    // shown as stored.
                    DataRow[] drTetraBwValue = dt.Select("idCPBandwidth <> " + GlobalVar.indexTetraBw.ToString());
                    numTetraBwExtra = drTetraBwValue.Count();
                    gridPAN.DataSource = dt;
                    Color colorLAC = Color.LightCyan;
                    for (int i = 0; i < gridPAN.Columns.Count; i++)
                    {
                        if (GlobalVar.SelectedReceiver == 0)
                        {
                            if (numTetraBwExtra == 0)
                            {
                                if (gridPAN.Columns[i].Name == "Frequency")
                                {
                                    gridPAN.Columns[i].Name = "CH";
                                    gridPAN.Columns[i].HeaderText = "CH";
                                    gridPAN.Columns[i].DefaultCellStyle.BackColor = colorLAC;
                                }
                            }
                            if (gridPAN.Columns[i].Name == "VER")
                            {
                                gridPAN.Columns[i].Name = "EVM";
                                gridPAN.Columns[i].HeaderText = "EVM";
                            }
                        }
                        if (gridPAN.Columns[i].Name == "LAC")
                        {
                            gridPAN.Columns[i].DefaultCellStyle.BackColor = colorLAC;
                        }
                        if (gridPAN.Columns[i].Name == "MainCH")
                        {
                            gridPAN.Columns[i].DefaultCellStyle.BackColor = colorLAC;
                        }
                        if (gridPAN.Columns[i].Name == "CP")
                        {
                            gridPAN.Columns[i].Name = "MaxCP";
                            gridPAN.Columns[i].HeaderText = "MaxCP";
                        }

                        // Width rule: the first lenToolTip - 1 columns get 75, column lenToolTip -
                        // 1 gets 200, the rest are hidden. With lenToolTip 6, columns 0 to 4 are
                        // 75 wide, column 5 is 200 wide and columns from 6 on are hidden.
                        if (i < lenToolTip)
                        {
                            if (i == lenToolTip - 1) gridPAN.Columns[i].Width = 200;
                            else gridPAN.Columns[i].Width = 75;
                        }
                        else gridPAN.Columns[i].Visible = false;
                    }
                    int cnt = 0;
                    List<GlobalVar.InfoAntenna> listInfoAnt = reffMain.SearchInfoAntenna();
                    string infoAnt = "";
                    // Rank counter: the first row shows RowCount and the last shows 1, as in
                    // IHCbestServer.
                    int num = gridPAN.RowCount;
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["ID"] != null)
                        {
                            gridPAN.Rows[cnt].Selected = false;
                            // The ID cell Tag keeps the event ID (idEvento on the main receiver,
                            // idEventoSub on a sub receiver) while the cell shows the rank.
                            if (GlobalVar.SelectedReceiver == 0)
                            {
                                gridPAN.Rows[cnt].Cells["ID"].Tag = gridPAN.Rows[cnt].Cells["idEvento"].Value;
                                gridPAN.Rows[cnt].Cells["ID"].Value = num;
                                num--;
                                if (numTetraBwExtra == 0)
                                {
                                    // The original frequency stays in the Tag and the tooltip
                                    // while the cell shows the channel; gridPAN_CellClick reads
                                    // this Tag to filter by frequency.
                                    gridPAN.Rows[cnt].Cells["CH"].Tag = gridPAN.Rows[cnt].Cells["CH"].Value;
                                    gridPAN.Rows[cnt].Cells["CH"].ToolTipText = gridPAN.Rows[cnt].Cells["CH"].Value.ToString();
                                    gridPAN.Rows[cnt].Cells["CH"].Value = GlobalVar.CalculateChannel(Convert.ToInt32(gridPAN.Rows[cnt].Cells["CH"].Value) * 1.0e-6);
                                }
                            }
                            else gridPAN.Rows[cnt].Cells["ID"].Tag = gridPAN.Rows[cnt].Cells["idEventoSub"].Value;
                            long idAnt = Convert.ToInt64(gridPAN.Rows[cnt].Cells["idAntenna"].Value);
                            int indexPresetBW = Convert.ToInt32(gridPAN.Rows[cnt].Cells["idCPBandwidth"].Value);

                            int latDEG = Convert.ToInt32(gridPAN.Rows[cnt].Cells["latitudineDEG"].Value);
                            int latMin = Convert.ToInt32(gridPAN.Rows[cnt].Cells["latitudineMIN"].Value);
                            double latSEC = Convert.ToDouble(gridPAN.Rows[cnt].Cells["latitudine"].Value);
                            string latDIR = gridPAN.Rows[cnt].Cells["latitudineDIR"].Value.ToString();

                            int lonDEG = Convert.ToInt32(gridPAN.Rows[cnt].Cells["longitudineDEG"].Value);
                            int lonMin = Convert.ToInt32(gridPAN.Rows[cnt].Cells["longitudineMIN"].Value);
                            double lonSEC = Convert.ToDouble(gridPAN.Rows[cnt].Cells["longitudine"].Value);
                            string lonDIR = gridPAN.Rows[cnt].Cells["longitudineDIR"].Value.ToString();
                            string gpsInfo = "";
                            // GPS text only when both degree values are above 0, in the form N
                            // 10°5'30.00'' E 20°15'07.50''; otherwise the GPS part of the tooltip
                            // is empty.
                            if ( (latDEG > 0) && (lonDEG > 0))
                            {
                                gpsInfo =  latDIR + " " + latDEG.ToString() + "°" + latMin.ToString() + "'" + latSEC.ToString("00.00") + "'' " + lonDIR + " " + lonDEG.ToString() + "°" + lonMin.ToString() + "'" + lonSEC.ToString("00.00") + "''";
                            }
                            
                            // The antenna text is type:description from SearchInfoAntenna, or
                            // empty when the antenna ID is not in that list.
                            int idxAntinfoAnt = listInfoAnt.FindIndex(x => x.id == idAnt);
                            if (idxAntinfoAnt >= 0) infoAnt = listInfoAnt[idxAntinfoAnt].type + ":" + listInfoAnt[idxAntinfoAnt].dsc;
                            else infoAnt = "";
                            // ID tooltip: centre frequency and span in Hz, the bandwidth preset
                            // text indexed by idCPBandwidth, the decoded setup, GPS and antenna.
                            gridPAN.Rows[cnt].Cells["ID"].ToolTipText ="CF:" + gridPAN.Rows[cnt].Cells["CenterFrequency"].Value.ToString() + "Hz\nSpan:" + gridPAN.Rows[cnt].Cells["Span"].Value.ToString() + "Hz\nBW:" 
                                + GlobalVar.FilterBwPresetStr[indexPresetBW] + "\n" 
                                + reffMain.DecodeSetupEvent(gridPAN.Rows[cnt].Cells["Setup"].Value.ToString())
                                + "GPS:" + gpsInfo + "\n" + infoAnt;
                            // The MaxCP cell takes the colour named in the PointColor column; in
                            // IHC and FM that is replaced by FindColorPointPeasure of the MaxCP
                            // value.
                            Color ccRow = Color.FromName(gridPAN.Rows[cnt].Cells["PointColor"].Value.ToString());
                            double MaxCPval = Convert.ToDouble(gridPAN.Rows[cnt].Cells["MaxCP"].Value.ToString());
                            if (GlobalVar.refApp == "IHC" || GlobalVar.refApp == "FM") ccRow = GlobalVar.FindColorPointPeasure(MaxCPval);                                
                            gridPAN.Rows[cnt].Cells["MaxCP"].Style.BackColor = ccRow;
                            cnt++;
                        }
                    }
                    
                    gridPAN.Visible = true;
                    gridPAN.Refresh();
                    deepsearch = false;
                }
                lblIHCTitle.Text = reffMain.Traduci("BEST CHANNEL POWER MEASURED ON DECODED LAC", "msg_0022");
                lblIHCEXP.Text = reffMain.Traduci("Click on selected Frequency, Main CH or LAC to filter", "msg_0025");
            }
            catch (Exception e)
            {
                string exct = "ctlGrid (NormalSearchMaxCPonDB): " + e.Message + "\n" + e.StackTrace;
                reffMain.Log(exct, "Main");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Builds the SV channel table from QrySearchLAConDB for the current MCCHsearch setting and
        /// inserts a boolean Scan List column named chk at position 0, which btnSetList_Click,
        /// ChekAll and searchBestLAC read. With no session loaded it returns after clearing the
        /// columns and leaves the grid hidden.
        /// </summary>
        public void SearchBestLAC()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                gridPAN.Visible = false;
                gridPAN.Columns.Clear();
                gridPAN.Refresh();
                if (GlobalVar.IDloadSessione <= 0) return;
                {
                    using (DALUtility dd = new DALUtility())
                    {
                        int lenToolTip = 44;
                        DataTable dt = reffMain.QrySearchLAConDB(GlobalVar.MCCHsearch);
                        gridPAN.DataSource = dt;
                        // The query result has to contain a column named "MCCH,TCH"; a missing
                        // column throws and is logged.
                        gridPAN.Columns["MCCH,TCH"].SortMode = DataGridViewColumnSortMode.NotSortable;
                        DataGridViewCheckBoxColumn colCheckbox = new DataGridViewCheckBoxColumn();
                        colCheckbox.ValueType = typeof(bool);
                        colCheckbox.HeaderText = "Scan List";
                        colCheckbox.Name = "chk";
                        gridPAN.Columns.Insert(0, colCheckbox);

                        // The inserted chk column counts toward the 44 visible columns; columns
                        // from index 44 on are hidden.
                        for (int i = 0; i < gridPAN.Columns.Count; i++)
                        {
                            if (i < lenToolTip)
                            {
                                gridPAN.Columns[i].Width = 75;
                            }
                            else gridPAN.Columns[i].Visible = false;
                        }                       
                        gridPAN.Visible = true;
                        gridPAN.Refresh();
                        // A new unfiltered table, so cell clicks are handled again.
                        deepsearch = false;
                    }
                    lblIHCTitle.Text = reffMain.Traduci("BEST CHANNEL POWER MEASURED ON DECODED LAC", "msg_0022");
                    
                }
            }
            catch (Exception e)
            {
                string exct = "ctlGrid (NormalSearchMaxCPonDB): " + e.Message + "\n" + e.StackTrace;
                reffMain.Log(exct, "Main");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows the IHC table filtered by a LAC, MainCH or frequency value. It fills the typed
        /// table dsViewIHC from GlobalVar.IHCfilterQuery, which each caller in this file sets to
        /// the same text it passes as sqlquery; the adapter opens and closes the connection itself.
        /// QryModifyDataTableWithVER then adjusts the table before it is bound.
        /// </summary>
        public void IHCexpertGrid(string sqlquery)
        {
            try
            {
                if (GlobalVar.IDloadSessione <= 0) return;
                {
                    using (DALUtility dd = new DALUtility())
                    {
                        System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source =" + MainSolution.GlobalVar.DBlist[GlobalVar._idxDBlist]._path);
                        dsOCTA dSet = new dsOCTA();
                        System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(GlobalVar.IHCfilterQuery, conn);
                        adapter.Fill(dSet.dsViewIHC);
                        DataTable dt=dSet.dsViewIHC;
                        reffMain.QryModifyDataTableWithVER(ref dt, GlobalVar.IDloadSessione);
                        Cursor.Current = Cursors.WaitCursor;
                        gridPAN.Visible = false;
                        gridPAN.Columns.Clear();
                        gridPAN.Refresh();
                        int lenToolTip = 43;
                        gridPAN.DataSource = dt;
                        for (int i = 0; i < gridPAN.Columns.Count; i++)
                        {
                            if (GlobalVar.SelectedReceiver == 0)
                            {
                                if (gridPAN.Columns[i].Name == "Frequency")
                                {
                                    gridPAN.Columns[i].Name = "CH";
                                    gridPAN.Columns[i].HeaderText = "CH";
                                }
                                if (gridPAN.Columns[i].Name == "VER")
                                {
                                    gridPAN.Columns[i].Name = "EVM";
                                    gridPAN.Columns[i].HeaderText = "EVM";
                                }
                            }
                            if (gridPAN.Columns[i].Name == "CP")
                            {
                                gridPAN.Columns[i].Name = "MaxCP";
                                gridPAN.Columns[i].HeaderText = "MaxCP";
                            }                            
                            // The first 43 columns are 75 wide, the rest hidden.
                            if (i < lenToolTip) gridPAN.Columns[i].Width = 75;
                            else gridPAN.Columns[i].Visible = false;
                        }
                        int cnt = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["ID"] != null)
                            {                                
                                // As in ExpertSearchMaxCPonDB, CH keeps the frequency in Tag and
                                // tooltip and shows the channel number.
                                gridPAN.Rows[cnt].Cells["CH"].Tag = gridPAN.Rows[cnt].Cells["CH"].Value;
                                gridPAN.Rows[cnt].Cells["CH"].ToolTipText = gridPAN.Rows[cnt].Cells["CH"].Value.ToString();
                                gridPAN.Rows[cnt].Cells["CH"].Value = GlobalVar.CalculateChannel(Convert.ToInt32(gridPAN.Rows[cnt].Cells["CH"].Value) * 1.0e-6);
                                cnt++;
                            }
                        }
                        // Marks the view as filtered; gridPAN_CellClick ignores clicks until an
                        // unfiltered rebuild, such as the one btnBackTab_Click starts, clears
                        // this.
                        deepsearch = true;
                        gridPAN.Visible = true;
                        gridPAN.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
                string exct = "ctlGrid (NormalSearchMaxCPonDB): " + e.Message + "\n" + e.StackTrace;
                reffMain.Log(exct, "Main");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Reloads the antenna and session lists the same way ctlGrid_Load does, with InLoad
        /// keeping the antenna handler quiet.
        /// </summary>
        public void InitComboAntenna()
        {
            InLoad = true;
            reffMain.CaricaTutteAntenne(ref comboAnt);
            if (GlobalVar.IDantennaSelected > 0)
            {
                comboAnt.Text = GlobalVar.AntennaName;
            }
            InitLoadSessioni();
            InLoad = false;
        }
        /// <summary>
        /// Loads a session and rebuilds the view. GlobalVar.ReloadSession is a one-shot flag: when
        /// set it is cleared and the load runs even for the current ID; when not set, the current
        /// ID returns at once. For example, after InitGridCtl sets the flag, choosing session 5
        /// loads it even if IDloadSessione is already 5, and choosing 5 again returns.
        /// </summary>
        public void LoadDBSessione(long IDXSessione)
        {
            try
            {

                if (GlobalVar.ReloadSession)
                {
                    GlobalVar.ReloadSession = false;
                }
                else
                {
                    if (GlobalVar.IDloadSessione == IDXSessione) return;
                }
                using (DALUtility dd = new DALUtility())
                {
                    // InitSearchPan runs first, so SelectedReceiver is 0 and the display
                    // checkboxes match the globals before anything is loaded.
                    InitSearchPan();
                    // Stored before the level query below, which reads it.
                    GlobalVar.IDloadSessione = IDXSessione;
                    string str1;
                    str1 = "SELECT dscProgetto, luogo, azienda, utente, note FROM tblProgetti WHERE IDProgetti = " + GlobalVar.IDloadProject.ToString();
                    DataTable dtq1 = dd.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, str1);
                    // Project fields come from tblProgetti; if no row matches, the prj_ values
                    // keep those of the previous project.
                    foreach (DataRow dr in dtq1.Rows)
                    {
                        GlobalVar.prj_name = dr["dscProgetto"].ToString();
                        GlobalVar.prj_place = dr["luogo"].ToString();
                        GlobalVar.prj_company = dr["azienda"].ToString();
                        GlobalVar.prj_operator = dr["utente"].ToString();
                        GlobalVar.prj_note = dr["note"].ToString();
                    }

                    str1 = "SELECT level FROM tblSessioni WHERE idSessione = " + GlobalVar.IDloadSessione.ToString();

                    dtq1 = dd.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, str1);
                    foreach (DataRow dr in dtq1.Rows)
                    {
                        GlobalVar.session_level = dr["level"].ToString(); 
                    }
                    // Session values are loaded, then the labels are refreshed, then SV builds the
                    // channel list while every other mode builds the report through LoadPanTest.
                    reffMain.LoadDBsessionvar();
                    SetProjectInformationLabel();
                    if (GlobalVar.refApp == "SV") InitGridSpectralView(); else LoadPanTest();
                    buttonEdit.Enabled = true;
                }
            }
            catch (Exception e1)
            {
                string errorMessage = "ctlGrid (LoadDBSessione): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "Main");
            }
        }
        /// <summary>
        /// Blanks the four counters (LAC, MCCH, TCH and their sum) after the loaded session has
        /// been deleted.
        /// </summary>
        private void ClearLacInfo()
        {
            try
            {
                lblval1.Text = "";
                lblval2.Text = "";
                lblval3.Text = "";
                lblval4.Text = "";
            }
            catch (Exception e1)
            {
                string errorMessage = "ctlGrid (ClearLacInfo): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "Main");
            }
        }
        /// <summary>
        /// Shows dtPanTable from GlobalVar.DSocta in the grid. It runs on a worker Task started by
        /// LoadPanTest, and Invoke moves all grid work onto the UI thread. For the main receiver it
        /// also fills the four counters; a sub receiver leaves them as they were.
        /// </summary>
        private void RefreshPanGrid(int lacdecoded, List<string> notDecLac)
        {
            DataTable GrdM2 = MainSolution.GlobalVar.DSocta.Tables["dtPanTable"];
            if (GrdM2 != null)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        
                        Cursor.Current = Cursors.WaitCursor;
                        gridPAN.Visible = false;
                        gridPAN.Columns.Clear();
                        gridPAN.Refresh();
                        gridPAN.DataSource = GrdM2;
                        gridPAN.Columns["MCCH,TCH"].SortMode = DataGridViewColumnSortMode.NotSortable;
                        int  index;
                        int i;
                        if (GlobalVar.SelectedReceiver == 0)
                        {
                            lblval1.Text = lacdecoded.ToString();
                            lblval2.Text = GlobalVar.mcchCount.ToString();
                            lblval3.Text = GlobalVar.tchCount.ToString();
                            lblval4.Text = (GlobalVar.mcchCount + GlobalVar.tchCount).ToString();
                            // Tooltips go to column groups starting at the index
                            // SearchIndexOmnigrid returns, two columns per group on the main
                            // receiver: with index 4 and three tooltips, columns 4 and 5 get the
                            // first, 6 and 7 the second, 8 and 9 the third.
                            index = reffMain.SearchIndexOmnigrid(0, gridPAN);
                            for (i = 0; i < ToolTipGrid.Length; i++)
                            {
                                gridPAN.Columns[index + 2 * i].ToolTipText = ToolTipGrid[i];
                                gridPAN.Columns[index + 2 * i + 1].ToolTipText = ToolTipGrid[i];
                            }
                        }
                        else
                        {
                            // A sub receiver uses groups of three columns, so the same three
                            // tooltips cover columns 4 to 12 when index is 4.
                            index = reffMain.SearchIndexOmnigridSub(0, gridPAN);
                            for (i = 0; i < ToolTipGrid.Length; i++)
                            {
                                gridPAN.Columns[index + 3 * i].ToolTipText = ToolTipGrid[i];
                                gridPAN.Columns[index + 3 * i + 1].ToolTipText = ToolTipGrid[i];
                                gridPAN.Columns[index + 3 * i + 2].ToolTipText = ToolTipGrid[i];
                            }
                        }
                        int cnt = 0;
                        foreach (DataRow dr in GrdM2.Rows)
                        {
                            if (dr["CH"] != null)
                            {
                                gridPAN.Rows[cnt].Selected = false;
                                if (GlobalVar.SelectedReceiver == 0) index = reffMain.SearchIndexOmnigrid(0, gridPAN);
                                else index = reffMain.SearchIndexOmnigridSub(0, gridPAN);
                                // LISTpan[cnt].win gives the position for row cnt; a value of 0 or
                                // more moves past the first group by posw / CP_StepDeg + 1 groups.
                                // With step 30 and posw 60 on the main receiver the cell is index
                                // + 2 * 3 = index + 6; a negative posw keeps the first group.
                                int posw = reffMain.LISTpan[cnt].win;
                                if (posw >= 0)
                                { 
                                    if (GlobalVar.SelectedReceiver == 0) index = index + 2 * (posw / GlobalVar.CP_StepDeg.UiVal + 1);
                                    else index = index + 3 * (posw / GlobalVar.CP_StepDeg.UiVal + 1);
                                }
                                string outs;
                                // The chosen cell turns Lime only when its text contains a number.
                                // LISTpan needs an entry for every row, and any error is caught
                                // and dropped.
                                if (GlobalVar.ExtractNumFromString(gridPAN.Rows[cnt].Cells[index].Value.ToString(), out outs))
                                {
                                    gridPAN.Rows[cnt].Cells[index].Style.BackColor = Color.Lime;
                                }
                                cnt++;
                            }
                        }
                        gridPAN.ClearSelection();
                        gridPAN.Visible = true;
                        gridPAN.Refresh();
                    }
                    catch (Exception ex1)
                    {
                        string ss = ex1.Message;

                    }
                }));
            }
        }
        /// <summary>
        /// Regenerates the PAN report and starts its display. RefreshPanGrid reads the table named
        /// dtPanTable, and any table left under that name is removed first, since
        /// DataTableCollection.Add rejects a duplicate name. The grid fill runs on a Task, so the
        /// cursor may be reset in finally before the grid is rebuilt.
        /// </summary>
        public void LoadPanTest()
        {
            try
            {
                int lacdecoded = 0;
                if (MainSolution.GlobalVar.DSocta.Tables.Contains("dtPanTable"))
                    MainSolution.GlobalVar.DSocta.Tables.Remove("dtPanTable");
                List<string> notDecodedLacAngle = new List<string>();
                // GeneratePANexpertReport also fills ToolTipGrid, lacdecoded and
                // notDecodedLacAngle through ref.
                DataTable GrdM = reffMain.GeneratePANexpertReport(ref ToolTipGrid, ref lacdecoded, GlobalVar.MCCHsearch, ref notDecodedLacAngle);
                
                if (GrdM != null)
                {
                    Task tasktemp = null;
                    MainSolution.GlobalVar.DSocta.Tables.Add(GrdM);
                    // The lambda captures lacdecoded after the report has set it.
                    tasktemp = new Task(() => RefreshPanGrid(lacdecoded, notDecodedLacAngle));
                    tasktemp.Start();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("E1 " + ex.Message);
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Marshals AddGridSmall onto the UI thread; Invoke waits until it has run.
        /// </summary>
        public void AddgridDelegate( float[] powerCh, double centerfreq)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                AddGridSmall(powerCh,centerfreq);               
            }));
        }
        /// <summary>
        /// Adds one row per value in powerCh: channel, frequency and level with one decimal.
        /// Positions start half the array below centerfreq: with 8 values, step 25000 and
        /// centerfreq 390.0 the first is 390.0 - 4 * 25000 * 1.0e-6 = 389.9 and step 3 lands on
        /// 389.975. Half the count uses integer division, so 7 values also start 3 steps down.
        /// </summary>
        private void AddGridSmall(float[] powerCh, double centerfreq)
        {
            try
            {
                int bwScan = GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal];
                double tmpfreq = centerfreq - (powerCh.Length / 2) * bwScan * 1.0e-6;
                for (int step = 0; step < powerCh.Length; step++) {

                    double tmp = tmpfreq + ((double)step * (double)bwScan * 1.0e-6);
                    int ch;
                    // A 25000 step gives a real channel from CalculateChannel; any other step
                    // numbers the rows 1, 2, 3 and so on.
                    if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal]==25000)
                            ch = GlobalVar.CalculateChannel(tmp);
                        else ch = step + 1;
                    // The frequency column comes from GlobalVar.FreqTable at the same index, not
                    // from tmp, so FreqTable needs at least powerCh.Length entries.
                    uint freq = GlobalVar.FreqTable[step];
                    gridPAN.Rows.Add(new object[] { ch.ToString(), freq.ToString(), powerCh[step].ToString("0.0") });
                }
                
                
                gridPAN.Refresh();
            }
            catch (Exception e1)
            {
                string errorMessage = "ctlGrid (AddGridSmall): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "EXC");
            }
        }
        /// <summary>
        /// Marshals UpdateGridSmall onto the UI thread and waits for it.
        /// </summary>
        public void UpdategridDelegate(float[] powerCh, double centerfreq)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                UpdateGridSmall(powerCh, centerfreq);
            }));
        }
        /// <summary>
        /// Rewrites the _CP column in place for a sweep of the same size. If the row count differs
        /// from powerCh.Length (rows built by AddGridSmall for another scan, or none yet) it
        /// returns without changes.
        /// </summary>
        private void UpdateGridSmall(float[] powerCh, double centerfreq)
        {
            try
            {
                if (gridPAN.RowCount != powerCh.Length)
                {   
                    return;
                }               
                for (int step = 0; step < powerCh.Length; step++)
                {
                    gridPAN.Rows[step].Cells["_CP"].Value = powerCh[step].ToString("0.0");
                    // Each cell is invalidated and its row deselected; one Refresh after the loop
                    // repaints the grid.
                    gridPAN.InvalidateCell(gridPAN.Rows[step].Cells["_CP"]);                    
                    gridPAN.Rows[step].Selected = false;
                }
                gridPAN.Refresh();
            }
            catch (Exception e1)
            {
                string errorMessage = "ctlGrid (UpdateGridSmall): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "EXC");
            }
        }
        /// <summary>
        /// Does nothing; stepping is handled in btn_NextDeg_MouseDown, which also sees the right
        /// button.
        /// </summary>
        private void btn_NextDeg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing; see btn_PrevDeg_MouseDown.
        /// </summary>
        private void btn_PrevDeg_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Left button: steps the requested angle up and updates the label; if the rotor is enabled
        /// and open, START is disabled and _nextcmdgo set to 2 until UpdateButtonDegRot sees the
        /// rotor at the new angle. Right button: enables START again and sets _nextcmdgo to 1.
        /// </summary>
        private void btn_NextDeg_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncrementStepDeg(MainSolution.IncrDirection.Up);
                UpdateButtonDeg();
                if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened)
                {
                    btnStartPan.Enabled = false;
                    GlobalVar.rotor._nextcmdgo = 2;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                btnStartPan.Enabled = true;
                GlobalVar.rotor._nextcmdgo = 1;
            }
        }

        /// <summary>
        /// Same as btn_NextDeg_MouseDown, but steps the angle down.
        /// </summary>
        private void btn_PrevDeg_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                IncrementStepDeg(MainSolution.IncrDirection.Down);
                UpdateButtonDeg();
                if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened)
                {
                    btnStartPan.Enabled = false;
                    GlobalVar.rotor._nextcmdgo = 2;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                btnStartPan.Enabled = true;
                GlobalVar.rotor._nextcmdgo = 1;
            }
        }
        /// <summary>
        /// Keeps CP_Deg in 0 to 359 while stepping. With step 30, up from 330 would reach 360, so
        /// it becomes 0; down from 0 would reach -30, so it becomes 330; other cases go through
        /// CP_Deg.Incr. The last two lines snap to a multiple of the step, for example 45 with step
        /// 30 becomes 30. CP_StepDeg.UiVal must not be 0, since it divides.
        /// </summary>
        private void IncrementStepDeg(MainSolution.IncrDirection dir)
        {
            if (dir == MainSolution.IncrDirection.Up)
            {
                if ((GlobalVar.CP_Deg.UiVal + GlobalVar.CP_StepDeg.UiVal) >= 360)
                    GlobalVar.CP_Deg.UiVal = 0;
                else
                    GlobalVar.CP_Deg.Incr(dir, GlobalVar.CP_StepDeg.UiVal);
            }
            else if (dir == MainSolution.IncrDirection.Down)
            {
                if ((GlobalVar.CP_Deg.UiVal - GlobalVar.CP_StepDeg.UiVal) < 0)
                    GlobalVar.CP_Deg.UiVal = 360- GlobalVar.CP_StepDeg.UiVal;
                else
                    GlobalVar.CP_Deg.Incr(dir, GlobalVar.CP_StepDeg.UiVal);
            }
            else
                GlobalVar.CP_Deg.Incr(dir, GlobalVar.CP_StepDeg.UiVal);

            int ii = GlobalVar.CP_Deg.UiVal / GlobalVar.CP_StepDeg.UiVal;
            GlobalVar.CP_Deg.UiVal = ii * GlobalVar.CP_StepDeg.UiVal;
        }
        /// <summary>
        /// While the rotor is enabled and open: an omni antenna shows OMNI; otherwise START is
        /// enabled again once the rotor's reported angle _CP_DegRotor equals the requested CP_Deg,
        /// ending the wait begun in the degree MouseDown handlers.
        /// </summary>
        public void UpdateButtonDegRot()
        {
            if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened)
            {
                if (GlobalVar.AntennaOmni)
                {
                    lblDegree.Text = "OMNI";
                }
                else
                {
                    if (!btnStartPan.Enabled && (GlobalVar.CP_Deg.UiVal == GlobalVar.rotor._CP_DegRotor))
                        btnStartPan.Enabled = true;
                }

            }
        }
        /// <summary>
        /// Degree label: OMNI for an omni antenna; with a step of 1 the value is shown as "STEP:
        /// n", otherwise as "DEG: n°".
        /// </summary>
        private void UpdateButtonDeg()
        {
            if (GlobalVar.AntennaOmni)
            {
                lblDegree.Text = "OMNI";
            }
            else
            {
                if (GlobalVar.CP_StepDeg.UiVal == 1)
                {
                    lblDegree.Text = "STEP: " + GlobalVar.CP_Deg.UiVal.ToString();
                }
                else
                {
                    lblDegree.Text = "DEG: " + GlobalVar.CP_Deg.UiVal.ToString() + "°";
                }
            }
        }

        /// <summary>
        /// Starts a channel-power scan when hardware is in use; without GlobalVar.UseHW it does
        /// nothing. It needs a loaded session and a selected antenna and warns otherwise. WaitScan
        /// returning 0 starts the event and turns the button into a red STOP PAN; any other return
        /// restores the START PAN look, as EndCPMeasButton also does.
        /// </summary>
        private void btnStartPan_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                if (GlobalVar.UseHW)
                {

                    
                    if (GlobalVar.IDloadSessione > 0)
                    {
                        if (GlobalVar.IDantennaSelected > 0)
                        {
                            if (reffMain.WaitScan() == 0)
                            {
                                int _posw = GlobalVar.CP_Deg.UiVal;
                                // An omni antenna is recorded with position -1 instead of an
                                // angle.
                                if (GlobalVar.AntennaOmni) _posw = -1;
                                
                                int IDXPos = reffMain.CalcNewIdxPosizione();
                                // File name pattern: project_session, then _deg<N>_ or _omni_,
                                // then day_month_year-hour_minute_second.png; with N 30 the name
                                // starts P_S_deg30_ for project P and session S.
                                // MenuViewScreenShot finds images by this prefix.
                                string _ss = GlobalVar.prj_name + "_" + GlobalVar.session_name;
                                if (!GlobalVar.AntennaOmni) _ss = _ss + "_deg" + GlobalVar.CP_Deg.UiVal.ToString() + "_";
                                else _ss += "_omni_";
                                _ss = _ss + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Month.ToString("00") + "_" + DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Hour.ToString("00") + "_" + DateTime.Now.Minute.ToString("00") + "_" + DateTime.Now.Second.ToString("00") + ".png";
                                // Images go under the documents folder in
                                // Images/<project>/<session>, with a Report subfolder; both are
                                // created when missing.
                                string _spDOC = Path.Combine(reffMain._pDocumentsSubFld.Replace('\\', Path.DirectorySeparatorChar), "Images", GlobalVar.prj_name.Trim(), GlobalVar.session_name.Trim());
                                string _spathDOC = reffMain._pDocuments + _spDOC;
                                if (!Directory.Exists(_spathDOC))
                                {
                                    Directory.CreateDirectory(_spathDOC);
                                }
                                if (!Directory.Exists(_spathDOC + "\\Report\\")) Directory.CreateDirectory(_spathDOC + "\\Report\\");
                                // With AutomaticScreenshot a 1024 x 768 labelled image goes to the
                                // session folder and a 500 x 375 copy to Report. ScreenshotPath
                                // keeps the path relative to the documents folder and is passed to
                                // StartScanEvent; it is empty when screenshots are off.
                                if (GlobalVar.AutomaticScreenshot)
                                {
                                    GlobalVar.ScreenshotPath = Path.Combine(_spDOC, _ss);
                                    reffMain.GenerateGraphicsWithLabel(reffMain._pDocuments + GlobalVar.ScreenshotPath, ImageFormat.Png, 1024, 768);
                                    reffMain.GenerateGraphics(Path.Combine(_spathDOC, "Report", _ss), ImageFormat.Png, 500, 375);
                                }
                                else GlobalVar.ScreenshotPath = "";
                                GlobalVar.IDlastEvento = reffMain.StartScanEvent(GlobalVar.IDloadSessione, "Scan+CP", IDXPos,
                                     _posw, 0, 0, 0, 0, Color.Yellow, GlobalVar.ScreenshotPath, GlobalVar.PointLevelSpectrum,"");

                                btnStartPan.BackColor = Color.Red;
                                btnStartPan.ForeColor = SystemColors.ControlLight;
                                btnStartPan.Text = "STOP PAN";
                            }
                            else
                            {
                                btnStartPan.BackColor = SystemColors.ControlLight;
                                btnStartPan.ForeColor = Color.Black;
                                btnStartPan.Text = "START PAN";
                            }
                        }
                        else
                        {
                            MessageBox.Show(reffMain.Traduci("Please Select Antenna", "msg_0029") + "!",
                                reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(reffMain.Traduci("Please Select a session", "msg_0110") + "!",
                            reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch(Exception)
            {
                // Errors are rethrown to the caller; finally still restores the cursor.
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Restores the START PAN look from any thread; Invoke waits for the UI thread.
        /// </summary>
        public void EndCPMeasButton()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                btnStartPan.BackColor = SystemColors.ControlLight;
                btnStartPan.ForeColor = Color.Black;
                btnStartPan.Text = "START PAN";
            }));
        }

        private void checkOmniAnt_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonDeg();
        }
        

        /// <summary>
        /// Loads the chosen session unless the combo is being rebound (comboPrjInLoad).
        /// SelectedValue is taken as the session ID and Text as its name. Afterwards the display
        /// radios follow ModePanAllview; if that changes which radio is checked, its handler sets
        /// ReloadSession and loads the session a second time.
        /// </summary>
        private void comboSession_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                 Cursor.Current = Cursors.WaitCursor;
                if (comboPrjInLoad) return;
                long v = Convert.ToInt64(comboSession.SelectedValue);
                GlobalVar.session_name = comboSession.Text;
                LoadDBSessione(v);
                reffMain.InitControls2();
                if(GlobalVar.ModePanAllview)
                {
                    radioAllCH.Checked = true;
                }
                else
                {
                    radioDecodedCH.Checked = true;
                }
            }
            catch(Exception)
            {
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Opens the session editor in Create mode; errors are logged with the EXC tag.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                OpenEditProjectWindow(EditType.Create);
            }
            catch (Exception e1)
            {
                string errorMessage = "Form1 (EditProjectButton): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "EXC");
            }

        }

        /// <summary>
        /// Editing needs a loaded session and a combo item past index 0; otherwise a warning is
        /// shown.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            
            try
            {
                if (GlobalVar.IDloadSessione>0 && comboSession.SelectedIndex >0)
                    OpenEditProjectWindow(EditType.Edit);
                else MessageBox.Show(reffMain.Traduci("Please Select a session", "msg_0110") + "!",
                        reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e1)
            {
                string errorMessage = "Form1 (EditProjectButton): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "EXC");
            }

        }
        /// <summary>
        /// Shows the session editor modally and applies its result. OK after Edit copies name and
        /// level back, updates the map image for the current session and map IDs, and reloads the
        /// labels and session list. OK after Create does the same for a new session; No deletes the
        /// loaded session.
        /// </summary>
        private void OpenEditProjectWindow(EditType editType)
        {
            EditProjectForm ff = new EditProjectForm(editType);
            ff.reffMain = reffMain;

            if (editType == EditType.Create)
                ff.descriptionLabel = reffMain.Traduci("Create new session","msg_0037");
            if (editType == EditType.Edit)
                ff.descriptionLabel = reffMain.Traduci("Edit session settings for", "msg_0038") + " \"" + GlobalVar.session_name + "\"";

            if (editType == EditType.Edit)
            {

                ff.sessionName = GlobalVar.session_name;
                ff.sessionLevel = GlobalVar.session_level;
            }
            else
            {
                ff.sessionLevel = reffMain.Traduci("Ground", "msg_0048");
            }
            ff.EditProjectFormLogCallback = new Delegate_Log(reffMain.Log);
            GlobalVar.prj_imageUsed = false;
            DialogResult result = ff.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (editType == EditType.Edit)
                {
                    GlobalVar.session_name = ff.sessionName;
                    GlobalVar.session_level = ff.sessionLevel;
                    reffMain.EditMapImage(EditType.Edit, ref GlobalVar.IDloadSessione, ref GlobalVar.IDloadMappa);
                    SetProjectInformationLabel();
                    InitLoadSessioni();
                }
                else if (editType == EditType.Create)
                {
                    GlobalVar.session_name = ff.sessionName;
                    GlobalVar.session_level = ff.sessionLevel;
                    // vval starts at 0 and is passed by ref; IDloadSessione takes its value once
                    // the list has been reloaded.
                    long vval = 0;
                    reffMain.EditMapImage(EditType.Create, ref vval, ref GlobalVar.IDloadMappa);
                    buttonEdit.Enabled = true;
                    CaricaTutteSessioni();
                    // Selecting the last item raises comboSession_SelectedIndexChanged, which
                    // loads that item's session before IDloadSessione is set from vval below.
                    comboSession.SelectedIndex = comboSession.Items.Count - 1;
                    GlobalVar.IDloadSessione = vval;
                    // With no antenna selected yet, the one from GetDefaultAntenna is used.
                    if (GlobalVar.IDantennaSelected < 0)
                    {
                        GlobalVar.IDantennaSelected = reffMain.GetDefaultAntenna();
                    }
                    SetProjectInformationLabel();
                }
            }
            else if (result == DialogResult.No)
            {
 
                // No from the dialog deletes the loaded session, clears the grid and counters and
                // reloads the session list with IDloadSessione at -1.
                reffMain.DeleteSessione(GlobalVar.IDloadSessione.ToString());
                GlobalVar.IDloadSessione = -1;
                gridPAN.DataSource = null;
                gridPAN.Refresh();
                buttonEdit.Enabled = true;
                CaricaTutteSessioni();
                ClearLacInfo();
                SetProjectInformationLabel();
            }
        }
        /// <summary>
        /// Fills the project and antenna info labels: reffMain returns two strings by ref, captions
        /// for the left label and values for the right one. With an antenna selected the degree
        /// label sits at x 114 and the arrow buttons show unless it is omni; with none, the label
        /// moves to x 30 and reads "Antenna: NOT SELECTED" in translation.
        /// </summary>
        public void SetProjectInformationLabel()
        {
            string etichette = "";
            string descriptors = "";
            reffMain.ProjectInformationLabel(ref etichette, ref descriptors);

            lblInfoPrj.Text = etichette;
            lbblInfo.Text = descriptors;
            etichette = "";
            descriptors = "";
            reffMain.AntennaInformationLabel(ref etichette, ref descriptors);
            label2.Text = etichette;
            lblInfoAntenna.Text = descriptors;
            if (GlobalVar.IDantennaSelected > 0)
            {
                lblDegree.Location = new Point(114, lblDegree.Location.Y);                
                UpdateButtonDeg();
                if (GlobalVar.AntennaOmni)
                {
                    btn_PrevDeg.Visible = false;
                    btn_NextDeg.Visible = false;
                }
                else
                {
                    btn_PrevDeg.Visible = true;
                    btn_NextDeg.Visible = true;
                }
            }
            else
            {
                lblDegree.Location = new Point(30, lblDegree.Location.Y);
                lblDegree.Text = reffMain.Traduci("Antenna", "key_0100") + ": " + reffMain.Traduci("NOT SELECTED", "msg_0005");
            }
            
        }

        /// <summary>
        /// Leaves the filtered IHC view: ExpertSearchMaxCPonDB rebuilds the unfiltered table and
        /// clears deepsearch, then the filter mode, the filter globals, the hint text and the
        /// filter panel are reset.
        /// </summary>
        private void btnBackTab_Click(object sender, EventArgs e)
        {
            ExpertSearchMaxCPonDB();
            modeEXPcombo = -1;
            GlobalVar.IHCfilterType = "";
            GlobalVar.IHCfilterVal = "";
            lblIHCEXP.Text = reffMain.Traduci("Click on selected Frequency, Main CH or LAC to filter", "msg_0025");
            panelexp.Visible = false;
            reffMain.InitControls2();
        }

        /// <summary>
        /// Handles grid clicks for the main receiver only, and not while a filtered table is shown.
        /// In IHC and FM a click on a LAC, MainCH or CH cell opens the filter panel and lists every
        /// distinct value of that field measured in the session (LAC above 0, events not
        /// eliminated), with the clicked value preset. In SV a click in column 0 flips the chk box.
        /// </summary>
        private void gridPAN_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (GlobalVar.SelectedReceiver > 0) return;
            try
            {
                if (deepsearch) return;
                if (GlobalVar.refApp == "IHC" || GlobalVar.refApp == "FM")
                {
                    // A header click has RowIndex -1, so Rows[-1] throws here and the error is
                    // logged.
                    if (gridPAN.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    {

                        if (gridPAN.Columns[e.ColumnIndex].Name == "LAC")
                        {
                            // LAC and MainCH values are parsed as Int16, so a value above 32767
                            // throws and is logged.
                            Int16 vval = Convert.ToInt16(gridPAN.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            lblIHCEXP.Text = reffMain.Traduci ("Filtered by", "msg_0020") + " LAC " + vval.ToString();
                            panelexp.Visible = true;
                            lblFilter.Text = "LAC";
                            modeEXPcombo = 1;

                            using (DALUtility dd = new DALUtility())
                            {

                                string str1 = " Select DISTINCT tblMisurazioni.lac AS valore FROM tblMisurazioni, tblSessioni, tblEventi WHERE " +
                                    "tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 " +
                                    "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.lac ";
                                DataTable dt = dd.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, str1);
                                comboFilter.Items.Clear();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (dr["valore"] != null)
                                    {
                                        comboFilter.Items.Add(dr["valore"]);
                                    }
                                }
                                comboFilter.Text = vval.ToString();
                            }
                        }
                        if (gridPAN.Columns[e.ColumnIndex].Name == "MainCH")
                        {
                            Int16 vval = Convert.ToInt16(gridPAN.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            lblIHCEXP.Text = reffMain.Traduci("Filtered by", "msg_0020") + " MainCH " + vval.ToString();
                            panelexp.Visible = true;
                            lblFilter.Text = "Main CH";
                            modeEXPcombo = 2;
                            using (DALUtility dd = new DALUtility())
                            {

                                string str1 = " Select DISTINCT tblMisurazioni.mainch AS valore FROM tblMisurazioni, tblSessioni, tblEventi WHERE " +
                                    "tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 " +
                                    "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + "  AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.mainch ";
                                DataTable dt = dd.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, str1);
                                comboFilter.Items.Clear();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (dr["valore"] != null)
                                    {
                                        comboFilter.Items.Add(dr["valore"]);
                                    }
                                }
                                comboFilter.Text = vval.ToString();
                            }

                        }
                        if (gridPAN.Columns[e.ColumnIndex].Name == "CH")
                        {
                            // The frequency comes from the cell Tag set when the channel number
                            // replaced it, not from the displayed channel.
                            Int64 cfreq = Convert.ToInt64(gridPAN.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag.ToString());
                            lblIHCEXP.Text = reffMain.Traduci("Filtered by", "msg_0020") + " " + reffMain.Traduci("Frequency", "msg_0021") + " " + cfreq.ToString() +"(Hz)";
                            panelexp.Visible = true;
                            lblFilter.Text = reffMain.Traduci("Frequency", "msg_0021");
                            modeEXPcombo = 3;
                            using (DALUtility dd = new DALUtility())
                            {

                                string str1 = " Select DISTINCT tblMisurazioni.frequency AS valore FROM tblMisurazioni, tblSessioni, tblEventi WHERE " +
                                    "tblEventi.idSessione = tblSessioni.idSessione AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 " +
                                    "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + "  AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.frequency ";
                                DataTable dt = dd.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, str1);
                                comboFilter.Items.Clear();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (dr["valore"] != null)
                                    {
                                        comboFilter.Items.Add(dr["valore"]);
                                    }
                                }
                                comboFilter.Text = cfreq.ToString();
                            }

                        }
                    }
                }
                else if (GlobalVar.refApp=="SV")
                {
                    if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                    {
                        DataGridViewRow row = gridPAN.Rows[e.RowIndex];
                        // The grid is EditProgrammatically, so a click does not toggle the box by
                        // itself; this flips the value, using EditedFormattedValue so the state on
                        // screen is what gets inverted.
                        row.Cells["chk"].Value = !Convert.ToBoolean(row.Cells["chk"].EditedFormattedValue);
                    } 
                }
            }
            catch (Exception e1)
            {
                string s1 = e1.Message;
                string errorMessage = "fMain (StartHWcommunucation): " + e1.Message + "\n" + e1.StackTrace;
                reffMain.Log(errorMessage, "Main");
            }
        }
        /// <summary>
        /// Applies the chosen filter value; nothing happens while no item is selected, and the text
        /// must convert to a long. modeEXPcombo picks the column: the query groups viewIHCEXP by
        /// event and frequency, keeps rows of this session, not eliminated, whose column equals the
        /// value, newest event first, and IHCexpertGrid shows them. With modeEXPcombo at -1 only
        /// IHCfilterVal and InitControls2 are updated.
        /// </summary>
        private void comboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(comboFilter.SelectedIndex>=0)
            {
                long filterVal = Convert.ToInt64(comboFilter.Text);
                GlobalVar.IHCfilterVal = filterVal.ToString();
                if(modeEXPcombo == 1)
                {
                    GlobalVar.IHCfilterType = "LAC";
                    lblIHCEXP.Text = reffMain.Traduci("Filtered by", "msg_0020") + " LAC " + filterVal.ToString();
                    GlobalVar.IHCfilterQuery = "select  *  from viewIHCEXP group by viewIHCEXP.idEvento, " +
                    "viewIHCEXP.frequency having viewIHCEXP.lac = " + filterVal.ToString()
                    + " AND viewIHCEXP.idSessione = " + GlobalVar.IDloadSessione.ToString()
                    + " AND eliminated = 0 ORDER by viewIHCEXP.idEvento DESC";
                    IHCexpertGrid(GlobalVar.IHCfilterQuery);
                }
                if (modeEXPcombo == 2)
                {
                    GlobalVar.IHCfilterType = "Main Channel";
                    lblIHCEXP.Text = reffMain.Traduci("Filtered by", "msg_0020") + " MainCH " + filterVal.ToString();
                    GlobalVar.IHCfilterQuery = "select  *  from viewIHCEXP group by viewIHCEXP.idEvento, " +
                    "viewIHCEXP.frequency having viewIHCEXP.mainch = " + filterVal.ToString()
                    + " AND viewIHCEXP.idSessione = " + GlobalVar.IDloadSessione.ToString()
                    + " AND eliminated = 0 ORDER by viewIHCEXP.idEvento DESC";
                    IHCexpertGrid(GlobalVar.IHCfilterQuery);
                }
                if (modeEXPcombo == 3)
                {
                    GlobalVar.IHCfilterType = "Frequency";
                    lblIHCEXP.Text = reffMain.Traduci("Filtered by", "msg_0020") + " " + reffMain.Traduci("Frequency", "msg_0021") + " " + filterVal.ToString()+ "(Hz)";
                    GlobalVar.IHCfilterQuery = "select  *  from viewIHCEXP group by viewIHCEXP.idEvento, " +
                    "viewIHCEXP.frequency having viewIHCEXP.frequency = " + filterVal.ToString()
                    + " AND viewIHCEXP.idSessione = " + GlobalVar.IDloadSessione.ToString()
                    + " AND eliminated = 0 ORDER by viewIHCEXP.idEvento DESC";
                    IHCexpertGrid(GlobalVar.IHCfilterQuery);
                }
                reffMain.InitControls2();
            }
        }

        /// <summary>
        /// CheckedChanged fires for both the radio being checked and the one being unchecked;
        /// acting only when Checked gives one rebuild per switch.
        /// </summary>
        private void radioAverage_CheckedChanged(object sender, EventArgs e)
        {
            if(radioAverage.Checked)
            {
                GlobalVar.IHCbestServerMode = 0;
                IHCbestServer();
            }
        }

        /// <summary>
        /// Same pattern as radioAverage_CheckedChanged, for mode 1.
        /// </summary>
        private void radioCoverage_CheckedChanged(object sender, EventArgs e)
        {

            if (radioCoverage.Checked)
            {
                GlobalVar.IHCbestServerMode = 1;
                IHCbestServer();
            }
        }

        /// <summary>
        /// HandleNumeric filters each key first. Enter parses the threshold and rebuilds Best
        /// Server; text that does not parse leaves IHCcoveragedB unchanged.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            GlobalVar.HandleNumeric(sender, e);
            if (e.KeyChar == '\r')
            {
                double dB;
                if (!double.TryParse(txt_dBcoverage.Text, out dB)) return;
                GlobalVar.IHCcoveragedB = dB;
                IHCbestServer();
            }
        }

        /// <summary>
        /// Switches to the main receiver and reloads. LoadDBSessione gets the current ID, so the
        /// reload runs only while GlobalVar.ReloadSession is set. Errors are rethrown after the
        /// cursor is restored.
        /// </summary>
        private void radioMain_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (radioMain.Checked)
                {
                    GlobalVar.SelectedReceiver = 0;
                        LoadDBSessione(GlobalVar.IDloadSessione);
                    reffMain.InitControls2();
                }
                    
            }
            catch(Exception)
            {
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        private void radioSub1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (radioSub1.Checked)
                {
                    // The receiver becomes 1 only when it was 0, so a higher receiver number set
                    // elsewhere is kept.
                    if (GlobalVar.SelectedReceiver == 0) GlobalVar.SelectedReceiver = 1;
                        LoadDBSessione(GlobalVar.IDloadSessione);
                    reffMain.InitControls2();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns the checked rows into the scan list: each checked row's CH value plus a space, so
        /// channels 3600 and 3615 give "3600 3615 ". An empty list only warns; otherwise the sweep
        /// mode becomes LISTsearch, DecodeListSweep receives the text and ListaSweepCH stores it.
        /// </summary>
        private void btnSetList_Click(object sender, EventArgs e)
        {
            string outst="";
            foreach (DataGridViewRow row in gridPAN.Rows)
            {
                // A chk cell never set holds null, which Convert.ToBoolean reads as false.
                if (row.Cells["CH"].Value != null && Convert.ToBoolean(row.Cells["chk"].Value) == true)
                {
                    outst += row.Cells["CH"].Value+" ";
                }
            }
            if (outst.Length == 0)
            { 
                MessageBox.Show(reffMain.Traduci("Scan List is empty. Verify the settings.", "msg_0039"), reffMain.Traduci("Warning", "msg_0111"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MainSolution.GlobalVar.ModeSweepSearch = MainSolution.Sweep_Mode.LISTsearch;
                reffMain.DecodeListSweep(outst);
                GlobalVar.ListaSweepCH = outst;
            }
        }

        /// <summary>
        /// Radio handlers for the SV check pattern; each acts only on the radio becoming checked.
        /// </summary>
        private void radiochkAll_CheckedChanged(object sender, EventArgs e)
        {
            if(radiochkAll.Checked) ChekAll(true);
        }

        private void radioUncheckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radioUncheckAll.Checked) ChekAll(false);
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBest10.Checked) searchBestLAC(10);
        }

        private void radioBest20_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBest20.Checked) searchBestLAC(20);
        }
        /// <summary>
        /// Sets the chk cell of every row; the chk column exists only after SearchBestLAC.
        /// </summary>
        private void ChekAll(bool value)
        {
                foreach (DataGridViewRow row in gridPAN.Rows)
            {
                row.Cells["chk"].Value = value;
            }
        }
        /// <summary>
        /// Pairs a row's channel-power value with its channel so rows can be ranked by power in
        /// searchBestLAC.
        /// </summary>
        struct CHlist
        {
            public double cp;
            public int ch;
        }
        /// <summary>
        /// Delegate types used by ClearSelectGrid and SelectGrid to call themselves on the UI
        /// thread.
        /// </summary>
        private delegate void ClearGridCb();
        private delegate void SelGridCb(int idx, bool selected);
        /// <summary>
        /// Checks the numbest rows with the highest CP. Every row's CH and CP are copied and sorted
        /// by CP ascending, all rows are unchecked, then the top entries are walked from the end
        /// and each row whose CH text equals that channel is checked. With 15 rows and numbest 10,
        /// indexes 14 down to 5 are used. An empty CP converts to 0 and sorts first.
        /// </summary>
        private void searchBestLAC(int numbest)
        {
            try
            {
                CHlist[] values = new CHlist[gridPAN.Rows.Count];
                int cnt = 0;
                foreach (DataGridViewRow row in gridPAN.Rows)
                {
                    CHlist vv;
                    vv.ch = Convert.ToInt32(row.Cells["CH"].Value);
                    vv.cp = Convert.ToDouble(row.Cells["CP"].Value);
                    values[cnt] = vv;
                    cnt++;
                }
                Array.Sort(values, (x1, x2) => x1.cp.CompareTo(x2.cp)); 
                ChekAll(false);
                // With fewer rows than numbest the index goes below 0 and throws; the catch keeps
                // what was already checked, so 6 rows and numbest 10 leave all 6 checked.
                for ( cnt= gridPAN.Rows.Count-1 ; cnt >= gridPAN.Rows.Count - numbest; cnt--)
                {
                    foreach (DataGridViewRow row in gridPAN.Rows)
                    {
                        string val= Convert.ToString(values[cnt].ch);
                        if (val== row.Cells["CH"].Value.ToString())
                        {
                            row.Cells["chk"].Value = true;
                        }
                    }
                }

            }
            catch (Exception ex) 
            {
                string s1 = ex.Message;
            }
        }

        /// <summary>
        /// SV toggle for MCCH+TCH, stored inverted in MCCHsearch; it reruns the channel query and
        /// reapplies the check pattern of whichever radio is selected.
        /// </summary>
        private void chkMCCH_CheckedChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            GlobalVar.MCCHsearch=!chkMCCH.Checked;
            SearchBestLAC();
            if (radioBest10.Checked) searchBestLAC(10);
            else if (radioBest20.Checked) searchBestLAC(20);
            else if (radiochkAll.Checked) ChekAll(true);
            else if (radioUncheckAll.Checked) ChekAll(false);
        }

        /// <summary>
        /// Every mouse click first resets ViewScreenshot; a click on a column header whose Name
        /// starts with CP or EVM, or is Omni, sets it to the angle or to Omni, so CP90° becomes 90
        /// and EVM120° becomes 120. A right click shows the export menu; VIEW SCREENSHOT is enabled
        /// only after such a header click, and FULL SPAN VIEW appears only in PM on the main
        /// receiver.
        /// </summary>
        private void gridPAN_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = gridPAN.HitTest(e.X, e.Y);
            Boolean val = false;
            GlobalVar.ViewScreenshot = "";
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                string headerText = gridPAN.Columns[hit.ColumnIndex].Name;
                if (headerText.StartsWith("CP"))
                {
                    GlobalVar.ViewScreenshot= headerText.Substring(2);
                    int index3 = GlobalVar.ViewScreenshot.IndexOf('°');
                    if (index3 > 0) GlobalVar.ViewScreenshot=GlobalVar.ViewScreenshot.Remove(index3);
                    val = true;
                }
                else if (headerText == "Omni" || (headerText=="EVM"))
                {
                    GlobalVar.ViewScreenshot = "Omni";
                    val = true;
                }
                else if(headerText.StartsWith("EVM"))
                {
                    GlobalVar.ViewScreenshot = headerText.Substring(3);
                    int index3 = GlobalVar.ViewScreenshot.IndexOf('°');
                    if (index3 > 0) GlobalVar.ViewScreenshot = GlobalVar.ViewScreenshot.Remove(index3);
                    val = true;
                }
            }
            if (e.Button == MouseButtons.Right)
            {

                ContextMenu m = new ContextMenu();
                m.MenuItems.Add(new MenuItem(String.Format("EXPORT TO .xlsx"), new System.EventHandler(MenuSaveEXCEL_Click)));
                m.MenuItems.Add(new MenuItem(String.Format("EXPORT TO .csv"), new System.EventHandler(MenuSaveCSV_Click)));
                m.MenuItems.Add(new MenuItem(String.Format("VIEW SCREENSHOT"), new System.EventHandler(MenuViewScreenShot_Click)));
                m.MenuItems.Add(new MenuItem(String.Format("EXPORT ALL SPECTRUM POINT"), new System.EventHandler(MenuExportSpectrumPoint_Click)));
                if (GlobalVar.refApp == "PM" && GlobalVar.SelectedReceiver == 0)
                    m.MenuItems.Add(new MenuItem(String.Format("FULL SPAN VIEW " + (GlobalVar.PanExpertActive ? "ON" : "OFF")), new System.EventHandler(MenuExpertPan_Click)));

                // Both operands are bools, so & gives the same result as &&; hit.RowIndex is -1 on
                // a header.
                if (hit.RowIndex == -1 & val) m.MenuItems[2].Enabled = true; else m.MenuItems[2].Enabled = false;

                m.Show(gridPAN, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Exports the grid's data after GetDataTableFromDGV converts it to a DataTable.
        /// </summary>
        private void MenuSaveEXCEL_Click(System.Object sender, System.EventArgs e)
        {
            DataTable dt = reffMain.GetDataTableFromDGV(gridPAN);
            reffMain.SaveExcelGrid(dt);
        }
        private void MenuSaveCSV_Click(System.Object sender, System.EventArgs e)
        {
            DataTable dt = reffMain.GetDataTableFromDGV(gridPAN);
            reffMain.SaveCSVGrid(dt);
        }
        /// <summary>
        /// Toggles the full-span PAN view and forces a reload of the current session so the report
        /// is rebuilt with the new setting.
        /// </summary>
        private void MenuExpertPan_Click(System.Object sender, System.EventArgs e)
        {
            GlobalVar.PanExpertActive = !GlobalVar.PanExpertActive;
            GlobalVar.ReloadSession = true;
            LoadDBSessione(GlobalVar.IDloadSessione);
            reffMain.InitControls2();
        }
        /// <summary>
        /// Opens the newest image in the session folder whose full path contains
        /// &lt;project&gt;_&lt;session&gt;_omni or _deg&lt;N&gt;_, as written by btnStartPan_Click.
        /// Files are sorted by creation time, so the last match is the most recent. GetFiles lists
        /// only this folder, so the smaller copies in Report are not searched.
        /// </summary>
        private void MenuViewScreenShot_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string _spathDOC = reffMain._pDocuments + reffMain._pDocumentsSubFld + "\\Images\\" + GlobalVar.prj_name.Trim() + "\\" + GlobalVar.session_name.Trim() + "\\";
                
                if (Directory.Exists(_spathDOC))
                {
                    DirectoryInfo directory = new DirectoryInfo(_spathDOC);
                    var myfiles = (from f in directory.GetFiles()
                                   orderby f.CreationTime
                                   select f).ToArray();
                    string namefile = GlobalVar.prj_name + "_" + GlobalVar.session_name;
                    int idxtmp = 0;
                    if(GlobalVar.ViewScreenshot=="Omni")
                    {
                        namefile +=  "_omni";
                    }
                    else
                    {
                        // The trailing underscore keeps _deg30_ from matching a _deg300_ file
                        // name.
                        namefile = namefile + "_deg" + GlobalVar.ViewScreenshot.ToString() + "_";
                        idxtmp = (Convert.ToInt32(GlobalVar.ViewScreenshot) / GlobalVar.CP_StepDeg.UiVal) + 1;
                    }
                    FileInfo[] FileToView=Array.FindAll(myfiles, s => s.FullName.Contains(namefile));
                    if (FileToView.Length >= 1)
                    {
                        ImageViewer imvw = new ImageViewer(FileToView[FileToView.Length  -1].FullName);
                        imvw.Show();
                    }
                    else
                    {
                        MessageBox.Show(reffMain.Traduci("No Image found", "msg_0200"), reffMain.Traduci("Warning", "msg_0111"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(reffMain.Traduci("No Image found", "msg_0200"), reffMain.Traduci("Warning", "msg_0111"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                // Errors here are caught and not shown.
                string ss = ex.Message;
            }

        }
        /// <summary>
        /// Menu action EXPORT ALL SPECTRUM POINT; passes the loaded session ID to
        /// QryPointSpectrumSession.
        /// </summary>
        private void MenuExportSpectrumPoint_Click(System.Object sender, System.EventArgs e)
        {
            reffMain.QryPointSpectrumSession(GlobalVar.IDloadSessione);
        }

        /// <summary>
        /// In IHC and FM the visible mode text is passed on; InitSearchIHC recognises it by the
        /// translated names.
        /// </summary>
        private void comboModeGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(GlobalVar.refApp=="FM" || GlobalVar.refApp=="IHC")
            {
                 
                InitSearchIHC(comboModeGrid.Text);
            }
        }
        /// <summary>
        /// Applies the chosen antenna unless the list is being loaded. An ID above 0 loads its info
        /// and labels, and for a directional antenna with the rotor enabled and open CP_Deg takes
        /// the rotor's current angle; 0 or below is stored as -1. InitControls2 runs in both cases.
        /// </summary>
        private void comboAnt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(InLoad==false)
            {
                GlobalVar.IDantennaSelected = Convert.ToInt64(comboAnt.SelectedValue);
                if (GlobalVar.IDantennaSelected > 0)
                {
                    reffMain.LoadAntenna_Info();
                    SetProjectInformationLabel();
                    if(!GlobalVar.AntennaOmni)
                    { 
                    if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened)
                    {
                            GlobalVar.CP_Deg.UiVal = GlobalVar.rotor._CP_DegRotor;
                        }
                    }
                }
                else
                {
                    GlobalVar.IDantennaSelected = -1;
                }
                reffMain.InitControls2();
            }
        }

        /// <summary>
        /// Display mode Decoded CH: stores ModePanAllview as false, calls SaveDBsessionvar, then
        /// forces a reload of the current session.
        /// </summary>
        private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
        {
            if(radioDecodedCH.Checked)
            {
                GlobalVar.ModePanAllview = false;
                GlobalVar.ReloadSession = true;
                Cursor.Current = Cursors.WaitCursor;
                reffMain.SaveDBsessionvar() ;
                LoadDBSessione(GlobalVar.IDloadSessione);
                reffMain. InitControls2();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Display mode All CH: the same sequence with ModePanAllview true.
        /// </summary>
        private void radioAllCH_CheckedChanged(object sender, EventArgs e)
        {            
            if(radioAllCH.Checked)
            {
                GlobalVar.ModePanAllview = true;
                GlobalVar.ReloadSession = true;
                Cursor.Current = Cursors.WaitCursor;
                reffMain.SaveDBsessionvar();
                LoadDBSessione(GlobalVar.IDloadSessione);                
                reffMain.InitControls2();
                Cursor.Current = Cursors.Default;

            }
        }

        private void gridPAN_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string headerText = System.Convert.ToString(gridPAN.Columns[e.ColumnIndex].HeaderCell.Value);
            if (headerText == "EVM")
            {

            }
        }

        private void gridPAN_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {

        }

        private void gridPAN_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void gridPAN_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// MCCH display box of the panorama view; unlike chkMCCH in SV it is not inverted. Outside
        /// loading it stores MCCHsearch and forces a reload of the current session.
        /// </summary>
        private void checkMCCH_CheckedChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            GlobalVar.MCCHsearch = checkMCCH.Checked;
            GlobalVar.ReloadSession = true;
            Cursor.Current = Cursors.WaitCursor;
            LoadDBSessione(GlobalVar.IDloadSessione) ;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Stores the average-CP display option and forces a reload; ignored while InLoad is true.
        /// </summary>
        private void chkAVGcp_CheckedChanged(object sender, EventArgs e)
        {
            if (InLoad) return;
            GlobalVar.PANavgCP = chkAVGcp.Checked;
            GlobalVar.ReloadSession = true;
            Cursor.Current = Cursors.WaitCursor;
            LoadDBSessione(GlobalVar.IDloadSessione);
            Cursor.Current = Cursors.Default;
        }
    }
}

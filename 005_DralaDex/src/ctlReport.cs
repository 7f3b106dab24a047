/*
 * Builds and shows Crystal Reports for the loaded session inside a user control, choosing a
 * map-based layout or a panorama layout from the global application mode and receiver. Init must
 * run first: it fills reffMain.LISTIHCTstLAC with one header entry (project, session, map name,
 * units, receiver, image flags), which every report binds as table 1 or 2 and which SetImageIHC
 * and SetImagePanorama read for the image path and file name. The Generate handler then
 * regenerates the map or polar image, resizes it to disk through ResizeTempImage, binds the
 * reffMain lists to the report tables and hands the report to the viewer. Extra user pictures go
 * from the dialog, through a per-session temp folder, into the image subreport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.Shared;
using System.Diagnostics;
using DralaDex.View;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SQLite;
using BusinessEntityLayer;
using static DataAccessLayer.DALUtility;

namespace DralaDex
{
    public partial class ctlReport : UserControl
    {

        /// <summary>
        /// Owning main form; it must be set before Init or any button runs, since nearly every
        /// method reads its lists, paths, queries, translation and logging through it.
        /// </summary>
        public fMain reffMain { get; set; }

        /// <summary>
        /// Pairs a user-picked picture with the place its resized copy is written in the
        /// per-session temp folder.
        /// </summary>
        struct stIHCImages
        {
            /// <summary>
            /// Where the picture was read from; SetListIHCImagesOnStart sets it to the temp copy
            /// itself.
            /// </summary>
            public string pathOrg;
            /// <summary>
            /// Temp-folder file that GetDtFromListIHCImages puts into the image subreport.
            /// </summary>
            public string pathTmp;
        }

        /// <summary>
        /// Session image folder built by Init relative to the documents folder; SetImageReport puts
        /// the Personal folder path in front of it.
        /// </summary>
        string _pathImages;
        /// <summary>
        /// Last error text built by SetImageReport before it is logged.
        /// </summary>
        string strLog;
        /// <summary>
        /// Pictures for the image subreport; refilled by the picker dialog or, when empty, from the
        /// temp folder.
        /// </summary>
        List<stIHCImages> listIHCImages = new List<stIHCImages>();
        /// <summary>
        /// Table bound to subreport 0 of the map reports, rebuilt by setIHCImageSource on each run
        /// with pictures.
        /// </summary>
        DataTable dtIHCImages;

        //Classe per apertura e Init di tutte le var. usate nei report
        public void Init( bool _visImg=false, bool _hor=false)
        {
            // Does nothing unless a session is loaded (IDloadSessione > 0). The two flags are
            // passed into the report header entry, and errors end in a message box. Each call
            // replaces LISTIHCTstLAC with a new one-entry list, so the checkbox handlers call it
            // again to refresh the flags.
            try
            {
                if ( MainSolution.GlobalVar.IDloadSessione > 0 )
                {
                    // No leading folder here; SetImageReport adds the Personal folder and
                    // btnApriImg_Click adds _pDocuments.
                    _pathImages = reffMain._pDocumentsSubFld + @"\Images\" + MainSolution.GlobalVar.prj_name.Trim() + @"\" + MainSolution.GlobalVar.session_name.Trim() + @"\";

                    // Clears the remembered picker folder, so the next picker dialog opens at C:\
                    // until pictures are chosen again.
                    MainSolution.GlobalVar._pathRptIHCImages = "";

                    using (DataAccessLayer.DALUtility dTab = new DataAccessLayer.DALUtility())
                    {
                        // Temp folder with a trailing separator, so a file name can be appended
                        // straight onto it.
                        string strPath = Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp") + Path.DirectorySeparatorChar;

                        string strMapName = "";
                        // Panorama mode uses the fixed polar image name that ModViewPano writes;
                        // the other modes use the session's map name from the database and show
                        // the map-only controls.
                        if (MainSolution.GlobalVar.refApp == "PM" )
                        {
                            strMapName = @"2temp.png";
                            chkAttImg.Visible = true;
                            btnApriImg.Visible = true;
                            btSetImageIHC.Visible = false;
                            ckHor.Visible = false;
                        }
                        else
                        {
                            strMapName = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                                "SELECT DISTINCT dscMappa FROM tblMappe, tblMappeXSessioni WHERE tblMappe.IDMappe=tblMappeXSessioni.idMappe" +
                                                                                " AND tblMappeXSessioni.idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());
                            chkAttImg.Visible = true;
                            btnApriImg.Visible = false;
                            btSetImageIHC.Visible = true;
                            ckHor.Visible = true;
                        }

                        // Created only when missing, so lists already filled elsewhere are kept;
                        // LISTpol gets one entry so the panorama reports bind a row.
                        if (reffMain.LISTpol == null)
                        {
                            reffMain.LISTpol = new List<clsPOLreport>();
                            reffMain.LISTpol.Add(new clsPOLreport(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione, 0, "", ""));
                        }
                        if (reffMain.LISTAnt == null)
                        {
                            reffMain.LISTAnt = new List<clsANTreport>();
                        }

                        // Six scalar queries read one project field each; the session name and
                        // level follow from tblSessioni.
                        string _azienda = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT azienda FROM tblProgetti WHERE idProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                        string _dscProg = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT dscProgetto FROM tblProgetti WHERE idProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                        string _luogo= (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT luogo FROM tblProgetti WHERE idProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                        string _utente = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT utente FROM tblProgetti WHERE idProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                        string _note = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT note FROM tblProgetti WHERE idProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                        string _name = (string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT dscSessione FROM tblSessioni WHERE idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());
                        string _livello=(string)dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                   "SELECT DISTINCT level FROM tblSessioni WHERE idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());
                        // Units and receiver label are written as text in the header; receiver 0
                        // gets a translated label, any other number N becomes "SubN".
                        string _udmp = MainSolution.GlobalVar.Units_dBm == true ? "dBm" : "dBuV";
                        string _recvr = MainSolution.GlobalVar.SelectedReceiver == 0 ? reffMain.Traduci("Main", "msg_0079") : "Sub" + MainSolution.GlobalVar.SelectedReceiver.ToString();
                        reffMain.LISTIHCTstLAC = new List<clsIHCTstLAC>();
                        reffMain.LISTIHCTstLAC.Add(new clsIHCTstLAC(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione,
                                                                    strPath, strMapName, _azienda, _dscProg, _luogo, _utente, _note, _name, MainSolution.GlobalVar.ModeGridIdx, "0,255,0", MainSolution.GlobalVar.IHCfilterType, MainSolution.GlobalVar.IHCfilterVal,
                                                                     _livello, _udmp,  _recvr,_visImg,_hor));
                    }
                }
            }
            catch (Exception err) { MessageBox.Show(err.Message); }
        }




        //####################################### OnClick

        public ctlReport()
        {
            // Only builds the designer layout; the checkbox handlers are attached later in
            // ctlReport_Load.
            InitializeComponent();
        }

        //Btn generate report
        private void btnEsegui_Click(object sender, EventArgs e)
        {
            // Dispatch: FM or IHC with receiver 0 goes to ModExpView when ModeGridIdx is set and
            // to ModEasyView otherwise; FM or IHC with another receiver goes to ModIHCSub; PM goes
            // to ModViewPano. Any other mode only shows a message, as does having no session
            // loaded. The finally block resets the wait cursor on every path.
            try
            {
                if (MainSolution.GlobalVar.refApp == "FM" || MainSolution.GlobalVar.refApp == "IHC" || MainSolution.GlobalVar.refApp == "PM")
                {
                    if (MainSolution.GlobalVar.IDloadSessione > 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        long _idSess = Convert.ToInt64(MainSolution.GlobalVar.IDloadSessione);
                        if (MainSolution.GlobalVar.refApp == "FM" || MainSolution.GlobalVar.refApp == "IHC")
                        {
                            if (MainSolution.GlobalVar.SelectedReceiver == 0) //Primario
                            {
                                if (MainSolution.GlobalVar.ModeGridIdx)
                                    ModExpView(_idSess);
                                else
                                    ModEasyView(_idSess);

                            }
                            else //Supp
                            {

                                ModIHCSub(_idSess);
                            }

                            
                        }

                        else if (MainSolution.GlobalVar.refApp == "PM")
                        {
                            ModViewPano();
                        }
                    }
                    else MessageBox.Show(reffMain.Traduci("Please Select a session", "msg_0110"));
                }
                else
                {
                    MessageBox.Show("No report available.. coming soon");
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            finally { Cursor.Current = Cursors.Default; }
        }

        /// <summary>
        /// Removes both temp images, writes a new polar graphic as 2temp.png, then picks the 15 or
        /// 30 degree report and its primary or sub-receiver form. Any step value other than 15
        /// takes the 30 degree branch.
        /// </summary>
        private void ModViewPano() //Pano view
        {
            File.Delete(MainSolution.GlobalVar.default_ProjectsPath + @"\Temp\temp.png");
            File.Delete(Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp", "2temp.png"));

            // The report views later read this file back through SetImagePanorama by the same
            // name, so the name must match the one they pass.
            reffMain.GeneratePolarGraphics(Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp", "2temp.png"), ImageFormat.Png, 450);


            if (MainSolution.GlobalVar.CP_StepDeg.UiVal == 15) //15°
            {
                if (MainSolution.GlobalVar.SelectedReceiver == 0) //Primario
                    ViewPAN15();
                else ViewPAN15Sub();
            }
            else //30
            {
                if (MainSolution.GlobalVar.SelectedReceiver == 0) //Primario
                    ViewPAN30();
                else ViewPAN30Sub();

            }
        }

        //Exp view
        private DataTable SetImageIHC(long _idSess)
        {
            // Draws the session's max points on the stored map, writes the resized result to the
            // header entry's path and map name, and returns the point table for report table 0,
            // renumbered in descending order. It returns null, after a message, when the header
            // entry has no path or map name. Needs Init first, because it reads LISTIHCTstLAC[0].
            DataTable dt = null;
            using (DataAccessLayer.DALUtility dTab = new DataAccessLayer.DALUtility())
            {
                // Clears the viewer so the previous report does not stay on screen while the image
                // is rebuilt.
                crystalReportV.ReportSource = null;
                crystalReportV.Refresh();

                string _pathImg = reffMain.LISTIHCTstLAC[0].pathImg;
                string _dscMappa = reffMain.LISTIHCTstLAC[0].dscMappa;
                if (_pathImg == null || _dscMappa == null)
                {
                    MessageBox.Show("No image available");
                    return dt;
                }

                // The map is stored as an image blob and decoded by ByteToImage.
                object o = dTab.GetScalarFromDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                                                                "SELECT DISTINCT mappa FROM tblMappe, tblMappeXSessioni WHERE tblMappe.IDMappe=tblMappeXSessioni.idMappe" +
                                                                " AND tblMappeXSessioni.idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());

                Bitmap _bMap = ByteToImage((byte[])o);

                DataTable _dtPt = reffMain.QrySearchMaxIHC();

                Bitmap newImage;
                if (MainSolution.GlobalVar.SelectedReceiver == 0)
                {
                    newImage = MainSolution.GlobalVar.OverlayImage(MainSolution.GlobalVar.PointTypeMap, _bMap, _dtPt, "CP", 0, 0);
                    // Renumbering works on a copy, so _dtPt, already drawn on the map, keeps its
                    // IDs. With 3 rows the IDs become 3, 2, 1 from the first row down.
                    dt = _dtPt.Copy();
                    for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i]["ID"] = dt.Rows.Count - i;
                }
                else //Sub IHC
                {
                    // gestione ID Sub che risulta DUPLICATO!

                    int[] _arrSub = new int[_dtPt.Rows.Count];
                    // Parallel arrays by row of the max-point table: sub ID, descending sequence
                    // number, GPS text. With 3 rows, _arrCp holds 3, 2, 1.
                    int[] _arrCp = new int[_dtPt.Rows.Count];
                    string[] _arrGps = new string[_dtPt.Rows.Count];
                    int j = 0;
                    int z = _dtPt.Rows.Count;
                    for (j = 0; j < _dtPt.Rows.Count; j++)
                    {
                        _arrSub[j] = Convert.ToInt32(_dtPt.Rows[j]["ID"]);      //salvo ID di Sub num uguali per bande diverse
                        _arrGps[j] = _dtPt.Rows[j]["GPS"].ToString();
                        _arrCp[j] = z;                                          //salvo n consecutivo da assegnare
                        z--;
                    }

                    // The sub-receiver rows are remapped onto the max-point numbering below.
                    dt = reffMain.QrySearchCPonSub(MainSolution.GlobalVar.IDloadSessione, MainSolution.GlobalVar.SelectedReceiver);

                    var _columnGPS = dt.Columns.Add("GPS", typeof(string));
                    // SetOrdinal(5) needs the table to already have at least five other columns,
                    // or it throws.
                    _columnGPS.SetOrdinal(5);


                    for (j = 0; j < dt.Rows.Count; j++)
                    {
                        int _ID = Convert.ToInt32(dt.Rows[j]["ID"]);
                        // IndexOf returns the first match only, so a repeated sub ID takes the
                        // number and GPS of its first row: with _arrSub 7, 7, 4 and _arrCp 3, 2,
                        // 1, rows with ID 7 get 3 and rows with ID 4 get 1. Rows with no match
                        // keep their original ID and an empty GPS.
                        int v = Array.IndexOf(_arrSub, _ID);
                        if (v >= 0)
                        {
                            dt.Rows[j]["ID"] = _arrCp[v];
                            dt.Rows[j]["GPS"] = _arrGps[v];
                        }
                    }

                    // Walks backwards because Delete removes rows still in the Added state at
                    // once, which would shift later indices; AcceptChanges then drops the rows
                    // that were only marked deleted.
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        var dr = dt.Rows[i];
                        int Manufacture_Id = Convert.ToInt32(dr["ID"]);

                        if (Manufacture_Id < 0)
                            dr.Delete();
                    }
                    dt.AcceptChanges();

                    newImage = MainSolution.GlobalVar.OverlayImage(MainSolution.GlobalVar.PointTypeMap, _bMap, dt, "MaxCP", 0, 0);
                }

                // The ckHor choice is the target width for a landscape map: with 800 a 1600x1200
                // map gives ratio 0.75 and an 800x600 file. For portrait maps ResizeTempImage
                // ignores this value and sets the height from ckHor itself.
                int _Hor = 700;
                if (ckHor.Checked) _Hor = 800;
                ResizeTempImage(newImage, _pathImg, _dscMappa,_Hor);
            }

            return dt;
        }

        /// <summary>
        /// Reads the named image from the header entry's folder and writes a resized copy under the
        /// header's map name; the _idSess argument is not read.
        /// </summary>
        private void SetImagePanorama(long _idSess, string _Img)
        {
            using (DataAccessLayer.DALUtility dTab = new DataAccessLayer.DALUtility())
            {
                crystalReportV.ReportSource = null;
                crystalReportV.Refresh();

                string _pathImg = reffMain.LISTIHCTstLAC[0].pathImg;
                if (_pathImg == null || _Img == null)
                {
                    MessageBox.Show("No image available");
                    return;
                }

                Bitmap _bMap;
                // The image is copied into a new Bitmap and the source disposed at once;
                // Image.FromFile keeps its file locked while open, and the copy lets the same file
                // be overwritten when the header's map name points to it.
                using (Image s = Image.FromFile(_pathImg + _Img))
                    _bMap = new Bitmap(s);


                _Img = reffMain.LISTIHCTstLAC[0].dscMappa;
                ResizeTempImage(_bMap, _pathImg, _Img);
                _bMap.Dispose();
            }
        }







        //img all'avvio x tutto il path Image del Prj
        private void SetImageReport()
        {
            // Creates a report subfolder in the session image folder and writes a copy of each
            // file there, 500 wide for landscape pictures. Any failure stops the loop and is
            // logged, not shown.
            try
            {
                if (! Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + _pathImages + @"report"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + _pathImages + @"report");
                }

                DirectoryInfo source = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + _pathImages);
                foreach (System.IO.FileInfo fi in source.GetFiles())
                {
                    Image s = Image.FromFile(fi.FullName);
                    Bitmap _bMap = (Bitmap)s;

                    ResizeTempImage(_bMap, fi.DirectoryName + @"\report\", fi.Name, 500, 375);
                }
            }
            catch (Exception er)
            {
                strLog = this.Name + " -> SetImageReport: " + er.Message + "\n" + er.StackTrace;
                reffMain.Log(strLog, "ERRORE");
            }
        }



        //################################## Modalità IHC (mod default) 

        // VIEW EXPERTISE
        private void ModExpView(long _idSess)
        {
            // Expert map report: fills the best-server data through the main form, redraws the map
            // image, then binds LISTlac, LISTSoglie and the header list to tables 0 to 2.
            string[] _listStr = new string[1];
            int[] _intList = new int[1];


            reffMain.GenerateIHBestServerMCCHReport(ref _listStr, ref _intList);
            // The returned point table is not bound here; the call is made for the map file it
            // writes.
            SetImageIHC(_idSess);

            DralaDex.View.rpIHCExp report = new DralaDex.View.rpIHCExp();
            dsOCTA dtSrc = new dsOCTA();

            // When LISTlac is empty one placeholder entry is added so table 0 still has a row.
            if (reffMain.LISTlac.Count == 0) reffMain.LISTlac.Add(new clsIHCLAC(MainSolution.GlobalVar.IDloadProject, 0, ";;;;;;;;;", ";;;;;;;;;", "255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255", ""));

            report.Database.Tables[0].SetDataSource(reffMain.LISTlac);
            report.Database.Tables[1].SetDataSource(reffMain.LISTSoglie);
            report.Database.Tables[2].SetDataSource(reffMain.LISTIHCTstLAC);

            // Image subreport is only bound when the checkbox is on.
            if (chkAttImg.Checked)
            {
                setIHCImageSource();
                report.Subreports[0].SetDataSource(dtIHCImages);
            }

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        //VIEW EASYSNMP
        private void ModEasyView(long _idSess)
        {
            // Simple map report: the renumbered point table from SetImageIHC is bound as table 0,
            // with thresholds and header as tables 1 and 2.
            DataTable dt = null;
            dt = SetImageIHC(_idSess);

            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source =" + MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path);

            DralaDex.View.rpIHC report = new DralaDex.View.rpIHC(); //ctl mod.

            dsOCTA dtSrc = new dsOCTA();
            // When SetImageIHC returned null, meaning no image path or map name, a placeholder
            // entry is appended to LISTlac.
            if (dt == null) reffMain.LISTlac.Add(new clsIHCLAC(MainSolution.GlobalVar.IDloadProject, 0, ";;;;;;;;;", ";;;;;;;;;", "255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255;255,255,255", ""));
            report.Database.Tables[0].SetDataSource(dt);
            report.Database.Tables[1].SetDataSource(reffMain.LISTSoglie);
            report.Database.Tables[2].SetDataSource(reffMain.LISTIHCTstLAC);

            if (chkAttImg.Checked)
            {
                setIHCImageSource();
                report.Subreports[0].SetDataSource(dtIHCImages);
            }

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        /// <summary>
        /// Sub-receiver map report: the table from SetImageIHC, already remapped to the max-point
        /// numbering, is bound as table 0.
        /// </summary>
        private void ModIHCSub(long _idSess)
        {

            DataTable dt = null;

            dt = SetImageIHC(_idSess);

            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source =" + MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path);
            // The adapter runs the global IHC filter query against the session database path.
            SQLiteDataAdapter da = new SQLiteDataAdapter(MainSolution.GlobalVar.IHCfilterQuery, conn);

            DralaDex.View.rpIHCSubN report = new DralaDex.View.rpIHCSubN(); //ctl mod.

            dsOCTA dtSrc = new dsOCTA();
            da.Fill(dtSrc.viewIHCSub);


            report.Database.Tables[0].SetDataSource(dt);
            report.Database.Tables[1].SetDataSource(reffMain.LISTSoglie);
            report.Database.Tables[2].SetDataSource(reffMain.LISTIHCTstLAC);

            if (chkAttImg.Checked)
            {
                setIHCImageSource();
                report.Subreports[0].SetDataSource(dtIHCImages);
            }

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        //############################### RPT PANORAMA

        // 15°
        private void ViewPAN15()
        {
            // 15 degree panorama report for the primary receiver; missing data is padded with one
            // placeholder entry per list so each table and subreport gets a row.
            SetImagePanorama(MainSolution.GlobalVar.IDloadSessione, @"2temp.png");
            DralaDex.View.rpPAN15 report = new DralaDex.View.rpPAN15();

            //Antenna
            DataTable dtAnt = new DataTable();
            //Imageviewer
            DataTable dtImg = new DataTable();

            if (reffMain.LISTpan.Count == 0) reffMain.LISTpan.Add(new clsPANO(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione, ",;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,", ",;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,;,", "", "", "", 0, 0, 0,0, "",""));
            report.Database.Tables[0].SetDataSource(reffMain.LISTpan);

            report.Database.Tables[1].SetDataSource(reffMain.LISTIHCTstLAC);

            report.Database.Tables[2].SetDataSource(reffMain.LISTpol); //tb POL

            if (reffMain.LISTAnt.Count == 0) reffMain.LISTAnt.Add(new clsANTreport(MainSolution.GlobalVar.IDloadProject, "", 0));
            // Antenna and image lists are turned into typed DataTables through GetDTFromList
            // before binding; the other lists are bound directly.
            dtAnt = GetDTFromList(reffMain.LISTAnt);
            report.Database.Tables[3].SetDataSource(dtAnt);

            if (reffMain.LISTimg.Count == 0) reffMain.LISTimg.Add(new clsImageViewer(MainSolution.GlobalVar.IDloadProject, "", "", 0));
            dtImg = GetDTFromList(reffMain.LISTimg);
            // The image viewer table goes to subreport 1.
            report.Subreports[1].SetDataSource(dtImg);

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        /// <summary>
        /// 15 degree panorama for a sub receiver; only the panorama list and the header are bound.
        /// </summary>
        private void ViewPAN15Sub()
        {
            SetImagePanorama(MainSolution.GlobalVar.IDloadSessione, @"2temp.png");
            DralaDex.View.rpPAN15Sub report = new DralaDex.View.rpPAN15Sub();

            dsOCTA dtSrc = new dsOCTA();
            if (reffMain.LISTpan.Count == 0) reffMain.LISTpan.Add(new clsPANO(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione,
                                                                    ",,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,",
                                                                    ",,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,", ",,", ",,", "", 0, 0, 0,0, "", ""));
            report.Database.Tables[0].SetDataSource(reffMain.LISTpan);
            report.Database.Tables[1].SetDataSource(reffMain.LISTIHCTstLAC);

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        //30°
        private void ViewPAN30()
        {
            // Same layout and binding order as ViewPAN15, with the 30 degree report and its
            // placeholder entry.
            SetImagePanorama(MainSolution.GlobalVar.IDloadSessione, @"2temp.png");

            DralaDex.View.rpPAN30 report = new DralaDex.View.rpPAN30();

            //Antenna
            DataTable dtAnt = new DataTable();
            //Imageviewer
            DataTable dtImg = new DataTable();


            if (reffMain.LISTpan.Count == 0) reffMain.LISTpan.Add(new clsPANO(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione, 
                                                                            ",;,;,;,;,;,;,;,;,;,;,;,",",;,;,;,;,;,;,;,;,;,;,;,", "", "", "", 0, 0, 0, 0, "",""));
            report.Database.Tables[0].SetDataSource(reffMain.LISTpan);
            report.Database.Tables[1].SetDataSource(reffMain.LISTIHCTstLAC);
            report.Database.Tables[2].SetDataSource(reffMain.LISTpol); //tb POL

            if (reffMain.LISTAnt.Count == 0) reffMain.LISTAnt.Add(new clsANTreport(MainSolution.GlobalVar.IDloadProject, "", 0));
            dtAnt = GetDTFromList(reffMain.LISTAnt);
            report.Database.Tables[3].SetDataSource(dtAnt);

            if (reffMain.LISTimg.Count == 0) reffMain.LISTimg.Add(new clsImageViewer(MainSolution.GlobalVar.IDloadProject, "", "", 0));
            dtImg = GetDTFromList(reffMain.LISTimg);
            report.Subreports[1].SetDataSource(dtImg);

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }

        /// <summary>
        /// 30 degree sub-receiver panorama; binds only tables 0 and 1, like the 15 degree form.
        /// </summary>
        private void ViewPAN30Sub()
        {
            SetImagePanorama(MainSolution.GlobalVar.IDloadSessione, @"2temp.png");

            DralaDex.View.rpPAN30Sub report = new DralaDex.View.rpPAN30Sub();

            dsOCTA dtSrc = new dsOCTA();
            if (reffMain.LISTpan.Count == 0)
            {
                reffMain.LISTpan.Add(new clsPANO(MainSolution.GlobalVar.IDloadProject, MainSolution.GlobalVar.IDloadSessione,
                                                                    ",,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,",
                                                                    ",,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,;,,", ",,", ",,", "", 0, 0, 0,0, "",""));
            }
            report.Database.Tables[0].SetDataSource(reffMain.LISTpan);
            report.Database.Tables[1].SetDataSource(reffMain.LISTIHCTstLAC);

            crystalReportV.ReportSource = report;
            crystalReportV.Refresh();
        }
        #region SUPPORTER FUN

        /// <summary>
        /// do the resize of the temp image from Bitmap _b that request Temp Path(_pathTemp),New  file name(_nameImage),width(default 640) and height(default 640)
        /// </summary>
        /// <param name="_b">the bitmap</param>
        /// <param name="_pathTemp">the path of file</param>
        /// <param name="_nameImage">the new file name</param>
        /// <param name="newW">width of image (640)</param>
        /// <param name="newH">height of image (640)</param>
        public void ResizeTempImage(Bitmap _b, string _pathTemp, string _nameImage, int newW = 640, int newH = 640)
        {
            // The longer side is scaled and the other side follows the aspect ratio, rounded to
            // two decimals. Landscape 1000x750 with newW 640: ratio 0.75, so 640x480. Portrait
            // pictures ignore both arguments: the height is 640, or 550 when ckHor is checked, so
            // 750x1000 becomes 480x640, or 412x550 since Math.Round rounds 412.5 to the even
            // value. A square picture uses newW and newH as given. The file is always saved as
            // PNG, and any exception is caught and discarded.
            try
            {
                Bitmap _bMapTemp;
                if (_b.Width > _b.Height)
                {
                    double ratio_temp = Math.Round(Convert.ToDouble(_b.Height) / Convert.ToDouble(_b.Width), 2);
                    newH = (int)Math.Round(newW * ratio_temp, 0);
                    _bMapTemp = ResizeImage(_b, newW, newH);

                }
                else if (_b.Width < _b.Height)
                {
                    if (ckHor.Checked)
                        newH = 550;
                    else
                        newH = 640;

                    double ratio_temp = Math.Round(Convert.ToDouble(_b.Width) / Convert.ToDouble(_b.Height), 2);
                    newW = (int)Math.Round(newH * ratio_temp, 0);
                    _bMapTemp = ResizeImage(_b, newW, newH);
                }
                else
                {
                    _bMapTemp = ResizeImage(_b, newW, newH);
                }

                _bMapTemp.Save(Path.Combine(_pathTemp, _nameImage), System.Drawing.Imaging.ImageFormat.Png);


            }
            catch (Exception er) { string m = er.Message; }
        }
        /// <summary>
        /// method to convert an Image into a byte array
        /// </summary>
        /// <param name="image">the image to convert(in my case polargraphics)</param>
        /// <param name="format">the output format</param>
        /// <returns></returns>
        private byte[] ImageToByte(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            // Encodes the image into a memory stream in the given format and returns the stream's
            // bytes.
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();
                return imageBytes;
            }
        }

        /// <summary>
        /// Decodes the byte array through a memory stream into a Bitmap; the stream is not disposed
        /// here, as GDI+ reads from it for as long as the Bitmap is used.
        /// </summary>
        private Bitmap ByteToImage(byte[] imageBytes)
        {
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Write(imageBytes, 0, imageBytes.Length);
            Bitmap img = new Bitmap(ms);
            return img;
        }


        #endregion

        /// <summary>
        /// Draws the whole source into a new width by height bitmap with high-quality bicubic
        /// settings; the aspect ratio is not kept here, so callers pass sizes already in
        /// proportion.
        /// </summary>
        private static Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            // Keeps the source DPI, where it is set, so the printed size of the picture does not change.
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // Mirrored tiling at the edges keeps the interpolation from blending in empty
                    // pixels past the source border, which would draw a faint frame.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        // ########################################### Event

        
        private void chkAttImg_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the header entry through Init so the new image flag reaches the report on
            // the next Generate.
            if(chkAttImg.Checked)
                Init(true,ckHor.Checked);
            else Init(false, ckHor.Checked);
        }

        /// <summary>
        /// Same as the image checkbox: Init is rerun with the new horizontal flag.
        /// </summary>
        private void ckHor_CheckedChanged(object sender, EventArgs e)
        {
            if (ckHor.Checked)
                Init(chkAttImg.Checked, true);
            else Init(chkAttImg.Checked, false);
        }

        /// <summary>
        /// Unchecks both boxes; once the control has loaded, each box that changes runs Init
        /// through its handler.
        /// </summary>
        public void Reset()
        {
            chkAttImg.Checked = false;
            ckHor.Checked = false;
        }

        /// <summary>
        /// Checkbox handlers are attached here rather than in the designer, so changes to Checked
        /// before load do not run Init.
        /// </summary>
        private void ctlReport_Load(object sender, EventArgs e)
        {
            chkAttImg.CheckedChanged += chkAttImg_CheckedChanged;
            ckHor.CheckedChanged += ckHor_CheckedChanged;
        }

        /// <summary>
        /// Opens the session image folder in the shell, only if it exists.
        /// </summary>
        private void btnApriImg_Click(object sender, EventArgs e)
        {
            string _path = reffMain._pDocuments + reffMain._pDocumentsSubFld + @"\Images\" + MainSolution.GlobalVar.prj_name.Trim() + @"\" + MainSolution.GlobalVar.session_name.Trim()+ @"\";
            if (Directory.Exists(_path))
            {
                Process.Start(_path);
            }
        }

        /// <summary>
        /// Copies each entry into a row of the typed image viewer table, in the order project,
        /// path, note, degree, and returns that table.
        /// </summary>
        private DataTable GetDTFromList(List<clsImageViewer> _ls)
        {
            DataTable dt;
            using (dsOCTA dts = new dsOCTA())
            {
                foreach (clsImageViewer _cl in _ls)
                {
                    dts.dtImageViewer.Rows.Add(new object[] { _cl.idProgetti, _cl.pathImage, _cl.note, _cl.degree });
                }
                dt = dts.dtImageViewer;
            }
            return dt;
        }

        /// <summary>
        /// Same pattern for antennas: project, antenna text and count per row.
        /// </summary>
        private DataTable GetDTFromList(List<clsANTreport> _ls)
        {
            DataTable dt;
            using (dsOCTA dts = new dsOCTA())
            {
                foreach (clsANTreport _cl in _ls)
                {
                    dts.dtAntenne.Rows.Add(new object[] { _cl.idProgetti, _cl.Antenne, _cl.nAnt});
                }
                dt = dts.dtAntenne;
            }
            return dt;
        }

        /// <summary>
        /// Lets the user pick several pictures, sets up the per-session temp folder, and writes a
        /// resized copy of each picked file into it. The temp folder is created or emptied before
        /// the dialog opens, so it is empty even when the dialog is cancelled. Errors are logged
        /// and the cursor is reset after the catch.
        /// </summary>
        private void btSetImageIHC_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                OpenFileDialog open = new OpenFileDialog();
                open.Multiselect = true;
                open.RestoreDirectory = true;
                open.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
                open.Title = "Select Image File";
                open.CheckFileExists = true;
                open.CheckPathExists = true;

                // Starts in the folder of the last picked pictures, or C:\ when none are
                // remembered.
                if (MainSolution.GlobalVar._pathRptIHCImages != "")
                    open.InitialDirectory = MainSolution.GlobalVar._pathRptIHCImages;
                else open.InitialDirectory = @"C:\";

                string _pathTmp = Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp", MainSolution.GlobalVar.prj_name.Trim(), MainSolution.GlobalVar.session_name.Trim());
                if (!Directory.Exists(_pathTmp)) Directory.CreateDirectory(_pathTmp);
                    else DeleteTempIHCImages(_pathTmp);

                if (open.ShowDialog() == DialogResult.OK)
                {
                    listIHCImages.Clear();
                    stIHCImages stimg;

                    foreach (string img in open.FileNames)
                    {
                        stimg.pathOrg = img;
                        stimg.pathTmp = Path.Combine(_pathTmp, Path.GetFileName(img));
                        listIHCImages.Add(stimg);
                    }

                    // Remembers the folder of the first picked file for the next dialog.
                    if(listIHCImages.Count > 0)
                        MainSolution.GlobalVar._pathRptIHCImages = Path.GetDirectoryName(listIHCImages[0].pathOrg);
                    ElaboraRptIHCImages();
                }

            }
            catch (Exception er)
            {
                string _log = this.Name + " btSetImageIHC_Click: " + er.Message + "\n" + er.StackTrace;
                reffMain.Log(_log, "EXC");
            }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Writes each picked picture into the temp folder under its original file name; the bitmap
        /// comes straight from the file, with no copy.
        /// </summary>
        private void ElaboraRptIHCImages()
        {
            foreach (stIHCImages s in listIHCImages)
            {
                Image img = Image.FromFile(s.pathOrg);
                Bitmap _bMap = (Bitmap)img;

                // Landscape pictures become 500 wide; portrait ones ignore both sizes.
                ResizeTempImage(_bMap, Path.GetDirectoryName(s.pathTmp), Path.GetFileName(s.pathOrg), 500, 640);
            }
        }

        /// <summary>
        /// One subreport row per picture: loaded project, temp path, file name as note and degree
        /// 0.
        /// </summary>
        private DataTable GetDtFromListIHCImages()
        {
            DataTable dt = null;

            using (dsOCTA dts = new dsOCTA())
            {
                foreach (stIHCImages _is in listIHCImages)
                {
                    dts.dtImageViewer.Rows.Add(new object[] { MainSolution.GlobalVar.IDloadProject, _is.pathTmp,Path.GetFileName(_is.pathTmp), 0 });
                }
                dt = dts.dtImageViewer;
            }
            return (dt);
        }


        /// <summary>
        /// Rebuilds the picture list from the files already in the session temp folder, so pictures
        /// picked earlier are shown without opening the dialog again. Each entry's original path is
        /// the temp file itself, so the remembered folder becomes the temp folder.
        /// </summary>
        private void SetListIHCImagesOnStart()
        {
            string _pathTmp = Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp", MainSolution.GlobalVar.prj_name.Trim(), MainSolution.GlobalVar.session_name.Trim());

            if (Directory.Exists(_pathTmp))
            {
                listIHCImages.Clear();
                stIHCImages stimg;
                foreach (string img in Directory.GetFiles(_pathTmp))
                {
                    stimg.pathOrg = img;
                    stimg.pathTmp = Path.Combine(_pathTmp, Path.GetFileName(img));
                    listIHCImages.Add(stimg);
                }
                if (listIHCImages.Count > 0)
                    MainSolution.GlobalVar._pathRptIHCImages = Path.GetDirectoryName(listIHCImages[0].pathOrg);
                
            }
        }
        /// <summary>
        /// Deletes the files directly in the folder; subfolders are left as they are.
        /// </summary>
        private void DeleteTempIHCImages(string FolderName)
        {
            DirectoryInfo source = new DirectoryInfo(FolderName);
            foreach (System.IO.FileInfo fi in source.GetFiles())
            {
                fi.Delete();
            }
        }

        /// <summary>
        /// Builds the subreport table from the current list; when it has no rows the list is
        /// reloaded from the temp folder and the table rebuilt from it.
        /// </summary>
        private void setIHCImageSource()
        {
            dtIHCImages = GetDtFromListIHCImages();
            if (dtIHCImages.Rows.Count == 0)
            {
                dtIHCImages.Rows.Add(new object[] { MainSolution.GlobalVar.IDloadProject, "", "", 0 });
                SetListIHCImagesOnStart();
                dtIHCImages = GetDtFromListIHCImages();
            }
        }
    }
}

/*
 * Builds the main form's tab pages from a SQLite view, creates the user control for each tab,
 * swaps the whole tab set when the user picks another application, and runs startup: log paths,
 * database discovery and hardware start. Texts are translated by looking them up in the in-memory
 * tables of GlobalVar.DSocta. Everything shares state through MainSolution.GlobalVar (refApp,
 * refCtl, DBlist, device info) and through the uc_ fields and the ctlOnload flag of this form.
 * InitPathDB must fill DBlist before LoadTabControl can read any rows, and CaricaApp clears the
 * old pages and references before it loads the new application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;

using System.Diagnostics;

using Octa4TekDllInterface;

using System.Data.SQLite;

using MainSolution;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace DralaDex
{
    //--------------------------------------------------------------------
    public partial class fMain : Form
    {
        //-------------------------------------------------------------------------------------
        #region UTILS

        public string Traduci(string _s,string _ref="")
        {
            // Finds the dictionary row whose ctlRef equals _ref, then the translated row for that
            // dictionary id and the current language, and returns _s unchanged when nothing usable
            // is found or when any step throws.
            try
            {
                // The language id and the dictionary id are compared as strings against the table
                // columns, so both sides are converted with ToString.
                int _id = MainSolution.GlobalVar.idLanguage;

                string r = "";
                // With no DSocta dataset loaded, r stays empty and the original text is returned.
                if (MainSolution.GlobalVar.DSocta != null)
                {
                    // When no row has this ctlRef, FirstOrDefault yields null and
                    // Convert.ToInt64(null) gives 0. A non-numeric id throws, which is caught
                    // below.
                    string _idDscString = (from DataRow dr in MainSolution.GlobalVar.DSocta.Tables["dtTrad_Dizionario"].AsEnumerable()
                                         where dr["ctlRef"].ToString() == _ref
                                           select dr["idTrad_Dizionario"].ToString()).FirstOrDefault();

                    long _idDsc = Convert.ToInt64(_idDscString);

                    // The dictionary's own text is the fallback used when the current language has
                    // no translated string.
                    string _dscIfNull = (from DataRow dr in MainSolution.GlobalVar.DSocta.Tables["dtTrad_Dizionario"].AsEnumerable()
                                           where dr["ctlRef"].ToString() == _ref
                                           select dr["dsc"].ToString()).FirstOrDefault();

                    // Example: _ref "stl_0100" maps to dictionary id 7. With idLanguage 2, the row
                    // with idTrad_Lingue "2" and idTrad_Dizionario "7" supplies the text.
                    r = (from DataRow dr in MainSolution.GlobalVar.DSocta.Tables["dtTrad_StringheTradotte"].AsEnumerable()
                         where dr["idTrad_Lingue"].ToString() == _id.ToString() &&
                               dr["idTrad_Dizionario"].ToString() == _idDsc.ToString()
                         select dr["dsc"].ToString()).FirstOrDefault();

                    // Replacing the whole of _s by r yields r itself.
                    if (r != null )
                        r = _s.Replace(_s, r);
                    else
                    {
                        // The fallback applies only when the reference was found (id not 0). An
                        // unknown _ref leaves r null, and the caller's text is kept.
                        if(_idDsc != 0) r=_dscIfNull;
                    }
                }

                //... Se non trovo il dato allora visualizzo il dato originario.
                if (!string.IsNullOrEmpty(r))
                {
                    // A null or empty result keeps the text passed in, so a missing translation
                    // shows the default caption.
                    _s = r;
                }
            }
            catch (Exception eccT)
            {
                // Errors are only logged under "Main". The caller still receives its original
                // text.
                string str = "fMain (Traduci): " + eccT.Message + "\n" + eccT.StackTrace;
                Log(str, "Main");
            }
            return _s;
        }

        /// <summary>
        /// Sets the thread status caption from UseHW, then rebuilds the interface and the second
        /// set of controls in that order.
        /// </summary>
        public void InitTrad()
        {
            // The captions go through Traduci with fixed keys, so they follow the current
            // language.
            if (MainSolution.GlobalVar.UseHW)
                StatusLabelThread.Text = Traduci("THREAD STARTED", "stl_0100");
            else
                StatusLabelThread.Text = Traduci("THREAD STOPPED", "stl_0101");

            ReStartInterface();

            InitControls2();
        }

        //------------------------------------------------------------------------
        private void TraduciControlliOnClick()
        {
            // Only the control that matches the active tab reference is retranslated, and only
            // when its field is not null. After CtlToNull, every branch is skipped.
            if (MainSolution.GlobalVar.refCtl == "Main" && uc_M != null)
            {
                uc_M.InitTraduzioni();
            }
            if (MainSolution.GlobalVar.refCtl == "Grid" && uc_G != null)
            {
                uc_G.InitTraduzioni();
            }
            if (MainSolution.GlobalVar.refCtl == "Diagram" && uc_P != null)
            {
                uc_P.InitTraduzioni();
            }
            if (MainSolution.GlobalVar.refCtl == "Analyze" && uc_A != null)
            {
                uc_A.InitTraduzioni();
            }
            if (MainSolution.GlobalVar.refCtl == "Tetra" && uc_T != null)
            {
                uc_T.InitTraduzioni();
            }
            if (MainSolution.GlobalVar.refCtl == "Mappa" && uc_Mp != null)
            {
                uc_Mp.InitTraduzioni();
            }
            // The Report view has a matching branch, but it takes no action.
            if (MainSolution.GlobalVar.refCtl == "Report" && uc_R != null)
            {
            }
            if (MainSolution.GlobalVar.refCtl == "Setup" && uc_S != null)
            {
                uc_S.InitTraduzioni();
            }
        }

        //--------------------------------------------------------------------
        private void SvuotaTabControl()
        {
            // Sets ctlOnload before any page is removed, so the SelectedIndexChanged events raised
            // while pages disappear return at once.
            UnloadControlMain_0();
    
            if (TabControl2.Controls.Count > 0)
            {
                // The focus leaves the pages first, so the emptied tab control does not take it.
                if (ActiveControl != null && TabControl2.Contains(ActiveControl)) ActiveControl = TabControl2;
                // Disposing a page also removes it from the tab control and disposes the user
                // control inside it: a copy of the list is enumerated.
                foreach (TabPage t in TabControl2.TabPages.Cast<TabPage>().ToArray())
                {
                    t.Dispose();
                }
            }
        }
        //---------------------------------------------------------------------
        private void btnApphdlr_click(object sender, EventArgs e)
        {
            // Counts the position of the pressed button in the b array by matching Tags, and that
            // position becomes the new oldBtSelected.
            int i = 0;
            Button b = (Button)sender;
            // The pressed button is greyed, and the one selected before is reset to the normal
            // colour before the index is updated.
            b.BackColor = Color.LightGray;
            this.b[oldBtSelected].BackColor = Color.FromArgb(240, 240, 240);
            panelMnu.Refresh();

            foreach (Button bt in this.b )
            {
                if (bt.Tag.ToString() == b.Tag.ToString())
                {
                    oldBtSelected = i;
                    break;
                }
                i++;
            }
            // The Tag of the matched button is the code of the application to load.
            string newrefApp = this.b[i].Tag.ToString();

            // The previous application is recorded on every click, even when the same application
            // is clicked again.
            MainSolution.GlobalVar.refOldApp = MainSolution.GlobalVar.refApp;

            // The tab set is rebuilt only when the application actually changes. A repeated click
            // only retranslates the current view.
            if (newrefApp != MainSolution.GlobalVar.refApp)
            {
                CaricaApp(newrefApp);
            }
            
            TraduciControlliOnClick();

        }
        //-------------------------------------------------------------------
        private void CaricaApp(string newrefApp)
        {
            // Rebuilds the tab set for a new application. The order matters: old controls are
            // closed, pages disposed, references cleared, and only then is refApp changed and the
            // interface loaded for it.
            try
            {
                // The tab control is hidden during the rebuild, so pages being removed and added
                // are not drawn one by one.
                this.TabControl2.Visible = false;
                this.TabControl2.Refresh();

                CloseOldControls();

                SvuotaTabControl();

                // Clearing the references after the pages are disposed keeps later null checks
                // from reaching disposed controls.
                CtlToNull();

                // refApp must hold the new code before LoadOctaInterface, which receives it as its
                // argument.
                MainSolution.GlobalVar.refApp = newrefApp;

                LoadOctaInterface(MainSolution.GlobalVar.refApp);

                // The active view reference is taken from the Tag of whichever tab is selected
                // after loading. With no tab selected, this throws, and the tab control stays
                // hidden because the following lines are skipped.
                MainSolution.GlobalVar.refCtl = this.TabControl2.SelectedTab.Tag.ToString();

                this.TabControl2.Visible = true;

                this.TabControl2.Refresh();
            }
            catch (Exception eccApp)
            {
                string str = "fMain (CaricaApp): " + eccApp.Message + "\n" + eccApp.StackTrace;
                // Failures are logged, and the previous refOldApp and button highlight stay as set
                // by the click handler.
                Log(str, "Main");
            }
        }

        // Chiusura corretta dei precdenti uc.
        private void UnloadControlMain_0()
        {
            // While ctlOnload is true, TabControl2_SelectedIndexChanged ignores every event. The
            // 100 ms sleep blocks the calling thread.
            ctlOnload = true;
            Thread.Sleep(100);
        }

        //-----------------------------------------------------------------------------------------
        // OnClick per i singoli uc
        private void TabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index occurs when no tab is selected, for example while pages are being
            // cleared.
            if (TabControl2.SelectedIndex < 0) return;
            if (ctlOnload) return;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // At this point refCtl still names the tab being left, so these first blocks clean
                // up the outgoing view: Main and Analyze restore their original span and
                // frequency.
                if (MainSolution.GlobalVar.refCtl == "Main")
                {
                    // There is no null check here. If uc_M is null, the exception is swallowed
                    // below and refCtl is not updated to the new tab.
                    this.ReloadOldSet(uc_M.OriginalSpan, uc_M.OriginalFreq);
                }
                if (MainSolution.GlobalVar.refCtl == "Analyze")
                {
                    this.ReloadOldSet(uc_A.OriginalSpan, uc_A.OriginalFreq);
                    // Leaving Analyze also stops the manual Tetra run.
                    this.StopManualTetra(); 
                }
                
                if (MainSolution.GlobalVar.refCtl == "Report")
                {
                    uc_R.Reset();
                }
                

                // From here on, refCtl names the incoming tab, and the blocks below prepare that
                // view according to the pair of view and application codes.
                MainSolution.GlobalVar.refCtl = TabControl2.SelectedTab.Tag.ToString();
                
                TraduciControlliOnClick();

                // The IHC search grid is used by both the IHC and FM applications and starts with
                // an empty filter.
                if (MainSolution.GlobalVar.refCtl == "Grid" && (MainSolution.GlobalVar.refApp == "IHC" || MainSolution.GlobalVar.refApp == "FM"))
                {
                    if (uc_G != null)uc_G.InitSearchIHC("");
                }
                
                if (MainSolution.GlobalVar.refCtl == "Grid" && MainSolution.GlobalVar.refApp == "PM")
                {
                    if (uc_G != null)
                    {
                        uc_G.InitComboAntenna();
                        // The PM grid reloads the session chosen in IDloadSessione, after its
                        // antenna combo is filled.
                        uc_G.LoadDBSessione(MainSolution.GlobalVar.IDloadSessione);
                    }
                    // The Tetra scan buffer is emptied on every switch to the PM grid, even when
                    // uc_G is null.
                    MainSolution.GlobalVar.BufferTetraScan.Clear();
                }

                if (MainSolution.GlobalVar.refCtl == "Grid" && MainSolution.GlobalVar.refApp == "SV")
                {
                    if (uc_G != null)uc_G.InitGridSpectralView();
                }

                if (MainSolution.GlobalVar.refCtl == "Diagram" && MainSolution.GlobalVar.refApp == "PM")
                {
                    if (uc_P != null)
                    {
                        uc_P.LoadPolarSession(MainSolution.GlobalVar.IDloadSessione);
                    }
                }

                // The map loads a session only when a session id of 0 or more has been chosen.
                if (MainSolution.GlobalVar.refCtl == "Mappa" && uc_Mp != null 
                    && MainSolution.GlobalVar.IDloadSessione >= 0)
                {
                    uc_Mp.LoadDBIHCSessione(MainSolution.GlobalVar.IDloadSessione);
                }

                if (MainSolution.GlobalVar.refCtl == "Report" && uc_R != null)
                {
                    // Entering the Report tab calls SwConfigSaveReport with false and the current
                    // preset index.
                    SwConfigSaveReport(false, MainSolution.GlobalVar.__indexPreset);
                }

                if (MainSolution.GlobalVar.refCtl == "Setup" && uc_S != null)
                {
                    uc_S.InitSetup();
                }

                // The Collaudo tab needs both the setup and the collaudo controls to exist, but it
                // initialises the setup control.
                if (MainSolution.GlobalVar.refCtl == "Collaudo" && uc_S != null && uc_D != null)
                {
                    uc_S.InitSetup();
                }

                if (MainSolution.GlobalVar.refCtl == "Main" && uc_M != null)
                {
                    uc_M.LoadObjSettings();
                }
                
                if (MainSolution.GlobalVar.refCtl == "Tetra" && uc_T != null)
                {
                    uc_T.LoadObjSettings();
                }
                
                if (MainSolution.GlobalVar.refCtl == "Analyze" && uc_A != null)
                {
                    uc_A.LoadObjSettings();
                    // The Analyze view places its first marker from the manual centre frequency.
                    uc_A.InitAnalyzeMk0(MainSolution.GlobalVar.CenterFreqManual.UiVal);
                }

                // Entering any of the three live views sets ActiveCommunication. This handler
                // never clears it.
                if (MainSolution.GlobalVar.refCtl == "Analyze" || MainSolution.GlobalVar.refCtl == "Tetra" || MainSolution.GlobalVar.refCtl == "Main")
                {
                    MainSolution.GlobalVar.ActiveCommunication = true;
                }
            }
            catch (Exception eccTB)
            {
                // The exception message is kept only in a local. Nothing is logged, and the cursor
                // is restored in finally.
                string mgs = eccTB.Message;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        //--------------------------------------------------------------------
        // Caricamento pannelli dei singoli prg
        private void LoadTabControl(string _appName)
        {
            // With no database found by InitPathDB there is nothing to query, so the tab control
            // stays empty.
            if (MainSolution.GlobalVar.DBlist.Count <= 0) return;

            // The connection uses the database selected by _idxDBlist in DBlist.
            using (var cnn = new SQLiteConnection("Data Source =" + MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path))
            {
                try
                {
                    cnn.Open();

                    string _sqlRead = "";
                    // The record status filter differs by mode. STD_PROD_VIS is used normally and
                    // STD_TEST_VIS in service mode, so the visible tabs can differ.
                    if (!MainSolution.GlobalVar.ServiceMode)
                    {
                        // Only the status clause is concatenated. The application code is passed
                        // as the @codice parameter, and rows come in Sequenza order, which sets
                        // the tab order.
                        _sqlRead = "Select * from viewAppXControlli WHERE Codice = @codice AND " + MainSolution.GlobalVar.fRecStatus(GlobalVar.eRecStatus.STD_PROD_VIS) + " ORDER BY Sequenza ASC";
                    }
                    else
                    {
                        _sqlRead = "Select * from viewAppXControlli WHERE Codice = @codice AND " + MainSolution.GlobalVar.fRecStatus(GlobalVar.eRecStatus.STD_TEST_VIS) + " ORDER BY Sequenza ASC";
                    }

                    using (var cmd = new SQLiteCommand(_sqlRead, cnn))
                    {
                        cmd.Parameters.AddWithValue("@codice", _appName);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                //Crea 1 riferimento x ogni idControllo
                                TabPage tp = new TabPage(Traduci(reader[2].ToString(), reader[1].ToString()));
                                // Column 1 is used as the page Name, the Tag that other methods
                                // switch on, and the translation key. Column 2 is the default
                                // caption.
                                tp.Name = reader[1].ToString();
                                tp.Tag = reader[1].ToString();
                                // Each new page is added before LoadUC runs, because LoadUC finds
                                // the page by its Tag among the existing pages.
                                tp.Click += tp_click;
                                
                                //Aggiungo il tab
                                this.TabControl2.TabPages.Add(tp);

                                // Load all Uc for IHC - OCTA (startup)
                                LoadUC(tp.Tag.ToString(), true);

                            }
                        }
                    }
                }
                catch (Exception eccLTC)
                {
                    // A failing row stops the loop, but the pages already added stay in place.
                    string str = "fMain (CaricaApp): " + eccLTC.Message + "\n" + eccLTC.StackTrace;
                    Log(str, "Main");
                }
                finally
                {
                    // Close is called in finally even though the using block also releases the
                    // connection.
                    cnn.Close();
                }
            }
        }

        private void tp_click(object sender, EventArgs e)
        {
        }

        //--------------------------------------------------------------------
        public void SoftClose()
        {
            // Close goes through the normal form closing path, so the closing events run.
            this.Close();
        }

        //-------------------------------------------------------------------------
        #region LOGIN
        
        private void CtlToNull()
        {
            // Only the references are dropped. The controls themselves are disposed with their
            // pages in SvuotaTabControl. uc_L is not cleared here.
            uc_M = null;
            uc_G = null;
            uc_S = null;
            uc_D = null;
            uc_T = null;
            uc_Mp = null;
            uc_R = null;
            uc_E = null;
            uc_P = null;
            uc_A = null;
        }

        /// <summary>
        /// The login control goes into panelMain rather than into a tab page, and it is initialised
        /// before it is added.
        /// </summary>
        private void LoadLogin()
        {
            //Load userControl
            uc_L = new ctlLogin();
            uc_L.Name = "uc_L";
            uc_L.Dock = DockStyle.Fill;
            // reffMain gives the control a way to call back into this form.
            uc_L.reffMain = this;
            uc_L.InitControl();

            //... Controllo compreso nel MainPanel
            this.panelMain.Controls.Add(uc_L);

            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_L);
        }

        #endregion

        //----------------------------------------------------------------------
        //... Caricamento dei riferimenti (uc_) di ogni Tab

        private void LoadMain(int idx)
        {
            // uc_M must be assigned before StartSpectrumControl, which works on this field.
            uc_M = new ctlMain();
            uc_M.Name = "uc_M";
            uc_M.Dock = DockStyle.Fill;
            uc_M.reffMain = this;
            StartSpectrumControl();
            // Every loader follows the same order: create, name, fill-dock, set the back
            // reference, initialise, add to the page at idx, then centre.
            this.TabControl2.TabPages[idx].Controls.Add(uc_M);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_M);
        }

        private void LoadGrid(int idx)
        {
            // The grid is initialised before it is added to its page.
            uc_G = new ctlGrid();
            uc_G.Name = "uc_G";
            uc_G.Dock = DockStyle.Fill;
            uc_G.reffMain = this; 
            uc_G.InitGridCtl();
            this.TabControl2.TabPages[idx].Controls.Add(uc_G);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_G);
        }

        private void LoadSetup(int idx)
        {
            uc_S = new ctlSetup();
            uc_S.Name = "uc_S";
            uc_S.Dock = DockStyle.Fill;
            uc_S.reffMain = this;
            // The setup control is created before the graphic settings are applied from the
            // settings file.
            InitGraphicFromSettingFile();
            this.TabControl2.TabPages[idx].Controls.Add(uc_S);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_S);
        }

        private void LoadTetra(int idx)
        {
            uc_T = new ctlTetra();
            uc_T.Name = "uc_T";
            uc_T.Dock = DockStyle.Fill;
            uc_T.reffMain = this;
            // All Tetra plotters are prepared before the control is shown.
            uc_T.InitAllPlotterTetra();
            this.TabControl2.TabPages[idx].Controls.Add(uc_T);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_T);
        }

        private void LoadMappa(int idx)
        {
            uc_Mp = new ctlMappa();
            // The map control's Name is "uc_I", unlike the field that holds it.
            uc_Mp.Name = "uc_I";
            uc_Mp.Dock = DockStyle.Fill;
            uc_Mp.reffMain = this;
            uc_Mp.InizializeCtlMappa();
            this.TabControl2.TabPages[idx].Controls.Add(uc_Mp);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_Mp);
        }

        private void LoadCollaudo(int idx)
        {
            uc_D = new ctlCollaudo();
            uc_D.Name = "uc_D";
            uc_D.Dock = DockStyle.Fill;
            uc_D.reffMain = this;
            // The collaudo control also hosts the service form that PrintMainDebug writes to.
            uc_D.InitCollaudo();
            this.TabControl2.TabPages[idx].Controls.Add(uc_D);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_D);
        }

        //Print Debug
        private void PrintMainDebug(string s, int r, bool logOnStatusbar = false)  // red is for error
        {
            // When the collaudo control exists and its service form is open, the message is
            // mirrored there. The status list gets it with a ">> " prefix, and the answer box gets
            // it as is.
            if (uc_D != null)
            {
                if (uc_D.OpenServiceForm)
                {
                    //Only question from commands list appear on list
                    string msgSend = ">> " + s;
                    uc_D.ServiceForm.SetServiceStatusListCb(msgSend, r);

                    //Always Send answer
                    uc_D.ServiceForm.SetTxtServiceAnswerCb(s, r);
                }
            }

            // In service mode the message goes only to the status bar, and only when
            // logOnStatusbar is true. Otherwise it is written to the log with the result code r,
            // which sets its colour.
            if (MainSolution.GlobalVar.ServiceMode)
            {
                if (logOnStatusbar) this.SetTStatusHw1Cb(s, r);  // rosso in caso di errore
            }
            else
            {
                Log(s, "Main", r); // rosso in caso di errore
            }
        }

        //Print Debug
        private void PrintMainDebug(string s, bool logOnStatusbar = false)
        {
            // Same routing as the overload above, but the result is always OCTA_DBG_SUCCESS and
            // the status list entry has no prefix.
            if (uc_D != null)
            {
                if (uc_D.OpenServiceForm)
                {
                    //Only question from commands list appear on list
                    uc_D.ServiceForm.SetServiceStatusListCb(s, (int)MainSolution.GlobalVar.eLogDbgResult.OCTA_DBG_SUCCESS);

                    //Always Send answer
                    uc_D.ServiceForm.SetTxtServiceAnswerCb(s, (int)MainSolution.GlobalVar.eLogDbgResult.OCTA_DBG_SUCCESS);
                }
            }

            // In service mode, a call without logOnStatusbar shows nothing outside the service
            // form.
            if (MainSolution.GlobalVar.ServiceMode)
            {
                if (logOnStatusbar) this.SetTStatusHwCb(s);  // rosso in caso di errore
            }
            else
            {
                Log(s, "Main"); // rosso in caso di errore
            }
            
        }

        private void LoadReport(int idx)
        {
            uc_R = new ctlReport();
            uc_R.Name = "uc_R";
            uc_R.Dock = DockStyle.Fill;
            uc_R.reffMain = this;
            // The report control has no initialisation step here. uc_R.Reset is called when its
            // tab is left.
            this.TabControl2.TabPages[idx].Controls.Add(uc_R);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_R);
        }

        private void LoadEditPrj(int idx)
        {
            uc_E = new ctlEditPrj();
            uc_E.Name = "uc_E";
            uc_E.Dock = DockStyle.Fill;
            uc_E.reffMain = this;
            // Translated at load time because TraduciControlliOnClick has no Project branch.
            uc_E.InitTraduzioni();
            this.TabControl2.TabPages[idx].Controls.Add(uc_E);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_E);
        }

        private void LoadPolar(int idx)
        {
            uc_P = new ctlPolar();
            uc_P.Name = "uc_P";
            uc_P.Dock = DockStyle.Fill;
            uc_P.reffMain = this;
            // The polar control is added without setup. It loads its session when the Diagram tab
            // is entered under PM.
            this.TabControl2.TabPages[idx].Controls.Add(uc_P);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_P);
        }

        private void LoadAnalyze(int idx)
        {
            uc_A = new ctlAnalyze();
            uc_A.Name = "uc_A";
            uc_A.Dock = DockStyle.Fill;
            uc_A.reffMain = this;
            // The Analyze spectrum gets the same GlobalVar.markers value that StartSpectrumControl
            // gives to the main spectrum plotter.
            uc_A.InitPlot(true, true);
            uc_A.plotterSpectrum.markers = MainSolution.GlobalVar.markers;
            // Markers are assigned before the Analyze plotters are initialised.
            uc_A.InitAllPlotterAnalyze();
            this.TabControl2.TabPages[idx].Controls.Add(uc_A);
            //... Forzo posizione del controllo al centro, dimensioni minime
            MainSolution.MAINPositioning.Center(uc_A);
        }

        //... Ricerca indice del tab dal suo alias
        private int searchTabIdx(string _alias)
        {
            // Returns the position of the first page whose Tag equals the alias. Example: for
            // pages Main, Grid, Setup, "Setup" gives 2, while an unknown alias gives 0, the first
            // page.
            int _idx = 0;
            int i = 0;
            // The pages are enumerated through Controls. Each page must have a non-null Tag, or
            // this throws.
            foreach (TabPage tp in this.TabControl2.Controls)
            {
                if (tp.Tag.ToString() == _alias)
                {
                    _idx = i;
                    break;
                }
                i++;
            }
            return _idx;
        }

        //----------------------------------------------------------------------
        //... Caricamento del controllo (uc_) nel tab indicato dall'alias
        public void LoadUC(string _alias, bool _connect = false)
        {
            try
            {
                int idx = searchTabIdx(_alias);
                // With no pages at all, this index is out of range. The exception is caught and
                // logged below.
                TabPage tp = this.TabControl2.TabPages[idx];

                //... Controllo già caricato
                if (tp != null)
                {
                    // A page that already holds a control is left alone, so repeated calls never
                    // create a second control.
                    if (tp.Controls.Count >= 1) return;
                }

                // An alias with no case here leaves its page empty.
                switch (_alias)
                {
                    case "Main":
                        // The Main view is built only when a connection is requested, as
                        // LoadTabControl does for every page.
                        if (_connect) LoadMain(idx);
                        break;
                    case "Grid":
                        LoadGrid(idx);
                        break;
                    case "Setup":
                        LoadSetup(idx);
                        break;
                    case "Tetra":
                        LoadTetra(idx);
                        break;
                    case "Mappa":
                        LoadMappa(idx);
                        break;
                    case "Collaudo":
                        LoadCollaudo(idx);
                        break;
                    case "Report":
                        LoadReport(idx);
                        break;
                    case "Project":
                        LoadEditPrj(idx);
                        break;
                    case "Diagram":
                        LoadPolar(idx);
                        break;
                    case "Analyze":
                        LoadAnalyze(idx);
                        break;
                }
            }
            catch (Exception eccUC)
            {
                string str = "fMain (LoadUC): " + eccUC.Message + "\n" + eccUC.StackTrace;
                Log(str, "Main");
            }
        }

        //----------------------------------------------------------------------
        //Function that initialize log strings and start log. At end start software.
        public void StartLog()
        {
            // Both file paths are built under default_ProjectsPath before any of the log calls
            // below run.
            MainSolution.GlobalVar.configFile = MainSolution.GlobalVar.default_ProjectsPath + "\\IHC-settings.xml";
            MainSolution.GlobalVar.logFile = MainSolution.GlobalVar.default_ProjectsPath + "\\OCTA-log.txt";

            //... Log start from date and time. Guid for Application Instance
            LogStartup("Software startup.", "INI");
            //... Start service "Log". If false put in OCTA_DBG_FATAL_ERROR mode
            LogInit();
            //Log from Start OCTA hw management 
            Log("Start OCTA hw management", "Main");
        }

        //Function that start hw and thread
        public bool StartHWcommunucation(int idx, ref string str)
        {
            // Returns true when startup completes. On failure it returns false with a reason in
            // str. When hardware is not used, it still succeeds with demo device data.
            try
            {
                // A non-negative idx selects an entry of DevicesFound, and its fields are copied
                // into the full and the small device info.
                if (idx >= 0)
                {
                    MainSolution.GlobalVar.companyName = MainSolution.GlobalVar.DevicesFound[idx].Company;
                    MainSolution.GlobalVar.appName = MainSolution.GlobalVar.DevicesFound[idx].NameProduct;
                    MainSolution.GlobalVar.serialNumber = MainSolution.GlobalVar.DevicesFound[idx].SerialNumber;
                    MainSolution.GlobalVar.DeviceInfoHw = MainSolution.GlobalVar.DevicesFound[idx];
                    MainSolution.GlobalVar.DeviceInfoHwSmall.Company = MainSolution.GlobalVar.DeviceInfoHw.Company;
                    MainSolution.GlobalVar.DeviceInfoHwSmall.Name = MainSolution.GlobalVar.DeviceInfoHw.Name;
                    MainSolution.GlobalVar.DeviceInfoHwSmall.NameProduct = MainSolution.GlobalVar.DeviceInfoHw.NameProduct;
                    MainSolution.GlobalVar.DeviceInfoHwSmall.SerialNumber = MainSolution.GlobalVar.DeviceInfoHw.SerialNumber;
                }
                else
                {
                    // With no device selected and hardware disabled, demo defaults fill the device
                    // info. With no device selected but hardware enabled, DeviceInfoHw is left as
                    // it was.
                    if (MainSolution.GlobalVar.UseHW == false)
                    {
                        //... Dummy data cabinet container
                        MainSolution.GlobalVar.DeviceInfoHw.DefaultForDemo();
                        MainSolution.GlobalVar.DeviceInfoHwSmall.Company = MainSolution.GlobalVar.DeviceInfoHw.Company;
                        MainSolution.GlobalVar.DeviceInfoHwSmall.Name = MainSolution.GlobalVar.DeviceInfoHw.Name;
                        MainSolution.GlobalVar.DeviceInfoHwSmall.NameProduct = MainSolution.GlobalVar.DeviceInfoHw.NameProduct;
                        MainSolution.GlobalVar.DeviceInfoHwSmall.SerialNumber = MainSolution.GlobalVar.DeviceInfoHw.SerialNumber;
                    }
                }

                // The refresh time is set to 100 for the RSA306B device only.
                if (MainSolution.GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                    MainSolution.GlobalVar.UIResfreshTime.UiVal = 100;
                }

                //Set Trace Mode on starting mode for OCTA and other device found
                MainSolution.GlobalVar.TraceStateOCTA = MainSolution.TraceState.ON;
                MainSolution.GlobalVar.TraceMeasOCTA = MainSolution.TraceMeas.TRACE_MIN;
                // Markers are created before the scale defaults are set and before any view uses
                // them.
                MainSolution.GlobalVar.CreateMarkers();

                //Standard parameter on scale
                MainSolution.GlobalVar.SetScaleDefaultParameter();
                
                //Prima start Hw e poi Thread
                int rt;
                bool hwStarted = false;

                //Init Plotter and set Hw parameters from GlobalVar
                if ( MainSolution.GlobalVar.UseHW )
                {
                    // Plot parameters are set from the maximum span, then the measurement
                    // configuration is sent. A non-zero code aborts startup before the hardware is
                    // started.
                    this.ChangePlotParams(MainSolution.GlobalVar.MaxFrequencySpan.UiVal);

                    rt = this.CmdSetParamsBeforeStart((uint)MeasurementConfig, this.HwFpgaConfigUI, this.WinType);
                    if (rt != 0)
                    {
                        str = "CmdSetParamsBeforeStart() failed";
                        return false;
                    }

                    //Hw init
                    rt = Octa4TekDllInterface.Octa4TekDllInterfaceClass.StartHwManagemt();
                    string res = "VNA StartHwManagemt ";

                    string msgErr = "";
                    msgErr = MainSolution.GlobalVar.DeviceInfoHw.DecodingDeviceInfoHwError(rt);
                    res += msgErr;

                    if (rt == 0)
                    {
                        hwStarted = true;
                    }

                    if (hwStarted == false)
                    {
                        str = res;
                        return false;
                    }
                    else
                    {
                        // A new ppmDecoder is built only for the OCTA device once the hardware is
                        // running.
                        if (MainSolution.GlobalVar.DeviceInfoHw.Name == "OCTA")
                        {
                            //Calculate 2 FLO values
                            ppmDecoder = new PPMClass();

                            // The down-converter values are computed only when OL1 is not fixed
                            // (IsOL1fixed equals 0).
                            if(MainSolution.GlobalVar.tuningRow.IsOL1fixed == 0)
                            {
                                //OL1 not fixed
                                double _centerFreqManUi = MainSolution.GlobalVar.FormatFromMHz( MainSolution.GlobalVar.CenterFreqManual.UiVal, MainSolution.GlobalVar.tuningRow.Unit);
                                double _calibrationPll1ReferenceUi = MainSolution.GlobalVar.FormatFromHz(MainSolution.GlobalVar.CalibrationPll1Reference.UiVal, MainSolution.GlobalVar.tuningRow.Unit);
                                ppmDecoder.DownConverterFLO = new PLLdownConverterClass(_calibrationPll1ReferenceUi, _centerFreqManUi, MainSolution.GlobalVar.tuningRow.CFReference, MainSolution.GlobalVar.tuningRow.IF1, MainSolution.GlobalVar.tuningRow.SignOL1, MainSolution.GlobalVar.tuningRow.OL1mode, MainSolution.GlobalVar.tuningRow.Unit, MainSolution.GlobalVar.pll1OpMode.UiVal);
                            }
                        }
                    }
                }
                else
                {
                    // Without hardware, hwStarted stays false, so no thread is started below.
                    hwStarted = false;
                }

                //Clear all counter for statistics
                this.InitProcessCounter();
                
                //Init Indexes
                this.InitVarLocal();

                // For OCTA, the tuning table is read from the EEPROM first, and the XML file is
                // used only when that read returns a negative code.
                if (MainSolution.GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    List<TuningTableRecord> _listTuningCurrentOnEeprom = new List<TuningTableRecord>();

                    //Read table ready to use in eeprom
                    int countHeader = MainSolution.GlobalVar.tuningXml.ReadAndConvertEEpromBytesToTable(MainSolution.TuningFreqXmlfile.MAX_FIELDS, ref _listTuningCurrentOnEeprom);

                    // Every negative code falls back to the file. Codes -1, -3 and -4 show an
                    // error message, -2 shows a warning, and any other negative code shows
                    // nothing.
                    if (countHeader < 0)
                    {
                        switch (countHeader)
                        {
                            case -1: // Exception
                                MessageBox.Show("Read Tuning table from EEprom exception. Read Tuning table from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;
                            case -3:
                                MessageBox.Show("Read Tuning table from EEprom corrupted data. Read Tuning table from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;
                            case -4:
                                MessageBox.Show("Read Tuning table from EEprom failed. Read Tuning table from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;
                            case -2: //Uninitialized eeprom header
                                MessageBox.Show("Uninitialized Tuning table in EEprom. Set EEprom from Service", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                        }
                        MainSolution.GlobalVar.tuningXml.LoadTuningTableFromFile(true, true); // Init from file
                    }
                    else
                    {
                        // On success, the in-memory table is emptied and refilled with the EEPROM
                        // records in their stored order.
                        MainSolution.GlobalVar.tuningTable.Table.Clear();
                        for (int i = 0; i < _listTuningCurrentOnEeprom.Count; i++)
                        {
                            MainSolution.GlobalVar.tuningTable.Table.Add(_listTuningCurrentOnEeprom[i]);
                        }
                    }
                    // The OCTA settings file is loaded whichever source supplied the tuning table.
                    MainSolution.GlobalVar.settingsXml.LoadSettingsFromFile(MainSolution.GlobalVar.default_ProjectsPath, true);
                }
                else if (MainSolution.GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                    // The RSA306B gets one default tuning record, added without clearing the
                    // table.
                    TuningTableRecord rsa306_1 = new TuningTableRecord();
                    MainSolution.GlobalVar.tuningTable.Table.Add(rsa306_1);
                }
                

                // Controls and graphics are set up after the tuning data, and SwSettingsCheck runs
                // last because it sets ActiveCommunication.
                StartControl();

                InitGraphicFromSettingFile();

                //Check Settings words and if all-ok permits overlay on spectrum view
                SwSettingsCheck(); //Set value in GlobalVar.ActiveCommunication

                //Start thread (if case when not happened before)
                if (hwStarted)
                {
                    string pathGreen = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Images", "greenCircle.png");
                    StartVnaThread();

                    //update Icon on right statusbar panel
                    if (System.IO.File.Exists(pathGreen))
                        StatusLabelThread.Image = System.Drawing.Image.FromFile(pathGreen);
                    else
                        StatusLabelThread.Image = null;
                    StatusLabelThread.Text = Traduci("THREAD STARTED", "stl_0100");
                }

                // The UI timer is enabled on every successful path, with or without hardware.
                timer1.Interval = MainSolution.GlobalVar.TimerInterval;
                timer1.Enabled = true;
            }
            catch (Exception o)
            {
                // Any exception ends startup with its message in str. The full text and stack
                // trace go to the log.
                str = o.Message;
                string _name = "fMain (StartHWcommunucation): " + o.Message + "\n" + o.StackTrace;
                Log(_name, "Main");
                return false;
            }

            return true;
        }

        //Function that init spectrum
        private void StartSpectrumControl()
        {
            //Init this markers with graph markers
            this.uc_M.InitPlot(true);
            // The main spectrum plotter gets GlobalVar.markers after InitPlot, then the spectrum
            // control is initialised.
            this.uc_M.plotter_scan.markers = MainSolution.GlobalVar.markers;
            this.uc_M.InitSpectrumCtl();
        }

        //--------------------------------------------------------------------
        //Recupero del valore della tabella del locale DB

        private void ProcessDirectory(string targetDirectory)
        {
            //... Svuoto la lista dei DB trovati nella cartella
            MainSolution.GlobalVar.DBlist = new List<MainSolution.GlobalVar.DBinfoList>();

            // Process the list of files found in the directory.
            string[] fileEntries = Directory.GetFiles(targetDirectory);
            // Every file in the folder is tried, whatever its extension. Subfolders are not
            // scanned, and a new DBlist replaces the previous one first.
            foreach (string fileName in fileEntries)
                ProcessFile(fileName);
        }

        private void ProcessFile(string path)
        {
            try
            {
                // 1..mi ciclo tutti file DB
                // 2..tagliare DB.-Verifica - 6 numeri x data - rinominare con indice

                MainSolution.GlobalVar.DBinfoList _newDBInfo;
                _newDBInfo = new MainSolution.GlobalVar.DBinfoList();
                // The name without extension is split on '_'. Example: "octadb_Test_01012019.db"
                // gives "octadb", "Test" and "01012019".
                string[] _path = Path.GetFileNameWithoutExtension(path).Split('_');
                // Only names with exactly three parts and a numeric third part of at least six
                // digits are registered.
                if (_path.Length == 3)
                {
                    int _isNumeric;
                    if (Int32.TryParse(_path[2], out _isNumeric))
                    {
                        if (_path[2].Length >= 6)
                        {
                            _newDBInfo._path = path;
                            _newDBInfo._codePrj = _path[1];
                            // The date is read as ddmm followed by the year. Example: "01012019"
                            // gives day 1, month 1, year 2019, and "010119" gives year 19.
                            _newDBInfo._day = Convert.ToInt16(_path[2].Substring(0, 2));
                            _newDBInfo._month = Convert.ToInt16(_path[2].Substring(2, 2));
                            _newDBInfo._year = Convert.ToInt16(_path[2].Substring(4, _path[2].Length - 4));
                            _newDBInfo._prjlist = new List<MainSolution.GlobalVar.PrjInfo>();

                            MainSolution.GlobalVar.DBlist.Add(_newDBInfo);
                        }
                    }
                }
                else
                {
                    // A file named exactly "octadb.db" is renamed to a fixed dated name and then
                    // registered as project "Test", dated 1/1/2019.
                    string _tempName = Path.GetFileName(path);
                    string _pathDB = "octadb_Test_01012019.db";
                    if (_tempName == "octadb.db")
                    {
                        // If the target name already exists, Move throws, the exception is caught
                        // below, and nothing is added.
                        File.Move(Path.GetDirectoryName(path) + "\\" + _tempName, Path.GetDirectoryName(path) + "\\" + _pathDB);
                        _path = _pathDB.Split('_');
                        _newDBInfo._path = Path.GetDirectoryName(path) + "\\" + _pathDB;
                        _newDBInfo._codePrj = _path[1];
                        _newDBInfo._day = 1;
                        _newDBInfo._month = 1;
                        _newDBInfo._year = 2019;
                        _newDBInfo._prjlist = new List<MainSolution.GlobalVar.PrjInfo>();
                        MainSolution.GlobalVar.DBlist.Add(_newDBInfo);

                        // After that rename, the renamed database becomes the selected entry.
                        MainSolution.GlobalVar._idxDBlist = 0;
                    }
                }
            }
            catch (Exception eccProc)
            {
                // Errors are swallowed, so a bad file is skipped and the scan goes on with the
                // next one.
                string str = eccProc.Message;
            }


        }

        public bool InitPathDB()
        {
            // Finds the database folder, scans it into DBlist, and returns true when at least one
            // database was registered.
            bool _result = false;

            //Init path db from config file, first insert at first try
            string _path = MainSolution.GlobalVar.GetAppValue("pathOCTADB", MainSolution.GlobalVar.eParamType.STRING, "");
            // A missing config value is replaced by the default folder under _pDocuments and
            // _pDocumentsSubFld, and that default is saved to the config.
            if(string.IsNullOrEmpty(_path))
            {
                _path = _pDocuments + _pDocumentsSubFld + "\\db\\";
                MainSolution.GlobalVar.SetAppValue("pathOCTADB", _pDocuments + _pDocumentsSubFld + "\\db\\");
            }

            string targetDirectory;
            // If the stored path names an existing file, its folder is scanned, and that folder is
            // saved back as the config value.
            if (System.IO.File.Exists(_path))
            {
                targetDirectory = Path.GetDirectoryName(_path);
                MainSolution.GlobalVar.SetAppValue("pathOCTADB", targetDirectory);
            }
            else
            {
                targetDirectory = _path;
            }
            
            // The settings database path is built from _path with "\dbSettings.db" appended.
            MainSolution.GlobalVar.path_dBsettings = _path + "\\dbSettings.db";

            // NoSetDb is set only when the settings database is missing. It is never cleared here.
            if (!File.Exists(MainSolution.GlobalVar.path_dBsettings)) NoSetDb = true; // no db, default load

            ProcessDirectory(targetDirectory);

            // A Temp folder under the projects path is created if it does not exist.
            if (!Directory.Exists(MainSolution.GlobalVar.default_ProjectsPath + "\\Temp"))
            {
                Directory.CreateDirectory(MainSolution.GlobalVar.default_ProjectsPath + "\\Temp");
            }

            //... Modifica in _result se trovo DBs
            if (MainSolution.GlobalVar.DBlist.Count > 0) _result = true;

            // The result depends only on DBlist. A missing settings database does not make it
            // false.
            return _result;
        }

        #endregion
    }
}

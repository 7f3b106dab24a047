/*
 * Shows the projects in every database of GlobalVar.DBlist, loads a chosen one, and edits, creates
 * or deletes projects. CaricaTuttiProgetti rebuilds the combo and each database's _prjlist under
 * one running index. comboPrj_SelectedIndexChanged maps that index back to a database position and
 * table ID, and LoadDBPrj then copies the project's row into GlobalVar and the text boxes. The
 * Apply and New buttons each work in two clicks: the first opens the fields for editing, the
 * second writes them through ProjectSettings and reffMain. DisableEditPrj returns the control to
 * read-only mode. The control shares its state with the host form through GlobalVar fields such as
 * _idxDBlist, IDloadProject and the prj_ strings.
 */
using BusinessEntityLayer;
using DataAccessLayer;
using MainSolution;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using static MainSolution.GlobalVar;


namespace DralaDex
{
    public partial class ctlEditPrj : UserControl
    {
        /// <summary>
        /// Set while CaricaTuttiProgetti replaces the combo's DataSource, so the
        /// SelectedIndexChanged that this raises does not save or load a project.
        /// </summary>
        private bool comboPrjInLoad = false;
        /// <summary>
        /// True after the first click on Apply and until the second click saves; DisableEditPrj
        /// clears it.
        /// </summary>
        private bool EditPrj = false;
        /// <summary>
        /// True after the first click on New and until the project is created or the user picks
        /// another combo entry.
        /// </summary>
        private bool newprj = false;

        /// <summary>
        /// Must be assigned before the control loads, because Load, the handlers and InitTraduzioni
        /// all call into it without a null check.
        /// </summary>
        public fMain reffMain { get; set; }


        public ctlEditPrj()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Relabels the fields and buttons through reffMain.Traduci, passing the English text and a
        /// key. Labels get ": " appended; label11 and the buttons do not.
        /// </summary>
        public void InitTraduzioni()
        {
            label6.Text = reffMain.Traduci("Version", "lbl_0100") + ": "; //Versione
            label8.Text = reffMain.Traduci("Project", "Project") + ": ";
            label2.Text = reffMain.Traduci("Project name", "lbl_0102") + ": "; //Nome del lavoro
            lblcode.Text = reffMain.Traduci("Code", "msg_0076") + ": ";
            label4.Text = reffMain.Traduci("Place", "lbl_0103") + ": "; //Luogo
            label5.Text = reffMain.Traduci("Company", "lbl_0104") + ": "; //Azineda
            label3.Text = reffMain.Traduci("Operator", "lbl_0105") + ": "; //Operatore
            label7.Text = reffMain.Traduci("Note", "lbl_0106") + ": "; //Note
            label1.Text = reffMain.Traduci("Unit", "msg_0018") + ": "; 
            label10.Text = reffMain.Traduci("Date", "msg_0017") + ": "; 
            label11.Text = reffMain.Traduci("(only 8 alphanumeric characters)", "msg_0019");

            buttonNew.Text = reffMain.Traduci("New Project", "btn_0100"); //Nuovo Prog.
            buttonApply.Text = reffMain.Traduci("Edit Project", "btn_0101"); //Modifica Progetto
            buttonDelete.Text = reffMain.Traduci("Delete Project", "btn_0112"); //Elimina progretto

            lblTitleMap.Text = reffMain.Traduci("Project Manager", "PRJ") + ": "; //PROGETTO
            labelDescription.Text = reffMain.Traduci("Load a project to continue", "lbl_0107") + ": "; //Carica un progetto per proseguire

        }
        /// <summary>
        /// Rebuilds the project combo from every database in DBlist. Item 0 is the "- SELECT -"
        /// entry, and projects are numbered from 1 with one counter shared by all databases. For
        /// example, databases with 3 and 2 projects give combo values 1–3 and 4–5, so each value is
        /// also the item's position in the list. Any exception is shown in a message box, and the
        /// combo is then left as it was.
        /// </summary>
        private void CaricaTuttiProgetti()
        {
            try
            {
                comboPrjInLoad = true;
                List<BELItemCombo> cl = new List<BELItemCombo>();
                BELItemCombo seltype0 = new BELItemCombo(0, reffMain.Traduci("- SELECT -", "msg_0077"));
                cl.Add(seltype0);

                // Declared outside both loops so the numbering carries on from one database to the
                // next; this keeps IDcombo unique across the whole combo.
                int id = 1;
                for (int i = 0; i < DBlist.Count; i++)
                {
                    using (DALUtility dB = new DALUtility())
                    {
                        string sql = "SELECT idProgetti AS ID, dscProgetto AS valore FROM tblProgetti";
                        DataTable dtt = dB.GetTbl_From_StringSQLite(DBlist[i]._path, sql);
                        // Each database's project list is rebuilt from scratch, so it matches the
                        // rows just read and the new combo numbering.
                        DBlist[i]._prjlist.Clear();
                        foreach (DataRow row in dtt.Rows)
                        {
                            PrjInfo p;
                            // IDtab keeps the table's own key, which later selects the row.
                            // Convert.ToInt16 throws for keys above 32767, and that exception is
                            // shown through the catch below.
                            p.IDtab = Convert.ToInt16(row["ID"]);
                            p.IDcombo = id;
                            p.name = row["valore"].ToString();
                            BELItemCombo seltype = new BELItemCombo(p.IDcombo, p.name);
                            cl.Add(seltype);
                            DBlist[i]._prjlist.Add(p);
                            id += 1;
                        }
                    }
                }
                comboPrj.DataSource = cl;
                MainSolution.GlobalVar.SetMembersCombo(comboPrj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Cleared in finally so a failed load does not leave the selection handler
                // switched off.
                comboPrjInLoad = false;
            }
        }

        /// <summary>
        /// Fills the fields from the current GlobalVar project, shows the date only when a project
        /// is loaded, and starts in read-only mode. Errors go to reffMain.Log instead of a message
        /// box.
        /// </summary>
        private void ctlEditPrj_Load(object sender, EventArgs e)
        {
            try
            {
                CaricaTuttiProgetti();


                textBoxName.Text = GlobalVar.prj_name;
                textBoxProjectFileVersion.Text = "sw." + GlobalVar.appVersion + " -  db." + GlobalVar.dbVersion; //solo per prova
                textBoxPlace.Text = GlobalVar.prj_place;
                textBoxCompany.Text = GlobalVar.prj_company;
                textBoxOperator.Text = GlobalVar.prj_operator;
                textBoxNote.Text = GlobalVar.prj_note;
                textBoxCode.Text = GlobalVar.prj_code;
                // IDloadProject is not positive when no project is loaded. In that case _idxDBlist
                // may not point at a valid database, so the date is not read.
                if (GlobalVar.IDloadProject > 0)
                {
                    textBoxDate.Text = GlobalVar.DBlist[GlobalVar._idxDBlist]._day.ToString("00") + "/" +
                          GlobalVar.DBlist[GlobalVar._idxDBlist]._month.ToString("00") + "/" +
                          GlobalVar.DBlist[GlobalVar._idxDBlist]._year.ToString("0000");
                }
                this.ActiveControl = textBoxPlace; //per catturare il tasto enter
                DisableEditPrj();
            }
            catch (Exception ex)
            {
                string strlog = "ctlEditPrj (Load): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strlog, "EXC");
            }
        }

        /// <summary>
        /// Returns to read-only mode: it locks the fields, restores both button captions, shows
        /// both buttons and clears both mode flags. The Delete button and textBoxDate are left
        /// unchanged.
        /// </summary>
        private void DisableEditPrj()
        {
            textBoxName.Enabled = false;
            textBoxCode.Enabled = false;
            textBoxPlace.Enabled = false;
            textBoxCompany.Enabled = false;
            textBoxOperator.Enabled = false;
            textBoxNote.Enabled = false;
            buttonApply.Text = reffMain.Traduci("Edit Project", "btn_0101");
            buttonNew.Text = reffMain.Traduci("New Project", "btn_0100");
            buttonNew.Visible = true;
            buttonApply.Visible = true;
            EditPrj = false;
            newprj = false;
        }

        /// <summary>
        /// On the first click it unlocks every field except code and date, renames the button to
        /// "Save Project" and hides New and Delete. On the second click it saves through
        /// ProjectSettings and reffMain.Edit_Project, then reloads the combo so a changed name is
        /// shown.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (EditPrj)
            {
                ProjectSettings(EditType.Edit);
                this.reffMain.Edit_Project(EditType.Edit, ref GlobalVar.IDloadProject);
                reffMain.InitControls2();
                DisableEditPrj();

                CaricaTuttiProgetti();

                buttonNew.Visible = true;
                buttonDelete.Visible = true;
            }
            else
            {
                // The code field stays locked here. It is part of the database file name built
                // when a project is created, so editing an existing project cannot change it.
                textBoxName.Enabled = true;
                textBoxDate.Enabled = false;
                textBoxPlace.Enabled = true;
                textBoxCompany.Enabled = true;
                textBoxOperator.Enabled = true;
                textBoxNote.Enabled = true;
                buttonApply.Text = reffMain.Traduci("Save Project", "btn_0103"); //Salva progetto
                buttonNew.Visible = false;
                buttonDelete.Visible = false;
                EditPrj = true;
            }
        }

        /// <summary>
        /// The first click clears and unlocks all fields, including the code. The second click
        /// creates a new database file from the default template and registers it in DBlist. If the
        /// template file does not exist, it shows an error instead. Exceptions, such as a target
        /// file that already exists, are shown in a message box.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (!newprj)
                {
                    textBoxName.Enabled = true;
                    textBoxCode.Enabled = true;
                    textBoxPlace.Enabled = true;
                    textBoxCompany.Enabled = true;
                    textBoxOperator.Enabled = true;
                    textBoxNote.Enabled = true;
                    textBoxName.Text = "";
                    textBoxCode.Text = "";
                    textBoxPlace.Text = "";
                    textBoxCompany.Text = "";
                    textBoxOperator.Text = "";
                    textBoxNote.Text = "";
                    buttonNew.Text = reffMain.Traduci("Add Project", "btn_0102"); //Aggiungi progetto
                    buttonApply.Visible = false;
                    buttonDelete.Visible = false;
                    newprj = true;
                }
                else
                {
                    string _dir_Def_DB = GlobalVar.GetAppValue("pathOCTADB", eParamType.GLOBALE, "") + @"\Default\octadb.db";
                    if (File.Exists(_dir_Def_DB))
                    {
                        // Runs before the file name is built so that li._codePrj gets the cleaned
                        // code from GlobalVar.prj_code.
                        ProjectSettings(EditType.Create);
                        GlobalVar.DBinfoList li = new GlobalVar.DBinfoList();
                        li._codePrj = GlobalVar.prj_code;
                        li._day = DateTime.Now.Day;
                        li._month = DateTime.Now.Month;
                        li._year = DateTime.Now.Year;
                        li._prjlist = new List<GlobalVar.PrjInfo>();
                        // The file name is octadb_<code>_<ddmmyyyy>.db in the pathOCTADB folder.
                        // For example, code AB12 on day 5 of month 3 gives octadb_AB12_0503
                        // followed by the four-digit year. File.Copy without overwrite throws if
                        // the same code is used twice on the same day.
                        li._path = GlobalVar.GetAppValue("pathOCTADB", eParamType.GLOBALE, "") + @"\octadb_" + li._codePrj +
                            "_" + li._day.ToString("00") + li._month.ToString("00") + li._year.ToString("0000") + ".db";
                        File.Copy(_dir_Def_DB, li._path);
                        GlobalVar.DBlist.Add(li);
                        // The new entry becomes the current database before Edit_Project runs, so
                        // the create call works on the file just copied.
                        GlobalVar._idxDBlist = GlobalVar.DBlist.Count - 1;

                        reffMain.Edit_Project(EditType.Create, ref GlobalVar.IDloadProject);

                        DisableEditPrj();
                        buttonApply.Visible = true;
                        buttonDelete.Visible = true;
                        reffMain.LoadDBSettingsGlobalPreset(GlobalVar.GlobalPreset);

                        CaricaTuttiProgetti();

                        // StartControls2 is called only when the new database is the only entry in
                        // the list.
                        if (GlobalVar.DBlist.Count == 1)
                        {
                            reffMain.StartControls2();
                        }
                        // The new database is last in DBlist, so its first project's IDcombo is
                        // also its position in the rebuilt combo. Setting SelectedIndex raises
                        // comboPrj_SelectedIndexChanged, which loads that project. The database
                        // must list at least one project by now, or [0] throws.
                        comboPrj.SelectedIndex = GlobalVar.DBlist[GlobalVar._idxDBlist]._prjlist[0].IDcombo;
                        buttonNew.Text = reffMain.Traduci("New Project", "btn_0100");
                        reffMain.InitControls2(); //aggiornare bandierine
                        newprj = false;

                    }
                    else
                    {
                        MessageBox.Show("System error. Cannot create Daefault Prj. Please contact tecnical support", "Error DB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Err New Prj");
            }
        }

       

        /// <summary>
        /// Copies the text boxes into the GlobalVar project fields. In the code, '_', '.' and ','
        /// become spaces, so "AB_1.2" is stored as "AB 1 2". The code therefore cannot add extra
        /// separators to the file name built from it. editType is not read.
        /// </summary>
        private void ProjectSettings(EditType editType)
        {
            GlobalVar.prj_name = textBoxName.Text;
            GlobalVar.prj_place = textBoxPlace.Text;
            GlobalVar.prj_code = textBoxCode.Text;
            GlobalVar.prj_company = textBoxCompany.Text;
            GlobalVar.prj_operator = textBoxOperator.Text;
            GlobalVar.prj_note = textBoxNote.Text;

            GlobalVar.prj_code = GlobalVar.prj_code.Replace('_', ' ');
            GlobalVar.prj_code = GlobalVar.prj_code.Replace('.', ' ');
            GlobalVar.prj_code = GlobalVar.prj_code.Replace(',', ' ');

        }




        /// <summary>
        /// Switching projects resets edit mode, and if a project was loaded, saves its session
        /// variables and preset index first. searchPrjPath then sets both _idxDBlist and, through
        /// its ref argument, IDloadProject before LoadDBPrj reads them.
        /// </summary>
        private void comboPrj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboPrjInLoad) return;
            DisableEditPrj();
            if (GlobalVar.IDloadProject > 0)
            {
                reffMain.SaveDBsessionvar();
                reffMain.SaveDBIndexPresetGlobal();
            }
            GlobalVar._idxDBlist = searchPrjPath(Convert.ToInt16(comboPrj.SelectedValue), ref GlobalVar.IDloadProject); //cerco l'indio di idxDBlist
            // -1 means no project matched, for example the "- SELECT -" entry with value 0: no
            // project is loaded then.
            if (GlobalVar._idxDBlist < 0) { GlobalVar.IDloadProject = -1; reffMain.DisableAllAppButton(); } else LoadDBPrj(GlobalVar._idxDBlist); //carico progetto 
            buttonNew.Text = reffMain.Traduci("New Project", "btn_0100");
            newprj = false;
        }

        /// <summary>
        /// Returns the DBlist position of the database holding the project whose IDcombo equals
        /// idxcombo. It writes that project's table ID into IDprj. Because IDcombo values are
        /// unique, at most one entry can match, and the break only ends the inner loop. It returns
        /// -1, leaving IDprj unchanged, when nothing matches or an exception occurs.
        /// </summary>
        private int searchPrjPath(int idxcombo, ref long IDprj) //cerco la path del progetto
        {
            int ret = -1;
            try
            {
                for (int k = 0; k < DBlist.Count; k++)
                {
                    for (int i = 0; i < DBlist[k]._prjlist.Count; i++)
                    {
                        if (DBlist[k]._prjlist[i].IDcombo == idxcombo)
                        {
                            ret = k;
                            IDprj = DBlist[k]._prjlist[i].IDtab;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string dd = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Reads the row for IDloadProject from the database at _idxDBlist. The idxPrj argument is
        /// not read, so both globals must already be set. It copies the fields into GlobalVar and
        /// the text boxes, reloads the project's GUID and presets, and resets the last-loaded
        /// session markers to -1.
        /// </summary>
        private void LoadDBPrj(long idxPrj)
        {
            try
            {

                reffMain.ClearInterfaceProject();
                reffMain.EnableAllAppButton();

                using (DALUtility dB = new DALUtility())
                {
                    DataTable dtt = dB.GetTbl_From_StringSQLite(DBlist[_idxDBlist]._path, "SELECT dscProgetto, luogo, azienda, utente, note FROM tblProgetti WHERE IDProgetti = " + IDloadProject.ToString());
                    foreach (DataRow row in dtt.Rows)
                    {
                        GlobalVar.prj_name = row["dscProgetto"].ToString();
                        GlobalVar.prj_place = row["luogo"].ToString();
                        GlobalVar.prj_company = row["azienda"].ToString();
                        GlobalVar.prj_operator = row["utente"].ToString();
                        GlobalVar.prj_note = row["note"].ToString();
                        // The code comes from the DBlist entry that was filled when the database
                        // was created, not from the table row.
                        GlobalVar.prj_code = DBlist[_idxDBlist]._codePrj;
                    }
                    GlobalVar.session_name = "";
                    textBoxName.Text = GlobalVar.prj_name;
                    textBoxPlace.Text = GlobalVar.prj_place;
                    textBoxCompany.Text = GlobalVar.prj_company;
                    textBoxOperator.Text = GlobalVar.prj_operator;
                    textBoxNote.Text = GlobalVar.prj_note;
                    textBoxCode.Text = GlobalVar.prj_code;
                    textBoxDate.Text = GlobalVar.DBlist[GlobalVar._idxDBlist]._day.ToString("00") + "/" +
                          GlobalVar.DBlist[GlobalVar._idxDBlist]._month.ToString("00") + "/" +
                          GlobalVar.DBlist[GlobalVar._idxDBlist]._year.ToString("0000");
                    reffMain.LoadGuidProject();
                    reffMain.LoadDBIndexPresetGlobal();
                    reffMain.LoadDBSettingsGlobalPreset(GlobalVar.GlobalPreset);

                    GlobalVar.sessione_LastLoadedIHC = -1;
                    GlobalVar.sessione_LastLoadedMAP = -1;
                    GlobalVar.sessione_LastLoadedPAN = -1;
                    GlobalVar.sessione_LastLoadedSV = -1;

                }
                reffMain.AllineamentoAntenne();

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }


        /// <summary>
        /// Runs on every change to the name, including the text set in code by Load, LoadDBPrj, New
        /// and Delete.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            reffMain.InitControls2();
        }

        /// <summary>
        /// Works only when a project is loaded, and asks for confirmation first. The database file
        /// is moved into a DeletePrj folder under pathOCTADB. Its DBlist entry is then removed, the
        /// project globals and fields are cleared, the app buttons are disabled and the combo is
        /// rebuilt.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (GlobalVar.IDloadProject > 0) //Cancello solo se il progetto è caricato
            {
                if (MessageBox.Show(reffMain.Traduci("Delete Project", "btn_0112") + " Code " + GlobalVar.DBlist[GlobalVar._idxDBlist]._codePrj + "?",
                    reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string _dir_root = GlobalVar.GetAppValue("pathOCTADB", eParamType.GLOBALE, "");
                    if (!Directory.Exists(_dir_root + @"\DeletePrj"))
                    {
                        Directory.CreateDirectory(_dir_root + @"\DeletePrj");
                    }

                    string File_cestino = _dir_root + @"\DeletePrj\" + Path.GetFileName(GlobalVar.DBlist[GlobalVar._idxDBlist]._path);          
                    // An older file with the same name in DeletePrj is removed first, because
                    // File.Move throws if the target already exists.
                    if (File.Exists(File_cestino))
                    {
                        File.Delete(File_cestino);
                    }
                    File.Move(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, File_cestino);
                    File.Delete(GlobalVar.DBlist[GlobalVar._idxDBlist]._path);

                    GlobalVar.DBlist.RemoveAt(GlobalVar._idxDBlist);
                    // Reset to the first entry; IDloadProject is set to -1 on the next line, so
                    // nothing treats a project as loaded.
                    GlobalVar._idxDBlist = 0;

                    GlobalVar.IDloadProject = -1;
                    GlobalVar.prj_name = "";
                    GlobalVar.prj_place = "";
                    GlobalVar.prj_company = "";
                    GlobalVar.prj_operator = "";
                    GlobalVar.prj_note = "";
                    GlobalVar.prj_code = "";

                    textBoxDate.Text = "";
                    textBoxName.Text = "";
                    textBoxPlace.Text = "";
                    textBoxCompany.Text = "";
                    textBoxOperator.Text = "";
                    textBoxNote.Text = "";
                    textBoxCode.Text = "";

                    reffMain.DisableAllAppButton();
                    CaricaTuttiProgetti();
                }
            }
            else {
                MessageBox.Show(reffMain.Traduci("No Project selected", "btn_0113"),
                      reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

          
        }

        /// <summary>
        /// Limits typed input to letters and digits, with at most 8 of them. Control keys such as
        /// Backspace always pass, so text can still be deleted at the limit. Char.IsLetterOrDigit
        /// also accepts non-ASCII letters.
        /// </summary>
        private void textBoxCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
            }

            if (!Char.IsControl(e.KeyChar) && !((sender as TextBox).Text.Length < 8))
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * Backs up and upgrades the SQLite project databases listed in GlobalVar.DBlist, and keeps their
 * antenna data aligned with the shared database at GlobalVar.path_dBsettings. UpdateDB walks every
 * project and reads its version from tblSysConfigurazioni. It backs the project file up once, then
 * runs each newer .sql file from the Script folder inside a transaction and stamps the new
 * version. InitGuidProject and AllineamentoAntenne copy antennas and their frequency/offset points
 * between a project and the settings database, matched by guidAntenna and grouped by
 * refPuntiAntenna. Much of this work targets the project at GlobalVar._idxDBlist, so
 * InitGuidProject moves that shared index across projects and restores it afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using DataAccessLayer;
using BusinessEntityLayer;
using MainSolution;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Globalization;

using System.Security.AccessControl;
using System.Diagnostics;
using static MainSolution.GlobalVar;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.ServiceModel;

using System.Security.Cryptography.X509Certificates;

namespace DralaDex
{
    public partial class fMain : Form
    {
        #region Init & Settings
        //----------------------------------------------------------------
        // Backup DB
        //----------------------------------------------------------------    
        private bool BackupSingleDB(string dbname)
        {
            // Copies one project file from the pathOCTADB folder into its Backup subfolder,
            // creating that folder on first use. Any error is logged and turned into a false
            // result instead of being thrown.
            bool retval = false;
            try
            {
                string DB_path = GlobalVar.GetAppValue("pathOCTADB", GlobalVar.eParamType.STR);
                if (!Directory.Exists(DB_path + @"\Backup")) Directory.CreateDirectory(DB_path + @"\Backup");

                // The name is bk_ plus year, month and day without zero padding, then the file
                // name: month 3 and day 5 give the year followed by 35. File.Copy is told to
                // overwrite, so a second backup of the same file on the same day replaces the
                // first.
                string fl_dest = DB_path + @"\Backup\bk_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + "_" + dbname;
                string fl_source = DB_path + @"\" + dbname;

                File.Copy(fl_source, fl_dest, true);
                retval = true;

            }
            catch (Exception ex)
            {
                string msg = "SettingsForm (btnBackup_Click): " + ex.Message + '\n' + ex.StackTrace;
                Log(msg, "Backup db");
                retval = false;
            }
            return retval;
        }
        /// <summary>
        /// Copies every file of the database folder into a per-day
        /// Backup\bk_&lt;year&gt;&lt;month&gt;&lt;day&gt; folder. Errors are logged and also
        /// returned in _Msg; success is reported by the value CopyDir returns.
        /// </summary>
        public bool BackupDB(ref string _Msg)
        {
            bool retval = false;
            try
            {
                string DB_path = MainSolution.GlobalVar.GetAppValue("pathOCTADB", GlobalVar.eParamType.STR);

                if (!Directory.Exists(DB_path + @"\Backup")) Directory.CreateDirectory(DB_path + @"\Backup");

                string b_Path = DB_path + "\\Backup\\bk_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day;
                // An existing folder for today is deleted with its contents first, so CopyDir,
                // which copies without overwrite, never meets a file that is already there.
                if (Directory.Exists(b_Path)) Directory.Delete(b_Path, true);

                retval = CopyDir(DB_path, b_Path);
                _Msg = "Bakup OK";
            }
            catch (Exception ex)
            {
                string msg = "SettingsForm (btnBackup_Click): " + ex.Message + '\n' + ex.StackTrace;
                _Msg = msg;
                Log(msg, "Backup db");
            }
            return retval;
        }

        /// <summary>
        /// Copies only the files lying directly in sourceDir, because Directory.GetFiles does not
        /// recurse; subfolders, Backup included, are left out. Any error, even after some files
        /// were copied, yields false without logging.
        /// </summary>
        private bool CopyDir(string sourceDir, string targetDir)
        {
            try
            {
                // Check if the target directory exists, if not, create it.
                Directory.CreateDirectory(targetDir);

                // Copy each file into it's new directory.
                foreach (string fl in Directory.GetFiles(sourceDir))
                    File.Copy(fl, Path.Combine(targetDir, Path.GetFileName(fl)));

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //----------------------------------------------------------------------------
        //
        //                                  FUNZIONI UPGRADE
        //
        //----------------------------------------------------------------------------
        private bool UpdateDB()
        {
            // The result is true unless the Script folder is missing or a project is newer than
            // supported. A project dropped for a failed backup, or one whose version can't be
            // read, does not make it false.
            bool retval = true;
            // Refresh forces the label to repaint now rather than whenever the message loop next
            // gets to it.
            lbPrjName.Text = Traduci("Check DataBase version..", "msg_0101");
            lbPrjName.Refresh();

            string curScriptPath = "";
            try
            {
                // Without the Script folder no project can be upgraded. VeDB and ErrMsg are set
                // for the caller and the method returns before any database is touched.
                if (!Directory.Exists(Application.StartupPath + @"\Script"))
                {
                    retval = false; VeDB = true;
                    ErrMsg = @"Project Script not found!Please reinstall the software.";
                    return retval;
                }
                curScriptPath = Application.StartupPath + @"\Script";

                // Default string ordering of the full paths puts scripts in version order as long
                // as their names start with zero-padded three-digit major and minor parts, e.g.
                // 001009 before 001010.
                IOrderedEnumerable<string> sqlFiles = Directory.GetFiles(curScriptPath).OrderBy(file => file);    //script disponibili nella dir nella ssitema objectiv
                bool upDateBKp = false;

                // DBlist.Count is read on every pass because a project can be removed from the
                // list inside the loop.
                for (int i = 0; i < GlobalVar.DBlist.Count; i++)
                {
                    bool upDateBKp1 = false;

                    // A project at 1.26, or at any major above 1, is refused; 1.25 and below may
                    // be upgraded. On refusal the loop breaks, so the projects after it are
                    // neither checked nor upgraded.
                    dbVer dbVersionDB = GetDBVerFromDB(i);   //leggo la versione db corrente -dal DB
                    if ((dbVersionDB._Major == 1 && dbVersionDB._Minor > 25) || dbVersionDB._Major > 1)
                    {
                        retval = false;
                        VeDB = true; ErrMsg = @"Project " + GlobalVar.DBlist[i]._path + " is newer. Please install new software version or remove the Project."; break;
                    }
                    else
                    if (dbVersionDB._Major == -1 || dbVersionDB._Minor == -1)
                    {
                        string msg1 = "ctlLogin - CheckDBVer: versione db non disponibile";
                        Log(msg1, "Login");
                        break;
                    }

                    foreach (string file in sqlFiles)  // ciclo su tutti gli script per verificare se devo eseguirli
                    {
                        string fileName = Path.GetFileName(file);
                        string fileext = Path.GetExtension(fileName);
                        if (fileext == ".sql")
                        {

                            // A name that doesn't start with six digits parses to -1.-1. Every
                            // readable database version already meets -1.-1, so such files are
                            // never run.
                            dbVer dbVersionScript = GetDBVerFromFile(fileName);  //leggo la versione del file
                            // The check is made per component: a database at 1.10 runs script
                            // 001011 (10 < 11) and skips 001005. Because dbVersionDB is advanced
                            // by ref after each successful script, the next file is compared with
                            // the version just reached.
                            if (!(dbVersionDB._Major >= dbVersionScript._Major && dbVersionDB._Minor >= dbVersionScript._Minor))
                            {
                                // upDateBKp1 is reset for each project, so each project file is
                                // copied once, just before its first pending script, and projects
                                // with nothing to run are not copied.
                                if (!upDateBKp1)  //Bakup solo la prima volta carica il singolo db 
                                {
                                    if (BackupSingleDB(Path.GetFileName(GlobalVar.DBlist[i]._path)))
                                    {
                                        upDateBKp1 = true;
                                    }
                                    else
                                    {
                                        MessageBox.Show(Traduci("Bakup Error, Project ", "msg_0052") + GlobalVar.DBlist[i]._path + " " + Traduci(" not aligned! Removed from Project List", "msg_0053"));
                                        // After removal the index is stepped back and the script
                                        // loop is left, so the outer i++ lands on the project that
                                        // moved into this slot.
                                        GlobalVar.DBlist.Remove(GlobalVar.DBlist[i]);
                                        i--;
                                        break;
                                    }
                                }
                                // A script that rolls back stops the scripts that follow for this
                                // project, so it is tried again at the next start.
                                upDateBKp = UpadateDBWCurScript(i, file, fileName, ref dbVersionDB, ref dbVersionScript);
                                if (upDateBKp) break;
                            }
                        }
                    }
                }
            }
            catch (Exception e2)
            {
                string msg2 = "ctlLogin CheckDBVer: " + e2.Message;
                Log(msg2, "Main");
            }

            return retval;
        }

        /// <summary>
        /// Runs one script file against project idxDB and returns true only when its transaction
        /// was rolled back. An empty file, or any error outside the transaction, returns false, so
        /// UpdateDB moves on to the next script. Reading the file sits outside the try, so a read
        /// failure reaches UpdateDB's own catch and ends the whole upgrade pass.
        /// </summary>
        private bool UpadateDBWCurScript(int idxDB, string _f, string _fname, ref dbVer _dbV, ref dbVer _dbVS)
        {
            bool retval = false;
            string lines = File.ReadAllText(_f);
            try
            {
                if (!string.IsNullOrEmpty(lines))
                {
                    // Lines holding only GO, in any case and with optional surrounding blanks,
                    // split the file into batches. A CREATE, a GO line and an INSERT give two
                    // commands; blank pieces are skipped below.
                    IEnumerable<string> commandStrings = Regex.Split(lines, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    using (SQLiteConnection con = new SQLiteConnection(@"Data Source =" + DBlist[idxDB]._path))
                    {
                        con.Open();
                        // All batches of one file share this transaction, so a batch that fails
                        // also undoes the batches of the same file that ran before it.
                        using (SQLiteTransaction transaction = con.BeginTransaction())
                        {
                            try
                            {
                                foreach (string commandString in commandStrings)
                                {
                                    if (commandString.Trim() != "")
                                    {
                                        using (var command = new SQLiteCommand(commandString, con))
                                        {
                                            int res = command.ExecuteNonQuery();
                                        }
                                    }
                                }
                                transaction.Commit();
                                // The version is written after Commit through a separate
                                // DALUtility call. If that write fails, the script's changes stay,
                                // VersioneDB keeps its old value and the caller's in-memory
                                // version is not advanced.
                                if (UpdateDbVer(_dbVS._Major, _dbVS._Minor, idxDB) < 0)
                                {
                                    string msg = "ctlLogin - UpadateDBWCurScript: aggiornamento chiave VersioneDB non riuscita\n Script " + _fname + @" Eseguito";
                                    Log(msg, "Main");
                                }
                                else
                                {
                                    // Advancing the caller's version by ref lets later scripts in
                                    // the same pass be compared with the new level rather than the
                                    // level read at the start.
                                    _dbV._Major = _dbVS._Major; _dbV._Minor = _dbVS._Minor;

                                    string msg2 = "ctlLogin - UpadateDBWCurScript: aggiornamento versione riuscita\n Script " + _fname;
                                    Log(msg2, "Main");
                                }
                            }
                            catch (Exception e3)
                            {
                                transaction.Rollback();
                                string msg3 = "ctlLogin - UpadateDBWCurScript Transaction Rollback\n Script " + _fname + " - " + e3.Message;
                                Log(msg3, "Main");
                                retval = true;
                            }
                        }
                    }
                }
                else
                {
                    string msg = "ctlLogin - UpadateDBWCurScript: aggiornamento versione non riuscita\n Script " + _fname;
                    Log(msg, "Main");
                }
            }
            catch (Exception ec)
            {
                // Failures at this level, such as the connection failing to open, are swallowed
                // and leave retval false.
                string msg = ec.Message;
            }
            return retval;
        }

        /// <summary>
        /// Reads VersioneDB as text such as 1.25 and splits it at the dot into major 1 and minor
        /// 25. A missing row, a non-string value, a missing dot or a non-numeric part leaves -1.-1,
        /// which UpdateDB treats as unreadable.
        /// </summary>
        private dbVer GetDBVerFromDB(int idx)
        {
            //restiruisce il numero di versione del db
            dbVer ret;
            ret._Major = -1; ret._Minor = -1;
            try
            {
                using (DALUtility util = new DALUtility())
                {
                    var o = util.GetScalarFromDbSQLite(GlobalVar.DBlist[idx]._path, "SELECT valore FROM tblSysConfigurazioni WHERE Proprieta = 'VersioneDB'");
                    string[] vvv = ((string)o).Split(Convert.ToChar(@"."));
                    ret._Major = Convert.ToInt16(vvv[0]);
                    ret._Minor = Convert.ToInt16(vvv[1]);
                }
            }
            catch (Exception e1)
            {
            }

            return ret;
        }

        /// <summary>
        /// Parses the first six characters of a script name as two three-digit numbers:
        /// 001025_x.sql gives 1.25. A name shorter than six characters gives -1.-1. A numeric first
        /// part followed by a non-numeric second part sets only the major and leaves the minor at
        /// -1.
        /// </summary>
        private dbVer GetDBVerFromFile(string _s)
        {
            //restiruisce il numero di versione del db
            dbVer ret;
            ret._Major = -1; ret._Minor = -1;
            try
            {
                string n1 = _s.Substring(0, 3);
                string n2 = _s.Substring(3, 3);
                ret._Major = Convert.ToInt16(n1);
                ret._Minor = Convert.ToInt16(n2);
            }
            catch (Exception) { }
            return ret;
        }

        /// <summary>
        /// Writes major.minor without padding, e.g. 1 and 5 become 1.5, the form GetDBVerFromDB
        /// reads back. The value from SaveDataToDbSQLite is passed through, and UpadateDBWCurScript
        /// treats a negative result as failure.
        /// </summary>
        private int UpdateDbVer(int _maj, int _min, int idxDB)
        {
            int ret = -1;
            //aggiorno il numero di versione del db
            using (DALUtility util = new DALUtility())
            {
                ret = Convert.ToInt32(util.SaveDataToDbSQLite(GlobalVar.DBlist[idxDB]._path, @"UPDATE tblSysConfigurazioni SET valore = '" + _maj.ToString() + "." + _min.ToString() + @"' WHERE Proprieta = 'VersioneDB'"));
            }

            return ret;
        }
        #endregion

        #region init DB
        /// <summary>
        /// Aligns antennas that have a guid between the current project database and the settings
        /// database, in two passes over tables loaded once at the start. Antennas added to the
        /// project in the first pass are not in tbl, so the second pass does not send them back.
        /// Any error is logged and stops the alignment where it stands.
        /// </summary>
        public void AllineamentoAntenne()
        {
            try
            {
                // Cleared first, so it lists only the antennas found newer in settings during this
                // call.
                GlobalVar.InfoAntenneUpdate = "";
                using (DALUtility util = new DALUtility())
                {
                    string sql = "select * from tblAntenne where guidAntenna!=''";
                    DataTable tbl = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                    DataTable tblsett = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                    foreach (DataRow ro in tblsett.Rows)
                    {
                        string guidAnt = ro["guidAntenna"].ToString();
                        string codAnt = ro["codAntenna"].ToString();
                        string dscAnt = ro["dscAntenna"].ToString();
                        string omni = ro["omni"].ToString();

                        // LIKE with wildcards on both sides: a row matches when its guid contains
                        // this guid as a substring.
                        DataRow[] foundRows = tbl.Select(String.Format("guidAntenna LIKE '%{0}%'", guidAnt));
                        if (foundRows.Count() == 0)
                        {
                            //aggiungo  antenna e relativi punti
                            sql = "INSERT INTO tblAntenne (guidAntenna,codAntenna,dscAntenna,omni) VALUES ('" + guidAnt + "', '" + codAnt.Replace("'", "''") + "', '" + dscAnt.Replace("'", "''") + "', " + omni + ");";
                            // The value returned by the insert is used as the new antenna's
                            // idAntenna in the point rows below.
                            long idAnt = util.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                            sql = "select * from tblPuntiAntenne where guidAntenna='" + guidAnt.ToString() + "' and enable=True";
                            DataTable tblPunti = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                            if (tblPunti.Rows.Count > 0)
                            {
                                // The next group number is the largest refPuntiAntenna in the
                                // project plus one, taken from the first row of the descending
                                // query; an empty table keeps 1. Every point copied for this
                                // antenna gets that same number.
                                long refPuntiAnt = 1;
                                sql = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                                DataTable tblPAnt = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                                foreach (DataRow row in tblPAnt.Rows)
                                {
                                    refPuntiAnt = Convert.ToInt64(row["refPuntiAntenna"]) + 1;
                                    break;
                                }
                                foreach (DataRow rw in tblPunti.Rows)
                                {
                                    long freq = Convert.ToInt64(rw["Frequency"].ToString());
                                    double offset = Convert.ToDouble(rw["Offset"].ToString());
                                    // The offset is formatted with the invariant culture, so the
                                    // SQL always gets a dot as decimal separator whatever the
                                    // machine locale.
                                    sql = "INSERT INTO tblPuntiAntenne (idAntenna,Frequency,Offset,guidAntenna,refPuntiAntenna,enable) VALUES (" + idAnt.ToString() + ", " + freq + ", " + offset.ToString(CultureInfo.InvariantCulture) + ", '" + guidAnt + "'," + refPuntiAnt.ToString() + " , True);";
                                    util.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                                }
                            }
                        }
                        else
                        {
                            //se il file è più recente, lo setto per aggiornare
                            DateTime dtf = Convert.ToDateTime(ro["LastTime"]);
                            DateTime dtloc = Convert.ToDateTime(foundRows[0]["LastTime"]);
                            // A settings row newer than the project row is not copied here. Its
                            // code is only appended to InfoAntenneUpdate, comma separated, e.g.
                            // A1, then A1,B2.
                            if (dtloc < dtf)
                            {
                                //aggiorno
                                if (GlobalVar.InfoAntenneUpdate.Length > 0)
                                    GlobalVar.InfoAntenneUpdate = GlobalVar.InfoAntenneUpdate + "," + codAnt;
                                else
                                    GlobalVar.InfoAntenneUpdate += codAnt;
                            }
                        }
                    }
                    // Second pass, project to settings: project antennas missing from settings are
                    // added there, and newer project rows overwrite their settings copy.
                    foreach (DataRow ro in tbl.Rows)
                    {
                        string guidAnt = ro["guidAntenna"].ToString();
                        string codAnt = ro["codAntenna"].ToString();
                        string dscAnt = ro["dscAntenna"].ToString();
                        string omni = ro["omni"].ToString();

                        DataRow[] foundRows = tblsett.Select(String.Format("guidAntenna LIKE '%{0}%'", guidAnt));
                        if (foundRows.Count() == 0)
                        {
                            //aggiungo  antenna e relativi punti
                            sql = "INSERT INTO tblAntenne (guidAntenna,codAntenna,dscAntenna,omni) VALUES ('" + guidAnt + "', '" + codAnt.Replace("'", "''") + "', '" + dscAnt.Replace("'", "''") + "', " + omni + ");";
                            long idAnt = util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);
                            // Unlike the first pass, this query has no enable filter, so all
                            // project points of the antenna are copied.
                            sql = "select * from tblPuntiAntenne where guidAntenna='" + guidAnt + "'";
                            DataTable tblPunti = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                            if (tblPunti.Rows.Count > 0)
                            {
                                long refPuntiAnt = 1;
                                sql = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                                DataTable tblPAnt = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                                foreach (DataRow row in tblPAnt.Rows)
                                {
                                    refPuntiAnt = Convert.ToInt64(row["refPuntiAntenna"]) + 1;
                                    break;
                                }
                                foreach (DataRow rw in tblPunti.Rows)
                                {
                                    long freq = Convert.ToInt64(rw["Frequency"].ToString());
                                    double offset = Convert.ToDouble(rw["Offset"].ToString());
                                    sql = "INSERT INTO tblPuntiAntenne (idAntenna,Frequency,Offset,guidAntenna,refPuntiAntenna,enable) VALUES (" + idAnt.ToString() + ", " + freq + ", " + offset.ToString(CultureInfo.InvariantCulture) + ", '" + guidAnt + "'," + refPuntiAnt.ToString() + " , True);";
                                    util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);
                                }
                            }
                        }
                        else
                        {
                            //se il file è più recente, lo setto per aggiornare
                            DateTime dtf = Convert.ToDateTime(ro["LastTime"]);
                            DateTime dtloc = Convert.ToDateTime(foundRows[0]["LastTime"]);
                            // When the project row is newer, the settings antenna is overwritten
                            // and its old points are disabled rather than deleted. The project's
                            // enabled points are then added under a new group number.
                            if (dtloc < dtf)
                            {
                                //aggiorno
                                sql = "update tblAntenne set codAntenna='" + codAnt.Replace("'", "''") + "' ,dscAntenna='" + dscAnt.Replace("'", "''") + "',omni=" + omni + "  where guidAntenna='" + guidAnt + "'";
                                util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);

                                sql = "update tblPuntiAntenne set enable=False where guidAntenna='" + guidAnt + "'";
                                util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);


                                sql = "select * from tblPuntiAntenne where guidAntenna='" + guidAnt + "' and enable=True";
                                DataTable tblptncur = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                                long[] freqVect = new long[tblptncur.Rows.Count];
                                double[] offVect = new double[tblptncur.Rows.Count];
                                int y = 0;
                                foreach (DataRow rw in tblptncur.Rows)
                                {
                                    freqVect[y] = Convert.ToInt64(rw["Frequency"]);
                                    offVect[y] = Convert.ToDouble(rw["Offset"]);
                                    y++;
                                }
                                long refPuntiAnt = 1;

                                sql = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                                DataTable tblPAnt = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                                foreach (DataRow row in tblPAnt.Rows)
                                {
                                    refPuntiAnt = Convert.ToInt64(row["refPuntiAntenna"]) + 1;
                                    break;
                                }

                                for (int y2 = 0; y2 < freqVect.Length; y2++)
                                {
                                    // These rows carry only guidAntenna, not idAntenna. The offset
                                    // is rounded to two decimals, e.g. 1.236 becomes 1.24.
                                    sql = "INSERT INTO tblPuntiAntenne(guidAntenna,Frequency,Offset,refPuntiAntenna,enable) VALUES ('" + guidAnt + "', " + freqVect[y2].ToString() + "," + offVect[y2].ToString("0.00", CultureInfo.InvariantCulture) + "," + refPuntiAnt.ToString() + " , True);";
                                    util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception e1)
            {
                string msg = "main (AllineamentoAntenne): " + e1.Message + "\n" + e1.StackTrace;
                Log(msg, "Main");
            }
        }
        /// <summary>
        /// Gives each project that lacks a guidPrj a new guid and registers its antennas in the
        /// settings database. It then stamps that project's tblEventi rows with the antenna guid,
        /// the new settings id and the point group. Projects that already have a guidPrj are
        /// skipped, so this work happens once per project.
        /// </summary>
        private void InitGuidProject()
        {
            // _idxDBlist is shared global state used by every project path below and by
            // AddAntennaToDBsettings. It is saved here and restored on both the normal and the
            // error path.
            int oldGlobalvav = GlobalVar._idxDBlist;
            try
            {
                for (int i = 0; i < GlobalVar.DBlist.Count; i++)
                {
                    GlobalVar._idxDBlist = i;
                    string guidPrj = (string)GetSQLConfigurazioni("Sys", "guidPrj", 0, "", GlobalVar.eParamType.STR);
                    if (!(guidPrj.Length > 0))
                    {
                        guidPrj = Guid.NewGuid().ToString();
                        SetSQLConfigurazioni("Sys", "guidPrj", guidPrj, 0, "", GlobalVar.eParamType.STR);
                       
                        using (DALUtility util = new DALUtility())
                        {
                            string sql = "select * from tblAntenne";
                            DataTable tbl = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                            foreach (DataRow ro in tbl.Rows)
                            {
                                // Convert.ToInt16 throws above 32767. That exception reaches the
                                // outer catch and also stops the remaining projects.
                                int idantenna = Convert.ToInt16(ro["idAntenna"]);
                                string guidAnt = ro["guidAntenna"].ToString();
                                string codAnt = ro["codAntenna"].ToString();
                                string dscAnt = ro["dscAntenna"].ToString();
                                bool omni = Convert.ToBoolean(ro["omni"]);
                                int idAntennaOut = 0;

                                string guidAntook = "";
                                long idpuntAntennaOut = -1;
                                // An antenna without a guid gets a new one and is always added to
                                // settings as a new antenna.
                                if (guidAnt == "")
                                {
                                    guidAntook = Guid.NewGuid().ToString();
                                    idpuntAntennaOut = AddAntennaToDBsettings(guidPrj, idantenna, guidAntook, codAnt, dscAnt, omni, ref idAntennaOut);

                                }
                                else
                                {
                                    guidAntook = guidAnt;
                                    sql = "select * from tblAntenne where guidAntenna='" + guidAntook.ToString().Replace("'", "''") + "'";
                                    DataTable tbl1 = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                                    // The guid already exists in settings, so only its points are
                                    // compared instead of adding a second settings antenna.
                                    if (tbl1.Rows.Count > 0)
                                    {
                                        idAntennaOut = Convert.ToInt16(tbl1.Rows[0]["idAntenna"]);
                                        sql = "select * from tblPuntiAntenne where idAntenna=" + idAntennaOut.ToString() + " and enable=True";
                                        tbl1 = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);

                                        sql = "select * from tblPuntiAntenne where idAntenna=" + idantenna.ToString() + " and enable=True";
                                        DataTable tbl2 = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                                        // If the settings antenna has no enabled points,
                                        // idpuntAntennaOut stays -1 and is written that way to
                                        // tblEventi.
                                        if (tbl1.Rows.Count > 0)
                                        {
                                            bool ok = true;
                                            // Points are compared pairwise, in the order the two
                                            // queries return them, on their text form; a different
                                            // count also counts as a change. Two settings points
                                            // against three project points, equal on the first
                                            // two, still trigger a rebuild.
                                            for (int x = 0; x < Math.Min(tbl1.Rows.Count, tbl2.Rows.Count); x++)
                                            {
                                                if (tbl1.Rows[x]["Frequency"].ToString() != tbl2.Rows[x]["Frequency"].ToString() || tbl1.Rows[x]["Offset"].ToString() != tbl2.Rows[x]["Offset"].ToString())
                                                {
                                                    ok = false; break;
                                                }
                                            }
                                            if (!ok || tbl1.Rows.Count != tbl2.Rows.Count)
                                            {
                                                sql = "update tblPuntiAntenne set enable=False where idAntenna=" + idAntennaOut.ToString();
                                                long num = util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);

                                                // Here an empty points table yields group 0, where
                                                // AllineamentoAntenne starts from 1.
                                                long refPuntiAnt = 0;
                                                sql = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                                                DataTable tblPAnt = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                                                foreach (DataRow rowtbl in tblPAnt.Rows)
                                                {
                                                    refPuntiAnt = Convert.ToInt64(rowtbl["refPuntiAntenna"]) + 1;
                                                    break;
                                                }
                                                foreach (DataRow row in tbl2.Rows)
                                                {
                                                    long freq = Convert.ToInt64(row["Frequency"].ToString());
                                                    double offset = Convert.ToDouble(row["Offset"].ToString());
                                                    sql = "INSERT INTO tblPuntiAntenne (idAntenna,Frequency,Offset,refPuntiAntenna,enable) VALUES (" + idAntennaOut.ToString() + ", " + freq + ", " + offset.ToString(CultureInfo.InvariantCulture) + ", " + refPuntiAnt.ToString() + " , True);";
                                                    util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);
                                                }
                                                idpuntAntennaOut = refPuntiAnt;
                                            }
                                            else
                                            {
                                                // When the points are unchanged, the group of the
                                                // first enabled settings row is reused.
                                                idpuntAntennaOut = Convert.ToInt16(tbl1.Rows[0]["refPuntiAntenna"]);
                                            }

                                        
                                        }
                                    }
                                    else
                                    {
                                        idpuntAntennaOut = AddAntennaToDBsettings(guidPrj, idantenna, guidAntook, codAnt, dscAnt, omni, ref idAntennaOut);
                                        
                                    }
                                }
                                // Events are matched by the project's old idAntenna; idAntennaNew
                                // and refPuntiAntennaNew refer to rows in the settings database.
                                sql = "update tblEventi set guidAntenna='" + guidAntook + "',idAntennaNew=" + idAntennaOut.ToString() + ",refPuntiAntennaNew=" + idpuntAntennaOut.ToString() + " where idAntenna=" + idantenna.ToString();
                                util.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                            }
                        }
                    }
                }

                GlobalVar._idxDBlist = oldGlobalvav;
            }
            catch (Exception e1)
            {
                string msg = "main (InitGuidProject): " + e1.Message + "\n" + e1.StackTrace;
                Log(msg, "Main");
                GlobalVar._idxDBlist = oldGlobalvav;
            }

        }
        /// <summary>
        /// Inserts the antenna into the settings database with its guid, old project id and project
        /// guid, writes the guid back into the project row, then copies the project's enabled
        /// points under the next free group number. Returns that group number, or -1 when the
        /// antenna has no enabled points. The new settings id comes back through idAntennaNew.
        /// </summary>
        private long AddAntennaToDBsettings(string guidPrj, int idOldAntenna, string GuidAntenna, string Name, string Desc, bool omnival, ref int idAntennaNew)
        {
           
            long refPuntiAnt = 0;
            long retval = -1;
            using (DALUtility util = new DALUtility())
            {
                // Quotes in the name and description are doubled and null becomes empty text; the
                // guids are inserted as they are.
                string sql = "INSERT INTO tblAntenne(guidAntenna,idAntennaOld,guidPrj,codAntenna,dscAntenna,omni) VALUES ('" +
                                GuidAntenna + "', " + idOldAntenna + ", '" + guidPrj + "', '" +
                                (Name ?? "").Replace("'", "''") + "', '" + (Desc ?? "").Replace("'", "''") + "', " + omnival.ToString() +
                                ");";
                // The long returned by the insert is narrowed to int to become the new settings
                // idAntenna.
                idAntennaNew = (int)util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);

                sql = "update tblAntenne set guidAntenna='" + GuidAntenna + "' where idAntenna=" + idOldAntenna.ToString();
                util.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);

                // The group is the largest refPuntiAntenna in settings plus one, or 0 when
                // settings has no points yet.
                sql = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                DataTable tbl3 = util.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, sql);
                foreach (DataRow row in tbl3.Rows)
                {
                    refPuntiAnt = Convert.ToInt64(row["refPuntiAntenna"]) + 1;
                    break;
                }

                sql = "select * from tblPuntiAntenne where idAntenna=" + idOldAntenna.ToString() + " and enable=True";
                DataTable tbl2 = util.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, sql);
                foreach (DataRow row in tbl2.Rows)
                {
                    long freq = Convert.ToInt64(row["Frequency"].ToString());
                    double offset = Convert.ToDouble(row["Offset"].ToString());
                    sql = "INSERT INTO tblPuntiAntenne (idAntenna,Frequency,Offset,refPuntiAntenna,enable) VALUES (" + idAntennaNew.ToString() + ", " + freq + ", " + offset.ToString(CultureInfo.InvariantCulture) + ", " + refPuntiAnt.ToString() + " , True);";
                    util.SaveDataToDbSQLite(GlobalVar.path_dBsettings, sql);
                }
                if (tbl2.Rows.Count > 0)
                {
                    retval = refPuntiAnt;
                }
            }
            return retval;
        }

        /// <summary>
        /// Loads the current project's guid into GlobalVar.guidProject. The first time, it creates
        /// and saves a new one, so later calls return the same value.
        /// </summary>
        public void LoadGuidProject()
        {
            GlobalVar.guidProject = (string)GetSQLConfigurazioni("Sys", "guidPrj", 0, "", GlobalVar.eParamType.STR);
            if (!(GlobalVar.guidProject.Length > 0))
            {
                GlobalVar.guidProject = Guid.NewGuid().ToString();
                SetSQLConfigurazioni("Sys", "guidPrj", GlobalVar.guidProject, 0, "", GlobalVar.eParamType.STR);
            }

        }

        /// <summary>
        /// Does nothing unless a project id above zero is loaded. Reads PRESET/Index for that id,
        /// defaulting to 0. The result is cast to string, so a non-string value or non-numeric text
        /// lands in the catch and leaves __indexPreset unchanged.
        /// </summary>
        public void LoadDBIndexPresetGlobal()
        {
            try
            {
                if (GlobalVar.IDloadProject > 0)
                {
                    long IDPrj = GlobalVar.IDloadProject;
                    string tmp = "";
                    tmp = (string)GetSQLConfigurazioni("PRESET","Index", IDPrj, "", GlobalVar.eParamType.INT,"0");
                    GlobalVar.__indexPreset = Convert.ToInt32(tmp);
                }
            }
            catch (Exception e1)
            {
                string msg = "fMain (LoadDBSettings): " + e1.Message + "\n" + e1.StackTrace;
                Log(msg, "Main");
            }
        }

        /// <summary>
        /// Counterpart of LoadDBIndexPresetGlobal: stores __indexPreset as text under PRESET/Index
        /// for the loaded project id, passing 0 as the initial value.
        /// </summary>
        public void SaveDBIndexPresetGlobal()
        {
            try
            {
                string tmp = "";
                if (GlobalVar.IDloadProject > 0)
                {
                    long IDPrj = GlobalVar.IDloadProject;
                    tmp = Convert.ToString(GlobalVar.__indexPreset);
                    SetSQLConfigurazioni("PRESET", "Index", tmp, IDPrj, "", GlobalVar.eParamType.STR,"0");
                }
            }
            catch (Exception e1)
            {
                string msg = "fMain (SaveDBSetting): " + e1.Message + "\n" + e1.StackTrace;
                Log(msg, "Main");
            }
        }

        /// <summary>
        /// global true routes the read to the settings-database reader, false to the current
        /// project's reader, with the same arguments.
        /// </summary>
        private object GetSQLConfigurazioniG(bool global,string TipoOggetto = "", string Proprieta = "", long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STR, string _def ="")
        {
            object ret;
            if (global) ret=GetSQLConfigurazioniSettings(TipoOggetto, Proprieta, IDOggetti, Utente, TipoParam, _def);
            else ret= GetSQLConfigurazioni(TipoOggetto, Proprieta, IDOggetti, Utente, TipoParam, _def);
            return ret;
        }
        /// <summary>
        /// global true routes the write to the settings database, false to the current project,
        /// with the same arguments.
        /// </summary>
        private void SetSQLConfigurazioniG(bool global, string TipoOggetto, string Proprieta, string valore, long IDOggetti = 0, string Utente = "", GlobalVar.eParamType TipoParam = GlobalVar.eParamType.STR, string init = "")
        {
            if (global) SetSQLConfigurazioniSettings(TipoOggetto, Proprieta, valore, IDOggetti, Utente, TipoParam, init);
            else SetSQLConfigurazioni(TipoOggetto, Proprieta, valore, IDOggetti, Utente, TipoParam, init);
        }
        #endregion
    }
}

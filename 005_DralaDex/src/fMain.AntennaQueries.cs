/*
 * Reads and writes antenna definitions and measurement-session results in the SQLite database at
 * GlobalVar.DBlist[GlobalVar._idxDBlist]._path, passing data between those tables and the static
 * GlobalVar fields. LoadAntennaInfo copies one antenna's name, guid, omni flag and enabled offset
 * points into GlobalVar. UpdateAntenna writes those values back, disables the old points and
 * inserts the current GlobalVar offset arrays as a new point group; it also mirrors guid-bearing
 * antennas into the settings database. The session members build a channel summary with LAC and
 * neighbour data, and an IHC result table. QrySearchMaxIHC must run before QrySearchMaxCPonDB and
 * QrySearchMaxCPonDB_LAC, because it stores in GlobalVar the filter queries that those two methods
 * execute. Most members catch exceptions, either logging them or showing a message box, and then
 * return whatever they built, which is often null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;


using BusinessEntityLayer;
using MainSolution;
using System.Data.SQLite;


namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Saves the antenna record and replaces its point set with the contents of
        /// GlobalVar.AntOffset_X and GlobalVar.AntOffset_Y. Each inserted point gets the same new
        /// refPuntiAntenna group number. Which branch runs depends on GlobalVar.AntennaGuid, so
        /// that field must already describe this antenna, usually through LoadAntennaInfo. Errors
        /// are written to the log and are not rethrown.
        /// </summary>
        public Int64 UpdateAntenna(string name, string desc, bool Omni, Int64 idAntenna)
        {
            Int64 r = -1;

            try
            {


                Int64 idx = 0;

                using (DataAccessLayer.DALUtility aDALUtility = new DataAccessLayer.DALUtility())
                {
                    string _query;


                    Int64 result = 0;
                    int _omni = Omni ? 1 : 0;
                    // Doubling each single quote stops an apostrophe in the text from ending the
                    // SQL string literal, so the statement stays valid. A null name or description
                    // is stored as an empty string.
                    string _name = (name ?? "").Replace("'", "''");
                    string _desc = (desc ?? "").Replace("'", "''");

                    // When the guid is empty, the antenna is addressed by idAntenna in the current
                    // database only. Otherwise it is addressed by guidAntenna, and the same update
                    // also runs on the settings database at GlobalVar.path_dBsettings.
                    if (GlobalVar.AntennaGuid == "")
                    {
                        _query = "update tblAntenne set codAntenna='" + _name + "' ,dscAntenna='" + _desc + "',omni=" + _omni.ToString() + " where idAntenna=" + idAntenna.ToString();
                        aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);


                    }
                    else
                    {
                        _query = "update tblAntenne set codAntenna='" + _name + "' ,dscAntenna='" + _desc + "',omni=" + _omni.ToString() + "  where guidAntenna='" + GlobalVar.AntennaGuid + "'";
                        aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);
                        aDALUtility.SaveDataToDbSQLite(GlobalVar.path_dBsettings, _query);

                    }

                    ///////////////////////////
                    // genera refIDPuntiAntenna
                    ///////////////////////////

                    _query = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";

                    // The rows come back in descending order, so the first row holds the highest
                    // refPuntiAntenna; the loop reads only that row and adds 1. For example, a
                    // highest value of 41 gives 42, and an empty table leaves 1.
                    DataTable tblCP = aDALUtility.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);
                    Int64 myIDnext = 1;

                    foreach (DataRow theRow in tblCP.Rows)
                    {
                        myIDnext = Convert.ToInt64(theRow["refPuntiAntenna"]) + 1;
                        break;
                    }
                    // The new group number for the current database goes into GlobalVar. The
                    // settings database gets its own number (myIDnext2), because its sequence is
                    // computed separately and can differ.
                    GlobalVar.refIDPuntiAntenna = myIDnext;

                    tblCP = aDALUtility.GetTbl_From_StringSQLite(GlobalVar.path_dBsettings, _query);
                    Int64 myIDnext2 = 1;

                    foreach (DataRow theRow in tblCP.Rows)
                    {
                        myIDnext2 = Convert.ToInt64(theRow["refPuntiAntenna"]) + 1;
                        break;
                    }



                    if (GlobalVar.AntennaGuid == "")
                    {
                        // Old points are marked enable=False rather than deleted. LoadAntennaInfo
                        // reads only enabled rows, so afterwards it sees just the newly inserted
                        // set.
                        _query = "update tblPuntiAntenne set enable=False where idAntenna =" + idAntenna.ToString();
                        idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);

                        // X and Y are read in pairs by index, so AntOffset_Y must be at least as
                        // long as AntOffset_X. Y uses the invariant culture with two decimals
                        // (3.456 becomes 3.46), so a comma decimal separator never enters the SQL
                        // text.
                        for (int x = 0; x < GlobalVar.AntOffset_X.Length; x++)
                        {



                            _query = "INSERT INTO tblPuntiAntenne(idAntenna,Frequency,Offset,refPuntiAntenna, enable) VALUES (" +
                                    idAntenna.ToString() + ", " +
                                    GlobalVar.AntOffset_X[x].ToString() + "," +
                                    GlobalVar.AntOffset_Y[x].ToString("0.00", CultureInfo.InvariantCulture) + "," +
                                    GlobalVar.refIDPuntiAntenna.ToString() + " , True);";


                            idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);

                        }


                    }
                    else
                    {

                        // Both databases have their current points for this guid disabled before
                        // any new rows go in.
                        _query = "update tblPuntiAntenne set enable=False where guidAntenna='" + GlobalVar.AntennaGuid + "'";
                        idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);
                        idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.path_dBsettings, _query);


                        for (int x = 0; x < GlobalVar.AntOffset_X.Length; x++)
                        {
                            _query = "INSERT INTO tblPuntiAntenne(idAntenna,guidAntenna,Frequency,Offset,refPuntiAntenna,enable) VALUES (" +
                                    idAntenna.ToString() + ", '" +
                                    GlobalVar.AntennaGuid + "', " +
                                    GlobalVar.AntOffset_X[x].ToString() + "," +
                                    GlobalVar.AntOffset_Y[x].ToString("0.00", CultureInfo.InvariantCulture) + "," +
                                    GlobalVar.refIDPuntiAntenna.ToString() + " , True);";


                            // Each point is written twice: once here with the current database's
                            // group number, and again below into the settings database with
                            // myIDnext2 as the group.
                            idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);



                            _query = "INSERT INTO tblPuntiAntenne(idAntenna,guidAntenna,Frequency,Offset,refPuntiAntenna,enable) VALUES (" +
                                    result.ToString() + ", '" +
                                    GlobalVar.AntennaGuid + "', " +
                                    GlobalVar.AntOffset_X[x].ToString() + "," +
                                    GlobalVar.AntOffset_Y[x].ToString("0.00", CultureInfo.InvariantCulture) + "," +
                                    myIDnext2.ToString() + " , True);";


                            idx = aDALUtility.SaveDataToDbSQLite(GlobalVar.path_dBsettings, _query);

                        }

                        // With no offset points, nothing was inserted. The group number is reset
                        // to -1, the same value LoadAntennaInfo uses when no antenna is selected.
                        if (GlobalVar.AntOffset_X.Length == 0)
                            GlobalVar.refIDPuntiAntenna = -1;


                    }
                }


            }
            catch (Exception e)
            {
                string _message = "fMain (UpdateAntenna): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }



            return r;
        }


        /// <summary>
        /// Returns one InfoAntenna per row of tblAntenne, with a translated type label from
        /// Traduci. If an exception occurs, the entries added before it are still returned.
        /// </summary>
        public List<GlobalVar.InfoAntenna> SearchInfoAntenna()
        {
            List<GlobalVar.InfoAntenna> InfoAntennas = new List<GlobalVar.InfoAntenna>();

            try
            {
                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    string _qry = "select * from tblAntenne";

                    DataTable tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);

                    foreach (DataRow row in tbl.Rows)
                    {
                        // The variable is declared without new and filled field by field, so every
                        // field of the InfoAntenna value must be assigned before Add. A field
                        // added to that type needs a line here as well.
                        GlobalVar.InfoAntenna aInfoAntenna;
                        // An omni value of 1 means an omni antenna; any other value is shown as
                        // directional.
                        int aOmni = Convert.ToInt16(row["omni"]);

                        aInfoAntenna.typeA = aOmni;
                        aInfoAntenna.id = Convert.ToInt64(row["idAntenna"]);
                        aInfoAntenna.type = (aOmni == 1 ? Traduci("Omni Antenna", "key_0001") : Traduci("Directional Antenna", "key_0003"));
                        aInfoAntenna.dsc = row["codAntenna"].ToString();
                        InfoAntennas.Add(aInfoAntenna);
                    }
                }

            }
            catch (Exception e)
            {
                string _message = "fMain (SearchInfoAntenna): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }

            return InfoAntennas;
        }

        /// <summary>
        /// For idAnt &gt; 0, copies the antenna record and its enabled points into GlobalVar. For
        /// any other id, it clears only the guid and the name and sets refIDPuntiAntenna to -1; the
        /// description, the omni flag and the offset arrays keep their earlier values.
        /// </summary>
        public void LoadAntennaInfo(long idAnt)
        {
            long _offSet = 0;

            try
            {
                if (idAnt > 0)
                {
                    using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                    {

                        string _qry = "select * from tblAntenne where idAntenna=" + idAnt.ToString();

                        DataTable tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);

                        // If several rows match, the last one wins. If none match, the GlobalVar
                        // antenna fields keep their earlier values.
                        foreach (DataRow row in tbl.Rows)
                        {
                            GlobalVar.AntennaName = row["codAntenna"].ToString();
                            GlobalVar.AntennaDesc = row["dscAntenna"].ToString();
                            GlobalVar.AntennaGuid = row["guidAntenna"].ToString();

                            int aOmni = Convert.ToInt16(row["omni"]);

                            GlobalVar.AntennaOmni = (aOmni == 1 ? true : false);

                        }

                        // Only enabled points are read, which is the set most recently written by
                        // UpdateAntenna.
                        _qry = "select * from tblPuntiAntenne where idAntenna=" + idAnt.ToString() + " and enable=True";

                        tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);

                        // The arrays are rebuilt at the row count. With no enabled points they are
                        // empty, and a later UpdateAntenna then inserts nothing and resets the
                        // group number to -1.
                        GlobalVar.AntOffset_X = new Int64[tbl.Rows.Count];
                        GlobalVar.AntOffset_Y = new double[tbl.Rows.Count];

                        int _contor = 0;
                        foreach (DataRow row in tbl.Rows)
                        {
                            GlobalVar.AntOffset_X[_contor] = Convert.ToInt64(row["Frequency"]);
                            GlobalVar.AntOffset_Y[_contor] = Convert.ToDouble(row["Offset"]);

                            _offSet = Convert.ToInt64(row["Frequency"]);

                            // UpdateAntenna gives every point it inserts one shared group number,
                            // so the last row's value is taken as the group number of the whole
                            // set.
                            GlobalVar.refIDPuntiAntenna = Convert.ToInt64(row["refPuntiAntenna"]);
                            _contor++;

                        }


                    }


                }
                else
                {
                    GlobalVar.AntennaGuid = "";
                    GlobalVar.AntennaName = "";

                    GlobalVar.refIDPuntiAntenna = -1;
                }
            }
            catch (Exception e)
            {
                string _message = "fMain (LoadAntennaInfo): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }
        }


        /// <summary>
        /// Reloads the antenna whose id is in GlobalVar.IDantennaSelected. When the id is 0 or
        /// less, it also turns off GlobalVar.EnableAntennaFact and sets the group number to -1.
        /// </summary>
        public void LoadAntenna_Info()
        {
            try
            {
                LoadAntennaInfo(GlobalVar.IDantennaSelected);

                string _AntennaInfo = Traduci("No Antenna Selected", "msg_0001"); //"No Antenna Selected"

                if (GlobalVar.IDantennaSelected > 0)
                {

                    _AntennaInfo = (GlobalVar.AntennaOmni ? Traduci("Omni Antenna", "key_0001") + " - " + Traduci("Offset", "key_0002") + ": " :
                                                                  Traduci("Directional Antenna", "key_0003"));
                }
                else
                {
                    GlobalVar.EnableAntennaFact = false;
                    GlobalVar.refIDPuntiAntenna = -1;
                }



            }
            catch (Exception e)
            {
                string _message = "fMain (LoadAntenna_Info): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }
        }


        /// <summary>
        /// Marks the session as eliminated rather than deleting its row. A string that does not
        /// parse as a long makes the method return before any database access, so only a number is
        /// placed in the statement. Errors are shown in a message box.
        /// </summary>
        public void DeleteSessione(string idSessione)
        {
            try
            {
                long _idSessione;
                if (!long.TryParse(idSessione, out _idSessione))
                    return;

                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    string _qry = "update tblSessioni set eliminated = 1 WHERE idSessione = " + _idSessione.ToString();

                    DataTable tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }


        }



        /// <summary>
        /// Returns the distinct LAC values above 0 from the non-eliminated events of the loaded
        /// session. It returns null when GlobalVar.IDloadSessione is 0 or less, or when the query
        /// fails.
        /// </summary>
        public DataTable GetValorizedLAC()
        {


            DataTable tbl = null;
            try
            {
                if (GlobalVar.IDloadSessione > 0)
                {

                    using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                    {

                        string _query = " Select DISTINCT tblMisurazioni.lac FROM tblMisurazioni, tblSessioni, tblEventi WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                           "AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() +
                           " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento";

                        tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);



                    }
                }
            }
            catch (Exception e)
            {
                string _message = "fMain (GenerateIHCexpertReport): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }

            return tbl;
        }


        /// <summary>
        /// Builds one row per distinct channel derived from the loaded session's measurements with
        /// LAC &gt; 0. Each row holds the channel's strongest CP, its latest cell values, an MCCH
        /// or TCH label and up to 32 distinct neighbour values in N1..N32. When onlyMCCH is true,
        /// TCH rows are removed. It returns null when no session is loaded.
        /// </summary>
        public DataTable QrySearchLAConDB(bool onlyMCCH)
        {

            DataTable tbl = null;
            try
            {
                if (GlobalVar.IDloadSessione > 0)
                {

                    using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                    {
                        // Loading a session here also replaces the form's LISTpan and LISTimg with
                        // empty lists.
                        LISTpan = new List<clsPANO>();
                        LISTimg = new List<clsImageViewer>();

                        tbl = new DataTable();
                        tbl.Clear();
                        tbl.Columns.Add("CH", typeof(Int32));
                        tbl.Columns.Add("Freq", typeof(Int32));
                        tbl.Columns.Add("DLFreq", typeof(Int32));
                        tbl.Columns.Add("ULFreq", typeof(Int32));
                        tbl.Columns.Add("CP", typeof(double));
                        tbl.Columns.Add("MAINCH", typeof(int));
                        tbl.Columns.Add("LAC", typeof(Int32));
                        tbl.Columns.Add("MNC", typeof(int));
                        tbl.Columns.Add("MCC", typeof(int));
                        // This column name contains a comma. The code below reads and writes it
                        // with that exact string.
                        tbl.Columns.Add("MCCH,TCH");


                        for (int i = 0; i < 32; i++)
                        {
                            tbl.Columns.Add("N" + (i + 1).ToString());
                        }

                        List<int> LISTchannels = new List<int>();

                        string _query;
                        _query = " Select DISTINCT tblMisurazioni.lac,tblMisurazioni.frequency " +
                                "FROM tblMisurazioni, tblSessioni, tblEventi WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                                "AND tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() +
                                " AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento";

                        DataTable tbl_tmp = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);

                        for (int i = 0; i < tbl_tmp.Rows.Count; i++)
                        {
                            // The stored frequency is scaled by one millionth before
                            // CalculateChannel; for example, 935200000 becomes 935.2.
                            int _ch = GlobalVar.CalculateChannel(Convert.ToInt32(tbl_tmp.Rows[i]["frequency"]) * 0.000001);
                            // A channel of 0 or less is skipped, and duplicates are dropped. After
                            // the sort, table row i belongs to LISTchannels[i], and the lookup
                            // into _idxRow below relies on that order.
                            if (_ch > 0)
                                if (LISTchannels.FindIndex(x => x == _ch) < 0)
                                {
                                    LISTchannels.Add(_ch);
                                }
                        }

                        LISTchannels.Sort();

                        for (int i = 0; i < LISTchannels.Count; i++)
                        {
                            tbl.Rows.Add();
                            tbl.Rows[i]["CH"] = LISTchannels[i].ToString();
                            tbl.Rows[i]["Freq"] = GlobalVar.ConvertCHtoFreqHz(LISTchannels[i]);
                        }


                        // Each channel row keeps up to 32 distinct neighbour strings, collected
                        // across all measurements on that channel. GetRow reads one row out of
                        // this array and SetRow writes it back.
                        string[,] _arrLAC = new string[LISTchannels.Count, 32];

                        // This query fetches every measurement at any frequency that had LAC > 0
                        // in the session, including measurements whose own LAC is 0. Those rows
                        // update only Freq below.
                        _query = "SELECT tblMisurazioni.*, tblEventi.angle,tblEventi.Setup " +
                                "FROM tblMisurazioni, tblEventi, tblSessioni WHERE " +
                                "tblMisurazioni.frequency IN( Select DISTINCT tblMisurazioni.frequency " +
                                "FROM tblMisurazioni, tblSessioni, tblEventi WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                                "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                                "AND tblMisurazioni.lac> 0 AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + " ) AND " +
                                "tblEventi.idSessione = tblSessioni.idSessione " +
                                "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                                "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione.ToString() + "  AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento";

                        tbl_tmp = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _query);

                        foreach (DataRow row in tbl_tmp.Rows)
                        {
                            string[] _NeigbourCH_Strongest = new string[tbl.Columns.Count];
                            Int16 _am = Convert.ToInt16(row["angle"]);
                            Int32 _lac = Convert.ToInt32(row["lac"]);
                            int _mainCH = Convert.ToInt32(row["mainch"]);
                            long _frq = Convert.ToInt64(row["frequency"]);
                            long _DLfreq = Convert.ToInt64(row["DLFreq"]);

                            int _ch = GlobalVar.CalculateChannel(_frq * 0.000001);

                            int _idxRow = LISTchannels.FindIndex(a => a == _ch);

                            if (_idxRow >= 0)
                            {
                                // Freq is overwritten with the measured frequency, replacing the
                                // channel frequency set earlier; the last measurement in idEvento
                                // order wins.
                                tbl.Rows[_idxRow]["Freq"] = _frq.ToString();

                                if (_lac > 0)
                                {
                                    
                                    // Starting from -200 when CP is still empty lets the first
                                    // measurement always set it; after that, CP keeps the highest
                                    // value seen. For example, with -71.50 stored, a reading of
                                    // -65.2 replaces it with -65.20, and -80 leaves it as it is.
                                    double _CP = -200;
                                    if (tbl.Rows[_idxRow]["CP"].ToString().Length>0)
                                        _CP = Convert.ToDouble(tbl.Rows[_idxRow]["CP"]);
                                    double _CP2 = Convert.ToDouble(row["cp"]);


                                    if (_CP2 > _CP)
                                        tbl.Rows[_idxRow]["CP"] = _CP2.ToString("0.00");

                                    // Unlike CP, these fields take the values of the latest
                                    // qualifying measurement, not the one with the strongest CP.
                                    tbl.Rows[_idxRow]["MNC"] = row["mnc"];
                                    tbl.Rows[_idxRow]["LAC"] = _lac;
                                    tbl.Rows[_idxRow]["DLFreq"] = row["dlFreq"];
                                    tbl.Rows[_idxRow]["ULFreq"] = row["ulFreq"];
                                    tbl.Rows[_idxRow]["MAINCH"] = row["mainch"];
                                    tbl.Rows[_idxRow]["MCC"] = row["mcc"];
                                    // A row is labelled MCCH when its own channel equals the
                                    // measurement's mainch. Because the label is rewritten for
                                    // every qualifying measurement, the last one decides.
                                    if (_ch == _mainCH)
                                        tbl.Rows[_idxRow]["MCCH,TCH"] = "MCCH";
                                    else
                                        tbl.Rows[_idxRow]["MCCH,TCH"] = "TCH";

                                    string[] _tmp = _arrLAC.GetRow(_idxRow);

                                    for (int i = 0; i < 32; i++)
                                    {
                                        string _value = row["N" + (i + 1).ToString()].ToString();

                                        // Values of one character or fewer are ignored. A value
                                        // not already present goes into the first empty slot, so
                                        // slot order follows the order in which values were first
                                        // seen.
                                        if (_value.Length > 1)
                                        {
                                            int _index = Array.IndexOf(_tmp, _value);

                                            if (_index < 0)
                                            {
                                                int _first = Array.FindIndex(_tmp, j => j == null || j.Length == 0);

                                                _tmp[_first] = _value;
                                            }
                                        }


                                    }

                                    _arrLAC.SetRow(_idxRow, _tmp);

                                    // The whole neighbour set is copied to N1..N32 again after
                                    // each measurement, so the columns always match the array row.
                                    for (int i = 0; i < 32; i++)
                                    {
                                        tbl.Rows[_idxRow]["N" + (i + 1).ToString()] = _tmp[i];
                                    }


                                }
                            }
                        }




                        // The counters include TCH rows that are removed below, because counting
                        // happens whether or not onlyMCCH is set.
                        GlobalVar.tchCount = 0;
                        GlobalVar.mcchCount = 0;

                        /////////// cleaning table from TCH
                        for (int i = tbl.Rows.Count - 1; i >= 0; i--)
                        {
                            var row = tbl.Rows[i];

                            string _mcchtch = row["MCCH,TCH"].ToString();


                            if (onlyMCCH)
                            {
                                if (_mcchtch == "TCH") { row.Delete(); }
                            }


                            if (_mcchtch == "TCH") GlobalVar.tchCount++;
                            else if (_mcchtch == "MCCH") GlobalVar.mcchCount++;
                        }

                        // Commits the table state. Rows that never received a qualifying
                        // measurement keep an empty label and are counted in neither total.
                        tbl.AcceptChanges();


                    }
                }
            }
          catch(Exception e)
            {
                string _message = "fMain (GenerateIHCexpertReport): " + e.Message + "\n" + e.StackTrace;
                Log(_message, "Main");

            }

            return tbl;
        }

        /// <summary>
        /// Builds the filter query for viewIHC_LAC: events of the given session with positive
        /// location coordinates and eliminated = 0, newest first. QrySearchMaxIHC stores the result
        /// in GlobalVar.IHCfilterQuery_LAC.
        /// </summary>
        public String QryIHCMaxCP_LAC(Int64 idLoadSessione)
        {
            String _qry = "SELECT * FROM viewIHC_LAC WHERE idSessione = " + idLoadSessione.ToString() + " AND PointLoc_X>0 AND PointLoc_Y>0 AND eliminated = 0 ORDER BY IdEvento DESC";
            return _qry;
        }


        /// <summary>
        /// Builds the same filter against viewIHC; QrySearchMaxIHC stores the result in
        /// GlobalVar.IHCfilterQuery.
        /// </summary>
        public String QryIHCMaxCP(Int64 idLoadSessione)
        {
            String _qry = "SELECT * FROM viewIHC WHERE idSessione = " + idLoadSessione.ToString() + " AND PointLoc_X>0 AND PointLoc_Y>0 AND eliminated = 0 ORDER BY IdEvento DESC";
            return _qry;
        }


        /// <summary>
        /// The sort order (ID descending, then VER and Frequency ascending) is what
        /// QryModifyDataTableWithVER relies on to stop early and to take the smallest VER first.
        /// </summary>
        public String QryIHCMinVER(Int64 idLoadSessione)
        {
            String _qry = "SELECT * FROM viewIHC_MINVER WHERE idSessione = " + idLoadSessione.ToString() + " AND (VER >0) order by  ID DESC ,VER ASC,Frequency ASC";
            return _qry;
        }


        /// <summary>
        /// Edits dt in place. Each row's VER becomes the smallest positive VER from viewIHC_MINVER
        /// with the same ID and Frequency, or "-" if there is none. Rows with LAC 0 also get "-" in
        /// their cell-identity columns. Exceptions are caught and dropped without logging.
        /// </summary>
        public void QryModifyDataTableWithVER(ref DataTable dt, Int64 idLoadSessione)
        {
            try
            {
                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    String _qry = QryIHCMinVER(idLoadSessione);
                    DataTable tbl = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);

                    int _con = 0;

                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["ID"] != null)
                        {
                            string _freq = row["Frequency"].ToString();
                            string _id1 = row["ID"].ToString();

                            // Converting the LAC text to an integer means that a row whose LAC is
                            // empty or non-numeric throws and ends the whole pass.
                            int _LAC = Convert.ToInt32(row["LAC"].ToString());

                            if (_LAC == 0)
                            {
                                dt.Rows[_con].SetField<string>("LAC", "-");
                                dt.Rows[_con].SetField<string>("MainCH", "-");
                                dt.Rows[_con].SetField<string>("DLfrequency", "-");
                                dt.Rows[_con].SetField<string>("ULfrequency", "-");
                                dt.Rows[_con].SetField<string>("MCC", "-");
                                dt.Rows[_con].SetField<string>("MNC", "-");
                                dt.Rows[_con].SetField<string>("FN", "-");
                                dt.Rows[_con].SetField<string>("MN", "-");
                            }

                            dt.Rows[_con].SetField<string>("VER", "-");

                            foreach (DataRow row2 in tbl.Rows)
                            {
                                if (row2["ID"] != null)
                                {
                                    string _freq2 = row2["Frequency"].ToString();
                                    string _id2 = row2["ID"].ToString();


                                    // Because tbl is sorted by ID in descending order, once row2's
                                    // ID falls below the current row's ID no later row can match,
                                    // so the scan stops. For example, looking for ID 12 through
                                    // IDs 15, 15, 11 stops at 11 and leaves "-".
                                    if (Convert.ToInt16(_id2) < Convert.ToInt16(_id1))
                                        break;


                                    // The first row matching both ID and Frequency holds the
                                    // smallest VER, because VER is sorted ascending within each
                                    // ID.
                                    if (_id1 == _id2 && _freq == _freq2)
                                    {
                                        dt.Rows[_con]["VER"] = row2["VER"];
                                        break;
                                    }
                                }


                            }
                        }

                        _con++;
                    }

                }
            }
            catch (Exception e)
            {

                string _msg = e.Message;
            }
        }


        /// <summary>
        /// Runs the query stored in GlobalVar.IHCfilterQuery_LAC into a fresh typed dsViewIHC
        /// table. That field must be set first, as QrySearchMaxIHC does. The adapter's Fill opens
        /// and closes the connection on its own, and any error is shown in a message box and
        /// returns null.
        /// </summary>
        public DataTable QrySearchMaxCPonDB_LAC(Int64 idLoadSessione)
        {
            DataTable tbl = null;

            try
            {
                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    SQLiteConnection aConn = new SQLiteConnection("Data Source =" + GlobalVar.DBlist[GlobalVar._idxDBlist]._path);


                    dsOCTA ds = new dsOCTA();
                    SQLiteDataAdapter adapter1 = new SQLiteDataAdapter(GlobalVar.IHCfilterQuery_LAC, aConn);
                    adapter1.Fill(ds.dsViewIHC);

                    tbl = ds.dsViewIHC;

                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
            return tbl;
        }


        /// <summary>
        /// Combines the plain and LAC IHC results into one table keyed by ID, preferring the LAC
        /// row when both have the same ID. It then fills VER through QryModifyDataTableWithVER and
        /// adds a formatted GPS text column.
        /// </summary>
        public DataTable Qry_AppIHC()
        {

            DataTable aDataTable = null;
            DataTable CP_IHC_LAC = null;
            DataTable tmp = null;

            try
            {
                
                aDataTable = QrySearchMaxCPonDB(GlobalVar.IDloadSessione);
                CP_IHC_LAC = QrySearchMaxCPonDB_LAC(GlobalVar.IDloadSessione);
                                
                // Equal row counts are taken to mean the LAC result already covers every event, so
                // it is used on its own.
                if (CP_IHC_LAC.Rows.Count != aDataTable.Rows.Count)
                {

                    foreach (DataRow row in CP_IHC_LAC.Rows)
                    {
                        int id = Convert.ToInt16(row["ID"].ToString());

                        // For each LAC row, only the first plain row with the same ID is marked
                        // for deletion, searching from the end. AcceptChanges below removes the
                        // marked rows before the merge.
                        for (int i = aDataTable.Rows.Count - 1; i >= 0; i--)
                        {
                            var aDTrow = aDataTable.Rows[i];
                            int aDTid = Convert.ToInt16(aDataTable.Rows[i]["ID"].ToString());

                            if (aDTid == id)
                            {
                                aDTrow.Delete();
                                break;
                            }
                        }

                    }

                    aDataTable.AcceptChanges();

                    // Merge appends the remaining plain rows to the LAC table; both tables come
                    // from the same typed dsViewIHC definition. The view sort then puts the
                    // combined rows in descending ID order.
                    CP_IHC_LAC.Merge(aDataTable);

                    DataView dv = CP_IHC_LAC.DefaultView;
                    dv.Sort = "ID desc";
                    tmp = dv.ToTable();

                }
                else
                {
                    tmp = CP_IHC_LAC;
                }

                

                QryModifyDataTableWithVER(ref tmp, GlobalVar.IDloadSessione);
               

                DataColumn newColumn = tmp.Columns.Add("GPS", typeof(string));
                // Moving the new column to position 44 requires the table to have at least 45
                // columns; with fewer, SetOrdinal throws and the catch shows the message.
                newColumn.SetOrdinal(44);

                foreach (DataRow row in tmp.Rows)
                {
                    int latDEG = Convert.ToInt32(row["latitudineDEG"]);
                    int latMIN = Convert.ToInt32(row["latitudineMIN"]);
                    double latSEC = Convert.ToDouble(row["latitudine"]);
                    string latDIR = row["latitudineDIR"].ToString();

                    int lonDEG = Convert.ToInt32(row["longitudineDEG"]);
                    int lonMIN = Convert.ToInt32(row["longitudineMIN"]);
                    double lonSEC = Convert.ToDouble(row["longitudine"]);
                    string lonDIR = row["longitudineDIR"].ToString();

                    string _gps = "";
                    // The GPS text is built only when both degree values are positive. Seconds are
                    // written with two decimals, for example "N 45°27'12.34'' E 9°11'05.60''".
                    // Otherwise the cell stays empty.
                    if (latDEG > 0 && lonDEG > 0)
                        _gps = latDIR + " " + latDEG.ToString() + "°" + latMIN.ToString() + "'" + latSEC.ToString("00.00") + "'' " + lonDIR + " " + lonDEG.ToString() + "°" + lonMIN.ToString() + "'" + lonSEC.ToString("00.00") + "''";

                    row["GPS"] = _gps;


                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
            return tmp;
        }





        /// <summary>
        /// Entry point for the IHC table. It stores both filter queries, plus IHCquery, in
        /// GlobalVar before calling Qry_AppIHC, which depends on them. It then counts the rows
        /// whose idCPBandwidth differs from GlobalVar.indexTetraBw into SessionBWextraTetraCounter.
        /// </summary>
        public DataTable QrySearchMaxIHC()
        {
            DataTable aDataTable = null;

            try
            {
                GlobalVar.IHCfilterQuery = QryIHCMaxCP(GlobalVar.IDloadSessione);
                GlobalVar.IHCfilterQuery_LAC = QryIHCMaxCP_LAC(GlobalVar.IDloadSessione);

                GlobalVar.IHCquery = GlobalVar.IHCfilterQuery;
                aDataTable = Qry_AppIHC();


                DataRow[] _dr = aDataTable.Select("idCPBandwidth <> " + GlobalVar.indexTetraBw.ToString());
                if (_dr != null)
                    GlobalVar.SessionBWextraTetraCounter = _dr.Count();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
            return aDataTable;
        }


        /// <summary>
        /// Runs GlobalVar.IHCfilterQuery into a typed dsViewIHC table. If the first row's ID is 0,
        /// it renumbers the session's events through UpdateCounterEventi and fills the same table
        /// again from the same query. Errors are shown in a message box and return null or the
        /// table as filled so far.
        /// </summary>
        public DataTable QrySearchMaxCPonDB(Int64 idLoadSessione)
        {
            DataTable tbl = null;

            try
            {
                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    SQLiteConnection aConn = new SQLiteConnection("Data Source =" + GlobalVar.DBlist[GlobalVar._idxDBlist]._path);

                    dsOCTA ds = new dsOCTA();
                    SQLiteDataAdapter adapter1 = new SQLiteDataAdapter(GlobalVar.IHCfilterQuery, aConn);
                    adapter1.Fill(ds.dsViewIHC);

                    tbl = ds.dsViewIHC;

                    if (tbl.Rows.Count > 0)
                    {
                        UInt16 _id = Convert.ToUInt16(tbl.Rows[0]["ID"]);

                        if (_id == 0)
                        {
                            UpdateCounterEventi(idLoadSessione);

                            adapter1 = new SQLiteDataAdapter(GlobalVar.IHCfilterQuery, aConn);
                            adapter1.Fill(ds.dsViewIHC);

                            tbl = ds.dsViewIHC;


                        }
                    }



                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
            return tbl;
        }

        /// <summary>
        /// Numbers the session's events 1, 2, 3 and so on in idEvento order, as listed by
        /// viewCOUNTEVENTI, and writes each number into tblEventi.counter with one UPDATE per
        /// event. For example, events 507, 512 and 530 get counters 1, 2 and 3.
        /// </summary>
        private void UpdateCounterEventi(Int64 idLoadSessione)
        {
            try
            {
                DataTable aDataTable = null;



                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {
                    string _qry = "select * from viewCOUNTEVENTI where idSessione = " + idLoadSessione.ToString() + " ORDER BY idEvento";

                    aDataTable = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);
                    Int32 _event = 1;
                    foreach (DataRow row in aDataTable.Rows)
                    {
                        Int64 _idEvento = Convert.ToInt64(row["idEvento"]);

                        _qry = "update tblEventi set counter = " + (_event).ToString() + " where idEvento = " + _idEvento.ToString();

                        DataTable aDataTable2 = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, _qry);

                        _event++;

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
        }

        /// <summary>
        /// Returns the non-eliminated rows of viewIHCsub for one session and sub-index, newest
        /// first. It also overwrites GlobalVar.IHCfilterQuery, so a later QrySearchMaxCPonDB runs
        /// this sub-index query until QrySearchMaxIHC sets the field again.
        /// </summary>
        public DataTable QrySearchCPonSub(Int64 idLoadSessione, Int32 idxSub)
        {
            DataTable aDataTable = null;
            try
            {
                using (DataAccessLayer.DALUtility aDB = new DataAccessLayer.DALUtility())
                {

                    GlobalVar.IHCfilterQuery = "SELECT * FROM viewIHCsub WHERE idSessione =  " + idLoadSessione.ToString() + " and indexSub = " + idxSub.ToString() + " and eliminated = 0 ORDER BY idEventoSub DESC";

                    aDataTable = aDB.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, GlobalVar.IHCfilterQuery);

                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }

            return aDataTable;
        }


    }
}

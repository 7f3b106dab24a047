/*
 * Stores and reads the main form's measurement data in SQLite. It covers projects, sessions with
 * their map images, scan events, per-frequency and sub-receiver measurements, and antennas, and it
 * also turns a stored setup string into readable text. Almost every statement targets the database
 * at DBlist[_idxDBlist]._path, and AddAntenna also writes to the settings database. SQL is built
 * by concatenation: text values go through EscapeSqlText and decimals are formatted with
 * InvariantCulture. Measurement writers link rows to the current event through IDlastEvento and
 * IDlastPosizione, which are set outside this code, so an event must exist before its measurements
 * are saved.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataAccessLayer;

namespace DralaDex;

/// <summary>
/// Summary description for fMain.
/// </summary>
public partial class fMain : Form
{
    /// <summary>
    ///     Trasforma la stringa evt setup montata tramite i comandi SETuptype in stringhe compatibili
    ///     con le traduzioni e gestisce le combinazioni di sottocanali
    /// </summary>
    /// <param name="evtsetup"></param>
    /// <returns></returns>
    public string DecodeSetupEvent(string evtsetup)
    {
        // Text is appended one token at a time, so an exception part-way still returns every line
        // built before it.
        var risult = "";
        try
        {
            // Each ';'-separated token has a one-letter key at index 0 and its value from index 2;
            // the character at index 1 is skipped, and tokens of two characters or fewer are
            // ignored.
            var sEventiSetup = evtsetup.Split(';');
            var valuept = 0;
            // listMode carries across tokens: the R token sets it and the later T and L tokens
            // read it. If T or L comes before R, they see the default 0, so T is printed and L is
            // not.
            var listMode = 0;
            for (var eve = 0; eve < sEventiSetup.Length; eve++)
                if (sEventiSetup[eve].Length > 2)
                    switch (sEventiSetup[eve].Substring(0, 1))
                    {
                        // Most keys parse their value with Convert.ToInt32. A non-numeric value
                        // throws and ends decoding for the whole string.
                        case "A":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            risult = risult + Traduci("Scan Analyze Timeout", "lbl_0014") + ":" + valuept + "\n";
                            break;
                        case "N":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            risult = risult + Traduci("Neighbours Scan", "lbl_0015");
                            if (valuept == 0)
                                risult += ":Off";
                            else
                                risult += ":On";
                            risult += "\n";
                            break;
                        case "M":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            if (valuept == 0)
                                risult += "MCCH";
                            else
                                risult += "MCCH + TCH";
                            risult += "\n";
                            break;
                        // R only writes the label, with no newline. The matching T or L token then
                        // closes the line with its value in parentheses.
                        case "R":
                            listMode = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            if (listMode == 0)
                                risult = risult + Traduci("CP Threshold", "lbl_0017");
                            else
                                risult = risult + Traduci("Channel List ", "lbl_0018");
                            break;
                        // The threshold is stored in hundredths of a dB. For example, "T=1250"
                        // with listMode 0 gives " (12.50dB)". The decimal separator follows the
                        // current culture because no culture is passed.
                        case "T":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            var val = valuept / 100.0;
                            if (listMode == 0) risult = risult + " (" + val.ToString("0.00") + "dB)\n";
                            break;
                        // The channel list text is copied as it stands, without parsing. It
                        // appears only when R selected list mode (1).
                        case "L":
                            if (listMode == 1) risult = risult + " (" + sEventiSetup[eve].Substring(2) + ")\n";
                            break;
                        // S and P are shown only when refApp is "PM" and receiver 0 is selected.
                        // Otherwise the token is dropped with no output.
                        case "S":
                            if (MainSolution.GlobalVar.refApp == "PM" && MainSolution.GlobalVar.SelectedReceiver == 0)
                            {
                                valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                                risult = risult + Traduci("CP Settings", "GRPCPSETTING") + "\n";
                                risult = risult + Traduci("Time Save", "lbl_0007") + ":" + valuept + "\n";
                            }

                            break;
                        case "P":
                            if (MainSolution.GlobalVar.refApp == "PM" && MainSolution.GlobalVar.SelectedReceiver == 0)
                            {
                                // The value is an index into CP_ModeTypeList, and the entry at
                                // that index is printed.
                                valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                                risult = risult + Traduci("Mode Save", "lbl_0008") + ":" +
                                         MainSolution.GlobalVar.CP_ModeTypeList[valuept] + "\n";
                            }

                            break;
                        case "E":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            if (valuept == 0)
                                risult += "ANTENNA OFF";
                            else
                                risult += "ANTENNA ON";
                            risult += "\n";
                            break;
                        case "B":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            risult = risult + "Sync Burst:" + valuept + "\n";
                            break;
                        case "C":
                            valuept = Convert.ToInt32(sEventiSetup[eve].Substring(2));
                            risult = risult + "Buffer Lenght:" + valuept + "\n";
                            break;
                        // The D value holds sub-channel entries separated by '|'. Each entry is
                        // "index,enabled,trigger,seconds,dBm", and the 1-based index must equal
                        // the entry's position.
                        case "D":
                            var sSubEvt = sEventiSetup[eve].Substring(2).Split('|');
                            for (var sube = 0; sube < sSubEvt.Count(); sube++)
                                if (sSubEvt[sube].Length > 0)
                                {
                                    var setup1 = sSubEvt[sube].Split(',');
                                    // An entry whose index does not match its position is skipped.
                                    // For example, in "D=1,True,False|3,True,False" the second
                                    // entry is at position 2 but claims 3, so only "Sub1:True" is
                                    // written.
                                    if (sube + 1 == Convert.ToInt16(setup1[0]))
                                    {
                                        risult = risult + "Sub" + (sube + 1) + ":" + setup1[1];
                                        // Trigger time and level are added only when both flags
                                        // are the literal "True". For example, "1,True,True,5,-80"
                                        // gives "Sub1:True,Trig on:5s,-80dBm".
                                        if (setup1[1] == "True" && setup1[2] == "True")
                                            risult = risult + ",Trig on:" + setup1[3] + "s," + setup1[4] + "dBm" +
                                                     "\n";
                                        else
                                            risult += "\n";
                                    }
                                }

                            break;
                    }
        }
        catch (Exception ex)
        {
            var f = ex.Message;
        }

        return risult;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a '...' SQL literal. For example,
    /// O'Neil becomes O''Neil.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    #region Record

    /// <summary>
    /// Returns the hardware command's result, and resets acquisition state only when that result is
    /// 0.
    /// </summary>
    private int StopRecFile()
    {
        var retVal = -1;

        retVal = CmdSetHwParamsToHwsFile(6, 0);

        // On success, the DSP library reload and the sweep-table resend are flagged, acquisition
        // mode is set back to 0, and the controls are reinitialised.
        if (retVal == 0)
        {
            MainSolution.GlobalVar.ReloadDSPlib = true;
            MainSolution.GlobalVar.ForceSendSweepTable = true;
            Thread.Sleep(1);
            MainSolution.GlobalVar.dllAcquisitionMode.UiVal = 0;
            InitControls2();
        }

        return retVal;
    }

    /// <summary>
    /// Returns -1 without sending anything unless acquisition mode is 1. Otherwise it returns
    /// StopRecFile's result.
    /// </summary>
    public int StopRecording()
    {
        var retVal = -1;

        if (MainSolution.GlobalVar.dllAcquisitionMode.UiVal == 1) retVal = StopRecFile();

        return retVal;
    }

    #endregion

    #region Save On DB

    /// <summary>
    /// Gives the 1-based position for the next scan event in the loaded session.
    /// </summary>
    public int CalcNewIdxPosizione()
    {
        var iu = 0;
        try
        {
            using (var dalu = new DALUtility())
            {
                // idTipoEvento < 4 keeps only the Scan, CP and Scan+CP types (1 to 3 in
                // StartScanEvent). Sub-receiver events (4 to 6) therefore do not take up
                // positions.
                var sSQL = "SELECT * FROM viewCOUNTEVENTI WHERE idSessione = " +
                           MainSolution.GlobalVar.IDloadSessione +
                           " and idTipoEvento<4";
                var dt = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                // One more than the row count. For example, three existing scan events give
                // position 4. If the query throws, the method returns 0.
                iu = dt.Rows.Count + 1;
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (StartScanEvent): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return iu;
    }

    /// <summary>
    ///     Esegue Dettagli su camapgna da analizzare
    /// </summary>
    /// <param name="IDsessione"></param>
    /// <param name="strEvento"></param>
    /// <param name="posizione"></param>
    /// <param name="angle"></param>
    /// <param name="posHant"></param>
    /// <param name="PointX"></param>
    /// <param name="PointY"></param>
    /// <param name="PointDim"></param>
    /// <param name="pointColor"></param>
    /// <param name="pathscreenshot">path immagine</param>
    /// <param name="pointlev"></param>
    /// <param name="MapPosition"></param>
    /// <returns></returns>
    public long StartScanEvent(long IDsessione, string strEvento, int posizione, int angle, int posHant, int PointX,
        int PointY, int PointDim, Color pointColor, string pathscreenshot, string pointlev, string MapPosition)
    {
        // Stays 0 if the insert throws. Otherwise it holds SaveDataToDbSQLite's result, which
        // SaveOnTbAllSubMisurazioni uses as the new event id.
        var retVal = 0L;
        var idTypEvent = 1;
        // The manual centre frequency is in MHz and is converted to Hz. For example, 380.5 becomes
        // 380500000.
        var frequen = (uint)(MainSolution.GlobalVar.CenterFreqManual.UiVal * 1000000);
        // The setup string is captured before the switch below changes the CP and scan flags or
        // starts a scan.
        var setupEvent = CalculateSetupEvent();

        try
        {
            #region Analisi Tipi evento

            // Any text not listed keeps type 1 but starts nothing. The sub-receiver types 4 to 6
            // only label the row.
            switch (strEvento)
            {
                // The scan is started before the row is inserted, so it keeps running even if the
                // insert later fails.
                case "Scan":
                    idTypEvent = 1;
                    StartScan();
                    break;
                // CP-only mode: CP panning is flagged on and ScanOnlyCP is set, with no sweep
                // started.
                case "CP":
                    idTypEvent = 2;
                    MainSolution.GlobalVar.PanCPstart = true;
                    MainSolution.GlobalVar.ScanOnlyCP = true;
                    break;
                case "Scan+CP":
                    idTypEvent = 3;
                    MainSolution.GlobalVar.PanCPstart = true;
                    MainSolution.GlobalVar.ScanOnlyCP = false;
                    StartScan();
                    break;
                case "Sub1":
                    idTypEvent = 4;
                    break;
                case "Sub2":
                    idTypEvent = 5;
                    break;
                case "Sub3":
                    idTypEvent = 6;
                    break;
            }

            #endregion

            using (var dalu = new DALUtility())
            {
                var sSQL = "INSERT INTO tblEventi";
                sSQL += "(idTipoEvento, counter, idCPBandwidth";
                sSQL += ",idSessione ";
                sSQL += ", idAntenna, guidAntenna, refPuntiAntenna ";
                sSQL += ", Span,CenterFrequency";
                sSQL += ",angle,posHAntenna";
                sSQL += ",PointLoc_X,PointLoc_Y,PointDim,PointColor";
                sSQL += ",latitudineDEG, latitudineMIN";
                sSQL += ", latitudine,latitudineDIR";
                sSQL += ", longitudineDEG, longitudineMIN";
                sSQL += ", longitudine, longitudineDIR";
                sSQL += ", GPSquality, GPSstr,Setup, pathScreenshot";
                sSQL += ", SpectrumPointLev, LblPositionMap";
                // Values are positional and must stay in the same order as the column list above:
                // 26 columns and 26 values.
                sSQL += ") VALUES (" + idTypEvent + ", " + posizione + ", " + MainSolution.GlobalVar.BwFilterIdx.UiVal;
                sSQL += ", " + IDsessione;
                sSQL += ", " + MainSolution.GlobalVar.IDantennaSelected + ", '" + MainSolution.GlobalVar.AntennaGuid +
                        "', " + MainSolution.GlobalVar.refIDPuntiAntenna;
                sSQL += ", " + MainSolution.GlobalVar.GloabalSpan.UiVal + ", " + frequen;
                sSQL += ", " + angle + ", " + posHant;
                sSQL += ", " + PointX + ", " + PointY + ", " + PointDim + ", '" + pointColor.Name + "' ";
                sSQL += ", " + MainSolution.GlobalVar.LatitudeDEG + ", " + MainSolution.GlobalVar.LatitudeMIN;
                // Seconds of latitude and longitude are written with InvariantCulture so the
                // decimal point does not clash with the commas that separate values.
                sSQL += ", " + MainSolution.GlobalVar.LatitudeSEC.ToString(CultureInfo.InvariantCulture) + ", '" + MainSolution.GlobalVar.LatitudeDir + "'";
                sSQL += ", " + MainSolution.GlobalVar.LongitudeDEG + ", " + MainSolution.GlobalVar.LongitudeMIN;
                sSQL += ", " + MainSolution.GlobalVar.LongitudeSEC.ToString(CultureInfo.InvariantCulture) + ", '" + MainSolution.GlobalVar.LongitudeDir +
                        "'";
                // Free text (GPS sentence, setup, screenshot path, spectrum levels, map label) is
                // quote-doubled before being wrapped in single quotes.
                sSQL += ", " + MainSolution.GlobalVar.GPSquality + ", '" + EscapeSqlText(MainSolution.GlobalVar.GPSstring);
                sSQL += "' , '" + EscapeSqlText(setupEvent) + "'";
                sSQL += " , '" + EscapeSqlText(pathscreenshot) + "'";
                sSQL += " , '" + EscapeSqlText(pointlev) + "'";
                sSQL += " , '" + EscapeSqlText(MapPosition) + "'";
                sSQL += ");";
                retVal = dalu.SaveDataToDbSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (StartScanEvent): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return retVal;
    }

    /// <summary>
    /// Inserts one full TETRA decode result for a frequency under the current event and position.
    /// It returns -1 when there is no current event or when the insert fails.
    /// </summary>
    private long SaveOnTblMisurazioni(MainSolution.TetraInfo tinfo, uint freq, double ber)
    {
        var retVal = (long)-1;
        var sSQL = " ";
        if (MainSolution.GlobalVar.IDlastEvento > 0)
            try
            {
                using (var dalu = new DALUtility())
                {
                    sSQL = "INSERT INTO tblMisurazioni";
                    // 13 fixed columns followed by N1 to N32, one for each neighbour main carrier.
                    sSQL +=
                        "(idEvento,idPosizione,frequency,cp,dlFreq,ulFreq,mnc,mainch,mcc,lac,FN,MN,BER,N1,N2,N3,N4,N5,N6,N7,N8,N9,N10,N11,N12,N13,N14,N15,N16,N17,N18,N19,N20,N21,N22,N23,N24,N25,N26,N27,N28,N29,N30,N31,N32";
                    sSQL += ") VALUES (" + MainSolution.GlobalVar.IDlastEvento;

                    sSQL += ", " + MainSolution.GlobalVar.IDlastPosizione;
                    sSQL += ", " + freq;
                    // The cp column gets the level with two decimals and BER is written with
                    // three, both with a decimal point.
                    sSQL += ", " + tinfo.LEV.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += ", " + tinfo.main._dl_freq;
                    sSQL += ", " + tinfo.main._ul_freq;
                    sSQL += ", " + tinfo.main._mnc;
                    sSQL += ", " + tinfo.main._main_carrier;
                    sSQL += ", " + tinfo.main._mcc;
                    sSQL += ", " + tinfo.main._la;
                    sSQL += ", " + tinfo.main._fn;
                    sSQL += ", " + tinfo.main._mn;

                    sSQL += ", " + ber.ToString("0.000", CultureInfo.InvariantCulture);

                    // Reads exactly 32 neighbour entries, so _main_carrier must hold at least 32
                    // elements.
                    for (var i = 0; i < 32; i++) sSQL += ", " + tinfo.neighbours._main_carrier[i];

                    sSQL += ");";
                    retVal = dalu.SaveDataToDbSQLite(
                        MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and also shown to the user with the SQL text that failed.
                var strAppErrMsg = "fMain (SaveOnTblMisurazioni).  ";
                strAppErrMsg = strAppErrMsg + "\n" + ex.Message;
                strAppErrMsg = strAppErrMsg + "\n" + ex.StackTrace;
                var smsg = "Error updating table.";
                smsg = smsg + "\n\n" + ex.Message + " :" + sSQL;
                Log(strAppErrMsg, "EXC");
                MessageBox.Show(smsg, MainSolution.GlobalVar.appAndCompanyName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        return retVal;
    }

    /// <summary>
    /// Builds the statement text only and does not run it. SaveOnTbAlllMisurazioni executes it
    /// inside its own transaction.
    /// </summary>
    private string SaveOnTblMisurazioniQry(uint freq, double CP, double ber)
    {
        var retQry = "";

        // Returns an empty string when there is no current event; SweepEnd saves only with one.
        if (MainSolution.GlobalVar.IDlastEvento > 0)
        {
            retQry = "INSERT INTO tblMisurazioni";
            retQry +=
                "(idEvento,idPosizione,frequency,cp,BER) VALUES (" + MainSolution.GlobalVar.IDlastEvento + ", " +
                MainSolution.GlobalVar.IDlastPosizione;
            retQry += ", " + freq;
            // CP and BER both use two decimals here, and the decimal point comes from
            // InvariantCulture.
            retQry += ", " + CP.ToString("0.00", CultureInfo.InvariantCulture) + "," + ber.ToString("0.00", CultureInfo.InvariantCulture);

            retQry += ");";
        }

        return retQry;
    }

    /// <summary>
    /// Writes CP and BER for each swept frequency in one transaction. cp and ber are indexed in the
    /// same order as FreqTable, so both must be at least as long.
    /// </summary>
    private void SaveOnTbAlllMisurazioni(float[] cp, float[] ber)
    {
        // The status text is set through Invoke so the control is updated on the form's UI thread.
        this.Invoke((MethodInvoker)delegate { SetTStatusScanCb(Traduci("Saving values...", "msg_0056")); });

        // Opens its own connection instead of using DALUtility, so every insert can share one
        // command and one transaction.
        using (var conn =
               new SQLiteConnection("Data Source =" +
                                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path))
        {
            conn.Open();
            using (var cmd = new SQLiteCommand(conn))
            {
                using (var transaction = conn.BeginTransaction())
                {
                    // FreqTable gives the frequencies in sweep order. pos is each frequency's
                    // index in FreqList, or -1 when it is not in the list.
                    for (var cicloFreq = 0; cicloFreq < MainSolution.GlobalVar.FreqTable.Length; cicloFreq++)
                    {
                        var pos = Array.IndexOf(MainSolution.GlobalVar.FreqList,
                            MainSolution.GlobalVar.FreqTable[cicloFreq]);

                        // In list mode a row is written only when pos > 0. This leaves out
                        // frequencies missing from FreqList and the one at index 0.
                        if (MainSolution.GlobalVar.ModeSweepSearch == MainSolution.Sweep_Mode.LISTsearch &&
                            pos > 0)
                        {
                            var qry = SaveOnTblMisurazioniQry(MainSolution.GlobalVar.FreqTable[cicloFreq],
                                cp[cicloFreq], ber[cicloFreq]);
                            cmd.CommandText = qry;
                            cmd.ExecuteNonQuery();
                        }

                        // In CP search mode every frequency in the table is written. Other sweep
                        // modes write nothing.
                        if (MainSolution.GlobalVar.ModeSweepSearch == MainSolution.Sweep_Mode.CPsearch)
                        {
                            var qry = SaveOnTblMisurazioniQry(MainSolution.GlobalVar.FreqTable[cicloFreq],
                                cp[cicloFreq], ber[cicloFreq]);
                            cmd.CommandText = qry;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // A single commit makes all rows permanent together. If an exception is thrown
                    // first, the transaction is disposed uncommitted and none of the rows are
                    // kept.
                    transaction.Commit();
                }
            }

            conn.Close();
        }
    }

    /// <summary>
    /// Copies the placement fields of the current event (IDlastEvento) into the ref arguments. When
    /// no row matches, the caller's values are left as they were.
    /// </summary>
    private void GetEventPadreInfo(ref int posTab, ref int posX, ref int posY, ref Color ccol, ref int angle,
        ref double hpos)
    {
        try
        {
            using (var dalu = new DALUtility())
            {
                // More columns are selected than are read. Only counter, point X and Y, colour,
                // angle and antenna height are copied out.
                var sqlEvePAdre = "select counter, angle,posHAntenna,PointLoc_X,PointLoc_Y,PointDim,PointColor";
                sqlEvePAdre +=
                    ",latitudineDEG, latitudineMIN, latitudine,latitudineDIR, longitudineDEG, longitudineMIN, longitudine, longitudineDIR,GPSquality, GPSstr from tblEventi";
                sqlEvePAdre += " where idEvento = " + Convert.ToString(MainSolution.GlobalVar.IDlastEvento);
                var dt = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sqlEvePAdre);
                // Selecting by idEvento is expected to return at most one row. If more came back,
                // the last row's values would win.
                foreach (DataRow dataRow in dt.Rows)
                {
                    posTab = Convert.ToInt32(dataRow["counter"]);
                    posX = Convert.ToInt32(dataRow["PointLoc_X"]);
                    posY = Convert.ToInt32(dataRow["PointLoc_Y"]);
                    // The colour is rebuilt from the name that StartScanEvent stored through
                    // pointColor.Name.
                    ccol = Color.FromName(dataRow["PointColor"].ToString());
                    angle = Convert.ToInt32(dataRow["angle"]);
                    hpos = Convert.ToDouble(dataRow["posHAntenna"]);
                }
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (StartScanEvent): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }
    }

    /// <summary>
    ///     Registra i valori da subreceiver prelevati o da subreceiver che in play
    /// </summary>
    /// <param name="counter"></param>
    /// <returns></returns>
    private long SaveOnTbAllSubMisurazioni(int counter)
    {
        // Stays -1 when there is no current event or the save throws. On success it holds the
        // result of inserting the measurement row.
        var retVal = (long)-1;

        if (MainSolution.GlobalVar.IDlastEvento > 0)
        {
            try
            {
                using (var dalu = new DALUtility())
                {
                    //-- posizioni su bitmap
                    var dtPosxPointLoc = 0;
                    var dtPosyPointLoc = 0;
                    // These defaults (angle -2, position 0, black) are kept when the parent event
                    // row is not found.
                    var dtPosAngle = -2;
                    var countParent = 0;
                    double dtPosHAntenna = 0;
                    var pccol = Color.Black;
                    //--eventi collegati all'antenna selezionata
                    GetEventPadreInfo(ref countParent, ref dtPosxPointLoc, ref dtPosyPointLoc, ref pccol, ref dtPosAngle,
                        ref dtPosHAntenna);

                    // A child event "Sub1" to "Sub3" (types 4 to 6) is created first, with the
                    // parent's position, angle and map point and a point size of 0. Its id links
                    // the measurement row below to it.
                    var idSub = StartScanEvent(MainSolution.GlobalVar.IDloadSessione, "Sub" + (counter + 1),
                        countParent, //-- salviamo il posizionamento del padre e non del figlio
                        dtPosAngle, (int)dtPosHAntenna
                        , dtPosxPointLoc, dtPosyPointLoc, 0, pccol
                        , "", MainSolution.GlobalVar.PointLevelSpectrum, "");

                    var x = (long)(MainSolution.GlobalVar.SubReciverUi.tuningFreq[counterSubreceiver] * 1000000);
                    var cptime = MainSolution.GlobalVar.SubReciverUi.CP_TimeSub[counterSubreceiver];

                    // The row references both the new child event (idEventoSub) and the parent
                    // event (idEvento).
                    var sSQL = "INSERT INTO tblMisurazioniSub";
                    sSQL +=
                        "(idEventoSub,idEvento,idPosizione,indexSub,cpmax,cpmin,cpavg,cpavg2,cpavg8,cpavg16,cpavg32,cpavgcounter,meastime";
                    sSQL += ") VALUES (" + idSub + ", " + MainSolution.GlobalVar.IDlastEvento + ", " +
                            MainSolution.GlobalVar.IDlastPosizione;
                    // counter is 0-based for CPsub but stored 1-based as indexSub. The CP
                    // statistics use two decimals with a decimal point.
                    sSQL += ", " + (counter + 1) + ", " + MainSolution.GlobalVar.CPsub[counter].CPmax.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPmin.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPavg.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPavg2.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPavg8.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPavg16.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].CPavg32.ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.CPsub[counter].countcp;
                    sSQL += "," + cptime + "";
                    sSQL += ");";
                    retVal = dalu.SaveDataToDbSQLite(
                        MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                }
            }
            catch (Exception ex)
            {
                var strAppErrMsg = "fMain (SaveOnTblMisurazioni): " + ex.Message + "\n" + ex.StackTrace;
                Log(strAppErrMsg, "Main");
            }
        }

        return retVal;
    }

    #endregion

    #region Calculate

    /// <summary>
    /// Returns 1 when an event is still recorded as current and 0 when none is. The user is asked
    /// first, and answering Yes only sets EndTestInProgress.
    /// </summary>
    public int WaitScan()
    {
        // This check is >= 0, so an id of 0 also counts as unfinished, while the save methods
        // require > 0.
        if (MainSolution.GlobalVar.IDlastEvento >= 0)
        {
            var smsg = Traduci("Last Scan not finished. Stop this scan?", "msg_0028");
            var menuvoci = MessageBox.Show(smsg, MainSolution.GlobalVar.appAndCompanyName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
            if (menuvoci == DialogResult.Yes) EndTestInProgress = true;
            return 1;
        }

        return 0;
    }

    #endregion

    #region Session

    /// <summary>
    /// Returns IDXproject. After Create it is the value returned by the insert; for Edit, for any
    /// other operation, or after an exception it is unchanged.
    /// </summary>
    public long Edit_Project(MainSolution.EditType operatio, ref long IDXproject)
    {
        try
        {
            using (var dalu = new DALUtility())
            {
                switch (operatio)
                {
                    case MainSolution.EditType.Create:
                        var sSQL = "INSERT INTO tblProgetti(dscProgetto,note";
                        sSQL += ", azienda,utente,luogo";
                        sSQL += ") VALUES ('" + EscapeSqlText(MainSolution.GlobalVar.prj_name) + "', '" + EscapeSqlText(MainSolution.GlobalVar.prj_note);
                        sSQL += "', '" + EscapeSqlText(MainSolution.GlobalVar.prj_company) + "', '" + EscapeSqlText(MainSolution.GlobalVar.prj_operator);
                        sSQL += "', '" + EscapeSqlText(MainSolution.GlobalVar.prj_place);
                        sSQL += "');";
                        // For Create, the value returned by the save becomes the caller's project
                        // index through the ref argument.
                        IDXproject = dalu.SaveDataToDbSQLite(
                            MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                        break;
                    // Edit and EditInsert both run the same update, keyed by the IDXproject that
                    // was passed in.
                    case MainSolution.EditType.Edit:
                    case MainSolution.EditType.EditInsert:
                        sSQL = "update tblProgetti";
                        sSQL += " set dscProgetto='" + EscapeSqlText(MainSolution.GlobalVar.prj_name);
                        sSQL += "', note='" + EscapeSqlText(MainSolution.GlobalVar.prj_note);
                        sSQL += "', azienda= '" + EscapeSqlText(MainSolution.GlobalVar.prj_company);
                        sSQL += "', utente='" + EscapeSqlText(MainSolution.GlobalVar.prj_operator);
                        sSQL += "', luogo='" + EscapeSqlText(MainSolution.GlobalVar.prj_place);
                        sSQL += "' where idProgetti=" + IDXproject;
                        dalu.SaveDataToDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (Edit_Project): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return IDXproject;
    }

    /// <summary>
    /// Looks up the id row for the code in refApp and returns it as text. It returns "-1" when the
    /// lookup throws, and an empty result throws on Rows[0].
    /// </summary>
    public string findIDSysApplicazione()
    {
        var idSysApp = "-1";
        try
        {
            using (var dalu = new DALUtility())
            {
                var sSQL = "SELECT idSysApplicazione FROM tblSysApplicazioni where Codice ='" +
                           EscapeSqlText(MainSolution.GlobalVar.refApp) + "'";
                var dts = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                idSysApp = dts.Rows[0][0].ToString();
            }
        }
        catch (Exception ex)
        {
            // The error is shown in a message box rather than logged, and the caller still gets
            // "-1".
            MessageBox.Show(ex.Message);
        }

        return idSysApp;
    }

    /// <summary>
    /// Edit renames an existing session. Create inserts a session and, for the IHC and FM
    /// applications, also stores the map image and links it to the session.
    /// </summary>
    public void EditMapImage(MainSolution.EditType operatio, ref long IDXsessione, ref long IDXMappe)
    {
        var idSysApp = 0L;
        try
        {
            using (var dalu = new DALUtility())
            {
                switch (operatio)
                {
                    case MainSolution.EditType.Edit:

                        var sSQL = "update tblSessioni";
                        sSQL += " set dscSessione='" + EscapeSqlText(MainSolution.GlobalVar.session_name);
                        // The session level is written as a quoted value without quote doubling.
                        sSQL += "', level='" + MainSolution.GlobalVar.session_level;
                        sSQL += "' where idSessione=" + IDXsessione;
                        dalu.SaveDataToDbSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path,
                            sSQL);
                        break;

                    case MainSolution.EditType.Create:

                        // The id is spliced into the insert unquoted. If the lookup failed, the
                        // session is stored with -1.
                        var idSysApplicazione = findIDSysApplicazione();

                        sSQL = "INSERT INTO tblSessioni(dscSessione,level,idProgetti,idSysApplicazione";
                        sSQL += ") VALUES ('" + EscapeSqlText(MainSolution.GlobalVar.session_name) + "','" +
                                MainSolution.GlobalVar.session_level + "'";
                        sSQL += "," + MainSolution.GlobalVar.IDloadProject + "," + idSysApplicazione;
                        sSQL += ");";
                        //-- produciamo  l'index PK per un determinato progetto, ns_index a ini sessione
                        IDXsessione = dalu.SaveDataToDbSQLite(
                            MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);

                        // Only IHC and FM sessions get a map image. Other application codes create
                        // the session row alone.
                        if (MainSolution.GlobalVar.refApp == "IHC" ||
                            MainSolution.GlobalVar.refApp == "FM") //--in bko no imagine map
                        {
                            byte[] photoByteArray = null;
                            try
                            {
                                // A failed read is printed to the console and leaves the byte
                                // array null, and the map insert still goes ahead with it.
                                photoByteArray = File.ReadAllBytes(MainSolution.GlobalVar.prj_imageName);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.ToString());
                            }

                            // The image bytes are passed to SaveImageDataSQLite for the @img
                            // parameter. The file name and the projects Temp folder are stored as
                            // text.
                            sSQL = "INSERT INTO tblMappe(mappa,dscMappa,pathImg";
                            sSQL += ") VALUES (@img,'" + EscapeSqlText(Path.GetFileName(MainSolution.GlobalVar.prj_imageName));
                            sSQL += "', '" + EscapeSqlText(Path.Combine(MainSolution.GlobalVar.default_ProjectsPath, "Temp")) + "');";
                            IDXMappe = dalu.SaveImageDataSQLite(
                                MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL,
                                photoByteArray);

                            // The link row ties the new session to the new map, using the two ids
                            // returned by the inserts above.
                            sSQL = "INSERT INTO tblMappeXSessioni(idSessione,idMappe";
                            sSQL += ") VALUES (" + IDXsessione + ", " + IDXMappe;
                            sSQL += ");";
                            idSysApp = dalu.SaveDataToDbSQLite(
                                MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                        }

                        break;
                }
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (EditMapImage): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }
    }

    /// <summary>
    ///     Trasforma Immagini Bitmap in Byte() prima del salvataggio in DB
    /// </summary>
    /// <param name="image"></param>
    /// <param name="format"></param>
    /// <returns></returns>
    public byte[] ImageToByte(Image image, ImageFormat format)
    {
        // Encodes the image in the given format into memory and returns the encoded bytes, not raw
        // pixel data.
        using (var ms = new MemoryStream())
        {
            image.Save(ms, format);
            var imageBytes = ms.ToArray();
            return imageBytes;
        }
    }

    /// <summary>
    ///     Trasforma i valori recuperati nel DB in  Immagini Bitmap
    /// </summary>
    /// <param name="imageBytes"></param>
    /// <returns></returns>
    public Bitmap ByteToImage(byte[] imageBytes)
    {
        // The stream is not disposed, because a Bitmap built from a stream needs that stream to
        // stay open for as long as the Bitmap exists.
        var ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
        ms.Write(imageBytes, 0, imageBytes.Length);
        var myImageObject = new Bitmap(ms);
        return myImageObject;
    }

    /// <summary>
    ///     Caricamento mappa dal DB
    /// </summary>
    /// <param name="IDXMappe"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public Bitmap LoadMappaFromtblMappe(long IDXMappe, ref string name)
    {
        Bitmap myImageObject = null;
        // name is cleared first, so a failed lookup leaves it empty and the method returns null.
        name = "";
        try
        {
            using (var dalu = new DALUtility())
            {
                var sSQL = "SELECT mappa,dscMappa FROM tblMappe WHERE IDMappe=" + IDXMappe;
                var dts = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                // Column 0 holds the image blob and column 1 its description. A missing row or a
                // null blob throws and is logged.
                var imageBytes = (byte[])dts.Rows[0][0];
                myImageObject = ByteToImage(imageBytes);
                name = (string)dts.Rows[0][1];
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (LoadMappaFromtblMappe): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return myImageObject;
    }

    #endregion
    #region Antenna

    public long GetDefaultAntenna()
    {
        var idAntenna = -1L;
        try
        {
            using (var dalu = new DALUtility())
            {
                // Looks up the built-in omnidirectional antenna by code. The loop keeps only the
                // first match and returns -1 when there is none.
                var sSQL = "select idAntenna from tblAntenne where codAntenna='Omni0dB';";
                var dts = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                foreach (DataRow dataRow in dts.Rows)
                {
                    idAntenna = Convert.ToInt64(dataRow["idAntenna"]);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (GetDefaultAntenna): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return idAntenna;
    }

    /// <summary>
    /// Registers a new antenna with its offset points in both the current database and the settings
    /// database. It returns the antenna id from the current database, or -1 if that insert throws.
    /// </summary>
    public long AddAntenna(string name, string desc, bool Omni)
    {
        var idAnend = -1L;
        var idant = -1L;
        try
        {
            long idPunto;
            using (var dalu = new DALUtility())
            {
                var iom = Omni ? 1 : 0;
                // One GUID is shared by both copies of the antenna and all of its points, so they
                // can be matched across the two databases even though the integer ids differ.
                var guidA = Guid.NewGuid().ToString();
                var sSQL = "INSERT INTO tblAntenne(guidAntenna, codAntenna,dscAntenna,omni";
                sSQL += ") VALUES ('" + guidA + "', '" + EscapeSqlText(name) + "'";
                sSQL += ", '" + EscapeSqlText(desc) + "'" + ", '" + iom;
                sSQL += "');";
                idAnend = (long)dalu.SaveDataToDbSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);

                // The same INSERT text runs against the settings database, and idant keeps that
                // database's own antenna id.
                idant = (long)dalu.SaveDataToDbSQLite(MainSolution.GlobalVar.path_dBsettings, sSQL);

                // Sorting descending and taking the first row gives the highest group number. The
                // new group is that number plus 1, or 1 when the table is empty; for example, a
                // highest value of 7 gives 8.
                sSQL = "select refPuntiAntenna from tblPuntiAntenne order by refPuntiAntenna DESC";
                var dts = dalu.GetTbl_From_StringSQLite(
                    MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                var refPunAnt = 1L;
                foreach (DataRow dataRow in dts.Rows)
                {
                    refPunAnt = Convert.ToInt64(dataRow["refPuntiAntenna"]) + 1;
                    break;
                }

                // The current database's group number is made global so that later events from
                // StartScanEvent record it as refPuntiAntenna.
                MainSolution.GlobalVar.refIDPuntiAntenna = refPunAnt;

                // The settings database gets its own next group number, computed the same way,
                // because its table can hold different values.
                dts = dalu.GetTbl_From_StringSQLite(MainSolution.GlobalVar.path_dBsettings, sSQL);
                var refRemPuntiAnt = 1L;
                foreach (DataRow dataRow in dts.Rows)
                {
                    refRemPuntiAnt = Convert.ToInt64(dataRow["refPuntiAntenna"]) + 1;
                    break;
                }

                // One point is written for each X offset, paired with the Y value at the same
                // index, so AntOffset_Y must be at least as long as AntOffset_X.
                for (var i = 0; i < MainSolution.GlobalVar.AntOffset_X.Length; i++)
                {
                    sSQL = "INSERT INTO tblPuntiAntenne(idAntenna, guidAntenna, Frequency, Offset";
                    sSQL += ",refPuntiAntenna";
                    sSQL +=
                        ", enable) VALUES (" + idAnend + ", '" + guidA + "', " + MainSolution.GlobalVar.AntOffset_X[i];
                    sSQL += "," + MainSolution.GlobalVar.AntOffset_Y[i].ToString("0.00", CultureInfo.InvariantCulture);
                    sSQL += "," + MainSolution.GlobalVar.refIDPuntiAntenna.ToString();
                    sSQL += " , True);";

                    idPunto = (long)dalu.SaveDataToDbSQLite(
                        MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, sSQL);
                    sSQL = "INSERT INTO tblPuntiAntenne(idAntenna, guidAntenna, Frequency, Offset";
                    sSQL += ",refPuntiAntenna";
                    sSQL += ", enable) VALUES (" + idant + ", '" + guidA + "', " + MainSolution.GlobalVar.AntOffset_X[i];
                    sSQL += "," + MainSolution.GlobalVar.AntOffset_Y[i].ToString("0.00", CultureInfo.InvariantCulture);
                    // The settings copy uses that database's antenna id and group number. The
                    // point values and GUID match the current-database copy.
                    sSQL += "," + refRemPuntiAnt;
                    sSQL += " , True);";
                    idPunto = (long)dalu.SaveDataToDbSQLite(MainSolution.GlobalVar.path_dBsettings, sSQL);
                }
                // An antenna with no offset points sets refIDPuntiAntenna to -1, so no point group
                // is referenced.
                if (MainSolution.GlobalVar.AntOffset_X.Length == 0) MainSolution.GlobalVar.refIDPuntiAntenna = -1;
            }
        }
        catch (Exception ex)
        {
            var strAppErrMsg = "fMain (AddAntenna): " + ex.Message + "\n" + ex.StackTrace;
            Log(strAppErrMsg, "Main");
        }

        return idAnend;
    }

    #endregion
}

/*
 * Builds report data from the SQLite measurements of the loaded session, and sends end-of-scan
 * refreshes to the right view. GeneratePANexpertReport reads measurements into a table with one
 * row per channel. It merges omni and per-angle CP/EVM values into that table. It then fills
 * LISTpan, LISTimg and LISTAnt and returns setup text per angle slot. GenerateDiagramTable builds
 * a smaller table, one row per decoded channel, sorted by omni power, and fills LISTpol with line
 * colours and LAC labels for the polar view. Both depend on shared GlobalVar state:
 * IDloadSessione, the active DBlist path, CP_StepDeg.UiVal and PANavgCP. InitProviderFunction must
 * fill provider before UpdateEventEndScan sends a "refApp_refCtl" key through it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BusinessEntityLayer;
using DataAccessLayer;
using Microsoft.Win32;
using MainSolution;
using File = System.IO.File;
using Timer = System.Windows.Forms.Timer;

namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Returns a table with one row per channel, sorted ascending, and fills several ref
        /// outputs. infosetup gets setup text per angle slot: slot 0 is omni and slot n is angle
        /// (n-1)*step. lacdecoded gets the number of distinct positive LACs. NotDecodedANGLE gets
        /// one string per row, listing the angles filled from LAC-0 measurements. When mcch is
        /// true, rows marked TCH are dropped. With no session loaded it returns null and leaves
        /// every ref argument untouched. On an exception it logs and returns whatever table exists
        /// at that point.
        /// </summary>
        public DataTable GeneratePANexpertReport(ref string[] infosetup, ref int lacdecoded, bool mcch,
            ref List<string> NotDecodedANGLE)
        {
            DataTable myTab = null;
            try
            {
                // Only a positive session id starts the build; otherwise myTab stays null.
                if (GlobalVar.IDloadSessione > 0)
                {
                    using (DALUtility myDAL = new DALUtility())
                    {
                        // Antenna records are loaded once here, then looked up by idAntenna for
                        // each measurement row further down.
                        var infAnt = SearchInfoAntenna();
                        var query = "select * from viewCOUNTEVENTI where idSessione = " +
                                    GlobalVar.IDloadSessione +
                                    " ORDER BY idEvento";
                        DataTable testCounter = myDAL.GetTbl_From_StringSQLite(
                            GlobalVar.DBlist[GlobalVar._idxDBlist]._path, query);
                        if (testCounter.Rows.Count > 0)
                        {
                            // Only the first row's counter is checked. A value outside the UInt16
                            // range throws, and the outer catch then ends the report with myTab
                            // still null.
                            var t = Convert.ToUInt16(testCounter.Rows[0]["counter"]);
                            if (t == 0) UpdateCounterEventi(GlobalVar.IDloadSessione);
                        }

                        // Both lists are replaced on each call, so items from an earlier report
                        // are discarded even if this build fails later.
                        LISTpan = new List<clsPANO>();
                        LISTimg = new List<clsImageViewer>();
                        var angleDataset = "";
                        var labVal = "";
                        myTab = new DataTable("dtPanTable");
                        myTab.Clear();
                        myTab.Columns.Add("ID");
                        myTab.Columns.Add("CH", typeof(int));
                        // The hardware-only columns (_CP, DLFreq, ULFreq, MAINCH, MCC) exist only
                        // under this condition. Every later write to them is guarded by the same
                        // test, so the two checks must stay in step.
                        if (GlobalVar.PanExpertActive && GlobalVar.UseHW) myTab.Columns.Add("_CP");
                        myTab.Columns.Add("Frequency");
                        if (GlobalVar.PanExpertActive && GlobalVar.UseHW)
                        {
                            myTab.Columns.Add("DLFreq", typeof(int));
                            myTab.Columns.Add("ULFreq", typeof(int));
                            myTab.Columns.Add("MAINCH", typeof(int));
                            myTab.Columns.Add("MCC", typeof(int));
                        }

                        myTab.Columns.Add("MNC", typeof(int));
                        myTab.Columns.Add("LAC", typeof(int));
                        myTab.Columns.Add("MCCH,TCH");
                        myTab.Columns.Add("Omni", typeof(double));
                        myTab.Columns.Add("EVM", typeof(double));
                        // One CP/EVM column pair per angle step. With a step of 30 this adds
                        // CP0°…CP330° (12 pairs), and angleDataset becomes "0;30;…;330;". The step
                        // must be greater than zero; zero would never advance i, and it is also a
                        // divisor when the slot arrays are sized.
                        for (var i = 0; i < 360; i += GlobalVar.CP_StepDeg.UiVal)
                        {
                            myTab.Columns.Add("CP" + i + "°", typeof(double));
                            myTab.Columns.Add("EVM" + i + "°", typeof(double));
                            angleDataset = angleDataset + i + ";";
                        }

                        // N1…N32 are untyped string columns. They are filled front to back with
                        // the distinct nonzero N values gathered from the measurements of each
                        // row.
                        for (var i = 0; i < 32; i++) myTab.Columns.Add("N" + (i + 1));

                        lacdecoded = 0;
                        var lac_leggiti = new List<int>();
                        // Lists the distinct (LAC, frequency) pairs with a positive LAC among
                        // non-eliminated events of the session. These pairs decide how many rows
                        // each channel gets.
                        query =
                            " Select DISTINCT tblMisurazioni.lac, tblMisurazioni.frequency" +
                            " FROM tblMisurazioni, tblSessioni, tblEventi " +
                            "WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblMisurazioni.lac > 0 " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione + " " +
                            "AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento";
                        DataTable queryTab = myDAL.GetTbl_From_StringSQLite(
                            GlobalVar.DBlist[GlobalVar._idxDBlist]._path, query);
                        StringBuilder sb = new StringBuilder();
                        var tmpFreqList = new List<int>();
                        var chfromNotMeasured = new List<int>();
                        // tmpFreqList is not deduplicated. A channel reported with LAC 100 and
                        // with LAC 200 gets two entries, and so two rows. Two frequencies that map
                        // to the same channel also give two rows.
                        foreach (DataRow r in queryTab.Rows)
                        {
                            // The LAC is read as a 32-bit value, so values above 32767 are kept
                            // as they are.
                            int lac_id = Convert.ToInt32(r["lac"]);
                            // The query already limits lac to positive values. The Exists check
                            // keeps lac_leggiti distinct, so its Count is the number of different
                            // LACs.
                            if (lac_id > 0 && !lac_leggiti.Exists(x => x == lac_id))
                            {
                                lac_leggiti.Add(lac_id);
                            }

                            // alcune misurazioni potrebbero non avere LAC anche nel caso di qualcomm alcuni paket potrebbero avere ERRORE dentro. L'utente non avendo accesso alla continuita dai dati presenta questi problemi. 
                            // uso in alternativa la frequenza per estrapolare i valori di frequenza del log
                            var ch = GlobalVar.CalculateChannel(Convert.ToInt32(r["frequency"])*1e-6);
                            tmpFreqList.Add(ch);
                        }
                        // Output counts distinct LACs, not channels or rows.
                        lacdecoded = lac_leggiti.Count;
                        var addinfsetup = "";
                        // In hardware PAN-expert mode or all-view mode, channels from FreqTable
                        // that had no decoded measurement are added once each. They appear as rows
                        // with only ID, CH and Frequency set; chfromNotMeasured records which ones
                        // they are.
                        if ((GlobalVar.PanExpertActive && GlobalVar.UseHW) || GlobalVar.ModePanAllview)
                        {
                            foreach (var f in GlobalVar.FreqTable)
                            {
                                var ch = GlobalVar.CalculateChannel(f*1e-6);
                                var index = tmpFreqList.FindIndex(a => a == ch);
                                if (index < 0)
                                {
                                    tmpFreqList.Add(
                                        ch);
                                    chfromNotMeasured.Add(ch);
                                }
                            }
                        }

                        // After sorting, row i of myTab belongs to channel tmpFreqList[i]. The
                        // chindx lookup below depends on this index match. NotDecodedANGLE is
                        // built with the same length so its entries stay parallel to the rows.
                        tmpFreqList.Sort();
                        NotDecodedANGLE = new List<string>();
                        for (var i = 0; i < tmpFreqList.Count; i++)
                        {
                            NotDecodedANGLE.Add("");
                            myTab.Rows.Add();
                            // ID is 1-based and follows the sorted channel order.
                            myTab.Rows[i]["ID"] = (i + 1).ToString();
                            myTab.Rows[i]["CH"] = tmpFreqList[i].ToString();
                            myTab.Rows[i]["Frequency"] = GlobalVar.ConvertCHtoFreqHz(tmpFreqList[i]);
                        }

                        // One slot for omni plus one per angle step. With step 30 the length is
                        // 13: slot 0 is omni, and angle 90 goes to slot 90/30+1 = 4.
                        string[] imgdata = new string[360/GlobalVar.CP_StepDeg.UiVal + 1];
                        infosetup = new string[360/GlobalVar.CP_StepDeg.UiVal + 1];

                        // The frequency subquery has no LAC filter, so LAC-0 measurements are also
                        // read. Ordering by LAC descending handles every decoded measurement
                        // first, so rows are claimed by real LACs before any LAC-0 measurement
                        // looks for a row to go to.
                        query =
                            "SELECT tblMisurazioni.*, tblEventi.angle,tblEventi.Setup,tblEventi.Span,tblEventi.CenterFrequency,tblEventi.idCPBandwidth,tblEventi.idAntenna,tblEventi.guidAntenna,tblEventi.PathScreenshot,tblEventi.latitudineDEG, tblEventi.latitudineMIN, tblEventi.latitudine,tblEventi.latitudineDIR, tblEventi.longitudineDEG, tblEventi.longitudineMIN, tblEventi.longitudine, tblEventi.longitudineDIR FROM tblMisurazioni, tblEventi, tblSessioni " +
                            "WHERE tblMisurazioni.frequency IN( " +
                            " Select DISTINCT tblMisurazioni.frequency" +
                            " FROM tblMisurazioni, tblSessioni, tblEventi " +
                            "WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione +
                            " ) " +
                            "AND tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione + "  " +
                            "AND tblEventi.eliminated = 0 " +
                            "ORDER by tblMisurazioni.LAC DESC, tblMisurazioni.idMisurazione";
                        queryTab = myDAL.GetTbl_From_StringSQLite(
                            GlobalVar.DBlist[GlobalVar._idxDBlist]._path, query);
                        // Collects each antenna used by at least one measurement, without repeats,
                        // for the LISTAnt summary.
                        List<GlobalVar.InfoAntenna> infAntUsed = new List<GlobalVar.InfoAntenna>();
                        foreach (DataRow r in queryTab.Rows)
                        {
                            string[] datarow = new string[myTab.Columns.Count];
                            var id = Convert.ToInt32(r["idMisurazione"]);
                            var ang = Convert.ToInt16(r["angle"]);
                            var lac = Convert.ToInt32(r["lac"]);
                            var CP = Convert.ToDouble(r["cp"]);
                            var freq = Convert.ToInt64(r["frequency"]);
                            var LO = Convert.ToInt64(r["DLFreq"]);
                            long idAnt = Convert.ToInt64(r["idAntenna"]);
                            var mainCH = Convert.ToInt32(r["mainch"]);
                            var bw = Convert.ToInt32(r["idCPBandwidth"]);
                            var index = infAnt.FindIndex(x => x.id==idAnt);
                            var latdeg = Convert.ToInt32(r["latitudineDEG"]);
                            var latmin = Convert.ToInt32(r["latitudineMIN"]);
                            var lat = Convert.ToDouble(r["latitudine"]);
                            var latdir = r["latitudineDIR"].ToString();
                            var londeg = Convert.ToInt32(r["longitudineDEG"]);
                            var lonmin = Convert.ToInt32(r["longitudineMIN"]);
                            var lon = Convert.ToDouble(r["longitudine"]);
                            var londir = r["longitudineDIR"].ToString();
                            string latlontext;
                            // GPS text is built only when both degree parts are positive. For
                            // example, N, 45, 27 and 12.34 give "N 45°27'12.34''" followed by the
                            // longitude in the same form; otherwise the text stays empty.
                            if (latdeg > 0 && londeg > 0)
                            {
                                latlontext = latdir + " " + latdeg + "°" + latmin + "'" + lat.ToString("00.00") + "'' "
                                             + londir + " " + londeg + "°" + lonmin + "'" + lon.ToString("00.00") + "''";
                            }
                            else latlontext = "";
                            // addinfsetup becomes "type:dsc" of the measurement's antenna, or
                            // empty when idAntenna is not among the records loaded above. It is
                            // added to the end of the setup text.
                            if (index >= 0)
                            {
                                addinfsetup = infAnt[index].type + ":" + infAnt[index].dsc;
                                var indxant = infAntUsed.FindIndex(x => x.id == infAnt[index].id);
                                if (indxant < 0)
                                {
                                    infAntUsed.Add(infAnt[index]);
                                }
                            }
                            else
                                addinfsetup = "";
                            // chindx holds every row index for this channel. It can be several
                            // rows when the channel was seen with more than one LAC, or none when
                            // the channel has no row; in that case nothing below writes anything.
                            var ch = GlobalVar.CalculateChannel(freq*1e-6);
                            int idx = 0;
                            int idxOLDVALUE = -1;
                            var indices = tmpFreqList.Select((b, i) => b == ch ? i : -1).
                                Where(i => i != -1);
                            var chindx = indices.ToArray();
                            if (chindx.Length >= 0)
                            {
                                idx = -1;
                                // Rows of a channel are claimed front to back, so a row already
                                // holding this LAC always comes before the first row with an empty
                                // LAC. The loop stops at whichever it reaches first. If neither is
                                // found, idx and idxOLDVALUE both stay -1.
                                for (var ngc = 0; ngc < chindx.Length; ngc++)
                                {
                                    myTab.Rows[chindx[ngc]]["Frequency"] = GlobalVar.ConvertCHtoFreqHz(ch);
                                    var sval = myTab.Rows[chindx[ngc]]["LAC"].ToString();
                                    if (sval.Length == 0)
                                    {
                                        idxOLDVALUE = chindx[ngc];
                                        break;
                                    }

                                    if (Convert.ToInt32(sval) == lac)
                                    {
                                        idx = chindx[ngc];
                                        break;
                                    }
                                }

                                // A matching LAC row wins. Otherwise the first free row is used. A
                                // LAC-0 measurement never matches because LAC is stored only when
                                // positive, so for it idx is the first free row or -1.
                                if (idx < 0) idx = idxOLDVALUE;
                                // Decoded measurement: the row takes this LAC. It is marked MCCH
                                // when the measured channel equals the stored main channel, and
                                // TCH otherwise.
                                if (lac > 0 && idx >= 0)
                                {
                                    myTab.Rows[idx]["MNC"] = r["mnc"];
                                    myTab.Rows[idx]["LAC"] = lac;
                                    if (ch == mainCH)
                                        myTab.Rows[idx]["MCCH,TCH"] = "MCCH";
                                    else myTab.Rows[idx]["MCCH,TCH"] = "TCH";
                                    if (GlobalVar.PanExpertActive && GlobalVar.UseHW)
                                    {
                                        myTab.Rows[idx]["DLFreq"] = r["dlFreq"];
                                        myTab.Rows[idx]["ULFreq"] = r["ulFreq"];
                                        myTab.Rows[idx]["MAINCH"] = r["mainch"];
                                        myTab.Rows[idx]["MCC"] = r["mcc"];
                                    }

                                    // Merges N values into the row without repeats. First posn is
                                    // moved past the already filled N columns, and listN collects
                                    // their values. Then each nonzero measurement value not in
                                    // listN is written to the next free column. Example: the row
                                    // holds N1=5 and N2=7, and the measurement has 7 and 9, so 9
                                    // goes into N3. Going past N32 throws; the local catch stops
                                    // the merge, and the rest of the row is still processed.
                                    try
                                    {
                                        int posn = 1;
                                        var listN = new List<int>();
                                        while (posn <= 32)
                                        {
                                            var tmpval = myTab.Rows[idx]["N" + posn].ToString();
                                            int numparse = 0;
                                            bool istr = int.TryParse(tmpval, out numparse);
                                            if (istr)
                                            {
                                                listN.Add(numparse);
                                                posn = posn + 1;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }

                                        for (var i = 0; i < 32; i++)
                                        {
                                            var Nval = Convert.ToInt32(r["N" + (i + 1)].ToString());
                                            var Nindex = listN.FindIndex(a => a == Nval);
                                            if (Nval > 0 && Nindex < 0)
                                            {
                                                myTab.Rows[idx]["N" + posn] = r["N" + (i + 1)];
                                                posn = posn + 1;
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        var exception = e.Message;
                                    }

                                    // Angle -1 marks an omni measurement.
                                    if (ang == -1)
                                    {
                                        // When Omni already holds a number, PANavgCP makes the
                                        // latest value overwrite it. Otherwise the larger value is
                                        // kept: with -80 stored, -75 replaces it and -90 does not.
                                        double existvalue = 0;
                                        double thisOmnivalue = Convert.ToDouble(r["cp"]);
                                        var test = double.TryParse(myTab.Rows[idx]["Omni"].ToString(), out existvalue);
                                        if (test)
                                        {
                                            if (GlobalVar.PANavgCP)
                                            {
                                                myTab.Rows[idx]["Omni"] = r["cp"];
                                            }
                                            else
                                            {
                                                if (thisOmnivalue > existvalue)
                                                {
                                                    myTab.Rows[idx]["Omni"] = r["cp"];
                                                }
                                            }
                                        }
                                        else
                                            myTab.Rows[idx]["Omni"] = r["cp"];
                                        double BER = Convert.ToDouble(r["BER"]);
                                        // EVM is written only for a positive BER, so a zero or
                                        // negative BER leaves an earlier value in place.
                                        if (BER > 0) myTab.Rows[idx]["EVM"] = r["BER"];
                                        // The omni slot of infosetup and imgdata is overwritten by
                                        // each decoded omni measurement. The last one in query
                                        // order wins.
                                        infosetup[0] = "CF:" + r["CenterFrequency"] + "Hz" + "\n" + "Span:" +
                                                       r["Span"] + "Hz" + "\n" +
                                                       "BW:" + GlobalVar.FilterBwPresetStr[bw] + "\n" +
                                                       DecodeSetupEvent(r["Setup"].ToString()) + "GPS:" +
                                                       latlontext + "\n" + addinfsetup;
                                        imgdata[0] = r["PathScreenshot"].ToString();
                                    }
                                    else if (ang%GlobalVar.CP_StepDeg.UiVal == 0)
                                    {
                                        double BER = Convert.ToDouble(r["BER"]);
                                        double existvalue = 0;
                                        double thisOmnivalue = Convert.ToDouble(r["cp"]);
                                        var test = double.TryParse(myTab.Rows[idx]["CP" + ang + "°"].ToString(),
                                            out existvalue);
                                        if (test)
                                        {
                                            if (GlobalVar.PANavgCP)
                                            {
                                                myTab.Rows[idx]["CP" + ang + "°"] = r["cp"];
                                            }
                                            else
                                            {
                                                if (thisOmnivalue > existvalue)
                                                {
                                                    myTab.Rows[idx]["CP" + ang + "°"] = r["cp"];
                                                }
                                            }
                                        }
                                        else myTab.Rows[idx]["CP" + ang + "°"] = r["cp"];
                                        if (BER > 0) myTab.Rows[idx]["EVM" + ang + "°"] = r["BER"];
                                        // Slot index for the angle: 90° with step 30 gives 4. This
                                        // matches the slot layout used when LISTimg is built.
                                        var n = ang/GlobalVar.CP_StepDeg.UiVal + 1;
                                        infosetup[n] = "CF:" + r["CenterFrequency"] + "Hz" + "\n" + "Span:" +
                                                       r["Span"] + "Hz" + "\n" +
                                                       "BW:" + GlobalVar.FilterBwPresetStr[bw] + "\n" +
                                                       DecodeSetupEvent(r["Setup"].ToString()) + "GPS:" +
                                                       latlontext + "\n" + addinfsetup;
                                        imgdata[n] = r["PathScreenshot"].ToString();
                                    }
                                }
                                else
                                {
                                    // Undecoded measurement. It goes to the channel's first row
                                    // without a LAC when there is one (idx). When every row of the
                                    // channel already has a LAC, it goes to all of them. Negative
                                    // LACs reach neither branch and are ignored.
                                    if (lac == 0)
                                    {
                                        if (idx < 0 && idxOLDVALUE < 0)
                                        {
                                            for (int j = 0; j < chindx.Length; j++)
                                            {
                                                // With PANavgCP the value always overwrites. Without
                                                // it, the value only fills an empty cell, so it
                                                // never replaces a value from a decoded measurement.
                                                // In both cases the angle text is appended to
                                                // NotDecodedANGLE for that row, unless the string
                                                // already contains it.
                                                if (ang == -1)
                                                {
                                                    if (GlobalVar.PANavgCP)
                                                    {
                                                        myTab.Rows[chindx[j]]["Omni"] = r["cp"];
                                                        if (!NotDecodedANGLE[chindx[j]].Contains("-1"))
                                                            NotDecodedANGLE[chindx[j]] += "-1 ";
                                                    }
                                                    else
                                                    {
                                                        string val = myTab.Rows[chindx[j]]["Omni"].ToString();
                                                        if (val.Length == 0)
                                                        {
                                                            myTab.Rows[chindx[j]]["Omni"] = r["cp"];
                                                            if (!NotDecodedANGLE[chindx[j]].Contains("-1"))
                                                                NotDecodedANGLE[chindx[j]] += "-1 ";
                                                        }
                                                    }
                                                }
                                                else if (ang%GlobalVar.CP_StepDeg.UiVal == 0)
                                                {
                                                    if (GlobalVar.PANavgCP)
                                                    {
                                                        myTab.Rows[chindx[j]]["CP" + ang + "°"] = r["cp"];
                                                        if (!NotDecodedANGLE[chindx[j]].Contains(ang.ToString()))
                                                            NotDecodedANGLE[chindx[j]] += ang + " ";
                                                    }
                                                    else
                                                    {
                                                        string val = myTab.Rows[chindx[j]]["CP" + ang + "°"].ToString();
                                                        if (val.Length == 0)
                                                        {
                                                            myTab.Rows[chindx[j]]["CP" + ang + "°"] = r["cp"];
                                                            if (!NotDecodedANGLE[chindx[j]].Contains(ang.ToString()))
                                                                NotDecodedANGLE[chindx[j]] += ang + " ";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (idx >= 0)
                                        {
                                            // Same rules as above, applied to the one free row
                                            // found for this channel.
                                            if (ang == -1)
                                            {
                                                if (GlobalVar.PANavgCP)
                                                {
                                                    myTab.Rows[idx]["Omni"] = r["cp"];
                                                    if (!NotDecodedANGLE[idx].Contains("-1"))
                                                        NotDecodedANGLE[idx] += "-1 ";
                                                }
                                                else
                                                {
                                                    string val = myTab.Rows[idx]["Omni"].ToString();
                                                    if (val.Length == 0)
                                                    {
                                                        myTab.Rows[idx]["Omni"] = r["cp"];
                                                        if (!NotDecodedANGLE[idx].Contains("-1"))
                                                            NotDecodedANGLE[idx] += "-1 ";
                                                    }
                                                }
                                            }
                                            else if (ang%GlobalVar.CP_StepDeg.UiVal == 0)
                                            {
                                                if (GlobalVar.PANavgCP)
                                                {
                                                    myTab.Rows[idx]["CP" + ang + "°"] = r["cp"];
                                                    if (!NotDecodedANGLE[idx].Contains(ang.ToString()))
                                                        NotDecodedANGLE[idx] += ang + " ";
                                                }
                                                else
                                                {
                                                    string val = myTab.Rows[idx]["CP" + ang + "°"].ToString();
                                                    if (val.Length == 0)
                                                    {
                                                        myTab.Rows[idx]["CP" + ang + "°"] = r["cp"];
                                                        if (!NotDecodedANGLE[idx].Contains(ang.ToString()))
                                                            NotDecodedANGLE[idx] += ang + " ";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // AntinUse lists each used antenna as "dsc,typeA;". The single
                        // clsANTreport entry carries this string and the number of antennas.
                        var AntinUse = "";
                        LISTAnt = new List<clsANTreport>();
                        foreach (var x in infAntUsed)
                        {
                            AntinUse += x.dsc + "," + +x.typeA + ";";
                        }

                        LISTAnt.Add(new clsANTreport(GlobalVar.IDloadProject, AntinUse,
                            (short) infAntUsed.Count()));

                        // One image entry per slot that received a screenshot path. infosetup is
                        // always set at the same time, so it is non-null here. Slot 0 maps to
                        // angle -1, and slot n maps to (n-1)*step; for example, slot 4 with step
                        // 30 gives 90. Newlines in the setup text become ';'.
                        for (var ix = 0; ix < imgdata.Length; ix++)
                        {
                            if (imgdata[ix] != null)
                                LISTimg.Add(new clsImageViewer(GlobalVar.IDloadProject, _pDocuments + imgdata[ix],
                                    infosetup[ix].Replace('\n', ';'),
                                    (ix - 1)*GlobalVar.CP_StepDeg.UiVal < 0
                                        ? -1
                                        : (ix - 1)*GlobalVar.CP_StepDeg.UiVal));
                        }

                        // Iterates backwards so that deleting a row does not shift the rows still
                        // to be visited. RemoveAt on NotDecodedANGLE at the same index keeps it
                        // parallel to the rows. The counters are computed before deletion, so
                        // deleted TCH rows are still counted. Rows with no MCCH/TCH mark are kept
                        // and counted in neither.
                        GlobalVar.mcchCount = 0;
                        GlobalVar.tchCount = 0;
                        for (int nscans = myTab.Rows.Count - 1; nscans >= 0; nscans--)
                        {
                            DataRow r = myTab.Rows[nscans];
                            var val = r["MCCH,TCH"].ToString();
                            if (mcch && val == "TCH")
                            {
                                r.Delete();
                                NotDecodedANGLE.RemoveAt(nscans);
                            }

                            if (val == "TCH") GlobalVar.tchCount++;
                            else if (val == "MCCH") GlobalVar.mcchCount++;
                        }

                        // Commits the deletions so Rows holds only the surviving rows for the loop
                        // below.
                        myTab.AcceptChanges();

                        // For each row, finds the strongest value and the angle where it occurs.
                        // Omni, if present, is the starting maximum with angle -1, and a per-angle
                        // CP replaces it only when strictly greater. Example: Omni -70, CP0 -75
                        // and CP90 -65 give angmax 90 and max -65. A row with no values keeps
                        // angmax -2 and max -1000.
                        foreach (DataRow r in myTab.Rows)
                        {
                            labVal = "";
                            int lacVal = 0;
                            int mncVAL = 0;
                            var angmax = -2;
                            double anglvalmax = -1000;
                            string num;
                            if (GlobalVar.ExtractNumFromString(r["Omni"].ToString(), out num))
                            {
                                anglvalmax = Convert.ToDouble(num);
                                angmax = -1;
                            }

                            for (var i = 0; i < 360; i += GlobalVar.CP_StepDeg.UiVal)
                            {
                                if (GlobalVar.ExtractNumFromString(r["CP" + i + "°"].ToString(), out num))
                                {
                                    var val = Convert.ToDouble(num);
                                    if (val > anglvalmax)
                                    {
                                        angmax = i;
                                        anglvalmax = val;
                                    }
                                }

                                // labVal gets one "cp,evm;" pair per angle. Empty cells give empty
                                // parts, such as ",;", so the positions stay in line with
                                // angleDataset.
                                labVal = labVal + r["CP" + i + "°"] + "," + r["EVM" + i + "°"] +
                                         ";";
                            }

                            // LAC and MNC default to 0 when their cell has no number, which is the
                            // case for rows added from FreqTable.
                            if (GlobalVar.ExtractNumFromString(r["LAC"].ToString(), out num))
                            {
                                lacVal = Convert.ToInt32(num);
                            }

                            if (GlobalVar.ExtractNumFromString(r["MNC"].ToString(), out num))
                            {
                                mncVAL = Convert.ToInt32(r["MNC"]);
                            }

                            LISTpan.Add(new clsPANO(GlobalVar.IDloadProject, GlobalVar.IDloadSessione,
                                angleDataset, labVal,
                                r["Omni"].ToString(), r["EVM"].ToString(), r["Frequency"].ToString(),
                                mncVAL, lacVal, Convert.ToInt32(r["CH"]), angmax,
                                anglvalmax.ToString(), angmax.ToString()));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the error and falls through, so the caller gets myTab in whatever state it
                // reached, and the ref outputs may be partly filled.
                string cMess = "fMain (GenerateIHCexpertReport): " + e.Message + "\n" + e.StackTrace;
                Log(cMess, "Main");
            }

            return myTab;
        }

        /// <summary>
        /// Builds the polar-diagram table, one row per channel that had a positive LAC in the
        /// session. For each channel it stores the last omni and per-angle CP read in event order.
        /// It then drops rows without an omni value, and TCH rows when onlyMCCH is set, and sorts
        /// by Omni descending. The first DiagramViewLine rows supply the colour and LAC-label
        /// strings stored in LISTpol. It returns null when no session is loaded.
        /// </summary>
        public DataTable GenerateDiagramTable(bool onlyMCCH)
        {
            DataTable myTab = null;
            try
            {
                if (GlobalVar.IDloadSessione > 0)
                {
                    using (DALUtility myDAL = new DALUtility())
                    {
                        myTab = new DataTable();
                        myTab.Clear();
                        myTab.Columns.Add("LAC", typeof(int));
                        myTab.Columns.Add("CH", typeof(int));
                        myTab.Columns.Add("MCCH,TCH");
                        myTab.Columns.Add("Omni", typeof(double));
                        for (var i = 0; i < 360; i += GlobalVar.CP_StepDeg.UiVal)
                        {
                            myTab.Columns.Add("CP" + i + "°", typeof(double));
                        }

                        // Unlike the PAN report, each channel appears only once here, even when it
                        // was decoded with several LACs.
                        List<int> ch_leggiti = new List<int>();
                        var query =
                            " Select DISTINCT tblMisurazioni.lac, tblMisurazioni.frequency" +
                            " FROM tblMisurazioni, tblSessioni, tblEventi " +
                            "WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblMisurazioni.lac > 0 " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione + " " +
                            "AND tblEventi.eliminated = 0 ORDER by tblMisurazioni.idEvento";
                        DataTable queryTab = myDAL.GetTbl_From_StringSQLite(
                            GlobalVar.DBlist[GlobalVar._idxDBlist]._path, query);

                        for (var i = 0; i < queryTab.Rows.Count; i++)
                        {
                            var ch = GlobalVar.CalculateChannel(Convert.ToInt32(queryTab.Rows[i]["frequency"])*1e-6);
                            if (ch > 0 && !ch_leggiti.Exists(x => x == ch))
                            {
                                ch_leggiti.Add(ch);
                            }
                        }

                        ch_leggiti.Sort();
                        for (var i = 0; i < ch_leggiti.Count; i++)
                        {
                            myTab.Rows.Add();
                            myTab.Rows[i]["CH"] = ch_leggiti[i].ToString();
                        }

                        // Only frequencies that had at least one positive LAC in the session are
                        // read. Ordering by idEvento makes later events overwrite earlier ones
                        // below.
                        query =
                            "SELECT tblMisurazioni.*, tblEventi.angle,tblEventi.Setup FROM tblMisurazioni, tblEventi, tblSessioni " +
                            "WHERE tblMisurazioni.frequency IN( " +
                            " Select DISTINCT tblMisurazioni.frequency" +
                            " FROM tblMisurazioni, tblSessioni, tblEventi " +
                            "WHERE tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblMisurazioni.lac> 0 " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione +
                            " ) " +
                            "AND tblEventi.idSessione = tblSessioni.idSessione " +
                            "AND tblMisurazioni.idEvento = tblEventi.idEvento " +
                            "AND tblEventi.idSessione = " + GlobalVar.IDloadSessione + " " +
                            "AND tblEventi.eliminated = 0 " +
                            "ORDER by tblMisurazioni.idEvento";
                        queryTab = myDAL.GetTbl_From_StringSQLite(
                            GlobalVar.DBlist[GlobalVar._idxDBlist]._path, query);
                        foreach (DataRow r in queryTab.Rows)
                        {
                            string[] datarow = new string[myTab.Columns.Count];
                            var ang = Convert.ToInt16(r["angle"]);
                            var lac = Convert.ToInt32(r["lac"]);
                            var CP = Convert.ToDouble(r["cp"]);
                            var freq = Convert.ToInt64(r["frequency"]);
                            var LO = Convert.ToInt64(r["DLFreq"]);
                            var ch = GlobalVar.CalculateChannel(freq*1e-6);
                            var index = ch_leggiti.FindIndex(a => a == ch);
                            // A positive LAC sets the row's LAC and its mode. MCCH is chosen when
                            // DLFreq lies strictly within 100 of the measured frequency. For
                            // example, a frequency of 935200000 with DLFreq 935200050 is marked
                            // MCCH.
                            if (index >= 0)
                            {
                                if (lac > 0)
                                {
                                    myTab.Rows[index]["LAC"] = lac;
                                    if (LO > freq - 100 && LO < freq + 100)
                                        myTab.Rows[index]["MCCH,TCH"] = "MCCH";
                                    else myTab.Rows[index]["MCCH,TCH"] = "TCH";
                                }
                            }

                            // Measurements whose channel has no row are skipped, so CP is never
                            // written to a missing row. Omni and angle values are simply
                            // overwritten: no averaging or maximum is kept here.
                            if (index < 0) continue;
                            if (ang == -1)
                            {
                                myTab.Rows[index]["Omni"] = r["cp"];
                            }
                            else if (ang%GlobalVar.CP_StepDeg.UiVal == 0)
                            {
                                myTab.Rows[index]["CP" + ang + "°"] = r["cp"];
                            }
                        }

                        // Iterates backwards so deleting does not disturb unvisited indices. Rows
                        // without an omni value are always removed; TCH rows are removed only when
                        // onlyMCCH is set.
                        for (var i = myTab.Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow r = myTab.Rows[i];
                            var val = r["Omni"].ToString();
                            var dlmode = r["MCCH,TCH"].ToString();
                            if (val.Length == 0) r.Delete();
                            else if (onlyMCCH && dlmode == "TCH") r.Delete();
                        }

                        myTab.AcceptChanges();
                        // Ordino prima dell report   
                        if (myTab.Rows.Count > 0)
                        {
                            // ToTable returns a new sorted table, and myTab now refers to it. The
                            // strongest omni channel therefore comes first, and the line limit
                            // below keeps the strongest channels.
                            DataView dv = myTab.DefaultView;
                            dv.Sort = "Omni DESC";
                            myTab = dv.ToTable();
                        }

                        var angleDataset = "";
                        var labVal = "";
                        // Each shown line adds its RGB triple from polarPlot.colorlist, such as
                        // "255,0,0;", and its LAC label. Padding with white and empty labels up to
                        // DiagramViewLine keeps the strings at a fixed length. With 2 rows and 4
                        // lines, that gives 2 colours, 2 whites, and 4 label slots. colorlist
                        // needs at least as many entries as lines shown.
                        var lineselected = Math.Min(myTab.Rows.Count, GlobalVar.DiagramViewLine.UiVal);
                        for (var i = 0; i < lineselected; i++)
                        {
                            var row = myTab.Rows[i];
                            angleDataset = angleDataset + uc_P.polarPlot.colorlist[i].R + "," +
                                           uc_P.polarPlot.colorlist[i].G + "," + uc_P.polarPlot.colorlist[i].B + ";";
                            labVal = labVal + row["LAC"] + ";";
                        }

                        for (var i = lineselected; i < GlobalVar.DiagramViewLine.UiVal; i++)
                        {
                            angleDataset = angleDataset + "255,255,255;";
                            labVal = labVal + ";";
                        }

                        // LISTpol is replaced by a single entry. Its count is the smaller of the
                        // table's column count and DiagramViewLine.
                        LISTpol = new List<clsPOLreport>();
                        LISTpol.Add(new clsPOLreport(GlobalVar.IDloadProject, GlobalVar.IDloadSessione,
                            myTab.Columns.Count < GlobalVar.DiagramViewLine.UiVal
                                ? myTab.Columns.Count
                                : GlobalVar.DiagramViewLine.UiVal, angleDataset, labVal));
                    }
                }
            }
            catch (Exception e)
            {
                string cMess = "fMain (GenerateIHCexpertReport): " + e.Message + "\n" + e.StackTrace;
                Log(cMess, "Main");
            }

            return myTab;
        }

        /// <summary>
        /// Returns the index of the first grid column named "Omni", or -1 when there is none. The
        /// result depends only on the grid's column names.
        /// </summary>
        public int SearchIndexOmnigrid(int degtofound, DataGridView grid)
        {
            var index = -1;
            try
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    var view = "Omni";
                    if (grid.Columns[i].Name == view)
                    {
                        index = i;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                string cMess = "ctlGrid (SearchIndexOmnigrid): " + e.Message + "\n" + e.StackTrace;
                Log(cMess, "EXC");
            }

            return index;
        }

        /// <summary>
        /// Same search as SearchIndexOmnigrid, but for the column named "OmniMax".
        /// </summary>
        public int SearchIndexOmnigridSub(int degtofound, DataGridView grid)
        {
            var index = -1;
            try
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    var view = "OmniMax";
                    if (grid.Columns[i].Name == view)
                    {
                        index = i;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                string cMess = "fMain (SearchIndexOmnigridSub): " + e.Message + "\n" + e.StackTrace;
                Log(cMess, "EXC");
            }

            return index;
        }

        /// <summary>
        /// Maps each "App_Ctl" key to a refresh method. It must run before UpdateEventEndScan,
        /// which uses provider. A new view needs its key registered here to be refreshed at scan
        /// end.
        /// </summary>
        private void InitProviderFunction()
        {
            provider = new StringMethodProvider();
            provider.Register("IHC_Mappa", args => IHC_Mappa());
            provider.Register("FM_Mappa", args => FM_Mappa());
            provider.Register("PM_Grid", args => PM_Grid());
            provider.Register("SV_Main", args => SV_Main());
        }

        /// <summary>
        /// Runs only after at least one event exists. The key joins refApp and refCtl with "_"; for
        /// example, "IHC" and "Mappa" give "IHC_Mappa", which runs IHC_Mappa. Any exception from
        /// the call, including one thrown by the refreshed view, is logged and does not stop the
        /// caller.
        /// </summary>
        private void UpdateEventEndScan()
        {
            if (GlobalVar.IDlastEvento >= 0)
            {
                var calcula = GlobalVar.refApp + "_" + GlobalVar.refCtl;
                try
                {
                    provider.Intercept(calcula);
                }
                catch (Exception e)
                {
                    string cMess = "fMain (provider.Intercept): " + e.Message + "\n" + e.StackTrace;
                    Log(cMess, "Main");
                }
            }
        }

        /// <summary>
        /// Handler registered under "IHC_Mappa". It refreshes the map control's table.
        /// </summary>
        private void IHC_Mappa()
        {
            uc_Mp.UpdateTabellaMap();
        }
    }
}

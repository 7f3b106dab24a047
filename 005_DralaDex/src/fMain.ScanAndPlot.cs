/*
 * Runs the scanning side of the main form. A sweep starts and stops only in the bandwidth preset
 * with a step of 25000. A finished sweep is saved, then sub-receiver passes run with the user's
 * center and bandwidth saved and later restored. GenerateFreqTable builds the sweep frequencies;
 * GenerateFreqSweepTable fills the receiver slots from them, or from the user list set by
 * DecodeListSweep, and leaves PointerFreqTable on the next candidate, which VerifySweepTab
 * advances each time CheckDecodedTetraSweep retires a decoded or timed-out slot. Neighbour rows,
 * the NET table that follows FreqTable, and the power arrays live in GlobalVar and form fields
 * shared with the rest of the class. The plot part saves the spectrum or polar plot as an image in
 * print colours, converts between marker frequencies and point indexes, and applies a new center
 * frequency.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Data.SQLite;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Management;

using DataAccessLayer;
using System.ServiceModel;
using LorneVanDllInterface;
using System.Deployment;

using CrystalDecisions.ReportSource;
using System.ServiceModel.Configuration;
using MainSolution;
using BusinessEntityLayer;


namespace DralaDex
{
    public partial class fMain : Form
    {
        #region --- FORM LEVEL FUNC ---

        /// <summary>
        /// Forwards to uc_Mp.UpdateTabellaMap; no state of this form is touched.
        /// </summary>
        private void FM_Mappa()
        {
            uc_Mp.UpdateTabellaMap();
        }

        private void PM_Grid()
        {
            uc_G.LoadPanTest();
        }

        /// <summary>
        /// Runs QrySearchLAConDB with GlobalVar.MCCHsearch first, then the four uc_M count
        /// refreshes in that order.
        /// </summary>
        private void SV_Main()
        {
            QrySearchLAConDB(MainSolution.GlobalVar.MCCHsearch);

            uc_M.NumberOfLac();
            uc_M.NumberOfTch();
            uc_M.NumberOfMcch();
            uc_M.TchPlusMcch();
        }
        #endregion

        #region --- SCAN ---

        /// <summary>
        /// Ends a scan. It restores the settings saved for the sub-receiver pass, closes the
        /// current event and marks no event as open (IDlastEvento -1, so SweepEnd will not save).
        /// It ends the measurement button on uc_G when that exists and clears ActiveCommunication.
        /// Any exception ends the sequence at that step and is discarded, so the later steps are
        /// skipped.
        /// </summary>
        private void CloseScan()
        {
            try
            {
                EndSubReceiverScan();
                UpdateEventEndScan();
                MainSolution.GlobalVar.IDlastEvento = -1;
                if (uc_G != null)
                    uc_G.EndCPMeasButton();
                MainSolution.GlobalVar.ActiveCommunication = false;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Counts one finished sub-receiver pass. StartSubReceiver resets counterSubreceiver to 0,
        /// so the third call (1, 2, 3) reaches the limit and closes the scan; earlier calls only
        /// clear SubReceiverOnProgress.
        /// </summary>
        void NextSubScan()
        {
            counterSubreceiver++;
            SubReceiverOnProgress = false;

            // The >= test also closes the scan on any further call after the third, since the
            // counter keeps growing until StartSubReceiver resets it.
            if (counterSubreceiver >= 3)
            {
                // termino finestra e chiudo

                CloseScan();

                if (uc_M != null)
                    uc_M.EndCPMeasButton();
            }
        }


        /// <summary>
        /// Undoes StartSubReceiver. It acts only while a saved center frequency is held
        /// (Old_CenterFreqManual &gt; 0), puts back the center and bandwidth index, recomputes
        /// start/stop from the center and rebuilds the sweep frequency table.
        /// </summary>
        public void EndSubReceiverScan()
        {
            if (Old_CenterFreqManual > 0)
            {
                MainSolution.GlobalVar.CenterFreqManual.UiVal = Old_CenterFreqManual;
                MainSolution.GlobalVar.BwFilterIdx.UiVal = Old_BwFilterIdx;
                MainSolution.GlobalVar.CheckStartStop_daCenter();
                ReclcTableFreq();
                SubReceiverOnProgress = false;
                ScansioneSubReceiver = false;

                // Resetting the saved values to -1 makes a second call do nothing, which lets
                // CloseScan call this whether or not a sub-receiver pass ran.
                Old_CenterFreqManual = -1;
                Old_BwFilterIdx = -1;
            }
        }

        /// <summary>
        /// Starts a sweep only when the selected bandwidth preset has a step of 25000. Every
        /// isActive flag in tetraFormInfoUi is cleared first, then NextScan is raised and sweep
        /// mode is set to 1. Any other bandwidth shows a message and runs StopScan instead.
        /// </summary>
        public void StartScan()
        {
            // start scan

            if (MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal] == 25000)   // Tetra
            {
                for (int i = 0; i < MainSolution.GlobalVar.tetraFormInfoUi.isActive.Length; i++)
                    MainSolution.GlobalVar.tetraFormInfoUi.isActive[i] = 0;

                NextScan = true;
                MainSolution.GlobalVar.isSweepMode.UiVal = 1;
            }
            else
            {
                MessageBox.Show("Please, Select Tetra Bw");
                StopScan();
            }

        }
        /// <summary>
        /// Marks no open event and sets sweep mode to 0. Unlike CloseScan, it leaves the
        /// sub-receiver settings and ActiveCommunication alone.
        /// </summary>
        public void StopScan()
        {
            MainSolution.GlobalVar.IDlastEvento = -1;
            MainSolution.GlobalVar.isSweepMode.UiVal = 0;
        }

        /// <summary>
        /// Turns sweep mode off and sets isSweepEnd before the save step, whatever the PanCP state.
        /// </summary>
        private void SweepEnd()
        {
            // sweep ended

            // 20210406 per non salvare doppia riga 
            MainSolution.GlobalVar.isSweepMode.UiVal = 0;


            MainSolution.GlobalVar.isSweepEnd = true;

            // While a PanCP measurement is running, nothing is saved and no sub-receiver pass
            // starts. Without an event (no session) the sweep is not saved.
            if (!MainSolution.GlobalVar.PanCPstart)
            {
                // The power and error vectors of the whole sweep are saved as they stand;
                // StartSubReceiver runs whether or not a save happened.
                if (MainSolution.GlobalVar.IDlastEvento > 0)
                    SaveOnTbAlllMisurazioni(GlobalPowerValues, VectorErr);
                // Parte Reseicver
                StartSubReceiver();
            }
        }

        /// <summary>
        /// Prepares the sub-receiver passes counted by NextSubScan. It saves the current center
        /// frequency and bandwidth index into the Old_ fields for EndSubReceiverScan and sets
        /// ScansioneSubReceiver. When refApp is "PM" there are no passes and the scan is closed at
        /// once.
        /// </summary>
        private void StartSubReceiver()
        {
            if (MainSolution.GlobalVar.refApp != "PM")
            {
                // 20210629 aggiunta scansione supreceiver span 1024 con banda 50 khz

                counterSubreceiver = 0;
                // A saved center of 0 or below is treated by EndSubReceiverScan as nothing saved,
                // so it would not be restored.
                Old_CenterFreqManual = MainSolution.GlobalVar.CenterFreqManual.UiVal;
                Old_BwFilterIdx = MainSolution.GlobalVar.BwFilterIdx.UiVal;
                ScansioneSubReceiver = true;
            }
            else
                CloseScan();
        }



        /// <summary>
        /// Builds SweepPointN frequencies in Hz, one in the middle of each equal bin between
        /// StartFrequencySweep and StopFrequencySweep; both are scaled by 1,000,000, so they are
        /// taken as MHz. Example: 380 to 381 with 40 points gives a bin of 25000 Hz and points
        /// 380,012,500, 380,037,500 … 380,987,500.
        /// </summary>
        private uint[] GenerateFreqTable()
        {
            uint[] table = new uint[MainSolution.GlobalVar.SweepPointN.UiVal];

            double FreqCenter = (MainSolution.GlobalVar.StopFrequencySweep.UiVal + MainSolution.GlobalVar.StartFrequencySweep.UiVal) / 2;
            double tmp = (MainSolution.GlobalVar.StopFrequencySweep.UiVal - MainSolution.GlobalVar.StartFrequencySweep.UiVal);
            double hzPoint = (tmp * 1000000) / MainSolution.GlobalVar.SweepPointN.UiVal;
            // The step is rounded to whole Hz, but the first point uses the unrounded half bin.
            // With a bin of 12345.6 Hz, point i sits 0.4 × i Hz away from its exact bin center.
            int roundpoint = Convert.ToInt32(Math.Floor(hzPoint + 0.5));
            double FreqStart = MainSolution.GlobalVar.StartFrequencySweep.UiVal * 1000000 + hzPoint / 2;

            for (int i = 0; i < MainSolution.GlobalVar.SweepPointN.UiVal; i++)
            {
                table[i] = Convert.ToUInt32(FreqStart + i * roundpoint);
            }

            // Sorting keeps the table ascending; the table is later searched by exact value
            // (FindIdxFromFreqTable) and walked by index (VerifySweepTab).
            Array.Sort(table);
            return table;
        }

        /// <summary>
        /// Builds the receiver slot table for a sweep with at most RxArrayLength slots, and sets
        /// PointerFreqTable to the next candidate that did not fit; VerifySweepTab picks it up as
        /// slots free. In CPsearch mode the candidates are the Frequencies whose power is above
        /// SogliaSweepMode; otherwise they are the user FreqList in order. foundCH reports whether
        /// any slot was filled. It then resets the neighbour rows and the per-slot decode and
        /// timeout arrays.
        /// </summary>
        private MainSolution.RxInfo GenerateFreqSweepTable(uint[] Frequencies, int RxArrayLength, ref bool foundCH)
        {
            int i;

            int len = RxArrayLength;

            foundCH = false;
            MainSolution.RxInfo tmp = null;
            int countMax = 0;

            if (MainSolution.GlobalVar.ModeSweepSearch == MainSolution.Sweep_Mode.CPsearch)
            {
                try
                {
                    // devo ridefinire la lunghezza del vettore e inzializzare per la prima volta
                    if (Frequencies.Length <= RxArrayLength)
                        len = Frequencies.Length;

                    tmp = new MainSolution.RxInfo(len);


                    // Threshold filtering only runs when there is one power value per frequency;
                    // with a length mismatch the first len frequencies are taken with no power
                    // test.
                    if (GlobalPowerValues.Length == Frequencies.Length)
                    {
                        for (i = 0; i < Frequencies.Length; i++)
                        {
                            if (GlobalPowerValues[i] > MainSolution.GlobalVar.SogliaSweepMode.UiVal)
                            {
                                // On break, i still points at the above-threshold frequency that
                                // found no slot, so it becomes the first one VerifySweepTab
                                // considers. Example: 3 slots and powers above threshold at 2, 5,
                                // 7 and 9 give slots 2, 5, 7 and PointerFreqTable 9. If the loop
                                // runs out, the pointer equals Frequencies.Length and the next
                                // VerifySweepTab reports the end.
                                if (countMax >= len)
                                    break;
                                tmp.tuningFreq[countMax] = Frequencies[i];
                                tmp.isActive[countMax] = 1;
                                countMax++;
                                foundCH = true;
                            }
                        }
                        PointerFreqTable = i;
                    }
                    else
                    {
                        for (i = 0; i < len; i++)
                        {
                            tmp.tuningFreq[i] = Frequencies[i];
                            tmp.isActive[i] = 1;
                            countMax++;
                            foundCH = true;
                        }
                        PointerFreqTable = i;
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and tmp is returned as far as it got; it is null only if
                    // the RxInfo constructor threw.
                    string txt = "fMain (GenerateFreqSweepTableA): " + ex.Message + "\n" + ex.StackTrace;
                    Log(txt, "Main");
                }
            }
            else // lista utente
            {
                // imposto la tabella di ricezioni con frequenze comprese in lista
                try
                {
                    // The same smaller-length rule is applied against the user list.
                    if (MainSolution.GlobalVar.FreqList.Length <= RxArrayLength)
                        len = MainSolution.GlobalVar.FreqList.Length;

                    tmp = new MainSolution.RxInfo(len);

                    for (i = 0; i < MainSolution.GlobalVar.FreqList.Length; i++)
                    {
                        if (countMax >= len)
                            break;
                        tmp.tuningFreq[countMax] = MainSolution.GlobalVar.FreqList[i];
                        tmp.isActive[countMax] = 1;
                        countMax++;
                        foundCH = true;
                    }
                    // Here i equals the number of list entries placed, so the pointer names the
                    // first entry still waiting for a slot.
                    PointerFreqTable = i;
                }
                catch (Exception ex)
                {
                    string txt = "fMain (GenerateFreqSweepTableB): " + ex.Message + "\n" + ex.StackTrace;
                    Log(txt, "Main");
                }
            }

            // These resets run in both modes and after a failure too. The neighbour rows are sized
            // by the frequency table, while the decode arrays and timers are sized by
            // RxArrayLength.
            GenerateTetraNeighSweep(Frequencies.Length);
            GenerateDecodedTetraCountSweep(RxArrayLength);
            // A new Stopwatch array holds null entries, so each slot's timer has to be assigned
            // before CheckDecodedTetraSweep reads IsRunning on it.
            MainSolution.GlobalVar.DecodedTetraTimeout = new System.Diagnostics.Stopwatch[RxArrayLength];
            MainSolution.GlobalVar.DecodedTetraTimeStarted = new bool[RxArrayLength];

            return tmp;
        }


        /// <summary>
        /// Creates one neighbour row per index, each reset to 32 zero entries by
        /// RemoveNeighboursGridSweep; zero marks an empty place for AddNeighboursGridSweep.
        /// </summary>
        private void GenerateTetraNeighSweep(int len)
        {
            MainSolution.GlobalVar.tetraNeighboursSweep = new uint[len][];

            for (int i = 0; i < MainSolution.GlobalVar.tetraNeighboursSweep.Length; i++)
            {
                RemoveNeighboursGridSweep(i);
            }
        }

        /// <summary>
        /// Gives every slot a decode count of 0 and a decoded flag of false, the state
        /// CheckDecodedTetraSweep treats as still waiting.
        /// </summary>
        private void GenerateDecodedTetraCountSweep(int len)
        {
            MainSolution.GlobalVar.DecodedTetraCountSweep = new int[len];
            Array.Clear(MainSolution.GlobalVar.DecodedTetraCountSweep, 0, MainSolution.GlobalVar.DecodedTetraCountSweep.Length);

            MainSolution.GlobalVar.DecodedTetraSweep = new bool[len];
            Array.Clear(MainSolution.GlobalVar.DecodedTetraSweep, 0, MainSolution.GlobalVar.DecodedTetraSweep.Length);
        }

        /// <summary>
        /// Polls the slots once. A slot is retired and refilled through VerifySweepTab when it has
        /// decoded (count above 0 and flag set, except while NeighboursSearch is on) or when its
        /// running timer has reached TimeoutSweepMode. goNextScan is only ever set to true here,
        /// when some slot got a new frequency; otherwise the caller's value survives. Returns true
        /// only when the candidates are used up and no slot is left active.
        /// </summary>
        private bool CheckDecodedTetraSweep(ref bool goNextScan)
        {
            bool IsLastFreq = false;
            bool EndSweep = false;
            bool found;

            // Looping to the shorter of the two arrays keeps the index valid in both.
            int rxLen = MainSolution.GlobalVar.DecodedTetraCountSweep.Length < MainSolution.GlobalVar.FreqSweepTable.isActive.Length ?
                MainSolution.GlobalVar.DecodedTetraCountSweep.Length : MainSolution.GlobalVar.FreqSweepTable.isActive.Length;

            try
            {
                for (int i = 0; i < rxLen; i++)
                {
                    // During a neighbours search a decoded slot is not retired by this branch,
                    // though the timeout branch below can still retire it.
                    if ((MainSolution.GlobalVar.DecodedTetraCountSweep[i] > 0 && MainSolution.GlobalVar.DecodedTetraSweep[i]) && !MainSolution.GlobalVar.NeighboursSearch)
                    {
                        found = VerifySweepTab(i, ref EndSweep);
                        if (found)
                            goNextScan = true;

                        // EndSweep is shared by all VerifySweepTab calls of this poll and only
                        // ever set to true, so once one slot finds no candidate, IsLastFreq stays
                        // set.
                        if (EndSweep)
                            IsLastFreq = true;
                    }
                    else if (MainSolution.GlobalVar.DecodedTetraTimeout[i].IsRunning && MainSolution.GlobalVar.DecodedTetraTimeout[i].ElapsedMilliseconds >= MainSolution.GlobalVar.TimeoutSweepMode.UiVal)
                    {
                        found = VerifySweepTab(i, ref EndSweep);
                        if (found)
                            goNextScan = true;

                        if (EndSweep)
                            IsLastFreq = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception stops the poll at that slot; slots already handled keep their
                // changes and the end test below still runs.
                string txt = "fMain (CheckDecodedTetraSweep): " + ex.Message + "\n" + ex.StackTrace;
                Log(txt, "Main");
            }
            // Example with 4 slots and no candidates left: when slot 0 decodes it is cleared and
            // IsLastFreq is set, but slots 1 to 3 are still active, so false is returned. The poll
            // that retires the last active slot finds no isActive != 0 and returns true.
            int IdxFr = Array.FindIndex(MainSolution.GlobalVar.FreqSweepTable.isActive, w => w != 0);
            if ((IdxFr < 0 && IsLastFreq) == true)
                return IsLastFreq;
            return false;
        }



        /// <summary>
        /// Retires slot idx (timer stopped; frequency, active flag, count and decoded flag cleared)
        /// and tries to load the next candidate into it from PointerFreqTable. Returns true when
        /// the slot was refilled. EndSweep is set when no candidate is left or anything throws, and
        /// the cleared slot then stays empty.
        /// </summary>
        private bool VerifySweepTab(int idx, ref bool EndSweep)
        {
            bool usedNextVal = false;
            bool found = false;
            try
            {
                MainSolution.GlobalVar.DecodedTetraTimeout[idx].Stop();
                MainSolution.GlobalVar.FreqSweepTable.isActive[idx] = 0;
                MainSolution.GlobalVar.FreqSweepTable.tuningFreq[idx] = 0;
                MainSolution.GlobalVar.DecodedTetraCountSweep[idx] = 0;
                MainSolution.GlobalVar.DecodedTetraSweep[idx] = false;

                if (MainSolution.GlobalVar.ModeSweepSearch == MainSolution.Sweep_Mode.CPsearch)
                {
                    // In CPsearch mode the pointer walks FreqTable and GlobalPowerValues is read
                    // at the same index, so the power vector has to be at least as long as
                    // FreqTable; a shorter one throws and ends the sweep through the catch.
                    if (PointerFreqTable >= MainSolution.GlobalVar.FreqTable.Length)
                        EndSweep = true;
                    else
                    {

                        // Entries at or below the threshold are skipped, and the pointer is left
                        // one past the entry used. Example: pointer 9 with the threshold first met
                        // at 11 gives the slot FreqTable[11] and leaves the pointer at 12.
                        while (!found && PointerFreqTable < MainSolution.GlobalVar.FreqTable.Length)
                        {
                            if (GlobalPowerValues[PointerFreqTable] > MainSolution.GlobalVar.SogliaSweepMode.UiVal)
                            {
                                MainSolution.GlobalVar.FreqSweepTable.tuningFreq[idx] = MainSolution.GlobalVar.FreqTable[PointerFreqTable];
                                MainSolution.GlobalVar.FreqSweepTable.isActive[idx] = 1;
                                MainSolution.GlobalVar.DecodedTetraTimeStarted[idx] = false;
                                usedNextVal = true;
                                PointerFreqTable += 1;
                                break;
                            }

                            PointerFreqTable += 1;
                        }

                        if (!usedNextVal)
                        { EndSweep = true; }
                    }

                }
                else // Lista utente
                {
                    // User-list mode takes the next entry with no power test.
                    if (PointerFreqTable >= MainSolution.GlobalVar.FreqList.Length)
                        EndSweep = true;
                    else
                    {
                        MainSolution.GlobalVar.FreqSweepTable.tuningFreq[idx] = MainSolution.GlobalVar.FreqList[PointerFreqTable];
                        MainSolution.GlobalVar.FreqSweepTable.isActive[idx] = 1;
                        MainSolution.GlobalVar.DecodedTetraTimeStarted[idx] = false;
                        usedNextVal = true;
                        PointerFreqTable += 1;
                    }
                }

            }
            catch (Exception ex)
            {
                EndSweep = true;
                string txt = "fMain (VerifySweepTab): " + ex.Message + "\n" + ex.StackTrace;
                Log(txt, "Main");
            }
            return usedNextVal;
        }


        /// <summary>
        /// Regenerates FreqTable from the current sweep settings and carries NET values over to
        /// frequencies present in both tables. The old table is copied first because UpdateNETtable
        /// needs the previous frequency order to find each value. Any exception is discarded,
        /// leaving the tables as they were at that step.
        /// </summary>
        private void ReclcTableFreq()
        {
            try
            {
                uint[] oldTable = new uint[MainSolution.GlobalVar.FreqTable.Length];
                Array.Copy(MainSolution.GlobalVar.FreqTable, oldTable, MainSolution.GlobalVar.FreqTable.Length);
                MainSolution.GlobalVar.FreqTable = GenerateFreqTable();
                UpdateNETtable(oldTable, MainSolution.GlobalVar.FreqTable);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a typed channel list into FreqList in Hz. Tokens are split at spaces, commas and
        /// semicolons, so consecutive separators give empty tokens, which go through
        /// ExtractNumFromString like any other. Order and duplicates are kept.
        /// </summary>
        public void DecodeListSweep(string liststr)
        {
            string result;
            List<uint> outsweephannellist = new List<uint>();
            try
            {
                // tolgo ogni simbolo diverso da numeri e ,;
                string[] words = liststr.Split(new char[] { ' ', ',', ';' });


                // convrto in Ch numeri e validi e calcolo eventuali Ch non validi nel range di freq center/span
                outsweephannellist.Clear();
                foreach (string val in words)
                {
                    if (MainSolution.GlobalVar.ExtractNumFromString(val, out result))
                    {
                        // Channel numbers go through UInt16, so a value above 65535 throws; this
                        // happens before FreqList is replaced, so the previous list is kept and
                        // only a log entry is written.
                        outsweephannellist.Add(Convert.ToUInt16(result));
                    }
                }
                uint[] tmpvect = outsweephannellist.ToArray();


                // array di frequenze
                MainSolution.GlobalVar.FreqList = new uint[tmpvect.Length];
                // Each channel is converted with ConvertCHtoFreqHz; a failure here leaves a new
                // FreqList whose remaining entries are 0.
                for (int i = 0; i < tmpvect.Length; i++)
                {
                    MainSolution.GlobalVar.FreqList[i] = MainSolution.GlobalVar.ConvertCHtoFreqHz((int)tmpvect[i]);
                }

            }
            catch (Exception ex)
            {
                string txt = "fMain (DecodeListSweep): " + ex.Message + "\n" + ex.StackTrace;
                Log(txt, "Main");
            }

        }

        /// <summary>
        /// Linear search for the first exact match, returning -1 when freq is absent;
        /// UpdateNETtable calls it once per new frequency.
        /// </summary>
        int FindIdxFromFreqTable(uint[] table, uint freq)
        {
            int idx = -1;

            for (int i = 0; i < table.Length; i++)
            {
                if (table[i] == freq)
                {
                    idx = i;
                    break;
                }
            }

            return idx;
        }

        /// <summary>
        /// Replaces NETtable with a zeroed array of the given length; the old array is dropped, not
        /// cleared in place.
        /// </summary>
        void ClearNETtable(int len)
        {
            MainSolution.GlobalVar.NETtable = new int[len];
            Array.Clear(MainSolution.GlobalVar.NETtable, 0, MainSolution.GlobalVar.NETtable.Length);
        }
        /// <summary>
        /// Maps NET values from the old frequency table to the new one by exact frequency;
        /// oldFreqTable must be the table NETtable currently matches. Example: old [100, 200, 300]
        /// with NET [5, 6, 7] and new [200, 300, 400] gives [6, 7, 0]. A frequency that is not
        /// found, or is found past the end of NETtable, gets 0.
        /// </summary>
        void UpdateNETtable(uint[] oldFreqTable, uint[] newFreqTable)
        {
            int index = -1;
            int[] newtable = new int[newFreqTable.Length];
            Array.Clear(newtable, 0, newtable.Length);

            for (int i = 0; i < newFreqTable.Length; i++)
            {
                index = FindIdxFromFreqTable(oldFreqTable, newFreqTable[i]);
                if (index >= 0 && (index < MainSolution.GlobalVar.NETtable.Length))
                {
                    newtable[i] = MainSolution.GlobalVar.NETtable[index];
                }
            }

            ClearNETtable(newtable.Length);
            Array.Copy(newtable, MainSolution.GlobalVar.NETtable, newtable.Length);
        }

        /// <summary>
        /// Maps a mobile country code to a two-letter tag for the listed codes; every other code, 0
        /// included, returns "-".
        /// </summary>
        string DecodeCodeMCC(uint mcc)
        {
            string retstring = "-";

            switch (mcc)        //  nazione
            {
                case 222:
                    retstring = "it";
                    break;
                case 232:
                    retstring = "at";
                    break;
                case 262:
                    retstring = "de";
                    break;
                case 208:
                    retstring = "fr";
                    break;
                case 238:
                    retstring = "dk";
                    break;
                case 219:
                    retstring = "hr";
                    break;
                case 204:
                    retstring = "nl";
                    break;
                case 293:
                    retstring = "si";
                    break;
                case 206:
                    retstring = "be";
                    break;
                case 244:
                    retstring = "fi";
                    break;
                case 242:
                    retstring = "no";
                    break;
                case 260:
                    retstring = "pl";
                    break;
                case 250:
                    retstring = "ru";
                    break;
                case 214:
                    retstring = "es";
                    break;
                case 240:
                    retstring = "se";
                    break;
                case 228:
                    retstring = "ch";
                    break;
                case 234:
                    retstring = "uk";
                    break;
            }

            return retstring;
        }



        /// <summary>
        /// Merges the neighbours reported in tetraInf into a text list. The old text is split at
        /// spaces and newlines with empty tokens removed; a text of one character or less is
        /// ignored. Each of the first _nadjCells main carriers is added as a decimal string if not
        /// already present. The list is then written with a space after each entry and a newline
        /// after every NeighListLengh entries; with NeighListLengh 3 and entries 10, 20, 30, 40 it
        /// gives "10 20 30 \n40 ".
        /// </summary>
        string CalculateNeighList(string oldneigh, MainSolution.TetraInfo tetraInf)
        {
            string retstr = "";
            List<string> neighlist;
            int riga = 0;
            try
            {
                neighlist = new List<string>();
                if (oldneigh.Length > 1)    // splitta vecchie
                {
                    neighlist = oldneigh.Split(new char[] { ' ', '\n' }).ToList<string>();
                    neighlist.RemoveAll(p => p == " ");
                    neighlist.RemoveAll(p => p == string.Empty);
                }

                riga = 0;
                // With no adjacent cells reported the result is empty, even when oldneigh held
                // entries.
                if (tetraInf.main._nadjCells != 0)
                {
                    // calcola nuove
                    for (uint i = 0; i < tetraInf.main._nadjCells; i++)
                    {
                        // verifica vettore stringhe neighlist per presenza vicino - se assente lo aggiunge
                        var currNeigh = tetraInf.neighbours._main_carrier[(int)i].ToString();
                        string trovato = neighlist.Find(item => item == currNeigh);
                        if (trovato == null)
                            neighlist.Add(currNeigh);
                    }

                    // riempimento neigh stringa
                    foreach (string s in neighlist)
                    {
                        retstr += s + " ";
                        riga += 1;
                        if (riga >= MainSolution.GlobalVar.NeighListLengh)
                        {
                            retstr += "\n";
                            riga = 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, a null oldneigh included, returns what retstr holds so far.
                string txt = e.Message;
            }

            return retstr;
        }
        /// <summary>
        /// Resets one row of tetraNeighboursManual to 32 zero entries; a bad index or a null array
        /// is caught and ignored.
        /// </summary>
        void RemoveNeighboursGrid(int tformIndex)
        {
            try
            {
                tetraNeighboursManual[tformIndex] = new uint[32];
            }
            catch (SystemException ex)
            {
                string txt = ex.Message;
            }
        }



        /// <summary>
        /// Adds the carriers of tf that are missing from sweep row rxIndex, each into the first
        /// zero place among the first _main_carrier.Length places. The row keeps its length, and a
        /// carrier is dropped when no zero place is left. A carrier value of 0 always matches an
        /// empty place, so it is never added. The row is written back only after the loop, so an
        /// exception leaves it unchanged.
        /// </summary>
        void AddNeighboursGridSweep(int rxIndex, MainSolution.TetraInfo tf)
        {
            try
            {
                if (tf.main._nadjCells != 0)
                {
                    var list = new List<uint>(MainSolution.GlobalVar.tetraNeighboursSweep[rxIndex]);

                    // 20220118 - verifica contenimento neigh chan in GlobalVar.tetraNeighboursSweep[rxIndex] senno la aggiunge all'interno 
                    for (int riga = 0; riga < tf.neighbours._main_carrier.Length; riga++)
                    {
                        // Every entry of _main_carrier is checked here, not only the first
                        // _nadjCells as in CalculateNeighList.
                        if (!list.Contains(tf.neighbours._main_carrier[riga]))
                        {
                            for (int riga2 = 0; riga2 < tf.neighbours._main_carrier.Length; riga2++)
                            {
                                // If _main_carrier is longer than the row, list[riga2] can run
                                // past the end and throw, ending the update with no change.
                                if (list[riga2] == 0)
                                {
                                    list[riga2] = tf.neighbours._main_carrier[riga];
                                    break;
                                }
                            }
                        }
                    }

                    MainSolution.GlobalVar.tetraNeighboursSweep[rxIndex] = list.ToArray();
                }
            }
            catch (SystemException ex)
            {
                string txt = ex.Message;
            }
        }

        /// <summary>
        /// Row rxIndex becomes 32 zero entries, the empty state that AddNeighboursGridSweep fills.
        /// </summary>
        void RemoveNeighboursGridSweep(int rxIndex)
        {
            try
            {
                MainSolution.GlobalVar.tetraNeighboursSweep[rxIndex] = new uint[32];
            }
            catch (SystemException ex)
            {
                string txt = ex.Message;
            }
        }

        /// <summary>
        /// Resets every power value to -200 and every error value to -1. VectorErr is indexed by
        /// GlobalPowerValues' length, so it must be at least as long. Nothing happens when
        /// GlobalPowerValues is null.
        /// </summary>
        public void InitGlobalPower()
        {
            if (GlobalPowerValues != null)
            {
                for (int i = 0; i < GlobalPowerValues.Length; i++)
                {
                    GlobalPowerValues[i] = -200; // valore noise
                    VectorErr[i] = -1;
                }
            }
        }
        #endregion

        #region --- PLOT ---

        /// <summary>
        /// Renders the spectrum plot into a w × h image with print colours, adds span and center
        /// frequency text, saves it to ImgPath and returns the bitmap. The on-screen plotter_scan
        /// itself is resized and recoloured for the capture. The finally block puts back its size,
        /// borders, date flag and colours and redraws it, whether or not the capture worked.
        /// Returns null when uc_M is null or when the failure came before the bitmap was created.
        /// </summary>
        public Bitmap GenerateGraphicsWithLabel(string ImgPath, System.Drawing.Imaging.ImageFormat fm, int w, int h)
        {
            Bitmap _bmp = null;

            if (uc_M == null)
                return _bmp;

            FastPlotter plotter = new FastPlotter();
            int Width_backup = uc_M.plotter_scan.Width;
            int Height_backup = uc_M.plotter_scan.Height;
            PloterColorInfo backupColorPlotter = BackupColorInfo(uc_M.plotter_scan);
            bool DisplayDateTimeFile = uc_M.plotter_scan.DisplayDateTime;
            int backupLabelBorder = uc_M.plotter_scan.LabelBorder;
            int backupBorderTop = uc_M.plotter_scan.BorderTop;

            try
            {
                // Move reference plytter
                plotter = uc_M.plotter_scan;
                // plotter now refers to the displayed control, so each setting below changes what
                // is on screen until the finally block restores it.
                plotter.BorderTop = 50;
                plotter.Width = w;
                plotter.Height = h;
                plotter.DisplayDateTime = true;
                plotter.LabelBorder = 10;
                SetPrintColors(plotter);
                // The CP line is recomputed with the plotter already at its export size, before
                // the grid is redrawn.
                CalculateCPLine(GlobalPowerValues.Length, plotter);

                plotter.RedrawGrid();
                plotter.Refresh();

                // get bitmap
                _bmp = new Bitmap(plotter.Width, plotter.Height);
                plotter.DrawToBitmap(_bmp, new Rectangle(0, 0, _bmp.Width, _bmp.Height));

                // Label positions use integer division: with w = 900 the span text starts at x =
                // 270 and the frequency text at x = 600, both 20 pixels above the bottom edge.
                System.Drawing.PointF L1_IN_START = new PointF(w / 3 - 30, h - 20);
                System.Drawing.PointF L1_IN_STOP = new PointF(2 * (w / 3), h - 20);

                using (Graphics g = Graphics.FromImage(_bmp))
                {
                    using (Font f = new Font("Arial", 10))
                    {
                        g.DrawString("Span:" + MainSolution.GlobalVar.GloabalSpan.UiVal.ToString() + "Hz", f, System.Drawing.Brushes.Blue, L1_IN_START);
                        g.DrawString("Freq:" + MainSolution.GlobalVar.CenterFreqManual.UiVal.ToString() + "MHz", f, System.Drawing.Brushes.Blue, L1_IN_STOP);
                    }
                }

                _bmp.Save(ImgPath, fm);
            }
            catch (Exception ex) // jic
            {
                string txt = ex.Message;
            }
            finally
            {
                uc_M.plotter_scan.BorderTop = backupBorderTop;
                uc_M.plotter_scan.Width = Width_backup;
                uc_M.plotter_scan.Height = Height_backup;
                uc_M.plotter_scan.DisplayDateTime = DisplayDateTimeFile;
                uc_M.plotter_scan.LabelBorder = backupLabelBorder;
                RestorePlotterColor(uc_M.plotter_scan, backupColorPlotter);
                uc_M.plotter_scan.RedrawGrid();
                uc_M.plotter_scan.Refresh();
            }

            return _bmp;
        }


        /// <summary>
        /// Same capture and restore as GenerateGraphicsWithLabel, without the span and frequency
        /// text.
        /// </summary>
        public Bitmap GenerateGraphics(string ImgPath, System.Drawing.Imaging.ImageFormat fm, int w, int h)
        {
            Bitmap _bmp = null;

            if (uc_M == null)
                return _bmp;

            FastPlotter plotter = new FastPlotter();
            int Width_backup = uc_M.plotter_scan.Width;
            int Height_backup = uc_M.plotter_scan.Height;
            PloterColorInfo backupColorPlotter = BackupColorInfo(uc_M.plotter_scan);
            bool DisplayDateTimeFile = uc_M.plotter_scan.DisplayDateTime;
            int backupLabelBorder = uc_M.plotter_scan.LabelBorder;
            int backupBorderTop = uc_M.plotter_scan.BorderTop;

            try
            {
                // Move reference plytter
                plotter = uc_M.plotter_scan;
                plotter.BorderTop = 50;
                plotter.Width = w;
                plotter.Height = h;
                plotter.DisplayDateTime = true;
                plotter.LabelBorder = 10;
                SetPrintColors(plotter);
                CalculateCPLine(GlobalPowerValues.Length, plotter);

                plotter.RedrawGrid();
                plotter.Refresh();

                // get bitmap
                _bmp = new Bitmap(plotter.Width, plotter.Height);
                plotter.DrawToBitmap(_bmp, new Rectangle(0, 0, _bmp.Width, _bmp.Height));


                _bmp.Save(ImgPath, fm);
            }
            catch (Exception ex) // jic
            {
                string txt = ex.Message;
            }
            finally
            {
                uc_M.plotter_scan.BorderTop = backupBorderTop;
                uc_M.plotter_scan.Width = Width_backup;
                uc_M.plotter_scan.Height = Height_backup;
                uc_M.plotter_scan.DisplayDateTime = DisplayDateTimeFile;
                uc_M.plotter_scan.LabelBorder = backupLabelBorder;
                RestorePlotterColor(uc_M.plotter_scan, backupColorPlotter);
                uc_M.plotter_scan.RedrawGrid();
                uc_M.plotter_scan.Refresh();
            }

            return _bmp;
        }

        /// <summary>
        /// Saves the polar plot of session IDloadSessione as an image. It draws a separate
        /// EvrivexPolarPlot copy, not the control on screen: the copy gets the relative mode, the
        /// dB range and a copy of VectorDBmulti, then print colours. Returns 0 on success and 1
        /// when uc_P is null or the capture throws; an exception from LoadPolarSession is not
        /// caught here.
        /// </summary>
        public int GeneratePolarGraphics(string ImgPath, System.Drawing.Imaging.ImageFormat fm, int dimx = -1)
        {
            if (uc_P == null)
                return 1;
            uc_P.LoadPolarSession(GlobalVar.IDloadSessione);

            try
            {



                // clone sul momento x visualizzazione in reale
                int backupBorderTop = uc_P.polarPlot.BorderTop;
                int Width_backup = uc_P.polarPlot.Width;
                int Height_backup = uc_P.polarPlot.Height;

                PloterColorInfo backupColorPlotter = BackupColorInfo(uc_P.polarPlot);

                bool DisplayDateTimeFile = uc_M.plotter_scan.DisplayDateTime;
                int backupLabelBorder = uc_M.plotter_scan.LabelBorder;


                EvrivexPolarPlot polarclone = new EvrivexPolarPlot();

                // imposto le dimensioni del grafico
                if (dimx > 0)
                {
                    // With dimx above 0, the copy and the bitmap are square at dimx × dimx;
                    // otherwise the bitmap takes the copy's own size after InitPlotDeg.
                    polarclone.Width = dimx;
                    polarclone.Height = dimx;
                }

                polarclone.BorderTop = 20;
                uc_P.InitPlotDeg(ref polarclone);

                // clone maxhold
                polarclone.RelativeGraph = uc_P.polarPlot.RelativeGraph;
                polarclone.Start_dB = uc_P.polarPlot.Start_dB;
                polarclone.Stop_dB = uc_P.polarPlot.Stop_dB;
                // Cloning gives the copy its own array of values, so later changes to the
                // displayed plot's array do not reach it.
                polarclone.VectorDBmulti = (double[,])uc_P.polarPlot.VectorDBmulti.Clone();

                SetPrintColors(polarclone);
                polarclone.Refresh();

                System.Drawing.Bitmap _bmp;

                if (dimx > 0)
                {
                    _bmp = new Bitmap(dimx, dimx);
                }
                else
                {
                    _bmp = new Bitmap(polarclone.Width, polarclone.Height);
                }
                polarclone.DrawToBitmap(_bmp, new Rectangle(0, 0, _bmp.Width, _bmp.Height));
                _bmp.Save(ImgPath, fm);

                // rirpistino label
                uc_P.polarPlot.BorderTop = backupBorderTop;
                uc_P.polarPlot.Width = Width_backup;
                uc_P.polarPlot.Height = Height_backup;
                RestorePlotterColor(uc_P.polarPlot, backupColorPlotter);
                uc_P.polarPlot.Refresh();

                return 0;
            }
            catch (Exception ex) // jic
            {
                string txt = ex.Message;
                return 1;
            }
        }


        /// <summary>
        /// The polar plot's label colour is kept in the RefLineColor field and no data colour is
        /// saved; RestorePlotterColor for EvrivexPolarPlot reads the same fields, so the two must
        /// stay paired.
        /// </summary>
        private PloterColorInfo BackupColorInfo(EvrivexPolarPlot plotter)
        {
            return new PloterColorInfo()
            {
                BkgColor = plotter.BackColor,
                GridColor = plotter.GridColor,
                RefLineColor = plotter.colorLabel,
                NoteColor = plotter.NoteColor
            };
        }

        /// <summary>
        /// Saves the five colours that SetPrintColors changes, so RestorePlotterColor can put each
        /// one back.
        /// </summary>
        private PloterColorInfo BackupColorInfo(FastPlotter plotter)
        {
            return new PloterColorInfo()
            {
                BkgColor = plotter.BkgColor,
                GridColor = plotter.GridColor,
                RefLineColor = plotter.RefLineColor,
                NoteColor = plotter.NoteColor,
                DataDrawColor1 = plotter.DataDrawColor,
            };
        }

        /// <summary>
        /// Print scheme: white background, gray grid and reference line, black notes and a blue
        /// trace.
        /// </summary>
        private void SetPrintColors(FastPlotter plotter)
        {
            plotter.BkgColor = Color.White;
            plotter.GridColor = Color.Gray;
            plotter.RefLineColor = Color.Gray;
            plotter.NoteColor = Color.Black;
            plotter.DataDrawColor = Color.Blue;
        }

        private void SetPrintColors(EvrivexPolarPlot plotter)
        {
            plotter.BackColor = Color.White;
            plotter.GridColor = Color.Black;
            plotter.colorLabel = Color.Black;
            plotter.NoteColor = Color.Black;
        }

        private void RestorePlotterColor(FastPlotter plotter, PloterColorInfo info)
        {
            plotter.BkgColor = info.BkgColor;
            plotter.GridColor = info.GridColor;
            plotter.RefLineColor = info.RefLineColor;
            plotter.NoteColor = info.NoteColor;
            plotter.DataDrawColor = info.DataDrawColor1;
        }

        private void RestorePlotterColor(EvrivexPolarPlot plotter, PloterColorInfo info)
        {
            plotter.BackColor = info.BkgColor;
            plotter.GridColor = info.GridColor;
            plotter.colorLabel = info.RefLineColor;
            plotter.NoteColor = info.NoteColor;
        }

        /// <summary>
        /// Fills one label and one span per zoom level. The last level is the full GloabalSpan and
        /// each earlier level halves it, and the factor 1/10000 gives kHz per tenth of the span.
        /// Example with span 1,024,000 and four levels: level 3 is "102.4kHz/div" and 1,024,000,
        /// and level 0 is "12.8kHz/div" and 128,000. PointDivSpan needs at least as many entries as
        /// PointDivLabel.
        /// </summary>
        public void ChangePlotParamsZoom()
        {
            for (int riga = 0; riga < MainSolution.GlobalVar.PointDivLabel.Length; riga++)
            {
                MainSolution.GlobalVar.PointDivLabel[riga] = (MainSolution.GlobalVar.GloabalSpan.UiVal * (1d / 10000d) / Math.Pow(2, MainSolution.GlobalVar.PointDivLabel.Length - 1 - riga)).ToString("0.##") + "kHz/div";
                MainSolution.GlobalVar.PointDivSpan[riga] = (int)(MainSolution.GlobalVar.GloabalSpan.UiVal / Math.Pow(2, MainSolution.GlobalVar.PointDivLabel.Length - 1 - riga));
            }
        }

        /// <summary>
        /// Maps a frequency linearly onto a point index of the displayed range, with
        /// PointDiv[SpectrumPoint] points across. The range is the zoom range when SpectrumPoint is
        /// below the last PointDiv entry and the full start/stop range otherwise. The cast
        /// truncates toward zero: range 100 to 101, 1024 points and freq 100.5 give 512. Any
        /// exception returns 0.
        /// </summary>
        public int FindIdxMk(double freq)
        {
            int idxMk = 0;

            try
            {
                if (MainSolution.GlobalVar.SpectrumPoint.UiVal < (MainSolution.GlobalVar.PointDiv.Length - 1))
                {
                    idxMk = (int)((freq - MainSolution.GlobalVar.StartFreqZoom) / (MainSolution.GlobalVar.StopFreqZoom - MainSolution.GlobalVar.StartFreqZoom) * MainSolution.GlobalVar.PointDiv[MainSolution.GlobalVar.SpectrumPoint.UiVal]);
                }
                else
                {
                    idxMk = (int)((freq - MainSolution.GlobalVar.StartFrequency.UiVal) / (MainSolution.GlobalVar.StopFrequency.UiVal - MainSolution.GlobalVar.StartFrequency.UiVal) * MainSolution.GlobalVar.PointDiv[MainSolution.GlobalVar.SpectrumPoint.UiVal]);
                }
            }
            catch (SystemException ex)
            {
                string txt = ex.Message;
            }
            return idxMk;
        }

        /// <summary>
        /// Frequency of a marker index, the inverse of FindIdxMk.
        /// </summary>
        public double FindFreqMk(int idxMk)
        {
            // Because FindIdxMk truncates, the round trip lands on the start of the point:
            // 100.5004 gives index 512, which maps back to 100.5 with the example range there.
            if (MainSolution.GlobalVar.SpectrumPoint.UiVal < (MainSolution.GlobalVar.PointDiv.Length - 1))
                return MainSolution.GlobalVar.StartFreqZoom + idxMk * (MainSolution.GlobalVar.StopFreqZoom - MainSolution.GlobalVar.StartFreqZoom) / MainSolution.GlobalVar.PointDiv[MainSolution.GlobalVar.SpectrumPoint.UiVal];
            return MainSolution.GlobalVar.StartFrequency.UiVal + idxMk * (MainSolution.GlobalVar.StopFrequency.UiVal - MainSolution.GlobalVar.StartFrequency.UiVal) / MainSolution.GlobalVar.PointDiv[MainSolution.GlobalVar.SpectrumPoint.UiVal];
        }
        #endregion

        #region --- WHILE ---


        /// <summary>
        /// Stores the number found in txt into sub-receiver slot idx. Text with no number leaves
        /// the slot unchanged, and a conversion error or a bad idx is discarded.
        /// </summary>
        public void GetFreqSubReceiver(string txt, int idx)
        {
            string result;

            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out result))
            {
                try
                {
                    double num = Convert.ToDouble(result);
                    double.TryParse(num.ToString(), out num);

                    MainSolution.GlobalVar.SubReciverUi.tuningFreq[idx] = num;

                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }

            }
        }



        /// <summary>
        /// Puts back a span and a center frequency, only while dllAcquisitionMode is 0 and
        /// OriginalSpan is above 0. The span goes first, then the TETRA info plot refresh when the
        /// manual decoder is on, then the center. The center is formatted with four decimals (5
        /// becomes "5.0000") and passed through ChangeCenterFreqForm like typed text.
        /// </summary>
        public void ReloadOldSet(int OriginalSpan, double OriginalFreq)
        {
            // 1,024 sono 4 cifre e non ho possibilità di centrare sulle freq
            try
            {
                if (MainSolution.GlobalVar.dllAcquisitionMode.UiVal == 0)
                {
                    if (OriginalSpan > 0)
                    {
                        ChangeSpanForm(OriginalSpan.ToString());
                        if (MainSolution.GlobalVar.EnableManualTetraDecoder)
                        {
                            RefreshTetraInfoPlot();
                        }

                        string txt = OriginalFreq.ToString("##0.0000");
                        ChangeCenterFreqForm(ref txt);
                    }
                    OriginalSpan = 0;
                    OriginalFreq = 0.0;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Applies a center frequency typed as text. Returns 1 when a number was found and handed
        /// on, and -1 when none was found or the conversion threw; the result of ChangeCenterFreq
        /// is not used. txt may come back rewritten with the center actually applied.
        /// </summary>
        public int ChangeCenterFreqForm(ref string txt)
        {
            int ret = 0;
            string result;

            //  Center
            if (MainSolution.GlobalVar.ExtractNumFromString(txt, out result))
            {
                try
                {
                    double num = Convert.ToDouble(result);
                    double.TryParse(num.ToString(), out num);
                    ret = 1;
                    ChangeCenterFreq(num, ref txt);
                    // Each enabled marker stays at its frequency, on the point it now falls on.
                    foreach (MainSolution.Marker mk in MainSolution.GlobalVar.markers) if (mk.Enabled) mk.FreqOCTAIdx.UiVal = FindIdxMk(mk.AbscissaValue);
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    ret = -1;
                }
            }
            else
                ret = -1;

            return ret;
        }

        /// <summary>
        /// Sets the manual center and runs CheckCenterManualFrequency and CheckStartStop_daCenter
        /// on it. It then rebuilds the sweep table and reinitialises the plots of uc_M and uc_A,
        /// flagging their labels for update. Returns 0, or -1 when any step throws, which also
        /// skips the remaining steps.
        /// </summary>
        private int ChangeCenterFreq(double val, ref string txt)
        {
            int ret = 0;
            try
            {
                MainSolution.GlobalVar.CenterFreqManual.UiVal = val;
                MainSolution.GlobalVar.CheckCenterManualFrequency();
                MainSolution.GlobalVar.CheckStartStop_daCenter();

                // visualizzo eventuali canali tetra possibili
                if (MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal] == 25000)
                {
                    MainSolution.GlobalVar.ConvertCh_to_Freq(0);    // visualizzazione eventuale canale tetra
                    // If the steps above moved the center away from the requested value, txt is
                    // replaced with the applied value so the caller's text matches it.
                    if (MainSolution.GlobalVar.CenterFreqManual.UiVal != val)   // visualizzazione correzione centerfreq
                    {
                        txt = MainSolution.GlobalVar.FormatCenterFreq(MainSolution.GlobalVar.CenterFreqManual.UiVal);
                    }

                    if (uc_S != null)
                    {
                        // uc_S, when present, receives TetraChannel after ConvertCh_to_Freq has
                        // run for the new center.
                        uc_S.SetChannelCenterForm(MainSolution.GlobalVar.TetraChannel.UiVal);
                    }
                }

                // 20211022 aggiorno tabella freq per sweep
                MainSolution.GlobalVar.SetNewSweepTable();

                if (uc_M != null)
                {
                    updatePlotlbl = true;
                    uc_M.InitPlotCb(false);
                }

                if (uc_A != null)
                {
                    updatePlotlbl_A = true;
                    uc_A.InitPlotCb(false, true);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ret = -1;
            }

            return ret;
        }

        #endregion

    }
}

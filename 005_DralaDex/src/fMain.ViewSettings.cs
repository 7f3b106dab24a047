/*
 * Applies view and measurement settings from the user interface and from a service form to the
 * shared GlobalVar state. After a value is stored, the code refreshes whichever plot controls
 * exist (uc_M, uc_A, uc_T). Bandwidth and span changes first store the new value, then re-check
 * start, stop and centre and rebuild the sweep table, and only then update labels, zoom and marker
 * indices. A timer refreshes the CPU usage label from performance counters and rebuilds marker
 * readouts from the current trace. Thread-aware setters run on the UI thread and can then re-run
 * the same change methods that the controls use. The service form reaches these methods through
 * one callback bundle.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using LorneVanDllInterface;
using MainSolution;
using System.Management;


namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Applies a bandwidth preset chosen by index. It returns 0 on success and -1 if any step
        /// throws; the exception message is only kept in a local. On the 25 kHz grid, the centre
        /// frequency and channel are written back into uc_S after the sweep is rebuilt, and the
        /// channel controls are shown. On any other grid those controls are hidden.
        /// </summary>
        public int ChangeCPbwForm(int idx)
        {
            int result = 0;
            try
            {
                // The index is stored before the sweep table is rebuilt, because
                // CheckStartStop_daCenter and SetNewSweepTable read the new bandwidth. On the 25
                // kHz grid the channel follows the centre first, as at start-up. An index outside
                // FilterBwPresetStep throws at that step lookup, before the sweep is rebuilt.
                GlobalVar.BwFilterIdx.UiVal = idx;
                GlobalVar.RefrechCPtable = true;
                if (GlobalVar.FilterBwPresetStep[idx] == 25000) GlobalVar.ConvertCh_to_Freq(0);

                GlobalVar.CheckStartStop_daCenter();
                GlobalVar.SetNewSweepTable();

                // Reads through BwFilterIdx.UiVal, which holds idx by now, so this test matches
                // the earlier one.
                if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000)
                {
                    SetFreqCenterFormCb(GlobalVar.FormatCenterFreq(GlobalVar.CenterFreqManual.UiVal), false, false);
                    SetChannelCenterForm(GlobalVar.TetraChannel.UiVal);
                    uc_S.lblchannel.Visible = true;
                    uc_S.numCH.Visible = true;
                    uc_S.checFreqCorr.Visible = true;
                    uc_S.btnCF.Visible = true;
                }
                else
                {
                    uc_S.lblchannel.Visible = false;
                    uc_S.numCH.Visible = false;
                    uc_S.checFreqCorr.Visible = false;
                    uc_S.btnCF.Visible = false;
                }
                // The plot is fully re-initialised after the uc_S controls change visibility. The
                // label flags below only mark the labels for a later update.
                ResizePANpanel();
                if (uc_M != null)
                {
                    updatePlotlbl = true;
                }
                if (uc_A != null) 
                {
                    updatePlotlbl_A = true;
                }
            }
            catch (Exception ex)
            {
                string sEx = ex.Message;
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Sets the span from free text. ExtractNumFromString pulls the digits out, and the method
        /// returns -1 if no number is found or if Convert.ToInt32 throws, for example on overflow.
        /// After the span is stored, the span list index, sweep table, division label, zoom window
        /// and marker point indices are refreshed in that order.
        /// </summary>
        public int ChangeSpanForm(string txt)
        {

            int result = 0;
            if (GlobalVar.ExtractNumFromString(txt, out string strRes))
            {
                try
                {
                    int span = Convert.ToInt32(strRes);
                    // Only these two exact values are widened by 25 kHz: 1000000 becomes 1025000
                    // and 5000000 becomes 5025000. Every other span is stored as given.
                    if (span == 1000000 || span == 5000000)
                        span += 25000;
                    GlobalVar.GloabalSpan.UiVal = span;

                    FoundSpanListIdx();

                    GlobalVar.CheckStartStop_daCenter();
                    GlobalVar.SetNewSweepTable();
                    if (uc_M != null)
                    {
                        updatePlotlbl = true;
                        uc_M.SetLblDivCb(GlobalVar.GloabalSpan.UiVal, GlobalVar.NDivX.UiVal);
                    }
                    if (uc_A != null) 
                    {
                        updatePlotlbl_A = true;
                    }
                   
                    GlobalVar.CheckSpanDLL(); 

                    RecalcZoomStartStop();
                    // Runs after the sweep table is rebuilt. Each enabled marker keeps its
                    // frequency (AbscissaValue), and FindIdxMk gives it a new point index.
                    foreach (Marker mk in GlobalVar.markers) if (mk.Enabled) mk.FreqOCTAIdx.UiVal = FindIdxMk(mk.AbscissaValue);

                    ResizePANpanel();
                }
                catch (Exception ex)
                {
                    string sEx = ex.Message;
                    result = -1;
                }
            }
            else
                result = -1;

            return result;
        }
        /// <summary>
        /// Does nothing when the main plot control does not exist. Otherwise it re-initialises that
        /// plot with the argument true.
        /// </summary>
        private void ResizePANpanel()
        {
            if (uc_M == null)
                return;

            uc_M.InitPlotCb(true);
        }
        /// <summary>
        /// Works out the zoomed start and stop frequencies. It runs only while SpectrumPoint is
        /// below the last index of PointDiv. Any exception, such as a zero SweepPointN, is
        /// swallowed and leaves StartFreqZoom and StopFreqZoom unchanged.
        /// </summary>
        private void RecalcZoomStartStop()
        {
            try
            {
                if (GlobalVar.SpectrumPoint.UiVal < GlobalVar.PointDiv.Length - 1)
                {
                    //calcolo substart e substop
                    int subStart, subStop;
                    int substartR;
                    // Maps the distance of CwStopPointIdx from the end of the sweep onto a
                    // 2048-point scale. Example: SweepPointN 1000 and CwStopPointIdx 750 give (250
                    // * 2048) / 1000 = 512.
                    substartR = (GlobalVar.SweepPointN.UiVal - CwStopPointIdx.UiVal) * 2048 / GlobalVar.SweepPointN.UiVal;
                    // Centres a window PointDiv[SpectrumPoint] wide on substartR. With width 256,
                    // substartR 512 gives 384..640. If the window would pass PointDiv[3], it is
                    // pinned to end there. If substartR is within half a width of zero, the window
                    // starts at 0 instead.
                    if (substartR > GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2)
                    {
                        subStart = substartR - GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2;
                        subStop = substartR + GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2;
                        if (subStop >= GlobalVar.PointDiv[3])
                        {
                            subStop = GlobalVar.PointDiv[3];
                            subStart = GlobalVar.PointDiv[3] - GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
                        }
                    }
                    else
                    {
                        subStart = 0;
                        subStop = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
                    }

                    // Span divided by PointDiv[3] is the span per point. Scaled by 1e-6, it turns
                    // point offsets into offsets added to StartFrequency.
                    double mhzforpnt = GlobalVar.GloabalSpan.UiVal / GlobalVar.PointDiv[3];
                    GlobalVar.StartFreqZoom = GlobalVar.StartFrequency.UiVal + subStart * (mhzforpnt * 1e-6);
                    GlobalVar.StopFreqZoom = GlobalVar.StartFrequency.UiVal + subStop * (mhzforpnt * 1e-6);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Looks for an exact double match in dBPerDiv_list. The first match sets dBPerDivIdx and
        /// returns true. With no match, the index is left as it was and the method returns false.
        /// </summary>
        private bool SearchInDBPerDivArray(double dBPerDiv)
        {
            double[] arDBc = GlobalVar.dBPerDiv_list;
            for (int indx = 0; indx < arDBc.Length; indx++)
            {
                if (dBPerDiv == arDBc[indx])
                {
                    GlobalVar.dBPerDivIdx.UiVal = indx;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The plots are redrawn only when the value is one of the listed dB-per-division steps.
        /// Any other value changes nothing.
        /// </summary>
        public void SetDbDivPlotter(double ppd)
        {
            if (SearchInDBPerDivArray(ppd))
            {
                if (uc_M != null)
                    uc_M.InitPlotCb(false);
                if (uc_A != null)
                {
                    uc_A.InitPlotCb(false, false);
                    uc_A.InitPlotHystoryCb();
                }
            }
        }

        /// <summary>
        /// Switches culture with the window state. It also enforces a minimum size of 1070 x 850.
        /// Assigning Size here raises Resize again, so one dimension is corrected per pass. The
        /// plot is re-initialised only on a pass where both dimensions already meet the minimum.
        /// </summary>
        private void fMain_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                ResetEnUsCulture();                
            else
            {
                SetEnUsCulture();

                if (Size.Width < 1070)
                    Size = new Size(1070, Size.Height);
                else if (Size.Height < 850)
                    Size = new Size(Size.Width, 850);
                else
                {
                    ResizePANpanel();
                }
            }

            // The maximised state is recorded on every resize, including the passes that only
            // corrected the size.
            if (WindowState == FormWindowState.Maximized)
            {
                GlobalVar.fMainMaximized = true;
            }
            else
            {
                GlobalVar.fMainMaximized = false;
            }

        }
        /// <summary>
        /// Stores the reference level and redraws the existing plots with a non-full
        /// re-initialisation.
        /// </summary>
        public void SetRefLev(int lev)
        {
            GlobalVar.RefLevel.UiVal = lev;
            if (uc_M != null)
                uc_M.InitPlotCb(false);
            if (uc_A != null)
                uc_A.InitPlotCb(false, false);
        }

        /// <summary>
        /// Changes the horizontal division count. The uc_M division label is recomputed from the
        /// current span before the plots are redrawn. ResizePANpanel then runs a full
        /// re-initialisation of uc_M.
        /// </summary>
        public void SetNDiv(int pos)
        {
            GlobalVar.NDivX.UiVal = pos;
            if (uc_M != null)
                uc_M.SetLblDivCb(GlobalVar.GloabalSpan.UiVal, GlobalVar.NDivX.UiVal);
            if (uc_M != null)
                uc_M.InitPlotCb(false);
            if (uc_A != null)
                uc_A.InitPlotCb(false, false);
            ResizePANpanel();
        }

        /// <summary>
        /// The vertical division count changes plot layout, so both plots get the full
        /// re-initialisation form (true).
        /// </summary>
        public void SetNDivY(int pos)
        {
            GlobalVar.NDivY.UiVal = pos;
            if (uc_M != null)
                uc_M.InitPlotCb(true);
            if (uc_A != null)
                uc_A.InitPlotCb(true, true);
        }

        /// <summary>
        /// Only stores the value. No plot is redrawn here.
        /// </summary>
        public void SetSPC_WTF(int val)
        {
            GlobalVar.PlotPercentuale.UiVal = val;
        }

        /// <summary>
        /// The int is cast straight to CP_View, with no range check, so any int value is stored.
        /// </summary>
        public void SetCPmodeView(int val)
        {
            GlobalVar.CP_ModeView = (CP_View)val;
            if (uc_M != null)
                uc_M.InitPlotCb(false);
            if (uc_A != null)
                uc_A.InitPlotCb(false, false);
        }

        /// <summary>
        /// The colour table is loaded before the re-initialisation so that the redraw uses the new
        /// colour index.
        /// </summary>
        public void SetCPColor(int idx)
        {
            GlobalVar.CPColor.UiVal = idx;
            if (uc_M != null)
            {
                uc_M.LoadColorCP();
                uc_M.InitPlotCb(false);
            }
            if (uc_A != null)
            {
                uc_A.LoadColorCP();
                uc_A.InitPlotCb(false,true);
            }
        }

        /// <summary>
        /// Stores both hold switches and redraws. It returns 0 in every case.
        /// </summary>
        public int SetMaxMinHold(bool minhold, bool maxhold)
        {
            GlobalVar.EnMinHold = minhold;
            GlobalVar.EnMaxHold = maxhold;
            if (uc_M != null)
                uc_M.InitPlotCb(false);
            if (uc_A != null)
                uc_A.InitPlotCb(false, false);
            return 0;
        }

        /// <summary>
        /// Type 0 requests a min-hold reset. Any other value requests a max-hold reset. This method
        /// only raises the flag and resets nothing itself.
        /// </summary>
        public int ResetMinMaxHold(int type)
        {
            if (type == 0)
                ResetMinHoldFlag_Demod = true;
            else
                ResetMaxHoldFlag_Demod = true;
            return 0;
        }

        /// <summary>
        /// Enables, disables or selects one marker. Disabling clears its flags and deselects all
        /// markers. It then selects the lowest-numbered other enabled marker among the first eight.
        /// If none is enabled, no marker is selected and SelectedMarker keeps its old value. An
        /// out-of-range markerNumber throws.
        /// </summary>
        public void SetMKenable(bool en, bool sel, int markerNumber)
        {
            if (!en)
            {
                GlobalVar.markers[markerNumber].Enabled = false;
                GlobalVar.markers[markerNumber].Selected = false;
                GlobalVar.DeselectAllMarkers();
                for (int idx = 0; idx < 8; idx++)
                {
                    if (idx != markerNumber && GlobalVar.markers[idx].Enabled)
                    {
                        GlobalVar.markers[idx].Selected = true;
                        GlobalVar.SelectedMarker = idx;
                        break;
                    }
                }
            }
            else
            {
                // A marker being enabled is put on the point of its frequency.
                if (!GlobalVar.markers[markerNumber].Enabled) GlobalVar.markers[markerNumber].FreqOCTAIdx.UiVal = FindIdxMk(GlobalVar.markers[markerNumber].AbscissaValue);
                // Without sel, the marker is enabled and the current selection is left alone. With
                // sel, it becomes the single selected marker.
                if (!sel)
                {
                    GlobalVar.markers[markerNumber].Enabled = true;
                }
                else
                {
                    GlobalVar.DeselectAllMarkers();
                    GlobalVar.markers[markerNumber].Selected = true;
                    GlobalVar.markers[markerNumber].Enabled = true;
                    GlobalVar.SelectedMarker = markerNumber;
                }

            }
        }
        /// <summary>
        /// bddiv is truncated to an int and stored as the per-division index for the TETRA plot.
        /// The TETRA and analysis plotters are then rebuilt if they exist.
        /// </summary>
        public void SetPlotTetra(double reflev, double refpos, double bddiv)
        {
            GlobalVar.PointPerDivIdxTetra.UiVal = (int)bddiv;
            GlobalVar.RefLevelTetra.UiVal = reflev;
            if (uc_T != null)
                uc_T.InitAllPlotterTetra();
            if (uc_A != null)
                uc_A.InitAllPlotterAnalyze();
        }

        /// <summary>
        /// The history maximum level is truncated to an int before it is stored.
        /// </summary>
        public void SetPlotVERHistory(double reflev)
        {
            GlobalVar.PointMaxLevHistory.UiVal = (int)reflev;
            if (uc_A != null)
                uc_A.InitPlotHystory();
        }

        /// <summary>
        /// On each tick, updates the CPU label and, while the main plot exists, the marker
        /// readouts. A SystemException is swallowed so the next tick runs as usual. Other exception
        /// types are not caught here.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                GetCpuLoad();
                if (uc_M != null)
                    SetMksInMainLoop();
            }
            catch (SystemException ex)
            {
                string sEx = ex.Message;
            }
        }


        /// <summary>
        /// For each of the first eight markers that is enabled or selected, reads the current trace
        /// value at its point index into Real. When max hold is on and its array exists, it also
        /// reads the max-hold value into Imag. It then rebuilds the display text. A marker whose
        /// index falls outside Ydata keeps its old values and text.
        /// </summary>
        private void SetMksInMainLoop()
        {
            for (int idx = 0; idx < 8; idx++)
            {
                if (GlobalVar.markers[idx].Selected || GlobalVar.markers[idx].Enabled)
                {
                    if (GlobalVar.markers[idx].FreqOCTAIdx.UiVal >= 0 && GlobalVar.markers[idx].FreqOCTAIdx.UiVal < uc_M.plotter_scan.Ydata.Length)
                    {
                        GlobalVar.markers[idx].OrdinateValue.Real = uc_M.plotter_scan.Ydata[GlobalVar.markers[idx].FreqOCTAIdx.UiVal];
                        if (GlobalVar.EnMaxHold)
                            if (uc_M.plotter_scan.YdataMaxH != null)
                                GlobalVar.markers[idx].OrdinateValue.Imag = uc_M.plotter_scan.YdataMaxH[GlobalVar.markers[idx].FreqOCTAIdx.UiVal];

                        GlobalVar.markers[idx].DisplayString = GenerateMkString(idx);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the marker readout. Markers are shown one-based, so index 0 reads "Mk1". A
        /// selected marker at index 2 or above gets a "* Mk" prefix, while markers 0 and 1 get a
        /// trailing " *". Field widths pad to the right width but do not cut longer text.
        /// </summary>
        private string GenerateMkString(int MkIdx)
        {
            string str = "";
            Marker mk = GlobalVar.markers[MkIdx];
            string selIndex = "Mk";
            double delta = 0;
            if (MkIdx >= 2 && GlobalVar.markers[MkIdx].Selected)
                selIndex = "* Mk";

            // Delta mode applies to any marker except marker 0 and shows the absolute level
            // difference from marker 0. Example: marker 0 at -40 and this marker at -55 give D:
            // 15.
            if (GlobalVar.markers[MkIdx].DeltaEnable && MkIdx != 0)
            {
                delta = Math.Abs(GlobalVar.markers[0].OrdinateValue.Real - mk.OrdinateValue.Real);
                str = string.Format("{0,3}{1,1} {2,11} {3,8} D:{4,8}", selIndex, (MkIdx + 1).ToString(), GlobalVar.FormatMkFreqString(mk.AbscissaValue), GlobalVar.FormatMkMeasString((mk.OrdinateValue.Real), mk.OrdinateUnit), GlobalVar.FormatMkMeasString(delta, mk.OrdinateUnit));
            }
            else
            {
                // On the 25 kHz grid, the readout adds the channel from CalculateChannel. When max
                // hold is on, it also adds the max-hold level kept in Imag.
                if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000)
                {
                    if (GlobalVar.EnMaxHold)
                    {
                        str = string.Format("{0,3}{1,1} {2,11} (ch:{3,4}) {4,8} MaxH {5,8}", selIndex, (MkIdx + 1).ToString(), GlobalVar.FormatMkFreqString(mk.AbscissaValue),
                            GlobalVar.CalculateChannel(mk.AbscissaValue),
                            GlobalVar.FormatMkMeasString((mk.OrdinateValue.Real), mk.OrdinateUnit),
                            GlobalVar.FormatMkMeasString((mk.OrdinateValue.Imag), mk.OrdinateUnit));
                    }
                    else 
                    {
                        str = string.Format("{0,3}{1,1} {2,11} (ch:{3,4}) {4,8}", selIndex, (MkIdx + 1).ToString(), GlobalVar.FormatMkFreqString(mk.AbscissaValue),
                            GlobalVar.CalculateChannel(mk.AbscissaValue),
                            GlobalVar.FormatMkMeasString((mk.OrdinateValue.Real), mk.OrdinateUnit));
                    }
                }
                else
                {
                    str = string.Format("{0,3}{1,1} {2,11} {3,8} ", selIndex, (MkIdx + 1).ToString(), GlobalVar.FormatMkFreqString(mk.AbscissaValue),
                        GlobalVar.FormatMkMeasString((mk.OrdinateValue.Real), mk.OrdinateUnit));
                }

            }
            if (MkIdx < 2 && GlobalVar.markers[MkIdx].Selected)
                str += " *";
            return str;
        }

        /// <summary>
        /// Adds two caption lines. When no antenna is selected (IDantennaSelected 0 or below),
        /// values becomes a single "NOT SELECTED" text with no per-line entries.
        /// </summary>
        public void AntennaInformationLabel(ref string captions, ref string values)
        {
            captions += Traduci("Antenna", "key_0100") + "\n";
            captions += Traduci("Type", "key_0101") + "\n";
            // captions is appended to, while values is overwritten, so the caller's values content is
            // replaced. The third line ends with ": " and nothing after it when antenna factors
            // are enabled.
            if (GlobalVar.IDantennaSelected > 0)
            {
                values = ": " + GlobalVar.AntennaName + "\n";
                values += ": ";
                if (GlobalVar.AntennaOmni)
                    values += Traduci("Omni Antenna", "key_0001") + "\n";
                else
                    values += Traduci("Directional Antenna", "key_0003") + "\n";
                values += ": ";
                if (!GlobalVar.EnableAntennaFact)
                {
                    values += Traduci("NOT ENABLED", "msg_0004");
                }
            }
            else
                values = Traduci("NOT SELECTED", "msg_0005");
        }
        /// <summary>
        /// Adds six caption lines, each paired in order with one values line. In demo mode, a
        /// seventh caption line is added that has no value.
        /// </summary>
        public void ProjectInformationLabel(ref string captions, ref string values)
        {
            string prj = ": ";
            captions += Traduci("Project", "Project") + "\n";
            captions += Traduci("Place", "lbl_0103") + "\n";
            captions += Traduci("Level", "msg_0016") + "\n";
            captions += Traduci("Company", "lbl_0104") + "\n";
            captions += Traduci("Operator", "lbl_0105") + "\n";
            captions += Traduci("Note", "lbl_0106");

            if (!GlobalVar.UseHW)
                captions += "\nDemo mode.";
            // values is appended only when a session is loaded. With no session the values column
            // stays as the caller passed it.
            if (GlobalVar.IDloadSessione > 0)
            {
                values += prj + GlobalVar.prj_name + "\n";
                values += prj + GlobalVar.prj_place + "\n";
                values += prj + GlobalVar.session_level + "\n";
                values += prj + GlobalVar.prj_company + "\n";
                values += prj + GlobalVar.prj_operator + "\n";
                values += prj + GlobalVar.prj_note;
            }
        }

        /// <summary>
        /// Finds the "Process" counter instance whose "ID Process" raw value equals this process
        /// id. It opens and disposes one counter per instance and stops at the first match. It
        /// returns an empty string if none matches.
        /// </summary>
        private string GetProcInstName()
        {

            int pid = Process.GetCurrentProcess().Id;
            string instanceName = "";
            PerformanceCounterCategory cat = new PerformanceCounterCategory("Process");
            string[] instances = cat.GetInstanceNames();
            foreach (string instance in instances)
            {
                using (PerformanceCounter cnt = new PerformanceCounter("Process", "ID Process", instance, true))
                {
                    if ((int)cnt.RawValue == pid)
                    {
                        instanceName = instance;
                        break;
                    }
                }
            }
            return instanceName;
        }

        /// <summary>
        /// Tries instance names for this process in order and stops at the first whose "ID Process"
        /// counter equals the pid. Example for name N and pid 1234: N, N_1234, N#1, N#2, N#3. Names
        /// whose counters throw are skipped. If none matches, the loop resets the name before
        /// breaking, so the plain process name is returned. It returns null only if reading the
        /// name or the pid throws.
        /// </summary>
        string ObtainProcessName()
        {

            string processName;
            string procInstName = null;
            int pid;
            bool found = true;
            int position = 0;
            int maxDuplicateCount = 4;

            try
            {
                processName = Process.GetCurrentProcess().ProcessName;
            }
            catch (Exception)
            {
                return null;
            }
            try
            {
                pid = Process.GetCurrentProcess().Id;
            }
            catch (Exception)
            {
                return null;
            }
            while (found)
            {
                procInstName = processName;
                // At position 5 the candidate has just been reset to the plain process name, so
                // that name is what gets returned.
                if (position > maxDuplicateCount)
                {
                    break;
                }

                if (1 == position)
                {
                    procInstName = string.Format("{0}_{1}", processName, pid);
                }
                else if (position > 1)
                {
                    procInstName = string.Format("{0}#{1}", processName, position - 1);
                }

                try
                {
                    PerformanceCounter process = new PerformanceCounter("Process", "ID Process", procInstName);
                    if (pid == (int)process.NextValue())
                    {
                        found = false;
                    }
                }
                catch (Exception)
                {
                }
                position++;
            }
            return procInstName;
        }

        /// <summary>
        /// Sets up the per-process and total CPU counters. If the "Processor" category or its "%
        /// Processor Time" counter is absent, it returns silently and PerfCounterOk keeps its old
        /// value. Any exception shows a message box and sets PerfCounterOk to false, so GetCpuLoad
        /// blanks the label.
        /// </summary>
        private void InitProcessCounter()
        {

            try
            {
                if (!PerformanceCounterCategory.Exists("Processor"))
                {
                    return;
                }
                if (!PerformanceCounterCategory.CounterExists("% Processor Time", "Processor"))
                {
                    return;
                }
                CoreCount = Environment.ProcessorCount;
                VNACpuCounter = new PerformanceCounter("Process", "% Processor Time", ObtainProcessName());
                TotalCpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                PerfCounterOk = true;
            }
            catch (Exception ex)
            {
                string sEx = string.Format("Init perfomance counter error:\n{0}\n\nCPU usage not available.", ex.Message);
                MessageBox.Show(sEx, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PerfCounterOk = false;
            }
        }

        /// <summary>
        /// Shows "CPU: process/total". The process counter spans every core, so it is divided by
        /// CoreCount to match the total scale. Example: 150 on 4 cores shows 37.5%. The first
        /// NextValue of a rate counter returns 0, so the first tick shows 0.0%. Any exception
        /// leaves the label unchanged.
        /// </summary>
        private void GetCpuLoad()
        {
            try
            {
                if (PerfCounterOk)
                {
                    string totalC = TotalCpuCounter.NextValue().ToString("##0.0") + "%";
                    string vnaC =(VNACpuCounter.NextValue() / CoreCount).ToString("##0.0") + "%";
                    tStripCPU.Text = string.Format("CPU: {0}/{1}", vnaC, totalC);
                }
                else
                {
                    tStripCPU.Text = "";
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses uc_M.lblCHstart to pick the thread. From another thread, BeginInvoke queues the
        /// work and returns before it runs. This method reads uc_M without a null check.
        /// </summary>
        private void CalculateChStart_ChStopDelegate(int powerChlen)
        {
            if (uc_M.lblCHstart.InvokeRequired)
            {
                uc_M.lblCHstart.BeginInvoke(new MethodInvoker(() => { CalculateChStart_ChStop(powerChlen); }));
            }
            else
            {
                CalculateChStart_ChStop(powerChlen);
            }
        }
        /// <summary>
        /// These delegate types match the setter methods below, so each setter can pass itself to
        /// Invoke with the same arguments.
        /// </summary>
        public delegate void SetIntValueDelegate(int value);
        public delegate void SetNumValueDelegate(int value);
        public delegate void SetSpanValueDelegate(string txt);
        public delegate void SetTxtAndUpdateDelegate(string txt, bool update);
        public delegate void SetTxtAndUpdateCalibDelegate(string txt,bool update, bool updateMk0forCalibration);
        public delegate void SetIdxAndUpdateDelegate(int idx, bool update);
        /// <summary>
        /// Writes span text into the analysis control's combo. From a non-UI thread, it calls
        /// itself again through the form's synchronous Invoke. Any exception from Invoke is
        /// ignored, and the text then stays unchanged.
        /// </summary>
        public void SetSpanValueCb(string value)
        {

            if (uc_A == null)
                return;
            if (uc_A.comboSpan.InvokeRequired)
            {
                SetSpanValueDelegate r = new SetSpanValueDelegate(SetSpanValueCb);
                try
                {
                    Invoke(r, new object[] { value });
                }
                catch (Exception)
                {
                }

            }
            else
            {
                uc_A.comboSpan.Text = value;
                uc_A.comboSpan.Refresh();
            }

        }
        /// <summary>
        /// Does the same as the uc_A setter above, but targets the main view's span combo.
        /// </summary>
        public void SetSpanValueSCb(string value)
        {

            if (uc_M == null)
                return;
            if (uc_M.comboSpan.InvokeRequired)
            {
                SetSpanValueDelegate r = new SetSpanValueDelegate(SetSpanValueSCb);
                try
                {
                    Invoke(r, new object[] { value });
                }
                catch (Exception)
                {

                }

            }
            else
            {
                uc_M.comboSpan.Text = value;
                uc_M.comboSpan.Refresh();
            }

        }

        /// <summary>
        /// Sets the channel number shown in uc_S on the UI thread. It does nothing when uc_S does
        /// not exist, and exceptions from Invoke are ignored.
        /// </summary>
        public void SetChannelCenterForm(int value)
        {
            if (uc_S == null)
                return;
            if (uc_S.numCH.InvokeRequired)
            {
                SetNumValueDelegate r = new SetNumValueDelegate(SetChannelCenterForm);
                try
                {
                    Invoke(r, new object[] { value });
                }
                catch (Exception)
                {

                }

            }
            else
            {
                uc_S.numCH.Value = value;
                uc_S.numCH.Refresh();
            }
        }
        /// <summary>
        /// Shows a centre frequency in uc_S. With update, it also applies the text through
        /// ChangeCenterFreqForm, which takes the text by ref and may rewrite it, and then shows the
        /// rewritten text. If that call returns 1 and the calibration flag is set, marker 0 moves
        /// to the new centre along with its point index.
        /// </summary>
        public void SetFreqCenterFormCb(string str, bool update, bool updateMk0forCalibration)
        {
            if (uc_S == null)
                return;
            if (uc_S.txtFreq.InvokeRequired)
            {
                SetTxtAndUpdateCalibDelegate r = new SetTxtAndUpdateCalibDelegate(SetFreqCenterFormCb);
                try
                {
                    Invoke(r, new object[] { str, update, updateMk0forCalibration });
                }
                catch (Exception)
                {

                }

            }
            else
            {
                uc_S.txtFreq.Text = str;
                uc_S.txtFreq.Refresh();
                if (update)
                {
                    string txt = uc_S.txtFreq.Text;
                    int val = ChangeCenterFreqForm(ref txt);
                    if (val == 1 && updateMk0forCalibration)
                    {
                        GlobalVar.markers[0].AbscissaValue = GlobalVar.CenterFreqManual.UiVal;
                        GlobalVar.markers[0].FreqOCTAIdx.UiVal = FindIdxMk(GlobalVar.CenterFreqManual.UiVal);
                    }

                    uc_S.txtFreq.Text = txt;
                    uc_S.txtFreq.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows span text in uc_S. With update, it applies that text through ChangeSpanForm, so
        /// the 25 kHz widening and sweep rebuild happen there. The -1 result from ChangeSpanForm is
        /// not checked.
        /// </summary>
        public void SetSpanFormCb(string str, bool update)
        {
            if (uc_S == null)
                return;
            if (uc_S.comboSpan.InvokeRequired)
            {
                SetTxtAndUpdateDelegate r = new SetTxtAndUpdateDelegate(SetSpanFormCb);
                try
                {
                    Invoke(r, new object[] { str, update });
                }
                catch (Exception)
                {

                }

            }
            else
            {
                uc_S.comboSpan.Text = str;
                uc_S.comboSpan.Refresh();
                if (update)
                {
                    ChangeSpanForm(uc_S.comboSpan.Text);
                }
            }
        }

        /// <summary>
        /// Selects a bandwidth preset in uc_S. With update, it applies the index as read back from
        /// the combo, through ChangeCPbwForm.
        /// </summary>
        public void SetCPbwFormCb(int idx, bool update)
        {
            if (uc_S == null)
                return;
            if (uc_S.comboCPbw.InvokeRequired)
            {
                SetIdxAndUpdateDelegate r = new SetIdxAndUpdateDelegate(SetCPbwFormCb);
                try
                {
                    Invoke(r, new object[] { idx, update });
                }
                catch (Exception)
                {

                }

            }
            else
            {
                uc_S.comboCPbw.SelectedIndex = idx;
                uc_S.comboCPbw.Refresh();
                if (update)
                {
                    ChangeCPbwForm(uc_S.comboCPbw.SelectedIndex);
                }
            }
        }

        #region ClockCalibration

        /// <summary>
        /// Replaces GlobalVar.FrontendWork with a new group filled in order from
        /// defaultFrontEndTable, then applies the default front-end preset.
        /// </summary>
        private void InitFrontEndWorkClass()
        {
            GlobalVar.FrontendWork = new FrontEndgroup();
            if (defaultFrontEndTable.Length != 0)
            {
                foreach(var obj in defaultFrontEndTable)
                {
                    GlobalVar.FrontendWork.Add(obj);
                }
            }
            GlobalVar.DefaultFrontEndPreset();
        }

        #endregion

        #region ServiceFormInterface

        /// <summary>
        /// Holds the callback bundle given to the service form. It is set by
        /// InitServiceFormInterface.
        /// </summary>
        public ServiceFormInterface ServiceFormIntrf { get; set; }

        /// <summary>
        /// Hands these form methods to ServiceFormInterface as positional callbacks. The order here
        /// must match its constructor parameters, so adding or moving a callback needs the same
        /// change on both sides.
        /// </summary>
        private void InitServiceFormInterface()
        {
            ServiceFormIntrf = new ServiceFormInterface(
                CloseService, EnableFwServiceMode, SetCenterFrequency, GetCenterFrequency,
                SetSpanFrequency, GetSpanFrequency, SetCpBandwidth, GetCpBandwidth, GetReferenceLevel,
                GetReferenceIf2Frequency, SetReferenceIf2Frequency,GetMk0Value, EnableClockFreqCalib,
                GetBBandFreqOffset, GetBBandFreqTuning, GetClockFsCorrection, GetBBandFreqOffsetUnit,
                GetClockFsCorrectionUnit, GetBBandFreqTuningUnit, WriteBBandFreqOffset,
                ReadBBandFreqOffset, EnableBBandLevCalib, GetBBandLevOffset, GetBBandLevOffsetUnit,
                SetBBandLevOffset, WriteBBandLevOffset, ReadBBandLevOffset, EnableIf1Xosc1FreqCalib,
                GetIf1Xosc1FreqOffset, GetIf1Xosc1FreqOffsetUnit, SetIf1Xosc1FreqOffset,
                WriteIf1Xosc1FreqOffset, ReadIf1Xosc1FreqOffset, EnableIf1Xosc1LevCalib,
                GetIf1Xosc1LevOffset, GetIf1Xosc1LevOffsetUnit, SetIf1Xosc1LevOffset,
                WriteIf1Xosc1LevOffset, ReadIf1Xosc1LevOffset, EnableIf1Xosc2FreqCalib,
                GetIf1Xosc2FreqOffset, GetIf1Xosc2FreqOffsetUnit, SetIf1Xosc2FreqOffset,
                WriteIf1Xosc2FreqOffset, ReadIf1Xosc2FreqOffset, EnableIf1Xosc2LevCalib,
                GetIf1Xosc2LevOffset, GetIf1Xosc2LevOffsetUnit, SetIf1Xosc2LevOffset,
                WriteIf1Xosc2LevOffset, ReadIf1Xosc2LevOffset, EnablePreamplOnLevCalib,
                EnablePreamplOffLevCalib, GetPreamplOnLevOffset, GetPreamplOnLevOffsetUnit,
                SetPreamplOnLevOffset, WritePreamplOnLevOffset, ReadPreamplOnLevOffset,
                EnablePrefilOnLevCalib, GetPrefilOnLevOffset, GetPrefilOnLevOffsetUnit,
                SetPrefilOnLevOffset, WritePrefilOnLevOffset, ReadPrefilOnLevOffset,
                EnableIf1PllFreqCalib, GetIf1PllFreqOffset, GetIf1PllFreqOffsetUnit,
                SetIf1PllFreqOffset, WriteIf1PllFreqOffset, ReadIf1PllFreqOffset,
                EnableIf1PllLevCalib, GetIf1PllLevOffset, GetIf1PllLevOffsetUnit, SetIf1PllLevOffset,
                WriteIf1PllLevOffset, ReadIf1PllLevOffset, EnableAttenOnLevCalib,
                EnableAttenOffLevCalib, GetAttenOnLevOffset, GetAttenOnLevOffsetUnit,
                SetAttenOnLevOffset, WriteAttenOnLevOffset, ReadAttenOnLevOffset, EnCommandPPM,
                EnPll1Reference, GetReferencePll1Frequency, SetReferencePll1Frequency,
                EnLO1ModePPM, GetStatusPPM, SendCommandsPPM,EnableStopSweepPPM, TuningRowChanged,
                EnableTuningSweep);   
        }

        /// <summary>
        /// Clears the service-form flag on uc_D and sets its button state off. It returns 0 even
        /// when uc_D does not exist.
        /// </summary>
        private int CloseService()
        {
            if (uc_D != null)
            {
                uc_D.OpenServiceForm = false;
                uc_D.BtnServiceChanged(false);
            }
            return 0;
        }

        /// <summary>
        /// Converts the value to MHz and formats it with six decimals, which are in the current
        /// culture because ToString is not given one. Example: 2.5 in GHz becomes "2500.000000".
        /// The text is then applied with update and the marker 0 calibration move.
        /// </summary>
        public int SetCenterFrequency(double value, string unit)
        {
            double valMHz = GlobalVar.FormatToMHz(value, unit);
            SetFreqCenterFormCb(valMHz.ToString("###0.000000"), true, true);
            return 0;
        }

        /// <summary>
        /// CenterFreqManual is kept in MHz, so it is converted from MHz into the requested unit.
        /// </summary>
        public double GetCenterFrequency(string unit)
        {
            return GlobalVar.FormatFromMHz(GlobalVar.CenterFreqManual.UiVal, unit);
        }

        /// <summary>
        /// Converts to Hz and rounds to a whole number for the span text. Example: 1 MHz becomes
        /// "1000000", which ChangeSpanForm then stores as 1025000.
        /// </summary>
        public int SetSpanFrequency(double value, string unit)
        {
            double valHz = GlobalVar.FormatToHz(value, unit);
            SetSpanFormCb( valHz.ToString("###0"), true);
            return 0;
        }

        /// <summary>
        /// The span is stored in Hz, so it is converted from Hz into the requested unit.
        /// </summary>
        public double GetSpanFrequency(string unit)
        {
            return GlobalVar.FormatFromHz(GlobalVar.GloabalSpan.UiVal, unit);
        }

        /// <summary>
        /// value is a preset index, not a bandwidth in Hz. It returns 0 whether or not the change
        /// succeeded.
        /// </summary>
        public int SetCpBandwidth(int value)
        {
            SetCPbwFormCb(value, true);
            return 0;
        }

        /// <summary>
        /// Returns the preset index currently in use.
        /// </summary>
        public int GetCpBandwidth()
        {
            return GlobalVar.BwFilterIdx.UiVal;
        }

        public double GetReferenceLevel()
        {
            return GlobalVar.RefLevel.UiVal;
        }
       
        /// <summary>
        /// Sets the service-mode flag. For each entry of firstEnCalibration, it sets the matching
        /// calibration enable to 1 or 0 and its state to 0 or -1. An array longer than the
        /// front-end lists throws. It returns 0.
        /// </summary>
        public int EnableFwServiceMode(bool flag, bool[] firstEnCalibration)
        {
            EnableCalibration.UiVal = flag ? 1 : 0;
            for (int i =0; i < firstEnCalibration.Length; i++)
            {
                GlobalVar.FrontendWork.enCalibration[i].UiVal = firstEnCalibration[i] ? 1 : 0;
                GlobalVar.FrontendWork.state[i].UiVal = firstEnCalibration[i] ? 0 : -1;
            }
            return 0;
        }

        /// <summary>
        /// Converts the stored IF2 reference from its own unit into the requested one. Matching is
        /// exact and case-sensitive, so any unit other than "kHz" or "MHz" yields Hz.
        /// </summary>
        public double GetReferenceIf2Frequency(string unit)
        {
            double result = 0.0;
            switch (unit)
            {
                case "kHz":
                    result = GlobalVar.FormatTokHz(
                       GlobalVar.CalibrationIf2Frequency.Value,
                       GlobalVar.CalibrationIf2Frequency.Unit);
                    break;

                case "MHz":
                    result = GlobalVar.FormatToMHz(
                       GlobalVar.CalibrationIf2Frequency.Value,
                       GlobalVar.CalibrationIf2Frequency.Unit);
                    break;

                default:
                    result = GlobalVar.FormatToHz(
                       GlobalVar.CalibrationIf2Frequency.Value,
                       GlobalVar.CalibrationIf2Frequency.Unit);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Converts the incoming value into the unit already stored, so the stored unit never
        /// changes. Example: a stored unit of "MHz" and an input of 10700 "kHz" store 10.7.
        /// </summary>
        public int SetReferenceIf2Frequency(double value, string unit)
        {
            switch (GlobalVar.CalibrationIf2Frequency.Unit)
            {
                case "kHz":
                    GlobalVar.CalibrationIf2Frequency.Value =
                       GlobalVar.FormatTokHz(value, unit);
                    break;

                case "MHz":
                    GlobalVar.CalibrationIf2Frequency.Value =
                       GlobalVar.FormatToMHz(value, unit);
                    break;

                default:
                    GlobalVar.CalibrationIf2Frequency.Value =
                       GlobalVar.FormatToHz(value, unit);
                    break;
            }
            return 0;
        }
        #endregion
    }
}

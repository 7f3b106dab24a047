/*
 * Runs a channel analysis view: a wide spectrum plot on top, a middle panel with a constellation
 * plot, a small 512-bin spectrum and text info labels, and an EVM history plot below, plus
 * controls for markers, span, center frequency, recording, playback and screenshots. Almost every
 * setting lives in GlobalVar and is changed through calls on reffMain. Load fills the caption
 * labels and then LoadObjSettings copies GlobalVar values into the controls while InLoad is
 * raised. Outside code feeds samples through SetDataConstellation, SetDataSpectrum and
 * AddVerHistory, then calls RefreshAnalyzeGraph to repaint. InitPlotCb, InitPlotHystoryCb and
 * InitAllPlotterAnalyze move plot setup onto the UI thread.
 */
using DataAccessLayer;
using MainSolution;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace DralaDex
{
    public partial class ctlAnalyze : UserControl
    {
        /// <summary>
        /// Number of samples in the EVM history plot. It sizes every history array and sets its X
        /// axis to 0..99.
        /// </summary>
        private const int HystoryLengh = 100;

        /// <summary>
        /// Delegate types that InitPlotCb and InitPlotHystoryCb use to call themselves again on the
        /// UI thread through Invoke.
        /// </summary>
        private delegate void PlotInitDel(bool ReInitAmplOCTA, bool reinitHistory);
        private delegate void PlotInitHistoryDel();

        /// <summary>
        /// Main form reference, assigned by the owner. It must be set before the control loads:
        /// LoadObjSettings sets combo indexes whose handlers call through it, for example
        /// SetDbDivPlotter and SetCPColor.
        /// </summary>
        public fMain reffMain { get; set; }
        public ctlAnalyze()
        {
            // Creates the child controls and wires every event handler named in this class.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces captions with text from reffMain.Traduci, which takes a default text and a key.
        /// The four marker boxes get fixed texts, not translated ones. The call needs reffMain to
        /// be set.
        /// </summary>
        public void InitTraduzioni()
        {
            lblTyp.Text = reffMain.Traduci("Constellation Type", "lbl_0109");
            lblSpan.Text = reffMain.Traduci("Span", "lbl_0004");

            groupMk.Text = reffMain.Traduci("Markers", "lbl_0028"); ;
            chkMK1.Text = " MK1";
            chkMK2.Text = " MK2";
            chkMK3.Text = " MK3";
            chkMK4.Text = " MK4";

            groupPLOT.Text = reffMain.Traduci("Spectrum", "msg_0089");
            lblModeViewCP.Text = reffMain.Traduci("Mode view", "lbl_0032");
            lblColor.Text = reffMain.Traduci("Color", "lbl_0033");
            lblAVGdepth.Text = reffMain.Traduci("AVG Depth", "lbl_0010");

            chkViewError.Text = reffMain.Traduci("View % Error", "msg_0065");
            groupConst.Text = reffMain.Traduci("Constellation", "msg_0066");
            groupSpectrum25.Text = reffMain.Traduci("Spectrum 25kHz", "msg_0067");

            btnResetVER.Text = reffMain.Traduci("Reset EVM statistics", "msg_0070");

            lblCH.Text = reffMain.Traduci("Frequency", "msg_0021");
            lblinfo.Text = reffMain.Traduci("Press Arrow key to move channel", "msg_0071");
            groupSetCH.Text = reffMain.Traduci("Decode CH", "msg_0072");

            groupCF.Text = reffMain.Traduci("Set Center Frequency", "msg_0073");
            groupRECPlay.Text = reffMain.Traduci("REC\\Play File", "msg_0060");
            buttonPlayFile.Text = reffMain.Traduci("Play File", "msg_0049");
            buttonStopFile.Text = reffMain.Traduci("Stop Play", "msg_0058");
            lblGoto.Text = reffMain.Traduci("GoTo", "msg_0086");
            btnBack.Text = reffMain.Traduci("BACK to Origin", "msg_0087");
            btnSaveNew.Text = reffMain.Traduci("WIRTE to Setup", "msg_0088");
            groupPlotter.Text = reffMain.Traduci("Plotter", "msg_0090");
        }
        private void ctlAnalyze_Load(object sender, EventArgs e)
        {
            // The static caption labels are filled first. LoadObjSettings then pulls the stored
            // values and recomputes the layout.
            InitChekDetails();
            LoadObjSettings();
        }

        /// <summary>
        /// Snapshot of CenterFreqManual and GloabalSpan, taken on the first retune (MK -&gt; CF,
        /// GoTo, or a span change) while OriginalSpan is still 0. Zero means no snapshot is held.
        /// btnSaveNew clears it and btnBack hands it to ReloadOldSet.
        /// </summary>
        public double OriginalFreq = 0;
        public int OriginalSpan = 0;
        // ****************** INIZIO TETRA FUNZIONI ***************************

        private void EnableDisableChangeFreq()
        {
            // Freezes frequency and span changes while a file plays or a recording runs. Any other
            // mode enables them again. The only input is GlobalVar.dllAcquisitionMode, so callers
            // must update that value before calling.
            if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.PLAY_FILE)
            {
                // In playback the span box is also emptied, because the span comes from the file
                // rather than from the user.
                comboSpan.Text = "";
                btnMKtoCF.Enabled = false;
                textGoTo.Enabled = false;
                comboSpan.Enabled = false;
            }
            else if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.REC_DATA)
            {
                comboSpan.Enabled = false;
                btnMKtoCF.Enabled = false;
                textGoTo.Enabled = false;
                comboSpan.Enabled = false;
            }
            else
            {
                comboSpan.Enabled = true;
                btnMKtoCF.Enabled = true;
                textGoTo.Enabled = true;
                comboSpan.Enabled = true;
            }
        }

        /// <summary>
        /// Drawing mode handed to the constellation plot by SettaPlotter. comboConstellationType
        /// writes its selected index straight into this value, so the combo's item order (Point,
        /// Line) is the enum order this cast depends on.
        /// </summary>
        EvrivexPlotter.ModeConstellation ConstellationType = EvrivexPlotter.ModeConstellation.Point;

        public void LoadObjSettings()
        {
            // Setting comboSpan.Text below can select a list item and fire SelectedIndexChanged.
            // InLoad makes that handler skip, so loading does not push a span change back to the
            // main form. The other combos do not check InLoad, and their handlers do call
            // reffMain.
            InLoad = true;
            SetButtonPlayFile((_OCTA_DATAXFER_MODE)GlobalVar.dllAcquisitionMode.UiVal);
            EnableDisableChangeFreq();

            comboDiv.Items.Clear();
            // Both dB/div combos list GlobalVar.dBPerDiv_list. Setting SelectedIndex fires
            // comboDiv_SelectedIndexChanged, which sends the same value back through
            // SetDbDivPlotter.
            for (int i = 0; i < GlobalVar.dBPerDiv_list.Length; i++) comboDiv.Items.Add(GlobalVar.dBPerDiv_list[i]);
            comboDiv.SelectedIndex = GlobalVar.dBPerDivIdx.UiVal;

            txtRefLev.Text = GlobalVar.RefLevel.UiVal.ToString();
            txtNDivX.Text = GlobalVar.NDivX.UiVal.ToString();
            txtNDivY.Text = GlobalVar.NDivY.UiVal.ToString();
            // The NumericUpDown accepts 1 to 32. A stored depth outside that range makes this
            // assignment throw, and nothing in Load catches the exception.
            mumAVGdepth.Value = (decimal)GlobalVar.PlotAvgDepth.UiVal;
            // color 
            comboCPcolor.Items.Clear();
            // The color combo shows color names. Its index is the same index used into
            // GlobalVar.CPcolorList by LoadColorCP and InitPlot.
            for (int i = 0; i < GlobalVar.CPcolorList.Length; i++) comboCPcolor.Items.Add(GlobalVar.CPcolorList[i].Name);
            comboCPcolor.SelectedIndex = GlobalVar.CPColor.UiVal;
            // view
            comboCPview.Items.Clear();
            for (int i = 0; i < GlobalVar.CP_ModeViewList.Length; i++) comboCPview.Items.Add(GlobalVar.CP_ModeViewList[i]);
            // The combo index equals the CP_View enum value. comboCPview_SelectedIndexChanged
            // relies on that match to skip a redundant call.
            comboCPview.SelectedIndex = (int)GlobalVar.CP_ModeView;

            // markers
            InitMkstate(chkMK1, 0);
            // The marker boxes are set from GlobalVar.markers 0-3. Each CheckState change fires
            // that box's CheckStateChanged handler, which reports the state back through
            // SetMKenable.
            InitMkstate(chkMK2, 1);
            InitMkstate(chkMK3, 2);
            InitMkstate(chkMK4, 3);

            // The span list offers 1000000 and 5000000, so the stored spans 1025000 and 5025000
            // are shown as those items. For example, 1025000 displays as "1000000". Any other
            // value is shown as typed text, even if the list does not contain it.
            if (GlobalVar.GloabalSpan.UiVal == 1025000) comboSpan.Text = "1000000";
            else if (GlobalVar.GloabalSpan.UiVal == 5025000) comboSpan.Text = "5000000";
            else comboSpan.Text = GlobalVar.GloabalSpan.UiVal.ToString();

            // The Tetra reference level is truncated to a whole number for display. For example,
            // -72.6 shows as -72.
            int TempRefLevSpg = (int)GlobalVar.RefLevelTetra.UiVal;
            txtRefLevTetra.Text = TempRefLevSpg.ToString();
            comboDivTetra.Items.Clear();
            for (int i = 0; i < GlobalVar.dBPerDiv_list.Length; i++) comboDivTetra.Items.Add(GlobalVar.dBPerDiv_list[i]);
            // Selecting this index fires comboDivTetra_SelectedIndexChanged, which calls
            // SetPlotTetra through SelPlotSpectrumParam.
            comboDivTetra.SelectedIndex = GlobalVar.PointPerDivIdxTetra.UiVal;

            chkViewError.Checked = GlobalVar.ViewConstellationError;
            // The "0.#" format keeps at most one decimal. 12.5 shows as "12.5" and 10 shows as
            // "10".
            txtErrorConst.Text = GlobalVar.PercentConstellationError.UiVal.ToString("0.#");
            // When the text matches a list item, the combo selects it and
            // SelHistoryVERSpectrumParam sends the maximum to the main form.
            comboMaxVER.Text = GlobalVar.PointMaxLevHistory.UiVal.ToString();
            ResizeAnalyzePlotter();
            // InLoad is lowered only after every control holds its stored value, so later user
            // span changes are forwarded.
            InLoad = false;
        }

        /// <summary>
        /// Stacks the spectrum plot, the info panel and the history plot in three equal rows inside
        /// Panel1. For example, with Panel1 at 1288x603: Width is 1268, Height is 568, plotWidth is
        /// 1238 and each row is 189 tall. The spectrum then starts at y 36, the panel at 225 and
        /// the history at 414.
        /// </summary>
        private void ResizeAnalyzePlotter()
        {
            int topspectrumpanel = 0;
            int Width = splitContainerAnalyze.Panel1.Width - 20;
            int Height = splitContainerAnalyze.Panel1.Height - topspectrumpanel - 35;

            int plotWidth = Width - 30;

            int plociHeigth = Height / 3;

            // The title is centered over the plot width. The FIFO counter is right-aligned to the
            // same width on the title's line.
            lblAnalyze.Location = new Point(plotWidth / 2 - lblAnalyze.Size.Width / 2, lblAnalyze.Location.Y);
            lblFifoFull.Location = new Point(plotWidth - lblFifoFull.Size.Width, lblAnalyze.Location.Y);

            plotterSpectrum.Location = new Point(29, 36);
            plotterSpectrum.Size = new Size(plotWidth, plociHeigth);

            //panelInfo
            panelInfo.Location = new Point(29, plotterSpectrum.Location.Y + plociHeigth);
            panelInfo.Size = new Size(plotWidth, plociHeigth);

            // The constellation is a square 30 px shorter than a row (159 px in the example
            // above). The Decode CH group is pinned 8 px above the bottom of the panel.
            int constSize = plociHeigth - 30;
            // constellation
            groupSetCH.Location = new Point(groupSetCH.Location.X, plociHeigth - groupSetCH.Size.Height - 8);

            constellationAnalyzer.Size = new Size(constSize, constSize);
            // spectrum
            spectrumTetra1.Location = new Point(constellationAnalyzer.Location.X + constellationAnalyzer.Size.Width, spectrumTetra1.Location.Y);
            labelinfoy1.Location = new Point(spectrumTetra1.Location.X + spectrumTetra1.Size.Width + 10, labelinfoy1.Location.Y);

            labelinfo1.Location = new Point(spectrumTetra1.Location.X + spectrumTetra1.Size.Width + 100, labelinfo1.Location.Y);
            // ver
            labelver0.Location = new Point(labelinfo1.Location.X + 165 + 10, labelinfo1.Location.Y);
            labelver1.Location = new Point(labelinfo1.Location.X + 165 + 110, labelinfo1.Location.Y);

            //EVM History
            plotterHistory.Location = new Point(29, panelInfo.Location.Y + plociHeigth);
            plotterHistory.Size = new Size(plotWidth, plociHeigth);
        }

        /// <summary>
        /// Runs SettaPlotter on the UI thread. Invoke blocks the calling thread until the setup is
        /// done, so data written afterwards lands in the new buffers.
        /// </summary>
        public void InitAllPlotterAnalyze()
        {
            // constellation
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    SettaPlotter(constellationAnalyzer, spectrumTetra1);
                });
            }
            else
            {
                SettaPlotter(constellationAnalyzer, spectrumTetra1);
            }
        }

        /// <summary>
        /// Sets the constellation up as a 4x4 transitions plot with fresh 401-point X/Y buffers.
        /// Sets the small spectrum up as a standard 5x5 plot. It then calls ReInitSmallPlotter and
        /// SetPlotSpectrum, in that order, and raises RecalculatePointCP. Any exception is logged
        /// and leaves the plots partly configured.
        /// </summary>
        private void SettaPlotter(EvrivexPlotter consstPlot, EvrivexPlotter spectrumPlot)
        {
            try
            {
                // constellation                
                consstPlot.PlotType = EvrivexPlotter.PlotTypeEnum.ConstellationTransitions;
                consstPlot.DivX = 4;
                consstPlot.DivY = 4;
                consstPlot.ConstellationWidth = 4.0;
                consstPlot.DisplayStartString = false;
                // These buffers are replaced on every call, so old points disappear.
                // SetDataConstellation can store at most 401 points.
                consstPlot.ConstellationXdata = new float[401];
                consstPlot.ConstellationYdata = new float[401];
                consstPlot.ModeConst = ConstellationType;
                consstPlot.ConstViewError = GlobalVar.ViewConstellationError;
                consstPlot.PercentualeErrore = (float)GlobalVar.PercentConstellationError.UiVal;

                // small spectrum
                spectrumPlot.shiftYaxis = true;
                spectrumPlot.PlotType = EvrivexPlotter.PlotTypeEnum.Stantdard;
                spectrumPlot.DivX = 5;
                spectrumPlot.DivY = 5;
                spectrumPlot.DisplayPowerOutpuLevel = false;
                spectrumPlot.DisplayDateTime = false;
                spectrumPlot.DisplayAverage = false;
                spectrumPlot.DisplayStartString = false;
                spectrumPlot.DisplayFilterBw = false;
                spectrumPlot.MHzPerDivString = "";
                spectrumPlot.Channel = 0;

                ReInitSmallPlotter(spectrumPlot);
                // Reference position is 5 divisions. The dB per division comes from dBPerDiv_list
                // at the Tetra index chosen in comboDivTetra.
                SetPlotSpectrum(spectrumPlot, GlobalVar.RefLevelTetra.UiVal, 5, GlobalVar.dBPerDiv_list[GlobalVar.PointPerDivIdxTetra.UiVal]);

                GlobalVar.RecalculatePointCP = true;
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SettaPlotter): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Each per-trace array has a single slot, because the small spectrum draws one trace. The
        /// Y buffer is rebuilt at PointDiv[SpectrumPoint_Small] entries, each filled with -200, and
        /// the grid is redrawn before the repaint.
        /// </summary>
        public void SetPlotSpectrum(EvrivexPlotter spectrumPlot, double reflevel, double refpos, double dbdiv)
        {
            try
            {
                spectrumPlot.RefLevel = new double[1];
                spectrumPlot.PointPerDiv = new double[1];
                spectrumPlot.RefPosition = new double[1];

                for (int i = 0; i < 1; i++)
                {
                    spectrumPlot.RefLevel[i] = reflevel;
                    spectrumPlot.PointPerDiv[i] = dbdiv;
                    spectrumPlot.RefPosition[i] = refpos;
                }

                spectrumPlot.YdataList = new List<BasicCplx[]>();
                // This replaces the 512-entry buffer made by ReInitSmallPlotter. SetDataSpectrum
                // reallocates it again if incoming data has a different length.
                spectrumPlot.YdataList.Add(CreateBasicCplxArray(GlobalVar.PointDiv[GlobalVar.SpectrumPoint_Small.UiVal]));

                spectrumPlot.RedrawGrid();
                spectrumPlot.Refresh();
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetPlotSpectrum): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }


        /// <summary>
        /// Builds an identity X axis: bin k has coordinate k for k = 0..511, with FreqStart 0 and
        /// FreqStop 512. The small spectrum is therefore scaled in bins, not in hertz.
        /// </summary>
        private void ReInitSmallPlotter(EvrivexPlotter spectrumPlot)
        {
            try
            {
                spectrumPlot.FrequencyOCTA = new uint[512];

                for (uint k = 0; k < spectrumPlot.FrequencyOCTA.Length; k++)
                {
                    spectrumPlot.FrequencyOCTA[k] = k;
                }
                spectrumPlot.FreqStart = 0;
                spectrumPlot.FreqStop = 512;

                spectrumPlot.YdataList = new List<BasicCplx[]>();
                spectrumPlot.YdataList.Add(CreateBasicCplxArray(512));

                // Notes are switched on with an empty string, so nothing shows until other code
                // sets a note text.
                spectrumPlot.DisplayNoteString = "";
                spectrumPlot.DisplayNote = true;
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (ReInitSmallPlotter): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Returns ArrayLength new elements, each starting at (-200, -200). That is the floor value
        /// this control also uses for empty spectrum samples and MaxLevelPloted. A length of 0
        /// gives an empty array.
        /// </summary>
        private static BasicCplx[] CreateBasicCplxArray(int ArrayLength)
        {
            BasicCplx[] datay = new BasicCplx[ArrayLength];
            for (int i = 0; i < ArrayLength; i++)
            {
                datay[i] = new BasicCplx(-200, -200);
            }
            return datay;
        }

        /// <summary>
        /// MeasData holds interleaved pairs: point i takes X from MeasData[2i] and Y from
        /// MeasData[2i+1]. For example, point = 3 reads MeasData[0] to MeasData[5]. Every idx
        /// resolves to constellationAnalyzer. Too short a MeasData array, or more than 401 points,
        /// raises an exception that is logged; entries written before it stay. Nothing is repainted
        /// here, since RefreshAnalyzeGraph does that.
        /// </summary>
        public void SetDataConstellation(int idx, float[] MeasData, int point)
        {
            try
            {
                int ij = 0;
                EvrivexPlotter Plot_SelectedConstell = constellationAnalyzer;
                switch (idx)
                {
                    case 0:
                        Plot_SelectedConstell = constellationAnalyzer;
                        break;
                    default:
                        break;
                }

                for (int i = 0; i < point; i++)
                {
                    Plot_SelectedConstell.ConstellationXdata[i] = Convert.ToSingle(MeasData[ij]);
                    ij++;
                    Plot_SelectedConstell.ConstellationYdata[i] = Convert.ToSingle(MeasData[ij]);
                    ij++;
                }
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetDataConstellation): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Stores channel and frequency on the small spectrum, where RefreshAnalyzeGraph, btnRead
        /// and InitAnalyzeMk0 read them. Adds ofs to each level. For example, -95.0 with ofs 2.5
        /// becomes -92.5. Only the real part is written; the other stays at its creation value. No
        /// repaint happens here.
        /// </summary>
        public void SetDataSpectrum(int idx, int channel, double freq, float[] MeasData, int point, double ofs)
        {
            try
            {
                EvrivexPlotter spectrum_Plot_Parameters = spectrumTetra1;
                NumericUpDown numCh_Plot_Parameters = numCHanlyze;

                spectrum_Plot_Parameters.Channel = channel;
                spectrum_Plot_Parameters.Frequency = freq;
                // If the incoming point count differs from the current buffer, the buffer is
                // rebuilt at that length before copying, so point never overruns it.
                if (spectrum_Plot_Parameters.YdataList[0].Length != point)
                {
                    spectrum_Plot_Parameters.YdataList = new List<BasicCplx[]>();
                    spectrum_Plot_Parameters.YdataList.Add(CreateBasicCplxArray(point));
                }
                for (int i = 0; i < point; i++)
                {
                    double measdata = MeasData[i];
                    spectrum_Plot_Parameters.YdataList[0][i].Real = measdata + ofs;
                }
            }
            catch (Exception ex)
            {
                string ss = "ctlTetra (SetDataSpectrum): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Writes NumericUpDown's private "currentValue" field by reflection and then the Text.
        /// Value changes without firing ValueChanged and without the Minimum/Maximum check. If the
        /// field is not found, the call does nothing. A null control throws ArgumentNullException.
        /// </summary>
        private void SetNumericUpDownValue(NumericUpDown control, decimal value)
        {
            if (control == null) throw new ArgumentNullException("control");

            var fieldInfo = control.GetType().GetField("currentValue",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance);

            if (fieldInfo != null)
            {
                fieldInfo.SetValue(control, value);
                control.Text = value.ToString();
            }
        }

        /// <summary>
        /// Copies the GlobalVar info strings into the value labels, with null shown as empty text.
        /// Builds the channel caption, repaints every plot, and moves the history roll index. It
        /// shows the FIFO counter only in debug mode. It makes no Invoke check, so callers must be
        /// on the UI thread. Any exception is swallowed and the rest of the refresh is skipped.
        /// </summary>
        public void RefreshAnalyzeGraph(int indiceHistory)
        {
            try
            {
                if (GlobalVar.TetraInfoStr[0] != null) labelinfo1.Text = GlobalVar.TetraInfoStr[0]; else labelinfo1.Text = "";
                labelinfo1.Refresh();

                spectrumTetra1.Refresh();

                // For example, Channel 3600 at Frequency 390.0125 gives "CH 3600  - Freq
                // 390.0125MHz". A channel of 0 or below leaves a blank caption, because no channel
                // has been decoded.
                if (spectrumTetra1.Channel > 0)
                {
                    lblTetra1.Text = "CH " + spectrumTetra1.Channel.ToString() + "  - Freq " + spectrumTetra1.Frequency.ToString("##0.0000") + "MHz";
                }
                else
                {
                    lblTetra1.Text = " ";
                }

                if (GlobalVar.TetraInfoStr2[0] != null) labelinfoz1.Text = GlobalVar.TetraInfoStr2[0]; else labelinfoz1.Text = "";
                labelinfoz1.Refresh();

                if (GlobalVar.TetraInfoStrVER != null) labelver1.Text = GlobalVar.TetraInfoStrVER; else labelver1.Text = "";
                labelver1.Refresh();

                constellationAnalyzer.Refresh();

                lblTetra1.Refresh();
                txtFreqAnalyze.Refresh();

                plotterSpectrum.Refresh();
                spectrumTetra1.Refresh();
                constellationAnalyzer.Refresh();

                // Indice dove aggiuroare i dati di HOSTORY
                plotterHistory.IdxRollMode = indiceHistory;

                // indiceHistory comes from the caller and sets where the rolling history writes
                // next. It must be set before the grid is redrawn.
                plotterHistory.RedrawGrid();
                plotterHistory.Refresh();

                // The label is shown only while GlobalVar.DebugFifoFull is set. Visible is toggled
                // only on a change, to avoid a layout pass on every refresh.
                if (GlobalVar.DebugFifoFull)
                {
                    if (!lblFifoFull.Visible) lblFifoFull.Visible = true;
                    lblFifoFull.Text = "FifoFull: " + GlobalVar.CounterFifoFull.ToString();
                    lblFifoFull.Refresh();
                }
                else
                {
                    if (lblFifoFull.Visible)
                    {
                        lblFifoFull.Visible = false; ;
                        lblFifoFull.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
                string ss = e.Message;
            }
        }

        private void enTetraScan_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the reference level and the combo's selected index (not the list value) and passes
        /// them to SetPlotTetra with the position fixed at 5 divisions. Text that does not parse
        /// throws a FormatException, which is swallowed, so the plot keeps its old settings.
        /// </summary>
        private void SelPlotSpectrumParam()
        {
            try
            {
                double RefLev = Convert.ToDouble(txtRefLevTetra.Text);
                double DivPosition = 5;
                double DivdB = (double)(comboDivTetra.SelectedIndex);
                reffMain.SetPlotTetra(RefLev, DivPosition, DivdB);
            }
            catch (SystemException) { }
        }

        private void comboDivTetra_SelectedIndexChanged(object sender, EventArgs e) { SelPlotSpectrumParam(); }

        private void txtRefLevTetra_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelPlotSpectrumParam();
            }
        }

        /// <summary>
        /// The index is cast to the enum, then both small plots are rebuilt. The rebuild also
        /// clears the constellation buffers.
        /// </summary>
        private void comboConstellationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConstellationType = (EvrivexPlotter.ModeConstellation)comboConstellationType.SelectedIndex;
            InitAllPlotterAnalyze();
        }

        private void checkViewInfo_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The yellow caption labels list field names one per line. The white labels beside them
        /// get their text from GlobalVar strings in RefreshAnalyzeGraph. labelinfo1 starts empty
        /// until the first refresh.
        /// </summary>
        public void InitChekDetails()
        {
            string labelinfoy1Str = "Main DL\nMain UL\nMainCH\nMCC\nMNC\nFN\nMN\nFER\nNeighBours";
            string labelinfox1Str = "CP\nLAC";
            string labelver0Str = "RealTime EVM \nMin EVM \nMax EVM \nAVG EVM \nDisp EVM \nSigma \nCounter \nCount_min \nTime";

            labelinfox1.Text = labelinfox1Str;
            labelinfoy1.Text = labelinfoy1Str;
            labelver0.Text = labelver0Str;

            labelinfo1.Text = "";
        }

        private void splitContainer1_Panel1_Resize(object sender, EventArgs e)
        {
            // Any size change of Panel1, including the window being resized, reruns the three-row
            // layout.
            ResizeAnalyzePlotter();
        }

        private void numCH1_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numCHanlyze_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void chkViewError_CheckedChanged(object sender, EventArgs e)
        {
            // Stored in GlobalVar so that SettaPlotter and the next LoadObjSettings reuse it. Only
            // the grid is redrawn here.
            GlobalVar.ViewConstellationError = chkViewError.Checked;
            constellationAnalyzer.ConstViewError = GlobalVar.ViewConstellationError;
            constellationAnalyzer.RedrawGrid();
        }

        /// <summary>
        /// On Enter, text that does not parse is ignored. Values below 1 become 5, not 1, and
        /// values above 100 are capped at 100. For example, 0.5 gives 5, 250 gives 100 and 12 stays
        /// 12. The result goes to GlobalVar and the constellation plot.
        /// </summary>
        private void txtErrorConst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                float errorVal;
                if (!float.TryParse(txtErrorConst.Text.ToString(), out errorVal)) return;
                GlobalVar.PercentConstellationError.UiVal = errorVal;
                if (GlobalVar.PercentConstellationError.UiVal < 1) GlobalVar.PercentConstellationError.UiVal = 5;
                if (GlobalVar.PercentConstellationError.UiVal > 100) GlobalVar.PercentConstellationError.UiVal = 100;
                constellationAnalyzer.PercentualeErrore = (float)GlobalVar.PercentConstellationError.UiVal;
                constellationAnalyzer.RedrawGrid();
            }
        }

        /// <summary>
        /// Filters typed keys to digits, control keys and a single '.'. Pasted text bypasses this
        /// filter, but the TryParse in the KeyDown handler still rejects it.
        /// </summary>
        private void txtErrorConst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allows digits, control keys, and decimal
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // checks to make sure only 1 decimal is allowed
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the spectrum caption from freq in MHz with five decimals. The channel is appended
        /// in parentheses only when the selected filter step is 25000. For example, 390.0125 gives
        /// "CF 390.01250MHz " followed by "(ch)". Conversion errors are swallowed.
        /// </summary>
        public void SetLabelFreqPlot(double freq)
        {
            try
            {
                string CHch = "";
                if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000) { int ch = GlobalVar.CalculateChannel(freq); CHch = "(" + ch.ToString() + ")"; }
                plotterSpectrum.PointDivString = "CF " + freq.ToString("###0.00000") + "MHz " + CHch;
            }
            catch (SystemException e) { string ss = e.Message; }
        }

        /// <summary>
        /// Selects the combo item whose text equals span exactly. If no item matches, the selection
        /// stays as it was. A new selection fires comboSpan_SelectedIndexChanged, which (once
        /// InLoad is false) takes the origin snapshot and calls ChangeSpanForm.
        /// </summary>
        public void SelLabelSpanPlot(int span)
        {
            try
            {
                string valuestr = span.ToString();
                for (int i = 0; i < comboSpan.Items.Count; i++)
                {
                    if (valuestr == comboSpan.Items[i].ToString())
                    {
                        comboSpan.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (SystemException e) { string ss = e.Message; }
        }

        /// <summary>
        /// Marker color for the wide spectrum, looked up with the same CPColor index the color
        /// combo shows.
        /// </summary>
        public void LoadColorCP()
        {
            plotterSpectrum.MKDrawColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
        }

        /// <summary>
        /// Starts true so that span events fired before LoadObjSettings finishes are ignored.
        /// </summary>
        private bool InLoad = true;

        /// <summary>
        /// Resets the wide spectrum to N = PointDiv[SpectrumPoint] points, with X = 0..N-1 and Y =
        /// -200. For example, N = 1024 gives an X axis of 0 to 1023. Zoom and stop-frequency
        /// display are switched on and start-frequency display is switched off.
        /// </summary>
        private void ReInitPlotterScan(int pointScan, double StartFreq)
        {
            plotterSpectrum.PlotStartPosition = PowerPlotStarPosition.Original;
            plotterSpectrum.Xdata = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];
            plotterSpectrum.Ydata = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];

            for (int i = 0; i < GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]; i++)
            {
                plotterSpectrum.Xdata[i] = i;
                plotterSpectrum.Ydata[i] = -200;
            }

            plotterSpectrum.XStart = 0;
            plotterSpectrum.XStop = (GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] - 1);

            plotterSpectrum.DisplayDateTime = false;
            plotterSpectrum.DisplayStartFreq = false;
            plotterSpectrum.DisplayStopFreq = true;
            plotterSpectrum.ZoomEnabled = true;
            plotterSpectrum.DisplayMaxLev = false;

            plotterSpectrum.DisplayStationContactList = true;
        }

        /// <summary>
        /// Off the UI thread, it invokes itself with the same arguments and waits for the result.
        /// Exceptions thrown by Invoke itself, such as a missing window handle, are dropped, and
        /// the plot is then left as it was.
        /// </summary>
        public void InitPlotCb(bool ReInitAmplOCTA, bool reinitHistory)
        {
            if (plotterSpectrum.InvokeRequired)
            {
                PlotInitDel d = new PlotInitDel(InitPlotCb);
                try { this.Invoke(d, new object[] { ReInitAmplOCTA, reinitHistory }); }
                catch (Exception) { }
            }
            else
            {
                InitPlot(ReInitAmplOCTA, reinitHistory);
            }
        }

        /// <summary>
        /// Allocates the 100-sample arrays for EVM (Ydata), CP (Ydata1) and the max/min holds. It
        /// configures a rolling plot restarting at index 0, with the left scale in percent and a
        /// second scale taken from the spectrum reference level and dB/div. InitData clears stored
        /// samples before the redraw. Exceptions are logged.
        /// </summary>
        public void InitPlotHystory()
        {
            try
            {
                plotterHistory.XStart = 0;
                plotterHistory.XStop = HystoryLengh - 1;

                plotterHistory.Xdata = new double[HystoryLengh];
                plotterHistory.Ydata = new double[HystoryLengh];
                plotterHistory.Ydata1 = new double[HystoryLengh];

                plotterHistory.YdataMaxH = new double[HystoryLengh];
                plotterHistory.YdataMinH = new double[HystoryLengh];

                for (int i = 0; i < HystoryLengh; i++)
                {
                    plotterHistory.Xdata[i] = i;
                }
                plotterHistory.StationContactList = new List<StationContact>();
                plotterHistory.RefLevel = 0;
                // Ten Y divisions span 0 to the chosen maximum. The listed maxima 100, 50, 20 and
                // 10 give 10, 5, 2 and 1 per division.
                plotterHistory.PointPerDiv = GlobalVar.PointMaxLevHistory.UiVal / 10;
                plotterHistory.RefPosition = 0;
                plotterHistory.DivX = GlobalVar.NDivX.UiVal;
                plotterHistory.DivY = 10;
                plotterHistory.RefLevel1 = GlobalVar.RefLevel.UiVal;
                plotterHistory.PointPerDiv1 = GlobalVar.dBPerDiv_list[GlobalVar.dBPerDivIdx.UiVal];
                // The second scale's reference sits at division 10, the same count DivY was just
                // given.
                plotterHistory.RefPosition1 = plotterHistory.DivY;
                plotterHistory.DataFormat = TracePwrUnits.PLOT_CNR;
                plotterHistory.EnableBigFont_PointPreDiv = true;
                plotterHistory.ViewScanFreq = false;

                plotterHistory.DisplayDateTime = false;
                // Uses half of the spectrum point count, the same value InitPlot gives the wide
                // spectrum.
                plotterHistory.PointView_ToScan = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2;
                plotterHistory.RollMode = true;
                plotterHistory.IdxRollMode = 0;

                plotterHistory.RedrawGrid();

                plotterHistory.PointDivString = "";
                // intestazioine a sx
                plotterHistory.DisplayStartFreq = true;
                plotterHistory.startFreqString = "EVM HISTORY (%)";
                plotterHistory.stopFreqString = "";

                plotterHistory.ViewMinMaxHold = true;
                double PlotStartFreq = GlobalVar.StartFrequency.UiVal;
                double PlotStopFreq = GlobalVar.StopFrequency.UiVal;
                double deltaX = (PlotStopFreq - PlotStartFreq) / plotterHistory.DivX;

                plotterHistory.ViewTrigger = false;
                plotterHistory.CPgridColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotterHistory.CPlblColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotterHistory.MaxLevelPloted = -200;

                plotterHistory.InitData();
                plotterHistory.RedrawGrid();
                plotterHistory.Refresh();
            }
            catch (Exception ex)
            {
                string ss = "ctlMain (InitPlot): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "Main");
            }
        }

        /// <summary>
        /// Same thread pattern as InitPlotCb: it re-invokes on the UI thread and silently drops any
        /// Invoke failure.
        /// </summary>
        public void InitPlotHystoryCb()
        {
            if (plotterHistory.InvokeRequired)
            {
                PlotInitHistoryDel d = new PlotInitHistoryDel(InitPlotHystoryCb);
                try { this.Invoke(d, new object[] { }); }
                catch (Exception) { }
            }
            else
            {
                InitPlotHystory();
            }
        }

        /// <summary>
        /// Each call appends one sample: berr with its min and max to the main trace and holds, and
        /// CP to the second trace. The plot's roll index, set by RefreshAnalyzeGraph, decides where
        /// the sample appears. Exceptions are swallowed.
        /// </summary>
        public void AddVerHistory(int idx, double berr, double min, double max, double CP)
        {
            try
            {
                plotterHistory.AddData(berr, min, max);
                plotterHistory.AddData1(CP);
            }
            catch (Exception e)
            {
                string ss = e.Message;
            }
        }

        /// <summary>
        /// Optionally resets the scan axes, then applies stored settings to the wide spectrum in
        /// order: scale and divisions, the zoom parameters through reffMain, CP settings through
        /// GestCPplot, and hold flags. It then tells the main form to restart its holds, and calls
        /// InitData before the last redraw. reinitHistory also rebuilds the history plot.
        /// Exceptions are logged.
        /// </summary>
        public void InitPlot(bool ReInitAmplOCTA, bool reinitHistory)
        {
            try
            {
                if (ReInitAmplOCTA)
                {
                    ReInitPlotterScan(GlobalVar.ScanPointN.UiVal, GlobalVar.StartFrequency.UiVal);
                }
                // Contacts are cleared and InfoBatteria is replaced with 128 zero bytes on each
                // reinit.
                plotterSpectrum.StationContactList = new List<StationContact>();
                plotterSpectrum.InfoBatteria = new byte[128];
                plotterSpectrum.RefLevel = GlobalVar.RefLevel.UiVal;
                plotterSpectrum.PointPerDiv = GlobalVar.dBPerDiv_list[GlobalVar.dBPerDivIdx.UiVal];
                plotterSpectrum.RefPosition = GlobalVar.NDivY.UiVal;
                plotterSpectrum.DivX = GlobalVar.NDivX.UiVal;
                plotterSpectrum.DivY = GlobalVar.NDivY.UiVal;
                plotterSpectrum.DataFormat = GlobalVar.TracePwrUnitsOCTA;
                plotterSpectrum.EnableBigFont_PointPreDiv = true;
                plotterSpectrum.ViewScanFreq = false;
                plotterSpectrum.ViewTendinaCH = true;
                plotterSpectrum.PointView_ToScan = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2;

                // The zoom parameters are applied before the first grid redraw, so the grid is
                // drawn with the current zoom.
                reffMain.ChangePlotParamsZoom();
                plotterSpectrum.RedrawGrid();
                plotterSpectrum.startFreqString = "";
                plotterSpectrum.stopFreqString = "";
                double PlotStartFreq = GlobalVar.StartFrequency.UiVal;
                double PlotStopFreq = GlobalVar.StopFrequency.UiVal;
                double deltaX = (PlotStopFreq - PlotStartFreq) / plotterSpectrum.DivX;

                plotterSpectrum.ViewTrigger = false;
                plotterSpectrum.CPgridColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotterSpectrum.CPlblColor = GlobalVar.CPcolorList[GlobalVar.CPColor.UiVal];
                plotterSpectrum.MaxLevelPloted = -200;
                reffMain.GestCPplot(plotterSpectrum);
                plotterSpectrum.ViewMinMaxHold = true;
                // Both spectrum and CP holds follow the same two global flags.
                plotterSpectrum.EnMinHold = GlobalVar.EnMinHold;
                plotterSpectrum.EnMaxHold = GlobalVar.EnMaxHold;
                plotterSpectrum.EnCPMaxHold = GlobalVar.EnMaxHold;
                plotterSpectrum.EnCPMinHold = GlobalVar.EnMinHold;

                // These flags make the main form restart min/max hold tracking and treat the plot
                // array as not yet full after the reinit.
                reffMain.ResetMaxHoldFlag_Demod = true;
                reffMain.ResetMinHoldFlag_Demod = true;
                reffMain.PlotArrayFull = false;

                // Serve per inizializzuare i parametri interni 
                plotterSpectrum.InitData();
                plotterSpectrum.RedrawGrid();
                plotterSpectrum.Refresh();

                if (reinitHistory) InitPlotHystory();
            }
            catch (Exception ex)
            {
                string ss = "ctlMain (InitPlot): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(ss, "Main");
            }
        }

        /// <summary>
        /// Renders the wide spectrum into a bitmap of its own size and puts it on the clipboard.
        /// </summary>
        private void MenuCopyToClipboard_Click(object sender, EventArgs e)
        {
            Bitmap b = new Bitmap(plotterSpectrum.Width, plotterSpectrum.Height);
            plotterSpectrum.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Clipboard.SetImage(b);
        }

        /// <summary>
        /// A right click opens a one-item copy menu. Any other button maps the click point to a
        /// frequency through CalcFreqFromPlot, which may adjust Pelem through ref. Only a left
        /// click then retunes the decoder through InitAnalyzeMk0. The loop finds the column between
        /// two CoordXPowerVal coordinates and derives TetraChannelStart + i. Exceptions are
        /// swallowed.
        /// </summary>
        private void plotterSpectrum_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    ContextMenu m = new ContextMenu();
                    m.MenuItems.Add(new MenuItem($"COPY TO CLIPBOARD", MenuCopyToClipboard_Click));
                    m.Show(plotterSpectrum, new Point(e.X, e.Y));
                }
                else
                {
                    double freq = 0;
                    Point Pelem = new Point(e.X, e.Y);
                    int idxScan = reffMain.TrovaIdxPlot(plotterSpectrum, Pelem);

                    if (reffMain.CalcFreqFromPlot(plotterSpectrum, ref Pelem, ref freq))
                    {
                        int idxch = 0;
                        for (int i = 0; i < plotterSpectrum.CoordXPowerVal.Length - 1; i++)
                        {
                            if ((Pelem.X > (int)plotterSpectrum.CoordXPowerVal[i]) && (Pelem.X <= (int)plotterSpectrum.CoordXPowerVal[i + 1]))
                            {
                                idxch = GlobalVar.TetraChannelStart.UiVal + i;
                            }
                        }

                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            InitAnalyzeMk0(freq);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }

        /// <summary>
        /// Works only outside sweep mode. It moves the selected marker, if there is one, to freq,
        /// converts freq to a channel and that channel's frequency in Hz, and hands both to
        /// SetNewManualTetra. It updates the hidden channel box without firing its event and
        /// rebuilds the small plots. NeighListLengh and PadLeftForm are fixed at 5 and 24 on each
        /// call.
        /// </summary>
        public void InitAnalyzeMk0(double freq)
        {
            try
            {
                ResizeAnalyzePlotter();
                GlobalVar.NeighListLengh = 5;
                GlobalVar.PadLeftForm = 24;

                if (GlobalVar.isSweepMode.UiVal == 0)
                {
                    if (GlobalVar.SelectedMarker >= 0)
                    {
                        int SelectedMk = GlobalVar.SelectedMarker;
                        GlobalVar.markers[SelectedMk].AbscissaValue = freq;
                        GlobalVar.markers[SelectedMk].FreqOCTAIdx.UiVal = reffMain.FindIdxMk(freq);
                    }
                    int ch = GlobalVar.CalculateChannel(freq);
                    uint ChInFreqHz = GlobalVar.ConvertCHtoFreqHz(ch);
                    reffMain.SetNewManualTetra(ChInFreqHz, freq);

                    // The comparison uses the channel from the last SetDataSpectrum call, so the
                    // box is updated whenever that channel differs.
                    if (numCHanlyze.Value != spectrumTetra1.Channel) SetNumericUpDownValue(numCHanlyze, ch);

                    InitAllPlotterAnalyze();
                }
            }
            catch (Exception ex)
            {
                string ss = ex.Message;
            }
        }

        // *************************
        // MakerForm
        private bool initchek(CheckBox sel, CheckBox a1, CheckBox a2, CheckBox a3)
        {
            // Returns true only when sel is Checked and the other three boxes are Unchecked. This
            // is the case where the first marker just switched on should also become the selected
            // one.
            bool Result = false;

            if (sel.CheckState == CheckState.Checked && a1.CheckState == CheckState.Unchecked && a2.CheckState == CheckState.Unchecked && a3.CheckState == CheckState.Unchecked)
            {
                Result = true;
            }
            return Result;
        }
        private void SetEnableMk()
        {
            // Sets the box of GlobalVar.SelectedMarker to Indeterminate, which runs that box's
            // CheckStateChanged handler again. An index outside 0-3 changes nothing.
            if (GlobalVar.SelectedMarker == 0) chkMK1.CheckState = CheckState.Indeterminate;
            if (GlobalVar.SelectedMarker == 1) chkMK2.CheckState = CheckState.Indeterminate;
            if (GlobalVar.SelectedMarker == 2) chkMK3.CheckState = CheckState.Indeterminate;
            if (GlobalVar.SelectedMarker == 3) chkMK4.CheckState = CheckState.Indeterminate;
        }
        /// <summary>
        /// Maps a stored marker to a box state: disabled gives Unchecked, enabled gives Checked,
        /// enabled and selected gives Indeterminate. An exception, for example a markers array
        /// shorter than index + 1, is swallowed and leaves the box unchanged.
        /// </summary>
        private void InitMkstate(CheckBox s, int index)
        {
            try
            {
                if (GlobalVar.markers[index].Enabled)
                {
                    if (GlobalVar.markers[index].Selected)
                    {
                        s.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        s.CheckState = CheckState.Checked;
                    }
                }
                else s.CheckState = CheckState.Unchecked;
            }
            catch (Exception e)
            {
                string ss = e.Message;
            }
        }

        /// <summary>
        /// Reports a box state as SetMKenable(enabled, selected, index): Checked gives (true,
        /// false), Unchecked gives (false, false) and Indeterminate gives (true, true).
        /// </summary>
        private void GestMK(CheckBox s, int index)
        {
            if (s.CheckState == CheckState.Checked)
            {
                reffMain.SetMKenable(true, false, index);
            }
            else if (s.CheckState == CheckState.Unchecked)
            {
                reffMain.SetMKenable(false, false, index);
            }
            else
            {
                reffMain.SetMKenable(true, true, index);
            }
        }

        /// <summary>
        /// Keeps at most one Indeterminate (selected) box. If MK1 is the only box on, it is
        /// promoted to Indeterminate. When it is Indeterminate, any other Indeterminate box is
        /// demoted to Checked. Each such change re-enters that box's handler. Example: with all
        /// off, checking MK1 promotes it; the nested call reports (true, true, 0), then this outer
        /// call reports the same state again. If no box is left selected, SetEnableMk restores the
        /// global choice.
        /// </summary>
        private void chkMK1_CheckStateChanged(object sender, EventArgs e)
        {
            if (initchek(chkMK1, chkMK2, chkMK3, chkMK4)) chkMK1.CheckState = CheckState.Indeterminate;

            if (chkMK1.CheckState == CheckState.Indeterminate)
            {
                if (chkMK2.CheckState == CheckState.Indeterminate) chkMK2.CheckState = CheckState.Checked;
                if (chkMK3.CheckState == CheckState.Indeterminate) chkMK3.CheckState = CheckState.Checked;
                if (chkMK4.CheckState == CheckState.Indeterminate) chkMK4.CheckState = CheckState.Checked;
            }
            GestMK(chkMK1, 0);

            if (chkMK1.CheckState != CheckState.Indeterminate && chkMK2.CheckState != CheckState.Indeterminate && chkMK3.CheckState != CheckState.Indeterminate && chkMK4.CheckState != CheckState.Indeterminate) SetEnableMk();
        }

        /// <summary>
        /// Draws an "X" at (1,1) over an Indeterminate box, marking the selected marker.
        /// </summary>
        private void chkMK1_Paint(object sender, PaintEventArgs e)
        {
            CheckBox s = (CheckBox)sender;
            if (s.CheckState == CheckState.Indeterminate) e.Graphics.DrawString("X", s.Font, Brushes.Black, new Point(1, 1));
        }
        /// <summary>
        /// Same rule as MK1's handler, for marker index 1.
        /// </summary>
        private void chkMK2_CheckStateChanged(object sender, EventArgs e)
        {
            if (initchek(chkMK2, chkMK1, chkMK3, chkMK4)) chkMK2.CheckState = CheckState.Indeterminate;
            if (chkMK2.CheckState == CheckState.Indeterminate)
            {
                if (chkMK1.CheckState == CheckState.Indeterminate) chkMK1.CheckState = CheckState.Checked;
                if (chkMK3.CheckState == CheckState.Indeterminate) chkMK3.CheckState = CheckState.Checked;
                if (chkMK4.CheckState == CheckState.Indeterminate) chkMK4.CheckState = CheckState.Checked;
            }
            GestMK(chkMK2, 1);
            if (chkMK1.CheckState != CheckState.Indeterminate && chkMK2.CheckState != CheckState.Indeterminate && chkMK3.CheckState != CheckState.Indeterminate && chkMK4.CheckState != CheckState.Indeterminate) SetEnableMk();
        }

        /// <summary>
        /// Same "X" overlay as MK1, for the selected state.
        /// </summary>
        private void chkMK2_Paint(object sender, PaintEventArgs e)
        {
            CheckBox s = (CheckBox)sender;
            if (s.CheckState == CheckState.Indeterminate) e.Graphics.DrawString("X", s.Font, Brushes.Black, new Point(1, 1));
        }

        /// <summary>
        /// Same rule as MK1's handler, for marker index 2.
        /// </summary>
        private void chkMK3_CheckStateChanged(object sender, EventArgs e)
        {
            if (initchek(chkMK3, chkMK2, chkMK1, chkMK4)) chkMK3.CheckState = CheckState.Indeterminate;
            if (chkMK3.CheckState == CheckState.Indeterminate)
            {
                if (chkMK2.CheckState == CheckState.Indeterminate) chkMK2.CheckState = CheckState.Checked;
                if (chkMK1.CheckState == CheckState.Indeterminate) chkMK1.CheckState = CheckState.Checked;
                if (chkMK4.CheckState == CheckState.Indeterminate) chkMK4.CheckState = CheckState.Checked;
            }
            GestMK(chkMK3, 2);
            if (chkMK1.CheckState != CheckState.Indeterminate && chkMK2.CheckState != CheckState.Indeterminate && chkMK3.CheckState != CheckState.Indeterminate && chkMK4.CheckState != CheckState.Indeterminate) SetEnableMk();
        }
        /// <summary>
        /// Same "X" overlay as MK1, for the selected state.
        /// </summary>
        private void chkMK3_Paint(object sender, PaintEventArgs e)
        {
            CheckBox s = (CheckBox)sender;
            if (s.CheckState == CheckState.Indeterminate) e.Graphics.DrawString("X", s.Font, Brushes.Black, new Point(1, 1));
        }

        /// <summary>
        /// Same rule as MK1's handler, for marker index 3.
        /// </summary>
        private void chkMK4_CheckStateChanged(object sender, EventArgs e)
        {
            if (initchek(chkMK4, chkMK2, chkMK3, chkMK1)) chkMK4.CheckState = CheckState.Indeterminate;
            if (chkMK4.CheckState == CheckState.Indeterminate)
            {
                if (chkMK2.CheckState == CheckState.Indeterminate) chkMK2.CheckState = CheckState.Checked;
                if (chkMK3.CheckState == CheckState.Indeterminate) chkMK3.CheckState = CheckState.Checked;
                if (chkMK1.CheckState == CheckState.Indeterminate) chkMK1.CheckState = CheckState.Checked;
            }
            GestMK(chkMK4, 3);
            if (chkMK1.CheckState != CheckState.Indeterminate && chkMK2.CheckState != CheckState.Indeterminate && chkMK3.CheckState != CheckState.Indeterminate && chkMK4.CheckState != CheckState.Indeterminate) SetEnableMk();
        }

        /// <summary>
        /// Same "X" overlay as MK1, for the selected state.
        /// </summary>
        private void chkMK4_Paint(object sender, PaintEventArgs e)
        {
            CheckBox s = (CheckBox)sender;
            if (s.CheckState == CheckState.Indeterminate) e.Graphics.DrawString("X", s.Font, Brushes.Black, new Point(1, 1));
        }

        // **************************************

        private void btnMKtoCF_Click(object sender, EventArgs e)
        {
            // Takes the frequency of the Indeterminate (selected) marker. The boxes are checked
            // MK1 to MK4, so a later match would win. The frequency is formatted with four
            // decimals, for example 390.0125 gives "390.0125".
            string freqStrVal = "";
            double freq = 0;

            if (chkMK1.CheckState == CheckState.Indeterminate)
            {
                freq = GlobalVar.markers[0].AbscissaValue;
                freqStrVal = freq.ToString("##0.0000");
            }
            if (chkMK2.CheckState == CheckState.Indeterminate)
            {
                freq = GlobalVar.markers[1].AbscissaValue;
                freqStrVal = freq.ToString("##0.0000");
            }
            if (chkMK3.CheckState == CheckState.Indeterminate)
            {
                freq = GlobalVar.markers[2].AbscissaValue;
                freqStrVal = freq.ToString("##0.0000");
            }
            if (chkMK4.CheckState == CheckState.Indeterminate)
            {
                freq = GlobalVar.markers[3].AbscissaValue;
                freqStrVal = freq.ToString("##0.0000");
            }
            // With no selected marker, or a marker at 0, nothing happens. Otherwise the origin is
            // snapshotted once and the main form retunes, and it may rewrite the string through
            // ref.
            if (freq > 0)
            {
                if (OriginalSpan == 0)
                {
                    OriginalFreq = GlobalVar.CenterFreqManual.UiVal;
                    OriginalSpan = GlobalVar.GloabalSpan.UiVal;
                }
                reffMain.ChangeCenterFreqForm(ref freqStrVal);
            }
        }

        /// <summary>
        /// On Enter, the text is cleaned by ExtractNumFromString and the origin snapshot is taken
        /// once. In channel mode, the number is stored as TetraChannel and converted to a formatted
        /// center frequency, but the retune happens only when the filter step is 25000. In
        /// frequency mode, the cleaned text is sent as is, and the version the main form returns is
        /// written back to the box.
        /// </summary>
        private void textGoTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string correctstring;
                if (GlobalVar.ExtractNumFromString(textGoTo.Text, out correctstring))
                {
                    if (OriginalSpan == 0)
                    {
                        OriginalFreq = GlobalVar.CenterFreqManual.UiVal;
                        OriginalSpan = GlobalVar.GloabalSpan.UiVal;
                    }

                    if (chkCH.Checked)
                    {
                        GlobalVar.TetraChannel.UiVal = Convert.ToInt32(correctstring);
                        double freq = GlobalVar.ConvertCHtoFreq(GlobalVar.TetraChannel.UiVal);
                        string strvalue = GlobalVar.FormatCenterFreq(freq);
                        if (GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal] == 25000)
                        {
                            reffMain.ChangeCenterFreqForm(ref strvalue);
                        }
                    }
                    else
                    {
                        reffMain.ChangeCenterFreqForm(ref correctstring);
                        textGoTo.Text = correctstring;
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while loading. Otherwise the origin is snapshotted once and the span text goes
        /// to ChangeSpanForm. When the manual decoder is on, the decoder plot is refreshed as well.
        /// All list items are whole numbers, so the conversion succeeds for list selections.
        /// </summary>
        private void comboSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!InLoad)
            {
                if (OriginalSpan == 0)
                {
                    OriginalFreq = GlobalVar.CenterFreqManual.UiVal;
                    OriginalSpan = GlobalVar.GloabalSpan.UiVal;
                }

                int span = Convert.ToInt32(comboSpan.Text);
                string strParam = comboSpan.Text;
                reffMain.ChangeSpanForm(strParam);

                if (GlobalVar.EnableManualTetraDecoder)
                {
                    reffMain.RefreshTetraInfoPlot();
                }
            }
        }

        /// <summary>
        /// Same path for a span typed and confirmed with Enter. Text that is not an integer is
        /// ignored, although the origin snapshot has already been taken.
        /// </summary>
        private void comboSpan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (OriginalSpan == 0)
                {
                    OriginalFreq = GlobalVar.CenterFreqManual.UiVal;
                    OriginalSpan = GlobalVar.GloabalSpan.UiVal;
                }

                int span;
                if (!int.TryParse(comboSpan.Text, out span)) return;
                string strParam = comboSpan.Text;
                reffMain.ChangeSpanForm(strParam);

                if (GlobalVar.EnableManualTetraDecoder)
                {
                    reffMain.RefreshTetraInfoPlot();
                }
            }
        }

        /// <summary>
        /// The "MHz" unit label is shown only when GoTo takes a frequency instead of a channel.
        /// </summary>
        private void chkCH_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCH.Checked) lblType.Visible = true;
            else lblType.Visible = false;
        }

        private void comboDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected list text is parsed as the dB per division and applied by the main
            // form.
            reffMain.SetDbDivPlotter(Convert.ToDouble(comboDiv.Text));
        }

        private void txtRefLev_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string correctstring;
                if (GlobalVar.ExtractNumFromString(txtRefLev.Text, out correctstring))
                {
                    // The cleaned level must fit a 16-bit integer, -32768 to 32767.
                    reffMain.SetRefLev(Convert.ToInt16(correctstring));
                }
            }
        }

        private void txtNDivX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string correctstring;
                if (GlobalVar.ExtractNumFromString(txtNDivX.Text, out correctstring))
                {
                    // The cleaned number becomes the X division count through the main form.
                    reffMain.SetNDiv(Convert.ToInt32(correctstring));
                }
            }
        }

        private void txtNDivY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string correctstring;
                if (GlobalVar.ExtractNumFromString(txtNDivY.Text, out correctstring))
                {
                    // The cleaned number becomes the Y division count through the main form.
                    reffMain.SetNDivY(Convert.ToInt32(correctstring));
                }
            }
        }

        private void comboCPview_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The call is made only when the index differs from the stored view. Restoring the
            // stored selection in LoadObjSettings therefore does not call back.
            if (GlobalVar.CP_ModeView != (CP_View)comboCPview.SelectedIndex)
            {
                reffMain.SetCPmodeView(comboCPview.SelectedIndex);
            }
        }
        private void mumAVGdepth_ValueChanged(object sender, EventArgs e)
        {
            // The depth is stored directly in GlobalVar; there is no reffMain call, so readers
            // pick it up on their next use.
            GlobalVar.PlotAvgDepth.UiVal = (int)mumAVGdepth.Value;
        }
        private void comboCPcolor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The main form applies the color at this index of CPcolorList.
            reffMain.SetCPColor(comboCPcolor.SelectedIndex);
        }

        /// <summary>
        /// A right click offers a copy of the history plot; other buttons do nothing.
        /// </summary>
        private void plotterHistory_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add(new MenuItem($"COPY TO CLIPBOARD", MenuCopyToClipboardH_Click));
                m.Show(plotterHistory, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Copies the history plot to the clipboard as a bitmap of its current size.
        /// </summary>
        private void MenuCopyToClipboardH_Click(object sender, EventArgs e)
        {
            Bitmap b = new Bitmap(plotterHistory.Width, plotterHistory.Height);
            plotterHistory.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Clipboard.SetImage(b);
        }

        /// <summary>
        /// A right click offers a copy of the small spectrum.
        /// </summary>
        private void spectrumTetra1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add(new MenuItem($"COPY TO CLIPBOARD", MenuCopyToClipboardS_Click));
                m.Show(spectrumTetra1, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Copies the small spectrum to the clipboard as a bitmap.
        /// </summary>
        private void MenuCopyToClipboardS_Click(object sender, EventArgs e)
        {
            Bitmap b = new Bitmap(spectrumTetra1.Width, spectrumTetra1.Height);
            spectrumTetra1.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Clipboard.SetImage(b);
        }

        /// <summary>
        /// A right click offers a copy of the constellation.
        /// </summary>
        private void constellationTetra1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add(new MenuItem($"COPY TO CLIPBOARD", MenuCopyToClipboardC_Click));
                m.Show(constellationAnalyzer, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Copies the constellation to the clipboard as a bitmap.
        /// </summary>
        private void MenuCopyToClipboardC_Click(object sender, EventArgs e)
        {
            Bitmap b = new Bitmap(constellationAnalyzer.Width, constellationAnalyzer.Height);
            constellationAnalyzer.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
            Clipboard.SetImage(b);
        }

        private void comboMaxVER_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends the new maximum; InitPlotHystory uses PointMaxLevHistory for the per-division
            // scale.
            SelHistoryVERSpectrumParam();
        }

        /// <summary>
        /// Parses the combo text as the history maximum and hands it to the main form. Text that
        /// does not parse is swallowed and nothing changes.
        /// </summary>
        private void SelHistoryVERSpectrumParam()
        {
            try
            {
                double Max = Convert.ToDouble(comboMaxVER.Text);
                reffMain.SetPlotVERHistory(Max);
            }
            catch (SystemException) { }
        }

        private void txtFreqAnalyze_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnResetVER_Click(object sender, EventArgs e)
        {
            // Restarts statistic 0. The isReset flag marks that reset for other code that reads
            // tetraFormInfoUi.
            GlobalVar.Tetra_statistic[0].RestartCalc();
            GlobalVar.tetraFormInfoUi.isReset[0] = 1;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the min-hold trace of the history plot; stored samples are kept.
            plotterHistory.EnMinHold = checkBox1.Checked;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the max-hold trace of the history plot.
            plotterHistory.EnMaxHold = checkBox2.Checked;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the CP trace and rebuilds the history plot, which clears every stored
            // sample.
            plotterHistory.EnableView1 = checkBox3.Checked;
            InitPlotHystory();
        }

        /// <summary>
        /// Recording starts only from real-time mode. The duration comes from RecDurationTimes at
        /// the combo index; an index of -1 (typed text) falls back to 0. Durations over 30000 ms
        /// are refused when the span exceeds 1025000 Hz. The duration and then the mode are sent.
        /// Results are OR-ed, so any nonzero result skips the UI update. During playback a warning
        /// is shown; during recording nothing happens.
        /// </summary>
        private void buttonStartRec_Click(object sender, EventArgs e)
        {
            int res = 0;

            switch (GlobalVar.dllAcquisitionMode.UiVal)
            {
                case (int)_OCTA_DATAXFER_MODE.STD_XFER: // REAL TIME
                    int idx = comboRecTime.SelectedIndex;
                    if (idx < 0) idx = 0;
                    GlobalVar.RecDurationTime_ms = GlobalVar.RecDurationTimes[idx] * 1000;
                    if ((GlobalVar.RecDurationTime_ms > 30000) && (GlobalVar.GloabalSpan.UiVal > 1025000))
                    {
                        MessageBox.Show("60sec REC not enabled!", reffMain.Traduci("Warning", "msg_0111"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        res = reffMain.CmdSetHwParamsToHwsFile((int)_OCTA_FW_PARAMS_HWS.FWCMD_HWS_SET_FW_REC_DURATION_MS, (double)GlobalVar.RecDurationTime_ms);
                        // The global mode changes before the second command because that command
                        // sends this value.
                        GlobalVar.dllAcquisitionMode.UiVal = (int)_OCTA_DATAXFER_MODE.REC_DATA; // Recording Mode
                        res |= reffMain.CmdSetHwParamsToHwsFile((int)_OCTA_FW_PARAMS_HWS.FWCMD_HWS_SET_FW_DATAXFER_MODE, (double)GlobalVar.dllAcquisitionMode.UiVal);
                        if (res == 0)
                        {
                            GlobalVar.ReloadDSPlib = true;
                            GlobalVar.ForceSendSweepTable = true;
                            buttonStartRec.ForeColor = Color.White;
                            buttonStartRec.BackColor = Color.Red;
                            EnableDisableChangeFreq();
                            reffMain.InitControls2();
                        }
                    }
                    break;
                case (int)_OCTA_DATAXFER_MODE.PLAY_FILE: //FILE MODE
                    MessageBox.Show(reffMain.Traduci("Please Stop Play File", "msg_0057") + "!", reffMain.Traduci("Warning", "msg_0111"),
                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    break;
            }
        }

        private void buttonPlayFile_Click(object sender, EventArgs e) { PlayFile(); }

        /// <summary>
        /// Playback starts only from real-time mode; a running recording shows a warning instead.
        /// The chosen .wav path is made relative, for example C:\Root\Recordings\a.wav with that
        /// folder as InitialDirectory gives "\Recordings\a.wav". The name is sent as a Unicode
        /// string, then the mode. The global mode is switched only after both commands return 0.
        /// Exceptions are logged.
        /// </summary>
        public void PlayFile()
        {
            int res = 0;
            try
            {
                string Name = string.Empty, path = string.Empty;
                switch (GlobalVar.dllAcquisitionMode.UiVal)
                {
                    case (int)_OCTA_DATAXFER_MODE.STD_XFER: // REAL TIME

                        using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                        {
                            string Folder = "\\Recordings";
                            openFileDialog1.InitialDirectory = reffMain._pDocuments + reffMain._pDocumentsSubFld + Folder;
                            openFileDialog1.Filter = "wav files (*.wav)|*.wav";
                            openFileDialog1.FilterIndex = 2;
                            openFileDialog1.RestoreDirectory = true;

                            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                path = openFileDialog1.FileName;
                                string filename_path = Folder;
                                filename_path += "\\";
                                filename_path += path.Substring(openFileDialog1.InitialDirectory.Length + 1);
                                GlobalVar.PathPlayFile = filename_path;
                                res = reffMain.CmdSetStrings(_OCTA_STRINGS_TYPES.PLAY_FILE_NAME, EncodingTypes.Unicode, filename_path);
                                if (res == 0)
                                {
                                    res = reffMain.CmdSetHwParamsToHwsFile((int)_OCTA_FW_PARAMS_HWS.FWCMD_HWS_SET_FW_DATAXFER_MODE, (double)((int)_OCTA_DATAXFER_MODE.PLAY_FILE));
                                    if (res == 0)
                                    {
                                        GlobalVar.ReloadDSPlib = true;
                                        GlobalVar.ForceSendSweepTable = true;
                                        SetButtonPlayFile(_OCTA_DATAXFER_MODE.PLAY_FILE);
                                        Thread.Sleep(1);
                                        // The global mode is set before EnableDisableChangeFreq,
                                        // which reads it to lock frequency and span.
                                        GlobalVar.dllAcquisitionMode.UiVal = (int)_OCTA_DATAXFER_MODE.PLAY_FILE;
                                        EnableDisableChangeFreq();
                                        reffMain.InitControls2();
                                    }
                                }
                            }
                        }
                        break;
                    case (int)_OCTA_DATAXFER_MODE.REC_DATA: //RECORDING MODE
                        MessageBox.Show(reffMain.Traduci("Please Stop Recording", "msg_0055") + "!", reffMain.Traduci("Warning", "msg_0111"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                }
            }
            catch (Exception e)
            {
                string ss = "Spectrum (PlayFile): " + e.Message + "\n" + e.StackTrace;
                reffMain.Log(ss, "EXC");
            }
        }

        /// <summary>
        /// Red with white text marks playback; any other mode restores the default colors.
        /// </summary>
        public void SetButtonPlayFile(_OCTA_DATAXFER_MODE mode)
        {
            if (mode == _OCTA_DATAXFER_MODE.PLAY_FILE)
            {
                buttonPlayFile.ForeColor = Color.White;
                buttonPlayFile.BackColor = Color.Red;
            }
            else
            {
                buttonPlayFile.BackColor = SystemColors.ControlLight;
                buttonPlayFile.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Always uses Invoke, so it can be called from any thread, including the UI thread where
        /// it runs directly. After the colors change it updates the frequency lock, which reads
        /// GlobalVar's mode, and then InitControls2.
        /// </summary>
        public void SetButtonStartRecCb(_OCTA_DATAXFER_MODE m)
        {

            this.Invoke((MethodInvoker)delegate
            {
                if (m == _OCTA_DATAXFER_MODE.REC_DATA)
                {
                    buttonStartRec.ForeColor = Color.White;
                    buttonStartRec.BackColor = Color.Red;
                    buttonStartRec.Refresh();
                }
                else
                {
                    buttonStartRec.BackColor = SystemColors.ControlLight;
                    buttonStartRec.ForeColor = Color.Black;
                    buttonStartRec.Refresh();
                }
                EnableDisableChangeFreq();
                reffMain.InitControls2();
            });
        }

        private void buttonStopFile_Click(object sender, EventArgs e)
        {
            // A result of 0 from StopRecording means the stop succeeded. The lock state is
            // recomputed from whatever mode StopRecording left in GlobalVar.
            if (reffMain.StopRecording() == 0)
            {
                SetButtonPlayFile(_OCTA_DATAXFER_MODE.STD_XFER);
                EnableDisableChangeFreq();
            }
        }

        private void btnSaveNew_Click(object sender, EventArgs e)
        {
            // Forgets the origin, so the current setting becomes the new origin at the next
            // retune.
            OriginalFreq = 0;
            OriginalSpan = 0;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Restores the snapshot; both values are 0 if no retune happened. The snapshot is not
            // cleared, so BACK can be pressed again.
            reffMain.ReloadOldSet(OriginalSpan, OriginalFreq);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // Copies the decoder's current channel or frequency, as set by the last
            // SetDataSpectrum call, into the box.
            if (chkCHFreq.Checked)
            {
                txtFreqAnalyze.Text = spectrumTetra1.Channel.ToString();
            }
            else
            {
                txtFreqAnalyze.Text = spectrumTetra1.Frequency.ToString("##0.0000");
            }
        }

        /// <summary>
        /// In channel mode, the number is converted to Hz and MHz. Otherwise it is read as MHz and
        /// scaled, for example 390.0125 gives 390012500 Hz. Both values go to SetNewManualTetra,
        /// the small plots are rebuilt, and the box is emptied. Text without a number is ignored.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            string correctstring;
            if (GlobalVar.ExtractNumFromString(txtFreqAnalyze.Text, out correctstring))
            {
                UInt32 freqHZ = 0;
                double freq = 0;

                if (chkCHFreq.Checked)
                {
                    int ch = Convert.ToInt32(correctstring);
                    freqHZ = GlobalVar.ConvertCHtoFreqHz(ch);
                    freq = GlobalVar.ConvertCHtoFreq(ch);
                    txtFreqAnalyze.Text = (freq).ToString("##0.0000");
                }
                else
                {
                    freq = Convert.ToDouble(correctstring);
                    freqHZ = (UInt32)(freq * 1e6);
                }
                reffMain.SetNewManualTetra(freqHZ, freq);
                InitAllPlotterAnalyze();
                txtFreqAnalyze.Text = "";
            }
        }

        private void chkCHFreq_CheckedChanged(object sender, EventArgs e)
        {
            // The MHz unit is hidden in channel mode.
            lblmhz.Visible = !chkCHFreq.Checked;

            if (chkCHFreq.Checked)
            {
                lblCH.Text = "Channel";
                // Existing text is replaced with the current tuning frequency (tuningFreq[0], in
                // Hz) expressed in the new unit, not with a conversion of the typed value. For
                // example, 390012500 Hz shows as 390.0125 in frequency mode. An empty box stays
                // empty.
                if (txtFreqAnalyze.Text.Length > 0) txtFreqAnalyze.Text = GlobalVar.CalculateChannel(GlobalVar.tetraFormInfoUi.tuningFreq[0] * 1e-6).ToString();
            }
            else
            {
                lblCH.Text = "Frequency";
                if (txtFreqAnalyze.Text.Length > 0) txtFreqAnalyze.Text = (GlobalVar.tetraFormInfoUi.tuningFreq[0] * 1e-6).ToString("##0.0000");
            }
        }

        private void plotterSpectrum_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws Panel1 and then each of its children into one bitmap, asks for a file, and saves
        /// it with the format of the chosen filter: 1 gives JPEG, 2 gives BMP and 3 gives GIF. A
        /// cancelled dialog leaves FileName empty and nothing is saved. Exceptions are swallowed.
        /// </summary>
        private void btnPrintScreen_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap bp = new Bitmap(splitContainerAnalyze.Panel1.Width, splitContainerAnalyze.Panel1.Height);

                System.Drawing.Rectangle rc;
                rc = new System.Drawing.Rectangle();
                rc = splitContainerAnalyze.Panel1.ClientRectangle;
                splitContainerAnalyze.Panel1.DrawToBitmap(bp, rc);
                DrawChildren(splitContainerAnalyze.Panel1, bp, Point.Empty);

                SaveFileDialog ImgSave = new SaveFileDialog();
                ImgSave.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
                ImgSave.Title = "Save an Image File";
                ImgSave.ShowDialog();

                if (ImgSave.FileName != "")
                {
                    // Saves the Image via a FileStream created by the OpenFile method.
                    System.IO.FileStream fs = (System.IO.FileStream)ImgSave.OpenFile();
                    // Saves the Image in the appropriate ImageFormat based upon the
                    // File type selected in the dialog box.
                    // NOTE that the FilterIndex property is one-based.
                    switch (ImgSave.FilterIndex)
                    {
                        case 1:

                            bp.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;

                        case 2:
                            bp.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;

                        case 3:
                            bp.Save(fs, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                    }
                    fs.Close();
                }
            }
            catch (Exception ex) { string ss = ex.Message; }
        }

        /// <summary>
        /// Draws each visible child of parent into bp at its place (offset by at), back to front
        /// and through its own children: under Mono DrawToBitmap paints a control without them.
        /// </summary>
        internal static void DrawChildren(Control parent, Bitmap bp, Point at)
        {
            // In WinForms, index 0 is the front of the z-order, so counting down draws front
            // controls last, on top of those behind them.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control c = parent.Controls[i];
                if (!c.Visible) continue;
                // Offsets add up through each nesting level. For example, a child at Left 5, Top 5
                // inside a panel placed at (29, 225) lands at (34, 230).
                Point p = new Point(at.X + c.Left, at.Y + c.Top);
                c.DrawToBitmap(bp, new Rectangle(p, c.Size));
                DrawChildren(c, bp, p);
            }
        }
    }
}

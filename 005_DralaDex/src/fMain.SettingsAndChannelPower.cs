#pragma warning disable 1591, 1587, 1573

#region Using Directives

using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;

#endregion

namespace DralaDex
{
    public partial class fMain : Form
    {

        #region Variabili private fMain
        private void UpdateHwFrontEndVariables()
        {
            if (MainSolution.GlobalVar.dllAcquisitionMode.HwVal == 1)
            {


                //Ignoriamo le impostazioni Hardware
                this.calibFreqOffset = this.calibFreqOffsetForPlay;
                this.calibLevelOffset = this.calibLevelOffsetForPlay;

            }
            else
            {
                if (EnableCalibration.HwVal == 1)
                    return;

                if (MainSolution.GlobalVar.CheckHwFrontEnd() || forceFrontEndUpdate)
                {
                    int returned_status;
                    for (int j = 0; j < MainSolution.GlobalVar.FrontendWork.enFrontEnd.Length; j++)
                    {
                        //stiamo usando la variabile MainSolution.GlobalVar.FrontendWork perchè questa nel futuro potrebbe essere un buffer su cui si puà lavorare "in async" per poi inviare al DSP:
                        //di per se è inutile ora che lavoriamo direttamente su enFrontEnd
                        //In ogni caso lo SNDdata, usato anche dal DSP harwdare va assolutamente aggiornato quì
                        MainSolution.GlobalVar.FrontendWork.enFrontEnd[j].HwVal = MainSolution.GlobalVar.FrontendWork.enFrontEnd[j].UiVal;
                    }
                    //Va ritentata ...potrebbe non esserci....brutta forma di sicurezza..
                    forceFrontEndUpdate = false;

                    returned_status = 0;
                    returned_status = SendI2Ccommands(false);//false in quanto non siamo in inizializzazione
                    if (MainSolution.GlobalVar.ServiceMode) SetTStatusHw1Cb("Update FrontEnd", returned_status);
                }
            }
        }

        private void InitVarLocal()
        {
            CwStopPointIdx = new MainSolution.UshortParameter(50, 0, 1, 1000, 0, 100, 1);
        }

        /// <summary>
        /// Controlliamo che le impostazioni caricate dal file .XML ed i limiti definiti in globalvar coincidano ...e se necessario  reimpostiamo
        /// </summary>
        private void SwSettingsCheck()
        {


            if (MainSolution.GlobalVar.StartFrequency.UiVal < MainSolution.GlobalVar.MinFreq || MainSolution.GlobalVar.StartFrequency.UiVal > MainSolution.GlobalVar.MaxFreq)
                MainSolution.GlobalVar.StartFrequency.UiVal = 390;
            if (MainSolution.GlobalVar.StopFrequency.UiVal < MainSolution.GlobalVar.MinFreq || MainSolution.GlobalVar.StopFrequency.UiVal > MainSolution.GlobalVar.MaxFreq)
                MainSolution.GlobalVar.StopFrequency.UiVal = 395.025;

            //controillo che start <stop
            if (MainSolution.GlobalVar.StartFrequency.UiVal >= MainSolution.GlobalVar.StopFrequency.UiVal)
            {
                MainSolution.GlobalVar.StartFrequency.UiVal = 390;
                MainSolution.GlobalVar.StopFrequency.UiVal = 395.025;
            }

            CheckTraces(0);
            CheckTraces(1);
            CheckTraces(2);
            CheckTraces(3);

            if (MainSolution.GlobalVar.BwFilterIdx.UiVal < 0 ||  MainSolution.GlobalVar.BwFilterIdx.UiVal >= MainSolution.GlobalVar.FilterBwPreset.Length)
            {
                MainSolution.GlobalVar.BwFilterIdx.UiVal = 0;
            }

            if (MainSolution.GlobalVar.SweepPointN.UiVal < 1 || MainSolution.GlobalVar.SweepPointN.UiVal > 16001)
            {
                MainSolution.GlobalVar.SweepPointN.UiVal = 401;
            }
        }

        /// <summary>
        /// controlla che i valori caricati dal file .XML rientrino nei limiti definiti in globalvar
        /// </summary>
        /// <remarks>
        /// va chiamata due volte, compresa quella nello startup, oltre che in seguito al cambio modo a seuito di un INI
        /// </remarks>
        private void CheckTraces(int i)
        {
            if (!(i >= 0 && i < 1))
                return;

            if (System.Enum.IsDefined(typeof(MainSolution.TraceState), MainSolution.GlobalVar.TraceStateOCTA) == false)
            {
                MainSolution.GlobalVar.TraceStateOCTA = MainSolution.TraceState.OFF;
            }
            if (System.Enum.IsDefined(typeof(MainSolution.TraceMeas), MainSolution.GlobalVar.TraceMeasOCTA) == false)
            {
                MainSolution.GlobalVar.TraceMeasOCTA = MainSolution.TraceMeas.Unassigned;
            }
            if (MainSolution.GlobalVar.TraceMeasOCTA == MainSolution.TraceMeas.Unassigned)
            {
                MainSolution.GlobalVar.TraceMeasOCTA = MainSolution.TraceMeas.TraceMeasContinuous;
            }

            if (MainSolution.GlobalVar.RefLevel.UiVal < -200 || MainSolution.GlobalVar.RefLevel.UiVal > 100)
            {
                MainSolution.GlobalVar.RefLevel.UiVal = -60;
            }

            if (MainSolution.GlobalVar.RefPosition.UiVal < 0 || MainSolution.GlobalVar.RefPosition.UiVal > 8)
            {
                MainSolution.GlobalVar.RefPosition.UiVal = 8;
            }

            if (MainSolution.GlobalVar.dBPerDivIdx.UiVal < 0 || MainSolution.GlobalVar.dBPerDivIdx.UiVal > MainSolution.GlobalVar.dBPerDiv_list.Length - 1)
            {
                MainSolution.GlobalVar.dBPerDivIdx.UiVal = MainSolution.GlobalVar.dBPerDiv_list.Length - 1;
            }

            if (MainSolution.GlobalVar.NDivX.UiVal < 1 || MainSolution.GlobalVar.NDivX.UiVal > 50)
            {
                MainSolution.GlobalVar.NDivX.UiVal = 10;
            }
        }

        void CheckSettingsDirectory(MainSolution.DeviceInfoHwClass hw)
        {
            //---------------------------------------------------
            //Controlliamo se la directory di default esiste e carichiamo i valori
            MainSolution.GlobalVar.default_ProjectsPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), hw.Company, hw.NameProduct);

            if (!System.IO.Directory.Exists(MainSolution.GlobalVar.default_ProjectsPath))
            {
                if (MainSolution.GlobalVar.default_ProjectsPath.Length > 0)
                {
                    System.IO.Directory.CreateDirectory(MainSolution.GlobalVar.default_ProjectsPath);
                }
            }
        }
        #endregion

        #region Funzioni private fMain

        /// <summary>
        /// Funzione di lettura del file XML di Usertype e attivazione Debug (se necessario).
        /// </summary>
        private bool LoadDebugStatus()
        {
            Boolean _Debugmode = false;
            //Controlliamo se la directory di default esiste e carichiamo i valori 
            string default_ProjectsPath = MainSolution.GlobalVar.default_ProjectsPath;
            string fpath = System.IO.Path.Combine(default_ProjectsPath, "Srv01.xml");
            try
            {
                MainSolution.Xmlconfig cfgXml = new MainSolution.Xmlconfig(fpath, false);
                _Debugmode = cfgXml.Settings["ServiceStatus"].Value == "<SERVICE_DEBUG_PASSWORD>";
            }
            catch (Exception ex)
            {
                SaveServiceStatus(); //se non c'è il file verrà deviato nel catch!
                LoadDebugStatus(); // viene richiamata la funzione....
            }
            return _Debugmode;
        }
        /// <summary>
        /// Funzione di scrittura del file XML di Usertype e attivazione Debug (se necessario).
        /// </summary>
        private void SaveServiceStatus()
        {
            string default_ProjectsPath = MainSolution.GlobalVar.default_ProjectsPath;
            string fpath = System.IO.Path.Combine(default_ProjectsPath, "Srv01.xml");
            try
            {
                MainSolution.Xmlconfig cfgXml = new MainSolution.Xmlconfig(fpath, true);
                cfgXml.Settings["ServiceStatus"].Value = "None";   //raccolta di dati attraverso il file xml
                cfgXml.Save(fpath);
            }
            catch (Exception Ex)
            {
                string outMessagge = "SaveServiceStatus error:" + "\n" + Ex.Message;
                MessageBox.Show(outMessagge);
            }
        }
        /// <summary>
        /// Funzione di lettura del file XML di Usertype e attivazione Debug (se necessario).
        /// </summary>
        private bool LoadServiceStatus()
        {
            Boolean _Debugmode = false;
            //Controlliamo se la directory di default esiste e carichiamo i valori
            string default_ProjectsPath = MainSolution.GlobalVar.default_ProjectsPath;
            string fpath = System.IO.Path.Combine(default_ProjectsPath, "Srv01.xml");
            try
            {
                MainSolution.Xmlconfig cfgXml = new MainSolution.Xmlconfig(fpath, false);
                _Debugmode = cfgXml.Settings["ServiceStatus"].Value == "<SERVICE_MODE_PASSWORD>";
            }
            catch (Exception ex1)
            {
                SaveServiceStatus(); //se non c'è il file verrà deviato nel catch!
                LoadServiceStatus(); // viene richiamata la funzione....
            }
            return _Debugmode;
        }

        public void CaricaTutteAntenne(ref ComboBox comboAnt)
        {
            try
            {
                using (DataAccessLayer.DALUtility dalU = new DataAccessLayer.DALUtility())
                {
                    comboAnt.DataSource = dalU.GetValuesForComboSQLite(MainSolution.GlobalVar.DBlist[MainSolution.GlobalVar._idxDBlist]._path, "SELECT idAntenna AS ID, codAntenna FROM tblAntenne", true, Traduci("- SELECT -","msg_0077"));
                    MainSolution.GlobalVar.SetMembersCombo(comboAnt);
                }
            }
            catch (Exception)
            {
            }
        }


        double CalculateAntennaFactor(long freq)
        {
            double factor = 0;
            if (MainSolution.GlobalVar.IDantennaSelected > 0 && MainSolution.GlobalVar.EnableAntennaFact)
            {
                int i;
                for (i = 0; i < MainSolution.GlobalVar.AntOffset_X.Length; i++)
                {
                    if (freq < MainSolution.GlobalVar.AntOffset_X[i])
                        break;
                }

                if (i > 0)
                {
                    if (i == MainSolution.GlobalVar.AntOffset_X.Length)
                        factor = MainSolution.GlobalVar.AntOffset_Y[i - 1];
                    else
                        factor = MainSolution.GlobalVar.AntOffset_Y[i - 1] +
                            ((freq - MainSolution.GlobalVar.AntOffset_X[i - 1]) * (MainSolution.GlobalVar.AntOffset_Y[i] - MainSolution.GlobalVar.AntOffset_Y[i - 1]) / (MainSolution.GlobalVar.AntOffset_X[i] - MainSolution.GlobalVar.AntOffset_X[i - 1]));
                }
                else
                {
                    if (i < MainSolution.GlobalVar.AntOffset_X.Length)
                        factor = MainSolution.GlobalVar.AntOffset_Y[i];
                }
            }
            return factor;
        }

        public void ClearInterfaceProject()
        {

            if (uc_Mp != null)
                uc_Mp.ClearMap();
        }

        #endregion
        #region Funzioni di calcolo interno Plot

        private void ResetCPglobalval(int len)
        {
            try
            {
                if (uc_M != null)
                {
                    uc_M.plotter_scan.PowerValues = new float[len];
                }
                if (uc_A != null)
                {
                    uc_A.plotterSpectrum.PowerValues = new float[len];
                }

                GlobalPowerValues = new float[len];
                VectorErr = new float[len];
                InitGlobalPower();
            }
            catch (Exception ex)
            {
                string a = ex.Message;
            }
        }


        /// <summary>
        /// Funzione che calcola la griglia di valori del TETRACP di potenza (ad ogni ciclo di ricezione)
        /// </summary>
        private void CalculateCPpowerGrid(float[] powerCh, int counterSubreceiver)
        {
            try
            {
                int lenCPtab = powerCh.Length;

                if (GlobalPowerValues == null)
                    return;

                if (GlobalPowerValues.Length < lenCPtab)
                {
                    ResetCPglobalval(lenCPtab);
                }

                for (int i = 0; i < lenCPtab; i++)
                {
                    switch (MainSolution.GlobalVar.CP_ModeType)
                    {
                        case MainSolution.CP_Mode.MAX:
                            {
                                if (powerCh[i] > GlobalPowerValues[i])
                                {
                                    GlobalPowerValues[i] = powerCh[i];
                                }
                                break;
                            }
                        case MainSolution.CP_Mode.AVG2:
                            {
                                if (GlobalPowerValues[i] == -200)
                                {
                                    GlobalPowerValues[i] = powerCh[i];
                                }
                                else
                                {
                                    GlobalPowerValues[i] = (GlobalPowerValues[i] + powerCh[i]) / 2;
                                }
                                break;
                            }
                    }
                }


                if (ScansioneSubReceiver && SubReceiverOnProgress)
                {
                    if (!MainSolution.GlobalVar.SubReciverUi.TrigEnable[counterSubreceiver])
                    {
                        SaveSubCP(powerCh);
                    }
                    else
                    {
                        if (SubReceiverTrigStarted)
                        {
                            SaveSubCP(powerCh);
                        }
                        else
                        {
                            //controllo trigger
                            if (powerCh[powerCh.Length / 2] >= MainSolution.GlobalVar.SubReciverUi.TrigValue[counterSubreceiver])
                            {
                                SubReceiverTrigStarted = true;
                                MainSolution.GlobalVar.TimerSubReceiver[counterSubreceiver].Stop();
                                MainSolution.GlobalVar.TimerSubReceiver[counterSubreceiver].Reset();
                                MainSolution.GlobalVar.TimerSubReceiver[counterSubreceiver] = new System.Diagnostics.Stopwatch();
                                MainSolution.GlobalVar.TimerSubReceiver[counterSubreceiver].Start();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                string errore = "fMain (CalculateCPpowerGrid): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }

        /// <summary>
        /// Funzione che salva il valore nell'array del ciclo attivo del TETRACP di potenza (ad ogni ciclo di ricezione)
        /// </summary>
        private void SaveSubCP(float[] powerCh)
        {
            int middleIdx = powerCh.Length / 2;

            MainSolution.GlobalVar.CPsub[counterSubreceiver].countcp++;

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg = powerCh[middleIdx];
            else
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg = MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg + powerCh[middleIdx];

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg2 == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg2 = powerCh[middleIdx];
            else
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg2 = (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg2 + powerCh[middleIdx]) / 2;

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg8 == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg8 = powerCh[middleIdx];
            else
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg8 = (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg8 * 7 + powerCh[middleIdx]) / 8;

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg16 == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg16 = powerCh[middleIdx];
            else
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg16 = (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg16 * 15 + powerCh[middleIdx]) / 16;


            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg32 == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg32 = powerCh[middleIdx];
            else
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg32 = (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPavg32 * 31 + powerCh[middleIdx]) / 32;

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmax == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmax = powerCh[middleIdx];
            else if (powerCh[middleIdx] > MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmax)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmax = powerCh[middleIdx];

            if (MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmin == -200)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmin = powerCh[middleIdx];
            else if (powerCh[middleIdx] < MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmin)
                MainSolution.GlobalVar.CPsub[counterSubreceiver].CPmin = powerCh[middleIdx];
        }

        /// <summary>
        /// Funzione che converte una frequanza in MHz in coordinate sul punto della X
        /// </summary>
        double CalcCoordXFromF(double Freq, FastPlotter plot)
        {
            double StartFreq = MainSolution.GlobalVar.CenterFreqManual.UiVal - (MainSolution.GlobalVar.PointDivSpan[MainSolution.GlobalVar.SpectrumPoint.UiVal] / 2 * 1e-06);
            double StopFreq = MainSolution.GlobalVar.CenterFreqManual.UiVal + (MainSolution.GlobalVar.PointDivSpan[MainSolution.GlobalVar.SpectrumPoint.UiVal] / 2 * 1e-06);
            int _Stop = plot.Width - plot.BorderRight;

            double CoordX = plot.BorderLeft + (Freq - StartFreq) * (_Stop - plot.BorderLeft) / (StopFreq - StartFreq);
            if (CoordX < plot.BorderLeft) CoordX = plot.BorderLeft;
            if (CoordX > _Stop) CoordX = _Stop;

            return CoordX;
        }
        /// <summary>
        /// Funzione che genera il vettore per il tracciato del CP
        /// </summary>
        private void CalculateCPLine(int npower, FastPlotter plot)
        {
            try
            {
                int len = npower + 1;
                plot.CoordXPowerVal = new double[len];

                int tetraBw = MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal];
                double halfTetraBw = tetraBw / 2 * 1e-06;
                double tmpStart = MainSolution.GlobalVar.CenterFreqManual.UiVal - halfTetraBw;
                double tmpStop = MainSolution.GlobalVar.CenterFreqManual.UiVal + halfTetraBw;

                // forzare delle correzioni per le frequenze ai bordi.
                if (CalcCoordXFromF(tmpStart, plot) < 0 || CalcCoordXFromF(tmpStop, plot) < 0)
                {
                    halfTetraBw = MainSolution.GlobalVar.GloabalSpan.HwVal / 2.0 * 1e-06;
                    tmpStart = MainSolution.GlobalVar.CenterFreqManual.UiVal - halfTetraBw;
                    tmpStop = MainSolution.GlobalVar.CenterFreqManual.UiVal + halfTetraBw;
                }

                if (CalcCoordXFromF(tmpStart, plot) > 0)
                {
                    plot.CoordXPowerVal[len / 2 - 1] = CalcCoordXFromF(tmpStart, plot);
                }

                if (CalcCoordXFromF(tmpStop, plot) > 0)
                {
                    plot.CoordXPowerVal[len / 2] = CalcCoordXFromF(tmpStop, plot);
                }

                int pt = len / 2 - 1;
                double tmpFreq = tmpStart;
                for (int k = pt - 1; k >= 0; k--)
                {
                    tmpFreq = tmpFreq - tetraBw * 1e-06;
                    plot.CoordXPowerVal[k] = CalcCoordXFromF(tmpFreq, plot);
                }

                pt = len / 2 + 1;
                tmpFreq = tmpStop;
                for (int k = pt; k < len; k++)
                {
                    tmpFreq = tmpFreq + tetraBw * 1e-06;
                    plot.CoordXPowerVal[k] = CalcCoordXFromF(tmpFreq, plot);
                }
            }
            catch (Exception Ex)
            {
                string errore = "fMain (CalculateCPlinePoint): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }

        private void CalculateCoordTendina()
        {
            try
            {
                if (uc_A == null)
                    return;

                int tetraBw = MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal];
                double halfTetraBw = tetraBw / 2 * 1e-06;

                double tmpCentr = MainSolution.GlobalVar.tetraFormInfoHw.tuningFreq[0] * 1e-06;

                double tmpStart = tmpCentr - halfTetraBw;
                double tmpStop = tmpCentr + halfTetraBw;

                uc_A.plotterSpectrum.CoordTendinaA = (int)Math.Abs(CalcCoordXFromF(tmpStart, uc_A.plotterSpectrum)) + 1;
                uc_A.plotterSpectrum.CoordTendinaB = (int)Math.Abs(CalcCoordXFromF(tmpStop, uc_A.plotterSpectrum));

            }
            catch (Exception Ex)
            {
                string errore = "fMain (CalculateCoordTendina): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }

        private void CalculateChStart_ChStop(int lenCPtab)
        {
            try
            {
                int tetraBw = MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal];
                if (tetraBw == 25000)
                {
                    double tmpStart = MainSolution.GlobalVar.CenterFreqManual.UiVal - (lenCPtab / 2 * tetraBw * 1e-06);
                    if (tmpStart >= 300 && tmpStart < 400)
                    {
                        MainSolution.GlobalVar.TetraChannelStart.UiVal = MainSolution.GlobalVar.CalculateChannel(tmpStart);
                        if (uc_M != null)
                        {
                            uc_M.lblCHstart.Text = Convert.ToString(MainSolution.GlobalVar.TetraChannelStart.UiVal);
                        }
                    }
                    else
                    {
                        if (uc_M != null)
                        {
                            uc_M.lblCHstart.Text = "";
                        }

                        MainSolution.GlobalVar.TetraChannelStart.UiVal = 0;
                    }

                    tmpStart = MainSolution.GlobalVar.CenterFreqManual.UiVal + (lenCPtab / 2 * tetraBw * 1e-06);
                    if (tmpStart >= 300 && tmpStart < 400)
                    {
                        MainSolution.GlobalVar.TetraChannelStop.UiVal = MainSolution.GlobalVar.CalculateChannel(tmpStart);
                        if (uc_M != null)
                        {
                            uc_M.lblCHstop.Text = Convert.ToString(MainSolution.GlobalVar.TetraChannelStop.UiVal);
                        }
                    }
                    else
                    {
                        if (uc_M != null)
                        {
                            uc_M.lblCHstop.Text = "";
                        }

                        MainSolution.GlobalVar.TetraChannelStop.UiVal = 0;
                    }
                }
                else
                {
                    if (uc_M != null)
                    {
                        uc_M.lblCHstop.Text = "";
                        uc_M.lblCHstart.Text = "";
                    }

                    MainSolution.GlobalVar.TetraChannelStart.UiVal = 0;
                    MainSolution.GlobalVar.TetraChannelStop.UiVal = 0;
                }
            }
            catch (Exception Ex)
            {
                string errore = "fMain (CalculateChStart_ChStop): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }


        #endregion
        #region Funzioni di PREPARAZIONE dati (vecchio metodo eliminare e riciclare le funzioni)

        private void InitGraphicFromSettingFile()
        {
            try
            {
                ViewFormat();
                FoundSpanListIdx();
                SetFreqCenterFormCb(MainSolution.GlobalVar.FormatCenterFreq(MainSolution.GlobalVar.CenterFreqManual.UiVal), false, false);
                SetChannelCenterForm(MainSolution.GlobalVar.TetraChannel.UiVal);
                string span = MainSolution.GlobalVar.GloabalSpan.UiVal.ToString();

                if (MainSolution.GlobalVar.GloabalSpan.UiVal == 1025000)
                    span = "1000000";
                else if (MainSolution.GlobalVar.GloabalSpan.UiVal == 5025000)
                    span = "5000000";

                SetSpanFormCb(span, false);

                //Indidpementemente dai settings effettua il controllo sul valore di span
                MainSolution.GlobalVar.CheckSpanDLL();

                MainSolution.GlobalVar.ConvertCh_to_Freq(0);

                MainSolution.GlobalVar.CheckStartStop_daCenter();

                if (uc_M != null)
                {
                    uc_M.LoadColorCP();
                    updatePlotlbl = true;
                }

                if (uc_A != null)
                {
                    uc_A.LoadColorCP();
                    updatePlotlbl_A = true;
                }
            }
            catch (Exception Ex)
            {
                string errore = "fMain (InitGraphicFromSettingFile): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }
        #endregion

        #region Funzioni di inizializzazione e salvataggio configurazione software
        public void InitSwPlayFile()
        {
            if (MainSolution.GlobalVar.dllAcquisitionMode.UiVal == 1)
            {
                int isOk = CmdSetStrings(MainSolution._OCTA_STRINGS_TYPES.PLAY_FILE_NAME, MainSolution.EncodingTypes.ENCODING_UTF32, MainSolution.GlobalVar.PathPlayFile);

                if (isOk == 0)
                {
                    isOk = CmdSetHwParamsToHwsFile(6, 1);
                }

                if (isOk == 0)
                {
                    MainSolution.GlobalVar.ReloadDSPlib = true;
                    MainSolution.GlobalVar.ForceSendSweepTable = true;
                    Thread.Sleep(1);
                    MainSolution.GlobalVar.dllAcquisitionMode.UiVal = 1;
                }
                else
                {
                    MainSolution.GlobalVar.dllAcquisitionMode.UiVal = 0;
                }
            }
            else
            {
                StopRecFile();//neutralizziamo (??!?) lo stato precedente
            }

        }

        public void GetPlayFileCfAndSpan()
        {

            MainSolution.GlobalVar.globalWavInfo.Reset();
            CmdGetWavFileInfo(ref MainSolution.GlobalVar.globalWavInfo);

            if (MainSolution.GlobalVar.globalWavInfo._centerFreqHz > 0)
                MainSolution.GlobalVar.CenterFreqManual.UiVal = MainSolution.GlobalVar.globalWavInfo._centerFreqHz / 1e6;

            if (MainSolution.GlobalVar.globalWavInfo._centerFreqHz > 0)
                MainSolution.GlobalVar.GloabalSpan.UiVal = MainSolution.GlobalVar.globalWavInfo._bandwidth;




        }
        private int FoundSpanListIdx()
        {
            int result = -1;

            for (int i = 0; i < MainSolution.GlobalVar.SpanDefaultList.Length; i++)
            {
                if (MainSolution.GlobalVar.GloabalSpan.UiVal <= (MainSolution.GlobalVar.SpanDefaultList[i] * 1e3))
                {
                    MainSolution.GlobalVar.SpanListIdx.UiVal = i;
                    result = i;
                    break;
                }
            }

            return result;
        }


        private void ViewFormat()
        {
            if (MainSolution.GlobalVar.Units_dBm == true)
            {
                MainSolution.GlobalVar.TracePwrUnitsOCTA = MainSolution.TracePwrUnits.dBm;
            }
            else // _Units_dBV == true
            {
                if (MainSolution.GlobalVar.EnableAntennaFact == true)
                {
                    MainSolution.GlobalVar.TracePwrUnitsOCTA = MainSolution.TracePwrUnits.dBµV_m;
                }
                else
                {
                    MainSolution.GlobalVar.TracePwrUnitsOCTA = MainSolution.TracePwrUnits.dBµV;
                }
            }


        }
       
        public void SwConfigLoad()
        {
            try
            {
                MainSolution.GlobalVar.panelMnuXDim = Convert.ToInt16(MainSolution.GlobalVar.GetAppValue("panelMnuSize", MainSolution.GlobalVar.eParamType.eParamInteger, wAppButton.ToString()));
                MainSolution.GlobalVar.fMainMaximized = Convert.ToBoolean(MainSolution.GlobalVar.GetAppValue("fMainMaximized", MainSolution.GlobalVar.eParamType.eParamBool, ""));
                MainSolution.GlobalVar.TimerInterval = Convert.ToInt16(MainSolution.GlobalVar.GetAppValue("TimerInterval", MainSolution.GlobalVar.eParamType.eParamInteger, "500"));
                if (MainSolution.GlobalVar.TimerInterval < 0)
                {
                    MainSolution.GlobalVar.TimerInterval = 1000; //internal timer
                }
                MainSolution.GlobalVar.idLanguage = Convert.ToInt16(MainSolution.GlobalVar.GetAppValue("Language", MainSolution.GlobalVar.eParamType.eParamInteger, "3"));
                if (MainSolution.GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    MainSolution.GlobalVar.UIResfreshTime.UiVal = (int)Convert.ToInt16(MainSolution.GlobalVar.GetAppValue("RefreshTime", MainSolution.GlobalVar.eParamType.eParamInteger, "40"));
                }
                else
                {
                    MainSolution.GlobalVar.UIResfreshTime.UiVal = (int)Convert.ToInt16(MainSolution.GlobalVar.GetAppValue("RefreshTime", MainSolution.GlobalVar.eParamType.eParamInteger, "100"));
                }

                MainSolution.GlobalVar.SwapMode = Convert.ToBoolean(MainSolution.GlobalVar.GetAppValue("SwapMode", MainSolution.GlobalVar.eParamType.eParamBool, ""));
                MainSolution.GlobalVar.cfgUseCamera = Convert.ToBoolean(MainSolution.GlobalVar.GetAppValue("USEcamera", MainSolution.GlobalVar.eParamType.eParamBool, ""));
                MainSolution.GlobalVar.cfgCameraIpAddress = MainSolution.GlobalVar.GetAppValue("IPcamera", MainSolution.GlobalVar.eParamType.eParamString, "");
            }
            catch (Exception Ex)
            {
                string errore = "fMain (SwConfigLoad): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }
        public void SwConfigSave()
        {
            try
            {
                MainSolution.GlobalVar.SetAppValue("panelMnuSize", MainSolution.GlobalVar.panelMnuXDim.ToString());
                MainSolution.GlobalVar.SetAppValue("fMainMaximized", MainSolution.GlobalVar.fMainMaximized.ToString());
                MainSolution.GlobalVar.SetAppValue("TimerInterval", MainSolution.GlobalVar.TimerInterval.ToString());
                MainSolution.GlobalVar.SetAppValue("Language", MainSolution.GlobalVar.idLanguage.ToString()); //necessario per reloadlingua dopo apertura
                MainSolution.GlobalVar.SetAppValue("RefreshTime", MainSolution.GlobalVar.UIResfreshTime.UiVal.ToString());

                MainSolution.GlobalVar.SetAppValue("SweepPoint", MainSolution.GlobalVar.SweepPointN.UiVal.ToString());

                MainSolution.GlobalVar.SetAppValue("SwapMode", MainSolution.GlobalVar.SwapMode.ToString());
                MainSolution.GlobalVar.SetAppValue("USEcamera", MainSolution.GlobalVar.cfgUseCamera.ToString());
                MainSolution.GlobalVar.SetAppValue("IPcamera", MainSolution.GlobalVar.cfgCameraIpAddress);
            }
            catch (Exception Ex)
            {
                string errore = "fMain (SwConfigSave): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(errore, "Main");
            }
        }


        /// <returns>stringa da salvare su db</returns>
        private string SetValue_IHC_sogliaMap(int idxColor, int idxLimit)
        {
            string ret = "";

            try
            {
                ret = MainSolution.GlobalVar.IHC_sogliaMap[idxLimit].UiVal.ToString() + "|" + MainSolution.GlobalVar.IHC_ColorMap[idxColor].R.ToString() + ",";
                ret = ret + MainSolution.GlobalVar.IHC_ColorMap[idxColor].G.ToString() + "," + MainSolution.GlobalVar.IHC_ColorMap[idxColor].B.ToString();
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }


        private string SetValue_IHC_sogliaMapReport()
        {
            string ret = "";
            int idx = 1;
            int iMax = 0;
            try
            {
                foreach (MainSolution.IntParameter level in MainSolution.GlobalVar.IHC_sogliaMap)
                {
                    ret += "Lev" + idx.ToString();
                    ret += "=";
                    ret += level.UiVal.ToString();
                    ret += ";";

                    //al primo giro viene esaminato anche il colore del valore troppo grande (fine mappa)
                    ret = ret + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].R.ToString() + "," + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].G.ToString() + "," + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].B.ToString();
                    ret += "|";

                    iMax = level.UiVal;
                    idx++;
                }

                if (MainSolution.GlobalVar.IHC_ColorMap.Length > 1)
                {
                    ret += "Lev" + idx + "=" + iMax.ToString();
                    ret += ";";
                    ret = ret + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].R.ToString() + "," + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].G.ToString() + "," + MainSolution.GlobalVar.IHC_ColorMap[idx - 1].B.ToString();
                }

            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        private string ConvertBoolTostring(bool v)
        {
            return v == true ? "1" : "0";
        }

        private string CalculateSetupEvent()
        {
            string val = "";
            string tmpVal;

            val = val + "A:" + MainSolution.GlobalVar.TimeoutSweepMode.UiVal.ToString() + ";";
            val = val + "N:" + ConvertBoolTostring(MainSolution.GlobalVar.NeighboursSearch) + ";";
            if (MainSolution.GlobalVar.ModeSweepSearch == MainSolution.Sweep_Mode.LISTsearch) tmpVal = "0";
            else tmpVal = "1";
            val = val + "R:" + tmpVal + ";";

            int tmpValue = (int)(MainSolution.GlobalVar.SogliaSweepMode.UiVal * 100);
            val = val + "T:" + tmpValue + ";";
            tmpVal = MainSolution.GlobalVar.ListaSweepCH;
            tmpVal = tmpVal.Replace(':', ',');
            tmpVal = tmpVal.Replace(';', ',');
            tmpVal = tmpVal.Replace(' ', ',');
            val = val + "L:" + tmpVal + ";";

            //time / mode
            val = val + "S:" + MainSolution.GlobalVar.CP_Time.UiVal.ToString() + ";";

            tmpValue = (int)MainSolution.GlobalVar.CP_ModeType;
            val = val + "P:" + tmpValue.ToString() + ";";

            if (MainSolution.GlobalVar.EnableAntennaFact) val += "E:1\n;";
            else val += "E:0\n;";

            val = val + "B:" + MainSolution.GlobalVar.tetraNavgSB.UiVal.ToString() + ";";
            val = val + "C:" + MainSolution.GlobalVar.tetraVERpoints.UiVal.ToString() + ";";

            val = val + "D:" + SubRecInfo() + ";";

            return val;
        }

        private string SubRecInfo()
        {
            string val = "";
            for (int r = 0; r < 3; r++)
            {
                val += (r + 1).ToString();
                val += ",";

                val = val + MainSolution.GlobalVar.SubReciverUi.isActive[r].ToString() + ",";
                val = val + MainSolution.GlobalVar.SubReciverUi.TrigEnable[r].ToString() + ",";
                val = val + MainSolution.GlobalVar.CP_TimeList[(int)MainSolution.GlobalVar.SubReciverUi.TrigTimeout[r]].ToString() + ",";
                val = val + MainSolution.GlobalVar.SubReciverUi.TrigValue[r].ToString();
                val += "|";
            }
            return val;
        }

        #endregion
    }
}

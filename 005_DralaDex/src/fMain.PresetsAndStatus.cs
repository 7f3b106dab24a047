/*
 * Copies the form's runtime settings, held in GlobalVar, to and from a configuration database. It
 * also drives the side menu and status bar, and runs the shutdown sequence. Each setting is turned
 * into a string and written through SetSQLConfigurazioniG or SetSQLConfigurazioni under a section
 * and a key name. Preset keys end in the preset index, so several presets can sit side by side in
 * one project. The closing handler chains the session save, the preset save and the report save
 * before the hardware is stopped. A culture switch pair saves and restores the thread culture
 * around en-US.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Management;

using MainSolution;
using Octa4TekDllInterface;

namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Writes every preset-scoped setting of the loaded project under keys that end in
        /// _indexPreset. For preset 2 the centre frequency goes to Setup_Freq/CenterFreq_2. The
        /// global flag is handed unchanged to each SetSQLConfigurazioniG call. Nothing is written
        /// when no project is loaded. Any exception stops the remaining writes and is logged, so a
        /// failure part way leaves a partly updated preset.
        /// </summary>
        public void SaveDBSettingGlobalPreset(int _indexPreset, bool global)
        {
            try
            {
                string sS = "";
                // A project id of zero or less means no project is loaded, and the whole save is
                // skipped.
                if (GlobalVar.IDloadProject > 0)
                {
                    long idPr = GlobalVar.IDloadProject;
                    // The preset label defaults to a 1-based name: preset index 0 gets "Preset1".
                    SetSQLConfigurazioniG(global, "PRESET", "lbl_" + _indexPreset.ToString(), GlobalVar.__lblPreset[_indexPreset], idPr, "", GlobalVar.eParamType.Stringa, "Preset" + (_indexPreset + 1).ToString());

                    // Save sincronizzato con esportazione DB
                    SwConfigSaveReport(global, _indexPreset);

                    // Tetra CH_list
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "CH_List_" + _indexPreset.ToString(), GlobalVar.ListaSweepCH, idPr, "", GlobalVar.eParamType.Stringa, "");
                    // The enum is stored as its integer value, so renumbering the enum would
                    // change how stored presets read back.
                    sS = Convert.ToString((int)GlobalVar.ModeSweepSearch);
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "CH_TetraMode_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Intero, "");
                    sS = GlobalVar.NeighboursSearch.ToString();
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "NeightbourSearch_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    // The threshold is formatted with two decimals in the current thread culture,
                    // so -95.5 is stored as "-95.50" under en-US.
                    sS = GlobalVar.SogliaSweepMode.UiVal.ToString("0.00");
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "SogliaSearch_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-200.0");
                    sS = GlobalVar.TimeoutSweepMode.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "ScanTimeout_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "500");
                    sS = GlobalVar.SlowScanTime.ToString();
                    SetSQLConfigurazioniG(global, "Setup_TETRA", "SlowScanTimeout_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "1500");

                    // vIN is reused below for each sub-receiver frequency, which is converted from
                    // MHz to Hz the same way.
                    long vIN;
                    // The frequency is held in MHz and stored in Hz as a whole number: 392.5125
                    // MHz is stored as 392512500, which matches the default. The product is
                    // rounded to the Hz, so 512.05 MHz is stored as 512050000.
                    vIN = (long)Math.Round(GlobalVar.CenterFreqManual.UiVal * 1000000);
                    sS = Convert.ToString(vIN);
                    SetSQLConfigurazioniG(global, "Setup_Freq", "CenterFreq_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "392512500");
                    // The span is written as it stands, with no unit conversion, unlike the centre
                    // frequency.
                    sS = Convert.ToString(GlobalVar.GloabalSpan.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_Freq", "GlobalSpan_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "5000000");
                    sS = GlobalVar.AutoCorrectionFreq.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Freq", "EnableCorrection_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    sS = Convert.ToString(GlobalVar.BwFilterIdx.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_Freq", "BwFilterIdx_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "6");
                    sS = Convert.ToString(GlobalVar.FrequencyStep.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_Freq", "StepFreq_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "1000");
                    sS = GlobalVar.FrequencyStepUnit;
                    SetSQLConfigurazioniG(global, "Setup_Freq", "StepFreqUnit_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "Hz");
                    sS = Convert.ToString(GlobalVar.PlotAvgDepth.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_Freq", "AVGdepth_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "1");
                    sS = GlobalVar.Units_dBm.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Freq", "Units_dBm_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "True");

                    sS = Convert.ToString(GlobalVar.CP_StepDeg.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_CP", "CPstepdeg_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "15");
                    sS = Convert.ToString(GlobalVar.CP_Time.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_CP", "CPtime_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    sS = Convert.ToString(GlobalVar.CP_Deg.UiVal);
                    SetSQLConfigurazioniG(global, "Setup_CP", "CPdeg_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    // Stored as the enum's integer value, with type Intero and not Stringa.
                    sS = Convert.ToString((int)GlobalVar.CP_ModeType);
                    SetSQLConfigurazioniG(global, "Setup_CP", "CPtype_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Intero, "0");

                    // Three sub receivers, indices 0 to 2, each get their own key set. For
                    // example, receiver 1 in preset 0 uses Setup_Sub/Enable1_0 and CenterFreq1_0.
                    for (int idR = 0; idR < 3; idR++)
                    {
                        sS = Convert.ToString(GlobalVar.SubReciverUi.isActive[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "Enable" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Booleano, "false");
                        // Same MHz-to-Hz rounding as the main centre frequency: 400.0125 MHz
                        // becomes 400012500.
                        vIN = (long)Math.Round(GlobalVar.SubReciverUi.tuningFreq[idR] * 1000000);
                        sS = Convert.ToString(vIN);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "CenterFreq" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "392512500");
                        sS = Convert.ToString(GlobalVar.SubReciverUi.BwIdx[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "BwFilterIdx" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "6");
                        sS = Convert.ToString(GlobalVar.SubReciverUi.CP_TimeSub[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "CPtime" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                        sS = Convert.ToString(GlobalVar.SubReciverUi.TrigEnable[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "TrigEnable" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Booleano, "false");
                        sS = Convert.ToString(GlobalVar.SubReciverUi.TrigTimeout[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "TrigTimeout" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "3");
                        sS = Convert.ToString(GlobalVar.SubReciverUi.TrigValue[idR]);
                        SetSQLConfigurazioniG(global, "Setup_Sub", "TrigValue" + idR.ToString() + "_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-60");
                    }

                    sS = GlobalVar.EnableGpsPowerOn.ToString();
                    SetSQLConfigurazioniG(global, "GPS", "GPSON_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");

                    sS = GlobalVar.cfgNewMeasConfirm.ToString();
                    SetSQLConfigurazioniG(global, "MAP", "AskMeas_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "true");

                    // The front-end index and reference level are saved together under the
                    // FRONTEND section.
                    sS = Convert.ToString(GlobalVar.FrontendIdx);
                    SetSQLConfigurazioniG(global, "FRONTEND", "Mode_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    sS = Convert.ToString(GlobalVar.FrontendRefLevelForTek_dB.UiVal);
                    SetSQLConfigurazioniG(global, "FRONTEND", "RefLev_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Intero, "10");

                    // RECPlay
                    sS = Convert.ToString(GlobalVar.dllAcquisitionMode.UiVal); //0 Normal, 1 Play, 2 Rec
                    SetSQLConfigurazioniG(global, "RECPlay", "Mode_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Intero, "0");
                    sS = GlobalVar.PathPlayFile;
                    SetSQLConfigurazioniG(global, "RECPlay", "PathPlayFile_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "");

                    // antenna factor
                    sS = GlobalVar.IDantennaSelected.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Antenna", "IDantenna_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-1");
                    sS = GlobalVar.EnableAntennaFact.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Antenna", "EnableAntenna_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");

                    // Rotor
                    sS = GlobalVar.rotor._rotIndex.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Antenna", "IdxRotor_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    sS = GlobalVar.rotor._rotEnabled.ToString();
                    SetSQLConfigurazioniG(global, "Setup_Antenna", "RotorEnabled_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    sS = GlobalVar.rotor._rotCOM;
                    SetSQLConfigurazioniG(global, "Setup_Antenna", "RotorCOM_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "COM1");

                    // PLOTTER TETRA
                    sS = GlobalVar.RefLevelTetra.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "RefValTetra_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-60");
                    sS = GlobalVar.PointPerDivIdxTetra.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "PointDivTetra_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "4");
                    sS = GlobalVar.PercentConstellationError.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "PercentErrorTetra_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "20");
                    sS = GlobalVar.ViewConstellationError.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "ViewErrorTetra_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");

                    // PLOTTER TRADIZIONALI
                    sS = GlobalVar.RefLevel.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "RefVal_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-60");
                    sS = GlobalVar.NDivX.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "DivX_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "10");
                    sS = GlobalVar.dBPerDivIdx.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "PointDiv_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "3");
                    sS = GlobalVar.EnMinHold.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "EnMinHold_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    sS = GlobalVar.EnMaxHold.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "EnMaxHold_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    sS = Convert.ToString(GlobalVar.MaxValControlWaterfall);
                    SetSQLConfigurazioniG(global, "PLOTTER", "WaterfallMax_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-40");
                    sS = Convert.ToString(GlobalVar.MinValControlWaterfall);
                    SetSQLConfigurazioniG(global, "PLOTTER", "WaterfallMin_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "-180");
                    sS = Convert.ToString(GlobalVar.PlotPercentuale.UiVal);
                    SetSQLConfigurazioniG(global, "PLOTTER", "PercentualePlot_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "2");
                    sS = Convert.ToString(GlobalVar.CPColor.UiVal);
                    SetSQLConfigurazioniG(global, "PLOTTER", "ColorPlot_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    sS = Convert.ToString((int)GlobalVar.CP_ModeView);
                    SetSQLConfigurazioniG(global, "PLOTTER", "PlotModeView_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "0");
                    sS = GlobalVar.NDivY.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "PLOTTER", "DivY_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "8");

                    // MARKER Senza UM.UiVal
                    string sMK = "";
                    // Eight markers, MK0_ to MK7_, are each stored as one semicolon-separated
                    // status string built by GlobalVar.GenerateMkStatusString. The default shows
                    // the field layout.
                    for (int mk = 0; mk < 8; mk++)
                    {
                        sMK = string.Format("MK{0}_", mk);
                        sS = GlobalVar.GenerateMkStatusString(mk);
                        SetSQLConfigurazioniG(global, "PLOTTER", sMK + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False;False;LOG_MAG;39250;MHz;dB;0");
                    }

                    sS = GlobalVar.AutomaticScreenshot.ToString();
                    SetSQLConfigurazioniG(global, "PAN", "EnScreenshot_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    
                    sS = GlobalVar.DisableMainReceiverIHC.ToString();
                    SetSQLConfigurazioniG(global, "PAN", "DisableMain_" + _indexPreset.ToString(), sS, idPr, "", GlobalVar.eParamType.Stringa, "False");
                    
                    // The three ADVANCED keys below carry no preset suffix, so every preset writes
                    // to the same key and the last save wins.
                    sS = Convert.ToString(GlobalVar.MAXRX);
                    SetSQLConfigurazioniG(global, "ADVANCED", "NAXRX", sS, idPr, "", GlobalVar.eParamType.Stringa, "4");

                    sS = GlobalVar.tetraVERpoints.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "ADVANCED", "VERpoints", sS, idPr, "", GlobalVar.eParamType.Stringa, "1000");

                    sS = GlobalVar.tetraNavgSB.UiVal.ToString();
                    SetSQLConfigurazioniG(global, "ADVANCED", "NavgSB", sS, idPr, "", GlobalVar.eParamType.Stringa, "1");
                }

            }
            catch (Exception Ex)
            {
                // The logged text carries the exception message and stack trace, and the error is
                // not rethrown to the caller.
                string ErrMsg = "fMain (SaveDBSetting): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(ErrMsg, "Main");
            }
        }
        /// <summary>
        /// Reads the settings of the loaded session. Which keys are read depends on
        /// GlobalVar.refApp: map point settings for "FM" or "IHC", diagram and grid settings for
        /// "PM". Any other refApp reads nothing. Each value comes back as a string and is parsed
        /// with Convert. A bad value throws, which skips the keys after it, and the error is
        /// logged.
        /// </summary>
        public void LoadDBsessionvar()
        {
            try
            {
                // Only a positive session id loads anything, so the GlobalVar fields keep their
                // current values when no session is open.
                if (GlobalVar.IDloadSessione > 0)
                {
                    string sV;
                    long idSes = GlobalVar.IDloadSessione;
                    //FM FILDMON
                    if (GlobalVar.refApp == "FM" || GlobalVar.refApp == "IHC")
                    {
                        sV = (string)GetSQLConfigurazioni("MAP", "PointSize", idSes, "", GlobalVar.eParamType.Stringa, "30");
                        GlobalVar.MarkerMapSize.UiVal = Convert.ToInt32(sV);
                        sV = (string)GetSQLConfigurazioni("MAP", "PointType", idSes, "", GlobalVar.eParamType.Stringa, "0");
                        // The stored integer is cast straight into the PointType enum, and a
                        // number with no matching member is still accepted by the cast.
                        GlobalVar.PointTypeMap = (PointType)Convert.ToInt32(sV);
                        sV = (string)GetSQLConfigurazioni("MAP", "PointInfo", idSes, "", GlobalVar.eParamType.Stringa, "0");
                        GlobalVar.PointInfoMap = (PointInfo)Convert.ToInt32(sV);
                    }
                    if (GlobalVar.refApp == "PM")
                    {
                        // For PM, "Top" is read as an integer into DiagramViewLine, with a default
                        // of 8.
                        sV = (string)GetSQLConfigurazioni("Diagram", "Top", idSes, "", GlobalVar.eParamType.Stringa, "8");
                        GlobalVar.DiagramViewLine.UiVal = Convert.ToInt32(sV);
                        sV = (string)GetSQLConfigurazioni("Diagram", "RelativeAxis", idSes, "", GlobalVar.eParamType.Stringa, "True");
                        GlobalVar.DiagramRelative = Convert.ToBoolean(sV);
                        sV = (string)GetSQLConfigurazioni("Grid", "ModeView", idSes, "", GlobalVar.eParamType.Stringa, "False");
                        GlobalVar.ModePanAllview = Convert.ToBoolean(sV);
                    }
                }
            }
            catch (Exception Ex)
            {
                string ErrMsg = "fMain (LoadDBsessionvar): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(ErrMsg, "Main");
            }
        }
        /// <summary>
        /// Mirror of LoadDBsessionvar: writes the same sections and keys for the same refApp
        /// values, using SetSQLConfigurazioni without the global flag. Nothing is written when no
        /// session is loaded.
        /// </summary>
        public void SaveDBsessionvar()
        {
            try
            {
                string sV = "";
                //FM FILDMON
                if (GlobalVar.IDloadSessione > 0)
                {
                    long idSes = GlobalVar.IDloadSessione;
                    if (GlobalVar.refApp == "FM" || GlobalVar.refApp == "IHC")
                    {
                        sV = Convert.ToString(GlobalVar.MarkerMapSize.UiVal);
                        SetSQLConfigurazioni("MAP", "PointSize", sV, idSes, "", GlobalVar.eParamType.Stringa, "0");
                        // Enums are stored as their integer values, which is the form
                        // LoadDBsessionvar casts back.
                        sV = Convert.ToString((int)GlobalVar.PointTypeMap);
                        SetSQLConfigurazioni("MAP", "PointType", sV, idSes, "", GlobalVar.eParamType.Stringa, "0");
                        sV = Convert.ToString((int)GlobalVar.PointInfoMap);
                        SetSQLConfigurazioni("MAP", "PointInfo", sV, idSes, "", GlobalVar.eParamType.Stringa, "0");
                    }
                    if (GlobalVar.refApp == "PM")
                    {
                        sV = Convert.ToString(GlobalVar.DiagramViewLine.UiVal);
                        SetSQLConfigurazioni("Diagram", "Top", sV, idSes, "", GlobalVar.eParamType.Stringa, "8");
                        sV = GlobalVar.DiagramRelative.ToString();
                        SetSQLConfigurazioni("Diagram", "RelativeAxis", sV, idSes, "", GlobalVar.eParamType.Stringa, "True");
                        sV = GlobalVar.ModePanAllview.ToString();
                        SetSQLConfigurazioni("Grid", "ModeView", sV, idSes, "", GlobalVar.eParamType.Stringa, "false");
                    }
                }
            }

            catch (Exception Ex)
            {
                string ErrMsg = "fMain (SaveDBsessionvar): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(ErrMsg, "Main");
            }
        }

        // Save Report File
        private void SwConfigSaveReport(bool global, int _indexPreset)
        {
            try
            {
                SetSQLConfigurazioniG(global, "IHC_sogliaMap", 
                    "Lev1_" + _indexPreset.ToString(), 
                    SetValue_IHC_sogliaMap(0, 0), GlobalVar.IDloadProject, "", GlobalVar.eParamType.Stringa, "-59|0,255,0");
                SetSQLConfigurazioniG(global, "IHC_sogliaMap", 
                    "Lev2_" + _indexPreset.ToString(), 
                    SetValue_IHC_sogliaMap(1,1), GlobalVar.IDloadProject, "", GlobalVar.eParamType.Stringa, "-81|154,205,50");
                SetSQLConfigurazioniG(global, "IHC_sogliaMap", 
                    "Lev3_" + _indexPreset.ToString(), 
                    SetValue_IHC_sogliaMap(2,2), GlobalVar.IDloadProject, "", GlobalVar.eParamType.Stringa, "-89|255,255,0");
                SetSQLConfigurazioniG(global, "IHC_sogliaMap", 
                    "Lev4_" + _indexPreset.ToString(), 
                    SetValue_IHC_sogliaMap(3,3), GlobalVar.IDloadProject, "", GlobalVar.eParamType.Stringa, "-93|255,165,0");
                // Level 5 is built from SetValue_IHC_sogliaMap(4, 3) and has its own key Lev5_ and
                // default.
                SetSQLConfigurazioniG(global, "IHC_sogliaMap",
                    "Lev5_" + _indexPreset.ToString(),
                    SetValue_IHC_sogliaMap(4, 3), GlobalVar.IDloadProject, "", GlobalVar.eParamType.Stringa, "-93|255,0,0");

                // The list is replaced rather than appended to, so after each call it holds
                // exactly one entry.
                LISTSoglie = new List<clsIHCRep>();
                LISTSoglie.Add(new clsIHCRep(GlobalVar.IDloadProject, SetValue_IHC_sogliaMapReport()));
            }
            catch (Exception Ex) { string sM = Ex.Message; }
         }
        /// <summary>
        /// Parses a "level|R,G,B" string. The colour goes into col and the level is the return
        /// value. For "-81|154,205,50" col becomes RGB(154,205,50) and -81 is returned. On bad
        /// input the method logs and returns 0. col is set before the level is parsed, so "x|1,2,3"
        /// still changes col but returns 0.
        /// </summary>
        private int GetValue_IHC_sogliaMap(string _s, ref System.Drawing.Color col)
        {
            int Val = 0;
            try
            {
                // val;  R G B
                string[] ssp = _s.Split('|');
                int R, G, B;
                // The colour is built before the level is parsed. A missing '|' or fewer than
                // three components throws an index error here, and col stays unchanged.
                string[] sc = ssp[1].Split(',');
                R = Convert.ToInt32(sc[0].Trim());
                G = Convert.ToInt32(sc[1].Trim());
                B = Convert.ToInt32(sc[2].Trim());
                // Color.FromArgb throws for a component outside 0-255, which ends in the catch
                // with a return of 0.
                col = System.Drawing.Color.FromArgb(R, G, B);
                Val = Convert.ToInt32(ssp[0].Trim());
            }
            catch (Exception Ex)
            {
                string sM = Ex.Message;
                string ErrMsg = "fMain (StartHWcommunucation): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(ErrMsg, "Main");
            }
            return Val;
        }

        // Gestione Form //
        //==============================================================================================================
        #region
        public void InitControls(bool InLoad = false)
        {
            int u = wAppButton;

            if (!InLoad)
            {

                // The current width decides the toggle: narrow goes to 148, and any other width
                // goes back to wAppButton.
                if (panelMnu.Size.Width == wAppButton)
                {
                    panelMnu.Size = new Size(148, panelMnu.Height);
                    u = 148;
                }
                else
                {
                    panelMnu.Size = new Size(wAppButton, panelMnu.Height);
                    u = wAppButton;
                }
                GlobalVar.panelMnuXDim = u;
            }
            else
            {
                u = GlobalVar.panelMnuXDim;
                panelMnu.Size = new Size(u, panelMnu.Height);
            }

            // Every child gets the same height hAppButton, so the menu is laid out as equal rows.
            foreach (Control ctrl in panelMnu.Controls)
            {
                ctrl.Size = new Size(u, hAppButton);
                if (ctrl is Button)    // isButton
                {
                    Button b = (Button)ctrl;
                    b.Visible = true;
                    // AccessibleName must hold at least two '|'-separated parts when the panel is
                    // not at width wAppButton. Part 0 is used at narrow width and part 1 at any
                    // other width, so "A|Archive" shows "A" when narrow.
                    string[] sa = b.AccessibleName.Split('|');
                    int j = 0;
                    if (u != wAppButton)
                        j = 1;
                    // The caption is translated only when the panel is wider than wAppButton, with
                    // the button's Tag as the lookup key. Tag must be set, or ToString throws.
                    if (u > wAppButton)
                        b.Text = Traduci(sa[j], b.Tag.ToString());
                    else
                        b.Text = sa[j];
                }
                else
                {
                    // Non-button children are shown and relabelled only when the panel holds more
                    // than two controls. They are all translated with the fixed key "chk_0100".
                    if (panelMnu.Controls.Count > 2)
                    {
                        ctrl.Visible = true;
                        string[] sa = ctrl.AccessibleName.Split('|');
                        int j = 0;
                        if (u != wAppButton)
                            j = 1;
                        if (u > wAppButton)
                            ctrl.Text = Traduci(sa[j], "chk_0100");
                        else
                            ctrl.Text = sa[j];
                    }
                }
            }
        }
        /// <summary>
        /// Resets the info area to its empty state: labels blanked and the record/play, overload
        /// and antenna panels hidden. InitControls2 later shows them again according to the current
        /// state.
        /// </summary>
        private void InitFlowPanelMenu()
        {
            lblMainSub.Text = "";
            lblInput.Text = "";

            panRecPlay.Visible = false;
            panOverload.Visible = false;
            panAnt.Visible = false;
        }
        /// <summary>
        /// Refreshes the info area from GlobalVar: receiver label, record/play mode panel, antenna
        /// correction panel and the project or session caption.
        /// </summary>
        public void InitControls2()
        {
            if (GlobalVar.SelectedReceiver == 0)
                lblMainSub.Text = "Main";
            else
                lblMainSub.Text = "Sub";

            // Mode 1 shows "Play" and mode 2 shows "Rec". Any other mode hides the panel.
            if (GlobalVar.dllAcquisitionMode.UiVal == 1)
            {
                if (!panRecPlay.Visible)
                    panRecPlay.Visible = true;
                this.lblRecPlay.Text = "Play";
            }
            else if (GlobalVar.dllAcquisitionMode.UiVal == 2)
            {
                if (!panRecPlay.Visible)
                    panRecPlay.Visible = true;
                this.lblRecPlay.Text = "Rec";
            }
            else
                panRecPlay.Visible = false;

            // When correction is on, the label shows "Corr ON" with the antenna name on a second
            // line.
            if (GlobalVar.EnableAntennaFact)
            {
                this.lblPanAtt.Text = "Corr ON" + "\n" + GlobalVar.AntennaName;
                panAnt.Visible = true;
            }
            else
                panAnt.Visible = false;

            // With no session open, the label shows the project name alone (empty when none is
            // loaded).
            if (GlobalVar.session_name == "")
            {
                lbPrjName.Text = Traduci("Project", "Project") + ": " + GlobalVar.prj_name;
            }
            else
            {
                lbPrjName.Text = Traduci("Project", "Project") + ": " + GlobalVar.prj_name + " \\ " + Traduci("Session", "msg_0100") + ":" + GlobalVar.session_name;
                // When a session is open and uc_R exists, it is re-initialised with both flags
                // false.
                if (uc_R != null)
                {
                    uc_R.Init(false, false);
                }
            }

        }
        //==============================================================================================================
        #endregion

        //==============================================================================================================
        #region Events
        //==============================================================================================================
        //fMain Events 
        //==============================================================================================================

        private void panelMain_SizeChanged(object sender, EventArgs e)
        {
            // Searches all nested controls for one named "uc_L" that is a ctlLogin. The cast gives
            // null for any other type, and then nothing is centred.
            Control uCtrl = this.Controls.Find("uc_L", true).FirstOrDefault() as ctlLogin;
            // The flag is set on every resize, whether or not the login control is present.
            GlobalVar.ResizeActivated = true;
            if (uCtrl != null)
                MAINPositioning.Center(uCtrl);
        }

        /// <summary>
        /// Shutdown sequence. First it closes and unloads the panel controls. It saves the XML
        /// settings only for an OCTA device with a live VNA thread. Then it saves session values,
        /// the preset index and the current preset as global, followed by SwConfigSave. Only after
        /// that does it stop the VNA thread, the hardware layer and the timer, and restore the
        /// culture. An exception at any step skips every step after it and is logged.
        /// </summary>
        private void fMain_Closing(object sender, EventArgs e)
        {
            try
            {
                CloseOldControls();
                GlobalVar.Unload_Controls(panelMain);

                if (VnaThread != null)
                {
                    // XML settings are written only when the VNA thread exists and the hardware
                    // name is exactly "OCTA".
                    if (GlobalVar.DeviceInfoHw.Name == "OCTA")
                    {
                        GlobalVar.settingsXml.SaveSettingsToFile(true, true);
                    }
                }

                SaveDBsessionvar();
                SaveDBIndexPresetGlobal();
                // The current preset is saved with global set to true, using the index held in
                // GlobalVar.__indexPreset.
                SaveDBSettingGlobalPreset(GlobalVar.__indexPreset, true);

                SwConfigSave();

                // Wait for VNA thread to finish
                StopVnaThread();

                Octa4TekDllInterfaceClass.StopHwManagemt();
                timer1.Enabled = false;

                // The culture is restored last, after all saves, so any values formatted during
                // the saves use the culture that is active at close.
                ResetEnUsCulture();
                System.Threading.Thread.Sleep(200);
                Log("Close OCTA sw", "Main");
            }
            catch (Exception Ex)
            {
                string ErrMsg = "fMain (fMain_Closing): " + Ex.Message + "\n" + Ex.StackTrace;
                Log(ErrMsg, "Main");
            }
        }
        #endregion


        // Funzioni Culture
        //==============================================================================================================
        #region Funzioni Settings Macchina
        private void SetEnUsCulture()
        {
            // The flag stops a second call from overwriting the saved original culture with en-US,
            // so ResetEnUsCulture always restores the culture that was active before the first
            // switch.
            if (!IsEnUsCulture)
            {
                curr_Culture = Thread.CurrentThread.CurrentCulture;
                curr_UICulture = Thread.CurrentThread.CurrentUICulture;
                // Both the formatting culture and the UI culture of the current thread are
                // switched; other threads keep their own culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                IsEnUsCulture = true;
            }
        }
        private void ResetEnUsCulture()
        {
            // Does nothing unless SetEnUsCulture switched the culture, so calling it twice is
            // harmless.
            if (IsEnUsCulture)
            {
                Thread.CurrentThread.CurrentCulture = curr_Culture;
                Thread.CurrentThread.CurrentUICulture = curr_UICulture;
                IsEnUsCulture = false;
            }
        }
        #endregion


        private void btn_Mnu_Click(object sender, EventArgs e)
        {
            // Each click toggles the menu width through InitControls with InLoad false.
            InitControls();
        }
        private void btn_Esci_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        // Status Bar Strip Scan
        public void ClearTStatusScan()
        {
            SetTStatusScanCb("");
        }
        /// <summary>
        /// Formats val with GlobalVar.MakeLine and cuts it to MaxX characters, MaxX being the
        /// distance from the scan label's parent to the right edge of the strip. For example, with
        /// MaxX 40 a 55-character line keeps its first 40 characters. The text is assigned only
        /// when it changes. A cut line also clears the hardware text; a full line refreshes it.
        /// Exceptions are ignored.
        /// </summary>
        private void SetTStatusScan(string val)
        {
            try
            {
                string s = "";
                s = GlobalVar.MakeLine(val);
                // A negative MaxX makes Substring throw, and the empty catch leaves the label as
                // it was.
                int MaxX = this.statusStrip.Location.X + this.statusStrip.Size.Width - tStatusScan.GetCurrentParent().Location.X;
                if (s.Length > MaxX)
                {
                    string s3 = s.Substring(0, MaxX);
                    if (s3 != this.tStatusScan.Text)
                    {
                        this.tStatusScan.Text = s3;
                        this.ClearTStatusHw();
                    }

                }
                else
                {
                    if (s != this.tStatusScan.Text)
                    {
                        this.tStatusScan.Text = s;
                        this.RefreshTStatusHw();
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        // Status Bar Strip Hw
        public void ClearTStatusHw()
        {
            SetTStatusHwCb("");
        }
        /// <summary>
        /// Resends the current hardware text through SetTStatusHwCb, so the text is placed and cut
        /// again after the scan text changes.
        /// </summary>
        public void RefreshTStatusHw()
        {
            SetTStatusHwCb(this.tStatusHw.Text);
        }
        /// <summary>
        /// First moves the hardware label's parent to sit after the scan text, offset by the scan
        /// text's length. In service mode it then shows val, cut to the room left in the strip.
        /// Outside service mode it keeps the label empty. Text is assigned only when it differs,
        /// and exceptions are ignored.
        /// </summary>
        private void SetTStatusHw(string val)
        {
            try
            {
                this.tStatusHw.GetCurrentParent().Location = new Point(
                    tStatusScan.GetCurrentParent().Location.X + tStatusScan.Text.Length,
                    tStatusScan.GetCurrentParent().Location.Y);

                // Outside service mode any value passed in is dropped and the label is blanked.
                if (GlobalVar.ServiceMode)
                {
                    string s = "";
                    s = GlobalVar.MakeLine(val);
                    int MaxX = this.statusStrip.Location.X + this.statusStrip.Size.Width - tStatusHw.GetCurrentParent().Location.X;
                    if (s.Length > MaxX)
                    {
                        string s3 = s.Substring(0, MaxX);
                        if (s3 != this.tStatusHw.Text)
                        {
                            this.tStatusHw.Text = s3;
                        }

                    }
                    else
                    {
                        if (s != this.tStatusHw.Text)
                        {
                            this.tStatusHw.Text = s;
                        }
                    }
                }
                else
                {
                    if (this.tStatusHw.Text != "")
                    {
                        this.tStatusHw.Text = "";
                    }
                }

            }
            catch (Exception)
            {
            }
        }
    }
}

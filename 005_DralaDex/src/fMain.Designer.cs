using System;
using System.Drawing;
using MainSolution;
using static MainSolution.GlobalVar;

namespace DralaDex
{
    partial class fMain
    {
        public void LoadDBSettingsGlobalPreset(bool global)
        {
            try
            {
                if (GlobalVar.IDloadProject > 0)
                {
                    string _Value;
                    Int64 Id;
                    Color Col_;
                    Int32 IdxSubRx;

                    Id = GlobalVar.IDloadProject;

                    //preset
                    for (int k = 0; k < 6; k++) GlobalVar.__lblPreset[k] = (string)GetSQLConfigurazioniG(global, "PRESET", "lbl_" + k, Id, "", eParamType.PDF_String, "Preset" + (k + 1));

                    //IHC

                    Col_ = Color.Black;
                    GlobalVar.IHC_sogliaMap[0].UiVal = GetValue_IHC_sogliaMap((string)GetSQLConfigurazioniG(global, "IHC_sogliaMap", "Lev1_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "-59|0,255,0"), ref Col_);
                    GlobalVar.IHC_ColorMap[0] = Col_;

                    GlobalVar.IHC_sogliaMap[1].UiVal = GetValue_IHC_sogliaMap((string)GetSQLConfigurazioniG(global, "IHC_sogliaMap", "Lev2_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "-81|154,205,50"), ref Col_);
                    GlobalVar.IHC_ColorMap[1] = Col_;

                    GlobalVar.IHC_sogliaMap[2].UiVal = GetValue_IHC_sogliaMap((string)GetSQLConfigurazioniG(global, "IHC_sogliaMap", "Lev3_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "-89|255,255,0"), ref Col_);
                    GlobalVar.IHC_ColorMap[2] = Col_;

                    GlobalVar.IHC_sogliaMap[3].UiVal = GetValue_IHC_sogliaMap((string)GetSQLConfigurazioniG(global, "IHC_sogliaMap", "Lev4_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "-93|255,165,0"), ref Col_);
                    GlobalVar.IHC_ColorMap[3] = Col_;

                    IdxSubRx = GetValue_IHC_sogliaMap((string)GetSQLConfigurazioniG(global, "IHC_sogliaMap", "Lev5_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "-93|255,0,0"), ref Col_);
                    GlobalVar.IHC_ColorMap[4] = Col_;

                    //tetra
                    GlobalVar.ListaSweepCH = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "CH_List_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "");
                    DecodeListSweep(GlobalVar.ListaSweepCH);
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "CH_TetraMode_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.ModeSweepSearch = (Sweep_Mode)Convert.ToInt16(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "NeightbourSearch_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.NeighboursSearch = Convert.ToBoolean(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "SogliaSearch_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, " -200");
                    GlobalVar.SogliaSweepMode.UiVal = Convert.ToDouble(_Value);


                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "ScanTimeout_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "500");
                    GlobalVar.TimeoutSweepMode.UiVal = Convert.ToInt32(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_TETRA", "SlowScanTimeout_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "1500");
                    GlobalVar.SlowScanTime = Convert.ToInt32(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "CenterFreq_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "392512500");
                    GlobalVar.CenterFreqManual.UiVal = Convert.ToInt64(_Value) * 0.000001;

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "GlobalSpan_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "5000000");
                    GlobalVar.GloabalSpan.UiVal = Convert.ToInt32(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "EnableCorrection_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.AutoCorrectionFreq = Convert.ToBoolean(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "BwFilterIdx_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "6");
                    GlobalVar.BwFilterIdx.UiVal = Convert.ToInt32(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "StepFreq_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "1000");
                    GlobalVar.FrequencyStep.UiVal = Convert.ToDouble(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "StepFreqUnit_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "Hz");
                    GlobalVar.FrequencyStepUnit = _Value;

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "AVGdepth_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "1");
                    GlobalVar.PlotAvgDepth.UiVal = Convert.ToInt32(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Freq", "Units_dBm_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "True");
                    GlobalVar.Units_dBm = Convert.ToBoolean(_Value);

                    //normal
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_CP", "CPstepdeg_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "15");
                    GlobalVar.CP_StepDeg.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_CP", "CPtime_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.CP_Time.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_CP", "CPdeg_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.CP_Deg.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_CP", "CPtype_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.CP_ModeType = (CP_Mode)Convert.ToInt16((string)_Value);

                    //sub
                    for (int a = 0; a < 3; a++)
                    {

                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "Enable" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Bool, "false");
                        GlobalVar.SubReciverUi.isActive[a] = Convert.ToBoolean(_Value);
                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "CenterFreq" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "392512500");
                        GlobalVar.SubReciverUi.tuningFreq[a] = Convert.ToInt64(_Value) * 0.000001;
                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "BwFilterIdx" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "6");
                        GlobalVar.SubReciverUi.BwIdx[a] = Convert.ToInt16(_Value);

                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "CPtime" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                        GlobalVar.SubReciverUi.CP_TimeSub[a] = Convert.ToInt16((string)_Value);

                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "TrigEnable" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Bool, "false");
                        GlobalVar.SubReciverUi.TrigEnable[a] = Convert.ToBoolean(_Value);
                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "TrigTimeout" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "3");
                        GlobalVar.SubReciverUi.TrigTimeout[a] = Convert.ToInt16(_Value);
                        _Value = (string)GetSQLConfigurazioniG(global, "Setup_Sub", "TrigValue" + a + "_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-60");
                        GlobalVar.SubReciverUi.TrigValue[a] = Convert.ToDouble(_Value);

                    }

                    //gps
                    _Value = (string)GetSQLConfigurazioniG(global, "GPS", "GPSON_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.EnableGpsPowerOn = Convert.ToBoolean(_Value);



                    //map

                    _Value = (string)GetSQLConfigurazioniG(global, "MAP", "AskMeas_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "true");
                    GlobalVar.cfgNewMeasConfirm = System.Convert.ToBoolean((string)_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "FRONTEND", "Mode_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.FrontendIdx = Convert.ToInt16(_Value);
                    GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);

                    _Value = (string)GetSQLConfigurazioniG(global, "FRONTEND", "RefLev_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "10");
                    GlobalVar.FrontendRefLevelForTek_dB.UiVal = Convert.ToInt16(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "RECPlay", "Mode_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.dllAcquisitionMode.UiVal = Convert.ToInt16(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "RECPlay", "PathPlayFile_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "");
                    GlobalVar.PathPlayFile = _Value;
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Antenna", "IDantenna_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-1");
                    GlobalVar.IDantennaSelected = Convert.ToInt64(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Antenna", "EnableAntenna_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.EnableAntennaFact = Convert.ToBoolean(_Value);


                    LoadAntennaInfo(GlobalVar.IDantennaSelected);

                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Antenna", "IdxRotor_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.rotor._rotIndex = Convert.ToInt16(_Value);


                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Antenna", "RotorEnabled_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.rotor._rotEnabled = Convert.ToBoolean(_Value);


                    _Value = (string)GetSQLConfigurazioniG(global, "Setup_Antenna", "RotorCOM_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_String, "COM1");
                    GlobalVar.rotor._rotCOM = _Value;



                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "RefValTetra_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-60");
                    GlobalVar.RefLevelTetra.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "PointDivTetra_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "4");
                    GlobalVar.PointPerDivIdxTetra.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "PercentErrorTetra_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "20");
                    GlobalVar.PercentConstellationError.UiVal = Convert.ToDouble(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "ViewErrorTetra_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.ViewConstellationError = Convert.ToBoolean(_Value);

                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "RefVal_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-60");
                    GlobalVar.RefLevel.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "DivX_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "10");
                    GlobalVar.NDivX.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "PointDiv_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "3");
                    GlobalVar.dBPerDivIdx.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "EnMinHold_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.EnMinHold = Convert.ToBoolean(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "EnMaxHold_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.EnMaxHold = Convert.ToBoolean(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "WaterfallMax_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-40");
                    GlobalVar.MaxValControlWaterfall = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "WaterfallMin_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "-180");
                    GlobalVar.MinValControlWaterfall = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "PercentualePlot_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "2");
                    GlobalVar.PlotPercentuale.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "ColorPlot_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.CPColor.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "PlotModeView_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "0");
                    GlobalVar.CP_ModeView = (CP_View)Convert.ToInt16(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", "DivY_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "8");
                    GlobalVar.NDivY.UiVal = Convert.ToInt32(_Value);

                    string MK_index = "";
                    for (int i = 0; i < 8; i++)
                    {

                        MK_index = String.Format("MK{0}_", i);

                        _Value = (string)GetSQLConfigurazioniG(global, "PLOTTER", MK_index + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False;False;LOG_MAG;39250;MHz;dB;0");
                        GlobalVar.LoadMkStatusFromString(_Value, i);
                    }



                    //PAN
                    _Value = (string)GetSQLConfigurazioniG(global, "PAN", "EnScreenshot_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.AutomaticScreenshot = Convert.ToBoolean(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "PAN", "DisableMain_" + GlobalVar.__indexPreset, Id, "", eParamType.PDF_Int32, "False");
                    GlobalVar.DisableMainReceiverIHC = Convert.ToBoolean(_Value);


                    //ADVANCED
                    _Value = (string)GetSQLConfigurazioniG(global, "ADVANCED", "NAXRX", Id, "", eParamType.PDF_Int32, "4");
                    GlobalVar.MAXRX = Convert.ToInt32(_Value);
                    InitVar_MAXRX();


                    _Value = (string)GetSQLConfigurazioniG(global, "ADVANCED", "VERpoints", Id, "", eParamType.PDF_Int32, "1000");
                    GlobalVar.tetraVERpoints.UiVal = Convert.ToInt32(_Value);
                    _Value = (string)GetSQLConfigurazioniG(global, "ADVANCED", "NavgSB", Id, "", eParamType.PDF_Int32, "1");
                    GlobalVar.tetraNavgSB.UiVal = Convert.ToInt32(_Value);


                    if ((GlobalVar.rotor._rotEnabled) && !GlobalVar.rotor._rotOpened)
                    {

                        Int16 _Deg = 0;
                        IdxSubRx = GlobalVar.rotor._rotOpen(ref _Deg);

                        GlobalVar.CP_Deg.UiVal = _Deg;

                    }


                    InitSwPlayFile();



                    InitControls2();





                }
            }
            catch (Exception Err)
            {

                string _File_ = "fMain (LoadDBSettings): " + Err.Message + "\n" + Err.StackTrace;
                Log(_File_, "Main");


            }
        }

    }   

}

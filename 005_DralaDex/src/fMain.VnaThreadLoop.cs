/*
 * Runs the background polling loop that keeps hardware settings in step with values requested by
 * the UI, and feeds spectrum, channel power and per-receiver decode data into the views. Each pass
 * compares each setting's UiVal with its HwVal and copies over the ones that changed. It also sets
 * flags such as ForceSendSweepTable or RecalculatePointCP, which later steps act on. When
 * CheckHwVariables reports a change, the hardware is reprogrammed before data is read: NCO, FPGA
 * output and spectrum parameters, then either the sweep points or the receiver table. Reads follow
 * in a fixed order: wideband spectrum, GPS, then per-receiver spectrum, constellation, statistics
 * and decode, for either the fixed receivers or the sweep table. Each pass ends by pushing label
 * and plot refreshes to the UI thread and sleeping; exceptions are logged with a step tag and the
 * loop carries on.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DataAccessLayer;
using MainSolution;

using Octa4TekDllInterface;

namespace DralaDex
{
	public partial class fMain : Form
	{
		/// <summary>
		/// Main application thread. 
		/// Executes UI Requests and High-level HWS Commands
		/// </summary>
		private void VnaThreadLoop()
		{
			// These buffers start empty and are passed by ref to the read commands, which hand
			// back the arrays and counts; they live across passes, so a failed read leaves the
			// previous pass's arrays in place.
			int lenRead = -1;
			int nPowerChannels = 0;
			int powerLength = 0;
			float[] Tdbm = new float[0] { };
			float[] pBuffer = new float[0] { };
			// Filled by GenerateFreqSweepTable through ref; when sweep mode is switched on it
			// decides whether a sweep starts or SweepEnd runs at once.
			bool andSweepMode = false;
			int constValues = 0;
			float[] fd_constValues = new float[0] { };
			// FreqTable must exist before the sweep table is built from it. Both are rebuilt later
			// only when sweep mode turns on or when start, stop, center or point count changes.
			GlobalVar.FreqTable = GenerateFreqTable();
			GlobalVar.FreqSweepTable = GenerateFreqSweepTable(GlobalVar.FreqTable, GlobalVar.MAXRX, ref andSweepMode);
			int cmdResult = 0;
			int tmpSpan = 0;
			int tmpGloabalSpan = 0;
			// The first CmdSetFpgaFout call after start gets 1; after the first hardware update
			// ndx is set to 0 and stays 0.
			int ndx = 1;
			string GPSstringTemp = "";
			// Output parameters of CmdReadTetraSpectrum, shared by all receivers; relsLevel starts
			// at -200, the same floor used for unset power values elsewhere in this loop.
			int tetraOffset = 0;
			float relsLevel = -200.0f;
			// dbgRxId holds the receiver or board index being handled and dbgTetraEvt the last
			// step number reached; the catch block builds its log text from both.
			int dbgRxId = 0, dbgTetraEvt = 0;
			ClearNETtable(GlobalVar.SweepPointN.UiVal);
			// Filled by the rotator status call; of these, only cp is used here, copied into
			// _CP_DegRotor when the call returns a positive result.
			short cp = -1;
			short stateFlags = 0;
			short busyStatus = 0;
			short lastError = 0;
			int cntRotErr = 0;
			string strDebug = "";
			int newDebug = 0;
			// Counts passes since the last rotator command; every pass also sleeps UIResfreshTime,
			// so the real spacing of commands depends on that setting.
			int rotPeriod = 0;
			InitializePPM();
			// Mirrors GlobalVar.ActiveCommunication; it is set true after each hardware update and
			// resynced on passes without one.
			bool tmp_BnActiveCommunication = false;
			InitializeFrontEndTableValues();
			// Keeps the manual center frequency while service sweep mode runs. Example: center 400
			// when service sweep starts stores 400; when it stops, whatever center was set
			// meanwhile is replaced by 400 again.
			double f_inc = 0.0;

			sw_history = new Stopwatch();
			// Loops until another thread clears RunVnaThread; one pass is one poll cycle.
			while (GlobalVar.RunVnaThread)
			{
				// Waits in 10 ms steps while ctlOnload is set; this wait sits outside the try, so
				// the catch block below does not cover it.
				while (ctlOnload)
				{
					Thread.Sleep(10);
				}
				try
				{
					// An end-test request turns sweep mode off, ends the sub-receiver scan and
					// stops and zeroes the CP timer. The flag is cleared in the same pass, so each
					// request is acted on once.
					if (EndTestInProgress)
					{
						GlobalVar.isSweepMode.UiVal = 0;
						GlobalVar.isSweepEnd = true;
						EndSubReceiverScan();
						GlobalVar.IDlastEvento = -1;
						EndTestInProgress = false;
						if (TimerCP.IsRunning)
						{
							GlobalVar.PanCPstart = false;
							GlobalVar.ScanOnlyCP = false;
							TimerCP.Stop();
							TimerCP.Reset();
						}
					}
					//Determine if any of the reception channels is active
					bool bnTetraAct = false;

					// For each receiver, notes whether the hardware copy marks it active, then
					// compares the hardware copy of active flag, tuning frequency and reset flag
					// with the UI copy. A single difference copies all three arrays for every
					// entry, clears every neighbour string and forces the sweep table to be
					// resent.
					for (int i = 0; i < GlobalVar.MAXRX; i++)
					{
						dbgRxId = i;
						if (GlobalVar.tetraFormInfoHw.isActive[i] > 0)
							bnTetraAct = true;
						if ((GlobalVar.tetraFormInfoHw.isActive[i] != GlobalVar.tetraFormInfoUi.isActive[i])
							|| (GlobalVar.tetraFormInfoHw.tuningFreq[i] != GlobalVar.tetraFormInfoUi.tuningFreq[i])
							|| GlobalVar.tetraFormInfoHw.isReset[i] != GlobalVar.tetraFormInfoUi.isReset[i])
						{
							for (int j = 0; j < GlobalVar.tetraFormInfoUi.tuningFreq.Length; j++)
							{
								GlobalVar.tetraFormInfoHw.isActive[j] = GlobalVar.tetraFormInfoUi.isActive[j];
								GlobalVar.tetraFormInfoHw.tuningFreq[j] = GlobalVar.tetraFormInfoUi.tuningFreq[j];
								GlobalVar.tetraFormInfoHw.isReset[j] = GlobalVar.tetraFormInfoUi.isReset[j];
								GlobalVar.TetraNeig[j] = "";
							}
							GlobalVar.ForceSendSweepTable = true;
							// Leaves the scan at the first mismatch because the whole table was
							// just copied; receivers after it are not checked for activity in this
							// pass.
							break;
						}
					}

					// A change in any of the three point or averaging settings copies all three to
					// HwVal together and only raises ForceSendSweepTable; the send itself is left
					// to later code.
					if (GlobalVar.tetraNpoints.HwVal != GlobalVar.tetraNpoints.UiVal || GlobalVar.tetraVERpoints.HwVal != GlobalVar.tetraVERpoints.UiVal ||
						GlobalVar.tetraNavgSB.HwVal != GlobalVar.tetraNavgSB.UiVal)
					{
						GlobalVar.ForceSendSweepTable = true;
						GlobalVar.tetraNpoints.HwVal = GlobalVar.tetraNpoints.UiVal;
						GlobalVar.tetraVERpoints.HwVal = GlobalVar.tetraVERpoints.UiVal;
						GlobalVar.tetraNavgSB.HwVal = GlobalVar.tetraNavgSB.UiVal;
					}

					//Update Rotator, if any
					if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened)
					{
						// Cleared so a result from an earlier step cannot be mistaken for a
						// rotator result.
						cmdResult = 0;
						// Rotator commands are rate-limited. One command runs every
						// 20+1 passes. For example, with a limit of 2, a
						// command runs on every third pass.
						if (rotPeriod > 20)
						{
							// _nextcmd picks the rotator command: 0 reads status, 1 stops, 2 moves
							// to CP_Deg.UiVal. A status read switches to _nextcmdgo when that is
							// nonzero, so a queued stop or go-to runs on the next allowed pass. A
							// successful stop or go-to returns to status polling; a failure leaves
							// _nextcmd as it is, so the same command is retried later, and adds
							// one to cntRotErr.
							switch (GlobalVar.rotor._nextcmd)
							{
								case 0:
									cmdResult = GlobalVar.rotor._rotStatus(ref cp, ref stateFlags, ref busyStatus, ref lastError);
									if (cmdResult > 0)
									{
										GlobalVar.rotor._CP_DegRotor = cp;
									}

									if (GlobalVar.rotor._nextcmdgo != 0) GlobalVar.rotor._nextcmd = GlobalVar.rotor._nextcmdgo;
									break;
								case 1:
									cmdResult = GlobalVar.rotor._rotStop();
									if (cmdResult >= 0)
									{
										GlobalVar.rotor._nextcmd = 0;
									}
									else
									{
										cntRotErr++;
									}
									break;

								case 2:
									cmdResult = GlobalVar.rotor._rotGoTo(GlobalVar.CP_Deg.UiVal);
									if (cmdResult >= 0)
									{
										GlobalVar.rotor._nextcmd = 0;
									}
									else
									{
										cntRotErr++;
									}
									break;
							}

							// Reset after any command, whether it succeeded, failed or _nextcmd
							// held an unhandled value.
							rotPeriod = 0;
						}
						else
							rotPeriod++;

					}

					// Only a change to nonzero rebuilds the sweep table. If andSweepMode comes
					// back true, communication is enabled, table resend and CP recalculation are
					// requested, VectorErr is zeroed and power values set to -200; if false,
					// SweepEnd runs at once. A change to 0 only records the new value.
					if (GlobalVar.isSweepMode.HwVal != GlobalVar.isSweepMode.UiVal)
					{
						GlobalVar.isSweepMode.HwVal = GlobalVar.isSweepMode.UiVal;
						if (GlobalVar.isSweepMode.UiVal != 0)
						{
							GlobalVar.FreqSweepTable = GenerateFreqSweepTable(GlobalVar.FreqTable, GlobalVar.MAXRX, ref andSweepMode);
							if (andSweepMode)
							{
								GlobalVar.ActiveCommunication = true;
								GlobalVar.ForceSendSweepTable = true;
								GlobalVar.RecalculatePointCP = true;
								GlobalVar.isSweepEnd = false;

								Array.Clear(VectorErr, 0, VectorErr.Length);
								GlobalPowerValues.Populate(-200f);
							}
							else
							{
								SweepEnd();
							}
						}
						GlobalVar.isSweepMode.HwVal = GlobalVar.isSweepMode.UiVal;
					}

					// Steps through at most three sub-receivers with counterSubreceiver (0 to 2);
					// an inactive one is skipped with NextSubScan. For an active one, the first
					// pass tunes center and filter from its settings, resets its CP accumulators
					// to -200 and marks it in progress; later passes only watch its timer.
					if (ScansioneSubReceiver && counterSubreceiver >= 0 && counterSubreceiver < 3)
					{
						if (GlobalVar.SubReciverUi.isActive[counterSubreceiver])
						{
							if (!SubReceiverOnProgress)
							{
								// Writing CenterFreqManual.UiVal here makes the frequency
								// comparisons later in this same pass see a change, which leads to
								// table recalculation and NCO retuning.
								GlobalVar.CenterFreqManual.UiVal = GlobalVar.SubReciverUi.tuningFreq[counterSubreceiver];								
								GlobalVar.BwFilterIdx.UiVal = (int)GlobalVar.SubReciverUi.BwIdx[counterSubreceiver]; 
								
								
								GlobalVar.CheckStartStop_daCenter();
								GlobalVar.RecalculatePointCP = true;
								GlobalVar.ForceSendSweepTable = true;
								// CPavg is divided by countcp when the measurement time ends, so
								// by then it must hold a running total of countcp samples.
								GlobalVar.CPsub[counterSubreceiver].countcp = 0;
								GlobalVar.CPsub[counterSubreceiver].CPavg = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPavg2 = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPavg8 = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPavg16 = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPavg32 = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPmax = -200f;
								GlobalVar.CPsub[counterSubreceiver].CPmin = -200f;
								SubReceiverOnProgress = true;
								updatePlotlbl = true;
								SubReceiverTrigStarted = false;
							}
							else
							{
								// Without a trigger, once the timer passes the chosen CP_TimeList
								// entry (seconds, times 1000) and at least one sample was counted,
								// the average is finalised, saved and the scan moves on. Example:
								// entry 10 gives 10000 ms; a total of -4000 over 50 samples saves
								// -80. With countcp still 0, the timer keeps running and the check
								// repeats next pass.
								if (!GlobalVar.SubReciverUi.TrigEnable[counterSubreceiver])
								{
									if (GlobalVar.TimerSubReceiver[counterSubreceiver].IsRunning && (GlobalVar.TimerSubReceiver[counterSubreceiver].ElapsedMilliseconds >= GlobalVar.CP_TimeList[GlobalVar.SubReciverUi.CP_TimeSub[counterSubreceiver]] * 1000))
									{
										if (GlobalVar.CPsub[counterSubreceiver].countcp > 0)
										{
											GlobalVar.TimerSubReceiver[counterSubreceiver].Stop();
											GlobalVar.TimerSubReceiver[counterSubreceiver].Reset();
											GlobalVar.CPsub[counterSubreceiver].CPavg = GlobalVar.CPsub[counterSubreceiver].CPavg / GlobalVar.CPsub[counterSubreceiver].countcp;
											SaveOnTbAllSubMisurazioni(counterSubreceiver);
											SubReceiverOnProgress = false;
											NextSubScan();
										}
									}
								}
								else
								{
									// With a trigger there are two phases: first the timer runs
									// for the TrigTimeout entry of CP_TimeList; when that expires
									// a new stopwatch starts and SubReceiverTrigStarted is set,
									// and the second phase then ends like the untriggered case
									// after CP_TimeSub.
									if (!SubReceiverTrigStarted)
									{
										if (GlobalVar.TimerSubReceiver[counterSubreceiver].IsRunning && (GlobalVar.TimerSubReceiver[counterSubreceiver].ElapsedMilliseconds >= GlobalVar.CP_TimeList[GlobalVar.SubReciverUi.TrigTimeout[counterSubreceiver]] * 1000))
										{											
											GlobalVar.TimerSubReceiver[counterSubreceiver].Stop();
											GlobalVar.TimerSubReceiver[counterSubreceiver].Reset();
											SubReceiverTrigStarted = true;
											// A new Stopwatch object replaces the old one in the
											// array, so the measurement phase is timed from zero.
											GlobalVar.TimerSubReceiver[counterSubreceiver] = new Stopwatch();
											GlobalVar.TimerSubReceiver[counterSubreceiver].Start();
										}
									}
									else
									{
										if (GlobalVar.TimerSubReceiver[counterSubreceiver].IsRunning && (GlobalVar.TimerSubReceiver[counterSubreceiver].ElapsedMilliseconds >= GlobalVar.CP_TimeList[GlobalVar.SubReciverUi.CP_TimeSub[counterSubreceiver]] * 1000))
										{
											if (GlobalVar.CPsub[counterSubreceiver].countcp > 0)
											{
												GlobalVar.TimerSubReceiver[counterSubreceiver].Stop();
												GlobalVar.TimerSubReceiver[counterSubreceiver].Reset();
												GlobalVar.CPsub[counterSubreceiver].CPavg = GlobalVar.CPsub[counterSubreceiver].CPavg / GlobalVar.CPsub[counterSubreceiver].countcp;
												SaveOnTbAllSubMisurazioni(counterSubreceiver);
												SubReceiverOnProgress = false;
												NextSubScan();
											}

										}
									}
								}
							}
						}
						else
						{
							NextSubScan();
						}
					}

					// Starts the CP timer once per request; it is stopped by an end test or by the
					// CP time check near the end of the pass.
					if (GlobalVar.PanCPstart && !TimerCP.IsRunning)
					{
						TimerCP.Start();
					}

					//Update all link variables. Depending on device, update device specific variables
					dbgTetraEvt = 1;
					// The first device name gets GPS power handling and the Cy, calibration, PPM
					// and front-end updates; the other named device zeroes both calibration
					// offsets, so the level corrections below add nothing for it.
					if (GlobalVar.DeviceInfoHw.Name == "OCTA")
					{
						// A change in GPS power clears every position field, sets quality to -1
						// and resets the FIFO counter before the receiver is switched, so
						// coordinates from before the switch are not shown after it.
						if (isGpsPowerOn != GlobalVar.EnableGpsPowerOn)
						{
							GlobalVar.LatitudeDEG = 0;
							GlobalVar.LatitudeMIN = 0;
							GlobalVar.LatitudeSEC = 0.0;
							GlobalVar.LongitudeDEG = 0;
							GlobalVar.LongitudeMIN = 0;
							GlobalVar.LongitudeSEC = 0;
							GlobalVar.LongitudeDir = "";
							GlobalVar.LatitudeDir = "";
							GlobalVar.GPSquality = -1;
							GlobalVar.GPSstring = "";
							GlobalVar.CounterFifoFull = 0;
							isGpsPowerOn = GlobalVar.EnableGpsPowerOn;
							if (isGpsPowerOn)
							{
								CmdGpsRecvOn();
								if (uc_M != null)
								{
									uc_M.EnableGPSView(true);
									uc_M.UpdateteLblGPSInfo(Traduci("Decode GPS", "msg_0012") + "...");
								}
							}
							else
							{
								CmdGpsRecvOff();
								if (uc_M != null)
								{
									uc_M.EnableGPSView(false);
									uc_M.UpdateteLblGPSInfo(" ");
								}
							}
						}

						// dbgTetraEvt changes between these calls so an exception can be traced to
						// the step that raised it.
						UpdateHwCyVariables();
						UpdateHwCalibrationVariables();
						UpdateHwPPMVariables();
						dbgTetraEvt = 2;
						UpdateHwFrontEndVariables();
						dbgTetraEvt = 3;
					}
					else if (GlobalVar.DeviceInfoHw.Name == "RSA306B")
					{
						calibFreqOffset = 0.0;
						calibLevelOffset = 0.0;
					}

					//Update rest of hw variables if not equal
					if (GlobalVar.enTetraManualLog.HwVal != GlobalVar.enTetraManualLog.UiVal)
					{
						// A change to manual logging is handled like a table change and forces a
						// resend.
						GlobalVar.enTetraManualLog.HwVal = GlobalVar.enTetraManualLog.UiVal;
						GlobalVar.ForceSendSweepTable = true;
					}
					if (GlobalVar.RefLevel.HwVal != GlobalVar.RefLevel.UiVal)
					{
						// A new reference level also refreshes the service reference variables.
						GlobalVar.RefLevel.HwVal = GlobalVar.RefLevel.UiVal;
						UpdateServiceRefVariables();
					}

					// if CenterFreq,Span or SweepPointN are different we change GlobalVar.StartFrequencySweep.UiVal, GlobalVar.StopFrequencySweep.UiVal
					if ((GlobalVar.StartFrequencySweep.HwVal != GlobalVar.StartFrequencySweep.UiVal) ||
						(GlobalVar.StopFrequencySweep.HwVal != GlobalVar.StopFrequencySweep.UiVal) ||
						(GlobalVar.SweepPointN.UiVal != GlobalVar.SweepPointN.HwVal) ||
						(GlobalVar.CenterFreqManual.UiVal != GlobalVar.CenterFreqManual.HwVal))
					{
						// FreqTable is rebuilt first because GenerateFreqSweepTable reads it; the
						// service reference variables follow the new table.
						ReclcTableFreq();
						GlobalVar.FreqSweepTable = GenerateFreqSweepTable(GlobalVar.FreqTable, GlobalVar.MAXRX, ref andSweepMode);
						UpdateServiceRefVariables();
					}

					if (GlobalVar.IsServiceSweepMode.HwVal != GlobalVar.IsServiceSweepMode.UiVal)
					{
						// Switching service sweep on (1) saves the center in f_inc; switching it
						// off restores the center from f_inc. Either way the tuning table index
						// restarts at 0.
						GlobalVar.IsServiceSweepMode.HwVal = GlobalVar.IsServiceSweepMode.UiVal;
						if (GlobalVar.IsServiceSweepMode.UiVal == 1)
						{
							f_inc = GlobalVar.CenterFreqManual.UiVal;
						}
						else
						{
							GlobalVar.CenterFreqManual.UiVal = f_inc;
						}
						GlobalVar.tuningTableIdx.UiVal = 0;
					}

					// While service sweep runs, the index grows by one per pass, so the first pass
					// after switching on already has index 1, which selects service row 0 below.
					if (GlobalVar.IsServiceSweepMode.HwVal == 1)
						GlobalVar.tuningTableIdx.UiVal++;

					// Cleared every pass and set only when a frequency setting or tuningRowChanged
					// differs, so the NCO is retuned only on those passes.
					ForceSetHwNco = false;
					//If the frequency parameters changed, select the tuning table row
					if ((GlobalVar.StartFrequency.HwVal != GlobalVar.StartFrequency.UiVal) ||
						(GlobalVar.StopFrequency.HwVal != GlobalVar.StopFrequency.UiVal) ||
						(GlobalVar.ScanPointN.HwVal != GlobalVar.ScanPointN.UiVal) ||
						(GlobalVar.CenterFreqManual.UiVal != GlobalVar.CenterFreqManual.HwVal) ||
						(GlobalVar.tuningRowChanged.HwVal != GlobalVar.tuningRowChanged.UiVal))
					{
						// Picks the tuning row: in service sweep, service row index minus 1 (index
						// 0 picks nothing); otherwise the tuning table row found for the center in
						// MHz, where -1 means no match and the current row is kept. A row is
						// copied only while tuningRowChanged.UiVal is 0; otherwise the current row
						// stays.
						ForceSetHwNco = true;

						if (GlobalVar.IsServiceSweepMode.HwVal == 1)
						{
							if (GlobalVar.tuningTableIdx.UiVal > 0)
							{
								if (GlobalVar.tuningRowChanged.UiVal == 0)
								{
									GlobalVar.tuningRow.Copy(GlobalVar.tuningTableService[GlobalVar.tuningTableIdx.UiVal - 1]);
								}
							}
						}
						else
						{
							GlobalVar.tuningTableIdx.UiVal = GlobalVar.tuningTable.FindRow(GlobalVar.CenterFreqManual.UiVal, "MHz");
							if (GlobalVar.tuningTableIdx.UiVal != -1)
							{
								if (GlobalVar.tuningRowChanged.UiVal == 0)
								{
									GlobalVar.tuningRow.Copy(GlobalVar.tuningTable.Table[GlobalVar.tuningTableIdx.UiVal]);
								}
							}
						}
					}

					//If any hardware variables have changed, update hardware
					if (CheckHwVariables())
					{
						// Runs only when CheckHwVariables reports a change. Requested counts are
						// zeroed and ExtIo communication is turned off first. Then come ref level,
						// PLL reference, NCO, plot parameters and the remaining variables, then
						// FPGA output and spectrum parameters, and finally either the sweep points
						// or the receiver table.
						nPowerChannelsRequested = 0;
						nSpectrumPointsRequested = 0;

						CmdEnableExtIoCommunication(false);

						// The other named device sets its reference level only when the front-end
						// value differs from the one last applied.
						if (GlobalVar.DeviceInfoHw.Name == "RSA306B")
						{
							if (GlobalVar.FrontendRefLevelForTek_dB.UiVal != GlobalVar.FrontendRefLevelForTek_dB.HwVal)
							{
								CmdSetTekRsaRefLevel(GlobalVar.FrontendRefLevelForTek_dB.UiVal);
							}
						}

						//Update Pll1 reference configuration by checking register (0, 10 or 100 MHz)
						SetIf1FrequencyPPM(GlobalVar.CenterFreqManual.UiVal, GlobalVar.CalibrationPll1Reference.UiVal, GlobalVar.pll1OpMode.UiVal);

						// Follows the tuning row selected above, so a newly copied row takes
						// effect in this same update.
						GlobalVar.SwapMode = GlobalVar.tuningRow.SwapIQ == 1;
						// The three scan HwVals are copied first, so they do not count as changed
						// next pass. The calibration frequency offset is truncated to whole Hz
						// (12.7 becomes 12, -12.7 becomes -12), and the NCO is tuned to the
						// center. The first device enables IQ calibration only when either UHF
						// front end has calibration on; the other always passes true.
						if (ForceSetHwNco)
						{

							GlobalVar.StartFrequency.HwVal = GlobalVar.StartFrequency.UiVal;
							GlobalVar.StopFrequency.HwVal = GlobalVar.StopFrequency.UiVal;
							GlobalVar.ScanPointN.HwVal = GlobalVar.ScanPointN.UiVal;

							int calibFreqOffsetInt = (int)(calibFreqOffset);
							CmdSetFreqAndGlbOffsetLevel(1, calibFreqOffsetInt /*offsetHz*/, 0f /*offsetLev*/);
							hwNcoFrequency = GlobalVar.CenterFreqManual.UiVal;

							bool EnableCalibrationIq = false;

							if (GlobalVar.FrontendWork.enCalibration[(int)FRONTEND_INDEX.FRONTEND_UHFLOW_IDX].HwVal == 1 ||
								GlobalVar.FrontendWork.enCalibration[(int)FRONTEND_INDEX.FRONTEND_UHFHIGH_IDX].HwVal == 1)
							{
								EnableCalibrationIq = true;
							}

							if (GlobalVar.DeviceInfoHw.Name == "OCTA")
							{
								lenRead = CmdSetBaseBandNco(0, hwNcoFrequency, EnableCalibrationIq);
							}
							else
							{
								lenRead = CmdSetBaseBandNco(0, hwNcoFrequency, true);
							}
						}

						// Plot parameters follow the largest allowed span, not the current one.
						ChangePlotParams(GlobalVar.MaxFrequencySpan.UiVal);

						UpdateHwVariables();




						// After the update in service sweep, an index equal to the service table
						// count switches the mode off unless serviceSweepModeManStop is set, then
						// the index wraps. Example with 4 rows: index 4 ends the sweep and becomes
						// 4 % 4 = 0.
						if (GlobalVar.IsServiceSweepMode.HwVal == 1)
						{
							if (GlobalVar.tuningTableIdx.UiVal == GlobalVar.tuningTableService.Count)
							{
								if (!(GlobalVar.serviceSweepModeManStop))
								{
									GlobalVar.IsServiceSweepMode.UiVal = 0;
								}
							}
							GlobalVar.tuningTableIdx.UiVal = GlobalVar.tuningTableIdx.UiVal % GlobalVar.tuningTableService.Count;
						}

						// tmpGloabalSpan keeps its value across passes and sets the range of every
						// wideband read below, centred on zero with integer halves: span 1001
						// gives -500 to 500. Before the first hardware update it is 0.
						tmpSpan = tmpGloabalSpan = GlobalVar.GloabalSpan.HwVal;


						CmdSetFpgaFout(HwFpgaConfigHW, ndx);
						// Filter bandwidth and step come from the preset arrays at
						// BwFilterIdx.UiVal; both arrays must be at least that long.
						CmdReadSpectrumParams(HwFpgaConfigHW, (-tmpSpan / 2), tmpSpan / 2,
							GlobalVar.FilterBwPreset[GlobalVar.BwFilterIdx.UiVal], GlobalVar.FilterBwPresetStep[GlobalVar.BwFilterIdx.UiVal],
							true, 2);
						// Se siamo in sweep mode la tabella dei tetra la prendo dagli altri board
						if (GlobalVar.isSweepMode.HwVal != 0)
						{
							cmdResult |= NextSweepPoints(); //prendo i primi dati dai vari fpga
						}
						else
						{
							// Outside sweep mode the receiver table goes out with active flags,
							// frequencies and reset bits; reset flags are then cleared on both
							// copies, so each reset is sent once, and the info strings of every
							// receiver are blanked.
							cmdResult |= CmdSendSweepTable(GlobalVar.tetraFormInfoHw.isActive, GlobalVar.tetraFormInfoHw.tuningFreq,
								GlobalVar.tetraFormInfoHw.GetResetBits(), 4);
							GlobalVar.tetraFormInfoUi.ClearReset();
							GlobalVar.tetraFormInfoHw.ClearReset();

							for (int i = 0; i < GlobalVar.MAXRX; i++)
							{
								GlobalVar.TetraInfoStr[i] = "";
								GlobalVar.TetraInfoStr2[i] = "";
								GlobalVar.TetraInfoStr3[i] = "";
							}
						}

						// From here on ndx stays 0 for every later FPGA output call.
						tmp_BnActiveCommunication = true;
						ndx = 0;

						// For each active receiver, the decode count and last statistics are reset
						// and its neighbour grid rows removed, so results from before retuning are
						// not mixed with new ones.
						for (int iBoardId = 0; iBoardId < GlobalVar.MAXRX; iBoardId++)
						{
							if (GlobalVar.tetraFormInfoHw.isActive[iBoardId] != 0)
							{
								dbgRxId = iBoardId;
								int channelFreq = GlobalVar.CalculateChannel((GlobalVar.tetraFormInfoHw.tuningFreq[iBoardId] / 1e6));
								DecodedTetraCount[iBoardId] = 0;
								lastgood_statistic[iBoardId] = new tetra_statistics_verr();
								RemoveNeighboursGrid(iBoardId);
							}
						}
						dbgTetraEvt = 4;
						// A sub-receiver measurement already in progress gets a fresh timer here,
						// so its measurement time counts from after the retune.
						if (ScansioneSubReceiver)
						{
							if (counterSubreceiver >= 0 && counterSubreceiver < 3)
							{
								if (SubReceiverOnProgress)
								{
									GlobalVar.TimerSubReceiver[counterSubreceiver] = new Stopwatch();
									GlobalVar.TimerSubReceiver[counterSubreceiver].Start();
								}
							}
						}
					}
					else
					{
						if (tmp_BnActiveCommunication != GlobalVar.ActiveCommunication)
						{
							// Keeps the mirror in step on passes without a hardware update.
							tmp_BnActiveCommunication = GlobalVar.ActiveCommunication;
						}
					}

					//
					// if dllAcquisition has changed
					//
					if (GlobalVar.dllAcquisitionMode.HwVal != GlobalVar.dllAcquisitionMode.UiVal)
					{
						// A mode change is handled once, since HwVal is copied at the end. Playing
						// a file takes center and span from the file and pushes them to every form
						// as strings. Recording starts timerRec if it is not running. Any other
						// mode forces a front-end update and CP recalculation.
						if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.PLAY_FILE)
						{
							GlobalVar.RecalculatePointCP = true;
							GetPlayFileCfAndSpan();
							GlobalVar.ForceSendSweepTable = true;
							string fmf = GlobalVar.CenterFreqManual.UiVal.ToString();
							ChangeCenterFreqForm(ref fmf);
							string fmf1 = GlobalVar.GloabalSpan.UiVal.ToString();
							ChangeSpanForm(fmf1);
							SetSpanFormCb(fmf1, true);
							SetSpanValueCb(fmf1);
							SetSpanValueSCb(fmf1);

						}
						else if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.REC_DATA)
						{
							if (!GlobalVar.timerRec.IsRunning)
							{
								GlobalVar.timerRec.Start();
							}
						}
						else
						{
							forceFrontEndUpdate = true;
							GlobalVar.RecalculatePointCP = true;
						}
						GlobalVar.dllAcquisitionMode.HwVal = GlobalVar.dllAcquisitionMode.UiVal;
					}
					// Timer recording expired -->
					if (GlobalVar.timerRec.IsRunning && GlobalVar.timerRec.ElapsedMilliseconds > GlobalVar.RecDurationTime_ms + 1000)
					{
						// Recording ends 1000 ms after RecDurationTime_ms. The mode is read back
						// and rounded to the nearest integer with Floor(x + 0.5), so 0.6 gives 1
						// and 2.4 gives 2. A value of -1 or less leaves the timer running, so the
						// check repeats next pass. The start-record buttons change only when the
						// read-back mode is STD_XFER.
						double hwModeValue = 0;
						CmdGetHwParamsFromHwsFile((int)_Commands_HW_ParamInd.DLL_ACQ_MODE_IDX, ref hwModeValue);
						if (hwModeValue > -1)
						{
							GlobalVar.dllAcquisitionMode.UiVal = (int)Math.Floor(hwModeValue + 0.5);
							if (uc_M != null)
								if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.STD_XFER)
									uc_M.SetButtonStartRecCb((_OCTA_DATAXFER_MODE)GlobalVar.dllAcquisitionMode.UiVal);
							if (uc_A != null)
								if (GlobalVar.dllAcquisitionMode.UiVal == (int)_OCTA_DATAXFER_MODE.STD_XFER)
									uc_A.SetButtonStartRecCb((_OCTA_DATAXFER_MODE)GlobalVar.dllAcquisitionMode.UiVal);
							GlobalVar.timerRec.Stop();
							GlobalVar.timerRec.Reset();
						}
					}

					//Get data from hw. Spectrum and Tetra Spectrum
					if (NextScan)
					{
						// NextScan is set through ref by CheckDecodedTetraSweep in an earlier
						// pass; it asks for the next group of sweep points and is cleared once
						// they are requested.
						cmdResult |= NextSweepPoints(); //prendo i primi dati dai vari fpga
						NextScan = false;
					}
					// Cleared so only the wideband read result decides whether the spectrum block
					// below runs.
					cmdResult = 0;
					// pBuffer receives the raw trace points and Tdbm one power value per channel,
					// with powerLength giving the channel count used by every block below.
					cmdResult = CmdRead5MHzSpectrum((-tmpGloabalSpan / 2), (tmpGloabalSpan / 2), 2, ref nPowerChannels, ref powerLength, ref pBuffer, ref Tdbm);
					dbgTetraEvt = 5;
					// An exception inside this block stops only the spectrum handling; the pass
					// then goes on with the GPS and receiver reads.
					if (cmdResult >= 0 && nPowerChannels > 0)
					{
						try
						{
							int val2tx;
							int iPointStart, iPointStop;
							//Main View
							if (pBuffer.Length != GlobalVar.PointDiv[GlobalVar.PointDiv.Length - 1])
							{
								for (int i = 0; i < GlobalVar.PointDiv.Length; i++)
								{
									GlobalVar.PointDiv[i] = (int)(pBuffer.Length / Math.Pow(2, (GlobalVar.PointDiv.Length - 1 - i)));
								}
								if (uc_M != null) uc_M.InitPlotCb(true);
							}

							// Adds the antenna factor at each table frequency and the calibration
							// level offset to each channel power; channels beyond FreqTable's
							// length stay uncorrected.
							for (int i = 0; i < Tdbm.Length; i++)
							{
								if (i < GlobalVar.FreqTable.Length)
								{
									double anF = CalculateAntennaFactor(GlobalVar.FreqTable[i]);
									Tdbm[i] = Tdbm[i] + (float)anF + (float)calibLevelOffset;
								}
							}

							// Sets the centre of the displayed window: the distance of the stop
							// point from the sweep end, scaled to 2048. Example: 100 sweep points,
							// stop index 25 gives 75 * 2048 / 100 = 1536. With a 512-point window,
							// half is 256, so the window is 1280 to 1792. A stop at or past
							// PointDiv[3] pins the window to the end. A centre of 256 or less
							// starts the window at 0.
							val2tx = (GlobalVar.SweepPointN.UiVal - CwStopPointIdx.UiVal) * 2048 / GlobalVar.SweepPointN.UiVal;
							if (val2tx > (GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2))
							{
								iPointStart = val2tx - (GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2);
								iPointStop = val2tx + (GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal] / 2);
								if (iPointStop >= GlobalVar.PointDiv[3])
								{
									iPointStop = GlobalVar.PointDiv[3];
									iPointStart = GlobalVar.PointDiv[3] - GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
								}
							}
							else
							{
								iPointStart = 0;
								iPointStop = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
							}
							// From here val2tx is reused as the index into the hold arrays,
							// counting only points actually plotted.
							val2tx = 0;

							// Starts with the point count and a semicolon, then one "0.00;" value
							// per averaged point. Example for 3 points: "3;-80.12;-79.50;-81.00;".
							// Before PlotArrayFull only the count is present.
							string pointLevelSpectrum = "" + (iPointStop - iPointStart) + ";";
							for (int i = iPointStart; i < iPointStop; i++)
							{

								// Point i's frequency in Hz: the span divided evenly over the
								// buffer length, offset from center minus half span. Example:
								// center 400 MHz, span 1000000, 2048 points gives a step of 488,
								// so point 10 sits at 400000000 - 500000 + 4880 = 399504880.
								long frequencyInterval = i * (GlobalVar.GloabalSpan.UiVal / pBuffer.Length);
								long freqPos = (long)(GlobalVar.CenterFreqManual.UiVal * 1e6 - GlobalVar.GloabalSpan.UiVal / 2 + frequencyInterval);
								double antennaFactor = CalculateAntennaFactor(freqPos);
								if (!GlobalVar.Units_dBm)
								{
									// When Units_dBm is false, a fixed 107 is added to every
									// point.
									antennaFactor += 107;
								}
								double tmpPowerD = pBuffer[i] + antennaFactor + calibLevelOffset;
								// PlotArray is a ring of PlotAvgDepth rows, and this pass writes
								// row PlotAvgIndex. Once the ring is full, each plotted point is
								// the mean of all rows. Example with depth 4 and values -80, -82,
								// -78, -80: the point shows -80. Nothing is plotted before the
								// ring is full.
								PlotArray[PlotAvgIndex, i] = tmpPowerD;
								if (PlotArrayFull)
								{
									tmpPowerD = 0.0;
									for (int k = 0; k < GlobalVar.PlotAvgDepth.UiVal; k++)
									{
										tmpPowerD += PlotArray[k, i];
									}

									tmpPowerD = tmpPowerD / GlobalVar.PlotAvgDepth.UiVal;
									pointLevelSpectrum = pointLevelSpectrum + tmpPowerD.ToString("0.00") + ";";

									if (uc_M != null) uc_M.plotter_scan.AddData(tmpPowerD);
									if (uc_A != null) uc_A.plotterSpectrum.AddData(tmpPowerD);

									// Max hold arrays are recreated when their length differs from
									// Ydata or powerLength; YCPMaxH starts at -1000, so any real
									// power replaces it. While the reset flag is set, the current
									// value overwrites; otherwise the larger value is kept. The
									// flag is cleared after the window's last point.
									if (uc_M != null)
									{
										if (uc_M.plotter_scan.EnMaxHold)
										{
											if (uc_M.plotter_scan.YdataMaxH == null || uc_M.plotter_scan.YdataMaxH.Length != uc_M.plotter_scan.Ydata.Length)
											{
												uc_M.plotter_scan.YdataMaxH = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];
												YDemodDataMaxH = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];
											}
											if (uc_M.plotter_scan.PowerValuesMaxHold == null || powerLength != uc_M.plotter_scan.PowerValuesMaxHold.Length)
											{
												uc_M.plotter_scan.PowerValuesMaxHold = new float[powerLength];
												YCPMaxH = new float[powerLength];
												for (int i1 = 0; i1 < powerLength; i1++)
													YCPMaxH[i1] = -1000;
											}

											if (ResetMaxHoldFlag_Demod)
											{
												YDemodDataMaxH[val2tx] = tmpPowerD;
												if (val2tx < powerLength)
													YCPMaxH[val2tx] = Tdbm[val2tx];
											}
											else
											{
												if (YDemodDataMaxH[val2tx] < tmpPowerD)
												{
													YDemodDataMaxH[val2tx] = tmpPowerD;
												}
												if (val2tx < powerLength)
												{
													if (YCPMaxH[val2tx] < Tdbm[val2tx])
													{
														YCPMaxH[val2tx] = Tdbm[val2tx];
													}
												}
											}
											uc_M.plotter_scan.YdataMaxH[val2tx] = YDemodDataMaxH[val2tx];
											if (val2tx < powerLength)
												uc_M.plotter_scan.PowerValuesMaxHold[val2tx] = YCPMaxH[val2tx];
											if (ResetMaxHoldFlag_Demod && i == (iPointStop - 1))
											{
												ResetMaxHoldFlag_Demod = false;
											}
										}

										// Mirrors max hold, keeping the smaller value. New channel
										// arrays start at the float default of 0, since they are
										// not pre-filled.
										if (uc_M.plotter_scan.EnMinHold)
										{
											if (uc_M.plotter_scan.YdataMinH == null || uc_M.plotter_scan.YdataMinH.Length != uc_M.plotter_scan.Ydata.Length)
											{
												uc_M.plotter_scan.YdataMinH = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];
												YDemodDataMinH = new double[GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]];
											}
											if (uc_M.plotter_scan.PowerValuesMinHold == null || powerLength != uc_M.plotter_scan.PowerValuesMinHold.Length)
											{
												uc_M.plotter_scan.PowerValuesMinHold = new float[powerLength];
												YCPMinH = new float[powerLength];
											}

											if (ResetMinHoldFlag_Demod)
											{
												YDemodDataMinH[val2tx] = tmpPowerD;
												if (val2tx < powerLength)
													YCPMinH[val2tx] = Tdbm[val2tx];
											}
											else
											{
												if (YDemodDataMinH[val2tx] > tmpPowerD)
												{
													YDemodDataMinH[val2tx] = tmpPowerD;
												}
												if (val2tx < powerLength)
												{
													if (YCPMinH[val2tx] > Tdbm[val2tx])
													{
														YCPMinH[val2tx] = Tdbm[val2tx];
													}
												}
											}
											uc_M.plotter_scan.YdataMinH[val2tx] = YDemodDataMinH[val2tx];
											if (val2tx < powerLength)
												uc_M.plotter_scan.PowerValuesMinHold[val2tx] = YCPMinH[val2tx];
											if (ResetMinHoldFlag_Demod && i == (iPointStop - 1))
											{
												ResetMinHoldFlag_Demod = false;
											}
										}
									}
									// Advances only for plotted points, so the hold arrays are
									// indexed 0 to window length minus 1.
									val2tx++;
								}
							}
							
							GlobalVar.PointLevelSpectrum = pointLevelSpectrum;

							if (uc_M != null)
							{
								if (uc_M.evrivexWaterfall1.Visible)
								{
									// The waterfall gets the plot's whole Ydata, and only while it
									// is visible.
									uc_M.evrivexWaterfall1.AddData(uc_M.plotter_scan.Ydata, uc_M.plotter_scan.Ydata.Length);
								}
							}
							// A change in channel count, a recalculation request or a resize
							// resets CP values and recomputes the plot and CP lines for both
							// views. Both flags are cleared afterwards, so each request is handled
							// once.
							if ((GlobalPowerValues.Length != powerLength) || GlobalVar.RecalculatePointCP || GlobalVar.ResizeActivated)
							{
								ResetCPglobalval(powerLength);
								ChangePlotParamsZoom();
								if (uc_M != null)
								{
									uc_M.InitPlotCb(true);
									CalculateCPLine(powerLength, uc_M.plotter_scan);
								}
								if (uc_A != null)
								{
									uc_A.InitPlotCb(true,!GlobalVar.ResizeActivated);
									CalculateCPLine(powerLength, uc_A.plotterSpectrum);
									CalculateCoordTendina();
								}
								GlobalVar.RecalculatePointCP = false;
								GlobalVar.ResizeActivated = false;
							}
							CalculateCPpowerGrid(Tdbm, counterSubreceiver);
							
							// Rebuilds the channel grid when requested or on a length mismatch.
							// Only the SV kind reaches the rebuild, because IHC and FM are
							// excluded by the outer test. Otherwise the grid is updated in place
							// for PM with the expert panel open, or for SV.
							if (GlobalPowerValues.Length != powerLength || GlobalVar.RefrechCPtable)
							{
								ResetCPglobalval(powerLength);
								if (uc_M != null) CalculateChStart_ChStopDelegate(Tdbm.Length);
								GlobalVar.RefrechCPtable = false;
								if (GlobalVar.refApp == _CTLkind.IHC.ToString() || GlobalVar.refApp == _CTLkind.FM.ToString())
								{
								}
								else
								{
									if (uc_G != null)
									{
										if (GlobalVar.refApp == _CTLkind.IHC.ToString() || GlobalVar.refApp == _CTLkind.FM.ToString() || GlobalVar.refApp == _CTLkind.SV.ToString())
										{
											uc_G.ClearSelectGrid();
											uc_G.AddgridDelegate(Tdbm, GlobalVar.CenterFreqManual.UiVal);
											uc_G.SelectGrid(powerLength / 2, true);
										}
									}
								}
							}
							else
							{
								if (uc_G != null)
								{
									if (GlobalPowerValues.Length == powerLength)
									{
										if ((GlobalVar.refApp == _CTLkind.PM.ToString() && GlobalVar.PanExpertActive) || GlobalVar.refApp == _CTLkind.SV.ToString())
										{
											uc_G.UpdategridDelegate(Tdbm, GlobalVar.CenterFreqManual.UiVal);
										}
									}
								}
							}
							// Channel powers are copied into each view only when the lengths
							// agree; the arrays are created on first use at powerLength.
							if (uc_M != null && GlobalPowerValues.Length == powerLength)
							{
								if (uc_M.plotter_scan.PowerValues == null) uc_M.plotter_scan.PowerValues = new float[powerLength];
								for (int iChannel = 0; iChannel < powerLength; iChannel++)
								{
									uc_M.plotter_scan.PowerValues[iChannel] = Tdbm[iChannel];
								}
							}
							if (uc_A != null && GlobalPowerValues.Length == powerLength)
							{
								if (uc_A.plotterSpectrum.PowerValues == null) uc_A.plotterSpectrum.PowerValues = new float[powerLength];
								for (int iChannel = 0; iChannel < powerLength; iChannel++)
								{
									uc_A.plotterSpectrum.PowerValues[iChannel] = Tdbm[iChannel];
								}
							}
							// Advances the averaging ring. Example with depth 4: rows 0 to 3 are
							// filled over four successful reads, then PlotArrayFull is set, so
							// averaged plotting starts on the fifth.
							if (PlotAvgIndex < (GlobalVar.PlotAvgDepth.UiVal - 1))
							{
								PlotAvgIndex++;
							}
							else
							{
								PlotAvgIndex = 0;
								PlotArrayFull = true;
							}
							dbgTetraEvt = 6;
						}
						catch (Exception ex)
						{
							string st = ex.Message;
						}
					}

					// GPS is read every pass; a negative result is only logged.
					cmdResult = CmdReadGpsData(ref GPSstringTemp);
					if (cmdResult < 0)
					{
						string str2 = "PAN Gps Info Error\n";
						Log(str2, "Main");
					}

					// Fixed-receiver mode: for each active receiver, reads run in this order:
					// spectrum around its tuning frequency, 401-point constellation, statistics,
					// then decode. The Analyze view only receives receiver 0.
					if (GlobalVar.isSweepMode.HwVal == 0 && !GlobalVar.isSweepEnd)
					{
						//Update Tetra Info according to form information, that will trigger command execution
						//Then retrieve Octa Tetra Info shared memory data and load it into class
						for (int tetraidx = 0; tetraidx < GlobalVar.MAXRX; tetraidx++)
						{
							if (GlobalVar.tetraFormInfoHw.isActive[tetraidx] != 0)
							{
								#region Tetra Spectrum
								int powerTlength = 0;
								float[] Tdbm_Tetra = new float[0];
								// Tuning frequency in Hz converted to MHz for the views.
								double f_rx = GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx] * 1e-6;

								cmdResult = CmdReadTetraSpectrum(GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx], 25000, 2, ref powerTlength, ref Tdbm_Tetra, ref tetraOffset, ref relsLevel);
								dbgTetraEvt = 7;
								if (cmdResult >= 0 && powerTlength > 0)
								{
									// px combines antenna factor and calibration offset and is
									// handed to the views with the raw data.
									double px = CalculateAntennaFactor(GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx]) + calibLevelOffset;
									if (uc_T != null && GlobalVar.refCtl == _CTLkind.Tetra.ToString()) uc_T.SetDataSpectrum(tetraidx, tetraOffset, f_rx, Tdbm_Tetra, powerTlength, px);
									if (uc_A != null && GlobalVar.refCtl == _CTLkind.Analyze.ToString() && tetraidx == 0) uc_A.SetDataSpectrum(tetraidx, tetraOffset, f_rx, Tdbm_Tetra, powerTlength, px);
									dbgTetraEvt = 8;
								}
								#endregion

								#region Tetra Constellation
								cmdResult = 1;

								cmdResult = CmdReadConstellationData(tetraidx, GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx], 401, ref constValues, ref fd_constValues);
								dbgTetraEvt = 9;
								// Constellation data is used only when exactly 401 values come
								// back.
								if (cmdResult >= 0 && constValues == 401)
								{
									if (uc_T != null && GlobalVar.refCtl == _CTLkind.Tetra.ToString()) uc_T.SetDataConstellation(tetraidx, fd_constValues, constValues);
									if (uc_A != null && GlobalVar.refCtl == _CTLkind.Analyze.ToString() && tetraidx == 0) uc_A.SetDataConstellation(tetraidx, fd_constValues, constValues);
									dbgTetraEvt = 10;
								}
								#endregion

								#region Tetra Statistic
								tetra_statistics_verr tempS = new tetra_statistics_verr();
								cmdResult = CmdReadTetraStatistics(tetraidx, GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx], ref tempS);
								// FreqPtr is the index of the FreqTable entry nearest the tuning
								// frequency; ties go to the earlier entry, since OrderBy keeps
								// table order. Example: entries 400.000, 400.025 and 400.050 MHz
								// with tuning at 400.030 give index 1. If the index is beyond
								// Tdbm, the receiver index is used instead.
								int FreqPtr = Array.IndexOf(GlobalVar.FreqTable, GlobalVar.FreqTable.OrderBy(number => Math.Abs((long)number - GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx])).First());
								if (FreqPtr >= Tdbm.Length) FreqPtr = tetraidx;
								// A result of 0 stores the VER percentage in VectorErr at FreqPtr,
								// keeps it as the last good statistics and formats current, min,
								// max, average, count and elapsed time, each right-aligned to 10
								// characters.
								if (cmdResult == 0)
								{
									if (FreqPtr >= 0 && FreqPtr < VectorErr.Length) VectorErr[FreqPtr] = (float)tempS._verr_perc;
									dbgTetraEvt = 11;
									lastgood_statistic[tetraidx] = tempS;
									GlobalVar.Tetra_statistic[tetraidx].Value = (double)lastgood_statistic[tetraidx]._verr_perc;
									GlobalVar.TetraInfoStr3[tetraidx] = (GlobalVar.Tetra_statistic[tetraidx].Value.ToString("0.00") + "%").PadLeft(10) + "\n"
										+ (GlobalVar.Tetra_statistic[tetraidx].MinVal.ToString("0.00") + "%").PadLeft(10) + "\n"
										+ (GlobalVar.Tetra_statistic[tetraidx].MaxVal.ToString("0.00") + "%").PadLeft(10) + "\n"
										+ (GlobalVar.Tetra_statistic[tetraidx].AVG.ToString("0.00") + "%").PadLeft(10) + "\n"
										+ GlobalVar.Tetra_statistic[tetraidx].Counter.ToString().PadLeft(10) + "\n"
										+ GlobalVar.Tetra_statistic[tetraidx]._timer.Elapsed.ToString("d\\.hh\\:mm\\:ss").PadLeft(10);
									GlobalVar.VerAnalyzePlot = GlobalVar.Tetra_statistic[tetraidx].Value;
									if (uc_A != null)
									{
										// Counts down 9, 8, ..., 0 and wraps back to 9;
										// RefreshAnalyzeGraph receives it on the UI thread.
										indexHistory--;
										if (indexHistory < 0)
										{
											indexHistory = 9;
										}


										uc_A.AddVerHistory(0, GlobalVar.VerAnalyzePlot, GlobalVar.Tetra_statistic[tetraidx].MinVal,
											GlobalVar.Tetra_statistic[tetraidx].MaxVal, GlobalPowerValues[FreqPtr]);
									}
									if (uc_A != null && tetraidx == 0)
									{
										// Measurements per minute: Counter divided by elapsed
										// minutes. Example: 120 measurements over 90000 ms (1.5
										// min) gives 80.
										double elamin = (GlobalVar.Tetra_statistic[tetraidx]._timer.ElapsedMilliseconds) / 60000.0;
										double nmes = (double)(GlobalVar.Tetra_statistic[tetraidx].Counter) / elamin;

										GlobalVar.TetraInfoStrVER = (GlobalVar.Tetra_statistic[tetraidx].Value.ToString("0.00") + "%").PadLeft(10) + "\n"
											+ (GlobalVar.Tetra_statistic[tetraidx].MinVal.ToString("0.00") + "%").PadLeft(10) + "\n"
											+ (GlobalVar.Tetra_statistic[tetraidx].MaxVal.ToString("0.00") + "%").PadLeft(10) + "\n"
											+ (GlobalVar.Tetra_statistic[tetraidx].AVG.ToString("0.00") + "%").PadLeft(10) + "\n"
											+ (GlobalVar.Tetra_statistic[tetraidx].Disp.ToString("0.00") + "%").PadLeft(10) + "\n"
											+ GlobalVar.Tetra_statistic[tetraidx].Standard_Deviation().ToString("0.00").PadLeft(10) + "\n"
											+ GlobalVar.Tetra_statistic[tetraidx].Counter.ToString().PadLeft(10) + "\n"
											+ nmes.ToString("##").PadLeft(10, ' ') + "\n"
											+ GlobalVar.Tetra_statistic[tetraidx]._timer.Elapsed.ToString("d\\.hh\\:mm\\:ss").PadLeft(10);
									}
								}
								#endregion

								#region Tetra Decode
								cmdResult = 0;

								// Neighbours are copied only when the main record reports adjacent
								// cells; the level comes from the corrected channel power at
								// FreqPtr.
								TetraInfo decoded_t_info = new TetraInfo();
								cmdResult = CmdReadTetraDecode(tetraidx, GlobalVar.isSweepMode.HwVal, GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx], ref decoded_t_info);
								dbgTetraEvt = 12;
								if (cmdResult == 0)
								{
									TetraInfo _tinf_inf = new TetraInfo();
									_tinf_inf.main = decoded_t_info.main;
									if (decoded_t_info.main._nadjCells != 0)
									{
										_tinf_inf.neighbours = decoded_t_info.neighbours;
									}

									_tinf_inf.DEG = 0;
									if (FreqPtr >= 0)
										_tinf_inf.LEV = Tdbm[FreqPtr];
									else
										_tinf_inf.LEV = -200;
									_tinf_inf.FLAGS = 0;
									_tinf_inf.FreqScan = GlobalVar.tetraFormInfoHw.tuningFreq[tetraidx];

									// Keeps only bits 0 and 1 of the secondary-channel result,
									// then adds one bit for downlink usage: voice 4, data 8, TMO
									// 16, DMO 32, gateway 64. Example: a result of 5 masks to 1,
									// and voice usage makes it 5. Other usage values add nothing.
									_tinf_inf.FLAGS |= GlobalVar.VerifyTetraSecondaryChannel(_tinf_inf);
									_tinf_inf.FLAGS &= 3;// Clear Bit 4,3,2

									switch ((DownLinkUsage)_tinf_inf.main._dl_usage)
									{
										case DownLinkUsage.T_MOBILE_VOICE:
											_tinf_inf.FLAGS |= 4;
											break;
										case DownLinkUsage.T_MOBILE_DATA:
											_tinf_inf.FLAGS |= 8;
											break;
										case DownLinkUsage.T_TMO:
											_tinf_inf.FLAGS |= 16;
											break;
										case DownLinkUsage.T_DMO:
											_tinf_inf.FLAGS |= 32;
											break;
										case DownLinkUsage.T_GATEWAY:
											_tinf_inf.FLAGS |= 64;
											break;
									}

									// Capped at 2 and incremented before the test, so the very
									// first successful decode already updates the display; it
									// returns to 0 on each hardware update.
									if (DecodedTetraCount[tetraidx] < 2)
									{
										DecodedTetraCount[tetraidx]++;
									}
									if (DecodedTetraCount[tetraidx] > 0)
									{

										if (FreqPtr >= 0 && FreqPtr < GlobalVar.NETtable.Length)
											_tinf_inf.NET = GlobalVar.NETtable[FreqPtr];
										dbgTetraEvt = 13;

										// The frequency error comes from the last good statistics,
										// which may date from an earlier pass.
										string _ferr_ch = lastgood_statistic[tetraidx]._ferr_Hz.ToString() + "Hz";
										dbgTetraEvt = 14;

										GlobalVar.TetraNeig[tetraidx] = CalculateNeighList(GlobalVar.TetraNeig[tetraidx], _tinf_inf);
										// One field per line: DL and UL frequency, main carrier,
										// MCC with its decoded name, MNC, fn, mn, frequency error,
										// then the neighbour list; every field is padded to
										// PadLeftForm.
										GlobalVar.TetraInfoStr[tetraidx] =
											_tinf_inf.main._dl_freq.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _tinf_inf.main._ul_freq.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _tinf_inf.main._main_carrier.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ (_tinf_inf.main._mcc.ToString() + "(" + DecodeCodeMCC(_tinf_inf.main._mcc) + ")").PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _tinf_inf.main._mnc.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _tinf_inf.main._fn.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _tinf_inf.main._mn.ToString().PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ _ferr_ch.PadLeft(GlobalVar.PadLeftForm) + "\n"
											+ GlobalVar.TetraNeig[tetraidx];

										GlobalVar.TetraInfoStr2[tetraidx] = _tinf_inf.LEV.ToString("0.00") + "dBm\n" + _tinf_inf.main._la.ToString();
										// Stopwatch.Reset stops and zeroes the timer that the
										// failure branch compares with 1000 ms.
										GlobalVar.DecodedTetraTimeoutMan[tetraidx].Reset();
									}
								}
								else
								{
									// On a failed decode the analyze value becomes -1; the
									// receiver's text is cleared only when its timeout stopwatch
									// shows more than 1000 ms, and the level line is kept.
									GlobalVar.VerAnalyzePlot = -1;
									if (GlobalVar.DecodedTetraTimeoutMan[tetraidx].ElapsedMilliseconds > 1000)
									{
										GlobalVar.TetraInfoStr[tetraidx] = null;
										GlobalVar.TetraInfoStr2[tetraidx] = Tdbm[FreqPtr].ToString("0.00") + "dBm\n";
										GlobalVar.TetraNeig[tetraidx] = "";
										
									}

								}
								#endregion
							}
						}
					}
					else if (GlobalVar.isSweepMode.HwVal == 1 && GlobalVar.isSweepEnd == false)
					{
						//Update Tetra Info according to form information, that will trigger a command execution
						//Then retrieve Octa Tetra Info shared memory data and load it into class

						for (int iChTtb = 0; iChTtb < GlobalVar.FreqSweepTable.isActive.Length; iChTtb++)
						{
							// Sweep mode: each active slot of FreqSweepTable is read like a fixed
							// receiver but indexed by slot. Only the Tetra view receives data, and
							// any positive constellation count is accepted.
							if (GlobalVar.FreqSweepTable.isActive[iChTtb] == 1)
							{
								uint freqHz = GlobalVar.FreqSweepTable.tuningFreq[iChTtb];
								#region Tetra Spectrum
								int powerTlength = 0;
								float[] Tdbm_Tetra = new float[0];
								double f_rx = GlobalVar.FreqSweepTable.tuningFreq[iChTtb] * 1e-6;
								int channelFreq = GlobalVar.CalculateChannel(f_rx);

								cmdResult = CmdReadTetraSpectrum(freqHz, 25000, 2, ref powerTlength, ref Tdbm_Tetra, ref tetraOffset, ref relsLevel);
								dbgTetraEvt = 7;
								if (cmdResult >= 0 && powerTlength > 0)
								{
									double px = CalculateAntennaFactor(freqHz) + calibLevelOffset;
									if (uc_T != null && GlobalVar.refCtl == _CTLkind.Tetra.ToString()) uc_T.SetDataSpectrum(iChTtb, tetraOffset, f_rx, Tdbm_Tetra, powerTlength, px);
									dbgTetraEvt = 8;
								}
								#endregion

								#region Tetra Constellation
								cmdResult = 1;
								cmdResult = CmdReadConstellationData(iChTtb, freqHz, 401, ref constValues, ref fd_constValues);
								dbgTetraEvt = 9;
								if (cmdResult >= 0 && constValues > 0)
								{
									if (uc_T != null && GlobalVar.refCtl == _CTLkind.Tetra.ToString()) uc_T.SetDataConstellation(iChTtb, fd_constValues, constValues);
									dbgTetraEvt = 10;
								}
								#endregion

								#region Tetra Statistic
								tetra_statistics_verr tempStat = new tetra_statistics_verr();
								cmdResult = CmdReadTetraStatistics(iChTtb, GlobalVar.FreqSweepTable.tuningFreq[iChTtb], ref tempStat);
								// Needs an exact match in FreqTable. At -1 there is no VectorErr
								// update or save, and the level becomes -200.
								int freqPtr = Array.IndexOf(GlobalVar.FreqTable, freqHz);
								if (cmdResult == 0)
								{
									dbgTetraEvt = 15;
									if (freqPtr >= 0 && freqPtr < VectorErr.Length)
									{
										lastgood_statistic[iChTtb] = tempStat;
										GlobalVar.Tetra_statistic[iChTtb].Value = (double)lastgood_statistic[iChTtb]._verr_perc;
										// Unlike fixed mode, VectorErr here takes the averaged
										// statistic, not the current value.
										VectorErr[freqPtr] = (float)(GlobalVar.Tetra_statistic[iChTtb].AVG);
									}
								}
								#endregion

								#region Tetra Decode
								cmdResult = 0;

								TetraInfo decoded_t_info = new TetraInfo();
								cmdResult = CmdReadTetraDecode(iChTtb, GlobalVar.isSweepMode.HwVal, freqHz, ref decoded_t_info);
								dbgTetraEvt = 16;
								if (cmdResult == 0)
								{
									// Marks the slot as decoded for CheckDecodedTetraSweep.
									GlobalVar.DecodedTetraSweep[iChTtb] = true;
									TetraInfo _tinf_inf = new TetraInfo();
									// Picked up by the UI block through newDebug and shown in a
									// debug label.
									strDebug = "Decoded CH " + channelFreq.ToString() + "...";
									newDebug = 1;
									_tinf_inf.main = decoded_t_info.main;
									if (decoded_t_info.main._nadjCells != 0)
									{
										_tinf_inf.neighbours = decoded_t_info.neighbours;
									}

									_tinf_inf.DEG = 0;
									if (freqPtr >= 0)
										_tinf_inf.LEV = (GlobalPowerValues[freqPtr]);
									else
										_tinf_inf.LEV = -200;
									_tinf_inf.FLAGS = 0;
									_tinf_inf.FreqScan = freqHz;

									_tinf_inf.FLAGS |= GlobalVar.VerifyTetraSecondaryChannel(_tinf_inf);
									_tinf_inf.FLAGS &= 3; // Clear the Bit 4,3,2

									switch ((DownLinkUsage)_tinf_inf.main._dl_usage)
									{
										case DownLinkUsage.T_MOBILE_VOICE:
											_tinf_inf.FLAGS |= 4;
											break;
										case DownLinkUsage.T_MOBILE_DATA:
											_tinf_inf.FLAGS |= 8;
											break;
										case DownLinkUsage.T_TMO:
											_tinf_inf.FLAGS |= 16;
											break;
										case DownLinkUsage.T_DMO:
											_tinf_inf.FLAGS |= 32;
											break;
										case DownLinkUsage.T_GATEWAY:
											_tinf_inf.FLAGS |= 64;
											break;
									}

									if (GlobalVar.DecodedTetraCountSweep[iChTtb] < 2)
									{
										GlobalVar.DecodedTetraCountSweep[iChTtb]++;
									}
									if (GlobalVar.DecodedTetraCountSweep[iChTtb] > 0)
									{
										int indexFreqTable = Array.FindIndex(GlobalVar.FreqTable, w => w == freqHz);
										// Each decoded sweep frequency is stored with its VER
										// percentage, but only when it exists in FreqTable.
										if (freqPtr >= 0) SaveOnTblMisurazioni(_tinf_inf, freqHz, tempStat._verr_perc);

										if (freqPtr >= 0 && freqPtr < GlobalVar.NETtable.Length)
											_tinf_inf.NET = GlobalVar.NETtable[freqPtr];

										dbgTetraEvt = 17;
										
										// verr
										string verr = tempStat._verr_perc.ToString() + "%";
										string _ferr_ch = tempStat._ferr_Hz.ToString() + "Hz";

										GlobalVar.TetraNeig[iChTtb] = CalculateNeighList(GlobalVar.TetraNeig[iChTtb], _tinf_inf);
										GlobalVar.TetraInfoStr[iChTtb] = _tinf_inf.main._dl_freq.ToString() + "\n"
											+ _tinf_inf.main._ul_freq.ToString() + "\n"
											+ _tinf_inf.main._main_carrier.ToString() + "\n"
											+ _tinf_inf.main._mcc.ToString() + "(" + DecodeCodeMCC(_tinf_inf.main._mcc) + ")" + "\n"
											+ _tinf_inf.main._mnc.ToString() + "\n"
											+ _tinf_inf.main._fn.ToString() + "\n"
											+ _tinf_inf.main._mn.ToString() + "\n"
											+ verr + "\n"
											+ _ferr_ch + "\n"
											+ GlobalVar.TetraNeig[iChTtb];

										GlobalVar.TetraInfoStr2[iChTtb] = _tinf_inf.LEV.ToString("0.00") + "dBm\n" + _tinf_inf.main._la.ToString();
									}
								}
								#endregion
							}
						}

						// CheckDecodedTetraSweep sets NextScan through ref. True with NextScan
						// false ends the sweep; true with NextScan true makes the next pass
						// request more points.
						if (CheckDecodedTetraSweep(ref NextScan))
						{
							if (!NextScan)
							{
								SweepEnd();
							}
						}
					}
					else
					{
						// Outside both modes the debug label is blanked.
						strDebug = " ";
						newDebug = 1;
					}



					// After the chosen CP time (entry times 1000 ms, e.g. 30 gives 30000), results
					// are saved and sub-receivers start, either when only CP is scanned or when
					// sweep mode is off and has ended. Otherwise the timer keeps running and the
					// test repeats.
					if (TimerCP.IsRunning &&
						(TimerCP.ElapsedMilliseconds >= GlobalVar.CP_TimeList[GlobalVar.CP_Time.UiVal] * 1000))
					{
						// if GlobalVar.isSweepEnd = true (true when the the measurements have finished) [when we are using sweepmode]
						if (GlobalVar.ScanOnlyCP || (!GlobalVar.ScanOnlyCP && GlobalVar.isSweepMode.HwVal == 0 && GlobalVar.isSweepEnd))
						{
							GlobalVar.PanCPstart = false;
							GlobalVar.ScanOnlyCP = false;
							TimerCP.Stop();
							TimerCP.Reset();
							SaveOnTbAlllMisurazioni(GlobalPowerValues, VectorErr);
							StartSubReceiver();
						}
					}
					// Invoke runs this block on the UI thread and waits for it, so this loop does
					// not start another pass until the views have updated. uc_G clears newDebug
					// first, so uc_M only sees the debug text when uc_G is absent.
					this.Invoke((System.Windows.Forms.MethodInvoker)delegate ()
					{
						string strLbl = "";
						if (uc_G != null)
						{
							strLbl = uc_G.UpbatelblTimerCP(TimerCP.Elapsed, TimerCP.IsRunning);
							uc_G.UpdateButtonDegRot();
							if (newDebug == 1)
							{
								uc_G.labeldebug.Text = strDebug;
								newDebug = 0;
							}
						}


						if (uc_M != null)
						{
							if(updatePlotlbl)
							{
								uc_M.SetLabelFreqPlot(GlobalVar.CenterFreqManual.UiVal);
								updatePlotlbl = false;
							}
							uc_M.plotter_scan.Refresh();
							uc_M.evrivexWaterfall1.Refresh();
							if (newDebug == 1)
							{
								uc_M.labeldebug.Text = strDebug;
								newDebug = 0;
							}
						}

						if (uc_T != null) uc_T.RefreshTetraGraph();
						if (uc_A != null)
						{
							if(updatePlotlbl_A)
							{
								uc_A.SetLabelFreqPlot(GlobalVar.CenterFreqManual.UiVal);
								uc_A.SelLabelSpanPlot(GlobalVar.GloabalSpan.UiVal);
								updatePlotlbl_A = false;
							}
							uc_A.RefreshAnalyzeGraph(indexHistory);
						}
						if (uc_Mp != null)
						{
							// Shows the mean of up to 10 highest channel powers. Example: -50,
							// -60, -70 gives -60. With no values nothing is refreshed.
							SignalIndicatorAVG = 0;
							float[] powSort = GlobalPowerValues.OrderByDescending(c => c).ToArray();
							int minLen = Math.Min(10, powSort.Length);
							if (minLen > 0)
							{
								for (int i = 0; i < minLen; i++)
								{
									SignalIndicatorAVG += powSort[i]; 
								}
								SignalIndicatorAVG /= minLen;
								uc_Mp.RefreshSignalValue(SignalIndicatorAVG);
							}
						}
						// Status text priority: sweep decoding, CP timer, sub-receiver, recording
						// countdown, rotor angle, then help or blank. The countdown is truncated:
						// a duration of 10000 with 4500 elapsed shows (11000 - 4500) / 1000 = 6 s.
						if (GlobalVar.isSweepMode.HwVal == 1 && !GlobalVar.isSweepEnd)
						{
							SetTStatusScanCb(Traduci("Decoding channels in progress ... ", "msg_0009") + PointerFreqTable.ToString() + "//" + GlobalVar.FreqTable.Length.ToString());
						}
						else if (TimerCP.IsRunning)
							SetTStatusScanCb(Traduci("CP Measurements in progress ... ", "msg_0010") + strLbl);

						else if (ScansioneSubReceiver)
						{
							string sDC = "";
							if (GlobalVar.TimerSubReceiver[counterSubreceiver] != null)
							{
								// Whole seconds, since integer milliseconds are divided by 1000.
								sDC = Convert.ToString(GlobalVar.TimerSubReceiver[counterSubreceiver].ElapsedMilliseconds / 1000) + "sec";
								if (!GlobalVar.SubReciverUi.TrigEnable[counterSubreceiver])
									SetTStatusScanCb(Traduci("Sub Receiver", "GRPSUBRECIV") + " " + (counterSubreceiver + 1).ToString() + " " + Traduci("CP Measurements in progress ... ", "msg_0010") + sDC);
								else
								{
									if (!SubReceiverTrigStarted)
										SetTStatusScanCb(Traduci("Sub Receiver", "GRPSUBRECIV") + " " + (counterSubreceiver + 1).ToString() + " Wait for Trigger ..." + sDC);
									else
										SetTStatusScanCb(Traduci("Sub Receiver", "GRPSUBRECIV") + " " + (counterSubreceiver + 1).ToString() + " " + Traduci("CP Measurements in progress ... ", "msg_0010") + sDC);
								}
							}
						}
						else if (GlobalVar.timerRec.IsRunning)
							SetTStatusScanCb( Traduci("RECORDING ... ", "msg_0059") + (int)((GlobalVar.RecDurationTime_ms+1000 - GlobalVar.timerRec.ElapsedMilliseconds)/1000) + " s");
						else if (GlobalVar.rotor._rotEnabled && GlobalVar.rotor._rotOpened && GlobalVar.refApp == _CTLkind.PM.ToString()) 
						{
							// A negative rotor angle is shown as an error.
							if (GlobalVar.rotor._CP_DegRotor >= 0) 
								SetTStatusScanCb("ROTOR: " + GlobalVar.rotor._CP_DegRotor.ToString() + "°");
							else
								SetTStatusScanCb("ROTOR ERR");
						}
						else
						{
							// Only the map view of the IHC and FM kinds shows help text; every
							// other case clears the status.
							bool clcStatusScan = true;
							switch (GlobalVar.refApp) {
								case "IHC":
								case "FM":
									if (GlobalVar.refCtl == _ctlType.Mappa.ToString())
									{
										SetTStatusScanCb(Traduci("HELP: right click to zoom in/out.Use key down to map drag", "msg_0011")); clcStatusScan = false;
									}
									break;
							}
							if (clcStatusScan) ClearTStatusScan();
							
						}
						// An overload hides the attenuation panel; otherwise the label shows the
						// input setting from FrontendIdx 0 to 2 on the first device, or the
						// reference level in dB on the other.
						if (GlobalVar.Overload_Flag != 0)
						{
							panOverload.Visible = true;
							lblInput.Text = "";
							panAtt.Visible = false;
						}
						else
						{
							panOverload.Visible = false;
							panAtt.Visible = true;
							if (GlobalVar.DeviceInfoHw.Name == "OCTA") {
								switch (GlobalVar.FrontendIdx){
									case 0: lblInput.Text = "Input Pre"; break;
									case 1: lblInput.Text = "Input 0dB"; break;
									case 2: lblInput.Text ="Input Att"; break;
								}
							}
							else if (GlobalVar.DeviceInfoHw.Name == "RSA306B") 
							{
								lblInput.Text = GlobalVar.FrontendRefLevelForTek_dB.UiVal.ToString() + " dB";
							}
						}

					});

					//Time not to block unnecessary resources
					Thread.Sleep(GlobalVar.UIResfreshTime.UiVal);

				}
				catch (System.Exception ex)
				{
					// Maps the last step number to a message and logs it, then sleeps and lets the
					// loop continue. dbgTetraEvt is set to 1 early in each pass, and a value
					// without a case logs an empty message.
					string dbgStr = "";
					switch (dbgTetraEvt)
					{
						case 0: dbgStr = "TetraFormInfo object exception: " + ex.Message; break;
						case 1: dbgStr = "UpdateHwCalibrationVariables() exception: " + ex.Message; break;
						case 2: dbgStr = "UpdateHwFrontEndVariables() exception: " + ex.Message; break;
						case 3: dbgStr = "CalculateChannel() or Tetra_Form[" + dbgRxId.ToString() + "].LoadTetraInfoSmall() exception: " + ex.Message; break;

						case 4: dbgStr = "CmdRead5MHzSpectrum(...) exception: " + ex.Message; break;
						case 5: dbgStr = "Spectrum Main Plot exception: " + ex.Message; break;
						case 6: if (GlobalVar.isSweepMode.HwVal == 0) dbgStr = "CmdReadTetraSpectrum() on " + dbgRxId.ToString() + "° spectrum exception: " + ex.Message;
							else dbgStr = "SweepMode: End Spectrum Main Plot,  exception: " + ex.Message; break;

						case 7: dbgStr = "Tetra_Form[" + dbgRxId.ToString() + "].SetDataSpectrum() exception: " + ex.Message; break;
						case 8: dbgStr = "CmdReadConstellationData() on " + dbgRxId.ToString() + "° spectrum exception: " + ex.Message; break;

						case 9: dbgStr = "Tetra_Form[" + dbgRxId.ToString() + "].SetDataConstellation() exception: " + ex.Message; break;
						case 10: dbgStr = "CmdReadTetraStatistics() on " + dbgRxId.ToString() + "° spectrum exception: " + ex.Message; break;
						case 11: dbgStr = "CmdReadTetraDecode() on " + dbgRxId.ToString() + "° spectrum exception: " + ex.Message; break;

						case 12: dbgStr = "DataTetraRead() tetra table exception: " + ex.Message; break;
						case 13: dbgStr = "Tetra_Form[" + dbgRxId.ToString() + "].LoadTetraInfo() exception: " + ex.Message; break;

						case 14: dbgStr = "SweepMode: CmdReadTetraStatistics()  exception: " + ex.Message; break;
						case 15: dbgStr = "SweepMode: CmdReadTetraDecode() exception: " + ex.Message; break;
						case 16: dbgStr = "SweepMode: DataTetraReadSweep() tetra table exception: " + ex.Message; break;
						case 17: dbgStr = "SweepMode: end-loop exception: " + ex.Message; break;
					}
					Log(dbgStr, "M-EXC");
					Thread.Sleep(GlobalVar.UIResfreshTime.UiVal);
				}
			}
			// Runs once the loop has ended; the warning appears only if RunVnaThread is still true
			// at this point, and the exit is always logged.
			if (GlobalVar.RunVnaThread)
			{
				MessageBox.Show("Problem found. Please restart hw and sw", "Warning");
			}
			Log("Exit OCTA Thread", "M-EXC");
		}

	}
}

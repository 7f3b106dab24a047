/*
 * Works out which receiver slots the manual TETRA view tunes, and to which frequencies. It also
 * handles this form's arrow keys and two checkboxes. RecalcManualTetra either builds a window of
 * channels around GlobalVar.TetraChannel.UiVal, sized by the length of GlobalPowerValues, or,
 * outside the Sweep_TowardInfo mode, hands over to RecalculateCHlist, which copies a stored
 * frequency list. Both paths write the shared GlobalVar.tetraFormInfoUi arrays tuningFreq and
 * isActive slot by slot. RecalcManualTetra ends by restarting one display-timeout stopwatch per
 * receiver. ProcessCmdKey moves the channel in slot 0, or the selected marker, one step per arrow
 * key.
 */
using BusinessEntityLayer;
using System;

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Security.Cryptography;

using MainSolution;
using DataAccessLayer;

namespace DralaDex
{
	public partial class fMain : Form
	{
		/// <summary>
		/// Worked example with GlobalPowerValues.Length 5 and UiVal 100: every slot is first set
		/// inactive, then slots 0 to 4 get channels 98 to 102 and only those five are active. With
		/// a length of 9 or more, channels UiVal-4 to UiVal+4 are used and every receiver is marked
		/// active. A length of 0 leaves all slots inactive.
		/// </summary>
		public void RecalcManualTetra()
		{
			// Cleared on every call, whichever mode is in force.
			GlobalVar.isSweepEnd = false;
			
			if (GlobalVar.ModeSweepSearch == Sweep_Mode.Sweep_TowardInfo)
			{
				// Nine or more power values give the full nine-channel window, four channels on
				// each side of the centre channel.
				if (GlobalPowerValues.Length >= 9)
				{
					// Every receiver up to MAXRX is marked active here, including those past the
					// nine slots that get a frequency. Its decoded text, neighbour list and
					// statistics are reset so no result from the previous tuning remains.
					for (uint i = 0; i < GlobalVar.MAXRX; i++)
					{
						GlobalVar.tetraFormInfoUi.isActive[i] = 1;
						GlobalVar.TetraInfoStr[i] = null;
						GlobalVar.TetraInfoStr2[i] = null;
						GlobalVar.TetraInfoStr3[i] = null;
						GlobalVar.TetraInfoStrVER = "";
						GlobalVar.TetraNeig[i] = "";
						// A fresh statistic object is created and restarted, so the slot keeps no
						// history from earlier tuning.
						GlobalVar.Tetra_statistic[i] = new EvrivexStatistic();
						GlobalVar.Tetra_statistic[i].RestartCalc();
					}
					
					// Slot 0 is written without a check, so tuningFreq must hold at least one
					// element. Later slots are written only while the array is long enough, so a
					// shorter array simply drops the highest channels.
					uint CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 4);
					GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-3);
						GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-2);
						GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-1);
						GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 4)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
						GlobalVar.tetraFormInfoUi.tuningFreq[4] = CurFreq;
					}

					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 5)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
						GlobalVar.tetraFormInfoUi.tuningFreq[5] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 6)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
						GlobalVar.tetraFormInfoUi.tuningFreq[6] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 7)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 3);
						GlobalVar.tetraFormInfoUi.tuningFreq[7] = CurFreq;
					}
					
					if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 8)
					{
						CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 4);
						GlobalVar.tetraFormInfoUi.tuningFreq[8] = CurFreq;
					}
					
				}
				else
				{
					// disabilito i precedenti
					for (uint i = 0; i < GlobalVar.MAXRX; i++)
					{
						// Every slot starts inactive, so after the switch only the slots it fills
						// are active.
						GlobalVar.tetraFormInfoUi.isActive[i] = 0;
						GlobalVar.TetraInfoStr[i] = null;
						GlobalVar.TetraInfoStr2[i] = null;
						GlobalVar.TetraInfoStr3[i] = null;
						GlobalVar.TetraInfoStrVER = "";
						GlobalVar.TetraNeig[i] = "";
						GlobalVar.Tetra_statistic[i] = new EvrivexStatistic();
						GlobalVar.Tetra_statistic[i].RestartCalc();
					}
					
					// The number of channels follows the number of power values. The centre
					// channel sits in the middle slot for odd counts and just left of the middle
					// for even counts; for example, 6 gives offsets -2 to +3 and 4 gives -1 to +2.
					switch (GlobalPowerValues.Length)
					{
						// Eight channels, UiVal-3 to UiVal+4, go in slots 0 to 7, each activated
						// as it is written.
						case 8:
							uint CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 3);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-2);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-1);
								GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
								GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[3] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 4)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[4] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[4] = 1;
							}

							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 5)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
								GlobalVar.tetraFormInfoUi.tuningFreq[5] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[5] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 6)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 3);
								GlobalVar.tetraFormInfoUi.tuningFreq[6] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[6] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 7)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 4);
								GlobalVar.tetraFormInfoUi.tuningFreq[7] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[7] = 1;
							}
							break;
						// CurFreq, declared in the case 8 section, is in scope across the whole
						// switch block, so this and the later cases only assign it.
						case 7:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 3);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-2);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal-1);
								GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
								GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[3] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 4)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[4] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[4] = 1;
							}

							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 5)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
								GlobalVar.tetraFormInfoUi.tuningFreq[5] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[5] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 6)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 3);
								GlobalVar.tetraFormInfoUi.tuningFreq[6] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[6] = 1;
							}
							break;
						// Six channels, UiVal-2 to UiVal+3, go in slots 0 to 5.
						case 6:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 2);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
								GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[3] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 4)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
								GlobalVar.tetraFormInfoUi.tuningFreq[4] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[4] = 1;
							}

							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 5)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 3);
								GlobalVar.tetraFormInfoUi.tuningFreq[5] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[5] = 1;
							}
							break;
						// Five channels, UiVal-2 to UiVal+2, are centred on slot 2.
						case 5:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 2);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
								GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[3] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 4)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
								GlobalVar.tetraFormInfoUi.tuningFreq[4] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[4] = 1;
							}
							break;
						// Four channels, UiVal-1 to UiVal+2, go in slots 0 to 3.
						case 4:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 1);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 2)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							}
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 3)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 2);
								GlobalVar.tetraFormInfoUi.tuningFreq[3] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[3] = 1;
							}
							break;
						// Here slots 1 and 2 are written with no length check, so this case needs
						// tuningFreq and isActive to hold at least three elements.
						case 3:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal - 1);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
							GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
							GlobalVar.tetraFormInfoUi.tuningFreq[2] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[2] = 1;
							break;
						case 2:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							
							if (GlobalVar.tetraFormInfoUi.tuningFreq.Length > 1)
							{
								CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal + 1);
								GlobalVar.tetraFormInfoUi.tuningFreq[1] = CurFreq;
								GlobalVar.tetraFormInfoUi.isActive[1] = 1;
							}
							break;
						// A single channel, the centre one, goes in slot 0. Any length not listed,
						// including 0, matches no case and leaves every slot inactive.
						case 1:
							CurFreq = GlobalVar.ConvertCHtoFreqHz(GlobalVar.TetraChannel.UiVal);
							GlobalVar.tetraFormInfoUi.tuningFreq[0] = CurFreq;
							GlobalVar.tetraFormInfoUi.isActive[0] = 1;
							break;
					}
				}
			}
			else
			{
				// Outside Sweep_TowardInfo, the slots come from the stored frequency list rather
				// than from a window around the channel.
				RecalculateCHlist();
			}
			
			// timeout per display
			GlobalVar.DecodedTetraTimeoutMan = new Stopwatch[GlobalVar.MAXRX];
			// The whole array is replaced before this loop. Earlier stopwatches are dropped, and
			// each receiver's timeout restarts from zero, already running, on every recalculation
			// in either mode.
			for (uint i = 0; i < GlobalVar.MAXRX; i++)
			{
				GlobalVar.DecodedTetraTimeoutMan[i] = new Stopwatch();
				GlobalVar.DecodedTetraTimeoutMan[i].Start();				
			}
		}
		
		/// <summary>
		/// Runs only when IDlastEvento is negative and FreqList is set. Otherwise it changes
		/// nothing, and ListaSweepCH and the tuning slots keep their previous contents.
		/// </summary>
		public void RecalculateCHlist()
		{
			if (GlobalVar.IDlastEvento < 0)
			{
				if (GlobalVar.FreqList != null)
				{
					GlobalVar.ListaSweepCH = "";
					// Only as many entries as both arrays can hold are copied: with 12 frequencies
					// and 9 tuning slots, only the first 9 are copied and listed.
					uint Fcount = (uint)Math.Min(GlobalVar.FreqList.Length, GlobalVar.tetraFormInfoUi.tuningFreq.Length);
					// Slots at Fcount and beyond are not deactivated here, so they keep whatever
					// isActive value they already had.
					for (uint i = 0; i < Fcount; i++)
					{
						GlobalVar.tetraFormInfoUi.tuningFreq[i] = GlobalVar.FreqList[i];
						GlobalVar.tetraFormInfoUi.isActive[i] = 1;
						
						// FreqList values are scaled by 1e-6 before CalculateChannel, the same
						// scaling ProcessCmdKey applies to tuningFreq. Each channel is followed by
						// a space, so three entries give a string such as "5 6 7 " with a trailing
						// space.
						GlobalVar.ListaSweepCH += GlobalVar.CalculateChannel(GlobalVar.FreqList[i] * 1e-6) + " ";
					}
				}
			}
		}

		/// <summary>
		/// Reloads the application named by GlobalVar.refApp and rebuilds the controls. The
		/// RefrechCPtable flag is set last, after both steps have run.
		/// </summary>
		void enEasyExp_CheckedChanged(object sender, EventArgs e)
		{
			CaricaApp(GlobalVar.refApp);
			
			// mi assicuro di inizializzare tutti i webConrols
			InitControls2();
			
			GlobalVar.RefrechCPtable = true;
		}
		
		/// <summary>
		/// Opens the debug form only when it is not already open and the box is checked. Closes it
		/// only when it is open and the box is unchecked. Any other combination does nothing, so a
		/// repeated event with the same state opens no second form.
		/// </summary>
		void chkDebug_CheckedChanged(object sender, EventArgs e)
		{
			// Any SystemException from opening or closing is swallowed. The checkbox and
			// OpenDebugForm stay as they are at that point.
			try
			{
				if (!OpenDebugForm && chkDebug.Checked)
				{
					OpenFormDebug();
				}
				else if (OpenDebugForm && !chkDebug.Checked)
				{
					CloseFormDebug();
				}
			}
			catch(SystemException)
			{}//Ignore exception if OK or cacel	
		}

		// overriden version to set the keystrokes
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Behaviour depends on which screen GlobalVar.refCtl names. Returning true consumes
			// the key, so the focused control never receives it. Any unhandled key or screen goes
			// to the base class.
			switch (GlobalVar.refCtl)
			{
				case "Analyze": // Overview
					// se premo sfreccia sx o dx nello screen dell'overview ---> sposto tetra
					if ((keyData & Keys.KeyCode) == Keys.Left)
					{
						// Masking with Keys.KeyCode drops modifier bits, so Shift or Ctrl with
						// Left also lands here. Slot 0's frequency is scaled to MHz and turned
						// into a channel number, which is moved down one. The new channel is then
						// passed to SetNewManualTetra in both Hz and MHz, and the analyze plotters
						// are reinitialised.
						int NewCHan = GlobalVar.CalculateChannel(GlobalVar.tetraFormInfoUi.tuningFreq[0] * 1e-6) - 1;
						uint NewFreqHz = (uint)GlobalVar.ConvertCHtoFreqHz(NewCHan);
						double NewFreqMHz = GlobalVar.ConvertCHtoFreq(NewCHan);

						SetNewManualTetra(NewFreqHz, NewFreqMHz);
						uc_A.InitAllPlotterAnalyze();
						return true;
					}
					else if ((keyData & Keys.KeyCode) == Keys.Right)
					{
						// Same as Left, but one channel up.
						int NewCHan = GlobalVar.CalculateChannel(GlobalVar.tetraFormInfoUi.tuningFreq[0] * 1e-6) + 1;
						uint NewFreqHz = (uint)GlobalVar.ConvertCHtoFreqHz(NewCHan);
						double NewFreqMHz = GlobalVar.ConvertCHtoFreq(NewCHan);

						SetNewManualTetra(NewFreqHz, NewFreqMHz);
						uc_A.InitAllPlotterAnalyze();
						return true;
					}
					else if ((keyData & Keys.KeyCode) == Keys.Up)
					{
						// Moves the selected marker's point index up one, capped at the PointDiv
						// entry for the current SpectrumPoint setting. The marker's shown
						// frequency is then recomputed from the index with FindFreqMk.
						int i = GlobalVar.SelectedMarker;
						GlobalVar.markers[i].FreqOCTAIdx.UiVal ++;
						if (GlobalVar.markers[i].FreqOCTAIdx.UiVal > GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]) GlobalVar.markers[i].FreqOCTAIdx.UiVal = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
						GlobalVar.markers[i].AbscissaValue = FindFreqMk(GlobalVar.markers[i].FreqOCTAIdx.UiVal);
						
						return true;
					}
					else if ((keyData & Keys.KeyCode) == Keys.Down)
					{
						int i = GlobalVar.SelectedMarker;
						// Moves the marker index down one, with 0 as the lower bound, then
						// recomputes its frequency the same way.
						GlobalVar.markers[i].FreqOCTAIdx.UiVal --;
						if (GlobalVar.markers[i].FreqOCTAIdx.UiVal < 0) GlobalVar.markers[i].FreqOCTAIdx.UiVal = 0;
						GlobalVar.markers[i].AbscissaValue = FindFreqMk(GlobalVar.markers[i].FreqOCTAIdx.UiVal);
						
						return true;
					}
					break;
				// On the main screen only Up and Down act, with the same marker stepping as on
				// Analyze. Left, Right and all other keys go to the base class.
				case "Main": // Tetra / FM
					if ((keyData & Keys.KeyCode) == Keys.Up)
					{
						int i = GlobalVar.SelectedMarker;
						GlobalVar.markers[i].FreqOCTAIdx.UiVal ++;
						if (GlobalVar.markers[i].FreqOCTAIdx.UiVal > GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]) GlobalVar.markers[i].FreqOCTAIdx.UiVal = GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal];
						GlobalVar.markers[i].AbscissaValue = FindFreqMk(GlobalVar.markers[i].FreqOCTAIdx.UiVal);
						
						return true;
					}
					else if ((keyData & Keys.KeyCode) == Keys.Down)
					{
						int i = GlobalVar.SelectedMarker;
						GlobalVar.markers[i].FreqOCTAIdx.UiVal --;
						if (GlobalVar.markers[i].FreqOCTAIdx.UiVal < 0) GlobalVar.markers[i].FreqOCTAIdx.UiVal = 0;
						GlobalVar.markers[i].AbscissaValue = FindFreqMk(GlobalVar.markers[i].FreqOCTAIdx.UiVal);
						
						return true;
					}
					break;
			}

			// Nothing done, pass message on
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		// override dispose
		protected override void Dispose(bool disposing)
        {
			// The components container is disposed only when disposing is true. base.Dispose runs
			// in every case, after it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
        }
		
	}
}

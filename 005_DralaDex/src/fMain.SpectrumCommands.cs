/*
 * Builds command buffers for the measurement hardware, passes each one by reference to
 * Octa4TekDllInterfaceClass.DecodeCmdVNALib with a command code, and then reads any reply back out
 * of the same buffer, checking the length value the DLL writes through its last argument.
 * UpdateMeasStatus and UpdateTracesStatus compute the shared MeasurementConfig and TracesStatus
 * words, which CmdSendSweepTable and CmdEnableExtIoCommunication then copy into their buffers.
 * Spectrum reading depends on call order: CmdReadSpectrumParams fills nSpectrumPointsRequested and
 * nPowerChannelsRequested, and CmdRead5MHzSpectrum uses them to size the reply it waits for. When
 * UseHW is false, most commands still build their buffers but skip the DLL call and return 0. Most
 * methods return 0 on success and -1 on failure, and many log the outcome through PrintDebug.
 */
using Octa4TekDllInterface;
using MainSolution;
using System;
using System.Threading;
using static MainSolution.GlobalVar;

namespace DralaDex
{
    public partial class fMain
    {
        #region config spettrogram

        /// <summary>
        /// Change view spettrogram
        /// </summary>
        private void ChangePlotParams(int code)
        {
            // Maps code 0, 1 and 2 to HwFpgaConfigUI 2, 3 and 4. Any other code leaves
            // HwFpgaConfigUI as it was.
            switch (code)
            {
                case 0:
                    HwFpgaConfigUI = 2;
                    break;
                case 1:
                    HwFpgaConfigUI = 3;
                    break;
                case 2:
                    HwFpgaConfigUI = 4;
                    break;
            }
        }

        #endregion config spettrogram

        #region register status definition
        /// <summary>
        /// Update Register Status
        /// </summary>
        private void UpdateMeasStatus()
        {
            // The word starts with bit 26 set. value1 holds bit 31 as a UInt32 because the literal
            // 0x80000000 is outside int range; the cast at the SwapMode step reinterprets it as
            // the int sign bit.
            int value = 0x04000000;
            UInt32 value1 = 0x80000000;

            // The manual-log bit is set only when HwVal is exactly 1. Any other value clears it.
            if (enTetraManualLog.HwVal == 1)
            {
                value |= OCTA_TETRA_MAN_LOG;
            }
            else
            {
                value &= ~OCTA_TETRA_MAN_LOG;
            }


            // The GPS state drives two bits in opposite directions: OCTA_GPS_ON is set and bit 9
            // (0x200) cleared when power is on, and the reverse when it is off.
            if (isGpsPowerOn) //The GPS antenna is ON
            {
                value |= OCTA_GPS_ON;
                value &= ~0x00000200;
            }
            else //The GPS antenna is OFF
            {
                value &= ~OCTA_GPS_ON;
                value |= 0x00000200;
            }

            // With SwapMode the value becomes negative as an int, because bit 31 is the sign bit.
            // Without SwapMode, bit 31 stays clear since the starting value does not have it.
            if (SwapMode)
            {
                value |= (int)value1;  // Bit 31
            }

            // The word is stored rather than returned. CmdSendSweepTable and
            // CmdEnableExtIoCommunication call this method first and then copy MeasurementConfig
            // as the first 4 bytes of their buffers.
            MeasurementConfig = value;
        }

        /// <summary>
        /// Update Trace Status
        /// </summary>
        private void UpdateTracesStatus()
        {
            // Starts from zero on every call, so only the bits chosen below end up in
            // TracesStatus.
            int value = 0;

            // ReloadDSPlib works as a one-shot request: bit 4 is added once and the flag is
            // cleared at once. A later call adds that bit again only if ReloadDSPlib has been set
            // again in the meantime.
            if (ReloadDSPlib)
            {
                value |= 0x00000010;
                ReloadDSPlib = false;
            }

            // A measurement bit is added only while the trace is ON. Max gives 1, Media gives 2,
            // Average gives 4 and Clear gives 8; any other TraceMeas value adds nothing.
            if (TraceStateOCTA == TraceState.ON)
            {
                switch (TraceMeasOCTA)
                {
                    case TraceMeas.tmMax:
                        value |= 0x00000001;
                        break;
                    case TraceMeas.tmMedia:
                        value |= 0x00000002;
                        break;
                    case TraceMeas.tmClear:
                        value |= 0x00000008;
                        break;
                    case TraceMeas.tmAverage:
                        value |= 0x00000004;
                        break;
                }
            }
            TracesStatus = value;
        }
        #endregion register status definition


        #region CmdSendSweepTable()
        /// <summary>
        /// invia la tabella di tuning per le misure
        /// </summary>
        private int CmdSendSweepTable(byte[] isRxActive, uint[] rxTuningFreq, uint rxResetBits, int cmdType)
        {
            // Returns 1 when the first byte of the buffer after the DLL call is non-zero,
            // otherwise 0.
            int res = 0;

            // Runs before the size is computed, because the length of globalWavInfo._unused sets
            // both the buffer size and the trailing block.
            ConvertHwConfigsForRec(ref globalWavInfo);
            // The 28 fixed bytes are seven 4-byte words: MeasurementConfig, rxResetBits, the three
            // tetra values, the filter bandwidth and the frequency count. Example: 8 active flags,
            // 8 frequencies and 2 _unused entries give 28 + 8 + 32 + 4 + 8 = 80 bytes.
            int retSize = 28 + isRxActive.Length + rxTuningFreq.Length * 4 + 4 + 4 * globalWavInfo._unused.Length;
            int pos = 0;
            // Refreshes MeasurementConfig so the word copied just below reflects the current
            // manual-log, GPS and swap settings.
            UpdateMeasStatus();

            byte[] returnData = new byte[retSize];
            Array.Copy(BitConverter.GetBytes(MeasurementConfig), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(rxResetBits), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(tetraNavgSB.HwVal), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(tetraVERpoints.HwVal), 0, returnData, pos, 4);
            pos += 4;
            // The bandwidth comes from the FilterBwPreset table, indexed by the UI value of
            // BwFilterIdx rather than a hardware value.
            Array.Copy(BitConverter.GetBytes(FilterBwPreset[BwFilterIdx.UiVal]), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(tetraNpoints.HwVal), 0, returnData, pos, 4);
            pos += 4;

            // Only the frequency count is written. The isRxActive bytes that follow have no length
            // field of their own and take one byte per entry.
            Array.Copy(BitConverter.GetBytes(rxTuningFreq.Length), 0, returnData, pos, 4);
            pos += 4;
            for (int i = 0; i < isRxActive.Length; i++)
            {
                returnData[pos] = isRxActive[i];
                pos++;
            }

            for (int i = 0; i < rxTuningFreq.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(rxTuningFreq[i]), 0, returnData, pos, 4);
                pos += 4;
            }

            // The _unused block is prefixed with its own element count, followed by 4 bytes per
            // element.
            Array.Copy(BitConverter.GetBytes(globalWavInfo._unused.Length), 0, returnData, pos, 4);
            pos += 4;
            for (int i = 0; i < globalWavInfo._unused.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(globalWavInfo._unused[i]), 0, returnData, pos, 4);
                pos += 4;
            }

            // cmdType comes from the caller, so one buffer layout serves whichever command code is
            // passed. retSize is passed by reference but is not read after the call.
            if (UseHW)
            {
                Octa4TekDllInterfaceClass.DecodeCmdVNALib(cmdType, ref returnData, ref retSize);
            }

            // Without hardware, the buffer still holds the packed data, so the low byte of
            // MeasurementConfig decides the result.
            if (returnData[0] != 0)
            {
                res = 1;
            }
            return res;
        }

        #endregion CmdSendSweepTable()

        #region plot

        #region reading spectrum structures

        #region CmdReadSpectrumParams
        /// <summary>
        /// Send read main spectrum parameters
        /// </summary>
        private int CmdReadSpectrumParams( int FpgaConfig , int Fstart , int Fstop, int Fcpbw, int Fcpstep,bool cpEnabled, UInt16 ptsSize)
        {
            int retVal = 0;
            int typeReturn = 0x00000001;
            byte[] returnData;
            int valuePos = 0;
            int valueLength = 0;
            // SiteNb is a 2-byte ushort, so it and ptsSize together fill the last 4 bytes of the
            // 32-byte request.
            UInt16 SiteNb = 2048; //Site all available
            int FpstartFpstop = 0x00000000;

            // Both counters are zeroed before anything else. A skipped, failed or rejected call
            // therefore leaves them at 0, and CmdRead5MHzSpectrum refuses to run in that state.
            nSpectrumPointsRequested = 0;
            nPowerChannelsRequested = 0;
            if (UseHW)
            {
                // Request layout: a length word, FpgaConfig, a zero word, Fstart, Fstop, the
                // channel-power bandwidth and step (4 bytes each), then SiteNb and ptsSize (2
                // bytes each), for exactly 32 bytes.
                returnData = new byte[32];
                valuePos = 0;
                SiteNb = 2048; //Site all available

                //Prepare the parameters for the command
                valueLength = 0x00000004;

                byte[] temp = BitConverter.GetBytes(valueLength);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                temp = BitConverter.GetBytes(FpgaConfig);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                FpstartFpstop = 0x00000000;
                temp = BitConverter.GetBytes(FpstartFpstop);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                temp = BitConverter.GetBytes(Fstart);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                temp = BitConverter.GetBytes(Fstop);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                // The channel-power bandwidth and step are sent only when cpEnabled is true.
                // Otherwise two zero words go in their place, so the positions of SiteNb and
                // ptsSize never move.
                if (cpEnabled)
                {
                    temp = BitConverter.GetBytes(Fcpbw);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(Fcpstep);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;
                }
                else
                {
                    int Fzero = 0;
                    temp = BitConverter.GetBytes(Fzero);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(Fzero);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;
                }

                temp = BitConverter.GetBytes(SiteNb);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                temp = BitConverter.GetBytes(ptsSize);
                Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                valuePos += temp.Length;

                //send read spectrum params command
                retVal = Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_SPECTRUM_PARAMS, ref returnData, ref typeReturn);

                //Handle the result
                if (retVal < 0)
                {
                    // Any negative DLL result becomes -1, and both counters stay at 0.
                    retVal = -1;
                    return retVal;
                }
                else
                {
                    // The call is rejected with -2 only when the result matches neither typeReturn
                    // nor the 32 bytes written. typeReturn is passed by reference, so it may hold
                    // a value written by the DLL.
                    if (retVal != typeReturn && retVal != valuePos) //testvalue
                    {
                        retVal = -2;
                        return retVal;
                    }

                    //Return data handling
                    valuePos = 8;
                    // The reply is read from offset 8: the point count at 8 and the power-channel
                    // count at 12. Bytes 0 to 7 are not read here.
                    nSpectrumPointsRequested = BitConverter.ToInt32(returnData, valuePos);
                    valuePos += 4;

                    nPowerChannelsRequested = BitConverter.ToInt32(returnData, valuePos);

                }

            }

            // On success this returns the DLL result, not 0. Without hardware it returns 0 and
            // both counters stay at 0.
            return retVal;
        } //CmdReadSpectrumParams
        #endregion CmdReadSpectrumParams

        #region CmdRead5MHzSpectrum
        /// <summary>
        /// Read 5 MHz spectrum
        /// </summary>
        private int CmdRead5MHzSpectrum(int Fstart, int Fstop, UInt16 ptsSize, ref int MeasCount, ref int PwrCount, ref float[] MeasData, ref float[] PwrValues)
        {
            int retVal = 0;
            int typeReturn = 0x00000001;
            byte[] returnData;
            int valuePos = 0;
            ushort SiteNb = 2048;
            int FpstartFpstop = 0x00000000;
            ushort ppSize = 0;
            // Starts at -1 so the first pass of the loop brings it to 0, leaving it equal to the
            // number of repeated requests.
            int leftPts = -1; //Conta a quanti punti ci si trova per finire il read spectrum
            int totalPts = 0;

            if (UseHW)
            {
                // Both counts must be non-zero. This is the call-order check that
                // CmdReadSpectrumParams must run first.
                if (nSpectrumPointsRequested == 0 || nPowerChannelsRequested == 0)
                {
                    string logPlot = "Plot Error: chiamare CmdReadSpectrumParams PRIMA di richiedere lo spettro";
                    Log(logPlot, "Main");
                    return -1;
                }

                // Sends the same request again until the DLL reports at least totalPts bytes, or a
                // negative error.
                do
                {
                    leftPts++;

                    // A fresh 16-byte request is built on each pass, because the previous buffer
                    // was handed to the DLL by reference. Layout: a zero word, Fstart, Fstop (4
                    // bytes each), then SiteNb and ppSize (2 bytes each).
                    returnData = new byte[16];
                    valuePos = 0;

                    FpstartFpstop = 0x00000000;
                    SiteNb = 2048;
                    ppSize = ptsSize;

                    //Prepare the parameters for the command
                    byte[] temp = BitConverter.GetBytes(FpstartFpstop);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(Fstart);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(Fstop);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(SiteNb);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    temp = BitConverter.GetBytes(ppSize);
                    Array.Copy(temp, 0, returnData, valuePos, temp.Length);
                    valuePos += temp.Length;

                    //Read the data
                    totalPts = 8 + nSpectrumPointsRequested * ppSize + nPowerChannelsRequested * ppSize;

                    // totalPts counts 8 bytes for the two count words plus ppSize bytes per
                    // spectrum point and per power channel. Example: 1024 points, 16 channels and
                    // ppSize 2 give 8 + 2048 + 32 = 2088 bytes.
                    retVal = Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_MAIN_SPECTRUM, ref returnData, ref typeReturn);

                    if (retVal < 0)
                    {
                        break;
                    }
                } while (retVal < totalPts);

                //Handle the results
                if (retVal < 0)
                {
                    // On error, the negative code is logged and returned, and MeasData, PwrValues
                    // and both counts are left unchanged.
                    string logPlot = "Plot Error: " + retVal.ToString();
                    Log(logPlot, "Main");
                    return retVal;
                }

                //Handle the returned data
                valuePos = 0;
                int cntVal = 0;

                // Reply layout: an int point count, that many samples of ppSize bytes each, then
                // an int channel count and that many samples.
                cntVal = BitConverter.ToInt32(returnData, valuePos);
                valuePos += 4;

                float[] copyMeasData = new float[cntVal];
                for (int i = 0; i < cntVal; i++)
                {
                    double val = 0;
                    // Samples are decoded by ppSize. Size 1 gives 50 minus the byte, so 70 becomes
                    // -20. Size 2 gives 50 minus the unsigned value divided by 100, so 7000
                    // becomes -20. Size 4 is a float used as-is. Any other size leaves each sample
                    // at 0, but the offset still advances by ppSize.
                    switch (ppSize)
                    {
                        case 1: //Special
                            val = 50 - Convert.ToDouble(returnData[valuePos]);
                            break;
                        case 2: //Fixed point
                            val = 50 - (Convert.ToDouble(BitConverter.ToUInt16(returnData, valuePos))) / 100;
                            break;
                        case 4: //Floating point
                            val = Convert.ToDouble(BitConverter.ToSingle(returnData, valuePos));
                            break;
                    }
                    copyMeasData[i] = Convert.ToSingle(val);
                    valuePos += ppSize;
                }

                // MeasData is replaced by a new array sized exactly to the returned count. The
                // caller's previous array is not reused.
                MeasData = new float[cntVal];
                Array.Copy(copyMeasData, 0, MeasData, 0, cntVal);

                int offSetExtra = cntVal; //indice a partire dal quale mettere extra points
                for (int i = offSetExtra; i < MeasData.Length; i++)
                {
                    MeasData[i] = MeasData[cntVal - 1];
                }

                // MeasCount reports the number of points actually decoded, which can differ from
                // nSpectrumPointsRequested.
                MeasCount = cntVal;

                // The channel count is read right after the last spectrum sample. A negative count
                // is clamped to 0, which gives an empty PwrValues array.
                cntVal = BitConverter.ToInt32(returnData, valuePos);
                if (cntVal < 0)
                    cntVal = 0;

                valuePos += 4;

                PwrValues = new float[cntVal];
                for (int i = 0; i < cntVal; i++)
                {
                    double val = 0;
                    switch (ppSize)
                    {
                        case 1: //Special
                            val = 50 - Convert.ToDouble(returnData[valuePos]);
                            break;
                        case 2: //Fixed point
                            // For power channels, the 2-byte case reads a signed Int16, unlike the
                            // unsigned read used for spectrum points. A raw value of -1000 gives
                            // 50 + 10 = 60.
                            val = 50 - (Convert.ToDouble(BitConverter.ToInt16(returnData, valuePos))) / 100;
                            break;
                        case 4: //Floating point
                            val = Convert.ToDouble(BitConverter.ToSingle(returnData, valuePos));
                            break;
                    }
                    PwrValues[i] = Convert.ToSingle(val);
                    valuePos += ppSize;
                }

                PwrCount = cntVal;

            } //if UseHW

            // Returns the byte count from the last DLL call. Without hardware it returns 0 and
            // leaves every ref argument untouched.
            return retVal;
        } //CmdRead5MHzSpectrum
        #endregion CmdRead5MHzSpectrum

        #endregion reading spectrum structures

        #region CmdEnableExtIoCommunication
        /// <summary>
        /// Inizializza SBT per le misure GPS
        /// </summary>
        private int CmdEnableExtIoCommunication(bool flag)
        {
            int result = 0;
            int pos = 0;
            int value = 0;
            byte[] returnData;
            // Both status words are rebuilt here. UpdateTracesStatus also clears ReloadDSPlib,
            // even when UseHW is false and nothing is sent.
            UpdateMeasStatus();
            UpdateTracesStatus();
            value = TracesStatus;

            // The 8-byte request holds MeasurementConfig, then TracesStatus with OCTA_GPS_ON added
            // when flag is true. A false flag adds nothing and clears nothing.
            returnData = new byte[8];

            Array.Copy(BitConverter.GetBytes(MeasurementConfig), 0, returnData, pos, 4);
            pos += 4;

            value |= (flag ? OCTA_GPS_ON : 0x0);
            Array.Copy(BitConverter.GetBytes(value), 0, returnData, pos, 4);
            pos += 4;

            // The two checks are independent. A negative DLL result or a returned length other
            // than 8 gives -1.
            if (UseHW)
            {
                int check = 0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_ENABLE_EXTIO_COMM, ref returnData, ref check)  < 0)
                {
                    result = -1;
                }
                if (check != pos)
                {
                    result = -1;
                }
            }
            return result;
        }
        #endregion CmdEnableExtIoCommunication

        #region CmdSetFpgaFout
        /// <summary>
        /// Send Fpga Fout to start sampling data
        /// </summary>
        private int CmdSetFpgaFout(int fpgaHwConfigID, int forceFlag)
        {
            int result = 0;
            int check = 0;
            // The operating mode is fixed to RU09CT5msLogSpecAcq. check serves first as the write
            // offset and then as the expected length, 12.
            int cmdCode = (int)hwOperatingMode.RU09CT5msLogSpecAcq;

            byte[] returnData = new byte[12];
            Array.Copy(BitConverter.GetBytes(cmdCode), 0, returnData, check, 4);
            check += 4;
            Array.Copy(BitConverter.GetBytes(fpgaHwConfigID), 0, returnData, check, 4);
            check += 4;
            Array.Copy(BitConverter.GetBytes(forceFlag), 0, returnData, check, 4);
            check += 4;

            if (UseHW)
            {
                int test = 0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_SET_PANORAMA_FOUT, ref returnData, ref test) < 0)
                {
                    result = -1;
                }
                // test holds the length written by the DLL. It must equal the 12 bytes sent, or
                // the result is -1.
                if (test != check)
                {
                    result = -1;
                }
            }

            // Blocks the calling thread for 150 ms on every call, whether or not hardware is used
            // and whether the command succeeded.
            Thread.Sleep(150);

            return result;
        }
        #endregion CmdSetFpgaFout

        #region CmdEnableClockFreqCorrection
        /// <summary>
        /// Sends a single byte, 1 to enable and 0 to disable. Success needs a non-negative DLL
        /// result and a reported size of 1.
        /// </summary>
        private int CmdEnableClockFreqCorrection(bool enable)
        {
            int result = 0;
            byte[] returnData = new byte[1];
            int size = 0;

            if (UseHW)
            {
                string logStatus = "";
                returnData[0] = enable ? (byte)1 : (byte)0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_ENABLE_CLOCKCORR, ref returnData, ref size) < 0)
                {
                    logStatus = "CmdEnableClockFreqCorrection() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                // A size mismatch is reported even after a DLL failure, so both messages can
                // appear for one call.
                if (size != returnData.Length)
                {
                    logStatus = "CmdEnableClockFreqCorrection() error: data must be " + returnData.Length + " byte length";
                    PrintDebug(logStatus);
                    result = -1;
                }
                // The enabled or disabled message is logged whenever hardware is used, after any
                // error message, and does not depend on result.
                if (enable)
                {
                    logStatus = "CmdEnableClockFreqCorrection() OK: enabled freq correction";
                }
                else
                {
                    logStatus = "CmdEnableClockFreqCorrection() OK: disabled freq correction";
                }
                PrintDebug(logStatus);
            }
            return result;
        }
        #endregion CmdEnableClockFreqCorrection

        #region CmdGetFreqAndBBandLevel
        /// <summary>
        /// Reads the frequency as an int at offset 0, the level as a float at 4 and freqTaratura as
        /// an int at 8. Parsing happens whatever the DLL returns, and checklen is not compared.
        /// result is -1 only on a negative DLL result.
        /// </summary>
        private int CmdGetFreqAndGlbOffsetLevel(ref Int32 freq, ref float level_db, ref int freqTaratura)
        {
            int result = 0;
            int pos = 0;
            byte[] returnData = new byte[8];
            if (UseHW)
            {
                int checklen = 0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_GLBOFS_FREQ_LEV, ref returnData, ref checklen) < 0)
                {
                    result = -1;
                }
                freq = BitConverter.ToInt32(returnData, pos);
                pos += 4;
                level_db = BitConverter.ToSingle(returnData, pos);
                pos += 4;
                freqTaratura = BitConverter.ToInt32(returnData, pos);
                pos += 4;
            }
            return result;
        }
        #endregion CmdGetFreqAndGlbOffsetLevel

        #region CmdSetFreqAndGlbOffsetLevel
        /// <summary>
        /// The 12-byte request is code, freq and the float level. The DLL must report 12 bytes and
        /// a non-negative result, or the result is -1.
        /// </summary>
        private int CmdSetFreqAndGlbOffsetLevel(int code, int freq, float level_db)
        {
            int result = 0;
            int pos = 0;
            byte[] returnData = new byte[12];
            Array.Copy(BitConverter.GetBytes(code), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(freq), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(level_db), 0, returnData, pos, 4);
            pos += 4;
            if (UseHW)
            {
                int checklen = 0;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_SET_GLBOFS_FREQ_LEV, ref returnData, ref checklen) < 0)
                {
                    logStatus = "CmdSetFreqAndGlbOffsetLevel() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                if (checklen != pos)
                {
                    logStatus = "CmdSetFreqAndGlbOffsetLevel() error: data must be " + pos.ToString() + " byte length";
                    PrintDebug(logStatus);
                    result = -1;
                }

            }
            return result;
        }

        /// <summary>
        /// The 16-byte buffer holds its own length (16) at 0, the parameter code at 4, and 8 bytes
        /// for the double reply. Command 8 is passed as a literal. value is preset to -1, so it
        /// stays -1 when the call is skipped or fails.
        /// </summary>
        public int CmdGetHwParamsFromHwsFile(int code, ref double value)
        {
            int result = 0;
            int pos = 0;
            byte[] returnData = new byte[16];
            int dataLen = returnData.Length;
            Array.Copy(BitConverter.GetBytes(dataLen), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(code), 0, returnData, pos, 4);
            pos += 4;
            value = -1;
            if (UseHW)
            {
                int checkLenRet = 0;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(8, ref returnData, ref checkLenRet) < 0)
                {
                    logStatus = "CmdGetHwParamsFromHwsFile() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    // The expected length is taken from the first word of the buffer after the
                    // call, not from the 16 sent. The double at offset 8 is read only when the
                    // DLL's reported length matches it.
                    dataLen = BitConverter.ToInt32(returnData, 0);
                    if (checkLenRet != dataLen)
                    {
                        logStatus = "CmdGetHwParamsToHwsFile() error: data must be " + dataLen + " byte length";
                        PrintDebug(logStatus);
                        result = -1;
                    }
                    else
                    {
                        value = BitConverter.ToDouble(returnData, pos);
                        pos += 8;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same 16-byte layout as the read, with the double to store at offset 8 and command code
        /// 7. Success needs a non-negative DLL result and a reported length equal to the buffer's
        /// first word after the call.
        /// </summary>
        public int CmdSetHwParamsToHwsFile(int code, double value)
        {
            int result = 0;
            int pos = 0;
            byte[] returnData = new byte[16];
            int dataLen = returnData.Length;
            Array.Copy(BitConverter.GetBytes(dataLen), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(code), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(value), 0, returnData, pos, 8);
            pos += 8;
            if (UseHW)
            {
                int checkLenRet = 0;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(7, ref returnData, ref checkLenRet) < 0)
                {
                    logStatus = "CmdSetHwParamsToHwsFile() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    dataLen = BitConverter.ToInt32(returnData, 0);
                    if (checkLenRet != dataLen)
                    {
                        logStatus = "CmdSetHwParamsToHwsFile() error: data must be " + dataLen + " byte length";
                        PrintDebug(logStatus);
                        result = -1;
                    }
                }
            }
            return result;
        }
        #endregion CmdSetFreqAndGlbOffsetLevel

        #region CmdGetDeviceInfoHw
        /// <summary>
        /// Communication protocol part 3
        /// </summary>
        private int CmdGetDeviceInfoHw(ref DeviceInfoHwClass device)
        {
            // Unlike the other commands, this one calls the DLL with code 16 even when UseHW is
            // false. It starts from an empty buffer that the DLL fills through the ref argument,
            // together with len.
            int result = 0;
            byte[] value = new byte[0];
            int len = 0;

            result = Octa4TekDllInterfaceClass.DecodeCmdVNALib(16, ref value, ref len);
            // Only a result of exactly 0 passes the data and its length to InitializeDeviceInfoHw,
            // whose return value then becomes the result. Any other DLL result, positive or
            // negative, is returned unchanged.
            if (result == 0)
            {
                result = device.InitializeDeviceInfoHw(value, len);
            }

            return result;
        }
        #endregion CmdGetDeviceInfoHw

        #region CmdSetParamsBeforeStart
        /// <summary>
        /// Set operating mode and hw config id before data acquisition
        /// </summary>
        private int CmdSetParamsBeforeStart(UInt32 hwOperatingnMode, int hwConfigId, int winType)
        {
            // The 12-byte request holds the operating mode as a UInt32, then the config id and the
            // window type. The DLL must report 12 bytes, or the result is -1.
            int result = 0;
            int pos = 0;
            byte[] returnData = new byte[12];
            Array.Copy(BitConverter.GetBytes(hwOperatingnMode), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(hwConfigId), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(winType), 0, returnData, pos, 4);
            pos += 4;
            if (UseHW)
            {
                int check = 0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_SET_INIT_PARAMS, ref returnData, ref check) < 0)
                {
                    result = -1;
                }
                if (check != pos)
                {
                    result = -1;
                }
            }
            return result;
        }
        #endregion CmdSetParamsBeforeStart

        #region CmdSetBaseBandNco
        /// <summary>
        /// Setta la frequenza centrale della base-band
        /// </summary>
        private int CmdSetBaseBandNco(int hwChannelIdx, double hwCentralFreqMHz, bool isBBandCalibration)
        {
            int result = 0;
            int pos = 0;
            // The requested centre frequency is converted once into FreqRifHz. This value is sent
            // as-is and also used as the base for the ideal frequency.
            double FreqRifHz = GlobalVar.FormatToHz(hwCentralFreqMHz, "MHz");
            double FreqIdealHz = 0;

            double CFreqHz = 0;
            double IFreqHz = 0;

            // With an enabled ppmDecoder, the reference comes from DownConverterFLO: CFreq in
            // cf_var mode, otherwise CFreqReference. The IF is tuningRow.IF2 plus DeltaOLFreq
            // minus ErrorFreq. Otherwise, both are taken from tuningRowDefault.
            if (ppmDecoder != null && ppmDecoder.Enabled)
            {
                CFreqHz = ppmDecoder.DownConverterFLO.Mode == pllMode.cf_var ? (double)ppmDecoder.DownConverterFLO.CFreq : (double)ppmDecoder.DownConverterFLO.CFreqReference;
                IFreqHz = GlobalVar.FormatToHz(tuningRow.IF2, tuningRow.Unit);
                IFreqHz += ppmDecoder.DownConverterFLO.DeltaOLFreq;
                IFreqHz -= ppmDecoder.DownConverterFLO.ErrorFreq;
            }
            else
            {
                CFreqHz = MainSolution.GlobalVar.FormatToHz(tuningRowDefault.CFReference, tuningRowDefault.Unit);
                IFreqHz = MainSolution.GlobalVar.FormatToHz(tuningRowDefault.IF2, tuningRowDefault.Unit);
            }
            // Layout: the channel index as an int, then FreqRifHz and FreqIdealHz as 8-byte
            // doubles, 20 bytes in all.
            byte[] returnData = new byte[20];
            Array.Copy(BitConverter.GetBytes(hwChannelIdx), 0, returnData, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(FreqRifHz), 0, returnData, pos, 8);
            pos += 8;
            // For base-band calibration, the ideal frequency equals the reference. Otherwise, the
            // offset between reference and IF is subtracted: with FreqRifHz 400e6, CFreqHz 500e6
            // and IFreqHz 140e6, this gives 400e6 - 360e6 = 40e6 Hz.
            if (isBBandCalibration)
                FreqIdealHz = FreqRifHz;
            else
                FreqIdealHz = FreqRifHz - (CFreqHz - IFreqHz);
            Array.Copy(BitConverter.GetBytes(FreqIdealHz), 0, returnData, pos, 8);
            pos += 8;
            if (UseHW)
            {
                int check = 0;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_SET_BBAND_NCO, ref returnData, ref check) < 0)
                {
                    logStatus = "CmdSetBaseBandNco() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                // The DLL must report the 20 bytes sent, or the result is -1.
                if (check != pos)
                {
                    logStatus = "CmdSetBaseBandNco() error: data must be " + pos.ToString() + " byte length";
                    PrintDebug(logStatus);
                    result = -1;
                }
            }
            return result;
        }
        #endregion CmdSetBaseBandNco

        #region CmdCalibClockFreqSampling
        /// <summary>
        /// Layout: the buffer length (12) at 0, the measured tune frequency rounded to a UInt32 at
        /// 4, and the reply at 8. Math.Round rounds halves to even, so 1234.6 becomes 1235 and 2.5
        /// becomes 2.
        /// </summary>
        private int CmdCalibClockFreqSampling(double ftuneMeasured)
        {
            int result = 0;
            byte[] initValues = new byte[12];
            int posRet = 0;
            int usedByteLen = 0;
            int checkLen = initValues.Length;
            Array.Clear(initValues, 0, initValues.Length);
            if (UseHW)
            {
                byte[] dataLen = BitConverter.GetBytes(initValues.Length);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                UInt32 val = (UInt32)Math.Round(ftuneMeasured);
                dataLen = BitConverter.GetBytes(val);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_SET_BBANDOFF_CLOCKCORR, ref initValues, ref usedByteLen) < 0)
                {
                    logStatus = "CmdCalibClockFreqSampling() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    // When the reported length is 12, ClockFrequency is set from the UInt32 at
                    // offset 8. A length mismatch is only logged and leaves result at 0 and
                    // ClockFrequency unchanged.
                    if (usedByteLen == checkLen)
                    {
                        ClockFrequency = (int)BitConverter.ToUInt32(initValues, posRet);
                        logStatus = "Freq tune measured is " + ftuneMeasured.ToString() + " Hz,  Clock Freq sampling is " + ClockFrequency.ToString() + " Hz";
                        PrintDebug(logStatus);
                    }
                    else
                    {
                        logStatus = "CmdCalibClockFreqSampling() error: data must be " + checkLen.ToString() + " byte length";
                        PrintDebug(logStatus);
                    }
                }
            }
            return result;
        }
        #endregion CmdCalibClockFreqSampling

        #region CmdGetBBandFreqOffsetAndClockFreqSampling
        /// <summary>
        /// Only the length (16) is written. The reply holds the nominal IF at 4, the measured IF at
        /// 8 and the sampling frequency at 12, all as UInt32.
        /// </summary>
        private int CmdGetBBandFreqOffsetAndClockFreqSampling(ref double IFMeasured , ref double IFoffset, ref int FreqSampling)
        {
            int result = 0;
            byte[] initValues = new byte[16];
            int posRet = 0;
            int usedByteLen = 0;
            int checkLen = initValues.Length;
            Array.Clear(initValues, 0, initValues.Length);
            if (UseHW)
            {
                byte[] dataLen = BitConverter.GetBytes(initValues.Length);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;

                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_GET_BBANDOFF_CLOCKCORR, ref initValues, ref usedByteLen) < 0)
                {
                    logStatus = "CmdGetBBandFreqOffsetAndClockFreqSampling() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    // A length other than 16 is only logged. The result stays 0 and the three ref
                    // outputs are left as the caller passed them.
                    if (usedByteLen == checkLen)
                    {
                        UInt32 IFnominal = BitConverter.ToUInt32(initValues, posRet);
                        posRet += 4;
                        UInt32 IFmeasured = BitConverter.ToUInt32(initValues, posRet);
                        posRet += 4;
                        UInt32 freqSampling = BitConverter.ToUInt32(initValues, posRet);
                        posRet += 4;
                        IFMeasured = IFmeasured;
                        // The difference is taken in UInt32 arithmetic, then cast to int. Without
                        // overflow checking, a measured IF below nominal still gives a negative
                        // offset: 100 minus 150 wraps to 4294967246, which the cast turns into
                        // -50.
                        IFoffset = (int)(IFmeasured - IFnominal);
                        FreqSampling = (int)freqSampling;
                        logStatus = "IF nominal is " + IFnominal.ToString() + " Hz, IF measured is " + IFmeasured.ToString() + " Hz, Adc Freq sampling is " + freqSampling.ToString() + " Hz";
                        PrintDebug(logStatus);
                    }
                    else
                    {
                        logStatus = "CmdGetBBandFreqOffsetAndClockFreqSampling() error: data must be " + checkLen.ToString() + "byte length";
                        PrintDebug(logStatus);
                    }
                }
            }
            return result;
        }
        #endregion CmdGetBBandFreqOffsetAndClockFreqSampling

        #region CmdEnableBBandLevelCalibration
        /// <summary>
        /// Sends one byte, 1 or 0. Unlike CmdEnableClockFreqCorrection, the OK message is logged
        /// only when the reported size is 1.
        /// </summary>
        private int CmdEnableBBandLevelCalibration(bool enable)
        {
            int result = 0;
            byte[] returnData = new byte[1];
            int size = 0;
            
            if (UseHW)
            {
                string logStatus = "";
                returnData[0] = enable ? (byte)1 : (byte)0;
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_ENABLE_BBANDLEV, ref returnData, ref size) < 0)
                {
                    logStatus = "CmdEnableBBandLevelCalibration() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                if (size != returnData.Length)
                {
                    logStatus = "CmdEnableBBandLevelCalibration() error: data must be " + returnData.Length.ToString() + "byte length";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    if (enable)
                        logStatus = "CmdEnableBBandLevelCalibration() OK: Base Band global level calibration enabled";
                    else
                        logStatus = "CmdEnableBBandLevelCalibration() OK: Base Band global level calibration disabled";
                    PrintDebug(logStatus);
                }
            }
            return result;
        }
        #endregion CmdEnableBBandLevelCalibration

        #region CmdWriteEepromBBandGlobalLevel
        /// <summary>
        /// Layout: the length (8) at 0 and the level narrowed from double to float at 4. A reported
        /// length other than 8 gives -1.
        /// </summary>
        private int CmdWriteEepromBBandGlobalLevel(double valuedB)
        {
            int result = 0;
            byte[] initValues = new byte[8];
            int posRet = 0;
            int usedByteLen = 0;
            int checkLen = initValues.Length;
            Array.Clear(initValues, 0, initValues.Length);
            if (UseHW)
            {
                byte[] dataLen = BitConverter.GetBytes(initValues.Length);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                float  val = (float)valuedB;
                dataLen = BitConverter.GetBytes(val);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_WR_BBANDLEV_OFF, ref initValues, ref usedByteLen) < 0)
                {
                    logStatus = "CmdWriteEepromBBandGlobalLevel() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    if (usedByteLen == checkLen)
                    {
                        logStatus = "CmdWriteEepromBBandGlobalLevel() Base Band global level write OK, " + val.ToString() + " dB";
                        PrintDebug(logStatus);
                    }
                    else
                    {
                        logStatus = "CmdWriteEepromBBandGlobalLevel() error: data must be " + checkLen.ToString() + " byte length";
                        PrintDebug(logStatus);
                        result = -1;
                    }
                }
            }
            return result;
        }
        #endregion CmdWriteEepromBBandGlobalLevel

        #region CmdSetEepromBBandGlobalLevel
        /// <summary>
        /// Same 8-byte layout and checks as the EEPROM write, but sent with the SET command code
        /// instead of the WR one.
        /// </summary>
        private int CmdSetEepromBBandGlobalLevel(double valuedB)
        {
            int result = 0;
            byte[] initValues = new byte[8];
            int posRet = 0;
            int usedByteLen = 0;
            int checkLen = initValues.Length;
            Array.Clear(initValues, 0, initValues.Length);
            if (UseHW)
            {
                byte[] dataLen = BitConverter.GetBytes(initValues.Length);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                float  val = (float)valuedB;
                dataLen =  BitConverter.GetBytes(val);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_SET_BBANDLEV_OFF, ref initValues, ref usedByteLen) < 0)
                {
                    logStatus = "CmdSetEepromBBandGlobalLevel() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    if (usedByteLen == checkLen)
                    {
                        logStatus = "CmdSetEepromBBandGlobalLevel(): Base Band global level set OK, " + val.ToString() + " dB";
                        PrintDebug(logStatus);
                    }
                    else
                    {
                        logStatus = "CmdSetEepromBBandGlobalLevel() error: data must be " + checkLen.ToString() + " byte length";
                        PrintDebug(logStatus);
                        result = -1;
                    }
                }
            }
            return result;
        }
        #endregion CmdSetEepromBBandGlobalLevel

        #region CmdReadEepromBaseBandGlobalLevel
        /// <summary>
        /// valuedB is zeroed first, so it reads 0 when hardware is off or the call fails. Only the
        /// length is written; the second offset step skips the 4 bytes where the float reply is
        /// read at offset 4.
        /// </summary>
        private int CmdReadEepromBaseBandGlobalLevel( ref double valuedB)
        {
            int result = 0;
            valuedB = 0;
            byte[] initValues = new byte[8];
            int posRet = 0;
            int usedByteLen = 0;
            int checkLen = initValues.Length;
            Array.Clear(initValues, 0, initValues.Length);
            if (UseHW)
            {
                byte[] dataLen = BitConverter.GetBytes(initValues.Length);
                Array.Copy(dataLen, 0, initValues, posRet, 4);
                posRet += 4;
                posRet += 4;
                string logStatus = "";
                if (Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_RD_BBANDLEV_OFF, ref initValues, ref usedByteLen) < 0)
                {
                    logStatus = "CmdReadEepromBaseBandGlobalLevel() failed: unknown error on dll";
                    PrintDebug(logStatus);
                    result = -1;
                }
                else
                {
                    if (usedByteLen == checkLen)
                    {
                        float val = BitConverter.ToSingle(initValues, 4);
                        valuedB = (double)val;
                        logStatus = "CmdReadEepromBaseBandGlobalLevel(): Base Band global level read OK, " + val.ToString() + " dB";
                        PrintDebug(logStatus);
                    }
                    else
                    {
                        logStatus = "CmdReadEepromBaseBandGlobalLevel() error: data must be " + checkLen.ToString() + " byte length";
                        PrintDebug(logStatus);
                        result = -1;
                    }
                }
            }
            return result;
        }
        #endregion CmdReadEepromBaseBandGlobalLevel
        #endregion plot

    }
}

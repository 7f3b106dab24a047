/*
 * Front-end command layer of the main form. Each Cmd method packs a byte buffer with BitConverter
 * and passes it by ref to Octa4TekDllInterfaceClass.DecodeCmdVNALib with a command code. The reply
 * is accepted only when the DLL returns a success code and reports back the expected byte count,
 * and several outgoing buffers begin with a 4-byte field holding the buffer's own total length.
 * The firmware region reads calibration values from EEPROM into
 * GlobalVar.FrontendWork.frontEndInfo, merges per-entry I2C control bits into one command per
 * control byte, compares them with the cached frontEndCommands, writes only the changed ones and
 * then recomputes calibFreqOffset and calibLevelOffset. The string, service mode, status and
 * reference level commands send nothing when GlobalVar.UseHW is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using Octa4TekDllInterface;
using MainSolution;

using System.Xml.Serialization;
using DataAccessLayer;
using System.ServiceModel;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using BusinessEntityLayer;
using System.Management;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Diagnostics.Contracts;

namespace DralaDex
{
    public partial class fMain : Form
    {

        /// <summary>
        /// Asks the DLL for a 48-byte wav file header and fills pwinfo from it. The reply counts
        /// only when the call returns non-negative and reports back exactly 48 bytes; otherwise
        /// pwinfo is reset. On success the return value comes from ConvertHwConfigsForPlay, not
        /// from the DLL call.
        /// </summary>
        int CmdGetWavFileInfo(ref WavFileInfo pwinfo )
        {
            int ret = 0;
            byte[] odata = new byte[48];

            int lodata = odata.Length;
            int count = 0;

            ret = Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_WAV_FILE_INFO, ref odata, ref lodata);
            if ((ret >= 0) && (lodata == odata.Length) && (lodata > 0))
            {
                // Reply layout: bytes 0-7 center frequency (read unsigned, stored as long), 8-11
                // sample rate, 12-15 bandwidth, and from 16 on the _unused ints.
                ulong lfreq = BitConverter.ToUInt64(odata, count); //center frequency - 8 bytes
                pwinfo._centerFreqHz = (long)lfreq;
                count += 8;
                int r = BitConverter.ToInt32(odata, count);         //sample rate - 4 bytes
                pwinfo._sampleRate = r;
                count += 4;

                // The bandwidth bytes of the reply are not read. Bandwidth is looked up from the
                // sample rate for each device instead, so an OCTA reporting 1536000 gets
                // 1_000_000. A rate not listed, or any other device name, leaves _bandwidth as it
                // was.
                if (GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    switch (r)
                    {
                        case 192000:                                //bandwidth - 4 bytes
                            pwinfo._bandwidth = 150_000;
                            break;
                        case 1536000:
                            pwinfo._bandwidth = 1_000_000;
                            break;
                        case 6144000:
                            pwinfo._bandwidth = 5_000_000;
                            break;
                    }
                }else if (GlobalVar.DeviceInfoHw.Name == "RSA306B")
                {
                    switch (r)
                    {
                        case 218750:                                //bandwidth - 4 bytes
                            pwinfo._bandwidth = 150_000;
                            break;
                        case 1750000:
                            pwinfo._bandwidth = 1_000_000;
                            break;
                        case 7000000:
                            pwinfo._bandwidth = 5_000_000;
                            break;
                    }
                }
                // Steps over the bandwidth field so that _unused starts at offset 16.
                count += 4;


                // Each _unused int is read in order, 4 bytes apiece from offset 16. These hardware
                // configuration values are then passed on for play.
                for (int i = 0; i < pwinfo._unused.Length; i++)
                {
                    r = BitConverter.ToInt32(odata, count);
                    pwinfo._unused[i] = r;
                    count += 4;
                }

                // Copy Hw configuration values to play wav configuration
                ret = ConvertHwConfigsForPlay(ref pwinfo._unused, ref calibFreqOffsetForPlay, ref calibLevelOffsetForPlay);
            }
            else
            {
                // A failed call or a short reply leaves no partial data in pwinfo.
                pwinfo.Reset();
            }
            return ret;
        }

        /// <summary>
        /// Switches firmware service mode with a one-byte flag, 1 for on and 0 for off. Without
        /// hardware it sends nothing and returns 0.
        /// </summary>
        int CmdExtIOServiceMode( bool flag )
        {
            int ret = 0;
            byte[] odata = new byte[1]; // service_flag

            int count = 0;

            // Counts the bytes placed in odata, which is the length the DLL must report back.
            int lodata = 0;

            System.Array.Clear(odata, 0, odata.Length);

            if (GlobalVar.UseHW)
            {
                odata[0] = flag ? (byte)0x01 : (byte)0x00;
                lodata++;
                string msg = "";

                // count goes in as 0 and is set by the DLL. A zero return with any count other
                // than 1 becomes -1, and any nonzero DLL return is passed back unchanged.
                ret = Octa4TekDllInterfaceClass.DecodeCmdVNALib( OCTA_SET_EXTIO_SERVICE , ref odata, ref count);
                if (ret == 0)
                {
                    if (count != lodata)
                    {
                        ret = -1;
                        msg = "CmdExtIOServiceMode() error: data must be " + lodata.ToString() + " bytes length";
                        PrintDebug(msg);
                        return ret;
                    }
                    if (flag)
                        msg = "CmdExtIOServiceMode() fw service ON ";
                    else
                        msg = "CmdExtIOServiceMode() fw service OFF (fw normal)";
                    PrintDebug(msg);
                }
                else
                {
                    msg = "CmdExtIOServiceMode() failed: unknown error on dll";
                    PrintDebug(msg);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends a string to the device in a buffer of a 4-byte total length, a 4-byte strtype, a
        /// 4-byte strenc, the encoded bytes and one 0 terminator. A string that encodes to 5 bytes
        /// gives an 18-byte buffer whose first field holds 18. The buffer is built even without
        /// hardware, in which case nothing is sent and 0 is returned.
        /// </summary>
        public int CmdSetStrings( _OCTA_STRINGS_TYPES strtype, EncodingTypes strenc, string str )
        {
            int ret = 0;

            // The buffer is sized from the encoded byte count, which depends on strenc, rather
            // than from str.Length.
            byte[] mystr = GlobalVar.EncodingStringToBytes(str, (int)strenc);

            byte[] odata = new byte[12 + mystr.Length + 1]; // length + strtype + strenc + string of bytes + null terminated

            int ldata = 0;
            int count = 0;
            

            // Calc total bytes to send
            byte[] b = BitConverter.GetBytes(odata.Length);

            Array.Copy(b, 0, odata, ldata, b.Length);
            ldata += b.Length;

            int v = (int )strtype;
            b = BitConverter.GetBytes(v);

            Array.Copy(b, 0, odata, ldata, b.Length);
            ldata += b.Length;

            v = (int)strenc;
            b = BitConverter.GetBytes(v);

            Array.Copy(b, 0, odata, ldata, b.Length);
            ldata += b.Length;

            
            Array.Copy(mystr, 0, odata, ldata, mystr.Length);
            ldata += mystr.Length;
            // After the terminator, ldata equals odata.Length, which is the count the DLL must
            // echo.
            odata[ldata] = 0;
            ldata++;

            if (GlobalVar.UseHW)
            {
                // A negative DLL result or a reported count different from ldata gives -1. The str
                // parameter is reused to hold the log text.
                ret = Octa4TekDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_SET_STRINGS_INFO , ref odata, ref count);
                if (ret < 0)
                {
                    str = "CmdSetStrings() failed: unknown error on dll";
                    PrintDebug(str);
                    ret = -1;
                }
                else
                {
                    if (count == ldata)
                    {
                        str = "CmdSetStrings() OK";
                        PrintDebug(str);
                    }
                    else
                    {
                        str = "CmdSetStrings() error: data must be " + ldata.ToString() + " byte length";
                        PrintDebug(str);
                        ret = -1;
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the extIO DLL status word. The 8-byte buffer goes out with its own length, 8, in
        /// bytes 0-3, and the status comes back as an int in bytes 4-7. dllStatus is written only
        /// when the DLL returns non-negative and reports 8 bytes; otherwise it keeps its old value
        /// and -1 is returned.
        /// </summary>
        int CmdGetExtIODllStatus( ref int dllStatus )
        {
            int ret = 0;
            byte[] odata = new byte[8]; //lenght of odata + status

            int loutput = 0;
            int count = 0;

            // Calc total bytes to send
            byte[] b = BitConverter.GetBytes(odata.Length);

            Array.Copy(b, 0, odata, count, b.Length);
            // count is now 4, the offset where the status is read after the call.
            count += b.Length;

            string msg;
            if (GlobalVar.UseHW)
            {
                ret = Octa4TekDllInterfaceClass.DecodeCmdVNALib(TEKRSA_CMD_GET_DLL_STATUS, ref odata, ref loutput);
                if ( ret < 0)
                {
                    msg = "CmdGetExtIODllStatus() failed: unknown error on dll";
                    PrintDebug(msg);
                    ret = -1;
                }
                else
                {                    
                    if (loutput == odata.Length)
                    {
                        dllStatus = BitConverter.ToInt32(odata, count);
                        msg = "CmdGetExtIODllStatus() OK, extIO dll status (hex) " + dllStatus.ToString("X8");
                        PrintDebug(msg);
                    }
                    else
                    {
                        msg = "CmdGetExtIODllStatus() error: data must be " + count.ToString() + " byte length";
                        PrintDebug(msg);
                        ret = -1;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Works only when the device name is RSA306B; any other device returns -1 before anything
        /// is sent. The 12-byte buffer holds its length, 12, followed by the reference level as an
        /// 8-byte double.
        /// </summary>
        int CmdSetTekRsaRefLevel(double refLevel )
        {
            int ret = 0;
            byte[] odata = new byte[12];
            string msg;

            int loutput = 0;
            int count = 0;

            if (GlobalVar.DeviceInfoHw.Name != "RSA306B")
            {
                msg = "CmdSetTekRsaRefLevel(): command disabled";
                PrintDebug(msg);
                return -1;
            }

            // Calc total bytes to send
            byte[] b = BitConverter.GetBytes(odata.Length);

            Array.Copy(b, 0, odata, count, b.Length);
            count += b.Length;

            if (GlobalVar.UseHW)
            {
                // The double is appended only when hardware is used. Without hardware the method
                // returns 0.
                b = BitConverter.GetBytes(refLevel);
                Array.Copy(b, 0, odata, count, b.Length);
                count += b.Length;

                // The DLL must report all 12 bytes back, or the result is -1.
                ret = Octa4TekDllInterfaceClass.DecodeCmdVNALib(TEKRSA_CMD_SET_REFLEVEL, ref odata, ref loutput);
                if (ret < 0)
                {
                    msg = "CmdSetTekRsaRefLevel() failed: unknown error on dll";
                    PrintDebug(msg);
                    ret = -1;
                }
                else
                {
                    if (loutput == odata.Length)
                    {
                        msg = "CmdSetTekRsaRefLevel() OK";
                        PrintDebug(msg);
                    }
                    else
                    {
                        msg = "CmdSetTekRsaRefLevel() error: data must be " + count.ToString() + " byte length";
                        PrintDebug(msg);
                        ret = -1;
                    }
                }
            }
            return ret;
        }

        #region FIRMWARE

        /// <summary>
        /// Derives frequency and level offsets from entries whose enCalibration HwVal is 1, casting
        /// list index i to FrontEndIndex, so frontEndInfo and enCalibration must share that order.
        /// The three If1 frequency entries and the three If1 level entries overwrite rather than
        /// add, so the last enabled one in index order wins. The preamp, prefilter and attenuator
        /// level offsets add up. The method always returns true.
        /// </summary>
        bool Calibrate(ref double ofsFrequencies, ref double ofsLevels)
        {
            bool ret = true;
            double ofsLevelsTemp = 0;
            double ofsLevelTmp = 0;
            double ofsFrequenciesTmp = 0;
            for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
            {
                if (GlobalVar.FrontendWork.enCalibration[i].HwVal == 1)
                {
                    // ppmDecoder is enabled by the PLL entries and disabled by the Xosc entries,
                    // so its final state follows the last enabled If1 entry in index order.
                    switch ((FrontEndIndex)i)
                    {
                        case FrontEndIndex.If1Xosc1FreqOffset:
                            ofsFrequenciesTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            GlobalVar.CenterFreqManual.HwVal = 0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                        case FrontEndIndex.If1Xosc2FreqOffset:
                            ofsFrequenciesTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            GlobalVar.CenterFreqManual.HwVal = 0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                        case FrontEndIndex.If1PllFreqOffset:
                            ofsFrequenciesTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = true;
                            GlobalVar.CenterFreqManual.HwVal = 0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                        case FrontEndIndex.If1Xosc1LevOffset:
                            ofsLevelTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            break;
                        case FrontEndIndex.If1Xosc2LevOffset:
                            ofsLevelTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = false;
                            break;
                        case FrontEndIndex.If1PllLevOffset:
                            ofsLevelTmp = GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            ppmDecoder.Enabled = true;
                            break;
                        case FrontEndIndex.PreampOnLevOffset:
                            ofsLevelsTemp += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;
                        case FrontEndIndex.PrefilLevOffset:
                            ofsLevelsTemp += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;
                        case FrontEndIndex.AttenuatorOnLevOffset:
                            ofsLevelsTemp += GlobalVar.FrontendWork.frontEndInfo[i].Value;
                            break;
                    }
                }else
                {
                    // The frequency offset entries clear CenterFreqManual.HwVal whether they are
                    // enabled or not.
                    switch ((FrontEndIndex)i)
                    {
                        case FrontEndIndex.If1Xosc1FreqOffset:
                            GlobalVar.CenterFreqManual.HwVal =0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                        case FrontEndIndex.If1Xosc2FreqOffset:
                            GlobalVar.CenterFreqManual.HwVal = 0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                        case FrontEndIndex.If1PllFreqOffset:
                            GlobalVar.CenterFreqManual.HwVal = 0;  // @SPECIAL CASE : This parameter comes from EEPROM field
                            break;
                    }
                }

            }


            ofsFrequencies = ofsFrequenciesTmp;
            // Example: with If1PllLevOffset 1.5, PreampOnLevOffset 2.0 and AttenuatorOnLevOffset
            // -10 enabled, ofsLevels is 1.5 + 2.0 - 10 = -6.5.
            ofsLevels = ofsLevelTmp + ofsLevelsTemp;
            return ret;
        }

        /// <summary>
        /// Size of the EEPROM block is the sum of eelen over entries of defaultFrontEndTable that
        /// have eesettings. Entries without eesettings add nothing, and an empty table gives 0.
        /// </summary>
        int CalculateEEpromBytes()
        {
            int totalSize = 0;
            foreach (var item in defaultFrontEndTable)
            {
                if (item.eesettings != null)
                {
                    totalSize += item.eesettings.eelen;
                }
            }
            return totalSize;
        }

        /// <summary>
        /// Runs only on OCTA; other devices get 0 and nothing changes. Reads the whole calibration
        /// block from EEPROM in one call and spreads it over frontEndInfo. A negative read result
        /// is returned as is, leaving all values untouched.
        /// </summary>
        int InitializeFrontEndTableValues()
        {
            int r=0;

            if (GlobalVar.DeviceInfoHw.Name != "OCTA")
                return r;

            int totalBytes = CalculateEEpromBytes();

            byte[] arrEepromValues = new byte[totalBytes];

            ushort readEEpromDataLength = (ushort)arrEepromValues.Length;

            // The buffer is sized from defaultFrontEndTable while the walk below follows
            // frontEndInfo. Both must list their eesettings entries in the same order with the
            // same eelen for the offsets to line up.
            r = CmdReadDataToEEprom(16, 81, 1, 16416, ref readEEpromDataLength, ref arrEepromValues);
            PrintMainDebug("Initialize front end in normal mode, read EEPROM values", r, false);

            if (r < 0)
            {
                return r;
            }
            int arrayIndex = 0;
            for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
            {
                // Once arrayIndex reaches the end it no longer moves, so every later entry is
                // skipped and keeps its old value.
                if (arrayIndex >= arrEepromValues.Length)
                {
                    continue;
                }
                // An entry without eesettings consumes no EEPROM bytes.
                if (GlobalVar.FrontendWork.frontEndInfo[i].eesettings == null)
                {
                    continue;
                }
                if (GlobalVar.FrontendWork.frontEndInfo[i].IsFrequencyType)
                {
                    // Frequency entries are read as a 4-byte integer in Hz, while arrayIndex
                    // advances by the entry's eelen.
                    int iTmp = BitConverter.ToInt32(arrEepromValues, arrayIndex);
                    if (i == 0)
                    {
                        // At index 0, entry 0 gets the raw value in its own unit. Entry 1 gets the
                        // same raw value plus CalibrationIf2Frequency, both converted into entry
                        // 1's unit.
                        double zm_iFreqOffsetHz = GlobalVar.FormatToHz(GlobalVar.CalibrationIf2Frequency.Value, GlobalVar.CalibrationIf2Frequency.Unit);
                        GlobalVar.FrontendWork.frontEndInfo[i].Value = GlobalVar.FormatFromHz(iTmp, GlobalVar.FrontendWork.frontEndInfo[i].Unit);
                        GlobalVar.FrontendWork.frontEndInfo[1].Value = GlobalVar.FormatFromHz(iTmp, GlobalVar.FrontendWork.frontEndInfo[1].Unit) + GlobalVar.FormatFromHz(zm_iFreqOffsetHz, GlobalVar.FrontendWork.frontEndInfo[1].Unit);
                    }
                    else if(i == 1)
                    {
                        // Entry 1's own bytes do not touch its Value, which keeps what index 0
                        // set. They set ClockFrequency to the raw value plus 122880000, so a raw
                        // 500 gives 122880500.
                        ClockFrequency = iTmp + 122880000;
                    }
                    else
                    {
                        GlobalVar.FrontendWork.frontEndInfo[i].Value = GlobalVar.FormatFromHz(iTmp, GlobalVar.FrontendWork.frontEndInfo[i].Unit);
                    }
                    arrayIndex += GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eelen;
                }
                else if (GlobalVar.FrontendWork.frontEndInfo[i].IsAmplitudeType)
                {
                    float iTmp = BitConverter.ToSingle(arrEepromValues, arrayIndex);
                    // A NaN float is stored as 0, so no non-number reaches Value.
                    if (float.IsNaN(iTmp))
                        GlobalVar.FrontendWork.frontEndInfo[i].Value = (double)0;
                    else
                        GlobalVar.FrontendWork.frontEndInfo[i].Value = (double)iTmp;
                    arrayIndex += GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eelen;
                }
                else
                {
                    // Any other entry kind is forced to 0, but its bytes are still skipped so that
                    // later offsets stay aligned.
                    GlobalVar.FrontendWork.frontEndInfo[i].Value = (double)0;
                    arrayIndex += GlobalVar.FrontendWork.frontEndInfo[i].eesettings.eelen;
                }
            }
            return r;
        }

        /// <summary>
        /// Linear search of the cached frontEndCommands by control byte. Returns the index of the
        /// first match, or -1.
        /// </summary>
        int FindI2CCommand(byte control )
        {
            int found = -1;

            for ( int i=0; i < frontEndCommands.Count; i++ )
            {
                if ( frontEndCommands[i].Control == control )
                {
                    found = i;
                    break;
                }
            }

            return found;
        }
        /// <summary>
        /// Same search on a given list; a null list gives -1.
        /// </summary>
        int FindI2CCommand(List<I2CCommand> list, byte control  )
        {
            int found = -1;

            if (list == null)
                return found;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Control == control)
                {
                    found = i;
                    break;
                }
            }

            return found;
        }
        /// <summary>
        /// Builds one I2C command per distinct control byte, in order of first appearance. Every
        /// entry sharing that control is merged into it through Update, with the active flag taken
        /// from the calibration or front-end enable table; a bit is set when any active entry
        /// sets it.
        /// </summary>
        List<I2CCommand> GenerateI2Ccommands(bool isCalibration)
        {
            List<I2CCommand> l = new List<I2CCommand>();
            I2CCommand command = null;
            bool notFirst = false;
            bool update = true;
            bool bCmdActive;

            int found = -1;
            // j always indexes the last element of l, so l[j] right after an Add is the command
            // just added.
            int j = -1; // array counter

            for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
            {
                if (GlobalVar.FrontendWork.frontEndInfo[i].command == null)
                    continue;

                // This block fires on the first entry that has a command, because all earlier
                // entries have none, so either i is 0 or entry i-1 is null. The search below then
                // finds that command, so the entry is merged with Update like the rest instead of
                // being added twice.
                if ( !notFirst )
                {
                    if (i == 0)
                    {
                        j++;
                        command = new I2CCommand(GlobalVar.FrontendWork.frontEndInfo[i].command);
                        l.Add(command);
                        notFirst = true;
                    } else if ( ( i >  0 ) && ( GlobalVar.FrontendWork.frontEndInfo[i-1].command == null ))
                    {
                        j++;
                        command = new I2CCommand(GlobalVar.FrontendWork.frontEndInfo[i].command);
                        l.Add(command);
                        notFirst = true;
                    }
                }

                if (isCalibration)
                    bCmdActive = (GlobalVar.FrontendWork.enCalibration[i].HwVal == 1 ? true : false);
                else
                    bCmdActive = (GlobalVar.FrontendWork.enFrontEnd[i].HwVal == 1 ? true : false);

                // A new control byte appends a command, which keeps the list in first-appearance
                // order.
                found = FindI2CCommand(l, GlobalVar.FrontendWork.frontEndInfo[i].command.Control);
                if (found < 0)
                {
                    command = new I2CCommand(GlobalVar.FrontendWork.frontEndInfo[i].command);
                    l.Add(command);
                    j++;
                    update = l[j].Update(bCmdActive, GlobalVar.FrontendWork.frontEndInfo[i].command);
                }
                else
                {
                    update = l[found].Update(bCmdActive, GlobalVar.FrontendWork.frontEndInfo[i].command);
                }
            }
            // the active entries once more, as an entry that is off cleared the bits it shares with them
            for (int i = 0; i < GlobalVar.FrontendWork.frontEndInfo.Count; i++)
                if (GlobalVar.FrontendWork.frontEndInfo[i].command != null && (isCalibration ? GlobalVar.FrontendWork.enCalibration[i] : GlobalVar.FrontendWork.enFrontEnd[i]).HwVal == 1)
                    l[FindI2CCommand(l, GlobalVar.FrontendWork.frontEndInfo[i].command.Control)].Update(true, GlobalVar.FrontendWork.frontEndInfo[i].command);
            return l;
        }
        /// <summary>
        /// Compares freshly built commands with the cache and returns one changed flag per fresh
        /// command. An empty cache takes the fresh objects and marks all of them changed. With
        /// equal counts, positions whose control matches get their differing Data bytes copied into
        /// the cached command and are flagged; positions whose control differs stay false and are
        /// not copied. Any other count leaves the cache alone and returns all false.
        /// </summary>
        bool[] UpdateI2Ccommands(ref List<I2CCommand> commands)
        {
            bool[] found = new bool[commands.Count];

            if ( frontEndCommands.Count == 0 )
            {
                for ( int i=0; i < commands.Count; i++ )
                {
                    frontEndCommands.Add(commands[i]);
                    found[i] = true;
                }
            } else if ( frontEndCommands.Count == commands.Count )
            {
                for ( int i=0; i < commands.Count; i++ )
                {
                    found[i] = false;
                    if ( frontEndCommands[i].Control == commands[i].Control )
                    {
                        for (int j = 0; j < commands[i].Data.Length; j++)
                        {
                            if (frontEndCommands[i].Data[j] != commands[i].Data[j] )
                            {
                                found[i] = true;
                                frontEndCommands[i].Data[j] = commands[i].Data[j];
                            }
                        }
                    }
                }
            }else
            {
                // The new array is already all false; clearing it keeps the result as no change.
                Array.Clear(found, 0, found.Length);
            }
            return found;
        }

        /// <summary>
        /// Writes only the cached commands flagged as changed and stops at the first negative
        /// WriteI2C result. It then recomputes calibFreqOffset and calibLevelOffset through
        /// Calibrate or CompensateFrontEnd, even after a failed write. Returns the result of the
        /// last write attempted, or 0 if none was due.
        /// </summary>
        int SendI2Ccommands( bool isCalibration)
        {
            int r = 0;
            List<I2CCommand> n = GenerateI2Ccommands(isCalibration);
            // The cache is updated before any write, so a command whose write failed is sent again
            // only when its bytes differ from the cache on a later call.
            bool[] b = UpdateI2Ccommands(ref n);

            for (int i = 0; i < frontEndCommands.Count; i++)
            {
                if (b[i])
                {
                    r = WriteI2C(frontEndCommands[i].Control, frontEndCommands[i].Data);
                    if (r < 0)
                    {
                        break;
                    }
                }
            }
            if (isCalibration)
                Calibrate(ref calibFreqOffset, ref calibLevelOffset);
            else
                CompensateFrontEnd(ref calibFreqOffset, ref calibLevelOffset);
            return r;
        }

        /// <summary>
        /// Returns true as soon as any enCalibration entry's HwVal differs from its UiVal; an empty
        /// table gives false.
        /// </summary>
        bool CheckHwCalibrationVariables()
        {
            bool col = false;
            foreach (var item in GlobalVar.FrontendWork.enCalibration)
            {
                if (item.HwVal != item.UiVal)
                {
                    col = true;
                    break;
                }
            }
            return col;
        }

        #endregion

    }
}

/*
 * Converts a tuning table between ";"-separated text rows in TuningRows, the records in
 * GlobalVar.tuningTable.Table, an XML file, and a binary image in an external EEPROM reached
 * through GlobalVar.HwCommandIntrf. On the file path, a loader collects the text of the rowN
 * elements into TuningRows and LoadDataToGlobals parses them into records. SaveDataFromGlobals
 * turns the records back into rows, and an XmlTextWriter writes them out. The EEPROM path writes a
 * 64-byte header at address 64, then one 64-byte slot per record holding frequencies as whole Hz
 * in UInt64, and the read path decodes the same layout. TuningRows is the state the two directions
 * share, and file loaders switch the thread culture to en-US while parsing, restoring it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace MainSolution
{
    public class TuningFreqXmlfile
    {
        /// <summary>
        /// Mapping is bytexaddr:high byte address, addr:low byte address
        /// </summary>
        public const byte EEPROM_CS = 0x53;    //Chip Selection=0x53
        /// <summary>
        /// Passed unchanged as the bytexaddr argument of every EEPROM read and write.
        /// </summary>
        public const byte EEPROM_BYTEXADDR = 1;
        /// <summary>
        /// Header slot address; table rows start one row later, at 64 + 64 = 128, so bytes 0–63 are
        /// not touched here.
        /// </summary>
        public const ushort EEPROM_STARTADDR = 64;
        /// <summary>
        /// Size of the header and of each record slot, and also the line length passed to every
        /// EEPROM command.
        /// </summary>
        public const ushort EEPROM_ROW_LENGTH = 0x40;

        /// <summary>
        /// Total EEPROM size of 32 KiB; subtracting the 64 bytes below the header gives
        /// EEPROM_MAX_TABLE_SIZE = 32704.
        /// </summary>
        public const ushort EEPROM_MAX_SIZE = 32768;
        public const ushort EEPROM_MAX_TABLE_SIZE = (EEPROM_MAX_SIZE - EEPROM_STARTADDR);
        /// <summary>
        /// 32704 / 64 = 511 slots, the same limit MAX_ROWS puts on XML row element names. The
        /// header row takes one slot, so the write path lets through at most 510 records.
        /// </summary>
        public const ushort EEPROM_MAX_NROWS = 511;
        /// <summary>
        /// Loaders accept only elements named row0 to row510; savers number rows from row0 with no
        /// upper limit, so rows past row510 are written but not read back.
        /// </summary>
        public const int MAX_ROWS = 511;
        /// <summary>
        /// Columns per text row, indexed 0–11; it also bounds the field loop when decoding EEPROM
        /// records.
        /// </summary>
        public const int MAX_FIELDS = 12;
        public const ushort EEPROM_NCOLS = 11;

        /// <summary>
        /// Separator between fields in a text row; SaveDataFromGlobals also appends one after the
        /// last field.
        /// </summary>
        public const string SEPARATOR = ";";
        public const string DEFAULT_SUBFOLDER = "\\SERVICE";
        public const string DEFAULT_FILENAME = "TuningTable.xml";

        /// <summary>
        /// XML table external interface
        /// </summary>
        public TuningFreqXmlfile()
        {
            // Created here so Clear and Add work before the first load or save.
            TuningRows = new List<string>();
        }

        /// <summary>
        /// Set by the serial-number loader to the projects path plus DEFAULT_SUBFOLDER and written
        /// out as the DirPath element; loaders skip that element's text, so it is never read from
        /// the file.
        /// </summary>
        public string DirPathData { get; set; }
        public List<string> TuningRows { get; set; }

        /// <summary>
        /// Enable instrument command for writing EEPROM
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private Int32 CmdEnableEEwrite(bool flag)
        {
            // Each of the three Cmd wrappers returns -1 when no hardware interface is set; callers
            // check for a negative result.
            if (GlobalVar.HwCommandIntrf == null)
                return (-1);

            // Result of the interface call is passed through as is.
            return GlobalVar.HwCommandIntrf._cyEnCmd(flag);
        }

        /// <summary>
        /// Write to external EEPROM
        /// </summary>
        /// <param name="nbyteInLine"></param>
        /// <param name="eechipsel"></param>
        /// <param name="bytexaddr"></param>
        /// <param name="addr"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        private Int32 CmdEEpromWrite(int nbyteInLine, byte eechipsel, byte bytexaddr, UInt16 addr, byte[] payload)
        {
            if (GlobalVar.HwCommandIntrf == null)
                return (-1);

            // The payload length decides how many bytes are written at addr, whether that is 4
            // bytes or a whole table image.
            return GlobalVar.HwCommandIntrf._eeWriteCmd((Int32)nbyteInLine, eechipsel, bytexaddr, addr, payload);
        }

        /// <summary>
        /// Read from external EEPROM
        /// </summary>
        /// <param name="nbyteInLine"></param>
        /// <param name="chipsel"></param>
        /// <param name="bytexaddr"></param>
        /// <param name="addr"></param>
        /// <param name="payloadLen"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        private int CmdEEpromRead(int nbyteInLine, byte chipsel, byte bytexaddr, UInt16 addr, ref UInt16 payloadLen, ref byte[] payload)
        {
            // 0 on success, -1 when there is no interface or the interface returns no data.
            int result = (0);
            if (GlobalVar.HwCommandIntrf == null)
                return (-1);

            // The request size is taken from payload.Length, not from payloadLen.
            byte[] bytesFromEEprom_bytearray = new byte[payload.Length];

            // This replaces the array allocated above with whatever the interface returns.
            bytesFromEEprom_bytearray = GlobalVar.HwCommandIntrf._eeReadCmd((Int32)nbyteInLine, chipsel, bytexaddr, addr, (UInt16)payload.Length);

            // Copies as many bytes as were returned, so a short reply leaves the tail of payload
            // as the caller had it (callers zero it first). A reply longer than payload makes
            // Array.Copy throw, which the callers map to -4.
            if (bytesFromEEprom_bytearray != null)
                Array.Copy(bytesFromEEprom_bytearray, payload, bytesFromEEprom_bytearray.Length);
            else
                result = -1;

            return (result);
        }

        /// <summary>
        /// Force first 4 bytes values to 0xff
        /// </summary>
        /// <returns></returns>
        public Int32 ForceEEpromBytesToFF()
        {
            // Overwrites the "TAB\0" signature at address 64 with four 0xff bytes, which
            // ReadAndConvertEEpromBytesToTable then reports as -2 (no table).
            byte[] bArr4 = new byte[4];

            Array.Clear(bArr4, 0, bArr4.Length);
            // Initialize payload: EEPROM formatting
            bArr4[0] = 0xff;
            bArr4[1] = 0xff;
            bArr4[2] = 0xff;
            bArr4[3] = 0xff;

            return CmdEEpromWrite(EEPROM_ROW_LENGTH, EEPROM_CS, EEPROM_BYTEXADDR, EEPROM_STARTADDR, bArr4);
        }

        /// <summary>
        /// Write tuning table data on external EEPROM
        /// </summary>
        /// <param name="table"></param>
        /// <param name="tuningXmlFileNFiels">Number of fields per record to write</param>
        /// <returns></returns>
        public Int32 ConvertTableToEEpromBytesAndWrite(List<TuningTableRecord> table, Int32 tuningXmlFileNFiels)
        {
            // 64-byte header slot; zeroed so bytes 16–63 stay 0 after the four 4-byte header
            // fields are filled.
            byte[] btchBuffer = new byte[EEPROM_ROW_LENGTH];
            Array.Clear(btchBuffer, 0, btchBuffer.Length);

            Int32 i = 0, num_rows, rwidx = 0, addr = 0, buflen, eepmapitemsCount;
            byte[] btchHeader;

            try
            {
                //header of 64 bytes, mapping is:
                btchBuffer[0] = 0x54;    //mapping is "TAB" plus a zero byte in the first 4 bytes for EEPROM formatting
                btchBuffer[1] = 0x41;
                btchBuffer[2] = 0x42;
                btchBuffer[3] = 0x00;
                //Global table format
                addr = 4;   //fourth byte

                // Header field at bytes 4–7 is the format value 8, in BitConverter's machine byte
                // order; the read path decodes with BitConverter too.
                byte[] newbytes = BitConverter.GetBytes(8); //mapping is fifth to eighth byte
                Array.Copy(newbytes, 0, btchBuffer, addr, newbytes.Length);
                addr += 4;  //next 4 bytes

                //Calculate the number of lines to use per chunck, which limits their size with the external EEPROM size
                num_rows = (table.Count * EEPROM_ROW_LENGTH) >= (EEPROM_MAX_TABLE_SIZE - EEPROM_ROW_LENGTH) ? (Int32)((EEPROM_MAX_TABLE_SIZE - EEPROM_ROW_LENGTH) / EEPROM_ROW_LENGTH) : table.Count;

                // Bytes 8–11 hold the stored row count, which the read path uses as its loop
                // bound.
                newbytes = BitConverter.GetBytes(num_rows); //mapping is number of rows, to 4 bytes, for C# type int
                Array.Copy(newbytes, 0, btchBuffer, addr, newbytes.Length);
                addr += 4;  //next 4 bytes

                // Bytes 12–15 hold the slot width, 64, which the read path uses as the stride
                // between records.
                eepmapitemsCount = EEPROM_ROW_LENGTH;      //64 bytes per row
                newbytes = BitConverter.GetBytes(eepmapitemsCount);
                Array.Copy(newbytes, 0, btchBuffer, addr, newbytes.Length);
                addr += 4;  //next 4 bytes

                // The header is written before any rows, and a failure here returns before the
                // table is touched.
                Int32 writeResult = CmdEEpromWrite(EEPROM_ROW_LENGTH, EEPROM_CS, EEPROM_BYTEXADDR, EEPROM_STARTADDR, btchBuffer);
                if (writeResult < 0)
                    return (writeResult);

                // One 64-byte slot per record. At most 510 * 64 = 32640 bytes, which still fits
                // the UInt16 length the read path uses.
                buflen = eepmapitemsCount * num_rows;
                // For 100 records the image is 100 * 64 = 6400 bytes, written in one call below.
                btchHeader = new byte[buflen];
                Array.Clear(btchHeader, 0, btchHeader.Length);

                addr = 0;
                // loop to fill chunk table row-by-row
                for (i = 0; i < table.Count; i++)
                {
                    // Records beyond num_rows, i.e. past the 510th, are dropped.
                    if (i >= num_rows)  //dimension test
                        break;

                    int recordvalue = 0;
                    // Each record starts at the beginning of its own 64-byte slot, whatever the
                    // previous record used.
                    rwidx = i * eepmapitemsCount;   //records being written by rowid

                    // Fields with index ≥ tuningXmlFileNFiels are not written and their bytes stay
                    // zero. With all 12 fields the slot layout is: bytes 0, 1 and 2 hold flags and
                    // mode, CFStart is at 3, CFStop at 11, SwapIQ at 19, SignOL1 at 20, IF1 at 21,
                    // SignOL2 at 29, OLF2 at 30 and IF2 at 38. That uses 46 of the 64 bytes, so
                    // the 64-byte check below does not end the loop for a full record.
                    for (Int32 j = 0; j < tuningXmlFileNFiels; j++)
                    {
                        if (recordvalue == eepmapitemsCount)    //dimension test (64 bytes)
                            break;

                        switch (j)
                        {
                            case 0:
                                // Stored byte is the inverse of IsOL1fixed: 1 becomes 0 and
                                // anything else becomes 1. The read path maps 0x01 back to 0.
                                int IsOL1fixed = (table[i].IsOL1fixed == 1 ? 0 : 1);    //OL1 Control in EEPROM: PLL=1, FIXED=0

                                btchHeader[rwidx] = (Byte)(IsOL1fixed);
                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 1:
                                btchHeader[rwidx] = (Byte)(table[i].IsOL2input);
                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 2:
                                // The OL1mode text is turned into its enum value, and that value
                                // is stored as a single byte.
                                PLLModeString pll = new PLLModeString();
                                pll.Set(table[i].OL1mode);

                                btchHeader[rwidx] = (Byte)((int)pll.Mode); //PLL mode
                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            //index 3 is not considered as we want to store the data only in Hz
                            case 4:
                                // The value is converted to Hz using the record's Unit, then
                                // rounded to the nearest whole Hz by adding 0.5 and flooring. For
                                // example, 99.6 Hz is stored as 100. The result is stored as 8
                                // bytes.
                                newbytes = BitConverter.GetBytes((UInt64)Math.Floor(GlobalVar.FormatToHz(table[i].CFStart, table[i].Unit) + 0.5));
                                Array.Copy(newbytes, 0, btchHeader, rwidx, newbytes.Length);
                                rwidx += newbytes.Length;
                                recordvalue += newbytes.Length;
                                break;
                            case 5:
                                newbytes = BitConverter.GetBytes((UInt64)Math.Floor(GlobalVar.FormatToHz(table[i].CFStop, table[i].Unit) + 0.5));
                                Array.Copy(newbytes, 0, btchHeader, rwidx, newbytes.Length);
                                rwidx += newbytes.Length;
                                recordvalue += newbytes.Length;
                                break;
                            case 6:
                                // Stored as a single byte; the read path copies it back unchanged.
                                btchHeader[rwidx] = (Byte)(table[i].SwapIQ);
                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 7:
                                //Convert sign into byte +1 = 1, -1 = 0xff
                                btchHeader[rwidx] = (Byte)(table[i].SignOL1);

                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 8:
                                newbytes = BitConverter.GetBytes((UInt64)Math.Floor(GlobalVar.FormatToHz(table[i].IF1, table[i].Unit) + 0.5));
                                Array.Copy(newbytes, 0, btchHeader, rwidx, newbytes.Length);
                                rwidx += newbytes.Length;
                                recordvalue += newbytes.Length;
                                break;
                            case 9:
                                //Convert sign into byte +1 = 1, -1 = 0xff
                                btchHeader[rwidx] = (Byte)(table[i].SignOL2);

                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 10:
                                newbytes = BitConverter.GetBytes((UInt64)Math.Floor(GlobalVar.FormatToHz(table[i].OLF2, table[i].Unit) + 0.5));
                                Array.Copy(newbytes, 0, btchHeader, rwidx, newbytes.Length);
                                rwidx += newbytes.Length;
                                recordvalue += newbytes.Length;
                                break;
                            case 11:
                                newbytes = BitConverter.GetBytes((UInt64)Math.Floor(GlobalVar.FormatToHz(table[i].IF2, table[i].Unit) + 0.5));
                                Array.Copy(newbytes, 0, btchHeader, rwidx, newbytes.Length);
                                rwidx += newbytes.Length;
                                recordvalue += newbytes.Length;
                                break;
                        } // end switch  
                    } //end for j
                } //end for i

                //Write table rows right after the header
                addr = EEPROM_STARTADDR + EEPROM_ROW_LENGTH;
                writeResult = CmdEEpromWrite(EEPROM_ROW_LENGTH, EEPROM_CS, EEPROM_BYTEXADDR, (ushort)addr, btchHeader);
                if (writeResult < 0)
                    return (writeResult);
                // Issued only after both the header and the table writes have returned
                // non-negative.
                CmdEnableEEwrite(true);
            }
            catch (Exception)
            {
                // Any exception, for example a null table or a null record, becomes -4.
                return (Int32)(-4);
            }

            return (0);
        }

        /// <summary>
        /// Load tuning table data from external EEPROM
        /// </summary>
        /// <param name="tuningXmlFileNFiels"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public Int32 ReadAndConvertEEpromBytesToTable(Int32 tuningXmlFileNFiels, ref List<TuningTableRecord> table)
        {
            // The caller's list is replaced at once. It stays empty for results -1 to -3, and for
            // -4 it keeps the records added before the exception.
            table = new List<TuningTableRecord>();

            try
            {
                // read header from EEPROM
                UInt16 bytesToRead = (UInt16)EEPROM_ROW_LENGTH;
                byte[] bvalue = new byte[bytesToRead];
                Array.Clear(bvalue, 0, bvalue.Length);
                // The first 64 bytes at address 64 are read: signature, format, row count and slot
                // width.
                Int32 readEEpromResult = CmdEEpromRead(EEPROM_ROW_LENGTH, EEPROM_CS, EEPROM_BYTEXADDR, EEPROM_STARTADDR, ref bytesToRead, ref bvalue);
                if (readEEpromResult < 0)
                    return (readEEpromResult);

                // Four 0xff bytes mark an erased area or one cleared by ForceEEpromBytesToFF.
                if (bvalue[0] == 0xff && bvalue[1] == 0xff && bvalue[2] == 0xff && bvalue[3] == 0xff)
                    //Case 1: false, table does not exist
                    return (-2);

                // Any other first four bytes that are not "TAB\0" are rejected as not being a
                // table.
                if (bvalue[0] != 0x54 || bvalue[1] != 0x41 || bvalue[2] != 0x42 || bvalue[3] != 0x00)
                    //Case 2: false, table does not exist
                    return (-3);

                // Loop to fill match records structure from external EEPROM
                Int32 rwidx, coupleTableItemsCount, couple_table_max_rows, i;
                rwidx = 4;
                // Tuning couple table header:
                //[format] (4 bytes)
                //[max rows of table] (4 bytes)
                //[bytes per row] (4 bytes)

                coupleTableItemsCount = BitConverter.ToInt32(bvalue, rwidx);
                rwidx += 4;
                couple_table_max_rows = BitConverter.ToInt32(bvalue, rwidx);
                rwidx += 4;
                Int32 mapitemscount = BitConverter.ToInt32(bvalue, rwidx);
                rwidx += 4;

                // read table from EEPROM
                UInt16 bytesToReadTable = (UInt16)(mapitemscount * couple_table_max_rows);
                byte[] bvalueTable = new byte[bytesToReadTable];
                Array.Clear(bvalueTable, 0, bvalueTable.Length);
                // 64 (header length) + 64 = 128, the same address the write path uses for rows.
                Int32 mapstartaddr = bvalue.Length + EEPROM_ROW_LENGTH;

                readEEpromResult = CmdEEpromRead(EEPROM_ROW_LENGTH, EEPROM_CS, EEPROM_BYTEXADDR, (ushort)mapstartaddr, ref bytesToReadTable, ref bvalueTable);
                if (readEEpromResult < 0)
                    return (readEEpromResult);

                rwidx = 0;     //table buffer starts already from map

                UInt64 ui64;

                // A record is built for every slot counted in the header, including slots whose
                // unwritten bytes are zero.
                for (i = 0; i < couple_table_max_rows; i++)
                {
                    TuningTableRecord rec = new TuningTableRecord(); //initialize a new record at every row

                    int recordvalue = 0;
                    rwidx = i * mapitemscount;

                    // Decoding uses MAX_FIELDS, so it reads the full 12-field layout regardless of
                    // tuningXmlFileNFiels. Index 3 (Unit) has no case because units are not
                    // stored.
                    for (int j = 0; j < MAX_FIELDS; j++)
                    {
                        if (recordvalue == mapitemscount)    //dimension test (64 bytes)
                            break;

                        switch (j)  //picking data in this sequence
                        {
                            case 0: //OL1 control: PLL=1, Fixed=0
                                int ol1ctrl = bvalueTable[rwidx];
                                rwidx++;

                                // Inverse of the write mapping: a stored 1 means IsOL1fixed = 0,
                                // and any other byte means 1.
                                if (ol1ctrl == 0x01)
                                    rec.IsOL1fixed = 0;
                                else
                                    rec.IsOL1fixed = 1;
                                recordvalue++;
                                break;
                            case 1: // OL2 input
                                int inpinextol_1 = bvalueTable[rwidx];
                                rwidx++;

                                // Only 0x01 counts as set; every other byte gives 0.
                                rec.IsOL2input = (inpinextol_1 == 0x01 ? 1 : 0);
                                recordvalue++;
                                break;
                            case 2: // PLL mode
                                // The byte is cast straight to pllMode and turned back into its
                                // text form.
                                PLLModeString pll = new PLLModeString((pllMode)bvalueTable[rwidx]);
                                rec.OL1mode = pll.Get();
                                rwidx++;
                                recordvalue++;
                                break;
                            case 4:
                                /*****************************CFStart***********************************/
                                ui64 = BitConverter.ToUInt64(bvalueTable, rwidx);
                                rwidx += 4;
                                rwidx += 4;
                                rec.CFStart = GlobalVar.FormatFromHz(ui64, rec.Unit);
                                recordvalue += 4;
                                recordvalue += 4;
                                break;
                            case 5:
                                /*****************************CFStop***********************************/
                                ui64 = BitConverter.ToUInt64(bvalueTable, rwidx);
                                rwidx += 4;
                                rwidx += 4;
                                rec.CFStop = GlobalVar.FormatFromHz(ui64, rec.Unit);

                                recordvalue += 4;
                                recordvalue += 4;
                                break;
                            case 6:
                                rec.SwapIQ = bvalueTable[rwidx];
                                rwidx += 1;
                                recordvalue += 1;
                                break;
                            case 7:
                                // 0xff decodes as -1; any other byte, including 0 from an
                                // unwritten slot, decodes as +1.
                                rec.SignOL1 = (bvalueTable[rwidx] == 0xff ? -1 : 1);
                                rwidx++;
                                recordvalue++;
                                break;
                            case 8:
                                ui64 = BitConverter.ToUInt64(bvalueTable, rwidx);
                                rwidx += 4;
                                rwidx += 4;
                                rec.IF1 = GlobalVar.FormatFromHz(ui64, rec.Unit);

                                recordvalue += 4;
                                recordvalue += 4;
                                break;
                            case 9:
                                rec.SignOL2 = (bvalueTable[rwidx] == 0xff ? -1 : 1);
                                rwidx++;
                                recordvalue++;
                                break;
                            case 10:
                                ui64 = BitConverter.ToUInt64(bvalueTable, rwidx);
                                rwidx += 4;
                                rwidx += 4;
                                rec.OLF2 = GlobalVar.FormatFromHz(ui64, rec.Unit);

                                recordvalue += 4;
                                recordvalue += 4;
                                break;
                            case 11:
                                ui64 = BitConverter.ToUInt64(bvalueTable, rwidx);
                                rwidx += 4;
                                rwidx += 4;
                                rec.IF2 = GlobalVar.FormatFromHz(ui64, rec.Unit);
                                recordvalue += 4;
                                recordvalue += 4;
                                break;
                        } // end Switch
                    }
                    table.Add(rec); //tuning table record ready to be added in table[i]
                } //i loop
            }
            catch (Exception)
            {
                return (-4);
            }
            return (0);
        }

        /// <summary>
        /// Loading globals with valid fields
        /// </summary>
        public void LoadDataToGlobals()
        {
            // Existing records are discarded; the table is rebuilt only from TuningRows.
            GlobalVar.tuningTable.Table.Clear();

            foreach (string rr in TuningRows)
            {
                TuningTableRecord rec = new TuningTableRecord();
                // Each row becomes one record; fields that are missing or non-numeric keep the
                // TuningTableRecord defaults.
                List<string> Dataidx = GlobalVar.MakeLineList(rr, SEPARATOR); //splits the line items in a list of strings

                string temp = "";
                int len;
                double x;

                // Items past the twelfth are ignored, so a row may carry extra items after the
                // last field.
                len = Dataidx.Count > MAX_FIELDS ? MAX_FIELDS : Dataidx.Count;

                for (int j = 0; j < len; j++)
                {
                    switch (j)
                    {
                        case 0:
                            // In this switch, continue moves on to the next field, leaving this
                            // record property at its default.
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;
                            // The file stores 1 for PLL, so 1 becomes IsOL1fixed = 0 and any other
                            // number becomes 1. This mirrors SaveDataFromGlobals. A value
                            // Convert.ToInt32 cannot parse throws out of this method.
                            int IsOL1fixed = Convert.ToInt32(temp) == 1 ? 0 : 1; //file stores OL1 PLL = 1
                            rec.IsOL1fixed = IsOL1fixed;
                            break;
                        case 1:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;
                            // Only 1 counts as an input; any other number gives 0.
                            int IsOL2input = Convert.ToInt32(temp) == 1 ? 1 : 0;
                            rec.IsOL2input = IsOL2input;
                            break;
                        case 2:
                            PLLModeString pll = new PLLModeString();
                            // No numeric check here: the text goes through PLLModeString and is
                            // normalised by Get.
                            pll.Set(Dataidx[j]);
                            rec.OL1mode = pll.Get();
                            break;
                        case 3:
                            // Stored as written; the frequency columns are taken to be in this
                            // unit.
                            rec.Unit = Dataidx[j];
                            break;
                        case 4:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            // The value is parsed and then round-tripped through a string under
                            // the current thread culture. The loaders in this class set that
                            // culture to en-US before calling.
                            x = Convert.ToDouble(temp);
                            double.TryParse(x.ToString(), out x);
                            rec.CFStart = x;
                            break;
                        case 5:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            x = Convert.ToDouble(temp);
                            double.TryParse(x.ToString(), out x);
                            rec.CFStop = x;
                            break;
                        case 6:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            rec.SwapIQ = Convert.ToInt32(temp);
                            break;
                        case 7:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            rec.SignOL1 = Convert.ToInt32(temp);
                            break;
                        case 8:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            x = Convert.ToDouble(temp);
                            double.TryParse(x.ToString(), out x);
                            rec.IF1 = x;
                            break;
                        case 9:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            rec.SignOL2 = Convert.ToInt32(temp);
                            break;
                        case 10:
                            if (!GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                                continue;

                            x = Convert.ToDouble(temp);
                            double.TryParse(x.ToString(), out x);
                            rec.OLF2 = x;
                            break;
                        case 11:
                            // Same skip rule as the other numeric fields, written as an if because
                            // this is the last field.
                            if (GlobalVar.ExtractNumFromString(Dataidx[j], out temp))
                            {
                                x = Convert.ToDouble(temp);
                                double.TryParse(x.ToString(), out x);
                                rec.IF2 = x;
                            }
                            break;
                    } // end Switch
                } // end For j

                GlobalVar.tuningTable.Table.Add(rec);
            } // end Foreach

            //Check that the default entry exists, if not add it on last line
            TuningTableRecord last = new TuningTableRecord();
            if (GlobalVar.tuningTable.FindRow(last) < 0)
                GlobalVar.tuningTable.Table.Add(last);
        }

        /// <summary>
        /// Saving globals in output format input
        /// </summary>
        public void SaveDataFromGlobals()
        {
            // TuningRows is rebuilt from the global records; any rows already in it are lost.
            TuningRows.Clear();
            string sep = SEPARATOR;

            foreach (TuningTableRecord rec in GlobalVar.tuningTable.Table)
            {
                // Twelve fields in the column order shown by CreateXmlComment, each followed by
                // ";". For example, a record starts "1;0;..." when IsOL1fixed is 0 and IsOL2input
                // is 0.
                string str = "";

                for (int j = 0; j < MAX_FIELDS; j++)
                {
                    switch (j)
                    {
                        case 0:
                            // Inverted so the file holds 1 for PLL; LoadDataToGlobals inverts it
                            // back.
                            int IsOL1fixed = (rec.IsOL1fixed == 1 ? 0 : 1);
                            str = str + IsOL1fixed.ToString() + sep; //file stores OL1 PLL = 1
                            break;
                        case 1:
                            str = str + rec.IsOL2input.ToString() + sep;
                            break;
                        case 2:
                            str = str + rec.OL1mode + sep;
                            break;
                        case 3:
                            str = str + rec.Unit + sep;
                            break;
                        case 4:
                            // Frequencies use the record's own format string, under whatever
                            // culture is current when this runs.
                            str = str + rec.CFStart.ToString(rec.Format) + sep;
                            break;
                        case 5:
                            str = str + rec.CFStop.ToString(rec.Format) + sep;
                            break;
                        case 6:
                            str = str + rec.SwapIQ.ToString() + sep;
                            break;
                        case 7:
                            str = str + rec.SignOL1.ToString() + sep;
                            break;
                        case 8:
                            str = str + rec.IF1.ToString(rec.Format) + sep;
                            break;
                        case 9:
                            str = str + rec.SignOL2.ToString() + sep;
                            break;
                        case 10:
                            str = str + rec.OLF2.ToString(rec.Format) + sep;
                            break;
                        case 11:
                            str = str + rec.IF2.ToString(rec.Format) + sep;
                            break;
                    } // end Switch
                }  // end For j
                TuningRows.Add(str);
            } // end Foreach
        }

        /// <summary>
        /// Produces one text row from a default TuningTableRecord, in the same format as
        /// SaveDataFromGlobals. It is used by the load-failure path to seed the file.
        /// </summary>
        private void DefaultData()
        {
            // This fills GlobalVar.tuningXml's list, which SaveTuningTableToFile(true) writes out
            // when GlobalVar.tuningXml is this same object.
            GlobalVar.tuningXml.TuningRows.Clear();
            string sep = SEPARATOR;
            string str = "";
            TuningTableRecord rec = new TuningTableRecord();

            for (int j = 0; j < MAX_FIELDS; j++)
            {
                switch (j)
                {
                    case 0:
                        int IsOL1fixed = (rec.IsOL1fixed == 1 ? 0 : 1);
                        str = str + IsOL1fixed.ToString() + sep; //file stores OL1 PLL = 1
                        break;
                    case 1:
                        str = str + rec.IsOL2input.ToString() + sep;
                        break;
                    case 2:
                        str = str + rec.OL1mode + sep;
                        break;
                    case 3:
                        str = str + rec.Unit + sep;
                        break;
                    case 4:
                        str = str + rec.CFStart.ToString(rec.Format) + sep;
                        break;
                    case 5:
                        str = str + rec.CFStop.ToString(rec.Format) + sep;
                        break;
                    case 6:
                        str = str + rec.SwapIQ.ToString() + sep;
                        break;
                    case 7:
                        str = str + rec.SignOL1.ToString() + sep;
                        break;
                    case 8:
                        str = str + rec.IF1.ToString(rec.Format) + sep;
                        break;
                    case 9:
                        str = str + rec.SignOL2.ToString() + sep;
                        break;
                    case 10:
                        str = str + rec.OLF2.ToString(rec.Format) + sep;
                        break;
                    case 11:
                        str = str + rec.IF2.ToString(rec.Format) + sep;
                        break;
                } // end Switch
            }  // end For j
            GlobalVar.tuningXml.TuningRows.Add(str);
        }

        /// <summary>
        /// Builds a header naming the twelve columns in file order, written into the XML as a
        /// comment so the file shows what each ";" field holds.
        /// </summary>
        public string CreateXmlComment()
        {
            string s = "<rowx>";
            string delim = ";";

            for (int j = 0; j < MAX_FIELDS; j++)
            {
                switch (j)
                {
                    case 0:
                        // Column 0 is labelled as the PLL flag because the file stores the inverse
                        // of IsOL1fixed.
                        s = s + "IsOL1pll" + delim;
                        break;
                    case 1:
                        s = s + "IsOL2input" + delim;
                        break;
                    case 2:
                        s = s + "OL1mode" + delim;
                        break;
                    case 3:
                        s = s + "Unit" + delim;
                        break;
                    case 4:
                        s = s + "CFStart" + delim;
                        break;
                    case 5:
                        s = s + "CFStop" + delim;
                        break;
                    case 6:
                        s = s + "SwapIQ" + delim;
                        break;
                    case 7:
                        s = s + "OLsign1" + delim;
                        break;
                    case 8:
                        s = s + "IF1" + delim;
                        break;
                    case 9:
                        s = s + "OLsign2" + delim;
                        break;
                    case 10:
                        s = s + "OLF2" + delim;
                        break;
                    case 11:
                        s = s + "IF2" + delim;
                        break;
                }
            }
            s = s + "</rowx>";
            return (s);
        }

        /// <summary>
        /// For global access the above xml file
        /// </summary>
        public void LoadTuningTableFromFile(bool SaveOnLoadException, bool DefaultFlg)
        {
            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            // en-US makes numbers parse and print with "." as the decimal separator, whatever the
            // user's locale. The original culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

            // Both the records and the rows are cleared first, so a failed load leaves them empty
            // or partly filled.
            GlobalVar.tuningTable.Table.Clear();
            TuningRows.Clear();
            DirPathData = GlobalVar.default_ProjectsPath + DEFAULT_SUBFOLDER;

            string elem = "";
            XmlTextReader reader = null;
            try
            {
                // The file is specific to each instrument: <projects path>\SERVICE\<serial
                // number>_TuningTable.xml.
                reader = new XmlTextReader(GlobalVar.default_ProjectsPath + "\\SERVICE\\" + GlobalVar.serialNumber + "_TuningTable.xml");
                // With no resolver, the reader does not fetch external DTDs or entities.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // The last element name seen decides what the next text node belongs
                            // to.
                            elem = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            // Text inside DirPath is skipped; DirPathData keeps the value set
                            // above.
                            if (elem.Equals("DirPath"))
                                break;

                            // Text is kept only when the current element is named row0 to row510.
                            // Rows are appended in document order, not by the number in their
                            // names.
                            for (int j = 0; j < MAX_ROWS; j++)
                            {
                                string s = "row" + j.ToString();
                                if (elem.Equals(s))
                                {
                                    TuningRows.Add(reader.Value);
                                    break;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // After a closing tag, elem holds that tag's name, so text that
                            // follows is not taken as a row.
                            elem = reader.Name;
                            break;
                    }
                }
                reader.Close();

                // This runs only after the whole file has been read; a parse error in a row lands
                // in the catch below.
                LoadDataToGlobals();
            }
            catch (Exception exc)
            {
                if (SaveOnLoadException)
                {
                    // When DefaultFlg is set, the rows are replaced by one default row before
                    // saving.
                    if (DefaultFlg) DefaultData();
                    if (reader != null) reader.Close();

                    // Passing true skips SaveDataFromGlobals and the culture switch (culture is
                    // already en-US here), so the current TuningRows are written as they are.
                    SaveTuningTableToFile(true);    // save current rows to the xml file
                    // The reload passes false, so a second failure shows a message instead of
                    // trying to save and reload again.
                    LoadTuningTableFromFile(false, false);
                }
                else
                {
                    MessageBox.Show("LoadTuningTableFromFile\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
                // Runs after the recursive reload too; that call restores en-US and this one
                // restores the caller's culture.
                if (reader != null) reader.Dispose();
            }
        }

        /// <summary>
        /// For global access the above xml file
        /// </summary>
        public void SaveTuningTableToFile(bool DefaultOnLoadException)
        {
            XmlTextWriter textWriter = null;

            CultureInfo current = null;
            // When true, the caller (the failed-load path) has already set en-US, and TuningRows
            // is written without being rebuilt from the records.
            if (!DefaultOnLoadException)
            {
                current = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
            }

            try
            {
                if (!DefaultOnLoadException) SaveDataFromGlobals();

                string path = GlobalVar.default_ProjectsPath + DEFAULT_SUBFOLDER;

                // The SERVICE folder is created if it is missing, so the first save on a new
                // installation does not fail.
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                path = GlobalVar.default_ProjectsPath + "\\SERVICE\\" + GlobalVar.serialNumber + "_TuningTable.xml";

                textWriter = new XmlTextWriter(path, Encoding.UTF8);
                textWriter.Formatting = Formatting.Indented;

                textWriter.WriteStartDocument();
                textWriter.WriteStartElement("TABLE");
                textWriter.WriteWhitespace("\n ");

                // The DirPath element is written but ignored by the loaders.
                textWriter.WriteElementString("DirPath", DirPathData);

                textWriter.WriteWhitespace("\n ");
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteComment(CreateXmlComment());
                textWriter.WriteWhitespace("\n ");

                // Rows are named row0, row1, … in list order, which is the name pattern and order
                // the loaders read back.
                for (int j = 0; j < TuningRows.Count; j++)
                {
                    string s = "row" + j.ToString();
                    textWriter.WriteElementString(s, TuningRows[j]);
                    textWriter.WriteWhitespace("\n ");
                }

                textWriter.WriteEndElement();

                textWriter.WriteWhitespace("\n ");
                textWriter.WriteEndDocument();
                textWriter.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show("SaveTuningTableToFile\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // current is only captured when the culture was switched, so it is only restored
                // in that case.
                if (!DefaultOnLoadException) Thread.CurrentThread.CurrentCulture = current;
                if (textWriter != null) textWriter.Dispose();
            }
        }

        /// <summary>
        /// For default tuningtable.xml and simulation files
        /// </summary>
        public void LoadTuningTableFromFile(string filename)
        {
            // Rows are cleared on GlobalVar.tuningXml but appended to this instance's TuningRows.
            // The two are the same list when GlobalVar.tuningXml is this object.
            GlobalVar.tuningXml.TuningRows.Clear();

            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            // Same culture handling as the serial-number loader, but with no save-and-retry: any
            // failure only shows a message.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

            string elem = "";
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(filename);
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            elem = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            if (elem.Equals("DirPath"))
                                break;

                            // Same row-name rule: only row0 to row510 are kept, in document order.
                            for (int j = 0; j < MAX_ROWS; j++)
                            {
                                string s = "row" + j.ToString();
                                if (elem.Equals(s))
                                {
                                    TuningRows.Add(reader.Value);
                                    break;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            elem = reader.Name;
                            break;
                    }
                }
                reader.Close();

                // LoadDataToGlobals clears and refills GlobalVar.tuningTable.Table from the rows
                // just read.
                LoadDataToGlobals();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "LoadTuningTableFromFile");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
                if (reader != null) reader.Dispose();
            }
        }

        /// <summary>
        /// For default tuningtable.xml and simulation files
        /// </summary>
        public void SaveTuningTableToFile(string filename, bool convertCultureInfo)
        {
            XmlTextWriter textWriter = null;

            CultureInfo current = null;
            // When false, numbers are formatted in the caller's current culture.
            if (convertCultureInfo)
            {
                current = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
            }

            try
            {
                // Unlike the bool-only overload, this always rebuilds TuningRows from the global
                // records before writing.
                SaveDataFromGlobals();

                // Unlike the serial-number save, the target folder is not created, so a missing
                // folder ends in the catch below.
                textWriter = new XmlTextWriter(filename, Encoding.UTF8);
                textWriter.Formatting = Formatting.Indented;

                textWriter.WriteStartDocument();
                textWriter.WriteStartElement("TABLE");
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteElementString("DirPath", DirPathData);
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteComment(CreateXmlComment());
                textWriter.WriteWhitespace("\n ");

                // Rows are written as row0, row1, …, matching the names the loaders accept up to
                // row510.
                for (int j = 0; j < TuningRows.Count; j++)
                {
                    string s = "row" + j.ToString();
                    textWriter.WriteElementString(s, TuningRows[j]);
                    textWriter.WriteWhitespace("\n ");
                }

                textWriter.WriteEndElement();
                textWriter.WriteWhitespace("\n ");
                textWriter.WriteEndDocument();
                textWriter.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "SaveTuningTableToFile");
            }
            finally
            {
                // Restores the culture only if it was switched above; otherwise current is null
                // and is not used.
                if (convertCultureInfo) Thread.CurrentThread.CurrentCulture = current;
                if (textWriter != null) textWriter.Dispose();
            }
        }
    }

}

/*
 * Builds binary command frames for the LorneVanDllInterface DecodeCmdVNALib call and parses the
 * replies. The commands cover GPS text, I2C and EEPROM transfers, control requests, spectrum,
 * constellation and TETRA statistics and decode data; two helpers pack and unpack front-end
 * settings for recordings. Most methods lay out fields with BitConverter in host byte order, often
 * behind a 4-byte total-length field, and pass the buffer and a byte count by ref; the reply is
 * read back from that same variable. Results are 0 for success and -1 for a DLL failure or bad
 * input, and some methods return -2 for a length or count mismatch. Most hardware calls do nothing
 * and return 0 when GlobalVar.UseHW is false, and ServiceMode adds hex dumps through AppendDebug
 * and PrintDebug.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Text;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Media;
using DataAccessLayer;
using BusinessEntityLayer;
using MainSolution;


namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Read Gps Data
        /// </summary>
        private int CmdReadGpsData(ref string gpsh)
        {
            // Returns -1 only when the DLL call fails. No GPS data, or UseHW off, still returns 0,
            // and in both of those cases gpsh is left unchanged.
            Int32 retVal = 0;

            // One buffer holds both the request and the reply: 8*65+4 = 524 bytes, whose first 4
            // bytes carry the requested reply size of 520.
            Byte[] tx_buff = new Byte[8 * 65 + 4];
            Int32 di = 0;

            // rx. buffer 4 + 4 +...
            Int32 rx_tot_bytes = 8 * 65;
            Int32 dbytes = 0;

            string hs = "";

            if (GlobalVar.UseHW == true)
            {
                // After this copy di is 4, the offset where the reply's status byte is read later.
                Byte[] pd = BitConverter.GetBytes(rx_tot_bytes);
                Array.Copy(pd, 0, tx_buff, di, pd.Length); di += pd.Length;
                
                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if(LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_GPS_INFO, ref tx_buff, ref dbytes) < 0)
                {
                    msg = "CmdReadGpsData() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                // dbytes is the reply length reported by the DLL. A reply that does not reach past
                // the 4-byte size field has no status byte or text, so it is reported as no GPS
                // data.
                if (dbytes > di)
                {
                    rx_tot_bytes = BitConverter.ToInt32(tx_buff, 0);
                    // Bit 0 of the status byte flags a send error. Overload_Flag keeps bit 2
                    // unshifted, so it holds 0 or 4, not 0 or 1.
                    byte mpps = (byte)(tx_buff[di] & 0x01);
                    GlobalVar.Overload_Flag = (byte)(tx_buff[di] & 0x04);
                    //se mpps == 1 -> errore di spedizione verso server incrementa GlobalVar.CounterFifoFull
                    if ((mpps == 1) && (GlobalVar.DebugFifoFull == true))
                    {
                        // The counter only grows while GlobalVar.DebugFifoFull is set, and it
                        // wraps back to 0 when it reaches the limit tested below.
                        GlobalVar.CounterFifoFull++;
                        if (GlobalVar.CounterFifoFull == 0x1000000000000000)
                        {
                            GlobalVar.CounterFifoFull = 0;
                        }
                    }

                    //recupera la stringa
                    Byte[] data = new byte[dbytes - di - 1];
                    // The text starts after the status byte and runs for dbytes - 5 bytes; for
                    // dbytes = 100 that is 95 ASCII characters taken from offset 5.
                    Array.Copy(tx_buff, di + 1, data, 0, data.Length);
                    hs = Encoding.ASCII.GetString(data);

                    // The first 11 characters are the header; the
                    // rest is NMEA-style text split on '\n'. A reply shorter than 11 characters
                    // throws here.
                    string st_header = hs.Substring(0, 11);
                    string st_received = hs.Substring(11);
                    // The header works as a change marker. When it equals the value passed in,
                    // nothing is decoded; on a change, gpsh is updated through ref before the
                    // sentences are processed, so the caller must keep gpsh between calls.
                    if(gpsh != st_header)
                    {
                        gpsh = st_header;


                        // Empty pieces, such as the one after a trailing '\n', are also handed to
                        // DecodeSentence.
                        string[] stokens = st_received.Split('\n');
                        for (int j = 0; j < stokens.Length; j++)
                        {
                            DecodeSentence(stokens[j]);
                        }

                    }

                }
                else
                {

                    msg = "CmdReadGpsData(): No Gps infos available";
                    PrintDebug(msg);
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }
        /// <summary>
        /// Write I2C
        /// </summary>
        private int WriteI2C(byte control, Byte[] payload)
        {
            // Frames one I2C write as a 4-byte total length, the control byte, a 2-byte payload
            // length and the payload, then requires the DLL to report exactly that many bytes
            // moved. Returns -1 for an empty payload, a DLL failure or a short transfer; with
            // UseHW off nothing is sent and 0 is returned.
            Int32 retVal = 0;

            UInt16 tx_len = 0;

            // The 7 header bytes are 4 for the length, 1 for control and 2 for the payload length;
            // a 3-byte payload makes a 10-byte buffer whose length field is 10.
            Byte[] wr_buff = new Byte[7 + payload.Length];
            Int32 di = 0;
            Int32 dbytes = 0;

            Array.Clear(wr_buff, 0, wr_buff.Length);
            if (GlobalVar.UseHW == true)
            {
                if (payload == null)
                {
                    return -1;
                }

                // Convert.ToUInt16 throws OverflowException for payloads over 65535 bytes, which
                // sets the size ceiling.
                tx_len = Convert.ToUInt16(payload.Length);
                if (tx_len <= 0)
                {
                    return -1;
                }

                // header length
                Byte[] pd = BitConverter.GetBytes(wr_buff.Length);
                // The length field carries the size of the whole frame, including itself, not the
                // size of the payload.
                Array.Copy(pd, 0, wr_buff, di, pd.Length); di += pd.Length;

                // control field
                wr_buff[di] = control; di += 1;

                // payload length
                pd = BitConverter.GetBytes(tx_len);
                Array.Copy(pd, 0, wr_buff, di, pd.Length); di += pd.Length;

                // payload
                Array.Copy(payload, 0, wr_buff, di, tx_len); di += tx_len;

                // dbytes goes in as the frame size and comes back as the count the DLL moved; the
                // check below requires the two to match.
                dbytes = di;

                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_SEND_I2C, ref wr_buff, ref dbytes) < 0)
                {
                    msg = "WriteI2C() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                // A partial transfer is treated as a failure even though the DLL call itself
                // succeeded.
                if (dbytes != di)
                {
                    msg = "WriteI2C() error, incomplete transfer: byte expected = " + 
                        di.ToString() + ", byte transfered = " + dbytes.ToString();
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }

                if (GlobalVar.ServiceMode == true)
                {
                    
                    // The first four header bytes in this log line are fixed text and are not read
                    // from wr_buff; only control and the length come from the call.
                    msg = "WriteI2C OK: sent header 40 F7 00 00 " + control.ToString("X2") + " 00 " + tx_len.ToString("X2") + " 00 ";
                    AppendDebug(msg);

                    msg = "sent payload ";
                    // The hex dump wraps every 16 bytes: each full line goes out through
                    // AppendDebug and the last, possibly partial, line through PrintDebug.
                    for (int i = 0; i < tx_len; i++)
                    {
                        if ((i > 0) && (i % 16 == 0))
                        {
                            AppendDebug(msg);
                            msg = "";
                        }
                        msg = msg + payload[i].ToString("X2") + " ";
                    }
                    PrintDebug(msg);
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        /// <summary>
        /// Read I2C
        /// </summary>
        private int ReadI2C(byte control, ref Byte[] payload)
        {
            // Uses the same framing as WriteI2C, but leaves the payload area zeroed for the DLL to
            // fill. On success the bytes are copied into the caller's array in place, so that
            // array's length both sets how many bytes are read and receives them.
            Int32 retVal = 0;

            UInt16 tx_len = 0;

            Byte[] wr_buff = new Byte[7 + payload.Length];
            Int32 di = 0;
            Int32 dbytes = 0;

            Array.Clear(wr_buff, 0, wr_buff.Length);
            if (GlobalVar.UseHW == true)
            {
                if (payload == null)
                {
                    return -1;
                }

                tx_len = Convert.ToUInt16(payload.Length);
                if (tx_len <= 0)
                {
                    return -1;
                }

                // header length
                Byte[] pd = BitConverter.GetBytes(wr_buff.Length);
                Array.Copy(pd, 0, wr_buff, di, pd.Length); di += pd.Length;

                // control field
                wr_buff[di] = control; di += 1;

                // payload length
                pd = BitConverter.GetBytes(tx_len);
                Array.Copy(pd, 0, wr_buff, di, pd.Length); di += pd.Length;

                // Read dummy payload
                di += tx_len;

                dbytes = di;

                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_RECV_I2C, ref wr_buff, ref dbytes) < 0)
                {
                    msg = "ReadI2C() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                if (dbytes != di)
                {
                    msg = "ReadI2C() error, incomplete transfer: byte expected = " + 
                        di.ToString() + ", byte transfered = " + dbytes.ToString();
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }

                // Steps back from the frame end to the payload start at offset 7; a 4-byte read
                // has di at 11 and then 7, and bytes 7..10 are copied out.
                di -= tx_len;

                Array.Copy(wr_buff, di, payload, 0, tx_len);

                if (GlobalVar.ServiceMode == true)
                {

                    msg = "ReadI2C OK: sent header C0 F7 00 00 " + control.ToString("X2") + " 00 " + tx_len.ToString("X2") + " 00 ";
                    AppendDebug(msg);

                    msg = "recv payload ";
                    for (int i = 0; i < tx_len; i++)
                    {
                        if ((i > 0) && (i % 16 == 0))
                        {
                            AppendDebug(msg);
                            msg = "";
                        }
                        // The dump reads wr_buff at the payload offset, which holds the same bytes
                        // just copied into payload.
                        msg = msg + wr_buff[di + i].ToString("X2") + " ";
                    }
                    PrintDebug(msg);
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        /// <summary>
        /// Write data to EEPROM M95M02 external
        /// </summary>
        private int CmdWriteDataToEEprom(int nbyteInLine, byte control, byte bytexaddr, UInt16 addr, Byte[] payload)
        {
            // A null payload is allowed and gives tx_len 0, which sends a 6-byte command with no
            // data.
            UInt16 tx_len = 0;
            if (payload != null)
            {
                tx_len = Convert.ToUInt16(payload.Length);
            }

            Int32 retVal = 0;

            // The command body is laid out as [0] control, [1] bytexaddr, [2..3] addr, [4..5]
            // tx_len, then the data; 16 data bytes make hs 22 bytes long.
            Byte[] hs = new Byte[6 + tx_len];
            Array.Clear(hs, 0, hs.Length);
            Int32 di = 0;

            // control field
            hs[0] = control; di += 1;
            hs[1] = bytexaddr; di += 1;

            // addr
            Byte[] pd = BitConverter.GetBytes(addr);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            // tx_len
            pd = BitConverter.GetBytes(tx_len);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            // payload
            if (payload != null)
            {
                Array.Copy(payload, 0, hs, di, payload.Length); di += payload.Length;
            }

            // The frame puts a 4-byte total length in front of hs, so 16 data bytes give a 26-byte
            // frame whose length field is 26.
            Byte[] wr_buff = new Byte[4 + hs.Length];
            Int32 ix = 0;
            // Unlike WriteI2C, dbytes goes in as 0, and only the count returned by the DLL is
            // compared with ix.
            Int32 dbytes = 0;

            Array.Clear(wr_buff, 0, wr_buff.Length);
            if (GlobalVar.UseHW == true)
            {
                // header length
                pd = BitConverter.GetBytes(wr_buff.Length);
                Array.Copy(pd, 0, wr_buff, ix, 4);
                ix += 4;

                // control + payload
                Array.Copy(hs, 0, wr_buff, ix, hs.Length); ix += hs.Length;

                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_EE_WR, ref wr_buff, ref dbytes) < 0)
                {
                    msg = "CmdWriteDataToEEprom() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                if (dbytes != ix)
                {
                    msg = "CmdWriteDataToEEprom() error, incomplete transfer: byte expected = " + 
                        ix.ToString() + ", byte transfered = " + dbytes.ToString();
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }

                if (GlobalVar.ServiceMode == true)
                {

                    msg = "Write EE OK: sent header 40 A2";
                    AppendDebug(msg);

                    msg = "sent payload ";
                    msg = msg + hs[0].ToString("X2") + " ";
                    msg = msg + hs[1].ToString("X2") + " ";
                    msg = msg + hs[2].ToString("X2") + " ";
                    msg = msg + hs[3].ToString("X2") + " ";
                    msg = msg + hs[4].ToString("X2") + " ";
                    msg = msg + hs[5].ToString("X2") + "\n";
                    AppendDebug(msg);
                    // nbyteInLine sets how many data bytes appear on each debug line. It must be
                    // positive here: with 0, the modulo throws as soon as i reaches 1.
                    int len = hs.Length - 6;
                    msg = "";
                    for (int i = 0; i < len; i++)
                    {
                        if ((i > 0) && (i % nbyteInLine == 0))
                        {
                            AppendDebug(msg);
                            msg = "";
                        }
                        msg = msg + hs[i + 6].ToString("X2") + " ";
                    }
                    PrintDebug(msg);
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        /// <summary>
        /// Read data from EEPROM M95M02 external
        /// </summary>
        private int CmdReadDataToEEprom(int nbyteInLine, byte chipsel, byte bytexaddr, UInt16 addr, ref UInt16 payloadLen, ref Byte[] payload)
        {
            // The length of the caller's payload sets how many bytes are requested, and its
            // contents are not sent. A null payload requests 0 bytes.
            UInt16 tx_len = 0;
            if (payload != null)
            {
                tx_len = Convert.ToUInt16(payload.Length);
            }

            Int32 retVal = 0;

            // Uses the same 6-byte command header as the write path, with chipsel in place of
            // control, followed by tx_len zero bytes reserved for the reply.
            Byte[] hs = new Byte[6 + tx_len];
            Array.Clear(hs, 0, hs.Length);
            Int32 di = 0;

            // chip sel
            hs[0] = chipsel; di += 1;

            // bytexaddr
            hs[1] = bytexaddr; di += 1;

            // addr
            Byte[] pd = BitConverter.GetBytes(addr);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            // tx_len
            pd = BitConverter.GetBytes(tx_len);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            Byte[] wr_buff = new Byte[4 + hs.Length];
            Int32 ix = 0;
            Int32 dbytes = 0;

            Array.Clear(wr_buff, 0, wr_buff.Length);
            if (GlobalVar.UseHW == true)
            {
                // header length
                pd = BitConverter.GetBytes(wr_buff.Length);
                Array.Copy(pd, 0, wr_buff, ix, pd.Length);
                ix += pd.Length;

                // control + payload
                Array.Copy(hs, 0, wr_buff, ix, hs.Length); ix += hs.Length;

                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_EE_RD, ref wr_buff, ref dbytes) < 0)
                {
                    msg = "CmdReadDataToEEprom() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                if (dbytes != ix)
                {
                    msg = "CmdReadDataToEEprom() error, incomplete transfer: byte expected = " +
                        ix.ToString() + ", byte transfered = " + dbytes.ToString();
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }

                // 2 copio il solo blocco significativo in una nuova area
                // NOTA: in questo caso è quello che mi interessa perchè la main-op mi deve, quindi, riempire
                // la tabella correttamente
                ix = 4;
                // Skips the 4-byte length field and copies the rest of the reply back over hs, so
                // hs then holds the echoed header followed by the data read.
                Array.Copy(wr_buff, ix, hs, 0, dbytes - ix);

                // payload is replaced with a new array, so any other reference to the old array
                // does not see the data. The data is the last tx_len bytes of hs: a request for
                // 256 bytes gives an hs of 262 bytes, with the data starting at offset 6.
                payload = new byte[tx_len];
                Array.Copy(hs, hs.Length - tx_len, payload, 0, tx_len);

                // payloadLen echoes the requested size, not a length reported by the device.
                payloadLen = tx_len;

                if (GlobalVar.ServiceMode == true)
                {

                    msg = "Read EE OK: sent header C0 A2";
                    AppendDebug(msg);

                    msg = "recv payload ";
                    msg = msg + hs[0].ToString("X2") + " ";
                    msg = msg + hs[1].ToString("X2") + " ";
                    msg = msg + hs[2].ToString("X2") + " ";
                    msg = msg + hs[3].ToString("X2") + " ";
                    msg = msg + hs[4].ToString("X2") + " ";
                    msg = msg + hs[5].ToString("X2") + "\n";
                    AppendDebug(msg);

                    //copio nella stringa di appoggio al netto dell'header
                    msg = "";
                    // Dumps only the data past the 6-byte header, nbyteInLine bytes per line; a
                    // zero nbyteInLine throws here just as on the write path.
                    int len = hs.Length - 6;
                    for (int i = 0; i < len; i++)
                    {
                        if ((i > 0) && (i % nbyteInLine == 0))
                        {
                            AppendDebug(msg);
                            msg = "";
                        }
                        msg = msg + hs[i + 6].ToString("X2") + " ";
                    }
                    PrintDebug(msg);
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        /// <summary>
        /// Sends one request made of drequest, crequest, value, index, a data length and the data.
        /// Bit 7 of drequest picks the direction: when clear the caller's bytes are sent, and when
        /// set the space is reserved and payload is replaced by the bytes returned. Returns -1 on a
        /// DLL failure or a short transfer.
        /// </summary>
        private int CmdCyControlXfer(byte drequest, byte crequest, UInt16 value, UInt16 index, ref Byte[] payload)
        {
            UInt16 ptsLen = 0;
            if (payload != null)
            {
                ptsLen = Convert.ToUInt16(payload.Length);
            }

            Int32 retVal = 0;

            // tx. buffer+ rx. buffer
            Byte[] hs = new Byte[8 + ptsLen];
            // The body is laid out as [0] drequest, [1] crequest, [2..3] value, [4..5] index,
            // [6..7] ptsLen, then ptsLen data bytes; 4 data bytes make hs 12 bytes long.
            Array.Clear(hs, 0, hs.Length);
            Int32 di = 0;

            hs[0] = drequest; di += 1;
            hs[1] = crequest; di += 1;

            // value
            Byte[] pd = BitConverter.GetBytes(value);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            // index
            pd = BitConverter.GetBytes(index);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            // ptsLen
            pd = BitConverter.GetBytes(ptsLen);
            Array.Copy(pd, 0, hs, di, pd.Length); di += pd.Length;

            if ((payload != null) && (ptsLen > 0))
            {
                // Outgoing data is copied only when bit 7 is clear. With bit 7 set, the data area
                // stays zero and di does not advance.
                if ((drequest & 0x80) == 0)
                {
                    Array.Copy(payload, 0, hs, di, payload.Length); di += payload.Length;
                }
                else
                {
                    Array.Clear(hs, di, payload.Length);
                }
            }

            //elabora nel server
            Byte[] wr_buff = new Byte[4 + hs.Length];
            // The frame again puts a 4-byte total length in front, so 4 data bytes give a 16-byte
            // frame.
            Int32 ix = 0;
            Int32 dbytes = 0;

            Array.Clear(wr_buff, 0, wr_buff.Length);
            if (GlobalVar.UseHW == true)
            {
                // header length
                pd = BitConverter.GetBytes(wr_buff.Length);
                Array.Copy(pd, 0, wr_buff, ix, pd.Length);
                ix += pd.Length;

                // control + payload
                Array.Copy(hs, 0, wr_buff, ix, hs.Length); ix += hs.Length;

                string msg = "";

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_CY_CONTROL_XFER, ref wr_buff, ref dbytes) < 0)
                {
                    msg = "CmdCyControlXfer() failed: unknown error on dll";
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }
                if (dbytes != ix)
                {
                    msg = "CmdCyControlXfer() error, incomplete transfer: byte expected = " + 
                        ix.ToString() + ", byte transfered = " + dbytes.ToString();
                    PrintDebug(msg);
                    retVal = -1;
                    return retVal;
                }

                // With bit 7 clear nothing comes back, so only the frame that was sent is logged.
                if ((drequest & 0x80) == 0)
                {

                    if (GlobalVar.ServiceMode == true)
                    {

                        msg = "Cy xfer OK: sent header ";
                        // Dumps eight bytes per line: the first line holds the 8 header bytes, and
                        // a new "sent payload" line starts at offset 8, where the data begins.
                        for (int i = 0; i < hs.Length; i++)
                        {
                            if ((i > 0) && (i % 8 == 0))
                            {
                                AppendDebug(msg);
                                msg = "";
                            }
                            if (i == 8)
                            {
                                msg = "sent payload ";
                            }
                            msg = msg + hs[i].ToString("X2") + " ";
                        }
                        PrintDebug(msg);
                    } //if (GlobalVar.ServiceMode == true)
                }
                else
                {
                    // 2 copio il solo blocco significativo in una nuova area
                    // NOTA: in questo caso è quello che mi interessa perchè la main-op mi deve, quindi, riempire
                    // la tabella correttamente
                    ix = 4;
                    Array.Copy(wr_buff, ix, hs, 0, dbytes - ix);

                    // After the reply is copied in from offset 4, the data is the last ptsLen
                    // bytes of hs. As with the EEPROM read, payload becomes a new array of the
                    // same length.
                    payload = new byte[ptsLen];
                    Array.Copy(hs, hs.Length - ptsLen, payload, 0, ptsLen);

                    if (GlobalVar.ServiceMode == true)
                    {
                        msg = "Cy xfer OK: sent header ";
                        for (int i = 0; i < hs.Length; i++)
                        {
                            if ((i > 0) && (i % 8 == 0))
                            {
                                AppendDebug(msg);
                                msg = "";
                            }
                            if (i == 8)
                            {
                                msg = "recv payload ";
                            }
                            msg = msg + hs[i].ToString("X2") + " ";
                        }
                        PrintDebug(msg);
                    } //if (GlobalVar.ServiceMode == true)
                } //if bit7 of brequert
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        /// <summary>
        /// Gps Recv On
        /// </summary>
        private int CmdGpsRecvOn()
        {
            // Sends the GPS-on command using a one-byte placeholder buffer and no length header.
            // Unlike most commands here it is not gated by GlobalVar.UseHW, and success is logged
            // through PrintDebug.
            Int32 retVal = 0;

            Byte[] osc_cmd_buff = new Byte[1];
            Int32 dbytes = 0;

            string msg = "";

            //v3.17 - per fare la sorgente
            //v3.23
            if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_TOGGLE_GPS_ON, ref osc_cmd_buff, ref dbytes) < 0)
            {
                msg = "CmdGpsRecvOn() failed: unknown error on dll";
                PrintDebug(msg);
                retVal = -1;
                return retVal;
            }

            msg = "CmdGpsRecvOn() OK";
            PrintDebug(msg);

            return retVal;
        }


        /// <summary>
        /// Gps Recv Off
        /// </summary>
        private int CmdGpsRecvOff()
        {
            // Works like CmdGpsRecvOn but sends the off command: same one-byte buffer, no UseHW
            // check, and -1 only when the DLL call fails.
            Int32 retVal = 0;

            Byte[] osc_cmd_buff = new Byte[1];
            Int32 dbytes = 0;

            string msg = "";

            //v3.17 - per fare la sorgente
            //v3.23
            if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_EXTIO_TOGGLE_GPS_OFF, ref osc_cmd_buff, ref dbytes) < 0)
            {
                msg = "CmdGpsRecvOff() failed: unknown error on dll";
                PrintDebug(msg);
                retVal = -1;
                return retVal;
            }

            msg = "CmdGpsRecvOff() OK";
            PrintDebug(msg);

            return retVal;
        }



        //v2.36: aggiunta il parametro cpBandwidth
        //v3.01
        //v2.25
        //v2.30
        //v2.30
        //v3.01
        //v2.2
        //v2.30
        //v2.36
        private int CmdReadTetraSpectrum(UInt32 tFreq, int cpBandwidth, UInt16 ptsSize, 
            ref Int32 MeasCount, ref float[] MeasData, ref int tetraChan, ref float chanPwr)
        {
            // Requests a spectrum around tFreq and turns each sample into a float. The reply holds
            // a channel number, a point count, the samples and a trailing channel power. The
            // outputs are written only on success, and a negative DLL result is logged and
            // returned.
            Int32 retVal = 0;
            Int32 rx_tot_bytes = 0;

            Int32 dbytes = 1;
            Byte[] osc_cmd_buff;
            Int32 di = 0;
            // rbw is fixed at 512 and sent on every attempt; the caller only chooses ptsSize, the
            // number of bytes per sample.
            UInt16 rbw = 512;
            UInt16 sampleSz;

            // rx. buffer 4 + 4 +...
            //v2.30
            Int32 i = -1;

            //v2.36
            int minHz = -cpBandwidth / 2;
            // The span is centred on tFreq: a cpBandwidth of 25000 sends -12500 and 12500. Integer
            // division truncates, so 25001 gives the same pair.
            int maxHz = cpBandwidth / 2; ;

            if (GlobalVar.UseHW == true)
            {
                do
                {
                    i++;
                    // The buffer is rebuilt on every pass because the previous call's reply
                    // replaced its contents through ref.
                    osc_cmd_buff = new Byte[16];
                    di = 0;

                    rbw = 512;
                    sampleSz = ptsSize;

                    // The 16-byte request is tFreq (4), minHz (4), maxHz (4), rbw (2) and sampleSz
                    // (2).
                    Byte[] pd = BitConverter.GetBytes(tFreq);
                    Array.Copy(pd, 0, osc_cmd_buff, di, pd.Length); di += pd.Length;

                    //v2.36: aggiunto 2 parametri
                    pd = BitConverter.GetBytes(minHz);
                    Array.Copy(pd, 0, osc_cmd_buff, di, pd.Length); di += pd.Length;
                    pd = BitConverter.GetBytes(maxHz);
                    Array.Copy(pd, 0, osc_cmd_buff, di, pd.Length); di += pd.Length;

                    pd = BitConverter.GetBytes(rbw);
                    Array.Copy(pd, 0, osc_cmd_buff, di, pd.Length); di += pd.Length;
                    pd = BitConverter.GetBytes(sampleSz);
                    Array.Copy(pd, 0, osc_cmd_buff, di, pd.Length); di += pd.Length;

                    //v3.17 - per fare la sorgente
                    //v3.23
                    retVal = LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_SPECTRUM, ref osc_cmd_buff, ref dbytes);
                    if (retVal < 0)
                    {
                        break;
                    }
                    // The expected size is 8 header bytes plus count times bytes per sample plus 4
                    // power bytes; 100 two-byte samples give 212, and the loop repeats while the
                    // DLL's return value is smaller.
                    rx_tot_bytes = 8 + BitConverter.ToInt32(osc_cmd_buff, 4) * sampleSz + 4;
                }
                //v2.2
                //ripeto finche le rx_bytes sono != da quelli attesi
                while (retVal < rx_tot_bytes);

                // Leaving the loop with a negative value means the last DLL call failed; nothing
                // is parsed and the ref outputs keep their old values.
                if (retVal < 0)
                {
                    string msg = "Plot Error: " + retVal;
                    Log(msg, "Main");
                }
                else
                {
                    di = 0;

                    di += 4;

                    Int32 lenD;
                    lenD = BitConverter.ToInt32(osc_cmd_buff, di);
                    di += 4;

                    // lenD is taken from the reply, and the samples start at offset 8.
                    float[] ydata = new float[lenD];

                    for (int k = 0; k < lenD; k++)
                    {
                        double result = 0;
                        // Size 1 and size 2 samples are stored as 50 minus the value, size 2 in
                        // hundredths, so a byte of 80 and a UInt16 of 8000 both become -30. Size 4
                        // is a raw float. Any other size leaves 0 while di still advances by
                        // sampleSz.
                        switch (sampleSz)
                        {
                            case 1:
                                result = 50 - Convert.ToDouble(osc_cmd_buff[di]);
                                break;
                            case 2:
                                result = 50 - Convert.ToDouble(BitConverter.ToUInt16(osc_cmd_buff, di)) / 100;
                                break;
                            case 4:
                                result = Convert.ToDouble(BitConverter.ToSingle(osc_cmd_buff, di));
                                break;
                        }

                        ydata[k] = Convert.ToSingle(result);
                        di += sampleSz;
                    }

                    //v2.37
                    MeasData = new float[lenD];
                    // MeasData is a new array sized to the reply's count, so its length can differ
                    // from the array passed in.
                    Array.Copy(ydata, 0, MeasData, 0, lenD);

                    MeasCount = lenD;

                    double f_MHz = tFreq / 1e6;
                    // A mismatch between the channel computed from tFreq and the channel echoed in
                    // the reply is only logged; tetraChan still takes the reply's value.
                    int chFromFreq = GlobalVar.CalculateChannel(f_MHz);
                    int recvCh = BitConverter.ToInt32(osc_cmd_buff, 0);
                    if (chFromFreq != recvCh)
                    {
                        string s = "CmdReadTetraSpectrum: Error channels not matched. In channel " + chFromFreq.ToString()
                            + ", recv channel " + recvCh.ToString();
                        Log(s, "Main");
                    }
                    tetraChan = recvCh;

                    // The channel power follows directly after the last sample, so it is read at
                    // offset 8 + lenD * sampleSz.
                    chanPwr = BitConverter.ToSingle(osc_cmd_buff, di);
                    di += 4;
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }

        private int CmdReadConstellationData(int index, UInt32 tFreq, int MeasSize, ref Int32 MeasCount, ref float[] MeasData)
        {
            // Requests MeasSize points for index and tFreq, repeating while the reply is shorter
            // than the buffer. Returns -2 when the device's count differs from MeasSize, and
            // otherwise the last DLL result. Any exception is caught, and the value reached so far
            // is returned.
            Int32 retVal = 0;

            // Makes room for a 12-byte request and two 4-byte floats per point; a MeasSize of 256
            // gives 2060 bytes.
            Byte[] pts = new Byte[12 + 4 * MeasSize * 2];
            Int32 ptsLen = pts.Length;

            Int32 recvLen = 1;
            Int32 stInd = 0;

            Byte[] app_pts = new Byte[0];

            Int32 i = 0;

            try
            {
                // test try ...catch
                if (GlobalVar.UseHW == true)
                {

                    do
                    {
                        i++;

                        // The request is index, tFreq and MeasSize as three 4-byte values. It is
                        // rebuilt on every pass because the reply overwrites pts.
                        stInd = 0;
                        app_pts = BitConverter.GetBytes(index);
                        Array.Copy(app_pts, 0, pts, stInd, app_pts.Length);
                        stInd += app_pts.Length;

                        app_pts = BitConverter.GetBytes(tFreq);
                        Array.Copy(app_pts, 0, pts, stInd, app_pts.Length);
                        stInd += app_pts.Length;

                        app_pts = BitConverter.GetBytes(MeasSize);
                        Array.Copy(app_pts, 0, pts, stInd, app_pts.Length);
                        stInd += app_pts.Length;

                        //v3.17 - per fare la sorgente
                        //v3.23
                        retVal = LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_CONSTELLATION, ref pts, ref recvLen);
                        // A result of 12 or less, including any negative one, stops the retries at
                        // once; larger results repeat until they reach ptsLen.
                        if (retVal <= 12)
                        {
                            break;
                        }
                    }
                    while (retVal < ptsLen);

                    if (retVal < 0)
                    {
                    }
                    else
                    {
                        // The reply holds an Int32 channel and an Int32 point count, then two
                        // floats per point from offset 8.
                        stInd = 0;
                        int etCh = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        MeasCount = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        double f_MHz;

                        if (MeasCount != MeasSize)
                        {
                            // By this point MeasCount already holds the device's count, while
                            // MeasData keeps whatever array the caller passed.
                            return -2;
                        }

                        // Each point takes two floats: 256 points fill 512 floats, or 2048 bytes
                        // from offset 8, ending at 2056 inside the 2060-byte buffer.
                        MeasData = new float[MeasCount * 2];

                        for (int j = 0; j < MeasData.Length; j++)
                        {
                            // Points that would fall past the end of the buffer are left at 0
                            // rather than read past it.
                            if (stInd + 4 <= pts.Length)
                            {
                                MeasData[j] = BitConverter.ToSingle(pts, stInd);
                            }
                            stInd += 4;
                        }

                        f_MHz = tFreq / 1e6;
                        int chFromFreq = GlobalVar.CalculateChannel(f_MHz);
                        // A channel mismatch is only logged; the data is still returned.
                        if (chFromFreq != etCh)
                        {
                            string st = "CmdReadConstellationData: Error channels not matched. In channel " + chFromFreq.ToString()
                                + ", recv channel " + etCh.ToString();
                            Log(st, "Main");
                        }
                    }
                } //if (GlobalVar.UseHW == true)
            }
            catch (Exception)
            {
            }

            return retVal;
        }


        //v2.2
        private int CmdReadTetraStatistics(int index, UInt32 tFreq, ref MainSolution.tetra_statistics_verr tstats)
        {
            // Reads one set of counters for index and tFreq. Returns -1 when the DLL call fails,
            // -2 when the reply is not exactly 24 bytes, and 0 otherwise, including when UseHW is
            // off.
            Int32 retVal = 0;

            // The same 24 bytes carry the 8-byte request (index, tFreq) and the reply of six Int32
            // values.
            Byte[] pts = new Byte[24];
            Int32 ptsLen = pts.Length;

            //v2.19
            Int32 recvLen = 1;
            Int32 stInd = 0;

            if (GlobalVar.UseHW == true)
            {
                stInd = 0;
                Int32 et_ch = 0;

                Byte[] app_pts = BitConverter.GetBytes(index);
                Array.Copy(app_pts, 0, pts, stInd, app_pts.Length);
                stInd += app_pts.Length;

                app_pts = BitConverter.GetBytes(tFreq);
                Array.Copy(app_pts, 0, pts, stInd, app_pts.Length);

                //v3.17 - per fare la sorgente
                //v3.23
                if (LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_CMD_GET_STATISTICS_TETRA, ref pts, ref recvLen) < 0)
                {
                    retVal = -1;
                }
                else
                {
                    if (recvLen != ptsLen)
                    {
                        retVal = -2;
                    }
                    else
                    {
                        stInd = 0;
                        et_ch = 0;

                        // The reply order is channel, ber_n, ber_ber, bits_n, bits_bits, blk_n.
                        et_ch = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        Int32 ber_n = 0;
                        Int32 ber_ber = 0;
                        ber_n = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;
                        ber_ber = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        Int32 bits_n = 0;
                        Int32 bits_bits = 0;
                        bits_n = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;
                        bits_bits = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        // tstats.Set takes its arguments in a different order from the reply:
                        // bits_bits comes before blk_n, and bits_n comes last.
                        Int32 blk_n = 0;
                        blk_n = BitConverter.ToInt32(pts, stInd);
                        stInd += 4;

                        //v2.16: sostituire il costruttore
                        tstats.Set(ber_n, ber_ber, bits_bits, blk_n, bits_n);

                        double f_MHz = tFreq / 1e6;
                        int chFromFreq = GlobalVar.CalculateChannel(f_MHz);
                        // A channel mismatch is only logged; tstats has already been updated.
                        if (chFromFreq != et_ch)
                        {
                            string s = "CmdReadTetraStatistics: Error channels not matched. In channel " + chFromFreq.ToString()
                                + ", recv channel " + et_ch.ToString();
                            Log(s, "Main");
                        }
                    }
                }
            } //if (GlobalVar.UseHW == true)

            return retVal;
        }
        
        /// <summary>
        /// Read decode verr.5 by sweep and restored
        /// </summary>
        /// <param name="isSweep">1-> sweep or restored,0.MultiFinestSweep or restored</param>
        private int CmdReadTetraDecode(int index, int isSweep, UInt32 tFreq, ref MainSolution.TetraInfo tinfo)
        {
            // Reads decoded cell data for index and tFreq into tinfo, without checking
            // GlobalVar.UseHW. Returns the DLL result, or -2 when the parsed length differs from
            // dbytes; tinfo is filled whenever the DLL result is not negative.
            Int32 retVal = 0;
            Int32 appL = 0;

            // One buffer carries both the 8-byte request (index, tFreq) and the reply.
            Byte[] dptsz = new Byte[836];

            Int32 dbytes = 1;
            Int32 stInd = 0;

            Byte[] app_pts = BitConverter.GetBytes(index);
            Array.Copy(app_pts, 0, dptsz, stInd, app_pts.Length);
            stInd += app_pts.Length;

            app_pts = BitConverter.GetBytes(tFreq);
            Array.Copy(app_pts, 0, dptsz, stInd, app_pts.Length);

            // With i = 1 the loop makes exactly one call: it exits either because dbytes reached
            // 64 or because j reaches 1 after the first short reply.
            int i = 1;
            int j = 0;
            do
            {
                retVal = LorneVanDllInterface.LorneVanDllInterfaceClass.DecodeCmdVNALib(OCTA_GET_TETRA_DECODE, ref dptsz, ref dbytes);

                // 64 bytes is the fixed part of the reply: one Int32 channel plus fifteen UInt32
                // main-cell fields.
                if (dbytes >= 64)
                {
                    break;
                }
                else
                {
                    j++;
                    if (j >= i)
                    {
                        break;
                    }
                }
            }
            while (true);

            // Parsing depends on the DLL result alone, so a short reply with a non-negative result
            // is still read from the buffer.
            if (retVal >= 0)
            {
                stInd = 0;
                appL = 0;

                appL = BitConverter.ToInt32(dptsz, stInd);
                stInd += 4;

                MainSolution.tetra_main sptr_main = new MainSolution.tetra_main();

                sptr_main._dl_usage = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._cc = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._tn = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._fn = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._mn = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._mcc = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._mnc = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._main_carrier = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._dl_freq = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._ul_freq = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._num_of_ssch = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._ms_txpwr_max_cell = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._rxlev_access_min = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._la = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;
                sptr_main._nadjCells = BitConverter.ToUInt32(dptsz, stInd);
                stInd += 4;

                MainSolution.tetra_neighbour sptr_neighbour = new MainSolution.tetra_neighbour();

                if (sptr_main._nadjCells != 0)
                {
                    // Each neighbour takes six UInt32 values (24 bytes), stored at index k in the
                    // parallel arrays of tetra_neighbour.
                    for (uint k = 0; k < sptr_main._nadjCells; k++)
                    {
                        sptr_neighbour._main_carrier[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;
                        sptr_neighbour._dl_freq[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;
                        sptr_neighbour._ul_freq[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;

                        sptr_neighbour._mcc[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;
                        sptr_neighbour._mnc[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;
                        sptr_neighbour._la[k] = BitConverter.ToUInt32(dptsz, stInd);
                        stInd += 4;
                    }
                }

                // The expected length is 64 + 24 * neighbours, so 2 neighbours give 112. On a
                // mismatch -2 is returned, but tinfo is still filled below.
                if (dbytes != stInd)
                    retVal = -2;

                tinfo.main = sptr_main;
                // With no neighbours, tinfo.neighbours is left as it was, so the caller may still
                // see data from an earlier call.
                if (sptr_main._nadjCells != 0)
                {
                    tinfo.neighbours = sptr_neighbour;
                }

                double f_MHz = tFreq / 1e6;
                int chFromFreq = GlobalVar.CalculateChannel(f_MHz);
                // A channel mismatch is only logged; tinfo is already updated.
                if (chFromFreq != appL)
                {
                    string s = "CmdReadTetraDecode: Error channels not matched. In channel " + chFromFreq.ToString()
                        + ", recv channel " + appL.ToString();
                    Log(s, "Main");
                }
            }

            return retVal;
        }

        private void ConvertHwConfigsForRec(ref MainSolution.WavFileInfo pwf)
        {
            // Stores the current front-end settings in the first five slots of pwf._unused, which
            // ConvertHwConfigsForPlay reads back. Every slot is cleared first, so a device not
            // named "OCTA" leaves zeros, and an exception can leave a partial set.
            Array.Clear(pwf._unused, 0, pwf._unused.Length);

            double freqIntOsc = 0;
            double amplAdattatore = 0;
            try
            {
                if (GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    // Each oscillator choice reads its own pair of frontEndInfo entries for
                    // frequency and amplitude. Any other value leaves both at 0, while the slots
                    // below are still written.
                    switch ((MainSolution.oscIndex)GlobalVar.EncodeXoscilltor())
                    {
                        case MainSolution.oscIndex.xosc1:
                            freqIntOsc = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[3].Value,
                                GlobalVar.FrontendWork.frontEndInfo[3].Unit);
                            amplAdattatore = GlobalVar.FrontendWork.frontEndInfo[4].Value;
                            break;
                        case MainSolution.oscIndex.xosc2:
                            freqIntOsc = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[5].Value,
                                GlobalVar.FrontendWork.frontEndInfo[5].Unit);
                            amplAdattatore = GlobalVar.FrontendWork.frontEndInfo[6].Value;
                            break;
                        case MainSolution.oscIndex.pll:
                            freqIntOsc = GlobalVar.FormatToHz(GlobalVar.FrontendWork.frontEndInfo[15].Value,
                                GlobalVar.FrontendWork.frontEndInfo[15].Unit);
                            amplAdattatore = GlobalVar.FrontendWork.frontEndInfo[16].Value;
                            break;
                    } //switch((oscIndex)GlobalVar.EncodeXoscilltor())

                    pwf._unused[0] = GlobalVar.FrontendIdx;
                    // Values are rounded half up with Floor(x + 0.5), and amplitudes are kept in
                    // tenths: 3.27 becomes 33, and -3.25 becomes -32.
                    pwf._unused[1] = (int)Math.Floor(freqIntOsc + 0.5);
                    pwf._unused[2] = (int)Math.Floor(amplAdattatore * 10.0 + 0.5);
                    // Slots 3 and 4 hold frontEndInfo[8] and [19] in tenths; on playback only one
                    // of them is added, chosen by the front-end index.
                    pwf._unused[3] = (int)Math.Floor(GlobalVar.FrontendWork.frontEndInfo[8].Value * 10.0 + 0.5);
                    pwf._unused[4] = (int)Math.Floor(GlobalVar.FrontendWork.frontEndInfo[19].Value * 10.0 + 0.5);

                }
            }
            catch (Exception)
            { }

            return;
        }
        private int ConvertHwConfigsForPlay(ref int[] data, ref double freqOffset, ref double levelOffsetdb)
        {
            // Reverses ConvertHwConfigsForRec: sets GlobalVar.FrontendIdx from slot 0 and returns
            // the stored oscillator frequency and a level offset in dB. The outputs are zeroed
            // first, so a device not named "OCTA" gets 0 offsets with retVal 0.
            int retVal = 0;

            freqOffset = 0;
            levelOffsetdb = 0;

            try
            {
                if (GlobalVar.DeviceInfoHw.Name == "OCTA")
                {
                    double freqIntOsc = 0;
                    double amplAdattatore = 0;
                    
                    // FrontendIdx changes before any other step, so if a later step throws, the
                    // new index stays while the offsets remain 0 and -1 is returned.
                    GlobalVar.FrontendIdx = data[0];
                    freqIntOsc = data[1];
                    amplAdattatore = data[2]/10.0;
                    // Front end 0 adds slot 3, front end 2 adds slot 4, and any other index adds
                    // nothing: data = {0, f, 33, 120, 50} gives 3.3 + 12.0 = 15.3 dB.
                    switch (GlobalVar.FrontendIdx)
                    {
                        case 0:
                            amplAdattatore += data[3]/10.0;
                            break;
                        case 2:
                            amplAdattatore += data[4]/10.0;
                            break;
                    }

                    GlobalVar.DecodePreamplifer(GlobalVar.FrontendIdx);

                    freqOffset = freqIntOsc;
                    levelOffsetdb = amplAdattatore;
                }
            }
            catch (Exception)
            {
                // Any exception, such as an index past the end of data, gives -1.
                retVal = -1;
            }

            return retVal;
        }
    }
}

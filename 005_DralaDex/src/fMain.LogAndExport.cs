/*
 * Connects the main form to hardware-command and debug-window callbacks, writes timestamped
 * diagnostic text, and reads installed-program versions from the Windows uninstall registry keys.
 * It also turns GPS position sentences into global latitude and longitude fields, exports grid
 * contents to xlsx or quoted CSV files, maps plot pixel positions to data indexes or frequencies,
 * and starts or stops manual TETRA decoding. Most state is shared through static GlobalVar
 * members. Startup text is gathered in memory by LogStartup, written to the log file once by
 * LogInit, and later lines are appended by Log. Exports take a DataTable built by
 * GetDataTableFromDGV and pass it to SaveExcelGrid or SaveCSVGrid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DataAccessLayer;
using System.Timers;
using System.IO.Compression;
using System.Security.Cryptography;
using Microsoft.Win32;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Threading;
using MainSolution;
using CrystalDecisions.ReportSource;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using CrystalDecisions.Windows.Forms;
using OfficeOpenXml;
using System.Data.SQLite;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Collections.Concurrent;
using System.Globalization;

namespace DralaDex
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Only records the requested sweep state in globals for other code to act on. No hardware
        /// call happens here, and the result is always 0.
        /// </summary>
        public int EnableTuningSweep(bool enable, bool manuallyStop)
        {
            // UiVal is numeric, so the flag is stored as 1 for enabled and 0 for disabled.
            GlobalVar.IsServiceSweepMode.UiVal = (enable == true) ? 1 : 0;
            GlobalVar.serviceSweepModeManStop = manuallyStop;
            return 0;
        }
        /// <summary>
        /// Built by InitDebugFormInterface and handed to every fDebug created in OpenFormDebug.
        /// Until InitDebugFormInterface has run, the debug window receives null.
        /// </summary>
        public DebugFormInterface DebugFormIntrf { get; set; }
        void InitDebugFormInterface()
        {
            // CloseDebug is wrapped as a callback so the debug window can tell this form that it
            // has closed.
            DebugFormIntrf = new DebugFormInterface(this.CloseDebug);
        }

        /// <summary>
        /// Clears OpenDebugForm so PrintDebug stops forwarding text, then unchecks chkDebug through
        /// ChkDebugChangedCb, which is safe to call from any thread. The DebugForm reference itself
        /// is left set. Nothing happens when no debug form was ever created.
        /// </summary>
        int CloseDebug()
        {
            if (DebugForm != null)
            {
                OpenDebugForm = false;
                this.ChkDebugChangedCb(false);
            }
            return 0;
        }

        void InitHwCommandInterface()
        {
            // Bundles five private methods as delegates so other code can send USB control
            // transfers and EEPROM reads and writes through GlobalVar.HwCommandIntrf without a
            // reference to this form.
            GlobalVar.HwCommandIntrf = new HwCommandInterface(this.EnCyCommand, this.CyControlSendCommand, this.CyControlRecvCommand, this.EEpromWriteCommand, this.EEpromReadCommand);
        }

        /// <summary>
        /// The payload is copied first because CmdCyControlXfer takes its buffer by ref, so the
        /// caller's array cannot be changed or replaced by the transfer. The transfer's return code
        /// is passed back unchanged.
        /// </summary>
        private int CyControlSendCommand(byte dr, byte cr, ushort v, ushort i, byte[] p)
        {
            byte[] sndArray = new byte[p.Length];
            Array.Copy(p, sndArray, p.Length);

            return (CmdCyControlXfer(dr, cr, v, i, ref sndArray));
        }

        /// <summary>
        /// Allocates a zeroed buffer of len bytes and lets CmdCyControlXfer fill it. A negative
        /// return code yields null, so callers must check for null rather than for a status value.
        /// </summary>
        private byte[] CyControlRecvCommand(byte dr, byte cr, ushort v, ushort i, int len)
        {
            byte[] recvArray = new byte[len];
            Array.Clear(recvArray, 0, recvArray.Length);
            int retval =(CmdCyControlXfer(dr, cr, v, i, ref recvArray));
            if (retval < 0)
            {
                recvArray = null;
            }
            return recvArray;
        }

        int EnCyCommand(bool flag)
        {
            // The bool is stored as 1 or 0 in the numeric UiVal.
            EnableCyCommand.UiVal = flag ? 1 : 0;
            return 0;
        }
        /// <summary>
        /// Queues the write instead of sending it: a command is built with a private copy of eep,
        /// appended to CyCommands, and stateCyCommand is reset to 0. The method returns 0 even
        /// before the command has been sent.
        /// </summary>
        private int EEpromWriteCommand(int nb_debug, byte eecs, byte bxeea, ushort eea, byte[] eep)
        {
            CypressUsbCommand tCommand = new CypressUsbCommand();
            tCommand.LenForDebug = nb_debug;
            tCommand.Type = 1;
            tCommand.Request = 0x40;
            tCommand.RequestCode = 0xA2;
            tCommand.EEcs = eecs;
            tCommand.EEbxaddr = bxeea;
            tCommand.EEaddr = eea;
            // len keeps only the low 16 bits of the payload length, so it matches data.Length only
            // for payloads of up to 65535 bytes.
            tCommand.len = (UInt16)eep.Length;
            tCommand.data=new byte[eep.Length];
            Array.Copy(eep, tCommand.data, eep.Length);
            CyCommands.Add(tCommand);
            this.stateCyCommand.UiVal = 0;
            return 0;
        }
        /// <summary>
        /// The buffer is allocated with the requested eelen. eelen is passed by ref to
        /// CmdReadDataToEEprom, but the returned array keeps its original size whatever that call
        /// does with it. A negative return code gives null.
        /// </summary>
        private byte[] EEpromReadCommand(int nb_debug, byte eecs, byte bxeea, ushort eea, ushort eelen)
        {
            byte[] eep = new byte[eelen];
            Array.Clear(eep, 0, eep.Length);
            int retval = ( CmdReadDataToEEprom(nb_debug, eecs, bxeea, eea, ref eelen, ref eep) );
            if (retval < 0)
            {
                eep = null;
            }
            return eep;
        }

        

        #region Log & debug section

        /// <summary>
        /// Builds up text in GlobalVar.startupLog whether or not debug mode is on, one "timestamp
        /// prefix line" entry per call, ending with a newline. Any exception is swallowed, so
        /// logging never interrupts startup.
        /// </summary>
        private void LogStartup(string line, string prefix)
        {
            try
            {
                GlobalVar.startupLog += DateTime.Now.ToString() + " ";
                GlobalVar.startupLog += prefix + " ";
                GlobalVar.startupLog += line + "\n";
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes the gathered startup text to the log file once, and only in debug mode. With
        /// cfgAppendLog false the StreamWriter overwrites the file, so the log starts afresh with
        /// the startup lines. A failure is shown in a message box instead of being thrown.
        /// startupLog is not cleared afterwards.
        /// </summary>
        void LogInit()
        {
            if (!GlobalVar.DebugMode) return;
            try
            {
                using (TextWriter tw = new StreamWriter(GlobalVar.logFile, GlobalVar.cfgAppendLog))
                {
                    tw.Write(GlobalVar.startupLog);
                }
            }
            catch (Exception ex)
            {
                string message = "Log initialization error.";
                message += "\n\n" + ex.Message;
                MessageBox.Show(message, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// In debug mode appends one timestamped line, opening and closing the file on every call
        /// so each line is on disk as soon as it is written. Writers share logMutex, which is
        /// created on first use, and every error is ignored.
        /// </summary>
        public void Log(string line, string prefix)
        {
            if (GlobalVar.DebugMode)
            {
                try
                {
                    if (logMutex == null) logMutex = new Object();

                    lock (logMutex)
                    {
                        using (TextWriter tw = new StreamWriter(GlobalVar.logFile, true))
                        {
                            tw.Write(DateTime.Now.ToString() + " ");
                            tw.Write(prefix + " ");
                            tw.WriteLine(line);
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }
        /// <summary>
        /// Same as Log(line, prefix), but a status word is added from retval: 0 appends ": OK", a
        /// negative value appends ": ERROR", and a positive value leaves the line unchanged. For
        /// example, Log("Open", "HW", -3) writes "&lt;time&gt; HW Open: ERROR".
        /// </summary>
        public void Log(string line, string prefix, int retval)
        {
            if (GlobalVar.DebugMode)
            {
                try
                {
                    if (logMutex == null) logMutex = new Object();

                    lock (logMutex)
                    {
                        using (TextWriter tw = new StreamWriter(GlobalVar.logFile, true))
                        {
                            tw.Write(DateTime.Now.ToString() + " ");
                            tw.Write(prefix + " ");
                            string res = "";
                            if (retval == 0)
                            {
                                res = line + ": OK";
                                tw.WriteLine(res);
                            }
                            else if (retval < 0)
                            {
                                res = line + ": ERROR";
                                tw.WriteLine(res);
                            }
                            else
                            {
                                res = line;
                                tw.WriteLine(res);
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// An uninstall entry counts as visible only when it has a non-empty DisplayName and has no
        /// ReleaseType, no ParentDisplayName and no SystemComponent value. This filters out updates
        /// and sub-components that are listed under a parent program.
        /// </summary>
        bool IsProgramVisible(Microsoft.Win32.RegistryKey subkey)
        {
            string name = (string)subkey.GetValue("DisplayName");
            string releaseType = (string)subkey.GetValue("ReleaseType");
            object systemComponent = subkey.GetValue("SystemComponent");
            string parentName = (string)subkey.GetValue("ParentDisplayName");

            return !string.IsNullOrEmpty(name)
                && string.IsNullOrEmpty(releaseType)
                && string.IsNullOrEmpty(parentName)
                && systemComponent == null;
        }

        /// <summary>
        /// Opens HKLM in the given registry view, walks the subkeys under regkey, and returns the
        /// DisplayVersion of the first visible entry whose DisplayName equals progName exactly. The
        /// match is ordinal, so case matters. When nothing matches the result is "", and an entry
        /// without a DisplayVersion gives null.
        /// </summary>
        string GetInstalledProgramVersionFromRegistry(Microsoft.Win32.RegistryView registryView, string regkey, string progName)
        {
            List<string> installedPrograms = new List<string>();
            string found = "";

            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, registryView).OpenSubKey(regkey))
                foreach (string subkey_name in key.GetSubKeyNames())
                {
                    using (Microsoft.Win32.RegistryKey subkey = key.OpenSubKey(subkey_name))
                        if (IsProgramVisible(subkey))
                        {
                            string name = subkey.GetValue("DisplayName") as string;
                            if (progName.Equals(name, StringComparison.Ordinal))
                            {
                                found = subkey.GetValue("DisplayVersion") as string;
                                return found;
                            }
                        }
                }

            return found;
        }

        /// <summary>
        /// The 64-bit view is tried first. The Wow6432Node path is used only when nothing was found
        /// there, and is read through the 64-bit view.
        /// </summary>
        string FindInstalledProgramAndReturnVersion(string name)
        {
            // An empty result from either lookup means the program was not found, so callers
            // receive "".
            string version = "";
            string val1 = GetInstalledProgramVersionFromRegistry(Microsoft.Win32.RegistryView.Registry64, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", name);
            if (string.IsNullOrEmpty(val1))
            {
                string val2 = GetInstalledProgramVersionFromRegistry(Microsoft.Win32.RegistryView.Registry64, "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall", name);
                if (!string.IsNullOrEmpty(val2))
                {
                    version = val2;
                }
            }
            else
            {
                version = val1;
            }
            return version;
        }

        string GetSwVersion(string appName)
        {
            string version = "";
            try
            {
                string fileVersion = FindInstalledProgramAndReturnVersion(appName);
                version = fileVersion;
                int pos = fileVersion.LastIndexOf(".");
                if (pos > 0)
                {
                    string lastChar = fileVersion.Substring(pos + 1);
                    int lastInt = Convert.ToInt32(lastChar);
                    if (lastInt == 0)
                    {
                        version = fileVersion.Substring(0, pos);
                    }
                }
            }
            catch (SystemException)
            { }
            return version;
        }

        /// <summary>
        /// Reports true when reading Settings[elementName].Value does not throw, and false when any
        /// exception occurs.
        /// </summary>
        bool ConfigElementExists(Xmlconfig xmlCfg, string elementName)
        {
            bool exists = false;
            try
            {
                string val = xmlCfg.Settings[elementName].Value;
                exists = true;
            }
            catch (Exception ex)
            {
                if (ex.Message == "Node not found")
                    exists = false;
                else
                    exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Writes the same four settings in both modes: fixed defaults when setDefault is true,
        /// otherwise the current GlobalVar configuration. Booleans are stored as "1" or "0".
        /// </summary>
        void AssignSettingsFileParameters(Xmlconfig xmlConfig, bool setDefault)
        {
            if (setDefault)
            {
                xmlConfig.Settings["AppendLog"].Value = "1";
                xmlConfig.Settings["NewMeasureConfirmation"].Value = "1";
                xmlConfig.Settings["UseCamera"].Value = "0";
                xmlConfig.Settings["Camera"].Value = "192.168.42.1";
            }
            else
            {
                xmlConfig.Settings["AppendLog"].Value = GlobalVar.cfgAppendLog ? "1" : "0";
                xmlConfig.Settings["NewMeasureConfirmation"].Value = GlobalVar.cfgNewMeasConfirm ? "1" : "0";
                xmlConfig.Settings["UseCamera"].Value = GlobalVar.cfgUseCamera ? "1" : "0";
                xmlConfig.Settings["Camera"].Value = GlobalVar.cfgCameraIpAddress;
            }
        }
        #endregion

        /// <summary>
        /// Returns the field's array itself, not a copy, so callers see later updates and any
        /// change they make alters the form's data.
        /// </summary>
        public float[] GetIHCValue()
        {
            return GlobalPowerValues;
        }

        /// <summary>
        /// Sets the flag before the window exists so PrintDebug starts forwarding as soon as
        /// DebugForm is assigned. Each call creates a new window.
        /// </summary>
        public void OpenFormDebug()
        {
            OpenDebugForm = true;
            DebugForm = new fDebug(this.DebugFormIntrf);
            DebugForm.Show();
        }

        /// <summary>
        /// Requires that OpenFormDebug has run, because DebugForm is used without a null check.
        /// </summary>
        public void CloseFormDebug()
        {
            DebugForm.Close();
        }

        /// <summary>
        /// When called off the UI thread it re-invokes itself through Invoke, so chkDebug is only
        /// changed on the thread that owns it. Any exception from Invoke is ignored.
        /// </summary>
        private void ChkDebugChangedCb(bool flag)
        {
            if (chkDebug.InvokeRequired)
            {
                FlagChanged f = new FlagChanged(this.ChkDebugChangedCb);
                try
                {
                    Invoke(f, new object[] { flag });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                chkDebug.Checked = flag;
                chkDebug.Refresh();
            }
        }
        /// <summary>
        /// Adds s to the pending hardware debug list, sends the whole list to the debug window if
        /// one is open, and then clears the list. Text queued earlier through AppendDebug therefore
        /// goes out in one batch with s, and is discarded when no debug window is open.
        /// </summary>
        public int PrintDebug(string s)
        {
            AppendDebug(s);
            if (DebugForm != null)
            {
                if (OpenDebugForm == true)
                {
                    DebugForm.SetTxtDebugStatusCb(GlobalVar.dbgHw.List);
                }
            }
            GlobalVar.dbgHw.Clear();
            return 0;
        }
        /// <summary>
        /// Only queues text. Nothing is shown until the next PrintDebug call.
        /// </summary>
        public int AppendDebug(string s)
        {
            GlobalVar.dbgHw.Add(s);
            return 0;
        }

        /// <summary>
        /// XORs the character codes of the whole string, so the caller decides which part of a
        /// sentence is covered. For example, "AB" gives 0x41 ^ 0x42 = 0x03. Convert.ToByte throws
        /// for characters above 255.
        /// </summary>
        int calcGPSchk(string sentence)
        {
            int nmeachk = 0;
            for (int i = 0; i < sentence.Length; i++)
            {
                nmeachk ^= Convert.ToByte(sentence[i]);
            }
            return nmeachk;
        }

        /// <summary>
        /// Handles three kinds of input. "$PRWIRID" sentences are only printed, "$GNGGA" sentences
        /// are parsed into the global position fields and the GPS label, and anything else is
        /// printed to the main debug output.
        /// </summary>
        private void DecodeSentence(string str)
        {
            if (str.StartsWith("$PRWIRID"))
            {
                // The 100 ms sleep that follows blocks whichever thread called DecodeSentence.
                PrintMainDebug(str, false);
                // nothing to do //
                Thread.Sleep(100);
            }
            else if (str.StartsWith("$GNGGA"))
            {
                try
                {
                    string LatDEG_MIN_SEC = "";
                    string LonDEG_MIN_SEC = "";

                    // The sentence is cut at the first CR or NUL so the last field does not carry
                    // line endings or buffer padding. For example, "...,08,1.0*5A\r\n\0" is cut at
                    // the "\r". A terminator at index 0 is ignored by the > 0 tests.
                    int L1ret = str.IndexOf('\r');
                    int L2ret = str.IndexOf('\0');
                    int indexCR = -1;
                    if (L1ret > 0 && L2ret > 0)
                        indexCR = Math.Min(L1ret, L2ret);
                    else
                    {
                        if (L1ret > 0)
                            indexCR = L1ret;
                        else if (L2ret > 0)
                            indexCR = L2ret;
                    }
                    if (indexCR > 0)
                        str = str.Remove(indexCR);

                    // GGA fields are read by position: 1 is the UTC time (stored here as
                    // sentenceId), 2 and 3 are latitude and its hemisphere, 4 and 5 are longitude
                    // and its hemisphere, and 6 is the fix quality. Fewer than 8 parts means
                    // nothing is updated.
                    string[] strarr = str.Split(',');
                    if (strarr.Length >= 8)
                    {
                        string sentenceId = strarr[1];
                        string latitud = strarr[2];
                        string northSouth = strarr[3];
                        string longitude = strarr[4];
                        string eastWest = strarr[5];
                        int quality = -1;
                        if (strarr[6].Length > 0)
                        {
                            // The quality is parsed with the current culture and then truncated.
                            // An empty field leaves -1, and a non-numeric field throws into the
                            // catch below.
                            quality = (int)Convert.ToDouble(strarr[6]);
                        }
                        int deg = 0;
                        double min = 0;
                        int deg2 = 0;
                        double min2 = 0;
                        DateTime time = DateTime.UtcNow;
                        // Both coordinates must be longer than 3 characters and have a valid
                        // hemisphere letter. Otherwise only the raw sentence is shown on the
                        // label.
                        if (latitud.Length > 3 && (northSouth == "N" || northSouth == "S") && longitude.Length > 3 && (eastWest == "E" || eastWest == "W"))
                        {
                            // Latitude has 2 degree digits and longitude has 3, and the rest is
                            // decimal minutes parsed with the invariant culture. For example,
                            // "4530.1234" gives 45 degrees and 30.1234 minutes. A failed TryParse
                            // leaves 0.
                            int.TryParse(latitud.Substring(0, 2), out deg);
                            double.TryParse(latitud.Substring(2), NumberStyles.Float, CultureInfo.InvariantCulture, out min);
                            int.TryParse(longitude.Substring(0, 3), out deg2);
                            double.TryParse(longitude.Substring(3), NumberStyles.Float, CultureInfo.InvariantCulture, out min2);
                            // Minutes above 60 are rejected as malformed, and nothing is stored
                            // while isGpsPowerOn is false. In both cases the raw sentence is shown
                            // instead.
                            if (min <= 60 && min2 <= 60 && isGpsPowerOn)
                            {
                                GlobalVar.LatitudeDEG = deg;
                                GlobalVar.LatitudeMIN = (int)Math.Floor(min);
                                // Seconds are the fractional minutes times 60. For 30.1234
                                // minutes, MIN is 30 and SEC is 0.1234 * 60 = 7.404.
                                GlobalVar.LatitudeSEC = (((min - GlobalVar.LatitudeMIN) * 60));
                                GlobalVar.LongitudeDEG = deg2;
                                GlobalVar.LongitudeMIN = (int)Math.Floor(min2);
                                GlobalVar.LongitudeSEC = (((min2 - GlobalVar.LongitudeMIN) * 60));
                                GlobalVar.LongitudeDir = eastWest;
                                GlobalVar.LatitudeDir = northSouth;
                                GlobalVar.GPSquality = quality;
                                GlobalVar.GPSstring = str;
                                // Builds text such as 45°30'7.40''N. The "##0.00" format rounds
                                // seconds to two decimals, so 7.404 becomes "7.40".
                                LonDEG_MIN_SEC = string.Format("{0}°{1}'{2}''{3}", string.Format("{0}", GlobalVar.LongitudeDEG.ToString("##0")), string.Format("{0}", GlobalVar.LongitudeMIN.ToString("##0")), string.Format("{0}", GlobalVar.LongitudeSEC.ToString("##0.00")), eastWest);
                                LatDEG_MIN_SEC = string.Format("{0}°{1}'{2}''{3}", string.Format("{0}", GlobalVar.LatitudeDEG.ToString("##0")), string.Format("{0}", GlobalVar.LatitudeMIN.ToString("##0")), string.Format("{0}", GlobalVar.LatitudeSEC.ToString("##0.00")), northSouth);

                                // The debug text shows the raw longitude field but the formatted
                                // latitude.
                                string strMsg = sentenceId + Environment.NewLine;
                                strMsg += longitude + " " + eastWest + Environment.NewLine;
                                strMsg += LatDEG_MIN_SEC + " " + northSouth + Environment.NewLine;
                                strMsg += "Quality " + quality.ToString() + Environment.NewLine;

                                PrintMainDebug(strMsg, false);
                                if (uc_M != null)  uc_M.UpdateteLblGPSInfo(Traduci("Decode GPS", "msg_0012") + "." + Traduci("Longitude", "msg_0013") + ": " + LonDEG_MIN_SEC + "   " + Traduci("Latitude", "msg_0014") + ": " + LatDEG_MIN_SEC);
                            }
                            else
                            {
                                if (uc_M != null)  uc_M.UpdateteLblGPSInfo(Traduci("Decode GPS", "msg_0012") + "... " + str);
                            }
                        }
                        else
                        {
                            if (uc_M != null)  uc_M.UpdateteLblGPSInfo(Traduci("Decode GPS", "msg_0012") + "... " + str);
                        }
                    }
                }
                    

                catch (Exception ex)
                {
                    // Any exception raised while parsing ends handling of this sentence. Fields
                    // already assigned keep their new values, and the label is not updated.
                    string ProDetailsID = ex.Message;
                }
            }
            else
            {
                PrintMainDebug(str, false);
            }
        }
        /// <summary>
        /// Only visible columns become table columns, and values are read from the cells of those
        /// same visible columns, in the same order.
        /// </summary>
        public DataTable GetDataTableFromDGV(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            int nbCol=0;
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.Visible==true)
                {
                    dt.Columns.Add(column.HeaderText);
                    nbCol += 1;
                }
            }

            // One array is reused for every row. DataRowCollection.Add copies the values into a
            // new row, so later rows do not overwrite earlier ones. Two visible columns with the
            // same header text make Columns.Add above throw.
            object[] cellValues = new object[nbCol];
            foreach (DataGridViewRow row in dgv.Rows)
            {
                int i = 0;
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.Visible == true) cellValues[i++] = row.Cells[column.Index].Value;
                }
                dt.Rows.Add(cellValues);
            }

            return dt;
        }

        /// <summary>
        /// The workbook is built in memory before the user picks a file. The sheet is named after
        /// GlobalVar.refCtl and gets a header row from the column names. Cancelling the dialog
        /// discards the workbook, and errors are shown in a message box.
        /// </summary>
        public void SaveExcelGrid(DataTable dt)
        {
            try
            {

                using (ExcelPackage pck = new ExcelPackage())
                {
                    ExcelWorksheet wsDt = pck.Workbook.Worksheets.Add(GlobalVar.refCtl);
                    wsDt.Cells["A1"].LoadFromDataTable(dt, true);
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "xlsx files (*.xlsx)|*.xlsx";
                    sfd.FilterIndex = 2;
                    sfd.RestoreDirectory = true;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {  // Ask a name to user
                       // Create excel file on physical disk  
                        pck.SaveAs(new System.IO.FileInfo(sfd.FileName));
                    }
                }

            }
            catch (Exception ex)
            {
                string message = "SaveExcelGrid error.";
                message += "\n\n" + ex.Message;
                MessageBox.Show(message, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads the table into an in-memory worksheet and writes it row by row, header row
        /// included. Every cell becomes double-quoted text, the delimiter is a comma, and the file
        /// is UTF-8. Nothing is written if the dialog is cancelled.
        /// </summary>
        public void SaveCSVGrid(DataTable dt)
        {
            try
            {
                using (ExcelPackage pck = new ExcelPackage())
                {
                    ExcelWorksheet wsDt = pck.Workbook.Worksheets.Add(GlobalVar.refCtl);
                    wsDt.Cells["A1"].LoadFromDataTable(dt, true);
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "csv files (*.scv)|*.csv";
                    sfd.FilterIndex = 2;
                    sfd.RestoreDirectory = true;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The worksheet's used range sets the row and column counts. Both column
                        // variables hold the same value, and the first is used only as the list
                        // capacity.
                        int numberOfColumns = wsDt.Dimension.End.Column;
                        List<string> record = new List<string>(numberOfColumns);
                        int maxColumnNumber = wsDt.Dimension.End.Column;
                        int totalNumberOfRows = wsDt.Dimension.End.Row;
                        var currentRowNumber = 1;

                        using (StreamWriter file = new StreamWriter(sfd.FileName, false, System.Text.Encoding.UTF8))
                        {
                            while (currentRowNumber <= totalNumberOfRows)
                            {
                                BuildRow(wsDt, record, currentRowNumber, maxColumnNumber);
                                WriteRecordToFile(record, file, currentRowNumber, totalNumberOfRows);
                                // The same list is reused for each row, so it must be cleared
                                // before BuildRow fills it again.
                                record.Clear();
                                ++currentRowNumber;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = "SaveExcelGrid error.";
                message += "\n\n" + ex.Message;
                MessageBox.Show(message, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes the record to StringUtils.ToDelimitedString with "," as the delimiter. Only the
        /// last row is written without a line terminator, so the file does not end with an empty
        /// line.
        /// </summary>
        private static void WriteRecordToFile(List<string> record, StreamWriter sw, int rowNumber, int totalRowCount)
        {
            var data = StringUtils.ToDelimitedString(record, ",", false, "", false);
            if (rowNumber == totalRowCount)
            {
                sw.Write(data);
            }
            else
            {
                sw.WriteLine(data);
            }
        }

        /// <summary>
        /// Walks columns 1 to maxColumnNumber of one row (EPPlus indexes start at 1) and appends
        /// one quoted value per column. Empty cells become "" so every row has the same number of
        /// fields.
        /// </summary>
        private static void BuildRow(ExcelWorksheet worksheet, List<string> currentRow, int currentRowNum, int maxColumnNumber)
        {
            var currentColumnNumber = 1;
            while (currentColumnNumber <= maxColumnNumber)
            {
                var cell = worksheet.Cells[currentRowNum, currentColumnNumber];
                if (cell == null)
                {
                    AddCellValue(string.Empty, currentRow);
                }
                else
                {
                    AddCellValue(GetCellText(cell), currentRow);
                }


                ++currentColumnNumber;
            }
        }

        /// <summary>
        /// A null value gives an empty string. Other values use ToString, so number formatting
        /// follows the current culture.
        /// </summary>
        private static string GetCellText(ExcelRangeBase cell)
        {
            return cell.Value == null ? string.Empty : cell.Value.ToString();
        }

        /// <summary>
        /// Wraps the value in double quotes. For example, 12.5 is added as "12.5" with the quote
        /// characters included.
        /// </summary>
        private static void AddCellValue(string s, List<string> record)
        {
            record.Add(string.Format("{0}{1}{0}", '"', s));
        }

        #region Gestione visualizzazione tracce "Multi Channel"
        /// <summary>
        /// Maps GlobalVar.CP_ModeView onto the plot flags. Disable turns EnableCP off and leaves
        /// the other flags unchanged. Single turns EnableCP on and ViewMultiCP off. Any other mode
        /// turns on both, and labels depend on the span; for example, a span of 200000 shows the
        /// labels and 500000 hides them.
        /// </summary>
        public void GestCPplot(FastPlotter plot)
        {
            if (GlobalVar.CP_ModeView == CP_View.Disable)
            {
                plot.EnableCP = false;
            }
            else
            {
                plot.EnableCP = true;
                if (GlobalVar.CP_ModeView == CP_View.Single)
                {
                    plot.ViewMultiCP = false;
                }
                else
                {
                    plot.ViewMultiCP = true;
                    // attivato se span inferiore a 500KHz
                    if (GlobalVar.GloabalSpan.UiVal < 500000)
                    {
                        plot.ViewMultiCPLbl = true;
                    }
                    else
                    {
                        plot.ViewMultiCPLbl = false;
                    }

                }

            }
        }
        #endregion
        /// <summary>
        /// Clamps the point's X into the plot area and scales the pixel offset to an index into
        /// Ydata. With Width 600, borders of 50 on each side, 1000 points and X = 300, the offset
        /// is 250 and the index is 1000 / 500 * 250 = 500. pt is a struct copy, so the caller's
        /// point is not changed. Any exception returns 0.
        /// </summary>
        public int TrovaIdxPlot(FastPlotter plot, Point pt)
        {
            int idx = 0;
            try
            {
                if (pt.X < plot.BorderLeft) pt.X = plot.BorderLeft + 1;
                int rig1 = plot.Width - plot.BorderRight;
                if (pt.X > rig1) pt.X = rig1 - 1;

                int deltaPixel = pt.X - plot.BorderLeft;
                int larghezzaPixel = plot.Width - plot.BorderLeft - plot.BorderRight;

                /* rapporto dati-pixel */
                double idxDouble = (double)(((double)plot.Ydata.Length / (double)larghezzaPixel) * (double)deltaPixel);
                idx = (int) idxDouble;
                // An index equal to the number of points is pulled back to the last valid index.
                if (idx >= plot.Ydata.Length) idx = plot.Ydata.Length - 1;
            }
            catch (Exception ex)
            {
                string ass = ex.Message;
            }

            return idx;
        }


        /// <summary>
        /// Gives false for a point outside the plot area, and for points left or right of it also
        /// moves the caller's X just inside the edge. Inside the area, freq is interpolated
        /// linearly across the visible range. For example, start 100, stop 200, BorderLeft 50,
        /// right edge 550 and X = 300 give 100 + 100 * 250 / 500 = 150.
        /// </summary>
        public bool CalcFreqFromPlot(FastPlotter plot, ref Point pt, ref Double freq)
        {
            freq = 0;
            bool done = false;

            try
            {
                if (pt.X < plot.BorderLeft)
                {
                    pt.X = plot.BorderLeft + 1;
                    return done;
                }

                int rig1 = plot.Width - plot.BorderRight;
                if (pt.X > rig1)
                {
                    pt.X = rig1 - 1;
                    return done;
                }

                if (pt.Y < plot.BorderTop)
                {
                    return done;
                }

                if (pt.Y > plot.Height - plot.BorderBottom)
                {
                    return done;
                }


                // The zoom range is used unless SpectrumPoint selects the last PointDiv entry, in
                // which case the full start/stop range applies.
                if (GlobalVar.SpectrumPoint.UiVal < GlobalVar.PointDiv.Length - 1)
                {
                    freq = GlobalVar.StartFreqZoom + ((GlobalVar.StopFreqZoom - GlobalVar.StartFreqZoom) * ((pt.X - plot.BorderLeft)) / (rig1 - plot.BorderLeft));
                }
                else
                {
                    freq = GlobalVar.StartFrequency.UiVal + ((GlobalVar.StopFrequency.UiVal - GlobalVar.StartFrequency.UiVal) * ((pt.X - plot.BorderLeft)) / (rig1 - plot.BorderLeft));
                }



            }
            catch (SystemException sx)
            {
                string WndProc = sx.Message;
            };

            done = true;

            return done;
        }
        #region System control handlers

        #region Scan-button section

        /// <summary>
        /// One button toggles scanning: it starts a scan when isSweepMode is 0 and stops it
        /// otherwise.
        /// </summary>
        internal void btn_startScan_Click(object sender, EventArgs e)
        {
            if (GlobalVar.isSweepMode.UiVal == 0)
            {
                StartScan();
            }
            else
            {
                StopScan();
            }
        }
        #endregion

        #region Show Tetra Info
        /// <summary>
        /// Does nothing while uc_T is null. Otherwise it only unchecks enTetraScan.
        /// </summary>
        public void RefreshTetraInfoPlot()
        {
            if (uc_T == null) return;
            uc_T.enTetraScan.Checked = false;
        }

        /// <summary>
        /// First, a frequency outside the current start/stop range recentres the span and moves the
        /// 8 markers to keep their point index, f = start + idx * (stop - start) /
        /// PointDiv[SpectrumPoint]. For example, start 400, stop 410, 1000 points and idx 250 give
        /// 402.5. Then, if slot 0 is inactive or tuned elsewhere, every receiver slot is reset and
        /// decoding restarts on slot 0. The result is always 0.
        /// </summary>
        public int SetNewManualTetra(uint freq, double freqMHz)
        {
            if (freqMHz < GlobalVar.StartFrequency.UiVal || freqMHz > GlobalVar.StopFrequency.UiVal)
            {
                string retStr = "";
                ChangeCenterFreq(freqMHz, ref retStr);
                for (int i = 0; i < 8; i++)
                {
                    double f2 = GlobalVar.StartFrequency.UiVal + (GlobalVar.markers[i].FreqOCTAIdx.UiVal * (GlobalVar.StopFrequency.UiVal - GlobalVar.StartFrequency.UiVal) / GlobalVar.PointDiv[GlobalVar.SpectrumPoint.UiVal]);
                    GlobalVar.markers[i].AbscissaValue = (double)f2;
                }

            }

            // Calling again with the same frequency while slot 0 is active keeps the collected
            // messages and statistics instead of restarting.
            if (freq != GlobalVar.tetraFormInfoUi.tuningFreq[0] || GlobalVar.tetraFormInfoUi.isActive[0] == 0)
            {
                // Elimination of the buffer containing all messages
                for (int i = 0; i < GlobalVar.MAXRX; i++)
                {
                    GlobalVar.tetraFormInfoUi.isActive[i] = 0;
                    GlobalVar.TetraInfoStr[i] = null;
                    GlobalVar.TetraInfoStr2[i] = null;
                    GlobalVar.TetraInfoStr3[i] = null;
                    GlobalVar.TetraInfoStrVER = "";
                    GlobalVar.TetraNeig[i] = "";

                    GlobalVar.Tetra_statistic[i] = new EvrivexStatistic();
                    GlobalVar.Tetra_statistic[i].RestartCalc();

                }

                // Starting the measurement
                GlobalVar.tetraFormInfoUi.tuningFreq[0] = freq;
                GlobalVar.tetraFormInfoUi.isActive[0] = 1;
                GlobalVar.EnableManualTetraDecoder = true;
                // The timeout array is replaced on each restart and only slot 0 gets a running
                // Stopwatch. Every other entry stays null.
                GlobalVar.DecodedTetraTimeoutMan = new Stopwatch[GlobalVar.MAXRX];
                GlobalVar.DecodedTetraTimeoutMan[0] = new Stopwatch();
                GlobalVar.DecodedTetraTimeoutMan[0].Start();
                GlobalVar.isSweepEnd=false;

                sw_history.Start();
                
            }

            return 0;
        }
        /// <summary>
        /// Ends manual decoding and marks every slot inactive, but keeps the decoded text and
        /// statistics. Because isActive[0] becomes 0, a later SetNewManualTetra with the same
        /// frequency still clears those buffers and restarts.
        /// </summary>
        public void StopManualTetra()
        {
            GlobalVar.isSweepMode.UiVal = 0;
            GlobalVar.isSweepEnd = true;
            GlobalVar.EnableManualTetraDecoder = false;
            for (int i = 0; i < GlobalVar.tetraFormInfoUi.isActive.Length; i++) GlobalVar.tetraFormInfoUi.isActive[i] = 0;
        }
        #endregion

        #endregion
    }

}

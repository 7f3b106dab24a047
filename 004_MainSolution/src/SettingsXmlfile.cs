/*
 * Maps a fixed set of device settings between the shared state in GlobalVar and an XML file whose
 * name is built from the device serial number. The constructor declares the schema: three named
 * sections, each with typed fields. Loading clears the fields and streams the file with
 * XmlTextReader to find which sections and fields are present. It copies each value it finds from
 * an Xmlconfig view of the same file, then LoadDataToGlobals pushes the values into GlobalVar,
 * taking the PLL1 reference from the EEPROM when that read succeeds. Saving runs the other way:
 * SaveDataFromGlobals, then a write through Xmlconfig to the directory recorded by the last load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace MainSolution
{
    /// <summary>
    /// The field lists in Nodes are also the set of names the parser accepts, so an element that is
    /// not declared here is read past and never stored.
    /// </summary>
    public class SettingsXmlfile
    {
        public const string DEFAULT_SUBFOLDER = "";
        public const string DEFAULT_FILENAME = "Settings.xml";


        /// <summary>
        /// Declares the schema only and sets no values. Field order matters because
        /// LoadDataToGlobals walks fields in declaration order. In CALIBRATION each Unit field must
        /// come before its value field: the unit case replaces the global ServiceValue, and the
        /// value case then writes into that new object.
        /// </summary>
        public SettingsXmlfile()
        {
            SettingFilePath = "";
            

            SettingsXmlNode node = new SettingsXmlNode("FRONTEND");
            Nodes = new List<SettingsXmlNode>();

            // The ValueType given here picks which Xmlconfig accessor both loading and saving use
            // for this field, so changing it changes how the text in the file is parsed and
            // written.
            SettingsXmlField field = new SettingsXmlField("FRONTENDIDX", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("PREFILTERON", SettingsXmlFieldTypes.boolean);
            node.Fields.Add(field);

            field = new SettingsXmlField("XOSCILLATOR", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("GPSON", SettingsXmlFieldTypes.boolean);
            node.Fields.Add(field);

            field = new SettingsXmlField("GPSANTENNA", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            Nodes.Add(node);
                      
            
            // These fields map one to one onto members of GlobalVar.tuningRow, except OL1opMode,
            // which is converted through PLLOpModeString.
            node = new SettingsXmlNode("DOWNCONVERTER");
            
            field = new SettingsXmlField("IsOL1fixed", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("IsOL2input", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("Unit", SettingsXmlFieldTypes.generic);
            node.Fields.Add(field);

            field = new SettingsXmlField("CFStart", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            field = new SettingsXmlField("CFStop", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            field = new SettingsXmlField("SWAPIQ", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("SIGNOL1", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("IF1", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            field = new SettingsXmlField("SIGNOL2", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);

            field = new SettingsXmlField("OLF2", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            field = new SettingsXmlField("IF2", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            field = new SettingsXmlField("OL1opMode", SettingsXmlFieldTypes.generic);
            node.Fields.Add(field);

            Nodes.Add(node);
                                 

            node = new SettingsXmlNode("CALIBRATION");
            // Unit fields are generic, so they are stored as plain text; the value fields beside
            // them are doubles.
            field = new SettingsXmlField("CALIBIF2Unit", SettingsXmlFieldTypes.generic);
            node.Fields.Add(field);            
            field = new SettingsXmlField("CALIBIF2", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field); ;
            field = new SettingsXmlField("IsCALIBPLL1", SettingsXmlFieldTypes.integer);
            node.Fields.Add(field);
            field = new SettingsXmlField("CALIBPLL1Unit", SettingsXmlFieldTypes.generic);
            node.Fields.Add(field);
            field = new SettingsXmlField("CALIBPLL1", SettingsXmlFieldTypes.floating);
            node.Fields.Add(field);

            Nodes.Add(node);
                
        }

        /// <summary>
        /// A directory, not a file; the file name is this path plus a backslash, the serial number
        /// and "_Settings.xml". Only LoadSettingsFromFile sets it after construction, so a save
        /// made before any load builds the name from the empty string.
        /// </summary>
        public string SettingFilePath { get; set; }
        /// <summary>
        /// The parser stores indices into this list in parentType, so the list must not change
        /// while a load is running.
        /// </summary>
        public List<SettingsXmlNode> Nodes { get; set; }
               
              
        /// <summary>
        /// Delegates to each node; LoadSettingsFromFile calls it before parsing so that field state
        /// comes from the file being read.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                Nodes[i].Clear();
            }
        }

        /// <summary>
        /// Expects the parser to have filled the fields already. Sections and fields are matched by
        /// name. FRONTEND writes fallback values for fields missing from the file, while the other
        /// two sections leave their globals untouched.
        /// </summary>
        void LoadDataToGlobals()
        {
            bool pll1RefException = false;
            uint pll1RefRead = 0;
            double pll1RefValue = 0;
            int ret;


            // The EEPROM is read before the loop so its result is known by the time CALIBPLL1 is
            // reached; a return of 0 means success.
            ret = GlobalVar.ReadPLLRefFromEEprom(ref pll1RefRead);
            if (ret != 0)
            {
                // Only -4, -1 and -2 produce a message; any other nonzero code falls back to the
                // file without telling the user.
                switch (ret)
                {
                    case -4: MessageBox.Show("Read PLL reference from EEprom exception. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                    case -1: MessageBox.Show("Read PLL reference from EEprom failed. Read value from Xml file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                    case -2: MessageBox.Show("Uninitialized PLL reference in EEprom. Set value in EEprom from Service", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); break;
                    default: break;
                }

                // Any nonzero result sets this flag, and CALIBPLL1 then takes the number stored in
                // the file instead.
                pll1RefException = true;
            }
            else
            {
                // The unsigned reading is widened to double so it can be passed to FormatFromHz
                // later.
                pll1RefValue = pll1RefRead;               
            }


            for (int i = 0; i < Nodes.Count; i++)
            {
                // Fallbacks when a field was not read: preamplifier index 0, prefilter 0,
                // oscillator 1, GPS antenna 1. GPSON has no fallback and keeps whatever the global
                // already held.
                if (Nodes[i].Name == "FRONTEND")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        switch (Nodes[i].Fields[j].Name)
                        {
                            case "FRONTENDIDX":
                                if (Nodes[i].Fields[j].IsNotAssigned == false)
                                {
                                    GlobalVar.DecodePreamplifer((int)Nodes[i].Fields[j].IValue);
                                }
                                else
                                {
                                    GlobalVar.DecodePreamplifer(0);
                                }
                                break;

                            case "PREFILTERON":
                                if (Nodes[i].Fields[j].IsNotAssigned == false)
                                {
                                    // The entry at index 9 of enFrontEnd receives this field. With
                                    // no FrontendWork object, nothing is written and the value is
                                    // dropped.
                                    if (GlobalVar.FrontendWork != null) GlobalVar.FrontendWork.enFrontEnd[9].UiVal = (int)Nodes[i].Fields[j].IValue;
                                }
                                else
                                {
                                    if (GlobalVar.FrontendWork != null) GlobalVar.FrontendWork.enFrontEnd[9].UiVal = 0;
                                }
                                break;

                            case "XOSCILLATOR":
                                if (Nodes[i].Fields[j].IsNotAssigned == false)
                                {
                                    GlobalVar.DecodeXoscilltor((int)Nodes[i].Fields[j].IValue);
                                }
                                else
                                {
                                    GlobalVar.DecodeXoscilltor(1);
                                }
                                break;

                            case "GPSON":
                                if (Nodes[i].Fields[j].IsNotAssigned == false)
                                {
                                    GlobalVar.EnableGpsPowerOn = Nodes[i].Fields[j].BValue;
                                }
                                break;

                            case "GPSANTENNA":                                                              
                                if (Nodes[i].Fields[j].IsNotAssigned == false)
                                {
                                    GlobalVar.DecodeGpsAntenna((int)Nodes[i].Fields[j].IValue);
                                }
                                else
                                {
                                    GlobalVar.DecodeGpsAntenna(1);
                                }
                                break;

                            default: break;
                        }
                    }
                }
                else if (Nodes[i].Name == "DOWNCONVERTER")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        // A field missing from the file is skipped here, so the global keeps its
                        // previous value rather than getting a default.
                        if (Nodes[i].Fields[j].IsNotAssigned == false)
                        {
                            switch (Nodes[i].Fields[j].Name)
                            {
                                case "IsOL1fixed": GlobalVar.tuningRow.IsOL1fixed = (int)Nodes[i].Fields[j].IValue; break;
                                case "IsOL2input": GlobalVar.tuningRow.IsOL2input = (int)Nodes[i].Fields[j].IValue; break;
                                case "OL1mode": GlobalVar.tuningRow.OL1mode = Nodes[i].Fields[j].Value; break;
                                case "Unit": GlobalVar.tuningRow.Unit = Nodes[i].Fields[j].Value; break;
                                case "CFStart": GlobalVar.tuningRow.CFStart = Nodes[i].Fields[j].FValue; break;
                                case "CFStop": GlobalVar.tuningRow.CFStop = Nodes[i].Fields[j].FValue; break;
                                case "SWAPIQ": GlobalVar.tuningRow.SwapIQ = (int)Nodes[i].Fields[j].IValue; break;
                                case "SIGNOL1": GlobalVar.tuningRow.SignOL1 = (int)Nodes[i].Fields[j].IValue; break;
                                case "IF1": GlobalVar.tuningRow.IF1 = Nodes[i].Fields[j].FValue; break;
                                case "SIGNOL2": GlobalVar.tuningRow.SignOL2 = (int)Nodes[i].Fields[j].IValue; break;
                                case "OLF2": GlobalVar.tuningRow.OLF2 = Nodes[i].Fields[j].FValue; break;
                                case "IF2": GlobalVar.tuningRow.IF2 = Nodes[i].Fields[j].FValue; break;
                                // The stored text is turned back into a numeric mode by
                                // PLLOpModeString.Set and read out through Value.
                                // SaveDataFromGlobals does the reverse through Get.
                                case "OL1opMode":
                                    {
                                        PLLOpModeString pllOpModeString = new PLLOpModeString();
                                        pllOpModeString.Set(Nodes[i].Fields[j].Value);
                                        GlobalVar.pll1OpMode.UiVal = pllOpModeString.Value;
                                    }
                                    break;
                                
                            }
                        }
                    }
                }
                else if (Nodes[i].Name == "CALIBRATION")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        if (Nodes[i].Fields[j].IsNotAssigned == false)
                        {
                            switch (Nodes[i].Fields[j].Name)
                            {
                                case "CALIBIF2Unit": 
                                    // Each load replaces the ServiceValue object with one carrying
                                    // the unit from the file. If the unit field is missing, the
                                    // CALIBIF2 case writes into whatever object the global already
                                    // held.
                                    GlobalVar.CalibrationIf2Frequency = new ServiceValue("Ref IF2 Freq", Nodes[i].Fields[j].Value, new double[] { 45.5 }); break;
                                case "CALIBIF2": 
                                    GlobalVar.CalibrationIf2Frequency.Value = Nodes[i].Fields[j].FValue; break;
                                case "IsCALIBPLL1": 
                                    // Normalised to 0 or 1: a stored 7 becomes 1, and 0 stays 0.
                                    GlobalVar.EnablePll1Reference = (Nodes[i].Fields[j].IValue != 0) ? 1 : 0; break;
                                case "CALIBPLL1Unit": 
                                    GlobalVar.CalibrationPll1Frequency = new ServiceValue("Ref PLL1 Freq", Nodes[i].Fields[j].Value, new double[] { 50 }); break;
                                case "CALIBPLL1":
                                    // After a successful EEPROM read, the file's number is ignored
                                    // and the raw reading goes to FormatFromHz with the unit set
                                    // by CALIBPLL1Unit. For example, a reading of 1000 is passed
                                    // as 1000.0. This branch runs only when CALIBPLL1 exists in
                                    // the file, so without that element the EEPROM value is never
                                    // applied.
                                    if (pll1RefException == false) GlobalVar.CalibrationPll1Frequency.Value = GlobalVar.FormatFromHz(pll1RefValue, GlobalVar.CalibrationPll1Frequency.Unit);
                                    else GlobalVar.CalibrationPll1Frequency.Value = Nodes[i].Fields[j].FValue;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This fills every declared field from the globals before writing. PREFILTERON is left
        /// unset when FrontendWork is null, as when loading.
        /// </summary>
        void SaveDataFromGlobals()
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Name == "FRONTEND")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        switch (Nodes[i].Fields[j].Name)
                        {
                            // The Encode calls are the counterparts of the Decode calls used when
                            // loading, so a saved index reloads to the same state.
                            case "FRONTENDIDX": Nodes[i].Fields[j].IValue = GlobalVar.EncodePreamplifer(); break;                                                           
                            // Stored as true only when UiVal is exactly 1; any other value writes
                            // false.
                            case "PREFILTERON": if (GlobalVar.FrontendWork != null) Nodes[i].Fields[j].BValue = GlobalVar.FrontendWork.enFrontEnd[9].UiVal == 1 ? true : false; break;
                            case "XOSCILLATOR": Nodes[i].Fields[j].IValue = GlobalVar.EncodeXoscilltor(); break;
                            case "GPSON": Nodes[i].Fields[j].BValue = GlobalVar.EnableGpsPowerOn; break;
                            case "GPSANTENNA": Nodes[i].Fields[j].IValue = GlobalVar.EncodeGpsAntenna(); break;
                            default: break;
                        }
                    }
                }
                else if (Nodes[i].Name == "DOWNCONVERTER")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        switch (Nodes[i].Fields[j].Name)
                        {
                            case "IsOL1fixed": Nodes[i].Fields[j].IValue = GlobalVar.tuningRow.IsOL1fixed; break;
                            case "IsOL2input": Nodes[i].Fields[j].IValue = GlobalVar.tuningRow.IsOL2input; break;
                            case "OL1mode": Nodes[i].Fields[j].Value = GlobalVar.tuningRow.OL1mode; break;
                            case "Unit": Nodes[i].Fields[j].Value = GlobalVar.tuningRow.Unit; break;
                            case "CFStart": Nodes[i].Fields[j].FValue = GlobalVar.tuningRow.CFStart; break;
                            case "CFStop": Nodes[i].Fields[j].FValue = GlobalVar.tuningRow.CFStop; break;
                            case "SWAPIQ": Nodes[i].Fields[j].IValue = GlobalVar.tuningRow.SwapIQ; break;
                            case "SIGNOL1": Nodes[i].Fields[j].IValue = GlobalVar.tuningRow.SignOL1; break;
                            case "IF1": Nodes[i].Fields[j].FValue = GlobalVar.tuningRow.IF1; break;
                            case "SIGNOL2": Nodes[i].Fields[j].IValue = GlobalVar.tuningRow.SignOL2; break;
                            case "OLF2": Nodes[i].Fields[j].FValue = GlobalVar.tuningRow.OLF2; break;
                            case "IF2": Nodes[i].Fields[j].FValue = GlobalVar.tuningRow.IF2; break;                            
                            case "OL1opMode":
                                {
                                    PLLOpModeString pllOpModeString = new PLLOpModeString(GlobalVar.pll1OpMode.UiVal);
                                    Nodes[i].Fields[j].Value = pllOpModeString.Get();
                                }
                                break;                            
                        }
                    }
                }
                else if (Nodes[i].Name == "CALIBRATION")
                {
                    for (int j = 0; j < Nodes[i].Fields.Count; j++)
                    {
                        switch (Nodes[i].Fields[j].Name)
                        {
                            case "CALIBIF2Unit": Nodes[i].Fields[j].Value = GlobalVar.CalibrationIf2Frequency.Unit; break;
                            case "CALIBIF2": Nodes[i].Fields[j].FValue = GlobalVar.CalibrationIf2Frequency.Value; break;
                            // Same 0 or 1 normalisation as on load, so a global of 3 is written as
                            // 1.
                            case "IsCALIBPLL1": Nodes[i].Fields[j].IValue = (GlobalVar.EnablePll1Reference != 0) ? 1 : 0; break;
                            case "CALIBPLL1Unit": Nodes[i].Fields[j].Value = GlobalVar.CalibrationPll1Frequency.Unit; break;
                            case "CALIBPLL1": Nodes[i].Fields[j].FValue = GlobalVar.CalibrationPll1Frequency.Value; break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FilePath is a directory. SaveOnLoadException decides whether a failed load is repaired
        /// by writing a fresh file and loading again, or only reported.
        /// </summary>
        public void LoadSettingsFromFile(string FilePath, bool SaveOnLoadException)
        {
            Clear();

            this.SettingFilePath = FilePath;
            // For example, FilePath "C:\cfg" with serial number 123 gives
            // "C:\cfg\123_Settings.xml".
            string FileNname =  this.SettingFilePath + @"\" + GlobalVar.serialNumber + "_Settings.xml";

            CultureInfo oldCi = Thread.CurrentThread.CurrentCulture;
            // With en-us, numbers such as "45.5" are read with a point as the decimal separator
            // whatever the user's culture is; the finally block restores the old culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

            string Name = "";
            XmlTextReader reader = null;
            Xmlconfig data = null;
            // Index into Nodes of the section currently open, or -1 when the reader is outside any
            // section.
            int parentType = -1;
                     
            try
            {                
                // Two views of the same file are used: the reader streams elements to find which
                // sections and fields are present, and data supplies their values looked up by
                // section and field name.
                reader = new XmlTextReader(FileNname);                
                // With no resolver, the reader does not fetch external DTDs or entities.
                reader.XmlResolver = null;
                data = new Xmlconfig(FileNname, false);

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            Name = reader.Name;

                            // Inside a section, every start element at any depth is compared
                            // case-sensitively with the field names. The first match is filled,
                            // and unknown names are ignored.
                            if (parentType >= 0)
                            {
                                for (int j = 0; j < this.Nodes[parentType].Fields.Count; j++)
                                {
                                    if (Name.Equals(this.Nodes[parentType].Fields[j].Name, StringComparison.Ordinal))
                                    {
                                        switch (this.Nodes[parentType].Fields[j].ValueType)
                                        {
                                            // Example: inside FRONTEND, parentType is 0, and a
                                            // GPSON element matches a boolean field, so its BValue
                                            // is taken from
                                            // data.Settings["FRONTEND"]["GPSON"].boolValue.
                                            case SettingsXmlFieldTypes.generic: this.Nodes[parentType].Fields[j].Value = data.Settings[this.Nodes[parentType].Name][this.Nodes[parentType].Fields[j].Name].Value; break;
                                            case SettingsXmlFieldTypes.boolean: this.Nodes[parentType].Fields[j].BValue = data.Settings[this.Nodes[parentType].Name][this.Nodes[parentType].Fields[j].Name].boolValue; break;
                                            case SettingsXmlFieldTypes.integer: this.Nodes[parentType].Fields[j].IValue = data.Settings[this.Nodes[parentType].Name][this.Nodes[parentType].Fields[j].Name].intValue; break;
                                            case SettingsXmlFieldTypes.floating: this.Nodes[parentType].Fields[j].FValue = data.Settings[this.Nodes[parentType].Name][this.Nodes[parentType].Fields[j].Name].doubleValue; break;
                                        }                                        
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Outside a section, only a start element whose name equals a
                                // section name opens one; the root element and any other element
                                // leave parentType at -1.
                                for (int i = 0; i < this.Nodes.Count; i++)
                                {
                                    if (Name.Equals(this.Nodes[i].Name, StringComparison.Ordinal))
                                    {
                                        parentType = i;
                                        break;
                                    }
                                }
                            }
                            break;

                        case XmlNodeType.EndElement:
                            Name = reader.Name;
                            // A section closes on an end tag that matches any section name. End
                            // tags of fields do not match, so they leave parentType as it is.
                            if (parentType >= 0)
                            {
                                for (int i = 0; i < this.Nodes.Count; i++)
                                {
                                    if (Name.Equals(this.Nodes[i].Name, StringComparison.Ordinal))
                                    {
                                        parentType = -1;
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                }
                // The reader is closed first. LoadDataToGlobals runs only if the whole parse
                // finished without an exception.
                reader.Close();

                LoadDataToGlobals();
            }
            catch (Exception Ex)
            {
                // Any failure lands here: a missing file, malformed XML, a lookup in data that
                // throws, or an exception from LoadDataToGlobals. The reader is closed so the file
                // can be overwritten, a fresh file is written from the current globals, and the
                // load is repeated once with the flag false, so a second failure shows a message
                // instead of recursing.
                if (SaveOnLoadException == true)
                {
                    if (reader != null) reader.Close();
                    // No culture switch is requested because this thread is already set to en-us
                    // by this method.
                    this.SaveSettingsToFile(true, false);
                    this.LoadSettingsFromFile(FilePath, false);
                }
                else
                {
                    MessageBox.Show(Ex.Message, "SwSettingLoad");
                }
            }
            finally
            {
                // Runs after the recovery path too. The inner load restores en-us, and this line
                // then puts back the culture the caller had.
                Thread.CurrentThread.CurrentCulture = oldCi;

                if (reader != null) reader.Dispose();                
            }
        }

        /// <summary>
        /// With newFile true, an empty Xmlconfig is filled, so the file holds only the declared
        /// fields; with false, the existing file is opened and the declared fields are written into
        /// it. Errors are shown in a message box and not thrown, so callers, including the recovery
        /// in LoadSettingsFromFile, cannot tell that the save failed.
        /// </summary>
        public void SaveSettingsToFile(bool newFile, bool convertCultureInfo)
        {
            Xmlconfig xmlConfig = null;
            CultureInfo oldCi = null; 


            if (convertCultureInfo == true)
            {
                oldCi = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
            }   
            
            try 
            {
                // Globals are copied into the fields first so the file reflects the current state.
                // This sits inside the try so that a failure here is reported like any other.
                this.SaveDataFromGlobals();
                string FileNname = this.SettingFilePath + @"\" + GlobalVar.serialNumber + "_Settings.xml";

                if (newFile == true)
                {
                    xmlConfig = new Xmlconfig();
                }
                else
                {
                    xmlConfig = new Xmlconfig(FileNname, true);
                }                

                // Every declared field is written, whether or not it was read on load, with its
                // declared type picking the accessor.
                for (int i = 0; i < this.Nodes.Count; i++)
                {
                    for (int j = 0; j < this.Nodes[i].Fields.Count; j++)
                    {

                        switch (this.Nodes[i].Fields[j].ValueType)
                        {
                            case SettingsXmlFieldTypes.generic: xmlConfig.Settings[this.Nodes[i].Name][this.Nodes[i].Fields[j].Name].Value = this.Nodes[i].Fields[j].Value; break;
                            case SettingsXmlFieldTypes.boolean: xmlConfig.Settings[this.Nodes[i].Name][this.Nodes[i].Fields[j].Name].boolValue = this.Nodes[i].Fields[j].BValue; break;
                            case SettingsXmlFieldTypes.integer: xmlConfig.Settings[this.Nodes[i].Name][this.Nodes[i].Fields[j].Name].intValue = (int)this.Nodes[i].Fields[j].IValue; break;
                            case SettingsXmlFieldTypes.floating: xmlConfig.Settings[this.Nodes[i].Name][this.Nodes[i].Fields[j].Name].doubleValue = this.Nodes[i].Fields[j].FValue; break;                            
                        }                        
                    }
                }

                // Written under the same name that LoadSettingsFromFile reads.
                xmlConfig.Save(FileNname);
            }
            catch (Exception Ex) 
            {
                MessageBox.Show(Ex.Message, "SwSettingSave");
            }
            finally
            {
                if (convertCultureInfo == true)
                {
                    // oldCi is set only when the culture was switched, so the culture is restored
                    // only in that case.
                    Thread.CurrentThread.CurrentCulture = oldCi;
                }

                if (xmlConfig != null) xmlConfig.Dispose();                
            }            
        }

    }
}

/*
 * Keeps twelve PLL command strings in memory and moves them to and from a small XML file with a
 * PLL root element. The parameterless load builds a per-serial-number path under the projects
 * folder and reads the cmd0 to cmd11 elements. If that read fails for any reason, it writes the
 * current state back through the parameterless save, which also creates the folder. The overloads
 * that take a file name read or write only the cmd elements and report errors in a message box.
 * DefaultSettings fills a fixed set of commands and saves them to the path held by the instance.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace MainSolution
{
    public class PLLSettingsXmlFile
    {
        /// <summary>
        /// This count sizes the array in Clear, and every loop here runs over Commands.Length, so
        /// the element names run from cmd0 to cmd11.
        /// </summary>
        public const int MAX_COMMANDS = 12;
        /// <summary>
        /// The leading backslash lets this be appended straight to the projects path with no
        /// separator added.
        /// </summary>
        public const string DEFAULT_SUBFOLDER = @"\SERVICE";
        public const string DEFAULT_FILENAME = "PLLSettings.xml";

        /// <summary>
        /// Because Clear runs here, Commands is never null after construction and holds twelve
        /// empty strings.
        /// </summary>
        public PLLSettingsXmlFile()
        {
            DirPathData = "";
            Filename = "";
            FullPathData = "";

            Clear();
        }
        public string DirPathData     { get; set; }
        public string Filename        { get; set; }
        public string FullPathData    { get; set; }
        public string[] Commands      { get; set; }

        /// <summary>
        /// A new array is assigned rather than the old one being emptied, so any reference still
        /// held to the previous array keeps its values.
        /// </summary>
        public void Clear()
        {
            Commands = new string[MAX_COMMANDS];
            for (int i = 0; i < Commands.Length; i++)
                Commands[i] = "";
        }

        public void LoadPLLSettingsFromFile()
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture; //----- Save the current culture information.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");   //----- Use the EN culture

            // Both fields are set before reading so that the fallback save in the catch block
            // writes to the same place. For example, with a projects path P and serial number S,
            // the file is P\SERVICE\S_PLLSettings.xml.
            DirPathData = GlobalVar.default_ProjectsPath + DEFAULT_SUBFOLDER;
            Filename = GlobalVar.serialNumber + "_" + PLLSettingsXmlFile.DEFAULT_FILENAME;
            
            // Clearing first means any cmd element missing from the file leaves its slot as an
            // empty string.
            Clear();
            // Each text node is assigned to the name of the last start or end tag seen.
            string elementName = "";
            XmlTextReader reader = null;
            
            try
            {
                FullPathData = GlobalVar.default_ProjectsPath + PLLSettingsXmlFile.DEFAULT_SUBFOLDER + "\\" + Filename;
                reader = new XmlTextReader(FullPathData);
                // Setting the resolver to null stops the reader from fetching external resources
                // such as DTDs.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: elementName = reader.Name; break;              //----- Element
                        case XmlNodeType.EndElement: elementName = reader.Name; break;           //----- EndElement
                        case XmlNodeType.Text:
                            // DirPathData changes only when the file has a DirPathCollaudi element
                            // with text; otherwise it keeps the default set above.
                            if (elementName.Equals("DirPathCollaudi", System.StringComparison.Ordinal))      DirPathData = reader.Value;
                            // Names are compared ordinally, so case must match exactly, and
                            // elements beyond cmd11 are ignored. An empty element produces no text
                            // node, so its slot stays empty. If a name repeats, the last text
                            // wins.
                            for (int i = 0; i<Commands.Length; i++)
                            {
                                string cmdName = "cmd" + i.ToString();
                                if (elementName.Equals(cmdName, System.StringComparison.Ordinal)) Commands[i] = reader.Value;
                            }
                            break;                                                               //----- Text
                    }
                }
                reader.Close();
            }
            catch (System.Exception)
            {
                // Any read failure, including a missing file or folder, writes the current state.
                // Clear() has already run, so the rewritten file holds twelve empty commands
                // unless the exception came after some were read.
                if (reader != null)
                    reader.Close();
                // This save shows its own errors in a message box, so a failure there does not
                // escape this method.
                SavePLLSettingsToFile();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;     // Restore the current culture information.

                if (reader != null)
                    reader.Dispose();
            }
        }
        public void SavePLLSettingsToFile()
        {
            XmlTextWriter w = null;
            
            try
            {
                // Creating the folder lets the first save succeed on a machine where the SERVICE
                // folder does not exist yet.
                if (!Directory.Exists(DirPathData))
                    Directory.CreateDirectory(DirPathData);

                // The path is rebuilt from DirPathData, so a folder read from the file redirects
                // where this save writes.
                FullPathData = DirPathData + "\\" + Filename;
                w = new XmlTextWriter(FullPathData, System.Text.Encoding.UTF8);     // create an XmlTextWriter instance with the output filename and encoding
                w.Formatting = Formatting.Indented;                                 //    To make XML attractive, ident the element
                w.WriteStartDocument();                                             //    Start the doc

                //----- Puts the <PLL><USB></USB><DirPath>C:\Projects\SERVICE</DirPath><cmd0>FA01118000000;</cmd0>...<cmd11>GR00;</cmd11>
                w.WriteStartElement("PLL");
                w.WriteWhitespace("\n ");
                // The USB element is always written empty, and neither loader reads it.
                w.WriteElementString("USB", "");
                w.WriteWhitespace("\n ");
                w.WriteElementString("DirPath", DirPathData);
                w.WriteWhitespace("\n ");
                // One element is written per slot in index order, empty ones included, so the file
                // always lists every command.
                for (int c = 0; c < Commands.Length; c++)
                {
                    string cmdName = "cmd" + c.ToString();
                    w.WriteElementString(cmdName, Commands[c]);
                    w.WriteWhitespace("\n ");
                }
                w.WriteEndElement();
                w.WriteWhitespace("\n ");

                w.WriteEndDocument();                                               // End the doc
                w.Close();
            }
            catch (System.Exception exc)
            {
                // The exception is not rethrown, so the caller carries on as if the save had
                // succeeded.
                MessageBox.Show(exc.Message, "SavePLLSettingsToFile");
            }
            finally
            {
                if (w != null)
                    w.Dispose();
            }
        }
        /// <summary>
        /// This overload leaves DirPathData, Filename and FullPathData untouched and does not write
        /// a file on failure. Since Clear runs first, a failed read leaves empty slots, or only the
        /// commands read before the error.
        /// </summary>
        public void LoadPLLSettingsFromFile(string filename)
        {
            Clear();
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture; //----- Save the current culture information.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");   //----- Use the EN culture

            string elementName = "";
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(filename);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: elementName = reader.Name; break;              //----- Element
                        case XmlNodeType.EndElement: elementName = reader.Name; break;
                        //----- EndElement
                        case XmlNodeType.Text:
                            for (int i = 0; i < Commands.Length; i++)
                            {
                                string cmdName = "cmd" + i.ToString();
                                if (elementName.Equals(cmdName, System.StringComparison.Ordinal)) Commands[i] = reader.Value;
                            }
                            break;                                                               //----- Text
                    }
                }
                reader.Close();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "LoadPLLSettingsFromFile");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;     // Restore the current culture information.

                if (reader != null)
                    reader.Dispose();
            }
        }
        /// <summary>
        /// The given path is used as is: no folder is created, FullPathData is not updated, and the
        /// USB and DirPath elements are omitted.
        /// </summary>
        public void SavePLLSettingsToFile(string filename)
        {
            XmlTextWriter w = null;

            try
            {
                w = new XmlTextWriter(filename, System.Text.Encoding.UTF8);         //    create an XmlTextWriter instance with the output filename and encoding
                w.Formatting = Formatting.Indented;                                 //    To make XML attractive, ident the element
                w.WriteStartDocument();                                             //    Start the doc

                //----- Puts the <PLL><cmd0>FA01118000000;</cmd0>...<cmd11>GR00;</cmd11>
                w.WriteStartElement("PLL");
                w.WriteWhitespace("\n ");
                for (int c = 0; c < Commands.Length; c++)
                {
                    string cmdName = "cmd" + c.ToString();
                    w.WriteElementString(cmdName, Commands[c]);
                    w.WriteWhitespace("\n ");
                }
                w.WriteEndElement();
                w.WriteWhitespace("\n ");

                w.WriteEndDocument();                                               // End the doc
                w.Close();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, "SavePLLSettingsToFile");
            }
            finally
            {
                if (w != null)
                    w.Dispose();
            }
        }
        /// <summary>
        /// Slots 0 to 5 and 11 are filled, and 6 to 10 stay empty. The save goes to DirPathData and
        /// Filename, so these need to be set first, as the parameterless load does.
        /// </summary>
        public void DefaultSettings()
        {
            Clear();
            Commands[0]  = "FA01118000000;";
            Commands[1]  = "FA01118500000;";
            Commands[2]  = "FM100390012500;";
            Commands[3]  = "FM100395012500;";
            Commands[4]  = "FM000390012500;";
            Commands[5]  = "FM000395012500;";
            Commands[6]  = "";
            Commands[7]  = "";
            Commands[8]  = "";
            Commands[9]  = "";
            Commands[10] = "";
            Commands[11] = "GR00;";
            SavePLLSettingsToFile();
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MainSolution
{
    /// <summary>
    /// XML settings file of sections and keys: Settings["section"]["key"].Value is the text of the
    /// element configuration/section/key. Reading a missing element throws "Node not found";
    /// writing creates it. A missing file gives an empty document.
    /// </summary>
    public class Xmlconfig : IDisposable
    {
        private XmlDocument xmlDoc;
        private string fileName;
        private bool commitOnUnload;

        public ConfigSetting Settings { get; private set; }

        public Xmlconfig()
        {
            xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement("configuration"));
            Settings = new ConfigSetting(xmlDoc.DocumentElement);
        }

        /// <summary>
        /// commitOnUnload true saves the file again on Dispose.
        /// </summary>
        public Xmlconfig(string fileName, bool commitOnUnload) : this()
        {
            this.fileName = fileName;
            this.commitOnUnload = commitOnUnload;
            if (File.Exists(fileName))
            {
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);
                Settings = new ConfigSetting(xmlDoc.DocumentElement);
            }
        }

        public void Save(string fileName)
        {
            xmlDoc.Save(fileName);
        }

        public void Dispose()
        {
            if (commitOnUnload && fileName != null) Save(fileName);
            commitOnUnload = false;
        }
    }

    /// <summary>
    /// A node of Xmlconfig.Settings, found by its path of names below the root. The typed values
    /// are the element text in invariant culture (booleans as "1"/"0").
    /// </summary>
    public class ConfigSetting
    {
        private XmlElement root;
        private ConfigSetting parent;
        private string name;

        internal ConfigSetting(XmlElement root)
        {
            this.root = root;
        }

        private ConfigSetting(ConfigSetting parent, string name)
        {
            this.parent = parent;
            this.name = name;
        }

        public ConfigSetting this[string name]
        {
            get { return new ConfigSetting(this, name); }
        }

        private XmlElement Find(bool create)
        {
            if (parent == null) return root;
            XmlElement p = parent.Find(create);
            if (p == null) return null;
            XmlElement e = p[name];
            if (e == null && create) e = (XmlElement)p.AppendChild(p.OwnerDocument.CreateElement(name));
            return e;
        }

        public string Value
        {
            get
            {
                XmlElement e = Find(false);
                if (e == null) throw new Exception("Node not found");
                return e.InnerText;
            }
            set { Find(true).InnerText = value; }
        }

        public int intValue
        {
            get { return int.Parse(Value, CultureInfo.InvariantCulture); }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public double doubleValue
        {
            get { return double.Parse(Value, CultureInfo.InvariantCulture); }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }

        public bool boolValue
        {
            get { string v = Value.Trim(); return v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase); }
            set { Value = value ? "1" : "0"; }
        }
    }
}

using System.Collections.Generic;
using System.Globalization;

namespace MainSolution
{
    /// <summary>
    /// A section of SettingsXmlfile (FRONTEND, DOWNCONVERTER, CALIBRATION) and its fields.
    /// Clear keeps the fields and only resets their values.
    /// </summary>
    public class SettingsXmlNode
    {
        public string Name { get; set; }
        public List<SettingsXmlField> Fields { get; set; }

        public SettingsXmlNode(string name)
        {
            Name = name;
            Fields = new List<SettingsXmlField>();
        }

        public void Clear()
        {
            for (int i = 0; i < Fields.Count; i++)
            {
                Fields[i].Clear();
            }
        }
    }

    /// <summary>
    /// One field of a section. The value is kept once and read through any of the typed views
    /// (a boolean field set true reads IValue 1, as SettingsXmlfile applies PREFILTERON).
    /// IsNotAssigned stays true until a value is set, so after Clear it tells whether the file
    /// held the field.
    /// </summary>
    public class SettingsXmlField
    {
        private string text;
        private double number;

        public string Name { get; set; }
        public SettingsXmlFieldTypes ValueType { get; set; }
        public bool IsNotAssigned { get; private set; }

        public string Value
        {
            get { return text; }
            set
            {
                text = value;
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    number = 0;
                IsNotAssigned = false;
            }
        }

        public double FValue
        {
            get { return number; }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }

        public int IValue
        {
            get { return (int)number; }
            set { FValue = value; }
        }

        public bool BValue
        {
            get { return number != 0; }
            set { FValue = value ? 1 : 0; }
        }

        public SettingsXmlField(string name, SettingsXmlFieldTypes valueType)
        {
            Name = name;
            ValueType = valueType;
            Clear();
        }

        public void Clear()
        {
            text = "";
            number = 0;
            IsNotAssigned = true;
        }
    }
}

using System.Collections.Generic;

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
    /// One field of a section. IsNotAssigned stays true until a value is set, so after Clear it
    /// tells whether the file held the field.
    /// </summary>
    public class SettingsXmlField
    {
        private string value;
        private int iValue;
        private double fValue;
        private bool bValue;

        public string Name { get; set; }
        public SettingsXmlFieldTypes ValueType { get; set; }
        public bool IsNotAssigned { get; private set; }

        public string Value { get { return value; } set { this.value = value; IsNotAssigned = false; } }
        public int IValue { get { return iValue; } set { iValue = value; IsNotAssigned = false; } }
        public double FValue { get { return fValue; } set { fValue = value; IsNotAssigned = false; } }
        public bool BValue { get { return bValue; } set { bValue = value; IsNotAssigned = false; } }

        public SettingsXmlField(string name, SettingsXmlFieldTypes valueType)
        {
            Name = name;
            ValueType = valueType;
            Clear();
        }

        public void Clear()
        {
            value = "";
            iValue = 0;
            fValue = 0;
            bValue = false;
            IsNotAssigned = true;
        }
    }
}

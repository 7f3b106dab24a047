namespace MainSolution
{
    /// <summary>
    /// The ushort counterpart of IntParameter: UI and hardware values clamped to MinVal..MaxVal
    /// through the properties; the constructor assigns without clamping.
    /// </summary>
    public class UshortParameter
    {
        private ushort uiVal;
        private ushort hwVal;
        public int IncrStep;
        public int MaxVal;
        public int MinVal;
        public int MaxStep;
        public int MinStep;

        public ushort UiVal
        {
            get { return uiVal; }
            set { uiVal = Clamp(value); }
        }

        public ushort HwVal
        {
            get { return hwVal; }
            set { hwVal = Clamp(value); }
        }

        public UshortParameter(ushort UiVal, int HwVal, int IncrStep, int MaxVal, int MinVal, int MaxStep, int MinStep)
        {
            this.MaxVal = MaxVal;
            this.MinVal = MinVal;
            this.MaxStep = MaxStep;
            this.MinStep = MinStep;
            this.IncrStep = IncrStep;
            uiVal = UiVal;
            hwVal = (ushort)HwVal;
        }

        private ushort Clamp(int value)
        {
            if (value > MaxVal)
                return (ushort)MaxVal;
            if (value < MinVal)
                return (ushort)MinVal;
            return (ushort)value;
        }
    }
}

namespace MainSolution
{
    /// <summary>
    /// One spectrum marker (element of GlobalVar.markers, shared with the plot controls).
    /// FreqOCTAIdx.UiVal is the marker position as an index into the OCTA spectrum buffer;
    /// AbscissaValue is the same position as a frequency in AbscissaUnit.
    /// </summary>
    public class Marker
    {
        public bool Enabled;
        public bool Selected;
        public bool DeltaEnable;
        public double AbscissaValue;
        public string AbscissaUnit;
        public string OrdinateUnit;
        public BasicCplx OrdinateValue;
        public string DisplayString;
        public IntParameter FreqOCTAIdx;
    }
}

/*
 * Pairs unit names with .NET numeric format strings: six decimals for MHz, three for kHz, none for
 * Hz, and one or two for dB.
 */
namespace MainSolution
{
    public class FrequencyFormatTypes
    {
        public const string FREQ_TYPE_MHz = "MHz";
        public const string FREQ_TYPE_kHz = "kHz";
        public const string FREQ_TYPE_Hz = "Hz";

        public const string FREQ_FORMAT_MHz = "###0.000000";
        public const string FREQ_FORMAT_kHz = "###0.000";
        public const string FREQ_FORMAT_Hz = "###0";
    }

    public class AmplitudeFormatTypes
    {
        public const string FREQ_TYPE_DB = "dB";

        public const string FREQ_FORMAT_DB = "##0.0";
        public const string FREQ_FORMAT_DB1 = "##0.00";
    }
}

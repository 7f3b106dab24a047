namespace MainSolution
{
    /// <summary>
    /// Header of a recorded IQ file as the device reports it (OCTA_CMD_GET_WAV_FILE_INFO): 8-byte
    /// center frequency, 4-byte sample rate, 4-byte bandwidth slot, then the _unused slots. The
    /// 48-byte reply leaves room for 8 slots, which carry the front-end configuration of the
    /// recording (index, oscillator frequency, levels).
    /// </summary>
    public class WavFileInfo
    {
        public const int UNUSED_SLOTS = 8;

        public long _centerFreqHz;
        public int _sampleRate;
        public int _bandwidth;
        public int[] _unused = new int[UNUSED_SLOTS];

        public void Reset()
        {
            _centerFreqHz = 0;
            _sampleRate = 0;
            _bandwidth = 0;
            _unused = new int[UNUSED_SLOTS];
        }
    }
}

namespace MainSolution
{
    /// <summary>
    /// TETRA link statistics of one receiver from OCTA_CMD_GET_STATISTICS_TETRA (v2.16, replaces
    /// tetra_statistics): the device sends counter pairs, ber_ber errors over ber_n samples
    /// giving the vector error in percent, and bits_bits Hz summed over bits_n bursts giving the
    /// mean frequency error. blk_n (decoded blocks) is not kept.
    /// </summary>
    public class tetra_statistics_verr
    {
        public double _verr_perc;
        public double _ferr_Hz;

        public void Set(int ber_n, int ber_ber, int bits_bits, int blk_n, int bits_n)
        {
            _verr_perc = (ber_n > 0) ? 100.0 * ber_ber / ber_n : 0;
            _ferr_Hz = (bits_n > 0) ? (double)bits_bits / bits_n : 0;
        }
    }
}

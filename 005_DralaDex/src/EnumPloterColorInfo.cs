/*
 * Groups thirteen plot element colors in one struct and lists four service tab identifiers in an
 * enum.
 */
namespace DralaDex
{
    /// <summary>
    /// A default instance holds Color.Empty in every field, not black.
    /// </summary>
    public struct PloterColorInfo
    {
        public System.Drawing.Color BkgColor;
        public System.Drawing.Color GridColor;
        public System.Drawing.Color RefLineColor;
        public System.Drawing.Color DataDrawColor1;
        public System.Drawing.Color DataDrawColor2;
        public System.Drawing.Color DataDrawColor3;
        public System.Drawing.Color DataDrawColor4;
        public System.Drawing.Color RefDrawColor1;
        public System.Drawing.Color RefDrawColor2;
        public System.Drawing.Color RefDrawColor3;
        public System.Drawing.Color RefDrawColor4;
        public System.Drawing.Color NoteColor;
        public System.Drawing.Color NoteColor2;
    }
    public enum ServiceTabs
    {
        /// <summary>
        /// Implicit values run 0 to 3 in this order, so reordering changes them.
        /// </summary>
        SRV_CALIBRATION,
        SRV_GPS,
        SRV_PLL,
        SRV_TUNING
    }
}

/*
 * Groups one power measurement's distances, phase, measured power and reference power as doubles.
 */
namespace DralaDex
{
    public struct PowerMeasureStruct
    {
        public double DistX;
        public double DistY;
        public double Dist;
        public double Phase;
        public double MeasPower;
        public double RefPower;
    }
}

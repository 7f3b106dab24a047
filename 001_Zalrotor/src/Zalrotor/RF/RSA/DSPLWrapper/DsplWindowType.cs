/*
 * Lists spectral window types, each with an explicit int value. The values run from 0 to 14 and
 * then jump to 16, leaving 15 unassigned, so raw integers cast to this type may not name a defined
 * member.
 */
namespace Zalrotor.RF.RSA.DSPLWrapper
{
    public enum DsplWindowType : int
    {
        WindowRectangle = 0,
        WindowBlackmanHarris = 1,
        WindowFlatTop = 2,
        WindowHann = 3,
        WindowGauss = 4,
        WindowCISPR6dB = 5,
        WindowMil6dB = 6,
        WindowKaiser = 7,
        WindowHamming = 8,
        WindowBlackman = 9,
        WindowBarlett = 10,
        WindowTriangular = 11,
        WindowTukey = 12,
        WindowChebyshev = 13,
        WindowUserDefined = 14,
        WindowNone = 16,
    }
}

/*
 * Wraps a native cubic Hermite interpolator held through m_pDspl, with separate 32-bit and 64-bit
 * native vectors for input and output points. The double and float Interpolate overloads both
 * forward to a five-argument overload, passing false as the last argument. Dispose() calls
 * Dispose(true), which runs ReleaseNative, and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class CubicHermiteInterpolation : IDisposable
	{
		bool m_disposed;

		unsafe DSPL.CubicHermiteInterpolation* m_pDspl;

		// new 32b 
		unsafe DSPL.VecReal32* m_vecReal32XIn;
		unsafe DSPL.VecReal32* m_vecReal32YIn;
		unsafe DSPL.VecReal32* m_vecReal32XOut;
		unsafe DSPL.VecReal32* m_vecReal32YOut;

		// new 64b
		unsafe DSPL.VecReal64* m_vecReal64XIn;
		unsafe DSPL.VecReal64* m_vecReal64YIn;
		unsafe DSPL.VecReal64* m_vecReal64XOut;
		unsafe DSPL.VecReal64* m_vecReal64YOut;

		public int Interpolate(DoubleArray inX, DoubleArray inY, DoubleArray outX, DoubleArray outY)
		{
			return Interpolate(inX, inY, outX, outY, false);
		}

		public int Interpolate(FloatArray inX, FloatArray inY, FloatArray outX, FloatArray outY)
		{
			return Interpolate(inX, inY, outX, outY, false);
		}

	    #region IDisposable Members
	    /// <summary>
	    /// ReleaseNative runs only when disposing is true, so a call with false releases nothing
	    /// here.
	    /// </summary>
	    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	    {
	        if (disposing)
	        {
	            ReleaseNative();
	        }
	    }

	    public void Dispose()
	    {
	        Dispose(true);
	        GC.SuppressFinalize(this);
	    }
	    #endregion

	}
}

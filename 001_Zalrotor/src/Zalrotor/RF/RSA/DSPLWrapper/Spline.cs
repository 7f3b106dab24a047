/*
 * Wraps a native spline interpolator held through m_pDspl, with 32-bit and 64-bit native vectors
 * for input and output points. The scalar Interpolate overloads evaluate a single point: they pack
 * outX into a one-element array, call the array overload and read its first result back. Dispose()
 * runs Dispose(true), which calls ReleaseNative, and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Spline : IDisposable
	{
		bool m_disposed;

		unsafe DSPL.Spline* m_pDspl;
         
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

		public int Interpolate(DoubleArray inX, DoubleArray inY, double outX, out double outY)
		{
			DoubleArray outXArray;
			DoubleArray outYArray = new DoubleArray();

			outXArray = new DoubleArray();
			// Count is set to 1 before index 0 is written, so the query array holds exactly one x
			// value.
			outXArray.Count = 1;
			outXArray[0] = outX;

			int retVal = Interpolate(inX, inY, outXArray, outYArray);
			// outY is read from index 0 regardless of retVal, and retVal is then returned
			// unchanged to the caller.
			outY = outYArray[0];

			return retVal;
		}

		public int Interpolate(FloatArray inX, FloatArray inY, float outX, out float outY)
		{
			FloatArray outXArray;
			FloatArray outYArray = new FloatArray();
			 
			outXArray = new FloatArray();
			outXArray.Count = 1;
			outXArray[0] = outX;

			int retVal = Interpolate(inX, inY, outXArray, outYArray);
			// As in the double overload, the single result sits at index 0 and the status code
			// passes straight through.
			outY = outYArray[0];

			return retVal;
		}


	    #region IDisposable Members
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

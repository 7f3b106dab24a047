using System;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Spline
	{
		/// <summary>
		/// Natural cubic spline through (inX, inY), evaluated at outX into outY. Returns 0, or a
		/// negative value when the native library refuses the input (fewer than two points, inX
		/// not increasing, inX and inY of different length).
		/// </summary>
		public unsafe int Interpolate(DoubleArray inX, DoubleArray inY, DoubleArray outX, DoubleArray outY)
		{
			if (m_disposed)
				throw new ObjectDisposedException(GetType().Name);
			if (m_pDspl == null)
				Allocate();
			Helper.CopyDouble(inX, m_vecReal64XIn);
			Helper.CopyDouble(inY, m_vecReal64YIn);
			Helper.CopyDouble(outX, m_vecReal64XOut);
			int retVal = Module1.SplineInterpolate(m_pDspl, m_vecReal64XIn, m_vecReal64YIn, m_vecReal64XOut, m_vecReal64YOut);
			if (retVal == 0)
				Helper.CopyDouble(m_vecReal64YOut, outY, outX.Count);
			return retVal;
		}

		public unsafe int Interpolate(FloatArray inX, FloatArray inY, FloatArray outX, FloatArray outY)
		{
			if (m_disposed)
				throw new ObjectDisposedException(GetType().Name);
			if (m_pDspl == null)
				Allocate();
			Helper.CopyFloat(inX, m_vecReal32XIn);
			Helper.CopyFloat(inY, m_vecReal32YIn);
			Helper.CopyFloat(outX, m_vecReal32XOut);
			int retVal = Module1.SplineInterpolate(m_pDspl, m_vecReal32XIn, m_vecReal32YIn, m_vecReal32XOut, m_vecReal32YOut);
			if (retVal == 0)
				Helper.CopyFloat(m_vecReal32YOut, outY, 0, outX.Count);
			return retVal;
		}

		/// <summary>The native interpolator and its eight vectors, made on first use.</summary>
		unsafe void Allocate()
		{
			m_pDspl = (DSPL.Spline*)Module1.New((ulong)sizeof(DSPL.Spline));
			m_vecReal64XIn = (DSPL.VecReal64*)Module1.New((ulong)sizeof(DSPL.VecReal64));
			m_vecReal64YIn = (DSPL.VecReal64*)Module1.New((ulong)sizeof(DSPL.VecReal64));
			m_vecReal64XOut = (DSPL.VecReal64*)Module1.New((ulong)sizeof(DSPL.VecReal64));
			m_vecReal64YOut = (DSPL.VecReal64*)Module1.New((ulong)sizeof(DSPL.VecReal64));
			m_vecReal32XIn = (DSPL.VecReal32*)Module1.New((ulong)sizeof(DSPL.VecReal32));
			m_vecReal32YIn = (DSPL.VecReal32*)Module1.New((ulong)sizeof(DSPL.VecReal32));
			m_vecReal32XOut = (DSPL.VecReal32*)Module1.New((ulong)sizeof(DSPL.VecReal32));
			m_vecReal32YOut = (DSPL.VecReal32*)Module1.New((ulong)sizeof(DSPL.VecReal32));
		}

		unsafe void ReleaseNative()
		{
			if (m_disposed)
				return;
			Helper.Free(m_vecReal32XIn); Helper.Free(m_vecReal32YIn); Helper.Free(m_vecReal32XOut); Helper.Free(m_vecReal32YOut);
			Helper.Free(m_vecReal64XIn); Helper.Free(m_vecReal64YIn); Helper.Free(m_vecReal64XOut); Helper.Free(m_vecReal64YOut);
			Module1.delete(m_pDspl, (ulong)sizeof(DSPL.Spline));
			m_pDspl = null;
			m_disposed = true;
		}
	}
}

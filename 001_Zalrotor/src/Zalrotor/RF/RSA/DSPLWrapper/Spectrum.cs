using System;
using System.Runtime.InteropServices;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Spectrum : IDisposable
	{
		bool m_disposed;
		int m_size;

		unsafe DSPL.Spectrum* m_pDspl;
		unsafe DSPL.VecCplx32* m_vecCplx32In;
		unsafe DSPL.VecReal32* m_vecReal32Out;
		unsafe DSPL.VecReal32* m_vecReal32In;

		public unsafe Spectrum(int size, DsplWindowType winType)
		{
			Init();

			m_size = size;

			// Dynamically allocate a Spectrum object inside the native lib 
			// (this calls "new Spectrum" inside the C lib)
			DSPL.Spectrum* p = (DSPL.Spectrum*)Module1.New(248ul);
			// If construction throws, success stays false, so finally frees the raw block instead
			// of leaking it.
			bool success = false;
			try
			{
				if (p != null)
				{
					// With no window parameter given, 0 is passed as the parameter.
					m_pDspl = Module1.CreateSpectrumWithWindow(p, size, (DSPL.WindowType)winType, 0f);
					success = true;
				}
				else
					m_pDspl = null;
			}
			finally
			{
				if (!success)
				{
					Module1.delete(p, 248ul);
				}
			}
		}

		/// <summary>
		/// Same as the constructor above, but winPara is forwarded to the native window.
		/// </summary>
		public unsafe Spectrum(int size, DsplWindowType winType, float winPara)
		{
			Init();

			m_size = size;

			// Dynamically allocate a Spectrum object inside the native lib 
			// (this calls "new Spectrum" inside the C lib)
			DSPL.Spectrum* p = (DSPL.Spectrum*)Module1.New(248ul);
			bool success = false;
			try
			{
				if (p != null)
				{
					m_pDspl = Module1.CreateSpectrumWithWindow(p, size, (DSPL.WindowType)winType, winPara);
					success = true;
				}
				else
					m_pDspl = null;
			}
			finally
			{
				if (!success) 
				{
					Module1.delete(p, 248ul);
				}
			}
		}

		/// <summary>
		/// With no window type given, the plain native constructor is used.
		/// </summary>
		public unsafe Spectrum(int size)
		{
			Init();

			m_size = size;

			// Dynamically allocate a Spectrum object inside the native lib 
			// (this calls "new Spectrum" inside the C lib)
			DSPL.Spectrum* p = (DSPL.Spectrum*)Module1.New(248ul);
			bool success = false;
			try
			{
				if (p != null)
				{
					m_pDspl = Module1.CreateSpectrum(p, size);
					success = true;
				}
				else
					m_pDspl = null;
			}
			finally
			{
				if (!success)
				{
					Module1.delete(p, 248ul);
				}
			}
		}

		#region Convert between Native and Managed enums

		private DSPL.WindowType GetNativeWindowType(DsplWindowType winType)
		{
			// The cast maps enum members by numeric value, so both enums must keep matching
			// values.
			return (DSPL.WindowType)winType;
		}
		#endregion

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

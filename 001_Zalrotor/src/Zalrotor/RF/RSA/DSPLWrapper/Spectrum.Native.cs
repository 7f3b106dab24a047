using System;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Spectrum
	{
		/// <summary>Puts the object in its empty state before the native spectrum is made.</summary>
		unsafe void Init()
		{
			m_disposed = false;
			m_pDspl = null;
			m_vecCplx32In = null;
			m_vecReal32Out = null;
			m_vecReal32In = null;
		}

		unsafe void ReleaseNative()
		{
			if (m_disposed)
				return;
			Helper.Free(m_vecCplx32In);
			Helper.Free(m_vecReal32Out);
			Helper.Free(m_vecReal32In);
			Module1.delete(m_pDspl, 248ul);
			m_pDspl = null;
			m_disposed = true;
		}
	}
}

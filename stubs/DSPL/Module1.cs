// Stand-in for the global functions of the native DSPL library (operator new/delete, the
// constructors and the interpolation routines), as the C++/CLI wrapper calls them.
using System;
using System.Runtime.InteropServices;
using DSPL;

public static unsafe class Module1
{
	public static void* New(ulong size)
	{
		void* p = (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++)
			((byte*)p)[i] = 0;
		return p;
	}

	public static void delete(void* p, ulong size)
	{
		if (p != null)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	public static DSPL.Spectrum* CreateSpectrum(DSPL.Spectrum* self, int size)
	{
		return CreateSpectrumWithWindow(self, size, WindowType.Rectangle, 0f);
	}

	public static DSPL.Spectrum* CreateSpectrumWithWindow(DSPL.Spectrum* self, int size, WindowType w, float winPara)
	{
		if (size <= 0 || !Enum.IsDefined(typeof(WindowType), w))
			throw new DSPLException("Spectrum: invalid size or window");
		self->Size = size;
		self->Window = w;
		self->WinPara = winPara;
		return self;
	}

	public static int SplineInterpolate(DSPL.Spline* self, VecReal64* xIn, VecReal64* yIn, VecReal64* xOut, VecReal64* yOut)
	{
		self->Calls++;
		return Put(NaturalSpline(Get(xIn), Get(yIn), Get(xOut)), yOut);
	}

	public static int SplineInterpolate(DSPL.Spline* self, VecReal32* xIn, VecReal32* yIn, VecReal32* xOut, VecReal32* yOut)
	{
		self->Calls++;
		return Put(NaturalSpline(Get(xIn), Get(yIn), Get(xOut)), yOut);
	}

	public static int CubicHermiteInterpolate(DSPL.CubicHermiteInterpolation* self, VecReal64* xIn, VecReal64* yIn, VecReal64* xOut, VecReal64* yOut, bool monotone)
	{
		self->Calls++;
		return Put(Hermite(Get(xIn), Get(yIn), Get(xOut), monotone), yOut);
	}

	public static int CubicHermiteInterpolate(DSPL.CubicHermiteInterpolation* self, VecReal32* xIn, VecReal32* yIn, VecReal32* xOut, VecReal32* yOut, bool monotone)
	{
		self->Calls++;
		return Put(Hermite(Get(xIn), Get(yIn), Get(xOut), monotone), yOut);
	}

	/// <summary>Natural cubic spline through (x, y) evaluated at t; null when the input is unusable.</summary>
	static double[] NaturalSpline(double[] x, double[] y, double[] t)
	{
		int n = x.Length;
		if (n < 2 || y.Length != n || !Increasing(x))
			return null;
		// second derivatives m, with m[0] = m[n-1] = 0 (natural spline): tridiagonal solve
		double[] m = new double[n], c = new double[n];
		for (int i = 1; i < n - 1; i++)
		{
			double h0 = x[i] - x[i - 1], h1 = x[i + 1] - x[i];
			double a = h0 / 6, b = (h0 + h1) / 3, r = (y[i + 1] - y[i]) / h1 - (y[i] - y[i - 1]) / h0;
			double den = b - a * c[i - 1];
			c[i] = h1 / 6 / den;
			m[i] = (r - a * m[i - 1]) / den;
		}
		for (int i = n - 2; i > 0; i--)
			m[i] -= c[i] * m[i + 1];
		double[] r0 = new double[t.Length];
		for (int k = 0; k < t.Length; k++)
		{
			int i = Segment(x, t[k]);
			double h = x[i + 1] - x[i], A = (x[i + 1] - t[k]) / h, B = (t[k] - x[i]) / h;
			r0[k] = A * y[i] + B * y[i + 1] + ((A * A * A - A) * m[i] + (B * B * B - B) * m[i + 1]) * h * h / 6;
		}
		return r0;
	}

	/// <summary>
	/// Cubic Hermite interpolation with finite-difference tangents; monotone limits the tangents
	/// (Fritsch-Carlson) so that monotone data stay monotone. Null when the input is unusable.
	/// </summary>
	static double[] Hermite(double[] x, double[] y, double[] t, bool monotone)
	{
		int n = x.Length;
		if (n < 2 || y.Length != n || !Increasing(x))
			return null;
		double[] d = new double[n - 1], m = new double[n];
		for (int i = 0; i < n - 1; i++)
			d[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]);
		m[0] = d[0];
		m[n - 1] = d[n - 2];
		for (int i = 1; i < n - 1; i++)
			m[i] = monotone && d[i - 1] * d[i] <= 0 ? 0 : (d[i - 1] + d[i]) / 2;
		if (monotone)
			for (int i = 0; i < n - 1; i++)
			{
				if (d[i] == 0) { m[i] = m[i + 1] = 0; continue; }
				double a = m[i] / d[i], b = m[i + 1] / d[i], s = a * a + b * b;
				if (s > 9) { m[i] = 3 * a / Math.Sqrt(s) * d[i]; m[i + 1] = 3 * b / Math.Sqrt(s) * d[i]; }
			}
		double[] r = new double[t.Length];
		for (int k = 0; k < t.Length; k++)
		{
			int i = Segment(x, t[k]);
			double h = x[i + 1] - x[i], s = (t[k] - x[i]) / h, s2 = s * s, s3 = s2 * s;
			r[k] = (2 * s3 - 3 * s2 + 1) * y[i] + (s3 - 2 * s2 + s) * h * m[i] + (-2 * s3 + 3 * s2) * y[i + 1] + (s3 - s2) * h * m[i + 1];
		}
		return r;
	}

	static bool Increasing(double[] x)
	{
		for (int i = 1; i < x.Length; i++)
			if (!(x[i] > x[i - 1]))
				return false;
		return true;
	}

	/// <summary>Index i of the interval [x[i], x[i+1]] holding t; the end intervals extend outwards.</summary>
	static int Segment(double[] x, double t)
	{
		int i = 0;
		while (i < x.Length - 2 && t > x[i + 1])
			i++;
		return i;
	}

	static double[] Get(VecReal64* v)
	{
		double[] a = new double[v->Size];
		for (int i = 0; i < a.Length; i++)
			a[i] = v->Data[i];
		return a;
	}

	static double[] Get(VecReal32* v)
	{
		double[] a = new double[v->Size];
		for (int i = 0; i < a.Length; i++)
			a[i] = v->Data[i];
		return a;
	}

	/// <summary>Writes the result into the output vector: 0, or -1 when there is none.</summary>
	static int Put(double[] r, VecReal64* v)
	{
		if (r == null)
			return -1;
		v->Resize(r.Length);
		for (int i = 0; i < r.Length; i++)
			v->Data[i] = r[i];
		return 0;
	}

	static int Put(double[] r, VecReal32* v)
	{
		if (r == null)
			return -1;
		v->Resize(r.Length);
		for (int i = 0; i < r.Length; i++)
			v->Data[i] = (float)r[i];
		return 0;
	}
}

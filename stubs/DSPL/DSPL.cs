// Stand-in for the native DSPL C++ library that the 001 wrapper drives through pointers:
// plain unmanaged structs in native memory, and the interpolation math the wrapper asks for.
using System;
using System.Runtime.InteropServices;

namespace DSPL
{
	public enum WindowType : int
	{
		Rectangle = 0, BlackmanHarris = 1, FlatTop = 2, Hann = 3, Gauss = 4, CISPR6dB = 5, Mil6dB = 6,
		Kaiser = 7, Hamming = 8, Blackman = 9, Barlett = 10, Triangular = 11, Tukey = 12, Chebyshev = 13,
		UserDefined = 14, None = 16,
	}

	public class DSPLException : Exception
	{
		public DSPLException(string message) : base(message) { }
	}

	/// <summary>The spectrum object: its size and window, set when it is constructed in place.</summary>
	public struct Spectrum
	{
		public int Size;
		public WindowType Window;
		public float WinPara;
	}

	public struct Spline
	{
		public int Calls;
	}

	public struct CubicHermiteInterpolation
	{
		public int Calls;
	}

	/// <summary>A vector of Size elements in native memory (Data is allocated with Resize).</summary>
	public unsafe struct VecReal32 { public float* Data; public int Size; public void Resize(int n) { Data = (float*)Vec.Realloc(Data, n, sizeof(float)); Size = n; } }
	public unsafe struct VecReal64 { public double* Data; public int Size; public void Resize(int n) { Data = (double*)Vec.Realloc(Data, n, sizeof(double)); Size = n; } }
	/// <summary>Complex vectors keep I and Q interleaved: element k is Data[2k] + j Data[2k+1].</summary>
	public unsafe struct VecCplx32 { public float* Data; public int Size; public void Resize(int n) { Data = (float*)Vec.Realloc(Data, n, 2 * sizeof(float)); Size = n; } }
	public unsafe struct VecCplx64 { public double* Data; public int Size; public void Resize(int n) { Data = (double*)Vec.Realloc(Data, n, 2 * sizeof(double)); Size = n; } }
	public unsafe struct VecInt16 { public short* Data; public int Size; public void Resize(int n) { Data = (short*)Vec.Realloc(Data, n, sizeof(short)); Size = n; } }
	public unsafe struct VecInt32 { public int* Data; public int Size; public void Resize(int n) { Data = (int*)Vec.Realloc(Data, n, sizeof(int)); Size = n; } }
	public unsafe struct VecUInt32 { public uint* Data; public int Size; public void Resize(int n) { Data = (uint*)Vec.Realloc(Data, n, sizeof(uint)); Size = n; } }

	internal static unsafe class Vec
	{
		internal static void* Realloc(void* data, int n, int elementSize)
		{
			IntPtr bytes = (IntPtr)Math.Max(1, n * elementSize);
			return data == null ? (void*)Marshal.AllocHGlobal(bytes) : (void*)Marshal.ReAllocHGlobal((IntPtr)data, bytes);
		}
	}
}

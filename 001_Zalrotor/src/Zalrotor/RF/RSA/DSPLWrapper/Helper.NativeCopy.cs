using System;
using System.Numerics;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Helper
	{
		#region Conversion Functions
		// Managed to native: count elements from @in[start] on become the whole native vector.
		// Native to managed: n elements from @in->Data[start] on become the whole managed array.

		public unsafe static void CopyIQ32(DSPL.VecCplx32* @in, IQArray @out, int n, int start)
		{
			@out.Count = n;
			for (int i = 0; i < n; i++)
				@out[i] = new Complex(@in->Data[2 * (start + i)], @in->Data[2 * (start + i) + 1]);
		}

		public unsafe static void CopyIQ64(IQDoubleArray @in, DSPL.VecCplx64* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
			{
				@out->Data[2 * i] = @in[start + i].Real;
				@out->Data[2 * i + 1] = @in[start + i].Imaginary;
			}
		}

		public unsafe static void CopyFloat(FloatArray @in, DSPL.VecReal32* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
				@out->Data[i] = @in[start + i];
		}

		public unsafe static void CopyFloat(DSPL.VecReal32* @in, FloatArray @out, int start, int n)
		{
			@out.Count = n;
			for (int i = 0; i < n; i++)
				@out[i] = @in->Data[start + i];
		}

		public unsafe static void CopyDouble(DoubleArray @in, DSPL.VecReal64* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
				@out->Data[i] = @in[start + i];
		}

		public unsafe static void CopyDouble(DSPL.VecReal64* @in, DoubleArray @out, int start, int n)
		{
			@out.Count = n;
			for (int i = 0; i < n; i++)
				@out[i] = @in->Data[start + i];
		}

		public unsafe static void CopyShort(ShortArray @in, DSPL.VecInt16* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
				@out->Data[i] = @in[start + i];
		}

		public unsafe static void CopyInt(IntArray @in, DSPL.VecInt32* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
				@out->Data[i] = @in[start + i];
		}

		public unsafe static void CopyUInt(UIntArray @in, DSPL.VecUInt32* @out, int start, int count)
		{
			@out->Resize(count);
			for (int i = 0; i < count; i++)
				@out->Data[i] = @in[start + i];
		}
		#endregion

		/// <summary>Frees a native vector made with Module1.New and its data.</summary>
		internal unsafe static void Free(DSPL.VecReal32* v)
		{
			if (v != null)
				Module1.delete(v->Data, 0);
			Module1.delete(v, (ulong)sizeof(DSPL.VecReal32));
		}

		internal unsafe static void Free(DSPL.VecReal64* v)
		{
			if (v != null)
				Module1.delete(v->Data, 0);
			Module1.delete(v, (ulong)sizeof(DSPL.VecReal64));
		}

		internal unsafe static void Free(DSPL.VecCplx32* v)
		{
			if (v != null)
				Module1.delete(v->Data, 0);
			Module1.delete(v, (ulong)sizeof(DSPL.VecCplx32));
		}
	}
}

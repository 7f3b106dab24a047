/*
 * Convenience overloads that copy data between Shared array types and native DSPL vectors. Each
 * one forwards to a fuller overload and supplies an offset of 0. Managed-to-native copies take
 * their length from the source array's Count, while native-to-managed copies need an explicit n.
 */
using System;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Helper
	{
		#region Conversion Functions
		public unsafe static void CopyIQ32(DSPL.VecCplx32* @in, IQArray @out, int n)
		{
			// Here n comes before 0, while the other overloads pass 0 before the count.
			CopyIQ32(@in, @out, n, 0);
		}

		public unsafe static void CopyIQ64(IQDoubleArray @in, DSPL.VecCplx64* @out)
		{
			CopyIQ64(@in, @out, 0, @in.Count);
		}

		public unsafe static void CopyFloat(FloatArray @in, DSPL.VecReal32* @out)
		{
			CopyFloat(@in, @out, 0, @in.Count);
		}

		public unsafe static void CopyDouble(DoubleArray @in, DSPL.VecReal64* @out)
		{
			CopyDouble(@in, @out, 0, @in.Count);
		}

		public unsafe static void CopyDouble(DSPL.VecReal64* @in, DoubleArray @out, int n)
		{
			CopyDouble(@in, @out, 0, n);
		}

		public unsafe static void CopyShort(ShortArray @in, DSPL.VecInt16* @out)
		{
			CopyShort(@in, @out, 0, @in.Count);
		}

		public unsafe static void CopyInt(IntArray @in, DSPL.VecInt32* @out)
		{
			CopyInt(@in, @out, 0, @in.Count);
		}

		public unsafe static void CopyUInt(UIntArray @in, DSPL.VecUInt32* @out)
		{
			CopyUInt(@in, @out, 0, @in.Count);
		}
		#endregion

	}

}

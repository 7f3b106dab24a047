// Stand-in for the managed array types of Zalrotor.RF.RSA.Shared that the DSPL wrapper copies
// to and from native vectors: a resizable array with Count and an indexer.
using System.Collections.Generic;
using System.Numerics;

namespace Zalrotor.RF.RSA.Shared
{
	public class ManagedArray<T>
	{
		readonly List<T> items = new List<T>();

		/// <summary>Setting Count grows the array with default values or cuts it.</summary>
		public int Count
		{
			get { return items.Count; }
			set
			{
				if (value < items.Count)
					items.RemoveRange(value, items.Count - value);
				while (items.Count < value)
					items.Add(default(T));
			}
		}

		public T this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}
	}

	public class DoubleArray : ManagedArray<double> { }
	public class FloatArray : ManagedArray<float> { }
	public class IntArray : ManagedArray<int> { }
	public class UIntArray : ManagedArray<uint> { }
	public class ShortArray : ManagedArray<short> { }
	public class IQArray : ManagedArray<Complex> { }
	public class IQDoubleArray : ManagedArray<Complex> { }
}

// Stands in for Mono.Android's Java.Lang.Math and Runtime.
using System;

namespace Java.Lang
{
	public static class Math
	{
		public static double Hypot(double x, double y) => System.Math.Sqrt(x * x + y * y);
	}

	public class Runtime : Object
	{
		public static Runtime GetRuntime() => new Runtime();

		// The memory this process may use, in bytes.
		public long MaxMemory() => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
	}
}

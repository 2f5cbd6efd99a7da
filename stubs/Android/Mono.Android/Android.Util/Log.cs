// Stands in for Mono.Android's Android.Util.Log: errors go to standard error, the rest nowhere.
using System;

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg) => 0;

		public static int Debug(string tag, string format, params object[] args) => 0;

		public static int Info(string tag, string msg) => 0;

		public static int Info(string tag, string format, params object[] args) => 0;

		public static int Error(string tag, string msg)
		{
			Console.Error.WriteLine("E/" + tag + ": " + msg);
			return 0;
		}

		public static int Error(string tag, string format, params object[] args) => Error(tag, string.Format(format, args));
	}
}

// Stands in for Mono.Android's Android.Runtime.AndroidEnvironment: told of exceptions the app's code leaves unhandled on the device's threads.
using System;

namespace Android.Runtime
{
	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		internal static void Raise(Exception e)
		{
			Console.Error.WriteLine("FATAL EXCEPTION: " + e);
			UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(e));
		}
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(Exception e)
		{
			Exception = e;
		}

		public Exception Exception { get; }
	}
}

// Stands in for Mono.Android's Android.App.Application: the device makes the app's [Application] class at start.
using System;
using System.Threading;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.App
{
	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : ContextWrapper
	{
		public Application()
		{
		}

		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public static Context Context { get; internal set; }

		public static SynchronizationContext SynchronizationContext => UiThread.Context;

		public virtual void OnCreate()
		{
		}
	}
}

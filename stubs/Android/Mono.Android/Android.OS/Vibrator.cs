// Stands in for Mono.Android's Android.OS.Vibrator (only named by the AppIntro binding).
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Vibrator", DoNotGenerateAcw = true)]
	public class Vibrator : Java.Lang.Object
	{
		protected Vibrator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

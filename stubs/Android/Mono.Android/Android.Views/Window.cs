// Stands in for Mono.Android's Android.Views.Window: an activity's window keeps its flags and input mode.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		internal WindowManagerFlags Flags { get; private set; } = WindowManagerFlags.TranslucentStatus;

		internal SoftInput SoftInputMode { get; private set; }

		public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
	}

	[Flags]
	public enum WindowManagerFlags
	{
		TranslucentStatus = 0x4000000,
	}

	[Flags]
	public enum SoftInput
	{
		StateHidden = 2,
		AdjustResize = 16,
		AdjustPan = 32,
	}
}

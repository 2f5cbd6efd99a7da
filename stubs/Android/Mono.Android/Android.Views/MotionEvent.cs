// Stands in for Mono.Android's Android.Views.MotionEvent: the device's touches have no place on the screen.
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		internal MotionEvent(MotionEventActions action, View target)
		{
			Action = action;
			Target = target;
		}

		public MotionEventActions Action { get; }

		// The view the device touches.
		internal View Target { get; }

		public float RawY => 0;

		public float GetY() => 0;
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
	}
}

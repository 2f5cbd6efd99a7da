// Stands in for Mono.Android's Android.Views.MotionEvent: a touch is where the touched view is (View.GetY).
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

		public float RawY => Target.GetY();

		public float GetY() => Target.GetY();
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
	}
}

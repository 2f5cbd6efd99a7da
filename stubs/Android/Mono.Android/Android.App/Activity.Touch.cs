// Stands in for Mono.Android's Android.App.Activity touch members: a touch goes down the activity's views to its target.
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		public virtual bool DispatchTouchEvent(MotionEvent ev) => ev.Target.DispatchTouch(ev);

		// The device's keyboard gives no view the focus.
		public View CurrentFocus => null;
	}
}

// Part of the device: a tap as touches (down, up) that reach the view through the foreground activity, or straight when it
// shows over the activity, the up only when nothing took the down; and views found by their text (a dialog's button, a list's item, an empty field's hint) where no id names them.
using System.Linq;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	public static partial class Phone
	{
		static void Touch(View view)
		{
			bool over = Overlay.Shown.Any(o => Holds(o.View, view));
			foreach (var action in new[] { MotionEventActions.Down, MotionEventActions.Up })
			{
				var e = new MotionEvent(action, view);
				bool taken = over || Foreground == null ? view.DispatchTouch(e) : Foreground.DispatchTouchEvent(e);
				// A down taken on its way ends the tap there: no click follows.
				if (taken && action == MotionEventActions.Down)
					return;
			}
		}

		static bool Holds(View root, View view) => root == view || (root.Rows ?? root.Children.ToList()).Any(c => Holds(c, view));

		static View FindText(View view, string text)
		{
			if (view.Visibility != ViewStates.Visible)
				return null;
			if (view is TextView t && (t.Text == text || t.Text.Length == 0 && t.Hint == text))
				return view;
			return (view.Rows ?? view.Children.ToList()).Select(c => FindText(c, text)).FirstOrDefault(v => v != null);
		}
	}
}

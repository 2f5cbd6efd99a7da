/*
 * Moves a custom scroll view up when a touch ends on an input and back down when the soft keyboard
 * closes. The keyboard state comes from comparing the root view's height with the visible window
 * frame on each global layout pass.
 */
using Android.Graphics;
using Android.Views;

namespace lv.torvovio.android
{
    public class InputLayoutTouchInterceptor : Java.Lang.Object, View.IOnTouchListener, ViewTreeObserver.IOnGlobalLayoutListener
	{
		private CustomScrollView scrollView;
		private View rootView;
		private bool softKeyboardOn;

		public InputLayoutTouchInterceptor(CustomScrollView scrollView, View rootView)
		{
			this.scrollView = scrollView;
			this.rootView = rootView;
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			if (e.Action == MotionEventActions.Up)
			{
				scrollView.MoveUp();
			}

			// Returning false leaves the touch unconsumed, so the input still gets focus.
			return false;
		}

		public void OnGlobalLayout()
		{
			Rect r = new Rect();
			rootView.GetWindowVisibleDisplayFrame(r);

			int screenHeight = rootView.RootView.Height;
			// For example, a root height of 1920 and a visible bottom of 1100 give 820, which
			// counts as an open keyboard.
			int keypadHeight = screenHeight - r.Bottom;

			if (keypadHeight > 150) //threshold for lowest supported resolution (320x480)
			{
				//soft keyboard open
				if (!softKeyboardOn)
				{
					//set flag
					softKeyboardOn = true;
				}
			}
			else
			{
				//soft keyboard closed
				if (softKeyboardOn)
				{
					softKeyboardOn = false;
					// MoveDown runs once, only on the open-to-closed transition.
					scrollView.MoveDown();
				}
			}
		}
	}
}

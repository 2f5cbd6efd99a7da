// Stands in for Mono.Android's Android.Views.View members for touch, layout and animation: a touch goes to the view's
// touch listener first and, unless it takes it, ends in a click; layout passes are raised by the widgets that lay out anew.
using System;
using Android.Host;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public partial class View
	{
		IOnTouchListener touchListener;

		public static readonly Property X = new Property("x");

		public static readonly Property Y = new Property("y");

		public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

		// The device's touch: the listener may take it; else an up is a click.
		internal bool DispatchTouch(MotionEvent e)
		{
			if (touchListener != null && Enabled && touchListener.OnTouch(this, e))
				return true;
			return e.Action == MotionEventActions.Up && PerformClick();
		}

		public event EventHandler<LayoutChangeEventArgs> LayoutChange;

		// After a layout pass that placed this view anew.
		internal void Laid() => UiThread.Post(() => LayoutChange?.Invoke(this, new LayoutChangeEventArgs(0, 0, Width, Height)));

		public ViewTreeObserver ViewTreeObserver => new ViewTreeObserver();

		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

		// A view animation moves what is drawn only; the view's own properties stay as they are.
		public void StartAnimation(Animations.Animation animation)
		{
		}

		[Register("android/view/View$OnTouchListener")]
		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}

			public int Left { get; }

			public int Top { get; }

			public int Right { get; }

			public int Bottom { get; }
		}
	}
}

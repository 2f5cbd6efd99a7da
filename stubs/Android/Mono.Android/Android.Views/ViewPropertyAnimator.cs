// Stands in for Mono.Android's Android.Views.ViewPropertyAnimator: the view takes each end value at once; the listener hears
// the animation start and end on the next UI pass.
using Android.Animation;
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
	public sealed class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		Animator.IAnimatorListener listener;

		internal ViewPropertyAnimator(View view)
		{
			this.view = view;
			UiThread.Post(() =>
			{
				var animation = ValueAnimator.OfFloat(0, 1);
				listener?.OnAnimationStart(animation);
				listener?.OnAnimationEnd(animation);
			});
		}

		ViewPropertyAnimator Set(System.Action apply)
		{
			apply();
			return this;
		}

		public ViewPropertyAnimator Rotation(float value) => Set(() => view.Rotation = value);

		public ViewPropertyAnimator ScaleX(float value) => Set(() => view.ScaleX = value);

		public ViewPropertyAnimator ScaleY(float value) => Set(() => view.ScaleY = value);

		public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener)
		{
			this.listener = listener;
			return this;
		}
	}

	public static class ViewAnimationUtils
	{
		// A reveal animates the radius of the view's shown circle.
		public static Animator CreateCircularReveal(View view, int centerX, int centerY, float startRadius, float endRadius) => ValueAnimator.OfFloat(startRadius, endRadius);
	}
}

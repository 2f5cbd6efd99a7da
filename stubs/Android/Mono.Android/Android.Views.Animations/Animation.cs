// Stands in for Mono.Android's Android.Views.Animations: view animations read from Resources/anim, and interpolators.
using Android.Animation;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Views.Animations
{
	[Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public class Animation : Java.Lang.Object
	{
		internal Animation()
		{
		}
	}

	public static class AnimationUtils
	{
		// Read from its file (a missing one throws, as on the device).
		public static Animation LoadAnimation(Context context, int id)
		{
			AppResources.Xml(id);
			return new Animation();
		}
	}

	[Register("android/view/animation/Interpolator")]
	public interface IInterpolator : ITimeInterpolator
	{
	}

	[Register("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
	public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
	}
}

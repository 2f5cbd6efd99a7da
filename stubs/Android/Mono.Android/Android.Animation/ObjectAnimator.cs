// Stands in for Mono.Android's Android.Animation.ObjectAnimator: moves its target along a path, which leaves no trace on
// the device as it draws nothing.
using Android.Runtime;
using Android.Util;

namespace Android.Animation
{
	[Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed class ObjectAnimator : ValueAnimator
	{
		public static ObjectAnimator OfFloat(Java.Lang.Object target, Property xProperty, Property yProperty, Android.Graphics.Path path) => new ObjectAnimator();
	}
}

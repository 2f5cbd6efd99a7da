// Stands in for Mono.Android's Android.Views.ViewTreeObserver: a listener hears the next layout pass of its window.
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		internal ViewTreeObserver()
		{
		}

		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => UiThread.Post(listener.OnGlobalLayout);

		[Register("android/view/ViewTreeObserver$OnGlobalLayoutListener")]
		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout();
		}
	}
}

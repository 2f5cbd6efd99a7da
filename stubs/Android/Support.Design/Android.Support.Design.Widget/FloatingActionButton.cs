// Stands in for the design library's Android.Support.Design.Widget.FloatingActionButton: Show and Hide change its visibility.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/FloatingActionButton", DoNotGenerateAcw = true)]
	public class FloatingActionButton : ImageView
	{
		public FloatingActionButton(Context context) : base(context)
		{
		}

		public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Visibility changes at once, with no animation, unlike the design library's
		/// FloatingActionButton.
		/// </summary>
		public void Show() => Visibility = ViewStates.Visible;

		public void Hide() => Visibility = ViewStates.Gone;

		[Register("android/support/design/widget/FloatingActionButton$OnVisibilityChangedListener", DoNotGenerateAcw = true)]
		public abstract class OnVisibilityChangedListener : Java.Lang.Object
		{
			public virtual void OnHidden(FloatingActionButton fab)
			{
			}

			public virtual void OnShown(FloatingActionButton fab)
			{
			}
		}
	}
}

// Stands in for the design library's Android.Support.Design.Widget.CoordinatorLayout: a frame that snackbars are shown from.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
	public class CoordinatorLayout : FrameLayout
	{
		public CoordinatorLayout(Context context) : base(context)
		{
		}

		public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}
}

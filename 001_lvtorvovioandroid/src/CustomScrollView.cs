using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace lv.torvovio.android
{
	/// <summary>
	/// The scroll view of the login and register forms: InputLayoutTouchInterceptor moves the form
	/// up while the soft keyboard is open and back down when it closes.
	/// </summary>
	public class CustomScrollView : ScrollView
	{
		public CustomScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CustomScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public void MoveUp()
		{
			// Posted, so the scroll comes after the layout pass the opening keyboard causes.
			Post(() => SmoothScrollTo(0, GetChildAt(0).Height));
		}

		public void MoveDown()
		{
			SmoothScrollTo(0, 0);
		}
	}
}

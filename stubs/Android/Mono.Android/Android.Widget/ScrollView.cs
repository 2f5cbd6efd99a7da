// Stands in for Mono.Android's Android.Widget.ScrollView scrolling: the device shows all of its content, so there is nowhere to scroll.
using System;
using Android.Runtime;

namespace Android.Widget
{
	public partial class ScrollView
	{
		protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public void SmoothScrollTo(int x, int y)
		{
		}
	}
}

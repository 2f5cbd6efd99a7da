// Stands in for the support library's Android.Support.V4.Widget.SwipeRefreshLayout: the device's tap on it is the pull that refreshes.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
	[Register("android/support/v4/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
	public class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout(Context context) : base(context)
		{
		}

		public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool Refreshing { get; set; }

		public event EventHandler Refresh;

		public override bool PerformClick()
		{
			if (Refreshing)
				return false;
			Refreshing = true;
			Refresh?.Invoke(this, EventArgs.Empty);
			return true;
		}

		internal override string Describe() => Refreshing ? " [refreshing]" : null;
	}
}

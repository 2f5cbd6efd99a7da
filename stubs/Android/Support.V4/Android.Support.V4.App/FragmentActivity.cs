// Stands in for the support library's Android.Support.V4.App.FragmentActivity: an activity with a support fragment manager.
using System;
using Android.Host;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
	public partial class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragments;

		public FragmentActivity()
		{
		}

		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public FragmentManager SupportFragmentManager => fragments = fragments ?? new FragmentManager(new FragmentList(this, id => FindViewById(id) as ViewGroup, () => state, false));
	}
}

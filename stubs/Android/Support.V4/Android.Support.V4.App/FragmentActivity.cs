// Stands in for the support library's Android.Support.V4.App.FragmentActivity.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Android.App.Activity
	{
		public FragmentActivity()
		{
		}

		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

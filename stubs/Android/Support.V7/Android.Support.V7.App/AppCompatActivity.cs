// Stands in for the support library's Android.Support.V7.App.AppCompatActivity.
using System;
using Android.Runtime;

namespace Android.Support.V7.App
{
	[Register("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		public AppCompatActivity()
		{
		}

		protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

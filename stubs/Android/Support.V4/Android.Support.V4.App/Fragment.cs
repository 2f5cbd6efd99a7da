// Stands in for the support library's Android.Support.V4.App.Fragment.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : Java.Lang.Object
	{
		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

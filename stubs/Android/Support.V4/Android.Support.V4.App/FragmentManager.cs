// Stands in for the support library's Android.Support.V4.App.FragmentManager.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : Java.Lang.Object
	{
		protected FragmentManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

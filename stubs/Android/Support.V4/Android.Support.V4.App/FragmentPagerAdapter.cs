// Stands in for the support library's Android.Support.V4.App.FragmentPagerAdapter (base of the AppIntro adapter).
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/FragmentPagerAdapter", DoNotGenerateAcw = true)]
	public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		/// <summary>
		/// fm is ignored here; the library's adapter adds page fragments through it.
		/// </summary>
		public FragmentPagerAdapter(FragmentManager fm)
		{
		}

		protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register("getItem", "(I)Landroid/support/v4/app/Fragment;", "GetGetItem_IHandler")]
		public abstract Fragment GetItem(int position);
	}
}

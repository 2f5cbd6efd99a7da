// Stands in for the support library's Android.Support.V4.View.ViewPager (base of the AppIntro pager).
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
	[Register("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
	public class ViewPager : ViewGroup
	{
		public ViewPager(Context context) : base(context)
		{
		}

		protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Empty in this stub; the library's PageTransformer declares TransformPage(View, float)
		/// for each page.
		/// </summary>
		[Register("android/support/v4/view/ViewPager$PageTransformer", "", "Android.Support.V4.View.ViewPager/IPageTransformerInvoker")]
		public interface IPageTransformer : IJavaObject
		{
		}

		[Register("android/support/v4/view/ViewPager$PageTransformer", DoNotGenerateAcw = true)]
		internal class IPageTransformerInvoker : Java.Lang.Object, IPageTransformer
		{
			public IPageTransformerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
			{
			}
		}
	}

	[Register("android/support/v4/view/PagerAdapter", DoNotGenerateAcw = true)]
	public abstract class PagerAdapter : Java.Lang.Object
	{
		protected PagerAdapter()
		{
		}

		protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int Count { get; }
	}
}

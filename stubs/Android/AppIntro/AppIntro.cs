// Stands in for the AppIntro Java library under its binding (com.github.zalrolia.appintro): the intro activity shows the
// slides added to it, the first one in front.
using System;
using Android.Runtime;
using Android.Support.V4.App;

namespace Android.Host
{
	static class AppIntro
	{
		internal static void AddSlide(IntPtr intro, JValue[] args)
		{
			var manager = Java.Lang.Object.GetObject<FragmentActivity>(intro, JniHandleOwnership.DoNotTransfer).SupportFragmentManager;
			var slide = Java.Lang.Object.GetObject<Fragment>(args[0].Handle, JniHandleOwnership.DoNotTransfer);
			int pager = AppResources.Id("id", "android:content");
			manager.ExecutePendingTransactions();
			var transaction = manager.BeginTransaction().Add(pager, slide);
			if (manager.FindFragmentById(pager) != null)
				transaction.Hide(slide);
			transaction.Commit();
		}
	}
}

// Stands in for the AppIntro Java library under its binding (com.github.zalrolia.appintro): the intro activity shows the
// slides added to it, the first one in front, and next brings the following one to the front.
using System;
using System.Linq;
using Android.Runtime;
using Android.Support.V4.App;

namespace Android.Host
{
	static class AppIntro
	{
		internal static object Call(IntPtr intro, string method, JValue[] args)
		{
			if (method != "addSlide" && method != "onNextPressed")
				return null;
			var manager = Java.Lang.Object.GetObject<FragmentActivity>(intro, JniHandleOwnership.DoNotTransfer).SupportFragmentManager;
			int pager = AppResources.Id("id", "android:content");
			manager.ExecutePendingTransactions();
			switch (method)
			{
				case "addSlide":
					var slide = Java.Lang.Object.GetObject<Fragment>(args[0].Handle, JniHandleOwnership.DoNotTransfer);
					var transaction = manager.BeginTransaction().Add(pager, slide);
					if (manager.FindFragmentById(pager) != null)
						transaction.Hide(slide);
					transaction.Commit();
					break;
				case "onNextPressed":
					var slides = manager.list.Added.Where(f => f.Record.Id == pager).ToList();
					int shown = slides.FindIndex(f => !f.Record.Hidden);
					if (shown + 1 < slides.Count)
						manager.BeginTransaction().Hide((Fragment)slides[shown]).Show((Fragment)slides[shown + 1]).Commit();
					break;
			}
			return null;
		}
	}
}

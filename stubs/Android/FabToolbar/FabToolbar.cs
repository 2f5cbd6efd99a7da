// Stands in for the FABToolbar Java library under its binding (com.github.syvitor.fabtoolbar): the layout shows its floating
// action button until show opens the toolbar (its other children) in the button's place, and hide closes it again.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Views;

namespace Android.Host
{
	static class FabToolbar
	{
		// The layouts whose toolbar is open.
		static readonly HashSet<IntPtr> open = new HashSet<IntPtr>();

		internal static object Call(IntPtr layout, string method, JValue[] args)
		{
			switch (method)
			{
				case "isToolbar":
					lock (open)
						return open.Contains(layout);
				case "onFinishInflate":
				case "hide":
				case "show":
					lock (open)
						if (method == "show")
							open.Add(layout);
						else
							open.Remove(layout);
					foreach (var child in Java.Lang.Object.GetObject<ViewGroup>(layout, JniHandleOwnership.DoNotTransfer).Children)
						child.Visibility = (child is FloatingActionButton) == (method == "show") ? ViewStates.Invisible : ViewStates.Visible;
					break;
			}
			return null;
		}
	}
}

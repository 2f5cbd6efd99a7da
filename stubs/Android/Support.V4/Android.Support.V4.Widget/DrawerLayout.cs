// Stands in for the support library's Android.Support.V4.Widget.DrawerLayout: the first child is the content, the others are
// drawers, invisible while closed; an open drawer shows as an overlay that back closes.
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
	using View = Android.Views.View;

	[Register("android/support/v4/widget/DrawerLayout", DoNotGenerateAcw = true)]
	public class DrawerLayout : ViewGroup
	{
		Overlay open;

		public DrawerLayout(Context context) : base(context)
		{
		}

		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public override void AddView(View child, int index)
		{
			base.AddView(child, index);
			if (ChildCount > 1)
				child.Visibility = ViewStates.Invisible;
		}

		public void OpenDrawer(int gravity)
		{
			foreach (var drawer in Children.Skip(1))
				drawer.Visibility = ViewStates.Visible;
			open = open ?? Overlay.Show("drawer open", new View(Context), CloseDrawers);
		}

		public void CloseDrawers()
		{
			foreach (var drawer in Children.Skip(1))
				drawer.Visibility = ViewStates.Invisible;
			open?.Close();
			open = null;
		}
	}
}

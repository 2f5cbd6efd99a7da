// Stands in for the design library's Android.Support.Design.Widget.NavigationView: its header child, then the items of the
// menu named like its id (menu/nav_view.xml), each a view with the item's id; a tap selects the item through the listener.
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	[Register("android/support/design/widget/NavigationView", DoNotGenerateAcw = true)]
	public class NavigationView : FrameLayout
	{
		readonly RowList list;
		IOnNavigationItemSelectedListener listener;
		int checkedId;

		public NavigationView(Context context) : this(context, null)
		{
		}

		public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			list = new RowList(context, "design_navigation_view");
			AddView(list);
		}

		public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;

		public void SetCheckedItem(int id) => checkedId = id;

		// The header comes before the items.
		public override void AddView(View child, int index) => base.AddView(child, index < 0 && child != list ? ChildCount - 1 : index);

		internal override void ReadAttributes(AttributeSet a)
		{
			base.ReadAttributes(a);
			// The menu is the one whose name matches this view's id, unlike the design library,
			// which reads it from the app:menu attribute.
			int menuRes = AppResources.Id("menu", AppResources.Name(Id));
			var menu = new Menu(Context);
			new MenuInflater(Context).Inflate(menuRes, menu);
			foreach (var e in AppResources.Xml(menuRes).Descendants("item"))
			{
				var item = (MenuItem)menu.FindItem(AppResources.Ref((string)e.Attribute(AppResources.AndroidNs + "id")));
				item.Checkable |= (string)e.Parent.Attribute(AppResources.AndroidNs + "checkableBehavior") is "single" or "all";
				if ((string)e.Attribute(AppResources.AndroidNs + "checked") == "true")
					checkedId = item.ItemId;
				list.AddView(new MenuItemView(Context, item, Select, i => i.ItemId == checkedId));
			}
		}

		void Select(MenuItem item)
		{
			if ((listener?.OnNavigationItemSelected(item) ?? false) && item.Checkable)
				checkedId = item.ItemId;
		}

		[Register("android/support/design/widget/NavigationView$OnNavigationItemSelectedListener")]
		public interface IOnNavigationItemSelectedListener : IJavaObject
		{
			bool OnNavigationItemSelected(IMenuItem menuItem);
		}
	}
}

// Part of the device: a menu item shown as a view with the item's id (a navigation drawer's row, an action bar's button);
// a tap selects the item.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	internal class MenuItemView : TextView
	{
		readonly MenuItem item;
		readonly Action<MenuItem> select;
		readonly Func<MenuItem, bool> isChecked;

		internal MenuItemView(Context context, MenuItem item, Action<MenuItem> select, Func<MenuItem, bool> isChecked = null) : base(context)
		{
			this.item = item;
			this.select = select;
			this.isChecked = isChecked;
			Id = item.ItemId;
		}

		public override ViewStates Visibility
		{
			get => item.IsVisible ? base.Visibility : ViewStates.Gone;
			set => base.Visibility = value;
		}

		public override bool PerformClick()
		{
			select(item);
			return true;
		}

		internal override string Describe() => " \"" + item.Title + "\"" + (isChecked?.Invoke(item) == true ? " [x]" : "");
	}
}

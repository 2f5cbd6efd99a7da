// Stands in for Mono.Android's Android.Widget.PopupMenu: shown to the device as a list of its items, each a view with the
// item's id; a tap tells MenuItemClick and closes the menu.
using System;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/PopupMenu", DoNotGenerateAcw = true)]
	public class PopupMenu : Java.Lang.Object
	{
		readonly Context context;
		readonly Menu menu;
		Overlay overlay;

		public PopupMenu(Context context, View anchor)
		{
			this.context = context;
			menu = new Menu(context);
		}

		public IMenu Menu => menu;

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public void Inflate(int menuRes) => new MenuInflater(context).Inflate(menuRes, menu);

		public void Show()
		{
			var list = new RowList(context, "android:list");
			foreach (var item in menu.items.Where(i => i.IsVisible))
			{
				var row = new TextView(context) { Id = item.ItemId, Text = item.Title };
				row.Click += (sender, e) =>
				{
					MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
					Dismiss();
				};
				list.AddView(row);
			}
			overlay = Overlay.Show("menu", list, Dismiss);
		}

		public void Dismiss()
		{
			overlay?.Close();
			overlay = null;
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs(bool handled, IMenuItem item)
			{
				Handled = handled;
				Item = item;
			}

			public bool Handled { get; set; }

			public IMenuItem Item { get; }
		}
	}
}

// Stands in for Mono.Android's Android.Views.IMenu and IMenuItem, with the menus the device keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/Menu")]
	public interface IMenu : IJavaObject
	{
		IMenuItem Add(int groupId, int itemId, int order, int titleRes);

		IMenuItem FindItem(int id);

		void RemoveItem(int id);
	}

	[Register("android/view/MenuItem")]
	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }

		View ActionView { get; }

		IMenuItem SetTitle(int title);

		IMenuItem SetVisible(bool visible);

		IMenuItem SetCheckable(bool checkable);

		void SetShowAsAction(ShowAsAction actionEnum);
	}

	[Flags]
	public enum ShowAsAction
	{
		Never = 0,
		IfRoom = 1,
		Always = 2,
	}

	internal class Menu : Java.Lang.Object, IMenu
	{
		internal readonly Context Context;
		internal readonly List<MenuItem> items = new List<MenuItem>();

		internal Menu(Context context)
		{
			Context = context;
		}

		internal MenuItem Add(int id, string title)
		{
			var item = new MenuItem(id, title);
			items.Add(item);
			return item;
		}

		/// <summary>
		/// Group and order are ignored here, so items stay in the order they were added, where
		/// Android sorts a menu by order.
		/// </summary>
		public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(itemId, Context.GetString(titleRes));

		public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);

		public void RemoveItem(int id) => items.RemoveAll(i => i.ItemId == id);
	}

	internal class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal string Title;
		internal bool IsVisible = true;
		internal bool Checkable;
		internal ShowAsAction ShowAsAction;

		internal MenuItem(int id, string title)
		{
			ItemId = id;
			Title = title;
		}

		public int ItemId { get; }

		public View ActionView { get; internal set; }

		public IMenuItem SetTitle(int title)
		{
			Title = AppResources.String(title);
			return this;
		}

		public IMenuItem SetVisible(bool visible)
		{
			IsVisible = visible;
			return this;
		}

		public IMenuItem SetCheckable(bool checkable)
		{
			Checkable = checkable;
			return this;
		}

		public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;
	}
}

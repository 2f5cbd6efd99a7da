// Stands in for Mono.Android's Android.Widget.ListView and ArrayAdapter: a row (android:text1) per item of the adapter, as
// it is now; a tap on a row is an item click.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : ViewGroup
	{
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public IListAdapter Adapter { get; set; }

		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

		internal override IList<View> Rows => Enumerable.Range(0, Adapter?.Count ?? 0).Select(position =>
		{
			var row = Adapter.GetView(position, null, this);
			row.Click += (sender, e) => ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(this, row, position, position));
			return row;
		}).ToList();
	}

	public static class AdapterView
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(View parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public View Parent { get; }

			public View View { get; }

			public int Position { get; }

			public long Id { get; }
		}
	}

	[Register("android/widget/ListAdapter")]
	public interface IListAdapter : IJavaObject
	{
		int Count { get; }

		View GetView(int position, View convertView, ViewGroup parent);
	}

	[Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
	public class ArrayAdapter<T> : Java.Lang.Object, IListAdapter
	{
		readonly Context context;
		readonly List<T> objects;

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			this.objects = objects.ToList();
		}

		public int Count => objects.Count;

		public T GetItem(int position) => objects[position];

		public void Remove(T @object) => objects.Remove(@object);

		/// <summary>
		/// This stub ignores the layout resource and makes every row a new TextView with the text1
		/// id, whereas Android inflates the given layout.
		/// </summary>
		public View GetView(int position, View convertView, ViewGroup parent) =>
			new TextView(context) { Id = AppResources.Id("id", "android:text1"), Text = objects[position]?.ToString() };
	}
}

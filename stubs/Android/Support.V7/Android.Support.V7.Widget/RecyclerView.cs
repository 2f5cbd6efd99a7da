// Stands in for the support library's Android.Support.V7.Widget.RecyclerView: on the UI pass after its adapter reports a change
// it binds a holder for every position (keeping the holder there when its view type is the same); those are its rows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
	using View = Android.Views.View;

	[Register("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
	public class RecyclerView : ViewGroup
	{
		readonly List<ViewHolder> holders = new List<ViewHolder>();
		Adapter adapter;
		bool dirty;

		public RecyclerView(Context context) : base(context)
		{
		}

		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public void SetAdapter(Adapter adapter)
		{
			this.adapter?.views.Remove(this);
			this.adapter = adapter;
			adapter?.views.Add(this);
			Changed();
		}

		/// <summary>
		/// Does nothing here, as this stub lays out every row itself; the library's RecyclerView
		/// shows no rows until it has a layout manager.
		/// </summary>
		public void SetLayoutManager(LayoutManager layout)
		{
		}

		// The device shows every row: there is nowhere to scroll.
		public void ScrollToPosition(int position)
		{
		}

		internal void Changed()
		{
			if (dirty)
				return;
			dirty = true;
			UiThread.Post(Bind);
		}

		void Bind()
		{
			dirty = false;
			int count = adapter?.ItemCount ?? 0;
			holders.RemoveRange(Math.Min(count, holders.Count), Math.Max(0, holders.Count - count));
			for (int i = 0; i < count; i++)
			{
				int type = adapter.GetItemViewType(i);
				if (i == holders.Count || holders[i].viewType != type)
				{
					var holder = adapter.OnCreateViewHolder(this, type);
					holder.viewType = type;
					if (i == holders.Count)
						holders.Add(holder);
					else
						holders[i] = holder;
				}
				holders[i].LayoutPosition = i;
				adapter.OnBindViewHolder(holders[i], i);
			}
			RemoveAllViews();
			foreach (var holder in holders)
				AddView(holder.ItemView);
		}

		internal override IList<View> Rows
		{
			get
			{
				if (dirty)
					Bind();
				return Children.ToList();
			}
		}

		[Register("android/support/v7/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract class Adapter : Java.Lang.Object
		{
			internal readonly List<RecyclerView> views = new List<RecyclerView>();

			public abstract int ItemCount { get; }

			public virtual int GetItemViewType(int position) => 0;

			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder(ViewHolder holder, int position);

			// Any change rebinds the lists that show the adapter, on the UI thread.
			public void NotifyDataSetChanged() => UiThread.Run(() => views.ForEach(v => v.Changed()));

			/// <summary>
			/// This and the other single-item and range notices rebind every position here, where
			/// the library rebinds only the items named.
			/// </summary>
			public void NotifyItemChanged(int position) => NotifyDataSetChanged();

			public void NotifyItemInserted(int position) => NotifyDataSetChanged();

			public void NotifyItemRemoved(int position) => NotifyDataSetChanged();

			public void NotifyItemMoved(int fromPosition, int toPosition) => NotifyDataSetChanged();

			public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();

			public void NotifyItemRangeRemoved(int positionStart, int itemCount) => NotifyDataSetChanged();
		}

		[Register("android/support/v7/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract class ViewHolder : Java.Lang.Object
		{
			internal int viewType;

			public ViewHolder(View itemView)
			{
				ItemView = itemView;
			}

			public View ItemView { get; }

			public int LayoutPosition { get; internal set; } = -1;
		}

		[Register("android/support/v7/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract class LayoutManager : Java.Lang.Object
		{
		}
	}

	[Register("android/support/v7/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public LinearLayoutManager(Context context)
		{
		}
	}
}

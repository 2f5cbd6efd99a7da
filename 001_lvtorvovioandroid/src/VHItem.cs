/*
 * Row holder for list items, holding the name, description, icon and sync views. Clicks report the
 * holder's current layout position.
 */
using System;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace lv.torvovio.android
{
	public class VHItem : RecyclerView.ViewHolder
	{
		public VHItem(View itemView, Action<int> listener) : base(itemView)
		{
			ItemName = itemView.FindViewById<TextView>(Resource.Id.textViewItemName);
			ItemDescription = itemView.FindViewById<TextView>(Resource.Id.textViewItemDescription);

			ItemIcon = itemView.FindViewById<ImageView>(Resource.Id.imageViewItemIcon);
			SyncIcon = itemView.FindViewById<ImageView>(Resource.Id.imageViewSyncIcon);

			// LayoutPosition is read at click time, so a recycled holder reports its current row.
			itemView.Click += (sender, e) => listener(base.LayoutPosition);
		}

		/// <summary>
		/// Wires only the menu icon. The first constructor leaves ItemMenuIcon null.
		/// </summary>
		public VHItem(View itemView, Action<int, View> menuListener) : base(itemView)
		{
			ItemName = itemView.FindViewById<TextView>(Resource.Id.textViewItemName);
			ItemDescription = itemView.FindViewById<TextView>(Resource.Id.textViewItemDescription);
			ItemMenuIcon = itemView.FindViewById<ImageView>(Resource.Id.imageViewItemMenu);

			ItemIcon = itemView.FindViewById<ImageView>(Resource.Id.imageViewItemIcon);
			SyncIcon = itemView.FindViewById<ImageView>(Resource.Id.imageViewSyncIcon);

			ItemMenuIcon.Click += (sender, e) => menuListener(base.LayoutPosition, ItemMenuIcon);
		}

		/// <summary>
		/// Chains to the menu constructor, then adds the row click, so both callbacks are wired.
		/// </summary>
		public VHItem(View itemView, Action<int> listener, Action<int, View> menuListener) : this(itemView, menuListener)
		{
			itemView.Click += (sender, e) => listener(base.LayoutPosition);
		}

		public TextView ItemName { get; private set; }
		public TextView ItemDescription { get; private set; }
		public ImageView ItemMenuIcon { get; private set; }

		public ImageView ItemIcon { get; private set; }
		public ImageView SyncIcon { get; private set; }

		public void ShowSynced(bool synced)
		{
			// The null check covers layouts without a sync icon view.
			if(SyncIcon != null)
			{
				SyncIcon.Visibility = (synced == true ? ViewStates.Visible : ViewStates.Gone);
			}
		}

	}
}

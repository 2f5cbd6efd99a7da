/*
 * Maps the chosen sort dialog index to a SortBy value, re-sorts the adapter, closes the dialog and
 * records the choice.
 */
using Android.Content;

namespace lv.torvovio.android
{
	public class OrderByDialogListener : Java.Lang.Object, IDialogInterfaceOnClickListener
	{
		private readonly ItemListAdapter adapter;

		public OrderByDialogListener(ItemListAdapter adapter)
		{
			this.adapter = adapter;
		}

		public void OnClick(IDialogInterface dialog, int which)
		{
			switch (which)
			{
				// Indexes: 0 Date, 1 Name, 2 Size, 3 Kind. Any other index keeps the current order
				// but still re-sorts.
				case 3: adapter.SortBy = SortBy.Kind; break;
				case 1: adapter.SortBy = SortBy.Name; break;
				case 0: adapter.SortBy = SortBy.Date; break;
				case 2: adapter.SortBy = SortBy.Size; break;
			}

			adapter.Sort();
			dialog.Dismiss();

			tracking.Analytics.Instance.TrackEvent(tracking.EventCategory.ListActions, "Sort", System.Enum.GetName(typeof(SortBy), adapter.SortBy));
		}
	}
}

/*
 * Row holder for the list header that shows the current sort order and a direction arrow.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace lv.torvovio.android
{
	public class VHHeader : RecyclerView.ViewHolder
	{
		public VHHeader(View view, Action<View> click) : base(view)
		{
			OrderByText = view.FindViewById<TextView>(Resource.Id.textViewOrderBy);
			ArrowImage = view.FindViewById<ImageView>(Resource.Id.imageViewArrow);

			// A tap anywhere on the header passes the arrow image to the callback.
			view.Click += (sender, e) => click(ArrowImage);
		}

        public TextView OrderByText { get; private set; }
		public ImageView ArrowImage { get; protected set; }		
	}
}

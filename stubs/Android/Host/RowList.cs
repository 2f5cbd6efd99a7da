// Part of the device: a list whose children are its rows (numbered in the dump, tapped by number).
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	internal class RowList : LinearLayout
	{
		internal RowList(Context context, string idName) : base(context)
		{
			Id = AppResources.Id("id", idName);
		}

		internal override IList<View> Rows => Children.ToList();
	}
}

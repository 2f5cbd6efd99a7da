// Stands in for the support library's Android.Support.V7.Widget.Toolbar: as an activity's action bar it shows the options
// menu's action items (an item's action view, or a view with the item's id that selects it) after its own children; its logo
// where the title is hidden, and its home button: the up arrow, or a drawer toggle's icon.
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

	[Register("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
	public partial class Toolbar : ViewGroup
	{
		readonly Dictionary<MenuItem, View> itemViews = new Dictionary<MenuItem, View>();
		Android.App.Activity activity;
		Menu menu;

		public Toolbar(Context context) : base(context)
		{
		}

		public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		internal string Subtitle;
		internal bool HomeAsUp;
		internal bool NoTitle;
		internal int Logo;
		// A drawer toggle's slide offset: the drawer icon at 0, the back arrow at 1.
		internal float? Toggle;

		internal void SetMenu(Android.App.Activity activity, IMenu menu)
		{
			this.activity = activity;
			this.menu = (Menu)menu;
			itemViews.Clear();
			Laid();
		}

		IEnumerable<View> ActionViews() => menu?.items.Where(i => i.IsVisible && i.ShowAsAction != ShowAsAction.Never).Select(i =>
			itemViews.TryGetValue(i, out var view) ? view : itemViews[i] = i.ActionView ?? new MenuItemView(Context, i, item => activity.OnOptionsItemSelected(item))) ?? Enumerable.Empty<View>();

		internal override IEnumerable<View> Children => base.Children.Concat(ActionViews());

		internal override string Describe()
		{
			var about = (NoTitle && Logo != 0 ? " logo:" + AppResources.Name(Logo) : "") + (Subtitle == null ? "" : " subtitle:\"" + Subtitle + "\"") +
				(HomeAsUp ? Toggle < 1 ? " [drawer]" : " [up]" : "");
			return about.Length > 0 ? about : null;
		}
	}
}

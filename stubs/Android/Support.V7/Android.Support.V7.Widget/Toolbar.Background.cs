// Stands in for the support library's Toolbar background from its layout: a colour is a ColorDrawable.
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Support.V7.Widget
{
	public partial class Toolbar
	{
		internal override void ReadAttributes(AttributeSet a)
		{
			base.ReadAttributes(a);
			if (AppResources.Kind(a.Ref("background")) == "color")
				Background = new ColorDrawable(new Color(AppResources.Color(a.Ref("background"))));
		}
	}
}

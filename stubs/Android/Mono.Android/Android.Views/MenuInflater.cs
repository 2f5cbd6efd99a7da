// Stands in for Mono.Android's Android.Views.MenuInflater: reads Resources/menu/*.xml.
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Views
{
	[Register("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;

		public MenuInflater(Context context)
		{
			this.context = context;
		}

		// Items (those of groups and submenus too) with their id, title, visibility and action view.
		public void Inflate(int menuRes, IMenu menu)
		{
			// Items of submenus join the top menu here and groups' own attributes go unread,
			// unlike Android.
			foreach (var e in AppResources.Xml(menuRes).Descendants("item"))
			{
				string Attr(string name) => e.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
				var item = ((Menu)menu).Add(AppResources.Ref(Attr("id")), AppResources.Text(Attr("title")));
				item.IsVisible = Attr("visible") != "false";
				item.Checkable = Attr("checkable") == "true";
				item.ShowAsAction = (Attr("showAsAction") ?? "").Contains("always") ? ShowAsAction.Always : (Attr("showAsAction") ?? "").Contains("ifRoom") ? ShowAsAction.IfRoom : ShowAsAction.Never;
				if (Attr("actionViewClass") is string type)
					item.ActionView = LayoutInflater.Create(type, context, null);
			}
		}
	}
}

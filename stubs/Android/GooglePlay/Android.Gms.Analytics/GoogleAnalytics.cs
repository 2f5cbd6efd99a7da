// Stands in for Google Play services' Analytics: hits are built and dropped.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
	/// <summary>
	/// GetInstance returns a new object on each call in this stub, whereas Play services returns
	/// one shared instance.
	/// </summary>
	public class GoogleAnalytics
	{
		public static GoogleAnalytics GetInstance(Context context) => new GoogleAnalytics();

		public Tracker NewTracker(int configResId) => new Tracker();
	}

	public class Tracker
	{
		public void SetScreenName(string screenName)
		{
		}

		public void Send(IDictionary<string, string> parameters)
		{
		}
	}
}

namespace Android.Gms.Analytics.HitBuilders
{
	public class EventBuilder
	{
		readonly Dictionary<string, string> hit = new Dictionary<string, string> { ["&t"] = "event" };

		public EventBuilder(string category, string action)
		{
			hit["&ec"] = category;
			hit["&ea"] = action;
		}

		public EventBuilder SetLabel(string label)
		{
			hit["&el"] = label;
			return this;
		}

		public IDictionary<string, string> Build() => hit;
	}

	public class ScreenViewBuilder
	{
		public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
	}
}

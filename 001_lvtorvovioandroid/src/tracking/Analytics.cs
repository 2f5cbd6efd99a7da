/*
 * Lazily created singleton wrapping an analytics tracker configured from the global_tracker XML
 * resource. Initialize must run before TrackPage or TrackEvent, which otherwise throw
 * InvalidOperationException. Calling Initialize again replaces the tracker.
 */
using System;
using Android.Content;
using Android.Gms.Analytics;
using Android.Gms.Analytics.HitBuilders;

namespace lv.torvovio.android.tracking
{
	public class Analytics
	{
		GoogleAnalytics googleAnalytics;
		Tracker tracker;
		static Analytics instance;

		public Analytics()
		{
		}

		public bool Initialized
		{
			get
			{
				return googleAnalytics != null && tracker != null;
			}
		}

		public static Analytics Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new Analytics();
				}

				return instance;
			}
		}

		public void Initialize(Context ctx)
		{
			googleAnalytics = GoogleAnalytics.GetInstance(ctx);
			tracker = googleAnalytics.NewTracker(Resource.Xml.global_tracker);
		}

		public void TrackPage(string name)
		{
			if (!Initialized)
			{
				throw new InvalidOperationException("Analytics object must be initialized before it can be used");
			}

			tracker.SetScreenName(name);
			tracker.Send(new ScreenViewBuilder().Build());
		}

		public void TrackEvent(EventCategory cat, string eventAction, string label = null)
		{
			if (!Initialized)
			{
				throw new InvalidOperationException("Analytics object must be initialized before it can be used");
			}

			// The category's text becomes the event category, and the label is set only when one
			// is given. For example, TrackEvent(Settings, "Auto upload photos", "Off") sends
			// category "Settings" with that action and label.
			var builder = new EventBuilder(cat.Value, eventAction);

			if (label != null)
			{
				builder.SetLabel(label);
			}

			tracker.Send(builder.Build());
		}
	}
}

// Stands in for Mono.Android's Android.Preferences.Preference and its groups: made from Resources/xml through their
// (Context, IAttributeSet) constructor; each shows as a row (its view made by OnCreateView, filled by OnBindView) with
// its key as id, and a tap on the row is a click on the preference.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
	[Register("android/preference/Preference", DoNotGenerateAcw = true)]
	public partial class Preference : Java.Lang.Object
	{
		internal static readonly int SummaryId = AppResources.Id("id", "android:summary");
		string summary;
		bool enabled = true;
		View shown;

		public Preference(Context context) : this(context, null)
		{
		}

		public Preference(Context context, IAttributeSet attrs) : this(context, attrs, 0)
		{
		}

		public Preference(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
		{
		}

		public Preference(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
		{
			Context = context;
			// Only key, title, summary and enabled are read from the attributes here, and both
			// style arguments are ignored. Android also reads others, such as defaultValue,
			// dependency, order and layout.
			if (attrs is AttributeSet a)
			{
				Key = a["key"];
				Title = a.Text("title");
				summary = a.Text("summary");
				enabled = a.Bool("enabled") ?? true;
			}
		}

		protected Preference(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context Context { get; }

		public string Key { get; }

		public string Title { get; }

		public string Summary
		{
			get => summary;
			set
			{
				summary = value;
				NotifyChanged();
			}
		}

		public void SetSummary(int summaryResId) => Summary = Context.GetString(summaryResId);

		public bool Enabled
		{
			get => enabled;
			set
			{
				enabled = value;
				NotifyChanged();
			}
		}

		public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

		protected virtual void OnClick()
		{
		}

		internal void PerformClick()
		{
			if (!Enabled)
				return;
			OnClick();
			PreferenceClick?.Invoke(this, new PreferenceClickEventArgs(true, this));
		}

		// A title and a summary.
		protected virtual View OnCreateView(ViewGroup parent)
		{
			var view = new LinearLayout(Context);
			view.AddView(new TextView(Context) { Id = Android.Resource.Id.Title });
			view.AddView(new TextView(Context) { Id = SummaryId });
			return view;
		}

		protected virtual void OnBindView(View view)
		{
			if (view.FindViewById(Android.Resource.Id.Title) is TextView title)
				title.Text = Title;
			if (view.FindViewById(SummaryId) is TextView summaryView)
			{
				summaryView.Text = Summary;
				summaryView.Visibility = string.IsNullOrEmpty(Summary) ? ViewStates.Gone : ViewStates.Visible;
			}
			view.Enabled = Enabled;
		}

		// The row, made once.
		internal View GetView(ViewGroup parent)
		{
			// The row is made and bound only on the first call and kept after that, while
			// Android's getView binds again on every call and can reuse a recycled view.
			if (shown == null)
			{
				shown = OnCreateView(parent);
				if (shown.Id == -1 && Key != null)
					shown.Id = AppResources.Id("id", Key);
				shown.Click += (sender, e) => PerformClick();
				OnBindView(shown);
			}
			return shown;
		}

		protected void NotifyChanged()
		{
			if (shown != null)
				UiThread.Run(() => OnBindView(shown));
		}

		// This preference, then those of a group.
		internal virtual IEnumerable<Preference> Flatten() => new[] { this };

		public class PreferenceClickEventArgs : EventArgs
		{
			public PreferenceClickEventArgs(bool handled, Preference preference)
			{
				Handled = handled;
				Preference = preference;
			}

			public bool Handled { get; set; }

			public Preference Preference { get; }
		}
	}

	[Register("android/preference/PreferenceGroup", DoNotGenerateAcw = true)]
	public abstract class PreferenceGroup : Preference
	{
		readonly List<Preference> preferences = new List<Preference>();

		public PreferenceGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		internal void Add(Preference preference) => preferences.Add(preference);

		public bool RemovePreference(Preference preference) => preferences.Remove(preference);

		internal Preference Find(string key) => Flatten().FirstOrDefault(p => p.Key == key);

		internal override IEnumerable<Preference> Flatten() => base.Flatten().Concat(preferences.SelectMany(p => p.Flatten()));
	}

	[Register("android/preference/PreferenceCategory", DoNotGenerateAcw = true)]
	public class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	[Register("android/preference/PreferenceScreen", DoNotGenerateAcw = true)]
	public sealed class PreferenceScreen : PreferenceGroup
	{
		public PreferenceScreen(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		// The screen itself is no row.
		internal IEnumerable<Preference> Rows => Flatten().Skip(1);
	}
}

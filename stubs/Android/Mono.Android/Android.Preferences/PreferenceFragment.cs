// Stands in for Mono.Android's Android.Preferences.PreferenceFragment: its preferences from Resources/xml, shown as the rows
// of its list android:list.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Preferences
{
	[Register("android/preference/PreferenceFragment", DoNotGenerateAcw = true)]
	public abstract class PreferenceFragment : Android.App.Fragment
	{
		PreferenceScreen screen;

		public void AddPreferencesFromResource(int preferencesResId) => screen = (PreferenceScreen)Inflate(AppResources.Xml(preferencesResId));

		// A plain tag names a class of android.preference; a dotted one a class by its name.
		Preference Inflate(XElement e)
		{
			var name = e.Name.LocalName;
			var type = name.Contains('.') ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null) : typeof(Preference).Assembly.GetType("Android.Preferences." + name, true);
			var preference = (Preference)Activator.CreateInstance(type, Activity, new AttributeSet(e));
			foreach (var child in e.Elements())
				((PreferenceGroup)preference).Add(Inflate(child));
			return preference;
		}

		public Preference FindPreference(string key) => screen?.Find(key);

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new PreferenceList(Activity, screen);

		// The rows are made at once, as the device lays the list out; a removed preference leaves it.
		class PreferenceList : ViewGroup
		{
			readonly PreferenceScreen screen;

			public PreferenceList(Context context, PreferenceScreen screen) : base(context)
			{
				this.screen = screen;
				Id = AppResources.Id("id", "android:list");
				foreach (var preference in screen.Rows)
					preference.GetView(this);
			}

			internal override IEnumerable<View> Children => screen.Rows.Select(p => p.GetView(this));

			internal override IList<View> Rows => Children.ToList();
		}
	}
}

// Stands in for Mono.Android's Android.Preferences storage side of a preference (the app's default shared preferences)
// and CheckBoxPreference, whose checked state is kept there under its key; a click turns it over.
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
	public partial class Preference
	{
		public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);

		public ISharedPreferencesEditor Editor => SharedPreferences.Edit();
	}

	[Register("android/preference/CheckBoxPreference", DoNotGenerateAcw = true)]
	public class CheckBoxPreference : Preference
	{
		static readonly int CheckBoxId = AppResources.Id("id", "android:checkbox");

		public CheckBoxPreference(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool Checked
		{
			get => SharedPreferences.GetBoolean(Key, false);
			set
			{
				Editor.PutBoolean(Key, value).Commit();
				NotifyChanged();
			}
		}

		protected override void OnClick() => Checked = !Checked;

		protected override View OnCreateView(ViewGroup parent)
		{
			var view = (ViewGroup)base.OnCreateView(parent);
			view.AddView(new CheckBox(Context) { Id = CheckBoxId });
			return view;
		}

		protected override void OnBindView(View view)
		{
			base.OnBindView(view);
			((CheckBox)view.FindViewById(CheckBoxId)).Checked = Checked;
		}
	}
}

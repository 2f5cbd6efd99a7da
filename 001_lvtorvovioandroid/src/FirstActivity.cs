using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace lv.torvovio.android
{
	/// <summary>
	/// The start screen of a user who is not logged in: leads to logging in or registering.
	/// </summary>
	[Activity]
	public class FirstActivity : AppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.FirstActivity);

			FindViewById<Button>(Resource.Id.firstLoginButton).Click += delegate { StartActivity(typeof(LoginActivity)); };
			FindViewById<Button>(Resource.Id.firstRegisterButton).Click += delegate { StartActivity(typeof(RegisterActivity)); };
		}
	}
}

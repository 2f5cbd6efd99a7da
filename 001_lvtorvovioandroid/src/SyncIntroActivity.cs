/*
 * Runs the sync intro slider. It initialises analytics if needed, records the page view, and adds
 * the first slide, plus a second only when the com.whatsapp package is installed. Done and skip
 * both close the intro and open the main activity.
 */
using Android.App;
using Com.Github.Zalrolia.Appintro;
using Android.OS;
using lv.torvovio.android.tracking;

namespace lv.torvovio.android
{
	[Activity(Label = "SyncTutorialActivity")]
	public class SyncIntroActivity : AppIntro
	{
		public SyncIntroActivity()
		{
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (!Analytics.Instance.Initialized)
				Analytics.Instance.Initialize(this);

			Analytics.Instance.TrackPage("Sync-v2 intro");

			AddSlide(new IntroSlide1(Resource.String.intro_slide_title_1, Resource.String.intro_slide_desc_1, Resource.Drawable.intro_header_1, Resource.Color.intro_slide_bg_1));

			if (AndroidUtils.IsPackageInstalled("com.whatsapp"))
				AddSlide(new IntroSlide1(Resource.String.intro_slide_title_2, Resource.String.intro_slide_desc_2, Resource.Drawable.intro_header_2, Resource.Color.intro_slide_bg_2));
		}

		public override void OnDonePressed()
		{
			base.OnDonePressed();
			FinishIntro();
		}

		public override void OnSkipPressed()
		{
			base.OnSkipPressed();
			FinishIntro();
		}

		private void FinishIntro()
		{
			// Finishing here keeps the intro off the back stack, so pressing back from the main
			// activity doesn't return to it.
			this.Finish();
			StartActivity(typeof(MainActivity));
		}
	}
}

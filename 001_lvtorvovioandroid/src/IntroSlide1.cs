using Android.OS;
using Android.Views;
using Android.Widget;

namespace lv.torvovio.android
{
	/// <summary>
	/// One intro page built from resource IDs: title, description, image and background colour.
	/// </summary>
	public class IntroSlide1 : Android.Support.V4.App.Fragment
	{
		private int title;
		private int description;
		private int drawable;
		private int bgColor;

		private TextView titleView;
		private TextView descriptionView;
		private ImageView drawableView;

		/// <summary>
		/// Values are kept only in fields, not in the fragment arguments, so a system-recreated
		/// instance won't get them back.
		/// </summary>
		public IntroSlide1(int title, int description, int drawable, int bgColor)
		{
			this.title = title;
			this.description = description;
			this.drawable = drawable;
			this.bgColor = bgColor;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.IntroSlide, container, false);

			// bgColor is a colour resource used as the view's background resource.
			rootView.SetBackgroundResource(this.bgColor);

			drawableView = rootView.FindViewById<ImageView>(Resource.Id.intro_s_image);
			drawableView.SetImageResource(this.drawable);

			titleView = rootView.FindViewById<TextView>(Resource.Id.intro_s_title);
			titleView.SetText(this.title);

			descriptionView = rootView.FindViewById<TextView>(Resource.Id.intro_s_content);
			descriptionView.SetText(this.description);

			return rootView;
		}
	}
}

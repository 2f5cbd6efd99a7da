/*
 * Shows one intro slide as a fragment. The four-argument constructor packs the layout, title,
 * description, image and background colour resource ids into Arguments. OnCreate reads them back
 * into fields, and OnCreateView inflates the layout and applies them. Because the values sit in
 * Arguments, they come back when the platform recreates the fragment through the empty
 * constructor.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace lv.torvovio.android
{
    public class IntroSlide1 : Android.Support.V4.App.Fragment
    {
        protected const string ARG_LAYOUT_RES = "layoutRes";
        protected const string ARG_TITLE_TITLE_RES = "titleRes";
        protected const string ARG_DESCRIPTION_RES = "descriptionRes";
        protected const string ARG_IMAGE_RES = "imageRes";
        protected const string ARG_COLOR_RES = "colorRes";

        protected int layoutRes;
        protected int titleRes;
        protected int descriptionRes;
        protected int imageRes;
        protected int colorRes;

        public IntroSlide1() { }

        public IntroSlide1(int titleRes, int descriptionRes, int imageRes, int colorRes)
        {
            var bundle = new Bundle();
            // This reads the virtual LayoutResource, so a subclass override chooses the stored
            // layout id. Since it runs inside the constructor, that override can't rely on the
            // subclass's own constructor having run yet.
            bundle.PutInt(ARG_LAYOUT_RES, LayoutResource);
            bundle.PutInt(ARG_TITLE_TITLE_RES, titleRes);
            bundle.PutInt(ARG_DESCRIPTION_RES, descriptionRes);
            bundle.PutInt(ARG_IMAGE_RES, imageRes);
            bundle.PutInt(ARG_COLOR_RES, colorRes);
            this.Arguments = bundle;
        }

        protected virtual int LayoutResource
        {
            get
            {
                return Resource.Layout.intro1;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                // Each key is read only if present, so a missing one leaves its field at 0.
                if (Arguments.ContainsKey(ARG_LAYOUT_RES))
                {
                    layoutRes = Arguments.GetInt(ARG_LAYOUT_RES);
                }
                if (Arguments.ContainsKey(ARG_TITLE_TITLE_RES))
                {
                    titleRes = Arguments.GetInt(ARG_TITLE_TITLE_RES);
                }
                if (Arguments.ContainsKey(ARG_DESCRIPTION_RES))
                {
                    descriptionRes = Arguments.GetInt(ARG_DESCRIPTION_RES);
                }
                if (Arguments.ContainsKey(ARG_IMAGE_RES))
                {
                    imageRes = Arguments.GetInt(ARG_IMAGE_RES);
                }
                if (Arguments.ContainsKey(ARG_COLOR_RES))
                {
                    colorRes = Arguments.GetInt(ARG_COLOR_RES);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the container only supplies layout params; the
            // fragment manager attaches the returned view itself.
            var view = inflater.Inflate(layoutRes, container, false);
            // Any layout chosen through LayoutResource needs views with these four ids.
            view.FindViewById<TextView>(Resource.Id.titleIntroSlide1).SetText(titleRes);
            view.FindViewById<TextView>(Resource.Id.descriptionIntroSlide1).SetText(descriptionRes);
            view.FindViewById<ImageView>(Resource.Id.imageIntroSlide1).SetImageResource(imageRes);
            // colorRes is applied as a background resource, so a colour resource id works here.
            view.FindViewById<LinearLayout>(Resource.Id.introSlide1Container).SetBackgroundResource(colorRes);

            return view;
        }
    }
}

/*
 * Builds the navigation drawer header as a RelativeLayout. It inflates drawer_header, then fills a
 * title with the profile label and user name and a second line with the email, both taken from
 * PrefHelper. Clicking the underlined title opens its text as a URL in a Custom Tab, falling back
 * to a browser intent and then to a toast. Once attached to a window, the header fetches or
 * downloads its avatar and background images on a worker task, decodes them, and posts the
 * finished drawables back to the UI thread.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.CustomTabs;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lv.torvovio.android.ui
{
    public class DrawerHeader : RelativeLayout
    {
        const string TAG = "DrawerHeader";
        ImageView image;
        TextView mainText, secondaryText;

        /// <summary>
        /// Each of the three constructors calls Initialize, so the header is filled whether it is
        /// created in code or inflated from XML.
        /// </summary>
        public DrawerHeader(Context context) : base(context)
        {
            Initialize();
        }

        public DrawerHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public DrawerHeader(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            // Passing true attaches the inflated children to this layout, so the FindViewById
            // calls below search them.
            var view = LayoutInflater.From(Context).Inflate(Resource.Layout.drawer_header, this, true);

            image = view.FindViewById<ImageView>(Resource.Id.drawer_image);
            mainText = view.FindViewById<TextView>(Resource.Id.drawer_title);
            secondaryText = view.FindViewById<TextView>(Resource.Id.drawer_description);

            // The |= adds underlining while keeping the paint flags already set.
            mainText.PaintFlags |= PaintFlags.UnderlineText;
            // For example, a profile string of "Profile" and a user name of "user1" give
            // "Profile/user1", and OpenProfileLink later uses this text as the URL.
            mainText.Text = string.Format("{0}/{1}", Resources.GetString(Resource.String.profile), PrefHelper.UserName);
            mainText.Click += OpenProfileLink;
            secondaryText.Text = PrefHelper.Email;
        }

        void OpenProfileLink(object sender, EventArgs e)
        {
            //Compose a intent that can be used to open Custom tab.
            var builder = new CustomTabsIntent.Builder()
                                                          .SetToolbarColor(ContextCompat.GetColor(Context, Resource.Color.primary))
                                                          .SetShowTitle(true)
                                                          .SetStartAnimations(Context, Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                                                          .SetExitAnimations(Context, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

            var intent = builder.Build();
            // The URL is the clicked view's displayed text, i.e. the string composed in
            // Initialize.
            var url = (sender as TextView).Text;
            var manager = new CustomTabsActivityManager((Android.App.Activity)Context);

            //Create a custom tab container - it will call the provided function when sucesfully connected.
            manager.CustomTabsServiceConnected += (name, client) =>
            {
                // This handler runs only after the connection succeeds; unbinding right after the
                // launch releases the service connection.
                manager.LaunchUrl(url, intent);
                manager.UnbindService();
            };

            // A false result means binding failed, so the handler above never runs and the link
            // goes to a plain ACTION_VIEW intent instead.
            if (!manager.BindService())
            {
                //Fallback - open the link in a regular browser
                var i = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                try
                {
                    Context.StartActivity(i);
                }
                catch (ActivityNotFoundException)
                {
                    // The toast is shown when no installed activity can handle the view intent.
                    Toast.MakeText(Context, Resource.String.noWebBrowser, ToastLength.Short).Show();
                }
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Loading waits for attachment so that the posted callbacks run on the UI thread.
            SetUpAvatar();
            SetUpBackgroundImage();
        }

        private void SetUpBackgroundImage()
        {
            var background = PrefHelper.ProfileBackground;
            // If the preference is empty, the bundled drawer_bg drawable is set synchronously and
            // nothing is downloaded.
            if (background != string.Empty)
            {
                // The download and decode run off the UI thread; only the Background assignment is
                // posted back, because views may be changed only on the UI thread.
                Task.Run(async () =>
                {
                    var backgroundFile = await ImageHelper.FindOrDownloadImageAsync(Resource.String.backgroundImage, this);
                    // A null or missing file leaves the current background as it is.
                    if (backgroundFile != null && backgroundFile.Exists())
                    {
                        var resources = Resources;
                        var imgDrawable = new GradientOverImageDrawable(resources, await BitmapFactory.DecodeFileAsync(backgroundFile.AbsolutePath));
                        // The gradient runs from fully transparent black to opaque black over the
                        // image.
                        imgDrawable.GradientColors = new int[] { new Color(0, 0, 0, 0).ToArgb(),
                                                                 new Color(0, 0, 0, 255).ToArgb() };
                        Post(() =>
                        {
                            Background = imgDrawable;
                        });
                    }
                });
            }else{
                var imgDrawable = new GradientOverImageDrawable(Resources, Resource.Drawable.drawer_bg);
                Background = imgDrawable;
            }
        }

        private void SetUpAvatar()
        {
            var avatar = PrefHelper.AvatarPath;
            // If the avatar path is empty, no work starts and the image keeps whatever the layout
            // supplies.
            if(avatar != string.Empty)
            {
                Task.Run(async () =>
                {
                    var avatarFile = await ImageHelper.FindOrDownloadImageAsync(Resource.String.avaterImage, this);
                    if(avatarFile != null && avatarFile.Exists()) {
                        // The decoded bitmap is wrapped in a RoundedDrawable before the UI thread
                        // sets it on the image view.
                        var imgDrawable = new RoundedDrawable(await BitmapFactory.DecodeFileAsync(avatarFile.AbsolutePath));
                        Post(() =>
                        {
                            image.SetImageDrawable(imgDrawable);
                        });
                    }
                });
            }
        }
    }
}

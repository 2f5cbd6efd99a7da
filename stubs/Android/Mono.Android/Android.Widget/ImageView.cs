// Stands in for Mono.Android's Android.Widget.ImageView: keeps which image it shows.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : View
	{
		// The image's resource name, or the kind of image set from code.
		internal string Image;

		public ImageView(Context context) : base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public void SetImageResource(int resId) => Image = AppResources.Name(resId);

		public virtual void SetImageDrawable(Drawable drawable) => Image = drawable?.GetType().Name;

		internal override string Describe() => Image == null ? null : " image:" + Image;

		internal override void ReadAttributes(AttributeSet a)
		{
			base.ReadAttributes(a);
			if (a["src"] != null)
				SetImageResource(a.Ref("src"));
		}
	}
}

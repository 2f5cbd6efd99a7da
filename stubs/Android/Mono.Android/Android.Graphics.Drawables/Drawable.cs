// Stands in for Mono.Android's Android.Graphics.Drawables.Drawable.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public class Drawable : Java.Lang.Object
	{
		public Drawable()
		{
		}

		protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Rect Bounds { get; } = new Rect();
	}
}

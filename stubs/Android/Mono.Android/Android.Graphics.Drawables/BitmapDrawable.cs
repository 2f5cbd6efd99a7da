// Stands in for Mono.Android's Android.Graphics.Drawables BitmapDrawable and ColorDrawable.
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public class BitmapDrawable : Drawable
	{
		/// <summary>
		/// The resources are ignored here, while Android takes the target density from them to
		/// scale the bitmap.
		/// </summary>
		public BitmapDrawable(Resources res, Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public BitmapDrawable(Resources res, string filepath) : this(res, BitmapFactory.DecodeFileAsync(filepath).Result)
		{
		}

		public Bitmap Bitmap { get; }

		// The device draws no pixels.
		public virtual void Draw(Canvas canvas)
		{
		}
	}

	[Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color)
		{
			Color = color;
		}

		public Color Color { get; }
	}
}

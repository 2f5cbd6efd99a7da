using System;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace lv.torvovio.android
{
	/// <summary>
	/// Draws the bitmap cut to the largest circle that fits its bounds.
	/// </summary>
	public class RoundedDrawable : BitmapDrawable
	{
		public RoundedDrawable(Bitmap bitmap) : base(Application.Context.Resources, bitmap)
		{
		}

		public override void Draw(Canvas canvas)
		{
			var circle = new Path();
			circle.AddCircle(Bounds.ExactCenterX(), Bounds.ExactCenterY(), Math.Min(Bounds.Width(), Bounds.Height()) / 2f, Path.Direction.Cw);

			canvas.Save();
			canvas.ClipPath(circle);
			base.Draw(canvas);
			canvas.Restore();
		}
	}
}

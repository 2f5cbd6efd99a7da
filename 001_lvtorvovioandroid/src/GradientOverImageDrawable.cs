/*
 * Extends BitmapDrawable to draw its bitmap and then paint a vertical linear gradient over a
 * horizontal band of it. GradientStart and GradientEnd are fractions of Bounds.Bottom that set the
 * top and bottom of the band. GradientColors and the optional GradientPositions define the
 * gradient; without colors, only the bitmap is drawn.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;

namespace lv.torvovio.android
{
	public class GradientOverImageDrawable :  BitmapDrawable
	{
		private int[] gradientColors;
		private float[] gradientPositions;

		/// <summary>
		/// With Bounds.Bottom 400, the defaults give a band from y 220 (400 × 0.55) to y 400.
		/// </summary>
		public double GradientStart { get; set; } = 0.55;
		public double GradientEnd { get; set; } = 1;

		public GradientOverImageDrawable(Resources res, Bitmap bitmap) :
		base(res, bitmap)
		{}

		public GradientOverImageDrawable(Resources res, string filepath) :
		base(res, filepath)
		{}

		public GradientOverImageDrawable(
			Resources res,
			int resId
		) : base(res, BitmapFactory.DecodeResource(res, resId))
		{}

		public int[] GradientColors
		{
			get { return gradientColors; }
			set { gradientColors = value; }
		}

		/// <summary>
		/// Each position is checked before the array is stored, so an out-of-range value throws and
		/// the previous array is kept.
		/// </summary>
		public float[] GradientPositions
		{
			get { return gradientPositions; }
			set {
				foreach (float pos in value) {
					if(pos > 1 || pos < 0 ) {
						throw new ArgumentOutOfRangeException(pos.ToString(), "Position must be in the range [0; 1]");
					}
				}
				gradientPositions = value;
			}
		}

		public override void Draw(Canvas canvas)
		{
			base.Draw(canvas);

			if (this.gradientColors != null) {
				// Both gradient end points share this x, so the colors change only from top to
				// bottom.
				var rectMiddle = this.Bounds.Left;

                //Converted doubles to int as LinearGradient does not accept doubles
                var rectStart = (int)Math.Round(this.Bounds.Bottom * this.GradientStart);
				var rectEnd = (int)Math.Round(this.Bounds.Bottom * this.GradientEnd);

				var linearGradient = new LinearGradient(rectMiddle,
                                        rectStart,
				                        rectMiddle,
				                        rectEnd,
				                        this.gradientColors,
				                        this.gradientPositions,
				                        Shader.TileMode.Clamp);
				var paint = new Paint(PaintFlags.AntiAlias);
				paint.SetShader (linearGradient);
                
				canvas.DrawRect(this.Bounds.Left, rectStart, this.Bounds.Right, rectEnd, paint);
			}
        }
	}
}

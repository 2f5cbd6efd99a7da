// Stands in for Mono.Android's Android.Graphics Color, Rect, Paint, Canvas, Path, Shader and LinearGradient: the device keeps values and draws no pixels.
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public Color(int r, int g, int b, int a) : this(a << 24 | r << 16 | g << 8 | b)
		{
		}

		public static Color Black => new Color(unchecked((int)0xFF000000));

		public static Color Coral => new Color(unchecked((int)0xFFFF7F50));

		public static Color Transparent => new Color(0);

		// #RRGGBB or #AARRGGBB.
		public static Color ParseColor(string colorString)
		{
			// Color names such as red throw a FormatException here, and any length other than 7 is
			// read as AARRGGBB. Android's parseColor accepts the names and rejects other lengths
			// with IllegalArgumentException.
			var argb = uint.Parse(colorString.TrimStart('#'), NumberStyles.HexNumber);
			return new Color((int)(colorString.Length == 7 ? argb | 0xFF000000 : argb));
		}

		public int ToArgb() => argb;

		public override string ToString() => "#" + argb.ToString("X8");
	}

	[Register("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		public int Width() => Right - Left;

		public int Height() => Bottom - Top;

		public float ExactCenterX() => (Left + Right) / 2f;

		public float ExactCenterY() => (Top + Bottom) / 2f;
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		UnderlineText = 8,
	}

	[Register("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		public Paint(PaintFlags flags)
		{
		}

		public Shader SetShader(Shader shader) => shader;
	}

	[Register("android/graphics/Shader", DoNotGenerateAcw = true)]
	public class Shader : Java.Lang.Object
	{
		[Register("android/graphics/Shader$TileMode", DoNotGenerateAcw = true)]
		public sealed class TileMode : Java.Lang.Object
		{
			public static TileMode Clamp { get; } = new TileMode();
		}
	}

	[Register("android/graphics/LinearGradient", DoNotGenerateAcw = true)]
	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
		{
		}
	}

	[Register("android/graphics/Path", DoNotGenerateAcw = true)]
	public class Path : Java.Lang.Object
	{
		public void MoveTo(float x, float y)
		{
		}

		public void QuadTo(float x1, float y1, float x2, float y2)
		{
		}

		public void AddCircle(float x, float y, float radius, Direction dir)
		{
		}

		[Register("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
		public sealed class Direction : Java.Lang.Object
		{
			public static Direction Cw { get; } = new Direction();
		}
	}

	// The device has no screen to draw on.
	[Register("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		/// <summary>
		/// This always returns 1, where Android returns the save count, which grows with each
		/// nested Save.
		/// </summary>
		public int Save() => 1;

		public bool ClipPath(Path path) => true;

		public void Restore()
		{
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
		}
	}
}

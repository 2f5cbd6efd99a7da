// Stands in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory: an image's bytes and size (read from PNG, GIF and JPEG headers, else 1 x 1); no pixels.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Host;
using Android.Runtime;

namespace Android.Graphics
{
	[Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal readonly byte[] bytes;

		internal Bitmap(byte[] bytes, int width, int height)
		{
			this.bytes = bytes;
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }

		// Four bytes a pixel, as ARGB_8888 keeps them.
		public int ByteCount => Width * Height * 4;

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(src.bytes, dstWidth, dstHeight);
	}

	public static class BitmapFactory
	{
		[Register("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }

			public int InSampleSize { get; set; }

			public int OutWidth { get; set; }

			public int OutHeight { get; set; }
		}

		// The size from the image's header: PNG's IHDR, GIF's screen, JPEG's start of frame.
		static (int width, int height) Size(byte[] b)
		{
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P')
				return (b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
			if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
				return (b[6] | b[7] << 8, b[8] | b[9] << 8);
			if (b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8)
				for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
					if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC)
						return (b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
			return (1, 1);
		}

		// No bitmap for no bytes; with InJustDecodeBounds only the options' size is filled in, scaled down by InSampleSize otherwise.
		static Bitmap Decode(byte[] bytes, Options options = null)
		{
			if (bytes.Length == 0)
				return null;
			var (width, height) = Size(bytes);
			int sample = Math.Max(1, options?.InSampleSize ?? 1);
			if (options != null)
				(options.OutWidth, options.OutHeight) = (width, height);
			return options?.InJustDecodeBounds == true ? null : new Bitmap(bytes, width / sample, height / sample);
		}

		public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.FromResult(Decode(data.AsSpan(offset, length).ToArray()));

		public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.FromResult(File.Exists(pathName) ? Decode(File.ReadAllBytes(pathName)) : null);

		public static async Task<Bitmap> DecodeStreamAsync(Stream stream, Rect outPadding, Options opts)
		{
			var data = new MemoryStream();
			await stream.CopyToAsync(data);
			return Decode(data.ToArray(), opts);
		}

		// The drawable's image file in the app's Resources/ (any density).
		public static Bitmap DecodeResource(Resources res, int id)
		{
			foreach (var dir in Directory.GetDirectories(AppResources.Folder, "drawable*"))
				foreach (var file in Directory.GetFiles(dir))
					if (string.Equals(System.IO.Path.GetFileNameWithoutExtension(file), AppResources.Name(id), StringComparison.OrdinalIgnoreCase))
						return Decode(File.ReadAllBytes(file));
			return null;
		}
	}
}

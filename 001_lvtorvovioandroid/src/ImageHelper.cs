using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Android.Util;
using Java.IO;

namespace lv.torvovio.android
{
	public static class ImageHelper
	{
		/// <summary>
		/// Tag used when logging.
		/// </summary>
		private const string TAG = "ImageHelper";

		/// <summary>
		/// Returns the largest power of two that keeps the halved image above the requested size on
		/// both sides. Example: a 4000x3000 image for a 1000x750 view halves to 2000x1500; 2000
		/// &gt; 1000 and 1500 &gt; 750 give 2, then 1000 is not &gt; 1000, so 2 is returned.
		/// </summary>
		static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
			// Raw height and width of image
			int height = options.OutHeight;
			int width = options.OutWidth;
			var inSampleSize = 1;

			if (height > reqHeight || width > reqWidth) {

				var halfHeight = height / 2;
				var halfWidth = width / 2;

				// Calculate the largest inSampleSize value that is a power of 2 and keeps both
				// height and width larger than the requested height and width.
				while ((halfHeight / inSampleSize) > reqHeight
				       && (halfWidth / inSampleSize) > reqWidth) {
					inSampleSize *= 2;
				}
			}
			return inSampleSize;
		}

		/// <summary>
		/// Decodes the image stream scaled down to the size of the view
		/// </summary>
		/// <returns>The decoded bitmap.</returns>
		/// <param name="imgStream">Image stream.</param>
		/// <param name="headerView">View the image is sized for.</param>
		public static async Task<Bitmap> ResizeImageForViewAsync(FileStream imgStream, View headerView)
		{
			var options = new BitmapFactory.Options();
			options.InJustDecodeBounds = true;
			// With InJustDecodeBounds set, this pass only fills OutWidth and OutHeight for the
			// sample size calculation.
			Bitmap bitmap = await BitmapFactory.DecodeStreamAsync(imgStream, new Rect(), options);
            //Calculate inSampleSize
			options.InSampleSize = CalculateInSampleSize(options, headerView.Width, headerView.Height);
			//Decode bitmap with inSampleSize set
			options.InJustDecodeBounds = false;
			// The bounds pass has already read the stream, so it must be rewound before the real
			// decode.
			imgStream.Position = 0;
			bitmap = await BitmapFactory.DecodeStreamAsync(imgStream, new Rect(), options);

			return bitmap;
		}

		/// <summary>
		/// Finds image and downloads it if doesn't already exist
		/// </summary>
		/// <returns>The or download image async.</returns>
		/// <param name="imgLocalNameId">Image local name identifier.</param>
		public static async Task<Java.IO.File> FindOrDownloadImageAsync(int imgLocalNameId, View view)
		{
			Java.IO.File exDir = view.Context.GetExternalFilesDir("Image");
			Java.IO.File file = new Java.IO.File(exDir, imgLocalNameId + ".jpg");

			// A file that is missing or under 25000 bytes is fetched again, and so is its
			// thumbnail.
			if (!file.Exists() || file.Length() == 0 || file.Length() < 25000)
			{
				string imgUrl = Constants.GetImage(imgLocalNameId);

				string imgLocalName = imgLocalNameId + ".jpg";
				using (var client = new WebClient())
				{
					await client.DownloadFileTaskAsync(imgUrl, exDir + "/" + imgLocalName);
				}

				using (var client = new WebClient())
				{
					await client.DownloadFileTaskAsync(Constants.GetThumbnail(imgLocalNameId), exDir + "/thumb_" + imgLocalName);
				}
			}

			Bitmap bitmap;
			using (FileStream fs = new FileStream(file.AbsolutePath, FileMode.Open))
			{
				bitmap = await ImageHelper.ResizeImageForViewAsync(fs, view);
			}

			var backgroundBitmap = new GradientOverImageDrawable(view.Resources, bitmap);
			// Each colour pairs with the GradientPositions entry at the same index, so both
			// arrays need three entries.
			backgroundBitmap.GradientColors = new[] {
				Color.Transparent.ToArgb(),
				Color.ParseColor("#aa000000").ToArgb(),
				Color.Black.ToArgb()
			};
			backgroundBitmap.GradientPositions = new[] { 0f, 0.8f, 1 };
			// The overlay starts at 34% of the view height instead of the drawable's default
			// of 55%.
			backgroundBitmap.GradientStart = 0.34;
			view.Background = backgroundBitmap;

			return file;
		}
	}
}

// Stands in for Mono.Android's Android.Widget.TextView and ImageView members that take graphics: kept as set.
using Android.Graphics;

namespace Android.Widget
{
	public partial class TextView
	{
		public PaintFlags PaintFlags { get; set; }

		internal Color TextColor;

		public void SetTextColor(Color color) => TextColor = color;
	}

	public partial class ImageView
	{
		public void SetImageBitmap(Bitmap bm) => Image = "bitmap " + bm.Width + "x" + bm.Height;
	}
}

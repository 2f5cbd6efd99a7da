// Stands in for Mono.Android's Android.Views.View members that take graphics: a background colour, the window's token and
// its visible frame (the whole screen: no keyboard takes any of it).
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Views
{
	public partial class View
	{
		static readonly IBinder window = new WindowBinder();

		public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

		public IBinder WindowToken => IsAttached ? window : null;

		public void GetWindowVisibleDisplayFrame(Rect outRect)
		{
			outRect.Left = outRect.Top = 0;
			outRect.Right = Width;
			outRect.Bottom = Height;
		}

		class WindowBinder : Java.Lang.Object, IBinder
		{
		}
	}
}

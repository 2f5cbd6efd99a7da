// Stands in for namespaces of the support library the app imports without calling into them: one type of each keeps its using directive valid.
namespace Android.Support.V4.Content.Res
{
	public sealed class ResourcesCompat
	{
	}
}

namespace Android.Support.V4.Graphics.Drawable
{
	public static class DrawableCompat
	{
	}
}

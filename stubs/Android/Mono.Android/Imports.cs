// Stands in for namespaces of Mono.Android the app imports without calling into them: one type of each keeps its using directive valid.
namespace Android.App.Job
{
	public abstract class JobService
	{
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape
	{
	}
}

namespace Android.Media
{
	public class MediaScannerConnection
	{
	}
}

namespace Android.Text.Format
{
	public sealed class DateUtils
	{
	}
}

namespace Android.Webkit
{
	public class URLUtil
	{
	}
}

namespace Java.Util.Concurrent
{
	public sealed class TimeUnit
	{
	}
}

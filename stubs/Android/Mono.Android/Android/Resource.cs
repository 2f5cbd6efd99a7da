// Stands in for Mono.Android's Android.Resource: the framework's resource ids.
namespace Android
{
	public sealed partial class Resource
	{
		public sealed class Id
		{
			public const int Home = 16908332;
			public const int Title = 16908310;
		}
	}
}

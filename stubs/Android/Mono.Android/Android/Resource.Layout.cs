// Stands in for Mono.Android's Android.Resource.Layout: the framework's layouts the code names.
namespace Android
{
	public sealed partial class Resource
	{
		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}

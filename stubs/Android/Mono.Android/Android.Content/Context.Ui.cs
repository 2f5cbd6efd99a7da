// Stands in for Mono.Android's Android.Content.Context names of the UI's system services.
namespace Android.Content
{
	public partial class Context
	{
		public const string InputMethodService = "input_method";
	}
}

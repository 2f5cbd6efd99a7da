// Stands in for Mono.Android's Android.App.Result.
namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}
}

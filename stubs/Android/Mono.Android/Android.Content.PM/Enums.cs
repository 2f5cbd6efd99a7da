// Stands in for Mono.Android's Android.Content.PM enums LaunchMode, ScreenOrientation and Permission.
namespace Android.Content.PM
{
	public enum LaunchMode
	{
		SingleTop = 1,
		SingleTask = 2,
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}
}

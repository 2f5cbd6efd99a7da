using Android.Support.Design.Widget;

namespace lv.torvovio.android
{
	/// <summary>
	/// An activity whose coordinator layout the list fragments show their snackbars in.
	/// </summary>
	public interface ICoordLayoutActivity
	{
		CoordinatorLayout CoordinatorLayout { get; }
	}
}

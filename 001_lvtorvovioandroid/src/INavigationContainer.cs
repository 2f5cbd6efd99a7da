namespace lv.torvovio.android
{
	/// <summary>
	/// Holds a stack of list fragments; Count is the number of levels above the root.
	/// </summary>
	public interface INavigationContainer
	{
		int Count { get; }

		void AddFragment(BaseListFragment fragment);

		bool OnBackPressed();
	}
}

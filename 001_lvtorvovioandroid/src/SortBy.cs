namespace lv.torvovio.android
{
	/// <summary>
	/// The number of each key is its row in the sort dialog (Resource.Array.orderByChoices).
	/// </summary>
	public enum SortBy
	{
		None = -1,
		Date = 0,
		Name = 1,
		Size = 2,
		Kind = 3
	}
}

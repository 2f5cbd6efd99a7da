/*
 * Navigation fragment that starts at the root folder and lists only folders, because ExcludeFiles
 * is set on its root list.
 */
using lv.torvovio.shared.models;

namespace lv.torvovio.android
{
	public class ChooseFolderFragment : NavigationFragment
	{
		public ChooseFolderFragment()
		{
			var startFolder = new FolderBuilder()
											.Hash(PrefHelper.RootHash)
											.Build();

			RootFragment = CurrentFragment = new RemoteFileListFragment(startFolder, false, false, false);
			((RemoteFileListFragment)RootFragment).ExcludeFiles = true;
		}
	}
}

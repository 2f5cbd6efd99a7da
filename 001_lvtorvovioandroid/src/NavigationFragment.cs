using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using lv.torvovio.shared;
using Fragment = Android.Support.V4.App.Fragment;

namespace lv.torvovio.android
{
	/// <summary>
	/// Hosts a root list and the lists opened from it as child fragments, one level per folder;
	/// only the top level is shown. Each level is tagged with its depth ("0" is the root), so the
	/// levels are found again when the fragment is recreated.
	/// </summary>
	public class NavigationFragment : Fragment, INavigationContainer
	{
		readonly List<BaseListFragment> levels = new List<BaseListFragment>();

		public NavigationFragment()
		{
		}

		public NavigationFragment(BaseListFragment root)
		{
			RootFragment = CurrentFragment = root;
		}

		public event EventHandler<BaseListFragment> FragmentAdded;

		public BaseListFragment RootFragment { get; protected set; }

		public BaseListFragment CurrentFragment { get; protected set; }

		public int Count => levels.Count;

		public Folder PhotosFolder => (RootFragment as RemoteFileListFragment)?.PhotosFolder;

		/// <summary>
		/// The path of the shown folder below the root, e.g. "/Photos/2016"; "" at the root.
		/// </summary>
		public string FolderPath => string.Concat(levels.Select(level => "/" + level.Name));

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (savedInstanceState == null)
			{
				ChildFragmentManager.BeginTransaction().Add(Resource.Id.navigation_container, RootFragment, "0").Commit();
				return;
			}

			RootFragment = CurrentFragment = (BaseListFragment)ChildFragmentManager.FindFragmentByTag("0");
			BaseListFragment level;
			while ((level = ChildFragmentManager.FindFragmentByTag((Count + 1).ToString()) as BaseListFragment) != null)
			{
				levels.Add(CurrentFragment = level);
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.NavigationFragment, container, false);
		}

		public void AddFragment(BaseListFragment fragment)
		{
			levels.Add(fragment);
			ChildFragmentManager.BeginTransaction()
				.Hide(CurrentFragment)
				.Add(Resource.Id.navigation_container, fragment, Count.ToString())
				.Commit();
			CurrentFragment = fragment;

			FragmentAdded?.Invoke(this, fragment);
		}

		/// <summary>
		/// Closes the top level and shows the one below it; false at the root, where there is
		/// nothing to close.
		/// </summary>
		public bool OnBackPressed()
		{
			if (Count == 0)
				return false;

			var closed = CurrentFragment;
			levels.RemoveAt(Count - 1);
			CurrentFragment = levels.LastOrDefault() ?? RootFragment;
			ChildFragmentManager.BeginTransaction().Remove(closed).Show(CurrentFragment).Commit();
			return true;
		}

		public void ReturnToRootFragment()
		{
			var transaction = ChildFragmentManager.BeginTransaction();
			foreach (var level in levels)
			{
				transaction.Remove(level);
			}
			levels.Clear();
			CurrentFragment = RootFragment;
			transaction.Show(RootFragment).Commit();
		}
	}
}

// Stands in for the support library's Android.Support.V4.App.FragmentManager and FragmentTransaction.
using System;
using System.Collections.Generic;
using Android.Host;
using Android.Runtime;
using Op = Android.Host.FragmentList.Op;

namespace Android.Support.V4.App
{
	[Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : Java.Lang.Object
	{
		internal readonly FragmentList list;

		internal FragmentManager(FragmentList list)
		{
			this.list = list;
		}

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(list);

		public Fragment FindFragmentById(int id) => list.FindById(id) as Fragment;

		public Fragment FindFragmentByTag(string tag) => list.FindByTag(tag) as Fragment;

		public bool ExecutePendingTransactions() => list.ExecutePending();

		public int BackStackEntryCount => list.BackStack.Count;

		public void PopBackStack() => UiThread.Post(() => list.PopBackStackImmediate());

		public bool PopBackStackImmediate() => list.PopBackStackImmediate();
	}

	[Register("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentList list;
		readonly List<(Op, IHostedFragment, int, string)> ops = new List<(Op, IHostedFragment, int, string)>();
		bool addToBackStack;

		internal FragmentTransaction(FragmentList list)
		{
			this.list = list;
		}

		FragmentTransaction Op(Op op, Fragment fragment, int id = 0, string tag = null)
		{
			ops.Add((op, fragment, id, tag));
			return this;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(FragmentList.Op.Add, fragment, containerViewId);

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(FragmentList.Op.Add, fragment, containerViewId, tag);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(FragmentList.Op.Replace, fragment, containerViewId);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(FragmentList.Op.Replace, fragment, containerViewId, tag);

		public FragmentTransaction Remove(Fragment fragment) => Op(FragmentList.Op.Remove, fragment);

		public FragmentTransaction Hide(Fragment fragment) => Op(FragmentList.Op.Hide, fragment);

		public FragmentTransaction Show(Fragment fragment) => Op(FragmentList.Op.Show, fragment);

		/// <summary>
		/// The name is dropped in this stub, while the support library keeps it as the back stack
		/// entry's name.
		/// </summary>
		public FragmentTransaction AddToBackStack(string name)
		{
			addToBackStack = true;
			return this;
		}

		public int Commit()
		{
			list.Commit(ops, addToBackStack);
			return addToBackStack ? list.BackStack.Count : -1;
		}
	}
}

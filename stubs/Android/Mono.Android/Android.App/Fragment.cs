// Stands in for Mono.Android's framework Android.App.Fragment, FragmentManager and FragmentTransaction (the preference
// screens' fragments), kept by the same fragment lists as the support library's.
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Op = Android.Host.FragmentList.Op;

namespace Android.App
{
	[Register("android/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : Java.Lang.Object, IHostedFragment
	{
		readonly FragmentRecord record = new FragmentRecord();

		public Fragment()
		{
		}

		public Activity Activity { get; private set; }

		public View View { get; private set; }

		/// <summary>
		/// Gives the shared resources even before the fragment is attached, where Android's
		/// framework Fragment throws an IllegalStateException.
		/// </summary>
		public Resources Resources => Resources.Instance;

		public void StartActivity(Intent intent) => Activity.StartActivity(intent);

		public void StartActivityForResult(Intent intent, int requestCode) =>
			Phone.Launch(Activity, intent, (result, data) => OnActivityResult(requestCode, result, data));

		public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnDestroy()
		{
		}

		FragmentRecord IHostedFragment.Record => record;

		View IHostedFragment.FragmentView => View;

		void IHostedFragment.HiddenChanged(bool hidden)
		{
		}

		FragmentList IHostedFragment.ManagerOf(Activity activity) => activity.FragmentManager.list;

		// Created (1) with its view (2); started and resumed (3, 4) call nothing here.
		void IHostedFragment.MoveTo(int to)
		{
			for (; record.State < to; record.State++)
				if (record.State == 0)
				{
					Activity = record.Manager.Activity;
					OnCreate(null);
				}
				else if (record.State == 1)
				{
					var container = record.Manager.Container(this);
					View = OnCreateView(new LayoutInflater(Activity, null), container, null);
					if (View != null && record.Hidden)
						View.Visibility = ViewStates.Gone;
					if (View != null)
						container?.AddView(View);
				}
			// Teardown here only removes the view and calls OnDestroy; unlike Android's fragment
			// lifecycle, no OnDestroyView or OnDetach step runs.
			for (; record.State > to; record.State--)
				if (record.State == 2)
				{
					(View?.Parent as ViewGroup)?.RemoveView(View);
					View = null;
				}
				else if (record.State == 1)
				{
					OnDestroy();
					Activity = null;
				}
		}
	}

	[Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : Java.Lang.Object
	{
		internal readonly FragmentList list;

		internal FragmentManager(FragmentList list)
		{
			this.list = list;
		}

		public int BackStackEntryCount => list.BackStack.Count;

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(list);

		public Fragment FindFragmentById(int id) => list.FindById(id) as Fragment;

		public Fragment FindFragmentByTag(string tag) => list.FindByTag(tag) as Fragment;

		public void PopBackStack() => UiThread.Post(() => list.PopBackStackImmediate());
	}

	[Register("android/app/FragmentTransaction", DoNotGenerateAcw = true)]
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

		public FragmentTransaction Hide(Fragment fragment) => Op(FragmentList.Op.Hide, fragment);

		/// <summary>
		/// The name is ignored in this stub; Android records it on the back stack entry.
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

// Part of the device: what a fragment manager does (support and framework alike): the added fragments, transactions,
// the back stack and the fragments' lifecycle following their host's.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Android.Host
{
	// A fragment's place in its manager. States: 0 none, 1 created, 2 view made (activity created), 3 started, 4 resumed.
	internal class FragmentRecord
	{
		public FragmentList Manager;
		public int Id;
		public string Tag;
		public bool Hidden;
		public bool InLayout;
		public int State;
	}

	internal interface IHostedFragment
	{
		FragmentRecord Record { get; }

		View FragmentView { get; }

		// Runs the lifecycle callbacks from the record's state to the given one.
		void MoveTo(int state);

		void HiddenChanged(bool hidden);

		// The activity's manager that takes a fragment of this kind from a layout.
		FragmentList ManagerOf(Android.App.Activity activity);
	}

	internal class FragmentList
	{
		internal enum Op { Add, Remove, Hide, Show, Replace }

		public readonly Android.App.Activity Activity;
		// The fragment whose child fragments these are, if they are.
		public object Parent;
		readonly Func<int, ViewGroup> containers;
		readonly Func<int> hostState;
		public readonly List<IHostedFragment> Added = new List<IHostedFragment>();
		public readonly List<List<(Op op, IHostedFragment fragment)>> BackStack = new List<List<(Op, IHostedFragment)>>();
		readonly List<Action> pending = new List<Action>();

		// A list of an activity follows it; a child list follows its fragment, which dispatches to it.
		public FragmentList(Android.App.Activity activity, Func<int, ViewGroup> containers, Func<int> hostState, bool child)
		{
			Activity = activity;
			this.containers = containers;
			this.hostState = hostState;
			if (!child)
				activity.fragmentLists.Add(this);
		}

		public int State => hostState();

		public ViewGroup Container(IHostedFragment f) => f.Record.InLayout ? null : containers(f.Record.Id);

		public IHostedFragment FindById(int id) => Added.LastOrDefault(f => f.Record.Id == id);

		public IHostedFragment FindByTag(string tag) => Added.LastOrDefault(f => f.Record.Tag == tag);

		// A transaction runs after the code that commits it, as on the device (or at once through ExecutePending).
		public void Commit(List<(Op op, IHostedFragment fragment, int id, string tag)> ops, bool addToBackStack)
		{
			pending.Add(() => Run(ops, addToBackStack));
			UiThread.Post(() => ExecutePending());
		}

		public bool ExecutePending()
		{
			bool any = pending.Count > 0;
			while (pending.Count > 0)
			{
				var next = pending[0];
				pending.RemoveAt(0);
				next();
			}
			return any;
		}

		void Run(List<(Op op, IHostedFragment fragment, int id, string tag)> ops, bool addToBackStack)
		{
			var done = new List<(Op, IHostedFragment)>();
			foreach (var (op, f, id, tag) in ops)
			{
				if (op == Op.Replace)
					foreach (var old in Added.Where(g => g.Record.Id == id).ToList())
					{
						Apply(Op.Remove, old, addToBackStack);
						done.Add((Op.Remove, old));
					}
				if (op == Op.Add || op == Op.Replace)
				{
					f.Record.Id = id;
					f.Record.Tag = tag ?? f.Record.Tag;
				}
				var applied = op == Op.Replace ? Op.Add : op;
				Apply(applied, f, addToBackStack);
				done.Add((applied, f));
			}
			if (addToBackStack)
				BackStack.Add(done);
		}

		public void Apply(Op op, IHostedFragment f, bool keep)
		{
			switch (op)
			{
				case Op.Add:
					f.Record.Manager = this;
					Added.Add(f);
					f.MoveTo(State);
					break;
				case Op.Remove:
					Added.Remove(f);
					f.MoveTo(keep ? 1 : 0);
					break;
				case Op.Hide:
				case Op.Show:
					f.Record.Hidden = op == Op.Hide;
					if (f.FragmentView != null)
						f.FragmentView.Visibility = f.Record.Hidden ? ViewStates.Gone : ViewStates.Visible;
					f.HiddenChanged(f.Record.Hidden);
					break;
			}
		}

		// Undoes the last transaction put on the back stack.
		public bool PopBackStackImmediate()
		{
			ExecutePending();
			if (BackStack.Count == 0)
				return false;
			var last = BackStack[BackStack.Count - 1];
			BackStack.RemoveAt(BackStack.Count - 1);
			for (int i = last.Count - 1; i >= 0; i--)
			{
				var (op, f) = last[i];
				Apply(op switch { Op.Add => Op.Remove, Op.Remove => Op.Add, Op.Hide => Op.Show, _ => Op.Hide }, f, false);
			}
			return true;
		}

		// The host moved to a new state: the fragments follow it.
		public void Dispatch()
		{
			ExecutePending();
			foreach (var f in Added.ToList())
				f.MoveTo(State);
		}
	}
}

// Part of the device: the app's one UI thread, a queue of work that the device drains between inputs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Host
{
	public static class UiThread
	{
		static readonly object gate = new object();
		static readonly List<(DateTime due, long seq, Action action)> queue = new List<(DateTime, long, Action)>();
		static long seq;
		static Thread thread;

		public static readonly SynchronizationContext Context = new UiContext();

		// The thread that drives the device (the one calling Phone) is the UI thread.
		internal static void Enter()
		{
			thread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(Context);
		}

		public static bool IsCurrent => Thread.CurrentThread == thread;

		public static void Post(Action action, int delayMs = 0)
		{
			lock (gate)
			{
				queue.Add((DateTime.UtcNow.AddMilliseconds(delayMs), ++seq, action));
				Monitor.PulseAll(gate);
			}
		}

		internal static void Clear()
		{
			lock (gate)
				queue.Clear();
		}

		// Runs the action now when on the UI thread, else posts it (Activity.RunOnUiThread).
		public static void Run(Action action)
		{
			if (IsCurrent)
				action();
			else
				Post(action);
		}

		static Action Next(bool wait, DateTime until)
		{
			lock (gate)
				while (true)
				{
					var now = DateTime.UtcNow;
					int best = -1;
					for (int i = 0; i < queue.Count; i++)
						if (queue[i].due <= now && (best < 0 || queue[i].seq < queue[best].seq))
							best = i;
					if (best >= 0)
					{
						var action = queue[best].action;
						queue.RemoveAt(best);
						return action;
					}
					if (!wait || now >= until)
						return null;
					var next = until;
					foreach (var item in queue)
						if (item.due < next)
							next = item.due;
					Monitor.Wait(gate, next - now + TimeSpan.FromMilliseconds(1));
				}
		}

		// Runs what is due until nothing is left to run now.
		public static void Idle()
		{
			Enter();
			for (var action = Next(false, default); action != null; action = Next(false, default))
				action();
		}

		// Keeps running the queue until the condition holds or the time is up; says whether it holds.
		public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
		{
			Enter();
			var until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			while (true)
			{
				Idle();
				if (condition())
					return true;
				// Work of other threads (the server's answers, files, notifications) is looked at again every 50 ms.
				var action = Next(true, DateTime.UtcNow.AddMilliseconds(50) < until ? DateTime.UtcNow.AddMilliseconds(50) : until);
				if (action != null)
					action();
				else if (DateTime.UtcNow >= until)
					return condition();
			}
		}

		public static void Wait(int ms) => WaitUntil(() => false, ms);

		class UiContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));

			public override void Send(SendOrPostCallback d, object state)
			{
				if (IsCurrent)
				{
					d(state);
					return;
				}
				using (var done = new ManualResetEventSlim())
				{
					UiThread.Post(() => { try { d(state); } finally { done.Set(); } });
					done.Wait();
				}
			}
		}
	}
}

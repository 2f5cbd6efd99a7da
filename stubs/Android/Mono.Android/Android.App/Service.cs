// Stands in for Mono.Android's Android.App.Service and IntentService: one instance per service class, run by the device on its UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Register("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : ContextWrapper
	{
		static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service>();
		int lastStartId;

		public Service()
		{
		}

		protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual void OnCreate()
		{
		}

		public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

		public abstract IBinder OnBind(Intent intent);

		public virtual void OnDestroy()
		{
		}

		public void StopSelf() => UiThread.Post(() => Stop(this));

		// Stops the service only when startId is the last start it was given.
		public void StopSelf(int startId) => UiThread.Post(() => Stop(lastStartId == startId ? this : null));

		// The app's service an intent names, or the first whose [IntentFilter] takes its action.
		internal static Type Resolve(Intent intent) => intent.Component?.Type ?? Phone.App?.GetTypes().FirstOrDefault(t => typeof(Service).IsAssignableFrom(t) &&
			t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));

		// Made with its parameterless constructor when not running, then given the intent; on the UI thread.
		internal static void Start(Type type, Intent intent)
		{
			Service service;
			lock (running)
				running.TryGetValue(type, out service);
			if (service == null)
			{
				service = (Service)Activator.CreateInstance(type);
				lock (running)
					running[type] = service;
				service.OnCreate();
			}
			service.OnStartCommand(intent, 0, ++service.lastStartId);
		}

		internal static bool Stop(Type type)
		{
			Service service;
			lock (running)
				running.TryGetValue(type, out service);
			service?.StopSelf();
			return service != null;
		}

		static void Stop(Service service)
		{
			lock (running)
				if (service == null || !running.TryGetValue(service.GetType(), out var current) || current != service || !running.Remove(service.GetType()))
					return;
			service.OnDestroy();
		}

		// The device forgets its services when the app ends.
		internal static void Clear()
		{
			lock (running)
				running.Clear();
		}
	}

	// OnHandleIntent runs for each start on one worker thread, one intent at a time; the service stops once the last one is handled.
	[Register("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Service
	{
		readonly Queue<(Intent intent, int startId)> queue = new Queue<(Intent, int)>();
		Thread worker;

		public IntentService()
		{
		}

		protected abstract void OnHandleIntent(Intent intent);

		public override IBinder OnBind(Intent intent) => null;

		public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
		{
			lock (queue)
			{
				queue.Enqueue((intent, startId));
				if (worker == null)
				{
					worker = new Thread(Work) { IsBackground = true, Name = GetType().Name };
					worker.Start();
				}
			}
			return StartCommandResult.NotSticky;
		}

		void Work()
		{
			while (true)
			{
				(Intent intent, int startId) next;
				lock (queue)
				{
					if (queue.Count == 0)
					{
						worker = null;
						return;
					}
					next = queue.Dequeue();
				}
				try
				{
					OnHandleIntent(next.intent);
				}
				catch (Exception e)
				{
					AndroidEnvironment.Raise(e);
				}
				StopSelf(next.startId);
			}
		}

		public override void OnDestroy()
		{
			lock (queue)
				queue.Clear();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Enabled { get; set; }

		public bool Exported { get; set; }
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}

	public enum StartCommandResult
	{
		Sticky = 1,
		NotSticky = 2,
	}
}

// Stands in for Google Play services' GoogleApiClient: it connects at once, calling OnConnected on the UI thread.
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;

namespace Android.Gms.Common.Apis
{
	public class GoogleApiClient
	{
		readonly List<IConnectionCallbacks> callbacks;

		GoogleApiClient(List<IConnectionCallbacks> callbacks)
		{
			this.callbacks = callbacks;
		}

		public bool IsConnected { get; private set; }

		public bool IsConnecting { get; private set; }

		public void Connect()
		{
			if (IsConnected || IsConnecting)
				return;
			IsConnecting = true;
			UiThread.Post(() =>
			{
				if (!IsConnecting)
					return;
				IsConnecting = false;
				IsConnected = true;
				foreach (var callback in callbacks)
					callback.OnConnected(null);
			});
		}

		public void Disconnect()
		{
			IsConnected = false;
			IsConnecting = false;
		}

		public interface IConnectionCallbacks
		{
			void OnConnected(Bundle connectionHint);

			void OnConnectionSuspended(int cause);
		}

		public interface IOnConnectionFailedListener
		{
			void OnConnectionFailed(ConnectionResult result);
		}

		public class Builder
		{
			readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();

			public Builder(Context context)
			{
			}

			/// <summary>
			/// AddApi and AddScope ignore their arguments in this stub, whereas the real builder
			/// records them and uses them when it connects.
			/// </summary>
			public Builder AddApi(Api api) => this;

			public Builder AddScope(Scope scope) => this;

			public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
			{
				callbacks.Add(listener);
				return this;
			}

			// The client never fails to connect.
			public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener) => this;

			public GoogleApiClient Build() => new GoogleApiClient(callbacks);
		}
	}

	public class Api
	{
	}

	public class Scope
	{
	}
}

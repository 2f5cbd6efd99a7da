// Stands in for the ShowcaseView Java library under its binding (com.github.tormelix.showcaseview): the builder keeps the
// title, text and end button it is given; show puts them over the activity, and hide (or the end button) takes them away
// and tells the listener.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	static class Showcase
	{
		class State
		{
			internal int Title, Text, Button;
			internal IntPtr Listener;
			internal Overlay Shown;
		}

		// Each builder's settings, and each showcase's (those of the builder that built it).
		static readonly Dictionary<IntPtr, State> states = new Dictionary<IntPtr, State>();

		static State Of(IntPtr self)
		{
			lock (states)
				return states.TryGetValue(self, out var state) ? state : states[self] = new State();
		}

		// ShowcaseView$Builder: every method returns the builder itself, but build, which returns a new showcase.
		internal static object Builder(IntPtr builder, string method, JValue[] args)
		{
			var state = Of(builder);
			switch (method)
			{
				case "setContentTitle":
					state.Title = (int)args[0].Handle;
					break;
				case "setContentText":
					state.Text = (int)args[0].Handle;
					break;
				case "replaceEndButton":
					state.Button = (int)args[0].Handle;
					break;
				case "build":
					var showcase = JNIEnv.NewHandle();
					lock (states)
						states[showcase] = state;
					return showcase;
			}
			return builder;
		}

		internal static object Call(IntPtr showcase, string method, JValue[] args)
		{
			var state = Of(showcase);
			switch (method)
			{
				case "setOnShowcaseEventListener":
					state.Listener = args[0].Handle;
					break;
				case "isShowing":
					return state.Shown != null;
				case "show":
					var view = Java.Lang.Object.GetObject<ViewGroup>(showcase, JniHandleOwnership.DoNotTransfer);
					var context = Phone.Foreground;
					view.AddView(new TextView(context) { Text = context.GetString(state.Title) });
					view.AddView(new TextView(context) { Text = context.GetString(state.Text) });
					var button = LayoutInflater.From(context).Inflate(state.Button, view, false);
					button.Click += (sender, e) => Call(showcase, "hide", null);
					view.AddView(button);
					state.Shown = Overlay.Show("showcase", view);
					break;
				case "hide" when state.Shown != null:
					state.Shown.Close();
					state.Shown = null;
					Phone.CallJava(new[] { Java.Lang.Object.GetObject<Java.Lang.Object>(state.Listener, JniHandleOwnership.DoNotTransfer) }, "onShowcaseViewDidHide", showcase);
					break;
			}
			return null;
		}
	}
}

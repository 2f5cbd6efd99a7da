// Stands in for Xamarin.Insights: nothing is reported.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Xamarin
{
	public static class Insights
	{
		/// <summary>
		/// Empty in this stub; Xamarin.Insights starts crash reporting with the key.
		/// </summary>
		public static void Initialize(string apiKey, Context appContext, bool ensureJavaCrashes)
		{
		}

		public static void Identify(string uid, IDictionary<string, string> table)
		{
		}

		public static void Report(Exception exception, Severity warningLevel)
		{
		}

		public static void Report(Exception exception, string key, string value, Severity warningLevel)
		{
		}

		public enum Severity
		{
			Warning,
			Error,
		}
	}
}

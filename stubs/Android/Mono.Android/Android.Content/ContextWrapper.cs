// Stands in for Mono.Android's Android.Content.ContextWrapper.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public partial class ContextWrapper : Context
	{
		public ContextWrapper()
		{
		}

		protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Always the application context here, not the wrapped one.
		/// </summary>
		public Context BaseContext => Android.App.Application.Context;
	}
}

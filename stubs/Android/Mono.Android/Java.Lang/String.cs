// Stands in for Mono.Android's Java.Lang.String and Java.Lang.ICharSequence.
using System;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>
	/// The interface is empty here, while Mono.Android's declares CharAt, Length and SubSequence.
	/// </summary>
	[Register("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject
	{
	}

	[Register("java/lang/CharSequence", DoNotGenerateAcw = true)]
	internal class ICharSequenceInvoker : Object, ICharSequence
	{
		public ICharSequenceInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}
	}

	[Register("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value;
		}

		public override string ToString() => value;
	}
}

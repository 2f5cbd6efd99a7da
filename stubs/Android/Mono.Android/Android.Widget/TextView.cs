// Stands in for Mono.Android's Android.Widget.TextView: keeps its text and hint, raises TextChanged.
using System;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : View
	{
		string text = "";

		public TextView(Context context) : base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Text
		{
			get => text;
			set
			{
				int before = text.Length;
				text = value ?? "";
				TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, before, text.Length));
			}
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public void SetText(int resid) => Text = AppResources.String(resid);

		public string Hint { get; set; }

		public void SetHint(int resid) => Hint = AppResources.String(resid);

		public int Length() => text.Length;

		/// <summary>
		/// This stub reads the size back as set, whereas Android takes the value in scaled pixels
		/// and returns it in raw pixels.
		/// </summary>
		public float TextSize { get; set; }

		internal override string Describe() => text.Length > 0 ? " \"" + text + "\"" : Hint != null ? " hint:\"" + Hint + "\"" : null;

		internal override void ReadAttributes(AttributeSet a)
		{
			base.ReadAttributes(a);
			if (a["text"] != null)
				Text = a.Text("text");
			Hint = a.Text("hint") ?? Hint;
		}
	}

	[Register("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}

		public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	[Register("android/widget/Button", DoNotGenerateAcw = true)]
	public partial class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}

		public Button(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}
}

// Stands in for Mono.Android's Android.Widget.RelativeLayout: its children get RelativeLayout.LayoutParams.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public partial class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// This stub drops the default style attribute, whereas Android reads default attribute
		/// values from it.
		/// </summary>
		public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
		{
		}

		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal override ViewGroup.LayoutParams NewLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		[Register("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			internal readonly List<LayoutRules> Rules = new List<LayoutRules>();

			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Adding the same verb twice keeps two entries here, whereas Android keeps one slot
			/// per verb.
			/// </summary>
			public void AddRule(LayoutRules verb) => Rules.Add(verb);
		}
	}

	public enum LayoutRules
	{
		AlignParentLeft = 9,
		AlignParentBottom = 12,
		CenterInParent = 13,
	}
}

// Stands in for Mono.Android's Android.Views.ViewGroup: keeps its children.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract partial class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int ChildCount => children.Count;

		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public virtual void AddView(View child) => AddView(child, -1);

		/// <summary>
		/// An existing parent silently loses the child in this stub, whereas Android throws
		/// IllegalStateException when the child already has a parent.
		/// </summary>
		public virtual void AddView(View child, int index)
		{
			(child.Parent as ViewGroup)?.RemoveView(child);
			child.LayoutParameters = child.LayoutParameters ?? NewLayoutParams();
			children.Insert(index < 0 ? children.Count : index, child);
			child.Parent = this;
			if (IsAttached)
				child.Attach();
		}

		public virtual void AddView(View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView(child);
		}

		public virtual void RemoveView(View view)
		{
			if (children.Remove(view))
				view.Parent = null;
		}

		public virtual void RemoveAllViews()
		{
			foreach (var child in children.ToArray())
				RemoveView(child);
		}

		// The layout params a child of this kind of group gets.
		internal virtual LayoutParams NewLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		internal override IEnumerable<View> Children => children;

		[Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		[Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height)
			{
			}

			protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// This stub drops the margins, whereas Android keeps them in the params' margin
			/// fields.
			/// </summary>
			public void SetMargins(int left, int top, int right, int bottom)
			{
			}
		}
	}
}

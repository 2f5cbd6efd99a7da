// Stands in for Mono.Android's Android.Views.View: keeps what the code sets and raises Click; no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		IOnClickListener clickListener;
		EventHandler click;
		bool attached;

		public View(Context context)
		{
			Context = context;
		}

		public View(Context context, IAttributeSet attrs) : this(context)
		{
		}

		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context Context { get; }

		public Resources Resources => Resources.Instance;

		public int Id { get; set; } = -1;

		public virtual ViewStates Visibility { get; set; }

		public virtual bool Enabled { get; set; } = true;

		public virtual bool Clickable { get; set; }

		public virtual bool Selected { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

		public IViewParent Parent { get; internal set; }

		public View RootView => Parent is View parent ? parent.RootView : this;

		public Drawable Background { get; set; }

		internal int BackgroundResource;

		public float Elevation { get; set; }

		public float Rotation { get; set; }

		public float ScaleX { get; set; } = 1;

		public float ScaleY { get; set; } = 1;

		public float PivotX { get; set; }

		public float PivotY { get; set; }

		// Every view fills the device's screen.
		public int Width => Resources.DisplayMetrics.WidthPixels;

		public int Height => Resources.DisplayMetrics.HeightPixels;

		public float GetX() => 0;

		// Views stand one under another in their window's layout order: y counts the views above this one.
		public float GetY() => Parent is View parent ? parent.GetY() + 1 + parent.Children.TakeWhile(c => c != this).Sum(Count) : 0;

		static int Count(View view) => 1 + view.Children.Sum(Count);

		public bool HasFocus => false;

		public void SetPadding(int left, int top, int right, int bottom)
		{
		}

		public virtual void SetBackgroundResource(int resid) => BackgroundResource = resid;

		public event EventHandler Click
		{
			add
			{
				click += value;
				clickListener = null;
			}
			remove => click -= value;
		}

		public void SetOnClickListener(IOnClickListener l) => clickListener = l;

		public virtual bool PerformClick()
		{
			if (clickListener != null)
				clickListener.OnClick(this);
			else if (click != null)
				click(this, EventArgs.Empty);
			else
				return false;
			return true;
		}

		public View FindViewById(int id) => id == Id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public View FindViewWithTag(Java.Lang.Object tag) =>
			Tag?.ToString() == tag?.ToString() ? this : Children.Select(c => c.FindViewWithTag(tag)).FirstOrDefault(v => v != null);

		public bool Post(Action action)
		{
			UiThread.Post(action);
			return true;
		}

		protected virtual void OnAttachedToWindow()
		{
		}

		// Once the view is in a shown window (the activity's after its first resume, a dialog's when shown).
		internal void Attach()
		{
			if (!attached)
			{
				attached = true;
				OnAttachedToWindow();
			}
			foreach (var child in Children.ToList())
				child.Attach();
		}

		internal bool IsAttached => attached;

		// What the device's screen dump shows after the view's id name and type (text, state), or null.
		internal virtual string Describe() => null;

		internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();

		// The rows of a list (numbered in the dump, tapped by number), or null.
		internal virtual IList<View> Rows => null;

		// Reads the view's attributes from the layout XML when inflated.
		internal virtual void ReadAttributes(AttributeSet a)
		{
			if (a["id"] != null)
				Id = a.Ref("id");
			if (a["visibility"] is string v)
				Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			Enabled = a.Bool("enabled") ?? Enabled;
			Clickable = a.Bool("clickable") ?? Clickable;
			if (a["tag"] != null)
				Tag = a.Text("tag");
		}

		[Register("android/view/View$OnClickListener")]
		public interface IOnClickListener : IJavaObject
		{
			void OnClick(View v);
		}
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Register("android/view/ViewParent")]
	public interface IViewParent : IJavaObject
	{
	}
}

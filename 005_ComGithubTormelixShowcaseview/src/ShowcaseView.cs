/*
 * Binds the Java ShowcaseView widget, its Builder and its OnShowcaseEventListener interface to C#
 * through JNI. Each wrapper method looks up its Java method ID once, keeps it in a static field
 * and then calls the method on the Handle of the wrapped Java object. The Builder methods return
 * the Java builder wrapped again, so calls can be chained up to Build. The ShowcaseViewDidHide
 * event is carried by an implementor object registered as the Java listener: adding the first
 * handler creates and registers it, and removing the last handler unregisters it.
 */
using System;
using Android.Runtime;

namespace Com.Github.Tormelix.Showcaseview {

	[Register ("com/github/tormelix/showcaseview/ShowcaseView", DoNotGenerateAcw=true)]
	public sealed partial class ShowcaseView : global::Android.Widget.RelativeLayout, IShowcaseViewApi {

		/// <summary>
		/// A cached JNI class reference; FindClass fills it on the first use of class_ref and
		/// reuses it after that.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The new keyword hides the RelativeLayout class_ref, so that this type resolves its own
		/// Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/github/tormelix/showcaseview/ShowcaseView", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give this type's Java class and C# type to the
		/// Java.Lang.Object machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ShowcaseView); }
		}

		/// <summary>
		/// The only constructor here wraps an existing Java instance, such as the one Builder.Build
		/// returns.
		/// </summary>
		internal ShowcaseView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each method ID is looked up on the first call and cached; IntPtr.Zero means it has not
		/// been looked up yet.
		/// </summary>
		static IntPtr id_isShowing;
		public bool IsShowing {
			// ()Z is the JNI signature: the method takes no arguments and returns a boolean.
			[Register ("isShowing", "()Z", "")]
			get {
				if (id_isShowing == IntPtr.Zero)
					id_isShowing = JNIEnv.GetMethodID (class_ref, "isShowing", "()Z");
				// The answer comes from the Java object on each call and is not cached here.
				return JNIEnv.CallBooleanMethod (Handle, id_isShowing);
			}
		}

		static IntPtr id_hide;
		[Register ("hide", "()V", "")]
		public void Hide ()
		{
			if (id_hide == IntPtr.Zero)
				id_hide = JNIEnv.GetMethodID (class_ref, "hide", "()V");
			// Calls the Java method on this wrapper's Handle.
			JNIEnv.CallVoidMethod (Handle, id_hide);
		}

		static IntPtr id_setBlocksTouches_Z;
		[Register ("setBlocksTouches", "(Z)V", "")]
		public void SetBlocksTouches (bool p0)
		{
			if (id_setBlocksTouches_Z == IntPtr.Zero)
				id_setBlocksTouches_Z = JNIEnv.GetMethodID (class_ref, "setBlocksTouches", "(Z)V");
			// JValue carries the bool as the single Z argument of (Z)V.
			JNIEnv.CallVoidMethod (Handle, id_setBlocksTouches_Z, new JValue (p0));
		}

		static IntPtr id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_;
		[Register ("setButtonPosition", "(Landroid/widget/RelativeLayout$LayoutParams;)V", "")]
		public void SetButtonPosition (global::Android.Widget.RelativeLayout.LayoutParams p0)
		{
			if (id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ == IntPtr.Zero)
				id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "setButtonPosition", "(Landroid/widget/RelativeLayout$LayoutParams;)V");
			// The LayoutParams wrapper is passed as its Java object reference.
			JNIEnv.CallVoidMethod (Handle, id_setButtonPosition_Landroid_widget_RelativeLayout_LayoutParams_, new JValue (p0));
		}

		static IntPtr id_setContentText_Ljava_lang_CharSequence_;
		[Register ("setContentText", "(Ljava/lang/CharSequence;)V", "")]
		public void SetContentText (global::Java.Lang.ICharSequence p0)
		{
			if (id_setContentText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setContentText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setContentText", "(Ljava/lang/CharSequence;)V");
			// The text must be an ICharSequence, so a C# string has to be wrapped first, e.g. in a
			// Java.Lang.String.
			JNIEnv.CallVoidMethod (Handle, id_setContentText_Ljava_lang_CharSequence_, new JValue (p0));
		}

		static IntPtr id_setContentTitle_Ljava_lang_CharSequence_;
		[Register ("setContentTitle", "(Ljava/lang/CharSequence;)V", "")]
		public void SetContentTitle (global::Java.Lang.ICharSequence p0)
		{
			if (id_setContentTitle_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setContentTitle_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setContentTitle", "(Ljava/lang/CharSequence;)V");
			JNIEnv.CallVoidMethod (Handle, id_setContentTitle_Ljava_lang_CharSequence_, new JValue (p0));
		}

		static IntPtr id_setHideOnTouchOutside_Z;
		[Register ("setHideOnTouchOutside", "(Z)V", "")]
		public void SetHideOnTouchOutside (bool p0)
		{
			if (id_setHideOnTouchOutside_Z == IntPtr.Zero)
				id_setHideOnTouchOutside_Z = JNIEnv.GetMethodID (class_ref, "setHideOnTouchOutside", "(Z)V");
			// Passes the flag straight to the Java view.
			JNIEnv.CallVoidMethod (Handle, id_setHideOnTouchOutside_Z, new JValue (p0));
		}

		static IntPtr id_setOnShowcaseEventListener_Lcom_github_tormelix_showcaseview_OnShowcaseEventListener_;
		[Register ("setOnShowcaseEventListener", "(Lcom/github/tormelix/showcaseview/OnShowcaseEventListener;)V", "")]
		public void SetOnShowcaseEventListener (global::Com.Github.Tormelix.Showcaseview.IOnShowcaseEventListener p0)
		{
			if (id_setOnShowcaseEventListener_Lcom_github_tormelix_showcaseview_OnShowcaseEventListener_ == IntPtr.Zero)
				id_setOnShowcaseEventListener_Lcom_github_tormelix_showcaseview_OnShowcaseEventListener_ = JNIEnv.GetMethodID (class_ref, "setOnShowcaseEventListener", "(Lcom/github/tormelix/showcaseview/OnShowcaseEventListener;)V");
			// This setter replaces the Java listener. The ShowcaseViewDidHide event registers
			// through this same setter, so calling it directly swaps out the listener the event
			// uses.
			JNIEnv.CallVoidMethod (Handle, id_setOnShowcaseEventListener_Lcom_github_tormelix_showcaseview_OnShowcaseEventListener_, new JValue (p0));
		}

		static IntPtr id_setStyle_I;
		[Register ("setStyle", "(I)V", "")]
		public void SetStyle (int p0)
		{
			if (id_setStyle_I == IntPtr.Zero)
				id_setStyle_I = JNIEnv.GetMethodID (class_ref, "setStyle", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_setStyle_I, new JValue (p0));
		}

		static IntPtr id_show;
		[Register ("show", "()V", "")]
		public void Show ()
		{
			if (id_show == IntPtr.Zero)
				id_show = JNIEnv.GetMethodID (class_ref, "show", "()V");
			// Calls the Java show method on this view.
			JNIEnv.CallVoidMethod (Handle, id_show);
		}
		/// <summary>
		/// Holds the implementor registered with Java weakly. EventHelper reuses it while it is
		/// alive and creates a new one through __CreateIOnShowcaseEventListenerImplementor when it
		/// is not.
		/// </summary>
		WeakReference weak_implementor_SetOnShowcaseEventListener;

		public event EventHandler<ShowcaseViewDidHideEventArgs> ShowcaseViewDidHide {
			add {
				// The first handler creates the implementor and registers it through
				// SetOnShowcaseEventListener; later handlers are only added to its delegate.
				global::Java.Interop.EventHelper.AddEventHandler<IOnShowcaseEventListener, IOnShowcaseEventListenerImplementor>(
						ref weak_implementor_SetOnShowcaseEventListener,
						__CreateIOnShowcaseEventListenerImplementor,
						SetOnShowcaseEventListener,
						__h => __h.OnShowcaseViewDidHideHandler += value);
			}
			remove {
				// When __IsEmpty reports that no handler is left, the Java listener is cleared
				// with SetOnShowcaseEventListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<IOnShowcaseEventListener, IOnShowcaseEventListenerImplementor>(
						ref weak_implementor_SetOnShowcaseEventListener,
						IOnShowcaseEventListenerImplementor.__IsEmpty,
						__v => SetOnShowcaseEventListener (null),
						__h => __h.OnShowcaseViewDidHideHandler -= value);
			}
		}

		IOnShowcaseEventListenerImplementor __CreateIOnShowcaseEventListenerImplementor ()
		{
			// The implementor passes this view as the sender to every handler.
			return new IOnShowcaseEventListenerImplementor (this);
		}

		[Register ("com/github/tormelix/showcaseview/ShowcaseView$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// The Builder's own class cache, kept apart from the one of the outer view.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/github/tormelix/showcaseview/ShowcaseView$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps an existing Java builder, as the chaining methods below do through GetObject.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Landroid_app_Activity_;
			[Register (".ctor", "(Landroid/app/Activity;)V", "")]
			public Builder (global::Android.App.Activity p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Nothing is constructed when a Java object is already attached to this wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Builder)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/app/Activity;)V", new JValue (p0)),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/app/Activity;)V", new JValue (p0));
						return;
					}

					// The <init> constructor ID that takes an Activity is looked up once and
					// reused.
					if (id_ctor_Landroid_app_Activity_ == IntPtr.Zero)
						id_ctor_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/app/Activity;)V");
					// Creation has two steps: StartCreateInstance allocates the object and
					// SetHandle adopts its local reference, then FinishCreateInstance runs the
					// Java constructor with the Activity.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_app_Activity_, new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_app_Activity_, new JValue (p0));
				} finally {
				}
			}

			static IntPtr id_withNewStyleShowcase;
			[Register ("withNewStyleShowcase", "()Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder WithNewStyleShowcase ()
			{
				if (id_withNewStyleShowcase == IntPtr.Zero)
					id_withNewStyleShowcase = JNIEnv.GetMethodID (class_ref, "withNewStyleShowcase", "()Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// The Java method returns a builder, which GetObject wraps with TransferLocalRef,
				// so the local reference passes to the wrapper and the calls can go on in a chain.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_withNewStyleShowcase), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setTarget_Lcom_github_tormelix_showcaseview_targets_Target_;
			[Register ("setTarget", "(Lcom/github/tormelix/showcaseview/targets/Target;)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder SetTarget (global::Com.Github.Tormelix.Showcaseview.Targets.ITarget p0)
			{
				if (id_setTarget_Lcom_github_tormelix_showcaseview_targets_Target_ == IntPtr.Zero)
					id_setTarget_Lcom_github_tormelix_showcaseview_targets_Target_ = JNIEnv.GetMethodID (class_ref, "setTarget", "(Lcom/github/tormelix/showcaseview/targets/Target;)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// The target is passed as its Java object reference.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_setTarget_Lcom_github_tormelix_showcaseview_targets_Target_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setContentTitle_I;
			[Register ("setContentTitle", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder SetContentTitle (int p0)
			{
				if (id_setContentTitle_I == IntPtr.Zero)
					id_setContentTitle_I = JNIEnv.GetMethodID (class_ref, "setContentTitle", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// This is the int overload; the setters on the view itself take an ICharSequence
				// instead.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_setContentTitle_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setContentText_I;
			[Register ("setContentText", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder SetContentText (int p0)
			{
				if (id_setContentText_I == IntPtr.Zero)
					id_setContentText_I = JNIEnv.GetMethodID (class_ref, "setContentText", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// Same pattern as SetContentTitle, for the text.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_setContentText_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setStyle_I;
			[Register ("setStyle", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder SetStyle (int p0)
			{
				if (id_setStyle_I == IntPtr.Zero)
					id_setStyle_I = JNIEnv.GetMethodID (class_ref, "setStyle", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// Passes the int through to the Java setStyle.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_setStyle_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_replaceEndButton_I;
			[Register ("replaceEndButton", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder ReplaceEndButton (int p0)
			{
				if (id_replaceEndButton_I == IntPtr.Zero)
					id_replaceEndButton_I = JNIEnv.GetMethodID (class_ref, "replaceEndButton", "(I)Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// Passes the int through to the Java replaceEndButton.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_replaceEndButton_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_blockAllTouches;
			[Register ("blockAllTouches", "()Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder BlockAllTouches ()
			{
				if (id_blockAllTouches == IntPtr.Zero)
					id_blockAllTouches = JNIEnv.GetMethodID (class_ref, "blockAllTouches", "()Lcom/github/tormelix/showcaseview/ShowcaseView$Builder;");
				// Returns the builder wrapped again, like the other chaining calls.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView.Builder> (JNIEnv.CallObjectMethod (Handle, id_blockAllTouches), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_build;
			[Register ("build", "()Lcom/github/tormelix/showcaseview/ShowcaseView;", "")]
			public global::Com.Github.Tormelix.Showcaseview.ShowcaseView Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/github/tormelix/showcaseview/ShowcaseView;");
				// Build gives the finished view, wrapped as a ShowcaseView through its internal
				// wrapping constructor.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	[Register ("com/github/tormelix/showcaseview/OnShowcaseEventListener", "", "Com.Github.Tormelix.Showcaseview.IOnShowcaseEventListenerInvoker")]
	public partial interface IOnShowcaseEventListener : IJavaObject {

		/// <summary>
		/// Maps to the Java onShowcaseViewDidHide; the third Register argument names the invoker
		/// method that supplies the native callback.
		/// </summary>
		[Register ("onShowcaseViewDidHide", "(Lcom/github/tormelix/showcaseview/ShowcaseView;)V", "GetOnShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_Handler:Com.Github.Tormelix.Showcaseview.IOnShowcaseEventListenerInvoker, ShowcaseView")]
		void OnShowcaseViewDidHide (global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0);
	}

	/// <summary>
	/// Wraps a Java object that implements the listener, so C# code can call it as an
	/// IOnShowcaseEventListener.
	/// </summary>
	[Register ("com/github/tormelix/showcaseview/OnShowcaseEventListener", DoNotGenerateAcw=true)]
	internal class IOnShowcaseEventListenerInvoker : global::Java.Lang.Object, IOnShowcaseEventListener {

		/// <summary>
		/// Resolved once, when the type is first used; Validate checks incoming handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/github/tormelix/showcaseview/OnShowcaseEventListener");

		IntPtr class_ref;

		/// <summary>
		/// Returns the existing or a new C# wrapper for the handle.
		/// </summary>
		public static IOnShowcaseEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnShowcaseEventListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose Java object does not implement the listener interface, and
			// names the object's actual class in the exception.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.github.tormelix.showcaseview.OnShowcaseEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference made in the constructor; setting it to zero
			// keeps a second Dispose from deleting it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnShowcaseEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The object's own runtime class, not the interface, is kept as a global reference for
			// method lookups, and the local reference is freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IOnShowcaseEventListenerInvoker); }
		}

		/// <summary>
		/// The callback delegate is made once and then shared by every call.
		/// </summary>
		static Delegate cb_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_;
		static Delegate GetOnShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_Handler ()
		{
			if (cb_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_ == null)
				cb_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_);
			return cb_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_;
		}

		/// <summary>
		/// The entry point for calls from Java: both raw handles are turned into wrappers without
		/// taking ownership, then the C# listener's method is called.
		/// </summary>
		static void n_OnShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IOnShowcaseEventListener __this = global::Java.Lang.Object.GetObject<IOnShowcaseEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0 = global::Java.Lang.Object.GetObject<global::Com.Github.Tormelix.Showcaseview.ShowcaseView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnShowcaseViewDidHide (p0);
		}

		/// <summary>
		/// Unlike the static IDs above, this is an instance field, because class_ref belongs to
		/// each instance.
		/// </summary>
		IntPtr id_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_;
		public void OnShowcaseViewDidHide (global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0)
		{
			if (id_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_ == IntPtr.Zero)
				id_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_ = JNIEnv.GetMethodID (class_ref, "onShowcaseViewDidHide", "(Lcom/github/tormelix/showcaseview/ShowcaseView;)V");
			// Forwards the call to the wrapped Java listener.
			JNIEnv.CallVoidMethod (Handle, id_onShowcaseViewDidHide_Lcom_github_tormelix_showcaseview_ShowcaseView_, new JValue (p0));
		}
	}

	public partial class ShowcaseViewDidHideEventArgs : global::System.EventArgs {

		/// <summary>
		/// Carries the view that was hidden to the event handlers.
		/// </summary>
		public ShowcaseViewDidHideEventArgs (global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0)
		{
			this.p0 = p0;
		}

		global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0;
		public global::Com.Github.Tormelix.Showcaseview.ShowcaseView P0 {
			get { return p0; }
		}
	}

	[Register ("mono/com/github/tormelix/showcaseview/OnShowcaseEventListenerImplementor")]
	internal sealed partial class IOnShowcaseEventListenerImplementor : global::Java.Lang.Object, IOnShowcaseEventListener {

		/// <summary>
		/// The sender of every event this implementor raises: the ShowcaseView wrapper that created
		/// it.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java peer class by name with its no-argument constructor; that peer is the
		/// object registered as the Java listener.
		/// </summary>
		public IOnShowcaseEventListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/github/tormelix/showcaseview/OnShowcaseEventListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

#pragma warning disable 0649
		/// <summary>
		/// The delegate that the event's add and remove combine handlers into.
		/// </summary>
		public EventHandler<ShowcaseViewDidHideEventArgs> OnShowcaseViewDidHideHandler;
#pragma warning restore 0649

		public void OnShowcaseViewDidHide (global::Com.Github.Tormelix.Showcaseview.ShowcaseView p0)
		{
			// Copied to a local first, so a handler removed between the null check and the call
			// cannot leave a null to invoke.
			var __h = OnShowcaseViewDidHideHandler;
			if (__h != null)
				__h (sender, new ShowcaseViewDidHideEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnShowcaseEventListenerImplementor value)
		{
			// True once the last handler has been removed, which tells RemoveEventHandler to clear
			// the Java listener.
			return value.OnShowcaseViewDidHideHandler == null;
		}
	}
}

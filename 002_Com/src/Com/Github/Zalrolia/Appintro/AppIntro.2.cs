/*
 * Wraps Java classes from an Android app-intro library so C# can use them through JNI. It covers
 * three types: the abstract base's layout-id getter, a ViewPager subclass with paging flags and a
 * next-page listener, and an indicator-controller interface. Calls from C# look up a Java method
 * ID once, cache it in a field, and invoke it on the wrapped object's Handle. Calls from Java go
 * the other way: a Register attribute names a static handler getter, whose cached delegate finds
 * the managed object for the incoming handle and calls the interface method on it. The pager's two
 * events share one Java listener object, which is created on the first subscription and detached
 * once both handler lists are empty.
 */
using System;
using Android.Runtime;

namespace Com.Github.Zalrolia.Appintro {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']"
	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/AppIntroBase", DoNotGenerateAcw=true)]
	internal class AppIntroBaseInvoker : AppIntroBase {
		/// <summary>
		/// Wraps an existing Java instance of the abstract base, so the runtime has a concrete type
		/// to build when Java hands back an object whose managed class is unknown.
		/// </summary>
		public AppIntroBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Reports this wrapper as the managed type the runtime should associate with the instance.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AppIntroBaseInvoker); }
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='getLayoutId' and count(parameter)=0]"
		protected override int LayoutId {
			// Reads the layout id by calling getLayoutId on the Java object; the call dispatches
			// to whatever concrete Java subclass the handle refers to.
			[global::Android.Runtime.Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")]
			get {
				// The method ID is looked up only on the first read and then reused, because a JNI
				// method ID stays valid for the class. If two threads race here, both lookups
				// return the same ID.
				if (id_getLayoutId == IntPtr.Zero)
					id_getLayoutId = JNIEnv.GetMethodID (class_ref, "getLayoutId", "()I");

				try {
					return JNIEnv.CallIntMethod  (Handle, id_getLayoutId);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static cache for the getLayoutId method ID; zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_getLayoutId;

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']"
	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/AppIntroViewPager", DoNotGenerateAcw=true)]
	public sealed partial class AppIntroViewPager : global::Android.Support.V4.View.ViewPager {
		/// <summary>
		/// Caches the Java class handle for the pager; the property below fills it on first use
		/// through the ref argument.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass with a ref field resolves the class once and returns the stored handle
				// on later reads, so every method-ID lookup in this class shares it.
				return JNIEnv.FindClass ("com/github/zalrolia/appintro/AppIntroViewPager", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the runtime which Java class and managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AppIntroViewPager); }
		}

		/// <summary>
		/// Internal, so C# code gets instances only by wrapping pagers that Java already created.
		/// </summary>
		internal AppIntroViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static method-ID caches for the pager's accessors, each filled lazily on first call.
		/// </summary>
		static IntPtr id_getLockPage;
		static IntPtr id_setLockPage_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/method[@name='getLockPage' and count(parameter)=0]"
		public int LockPage {
			// Returns the int from the Java getLockPage call, with no conversion or range check on
			// the C# side.
			[global::Android.Runtime.Register ("getLockPage", "()I", "GetGetLockPageHandler")]
			get {
				// Same lazy lookup pattern as above: resolve once against class_ref, then reuse
				// the cached ID.
				if (id_getLockPage == IntPtr.Zero)
					id_getLockPage = JNIEnv.GetMethodID (class_ref, "getLockPage", "()I");

				try {
					return JNIEnv.CallIntMethod  (Handle, id_getLockPage);
				} finally {
				}
			}
		}

		static IntPtr id_isNextPagingEnabled;
		static IntPtr id_setNextPagingEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/method[@name='isNextPagingEnabled' and count(parameter)=0]"
		public bool NextPagingEnabled {
			// Reads the Java boolean from isNextPagingEnabled on each access; nothing is cached on
			// the C# side, so the value is always current.
			[global::Android.Runtime.Register ("isNextPagingEnabled", "()Z", "GetIsNextPagingEnabledHandler")]
			get {
				if (id_isNextPagingEnabled == IntPtr.Zero)
					id_isNextPagingEnabled = JNIEnv.GetMethodID (class_ref, "isNextPagingEnabled", "()Z");

				try {
					return JNIEnv.CallBooleanMethod  (Handle, id_isNextPagingEnabled);
				} finally {
				}
			}
		}

		static IntPtr id_isPagingEnabled;
		static IntPtr id_setPagingEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/method[@name='isPagingEnabled' and count(parameter)=0]"
		public bool PagingEnabled {
			// Reads isPagingEnabled live from the Java object on every access.
			[global::Android.Runtime.Register ("isPagingEnabled", "()Z", "GetIsPagingEnabledHandler")]
			get {
				if (id_isPagingEnabled == IntPtr.Zero)
					id_isPagingEnabled = JNIEnv.GetMethodID (class_ref, "isPagingEnabled", "()Z");

				try {
					return JNIEnv.CallBooleanMethod  (Handle, id_isPagingEnabled);
				} finally {
				}
			}
		}


		// The following are fields from: com.github.zalrolia.appintro.AppIntroViewPager.OnNextPageRequestedListener

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/interface[@name='AppIntroViewPager.OnNextPageRequestedListener']"
		[Register ("com/github/zalrolia/appintro/AppIntroViewPager$OnNextPageRequestedListener", "", "Com.Github.Zalrolia.Appintro.AppIntroViewPager/IOnNextPageRequestedListenerInvoker")]
		public interface IOnNextPageRequestedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/interface[@name='AppIntroViewPager.OnNextPageRequestedListener']/method[@name='onCanRequestNextPage' and count(parameter)=0]"
			[Register ("onCanRequestNextPage", "()Z", "GetOnCanRequestNextPageHandler:Com.Github.Zalrolia.Appintro.AppIntroViewPager/IOnNextPageRequestedListenerInvoker, AppIntro")]
			bool OnCanRequestNextPage ();
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/interface[@name='AppIntroViewPager.OnNextPageRequestedListener']/method[@name='onIllegallyRequestedNextPage' and count(parameter)=0]"
			[Register ("onIllegallyRequestedNextPage", "()V", "GetOnIllegallyRequestedNextPageHandler:Com.Github.Zalrolia.Appintro.AppIntroViewPager/IOnNextPageRequestedListenerInvoker, AppIntro")]
			void OnIllegallyRequestedNextPage ();
			
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroViewPager']/interface[@name='AppIntroViewPager.OnNextPageRequestedListener']"
		[global::Android.Runtime.Register ("com/github/zalrolia/appintro/AppIntroViewPager$OnNextPageRequestedListener", DoNotGenerateAcw=true)]
		internal class IOnNextPageRequestedListenerInvoker : global::Java.Lang.Object, IOnNextPageRequestedListener {

			/// <summary>
			/// Resolved once for the whole type and used only by Validate to check incoming
			/// handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/github/zalrolia/appintro/AppIntroViewPager$OnNextPageRequestedListener");

			/// <summary>
			/// The runtime class of the specific wrapped object, held as a global reference. It is
			/// per instance because Java implementors of the interface can be different classes,
			/// which is also why the method-ID fields below are not static.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object for a Java handle typed as the listener interface; the
			/// transfer argument decides whether the wrapper takes ownership of the reference.
			/// </summary>
			public static IOnNextPageRequestedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnNextPageRequestedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle that does not implement the Java
			/// listener interface throws InvalidCastException before any wrapper exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.github.zalrolia.appintro.AppIntroViewPager.OnNextPageRequestedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Frees the global class reference taken in the constructor.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the reference makes a second Dispose skip the delete instead of freeing
				// the same reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnNextPageRequestedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that dies with the current JNI frame. It
				// is promoted to a global reference so later calls can use it, and the local copy
				// is deleted to avoid filling the local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnNextPageRequestedListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate returned by the handler getter named in the interface's Register
			/// attribute; creating it once keeps one delegate for every registration.
			/// </summary>
			static Delegate cb_onCanRequestNextPage;
			static Delegate GetOnCanRequestNextPageHandler ()
			{
				if (cb_onCanRequestNextPage == null)
					cb_onCanRequestNextPage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnCanRequestNextPage);
				return cb_onCanRequestNextPage;
			}

			/// <summary>
			/// Entry point when Java calls onCanRequestNextPage on a managed implementor; its
			/// boolean result goes back to the Java caller.
			/// </summary>
			static bool n_OnCanRequestNextPage (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer, because the handle belongs to the Java caller and must not be
				// released by the wrapper.
				IOnNextPageRequestedListener __this = global::Java.Lang.Object.GetObject<IOnNextPageRequestedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.OnCanRequestNextPage ();
			}

			/// <summary>
			/// Instance-level cache, since the ID is resolved against this object's own class.
			/// </summary>
			IntPtr id_onCanRequestNextPage;
			public bool OnCanRequestNextPage ()
			{
				if (id_onCanRequestNextPage == IntPtr.Zero)
					id_onCanRequestNextPage = JNIEnv.GetMethodID (class_ref, "onCanRequestNextPage", "()Z");
				// Forwards the call to the wrapped Java listener and returns its answer unchanged.
				return JNIEnv.CallBooleanMethod (Handle, id_onCanRequestNextPage);
			}

			static Delegate cb_onIllegallyRequestedNextPage;
			static Delegate GetOnIllegallyRequestedNextPageHandler ()
			{
				if (cb_onIllegallyRequestedNextPage == null)
					cb_onIllegallyRequestedNextPage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnIllegallyRequestedNextPage);
				return cb_onIllegallyRequestedNextPage;
			}

			static void n_OnIllegallyRequestedNextPage (IntPtr jnienv, IntPtr native__this)
			{
				IOnNextPageRequestedListener __this = global::Java.Lang.Object.GetObject<IOnNextPageRequestedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnIllegallyRequestedNextPage ();
			}

			IntPtr id_onIllegallyRequestedNextPage;
			/// <summary>
			/// Forwards the notification to the Java listener; nothing is returned.
			/// </summary>
			public void OnIllegallyRequestedNextPage ()
			{
				if (id_onIllegallyRequestedNextPage == IntPtr.Zero)
					id_onIllegallyRequestedNextPage = JNIEnv.GetMethodID (class_ref, "onIllegallyRequestedNextPage", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onIllegallyRequestedNextPage);
			}

		}

		/// <summary>
		/// Event data for CanRequestNextPage; the constructor fixes Handled, and the property has
		/// only a getter.
		/// </summary>
		public class CanRequestNextPageEventArgs : global::System.EventArgs
		{
			public CanRequestNextPageEventArgs (bool handled)
			{
				this.handled = handled;
			}

			bool handled;
			public bool Handled {
				get { return handled; }
			}
		}

		/// <summary>
		/// A Java-side listener class whose callbacks land in this managed object, so C# event
		/// handlers can serve as the pager's listener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/github/zalrolia/appintro/AppIntroViewPager_OnNextPageRequestedListenerImplementor")]
		internal sealed class IOnNextPageRequestedListenerImplementor : global::Java.Lang.Object, IOnNextPageRequestedListener
		{
			/// <summary>
			/// Object passed as sender to every handler; the pager supplies itself here.
			/// </summary>
			object sender;

			/// <summary>
			/// StartCreateInstance allocates the Java object by class name and constructor
			/// signature, and the base takes over that local reference. FinishCreateInstance then
			/// runs the no-argument Java constructor on the new handle, so both steps are needed
			/// before the object is usable.
			/// </summary>
			public IOnNextPageRequestedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/github/zalrolia/appintro/AppIntroViewPager_OnNextPageRequestedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			#pragma warning disable 0169
			/// <summary>
			/// Answers Java's query from the attached handlers. It returns false when none are
			/// attached.
			/// </summary>
			public bool OnCanRequestNextPage ()
			{
				var __h = OnCanRequestNextPageHandler;
				if (__h == null)
					return false;
				// Example: with one handler attached, the args start with Handled true, and since
				// the property has no setter the method returns true.
				var __e = new AppIntroViewPager.CanRequestNextPageEventArgs (true);
				__h (sender, __e);
				return __e.Handled;
			}

			/// <summary>
			/// Raises the managed notification with empty EventArgs; with no handlers attached the
			/// call does nothing.
			/// </summary>
			public void OnIllegallyRequestedNextPage ()
			{
				var __h = OnIllegallyRequestedNextPageHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// Reports whether both handler fields are empty. RemoveEventHandler uses this to
			/// decide when to unhook the Java listener.
			/// </summary>
			internal static bool __IsEmpty (IOnNextPageRequestedListenerImplementor value)
			{
				return value.OnCanRequestNextPageHandler == null && value.OnIllegallyRequestedNextPageHandler == null;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Public fields rather than events so the add and remove lambdas below can combine
			/// delegates into them directly.
			/// </summary>
			public System.EventHandler<CanRequestNextPageEventArgs> OnCanRequestNextPageHandler;
			public System.EventHandler OnIllegallyRequestedNextPageHandler;
		}

		/// <summary>
		/// Both events store their handlers on the same implementor, found through the shared weak
		/// reference, so one Java listener serves both events.
		/// </summary>
		public event System.EventHandler<CanRequestNextPageEventArgs> CanRequestNextPage {
			add {
				// When the weak reference holds no live implementor, the helper creates one with
				// the factory and registers it through SetOnNextPageRequestedListener; the last
				// lambda then adds the handler to it.
				global::Java.Interop.EventHelper.AddEventHandler<IOnNextPageRequestedListener, IOnNextPageRequestedListenerImplementor>(
						ref weak_implementor_SetOnNextPageRequestedListener,
						__CreateIOnNextPageRequestedListenerImplementor,
						SetOnNextPageRequestedListener,
						__h => __h.OnCanRequestNextPageHandler += value);
			}
			remove {
				// Removes the handler. Once __IsEmpty is true for the implementor, the lambda
				// passes null to the Java setter, which clears the listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<IOnNextPageRequestedListener, IOnNextPageRequestedListenerImplementor>(
						ref weak_implementor_SetOnNextPageRequestedListener,
						IOnNextPageRequestedListenerImplementor.__IsEmpty,
						__v => SetOnNextPageRequestedListener (null),
						__h => __h.OnCanRequestNextPageHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor and removal rule with CanRequestNextPage, so the listener stays
		/// attached while either event has a handler.
		/// </summary>
		public event System.EventHandler IllegallyRequestedNextPage {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<IOnNextPageRequestedListener, IOnNextPageRequestedListenerImplementor>(
						ref weak_implementor_SetOnNextPageRequestedListener,
						__CreateIOnNextPageRequestedListenerImplementor,
						SetOnNextPageRequestedListener,
						__h => __h.OnIllegallyRequestedNextPageHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<IOnNextPageRequestedListener, IOnNextPageRequestedListenerImplementor>(
						ref weak_implementor_SetOnNextPageRequestedListener,
						IOnNextPageRequestedListenerImplementor.__IsEmpty,
						__v => SetOnNextPageRequestedListener (null),
						__h => __h.OnIllegallyRequestedNextPageHandler -= value);
			}
		}

		/// <summary>
		/// Factory passed to the event helper; it passes this pager as sender so handlers receive
		/// it.
		/// </summary>
		IOnNextPageRequestedListenerImplementor __CreateIOnNextPageRequestedListenerImplementor ()
		{
			return new IOnNextPageRequestedListenerImplementor (this);
		}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_setOnNextPageRequestedListener_Lcom_github_zalrolia_appintro_AppIntroViewPager_OnNextPageRequestedListener_;
		/// <summary>
		/// Sets the Java listener; a null argument clears it, which is how event removal detaches
		/// the implementor.
		/// </summary>
		[Register ("setOnNextPageRequestedListener", "(Lcom/github/zalrolia/appintro/AppIntroViewPager$OnNextPageRequestedListener;)V", "")]
		public void SetOnNextPageRequestedListener (global::Com.Github.Zalrolia.Appintro.AppIntroViewPager.IOnNextPageRequestedListener p0)
		{
			if (id_setOnNextPageRequestedListener_Lcom_github_zalrolia_appintro_AppIntroViewPager_OnNextPageRequestedListener_ == IntPtr.Zero)
				id_setOnNextPageRequestedListener_Lcom_github_zalrolia_appintro_AppIntroViewPager_OnNextPageRequestedListener_ = JNIEnv.GetMethodID (class_ref, "setOnNextPageRequestedListener", "(Lcom/github/zalrolia/appintro/AppIntroViewPager$OnNextPageRequestedListener;)V");
			// The listener travels as a JValue holding its Java reference; for managed
			// implementors, that reference is the Java peer created in their constructor.
			JNIEnv.CallVoidMethod (Handle, id_setOnNextPageRequestedListener_Lcom_github_zalrolia_appintro_AppIntroViewPager_OnNextPageRequestedListener_, new JValue (p0));
		}

		static IntPtr id_setScrollDurationFactor_D;
		/// <summary>
		/// Weak reference to the shared implementor that both events consult to find or create it.
		/// </summary>
		WeakReference weak_implementor_SetOnNextPageRequestedListener;
	}

	[Register ("com/github/zalrolia/appintro/IndicatorController", "", "Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker")]
	public partial interface IIndicatorController : IJavaObject {

		/// <summary>
		/// Each Register entry names the invoker's handler getter, so Java calls on managed
		/// implementations route through the matching n_ method.
		/// </summary>
		[Register ("initialize", "(I)V", "GetInitialize_IHandler:Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker, AppIntro")]
		void Initialize (int p0);

		[Register ("newInstance", "(Landroid/content/Context;)Landroid/view/View;", "GetNewInstance_Landroid_content_Context_Handler:Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker, AppIntro")]
		global::Android.Views.View NewInstance (global::Android.Content.Context p0);

		[Register ("selectPosition", "(I)V", "GetSelectPosition_IHandler:Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker, AppIntro")]
		void SelectPosition (int p0);

		[Register ("setSelectedIndicatorColor", "(I)V", "GetSetSelectedIndicatorColor_IHandler:Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker, AppIntro")]
		void SetSelectedIndicatorColor (int p0);

		[Register ("setUnselectedIndicatorColor", "(I)V", "GetSetUnselectedIndicatorColor_IHandler:Com.Github.Zalrolia.Appintro.IIndicatorControllerInvoker, AppIntro")]
		void SetUnselectedIndicatorColor (int p0);

	}

	[global::Android.Runtime.Register ("com/github/zalrolia/appintro/IndicatorController", DoNotGenerateAcw=true)]
	internal partial class IIndicatorControllerInvoker : global::Java.Lang.Object, IIndicatorController {

		/// <summary>
		/// Used only by Validate to reject handles that do not implement IndicatorController.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/github/zalrolia/appintro/IndicatorController");

		/// <summary>
		/// The wrapped object's own runtime class as a global reference; the instance-level method
		/// IDs are resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Wraps a Java handle as the controller interface, with ownership decided by the transfer
		/// argument.
		/// </summary>
		public static IIndicatorController GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IIndicatorController> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException naming the actual Java class when the handle is not an
		/// IndicatorController.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.github.zalrolia.appintro.IndicatorController"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference once and clears it so a repeated Dispose is
		/// harmless.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first. The body then pins the object's class as a global reference and
		/// drops the temporary local one.
		/// </summary>
		public IIndicatorControllerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IIndicatorControllerInvoker); }
		}

		/// <summary>
		/// Cached delegate for Java's initialize(int) callback, built on first request by the
		/// handler getter.
		/// </summary>
		static Delegate cb_initialize_I;
		static Delegate GetInitialize_IHandler ()
		{
			if (cb_initialize_I == null)
				cb_initialize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Initialize_I);
			return cb_initialize_I;
		}

		/// <summary>
		/// Looks up the managed implementor without taking ownership of the caller's handle, then
		/// passes the int straight through.
		/// </summary>
		static void n_Initialize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IIndicatorController __this = global::Java.Lang.Object.GetObject<IIndicatorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0);
		}

		IntPtr id_initialize_I;
		public void Initialize (int p0)
		{
			if (id_initialize_I == IntPtr.Zero)
				id_initialize_I = JNIEnv.GetMethodID (class_ref, "initialize", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_initialize_I, new JValue (p0));
		}
		static Delegate cb_newInstance_Landroid_content_Context_;
		static Delegate GetNewInstance_Landroid_content_Context_Handler ()
		{
			if (cb_newInstance_Landroid_content_Context_ == null)
				cb_newInstance_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewInstance_Landroid_content_Context_);
			return cb_newInstance_Landroid_content_Context_;
		}

		/// <summary>
		/// Handles Java's newInstance callback. Both incoming handles stay owned by Java, and the
		/// managed View result is turned into a local JNI handle for the return value.
		/// </summary>
		static IntPtr n_NewInstance_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IIndicatorController __this = global::Java.Lang.Object.GetObject<IIndicatorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converting to a local handle lets the Java caller receive the view as an ordinary
			// local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.NewInstance (p0));
			return __ret;
		}

		IntPtr id_newInstance_Landroid_content_Context_;
		public global::Android.Views.View NewInstance (global::Android.Content.Context p0)
		{
			// Resolves newInstance against this object's class once per wrapper and reuses the ID
			// afterwards.
			if (id_newInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_newInstance_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "newInstance", "(Landroid/content/Context;)Landroid/view/View;");
			// The returned view arrives as a local reference, and TransferLocalRef lets the
			// wrapper take ownership of it, so no separate delete is needed here.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_newInstance_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
		static Delegate cb_selectPosition_I;
		static Delegate GetSelectPosition_IHandler ()
		{
			if (cb_selectPosition_I == null)
				cb_selectPosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SelectPosition_I);
			return cb_selectPosition_I;
		}

		static void n_SelectPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IIndicatorController __this = global::Java.Lang.Object.GetObject<IIndicatorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectPosition (p0);
		}

		IntPtr id_selectPosition_I;
		/// <summary>
		/// Passes the position int unchanged to the Java selectPosition method.
		/// </summary>
		public void SelectPosition (int p0)
		{
			if (id_selectPosition_I == IntPtr.Zero)
				id_selectPosition_I = JNIEnv.GetMethodID (class_ref, "selectPosition", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_selectPosition_I, new JValue (p0));
		}
		static Delegate cb_setSelectedIndicatorColor_I;
		static Delegate GetSetSelectedIndicatorColor_IHandler ()
		{
			if (cb_setSelectedIndicatorColor_I == null)
				cb_setSelectedIndicatorColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectedIndicatorColor_I);
			return cb_setSelectedIndicatorColor_I;
		}

		static void n_SetSelectedIndicatorColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IIndicatorController __this = global::Java.Lang.Object.GetObject<IIndicatorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSelectedIndicatorColor (p0);
		}

		IntPtr id_setSelectedIndicatorColor_I;
		/// <summary>
		/// Forwards the int unchanged to the Java setSelectedIndicatorColor method; the lookup is
		/// cached the same way as above.
		/// </summary>
		public void SetSelectedIndicatorColor (int p0)
		{
			if (id_setSelectedIndicatorColor_I == IntPtr.Zero)
				id_setSelectedIndicatorColor_I = JNIEnv.GetMethodID (class_ref, "setSelectedIndicatorColor", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_setSelectedIndicatorColor_I, new JValue (p0));
		}
		static Delegate cb_setUnselectedIndicatorColor_I;
		static Delegate GetSetUnselectedIndicatorColor_IHandler ()
		{
			if (cb_setUnselectedIndicatorColor_I == null)
				cb_setUnselectedIndicatorColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetUnselectedIndicatorColor_I);
			return cb_setUnselectedIndicatorColor_I;
		}

		static void n_SetUnselectedIndicatorColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IIndicatorController __this = global::Java.Lang.Object.GetObject<IIndicatorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetUnselectedIndicatorColor (p0);
		}

		IntPtr id_setUnselectedIndicatorColor_I;
		/// <summary>
		/// Forwards the int unchanged to the Java setUnselectedIndicatorColor method through a
		/// lazily cached method ID.
		/// </summary>
		public void SetUnselectedIndicatorColor (int p0)
		{
			if (id_setUnselectedIndicatorColor_I == IntPtr.Zero)
				id_setUnselectedIndicatorColor_I = JNIEnv.GetMethodID (class_ref, "setUnselectedIndicatorColor", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_setUnselectedIndicatorColor_I, new JValue (p0));
		}
	}

}

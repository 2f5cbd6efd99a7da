/*
 * Lets managed code drive a Java intro-slides activity through JNI. The abstract managed class
 * wraps a Java object by its Handle, and its members forward to that object. Protected properties
 * read and write Java instance fields directly by field ID. Public virtual members call Java
 * methods by method ID, using a non-virtual call whenever the runtime type is a subclass. Calls
 * from Java come in through static n_ methods, which find the managed peer and run the possibly
 * overridden managed member; the Get...Handler methods named in each Register attribute build
 * those delegates. All IDs and delegates sit in static fields, are filled on first use and are
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Android.Support.V7.App;

namespace Com.Github.Zalrolia.Appintro
{
    [Register("com/github/zalrolia/appintro/AppIntroBase", DoNotGenerateAcw=true)]
	public abstract partial class AppIntroBase : AppCompatActivity, AppIntroViewPager.IOnNextPageRequestedListener
    {
        /// <summary>
        /// Global class reference for the Java class. It starts at zero, FindClass fills it through
        /// the ref argument on first use, and later reads of class_ref reuse it without another
        /// lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field-ID and method-ID lookup in this class starts from this reference, so the
		/// Java class must resolve before any member below can work.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/github/zalrolia/appintro/AppIntroBase", ref java_class_handle);
			}
		}

        /// <summary>
        /// Together with ThresholdType, marks where Java dispatch stops. Members compare GetType()
        /// against ThresholdType and, for any other type, call the implementation declared on this
        /// Java class non-virtually.
        /// </summary>
        protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returning this class's own type sends every managed subclass down the non-virtual branch
		/// of the forwarding members, even one that overrides nothing.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AppIntroBase); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer tells the base
		/// class whether this wrapper takes over the incoming JNI reference.
		/// </summary>
		protected AppIntroBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached method ID of the parameterless Java constructor, used only on the branch where
		/// the runtime type is exactly this class.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/constructor[@name='AppIntroBase' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public AppIntroBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
			// A non-zero Handle means a Java object is already attached to this wrapper, so
			// creating a second Java instance here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// For a managed subclass the Java object must be an instance of that subclass's
				// own Java type, so allocation is keyed on GetType() and the "()V" signature
				// rather than on class_ref.
				if (GetType () != typeof (AppIntroBase)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after SetHandle has attached the new object,
					// so any callback into an overridden member during construction already finds
					// this managed peer.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is looked up once and then reused by every later construction
				// that takes this branch.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Same two-step allocate-then-construct order as the subclass branch, this time
				// with the class reference and cached constructor ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
        }

		/// <summary>
		/// Field ID for the Java backButton field; zero means not yet looked up, and the first get
		/// or set fills it for all instances.
		/// </summary>
		static IntPtr backButton_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='backButton']"
        [Register ("backButton")]
		protected global::Android.Views.View BackButton {
			// The getter reads the Java field directly, so no Java getter or other Java logic
			// runs, and a null Java field comes back as null.
			get {
				if (backButton_jfieldId == IntPtr.Zero)
					backButton_jfieldId = JNIEnv.GetFieldID (class_ref, "backButton", "Landroid/view/View;");
				// GetObjectField returns a new local reference; passing TransferLocalRef on the
				// next line makes the wrapper lookup consume it, so repeated reads do not pile up
				// local references.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, backButton_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (backButton_jfieldId == IntPtr.Zero)
					backButton_jfieldId = JNIEnv.GetFieldID (class_ref, "backButton", "Landroid/view/View;");
				// ToLocalJniHandle yields a fresh local reference to the value's Java object, or
				// zero for null, which stores Java null in the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, backButton_jfieldId, local_value);
				} finally {
					// Releasing in finally frees the local reference even when SetField throws,
					// since local references are limited per native frame.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java boolean baseProgressButtonEnabled, signature "Z"; as a primitive
		/// it needs no reference handling in either direction.
		/// </summary>
		static IntPtr baseProgressButtonEnabled_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='baseProgressButtonEnabled']"
        [Register ("baseProgressButtonEnabled")]
		protected bool BaseProgressButtonEnabled {
			// Reads the raw field; contrast ProgressButtonEnabled below, which goes through the
			// Java isProgressButtonEnabled and setProgressButtonEnabled methods instead.
			get {
				if (baseProgressButtonEnabled_jfieldId == IntPtr.Zero)
					baseProgressButtonEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "baseProgressButtonEnabled", "Z");
				bool __ret = JNIEnv.GetBooleanField (Handle, baseProgressButtonEnabled_jfieldId);
				return __ret;
			} set {
				if (baseProgressButtonEnabled_jfieldId == IntPtr.Zero)
					baseProgressButtonEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "baseProgressButtonEnabled", "Z");
				try {
					// Writes only the field, so no Java method is called alongside the change.
					JNIEnv.SetField (Handle, baseProgressButtonEnabled_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java doneButton view field, resolved on first use like the other view
		/// fields.
		/// </summary>
		static IntPtr doneButton_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='doneButton']"
        [Register ("doneButton")]
		protected global::Android.Views.View DoneButton {
			// Same read path as BackButton: a direct field read wrapped with TransferLocalRef,
			// giving null when the Java field is null.
			get {
				if (doneButton_jfieldId == IntPtr.Zero)
					doneButton_jfieldId = JNIEnv.GetFieldID (class_ref, "doneButton", "Landroid/view/View;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, doneButton_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (doneButton_jfieldId == IntPtr.Zero)
					doneButton_jfieldId = JNIEnv.GetFieldID (class_ref, "doneButton", "Landroid/view/View;");
				// Assigning here replaces only the field's reference; nothing is called on the
				// view itself.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, doneButton_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java fragments field, looked up with the interface signature
		/// "Ljava/util/List;" because GetFieldID matches both name and exact type.
		/// </summary>
		static IntPtr fragments_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='fragments']"
        [Register ("fragments")]
		protected global::System.Collections.IList Fragments {
			// The Java field is exposed as a non-generic IList, so elements come back untyped and
			// callers must cast them to the type they expect.
			get {
				if (fragments_jfieldId == IntPtr.Zero)
					fragments_jfieldId = JNIEnv.GetFieldID (class_ref, "fragments", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, fragments_jfieldId);
				// FromJniHandle takes over the local reference from GetObjectField through
				// TransferLocalRef; a null field yields null.
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (fragments_jfieldId == IntPtr.Zero)
					fragments_jfieldId = JNIEnv.GetFieldID (class_ref, "fragments", "Ljava/util/List;");
				// JavaList.ToLocalJniHandle turns the managed list into a local reference the Java
				// field can hold; the finally releases it as in the view setters.
				IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, fragments_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java boolean isVibrateOn.
		/// </summary>
		static IntPtr isVibrateOn_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='isVibrateOn']"
        [Register ("isVibrateOn")]
		protected bool IsVibrateOn {
			get {
				if (isVibrateOn_jfieldId == IntPtr.Zero)
					isVibrateOn_jfieldId = JNIEnv.GetFieldID (class_ref, "isVibrateOn", "Z");
				bool __ret = JNIEnv.GetBooleanField (Handle, isVibrateOn_jfieldId);
				return __ret;
			} set {
				if (isVibrateOn_jfieldId == IntPtr.Zero)
					isVibrateOn_jfieldId = JNIEnv.GetFieldID (class_ref, "isVibrateOn", "Z");
				try {
					JNIEnv.SetField (Handle, isVibrateOn_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java boolean isWizardMode.
		/// </summary>
		static IntPtr isWizardMode_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='isWizardMode']"
        [Register ("isWizardMode")]
		protected bool IsWizardMode {
			// A raw field view; the public WizardMode property instead calls the Java
			// getWizardMode and setWizardMode methods.
			get {
				if (isWizardMode_jfieldId == IntPtr.Zero)
					isWizardMode_jfieldId = JNIEnv.GetFieldID (class_ref, "isWizardMode", "Z");
				bool __ret = JNIEnv.GetBooleanField (Handle, isWizardMode_jfieldId);
				return __ret;
			} set {
				if (isWizardMode_jfieldId == IntPtr.Zero)
					isWizardMode_jfieldId = JNIEnv.GetFieldID (class_ref, "isWizardMode", "Z");
				try {
					JNIEnv.SetField (Handle, isWizardMode_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for mController, looked up with the Java interface type IndicatorController in
		/// its signature.
		/// </summary>
		static IntPtr mController_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='mController']"
        [Register ("mController")]
		protected IIndicatorController MController {
			// GetObject with the managed interface type wraps whatever Java object implements
			// IndicatorController, returning null for an empty field.
			get {
				if (mController_jfieldId == IntPtr.Zero)
					mController_jfieldId = JNIEnv.GetFieldID (class_ref, "mController", "Lcom/github/zalrolia/appintro/IndicatorController;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mController_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.IIndicatorController> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mController_jfieldId == IntPtr.Zero)
					mController_jfieldId = JNIEnv.GetFieldID (class_ref, "mController", "Lcom/github/zalrolia/appintro/IndicatorController;");
				// Storing a controller here only sets the field; SetCustomIndicator is the
				// Java-method route for the same kind of object.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mController_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for mPagerAdapter; its signature names this namespace's PagerAdapter class, not
		/// the support library's adapter type.
		/// </summary>
		static IntPtr mPagerAdapter_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='mPagerAdapter']"
        [Register ("mPagerAdapter")]
		protected global::Com.Github.Zalrolia.Appintro.PagerAdapter MPagerAdapter {
			get {
				if (mPagerAdapter_jfieldId == IntPtr.Zero)
					mPagerAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mPagerAdapter", "Lcom/github/zalrolia/appintro/PagerAdapter;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mPagerAdapter_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.PagerAdapter> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mPagerAdapter_jfieldId == IntPtr.Zero)
					mPagerAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mPagerAdapter", "Lcom/github/zalrolia/appintro/PagerAdapter;");
				// Setting this field does not call into the pager, so the adapter it shows is
				// unchanged by this write alone.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mPagerAdapter_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for mVibrator, an android.os.Vibrator reference held by the Java object.
		/// </summary>
		static IntPtr mVibrator_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='mVibrator']"
        [Register ("mVibrator")]
		protected global::Android.OS.Vibrator MVibrator {
			// A null Java field reads back as null, so callers must check before using the
			// vibrator.
			get {
				if (mVibrator_jfieldId == IntPtr.Zero)
					mVibrator_jfieldId = JNIEnv.GetFieldID (class_ref, "mVibrator", "Landroid/os/Vibrator;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mVibrator_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Vibrator> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mVibrator_jfieldId == IntPtr.Zero)
					mVibrator_jfieldId = JNIEnv.GetFieldID (class_ref, "mVibrator", "Landroid/os/Vibrator;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mVibrator_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java nextButton view field.
		/// </summary>
		static IntPtr nextButton_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='nextButton']"
        [Register ("nextButton")]
		protected global::Android.Views.View NextButton {
			// Reads wrap the field's local reference with TransferLocalRef and writes release
			// their temporary reference, like the other view fields.
			get {
				if (nextButton_jfieldId == IntPtr.Zero)
					nextButton_jfieldId = JNIEnv.GetFieldID (class_ref, "nextButton", "Landroid/view/View;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, nextButton_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (nextButton_jfieldId == IntPtr.Zero)
					nextButton_jfieldId = JNIEnv.GetFieldID (class_ref, "nextButton", "Landroid/view/View;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, nextButton_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Unlike Fragments, this Java field is declared as ArrayList, so the lookup must use
		/// "Ljava/util/ArrayList;"; the List signature would not match it.
		/// </summary>
		static IntPtr permissionsArray_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='permissionsArray']"
        [Register ("permissionsArray")]
		protected global::System.Collections.IList PermissionsArray {
			// Returned as an untyped IList wrapper over the Java ArrayList held in the field; a
			// null field gives null.
			get {
				if (permissionsArray_jfieldId == IntPtr.Zero)
					permissionsArray_jfieldId = JNIEnv.GetFieldID (class_ref, "permissionsArray", "Ljava/util/ArrayList;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, permissionsArray_jfieldId);
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (permissionsArray_jfieldId == IntPtr.Zero)
					permissionsArray_jfieldId = JNIEnv.GetFieldID (class_ref, "permissionsArray", "Ljava/util/ArrayList;");
				// The managed list is turned into a local JNI reference before the store and
				// released in finally whether or not SetField succeeds.
				IntPtr local_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, permissionsArray_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java int savedCurrentItem, signature "I"; a Java int and a C# int are
		/// both 32-bit, so values pass unchanged.
		/// </summary>
		static IntPtr savedCurrentItem_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='savedCurrentItem']"
        [Register ("savedCurrentItem")]
		protected int SavedCurrentItem {
			get {
				if (savedCurrentItem_jfieldId == IntPtr.Zero)
					savedCurrentItem_jfieldId = JNIEnv.GetFieldID (class_ref, "savedCurrentItem", "I");
				int __ret = JNIEnv.GetIntField (Handle, savedCurrentItem_jfieldId);
				return __ret;
			} set {
				if (savedCurrentItem_jfieldId == IntPtr.Zero)
					savedCurrentItem_jfieldId = JNIEnv.GetFieldID (class_ref, "savedCurrentItem", "I");
				try {
					JNIEnv.SetField (Handle, savedCurrentItem_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java int selectedIndicatorColor; the value is passed through exactly as
		/// stored, with no color conversion here.
		/// </summary>
		static IntPtr selectedIndicatorColor_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='selectedIndicatorColor']"
        [Register ("selectedIndicatorColor")]
		protected int SelectedIndicatorColor {
			get {
				if (selectedIndicatorColor_jfieldId == IntPtr.Zero)
					selectedIndicatorColor_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndicatorColor", "I");
				int __ret = JNIEnv.GetIntField (Handle, selectedIndicatorColor_jfieldId);
				return __ret;
			} set {
				if (selectedIndicatorColor_jfieldId == IntPtr.Zero)
					selectedIndicatorColor_jfieldId = JNIEnv.GetFieldID (class_ref, "selectedIndicatorColor", "I");
				try {
					JNIEnv.SetField (Handle, selectedIndicatorColor_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java boolean showBackButtonWithDone; the public
		/// BackButtonVisibilityWithDone property uses Java accessor methods rather than this field.
		/// </summary>
		static IntPtr showBackButtonWithDone_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='showBackButtonWithDone']"
        [Register ("showBackButtonWithDone")]
		protected bool ShowBackButtonWithDone {
			get {
				if (showBackButtonWithDone_jfieldId == IntPtr.Zero)
					showBackButtonWithDone_jfieldId = JNIEnv.GetFieldID (class_ref, "showBackButtonWithDone", "Z");
				bool __ret = JNIEnv.GetBooleanField (Handle, showBackButtonWithDone_jfieldId);
				return __ret;
			} set {
				if (showBackButtonWithDone_jfieldId == IntPtr.Zero)
					showBackButtonWithDone_jfieldId = JNIEnv.GetFieldID (class_ref, "showBackButtonWithDone", "Z");
				try {
					JNIEnv.SetField (Handle, showBackButtonWithDone_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java skipButton view field.
		/// </summary>
		static IntPtr skipButton_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='skipButton']"
        [Register ("skipButton")]
		protected global::Android.Views.View SkipButton
		{
			// Same direct read as the other view fields: TransferLocalRef hands the wrapper the
			// local reference, and null maps to null.
			get
			{
				if (skipButton_jfieldId == IntPtr.Zero)
					skipButton_jfieldId = JNIEnv.GetFieldID(class_ref, "skipButton", "Landroid/view/View;");
				IntPtr __ret = JNIEnv.GetObjectField(Handle, skipButton_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set
			{
				if (skipButton_jfieldId == IntPtr.Zero)
					skipButton_jfieldId = JNIEnv.GetFieldID(class_ref, "skipButton", "Landroid/view/View;");
				// The temporary local reference created for the value is deleted in finally after
				// the store.
				IntPtr local_value = JNIEnv.ToLocalJniHandle(value);
				try
				{
					JNIEnv.SetField(Handle, skipButton_jfieldId, local_value);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(local_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java boolean skipButtonEnabled; IsSkipButtonEnabled reaches a related
		/// value only through the Java isSkipButtonEnabled method.
		/// </summary>
		static IntPtr skipButtonEnabled_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='skipButtonEnabled']"
        [Register ("skipButtonEnabled")]
		protected bool SkipButtonEnabled {
			get {
				if (skipButtonEnabled_jfieldId == IntPtr.Zero)
					skipButtonEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "skipButtonEnabled", "Z");
				bool __ret = JNIEnv.GetBooleanField (Handle, skipButtonEnabled_jfieldId);
				return __ret;
			} set {
				if (skipButtonEnabled_jfieldId == IntPtr.Zero)
					skipButtonEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "skipButtonEnabled", "Z");
				try {
					JNIEnv.SetField (Handle, skipButtonEnabled_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java int slidesNumber.
		/// </summary>
		static IntPtr slidesNumber_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='slidesNumber']"
        [Register ("slidesNumber")]
		protected int SlidesNumber {
			get {
				if (slidesNumber_jfieldId == IntPtr.Zero)
					slidesNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "slidesNumber", "I");
				int __ret = JNIEnv.GetIntField (Handle, slidesNumber_jfieldId);
				return __ret;
			} set {
				if (slidesNumber_jfieldId == IntPtr.Zero)
					slidesNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "slidesNumber", "I");
				try {
					JNIEnv.SetField (Handle, slidesNumber_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java int unselectedIndicatorColor, read and written without conversion.
		/// </summary>
		static IntPtr unselectedIndicatorColor_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='unselectedIndicatorColor']"
        [Register ("unselectedIndicatorColor")]
		protected int UnselectedIndicatorColor {
			get {
				if (unselectedIndicatorColor_jfieldId == IntPtr.Zero)
					unselectedIndicatorColor_jfieldId = JNIEnv.GetFieldID (class_ref, "unselectedIndicatorColor", "I");
				int __ret = JNIEnv.GetIntField (Handle, unselectedIndicatorColor_jfieldId);
				return __ret;
			} set {
				if (unselectedIndicatorColor_jfieldId == IntPtr.Zero)
					unselectedIndicatorColor_jfieldId = JNIEnv.GetFieldID (class_ref, "unselectedIndicatorColor", "I");
				try {
					JNIEnv.SetField (Handle, unselectedIndicatorColor_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the Java int vibrateIntensity; SetVibrateIntensity is the Java-method
		/// route, while this property touches only the field.
		/// </summary>
		static IntPtr vibrateIntensity_jfieldId;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/field[@name='vibrateIntensity']"
        [Register ("vibrateIntensity")]
		protected int VibrateIntensity {
			get {
				if (vibrateIntensity_jfieldId == IntPtr.Zero)
					vibrateIntensity_jfieldId = JNIEnv.GetFieldID (class_ref, "vibrateIntensity", "I");
				int __ret = JNIEnv.GetIntField (Handle, vibrateIntensity_jfieldId);
				return __ret;
			} set {
				if (vibrateIntensity_jfieldId == IntPtr.Zero)
					vibrateIntensity_jfieldId = JNIEnv.GetFieldID (class_ref, "vibrateIntensity", "I");
				try {
					JNIEnv.SetField (Handle, vibrateIntensity_jfieldId, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate through which Java calls the managed LayoutId getter; GetGetLayoutIdHandler
		/// creates it once and the static field keeps it reachable.
		/// </summary>
		private static Delegate cb_getLayoutId;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='getLayoutId' and count(parameter)=0]"
		protected abstract int LayoutId {
			// LayoutId is abstract and has no forwarding body, so every concrete subclass must
			// supply it; this Register points Java's getLayoutId at GetGetLayoutIdHandler, letting
			// Java code read the subclass value.
			[Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")]
			get;
		}
		/// <summary>
		/// Entry point from Java for getLayoutId; DoNotTransfer because the this-reference belongs
		/// to the JNI caller, and the override's int goes straight back to Java.
		/// </summary>
		private static int n_GetLayoutId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LayoutId;
		}
		
		/// <summary>
		/// Delegate for Java calls to the managed getter; filled by
		/// GetGetBackButtonVisibilityWithDoneHandler.
		/// </summary>
		private static Delegate cb_getBackButtonVisibilityWithDone;
		/// <summary>
		/// Method ID of the Java getter, cached on first use through class_ref.
		/// </summary>
		static IntPtr id_getBackButtonVisibilityWithDone;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='getBackButtonVisibilityWithDone' and count(parameter)=0]"
		public virtual bool BackButtonVisibilityWithDone {
			// The non-virtual branch calls this Java class's implementation directly, so a managed
			// override that calls base.BackButtonVisibilityWithDone does not bounce through Java
			// dispatch back into itself. That branch looks up its method ID on every call rather
			// than caching it.
			[Register ("getBackButtonVisibilityWithDone", "()Z", "GetGetBackButtonVisibilityWithDoneHandler")]
			get {
				if (id_getBackButtonVisibilityWithDone == IntPtr.Zero)
					id_getBackButtonVisibilityWithDone = JNIEnv.GetMethodID (class_ref, "getBackButtonVisibilityWithDone", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getBackButtonVisibilityWithDone);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBackButtonVisibilityWithDone", "()Z"));
				} finally {
				}
			}
			// The setter's cached ID field is declared further down; C# static fields can be
			// declared anywhere in the class. The bool is passed to Java as a JValue boolean.
			[Register ("setBackButtonVisibilityWithDone", "(Z)V", "GetSetBackButtonVisibilityWithDone_ZHandler")]
			set {
				if (id_setBackButtonVisibilityWithDone_Z == IntPtr.Zero)
					id_setBackButtonVisibilityWithDone_Z = JNIEnv.GetMethodID (class_ref, "setBackButtonVisibilityWithDone", "(Z)V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setBackButtonVisibilityWithDone_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBackButtonVisibilityWithDone", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate for Java calls into IsSkipButtonEnabled.
		/// </summary>
		private static Delegate cb_isSkipButtonEnabled;
		/// <summary>
		/// Method ID for the Java isSkipButtonEnabled, used only by the getter since the property
		/// has no setter.
		/// </summary>
		static IntPtr id_isSkipButtonEnabled;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='isSkipButtonEnabled' and count(parameter)=0]"
		public virtual bool IsSkipButtonEnabled {
			// Forwards to the Java method with the same virtual or non-virtual choice as the other
			// members; the answer comes from Java, not from the SkipButtonEnabled field read here.
			[Register ("isSkipButtonEnabled", "()Z", "GetIsSkipButtonEnabledHandler")]
			get {
				if (id_isSkipButtonEnabled == IntPtr.Zero)
					id_isSkipButtonEnabled = JNIEnv.GetMethodID (class_ref, "isSkipButtonEnabled", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSkipButtonEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSkipButtonEnabled", "()Z"));
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate for Java calls into the managed Pager getter; GetGetPagerHandler creates it.
		/// </summary>
		private static Delegate cb_getPager;
#pragma warning disable 0169
		/// <summary>
		/// The runtime asks for this handler, by the name given in the getter's Register attribute,
		/// when it binds the Java native method. JNINativeWrapper.CreateDelegate wraps
		/// n_GetBackButtonVisibilityWithDone so a managed exception is dealt with before control
		/// returns to Java. The delegate is kept in a static field so that it is built once and
		/// stays alive while Java can call it.
		/// </summary>
		private static Delegate GetGetBackButtonVisibilityWithDoneHandler ()
		{
			if (cb_getBackButtonVisibilityWithDone == null)
				cb_getBackButtonVisibilityWithDone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetBackButtonVisibilityWithDone);
			return cb_getBackButtonVisibilityWithDone;
		}

		/// <summary>
		/// Reads the managed property, so a subclass override answers; the base getter calls Java
		/// non-virtually, which keeps the round trip from recursing.
		/// </summary>
		private static bool n_GetBackButtonVisibilityWithDone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BackButtonVisibilityWithDone;
		}

		/// <summary>
		/// The only way Java reaches LayoutId, since the abstract property has no forwarding body
		/// of its own.
		/// </summary>
		private static Delegate GetGetLayoutIdHandler ()
		{
			if (cb_getLayoutId == null)
				cb_getLayoutId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLayoutId);
			return cb_getLayoutId;
		}

		/// <summary>
		/// The delegate type returns IntPtr because the result crosses to Java as a JNI object
		/// reference.
		/// </summary>
		private static Delegate GetGetPagerHandler ()
		{
			if (cb_getPager == null)
				cb_getPager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPager);
			return cb_getPager;
		}

		/// <summary>
		/// Entry point for Java's getPager. ToLocalJniHandle gives Java a new local reference to
		/// the managed result, and a null pager becomes Java null.
		/// </summary>
		private static IntPtr n_GetPager (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Pager);
		}

		/// <summary>
		/// Method ID for the Java getPager, whose signature returns AppIntroViewPager.
		/// </summary>
		static IntPtr id_getPager;
		/// <summary>
		/// Read-only: the Java side is reached through getPager alone, and no setter is declared.
		/// </summary>
		public virtual global::Com.Github.Zalrolia.Appintro.AppIntroViewPager Pager {
			[Register ("getPager", "()Lcom/github/zalrolia/appintro/AppIntroViewPager;", "GetGetPagerHandler")]
			get {
				if (id_getPager == IntPtr.Zero)
					id_getPager = JNIEnv.GetMethodID (class_ref, "getPager", "()Lcom/github/zalrolia/appintro/AppIntroViewPager;");
				try {
					// Both branches wrap the returned local reference with TransferLocalRef, so
					// the wrapper owns and releases it, and Java null gives null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroViewPager> (JNIEnv.CallObjectMethod  (Handle, id_getPager), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroViewPager> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPager", "()Lcom/github/zalrolia/appintro/AppIntroViewPager;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls into the ProgressButtonEnabled getter.
		/// </summary>
		private static Delegate cb_isProgressButtonEnabled;

		/// <summary>
		/// Builds the delegate for isSkipButtonEnabled on first request and keeps it for all later
		/// requests.
		/// </summary>
		private static Delegate GetIsSkipButtonEnabledHandler ()
		{
			if (cb_isSkipButtonEnabled == null)
				cb_isSkipButtonEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSkipButtonEnabled);
			return cb_isSkipButtonEnabled;
		}

		/// <summary>
		/// Runs the managed IsSkipButtonEnabled, so an override's answer is what Java receives.
		/// </summary>
		private static bool n_IsSkipButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSkipButtonEnabled;
		}
		/// <summary>
		/// Delegate for Java calls into the ProgressButtonEnabled setter.
		/// </summary>
		private static Delegate cb_setProgressButtonEnabled_Z;
		/// <summary>
		/// Method ID of the Java isProgressButtonEnabled getter.
		/// </summary>
		static IntPtr id_isProgressButtonEnabled;
		/// <summary>
		/// Method ID of the Java setProgressButtonEnabled setter.
		/// </summary>
		static IntPtr id_setProgressButtonEnabled_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='isProgressButtonEnabled' and count(parameter)=0]"
		public virtual bool ProgressButtonEnabled {
			// Calls the Java getter rather than reading the baseProgressButtonEnabled field, so
			// whatever logic the Java method has decides the result.
			[Register ("isProgressButtonEnabled", "()Z", "GetIsProgressButtonEnabledHandler")]
			get {
				if (id_isProgressButtonEnabled == IntPtr.Zero)
					id_isProgressButtonEnabled = JNIEnv.GetMethodID (class_ref, "isProgressButtonEnabled", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isProgressButtonEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isProgressButtonEnabled", "()Z"));
				} finally {
				}
			}
			// Passes the flag to Java setProgressButtonEnabled; the protected
			// BaseProgressButtonEnabled property is the field-only alternative.
			[Register ("setProgressButtonEnabled", "(Z)V", "GetSetProgressButtonEnabled_ZHandler")]
			set {
				if (id_setProgressButtonEnabled_Z == IntPtr.Zero)
					id_setProgressButtonEnabled_Z = JNIEnv.GetMethodID (class_ref, "setProgressButtonEnabled", "(Z)V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setProgressButtonEnabled_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProgressButtonEnabled", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate for Java calls into the managed Slides getter.
		/// </summary>
		private static Delegate cb_getSlides;

		/// <summary>
		/// Lazily creates the isProgressButtonEnabled callback delegate, once for the whole
		/// process.
		/// </summary>
		private static Delegate GetIsProgressButtonEnabledHandler ()
		{
			if (cb_isProgressButtonEnabled == null)
				cb_isProgressButtonEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsProgressButtonEnabled);
			return cb_isProgressButtonEnabled;
		}

		/// <summary>
		/// Java's isProgressButtonEnabled lands here and reads the managed property, which a
		/// subclass may override.
		/// </summary>
		private static bool n_IsProgressButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProgressButtonEnabled;
		}

		/// <summary>
		/// The delegate type takes the extra bool that Java passes as the new value.
		/// </summary>
		private static Delegate GetSetProgressButtonEnabled_ZHandler ()
		{
			if (cb_setProgressButtonEnabled_Z == null)
				cb_setProgressButtonEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetProgressButtonEnabled_Z);
			return cb_setProgressButtonEnabled_Z;
		}

		/// <summary>
		/// Assigning the managed property runs any override; the base setter then reaches Java
		/// non-virtually.
		/// </summary>
		private static void n_SetProgressButtonEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ProgressButtonEnabled = p0;
		}

		/// <summary>
		/// Delegate for Java calls into the WizardMode setter.
		/// </summary>
		private static Delegate cb_setWizardMode_Z;
		/// <summary>
		/// Method ID of the Java setWizardMode.
		/// </summary>
		static IntPtr id_setWizardMode_Z;

		/// <summary>
		/// Creates the setWizardMode callback once and caches it in the static field.
		/// </summary>
		private static Delegate GetSetWizardMode_ZHandler ()
		{
			if (cb_setWizardMode_Z == null)
				cb_setWizardMode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetWizardMode_Z);
			return cb_setWizardMode_Z;
		}

		/// <summary>
		/// Routes Java's setWizardMode to the managed WizardMode setter with the bool Java passed.
		/// </summary>
		private static void n_SetWizardMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.WizardMode = p0;
		}
		/// <summary>
		/// Delegate for Java calls into the WizardMode getter.
		/// </summary>
		private static Delegate cb_getWizardMode;
		/// <summary>
		/// Method ID of the Java getSlides.
		/// </summary>
		static IntPtr id_getSlides;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='getSlides' and count(parameter)=0]"
		public virtual global::System.Collections.Generic.IList<global::Android.Support.V4.App.Fragment> Slides {
			// Each read calls Java getSlides again. JavaList<Fragment>.FromJniHandle wraps the
			// returned list as a typed IList and takes over its local reference; a Java null gives
			// null.
			[Register ("getSlides", "()Ljava/util/List;", "GetGetSlidesHandler")]
			get {
				if (id_getSlides == IntPtr.Zero)
					id_getSlides = JNIEnv.GetMethodID (class_ref, "getSlides", "()Ljava/util/List;");
				try {
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSlides), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSlides", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Creates the getSlides callback; the Func returns IntPtr because the list goes back to
		/// Java as a reference.
		/// </summary>
		private static Delegate GetGetSlidesHandler ()
		{
			if (cb_getSlides == null)
				cb_getSlides = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSlides);
			return cb_getSlides;
		}

		/// <summary>
		/// Entry point for Java's getSlides; it reads the managed Slides, which an override may
		/// replace.
		/// </summary>
		private static IntPtr n_GetSlides (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a Java List local reference for the caller; a null
			// list becomes Java null.
			return global::Android.Runtime.JavaList<global::Android.Support.V4.App.Fragment>.ToLocalJniHandle (__this.Slides);
		}
		/// <summary>
		/// Method ID of the Java getWizardMode.
		/// </summary>
		static IntPtr id_getWizardMode;
		public virtual bool WizardMode {
			// Reads the mode through the Java getter, not through the isWizardMode field that
			// IsWizardMode exposes.
			[Register ("getWizardMode", "()Z", "GetGetWizardModeHandler")]
			get {
				if (id_getWizardMode == IntPtr.Zero)
					id_getWizardMode = JNIEnv.GetMethodID (class_ref, "getWizardMode", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getWizardMode);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWizardMode", "()Z"));
				} finally {
				}
			}
			// Forwards the new mode to Java setWizardMode; the non-virtual branch keeps a subclass
			// override that calls base from looping.
			[Register ("setWizardMode", "(Z)V", "GetSetWizardMode_ZHandler")]
			set {
				if (id_setWizardMode_Z == IntPtr.Zero)
					id_setWizardMode_Z = JNIEnv.GetMethodID (class_ref, "setWizardMode", "(Z)V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setWizardMode_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWizardMode", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Delegate for Java calls into the managed AddSlide.
		/// </summary>
		private static Delegate cb_addSlide_Landroid_support_v4_app_Fragment_;
		/// <summary>
		/// Method ID for the Java addSlide, taking a support-library Fragment.
		/// </summary>
		static IntPtr id_addSlide_Landroid_support_v4_app_Fragment_;

		/// <summary>
		/// Builds the getWizardMode callback on first request.
		/// </summary>
		private static Delegate GetGetWizardModeHandler ()
		{
			if (cb_getWizardMode == null)
				cb_getWizardMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetWizardMode);
			return cb_getWizardMode;
		}

		/// <summary>
		/// Java's getWizardMode lands here and returns the managed property's value.
		/// </summary>
		private static bool n_GetWizardMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WizardMode;
		}

		/// <summary>
		/// The delegate takes one IntPtr argument, the JNI reference to the fragment being added.
		/// </summary>
		private static Delegate GetAddSlide_Landroid_support_v4_app_Fragment_Handler ()
		{
			if (cb_addSlide_Landroid_support_v4_app_Fragment_ == null)
				cb_addSlide_Landroid_support_v4_app_Fragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddSlide_Landroid_support_v4_app_Fragment_);
			return cb_addSlide_Landroid_support_v4_app_Fragment_;
		}

		/// <summary>
		/// Entry point for Java's addSlide. Both this and the fragment are wrapped with
		/// DoNotTransfer because the Java caller still owns those references.
		/// </summary>
		private static void n_AddSlide_Landroid_support_v4_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddSlide (p0);
		}

		/// <summary>
		/// Delegate for Java calls into the managed AskForPermissions.
		/// </summary>
		private static Delegate cb_askForPermissions_arrayLjava_lang_String_I;
		/// <summary>
		/// Method ID for the Java askForPermissions, taking a String array and an int.
		/// </summary>
		static IntPtr id_askForPermissions_arrayLjava_lang_String_I;
		/// <summary>
		/// Delegate for Java calls into the BackButtonVisibilityWithDone setter.
		/// </summary>
		private static Delegate cb_setBackButtonVisibilityWithDone_Z;
		/// <summary>
		/// Method ID of the Java setBackButtonVisibilityWithDone, used by the setter declared
		/// earlier.
		/// </summary>
		static IntPtr id_setBackButtonVisibilityWithDone_Z;

		/// <summary>
		/// Creates the callback for setBackButtonVisibilityWithDone once and then keeps returning
		/// it.
		/// </summary>
		private static Delegate GetSetBackButtonVisibilityWithDone_ZHandler ()
		{
			if (cb_setBackButtonVisibilityWithDone_Z == null)
				cb_setBackButtonVisibilityWithDone_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBackButtonVisibilityWithDone_Z);
			return cb_setBackButtonVisibilityWithDone_Z;
		}

		/// <summary>
		/// Routes Java's setter call to the managed property setter, so an override sees the new
		/// value.
		/// </summary>
		private static void n_SetBackButtonVisibilityWithDone_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BackButtonVisibilityWithDone = p0;
		}

		/// <summary>
		/// Delegate for Java calls into SetDepthAnimation.
		/// </summary>
		private static Delegate cb_setDepthAnimation;
		/// <summary>
		/// Method ID of the Java setDepthAnimation.
		/// </summary>
		static IntPtr id_setDepthAnimation;

		/// <summary>
		/// The Action takes only the JNI environment and this, since setDepthAnimation has no
		/// parameters.
		/// </summary>
		private static Delegate GetSetDepthAnimationHandler ()
		{
			if (cb_setDepthAnimation == null)
				cb_setDepthAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetDepthAnimation);
			return cb_setDepthAnimation;
		}

		/// <summary>
		/// Java's setDepthAnimation lands here and runs the managed method, overridden or not.
		/// </summary>
		private static void n_SetDepthAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDepthAnimation ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setDepthAnimation' and count(parameter)=0]"
		[Register ("setDepthAnimation", "()V", "GetSetDepthAnimationHandler")]
		public virtual void SetDepthAnimation ()
		{
			// Looks up the ID on first call; the Java method takes no arguments and returns
			// nothing, so only the dispatch choice differs between branches.
			if (id_setDepthAnimation == IntPtr.Zero)
				id_setDepthAnimation = JNIEnv.GetMethodID (class_ref, "setDepthAnimation", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDepthAnimation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDepthAnimation", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Lazily builds the callback whose delegate takes the array reference and the int
		/// separately.
		/// </summary>
		private static Delegate GetAskForPermissions_arrayLjava_lang_String_IHandler ()
		{
			if (cb_askForPermissions_arrayLjava_lang_String_I == null)
				cb_askForPermissions_arrayLjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AskForPermissions_arrayLjava_lang_String_I);
			return cb_askForPermissions_arrayLjava_lang_String_I;
		}

		/// <summary>
		/// Entry point for Java's askForPermissions, carrying a String array and an int.
		/// </summary>
		private static void n_AskForPermissions_arrayLjava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray with typeof(string) builds a managed string[] from the Java array;
			// DoNotTransfer leaves the array reference with the Java caller.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.AskForPermissions (p0, p1);
			// Copies the managed array back into the Java array, so element changes made by a
			// managed override reach the Java caller; a null array skips the copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		/// <summary>
		/// Delegate for Java calls into the managed Init.
		/// </summary>
		private static Delegate cb_init_Landroid_os_Bundle_;
		/// <summary>
		/// Method ID of the Java init taking a Bundle.
		/// </summary>
		static IntPtr id_init_Landroid_os_Bundle_;

		/// <summary>
		/// Creates the callback for init on first request.
		/// </summary>
		private static Delegate GetInit_Landroid_os_Bundle_Handler ()
		{
			if (cb_init_Landroid_os_Bundle_ == null)
				cb_init_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Init_Landroid_os_Bundle_);
			return cb_init_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java's init. The Bundle is wrapped with DoNotTransfer, and a null Bundle
		/// reaches the managed Init as null.
		/// </summary>
		private static void n_Init_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Init (p0);
		}
		/// <summary>
		/// Delegate for Java calls into OnCanRequestNextPage.
		/// </summary>
		private static Delegate cb_onCanRequestNextPage;
		/// <summary>
		/// Delegate for Java calls into SetFadeAnimation.
		/// </summary>
		private static Delegate cb_setFadeAnimation;
		/// <summary>
		/// Method ID of the Java setFadeAnimation.
		/// </summary>
		static IntPtr id_setFadeAnimation;

		/// <summary>
		/// Creates the setFadeAnimation callback once and reuses it.
		/// </summary>
		private static Delegate GetSetFadeAnimationHandler ()
		{
			if (cb_setFadeAnimation == null)
				cb_setFadeAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetFadeAnimation);
			return cb_setFadeAnimation;
		}

		/// <summary>
		/// Java's setFadeAnimation runs the managed method, so an override takes effect for calls
		/// made from Java too.
		/// </summary>
		private static void n_SetFadeAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFadeAnimation ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setFadeAnimation' and count(parameter)=0]"
		[Register ("setFadeAnimation", "()V", "GetSetFadeAnimationHandler")]
		public virtual void SetFadeAnimation ()
		{
			// Same lookup and dispatch as the other parameterless void members; nothing is passed
			// to Java besides the object itself.
			if (id_setFadeAnimation == IntPtr.Zero)
				id_setFadeAnimation = JNIEnv.GetMethodID (class_ref, "setFadeAnimation", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFadeAnimation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFadeAnimation", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Delegate for Java calls into the parameterless OnDonePressed.
		/// </summary>
		private static Delegate cb_onDonePressed;
		/// <summary>
		/// Method ID of the Java onCanRequestNextPage.
		/// </summary>
		static IntPtr id_onCanRequestNextPage;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onCanRequestNextPage' and count(parameter)=0]"
        [Register ("onCanRequestNextPage", "()Z", "GetOnCanRequestNextPageHandler")]
		public virtual bool OnCanRequestNextPage ()
		{
			// Returns Java's boolean answer; n_OnCanRequestNextPage is the reverse path through
			// which Java obtains a managed override's answer.
			if (id_onCanRequestNextPage == IntPtr.Zero)
				id_onCanRequestNextPage = JNIEnv.GetMethodID (class_ref, "onCanRequestNextPage", "()Z");
			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_onCanRequestNextPage);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCanRequestNextPage", "()Z"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls into SetFlowAnimation.
		/// </summary>
		private static Delegate cb_setFlowAnimation;
		/// <summary>
		/// Method ID of the Java setFlowAnimation.
		/// </summary>
		static IntPtr id_setFlowAnimation;

		/// <summary>
		/// Creates the setFlowAnimation callback on first request.
		/// </summary>
		private static Delegate GetSetFlowAnimationHandler ()
		{
			if (cb_setFlowAnimation == null)
				cb_setFlowAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetFlowAnimation);
			return cb_setFlowAnimation;
		}

		/// <summary>
		/// Runs the managed SetFlowAnimation for a call that started in Java.
		/// </summary>
		private static void n_SetFlowAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFlowAnimation ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setFlowAnimation' and count(parameter)=0]"
		[Register ("setFlowAnimation", "()V", "GetSetFlowAnimationHandler")]
		public virtual void SetFlowAnimation ()
		{
			// On first use the ID is looked up from class_ref; the non-virtual branch instead
			// resolves it from ThresholdClass on every call.
			if (id_setFlowAnimation == IntPtr.Zero)
				id_setFlowAnimation = JNIEnv.GetMethodID (class_ref, "setFlowAnimation", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFlowAnimation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlowAnimation", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Method ID for the parameterless Java onDonePressed. The Fragment overload needs its own
		/// ID because a JNI method ID is tied to one exact signature.
		/// </summary>
		static IntPtr id_onDonePressed;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onDonePressed' and count(parameter)=0]"
		[Register ("onDonePressed", "()V", "GetOnDonePressedHandler")]
		public virtual void OnDonePressed ()
		{
			// Caches the "()V" ID; the Fragment overload further down uses
			// id_onDonePressed_Landroid_support_v4_app_Fragment_ instead.
			if (id_onDonePressed == IntPtr.Zero)
				id_onDonePressed = JNIEnv.GetMethodID (class_ref, "onDonePressed", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDonePressed);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDonePressed", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls into SetGoBackLock.
		/// </summary>
		private static Delegate cb_setGoBackLock_Z;
		/// <summary>
		/// Method ID of the Java setGoBackLock.
		/// </summary>
		static IntPtr id_setGoBackLock_Z;

		/// <summary>
		/// Creates the setGoBackLock callback, taking the bool argument, once.
		/// </summary>
		private static Delegate GetSetGoBackLock_ZHandler ()
		{
			if (cb_setGoBackLock_Z == null)
				cb_setGoBackLock_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetGoBackLock_Z);
			return cb_setGoBackLock_Z;
		}

		/// <summary>
		/// Routes Java's setGoBackLock with its bool to the managed method.
		/// </summary>
		private static void n_SetGoBackLock_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGoBackLock (p0);
		}

		/// <summary>
		/// Delegate for Java calls into the one-argument SetImmersiveMode.
		/// </summary>
		private static Delegate cb_setImmersiveMode_Z;
		/// <summary>
		/// Method ID of the Java setImmersiveMode "(Z)V" overload.
		/// </summary>
		static IntPtr id_setImmersiveMode_Z;

		/// <summary>
		/// Builds the callback for the one-bool overload; the two-bool overload has its own
		/// delegate and handler.
		/// </summary>
		private static Delegate GetSetImmersiveMode_ZHandler ()
		{
			if (cb_setImmersiveMode_Z == null)
				cb_setImmersiveMode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetImmersiveMode_Z);
			return cb_setImmersiveMode_Z;
		}

		/// <summary>
		/// Entry point for Java's one-argument setImmersiveMode.
		/// </summary>
		private static void n_SetImmersiveMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetImmersiveMode (p0);
		}

		/// <summary>
		/// Delegate for Java calls into OnDonePressed taking a Fragment.
		/// </summary>
		private static Delegate cb_onDonePressed_Landroid_support_v4_app_Fragment_;
		/// <summary>
		/// Method ID of the Java onDonePressed "(Landroid/support/v4/app/Fragment;)V" overload.
		/// </summary>
		static IntPtr id_onDonePressed_Landroid_support_v4_app_Fragment_;

		/// <summary>
		/// Creates the callback for the Fragment overload of onDonePressed.
		/// </summary>
		private static Delegate GetOnDonePressed_Landroid_support_v4_app_Fragment_Handler ()
		{
			if (cb_onDonePressed_Landroid_support_v4_app_Fragment_ == null)
				cb_onDonePressed_Landroid_support_v4_app_Fragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDonePressed_Landroid_support_v4_app_Fragment_);
			return cb_onDonePressed_Landroid_support_v4_app_Fragment_;
		}

		/// <summary>
		/// The fragment argument is wrapped with DoNotTransfer, and a Java null reaches the managed
		/// overload as null.
		/// </summary>
		private static void n_OnDonePressed_Landroid_support_v4_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDonePressed (p0);
		}

		/// <summary>
		/// Delegate for Java calls into the two-argument SetImmersiveMode.
		/// </summary>
		private static Delegate cb_setImmersiveMode_ZZ;
		/// <summary>
		/// Method ID of the Java setImmersiveMode "(ZZ)V" overload.
		/// </summary>
		static IntPtr id_setImmersiveMode_ZZ;

		/// <summary>
		/// The Action carries both bools that Java passes to the two-argument overload.
		/// </summary>
		private static Delegate GetSetImmersiveMode_ZZHandler ()
		{
			if (cb_setImmersiveMode_ZZ == null)
				cb_setImmersiveMode_ZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, bool>) n_SetImmersiveMode_ZZ);
			return cb_setImmersiveMode_ZZ;
		}

		/// <summary>
		/// Calls the two-bool managed overload in the same argument order Java used.
		/// </summary>
		private static void n_SetImmersiveMode_ZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetImmersiveMode (p0, p1);
		}
		/// <summary>
		/// Delegate for Java calls into OnIllegallyRequestedNextPage.
		/// </summary>
		private static Delegate cb_onIllegallyRequestedNextPage;
		/// <summary>
		/// Delegate for Java calls into SetIndicatorColor.
		/// </summary>
		private static Delegate cb_setIndicatorColor_II;
		/// <summary>
		/// Method ID of the Java setIndicatorColor taking two ints.
		/// </summary>
		static IntPtr id_setIndicatorColor_II;

		/// <summary>
		/// Creates the setIndicatorColor callback, with two int parameters after the JNI
		/// environment and this.
		/// </summary>
		private static Delegate GetSetIndicatorColor_IIHandler ()
		{
			if (cb_setIndicatorColor_II == null)
				cb_setIndicatorColor_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetIndicatorColor_II);
			return cb_setIndicatorColor_II;
		}

		/// <summary>
		/// Passes both ints from Java to the managed method in the order received.
		/// </summary>
		private static void n_SetIndicatorColor_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetIndicatorColor (p0, p1);
		}
		/// <summary>
		/// Delegate for Java calls into OnNextPressed.
		/// </summary>
		private static Delegate cb_onNextPressed;
		/// <summary>
		/// Method ID of the Java onIllegallyRequestedNextPage.
		/// </summary>
		static IntPtr id_onIllegallyRequestedNextPage;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onIllegallyRequestedNextPage' and count(parameter)=0]"
        [Register ("onIllegallyRequestedNextPage", "()V", "GetOnIllegallyRequestedNextPageHandler")]
		public virtual void OnIllegallyRequestedNextPage ()
		{
			// Forwards to the Java method, virtual or non-virtual depending on the runtime type.
			if (id_onIllegallyRequestedNextPage == IntPtr.Zero)
				id_onIllegallyRequestedNextPage = JNIEnv.GetMethodID (class_ref, "onIllegallyRequestedNextPage", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onIllegallyRequestedNextPage);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onIllegallyRequestedNextPage", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls into SetNavBarColor with an int.
		/// </summary>
		private static Delegate cb_setNavBarColor_I;
		/// <summary>
		/// Method ID of the Java setNavBarColor "(I)V" overload; the String overload has its own
		/// ID.
		/// </summary>
		static IntPtr id_setNavBarColor_I;

		/// <summary>
		/// Creates the callback for the int overload of setNavBarColor.
		/// </summary>
		private static Delegate GetSetNavBarColor_IHandler ()
		{
			if (cb_setNavBarColor_I == null)
				cb_setNavBarColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNavBarColor_I);
			return cb_setNavBarColor_I;
		}

		/// <summary>
		/// Routes Java's int setNavBarColor to the managed int overload.
		/// </summary>
		private static void n_SetNavBarColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNavBarColor (p0);
		}
		/// <summary>
		/// Delegate for Java calls into OnPageSelected.
		/// </summary>
		private static Delegate cb_onPageSelected_I;
		/// <summary>
		/// Method ID of the Java onNextPressed.
		/// </summary>
		static IntPtr id_onNextPressed;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onNextPressed' and count(parameter)=0]"
        [Register ("onNextPressed", "()V", "GetOnNextPressedHandler")]
		public virtual void OnNextPressed ()
		{
			// Forwards to Java onNextPressed; a subclass override that calls base ends up in the
			// Java implementation through the non-virtual branch.
			if (id_onNextPressed == IntPtr.Zero)
				id_onNextPressed = JNIEnv.GetMethodID (class_ref, "onNextPressed", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onNextPressed);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onNextPressed", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Creates the onCanRequestNextPage callback, typed to return a bool to Java.
		/// </summary>
		private static Delegate GetOnCanRequestNextPageHandler ()
		{
			if (cb_onCanRequestNextPage == null)
				cb_onCanRequestNextPage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_OnCanRequestNextPage);
			return cb_onCanRequestNextPage;
		}

		/// <summary>
		/// Java's onCanRequestNextPage lands here, so a managed override decides the answer Java
		/// receives.
		/// </summary>
		private static bool n_OnCanRequestNextPage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OnCanRequestNextPage ();
		}
		/// <summary>
		/// Delegate for Java calls into the parameterless OnSkipPressed.
		/// </summary>
		private static Delegate cb_onSkipPressed;

		/// <summary>
		/// Creates the callback for the parameterless onDonePressed, separate from the Fragment
		/// overload's.
		/// </summary>
		private static Delegate GetOnDonePressedHandler ()
		{
			if (cb_onDonePressed == null)
				cb_onDonePressed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDonePressed);
			return cb_onDonePressed;
		}

		/// <summary>
		/// Runs the managed parameterless OnDonePressed for a call that came from Java.
		/// </summary>
		private static void n_OnDonePressed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDonePressed ();
		}

		/// <summary>
		/// Delegate for Java calls into OnSkipPressed taking a Fragment.
		/// </summary>
		private static Delegate cb_onSkipPressed_Landroid_support_v4_app_Fragment_;
		/// <summary>
		/// Method ID of the Java onPageSelected taking an int.
		/// </summary>
		static IntPtr id_onPageSelected_I;

		/// <summary>
		/// Creates the onIllegallyRequestedNextPage callback once.
		/// </summary>
		private static Delegate GetOnIllegallyRequestedNextPageHandler ()
		{
			if (cb_onIllegallyRequestedNextPage == null)
				cb_onIllegallyRequestedNextPage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnIllegallyRequestedNextPage);
			return cb_onIllegallyRequestedNextPage;
		}

		/// <summary>
		/// Lets Java's onIllegallyRequestedNextPage reach a managed override.
		/// </summary>
		private static void n_OnIllegallyRequestedNextPage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnIllegallyRequestedNextPage ();
		}

		/// <summary>
		/// Builds the onNextPressed callback on first request.
		/// </summary>
		private static Delegate GetOnNextPressedHandler ()
		{
			if (cb_onNextPressed == null)
				cb_onNextPressed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnNextPressed);
			return cb_onNextPressed;
		}

		/// <summary>
		/// Java's onNextPressed runs the managed method, overridden or not.
		/// </summary>
		private static void n_OnNextPressed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnNextPressed ();
		}

		/// <summary>
		/// Creates the onPageSelected callback with its int parameter.
		/// </summary>
		private static Delegate GetOnPageSelected_IHandler ()
		{
			if (cb_onPageSelected_I == null)
				cb_onPageSelected_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnPageSelected_I);
			return cb_onPageSelected_I;
		}

		/// <summary>
		/// Passes the int from Java unchanged to the managed OnPageSelected.
		/// </summary>
		private static void n_OnPageSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPageSelected (p0);
		}
		/// <summary>
		/// Delegate for Java calls into the parameterless OnSlideChanged.
		/// </summary>
		private static Delegate cb_onSlideChanged;

		/// <summary>
		/// Builds the callback for the parameterless onSkipPressed; the Fragment overload has its
		/// own.
		/// </summary>
		private static Delegate GetOnSkipPressedHandler ()
		{
			if (cb_onSkipPressed == null)
				cb_onSkipPressed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSkipPressed);
			return cb_onSkipPressed;
		}

		/// <summary>
		/// Entry point for Java's parameterless onSkipPressed.
		/// </summary>
		private static void n_OnSkipPressed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSkipPressed ();
		}

		/// <summary>
		/// Method ID for the parameterless Java onSkipPressed, distinct from the Fragment
		/// overload's ID.
		/// </summary>
		static IntPtr id_onSkipPressed;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onSkipPressed' and count(parameter)=0]"
		[Register ("onSkipPressed", "()V", "GetOnSkipPressedHandler")]
		public virtual void OnSkipPressed ()
		{
			// Caches the "()V" ID; the same name with a Fragment argument resolves to a different
			// method.
			if (id_onSkipPressed == IntPtr.Zero)
				id_onSkipPressed = JNIEnv.GetMethodID (class_ref, "onSkipPressed", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onSkipPressed);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSkipPressed", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Delegate for Java calls into OnSlideChanged taking two Fragments.
		/// </summary>
		private static Delegate cb_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_;
		/// <summary>
		/// Method ID of the Java onSkipPressed Fragment overload.
		/// </summary>
		static IntPtr id_onSkipPressed_Landroid_support_v4_app_Fragment_;

		/// <summary>
		/// Creates the callback for the Fragment overload of onSkipPressed.
		/// </summary>
		private static Delegate GetOnSkipPressed_Landroid_support_v4_app_Fragment_Handler ()
		{
			if (cb_onSkipPressed_Landroid_support_v4_app_Fragment_ == null)
				cb_onSkipPressed_Landroid_support_v4_app_Fragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSkipPressed_Landroid_support_v4_app_Fragment_);
			return cb_onSkipPressed_Landroid_support_v4_app_Fragment_;
		}

		/// <summary>
		/// The fragment is wrapped without taking ownership, and a Java null arrives as null.
		/// </summary>
		private static void n_OnSkipPressed_Landroid_support_v4_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnSkipPressed (p0);
		}
		/// <summary>
		/// Method ID of the parameterless Java onSlideChanged.
		/// </summary>
		static IntPtr id_onSlideChanged;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='onSlideChanged' and count(parameter)=0]"
        [Register ("onSlideChanged", "()V", "GetOnSlideChangedHandler")]
		public virtual void OnSlideChanged ()
		{
			// Looks up the "()V" signature; the two-Fragment overload keeps its own ID further
			// down.
			if (id_onSlideChanged == IntPtr.Zero)
				id_onSlideChanged = JNIEnv.GetMethodID (class_ref, "onSlideChanged", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onSlideChanged);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSlideChanged", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Builds the parameterless onSlideChanged callback once.
		/// </summary>
		private static Delegate GetOnSlideChangedHandler ()
		{
			if (cb_onSlideChanged == null)
				cb_onSlideChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSlideChanged);
			return cb_onSlideChanged;
		}

		/// <summary>
		/// Runs the managed parameterless OnSlideChanged for Java.
		/// </summary>
		private static void n_OnSlideChanged (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSlideChanged ();
		}

		/// <summary>
		/// Method ID of the Java onSlideChanged overload taking two Fragments.
		/// </summary>
		static IntPtr id_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_;

		/// <summary>
		/// The delegate takes two IntPtr arguments, one JNI reference per fragment.
		/// </summary>
		private static Delegate GetOnSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_Handler ()
		{
			if (cb_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_ == null)
				cb_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_);
			return cb_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_;
		}

		/// <summary>
		/// Each fragment is wrapped with DoNotTransfer on its own, so either one may be null
		/// without affecting the other.
		/// </summary>
		private static void n_OnSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p1 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnSlideChanged (p0, p1);
		}
		/// <summary>
		/// Delegate for Java calls into SetButtonState.
		/// </summary>
		private static Delegate cb_setButtonState_Landroid_view_View_Z;
		/// <summary>
		/// Method ID of the Java setButtonState taking a View and a boolean.
		/// </summary>
		static IntPtr id_setButtonState_Landroid_view_View_Z;
		/// <summary>
		/// Delegate for Java calls into SetSwipeLock.
		/// </summary>
		private static Delegate cb_setSwipeLock_Z;
		/// <summary>
		/// Method ID of the Java setSwipeLock.
		/// </summary>
		static IntPtr id_setSwipeLock_Z;
		/// <summary>
		/// Delegate for Java calls into SetNextPageSwipeLock.
		/// </summary>
		private static Delegate cb_setNextPageSwipeLock_Z;
		/// <summary>
		/// Method ID of the Java setNextPageSwipeLock.
		/// </summary>
		static IntPtr id_setNextPageSwipeLock_Z;
		/// <summary>
		/// Creates the setButtonState callback with its view reference and bool parameters.
		/// </summary>
		private static Delegate GetSetButtonState_Landroid_view_View_ZHandler ()
		{
			if (cb_setButtonState_Landroid_view_View_Z == null)
				cb_setButtonState_Landroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetButtonState_Landroid_view_View_Z);
			return cb_setButtonState_Landroid_view_View_Z;
		}

		/// <summary>
		/// The view is wrapped with DoNotTransfer and passed with the bool to the managed method in
		/// Java's order.
		/// </summary>
		private static void n_SetButtonState_Landroid_view_View_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetButtonState (p0, p1);
		}

		/// <summary>
		/// Delegate for Java calls into SetNavBarColor with a String.
		/// </summary>
		private static Delegate cb_setNavBarColor_Ljava_lang_String_;
		/// <summary>
		/// Method ID of the Java setNavBarColor String overload.
		/// </summary>
		static IntPtr id_setNavBarColor_Ljava_lang_String_;
		/// <summary>
		/// Delegate for Java calls into SetColorTransitionsEnabled.
		/// </summary>
		private static Delegate cb_setColorTransitionsEnabled_Z;
		/// <summary>
		/// Method ID of the Java setColorTransitionsEnabled.
		/// </summary>
		static IntPtr id_setColorTransitionsEnabled_Z;

		/// <summary>
		/// Creates the setColorTransitionsEnabled callback once.
		/// </summary>
		private static Delegate GetSetColorTransitionsEnabled_ZHandler ()
		{
			if (cb_setColorTransitionsEnabled_Z == null)
				cb_setColorTransitionsEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetColorTransitionsEnabled_Z);
			return cb_setColorTransitionsEnabled_Z;
		}

		/// <summary>
		/// Routes Java's bool to the managed SetColorTransitionsEnabled.
		/// </summary>
		private static void n_SetColorTransitionsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetColorTransitionsEnabled (p0);
		}
		/// <summary>
		/// Delegate for Java calls into SetCustomIndicator.
		/// </summary>
		private static Delegate cb_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_;
		/// <summary>
		/// Method ID of the Java setCustomIndicator taking an IndicatorController.
		/// </summary>
		static IntPtr id_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_;

		/// <summary>
		/// Creates the setCustomIndicator callback on first request.
		/// </summary>
		private static Delegate GetSetCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_Handler ()
		{
			if (cb_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_ == null)
				cb_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_);
			return cb_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_;
		}

		/// <summary>
		/// Wraps the Java controller as the managed interface without taking its reference; a Java
		/// null arrives as null.
		/// </summary>
		private static void n_SetCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Github.Zalrolia.Appintro.IIndicatorController p0 = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.IIndicatorController> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomIndicator (p0);
		}

		/// <summary>
		/// Delegate for Java calls into SetCustomTransformer.
		/// </summary>
		private static Delegate cb_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_;
		/// <summary>
		/// Method ID of the Java setCustomTransformer taking a ViewPager.PageTransformer.
		/// </summary>
		static IntPtr id_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_;

		/// <summary>
		/// Creates the setCustomTransformer callback once.
		/// </summary>
		private static Delegate GetSetCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_Handler ()
		{
			if (cb_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_ == null)
				cb_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_);
			return cb_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_;
		}

		/// <summary>
		/// The transformer is wrapped as the managed IPageTransformer interface, leaving the
		/// reference with the Java caller.
		/// </summary>
		private static void n_SetCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.View.ViewPager.IPageTransformer p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.ViewPager.IPageTransformer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomTransformer (p0);
		}

		/// <summary>
		/// Creates the callback for the String overload of setNavBarColor.
		/// </summary>
		private static Delegate GetSetNavBarColor_Ljava_lang_String_Handler ()
		{
			if (cb_setNavBarColor_Ljava_lang_String_ == null)
				cb_setNavBarColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNavBarColor_Ljava_lang_String_);
			return cb_setNavBarColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java's String overload of setNavBarColor.
		/// </summary>
		private static void n_SetNavBarColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string into a managed string and leaves the reference with
			// the caller; a Java null gives null.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNavBarColor (p0);
		}

		/// <summary>
		/// Delegate for Java calls into SetOffScreenPageLimit.
		/// </summary>
		private static Delegate cb_setOffScreenPageLimit_I;
		/// <summary>
		/// Method ID of the Java setOffScreenPageLimit.
		/// </summary>
		static IntPtr id_setOffScreenPageLimit_I;

		/// <summary>
		/// Creates the setNextPageSwipeLock callback; handler order in the class does not matter,
		/// since each is found by the name in its Register attribute.
		/// </summary>
		private static Delegate GetSetNextPageSwipeLock_ZHandler ()
		{
			if (cb_setNextPageSwipeLock_Z == null)
				cb_setNextPageSwipeLock_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetNextPageSwipeLock_Z);
			return cb_setNextPageSwipeLock_Z;
		}

		/// <summary>
		/// Routes Java's setNextPageSwipeLock to the managed method.
		/// </summary>
		private static void n_SetNextPageSwipeLock_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetNextPageSwipeLock (p0);
		}
		/// <summary>
		/// Delegate for Java calls into SetScrollDurationFactor.
		/// </summary>
		private static Delegate cb_setScrollDurationFactor_I;
		/// <summary>
		/// Method ID of the Java setScrollDurationFactor.
		/// </summary>
		static IntPtr id_setScrollDurationFactor_I;

		/// <summary>
		/// Creates the setOffScreenPageLimit callback with its int parameter.
		/// </summary>
		private static Delegate GetSetOffScreenPageLimit_IHandler ()
		{
			if (cb_setOffScreenPageLimit_I == null)
				cb_setOffScreenPageLimit_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOffScreenPageLimit_I);
			return cb_setOffScreenPageLimit_I;
		}

		/// <summary>
		/// Passes Java's int unchanged to the managed SetOffScreenPageLimit.
		/// </summary>
		private static void n_SetOffScreenPageLimit_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOffScreenPageLimit (p0);
		}
		/// <summary>
		/// Delegate for Java calls into SetProgressIndicator.
		/// </summary>
		private static Delegate cb_setProgressIndicator;
		/// <summary>
		/// Delegate for Java calls into SetSlideOverAnimation.
		/// </summary>
		private static Delegate cb_setSlideOverAnimation;

		/// <summary>
		/// Creates the setProgressIndicator callback once.
		/// </summary>
		private static Delegate GetSetProgressIndicatorHandler ()
		{
			if (cb_setProgressIndicator == null)
				cb_setProgressIndicator = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetProgressIndicator);
			return cb_setProgressIndicator;
		}

		/// <summary>
		/// Runs the managed SetProgressIndicator for a call from Java.
		/// </summary>
		private static void n_SetProgressIndicator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetProgressIndicator ();
		}

		/// <summary>
		/// Method ID of the Java setProgressIndicator.
		/// </summary>
		static IntPtr id_setProgressIndicator;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setProgressIndicator' and count(parameter)=0]"
		[Register ("setProgressIndicator", "()V", "GetSetProgressIndicatorHandler")]
		public virtual void SetProgressIndicator ()
		{
			// Parameterless forward to Java, with the same virtual or non-virtual choice as the
			// other members.
			if (id_setProgressIndicator == IntPtr.Zero)
				id_setProgressIndicator = JNIEnv.GetMethodID (class_ref, "setProgressIndicator", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setProgressIndicator);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProgressIndicator", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Delegate for Java calls into SetVibrate.
		/// </summary>
		private static Delegate cb_setVibrate_Z;
		/// <summary>
		/// Method ID of the Java setVibrate.
		/// </summary>
		static IntPtr id_setVibrate_Z;

		/// <summary>
		/// Creates the setScrollDurationFactor callback with its int parameter.
		/// </summary>
		private static Delegate GetSetScrollDurationFactor_IHandler ()
		{
			if (cb_setScrollDurationFactor_I == null)
				cb_setScrollDurationFactor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetScrollDurationFactor_I);
			return cb_setScrollDurationFactor_I;
		}

		/// <summary>
		/// Passes Java's int unchanged to the managed SetScrollDurationFactor.
		/// </summary>
		private static void n_SetScrollDurationFactor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScrollDurationFactor (p0);
		}
		/// <summary>
		/// Delegate for Java calls into SetVibrateIntensity.
		/// </summary>
		private static Delegate cb_setVibrateIntensity_I;
		/// <summary>
		/// Method ID of the Java setVibrateIntensity.
		/// </summary>
		static IntPtr id_setVibrateIntensity_I;

		/// <summary>
		/// Creates the setSlideOverAnimation callback once.
		/// </summary>
		private static Delegate GetSetSlideOverAnimationHandler ()
		{
			if (cb_setSlideOverAnimation == null)
				cb_setSlideOverAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetSlideOverAnimation);
			return cb_setSlideOverAnimation;
		}

		/// <summary>
		/// Runs the managed SetSlideOverAnimation for Java.
		/// </summary>
		private static void n_SetSlideOverAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSlideOverAnimation ();
		}

		/// <summary>
		/// Method ID of the Java setSlideOverAnimation.
		/// </summary>
		static IntPtr id_setSlideOverAnimation;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setSlideOverAnimation' and count(parameter)=0]"
		[Register ("setSlideOverAnimation", "()V", "GetSetSlideOverAnimationHandler")]
		public virtual void SetSlideOverAnimation ()
		{
			// The ID is cached after the first call; later direct calls skip GetMethodID.
			if (id_setSlideOverAnimation == IntPtr.Zero)
				id_setSlideOverAnimation = JNIEnv.GetMethodID (class_ref, "setSlideOverAnimation", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSlideOverAnimation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSlideOverAnimation", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Creates the setSwipeLock callback with its bool parameter.
		/// </summary>
		private static Delegate GetSetSwipeLock_ZHandler ()
		{
			if (cb_setSwipeLock_Z == null)
				cb_setSwipeLock_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSwipeLock_Z);
			return cb_setSwipeLock_Z;
		}

		/// <summary>
		/// Routes Java's setSwipeLock to the managed method.
		/// </summary>
		private static void n_SetSwipeLock_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSwipeLock (p0);
		}

		/// <summary>
		/// Creates the setVibrate callback once.
		/// </summary>
		private static Delegate GetSetVibrate_ZHandler ()
		{
			if (cb_setVibrate_Z == null)
				cb_setVibrate_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVibrate_Z);
			return cb_setVibrate_Z;
		}

		/// <summary>
		/// Routes Java's setVibrate bool to the managed SetVibrate, which is separate from the raw
		/// IsVibrateOn field.
		/// </summary>
		private static void n_SetVibrate_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVibrate (p0);
		}

		/// <summary>
		/// Creates the setVibrateIntensity callback with its int parameter.
		/// </summary>
		private static Delegate GetSetVibrateIntensity_IHandler ()
		{
			if (cb_setVibrateIntensity_I == null)
				cb_setVibrateIntensity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetVibrateIntensity_I);
			return cb_setVibrateIntensity_I;
		}

		/// <summary>
		/// Passes Java's int unchanged to the managed SetVibrateIntensity.
		/// </summary>
		private static void n_SetVibrateIntensity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVibrateIntensity (p0);
		}
		/// <summary>
		/// Delegate for Java calls into SetZoomAnimation.
		/// </summary>
		private static Delegate cb_setZoomAnimation;

		/// <summary>
		/// Creates the setZoomAnimation callback once.
		/// </summary>
		private static Delegate GetSetZoomAnimationHandler ()
		{
			if (cb_setZoomAnimation == null)
				cb_setZoomAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetZoomAnimation);
			return cb_setZoomAnimation;
		}

		/// <summary>
		/// Runs the managed SetZoomAnimation for a call from Java.
		/// </summary>
		private static void n_SetZoomAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoomAnimation ();
		}

		/// <summary>
		/// Method ID of the Java setZoomAnimation.
		/// </summary>
		static IntPtr id_setZoomAnimation;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.zalrolia.appintro']/class[@name='AppIntroBase']/method[@name='setZoomAnimation' and count(parameter)=0]"
		[Register ("setZoomAnimation", "()V", "GetSetZoomAnimationHandler")]
		public virtual void SetZoomAnimation ()
		{
			// Parameterless forward, following the same dispatch rule as the other animation
			// setters.
			if (id_setZoomAnimation == IntPtr.Zero)
				id_setZoomAnimation = JNIEnv.GetMethodID (class_ref, "setZoomAnimation", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setZoomAnimation);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setZoomAnimation", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Delegate for Java calls into ShowSkipButton.
		/// </summary>
		private static Delegate cb_showSkipButton_Z;
		/// <summary>
		/// Method ID of the Java showSkipButton.
		/// </summary>
		static IntPtr id_showSkipButton_Z;

		/// <summary>
		/// Creates the showSkipButton callback with its bool parameter.
		/// </summary>
		private static Delegate GetShowSkipButton_ZHandler ()
		{
			if (cb_showSkipButton_Z == null)
				cb_showSkipButton_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowSkipButton_Z);
			return cb_showSkipButton_Z;
		}

		/// <summary>
		/// Routes Java's showSkipButton to the managed method.
		/// </summary>
		private static void n_ShowSkipButton_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowSkipButton (p0);
		}
		/// <summary>
		/// Delegate for Java calls into ShowStatusBar.
		/// </summary>
		private static Delegate cb_showStatusBar_Z;
		/// <summary>
		/// Method ID of the Java showStatusBar.
		/// </summary>
		static IntPtr id_showStatusBar_Z;

		/// <summary>
		/// Creates the showStatusBar callback once.
		/// </summary>
		private static Delegate GetShowStatusBar_ZHandler ()
		{
			if (cb_showStatusBar_Z == null)
				cb_showStatusBar_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ShowStatusBar_Z);
			return cb_showStatusBar_Z;
		}

		/// <summary>
		/// Routes Java's showStatusBar bool to the managed ShowStatusBar.
		/// </summary>
		private static void n_ShowStatusBar_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Github.Zalrolia.Appintro.AppIntroBase __this = global::Java.Lang.Object.GetObject<global::Com.Github.Zalrolia.Appintro.AppIntroBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowStatusBar (p0);
		}
		/// <summary>
		/// Passes the fragment to Java addSlide; the JValue carries the fragment's Java handle, so
		/// a fragment must already be bound to a Java object to be passed.
		/// </summary>
		[Register ("addSlide", "(Landroid/support/v4/app/Fragment;)V", "GetAddSlide_Landroid_support_v4_app_Fragment_Handler")]
		public virtual void AddSlide (global::Android.Support.V4.App.Fragment p0)
		{
			if (id_addSlide_Landroid_support_v4_app_Fragment_ == IntPtr.Zero)
				id_addSlide_Landroid_support_v4_app_Fragment_ = JNIEnv.GetMethodID (class_ref, "addSlide", "(Landroid/support/v4/app/Fragment;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addSlide_Landroid_support_v4_app_Fragment_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addSlide", "(Landroid/support/v4/app/Fragment;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards a string array and an int to Java askForPermissions. The array is copied into a
		/// new Java array for the call and copied back afterwards.
		/// </summary>
		[Register ("askForPermissions", "([Ljava/lang/String;I)V", "GetAskForPermissions_arrayLjava_lang_String_IHandler")]
		public virtual void AskForPermissions (string[] p0, int p1)
		{
			if (id_askForPermissions_arrayLjava_lang_String_I == IntPtr.Zero)
				id_askForPermissions_arrayLjava_lang_String_I = JNIEnv.GetMethodID (class_ref, "askForPermissions", "([Ljava/lang/String;I)V");
			// NewArray builds a Java String[] local reference from the managed array before either
			// call branch runs.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_askForPermissions_arrayLjava_lang_String_I, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "askForPermissions", "([Ljava/lang/String;I)V"), new JValue (native_p0), new JValue (p1));
			} finally {
				// Only for a non-null array: copy back any element changes Java made, then delete
				// the local reference to the temporary Java array.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Forwards a Bundle to Java init; a null Bundle is passed as Java null.
		/// </summary>
		[Register ("init", "(Landroid/os/Bundle;)V", "GetInit_Landroid_os_Bundle_Handler")]
		public virtual void Init (global::Android.OS.Bundle p0)
		{
			if (id_init_Landroid_os_Bundle_ == IntPtr.Zero)
				id_init_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/os/Bundle;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_init_Landroid_os_Bundle_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/os/Bundle;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Fragment overload of onDonePressed, dispatched by its own cached ID so it never reaches
		/// the parameterless Java method.
		/// </summary>
		[Register ("onDonePressed", "(Landroid/support/v4/app/Fragment;)V", "GetOnDonePressed_Landroid_support_v4_app_Fragment_Handler")]
		public virtual void OnDonePressed (global::Android.Support.V4.App.Fragment p0)
		{
			if (id_onDonePressed_Landroid_support_v4_app_Fragment_ == IntPtr.Zero)
				id_onDonePressed_Landroid_support_v4_app_Fragment_ = JNIEnv.GetMethodID (class_ref, "onDonePressed", "(Landroid/support/v4/app/Fragment;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDonePressed_Landroid_support_v4_app_Fragment_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDonePressed", "(Landroid/support/v4/app/Fragment;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes its int argument to Java onPageSelected unchanged.
		/// </summary>
		[Register ("onPageSelected", "(I)V", "GetOnPageSelected_IHandler")]
		public virtual void OnPageSelected (int p0)
		{
			if (id_onPageSelected_I == IntPtr.Zero)
				id_onPageSelected_I = JNIEnv.GetMethodID (class_ref, "onPageSelected", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onPageSelected_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPageSelected", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Fragment overload of onSkipPressed, with its own ID separate from the parameterless
		/// overload.
		/// </summary>
		[Register ("onSkipPressed", "(Landroid/support/v4/app/Fragment;)V", "GetOnSkipPressed_Landroid_support_v4_app_Fragment_Handler")]
		public virtual void OnSkipPressed (global::Android.Support.V4.App.Fragment p0)
		{
			if (id_onSkipPressed_Landroid_support_v4_app_Fragment_ == IntPtr.Zero)
				id_onSkipPressed_Landroid_support_v4_app_Fragment_ = JNIEnv.GetMethodID (class_ref, "onSkipPressed", "(Landroid/support/v4/app/Fragment;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onSkipPressed_Landroid_support_v4_app_Fragment_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSkipPressed", "(Landroid/support/v4/app/Fragment;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes both fragments to Java onSlideChanged in order, each as its own JValue.
		/// </summary>
		[Register ("onSlideChanged", "(Landroid/support/v4/app/Fragment;Landroid/support/v4/app/Fragment;)V", "GetOnSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_Handler")]
		public virtual void OnSlideChanged (global::Android.Support.V4.App.Fragment p0, global::Android.Support.V4.App.Fragment p1)
		{
			if (id_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_ == IntPtr.Zero)
				id_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_ = JNIEnv.GetMethodID (class_ref, "onSlideChanged", "(Landroid/support/v4/app/Fragment;Landroid/support/v4/app/Fragment;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onSlideChanged_Landroid_support_v4_app_Fragment_Landroid_support_v4_app_Fragment_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSlideChanged", "(Landroid/support/v4/app/Fragment;Landroid/support/v4/app/Fragment;)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Passes a view and a bool to Java setButtonState; the view goes by its Java handle.
		/// </summary>
		[Register ("setButtonState", "(Landroid/view/View;Z)V", "GetSetButtonState_Landroid_view_View_ZHandler")]
		public virtual void SetButtonState (global::Android.Views.View p0, bool p1)
		{
			if (id_setButtonState_Landroid_view_View_Z == IntPtr.Zero)
				id_setButtonState_Landroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "setButtonState", "(Landroid/view/View;Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setButtonState_Landroid_view_View_Z, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setButtonState", "(Landroid/view/View;Z)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the bool to Java setColorTransitionsEnabled.
		/// </summary>
		[Register ("setColorTransitionsEnabled", "(Z)V", "GetSetColorTransitionsEnabled_ZHandler")]
		public virtual void SetColorTransitionsEnabled (bool p0)
		{
			if (id_setColorTransitionsEnabled_Z == IntPtr.Zero)
				id_setColorTransitionsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setColorTransitionsEnabled", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setColorTransitionsEnabled_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setColorTransitionsEnabled", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes the controller's Java handle to Java setCustomIndicator; the protected
		/// MController field is the raw alternative.
		/// </summary>
		[Register ("setCustomIndicator", "(Lcom/github/zalrolia/appintro/IndicatorController;)V", "GetSetCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_Handler")]
		public virtual void SetCustomIndicator (global::Com.Github.Zalrolia.Appintro.IIndicatorController p0)
		{
			if (id_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_ == IntPtr.Zero)
				id_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_ = JNIEnv.GetMethodID (class_ref, "setCustomIndicator", "(Lcom/github/zalrolia/appintro/IndicatorController;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCustomIndicator_Lcom_github_zalrolia_appintro_IndicatorController_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomIndicator", "(Lcom/github/zalrolia/appintro/IndicatorController;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The JNI signature writes the nested Java type as ViewPager$PageTransformer, the form the
		/// JVM uses for nested class names.
		/// </summary>
		[Register ("setCustomTransformer", "(Landroid/support/v4/view/ViewPager$PageTransformer;)V", "GetSetCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_Handler")]
		public virtual void SetCustomTransformer (global::Android.Support.V4.View.ViewPager.IPageTransformer p0)
		{
			if (id_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_ == IntPtr.Zero)
				id_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_ = JNIEnv.GetMethodID (class_ref, "setCustomTransformer", "(Landroid/support/v4/view/ViewPager$PageTransformer;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCustomTransformer_Landroid_support_v4_view_ViewPager_PageTransformer_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomTransformer", "(Landroid/support/v4/view/ViewPager$PageTransformer;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the bool to Java setGoBackLock.
		/// </summary>
		[Register ("setGoBackLock", "(Z)V", "GetSetGoBackLock_ZHandler")]
		public virtual void SetGoBackLock (bool p0)
		{
			if (id_setGoBackLock_Z == IntPtr.Zero)
				id_setGoBackLock_Z = JNIEnv.GetMethodID (class_ref, "setGoBackLock", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setGoBackLock_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGoBackLock", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// One-bool overload of setImmersiveMode, kept apart from the two-bool one by its "(Z)V"
		/// signature.
		/// </summary>
		[Register ("setImmersiveMode", "(Z)V", "GetSetImmersiveMode_ZHandler")]
		public virtual void SetImmersiveMode (bool p0)
		{
			if (id_setImmersiveMode_Z == IntPtr.Zero)
				id_setImmersiveMode_Z = JNIEnv.GetMethodID (class_ref, "setImmersiveMode", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImmersiveMode_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImmersiveMode", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Two-bool overload; both values go to Java in order as separate JValues.
		/// </summary>
		[Register ("setImmersiveMode", "(ZZ)V", "GetSetImmersiveMode_ZZHandler")]
		public virtual void SetImmersiveMode (bool p0, bool p1)
		{
			if (id_setImmersiveMode_ZZ == IntPtr.Zero)
				id_setImmersiveMode_ZZ = JNIEnv.GetMethodID (class_ref, "setImmersiveMode", "(ZZ)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImmersiveMode_ZZ, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImmersiveMode", "(ZZ)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Passes two ints to Java setIndicatorColor in order, unconverted.
		/// </summary>
		[Register ("setIndicatorColor", "(II)V", "GetSetIndicatorColor_IIHandler")]
		public virtual void SetIndicatorColor (int p0, int p1)
		{
			if (id_setIndicatorColor_II == IntPtr.Zero)
				id_setIndicatorColor_II = JNIEnv.GetMethodID (class_ref, "setIndicatorColor", "(II)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setIndicatorColor_II, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIndicatorColor", "(II)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// Int overload of setNavBarColor, which passes the value as-is.
		/// </summary>
		[Register ("setNavBarColor", "(I)V", "GetSetNavBarColor_IHandler")]
		public virtual void SetNavBarColor (int p0)
		{
			if (id_setNavBarColor_I == IntPtr.Zero)
				id_setNavBarColor_I = JNIEnv.GetMethodID (class_ref, "setNavBarColor", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNavBarColor_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNavBarColor", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// String overload: NewString makes a Java string local reference for the call, and the
		/// finally deletes it once Java returns or throws.
		/// </summary>
		[Register ("setNavBarColor", "(Ljava/lang/String;)V", "GetSetNavBarColor_Ljava_lang_String_Handler")]
		public virtual void SetNavBarColor (string p0)
		{
			if (id_setNavBarColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setNavBarColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setNavBarColor", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNavBarColor_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNavBarColor", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Forwards the bool to Java setNextPageSwipeLock.
		/// </summary>
		[Register ("setNextPageSwipeLock", "(Z)V", "GetSetNextPageSwipeLock_ZHandler")]
		public virtual void SetNextPageSwipeLock (bool p0)
		{
			if (id_setNextPageSwipeLock_Z == IntPtr.Zero)
				id_setNextPageSwipeLock_Z = JNIEnv.GetMethodID (class_ref, "setNextPageSwipeLock", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNextPageSwipeLock_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNextPageSwipeLock", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes the int unchanged to Java setOffScreenPageLimit.
		/// </summary>
		[Register ("setOffScreenPageLimit", "(I)V", "GetSetOffScreenPageLimit_IHandler")]
		public virtual void SetOffScreenPageLimit (int p0)
		{
			if (id_setOffScreenPageLimit_I == IntPtr.Zero)
				id_setOffScreenPageLimit_I = JNIEnv.GetMethodID (class_ref, "setOffScreenPageLimit", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOffScreenPageLimit_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOffScreenPageLimit", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Passes the int unchanged to Java setScrollDurationFactor.
		/// </summary>
		[Register ("setScrollDurationFactor", "(I)V", "GetSetScrollDurationFactor_IHandler")]
		public virtual void SetScrollDurationFactor (int p0)
		{
			if (id_setScrollDurationFactor_I == IntPtr.Zero)
				id_setScrollDurationFactor_I = JNIEnv.GetMethodID (class_ref, "setScrollDurationFactor", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScrollDurationFactor_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScrollDurationFactor", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the bool to Java setSwipeLock.
		/// </summary>
		[Register ("setSwipeLock", "(Z)V", "GetSetSwipeLock_ZHandler")]
		public virtual void SetSwipeLock (bool p0)
		{
			if (id_setSwipeLock_Z == IntPtr.Zero)
				id_setSwipeLock_Z = JNIEnv.GetMethodID (class_ref, "setSwipeLock", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSwipeLock_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSwipeLock", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Calls Java setVibrate, unlike the protected IsVibrateOn, which writes only the field.
		/// </summary>
		[Register ("setVibrate", "(Z)V", "GetSetVibrate_ZHandler")]
		public virtual void SetVibrate (bool p0)
		{
			if (id_setVibrate_Z == IntPtr.Zero)
				id_setVibrate_Z = JNIEnv.GetMethodID (class_ref, "setVibrate", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setVibrate_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVibrate", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Calls Java setVibrateIntensity, unlike the protected VibrateIntensity, which writes only
		/// the field.
		/// </summary>
		[Register ("setVibrateIntensity", "(I)V", "GetSetVibrateIntensity_IHandler")]
		public virtual void SetVibrateIntensity (int p0)
		{
			if (id_setVibrateIntensity_I == IntPtr.Zero)
				id_setVibrateIntensity_I = JNIEnv.GetMethodID (class_ref, "setVibrateIntensity", "(I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setVibrateIntensity_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVibrateIntensity", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Calls Java showSkipButton, which is separate from writing the SkipButtonEnabled field
		/// directly.
		/// </summary>
		[Register ("showSkipButton", "(Z)V", "GetShowSkipButton_ZHandler")]
		public virtual void ShowSkipButton (bool p0)
		{
			if (id_showSkipButton_Z == IntPtr.Zero)
				id_showSkipButton_Z = JNIEnv.GetMethodID (class_ref, "showSkipButton", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showSkipButton_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showSkipButton", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Forwards the bool to Java showStatusBar, the last of the forwarding members, with the
		/// same lookup and dispatch as the rest.
		/// </summary>
		[Register ("showStatusBar", "(Z)V", "GetShowStatusBar_ZHandler")]
		public virtual void ShowStatusBar (bool p0)
		{
			if (id_showStatusBar_Z == IntPtr.Zero)
				id_showStatusBar_Z = JNIEnv.GetMethodID (class_ref, "showStatusBar", "(Z)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showStatusBar_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showStatusBar", "(Z)V"), new JValue (p0));
			} finally {
			}
		}

	}
}

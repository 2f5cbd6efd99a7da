// Stands in for Mono.Android's Android.Animation animators: on the next UI pass an animator starts, takes its end value
// at once and ends, raising its events and telling its listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Host;
using Android.Runtime;

namespace Android.Animation
{
	[Register("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract class Animator : Java.Lang.Object
	{
		internal readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

		/// <summary>
		/// The stub stores this, but Start ignores it; Android waits this long before starting.
		/// </summary>
		public long StartDelay { get; set; }

		public event EventHandler AnimationStart;

		public event EventHandler AnimationEnd;

		/// <summary>
		/// Empty in this stub; Android uses the interpolator to shape each frame's fraction.
		/// </summary>
		public virtual void SetInterpolator(ITimeInterpolator value)
		{
		}

		public virtual void Start() => UiThread.Post(() =>
		{
			AnimationStart?.Invoke(this, EventArgs.Empty);
			listeners.ForEach(l => l.OnAnimationStart(this));
			End();
			AnimationEnd?.Invoke(this, EventArgs.Empty);
			listeners.ForEach(l => l.OnAnimationEnd(this));
		});

		// Takes the end value.
		internal virtual void End()
		{
		}

		[Register("android/animation/Animator$AnimatorListener")]
		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel(Animator animation);

			void OnAnimationEnd(Animator animation);

			void OnAnimationRepeat(Animator animation);

			void OnAnimationStart(Animator animation);
		}
	}

	[Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public class ValueAnimator : Animator
	{
		Java.Lang.Object[] values;

		public ValueAnimator()
		{
		}

		public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Select(v => (Java.Lang.Object)new Java.Lang.Object.Value(v)).ToArray() };

		// The end value of an evaluated animation is its last value, whatever the evaluator.
		public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values) => new ValueAnimator { values = values };

		public Java.Lang.Object AnimatedValue { get; private set; }

		/// <summary>
		/// The stub drops the duration; Android keeps it and throws on a negative one.
		/// </summary>
		public virtual ValueAnimator SetDuration(long duration) => this;

		public event EventHandler<AnimatorUpdateEventArgs> Update;

		internal override void End()
		{
			AnimatedValue = values?.LastOrDefault();
			Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
		}

		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs(ValueAnimator animation)
			{
				Animation = animation;
			}

			public ValueAnimator Animation { get; }
		}
	}

	[Register("android/animation/TypeEvaluator")]
	public interface ITypeEvaluator : IJavaObject
	{
	}

	[Register("android/animation/ArgbEvaluator", DoNotGenerateAcw = true)]
	public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
	{
	}

	[Register("android/animation/TimeInterpolator")]
	public interface ITimeInterpolator : IJavaObject
	{
	}

	[Register("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
	public class LayoutTransition : Java.Lang.Object
	{
		public void SetDuration(long duration)
		{
		}
	}
}

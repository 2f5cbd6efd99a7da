/*
 * Fixed set of analytics event category names; the private constructor means only the static
 * properties produce values. Each access returns a new instance, so two categories with the same
 * text are not reference-equal and can only be compared through Value.
 */
namespace lv.torvovio.android.tracking
{
	public class EventCategory
	{
		string value;

		EventCategory(string value)
		{
			this.value = value;
		}

		public string Value
		{
			get
			{
				return value;
			}
		}

		public static EventCategory Upload
		{
			get
			{
				return new EventCategory("Upload");
			}
		}

		public static EventCategory ItemActions
		{
			get
			{
				return new EventCategory("Item actions");
			}
		}

		public static EventCategory Authentication
		{
			get
			{
				return new EventCategory("Authentication");
			}
		}

		public static EventCategory ListActions
		{
			get
			{
				return new EventCategory("List actions");
			}
		}

		public static EventCategory Settings
		{
			get
			{
				return new EventCategory("Settings");
			}
		}

		public static EventCategory GCM
		{
			get
			{
				return new EventCategory("GCM");
			}
		}

		public static EventCategory Error
		{
			get
			{
				return new EventCategory("Error");
			}
		}

		public override string ToString()
		{
			return Value;
		}
	}
}

/*
 * Converts a millisecond count from 1970-01-01, taken as local time, into a DateTime.
 */
using System;

namespace lv.torvovio.shared {
	public static class Utils {
		public static DateTime FromUnixTime(long unixTime) {
			var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
			return epoch.AddMilliseconds (unixTime);
		}

	}
}

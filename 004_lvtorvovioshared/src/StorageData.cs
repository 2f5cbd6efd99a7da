/*
 * Holds used and total storage in megabytes and formats each amount with a larger unit. A default
 * instance has HasData false, which tells it apart from one built with the constructor.
 */
using System;

namespace lv.torvovio.shared {
	public struct StorageData {

		private float usedMB;
		private int totalMB;
		private bool hasData;

		public StorageData (float usedMB, int totalMB) {
			this.usedMB = usedMB;
			this.totalMB = totalMB;
			this.hasData = true;
		}

		public float UsedMB {
			get {
				return usedMB;
			}
		}

		public int TotalMB {
			get {
				return totalMB;
			}
		}
			
		public string UsedData {
			get {
				var size = usedMB;
				var order = 0;

				// Each pass divides by 1024 and moves up one unit. For example, 2048 MB becomes 2
				// and shows as "2.00 GB"; the "F" format gives two decimals in the current
				// culture.
				while (order <= 3 && size >= 1024) {
					order++;
					size /= 1024;
				}
				String unit = @"MB";
				switch (order) {
				case 1: unit = @"GB"; break;
				case 2: unit = @"TB"; break;
				case 3: unit = @"PB"; break;
				}
				return string.Format("{0} {1}", size.ToString("F"), unit);
			}
		}

		public string TotalData {
			get {
				float size = totalMB;
				var order = 0;

				// Same scaling as UsedData, applied to the integer total after converting it to
				// float.
				while (order <= 3 && size >= 1024) {
					order++;
					size /= 1024;
				}
				String unit = @"MB";
				switch (order) {
				case 1: unit = @"GB"; break;
				case 2: unit = @"TB"; break;
				case 3: unit = @"PB"; break;
				}
				return string.Format("{0} {1}", size.ToString("F"), unit);
			}
		}

		public bool HasData {
			get {
				return hasData;
			}
		}
	}
}

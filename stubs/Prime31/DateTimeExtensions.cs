// Stand-in for Prime31's DateTime helpers: toEpochTime gives the seconds since 1970-01-01 UTC.
using System;

namespace Prime31 {
	public static class DateTimeExtensions {
		public static long toEpochTime(this DateTime self) {
			return (long)(self.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}
	}
}

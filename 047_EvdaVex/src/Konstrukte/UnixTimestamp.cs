/*
 * Converts DateTime values to whole milliseconds or seconds since the Unix epoch, truncated toward
 * zero; the current-time variants pass UtcNow.
 */
using System;

namespace EvdaVex.Konstrukte {
    public class UnixTimestamp
	{
		public UnixTimestamp() { }

		public long GetUnixTimestampInMilliseconds(DateTime dateTime)
		{
			// Subtract ignores DateTime.Kind, so a local time yields a value shifted by the local
			// UTC offset.
			return (long)(dateTime.Subtract(new System.DateTime(
				1970, 1, 1))).TotalMilliseconds;
		}
		public int GetUnixTimestampInSeconds(DateTime dateTime)
		{
			return (int)(dateTime.Subtract(new System.DateTime(
				1970, 1, 1))).TotalSeconds;
		}
		public long GetCurrentUnixTimestampInMilliseconds()
		{
			return this.GetUnixTimestampInMilliseconds(System.DateTime.UtcNow);
		}
		public int GetCurrentUnixTimestampInSeconds()
		{
			return this.GetUnixTimestampInSeconds(System.DateTime.UtcNow);
		}
	}
}

/*
 * Event arguments holding one string, set at construction and read back through Response.
 */
using System;

namespace obmeno.Receiver.GNSS.GNSS_EventArgs
{
	public class GGA_String : EventArgs
	{
		/// <summary>
		/// Readonly, so the string never changes after construction.
		/// </summary>
		readonly string _GGA;

		public GGA_String(string GGA)
		{
			this._GGA = GGA;
		}

		public string Response { get { return _GGA; } }
	}
}

using System;
using System.Diagnostics;

namespace GF.Common.Logging
{
	/// <summary>Where Logger's lines go: the trace listeners, with a time stamp.</summary>
	public static class LogWriter
	{
		public static void Write(string message)
		{
			Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
		}
	}
}

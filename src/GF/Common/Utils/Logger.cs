/*
 * Passes each message unchanged to LogWriter.Write.
 */
using GF.Common.Logging;

namespace GF.Common.Utils
{
	public static class Logger
	{
		public static void Log(string message)
		{
			LogWriter.Write(message);
		}
	}
}

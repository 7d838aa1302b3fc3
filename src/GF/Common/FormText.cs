/*
 * Text keys for the two display modes: pie and summary.
 */
namespace GF.Common
{
	public static class FormText
	{
		public const string pieMode = "pie";
		public const string summaryMode = "summary";
	}
}

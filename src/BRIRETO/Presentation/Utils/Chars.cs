namespace BRIRETO.Presentation.Utils
{
	/// <summary>
	/// Texts used to strip characters from strings.
	/// </summary>
	public static class Chars
	{
		public const string ampersand = "&";
		public const string empty = "";
	}
}

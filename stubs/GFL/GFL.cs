// Stand-in for GFL, the hidden string table of the import messages: it decodes nothing and returns an empty string.
namespace BRIRETO.Localization
{
	public static class GFL
	{
		public static string Resources(string table, int id)
		{
			return string.Empty;
		}
	}
}

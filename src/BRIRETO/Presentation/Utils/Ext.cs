namespace BRIRETO.Presentation.Utils
{
	/// <summary>
	/// Image file extensions offered when a graph is saved.
	/// </summary>
	public static class Ext
	{
		public const string bmp = "bmp";
		public const string png = "png";
		public const string jpg = "jpg";
		public const string gif = "gif";
	}
}

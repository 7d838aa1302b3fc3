// Stand-in for the protection runtime's hidden-string table: it decodes nothing and returns empty strings.
namespace StringResources
{
	internal static class StringLookup
	{
		internal static string GetString(int id) { return ""; }

		internal static string Get(int id) { return ""; }

		internal static string mZNbKsKje(int id) { return ""; }

		internal static object Resolve(object value) { return value; }

		internal static object GetAssemblyLocation(System.Reflection.Assembly assembly) { return assembly.Location; }
	}
}

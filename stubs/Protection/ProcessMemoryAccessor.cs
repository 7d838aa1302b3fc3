// Stand-in for the protection runtime's embedded-string reader: it decodes nothing and returns empty strings.
namespace ProcessMemoryAccess
{
	internal static class ProcessMemoryAccessor
	{
		internal static string ReadEmbeddedString(int offset) { return ""; }
	}
}

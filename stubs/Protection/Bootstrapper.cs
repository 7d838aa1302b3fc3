// Stand-ins for the protection runtime's initialisers: they do nothing.
namespace Core
{
	internal static class Bootstrapper
	{
		internal static void Initialize() { }
	}
}

internal static class ProtectionRuntime
{
	internal static void Initialize() { }
}

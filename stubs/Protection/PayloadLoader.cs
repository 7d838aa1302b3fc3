// Stand-in for the protection runtime's payload check: there is no protected payload to check, so it lets the code run.
namespace App.Payload
{
	internal static class PayloadLoader
	{
		internal static bool TryVerifyPayloadBlock(int block) { return true; }
	}
}

// Stand-in for the protection runtime's host: it keeps the status, days and launches it is told and notifies nobody.
namespace ProtectionHost
{
	internal class SystemInfoProvider
	{
		private static readonly SystemInfoProvider instance = new SystemInfoProvider();

		internal CheckLevel.RequestPayload Status;

		internal int UsedDays;

		internal int LaunchCount;

		internal static SystemInfoProvider Instance() { return instance; }

		internal static object GetInfo() { return instance; }

		internal void SetLicenseStatus(CheckLevel.RequestPayload status) { Status = status; }

		internal void SetUsedDays(int days) { UsedDays = days; }

		internal void SetLaunchCount(int count) { LaunchCount = count; }

		internal ProtectionState.RequestCallback GetNotificationMode() { return ProtectionState.RequestCallback.None; }

		internal object GetState() { return Status; }

		internal void NotifyAsynchronous(object state) { }

		internal void NotifySynchronous(object state) { }
	}
}

namespace CheckLevel
{
	internal enum RequestPayload { None, Valid, Evaluation, Expired }
}

namespace ProtectionState
{
	internal enum RequestCallback { None, Asynchronous, Synchronous }
}

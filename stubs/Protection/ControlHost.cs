// Stand-in for the protection runtime's control host: it keeps the values and requests it is handed and acts on none.
using System.Collections.Generic;

namespace RequestModels
{
	internal class ControlHost
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		internal readonly List<object> Requests = new List<object>();

		internal void Submit(ProtectionState.RequestCallback request) { Requests.Add(request); }

		internal void Submit(CheckLevel.RequestPayload request) { Requests.Add(request); }

		internal void Cancel(CheckLevel.RequestPayload request) { Requests.Remove(request); }

		internal void Reply(CheckLevel.RequestPayload request) { Requests.Add(request); }

		internal ProtectionState.RequestCallback GetCurrentState() { return ProtectionState.RequestCallback.None; }

		internal CheckLevel.RequestPayload GetConfigEntry() { return CheckLevel.RequestPayload.None; }

		internal object GetStatusText() { return ""; }

		internal void SetFlagOne(bool value) { Values["FlagOne"] = value; }

		internal void SetFlagTwo(bool value) { Values["FlagTwo"] = value; }

		internal void SetCount(int value) { Values["Count"] = value; }

		internal void SetLimit(int value) { Values["Limit"] = value; }

		internal void SetEnabled(bool value) { Values["Enabled"] = value; }

		internal void SetTimestamp(System.DateTime value) { Values["Timestamp"] = value; }

		internal void SetVisible(bool value) { Values["Visible"] = value; }

		internal void SetIndex(int value) { Values["Index"] = value; }

		internal void SetDelay(int value) { Values["Delay"] = value; }

		internal void SetAuto(bool value) { Values["Auto"] = value; }

		internal void SetMaxSize(int value) { Values["MaxSize"] = value; }

		internal void SetPriority(int value) { Values["Priority"] = value; }

		internal void SetActive(bool value) { Values["Active"] = value; }

		internal void SetRetryCount(int value) { Values["RetryCount"] = value; }

		internal void SetLogging(bool value) { Values["Logging"] = value; }

		internal void SetBufferSize(int value) { Values["BufferSize"] = value; }

		internal void SetRunning(bool value) { Values["Running"] = value; }

		internal void SetName(string value) { Values["Name"] = value; }

		internal void SetTitle(string value) { Values["Title"] = value; }

		internal void SetChecked(bool value) { Values["Checked"] = value; }

		internal void SetReadOnly(bool value) { Values["ReadOnly"] = value; }

		internal void SetSelected(bool value) { Values["Selected"] = value; }

		internal void SetHidden(bool value) { Values["Hidden"] = value; }

		internal void SetAllowed(bool value) { Values["Allowed"] = value; }

		internal void SetSearchable(bool value) { Values["Searchable"] = value; }

		internal void SetMarked(bool value) { Values["Marked"] = value; }

		internal void SetHeight(int value) { Values["Height"] = value; }

		internal void SetDirty(bool value) { Values["Dirty"] = value; }
	}
}

/*
 * Enforces trial, usage-date and launch-count limits for a component at run time, and carries a
 * SOAP client for an activation service plus small license and key-holder types. Each checker runs
 * as a thread-pool timer callback and takes the shared LicenseLock before touching its
 * LicenseData. It updates one counter or date, then writes the encrypted state to three places: a
 * per-hardware registry subkey, a file beside the target assembly, and a file under
 * CommonApplicationData. Once a limit is crossed, the checker marks the status Expired and
 * notifies the host in the configured mode. Depending on the settings, it then shows a filled-in
 * message, disables the main window and terminates the process, with ReminderTimer as a delayed
 * second termination.
 */
namespace Licensing {
    internal partial class ActivationLicenseProvider : global::System.ComponentModel.LicenseProvider {
        internal partial class ActivationService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
            
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
            public byte[] Activate([global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license) {
                // Runs the operation synchronously. The base64Binary attributes send the license
                // array as base64 text and decode the reply the same way, and the first element of
                // the results array is the returned byte array.
                object[] results = this.Invoke(StringResources.StringLookup.Get(14782), new object[] {
                            license});
                return ((byte[])(results[0]));
            }
            
            public global::System.IAsyncResult BeginActivate(byte[] license, global::System.AsyncCallback callback, object asyncState) {
                // Starts the same call with the Begin/End pattern. The callback and asyncState go
                // straight to BeginInvoke, and the IAsyncResult it returns must be passed to
                // EndActivate.
                return this.BeginInvoke(StringResources.StringLookup.Get(14802), new object[] {
                            license}, callback, asyncState);
            }
            
            public byte[] EndActivate(global::System.IAsyncResult asyncResult) {
                // EndInvoke blocks until the call started by BeginActivate finishes. It rethrows
                // any failure, so the cast below runs only on a completed reply.
                object[] results = this.EndInvoke(asyncResult);
                return ((byte[])(results[0]));
            }
            
            public void ActivateAsync(byte[] license) {
                // Passing null as userState means this call cannot later be singled out by
                // CancelActivateAsync.
                this.ActivateAsyncWithState(license, null);
            }
            
            public void ActivateAsyncWithState(byte[] license, object userState) {
                // The completion delegate is created on first use and reused for every later async
                // call, so all of them go through OnActivateCompleted.
                if ((this.activateCompletedCallback == null)) {
                    this.activateCompletedCallback = new global::System.Threading.SendOrPostCallback(this.OnActivateCompleted);
                }
                // InvokeAsync posts completion through the SendOrPostCallback. userState travels
                // with the call and comes back in the completion arguments.
                this.InvokeAsync(StringResources.StringLookup.Get(14822), new object[] {
                            license}, this.activateCompletedCallback, userState);
            }
            
            private void OnActivateCompleted(object arg) {
                // When no handler is attached, the completion is dropped, including any error it
                // carries.
                if ((this.activateCompletedHandler != null)) {
                    global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Repackages the framework completion arguments (results, error, cancelled
                    // flag, userState) into the typed ActivateCompletedEventArgs, so subscribers
                    // read a byte[] Result.
                    this.activateCompletedHandler(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            public void CancelActivateAsync(object userState) {
                // Cancels only the pending call that was started with this same userState object.
                base.CancelAsync(userState);
            }
        }
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.DesignerCategoryAttribute("code")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
        internal class ActivateCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
            
            /// <summary>
            /// Raw results from the SOAP reply. Element 0 is the activation payload.
            /// </summary>
            private object[] results;
            
            internal ActivateCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public byte[] Result {
                get {
                    // RaiseExceptionIfNecessary throws when the call failed or was cancelled, so
                    // Result is returned only for a successful completion and the cast below never
                    // sees a failed reply.
                    this.RaiseExceptionIfNecessary();
                    return ((byte[])(this.results[0]));
                }
            }
        }
        /// <summary>
        /// Handles expiry once a trial check has already decided the trial is over. Its checkTimer
        /// must be assigned before CheckAndNotify is scheduled.
        /// </summary>
        private class TrialNotifier {
            internal global::System.Threading.Timer checkTimer;
            
            private LicenseSettings settings;
            
            private global::System.Reflection.Assembly assembly;
            
            public TrialNotifier(LicenseSettings settings, global::System.Reflection.Assembly assembly) {
                this.assembly = assembly;
                this.settings = settings;
            }
            
            /// <summary>
            /// The timer disposes itself first, so the notice runs at most once per scheduling. Any
            /// failure in the steps below is swallowed, so this callback never throws.
            /// </summary>
            internal void CheckAndNotify(object timerState) {
                try {
                    // Wrapped in its own try so a null or already disposed timer does not stop the
                    // expiry handling below.
                    this.checkTimer.Dispose();
                }
                catch {
                }
                try {
                    // The status is set before either notification, so the state passed to the
                    // host already reads Expired.
                    ProtectionHost.SystemInfoProvider.Instance().SetLicenseStatus(CheckLevel.RequestPayload.Expired);
                    if ((ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Asynchronous)) {
                        ProtectionHost.SystemInfoProvider.Instance().NotifyAsynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                    }
                    if ((ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Synchronous)) {
                        ProtectionHost.SystemInfoProvider.Instance().NotifySynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                    }
                    if (this.settings.ShowHelpLink) {
                        // Reminder fires first after 90,000 ms (90 s) with a 30,000 ms period.
                        // OnReminderTick disposes it on its first tick, so it acts as a one-shot
                        // forced termination about 90 seconds after the notice, whatever
                        // ShowMessage does in the meantime.
                        ReminderTimer.reminderTimer = new global::System.Threading.Timer(new global::System.Threading.TimerCallback(new ReminderTimer().OnReminderTick), null, 90000, 30000);
                        if (this.settings.ShowProgress) {
                            try {
                                // Passes false for the main window handle.
                                // Process.MainWindowHandle is IntPtr.Zero when the process has no
                                // visible main window, and any exception is ignored.
                                global::Licensing.ActivationLicenseProvider.EnableWindow(global::System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                            }
                            catch {
                            }
                        }
                        string message = this.settings.ExpirationMessage;
                        global::Licensing.ActivationLicenseProvider.ShowMessage(message);
                    }
                    if (this.settings.ShowProgress) {
                        try {
                            // When ShowProgress is set, this runs right after the message step,
                            // independent of ShowHelpLink, and passes 1 as the second argument.
                            global::Licensing.ActivationLicenseProvider.TerminateProcess(global::Licensing.ActivationLicenseProvider.GetCurrentProcess2(), 1);
                        }
                        catch {
                        }
                    }
                }
                catch {
                }
            }
        }
        /// <summary>
        /// Delayed termination shared by every expiry path. The static field holds the most
        /// recently started reminder, so each new assignment replaces the previous reference.
        /// </summary>
        private class ReminderTimer {
            internal static global::System.Threading.Timer reminderTimer;
            
            internal void OnReminderTick(object timerState) {
                // Disposes whatever timer the static field holds at this moment before
                // terminating, so later periodic ticks do not repeat the call.
                reminderTimer.Dispose();
                try {
                    global::Licensing.ActivationLicenseProvider.TerminateProcess(global::Licensing.ActivationLicenseProvider.GetCurrentProcess2(), 1);
                }
                catch {
                }
            }
        }
        /// <summary>
        /// Expires the license once the stored CreatedOn date reaches settings.NextCheckDate. It
        /// shares its counting with the paired DayLimitChecker, so dayChecker must be set before
        /// the first tick.
        /// </summary>
        private class UsageLimitChecker {
            internal System.Threading.Timer timer;
            
            /// <summary>
            /// Number of expiry hits required when EnableCrashReport is set. The branch fires only
            /// when currentCount equals it exactly.
            /// </summary>
            internal int targetCount;

            /// <summary>
            /// Incremented by this checker and also by DayLimitChecker.CheckDays, so both limits
            /// advance the same count.
            /// </summary>
            internal int currentCount;

            internal DayLimitChecker dayChecker;

            private LicenseSettings settings;

            private LicenseData state;

            private System.Type targetType;

            private byte[] keyData = new byte[0];

            private byte[] licenseSalt = new byte[0];

            public UsageLimitChecker(LicenseSettings settings, LicenseData state, System.Type targetType, byte[] keyData, byte[] licenseSalt) {
                this.settings = settings;
                this.state = state;
                this.targetType = targetType;
                this.keyData = keyData;
                this.licenseSalt = licenseSalt;
            }

            internal void CheckUsage(object timerState) {
                string str;
                string str2;
                global::Microsoft.Win32.RegistryKey registryKey;
                global::Microsoft.Win32.RegistryKey registryKey2;
                global::System.IO.FileStream fileStream;
                byte[] bytes;
                object obj;

                // The lock is shared with the other checkers. Timer callbacks can overlap on pool
                // threads, and holding it keeps each update and its three writes together. The
                // matching Exit in finally releases it even when a step throws.
                global::System.Threading.Monitor.Enter(obj = ActivationLicenseProvider.LicenseLock);
                try {
                // CreatedOn only moves forward. If the clock reads earlier than the stored value,
                // nothing is written and the older, later date stays in place for the comparison
                // below.
                if (global::System.DateTime.Compare(global::System.DateTime.Now, this.state.CreatedOn) >= 0) {
                    this.state.CreatedOn = global::System.DateTime.Now;
                    try {
                        str = LicenseConstants.LookupText01;
                        str2 = CachedHardwareId + StringResources.StringLookup.Get(14842);

                        // HKCU is used unless IsLegacyWindows reports true, then HKLM. The same
                        // choice is repeated before every registry call so create and reopen
                        // target the same hive.
                        registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                        if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                            registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                        }
                        // Opened read-only only to test for existence. A missing subkey is
                        // created, then it is reopened writable below, because SetValue needs a
                        // writable handle.
                        registryKey2 = registryKey.OpenSubKey(str + str2, false);
                        if (registryKey2 == null) {
                            registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                            if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                                registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                            }
                            registryKey2 = registryKey.CreateSubKey(str + str2);
                        }
                        registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                        if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                            registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                        }
                        registryKey2 = registryKey.OpenSubKey(str + str2, true);
                        if (registryKey2 != null) {
                            // Stores the encrypted state (keyed by keyData and licenseSalt) as a
                            // string value. A failure anywhere in this block is swallowed, so the
                            // file copies below are still attempted.
                            registryKey2.SetValue(StringResources.StringLookup.Get(14848),
                                this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                            registryKey2.Close();
                        }
                    }
                    catch {
                    }
                    try {
                        // Writes a second copy next to the target type's assembly. This is skipped
                        // when the location is empty or the file no longer exists at that path.
                        string source = StringResources.StringLookup.GetAssemblyLocation(this.targetType.Assembly).ToString();
                        if (source.Length > 0 && global::System.IO.File.Exists(source)) {
                            global::Licensing.ActivationLicenseProvider.WriteAsciiFile(global::System.IO.Path.GetDirectoryName(source), ActivationLicenseProvider.Fingerprint, this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                        }
                    }
                    catch {
                    }
                    try {
                        // FileMode.Create truncates any existing file, so the file always holds
                        // only the latest state. Encoding.Unicode writes UTF-16 little-endian
                        // bytes without a byte-order mark.
                        fileStream = new global::System.IO.FileStream(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.CommonApplicationData) + LicenseConstants.LookupText03 + ActivationLicenseProvider.Fingerprint, global::System.IO.FileMode.Create, global::System.IO.FileAccess.ReadWrite);
                        bytes = global::System.Text.Encoding.Unicode.GetBytes(this.state.SerializeEncrypted(this.keyData, this.licenseSalt));

                        fileStream.Write(bytes, 0, bytes.Length);
                        fileStream.Close();
                    }
                    catch {
                    }
                }
                // Tested on every tick, not only after an update, so once the date is reached each
                // further tick counts another hit.
                if (this.state.CreatedOn >= this.settings.NextCheckDate) {
                    this.dayChecker.shownCount++;
                    this.currentCount++;
                    // With EnableCrashReport, expiry fires only on the tick where currentCount
                    // equals targetCount; for example, with targetCount 3 and a start of 0, the
                    // third hit triggers it. Without it, any positive count triggers it. Hits from
                    // DayLimitChecker also move currentCount toward the target.
                    if ((this.settings.EnableCrashReport && (this.targetCount == this.currentCount)) || (!this.settings.EnableCrashReport && (this.currentCount > 0))) {
                        try {
                            ProtectionHost.SystemInfoProvider.Instance().SetLicenseStatus(CheckLevel.RequestPayload.Expired);
                            if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Asynchronous) {
                                ProtectionHost.SystemInfoProvider.Instance().NotifyAsynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                            }
                            if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Synchronous) {
                                ProtectionHost.SystemInfoProvider.Instance().NotifySynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                            }
                            // Stops further checks by this checker. timer must have been assigned,
                            // otherwise the exception is swallowed by the catch below and the
                            // message and termination steps are skipped.
                            this.timer.Dispose();
                            if (this.settings.AllowTransfer) {
                                string txt = this.settings.SupportUrl;
                                // Fills placeholders in the SupportUrl text with the check date
                                // and the current time, formatted by the current culture's
                                // DateTime.ToString.
                                txt = txt.Replace(LicenseConstants.LookupText17, this.settings.NextCheckDate.ToString());
                                txt = txt.Replace(LicenseConstants.LookupText18, global::System.DateTime.Now.ToString());
                                if (this.settings.ShowProgress) {
                                    ReminderTimer.reminderTimer = new global::System.Threading.Timer(new global::System.Threading.TimerCallback(new ReminderTimer().OnReminderTick), null, 90000, 30000);
                                    try{ global::Licensing.ActivationLicenseProvider.EnableWindow(global::System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);}catch {}
                                }
                                global::Licensing.ActivationLicenseProvider.ShowMessage(txt);
                            }
                            if (this.settings.ShowProgress) {
                                try { global::Licensing.ActivationLicenseProvider.TerminateProcess(global::Licensing.ActivationLicenseProvider.GetCurrentProcess2(), 1); } catch { }
                            }
                        }
                        catch { }
                    }
                }
                }
                finally {
                global::System.Threading.Monitor.Exit(obj);
                }
            }
        }
        /// <summary>
        /// Counts elapsed trial days into state.ProductCode and expires the license once that total
        /// exceeds TrialLengthDays. usageChecker must be set before the first tick.
        /// </summary>
        private class DayLimitChecker {
            internal System.Threading.Timer timer;
            
            private LicenseSettings settings;
            
            private LicenseData state;
            
            internal int targetDays;
            
            /// <summary>
            /// Expiry hit count compared with targetDays. UsageLimitChecker.CheckUsage also
            /// increments it.
            /// </summary>
            internal int shownCount;                        
            
            internal UsageLimitChecker usageChecker;
            
            private System.Type targetType;
            
            private byte[] keyData = new byte[0];
            
            private byte[] licenseSalt = new byte[0];
            
            public DayLimitChecker(LicenseSettings settings, LicenseData state, System.Type targetType, byte[] keyData, byte[] licenseSalt) {
                this.settings = settings;
                this.state = state;
                this.targetType = targetType;
                this.keyData = keyData;
                this.licenseSalt = licenseSalt;
            }
            
            internal void CheckDays(object timerState) {
                int num;
                global::System.DateTime now;
                string str;
                string str2;
                global::Microsoft.Win32.RegistryKey registryKey;
                global::Microsoft.Win32.RegistryKey registryKey2;
                global::System.IO.FileStream fileStream;
                byte[] bytes;
                int num2;
                object obj;

                global::System.Threading.Monitor.Enter(obj = ActivationLicenseProvider.LicenseLock);
                try {
                num = this.state.ProductCode;
                // This holds exactly when the whole-day distance since LastUsageDate is non-zero.
                // Math.Abs means a clock moved backwards still adds days.
                if ((num != (this.state.ProductCode + global::System.Math.Abs(global::System.DateTime.Now.Subtract(this.state.LastUsageDate).Days)))) {
                    // TimeSpan.Days truncates. For example, from LastUsageDate at midnight on day
                    // 1 to 15:00 on day 3 is 2 days 15 hours, so 2 is added.
                    this.state.ProductCode += global::System.Math.Abs(global::System.DateTime.Now.Subtract(this.state.LastUsageDate).Days);

                    // LastUsageDate is stored at today's midnight, not the exact time, so the
                    // leftover hours in the example above count toward the next day instead of
                    // being lost.
                    now = new global::System.DateTime(global::System.DateTime.Now.Year, global::System.DateTime.Now.Month, global::System.DateTime.Now.Day);
                    this.state.LastUsageDate = now;
                    // The host is told the new total before persistence, so it sees the count even
                    // when every write below fails.
                    ProtectionHost.SystemInfoProvider.Instance().SetUsedDays(this.state.ProductCode);
                    try {
                        str = LicenseConstants.LookupText01;
                        str2 = CachedHardwareId + StringResources.StringLookup.Get(14854);
                        
                        registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                        if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                            registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                        }
                        // Same hive choice and open, create and reopen sequence as in CheckUsage,
                        // under a different subkey suffix.
                        registryKey2 = registryKey.OpenSubKey(str + str2, false);
                        if (registryKey2 == null) {
                            registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                            if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                                registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                            }
                            registryKey2 = registryKey.CreateSubKey(str + str2);
                        }
                        registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                        if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                            registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                        }
                        registryKey2 = registryKey.OpenSubKey(str + str2, true);
                        if (registryKey2 != null) {
                            registryKey2.SetValue(StringResources.StringLookup.Get(14860),
                                this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                            registryKey2.Close();
                        }
                    }
                    catch {
                    }
                    try {
                        string source = StringResources.StringLookup.GetAssemblyLocation(this.targetType.Assembly).ToString();
                        if (source.Length > 0 && global::System.IO.File.Exists(source)) {
                            global::Licensing.ActivationLicenseProvider.WriteAsciiFile(global::System.IO.Path.GetDirectoryName(source), ActivationLicenseProvider.Fingerprint, this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                        }
                    }
                    catch {
                    }
                    try {
                        fileStream = new global::System.IO.FileStream(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.CommonApplicationData) + LicenseConstants.LookupText03 + ActivationLicenseProvider.Fingerprint, global::System.IO.FileMode.Create, global::System.IO.FileAccess.ReadWrite);
                        bytes = global::System.Text.Encoding.Unicode.GetBytes(this.state.SerializeEncrypted(this.keyData, this.licenseSalt));

                        fileStream.Write(bytes, 0, bytes.Length);
                        fileStream.Close();
                    }
                    catch {
                    }
                }
                // Strictly greater than TrialLengthDays. With a 30-day trial, the first hit comes
                // when ProductCode reaches 31.
                if (this.state.ProductCode > this.settings.TrialLengthDays) {
                    this.usageChecker.currentCount++;
                    this.shownCount++;
                    // Same rule as in CheckUsage. With EnableCrashReport only the exact hit
                    // targetDays fires, otherwise any positive shownCount does.
                    if ((this.settings.EnableCrashReport && (this.targetDays == this.shownCount)) || (!this.settings.EnableCrashReport && (this.shownCount > 0))) {
                        try {
                            ProtectionHost.SystemInfoProvider.Instance().SetLicenseStatus(CheckLevel.RequestPayload.Expired);
                            if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Asynchronous) {
                                ProtectionHost.SystemInfoProvider.Instance().NotifyAsynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                            }
                            if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Synchronous) {
                                ProtectionHost.SystemInfoProvider.Instance().NotifySynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                            }
                            this.timer.Dispose();
                            if (this.settings.AllowDowngrade) {
                                // Days remaining for the message. Inside this branch ProductCode
                                // already exceeds TrialLengthDays, so the clamp always yields 0.
                                num2 = this.settings.TrialLengthDays - this.state.ProductCode;
                                if (num2 < 0) {
                                    num2 = 0;
                                }
                                // PurchaseUrl is used as a template. Its three placeholders
                                // receive days used, trial length and days remaining.
                                string txt = this.settings.PurchaseUrl;
                                txt = txt.Replace(LicenseConstants.LookupText13, this.state.ProductCode.ToString());
                                txt = txt.Replace(LicenseConstants.LookupText16, this.settings.TrialLengthDays.ToString());
                                txt = txt.Replace(LicenseConstants.LookupText14, num2.ToString());
                                if (this.settings.ShowProgress) {
                                    ReminderTimer.reminderTimer = new global::System.Threading.Timer(new global::System.Threading.TimerCallback(new ReminderTimer().OnReminderTick), null, 90000, 30000);
                                    try{ global::Licensing.ActivationLicenseProvider.EnableWindow(global::System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);}catch {}
                                }
                                global::Licensing.ActivationLicenseProvider.ShowMessage(txt);
                            }
                            if (this.settings.ShowProgress) {
                                try { global::Licensing.ActivationLicenseProvider.TerminateProcess(global::Licensing.ActivationLicenseProvider.GetCurrentProcess2(), 1); } catch { }
                            }
                        }
                        catch { }
                    }
                }
                }
                finally {
                global::System.Threading.Monitor.Exit(obj);
                }
            }
        }
        /// <summary>
        /// Counts one launch per callback into state.EditionCode and expires the license once the
        /// count reaches settings.CacheMinutes.
        /// </summary>
        private class LaunchLimitChecker {
            internal System.Threading.Timer timer;
            
            private LicenseSettings settings;
            
            private LicenseData state;
            
            private System.Type targetType;

            private byte[] keyData = new byte[0];
            
            private byte[] licenseSalt = new byte[0];
            
            public LaunchLimitChecker(LicenseSettings settings, LicenseData state, System.Type targetType, byte[] keyData, byte[] licenseSalt) {
                this.settings = settings;
                this.state = state;
                this.targetType = targetType;
                this.keyData = keyData;
                this.licenseSalt = licenseSalt;
            }
            
            internal void CheckLaunches(object timerState) {
                string str;
                string str2;
                global::Microsoft.Win32.RegistryKey registryKey;
                global::Microsoft.Win32.RegistryKey registryKey2;
                global::System.IO.FileStream fileStream;
                byte[] bytes;
                int num;
                object obj;

                global::System.Threading.Monitor.Enter(obj = ActivationLicenseProvider.LicenseLock);
                try {
                LicenseData state = this.state;
                // The increment happens on every call, before persistence and before the limit
                // test, so the saved state always includes the current launch.
                int num2 = state.EditionCode + 1;
                state.EditionCode = num2;
                // Reports the new count to the host before any write, so the host is updated even
                // if persistence fails.
                ProtectionHost.SystemInfoProvider.Instance().SetLaunchCount(this.state.EditionCode);
                try {
                    str = LicenseConstants.LookupText01;
                    str2 = CachedHardwareId + StringResources.StringLookup.Get(14866);
                    
                    registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                    if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                        registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                    }
                    registryKey2 = registryKey.OpenSubKey(str + str2, false);
                    if (registryKey2 == null) {
                        registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                        if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                            registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                        }
                        registryKey2 = registryKey.CreateSubKey(str + str2);
                    }
                    registryKey = global::Microsoft.Win32.Registry.CurrentUser;
                    if (global::Licensing.ActivationLicenseProvider.IsLegacyWindows()) {
                        registryKey = global::Microsoft.Win32.Registry.LocalMachine;
                    }
                    registryKey2 = registryKey.OpenSubKey(str + str2, true);
                    if (registryKey2 != null) {
                        registryKey2.SetValue(StringResources.StringLookup.Get(14872),
                            this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                        registryKey2.Close();
                    }
                }
                catch {
                }
                try {
                    string source = StringResources.StringLookup.GetAssemblyLocation(this.targetType.Assembly).ToString();
                    if (source.Length > 0 && global::System.IO.File.Exists(source)) {
                        global::Licensing.ActivationLicenseProvider.WriteAsciiFile(global::System.IO.Path.GetDirectoryName(source), ActivationLicenseProvider.Fingerprint, this.state.SerializeEncrypted(this.keyData, this.licenseSalt));
                    }
                }
                catch {
                }
                try {
                    fileStream = new global::System.IO.FileStream(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.CommonApplicationData) + LicenseConstants.LookupText03 + ActivationLicenseProvider.Fingerprint, global::System.IO.FileMode.Create, global::System.IO.FileAccess.ReadWrite);
                    bytes = global::System.Text.Encoding.Unicode.GetBytes(this.state.SerializeEncrypted(this.keyData, this.licenseSalt));

                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }
                catch {
                }
                // Reached or exceeded: with CacheMinutes 30, the call that raises EditionCode from
                // 29 to 30 expires the license, and each later call does too.
                if (this.state.EditionCode >= this.settings.CacheMinutes) {
                        ProtectionHost.SystemInfoProvider.Instance().SetLicenseStatus(CheckLevel.RequestPayload.Expired);
                        if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Asynchronous) {
                            ProtectionHost.SystemInfoProvider.Instance().NotifyAsynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                        }
                        if (ProtectionHost.SystemInfoProvider.Instance().GetNotificationMode() == ProtectionState.RequestCallback.Synchronous) {
                            ProtectionHost.SystemInfoProvider.Instance().NotifySynchronous(ProtectionHost.SystemInfoProvider.Instance().GetState());
                        }
                        this.timer.Dispose();
                        if (this.settings.ShowLicenseInfo) {
                            // Launches remaining for the message. Inside this branch it is at most
                            // 0 and clamped to 0.
                            num = this.settings.CacheMinutes - this.state.EditionCode;
                            if (num < 0) {
                                num = 0;
                            }
                            // ProductPageUrl is the message template. Its placeholders receive
                            // launches used, the limit and launches remaining.
                            string txt = this.settings.ProductPageUrl;
                            txt = txt.Replace(LicenseConstants.LookupText23, this.state.EditionCode.ToString());
                            txt = txt.Replace(LicenseConstants.LookupText24, this.settings.CacheMinutes.ToString());
                            txt = txt.Replace(LicenseConstants.LookupText15, num.ToString());
                            if (this.settings.ShowProgress) {
                                ReminderTimer.reminderTimer = new global::System.Threading.Timer(new global::System.Threading.TimerCallback(new ReminderTimer().OnReminderTick), null, 90000, 30000);
                                try{ global::Licensing.ActivationLicenseProvider.EnableWindow(global::System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);}catch {}
                            }
                            global::Licensing.ActivationLicenseProvider.ShowMessage(txt);
                        }
                        if (this.settings.ShowProgress) {
                            try { global::Licensing.ActivationLicenseProvider.TerminateProcess(global::Licensing.ActivationLicenseProvider.GetCurrentProcess2(), 1); } catch { }
                        }
                    }
                }
                finally {
                global::System.Threading.Monitor.Exit(obj);
                }
            }
        }
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        internal struct ModuleHandle {
            internal object ownerReference;

            internal global::System.IntPtr handleValue;

            public ModuleHandle(object owner, global::System.IntPtr handle) {
                this.ownerReference = owner;
                this.handleValue = handle;
            }
            
            public object Owner {
                get {
                    return this.ownerReference;
                }
            }
            
            public global::System.IntPtr Handle {
                get {
                    return this.handleValue;
                }
            }
            
            /// <summary>
            /// Explicit conversion so the struct can be passed where a raw IntPtr is expected. Only
            /// the handle is returned and the owner is dropped.
            /// </summary>
            public static explicit operator global::System.IntPtr(ModuleHandle moduleHandle) {
                return moduleHandle.handleValue;
            }
            
            public static global::System.IntPtr GetHandle(ModuleHandle moduleHandle) {
                return moduleHandle.handleValue;
            }
        }
        /// <summary>
        /// Marks this class as licensed through ActivationLicenseProvider, so LicenseManager
        /// resolves that provider for it.
        /// </summary>
        [global::System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing.ActivationLicenseProvider))]
        private class LicenseValidator {
            private void ValidateLicense() {
                // LicenseManager.Validate throws LicenseException when no valid license is granted
                // for the given type. Here the type checked is the provider itself, not this
                // class.
                global::System.ComponentModel.LicenseManager.Validate(typeof(ActivationLicenseProvider));
            }
        }
        /// <summary>
        /// Minimal License returned by the provider. It just carries the owner object and the key
        /// string it was built with.
        /// </summary>
        private class ProviderLicense : global::System.ComponentModel.License {
            
            private object owner;
            
            private string keyValue;
            
            public ProviderLicense(object owner, string keyValue) {
                this.owner = owner;
                this.keyValue = keyValue;
            }
            
            /// <summary>
            /// Gets license key granted to the component.
            /// </summary>
            public override string LicenseKey {
                get {
                    return this.keyValue;
                }
            }
            
            /// <summary>
            /// Holds no unmanaged resources, so there is nothing to release.
            /// </summary>
            public override void Dispose() {
            }
        }
        internal partial class RsaKeyProvider : global::System.Security.Cryptography.RSA {
            
            private const int FormatVersionOne = 1;
            
            private const int FormatVersionTwo = 2;
            
            /// <summary>
            /// Static, so every instance shares the same modulus and exponent arrays.
            /// </summary>
            private static byte[] KeyModulus;
            
            private static byte[] KeyExponent;
            
            /// <summary>
            /// Held in bytes, not bits. The default 256 matches what the other constructor stores
            /// for 2048 bits.
            /// </summary>
            private int keySize;
            
            private ActivationLicenseProvider.RsaKeyPart PrimeP;
            
            private ActivationLicenseProvider.RsaKeyPart PrimeQ;
            
            private ActivationLicenseProvider.RsaKeyPart ExponentP;

            private ActivationLicenseProvider.RsaKeyPart ExponentQ;

            private ActivationLicenseProvider.RsaKeyPart Coefficient;
            
            private ActivationLicenseProvider.RsaKeyPart PrivateExponent;
            
            private ActivationLicenseProvider.RsaKeyPart Modulus;
            
            private ActivationLicenseProvider.RsaKeyPart PublicExponent;
            
            public RsaKeyProvider() {
                this.keySize = 256;
            }
            
            public RsaKeyProvider(int keySizeInBits) {
                // Converts bits to bytes by integer division, so 2048 becomes 256 and 1024 becomes
                // 128, and any remainder below 8 bits is dropped.
                this.keySize = (keySizeInBits / 8);
            }          
        }
    }
}

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// This is a collection of static functions, equivalents to native functions.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Gets the common directory where applications should store shared data.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "enforcing no-throw contract")]
        public static string CommonAppDataDirectory
        {
            get
            {
                try
                {
                    // HKLM is read with the process view, so a 32-bit process on a 64-bit system
                    // sees the redirected key.
                    using (RegistryKey installerKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\National Instruments\\Common\\Installer"))
                    if (null != installerKey)
                    {
                        string dir = installerKey.GetValue("NIPUBAPPDATADIR") as string;
                        if (!string.IsNullOrEmpty(dir))
                        {
                            // The installer value wins only when it is a non-empty string. Any
                            // other type, an empty value or an exception falls through to the
                            // system folder.
                            return dir;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // If the key or value doesn't exist, return the default environment variable location
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        /// <summary>
        /// Creates a "Global\" prefixed version of a string.
        /// </summary>
        /// <param name="objectName">name of the object</param>
        /// <returns>"Global\objectName"</returns>
        public static string GlobalPrefix(string objectName)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(objectName, "objectName");
            // For example, "LkClassAds" becomes "Global\LkClassAds", which names the object across
            // all sessions, not per session.
            return @"Global\" + objectName;
        }

        /// <summary>
        /// Creates a named mutex accessible to Everyone
        /// </summary>
        /// <param name="initiallyOwned">Same as constructor of System.Threading.Mutex</param>
        /// <param name="mutexName">Name of the mutex</param>
        /// <returns>A named mutex object accessible to Everyone.</returns>
        public static Mutex CreateAllAccessNamedMutex(bool initiallyOwned, string mutexName)
        {
            bool createdNew;
            return CreateAllAccessNamedMutex(initiallyOwned, mutexName, out createdNew);
        }

        /// <summary>
        /// Creates a named mutex accessible to Everyone
        /// </summary>
        /// <param name="initiallyOwned">Same as constructor of System.Threading.Mutex</param>
        /// <param name="mutexName">Name of the mutex</param>
        /// <param name="createdNew">On success, created new mutex</param>
        /// <returns>A named mutex object accessible to Everyone.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "this fucntion mirrors the constructor to System.Threading.EventWaitHandle")]
        public static Mutex CreateAllAccessNamedMutex(bool initiallyOwned, string mutexName, out bool createdNew)
        {
            // Only null is checked here. An empty name is rejected inside GlobalPrefix.
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(mutexName, "mutexName");

            var securitySettings = new MutexSecurity();
            // The World SID gives every account full control, so services and user sessions can
            // open and release the same mutex.
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            securitySettings.AddAccessRule(new MutexAccessRule(everyone, MutexRights.FullControl, AccessControlType.Allow));
            // If the mutex already exists, the existing object is opened, createdNew is false, and
            // initiallyOwned is not applied.
            return new Mutex(initiallyOwned, GlobalPrefix(mutexName), out createdNew, securitySettings);
        }

        /// <summary>
        /// Creates a named event accessible to Everyone
        /// </summary>
        /// <param name="initialState">Same as the constructor to System.Threading.EventWaitHandle</param>
        /// <param name="mode">Same as the constructor to System.Threading.EventWaitHandle</param>
        /// <param name="eventName">Name of the event</param>
        /// <returns>A named event object accessible to Everyone.</returns>
        public static EventWaitHandle CreateAllAccessNamedEvent(bool initialState, EventResetMode mode, string eventName)
        {
            bool createdNew;
            return CreateAllAccessNamedEvent(initialState, mode, eventName, out createdNew);
        }

        /// <summary>
        /// Creates a named event accessible to Everyone
        /// </summary>
        /// <param name="initialState">Same as the constructor to System.Threading.EventWaitHandle</param>
        /// <param name="mode">Same as the constructor to System.Threading.EventWaitHandle</param>
        /// <param name="eventName">Name of the event</param>
        /// <param name="createdNew">On success, newly created event</param>
        /// <returns>A named event object accessible to Everyone.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#", Justification = "this fucntion mirrors the constructor to System.Threading.EventWaitHandle")]
        public static EventWaitHandle CreateAllAccessNamedEvent(bool initialState, EventResetMode mode, string eventName, out bool createdNew)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(eventName, "eventName");
            DSCArgumentValidation.DSCVerifyIsValidEnumValue(mode, "mode");

            var securitySettings = new EventWaitHandleSecurity();
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // Full control for Everyone lets processes in other accounts set, reset and wait on
            // the event.
            securitySettings.AddAccessRule(new EventWaitHandleAccessRule(everyone, EventWaitHandleRights.FullControl, AccessControlType.Allow));
            // An existing event is opened rather than created, so initialState and mode only take
            // effect when createdNew is true.
            return new EventWaitHandle(initialState, mode, GlobalPrefix(eventName), out createdNew, securitySettings);
        }
    }
}

using System;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// Provides utility methods for working with <see cref="EventWaitHandle"/> objects.
    /// </summary>
    public static class ApplicationSignalEventHandleUtility
    {
        /// <summary>
        /// Opens an existing named system event wait handle or creates the event wait handle if
        /// it doesn't already exist.
        /// </summary>
        /// <param name="name">The application's signal name.</param>
        /// <returns>An <see cref="EventWaitHandle"/> associated with an OS level signal object
        /// with a name and security descriptor that makes the object usable by processes running
        /// under local or domain accounts.</returns>
        public static EventWaitHandle CreateOrGet(string name)
        {
            EventWaitHandle eventWaitHandle = null;
            // A null or empty name yields null rather than an unnamed handle, so callers must
            // check the result.
            if (string.IsNullOrEmpty(name))
            {
                return eventWaitHandle;
            }

            // Opening first lets every process using the same name share one OS event. If another
            // process creates it in between, the named constructor opens that existing event
            // instead.
            if (!EventWaitHandle.TryOpenExisting(name, out eventWaitHandle))
            {
                eventWaitHandle = CreateEventHandle(name);
            }

            return eventWaitHandle;
        }

        private static EventWaitHandle CreateEventHandle(string name)
        {
            var accountName = Environment.UserDomainName + @"\" + Environment.UserName;
            var eventWaitHandleSecurity = new EventWaitHandleSecurity();
            var eventWaitHandleAccessRule = new EventWaitHandleAccessRule(accountName, EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, AccessControlType.Allow);
            eventWaitHandleSecurity.AddAccessRule(eventWaitHandleAccessRule);
            eventWaitHandleAccessRule = new EventWaitHandleAccessRule(accountName, EventWaitHandleRights.ReadPermissions | EventWaitHandleRights.ChangePermissions, AccessControlType.Allow);
            eventWaitHandleSecurity.AddAccessRule(eventWaitHandleAccessRule);

            bool objIsNew;
            // Auto-reset and initially unsignaled: each Set releases a single waiter. The security
            // descriptor applies only when this call creates the event.
            return new EventWaitHandle(false, EventResetMode.AutoReset, name, out objIsNew, eventWaitHandleSecurity);
        }
    }
}

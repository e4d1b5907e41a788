/*
 * Resolves Windows account names and SID strings to WindowsObject values by calling the Win32
 * account lookup functions through NativeMethods. Both public lookups turn their input into a
 * native SID and then share the private GetObjectFromSid, which asks for the account name, domain
 * and type and stores each successful result in a cache keyed by SID string. Only the SID lookup
 * reads the cache; the name lookup always asks the OS but fills the cache for later SID lookups.
 * Native memory is freed in finally blocks, and each buffer is released with the function that
 * matches how it was allocated.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using NationalInstruments.Skyline.SkylineUtilities.Interfaces;

#endregion Using Directives

namespace NationalInstruments.Skyline.SkylineUtilities.WindowsObjects
{
    public class WindowsObjectFactory : IWindowsObjectFactory
    {
        #region Constructors

        public WindowsObjectFactory()
        {
            _cache = new Dictionary<string, WindowsObject>();
        }
        #endregion Constructors

        #region Data Members

        /// <summary>
        /// Keyed by SID string; lookups that fail are never stored, so they are retried on every
        /// call.
        /// </summary>
        readonly Dictionary<string, WindowsObject> _cache;
        #endregion Data Members

        #region Methods

        /// <summary>
        /// Returns null when the name cannot be resolved or its SID cannot be converted, instead of
        /// throwing; only a null name throws.
        /// </summary>
        public WindowsObject GetObjectFromName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            IntPtr psid = IntPtr.Zero;
            IntPtr psidString = IntPtr.Zero;

            try
            {
                NativeMethods.SID_NAME_USE sidType;
                // Starts at 128 characters, but the first lookup call overwrites cbDomain with the
                // size actually needed.
                StringBuilder domain = new StringBuilder(128);
                uint cbDomain = (uint)domain.Capacity;
                uint cbSid = 0;

                // First LookupAccountName call with empty buffers, to get cbSid and cbDomain.
                if (NativeMethods.LookupAccountName(null, name, psid, ref cbSid, domain, ref cbDomain, out sidType) ||
                    Marshal.GetLastWin32Error() != NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                {
                    // The sizing call is expected to fail with ERROR_INSUFFICIENT_BUFFER; success
                    // or any other error, such as an unknown account, means there is nothing to
                    // look up.
                    return null;
                }

                // Allocate pSid and ensure domain buffer has required capacity.
                psid = Marshal.AllocHGlobal(checked((int)cbSid));
                // Raising the capacity lets the second call write the whole domain name into the
                // builder.
                domain.Capacity = checked((int)cbDomain);

                // Second LookupAccountName call to get the information for real.
                if (!NativeMethods.LookupAccountName(null, name, psid, ref cbSid, domain, ref cbDomain, out sidType))
                {
                    return null;
                }

                // Produces the text form of the SID, which is both the cache key and the Sid value
                // of the result.
                if (!NativeMethods.ConvertSidToStringSid(psid, out psidString))
                {
                    return null;
                }

                // Now that we have Sid (win32 format), convert to a string SID format
                string sid = Marshal.PtrToStringUni(psidString);
                // The native SID is passed while still allocated; the finally block below frees it
                // only after the account lookup returns.
                return GetObjectFromSid(sid, psid);
            }
            // This catches errors if the lenght of the account name beyond the Max length of pSid. We do not have control over the name text entered.
            catch (OverflowException) 
            {
                // Raised by the checked casts when a reported buffer size does not fit in an int;
                // the lookup then ends with null.
                return null;
            }

            finally
            {
                // psid came from AllocHGlobal, so FreeHGlobal releases it.
                if (psid != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(psid);
                }

                if (psidString != IntPtr.Zero)
                {
                    // The string from ConvertSidToStringSid is freed with LocalFree, as that Win32
                    // function requires.
                    NativeMethods.LocalFree(psidString);
                }
            }
        }

        /// <summary>
        /// Returns the cached object when present; otherwise an unparsable SID throws
        /// ArgumentException, while a valid SID whose account cannot be found still yields a NotSet
        /// object.
        /// </summary>
        public WindowsObject GetObjectFromSid(string sid)
        {
            if (_cache.TryGetValue(sid, out WindowsObject windowsObject))
            {
                return windowsObject;
            }

            IntPtr psid = IntPtr.Zero;

            try
            {
                // Convert the user SID from binary to a PSID.
                if (!NativeMethods.ConvertStringSidToSid(sid, out psid))
                {
                    // The inner Win32Exception captures the last Win32 error, giving the reason
                    // the conversion failed.
                    throw new ArgumentException("Invalid SID", "sid", new Win32Exception());
                }

                return GetObjectFromSid(sid, psid);
            }
            // This catches errors if the lenght of the account name beyond the Max length of pSid. We do not have control over the name text entered.
            catch (OverflowException) 
            {
                // An overflow while sizing buffers gives back an unresolved NotSet object that
                // keeps the original SID.
                return new WindowsObject(WindowsObjectType.NotSet, null, null, sid);
            }
            finally
            {
                if (psid != IntPtr.Zero)
                {
                    // ConvertStringSidToSid allocates the SID with LocalAlloc, so it is released
                    // with LocalFree, not FreeHGlobal.
                    NativeMethods.LocalFree(psid);
                }
            }
        }

        /// <summary>
        /// Both public lookups end here. It tries LookupAccountSid with 128-character buffers and
        /// retries once at the sizes the OS reports when those are too small.
        /// </summary>
        private WindowsObject GetObjectFromSid(string sid, IntPtr pSid)
        {
            NativeMethods.SID_NAME_USE snu;
            StringBuilder name = new StringBuilder(128);
            StringBuilder domain = new StringBuilder(128);
            uint cchName = (uint)name.Capacity;
            uint cchReferencedDomainName = (uint)domain.Capacity;

            if (!NativeMethods.LookupAccountSid(null, pSid, name, ref cchName, domain, ref cchReferencedDomainName, out snu))
            {
                // Any error other than a too-small buffer ends the lookup with an unresolved
                // NotSet object, and that result is not cached.
                if (Marshal.GetLastWin32Error() != NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                {
                    return new WindowsObject(WindowsObjectType.NotSet, null, null, sid);
                }

                // On the failed call the OS writes the required sizes into these counts, so they
                // become the new capacities.
                name.Capacity = checked((int)cchName);
                domain.Capacity = checked((int)cchReferencedDomainName);

                if (!NativeMethods.LookupAccountSid(null, pSid, name, ref cchName, domain, ref cchReferencedDomainName, out snu))
                {
                    return new WindowsObject(WindowsObjectType.NotSet, null, null, sid);
                }
            }

            WindowsObjectType type;
            // Users map to User, the three group kinds to Group, and every other account kind,
            // such as a computer or domain, to Other.
            switch (snu)
            {
                case NativeMethods.SID_NAME_USE.SidTypeUser:
                    type = WindowsObjectType.User;
                    break;
                case NativeMethods.SID_NAME_USE.SidTypeWellKnownGroup:
                case NativeMethods.SID_NAME_USE.SidTypeAlias:
                case NativeMethods.SID_NAME_USE.SidTypeGroup:
                    type = WindowsObjectType.Group;
                    break;
                default:
                    type = WindowsObjectType.Other;
                    break;
            }

            var windowsObject = new WindowsObject(type, name.ToString(), domain.ToString(), sid);
            // Indexer assignment overwrites any earlier entry for the same SID, so a lookup by
            // name also refreshes the cache.
            _cache[sid] = windowsObject;

            return windowsObject;
        }
        #endregion Methods
    }
}

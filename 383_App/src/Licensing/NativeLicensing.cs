/*
 * Wraps a native license-management library behind static methods that log each call and turn
 * native status codes into plain results. The static constructor loads the library, hashes its
 * file with SHA-1 and checks that hash against a stored RSA signature. Every public method then
 * tests the verification flag and returns a default (null, false, an empty buffer, an empty list
 * or a general-failure result) without touching native code when the check failed. The nested
 * NativeMethods class looks up each export by name on first use and keeps the delegate, and the
 * private marshaling classes mirror the native structures that are read from or passed to those
 * exports.
 */
namespace Licensing
{
    using App.Activation;
    using NationalInstruments.LicenseManagement.Engine;
    using po;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Cryptography;
    using System.Threading;

    /// <summary>
    /// All members are static, and the loaded module handle and verification flag are shared by
    /// every caller for the life of the process.
    /// </summary>
    internal static class NativeLicensing
    {
        /// <summary>
        /// Set once, in the static constructor, from the signature check. It stays false when the
        /// library fails to load or the signature does not match, which turns every public call
        /// into a no-op that returns its default.
        /// </summary>
        private static readonly bool isCoreVerified = false;
        /// <summary>
        /// Maps each server handle to the lock object that EnumerateLicenses takes, so enumerations
        /// on the same handle run one at a time while different handles can proceed in parallel.
        /// Entries are never removed, including in CloseServer.
        /// </summary>
        private static readonly ConcurrentDictionary<IntPtr, object> serverLocks;
        /// <summary>
        /// Module handle used by NativeMethods to resolve every export. It is only usable when
        /// IsInvalid was false at load time.
        /// </summary>
        private static readonly StaticScopedModuleHandle coreModule;

        /// <summary>
        /// Runs once, before the first use of the class. It sets every static field that the public
        /// methods depend on.
        /// </summary>
        static NativeLicensing()
        {
            serverLocks = new ConcurrentDictionary<IntPtr, object>();
            // The lock map is created before the library load, so it exists even when loading or
            // verification fails.
            coreModule = new StaticScopedModuleHandle(IniReader.LoadLibraryEx(LicensePaths.ManagementCoreDllPath(), IntPtr.Zero, 8));
            // When the load fails, verification is skipped entirely and the flag keeps its false
            // initializer.
            if (coreModule.IsInvalid)
            {
                Logger.AssertMessage(ResourceStrings.CoreLoadFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), LicensePaths.ManagementCoreDllPath() });
            }
            else
            {
                // The provider, the hasher and the file stream are each disposed when their block
                // ends, so the library file is not held open after the check.
                using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
                {
                    using (SHA1CryptoServiceProvider hasher = new SHA1CryptoServiceProvider())
                    {
                        using (FileStream content = new FileStream(LicensePaths.ManagementCoreDllPath(), FileMode.Open, FileAccess.Read))
                        {
                            provider.ImportParameters(new RSAParameters { Exponent = new byte[] { 1, 0, 1 }, Modulus = new byte[128] });
                            // The SHA-1 digest of the entire library file is compared with the
                            // stored signature. Any change to a single byte of the file produces a
                            // different digest and leaves the flag false.
                            isCoreVerified = provider.VerifyHash(hasher.ComputeHash(content), null, CoreSignature.GetSignature());
                        }
                    }
                }
                // Success and failure are both logged with the library name and path. Only a
                // failure goes through AssertMessage.
                if (isCoreVerified)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CoreVerifiedMessage(), new object[] { ResourceStrings.CoreLibraryName(), LicensePaths.ManagementCoreDllPath() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CoreVerificationFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), LicensePaths.ManagementCoreDllPath() });
                }
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero when the library is unverified or the native connect call fails, so
        /// callers must check for a zero handle before passing it to the other methods.
        /// </summary>
        public static IntPtr OpenServer(ServerIdentifier server)
        {
            // Starts at zero so that an unverified library yields a zero handle without any native
            // call being made.
            IntPtr handle = IntPtr.Zero;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.ConnectServerFunction(), server });
                // A native status of 0 means success. Any other value, including -3 from
                // NativeMethods when the export cannot be found, is logged as a failed call.
                int num = NativeMethods.ConnectServer(server.Name, server.Port, out handle);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.ConnectServerFunction(), handle });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.ConnectServerFunction(), num });
                }
            }
            return handle;
        }

        /// <summary>
        /// Sends the names to the native server list for the given handle. Failures are only
        /// logged; nothing is reported back to the caller.
        /// </summary>
        public static void RegisterServerNames(IntPtr server, IEnumerable<string> names)
        {
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.SetServerListFunction(), names });
                // Concatenating a one-element array adds a trailing null, which gives the native
                // side a null-terminated list. For example, the names "a" and "b" are passed as
                // "a", "b", null. The names sequence must not be null.
                int num = NativeMethods.SetServerList(server, names.Concat<string>(new string[1]).ToArray<string>());
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.SucceededMessage(), new object[] { ResourceStrings.SetServerListFunction() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.SetServerListFunction(), num });
                }
            }
        }

        /// <summary>
        /// Returns GeneralFailure unless the native call succeeds. The details out value stays null
        /// in that case, so callers should not assume it is set.
        /// </summary>
        public static CheckoutResult Checkout(IntPtr server, string feature, LicensingVersion version, bool option, string parameters, out string details)
        {
            // The default result covers three cases: an unverified library, a nonzero native
            // status, and (after conversion) a result code that cannot be mapped.
            CheckoutResult generalFailure = CheckoutResult.GeneralFailure;
            details = null;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CheckoutCallingMessage(), new object[] { ResourceStrings.CheckoutLicenseFunction(), server, feature, version });
                int resultCode;
                // The version is split into its three short parts, Major, Minor and Tiny, because
                // the native export takes them as separate arguments.
                int num2 = NativeMethods.CheckoutLicense(server, feature, version.Major, version.Minor, version.Tiny, option, parameters, out details, out resultCode);
                if (num2 == 0)
                {
                    // The outcome of the checkout is read only from resultCode; the function's own
                    // return value only says whether the call itself ran.
                    generalFailure = ConvertCheckoutResult(resultCode);
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CheckoutReturnedMessage(), new object[] { ResourceStrings.CheckoutLicenseFunction(), resultCode, generalFailure, details });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.CheckoutLicenseFunction(), num2 });
                }
            }
            return generalFailure;
        }

        /// <summary>
        /// Applies a named option to the server handle. As with the other calls, a failure is
        /// logged and then ignored.
        /// </summary>
        public static void SetOption(IntPtr server, string name, bool enabled, string value)
        {
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingWithArgumentsMessage(), new object[] { ResourceStrings.SetLicenseOptionFunction(), server, name });
                int num = NativeMethods.SetLicenseOption(server, name, enabled, value);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.SucceededMessage(), new object[] { ResourceStrings.SetLicenseOptionFunction() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.SetLicenseOptionFunction(), num });
                }
            }
        }

        /// <summary>
        /// The output buffer always has the same length as the input. For a 16-byte input, 16 bytes
        /// are copied back from the native pointer on success. On failure, or when the native side
        /// returns a null pointer, the caller gets 16 zero bytes. The data array must not be null.
        /// </summary>
        public static byte[] ProcessData(IntPtr server, byte[] data)
        {
            // Allocating the buffer up front ensures the caller gets an array of the input's
            // length even when no native call is made.
            byte[] buffer = new byte[data.Length];
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingWithArgumentsMessage(), new object[] { ResourceStrings.ProcessBufferFunction(), server, data });
                IntPtr ptr;
                // The returned pointer is read but never freed here, so the memory it refers to
                // stays under the native library's control.
                int num = NativeMethods.ProcessBuffer(server, data, out ptr);
                if (num == 0)
                {
                    // A successful call with a null pointer leaves the buffer zero-filled instead
                    // of copying from address zero.
                    if (ptr != IntPtr.Zero)
                    {
                        Marshal.Copy(ptr, buffer, 0, buffer.Length);
                    }
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.ProcessBufferFunction(), buffer });
                }
                else
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.ProcessBufferFunction(), num });
                }
            }
            return buffer;
        }

        /// <summary>
        /// Collects every license the native side reports for one server handle into a list, which
        /// is returned fully built rather than produced lazily. A failure at any stage ends the
        /// enumeration early and returns whatever was gathered up to that point.
        /// </summary>
        public static IEnumerable<LicenseSet2> EnumerateLicenses(IntPtr server, bool refresh, LicenseFileInfo source, IDictionary<LicenseIdentifier, LicenseSet2.ProductFilter> filters, CancellationToken cancellationToken)
        {
            List<LicenseSet2> list = new List<LicenseSet2>();
            // GetOrAdd always allocates a new object, but only the first one stored for a handle
            // is kept, so all callers on that handle lock the same instance. The lock is released
            // even when cancellation throws.
            lock (serverLocks.GetOrAdd(server, new object()))
            {
                if (isCoreVerified)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.EnumerationStartMessage(), new object[] { server });
                    // This native call must succeed before the query loop starts. If it fails, the
                    // method returns an empty list.
                    int num = NativeMethods.DisconnectServer(server);
                    if (num == 0)
                    {
                        bool available;
                        // Each pass asks whether another license is available and, if so, reads
                        // it. The loop ends as soon as the answer is false or a native call fails.
                        do
                        {
                            // Cancellation is checked once per license, before the next query. It
                            // throws OperationCanceledException, and the licenses gathered so far
                            // are discarded.
                            cancellationToken.ThrowIfCancellationRequested();
                            Logger.Write(Logger.Category.CoreInterface, ResourceStrings.QueryLicenseCallingMessage(), new object[] { server, refresh });
                            // The refresh flag is passed unchanged on every iteration, not only on
                            // the first query.
                            num = NativeMethods.QueryLicenseAvailable(server, refresh, out available);
                            if (num != 0)
                            {
                                Logger.AssertMessage(ResourceStrings.QueryLicenseFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), num });
                                available = false;
                                // In a do-while loop, continue jumps straight to the while test.
                                // Because available was just set to false, this exits the loop.
                                continue;
                            }
                            Logger.Write(Logger.Category.CoreInterface, ResourceStrings.QueryLicenseReturnedMessage(), new object[] { available });
                            if (available)
                            {
                                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.GetLicenseInfoCallingMessage(), new object[] { server });
                                IntPtr infoPointer;
                                IntPtr componentsPointer;
                                IntPtr propertiesPointer;
                                num = NativeMethods.GetLicenseInfo(server, out infoPointer, out componentsPointer, out propertiesPointer);
                                if (num != 0)
                                {
                                    Logger.AssertMessage(ResourceStrings.GetLicenseInfoFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), num });
                                    available = false;
                                    // Ends the loop the same way after GetLicenseInfo fails, so
                                    // the license that was reported as available is skipped and
                                    // the enumeration stops.
                                    continue;
                                }
                                // The info pointer is assumed to be non-null whenever
                                // GetLicenseInfo returns 0. The component and property pointers,
                                // by contrast, are checked for zero inside ReadPointerArray.
                                NativeLicenseInfo info = (NativeLicenseInfo) Marshal.PtrToStructure(infoPointer, typeof(NativeLicenseInfo));
                                // 100 is only the list's starting capacity. ReadPointerArray adds
                                // as many entries as the native array holds.
                                List<NativeComponentInfo> components = ReadPointerArray(new List<NativeComponentInfo>(100), componentsPointer);
                                List<NativeStringPair> properties = ReadPointerArray(new List<NativeStringPair>(), propertiesPointer);
                                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.LicenseInfoMessage(), new object[] { info, components, properties });
                                // Builds the managed license from the marshaled fields, parsing
                                // the Location field as a date. The filter passed in is the one
                                // looked up by feature and version. The component and property
                                // sequences are LINQ projections over the local lists.
                                LicenseSet2 licenseSet = new LicenseSet2(info.Feature, info.Version, info.Model, FormatExtensions.ParseDate(info.Location), info.Flags, info.Vendor, info.Owner, from component in components select new Component(component.ComponentName, component.Version, false), source, from property in properties select new LicenseProperty(property.Key, property.Value), filters.GetValueOrNull<LicenseIdentifier, LicenseSet2.ProductFilter>(new LicenseIdentifier(info.Feature, info.Version)));
                                list.Add(licenseSet);
                            }
                        }
                        while (available);
                    }
                    else
                    {
                        Logger.AssertMessage(ResourceStrings.EnumerationStartFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), num });
                    }
                }
            }
            // When the library is unverified, the list is returned empty without the native side
            // being called.
            return list;
        }

        /// <summary>
        /// Releases the native handle. The handle's entry in serverLocks is left in place.
        /// </summary>
        public static void CloseServer(IntPtr server)
        {
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.ReleaseHandleFunction(), server });
                int num = NativeMethods.ReleaseHandle(server);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.SucceededMessage(), new object[] { ResourceStrings.ReleaseHandleFunction() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.ReleaseHandleFunction(), num });
                }
            }
        }

        /// <summary>
        /// Builds the native request from the license's feature, version parts and formatted
        /// component list. It returns null when the library is unverified or the call fails, and
        /// may return an empty string on success.
        /// </summary>
        public static string GetLicenseFile(App.Activation.License license)
        {
            string str = null;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.GetComponentInfoFunction(), license });
                // GetVersion is called three times, once for each part, so it should return the
                // same version on each call.
                int num = NativeMethods.GetComponentInfo(license.GetFeature(), license.GetVersion().Major, license.GetVersion().Minor, license.GetVersion().Tiny, FormatExtensions.FormatComponents(license.GetComponents()), out str);
                if (num == 0)
                {
                    // Only whether the result is empty is logged, never the returned text itself.
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.GetComponentInfoFunction(), string.IsNullOrEmpty(str) ? ResourceStrings.EmptyText() : ResourceStrings.NotEmptyText() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.GetComponentInfoFunction(), num });
                }
            }
            return str;
        }

        /// <summary>
        /// Packs the license into the native structure and asks the library for its string form.
        /// The result is null when the library is unverified or the call fails.
        /// </summary>
        public static string GetLicenseData(App.Activation.License license)
        {
            string str = null;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.GetLicenseStringFunction(), license });
                // Location here is filled by formatting the license's location as a date, which is
                // the reverse of the ParseDate call in EnumerateLicenses. Model is not set, so it
                // keeps its default value.
                NativeLicenseInfo info = new NativeLicenseInfo {
                    Feature = license.GetFeature(),
                    Version = license.GetVersion(),
                    Location = FormatExtensions.FormatDate(license.GetLocation()),
                    Owner = license.GetOwner().GetName(),
                    Vendor = license.GetVendor().GetName(),
                    Flags = license.GetFlags()
                };
                // The expiration date is formatted separately and passed alongside the structure
                // instead of being stored in it.
                int num = NativeMethods.GetLicenseString(info, FormatExtensions.FormatDate(license.GetExpiration()), license.IsEnabled(), out str);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.GetLicenseStringFunction(), string.IsNullOrEmpty(str) ? ResourceStrings.EmptyText() : ResourceStrings.NotEmptyText() });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.GetLicenseStringFunction(), num });
                }
            }
            return str;
        }

        /// <summary>
        /// Always returns a parsed sequence: a null result, whether from an unverified library or a
        /// failed call, is turned into an empty string before parsing.
        /// </summary>
        public static IEnumerable<LicenseKey> ListInstalledProducts()
        {
            string str = null;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingWithoutArgumentsMessage(), new object[] { ResourceStrings.GetInstalledProductsFunction() });
                int num = NativeMethods.GetInstalledProducts(out str);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.GetInstalledProductsFunction(), str });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.GetInstalledProductsFunction(), num });
                }
            }
            // ParseKeys is always called, including with an empty string.
            return LicenseKey.ParseKeys(str ?? string.Empty, false);
        }

        /// <summary>
        /// Reports false when the library is unverified or the native call fails, so false can also
        /// mean that the check could not run.
        /// </summary>
        public static bool IsComponentAvailable(Component component)
        {
            bool flag = false;
            if (isCoreVerified)
            {
                Logger.Write(Logger.Category.CoreInterface, ResourceStrings.CallingMessage(), new object[] { ResourceStrings.CheckComponentFunction(), component });
                int num = NativeMethods.CheckComponent(component.Name, component.Version.Major, component.Version.Minor, component.Version.Tiny, out flag);
                if (num == 0)
                {
                    Logger.Write(Logger.Category.CoreInterface, ResourceStrings.ReturnedMessage(), new object[] { ResourceStrings.CheckComponentFunction(), flag });
                }
                else
                {
                    Logger.AssertMessage(ResourceStrings.CallFailedMessage(), new object[] { ResourceStrings.CoreLibraryName(), ResourceStrings.CheckComponentFunction(), num });
                }
            }
            return flag;
        }

        /// <summary>
        /// Reads a native array of pointers to structures that ends at the first null entry, and
        /// appends one marshaled T for each entry. A null array pointer adds nothing. The same list
        /// is returned so that it can be created and filled in a single expression.
        /// </summary>
        private static List<T> ReadPointerArray<T>(List<T> items, IntPtr pointer)
        {
            if (pointer != IntPtr.Zero)
            {
                // After each step the loop re-reads the pointer slot at the advanced address and
                // stops on the first zero slot.
                for (IntPtr ptr = Marshal.ReadIntPtr(pointer); ptr != IntPtr.Zero; ptr = Marshal.ReadIntPtr(pointer))
                {
                    items.Add((T) Marshal.PtrToStructure(ptr, typeof(T)));
                    // Marshal.SizeOf of an IntPtr is the pointer width. On a 64-bit process the
                    // slots are read at offsets 0, 8, 16 and so on, and an array of three entries
                    // plus its null terminator yields three items.
                    pointer += Marshal.SizeOf(pointer);
                }
            }
            return items;
        }

        /// <summary>
        /// Maps a native result code to the managed enum. A code that ToCheckoutResult does not
        /// recognize is logged and reported as GeneralFailure instead of throwing.
        /// </summary>
        private static CheckoutResult ConvertCheckoutResult(int code)
        {
            CheckoutResult? nullable = code.ToCheckoutResult();
            if (!nullable.HasValue)
            {
                Logger.AssertMessage(ResourceStrings.UnknownCheckoutResultMessage(), new object[] { code });
                return CheckoutResult.GeneralFailure;
            }
            return nullable.Value;
        }

        /// <summary>
        /// Each wrapper resolves its export on first use and caches the delegate in a static field.
        /// While an export cannot be found the field stays null, so every later call tries the
        /// lookup again and returns -3.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        private static class NativeMethods
        {
            /// <summary>
            /// Cached delegates, one for each native export, all resolved from coreModule under the
            /// names supplied by ResourceStrings.
            /// </summary>
            private static ConnectServerProc connectServer;
            private static SetServerListProc setServerList;
            private static CheckoutLicenseProc checkoutLicense;
            private static SetLicenseOptionProc setLicenseOption;
            private static ProcessBufferProc processBuffer;
            private static DisconnectServerProc disconnectServer;
            private static QueryLicenseAvailableProc queryLicenseAvailable;
            private static GetLicenseInfoProc getLicenseInfo;
            private static ReleaseHandleProc releaseHandle;
            private static GetComponentInfoProc getComponentInfo;
            private static GetLicenseStringProc getLicenseString;
            private static GetInstalledProductsProc getInstalledProducts;
            private static CheckComponentProc checkComponent;

            /// <summary>
            /// The out handle is set to zero before the lookup, so it is defined even when -3 is
            /// returned.
            /// </summary>
            public static int ConnectServer(string serverName, int port, out IntPtr handle)
            {
                handle = IntPtr.Zero;
                if (connectServer == null)
                {
                    connectServer = ModuleExports.GetFunction<ConnectServerProc>(NativeLicensing.coreModule, ResourceStrings.ConnectServerFunction());
                }
                // -3 is this class's own status for a missing export. The callers treat it the
                // same way as any other nonzero native failure.
                if (connectServer == null)
                {
                    return -3;
                }
                return connectServer(serverName, port, out handle);
            }

            public static int SetServerList(IntPtr server, string[] names)
            {
                if (setServerList == null)
                {
                    setServerList = ModuleExports.GetFunction<SetServerListProc>(NativeLicensing.coreModule, ResourceStrings.SetServerListFunction());
                }
                if (setServerList == null)
                {
                    return -3;
                }
                return setServerList(server, names);
            }

            /// <summary>
            /// The out values are set to null and -1 first, so callers see defined values even when
            /// the export is missing.
            /// </summary>
            public static int CheckoutLicense(IntPtr server, string feature, short major, short minor, short tiny, [MarshalAs(UnmanagedType.U1)] bool option, string parameters, [MarshalAs(UnmanagedType.LPWStr)] out string details, out int resultCode)
            {
                details = null;
                resultCode = -1;
                if (checkoutLicense == null)
                {
                    checkoutLicense = ModuleExports.GetFunction<CheckoutLicenseProc>(NativeLicensing.coreModule, ResourceStrings.CheckoutLicenseFunction());
                }
                if (checkoutLicense == null)
                {
                    return -3;
                }
                return checkoutLicense(server, feature, major, minor, tiny, option, parameters, out details, out resultCode);
            }

            public static int SetLicenseOption(IntPtr server, string name, [MarshalAs(UnmanagedType.U1)] bool enabled, string value)
            {
                if (setLicenseOption == null)
                {
                    setLicenseOption = ModuleExports.GetFunction<SetLicenseOptionProc>(NativeLicensing.coreModule, ResourceStrings.SetLicenseOptionFunction());
                }
                if (setLicenseOption == null)
                {
                    return -3;
                }
                return setLicenseOption(server, name, enabled, value);
            }

            public static int ProcessBuffer(IntPtr server, byte[] data, out IntPtr output)
            {
                output = IntPtr.Zero;
                if (processBuffer == null)
                {
                    processBuffer = ModuleExports.GetFunction<ProcessBufferProc>(NativeLicensing.coreModule, ResourceStrings.ProcessBufferFunction());
                }
                if (processBuffer == null)
                {
                    return -3;
                }
                return processBuffer(server, data, out output);
            }

            public static int DisconnectServer(IntPtr server)
            {
                if (disconnectServer == null)
                {
                    disconnectServer = ModuleExports.GetFunction<DisconnectServerProc>(NativeLicensing.coreModule, ResourceStrings.DisconnectServerFunction());
                }
                if (disconnectServer == null)
                {
                    return -3;
                }
                return disconnectServer(server);
            }

            /// <summary>
            /// available is set to false before the call, so a missing export reads as "no more
            /// licenses" and also returns a nonzero status.
            /// </summary>
            public static int QueryLicenseAvailable(IntPtr server, [MarshalAs(UnmanagedType.U1)] bool refresh, [MarshalAs(UnmanagedType.U1)] out bool available)
            {
                available = false;
                if (queryLicenseAvailable == null)
                {
                    queryLicenseAvailable = ModuleExports.GetFunction<QueryLicenseAvailableProc>(NativeLicensing.coreModule, ResourceStrings.QueryLicenseAvailableFunction());
                }
                if (queryLicenseAvailable == null)
                {
                    return -3;
                }
                return queryLicenseAvailable(server, refresh, out available);
            }

            public static int GetLicenseInfo(IntPtr server, out IntPtr info, out IntPtr components, out IntPtr properties)
            {
                info = IntPtr.Zero;
                components = IntPtr.Zero;
                properties = IntPtr.Zero;
                if (getLicenseInfo == null)
                {
                    getLicenseInfo = ModuleExports.GetFunction<GetLicenseInfoProc>(NativeLicensing.coreModule, ResourceStrings.GetLicenseInfoFunction());
                }
                if (getLicenseInfo == null)
                {
                    return -3;
                }
                return getLicenseInfo(server, out info, out components, out properties);
            }

            public static int ReleaseHandle(IntPtr server)
            {
                if (releaseHandle == null)
                {
                    releaseHandle = ModuleExports.GetFunction<ReleaseHandleProc>(NativeLicensing.coreModule, ResourceStrings.ReleaseHandleFunction());
                }
                if (releaseHandle == null)
                {
                    return -3;
                }
                return releaseHandle(server);
            }

            public static int GetComponentInfo(string feature, short major, short minor, short tiny, string components, [MarshalAs(UnmanagedType.LPWStr)] out string result)
            {
                result = null;
                if (getComponentInfo == null)
                {
                    getComponentInfo = ModuleExports.GetFunction<GetComponentInfoProc>(NativeLicensing.coreModule, ResourceStrings.GetComponentInfoFunction());
                }
                if (getComponentInfo == null)
                {
                    return -3;
                }
                return getComponentInfo(feature, major, minor, tiny, components, out result);
            }

            public static int GetLicenseString(NativeLicenseInfo info, string expiration, [MarshalAs(UnmanagedType.U1)] bool enabled, [MarshalAs(UnmanagedType.LPWStr)] out string result)
            {
                result = null;
                if (getLicenseString == null)
                {
                    getLicenseString = ModuleExports.GetFunction<GetLicenseStringProc>(NativeLicensing.coreModule, ResourceStrings.GetLicenseStringFunction());
                }
                if (getLicenseString == null)
                {
                    return -3;
                }
                return getLicenseString(info, expiration, enabled, out result);
            }

            public static int GetInstalledProducts([MarshalAs(UnmanagedType.LPWStr)] out string products)
            {
                products = null;
                if (getInstalledProducts == null)
                {
                    getInstalledProducts = ModuleExports.GetFunction<GetInstalledProductsProc>(NativeLicensing.coreModule, ResourceStrings.GetInstalledProductsFunction());
                }
                if (getInstalledProducts == null)
                {
                    return -3;
                }
                return getInstalledProducts(out products);
            }

            public static int CheckComponent(string name, short major, short minor, short tiny, [MarshalAs(UnmanagedType.U1)] out bool available)
            {
                available = false;
                if (checkComponent == null)
                {
                    checkComponent = ModuleExports.GetFunction<CheckComponentProc>(NativeLicensing.coreModule, ResourceStrings.CheckComponentFunction());
                }
                if (checkComponent == null)
                {
                    return -3;
                }
                return checkComponent(name, major, minor, tiny, out available);
            }

            /// <summary>
            /// Every delegate uses the Cdecl calling convention with Unicode strings. U1 marshals a
            /// bool as a single byte, and the order of the parameters must match the native
            /// signatures.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int SetLicenseOptionProc(IntPtr p0, string p1, [MarshalAs(UnmanagedType.U1)] bool p2, string p3);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int DisconnectServerProc(IntPtr p0);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int ProcessBufferProc(IntPtr p0, byte[] p1, out IntPtr p2);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int GetLicenseInfoProc(IntPtr p0, out IntPtr p1, out IntPtr p2, out IntPtr p3);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int QueryLicenseAvailableProc(IntPtr p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] out bool p2);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int GetComponentInfoProc(string p0, short p1, short p2, short p3, string p4, [MarshalAs(UnmanagedType.LPWStr)] out string p5);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int ReleaseHandleProc(IntPtr p0);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int GetInstalledProductsProc([MarshalAs(UnmanagedType.LPWStr)] out string p0);

            /// <summary>
            /// NativeLicenseInfo is a class, so the marshaler passes the native side a pointer to
            /// its laid-out fields rather than a copy of the fields on the stack.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int GetLicenseStringProc(NativeLicenseInfo p0, string p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.LPWStr)] out string p3);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int CheckComponentProc(string p0, short p1, short p2, short p3, [MarshalAs(UnmanagedType.U1)] out bool p4);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int SetServerListProc(IntPtr p0, string[] p1);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int CheckoutLicenseProc(IntPtr p0, string p1, short p2, short p3, short p4, [MarshalAs(UnmanagedType.U1)] bool p5, string p6, [MarshalAs(UnmanagedType.LPWStr)] out string p7, out int p8);

            [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet=CharSet.Unicode, SetLastError=false)]
            private delegate int ConnectServerProc(string p0, int p1, out IntPtr p2);
        }

        /// <summary>
        /// Sequential layout keeps the order of the fields in step with the native structure that
        /// ReadPointerArray reads. Reordering or adding fields would shift every field after the
        /// change.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification="We need public fields for marshaling"), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private class NativeComponentInfo
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string ComponentName;
            /// <summary>
            /// Embedded directly after the string pointer, so its layout is part of this
            /// structure's size.
            /// </summary>
            public LicensingVersion Version;

            public override string ToString()
            {
                return StringUtils.FormatInternal(ResourceStrings.NameVersionFormat(), new object[] { this.ComponentName, this.Version });
            }
        }

        /// <summary>
        /// One key/value entry from the property array filled in by GetLicenseInfo. Both strings
        /// are marshaled as wide-character pointers.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification="We need public fields for marshaling"), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private class NativeStringPair
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Key;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Value;

            public override string ToString()
            {
                return StringUtils.FormatInternal(ResourceStrings.KeyValueFormat(), new object[] { this.Key, this.Value });
            }
        }

        /// <summary>
        /// Used in both directions: it is read from native memory in EnumerateLicenses and passed
        /// to the GetLicenseString export in GetLicenseData. The order of the fields is shared by
        /// both uses.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification="We need public fields for marshaling"), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private class NativeLicenseInfo
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Feature;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Location;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Owner;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Vendor;
            /// <summary>
            /// The integer and version fields come after the four string pointers. Their order is
            /// fixed by the sequential layout.
            /// </summary>
            public int Flags;
            public Model Model;
            public LicensingVersion Version;

            public override string ToString()
            {
                return StringUtils.FormatInternal(ResourceStrings.NameVersionFormat(), new object[] { this.Feature, this.Version });
            }
        }
    }
}

/*
 * Exposes a native license-client library to managed code as static methods, each forwarding to
 * one of two P/Invoke declarations that share an exported entry point but bind to the 32-bit or
 * the 64-bit DLL name. The Is64BitProcess flag picks between them. The static constructor sets
 * that flag and tries to preload the matching DLL, first by bare name and then from a directory
 * read from the registry. Create or Create2 yield a UInt32 client handle that most client calls
 * take, and checkout and lookup calls yield result handles read by the CIxriDexResult calls.
 * Nearly every call returns an int status and delivers its output through retVal.
 */
using System;
using System.Security;
using Microsoft.Win32;
using System.Text;
using System.Runtime.InteropServices;
using NationalInstruments.DallaZo.Internal;
using System.ComponentModel;
using System.Globalization;


namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Wrapper class around ixridexClient.*.dll
    /// We compile one large DLL that exposes all of the necessary wrapper functions from the C++ wrapper
    /// around FlexLM.
    /// </summary>
    [SecurityCritical]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    sealed public class DallaZo
    {

        /// <summary>
        /// Set once by the static constructor and read by every dispatching wrapper below. False
        /// routes a call to the declaration bound to the 32-bit DLL name and true routes it to the
        /// 64-bit one. It is static readonly and the static constructor runs before any member is
        /// first used, so no wrapper can observe it unset. Internal visibility lets other code in
        /// this assembly read the same bitness decision.
        /// </summary>
        internal static readonly bool Is64BitProcess;

        /// <summary>
        /// Name of the registry value, under NIRegistryLocation, whose string data is the directory
        /// used for the fallback load. A missing value, or one that is not a string, becomes null
        /// after the as-cast in the static constructor.
        /// </summary>
        const string IXRIDEXClientPathKey = "ClientPath";
        /// <summary>
        /// Subkey opened beneath HKEY_LOCAL_MACHINE. The doubled backslashes are C# escapes, so the
        /// key path has single separators. On 64-bit Windows, Registry.LocalMachine gives a 32-bit
        /// process the 32-bit registry view, so each process bitness reads its own copy of this
        /// key.
        /// </summary>
        const string NIRegistryLocation = "SOFTWARE\\National Instruments\\License Manager";

        /// <summary>
        /// A private constructor means no code outside the class can create an instance. Every
        /// member is static and is reached through the type name.
        /// </summary>
        private DallaZo()
        {
        }

        /// <summary>
        /// Runs once per application domain, before the first access to any static member, so every
        /// wrapper call comes after the bitness check and the preload attempt. If this constructor
        /// throws, for example from the registry read, the runtime raises a
        /// TypeInitializationException and every later use of the type fails the same way. A failed
        /// LoadLibrary does not throw here; it only leaves the DLL unloaded. If the runtime's own
        /// search for the DLL name also fails, the first P/Invoke call throws DllNotFoundException.
        /// </summary>
        static DallaZo()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. A 32-bit process running
            // on 64-bit Windows therefore gets false and uses the 32-bit DLL name.
            Is64BitProcess = IntPtr.Size == 8;

            // The chosen name is the same string the matching DllImport declarations reference.
            // Once a module with that base name is loaded, the Windows loader hands back that
            // module for later loads by name, so P/Invoke calls bind to the preloaded copy rather
            // than searching again.
            string dll = Is64BitProcess ? LicenseManagerCDll64 : LicenseManagerCDll32;

            // first, try to load without a path. On Windows 7 and others, if the DLL is in the search path,
            // this will work.
            IntPtr dllPointer = Win32.LoadLibrary(dll);

            // A zero handle means the bare-name load found no DLL on the default search path, and
            // only then is the registry consulted. When the first load succeeds, the module stays
            // loaded and the rest of the constructor is skipped.
            if (dllPointer == IntPtr.Zero)
            {              
                // open the registry to find the path to the LicenseManager dll
                String fullPath = String.Empty;              
                // OpenSubKey with a single argument opens the key read-only and returns null when
                // the key does not exist. The using block disposes the RegistryKey on exit,
                // including when GetValue throws.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NIRegistryLocation))
                {
                    // A missing key skips both the path lookup and the SetDllDirectory call,
                    // leaving fullPath at its initial value for the load that follows the block.
                    if (key != null)
                    {
                        // GetValue returns null for an absent value, and the as-cast also yields
                        // null for non-string data such as a DWORD. EnsureTrailingBackslash hands
                        // null straight back. A present value gets a trailing backslash appended
                        // if it lacks one.
                        fullPath = EnsureTrailingBackslash(key.GetValue(IXRIDEXClientPathKey) as string);
                        // Only a non-null directory reaches SetDllDirectory and is combined with
                        // the DLL name. SetDllDirectory adds that directory to the loader's search
                        // order, so libraries the client DLL depends on in the same folder can
                        // resolve during the full-path load. The later SetDllDirectory(null)
                        // restores the default search order, whether or not that load succeeded,
                        // so other loads in the process are unaffected.
                        if (fullPath != null)
                        {
                            // set the DLL directory to the install directory
                            Win32.SetDllDirectory(fullPath);
                            
                            
                            // make the new path to the license manager dll
                            fullPath = String.Format(CultureInfo.CurrentCulture, "{0}\\{1}", fullPath, dll);
                        }
                    }
                }
                
                // Then, try to load the DLL from the install directory
                Win32.LoadLibrary(fullPath);

                // reset the dll directory
                Win32.SetDllDirectory(null);
            }
        }

        /// <summary>
        /// Returns the path ending in a backslash: "dir" becomes "dir\" and "dir\" comes back
        /// unchanged. Only the last character is inspected. A path ending in a forward slash still
        /// gets a backslash added, and a lone "\" is returned as it is.
        /// </summary>
        static String EnsureTrailingBackslash(string path)
        {
            // Null and empty input come back untouched. This keeps null visible to the caller's
            // null check and keeps the index below from running on a zero-length string.
            if (path == null || path.Length == 0) return path;
            
            // The guard above ensures Length is at least 1, so Length-1 is a valid index; for "a"
            // it reads index 0.
            if (path[path.Length-1] == '\\')
            {
                return path;
            }

            // Concatenation builds a new string; the argument itself is never altered, since .NET
            // strings are immutable.
            return path + "\\";
        }

        // @nolocdv - no locdv because these are unmanaged function calls

        // CIxriDexClient_IsBlockedGuest -- attribute can be null
        // returns: error.
        // SHADOWED
        const string LicenseManagerCDll32 = "ixridexClient.dll";
        /// <summary>
        /// Both DLL names are const because DllImport takes them as attribute arguments, which must
        /// be compile-time constants. They carry no directory, so the loader resolves them either
        /// to a module already loaded under that name, as the static constructor arranges, or
        /// through its normal search order.
        /// </summary>
        const string LicenseManagerCDll64 = "ixridexClient64.dll";
        /// <summary>
        /// Every import in this class follows one pattern. CharSet.Ansi marshals string and
        /// StringBuilder arguments as 8-bit text in the system ANSI code page. Cdecl makes the
        /// caller clear the stack. EntryPoint names the export, so the 32 and 64 suffixes exist
        /// only on the managed side. A bool, by value or by ref, is marshaled by default as a
        /// 4-byte Win32 BOOL with 0 meaning false.
        /// </summary>
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsBlockedGuest", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_IsBlockedGuest32(int attribute,ref bool retVal);
        /// <summary>
        /// Same export, bound to the 64-bit DLL name. Both declarations are needed because an
        /// import's library name is fixed at compile time. The runtime resolves an import only when
        /// it is first called, so the DLL of the unused bitness is never touched.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsBlockedGuest", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_IsBlockedGuest64(int attribute, ref bool retVal);
        /// <summary>
        /// Forwards attribute and retVal unchanged and returns the native status as is. Since
        /// attribute is an int, the note's null corresponds to passing 0. retVal is ref, so the
        /// caller must assign it before the call. Its value is visible to the native side, and
        /// whatever the native side stores comes back in the same variable.
        /// </summary>
        static public int CIxriDexClient_IsBlockedGuest(int attribute, ref bool retVal)
        {
            // Branches on the flag fixed in the static constructor. Every public wrapper below
            // repeats this two-way test, so adding a native function means adding both
            // declarations and this dispatch, with identical parameter lists on each side.
            if (!Is64BitProcess)
            {
                // Taken in a 32-bit process. The ref bool crosses as a pointer to a 4-byte BOOL,
                // and the result is copied back into the caller's bool.
                return CIxriDexClient_IsBlockedGuest32(attribute, ref retVal);
            }
            else
            {
                // Taken in a 64-bit process. The managed signature is the same as the 32-bit one,
                // because int and bool have the same marshaled size on both bitnesses.
                return CIxriDexClient_IsBlockedGuest64(attribute, ref retVal);
            }
        }


        // CIxriDexClient_IsBlockedGuest2 -- attribute must be set to NULL
        // returns: error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsBlockedGuest2", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_IsBlockedGuest2_32(bool showUI,int attribute,
            ref bool retVal);

        /// <summary>
        /// showUI leads the argument list on both declarations and, like every bool here, is passed
        /// by value as a 4-byte BOOL.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsBlockedGuest2", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_IsBlockedGuest2_64(bool showUI, int attribute,
            ref bool retVal);

        /// <summary>
        /// Differs from CIxriDexClient_IsBlockedGuest only by the leading showUI flag. The same ref
        /// retVal round trip applies, so retVal keeps its prior value if the native side writes
        /// nothing.
        /// </summary>
        static public int CIxriDexClient_IsBlockedGuest2(bool showUI,int attribute,
            ref bool retVal)
        {
            // Same bitness dispatch; argument order must match the import exactly, since P/Invoke
            // maps arguments by position and not by name.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_IsBlockedGuest2_32(showUI, attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_IsBlockedGuest2_64(showUI, attribute, ref retVal);
            }
        }


        // CIxriDexClient_GetSerialNumbers -- must be a NULL for attributes field
        // returns: error status (last received serial number set locally and on server)
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetSerialNumbers", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_GetSerialNumbers32(out String serialNumber,out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, int attribute, ref int retVal);

        /// <summary>
        /// Three out string parameters come before the enum and int outputs; the order here must
        /// line up with the native export's parameter list.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetSerialNumbers", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_GetSerialNumbers64(out String serialNumber, out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, int attribute, ref int retVal);

        /// <summary>
        /// The three out strings receive native ANSI strings, which the interop marshaler converts
        /// to managed strings and then frees with CoTaskMemFree. activationType is an out enum
        /// marshaled as its underlying integral type. retVal is ref int, so unlike the out
        /// parameters the caller must initialize it.
        /// </summary>
        static public int CIxriDexClient_GetSerialNumbers(out String serialNumber,out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, int attribute, ref int retVal)
        {
            // The out parameters count as assigned on both branches because each one is passed
            // straight through to an out parameter of the chosen import.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_GetSerialNumbers32(out serialNumber, out displayName, out productIdentifier, out activationType, attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_GetSerialNumbers64(out serialNumber, out displayName, out productIdentifier, out activationType, attribute, ref retVal);
            }
        }


        // CIxriDexClient_GetSerialNumbers2 -- must be a NULL for attributes field
        // returns: error status (last received serial number set locally and on server)
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetSerialNumbers2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetSerialNumbers2_32(out String serialNumber,out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, IxriDexTypeDLL.Locale locale, int attribute, ref int retVal);

        /// <summary>
        /// Adds a locale argument between activationType and attribute; the enum is passed by value
        /// as its underlying integer.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetSerialNumbers2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetSerialNumbers2_64(out String serialNumber,out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, IxriDexTypeDLL.Locale locale, int attribute, ref int retVal);

        /// <summary>
        /// Same outputs as CIxriDexClient_GetSerialNumbers, with the caller choosing a locale. The
        /// strings come back through the same marshaler conversion and native buffer release.
        /// </summary>
        static public int CIxriDexClient_GetSerialNumbers2(out String serialNumber,out String displayName,
            out String productIdentifier, out IxriDexTypeDLL.ActivationType activationType, IxriDexTypeDLL.Locale locale, int attribute, ref int retVal)
        {
            // The locale value is forwarded untouched; nothing here checks it against the enum's
            // defined members.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_GetSerialNumbers2_32(out serialNumber, out displayName, out productIdentifier, out activationType, locale, attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_GetSerialNumbers2_64(out serialNumber, out displayName, out productIdentifier, out activationType, locale, attribute, ref retVal);
            }
        }


        // CIxriDexClient_LaunchLicenseManager  -- attribute can be null
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_LaunchLicenseManager", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_LaunchLicenseManager32(int attribute, ref bool retVal);

        /// <summary>
        /// Takes no client handle, so it can be called before CIxriDexClient_Create.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_LaunchLicenseManager", CallingConvention = CallingConvention.Cdecl)]
        static private extern int CIxriDexClient_LaunchLicenseManager64(int attribute, ref bool retVal);

        /// <summary>
        /// Only attribute and the ref bool cross the boundary; the int return is the status
        /// described by the note.
        /// </summary>
        static public int CIxriDexClient_LaunchLicenseManager(int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_LaunchLicenseManager32(attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_LaunchLicenseManager64(attribute, ref retVal);
            }
        }


        // CIxriDexClient_GetComputerId  -- attribute can be null
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetComputerId", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetComputerId32(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// StringBuilder with CharSet.Ansi passes a writable ANSI buffer whose contents are
        /// converted back into the builder when the call returns.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetComputerId", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetComputerId64(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// The native side writes text into buffer. bufferSize is forwarded unchanged and is not
        /// compared with buffer.Capacity here, so the caller sizes the StringBuilder to hold at
        /// least bufferSize characters. UIntPtr is pointer-sized on either bitness, which is why
        /// one managed signature serves both DLLs; retVal arrives as the same UIntPtr type.
        /// </summary>
        static public int CIxriDexClient_GetComputerId(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal)
        {
            // Dispatch is identical to the other wrappers. The buffer object is handed over as is,
            // so text written by the native call appears in the caller's StringBuilder afterwards.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_GetComputerId32(buffer, bufferSize, attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_GetComputerId64(buffer, bufferSize, attribute, ref retVal);
            }
        }


        // GetLicenseManagerPath  -- attribute can be null
        // returns: error
        // For use cases where people dont use the install path to launch the license manager externally
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "GetLicenseManagerPath", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetLicenseManagerPath32(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// Same buffer, size and UIntPtr retVal layout as the computer-id import above.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "GetLicenseManagerPath", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetLicenseManagerPath64(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// Follows the CIxriDexClient_GetComputerId buffer protocol: the caller supplies a
        /// StringBuilder and a matching bufferSize, and the text lands in that builder.
        /// </summary>
        static public int GetLicenseManagerPath(StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal)
        {
            if (!Is64BitProcess)
            {
                return GetLicenseManagerPath32(buffer, bufferSize, attribute, ref retVal);
            }
            else
            {
                return GetLicenseManagerPath64(buffer, bufferSize, attribute, ref retVal);
            }
        }


        // GetComponentInfo  -- attribute can be null
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "GetComponentInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetComponentInfo32(string componentName, int majorVersion, int minorVersion,
        int tinyVersion, out string packageIdentifier, out string productName, out string version, out string label, int attribute, ref int retVal);

        /// <summary>
        /// componentName is an input ANSI string; the four out strings come back through the
        /// marshaler's conversion and release, like the serial-number calls.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "GetComponentInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetComponentInfo64(string componentName, int majorVersion, int minorVersion,
        int tinyVersion, out string packageIdentifier, out string productName, out string version, out string label, int attribute, ref int retVal);

        /// <summary>
        /// Looks up component data by name and a three-part version, returning four strings plus a
        /// ref int retVal that needs an initial value from the caller.
        /// </summary>
        static public int GetComponentInfo(string componentName, int majorVersion, int minorVersion,
        int tinyVersion, out string packageIdentifier, out string productName, out string version, out string label, int attribute, ref int retVal)
        {
            // Every argument, including all four out strings, is passed through positionally to
            // the chosen import.
            if (!Is64BitProcess)
            {
                return GetComponentInfo32(componentName, majorVersion, minorVersion, tinyVersion, out packageIdentifier, out productName, out version, out label, attribute, ref retVal);
            }
            else
            {
                return GetComponentInfo64(componentName, majorVersion, minorVersion, tinyVersion, out packageIdentifier, out productName, out version, out label, attribute, ref retVal);
            }
        }


        // Initialize  -- input, output and attribute must be null.  size must be 0
        // It is not necessary to call this function to safely use this DLL. This should only be used to surpress a dialog box.
        // If you call this function before calling any other function in this file, mouse input, incorrect version number, or server error
        // will cause this function to return success if the status is otherwise success for another routine.        
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Initialize32(byte input, UIntPtr inSize, byte output, UIntPtr outSize, int majorVersion, int minorVersion, int tinyVersion, int attribute);

        /// <summary>
        /// input and output are single bytes by value and inSize and outSize are pointer-sized,
        /// matching the native layout on each bitness.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Initialize64(byte input, UIntPtr inSize, byte output, UIntPtr outSize, int majorVersion, int minorVersion, int tinyVersion, int attribute);
        /// <summary>
        /// Returns only the status, with no retVal. To follow the note's null-and-zero rule,
        /// callers pass 0 for input, output and attribute and UIntPtr.Zero for both sizes; the
        /// three version numbers pass through unchanged.
        /// </summary>
        static public int Initialize(byte input, UIntPtr inSize, byte output, UIntPtr outSize, int majorVersion, int minorVersion, int tinyVersion, int attribute)
        {
            // Same dispatch; nothing in the wrapper enforces the zero arguments the note requires.
            if (!Is64BitProcess)
            {
                return Initialize32(input, inSize, output, outSize, majorVersion, minorVersion, tinyVersion, attribute);
            }
            else
            {
                return Initialize64(input, inSize, output, outSize, majorVersion, minorVersion, tinyVersion, attribute);
            }
        }


        // GetDllVersion -- returns: error
        // attirbutes must be null
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "GetDllVersion", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetDllVersion32(ref int majorVersion, ref uint minorVersion, ref uint tinyVersion, int attribute);

        /// <summary>
        /// majorVersion is ref int while minorVersion and tinyVersion are ref uint; the types must
        /// match the native export on both declarations.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "GetDllVersion", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetDllVersion64(ref int majorVersion, ref uint minorVersion, ref uint tinyVersion, int attribute);

        /// <summary>
        /// Reports the loaded DLL's version through three ref parameters, so the caller initializes
        /// all three; each receives whatever the native side writes, and the status is the return
        /// value.
        /// </summary>
        static public int GetDllVersion(ref int majorVersion, ref uint minorVersion, ref uint tinyVersion, int attribute)
        {
            if (!Is64BitProcess)
            {
                return GetDllVersion32(ref majorVersion, ref minorVersion, ref tinyVersion, attribute);
            }
            else
            {
                return GetDllVersion64(ref majorVersion, ref minorVersion, ref tinyVersion, attribute);
            }
        }


        // CIxriDexClient_Create  -- atribute must be set to NULL
        // returns: error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Create", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Create32(bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal);

        /// <summary>
        /// Four bools each cross as a 4-byte BOOL; retVal is out, so the caller need not initialize
        /// it.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Create", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Create64(bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal);

        /// <summary>
        /// On success retVal holds the client handle that the other CIxriDexClient calls take. Release
        /// it with CIxriDexClient_Close.
        /// </summary>
        static public int CIxriDexClient_Create(bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal)
        {
            // Hands the four option flags to the selected DLL. On success retVal holds the client
            // handle. The handle is a plain UInt32 on both bitnesses, so it can be stored and
            // passed to the other client calls without conversion.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_Create32(clockRollbackAllowed, useSentries, enhancedSecurity, disableHeartbeats, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_Create64(clockRollbackAllowed, useSentries, enhancedSecurity, disableHeartbeats, attribute, out retVal);
            }
        }


        // CIxriDexClient_Create2  -- attribute must be set to NULL
        // returns: error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Create2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Create2_32(IxriDexTypeDLL.Locale locale,
            bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal);

        /// <summary>
        /// Locale comes first, ahead of the same four flags as CIxriDexClient_Create.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Create2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Create2_64(IxriDexTypeDLL.Locale locale,
            bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal);

        /// <summary>
        /// Same handle contract as CIxriDexClient_Create, with a caller-chosen locale passed by
        /// value as its underlying integer.
        /// </summary>
        static public int CIxriDexClient_Create2(IxriDexTypeDLL.Locale locale,
            bool clockRollbackAllowed, bool useSentries,
            bool enhancedSecurity, bool disableHeartbeats, int attribute, out UInt32 retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_Create2_32(locale, clockRollbackAllowed, useSentries, enhancedSecurity, disableHeartbeats, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_Create2_64(locale, clockRollbackAllowed, useSentries, enhancedSecurity, disableHeartbeats, attribute, out retVal);
            }
        }


        // CIxriDexClient_Close
        // attribute = null
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Close32(out UInt32 handle, int attribute);

        /// <summary>
        /// handle is declared out, so the native export receives a pointer to the caller's
        /// variable.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Close64(out UInt32 handle, int attribute);

        /// <summary>
        /// Closes a client handle obtained from Create or Create2. Because handle is out, C# asks
        /// the caller for no initial value, and the caller's variable is reassigned by the native
        /// call.
        /// </summary>
        static public int CIxriDexClient_Close(out UInt32 handle, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_Close32(out handle, attribute);
            }
            else
            {
                return CIxriDexClient_Close64(out handle, attribute);
            }
        }

        // CIxriDexClient_ReloadLocalLicenses - Activates any local keycodes.
        // returns error
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ReloadLocalLicenses", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ReloadLocalLicenses32(UInt32 handle, int attribute);

        /// <summary>
        /// handle is passed by value; the call only returns a status.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ReloadLocalLicenses", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ReloadLocalLicenses64(UInt32 handle, int attribute);

        /// <summary>
        /// Asks the client identified by handle to reload licenses stored locally; no output beyond
        /// the status.
        /// </summary>
        static public int CIxriDexClient_ReloadLocalLicenses(UInt32 handle, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ReloadLocalLicenses32(handle, attribute);
            }
            else
            {
                return CIxriDexClient_ReloadLocalLicenses64(handle, attribute);
            }
        }


        // CIxriDexClient_Checkin
        // Attribute must be NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Checkin", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Checkin32(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion, int attribute);

        /// <summary>
        /// featureName travels as an ANSI string together with the three version numbers.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Checkin", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Checkin64(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion, int attribute);

        /// <summary>
        /// Releases a feature identified by name and a three-part version on the given client; the
        /// status is the only result.
        /// </summary>
        static public int CIxriDexClient_Checkin(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_Checkin32(handle, featureName, majorVersion, minorVersion, tinyVersion, attribute);
            }
            else
            {
                return CIxriDexClient_Checkin64(handle, featureName, majorVersion, minorVersion, tinyVersion, attribute);
            }
        }


        // CIxriDexClient_Checkout
        // Attribute field must be NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Checkout", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Checkout32(UInt32 handle, String featureName, int majorVersion, int minorVersion,
        int tinyVersion, bool startDemo, bool anyDemo, int attribute, out UInt32 retVal);

        /// <summary>
        /// startDemo and anyDemo follow the version triple, each as a 4-byte BOOL, before attribute
        /// and the out retVal.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_Checkout", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_Checkout64(UInt32 handle, String featureName, int majorVersion, int minorVersion,
        int tinyVersion, bool startDemo, bool anyDemo, int attribute, out UInt32 retVal);

        /// <summary>
        /// retVal receives a result handle. It can be inspected with the CIxriDexResult functions and
        /// released with CIxriDexResult_Close.
        /// </summary>
        static public int CIxriDexClient_Checkout(UInt32 handle, String featureName, int majorVersion, int minorVersion,
        int tinyVersion, bool startDemo, bool anyDemo, int attribute, out UInt32 retVal)
        {
            // Passes the client handle, feature name, version and the two demo flags through. The
            // result handle written to retVal is what the CIxriDexResult calls inspect.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_Checkout32(handle, featureName, majorVersion, minorVersion, tinyVersion, startDemo, anyDemo, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_Checkout64(handle, featureName, majorVersion, minorVersion, tinyVersion, startDemo, anyDemo, attribute, out retVal);
            }
        }


        // CIxriDexClient_GetLocale
        // It figures out the language (or locale) of the activation shell (used to load resources)
        // Locale return can be NI_LOCALE_DEFAULT
        // status = error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetLocale", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetLocale32(UInt32 handle, int attribute, out IxriDexTypeDLL.Locale retVal);
        /// <summary>
        /// The locale comes back through out, so no initial value is required from the caller.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_GetLocale", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_GetLocale64(UInt32 handle, int attribute, out IxriDexTypeDLL.Locale retVal);
        /// <summary>
        /// Returns the client's locale in retVal; as the note says, it may be the default locale
        /// constant rather than a specific language.
        /// </summary>
        static public int CIxriDexClient_GetLocale(UInt32 handle, int attribute, out IxriDexTypeDLL.Locale retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_GetLocale32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_GetLocale64(handle, attribute, out retVal);
            }
        }


        // CIxriDexClient_SetLocalOnly
        //Status error
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_SetLocalOnly", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_SetLocalOnly32(UInt32 handle, bool localOnly, int attribute);
        /// <summary>
        /// localOnly is a single BOOL by value; the pair of SetLocalOnly and IsLocalOnly share this
        /// client-side setting through the handle.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_SetLocalOnly", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_SetLocalOnly64(UInt32 handle, bool localOnly, int attribute);
        /// <summary>
        /// Sets the flag that CIxriDexClient_IsLocalOnly later reports for the same handle; only
        /// the status comes back.
        /// </summary>
        static public int CIxriDexClient_SetLocalOnly(UInt32 handle, bool localOnly, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_SetLocalOnly32(handle, localOnly, attribute);
            }
            else
            {
                return CIxriDexClient_SetLocalOnly64(handle, localOnly, attribute);
            }
        }


        // CIxriDexClient_IsLocalOnly
        //status = error
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsLocalOnly", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_IsLocalOnly32(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// The getter's result uses ref bool rather than out, unlike most outputs here.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsLocalOnly", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_IsLocalOnly64(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Reads back the flag set by CIxriDexClient_SetLocalOnly. retVal is ref, so the caller
        /// initializes it, and it keeps that value if the native side leaves it untouched.
        /// </summary>
        static public int CIxriDexClient_IsLocalOnly(UInt32 handle, int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_IsLocalOnly32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexClient_IsLocalOnly64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexClient_ActivateFeature
        // atribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFeature", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFeature32(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int attribute, out ActivateStatus retVal);

        /// <summary>
        /// retVal is the ActivateStatus enum declared later in this class and is marshaled as its
        /// int underlying type.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFeature", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFeature64(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Activates one feature by name and version. The int return is the call status, while
        /// retVal carries the activation outcome, such as ActivateSuccess (0) or ActivateCanceled
        /// (2).
        /// </summary>
        static public int CIxriDexClient_ActivateFeature(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateFeature32(handle, featureName, majorVersion, minorVersion, tinyVersion, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateFeature64(handle, featureName, majorVersion, minorVersion, tinyVersion, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateFeature2
        // atribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFeature2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFeature2_32(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int majorDisplayVersion, int minorDisplayVersion, int tinyDisplayVersion, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Adds a three-part display version after the feature version; both triples are plain ints
        /// by value.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFeature2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFeature2_64(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int majorDisplayVersion, int minorDisplayVersion, int tinyDisplayVersion, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Like CIxriDexClient_ActivateFeature but with a separate display version. The two triples
        /// are forwarded in order, so swapping them would go unnoticed by the compiler.
        /// </summary>
        static public int CIxriDexClient_ActivateFeature2(UInt32 handle, String featureName, int majorVersion, int minorVersion, int tinyVersion,
            int majorDisplayVersion, int minorDisplayVersion, int tinyDisplayVersion, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateFeature2_32(handle, featureName, majorVersion, minorVersion, tinyVersion, majorDisplayVersion, minorDisplayVersion, tinyDisplayVersion, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateFeature2_64(handle, featureName, majorVersion, minorVersion, tinyVersion, majorDisplayVersion, minorDisplayVersion, tinyDisplayVersion, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateComponent
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateComponent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateComponent32(UInt32 handle, String component, int majorVersion,
            int minorVersion, int tinyVersion, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// component names the target instead of a feature; the version triple and out
        /// ActivateStatus follow.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateComponent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateComponent64(UInt32 handle, String component, int majorVersion,
            int minorVersion, int tinyVersion, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Activates a component by name and version; the outcome arrives in retVal as an
        /// ActivateStatus.
        /// </summary>
        static public int CIxriDexClient_ActivateComponent(UInt32 handle, String component, int majorVersion,
            int minorVersion, int tinyVersion, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateComponent32(handle, component, majorVersion, minorVersion, tinyVersion, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateComponent64(handle, component, majorVersion, minorVersion, tinyVersion, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateFamily
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFamily", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFamily32(UInt32 handle, String familyId, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// familyId is the only target argument, with no version.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateFamily", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateFamily64(UInt32 handle, String familyId, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Activates by family identifier alone; retVal reports the ActivateStatus outcome.
        /// </summary>
        static public int CIxriDexClient_ActivateFamily(UInt32 handle, String familyId, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateFamily32(handle, familyId, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateFamily64(handle, familyId, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateProduct
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateProduct", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateProduct32(UInt32 handle, String product, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// product is an ANSI string with no version numbers.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateProduct", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateProduct64(UInt32 handle, String product, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Activates a product named by a single string and reports the outcome in retVal.
        /// </summary>
        static public int CIxriDexClient_ActivateProduct(UInt32 handle, String product, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateProduct32(handle, product, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateProduct64(handle, product, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateAll
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateAll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateAll32(UInt32 handle, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Only the handle and attribute go in; the outcome comes back as an ActivateStatus.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateAll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateAll64(UInt32 handle, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Activates without naming any target; the outcome and status come back as for the
        /// single-target calls.
        /// </summary>
        static public int CIxriDexClient_ActivateAll(UInt32 handle, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateAll32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateAll64(handle, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleProductTypes
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleProductTypes", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleProductTypes32(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Arrays marshal as pointers to their first element. String[] becomes an array of ANSI
        /// char pointers, and a null array is passed as a null pointer.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleProductTypes", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleProductTypes64(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);
        /// <summary>
        /// productTypes, names and the three version arrays are parallel: index i of each describes
        /// one target, and size gives how many entries to read. Lengths are not checked here, so
        /// each array must hold at least size elements. For example, two targets need size 2 and
        /// two entries in all five arrays.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleProductTypes(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleProductTypes32(handle, productTypes, names, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleProductTypes64(handle, productTypes, names, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleProductTypes2
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleProductTypes2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleProductTypes2_32(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Adds three display-version arrays to the parallel set; all of them are read with the
        /// same size.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleProductTypes2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleProductTypes2_64(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Eight parallel arrays indexed together, with size as the count. The display arrays sit
        /// after the version arrays in the same order as the single-feature ActivateFeature2.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleProductTypes2(UInt32 handle, IxriDexTypeDLL.ActivationType[] productTypes,
            String[] names, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleProductTypes2_32(handle, productTypes, names, majorVersions, minorVersions, tinyVersions, majorDisplayVersions, minorDisplayVersions, tinyDisplayVersions, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleProductTypes2_64(handle, productTypes, names, majorVersions, minorVersions, tinyVersions, majorDisplayVersions, minorDisplayVersions, tinyDisplayVersions, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleFeatures
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeatures", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeatures32(UInt32 handle,
            String[] featureNames, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// featureNames and the three version arrays are parallel, with size as their shared count.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeatures", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeatures64(UInt32 handle,
            String[] featureNames, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Activates several features in one call. Each featureNames[i] goes with majorVersions[i],
        /// minorVersions[i] and tinyVersions[i], and a single ActivateStatus covers the batch.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleFeatures(UInt32 handle,
            String[] featureNames, int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleFeatures32(handle, featureNames, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleFeatures64(handle, featureNames, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleFeatures2
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeatures2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeatures2_32(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Six int arrays follow featureNames, versions first and display versions second.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeatures2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeatures2_64(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Multi-feature form of CIxriDexClient_ActivateFeature2; every array must provide at least
        /// size entries.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleFeatures2(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int[] majorDisplayVersions, int[] minorDisplayVersions, int[] tinyDisplayVersions, int size, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleFeatures2_32(handle, featureNames, majorVersions, minorVersions, tinyVersions, majorDisplayVersions, minorDisplayVersions, tinyDisplayVersions, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleFeatures2_64(handle, featureNames, majorVersions, minorVersions, tinyVersions, majorDisplayVersions, minorDisplayVersions, tinyDisplayVersions, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleComponents
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleComponents", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleComponents32(UInt32 handle, String[] components,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// components and its three version arrays are parallel and read up to size.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleComponents", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleComponents64(UInt32 handle, String[] components,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal);

        /// <summary>
        /// Activates several components at once; the parallel-array rule and size count match the
        /// feature variant.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleComponents(UInt32 handle, String[] components,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, int size, int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleComponents32(handle, components, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleComponents64(handle, components, majorVersions, minorVersions, tinyVersions, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleFamilies
        // attribute = NULL
        // returns: error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFamilies", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFamilies32(UInt32 handle, String[] familyIds, int size,
            int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Only familyIds and its count describe the targets.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFamilies", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFamilies64(UInt32 handle, String[] familyIds, int size,
            int attribute, out ActivateStatus retVal);
        /// <summary>
        /// Activates several families listed in familyIds; size is how many identifiers the native
        /// side reads.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleFamilies(UInt32 handle, String[] familyIds, int size,
            int attribute, out ActivateStatus retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleFamilies32(handle, familyIds, size, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleFamilies64(handle, familyIds, size, attribute, out retVal);
            }
        }


        // CIxriDexClient_ActivateMultipleFeaturesSilent
        //Activates a list of multiple features without opening up dialogs.
        // feature_names/versions are corresponding lists.  count is how many items in each array.
        // The full array with the success or failure of each activation is stored in returned_success_array, but can be NULL if not needed.
        // There are several places to abort the function on the first failure(s), such as network error, reaching the count, etc.
        // If abort_signal is set to true by the function, function has decided to abort due to an error, such as a network failure.
        // If there are only a few features to activate, it is more efficient to send them all up at once. After more than
        // about 20 features, it is more efficient to activate them individually.
        // Returns MultipleActivationResult status.  Call CIxriDexClient_GetLastDetailedError for more information.  This will never yield a file not present error.
        // deprecated
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeaturesSilent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeaturesSilent32(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, String[] serialNumbers, int count, bool registerUserInformation, bool sendEmailConfirmation, out SingleActivationResult returnedSuccessArray,
            out bool abortSignal, int attribute, out MultipleActivationResult retVal);
        /// <summary>
        /// abortSignal is an out BOOL and retVal a MultipleActivationResult, both written by the
        /// native side.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_ActivateMultipleFeaturesSilent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_ActivateMultipleFeaturesSilent64(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, String[] serialNumbers, int count, bool registerUserInformation, bool sendEmailConfirmation, out SingleActivationResult returnedSuccessArray,
            out bool abortSignal, int attribute, out MultipleActivationResult retVal);
        /// <summary>
        /// Passes featureNames, the version arrays and serialNumbers as parallel inputs with count
        /// entries, plus two BOOL options. The int return is the call status. retVal carries a
        /// MultipleActivationResult such as MultipleActivationFailureNetwork (2), and abortSignal
        /// reports whether the native side stopped early.
        /// </summary>
        static public int CIxriDexClient_ActivateMultipleFeaturesSilent(UInt32 handle, String[] featureNames,
            int[] majorVersions, int[] minorVersions, int[] tinyVersions, String[] serialNumbers, int count, bool registerUserInformation, bool sendEmailConfirmation, out SingleActivationResult returnedSuccessArray,
            out bool abortSignal, int attribute, out MultipleActivationResult retVal)
        {
            // Every output here is out, so the caller passes variables without assigning them
            // first.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_ActivateMultipleFeaturesSilent32(handle, featureNames, majorVersions, minorVersions, tinyVersions, serialNumbers, count, registerUserInformation, sendEmailConfirmation, out returnedSuccessArray, out abortSignal, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_ActivateMultipleFeaturesSilent64(handle, featureNames, majorVersions, minorVersions, tinyVersions, serialNumbers, count, registerUserInformation, sendEmailConfirmation, out returnedSuccessArray, out abortSignal, attribute, out retVal);
            }
        }


        // CIxriDexClient_StartupDialogFeature
        //Use this cooperatively with your client program, allow the client program to first checkout the feature, and if checkout fails, activate it,
        //or show evaluate and exit dialog, etc.  After checkout has failed, call this function.  It will ensure the copy of your product on disk is
        //authentic, and cause the client program to activate either the feature or component requested, and then try checkout again.
        //If the return result is not successful, this either means the client program has already exited, or the user canceled.
        //The unusable_client field is optional.  It will return, if requested, a client destroyed by a component replacement into which a feature
        //is being activated.  For updates, the client_program can recheckout using that client handle.  
        //That way the whole checkout step does not need to be shown to the user again, which on internet servers may take some time.
        //This is recommended to avoid any potential issue with the client handle changing.
        //Attirubte must be null.
        //Returns success, error, and 20 for dll_load error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFeature", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFeature32(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);

        /// <summary>
        /// evaluationInformationCallback becomes a native Cdecl function pointer built from the
        /// delegate, as declared by StartupDialogEvaluationInformationCallbackFn.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFeature", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFeature64(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);

        /// <summary>
        /// Carries two name-and-version sets, one to check out and one to activate, plus ANSI
        /// application and url strings and two BOOL flags. The delegate passed as
        /// evaluationInformationCallback must stay referenced by the caller for as long as the
        /// native side may invoke it. The wrapper keeps no reference, and a collected delegate
        /// leaves the native pointer dangling.
        /// </summary>
        static public int CIxriDexClient_StartupDialogFeature(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal)
        {
            // Dispatch as elsewhere; the callback delegate is forwarded, not wrapped, so its
            // calling convention comes from the delegate type's attribute.
            if (!Is64BitProcess)
            {

                return CIxriDexClient_StartupDialogFeature32(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFeature, activateMajorVersion, activateMinorVersion, activateTinyVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_StartupDialogFeature64(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFeature, activateMajorVersion, activateMinorVersion, activateTinyVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
        }


        // CIxriDexClient_StartupDialogFeature2
        //same as StartupDialogFeature, but allows specification of display version
        // attribute must be null
        // Returns 20 for dll_load error
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFeature2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFeature2_32(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion,
            int activateMajorDisplayVersion, int activateMinorDisplayVersion, int activateTinyDisplayVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);

        /// <summary>
        /// Inserts the activate display-version triple between the activate version and
        /// application.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFeature2", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFeature2_64(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion,
            int activateMajorDisplayVersion, int activateMinorDisplayVersion, int activateTinyDisplayVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);

        /// <summary>
        /// Same contract as CIxriDexClient_StartupDialogFeature, including the rule that the
        /// callback delegate outlives any native use, with an extra display version for the
        /// activation target.
        /// </summary>
        static public int CIxriDexClient_StartupDialogFeature2(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFeature, int activateMajorVersion, int activateMinorVersion, int activateTinyVersion,
            int activateMajorDisplayVersion, int activateMinorDisplayVersion, int activateTinyDisplayVersion, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal)
        {
            // All nineteen arguments are forwarded positionally, and the three display ints must
            // stay directly after the activate version on both imports.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_StartupDialogFeature2_32(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFeature, activateMajorVersion, activateMinorVersion, activateTinyVersion, activateMajorDisplayVersion, activateMinorDisplayVersion, activateTinyDisplayVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_StartupDialogFeature2_64(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFeature, activateMajorVersion, activateMinorVersion, activateTinyVersion, activateMajorDisplayVersion, activateMinorDisplayVersion, activateTinyDisplayVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
        }


        // CIxriDexClient_StartupDialogComponent
        //See StartupDialogForFeature for more information
        //Attirubte must be null.
        //Returns success, 20 for dll_load error, and error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogComponent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogComponent32(UInt32 handle, out DallaZo unusableClient,
            String component, int majorVersion, int minorVersion, int tinyVersion,
            String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);
        /// <summary>
        /// One component name and version replace the separate checkout and activate sets.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogComponent", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogComponent64(UInt32 handle, out DallaZo unusableClient,
            String component, int majorVersion, int minorVersion, int tinyVersion,
            String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);
        /// <summary>
        /// Component counterpart of the startup dialog. The note's remark about returning 20
        /// concerns the int status returned here, while retVal receives the UInt32 output.
        /// </summary>
        static public int CIxriDexClient_StartupDialogComponent(UInt32 handle, out DallaZo unusableClient,
            String component, int majorVersion, int minorVersion, int tinyVersion,
            String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal)
        {
            // The callback delegate passes through unchanged, so the caller's reference must keep
            // it alive beyond this call.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_StartupDialogComponent32(handle, out unusableClient, component, majorVersion, minorVersion, tinyVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_StartupDialogComponent64(handle, out unusableClient, component, majorVersion, minorVersion, tinyVersion, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
        }


        // CIxriDexClient_StartupDialogFamily
        //See StartupDialogForFamily for more information
        //Attirubte must be null.
        //Returns success, 20 for dll_load error, and error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFamily", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFamily32(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFamilyId, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);
        /// <summary>
        /// The checkout feature is given with a version, while the activation target is only a
        /// family identifier.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_StartupDialogFamily", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_StartupDialogFamily64(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFamilyId, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal);
        /// <summary>
        /// Checks out the named feature and activates a family identified by activateFamilyId;
        /// application, url and the callback follow the feature variant's rules.
        /// </summary>
        static public int CIxriDexClient_StartupDialogFamily(UInt32 handle, out DallaZo unusableClient,
            String checkoutFeature, int checkoutMajorVersion, int checkoutMinorVersion, int checkoutTinyVersion,
            String activateFamilyId, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool evaluatable, bool exitable, int attribute, out UInt32 retVal)
        {
            // Same dispatch; arguments keep the checkout-then-activate order of the import.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_StartupDialogFamily32(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFamilyId, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_StartupDialogFamily64(handle, out unusableClient, checkoutFeature, checkoutMajorVersion, checkoutMinorVersion, checkoutTinyVersion, activateFamilyId, application, url, evaluationInformationCallback, evaluatable, exitable, attribute, out retVal);
            }
        }


        // CIxriDexClient_BatchStartupDialog
        //make multiple activations without opening up multiple dialogs.  No support for evaluate now, as it would apply to all and requires a UI closely tied to FlexLM.
        //See StartupDialogForFeature for more information
        //Attirubte must be set to null.
        //Returns success, 20 for dll_load error, and error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_BatchStartupDialog", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_BatchStartupDialog32(uint handle, out DallaZo unusableClient,
            String[] featureName, Int32[] featureMajorVersion, Int32[] featureMinorVersion, Int32[] featureTinyVersion,
            IxriDexTypeDLL.ActivationType[] activationType, String[] activationTarget, Int32[] activationMajorVersion,
            Int32[] activationMinorVersion, Int32[] activationTinyVersion, // Only valid for products
            Int32[] activationMajorDisplayVersion, Int32[] activationMinorDisplayVersion, Int32[] activationTinyDisplayVersion, // Only valid for features
            Int32 numberOfRequest, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool exitable, bool neverShowDialog, int attribute, out UInt32 retVal);

        /// <summary>
        /// numberOfRequest is the shared count for every array argument before it.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_BatchStartupDialog", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexClient_BatchStartupDialog64(uint handle, out DallaZo unusableClient,
            String[] featureName, Int32[] featureMajorVersion, Int32[] featureMinorVersion, Int32[] featureTinyVersion,
            IxriDexTypeDLL.ActivationType[] activationType, String[] activationTarget, Int32[] activationMajorVersion,
            Int32[] activationMinorVersion, Int32[] activationTinyVersion, // Only valid for products
            Int32[] activationMajorDisplayVersion, Int32[] activationMinorDisplayVersion, Int32[] activationTinyDisplayVersion, // Only valid for features
            Int32 numberOfRequest, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool exitable, bool neverShowDialog, int attribute, out UInt32 retVal);

        /// <summary>
        /// Batch startup dialog over parallel arrays: entry i pairs featureName[i] and its version
        /// with activationType[i], activationTarget[i] and the activation versions. The inline
        /// notes say which version arrays are meaningful for which activation type. Lengths are not
        /// checked here, so each array must hold numberOfRequest entries. neverShowDialog is a BOOL
        /// passed after exitable.
        /// </summary>
        static public int CIxriDexClient_BatchStartupDialog(uint handle, out DallaZo unusableClient,
            String[] featureName, Int32[] featureMajorVersion, Int32[] featureMinorVersion, Int32[] featureTinyVersion,
            IxriDexTypeDLL.ActivationType[] activationType, String[] activationTarget, Int32[] activationMajorVersion,
            Int32[] activationMinorVersion, Int32[] activationTinyVersion, // Only valid for products
            Int32[] activationMajorDisplayVersion, Int32[] activationMinorDisplayVersion, Int32[] activationTinyDisplayVersion, // Only valid for features
            Int32 numberOfRequest, String application, String url,
            StartupDialogEvaluationInformationCallbackFn evaluationInformationCallback,
            bool exitable, bool neverShowDialog, int attribute, out UInt32 retVal)
        {
            // handle is declared uint here rather than UInt32, which is the same type in C#, so
            // client handles from Create pass straight in.
            if (!Is64BitProcess)
            {
                return CIxriDexClient_BatchStartupDialog32(handle, out unusableClient, featureName, featureMajorVersion, featureMinorVersion, featureTinyVersion, activationType, activationTarget, activationMajorVersion, activationMinorVersion, activationTinyVersion, activationMajorDisplayVersion, activationMinorDisplayVersion, activationTinyDisplayVersion, numberOfRequest, application, url, evaluationInformationCallback, exitable, neverShowDialog, attribute, out retVal);
            }
            else
            {
                return CIxriDexClient_BatchStartupDialog64(handle, out unusableClient, featureName, featureMajorVersion, featureMinorVersion, featureTinyVersion, activationType, activationTarget, activationMajorVersion, activationMinorVersion, activationTinyVersion, activationMajorDisplayVersion, activationMinorDisplayVersion, activationTinyDisplayVersion, numberOfRequest, application, url, evaluationInformationCallback, exitable, neverShowDialog, attribute, out retVal);
            }
        }


        // CIxriDexClient_IsUpdateServiceAllowed
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexClient_IsUpdateServiceAllowed", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CIxriDexClient_IsUpdateServiceAllowed(uint handle, ulong timeout, int attribute,
            out UpdateServiceResult retVal);

        /// <summary>
        /// Values that CIxriDexClient_IsUpdateServiceAllowed writes to retVal. The native side
        /// stores a raw int, so a number not listed here still lands in retVal as an unnamed enum
        /// value, and Enum.IsDefined can tell the two apart.
        /// </summary>
        public enum UpdateServiceResult : int
        {
            /// <summary>
            /// Explicit hexadecimal values fix each member's number instead of relying on
            /// declaration order; compare retVal against the members, not against positions.
            /// </summary>
            GrantedLocal = 0x40010000,
            GrantedServer = 0x40010001,
            DeniedLocal = 0x40010010,
            DeniedServer = 0x40010011,
            DeniedTimeout = 0x40010012
        }

        /// <summary>
        /// Members run from 0 to 5 in declaration order. Each value is set explicitly, so
        /// reordering the lines does not change their numbers.
        /// </summary>
        public enum ActivateHardwareCallbackStatus : int
        {
            ActivateHardwareCallbackSuccess = 0,
            ActivateHardwareCallbackPreviousSerialNumberError = 1,
            ActivateHardwareCallbackInvalidFeatureError = 2,
            ActivateHardwareCallbackInvalidValueError = 3,
            ActivateHardwareCallbackCustomError = 4,
            ActivateHardwareCallbackInvalidKeycodeError = 5
        }

        /// <summary>
        /// Outcome written by the activation calls into their out retVal. It is separate from their
        /// int return, which is the call status.
        /// </summary>
        public enum ActivateStatus : int
        {
            /// <summary>
            /// Zero is success, so a retVal left at the default value of an ActivateStatus variable
            /// reads as ActivateSuccess.
            /// </summary>
            ActivateSuccess = 0,
            ActivatePending = 1,
            ActivateCanceled = 2,
            ActivateNoWriteAccessError = 3,
            ActivateNoTargetFoundError = 4,
            ActivateDllLoadError = 5,
            ActivateInvalidHardwareHostIdError = 6,
            ActivateUnknownError = 7
        }

        /// <summary>
        /// Outcome of CIxriDexClient_ActivateMultipleFeaturesSilent: 0 for success and 1 to 4 for
        /// the listed failure kinds.
        /// </summary>
        public enum MultipleActivationResult : int
        {
            MultipleActivationSuccess = 0,
            MultipleActivationFailures = 1,
            MultipleActivationFailureNetwork = 2,
            MultipleActivationFailureAborted = 3,
            MultipleActivationFailureDllLoad = 4
        }

        /// <summary>
        /// Per-feature outcome type used by the success output of the silent multi-feature call.
        /// </summary>
        public enum SingleActivationResult : int
        {
            SingleActivationSuccess = 0,
            SingleActivationFailure = 1,
            SingleActivationLicenseFileNotPresent = 2
        }

        /// <summary>
        /// Cdecl here makes the marshaled function pointer match what the native startup dialogs
        /// call. The arguments are the client handle, a native dialog pointer and two mouse-click
        /// coordinates. The runtime creates the native thunk when the delegate is marshaled, and
        /// the thunk is valid only while the delegate object is alive.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void StartupDialogEvaluationInformationCallbackFn(uint handle, IntPtr startupDialog, int mouseClickX, int mouseClickY);


        // CIxriDexResult_Create
        // Allocates memory for holding an NI_LM_RESULT structure,and returns a unique 32 bit integer
        // to allow look-up of this structure
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_Create", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_Create32(int attribute, out UInt32 retVal);

        /// <summary>
        /// Same result-handle allocation, bound to the 64-bit DLL name.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_Create", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_Create64(int attribute, out UInt32 retVal);

        /// <summary>
        /// retVal receives a result handle. Release it with CIxriDexResult_Close.
        /// </summary>
        static public int CIxriDexResult_Create(int attribute, out UInt32 retVal)
        {
            // Allocates a fresh result handle in retVal; pair it with CIxriDexResult_Close so the
            // native structure is freed.
            if (!Is64BitProcess)
            {
                return CIxriDexResult_Create32(attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_Create64(attribute, out retVal);
            }
        }


        // CIxriDexResult_CreateFromCopy
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_CreateFromCopy", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_CreateFromCopy32(UInt32 toCopy, int attribute, out UInt32 retVal);

        /// <summary>
        /// toCopy is the source result handle by value; the copy's handle is written to retVal.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_CreateFromCopy", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_CreateFromCopy64(UInt32 toCopy, int attribute, out UInt32 retVal);

        /// <summary>
        /// Creates a second, independent result handle duplicating toCopy. Both handles then need
        /// their own CIxriDexResult_Close.
        /// </summary>
        static public int CIxriDexResult_CreateFromCopy(UInt32 toCopy, int attribute, out UInt32 retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_CreateFromCopy32(toCopy, attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_CreateFromCopy64(toCopy, attribute, out retVal);
            }
        }


        // CIxriDexResult_OperatorEqual
        // Compares both NI_LM_RESULT structures to determine if they are the same
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_OperatorEqual", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_OperatorEqual32(UInt32 handle, UInt32 other, int attribute);

        /// <summary>
        /// No retVal: the comparison outcome is carried in the int return itself.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_OperatorEqual", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_OperatorEqual64(UInt32 handle, UInt32 other, int attribute);

        /// <summary>
        /// Compares two result handles through the native side and returns the native int directly,
        /// so the meaning of that number is the native function's.
        /// </summary>
        static public int CIxriDexResult_OperatorEqual(UInt32 handle, UInt32 other, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_OperatorEqual32(handle, other, attribute);
            }
            else
            {
                return CIxriDexResult_OperatorEqual64(handle, other, attribute);
            }
        }


        // CIxriDexResult_Close
        // Frees the memory for the NI_LM_RESULTS structure and sets the result to 0
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_Close32(out UInt32 handle, int attribute);

        /// <summary>
        /// The handle is out so the native side can write the cleared value back.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_Close64(out UInt32 handle, int attribute);

        /// <summary>
        /// Frees a result handle; per the note the caller's variable is then reset to 0, which
        /// keeps a closed handle from being mistaken for a live one.
        /// </summary>
        static public int CIxriDexResult_Close(out UInt32 handle, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_Close32(out handle, attribute);
            }
            else
            {
                return CIxriDexResult_Close64(out handle, attribute);
            }
        }


        // CIxriDexResult_GetStatus
        // atribute = NULL
        // returns: error.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetStatus", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetStatus32(UInt32 handle, int attribute, out IxriDexResultDLL.Status retVal);

        /// <summary>
        /// retVal is IxriDexResultDLL.Status, marshaled as that enum's underlying integer.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetStatus", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetStatus64(UInt32 handle, int attribute, out IxriDexResultDLL.Status retVal);

        /// <summary>
        /// Reads the status held by a result handle into retVal. The int return only tells whether
        /// the lookup itself worked.
        /// </summary>
        static public int CIxriDexResult_GetStatus(UInt32 handle, int attribute, out IxriDexResultDLL.Status retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_GetStatus32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_GetStatus64(handle, attribute, out retVal);
            }
        }


        // CIxriDexResult_ExpiredOnLocalServer
        //Did the last attempted activation/checkout weirdly blow up, claiming to be expired, but, perhaps, if the computer is disconnected to the network (but has the license file stored locally), it cannot figure it out!  If the client program gets a failed result, it may wish to check this and take other actions instead.
        //An error status indicates that the resultarg was invalid data, or else the server really is expired!
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_ExpiredOnLocalServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_ExpiredOnLocalServer32(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// ref bool as for the other yes-or-no result queries: initialized by the caller,
        /// overwritten by the native side.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_ExpiredOnLocalServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_ExpiredOnLocalServer64(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Reports the flag described by the note for this result handle; check it after a failed
        /// checkout before deciding what to do next.
        /// </summary>
        static public int CIxriDexResult_ExpiredOnLocalServer(UInt32 handle, int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_ExpiredOnLocalServer32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_ExpiredOnLocalServer64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_TimeWhenSuccessExpires -- time at which a success result will stop being valid in client.
        // a failure returns MinValue
        // attribute = NULL
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_TimeWhenSuccessExpires", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_TimeWhenSuccessExpires32(UInt32 handle, int attribute, out int retVal);
        /// <summary>
        /// The 64-bit import takes the seconds count as long while the 32-bit import takes int, so
        /// each private helper below declares its local with the matching width.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_TimeWhenSuccessExpires", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_TimeWhenSuccessExpires64(UInt32 handle, int attribute, out long retVal);
        /// <summary>
        /// Exposes the expiry as a DateTime. The call passes an out DateTime, so C# overload
        /// resolution picks the private managed helper of the same name rather than the extern,
        /// whose out parameter is a number.
        /// </summary>
        static public int CIxriDexResult_TimeWhenSuccessExpires(UInt32 handle, int attribute, out DateTime retVal)
        {
            // Dispatch selects a helper, and the helper calls the extern with the numeric width of
            // that DLL.
            if (!Is64BitProcess)
            {
                return CIxriDexResult_TimeWhenSuccessExpires32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_TimeWhenSuccessExpires64(handle, attribute, out retVal);
            }
        }

        /// <summary>
        /// Wraps the 32-bit extern. The status is returned unchanged in both branches, and retVal
        /// is filled from the seconds count regardless of that status.
        /// </summary>
        private static int CIxriDexResult_TimeWhenSuccessExpires32(UInt32 handle, int attribute, out DateTime retVal)
        {
            Int32 time;
            // Passing an out Int32 selects the extern overload with the same name, so this line
            // reaches native code rather than recursing.
            int result = CIxriDexResult_TimeWhenSuccessExpires32(handle, attribute, out time);
            // Zero is treated as no expiry time and maps to DateTime.MinValue; any other count,
            // including negative ones, is converted.
            if (time != 0)
            {
                // Adds the count to midnight at the start of the Unix epoch. For example, 90061
                // gives the epoch plus 1 day, 1 hour, 1 minute and 1 second. The DateTime has Kind
                // Unspecified. Any Int32 count stays inside DateTime's range, so AddSeconds cannot
                // throw here.
                retVal = new DateTime(1970, 1, 1).AddSeconds(time);
                return result;
            }
            else
            {
                // MinValue is the sentinel that the note calls the failure value; callers compare
                // against DateTime.MinValue to detect it.
                retVal = DateTime.MinValue;
                return result;
            }
        }

        /// <summary>
        /// Same conversion for the 64-bit DLL, reading a long. Status and sentinel handling match
        /// the 32-bit helper.
        /// </summary>
        private static int CIxriDexResult_TimeWhenSuccessExpires64(UInt32 handle, int attribute, out DateTime retVal)
        {
            long time;
            // The out long argument binds to the 64-bit extern of the same name.
            int result = CIxriDexResult_TimeWhenSuccessExpires64(handle, attribute, out time);
            if (time != 0)
            {
                // The long converts implicitly to double for AddSeconds. A count far enough from
                // zero to leave DateTime's range makes AddSeconds throw
                // ArgumentOutOfRangeException, which is not caught here.
                retVal = new DateTime(1970, 1, 1).AddSeconds(time);
                return result;
            }
            else
            {
                // Zero maps to the same DateTime.MinValue sentinel as on the 32-bit path, so
                // callers need no bitness-specific check.
                retVal = DateTime.MinValue;
                return result;
            }
        }


        // CIxriDexResult_TimeWhenFullDemoExpires -- time at which a success result will stop being valid in client.
        // a failure returns MinValue
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_TimeWhenFullDemoExpires", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_TimeWhenFullDemoExpires32(UInt32 handle, int attribute, out int retVal);
        /// <summary>
        /// As with the success-expiry pair, the 64-bit import reads a long and the 32-bit one an
        /// int.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_TimeWhenFullDemoExpires", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_TimeWhenFullDemoExpires64(UInt32 handle, int attribute, out long retVal);
        /// <summary>
        /// Demo-expiry counterpart of CIxriDexResult_TimeWhenSuccessExpires. The out DateTime again
        /// routes to the private helpers, which return the status unchanged.
        /// </summary>
        static public int CIxriDexResult_TimeWhenFullDemoExpires(UInt32 handle, int attribute, out DateTime retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_TimeWhenFullDemoExpires32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_TimeWhenFullDemoExpires64(handle, attribute, out retVal);
            }
        }
        /// <summary>
        /// 32-bit helper: converts a nonzero int seconds count from the Unix epoch and maps zero to
        /// DateTime.MinValue.
        /// </summary>
        private static int CIxriDexResult_TimeWhenFullDemoExpires32(UInt32 handle, int attribute, out DateTime retVal)
        {
            Int32 time;
            int result = CIxriDexResult_TimeWhenFullDemoExpires32(handle, attribute, out time);
            // Same zero test as the success helpers; a nonzero count is converted even when the
            // status reports an error.
            if (time != 0)
            {
                // For example, 86400 seconds yields midnight one day after the epoch.
                retVal = new DateTime(1970, 1, 1).AddSeconds(time);
                return result;
            }
            else
            {
                retVal = DateTime.MinValue;
                return result;
            }
        }
        /// <summary>
        /// 64-bit helper, identical to the 32-bit one except that it reads a long.
        /// </summary>
        private static int CIxriDexResult_TimeWhenFullDemoExpires64(UInt32 handle, int attribute, out DateTime retVal)
        {
            long time;
            int result = CIxriDexResult_TimeWhenFullDemoExpires64(handle, attribute, out time);
            if (time != 0)
            {
                // Out-of-range long counts throw from AddSeconds, as in the success-expiry helper.
                retVal = new DateTime(1970, 1, 1).AddSeconds(time);
                return result;
            }
            else
            {
                retVal = DateTime.MinValue;
                return result;
            }
        }


        // CIxriDexResult_IsSuccessFromBackupLicense
        // error status
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_IsSuccessFromBackupLicense", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_IsSuccessFromBackupLicense32(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Another ref bool query on a result handle, bound to the 64-bit DLL name.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_IsSuccessFromBackupLicense", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_IsSuccessFromBackupLicense64(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Tells whether a successful result came from a backup license. retVal needs an initial
        /// value because it is ref.
        /// </summary>
        static public int CIxriDexResult_IsSuccessFromBackupLicense(UInt32 handle, int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_IsSuccessFromBackupLicense32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_IsSuccessFromBackupLicense64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_SuggestedAction
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_SuggestedAction", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_SuggestedAction32(UInt32 handle, int attribute, out IxriDexResultDLL.Action retVal);

        /// <summary>
        /// retVal is IxriDexResultDLL.Action, received as that enum's integer value.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_SuggestedAction", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_SuggestedAction64(UInt32 handle, int attribute, out IxriDexResultDLL.Action retVal);

        /// <summary>
        /// Returns, in retVal, the action the native side proposes for this result; the int return
        /// is the call status.
        /// </summary>
        static public int CIxriDexResult_SuggestedAction(UInt32 handle, int attribute, out IxriDexResultDLL.Action retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_SuggestedAction32(handle, attribute, out retVal);
            }
            else
            {
                return CIxriDexResult_SuggestedAction64(handle, attribute, out retVal);
            }
        }


        // CIxriDexResult_ClockRollbackOnLocalServer
        //This will notify the user of a clock rollback on the computer holding the licenses (not the client computer)
        //Notify the user that if they are running a license server, please correct the month and year settings, and restart the network
        //license service.  Since your overall license is time based, it is possible for a time rollback on the server to shorten
        //the life of your other products.  This also by default applies to other client applications like LabVIEW.
        // att=null
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_ClockRollbackOnLocalServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_ClockRollbackOnLocalServer32(UInt32 handle, int attribute,
            ref bool retVal);

        /// <summary>
        /// Same ref bool layout as the other flag queries.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_ClockRollbackOnLocalServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_ClockRollbackOnLocalServer64(UInt32 handle, int attribute,
            ref bool retVal);

        /// <summary>
        /// Reads the rollback flag for the computer holding the licenses; the note says how the
        /// caller should report it.
        /// </summary>
        static public int CIxriDexResult_ClockRollbackOnLocalServer(UInt32 handle, int attribute,
            ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_ClockRollbackOnLocalServer32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_ClockRollbackOnLocalServer64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_GetDisplayString
        // returns a problem that can be displayed as an error in LabVIEW
        // returns error
        // attribute = NULL
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetDisplayString", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetDisplayString32(UInt32 handle, StringBuilder buffer,
            UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// Follows the buffer-size-retVal pattern of CIxriDexClient_GetComputerId, with the result
        /// handle first.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetDisplayString", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetDisplayString64(UInt32 handle, StringBuilder buffer,
            UIntPtr bufferSize, int attribute, ref UIntPtr retVal);

        /// <summary>
        /// Fills buffer with display text for the result. The caller sizes the StringBuilder to at
        /// least bufferSize characters, because the wrapper does not check the two against each
        /// other.
        /// </summary>
        static public int CIxriDexResult_GetDisplayString(UInt32 handle, StringBuilder buffer,
            UIntPtr bufferSize, int attribute, ref UIntPtr retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_GetDisplayString32(handle, buffer, bufferSize, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_GetDisplayString64(handle, buffer, bufferSize, attribute, ref retVal);
            }
        }


        // CIxriDexResult_GetPackage
        //Function meant for debugging a problem.
        //Returns the end part of the network file for which the result was produced for.
        //This can help determine which of a users multiple network files the checkout might be in.
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPackage", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPackage32(UInt32 handle, StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);
        /// <summary>
        /// Same buffer layout as CIxriDexResult_GetDisplayString.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPackage", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPackage64(UInt32 handle, StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal);
        /// <summary>
        /// Debugging aid per its note. The text lands in the caller's StringBuilder, with the same
        /// sizing rule as the other buffer calls.
        /// </summary>
        static public int CIxriDexResult_GetPackage(UInt32 handle, StringBuilder buffer, UIntPtr bufferSize, int attribute, ref UIntPtr retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_GetPackage32(handle, buffer, bufferSize, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_GetPackage64(handle, buffer, bufferSize, attribute, ref retVal);
            }
        }


        // CIxriDexResult_GetPotentialDemoDays
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPotentialDemoDays", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPotentialDemoDays32(UInt32 handle, int attribute, ref int retVal);

        /// <summary>
        /// ref int output for the 64-bit DLL.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPotentialDemoDays", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPotentialDemoDays64(UInt32 handle, int attribute, ref int retVal);

        /// <summary>
        /// Reads a day count for the result into retVal, which the caller initializes because it is
        /// ref.
        /// </summary>
        static public int CIxriDexResult_GetPotentialDemoDays(UInt32 handle, int attribute, ref int retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_GetPotentialDemoDays32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_GetPotentialDemoDays64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_GetPotentialFullDemoDays
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPotentialFullDemoDays", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPotentialFullDemoDays32(UInt32 handle, int attribute, ref int retVal);

        /// <summary>
        /// Same int output layout as the demo-days query.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_GetPotentialFullDemoDays", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_GetPotentialFullDemoDays64(UInt32 handle, int attribute, ref int retVal);

        /// <summary>
        /// Full-demo counterpart of CIxriDexResult_GetPotentialDemoDays, with the same ref int
        /// round trip.
        /// </summary>
        static public int CIxriDexResult_GetPotentialFullDemoDays(UInt32 handle, int attribute, ref int retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_GetPotentialFullDemoDays32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_GetPotentialFullDemoDays64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_IsCheckoutFromServer
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_IsCheckoutFromServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_IsCheckoutFromServer32(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// ref bool query bound to the 64-bit DLL name.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_IsCheckoutFromServer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_IsCheckoutFromServer64(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Reports in retVal whether the result's checkout came from a server rather than a local
        /// license.
        /// </summary>
        static public int CIxriDexResult_IsCheckoutFromServer(UInt32 handle, int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_IsCheckoutFromServer32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_IsCheckoutFromServer64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResult_OperatorBool
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_OperatorBool", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_OperatorBool32(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// ref bool output, as with the other flag queries.
        /// </summary>
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResult_OperatorBool", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResult_OperatorBool64(UInt32 handle, int attribute, ref bool retVal);

        /// <summary>
        /// Boolean view of a result handle, delivered in retVal; the int return is only the call
        /// status.
        /// </summary>
        static public int CIxriDexResult_OperatorBool(UInt32 handle, int attribute, ref bool retVal)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResult_OperatorBool32(handle, attribute, ref retVal);
            }
            else
            {
                return CIxriDexResult_OperatorBool64(handle, attribute, ref retVal);
            }
        }


        // CIxriDexResults_CreateFromCopy
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_CreateFromCopy", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_CreateFromCopy32(UInt32 toCopy, int attribute,
            out UInt32 retVal);

        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_CreateFromCopy", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_CreateFromCopy64(UInt32 toCopy, int attribute,
            out UInt32 retVal);

        /// <summary>
        /// Belongs to the CIxriDexResults family, which is separate from the single-result
        /// CIxriDexResult calls. Its handles go to the Results functions.
        /// </summary>
        static public int CIxriDexResults_CreateFromCopy(UInt32 toCopy, int attribute,
            out UInt32 retVal)
        {
            // Produces a new results handle copying toCopy; it needs its own
            // CIxriDexResults_Close.
            if (!Is64BitProcess)
            {
                return CIxriDexResults_CreateFromCopy32(toCopy, attribute, out retVal);
            }
            else
            {
                return CIxriDexResults_CreateFromCopy64(toCopy, attribute, out retVal);
            }
        }


        // CIxriDexResults_OperatorEqual
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_OperatorEqual", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_OperatorEqual32(UInt32 handle, UInt32 other, int attribute);

        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_OperatorEqual", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_OperatorEqual64(UInt32 handle, UInt32 other, int attribute);

        /// <summary>
        /// Compares two results handles; as with the single-result version, the int return itself
        /// carries the native outcome.
        /// </summary>
        static public int CIxriDexResults_OperatorEqual(UInt32 handle, UInt32 other, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResults_OperatorEqual32(handle, other, attribute);
            }
            else
            {
                return CIxriDexResults_OperatorEqual64(handle, other, attribute);
            }
        }


        // CIxriDexResults_Close
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_Close32(out UInt32 handle, int attribute);

        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_Close", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_Close64(out UInt32 handle, int attribute);

        /// <summary>
        /// Releases a results handle; handle is out, so the caller's variable takes whatever the
        /// native side writes back.
        /// </summary>
        static public int CIxriDexResults_Close(out UInt32 handle, int attribute)
        {
            if (!Is64BitProcess)
            {
                return CIxriDexResults_Close32(out handle, attribute);
            }
            else
            {
                return CIxriDexResults_Close64(out handle, attribute);
            }
        }


        // CIxriDexResults_GetResult
        // SHADOWED
        [DllImport(LicenseManagerCDll32, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_GetResult", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_GetResult32(UInt32 handle, String featureName, int attribute, out UInt32 retVal);
        [DllImport(LicenseManagerCDll64, CharSet = CharSet.Ansi, EntryPoint = "CIxriDexResults_GetResult", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CIxriDexResults_GetResult64(UInt32 handle, String featureName, int attribute, out UInt32 retVal);
        /// <summary>
        /// Looks up a single result by feature name. retVal receives a result handle for the
        /// CIxriDexResult calls.
        /// </summary>
        static public int CIxriDexResults_GetResult(UInt32 handle, String featureName, int attribute, out UInt32 retVal)
        {
            // Dispatches the lookup by feature name. Closing the results handle and any result
            // handle obtained from it are separate Close calls.
            if (!Is64BitProcess)
            {
                return CIxriDexResults_GetResult32(handle, featureName, attribute, out retVal);
            }
            else
            {
                return CIxriDexResults_GetResult64(handle, featureName, attribute, out retVal);
            }
        }
    }
}

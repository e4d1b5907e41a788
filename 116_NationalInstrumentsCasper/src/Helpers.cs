/*
 * Converts native wide-character strings to managed strings for interop and packs six-byte
 * Bluetooth addresses into a long. NativeWideCharString is an ICustomMarshaler handed out as one
 * shared instance through GetInstance. Only its native-to-managed direction does any work, and its
 * cleanup methods free nothing. HidApiTransport calls IntPtrToString directly to read strings from
 * native device-info records.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.Casper
{
    //For string marshalling
    [ExcludeFromCodeCoverage]
    public class NativeWideCharString : ICustomMarshaler
    {
        /// <summary>
        /// One shared instance serves every marshalling site, since GetInstance ignores its cookie.
        /// </summary>
        private static NativeWideCharString _instance = new NativeWideCharString();

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cookie", Justification = "This static function is necessary for Marshalling, but isn't included in the interface definition. This implementation does not use the cookie parameter.")]
        public static NativeWideCharString GetInstance(string cookie)
        {
            return _instance;
        }

        public void CleanUpManagedData(object ManagedObj)
        {
        }

        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", MessageId = "0#", Justification = "This is the name of the parameter. Throws CA1725 if adjusted.  Thanks CA.")]
        public void CleanUpNativeData(System.IntPtr pNativeData)
        {
        }

        /// <summary>
        /// The native side of each marshalled value is a pointer, so its size is the platform
        /// pointer width.
        /// </summary>
        public int GetNativeDataSize()
        {
            return System.IntPtr.Size;
        }

        public System.IntPtr MarshalManagedToNative(object ManagedObj)
        {
            // Only native-to-managed conversion is supported, so passing a string into native code
            // through this marshaler throws.
            throw new System.NotSupportedException();
        }

        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", MessageId = "0#", Justification = "This is the name of the parameter. Throws CA1725 if adjusted.  Thanks CA.")]
        public object MarshalNativeToManaged(System.IntPtr pNativeData)
        {
            return IntPtrToString(pNativeData);
        }

        public static string IntPtrToString(System.IntPtr nativeData)
        {
            // On macOS and Unix the code treats each native wide char as a four-byte UTF-32 unit.
            // Elsewhere PtrToStringUni reads two-byte UTF-16 units.
            if (System.Environment.OSVersion.Platform == System.PlatformID.MacOSX || System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            {
                int i = 0;
                // Scans in four-byte steps until it finds a zero unit, so i ends as the byte
                // length without the terminator. For example, "AB" fills bytes 0–7 and the zero at
                // byte 8 leaves i = 8.
                while (Marshal.ReadInt32(nativeData, i) != 0)
                {
                    i += 4;
                }

                byte[] encoded = new byte[i];
                Marshal.Copy(nativeData, encoded, 0, i);
                return System.Text.Encoding.UTF32.GetString(encoded);
            }
            else
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(nativeData);
        }
    }

    public static class MacBthHelperMethods
    {
        public static long AddressFromArray(byte[] addressArray)
        {
            long addressLong = 0;
            for(int i = 0; i < 6; i++)
            {
                // Packs the bytes big-endian, multiplying by 0x100 per byte, so
                // {0x00,0x16,0x53,0x3D,0x00,0x01} gives 0x0016533D0001. Only the first six bytes
                // are read, and a shorter array throws.
                addressLong = addressLong * (0x100) + addressArray[i];
            }
            return addressLong;
        }
    }

    public class MacBthDeviceInfo
    {
        public MacBthDeviceInfo() { }
    }
}
